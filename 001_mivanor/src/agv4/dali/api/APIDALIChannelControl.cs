using mivanor.agv4.dali.objs;

namespace mivanor.agv4.dali.api
{
    /// <summary>
    /// What pages read of any DALI channel: its number and its cache of devices.
    /// </summary>
    public abstract class APIDALIChannelControl
    {
        public ushort ChannelID;
        public DALIChannelCachedData Cache;
    }
}
