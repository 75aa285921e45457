namespace mivanor.agv4.implement.v3old
{
    /// <summary>
    /// A smart scene that was running on an AGV3 gateway, stored as read from the configuration file (see AGV3TokenRecord).
    /// </summary>
    public class AGV3ActiveSmartScene : AGV3TokenRecord
    {
        public AGV3ActiveSmartScene()
        {
        }
    }
}
