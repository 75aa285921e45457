using System;

namespace mivanor.agv4.dali.extFlash
{
    /// <summary>
    /// The gateway's external flash disk (configuration and phone UI files, parameters), reached
    /// through the smart engine's flash commands on one channel of an access layer.
    /// </summary>
    public class MivanorExternalFlash
    {
        private readonly IntermediaAccessLayer physicalLaer;
        private readonly UInt16 ChannelID;

        public MivanorExternalFlash(IntermediaAccessLayer imp, UInt16 cnl)
        {
            physicalLaer = imp;
            ChannelID = cnl;
        }
    }
}
