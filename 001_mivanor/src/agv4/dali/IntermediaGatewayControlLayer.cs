using HWND = System.IntPtr;
using System;
using mivanor.agv4.dali.api;
using mivanor.agv4.dali.config;
using mivanor.agv4.dali.objs;

namespace mivanor.agv4.dali
{
    /// <summary>
    /// this is Mivanor DALI Communication Engine gateway configuration object ,such as: read configuration, write configuration, reset configuration, read gateway sevice status and so on...
    /// </summary>
    public interface IntermediaGatewayControlLayer
    {
        /// <summary>
        /// Reads the device sophisticated information into the given object.
        /// </summary>
        /// <returns>true if the information was read, otherwise false.</returns>
        Boolean readDeviceInformation(ControlDeviceInformation devInfo);
        /// <summary>
        /// Reads the device open information.
        /// </summary>
        /// <returns>true if the information was read, otherwise false.</returns>
        Boolean readDeviceOpenInformation(ControlDeviceInformation devInfo);

        /// <summary>
        /// Get internal clock of device
        /// </summary>
        /// <returns></returns>
        DeviceClock getDeviceClock();

        /// <summary>
        /// Set internal clock for device
        /// </summary>
        /// <param name="clk"></param>
        /// <returns></returns>
        Boolean setDeviceClock(DeviceClock clk);
    }
}
