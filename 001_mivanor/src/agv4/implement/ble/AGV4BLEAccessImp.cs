/*
 * Talks to a gateway over Bluetooth LE GATT. Each command payload is wrapped in a frame with a
 * 16-bit serial number and written to one characteristic. Notification bytes from a second
 * characteristic are gathered into a raw buffer, cut back into frames, and matched to requests by
 * serial and, optionally, by channel. Frames that nobody is waiting for, and unsolicited event
 * frames, are kept in a pair of shared lists; eventNotifier_checkEvents feeds those lists and
 * eventNotifier_NotifyListeners hands the event frames to registered listeners. The link is opened
 * lazily by the first send, and only after setOnline has been called. DALI command builders,
 * auto-addressing requests, two sign-in schemes and a handshake check all sit on top of sendCodes
 * and checkResponse.
 */
using mivanor.agv4.dali;
using mivanor.agv4.dali.api;
using mivanor.agv4.dali.objs;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Security.Cryptography;
using System.Threading;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Windows.Storage.Streams;

namespace mivanor.agv4.implement.ble
{
    public class AGV4BLEAccessImp : IntermediaAccessLayer, IntermediaDALIControlLayer
    {
        /// <summary>
        /// setupPort2 looks up the characteristic with BLERxID to subscribe for notifications and
        /// the one with BLETxID to write frames.
        /// </summary>
        public static readonly Guid BLETxRxServiceID = Guid.Parse("6e400001-b5a3-f393-e0a9-e50e24dcca9e");
        public static readonly Guid BLERxID = Guid.Parse("6e400003-b5a3-f393-e0a9-e50e24dcca9e");
        public static readonly Guid BLETxID = Guid.Parse("6e400002-b5a3-f393-e0a9-e50e24dcca9e");

        /// <summary>
        /// sendStart102AutoAddress and its partial variants write TARGET_GEAR_ALL into payload byte
        /// 6, and sendStart103AutoAddress writes TARGET_INPUT_ALL there.
        /// </summary>
        public static readonly int TARGET_GEAR_ALL = 0;
        public static readonly int TARGET_GEAR_UNADDR = 255;
        public static readonly int TARGET_INPUT_ALL = 255;
        public static readonly int TARGET_INPUT_UNADDR = 127;

        /// <summary>
        /// Passed as the first argument to every event listener, so it must be set through
        /// setMivanorGateway before events are dispatched.
        /// </summary>
        private MivanorGateway ownerGateway;

        /// <summary>
        /// Used by setupPort2 to look the device up again whenever the characteristics are not
        /// held.
        /// </summary>
        private ulong deviceMacAddress;
        private BLEDevices bleDev;

        /// <summary>
        /// Both references non-null is what isConnected treats as connected; closeConnection and
        /// failed setups set them back to null.
        /// </summary>
        private GattCharacteristic bleTx = null;
        private GattCharacteristic bleRx = null;
        /// <summary>
        /// Last serial handed out, kept in 1..65535 by getSerialNumber.
        /// </summary>
        private uint SerialNumberCount = 0;

        /// <summary>
        /// receivedCount is the number of valid bytes at the front of receiveBuffers. The array
        /// also serves as the lock for both the buffer and the count.
        /// </summary>
        private int receivedCount = 0;
        private byte[] receiveBuffers = new byte[2048];

        /// <summary>
        /// When set, setupPort2 repeats signIn with the stored credentials after every reconnect.
        /// signIn sets it only after a successful login.
        /// </summary>
        private bool autoSignIn = false;
        private string lastUserName = "";
        private string lastPassword = "";

        /// <summary>
        /// Parallel lists: index i in RepliesTick is the arrival time of frame i in buffedReplies.
        /// Every add or remove must touch both lists together under lock(buffedReplies), otherwise
        /// the times drift away from their frames.
        /// </summary>
        private List<byte[]> buffedReplies = new List<byte[]>();
        private List<DateTime> RepliesTick = new List<DateTime>();

        public void clearBuffers()
        {
            // Drops parsed frames and their times, and discards unparsed raw bytes by resetting
            // the fill count, so earlier traffic cannot be matched to later requests.
            lock (buffedReplies)
            {
                buffedReplies.Clear();
                RepliesTick.Clear();
                receivedCount = 0;
            }
        }

        /// <summary>
        /// Set after the frame write is issued, not after it completes, because sendCodes does not
        /// await WriteValueAsync.
        /// </summary>
        public DateTime LastWriteTime = DateTime.MinValue;

        public DateTime getLastWriteTime()
        {
            return LastWriteTime;
        }

        /// <summary>
        /// Starts true, so a new instance refuses to connect or wait for replies until setOnline is
        /// called.
        /// </summary>
        private bool statusOffline = true;

        public bool isOffline()
        {
            return statusOffline;
        }

        public void setOffline()
        {
            // Closing first and then flagging offline keeps setupPort2 from reconnecting straight
            // away, because it returns false while statusOffline is true.
            closeConnection();
            statusOffline = true;
        }

        public void setOnline()
        {
            statusOffline = false;
        }

        /// <summary>
        /// Only used by signInV2 to replace zero bytes in its random challenge.
        /// </summary>
        private Random randomN = new Random();

        public AGV4BLEAccessImp(ulong bleMacAddr)
        {
            deviceMacAddress = bleMacAddr;
        }

        /// <summary>
        /// Keeps the device object, but the first send still goes through setupPort2, because the
        /// characteristics are not yet held.
        /// </summary>
        public AGV4BLEAccessImp(BLEDevices bleDevice)
        {
            bleDev = bleDevice;
            deviceMacAddress = bleDevice.DeviceMacAddress;
        }

        public string getMacAddress()
        {
            // Hex with uppercase letters and no leading zeros: for example 0x00A1 gives "A1".
            return deviceMacAddress.ToString("X");
        }

        public ulong getMacAddressInLong()
        {
            return deviceMacAddress;
        }

        public void setMivanorGateway(MivanorGateway gw)
        {
            ownerGateway = gw;
        }

        public void changeBLEDeviceAddress(ulong devMcAddr)
        {
            // Only the stored address changes; a link that is already open stays in use until
            // closeConnection clears it.
            deviceMacAddress = devMcAddr;
        }

        public void closeConnection()
        {
            // Uses the same lock as sendDALI102MultipleCodes, so a close waits for a running
            // multi-command batch to finish.
            lock (this)
            {
                if (bleDev != null && bleDev.devinfo != null)
                {
                    // Each unpair call blocks on the async operation. Up to 50 retries with 500 ms
                    // pauses can hold the lock for about 25 seconds.
                    var x = bleDev.devinfo.Pairing.UnpairAsync();
                    x.AsTask().Wait();
                    var w = x.GetResults();
                    for (int i = 0; i < 50; i++)
                    {
                        if (w.Status == Windows.Devices.Enumeration.DeviceUnpairingResultStatus.Unpaired || w.Status == Windows.Devices.Enumeration.DeviceUnpairingResultStatus.AlreadyUnpaired)
                        {
                            break;
                        }
                        else
                        {
                            // the result is final: wait and ask again
                            Thread.Sleep(500);
                            x = bleDev.devinfo.Pairing.UnpairAsync();
                            x.AsTask().Wait();
                            w = x.GetResults();
                        }
                    }
                    // The references are cleared whatever the final unpair status was, so
                    // isConnected turns false and the next send has to rebuild the link.
                    bleRx = null;
                    bleTx = null;
                    bleDev = null;
                    GC.Collect();
                }
            }
        }

        public bool isConnected()
        {
            // Checks only that both characteristic references are present; the link itself is not
            // probed.
            if (bleRx == null) return false;
            if (bleTx == null) return false;
            return true;
        }

        /// <summary>
        /// Standard Modbus RTU CRC-16: starts at 0xFFFF, uses the reflected polynomial 0xA001 and
        /// processes the low bit first. It reads data[0..len-1] and writes the CRC low byte then
        /// high byte at data[len] and data[len+1], so the array must hold at least len+2 bytes.
        /// </summary>
        void ModBUSRTU_CRC(byte[] data, ushort len)
        {
            int i, j; // loop counters

            ushort c = 0xFFFF; // CRC variable

            for (j = 0; j < len; j++)
            {
                c ^= data[j];
                for (i = 8; i != 0; i--)
                {
                    if (((c & 1) != 0))
                    {
                        c >>= 1;
                        c ^= 0xA001;
                    }
                    else
                    {
                        c >>= 1;
                    }
                }
            }

            data[len] = (byte)(c & 0xff);
            data[len + 1] = (byte)(c >> 8);
        }

        /// <summary>
        /// Static, so every instance shares it. It starts at zero with a maximum of 1000.
        /// dataincome releases it and checkResponse waits on it for at most 100 ms, which lets a
        /// waiting reader wake early when notification bytes arrive.
        /// </summary>
        private static Semaphore mut = new Semaphore(0, 1000);

        void agv4CRCCaculate(byte[] data, bool crctype)
        {
            // Byte 2 is the count of bytes after it, so the last byte of the frame is at index
            // data[2]+2. With a 6-byte payload, sendCodes sets data[2]=10 and the trailer lands at
            // index 12 of a 13-byte frame.
            data[0] = 0xD5;
            data[1] = 0xD5;
            if (crctype)
            {
                data[data[2] + 2] = 0xD5;
            }
            else
            {
                // old CRC type of packages
                byte xor = 0, sum = 0;
                // The check byte is the XOR of the sum and the XOR of the data[2] bytes starting
                // at the length byte itself.
                for (ushort i = 0; i < data[2]; i++)
                {
                    xor ^= data[i + 2];
                    sum += data[i + 2];
                }
                data[data[2] + 2] = (byte)(xor ^ sum); // CRC
            }
        }

        private bool setupPort2()
        {
            // Offline blocks any connection attempt, so every send fails with uint.MaxValue until
            // setOnline.
            if (statusOffline)
            {
                return false;
            }
            if (isConnected())
            {
                return true;
            }
            if (bleDev != null)
            {
                // Before looking the device up again, the previous device object is passed to
                // WinBLEScanner.unlinkPairs.
                WinBLEScanner.unlinkPairs(bleDev);
            }
            bleDev = WinBLEScanner.getBLEDevice(deviceMacAddress);
            if (bleDev == null)
            {
                return false;
            }
            // Fixed pauses give the device time before its characteristics are searched; a missing
            // Rx characteristic triggers one service rescan and one more search.
            Thread.Sleep(1200);
            var CharRx = bleDev.searchCharacter(BLERxID.ToString());
            if (CharRx == null)
            {
                bleDev.rescanServices();
                Thread.Sleep(1500);
                CharRx = bleDev.searchCharacter(BLERxID.ToString());
            }
            if (CharRx == null)
            {
                bleRx = null;
                bleTx = null;
                return false;
            }
            // Rx and Tx are assigned before signIn runs below. That matters because signIn sends
            // through sendCodes, which calls setupPort2 again; with both set, isConnected is true
            // and the nested call returns at once instead of setting up again.
            bleRx = CharRx.character;
            var CharTx = bleDev.searchCharacter(BLETxID.ToString());
            if (CharTx == null)
            {
                bleRx = null;
                bleTx = null;
                return false;
            }
            bleTx = CharTx.character;
            // The handler is attached to each newly found characteristic, and the notify
            // subscription is written just after it.
            bleRx.ValueChanged += dataincome;
            var x = bleRx.WriteClientCharacteristicConfigurationDescriptorAsync(GattClientCharacteristicConfigurationDescriptorValue.Notify);
            // Polls the descriptor write for up to 50 rounds of 100 ms each. A ProtocolError
            // result keeps the loop going and any other completed result ends it. The return value
            // of setupPort2 does not depend on this result.
            for (int i = 0; i < 50; i++)
            {
                x.AsTask().Wait(100);
                if (x.AsTask().IsCompleted)
                {
                    var y = x.GetResults();
                    if (y == GattCommunicationStatus.ProtocolError)
                    {
                        continue;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            if (autoSignIn)
            {
                // On a failed automatic re-login the stored credentials are no longer replayed.
                // The connection still counts as set up.
                if (!signIn(lastUserName, lastPassword))
                {
                    autoSignIn = false;
                }
            }
            return true;
        }

        private void dataincome(GattCharacteristic sender, GattValueChangedEventArgs args)
        {
            if (sender == null)
            {
                return;
            }
            // Bytes past the 2048-byte capacity are dropped. For example, with 2040 bytes held, a
            // 20-byte notification adds only 8.
            byte[] buffer = args.CharacteristicValue.ToArray();
            lock (receiveBuffers)
            {
                int count = receiveBuffers.Length - receivedCount;
                if (buffer.Length < count)
                {
                    count = buffer.Length;
                }
                Array.Copy(buffer, 0, receiveBuffers, receivedCount, count);
                receivedCount += count;
            }
            try
            {
                // Releasing 1000 fills the semaphore so current and following waiters pass at
                // once. When the count is already above zero the release would pass the maximum
                // and throws SemaphoreFullException, which is swallowed here.
                mut.Release(1000);
            }
            catch (Exception)
            {
            }
        }

        public uint getSerialNumber()
        {
            // Wraps within 16 bits and skips zero. After 65535 the next value is 65536 & 0xFFFF =
            // 0, which becomes 1. The uint.MaxValue failure marker therefore never equals a real
            // serial.
            SerialNumberCount++;
            SerialNumberCount = SerialNumberCount & 0xFFFF;
            if (SerialNumberCount == 0) SerialNumberCount = 1;
            return SerialNumberCount;
        }

        public uint sendCodes(ushort channel, List<byte> barys)
        {
            return sendCodes(channel, barys.ToArray());
        }

        public uint sendCodes(ushort channel, byte[] barys)
        {
            try
            {
                // Connects lazily: each send first makes sure the characteristics are held, and
                // reconnects when they are not.
                if (!setupPort2())
                {
                    return uint.MaxValue;
                }
                // The frame length byte holds payload+4, so the payload is limited to 249 bytes
                // and that byte never exceeds 253.
                if (barys.Length + 5 >= 255)
                {
                    return uint.MaxValue;
                }
                if (bleTx == null)
                {
                    return uint.MaxValue;
                }
                uint serial = getSerialNumber();
                // Frame layout: D5 D5, count of following bytes, channel, serial low, serial high,
                // payload, trailer D5. A 6-byte payload gives 13 bytes with byte 2 = 10; the total
                // is always byte 2 plus 3, the same rule checkResponse uses to cut frames.
                byte[] packg = new byte[barys.Length + 7];
                packg[0] = 0xD5;
                packg[1] = 0xD5;
                packg[2] = (byte)(barys.Length + 4);
                packg[3] = (byte)channel;
                packg[4] = (byte)serial;
                packg[5] = (byte)(serial >> 8);
                Array.Copy(barys, 0, packg, 6, barys.Length);
                packg[barys.Length + 6] = 0xD5;
                agv4CRCCaculate(packg, true);
                lock (bleTx)
                {
                    // The write is started but not awaited. A write that fails later does not
                    // change the returned serial.
                    var x = bleTx.WriteValueAsync(packg.AsBuffer());
                }
                LastWriteTime = DateTime.Now;
                // Callers pass this serial to checkResponse; uint.MaxValue makes checkResponse
                // fail at once.
                return serial;
            }
            catch (Exception)
            {
                // fail to send
            }
            return uint.MaxValue;
        }

        public TestConnectionResult sendTest(int timeout = 300)
        {
            byte[] crps;
            // Six zero bytes on channel 255 act as a status query. Replies must hold at least 8
            // bytes, and the low two bits of byte 6 decide the result: for example 0x06 & 3 = 2
            // gives LOGIN_REQUIRED and 3 gives LOGIN_PASSED; 0 or 1 give PASSED.
            byte[] parys = { 0, 0, 0, 0, 0, 0 };
            uint serialnumber = sendCodes(255, parys);
            DateTime time;
            if (!checkResponse(-1, serialnumber, out crps, out time, timeout))
            {
                return TestConnectionResult.FAILED;
            }
            if (crps.Length < 8)
            {
                return TestConnectionResult.FAILED;
            }
            if ((crps[6] & 3) == 2)
            {
                return TestConnectionResult.LOGIN_REQUIRED;
            }
            if ((crps[6] & 3) == 3)
            {
                return TestConnectionResult.LOGIN_PASSED;
            }
            return TestConnectionResult.PASSED;
        }

        private byte[] checkResponse()
        {
            if (bleRx == null)
            {
                return null;
            }
            lock (receiveBuffers)
            {
                // Resync phase: discards one byte at a time until the buffer starts with D5 D5
                // followed by a length byte that is not D5, so a frame start is never read from
                // the middle of earlier data.
                while (receivedCount > 2)
                {
                    if (receiveBuffers[0] != 0xD5 || receiveBuffers[1] != 0xD5 || receiveBuffers[2] == 0xD5)
                    {
                        // wrong start
                        Array.Copy(receiveBuffers, 1, receiveBuffers, 0, receivedCount - 1);
                        receivedCount--;
                        continue;
                    }
                    else
                    {
                        if (receivedCount <= 3)
                        {
                            break;
                        }
                        // Total frame size is the length byte plus 3, so a length byte of 10 means
                        // a 13-byte frame; sizes above 240 cause three bytes to be dropped.
                        int pkglen = (receiveBuffers[2] & 0xff) + 3;
                        if (pkglen >= 2 && pkglen <= 240)
                        {
                            break;
                        }
                        else
                        {
                            // invalid package length: shift 3 and retry
                            Array.Copy(receiveBuffers, 3, receiveBuffers, 0, receivedCount - 3);
                            receivedCount -= 3;
                            continue;
                        }
                    }
                }
            }
            // Waits up to 100 ms for notification bytes before trying to cut one frame.
            mut.WaitOne(100);
            lock (receiveBuffers)
            {
                if (receivedCount > 2)
                {
                    if (receiveBuffers[0] != 0xD5 || receiveBuffers[1] != 0xD5 || receiveBuffers[2] == 0xD5)
                    {
                        // wrong start
                        Array.Copy(receiveBuffers, 1, receiveBuffers, 0, receivedCount - 1);
                        receivedCount--;
                        return null;
                    }
                    else
                    {
                        if (receivedCount > 3)
                        {
                            int pkglen = (receiveBuffers[2] & 0xff) + 3;
                            if (pkglen < 2 || pkglen > 240)
                            {
                                // invalid package length: shift 3 and retry
                                Array.Copy(receiveBuffers, 3, receiveBuffers, 0, receivedCount - 3);
                                receivedCount -= 3;
                                return null;
                            }
                            // At most one complete frame is taken per call and the rest of the
                            // buffer is shifted to the front; an incomplete frame stays buffered
                            // and the call returns null.
                            if (receivedCount >= pkglen)
                            {
                                byte[] buffer = new byte[pkglen];
                                Array.Copy(receiveBuffers, 0, buffer, 0, pkglen);
                                Array.Copy(receiveBuffers, pkglen, receiveBuffers, 0, receivedCount - pkglen);
                                receivedCount -= pkglen;
                                return buffer;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Waits for the reply with the given serial. A non-negative channel also requires reply
        /// byte 3 to equal channel | 0x80, while -1 skips that check. The return is false when
        /// offline, when not connected, when the serial is uint.MaxValue, or when nothing matches
        /// in time.
        /// </summary>
        public bool checkResponse(int channel, uint serialnumber, out byte[] data, out DateTime time, int timeout = 1000)
        {
            if (statusOffline)
            {
                data = null;
                time = DateTime.MinValue;
                return false;
            }
            // The timeout is in milliseconds and ticks are 100 ns, hence the factor 10000: timeout
            // 300 gives a deadline 3,000,000 ticks ahead.
            long time0 = DateTime.Now.Ticks + timeout * 10000L;
            int start = 0;
            byte[] buffer = null;
            if (bleRx == null || serialnumber == uint.MaxValue)
            {
                data = null;
                time = DateTime.MinValue;
                return false;
            }
            // At least 20 rounds run even after the deadline has passed. Each round first searches
            // the stored frames and then pulls at most one new frame from the raw buffer.
            for (int i = 0; i < 20 || DateTime.Now.Ticks < time0; i++)
            {
                lock (buffedReplies)
                {
                    try
                    {
                        // start skips stored frames already checked in earlier rounds; if removals
                        // shrank the list below it, the scan starts again from the beginning.
                        if (start >= buffedReplies.Count)
                        {
                            start = 0;
                        }
                        for (int j = start; j < buffedReplies.Count; j++)
                        {
                            byte[] r = buffedReplies[j];
                            // Event frames are never taken here; they stay stored for
                            // eventNotifier_NotifyListeners.
                            if (isResponse_Event(r))
                            {
                                continue;
                            }
                            DateTime t = RepliesTick[j];
                            // The serial is little-endian at bytes 4 and 5, the same order
                            // sendCodes writes.
                            uint serial = (uint)(r[5] << 8) | r[4];
                            if (channel >= 0)
                            {
                                if (r[3] != (channel | 0x80))
                                {
                                    continue;
                                }
                            }
                            if (serial == serialnumber)
                            {
                                buffedReplies.RemoveAt(j);
                                RepliesTick.RemoveAt(j);
                                data = r;
                                time = t;
                                return true;
                            }
                        }
                        start = buffedReplies.Count;
                    }
                    catch (Exception)
                    {
                    }
                }
                buffer = checkResponse();
                lock (buffedReplies)
                {
                    if (buffer != null)
                    {
                        // New frames of 6 bytes or fewer are dropped here without being stored.
                        if (buffer.Length > 6)
                        {
                            uint serial = (uint)(buffer[5] << 8) | buffer[4];
                            if (!isResponse_Event(buffer))
                            {
                                if (channel >= 0)
                                {
                                    if (buffer[3] != (channel | 0x80))
                                    {
                                        // A reply for another channel is kept so its own waiter
                                        // can find it later. Trimming while the count is at least
                                        // BufferSize keeps at most 1023 frames, removing the
                                        // oldest first.
                                        buffedReplies.Add(buffer);
                                        RepliesTick.Add(DateTime.Now);
                                        while (buffedReplies.Count >= BufferSize)
                                        {
                                            buffedReplies.RemoveAt(0);
                                            RepliesTick.RemoveAt(0);
                                        }
                                        continue;
                                    }
                                }
                                if (serial == serialnumber)
                                {
                                    data = buffer;
                                    time = DateTime.Now;
                                    return true;
                                }
                            }
                            // add to buffer
                            buffedReplies.Add(buffer);
                            RepliesTick.Add(DateTime.Now);
                            while (buffedReplies.Count >= BufferSize)
                            {
                                buffedReplies.RemoveAt(0);
                                RepliesTick.RemoveAt(0);
                            }
                        }
                    }
                }
                // Only when no frame was pulled does the loop wait up to another 100 ms on the
                // semaphore.
                if (buffer == null)
                {
                    mut.WaitOne(100);
                }
            }
            data = null;
            time = DateTime.MinValue;
            return false;
        }

        /// <summary>
        /// An event frame has length byte 11, 0xFF in byte 6, and binary 110 in the top three bits
        /// of byte 3. For example, byte 3 = 0xC5 matches because 0xC5 &amp; 0xE0 = 0xC0.
        /// </summary>
        private bool isResponse_Event(byte[] msg)
        {
            // size 11
            // response 0xFF
            // reply 110bbbbb
            return (msg.Length > 6) && (msg[2] == 11) && (msg[6] == 255) && ((msg[3] & 0xE0) == 0xC0);
        }

        /// <summary>
        /// listeners is the array eventNotifier_NotifyListeners calls. It is copied again from
        /// eventListeners only when eventListenersRenewed shows the list changed, so adding or
        /// removing a listener takes effect on the next dispatch.
        /// </summary>
        List<DALIEventListener> eventListeners = new List<DALIEventListener>();
        DALIEventListener[] listeners;
        bool eventListenersRenewed = false;

        public void registerNotifyListeners(DALIEventListener enot)
        {
            lock (eventListeners)
            {
                // A listener that is already registered is ignored, so each is called at most once
                // per event.
                if (eventListeners.Contains(enot))
                {
                    return;
                }
                eventListeners.Add(enot);
                eventListenersRenewed = true;
            }
        }

        public void unregisterNotifyListeners(DALIEventListener enot)
        {
            lock (eventListeners)
            {
                if (eventListeners.Remove(enot))
                {
                    eventListenersRenewed = true;
                }
            }
        }

        /// <summary>
        /// Cap on stored frames. The trimming loops remove from the front while the count is at
        /// least this value.
        /// </summary>
        private int BufferSize = 1024;

        public void eventNotifier_NotifyListeners()
        {
            byte[] crps = null;
            DateTime repTimeStamp = DateTime.MinValue;
            // Events that arrived more than 30 minutes before this call are removed without being
            // delivered.
            DateTime clearTimeStamp = DateTime.Now.AddMinutes(-30);
            try
            {
                // maxCount is the number of stored frames at the start and limits how many events
                // one call delivers; non-event frames are stepped over and left in place.
                int maxCount = 1, inx = 0;
                maxCount = buffedReplies.Count;
                if (eventListenersRenewed || listeners == null)
                {
                    lock (eventListeners)
                    {
                        eventListenersRenewed = false;
                        listeners = eventListeners.ToArray();
                    }
                }
                lock (buffedReplies)
                {
                    while (inx < buffedReplies.Count)
                    {
                        crps = buffedReplies[inx];
                        if (isResponse_Event(crps))
                        {
                            repTimeStamp = RepliesTick[inx];
                        }
                        else
                        {
                            inx++;
                            continue;
                        }
                        if (crps == null)
                        {
                            buffedReplies.RemoveAt(inx);
                            RepliesTick.RemoveAt(inx);
                            continue;
                        }
                        if (repTimeStamp.CompareTo(clearTimeStamp) < 0)
                        {
                            buffedReplies.RemoveAt(inx);
                            RepliesTick.RemoveAt(inx);
                            continue;
                        }
                        if (crps != null)
                        {
                            // Each event goes to every listener with the gateway, the frame and
                            // its arrival time, and is then removed. A listener that throws is
                            // unregistered, but it stays in the copied array until the next call
                            // refreshes it.
                            foreach (var v in listeners)
                            {
                                try
                                {
                                    v.Invoke(ownerGateway, crps, repTimeStamp);
                                }
                                catch (Exception e1)
                                {
                                    e1.ToString();
                                    unregisterNotifyListeners(v);
                                }
                            }
                        }
                        buffedReplies.RemoveAt(inx);
                        RepliesTick.RemoveAt(inx);
                        maxCount--;
                        if (maxCount <= 0)
                        {
                            break;
                        }
                    }
                    while (buffedReplies.Count >= BufferSize)
                    {
                        buffedReplies.RemoveAt(0);
                        RepliesTick.RemoveAt(0);
                    }
                }
            }
            catch (Exception r)
            {
                r.ToString();
            }
        }

        /// <summary>
        /// Pulls at most one frame per call from the raw bytes and stores it with its arrival time.
        /// It sleeps 10 ms when offline or when nothing arrived, and does no trimming itself.
        /// </summary>
        public void eventNotifier_checkEvents()
        {
            try
            {
                if (statusOffline)
                {
                    Thread.Sleep(10);
                    return;
                }
                byte[] tdat = checkResponse();
                lock (buffedReplies)
                {
                    if (tdat != null)
                    {
                        buffedReplies.Add(tdat);
                        RepliesTick.Add(DateTime.Now);
                        return;
                    }
                }
                Thread.Sleep(10);
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }

        public uint sendDALI102Command(ushort channel, byte DALI102Target, byte DALI102Command, short priorty = 2, short repeattimes = 0)
        {
            // The third byte packs the priority into bits 0-2 and the repeat count into bits 3-5:
            // priority 2 with 1 repeat gives 2 | 8 = 0x0A. The first two bytes are fixed for this
            // form; the 103 form differs only in its second byte.
            byte[] parys = { 0x01, 0x10, (byte)((priorty & 7) | ((repeattimes & 7) << 3)), 0x00, 0x00, DALI102Target, DALI102Command };
            return sendCodes(channel, parys);
        }
        public uint sendDALI102CommandWithDTRs(ushort channel,
                        byte DALI102Target, byte DALI102Command, bool twice = false,
                        short DTR0 = -1, short DTR1 = -1, short DTR2 = -1,
                        bool queryDTR0 = false, bool queryDTR1 = false, bool queryDTR2 = false,
                        short priorty = 2)
        {
            // The flags byte marks each DTR given as non-negative in bits 0-2 and each DTR query
            // in bits 4-6. For DTR0=5 with the others at -1 and queryDTR1 set, it is 0x01 | 0x20 =
            // 0x21, and the DTR bytes are 5, 0xFF, 0xFF; a negative DTR is still sent as 0xFF but
            // flagged absent.
            byte[] parys = {0x20, (byte)(twice ? 0x01 : 0x00),
                    (byte)(((byte)priorty) & 0x07),
                    (byte)(((DTR0<0 ? 0 : 0x01) | (DTR1<0 ? 0 : 0x02) | (DTR2<0 ? 0 : 0x04)) | ((queryDTR0 ? 0x10 : 0x00) | (queryDTR1 ? 0x20 : 0x00) | (queryDTR2 ? 0x40 : 0x00))),
                    (byte)DTR0, (byte)DTR1, (byte)DTR2,
                    DALI102Target, DALI102Command };
            return sendCodes(channel, parys);
        }
        public uint sendDALI102DeviceTypeCommandWithDTRs(ushort channel,
                        byte DeviceType, byte DALI102Target, byte DALI102Command, bool twice = false,
                        short DTR0 = -1, short DTR1 = -1, short DTR2 = -1,
                        bool queryDTR0 = false, bool queryDTR1 = false, bool queryDTR2 = false,
                        short priorty = 2)
        {
            // Same layout as the plain DTR form, except the second byte is 0x10 or 0x11 and
            // DeviceType is placed before the target and command.
            byte[] parys = {0x20, (byte)((twice?0x11:0x10)),
                    (byte)(((byte)priorty) & 0x07),
                    (byte)(((DTR0<0 ? 0 : 0x01) | (DTR1<0 ? 0 : 0x02) | (DTR2<0 ? 0 : 0x04)) | ((queryDTR0 ? 0x10 : 0x00) | (queryDTR1 ? 0x20 : 0x00) | (queryDTR2 ? 0x40 : 0x00))),
                    (byte)DTR0, (byte)DTR1, (byte)DTR2,
                    DeviceType,
                    DALI102Target, DALI102Command };
            return sendCodes(channel, parys);
        }
        public uint sendDALI103Command(ushort channel, byte DALI103Target, byte DALI103OpCode, byte DALI103Command,
                                        short priorty = 2, short repeattimes = 0)
        {
            byte[] parys = { 0x01, 0x18, (byte)((priorty & 7) | ((repeattimes & 7) << 3)), 0x00, DALI103Target, DALI103OpCode, DALI103Command };
            return sendCodes(channel, parys);
        }
        public uint sendDALI103CommandWithDTRs(ushort channel,
                        byte DALI103Target, byte DALI103OpCode, byte DALI103Command, bool twice = false,
                        short DTR0 = -1, short DTR1 = -1, short DTR2 = -1,
                        bool queryDTR0 = false, bool queryDTR1 = false, bool queryDTR2 = false,
                        short priorty = 2)
        {
            // The leading byte 0x30 selects the 103 family, and the opcode byte sits between the
            // target and the command.
            byte[] parys = {0x30, (byte)(twice ? 0x01 : 0x00),
                    (byte)(((byte)priorty) & 0x07),
                    (byte)(((DTR0<0 ? 0 : 0x01) | (DTR1<0 ? 0 : 0x02) | (DTR2<0 ? 0 : 0x04)) | ((queryDTR0 ? 0x10 : 0x00) | (queryDTR1 ? 0x20 : 0x00) | (queryDTR2 ? 0x40 : 0x00))),
                    (byte)DTR0, (byte)DTR1, (byte)DTR2,
                    DALI103Target, DALI103OpCode, DALI103Command };
            return sendCodes(channel, parys);
        }
        public uint sendDALI102ReadBank(ushort channel, byte DALI102Target, int bank, int start, int end, short priorty = 2)
        {
            // A ranged read (0x81) carries the bank and the start and end bytes; the whole-bank
            // form (0x80) sends zeros in their place.
            byte[] codes = { 0x20, (byte)0x81, (byte)((priorty & 7) | 0), DALI102Target, (byte)bank, (byte)start, (byte)end };
            return sendCodes(channel, codes);
        }
        public uint sendDALI102ReadWholeBank(ushort channel, byte DALI102Target, int bank, short priorty = 2)
        {
            byte[] codes = { 0x20, (byte)0x80, (byte)((priorty & 7) | 0), DALI102Target, (byte)bank, 0, 0 };
            return sendCodes(channel, codes);
        }
        public uint sendDALI103ReadBank(ushort channel, byte DALI102Target, int bank, int start, int end, short priorty = 2)
        {
            byte[] codes = { 0x30, 0x81, (byte)((priorty & 7) | 0), DALI102Target, (byte)bank, (byte)start, (byte)end };
            return sendCodes(channel, codes);
        }
        public uint sendDALI103ReadWholeBank(ushort channel, byte DALI102Target, int bank, short priorty = 2)
        {
            byte[] codes = { 0x30, 0x80, (byte)((priorty & 7) | 0), DALI102Target, (byte)bank, 0, 0 };
            return sendCodes(channel, codes);
        }
        public uint sendDALI105Command(ushort channel, byte Op1, byte Op2, byte Op3, byte Op4,
                           short priorty = 2, short repeattimes = 0)
        {
            // The four operand bytes are sent exactly as given after the fixed header and the
            // priority/repeat byte.
            byte[] parys = { 0x01, 0x20, (byte)((priorty & 7) | ((repeattimes & 7) << 3)), Op1, Op2, Op3, Op4 };
            return sendCodes(channel, parys);
        }
        public uint stopAllRunningCommands(ushort channel)
        {
            // A two-byte payload sent on the given channel, with no target.
            byte[] codes = { 0x00, 0xFF };
            return sendCodes(channel, codes);
        }
        public uint sendStart103AutoAddress(ushort channel, byte[] addrs)
        {
            byte[] codes;
            // An empty or null address list is replaced by all 64 addresses 0..63, making a
            // 71-byte payload. A list may hold at most 242 entries, otherwise sendCodes rejects
            // the 7+n byte payload.
            if (addrs == null || addrs.Length == 0)
            {
                codes = new byte[64 + 7];
            }
            else
            {
                codes = new byte[addrs.Length + 7];
            }
            codes[0] = 0x40;
            codes[1] = 0x2;
            codes[2] = 0xF9;
            codes[3] = 0x1;
            codes[4] = 0x00;
            codes[5] = 0xfe;
            codes[6] = (byte)TARGET_INPUT_ALL;
            if (addrs == null || addrs.Length == 0)
            {
                for (int i = 0; i < 64; i++)
                {
                    codes[7 + i] = (byte)i;
                }
            }
            else
            {
                for (int i = 0; i < addrs.Length; i++)
                {
                    codes[7 + i] = addrs[i];
                }
            }
            return sendCodes(channel, codes);
        }
        public uint sendStart102AutoAddress(ushort channel, byte[] addrs)
        {
            byte[] codes;
            if (addrs == null || addrs.Length == 0)
            {
                codes = new byte[64 + 7];
            }
            else
            {
                codes = new byte[addrs.Length + 7];
            }
            // Differs from the 103 form in bytes 1, 2 and 6, where it writes TARGET_GEAR_ALL.
            codes[0] = 0x40;
            codes[1] = 0x1;
            codes[2] = 0xFF;
            codes[3] = 0x1;
            codes[4] = 0x00;
            codes[5] = 0xfe;
            codes[6] = (byte)TARGET_GEAR_ALL;
            if (addrs == null || addrs.Length == 0)
            {
                for (int i = 0; i < 64; i++)
                {
                    codes[7 + i] = (byte)i;
                }
            }
            else
            {
                for (int i = 0; i < addrs.Length; i++)
                {
                    codes[7 + i] = addrs[i];
                }
            }
            return sendCodes(channel, codes);
        }
        public uint sendStart102AutoAddress_Partial1(ushort channel, byte[] addrs)
        {
            byte[] codes;
            if (addrs == null || addrs.Length == 0)
            {
                codes = new byte[64 + 7];
            }
            else
            {
                codes = new byte[addrs.Length + 7];
            }
            // Builds exactly the same payload as sendStart102AutoAddress.
            codes[0] = 0x40;
            codes[1] = 0x1;
            codes[2] = 0xFF;
            codes[3] = 0x1;
            codes[4] = 0x00;
            codes[5] = 0xfe;
            codes[6] = (byte)TARGET_GEAR_ALL;
            if (addrs == null || addrs.Length == 0)
            {
                for (int i = 0; i < 64; i++)
                {
                    codes[7 + i] = (byte)i;
                }
            }
            else
            {
                for (int i = 0; i < addrs.Length; i++)
                {
                    codes[7 + i] = addrs[i];
                }
            }
            return sendCodes(channel, codes);
        }
        public uint sendStart102ManualAddress_Partial1(ushort channel, byte srcDev, byte[] addrs)
        {
            byte[] codes;
            if (addrs == null || addrs.Length == 0)
            {
                codes = new byte[64 + 7];
            }
            else
            {
                codes = new byte[addrs.Length + 7];
            }
            codes[0] = 0x40;
            codes[1] = 0x1;
            codes[2] = 0xFF;
            codes[3] = 0x1;
            codes[4] = 0x00;
            codes[5] = 0xfe;
            // Same as the partial auto form, except byte 6 carries the caller's srcDev instead of
            // TARGET_GEAR_ALL.
            codes[6] = srcDev;
            if (addrs == null || addrs.Length == 0)
            {
                for (int i = 0; i < 64; i++)
                {
                    codes[7 + i] = (byte)i;
                }
            }
            else
            {
                for (int i = 0; i < addrs.Length; i++)
                {
                    codes[7 + i] = addrs[i];
                }
            }
            return sendCodes(channel, codes);
        }
        public uint sendStart102AutoAddress_Partial2(ushort channel, byte[] addrs)
        {
            byte[] codes;
            if (addrs == null || addrs.Length == 0)
            {
                codes = new byte[64 + 7];
            }
            else
            {
                codes = new byte[addrs.Length + 7];
            }
            codes[0] = 0x40;
            codes[1] = 0x1;
            // Differs from the other 102 forms only in byte 2.
            codes[2] = 0xC0;
            codes[3] = 0x1;
            codes[4] = 0x00;
            codes[5] = 0xfe;
            codes[6] = (byte)TARGET_GEAR_ALL;
            if (addrs == null || addrs.Length == 0)
            {
                for (int i = 0; i < 64; i++)
                {
                    codes[7 + i] = (byte)i;
                }
            }
            else
            {
                for (int i = 0; i < addrs.Length; i++)
                {
                    codes[7 + i] = addrs[i];
                }
            }
            return sendCodes(channel, codes);
        }
        public uint sendDALI102MultipleCodes(ushort channel, byte[] mcds, short priorty = 2)
        {
            // Holding this lock serializes whole batches and keeps closeConnection from running in
            // the middle of one.
            lock (this)
            {
                List<byte> replies = new List<byte>();
                ulong validReplies = 0;
                byte[] data;
                DateTime time;
                byte value = 0;
                bool successful = true;
                // mcds is read as (target, command) pairs; a trailing odd byte is ignored. Each
                // command is sent and waited on in turn with the default 1000 ms timeout, and the
                // batch stops at the first reply that does not arrive.
                for (int i = 0; i < mcds.Length / 2; i++)
                {
                    value = 0;
                    uint seriNb = sendDALI102Command(channel, mcds[i * 2], mcds[i * 2 + 1], priorty);
                    if (!checkResponse(channel, seriNb, out data, out time))
                    {
                        successful = false;
                        break;
                    }
                    AccessReply ac = new AccessReply(data);
                    if (ac.isSuccessfullyProcessed())
                    {
                        if (ac.isReplyValid(0))
                        {
                            // Bit i marks that command i produced valid reply data; commands
                            // without valid data still add a 0 value so positions stay aligned.
                            validReplies |= ((ulong)1) << i;
                            value = ac.GetReplyData(0);
                        }
                    }
                    replies.Add(value);
                }
                // A fresh serial labels a synthetic reply that is placed in buffedReplies, so the
                // caller collects the batch result with checkResponse(channel, serial) like any
                // other reply.
                uint serial = getSerialNumber();
                byte[] simulatecrp;
                if (!successful)
                {
                    // The failure frame is 8 bytes with ReplyError_BadData in the status bytes
                    // 6-7. Bytes 0 and 1 stay zero, and byte 2 holds the array length.
                    simulatecrp = new byte[8];
                    simulatecrp[2] = (byte)(8);
                    simulatecrp[3] = (byte)(channel | 0x80);
                    simulatecrp[4] = (byte)serial;
                    simulatecrp[5] = (byte)(serial >> 8);
                    simulatecrp[6] = (byte)AccessReply.ReplyError_BadData;
                    simulatecrp[7] = (byte)(AccessReply.ReplyError_BadData >> 8);
                }
                else
                {
                    // On success the status is 0, bytes 8-9 hold the low 16 bits of the valid
                    // mask, and one value per command follows. For example, two commands where
                    // only the first returns 0x7F give a 12-byte frame with [8]=1, [9]=0,
                    // [10]=0x7F, [11]=0; only the first 16 commands' bits fit in the mask bytes.
                    simulatecrp = new byte[10 + replies.Count];
                    simulatecrp[2] = (byte)(10 + replies.Count);
                    simulatecrp[3] = (byte)(channel | 0x80);
                    simulatecrp[4] = (byte)serial;
                    simulatecrp[5] = (byte)(serial >> 8);
                    simulatecrp[6] = (byte)0;
                    simulatecrp[7] = (byte)0;
                    simulatecrp[8] = (byte)validReplies;
                    simulatecrp[9] = (byte)(validReplies >> 8);
                    for (int i = 0; i < replies.Count; i++)
                    {
                        simulatecrp[10 + i] = replies[i];
                    }
                }
                lock (buffedReplies)
                {
                    // The two lists are trimmed separately to 257 entries before the frame and its
                    // time are added together.
                    while (buffedReplies.Count > 256)
                    {
                        buffedReplies.RemoveAt(0);
                    }
                    while (RepliesTick.Count > 256)
                    {
                        RepliesTick.RemoveAt(0);
                    }
                    buffedReplies.Add(simulatecrp);
                    RepliesTick.Add(DateTime.Now);
                }
                return serial;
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

        public bool isSignInRequired()
        {
            byte[] cps;
            // The same F0 02 query that signIn uses; bit 1 of reply byte 6 reports whether a login
            // is needed, and no reply counts as not needed.
            byte[] parys = new byte[2] { 0xF0, 0x02 };
            uint serialnumber = sendCodes(255, parys);
            DateTime time;
            if (!checkResponse(-1, serialnumber, out cps, out time, 300))
            {
                return false;
            }
            if (cps == null || cps.Length < 6)
            {
                return false;
            }
            return (cps[6] & 2) != 0;
        }

        public bool signIn(string username, string password)
        {
            byte[] cps;
            byte[] parys = new byte[2] { 0xF0, 0x02 };
            uint serialnumber = sendCodes(255, parys);
            DateTime time;
            if (!checkResponse(-1, serialnumber, out cps, out time, 300))
            {
                return false;
            }
            if (cps == null || cps.Length <= 7)
            {
                return false;
            }
            // Bit 0 of reply byte 7 chooses between the challenge-based V2 login and the plain V1
            // login. Only a success stores the credentials and turns on re-login after reconnects.
            if ((cps[7] & 0x01) == 0)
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

        public bool signInV1(string username, string password)
        {
            byte[] cps;
            // The username is not sent. The password's UTF-8 bytes fill 16 slots, padded with
            // spaces or cut at 16 bytes; zero status bytes 6 and 7 mean success.
            byte[] parys = new byte[18] { 0xF0, 0x01,
                                0x00, 0x00, 0x00, 0x00, 0x00,
                                0x00, 0x00, 0x00, 0x00, 0x00,
                                0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            var pwb = System.Text.Encoding.UTF8.GetBytes(password);
            for (int h = 0; h < 16; h++)
            {
                if (h < pwb.Length)
                {
                    parys[2 + h] = pwb[h];
                }
                else
                {
                    parys[2 + h] = (byte)' ';
                }
            }
            uint serialnumber = sendCodes(255, parys);
            DateTime time;
            if (!checkResponse(-1, serialnumber, out cps, out time, 300))
            {
                return false;
            }
            if (cps == null || cps.Length < 8)
            {
                return false;
            }
            if (cps[6] == 0 && cps[7] == 0)
            {
                return true;
            }
            return false;
        }

        public bool signInV2(string username, string password)
        {
            if (username == null || username == "")
            {
                // An empty or null username is replaced by the fixed default "admin".
                username = "admin";
            }
            var usnb = System.Text.Encoding.UTF8.GetBytes(username);
            byte[] RandomBytes = new byte[16];
            byte[] parys = new byte[10] { 0xF0, 0x01,
                                0x00, 0x00, 0x00, 0x00, 0x00,
                                0x00, 0x00, 0x00 };

            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(RandomBytes);
            }
            for (int i = 0; i < RandomBytes.Length; i++)
            {
                // Zero bytes are replaced by an odd value from Random; setting bit 0 guarantees
                // the replacement is non-zero.
                if (RandomBytes[i] == 0)
                {
                    RandomBytes[i] = (byte)((uint)randomN.Next() | 0x01);
                }
            }
            parys[0] = 0xF0; parys[1] = 0x01;
            // The upper 8 random bytes go out as the client challenge and are kept locally,
            // because indexes 8 and 12 feed the proof below.
            for (int i = 0; i < 8; i++)
            {
                parys[2 + i] = RandomBytes[i + 8];
            }
            uint serialnumber = sendCodes(255, parys);
            byte[] cps;
            DateTime time;
            if (!checkResponse(-1, serialnumber, out cps, out time, 300))
            {
                return false;
            }
            if (cps == null || cps.Length < 16)
            {
                return false;
            }
            if (cps[6] != 0 || cps[7] != 0)
            {
                return false;
            }
            // The device's 8 challenge bytes (reply bytes 8-15) overwrite random indexes 0-7, so
            // the multipliers at indexes 0 and 4 come from the device and those at 8 and 12 from
            // this side.
            for (int i = 0; i < 8; i++)
            {
                RandomBytes[i] = cps[8 + i];
            }
            var pwb = System.Text.Encoding.UTF8.GetBytes(password);
            byte[] pwwit = new byte[16];
            long[] pt = new long[4];
            for (int h = 0; h < 16; h++)
            {
                if (h < pwb.Length)
                {
                    pwwit[h] = pwb[h];
                }
                else
                {
                    pwwit[h] = (byte)' ';
                }
            }
            parys = new byte[2 + 8 + 16];
            parys[0] = 0xF0; parys[1] = 0x01;
            for (int i = 0; i < 8; i++)
            {
                if (i < usnb.Length)
                {
                    parys[2 + i] = usnb[i];
                }
                else
                {
                    parys[2 + i] = (byte)' ';
                }
            }
            // Each group of four password bytes is multiplied by one challenge byte; each product
            // is cut to 16 bits, and the running value is shifted left 8 and XORed with it. With
            // multiplier 2 and "abcd" the group gives 0xC2, 0xC2C4, 0xC2C4C6 and then 0xC2C4C6C8.
            for (int i = 0; i < 16; i += 4)
            {
                pt[i >> 2] = (((RandomBytes[i] & 0xff) * (pwwit[i] & 0xff)) & 0xffff);
                pt[i >> 2] = (pt[i >> 2] << 8) ^ (((RandomBytes[i] & 0xff) * (pwwit[i + 1] & 0xff)) & 0xffff);
                pt[i >> 2] = (pt[i >> 2] << 8) ^ (((RandomBytes[i] & 0xff) * (pwwit[i + 2] & 0xff)) & 0xffff);
                pt[i >> 2] = (pt[i >> 2] << 8) ^ (((RandomBytes[i] & 0xff) * (pwwit[i + 3] & 0xff)) & 0xffff);
            }

            // The four mixing steps run in order, and each uses values already updated by the
            // steps before it, so changing their order changes the proof bytes.
            pt[0] = (pt[0] + pt[1]) ^ (pt[2] + pt[3]);
            pt[1] = (pt[0] ^ pt[1]) + (pt[2] ^ pt[3]);
            pt[2] = (pt[0] + pt[2]) ^ (pt[1] + pt[3]);
            pt[3] = (pt[0] ^ pt[2]) + (pt[1] ^ pt[3]);
            // Only the low 32 bits of each value are sent, big-endian, at payload offsets 10-25,
            // after the 8 space-padded username bytes.
            for (int i = 0; i < 4; i++)
            {
                parys[10 + (i << 2)] = (byte)(pt[i] >> 24);
                parys[11 + (i << 2)] = (byte)(pt[i] >> 16);
                parys[12 + (i << 2)] = (byte)(pt[i] >> 8);
                parys[13 + (i << 2)] = (byte)(pt[i]);
            }
            serialnumber = sendCodes(255, parys);
            if (!checkResponse(-1, serialnumber, out cps, out time, 300))
            {
                return false;
            }
            if (cps == null || cps.Length < 8)
            {
                return false;
            }
            if (cps[6] == 0 && cps[7] == 0)
            {
                return true;
            }
            return false;
        }

        public bool checkHandshaking(byte[] key1, byte[] expRpl)
        {
            byte[] randomkey = new byte[16];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(randomkey);
            }
            DateTime time = DateTime.Now;
            // The payload carries the local year as two bytes, then month, day, day of year, hour,
            // minute and second, followed by key1.
            List<byte> pkg = new List<byte> { 0xF0, 0x03,
                    (byte)((uint)time.Year >> 8), (byte)((uint)time.Year), (byte)((uint)time.Month), (byte)((uint)time.Day),
                    (byte)((uint)time.DayOfYear), (byte)((uint)time.Hour), (byte)((uint)time.Minute), (byte)((uint)time.Second)
                };
            pkg.AddRange(key1);
            // Everything after F0 03 is XORed with the 16-byte random key, repeated cyclically;
            // expRpl is appended afterwards and is not masked.
            for (int i = 2; i < pkg.Count; i++)
            {
                pkg[i] = (byte)(((uint)pkg[i]) ^ ((uint)randomkey[(i - 2) % randomkey.Length]));
            }
            pkg.AddRange(expRpl);
            uint hashvalue1 = 0, hashvalue2 = 0, hashvalue3 = 0, hashvalue4 = 0;
            // Four running 32-bit sums over the masked bytes and expRpl, wrapping on overflow. For
            // a single byte 0x01 they end as 1, 0x55AB, 0x3494 and 1 before the combining steps.
            for (int i = 2; i < pkg.Count; i++)
            {
                hashvalue1 = (hashvalue1 << 1) ^ ((uint)pkg[i]);
                hashvalue2 = (hashvalue2 + pkg[i]) ^ 0x55AA;
                hashvalue3 = (hashvalue3 + 0x3495) ^ pkg[i];
                hashvalue4 = hashvalue4 + pkg[i];
            }
            // The combining order matters: hashvalue2 is recomputed from the new hashvalue3, and
            // the reply check uses these final values.
            hashvalue1 = hashvalue1 ^ hashvalue2;
            hashvalue3 = hashvalue3 ^ hashvalue4;
            hashvalue2 = hashvalue3 + hashvalue4;
            uint serialnumber = sendCodes(0, pkg);
            // Waits up to 1000 ms for a reply on channel 0 with byte 3 = 0x80. The out variable
            // reuses randomkey, so from here on it holds the reply frame rather than the mask.
            if (checkResponse(0, serialnumber, out randomkey, out time, 1000))
            {
                if (randomkey.Length <= 20)
                {
                    return false;
                }
                else
                {
                    bool succeed = true;
                    // Reply bytes 6-11 must equal the low 16 bits of hashvalue1, hashvalue2 and
                    // hashvalue3, each low byte first.
                    succeed = succeed && (randomkey[6] == (hashvalue1 & 0xff));
                    succeed = succeed && (randomkey[7] == ((hashvalue1 >> 8) & 0xff));
                    succeed = succeed && (randomkey[8] == (hashvalue2 & 0xff));
                    succeed = succeed && (randomkey[9] == ((hashvalue2 >> 8) & 0xff));
                    succeed = succeed && (randomkey[10] == (hashvalue3 & 0xff));
                    succeed = succeed && (randomkey[11] == ((hashvalue3 >> 8) & 0xff));
                    // Bytes 12-19 are unmasked in place with the two products, low byte first.
                    // Then the first eight bytes of expRpl, or fewer if it is shorter, must equal
                    // them.
                    hashvalue4 *= hashvalue3;
                    hashvalue2 *= hashvalue3;
                    for (int i = 0; i < 4; i++)
                    {
                        randomkey[12 + i] ^= (byte)(hashvalue4 >> (8 * i));
                        randomkey[16 + i] ^= (byte)(hashvalue2 >> (8 * i));
                    }
                    for (int i = 0; i < 8 && i < expRpl.Length; i++)
                    {
                        succeed = succeed && (expRpl[i] == randomkey[i + 6 + 6]);
                    }
                    return succeed;
                }
            }
            return false;
        }
    }
}
