using System;
using System.Collections.Generic;
using mivanor.agv4.dali;
using mivanor.agv4.dali.api;
using mivanor.agv4.implement.smpip;

namespace mivanor.agv4.implement.v3old
{
    /// <summary>
    /// Access layer of an AGV3 (SmartLink V3) gateway, reached directly, through NAT or through the
    /// cloud relay. The frames travel on the simple-IP transport held by agv3Imp, the server object
    /// that the pages talk to; the DALI frames go through as on a V4 gateway. It is not itself a
    /// simple-IP layer, so the pages keep their V3 branches.
    /// </summary>
    public class MivanorV3AccessImp : IntermediaAccessLayer, IntermediaDALIControlLayer
    {
        public AGV3ServerTCP agv3Imp;
        private readonly AGV4SimpleIPAccessImp link;

        /// <summary>
        /// A gateway on the local network at ip:port.
        /// </summary>
        public MivanorV3AccessImp(string ip, int port)
        {
            this.link = new AGV4SimpleIPAccessImp(ip, port);
            this.agv3Imp = new AGV3ServerTCP(this.link);
        }

        /// <summary>
        /// A gateway at lip:lport, also reachable through NAT at NATip:NATport and through the cloud
        /// relay cIP:cPort, which knows it by the IDs cid1, cid2 (crc1, crc2 are its cloud checks).
        /// The link starts in the local mode.
        /// </summary>
        public MivanorV3AccessImp(string lip, int lport, string NATip, int NATport, string cIP, int cPort,
            ulong cid1, ulong cid2, ulong crc1, ulong crc2)
        {
            this.link = new AGV4SimpleIPAccessImp(lip, lport);
            this.agv3Imp = new AGV3ServerTCP(this.link);
            this.agv3Imp.changeServerConnection(lip, lport, NATip, NATport, cIP, cPort, cid1, cid2, crc1, crc2);
        }

        public uint getSerialNumber() { return this.link.getSerialNumber(); }
        public bool isOffline() { return this.link.isOffline(); }
        public void setOffline() { this.link.setOffline(); }
        public void setOnline() { this.link.setOnline(); }
        public void closeConnection() { this.link.closeConnection(); }
        public bool isConnected() { return this.link.isConnected(); }
        public bool signIn(string username, string password) { return this.link.signIn(username, password); }
        public void registerNotifyListeners(DALIEventListener enot) { this.link.registerNotifyListeners(enot); }
        public void unregisterNotifyListeners(DALIEventListener enot) { this.link.unregisterNotifyListeners(enot); }
        public void eventNotifier_NotifyListeners() { this.link.eventNotifier_NotifyListeners(); }
        public void eventNotifier_checkEvents() { this.link.eventNotifier_checkEvents(); }
        public void setMivanorGateway(MivanorGateway gw) { this.link.setMivanorGateway(gw); }
        public uint sendCodes(ushort channel, List<byte> barys) { return this.link.sendCodes(channel, barys); }
        public uint sendCodes(ushort channel, byte[] barys) { return this.link.sendCodes(channel, barys); }

        public bool checkResponse(int channel, uint serialnumber, out byte[] data, out DateTime time, int timeout = 1000)
        {
            return this.link.checkResponse(channel, serialnumber, out data, out time, timeout);
        }

        /// <summary>
        /// A V3 server answers Success (open, or signed in), ConnectedButNotOpened (a sign-in is
        /// needed) or FAILED; the link's "signed in" is its Success.
        /// </summary>
        public TestConnectionResult sendTest(int timeout = 600)
        {
            TestConnectionResult r = this.link.sendTest(timeout);
            return r == TestConnectionResult.LOGIN_PASSED ? TestConnectionResult.Success : r;
        }
        public void clearBuffers() { this.link.clearBuffers(); }
        public uint stopAllRunningCommands(ushort channel) { return this.link.stopAllRunningCommands(channel); }
        public bool supportMivanorAddressing() { return this.link.supportMivanorAddressing(); }
        public bool supportMivanorSmartEngine() { return this.link.supportMivanorSmartEngine(); }
        public DateTime getLastWriteTime() { return this.link.getLastWriteTime(); }

        public uint sendDALI102Command(ushort channel, byte DALI102Target, byte DALI102Command, short priorty = 2, short repeattimes = 0)
        {
            return this.link.sendDALI102Command(channel, DALI102Target, DALI102Command, priorty, repeattimes);
        }

        public uint sendDALI102CommandWithDTRs(ushort channel, byte DALI102Target, byte DALI102Command, bool twice = false, short DTR0 = -1, short DTR1 = -1, short DTR2 = -1, bool queryDTR0 = false, bool queryDTR1 = false, bool queryDTR2 = false, short priorty = 2)
        {
            return this.link.sendDALI102CommandWithDTRs(channel, DALI102Target, DALI102Command, twice, DTR0, DTR1, DTR2, queryDTR0, queryDTR1, queryDTR2, priorty);
        }

        public uint sendDALI102DeviceTypeCommandWithDTRs(ushort channel, byte DeviceType, byte DALI102Target, byte DALI102Command, bool twice = false, short DTR0 = -1, short DTR1 = -1, short DTR2 = -1, bool queryDTR0 = false, bool queryDTR1 = false, bool queryDTR2 = false, short priorty = 2)
        {
            return this.link.sendDALI102DeviceTypeCommandWithDTRs(channel, DeviceType, DALI102Target, DALI102Command, twice, DTR0, DTR1, DTR2, queryDTR0, queryDTR1, queryDTR2, priorty);
        }

        public uint sendDALI103Command(ushort channel, byte DALI103Target, byte DALI103OpCode, byte DALI103Command, short priorty = 2, short repeattimes = 0)
        {
            return this.link.sendDALI103Command(channel, DALI103Target, DALI103OpCode, DALI103Command, priorty, repeattimes);
        }

        public uint sendDALI103CommandWithDTRs(ushort channel, byte DALI103Target, byte DALI103OpCode, byte DALI103Command, bool twice = false, short DTR0 = -1, short DTR1 = -1, short DTR2 = -1, bool queryDTR0 = false, bool queryDTR1 = false, bool queryDTR2 = false, short priorty = 2)
        {
            return this.link.sendDALI103CommandWithDTRs(channel, DALI103Target, DALI103OpCode, DALI103Command, twice, DTR0, DTR1, DTR2, queryDTR0, queryDTR1, queryDTR2, priorty);
        }

        public uint sendDALI102ReadBank(ushort channel, byte DALI102Target, int bank, int start, int end, short priorty = 2)
        {
            return this.link.sendDALI102ReadBank(channel, DALI102Target, bank, start, end, priorty);
        }

        public uint sendDALI102ReadWholeBank(ushort channel, byte DALI102Target, int bank, short priorty = 2)
        {
            return this.link.sendDALI102ReadWholeBank(channel, DALI102Target, bank, priorty);
        }

        public uint sendDALI103ReadBank(ushort channel, byte DALI102Target, int bank, int start, int end, short priorty = 2)
        {
            return this.link.sendDALI103ReadBank(channel, DALI102Target, bank, start, end, priorty);
        }

        public uint sendDALI103ReadWholeBank(ushort channel, byte DALI102Target, int bank, short priorty = 2)
        {
            return this.link.sendDALI103ReadWholeBank(channel, DALI102Target, bank, priorty);
        }

        public uint sendDALI105Command(ushort channel, byte Op1, byte Op2, byte Op3, byte Op4, short priorty = 2, short repeattimes = 0)
        {
            return this.link.sendDALI105Command(channel, Op1, Op2, Op3, Op4, priorty, repeattimes);
        }
    }
}
