using System;

namespace mivanor.agv4.implement.smpip
{
    /// <summary>
    /// The simple-IP access over UDP. The program creates none; the smart engine and the gateway
    /// tree treat it as a simple-IP gateway.
    /// </summary>
    public class AGV4SimpleUDPAccessImp : AGV4SimpleIPAccessImp
    {
        public AGV4SimpleUDPAccessImp(String ip, Int32 port) : base(ip, port)
        {
        }
    }
}
