using System;
using System.Linq;
using System.Windows.Forms;
using mivanor.agv4.configurator;
using mivanor.agv4.configurator.daliforms.control103;
using mivanor.agv4.configurator.daliforms.control103.optForm;
using mivanor.agv4.configurator.daliforms.control103.subform;
using mivanor.agv4.configurator.daliforms.gateways;
using mivanor.agv4.configurator.engines.UICtrl;
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.config;
using mivanor.agv4.dali.objs;
using standin;
using Xunit;
using L = mivanor.agv4.configurator.gateways.DALIGatewayOptionLister;

namespace Tests
{
    /// <summary>
    /// The DALI-103 input device, instance and group pages against the gateway stand-in's input
    /// devices: a push button coupler at 0 (feedback feature) and a multi-sensor at 1.
    /// </summary>
    public class InputDevicePagesTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new test class instance for every test, so each test gets a freshly
        /// started server, which Dispose stops again.
        /// </summary>
        readonly GatewayServer stand = new GatewayServer(0) { DiscoveryPort = 0, MDnsPort = 0 };

        public InputDevicePagesTests()
        {
            stand.Start();
        }

        public void Dispose()
        {
            stand.Stop();
        }

        /// <summary>
        /// The main window with the stand-in connected and channel A's input devices listed (the
        /// channel page's "load all" job); body gets the gateway.
        /// </summary>
        void withMain(Action<UiDriver, ConfiguratorMainForm, MivanorGateway> body)
        {
            // Everything runs inside UiDriver.Run so that the form and its controls live on the
            // driver's UI loop; d gives tests the recorded messages and dialog handlers.
            UiDriver.Run(d =>
            {
                ConfiguratorMainForm main = new ConfiguratorMainForm();
                // These settings are static and shared by every test, so they are set before the
                // window shows and before the input list loads, since the load reads them.
                CommonAttributes.DALI_ListFoundDevices = true;
                CommonAttributes.DALI_ListIncludeUnaddress = false;
                CommonAttributes.DALI_MuteAllDevices = false;
                main.Show();
                MivanorGateway gw = MivanorGatewayManager.createGatewayConnectionByV4SimpleIP("127.0.0.1", stand.Port, "admin", "PASS", 2);
                try
                {
                    gw.AccessLayer.setOnline();
                    Assert.True(gw.signIn("admin", "PASS"));
                    // addGateways must report exactly one gateway added, or the tree has no node
                    // to select.
                    Assert.Equal(1, main.addGateways(new[] { gw }));
                    // Selecting channel A's input list node shows the channel page; clicking its
                    // load-all button fills Cache.Inputs, which every test indexes.
                    main.GatewayTree.SelectedNode = UiDriver.Node(main.gatewayNode(gw).Nodes, L.TYPE_DALI_INPUT_LIST, gw.Channels[0]);
                    UiDriver.Click(UiDriver.Find<Button>(main.PagePanel, "btnIALLST"));
                    body(d, main, gw);
                }
                finally
                {
                    // The window closes before the connection, and both run even when body or an
                    // assertion throws.
                    main.Close();
                    gw.closeConnection();
                }
            });
        }

        /// <summary>Selects the node of obj in the tree and returns the page shown.</summary>
        static T select<T>(ConfiguratorMainForm main, MivanorGateway gw, int type, object obj) where T : Control
        {
            // Changing the selected node swaps the page shown in PagePanel.
            main.GatewayTree.SelectedNode = UiDriver.Node(main.gatewayNode(gw).Nodes, type, obj);
            // Single fails the test if the panel holds no control or more than one, and the cast
            // fails if the page is of a type other than T.
            return (T)main.PagePanel.Controls.Cast<Control>().Single();
        }

        static T ctl<T>(Control root, string name) where T : Control
        {
            return UiDriver.Find<T>(root, name);
        }

        static void wait(Func<bool> done)
        {
            Assert.True(UiDriver.Pump(done), "the stand-in did not change");
        }

        // ------------------------------------------------------------------ input device page (node 9)

        [Fact]
        public void DevicePageDownloadsWithInstancesAndItsEditsReachTheDevice()
        {
            withMain((d, main, gw) =>
            {
                SimInput sim = stand.Channels[0].Inputs[0];
                DALI103Inputs dev = gw.Channels[0].Cache.Inputs[0];
                DALI103DeviceBasic p = select<DALI103DeviceBasic>(main, gw, L.TYPE_DALI_INPUT_IND, dev);
                // Downloading with instances fills the instance count box and adds one tree child
                // per instance, four for this coupler.
                UiDriver.Click(ctl<Button>(p, "btnDWINT"));
                Assert.Equal("4", ctl<TextBox>(p, "devNoInst").Text);
                Assert.Equal(4, UiDriver.Node(main.gatewayNode(gw).Nodes, L.TYPE_DALI_INPUT_IND, dev).Nodes.Count);
                Assert.True(ctl<CheckBox>(p, "dlGP0").Checked);

                // Ticking group 5 while group 0 is already set gives the bit mask 0x01 | 0x20 =
                // 0x21 on the device.
                ctl<CheckBox>(p, "dlGP5").Checked = true;
                wait(() => sim.Groups == 0x21);
                // The operating mode text is decimal, so "128" is written as 0x80.
                ctl<TextBox>(p, "DevOpMode").Text = "128";
                wait(() => sim.OperatingMode == 0x80);
                ctl<CheckBox>(p, "dCapPwrNotice").Checked = true;
                wait(() => sim.PowerCycleNotification);

                UiDriver.Click(ctl<Button>(p, "btnMTOn"));
                Assert.True(sim.IsQuiescent(DateTime.Now));
                UiDriver.Click(ctl<Button>(p, "btMTOff"));
                Assert.False(sim.IsQuiescent(DateTime.Now));
            });
        }
            [Fact]
        public void DevicePageGroupAndStatusIconsAndApplicationControllerButtons()
        {
            withMain((d, main, gw) =>
            {
                SimInput sim = stand.Channels[0].Inputs[1];
                DALI103Inputs dev = gw.Channels[0].Cache.Inputs[1];
                DALI103DeviceBasic p = select<DALI103DeviceBasic>(main, gw, L.TYPE_DALI_INPUT_IND, dev);
                // Application controller buttons write at once, so the state is checked without
                // waiting.
                UiDriver.Click(ctl<Button>(p, "btnAppOff"));
                Assert.False(sim.ApplicationControllerEnabled);
                UiDriver.Click(ctl<Button>(p, "btnAppOn"));
                Assert.True(sim.ApplicationControllerEnabled);

                sim.Groups = 0x102;
                UiDriver.Click(ctl<Label>(p, "label3"));
                Assert.True(ctl<CheckBox>(p, "dlGP8").Checked);
                // Setting cached group 3 and clicking label4 writes the whole mask: 0x102 | 0x08 =
                // 0x10A.
                dev.Groups[3] = true;
                UiDriver.Click(ctl<Label>(p, "label4"));
                Assert.Equal(0x10Au, sim.Groups);

                // label2 reads the status into the status boxes; label1 then writes the edited
                // cached status back to the device.
                UiDriver.Click(ctl<Label>(p, "label2"));
                Assert.True(ctl<CheckBox>(p, "dlsSup105").Checked);
                Assert.True(ctl<CheckBox>(p, "dlsAppOn").Checked);
                dev.Status.ApplicationActive = false;
                dev.Status.QuiescentModeOn = true;
                UiDriver.Click(ctl<Label>(p, "label1"));
                Assert.False(sim.ApplicationControllerEnabled);
                Assert.True(sim.IsQuiescent(DateTime.Now));
            });
        }

        [Fact]
        public void DeviceUploadsWriteTheDeviceAndItsInstancesAndDownloadWithMemoryReadsTheBanks()
        {
            withMain((d, main, gw) =>
            {
                SimInput sim = stand.Channels[0].Inputs[1];
                DALI103Inputs dev = gw.Channels[0].Cache.Inputs[1];
                DALI103DeviceBasic p = select<DALI103DeviceBasic>(main, gw, L.TYPE_DALI_INPUT_IND, dev);
                // Downloading with memory reads the multi-sensor's three instances and at least
                // one memory bank.
                UiDriver.Click(ctl<Button>(p, "btnDWMM"));
                Assert.Equal(3, dev.Instances.Count);
                Assert.NotEmpty(dev.Banks);

                dev.OperationMode = 0x80;
                // btnUPL writes the device attributes, btnUPLIN also writes the instances, and
                // btnUPADV does the advanced upload; each is checked with its own report timer
                // value, so a missed write would show.
                UiDriver.Click(ctl<Button>(p, "btnUPL"));
                Assert.Equal(0x80, sim.OperatingMode);
                dev.Instances[1].LightReportTimer = 40;
                UiDriver.Click(ctl<Button>(p, "btnUPLIN"));
                Assert.Equal(40, sim.Instances[1].Vars["ReportTimer"]);
                dev.Instances[1].LightReportTimer = 41;
                UiDriver.Click(ctl<Button>(p, "btnUPADV"));
                Assert.Equal(41, sim.Instances[1].Vars["ReportTimer"]);
            });
        }

        [Fact]
        public void DeviceFeedbackControlsFollowTheCapabilityAndWriteTheDevice()
        {
            withMain((d, main, gw) =>
            {
                SimFeedback fb = stand.Channels[0].Inputs[0].Feedback;
                fb.Capability = 0x29;
                DALI103DeviceBasic p = select<DALI103DeviceBasic>(main, gw, L.TYPE_DALI_INPUT_IND, gw.Channels[0].Cache.Inputs[0]);
                UiDriver.Click(ctl<Button>(p, "btnDWN"));
                FeedbackActionControls f = ctl<FeedbackActionControls>(p, "ignoreFeedbackCtrla");
                // label22 is the feedback control's read icon, which applies the capability to the
                // combo boxes.
                UiDriver.Click(ctl<Label>(f, "label22"));
                Assert.True(ctl<ComboBox>(f, "FBACavolume").Enabled);
                Assert.False(ctl<ComboBox>(f, "FBACapitch").Enabled);
                // The volume index goes out as the volume value, 50 here.
                ctl<ComboBox>(f, "FBACavolume").SelectedIndex = 50;
                wait(() => fb.Volume == 50);
                UiDriver.Click(ctl<Button>(f, "btnACT"));
                Assert.True(fb.Active);
            });
        }

        // ------------------------------------------------------------------ instance page (node 10)

        /// <summary>The instance page of instance n of input device dev, its device read with instances first.</summary>
        static DALI103InstanceBasic instancePage(ConfiguratorMainForm main, MivanorGateway gw, int dev, int n)
        {
            // The device is downloaded with its instances first; without that, d.Instances has no
            // entry n and there is no instance node to select.
            DALI103Inputs d = gw.Channels[0].Cache.Inputs[dev];
            UiDriver.Click(ctl<Button>(select<DALI103DeviceBasic>(main, gw, L.TYPE_DALI_INPUT_IND, d), "btnDWINT"));
            return select<DALI103InstanceBasic>(main, gw, L.TYPE_DALI_INSTANCE_IND, d.Instances[n]);
        }

        [Fact]
        public void InstancePageDownloadsAndItsEditsReachTheInstance()
        {
            withMain((d, main, gw) =>
            {
                // A stored short timer of 30 shows as 600 on the page, so the field is 20 times
                // the stored value, and typing 700 writes 35.
                SimInstance sim = stand.Channels[0].Inputs[0].Instances[1];
                sim.Vars["ShortTimer"] = 30;
                DALI103InstanceBasic p = instancePage(main, gw, 0, 1);
                UiDriver.Click(ctl<Button>(p, "btnDWN"));
                Assert.Equal("600", ctl<TextBox>(p, "BTNshortTimer").Text);
                Assert.Equal("0", ctl<ComboBox>(p, "InstGroup0").Text);

                ctl<TextBox>(p, "BTNshortTimer").Text = "700";
                wait(() => sim.Vars["ShortTimer"] == 35);
                // Group index 7 is written as group 7, while priority index 1 is written as event
                // priority 3.
                ctl<ComboBox>(p, "InstGroup1").SelectedIndex = 7;
                wait(() => sim.Group1 == 7);
                ctl<ComboBox>(p, "instPrio").SelectedIndex = 1;
                wait(() => sim.EventPriority == 3);

                // The disable and enable buttons write at once.
                UiDriver.Click(ctl<Button>(p, "btnDSB"));
                Assert.False(sim.Enabled);
                UiDriver.Click(ctl<Button>(p, "btnENB"));
                Assert.True(sim.Enabled);

                FeedbackActionControls f = ctl<FeedbackActionControls>(p, "ignoreFeedbackCtrla");
                ctl<ComboBox>(f, "FBACbright").SelectedIndex = 100;
                wait(() => sim.Feedback.ActiveBrightness == 100);
                Assert.Equal(254, stand.Channels[0].Inputs[0].Instances[0].Feedback.ActiveBrightness);
            });
        }

        [Fact]
        public void InstanceTimerBelowItsMinimumIsRaisedAndAnEmptyFieldShowsTheStoredValueAgain()
        {
            withMain((d, main, gw) =>
            {
                SimInstance sim = stand.Channels[0].Inputs[0].Instances[0];
                DALI103InstanceBasic p = instancePage(main, gw, 0, 0);
                UiDriver.Click(ctl<Button>(p, "btnDWN"));
                TextBox t = ctl<TextBox>(p, "BTNshortTimer");
                // At the 20-to-1 scale, 100 would give 5, but the device receives 10, so the page
                // raises the entry to its minimum; 10 shows as 200.
                t.Text = "100";
                wait(() => sim.Vars["ShortTimer"] == 10);
                // Clearing the field writes nothing; label37 reads the instance again and refills
                // the stored 200.
                t.Text = "";
                UiDriver.Click(ctl<Label>(p, "label37"));
                Assert.Equal("200", t.Text);
            });
        }

        [Fact]
        public void InstancePageLoadsTheValueAndCancelsTheOccupancyHoldTimer()
        {
            withMain((d, main, gw) =>
            {
                SimInstance occ = stand.Channels[0].Inputs[1].Instances[0];
                // 0xAA is loaded into the occupancy instance; the value box shows it in decimal
                // and hex, 170 and 0xAA, and the label gives its meaning as text.
                occ.InputValue = 0xAA;
                DALI103InstanceBasic p = instancePage(main, gw, 1, 0);
                UiDriver.Click(ctl<Button>(p, "btnLDVL"));
                Assert.Equal("170, 0xAA", ctl<TextBox>(p, "InstValue").Text);
                Assert.Equal("Occupied, No Movement", ctl<Label>(p, "disValue").Text);
                UiDriver.Click(ctl<Button>(p, "btnCANOHT"));
                Assert.Equal(0UL, occ.InputValue);
            });
        }

        [Fact]
        public void InstanceUploadWritesThePageValuesAndUploadWithAdvanceDoesTheBasicPart()
        {
            withMain((d, main, gw) =>
            {
                SimInstance lux = stand.Channels[0].Inputs[1].Instances[1];
                DALI103InstanceBasic p = instancePage(main, gw, 1, 1);
                DALI103InputInstance inst = gw.Channels[0].Cache.Inputs[1].Instances[1];
                // The cached instance is edited directly; btnUPL and btnUPLADV each write it, with
                // a different timer value so that the second write can be seen.
                inst.LightReportTimer = 45;
                UiDriver.Click(ctl<Button>(p, "btnUPL"));
                Assert.Equal(45, lux.Vars["ReportTimer"]);
                inst.LightReportTimer = 50;
                UiDriver.Click(ctl<Button>(p, "btnUPLADV"));
                Assert.Equal(50, lux.Vars["ReportTimer"]);
                // Both uploads ask for confirmation first; the last two recorded messages are
                // their confirmation texts, in order.
                Assert.Equal(new[] { "Are you sure to upload this instance's attributes? Select Yes to continue.",
                    "Are you sure to upload this instance's all parameters? Select Yes to continue." }, d.Messages.Skip(d.Messages.Count - 2));
            });
        }
            [Fact]
        public void InstanceIconsReadAndWriteTheSensorSettings()
        {
            withMain((d, main, gw) =>
            {
                SimInput sim = stand.Channels[0].Inputs[1];
                // A hold timer of 12 reads back through label31 as "120", ten times the stored
                // value.
                sim.Instances[0].Vars["HoldTimer"] = 12;
                DALI103InstanceBasic p = instancePage(main, gw, 1, 0);
                DALI103InputInstance occ = gw.Channels[0].Cache.Inputs[1].Instances[0];
                UiDriver.Click(ctl<Label>(p, "label31"));
                Assert.Equal("120", ctl<TextBox>(p, "OCPholdTimer").Text);
                occ.OccupancyReportTimer = 33;
                UiDriver.Click(ctl<Label>(p, "label29"));
                Assert.Equal(33, sim.Instances[0].Vars["ReportTimer"]);

                sim.Instances[1].Vars["Hysteresis"] = 7;
                // Selecting another instance node replaces the page, so p is fetched again before
                // controls are looked up.
                p = select<DALI103InstanceBasic>(main, gw, L.TYPE_DALI_INSTANCE_IND, gw.Channels[0].Cache.Inputs[1].Instances[1]);
                UiDriver.Click(ctl<Label>(p, "label60"));
                Assert.Equal("7", ctl<TextBox>(p, "LTHhyteresis").Text);

                DALI103InputInstance temp = gw.Channels[0].Cache.Inputs[1].Instances[2];
                sim.Instances[2].Vars["AlarmReportTimer"] = 44;
                p = select<DALI103InstanceBasic>(main, gw, L.TYPE_DALI_INSTANCE_IND, temp);
                UiDriver.Click(ctl<Label>(p, "label66"));
                UiDriver.Click(ctl<Label>(p, "label64"));
                Assert.Equal(44, temp.GeneralAlarmReportTimer);
                Assert.Equal(300u, temp.GeneralAlarm0);
                // 280 is 0x118 and is written as three bytes, most significant first, at offset 3
                // of the general variables: 00 01 18.
                temp.GeneralAlarm0 = 280;
                UiDriver.Click(ctl<Label>(p, "label63"));
                Assert.Equal(new byte[] { 0x00, 0x01, 0x18 }, sim.Instances[2].GeneralVariables.Skip(3).Take(3));
            });
        }

        [Fact]
        public void SelectInstancesDialogHandsBackTheTickedInstances()
        {
            withMain((d, main, gw) =>
            {
                DALI103Inputs dev = gw.Channels[0].Cache.Inputs[0];
                instancePage(main, gw, 0, 0);
                // The handler runs when the select-instances dialog opens: it expects the
                // coupler's four instances under the first node, ticks the third, and queues the
                // close click so that the modal dialog can return.
                d.On<DALI103SelectInstances>(f =>
                {
                    TreeView list = ctl<TreeView>(f, "agList");
                    Assert.Equal(4, list.Nodes[0].Nodes.Count);
                    list.Nodes[0].Nodes[2].Checked = true;
                    UiDriver.ClickLater(ctl<Button>(f, "btnCLDATA"));
                    return true;
                });
                // Selected holds only the ticked instance, which is the same object as the
                // device's instance 2.
                Assert.Same(dev.Instances[2], DALI103SelectInstances.showDialog(dev, dev.Instances).Selected.Single());
            });
        }

        [Fact]
        public void InstancePageOfAnAbsoluteInputReadsAndWritesItsTimers()
        {
            // The absolute instance is added before withMain so that the input list load and the
            // device download see it as instance 3, after the sensor's three instances.
            SimInstance abs = stand.Channels[0].Inputs[1].AddInstance(2);
            withMain((d, main, gw) =>
            {
                DALI103InstanceBasic p = instancePage(main, gw, 1, 3);
                UiDriver.Click(ctl<Label>(p, "label57"));
                // label57 reads the timers; typing 250 in the dead time field writes 5, a 50-to-1
                // scale.
                Assert.Equal("100", ctl<TextBox>(p, "ABSdeadTimer").Text);
                Assert.Equal("30", ctl<TextBox>(p, "ABSreportTimer").Text);
                ctl<TextBox>(p, "ABSdeadTimer").Text = "250";
                wait(() => abs.Vars["DeadtimeTimer"] == 5);
                gw.Channels[0].Cache.Inputs[1].Instances[3].AbsoluteReportTimer = 45;
                UiDriver.Click(ctl<Label>(p, "label55"));
                Assert.Equal(45, abs.Vars["ReportTimer"]);
            });
        }

        // ------------------------------------------------------------------ input list: group editing of instances (node 4)

        [Fact]
        public void GroupPageWritesATimerToEveryPushButtonOfTheGroupOnTheChannel()
        {
            withMain((d, main, gw) =>
            {
                // Selecting channel A's input list shows the group host page; its load-all button
                // is still there next to the instance group page.
                DALI103DeviceGroupBasic host = select<DALI103DeviceGroupBasic>(main, gw, L.TYPE_DALI_INPUT_LIST, gw.Channels[0]);
                Assert.NotNull(ctl<Button>(host, "btnIALLST"));
                DALI103IstanceGroupBasic p = host.InstancePage;
                // selDGrp index 2 makes the channel's first input group the target device, and
                // instTarget index 1 then picks the push button instances.
                ctl<ComboBox>(p, "selDGrp").SelectedIndex = 2;
                Assert.Same(gw.Channels[0].Cache.InputGroups[0], host.TargetDevice);
                ctl<ComboBox>(p, "instTarget").SelectedIndex = 1;
                // "400" is written as 20 to every instance of input 0 on channel A, while channel
                // B's instance keeps its 25.
                ctl<TextBox>(p, "BTNshortTimer").Text = "400";
                wait(() => stand.Channels[0].Inputs[0].Instances.All(i => i.Vars["ShortTimer"] == 20));
                Assert.Equal(25, stand.Channels[1].Inputs[0].Instances[0].Vars["ShortTimer"]);

                // With event filter 0x01 on every instance, label35 reads it back as released
                // ticked and pressed clear.
                foreach (SimInstance i in stand.Channels[0].Inputs[0].Instances) i.EventFilter = 0x01;
                UiDriver.Click(ctl<Label>(p, "label35"));
                Assert.True(ctl<CheckBox>(p, "BTNreleased").Checked);
                Assert.False(ctl<CheckBox>(p, "BTNpressed").Checked);
            });
        }
            [Fact]
        public void GroupPageOfAllChannelsDisablesAndEnablesEveryInstance()
        {
            withMain((d, main, gw) =>
            {
                // The input list node that has no DALI object is the all-channels node, and its
                // page shows "All" as the channel.
                TreeNode all = main.gatewayNode(gw).Nodes.Cast<TreeNode>().Single(n => ((L)n.Tag).TreeNodeType == L.TYPE_DALI_INPUT_LIST);
                Assert.Null(((L)all.Tag).daliObject);
                main.GatewayTree.SelectedNode = all;
                DALI103IstanceGroupBasic p = ((DALI103DeviceGroupBasic)main.PagePanel.Controls[0]).InstancePage;
                Assert.Equal("All", ctl<TextBox>(p, "dlChannel").Text);
                // Target index 7 with disable writes every instance of every addressed input on
                // every channel; enable is then checked across all instances.
                ctl<ComboBox>(p, "instTarget").SelectedIndex = 7;
                UiDriver.Click(ctl<Button>(p, "btnDSB"));
                Assert.All(stand.Channels.SelectMany(b => b.Inputs).Where(i => i.ShortAddress >= 0).SelectMany(i => i.Instances), i => Assert.False(i.Enabled));
                UiDriver.Click(ctl<Button>(p, "btnENB"));
                Assert.All(stand.Channels.SelectMany(b => b.Inputs).SelectMany(i => i.Instances), i => Assert.True(i.Enabled));
            });
        }
            [Fact]
        public void GroupUploadIconAsksTwiceThenWritesEveryInstanceOfTheTargetType()
        {
            withMain((d, main, gw) =>
            {
                DALI103IstanceGroupBasic p = select<DALI103DeviceGroupBasic>(main, gw, L.TYPE_DALI_INPUT_LIST, gw.Channels[0]).InstancePage;
                ctl<ComboBox>(p, "instTarget").SelectedIndex = 1;
                ((DALI103InputInstance)UiDriver.Field(p, "actInstance")).PushButtonRepeatTimer = 9;
                // label36 asks two GROUP ACTION questions before writing; the repeat timer of 9
                // set on the page's actInstance goes to every type 1 instance of addressed inputs
                // on channel A only, so channel B keeps 8.
                UiDriver.Click(ctl<Label>(p, "label36"));
                Assert.Equal(2, d.Messages.Count(m => m.StartsWith("GROUP ACTION")));
                Assert.All(stand.Channels[0].Inputs.Where(i => i.ShortAddress >= 0).SelectMany(i => i.Instances).Where(i => i.Type == 1),
                    i => Assert.Equal(9, i.Vars["RepeatTimer"]));
                Assert.Equal(8, stand.Channels[1].Inputs[0].Instances[0].Vars["RepeatTimer"]);
            });
        }

        // ------------------------------------------------------------------ rules

        [Fact]
        public void FeedbackWritesToAnInstanceTypeOrAllInstancesUseTheFeatureAddresses()
        {
            withMain((d, main, gw) =>
            {
                SimInput sim = stand.Channels[0].Inputs[0];
                // A free-standing instance of input 0 is the write target;
                // sequenceAsInstanceType(1) and sequenceAsAllInstance switch its addressing
                // between one instance type and all instances.
                DALI103InputInstance target = new DALI103InputInstance(gw.Channels[0].Cache.Inputs[0], 0);
                target.sequenceAsInstanceType(1);
                target.Feedback.ActiveBrightness = 90;
                // The number passed picks which feedback field is written; an active brightness of
                // 90 reaches every instance of the coupler.
                FeedbackActionControls.BackendUpdateRoutine(target, 70002);
                Assert.All(sim.Instances, i => Assert.Equal(90, i.Feedback.ActiveBrightness));
                target.sequenceAsAllInstance();
                target.Feedback.InactiveBrightness = 70;
                FeedbackActionControls.BackendUpdateRoutine(target, 70006);
                Assert.All(sim.Instances, i => Assert.Equal(70, i.Feedback.InactiveBrightness));
                // The all-instances write leaves the device-level feedback at its own value, 20.
                Assert.Equal(20, sim.Feedback.InactiveBrightness);
            });
        }

        [Fact]
        public void EventFilterBitsGoOutAsOneByteForButtonsAndAsTheLongFilterForGeneralSensors()
        {
            withMain((d, main, gw) =>
            {
                SimInstance button = stand.Channels[0].Inputs[0].Instances[0];
                SimInstance general = stand.Channels[0].Inputs[1].Instances[2];
                // With 0x01 already set, ticking the stuck box adds bit 7: 0x01 | 0x80 = 0x81, so
                // the button's one-byte filter keeps its other bits.
                button.EventFilter = 0x01;
                DALI103InstanceBasic p = instancePage(main, gw, 0, 0);
                UiDriver.Click(ctl<Button>(p, "btnDWN"));
                ctl<CheckBox>(p, "BTNstuck").Checked = true;
                wait(() => button.EventFilter == 0x81);
                general.EventFilter = 0;
                p = instancePage(main, gw, 1, 2);
                UiDriver.Click(ctl<Button>(p, "btnDWN"));
                // For the general sensor, GSBit3 sets bit 3, 0x08, in its long filter, starting
                // from zero.
                ctl<CheckBox>(p, "GSBit3").Checked = true;
                wait(() => general.EventFilter == 0x08);
            });
        }

        [Fact]
        public void DimmerPanelLevelChangeKeepsTheStoredFeedbackColours()
        {
            withMain((d, main, gw) =>
            {
                // The panel edits the first user input control of a new region; setAccessDevice
                // binds the panel to the gateway and that region.
                UICnfRegion hall = new UICnfRegion();
                SGSE_UI_Option_Dimmer panel = new SGSE_UI_Option_Dimmer();
                panel.setAccessDevice(gw, hall);
                // The colour icon is clicked before the level change; the expected feedback
                // strings show the second entry with level 200 while the stored colour parts stay.
                UiDriver.Click(ctl<Label>(panel, "FBAC1green2"));
                ctl<ComboBox>(panel, "fbOnLv1").SelectedIndex = 200;
                Assert.Equal(new[] { "254.3.0.0", "200.0.2.3", "254.3.3.0" }, hall.UserInputControls[0].Feedbacks);
            });
        }

        [Fact]
        public void DimmerPanelStoresAColourTemperatureInTheUnitShown()
        {
            withMain((d, main, gw) =>
            {
                UICnfRegion hall = new UICnfRegion();
                SGSE_UI_Option_Dimmer panel = new SGSE_UI_Option_Dimmer();
                // The static mireds setting is restored in finally, so other tests see it off even
                // if an assertion fails.
                CommonAttributes.DALI_DisplayInMireds = true;
                try
                {
                    panel.setAccessDevice(gw, hall);
                    // With mireds shown, the minimum reads 370, and typing 400 stores "400M".
                    Assert.Equal("370", ctl<TextBox>(panel, "cctMin").Text);
                    ctl<TextBox>(panel, "cctMin").Text = "400";
                }
                finally
                {
                    CommonAttributes.DALI_DisplayInMireds = false;
                }
                Assert.Equal("400M", hall.UserInputControls[0].ControlAdditionParameters[6]);
                // With mireds off again, 3000 is taken as kelvin and stored as "3000K" in the same
                // parameter slot, index 6.
                ctl<TextBox>(panel, "cctMin").Text = "3000";
                Assert.Equal("3000K", hall.UserInputControls[0].ControlAdditionParameters[6]);
            });
        }
    }
}
