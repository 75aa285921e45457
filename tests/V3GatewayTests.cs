using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using mivanor.agv4.configurator;
using mivanor.agv4.configurator.daliforms.gateways;
using mivanor.agv4.configurator.forms.subform;
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.api;
using mivanor.agv4.dali.config;
using mivanor.agv4.implement.v3old;
using mivanor.agv4.implement.v3old.cmdobj;
using standin;
using Xunit;
using L = mivanor.agv4.configurator.gateways.DALIGatewayOptionLister;

namespace Tests
{
    /// <summary>
    /// SmartLink V3 gateways: the V3 access layer over the frame link, against the
    /// gateway stand-in, and the V3 page.
    /// </summary>
    public class V3GatewayTests : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick free ports. The real ones are read back from Port and
        /// MDnsPort.
        /// </summary>
        readonly GatewayServer stand = new GatewayServer(0) { DiscoveryPort = 0, MDnsPort = 0 };

        public V3GatewayTests()
        {
            stand.Start();
            stand.UserName = CommonAttributes.DefaultUsername;
            stand.Password = CommonAttributes.DefaultUserPassword;
            Tmds.MDns.ServiceBrowser.QueryAddress = "127.0.0.1";
            Tmds.MDns.ServiceBrowser.QueryPort = stand.MDnsPort;
        }

        public void Dispose()
        {
            stand.Stop();
        }

        MivanorGateway signedIn()
        {
            MivanorGateway gw = MivanorGatewayManager.createGatewayConnectionByAGV3("127.0.0.1", stand.Port, 2, "host", "inst",
                CommonAttributes.DefaultUsername, CommonAttributes.DefaultUserPassword);
            gw.AccessLayer.setOnline();
            // Before sign-in the test result must ask for a login, otherwise signIn proves
            // nothing.
            Assert.Equal(TestConnectionResult.LOGIN_REQUIRED, gw.AccessLayer.sendTest(3000));
            Assert.True(gw.signIn());
            return gw;
        }

        static AGV3ServerTCP server(MivanorGateway gw)
        {
            // Only valid for gateways whose access layer is the V3 implementation.
            return ((MivanorV3AccessImp)gw.AccessLayer).agv3Imp;
        }

        [Fact]
        public void TheConfiguratorReadsIdentityNamesVersionAndMacAndRestarts()
        {
            MivanorGateway gw = signedIn();
            AGV3ServerConfigurator c = server(gw).Configurator;
            AGV3ServerUIDAndVersion id = c.GetUniqueIDAndVersion();
            // Both halves are widened to ulong before shifting. A 32-bit shift by 32 would leave
            // the value unchanged, because C# masks the shift count to five bits.
            Assert.Equal(stand.UUID1, (ulong)id.UniqueID1 << 32 | id.UniqueID2);
            Assert.Equal(stand.UUID2, (ulong)id.UniqueID3 << 32 | id.UniqueID4);
            Assert.Equal(stand.DeviceName, c.getServiceInstanceName());
            Assert.Equal(stand.BLEName, c.getServiceHostName());
            stand.VersionCode = 0x031E0105;
            // 0x031E0105 splits into bytes 03 1E 01 05, and the last three give 30.1.5. The
            // version is read on each call, so setting it after sign-in still counts.
            Assert.Equal("30.1.5", c.getFirmwareVersion());
            // The top byte, 0x03, is the hardware version.
            Assert.Equal("3", c.getHardwareVersion());
            // The page shows this as "02-00-00-00-00-01", which lists the lowest byte first.
            Assert.Equal(0x010000000002UL, c.getMacAddressData());
            Assert.True(server(gw).isConnectionAlive());
            Assert.True(c.restartServer());
            Assert.Equal(1, stand.RebootCount);
        }
    
        [Fact]
        public void FileStorageReadsTheConfigurationFileOfTheFlashDisk()
        {
            MivanorGateway gw = signedIn();
            MemoryStream ms = new MemoryStream();
            // The same stream is reused. The final comparison also proves this failed read wrote
            // nothing into it.
            Assert.False(server(gw).FileStorage.readGenericWholeFile(0, ms, null));
            // The trailing "end" makes a short or truncated read fail the comparison.
            byte[] data = Encoding.UTF8.GetBytes(new string('x', 300) + "end");
            Assert.True(gw.SmartEngineV4.FlashDisk.initExtFlash(true));
            Assert.True(gw.SmartEngineV4.FlashDisk.writeConfigureFile(data.Length, data, null));
            Assert.True(server(gw).FileStorage.readGenericWholeFile(0, ms, null));
            Assert.Equal(data, ms.ToArray());
        }

        /// <summary>
        /// The main window, File / Connect → V3: the stand-in found by mDNS and connected with the
        /// default user; body gets the gateway added (null if none).
        /// </summary>
        void withMain(Action<UiDriver, ConfiguratorMainForm, MivanorGateway> body)
        {
            UiDriver.Run(d =>
            {
                ConfiguratorMainForm main = new ConfiguratorMainForm();
                // These flags are static and outlive a test, so each run sets them before
                // connecting.
                CommonAttributes.DALI_ListFoundDevices = true;
                CommonAttributes.DALI_ListIncludeUnaddress = false;
                CommonAttributes.DALI_MuteAllDevices = false;
                main.Show();
                try
                {
                    d.On<SelectGatewayForm>(f =>
                    {
                        RadioButton v3 = UiDriver.Find<RadioButton>(f, "optGwyType2");
                        // Changing the type returns false so the handler runs again once the form
                        // has reacted. It keeps waiting until mDNS has filled the tree.
                        if (!v3.Checked) { v3.Checked = true; return false; }
                        if (UiDriver.Find<TreeView>(f, "opCGWT").Nodes.Count == 0) return false;
                        // The click is deferred so it fires after this handler returns.
                        UiDriver.ClickLater(UiDriver.Find<Button>(f, "btnCNT"));
                        return true;
                    });
                    main.connect();
                    // This throws if the connect added more than one gateway.
                    body(d, main, main.Configuration.Gateways.SingleOrDefault());
                }
                finally
                {
                    main.Close();
                }
            });
        }

        static T page<T>(ConfiguratorMainForm main, MivanorGateway gw, int type) where T : Control
        {
            // Only the gear list node is also keyed by channel. The others match on type alone.
            main.GatewayTree.SelectedNode = UiDriver.Node(main.gatewayNode(gw).Nodes, type, type == L.TYPE_DALI_GEAR_LIST ? gw.Channels[0] : null);
            // The page panel must hold exactly one control, the page for the selected node.
            return (T)main.PagePanel.Controls.Cast<Control>().Single();
        }

        [Fact]
        public void ConnectFindsTheV3StandInByMDnsAndTheChannelPageLoadsAndReboots()
        {
            withMain((d, main, gw) =>
            {
                Assert.IsType<MivanorV3AccessImp>(gw.AccessLayer);
                AGV3ServerParameters p = gw.Cache.DeviceInformation.AGV3Extend;
                Assert.Equal(stand.UUID1, gw.Cache.DeviceInformation.DeviceUUID1);
                Assert.Equal(stand.DeviceName, p.ServiceInstanceName);
                Assert.Equal("02-00-00-00-00-01", p.MacAddress);
                // Connecting leaves program protection on.
                Assert.True(stand.SignInRequired);
                TreeNode top = main.gatewayNode(gw);
                foreach (int t in new[] { L.TYPE_SMART_ENGINE_V3, L.TYPE_SMART_ENGINE_SUB1_V3MONITOR, L.TYPE_SMART_ENGINE_SUB1_V3SMARTSCENE, L.TYPE_CONFIGURATIONV3 })
                    Assert.NotNull(UiDriver.Node(top.Nodes, t));

                DALIChannelOptions ch = page<DALIChannelOptions>(main, gw, L.TYPE_DALI_GEAR_LIST);
                UiDriver.Click(UiDriver.Find<Button>(ch, "btnLALLST"));
                Assert.Equal(new[] { 0, 1, 2, 3, 4 }, UiDriver.Node(top.Nodes, L.TYPE_DALI_GEAR_LIST, gw.Channels[0]).Nodes.Cast<TreeNode>()
                    .Select(n => ((mivanor.agv4.dali.objs.DALI102Gear)((L)n.Tag).daliObject).ShortAddress.Address));
                UiDriver.Click(UiDriver.Find<Button>(ch, "btnGRBT"));
                Assert.Equal(1, stand.RebootCount);
            });
        }
    
        /// <summary>The V3 page of the connected gateway (its 500 ms mode poll stopped).</summary>
        static AGV3GatewayOptions v3Page(ConfiguratorMainForm main, MivanorGateway gw)
        {
            AGV3GatewayOptions p = page<AGV3GatewayOptions>(main, gw, L.TYPE_CONFIGURATIONV3);
            ((Timer)UiDriver.Field(p, "timer1")).Enabled = false;
            return p;
        }

        static T ctl<T>(Control root, string name) where T : Control
        {
            return UiDriver.Find<T>(root, name);
        }

        static void click(Control root, string name)
        {
            UiDriver.Click(ctl<Button>(root, name));
        }

        [Fact]
        public void ThePageTestsDownloadsAndReboots()
        {
            withMain((d, main, gw) =>
            {
                AGV3GatewayOptions p = v3Page(main, gw);
                click(p, "btnTSTC");
                Assert.Equal("Connection okay.", d.Messages.Last());
                stand.DeviceName = "Renamed";
                click(p, "btnDWN1");
                Assert.Equal("Renamed", ctl<TextBox>(p, "svrInstance").Text);
                Assert.Equal("02-00-00-00-00-01", ctl<TextBox>(p, "svrMac").Text);
                click(p, "btnRBT");
                Assert.Equal(1, stand.RebootCount);
            });
        }

        [Fact]
        public void AWrongAddressTypedOnThePageMakesTheTestReportUnableToConnect()
        {
            withMain((d, main, gw) =>
            {
                AGV3GatewayOptions p = v3Page(main, gw);
                ctl<TextBox>(p, "svrIP").Text = "127.0.0.2";
                click(p, "btnTSTC");
                Assert.Equal("Unable to connect.", d.Messages.Last());
                // The typed address is kept in the gateway configuration even though the test
                // failed.
                Assert.Equal("127.0.0.2", gw.Configurations[APIMivanorGateway.CONFIGURATOR_CONNECTION]);
            });
        }

        [Fact]
        public void TheLinkSwitchesBetweenLocalCloudAndNAT()
        {
            withMain((d, main, gw) =>
            {
                AGV3GatewayOptions p = v3Page(main, gw);
                AGV3ServerTCP s = server(gw);
                ctl<ComboBox>(p, "cloudIP").Text = "127.0.0.1";
                ctl<TextBox>(p, "cloudPort").Text = "8018";
                ctl<TextBox>(p, "cloudSID").Text = "1,2";
                ctl<RadioButton>(p, "cnnCloud").Checked = true;
                Assert.True(s.isCloudMode());
                ctl<TextBox>(p, "sNATIP").Text = "127.0.0.1";
                ctl<RadioButton>(p, "cnnNAT").Checked = true;
                Assert.True(s.isNATMode());
                ctl<RadioButton>(p, "cnnLocal").Checked = true;
                Assert.False(s.isCloudMode() || s.isNATMode());
                click(p, "btnTSTC");
                Assert.Equal("Connection okay.", d.Messages.Last());
            });
        }

        [Fact]
        public void ServerParametersUploadWritesEthernetThermalAccessAndTimeZone()
        {
            withMain((d, main, gw) =>
            {
                AGV3GatewayOptions p = v3Page(main, gw);
                ctl<CheckBox>(p, "dhcpUSE").Checked = true;
                ctl<TextBox>(p, "dhcpIP").Text = "10.1.2.3";
                ctl<TextBox>(p, "dhcpMK").Text = "255.255.0.0";
                ctl<TextBox>(p, "textBox8").Text = "90";
                ctl<TextBox>(p, "textBox7").Text = "75";
                ctl<CheckBox>(p, "sSecDis").Checked = true;
                ctl<CheckBox>(p, "sSecModbus").Checked = true;
                ctl<TextBox>(p, "tmrZone").Text = "480";
                ctl<TextBox>(p, "modbusdelay").Text = "25";
                click(p, "btnUPL2");
                Assert.Equal("Done.", d.Messages.Last());
                // IP and mask are stored as raw octets from byte 6 on, four bytes each.
                Assert.Equal(new byte[] { 10, 1, 2, 3, 255, 255, 0, 0 }, stand.Ethernet.Skip(6).Take(8));
                Assert.Equal(new[] { 90, 75 }, new int[] { stand.DALIBusDownTemperature, stand.DALIBusRestoreTemperature });
                Assert.False(stand.SignInRequired);
                Assert.True(stand.ModBusTCP);
                // A time zone of 480 is 0x01E0, stored high byte first in the first two cloud
                // bytes.
                Assert.Equal(new byte[] { 0x01, 0xE0 }, stand.Cloud.Take(2));
                Assert.Equal(25, gw.Cache.DeviceInformation.AGV3Extend.ModBusDelay);

                ctl<CheckBox>(p, "dhcpUSE").Checked = false;
                click(p, "btnDWN2");
                Assert.True(ctl<CheckBox>(p, "dhcpUSE").Checked);
                Assert.Equal("10.1.2.3", ctl<TextBox>(p, "dhcpIP").Text);
            });
        }

        [Fact]
        public void GRIDSettingsGoToEveryGatewayOnFirmware30_1()
        {
            // The version is read during connect, so it has to be set first.
            stand.VersionCode = 0x031E0100;
            withMain((d, main, gw) =>
            {
                AGV3GatewayOptions p = v3Page(main, gw);
                Assert.Equal("30.1.0", gw.Cache.DeviceInformation.AGV3Extend.FirmwareVersion);
                ctl<CheckBox>(p, "grEnSend").Checked = true;
                ctl<CheckBox>(p, "grEnDALI").Checked = true;
                ctl<TextBox>(p, "grIP").Text = "239.1.2.3";
                ctl<TextBox>(p, "grPort").Text = "5000";
                ctl<TextBox>(p, "grSvrID").Text = "7";
                TreeView servers = ctl<TreeView>(p, "gridSvrs");
                servers.Nodes[0].Checked = true;
                UiDriver.Click(ctl<Button>(p, "btnUALGW"));
                // The server ID 7 sits at offset 3.
                Assert.Equal(new byte[] { 7, 0x09, 0, 0, 0 }, stand.Cloud.Skip(3).Take(5));
                // Port 5000 is 0x1388, high byte first, at offset 26.
                Assert.Equal(new byte[] { 0x13, 0x88 }, stand.Cloud.Skip(26).Take(2));
                Assert.Equal(new byte[] { 239, 1, 2, 3 }, stand.Cloud.Skip(40).Take(4));
            });
        }

        [Fact]
        public void ConnectAndCodeLockTurnProgramProtectionOn()
        {
            stand.SignInRequired = false;
            withMain((d, main, gw) =>
            {
                Assert.True(stand.SignInRequired);
                // Reset so that only the code lock button can turn protection back on.
                stand.SignInRequired = false;
                AGV3GatewayOptions p = v3Page(main, gw);
                click(p, "button5");
                Assert.True(stand.SignInRequired);
                Assert.True(gw.Cache.DeviceInformation.AGV3Extend.ProgramProtected);
            });
        }

        [Fact]
        public void AConfigurationWithAV3GatewaySavesAndOpensAgain()
        {
            // A unique name keeps parallel runs apart. The finally block removes the file even
            // when an assertion fails.
            string file = Path.Combine(Path.GetTempPath(), "v3-" + Guid.NewGuid().ToString("N") + ".cnf");
            try
            {
                withMain((d, main, gw) =>
                {
                    // This value changes only in memory after connect, so reading 33 back shows it
                    // came from the saved file.
                    gw.Cache.DeviceInformation.AGV3Extend.ModBusDelay = 33;
                    Assert.True(main.saveConfiguration(file));
                    Assert.True(main.openConfiguration(file));
                    MivanorGateway back = main.Configuration.Gateways.Single();
                    Assert.IsType<MivanorV3AccessImp>(back.AccessLayer);
                    Assert.Equal(stand.Port.ToString(), back.Configurations[APIMivanorGateway.CONFIGURATOR_PORT]);
                    Assert.Equal(33, back.Cache.DeviceInformation.AGV3Extend.ModBusDelay);
                    Assert.Equal(stand.UUID1, back.Cache.DeviceInformation.DeviceUUID1);
                    Assert.Equal(2, back.Channels.Length);
                    Assert.NotNull(UiDriver.Node(main.gatewayNode(back).Nodes, L.TYPE_CONFIGURATIONV3));
                });
            }
            finally
            {
                File.Delete(file);
            }
        }
    
        // ------------------------------------------------------------------ parsing rules

        [Fact]
        public void MDnsTextFillsTheV3ParametersAndLaterAliasKeysWin()
        {
            ControlDeviceInformation di = new ControlDeviceInformation();
            // Later keys override earlier ones ("a@mn" beats "md"). A non-numeric "s#" reads as 0.
            // "url" keeps everything after the first '='. An entry without '=' is skipped without
            // throwing.
            di.parseAGV3MDNSText(new[] { "c#=12", "s#=x", "md=Old", "a@mn=New", "pv=30.1.2", "a@tcp=8011", "dalichnl=4", "url=http://a=b", "junk" });
            AGV3ServerParameters p = di.AGV3Extend;
            Assert.Equal(12UL, p.ConfiguratorNo);
            Assert.Equal(0UL, p.StateNo);
            Assert.Equal("New", p.ModelName);
            Assert.Equal("30.1.2", p.FirmProtocol);
            Assert.Equal(new[] { 8011, 4 }, new[] { p.TCPPort, p.DALIChannelCount });
            Assert.Equal("http://a=b", p.URL);
        }

        [Fact]
        public void GridServerConfigSerializesItsIdAndRejectsText()
        {
            // This value exceeds int.MaxValue, so the round trip checks the ID stays unsigned.
            AGV3SmartGridServerConfig c = new AGV3SmartGridServerConfig { GRIDID = 4000000000 };
            AGV3SmartGridServerConfig back = new AGV3SmartGridServerConfig();
            Assert.True(back.deserializeData(c.serializeData()));
            Assert.Equal(4000000000u, back.GRIDID);
            // A rejected input also resets the ID to 0.
            Assert.False(back.deserializeData("-1"));
            Assert.Equal(0u, back.GRIDID);
        }

        [Fact]
        public void RemoteServerInfoStringKeepsEscapedSeparatorsAndDefaultsMissingFields()
        {
            // The IP contains the ';' separator and a backslash, so both must survive escaping.
            AGV3RemoteServerInfo a = new AGV3RemoteServerInfo { ServerType = 1, ServerIP = "h;o\\st", ServerPort = 123, NATIP = "10.0.0.1", NATPort = 9 };
            AGV3RemoteServerInfo b = new AGV3RemoteServerInfo();
            Assert.True(b.asFromString(a.asConfigureString()));
            Assert.Equal(new object[] { 1, "h;o\\st", 123, "10.0.0.1", 9 }, new object[] { b.ServerType, b.ServerIP, b.ServerPort, b.NATIP, b.NATPort });
            // Too few fields returns false, but the fields present are still taken and the rest
            // fall back to 0 and "".
            Assert.False(b.asFromString("1;x"));
            Assert.Equal(new object[] { 1, "x", 0, "" }, new object[] { b.ServerType, b.ServerIP, b.ServerPort, b.NATIP });
        }
    }
}
