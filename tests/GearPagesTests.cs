/*
 * Works the luminaire pages through the real ConfiguratorMainForm against an in-process
 * GatewayServer, and checks both the text the pages show and the values that reach the server's
 * SimGear. Every test goes through withGear, which adds the signed-in gateway, selects channel 0's
 * gear list, clicks btnALLMM, then selects one gear and hands the body the driver, the single
 * DALI102GearPages on the page panel and the server's gear at the same address. A test either
 * changes the server gear and presses a download button to read the page, or changes fields,
 * cached banks or buttons and reads the server gear back. Field edits made without a button are
 * checked through UiDriver.Pump, given the condition they should bring about.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using mivanor.agv4.configurator;
using mivanor.agv4.configurator.daliforms.gateways;
using mivanor.agv4.configurator.daliforms.gear102;
using mivanor.agv4.dali;
using mivanor.agv4.dali.objs;
using standin;
using Xunit;
using L = mivanor.agv4.configurator.gateways.DALIGatewayOptionLister;

namespace Tests
{
    /// <summary>
    /// The pages of a luminaire node (DALI data, emergency, the vendor bank-3 editors) against the
    /// gateway stand-in: the channel's "Load All + Memory" (all banks), then the luminaire picked
    /// in the tree and the page's buttons and fields worked as a user does.
    /// </summary>
    public class GearPagesTests : IDisposable
    {
        readonly GatewayServer stand = new GatewayServer(0) { DiscoveryPort = 0, MDnsPort = 0 };
        readonly MivanorGateway gw;

        /// <summary>
        /// The gateway is signed in here, before any window exists, so withGear only has to add it
        /// to the form.
        /// </summary>
        public GearPagesTests()
        {
            stand.Start();
            gw = MivanorGatewayManager.createGatewayConnectionByV4SimpleIP("127.0.0.1", stand.Port, "admin", "PASS", 2);
            gw.AccessLayer.setOnline();
            Assert.True(gw.signIn("admin", "PASS"));
        }

        public void Dispose()
        {
            gw.closeConnection();
            stand.Stop();
        }

        /// <summary>The main window with the gateway, its gear loaded, the gear at addr selected.</summary>
        void withGear(int addr, Action<UiDriver, DALI102GearPages, SimGear> body)
        {
            // The whole life of the form runs inside UiDriver.Run, which supplies the driver
            // passed on to body.
            UiDriver.Run(d =>
            {
                ConfiguratorMainForm main = new ConfiguratorMainForm();
                // These static flags outlive the form and are set before Show and the load-all
                // click; DALI_102LoadAllBanks is set back in finally, so a failing test does not
                // leave it on for the next one.
                CommonAttributes.DALI_ListFoundDevices = true;
                CommonAttributes.DALI_ListIncludeUnaddress = false;
                CommonAttributes.DALI_102LoadAllBanks = true;
                main.Show();
                try
                {
                    Assert.Equal(1, main.addGateways(new[] { gw }));
                    // Channel 0's gear-list node is selected first, so that btnALLMM is on the
                    // page panel before it is clicked.
                    main.GatewayTree.SelectedNode = UiDriver.Node(main.gatewayNode(gw).Nodes, L.TYPE_DALI_GEAR_LIST, gw.Channels[0]);
                    UiDriver.Click(UiDriver.Find<Button>(main.PagePanel, "btnALLMM"));
                    // Selecting the gear node leaves one control on the page panel, and Single
                    // with the cast checks that it is a DALI102GearPages.
                    main.GatewayTree.SelectedNode = UiDriver.Node(main.gatewayNode(gw).Nodes, L.TYPE_DALI_GEAR_IND, gw.Channels[0].Cache.Gears[addr]);
                    body(d, (DALI102GearPages)main.PagePanel.Controls.Cast<Control>().Single(), stand.Channels[0].FindGear(addr));
                }
                finally
                {
                    CommonAttributes.DALI_102LoadAllBanks = false;
                    main.Close();
                }
            });
        }

        /// <summary>
        /// The client's cached gear that the pages edit; tests change it before an upload or read
        /// it after an edit.
        /// </summary>
        DALI102Gear gear(int addr)
        {
            return gw.Channels[0].Cache.Gears[addr];
        }

        static T ctl<T>(Control root, string name) where T : Control
        {
            return UiDriver.Find<T>(root, name);
        }

        static void click(Control root, string name)
        {
            UiDriver.Click(ctl<Control>(root, name));
        }

        static string[] tabs(DALI102GearPages p)
        {
            // Tab names come back in display order, so comparing arrays checks the order as well
            // as the set.
            return p.Tabs.TabPages.Cast<TabPage>().Select(t => t.Name).ToArray();
        }

        // ------------------------------------------------------------------ the host

        [Fact]
        public void EachGearShowsTheTabsOfThePagesThatServeIt()
        {
            // Gear 3 gets only the data and emergency tabs, while gear 1 gets the three vendor
            // bank-3 pages, so the tab set depends on the gear.
            withGear(3, (d, p, s) => Assert.Equal(new[] { "tpDALIData", "tpEmergency" }, tabs(p)));
            withGear(1, (d, p, s) => Assert.Equal(new[] { "tpDALIData", "tpDrySwitch", "tpFreqLimits", "tpFrequency" }, tabs(p)));
        }

        [Fact]
        public void AnotherLuminaireShowsNoneOfThePreviousGearsValues()
        {
            withGear(0, (d, p, s) =>
            {
                // Gear 0 is downloaded so its three fields hold text; switching to gear 1 must
                // build a new pages control bound to gear 1 whose same fields are empty, while
                // inPWm shows 20.00.
                click(p.DALIData, "btnDWN");
                string[] fields = { "d202_1", "d206_1", "d207_1" };
                Assert.DoesNotContain("", fields.Select(n => ctl<TextBox>(p.DALIData, n).Text));
                ConfiguratorMainForm main = (ConfiguratorMainForm)p.FindForm();
                main.GatewayTree.SelectedNode = UiDriver.Node(main.gatewayNode(gw).Nodes, L.TYPE_DALI_GEAR_IND, gear(1));
                DALI102GearPages other = (DALI102GearPages)main.PagePanel.Controls.Cast<Control>().Single();
                Assert.Same(gear(1), other.Gear);
                Assert.Equal(new[] { "", "", "" }, fields.Select(n => ctl<TextBox>(other.DALIData, n).Text));
                Assert.Equal("20.00", ctl<TextBox>(other.DALIData, "inPWm").Text);
            });
        }

        // ------------------------------------------------------------------ emergency

        [Fact]
        public void EmergencyDownloadShowsTheGearValues()
        {
            withGear(3, (d, p, s) =>
            {
                // Raw values are set on the server and then downloaded: charge 127 shows as 50%,
                // and rated duration 45 shows as 90 m, two minutes per unit; dt1ST0 checked and
                // dt1ST6 clear are what these settings must produce.
                s.Emergency.BatteryCharge = 127;
                s.Emergency.EmergencyLevel = 180;
                s.Emergency.Inhibit = true;
                s.Emergency.RatedDuration = 45;
                click(p.Emergency, "btnDWN");
                Assert.Equal(new[] { "50%", "180", "90 m" }, new[] { "dt1BtChar", "dt1EmLv", "dt1RtDur" }.Select(n => ctl<TextBox>(p.Emergency, n).Text));
                Assert.Equal(new[] { true, false }, new[] { "dt1ST0", "dt1ST6" }.Select(n => ctl<CheckBox>(p.Emergency, n).Checked));
                Assert.Equal(s.Emergency.FunctionTestInterval.ToString(), ctl<TextBox>(p.Emergency, "dt1FunInter").Text);
            });
        }

        [Fact]
        public void EmergencyUploadWritesLevelProlongAndIntervals()
        {
            withGear(3, (d, p, s) =>
            {
                // The cached emergency data is changed directly, not the fields, so btnUPL must
                // send the cached values to the server.
                DALI202EmergencyData em = gear(3).DT1Emergency;
                em.EmergencyLevel = 150;
                em.ProlongTime = 6;
                em.FunctionTestInterval = 3;
                em.DurationTestInterval = 20;
                click(p.Emergency, "btnUPL");
                Assert.Equal(new[] { 150, 6, 3, 20 }, new[] { s.Emergency.EmergencyLevel, s.Emergency.ProlongTime, s.Emergency.FunctionTestInterval, s.Emergency.DurationTestInterval });
            });
        }

        [Fact]
        public void EmergencyResetTimerClearsTheLampTimesAndShowsThem()
        {
            withGear(3, (d, p, s) =>
            {
                // Resetting clears both lamp times on the server, and the page then shows the lamp
                // time as 0 h without a separate download.
                click(p.Emergency, "btnRstTmer");
                Assert.Equal(new[] { 0, 0 }, new[] { s.Emergency.LampEmergencyTime, s.Emergency.LampTotalOperationTime });
                Assert.Equal("0 h", ctl<TextBox>(p.Emergency, "dt1LampTime").Text);
            });
        }

        [Fact]
        public void EmergencyRestInhibitAndRelight()
        {
            withGear(3, (d, p, s) =>
            {
                // Rest and inhibit each set their own flag; the combined reset-inhibit button
                // clears both.
                click(p.Emergency, "btnRstTst");
                click(p.Emergency, "btnInhTst");
                Assert.Equal(new[] { true, true }, new[] { s.Emergency.RestMode, s.Emergency.Inhibit });
                click(p.Emergency, "btnRsInhTst");
                Assert.Equal(new[] { false, false }, new[] { s.Emergency.RestMode, s.Emergency.Inhibit });
            });
        }

        [Fact]
        public void EmergencyTestsStartAndStop()
        {
            withGear(3, (d, p, s) =>
            {
                // Both test durations are 600 seconds, so each running flag is read while its test
                // still lasts; the same stop button ends either test.
                s.Emergency.FunctionTestSeconds = s.Emergency.DurationTestSeconds = 600;
                click(p.Emergency, "btnStFunTst");
                Assert.True(s.Emergency.FunctionTestRunning);
                click(p.Emergency, "btnStopTst");
                Assert.False(s.Emergency.FunctionTestRunning);
                click(p.Emergency, "btnStDurTst");
                Assert.True(s.Emergency.DurationTestRunning);
                click(p.Emergency, "btnStopTst");
                Assert.False(s.Emergency.DurationTestRunning);
            });
        }

        [Fact]
        public void EmergencyTestDoneFlagsAreReset()
        {
            withGear(3, (d, p, s) =>
            {
                // Each reset button clears only its own done flag, so the duration flag stays set
                // until its own button is pressed.
                s.Emergency.FunctionTestDone = s.Emergency.DurationTestDone = true;
                click(p.Emergency, "btnRstFunTs");
                Assert.Equal(new[] { false, true }, new[] { s.Emergency.FunctionTestDone, s.Emergency.DurationTestDone });
                click(p.Emergency, "btnRstDurTst");
                Assert.False(s.Emergency.DurationTestDone);
            });
        }

        [Fact]
        public void EmergencyFieldEditsAreQueuedToTheGear()
        {
            withGear(3, (d, p, s) =>
            {
                // No button is pressed: each edit is sent on its own, and Pump waits for the last
                // one to arrive before the earlier ones are checked. A prolong time of 2.5 is
                // stored as 5, two steps per shown unit.
                ctl<TextBox>(p.Emergency, "dt1EmLv").Text = "120";
                ctl<TextBox>(p.Emergency, "dt1PlgTime").Text = "2.5";
                ctl<TextBox>(p.Emergency, "dt1FunInter").Text = "14";
                ctl<TextBox>(p.Emergency, "dt1DurInter").Text = "26";
                Assert.True(UiDriver.Pump(() => s.Emergency.DurationTestInterval == 26));
                Assert.Equal(new[] { 120, 5, 14 }, new[] { s.Emergency.EmergencyLevel, s.Emergency.ProlongTime, s.Emergency.FunctionTestInterval });
                // Text that does not parse is ignored, and the cached prolong time keeps 5.
                ctl<TextBox>(p.Emergency, "dt1PlgTime").Text = "x";
                Assert.Equal(5, gear(3).DT1Emergency.ProlongTime);
            });
        }

        // ------------------------------------------------------------------ DALI data (D4i banks)

        [Fact]
        public void DALIDataDownloadAllShowsTheBanks()
        {
            withGear(0, (d, p, s) =>
            {
                // Download scales the stored values for display: 5000 starts show as 5000, and a
                // useful life of 40 (thousands of hours) shows as 40000 h; the power field only
                // has to end in " W".
                s.Energy.LightStarts = 5000;
                s.Energy.UsefulLifeKh = 40;
                click(p.DALIData, "btnDWN");
                Assert.Equal("5000", ctl<TextBox>(p.DALIData, "d206_1").Text);
                Assert.Equal("40000 h", ctl<TextBox>(p.DALIData, "d207_1").Text);
                Assert.EndsWith(" W", ctl<TextBox>(p.DALIData, "d202_2").Text);
            });
        }

        [Fact]
        public void DALIDataDownloadPerBankReadsThatBankOnly()
        {
            withGear(0, (d, p, s) =>
            {
                // buttons[i] reads the bank behind fields[i]; the next field, fields[(i + 1) % 6],
                // belongs to another bank and must not change, which shows each button reads one
                // bank only. For i = 5 the check wraps to d202_1, and StartsWith allows units or
                // decimals after the digits.
                string[] buttons = { "btn202", "btn203", "btn204", "btn205_1", "btn206_1", "btn207_1" };
                string[] fields = { "d202_1", "d203_1", "d204_1", "d205_2", "d206_3", "d207_2" };
                s.Energy.ActiveEnergyWh = s.Energy.ApparentEnergyVAh = s.Energy.LoadEnergyWh = 777000;
                s.Energy.StartCounter = s.Energy.LightStartsResettable = 4321;
                s.Energy.ReferenceTemperatureC = 66;
                for (int i = 0; i < buttons.Length; i++)
                {
                    string before = ctl<TextBox>(p.DALIData, fields[(i + 1) % 6]).Text;
                    click(p.DALIData, buttons[i]);
                    Assert.StartsWith(new[] { "777", "777", "777", "4321", "4321", "66" }[i], ctl<TextBox>(p.DALIData, fields[i]).Text);
                    Assert.Equal(before, ctl<TextBox>(p.DALIData, fields[(i + 1) % 6]).Text);
                }
            });
        }

        [Fact]
        public void DALIDataResetBanks205And206()
        {
            withGear(0, (d, p, s) =>
            {
                // btn205_2 zeroes the two fault counters but leaves the resettable light starts at
                // the server's 118; btn206_3 is what clears those.
                click(p.DALIData, "btn205_2");
                Assert.Equal(new[] { 0, 0, 118 }, new[] { s.Energy.UndervoltageCount, s.Energy.ThermalDeratingCount, s.Energy.LightStartsResettable });
                click(p.DALIData, "btn206_3");
                Assert.Equal(0, s.Energy.LightStartsResettable);
            });
        }

        [Fact]
        public void DALIDataUpload206WritesTheTurnOnCountAndTime()
        {
            withGear(0, (d, p, s) =>
            {
                // Bank 206 is downloaded first, so the upload also carries the fields not edited
                // here. The time text parses to 2 × 86400 + 3600 + 5 = 176405 seconds, and the
                // check after the second download compares only up to the minutes.
                click(p.DALIData, "btn206_1");
                ctl<TextBox>(p.DALIData, "d206_3").Text = "77";
                ctl<TextBox>(p.DALIData, "d206_5").Text = "2 Days 1 Hs 0 Ms 5 Ss";
                click(p.DALIData, "btn206_2");
                Assert.Equal(77, s.Energy.LightStartsResettable);
                Assert.Equal(2 * 86400 + 3605, s.Energy.LightOnSecondsResettable, 0);
                click(p.DALIData, "btn206_1");
                Assert.StartsWith("2 Days 1 Hs 0 Ms", ctl<TextBox>(p.DALIData, "d206_5").Text);
            });
        }

        [Fact]
        public void DALIDataUpload207WritesTheMaintenanceValues()
        {
            withGear(0, (d, p, s) =>
            {
                // Bank 207 is downloaded first; 60000 h is stored as 60 (thousands of hours), "80
                // C" as 80, and 70000 starts as 700 (hundreds).
                click(p.DALIData, "btn207_1");
                ctl<TextBox>(p.DALIData, "d207_1").Text = "60000";
                ctl<TextBox>(p.DALIData, "d207_2").Text = "80 C";
                ctl<TextBox>(p.DALIData, "d207_3").Text = "70000";
                click(p.DALIData, "btn207_2");
                Assert.Equal(new[] { 60, 80, 700 }, new[] { s.Energy.UsefulLifeKh, s.Energy.ReferenceTemperatureC, s.Energy.UsefulStartsHundreds });
            });
        }

        [Fact]
        public void DALIDataUploadAllWrites206And207AfterTheConfirmation()
        {
            withGear(0, (d, p, s) =>
            {
                // btnUPL first asks for confirmation; the last message the driver saw must be that
                // prompt, and the edits to banks 206 and 207 are both written after it.
                click(p.DALIData, "btnDWN");
                ctl<TextBox>(p.DALIData, "d206_3").Text = "9";
                ctl<TextBox>(p.DALIData, "d207_1").Text = "30000";
                click(p.DALIData, "btnUPL");
                Assert.StartsWith("Are you sure to upload this driver's DALI Data", d.Messages.Last());
                Assert.Equal(new[] { 9, 30 }, new[] { s.Energy.LightStartsResettable, s.Energy.UsefulLifeKh });
            });
        }

        // ------------------------------------------------------------------ vendor bank 3

        [Fact]
        public void DrySwitchDownloadUploadAndQueuedEdit()
        {
            withGear(1, (d, p, s) =>
            {
                // Byte 6 of the server's bank 3 is changed before the download, so the shown
                // on-time depends on it. Choosing mode index 2 must reach byte 9 as 1 + 2 × 3 = 7
                // with no button, while cached byte 8 reaches the server only on upload.
                SimBank b3 = s.Banks[3];
                b3.Data[6] = 0xF5;
                click(p.DrySwitch, "lbDWN");
                Assert.Equal("501", ctl<TextBox>(p.DrySwitch, "agontime").Text);
                ctl<ComboBox>(p.DrySwitch, "agDS1Mode").SelectedIndex = 2;
                Assert.True(UiDriver.Pump(() => b3.Data[9] == 1 + 2 * 3));
                gear(1).Banks[3].Memory[8] = 4;
                click(p.DrySwitch, "lbUPLD");
                Assert.Equal(4, b3.Data[8]);
            });
        }

        [Fact]
        public void FrequencyLimitsDownloadUploadAndQueuedEdit()
        {
            withGear(1, (d, p, s) =>
            {
                // Range 2 of 300 goes to bytes 14 and 15 low byte first: 300 is 0x012C, so 0x2C
                // and then 0x01. Cached byte 12 reaches the server only on upload.
                SimBank b3 = s.Banks[3];
                click(p.FrequencyLimits, "lbDWN");
                Assert.Equal("515", ctl<TextBox>(p.FrequencyLimits, "dmRange1").Text);
                ctl<TextBox>(p.FrequencyLimits, "dmRange2").Text = "300";
                Assert.True(UiDriver.Pump(() => b3.Data[14] == 0x2C && b3.Data[15] == 0x01));
                gear(1).Banks[3].Memory[12] = 9;
                click(p.FrequencyLimits, "lbUPLD");
                Assert.Equal(9, b3.Data[12]);
            });
        }

        [Fact]
        public void FrequencyUploadWritesCountDividerAndBothRanges()
        {
            withGear(1, (d, p, s) =>
            {
                SimBank b3 = s.Banks[3];
                // Range 1 of 700 is 0x02BC, sent as 0xBC and 0x02 in bytes 28 and 29, and cached
                // bytes 24 and 31 go out on upload. The last edit is checked in the cache, bytes
                // 22 to 24, with no Pump, so the cache changes as soon as the text does.
                click(p.Frequency, "lbDWN");
                Assert.Equal("1000", ctl<TextBox>(p.Frequency, "dmFGTxt").Text);
                ctl<TextBox>(p.Frequency, "dmRange1").Text = "700";
                Assert.True(UiDriver.Pump(() => b3.Data[28] == 0xBC && b3.Data[29] == 0x02));
                var mem = gear(1).Banks[3].Memory;
                mem[24] = 3;
                mem[31] = 0x05;
                click(p.Frequency, "lbUPLD");
                Assert.Equal(new byte[] { 3, 0x05 }, new[] { b3.Data[24], b3.Data[31] });
                ctl<TextBox>(p.Frequency, "dmFGTxt").Text = "20000000";
                Assert.Equal(new byte[] { 1, 0, 0 }, new[] { mem[22], mem[23], mem[24] });
            });
        }

        // ------------------------------------------------------------------ reply decoding

        [Fact]
        public void UnavailableBytesAndUnknownValuesShowEmptyOrUnknown()
        {
            withGear(3, (d, p, s) =>
            {
                // A raw battery charge of 255 shows as Unknown instead of a percentage.
                s.Emergency.BatteryCharge = 255;
                click(p.Emergency, "btnDWN");
                Assert.Equal("Unknown", ctl<TextBox>(p.Emergency, "dt1BtChar").Text);
            });
            withGear(0, (d, p, s) =>
            {
                click(p.DALIData, "btn206_1");
                // Bank 206 is downloaded, then its cached copy is altered: byte 0x05 is marked
                // unavailable and bytes 0x0E to 0x11 are set to 0xFF. updateDALIText redraws from
                // the cache without a read, leaving d206_3 and d206_2 empty while d206_1 keeps its
                // text.
                DALI10xMemoryBank b = gear(0).Banks[206];
                b.Availables[0x05] = false;
                for (int i = 0x0E; i < 0x12; i++) b.Memory[i] = 0xFF;
                p.DALIData.updateDALIText();
                Assert.Equal(new[] { "", "" }, new[] { "d206_3", "d206_2" }.Select(n => ctl<TextBox>(p.DALIData, n).Text));
                Assert.NotEqual("", ctl<TextBox>(p.DALIData, "d206_1").Text);
            });
        }
    }
}
