using System.Windows.Forms;
using mivanor.agv4.dali;
using mivanor.agv4.implement.v3old;

namespace mivanor.agv4.configurator.daliforms.others
{
    /// <summary>
    /// Firmware update of V3 gateways. The program's resources hold no V3 firmware image, so no
    /// V3 firmware counts as older, and an update request says that there is no image.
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
