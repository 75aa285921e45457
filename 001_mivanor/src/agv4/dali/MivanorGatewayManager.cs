/*
 * Builds a MivanorGateway for each supported transport: a generic access layer, ZenriVan Modbus
 * TCP, AGV3 with or without NAT and relay settings, BLE, serial port and V4 simple IP. Each
 * factory creates the transport object, fills the gateway's Channels array with one
 * DALIChannelControl per index, assigns AccessLayer, and writes the connection settings into
 * Configurations under APIMivanorGateway keys. The methods are static and keep no state between
 * calls; the factories only construct objects. A separate helper opens a serial port, reads device
 * information and closes the port again.
 */
using System;
using mivanor.agv4.dali.api;
using mivanor.agv4.dali.config;
using mivanor.agv4.implement.ble;
using mivanor.agv4.implement.zenrivan;
using mivanor.agv4.implement.serial;
using mivanor.agv4.implement.smpip;
using mivanor.agv4.implement.v3old;
namespace mivanor.agv4.dali
{
    /// <summary>
    /// Static factory methods only; every method creates a new gateway and a new transport object
    /// on each call.
    /// </summary>
    public class MivanorGatewayManager
    {

        /// <summary>
        /// Builds a gateway over any access layer with noChnls channels, each bound to the same
        /// gateway and layer. A noChnls of 0 gives an empty Channels array, and a negative value
        /// makes the array creation throw OverflowException. Configurations and Cache are left as
        /// the MivanorGateway constructor sets them.
        /// </summary>
        public static MivanorGateway createGatewayConnection(IntermediaAccessLayer impLayer, int noChnls)
        {
            MivanorGateway gw = new MivanorGateway(impLayer);
            gw.Channels = new DALIChannelControl[noChnls];
            for (int j = 0; j < gw.Channels.Length; j++)
            {
                // The channel number is the array index cast to ushort, so for noChnls = 3 the
                // channels are numbered 0, 1 and 2.
                gw.Channels[j] = new DALIChannelControl(gw, impLayer, (ushort)j);
            }
            gw.AccessLayer = impLayer;
            return gw;
        }

        /// <summary>
        /// Creates a ZenriVan Modbus TCP gateway and records the connect type, IP and port as
        /// strings in Configurations.
        /// </summary>
        public static MivanorGateway createGatewayConnectionByZenriVan(string ip, int port, int noChnls)
        {
            ZenriVanModbusTCPAccessImp impLayer = new ZenriVanModbusTCPAccessImp(ip, port);
            MivanorGateway gw = createGatewayConnection(impLayer, 2);
            gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_CONNECTTYPE, APIMivanorGateway.GATEWAY_TYPE_ZENRIVAN);
            gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_CONNECTION, ip);
            gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_PORT, port.ToString());
            // Channels is rebuilt here from noChnls, so the gateway ends with noChnls channels
            // whatever count was passed to createGatewayConnection above; with noChnls = 1 it has
            // one channel, not two.
            gw.Channels = new DALIChannelControl[noChnls];
            for (int j = 0; j < gw.Channels.Length; j++)
            {
                gw.Channels[j] = new DALIChannelControl(gw, impLayer, (ushort)j);
            }
            gw.AccessLayer = impLayer;

            // The cached device information gets a fixed name, and both UUIDs and both version
            // fields are set to 0.
            gw.Cache.DeviceInformation.DeviceName = "ZenriVan DALI Gateway";
            gw.Cache.DeviceInformation.DeviceUUID1 = 0;
            gw.Cache.DeviceInformation.DeviceUUID2 = 0;
            gw.Cache.DeviceInformation.VersionCode = 0;
            gw.Cache.DeviceInformation.VersionDate = 0;
            return gw;
        }
        /// <summary>
        /// Creates an AGV3 gateway from a direct IP and port and records the host, instance, user,
        /// password, port and channel count in Configurations.
        /// </summary>
        public static MivanorGateway createGatewayConnectionByAGV3(string ip, int port,
            int NoDALIChnls, string HostName, string InstanceName, string userName, string password)
        {
            MivanorV3AccessImp impLayer = new MivanorV3AccessImp(ip, port);
            // A count of zero or less falls back to 4 channels, so NoDALIChnls = 0 or -2 both give
            // 4.
            if (NoDALIChnls <= 0)
            {
                NoDALIChnls = 4;
            }
            MivanorGateway gw = createGatewayConnection(impLayer, NoDALIChnls);
            gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_CONNECTTYPE, APIMivanorGateway.GATEWAY_TYPE_AGV3);
            gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_CONNECTION, ip);
            gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_HOSTNAME, HostName);
            gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_INSTANCENAME, InstanceName);
            gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_USERNAME, userName);
            gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_PASSWORD, password);
            gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_PORT, port.ToString());
            // The recorded channel count is the value after the fallback, so a call with 0 stores
            // "4".
            gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_DALICHANNELS, NoDALIChnls.ToString());


            // Channels is rebuilt with the same adjusted count, so the array created in
            // createGatewayConnection is replaced by one of equal length.
            gw.Channels = new DALIChannelControl[NoDALIChnls];
            for (int j = 0; j < gw.Channels.Length; j++)
            {
                gw.Channels[j] = new DALIChannelControl(gw, impLayer, (ushort)j);
            }
            gw.AccessLayer = impLayer;

            // The cached device name comes from InstanceName; the UUID and version fields are
            // zeroed.
            gw.Cache.DeviceInformation.DeviceName = InstanceName;
            gw.Cache.DeviceInformation.DeviceUUID1 = 0;
            gw.Cache.DeviceInformation.DeviceUUID2 = 0;
            gw.Cache.DeviceInformation.VersionCode = 0;
            gw.Cache.DeviceInformation.VersionDate = 0;
            return gw;
        }
        /// <summary>
        /// AGV3 overload that also passes NAT and cIP/cPort addresses plus the cid and crc values
        /// to the access layer. Only lip and lport are recorded in Configurations; the NAT, cIP and
        /// id values are held by the access layer alone.
        /// </summary>
        public static MivanorGateway createGatewayConnectionByAGV3(string lip, int lport, string NATip, int NATport,
            string cIP, int cPort, ulong cid1, ulong cid2, ulong crc1, ulong crc2,
            int NoDALIChnls, string HostName, string InstanceName, string userName, string password)
        {
            MivanorV3AccessImp impLayer = new MivanorV3AccessImp(lip, lport, NATip, NATport, cIP, cPort, cid1, cid2, crc1, crc2);
            // Same fallback as the direct overload: a count of zero or less becomes 4.
            if (NoDALIChnls <= 0)
            {
                NoDALIChnls = 4;
            }
            MivanorGateway gw = createGatewayConnection(impLayer, NoDALIChnls);
            gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_CONNECTTYPE, APIMivanorGateway.GATEWAY_TYPE_AGV3);
            gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_CONNECTION, lip);
            gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_HOSTNAME, HostName);
            gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_INSTANCENAME, InstanceName);
            gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_USERNAME, userName);
            gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_PASSWORD, password);
            gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_PORT, lport.ToString());
            gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_DALICHANNELS, NoDALIChnls.ToString());


            gw.Channels = new DALIChannelControl[NoDALIChnls];
            for (int j = 0; j < gw.Channels.Length; j++)
            {
                gw.Channels[j] = new DALIChannelControl(gw, impLayer, (ushort)j);
            }
            gw.AccessLayer = impLayer;
            
            gw.Cache.DeviceInformation.DeviceName = InstanceName;
            gw.Cache.DeviceInformation.DeviceUUID1 = 0;
            gw.Cache.DeviceInformation.DeviceUUID2 = 0;
            gw.Cache.DeviceInformation.VersionCode = 0;
            gw.Cache.DeviceInformation.VersionDate = 0;
            return gw;
        }
        /// <summary>
        /// Creates a single-channel BLE gateway from a numeric device address. Any exception thrown
        /// inside the try, including one from the AGV4BLEAccessImp constructor, makes the method
        /// return null, so callers must check for null.
        /// </summary>
        public static MivanorGateway createGatewayConnectionByBLE(ulong deviceAddr, string BLEName, string userName, string passWord)
        {
            try
            {
                AGV4BLEAccessImp impLayer = new AGV4BLEAccessImp(deviceAddr);
                
                MivanorGateway gw = new MivanorGateway(impLayer);

                gw.Channels = new DALIChannelControl[1];
                for (int j = 0; j < gw.Channels.Length; j++)
                {
                    gw.Channels[j] = new DALIChannelControl(gw, impLayer, (ushort)j);
                }
                // ToString("X") writes the address as uppercase hexadecimal without leading zeros,
                // so 0x00A1B2 is stored as "A1B2".
                string deviceAddrString = deviceAddr.ToString("X");

                gw.AccessLayer = impLayer;
                gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_CONNECTTYPE, APIMivanorGateway.GATEWAY_TYPE_BLE);
                gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_CONNECTION, deviceAddrString);
                gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_BLENAME, BLEName);
                gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_USERNAME, userName);
                gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_PASSWORD, passWord);

                return gw;
            }
            catch (Exception )
            {
                return null;
            }
        }
        /// <summary>
        /// Same as the address overload, but it takes the address and name from a BLEDevices
        /// record, and any exception again gives null.
        /// </summary>
        public static MivanorGateway createGatewayConnectionByBLE(BLEDevices deviceID, string userName, string passWord)
        {
            try
            {
                AGV4BLEAccessImp impLayer = new AGV4BLEAccessImp(deviceID);

                MivanorGateway gw = new MivanorGateway(impLayer);

                gw.Channels = new DALIChannelControl[1];
                for (int j = 0; j < gw.Channels.Length; j++)
                {
                    gw.Channels[j] = new DALIChannelControl(gw, impLayer, (ushort)j);
                }

                gw.AccessLayer = impLayer;
                gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_CONNECTTYPE, APIMivanorGateway.GATEWAY_TYPE_BLE);
                // The MAC address is stored in the same hex form under both the connection key and
                // the MAC address key.
                gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_CONNECTION, deviceID.DeviceMacAddress.ToString("X"));
                gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_MACADDR, deviceID.DeviceMacAddress.ToString("X"));
                gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_BLENAME, deviceID.DeviceName);
                gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_USERNAME, userName);
                gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_PASSWORD, passWord);

                return gw;
            }
            catch (Exception )
            {
                return null;
            }
        }
        /// <summary>
        /// Creates a single-channel serial gateway. There is no try block here, so an exception
        /// from the serial layer reaches the caller instead of becoming null.
        /// </summary>
        public static MivanorGateway createGatewayConnectionBySerialPort(string portName,string userName, string passWord)
        {
            AGV4SerialAccessImp impLayer = new AGV4SerialAccessImp(portName);

            MivanorGateway gw = new MivanorGateway(impLayer);
            gw.Channels = new DALIChannelControl[1];
            for (int j = 0; j < gw.Channels.Length; j++)
            {
                gw.Channels[j] = new DALIChannelControl(gw, impLayer, (ushort)j);
            }

            gw.AccessLayer = impLayer;
            gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_CONNECTTYPE, APIMivanorGateway.GATEWAY_TYPE_SERIAL);
            gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_CONNECTION, portName);
            gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_USERNAME, userName);
            gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_PASSWORD, passWord);

            return gw;
        }
        /// <summary>
        /// Uses port 8011, user name "user" and maxGRIDNo 0, so the gateway gets one channel.
        /// </summary>
        public static MivanorGateway createGatewayConnectionByV4SimpleIP(string serverIP, string passWord)
        {
            return createGatewayConnectionByV4SimpleIP(serverIP, 8011, "user", passWord, 0);
        }
        /// <summary>
        /// Same defaults as the overload above, with the fixed default password shown.
        /// </summary>
        public static MivanorGateway createGatewayConnectionByV4SimpleIP(string serverIP)
        {
            return createGatewayConnectionByV4SimpleIP(serverIP, 8011, "user", "pass", 0);
        }
        /// <summary>
        /// Creates a V4 simple IP gateway and records the IP, port, user name and password in
        /// Configurations; maxGRIDNo sets the channel count.
        /// </summary>
        public static MivanorGateway createGatewayConnectionByV4SimpleIP(string serverIP, int serverPort, string userName, string passWord, int maxGRIDNo)
        {
            AGV4SimpleIPAccessImp impLayer = new AGV4SimpleIPAccessImp(serverIP, serverPort);

            MivanorGateway gw = new MivanorGateway(impLayer);

            // Only values from 2 to 8 set the channel count. Every other value, including 0, 1,
            // negatives and 9 or more, gives one channel: maxGRIDNo = 5 gives 5 channels and 12
            // gives 1.
            if (maxGRIDNo > 1 && maxGRIDNo <= 8)
            {
                gw.Channels = new DALIChannelControl[maxGRIDNo];
            }
            else
            {
                gw.Channels = new DALIChannelControl[1];
            }

            for (int j = 0; j < gw.Channels.Length; j++)
            {
                gw.Channels[j] = new DALIChannelControl(gw, impLayer, (ushort)j);
            }

            gw.AccessLayer = impLayer;
            gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_CONNECTTYPE, APIMivanorGateway.GATEWAY_TYPE_SIMPLE_IP);
            gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_CONNECTION, serverIP);
            gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_PORT, serverPort.ToString());
            gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_USERNAME, userName);
            gw.Configurations.Add(APIMivanorGateway.CONFIGURATOR_PASSWORD, passWord);

            return gw;
        }
        /// <summary>
        /// Opens the serial port only to read device information, then closes it. The order
        /// matters: the layer goes online before the gateway is built and the read is made, and
        /// goes offline only after the connection is closed. If readDeviceInformation throws,
        /// closeConnection and setOffline still run and the exception is passed on.
        /// </summary>
        public static ControlDeviceInformation getGatewayInformationBySerialPort(string portName)
        {
            AGV4SerialAccessImp impLayer = new AGV4SerialAccessImp(portName);
            impLayer.setOnline();
            MivanorGateway artGW = new MivanorGateway(impLayer);
            // info is created before the try so it is still in scope for the return after the
            // finally block.
            ControlDeviceInformation info = new ControlDeviceInformation();
            try
            {
                // The read fills the passed-in info object, which is returned as is once the
                // connection is closed.
                artGW.SmartEngineV4.readDeviceInformation(info);
            }
            finally
            {
                artGW.closeConnection();
                impLayer.setOffline();
            }
            return info;
        }

    }
}
