using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using mivanor.agv4.configurator;
using mivanor.agv4.configurator.daliforms.gateways;
using mivanor.agv4.configurator.forms.subform;
using mivanor.agv4.configurator.gateways;
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.api;
using mivanor.agv4.dali.objs;
using mivanor.agv4.implement.smpip;
using standin;
using Xunit;
using L = mivanor.agv4.configurator.gateways.DALIGatewayOptionLister;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The configurator's windows against the gateway stand-in: File / Connect, the channel page,
    /// the IP gateway page, addressing and the configuration file, driven as a user does.
    /// </summary>
    public class ConfiguratorPagesTests : IDisposable
    {
        /// <summary>
        /// Zero ports: the system picks them and the server reports them after Start.
        /// </summary>
        readonly GatewayServer stand = new GatewayServer(0) { DiscoveryPort = 0, MDnsPort = 0 };
        readonly string file = Path.Combine(Path.GetTempPath(), "cfgpages-" + Guid.NewGuid().ToString("N") + ".cnf");

        public ConfiguratorPagesTests()
        {
            stand.Start();
            // Discovery and mDNS settings are static and shared by all tests; that is why the
            // assembly turns off parallel runs and each test sets them again for its own server.
            IPV4Discoverer.DiscoveryAddress = "127.0.0.1";
            IPV4Discoverer.DiscoveryPort = stand.DiscoveryPort;
            Tmds.MDns.ServiceBrowser.QueryAddress = "127.0.0.1";
            Tmds.MDns.ServiceBrowser.QueryPort = stand.MDnsPort;
        }

        public void Dispose()
        {
            stand.Stop();
            File.Delete(file);
        }

        /// <summary>
        /// The main window shown and File / Connect worked as a user does: type IP, wait for the
        /// stand-in in the list, Connect; inDialog then runs while the dialog stays open. body gets
        /// the gateway added (null if none).
        /// </summary>
        void withMain(Action<UiDriver, ConfiguratorMainForm, MivanorGateway> body, Func<UiDriver, SelectGatewayForm, bool> inDialog = null)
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
                        RadioButton ip = UiDriver.Find<RadioButton>(f, "optGwyType3");
                        // Checking IP is a step of its own; the list is judged only on a later
                        // pass.
                        if (!ip.Checked) { ip.Checked = true; return false; }
                        if (UiDriver.Find<TreeView>(f, "opCGWT").Nodes.Count == 0) return false;
                        UiDriver.ClickLater(UiDriver.Find<Button>(f, "btnCNT"));
                        return true;
                    });
                    if (inDialog != null) d.On<SelectGatewayForm>(f => inDialog(d, f));
                    main.connect();
                    Assert.Empty(Application.OpenForms.OfType<SelectGatewayForm>());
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
            // Only the gear list is looked up by channel A; other page nodes are looked up without
            // a channel.
            main.GatewayTree.SelectedNode = UiDriver.Node(main.gatewayNode(gw).Nodes, type, type == L.TYPE_DALI_GEAR_LIST ? gw.Channels[0] : null);
            return (T)main.PagePanel.Controls.Cast<Control>().Single();
        }

        /// <summary>The channel page of channel A with a button clicked (its prompt answered Yes).</summary>
        static void channelJob(ConfiguratorMainForm main, MivanorGateway gw, string button)
        {
            UiDriver.Click(UiDriver.Find<Button>(page<DALIChannelOptions>(main, gw, L.TYPE_DALI_GEAR_LIST), button));
        }

        /// <summary>The IP gateway page (its 500 ms poll stopped, so only the clicked job talks to the gateway).</summary>
        static AGV4SmpIPGatewayOptions ipPage(ConfiguratorMainForm main, MivanorGateway gw)
        {
            AGV4SmpIPGatewayOptions p = page<AGV4SmpIPGatewayOptions>(main, gw, L.TYPE_CONFIGURATION_SIMPIP);
            p.timer1.Enabled = false;
            return p;
        }

        static T ctl<T>(Control root, string name) where T : Control
        {
            return UiDriver.Find<T>(root, name);
        }

        static int[] addresses(TreeNode list)
        {
            // Used for gear and input lists alike: each node's object is a gear or an input, both
            // with a short address.
            return list.Nodes.Cast<TreeNode>().Select(n => ((L)n.Tag).daliObject)
                .Select(o => o is DALI102Gear ? ((DALI102Gear)o).ShortAddress.Address : ((DALI103Inputs)o).ShortAddress.Address).ToArray();
        }

        // ------------------------------------------------------------------ File / Connect

        [Fact]
        public void ConnectFindsTheStandInAndTheTreeShowsItsDevicesAfterTheStatusLoad()
        {
            withMain((d, main, gw) =>
            {
                Assert.NotNull(gw);
                Assert.Equal("127.0.0.1", gw.Configurations[APIMivanorGateway.CONFIGURATOR_CONNECTION]);
                Assert.Equal(stand.Port.ToString(), gw.Configurations[APIMivanorGateway.CONFIGURATOR_PORT]);
                // The stored name is compared trimmed.
                Assert.Equal(stand.DeviceName, gw.Cache.DeviceInformation.DeviceName.Trim());
                TreeNode top = main.gatewayNode(gw);
                Assert.Contains(stand.DeviceName, top.Text);
                TreeNode gears = UiDriver.Node(top.Nodes, L.TYPE_DALI_GEAR_LIST, gw.Channels[0]);
                TreeNode inputs = UiDriver.Node(top.Nodes, L.TYPE_DALI_INPUT_LIST, gw.Channels[0]);
                Assert.NotNull(UiDriver.Node(top.Nodes, L.TYPE_CONFIGURATION_SIMPIP));

                // gears and inputs were taken before the loads, so the loads must fill those same
                // nodes.
                channelJob(main, gw, "btnLALLST");
                channelJob(main, gw, "btnIALLST");
                Assert.Equal(new[] { 0, 1, 2, 3, 4 }, addresses(gears));
                Assert.Equal(new[] { 0, 1, 2 }, addresses(inputs));
                // Every child of the gear list is an individual gear node.
                Assert.All(gears.Nodes.Cast<TreeNode>(), n => Assert.Equal(L.TYPE_DALI_GEAR_IND, ((L)n.Tag).TreeNodeType));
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
                Assert.Empty(chosen);
                Assert.Null(gw);
                // A refusal adds nothing to the tree.
                Assert.Equal(0, main.GatewayTree.Nodes.Count);
            }, (d, f) =>
            {
                if (d.Messages.Count == 0 || Application.OpenForms.OfType<ProcessingMessage>().Any()) return false;
                chosen = f.selectedGateway;
                UiDriver.ClickLater(UiDriver.Find<Button>(f, "btnCAN"));
                return true;
            });
        }

        // ------------------------------------------------------------------ channel page

        [Fact]
        public void LoadAllAttributesReadsTheGearSettings()
        {
            withMain((d, main, gw) =>
            {
                channelJob(main, gw, "btnALLAT");
                DALI102Gear g0 = gw.Channels[0].Cache.Gears[0], g1 = gw.Channels[0].Cache.Gears[1];
                // Values as the gateway holds them: gear 0 minimum 85 and failure level 200, gear
                // 1 fade time 4.
                Assert.Equal(new short[] { 85, 200, 4 }, new[] { g0.MinLevel, g0.SystemFailureLevel, g1.FadeTime });
                Assert.Equal(new[] { true, true, false }, g1.Groups.Take(3));
            });
        }

        [Fact]
        public void UploadFadingsWritesTheCachedFadeTimeAndRate()
        {
            withMain((d, main, gw) =>
            {
                DALI102Gear g = gw.Channels[0].Cache.Gears[1];
                // Written to the cache only; the upload carries them to the gateway.
                g.FadeTime = 9;
                g.FadeRate = 3;
                channelJob(main, gw, "btnUALLFD");
                Assert.Equal(new[] { 9, 3 }, new[] { stand.Channels[0].FindGear(1).FadeTime, stand.Channels[0].FindGear(1).FadeRate });
            });
        }

        [Fact]
        public void UploadLimitsWritesTheCachedLevels()
        {
            withMain((d, main, gw) =>
            {
                DALI102Gear g = gw.Channels[0].Cache.Gears[1];
                g.MaxLevel = 220;
                g.MinLevel = 40;
                g.SystemFailureLevel = 100;
                g.PowerOnLevel = 150;
                channelJob(main, gw, "btnUALLLM");
                SimGear s = stand.Channels[0].FindGear(1);
                Assert.Equal(new[] { 220, 40, 100, 150 }, new[] { s.MaxLevel, s.MinLevel, s.SystemFailureLevel, s.PowerOnLevel });
            });
        }

        [Fact]
        public void UploadGroupsMakesTheGearGroupsThoseOfTheCache()
        {
            withMain((d, main, gw) =>
            {
                DALI102Gear g = gw.Channels[0].Cache.Gears[1];
                g.Groups[5] = true;
                g.Groups[15] = true;
                channelJob(main, gw, "btnUALLGP");
                // Bits 5 and 15: 32 + 32768 = 32800; any other group the gear had is cleared.
                Assert.Equal((1 << 5) | (1 << 15), stand.Channels[0].FindGear(1).Groups);
            });
        }

        [Fact]
        public void UploadScenesWritesTheCachedSceneLevels()
        {
            withMain((d, main, gw) =>
            {
                DALI102Gear g = gw.Channels[0].Cache.Gears[1];
                g.Scenes[3] = 77;
                g.Scenes[4] = 255;
                channelJob(main, gw, "btnUALLSC");
                Assert.Equal(new[] { 77, 255 }, stand.Channels[0].FindGear(1).Scenes.Skip(3).Take(2).Select(x => (int)x));
            });
        }

        [Fact]
        public void ResetAllAttributesResetsTheGear()
        {
            withMain((d, main, gw) =>
            {
                channelJob(main, gw, "btnRALLAT");
                SimGear s = stand.Channels[0].FindGear(0);
                // Gear 0 of channel A after the reset: failure level 254, no groups.
                Assert.Equal(new[] { 254, 0 }, new[] { s.SystemFailureLevel, (int)s.Groups });
                // Channel 1 keeps 200: the reset touches channel A only.
                Assert.Equal(200, stand.Channels[1].FindGear(0).SystemFailureLevel);
            });
        }

        [Fact]
        public void InputLoadWithInstancesReadsTheInstancesOfEachDevice()
        {
            withMain((d, main, gw) =>
            {
                channelJob(main, gw, "btnILALLIST");
                // Input 0 has four instances of type 1; input 1 has types 3, 4 and 6.
                Assert.Equal(new[] { 1, 1, 1, 1 }, gw.Channels[0].Cache.Inputs[0].Instances.Select(i => (int)i.Type));
                Assert.Equal(new[] { 3, 4, 6 }, gw.Channels[0].Cache.Inputs[1].Instances.Select(i => (int)i.Type));
            });
        }

        [Fact]
        public void InputUploadWithInstancesWritesTheInstanceSettings()
        {
            withMain((d, main, gw) =>
            {
                // Instances are loaded first so Instances[2] exists in the cache.
                channelJob(main, gw, "btnILALLIST");
                gw.Channels[0].Cache.Inputs[0].Instances[2].PushButtonShortTimer = 40;
                channelJob(main, gw, "btnIUALLIN");
                // The gateway keeps the value as "ShortTimer" in Vars.
                Assert.Equal(40, stand.Channels[0].FindInput(0).Instances[2].Vars["ShortTimer"]);
            });
        }

        [Fact]
        public void ApplicationControllerIsDisabledAndEnabledAgain()
        {
            withMain((d, main, gw) =>
            {
                SimInput sensor = stand.Channels[0].FindInput(1);
                channelJob(main, gw, "btnIDSAPP");
                Assert.False(sensor.ApplicationControllerEnabled);
                channelJob(main, gw, "btnIENAPP");
                Assert.True(sensor.ApplicationControllerEnabled);
            });
        }

        // ------------------------------------------------------------------ IP gateway page

        [Fact]
        public void TestConnectionReportsConnectionOkay()
        {
            withMain((d, main, gw) =>
            {
                UiDriver.Click(ctl<Button>(ipPage(main, gw), "btnTSCN"));
                Assert.Equal(new[] { "Connection okay." }, d.Messages);
                Assert.True(gw.isConnected());
            });
        }

        [Fact]
        public void TestConnectionAfterAPasswordChangeSignsInWithTheNewPassword()
        {
            withMain((d, main, gw) =>
            {
                AGV4SmpIPGatewayOptions p = ipPage(main, gw);
                d.On<EnterNewGatewayPasswordForm>(f =>
                {
                    f.nPSWD.Text = "NEWPW";
                    ctl<TextBox>(f, "cPSWD").Text = "NEWPW";
                    UiDriver.ClickLater(ctl<Button>(f, "btnOkay"));
                    return true;
                });
                UiDriver.Click(ctl<Button>(p, "btnCNPSW"));
                // The gateway has the new password before the test connection, which must sign in
                // with it.
                Assert.Equal("NEWPW", stand.Password);
                UiDriver.Click(ctl<Button>(p, "btnTSCN"));
                Assert.Equal(new[] { "Connection okay." }, d.Messages);
                Assert.True(gw.isConnected());
            });
        }

        [Fact]
        public void DownloadInformationShowsTheGatewayState()
        {
            withMain((d, main, gw) =>
            {
                AGV4SmpIPGatewayOptions p = ipPage(main, gw);
                stand.DeviceName = "Downloaded";
                stand.Ethernet[6] = 10; stand.Ethernet[7] = 1; stand.Ethernet[8] = 2; stand.Ethernet[9] = 3;
                // Cloud byte 3 is shown as the grid channel ID.
                stand.Cloud[3] = 7;
                UiDriver.Click(ctl<Button>(p, "btnDWN"));
                Assert.Equal("Downloaded", ctl<TextBox>(p, "textbox11").Text.Trim());
                Assert.Equal("10.1.2.3", ctl<TextBox>(p, "gwIPV4").Text);
                Assert.Equal("7", ctl<TextBox>(p, "grdChnlID").Text);
                Assert.Equal(stand.Flash.Length.ToString(), ctl<TextBox>(p, "textBox3").Text);
            });
        }

        [Fact]
        public void ClockIsReadAndSynchronised()
        {
            withMain((d, main, gw) =>
            {
                AGV4SmpIPGatewayOptions p = ipPage(main, gw);
                stand.Clock = new DateTime(2031, 5, 6, 7, 8, 9);
                UiDriver.Click(ctl<Button>(p, "btnRCLK"));
                Assert.StartsWith("2031-05-06 07:08", ctl<TextBox>(p, "textbox14").Text);
                UiDriver.Click(ctl<Button>(p, "btnSYCK"));
                Assert.Equal(DateTime.Now, stand.Clock, TimeSpan.FromSeconds(5));
                // After sync the page shows today's date as well.
                Assert.StartsWith(DateTime.Now.ToString("yyyy-MM-dd"), ctl<TextBox>(p, "textbox14").Text);
            });
        }

        [Fact]
        public void ApplyWritesNameEthernetCloudAndGridSettings()
        {
            withMain((d, main, gw) =>
            {
                AGV4SmpIPGatewayOptions p = ipPage(main, gw);
                ctl<TextBox>(p, "textbox11").Text = "Lobby";
                ctl<TextBox>(p, "gwIPV4").Text = "192.168.5.20";
                ctl<TextBox>(p, "gwIPMsk").Text = "255.255.255.0";
                ctl<TextBox>(p, "gwIPGate").Text = "192.168.5.1";
                ctl<ComboBox>(p, "gwEthCnnType").SelectedIndex = 2;
                ctl<TextBox>(p, "gwTimeZone").Text = "480";
                ctl<TextBox>(p, "grdMaxChnl").Text = "3";
                ctl<TextBox>(p, "grdChnlID").Text = "2";
                ctl<TextBox>(p, "grGrpKey").Text = "305419896";
                ctl<TextBox>(p, "cldIPPrt").Text = "8443";
                ctl<TextBox>(p, "cldIPV4").Text = "10.0.0.9";
                ctl<TextBox>(p, "mqttPrt").Text = "1884";
                UiDriver.Click(ctl<Button>(p, "btnAPCN"));
                Assert.Equal(new[] { "You are about to make changes to the gateway.\r\nPlease click on Yes to continue." }, d.Messages);
                Assert.Equal("Lobby", stand.DeviceName);
                // Address, mask and gateway address, four bytes each, from byte 6.
                Assert.Equal(new byte[] { 192, 168, 5, 20, 255, 255, 255, 0, 192, 168, 5, 1 }, stand.Ethernet.Skip(6).Take(12));
                Assert.Equal(5, stand.Ethernet[76]);
                // Time zone 480 = 0x01E0 high byte first, max channel 3, channel ID 2, group key
                // 305419896 = 0x12345678 low byte first, cloud port 8443 = 0x20FB high byte first.
                Assert.Equal(new byte[] { 0x01, 0xE0, 3, 2, 0x78, 0x56, 0x34, 0x12, 0x20, 0xFB }, stand.Cloud.Take(10));
                // Cloud IPv4 address at bytes 22 to 25.
                Assert.Equal(new byte[] { 10, 0, 0, 9 }, stand.Cloud.Skip(22).Take(4));
                // MQTT port 1884 = 0x075C, high byte first.
                Assert.Equal(new byte[] { 0x07, 0x5C }, stand.Cloud.Skip(26).Take(2));
                // A grid max channel of 3 leaves the local gateway with one channel.
                Assert.Equal(1, gw.Channels.Length);
            });
        }

        [Fact]
        public void NatModeConnectsThroughTheNatBridge()
        {
            // A second server acts as the NAT bridge; its port is typed into the page.
            GatewayServer bridge = new GatewayServer(0);
            bridge.Start();
            try
            {
                withMain((d, main, gw) =>
                {
                    AGV4SmpIPGatewayOptions p = ipPage(main, gw);
                    ctl<TextBox>(p, "natIP").Text = "127.0.0.1";
                    ctl<TextBox>(p, "natPrt").Text = bridge.Port.ToString();
                    ctl<RadioButton>(p, "cnnNAT").Checked = true;
                    // Checking the NAT option switches the access layer at once, before any test.
                    Assert.True(((AGV4SimpleIPAccessImp)gw.AccessLayer).isNATMode());
                    UiDriver.Click(ctl<Button>(p, "btnTSCN"));
                    Assert.Equal(new[] { "Connection okay." }, d.Messages);
                    // The test connection went through the bridge exactly once.
                    Assert.Equal(1, bridge.ConnectionCount);
                });
            }
            finally
            {
                bridge.Stop();
            }
        }

        [Fact]
        public void ChangePasswordGivesTheGatewayTheNewPassword()
        {
            withMain((d, main, gw) =>
            {
                d.On<EnterNewGatewayPasswordForm>(f =>
                {
                    f.nPSWD.Text = "Secret7";
                    ((TextBox)UiDriver.Field(f, "cPSWD")).Text = "Secret7";
                    UiDriver.Click((Button)UiDriver.Field(f, "btnOkay"));
                    return true;
                });
                UiDriver.Click(ctl<Button>(ipPage(main, gw), "btnCNPSW"));
                Assert.Equal("Secret7", stand.Password);
                Assert.Equal("Secret7", gw.Configurations[APIMivanorGateway.CONFIGURATOR_PASSWORD]);
            });
        }

        [Fact]
        public void InitialiseFlashDiskWritesTheDirectory()
        {
            withMain((d, main, gw) =>
            {
                UiDriver.Click(ctl<Button>(ipPage(main, gw), "btnIniDisk"));
                // Directory header: "MXFD", then an Int32 at offset 4 read by BitConverter in
                // machine byte order.
                Assert.Equal("MXFD", Encoding.ASCII.GetString(stand.ExternalFlash, 0, 4));
                Assert.Equal(0x10000, BitConverter.ToInt32(stand.ExternalFlash, 4));
            });
        }

        [Fact]
        public void RebootRestartsTheGateway()
        {
            withMain((d, main, gw) =>
            {
                UiDriver.Click(ctl<Button>(ipPage(main, gw), "btnRBT"));
                Assert.Equal(new[] { "You are about to reboot this gateway.\r\nPlease, click Yes to continue." }, d.Messages);
                Assert.Equal(1, stand.RebootCount);
            });
        }

        [Fact]
        public void FirmwareUpdateCompletesAndRebootsTheGateway()
        {
            withMain((d, main, gw) =>
            {
                string log = null;
                // Two handlers for the same form: the first starts the update, the second waits
                // for it to end.
                d.On<GatewayUpdateFirmware>(f =>
                {
                    UiDriver.Click((Button)UiDriver.Field(f, "btnStart"));
                    return true;
                });
                d.On<GatewayUpdateFirmware>(f =>
                {
                    // btnStart showing again marks the end; only then is the log read and the
                    // window closed.
                    if (!((Button)UiDriver.Field(f, "btnStart")).Visible) return false;
                    log = ((TextBox)UiDriver.Field(f, "textBox1")).Text;
                    UiDriver.Click((Button)UiDriver.Field(f, "btnClose"));
                    return true;
                });
                UiDriver.Click(ctl<Button>(ipPage(main, gw), "btnFMUD"));
                Assert.True(log.Contains("Step - Gateway reboot and update."), log);
                Firmware105FileDecoder image = new Firmware105FileDecoder();
                image.decodeFirmwareFile(new StringReader(new ResourceManager("mivanor.agv4.Properties.Resources", typeof(CommonAttributes).Assembly).GetString("IPV4Firmware")));
                // The first 16 bytes the gateway got at completion are the image's device key.
                Assert.Equal(image.bk0DeviceKeyByte, stand.FirmwareCompletionData.Take(16));
                Assert.Equal(1, stand.RebootCount);
            });
        }

        // ------------------------------------------------------------------ addressing, configuration file

        [Fact]
        public void AddressingGivesTheUnaddressedDevicesFreeShortAddresses()
        {
            withMain((d, main, gw) =>
            {
                DaliBus bus = stand.Channels[0];
                main.runAddressing(gw);
                // A negative short address on the gateway marks an unaddressed device; none may be
                // left.
                Assert.DoesNotContain(bus.Gears, g => g.ShortAddress < 0);
                Assert.DoesNotContain(bus.Inputs, i => i.ShortAddress < 0);
                // Eight gears get 0 to 7 and five inputs 0 to 4, so no address is given twice.
                Assert.Equal(Enumerable.Range(0, 8), bus.Gears.Select(g => g.ShortAddress).OrderBy(a => a));
                Assert.Equal(Enumerable.Range(0, 5), bus.Inputs.Select(i => i.ShortAddress).OrderBy(a => a));
                TreeNode top = main.gatewayNode(gw);
                // Addressing leaves the gateway node selected.
                Assert.Same(top, main.GatewayTree.SelectedNode);
                Assert.Equal(Enumerable.Range(0, 8), addresses(UiDriver.Node(top.Nodes, L.TYPE_DALI_GEAR_LIST, gw.Channels[0])));
                Assert.Equal(Enumerable.Range(0, 5), addresses(UiDriver.Node(top.Nodes, L.TYPE_DALI_INPUT_LIST, gw.Channels[0])));
            });
        }

        [Fact]
        public void SavedConfigurationOpensAgainWithItsGatewaysAndNames()
        {
            withMain((d, main, gw) =>
            {
                gw.Channels[0].Cache.Gears[1].DisplayName = "Desk";
                gw.Channels[0].Cache.Inputs[0].DisplayName = "Door switch";
                Assert.True(main.saveConfiguration(file));
                // Changed after saving, so the reopened name must come from the file.
                gw.Channels[0].Cache.Gears[1].DisplayName = "not saved";
                Assert.True(main.openConfiguration(file));
                MivanorGateway back = main.Configuration.Gateways.Single();
                Assert.Equal(stand.Port.ToString(), back.Configurations[APIMivanorGateway.CONFIGURATOR_PORT]);
                Assert.Equal(gw.Cache.DeviceInformation.DeviceUUID1, back.Cache.DeviceInformation.DeviceUUID1);
                Assert.Equal("Desk", back.Channels[0].Cache.Gears[1].DisplayName);
                Assert.Equal("Door switch", back.Channels[0].Cache.Inputs[0].DisplayName);
                Assert.NotNull(main.gatewayNode(back));
                // A missing file returns false and leaves the open configuration as it was.
                Assert.False(main.openConfiguration(file + ".missing"));
                Assert.Same(back, main.Configuration.Gateways.Single());
            });
        }

        // ------------------------------------------------------------------ rules

        static HashSet<int> types(MivanorGateway gw)
        {
            TreeView tree = new TreeView();
            // Built into a TreeView of its own, without a main window.
            L.AddDALIGatwayUserOptions(gw, tree.Nodes, null);
            HashSet<int> all = new HashSet<int>();
            // Declared null first so the lambda can call itself for child nodes.
            Action<TreeNodeCollection> walk = null;
            walk = ns => { foreach (TreeNode n in ns) { all.Add(((L)n.Tag).TreeNodeType); walk(n.Nodes); } };
            walk(tree.Nodes);
            return all;
        }

        [Fact]
        public void IpAndSerialGatewaysGetTheirOwnConfigurationNode()
        {
            HashSet<int> ip = types(MivanorGatewayManager.createGatewayConnectionByV4SimpleIP("127.0.0.1", 1, "admin", "PASS", 2));
            HashSet<int> serial = types(MivanorGatewayManager.createGatewayConnectionBySerialPort("/dev/null-gateway", "admin", "PASS"));
            int[] common = { L.TYPE_GATEWAY, L.TYPE_DALI_GEAR_LIST, L.TYPE_DALI_INPUT_LIST, L.TYPE_SMART_ENGINE, L.TYPE_SMART_ENGINE_SUB1_ADDRESS, L.TYPE_DALI_GEAR_IND, L.TYPE_DALI_INPUT_IND };
            // Superset: no node types outside these; each kind of gateway also has only its own
            // configuration node.
            Assert.Superset(new HashSet<int>(common.Concat(new[] { L.TYPE_CONFIGURATION_SIMPIP })), ip);
            Assert.Superset(new HashSet<int>(common.Concat(new[] { L.TYPE_CONFIGURATION })), serial);
            Assert.DoesNotContain(L.TYPE_CONFIGURATION, ip);
            Assert.DoesNotContain(L.TYPE_CONFIGURATION_SIMPIP, serial);
        }

        [Fact]
        public void TestConnectionReportsASilentGateway()
        {
            withMain((d, main, gw) =>
            {
                AGV4SmpIPGatewayOptions p = ipPage(main, gw);
                // Stopped after the page is open, so the gateway was connected before the test.
                stand.Stop();
                UiDriver.Click(ctl<Button>(p, "btnTSCN"));
                Assert.Equal(new[] { "Unable to connect." }, d.Messages);
            });
        }

        [Fact]
        public void DiscoveryReportsOnlyAnswersThatParse()
        {
            // Only the last answer may give a gateway (asserted below); ports 0 and 70000 lie
            // outside 1 to 65535.
            byte[][] answers = new[] { "hello", "Service: 0", "Service: 70000", "Service: 8011; CloudIP: nowhere", "CloudPort: 80", "Service: 4321" }
                .Select(Encoding.UTF8.GetBytes).ToArray();
            // The first answer is replaced by raw bytes instead of encoded text.
            answers[0] = new byte[] { 0x53, 0xC3, 0x28 };
            using (UdpClient fake = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                new Thread(() =>
                {
                    try
                    {
                        IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                        // Every request is answered with all six datagrams; Receive throws once
                        // the client is disposed, which ends the thread.
                        while (fake.Receive(ref from) != null)
                            foreach (byte[] a in answers) fake.Send(a, a.Length, from);
                    }
                    catch (Exception) { }
                }) { IsBackground = true }.Start();
                // Discovery goes to this client's port; the class constructor sets the port again
                // for the next test.
                IPV4Discoverer.DiscoveryPort = ((IPEndPoint)fake.Client.LocalEndPoint).Port;
                IPV4Discoverer disc = new IPV4Discoverer(false, "admin", "PASS");
                List<MivanorGateway> found = new List<MivanorGateway>();
                disc.startSearchAGV4SimpleIPServer(g => { lock (found) found.Add(g); });
                // Up to three seconds for the first gateway, then 200 ms more so a wrongly
                // accepted later answer would also show before Single.
                for (int i = 0; i < 30 && found.Count == 0; i++) Thread.Sleep(100);
                Thread.Sleep(200);
                disc.stopSearch();
                Assert.Equal("4321", found.Single().Configurations[APIMivanorGateway.CONFIGURATOR_PORT]);
            }
        }
    }
}
