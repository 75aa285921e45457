// Stand-in for the Tmds.MDns library (the NuGet package, not served here): the DNS message reader
// and writer of its browser (RFC 1035 wire format with the mDNS bits of RFC 6762: the
// unicast-response bit of a question and the cache-flush bit of a record). Written for this
// project; it reads and writes through the wire types kept in
// 002_mivanoragv4/src/Tmds/MDns/MDnsParser.cs and RecordSection.cs.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace Tmds.MDns
{
    /// <summary>
    /// One resource record of a received message: its header, its section, and the data of the
    /// types the browser uses (PTR, SRV, TXT, A, AAAA); other types keep only the header.
    /// </summary>
    internal sealed class MDnsRecord
    {
        public RecordSection Section;
        public RecordHeader Header;
        /// <summary>The mDNS cache-flush bit (top bit of the class), taken off Header.Class.</summary>
        public bool CacheFlush;
        /// <summary>PTR: the name pointed to.</summary>
        public Name Ptr;
        /// <summary>SRV: priority, weight, port and target host.</summary>
        public SrvRecord Srv;
        /// <summary>TXT: the character strings, each decoded as UTF-8.</summary>
        public List<string> Txt;
        /// <summary>A and AAAA: the address.</summary>
        public IPAddress Address;
    }

    /// <summary>
    /// A DNS message as read from a datagram. Parse throws FormatException on anything that does
    /// not follow the wire format, so a datagram that does not parse is dropped as a whole.
    /// </summary>
    internal sealed class MDnsMessage
    {
        /// <summary>Largest mDNS message (RFC 6762 17).</summary>
        public const int MaxMessageSize = 9000;
        public const ushort FlagResponse = 0x8000;
        public const ushort FlagAuthoritative = 0x0400;
        /// <summary>Top bit of a question's class: a unicast answer is asked for (RFC 6762 5.4).</summary>
        public const ushort UnicastResponseBit = 0x8000;
        /// <summary>Top bit of a record's class: the record replaces the cached ones (RFC 6762 10.2).</summary>
        public const ushort CacheFlushBit = 0x8000;

        public ushort Id;
        public ushort Flags;
        public readonly List<Question> Questions = new List<Question>();
        public readonly List<MDnsRecord> Records = new List<MDnsRecord>();

        public bool IsResponse
        {
            get { return (Flags & FlagResponse) != 0; }
        }

        public int OpCode
        {
            get { return (Flags >> 11) & 0x0F; }
        }

        public int ResponseCode
        {
            get { return Flags & 0x0F; }
        }

        private static readonly Encoding StrictUtf8 = new UTF8Encoding(false, true);

        public static MDnsMessage Parse(byte[] data, int length)
        {
            if (data == null || length < 12 || length > data.Length || length > MaxMessageSize)
            {
                throw new FormatException("not a DNS message");
            }
            MDnsMessage m = new MDnsMessage();
            int pos = 0;
            m.Id = ReadUInt16(data, length, ref pos);
            m.Flags = ReadUInt16(data, length, ref pos);
            int qd = ReadUInt16(data, length, ref pos);
            int[] counts = new int[3];
            for (int i = 0; i < 3; i++)
            {
                counts[i] = ReadUInt16(data, length, ref pos);
            }
            for (int i = 0; i < qd; i++)
            {
                Question q;
                q.QName = ReadName(data, length, ref pos);
                q.QType = (RecordType)ReadUInt16(data, length, ref pos);
                q.QClass = (RecordClass)(ReadUInt16(data, length, ref pos) & ~UnicastResponseBit);
                m.Questions.Add(q);
            }
            for (int s = 0; s < 3; s++)
            {
                for (int i = 0; i < counts[s]; i++)
                {
                    m.Records.Add(ReadRecord(data, length, ref pos, (RecordSection)s));
                }
            }
            return m;
        }

        private static MDnsRecord ReadRecord(byte[] data, int length, ref int pos, RecordSection section)
        {
            MDnsRecord r = new MDnsRecord();
            r.Section = section;
            r.Header.Name = ReadName(data, length, ref pos);
            r.Header.Type = (RecordType)ReadUInt16(data, length, ref pos);
            ushort cls = ReadUInt16(data, length, ref pos);
            r.CacheFlush = (cls & CacheFlushBit) != 0;
            r.Header.Class = (RecordClass)(cls & ~CacheFlushBit);
            r.Header.Ttl = ((uint)ReadUInt16(data, length, ref pos) << 16) | ReadUInt16(data, length, ref pos);
            r.Header.DataLength = ReadUInt16(data, length, ref pos);
            int start = pos;
            int end = start + r.Header.DataLength;
            if (end > length)
            {
                throw new FormatException("record data past the end");
            }
            switch (r.Header.Type)
            {
                case RecordType.PTR:
                    r.Ptr = ReadName(data, end, ref pos);
                    break;
                case RecordType.SRV:
                    r.Srv.Priority = ReadUInt16(data, end, ref pos);
                    r.Srv.Weight = ReadUInt16(data, end, ref pos);
                    r.Srv.Port = ReadUInt16(data, end, ref pos);
                    r.Srv.Target = ReadName(data, end, ref pos);
                    break;
                case RecordType.TXT:
                    r.Txt = new List<string>();
                    while (pos < end)
                    {
                        int n = data[pos++];
                        if (pos + n > end)
                        {
                            throw new FormatException("TXT string past the record");
                        }
                        // An empty record is sent as one empty string (RFC 6763 6.1).
                        if (n > 0)
                        {
                            r.Txt.Add(Encoding.UTF8.GetString(data, pos, n));
                        }
                        pos += n;
                    }
                    break;
                case RecordType.A:
                case RecordType.AAAA:
                    int size = r.Header.Type == RecordType.A ? 4 : 16;
                    if (r.Header.DataLength != size)
                    {
                        throw new FormatException("address of " + r.Header.DataLength + " bytes");
                    }
                    byte[] a = new byte[size];
                    Array.Copy(data, pos, a, 0, size);
                    r.Address = new IPAddress(a);
                    pos += size;
                    break;
                default:
                    pos = end;
                    break;
            }
            if (pos != end)
            {
                throw new FormatException("record data length does not match its content");
            }
            return r;
        }

        private static ushort ReadUInt16(byte[] data, int end, ref int pos)
        {
            if (pos + 2 > end)
            {
                throw new FormatException("message ends early");
            }
            ushort v = (ushort)((data[pos] << 8) | data[pos + 1]);
            pos += 2;
            return v;
        }

        /// <summary>
        /// Reads a name at pos (which moves past it, up to end). A compression pointer has to point
        /// before itself, so the name cannot loop; the labels after a pointer may lie anywhere
        /// before it in the message.
        /// </summary>
        private static Name ReadName(byte[] data, int end, ref int pos)
        {
            List<string> labels = new List<string>();
            int p = pos;
            int limit = end;
            bool jumped = false;
            int wire = 1;
            while (true)
            {
                if (p >= limit)
                {
                    throw new FormatException("name runs past its data");
                }
                int n = data[p];
                if ((n & 0xC0) == 0xC0)
                {
                    if (p + 2 > limit)
                    {
                        throw new FormatException("name pointer cut off");
                    }
                    int target = ((n & 0x3F) << 8) | data[p + 1];
                    if (target >= p)
                    {
                        throw new FormatException("name pointer does not point back");
                    }
                    if (!jumped)
                    {
                        pos = p + 2;
                        jumped = true;
                    }
                    limit = p;
                    p = target;
                    continue;
                }
                if ((n & 0xC0) != 0)
                {
                    throw new FormatException("unknown label type");
                }
                p++;
                if (n == 0)
                {
                    break;
                }
                if (p + n > limit)
                {
                    throw new FormatException("label runs past its data");
                }
                wire += n + 1;
                if (wire > Name.MaxNameLength)
                {
                    throw new FormatException("name too long");
                }
                try
                {
                    labels.Add(StrictUtf8.GetString(data, p, n));
                }
                catch (ArgumentException)
                {
                    throw new FormatException("label is not UTF-8");
                }
                p += n;
            }
            if (!jumped)
            {
                pos = p;
            }
            return new Name(labels);
        }
    }

    /// <summary>
    /// Builds a DNS message: questions (with the unicast-response bit when asked) and records of
    /// the answer section, names compressed against the names already written.
    /// </summary>
    internal sealed class MDnsWriter
    {
        private readonly ushort id;
        private readonly ushort flags;
        private readonly List<KeyValuePair<Question, bool>> questions = new List<KeyValuePair<Question, bool>>();
        private readonly List<KeyValuePair<RecordHeader, Name>> answers = new List<KeyValuePair<RecordHeader, Name>>();

        public MDnsWriter(ushort id, ushort flags)
        {
            this.id = id;
            this.flags = flags;
        }

        public int QuestionCount
        {
            get { return questions.Count; }
        }

        public void AddQuestion(Question q, bool unicastResponse)
        {
            questions.Add(new KeyValuePair<Question, bool>(q, unicastResponse));
        }

        /// <summary>A PTR record of the answer section (header.DataLength is filled in here).</summary>
        public void AddPtrAnswer(RecordHeader header, Name target)
        {
            header.Type = RecordType.PTR;
            answers.Add(new KeyValuePair<RecordHeader, Name>(header, target));
        }

        public byte[] ToArray()
        {
            List<byte> b = new List<byte>(512);
            Dictionary<Name, int> written = new Dictionary<Name, int>();
            PutUInt16(b, id);
            PutUInt16(b, flags);
            PutUInt16(b, questions.Count);
            PutUInt16(b, answers.Count);
            PutUInt16(b, 0);
            PutUInt16(b, 0);
            foreach (var q in questions)
            {
                PutName(b, q.Key.QName, written);
                PutUInt16(b, (int)q.Key.QType);
                PutUInt16(b, (int)q.Key.QClass | (q.Value ? MDnsMessage.UnicastResponseBit : 0));
            }
            foreach (var a in answers)
            {
                PutName(b, a.Key.Name, written);
                PutUInt16(b, (int)a.Key.Type);
                PutUInt16(b, (int)a.Key.Class);
                PutUInt16(b, (int)(a.Key.Ttl >> 16));
                PutUInt16(b, (int)(a.Key.Ttl & 0xFFFF));
                int lengthAt = b.Count;
                PutUInt16(b, 0);
                PutName(b, a.Value, written);
                int n = b.Count - lengthAt - 2;
                b[lengthAt] = (byte)(n >> 8);
                b[lengthAt + 1] = (byte)n;
            }
            return b.ToArray();
        }

        private static void PutUInt16(List<byte> b, int v)
        {
            b.Add((byte)(v >> 8));
            b.Add((byte)v);
        }

        private static void PutName(List<byte> b, Name name, Dictionary<Name, int> written)
        {
            IList<string> labels = name.Labels;
            for (int i = 0; i < labels.Count; i++)
            {
                Name rest = name.SubName(i);
                int at;
                if (written.TryGetValue(rest, out at))
                {
                    PutUInt16(b, 0xC000 | at);
                    return;
                }
                if (b.Count < 0x3FFF)
                {
                    written[rest] = b.Count;
                }
                byte[] l = Encoding.UTF8.GetBytes(labels[i]);
                b.Add((byte)l.Length);
                b.AddRange(l);
            }
            b.Add(0);
        }
    }
}
