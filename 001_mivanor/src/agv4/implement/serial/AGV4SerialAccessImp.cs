/*
 * Exchanges framed packets with a gateway over a serial port. Each frame is two 0xD5 bytes, a
 * length byte, a channel byte, a 16-bit little-endian serial number, a payload and a 0xD5 trailer.
 * The command builders fill a payload and pass it to sendCodes, which opens the port on demand
 * through setupPort and returns the serial number it stamped. Callers pass that number to
 * checkResponse, which matches it against buffered replies and against new frames parsed by
 * readDataFromPort. Frames that match no waiting call, event frames included, are parked in
 * buffedReplies and RepliesTick under a lock on buffedReplies, where eventNotifier_checkEvents
 * adds polled frames and eventNotifier_NotifyListeners hands event frames to listeners.
 */
using mivanor.agv4.dali;
using mivanor.agv4.dali.api;
using mivanor.agv4.dali.objs;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace mivanor.agv4.implement.serial
{
    public class AGV4SerialAccessImp : IntermediaAccessLayer, IntermediaDALIControlLayer
    {


        #region local process vars

        /// <summary>
        /// Passed as the sender argument to every listener callback in
        /// eventNotifier_NotifyListeners.
        /// </summary>
        private MivanorGateway ownerGateway;
        /// <summary>
        /// Null until setupPort opens it; set back to null by closeConnection or by a failed setup.
        /// </summary>
        private SerialPort sPort;
        string portName = "";

        /// <summary>
        /// Last serial number handed out; getSerialNumber keeps it in the range 1..65535.
        /// </summary>
        private uint SerialNumberCount = 0;

        /// <summary>
        /// Milliseconds, applied as the port's ReadTimeout in setupPort.
        /// </summary>
        int ReadWaitTime = 10;

        /// <summary>
        /// Milliseconds, applied as the port's WriteTimeout in setupPort.
        /// </summary>
        int WriteWaitTime = 20;

        /// <summary>
        /// Holds raw bytes read from the port; bytes 0..receivedCount-1 are valid and a candidate
        /// frame always starts at index 0.
        /// </summary>
        byte[] receiveBuffers = new byte[2048];

        /// <summary>
        /// Count of valid bytes at the start of receiveBuffers; every frame extraction or resync
        /// step shifts the rest down and lowers it.
        /// </summary>
        int receivedCount = 0;

        /// <summary>
        /// Used by signInV2 to generate its 16-byte challenge.
        /// </summary>
        private RandomNumberGenerator randomN = RandomNumberGenerator.Create();

        #region last logined.

        /// <summary>
        /// Saved only after a successful signIn, so that setupPort can sign in again with them
        /// after reopening the port.
        /// </summary>
        string lastUserName = "";
        string lastPassword = "";
        #endregion
        #endregion

        /// <summary>
        /// store returned read data from serial port.
        /// make a room for storing data if the returned data waiting time.
        /// </summary>
        private List<byte[]> buffedReplies = new List<byte[]>();
        /// <summary>
        /// Parallel to buffedReplies: entry i is the time frame i was buffered, so every add or
        /// remove must touch both lists at the same index.
        /// </summary>
        private List<DateTime> RepliesTick = new List<DateTime>();

        /// <summary>
        /// Updated after each successful port write, in setupPort and sendCodes.
        /// </summary>
        public DateTime LastWriteTime = DateTime.MinValue;

        public void clearBuffers()
        {
            // Also discards partly received bytes by zeroing receivedCount; readDataFromPort runs
            // under this same lock in checkResponse and eventNotifier_checkEvents, so this cannot
            // cut into a parse in progress.
            lock (buffedReplies)
            {
                buffedReplies.Clear();
                RepliesTick.Clear();
                receivedCount = 0;
            }
        }

        public DateTime getLastWriteTime()
        {
            return LastWriteTime;
        }

        #region  isOffline
        /// <summary>
        /// Starts true, so setOnline must be called before setupPort will open the port or anything
        /// can be sent.
        /// </summary>
        private bool statusOffline = true;

        public bool isOffline()
        {
            return statusOffline;
        }

        public void setOffline()
        {
            // Closing first means the next send finds no open port, and setupPort then refuses to
            // reopen it while the flag is set.
            closeConnection();
            statusOffline = true;
        }

        public void setOnline()
        {
            statusOffline = false;
        }

        #endregion

        public AGV4SerialAccessImp(string serialPortName)
        {
            this.portName = serialPortName;
        }

        public static string[] listSerialPorts()
        {
            return SerialPort.GetPortNames();
        }

        /// <summary>
        /// Only the name changes here; the next setupPort call opens the port under the new name
        /// because the old one is closed.
        /// </summary>
        public void changePortName(string serialPortName)
        {
            portName = serialPortName;
            closeConnection();
        }

        public void setMivanorGateway(MivanorGateway gw)
        {
            ownerGateway = gw;
        }


        //Close serial interfaces
        public void closeConnection()
        {
            // Shares the lock on this with sendDALI102MultipleCodes, so closing waits for a
            // running batch to finish.
            lock (this)
            {
                if (sPort == null) return;
                if (sPort.IsOpen)
                {
                    sPort.BaseStream.Close();
                }
                sPort.Close();
                sPort.Dispose();
                sPort = null;
            }
        }

        /// <summary>
        /// Any exception while checking the port is reported as not connected.
        /// </summary>
        public bool isConnected()
        {
            try
            {
                if (sPort == null) return false;
                return sPort.IsOpen;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the two 0xD5 header bytes and then the byte at index length+2, where the length
        /// is data[2]. With crctype true that byte is just the 0xD5 trailer. Otherwise it is the
        /// XOR of a running XOR and a running sum over bytes 2..length+1; for data[2]=3, data[3]=1,
        /// data[4]=2 the XOR is 3^1^2=0 and the sum is 6, so data[5]=6.
        /// </summary>
        private void agv4CRCCaculate(byte[] data, bool crctype)
        {
            data[0] = 0xD5;
            data[1] = 0xD5;
            if (crctype)
            {
                data[data[2] + 2] = 0xD5;
                return;
            }
            byte cxor = (byte)0x00;
            byte csum = (byte)0x00;
            for (ushort i = 0; i < data[2]; i++)
            {
                cxor ^= data[i + 2];
                csum += data[i + 2];
            }
            data[data[2] + 2] = (byte)((cxor ^ csum));
        }

        /// <summary>
        /// Returns true when a usable open port exists. It reuses an open port and disposes a
        /// closed one before building a new one, and on any exception leaves sPort null and returns
        /// false.
        /// </summary>
        private bool setupPort()
        {
            // While offline nothing is opened, so every send returns uint.MaxValue.
            if (statusOffline) return false;
            if (sPort != null && sPort.IsOpen) return true;
            if (sPort != null) {
                sPort.Dispose();

            }
            sPort = null;


            try
            {
                // Eight 0xDA bytes are written right after opening, before any framed packet.
                byte[] wbys = new byte[8];
                wbys[0] = (byte)0xDA; wbys[1] = (byte)0xDA; wbys[2] = (byte)0xDA; wbys[3] = (byte)0xDA;
                wbys[4] = (byte)0xDA; wbys[5] = (byte)0xDA; wbys[6] = (byte)0xDA; wbys[7] = (byte)0xDA;
                sPort = new SerialPort();

                sPort.PortName = portName;
                sPort.BaudRate = 256000;

                sPort.Parity = Parity.None;
                sPort.DataBits = 8;
                sPort.StopBits = StopBits.One;
                sPort.Handshake = Handshake.None;
                // The short timeouts keep reads and writes from blocking long; readDataFromPort
                // reads only the bytes already reported as available.
                sPort.ReadTimeout = ReadWaitTime;
                sPort.WriteTimeout = WriteWaitTime;
                // 100 KB of driver-side buffering, far larger than the 2048-byte receiveBuffers
                // that readDataFromPort copies into.
                sPort.ReadBufferSize = 1024 * 100;
                sPort.Open();
                sPort.Write(wbys, 0, wbys.Length);
                LastWriteTime = DateTime.Now;

                // sPort is already open at this point, so the sendCodes calls inside signIn find
                // the port open and return early from setupPort without recursing. A failed
                // re-sign-in clears autoSignIn, so later reopenings do not retry it.
                if (autoSignIn)
                {
                    if (!signIn(lastUserName, lastPassword))
                        autoSignIn = false;
                }
            }
            catch (Exception e)
            {
                sPort = null;
                return false;
            }

            return true;
        }

        private void SPORTErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
        }

        private void SPORTPinChanged(object sender, SerialPinChangedEventArgs e)
        {
        }

        /// <summary>
        /// Wraps at 16 bits and skips zero: after 65535 the masked value is 0, which is bumped to
        /// 1. The result therefore never equals the uint.MaxValue error value that sendCodes
        /// returns.
        /// </summary>
        public uint getSerialNumber()
        {
            SerialNumberCount = ((SerialNumberCount + 1) & 0xFFFF);
            if (SerialNumberCount == 0) SerialNumberCount = 1;
            return SerialNumberCount;
        }

        public uint sendCodes(ushort channel, List<byte> barys)
        {
            // Copies the list to an array and sends it through the array overload.
            return sendCodes(channel, barys.ToArray());
        }

        /// <summary>
        /// Returns the serial number stamped into the frame, which a caller then passes to
        /// checkResponse, or uint.MaxValue when the port cannot be set up, the payload is too long
        /// or the write throws.
        /// </summary>
        public uint sendCodes(ushort channel, byte[] barys)
        {
            try
            {
                if (!setupPort()) return uint.MaxValue;
                // Payloads of 250 bytes or more are refused, which keeps the length byte at
                // wins[2] within a byte.
                if (barys.Length + 5 >= 255)
                {
                    return uint.MaxValue;
                }
                if (sPort != null)
                {
                    uint scn = getSerialNumber();
                    // Frame layout: header(2) + length(1) + channel(1) + serial(2) + payload +
                    // trailer(1), hence payload+7 bytes.
                    byte[] wins = new byte[barys.Length + 7];
                    wins[0] = 0xD5; wins[1] = 0xD5;
                    // The length byte counts channel, serial, payload and trailer; for the
                    // six-byte payload of sendTest it is 10 and the frame is 13 bytes with the
                    // trailer at index 12.
                    wins[2] = (byte)(barys.Length + 4);
                    wins[3] = (byte)channel;

                    // Low byte first; checkResponse rebuilds the number from bytes 4 and 5 in the
                    // same order.
                    wins[4] = (byte)(scn);
                    wins[5] = (byte)(scn >> 8);
                    Array.Copy(barys, 0, wins, 6, barys.Length);
                    wins[barys.Length + 6] = 0xD5;
                    // With crctype true this rewrites the header and the trailer at index
                    // wins[2]+2, which is the same index as barys.Length+6, so no checksum is
                    // computed for sent frames.
                    agv4CRCCaculate(wins, true);
                    // Locking on the port object serializes this write with the read in
                    // readDataFromPort.
                    lock (sPort)
                    {
                        sPort.Write(wins, 0, wins.Length);
                    }
                    LastWriteTime = DateTime.Now;
                    return scn;
                }

            }
            catch (Exception e)
            {
            }
            return uint.MaxValue;
        }

        /// <summary>
        /// Sends a six-byte zero payload on channel 0xFF and waits up to timeout milliseconds for
        /// the reply on any channel.
        /// </summary>
        public TestConnectionResult sendTest(int timeout = 300)
        {
            byte[] barray = new byte[6] {
                0x00, 0x00, 0x00, (byte)0x00 , (byte)0x00 , (byte)0x00 ,
            };
            uint serial1 = sendCodes(0xFF, barray);
            if (!checkResponse(-1, serial1, out byte[] data, out DateTime sentime, timeout))
            {
                return TestConnectionResult.FAILED;
            }
            // The status bits are read from byte 6, so shorter replies count as failure.
            if (data.Length < 8)
            {
                return TestConnectionResult.FAILED;
            }
            // The low two bits of byte 6 select the result: 2 means login required, 3 means logged
            // in, and 0 or 1 fall through to PASSED.
            if ((data[6] & 0x3) == 0x2)
            {
                return TestConnectionResult.LOGIN_REQUIRED;
            }
            if ((data[6] & 0x3) == 0x3)
            {
                return TestConnectionResult.LOGIN_PASSED;
            }
            return TestConnectionResult.PASSED;
        }


        /// <summary>
        /// Set only after a successful signIn; when true, setupPort signs in again with
        /// lastUserName and lastPassword after opening the port.
        /// </summary>
        private bool autoSignIn = false;

        /// <summary>
        /// Returns one complete frame or null. It first tries to extract a frame from bytes already
        /// buffered, then waits for port data, reads what is available into receiveBuffers and
        /// tries again. A null result can simply mean a partial frame is still pending or some
        /// bytes were discarded during resync.
        /// </summary>
        private byte[] readDataFromPort(int timeout = 100)
        {

            if (sPort == null) return null;

            // Resync: the buffer start is dropped one byte at a time until it reads D5 D5 followed
            // by a non-0xD5 length byte.
            while (receivedCount > 2)
            {
                // check if first two bytes received all 0xd5...
                if (receiveBuffers[0] != 0xd5 || receiveBuffers[1] != 0xd5 || receiveBuffers[2] == 0xd5)
                {
                    Array.Copy(receiveBuffers, 1, receiveBuffers, 0, receivedCount - 1);
                    receivedCount--;
                }
                else if (receivedCount > 3)
                {
                    // The total frame length is the length byte plus the three header bytes; a
                    // length byte of 0x10 gives a 19-byte frame.
                    int lenCount = ((receiveBuffers[2] & 0xff) + 3);
                    // A frame longer than 240 bytes is dropped by discarding its three header
                    // bytes, and scanning resumes at what follows.
                    if (lenCount < 2 || lenCount > 240)
                    {
                        // the length is less than 2 or over 240.
                        Array.Copy(receiveBuffers, 3, receiveBuffers, 0, receivedCount - 3);
                        receivedCount -= 3;
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    break;
                }
            }
            // If a whole frame is already buffered it is returned here without touching the port.
            if (receivedCount > 2)
            {
                if (receiveBuffers[0] != 0xd5 || receiveBuffers[1] != 0xd5 || receiveBuffers[2] == 0xd5)
                {
                    Array.Copy(receiveBuffers, 1, receiveBuffers, 0, receivedCount - 1);
                    receivedCount--;
                    return null;
                }
                else if (receivedCount > 3)
                {
                    int lenCount = ((receiveBuffers[2] & 0xff) + 3);
                    if (lenCount < 2 || lenCount > 240)
                    {
                        // the length is less than 2 or over 240.
                        Array.Copy(receiveBuffers, 3, receiveBuffers, 0, receivedCount - 3);
                        receivedCount -= 3;
                        return null;
                    }
                    else
                    {
                        // Only once all lenCount bytes are present is the frame copied out and the
                        // remaining bytes shifted to index 0.
                        if (receivedCount >= lenCount)
                        {
                            // packed buffered is ok.
                            byte[] backBuffer = new byte[lenCount];
                            Array.Copy(receiveBuffers, 0, backBuffer, 0, lenCount);

                            Array.Copy(receiveBuffers, lenCount, receiveBuffers, 0, receivedCount - lenCount);
                            receivedCount -= lenCount;

                            return backBuffer;
                        }
                    }
                }
            }

            // Each pass sleeps a TimeSpan of 50 ticks, so timeout counts polling passes rather
            // than milliseconds.
            for (int i = 0; i < timeout; i++)
            {
                if (sPort.BytesToRead != 0) break;
                Thread.Sleep(new TimeSpan(50));
            }


            // With timeout 0 and no data, this returns at once without taking the port lock, which
            // keeps eventNotifier_checkEvents from blocking.
            if (sPort.BytesToRead == 0 && timeout == 0) return null;
            int  readThisTurn;
            lock (sPort)
            {
                try
                {
                    int sz = sPort.BytesToRead;
                    // The read is capped at the free space left in the 2048-byte buffer, so
                    // surplus bytes stay in the driver for a later call.
                    if (sz > receiveBuffers.Length - receivedCount)
                        sz = receiveBuffers.Length - receivedCount;
                    if (sz > 0)
                        readThisTurn = sPort.Read(receiveBuffers, receivedCount, sz);
                    else
                        readThisTurn = 0;
                }
                catch (Exception e)
                {
                    readThisTurn = 0;
                }
            }
            // The same resync and extraction as above is repeated on the newly grown buffer.
            receivedCount += readThisTurn;
            while (receivedCount > 2)
            {
                if (receiveBuffers[0] != 0xd5 || receiveBuffers[1] != 0xd5 || receiveBuffers[2] == 0xd5)
                {
                    Array.Copy(receiveBuffers, 1, receiveBuffers, 0, receivedCount - 1);
                    receivedCount--;
                }
                else if (receivedCount > 3)
                {

                    int lenCount = ((receiveBuffers[2] & 0xff) + 3);
                    if (lenCount < 2 || lenCount > 240)
                    {
                        // the length is less than 2 or over 240.
                        Array.Copy(receiveBuffers, 3, receiveBuffers, 0, receivedCount - 3);
                        receivedCount -= 3;
                    }
                    else
                    {
                        // packed buffered is ok.
                        break;
                    }
                }
                else
                {
                    break;
                }
            }
            if (receivedCount > 2)
            {
                // check if first two bytes received all 0xd5...
                if (receiveBuffers[0] != 0xd5 || receiveBuffers[1] != 0xd5 || receiveBuffers[2] == 0xd5)
                {
                    Array.Copy(receiveBuffers, 1, receiveBuffers, 0, receivedCount - 1);
                    receivedCount--;
                    return null;
                }
                else if (receivedCount > 3)
                {
                    int lenCount = ((receiveBuffers[2] & 0xff) + 3);
                    if (lenCount < 2 || lenCount > 240)
                    {
                        // the length is less than 2 or over 240.
                        Array.Copy(receiveBuffers, 3, receiveBuffers, 0, receivedCount - 3);
                        receivedCount -= 3;
                        return null;
                    }
                    else
                    {
                        if (receivedCount >= lenCount)
                        {
                            // packed buffered is ok.
                            byte[] backBuffer = new byte[lenCount];
                            Array.Copy(receiveBuffers, 0, backBuffer, 0, lenCount);

                            Array.Copy(receiveBuffers, lenCount, receiveBuffers, 0, receivedCount - lenCount);
                            receivedCount -= lenCount;

                            return backBuffer;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the reply whose serial number matches serialnumber, and whose channel byte equals
        /// channel|0x80 when channel is 0 or more (-1 accepts any channel). It returns the frame
        /// and its receive time. Buffered frames are searched first, then new frames are read from
        /// the port; each non-matching frame read is buffered for other callers and the event
        /// notifier.
        /// </summary>
        public bool checkResponse(int channel, uint serialnumber, out byte[] data, out DateTime time, int timeout = 1000)
        {
            if (statusOffline)
            {
                data = null;
                time = DateTime.MinValue;
                return false;
            }
            // Deadline in ticks: 10,000 ticks per millisecond, so 300 ms is 3,000,000 ticks.
            long etick = DateTime.Now.Ticks + 10000L * timeout;
            int procindex = 0;
            byte[] dr = null;
            // uint.MaxValue is the send-failure value from sendCodes, so a failed send fails here
            // without waiting.
            if (sPort == null || serialnumber == uint.MaxValue)
            {
                data = null;
                time = DateTime.MinValue;
                return false;
            }
            // Runs at least five passes even if the deadline has already passed, then keeps going
            // until the deadline.
            for (int j = 0; j < 5 || DateTime.Now.Ticks < etick; j++)
            {
                lock (buffedReplies)
                {
                    dr = null;
                    try
                    {
                        // exam old messages.
                        if (procindex >= buffedReplies.Count)
                            procindex = 0;
                        // procindex marks where the previous pass stopped, so each pass checks
                        // only entries buffered since then; it resets to 0 when removals leave it
                        // beyond the list end.
                        for (int i = procindex; i < buffedReplies.Count; i++)
                        {
                            byte[] et = buffedReplies[i];
                            if (isResponse_Event(et)) continue;
                            DateTime tk = RepliesTick[i];
                            uint replySerial;
                            // Event frames are skipped above, so only response frames are matched
                            // by channel and serial number.
                            replySerial = ((((uint)et[5]) << 8) & 0xFF00) | ((uint)et[4]);
                            if (channel >= 0 && et[3] != (channel | 0x80))
                                continue;
                            if (replySerial != serialnumber)
                                continue;

                            // A matched reply is removed so that no other waiting call or the
                            // notifier sees it again.
                            buffedReplies.RemoveAt(i);
                            RepliesTick.RemoveAt(i);

                            data = et;
                            time = tk;
                            return true;
                        }
                        // Each read waits only 10 polling passes, so the loop rechecks the buffer
                        // often while the deadline runs.
                        procindex = buffedReplies.Count;
                        // new messages.
                        dr = readDataFromPort(10);
                    }
                    catch (Exception e)
                    {
                    }
                    // Frames of six bytes or fewer carry no full serial number and are dropped
                    // without being buffered.
                    if ((dr != null) && dr.Length > 6)
                    {
                        uint replySerial;
                        replySerial = ((((uint)dr[5]) << 8) & 0xFF00) | ((uint)dr[4]);
                        // Event frames never satisfy the wait and go straight into the buffer for
                        // eventNotifier_NotifyListeners.
                        if (!isResponse_Event(dr))
                            if (channel >= 0 && dr[3] != (channel | 0x80))
                            {
                            }
                            else if (replySerial != serialnumber)
                            {
                            }
                            else
                            {
                                data = dr;
                                time = DateTime.Now;
                                return true;
                            }
                        // Non-matching frames are kept for other callers; the oldest entries are
                        // dropped once the list reaches BufferSize, leaving 1023.
                        buffedReplies.Add(dr);
                        RepliesTick.Add(DateTime.Now);
                        while (buffedReplies.Count >= BufferSize)
                        {
                            buffedReplies.RemoveAt(0);
                            RepliesTick.RemoveAt(0);
                        }
                    }
                }
            }
            data = null;
            time = DateTime.MinValue;
            return false;
        }


        /// <summary>
        /// Recognizes an event frame: length byte 0x0B (a 14-byte frame), 0xFF at byte 6 and a
        /// channel byte in 0xC0..0xDF. For example channel 0xC3 &amp; 0xE0 is 0xC0.
        /// </summary>
        private bool isResponse_Event(byte[] msg)
        {
            return ((msg[2] == 0x0B) && msg[6] == (byte)0xFF && ((msg[3] & 0xE0) == 0xC0));
        }

        /// <summary>
        /// Set whenever the listener list changes, so the next notification rebuilds the listeners
        /// snapshot.
        /// </summary>
        private bool eventListenersRenewed = false;
        /// <summary>
        /// Array copy of eventListeners used during delivery, so callbacks that register or
        /// unregister do not change the collection being iterated.
        /// </summary>
        private DALIEventListener[] listeners = null;
        List<DALIEventListener> eventListeners = new List<DALIEventListener>();

        /// <summary>
        /// Cap on buffered frames used by checkResponse and eventNotifier_NotifyListeners.
        /// </summary>
        private int BufferSize = 1024;

        /// <summary>
        /// Adding the same listener twice has no effect.
        /// </summary>
        public void registerNotifyListeners(DALIEventListener enot)
        {
            lock (eventListeners)
            {
                if (eventListeners.Contains(enot)) return;
                eventListeners.Add(enot);
                eventListenersRenewed = true;
            }
        }

        /// <summary>
        /// The snapshot is marked stale only if the listener was actually present.
        /// </summary>
        public void unregisterNotifyListeners(DALIEventListener enot)
        {
            lock (eventListeners)
            {
                if (eventListeners.Remove(enot))
                    eventListenersRenewed = true;
            }
        }

        /// <summary>
        /// Delivers buffered event frames, oldest first, to every listener in the snapshot,
        /// removing each event after delivery. Non-event frames are passed over and left for
        /// checkResponse. Callbacks run while the buffedReplies lock is held, so threads in
        /// checkResponse or eventNotifier_checkEvents wait until they return.
        /// </summary>
        public void eventNotifier_NotifyListeners()
        {
            byte[] notifyevt;
            DateTime oldestTime;

            // Events buffered more than 30 minutes ago are discarded without delivery.
            oldestTime = DateTime.Now.AddMinutes(-30);
            try
            {
                int maxcount = 1;
                // The event count per call is limited to the list size read here, before the lock;
                // with an empty list the loop exits at its first check.
                maxcount = buffedReplies.Count;
                {
                    if (eventListenersRenewed || listeners == null)
                    {
                        lock (eventListeners) { 
                            eventListenersRenewed = false;
                            listeners = eventListeners.ToArray();
                        }
                    }
                    lock (buffedReplies)
                    {
                        for (int bi = 0; ;)
                        {
                            if (bi >= buffedReplies.Count) break;
                            notifyevt = buffedReplies[bi];
                            // Only the event index advances past non-event entries; removals keep
                            // bi in place because the next entry slides into it.
                            if (!isResponse_Event(notifyevt)) { bi++;continue; }
                            if (buffedReplies[bi] == null)
                            {
                                buffedReplies.RemoveAt(bi);
                                RepliesTick.RemoveAt(bi);
                                continue;
                            }
                            DateTime acT = RepliesTick[bi];
                             if (acT.CompareTo(oldestTime) < 0)
                            {
                                buffedReplies.RemoveAt(bi);
                                RepliesTick.RemoveAt(bi);
                                continue;
                            }


                            if (notifyevt != null)
                                foreach (var ev in listeners)
                                {
                                    try
                                    {
                                        ev(ownerGateway, notifyevt, acT);
                                    }
                                    catch (Exception e)
                                    {
                                        e.ToString();
                                        // A listener that throws is removed from eventListeners,
                                        // which marks the snapshot stale for the next call; it may
                                        // still get the rest of this call's events from the
                                        // current snapshot.
                                        unregisterNotifyListeners(ev);
                                    }
                                }
                            buffedReplies.RemoveAt(bi);
                            RepliesTick.RemoveAt(bi);

                            maxcount--;
                            if (maxcount <= 0) break;
                        }
                        while (buffedReplies.Count >= BufferSize)
                        {

                            buffedReplies.RemoveAt(0);
                            RepliesTick.RemoveAt(0);
                        }
                    }
                }

            }
            catch (Exception e)
            {
            }

        }
        /// <summary>
        /// Each call does one non-waiting poll. Any complete frame, response or event, is appended
        /// to the buffer and the call returns at once, so calling it in a loop drains queued frames
        /// without pausing. When offline or when nothing is ready it sleeps 1 ms.
        /// </summary>
        public void eventNotifier_checkEvents()
        {
            try
            {
                if (statusOffline)
                {
                    Thread.Sleep(1);
                    return;
                }
                lock (buffedReplies)
                {
                    // Timeout 0 means readDataFromPort returns at once when the port has no data.
                    byte[] dr = readDataFromPort(0);
                    if (dr != null)
                    {
                        buffedReplies.Add(dr);
                        RepliesTick.Add(DateTime.Now);
                        return;
                    }
                }
                Thread.Sleep(1);
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Builds a seven-byte payload: two fixed bytes, a control byte, two zero bytes, target and
        /// command.
        /// </summary>
        public uint sendDALI102Command(ushort channel, byte DALI102Target, byte DALI102Command, short priorty = 2, short repeattimes = 0)
        {
            byte[] c = new byte[7];
            c[0] = 1;
            c[1] = 0x010;
            // Priority occupies bits 0-2 and repeat count bits 3-5; priority 2 with repeattimes 1
            // gives 0x0A, and larger values are masked to three bits.
            c[2]
                = (byte)((priorty & 0x07) | ((repeattimes & 0x07) << 3));
            c[3] = 0;
            c[4] = 0;
            c[5] = DALI102Target;
            c[6] = DALI102Command;
            return sendCodes(channel, c);
        }

        /// <summary>
        /// Payload with DTR preset and query flags; twice sets bit 0 of byte 1.
        /// </summary>
        public uint sendDALI102CommandWithDTRs(ushort channel, byte DALI102Target, byte DALI102Command, bool twice = false,
            short DTR0 = -1, short DTR1 = -1, short DTR2 = -1, bool queryDTR0 = false, bool queryDTR1 = false, bool queryDTR2 = false,
            short priorty = 2)
        {
            byte[] c = new byte[9];
            c[0] = 0x20;
            c[1] = (byte)(((twice) ? 1 : 0) | 0);
            c[2]
                = (byte)(priorty & 0x07);
            // Bits 0-2 mark which DTR values are sent, bits 4-6 which are queried; DTR0=5, DTR2=0
            // and queryDTR1 give 0x01|0x04|0x20 = 0x25.
            c[3] = (byte)((DTR0 >= 0 ? 1 : 0) | (DTR1 >= 0 ? 2 : 0) | (DTR2 >= 0 ? 4 : 0)
                | (queryDTR0 ? 1 << 4 : 0) | (queryDTR1 ? 1 << 5 : 0) | (queryDTR2 ? 1 << 6 : 0));
            // An unused DTR of -1 still fills its byte as 0xFF, and its flag bit stays clear.
            c[4] = (byte)DTR0;
            c[5] = (byte)DTR1;
            c[6] = (byte)DTR2;
            c[7] = DALI102Target;
            c[8] = DALI102Command; return sendCodes(channel, c);
        }

        /// <summary>
        /// Like sendDALI102CommandWithDTRs but ten bytes long, with the device type inserted before
        /// target and command.
        /// </summary>
        public uint sendDALI102DeviceTypeCommandWithDTRs(ushort channel, byte DeviceType, byte DALI102Target, byte DALI102Command, bool twice = false,
            short DTR0 = -1, short DTR1 = -1, short DTR2 = -1, bool queryDTR0 = false, bool queryDTR1 = false, bool queryDTR2 = false,
            short priorty = 2)
        {
            byte[] c = new byte[10];
            c[0] = 0x20;
            // Bit 4 is always set here, and twice adds bit 0.
            c[1] = (byte)((twice ? 0x11 : 0x10) | 0);
            c[2]
                = (byte)(priorty & 0x07);
            c[3] = (byte)((DTR0 >= 0 ? 1 : 0) | (DTR1 >= 0 ? 2 : 0) | (DTR2 >= 0 ? 4 : 0)
                | (queryDTR0 ? 1 << 4 : 0) | (queryDTR1 ? 1 << 5 : 0) | (queryDTR2 ? 1 << 6 : 0));
            c[4] = (byte)DTR0;
            c[5] = (byte)DTR1;
            c[6] = (byte)DTR2;
            c[7] = DeviceType;
            c[8] = DALI102Target;
            c[9] = DALI102Command;
            return sendCodes(channel, c);
        }


        /// <summary>
        /// Seven-byte payload laid out like sendDALI102Command, but with 0x18 in byte 1 and target,
        /// opcode and command in bytes 4-6.
        /// </summary>
        public uint sendDALI103Command(ushort channel, byte DALI103Target, byte DALI103OpCode, byte DALI103Command, short priorty = 2, short repeattimes = 0)
        {
            byte[] c = new byte[7];
            c[0] = 1;
            c[1] = 0x18;
            c[2]
                = (byte)((priorty & 0x07) | ((repeattimes & 0x07) << 3));
            c[3] = 0;
            c[4] = DALI103Target;
            c[5] = DALI103OpCode;
            c[6] = DALI103Command;
            return sendCodes(channel, c);
        }

        /// <summary>
        /// Ten-byte payload with 0x30 in byte 0, the same DTR flag byte as the 102 variant, and
        /// target, opcode and command at the end.
        /// </summary>
        public uint sendDALI103CommandWithDTRs(ushort channel, byte DALI103Target, byte DALI103OpCode, byte DALI103Command, bool twice = false,
            short DTR0 = -1, short DTR1 = -1, short DTR2 = -1, bool queryDTR0 = false, bool queryDTR1 = false, bool queryDTR2 = false,
            short priorty = 2)
        {
            byte[] c = new byte[10];
            c[0] = 0x30;
            c[1] = (byte)(((twice) ? 1 : 0) | 0);
            c[2]
                = (byte)(priorty & 0x07);
            c[3] = (byte)((DTR0 >= 0 ? 1 : 0) | (DTR1 >= 0 ? 2 : 0) | (DTR2 >= 0 ? 4 : 0)
                | (queryDTR0 ? 1 << 4 : 0) | (queryDTR1 ? 1 << 5 : 0) | (queryDTR2 ? 1 << 6 : 0));
            c[4] = (byte)DTR0;
            c[5] = (byte)DTR1;
            c[6] = (byte)DTR2;
            c[7] = DALI103Target;
            c[8] = DALI103OpCode;
            c[9] = DALI103Command;
            return sendCodes(channel, c);
        }

        /// <summary>
        /// Requests bytes start..end of a memory bank; 0x81 in byte 1 marks a ranged read.
        /// </summary>
        public uint sendDALI102ReadBank(ushort channel, byte DALI102Target, int bank, int start, int end, short priorty = 2)
        {
            byte[] c = new byte[7];
            c[0] = (byte)0x20;
            c[1] = (byte)0x081;
            c[2] = (byte)(priorty & 0x07);
            c[3] = DALI102Target;
            // The int arguments are truncated to one byte, so bank 300 is sent as 44.
            c[4] = (byte)bank;
            c[5] = (byte)start;
            c[6] = (byte)end;
            return sendCodes(channel, c);
        }

        /// <summary>
        /// Whole-bank read: 0x80 in byte 1 and zeros in the start and end positions.
        /// </summary>
        public uint sendDALI102ReadWholeBank(ushort channel, byte DALI102Target, int bank, short priorty = 2)
        {
            byte[] c = new byte[7];
            c[0] = (byte)0x20;
            c[1] = (byte)0x080;
            c[2] = (byte)(priorty & 0x07);
            c[3] = DALI102Target;
            c[4] = (byte)bank;
            c[5] = 0;
            c[6] = 0;
            return sendCodes(channel, c);
        }

        /// <summary>
        /// Same layout as sendDALI102ReadBank with 0x30 in byte 0.
        /// </summary>
        public uint sendDALI103ReadBank(ushort channel, byte DALI102Target, int bank, int start, int end, short priorty = 2)
        {
            byte[] c = new byte[7];
            c[0] = (byte)0x30;
            c[1] = (byte)0x081;
            c[2] = (byte)(priorty & 0x07);
            c[3] = DALI102Target;
            c[4] = (byte)bank;
            c[5] = (byte)start;
            c[6] = (byte)end;
            return sendCodes(channel, c);
        }

        /// <summary>
        /// Same layout as sendDALI102ReadWholeBank with 0x30 in byte 0.
        /// </summary>
        public uint sendDALI103ReadWholeBank(ushort channel, byte DALI102Target, int bank, short priorty = 2)
        {
            byte[] c = new byte[7];
            c[0] = (byte)0x30;
            c[1] = (byte)0x080;
            c[2] = (byte)(priorty & 0x07);
            c[3] = DALI102Target;
            c[4] = (byte)bank;
            c[5] = 0;
            c[6] = 0;
            return sendCodes(channel, c);
        }

        /// <summary>
        /// Four operand bytes follow the same two-byte prefix and priority/repeat byte as
        /// sendDALI102Command, with 0x20 in byte 1.
        /// </summary>
        public uint sendDALI105Command(ushort channel, byte Op1, byte Op2, byte Op3, byte Op4, short priorty = 2, short repeattimes = 0)
        {
            byte[] c = new byte[7];
            c[0] = (byte)0x01;
            c[1] = (byte)0x20;
            c[2] = (byte)((priorty & 0x07) | ((repeattimes & 0x07) << 3));
            c[3] = Op1;
            c[4] = Op2;
            c[5] = Op3;
            c[6] = Op4;
            return sendCodes(channel, c);
        }

        /// <summary>
        /// Two-byte payload 0x00, 0xFF sent on the given channel.
        /// </summary>
        public uint stopAllRunningCommands(ushort channel)
        {
            byte[] c = new byte[2];
            c[0] = 0x00;
            c[1] = (byte)0xFF;
            return sendCodes(channel, c);
        }
        /// <summary>
        /// Seven fixed bytes followed by a list of addresses. A null or empty addrs sends all 64
        /// addresses 0..63. Because sendCodes refuses payloads of 250 bytes or more, more than 242
        /// addresses yields uint.MaxValue.
        /// </summary>
        public uint sendStart103AutoAddress(ushort channel, byte[] addrs)
        {
            byte[] c;
            if (addrs == null || addrs.Length == 0)
            {
                c = new byte[7 + (1 << 6)];
            }
            else
            {
                c = new byte[7 + addrs.Length];
            }
            c[0] = (byte)0x40;
            c[1] = (byte)0x02;
            c[2] = (byte)(0xF8 | 0x01); // 103 float 0.2S, as same uses.
            c[3] = (byte)0x01; // broadcast state.
            c[4] = (byte)0x00; // last address if randomized.

            c[5] = (byte)0xFE;
            c[6] = (byte)TARGET_INPUT_ALL;

            // 1 << (5 + 1) is 64, matching the 7 + (1 << 6) size chosen above.
            if (addrs == null || addrs.Length == 0)
            {
                for (int i = 0; i < (1 << (5 + 1)); i++)
                {
                    c[7 + i] = (byte)i;
                }
            }
            else
            {
                for (int i = 0; i < addrs.Length; i++)
                {
                    c[7 + i] = addrs[i];
                }
            }
            return sendCodes(channel, c);
        }
        /// <summary>
        /// Same payload shape as sendStart103AutoAddress, with 0x01 in byte 1, 0xFF in byte 2 and
        /// TARGET_GEAR_ALL in byte 6.
        /// </summary>
        public uint sendStart102AutoAddress(ushort channel, byte[] addrs)
        {
            byte[] c;
            if (addrs == null || addrs.Length == 0)
            {
                c = new byte[7 + (1 << 6)];
            }
            else
            {
                c = new byte[7 + addrs.Length];
            }
            c[0] = (byte)0x40;
            c[1] = (byte)0x01;
            c[2] = (byte)0xFF;  // 102 float 0.2S, as same uses.
            c[3] = (byte)0x01; // broadcast state.
            c[4] = (byte)0x00; // last address if randomized.

            c[5] = (byte)0xFE;
            c[6] = (byte)TARGET_GEAR_ALL;

            if (addrs == null || addrs.Length == 0)
            {
                for (int i = 0; i < (1 << (5 + 1)); i++)
                {
                    c[7 + i] = (byte)i;
                }
            }
            else
            {
                for (int i = 0; i < addrs.Length; i++)
                {
                    c[7 + i] = addrs[i];
                }
            }
            return sendCodes(channel, c);
        }

        /// <summary>
        /// Builds exactly the same bytes as sendStart102AutoAddress.
        /// </summary>
        public uint sendStart102AutoAddress_Partial1(ushort channel, byte[] addrs)
        {
            byte[] c;
            if (addrs == null || addrs.Length == 0)
            {
                c = new byte[7 + (1 << 6)];
            }
            else
            {
                c = new byte[7 + addrs.Length];
            }
            c[0] = (byte)0x40;
            c[1] = (byte)0x01;
            c[2] = (byte)0xFF;  // 102 float 0.2S, as same uses.
            c[3] = (byte)0x01; // broadcast state.
            c[4] = (byte)0x00; // last address if randomized.

            c[5] = (byte)0xFE;
            c[6] = (byte)TARGET_GEAR_ALL;

            if (addrs == null || addrs.Length == 0)
            {
                for (int i = 0; i < (1 << (5 + 1)); i++)
                {
                    c[7 + i] = (byte)i;
                }
            }
            else
            {
                for (int i = 0; i < addrs.Length; i++)
                {
                    c[7 + i] = addrs[i];
                }
            }
            return sendCodes(channel, c);
        }


        /// <summary>
        /// Same as sendStart102AutoAddress except that byte 6 is the caller's srcDev instead of
        /// TARGET_GEAR_ALL.
        /// </summary>
        public uint sendStart102ManualAddress_Partial1(ushort channel, byte srcDev, byte[] addrs)
        {
            byte[] c;
            if (addrs == null || addrs.Length == 0)
            {
                c = new byte[7 + (1 << 6)];
            }
            else
            {
                c = new byte[7 + addrs.Length];
            }
            c[0] = (byte)0x40;
            c[1] = (byte)0x01;
            c[2] = (byte)0xFF;  // 102 float 0.2S, as same uses.
            c[3] = (byte)0x01; // broadcast state.
            c[4] = (byte)0x00; // last address if randomized.

            c[5] = (byte)0xFE;
            c[6] = srcDev;

            if (addrs == null || addrs.Length == 0)
            {
                for (int i = 0; i < (1 << (5 + 1)); i++)
                {
                    c[7 + i] = (byte)i;
                }
            }
            else
            {
                for (int i = 0; i < addrs.Length; i++)
                {
                    c[7 + i] = addrs[i];
                }
            }
            return sendCodes(channel, c);
        }


        /// <summary>
        /// Differs from sendStart102AutoAddress only in byte 2, which is 0xC0 here.
        /// </summary>
        public uint sendStart102AutoAddress_Partial2(ushort channel, byte[] addrs)
        {
            byte[] c;
            if (addrs == null || addrs.Length == 0)
            {
                c = new byte[7 + (1 << 6)];
            }
            else
            {
                c = new byte[7 + addrs.Length];
            }
            c[0] = (byte)0x40;
            c[1] = (byte)0x01;
            c[2] = (byte)(0xC0 | 0x00);  // 102 float 2s, as same uses.
            c[3] = (byte)0x01; // broadcast state.
            c[4] = (byte)0x00; // last address if randomized.

            c[5] = (byte)0xFE;
            c[6] = (byte)TARGET_GEAR_ALL;

            if (addrs == null || addrs.Length == 0)
            {
                for (int i = 0; i < (1 << (5 + 1)); i++)
                {
                    c[7 + i] = (byte)i;
                }
            }
            else
            {
                for (int i = 0; i < addrs.Length; i++)
                {
                    c[7 + i] = addrs[i];
                }
            }
            return sendCodes(channel, c);
        }


        /// <summary>
        /// Sends each (target, command) pair in mcds in turn, waiting up to 1000 ms for each reply.
        /// It then builds one combined reply frame under a new serial number and buffers it, so the
        /// caller collects it with checkResponse(channel, returned number). The lock on this keeps
        /// batches, and closeConnection, from interleaving.
        /// </summary>
        public uint sendDALI102MultipleCodes(ushort channel, byte[] mcds, short priorty = 2)
        {
            lock (this)
            {
                List<byte> vals = new List<byte>();
                ulong okscns = 0;
                byte[] replybys;
                DateTime time;
                byte dv = 0;
                bool isOk = true;
                // A trailing odd byte is ignored; a five-byte mcds sends two commands.
                for (int i = 0; i < mcds.Length / 2; i++)
                {
                    dv = 0;
                    // A failed send returns uint.MaxValue, which makes checkResponse fail and ends
                    // the batch as an error.
                    uint scn = sendDALI102Command(channel, mcds[i * 2], mcds[i * 2 + 1], priorty, 0);
                    if (!checkResponse(channel, scn, out replybys, out time, 1000))
                    {
                        isOk = false;
                        break;
                    }
                    AccessReply reply = new AccessReply(replybys);
                    // Commands whose reply is not processed or carries no valid data still add a 0
                    // to vals, so entry i always belongs to command i.
                    if (reply.isSuccessfullyProcessed() && reply.isReplyValid(0))
                    {
                        okscns |= (((ulong)1) << i);
                        dv = reply.GetReplyData(0);
                    }
                    vals.Add(dv);
                }
                // The combined frame takes its own serial number so it cannot be confused with any
                // of the individual replies.
                uint pscn = getSerialNumber();
                byte[] mbs;
                if (!isOk)
                {
                    // Error frame: bytes 6-7 hold AccessReply.ReplyError_BadData low byte first,
                    // and no values follow.
                    mbs = new byte[8] {
                    0x00,0x00,0x08,(byte)((channel |  0x80) ),
                    (byte)(pscn) ,(byte)((pscn >> 8)),
                        (byte)(AccessReply.ReplyError_BadData),
                        (byte)(AccessReply.ReplyError_BadData>>8)
                    };
                }
                else
                {
                    // Header bytes 0-1 stay zero because this frame only goes into the buffer and
                    // is never written to the port.
                    mbs = new byte[10 + vals.Count];
                    mbs[2] = (byte)(10 + vals.Count);
                    mbs[3] = (byte)((channel | 0x80));
                    mbs[4] = (byte)(pscn);
                    mbs[5] = (byte)((pscn >> 8));
                    mbs[6] = 0x00;
                    mbs[7] = 0x00;
                    // Bytes 8-9 carry bits 0-15 of the success mask; with three commands where the
                    // first and third succeed the mask is 5, so byte 8 is 5 and byte 9 is 0, and
                    // the values start at byte 10.
                    mbs[8] = (byte)((okscns));
                    mbs[9] = (byte)((okscns >> 8));
                    for (int i = 0; i < vals.Count; i++)
                    {
                        mbs[10 + i] = vals[i];
                    }
                }
                // Both lists are trimmed to at most 256 entries before the frame is added.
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
                    buffedReplies.Add(mbs);
                    RepliesTick.Add(DateTime.Now);
                }
                return pscn;
            }
        }

        /// <summary>
        /// if support address protocol
        /// </summary>
        public bool supportMivanorAddressing()
        {
            return true;
        }

        /// <summary>
        /// if support ez hint quick set
        /// </summary>
        public bool supportMivanorSmartEngine()
        {
            return true;
        }

        /// <summary>
        /// TARGET_GEAR_ALL and TARGET_INPUT_ALL fill byte 6 of the 102 and 103 auto-address
        /// payloads.
        /// </summary>
        public static readonly int TARGET_GEAR_ALL = 0;
        public static readonly int TARGET_GEAR_UNADDR = 255;

        public static readonly int TARGET_INPUT_ALL = 255;
        public static readonly int TARGET_INPUT_UNADDR = 127;


        /// <summary>
        /// Sends F0 02 on channel 0xFF and reads bit 1 of byte 6 of the reply; a timeout or short
        /// reply reports false, the same as no sign-in needed.
        /// </summary>
        public bool isSignInRequired()
        {
            byte[] wins = new byte[2];
            wins[0] = 0xF0; wins[1] = 0x02;
            uint scr = sendCodes(0xFF, wins);
            if (!checkResponse(-1, scr, out byte[] rins, out DateTime time, 300))
            {
                return false;
            }
            if (rins == null || rins.Length <= 7) return false;
            return (rins[6] & 0x02) != 0;
        }

        /// <summary>
        /// Uses the same F0 02 query as isSignInRequired; bit 0 of reply byte 7 chooses between
        /// signInV2 and signInV1.
        /// </summary>
        public bool signIn(string username, string password)
        {
            byte[] wins = new byte[2];
            wins[0] = 0xF0; wins[1] = 0x02;
            uint scr = sendCodes(0xFF, wins);
            if (!checkResponse(-1, scr, out byte[] rins, out DateTime time, 300))
            {
                return false;
            }
            if (rins == null || rins.Length <= 7) return false;

            // autoSignIn is cleared before each attempt, so a failed attempt leaves automatic
            // re-sign-in off, and the saved credentials change only on success.
            if ((rins[7] & 0x01) == 0)
            {
                autoSignIn = false;
                if (signInV1(username, password))
                {
                    autoSignIn = true;
                    lastUserName = username;
                    lastPassword = password;
                    return true;
                }
                return false;
            }
            else
            {
                autoSignIn = false;
                if (signInV2(username, password))
                {
                    autoSignIn = true;
                    lastUserName = username;
                    lastPassword = password;
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Sends F0 01 followed by the password as 16 UTF-8 bytes, padded with spaces or cut off at
        /// 16. Success means both status bytes 6 and 7 of the reply are zero.
        /// </summary>
        public bool signInV1(string username, string password)
        {
            byte[] wins = new byte[2 + 16];
            wins[0] = 0xF0; wins[1] = 0x01;
            byte[] pwdbys = Encoding.UTF8.GetBytes(password);
            for (var i = 0; i < 16; i++)
            {
                if (i < pwdbys.Length)
                {
                    wins[2 + i] = pwdbys[i];
                }
                else
                {
                    wins[2 + i] = (byte)0x20;
                }
            }
            uint scr = sendCodes(0xFF, wins);
            if (!checkResponse(-1, scr, out byte[] rins, out DateTime time, 300))
            {
                return false;
            }
            if (rins == null || rins.Length < 8) return false;
            return rins[6] == 0 && rins[7] == 0;
        }

        public bool signInV2(string username, string password)
        {
            // An empty or null username falls back to "admin".
            if (username == null || username == "") username = "admin";
            byte[] udbys = Encoding.UTF8.GetBytes(username);
            byte[] rnbys = new byte[16];
            byte[] wins = new byte[2 + 8];

            // Bytes 8-15 form the challenge sent to the device; bytes 0-7 are later replaced by
            // the device's own eight bytes.
            randomN.GetBytes(rnbys);
            for (int i = 0; i < rnbys.Length; i++)
            {
                // avoid compare to zero.
                if (rnbys[i] == 0)
                {
                    byte[] onebys = new byte[1];
                    randomN.GetBytes(onebys);
                    // Setting bit 0 makes every replaced byte nonzero, so no challenge byte is
                    // zero.
                    rnbys[i] = (byte)(onebys[0] | 0x01);
                }
            }

            wins[0] = 0xF0; wins[1] = 0x01;
            // First exchange: F0 01 plus the eight challenge bytes.
            for (var i = 0; i < 8; i++)
            {
                wins[2 + i] = rnbys[i + 8];
            }
            uint scr = sendCodes(0xFF, wins);
            if (!checkResponse(-1, scr, out byte[] rins, out DateTime time, 300))
            {
                return false;
            }
            // The reply must hold at least 16 bytes, with bytes 8-15 being the device's eight
            // bytes, and zero status bytes 6 and 7.
            if (rins == null || rins.Length < 16) return false;
            if (rins[6] != 0 || rins[7] != 0) return false;
            for (var i = 0; i < 8; i++)
            {
                rnbys[i] = rins[8 + i];
            }
            byte[] pwdbys = Encoding.UTF8.GetBytes(password);
            byte[] fnpbys = new byte[16];
            long[] expres = new long[4];
            // Password padded with spaces or cut to 16 bytes, as in signInV1.
            for (var i = 0; i < 16; i++)
            {
                if (i < pwdbys.Length)
                {
                    fnpbys[i] = pwdbys[i];
                }
                else
                {
                    fnpbys[i] = (byte)0x20;
                }
            }
            wins = new byte[2 + 8 + 16];
            wins[0] = 0xF0; wins[1] = 0x01;
            // Second frame carries the username as eight bytes, padded with spaces or truncated,
            // followed by a 16-byte proof.
            for (var i = 0; i < 8; i++)
            {
                if (i < udbys.Length)
                {
                    wins[2 + i] = udbys[i];
                }
                else
                {
                    wins[2 + i] = (byte)0x20;
                }
            }
            // For each group of four password bytes, only rnbys[i] (indexes 0, 4, 8 and 12) is
            // used. Each step shifts the running value left 8 bits and XORs in that byte times the
            // next password byte, masked to 16 bits. Four steps fit easily in a long.
            for (var i = 0; i < 16; i += 4)
            {
                expres[i >> 2] = (((rnbys[i] & 0xFF) * (fnpbys[i] & 0xFF)) & 0xFFFF);
                expres[i >> 2] = ((expres[i >> 2] << 8) ^ (((rnbys[i] & 0xFF) * (fnpbys[i + 1] & 0xFF)) & 0xFFFF));
                expres[i >> 2] = ((expres[i >> 2] << 8) ^ (((rnbys[i] & 0xFF) * (fnpbys[i + 2] & 0xFF)) & 0xFFFF));
                expres[i >> 2] = ((expres[i >> 2] << 8) ^ (((rnbys[i] & 0xFF) * (fnpbys[i + 3] & 0xFF)) & 0xFFFF));
            }
            // C# gives + higher precedence than ^, so this is (e0+e1) ^ (e2+e3). The four lines
            // run in order, so later lines use values already updated above them.
            expres[0] = expres[0] + expres[1] ^ expres[2] + expres[3];
            expres[1] = (expres[0] ^ expres[1]) + (expres[2] ^ expres[3]);
            expres[2] = expres[0] + expres[2] ^ expres[1] + expres[3];
            expres[3] = (expres[0] ^ expres[2]) + (expres[1] ^ expres[3]);
            // The low 32 bits of each value are written big-endian into bytes 10-25.
            for (int i = 0; i < 4; i++)
            {
                wins[10 + i * 4] = (byte)(expres[i] >> 24);
                wins[1 + 10 + i * 4] = (byte)(expres[i] >> 16);
                wins[2 + 10 + i * 4] = (byte)(expres[i] >> 8);
                wins[3 + 10 + i * 4] = (byte)(expres[i]);
            }
            scr = sendCodes(0xFF, wins);
            if (!checkResponse(-1, scr, out rins, out time, 300))
            {
                return false;
            }
            if (rins == null || rins.Length < 8) return false;
            return rins[6] == 0 && rins[7] == 0;
        }

        /// <summary>
        /// Builds a frame of F0 03, the local date and time, and key1, all masked after the first
        /// two bytes by a random 16-byte pattern. It then appends expRpl unmasked and sends the
        /// frame on channel 0. The reply passes only if bytes 6-11 match three checksums of the
        /// sent bytes and bytes 12-19, after unmasking, match the first eight bytes of expRpl.
        /// </summary>
        public bool checkHandshaking(byte[] key1, byte[] expRpl)
        {
            // The mask comes from System.Random and is not sent; the same array is later reused as
            // the reply buffer.
            Random rnd = new Random();
            byte[] rpl = new byte[16];
            rnd.NextBytes(rpl);
            var time = DateTime.Now;
            List<byte> dtrs = new List<byte>();
            dtrs.Add(0xF0); dtrs.Add(0x03);
            // Year is sent as two bytes high first; day of year is truncated to one byte, so day
            // 300 is sent as 44.
            dtrs.Add((byte)(time.Year >> 8));
            dtrs.Add((byte)(time.Year));
            dtrs.Add((byte)(time.Month));
            dtrs.Add((byte)(time.Day));
            dtrs.Add((byte)(time.DayOfYear));
            dtrs.Add((byte)(time.Hour));
            dtrs.Add((byte)(time.Minute));
            dtrs.Add((byte)(time.Second));
            dtrs.AddRange(key1);
            // The mask repeats every 16 bytes, starting at index 2.
            for (int i = 2; i < dtrs.Count; i++)
            {
                dtrs[i] ^= (rpl[(i - 2) % rpl.Length]);
            }
            // expRpl is appended after masking, so it goes out as given.
            dtrs.AddRange(expRpl);
            int chkr1 = 0;
            int chkr2 = 0;
            int chkr3 = 0;
            int chkr4 = 0;
            // Four running checks over every byte from index 2: shift-and-XOR, add then XOR
            // 0x55AA, add 0x3495 then XOR, and a plain sum.
            for (int i = 2; i < dtrs.Count; i++)
            {
                chkr1 = (chkr1 << 1) ^ dtrs[i];
                chkr2 = ((chkr2 + dtrs[i]) ^ 0x000055AA);
                chkr3 = ((chkr3 + 0x00003495) ^ dtrs[i]);
                chkr4 += dtrs[i];
            }
            // These combinations give the three values whose low 16 bits are compared with reply
            // bytes 6-11.
            chkr1 = (chkr1 ^ chkr2);
            chkr3 = (chkr4 ^ chkr3);
            chkr2 = (chkr3 + chkr4);
            {
                // Channel 0 is used for both send and wait, so the reply's channel byte must be
                // 0x80.
                var scr = sendCodes(0x0000, dtrs);
                if (checkResponse(0x0000, scr, out rpl, out time, 1000))
                {
                    // Bytes up to index 19 are read below, so replies of 20 bytes or fewer fail.
                    if (rpl.Length <= 20) return false;
                    // checked result.
                    bool chk4 = true;
                    chk4 &= rpl[6] == ((byte)chkr1);
                    chk4 &= rpl[7] == ((byte)(chkr1 >> 8));
                    chk4 &= rpl[8] == ((byte)(chkr2));
                    chk4 &= rpl[9] == ((byte)(chkr2 >> 8));
                    chk4 &= rpl[10] == ((byte)(chkr3));
                    chk4 &= rpl[11] == ((byte)(chkr3 >> 8));
                    // The products are XORed into bytes 12-19 of the reply in place, low byte
                    // first, before the expRpl comparison.
                    chkr4 *= chkr3;
                    chkr2 *= chkr3;
                    rpl[12] ^= (byte)(chkr4);
                    rpl[13] ^= (byte)(chkr4 >> 8);
                    rpl[14] ^= (byte)(chkr4 >> 16);
                    rpl[15] ^= (byte)(chkr4 >> 24);
                    rpl[16] ^= (byte)(chkr2);
                    rpl[17] ^= (byte)(chkr2 >> 8);
                    rpl[18] ^= (byte)(chkr2 >> 16);
                    rpl[19] ^= (byte)(chkr2 >> 24);
                    // At most eight bytes are compared, from reply index 12 onward; a shorter
                    // expRpl checks fewer bytes.
                    for (int i = 0; i < 8 && i < expRpl.Length; i++)
                    {
                        chk4 &= expRpl[i] == rpl[6 + i + 6];
                    }
                    return chk4;
                }
            }
            return false;
        }

    }
}
