// Stand-in shared by the access layers of gateways whose protocol is not available here (the
// ZenriVan DLC-02 Modbus TCP gateway). It behaves as a gateway that cannot be reached: nothing is
// sent, no reply or event ever arrives, and tests and sign-ins fail.
using System;
using System.Collections.Generic;
using System.Threading;
using mivanor.agv4.dali;
using mivanor.agv4.dali.api;

namespace mivanor.agv4.implement
{
    /// <summary>
    /// An access layer for a gateway that cannot be reached. The online/offline flag, the listeners
    /// and the owning gateway are kept; every send only issues the next request number (1..65535,
    /// then 1 again) and records the time; checkResponse never has data and sendTest always fails.
    /// </summary>
    public abstract class UnreachableGatewayAccess : IntermediaAccessLayer
    {
        private bool statusOffline = true;
        private uint serialNumberCount = 0;
        private DateTime lastWriteTime = DateTime.MinValue;
        private readonly List<DALIEventListener> eventListeners = new List<DALIEventListener>();

        /// <summary>
        /// The gateway this layer belongs to, as given to setMivanorGateway.
        /// </summary>
        protected MivanorGateway OwnerGateway { get; private set; }

        /// <summary>
        /// The next request number; 0 is never issued.
        /// </summary>
        public uint getSerialNumber()
        {
            lock (this.eventListeners)
            {
                this.serialNumberCount = (this.serialNumberCount + 1) & 0xFFFF;
                if (this.serialNumberCount == 0)
                {
                    this.serialNumberCount = 1;
                }
                return this.serialNumberCount;
            }
        }

        public bool isOffline()
        {
            return this.statusOffline;
        }

        public void setOffline()
        {
            this.closeConnection();
            this.statusOffline = true;
        }

        public void setOnline()
        {
            this.statusOffline = false;
        }

        /// <summary>
        /// No connection is ever open, so there is nothing to close.
        /// </summary>
        public void closeConnection()
        {
        }

        public bool isConnected()
        {
            return false;
        }

        public bool signIn(string username, string password)
        {
            return false;
        }

        /// <summary>
        /// Keeps the listener; registering one twice is ignored. No event ever reaches it.
        /// </summary>
        public void registerNotifyListeners(DALIEventListener enot)
        {
            lock (this.eventListeners)
            {
                if (enot == null || this.eventListeners.Contains(enot))
                {
                    return;
                }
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

        /// <summary>
        /// No events arrive, so there is nothing to pass on.
        /// </summary>
        public void eventNotifier_NotifyListeners()
        {
        }

        /// <summary>
        /// No events arrive. Waits a little, as a poll that found nothing.
        /// </summary>
        public void eventNotifier_checkEvents()
        {
            Thread.Sleep(100);
        }

        public void setMivanorGateway(MivanorGateway gw)
        {
            this.OwnerGateway = gw;
        }

        public uint sendCodes(ushort channel, List<byte> barys)
        {
            return this.recordSend();
        }

        public uint sendCodes(ushort channel, byte[] barys)
        {
            return this.recordSend();
        }

        /// <summary>
        /// No reply ever arrives: returns false at once with empty data.
        /// </summary>
        public bool checkResponse(int channel, uint serialnumber, out byte[] data, out DateTime time, int timeout = 1000)
        {
            data = new byte[0];
            time = DateTime.MinValue;
            return false;
        }

        /// <summary>
        /// The gateway cannot be reached: FAILED at once.
        /// </summary>
        public TestConnectionResult sendTest(int timeout = 600)
        {
            return TestConnectionResult.FAILED;
        }

        public void clearBuffers()
        {
        }

        public uint stopAllRunningCommands(ushort channel)
        {
            return this.recordSend();
        }

        public bool supportMivanorAddressing()
        {
            return false;
        }

        public bool supportMivanorSmartEngine()
        {
            return false;
        }

        /// <summary>
        /// The time of the last send call (DateTime.MinValue before the first).
        /// </summary>
        public DateTime getLastWriteTime()
        {
            return this.lastWriteTime;
        }

        public uint sendDALI102Command(ushort channel, byte DALI102Target, byte DALI102Command, short priorty = 2, short repeattimes = 0)
        {
            return this.recordSend();
        }

        public uint sendDALI102CommandWithDTRs(ushort channel, byte DALI102Target, byte DALI102Command, bool twice = false, short DTR0 = -1, short DTR1 = -1, short DTR2 = -1, bool queryDTR0 = false, bool queryDTR1 = false, bool queryDTR2 = false, short priorty = 2)
        {
            return this.recordSend();
        }

        public uint sendDALI102DeviceTypeCommandWithDTRs(ushort channel, byte DeviceType, byte DALI102Target, byte DALI102Command, bool twice = false, short DTR0 = -1, short DTR1 = -1, short DTR2 = -1, bool queryDTR0 = false, bool queryDTR1 = false, bool queryDTR2 = false, short priorty = 2)
        {
            return this.recordSend();
        }

        public uint sendDALI103Command(ushort channel, byte DALI103Target, byte DALI103OpCode, byte DALI103Command, short priorty = 2, short repeattimes = 0)
        {
            return this.recordSend();
        }

        public uint sendDALI103CommandWithDTRs(ushort channel, byte DALI103Target, byte DALI103OpCode, byte DALI103Command, bool twice = false, short DTR0 = -1, short DTR1 = -1, short DTR2 = -1, bool queryDTR0 = false, bool queryDTR1 = false, bool queryDTR2 = false, short priorty = 2)
        {
            return this.recordSend();
        }

        public uint sendDALI102ReadBank(ushort channel, byte DALI102Target, int bank, int start, int end, short priorty = 2)
        {
            return this.recordSend();
        }

        public uint sendDALI102ReadWholeBank(ushort channel, byte DALI102Target, int bank, short priorty = 2)
        {
            return this.recordSend();
        }

        public uint sendDALI103ReadBank(ushort channel, byte DALI102Target, int bank, int start, int end, short priorty = 2)
        {
            return this.recordSend();
        }

        public uint sendDALI103ReadWholeBank(ushort channel, byte DALI102Target, int bank, short priorty = 2)
        {
            return this.recordSend();
        }

        public uint sendDALI105Command(ushort channel, byte Op1, byte Op2, byte Op3, byte Op4, short priorty = 2, short repeattimes = 0)
        {
            return this.recordSend();
        }

        /// <summary>
        /// Issues the request number of a send and records its time; nothing leaves the computer.
        /// </summary>
        private uint recordSend()
        {
            uint serial = this.getSerialNumber();
            this.lastWriteTime = DateTime.Now;
            return serial;
        }
    }
}
