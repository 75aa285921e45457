/*
 * Finds AGV3 gateways on the local network by mDNS browsing for two TCP service types. For each
 * announcement with an address that is not already in the shared list, it builds a gateway
 * connection and brings it online. It then fills the device information from the announcement and
 * from queries to the device, turns on program protection if it is off, takes the gateway offline
 * again and appends it to the list. startSearchAGV3Server must run first; stopSearchAGV3Server
 * ends browsing and discards the browser.
 */
using mivanor.agv4.dali.api;
using mivanor.agv4.dali.config;
using mivanor.agv4.implement.v3old;
using mivanor.agv4.implement.v3old.cmdobj;
using Tmds.MDns;
using System;
using System.Collections.Generic;
using System.Linq;
using mivanor.agv4.dali;

namespace mivanor.agv4.configurator.util
{
    public class IPV3Discoverer
    {
        #region V3Properties
        /// <summary>
        /// Created on the first start and set to null by stop, so a later start builds a new
        /// browser.
        /// </summary>
        ServiceBrowser V3Discover;
        /// <summary>
        /// The same list object the caller passed in; the announcement handler appends to it and
        /// reads it to skip known gateways.
        /// </summary>
        public List<MivanorGateway> FoundGateways;
        #endregion

        #region constructors
        public IPV3Discoverer(List<MivanorGateway> fndList)
        {
            this.FoundGateways = fndList;
        }
        #endregion

        #region V3Methods
        /// <summary>
        /// Start mDNS service discover thread
        /// </summary>
        /// <returns></returns>
        public bool startSearchAGV3Server()
        {
            try
            {
                // The handler is attached only when a browser is created, so repeated starts do
                // not attach it twice.
                if (V3Discover == null)
                {
                    V3Discover = new ServiceBrowser();
                    V3Discover.ServiceAdded += IPV3FoundServerCallback;
                }

                // A running browse is stopped before a new one starts, so a second call restarts
                // discovery.
                if (V3Discover.IsBrowsing)
                {
                    V3Discover.StopBrowse();
                }

                string[] typeToDiscover = new string[]
                {
                    "_agstt._tcp",
                    "_agsts._tcp"
                };

                V3Discover.StartBrowse(typeToDiscover, true);
                return true;
            }
            catch (Exception ) { }
            // Any exception while creating or starting the browser is swallowed and reported only
            // by this false result.
            return false;
        }

        /// <summary>
        /// Stop mDNS service discover thread
        /// </summary>
        public void stopSearchAGV3Server()
        {
            if (V3Discover != null)
            {
                if (V3Discover.IsBrowsing)
                {
                    V3Discover.StopBrowse();
                }
                V3Discover = null;
            }
        }

        private void IPV3FoundServerCallback(object sender, ServiceAnnouncementEventArgs e)
        {
            // Announcements without an address are ignored; only the first address is used below.
            if (e.Announcement.Addresses.Count <= 0)
            {
                return;
            }

            System.Net.IPAddress addr = e.Announcement.Addresses[0];
            byte[] addrB = addr.GetAddressBytes();
            string v3ip = addr.ToString();
            int port = e.Announcement.Port;
            string hostname = e.Announcement.Hostname;
            string instance = e.Announcement.Instance;

            if (FoundGateways != null)
            {
                for (int i = 0; i < FoundGateways.Count; i++)
                {
                    // A gateway whose type is AGV3 and whose connection value equals this IP is
                    // already known, so the announcement is dropped.
                    if (FoundGateways[i].getConfigurationValue("CONNTYPE", "") == APIMivanorGateway.GATEWAY_TYPE_AGV3
                        && FoundGateways[i].getConfigurationValue("CONNECTION", "") == v3ip)
                    {
                        return;
                    }
                }
            }

            ControlDeviceInformation di = new ControlDeviceInformation();
            // A temporary device information object is parsed first because the channel count is
            // needed to create the gateway.
            di.parseAGV3MDNSText(e.Announcement.Txt.ToArray());

            MivanorGateway gw = MivanorGatewayManager.createGatewayConnectionByAGV3(v3ip, port,
            ((AGV3ServerParameters)(di.AGV3Extend)).DALIChannelCount, hostname, instance, CommonAttributes.DefaultUsername, CommonAttributes.DefaultUserPassword);

            MivanorV3AccessImp access = (MivanorV3AccessImp)gw.AccessLayer;
            // The gateway stays online for the sign-in test and the configuration queries below,
            // and goes offline before it is added.
            access.setOnline();

            ((AGV3ServerParameters)(gw.Cache.DeviceInformation.AGV3Extend)).ServiceHostName = e.Announcement.Hostname;
            ((AGV3ServerParameters)(gw.Cache.DeviceInformation.AGV3Extend)).ServiceInstanceName = e.Announcement.Instance;

            gw.Cache.DeviceInformation.parseAGV3MDNSText(e.Announcement.Txt.ToArray());
            ((AGV3ServerParameters)(gw.Cache.DeviceInformation.AGV3Extend)).TCPPort = e.Announcement.Port;
            ((AGV3ServerParameters)(gw.Cache.DeviceInformation.AGV3Extend)).ServerIP = e.Announcement.Addresses[0].ToString();
            // Sign-in is marked required only when the test returns SIGNIN; any other result
            // clears the flag.
            gw.Cache.DeviceInformation.SigninRequired = access.sendTest(300) == TestConnectionResult.SIGNIN;

            AGV3ServerUIDAndVersion uidver = ((AGV3Server)access.agv3Imp).Configurator.GetUniqueIDAndVersion();
            if (uidver != null)
            {
                // Two 32-bit IDs form one 64-bit value, with the first in the high half: 1 and 2
                // give 0x0000000100000002.
                gw.Cache.DeviceInformation.DeviceUUID1 = ((UInt64)uidver.UniqueID1 << 32) | ((UInt64)uidver.UniqueID2);
                gw.Cache.DeviceInformation.DeviceUUID2 = ((UInt64)uidver.UniqueID3 << 32) | ((UInt64)uidver.UniqueID4);
                ((AGV3ServerParameters)(gw.Cache.DeviceInformation.AGV3Extend)).ServiceHostName = ((AGV3Server)access.agv3Imp).Configurator.getServiceHostName();
                ((AGV3ServerParameters)(gw.Cache.DeviceInformation.AGV3Extend)).ServiceInstanceName = ((AGV3Server)access.agv3Imp).Configurator.getServiceInstanceName();
            }

            // Program protection is turned on here for any found gateway that does not already
            // have it.
            if (!((AGV3Server)access.agv3Imp).Configurator.isProgramProtected())
            {
                // No password protection on this AGV3 --- turn on the security as a configurator should do
                ((AGV3Server)access.agv3Imp).Configurator.turnonProgramProtection();
            }
            access.setOffline();
            FoundGateways.Add(gw);
        }
        #endregion

    }
}
