// Stand-in for the AGV3 unique-ID reply, the result type of AGV3ServerConfigurator.GetUniqueIDAndVersion
// in the AGV3ServerTCP stand-in. The V3 gateway protocol is not available here, so no instance is
// ever made: the stand-in returns null (ID not read).
namespace mivanor.agv4.implement.v3old.cmdobj
{
    /// <summary>
    /// The unique ID of an AGV3 server, four 32-bit parts, high part first.
    /// </summary>
    public class AGV3ServerUIDAndVersion
    {
        public uint UniqueID1;
        public uint UniqueID2;
        public uint UniqueID3;
        public uint UniqueID4;
    }
}
