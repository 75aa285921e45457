// Stand-in for the ZenriVan DLC-02 gateway hardware: its Modbus TCP side. It listens on 127.0.0.1
// and unpacks the gateway frames that the configurator's ZenriVanModbusTCPAccessImp carries in
// holding registers (function 16 at 0x1000: byte count, then the frame two bytes a register, high
// byte first; function 03 at 0x2000: the next reply or event frame the same way, count 0 when none
// waits). Each Modbus client is one link (GatewaySession) of the same simulated gateway, so the
// answers come from the same state and DALI buses as the other sides.
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace standin
{
    public partial class GatewayServer
    {
        private int modbusRequestedPort = -1;
        private ModbusResponder modbus;

        /// <summary>
        /// TCP port on 127.0.0.1 where Start begins answering Modbus TCP: -1 (default) off, 0 any
        /// free port. While started, the bound port.
        /// </summary>
        public int ModbusPort
        {
            get
            {
                ModbusResponder m = modbus;
                return m != null ? m.Port : modbusRequestedPort;
            }
            set { modbusRequestedPort = value; }
        }

        private void startModbus()
        {
            if (modbusRequestedPort >= 0) modbus = new ModbusResponder(this, modbusRequestedPort);
        }

        private void stopModbus()
        {
            modbus?.Stop();
            modbus = null;
        }
    }

    /// <summary>
    /// Modbus TCP server (MBAP header) of the gateway: functions 03 and 16 on the request and reply
    /// register blocks; anything else gets an exception reply (01 function, 02 address, 03 value).
    /// </summary>
    public sealed class ModbusResponder : LoopbackResponder
    {
        public const int RequestRegister = 0x1000;
        public const int ReplyRegister = 0x2000;
        /// <summary>Registers of each block after its count register (room for the longest frame).</summary>
        public const int BlockRegisters = 0x1000;
        /// <summary>Reply frames kept per link while nobody reads them.</summary>
        public const int MaxWaiting = 256;

        public ModbusResponder(GatewayServer server, int port) : base(server, port, "gateway modbus")
        {
        }

        /// <summary>One Modbus client: its link to the gateway, the request being written and the reply frames waiting.</summary>
        private sealed class Link
        {
            public GatewaySession Session;
            public readonly Queue<byte[]> Waiting = new Queue<byte[]>();
            public byte[] Request;
            public int RequestWritten;
            public byte[] Current;
        }

        protected override void Serve(TcpClient c)
        {
            var link = new Link();
            try
            {
                NetworkStream stream = c.GetStream();
                link.Session = server.CreateSession(frame =>
                {
                    lock (link.Waiting)
                    {
                        link.Waiting.Enqueue(frame);
                        while (link.Waiting.Count > MaxWaiting) link.Waiting.Dequeue();
                    }
                }, false);
                while (running)
                {
                    byte[] head = ReadExactly(stream, 7);
                    if (head == null) break;
                    int len = (head[4] << 8) | head[5];
                    if (len < 2 || len > 254) break;
                    byte[] pdu = ReadExactly(stream, len - 1);
                    if (pdu == null) break;
                    byte[] answer = Handle(link, pdu);
                    byte[] adu = new byte[7 + answer.Length];
                    Array.Copy(head, 0, adu, 0, 4);
                    adu[4] = (byte)((answer.Length + 1) >> 8);
                    adu[5] = (byte)(answer.Length + 1);
                    adu[6] = head[6];
                    Array.Copy(answer, 0, adu, 7, answer.Length);
                    stream.Write(adu, 0, adu.Length);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (link.Session != null) server.CloseSession(link.Session);
                Forget(c);
                try { c.Close(); } catch (Exception) { }
            }
        }

        private static byte[] ReadExactly(NetworkStream s, int n)
        {
            byte[] b = new byte[n];
            int got = 0;
            while (got < n)
            {
                int r = s.Read(b, got, n - got);
                if (r <= 0) return null;
                got += r;
            }
            return b;
        }

        private static byte[] Fault(byte function, byte code)
        {
            return new byte[] { (byte)(function | 0x80), code };
        }

        /// <summary>The reply PDU to one request PDU.</summary>
        private byte[] Handle(Link link, byte[] pdu)
        {
            byte fc = pdu[0];
            if (fc != 0x03 && fc != 0x10) return Fault(fc, 0x01);
            if (pdu.Length < 5) return Fault(fc, 0x03);
            int addr = (pdu[1] << 8) | pdu[2];
            int qty = (pdu[3] << 8) | pdu[4];
            if (fc == 0x03)
            {
                if (qty < 1 || qty > 125) return Fault(fc, 0x03);
                if (addr < ReplyRegister || addr + qty > ReplyRegister + 1 + BlockRegisters) return Fault(fc, 0x02);
                if (addr == ReplyRegister)
                {
                    // Reading the count register takes the next waiting frame.
                    lock (link.Waiting) link.Current = link.Waiting.Count > 0 ? link.Waiting.Dequeue() : null;
                }
                byte[] cur = link.Current;
                byte[] values = new byte[1 + BlockRegisters * 2 + 2];
                int n = cur == null ? 0 : cur.Length;
                values[0] = (byte)(n >> 8);
                values[1] = (byte)n;
                if (cur != null) Array.Copy(cur, 0, values, 2, cur.Length);
                byte[] r = new byte[2 + qty * 2];
                r[0] = fc;
                r[1] = (byte)(qty * 2);
                Array.Copy(values, (addr - ReplyRegister) * 2, r, 2, qty * 2);
                return r;
            }
            if (qty < 1 || qty > 123 || pdu.Length != 6 + qty * 2 || pdu[5] != qty * 2) return Fault(fc, 0x03);
            if (addr < RequestRegister || addr + qty > RequestRegister + 1 + BlockRegisters) return Fault(fc, 0x02);
            int from = 6;
            int offset = (addr - RequestRegister - 1) * 2;
            if (addr == RequestRegister)
            {
                // The count register starts a new request frame.
                int total = (pdu[6] << 8) | pdu[7];
                link.Request = new byte[total];
                link.RequestWritten = 0;
                from = 8;
                offset = 0;
            }
            if (link.Request == null) return Fault(fc, 0x02);
            int count = Math.Max(0, Math.Min(pdu.Length - from, link.Request.Length - offset));
            if (count > 0) Array.Copy(pdu, from, link.Request, offset, count);
            link.RequestWritten = Math.Max(link.RequestWritten, offset + count);
            if (link.Request.Length > 0 && link.RequestWritten >= link.Request.Length)
            {
                byte[] frame = link.Request;
                link.Request = null;
                link.Session.Feed(frame, 0, frame.Length);
            }
            return new byte[] { fc, pdu[1], pdu[2], pdu[3], pdu[4] };
        }
    }
}
