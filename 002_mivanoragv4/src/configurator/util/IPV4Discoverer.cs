using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

using mivanor.agv4.dali;

namespace mivanor.agv4.configurator.util
{
    /// <summary>
    /// Finds V4 simple-IP gateways. A UDP datagram goes to the discovery address and port; every
    /// gateway listening there answers any datagram with the UTF-8 text
    /// "Service: &lt;tcp port&gt;; CloudIP: &lt;ip&gt;; CloudPort: &lt;port&gt;". Each new responder
    /// (address and service port) is opened over TCP, its open device information read, the
    /// connection closed, and the gateway handed to the caller's callback.
    /// </summary>
    public class IPV4Discoverer
    {
        #region settings
        /// <summary>
        /// Where the discovery datagram goes: appSetting IPV4DiscoveryAddress, by default the
        /// broadcast address. The program's App.config points it at this machine.
        /// </summary>
        public static string DiscoveryAddress = readSetting("IPV4DiscoveryAddress", "255.255.255.255");

        /// <summary>
        /// The gateways' discovery (service) port: appSetting IPV4DiscoveryPort, by default 8011.
        /// </summary>
        public static int DiscoveryPort = readPortSetting("IPV4DiscoveryPort", 8011);

        /// <summary>
        /// The request sent; the gateway answers any datagram, so the text only names the sender.
        /// </summary>
        private static readonly byte[] DiscoveryRequest = Encoding.UTF8.GetBytes("AGV4 discovery");

        private static string readSetting(string key, string def)
        {
            try
            {
                string v = ConfigurationManager.AppSettings[key];
                if (!string.IsNullOrWhiteSpace(v))
                {
                    return v.Trim();
                }
            }
            catch (Exception) { }
            return def;
        }

        private static int readPortSetting(string key, int def)
        {
            int port;
            if (int.TryParse(readSetting(key, ""), NumberStyles.Integer, CultureInfo.InvariantCulture, out port)
                && port > 0 && port <= 65535)
            {
                return port;
            }
            return def;
        }
        #endregion

        #region properties
        private readonly bool readDeviceInformation;
        private readonly string userName;
        private readonly string userPassword;

        private readonly object sync = new object();
        private UdpClient client;
        private IPEndPoint target;
        private Thread receiver;
        private Action<MivanorGateway> foundCallback;
        /// <summary>
        /// Raised by every start and stop, so that a reading begun in an earlier search does not
        /// report into a later one.
        /// </summary>
        private int generation = 0;
        /// <summary>
        /// Responders ("ip:port") being read or already reported in this search. A responder whose
        /// reading failed is taken out again, so the next echo retries it.
        /// </summary>
        private readonly HashSet<string> knownResponders = new HashSet<string>();
        #endregion

        #region constructors
        /// <summary>
        /// readDeviceInformation: read each gateway's open device information (F0 00, no sign-in
        /// needed) before reporting it, and drop responders that do not answer it; false reports
        /// the gateway with its connection settings only. userName and password are stored in the
        /// gateways made.
        /// </summary>
        public IPV4Discoverer(bool readDeviceInformation, string userName, string password)
        {
            this.readDeviceInformation = readDeviceInformation;
            this.userName = userName;
            this.userPassword = password;
        }
        #endregion

        #region methods
        /// <summary>
        /// Starts a new search (a running one is stopped first) and sends the first request. Each
        /// new gateway is passed to found on a worker thread.
        /// </summary>
        public void startSearchAGV4SimpleIPServer(Action<MivanorGateway> found)
        {
            stopSearch();

            IPAddress addr;
            if (!IPAddress.TryParse(DiscoveryAddress, out addr) || addr.AddressFamily != AddressFamily.InterNetwork)
            {
                return;
            }
            int port = DiscoveryPort;
            if (port <= 0 || port > 65535)
            {
                return;
            }

            UdpClient c;
            try
            {
                // Towards this machine the socket is bound to the loopback address, so nothing
                // leaves it; otherwise to any address, with broadcast allowed.
                bool loopback = IPAddress.IsLoopback(addr);
                c = new UdpClient(new IPEndPoint(loopback ? IPAddress.Loopback : IPAddress.Any, 0));
                if (!loopback)
                {
                    c.EnableBroadcast = true;
                }
                c.Client.ReceiveTimeout = 500;
            }
            catch (Exception)
            {
                return;
            }

            Thread t;
            lock (sync)
            {
                generation++;
                knownResponders.Clear();
                client = c;
                target = new IPEndPoint(addr, port);
                foundCallback = found;
                t = new Thread(receiveLoop) { IsBackground = true, Name = "IPV4 discovery" };
                receiver = t;
            }
            t.Start(c);
            echoMessage();
        }

        /// <summary>
        /// Stops the search: no more requests are sent, answers are no longer read, and readings
        /// still under way do not report.
        /// </summary>
        public void stopSearch()
        {
            UdpClient c;
            Thread t;
            lock (sync)
            {
                generation++;
                c = client;
                t = receiver;
                client = null;
                receiver = null;
                foundCallback = null;
                knownResponders.Clear();
            }
            if (c != null)
            {
                try { c.Close(); } catch (Exception) { }
            }
            if (t != null && t != Thread.CurrentThread)
            {
                t.Join(1500);
            }
        }

        /// <summary>
        /// Sends the discovery request again. True while the search runs (the caller polls on),
        /// false when no search runs.
        /// </summary>
        public bool echoMessage()
        {
            UdpClient c;
            IPEndPoint to;
            lock (sync)
            {
                c = client;
                to = target;
            }
            if (c == null || to == null)
            {
                return false;
            }
            try
            {
                c.Send(DiscoveryRequest, DiscoveryRequest.Length, to);
            }
            catch (ObjectDisposedException)
            {
                return false;
            }
            catch (SocketException)
            {
                // A network that is down now may be up at the next echo.
            }
            return true;
        }

        private void receiveLoop(object state)
        {
            UdpClient c = (UdpClient)state;
            while (true)
            {
                lock (sync)
                {
                    if (client != c)
                    {
                        return;
                    }
                }
                byte[] data;
                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                try
                {
                    data = c.Receive(ref from);
                }
                catch (SocketException)
                {
                    // Time-outs, and the ICMP "port unreachable" of an earlier request.
                    continue;
                }
                catch (Exception)
                {
                    return;
                }

                int servicePort;
                if (!parseAnswer(data, out servicePort))
                {
                    continue;
                }
                IPAddress ip = from.Address;
                if (ip.IsIPv4MappedToIPv6)
                {
                    ip = ip.MapToIPv4();
                }
                string key = ip.ToString() + ":" + servicePort.ToString(CultureInfo.InvariantCulture);
                int gen;
                lock (sync)
                {
                    if (client != c || !knownResponders.Add(key))
                    {
                        continue;
                    }
                    gen = generation;
                }
                Thread w = new Thread(() => openResponder(gen, key, ip, servicePort)) { IsBackground = true, Name = "IPV4 discovery read" };
                w.Start();
            }
        }

        /// <summary>
        /// Reads an answer "Service: &lt;tcp port&gt;; CloudIP: &lt;ip&gt;; CloudPort: &lt;port&gt;":
        /// fields split by ';', names and values by ':', names in any case, in any order. The
        /// Service field is required (a port 1..65535); the cloud fields, when present, must be an
        /// address and a port 0..65535. Anything else is not an answer.
        /// </summary>
        internal static bool parseAnswer(byte[] data, out int servicePort)
        {
            servicePort = 0;
            if (data == null || data.Length == 0 || data.Length > 512)
            {
                return false;
            }
            string text;
            try
            {
                text = new UTF8Encoding(false, true).GetString(data);
            }
            catch (ArgumentException)
            {
                return false;
            }

            bool haveService = false;
            foreach (string field in text.Split(';'))
            {
                string f = field.Trim();
                if (f.Length == 0)
                {
                    continue;
                }
                int colon = f.IndexOf(':');
                if (colon <= 0)
                {
                    return false;
                }
                string name = f.Substring(0, colon).Trim();
                string value = f.Substring(colon + 1).Trim();
                int no;
                if (string.Equals(name, "Service", StringComparison.OrdinalIgnoreCase))
                {
                    if (!int.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out no) || no <= 0 || no > 65535)
                    {
                        return false;
                    }
                    servicePort = no;
                    haveService = true;
                }
                else if (string.Equals(name, "CloudIP", StringComparison.OrdinalIgnoreCase))
                {
                    IPAddress cip;
                    if (!IPAddress.TryParse(value, out cip))
                    {
                        return false;
                    }
                }
                else if (string.Equals(name, "CloudPort", StringComparison.OrdinalIgnoreCase))
                {
                    if (!int.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out no) || no > 65535)
                    {
                        return false;
                    }
                }
            }
            return haveService;
        }

        /// <summary>
        /// Makes the gateway for one responder, reads its open device information and reports it,
        /// unless the search it belongs to has ended by then.
        /// </summary>
        private void openResponder(int gen, string key, IPAddress ip, int servicePort)
        {
            MivanorGateway gw = null;
            bool ok = false;
            try
            {
                gw = MivanorGatewayManager.createGatewayConnectionByV4SimpleIP(ip.ToString(), servicePort, userName, userPassword, 0);
                if (readDeviceInformation)
                {
                    gw.AccessLayer.setOnline();
                    ok = gw.SmartEngineV4.readDeviceOpenInformation(gw.Cache.DeviceInformation);
                    gw.closeConnection();
                }
                else
                {
                    ok = true;
                }
            }
            catch (Exception)
            {
                ok = false;
                if (gw != null)
                {
                    try { gw.closeConnection(); } catch (Exception) { }
                }
            }

            Action<MivanorGateway> found;
            lock (sync)
            {
                if (gen != generation)
                {
                    return;
                }
                if (!ok)
                {
                    knownResponders.Remove(key);
                    return;
                }
                found = foundCallback;
            }
            if (found == null)
            {
                return;
            }
            try
            {
                found(gw);
            }
            catch (Exception)
            {
                // The dialog may be closing (Invoke on a disposed form).
            }
        }
        #endregion
    }
}
