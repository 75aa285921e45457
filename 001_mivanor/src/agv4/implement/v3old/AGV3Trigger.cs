namespace mivanor.agv4.implement.v3old
{
    /// <summary>
    /// A smart trigger of an AGV3 gateway, stored as read from the configuration file (see AGV3TokenRecord).
    /// </summary>
    public class AGV3Trigger : AGV3TokenRecord
    {
        public AGV3Trigger()
        {
        }
    }
}
