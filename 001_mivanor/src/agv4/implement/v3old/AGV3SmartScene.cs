namespace mivanor.agv4.implement.v3old
{
    /// <summary>
    /// A smart scene of an AGV3 gateway, stored as read from the configuration file (see AGV3TokenRecord).
    /// </summary>
    public class AGV3SmartScene : AGV3TokenRecord
    {
        public AGV3SmartScene()
        {
        }
    }
}
