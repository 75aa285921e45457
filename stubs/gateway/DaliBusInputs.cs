// Stand-in for the gateway's DALI bus: the input device side. Simulates the 24-bit forward frames
// of IEC 62386-103 (device commands and queries, configuration commands that only take effect when
// sent twice, the 0xC1 special commands with DTR0-2 and the random-address search, memory banks),
// the instance commands of 103 (type, resolution, status, priority, instance groups, event scheme
// and filter, input value with latch, feature types) and the type-specific settings of push
// buttons (301), absolute inputs (302), occupancy sensors (303), light sensors (304) and general
// sensors (type 6, as DALI103InstanceCtrl sends them), and the feedback feature (feature type 32,
// IEC 62386-332) of devices and instances.

using System;
using System.Collections.Generic;
using System.Linq;

namespace standin
{
    public partial class DaliBus
    {
        /// <summary>
        /// One 24-bit forward frame: address byte a, instance byte b, opcode/data c. twice = the
        /// frame was sent twice. Returns the backward frame (NO, a value, or COLLISION).
        /// </summary>
        internal int Frame24(byte a, byte b, byte c, bool twice)
        {
            FrameCount++;
            int r;
            if ((a & 1) == 0)
            {
                // an event message of some other device: input devices do not answer it
                r = NO;
            }
            else if (a >= 0xC1 && a <= 0xFB)
            {
                r = Special103(a, b, c, twice);
            }
            else
            {
                if (!twice)
                    twice = PairWithLast(0x1000000L | ((long)a << 16) | ((long)b << 8) | c, IsConfig103(b, c));
                else
                    lastSingleKey = -1;
                bool keepsWrite = b == 0xFE && (c == 0x15 || c == 0x36 || c == 0x37 || c == 0x38 || c == 0x3C);
                if (!keepsWrite)
                    foreach (SimInput d in Inputs)
                        d.WriteEnabled = false;
                Answers ans = new Answers();
                foreach (SimInput d in Inputs)
                {
                    d.Bus = this;
                    if (d.IsAddressedBy(a))
                        d.Command(this, b, c, twice, ans);
                }
                r = ans.Result();
            }
            if (TraceEnabled)
                Log("24 " + a.ToString("X2") + " " + b.ToString("X2") + " " + c.ToString("X2") + (twice ? " x2" : "")
                    + " -> " + AnswerText(r));
            return r;
        }

        /// <summary>
        /// Device commands 0x00-0x2F and instance commands 0x60-0x7F are configuration commands;
        /// so are the type-specific set commands and the feedback settings. A guess from the frame
        /// alone, used only to pair two single frames.
        /// </summary>
        internal static bool IsConfig103(byte inst, byte op)
        {
            if (inst == 0xFE)
                return op <= 0x2F;
            bool feature = (inst & 0xE0) == 0x20 || (inst & 0xE0) == 0xA0 || (inst & 0xE0) == 0x60 || inst == 0xFC || inst == 0xFD || inst == 0xF9;
            if (feature)
                return op >= 0x02 && op <= 0x09;
            if (op >= 0x60 && op <= 0x7F)
                return true;
            return SimInstance.IsTypeSetCommand(op);
        }

        /// <summary>
        /// The special commands of 103: 0xC1 instructions (addressing, DTRs, memory writes),
        /// 0xC5 DIRECT WRITE MEMORY, 0xC7 DTR1:DTR0, 0xC9 DTR2:DTR1.
        /// </summary>
        private int Special103(byte a, byte op, byte data, bool twice)
        {
            DateTime now = Now;
            bool keepsWrite = a == 0xC5 || a == 0xC7 || a == 0xC9
                || (a == 0xC1 && (op == 0x20 || op == 0x21 || op == 0x30 || op == 0x31 || op == 0x32));
            if (!keepsWrite)
                foreach (SimInput d in Inputs)
                    d.WriteEnabled = false;
            if (a == 0xC1 && !twice && (op == 0x01 || op == 0x02))
                twice = PairWithLast(0x1000000L | ((long)a << 16) | ((long)op << 8) | data, true);
            else
                lastSingleKey = -1;

            Answers ans = new Answers();
            if (a == 0xC5)
            {
                foreach (SimInput d in Inputs)
                    if (d.WriteEnabled)
                    {
                        d.Dtr0 = op;
                        ans.Add(d.WriteMemory(data));
                    }
                return ans.Result();
            }
            if (a == 0xC7)
            {
                foreach (SimInput d in Inputs)
                {
                    d.Dtr1 = op;
                    d.Dtr0 = data;
                }
                gwDtr103[1] = op;
                gwDtr103[0] = data;
                return NO;
            }
            if (a == 0xC9)
            {
                foreach (SimInput d in Inputs)
                {
                    d.Dtr2 = op;
                    d.Dtr1 = data;
                }
                gwDtr103[2] = op;
                gwDtr103[1] = data;
                return NO;
            }
            if (a != 0xC1)
                return NO;

            switch (op)
            {
                case 0x00: // TERMINATE
                    foreach (SimInput d in Inputs)
                    {
                        d.Initialised = false;
                        d.Withdrawn = false;
                    }
                    return NO;
                case 0x01: // INITIALISE: 0xFF all, 0x7F without short address, 0..63 that one
                    if (!twice)
                        return NO;
                    foreach (SimInput d in Inputs)
                    {
                        bool sel = data == 0xFF || (data == 0x7F && d.ShortAddress < 0)
                            || (data < 64 && d.ShortAddress == data);
                        if (sel)
                        {
                            d.Initialised = true;
                            d.InitialisedAt = now;
                            d.Withdrawn = false;
                        }
                    }
                    return NO;
                case 0x02: // RANDOMISE
                    if (!twice)
                        return NO;
                    foreach (SimInput d in Inputs)
                        if (d.InInitialisation(now))
                            d.RandomAddress = NewRandomAddress();
                    return NO;
                case 0x03: // COMPARE
                    {
                        int exact = 0;
                        foreach (SimInput d in Inputs)
                            if (d.InInitialisation(now) && !d.Withdrawn && d.RandomAddress <= d.SearchAddress)
                            {
                                ans.Add(YES);
                                if (d.RandomAddress == d.SearchAddress)
                                    exact++;
                            }
                        return CompareResult(ans, exact);
                    }
                case 0x04: // WITHDRAW
                    foreach (SimInput d in Inputs)
                        if (d.InInitialisation(now) && d.RandomAddress == d.SearchAddress)
                            d.Withdrawn = true;
                    return NO;
                case 0x05: // SEARCHADDRH
                    foreach (SimInput d in Inputs)
                        d.SearchAddress = (d.SearchAddress & 0x00FFFF) | ((uint)data << 16);
                    return NO;
                case 0x06: // SEARCHADDRM
                    foreach (SimInput d in Inputs)
                        d.SearchAddress = (d.SearchAddress & 0xFF00FF) | ((uint)data << 8);
                    return NO;
                case 0x07: // SEARCHADDRL
                    foreach (SimInput d in Inputs)
                        d.SearchAddress = (d.SearchAddress & 0xFFFF00) | data;
                    return NO;
                case 0x08: // PROGRAM SHORT ADDRESS (0..63, or MASK)
                    foreach (SimInput d in Inputs)
                        if (d.InInitialisation(now) && d.RandomAddress == d.SearchAddress)
                        {
                            if (data == 0xFF)
                                d.ShortAddress = -1;
                            else if (data < 64)
                                d.ShortAddress = data;
                        }
                    return NO;
                case 0x09: // VERIFY SHORT ADDRESS
                    foreach (SimInput d in Inputs)
                        if (d.InInitialisation(now) && data < 64 && d.ShortAddress == data)
                            ans.Add(YES);
                    return ans.Result();
                case 0x0A: // QUERY SHORT ADDRESS: the short address, or MASK
                    foreach (SimInput d in Inputs)
                        if (d.InInitialisation(now) && d.RandomAddress == d.SearchAddress)
                            ans.Add(d.ShortAddress < 0 ? 0xFF : d.ShortAddress);
                    return ans.Result();
                case 0x20: // WRITE MEMORY LOCATION
                case 0x21: // WRITE MEMORY LOCATION - NO REPLY
                    foreach (SimInput d in Inputs)
                        if (d.WriteEnabled)
                        {
                            int w = d.WriteMemory(data);
                            if (op == 0x20)
                                ans.Add(w);
                        }
                    return ans.Result();
                case 0x30: // DTR0
                case 0x31: // DTR1
                case 0x32: // DTR2
                    gwDtr103[op - 0x30] = data;
                    foreach (SimInput d in Inputs)
                    {
                        if (op == 0x30)
                            d.Dtr0 = data;
                        else if (op == 0x31)
                            d.Dtr1 = data;
                        else
                            d.Dtr2 = data;
                    }
                    return NO;
                case 0x33: // SEND TESTFRAME
                    return NO;
            }
            return NO;
        }
    }

    /// <summary>One input device (IEC 62386-103), a control device without application controller
    /// or with one.</summary>
    public class SimInput
    {
        public string Name = "";
        /// <summary>0-63, or -1 when the device has no short address (MASK).</summary>
        public int ShortAddress = -1;
        public uint RandomAddress = 0xFFFFFF;
        public uint SearchAddress = 0xFFFFFF;
        public bool Initialised;
        public DateTime InitialisedAt;
        public bool Withdrawn;
        public byte Dtr0, Dtr1, Dtr2;

        /// <summary>Device group n (0-31) in bit n.</summary>
        public uint Groups;
        public int OperatingMode = 0;
        public List<int> OperatingModes = new List<int> { 0, 0x80 };
        public bool ApplicationControllerPresent;
        public bool ApplicationControllerEnabled;
        public bool ApplicationControllerAlwaysActive;
        public bool ApplicationControllerError;
        public DateTime QuiescentUntil = DateTime.MinValue;
        public bool PowerCycleNotification;
        public bool PowerCycleSeen = true;
        public DateTime IdentifyUntil = DateTime.MinValue;
        /// <summary>QUERY VERSION NUMBER: 8 = 2.0 (IEC 62386-103:2014).</summary>
        public int VersionNumber = 8;
        /// <summary>QUERY EXTENDED VERSION NUMBER (DTR0 = instance type) per instance type.</summary>
        public Dictionary<int, int> ExtendedVersions = new Dictionary<int, int>();
        /// <summary>IEC 62386-105 QUERY FW TRANSFER VERSION; 0 = no firmware transfer.</summary>
        public int FirmwareTransferVersion = 0;
        public readonly List<SimInstance> Instances = new List<SimInstance>();
        /// <summary>The device's own feedback feature (feature type 32), or null.</summary>
        public SimFeedback Feedback;
        public readonly SortedDictionary<int, SimBank> Banks = new SortedDictionary<int, SimBank>();
        public bool WriteEnabled;
        internal DaliBus Bus;

        private int nextFeature = -1;
        private bool defaultAppEnabled;

        private DateTime Now { get { return Bus != null ? Bus.Now : DateTime.Now; } }

        public bool InInitialisation(DateTime now)
        {
            return Initialised && (now - InitialisedAt).TotalMinutes < 15;
        }

        public bool IsQuiescent(DateTime now)
        {
            return now < QuiescentUntil;
        }

        public bool IdentifyActive { get { return Now < IdentifyUntil; } }

        public SimInstance FindInstance(int number)
        {
            return Instances.FirstOrDefault(i => i.Number == number);
        }

        public SimInstance AddInstance(int type)
        {
            SimInstance ins = new SimInstance(Instances.Count, type);
            Instances.Add(ins);
            return ins;
        }

        /// <summary>Keeps the present settings as the values RESET goes back to.</summary>
        public void SnapshotDefaults()
        {
            defaultAppEnabled = ApplicationControllerEnabled;
            foreach (SimInstance i in Instances)
                i.SnapshotDefaults();
            if (Feedback != null)
                Feedback.SnapshotDefaults();
            foreach (SimBank b in Banks.Values)
                b.Snapshot();
        }

        /// <summary>Whether the address byte of a 24-bit frame reaches this device.</summary>
        public bool IsAddressedBy(byte a)
        {
            if ((a & 0x80) == 0)
                return ShortAddress >= 0 && ShortAddress == ((a >> 1) & 0x3F);
            if ((a & 0xC0) == 0x80)
                return (Groups & (1u << ((a >> 1) & 0x1F))) != 0;
            if (a == 0xFF)
                return true;
            if (a == 0xFD)
                return ShortAddress < 0;
            return false;
        }

        public byte StatusByte
        {
            get
            {
                return (byte)((Instances.Any(i => i.Error) ? 0x01 : 0) | (IsQuiescent(Now) ? 0x02 : 0)
                    | (ShortAddress < 0 ? 0x04 : 0)
                    | (ApplicationControllerPresent && (ApplicationControllerEnabled || ApplicationControllerAlwaysActive) ? 0x08 : 0)
                    | (ApplicationControllerError ? 0x10 : 0) | (PowerCycleSeen ? 0x20 : 0)
                    | (IsResetState() ? 0x40 : 0));
            }
        }

        public bool IsResetState()
        {
            return Groups == 0 && RandomAddress == 0xFFFFFF && OperatingMode == 0 && !PowerCycleNotification
                && Instances.All(i => i.IsAtDefaults()) && (Feedback == null || Feedback.IsAtDefaults());
        }

        public void Reset()
        {
            Groups = 0;
            RandomAddress = 0xFFFFFF;
            SearchAddress = 0xFFFFFF;
            OperatingMode = 0;
            PowerCycleNotification = false;
            PowerCycleSeen = false;
            QuiescentUntil = DateTime.MinValue;
            ApplicationControllerEnabled = defaultAppEnabled;
            foreach (SimInstance i in Instances)
                i.ResetToDefaults();
            if (Feedback != null)
                Feedback.ResetToDefaults();
        }

        public void PowerUp()
        {
            Initialised = false;
            Withdrawn = false;
            WriteEnabled = false;
            PowerCycleSeen = true;
            QuiescentUntil = DateTime.MinValue;
        }

        /// <summary>
        /// A 24-bit command addressed to this device: instance byte inst, opcode op. Answers go
        /// into ans (several instances may answer one frame).
        /// </summary>
        internal void Command(DaliBus bus, byte inst, byte op, bool twice, DaliBus.Answers ans)
        {
            if (inst == 0xFE)
            {
                ans.Add(DeviceCommand(op, twice));
                return;
            }
            nextFeature = -1;
            int sel = inst & 0xE0;
            if (inst == 0xFC || inst == 0xF9 || inst == 0xFD || sel == 0x20 || sel == 0x60 || sel == 0xA0)
            {
                // feature addresses: the feedback feature of the device and/or instances
                if ((inst == 0xFC || inst == 0xF9) && Feedback != null)
                    ans.Add(Feedback.Command(this, null, op, twice));
                foreach (SimInstance i in Instances)
                {
                    if (i.Feedback == null)
                        continue;
                    bool hit = inst == 0xF9 || inst == 0xFD
                        || (sel == 0x20 && i.Number == (inst & 0x1F))
                        || (sel == 0x60 && i.Type == (inst & 0x1F))
                        || (sel == 0xA0 && i.InGroup(inst & 0x1F));
                    if (hit)
                        ans.Add(i.Feedback.Command(this, i, op, twice));
                }
                return;
            }
            foreach (SimInstance i in Instances)
            {
                bool hit = inst == 0xFF
                    || (sel == 0x00 && i.Number == (inst & 0x1F))
                    || (sel == 0x80 && i.InGroup(inst & 0x1F))
                    || (sel == 0xC0 && i.Type == (inst & 0x1F));
                if (hit)
                    ans.Add(i.Command(bus, this, op, twice));
            }
        }

        private int DeviceCommand(byte op, bool twice)
        {
            int walk = nextFeature;
            nextFeature = -1;
            int yes = DaliBus.YES, no = DaliBus.NO;
            if (op <= 0x2F)
            {
                if (!twice)
                    return no;
                switch (op)
                {
                    case 0x00: IdentifyUntil = Now.AddSeconds(10); break;       // IDENTIFY DEVICE
                    case 0x01: PowerCycleSeen = false; break;                   // RESET POWER CYCLE SEEN
                    case 0x10: Reset(); break;                                  // RESET
                    case 0x11:                                                  // RESET MEMORY BANK (DTR0)
                        foreach (SimBank b in Banks.Values)
                            if (Dtr0 == 0 || b.Number == Dtr0)
                                b.ResetToDefaults();
                        break;
                    case 0x14:                                                  // SET SHORT ADDRESS (DTR0)
                        if (Dtr0 == 0xFF)
                            ShortAddress = -1;
                        else if (Dtr0 < 64)
                            ShortAddress = Dtr0;
                        break;
                    case 0x15: WriteEnabled = true; break;                      // ENABLE WRITE MEMORY
                    case 0x16:                                                  // ENABLE APPLICATION CONTROLLER
                        if (ApplicationControllerPresent)
                            ApplicationControllerEnabled = true;
                        break;
                    case 0x17:                                                  // DISABLE APPLICATION CONTROLLER
                        if (ApplicationControllerPresent && !ApplicationControllerAlwaysActive)
                            ApplicationControllerEnabled = false;
                        break;
                    case 0x18:                                                  // SET OPERATING MODE (DTR0)
                        if (OperatingModes.Contains(Dtr0))
                            OperatingMode = Dtr0;
                        break;
                    case 0x19: Groups |= (uint)(Dtr1 | (Dtr2 << 8)); break;          // ADD TO DEVICE GROUPS 0-15
                    case 0x1A: Groups |= (uint)(Dtr1 | (Dtr2 << 8)) << 16; break;    // ADD TO DEVICE GROUPS 16-31
                    case 0x1B: Groups &= ~(uint)(Dtr1 | (Dtr2 << 8)); break;         // REMOVE FROM DEVICE GROUPS 0-15
                    case 0x1C: Groups &= ~((uint)(Dtr1 | (Dtr2 << 8)) << 16); break; // REMOVE FROM DEVICE GROUPS 16-31
                    case 0x1D: QuiescentUntil = Now.AddMinutes(15); break;      // START QUIESCENT MODE
                    case 0x1E: QuiescentUntil = DateTime.MinValue; break;       // STOP QUIESCENT MODE
                    case 0x1F: PowerCycleNotification = true; break;            // ENABLE POWER CYCLE NOTIFICATION
                    case 0x20: PowerCycleNotification = false; break;           // DISABLE POWER CYCLE NOTIFICATION
                    case 0x21: break;                                           // SAVE PERSISTENT VARIABLES
                }
                return no;
            }
            switch (op)
            {
                case 0x30: return StatusByte;
                case 0x31: return ApplicationControllerError ? yes : no;
                case 0x32: return Instances.Any(i => i.Error) ? yes : no;
                case 0x33: return ShortAddress < 0 ? yes : no;
                case 0x34: return VersionNumber;
                case 0x35: return Instances.Count;
                case 0x36: return Dtr0;
                case 0x37: return Dtr1;
                case 0x38: return Dtr2;
                case 0x39: return (int)((RandomAddress >> 16) & 0xFF);
                case 0x3A: return (int)((RandomAddress >> 8) & 0xFF);
                case 0x3B: return (int)(RandomAddress & 0xFF);
                case 0x3C: return ReadMemory();
                case 0x3D: return ApplicationControllerPresent && ApplicationControllerEnabled ? yes : no;
                case 0x3E: return OperatingMode;
                case 0x3F: return OperatingMode >= 0x80 ? yes : no;
                case 0x40: return IsQuiescent(Now) ? yes : no;
                case 0x41: return (int)(Groups & 0xFF);
                case 0x42: return (int)((Groups >> 8) & 0xFF);
                case 0x43: return (int)((Groups >> 16) & 0xFF);
                case 0x44: return (int)((Groups >> 24) & 0xFF);
                case 0x45: return PowerCycleNotification ? yes : no;
                case 0x46: // QUERY DEVICE CAPABILITIES
                    return (ApplicationControllerPresent ? 0x01 : 0) | (Instances.Count > 0 ? 0x02 : 0)
                        | (ApplicationControllerAlwaysActive ? 0x04 : 0);
                case 0x47: // QUERY EXTENDED VERSION NUMBER (DTR0 = instance type)
                    {
                        int v;
                        if (ExtendedVersions.TryGetValue(Dtr0, out v))
                            return v;
                        return Instances.Any(i => i.Type == Dtr0) ? 4 : no;
                    }
                case 0x48: return IsResetState() ? yes : no;
                case 0x49: return ApplicationControllerAlwaysActive ? yes : no;
                case 0x8E: // QUERY FEATURE TYPE (of the device)
                    if (Feedback == null)
                        return 254;
                    return 32;
                case 0x8F: // QUERY NEXT FEATURE TYPE
                    return no;
            }
            return no;
        }

        #region memory
        internal int ReadMemory()
        {
            SimBank bk;
            if (!Banks.TryGetValue(Dtr1, out bk))
                return DaliBus.NO;
            byte v;
            bool ok = bk.Read(Dtr0, out v);
            if (Dtr0 < 255)
                Dtr0++;
            return ok ? v : DaliBus.NO;
        }

        internal int WriteMemory(byte data)
        {
            SimBank bk;
            if (!Banks.TryGetValue(Dtr1, out bk))
                return DaliBus.NO;
            bool ok = bk.Write(Dtr0, data);
            if (Dtr0 < 255)
                Dtr0++;
            return ok ? data : DaliBus.NO;
        }

        public SimBank AddBank(int number, int lastLocation, bool hasLockByte)
        {
            SimBank bk = new SimBank(number, lastLocation, hasLockByte);
            Banks[number] = bk;
            SimBank b0;
            if (Banks.TryGetValue(0, out b0) && b0.LastLocation >= 2)
                b0.Data[2] = (byte)Banks.Keys.Max();
            return bk;
        }
        #endregion
    }

    /// <summary>
    /// One input instance. Type 1 push button, 2 absolute input, 3 occupancy sensor, 4 light
    /// sensor, 6 general sensor. The input value is right-aligned with Resolution bits; queries
    /// send it left-aligned, most significant byte first.
    /// </summary>
    public class SimInstance
    {
        public int Number;
        public int Type;
        public int Resolution;
        public bool Enabled = true;
        public bool Error;
        public int ErrorCode = 0;
        /// <summary>2 (highest) to 5 (lowest).</summary>
        public int EventPriority = 4;
        /// <summary>0-31, 255 = none.</summary>
        public int PrimaryGroup = 0xFF;
        public int Group1 = 0xFF;
        public int Group2 = 0xFF;
        /// <summary>0 instance, 1 device, 2 device/instance, 3 device group, 4 instance group.</summary>
        public int EventScheme = 0;
        public uint EventFilter;
        /// <summary>The filter bits the type has.</summary>
        public uint FilterMask = 0xFF;
        public ulong InputValue;
        /// <summary>The type-specific settings by name (e.g. "ShortTimer", "HoldTimer", "Hysteresis").</summary>
        public readonly Dictionary<string, int> Vars = new Dictionary<string, int>();
        /// <summary>General sensor measurement variables 0-43 (see DALI103InstanceCtrl.GENVAR_*).</summary>
        public byte[] GeneralVariables;
        /// <summary>Absolute input: the input is a switch.</summary>
        public bool IsSwitch;
        /// <summary>Occupancy: CATCH MOVEMENT is running.</summary>
        public bool Catching;
        /// <summary>The instance's feedback feature (feature type 32), or null.</summary>
        public SimFeedback Feedback;

        private byte[] latch;
        private int latchPos;
        private int nextFeature = -1;
        private int nextGeneralVar = -1;
        private Dictionary<string, int> defaultVars;
        private int[] defaultCommon;
        private byte[] defaultGeneral;

        public SimInstance(int number, int type)
        {
            Number = number;
            Type = type;
            switch (type)
            {
                case 1:
                    Resolution = 1;
                    FilterMask = 0xFF;
                    EventFilter = 0xFF;
                    Vars["ShortTimer"] = 25;
                    Vars["ShortTimerMin"] = 10;
                    Vars["DoubleTimer"] = 0;
                    Vars["DoubleTimerMin"] = 10;
                    Vars["RepeatTimer"] = 8;
                    Vars["StuckTimer"] = 20;
                    break;
                case 2:
                    Resolution = 8;
                    FilterMask = 0x01;
                    EventFilter = 0x01;
                    Vars["ReportTimer"] = 30;
                    Vars["DeadtimeTimer"] = 2;
                    break;
                case 3:
                    Resolution = 8;
                    FilterMask = 0x1F;
                    EventFilter = 0x07;
                    Vars["HoldTimer"] = 90;
                    Vars["ReportTimer"] = 20;
                    Vars["DeadtimeTimer"] = 2;
                    Vars["Capability"] = 0x30;
                    Vars["DetectionRange"] = 3;
                    Vars["Sensitivity"] = 5;
                    break;
                case 4:
                    Resolution = 10;
                    FilterMask = 0x01;
                    EventFilter = 0x01;
                    Vars["ReportTimer"] = 30;
                    Vars["Hysteresis"] = 5;
                    Vars["DeadtimeTimer"] = 30;
                    Vars["HysteresisMin"] = 10;
                    break;
                case 6:
                    Resolution = 16;
                    FilterMask = 0x1F;
                    EventFilter = 0x01;
                    Vars["ReportTimer"] = 60;
                    Vars["Hysteresis"] = 2;
                    Vars["DeadtimeTimer"] = 20;
                    Vars["HysteresisMin"] = 5;
                    Vars["AlarmReportTimer"] = 30;
                    GeneralVariables = new byte[44];
                    break;
                default:
                    Resolution = 8;
                    break;
            }
        }

        public bool InGroup(int g)
        {
            return PrimaryGroup == g || Group1 == g || Group2 == g;
        }

        public byte StatusByte { get { return (byte)((Error ? 0x01 : 0) | (Enabled ? 0x02 : 0)); } }

        internal void SnapshotDefaults()
        {
            defaultVars = new Dictionary<string, int>(Vars);
            defaultCommon = new[] { Enabled ? 1 : 0, EventPriority, PrimaryGroup, Group1, Group2, EventScheme, (int)EventFilter };
            defaultGeneral = GeneralVariables == null ? null : (byte[])GeneralVariables.Clone();
            if (Feedback != null)
                Feedback.SnapshotDefaults();
        }

        internal bool IsAtDefaults()
        {
            if (defaultCommon == null)
                return true;
            int[] now = { Enabled ? 1 : 0, EventPriority, PrimaryGroup, Group1, Group2, EventScheme, (int)EventFilter };
            if (!now.SequenceEqual(defaultCommon))
                return false;
            if (Vars.Any(kv => !defaultVars.ContainsKey(kv.Key) || defaultVars[kv.Key] != kv.Value))
                return false;
            if (GeneralVariables != null && defaultGeneral != null && !GeneralVariables.SequenceEqual(defaultGeneral))
                return false;
            return Feedback == null || Feedback.IsAtDefaults();
        }

        internal void ResetToDefaults()
        {
            if (defaultCommon == null)
                return;
            Enabled = defaultCommon[0] != 0;
            EventPriority = defaultCommon[1];
            PrimaryGroup = defaultCommon[2];
            Group1 = defaultCommon[3];
            Group2 = defaultCommon[4];
            EventScheme = defaultCommon[5];
            EventFilter = (uint)defaultCommon[6];
            Vars.Clear();
            foreach (KeyValuePair<string, int> kv in defaultVars)
                Vars[kv.Key] = kv.Value;
            if (defaultGeneral != null)
                GeneralVariables = (byte[])defaultGeneral.Clone();
            Catching = false;
            if (Feedback != null)
                Feedback.ResetToDefaults();
        }

        /// <summary>The set commands of the instance types (sent twice).</summary>
        internal static bool IsTypeSetCommand(byte op)
        {
            return (op <= 0x03) || op == 0x10 || op == 0x11 || (op >= 0x21 && op <= 0x23) || op == 0x25 || op == 0x26
                || (op >= 0x30 && op <= 0x33) || (op >= 0x50 && op <= 0x55);
        }

        private byte[] InputBytes()
        {
            int n = Math.Max(1, Math.Min(4, (Resolution + 7) / 8));
            ulong v = InputValue & ((Resolution >= 64) ? ulong.MaxValue : ((1UL << Resolution) - 1));
            v <<= (n * 8 - Resolution);
            byte[] b = new byte[n];
            for (int i = 0; i < n; i++)
                b[i] = (byte)(v >> (8 * (n - 1 - i)));
            return b;
        }

        private int Get(string name)
        {
            int v;
            return Vars.TryGetValue(name, out v) ? v : DaliBus.NO;
        }

        internal int Command(DaliBus bus, SimInput dev, byte op, bool twice)
        {
            int walkFeature = nextFeature;
            nextFeature = -1;
            int walkVar = nextGeneralVar;
            if (op != 0x5B)
                nextGeneralVar = -1;
            int yes = DaliBus.YES, no = DaliBus.NO;
            byte d0 = dev.Dtr0;

            // common instance commands (IEC 62386-103)
            if (op >= 0x60 && op <= 0x7F)
            {
                if (!twice)
                    return no;
                switch (op)
                {
                    case 0x61: if (d0 >= 2 && d0 <= 5) EventPriority = d0; break;           // SET EVENT PRIORITY
                    case 0x62: Enabled = true; break;                                        // ENABLE INSTANCE
                    case 0x63: Enabled = false; break;                                       // DISABLE INSTANCE
                    case 0x64: if (d0 <= 31 || d0 == 0xFF) PrimaryGroup = d0; break;         // SET PRIMARY INSTANCE GROUP
                    case 0x65: if (d0 <= 31 || d0 == 0xFF) Group1 = d0; break;               // SET INSTANCE GROUP 1
                    case 0x66: if (d0 <= 31 || d0 == 0xFF) Group2 = d0; break;               // SET INSTANCE GROUP 2
                    case 0x67: EventScheme = d0 <= 4 ? d0 : 0; break;                        // SET EVENT SCHEME
                    case 0x68:                                                               // SET EVENT FILTER
                        EventFilter = (uint)(d0 | (dev.Dtr1 << 8) | (dev.Dtr2 << 16)) & FilterMask;
                        break;
                }
                return no;
            }
            switch (op)
            {
                case 0x80: return Type;
                case 0x81: return Resolution;
                case 0x82: return ErrorCode;
                case 0x83: return StatusByte;
                case 0x84: return EventPriority;
                case 0x86: return Enabled ? yes : no;
                case 0x88: return PrimaryGroup;
                case 0x89: return Group1;
                case 0x8A: return Group2;
                case 0x8B: return EventScheme;
                case 0x8C: // QUERY INPUT VALUE: the first byte, the others latched
                    latch = InputBytes();
                    latchPos = 1;
                    return latch[0];
                case 0x8D: // QUERY INPUT VALUE LATCH
                    if (latch == null || latchPos >= latch.Length)
                        return no;
                    return latch[latchPos++];
                case 0x8E: // QUERY FEATURE TYPE
                    return Feedback == null ? 254 : 32;
                case 0x8F: // QUERY NEXT FEATURE TYPE
                    return no;
                case 0x90: return (int)(EventFilter & 0xFF);
                case 0x91: return FilterMask > 0xFF ? (int)((EventFilter >> 8) & 0xFF) : no;
                case 0x92: return FilterMask > 0xFFFF ? (int)((EventFilter >> 16) & 0xFF) : no;
            }
            if (op >= 0x80)
                return no;

            // the instance type's own commands
            if (IsTypeSetCommand(op) && !twice)
                return no;
            switch (Type)
            {
                case 1: return PushButton(op, d0);
                case 2: return AbsoluteInput(op, d0);
                case 3: return Occupancy(bus, dev, op, d0);
                case 4: return LightSensor(op, d0);
                case 6: return GeneralSensor(dev, op, walkVar);
            }
            return no;
        }

        // IEC 62386-301 as DALI103InstanceCtrl sends it: SET 0x00-0x03, QUERY 0x0A-0x0F; timers in 20 ms
        // (short, double, repeat) and s (stuck)
        private int PushButton(byte op, byte d0)
        {
            switch (op)
            {
                case 0x00: Vars["ShortTimer"] = Math.Max(Vars["ShortTimerMin"], (int)d0); break;
                case 0x01: Vars["DoubleTimer"] = d0 == 0 ? 0 : Math.Min(100, Math.Max(Vars["DoubleTimerMin"], (int)d0)); break;
                case 0x02: Vars["RepeatTimer"] = Math.Max(5, Math.Min(100, (int)d0)); break;
                case 0x03: Vars["StuckTimer"] = Math.Max(5, (int)d0); break;
                case 0x0A: return Get("ShortTimer");
                case 0x0B: return Get("ShortTimerMin");
                case 0x0C: return Get("DoubleTimer");
                case 0x0D: return Get("DoubleTimerMin");
                case 0x0E: return Get("RepeatTimer");
                case 0x0F: return Get("StuckTimer");
            }
            return DaliBus.NO;
        }

        // IEC 62386-302: SET REPORT TIMER 0x10, SET DEADTIME TIMER 0x11, QUERY SWITCH 0x1C,
        // QUERY DEADTIME TIMER 0x1D, QUERY REPORT TIMER 0x1E
        private int AbsoluteInput(byte op, byte d0)
        {
            switch (op)
            {
                case 0x10: Vars["ReportTimer"] = d0; break;
                case 0x11: Vars["DeadtimeTimer"] = d0; break;
                case 0x1C: return IsSwitch ? DaliBus.YES : DaliBus.NO;
                case 0x1D: return Get("DeadtimeTimer");
                case 0x1E: return Get("ReportTimer");
            }
            return DaliBus.NO;
        }

        // IEC 62386-303 (hold timer in 10 s, report timer in s, deadtime in 50 ms); range and
        // sensitivity at 0x25/0x26, 0x29-0x2B as DALI103InstanceCtrl sends them
        private int Occupancy(DaliBus bus, SimInput dev, byte op, byte d0)
        {
            int cap = Get("Capability");
            switch (op)
            {
                case 0x20: Catching = true; break;                                           // CATCH MOVEMENT
                case 0x21: Vars["HoldTimer"] = Math.Max(1, (int)d0); break;                  // SET HOLD TIMER
                case 0x22: Vars["ReportTimer"] = d0; break;                                  // SET REPORT TIMER
                case 0x23: Vars["DeadtimeTimer"] = d0; break;                                // SET DEADTIME TIMER
                case 0x24:                                                                   // CANCEL HOLD TIMER
                    if (InputValue >= 0xAA)
                    {
                        InputValue = 0x00;
                        bus.QueueEvent(dev, this, 0x00, 1);
                    }
                    break;
                case 0x25: if ((cap & 0x10) != 0) Vars["DetectionRange"] = d0; break;       // SET DETECTION RANGE
                case 0x26: if ((cap & 0x20) != 0) Vars["Sensitivity"] = d0; break;          // SET SENSITIVITY
                case 0x29: return cap;                                                       // QUERY CAPABILITY
                case 0x2A: return (cap & 0x10) != 0 ? Get("DetectionRange") : DaliBus.NO;
                case 0x2B: return (cap & 0x20) != 0 ? Get("Sensitivity") : DaliBus.NO;
                case 0x2C: return Get("DeadtimeTimer");
                case 0x2D: return Get("HoldTimer");
                case 0x2E: return Get("ReportTimer");
                case 0x2F: return Catching ? DaliBus.YES : DaliBus.NO;                      // QUERY CATCHING
            }
            return DaliBus.NO;
        }

        // IEC 62386-304 (report timer in s, hysteresis in %, deadtime in 50 ms, hysteresis min in lux)
        private int LightSensor(byte op, byte d0)
        {
            switch (op)
            {
                case 0x30: Vars["ReportTimer"] = d0; break;
                case 0x31: Vars["Hysteresis"] = Math.Min(25, (int)d0); break;
                case 0x32: Vars["DeadtimeTimer"] = d0; break;
                case 0x33: Vars["HysteresisMin"] = d0; break;
                case 0x3C: return Get("HysteresisMin");
                case 0x3D: return Get("DeadtimeTimer");
                case 0x3E: return Get("ReportTimer");
                case 0x3F: return Get("Hysteresis");
            }
            return DaliBus.NO;
        }

        /// <summary>General sensor variables that SET VARIABLE may change: alarms, their
        /// hystereses, alarm activation/type, flags and the magnitude.</summary>
        private static bool GeneralVariableWritable(int n)
        {
            return (n >= 0 && n <= 26) || n == 33;
        }

        // instance type 6 as DALI103InstanceCtrl sends it
        private int GeneralSensor(SimInput dev, byte op, int walkVar)
        {
            byte d0 = dev.Dtr0;
            switch (op)
            {
                case 0x50: Vars["ReportTimer"] = d0; break;
                case 0x51: Vars["Hysteresis"] = d0; break;
                case 0x52: Vars["DeadtimeTimer"] = d0; break;
                case 0x53: Vars["HysteresisMin"] = d0; break;
                case 0x54: Vars["AlarmReportTimer"] = d0; break;
                case 0x55: // SET VARIABLE: DTR0 number, DTR1 value
                    if (GeneralVariables != null && d0 < GeneralVariables.Length && GeneralVariableWritable(d0))
                        GeneralVariables[d0] = dev.Dtr1;
                    break;
                case 0x59: return Get("AlarmReportTimer");
                case 0x5A: // QUERY VARIABLE (DTR0)
                    if (GeneralVariables == null || d0 >= GeneralVariables.Length)
                        return DaliBus.NO;
                    nextGeneralVar = d0 + 1;
                    return GeneralVariables[d0];
                case 0x5B: // QUERY NEXT VARIABLE
                    if (GeneralVariables == null || walkVar < 0 || walkVar >= GeneralVariables.Length)
                    {
                        nextGeneralVar = -1;
                        return DaliBus.NO;
                    }
                    nextGeneralVar = walkVar + 1;
                    return GeneralVariables[walkVar];
                case 0x5C: return Get("HysteresisMin");
                case 0x5D: return Get("DeadtimeTimer");
                case 0x5E: return Get("ReportTimer");
                case 0x5F: return Get("Hysteresis");
            }
            return DaliBus.NO;
        }
    }

    /// <summary>
    /// The feedback feature (feature type 32, IEC 62386-332) of a device or an instance, with
    /// the opcodes DALI103FeatureCtrl sends: ACTIVATE 0x00, STOP 0x01 (once); SET ACTIVE
    /// BRIGHTNESS 0x02, ACTIVE COLOUR 0x03, INACTIVE BRIGHTNESS 0x04, INACTIVE COLOUR 0x05,
    /// TIMING 0x06, VOLUME 0x07, PITCH 0x08, SELECT BY GROUP 0x09 (DTR0, twice); QUERY
    /// CAPABILITY 0x10, COLOUR CAPABILITY 0x11, ACTIVE 0x12 (YES/NO), ACTIVE BRIGHTNESS 0x13,
    /// ACTIVE COLOUR 0x14, INACTIVE BRIGHTNESS 0x15, INACTIVE COLOUR 0x16, TIMING 0x17, VOLUME
    /// 0x18, PITCH 0x19. Settings the capability lacks are ignored and not answered.
    /// </summary>
    public class SimFeedback
    {
        /// <summary>Bit 0 visual, 1 brightness, 2 colour, 3 audio, 4 pitch, 5 volume.</summary>
        public int Capability = 0x07;
        /// <summary>Bit 0 red, 1 green, 2 blue, 3 four levels, 4 mixable.</summary>
        public int ColorCapability = 0x1F;
        public bool Active;
        public int ActiveBrightness = 254;
        public int InactiveBrightness = 20;
        /// <summary>Two bits per colour: red 0-1, green 2-3, blue 4-5.</summary>
        public int ActiveColor = 0x0C;
        public int InactiveColor = 0x30;
        /// <summary>Bits 0-2 duty, 3-5 period, 6-7 cycles.</summary>
        public int Timing = 0x12;
        public int Volume = 128;
        public int Pitch = 128;
        /// <summary>The instance group given by the last SELECT BY GROUP (255 none).</summary>
        public int SelectedGroup = 0xFF;
        private int[] defaults;

        private bool Can(int bit) { return (Capability & bit) != 0; }

        private int[] Values()
        {
            return new[] { ActiveBrightness, InactiveBrightness, ActiveColor, InactiveColor, Timing, Volume, Pitch };
        }

        internal void SnapshotDefaults() { defaults = Values(); }

        internal bool IsAtDefaults() { return defaults == null || Values().SequenceEqual(defaults); }

        internal void ResetToDefaults()
        {
            if (defaults == null)
                return;
            ActiveBrightness = defaults[0];
            InactiveBrightness = defaults[1];
            ActiveColor = defaults[2];
            InactiveColor = defaults[3];
            Timing = defaults[4];
            Volume = defaults[5];
            Pitch = defaults[6];
            Active = false;
            SelectedGroup = 0xFF;
        }

        internal int Command(SimInput dev, SimInstance owner, byte op, bool twice)
        {
            byte d0 = dev.Dtr0;
            int no = DaliBus.NO;
            if (op >= 0x02 && op <= 0x09)
            {
                if (!twice)
                    return no;
                switch (op)
                {
                    case 0x02: if (Can(0x02)) ActiveBrightness = d0; break;
                    case 0x03: if (Can(0x04)) ActiveColor = d0 & 0x3F; break;
                    case 0x04: if (Can(0x02)) InactiveBrightness = d0; break;
                    case 0x05: if (Can(0x04)) InactiveColor = d0 & 0x3F; break;
                    case 0x06: Timing = d0; break;
                    case 0x07: if (Can(0x20)) Volume = d0; break;
                    case 0x08: if (Can(0x10)) Pitch = d0; break;
                    case 0x09: // SELECT BY GROUP: the feedback of the instances in that group is active
                        SelectedGroup = d0;
                        if (owner != null)
                            Active = owner.InGroup(d0);
                        break;
                }
                return no;
            }
            switch (op)
            {
                case 0x00: Active = true; return no;
                case 0x01: Active = false; return no;
                case 0x10: return Capability;
                case 0x11: return Can(0x04) ? ColorCapability : no;
                case 0x12: return Active ? DaliBus.YES : no;
                case 0x13: return Can(0x02) ? ActiveBrightness : no;
                case 0x14: return Can(0x04) ? ActiveColor : no;
                case 0x15: return Can(0x02) ? InactiveBrightness : no;
                case 0x16: return Can(0x04) ? InactiveColor : no;
                case 0x17: return Timing;
                case 0x18: return Can(0x20) ? Volume : no;
                case 0x19: return Can(0x10) ? Pitch : no;
            }
            return no;
        }
    }
}
