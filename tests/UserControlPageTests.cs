using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using mivanor.agv4.configurator;
using mivanor.agv4.configurator.engines;
using mivanor.agv4.configurator.engines.advfeat;
using mivanor.agv4.configurator.engines.UICtrl;
using mivanor.agv4.configurator.forms.subform;
using mivanor.agv4.configurator.gateways;
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.config;
using mivanor.agv4.dali.objs;
using mivanor.agv4.smartengine;
using standin;
using Xunit;
using L = mivanor.agv4.configurator.gateways.DALIGatewayOptionLister;

namespace Tests
{
    /// <summary>
    /// The user control page (node 6004) against the gateway stand-in: regions and their
    /// input controls, floors, advanced features, options, upload and the configuration file.
    /// </summary>
    public class UserControlPageTests : IDisposable
    {
        readonly GatewayServer stand = new GatewayServer(0) { DiscoveryPort = 0, MDnsPort = 0 };
        readonly string file = Path.Combine(Path.GetTempPath(), "ucpage-" + Guid.NewGuid().ToString("N") + ".cnf");

        public UserControlPageTests()
        {
            stand.Start();
            IPV4Discoverer.DiscoveryAddress = "127.0.0.1";
            IPV4Discoverer.DiscoveryPort = stand.DiscoveryPort;
        }

        public void Dispose()
        {
            stand.Stop();
            File.Delete(file);
        }

        /// <summary>
        /// Connects as a user does (File / Connect, IP, the stand-in) and opens the user control
        /// node of the gateway; body gets the page.
        /// </summary>
        void withPage(Action<UiDriver, ConfiguratorMainForm, MivanorGateway, AGV4UI_Main> body)
        {
            UiDriver.Run(d =>
            {
                ConfiguratorMainForm main = new ConfiguratorMainForm();
                CommonAttributes.DALI_ListFoundDevices = true;
                CommonAttributes.DALI_MuteAllDevices = false;
                main.Show();
                try
                {
                    // A false return ends a pass without connecting: first the IP option gets
                    // checked, then the list must hold a gateway. Only then is Connect clicked and
                    // true returned.
                    d.On<SelectGatewayForm>(f =>
                    {
                        RadioButton ip = UiDriver.Find<RadioButton>(f, "optGwyType3");
                        if (!ip.Checked) { ip.Checked = true; return false; }
                        if (UiDriver.Find<TreeView>(f, "opCGWT").Nodes.Count == 0) return false;
                        UiDriver.ClickLater(UiDriver.Find<Button>(f, "btnCNT"));
                        return true;
                    });
                    main.connect();
                    MivanorGateway gw = main.Configuration.Gateways.Single();
                    bool cancel = false;
                    // buildRegions uses instances of inputs 0 and 1, so their DALI-103 attributes
                    // are loaded before the page opens.
                    Assert.True(gw.DALIQuicks.loadDALI103AllAttributes(gw.Channels[0], gw.Channels[0].Cache.Inputs[0], ref cancel, "%1%"));
                    Assert.True(gw.DALIQuicks.loadDALI103AllAttributes(gw.Channels[0], gw.Channels[0].Cache.Inputs[1], ref cancel, "%1%"));
                    body(d, main, gw, openPage(main, gw));
                }
                finally
                {
                    main.Close();
                }
            });
        }

        static AGV4UI_Main openPage(ConfiguratorMainForm main, MivanorGateway gw)
        {
            // Clearing the selection first means selecting the node again still counts as a change
            // in the TreeView, so the page is built anew even if that node was selected.
            main.GatewayTree.SelectedNode = null;
            main.GatewayTree.SelectedNode = find(main.gatewayNode(gw).Nodes, L.TYPE_SMART_ENGINE_SUB1_QUICK);
            return (AGV4UI_Main)main.PagePanel.Controls.Cast<Control>().Single();
        }

        /// <summary>
        /// Depth first, returning the first node of the type, or null if there is none.
        /// </summary>
        static TreeNode find(TreeNodeCollection nodes, int type)
        {
            foreach (TreeNode n in nodes)
            {
                if (((L)n.Tag).TreeNodeType == type) return n;
                TreeNode f = find(n.Nodes, type);
                if (f != null) return f;
            }
            return null;
        }

        static T ctl<T>(Control root, string name) where T : Control
        {
            return UiDriver.Find<T>(root, name);
        }

        /// <summary>A region added through the name box, with luminaires, group, fade and a scene.</summary>
        static UICnfRegion addRegion(AGV4UI_Main page, MivanorGateway gw, string name, int[] gears, int group, int fade, int scene, string scName, string level)
        {
            ctl<TextBox>(page, "rgName").Text = name;
            UiDriver.Click(ctl<Button>(page, "btnAddRG"));
            // A new region is appended, so the last one is the region just added.
            UICnfRegion rg = gw.UIConfig.Regions.Last();
            CheckedListBox members = ctl<CheckedListBox>(page, "lbMembers");
            foreach (int g in gears) members.SetItemChecked(g, true);
            // The combo's index is one past the group number: group 2 is index 3.
            ctl<ComboBox>(page, "cbGroup").SelectedIndex = group + 1;
            ctl<ComboBox>(page, "cbFade").SelectedIndex = fade;
            ctl<TextBox>(page, "scNo").Text = scene.ToString();
            ctl<TextBox>(page, "scName").Text = scName;
            ctl<TextBox>(page, "scLevel").Text = level;
            UiDriver.Click(ctl<Button>(page, "btnAddSc"));
            return rg;
        }

        static UICnfRegionUserInputControl addControl(AGV4UI_Main page, UICnfRegion rg, int type)
        {
            TreeView tree = ctl<TreeView>(page, "rgTree");
            // The control is added to the region whose tree node is selected. Afterwards its own
            // node is selected, with the control as Tag.
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Tag == rg);
            ctl<ComboBox>(page, "ctlType").SelectedIndex = type;
            UiDriver.Click(ctl<Button>(page, "btnAddCtl"));
            return (UICnfRegionUserInputControl)tree.SelectedNode.Tag;
        }

        /// <summary>
        /// Lobby (gears 0, 1; group 2; a two-state button and a dimmer) and Office (gear 2; a
        /// one-state button, smart light and occupancy), built on the page.
        /// </summary>
        static void buildRegions(AGV4UI_Main page, MivanorGateway gw)
        {
            DALI103Inputs buttons = gw.Channels[0].Cache.Inputs[0], sensor = gw.Channels[0].Cache.Inputs[1];
            // Control types by combo index, from the names asserted below: 0 One State, 1 Two
            // States, 2 Dimmer, 3 Smart Light, 4 Smart Occupancy.
            UICnfRegion lobby = addRegion(page, gw, "Lobby", new[] { 0, 1 }, 2, 4, 1, "Bright", "254");
            addControl(page, lobby, 1).addInputInstance(buttons.Instances[0], false);
            addControl(page, lobby, 2).InputInstance[0] = buttons.Instances[2];
            UICnfRegion office = addRegion(page, gw, "Office", new[] { 2 }, 3, 6, 3, "Work", "200");
            UICnfRegionUserInputControl one = addControl(page, office, 0);
            one.addInputInstance(buttons.Instances[1], true);
            one.ControlCommand[0] = "S3";
            addControl(page, office, 3).ActivateInstance.Add(buttons.Instances[3]);
            UICnfRegionUserInputControl occ = addControl(page, office, 4);
            occ.InputInstance.Add(sensor.Instances[0]);
            occ.LightInstance.Add(sensor.Instances[1]);
        }

        static TreeNode featureNode(AGV4UI_Main page, string tree, string text)
        {
            return ctl<TreeView>(page, tree).Nodes.Cast<TreeNode>().Single(n => n.Text == text);
        }

        /// <summary>A feature enabled by its check box and its editor shown.</summary>
        static void openFeature(AGV4UI_Main page, string tree, string text)
        {
            // The tab page holding the feature's tree is the tree's third parent. It is selected
            // so the editor controls are the ones shown.
            TreeNode n = featureNode(page, tree, text);
            ((TabControl)UiDriver.Field(page, "tabControl1")).SelectedTab = (TabPage)n.TreeView.Parent.Parent.Parent;
            n.Checked = true;
            n.TreeView.SelectedNode = n;
        }

        /// <summary>Every feature enabled on the page with some values set in its editor.</summary>
        static void setFeatures(AGV4UI_Main page, MivanorGateway gw)
        {
            openFeature(page, "advCtrlList", "Midday Rest CCT");
            ctl<TextBox>(page, "tbStart").Text = "12:30";
            ctl<TextBox>(page, "tbStartCCT").Text = "3000K";
            ctl<TextBox>(page, "tbEndScene").Text = "7";
            // Region index 1 is Office, and the Off Hour Manager below takes index 0, Lobby.
            ctl<CheckedListBox>(page, "ctrlRegions").SetItemChecked(1, true);
            openFeature(page, "advCtrlList", "Off Hour Manager");
            ctl<TextBox>(page, "tbOffTime").Text = "18:15";
            ctl<TextBox>(page, "tbRepeat").Text = "30";
            ctl<CheckedListBox>(page, "ctrlRegions").SetItemChecked(0, true);
            openFeature(page, "advCtrlList", "Energy Manager");
            ctl<TextBox>(page, "tbPeriod").Text = "15";
            openFeature(page, "advCtrlList", "Circadian Lighting");
            // Only sunrise is typed. The feature test expects 6 * 60 + 45 = 405 and 18 * 60 = 1080
            // minutes.
            ctl<TextBox>(page, "tbSunrise").Text = "06:45";
            ctl<TextBox>(page, "tbCool").Text = "6000K";
            ctl<CheckBox>(page, "ckRunGW").Checked = true;
            ctl<ComboBox>((Control)UiDriver.Field(UiDriver.Field(page, "advCircLight"), "fbActive"), "fbOnLv").SelectedIndex = 100;
            openFeature(page, "advCtrlList", "ModBus TCP Service");
            ctl<TextBox>(page, "mdBusPort").Text = "1502";
            openFeature(page, "advFunList", "Cross Channel");
            ctl<ComboBox>(page, "cbRightType").SelectedIndex = 1;
            ctl<NumericUpDown>(page, "nuRight").Value = 3;
            UiDriver.Click(ctl<Button>(page, "btnAdd"));
        }

        [Fact]
        public void FeatureEditorsSetTheirFeaturesAndRefuseBadValues()
        {
            withPage((d, main, gw, page) =>
            {
                buildRegions(page, gw);
                setFeatures(page, gw);
                UIConfiguration ui = gw.UIConfig;
                Assert.True(ui.AdvMiddayRest.Enabled && ui.AdvOfficeOff.Enabled && ui.AdvEnergyManager.Enabled && ui.AdvCircadianLighting.Enabled && ui.AdvModBusTCP.Enabled && ui.AdvCrossChnl.Enabled);
                Assert.Equal("12:30", ui.AdvMiddayRest.StartTime);
                Assert.Equal("3000K", ui.AdvMiddayRest.StartCCTLv);
                Assert.Equal(7, ui.AdvMiddayRest.EndScene);
                Assert.Equal(new[] { ui.Regions[1] }, ui.AdvMiddayRest.ControlRegions);
                Assert.Equal(30, ui.AdvOfficeOff.RepeatOffMinute);
                Assert.Equal(15, ui.AdvEnergyManager.ReadPeriod);
                Assert.Equal(new[] { 6 * 60 + 45, 18 * 60 }, ui.AdvCircadianLighting.SunriseSunsetTime);
                Assert.Equal("6000K", ui.AdvCircadianLighting.ControlAdditionParameters[1]);
                Assert.Equal(new[] { "254.3.0.0", "100.0.0.3" }, ui.AdvCircadianLighting.Feedbacks);
                Assert.Equal(1502, ui.AdvModBusTCP.TCPPort);
                // Gateway id: both UUIDs in hex, joined by ':'. The target is channel B when a
                // second channel exists, otherwise A.
                string id = gw.Cache.DeviceInformation.DeviceUUID1.ToString("X") + ":" + gw.Cache.DeviceInformation.DeviceUUID2.ToString("X");
                Assert.Equal(id + ".A.LE0->" + id + (gw.Channels.Length > 1 ? ".B" : ".A") + ".LG3", ui.AdvCrossChnl.Converters.Single());

                // text that does not parse leaves the value
                openFeature(page, "advCtrlList", "Midday Rest CCT");
                // The hour 25 does not parse, and DALI scenes run 0 to 15, so 16 is refused too.
                // The earlier values stay.
                ctl<TextBox>(page, "tbStart").Text = "25:00";
                ctl<TextBox>(page, "tbEndScene").Text = "16";
                Assert.Equal("12:30", ui.AdvMiddayRest.StartTime);
                Assert.Equal(7, ui.AdvMiddayRest.EndScene);
            });
        }

        [Fact]
        public void ControlOptionsAreSetAndTheQRCodeShowsTheGatewayAddress()
        {
            withPage((d, main, gw, page) =>
            {
                ctl<CheckBox>(page, "cbRstAllLum").Checked = false;
                ctl<CheckBox>(page, "cbUpLamp").Checked = false;
                ctl<CheckBox>(page, "cbActCloud").Checked = true;
                UIConfigOptions o = gw.UIConfig.ConifgOptions;
                Assert.False(o.ResetAllAttributes);
                Assert.False(o.UIUpdateLampName);
                Assert.True(o.ActivateCloud && o.AddToRegions && o.UIUpdateRegionName);

                string shown = null;
                d.On<PopupQRcodeForm>(f =>
                {
                    // Until the code image is drawn, the handler returns false and waits. The form
                    // is closed here so the click returns.
                    if (ctl<PictureBox>(f, "pbCode").Image == null) return false;
                    shown = f.CodeText;
                    f.Close();
                    return true;
                });
                UiDriver.Click(ctl<Button>(page, "btnQRCDGen"));
                Assert.Equal("http://127.0.0.1:" + stand.Port + "/?id=" + gw.Cache.DeviceInformation.DeviceUUID1.ToString("X") + ":" + gw.Cache.DeviceInformation.DeviceUUID2.ToString("X"), shown);
            });
        }

        [Fact]
        public void SavedConfigurationOpensWithItsRegionsControlsFloorsFeaturesAndOptions()
        {
            withPage((d, main, gw, page) =>
            {
                buildRegions(page, gw);
                setFeatures(page, gw);
                ctl<CheckBox>(page, "cbUpScene").Checked = false;
                // a floor with both regions, its outline, the region's outline and lamps on a grid
                ((TabControl)UiDriver.Field(page, "tabControl1")).SelectedIndex = 1;
                // button8 adds a floor. Both regions join it, as the assertions below check.
                UiDriver.Click(ctl<Button>(page, "button8"));
                TreeView floors = ctl<TreeView>(page, "agFloors");
                floors.SelectedNode = floors.Nodes[0];
                ctl<TextBox>(page, "flrName").Text = "Ground";
                UiDriver.Click(ctl<Button>(page, "btnRsetFlPlan"));
                AGV4UI_UIGraphicFloors plan = ctl<AGV4UI_UIGraphicFloors>(page, "ignoreGraphicFloor");
                ((ToolStripMenuItem)UiDriver.Field(plan, "dpOption1")).PerformClick();
                floors.SelectedNode = floors.Nodes[0];
                UiDriver.Click(ctl<Button>(page, "btnRstArea"));
                floors.SelectedNode = floors.Nodes[0].Nodes[0];
                UiDriver.Click(ctl<Button>(page, "btnRstArea"));
                UiDriver.Click(ctl<Button>(page, "btnRsetLamps"));
                // Delete with a region's node selected removes no floor
                typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(floors, new object[] { new KeyEventArgs(Keys.Delete) });
                // After the Delete key, the floor is still the only one.
                UICnfFloorPlan floor = gw.UIConfig.Floors.Single();
                Assert.Equal("Ground", floor.DisplayName);
                Assert.Equal(gw.UIConfig.Regions, floor.Regions);
                Assert.Equal(4, floor.FloorAreaDimension.Count);
                // Resetting a region's area with its node selected copies the floor outline's X
                // values.
                Assert.Equal(floor.FloorAreaDimension.Select(p => p.X), gw.UIConfig.Regions[0].FloorAreaDimensions.Select(p => p.X));
                Assert.Equal(new[] { 32, 96 }, gw.UIConfig.Regions[0].MemberUIs.Select(m => m.FloorLocationX));

                Assert.True(main.saveConfiguration(file));
                // The in-memory state is changed after the save, so every value asserted below
                // must come from the file. The scene-name option is set to true here, while the
                // saved value is false.
                gw.UIConfig.Regions.Clear();
                gw.UIConfig.Floors.Clear();
                gw.UIConfig.AdvMiddayRest.Enabled = false;
                gw.UIConfig.ConifgOptions.UIUpdateSceneName = true;
                Assert.True(main.openConfiguration(file));
                MivanorGateway back = main.Configuration.Gateways.Single();
                // The reopened configuration has a new gateway object, so the page is opened for
                // it.
                AGV4UI_Main again = openPage(main, back);
                UIConfiguration ui = back.UIConfig;
                Assert.Equal(new[] { "Lobby", "Office" }, ui.Regions.Select(r => r.Name));
                Assert.Equal(new[] { 2, 3 }, ui.Regions.Select(r => r.DALIGroupNo));
                Assert.Equal(new[] { "Two States Control", "Dimmer", "One State Control", "Smart Light", "Smart Occupancy" },
                    ui.Regions.SelectMany(r => r.UserInputControls).Select(c => c.getControlTypeName()));
                Assert.Equal("S3", ui.Regions[1].UserInputControls[0].ControlCommand[0]);
                Assert.Equal(back.Channels[0].Cache.Inputs[1].Instances[1], ui.Regions[1].UserInputControls[2].LightInstance.Single());
                Assert.Equal(new[] { back.Channels[0].Cache.Gears[2] }, ui.Regions[1].MemberUIs.Select(m => m.MemberGear));
                Assert.Equal(new[] { 96 }, ui.Regions[0].MemberUIs.Skip(1).Select(m => m.FloorLocationX));
                Assert.Equal("Ground", ui.Floors.Single().DisplayName);
                Assert.Equal(ui.Regions, ui.Floors.Single().Regions);
                Assert.Equal(4, ui.Regions[0].FloorAreaDimensions.Count);
                Assert.True(ui.AdvMiddayRest.Enabled && ui.AdvOfficeOff.Enabled && ui.AdvEnergyManager.Enabled && ui.AdvCircadianLighting.Enabled && ui.AdvModBusTCP.Enabled && ui.AdvCrossChnl.Enabled);
                Assert.Equal("12:30", ui.AdvMiddayRest.StartTime);
                Assert.Equal(new[] { ui.Regions[1] }, ui.AdvMiddayRest.ControlRegions);
                Assert.Equal("18:15", ui.AdvOfficeOff.TurnOffTime);
                Assert.Equal(15, ui.AdvEnergyManager.ReadPeriod);
                Assert.Equal(6 * 60 + 45, ui.AdvCircadianLighting.SunriseSunsetTime[0]);
                Assert.True(ui.AdvCircadianLighting.RunInGateway);
                Assert.Equal(1502, ui.AdvModBusTCP.TCPPort);
                Assert.Single(ui.AdvCrossChnl.Converters);
                Assert.False(ui.ConifgOptions.UIUpdateSceneName);
                Assert.False(ctl<CheckBox>(again, "cbUpScene").Checked);
                Assert.Equal("Lobby", ctl<TreeView>(again, "rgTree").Nodes[0].Text);
            });
        }

        [Fact]
        public void RegionEditorBuildsRegionsWithLuminairesScenesAndOneControlOfEachType()
        {
            withPage((d, main, gw, page) =>
            {
                buildRegions(page, gw);
                Assert.Equal(new[] { "Lobby", "Office" }, gw.UIConfig.Regions.Select(r => r.Name));
                UICnfRegion lobby = gw.UIConfig.Regions[0], office = gw.UIConfig.Regions[1];
                Assert.Equal(new[] { gw.Channels[0].Cache.Gears[0], gw.Channels[0].Cache.Gears[1] }, lobby.MemberUIs.Select(m => m.MemberGear));
                Assert.Equal(2, lobby.DALIGroupNo);
                Assert.Equal(4, lobby.FadingSpeed);
                Assert.Equal(new[] { 3 }, office.ScenesID);
                Assert.Equal(new[] { "Work" }, office.SceneName);
                Assert.Equal(new[] { 200 }, office.ScenesDefault);
                Assert.Equal(new[] { "Two States Control", "Dimmer" }, lobby.UserInputControls.Select(c => c.getControlTypeName()));
                Assert.Equal(new[] { "One State Control", "Smart Light", "Smart Occupancy" }, office.UserInputControls.Select(c => c.getControlTypeName()));
                // the panels filled in each type's defaults
                Assert.Equal(9, lobby.UserInputControls[1].ControlAdditionParameters.Count);
                // Default counts: 9 parameters for Dimmer and 11 for Smart Occupancy.
                Assert.Equal(11, office.UserInputControls[2].ControlAdditionParameters.Count);
                Assert.All(gw.UIConfig.Regions.SelectMany(r => r.UserInputControls), c => Assert.NotNull(c.ControlRegion));

                // the one-state panel sets the behaviour of the radio chosen
                TreeView tree = ctl<TreeView>(page, "rgTree");
                // Office's first child node is its One State control.
                tree.SelectedNode = tree.Nodes[1].Nodes[0];
                ctl<RadioButton>(page, "tbLong").Checked = true;
                Assert.Equal(UICnfUserInputControls.InputBehaviours.LongPress, office.UserInputControls[0].InputBehaviour);
                ctl<RadioButton>(page, "tbDouble").Checked = true;
                Assert.Equal(UICnfUserInputControls.InputBehaviours.DoubleClick, office.UserInputControls[0].InputBehaviour);

                // harmless mistake: a name in use is refused, by add and by rename
                tree.SelectedNode = tree.Nodes[1];
                // Office is selected when "Lobby" is tried. Both add and rename give the same
                // message, and no name changes.
                ctl<TextBox>(page, "rgName").Text = "Lobby";
                UiDriver.Click(ctl<Button>(page, "btnAddRG"));
                UiDriver.Click(ctl<Button>(page, "btnRenRG"));
                Assert.Equal(new[] { "The region name is already used.", "The region name is already used." }, d.Messages);
                Assert.Equal(new[] { "Lobby", "Office" }, gw.UIConfig.Regions.Select(r => r.Name));
            });
        }

        [Fact]
        public void UploadRunsEachStepAndRecompileReportsTheLineOfAnUnknownStatement()
        {
            withPage((d, main, gw, page) =>
            {
                buildRegions(page, gw);
                UiDriver.Click(ctl<Button>(page, "btnGSUP"));
                TextBox log = ctl<TextBox>(page, "xF2_Note");
                Assert.True(UiDriver.Pump(() => log.Text.Contains("-- Finished --")), log.Text);
                foreach (string step in new[] { "Initialize", "Organize all resources", "Script code auto-generation", "Compile and upload codes", "Restart the smart engine" })
                    Assert.Contains(step, log.Text);
                // The upload restarts the engine once and leaves thread 0 set to start by itself.
                Assert.Equal(1, stand.EngineRestartCount);
                Assert.True(stand.Threads[0].AutoStart);
                Assert.Equal(1 << gw.UIConfig.Regions[1].DALIGroupNo, stand.Channels[0].FindGear(2).Groups);
                Assert.Equal(200, stand.Channels[0].FindGear(2).Scenes[3]);

                UiDriver.Click(ctl<Button>(page, "btnShnScpt"));
                string[] lines = log.Text.Split('\n');
                log.Text = string.Join("\n", lines.Take(3).Concat(new[] { "LAMP.BLINK(3)" }).Concat(lines.Skip(3)));
                UiDriver.Click(ctl<Button>(page, "btnRecNUpd"));
                // Only the message after the first is checked.
                Assert.Equal(new[] { "##Error - Error Line: 4" }, d.Messages.Skip(1));
            });
        }

        /// <summary>Uploads from the page and returns the script that Show Scripts shows.</summary>
        static string uploadedScript(AGV4UI_Main page)
        {
            UiDriver.Click(ctl<Button>(page, "btnGSUP"));
            TextBox log = ctl<TextBox>(page, "xF2_Note");
            Assert.True(UiDriver.Pump(() => log.Text.Contains("-- Finished --")), log.Text);
            UiDriver.Click(ctl<Button>(page, "btnShnScpt"));
            return log.Text;
        }

        [Fact]
        public void OneButtonDimmerTellsClickAndLongPressApart()
        {
            withPage((d, main, gw, page) =>
            {
                buildRegions(page, gw);
                UICnfRegionUserInputControl dimmer = gw.UIConfig.Regions[0].UserInputControls[1];
                dimmer.ControlAdditionParameters[0] = "ONE";
                dimmer.InputBehaviour = UICnfUserInputControls.InputBehaviours.LongPress;
                string[] lines = uploadedScript(page).Split('\n');
                // The range starts at 1, so lines[i - 1] always exists. Each jump to the dimmer
                // trace comes after its compare.
                string[] compares = Enumerable.Range(1, lines.Length - 1)
                    .Where(i => lines[i].StartsWith("GOTO @FUN_TRACE_0_1_DIM")).Select(i => lines[i - 1].Trim()).ToArray();
                Assert.Equal(3, compares.Length);
                // Click and long press need three different compares.
                Assert.Equal(3, compares.Distinct().Count());
            });
        }

        [Fact]
        public void DimmerOnAControllerButtonFillsItsTargetTables()
        {
            withPage((d, main, gw, page) =>
            {
                main.GatewayTree.SelectedNode = UiDriver.Node(main.gatewayNode(gw).Nodes, L.TYPE_DALI_INPUT_LIST, gw.Channels[0]);
                UiDriver.Click(UiDriver.Find<Button>(main.PagePanel, "btnIALLMM"));
                // The page is opened again after the input-list action, and the old page variable
                // is replaced.
                page = openPage(main, gw);
                DALI103Inputs button = gw.Channels[0].Cache.Inputs[2];
                UICnfRegion hall = addRegion(page, gw, "Hall", new[] { 0, 1 }, 4, 4, 1, "Bright", "254");
                UICnfRegionUserInputControl dimmer = addControl(page, hall, 2);
                Control panel = (Control)UiDriver.Field(ctl<AGV4UI_UIRegion>(page, "ignoreUIRegions"), "optDimmer");
                ctl<CheckBox>(panel, "appCtrl").Checked = true;
                string[][] listed = new string[3][];
                string[] selects = { "btnSelt2", "btnSelt3", "btnSelt4" };
                for (int k = 0; k < 3; k++)
                {
                    // The handler runs after the loop goes on, and a for loop shares k across
                    // passes. The copy keeps each pass's own slot.
                    int slot = k;
                    d.On<InputInstanceSelectorForm>(f =>
                    {
                        TreeNode channel = ((TreeView)UiDriver.Field(f, "inpInsts2")).Nodes[0];
                        listed[slot] = channel.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>().Select(i => n.Text + " " + i.Text)).ToArray();
                        // Slot k of the first device listed is checked, so the three select
                        // buttons take instances 0, 1 and 2 in that order.
                        channel.Nodes[0].Nodes[slot].Checked = true;
                        UiDriver.ClickLater((Button)UiDriver.Field(f, "btnOkay"));
                        return true;
                    });
                    UiDriver.Click(ctl<Button>(panel, selects[k]));
                }
                Assert.Equal(4, listed[0].Length);
                Assert.All(listed[0], t => Assert.StartsWith("A2 - [", t));
                Assert.Equal(button.Instances.Take(3), dimmer.InputInstance);
                Assert.True(dimmer.UseApplicationController);

                string script = uploadedScript(page);
                Assert.Contains("@FUN_TRACE_0_0_DIM", script);
                SimInput dev = stand.Channels[0].FindInput(2);
                byte[] table = new byte[80];
                // Banks 4 to 6 must each hold these 80 bytes, with 1 at offsets 0, 1 and 64 + 4 =
                // 68. Bank 7 stays all zeros.
                table[0] = table[1] = table[64 + 4] = 1;
                for (int k = 0; k < 3; k++)
                    Assert.Equal(table, dev.Banks[4 + k].Data);
                Assert.Equal(new byte[80], dev.Banks[7].Data);
                Assert.True(dev.ApplicationControllerEnabled);
            });
        }

        [Fact]
        public void CrossChannelColourSendsTheStoredValues()
        {
            withPage((d, main, gw, page) =>
            {
                buildRegions(page, gw);
                setFeatures(page, gw);
                gw.UIConfig.AdvCrossChnl.EnableColorCommand = true;
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                Assert.True(mivanor.agv4.dali.config.codegen.inter.UIV1_AGV4_AdvCrossChannels_CrossChannel.generateCrossChannelProgram2(gw.UIConfig.AdvCrossChnl, sb, "@Next", gw));
                string[] lines = sb.ToString().Split('\n');
                // The range stops one short of the end, so lines[i + 1] always exists.
                int[] sets = Enumerable.Range(0, lines.Length - 1).Where(i => lines[i].StartsWith("LV#5 = #xChl2D")).ToArray();
                Assert.NotEmpty(sets);
                Assert.All(sets, i => Assert.EndsWith(",16,LV#5)", lines[i + 1].Trim()));
            });
        }

        // ------------------------------------------------------------------ rules

        [Fact]
        public void CommandsOfARegionShareOneStateNumber()
        {
            withPage((d, main, gw, page) =>
            {
                buildRegions(page, gw);
                UICnfRegion lobby = gw.UIConfig.Regions[0];
                UICnfRegionUserInputControl one = addControl(page, lobby, 0);
                one.addInputInstance(gw.Channels[0].Cache.Inputs[0].Instances[3], true);
                one.ControlCommand[0] = "D254";
                UiDriver.Click(ctl<Button>(page, "btnGSUP"));
                Assert.True(UiDriver.Pump(() => ctl<TextBox>(page, "xF2_Note").Text.Contains("-- Finished --")));
                // The Lobby control at index 0 is its Two States Control. Its second state number
                // maps to "D254", and the new One State control reuses that number.
                UICnfRegionUserInputControl two = lobby.UserInputControls[0];
                Assert.Equal("D254", lobby.ReservedCommandCodes[two.ControlCommandStateNumber[1]]);
                Assert.Equal(two.ControlCommandStateNumber[1], one.ControlCommandStateNumber.Single());
                // Every command code is kept only once per region.
                Assert.Equal(lobby.ReservedCommandCodes.Count, lobby.ReservedCommandCodes.Distinct().Count());
            });
        }

        [Fact]
        public void AnInputInstanceOfAnotherControlIsRefused()
        {
            withPage((d, main, gw, page) =>
            {
                buildRegions(page, gw);
                DALI103InputInstance used = gw.Channels[0].Cache.Inputs[0].Instances[1];
                UICnfRegion lobby = gw.UIConfig.Regions[0];
                UICnfRegionUserInputControl one = addControl(page, lobby, 0);
                SGSE_UI_Option_OneState panel = (SGSE_UI_Option_OneState)UiDriver.Field(ctl<AGV4UI_UIRegion>(page, "ignoreUIRegions"), "optOneState");
                // The instance counts as supported while the panel edits the new Lobby control,
                // and not once it is set to Office's One State control.
                Assert.True(panel.isInstanceSupported(used));
                panel.setAccessDevice(gw, gw.UIConfig.Regions[1], gw.UIConfig.Regions[1].UserInputControls[0]);
                Assert.False(panel.isInstanceSupported(used));

                // put there anyway, the upload stops before anything is generated
                one.addInputInstance(used, true);
                // The instance is added despite the refusal, and the upload stops in step 3. No
                // "Finished" line appears and the script panel stays hidden.
                UiDriver.Click(ctl<Button>(page, "btnGSUP"));
                TextBox log = ctl<TextBox>(page, "xF2_Note");
                Assert.True(UiDriver.Pump(() => log.Text.Contains("Error at: step3GenerateRegionAndInputVariables")), log.Text);
                Assert.DoesNotContain("-- Finished --", log.Text);
                Assert.False(ctl<Button>(page, "btnShnScpt").Parent.Visible);
            });
        }

        [Fact]
        public void WithoutLuminaireOptionsTheUploadLeavesTheLuminaires()
        {
            withPage((d, main, gw, page) =>
            {
                buildRegions(page, gw);
                // The gear's groups are read before the upload, so they can be compared after it.
                int groups = stand.Channels[0].FindGear(2).Groups;
                foreach (string box in new[] { "cbRstAllLum", "cbAddGrpLum", "cbRmvGrpLum", "cbUPDLSce", "cbRenFDTme" })
                    ctl<CheckBox>(page, box).Checked = false;
                UiDriver.Click(ctl<Button>(page, "btnGSUP"));
                TextBox log = ctl<TextBox>(page, "xF2_Note");
                Assert.True(UiDriver.Pump(() => log.Text.Contains("-- Finished --")), log.Text);
                Assert.DoesNotContain("luminaire parameters", log.Text);
                Assert.Equal(groups, stand.Channels[0].FindGear(2).Groups);
                // The uploaded region's group bit differs from the starting groups, so unchanged
                // groups show that the upload left the luminaire alone.
                Assert.NotEqual(1 << gw.UIConfig.Regions[1].DALIGroupNo, groups);
            });
        }
    }
}
