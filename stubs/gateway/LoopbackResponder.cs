// Stand-in for the gateway hardware: the loopback TCP listener that its Bluetooth side (BleSide.cs)
// and its Modbus TCP side (ModbusResponder.cs) share. Each accepted connection is served on its own
// thread until Stop closes the listener and every open connection.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace standin
{
    public abstract class LoopbackResponder
    {
        protected readonly GatewayServer server;
        private readonly TcpListener listener;
        private readonly Thread thread;
        private readonly string name;
        private readonly List<TcpClient> clients = new List<TcpClient>();
        protected volatile bool running = true;

        /// <summary>Binds 127.0.0.1:port (0 = any free port) and starts accepting.</summary>
        protected LoopbackResponder(GatewayServer server, int port, string name)
        {
            this.server = server;
            this.name = name;
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            thread = new Thread(AcceptLoop) { IsBackground = true, Name = name };
            thread.Start();
        }

        /// <summary>The bound TCP port.</summary>
        public int Port { get; private set; }

        public void Stop()
        {
            running = false;
            try { listener.Stop(); } catch (Exception) { }
            TcpClient[] cs;
            lock (clients) { cs = clients.ToArray(); clients.Clear(); }
            foreach (var c in cs)
            {
                try { c.Close(); } catch (Exception) { }
            }
            if (thread != Thread.CurrentThread) thread.Join(2000);
        }

        private void AcceptLoop()
        {
            while (running)
            {
                TcpClient c;
                try
                {
                    c = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    if (!running) break;
                    continue;
                }
                c.NoDelay = true;
                lock (clients) clients.Add(c);
                new Thread(() => Serve(c)) { IsBackground = true, Name = name + " link" }.Start();
            }
        }

        /// <summary>Serves one connection until it closes; call Forget(c) when done.</summary>
        protected abstract void Serve(TcpClient c);

        protected void Forget(TcpClient c)
        {
            lock (clients) clients.Remove(c);
        }
    }
}
