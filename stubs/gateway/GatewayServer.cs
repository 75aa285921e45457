// Stand-in for the V4 DALI gateway hardware: the simulated gateway itself. It listens on 127.0.0.1,
// accepts several clients, answers every request frame the project's access layers send (link
// test, sign-in V1/V2 with the link cipher, handshake, device information and settings, firmware
// update and reboot, smart-engine threads and clock, flash storage, RAM/NVM variables) from its own
// state, passes DALI frames to the simulated bus of each channel (DaliBus) and pushes input-device
// events to the connected clients. Nothing here is a canned answer: writes change the state and
// reads report it.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace standin
{
    /// <summary>One frame seen by the stand-in (data as plain bytes, after deciphering).</summary>
    public sealed class FrameRecord
    {
        public DateTime Time;
        /// <summary>True for a request from a client, false for a reply or event sent.</summary>
        public bool Incoming;
        /// <summary>The frame's CH byte (requests: as sent; replies: | 0x80; events: | 0xC0).</summary>
        public int Channel;
        public int Serial;
        /// <summary>Requests: the payload after the header; replies and events: the bytes from byte 6 (8 in the long form).</summary>
        public byte[] Data;

        public override string ToString()
        {
            return (Incoming ? "<- " : "-> ") + Channel.ToString("X2") + " #" + Serial + " " + BitConverter.ToString(Data);
        }
    }

    /// <summary>One smart-engine thread slot as the gateway keeps it.</summary>
    public sealed class ThreadRecord
    {
        public bool AutoStart;
        public bool ResetLocalVars;
        public bool LocalCode;
        public uint CodeStartAddress;
        public uint CodeSize;
        public uint ExtendRAMAddress;
        public uint ExtendRAMCount;
        /// <summary>24 bits.</summary>
        public uint CodeVersion;
        public bool Running;
        public uint[] LocalVariables;

        /// <summary>
        /// The 22-byte record of A0 01/02: flags, code start, code size, extended RAM address and
        /// count (32-bit little-endian each), 3 version bytes, 2 zero bytes.
        /// </summary>
        public byte[] ToBytes()
        {
            byte[] b = new byte[22];
            b[0] = (byte)((AutoStart ? 1 : 0) | (ResetLocalVars ? 2 : 0) | (LocalCode ? 4 : 0));
            GatewayServer.PutLE(b, 1, CodeStartAddress, 4);
            GatewayServer.PutLE(b, 5, CodeSize, 4);
            GatewayServer.PutLE(b, 9, ExtendRAMAddress, 4);
            GatewayServer.PutLE(b, 13, ExtendRAMCount, 4);
            GatewayServer.PutLE(b, 17, CodeVersion, 3);
            return b;
        }

        public void FromBytes(byte[] p, int o)
        {
            AutoStart = (p[o] & 1) != 0;
            ResetLocalVars = (p[o] & 2) != 0;
            LocalCode = (p[o] & 4) != 0;
            CodeStartAddress = GatewayServer.GetLE(p, o + 1, 4);
            CodeSize = GatewayServer.GetLE(p, o + 5, 4);
            ExtendRAMAddress = GatewayServer.GetLE(p, o + 9, 4);
            ExtendRAMCount = GatewayServer.GetLE(p, o + 13, 4);
            CodeVersion = GatewayServer.GetLE(p, o + 17, 3);
        }
    }

    public enum FirmwareUpdateStates
    {
        /// <summary>No update in progress.</summary>
        Idle,
        /// <summary>F0 81 with the right access key was accepted.</summary>
        Enabled,
        /// <summary>F0 82 closed the update; a reboot (F0 F1) finishes it.</summary>
        Completed,
    }

    public partial class GatewayServer
    {
        // Status codes of the gateway's replies (byte 6 = 0x80 failed, byte 7 = reason).
        public const byte STATUS_FAILED = 0x80;
        public const byte REASON_UNKNOWN = 0x01;
        public const byte REASON_PROCESS = 0x02;
        public const byte REASON_BADDATA = 0x03;
        public const byte REASON_SIGNIN = 0x81;

        private readonly int requestedPort;
        private TcpListener listener;
        private Thread acceptThread;
        private volatile bool running;
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private readonly List<GatewaySession> sessions = new List<GatewaySession>();
        private readonly object[] channelLocks;
        private readonly Random random = new Random();

        /// <summary>Lock held while a frame changes or reads the gateway state; tests may take it too.</summary>
        public readonly object SyncRoot = new object();

        /// <summary>The simulated DALI bus of each channel.</summary>
        public readonly DaliBus[] Channels;

        /// <summary>The bound port once started (the requested one, or a free one for 0).</summary>
        public int Port { get; private set; }

        public GatewayServer(int port, int channels = 2)
        {
            if (channels < 1) channels = 1;
            requestedPort = port;
            Port = port;
            Channels = new DaliBus[channels];
            channelLocks = new object[channels];
            ChannelTemperature = new int[channels];
            ChannelErrorOnTime = new byte[channels];
            ChannelErrorOffTime = new byte[channels];
            for (int i = 0; i < channels; i++)
            {
                int ch = i;
                channelLocks[i] = new object();
                Channels[i] = new DaliBus(i);
                Channels[i].InputEvent += data => SendEvent(ch, data);
                ChannelTemperature[i] = 35;
            }
            InitState();
        }

        // ------------------------------------------------------------------ network

        public void Start()
        {
            if (running) return;
            listener = new TcpListener(IPAddress.Loopback, requestedPort);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            running = true;
            acceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "gateway accept" };
            acceptThread.Start();
            try
            {
                // Discovery answer, mDNS announcement, Modbus and Bluetooth sides (DiscoveryResponder.cs, MdnsResponder.cs, ModbusResponder.cs, BleSide.cs).
                if (DiscoveryPort >= 0) discovery = new DiscoveryResponder(this, DiscoveryPort);
                if (MDnsPort >= 0) mdns = new MdnsResponder(this, MDnsPort);
                startModbus();
                if (BlePort >= 0) ble = new BleResponder(this, BlePort);
            }
            catch (Exception)
            {
                Stop();
                throw;
            }
        }

        public void Stop()
        {
            running = false;
            try { listener?.Stop(); } catch (Exception) { }
            discovery?.Stop();
            discovery = null;
            mdns?.Stop();
            mdns = null;
            stopModbus();
            ble?.Stop();
            ble = null;
            TcpClient[] cs;
            lock (clients) { cs = clients.ToArray(); clients.Clear(); }
            foreach (var c in cs)
            {
                try { c.Close(); } catch (Exception) { }
            }
            GatewaySession[] ss;
            lock (sessions) { ss = sessions.ToArray(); sessions.Clear(); }
            foreach (var s in ss) s.Closed = true;
            if (acceptThread != null && acceptThread != Thread.CurrentThread) acceptThread.Join(2000);
            acceptThread = null;
        }

        /// <summary>Number of links open now (TCP clients and sessions made by CreateSession).</summary>
        public int ConnectionCount
        {
            get { lock (sessions) return sessions.Count; }
        }

        /// <summary>The links open now, with their sign-in and cipher state.</summary>
        public GatewaySession[] Sessions
        {
            get { lock (sessions) return sessions.ToArray(); }
        }

        private void AcceptLoop()
        {
            while (running)
            {
                TcpClient c;
                try
                {
                    c = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    if (!running) break;
                    continue;
                }
                c.NoDelay = true;
                lock (clients) clients.Add(c);
                var t = new Thread(() => ClientLoop(c)) { IsBackground = true, Name = "gateway client" };
                t.Start();
            }
        }

        private void ClientLoop(TcpClient c)
        {
            NetworkStream stream = null;
            GatewaySession session = null;
            try
            {
                stream = c.GetStream();
                NetworkStream s = stream;
                session = CreateSession(bytes =>
                {
                    lock (s) s.Write(bytes, 0, bytes.Length);
                }, true);
                byte[] buf = new byte[8192];
                while (running)
                {
                    int n = stream.Read(buf, 0, buf.Length);
                    if (n <= 0) break;
                    session.Feed(buf, 0, n);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (session != null) CloseSession(session);
                lock (clients) clients.Remove(c);
                try { c.Close(); } catch (Exception) { }
            }
        }

        /// <summary>
        /// A new link to the gateway; every frame built by the gateway for it goes to sink. TCP
        /// links pass cipherAfterSignInV2 = true.
        /// </summary>
        public GatewaySession CreateSession(Action<byte[]> sink, bool cipherAfterSignInV2 = true)
        {
            var s = new GatewaySession(this, sink, cipherAfterSignInV2);
            lock (sessions) sessions.Add(s);
            return s;
        }

        public void CloseSession(GatewaySession s)
        {
            s.Closed = true;
            lock (sessions) sessions.Remove(s);
        }

        /// <summary>
        /// Pushes an input-device event frame (LEN 0x0B, CH = channel | 0xC0, byte 6 = 0xFF, the
        /// event bytes from byte 7) to every link that is signed in (or needs no sign-in) and is
        /// not in the middle of a sign-in.
        /// </summary>
        public void SendEvent(int channel, byte[] data7)
        {
            GatewaySession[] ss;
            lock (sessions) ss = sessions.ToArray();
            foreach (var s in ss)
            {
                if (s.Closed || s.SignInPending) continue;
                if (SignInRequired && !s.SignedIn) continue;
                s.SendEvent(channel, data7);
            }
        }

        // ------------------------------------------------------------------ frame log

        private readonly LinkedList<FrameRecord> frameLog = new LinkedList<FrameRecord>();

        /// <summary>How many frames LastFrames keeps (0 = none).</summary>
        public int FrameLogSize = 512;

        /// <summary>The most recent frames in both directions, oldest first.</summary>
        public FrameRecord[] LastFrames
        {
            get
            {
                lock (frameLog)
                {
                    var r = new FrameRecord[frameLog.Count];
                    frameLog.CopyTo(r, 0);
                    return r;
                }
            }
        }

        public void ClearFrameLog()
        {
            lock (frameLog) frameLog.Clear();
        }

        internal void Record(bool incoming, int channel, int serial, byte[] data)
        {
            if (FrameLogSize <= 0) return;
            var r = new FrameRecord
            {
                Time = DateTime.Now,
                Incoming = incoming,
                Channel = channel,
                Serial = serial,
                Data = (byte[])data.Clone(),
            };
            lock (frameLog)
            {
                frameLog.AddLast(r);
                while (frameLog.Count > FrameLogSize) frameLog.RemoveFirst();
            }
        }

        // ------------------------------------------------------------------ dispatch

        /// <summary>Handles one plain request frame of a link and sends its reply, if any.</summary>
        internal void HandleFrame(GatewaySession s, byte[] f)
        {
            byte ch;
            int serial;
            byte[] p;
            if (f[2] == 0xFF)
            {
                int len16 = (f[3] << 8) | f[4];
                ch = f[5];
                serial = f[6] | (f[7] << 8);
                p = GatewaySession.Slice(f, 8, len16 + 2);
            }
            else
            {
                int len = f[2];
                ch = f[3];
                serial = f[4] | (f[5] << 8);
                p = GatewaySession.Slice(f, 6, len + 2);
            }
            Record(true, ch, serial, p);

            bool signInFrame = p.Length >= 2 && p[0] == 0xF0 && (p[1] == 0x01 || p[1] == 0x02);
            if (!signInFrame) s.SignInPending = false;

            bool forceLong = false;
            byte[] reply;
            if (ch == 0xFF)
            {
                reply = HandleControlChannel(s, p);
            }
            else if (ch < Channels.Length)
            {
                if (p.Length >= 1 && (p[0] == 0xF0 || p[0] == 0xA0 || p[0] == 0xC0))
                {
                    lock (SyncRoot) reply = HandleEngine(s, ch, p, out forceLong);
                }
                else if (IsDaliFamily(p))
                {
                    if (!Allowed(s))
                        reply = Status(STATUS_FAILED, REASON_SIGNIN);
                    else
                    {
                        try
                        {
                            lock (channelLocks[ch]) reply = Channels[ch].Handle(p);
                        }
                        catch (Exception e)
                        {
                            Console.Error.WriteLine("gateway stand-in: DALI bus " + ch + " failed on " + BitConverter.ToString(p) + ": " + e.Message);
                            reply = Status(STATUS_FAILED, REASON_PROCESS);
                        }
                        if (reply == null) return;
                    }
                }
                else reply = Status(STATUS_FAILED, REASON_UNKNOWN);
            }
            else
            {
                reply = Status(STATUS_FAILED, REASON_UNKNOWN);
            }
            if (reply == null) return;
            // Longer replies than the client's reader takes (long form: 4200 bytes) are refused.
            if (reply.Length + 9 > GatewaySession.MaxLongFrame) reply = Status(STATUS_FAILED, REASON_PROCESS);
            s.SendReply(ch, serial, reply, forceLong);
        }

        private static bool IsDaliFamily(byte[] p)
        {
            if (p.Length < 2) return false;
            switch (p[0])
            {
                case 0x01:
                case 0x20:
                case 0x30:
                case 0x40:
                    return true;
                case 0x00:
                    return p[1] == 0xFF;
                default:
                    return false;
            }
        }

        internal bool Allowed(GatewaySession s)
        {
            return !SignInRequired || s.SignedIn;
        }

        internal static byte[] Status(byte lo, byte hi)
        {
            return new byte[] { lo, hi };
        }

        internal static readonly byte[] OK = { 0x00, 0x00 };

        /// <summary>CH 0xFF: link test, sign-in and the stop of all channels.</summary>
        private byte[] HandleControlChannel(GatewaySession s, byte[] p)
        {
            if (p.Length == 6 && Array.TrueForAll(p, b => b == 0))
            {
                // Link test: byte 6 low bits 2 = sign-in needed, 3 = signed in, 0 = no sign-in used.
                byte st = 0;
                if (SignInRequired) st = (byte)(s.SignedIn ? 3 : 2);
                return new byte[] { st, 0x00 };
            }
            if (p.Length >= 2 && p[0] == 0xF0)
            {
                switch (p[1])
                {
                    case 0x02: return SignInState(s);
                    case 0x01: return SignIn(s, p);
                    case 0x00:
                    case 0x03:
                        lock (SyncRoot)
                        {
                            bool fl;
                            return HandleEngine(s, 0xFF, p, out fl);
                        }
                }
                return Status(STATUS_FAILED, REASON_UNKNOWN);
            }
            if (p.Length == 2 && p[0] == 0x00 && p[1] == 0xFF)
            {
                if (!Allowed(s)) return Status(STATUS_FAILED, REASON_SIGNIN);
                for (int i = 0; i < Channels.Length; i++)
                {
                    lock (channelLocks[i]) Channels[i].Handle(new byte[] { 0x00, 0xFF });
                }
                return OK;
            }
            return Status(STATUS_FAILED, REASON_UNKNOWN);
        }

        // ------------------------------------------------------------------ sign-in

        /// <summary>
        /// F0 02: byte 6 bit 1 = sign-in required, bit 0 = this link was signed in; byte 7 bit 0 =
        /// the V2 sign-in is used. The link is signed out and its cipher switched off, as the client
        /// goes back to plain frames after sending this.
        /// </summary>
        private byte[] SignInState(GatewaySession s)
        {
            byte flags = (byte)((SignInRequired ? 2 : 0) | (s.SignedIn ? 1 : 0));
            byte ver = (byte)(SignInVersion >= 2 ? 1 : 0);
            s.SignedIn = false;
            s.SignInPending = true;
            s.V2GatewayNonce = null;
            s.V2ClientRandom = null;
            s.StopCipher();
            return new byte[] { flags, ver };
        }

        private byte[] SignIn(GatewaySession s, byte[] p)
        {
            byte[] pw16 = Padded(Password, 16);
            if (p.Length == 18)
            {
                // V1: the 16-byte space-padded password.
                s.V2GatewayNonce = null;
                s.SignInPending = false;
                bool ok = true;
                for (int i = 0; i < 16; i++) ok &= p[2 + i] == pw16[i];
                s.SignedIn = ok;
                return ok ? OK : Status(STATUS_FAILED, REASON_SIGNIN);
            }
            if (p.Length == 10)
            {
                // V2 step 1: 8 client bytes in, 8 gateway bytes out.
                byte[] nonce = new byte[8];
                lock (random) random.NextBytes(nonce);
                for (int i = 0; i < 8; i++) if (nonce[i] == 0) nonce[i] = 0x5A;
                s.V2ClientRandom = GatewaySession.Slice(p, 2, 10);
                s.V2GatewayNonce = nonce;
                s.SignedIn = false;
                s.SignInPending = true;
                byte[] r = new byte[10];
                Array.Copy(nonce, 0, r, 2, 8);
                return r;
            }
            if (p.Length == 26)
            {
                // V2 step 2: 8-byte user, then 16 bytes computed from both random halves and the password.
                s.SignInPending = false;
                byte[] answer = GatewaySession.Slice(p, 10, 26);
                bool ok = s.V2GatewayNonce != null;
                if (ok)
                {
                    byte[] expect = V2Answer(s.V2GatewayNonce, s.V2ClientRandom, pw16);
                    for (int i = 0; i < 16; i++) ok &= answer[i] == expect[i];
                    if (CheckUserName)
                    {
                        byte[] u8 = Padded(UserName, 8);
                        for (int i = 0; i < 8; i++) ok &= p[2 + i] == u8[i];
                    }
                }
                s.V2GatewayNonce = null;
                s.V2ClientRandom = null;
                s.SignedIn = ok;
                if (s.CipherAfterSignInV2)
                {
                    // The client enciphers from here on with a key made from its answer and its
                    // password; with a wrong password the two keys differ and it cannot read us.
                    s.StartCipher(answer, pw16);
                    return ok ? new byte[] { 0x00, 0x01 } : Status(STATUS_FAILED, REASON_SIGNIN);
                }
                return ok ? OK : Status(STATUS_FAILED, REASON_SIGNIN);
            }
            s.SignInPending = false;
            return Status(STATUS_FAILED, REASON_BADDATA);
        }

        /// <summary>
        /// The V2 answer: key = gateway nonce (8) + client bytes (8); for each group of four
        /// password bytes a 32-bit word of products with key bytes 0, 4, 8, 12; the four words are
        /// mixed and sent big-endian.
        /// </summary>
        internal static byte[] V2Answer(byte[] nonce, byte[] clientRandom, byte[] pw16)
        {
            byte[] key = new byte[16];
            Array.Copy(nonce, 0, key, 0, 8);
            Array.Copy(clientRandom, 0, key, 8, 8);
            long[] c = new long[4];
            unchecked
            {
                for (int i = 0; i < 16; i += 4)
                {
                    c[i >> 2] = (key[i] * pw16[i]) & 0xFFFF;
                    c[i >> 2] = (c[i >> 2] << 8) ^ ((key[i] * pw16[i + 1]) & 0xFFFF);
                    c[i >> 2] = (c[i >> 2] << 8) ^ ((key[i] * pw16[i + 2]) & 0xFFFF);
                    c[i >> 2] = (c[i >> 2] << 8) ^ ((key[i] * pw16[i + 3]) & 0xFFFF);
                }
                c[0] = (c[0] + c[1]) ^ (c[2] + c[3]);
                c[1] = (c[0] ^ c[1]) + (c[2] ^ c[3]);
                c[2] = (c[0] + c[2]) ^ (c[1] + c[3]);
                c[3] = (c[0] ^ c[2]) + (c[1] ^ c[3]);
            }
            byte[] r = new byte[16];
            for (int i = 0; i < 4; i++)
            {
                r[i * 4] = (byte)(c[i] >> 24);
                r[i * 4 + 1] = (byte)(c[i] >> 16);
                r[i * 4 + 2] = (byte)(c[i] >> 8);
                r[i * 4 + 3] = (byte)c[i];
            }
            return r;
        }

        /// <summary>UTF-8 bytes cut or padded with spaces to n bytes.</summary>
        internal static byte[] Padded(string text, int n)
        {
            byte[] b = Encoding.UTF8.GetBytes(text ?? "");
            byte[] r = new byte[n];
            for (int i = 0; i < n; i++) r[i] = i < b.Length ? b[i] : (byte)0x20;
            return r;
        }

        /// <summary>Text of a fixed field with the space and NUL padding removed.</summary>
        internal static string Unpadded(byte[] b, int offset, int n)
        {
            return Encoding.UTF8.GetString(b, offset, n).TrimEnd(' ', '\0');
        }

        // ------------------------------------------------------------------ byte helpers

        internal static void PutLE(byte[] b, int o, uint v, int n)
        {
            for (int i = 0; i < n; i++) b[o + i] = (byte)(v >> (8 * i));
        }

        internal static uint GetLE(byte[] b, int o, int n)
        {
            uint v = 0;
            for (int i = n - 1; i >= 0; i--) v = (v << 8) | b[o + i];
            return v;
        }

        internal static void PutBE(byte[] b, int o, uint v, int n)
        {
            for (int i = 0; i < n; i++) b[o + i] = (byte)(v >> (8 * (n - 1 - i)));
        }
    }
}
