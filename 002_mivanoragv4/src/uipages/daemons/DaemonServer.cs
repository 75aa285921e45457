namespace mivanor.agv4.uipages.daemons
{
    /// <summary>
    /// State shared by the simple UI's background services (EMS reader, ModBus TCP server, page
    /// workers).
    /// </summary>
    public class DaemonServer
    {
        /// <summary>
        /// Set when the simple UI closes; every service loop ends when it sees it.
        /// </summary>
        public static volatile bool ServiceAllStop = false;
    }
}
