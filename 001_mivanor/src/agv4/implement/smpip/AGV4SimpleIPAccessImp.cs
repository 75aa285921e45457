/*
 * Implements a TCP link to a gateway: command payloads are wrapped in framed packets, sent to one
 * of three targets (local address, cloud, or NAT address), optionally scrambled, and optionally
 * preceded by a password sign-in. A caller sends a payload with sendCodes or one of the command
 * builders and gets back a 16-bit serial number. checkResponse then waits for the reply frame
 * carrying that serial, pulling frames from the socket through readDataFromPort and parking any it
 * cannot match in buffedReplies. Frames recognised as events stay in that buffer until
 * eventNotifier_checkEvents and eventNotifier_NotifyListeners, called repeatedly, pick them up and
 * hand them to the registered listeners. setOnline must be called before anything can connect, and
 * setupPort opens the socket lazily on the next send after any mode change or close.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;

using mivanor.agv4.dali.objs;
using mivanor.agv4.dali;
using mivanor.agv4.dali.api;



namespace mivanor.agv4.implement.smpip
{
    /// <summary>
    /// Holds one socket at a time. lock(this) serialises connecting, sending and closing;
    /// lock(buffedReplies) guards the reply buffer, its timestamps and the receive buffer;
    /// lock(stream) guards raw reads and writes. Monitor locks are re-entrant, so a method that
    /// already holds lock(this), such as sendTest or sendDALI102MultipleCodes, can call sendCodes.
    /// </summary>
    public class AGV4SimpleIPAccessImp : IntermediaAccessLayer, IntermediaDALIControlLayer
    {
        public double periodicWait = 4.0;
        public double oneTimeWait = 0.0;

        private MivanorGateway ownerGateway;

        /// <summary>
        /// Targets for the three connect modes: localIP/localPort for mode 0, cloudIP/cloudPort for
        /// mode 1, natIP/natPort for mode 2. Only numeric addresses work, because connectTo parses
        /// them with IPAddress.TryParse and resolves no host names.
        /// </summary>
        private String localIP = "";
        private Int32 localPort = 8018;
        private String natIP = "";
        private int natPort = 0;
        private String cloudIP = "";
        private Int32 cloudPort = 8018;
        /// <summary>
        /// Two 64-bit identifiers, each sent little-endian in the cloud link request.
        /// enterCloudMode refuses cloud mode while either of them is zero.
        /// </summary>
        private ulong uuid1 = 0;
        private ulong uuid2 = 0;

        /// <summary>
        /// Socket timeouts in milliseconds, applied after connecting. The 10 ms receive timeout
        /// keeps each blocking Read in readDataFromPort short so its polling loop can keep checking
        /// its deadline; a timed-out Read throws, and that exception is swallowed there.
        /// </summary>
        private Int32 ReadWaitTime = 10;
        private Int32 WriteWaitTime = 100;

        private TcpClient client = null;
        private NetworkStream stream = null;

        /// <summary>
        /// Reassembly buffer for incoming bytes. The first receivedCount bytes from index 0 are
        /// valid. Each extracted frame is shifted out of the front, and any partial frame stays
        /// behind for the next read.
        /// </summary>
        byte[] receiveBuffers = new byte[8192];

        /// <summary>
        /// Filled with the 44 bytes the cloud sends back in answer to the link request. Bytes 12-19
        /// hold the state used to scramble outgoing frames, and bytes 20-27 the state used to
        /// unscramble incoming ones. Both change after every frame, so their value depends on every
        /// frame handled before. signInV2 overwrites bytes 12-27.
        /// </summary>
        byte[] cloudMyKey = new byte[44];

        public DateTime LastWriteTime = DateTime.MinValue;

        /// <summary>
        /// 16-bit frame serial counter; see getSerialNumber.
        /// </summary>
        uint SerialNumberCount = 0;

        /// <summary>
        /// Starts true, so setupPort refuses to connect and checkResponse returns at once until
        /// setOnline is called.
        /// </summary>
        bool statusOffline = true;

        private int receivedCount = 0;
        /// <summary>
        /// Discards buffered frames, their timestamps and any partially received bytes. Resetting
        /// receivedCount also throws away the start of a frame still arriving; the next frame is
        /// then found by the resynchronising scan in readDataFromPort.
        /// </summary>
        public void clearBuffers()
        {
            lock(this.buffedReplies)
            {
                this.buffedReplies.Clear();
                this.RepliesTick.Clear();
                this.receivedCount = 0;
            }
        }

        /// <summary>
        /// connectMode is 0 for the local address, 1 for cloud and 2 for the NAT address, as read
        /// by isLocalMode, isCloudMode and isNATMode. encryptMode 1 makes agv4CRCCaculate scramble
        /// outgoing frames and agv4CRCCDecode unscramble incoming ones.
        /// </summary>
        int connectMode = 0;
        int encryptMode = 0;

        String lastUserName = "";
        String lastPassword = "";

        /// <summary>
        /// 0 means no stored sign-in, 2 means a sign-in is running (set at the start of signIn),
        /// and 1 means signed in with lastUserName/lastPassword, which resignIn replays after a
        /// reconnect. isConnected reports false while this is 2.
        /// </summary>
        int autoSignMode = 0;

        RandomNumberGenerator randomN = RandomNumberGenerator.Create();



        public String getLocalIP()
        {
            return localIP;
        }
        public Int32 getLocalPort()
        {
            return localPort;
        }
        public DateTime getLastWriteTime()
        {
            return LastWriteTime;
        }
        public bool isOffline()
        {
            return statusOffline;
        }
        /// <summary>
        /// Closes the socket first, which also discards every buffered reply and event.
        /// </summary>
        public void setOffline()
        {
            this.closeConnection();
            statusOffline = true;
        }
        /// <summary>
        /// Only clears the flag; the connection itself is made by the next send.
        /// </summary>
        public void setOnline()
        {
            statusOffline = false;
        }
        /// <summary>
        /// Target bytes used by the auto-address payload builders below.
        /// </summary>
        public static readonly int TARGET_GEAR_ALL = 0;
        public static readonly int TARGET_GEAR_UNADDR = 0xFF;
        public static readonly int TARGET_INPUT_ALL = 0xFF;
        public static readonly int TARGET_INPUT_UNADDR = 0x7F;

        /// <summary>
        /// Parallel lists: RepliesTick[i] is the arrival time of buffedReplies[i], so every add and
        /// remove must touch both lists at the same index. They hold reply frames not yet claimed
        /// by checkResponse and event frames waiting for eventNotifier_NotifyListeners.
        /// </summary>
        List<byte[]> buffedReplies = new List<byte[]>();
        List<DateTime> RepliesTick = new List<DateTime>();
        // event notifier
        List<DALIEventListener> eventListeners = new List<DALIEventListener>();
        /// <summary>
        /// Snapshot of eventListeners, rebuilt when eventListenersRenewed is set. Listeners are
        /// called from this snapshot without holding the eventListeners lock, so they can
        /// unregister during a call.
        /// </summary>
        DALIEventListener[] listeners = null;
        bool eventListenersRenewed = false;
        /// <summary>
        /// Upper bound on buffered frames; once the count reaches it, the oldest entries are
        /// dropped.
        /// </summary>
        int BufferSize = 1024;
        /// <summary>
        /// True while setupPort runs. Public sends and sendTest then return failure at once instead
        /// of waiting behind a connect in progress.
        /// </summary>
        bool atConnecting = false;
        // constructor-Connection

        public AGV4SimpleIPAccessImp(String ip, Int32 port)
        {
            this.localIP = ip;
            this.localPort = port;
        }
        /// <summary>
        /// Changing an address does not close a live connection; only the mode-switch methods and
        /// closeConnection do that.
        /// </summary>
        public void changeLocalIPandPort(String ip, Int32 port)
        {
            this.localIP = ip;
            this.localPort = port;
        }
        public void changeNATIPandPort(String ip, Int32 port)
        {
            this.natIP = ip;
            this.natPort = port;
        }
        /// <summary>
        /// Stores the cloud parameters only; enterCloudMode must be called afterwards to actually
        /// switch to cloud mode.
        /// </summary>
        public void changeCloudIPandPort(String ip, Int32 port, ulong uid1, ulong uid2)
        {
            this.cloudIP = ip;
            this.cloudPort = port;
            this.uuid1 = uid1;
            this.uuid2 = uid2;
        }

        public bool isCloudMode()
        {
            return this.connectMode == 1;
        }

        public bool isLocalMode()
        {
            return this.connectMode == 0;
        }

        public bool isNATMode()
        {
            return this.connectMode == 2;
        }

        /// <summary>
        /// Each mode switch closes the socket, so the next send reconnects through setupPort to the
        /// new target.
        /// </summary>
        public void changeToEthernetMode()
        {
            this.connectMode = 0;
            encryptMode = 0;
            this.closeConnection();
        }
        public void enterCloudMode()
        {
            // Cloud mode needs a usable address, a port in 1-65534 and two nonzero identifiers.
            // Otherwise connectMode stays as it was and only scrambling is turned off. The
            // connection is closed in both cases.
            if (cloudIP == "" || cloudIP == "0.0.0.0" || cloudPort == 0 || cloudPort >= 0xFFFF || uuid1 == 0 || uuid2 == 0)
            {
                encryptMode = 0;
            }
            else
            {
                this.connectMode = 1;
                encryptMode = 1;
            }
            this.closeConnection();
        }
        public void changeToNATMode()
        {
            // A null or empty NAT address leaves both the mode and the current connection
            // untouched.
            if (natIP == null || natIP == "") return;
            this.connectMode = 2;
            encryptMode = 0;
            closeConnection();
        }
        public void setMivanorGateway(MivanorGateway gw)
        {
            this.ownerGateway = gw;
        }
        // functions
        public void closeConnection()
        {
            // Also sets encryptMode to 0 and discards every buffered reply and event; setupPort
            // turns scrambling back on for cloud mode at the next connect. Exceptions from closing
            // are ignored, so client and stream are always cleared.
            lock (this)
            {
                encryptMode = 0;
                try
                {
                    if (client != null)
                    {
                        client.Close();
                    }
                    if (stream != null)
                    {
                        stream.Close();
                    }
                    buffedReplies.Clear();
                    RepliesTick.Clear();
                }
                catch (System.Exception)
                {

                }
                client = null;
                stream = null;
            }
        }

        /// <summary>
        /// Reports the socket's last known Connected state, which sends no traffic. It reads false
        /// while a sign-in is in progress.
        /// </summary>
        public bool isConnected()
        {
            try
            {
                if (client != null && client.Client != null && client.Connected && autoSignMode != 2)
                {
                    return true;
                }
            }
            catch (System.Exception)
            {
            }
            return false;
        }


        /// <summary>
        /// Modbus RTU CRC-16. Start from 0xFFFF; for each of the first len bytes, XOR it in and
        /// shift right eight times, XORing 0xA001 whenever the bit shifted out was 1. The result is
        /// written low byte first at data[len] and data[len + 1], so data must be at least len + 2
        /// bytes long.
        /// </summary>
        private void ModBUSRTU_CRC(byte[] data, ushort len)
        {
            int l;
            int d;
            ushort crc = 0xffff;
            for (d = 0; d < len; d++)
            {
                crc = (ushort)(crc ^ data[d]);
                for (l = 8; l != 0; l--)
                {
                    if ((crc & 0x01) != 0)
                    { /* 若最低位為1 */
                        crc >>= 1;
                        crc ^= 0xa001;
                    }
                    else
                    {
                        /* 右移 */
                        crc >>= 1;
                    }
                }
            }
            data[len] = (byte)crc;
            data[len + 1] = (byte)(crc >> 8);
        }
        /// <summary>
        /// Finishes an outgoing frame in place: writes the two 0xD5 sync bytes, writes the trailer
        /// at data[len + 2], then scrambles the frame if encryptMode is 1. len comes from data[2],
        /// or from the big-endian bytes 3-4 when data[2] is 0xFF. With crctype true the trailer is
        /// the fixed byte 0xD5; otherwise it is the XOR-sum ^ byte-sum of data[2..len+1]. Example:
        /// in a 14-byte short frame data[2] = 11, so the trailer lands at index 13, the last byte.
        /// </summary>
        private void agv4CRCCaculate(byte[] data, bool crctype)
        {
            byte xor = 0;
            byte add = 0;
            ushort crcCount;
            // Bytes before nskip are never scrambled: bytes 0-4 of a short frame and 0-6 of a long
            // one.
            int nskip = 5;
            uint bpar = 0;
            // airgrid共通
            data[0] = 0xD5;
            data[1] = 0xD5;
            int len = data[2] & 0xFF;
            if (len == 0xFF)
            {
                len = data[3] & 0xFF;
                len = (len << 8) + (data[4] & 0xFF);
                nskip = 7;
            }
            // CRC計算
            bpar = (uint)len;
            if (crctype)
            {
                data[len + 2] = 0xD5;
            }
            else
            {
                for (crcCount = 0; crcCount < len; crcCount++)
                {
                    xor = (byte)(xor ^ data[crcCount + 2]);
                    add = (byte)(add + data[crcCount + 2]);
                }
                data[len + 2] = (byte)(xor ^ add);
            }
            // The low two bits of cloudMyKey[12] pick one of four variants. Each variant replaces
            // byte i with (plain + bpar) ^ a key byte picked from cloudMyKey[12..19] by i. bpar
            // starts at len and then holds the previous plain byte. Example for variant 0 with len
            // 11: plain 0x10 at i = 5 with key byte 0x33 gives (0x10 + 11) ^ 0x33 = 0x28, and bpar
            // becomes 0x10.
            if (encryptMode == 1)
            {
                int t = (cloudMyKey[12] & 0x03);
                uint ot = 0;
                // ot sums every byte of the finished frame before it is scrambled; only its low
                // byte is folded into the key afterwards.
                for (int i = 0; i < data.Length; i++)
                {
                    ot += data[i];
                }
                if (t == 0)
                {
                    for (int i = nskip; i < data.Length; i++)
                    {
                        byte lby = data[i];
                        data[i] = (byte)((data[i] + bpar) ^ (cloudMyKey[12 + i % 8]));
                        bpar = (lby);
                    }
                    // Once the frame is scrambled, each key byte is XORed or added with the low
                    // byte of ot, depending on the variant, so the next frame uses different key
                    // bytes.
                    for (int i = 0; i < 8; i++)
                    {
                        cloudMyKey[12 + i] ^= (byte)(ot);
                    }
                }
                else if (t == 1)
                {
                    // n sums the eight key bytes. It is XORed in as a uint and the result is then
                    // cast to a byte, so only its low byte affects the output.
                    uint n = 0;
                    for (int i = 0; i < 8; i++)
                    {
                        n += (cloudMyKey[12 + i]);
                    }
                    for (int i = nskip; i < data.Length; i++)
                    {
                        byte lby = data[i];
                        data[i] = (byte)((data[i] + bpar) ^ (cloudMyKey[12 + ((i + 4) % 8)]) ^ (n));
                        bpar = (lby);
                    }
                    for (int i = 0; i < 8; i++)
                    {
                        cloudMyKey[12 + i] += (byte)(ot);
                    }
                }
                else if (t == 2)
                {
                    for (int i = nskip; i < data.Length; i++)
                    {
                        byte lby = data[i];
                        data[i] = (byte)((data[i] + bpar) ^ (cloudMyKey[12 + (7 - (i % 8))]));
                        bpar = (lby);
                    }
                    for (int i = 0; i < 8; i++)
                    {
                        cloudMyKey[12 + i] ^= (byte)(ot);
                    }
                }
                else if (t == 3)
                {
                    // Here n is the XOR of the key bytes. Because + binds tighter than ^ in C#,
                    // each byte becomes (plain + bpar) ^ (key byte + n).
                    uint n = 0;
                    for (int i = 0; i < 8; i++)
                    {
                        n ^= (cloudMyKey[12 + i]);
                    }
                    for (int i = nskip; i < data.Length; i++)
                    {
                        byte lby = data[i];
                        data[i] = (byte)((data[i] + bpar) ^ (cloudMyKey[12 + (i % 8)]) + (n));
                        bpar = (lby);
                    }
                    for (int i = 0; i < 8; i++)
                    {
                        cloudMyKey[12 + i] += (byte)(ot);
                    }
                }
            }

        }
        /// <summary>
        /// Reverses the scrambling of an incoming frame in place and checks its sync bytes and
        /// trailer. The variant comes from cloudMyKey[20], the key bytes from cloudMyKey[20..27].
        /// Each byte becomes (cipher ^ key byte) - bpar, where bpar starts at len + 3 and then
        /// holds the byte just recovered. Returns false when the frame does not start with two 0xD5
        /// bytes or its trailer does not match; by then the key has already been updated.
        /// </summary>
        private bool agv4CRCCDecode(byte[] data, bool crctype)
        {
            byte xor = 0;
            byte add = 0;
            ushort crcCount = 0;
            // Unscrambling starts at index 3 for a short frame and at index 5 for a long one.
            int nskip = 3;
            uint bpar = 0;
            int t = 0;
            if (data[0] != 0xD5 || data[1] != 0xD5)
            {
                return false;
            }
            int len = data[2] & 0xFF;
            if (len == 0xFF)
            {
                len = data[3] & 0xFF;
                len = (len << 8) + (data[4] & 0xFF);
                nskip = 5;
            }

            bpar = (uint)(len + 3);
            if (encryptMode == 1)
            {
                t = (cloudMyKey[20] & 0x03);
                if (t == 0)
                {
                    for (int i = nskip; i < data.Length; i++)
                    {
                        data[i] = (byte)(((data[i]) ^ (cloudMyKey[20 + i % 8])) - bpar);
                        bpar = data[i];
                    }
                    // ot is summed over the recovered plain bytes, and its low byte then updates
                    // the incoming key state.
                    uint ot = 0;
                    for (int i = 0; i < data.Length; i++) ot += data[i];
                    for (int i = 0; i < 8; i++)
                    {
                        cloudMyKey[20 + i] ^= (byte)(ot);
                    }
                }
                else if (t == 1)
                {
                    uint n = 0;
                    for (int i = 0; i < 8; i++)
                    {
                        n += (cloudMyKey[20 + i]);
                    }
                    for (int i = nskip; i < data.Length; i++)
                    {
                        data[i] = (byte)(((data[i]) ^ (cloudMyKey[20 + ((i + 4) % 8)]) ^ (n)) - bpar);
                        bpar = data[i];
                    }
                    uint ot = 0;
                    for (int i = 0; i < data.Length; i++) ot += data[i];
                    for (int i = 0; i < 8; i++)
                    {
                        cloudMyKey[20 + i] += (byte)(ot);
                    }
                }
                else if (t == 2)
                {
                    for (int i = nskip; i < data.Length; i++)
                    {
                        data[i] = (byte)(((data[i]) ^ (cloudMyKey[20 + (7 - (i % 8))])) - bpar);
                        bpar = data[i];
                    }
                    uint ot = 0;
                    for (int i = 0; i < data.Length; i++) ot += data[i];
                    for (int i = 0; i < 8; i++)
                    {
                        cloudMyKey[20 + i] ^= (byte)(ot);
                    }
                }
                else if (t == 3)
                {
                    // n is a sum here. Because + binds tighter than ^, each byte becomes (cipher ^
                    // (key byte + n)) - bpar.
                    uint n = 0;
                    for (int i = 0; i < 8; i++)
                    {
                        n += (cloudMyKey[20 + i]);
                    }
                    for (int i = nskip; i < data.Length; i++)
                    {
                        data[i] = (byte)(((data[i]) ^ (cloudMyKey[20 + (i % 8)]) + n) - bpar);
                        bpar = data[i];
                    }
                    uint ot = 0;
                    for (int i = 0; i < data.Length; i++) ot += data[i];
                    for (int i = 0; i < 8; i++)
                    {
                        cloudMyKey[20 + i] += (byte)(ot);
                    }
                }
            }
            // With crctype true only the trailer byte 0xD5 at index len + 2 is checked; every
            // caller in this class passes true.
            if (crctype)
            {
                if (data[len + 2] != 0xD5)
                {
                    return false;
                }
            }
            else
            {
                xor = 0;
                add = 0;
                for (crcCount = 0; crcCount < len; crcCount++)
                {
                    xor = (byte)(xor ^ data[crcCount + 4]);
                    add = (byte)(add + data[crcCount + 4]);
                }
                if (data[len + 2] != (byte)(xor ^ add))
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Opens client and stream to a numeric IP address within timeout milliseconds. It returns
        /// false without creating a client when the address does not parse, and false after closing
        /// the socket when the connect times out. On any exception it returns false with client and
        /// stream set to null. On success the short read and write timeouts are already in force.
        /// </summary>
        private bool connectTo(String tip, Int32 tprt, int timeout)
        {
            IPAddress sip;
            if (!IPAddress.TryParse(tip, out sip)) return false;
            client = new TcpClient(sip.AddressFamily);
            try
            {
                // Turns on TCP keep-alive and passes three 32-bit values in the order the
                // KeepAliveValues control expects: the on flag, then the idle time and the probe
                // interval, both 50000 ms here.
                client.Client.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.KeepAlive, true);
                int size = System.Runtime.InteropServices.Marshal.SizeOf(new uint());
                uint keepAlive = 2;
                uint interval = 50000;
                uint retry = 50000;
                byte[] inOptionValues = new byte[size * 3];
                BitConverter.GetBytes(keepAlive).CopyTo(inOptionValues, 0);
                BitConverter.GetBytes(interval).CopyTo(inOptionValues, size);
                BitConverter.GetBytes(retry).CopyTo(inOptionValues, size * 2);
                client.Client.IOControl(System.Net.Sockets.IOControlCode.KeepAliveValues, inOptionValues, null);

                // BeginConnect with a bounded wait caps the connect time at timeout, which a plain
                // Connect call cannot do.
                IAsyncResult result = client.BeginConnect(sip, tprt, null, null);
                System.Threading.WaitHandle waitHandle = result.AsyncWaitHandle;
                try
                {
                    var ct = oneTimeWait;
                    if (ct <= 0) ct = periodicWait; else this.oneTimeWait = 0;

                    if (ct <= 0) ct = 8.0;
                    if (!result.AsyncWaitHandle.WaitOne(timeout, false))
                    {
                        client.Close();
                        return false;
                    }

                    // EndConnect completes the connect and rethrows a refused or failed
                    // connection, which the outer catch turns into false.
                    if ((client != null && client.Client != null)) client.EndConnect(result);
                }
                finally
                {
                    waitHandle.Close();
                }
                client.ReceiveTimeout = ReadWaitTime;
                client.SendTimeout = WriteWaitTime;
                stream = client.GetStream();
                return true;
            }
            catch (System.Exception)
            {
                client = null;
                stream = null;
                return false;
            }
        }
        /// <summary>
        /// Makes sure there is a connected socket for the current mode, reusing an existing one. It
        /// fails at once while offline and returns false on any connect, handshake or sign-in
        /// failure. With autoSignIn true a stored sign-in is replayed through resignIn. That path
        /// sends with autoSignIn false, so it is not blocked by atConnecting and does not run the
        /// sign-in again. atConnecting is cleared in finally on every path.
        /// </summary>
        private bool setupPort(int timeout, bool autoSignIn)
        {
            if (this.statusOffline)
            {
                return false;
            }
            if(client != null && client.Client != null && client.Connected)
            {
                return true;
            }
            try
            {
                atConnecting = true;
                if (client != null)
                {
                    client.Close();
                }
                client = null;
                encryptMode = 0;

                // Cloud mode sends a 44-byte link request: a fixed 12-byte header, then the two
                // identifiers, with the remaining 16 bytes left zero. It then reads 44 bytes back
                // into cloudMyKey, which seeds the scrambling. encryptMode is set here because
                // connectTo leaves it alone.
                if (connectMode == 1)
                {
                    // cloud
                    encryptMode = 1;
                    // create link
                    byte[] clink = new byte[44];
                    clink[0] = 0x11;
                    clink[1] = 0xF0;
                    clink[2] = 0xA3;
                    clink[3] = 0xF5;
                    clink[4] = 0x22;
                    clink[5] = 0x8F;
                    clink[6] = 0x3A;
                    clink[7] = 0x80;
                    clink[8] = 0xAA;
                    clink[9] = 0xEE;
                    clink[10] = 0xCC;
                    clink[11] = 0xC1;
                    // Little-endian: uuid1 = 0x0102 gives clink[12] = 0x02, clink[13] = 0x01 and
                    // zeros up to clink[19].
                    for (int i = 0; i < 8; i++)
                    {
                        clink[12 + i] = (byte)(((this.uuid1) >> (8 * i)) & 0xFF);
                        clink[20 + i] = (byte)(((this.uuid2) >> (8 * i)) & 0xFF);
                    }
                    // try to connect
                    if (connectTo(this.cloudIP, this.cloudPort, timeout))
                    {
                        // While the key is read, the receive timeout is raised to the caller's
                        // timeout, then restored to ReadWaitTime. A Read that returns 0 or less
                        // fails the whole setup.
                        client.ReceiveTimeout = timeout;
                        client.SendTimeout = WriteWaitTime;

                        stream.Write(clink, 0, clink.Length);
                        stream.Flush();

                        // the key may come in more than one segment
                        for (int n = 0, r; n < cloudMyKey.Length; n += r)
                        {
                            r = stream.Read(cloudMyKey, n, cloudMyKey.Length - n);
                            if (r <= 0) return false;
                        }
                        client.ReceiveTimeout = ReadWaitTime;
                    }
                    else return false;
                }
                else if (this.connectMode == 2 ) {
                    if (connectTo(this.natIP, this.natPort, timeout))
                    {
                        client.ReceiveTimeout = ReadWaitTime;
                        client.SendTimeout = WriteWaitTime;
                    }
                    else return false;
                }
                else if (connectTo(this.localIP, this.localPort, timeout))
                {
                    client.ReceiveTimeout = ReadWaitTime;
                    client.SendTimeout = WriteWaitTime;
                }
                else return false;
                // The connect counts as a write, so LastWriteTime moves even before any frame is
                // sent.
                this.LastWriteTime = DateTime.Now;

                // With a stored sign-in, the fresh connection is signed in again; if that fails,
                // the whole setup fails.
                if (autoSignIn) if (!this.resignIn()) return false;

                return true;
            }
            catch (System.Exception)
            {
                client = null;
                stream = null;
                return false;
            }
            finally { this.atConnecting = false; }
        }


        /// <summary>
        /// Returns the next serial in the range 1-65535. The counter is masked to 16 bits and 0 is
        /// skipped: after 0xFFFF comes 0x10000 &amp; 0xFFFF = 0, which becomes 1. UInt32.MaxValue
        /// is never produced, which keeps it free as the failure value of sendCodes.
        /// </summary>
        public uint getSerialNumber()
        {
            SerialNumberCount = (SerialNumberCount + 1) & 0xFFFF;
            if (SerialNumberCount == 0) SerialNumberCount = 1;
            return SerialNumberCount;
        }
        public uint sendCodes(UInt16 channel, List<byte> barys)
        {
            return this.sendCodes(channel, barys.ToArray());
        }
        public uint sendCodes(UInt16 channel, byte[] barys)
        {
            return this.sendCodes(channel, barys, true);
        }
        /// <summary>
        /// Wraps a payload in a frame and writes it, returning the frame's serial or
        /// UInt32.MaxValue on failure; checkResponse then returns false at once for that value. A
        /// write error closes the connection so the next send reconnects. Channels with bit 15 set,
        /// and payloads of 247 bytes or more, use the long frame with a 16-bit length.
        /// </summary>
        private uint sendCodes(UInt16 channel, byte[] barys, bool autoSignIn)
        {
            if (
                autoSignIn 
                && atConnecting
                )
            {
                return UInt32.MaxValue;
            }
            lock (this)
            {
                try
                {
                    if (!this.setupPort(15000, autoSignIn)) return UInt32.MaxValue;
                    if (stream == null) return UInt32.MaxValue;
                    uint sernum = getSerialNumber();
                    // Long frame layout: D5 D5 FF, length high and low, channel, serial low and
                    // high, payload, trailer. The length field is the frame size minus 3. Example:
                    // a 300-byte payload gives a 309-byte frame with length 306 and the trailer at
                    // index 308, which is length + 2.
                    if ((channel & 0x8000) != 0 || barys.Length + 3 >= 250)
                    {
                        byte[] data = new byte[barys.Length + 3 + 3 + 3];
                        data[2] = (byte)(0xFF);
                        data[3] = (byte)((barys.Length + 3 + 3) >> 8);
                        data[4] = (byte)(barys.Length + 3 + 3);
                        data[5] = (byte)(channel);
                        data[6] = (byte)(sernum);
                        data[7] = (byte)(sernum >> 8);
                        Array.Copy(barys, 0, data, 8, barys.Length);
                        agv4CRCCaculate(data, true);
                        lock (stream) { stream.Write(data, 0, data.Length); stream.Flush(); }
                        LastWriteTime = DateTime.Now;
                    }
                    else
                    {
                        // Short frame layout: D5 D5, length, channel, serial low and high,
                        // payload, trailer, with length equal to the frame size minus 3. Example:
                        // a 7-byte payload gives a 14-byte frame with data[2] = 11 and the trailer
                        // at index 13. Only the low byte of channel fits here.
                        byte[] data = new byte[barys.Length + 3 + 1 + 3];
                        data[2] = (byte)(barys.Length + 3 + 1);
                        data[3] = (byte)(channel);
                        data[4] = (byte)(sernum);
                        data[5] = (byte)(sernum >> 8);
                        Array.Copy(barys, 0, data, 6, barys.Length);
                        agv4CRCCaculate(data, true);
                        lock (stream) { stream.Write(data, 0, data.Length); stream.Flush(); }
                        LastWriteTime = DateTime.Now;
                    }
                    return sernum;
                }
                catch (System.Exception)
                {
                    try
                    {
                        this.closeConnection();
                    }
                    catch (System.Exception) { }
                    return UInt32.MaxValue;
                }
            }
        }
        /// <summary>
        /// Sends six zero bytes on channel 0xFF and classifies the reply by the low two bits of its
        /// byte 6: 2 means LOGIN_REQUIRED, 3 means LOGIN_PASSED, anything else PASSED. A failed
        /// connect, no reply within timeout, or a reply shorter than 8 bytes gives FAILED. It also
        /// returns FAILED at once while another connect is in progress.
        /// </summary>
        public TestConnectionResult sendTest(int timeout = 3000)
        {
            byte[] data = new byte[6];
            if (atConnecting)
            {
                return TestConnectionResult.FAILED;
            }
            lock (this)
            {
                data[0] = 0;
                data[1] = 0;
                data[2] = 0;
                data[3] = 0;
                data[4] = 0;
                data[5] = 0;
                if (!this.setupPort(timeout, true)) return TestConnectionResult.FAILED;
                UInt32 serial = this.sendCodes(0xFF, data);
                if (!checkResponse(-1, serial, out byte[] replydata, out DateTime time, timeout)) return TestConnectionResult.FAILED;
                if (replydata.Length < 8) return TestConnectionResult.FAILED;
                if ((replydata[6] & 3) == 2) return TestConnectionResult.LOGIN_REQUIRED;
                if ((replydata[6] & 3) == 3) return TestConnectionResult.LOGIN_PASSED;
                return TestConnectionResult.PASSED;
            }
        }
        // A frame whose trailer is wrong after decoding is dropped (null); event frames fill their
        // last byte with event data and have no trailer.
        private byte[] readDataFromPort(int timeout = 100)
        {
            if (this.stream == null) return null;
            // Resynchronise: while the front is not D5 D5 followed by a length byte other than D5,
            // drop one byte. A length implying a frame over 240 bytes (short form) or 4200 bytes
            // (long form) drops the whole header instead. Example: buffered bytes 00 D5 D5 0B lose
            // the 00, and the next frame then starts at the sync pair.
            while (receivedCount > 2)
            {
                if (receiveBuffers[0] != 0xD5 || receiveBuffers[1] != 0xD5 || receiveBuffers[2] == 0xD5)
                {
                    Array.Copy(receiveBuffers, 1, receiveBuffers, 0, receivedCount - 1);
                    receivedCount -= 1;
                }
                else
                {
                    if (receivedCount > 3 && receiveBuffers[2] != 0xFF)
                    {
                        int len = 0;
                        len = (receiveBuffers[2] & 0xFF) + 3;
                        if (len < 2 || len > 240)
                        {
                            Array.Copy(receiveBuffers, 3, receiveBuffers, 0, receivedCount - 3);
                            receivedCount -= 3;
                            continue;
                        }
                    }
                    if (receivedCount > 5 && receiveBuffers[2] == 0xFF)
                    {
                        int len = 0;
                        len = (receiveBuffers[3] & 0xFF) << 8;
                        len = len + (receiveBuffers[4] & 0xFF);
                        len = len + 3;
                        if (len < 2 || len > 4200)
                        {
                            Array.Copy(receiveBuffers, 5, receiveBuffers, 0, receivedCount - 5);
                            receivedCount -= 5;
                            continue;
                        }
                    }
                    break;
                }
            }
            // check buffer records
            if (receivedCount > 2)
            {
                if (receiveBuffers[0] != 0xD5 || receiveBuffers[1] != 0xD5 || receiveBuffers[2] == 0xD5)
                {
                    Array.Copy(receiveBuffers, 1, receiveBuffers, 0, receivedCount - 1);
                    receivedCount -= 1;
                    return null;
                }
                else
                {
                    if (receivedCount > 3 && receiveBuffers[2] != 0xFF)
                    {
                        int len = 0;
                        len = (receiveBuffers[2] & 0xFF) + 3;
                        if (len < 2 || len > 240)
                        {
                            Array.Copy(receiveBuffers, 3, receiveBuffers, 0, receivedCount - 3);
                            receivedCount -= 3;
                            return null;
                        }
                        if (receivedCount >= len)
                        {
                            byte[] data = new byte[len];
                            Array.Copy(receiveBuffers, 0, data, 0, len);
                            Array.Copy(receiveBuffers, len, receiveBuffers, 0, receivedCount - len);
                            receivedCount -= len;
                            if (!agv4CRCCDecode(data, true) && !isResponse_Event(data)) return null;
                            return data;
                        }
                    }
                    if (receivedCount > 5 && receiveBuffers[2] == 0xFF)
                    {
                        int len = 0;
                        len = receiveBuffers[3] & 0xFF;
                        len = (len << 8) + (receiveBuffers[4] & 0xFF);
                        len = len + 3;
                        if (len < 2 || len > 4200)
                        {
                            Array.Copy(receiveBuffers, 5, receiveBuffers, 0, receivedCount - 5);
                            receivedCount -= 5;
                            return null;
                        }
                        if (receivedCount >= len)
                        {
                            byte[] data = new byte[len];
                            Array.Copy(receiveBuffers, 0, data, 0, len);
                            Array.Copy(receiveBuffers, len, receiveBuffers, 0, receivedCount - len);
                            receivedCount -= len;
                            if (!agv4CRCCDecode(data, true) && !isResponse_Event(data)) return null;
                            return data;
                        }
                    }
                }
            }
            // check read pipe
            DateTime tmout = DateTime.Now.AddMilliseconds(timeout * 20);
            lock (this.stream)
            {
                int nRead = 0;
                int times = 0;
                do
                {
                    try
                    {
                        if (client == null) break;
                        int cnt = client.Available;
                        if (cnt == 0) cnt = (2);
                        if (cnt > (receiveBuffers.Length - receivedCount)) cnt = (receiveBuffers.Length - receivedCount);
                        if (cnt > 0)
                            nRead = stream.Read(receiveBuffers, receivedCount, (cnt));
                        else
                            nRead = 0;
                        if (client == null) break;
                        if (nRead > 0)
                        {
                            receivedCount += nRead;
                            if (client.Available <= 0) break;
                        }
                    }
                    catch (System.Exception) { }
                    times++;
                    if (times >= timeout && tmout <= DateTime.Now) break;
                }
                while (true);
            }
            // extract more packets
            while (receivedCount > 2)
            {
                if (receiveBuffers[0] != 0xD5 || receiveBuffers[1] != 0xD5 || receiveBuffers[2] == 0xD5)
                {
                    Array.Copy(receiveBuffers, 1, receiveBuffers, 0, receivedCount - 1);
                    receivedCount -= 1;
                }
                else
                {
                    if (receivedCount > 3 && receiveBuffers[2] != 0xFF)
                    {
                        int len = 0;
                        len = (receiveBuffers[2] & 0xFF) + 3;
                        if (len < 2 || len > 240)
                        {
                            Array.Copy(receiveBuffers, 3, receiveBuffers, 0, receivedCount - 3);
                            receivedCount -= 3;
                            continue;
                        }
                    }
                    if (receivedCount > 5 && receiveBuffers[2] == 0xFF)
                    {
                        int len = 0;
                        len = (receiveBuffers[3] & 0xFF);
                        len = (len << 8) + (receiveBuffers[4] & 0xFF);
                        len = len + 3;
                        if (len < 2 || len > 4200)
                        {
                            Array.Copy(receiveBuffers, 5, receiveBuffers, 0, receivedCount - 5);
                            receivedCount -= 5;
                            continue;
                        }
                    }
                    break;
                }
            }
            // check buffer records
            if (receivedCount > 2)
            {
                if (receiveBuffers[0] != 0xD5 || receiveBuffers[1] != 0xD5 || receiveBuffers[2] == 0xD5)
                {
                    Array.Copy(receiveBuffers, 1, receiveBuffers, 0, receivedCount - 1);
                    receivedCount -= 1;
                    return null;
                }
                else
                {
                    if (receivedCount > 3 && receiveBuffers[2] != 0xFF)
                    {
                        int len = 0;
                        len = (receiveBuffers[2] & 0xFF) + 3;
                        if (len < 2 || len > 240)
                        {
                            Array.Copy(receiveBuffers, 3, receiveBuffers, 0, receivedCount - 3);
                            receivedCount -= 3;
                            return null;
                        }
                        if (receivedCount >= len)
                        {
                            byte[] data = new byte[len];
                            Array.Copy(receiveBuffers, 0, data, 0, len);
                            Array.Copy(receiveBuffers, len, receiveBuffers, 0, receivedCount - len);
                            receivedCount -= len;
                            if (!agv4CRCCDecode(data, true) && !isResponse_Event(data)) return null;
                            return data;
                        }
                    }
                    if (receivedCount > 5 && receiveBuffers[2] == 0xFF)
                    {
                        int len = 0;
                        len = (receiveBuffers[3] & 0xFF);
                        len = (len << 8) + (receiveBuffers[4] & 0xFF);
                        len = len + 3;
                        if (len < 2 || len > 4200)
                        {
                            Array.Copy(receiveBuffers, 5, receiveBuffers, 0, receivedCount - 5);
                            receivedCount -= 5;
                            return null;
                        }
                        if (receivedCount >= len)
                        {
                            byte[] data = new byte[len];
                            Array.Copy(receiveBuffers, 0, data, 0, len);
                            Array.Copy(receiveBuffers, len, receiveBuffers, 0, receivedCount - len);
                            receivedCount -= len;
                            if (!agv4CRCCDecode(data, true) && !isResponse_Event(data)) return null;
                            return data;
                        }
                    }
                }
            }
            // no message read
            return null;
        }
        /// <summary>
        /// Waits up to timeout ms, and for at least five passes, for the reply frame whose serial
        /// equals serialnumber and whose channel byte equals channel | 0x80; channel -1 accepts any
        /// channel. Each pass scans buffedReplies, then reads one frame from the socket. A frame
        /// that does not match is appended to the buffer so other waiters and the event notifier
        /// can find it. On success the frame leaves the buffer. It returns false at once when
        /// offline, without a stream, or for the failure serial.
        /// </summary>
        public bool checkResponse(int channel, uint serialnumber, out byte[] data, out DateTime time, int timeout = 1000)
        {
            if (this.statusOffline)
            {
                data = null;
                time = DateTime.MinValue;
                return false;
            }
            DateTime tnow = DateTime.Now;
            // DateTime ticks are 100 ns, so there are 10000 ticks per millisecond: timeout 300
            // puts the deadline 3,000,000 ticks ahead.
            long tout = tnow.Ticks + 10000L * timeout;
            int nRead = 0;
            byte[] recvs = null;
            if (this.stream == null || serialnumber == UInt32.MaxValue)
            {
                data = null;
                time = DateTime.MinValue;
                return false;
            }
            // The loop runs while fewer than five passes have run or the deadline has not been
            // reached, so even timeout 0 makes five passes, each ending in a 20 ms sleep.
            for(int looptimes = 0; looptimes < 5 || tnow.Ticks < tout; looptimes++)
            {
                if (this.statusOffline) break;
                lock(this.buffedReplies)
                {
                    recvs = null;
                    try
                    {
                        // nRead is the buffer size at the end of the previous pass, so only
                        // entries added since then are scanned again. If the list has shrunk below
                        // that size, the scan restarts from 0.
                        if (nRead >= this.buffedReplies.Count) nRead = 0;
                        for (int i = nRead; i < this.buffedReplies.Count; i++)
                        {
                            byte[] pk = this.buffedReplies[i];
                            if (!this.isResponse_Event(pk))
                            {
                                DateTime ttpk = RepliesTick[i];
                                uint replySerial = 0;
                                // A long reply has the channel at byte 5 and the serial at bytes
                                // 6-7 little-endian; a short reply has the channel at byte 3 and
                                // the serial at bytes 4-5. Non-event frames too short to carry
                                // these are removed from the buffer, and i is stepped back so the
                                // next entry is not skipped.
                                if (pk[2] == 0xFF)
                                {
                                    if (pk.Length < 8)
                                    {
                                        this.buffedReplies.RemoveAt(i);
                                        this.RepliesTick.RemoveAt(i);
                                        i--;
                                        continue;
                                    }
                                    replySerial = (((uint)pk[7]) << 8);
                                    replySerial |= (pk[6] & 0xFFU);
                                    if ((channel >= 0 && pk[5] != (channel | 0x80)) || replySerial != serialnumber)
                                    {
                                        continue;
                                    }
                                    this.buffedReplies.RemoveAt(i);
                                    this.RepliesTick.RemoveAt(i);
                                    data = pk;
                                    time = ttpk;
                                    return true;
                                }
                                else
                                {
                                    if (pk.Length > 6)
                                    {
                                        replySerial = (((uint)pk[5]) << 8);
                                        replySerial |= (pk[4] & 0xFFU);
                                        if ((channel >= 0 && pk[3] != (channel | 0x80)) || replySerial != serialnumber)
                                        {
                                            continue;
                                        }
                                        this.buffedReplies.RemoveAt(i);
                                        this.RepliesTick.RemoveAt(i);
                                        data = pk;
                                        time = ttpk;
                                        return true;
                                    }
                                    else
                                    {
                                        this.buffedReplies.RemoveAt(i);
                                        this.RepliesTick.RemoveAt(i);
                                        i--;
                                        continue;
                                    }
                                }
                            }
                        }
                        nRead = this.buffedReplies.Count;
                        recvs = readDataFromPort(10);
                    }
                    catch (Exception) { }
                    // A frame just read from the socket is matched the same way, with time set to
                    // now because it has no buffered timestamp. Example: serial 0x0123 on channel
                    // 2 matches a short frame with byte 3 = 0x82, byte 4 = 0x23 and byte 5 = 0x01.
                    if (recvs != null && recvs.Length > 6)
                    {
                        uint replySerial = 0;
                        if (recvs[2] == 0xFF)
                        {
                            replySerial = (((uint)recvs[7]) & 0xFF) << 8;
                            replySerial |= recvs[6] & 0xFFU;
                            if (!isResponse_Event(recvs))
                            {
                                if (channel < 0 || recvs[5] == (channel | 0x80))
                                {
                                    if (replySerial == serialnumber)
                                    {
                                        data = recvs;
                                        time = DateTime.Now;
                                        return true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            replySerial = (((uint)recvs[5]) & 0xFF) << 8;
                            replySerial |= recvs[4] & 0xFFU;
                            if (!isResponse_Event(recvs))
                            {
                                if (channel < 0 || recvs[3] == (channel | 0x80))
                                {
                                    if (replySerial == serialnumber)
                                    {
                                        data = recvs;
                                        time = DateTime.Now;
                                        return true;
                                    }
                                }
                            }
                        }
                        // Unmatched frames, events included, are parked with their arrival time.
                        // Once BufferSize is reached the oldest are dropped, which can also drop
                        // events not yet delivered.
                        buffedReplies.Add(recvs);
                        RepliesTick.Add(DateTime.Now);
                        while (buffedReplies.Count >= BufferSize)
                        {
                            buffedReplies.RemoveAt(0);
                            RepliesTick.RemoveAt(0);
                        }
                    }
                }
                Thread.Sleep(20);
                tnow = DateTime.Now;
            }
            data = null;
            time = DateTime.MinValue;
            return false;
        }
        /// <summary>
        /// Treats a frame as an event when its length byte is 0x0b, byte 6 is 0xff and the top
        /// three bits of byte 3 are 110. Such frames are never taken as replies, and
        /// readDataFromPort passes them on even when their trailer check fails. The check reads
        /// byte 6, so the frame must be at least 7 bytes long.
        /// </summary>
        private bool isResponse_Event(byte[] msg)
        {
            return msg[2] == 0x0b && msg[6] == 0xff && (msg[3] & 0xE0) == 0xC0;
        }
        // notifier
        public void registerNotifyListeners(DALIEventListener enot)
        {
            // Duplicate registrations are ignored; setting eventListenersRenewed makes the next
            // notify pass rebuild its listener snapshot.
            lock (this.eventListeners)
            {
                if (this.eventListeners.Contains(enot)) return;
                this.eventListeners.Add(enot);
                this.eventListenersRenewed = true;
            }
        }
        public void unregisterNotifyListeners(DALIEventListener enot)
        {
            lock (this.eventListeners)
            {
                if (this.eventListeners.Remove(enot))
                {
                    this.eventListenersRenewed = true;
                }
            }
        }
        /// <summary>
        /// Delivers buffered event frames, oldest first, to each registered listener together with
        /// the owner gateway and the frame's arrival time, and removes each frame once it is
        /// delivered. Reply frames are left in place for checkResponse. Events older than 30
        /// minutes are dropped without being delivered. A listener that throws is unregistered, but
        /// it stays in the current snapshot for the rest of this call. All exceptions are
        /// swallowed.
        /// </summary>
        public void eventNotifier_NotifyListeners()
        {
            byte[] recvs = null;
            DateTime bktt = DateTime.MinValue;
            DateTime oldestKept = DateTime.Now.AddMinutes(-30);
            try
            {
                // ipts starts at the buffer size and drops by one per delivered event, which caps
                // how many events one call can deliver.
                int ipts = 1;
                ipts = this.buffedReplies.Count;
                // The snapshot is rebuilt only after a registration change, so listeners are
                // called without holding the eventListeners lock.
                if (this.eventListenersRenewed || this.listeners == null)
                {
                    lock (this.eventListeners)
                    {
                        this.eventListenersRenewed = false;
                        this.listeners = this.eventListeners.ToArray();
                    }
                }
                lock (buffedReplies)
                {
                    for (int i = 0; i < buffedReplies.Count; )
                    {
                        recvs = buffedReplies[i];
                        if (!this.isResponse_Event(recvs))
                        {
                            i++;
                            continue;
                        }
                        bktt = this.RepliesTick[i];
                        if (recvs == null)
                        {
                            buffedReplies.RemoveAt(i);
                            RepliesTick.RemoveAt(i);
                            continue;
                        }
                        else if (bktt.CompareTo(oldestKept) < 0)
                        {
                            buffedReplies.RemoveAt(i);
                            RepliesTick.RemoveAt(i);
                            continue;
                        }
                        if (recvs != null)
                        {
                            foreach (DALIEventListener el in listeners)
                            {
                                try
                                {
                                    el(ownerGateway, recvs, bktt);
                                }
                                catch (Exception rtx)
                                {
                                    rtx.ToString();
                                    unregisterNotifyListeners(el);
                                }
                            }
                        }
                        buffedReplies.RemoveAt(i);
                        RepliesTick.RemoveAt(i);
                        ipts--;
                        if (ipts <= 0) break;
                    }
                    // Trims the buffer from its oldest end while it holds BufferSize or more
                    // frames.
                    while (buffedReplies.Count >= BufferSize)
                    {
                        buffedReplies.RemoveAt(0);
                        RepliesTick.RemoveAt(0);
                    }

                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Makes one short read attempt and parks any frame it reads, reply or event, in
        /// buffedReplies with its arrival time; checkResponse and eventNotifier_NotifyListeners
        /// look for frames there. It sleeps 1 ms when offline and 3 ms when nothing was read, so
        /// calling it back to back does not spin. Exceptions are swallowed.
        /// </summary>
        public void eventNotifier_checkEvents()
        {
            try
            {
                if (this.statusOffline)
                {
                    Thread.Sleep(1);
                    return;
                }
                lock (buffedReplies)
                {
                    // Reading under lock(buffedReplies), the same lock checkResponse holds around
                    // its read, means only one of them works on receiveBuffers and receivedCount
                    // at a time.
                    byte[] recvs = readDataFromPort(0);
                    if (recvs != null)
                    {
                        buffedReplies.Add(recvs);
                        RepliesTick.Add(DateTime.Now);
                        return;
                    }
                }
                Thread.Sleep(3);
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Builds a 7-byte payload: two fixed command bytes, an options byte with the priority in
        /// bits 0-2 and the repeat count in bits 3-5, two zero bytes, then target and command.
        /// Example: priority 2 with repeattimes 1 gives options 0x02 | 0x08 = 0x0A. Returns the
        /// serial for checkResponse, or UInt32.MaxValue on failure.
        /// </summary>
        public UInt32 sendDALI102Command(UInt16 channel, byte DALI102Target, byte DALI102Command, short priorty = 2, short repeattimes = 0)
        {
            byte[] data = new byte[7];
            data[0] = (byte)0x01;
            data[1] = (byte)0x10;
            data[2] = (byte)((priorty & 0x07) | (repeattimes & 0x07) << 3);
            data[3] = (byte)(0x00);
            data[4] = (byte)(0x00);
            data[5] = DALI102Target;
            data[6] = DALI102Command;
            return this.sendCodes(channel, data);
        }
        /// <summary>
        /// Builds a 9-byte payload: two fixed bytes (the second is 1 when twice is set), the
        /// priority in bits 0-2, a flags byte, the DTR0-DTR2 values, then target and command. Flag
        /// bits 0-2 mark DTR0-DTR2 as supplied (value 0 or more), and bits 4-6 ask for them back.
        /// Example: DTR0 = 5 with queryDTR1 gives flags 0x01 | 0x20 = 0x21. An unsupplied -1 is
        /// still written, as 0xFF, but its flag bit stays clear.
        /// </summary>
        public UInt32 sendDALI102CommandWithDTRs(UInt16 channel, byte DALI102Target, byte DALI102Command, bool twice = false, short DTR0 = -1, short DTR1 = -1, short DTR2 = -1, bool queryDTR0 = false, bool queryDTR1 = false, bool queryDTR2 = false, short priorty = 2)
        {
            byte[] data = new byte[9];
            data[0] = (byte)0x20;
            data[1] = (byte)(twice ? 0x01 : 0x00);
            data[2] = (byte)((priorty & 0x07));
            data[3] = (byte)(
                (DTR0 >= 0 ? 0x01 : 0x00) |
                (DTR1 >= 0 ? 0x02 : 0x00) |
                (DTR2 >= 0 ? 0x04 : 0x00));
            data[3] |= (byte)(
                (queryDTR0 ? 0x10 : 0x00) |
                (queryDTR1 ? 0x20 : 0x00) |
                (queryDTR2 ? 0x40 : 0x00));
            data[4] = (byte)(DTR0);
            data[5] = (byte)(DTR1);
            data[6] = (byte)(DTR2);
            data[7] = DALI102Target;
            data[8] = DALI102Command;
            return this.sendCodes(channel, data);
        }
        /// <summary>
        /// Same layout as sendDALI102CommandWithDTRs, with DeviceType inserted before the target
        /// and 0x10 or 0x11 in byte 1 instead of 0x00 or 0x01.
        /// </summary>
        public UInt32 sendDALI102DeviceTypeCommandWithDTRs(UInt16 channel, byte DeviceType, byte DALI102Target, byte DALI102Command, bool twice = false, short DTR0 = -1, short DTR1 = -1, short DTR2 = -1, bool queryDTR0 = false, bool queryDTR1 = false, bool queryDTR2 = false, short priorty = 2)
        {
            byte[] data = new byte[10];
            data[0] = (byte)0x20;
            data[1] = (byte)(twice ? 0x11 : 0x10);
            data[2] = (byte)((priorty & 0x07));
            data[3] = (byte)(
                (DTR0 >= 0 ? 0x01 : 0x00) |
                (DTR1 >= 0 ? 0x02 : 0x00) |
                (DTR2 >= 0 ? 0x04 : 0x00));
            data[3] |= (byte)(
                (queryDTR0 ? 0x10 : 0x00) |
                (queryDTR1 ? 0x20 : 0x00) |
                (queryDTR2 ? 0x40 : 0x00));
            data[4] = (byte)(DTR0);
            data[5] = (byte)(DTR1);
            data[6] = (byte)(DTR2);
            data[7] = DeviceType;
            data[8] = DALI102Target;
            data[9] = DALI102Command;
            return this.sendCodes(channel, data);
        }
        /// <summary>
        /// Same options byte as sendDALI102Command, with a different second fixed byte and the
        /// opcode placed between target and command in place of one of the zero bytes.
        /// </summary>
        public UInt32 sendDALI103Command(UInt16 channel, byte DALI103Target, byte DALI103OpCode, byte DALI103Command, short priorty = 2, short repeattimes = 0)
        {
            byte[] data = new byte[7];
            data[0] = (byte)0x01;
            data[1] = (byte)0x18;
            data[2] = (byte)((priorty & 0x07) | (repeattimes & 0x07) << 3);
            data[3] = (byte)(0x00);
            data[4] = DALI103Target;
            data[5] = DALI103OpCode;
            data[6] = DALI103Command;
            return this.sendCodes(channel, data);
        }
        /// <summary>
        /// Same flag scheme as the DTR variants above, but with 0x30 in byte 0 and the opcode
        /// between target and command, which makes 10 bytes.
        /// </summary>
        public UInt32 sendDALI103CommandWithDTRs(UInt16 channel, byte DALI103Target, byte DALI103OpCode, byte DALI103Command, bool twice = false, short DTR0 = -1, short DTR1 = -1, short DTR2 = -1, bool queryDTR0 = false, bool queryDTR1 = false, bool queryDTR2 = false, short priorty = 2)
        {
            byte[] data = new byte[10];
            data[0] = (byte)0x30;
            data[1] = (byte)(twice ? 0x01 : 0x00);
            data[2] = (byte)((priorty & 0x07));
            data[3] = (byte)(
                (DTR0 >= 0 ? 0x01 : 0x00) |
                (DTR1 >= 0 ? 0x02 : 0x00) |
                (DTR2 >= 0 ? 0x04 : 0x00));
            data[3] |= (byte)(
                (queryDTR0 ? 0x10 : 0x00) |
                (queryDTR1 ? 0x20 : 0x00) |
                (queryDTR2 ? 0x40 : 0x00));
            data[4] = (byte)(DTR0);
            data[5] = (byte)(DTR1);
            data[6] = (byte)(DTR2);
            data[7] = DALI103Target;
            data[8] = DALI103OpCode;
            data[9] = DALI103Command;
            return this.sendCodes(channel, data);
        }
        /// <summary>
        /// Asks for bytes start to end of one memory bank of one target; bank, start and end keep
        /// only their low byte. The whole-bank form below sends 0x80 instead of 0x81 in byte 1 and
        /// zeros for start and end.
        /// </summary>
        public UInt32 sendDALI102ReadBank(UInt16 channel, byte DALI102Target, int bank, int start, int end, short priorty = 2)
        {
            byte[] data = new byte[7];
            data[0] = (byte)0x20;
            data[1] = (byte)0x81;
            data[2] = (byte)((priorty & 0x07) | 0x00);
            data[3] = DALI102Target;
            data[4] = (byte)bank;
            data[5] = (byte)start;
            data[6] = (byte)end;
            return this.sendCodes(channel, data);
        }
        public UInt32 sendDALI102ReadWholeBank(UInt16 channel, byte DALI102Target, int bank, short priorty = 2)
        {
            byte[] data = new byte[7];
            data[0] = (byte)0x20;
            data[1] = (byte)0x80;
            data[2] = (byte)((priorty & 0x07) | 0x00);
            data[3] = DALI102Target;
            data[4] = (byte)bank;
            data[5] = (byte)0x00;
            data[6] = (byte)0x00;
            return this.sendCodes(channel, data);
        }
        /// <summary>
        /// The bank reads below differ from the ones above only in byte 0, which is 0x30 instead of
        /// 0x20.
        /// </summary>
        public UInt32 sendDALI103ReadBank(UInt16 channel, byte DALI102Target, int bank, int start, int end, short priorty = 2)
        {
            byte[] data = new byte[7];
            data[0] = (byte)0x30;
            data[1] = (byte)0x81;
            data[2] = (byte)((priorty & 0x07) | 0x00);
            data[3] = DALI102Target;
            data[4] = (byte)bank;
            data[5] = (byte)start;
            data[6] = (byte)end;
            return this.sendCodes(channel, data);
        }
        public UInt32 sendDALI103ReadWholeBank(UInt16 channel, byte DALI102Target, int bank, short priorty = 2)
        {
            byte[] data = new byte[7];
            data[0] = (byte)0x30;
            data[1] = (byte)0x80;
            data[2] = (byte)((priorty & 0x07) | 0x00);
            data[3] = DALI102Target;
            data[4] = (byte)bank;
            data[5] = (byte)0x00;
            data[6] = (byte)0x00;
            return this.sendCodes(channel, data);
        }

        /// <summary>
        /// Passes the four operand bytes through unchanged, after the same fixed bytes and options
        /// layout as sendDALI102Command.
        /// </summary>
        public UInt32 sendDALI105Command(UInt16 channel, byte Op1, byte Op2, byte Op3, byte Op4, short priorty = 2, short repeattimes = 0)
        {
            byte[] data = new byte[7];
            data[0] = (byte)0x01;
            data[1] = (byte)0x20;
            data[2] = (byte)((priorty & 0x07) | (repeattimes & 0x07) << 3);
            data[3] = Op1;
            data[4] = Op2;
            data[5] = Op3;
            data[6] = Op4;
            return this.sendCodes(channel, data);
        }
        /// <summary>
        /// A two-byte payload with no target; it applies to the whole given channel.
        /// </summary>
        public UInt32 stopAllRunningCommands(UInt16 channel)
        {
            byte[] data = new byte[2];
            data[0] = (byte)0x00;
            data[1] = (byte)0xFF;
            return this.sendCodes(channel, data);
        }
        /// <summary>
        /// Payload: a 7-byte header ending with a target byte, then the list of addresses. A null
        /// or empty list becomes the addresses 0 to 63, giving a 71-byte payload.
        /// </summary>
        public UInt32 sendStart103AutoAddress(UInt16 channel, byte[] addrs)
        {
            byte[] data;
            if (addrs == null || addrs.Length == 0) {
                data = new byte[7 + 64];
            }
            else
            {
                data = new byte[7 + addrs.Length];
            }
            data[0] = (byte)(0x040);
            data[1] = (byte)(0x02);
            data[2] = (byte)(0xF9);
            data[3] = (byte)(0x01);
            data[4] = (byte)(0x00);
            data[5] = (byte)(0xFE);
            data[6] = (byte)(TARGET_INPUT_ALL);
            if (addrs == null || addrs.Length == 0)
            {
                for (int i = 0; i < 64; i++)
                {
                    data[7 + i] = (byte)(i);
                }
            }
            else
            {
                for (int i = 0; i < addrs.Length; i++)
                {
                    data[7 + i] = addrs[i];
                }
            }
            return this.sendCodes(channel, data);
        }
        /// <summary>
        /// Same layout as sendStart103AutoAddress, with different header bytes and TARGET_GEAR_ALL
        /// as the target.
        /// </summary>
        public UInt32 sendStart102AutoAddress(UInt16 channel, byte[] addrs)
        {
            byte[] data;
            if (addrs == null || addrs.Length == 0)
            {
                data = new byte[7 + 64];
            }
            else
            {
                data = new byte[7 + addrs.Length];
            }
            data[0] = (byte)(0x040);
            data[1] = (byte)(0x01);
            data[2] = (byte)(0xFF);
            data[3] = (byte)(0x01);
            data[4] = (byte)(0x00);
            data[5] = (byte)(0xFE);
            data[6] = (byte)(TARGET_GEAR_ALL);
            if (addrs == null || addrs.Length == 0)
            {
                for (int i = 0; i < 64; i++)
                {
                    data[7 + i] = (byte)(i);
                }
            }
            else
            {
                for (int i = 0; i < addrs.Length; i++)
                {
                    data[7 + i] = addrs[i];
                }
            }
            return this.sendCodes(channel, data);
        }
        /// <summary>
        /// Builds exactly the same bytes as sendStart102AutoAddress.
        /// </summary>
        public UInt32 sendStart102AutoAddress_Partial1(UInt16 channel, byte[] addrs)
        {
            byte[] data;
            if (addrs == null || addrs.Length == 0)
            {
                data = new byte[7 + 64];
            }
            else
            {
                data = new byte[7 + addrs.Length];
            }
            data[0] = (byte)(0x040);
            data[1] = (byte)(0x01);
            data[2] = (byte)(0xFF);
            data[3] = (byte)(0x01);
            data[4] = (byte)(0x00);
            data[5] = (byte)(0xFE);
            data[6] = (byte)(TARGET_GEAR_ALL);
            if (addrs == null || addrs.Length == 0)
            {
                for (int i = 0; i < 64; i++)
                {
                    data[7 + i] = (byte)(i);
                }
            }
            else
            {
                for (int i = 0; i < addrs.Length; i++)
                {
                    data[7 + i] = addrs[i];
                }
            }
            return this.sendCodes(channel, data);
        }
        /// <summary>
        /// Same as sendStart102AutoAddress_Partial1, with srcDev in place of the target byte.
        /// </summary>
        public UInt32 sendStart102ManualAddress_Partial1(UInt16 channel, byte srcDev, byte[] addrs)
        {
            byte[] data;
            if (addrs == null || addrs.Length == 0)
            {
                data = new byte[7 + 64];
            }
            else
            {
                data = new byte[7 + addrs.Length];
            }
            data[0] = (byte)(0x040);
            data[1] = (byte)(0x01);
            data[2] = (byte)(0xFF);
            data[3] = (byte)(0x01);
            data[4] = (byte)(0x00);
            data[5] = (byte)(0xFE);
            data[6] = srcDev;
            if (addrs == null || addrs.Length == 0)
            {
                for (int i = 0; i < 64; i++)
                {
                    data[7 + i] = (byte)(i);
                }
            }
            else
            {
                for (int i = 0; i < addrs.Length; i++)
                {
                    data[7 + i] = addrs[i];
                }
            }
            return this.sendCodes(channel, data);
        }
        /// <summary>
        /// Differs from sendStart102AutoAddress only in header byte 2.
        /// </summary>
        public UInt32 sendStart102AutoAddress_Partial2(UInt16 channel, byte[] addrs)
        {
            byte[] data;
            if (addrs == null || addrs.Length == 0)
            {
                data = new byte[7 + 64];
            }
            else
            {
                data = new byte[7 + addrs.Length];
            }
            data[0] = (byte)(0x040);
            data[1] = (byte)(0x01);
            data[2] = (byte)(0xC0);
            data[3] = (byte)(0x01);
            data[4] = (byte)(0x00);
            data[5] = (byte)(0xFE);
            data[6] = (byte)(TARGET_GEAR_ALL);
            if (addrs == null || addrs.Length == 0)
            {
                for (int i = 0; i < 64; i++)
                {
                    data[7 + i] = (byte)(i);
                }
            }
            else
            {
                for (int i = 0; i < addrs.Length; i++)
                {
                    data[7 + i] = addrs[i];
                }
            }
            return this.sendCodes(channel, data);
        }
        /// <summary>
        /// Sends mcds as (target, command) pairs one at a time, waiting up to 1 s for each reply,
        /// and stops at the first pair that gets none; an odd trailing byte is ignored. It then
        /// builds a short reply frame under a fresh serial and parks it in buffedReplies, so the
        /// caller collects the combined result with checkResponse(channel, returned serial). The
        /// whole run holds lock(this), so other sends wait.
        /// </summary>
        public uint sendDALI102MultipleCodes(UInt16 channel, byte[] mcds, short priorty = 2)
        {
            lock (this)
            {
                List<byte> rplys = new List<byte>();
                UInt64 rplysC = 0;
                bool skip = false;
                for (int i = 0; i < mcds.Length >> 1; i++)
                {
                    byte rv = 0;
                    uint srln = sendDALI102Command(channel, mcds[i * 2], mcds[i * 2 + 1], priorty);
                    if (!this.checkResponse(channel, srln, out byte[] replies, out DateTime replyTime, 1000))
                    {
                        skip = true;
                        break;
                    }
                    // A pair counts only when its reply was processed and holds valid data: its
                    // bit is set in rplysC and its byte is stored. Otherwise 0 is stored, so
                    // positions stay aligned with the pairs.
                    AccessReply repl = new AccessReply(replies);
                    if (repl.isSuccessfullyProcessed())
                    {
                        if (repl.isReplyValid(0))
                        {
                            rplysC |= (1UL << i);
                            rv = repl.GetReplyData(0);
                        }
                    }
                    rplys.Add(rv);
                }
                uint sqn = this.getSerialNumber();
                byte[] df;
                // When a reply is missing, the frame is 8 bytes: channel | 0x80, the serial, then
                // ReplyError_BadData in bytes 6-7 little-endian, and no reply data.
                if (skip)
                {
                    df = new byte[8];
                    df[2] = (byte)(8);
                    df[3] = (byte)(channel | 0x80);
                    df[4] = (byte)(sqn);
                    df[5] = (byte)(sqn >> 8);
                    df[6] = (byte)(AccessReply.ReplyError_BadData);
                    df[7] = (byte)(AccessReply.ReplyError_BadData >> 8);
                }
                else
                {
                    // Otherwise bytes 6-7 are 0, bytes 8-9 hold the low 16 bits of the valid-reply
                    // mask, and the reply bytes follow. Example: three pairs where the first and
                    // third reply give rplysC = 0b101, so df[8] = 5, df[9] = 0 and the frame is 13
                    // bytes. The frame never passes through agv4CRCCDecode, so it carries no sync
                    // bytes or trailer.
                    df = new byte[8 + 2 + rplys.Count];
                    df[2] = (byte)(10 + rplys.Count);
                    df[3] = (byte)(channel | 0x80);
                    df[4] = (byte)(sqn);
                    df[5] = (byte)(sqn >> 8);
                    df[6] = (byte)(0x00);
                    df[7] = (byte)(0x00);
                    df[8] = (byte)(rplysC);
                    df[9] = (byte)(rplysC >> 8);
                    for (int i = 0; i < rplys.Count; i++)
                    {
                        df[10 + i] = rplys[i];
                    }
                }
                // Trims both lists to at most 256 entries before adding, a tighter limit than
                // BufferSize.
                lock (buffedReplies)
                {
                    while (buffedReplies.Count > 256)
                    {
                        buffedReplies.RemoveAt(0);
                    }
                    while (RepliesTick.Count > 256)
                    {
                        RepliesTick.RemoveAt(0);
                    }
                    buffedReplies.Add(df);
                    RepliesTick.Add(DateTime.Now);
                }
                return sqn;
            }
        }
        


        public bool supportMivanorAddressing()
        {
            return true;
        }
        public bool supportMivanorSmartEngine()
        {
            return true;
        }
    // PaSS WORD


        public bool isSignInRequired()
        {
            // Sends the two-byte query F0 02 on channel 0xFF and reports bit 1 of reply byte 6. No
            // reply within 300 ms, or a reply under 6 bytes, reads as false.
            byte[] data = new byte[2];
            data[0] = (byte)(0xF0);
            data[1] = (byte)(0x02);
            UInt32 serial = this.sendCodes(0xFF, data);
            if (!checkResponse(-1, serial, out byte[] replydata, out DateTime time, 300))
                return false;
            if (replydata == null || replydata.Length < 6)
                return false;
            return ((replydata[6] & 0x02) != 0);
        }
        /// <summary>
        /// Replays the stored sign-in after setupPort reconnects. Nothing is stored while
        /// autoSignMode is 0, and 2 means a sign-in is already running, so both count as success.
        /// </summary>
        bool resignIn()
        {
            if (autoSignMode == 0) return true;
            if (autoSignMode == 2) return true;
            return this.signIn(this.lastUserName, this.lastPassword);
        }
        /// <summary>
        /// Sends the F0 02 query to learn which scheme the gateway uses, then signs in with
        /// signInV1 when bit 0 of reply byte 7 is 0 and with signInV2 otherwise. On success the
        /// credentials are stored for resignIn and autoSignMode becomes 1. A missing reply or a
        /// failed scheme closes the connection. Its sends pass autoSignIn false, so this works from
        /// inside setupPort.
        /// </summary>
        public bool signIn(String username, String password)
        {
            byte[] data = new byte[2];
            data[0] = (byte)(0xF0);
            data[1] = (byte)(0x02);
            // Marks the sign-in as running: while autoSignMode stays 2, isConnected reports false
            // and resignIn returns at once.
            autoSignMode = 2;
            UInt32 serial = this.sendCodes(0xFF, data, false);
            // Outside cloud mode scrambling is switched off before the reply is read, so the reply
            // and the exchanges after it are plain; in cloud mode it stays on.
            if (connectMode != 1) encryptMode = 0;
            if(!checkResponse(-1, serial, out byte[] replydata, out DateTime time, 300))
            {
                this.closeConnection();
                return false;
            }
            if (replydata == null || replydata.Length <= 7)
                return false;
            if((replydata[7] & 1) == 0)
            {
                if (this.signInV1(username, password))
                {
                    this.autoSignMode = 1;
                    this.lastUserName = username;
                    this.lastPassword = password;
                    return true;
                }
                this.closeConnection();
                return false;
            }
            else
            {
                if (this.signInV2(username, password))
                {
                    this.autoSignMode = 1;
                    this.lastUserName = username;
                    this.lastPassword = password;
                    return true;
                }
                this.closeConnection();
                return false;
            }
        }
        /// <summary>
        /// Sends F0 01 followed by the password as UTF-8, cut or padded with spaces to 16 bytes.
        /// Success is a reply whose bytes 6 and 7 are both 0. Example: "abc" is sent as 61 62 63
        /// followed by thirteen 0x20 bytes.
        /// </summary>
        public bool signInV1(String username, String password)
        {
            byte[] data = new byte[18];
            data[0] = (byte)(0xF0);
            data[1] = (byte)(0x01);
            byte[] pwda = Encoding.UTF8.GetBytes(password);
            for (int i = 0; i < 16; i++)
            {
                if (i < pwda.Length)
                {
                    data[2 + i] = pwda[i];
                }
                else data[2 + i] = 0x20;
            }
            UInt32 serial = this.sendCodes(0xFF, data, false);
            if (!checkResponse(-1, serial, out byte[] replydata, out DateTime time, 300))
                return false;
            if (replydata == null || replydata.Length < 8)
                return false;
            return replydata[6] == 0 && replydata[7] == 0;
        }

        /// <summary>
        /// Challenge-response sign-in in two exchanges. The first sends F0 01 with eight random
        /// bytes and needs a reply of at least 16 bytes with status 0 0; reply bytes 8-15 become
        /// key[0..7]. The second sends F0 01, the user name cut or space-padded to 8 bytes, and 16
        /// bytes derived from the key and the space-padded password. It then reseeds cloudMyKey and
        /// turns scrambling on before waiting for the reply. Success is reply byte 6 = 0 and byte 7
        /// = 1. An empty user name is sent as "admin".
        /// </summary>
        public bool signInV2(String username, String password)
        {
            if (username == null || username == "") username = "admin";
            byte[] unda = Encoding.UTF8.GetBytes(username);
            byte[] key = new byte[16];
            byte[] request = new byte[10];
            randomN.GetBytes(key);
            byte[] oneByte = new byte[1];
            // Any zero byte in key is replaced by a random odd value, so every key byte is
            // nonzero.
            for (int i = 0; i < key.Length; i++) if (key[i] == 0) { randomN.GetBytes(oneByte); key[i] = (byte)(oneByte[0] | 1); }
            request[0] = (byte)(0xF0);
            request[1] = (byte)(0x01);
            for (int i = 0; i < 8; i++) request[2 + i] = key[i + 8];
            UInt32 serial = this.sendCodes(0xFF, request, false);
            if (!checkResponse(-1, serial, out byte[] replydata, out DateTime time, 300))
                return false;
            if (replydata == null || replydata.Length < 16)
                return false;
            if (replydata[6] != 0 || replydata[7] != 0)
                return false;
            // Only key[0], key[4], key[8] and key[12] take part in the derivation below;
            // key[8..15] are the random bytes sent in the first exchange.
            for (int i = 0; i < 8; i++) key[i] = replydata[8 + i];
            byte[] pwda = Encoding.UTF8.GetBytes(password);
            byte[] paddedPassword = new byte[16];
            long[] crc4 = new long[4];
            for (int i = 0; i < 16; i++)
            {
                if (i < pwda.Length)
                {
                    paddedPassword[i] = pwda[i];
                }
                else paddedPassword[i] = 0x20;
            }
            request = new byte[26];
            request[0] = (byte)(0xF0);
            request[1] = (byte)(0x01);
            for (int i = 0; i < 8; i++)
            {
                if (i < unda.Length)
                {
                    request[2 + i] = unda[i];
                }
                else request[2 + i] = 0x20;
            }

            // For each group of four password bytes, each byte is multiplied by one key byte, each
            // product is kept to 16 bits, and the products are shifted and XORed into one value.
            // Example: key byte 2 and password "abcd" give 0xC2, 0xC4, 0xC6, 0xC8, so crc4 =
            // 0xC2C4C6C8.
            for (int i = 0; i < 16; i += 4)
            {
                crc4[i >> 2] = ((key[i] & 0xFF) * (paddedPassword[i] & 0xFF)) & 0xFFFF;
                crc4[i >> 2] = (crc4[i >> 2] << 8) ^ (((key[i] & 0xFF) * (paddedPassword[i + 1] & 0xFF)) & 0xFFFF);
                crc4[i >> 2] = (crc4[i >> 2] << 8) ^ (((key[i] & 0xFF) * (paddedPassword[i + 2] & 0xFF)) & 0xFFFF);
                crc4[i >> 2] = (crc4[i >> 2] << 8) ^ (((key[i] & 0xFF) * (paddedPassword[i + 3] & 0xFF)) & 0xFFFF);
            }
            // C# binds + tighter than ^, so this line is (crc4[0] + crc4[1]) ^ (crc4[2] +
            // crc4[3]). Each of these four lines uses the values already updated by the lines
            // above it.
            crc4[0] = crc4[0] + crc4[1] ^ crc4[2] + crc4[3];
            crc4[1] = (crc4[0] ^ crc4[1]) + (crc4[2] ^ crc4[3]);
            crc4[2] = crc4[0] + crc4[2] ^ crc4[1] + crc4[3];
            crc4[3] = (crc4[0] ^ crc4[2]) + (crc4[1] ^ crc4[3]);
            // Each value is sent big-endian in 4 bytes starting at 10 + 4i; only its low 32 bits
            // are sent.
            for (int i = 0; i < 4; i++)
            {
                request[10 + i * 4] = (byte)(crc4[i] >> 24);
                request[11 + i * 4] = (byte)(crc4[i] >> 16);
                request[12 + i * 4] = (byte)(crc4[i] >> 8);
                request[13 + i * 4] = (byte)(crc4[i]);
            }
            serial = this.sendCodes(0xFF, request, false);
            // The new scrambling state is each sent derived byte times the matching password byte,
            // kept as the low byte of product ^ (product >> 8). It fills cloudMyKey[12..27], so
            // the reply is already unscrambled with bytes 20-27. Example: 0xC2 times 0x61 is
            // 0x4982, giving 0x82 ^ 0x49 = 0xCB.
            for (int i = 0; i < 16; i++)
            {
                int tmp = (request[10 + i] & 0xFF) * (paddedPassword[i] & 0xFF);
                cloudMyKey[12 + i] = (byte)(tmp ^ (tmp >> 8));
            }
            encryptMode = 1;
            if (!checkResponse(-1, serial, out replydata, out time, 300))
                return false;
            if (replydata == null || replydata.Length < 8)
                return false;
            return replydata[6] == 0 && replydata[7] == 1;
        }
        /// <summary>
        /// Sends a message on channel 0: F0 03, the current year (2 bytes), month, day, day of
        /// year, hour, minute and second, then key1. Everything after F0 03 is XORed with a fresh
        /// 16-byte random mask, and expRpl follows in clear. Four running values are computed over
        /// everything after F0 03. The reply must be over 20 bytes long and echo three of these
        /// values in bytes 6-11. Its bytes 12-19, after XOR with products of those values, must
        /// equal the first eight bytes of expRpl.
        /// </summary>
        public bool checkHandshaking(byte[] key1, byte[] expRpl)
        {
            RandomNumberGenerator rnd = RandomNumberGenerator.Create();
            byte[] rndL = new byte[16];
            rnd.GetBytes(rndL);
            DateTime dtm = DateTime.Now;
            List<byte> orgmsg = new List<byte>();
            orgmsg.Add(0xF0);
            orgmsg.Add(0x03);
            orgmsg.Add((byte)(dtm.Year >> 8));
            orgmsg.Add((byte)(dtm.Year));
            orgmsg.Add((byte)(dtm.Month));
            orgmsg.Add((byte)(dtm.Day));
            orgmsg.Add((byte)(dtm.DayOfYear));
            orgmsg.Add((byte)(dtm.Hour));
            orgmsg.Add((byte)(dtm.Minute));
            orgmsg.Add((byte)(dtm.Second));
            orgmsg.AddRange(key1);
            for (int i = 2; i < orgmsg.Count; i++)
            {
                orgmsg[i] = (byte)(orgmsg[i] ^ rndL[(i - 2) % rndL.Length]);
            }
            orgmsg.AddRange(expRpl);
            int xor = 0;
            int add = 0;
            int xr2 = 0;
            int ad2 = 0;
            // In C# + binds tighter than ^, so add becomes (add + byte) ^ 0x55AA and xr2 becomes
            // (xr2 + 0x3495) ^ byte. xor shifts left before each XOR, and ad2 is a plain sum.
            for (int i = 2; i < orgmsg.Count; i++)
            {
                xor = (xor << 1) ^ orgmsg[i];
                add = (add) + orgmsg[i] ^ 0x55AA;
                xr2 = (xr2 + 0x3495 ^ orgmsg[i]);
                ad2 += orgmsg[i];
            }
            // After the loop, xor and xr2 absorb add and ad2, and add is recomputed as xr2 + ad2.
            // Only the low 16 bits of xor, add and xr2 are compared.
            xor ^= add;
            xr2 ^= ad2;
            add = xr2 + ad2;
            UInt32 ser = this.sendCodes(0, orgmsg);
            // rndL is reused here to receive the reply frame.
            if (checkResponse(0, ser, out rndL, out dtm, 1000) && 
                rndL.Length > 20)
            {
                bool v = true;
                v = v && rndL[6] == (byte)xor;
                v = v && rndL[7] == (byte)(xor >> 8);
                v = v && rndL[8] == (byte)(add);
                v = v && rndL[9] == (byte)(add >> 8);
                v = v && rndL[10] == (byte)(xr2);
                v = v && rndL[11] == (byte)(xr2 >> 8);
                // Bytes 12-15 are XORed with ad2 * xr2 and bytes 16-19 with add * xr2, each
                // little-endian, before the comparison with expRpl.
                ad2 *= xr2;
                add *= xr2;
                rndL[12] ^= (byte)(ad2 );
                rndL[13] ^= (byte)(ad2 >> 8);
                rndL[14] ^= (byte)(ad2 >> 16);
                rndL[15] ^= (byte)(ad2 >> 24);
                rndL[16] ^= (byte)(add);
                rndL[17] ^= (byte)(add >> 8);
                rndL[18] ^= (byte)(add >> 16);
                rndL[19] ^= (byte)(add >> 24);
                for (int i = 0; i < expRpl.Length && i < 8; i++)
                {
                    v = v && expRpl[i] == rndL[i + 6 + 6];
                }
                return v;
            }
            return false;
        }
        
    }

}
