/*
 * Exercises the simple UI window end to end against a local GatewayServer, and also checks its EMS
 * summary and registry helpers directly. The constructor gives each test a fresh server and a
 * fresh saved configuration file. It also clears the per-user registry key and the
 * last-configuration file, so no earlier login or setting carries over; Dispose stops the server
 * and deletes the file. Most window tests go through withMainPage, which shows the window, logs in
 * with the saved file and hands the main page to the test body. The tests read the pages' private
 * fields by name through UiDriver.Field and compare them with the server's gear states.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using mivanor.agv4.dali;
using mivanor.agv4.dali.api;
using mivanor.agv4.dali.config;
using mivanor.agv4.dali.ems;
using mivanor.agv4.dali.objs;
using mivanor.agv4.uipages.daemons;
using mivanor.agv4.uipages.simpleui;
using mivanor.agv4.uipages.simpleui.msgbox;
using mivanor.agv4.uipages.simpleui.util;
using standin;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The simple UI (`mivanoragv4.exe UI`): login with a configuration saved by the configurator
    /// that holds the stand-in with two regions on a floor, the floor, energy, EMS detail and
    /// settings pages, and the rules of its helpers.
    /// </summary>
    [Collection("SimpleUI")]
    public class SimpleUITests : IDisposable
    {
        /// <summary>
        /// Built with zero for its own port and its discovery and mDNS ports. The constructor reads
        /// stand.Port only after Start, so the saved configuration holds whatever port the server
        /// actually listens on.
        /// </summary>
        readonly GatewayServer stand = new GatewayServer(0) { DiscoveryPort = 0, MDnsPort = 0 };
        /// <summary>
        /// The GUID in "N" format gives 32 hex digits with no hyphens, so each test instance writes
        /// its own file and repeated runs never share one.
        /// </summary>
        readonly string file = Path.Combine(Path.GetTempPath(), "simpleui-" + Guid.NewGuid().ToString("N") + ".cnf");

        public SimpleUITests()
        {
            // Start must come first, because saveConfiguration signs in over the network at
            // stand.Port.
            stand.Start();
            saveConfiguration(stand.Port, file);
            // With false, a missing key is not an error. Removing it makes the login page start
            // with "No last connection", which
            // LoginWithAMissingFileOrASilentGatewayGivesThePageMessage checks.
            Registry.CurrentUser.DeleteSubKeyTree(ConfigurationFile.registerykey, false);
            // File.Delete does not throw when the file is absent, so this is harmless on a clean
            // machine.
            File.Delete(Path.Combine(ConfigurationFile.getWorkingFolder().FullName, ConfigurationFile.LastConfigurationFile));
        }

        public void Dispose()
        {
            stand.Stop();
            File.Delete(file);
        }

        /// <summary>
        /// Saves, as the configurator does (MivanorConfiguration.saveToStream), a configuration
        /// with the stand-in at port signed in as admin, its regions "Desk" (gears A0 and A1,
        /// DALI group 0, scenes 0 and 1) and "Colour" (gear A2 alone) on the floor "Level 1" with
        /// a plan picture, and ModBus TCP enabled; gear A0 has the EMS and energy-meter options. The scene levels 1 are the
        /// stand-in's, as the configurator loads them.
        /// </summary>
        public static void saveConfiguration(int port, string path)
        {
            // The final argument 2 is passed as the call takes it.
            MivanorGateway gw = MivanorGatewayManager.createGatewayConnectionByV4SimpleIP("127.0.0.1", port, "admin", "PASS", 2);
            // Goes online, signs in and fills the cached device information, then closes the
            // connection. Everything after this edits only the cached objects, so the saved file
            // holds what the server reported plus the edits below.
            gw.AccessLayer.setOnline();
            gw.signIn("admin", "PASS");
            gw.SmartEngineV4.readDeviceInformation(gw.Cache.DeviceInformation);
            gw.closeConnection();
            gw.Cache.DeviceInformation.USB_GRID_Enabled = true;
            gw.Cache.DeviceInformation.AGV4Extend.GRIDMaxChannel = 2;
            // Gears at indices 0, 1 and 2 of channel 0 are the ones the summary calls A0, A1 and
            // A2.
            DALI102Gear[] gears = gw.Channels[0].Cache.Gears;
            gears[0].DisplayName = "Downlight";
            gears[1].DisplayName = "Panel";
            gears[2].DisplayName = "Tunable";
            // Lumen and power at maximum feed the EMS values; the hover test expects "Lumen:
            // 3600lm 100%" from them.
            gears[0].EMSData.OutputLumenAtMax = 3600;
            gears[0].EMSData.InputPowerAtMax = 30;
            // Scene 1 levels 200 and 0 are what the floor test expects on the server after
            // recalling "Dim". The read-all test expects the group mean (200 + 0) / 2 = 100 from
            // them.
            gears[0].Scenes[1] = 200;
            gears[1].Scenes[1] = 0;

            // Group 0 ties Desk to a DALI group; Colour below uses -1 instead.
            UICnfRegion desk = new UICnfRegion { Name = "Desk", DALIGroupNo = 0 };
            desk.SceneName.AddRange(new[] { "Bright", "Dim" });
            // Names and IDs pair by index: "Bright" is scene 0 and "Dim" is scene 1.
            desk.ScenesID.AddRange(new[] { 0, 1 });
            // Desk covers x 10..190 and Colour covers x 210..390 of the 400 by 200 floor. The
            // lamps at (60,100) and (140,100) fall inside Desk, and (300,100) falls inside Colour.
            desk.FloorAreaDimensions.AddRange(new[] { new UICnfPoint(10, 10), new UICnfPoint(190, 10), new UICnfPoint(190, 190), new UICnfPoint(10, 190) });
            UICnfDeviceAccessParameter a0 = new UICnfDeviceAccessParameter { MemberGear = gears[0], FloorLocationX = 60, FloorLocationY = 100, UIOutputLumenAtMax = 3600 };
            a0.UIControlOptions.Add(UICnfDeviceAccessParameter.UIControlOption.EMS);
            desk.MemberUIs.Add(a0);
            desk.MemberUIs.Add(new UICnfDeviceAccessParameter { MemberGear = gears[1], FloorLocationX = 140, FloorLocationY = 100 });
            UICnfRegion colour = new UICnfRegion { Name = "Colour", DALIGroupNo = -1 };
            colour.SceneName.AddRange(new[] { "Day", "Evening" });
            colour.ScenesID.AddRange(new[] { 0, 1 });
            colour.FloorAreaDimensions.AddRange(new[] { new UICnfPoint(210, 10), new UICnfPoint(390, 10), new UICnfPoint(390, 190), new UICnfPoint(210, 190) });
            UICnfDeviceAccessParameter a2 = new UICnfDeviceAccessParameter { MemberGear = gears[2], FloorLocationX = 300, FloorLocationY = 100 };
            a2.UIControlOptions.Add(UICnfDeviceAccessParameter.UIControlOption.Color);
            colour.MemberUIs.Add(a2);
            foreach (UICnfRegion r in new[] { desk, colour })
            {
                // Each member gets its back-reference to its region before the region joins the
                // gateway's UI configuration.
                foreach (UICnfDeviceAccessParameter d in r.MemberUIs) d.OwnerRegion = r;
                gw.UIConfig.Regions.Add(r);
            }
            UICnfFloorPlan floor = new UICnfFloorPlan { DisplayName = "Level 1" };
            floor.Regions.Add(desk);
            floor.Regions.Add(colour);
            floor.FloorAreaDimension.AddRange(new[] { new UICnfPoint(0, 0), new UICnfPoint(400, 0), new UICnfPoint(400, 200), new UICnfPoint(0, 200) });
            // The picture matches the 400 by 200 floor outline, and its two rectangles trace the
            // two region areas.
            using (Bitmap plan = new Bitmap(400, 200))
            using (MemoryStream ms = new MemoryStream())
            {
                using (Graphics g = Graphics.FromImage(plan))
                {
                    g.Clear(Color.White);
                    g.DrawRectangle(Pens.Black, 10, 10, 180, 180);
                    g.DrawRectangle(Pens.Black, 210, 10, 180, 180);
                }
                // The image is encoded as PNG and its bytes are copied out while the stream is
                // still open.
                plan.Save(ms, ImageFormat.Png);
                floor.LightImage = ms.ToArray();
            }
            gw.UIConfig.Floors.Add(floor);
            gw.UIConfig.AdvModBusTCP.Enabled = true;

            // The file holds this one gateway. Disposing the StreamWriter flushes it, so the file
            // is complete when the method returns.
            MivanorConfiguration cfg = new MivanorConfiguration();
            cfg.addOneGateway(gw);
            using (StreamWriter w = new StreamWriter(path))
                cfg.saveToStream(w);
        }

        /// <summary>The simple UI window shown and logged in with the saved file; body gets its main page.</summary>
        void withMainPage(Action<UiDriver, SimpleUIMainProgram, MainAccessPage> body)
        {
            UiDriver.Run(d =>
            {
                SimpleUIMainProgram win = new SimpleUIMainProgram();
                win.Show();
                try
                {
                    // Right after Show, the current page must be the login page. A successful open
                    // switches CurrentPage to MainAccessPage, which the next cast relies on.
                    Assert.True(((SimpleUILoginPage)win.CurrentPage).openConfigurationFile(file));
                    body(d, win, (MainAccessPage)win.CurrentPage);
                }
                finally
                {
                    // Closing in finally means a failed assertion still leaves no window behind
                    // for the next test.
                    win.Close();
                }
            });
        }

        /// <summary>
        /// Finds the control named name under root, typed as T.
        /// </summary>
        static T ctl<T>(Control root, string name) where T : Control
        {
            return UiDriver.Find<T>(root, name);
        }

        // ------------------------------------------------------------------ login

        [Fact]
        public void LoginOpensTheSavedFileAndTheNextStartFindsTheLastConnection()
        {
            withMainPage((d, win, main) =>
            {
                // After login, the main page opens on the floor page.
                Assert.IsType<FloorControlPage>(main.SelectedPage);
                // The first login writes the user, the gateway UUID as UUID1.UUID2, and the
                // password stored as a byte array rather than as text.
                RegistryKey key = Registry.CurrentUser.OpenSubKey(ConfigurationFile.LastConnectionRegKey);
                Assert.Equal("admin", key.GetValue("ConnUser"));
                Assert.Equal(stand.UUID1 + "." + stand.UUID2, key.GetValue("ConnUUID"));
                Assert.IsType<byte[]>(key.GetValue("ConnPass"));
            });
            // A second, new window stands for the next start. It can offer the last connection
            // only because of the registry values written by the login above.
            UiDriver.Run(d =>
            {
                SimpleUIMainProgram win = new SimpleUIMainProgram();
                win.Show();
                try
                {
                    SimpleUILoginPage login = (SimpleUILoginPage)win.CurrentPage;
                    Assert.Equal("Last connection: SIMPLE_IP - 127.0.0.1", login.LastConnectionText);
                    Assert.True(login.openLastConfiguration());
                    MainAccessPage main = (MainAccessPage)win.CurrentPage;
                    // openLastConfiguration reopens the same file, so the floor page again selects
                    // "Level 1".
                    Assert.Equal("Level 1", ((UICnfFloorPlan)UiDriver.Field(main.SelectedPage, "selFloor")).DisplayName);
                }
                finally
                {
                    win.Close();
                }
            });
        }

        [Fact]
        public void LoginWithAMissingFileOrASilentGatewayGivesThePageMessage()
        {
            UiDriver.Run(d =>
            {
                SimpleUIMainProgram win = new SimpleUIMainProgram();
                win.Show();
                try
                {
                    SimpleUILoginPage login = (SimpleUILoginPage)win.CurrentPage;
                    // The constructor's registry cleanup is what gives this text.
                    Assert.Equal("No last connection", login.LastConnectionText);
                    Assert.False(login.openConfigurationFile(file + ".missing"));
                    Assert.Equal("The configuration file cannot be read.", login.MessageText);
                    // With the server stopped, the file itself is readable but the sign-in gets no
                    // answer. Each failure leaves the login page current with its own message.
                    stand.Stop();
                    Assert.False(login.openConfigurationFile(file));
                    Assert.Equal("The gateway does not answer.", login.MessageText);
                    Assert.Same(login, win.CurrentPage);
                }
                finally
                {
                    win.Close();
                }
            });
        }

        // ------------------------------------------------------------------ floor page

        [Fact]
        public void FloorPageRecallsARegionSceneOnTheStandInAndRedrawsTheLamps()
        {
            withMainPage((d, win, main) =>
            {
                FloorControlPage floor = (FloorControlPage)main.SelectedPage;
                // The second region button brings up Desk's scenes, as the next assertion checks.
                UiDriver.Click(((Button[])UiDriver.Field(floor, "RegionButtons"))[1]);
                PictureBox plan = ctl<PictureBox>(floor, "pictureBox1");
                Image before = plan.Image;
                Button[] scenes = (Button[])UiDriver.Field(floor, "SceneButtons");
                Assert.Equal(new[] { "Bright", "Dim" }, scenes.Select(b => b.Text));
                // Recalling "Dim" (scene ID 1) sets the server's gears to their scene 1 levels,
                // 200 and 0.
                UiDriver.Click(scenes[1]);
                Assert.Equal(200, stand.Channels[0].Gears[0].ActualLevel);
                Assert.Equal(0, stand.Channels[0].Gears[1].ActualLevel);
                UICnfRegion desk = ((UICnfFloorPlan)UiDriver.Field(floor, "selFloor")).Regions[0];
                // The cached gear level and the region's last used scene follow the recall too.
                Assert.Equal(200, desk.MemberUIs[0].MemberGear.ArcLevel);
                Assert.Equal(1, desk.ReservedLastUsedScene);
                // A different Image object shows that the plan was redrawn with the new lamp
                // states.
                Assert.NotSame(before, plan.Image);
            });
        }

        [Fact]
        public void HoveringALampShowsItsDetailsWithItsEMSValues()
        {
            withMainPage((d, win, main) =>
            {
                FloorControlPage floor = (FloorControlPage)main.SelectedPage;
                UICnfDeviceAccessParameter lamp = ((UICnfFloorPlan)UiDriver.Field(floor, "selFloor")).Regions[0].MemberUIs[0];
                // Waits until the first EMS reading has arrived, which moves the change time off
                // MinValue; without it the EMS lines would not yet be filled.
                Assert.True(UiDriver.Pump(() => lamp.ReservedLastEMSChangeTime != DateTime.MinValue));
                PictureBox plan = ctl<PictureBox>(floor, "pictureBox1");
                int xo = (int)UiDriver.Field(floor, "PictureXOff"), yo = (int)UiDriver.Field(floor, "PictureYOff");
                // Maps floor coordinates to picture pixels: subtract the area offset, scale by the
                // drawable width over the area width, then add the margin back. For example, with
                // offset 0, area width 400, picture width 420 and margin 10, x = 60 * 400 / 400 +
                // 10 = 70. The division is integer division, so results are truncated.
                int x = (lamp.FloorLocationX - (int)UiDriver.Field(floor, "AreaXOff")) * (plan.Width - xo * 2) / (int)UiDriver.Field(floor, "AreaWidth") + xo;
                int y = (lamp.FloorLocationY - (int)UiDriver.Field(floor, "AreaYOff")) * (plan.Height - yo * 2) / (int)UiDriver.Field(floor, "AreaHeight") + yo;
                // OnMouseMove is protected, so it is invoked by reflection to act as if the
                // pointer had moved to (x, y).
                typeof(Control).GetMethod("OnMouseMove", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(plan, new object[] { new MouseEventArgs(MouseButtons.None, 0, x, y, 0) });
                TextBox details = ctl<TextBox>(floor, "lumiDetails");
                Assert.True(details.Visible);
                string[] lines = details.Text.Split(new[] { "\r\n" }, StringSplitOptions.None);
                Assert.Equal("Downlight", lines[0]);
                Assert.Equal("Region: Desk", lines[1]);
                Assert.Equal("Lumen: 3600lm 100%", lines[2]);
                Assert.Equal("Status: Good", lines[3]);
                Assert.StartsWith("Input: 230.", lines[6]);
            });
        }

        // ------------------------------------------------------------------ energy and EMS pages

        [Fact]
        public void EnergyAndEMSDetailPagesShowTheGearsEMSValues()
        {
            withMainPage((d, win, main) =>
            {
                UICnfDeviceAccessParameter lamp = ((UICnfFloorPlan)UiDriver.Field(main.SelectedPage, "selFloor")).Regions[0].MemberUIs[0];
                Assert.True(UiDriver.Pump(() => lamp.ReservedLastEMSChangeTime != DateTime.MinValue));
                // Page 1 is the energy page.
                main.showPage(1);
                EMSEnergySubPage energy = (EMSEnergySubPage)main.SelectedPage;
                Label input = ctl<Label>(energy, "inpPower");
                // The expected text is built from the same cached EMS data with two decimals and a
                // "W", so the test does not depend on the actual wattage.
                string expected = lamp.MemberGear.EMSData.getInputActivePower().ToString("0.00") + "W";
                // On failure the message shows both the label's text and the expected text.
                Assert.True(UiDriver.Pump(() => input.Text == expected), input.Text + " " + expected);
                Assert.NotNull(ctl<PictureBox>(energy, "picBoxA1").Image);

                // Page 2 is the EMS detail page; its values are polled because they arrive from
                // its worker.
                main.showPage(2);
                Control detail = main.SelectedPage;
                Func<bool> shown = () => texts(detail).Any(t => t.Contains("230.20V AC"));
                Assert.True(UiDriver.Pump(shown), string.Join("|", texts(detail)));
                Assert.Contains(texts(detail), t => t.Contains("Downlight (100%)"));
                // leaving the page ends its worker before the window closes
                main.showPage(1);
                // Polled rather than checked once, so the check passes as soon as the page has
                // cleared its worker field.
                Assert.True(UiDriver.Pump(() => UiDriver.Field(detail, "backprocessThread") == null));
            });
        }

        // ------------------------------------------------------------------ settings page

        /// <summary>Clicks the option label name and then entry index of the popup list it opens.</summary>
        static void choose(Control page, string name, int index)
        {
            UiDriver.Click(ctl<Control>(page, name));
            // Last() takes the most recently opened popup, which is the one the click just opened;
            // its entries are buttons named "item" plus their index.
            MenuStripPopupForm popup = Application.OpenForms.OfType<MenuStripPopupForm>().Last();
            UiDriver.Click(ctl<Button>(popup, "item" + index));
        }

        [Fact]
        public void SettingsPageShowsTheConnectionStaysOfflineReconnectsAndChangesTheGateway()
        {
            withMainPage((d, win, main) =>
            {
                // Page 3 is the settings page.
                main.showPage(3);
                ConfigurationPage settings = (ConfigurationPage)main.SelectedPage;
                // This is the same gateway object the UI uses, so isOffline reflects what the page
                // did.
                MivanorGateway gw = (MivanorGateway)((MivanorConfiguration)UiDriver.Field(settings, "cnfFile")).Gateways[0];
                Assert.Equal(stand.DeviceName, ctl<Control>(settings, "label3").Text.Trim());
                Assert.Equal("Simple IP - (Active)", ctl<Control>(settings, "label10").Text);
                choose(settings, "label10", 0);
                Assert.True(gw.isOffline());
                // Loading the page again with the same configuration makes label10 show the new
                // offline state.
                settings.setConfigurationFile((MivanorConfiguration)UiDriver.Field(settings, "cnfFile"), gw.UIConfig);
                Assert.Equal("Simple IP - (Offline)", ctl<Control>(settings, "label10").Text);
                // Entry 1 reconnects. Either a plain pass or a login pass is accepted as a good
                // connection test.
                choose(settings, "label10", 1);
                Assert.False(gw.isOffline());
                Assert.Contains(gw.lastTestConnection(), new[] { TestConnectionResult.PASSED, TestConnectionResult.LOGIN_PASSED });

                // regAll returns to the login page and leaves the gateway offline.
                UiDriver.Click(ctl<Button>(settings, "regAll"));
                Assert.IsType<SimpleUILoginPage>(win.CurrentPage);
                Assert.True(gw.isOffline());
            });
        }

        [Fact]
        public void SettingsPageOptionsAreKeptForTheNextStart()
        {
            withMainPage((d, win, main) =>
            {
                main.showPage(3);
                ConfigurationPage settings = (ConfigurationPage)main.SelectedPage;
                // Entry 1 of label15 selects the light face, and the main page takes the first
                // light colour at once.
                choose(settings, "label15", 1);
                Assert.Equal("Light", ConfigurationFile.getDisplayFace());
                Assert.Equal(ColorUtil.LightColorsList[0], main.BackColor);
                // Entry 2 of label7 is stored as language "2", and the label shows that language's
                // own name.
                choose(settings, "label7", 2);
                Assert.Equal("2", ConfigurationFile.getDisplayLanguage());
                Assert.Equal("日本語", ctl<Control>(settings, "label7").Text);

                // Each option is stored as soon as the control changes, with no separate save
                // step.
                ctl<CheckBox>(settings, "alwaysOn").Checked = false;
                Assert.False(ConfigurationFile.getScreenAlwaysOn());
                // Flipping to the opposite of the stored value makes sure a change really happens.
                ctl<CheckBox>(settings, "ckActiveSync").Checked = !ConfigurationFile.getActiveSyncStatusOn();
                bool sync = ctl<CheckBox>(settings, "ckActiveSync").Checked;
                Assert.Equal(sync, ConfigurationFile.getActiveSyncStatusOn());
                // The text "250" is stored as the number 250.
                ctl<TextBox>(settings, "actSynTime").Text = "250";
                Assert.Equal(250, ConfigurationFile.getActiveSyncTimeSpeed());

                RegistryKey run = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
                // Checking the box writes the quoted executable path plus " UI" under the Run key,
                // and unchecking it removes the value.
                ctl<CheckBox>(settings, "ckRunOnStart").Checked = true;
                Assert.Equal("\"" + Application.ExecutablePath + "\" UI", run.GetValue("MivanorGreen_AG04"));
                ctl<CheckBox>(settings, "ckRunOnStart").Checked = false;
                Assert.Null(run.GetValue("MivanorGreen_AG04"));
            });
            // The face in ColorUtil is set back to dark after the window closes, so later tests
            // start with dark colours.
            ColorUtil.changeToDarkFace();
        }

        [Fact]
        public void ReadAllLuminaireStatesLoadsTheMembersAndSetsTheGroupScenesToTheirMean()
        {
            withMainPage((d, win, main) =>
            {
                main.showPage(3);
                ConfigurationPage settings = (ConfigurationPage)main.SelectedPage;
                UIConfiguration ui = (UIConfiguration)UiDriver.Field(settings, "uiFile");
                DALI102Gear a1 = ui.Regions[0].MemberUIs[1].MemberGear;
                // Zero marks the gear as not yet read; reading it back from the gateway restores
                // 254.
                a1.MaxLevel = 0;
                // ClickLater rather than Click, so the test can keep pumping while the read runs
                // with its CancellableProcessForm open.
                UiDriver.ClickLater(ctl<Control>(settings, "label14"));
                // Waits up to 30000 for the read to finish and the progress form to close.
                Assert.True(UiDriver.Pump(() => a1.MaxLevel == 254 && !Application.OpenForms.OfType<CancellableProcessForm>().Any(), 30000));
                DALI102Gear group0 = ((APIDALIChannelControl)a1.OwnerChannel).Cache.GearGroups[0];
                // Each group scene becomes the integer mean of its members' scene levels: scene 0
                // gives (254 + 254) / 2 = 254, and scene 1 gives (200 + 0) / 2 = 100.
                Assert.Equal((254 + 254) / 2, group0.Scenes[0]);
                Assert.Equal((200 + 0) / 2, group0.Scenes[1]);
            });
        }

        // ------------------------------------------------------------------ rules

        [Fact]
        public void EMSSummarySumsTheListedGearsRecordsPerSavePeriod()
        {
            DALI102Gear a = new DALI102Gear(null), b = new DALI102Gear(null), other = new DALI102Gear(null);
            a.EMSData.OutputLumenAtMax = 1000;
            a.EMSData.InputPowerAtMax = 40;
            // t lies on a quarter hour, so records at minutes 1 to 3 fall into the first 15-minute
            // period and minute 16 falls into the second.
            DateTime t = new DateTime(2026, 3, 1, 10, 0, 0);
            List<EMSRecord> records = new List<EMSRecord>
            {
                new EMSRecord { Gear = a, RecordTime = t.AddMinutes(1), InputPower = 20, OutputPower = 16, ArcLevel = 254, DriverTemperature = 40, InputVoltage = 230 },
                new EMSRecord { Gear = b, RecordTime = t.AddMinutes(2), InputPower = 0.5, OutputPower = 0, ArcLevel = 0, DriverTemperature = 30, InputVoltage = 220 },
                new EMSRecord { Gear = other, RecordTime = t.AddMinutes(3), InputPower = 99, ArcLevel = 254 },
                new EMSRecord { Gear = a, RecordTime = t.AddMinutes(16), InputPower = 10, OutputPower = 8, ArcLevel = 254, ColorTemperature = 250 },
            };
            // Only gears a and b are listed, so the record for other is left out. The first period
            // therefore counts 2 records, with input 20 + 0.5 = 20.5 W.
            List<EMSSummaryData> sums = EMSSummaryData.analysisGernalEMSRecordsOfAll(new List<DALI102Gear> { a, b }, records, 15, 10);
            Assert.Equal(2, sums.Count);
            EMSSummaryData first = sums[0];
            Assert.Equal(t, first.StartTime);
            Assert.Equal(2, first.RecordCount);
            Assert.Equal(20.5, first.InputPower, 6);
            // b's 0.5 W at level 0 counts as standby, and a's 20 - 16 = 4 W counts as conversion
            // loss.
            Assert.Equal(0.5, first.StandbyPower, 6);
            Assert.Equal(4, first.ConversionLossPower, 6);
            // Energy is the 20.5 W over a quarter hour.
            Assert.Equal(20.5 * 0.25, first.InputEnergy, 6);
            Assert.Equal(1000, first.OutputLumenHour, 6);
            // Lumen time is one lit period of 900 s, and driver time is 900 s for each of the two
            // gears.
            Assert.Equal(15 * 60, first.LumenUsedTime);
            Assert.Equal(2 * 15 * 60, first.DriverUsedTime);
            Assert.Equal(40, first.HighestDriverTemperature);
            // The voltage is the mean of 230 and 220.
            Assert.Equal(225, first.InputVoltage, 6);
            Assert.Equal(250, sums[1].DimmingCTInKelvin);
            Assert.True(sums[1].isOnTheSameDate(t.AddHours(5)));
            // With 1 as the last argument instead of 10, the same records give a single summary.
            Assert.Single(EMSSummaryData.analysisGernalEMSRecordsOfAll(new List<DALI102Gear> { a, b }, records, 15, 1));
        }

        [Fact]
        public void AdvancedServiceParametersComeBackFromTheRegistry()
        {
            UIConfiguration ui = new UIConfiguration();
            UICnfRegion r0 = new UICnfRegion(), r1 = new UICnfRegion();
            ui.Regions.Add(r0);
            ui.Regions.Add(r1);
            UICnfAdvCtrl_MiddayRestCCT mid = new UICnfAdvCtrl_MiddayRestCCT { StartTime = "12:30", StartCCTLv = "3000K", EndTime = "13:45", EndScene = 3 };
            mid.ControlRegions.Add(r1);
            AdvanceMiddayRestCCTParameters saved = new AdvanceMiddayRestCCTParameters();
            // getParametersFromRegistry returns false before anything has been saved.
            Assert.False(saved.getParametersFromRegistry());
            // copyFrom turns "12:30" into 12 and 30 and "3000K" into 3000. The control region r1
            // becomes its index 1 in ui.Regions.
            saved.copyFrom(ui, mid);
            saved.Active = true;
            saved.saveParametersToRegistry();
            AdvanceMiddayRestCCTParameters back = new AdvanceMiddayRestCCTParameters();
            Assert.True(back.getParametersFromRegistry());
            Assert.True(back.Active);
            Assert.Equal(new[] { 12, 30, 3000, 13, 45, 3 }, new[] { back.StartHour, back.StartMinute, back.StartCCTLv, back.EndHour, back.EndMinute, back.EndScene });
            Assert.Equal(new List<int> { 1 }, back.RegionIndexs);

            // "18:05", "02:10" and "4000K" come back as 18, 5, 2, 10 and 4000; r0 comes back as
            // index 0.
            UICnfAdvCtrl_OfficeOffControl off = new UICnfAdvCtrl_OfficeOffControl { TurnOffTime = "18:05", LastTurnOffTime = "02:10", TurnOffCCTLv = "4000K" };
            off.ControlRegions.Add(r0);
            AdvanceOfficeOffControlParameters o1 = new AdvanceOfficeOffControlParameters();
            o1.copyFrom(ui, off);
            o1.saveParametersToRegistry();
            AdvanceOfficeOffControlParameters o2 = new AdvanceOfficeOffControlParameters();
            Assert.True(o2.getParametersFromRegistry());
            Assert.Equal(new[] { 18, 5, 2, 10, 4000 }, new[] { o2.TurnOffHour, o2.TurnOffMinute, o2.LastHour, o2.LastMinute, o2.TurnOffCCT });
            Assert.Equal(new List<int> { 0 }, o2.RegionIndexs);

            AdvanceEnergyManagerParameters e1 = new AdvanceEnergyManagerParameters();
            // ReadPeriod and ReadSpeed come back as EMSSavePeriod and EMSReadSpeed, and CO2eKW
            // stays a string.
            e1.copyFrom(ui, new UICnfAdvCtrl_EnergyManagement { ReadPeriod = 5, ReadSpeed = 2, CO2eKW = "0.42" });
            e1.saveParametersToRegistry();
            AdvanceEnergyManagerParameters e2 = new AdvanceEnergyManagerParameters();
            Assert.True(e2.getParametersFromRegistry());
            Assert.Equal(new object[] { 5, 2, "0.42" }, new object[] { e2.EMSSavePeriod, e2.EMSReadSpeed, e2.CO2eKW });

            // The ModBus TCP parameters are set directly, with no copyFrom, before the round trip.
            AdvanceModBusTCPParameters m1 = new AdvanceModBusTCPParameters { TCPPort = 1502, Active = true };
            m1.saveParametersToRegistry();
            AdvanceModBusTCPParameters m2 = new AdvanceModBusTCPParameters();
            Assert.True(m2.getParametersFromRegistry());
            Assert.Equal(1502, m2.TCPPort);
            Assert.True(m2.Active);
        }

        /// <summary>
        /// Yields each descendant's text depth first, a parent before its children, but not the
        /// root's own text.
        /// </summary>
        static IEnumerable<string> texts(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c.Text;
                foreach (string t in texts(c)) yield return t;
            }
        }
    }
}
