// Stand-in for the AGV3 gateway's access layer. The V3 gateway protocol is not available here,
// so this class behaves as a gateway that cannot be reached (see UnreachableGatewayAccess and
// AGV3ServerTCP).
namespace mivanor.agv4.implement.v3old
{
    /// <summary>
    /// Access layer of an AGV3 gateway, reached directly, through NAT or through the cloud; here a
    /// gateway that cannot be reached. agv3Imp is the server object the pages talk to.
    /// </summary>
    public class MivanorV3AccessImp : UnreachableGatewayAccess
    {
        public AGV3ServerTCP agv3Imp;

        /// <summary>
        /// A gateway on the local network at ip:port. The address is not used: no connection is
        /// ever attempted.
        /// </summary>
        public MivanorV3AccessImp(string ip, int port)
        {
            this.agv3Imp = new AGV3ServerTCP();
        }

        /// <summary>
        /// A gateway at lip:lport, or through NAT at NATip:NATport, or through the cloud server
        /// cIP:cPort with the cloud IDs and checks cid1, cid2, crc1, crc2. None of them is used: no
        /// connection is ever attempted.
        /// </summary>
        public MivanorV3AccessImp(string lip, int lport, string NATip, int NATport, string cIP, int cPort,
            ulong cid1, ulong cid2, ulong crc1, ulong crc2)
        {
            this.agv3Imp = new AGV3ServerTCP();
        }
    }
}
