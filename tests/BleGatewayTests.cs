using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using mivanor.agv4.configurator;
using mivanor.agv4.configurator.forms.subform;
using mivanor.agv4.configurator.gateways;
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.api;
using mivanor.agv4.dali.objs;
using mivanor.agv4.implement.ble;
using standin;
using Windows.Devices.Bluetooth;
using Xunit;
using L = mivanor.agv4.configurator.gateways.DALIGatewayOptionLister;

namespace Tests
{
    /// <summary>
    /// Bluetooth LE gateways: the Bluetooth stand-in's radio reaches the gateway
    /// stand-in's Bluetooth side; File / Connect / BLE, the serial/BLE gateway page, the channel
    /// page and the configuration file, driven as a user does.
    /// </summary>
    public class BleGatewayTests : IDisposable
    {
        /// <summary>
        /// Port 0 for each listener lets the system pick free ports; the BLE port chosen is read
        /// back after Start.
        /// </summary>
        readonly GatewayServer stand = new GatewayServer(0) { DiscoveryPort = 0, MDnsPort = 0, BlePort = 0 };
        readonly string file = Path.Combine(Path.GetTempPath(), "blegw-" + Guid.NewGuid().ToString("N") + ".cnf");

        public BleGatewayTests()
        {
            stand.Start();
            // StandInRadio is static and shared by all tests, so each test points it at its own
            // server's BLE port.
            StandInRadio.GatewayAddress = "127.0.0.1";
            StandInRadio.GatewayPort = stand.BlePort;
        }

        public void Dispose()
        {
            // Cleared before the server stops, so the static radio settings do not keep pointing
            // at a closed port.
            StandInRadio.GatewayPort = 0;
            stand.Stop();
            File.Delete(file);
        }

        /// <summary>The BLE scan of the dialog has ended (its bar is full) and lists a gateway (a node with details).</summary>
        static bool listed(SelectGatewayForm f)
        {
            TreeView t = UiDriver.Find<TreeView>(f, "opCGWT");
            ProgressBar bar = UiDriver.Find<ProgressBar>(f, "blsPssBar");
            // A full bar alone is not enough: the gateway counts as listed only once its node has
            // child nodes with details.
            return bar.Value == bar.Maximum && t.Nodes.Count > 0 && t.Nodes[0].Nodes.Count > 0;
        }

        /// <summary>
        /// File / Connect with BLE chosen: once the scan lists the gateway (and ready holds), Connect;
        /// inDialog then runs while the dialog stays open. body gets the gateway added (null if none).
        /// </summary>
        void withMain(Action<UiDriver, ConfiguratorMainForm, MivanorGateway> body, Func<UiDriver, SelectGatewayForm, bool> inDialog = null, Func<SelectGatewayForm, bool> ready = null)
        {
            UiDriver.Run(d =>
            {
                ConfiguratorMainForm main = new ConfiguratorMainForm();
                CommonAttributes.DALI_ListFoundDevices = true;
                CommonAttributes.DALI_ListIncludeUnaddress = false;
                CommonAttributes.DALI_MuteAllDevices = false;
                main.Show();
                try
                {
                    d.On<SelectGatewayForm>(f =>
                    {
                        RadioButton ble = UiDriver.Find<RadioButton>(f, "optGwyType1");
                        // Checking BLE is a step of its own: the handler returns false and judges
                        // the list only on a later pass, after the switch.
                        if (!ble.Checked) { ble.Checked = true; return false; }
                        // ready lets a test hold Connect back until its own condition holds, e.g.
                        // a rescan has finished.
                        if (!listed(f) || (ready != null && !ready(f))) return false;
                        UiDriver.ClickLater(UiDriver.Find<Button>(f, "btnCNT"));
                        return true;
                    });
                    // inDialog handles the dialog while it stays open after Connect, e.g. to read
                    // a refusal and cancel.
                    if (inDialog != null) d.On<SelectGatewayForm>(f => inDialog(d, f));
                    main.connect();
                    // connect() has returned, so the dialog must be closed whether the connection
                    // worked or was cancelled.
                    Assert.Empty(Application.OpenForms.OfType<SelectGatewayForm>());
                    // SingleOrDefault gives null when no gateway was added and throws if more than
                    // one was.
                    body(d, main, main.Configuration.Gateways.SingleOrDefault());
                }
                finally
                {
                    main.Close();
                }
            });
        }

        /// <summary>The serial/BLE gateway page of gw.</summary>
        static AGV4SerialGatewayOptions blePage(ConfiguratorMainForm main, MivanorGateway gw)
        {
            // Selecting the configuration node puts its page into PagePanel; Single checks it is
            // the only control there.
            main.GatewayTree.SelectedNode = UiDriver.Node(main.gatewayNode(gw).Nodes, L.TYPE_CONFIGURATION);
            return (AGV4SerialGatewayOptions)main.PagePanel.Controls.Cast<Control>().Single();
        }

        static T ctl<T>(Control root, string name) where T : Control
        {
            return UiDriver.Find<T>(root, name);
        }

        static int[] addresses(TreeNode list)
        {
            // Each gear node carries its DALI102Gear in the lister tag; the short addresses come
            // back in tree order.
            return list.Nodes.Cast<TreeNode>().Select(n => ((DALI102Gear)((L)n.Tag).daliObject).ShortAddress.Address).ToArray();
        }

        // ------------------------------------------------------------------ File / Connect / BLE

        [Fact]
        public void ConnectFindsTheBleGatewayAndTheChannelPageLoadsItsGearThroughBle()
        {
            withMain((d, main, gw) =>
            {
                Assert.NotNull(gw);
                // The connection entry is the BLE address in upper-case hex ("X" format).
                Assert.Equal(stand.BLEAddress.ToString("X"), gw.Configurations[APIMivanorGateway.CONFIGURATOR_CONNECTION]);
                Assert.Equal(stand.BLEName, gw.Configurations[APIMivanorGateway.CONFIGURATOR_BLENAME]);
                Assert.True(gw.isConnected());
                TreeNode top = main.gatewayNode(gw);
                Assert.Contains(stand.DeviceName, top.Text);
                Assert.NotNull(UiDriver.Node(top.Nodes, L.TYPE_CONFIGURATION));
                Assert.NotNull(UiDriver.Node(top.Nodes, L.TYPE_DALI_INPUT_LIST, gw.Channels[0]));
                TreeNode gears = UiDriver.Node(top.Nodes, L.TYPE_DALI_GEAR_LIST, gw.Channels[0]);
                main.GatewayTree.SelectedNode = gears;
                UiDriver.Click(ctl<Button>(main.PagePanel, "btnLALLST"));
                Assert.Equal(new[] { 0, 1, 2, 3, 4 }, addresses(UiDriver.Node(main.gatewayNode(gw).Nodes, L.TYPE_DALI_GEAR_LIST, gw.Channels[0])));
                // At least one session must have signed in without the V2 cipher after sign-in.
                Assert.Contains(stand.Sessions, s => !s.CipherAfterSignInV2 && s.SignedIn);
            });
        }

        [Fact]
        public void RescanListsTheGatewayUnderItsNewBleName()
        {
            withMain((d, main, gw) => Assert.Equal("Hall", gw.Configurations[APIMivanorGateway.CONFIGURATOR_BLENAME]), null, f =>
            {
                // Second pass: the rename is done, so wait until the first listed device reads
                // "BLE: Hall".
                if (stand.BLEName == "Hall") return UiDriver.Find<TreeView>(f, "opCGWT").Nodes[0].Nodes[0].Text == "BLE: Hall";
                // First pass: rename the gateway and rescan; returning false holds Connect back.
                stand.BLEName = "Hall";
                UiDriver.Click(UiDriver.Find<Button>(f, "btnRescan"));
                return false;
            });
        }

        [Fact]
        public void ConnectWithAWrongPasswordIsRefused()
        {
            stand.Password = "other";
            MivanorGateway[] chosen = null;
            withMain((d, main, gw) =>
            {
                Assert.Equal(new[] { "The username or password is not correct." }, d.Messages);
                // selectedGateway was read while the dialog was still open; after the refusal it
                // holds no gateway.
                Assert.Empty(chosen);
                Assert.Null(gw);
            }, (d, f) =>
            {
                // Waits until the refusal message is in and no ProcessingMessage window is open
                // before cancelling.
                if (d.Messages.Count == 0 || Application.OpenForms.OfType<ProcessingMessage>().Any()) return false;
                chosen = f.selectedGateway;
                UiDriver.ClickLater(UiDriver.Find<Button>(f, "btnCAN"));
                return true;
            });
        }

        // ------------------------------------------------------------------ serial/BLE gateway page

        [Fact]
        public void TestConnectionReportsConnectionOkay()
        {
            withMain((d, main, gw) =>
            {
                UiDriver.Click(ctl<Button>(blePage(main, gw), "btnTSCN"));
                Assert.Equal(new[] { "Connection okay." }, d.Messages);
                // blePage is called again, so the check box is read from the page as selected
                // afresh.
                Assert.True(ctl<CheckBox>(blePage(main, gw), "stConnected").Checked);
            });
        }

        [Fact]
        public void DownloadInformationShowsTheGatewayState()
        {
            withMain((d, main, gw) =>
            {
                AGV4SerialGatewayOptions p = blePage(main, gw);
                // Changed after the page opened, so the values shown can only come from the
                // download.
                stand.DeviceName = "Downloaded";
                stand.BLEName = "Hall";
                UiDriver.Click(ctl<Button>(p, "btnDWN"));
                // The device name box is compared trimmed; the BLE name box as is.
                Assert.Equal("Downloaded", ctl<TextBox>(p, "textbox11").Text.Trim());
                Assert.Equal("Hall", ctl<TextBox>(p, "textBox8").Text);
                Assert.Equal(stand.Flash.Length.ToString(), ctl<TextBox>(p, "textBox3").Text);
            });
        }

        [Fact]
        public void ClockIsReadAndSynchronised()
        {
            withMain((d, main, gw) =>
            {
                AGV4SerialGatewayOptions p = blePage(main, gw);
                stand.Clock = new DateTime(2031, 5, 6, 7, 8, 9);
                UiDriver.Click(ctl<Button>(p, "btnRCLK"));
                // Only the part up to the minute is checked, so the seconds shown do not matter.
                Assert.StartsWith("2031-05-06 07:08", ctl<TextBox>(p, "textbox14").Text);
                UiDriver.Click(ctl<Button>(p, "btnSYCK"));
                // Sync sets the gateway clock to local time, within five seconds.
                Assert.Equal(DateTime.Now, stand.Clock, TimeSpan.FromSeconds(5));
            });
        }

        [Fact]
        public void ApplyWritesTheNamesAndADownloadShowsThem()
        {
            withMain((d, main, gw) =>
            {
                AGV4SerialGatewayOptions p = blePage(main, gw);
                ctl<TextBox>(p, "textbox11").Text = "Lobby";
                ctl<TextBox>(p, "textBox8").Text = "Hall";
                UiDriver.Click(ctl<Button>(p, "btnAPCN"));
                // Apply asks for confirmation once; the writes below show it went ahead.
                Assert.Equal(new[] { "You are about to make changes to the gateway.\r\nPlease click on Yes to continue." }, d.Messages);
                Assert.Equal(new[] { "Lobby", "Hall" }, new[] { stand.DeviceName, stand.BLEName });
                // Cache names cleared so the download must refill both boxes from the gateway.
                gw.Cache.DeviceInformation.DeviceName = "";
                gw.Cache.DeviceInformation.AGV4Extend.BLEDeviceName = "";
                UiDriver.Click(ctl<Button>(p, "btnDWN"));
                Assert.Equal(new[] { "Lobby", "Hall" }, new[] { ctl<TextBox>(p, "textbox11").Text.Trim(), ctl<TextBox>(p, "textBox8").Text });
            });
        }

        [Fact]
        public void SignInRequiredIsSwitchedOffAndOnByApply()
        {
            withMain((d, main, gw) =>
            {
                AGV4SerialGatewayOptions p = blePage(main, gw);
                ctl<CheckBox>(p, "signinReq").Checked = false;
                UiDriver.Click(ctl<Button>(p, "btnAPCN"));
                Assert.False(stand.SignInRequired);
                ctl<CheckBox>(p, "signinReq").Checked = true;
                UiDriver.Click(ctl<Button>(p, "btnAPCN"));
                Assert.True(stand.SignInRequired);
            });
        }

        [Fact]
        public void DaliBusIsSwitchedOffAndOn()
        {
            stand.Features[0] = true;
            withMain((d, main, gw) =>
            {
                CheckBox bus = ctl<CheckBox>(blePage(main, gw), "daliBusOn");
                // Set true first so the following false is a real change whatever the page loaded;
                // CheckedChanged fires only on a change.
                bus.Checked = true;
                bus.Checked = false;
                Assert.False(stand.Features[0]);
                bus.Checked = true;
                Assert.True(stand.Features[0]);
            });
        }

        [Fact]
        public void SmartEngineIsPausedAndResumed()
        {
            withMain((d, main, gw) =>
            {
                CheckBox paused = ctl<CheckBox>(blePage(main, gw), "threadPaused");
                // Each change of the box reaches the gateway at once, without Apply.
                paused.Checked = true;
                Assert.True(stand.EngineSuspended);
                paused.Checked = false;
                Assert.False(stand.EngineSuspended);
            });
        }

        [Fact]
        public void ChangePasswordGivesTheGatewayTheNewPassword()
        {
            withMain((d, main, gw) =>
            {
                d.On<EnterNewGatewayPasswordForm>(f =>
                {
                    // Both entries hold the same new password.
                    f.nPSWD.Text = "Secret7";
                    ((TextBox)UiDriver.Field(f, "cPSWD")).Text = "Secret7";
                    UiDriver.Click((Button)UiDriver.Field(f, "btnOkay"));
                    return true;
                });
                UiDriver.Click(ctl<Button>(blePage(main, gw), "btnCNPSW"));
                Assert.Equal("Secret7", stand.Password);
                // The stored configuration takes the new password too, so later sign-ins use it.
                Assert.Equal("Secret7", gw.Configurations[APIMivanorGateway.CONFIGURATOR_PASSWORD]);
            });
        }

        [Fact]
        public void ChangeConnectionMovesTheGatewayToTheDeviceChosenAndReconnects()
        {
            withMain((d, main, gw) =>
            {
                AGV4SerialGatewayOptions p = blePage(main, gw);
                stand.BLEName = "Hall";
                d.On<ChangeBLEGatewayPortForm>(f =>
                {
                    ListView l = UiDriver.Find<ListView>(f, "lvDevices");
                    // Waits until the first device row has its third column filled before choosing
                    // it.
                    if (l.Items.Count == 0 || l.Items[0].SubItems[2].Text == "") return false;
                    l.Items[0].Selected = true;
                    UiDriver.Click(UiDriver.Find<Button>(f, "btnOkay"));
                    return true;
                });
                UiDriver.Click(ctl<Button>(p, "btnCNCN"));
                // The connection text is "RF BLE - " + BLE name + " (" + hex address + ")".
                Assert.Equal("RF BLE - Hall (" + stand.BLEAddress.ToString("X") + ")", ctl<TextBox>(p, "cnnTxt").Text);
                // The reconnect follows the dialog, so the connected box is polled rather than
                // read once.
                Assert.True(UiDriver.Pump(() => ctl<CheckBox>(p, "stConnected").Checked));
                Assert.Contains(stand.Sessions, s => !s.CipherAfterSignInV2 && s.SignedIn);
            });
        }

        [Fact]
        public void RebootRestartsTheGateway()
        {
            withMain((d, main, gw) =>
            {
                UiDriver.Click(ctl<Button>(blePage(main, gw), "btnRBT"));
                Assert.Equal(new[] { "You are about to reboot this gateway.\r\nPlease, click Yes to continue." }, d.Messages);
                Assert.Equal(1, stand.RebootCount);
            });
        }

        // ------------------------------------------------------------------ configuration file

        [Fact]
        public void SavedConfigurationWithTheBleGatewayOpensAndConnectsAfterARestart()
        {
            // Saved from one main window; the second Run opens the file in a new one.
            withMain((d, main, gw) => Assert.True(main.saveConfiguration(file)));
            UiDriver.Run(d =>
            {
                ConfiguratorMainForm main = new ConfiguratorMainForm();
                main.Show();
                try
                {
                    Assert.True(main.openConfiguration(file));
                    MivanorGateway back = main.Configuration.Gateways.Single();
                    // The access layer is rebuilt as BLE from the file, with the address kept as a
                    // long.
                    Assert.IsType<AGV4BLEAccessImp>(back.AccessLayer);
                    Assert.Equal(stand.BLEAddress, ((AGV4BLEAccessImp)back.AccessLayer).getMacAddressInLong());
                    AGV4SerialGatewayOptions p = blePage(main, back);
                    // The offline box is cleared so the test connection goes to the gateway.
                    ctl<CheckBox>(p, "stOffline").Checked = false;
                    UiDriver.Click(ctl<Button>(p, "btnTSCN"));
                    Assert.Equal(new[] { "Connection okay." }, d.Messages);
                    Assert.Contains(stand.Sessions, s => !s.CipherAfterSignInV2 && s.SignedIn);
                }
                finally
                {
                    main.Close();
                }
            });
        }

        // ------------------------------------------------------------------ rules

        [Fact]
        public void AGatewayThatDisappearsDuringTheScanIsNotListed()
        {
            // The scanner is used directly, without the dialog.
            WinBLEScanner scan = new WinBLEScanner();
            scan.startScanner();
            Assert.True(UiDriver.Pump(() => scan.getFoundDevices().Length == 1, 5000));
            // Stopped after the device is found but while the scan is still running.
            stand.Stop();
            Assert.True(UiDriver.Pump(() => scan.SearchTimePercentage == 100, 10000));
            // Reading may still be under way when searching ends; the pause gives it time to reach
            // 100.
            Thread.Sleep(1000);
            Assert.Equal(100, scan.ReadingTimePercentage);
            // A device whose details could not be read is not reported as a gateway.
            Assert.Empty(scan.getFoundGateways());
        }
    }
}
