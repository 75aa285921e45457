using System.Collections.Generic;

namespace mivanor.agv4.implement.v3old.cmdobj
{
    /// <summary>
    /// The settings and identity of an AGV3 gateway as the configurator keeps them: service names,
    /// addresses and ports, cloud and time servers, Ethernet setup, channel temperatures, smart
    /// grid, variables and the smart scenes, triggers and running scenes. AGV3ExtendDeviceInformation
    /// saves and loads them.
    /// </summary>
    public class AGV3ServerParameters
    {
        /// <summary>
        /// Number of DALI channels of an AGV3 gateway; the size of the per-channel arrays.
        /// </summary>
        public const int CHANNEL_COUNT = 4;
        /// <summary>
        /// Number of cloud service keys.
        /// </summary>
        public const int CLOUD_KEY_COUNT = 4;

        public string ServiceInstanceName = "";
        public string ServiceHostName = "";
        public string ServerIP = "";
        public ulong ConfiguratorNo = 0;
        public ulong StateNo = 0;
        public string Company = "";
        public string URL = "";
        public string SupportFeature = "";
        public string ModelName = "";
        public string FirmProtocol = "";
        public string Email = "";
        public string UUID = "";
        public int TCPPort = 0;
        public int DALIChannelCount = 0;
        public string PreferConnection = "";
        public string MacAddress = "";
        public string FirmwareVersion = "";
        public string HardwareVersion = "";
        /// <summary>
        /// Whether the gateway's program is protected by a password, as last read from it.
        /// </summary>
        public bool ProgramProtected = false;

        public AGV3RemoteServerInfo TimeServer = new AGV3RemoteServerInfo();
        public AGV3RemoteServerInfo AGCloudServer = new AGV3RemoteServerInfo();
        public ulong[] CloudServiceKeys = new ulong[CLOUD_KEY_COUNT];

        public string NAT_ExtIP = "";
        public int NAT_ExtPort = 0;

        public string EthernetIPConfig = "";
        public bool EthernetUseStatic = false;
        public string EthernetLocalIPv4 = "";
        public string EthernetGatewayIPv4 = "";
        public string EthernetMaskv4 = "";

        public uint[] DALIChannelTemperature = new uint[CHANNEL_COUNT];
        public uint[] DALIChannelOverheat = new uint[CHANNEL_COUNT];
        public uint DALIChannelPowerFlag = 0;
        public AGV3ThermalPoints DALIThermalPoints = new AGV3ThermalPoints();

        public int ModBusDelay = 0;
        public AGV3SecurityFlag SecurityFlag = new AGV3SecurityFlag();
        public AGV3SmartGridParameters SmartGrid = new AGV3SmartGridParameters();

        public ulong DiskSpace = 0;
        public ulong DiskFreeSpace = 0;
        public uint MaxFile = 0;
        public uint MaxFileSize = 0;

        public List<uint> GlobalSceneVariables = new List<uint>();
        public List<uint> NonVolatiledVariables = new List<uint>();

        public List<AGV3SmartScene> SmartScenes = new List<AGV3SmartScene>();
        public List<AGV3Trigger> SmartTriggers = new List<AGV3Trigger>();
        public List<AGV3ActiveSmartScene> RunningScenes = new List<AGV3ActiveSmartScene>();

        /// <summary>
        /// Sets the first two cloud service keys to the gateway's unique ID (the IDs the cloud
        /// relay knows it by, see AGV3ServerTCP.changeServerConnection), read from the gateway;
        /// false, and the keys unchanged, when it cannot be read.
        /// </summary>
        public bool generateCloudServiceID(MivanorV3AccessImp imp)
        {
            AGV3ServerUIDAndVersion id = imp.agv3Imp.Configurator.GetUniqueIDAndVersion();
            if (id == null)
                return false;
            this.CloudServiceKeys[0] = (ulong)id.UniqueID1 << 32 | id.UniqueID2;
            this.CloudServiceKeys[1] = (ulong)id.UniqueID3 << 32 | id.UniqueID4;
            return true;
        }
    }
}
