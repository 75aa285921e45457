namespace mivanor.agv4.implement.v3old.cmdobj
{
    /// <summary>
    /// The unique ID of an AGV3 server, four 32-bit parts, high part first (see
    /// AGV3ServerConfigurator.GetUniqueIDAndVersion).
    /// </summary>
    public class AGV3ServerUIDAndVersion
    {
        public uint UniqueID1;
        public uint UniqueID2;
        public uint UniqueID3;
        public uint UniqueID4;
    }
}
