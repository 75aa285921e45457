// Stand-in for the Bluetooth radio under the Windows Runtime Bluetooth API, which Mono does not
// have. The radio reaches one advertising gateway: the gateway stand-in's Bluetooth side
// (stubs/gateway/BleSide.cs) on the TCP port of appSettings BLERadioAddress / BLERadioPort (tests
// set GatewayAddress / GatewayPort). Without these settings there is no radio: scans find nothing.
// Each contact starts with the gateway's advertisement line ("Name: ...; Address: <hex>"); a scan
// or a device lookup reads it and hangs up, a GATT link keeps the contact and carries the bytes
// written to the gateway's TX characteristic out and its RX notifications in. Pairing state is
// kept here, per device address.
namespace Windows.Devices.Bluetooth
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Globalization;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;

    public static class StandInRadio
    {
        /// <summary>Where the gateway's Bluetooth side listens: appSetting BLERadioAddress (none: no radio).</summary>
        public static string GatewayAddress = ReadSetting("BLERadioAddress");

        /// <summary>Its TCP port: appSetting BLERadioPort (none: no radio).</summary>
        public static int GatewayPort = ReadPort("BLERadioPort");

        private static readonly HashSet<ulong> paired = new HashSet<ulong>();
        private static readonly List<RadioLink> links = new List<RadioLink>();

        private static string ReadSetting(string key)
        {
            try
            {
                string v = ConfigurationManager.AppSettings[key];
                return v == null ? "" : v.Trim();
            }
            catch (Exception)
            {
                return "";
            }
        }

        private static int ReadPort(string key)
        {
            int port;
            return int.TryParse(ReadSetting(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out port) && port > 0 && port <= 65535 ? port : 0;
        }

        /// <summary>One advertisement heard: the device's name and address.</summary>
        internal sealed class Advertisement
        {
            internal string Name;
            internal ulong Address;
        }

        /// <summary>Listens once: the advertisement of the gateway in range, or null.</summary>
        internal static Advertisement Listen()
        {
            Advertisement ad;
            TcpClient c = Contact(out ad);
            if (c != null) c.Close();
            return ad;
        }

        /// <summary>
        /// A GATT link to the device of this address, which hands each notification to notify; null
        /// when no such device is in range.
        /// </summary>
        internal static RadioLink Connect(ulong address, Action<byte[]> notify)
        {
            Advertisement ad;
            TcpClient c = Contact(out ad);
            if (c == null) return null;
            if (ad.Address != address)
            {
                c.Close();
                return null;
            }
            RadioLink l = new RadioLink(address, c, notify);
            lock (links) links.Add(l);
            return l;
        }

        private static TcpClient Contact(out Advertisement ad)
        {
            ad = null;
            if (GatewayAddress == "" || GatewayPort <= 0) return null;
            TcpClient c = new TcpClient();
            try
            {
                c.NoDelay = true;
                c.Connect(GatewayAddress, GatewayPort);
                c.ReceiveTimeout = 2000;
                NetworkStream s = c.GetStream();
                List<byte> line = new List<byte>();
                for (int b = s.ReadByte(); b != '\n'; b = s.ReadByte())
                {
                    if (b < 0 || line.Count > 200) throw new SocketException();
                    line.Add((byte)b);
                }
                c.ReceiveTimeout = 0;
                string name = null;
                ulong address = 0;
                foreach (string part in Encoding.UTF8.GetString(line.ToArray()).Split(';'))
                {
                    string[] kv = part.Split(new[] { ':' }, 2);
                    if (kv.Length < 2) continue;
                    if (kv[0].Trim() == "Name") name = kv[1].Trim();
                    if (kv[0].Trim() == "Address") ulong.TryParse(kv[1].Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out address);
                }
                if (name == null || address == 0) throw new SocketException();
                ad = new Advertisement { Name = name, Address = address };
                return c;
            }
            catch (Exception)
            {
                c.Close();
                return null;
            }
        }

        internal static bool IsPaired(ulong address)
        {
            lock (paired) return paired.Contains(address);
        }

        /// <summary>Pairs; false when it was paired already.</summary>
        internal static bool Pair(ulong address)
        {
            lock (paired) return paired.Add(address);
        }

        /// <summary>Unpairing also drops the device's links, as the radio disconnects it.</summary>
        internal static void Unpair(ulong address)
        {
            lock (paired) paired.Remove(address);
            RadioLink[] drop;
            lock (links)
            {
                drop = links.FindAll(l => l.Address == address).ToArray();
                links.RemoveAll(l => l.Address == address);
            }
            foreach (RadioLink l in drop) l.Close();
        }

        internal static void Forget(RadioLink l)
        {
            lock (links) links.Remove(l);
        }
    }

    /// <summary>One GATT link: writes go out at once, received bytes are handed on as notifications.</summary>
    internal sealed class RadioLink
    {
        internal readonly ulong Address;
        private readonly TcpClient client;
        private readonly NetworkStream stream;
        private readonly Action<byte[]> notify;
        private volatile bool closed;

        internal RadioLink(ulong address, TcpClient c, Action<byte[]> notify)
        {
            Address = address;
            client = c;
            stream = c.GetStream();
            this.notify = notify;
            new Thread(Receive) { IsBackground = true, Name = "BLE radio link" }.Start();
        }

        internal bool Closed
        {
            get { return closed; }
        }

        internal bool Send(byte[] data)
        {
            try
            {
                lock (stream) stream.Write(data, 0, data.Length);
                return true;
            }
            catch (Exception)
            {
                Close();
                return false;
            }
        }

        internal void Close()
        {
            closed = true;
            try { client.Close(); } catch (Exception) { }
            StandInRadio.Forget(this);
        }

        private void Receive()
        {
            byte[] buf = new byte[512];
            try
            {
                while (!closed)
                {
                    int n = stream.Read(buf, 0, buf.Length);
                    if (n <= 0) break;
                    byte[] data = new byte[n];
                    Array.Copy(buf, data, n);
                    notify(data);
                }
            }
            catch (Exception)
            {
            }
            Close();
        }
    }
}
