using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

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
        /// Gives the gateway its cloud service IDs (keys 0 and 1) from the hex digits of its UUID
        /// text (the last 32, zero-padded: high 16, low 16), when it has none yet. The checks (keys 2 and 3) are the
        /// gateway's own and are left as they are.
        /// </summary>
        public void generateCloudServiceID(MivanorV3AccessImp access)
        {
            if (CloudServiceKeys[0] != 0 || CloudServiceKeys[1] != 0)
                return;
            StringBuilder hex = new StringBuilder();
            foreach (char c in UUID)
            {
                if (Uri.IsHexDigit(c)) hex.Append(c);
            }
            string h = hex.ToString().PadLeft(32, '0');
            CloudServiceKeys[0] = ulong.Parse(h.Substring(h.Length - 32, 16), NumberStyles.HexNumber);
            CloudServiceKeys[1] = ulong.Parse(h.Substring(h.Length - 16), NumberStyles.HexNumber);
        }
    }
}
