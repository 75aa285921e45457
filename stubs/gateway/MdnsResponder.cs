// Stand-in for the V3 DALI gateway's mDNS / DNS-SD announcement (RFC 6762, 6763), which the
// configurator's IPV3Discoverer browses for. The stand-in answers queries as a V3 gateway for the
// service types "_agstt._tcp" and "_agsts._tcp": PTR to its instance, SRV (host and TCP port), TXT
// (the keys ControlDeviceInformation.parseAGV3MDNSText reads, from the gateway's state) and A
// (127.0.0.1). The socket is bound to 127.0.0.1 only and answers go back to the sender; it never
// joins the mDNS group. It has its own small DNS codec and does not use the project's.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace standin
{
    public partial class GatewayServer
    {
        private int mdnsRequestedPort = -1;
        private MdnsResponder mdns;

        /// <summary>
        /// UDP port on 127.0.0.1 where Start begins answering mDNS queries: -1 (default) off, 0 any
        /// free port. While started, the bound port.
        /// </summary>
        public int MDnsPort
        {
            get
            {
                MdnsResponder m = mdns;
                return m != null ? m.Port : mdnsRequestedPort;
            }
            set { mdnsRequestedPort = value; }
        }

        /// <summary>The host name announced (SRV target and A record), in the .local domain.</summary>
        public string MDnsHostName = "gateway-standin";

        /// <summary>The DNS-SD service types announced, in the .local domain.</summary>
        public string[] MDnsServiceTypes = { "_agstt._tcp", "_agsts._tcp" };

        /// <summary>
        /// The TXT strings of the announcement, from the gateway's state: configuration and state
        /// numbers, UUID, model, firmware protocol "major.minor.date", TCP port, DALI channels.
        /// </summary>
        public List<string> MDnsText()
        {
            uint v = VersionCode;
            return new List<string>
            {
                "c#=1",
                "s#=1",
                "id=" + UUID1.ToString("X16") + UUID2.ToString("X16"),
                "md=SmartLink V3 stand-in",
                "pv=" + ((v >> 24) & 0xFF) + "." + ((v >> 16) & 0xFF) + "." + VersionDate,
                "a@tcp=" + Port,
                "dalichnl=" + Channels.Length,
            };
        }
    }

    /// <summary>
    /// Answers mDNS queries on a UDP port of 127.0.0.1 for the gateway's service types, its
    /// instance (named after DeviceName) and its host. Known answers in a query suppress the PTR
    /// answer they hold (RFC 6762 7.1). A query from port 5353 gets an mDNS answer (ID 0, no
    /// questions, cache-flush bit on SRV/TXT/A); any other gets a legacy unicast answer (the
    /// query's ID and questions, TTLs at most 10 s; RFC 6762 6.7).
    /// </summary>
    public sealed class MdnsResponder
    {
        private const int TypePTR = 12, TypeTXT = 16, TypeSRV = 33, TypeA = 1, TypeANY = 255;
        private const int ClassIN = 1, ClassANY = 255;
        private const uint TtlHost = 120, TtlOther = 4500;

        private readonly GatewayServer server;
        private readonly UdpClient socket;
        private readonly Thread thread;
        private volatile bool running = true;
        private int queryCount;
        private int answerCount;

        /// <summary>Binds 127.0.0.1:port (0 = any free port) and starts answering.</summary>
        public MdnsResponder(GatewayServer server, int port)
        {
            this.server = server;
            socket = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
            Port = ((IPEndPoint)socket.Client.LocalEndPoint).Port;
            thread = new Thread(Loop) { IsBackground = true, Name = "gateway mDNS" };
            thread.Start();
        }

        /// <summary>The bound UDP port.</summary>
        public int Port { get; private set; }

        /// <summary>Queries that parsed.</summary>
        public int QueryCount
        {
            get { return Volatile.Read(ref queryCount); }
        }

        /// <summary>Answers sent.</summary>
        public int AnswerCount
        {
            get { return Volatile.Read(ref answerCount); }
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
                byte[] query;
                try
                {
                    query = socket.Receive(ref from);
                }
                catch (SocketException)
                {
                    continue;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                byte[] answer;
                try
                {
                    answer = Answer(query, from.Port == 5353);
                }
                catch (FormatException)
                {
                    continue;
                }
                if (answer == null) continue;
                try
                {
                    socket.Send(answer, answer.Length, from);
                    Interlocked.Increment(ref answerCount);
                }
                catch (SocketException)
                {
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
            }
        }

        // ------------------------------------------------------------------ answers

        private sealed class Rec
        {
            public string[] Name;
            public int Type;
            public bool Unique;
            public uint Ttl;
            /// <summary>PTR target, SRV target.</summary>
            public string[] Target;
            public int Port;
            public List<string> Txt;
            public byte[] Address;
        }

        /// <summary>The answer to one query, or null when there is none; FormatException if it does not parse.</summary>
        private byte[] Answer(byte[] q, bool mdnsPort)
        {
            int pos = 0;
            int id = U16(q, ref pos);
            int flags = U16(q, ref pos);
            int qd = U16(q, ref pos);
            int an = U16(q, ref pos);
            U16(q, ref pos);
            U16(q, ref pos);
            if ((flags & 0x8000) != 0 || ((flags >> 11) & 0x0F) != 0) return null;

            var questions = new List<KeyValuePair<string[], int[]>>();
            for (int i = 0; i < qd; i++)
            {
                string[] name = ReadName(q, ref pos);
                int type = U16(q, ref pos);
                int cls = U16(q, ref pos);
                questions.Add(new KeyValuePair<string[], int[]>(name, new[] { type, cls }));
            }
            // Known answers: PTR records the querier already holds, with their remaining TTL.
            var known = new List<KeyValuePair<string[], uint>>();
            for (int i = 0; i < an; i++)
            {
                string[] name = ReadName(q, ref pos);
                int type = U16(q, ref pos);
                U16(q, ref pos);
                uint ttl = ((uint)U16(q, ref pos) << 16) | (uint)U16(q, ref pos);
                int len = U16(q, ref pos);
                int end = pos + len;
                if (end > q.Length) throw new FormatException();
                if (type == TypePTR)
                {
                    string[] target = ReadName(q, ref pos);
                    if (pos != end) throw new FormatException();
                    known.Add(new KeyValuePair<string[], uint>(target, ttl));
                }
                pos = end;
            }
            Interlocked.Increment(ref queryCount);

            string[] host = new[] { server.MDnsHostName, "local" };
            string instanceLabel = server.DeviceName;
            if (instanceLabel.Length == 0) instanceLabel = "Gateway";
            var answers = new List<Rec>();
            var additional = new List<Rec>();
            foreach (var qu in questions)
            {
                string[] name = qu.Key;
                int type = qu.Value[0];
                int cls = qu.Value[1] & 0x7FFF;
                if (cls != ClassIN && cls != ClassANY) continue;
                if ((type == TypePTR || type == TypeANY) && Same(name, new[] { "_services", "_dns-sd", "_udp", "local" }))
                {
                    foreach (string t in server.MDnsServiceTypes)
                        Add(answers, new Rec { Name = name, Type = TypePTR, Ttl = TtlOther, Target = Local(t) });
                }
                foreach (string t in server.MDnsServiceTypes)
                {
                    string[] typeName = Local(t);
                    string[] instance = Prepend(instanceLabel, typeName);
                    if ((type == TypePTR || type == TypeANY) && Same(name, typeName))
                    {
                        bool held = false;
                        foreach (var k in known) held |= Same(k.Key, instance) && k.Value >= TtlOther / 2;
                        if (held) continue;
                        Add(answers, new Rec { Name = typeName, Type = TypePTR, Ttl = TtlOther, Target = instance });
                        Add(additional, Srv(instance, host));
                        Add(additional, Txt(instance));
                        Add(additional, A(host));
                    }
                    else if (Same(name, instance))
                    {
                        if (type == TypeSRV || type == TypeANY)
                        {
                            Add(answers, Srv(instance, host));
                            Add(additional, A(host));
                        }
                        if (type == TypeTXT || type == TypeANY) Add(answers, Txt(instance));
                    }
                }
                if ((type == TypeA || type == TypeANY) && Same(name, host)) Add(answers, A(host));
            }
            if (answers.Count == 0) return null;
            additional.RemoveAll(r => answers.Exists(a => a.Type == r.Type && Same(a.Name, r.Name)));

            // The answer.
            var w = new Writer();
            w.U16(mdnsPort ? 0 : id);
            w.U16(0x8400);
            w.U16(mdnsPort ? 0 : questions.Count);
            w.U16(answers.Count);
            w.U16(0);
            w.U16(additional.Count);
            if (!mdnsPort)
            {
                foreach (var qu in questions)
                {
                    w.Name(qu.Key);
                    w.U16(qu.Value[0]);
                    w.U16(qu.Value[1] & 0x7FFF);
                }
            }
            foreach (Rec r in answers) w.Record(r, mdnsPort);
            foreach (Rec r in additional) w.Record(r, mdnsPort);
            return w.ToArray();
        }

        private Rec Srv(string[] instance, string[] host)
        {
            return new Rec { Name = instance, Type = TypeSRV, Unique = true, Ttl = TtlHost, Target = host, Port = server.Port };
        }

        private Rec Txt(string[] instance)
        {
            return new Rec { Name = instance, Type = TypeTXT, Unique = true, Ttl = TtlOther, Txt = server.MDnsText() };
        }

        private static Rec A(string[] host)
        {
            return new Rec { Name = host, Type = TypeA, Unique = true, Ttl = TtlHost, Address = IPAddress.Loopback.GetAddressBytes() };
        }

        private static void Add(List<Rec> list, Rec r)
        {
            if (!list.Exists(x => x.Type == r.Type && Same(x.Name, r.Name) && (x.Target == null || Same(x.Target, r.Target))))
                list.Add(r);
        }

        private static string[] Local(string type)
        {
            var l = new List<string>(type.TrimEnd('.').Split('.'));
            if (!string.Equals(l[l.Count - 1], "local", StringComparison.OrdinalIgnoreCase)) l.Add("local");
            return l.ToArray();
        }

        private static string[] Prepend(string label, string[] name)
        {
            string[] r = new string[name.Length + 1];
            r[0] = label;
            Array.Copy(name, 0, r, 1, name.Length);
            return r;
        }

        private static bool Same(string[] a, string[] b)
        {
            if (a.Length != b.Length) return false;
            for (int i = 0; i < a.Length; i++)
                if (!string.Equals(a[i], b[i], StringComparison.OrdinalIgnoreCase)) return false;
            return true;
        }

        // ------------------------------------------------------------------ wire format

        private static int U16(byte[] b, ref int pos)
        {
            if (pos + 2 > b.Length) throw new FormatException();
            int v = (b[pos] << 8) | b[pos + 1];
            pos += 2;
            return v;
        }

        /// <summary>A name at pos; compression pointers must point back, so names cannot loop.</summary>
        private static string[] ReadName(byte[] b, ref int pos)
        {
            var labels = new List<string>();
            int p = pos;
            int limit = b.Length;
            bool jumped = false;
            while (true)
            {
                if (p >= limit) throw new FormatException();
                int n = b[p];
                if ((n & 0xC0) == 0xC0)
                {
                    if (p + 1 >= limit) throw new FormatException();
                    int target = ((n & 0x3F) << 8) | b[p + 1];
                    if (target >= p) throw new FormatException();
                    if (!jumped) pos = p + 2;
                    jumped = true;
                    limit = p;
                    p = target;
                    continue;
                }
                if ((n & 0xC0) != 0) throw new FormatException();
                p++;
                if (n == 0) break;
                if (p + n > limit || labels.Count > 127) throw new FormatException();
                labels.Add(Encoding.UTF8.GetString(b, p, n));
                p += n;
            }
            if (!jumped) pos = p;
            return labels.ToArray();
        }

        /// <summary>Builds a message; names are compressed against the ones written before.</summary>
        private sealed class Writer
        {
            private readonly List<byte> b = new List<byte>();
            private readonly Dictionary<string, int> names = new Dictionary<string, int>();

            public void U16(int v)
            {
                b.Add((byte)(v >> 8));
                b.Add((byte)v);
            }

            public void U32(uint v)
            {
                U16((int)(v >> 16));
                U16((int)(v & 0xFFFF));
            }

            public void Name(string[] labels)
            {
                for (int i = 0; i < labels.Length; i++)
                {
                    string key = string.Join("\u0000", labels, i, labels.Length - i).ToLowerInvariant();
                    int at;
                    if (names.TryGetValue(key, out at))
                    {
                        U16(0xC000 | at);
                        return;
                    }
                    if (b.Count < 0x3FFF) names[key] = b.Count;
                    byte[] l = Encoding.UTF8.GetBytes(labels[i]);
                    if (l.Length == 0 || l.Length > 63) throw new FormatException("label of " + l.Length + " bytes");
                    b.Add((byte)l.Length);
                    b.AddRange(l);
                }
                b.Add(0);
            }

            public void Record(Rec r, bool mdnsPort)
            {
                Name(r.Name);
                U16(r.Type);
                U16(ClassIN | (mdnsPort && r.Unique ? 0x8000 : 0));
                U32(mdnsPort ? r.Ttl : Math.Min(r.Ttl, 10u));
                int lengthAt = b.Count;
                U16(0);
                switch (r.Type)
                {
                    case TypePTR:
                        Name(r.Target);
                        break;
                    case TypeSRV:
                        U16(0);
                        U16(0);
                        U16(r.Port);
                        Name(r.Target);
                        break;
                    case TypeTXT:
                        foreach (string s in r.Txt)
                        {
                            byte[] t = Encoding.UTF8.GetBytes(s);
                            b.Add((byte)Math.Min(t.Length, 255));
                            for (int i = 0; i < Math.Min(t.Length, 255); i++) b.Add(t[i]);
                        }
                        if (r.Txt.Count == 0) b.Add(0);
                        break;
                    case TypeA:
                        b.AddRange(r.Address);
                        break;
                }
                int n = b.Count - lengthAt - 2;
                b[lengthAt] = (byte)(n >> 8);
                b[lengthAt + 1] = (byte)n;
            }

            public byte[] ToArray()
            {
                return b.ToArray();
            }
        }
    }
}
