// Stand-in for the firmware updater of the older V3 gateways. Their update protocol and firmware
// image are not part of this program (the resources hold only the V4 images), and the V3 access
// layer is itself a stand-in for a gateway that cannot be reached; so no V3 firmware counts as
// older, and an update request only says that it cannot be done here.
using System.Windows.Forms;
using mivanor.agv4.dali;
using mivanor.agv4.implement.v3old;

namespace mivanor.agv4.configurator.daliforms.others
{
    /// <summary>
    /// Firmware update of V3 gateways (stand-in, see the top of the file).
    /// </summary>
    public static class AGV3FirmwareUpdater
    {
        public static bool isOlderFirmware(MivanorGateway gw)
        {
            return false;
        }

        public static void confirmFirmwareupdate(MivanorGateway gw, MivanorV3AccessImp imp, bool force = false)
        {
            MessageBox.Show("This build has no firmware image for V3 gateways.", gw.Cache.DeviceInformation.DeviceName);
        }
    }
}
