using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Collections.Generic;

using mivanor.agv4.dali.config;
using mivanor.agv4.dali.objs;
using System.Net.Sockets;
using System.Net;
using System.Runtime.InteropServices;

namespace mivanor.jalrevo.implement.proxy
{
    /// <summary>
    /// State passed to each BeginReceive. The bound endpoint is also the starting value that
    /// EndReceive overwrites with the sender's address.
    /// </summary>
    public class BroadcastStateObject
    {

        public IPEndPoint EndPoint;
        public UdpClient Client;

        public BroadcastStateObject()
        {
        }
    }
    /// <summary>
    /// Per-connection state for an accepted TCP client. buffer is attached to receiveArg, so one
    /// receive takes at most 4096 bytes. lastReceiveTime is in DateTime ticks (100 ns) and is taken
    /// at construction.
    /// </summary>
    public class IncomeSocketControlObject
    {

        public Socket clientSocket;
        public byte[] buffer = new byte[4096];
        public long lastReceiveTime = DateTime.Now.Ticks;
        public int available;
        public int PreKey = 0;
        public int PostKey = 0;
        public SocketAsyncEventArgs receiveArg;

        public IncomeSocketControlObject()
        {
        }
    }


    public class IntermediaProxyGateway
    {

        private BroadcastStateObject broadcastObject = null;
        private byte[] BroadcastReturn;
        private List<IncomeSocketControlObject> clients = new List<IncomeSocketControlObject>();

        public static bool startProxyGateway(int port)
        {
            return false;
        }

        private bool startBroadCast(int port)
        {
            // The reply is built once and sent unchanged in answer to every datagram.
            string replyText = "Service: " + port.ToString() + "; CloudIP: 0.0.0.0; CloudPort: 512";
            this.BroadcastReturn = System.Text.Encoding.UTF8.GetBytes(replyText);
            BroadcastStateObject state = new BroadcastStateObject();
            state.EndPoint = new IPEndPoint(IPAddress.Any, port);
            state.Client = new UdpClient();
            // ReuseAddress and ExclusiveAddressUse only take effect when set before Bind, which
            // lets other sockets share the port.
            state.Client.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            state.Client.ExclusiveAddressUse = false;
            state.Client.EnableBroadcast = true;
            state.Client.Client.Bind(state.EndPoint);
            state.Client.BeginReceive(new AsyncCallback(this.braodcastReceiveCallback), state);
            this.broadcastObject = state;
            return true;
        }

        /// <summary>
        /// Replies go only to the datagram's sender. The receive is re-armed after the reply. If
        /// EndReceive or Send throws, the catch swallows it and no further BeginReceive is issued.
        /// </summary>
        private void braodcastReceiveCallback(IAsyncResult ar)
        {
            try
            {
                BroadcastStateObject state = (BroadcastStateObject)ar.AsyncState;
                IPEndPoint remoteEndPoint = state.EndPoint;
                state.Client.EndReceive(ar, ref remoteEndPoint);
                state.Client.Send(this.BroadcastReturn, this.BroadcastReturn.Length, remoteEndPoint);
                state.Client.BeginReceive(new AsyncCallback(this.braodcastReceiveCallback), state);

            }
            catch (Exception)
            {
            }
        }

        private bool startTCPServer(int port)
        {
            IPEndPoint localEndPoint = new IPEndPoint(IPAddress.Any, port);
            Socket listenerSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            uint dummy = 0;
            // SIO_KEEPALIVE_VALS layout is three 4-byte unsigned values at offsets 0, 4 and 8: the
            // enable flag, the idle time before the first probe (60000 ms) and the interval
            // between probes (15000 ms).
            byte[] inOptionValues = new byte[Marshal.SizeOf(dummy) * 3];
            BitConverter.GetBytes((uint)(true ? 1 : 0)).CopyTo(inOptionValues, 0);
            BitConverter.GetBytes(60000).CopyTo(inOptionValues, Marshal.SizeOf(dummy));
            BitConverter.GetBytes(15000).CopyTo(inOptionValues, Marshal.SizeOf(dummy) * 2);
            listenerSocket.IOControl(IOControlCode.KeepAliveValues, inOptionValues, null);

            listenerSocket.Bind(localEndPoint);
            listenerSocket.Listen(50/*backlog*/);
            // One SocketAsyncEventArgs serves every accept, and AcceptCallback reissues
            // AcceptAsync with it.
            SocketAsyncEventArgs acceptArg = new SocketAsyncEventArgs();
            acceptArg.Completed += new EventHandler<SocketAsyncEventArgs>(AcceptCallback);
            listenerSocket.AcceptAsync(acceptArg);
            return true;
        }


        /// <summary>
        /// socket异步监听accept回调事件
        /// </summary>
        /// <param name="sender">异步监听的Socket</param>
        /// <param name="e">异步操作状态</param>
        private void AcceptCallback(object sender, SocketAsyncEventArgs e)
        {
            Socket s = (Socket)sender;

            // AcceptAsync returns false when it completed synchronously. Completed is then not
            // raised, so the loop handles that result inline.
            do
            {
                try
                {
                    if (e.AcceptSocket != null)
                    {
                        IncomeSocketControlObject sobj = new IncomeSocketControlObject();
                        SocketAsyncEventArgs receiveArg = new SocketAsyncEventArgs();
                        sobj.receiveArg = receiveArg;
                        receiveArg.UserToken = sobj;
                        receiveArg.SetBuffer(sobj.buffer, 0, sobj.buffer.Length);
                        receiveArg.Completed += new EventHandler<SocketAsyncEventArgs>(ServerReceiveDataCallback);

                        sobj.clientSocket = e.AcceptSocket;
                        // KeepAlive turns probing on. The IOControl below applies the same
                        // 60000/15000 ms timing as the listener.
                        sobj.clientSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);

                        uint dummy = 0;
                        byte[] inOptionValues = new byte[Marshal.SizeOf(dummy) * 3];
                        BitConverter.GetBytes((uint)(true ? 1 : 0)).CopyTo(inOptionValues, 0);
                        BitConverter.GetBytes(60000).CopyTo(inOptionValues, Marshal.SizeOf(dummy));
                        BitConverter.GetBytes(15000).CopyTo(inOptionValues, Marshal.SizeOf(dummy) * 2);
                        sobj.clientSocket.IOControl(IOControlCode.KeepAliveValues, inOptionValues, null);
                        // The same rule applies to receives: a synchronous completion is handled
                        // by calling the callback directly. The client is added to clients only
                        // after this, so the callback can run before it is listed.
                        if (!sobj.clientSocket.ReceiveAsync(receiveArg))
                            ServerReceiveDataCallback(sobj.clientSocket, receiveArg);

                        this.clients.Add(sobj);
                    }
                }
                catch { } finally
                {
                    // AcceptSocket must be null before the args are reused, so that the next
                    // accept creates a fresh socket rather than reusing the accepted one.
                    e.AcceptSocket = null;
                }
            } while (!s.AcceptAsync(e));
        }


        /// <summary>
        /// socket异步监听recev回调事件
        /// </summary>
        /// <param name="sender">异步监听的Socket</param>
        /// <param name="e">异步操作状态</param>
        private void ServerReceiveDataCallback(object sender, SocketAsyncEventArgs e)
        {
        }
    }
}
