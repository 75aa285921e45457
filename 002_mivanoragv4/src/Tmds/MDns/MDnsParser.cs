using System;

namespace Tmds.MDns
{
	/// <summary>
	/// Numbers are DNS wire type codes, so renumbering breaks matching received records.
	/// </summary>
	enum RecordType
	{
		A = 0x0001,     // a host address 
		PTR = 0x000C,   // a domain name pointer
		TXT = 0x0010,   // text strings 
		AAAA = 0x001C,  // IP6 Address
		SRV = 0x0021,   // Server Selection [RFC2782]
		All = 0x00FF,   // A request for all records
	}

	enum RecordClass
	{
		Internet = 0x0001,      // the Internet
		All = 0x00FF,           // A request for all classes
	}

	struct RecordHeader
	{
		public Name Name;
		public RecordType Type;
		public RecordClass Class;
		public uint Ttl;
		/// <summary>
		/// Byte count of the record data that follows this header.
		/// </summary>
		public ushort DataLength;
	}

	struct Question
	{
		public Name QName;
		public RecordType QType;
		public RecordClass QClass;
	}

	struct SrvRecord
	{
		// https://tools.ietf.org/html/rfc2782#page-4
		public ushort Priority;
		public ushort Weight;
		public ushort Port;
		public Name Target;
	}
}
