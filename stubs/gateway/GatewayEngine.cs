// Stand-in for the V4 DALI gateway hardware: the gateway's own state (identity, settings, smart
// engine threads, clock, flash storage, RAM and NVM variables, firmware update) and the answers to
// the smart-engine frames (F0 xx device, A0 xx engine, C0 xx storage) that MivanorSmartEngine
// sends. Reply layouts follow what the client reads from byte 6 of each reply.
using System;
using System.Text;

namespace standin
{
    public partial class GatewayServer
    {
        // ------------------------------------------------------------------ identity and sign-in

        public string UserName = "admin";
        public string Password = "PASS";
        /// <summary>Frames other than test, sign-in, handshake and F0 00 are refused until the link signs in.</summary>
        public bool SignInRequired = true;
        /// <summary>2: the gateway asks for the V2 sign-in (F0 02 byte 7 bit 0); 1: V1. Both are accepted.</summary>
        public int SignInVersion = 2;
        /// <summary>Whether the V2 sign-in also compares the 8-byte user name with UserName.</summary>
        public bool CheckUserName = true;

        public ulong UUID1 = 0x4D56344753540001UL;
        public ulong UUID2 = 0x0000A5C3E1F00002UL;
        public uint VersionCode = 0x04020105;
        public uint VersionDate = 20260421;
        /// <summary>The DALI bus levels the signal monitor reports, in mV.</summary>
        public int BusHighMillivolts = 16000, BusLowMillivolts = 500;

        private readonly byte[] deviceName = new byte[32];
        private readonly byte[] bleName = new byte[16];

        /// <summary>The 32-byte device name field without its padding.</summary>
        public string DeviceName
        {
            get { lock (SyncRoot) return Unpadded(deviceName, 0, 32); }
            set { lock (SyncRoot) Array.Copy(Padded(value, 32), deviceName, 32); }
        }

        /// <summary>The 16-byte Bluetooth name field without its padding.</summary>
        public string BLEName
        {
            get { lock (SyncRoot) return Unpadded(bleName, 0, 16); }
            set { lock (SyncRoot) Array.Copy(Padded(value, 16), bleName, 16); }
        }

        // ------------------------------------------------------------------ settings (F0 13)

        public bool USBGridEnabled;
        public bool BLEGridEventsEnabled;
        public bool DALIPlusUDP;
        public bool ModBusTCP;
        public bool DALIBusPowerEnabled = true;
        public bool BLEModuleInstalled = true;
        public bool DALIModuleLockable = true;
        public byte DALIBusDownTemperature = 85;
        public byte DALIBusRestoreTemperature = 70;
        public byte DALIBusFanOnTemperature = 60;
        /// <summary>The payload of the last F0 13 after its two opcode bytes (null before any).</summary>
        public byte[] Parameters;

        /// <summary>F0 04 xx / F0 05 xx switch feature xx on / off (1 BLE access, 2 USB access, 3 BLE baud check on boot, 4 DALI kernel module, 5 DALI application controller).</summary>
        public readonly bool[] Features = { false, true, true, false, true, true, false, false };
        public bool DALIQuiescentMode;
        /// <summary>The gateway's own DALI short address as F0 04 06 reports it (byte 8).</summary>
        public byte DALIEngineShortAddress = 0x7F;

        /// <summary>Per channel: bus temperature (F0 15, 16-bit big-endian on the wire) and error on/off times.</summary>
        public readonly int[] ChannelTemperature;
        public readonly byte[] ChannelErrorOnTime;
        public readonly byte[] ChannelErrorOffTime;

        /// <summary>
        /// Ethernet settings as F0 19 reports and F0 1A writes them (77 bytes: MAC 6, IPv4 address,
        /// mask and gateway 4 each, big-endian; IPv6 address 16; prefix 1; IPv6 gateway bytes 1..15;
        /// padding to 76; connection type).
        /// </summary>
        public byte[] Ethernet = new byte[77];

        /// <summary>
        /// Cloud and GRID settings as F0 1B reports and F0 1C writes them (60 bytes: time zone
        /// minutes 2 BE, GRID max channel, GRID channel ID, GRID group key 4 LE, cloud port 2 BE,
        /// cloud IPv6 16, MQTT port 2 BE, MQTT IPv6 16, padding).
        /// </summary>
        public byte[] Cloud = new byte[60];

        /// <summary>The GRID part of Cloud (bytes 2..7: max channel, channel ID, group key LE).</summary>
        public byte[] GRID
        {
            get { lock (SyncRoot) return GatewaySession.Slice(Cloud, 2, 8); }
            set { lock (SyncRoot) Array.Copy(value, 0, Cloud, 2, Math.Min(6, value.Length)); }
        }

        // ------------------------------------------------------------------ smart engine

        public readonly ThreadRecord[] Threads = new ThreadRecord[8];
        public int MaxActiveThread = 4;
        public int LocalAttributeSize = 64;
        public uint Performance = 100000;
        /// <summary>Set by A0 10, cleared by A0 11 and A0 12; reported in bit 7 of device flags.</summary>
        public bool EngineSuspended;
        public int EngineRestartCount;

        /// <summary>Code flash (addresses below ExternalFlashBase); erased = 0xFF.</summary>
        public byte[] Flash = NewErased(64 * 1024);
        public int FlashPageSize = 128;
        /// <summary>External flash disk, reached with bit 30 of the address set.</summary>
        public const uint ExternalFlashBase = 0x40000000;
        public byte[] ExternalFlash = NewErased(0x200000);
        /// <summary>True: a page write can only clear bits, as on real flash (erase first); false: it overwrites.</summary>
        public bool FlashWriteClearsBitsOnly = true;

        public uint[] RAMVariables = new uint[1024];
        public uint[] NVMVariables = new uint[1024];

        // ------------------------------------------------------------------ clock

        private TimeSpan clockOffset = TimeSpan.Zero;
        private readonly DateTime startTime = DateTime.Now;
        public int ClockShiftRate;
        public int ClockCompareTime;

        /// <summary>The gateway's clock; it runs on from the value last set.</summary>
        public DateTime Clock
        {
            get { return DateTime.Now + clockOffset; }
            set { clockOffset = value - DateTime.Now; }
        }

        // ------------------------------------------------------------------ firmware

        public FirmwareUpdateStates FirmwareUpdateState = FirmwareUpdateStates.Idle;
        /// <summary>The payload of the last accepted F0 82 after its opcode bytes.</summary>
        public byte[] FirmwareCompletionData;
        public int RebootCount;

        private static byte[] NewErased(int n)
        {
            byte[] b = new byte[n];
            for (int i = 0; i < n; i++) b[i] = 0xFF;
            return b;
        }

        private void InitState()
        {
            DeviceName = "AGV4 Gateway Stand-in";
            BLEName = "AGV4-STANDIN";
            for (int i = 0; i < Threads.Length; i++)
                Threads[i] = new ThreadRecord { LocalVariables = new uint[LocalAttributeSize] };

            // Ethernet: MAC 02:00:00:00:00:01, 127.0.0.1/8, no IPv4 gateway, IPv6 ::1/128.
            byte[] e = Ethernet;
            e[0] = 0x02; e[5] = 0x01;
            e[6] = 127; e[9] = 1;
            e[10] = 255;
            e[18 + 15] = 1;
            e[34] = 128;

            // Cloud/GRID: time zone 0, GRID max channel = channel count, cloud port 8018, MQTT 1883.
            Cloud[2] = (byte)Channels.Length;
            PutBE(Cloud, 8, 8018, 2);
            PutBE(Cloud, 26, 1883, 2);
        }

        // ------------------------------------------------------------------ dispatch

        /// <summary>
        /// The answer to a refused F0 / A0 / C0 frame: none. The client counts any reply to these
        /// frames as done, so the gateway stays silent when it does not carry one out.
        /// </summary>
        private const byte[] Refused = null;

        /// <summary>F0 / A0 / C0 frames; called with SyncRoot held; null when refused.</summary>
        private byte[] HandleEngine(GatewaySession s, int ch, byte[] p, out bool forceLong)
        {
            forceLong = false;
            if (p.Length < 2) return Refused;
            // Open frames: device open information and the handshake.
            if (p[0] == 0xF0 && p[1] == 0x00) return OpenInfo(s, false);
            if (p[0] == 0xF0 && p[1] == 0x03) return Handshake(p);
            if (p[0] == 0xF0 && (p[1] == 0x01 || p[1] == 0x02))
                return p[1] == 0x02 ? SignInState(s) : SignIn(s, p);
            if (!Allowed(s)) return Refused;
            try
            {
                switch (p[0])
                {
                    case 0xF0: return Device(s, p);
                    case 0xA0: return Engine(p);
                    case 0xC0: return Storage(p, out forceLong);
                }
            }
            catch (IndexOutOfRangeException)
            {
                return Refused;
            }
            return Refused;
        }

        // ------------------------------------------------------------------ F0: device

        private byte[] Device(GatewaySession s, byte[] p)
        {
            switch (p[1])
            {
                case 0x10: return OpenInfo(s, true);
                case 0x06:
                    {
                        // DALI bus signal monitor: catalog FFFFFFFF reads the measured high and low
                        // bus levels (4-byte counts, 4096 = 43.5 V, from byte 8 and 12), any other
                        // catalog starts the monitor.
                        if (p.Length < 6) return Refused;
                        if ((p[2] & p[3] & p[4] & p[5]) != 0xFF) return new byte[] { 0, 0, 0, 0 };
                        byte[] r = new byte[44];
                        PutBE(r, 2, (uint)(BusHighMillivolts * 4096L / 43500), 4);
                        PutBE(r, 6, (uint)(BusLowMillivolts * 4096L / 43500), 4);
                        return r;
                    }
                case 0x04:
                case 0x05:
                    {
                        if (p.Length < 3) return Refused;
                        int f = p[2];
                        if (p[1] == 0x04 && f == 0x06)
                        {
                            // DALI engine information: byte 8 short address, byte 9 bit 1 quiescent mode.
                            return new byte[] { 0, 0, DALIEngineShortAddress, (byte)(DALIQuiescentMode ? 0x02 : 0x00) };
                        }
                        if (f >= Features.Length) return Refused;
                        Features[f] = p[1] == 0x04;
                        if (p[1] == 0x05 && f == 0x05) DALIQuiescentMode = false;
                        return new byte[] { 0, 0, (byte)f, (byte)(Features[f] ? 1 : 0) };
                    }
                case 0x15:
                    {
                        int c = p.Length >= 4 ? p[2] | (p[3] << 8) : 0;
                        if (c >= Channels.Length) return Refused;
                        byte[] r = new byte[6];
                        PutBE(r, 0, (uint)ChannelTemperature[c], 2);
                        r[2] = DALIBusDownTemperature;
                        r[3] = DALIBusRestoreTemperature;
                        r[4] = ChannelErrorOnTime[c];
                        r[5] = ChannelErrorOffTime[c];
                        return r;
                    }
                case 0x17: return (byte[])bleName.Clone();
                case 0x18:
                    if (p.Length < 18) return Refused;
                    Array.Copy(p, 2, bleName, 0, 16);
                    return OK;
                case 0x11:
                    if (p.Length < 34) return Refused;
                    Array.Copy(p, 2, deviceName, 0, 32);
                    return OK;
                case 0x12:
                    if (p.Length == 18)
                    {
                        Password = Unpadded(p, 2, 16);
                        return OK;
                    }
                    if (p.Length == 26)
                    {
                        UserName = Unpadded(p, 2, 8);
                        Password = Unpadded(p, 10, 16);
                        return OK;
                    }
                    return Refused;
                case 0x13:
                    {
                        if (p.Length < 10) return Refused;
                        uint flags = GetLE(p, 2, 4);
                        SignInRequired = (flags & 0x2) != 0;
                        USBGridEnabled = (flags & 0x4) != 0;
                        BLEGridEventsEnabled = (flags & 0x8) != 0;
                        DALIPlusUDP = (flags & 0x100) != 0;
                        ModBusTCP = (flags & 0x800) != 0;
                        DALIBusPowerEnabled = (p[6] & 0x01) != 0;
                        DALIBusDownTemperature = p[7];
                        DALIBusRestoreTemperature = p[8];
                        DALIBusFanOnTemperature = p[9];
                        Parameters = GatewaySession.Slice(p, 2, p.Length);
                        return OK;
                    }
                case 0x19: return (byte[])Ethernet.Clone();
                case 0x1A:
                    {
                        if (p.Length < 2 + 50) return Refused;
                        byte[] e = new byte[Ethernet.Length];
                        Array.Copy(p, 2, e, 0, Math.Min(e.Length, p.Length - 2));
                        Ethernet = e;
                        return OK;
                    }
                case 0x1B: return (byte[])Cloud.Clone();
                case 0x1C:
                    {
                        if (p.Length < 2 + 44) return Refused;
                        byte[] c = new byte[Cloud.Length];
                        Array.Copy(p, 2, c, 0, Math.Min(c.Length, p.Length - 2));
                        Cloud = c;
                        return OK;
                    }
                case 0x81:
                    if (!AccessKeyMatches(p)) return Refused;
                    FirmwareUpdateState = FirmwareUpdateStates.Enabled;
                    return OK;
                case 0x82:
                    if (FirmwareUpdateState != FirmwareUpdateStates.Enabled) return Refused;
                    FirmwareCompletionData = GatewaySession.Slice(p, 2, p.Length);
                    FirmwareUpdateState = FirmwareUpdateStates.Completed;
                    return OK;
                case 0xF1:
                    if (!AccessKeyMatches(p)) return Refused;
                    Reboot();
                    return OK;
            }
            return Refused;
        }

        /// <summary>The 16-byte access key: UUID1 then UUID2, each little-endian.</summary>
        public byte[] AccessKey()
        {
            byte[] k = new byte[16];
            for (int i = 0; i < 8; i++)
            {
                k[i] = (byte)(UUID1 >> (8 * i));
                k[8 + i] = (byte)(UUID2 >> (8 * i));
            }
            return k;
        }

        private bool AccessKeyMatches(byte[] p)
        {
            if (p.Length != 18) return false;
            byte[] k = AccessKey();
            for (int i = 0; i < 16; i++) if (p[2 + i] != k[i]) return false;
            return true;
        }

        /// <summary>
        /// A restart: RAM variables and thread locals are lost, threads marked auto-start run
        /// again, the engine is resumed and an update in progress ends. Flash, NVM and settings stay.
        /// </summary>
        public void Reboot()
        {
            lock (SyncRoot)
            {
                RebootCount++;
                FirmwareUpdateState = FirmwareUpdateStates.Idle;
                Array.Clear(RAMVariables, 0, RAMVariables.Length);
                EngineSuspended = false;
                foreach (var t in Threads)
                {
                    Array.Clear(t.LocalVariables, 0, t.LocalVariables.Length);
                    t.Running = t.AutoStart;
                }
            }
        }

        /// <summary>
        /// F0 00 (open, 68 bytes) and F0 10 (full, 94 bytes) device information from byte 6:
        /// UUID1, UUID2 (LE), version code, version date (LE), name (32), flags at 62/63/66,
        /// temperatures at 67/68; F0 10 adds storage at 74..89 and thread limits at 90..99.
        /// </summary>
        private byte[] OpenInfo(GatewaySession s, bool full)
        {
            byte[] r = new byte[full ? 94 : 68];
            PutLE(r, 0, (uint)UUID1, 4); PutLE(r, 4, (uint)(UUID1 >> 32), 4);
            PutLE(r, 8, (uint)UUID2, 4); PutLE(r, 12, (uint)(UUID2 >> 32), 4);
            PutLE(r, 16, VersionCode, 4);
            PutLE(r, 20, VersionDate, 4);
            Array.Copy(deviceName, 0, r, 24, 32);
            r[56] = (byte)((s.SignedIn ? 0x01 : 0) | (SignInRequired ? 0x02 : 0) | (USBGridEnabled ? 0x04 : 0)
                | (BLEGridEventsEnabled ? 0x08 : 0) | (BLEModuleInstalled ? 0x10 : 0) | (EngineSuspended ? 0x80 : 0));
            r[57] = (byte)((DALIPlusUDP ? 0x01 : 0) | (ModBusTCP ? 0x08 : 0));
            r[60] = (byte)((DALIBusPowerEnabled ? 0x01 : 0) | (DALIBusPowerEnabled ? 0 : 0x10) | (DALIModuleLockable ? 0x80 : 0));
            r[61] = DALIBusDownTemperature;
            r[62] = DALIBusRestoreTemperature;
            r[63] = DALIBusFanOnTemperature;
            if (full)
            {
                PutLE(r, 68, (uint)Flash.Length, 4);
                PutLE(r, 72, (uint)FlashPageSize, 4);
                PutLE(r, 76, (uint)RAMVariables.Length, 4);
                PutLE(r, 80, (uint)NVMVariables.Length, 4);
                PutLE(r, 84, (uint)Threads.Length, 2);
                PutLE(r, 86, (uint)MaxActiveThread, 2);
                PutLE(r, 88, (uint)LocalAttributeSize, 2);
                PutLE(r, 90, Performance, 4);
            }
            return r;
        }

        /// <summary>
        /// F0 03 handshake: the sums over the bytes after the opcode, then the products masked with
        /// the expected answer (the last 8 bytes of the request).
        /// </summary>
        private static byte[] Handshake(byte[] m)
        {
            int xor = 0, add = 0, xr2 = 0, ad2 = 0;
            unchecked
            {
                for (int i = 2; i < m.Length; i++)
                {
                    xor = (xor << 1) ^ m[i];
                    add = (add + m[i]) ^ 0x55AA;
                    xr2 = (xr2 + 0x3495) ^ m[i];
                    ad2 += m[i];
                }
                xor ^= add;
                xr2 ^= ad2;
                add = xr2 + ad2;
            }
            byte[] r = new byte[14];
            r[0] = (byte)xor; r[1] = (byte)(xor >> 8);
            r[2] = (byte)add; r[3] = (byte)(add >> 8);
            r[4] = (byte)xr2; r[5] = (byte)(xr2 >> 8);
            unchecked
            {
                ad2 *= xr2;
                add *= xr2;
            }
            PutLE(r, 6, (uint)ad2, 4);
            PutLE(r, 10, (uint)add, 4);
            int body = m.Length - 2;
            int expLen = body >= 16 ? 8 : Math.Max(0, body - 8);
            int expStart = m.Length - expLen;
            for (int i = 0; i < expLen; i++) r[6 + i] ^= m[expStart + i];
            return r;
        }

        // ------------------------------------------------------------------ A0: smart engine

        private byte[] Engine(byte[] p)
        {
            switch (p[1])
            {
                case 0x00:
                    {
                        byte[] r = new byte[10];
                        PutLE(r, 0, (uint)Threads.Length, 2);
                        PutLE(r, 2, (uint)MaxActiveThread, 2);
                        PutLE(r, 4, (uint)LocalAttributeSize, 2);
                        PutLE(r, 6, Performance, 4);
                        return r;
                    }
                case 0x01:
                    {
                        int tid = p[2] | (p[3] << 8);
                        if (tid >= Threads.Length) return Refused;
                        return ThreadReply(tid);
                    }
                case 0x02:
                    {
                        int tid = p[2] | (p[3] << 8);
                        if (tid >= Threads.Length || p.Length < 4 + 20) return Refused;
                        byte[] rec = new byte[22];
                        Array.Copy(p, 4, rec, 0, Math.Min(22, p.Length - 4));
                        Threads[tid].FromBytes(rec, 0);
                        return ThreadReply(tid);
                    }
                case 0x80:
                    {
                        // Cold start: id, 0, code start, max code size, extended RAM start (32-bit LE), extended RAM size (16-bit LE).
                        int tid = p[2];
                        if (tid >= Threads.Length || p.Length < 18) return Refused;
                        var t = Threads[tid];
                        if (!t.Running && RunningCount() >= MaxActiveThread) return Refused;
                        t.CodeStartAddress = GetLE(p, 4, 4);
                        t.CodeSize = GetLE(p, 8, 4);
                        t.ExtendRAMAddress = GetLE(p, 12, 4);
                        t.ExtendRAMCount = GetLE(p, 16, 2);
                        Array.Clear(t.LocalVariables, 0, t.LocalVariables.Length);
                        t.Running = true;
                        return ThreadReply(tid);
                    }
                case 0x03:
                    {
                        // id, 0, mode: 2 start with the stored configuration, 1 stop, 0 stop all.
                        int tid = p[2];
                        int mode = p[4];
                        if (mode == 0)
                        {
                            foreach (var th in Threads) th.Running = false;
                            return ThreadReply(0);
                        }
                        if (tid >= Threads.Length) return Refused;
                        var t = Threads[tid];
                        if (mode == 1)
                        {
                            t.Running = false;
                        }
                        else if (mode == 2)
                        {
                            if (!t.Running && RunningCount() >= MaxActiveThread) return Refused;
                            if (t.ResetLocalVars) Array.Clear(t.LocalVariables, 0, t.LocalVariables.Length);
                            t.Running = true;
                        }
                        else return Refused;
                        return ThreadReply(tid);
                    }
                case 0x05:
                    {
                        // Thread locals: id (16), offset (24), count (8) -> values, 32-bit LE each.
                        int tid = p[2] | (p[3] << 8);
                        int off = (int)GetLE(p, 4, 3);
                        int cnt = p[7];
                        if (tid >= Threads.Length) return Refused;
                        return Words(Threads[tid].LocalVariables, off, Math.Min(cnt, 58));
                    }
                case 0x06:
                    {
                        int tid = p[2] | (p[3] << 8);
                        int off = (int)GetLE(p, 4, 3);
                        int cnt = p[7];
                        if (tid >= Threads.Length || p.Length < 8 + 4 * cnt) return Refused;
                        return WriteWords(Threads[tid].LocalVariables, off, p, 8, cnt);
                    }
                case 0x10:
                    EngineSuspended = true;
                    return EngineState();
                case 0x11:
                    EngineSuspended = false;
                    return EngineState();
                case 0x12:
                    EngineSuspended = false;
                    EngineRestartCount++;
                    foreach (var t in Threads)
                    {
                        if (t.ResetLocalVars) Array.Clear(t.LocalVariables, 0, t.LocalVariables.Length);
                        t.Running = t.AutoStart;
                    }
                    return EngineState();
                case 0x40:
                    return ClockBytes();
                case 0x41:
                    {
                        if (p.Length < 12) return Refused;
                        int ms = (p[2] << 8) | p[3];
                        int year = (p[10] << 8) | p[11];
                        DateTime dt;
                        try
                        {
                            dt = new DateTime(year, p[9], p[8], p[6], p[5], p[4]).AddMilliseconds(Math.Min(ms, 999));
                        }
                        catch (ArgumentException)
                        {
                            return Refused;
                        }
                        Clock = dt;
                        return ClockBytes();
                    }
            }
            return Refused;
        }

        private int RunningCount()
        {
            int n = 0;
            foreach (var t in Threads) if (t.Running) n++;
            return n;
        }

        /// <summary>A0 01/02/03/80 reply: the 22-byte thread record, then 1 = running, 0 = stopped.</summary>
        private byte[] ThreadReply(int tid)
        {
            byte[] rec = Threads[tid].ToBytes();
            byte[] r = new byte[23];
            Array.Copy(rec, r, 22);
            r[22] = (byte)(Threads[tid].Running ? 1 : 0);
            return r;
        }

        /// <summary>A0 10/11/12 reply: status, suspended flag, running threads, maximum active threads.</summary>
        private byte[] EngineState()
        {
            return new byte[] { 0, 0, (byte)(EngineSuspended ? 1 : 0), (byte)RunningCount(), (byte)MaxActiveThread, 0 };
        }

        /// <summary>
        /// A0 40/41 reply: milliseconds (2 BE), seconds, minutes, hours, day of week (Sunday 0), day,
        /// month, year (2 BE), time shift rate and compare time (4 BE each), seconds since the
        /// stand-in started (4 BE).
        /// </summary>
        private byte[] ClockBytes()
        {
            DateTime c = Clock;
            byte[] r = new byte[22];
            PutBE(r, 0, (uint)c.Millisecond, 2);
            r[2] = (byte)c.Second;
            r[3] = (byte)c.Minute;
            r[4] = (byte)c.Hour;
            r[5] = (byte)c.DayOfWeek;
            r[6] = (byte)c.Day;
            r[7] = (byte)c.Month;
            PutBE(r, 8, (uint)c.Year, 2);
            PutBE(r, 10, (uint)ClockShiftRate, 4);
            PutBE(r, 14, (uint)ClockCompareTime, 4);
            PutBE(r, 18, (uint)(DateTime.Now - startTime).TotalSeconds, 4);
            return r;
        }

        // ------------------------------------------------------------------ C0: storage

        private byte[] Storage(byte[] p, out bool forceLong)
        {
            forceLong = false;
            switch (p[1])
            {
                case 0x00:
                    {
                        byte[] r = new byte[16];
                        PutLE(r, 0, (uint)Flash.Length, 4);
                        PutLE(r, 4, (uint)FlashPageSize, 4);
                        PutLE(r, 8, (uint)RAMVariables.Length, 4);
                        PutLE(r, 12, (uint)NVMVariables.Length, 4);
                        return r;
                    }
                case 0x01:
                case 0x04:
                    {
                        // Read: address (32 LE), then a byte count (01, at most 233) or a count of
                        // 128-byte blocks (04, at most 32, long reply form, data from byte 8).
                        uint addr = GetLE(p, 2, 4);
                        int cnt = p[6];
                        if (p[1] == 0x04)
                        {
                            cnt = Math.Min(cnt, 32) * 128;
                            forceLong = true;
                        }
                        else cnt = Math.Min(cnt, 233);
                        byte[] mem;
                        int off;
                        if (!MapFlash(addr, out mem, out off)) return new byte[0];
                        cnt = Math.Max(0, Math.Min(cnt, mem.Length - off));
                        return GatewaySession.Slice(mem, off, off + cnt);
                    }
                case 0x02:
                    {
                        uint addr = GetLE(p, 2, 4);
                        int cnt = p.Length - 6;
                        byte[] mem;
                        int off;
                        if (!MapFlash(addr, out mem, out off) || off + cnt > mem.Length) return Refused;
                        for (int i = 0; i < cnt; i++)
                        {
                            if (FlashWriteClearsBitsOnly) mem[off + i] &= p[6 + i];
                            else mem[off + i] = p[6 + i];
                        }
                        return OK;
                    }
                case 0x03:
                    {
                        // Erase: address (32 LE), count of pages (16 LE); whole pages from the one holding the address.
                        uint addr = GetLE(p, 2, 4);
                        int pages = p[6] | (p[7] << 8);
                        byte[] mem;
                        int off;
                        if (!MapFlash(addr, out mem, out off)) return Refused;
                        int start = off - off % FlashPageSize;
                        int end = (int)Math.Min(mem.Length, (long)start + (long)pages * FlashPageSize);
                        for (int i = start; i < end; i++) mem[i] = 0xFF;
                        return OK;
                    }
                case 0x14: return Words(RAMVariables, (int)GetLE(p, 2, 3), Math.Min((int)p[5], 58));
                case 0x15: return WriteWords(RAMVariables, (int)GetLE(p, 2, 3), p, 5, (p.Length - 5) / 4);
                case 0x1E: return Words(NVMVariables, (int)GetLE(p, 2, 3), Math.Min((int)p[5], 58));
                case 0x1F: return WriteWords(NVMVariables, (int)GetLE(p, 2, 3), p, 5, (p.Length - 5) / 4);
            }
            return Refused;
        }

        private bool MapFlash(uint addr, out byte[] mem, out int off)
        {
            if ((addr & ExternalFlashBase) != 0 && (addr & 0x80000000) == 0)
            {
                mem = ExternalFlash;
                off = (int)(addr - ExternalFlashBase);
            }
            else if ((addr & 0xC0000000) == 0)
            {
                mem = Flash;
                off = (int)addr;
            }
            else
            {
                mem = null;
                off = 0;
                return false;
            }
            return off >= 0 && off < mem.Length;
        }

        /// <summary>Variables from off, 32-bit LE each from byte 6, no status bytes; cut at the end of the area.</summary>
        private static byte[] Words(uint[] area, int off, int cnt)
        {
            if (off < 0 || off >= area.Length) cnt = 0;
            else cnt = Math.Min(cnt, area.Length - off);
            byte[] r = new byte[cnt * 4];
            for (int i = 0; i < cnt; i++) PutLE(r, i * 4, area[off + i], 4);
            return r;
        }

        private static byte[] WriteWords(uint[] area, int off, byte[] p, int at, int cnt)
        {
            if (cnt <= 0 || off < 0 || off + cnt > area.Length || at + cnt * 4 > p.Length)
                return Refused;
            for (int i = 0; i < cnt; i++) area[off + i] = GetLE(p, at + i * 4, 4);
            return OK;
        }
    }
}
