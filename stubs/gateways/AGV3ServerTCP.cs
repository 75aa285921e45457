// Stand-in for the AGV3 server objects behind MivanorV3AccessImp.agv3Imp. The V3 gateway protocol
// is not available here, so these classes answer as a server that cannot be reached: false, null,
// empty text or 0, and nothing is sent. Only the members the pages call are provided.
using System;
using System.IO;
using mivanor.agv4.implement.v3old.cmdobj;

namespace mivanor.agv4.implement.v3old
{
    /// <summary>
    /// An AGV3 server: its configuration commands and its file storage. Here a server that cannot
    /// be reached.
    /// </summary>
    public class AGV3Server
    {
        public readonly AGV3ServerConfigurator Configurator = new AGV3ServerConfigurator();
        public readonly AGV3ServerFileStorage FileStorage = new AGV3ServerFileStorage();
    }

    /// <summary>
    /// An AGV3 server reached over TCP, directly, through NAT or through the cloud, with its smart
    /// grid commands. Here no connection exists: it is never alive and in no mode, and every
    /// change fails.
    /// </summary>
    public class AGV3ServerTCP : AGV3Server
    {
        public readonly AGV3SmartGridAccess SmartGrid = new AGV3SmartGridAccess();

        public bool isConnectionAlive()
        {
            return false;
        }

        public bool isNATMode()
        {
            return false;
        }

        public bool isCloudMode()
        {
            return false;
        }

        /// <summary>
        /// Would set the local, NAT and cloud addresses and the four cloud keys; fails, and nothing
        /// is kept.
        /// </summary>
        public bool changeServerConnection(string ip, int port, string natIP, int natPort, string cloudIP, int cloudPort,
            ulong key0, ulong key1, ulong key2, ulong key3)
        {
            return false;
        }

        public bool changeToEthernetMode()
        {
            return false;
        }

        public bool changeToCloudMode()
        {
            return false;
        }
    }

    /// <summary>
    /// The configuration commands of an AGV3 server. Here every read gives null, "" or 0 and every
    /// command fails.
    /// </summary>
    public class AGV3ServerConfigurator
    {
        /// <summary>
        /// null: the ID could not be read.
        /// </summary>
        public AGV3ServerUIDAndVersion GetUniqueIDAndVersion()
        {
            return null;
        }

        public string getServiceHostName()
        {
            return "";
        }

        public string getServiceInstanceName()
        {
            return "";
        }

        public string getFirmwareVersion()
        {
            return "";
        }

        public string getHardwareVersion()
        {
            return "";
        }

        public bool isProgramProtected()
        {
            return false;
        }

        public bool turnonProgramProtection()
        {
            return false;
        }

        public UInt64 getMacAddressData()
        {
            return 0;
        }

        public bool restartServer()
        {
            return false;
        }
    }

    /// <summary>
    /// The file storage of an AGV3 server. Here no file can be read.
    /// </summary>
    public class AGV3ServerFileStorage
    {
        /// <summary>
        /// Would copy the whole file into the stream; fails and writes nothing.
        /// </summary>
        public bool readGenericWholeFile(int fileNo, Stream target, object progress)
        {
            return false;
        }
    }

    /// <summary>
    /// The smart grid commands of an AGV3 server. Here the server has no grid server slots and
    /// every command fails.
    /// </summary>
    public class AGV3SmartGridAccess
    {
        public bool setSmartGridEnableness(uint enables)
        {
            return false;
        }

        public bool setSmartGridIPGroup(string multicastIP)
        {
            return false;
        }

        public bool setSmartGridPort(uint port)
        {
            return false;
        }

        public bool clearAllGridServers()
        {
            return false;
        }

        public uint getGridServerCount()
        {
            return 0;
        }

        public bool setGridServer(int index, AGV3SmartGridServerConfig server)
        {
            return false;
        }

        public bool setMySmartGrid(AGV3SmartGridServerConfig server)
        {
            return false;
        }
    }
}
