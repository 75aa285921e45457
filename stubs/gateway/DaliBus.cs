// Stand-in for the gateway's DALI bus: one simulated DALI channel of the V4 gateway stand-in.
// It plays the bus wire and every device on it (control gear of IEC 62386-102 with device types
// 1 emergency, 6 LED and 8 colour, the D4i banks of parts 251-253, and input devices of IEC
// 62386-103 with push button, occupancy, light sensor and general sensor instances and the
// feedback feature), and the gateway firmware's own DALI services: the request families
// 01 10 / 01 18 / 01 20 (one frame), 20 xx / 30 xx (DTRs first, device type, send twice),
// 20|30 80/81 (memory bank reads), 40 01/02 (the gateway's auto-addressing) and 00 FF (stop).
// Every answer comes from the simulated devices' state; writes change it. This file holds the
// request decoding, the reply layouts and the public test API; DaliBusGear.cs holds the control
// gear, DaliBusInputs.cs the input devices, DaliBusDevices.cs the default population.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace standin
{
    /// <summary>
    /// The simulated DALI bus of one gateway channel. Handle takes the request payload of a frame on
    /// this channel (after the CH/SN header, starting with the opcode family byte) and returns the
    /// reply data (from byte 6 of the reply frame on), or null when the gateway gives no reply.
    /// Replies of DALI commands: [status lo, status hi, valid mask lo, valid mask hi, backward
    /// frame]; status lo 0 = processed, status hi bit 0 = the backward frame was unreadable (several
    /// devices answered different values, or more than one device answered COMPARE); 0x0101 = a
    /// request the gateway could not process. Replies of bank reads:
    /// [status lo, hi, count lo, hi, continuous count lo, hi, data..., mask...].
    /// </summary>
    public partial class DaliBus
    {
        /// <summary>No backward frame.</summary>
        public const int NO = -1;
        /// <summary>Backward frames collided (heard, not readable).</summary>
        public const int COLLISION = -2;
        /// <summary>The YES backward frame.</summary>
        public const int YES = 0xFF;
        /// <summary>Status of a request the gateway could not process (AccessReply.ReplyError_BadData).</summary>
        public const int STATUS_BAD_DATA = 0x0101;

        public readonly int Channel;
        /// <summary>The control gear on this bus (with and without short address).</summary>
        public readonly List<SimGear> Gears = new List<SimGear>();
        /// <summary>The input devices on this bus (with and without short address).</summary>
        public readonly List<SimInput> Inputs = new List<SimInput>();

        /// <summary>
        /// Raised with the 7 data bytes of an input-device event (bytes 7..13 of a 14-byte event
        /// frame): [0] 0x18 (a 24-bit event frame), [1..3] the 24-bit event frame of IEC 62386-103,
        /// most significant byte first, [4] the source device's short address (0xFF when it has
        /// none), [5] the instance number, [6] the instance type. Raised outside the bus lock.
        /// </summary>
        public event Action<byte[]> InputEvent;

        /// <summary>Held while a request or an API call changes or reads the bus.</summary>
        public readonly object SyncRoot = new object();

        /// <summary>
        /// When set (the default), COMPARE answered by more than one device gives a corrupted
        /// backward frame, as several devices answering at once are taken to
        /// collide. When clear, equal YES answers superimpose into one valid YES, as they usually
        /// do on a real bus; only a COMPARE at a random address that two devices share still gives
        /// the corrupted reply.
        /// </summary>
        public bool MultipleYesCollide = true;

        /// <summary>The clock of every timed behaviour (initialise timeout, emergency tests, energy).</summary>
        public Func<DateTime> Clock = () => DateTime.Now;

        /// <summary>The last events raised (newest last, at most 256), as given to InputEvent.</summary>
        public readonly List<byte[]> EventHistory = new List<byte[]>();

        /// <summary>When set, every forward frame and its answer is logged in Trace (at most 2000 lines).</summary>
        public bool TraceEnabled = false;
        public readonly List<string> Trace = new List<string>();

        /// <summary>Forward frames put on the bus so far.</summary>
        public long FrameCount { get; private set; }

        internal readonly Random Rng;

        // ENABLE DEVICE TYPE: the device type for the next application extended command, -1 none
        internal int enabledDeviceType = -1;
        // the gateway's copies of the DTR values it last sent (used for the "query DTR" flags)
        private readonly byte[] gwDtr102 = { 0, 0, 0 };
        private readonly byte[] gwDtr103 = { 0, 0, 0 };
        // the last single-sent frame, so that the same configuration frame sent again right after
        // counts as sent twice
        private long lastSingleKey = -1;
        private DateTime lastSingleTime = DateTime.MinValue;
        private readonly List<byte[]> pendingEvents = new List<byte[]>();

        public DaliBus(int channel)
        {
            Channel = channel;
            Rng = new Random(0x5EED + channel * 7919);
            LoadDefaultDevices();
        }

        internal DateTime Now { get { return Clock(); } }

        #region request decoding
        /// <summary>
        /// One request payload of this channel; the reply data or null (no reply).
        /// </summary>
        public byte[] Handle(byte[] payload)
        {
            if (payload == null || payload.Length < 2)
                return null;
            byte[] reply;
            lock (SyncRoot)
            {
                try
                {
                    reply = HandleLocked(payload);
                }
                catch (Exception ex)
                {
                    Log("request " + Hex(payload) + " failed: " + ex.Message);
                    reply = new byte[] { (byte)(STATUS_BAD_DATA & 0xFF), (byte)(STATUS_BAD_DATA >> 8), 0, 0 };
                }
            }
            FlushEvents();
            return reply;
        }

        private byte[] HandleLocked(byte[] p)
        {
            byte f = p[0], s = p[1];
            switch (f)
            {
                case 0x00:
                    if (s != 0xFF)
                        return null;
                    StopAll();
                    return new byte[] { 0x00, 0x00 };

                case 0x01:
                    if (p.Length < 7)
                        return BadRequest();
                    switch (s)
                    {
                        case 0x10: return CommandReply(Frame16(p[5], p[6], false));
                        case 0x18: return CommandReply(Frame24(p[4], p[5], p[6], false));
                        case 0x20: return CommandReply(Frame32(p[3], p[4], p[5], p[6]));
                    }
                    return null;

                case 0x20:
                    switch (s)
                    {
                        case 0x00:
                        case 0x01:
                            if (p.Length < 9)
                                return BadRequest();
                            SendDtrs102(p[3], p[4], p[5], p[6]);
                            return CommandReply(Frame16(p[7], p[8], s == 0x01));
                        case 0x10:
                        case 0x11:
                            if (p.Length < 10)
                                return BadRequest();
                            SendDtrs102(p[3], p[4], p[5], p[6]);
                            // ENABLE DEVICE TYPE goes before the command (before each of the two
                            // sends when twice); the pair is taken as one command received twice.
                            Frame16(0xC1, p[7], false);
                            return CommandReply(Frame16(p[8], p[9], s == 0x11));
                        case 0x80:
                            if (p.Length < 5)
                                return BadRequest();
                            return ReadWholeBank(false, p[3], p[4]);
                        case 0x81:
                            if (p.Length < 7)
                                return BadRequest();
                            return ReadBankRange(false, p[3], p[4], p[5], p[6]);
                    }
                    return null;

                case 0x30:
                    switch (s)
                    {
                        case 0x00:
                        case 0x01:
                            if (p.Length < 10)
                                return BadRequest();
                            SendDtrs103(p[3], p[4], p[5], p[6]);
                            return CommandReply(Frame24(p[7], p[8], p[9], s == 0x01));
                        case 0x80:
                            if (p.Length < 5)
                                return BadRequest();
                            return ReadWholeBank(true, p[3], p[4]);
                        case 0x81:
                            if (p.Length < 7)
                                return BadRequest();
                            return ReadBankRange(true, p[3], p[4], p[5], p[6]);
                    }
                    return null;

                case 0x40:
                    if (s == 0x01 || s == 0x02)
                    {
                        if (p.Length < 7)
                            return BadRequest();
                        return GatewayAddressing(s == 0x02, p);
                    }
                    return null;
            }
            return null;
        }

        private static byte[] BadRequest()
        {
            return new byte[] { (byte)(STATUS_BAD_DATA & 0xFF), (byte)(STATUS_BAD_DATA >> 8), 0, 0 };
        }

        /// <summary>
        /// The reply of a DALI command: processed, with the backward frame when one came back
        /// valid; status hi bit 0 set when it was corrupted.
        /// </summary>
        internal static byte[] CommandReply(int answer)
        {
            if (answer == COLLISION)
                return new byte[] { 0x00, 0x01, 0x00, 0x00 };
            if (answer >= 0)
                return new byte[] { 0x00, 0x00, 0x01, 0x00, (byte)answer };
            return new byte[] { 0x00, 0x00, 0x00, 0x00 };
        }

        /// <summary>
        /// 00 FF: the gateway drops whatever it has queued; on the bus the pending ENABLE DEVICE
        /// TYPE and the twice pairing are forgotten.
        /// </summary>
        private void StopAll()
        {
            enabledDeviceType = -1;
            lastSingleKey = -1;
        }

        /// <summary>
        /// The DTR frames the gateway puts before a 102 command: bits 0-2 of flags = DTR0..2 given;
        /// bits 4-6 = for a DTR not given, send again the value the gateway last sent.
        /// </summary>
        private void SendDtrs102(byte flags, byte d0, byte d1, byte d2)
        {
            byte[] special = { 0xA3, 0xC3, 0xC5 };
            byte[] val = { d0, d1, d2 };
            for (int i = 0; i < 3; i++)
            {
                if ((flags & (1 << i)) != 0)
                    Frame16(special[i], val[i], false);
                else if ((flags & (0x10 << i)) != 0)
                    Frame16(special[i], gwDtr102[i], false);
            }
        }

        /// <summary>
        /// The same for a 103 command: DTR0/1/2 are the 24-bit special commands C1 30/31/32.
        /// </summary>
        private void SendDtrs103(byte flags, byte d0, byte d1, byte d2)
        {
            byte[] val = { d0, d1, d2 };
            for (int i = 0; i < 3; i++)
            {
                if ((flags & (1 << i)) != 0)
                    Frame24(0xC1, (byte)(0x30 + i), val[i], false);
                else if ((flags & (0x10 << i)) != 0)
                    Frame24(0xC1, (byte)(0x30 + i), gwDtr103[i], false);
            }
        }

        /// <summary>
        /// A frame sent once counts as sent twice when the same configuration frame was the last
        /// frame before it (ENABLE DEVICE TYPE in between allowed) and came less than 100 ms
        /// earlier, as on a real bus.
        /// </summary>
        private bool PairWithLast(long key, bool isConfig)
        {
            DateTime now = Now;
            if (isConfig && key == lastSingleKey && (now - lastSingleTime).TotalMilliseconds <= 100)
            {
                lastSingleKey = -1;
                return true;
            }
            lastSingleKey = key;
            lastSingleTime = now;
            return false;
        }
        #endregion

        #region the bus: answers of several devices
        /// <summary>
        /// Collects the backward frames of the devices that answer one forward frame.
        /// </summary>
        internal sealed class Answers
        {
            public int Count;
            public int Value = NO;
            public bool Collided;

            public void Add(int a)
            {
                if (a == NO)
                    return;
                if (a == COLLISION)
                    Collided = true;
                else if (Count > 0 && Value != a)
                    Collided = true;
                else
                    Value = a;
                Count++;
            }

            /// <summary>
            /// NO, the one value, or COLLISION; with collideOnMany two equal answers collide too
            /// (COMPARE).
            /// </summary>
            public int Result(bool collideOnMany = false)
            {
                if (Count == 0)
                    return NO;
                if (Collided || (collideOnMany && Count > 1))
                    return COLLISION;
                return Value;
            }
        }

        /// <summary>
        /// The backward frame of COMPARE: see MultipleYesCollide. Without it, devices sharing the
        /// lowest random address still collide (they answer with the same address, so at a search
        /// address equal to that random address two answers mean two devices in one place).
        /// </summary>
        private int CompareResult(Answers ans, int exactMatches)
        {
            if (!MultipleYesCollide && exactMatches > 1)
                return COLLISION;
            return ans.Result(MultipleYesCollide);
        }

        /// <summary>
        /// A 32-bit forward frame (01 20): IEC 62386-105 firmware transfer. Only QUERY FW
        /// TRANSFER VERSION (selector 0xFE, opcode 0x14) is answered, by the gear and input
        /// devices the address byte selects that support firmware transfer.
        /// </summary>
        internal int Frame32(byte a, byte b, byte c, byte d)
        {
            FrameCount++;
            enabledDeviceType = -1;
            lastSingleKey = -1;
            Answers ans = new Answers();
            if ((a & 1) == 1 && b == 0xFE && c == 0x14)
            {
                foreach (SimGear g in Gears)
                    if (g.FirmwareTransferVersion > 0 && g.IsAddressedBy(a))
                        ans.Add(g.FirmwareTransferVersion);
                foreach (SimInput i in Inputs)
                    if (i.FirmwareTransferVersion > 0 && i.IsAddressedBy(a))
                        ans.Add(i.FirmwareTransferVersion);
            }
            int r = ans.Result();
            Log("32 " + Hex(new[] { a, b, c, d }) + " -> " + AnswerText(r));
            return r;
        }
        #endregion

        #region memory bank reads
        /// <summary>
        /// 20|30 80: location 0 (the last accessible location) first, then the whole bank from 0.
        /// </summary>
        private byte[] ReadWholeBank(bool input, byte target, byte bank)
        {
            target |= 1;
            SetReadPointer(input, bank, 0);
            int last = ReadLocation(input, target);
            List<int> results = new List<int>();
            if (last >= 0)
            {
                SetReadPointer(input, bank, 0);
                for (int loc = 0; loc <= last; loc++)
                    results.Add(ReadLocation(input, target));
            }
            return MemoryReply(results);
        }

        /// <summary>
        /// 20|30 81: locations start to end (inclusive), one READ MEMORY LOCATION each.
        /// </summary>
        private byte[] ReadBankRange(bool input, byte target, byte bank, byte start, byte end)
        {
            target |= 1;
            List<int> results = new List<int>();
            if (end >= start)
            {
                SetReadPointer(input, bank, start);
                for (int loc = start; loc <= end; loc++)
                    results.Add(ReadLocation(input, target));
            }
            return MemoryReply(results);
        }

        private void SetReadPointer(bool input, byte bank, byte loc)
        {
            if (input)
            {
                Frame24(0xC1, 0x31, bank, false);
                Frame24(0xC1, 0x30, loc, false);
            }
            else
            {
                Frame16(0xC3, bank, false);
                Frame16(0xA3, loc, false);
            }
        }

        private int ReadLocation(bool input, byte target)
        {
            return input ? Frame24(target, 0xFE, 0x3C, false) : Frame16(target, 0xC5, false);
        }

        /// <summary>
        /// Trailing unanswered locations are left out; count = the locations covered,
        /// continuous count = those answered one after the other from the first on; unanswered or
        /// corrupted bytes inside are sent as 0xFF with their mask bit clear.
        /// </summary>
        internal static byte[] MemoryReply(List<int> results)
        {
            int n = results.Count;
            while (n > 0 && results[n - 1] == NO)
                n--;
            int cont = 0;
            while (cont < n && results[cont] >= 0)
                cont++;
            int maskLen = (n + 7) / 8;
            byte[] r = new byte[6 + n + maskLen];
            r[2] = (byte)n;
            r[3] = (byte)(n >> 8);
            r[4] = (byte)cont;
            r[5] = (byte)(cont >> 8);
            for (int i = 0; i < n; i++)
            {
                if (results[i] >= 0)
                {
                    r[6 + i] = (byte)results[i];
                    r[6 + n + i / 8] |= (byte)(1 << (i % 8));
                }
                else
                    r[6 + i] = 0xFF;
            }
            return r;
        }
        #endregion

        #region the gateway's auto-addressing (40 01 / 40 02)
        /// <summary>
        /// 40 01 (gear) / 40 02 (input devices) b2 01 00 FE tgt addr...: the gateway runs a whole
        /// addressing pass itself. tgt is the INITIALISE argument (gear: 0x00 all, 0xFF without
        /// short address, 0AAAAAA1 one short address; input devices: 0xFF all, 0x7F without short
        /// address, 0..63 one short address). Bit 0 of b2 set (FF, F9): RANDOMISE first; clear
        /// (C0): search with the random addresses the devices already have. The devices found, in
        /// ascending random address order, get the listed short addresses in turn (addresses held
        /// by devices that do not take part are skipped; none listed = 0..63). Reply: status 0,
        /// number of devices found (2 bytes), then per device its short address read back (0xFF
        /// none) and its random address H, M, L.
        /// </summary>
        private byte[] GatewayAddressing(bool inputs, byte[] p)
        {
            byte mode = p[2];
            byte init = p[6];
            List<int> wanted = new List<int>();
            if (p.Length > 7)
            {
                for (int i = 7; i < p.Length; i++)
                    if (p[i] < 64 && !wanted.Contains(p[i]))
                        wanted.Add(p[i]);
            }
            else
            {
                for (int i = 0; i < 64; i++)
                    wanted.Add(i);
            }

            Func<byte, byte, bool, int> special;
            if (inputs)
                special = (op, data, twice) => Frame24(0xC1, op, data, twice);
            else
                special = (op, data, twice) => Frame16((byte)(0xA1 + 2 * op), data, twice);
            // 103 instruction numbers; for gear: TERMINATE A1 (0), INITIALISE A5 (2), RANDOMISE A7
            // (3), COMPARE A9 (4), WITHDRAW AB (5), SEARCHADDRH/M/L B1/B3/B5 (8, 9, 10), PROGRAM
            // SHORT ADDRESS B7 (11), QUERY SHORT ADDRESS BB (13).
            byte opTerminate = inputs ? (byte)0x00 : (byte)0;
            byte opInitialise = inputs ? (byte)0x01 : (byte)2;
            byte opRandomise = inputs ? (byte)0x02 : (byte)3;
            byte opCompare = inputs ? (byte)0x03 : (byte)4;
            byte opWithdraw = inputs ? (byte)0x04 : (byte)5;
            byte opSearchH = inputs ? (byte)0x05 : (byte)8;
            byte opSearchM = inputs ? (byte)0x06 : (byte)9;
            byte opSearchL = inputs ? (byte)0x07 : (byte)10;
            byte opProgram = inputs ? (byte)0x08 : (byte)11;
            byte opQueryShort = inputs ? (byte)0x0A : (byte)13;

            Action<uint> setSearch = a =>
            {
                special(opSearchH, (byte)(a >> 16), false);
                special(opSearchM, (byte)(a >> 8), false);
                special(opSearchL, (byte)a, false);
            };

            special(opTerminate, 0, false);
            special(opInitialise, init, true);
            bool randomise = (mode & 0x01) != 0;
            if (randomise)
                special(opRandomise, 0, true);

            // short addresses of devices that do not take part are not handed out again
            HashSet<int> used = new HashSet<int>();
            if (inputs)
            {
                foreach (SimInput d in Inputs)
                    if (!d.InInitialisation(Now) && d.ShortAddress >= 0)
                        used.Add(d.ShortAddress);
            }
            else
            {
                foreach (SimGear g in Gears)
                    if (!g.InInitialisation(Now) && g.ShortAddress >= 0)
                        used.Add(g.ShortAddress);
            }
            List<int> queue = wanted.Where(a => !used.Contains(a)).ToList();

            List<byte> found = new List<byte>();
            int count = 0;
            int reRandomised = 0;
            while (count < 64)
            {
                setSearch(0xFFFFFF);
                if (special(opCompare, 0, false) == NO)
                    break;
                uint lo = 0, hi = 0xFFFFFF;
                while (lo < hi)
                {
                    uint mid = (lo + hi) / 2;
                    setSearch(mid);
                    if (special(opCompare, 0, false) != NO)
                        hi = mid;
                    else
                        lo = mid + 1;
                }
                setSearch(hi);
                int c = special(opCompare, 0, false);
                if (c == COLLISION && randomise && reRandomised < 8)
                {
                    // two devices drew the same random address: they draw again
                    reRandomised++;
                    special(opRandomise, 0, true);
                    continue;
                }
                if (queue.Count > 0)
                {
                    int sa = queue[0];
                    queue.RemoveAt(0);
                    special(opProgram, inputs ? (byte)sa : (byte)((sa << 1) | 1), false);
                }
                int q = special(opQueryShort, 0, false);
                byte shortAddr = 0xFF;
                if (q >= 0 && q != 0xFF)
                    shortAddr = inputs ? (byte)q : (byte)(q >> 1);
                special(opWithdraw, 0, false);
                found.Add(shortAddr);
                found.Add((byte)(hi >> 16));
                found.Add((byte)(hi >> 8));
                found.Add((byte)hi);
                count++;
            }
            special(opTerminate, 0, false);

            byte[] r = new byte[4 + found.Count];
            r[2] = (byte)count;
            r[3] = (byte)(count >> 8);
            found.CopyTo(r, 4);
            Log("gateway addressing (" + (inputs ? "103" : "102") + "): " + count + " found");
            return r;
        }
        #endregion

        #region public API for tests
        /// <summary>The gear with this short address, or null.</summary>
        public SimGear FindGear(int shortAddr)
        {
            lock (SyncRoot)
                return Gears.FirstOrDefault(g => g.ShortAddress == shortAddr);
        }

        /// <summary>The input device with this short address, or null.</summary>
        public SimInput FindInput(int shortAddr)
        {
            lock (SyncRoot)
                return Inputs.FirstOrDefault(d => d.ShortAddress == shortAddr);
        }

        /// <summary>The gear without short address.</summary>
        public List<SimGear> UnaddressedGears()
        {
            lock (SyncRoot)
                return Gears.Where(g => g.ShortAddress < 0).ToList();
        }

        /// <summary>The input devices without short address.</summary>
        public List<SimInput> UnaddressedInputs()
        {
            lock (SyncRoot)
                return Inputs.Where(d => d.ShortAddress < 0).ToList();
        }

        /// <summary>
        /// A push button event of instance `instance` of the input device with short address
        /// shortAddr. eventType is the IEC 62386-301 event information: 0 released, 1 pressed,
        /// 2 short press, 5 double press, 9 long press start, 0x0B long press repeat, 0x0C long
        /// press stop, 0x0E button stuck, 0x0F button free. The event is sent (InputEvent) only
        /// when the instance is enabled, the device is not in quiescent mode and the instance's
        /// event filter lets it through (bit 0 released, 1 pressed, 2 short, 3 double, 4 long
        /// start, 5 long repeat, 6 long stop, 7 stuck/free); the input value follows the button.
        /// </summary>
        public void PressButton(int shortAddr, int instance, int eventType)
        {
            TryPressButton(shortAddr, instance, eventType);
        }

        /// <summary>PressButton; true when an event went out.</summary>
        public bool TryPressButton(int shortAddr, int instance, int eventType)
        {
            bool sent;
            lock (SyncRoot)
            {
                SimInput d = Inputs.FirstOrDefault(x => x.ShortAddress == shortAddr);
                SimInstance ins = d == null ? null : d.FindInstance(instance);
                if (ins == null)
                    return false;
                if (eventType == 1)
                    ins.InputValue = 1;
                else if (eventType == 0 || eventType == 2 || eventType == 5 || eventType == 0x0C || eventType == 0x0F)
                    ins.InputValue = 0;
                sent = QueueEvent(d, ins, eventType, PushButtonFilterBit(eventType));
            }
            FlushEvents();
            return sent;
        }

        internal static int PushButtonFilterBit(int eventType)
        {
            switch (eventType)
            {
                case 0x00: return 0;
                case 0x01: return 1;
                case 0x02: return 2;
                case 0x05: return 3;
                case 0x09: return 4;
                case 0x0B: return 5;
                case 0x0C: return 6;
                case 0x0E:
                case 0x0F: return 7;
            }
            return -1;
        }

        /// <summary>
        /// An occupancy sensor instance (IEC 62386-303) sees the room change. The input value
        /// becomes 0x00 vacant, 0x55 vacant with movement, 0xAA occupied, 0xFF occupied with
        /// movement (resolution 8 bits); an event goes out with event information
        /// bit 0 movement, bit 1 occupied, bit 2 repeated ("still ..."), when the filter allows
        /// it (bit 0 occupied, 1 vacant, 2 repeat, 3 movement, 4 no movement events).
        /// </summary>
        public bool SetOccupancy(int shortAddr, int instance, bool occupied, bool movement)
        {
            bool sent;
            lock (SyncRoot)
            {
                SimInput d = Inputs.FirstOrDefault(x => x.ShortAddress == shortAddr);
                SimInstance ins = d == null ? null : d.FindInstance(instance);
                if (ins == null)
                    return false;
                bool wasOccupied = ins.InputValue >= 0xAA;
                bool wasMovement = ins.InputValue == 0x55 || ins.InputValue == 0xFF;
                ins.InputValue = occupied ? (movement ? 0xFFUL : 0xAAUL) : (movement ? 0x55UL : 0x00UL);
                bool repeat = wasOccupied == occupied && wasMovement == movement;
                int info = (movement ? 1 : 0) | (occupied ? 2 : 0) | (repeat ? 4 : 0);
                int bit;
                if (repeat)
                    bit = 2;
                else if (wasOccupied != occupied)
                    bit = occupied ? 0 : 1;
                else
                    bit = movement ? 3 : 4;
                sent = QueueEvent(d, ins, info, bit);
            }
            FlushEvents();
            return sent;
        }

        /// <summary>
        /// A light sensor instance (IEC 62386-304) measures lux (0..1023 with the 10-bit
        /// resolution); the event information is the new value, sent when the filter bit 0 is set.
        /// </summary>
        public bool SetIlluminance(int shortAddr, int instance, int lux)
        {
            bool sent;
            lock (SyncRoot)
            {
                SimInput d = Inputs.FirstOrDefault(x => x.ShortAddress == shortAddr);
                SimInstance ins = d == null ? null : d.FindInstance(instance);
                if (ins == null)
                    return false;
                ulong max = (1UL << ins.Resolution) - 1;
                ins.InputValue = (ulong)Math.Max(0, lux) > max ? max : (ulong)Math.Max(0, lux);
                sent = QueueEvent(d, ins, (int)(ins.InputValue >> Math.Max(0, ins.Resolution - 10)), 0);
            }
            FlushEvents();
            return sent;
        }

        /// <summary>
        /// Sets the raw input value of any instance (right-aligned, Resolution bits); no event.
        /// </summary>
        public bool SetInputValue(int shortAddr, int instance, ulong value)
        {
            lock (SyncRoot)
            {
                SimInput d = Inputs.FirstOrDefault(x => x.ShortAddress == shortAddr);
                SimInstance ins = d == null ? null : d.FindInstance(instance);
                if (ins == null)
                    return false;
                ins.InputValue = value;
                return true;
            }
        }

        /// <summary>
        /// Sends an event with this 10-bit event information for the instance (filter bit -1 =
        /// not filtered). True when it went out.
        /// </summary>
        public bool RaiseInstanceEvent(int shortAddr, int instance, int eventInfo, int filterBit = -1)
        {
            bool sent;
            lock (SyncRoot)
            {
                SimInput d = Inputs.FirstOrDefault(x => x.ShortAddress == shortAddr);
                SimInstance ins = d == null ? null : d.FindInstance(instance);
                if (ins == null)
                    return false;
                sent = QueueEvent(d, ins, eventInfo, filterBit);
            }
            FlushEvents();
            return sent;
        }

        /// <summary>
        /// The bus power goes away and comes back: gear go to their power-on level (and colour),
        /// set "power cycle seen" and leave initialisation; input devices set "power cycle seen".
        /// </summary>
        public void PowerCycle()
        {
            lock (SyncRoot)
            {
                foreach (SimGear g in Gears)
                    g.PowerUp();
                foreach (SimInput d in Inputs)
                    d.PowerUp();
                enabledDeviceType = -1;
                lastSingleKey = -1;
            }
        }

        /// <summary>A bus failure: every gear goes to its system failure level.</summary>
        public void SystemFailure()
        {
            lock (SyncRoot)
            {
                foreach (SimGear g in Gears)
                    g.GoToSystemFailureLevel();
            }
        }

        /// <summary>Removes all devices and puts the default population back.</summary>
        public void ResetToDefaults()
        {
            lock (SyncRoot)
            {
                Gears.Clear();
                Inputs.Clear();
                LoadDefaultDevices();
                enabledDeviceType = -1;
                lastSingleKey = -1;
            }
        }

        /// <summary>The 24-bit frame of the last event, or -1.</summary>
        public int LastEventFrame
        {
            get
            {
                lock (SyncRoot)
                {
                    if (EventHistory.Count == 0)
                        return -1;
                    byte[] e = EventHistory[EventHistory.Count - 1];
                    return (e[1] << 16) | (e[2] << 8) | e[3];
                }
            }
        }
        #endregion

        #region events
        /// <summary>
        /// Builds the event of an instance and queues it for InputEvent (raised after the lock is
        /// left). filterBit below 0: no filter check.
        /// </summary>
        internal bool QueueEvent(SimInput d, SimInstance ins, int info, int filterBit)
        {
            if (!ins.Enabled || d.IsQuiescent(Now))
                return false;
            if (filterBit >= 0 && ((ins.EventFilter >> filterBit) & 1) == 0)
                return false;
            uint frame = BuildEventFrame(d, ins, info);
            byte[] data = new byte[7];
            data[0] = 0x18;
            data[1] = (byte)(frame >> 16);
            data[2] = (byte)(frame >> 8);
            data[3] = (byte)frame;
            data[4] = d.ShortAddress < 0 ? (byte)0xFF : (byte)d.ShortAddress;
            data[5] = (byte)ins.Number;
            data[6] = (byte)ins.Type;
            EventHistory.Add(data);
            while (EventHistory.Count > 256)
                EventHistory.RemoveAt(0);
            pendingEvents.Add(data);
            Log("event " + Hex(data));
            return true;
        }

        /// <summary>
        /// The 24-bit event frame for the instance's event scheme (IEC 62386-103 event source
        /// encodings as used here; bits 9..0 always the event information):
        /// scheme 0 instance:        1 0 TTTTT 0 | 0 NNNNN ..  (instance type, instance number)
        /// scheme 1 device:          0 AAAAAA 0  | 0 TTTTT ..  (short address, instance type)
        /// scheme 2 device/instance: 0 AAAAAA 1  | 1 NNNNN ..  (short address, instance number)
        /// scheme 3 device group:    1 0 GGGGG 0 | 1 TTTTT ..  (lowest device group, instance type)
        /// scheme 4 instance group:  1 1 GGGGG 0 | 0 TTTTT ..  (primary instance group, instance type)
        /// A scheme that needs a short address or group the device/instance does not have falls
        /// back to scheme 0.
        /// </summary>
        internal static uint BuildEventFrame(SimInput d, SimInstance ins, int info)
        {
            int scheme = ins.EventScheme;
            int devGroup = -1;
            for (int g = 0; g < 32; g++)
                if ((d.Groups & (1u << g)) != 0)
                {
                    devGroup = g;
                    break;
                }
            if ((scheme == 1 || scheme == 2) && d.ShortAddress < 0)
                scheme = 0;
            if (scheme == 3 && devGroup < 0)
                scheme = 0;
            if (scheme == 4 && ins.PrimaryGroup > 31)
                scheme = 0;
            uint t = (uint)(ins.Type & 0x1F);
            uint n = (uint)(ins.Number & 0x1F);
            uint e = (uint)(info & 0x3FF);
            uint a = (uint)(d.ShortAddress & 0x3F);
            switch (scheme)
            {
                case 1: return (a << 17) | (t << 10) | e;
                case 2: return (a << 17) | (1u << 16) | (1u << 15) | (n << 10) | e;
                case 3: return (1u << 23) | ((uint)devGroup << 17) | (1u << 15) | (t << 10) | e;
                case 4: return (1u << 23) | (1u << 22) | ((uint)(ins.PrimaryGroup & 0x1F) << 17) | (t << 10) | e;
                default: return (1u << 23) | (t << 17) | (n << 10) | e;
            }
        }

        private void FlushEvents()
        {
            byte[][] evs;
            lock (SyncRoot)
            {
                if (pendingEvents.Count == 0)
                    return;
                evs = pendingEvents.ToArray();
                pendingEvents.Clear();
            }
            Action<byte[]> h = InputEvent;
            if (h == null)
                return;
            foreach (byte[] e in evs)
            {
                try
                {
                    h((byte[])e.Clone());
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region trace
        internal void Log(string line)
        {
            if (!TraceEnabled)
                return;
            Trace.Add(line);
            while (Trace.Count > 2000)
                Trace.RemoveAt(0);
        }

        internal static string AnswerText(int a)
        {
            if (a == NO)
                return "-";
            if (a == COLLISION)
                return "collision";
            return a.ToString("X2");
        }

        internal static string Hex(byte[] b)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte x in b)
            {
                if (sb.Length > 0)
                    sb.Append(' ');
                sb.Append(x.ToString("X2"));
            }
            return sb.ToString();
        }
        #endregion
    }
}
