using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using mivanor.agv4.configurator;
using mivanor.agv4.configurator.util;
using Xunit;

namespace Tests
{
    public class ProgramStartTests
    {
        static string resourceText(string name)
        {
            // Resources are looked up in the assembly that holds CommonAttributes.
            return new ResourceManager("mivanor.agv4.Properties.Resources", typeof(CommonAttributes).Assembly).GetString(name);
        }

        [Fact]
        public void FirmwareResourceDecodesAsAV4Image()
        {
            Firmware105FileDecoder file = new Firmware105FileDecoder();
            file.decodeFirmwareFile(new StringReader(resourceText("USBFirmware")));
            Assert.Equal(20260421u, file.VersionDate);
            Assert.Equal(0x01000000u, file.VersionCode);
            Assert.Equal(4, file.BlockByteData.Count);
            Assert.Equal(new[] { 0, 1, 2, 3 }, file.BlockNumber);
            Assert.Equal("4", file.bk0TotalBLK);
            Assert.Equal(16, file.bk0DeviceKeyByte.Length);
        }

        [Fact]
        public void FirmwareBlockLinesArePaddedAndBadLinesSkipped()
        {
            Firmware105FileDecoder file = new Firmware105FileDecoder();
            file.decodeFirmwareFile(new StringReader("2025-01-02 test 2.3\n--------------------\n0A 01020304\nnoise\n\n0B 0102030405060708XY\n"));
            Assert.Equal(new[] { 10, 11 }, file.BlockNumber);
            // Block 0x0A's four data bytes are zero-padded to six.
            Assert.Equal(new byte[] { 1, 2, 3, 4, 0, 0 }, file.BlockByteData[0]);
            Assert.Equal(9, file.BlockByteData[1].Length);
            // The header's date 2025-01-02 becomes 20250102.
            Assert.Equal(20250102u, file.VersionDate);
            // Version 2.3 packs the major number into bits 24–31 and the minor into bits 16–23:
            // 0x02030000.
            Assert.Equal((uint)(((2 << 8) + 3) << 16), file.VersionCode);
            Assert.Equal("0", file.bk0TotalBLK);
        }

        [Fact]
        public void SettingsMenuSavesFlagsThatTheNextStartLoads()
        {
            // On the UI thread like every window of the tests: under Mono the first control made
            // decides the thread that WinForms' synchronization context posts to.
            UiDriver.Run(d =>
            {
                using (ConfiguratorMainForm main = new ConfiguratorMainForm())
                {
                    ToolStripMenuItem mireds = main.SettingsMenu.DropDownItems.Cast<ToolStripMenuItem>().First(i => i.Text.Contains("mireds"));
                    bool before = CommonAttributes.DALI_DisplayInMireds;
                    mireds.PerformClick();
                    Assert.Equal(!before, mireds.Checked);
                    // The static is put back before reloading, so the assert below can only pass
                    // if the click saved the flag.
                    CommonAttributes.DALI_DisplayInMireds = before;
                    CommonAttributes.loadAllAttributes();
                    Assert.Equal(!before, CommonAttributes.DALI_DisplayInMireds);
                    // The second click saves the original value again for later runs.
                    mireds.PerformClick();
                    CommonAttributes.loadAllAttributes();
                    Assert.Equal(before, CommonAttributes.DALI_DisplayInMireds);
                }
            });
        }
    }
}
