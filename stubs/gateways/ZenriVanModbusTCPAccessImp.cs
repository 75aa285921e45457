// Stand-in for the ZenriVan DLC-02 Modbus TCP gateway's access layer. The gateway's Modbus
// protocol is not available here, so this class behaves as a gateway that cannot be reached
// (see UnreachableGatewayAccess).
namespace mivanor.agv4.implement.zenrivan
{
    /// <summary>
    /// Access layer of a ZenriVan DLC-02 gateway at an IP address and Modbus TCP port; here a
    /// gateway that cannot be reached.
    /// </summary>
    public class ZenriVanModbusTCPAccessImp : UnreachableGatewayAccess
    {
        /// <summary>
        /// The address is not used: no connection is ever attempted.
        /// </summary>
        public ZenriVanModbusTCPAccessImp(string ip, int port)
        {
        }
    }
}
