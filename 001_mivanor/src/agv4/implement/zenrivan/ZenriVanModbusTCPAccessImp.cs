using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

using mivanor.agv4.dali;
using mivanor.agv4.dali.api;

namespace mivanor.agv4.implement.zenrivan
{
    /// <summary>
    /// A ZenriVan DLC-02 gateway over Modbus TCP (MBAP header, unit UNIT_ID). The gateway frames
    /// (D5 D5 LEN CH SNlo SNhi payload D5, long form D5 D5 FF LEN16hi LEN16lo CH SNlo SNhi payload D5)
    /// travel in holding registers, two bytes a register, high byte first:
    /// - function 16 at REQUEST_REGISTER writes a request: that register holds the frame's byte
    ///   count, the frame follows from the next register; a frame longer than one write goes on in
    ///   further writes at the register where the last one stopped.
    /// - function 03 at REPLY_REGISTER takes the gateway's next reply or event frame: that register
    ///   holds its byte count (0: nothing waiting), the frame follows; the rest of a longer frame is
    ///   read from the registers after it.
    /// A Modbus reply with another transaction id is skipped; an exception reply fails the transfer.
    /// The layer starts online (nothing else sets a ZenriVan gateway online); the link is opened on
    /// the first send and kept.
    /// </summary>
    public class ZenriVanModbusTCPAccessImp : IntermediaAccessLayer, IntermediaDALIControlLayer
    {
        public const ushort REQUEST_REGISTER = 0x1000;
        public const ushort REPLY_REGISTER = 0x2000;
        public const byte UNIT_ID = 1;
        /// <summary>
        /// These are Modbus limits per request: function 16 carries at most 123 registers and
        /// function 03 returns at most 125, so a PDU stays within 253 bytes (125 registers: 1 + 1 +
        /// 250 = 252).
        /// </summary>
        private const int MAX_WRITE_REGISTERS = 123;
        private const int MAX_READ_REGISTERS = 125;

        private MivanorGateway ownerGateway;

        private String ip = "";
        private Int32 port = 502;
        private Int32 ConnectTimeout = 3000;
        private Int32 ModbusTimeout = 1000;

        private TcpClient client = null;
        private NetworkStream stream = null;
        /// <summary>
        /// Wraps from 65535 to 0. Replies are matched on this value.
        /// </summary>
        private ushort transactionID = 0;
        private readonly object modbusLock = new object();

        public DateTime LastWriteTime = DateTime.MinValue;
        private DateTime lastPollTime = DateTime.MinValue;

        /// <summary>
        /// Request numbers run from 1 to 0xFFFF and never reach UInt32.MaxValue, which sendCodes
        /// returns on failure.
        /// </summary>
        uint SerialNumberCount = 0;

        bool statusOffline = false;

        bool autoSignIn = false;
        String lastUserName = "";
        String lastPassword = "";
        RandomNumberGenerator randomN = RandomNumberGenerator.Create();

        /// <summary>
        /// These are parallel lists: entry i of RepliesTick is when entry i of buffedReplies was
        /// kept. Both change together and only under lock (buffedReplies).
        /// </summary>
        List<byte[]> buffedReplies = new List<byte[]>();
        List<DateTime> RepliesTick = new List<DateTime>();
        List<DALIEventListener> eventListeners = new List<DALIEventListener>();
        int BufferSize = 1024;

        public ZenriVanModbusTCPAccessImp(String ip, Int32 port)
        {
            this.ip = ip;
            this.port = port;
        }

        /// <summary>
        /// Gives the next request number in 1..0xFFFF. 0 is skipped, so after 0xFFFF comes 1.
        /// </summary>
        public uint getSerialNumber()
        {
            SerialNumberCount = (SerialNumberCount + 1) & 0xFFFF;
            if (SerialNumberCount == 0) SerialNumberCount = 1;
            return SerialNumberCount;
        }
        public DateTime getLastWriteTime()
        {
            return LastWriteTime;
        }
        public bool isOffline()
        {
            return statusOffline;
        }
        public void setOffline()
        {
            this.closeConnection();
            statusOffline = true;
        }
        public void setOnline()
        {
            statusOffline = false;
        }
        public void setMivanorGateway(MivanorGateway gw)
        {
            this.ownerGateway = gw;
        }
        public void clearBuffers()
        {
            lock (this.buffedReplies)
            {
                this.buffedReplies.Clear();
                this.RepliesTick.Clear();
            }
        }

        // ------------------------------------------------------------------ link

        public void closeConnection()
        {
            // transfer and setupPort call this while holding modbusLock; a C# lock taken again by
            // the thread that holds it does not block.
            lock (modbusLock)
            {
                try
                {
                    if (stream != null) stream.Close();
                    if (client != null) client.Close();
                }
                catch (Exception) { }
                client = null;
                stream = null;
            }
            // Frames kept from the closed link are dropped, including replies a checkResponse
            // still waits for.
            this.clearBuffers();
        }

        public bool isConnected()
        {
            try
            {
                // Connected reflects the last socket operation, so a lost gateway can still read
                // as connected until a transfer fails and closes the link.
                return client != null && client.Client != null && client.Connected;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Opens the link when it is not open and signs in again with the last credentials that
        /// passed. False while offline or when the gateway cannot be reached.
        /// </summary>
        private bool setupPort(int timeout)
        {
            if (this.statusOffline) return false;
            lock (modbusLock)
            {
                if (this.isConnected()) return true;
                // Clears a half-open link and the kept frames before the new attempt.
                this.closeConnection();
                IPAddress sip;
                // Only a literal IP address is accepted; a host name fails here.
                if (!IPAddress.TryParse(ip, out sip)) return false;
                TcpClient c = new TcpClient(sip.AddressFamily);
                try
                {
                    // BeginConnect with a wait gives the connect the time limit that Connect
                    // lacks.
                    IAsyncResult result = c.BeginConnect(sip, port, null, null);
                    if (!result.AsyncWaitHandle.WaitOne(timeout, false))
                    {
                        c.Close();
                        return false;
                    }
                    c.EndConnect(result);
                    // Modbus requests are small; without NoDelay they could be held back by
                    // Nagle's algorithm.
                    c.NoDelay = true;
                    client = c;
                    stream = c.GetStream();
                }
                catch (Exception)
                {
                    c.Close();
                    return false;
                }
                // This runs inside the lock. The sends made by signIn find the link connected, so
                // setupPort does not recurse. signIn clears autoSignIn first, so a failed sign-in
                // here ends automatic sign-in until one passes.
                if (autoSignIn && !this.signIn(lastUserName, lastPassword))
                {
                    this.closeConnection();
                    return false;
                }
                return true;
            }
        }

        // ------------------------------------------------------------------ Modbus TCP

        /// <summary>
        /// One Modbus transaction: sends the PDU and returns the reply PDU of the same transaction id
        /// and function, or null (exception reply, time-out, broken link; the last two close it).
        /// </summary>
        private byte[] transfer(byte[] pdu)
        {
            lock (modbusLock)
            {
                if (stream == null) return null;
                try
                {
                    // The value stays within 16 bits and goes into the header high byte first.
                    ushort tid = ++transactionID;
                    // The MBAP header is transaction id (2), protocol id 0 (bytes 2 and 3 stay
                    // zero), length (2) and unit id, followed by the PDU.
                    byte[] adu = new byte[7 + pdu.Length];
                    adu[0] = (byte)(tid >> 8);
                    adu[1] = (byte)tid;
                    // The length counts the unit id and the PDU, so a 5-byte read request gives 6.
                    adu[4] = (byte)((pdu.Length + 1) >> 8);
                    adu[5] = (byte)(pdu.Length + 1);
                    adu[6] = UNIT_ID;
                    Array.Copy(pdu, 0, adu, 7, pdu.Length);
                    stream.Write(adu, 0, adu.Length);
                    stream.Flush();
                    // One deadline covers the whole transaction, including any stale replies that
                    // are skipped.
                    DateTime until = DateTime.Now.AddMilliseconds(ModbusTimeout);
                    while (true)
                    {
                        byte[] head = readExactly(7, until);
                        int len = head == null ? 0 : (head[4] << 8) | head[5];
                        // The length must cover at least the unit id and function byte and at most
                        // 1 + 253 bytes. Anything else means the stream is out of step, so the
                        // link is closed.
                        byte[] body = (len < 2 || len > 254) ? null : readExactly(len - 1, until);
                        if (body == null)
                        {
                            this.closeConnection();
                            return null;
                        }
                        // A late reply of an earlier transaction, or not Modbus: skipped.
                        if (((head[0] << 8) | head[1]) != tid || head[2] != 0 || head[3] != 0) continue;
                        // function | 0x80 = exception reply
                        if (body[0] != pdu[0]) return null;
                        return body;
                    }
                }
                catch (Exception)
                {
                    this.closeConnection();
                    return null;
                }
            }
        }

        /// <summary>
        /// Reads exactly count bytes, or returns null when the deadline passes or the gateway
        /// closes the link.
        /// </summary>
        private byte[] readExactly(int count, DateTime until)
        {
            byte[] buf = new byte[count];
            int got = 0;
            while (got < count)
            {
                // Each read waits only for what is left of the shared deadline. A Read time-out
                // throws, and transfer then closes the link.
                int left = (int)(until - DateTime.Now).TotalMilliseconds;
                if (left <= 0) return null;
                client.ReceiveTimeout = left;
                int n = stream.Read(buf, got, count - got);
                if (n <= 0) return null;
                got += n;
            }
            return buf;
        }

        /// <summary>Function 16: the frame's byte count and the frame into the request registers.</summary>
        private bool writeFrame(byte[] frame)
        {
            // One count register plus the frame rounded up to whole registers, with the last byte
            // zero-padded: an 11-byte frame takes 1 + 6 = 7 registers.
            int regs = 1 + (frame.Length + 1) / 2;
            byte[] values = new byte[regs * 2];
            values[0] = (byte)(frame.Length >> 8);
            values[1] = (byte)frame.Length;
            Array.Copy(frame, 0, values, 2, frame.Length);
            lock (modbusLock)
            {
                // The lock is held over all chunks so no other frame is written into the request
                // registers between them. A 300-byte frame takes 151 registers: 123 at 0x1000,
                // then 28 at 0x107B.
                for (int at = 0; at < regs; at += MAX_WRITE_REGISTERS)
                {
                    int n = Math.Min(MAX_WRITE_REGISTERS, regs - at);
                    int addr = REQUEST_REGISTER + at;
                    byte[] pdu = new byte[6 + n * 2];
                    pdu[0] = 0x10;
                    pdu[1] = (byte)(addr >> 8);
                    pdu[2] = (byte)addr;
                    pdu[3] = (byte)(n >> 8);
                    pdu[4] = (byte)n;
                    pdu[5] = (byte)(n * 2);
                    Array.Copy(values, at * 2, pdu, 6, n * 2);
                    byte[] r = transfer(pdu);
                    // A write reply echoes the function, start address and count, which is 5
                    // bytes.
                    if (r == null || r.Length < 5) return false;
                }
            }
            return true;
        }

        /// <summary>Function 03: n registers from addr as bytes, or null.</summary>
        private byte[] readRegisters(int addr, int n)
        {
            byte[] r = transfer(new byte[] { 0x03, (byte)(addr >> 8), (byte)addr, (byte)(n >> 8), (byte)n });
            // The byte count field must equal 2 * n.
            if (r == null || r.Length < 2 + n * 2 || r[1] != n * 2) return null;
            byte[] values = new byte[n * 2];
            Array.Copy(r, 2, values, 0, values.Length);
            return values;
        }

        /// <summary>The gateway's next reply or event frame, or null when none waits.</summary>
        private byte[] readFrame()
        {
            lock (modbusLock)
            {
                // Always asks for the full 125 registers, so the count and up to 248 frame bytes
                // come in one transaction.
                byte[] r = readRegisters(REPLY_REGISTER, MAX_READ_REGISTERS);
                if (r == null) return null;
                int len = (r[0] << 8) | r[1];
                // 0 means nothing is waiting; anything under 7 is shorter than the smallest frame.
                if (len < 7) return null;
                byte[] frame = new byte[len];
                int got = Math.Min(len, r.Length - 2);
                Array.Copy(r, 2, frame, 0, got);
                while (got < len)
                {
                    // Frame byte k sits in register REPLY_REGISTER + 1 + k / 2. A 300-byte frame
                    // gives 248 bytes first, then 26 registers from 0x207D.
                    r = readRegisters(REPLY_REGISTER + 1 + got / 2, Math.Min(MAX_READ_REGISTERS, (len - got + 1) / 2));
                    if (r == null) return null;
                    int c = Math.Min(len - got, r.Length);
                    Array.Copy(r, 0, frame, got, c);
                    got += c;
                }
                if (frame[0] != 0xD5 || frame[1] != 0xD5) return null;
                return frame;
            }
        }

        // ------------------------------------------------------------------ frames

        public uint sendCodes(UInt16 channel, List<byte> barys)
        {
            return this.sendCodes(channel, barys.ToArray());
        }
        /// <summary>
        /// Wraps the payload in a gateway frame with a new request number and returns that number.
        /// Returns UInt32.MaxValue when the link cannot be opened or the write fails.
        /// </summary>
        public uint sendCodes(UInt16 channel, byte[] barys)
        {
            lock (modbusLock)
            {
                if (!this.setupPort(ConnectTimeout)) return UInt32.MaxValue;
                uint sernum = getSerialNumber();
                byte[] data;
                // The long form is used when channel bit 15 is set or the payload is 247 bytes or
                // more. Only the low byte of the channel is sent in either form.
                if ((channel & 0x8000) != 0 || barys.Length + 3 >= 250)
                {
                    data = new byte[barys.Length + 9];
                    data[2] = 0xFF;
                    // LEN16 is the payload plus 6: a 247-byte payload gives 253 (0x00FD) in a
                    // 256-byte frame.
                    data[3] = (byte)((barys.Length + 6) >> 8);
                    data[4] = (byte)(barys.Length + 6);
                    data[5] = (byte)(channel);
                    data[6] = (byte)(sernum);
                    data[7] = (byte)(sernum >> 8);
                    Array.Copy(barys, 0, data, 8, barys.Length);
                }
                else
                {
                    data = new byte[barys.Length + 7];
                    // LEN counts the bytes after it: CH, the two serial bytes, the payload and the
                    // trailing D5. The 6-byte test payload gives LEN 10 and a 13-byte frame.
                    data[2] = (byte)(barys.Length + 4);
                    data[3] = (byte)(channel);
                    data[4] = (byte)(sernum);
                    data[5] = (byte)(sernum >> 8);
                    Array.Copy(barys, 0, data, 6, barys.Length);
                }
                data[0] = 0xD5;
                data[1] = 0xD5;
                data[data.Length - 1] = 0xD5;
                if (!writeFrame(data)) return UInt32.MaxValue;
                LastWriteTime = DateTime.Now;
                return sernum;
            }
        }

        private bool isResponse_Event(byte[] msg)
        {
            // Only short frames with LEN 0x0B, CH bits 7 to 5 equal to 110 and 0xFF as the first
            // payload byte count as events. These never match a request.
            return msg.Length > 6 && msg[2] == 0x0b && msg[6] == 0xff && (msg[3] & 0xE0) == 0xC0;
        }

        /// <summary>A reply (CH = channel | 0x80, any channel for -1) carrying the request number.</summary>
        private bool isReplyTo(byte[] pk, int channel, uint serialnumber)
        {
            if (isResponse_Event(pk)) return false;
            // The long form moves CH and the request number two bytes further on.
            int at = pk[2] == 0xFF ? 5 : 3;
            // The frame needs CH, both request number bytes and one byte after them.
            if (pk.Length < at + 4) return false;
            uint replySerial = (uint)(pk[at + 1] | (pk[at + 2] << 8));
            return (channel < 0 || pk[at] == (channel | 0x80)) && replySerial == serialnumber;
        }

        private void keepFrame(byte[] recvs)
        {
            lock (buffedReplies)
            {
                buffedReplies.Add(recvs);
                RepliesTick.Add(DateTime.Now);
                // Bounded: at 1024 frames the oldest are dropped, so at most 1023 stay.
                while (buffedReplies.Count >= BufferSize)
                {
                    buffedReplies.RemoveAt(0);
                    RepliesTick.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// Waits up to timeout ms for the frame answering serialnumber, taking it from the kept
        /// frames or from the gateway. Any other frame read meanwhile is kept. time is when the
        /// frame was read.
        /// </summary>
        public bool checkResponse(int channel, uint serialnumber, out byte[] data, out DateTime time, int timeout = 1000)
        {
            data = null;
            time = DateTime.MinValue;
            // UInt32.MaxValue is the failure value of sendCodes, so a failed send returns at once.
            if (this.statusOffline || serialnumber == UInt32.MaxValue) return false;
            DateTime until = DateTime.Now.AddMilliseconds(timeout);
            do
            {
                lock (buffedReplies)
                {
                    // Kept frames are searched first, because an earlier wait or the event poll
                    // may already have read this reply.
                    for (int i = 0; i < buffedReplies.Count; i++)
                    {
                        if (!isReplyTo(buffedReplies[i], channel, serialnumber)) continue;
                        data = buffedReplies[i];
                        time = RepliesTick[i];
                        buffedReplies.RemoveAt(i);
                        RepliesTick.RemoveAt(i);
                        return true;
                    }
                }
                // The link is closed (a failed transfer closes it), so no more frames can come.
                if (this.stream == null) return false;
                byte[] recvs = readFrame();
                if (recvs == null)
                {
                    // Nothing is waiting; the short pause stops this from polling the gateway
                    // without a break.
                    Thread.Sleep(10);
                    continue;
                }
                if (isReplyTo(recvs, channel, serialnumber))
                {
                    data = recvs;
                    time = DateTime.Now;
                    return true;
                }
                // Events and replies to other requests stay for their own callers and for
                // eventNotifier_NotifyListeners.
                keepFrame(recvs);
            }
            while (DateTime.Now < until);
            return false;
        }

        /// <summary>
        /// The link test frame on CH 0xFF: SUCCESS_WITH_ESTABLISHED when the link was already open,
        /// SUCCESS_WITH_NEW_CONNECTION when this test opened it, FAILED without a reply.
        /// </summary>
        public TestConnectionResult sendTest(int timeout = 600)
        {
            // Taken before setupPort, which would otherwise always make the link look established.
            bool established = this.isConnected();
            if (!this.setupPort(timeout)) return TestConnectionResult.FAILED;
            // Sends a 6-byte zero payload on CH 0xFF; the -1 below accepts a reply on any channel.
            UInt32 serial = this.sendCodes(0xFF, new byte[6]);
            if (!checkResponse(-1, serial, out byte[] replydata, out DateTime time, timeout)) return TestConnectionResult.FAILED;
            if (replydata.Length < 8) return TestConnectionResult.FAILED;
            return established ? TestConnectionResult.SUCCESS_WITH_ESTABLISHED : TestConnectionResult.SUCCESS_WITH_NEW_CONNECTION;
        }

        public UInt32 stopAllRunningCommands(UInt16 channel)
        {
            return this.sendCodes(channel, new byte[] { 0x00, 0xFF });
        }

        public bool supportMivanorAddressing()
        {
            return true;
        }
        public bool supportMivanorSmartEngine()
        {
            return true;
        }

        // ------------------------------------------------------------------ events

        public void registerNotifyListeners(DALIEventListener enot)
        {
            lock (this.eventListeners)
            {
                if (enot == null || this.eventListeners.Contains(enot)) return;
                this.eventListeners.Add(enot);
            }
        }
        public void unregisterNotifyListeners(DALIEventListener enot)
        {
            lock (this.eventListeners)
            {
                this.eventListeners.Remove(enot);
            }
        }

        /// <summary>Hands the kept event frames to the listeners; events older than 30 minutes are dropped.</summary>
        public void eventNotifier_NotifyListeners()
        {
            DALIEventListener[] listeners;
            // Takes a copy, so listeners run without the lock and may register or unregister
            // meanwhile.
            lock (this.eventListeners) listeners = this.eventListeners.ToArray();
            DateTime oldestKept = DateTime.Now.AddMinutes(-30);
            List<byte[]> events = new List<byte[]>();
            List<DateTime> ticks = new List<DateTime>();
            lock (buffedReplies)
            {
                // i advances only past non-events. Every event is taken out, and those older than
                // 30 minutes are dropped without being delivered.
                for (int i = 0; i < buffedReplies.Count;)
                {
                    if (!this.isResponse_Event(buffedReplies[i]))
                    {
                        i++;
                        continue;
                    }
                    if (RepliesTick[i] >= oldestKept)
                    {
                        events.Add(buffedReplies[i]);
                        ticks.Add(RepliesTick[i]);
                    }
                    buffedReplies.RemoveAt(i);
                    RepliesTick.RemoveAt(i);
                }
            }
            for (int i = 0; i < events.Count; i++)
            {
                foreach (DALIEventListener el in listeners)
                {
                    try
                    {
                        el(ownerGateway, events[i], ticks[i]);
                    }
                    catch (Exception)
                    {
                        unregisterNotifyListeners(el);
                    }
                }
            }
        }

        /// <summary>Reads the reply registers for a waiting event frame, at most every 100 ms.</summary>
        public void eventNotifier_checkEvents()
        {
            // Sleeping on the early return keeps a polling loop from spinning.
            if (this.statusOffline || (DateTime.Now - lastPollTime).TotalMilliseconds < 100)
            {
                Thread.Sleep(20);
                return;
            }
            lastPollTime = DateTime.Now;
            byte[] recvs = readFrame();
            if (recvs != null) keepFrame(recvs);
        }

        // ------------------------------------------------------------------ DALI frames

        private static byte dtrFlags(short DTR0, short DTR1, short DTR2, bool queryDTR0, bool queryDTR1, bool queryDTR2)
        {
            // A negative DTR means not set: its flag stays clear and its byte goes as 0xFF. Bits 0
            // to 2 set DTR0 to DTR2 and bits 4 to 6 query them, so DTR0 = 5 with queryDTR1 gives
            // 0x21.
            return (byte)((DTR0 >= 0 ? 0x01 : 0) | (DTR1 >= 0 ? 0x02 : 0) | (DTR2 >= 0 ? 0x04 : 0)
                | (queryDTR0 ? 0x10 : 0) | (queryDTR1 ? 0x20 : 0) | (queryDTR2 ? 0x40 : 0));
        }
        public UInt32 sendDALI102Command(UInt16 channel, byte DALI102Target, byte DALI102Command, short priorty = 2, short repeattimes = 0)
        {
            // The third byte holds the priority in bits 0 to 2 and the repeat count in bits 3 to 5
            // (<< binds tighter than |). Priority 2 with repeat 1 gives 0x0A.
            return this.sendCodes(channel, new byte[] { 0x01, 0x10, (byte)((priorty & 0x07) | (repeattimes & 0x07) << 3), 0x00, 0x00, DALI102Target, DALI102Command });
        }
        public UInt32 sendDALI102CommandWithDTRs(UInt16 channel, byte DALI102Target, byte DALI102Command, bool twice = false, short DTR0 = -1, short DTR1 = -1, short DTR2 = -1, bool queryDTR0 = false, bool queryDTR1 = false, bool queryDTR2 = false, short priorty = 2)
        {
            // In the second byte, bit 0 sends the command twice. The device type form also sets
            // 0x10 and adds a DeviceType byte.
            return this.sendCodes(channel, new byte[] { 0x20, (byte)(twice ? 0x01 : 0x00), (byte)(priorty & 0x07),
                dtrFlags(DTR0, DTR1, DTR2, queryDTR0, queryDTR1, queryDTR2), (byte)DTR0, (byte)DTR1, (byte)DTR2, DALI102Target, DALI102Command });
        }
        public UInt32 sendDALI102DeviceTypeCommandWithDTRs(UInt16 channel, byte DeviceType, byte DALI102Target, byte DALI102Command, bool twice = false, short DTR0 = -1, short DTR1 = -1, short DTR2 = -1, bool queryDTR0 = false, bool queryDTR1 = false, bool queryDTR2 = false, short priorty = 2)
        {
            return this.sendCodes(channel, new byte[] { 0x20, (byte)(twice ? 0x11 : 0x10), (byte)(priorty & 0x07),
                dtrFlags(DTR0, DTR1, DTR2, queryDTR0, queryDTR1, queryDTR2), (byte)DTR0, (byte)DTR1, (byte)DTR2, DeviceType, DALI102Target, DALI102Command });
        }
        public UInt32 sendDALI103Command(UInt16 channel, byte DALI103Target, byte DALI103OpCode, byte DALI103Command, short priorty = 2, short repeattimes = 0)
        {
            return this.sendCodes(channel, new byte[] { 0x01, 0x18, (byte)((priorty & 0x07) | (repeattimes & 0x07) << 3), 0x00, DALI103Target, DALI103OpCode, DALI103Command });
        }
        public UInt32 sendDALI103CommandWithDTRs(UInt16 channel, byte DALI103Target, byte DALI103OpCode, byte DALI103Command, bool twice = false, short DTR0 = -1, short DTR1 = -1, short DTR2 = -1, bool queryDTR0 = false, bool queryDTR1 = false, bool queryDTR2 = false, short priorty = 2)
        {
            return this.sendCodes(channel, new byte[] { 0x30, (byte)(twice ? 0x01 : 0x00), (byte)(priorty & 0x07),
                dtrFlags(DTR0, DTR1, DTR2, queryDTR0, queryDTR1, queryDTR2), (byte)DTR0, (byte)DTR1, (byte)DTR2, DALI103Target, DALI103OpCode, DALI103Command });
        }
        public UInt32 sendDALI102ReadBank(UInt16 channel, byte DALI102Target, int bank, int start, int end, short priorty = 2)
        {
            return this.sendCodes(channel, new byte[] { 0x20, 0x81, (byte)(priorty & 0x07), DALI102Target, (byte)bank, (byte)start, (byte)end });
        }
        public UInt32 sendDALI102ReadWholeBank(UInt16 channel, byte DALI102Target, int bank, short priorty = 2)
        {
            return this.sendCodes(channel, new byte[] { 0x20, 0x80, (byte)(priorty & 0x07), DALI102Target, (byte)bank, 0x00, 0x00 });
        }
        public UInt32 sendDALI103ReadBank(UInt16 channel, byte DALI102Target, int bank, int start, int end, short priorty = 2)
        {
            return this.sendCodes(channel, new byte[] { 0x30, 0x81, (byte)(priorty & 0x07), DALI102Target, (byte)bank, (byte)start, (byte)end });
        }
        public UInt32 sendDALI103ReadWholeBank(UInt16 channel, byte DALI102Target, int bank, short priorty = 2)
        {
            return this.sendCodes(channel, new byte[] { 0x30, 0x80, (byte)(priorty & 0x07), DALI102Target, (byte)bank, 0x00, 0x00 });
        }
        public UInt32 sendDALI105Command(UInt16 channel, byte Op1, byte Op2, byte Op3, byte Op4, short priorty = 2, short repeattimes = 0)
        {
            return this.sendCodes(channel, new byte[] { 0x01, 0x20, (byte)((priorty & 0x07) | (repeattimes & 0x07) << 3), Op1, Op2, Op3, Op4 });
        }

        // ------------------------------------------------------------------ sign-in

        /// <summary>
        /// F0 02 tells whether the gateway takes the V1 (password) or V2 (nonce) sign-in; the
        /// credentials that pass are used again after every reconnect.
        /// </summary>
        public bool signIn(String username, String password)
        {
            // Kept off while signing in, so a reconnect inside this call does not start another
            // sign-in. It stays off when this call fails.
            autoSignIn = false;
            UInt32 serial = this.sendCodes(0xFF, new byte[] { 0xF0, 0x02 });
            if (!checkResponse(-1, serial, out byte[] replydata, out DateTime time, 300)) return false;
            if (replydata == null || replydata.Length <= 7) return false;
            // Bit 0 of reply byte 7 selects the scheme: clear means V1, set means V2.
            bool ok = (replydata[7] & 1) == 0 ? this.signInV1(password) : this.signInV2(username, password);
            if (!ok) return false;
            autoSignIn = true;
            lastUserName = username;
            lastPassword = password;
            return true;
        }

        private static byte[] padded(String text, int n)
        {
            byte[] b = Encoding.UTF8.GetBytes(text ?? "");
            byte[] r = new byte[n];
            // The text is cut or space-padded to exactly n bytes; the cut can split a multi-byte
            // UTF-8 character.
            for (int i = 0; i < n; i++) r[i] = i < b.Length ? b[i] : (byte)0x20;
            return r;
        }

        private bool signInV1(String password)
        {
            byte[] data = new byte[18];
            data[0] = 0xF0;
            data[1] = 0x01;
            Array.Copy(padded(password, 16), 0, data, 2, 16);
            UInt32 serial = this.sendCodes(0xFF, data);
            if (!checkResponse(-1, serial, out byte[] replydata, out DateTime time, 300)) return false;
            // The sign-in is accepted only when reply bytes 6 and 7 are both zero.
            return replydata.Length >= 8 && replydata[6] == 0 && replydata[7] == 0;
        }

        private bool signInV2(String username, String password)
        {
            if (username == null || username == "") username = "admin";
            byte[] key = new byte[16];
            randomN.GetBytes(key);
            byte[] oneByte = new byte[1];
            // Zero key bytes are replaced by a random odd byte, since a zero byte would zero every
            // product it enters below.
            for (int i = 0; i < key.Length; i++) if (key[i] == 0) { randomN.GetBytes(oneByte); key[i] = (byte)(oneByte[0] | 1); }
            byte[] request = new byte[10];
            request[0] = 0xF0;
            request[1] = 0x01;
            // Only key bytes 8 to 15 are sent; bytes 0 to 7 are then taken from the reply.
            Array.Copy(key, 8, request, 2, 8);
            UInt32 serial = this.sendCodes(0xFF, request);
            if (!checkResponse(-1, serial, out byte[] replydata, out DateTime time, 300)) return false;
            if (replydata.Length < 16 || replydata[6] != 0 || replydata[7] != 0) return false;
            Array.Copy(replydata, 8, key, 0, 8);
            byte[] paddedPassword = padded(password, 16);
            long[] crc4 = new long[4];
            // Only key[0], key[4], key[8] and key[12] enter. Each word XORs four 16-bit products,
            // each shifted 8 more bits, which fits in a long (under 2^40).
            for (int i = 0; i < 16; i += 4)
            {
                crc4[i >> 2] = ((key[i] & 0xFF) * (paddedPassword[i] & 0xFF)) & 0xFFFF;
                crc4[i >> 2] = (crc4[i >> 2] << 8) ^ (((key[i] & 0xFF) * (paddedPassword[i + 1] & 0xFF)) & 0xFFFF);
                crc4[i >> 2] = (crc4[i >> 2] << 8) ^ (((key[i] & 0xFF) * (paddedPassword[i + 2] & 0xFF)) & 0xFFFF);
                crc4[i >> 2] = (crc4[i >> 2] << 8) ^ (((key[i] & 0xFF) * (paddedPassword[i + 3] & 0xFF)) & 0xFFFF);
            }
            // + binds tighter than ^, so this is (c0 + c1) ^ (c2 + c3). Each line uses the words
            // already changed above it, so their order matters.
            crc4[0] = crc4[0] + crc4[1] ^ crc4[2] + crc4[3];
            crc4[1] = (crc4[0] ^ crc4[1]) + (crc4[2] ^ crc4[3]);
            crc4[2] = crc4[0] + crc4[2] ^ crc4[1] + crc4[3];
            crc4[3] = (crc4[0] ^ crc4[2]) + (crc4[1] ^ crc4[3]);
            request = new byte[26];
            request[0] = 0xF0;
            request[1] = 0x01;
            Array.Copy(padded(username, 8), 0, request, 2, 8);
            for (int i = 0; i < 4; i++)
            {
                // Only the low 32 bits of each word go out, high byte first.
                request[10 + i * 4] = (byte)(crc4[i] >> 24);
                request[11 + i * 4] = (byte)(crc4[i] >> 16);
                request[12 + i * 4] = (byte)(crc4[i] >> 8);
                request[13 + i * 4] = (byte)(crc4[i]);
            }
            serial = this.sendCodes(0xFF, request);
            if (!checkResponse(-1, serial, out replydata, out time, 300)) return false;
            return replydata.Length >= 8 && replydata[6] == 0 && replydata[7] == 0;
        }
    }
}
