// Stand-in for the V4 DALI gateway hardware: its answer to the discovery request of the
// configurator's IPV4Discoverer. The gateway answers any UDP datagram on its service port with the
// UTF-8 text "Service: <tcp port>; CloudIP: <ip>; CloudPort: <port>". Here the socket is bound to
// 127.0.0.1 only and the answer goes back to the sender.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace standin
{
    public partial class GatewayServer
    {
        private int discoveryRequestedPort = -1;
        private DiscoveryResponder discovery;

        /// <summary>
        /// UDP port on 127.0.0.1 where Start begins answering discovery requests: -1 (default) off,
        /// 0 any free port. While started, the bound port.
        /// </summary>
        public int DiscoveryPort
        {
            get
            {
                DiscoveryResponder d = discovery;
                return d != null ? d.Port : discoveryRequestedPort;
            }
            set { discoveryRequestedPort = value; }
        }

        /// <summary>
        /// The discovery answer: the TCP port, and the cloud address and port of the cloud
        /// settings (Cloud bytes 10..25 and 8..9; an unset address reads 0.0.0.0).
        /// </summary>
        public string DiscoveryAnswer()
        {
            byte[] ip = new byte[16];
            int cloudPort;
            lock (SyncRoot)
            {
                Array.Copy(Cloud, 10, ip, 0, 16);
                cloudPort = (Cloud[8] << 8) | Cloud[9];
            }
            IPAddress a = new IPAddress(ip);
            string cloudIP = a.Equals(IPAddress.IPv6Any) ? "0.0.0.0" : (a.IsIPv4MappedToIPv6 ? a.MapToIPv4() : a).ToString();
            return "Service: " + Port + "; CloudIP: " + cloudIP + "; CloudPort: " + cloudPort;
        }
    }

    /// <summary>
    /// Answers every datagram that reaches its UDP port on 127.0.0.1 with the gateway's discovery
    /// answer, sent back to the sender.
    /// </summary>
    public sealed class DiscoveryResponder
    {
        private readonly GatewayServer server;
        private readonly UdpClient socket;
        private readonly Thread thread;
        private volatile bool running = true;
        private int requestCount;

        /// <summary>Binds 127.0.0.1:port (0 = any free port) and starts answering.</summary>
        public DiscoveryResponder(GatewayServer server, int port)
        {
            this.server = server;
            socket = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
            Port = ((IPEndPoint)socket.Client.LocalEndPoint).Port;
            thread = new Thread(Loop) { IsBackground = true, Name = "gateway discovery" };
            thread.Start();
        }

        /// <summary>The bound UDP port.</summary>
        public int Port { get; private set; }

        /// <summary>Datagrams received (each one answered).</summary>
        public int RequestCount
        {
            get { return Volatile.Read(ref requestCount); }
        }

        public void Stop()
        {
            running = false;
            try { socket.Close(); } catch (Exception) { }
            if (thread != Thread.CurrentThread) thread.Join(2000);
        }

        private void Loop()
        {
            while (running)
            {
                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                try
                {
                    socket.Receive(ref from);
                    Interlocked.Increment(ref requestCount);
                    byte[] answer = Encoding.UTF8.GetBytes(server.DiscoveryAnswer());
                    socket.Send(answer, answer.Length, from);
                }
                catch (SocketException)
                {
                    // A sender that has gone away ("port unreachable"), or the socket closed by Stop.
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
            }
        }
    }
}
