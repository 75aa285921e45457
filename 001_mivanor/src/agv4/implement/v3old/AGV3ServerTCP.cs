using System.Net;
using mivanor.agv4.dali;
using mivanor.agv4.dali.config;
using mivanor.agv4.implement.smpip;

namespace mivanor.agv4.implement.v3old
{
    /// <summary>
    /// An AGV3 server reached over TCP, directly, through NAT or through the cloud relay, with its
    /// smart grid commands. The link and its modes are those of the simple-IP transport.
    /// </summary>
    public class AGV3ServerTCP : AGV3Server
    {
        public readonly AGV3SmartGridAccess SmartGrid;

        public AGV3ServerTCP(AGV4SimpleIPAccessImp link) : base(link)
        {
            this.SmartGrid = new AGV3SmartGridAccess(this.Engine);
        }

        /// <summary>
        /// Whether the link to the server is open.
        /// </summary>
        public bool isConnectionAlive()
        {
            return this.Link.isConnected();
        }

        public bool isNATMode()
        {
            return this.Link.isNATMode();
        }

        public bool isCloudMode()
        {
            return this.Link.isCloudMode();
        }

        /// <summary>
        /// Sets the local, NAT and cloud addresses; the cloud link is opened with the first two
        /// cloud keys (the gateway's IDs). Takes effect at the next connect.
        /// </summary>
        public bool changeServerConnection(string ip, int port, string natIP, int natPort, string cloudIP, int cloudPort,
            ulong key0, ulong key1, ulong key2, ulong key3)
        {
            this.Link.changeLocalIPandPort(ip, port);
            this.Link.changeNATIPandPort(natIP, natPort);
            this.Link.changeCloudIPandPort(cloudIP, cloudPort, key0, key1);
            return true;
        }

        public bool changeToEthernetMode()
        {
            this.Link.changeToEthernetMode();
            return this.Link.isLocalMode();
        }

        /// <summary>
        /// Switches to the cloud relay; false (and the local mode) when the cloud address or IDs
        /// are not set.
        /// </summary>
        public bool changeToCloudMode()
        {
            this.Link.enterCloudMode();
            return this.Link.isCloudMode();
        }

        public bool changeToNATMode()
        {
            this.Link.changeToNATMode();
            return this.Link.isNATMode();
        }
    }

    /// <summary>
    /// The smart grid commands of an AGV3 server, carried in the gateway's cloud/GRID record (F0 1B
    /// read, F0 1C write, read-modify-write): the grid function flags in the GRID group key, the
    /// multicast group and port in the MQTT server address and port, the number of grid server
    /// slots in the GRID channel count and this gateway's own grid in the GRID channel ID. The record
    /// holds no list of the other grid servers.
    /// </summary>
    public class AGV3SmartGridAccess
    {
        private readonly MivanorSmartEngine engine;

        internal AGV3SmartGridAccess(MivanorSmartEngine engine)
        {
            this.engine = engine;
        }

        private delegate void RecordChange(AGV4ExtendDeviceInformation rec);

        private bool change(RecordChange edit)
        {
            ControlDeviceInformation di = new ControlDeviceInformation();
            if (!this.engine.readCloudAndGRIDParameters(di))
                return false;
            edit(di.AGV4Extend);
            return this.engine.updateCloudAndGRIDParameters(di);
        }

        /// <summary>
        /// Reads the flags, the multicast group and port and this gateway's own grid into grid.
        /// </summary>
        public bool readSmartGrid(cmdobj.AGV3SmartGridParameters grid)
        {
            ControlDeviceInformation di = new ControlDeviceInformation();
            if (!this.engine.readCloudAndGRIDParameters(di))
                return false;
            grid.CopyEnableFrom(di.AGV4Extend.GRIDGroupKey);
            grid.GRIDMulticastIP = di.AGV4Extend.getMQTTServerIPinIPv4();
            grid.GRIDMulticastPort = di.AGV4Extend.MQTTServerPort;
            grid.myGRIDID = di.AGV4Extend.GRIDChannelID;
            return true;
        }

        public bool setSmartGridEnableness(uint enables)
        {
            return change(r => r.GRIDGroupKey = enables);
        }

        /// <summary>
        /// Sets the IPv4 multicast group; false when the text is not an IP address.
        /// </summary>
        public bool setSmartGridIPGroup(string multicastIP)
        {
            IPAddress ip;
            if (multicastIP == null || !IPAddress.TryParse(multicastIP, out ip))
                return false;
            return change(r => r.setMQTTServerIPv4(multicastIP));
        }

        public bool setSmartGridPort(uint port)
        {
            return change(r => r.MQTTServerPort = port & 0xFFFF);
        }

        /// <summary>
        /// Clears this gateway's own grid.
        /// </summary>
        public bool clearAllGridServers()
        {
            return change(r => r.GRIDChannelID = 0);
        }

        /// <summary>
        /// The number of grid server slots; 0 when it could not be read.
        /// </summary>
        public uint getGridServerCount()
        {
            ControlDeviceInformation di = new ControlDeviceInformation();
            if (!this.engine.readCloudAndGRIDParameters(di))
                return 0;
            return di.AGV4Extend.GRIDMaxChannel;
        }

        /// <summary>
        /// Accepts a server for a slot that exists; the record keeps no other servers.
        /// </summary>
        public bool setGridServer(int index, AGV3SmartGridServerConfig server)
        {
            return server != null && index >= 0 && index < getGridServerCount();
        }

        public bool setMySmartGrid(AGV3SmartGridServerConfig server)
        {
            if (server == null)
                return false;
            return change(r => r.GRIDChannelID = server.GRIDID);
        }
    }
}
