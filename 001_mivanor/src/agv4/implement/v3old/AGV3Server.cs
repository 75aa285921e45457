using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using mivanor.agv4.dali;
using mivanor.agv4.dali.config;
using mivanor.agv4.dali.extFlash;
using mivanor.agv4.implement.smpip;
using mivanor.agv4.implement.v3old.cmdobj;

namespace mivanor.agv4.implement.v3old
{
    /// <summary>
    /// An AGV3 server: its configuration commands and its file storage, both carried on the
    /// gateway's frame link (the simple-IP transport) as the smart-engine commands of channel 0.
    /// </summary>
    public class AGV3Server
    {
        public readonly AGV3ServerConfigurator Configurator;
        public readonly AGV3ServerFileStorage FileStorage;
        /// <summary>
        /// The frame link to the server; MivanorV3AccessImp passes its DALI traffic through it too.
        /// </summary>
        internal readonly AGV4SimpleIPAccessImp Link;
        /// <summary>
        /// The smart engine of the server on channel 0, which carries every configuration command.
        /// </summary>
        internal readonly MivanorSmartEngine Engine;

        public AGV3Server(AGV4SimpleIPAccessImp link)
        {
            this.Link = link;
            this.Engine = new MivanorSmartEngine(link, 0);
            this.Configurator = new AGV3ServerConfigurator(this.Engine);
            this.FileStorage = new AGV3ServerFileStorage(this.Engine);
        }
    }

    /// <summary>
    /// The configuration commands of an AGV3 server, each mapped onto the smart-engine command that
    /// reads or writes the same data: F0 00 identity, version, name and sign-in state; F0 17/18 the
    /// host name (the gateway's second name); F0 19 Ethernet; F0 10 + F0 13 program protection
    /// (the sign-in requirement); F0 F1 restart.
    /// </summary>
    public class AGV3ServerConfigurator
    {
        private readonly MivanorSmartEngine engine;

        internal AGV3ServerConfigurator(MivanorSmartEngine engine)
        {
            this.engine = engine;
        }

        /// <summary>
        /// The open information (F0 00), or null when the server does not answer.
        /// </summary>
        private ControlDeviceInformation readOpenInformation()
        {
            ControlDeviceInformation di = new ControlDeviceInformation();
            return this.engine.readDeviceOpenInformation(di) ? di : null;
        }

        /// <summary>
        /// The unique ID, four 32-bit parts, high part first; null when it could not be read.
        /// </summary>
        public AGV3ServerUIDAndVersion GetUniqueIDAndVersion()
        {
            ControlDeviceInformation di = readOpenInformation();
            if (di == null)
                return null;
            AGV3ServerUIDAndVersion id = new AGV3ServerUIDAndVersion();
            id.UniqueID1 = (uint)(di.DeviceUUID1 >> 32);
            id.UniqueID2 = (uint)di.DeviceUUID1;
            id.UniqueID3 = (uint)(di.DeviceUUID2 >> 32);
            id.UniqueID4 = (uint)di.DeviceUUID2;
            return id;
        }

        /// <summary>
        /// The host name, kept in the gateway's second (BLE) name; "" when it could not be read.
        /// </summary>
        public string getServiceHostName()
        {
            ControlDeviceInformation di = new ControlDeviceInformation();
            if (!this.engine.readExtendedInformation(di))
                return "";
            return di.AGV4Extend.BLEDeviceName;
        }

        /// <summary>
        /// The service instance name, which is the gateway's name; "" when it could not be read.
        /// </summary>
        public string getServiceInstanceName()
        {
            ControlDeviceInformation di = readOpenInformation();
            return di == null ? "" : di.DeviceName;
        }

        public bool setServiceHostName(string name)
        {
            return this.engine.changeBLEDeviceName(name);
        }

        public bool setServiceInstanceName(string name)
        {
            return this.engine.changeDeviceName(name);
        }

        /// <summary>
        /// The firmware version "fw.minor.build" from the version code (hardware in the top byte,
        /// firmware in the next); "" when it could not be read.
        /// </summary>
        public string getFirmwareVersion()
        {
            ControlDeviceInformation di = readOpenInformation();
            if (di == null)
                return "";
            ulong v = di.VersionCode;
            return ((v >> 16) & 0xFF) + "." + ((v >> 8) & 0xFF) + "." + (v & 0xFF);
        }

        /// <summary>
        /// The hardware version (top byte of the version code); "" when it could not be read.
        /// </summary>
        public string getHardwareVersion()
        {
            ControlDeviceInformation di = readOpenInformation();
            return di == null ? "" : ((di.VersionCode >> 24) & 0xFF).ToString();
        }

        /// <summary>
        /// Whether the program is protected, that is whether the gateway requires a sign-in.
        /// </summary>
        public bool isProgramProtected()
        {
            ControlDeviceInformation di = readOpenInformation();
            return di != null && di.SigninRequired;
        }

        /// <summary>
        /// Turns the sign-in requirement on, keeping the other device parameters as read.
        /// </summary>
        public bool turnonProgramProtection()
        {
            ControlDeviceInformation di = new ControlDeviceInformation();
            if (!this.engine.readDeviceInformation(di))
                return false;
            di.SigninRequired = true;
            return this.engine.updateDeviceParameters(di);
        }

        /// <summary>
        /// The Ethernet MAC address, first byte in the lowest 8 bits; 0 when it could not be read.
        /// </summary>
        public UInt64 getMacAddressData()
        {
            ControlDeviceInformation di = new ControlDeviceInformation();
            if (!this.engine.readEthernetParameters(di))
                return 0;
            ulong mac = di.AGV4Extend.EthernetV4MacAddress;
            ulong data = 0;
            for (int i = 0; i < 6; i++)
            {
                data |= ((mac >> (8 * (5 - i))) & 0xFF) << (8 * i);
            }
            return data;
        }

        /// <summary>
        /// Restarts the server with its access key (the two UUIDs, each little-endian).
        /// </summary>
        public bool readServerParameters(ControlDeviceInformation di)
        {
            return AGV3ServerParameterRecords.read(this.engine, di);
        }

        public bool writeServerParameters(ControlDeviceInformation di)
        {
            return AGV3ServerParameterRecords.write(this.engine, di);
        }

        public bool restartServer()
        {
            ControlDeviceInformation di = readOpenInformation();
            if (di == null)
                return false;
            byte[] key = new byte[16];
            for (int i = 0; i < 8; i++)
            {
                key[i] = (byte)(di.DeviceUUID1 >> (8 * i));
                key[8 + i] = (byte)(di.DeviceUUID2 >> (8 * i));
            }
            return this.engine.reboot(key);
        }
    }

    /// <summary>
    /// The server parameters that the gateway's records carry, read into and written from
    /// AGV3Extend of a device information: Ethernet (F0 19 / F0 1A; address 0.0.0.0 means DHCP),
    /// cloud server and time zone (F0 1B / F0 1C), and from the device parameters (F0 10 / F0 13)
    /// the thermal protection (overheat, recovered and fan-on temperatures, the first three thermal
    /// points) and two access flags: bit 0 "security disabled" (no sign-in required) and bit 6
    /// "ModBus TCP client allowed". The other access flags, the time server address, the ModBus
    /// delay and the fan-off point have no place on the gateway and stay in the configuration.
    /// </summary>
    public static class AGV3ServerParameterRecords
    {
        public const int SECURITY_DISABLED = 0, SECURITY_MODBUS = 6;

        public static bool read(MivanorSmartEngine engine, ControlDeviceInformation di)
        {
            AGV3ExtendDeviceInformation p = di.AGV3Extend;
            if (!engine.readDeviceInformation(di) || !engine.readEthernetParameters(di) || !engine.readCloudAndGRIDParameters(di))
                return false;
            AGV4ExtendDeviceInformation v4 = di.AGV4Extend;
            p.EthernetUseStatic = v4.EthernetV4IP != 0;
            p.EthernetLocalIPv4 = ipText(v4.EthernetV4IP);
            p.EthernetMaskv4 = ipText(v4.EthernetV4Mask);
            p.EthernetGatewayIPv4 = ipText(v4.EthernetV4Gateway);
            p.AGCloudServer.ServerIP = v4.getCloudServerIPv4();
            p.AGCloudServer.ServerPort = (int)v4.CloudServerPort;
            uint flags = p.SecurityFlag.copyToUInt() & ~((1u << SECURITY_DISABLED) | (1u << SECURITY_MODBUS));
            flags |= di.SigninRequired ? 0 : 1u << SECURITY_DISABLED;
            flags |= di.ModBusTCP ? 1u << SECURITY_MODBUS : 0;
            p.SecurityFlag.copyFromUInt(flags);
            p.ProgramProtected = di.SigninRequired;
            string[] pts = p.DALIThermalPoints.copyToString().Split(',');
            p.DALIThermalPoints.copyFromString(di.DALIBusDownTemperature + "," + di.DALIBusRestoreTemperature + ","
                + (pts.Length > 2 ? pts[2] : "0") + "," + (pts.Length > 3 ? pts[3] : "0"));
            return true;
        }

        public static bool write(MivanorSmartEngine engine, ControlDeviceInformation di)
        {
            AGV3ExtendDeviceInformation p = di.AGV3Extend;
            // The records are read first so that what the V3 parameters do not cover is kept.
            ControlDeviceInformation cur = new ControlDeviceInformation();
            if (!engine.readDeviceInformation(cur) || !engine.readEthernetParameters(cur) || !engine.readCloudAndGRIDParameters(cur))
                return false;
            AGV4ExtendDeviceInformation v4 = cur.AGV4Extend;
            v4.EthernetV4IP = p.EthernetUseStatic ? ipNumber(p.EthernetLocalIPv4) : 0;
            v4.EthernetV4Mask = p.EthernetUseStatic ? ipNumber(p.EthernetMaskv4) : 0;
            v4.EthernetV4Gateway = p.EthernetUseStatic ? ipNumber(p.EthernetGatewayIPv4) : 0;
            v4.setCloudServerIPv4(p.AGCloudServer.ServerIP);
            v4.CloudServerPort = (uint)p.AGCloudServer.ServerPort;
            v4.TimeZoneMinutes = di.AGV4Extend.TimeZoneMinutes;
            uint flags = p.SecurityFlag.copyToUInt();
            cur.SigninRequired = (flags & (1u << SECURITY_DISABLED)) == 0;
            cur.ModBusTCP = (flags & (1u << SECURITY_MODBUS)) != 0;
            string[] pts = p.DALIThermalPoints.copyToString().Split(',');
            int t;
            if (pts.Length > 0 && int.TryParse(pts[0], out t)) cur.DALIBusDownTemperature = t;
            if (pts.Length > 1 && int.TryParse(pts[1], out t)) cur.DALIBusRestoreTemperature = t;
            if (pts.Length > 2 && int.TryParse(pts[2], out t)) cur.DALIBusFanOnTemperature = t;
            return engine.updateDeviceParameters(cur) && engine.updateEthernetParameters(cur) && engine.updateCloudAndGRIDParameters(cur);
        }

        private static string ipText(ulong v)
        {
            return ((v >> 24) & 0xFF) + "." + ((v >> 16) & 0xFF) + "." + ((v >> 8) & 0xFF) + "." + (v & 0xFF);
        }

        /// <summary>
        /// The IPv4 address as a big-endian number; 0 for text that is not an IPv4 address.
        /// </summary>
        private static ulong ipNumber(string text)
        {
            System.Net.IPAddress ip;
            if (text == null || !System.Net.IPAddress.TryParse(text, out ip) || ip.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork)
                return 0;
            byte[] b = ip.GetAddressBytes();
            return (ulong)b[0] << 24 | (ulong)b[1] << 16 | (ulong)b[2] << 8 | b[3];
        }
    }

    /// <summary>
    /// The file storage of an AGV3 server: the files of the gateway's flash disk (see
    /// MivanorExternalFlash), read through the smart engine's flash reads.
    /// </summary>
    public class AGV3ServerFileStorage
    {
        private readonly MivanorSmartEngine engine;

        internal AGV3ServerFileStorage(MivanorSmartEngine engine)
        {
            this.engine = engine;
        }

        /// <summary>
        /// Copies file fileNo (0 the configuration file, 1 the phone UI file) into target. Fails when
        /// the disk has no directory, the file is empty or a read fails; progress is not used.
        /// </summary>
        public bool readGenericWholeFile(int fileNo, Stream target, object progress)
        {
            if (fileNo < 0 || fileNo > 1)
                return false;
            List<byte> dir = new List<byte>();
            if (!this.engine.readAllFlashStorage(MivanorExternalFlash.EXT_BASE + MivanorExternalFlash.DIR_OFFSET, 128, dir) || dir.Count < 28)
                return false;
            if (Encoding.ASCII.GetString(dir.ToArray(), 0, 4) != "MXFD")
                return false;
            int offset = BitConverter.ToInt32(dir.ToArray(), 4 + 8 * fileNo);
            int length = BitConverter.ToInt32(dir.ToArray(), 8 + 8 * fileNo);
            if (length <= 0)
                return false;
            List<byte> data = new List<byte>();
            if (!this.engine.readAllFlashStorage(MivanorExternalFlash.EXT_BASE + offset, length, data) || data.Count < length)
                return false;
            target.Write(data.ToArray(), 0, length);
            return true;
        }
    }
}
