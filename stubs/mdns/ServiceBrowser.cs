// Stand-in for the Tmds.MDns library (the NuGet package, not served here): its DNS-SD service
// browser, with only the members the configurator uses (ServiceAdded, IsBrowsing, StartBrowse,
// StopBrowse). Written for this project. It sends one-shot mDNS queries (RFC 6762 5.1, 6763) to
// the address and port of the appSettings MDnsAddress / MDnsPort (by default the mDNS group
// 224.0.0.251:5353) and reads the answers that come back to its own port.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Tmds.MDns
{
    /// <summary>
    /// Browses DNS-SD service types ("_agstt._tcp", in the .local domain): PTR queries for the
    /// types, repeated at 1, 2, 4 ... up to 60 s, with the instances already announced as known
    /// answers; SRV, TXT and A queries for instances not yet complete; ServiceAdded once per
    /// instance, when its SRV, TXT and at least one address are known.
    /// </summary>
    public class ServiceBrowser
    {
        #region settings
        /// <summary>Where the queries go: appSetting MDnsAddress, by default the mDNS group 224.0.0.251.</summary>
        public static string QueryAddress = ReadSetting("MDnsAddress", "224.0.0.251");

        /// <summary>The port the queries go to: appSetting MDnsPort, by default 5353.</summary>
        public static int QueryPort = ReadPortSetting("MDnsPort", 5353);

        private static readonly TimeSpan FirstQueryInterval = TimeSpan.FromSeconds(1);
        private static readonly TimeSpan MaxQueryInterval = TimeSpan.FromSeconds(60);
        /// <summary>Wait after an answer that left an instance incomplete before asking for the rest.</summary>
        private static readonly TimeSpan ResolveDelay = TimeSpan.FromMilliseconds(100);
        private const int MaxKnownAnswers = 32;

        private static string ReadSetting(string key, string def)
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

        private static int ReadPortSetting(string key, int def)
        {
            int port;
            if (int.TryParse(ReadSetting(key, ""), NumberStyles.Integer, CultureInfo.InvariantCulture, out port)
                && port > 0 && port <= 65535)
            {
                return port;
            }
            return def;
        }
        #endregion

        /// <summary>One service instance seen in a PTR answer, and what is known of it.</summary>
        private sealed class Instance
        {
            public Name FullName;
            public uint PtrTtl;
            public DateTime PtrReceived;
            public bool HasSrv;
            public Name Target;
            public ushort Port;
            public List<string> Txt;
            public bool Announced;
        }

        /// <summary>One StartBrowse..StopBrowse: its socket, threads and what it has learnt.</summary>
        private sealed class Session
        {
            public UdpClient Socket;
            public IPEndPoint Target;
            public List<Name> Types;
            public SynchronizationContext Context;
            public readonly Dictionary<Name, Instance> Instances = new Dictionary<Name, Instance>();
            public readonly Dictionary<Name, List<IPAddress>> Hosts = new Dictionary<Name, List<IPAddress>>();
            public readonly AutoResetEvent Wake = new AutoResetEvent(false);
            public DateTime ResolveAt = DateTime.MaxValue;
            public Thread Receiver;
            public Thread Querier;
            public volatile bool Stopped;
        }

        private readonly object sync = new object();
        private Session session;

        public event EventHandler<ServiceAnnouncementEventArgs> ServiceAdded;

        public ServiceBrowser()
        {
        }

        public bool IsBrowsing
        {
            get { lock (sync) return session != null; }
        }

        /// <summary>
        /// Starts browsing the given service types. With useSynchronizationContext, ServiceAdded is
        /// posted to the synchronization context of the calling thread (the UI thread); otherwise,
        /// or when there is none, it is raised on the browser's receive thread.
        /// </summary>
        public void StartBrowse(IEnumerable<string> serviceTypes, bool useSynchronizationContext)
        {
            if (serviceTypes == null)
            {
                throw new ArgumentNullException("serviceTypes");
            }
            List<Name> types = new List<Name>();
            foreach (string t in serviceTypes)
            {
                Name n = new Name(t);
                if (n.Labels.Count == 0)
                {
                    throw new ArgumentException("empty service type");
                }
                if (!string.Equals(n.Labels[n.Labels.Count - 1], "local", StringComparison.OrdinalIgnoreCase))
                {
                    List<string> l = new List<string>(n.Labels);
                    l.Add("local");
                    n = new Name(l);
                }
                if (!types.Contains(n))
                {
                    types.Add(n);
                }
            }
            if (types.Count == 0)
            {
                throw new ArgumentException("no service type");
            }

            IPAddress addr;
            if (!IPAddress.TryParse(QueryAddress, out addr))
            {
                throw new FormatException("MDnsAddress is not an IP address: " + QueryAddress);
            }
            int port = QueryPort;
            if (port <= 0 || port > 65535)
            {
                throw new FormatException("MDnsPort is not a port: " + port);
            }
            lock (sync)
            {
                if (session != null)
                {
                    throw new InvalidOperationException("Already browsing.");
                }
            }

            // Towards this machine the socket is bound to the loopback address, so nothing leaves it.
            bool v6 = addr.AddressFamily == AddressFamily.InterNetworkV6;
            IPAddress local = IPAddress.IsLoopback(addr) ? addr : (v6 ? IPAddress.IPv6Any : IPAddress.Any);
            UdpClient c = new UdpClient(new IPEndPoint(local, 0));
            try
            {
                if (IsMulticast(addr))
                {
                    c.Client.SetSocketOption(v6 ? SocketOptionLevel.IPv6 : SocketOptionLevel.IP,
                        SocketOptionName.MulticastTimeToLive, 255);
                }
                c.Client.ReceiveTimeout = 500;
            }
            catch (Exception)
            {
                c.Close();
                throw;
            }

            Session s = new Session
            {
                Socket = c,
                Target = new IPEndPoint(addr, port),
                Types = types,
                Context = useSynchronizationContext ? SynchronizationContext.Current : null,
            };
            s.Receiver = new Thread(() => ReceiveLoop(s)) { IsBackground = true, Name = "mDNS receive" };
            s.Querier = new Thread(() => QueryLoop(s)) { IsBackground = true, Name = "mDNS query" };
            lock (sync)
            {
                if (session != null)
                {
                    c.Close();
                    throw new InvalidOperationException("Already browsing.");
                }
                session = s;
            }
            s.Receiver.Start();
            s.Querier.Start();
        }

        /// <summary>Stops browsing; what was learnt is dropped, so a new browse announces again.</summary>
        public void StopBrowse()
        {
            Session s;
            lock (sync)
            {
                s = session;
                session = null;
            }
            if (s == null)
            {
                return;
            }
            s.Stopped = true;
            s.Wake.Set();
            try { s.Socket.Close(); } catch (Exception) { }
            foreach (Thread t in new[] { s.Receiver, s.Querier })
            {
                if (t != Thread.CurrentThread)
                {
                    t.Join(1500);
                }
            }
        }

        private static bool IsMulticast(IPAddress a)
        {
            if (a.AddressFamily == AddressFamily.InterNetworkV6)
            {
                return a.IsIPv6Multicast;
            }
            byte[] b = a.GetAddressBytes();
            return b[0] >= 224 && b[0] <= 239;
        }

        private bool IsCurrent(Session s)
        {
            lock (sync) return session == s && !s.Stopped;
        }

        // ------------------------------------------------------------------ queries

        private void QueryLoop(Session s)
        {
            TimeSpan interval = FirstQueryInterval;
            DateTime nextBrowse = DateTime.UtcNow;
            while (!s.Stopped)
            {
                DateTime now = DateTime.UtcNow;
                byte[] msg = null;
                TimeSpan wait;
                lock (s)
                {
                    if (now >= nextBrowse)
                    {
                        msg = BuildQuery(s, now, true);
                        nextBrowse = now + interval;
                        interval = interval + interval > MaxQueryInterval ? MaxQueryInterval : interval + interval;
                        s.ResolveAt = DateTime.MaxValue;
                    }
                    else if (now >= s.ResolveAt)
                    {
                        msg = BuildQuery(s, now, false);
                        s.ResolveAt = DateTime.MaxValue;
                    }
                    DateTime next = nextBrowse < s.ResolveAt ? nextBrowse : s.ResolveAt;
                    wait = next - now;
                }
                if (msg != null)
                {
                    try
                    {
                        s.Socket.Send(msg, msg.Length, s.Target);
                    }
                    catch (ObjectDisposedException)
                    {
                        return;
                    }
                    catch (SocketException)
                    {
                        // A network that is down now may be up at the next query.
                    }
                    continue;
                }
                if (wait < TimeSpan.Zero)
                {
                    wait = TimeSpan.Zero;
                }
                if (wait > MaxQueryInterval)
                {
                    wait = MaxQueryInterval;
                }
                s.Wake.WaitOne(wait);
            }
        }

        /// <summary>
        /// The next query (called with the session locked): with browse, a PTR question per type
        /// and the announced instances whose PTR has more than half its TTL left as known answers
        /// (RFC 6762 7.1); in any case SRV and TXT questions for instances not complete, and an A
        /// question for their hosts without an address. Null when there is nothing to ask.
        /// </summary>
        private static byte[] BuildQuery(Session s, DateTime now, bool browse)
        {
            MDnsWriter w = new MDnsWriter(0, 0);
            if (browse)
            {
                foreach (Name t in s.Types)
                {
                    w.AddQuestion(new Question { QName = t, QType = RecordType.PTR, QClass = RecordClass.Internet }, true);
                }
                int known = 0;
                foreach (Instance i in s.Instances.Values)
                {
                    if (!i.Announced || known >= MaxKnownAnswers)
                    {
                        continue;
                    }
                    double left = i.PtrTtl - (now - i.PtrReceived).TotalSeconds;
                    if (left <= i.PtrTtl / 2.0)
                    {
                        continue;
                    }
                    w.AddPtrAnswer(new RecordHeader
                    {
                        Name = i.FullName.SubName(1),
                        Class = RecordClass.Internet,
                        Ttl = (uint)left,
                    }, i.FullName);
                    known++;
                }
            }
            foreach (Instance i in s.Instances.Values)
            {
                if (i.Announced)
                {
                    continue;
                }
                if (!i.HasSrv)
                {
                    w.AddQuestion(new Question { QName = i.FullName, QType = RecordType.SRV, QClass = RecordClass.Internet }, true);
                }
                if (i.Txt == null)
                {
                    w.AddQuestion(new Question { QName = i.FullName, QType = RecordType.TXT, QClass = RecordClass.Internet }, true);
                }
                if (i.HasSrv && !s.Hosts.ContainsKey(i.Target))
                {
                    w.AddQuestion(new Question { QName = i.Target, QType = RecordType.A, QClass = RecordClass.Internet }, true);
                }
            }
            return w.QuestionCount > 0 ? w.ToArray() : null;
        }

        // ------------------------------------------------------------------ answers

        private void ReceiveLoop(Session s)
        {
            while (!s.Stopped)
            {
                byte[] data;
                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                try
                {
                    data = s.Socket.Receive(ref from);
                }
                catch (SocketException)
                {
                    // Time-outs, and the ICMP "port unreachable" of an earlier query.
                    continue;
                }
                catch (Exception)
                {
                    return;
                }

                MDnsMessage m;
                try
                {
                    m = MDnsMessage.Parse(data, data.Length);
                }
                catch (Exception)
                {
                    // Not a DNS message, or a broken one: ignored as a whole.
                    continue;
                }
                if (!m.IsResponse || m.OpCode != 0 || m.ResponseCode != 0)
                {
                    continue;
                }
                foreach (ServiceAnnouncement a in Take(s, m, DateTime.UtcNow))
                {
                    Raise(s, a);
                }
            }
        }

        /// <summary>
        /// Takes the records of one response into the session (PTR first, then SRV and TXT of the
        /// instances, then the addresses of their hosts; a TTL of 0 withdraws a record) and returns
        /// the instances that are complete now and were not announced before.
        /// </summary>
        private static List<ServiceAnnouncement> Take(Session s, MDnsMessage m, DateTime now)
        {
            List<ServiceAnnouncement> done = new List<ServiceAnnouncement>();
            bool learnt = false;
            lock (s)
            {
                foreach (MDnsRecord r in m.Records)
                {
                    if (r.Header.Type != RecordType.PTR || r.Header.Class != RecordClass.Internet
                        || !s.Types.Contains(r.Header.Name))
                    {
                        continue;
                    }
                    // An instance is one label under its type.
                    if (r.Ptr.Labels.Count != r.Header.Name.Labels.Count + 1 || !r.Ptr.SubName(1).Equals(r.Header.Name))
                    {
                        continue;
                    }
                    Instance i;
                    s.Instances.TryGetValue(r.Ptr, out i);
                    if (r.Header.Ttl == 0)
                    {
                        s.Instances.Remove(r.Ptr);
                        continue;
                    }
                    if (i == null)
                    {
                        i = new Instance { FullName = r.Ptr };
                        s.Instances.Add(r.Ptr, i);
                        learnt = true;
                    }
                    i.PtrTtl = r.Header.Ttl;
                    i.PtrReceived = now;
                }

                foreach (MDnsRecord r in m.Records)
                {
                    Instance i;
                    if ((r.Header.Type != RecordType.SRV && r.Header.Type != RecordType.TXT)
                        || r.Header.Class != RecordClass.Internet
                        || !s.Instances.TryGetValue(r.Header.Name, out i))
                    {
                        continue;
                    }
                    if (r.Header.Type == RecordType.SRV)
                    {
                        if (r.Header.Ttl == 0)
                        {
                            i.HasSrv = false;
                            continue;
                        }
                        if (!i.HasSrv || !i.Target.Equals(r.Srv.Target) || i.Port != r.Srv.Port)
                        {
                            learnt |= !i.Announced;
                        }
                        i.HasSrv = true;
                        i.Target = r.Srv.Target;
                        i.Port = r.Srv.Port;
                    }
                    else
                    {
                        if (r.Header.Ttl == 0)
                        {
                            i.Txt = null;
                            continue;
                        }
                        learnt |= !i.Announced && i.Txt == null;
                        i.Txt = r.Txt;
                    }
                }

                foreach (MDnsRecord r in m.Records)
                {
                    if ((r.Header.Type != RecordType.A && r.Header.Type != RecordType.AAAA)
                        || r.Header.Class != RecordClass.Internet || !IsTarget(s, r.Header.Name))
                    {
                        continue;
                    }
                    List<IPAddress> list;
                    s.Hosts.TryGetValue(r.Header.Name, out list);
                    if (r.Header.Ttl == 0)
                    {
                        if (list != null)
                        {
                            list.Remove(r.Address);
                            if (list.Count == 0)
                            {
                                s.Hosts.Remove(r.Header.Name);
                            }
                        }
                        continue;
                    }
                    if (list == null)
                    {
                        list = new List<IPAddress>();
                        s.Hosts.Add(r.Header.Name, list);
                    }
                    if (!list.Contains(r.Address))
                    {
                        list.Add(r.Address);
                        learnt = true;
                    }
                }

                bool incomplete = false;
                foreach (Instance i in s.Instances.Values)
                {
                    if (i.Announced)
                    {
                        continue;
                    }
                    List<IPAddress> addrs;
                    if (!i.HasSrv || i.Txt == null || !s.Hosts.TryGetValue(i.Target, out addrs))
                    {
                        incomplete = true;
                        continue;
                    }
                    i.Announced = true;
                    List<IPAddress> ordered = new List<IPAddress>();
                    ordered.AddRange(addrs.FindAll(a => a.AddressFamily == AddressFamily.InterNetwork));
                    ordered.AddRange(addrs.FindAll(a => a.AddressFamily != AddressFamily.InterNetwork));
                    done.Add(new ServiceAnnouncement
                    {
                        Addresses = ordered.AsReadOnly(),
                        Port = i.Port,
                        Hostname = i.Target.Labels.Count > 0 ? i.Target.Labels[0] : "",
                        Instance = i.FullName.Labels[0],
                        Txt = new List<string>(i.Txt).AsReadOnly(),
                    });
                }
                if (incomplete && learnt)
                {
                    DateTime at = now + ResolveDelay;
                    if (at < s.ResolveAt)
                    {
                        s.ResolveAt = at;
                        s.Wake.Set();
                    }
                }
            }
            return done;
        }

        private static bool IsTarget(Session s, Name host)
        {
            foreach (Instance i in s.Instances.Values)
            {
                if (i.HasSrv && i.Target.Equals(host))
                {
                    return true;
                }
            }
            return false;
        }

        private void Raise(Session s, ServiceAnnouncement a)
        {
            ServiceAnnouncementEventArgs args = new ServiceAnnouncementEventArgs(a);
            if (s.Context != null)
            {
                s.Context.Post(_ =>
                {
                    if (IsCurrent(s))
                    {
                        ServiceAdded?.Invoke(this, args);
                    }
                }, null);
                return;
            }
            try
            {
                if (IsCurrent(s))
                {
                    ServiceAdded?.Invoke(this, args);
                }
            }
            catch (Exception e)
            {
                // The receive thread goes on with the next answer.
                Trace.TraceWarning("ServiceAdded handler failed: " + e);
            }
        }
    }
}
