// Stand-in for the gateway's DALI bus: the control gear side. Simulates the 16-bit forward frames
// of IEC 62386-102 (direct arc power, commands, configuration commands that only take effect when
// sent twice, queries, the special commands with DTR0-2, ENABLE DEVICE TYPE, memory read/write and
// the random-address search), and per gear its levels, fade settings, groups, scenes, status bits,
// device types and memory banks (bank 0, bank 1 of part 251, banks 202-207 of parts 252/253 with
// energy and diagnostic values that follow the actual level), plus the application extended
// commands of device types 1 (emergency, IEC 62386-202), 6 (LED, 207) and 8 (colour temperature,
// 209).

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace standin
{
    public partial class DaliBus
    {
        /// <summary>
        /// One 16-bit forward frame: address byte a, opcode/level b. twice = the frame was sent
        /// twice (configuration commands only act then). Returns the backward frame (NO, a value,
        /// or COLLISION).
        /// </summary>
        internal int Frame16(byte a, byte b, bool twice)
        {
            FrameCount++;
            int r;
            if ((a & 0xE0) == 0xA0 || (a & 0xE0) == 0xC0)
            {
                r = (a & 1) == 0 ? NO : Special102(a, b, twice);
            }
            else
            {
                bool command = (a & 1) == 1;
                int dt = enabledDeviceType;
                enabledDeviceType = -1;
                if (!twice)
                    twice = PairWithLast(0x10000L | ((long)a << 8) | b, command && IsConfig102(b, dt));
                else
                    lastSingleKey = -1;
                // writeEnableState is kept only by the memory commands and the DTR queries
                bool keepsWrite = command && (b == 0x81 || b == 0x98 || b == 0x9C || b == 0x9D || b == 0xC5);
                if (!keepsWrite)
                    foreach (SimGear g in Gears)
                        g.WriteEnabled = false;
                Answers ans = new Answers();
                foreach (SimGear g in Gears)
                {
                    g.Bus = this;
                    if (!g.IsAddressedBy(a))
                        continue;
                    if (command)
                        ans.Add(g.Command(this, b, twice, dt));
                    else
                        g.DirectArcPower(b);
                }
                r = ans.Result();
            }
            if (TraceEnabled)
                Log("16 " + a.ToString("X2") + " " + b.ToString("X2") + (twice ? " x2" : "") + " -> " + AnswerText(r));
            return r;
        }

        /// <summary>
        /// Commands 0x20-0x8F are configuration commands (send twice); so are the storing
        /// application extended commands of the device types simulated here.
        /// </summary>
        internal static bool IsConfig102(byte op, int dt)
        {
            if (op >= 0x20 && op <= 0x8F)
                return true;
            if (op >= 0xE0 && dt == 1)
                return op >= 0xE9 && op <= 0xEF;
            if (op >= 0xE0 && dt == 8)
                return op >= 0xF0 && op <= 0xF6;
            if (op >= 0xE0 && dt == 6)
                return op >= 0xE0 && op <= 0xE4;
            return false;
        }

        /// <summary>
        /// The special commands (first byte 101xxxx1 / 110xxxx1): addressing, DTRs, ENABLE
        /// DEVICE TYPE, memory writes.
        /// </summary>
        private int Special102(byte a, byte b, bool twice)
        {
            DateTime now = Now;
            bool keepsType = a == 0xC1 || a == 0xA3 || a == 0xC3 || a == 0xC5;
            if (!keepsType)
                enabledDeviceType = -1;
            bool keepsWrite = a == 0xA3 || a == 0xC3 || a == 0xC5 || a == 0xC7 || a == 0xC9;
            if (!keepsWrite)
                foreach (SimGear g in Gears)
                    g.WriteEnabled = false;
            if (!twice && (a == 0xA5 || a == 0xA7))
                twice = PairWithLast(0x10000L | ((long)a << 8) | b, true);
            else if (a != 0xC1)
                lastSingleKey = -1;

            Answers ans = new Answers();
            switch (a)
            {
                case 0xA1: // TERMINATE
                    foreach (SimGear g in Gears)
                    {
                        g.Initialised = false;
                        g.Withdrawn = false;
                    }
                    return NO;
                case 0xA3: // DTR0
                    gwDtr102[0] = b;
                    foreach (SimGear g in Gears)
                        g.Dtr0 = b;
                    return NO;
                case 0xC3: // DTR1
                    gwDtr102[1] = b;
                    foreach (SimGear g in Gears)
                        g.Dtr1 = b;
                    return NO;
                case 0xC5: // DTR2
                    gwDtr102[2] = b;
                    foreach (SimGear g in Gears)
                        g.Dtr2 = b;
                    return NO;
                case 0xA5: // INITIALISE (device): 0 all, 0xFF without short address, 0AAAAAA1 that one
                    if (!twice)
                        return NO;
                    foreach (SimGear g in Gears)
                    {
                        bool sel = b == 0x00 || (b == 0xFF && g.ShortAddress < 0)
                            || ((b & 0x81) == 0x01 && g.ShortAddress == (b >> 1));
                        if (sel)
                        {
                            g.Initialised = true;
                            g.InitialisedAt = now;
                            g.Withdrawn = false;
                        }
                    }
                    return NO;
                case 0xA7: // RANDOMISE
                    if (!twice)
                        return NO;
                    foreach (SimGear g in Gears)
                        if (g.InInitialisation(now))
                            g.RandomAddress = NewRandomAddress();
                    return NO;
                case 0xA9: // COMPARE
                    {
                        int exact = 0;
                        foreach (SimGear g in Gears)
                            if (g.InInitialisation(now) && !g.Withdrawn && g.RandomAddress <= g.SearchAddress)
                            {
                                ans.Add(YES);
                                if (g.RandomAddress == g.SearchAddress)
                                    exact++;
                            }
                        return CompareResult(ans, exact);
                    }
                case 0xAB: // WITHDRAW
                    foreach (SimGear g in Gears)
                        if (g.InInitialisation(now) && g.RandomAddress == g.SearchAddress)
                            g.Withdrawn = true;
                    return NO;
                case 0xAD: // PING
                    return NO;
                case 0xB1: // SEARCHADDRH
                    foreach (SimGear g in Gears)
                        g.SearchAddress = (g.SearchAddress & 0x00FFFF) | ((uint)b << 16);
                    return NO;
                case 0xB3: // SEARCHADDRM
                    foreach (SimGear g in Gears)
                        g.SearchAddress = (g.SearchAddress & 0xFF00FF) | ((uint)b << 8);
                    return NO;
                case 0xB5: // SEARCHADDRL
                    foreach (SimGear g in Gears)
                        g.SearchAddress = (g.SearchAddress & 0xFFFF00) | b;
                    return NO;
                case 0xB7: // PROGRAM SHORT ADDRESS (0AAAAAA1, or 0xFF to delete)
                    foreach (SimGear g in Gears)
                        if (g.InInitialisation(now) && g.RandomAddress == g.SearchAddress)
                        {
                            if (b == 0xFF)
                                g.ShortAddress = -1;
                            else if ((b & 0x81) == 0x01)
                                g.ShortAddress = b >> 1;
                        }
                    return NO;
                case 0xB9: // VERIFY SHORT ADDRESS
                    foreach (SimGear g in Gears)
                        if (g.InInitialisation(now) && (b & 0x81) == 0x01 && g.ShortAddress == (b >> 1))
                            ans.Add(YES);
                    return ans.Result();
                case 0xBB: // QUERY SHORT ADDRESS: 0AAAAAA1 or MASK
                    foreach (SimGear g in Gears)
                        if (g.InInitialisation(now) && g.RandomAddress == g.SearchAddress)
                            ans.Add(g.ShortAddress < 0 ? 0xFF : ((g.ShortAddress << 1) | 1));
                    return ans.Result();
                case 0xC1: // ENABLE DEVICE TYPE
                    enabledDeviceType = b;
                    return NO;
                case 0xC7: // WRITE MEMORY LOCATION (DTR1 bank, DTR0 location)
                case 0xC9: // WRITE MEMORY LOCATION - NO REPLY
                    foreach (SimGear g in Gears)
                        if (g.WriteEnabled)
                        {
                            int w = g.WriteMemory(b);
                            if (a == 0xC7)
                                ans.Add(w);
                        }
                    return ans.Result();
            }
            return NO;
        }

        internal uint NewRandomAddress()
        {
            return (uint)Rng.Next(0, 0xFFFFFF);
        }
    }

    /// <summary>
    /// A memory bank of a gear or input device. Location 0 holds the last accessible location;
    /// banks 1 and up have their lock byte at location 2 (0x55 opens the other writable locations).
    /// </summary>
    public class SimBank
    {
        public readonly int Number;
        public byte[] Data;
        public bool[] Writable;
        public bool HasLockByte;
        private byte[] defaults;

        public SimBank(int number, int lastLocation, bool hasLockByte)
        {
            Number = number;
            Data = new byte[lastLocation + 1];
            Writable = new bool[lastLocation + 1];
            for (int i = 0; i < Data.Length; i++)
                Data[i] = 0xFF;
            Data[0] = (byte)lastLocation;
            HasLockByte = hasLockByte && lastLocation >= 2;
            if (HasLockByte)
                Data[2] = 0xFF;
        }

        public int LastLocation { get { return Data.Length - 1; } }

        /// <summary>Keeps the present contents as the values RESET MEMORY BANK goes back to.</summary>
        public void Snapshot()
        {
            defaults = (byte[])Data.Clone();
        }

        public bool Read(int loc, out byte v)
        {
            v = 0;
            if (loc < 0 || loc > LastLocation)
                return false;
            v = Data[loc];
            return true;
        }

        /// <summary>
        /// True when written: the lock byte always, other writable locations only while the lock
        /// byte is 0x55 (banks with a lock byte).
        /// </summary>
        public bool Write(int loc, byte v)
        {
            if (loc < 0 || loc > LastLocation)
                return false;
            if (HasLockByte && loc == 2)
            {
                Data[2] = v;
                return true;
            }
            if (!Writable[loc])
                return false;
            if (HasLockByte && Data[2] != 0x55)
                return false;
            Data[loc] = v;
            return true;
        }

        public void ResetToDefaults()
        {
            if (defaults == null)
                return;
            for (int i = 0; i < Data.Length; i++)
                if (Writable[i] || (HasLockByte && i == 2))
                    Data[i] = defaults[i];
        }

        /// <summary>Stores value in len bytes at loc, most significant byte first.</summary>
        public void SetValue(int loc, long value, int len)
        {
            for (int i = 0; i < len; i++)
                Data[loc + i] = (byte)(value >> (8 * (len - 1 - i)));
        }

        public void SetBytes(int loc, params byte[] bytes)
        {
            Array.Copy(bytes, 0, Data, loc, bytes.Length);
        }

        /// <summary>ASCII text in len bytes at loc, padded with 0.</summary>
        public void SetText(int loc, string text, int len)
        {
            byte[] t = Encoding.ASCII.GetBytes(text ?? "");
            for (int i = 0; i < len; i++)
                Data[loc + i] = i < t.Length ? t[i] : (byte)0;
        }

        public void SetWritable(int from, int to)
        {
            for (int i = from; i <= to && i < Writable.Length; i++)
                Writable[i] = true;
        }
    }

    /// <summary>
    /// One control gear (IEC 62386-102). Levels are arc power levels 0-254 (255 = MASK); fades are
    /// not timed: every level change takes effect at once.
    /// </summary>
    public class SimGear
    {
        public string Name = "";
        /// <summary>0-63, or -1 when the gear has no short address (MASK).</summary>
        public int ShortAddress = -1;
        public uint RandomAddress = 0xFFFFFF;
        public uint SearchAddress = 0xFFFFFF;
        public bool Initialised;
        public DateTime InitialisedAt;
        public bool Withdrawn;
        public byte Dtr0, Dtr1, Dtr2;

        public int ActualLevel = 254;
        public int LastActiveLevel = 254;
        public int MaxLevel = 254;
        public int MinLevel = 1;
        public int PhysicalMinLevel = 1;
        public int PowerOnLevel = 254;
        public int SystemFailureLevel = 254;
        /// <summary>Fade time and fade rate codes 0-15 (rate 1-15).</summary>
        public int FadeTime = 0;
        public int FadeRate = 7;
        /// <summary>Extended fade time: multiplier in bits 4-6, base in bits 0-3.</summary>
        public int ExtendedFadeTime = 0;
        public int OperatingMode = 0;
        /// <summary>Operating modes SET OPERATING MODE accepts (0 = normal, 0x80+ manufacturer).</summary>
        public List<int> OperatingModes = new List<int> { 0, 0x80 };
        /// <summary>Group n in bit n.</summary>
        public ushort Groups;
        public byte[] Scenes = Enumerable.Repeat((byte)255, 16).ToArray();

        public bool LampFailure;
        public bool GearFailure;
        public bool LimitError;
        public bool PowerCycleSeen = true;
        public DateTime IdentifyUntil = DateTime.MinValue;

        /// <summary>Device types in ascending order (QUERY DEVICE TYPE / QUERY NEXT DEVICE TYPE).</summary>
        public List<int> DeviceTypes = new List<int> { 6 };
        /// <summary>QUERY LIGHT SOURCE TYPE: 6 = LED.</summary>
        public int LightSourceType = 6;
        /// <summary>QUERY VERSION NUMBER: 8 = 2.0 (IEC 62386-102:2014).</summary>
        public int VersionNumber = 8;
        /// <summary>QUERY EXTENDED VERSION NUMBER per device type.</summary>
        public Dictionary<int, int> ExtendedVersions = new Dictionary<int, int>();
        /// <summary>IEC 62386-105 QUERY FW TRANSFER VERSION; 0 = no firmware transfer.</summary>
        public int FirmwareTransferVersion = 0;

        public readonly SortedDictionary<int, SimBank> Banks = new SortedDictionary<int, SimBank>();
        public bool WriteEnabled;

        /// <summary>DT8 colour temperature part, or null.</summary>
        public SimColour Colour;
        /// <summary>DT1 emergency part, or null.</summary>
        public SimEmergency Emergency;
        /// <summary>DT6 LED part, or null.</summary>
        public SimLed Led;
        /// <summary>D4i energy and diagnostics (banks 202-207), or null.</summary>
        public SimEnergy Energy;

        internal DaliBus Bus;

        // QUERY NEXT DEVICE TYPE walk: index of the next type, -1 none
        private int nextDeviceType = -1;

        internal DateTime Now { get { return Bus != null ? Bus.Now : DateTime.Now; } }

        public bool IdentifyActive { get { return Now < IdentifyUntil; } }

        public bool InInitialisation(DateTime now)
        {
            return Initialised && (now - InitialisedAt).TotalMinutes < 15;
        }

        /// <summary>Whether address byte a (either selector bit) reaches this gear.</summary>
        public bool IsAddressedBy(byte a)
        {
            if ((a & 0x80) == 0)
                return ShortAddress >= 0 && ShortAddress == ((a >> 1) & 0x3F);
            if ((a & 0xE0) == 0x80)
                return (Groups & (1 << ((a >> 1) & 0x0F))) != 0;
            if ((a & 0xFE) == 0xFE)
                return true;
            if ((a & 0xFE) == 0xFC)
                return ShortAddress < 0;
            return false;
        }

        public bool LampOn { get { return ActualLevel > 0 && !LampFailure; } }

        public byte StatusByte
        {
            get
            {
                return (byte)((GearFailure ? 0x01 : 0) | (LampFailure ? 0x02 : 0) | (LampOn ? 0x04 : 0)
                    | (LimitError ? 0x08 : 0) | (IsResetState() ? 0x20 : 0) | (ShortAddress < 0 ? 0x40 : 0)
                    | (PowerCycleSeen ? 0x80 : 0));
            }
        }

        /// <summary>All the variables RESET sets are at their reset values.</summary>
        public bool IsResetState()
        {
            return PowerOnLevel == 254 && SystemFailureLevel == 254 && MinLevel == PhysicalMinLevel
                && MaxLevel == 254 && FadeRate == 7 && FadeTime == 0 && ExtendedFadeTime == 0
                && Groups == 0 && Scenes.All(s => s == 255) && RandomAddress == 0xFFFFFF
                && OperatingMode == 0;
        }

        #region levels
        /// <summary>A level request within the limits (0 = off); limitError when clipped.</summary>
        internal void SetLevel(int level)
        {
            if (level <= 0)
            {
                ActualLevel = 0;
                LimitError = false;
                return;
            }
            int l = level;
            if (l < MinLevel)
                l = MinLevel;
            if (l > MaxLevel)
                l = MaxLevel;
            LimitError = l != level;
            ActualLevel = l;
            LastActiveLevel = l;
        }

        private void ArcPowerCommandDone()
        {
            PowerCycleSeen = false;
            if (Colour != null)
                Colour.AutoActivate(this);
            if (Energy != null)
                Energy.LevelChanged(this, Now);
        }

        /// <summary>DAPC: a level frame (selector bit 0); 255 = MASK (no change).</summary>
        internal void DirectArcPower(byte level)
        {
            if (Energy != null)
                Energy.Update(this, Now);
            if (level != 255)
                SetLevel(level);
            ArcPowerCommandDone();
        }

        /// <summary>Steps per UP/DOWN (200 ms at the fade rate, 506/sqrt(2)^rate steps/s).</summary>
        private int UpDownSteps()
        {
            double rate = 506.0 / Math.Pow(Math.Sqrt(2), Math.Max(1, FadeRate));
            return Math.Max(1, (int)Math.Round(rate * 0.2));
        }

        public void PowerUp()
        {
            Initialised = false;
            Withdrawn = false;
            WriteEnabled = false;
            PowerCycleSeen = true;
            if (PowerOnLevel == 255)
            {
                // MASK: the level before the power cycle
            }
            else
                SetLevel(PowerOnLevel);
            if (Colour != null)
                Colour.Recall(Colour.PowerOnTc);
        }

        public void GoToSystemFailureLevel()
        {
            if (SystemFailureLevel != 255)
                SetLevel(SystemFailureLevel);
            if (Colour != null)
                Colour.Recall(Colour.SystemFailureTc);
        }
        #endregion

        /// <summary>
        /// The answer of this gear to a command frame (selector bit 1); dt = the device type
        /// enabled by ENABLE DEVICE TYPE just before, or -1.
        /// </summary>
        internal int Command(DaliBus bus, byte op, bool twice, int dt)
        {
            int walk = nextDeviceType;
            nextDeviceType = -1;
            if (op >= 0xE0)
                return dt >= 0 && DeviceTypes.Contains(dt) ? Extended(bus, dt, op, twice) : DaliBus.NO;
            if (op <= 0x1F)
            {
                if (Energy != null)
                    Energy.Update(this, Now);
                ArcPower(op);
                ArcPowerCommandDone();
                return DaliBus.NO;
            }
            if (op <= 0x8F)
            {
                if (twice)
                    Configure(bus, op);
                return DaliBus.NO;
            }
            return Query(bus, op, walk);
        }

        private void ArcPower(byte op)
        {
            switch (op)
            {
                case 0x00: // OFF
                    SetLevel(0);
                    break;
                case 0x01: // UP
                    if (ActualLevel > 0)
                        SetLevel(Math.Min(MaxLevel, ActualLevel + UpDownSteps()));
                    break;
                case 0x02: // DOWN
                    if (ActualLevel > 0)
                        SetLevel(Math.Max(MinLevel, ActualLevel - UpDownSteps()));
                    break;
                case 0x03: // STEP UP
                    if (ActualLevel > 0 && ActualLevel < MaxLevel)
                        SetLevel(ActualLevel + 1);
                    break;
                case 0x04: // STEP DOWN
                    if (ActualLevel > MinLevel)
                        SetLevel(ActualLevel - 1);
                    break;
                case 0x05: // RECALL MAX LEVEL
                    SetLevel(MaxLevel);
                    break;
                case 0x06: // RECALL MIN LEVEL
                    SetLevel(MinLevel);
                    break;
                case 0x07: // STEP DOWN AND OFF
                    if (ActualLevel > 0)
                        SetLevel(ActualLevel <= MinLevel ? 0 : ActualLevel - 1);
                    break;
                case 0x08: // ON AND STEP UP
                    if (ActualLevel == 0)
                        SetLevel(MinLevel);
                    else if (ActualLevel < MaxLevel)
                        SetLevel(ActualLevel + 1);
                    break;
                case 0x09: // ENABLE DAPC SEQUENCE
                    break;
                case 0x0A: // GO TO LAST ACTIVE LEVEL
                    SetLevel(LastActiveLevel);
                    break;
                case 0x0B: // CONTINUOUS UP
                    if (ActualLevel > 0)
                        SetLevel(MaxLevel);
                    break;
                case 0x0C: // CONTINUOUS DOWN
                    if (ActualLevel > 0)
                        SetLevel(MinLevel);
                    break;
                default:
                    if (op >= 0x10 && op <= 0x1F) // GO TO SCENE
                    {
                        int s = op & 0x0F;
                        if (Scenes[s] != 255)
                            SetLevel(Scenes[s]);
                        if (Colour != null)
                            Colour.Recall(Colour.SceneTc[s]);
                    }
                    break;
            }
        }

        /// <summary>The configuration commands 0x20-0x8F, received twice.</summary>
        private void Configure(DaliBus bus, byte op)
        {
            switch (op)
            {
                case 0x20: // RESET
                    Reset();
                    return;
                case 0x21: // STORE ACTUAL LEVEL IN DTR0
                    Dtr0 = (byte)ActualLevel;
                    return;
                case 0x22: // SAVE PERSISTENT VARIABLES
                    return;
                case 0x23: // SET OPERATING MODE (DTR0)
                    if (OperatingModes.Contains(Dtr0))
                        OperatingMode = Dtr0;
                    return;
                case 0x24: // RESET MEMORY BANK (DTR0: 0 = all)
                    foreach (SimBank bk in Banks.Values)
                        if (Dtr0 == 0 || bk.Number == Dtr0)
                            bk.ResetToDefaults();
                    if (Energy != null)
                        Energy.ResetBank(Dtr0);
                    return;
                case 0x25: // IDENTIFY DEVICE
                    IdentifyUntil = Now.AddSeconds(10);
                    return;
                case 0x2A: // SET MAX LEVEL
                    MaxLevel = Math.Min(254, Math.Max(MinLevel, (int)Dtr0));
                    if (ActualLevel > MaxLevel)
                        SetLevel(MaxLevel);
                    return;
                case 0x2B: // SET MIN LEVEL
                    MinLevel = Math.Min(MaxLevel, Math.Max(PhysicalMinLevel, (int)Dtr0));
                    if (ActualLevel > 0 && ActualLevel < MinLevel)
                        SetLevel(MinLevel);
                    return;
                case 0x2C: // SET SYSTEM FAILURE LEVEL
                    SystemFailureLevel = Dtr0;
                    if (Colour != null)
                        Colour.SystemFailureTc = Colour.TakeStoredColour();
                    return;
                case 0x2D: // SET POWER ON LEVEL
                    PowerOnLevel = Dtr0;
                    if (Colour != null)
                        Colour.PowerOnTc = Colour.TakeStoredColour();
                    return;
                case 0x2E: // SET FADE TIME
                    FadeTime = Math.Min(15, (int)Dtr0);
                    return;
                case 0x2F: // SET FADE RATE
                    FadeRate = Math.Max(1, Math.Min(15, (int)Dtr0));
                    return;
                case 0x30: // SET EXTENDED FADE TIME
                    ExtendedFadeTime = ((Dtr0 & 0x80) != 0 || ((Dtr0 >> 4) & 0x07) > 4) ? 0 : Dtr0;
                    return;
                case 0x80: // SET SHORT ADDRESS (DTR0: 0AAAAAA1, or MASK)
                    if (Dtr0 == 0xFF)
                        ShortAddress = -1;
                    else if ((Dtr0 & 0x81) == 0x01)
                        ShortAddress = Dtr0 >> 1;
                    return;
                case 0x81: // ENABLE WRITE MEMORY
                    WriteEnabled = true;
                    return;
            }
            if (op >= 0x40 && op <= 0x4F) // SET SCENE (DTR0)
            {
                Scenes[op & 0x0F] = Dtr0;
                if (Colour != null)
                    Colour.SceneTc[op & 0x0F] = Dtr0 == 255 ? 0xFFFF : Colour.TakeStoredColour();
            }
            else if (op >= 0x50 && op <= 0x5F) // REMOVE FROM SCENE
            {
                Scenes[op & 0x0F] = 255;
                if (Colour != null)
                    Colour.SceneTc[op & 0x0F] = 0xFFFF;
            }
            else if (op >= 0x60 && op <= 0x6F) // ADD TO GROUP
                Groups |= (ushort)(1 << (op & 0x0F));
            else if (op >= 0x70 && op <= 0x7F) // REMOVE FROM GROUP
                Groups &= (ushort)~(1 << (op & 0x0F));
        }

        /// <summary>RESET: every reset variable back to its reset value (short address kept).</summary>
        public void Reset()
        {
            ActualLevel = 254;
            LastActiveLevel = 254;
            PowerOnLevel = 254;
            SystemFailureLevel = 254;
            MinLevel = PhysicalMinLevel;
            MaxLevel = 254;
            FadeRate = 7;
            FadeTime = 0;
            ExtendedFadeTime = 0;
            for (int i = 0; i < 16; i++)
                Scenes[i] = 255;
            Groups = 0;
            SearchAddress = 0xFFFFFF;
            RandomAddress = 0xFFFFFF;
            OperatingMode = 0;
            LimitError = false;
            PowerCycleSeen = false;
            if (Colour != null)
                Colour.Reset();
            if (Emergency != null)
                Emergency.ResetSettings();
            if (Led != null)
                Led.Reset();
        }

        private int Query(DaliBus bus, byte op, int walk)
        {
            int yes = DaliBus.YES, no = DaliBus.NO;
            switch (op)
            {
                case 0x90: return StatusByte;
                case 0x91: return yes;
                case 0x92: return LampFailure ? yes : no;
                case 0x93: return LampOn ? yes : no;
                case 0x94: return LimitError ? yes : no;
                case 0x95: return IsResetState() ? yes : no;
                case 0x96: return ShortAddress < 0 ? yes : no;
                case 0x97: return VersionNumber;
                case 0x98: return Dtr0;
                case 0x99: // QUERY DEVICE TYPE
                    if (DeviceTypes.Count == 0)
                        return 254;
                    if (DeviceTypes.Count == 1)
                        return DeviceTypes[0];
                    nextDeviceType = 0;
                    return 255;
                case 0x9A: return PhysicalMinLevel;
                case 0x9B: return PowerCycleSeen ? yes : no;
                case 0x9C: return Dtr1;
                case 0x9D: return Dtr2;
                case 0x9E: return OperatingMode;
                case 0x9F: return LightSourceType;
                case 0xA0:
                    if (Colour != null)
                        Colour.ReportTc = Colour.Tc;
                    return LampFailure ? 255 : ActualLevel;
                case 0xA1: return MaxLevel;
                case 0xA2: return MinLevel;
                case 0xA3:
                    if (Colour != null)
                        Colour.ReportTc = Colour.PowerOnTc;
                    return PowerOnLevel;
                case 0xA4:
                    if (Colour != null)
                        Colour.ReportTc = Colour.SystemFailureTc;
                    return SystemFailureLevel;
                case 0xA5: return (FadeTime << 4) | FadeRate;
                case 0xA6: return OperatingMode >= 0x80 ? yes : no;
                case 0xA7: // QUERY NEXT DEVICE TYPE (right after QUERY DEVICE TYPE / the last one)
                    if (walk < 0)
                        return no;
                    if (walk >= DeviceTypes.Count)
                        return 254;
                    nextDeviceType = walk + 1;
                    return DeviceTypes[walk];
                case 0xA8: return ExtendedFadeTime;
                case 0xAA: return GearFailure ? yes : no;
                case 0xC0: return Groups & 0xFF;
                case 0xC1: return (Groups >> 8) & 0xFF;
                case 0xC2: return (int)((RandomAddress >> 16) & 0xFF);
                case 0xC3: return (int)((RandomAddress >> 8) & 0xFF);
                case 0xC4: return (int)(RandomAddress & 0xFF);
                case 0xC5: return ReadMemory();
            }
            if (op >= 0xB0 && op <= 0xBF) // QUERY SCENE LEVEL
            {
                if (Colour != null)
                    Colour.ReportTc = Colour.SceneTc[op & 0x0F];
                return Scenes[op & 0x0F];
            }
            return no;
        }

        #region memory
        /// <summary>READ MEMORY LOCATION: bank DTR1, location DTR0; DTR0 then points at the next.</summary>
        internal int ReadMemory()
        {
            SimBank bk;
            if (!Banks.TryGetValue(Dtr1, out bk))
                return DaliBus.NO;
            if (Energy != null && bk.Number >= 202 && bk.Number <= 207)
                Energy.Fill(this, bk, Now);
            byte v;
            bool ok = bk.Read(Dtr0, out v);
            if (Dtr0 < 255)
                Dtr0++;
            return ok ? v : DaliBus.NO;
        }

        /// <summary>WRITE MEMORY LOCATION: the written value when written, else no answer.</summary>
        internal int WriteMemory(byte data)
        {
            SimBank bk;
            if (!Banks.TryGetValue(Dtr1, out bk))
                return DaliBus.NO;
            bool ok = bk.Write(Dtr0, data);
            if (ok && Energy != null)
                Energy.Take(bk);
            if (Dtr0 < 255)
                Dtr0++;
            return ok ? data : DaliBus.NO;
        }

        public SimBank AddBank(int number, int lastLocation, bool hasLockByte)
        {
            SimBank bk = new SimBank(number, lastLocation, hasLockByte);
            Banks[number] = bk;
            // bank 0 location 2: the number of the last accessible bank
            SimBank b0;
            if (Banks.TryGetValue(0, out b0) && b0.LastLocation >= 2)
                b0.Data[2] = (byte)Banks.Keys.Max();
            return bk;
        }
        #endregion

        #region application extended commands
        private int Extended(DaliBus bus, int dt, byte op, bool twice)
        {
            if (op == 0xFF) // QUERY EXTENDED VERSION NUMBER
            {
                int v;
                return ExtendedVersions.TryGetValue(dt, out v) ? v : 1;
            }
            if (DaliBus.IsConfig102(op, dt) && !twice)
                return DaliBus.NO;
            switch (dt)
            {
                case 1: return Emergency != null ? Emergency.Command(this, op, Now) : DaliBus.NO;
                case 6: return Led != null ? Led.Command(this, op) : DaliBus.NO;
                case 8: return Colour != null ? Colour.Command(this, op) : DaliBus.NO;
            }
            return DaliBus.NO;
        }
        #endregion
    }

    /// <summary>
    /// Device type 8 (IEC 62386-209), colour temperature Tc only, in mirek. 0xFFFF = MASK.
    /// </summary>
    public class SimColour
    {
        public int Tc = 250;
        public int TcCoolest = 153;
        public int TcWarmest = 370;
        public int TcPhysicalCoolest = 143;
        public int TcPhysicalWarmest = 400;
        /// <summary>The temporary colour (SET TEMPORARY COLOUR TEMPERATURE), MASK when none.</summary>
        public int TempTc = 0xFFFF;
        /// <summary>The report colour: the colour of the level queried last.</summary>
        public int ReportTc = 250;
        public bool TcOutOfRange;
        /// <summary>Gear features/status: bit 0 automatic activation.</summary>
        public byte GearFeatures = 0x00;
        public int[] SceneTc = Enumerable.Repeat(0xFFFF, 16).ToArray();
        public int PowerOnTc = 0xFFFF;
        public int SystemFailureTc = 0xFFFF;

        /// <summary>QUERY COLOUR STATUS: bit 1 Tc out of range, bit 5 colour type Tc active.</summary>
        public byte ColourStatus { get { return (byte)(0x20 | (TcOutOfRange ? 0x02 : 0)); } }

        public void Reset()
        {
            TempTc = 0xFFFF;
            GearFeatures = 0x00;
            for (int i = 0; i < 16; i++)
                SceneTc[i] = 0xFFFF;
            PowerOnTc = 0xFFFF;
            SystemFailureTc = 0xFFFF;
        }

        /// <summary>The colour a level store keeps: the temporary one (used up), else the actual.</summary>
        internal int TakeStoredColour()
        {
            int c = TempTc != 0xFFFF ? TempTc : Tc;
            TempTc = 0xFFFF;
            return c;
        }

        internal void Recall(int tc)
        {
            if (tc != 0xFFFF)
                SetTc(tc);
        }

        private void SetTc(int tc)
        {
            int c = Math.Max(TcCoolest, Math.Min(TcWarmest, tc));
            TcOutOfRange = c != tc;
            Tc = c;
        }

        internal void AutoActivate(SimGear g)
        {
            if ((GearFeatures & 0x01) != 0 && TempTc != 0xFFFF)
            {
                SetTc(TempTc);
                TempTc = 0xFFFF;
            }
        }

        private int Value(int selector)
        {
            switch (selector)
            {
                case 2: return Tc;
                case 128: return TcCoolest;
                case 129: return TcPhysicalCoolest;
                case 130: return TcWarmest;
                case 131: return TcPhysicalWarmest;
                case 194: return TempTc;
                case 226: return ReportTc;
            }
            return 0xFFFF;
        }

        internal int Command(SimGear g, byte op)
        {
            int dtrValue = (g.Dtr1 << 8) | g.Dtr0;
            switch (op)
            {
                case 0xE2: // ACTIVATE
                    if (TempTc != 0xFFFF)
                    {
                        SetTc(TempTc);
                        TempTc = 0xFFFF;
                    }
                    return DaliBus.NO;
                case 0xE7: // SET TEMPORARY COLOUR TEMPERATURE Tc (DTR1:DTR0)
                    TempTc = dtrValue;
                    return DaliBus.NO;
                case 0xE8: // COLOUR TEMPERATURE Tc STEP COOLER
                    if (Tc > TcCoolest)
                        Tc--;
                    return DaliBus.NO;
                case 0xE9: // COLOUR TEMPERATURE Tc STEP WARMER
                    if (Tc < TcWarmest)
                        Tc++;
                    return DaliBus.NO;
                case 0xEE: // COPY REPORT TO TEMPORARY
                    TempTc = ReportTc;
                    return DaliBus.NO;
                case 0xF2: // STORE COLOUR TEMPERATURE Tc LIMIT (DTR2 which, DTR1:DTR0 value)
                    if (dtrValue == 0xFFFF || dtrValue == 0)
                        return DaliBus.NO;
                    switch (g.Dtr2)
                    {
                        case 0: TcCoolest = Math.Max(TcPhysicalCoolest, Math.Min(dtrValue, TcWarmest)); break;
                        case 1: TcWarmest = Math.Min(TcPhysicalWarmest, Math.Max(dtrValue, TcCoolest)); break;
                        case 2:
                            TcPhysicalCoolest = Math.Min(dtrValue, TcPhysicalWarmest);
                            TcCoolest = Math.Max(TcCoolest, TcPhysicalCoolest);
                            break;
                        case 3:
                            TcPhysicalWarmest = Math.Max(dtrValue, TcPhysicalCoolest);
                            TcWarmest = Math.Min(TcWarmest, TcPhysicalWarmest);
                            break;
                    }
                    if (Tc < TcCoolest || Tc > TcWarmest)
                        SetTc(Tc);
                    return DaliBus.NO;
                case 0xF3: // STORE GEAR FEATURES/STATUS (DTR0 bit 0 automatic activation)
                    GearFeatures = (byte)(g.Dtr0 & 0x01);
                    return DaliBus.NO;
                case 0xF7: return GearFeatures;     // QUERY GEAR FEATURES/STATUS
                case 0xF8: return ColourStatus;     // QUERY COLOUR STATUS
                case 0xF9: return 0x02;             // QUERY COLOUR TYPE FEATURES: Tc capable
                case 0xFA: // QUERY COLOUR VALUE (DTR0 selector): answer MSB, DTR0 = LSB
                    {
                        int sel = g.Dtr0;
                        if (sel == 208 || sel == 240) // temporary / report colour type
                        {
                            int t = sel == 208 ? (TempTc == 0xFFFF ? 0xFF : 0x20) : (ReportTc == 0xFFFF ? 0xFF : 0x20);
                            return t;
                        }
                        if (sel == 82) // number of primaries
                            return 0;
                        int v = Value(sel);
                        g.Dtr0 = (byte)(v & 0xFF);
                        g.Dtr1 = (byte)((v >> 8) & 0xFF);
                        return (v >> 8) & 0xFF;
                    }
                case 0xFB: return 0xFF;             // QUERY RGBWAF CONTROL: not used (MASK)
            }
            return DaliBus.NO;
        }
    }

    /// <summary>
    /// Device type 1 (IEC 62386-202), a self-contained maintained emergency luminaire. Tests run
    /// for FunctionTestSeconds / DurationTestSeconds of real time and then pass.
    /// </summary>
    public class SimEmergency
    {
        public int EmergencyLevel = 200;
        public int EmergencyMinLevel = 85;
        public int EmergencyMaxLevel = 254;
        /// <summary>Half minutes.</summary>
        public int ProlongTime = 2;
        /// <summary>2 min units: 90 = 3 h.</summary>
        public int RatedDuration = 90;
        /// <summary>Hours.</summary>
        public int LampEmergencyTime = 12;
        /// <summary>4 h units.</summary>
        public int LampTotalOperationTime = 200;
        /// <summary>0-254 (full), 255 unknown.</summary>
        public int BatteryCharge = 254;
        /// <summary>Days / weeks / days.</summary>
        public int FunctionTestInterval = 7;
        public int DurationTestInterval = 52;
        public int TestExecutionTimeout = 7;
        /// <summary>15 min units (16 bit).</summary>
        public int TestDelayTime = 0;
        /// <summary>2 min units.</summary>
        public int DurationTestResult = 0;
        /// <summary>Bit 0 integral, 1 maintained, 3 auto test, 4 adjustable emergency level.</summary>
        public byte Features = 0x1B;
        public byte FailureStatus = 0x00;
        public bool Inhibit;
        public bool RestMode;
        public bool FunctionTestDone;
        public bool DurationTestDone;
        public bool FunctionTestPending;
        public bool DurationTestPending;
        public DateTime FunctionTestStarted = DateTime.MinValue;
        public DateTime DurationTestStarted = DateTime.MinValue;
        public DateTime IdentifyUntil = DateTime.MinValue;
        public DateTime NextFunctionTest;
        public DateTime NextDurationTest;
        public double FunctionTestSeconds = 3;
        public double DurationTestSeconds = 10;

        public SimEmergency()
        {
            NextFunctionTest = DateTime.Now.AddDays(FunctionTestInterval);
            NextDurationTest = DateTime.Now.AddDays(DurationTestInterval * 7);
        }

        public bool FunctionTestRunning { get { return FunctionTestStarted != DateTime.MinValue; } }
        public bool DurationTestRunning { get { return DurationTestStarted != DateTime.MinValue; } }

        /// <summary>Ends tests whose time is up.</summary>
        private DateTime lastNow = DateTime.Now;

        public void Update(DateTime now)
        {
            lastNow = now;
            if (FunctionTestRunning && (now - FunctionTestStarted).TotalSeconds >= FunctionTestSeconds)
            {
                FunctionTestStarted = DateTime.MinValue;
                FunctionTestPending = false;
                FunctionTestDone = true;
                FailureStatus &= 0xBF;
                NextFunctionTest = now.AddDays(FunctionTestInterval);
            }
            if (DurationTestRunning && (now - DurationTestStarted).TotalSeconds >= DurationTestSeconds)
            {
                DurationTestStarted = DateTime.MinValue;
                DurationTestPending = false;
                DurationTestDone = true;
                DurationTestResult = RatedDuration;
                FailureStatus &= 0x7D;
                NextDurationTest = now.AddDays(DurationTestInterval * 7);
            }
        }

        public byte ModeByte
        {
            get
            {
                byte m = 0;
                if (RestMode)
                    m |= 0x01;
                if (!FunctionTestRunning && !DurationTestRunning && !RestMode)
                    m |= 0x02;
                if (FunctionTestRunning)
                    m |= 0x10;
                if (DurationTestRunning)
                    m |= 0x20;
                return m;
            }
        }

        public byte StatusByte
        {
            get
            {
                return (byte)((Inhibit ? 0x01 : 0) | (FunctionTestDone ? 0x02 : 0) | (DurationTestDone ? 0x04 : 0)
                    | (BatteryCharge == 254 ? 0x08 : 0) | (FunctionTestPending ? 0x10 : 0)
                    | (DurationTestPending ? 0x20 : 0) | (lastNow < IdentifyUntil ? 0x40 : 0));
            }
        }

        private static int QuarterHoursUntil(DateTime when, DateTime now, int interval)
        {
            if (interval == 0)
                return 0xFFFF;
            double q = (when - now).TotalMinutes / 15;
            return (int)Math.Max(0, Math.Min(0xFFFE, Math.Ceiling(q)));
        }

        public void ResetSettings()
        {
        }

        private void FactoryDefaults(DateTime now)
        {
            EmergencyLevel = EmergencyMaxLevel;
            ProlongTime = 0;
            FunctionTestInterval = 7;
            DurationTestInterval = 52;
            TestExecutionTimeout = 7;
            TestDelayTime = 0;
            NextFunctionTest = now.AddDays(FunctionTestInterval);
            NextDurationTest = now.AddDays(DurationTestInterval * 7);
        }

        internal int Command(SimGear g, byte op, DateTime now)
        {
            Update(now);
            switch (op)
            {
                case 0xE0: // REST
                    RestMode = true;
                    return DaliBus.NO;
                case 0xE1: // INHIBIT
                    Inhibit = true;
                    return DaliBus.NO;
                case 0xE2: // RE-LIGHT/RESET INHIBIT
                    Inhibit = false;
                    RestMode = false;
                    return DaliBus.NO;
                case 0xE3: // START FUNCTION TEST
                    FunctionTestPending = true;
                    if (!DurationTestRunning)
                        FunctionTestStarted = now;
                    return DaliBus.NO;
                case 0xE4: // START DURATION TEST
                    DurationTestPending = true;
                    if (!FunctionTestRunning)
                        DurationTestStarted = now;
                    return DaliBus.NO;
                case 0xE5: // STOP TEST
                    FunctionTestStarted = DateTime.MinValue;
                    DurationTestStarted = DateTime.MinValue;
                    FunctionTestPending = false;
                    DurationTestPending = false;
                    return DaliBus.NO;
                case 0xE6: // RESET FUNCTION TEST DONE FLAG
                    FunctionTestDone = false;
                    return DaliBus.NO;
                case 0xE7: // RESET DURATION TEST DONE FLAG
                    DurationTestDone = false;
                    return DaliBus.NO;
                case 0xE8: // RESET LAMP TIME
                    LampEmergencyTime = 0;
                    LampTotalOperationTime = 0;
                    return DaliBus.NO;
                case 0xE9: // STORE DTR AS EMERGENCY LEVEL
                    EmergencyLevel = Math.Max(EmergencyMinLevel, Math.Min(EmergencyMaxLevel, (int)g.Dtr0));
                    return DaliBus.NO;
                case 0xEA: // STORE TEST DELAY TIME HIGH BYTE
                    TestDelayTime = (TestDelayTime & 0x00FF) | (g.Dtr0 << 8);
                    return DaliBus.NO;
                case 0xEB: // STORE TEST DELAY TIME LOW BYTE: the next tests wait that long
                    TestDelayTime = (TestDelayTime & 0xFF00) | g.Dtr0;
                    if (TestDelayTime > 0)
                    {
                        if (FunctionTestInterval > 0)
                            NextFunctionTest = now.AddMinutes(15.0 * TestDelayTime);
                        if (DurationTestInterval > 0)
                            NextDurationTest = now.AddMinutes(15.0 * TestDelayTime);
                    }
                    return DaliBus.NO;
                case 0xEC: // STORE FUNCTION TEST INTERVAL (days)
                    FunctionTestInterval = g.Dtr0;
                    NextFunctionTest = now.AddDays(FunctionTestInterval);
                    return DaliBus.NO;
                case 0xED: // STORE DURATION TEST INTERVAL (weeks)
                    DurationTestInterval = g.Dtr0;
                    NextDurationTest = now.AddDays(7.0 * DurationTestInterval);
                    return DaliBus.NO;
                case 0xEE: // STORE TEST EXECUTION TIMEOUT (days)
                    TestExecutionTimeout = g.Dtr0;
                    return DaliBus.NO;
                case 0xEF: // STORE PROLONG TIME (half minutes)
                    ProlongTime = g.Dtr0;
                    return DaliBus.NO;
                case 0xF0: // START IDENTIFICATION
                    IdentifyUntil = now.AddSeconds(10);
                    return DaliBus.NO;
                case 0xF1: return BatteryCharge;
                case 0xF2: // QUERY TEST TIMING (DTR0 selector)
                    {
                        int nf = QuarterHoursUntil(NextFunctionTest, now, FunctionTestInterval);
                        int nd = QuarterHoursUntil(NextDurationTest, now, DurationTestInterval);
                        switch (g.Dtr0)
                        {
                            case 0: return (nf >> 8) & 0xFF;
                            case 1: return nf & 0xFF;
                            case 2: return (nd >> 8) & 0xFF;
                            case 3: return nd & 0xFF;
                            case 4: return FunctionTestInterval;
                            case 5: return DurationTestInterval;
                            case 6: return TestExecutionTimeout;
                            case 7: return ProlongTime;
                        }
                        return DaliBus.NO;
                    }
                case 0xF3: return DurationTestResult;
                case 0xF4: return Math.Min(255, LampEmergencyTime);
                case 0xF5: return Math.Min(255, LampTotalOperationTime);
                case 0xF6: return EmergencyLevel;
                case 0xF7: return EmergencyMinLevel;
                case 0xF8: return EmergencyMaxLevel;
                case 0xF9: return RatedDuration;
                case 0xFA: return ModeByte;
                case 0xFB: return Features;
                case 0xFC: return FailureStatus;
                case 0xFD: return StatusByte;
                case 0xFE: // PERFORM DTR SELECTED FUNCTION: DTR0 0 = restore factory defaults
                    if (g.Dtr0 == 0)
                        FactoryDefaults(now);
                    return DaliBus.NO;
            }
            return DaliBus.NO;
        }
    }

    /// <summary>Device type 6 (IEC 62386-207), LED gear: dimming curve and a few queries.</summary>
    public class SimLed
    {
        /// <summary>0 standard (logarithmic), 1 linear.</summary>
        public int DimmingCurve = 0;
        public int GearType = 0x01;
        public int PossibleOperatingModes = 0x01;
        public int Features = 0x00;
        public int FailureStatus = 0x00;
        public int FastFadeTime = 0;
        public int MinFastFadeTime = 0;

        public void Reset()
        {
            DimmingCurve = 0;
            FastFadeTime = 0;
        }

        internal int Command(SimGear g, byte op)
        {
            switch (op)
            {
                case 0xE3: // SELECT DIMMING CURVE (DTR0)
                    if (g.Dtr0 <= 1)
                        DimmingCurve = g.Dtr0;
                    return DaliBus.NO;
                case 0xE4: // STORE DTR AS FAST FADE TIME
                    FastFadeTime = g.Dtr0 == 0 ? 0 : Math.Max(MinFastFadeTime, Math.Min(27, (int)g.Dtr0));
                    return DaliBus.NO;
                case 0xED: return GearType;
                case 0xEE: return DimmingCurve;
                case 0xEF: return PossibleOperatingModes;
                case 0xF0: return Features;
                case 0xF1: return FailureStatus;
                case 0xF2: return g.LampFailure ? DaliBus.YES : DaliBus.NO; // short circuit
                case 0xF3: return g.LampFailure ? DaliBus.YES : DaliBus.NO; // open circuit
                case 0xFC: return 0x00;                                      // QUERY OPERATING MODE
                case 0xFD: return FastFadeTime;
                case 0xFE: return MinFastFadeTime;
            }
            return DaliBus.NO;
        }
    }

    /// <summary>
    /// The D4i values of a gear (IEC 62386-252 energy, 253 diagnostics), accumulated from the
    /// actual level over real time and written into banks 202-207 when they are read.
    /// </summary>
    public partial class SimEnergy
    {
        public double RatedPowerW = 30.0;
        public double StandbyPowerW = 0.3;
        public double PowerFactor = 0.95;
        public double Efficiency = 0.90;
        public double ActiveEnergyWh = 12345.0;
        public double ApparentEnergyVAh = 12995.0;
        public double LoadEnergyWh = 11110.0;
        public double OperatingSeconds = 5000.0 * 3600;
        public int StartCounter = 321;
        public double LightOnSeconds = 4200.0 * 3600;
        public double LightOnSecondsResettable = 300.0 * 3600;
        public int LightStarts = 2841;
        public int LightStartsResettable = 118;
        public int SupplyVoltageDeciV = 2302;
        public int SupplyFrequency = 50;
        public int GearTemperatureC = 45;
        public int LightSourceTemperatureC = 55;
        public int LightSourceVoltageDeciV = 365;
        public int RatedCurrentMa = 700;
        public int UndervoltageCount = 2;
        public int ThermalDeratingCount = 1;
        private DateTime last = DateTime.MinValue;
        private bool wasOn = true;

        /// <summary>Input power at an arc power level on the standard logarithmic curve.</summary>
        public double InputPower(int level)
        {
            if (level <= 0)
                return StandbyPowerW;
            double frac = Math.Pow(10, (level - 1) * 3.0 / 253.0 - 3.0);
            return StandbyPowerW + RatedPowerW * frac;
        }

        public void Update(SimGear g, DateTime now)
        {
            double dt = last == DateTime.MinValue ? 0 : (now - last).TotalSeconds;
            last = now;
            if (dt <= 0)
                return;
            double p = InputPower(g.LampOn ? g.ActualLevel : 0);
            ActiveEnergyWh += p * dt / 3600;
            ApparentEnergyVAh += p / PowerFactor * dt / 3600;
            LoadEnergyWh += Math.Max(0, p - StandbyPowerW) * Efficiency * dt / 3600;
            OperatingSeconds += dt;
            if (g.LampOn)
            {
                LightOnSeconds += dt;
                LightOnSecondsResettable += dt;
            }
        }

        internal void LevelChanged(SimGear g, DateTime now)
        {
            bool on = g.LampOn;
            if (on && !wasOn)
            {
                LightStarts++;
                LightStartsResettable++;
            }
            wasOn = on;
        }

        internal void Fill(SimGear g, SimBank bk, DateTime now)
        {
            Update(g, now);
            double p = InputPower(g.LampOn ? g.ActualLevel : 0);
            double frac = g.LampOn ? Math.Pow(10, (g.ActualLevel - 1) * 3.0 / 253.0 - 3.0) : 0;
            switch (bk.Number)
            {
                case 202:
                    bk.Data[4] = 0x00;                                      // Wh
                    bk.SetValue(5, (long)ActiveEnergyWh, 6);
                    bk.Data[0x0B] = 0xFE;                                   // 0.01 W
                    bk.SetValue(0x0C, (long)Math.Round(p * 100), 4);
                    break;
                case 203:
                    bk.Data[4] = 0x00;
                    bk.SetValue(5, (long)ApparentEnergyVAh, 6);
                    bk.Data[0x0B] = 0xFE;
                    bk.SetValue(0x0C, (long)Math.Round(p / PowerFactor * 100), 4);
                    break;
                case 204:
                    bk.Data[4] = 0x00;
                    bk.SetValue(5, (long)LoadEnergyWh, 6);
                    bk.Data[0x0B] = 0xFE;
                    bk.SetValue(0x0C, (long)Math.Round(Math.Max(0, p - StandbyPowerW) * Efficiency * 100), 4);
                    break;
                case 205:
                    bk.SetValue(0x04, (long)OperatingSeconds, 4);
                    bk.SetValue(0x08, StartCounter, 3);
                    bk.SetValue(0x0B, SupplyVoltageDeciV, 2);
                    bk.Data[0x0D] = (byte)SupplyFrequency;
                    bk.Data[0x0E] = (byte)Math.Round(PowerFactor * 100);
                    bk.Data[0x0F] = 0x00;                                   // overall failure
                    bk.Data[0x10] = 0x00;
                    bk.Data[0x11] = 0x00;                                   // undervoltage
                    bk.Data[0x12] = (byte)UndervoltageCount;
                    bk.Data[0x13] = 0x00;                                   // overvoltage
                    bk.Data[0x14] = 0x00;
                    bk.Data[0x15] = 0x00;                                   // output power limitation
                    bk.Data[0x16] = 0x00;
                    bk.Data[0x17] = 0x00;                                   // thermal derating
                    bk.Data[0x18] = (byte)ThermalDeratingCount;
                    bk.Data[0x19] = 0x00;                                   // thermal shutdown
                    bk.Data[0x1A] = 0x00;
                    bk.Data[0x1B] = (byte)(GearTemperatureC + 60);
                    bk.Data[0x1C] = (byte)Math.Round(frac * 100);          // output current %
                    break;
                case 206:
                    bk.SetValue(0x04, LightStartsResettable, 3);
                    bk.SetValue(0x07, LightStarts, 3);
                    bk.SetValue(0x0A, (long)LightOnSecondsResettable, 4);
                    bk.SetValue(0x0E, (long)LightOnSeconds, 4);
                    bk.SetValue(0x12, g.LampOn ? LightSourceVoltageDeciV : 0, 2);
                    bk.SetValue(0x14, (long)Math.Round(RatedCurrentMa * frac), 2);
                    bk.Data[0x16] = g.LampFailure ? (byte)0x01 : (byte)0x00; // overall failure
                    bk.Data[0x17] = g.LampFailure ? (byte)0x01 : (byte)0x00;
                    bk.Data[0x18] = 0x00;                                   // short circuit
                    bk.Data[0x19] = 0x00;
                    bk.Data[0x1A] = g.LampFailure ? (byte)0x01 : (byte)0x00; // open circuit
                    bk.Data[0x1B] = g.LampFailure ? (byte)0x01 : (byte)0x00;
                    bk.Data[0x1C] = 0x00;                                   // thermal derating
                    bk.Data[0x1D] = 0x00;
                    bk.Data[0x1E] = 0x00;                                   // thermal shutdown
                    bk.Data[0x1F] = 0x00;
                    bk.Data[0x20] = (byte)((g.LampOn ? LightSourceTemperatureC : 25) + 60);
                    break;
                case 207:
                    bk.Data[0x04] = (byte)UsefulLifeKh;
                    bk.Data[0x05] = (byte)(ReferenceTemperatureC + 60);
                    bk.SetValue(0x06, UsefulStartsHundreds, 2);
                    break;
            }
        }
    }
}
