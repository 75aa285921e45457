// Stand-in for the V4 DALI gateway hardware: its Bluetooth LE side, as the Bluetooth stand-in of
// the configurator (stubs/winrt) reaches it. There is no radio here: the gateway listens on a TCP
// port of 127.0.0.1, and each connection is one radio contact. The gateway first sends its
// advertisement as one text line, "Name: <BLE name>; Address: <12 hex digits>\n"; a scan reads it
// and hangs up, a GATT link stays and carries the plain frames of the BLE access layer (written to
// the gateway's TX characteristic) in, and the gateway's replies and events (its RX notifications)
// out. Frames go to a session of the same gateway as TCP, without the IP link cipher.
using System;
using System.Net.Sockets;
using System.Text;

namespace standin
{
    public partial class GatewayServer
    {
        private int bleRequestedPort = -1;
        private BleResponder ble;

        /// <summary>The Bluetooth device address the gateway advertises (48 bits).</summary>
        public ulong BLEAddress = 0xC4F3124A5D01UL;

        /// <summary>
        /// TCP port on 127.0.0.1 where Start begins serving the Bluetooth side: -1 (default) off,
        /// 0 any free port. While started, the bound port.
        /// </summary>
        public int BlePort
        {
            get
            {
                BleResponder b = ble;
                return b != null ? b.Port : bleRequestedPort;
            }
            set { bleRequestedPort = value; }
        }

        /// <summary>The advertisement line: the BLE name field and the device address.</summary>
        public string BleAdvertisement()
        {
            return "Name: " + BLEName + "; Address: " + (BLEAddress & 0xFFFFFFFFFFFFUL).ToString("X12") + "\n";
        }
    }

    /// <summary>Accepts the radio contacts of the Bluetooth stand-in on 127.0.0.1.</summary>
    public sealed class BleResponder : LoopbackResponder
    {
        /// <summary>Binds 127.0.0.1:port (0 = any free port) and starts accepting.</summary>
        public BleResponder(GatewayServer server, int port) : base(server, port, "gateway BLE")
        {
        }

        /// <summary>Advertises, then relays the link's frames to a plain session until it closes.</summary>
        protected override void Serve(TcpClient c)
        {
            GatewaySession session = null;
            try
            {
                NetworkStream stream = c.GetStream();
                byte[] ad = Encoding.UTF8.GetBytes(server.BleAdvertisement());
                stream.Write(ad, 0, ad.Length);
                session = server.CreateSession(bytes =>
                {
                    lock (stream) stream.Write(bytes, 0, bytes.Length);
                }, false);
                byte[] buf = new byte[1024];
                while (running)
                {
                    int n = stream.Read(buf, 0, buf.Length);
                    if (n <= 0) break;
                    session.Feed(buf, 0, n);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (session != null) server.CloseSession(session);
                Forget(c);
                try { c.Close(); } catch (Exception) { }
            }
        }
    }
}
