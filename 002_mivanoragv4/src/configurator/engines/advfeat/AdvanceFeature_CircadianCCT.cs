using mivanor.agv4.configurator.engines.UICtrl;
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.config;
using mivanor.agv4.dali.objs;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace mivanor.agv4.configurator.engines.advfeat {
    /// <summary>
    /// Editor of circadian lighting: the regions follow the day's colour temperature between
    /// sunrise and sunset (SunriseSunsetTime, minutes of the day), from the warm to the cool
    /// level (ControlAdditionParameters [0], [1]). Push buttons (InputInstance, each paired with a
    /// ControlCommand) switch it with the chosen behaviour and show Feedbacks [0] (inactive) and
    /// [1] (active).
    /// </summary>
    public class AdvanceFeature_CircadianCCT : UserControl, LanguagChangable, InputInstanceSelectFilter {
        /// <summary>
        /// The combo items are added in this order, so a combo index is also an index into this
        /// array.
        /// </summary>
        private static readonly UICnfUserInputControls.InputBehaviours[] behaviours = {
            UICnfUserInputControls.InputBehaviours.PressDown, UICnfUserInputControls.InputBehaviours.ShortClick,
            UICnfUserInputControls.InputBehaviours.DoubleClick, UICnfUserInputControls.InputBehaviours.LongPress };
        /// <summary>
        /// Set while updateDALIText fills the controls, so the change events it raises do not write
        /// back into selCtrl.
        /// </summary>
        private bool stopHandleEvents;
        private MivanorGateway gateway = null;
        private UICnfAdvCtrl_CircadianLighting selCtrl = null;
        private Panel panel1;
        private AGCheckBox ckRunGW;
        private TextBox tbSunrise, tbSunset, tbWarm, tbCool;
        private ComboBox cbBehaviour;
        private ListBox lbInputs;
        private Button btnSelInps;
        private CheckedListBox ctrlRegions;
        private SGSE_UI_FeedbackColorPanel fbInactive, fbActive;

        public AdvanceFeature_CircadianCCT() {
            panel1 = new Panel { Dock = DockStyle.Fill, AutoScroll = true, Name = "panel1" };
            ckRunGW = AdvanceFeatureLayout.addCheck(panel1, "ckRunGW", "Run in the gateway", 0, onChanged);
            tbSunrise = AdvanceFeatureLayout.addText(panel1, "tbSunrise", "Sunrise (hh:mm)", 1, onChanged);
            tbSunset = AdvanceFeatureLayout.addText(panel1, "tbSunset", "Sunset (hh:mm)", 2, onChanged);
            tbWarm = AdvanceFeatureLayout.addText(panel1, "tbWarm", "Warm colour temperature (K/M)", 3, onChanged);
            tbCool = AdvanceFeatureLayout.addText(panel1, "tbCool", "Cool colour temperature (K/M)", 4, onChanged);
            panel1.Controls.Add(new Label { Name = "lbBehaviour", Text = "Button behaviour", Location = new Point(10, 14 + 5 * AdvanceFeatureLayout.RowHeight), Size = new Size(220, 20) });
            cbBehaviour = new ComboBox { Name = "cbBehaviour", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(240, 10 + 5 * AdvanceFeatureLayout.RowHeight), Size = new Size(160, 24) };
            foreach (var b in behaviours) cbBehaviour.Items.Add(UICnfUserInputControls.getInputBehaviourName(b));
            cbBehaviour.SelectedIndexChanged += onChanged;
            panel1.Controls.Add(cbBehaviour);
            btnSelInps = new Button { Name = "btnSelInps", Text = "Select Inputs", Location = new Point(10, 10 + 6 * AdvanceFeatureLayout.RowHeight), Size = new Size(200, 28) };
            btnSelInps.Click += btnSelInps_Click;
            panel1.Controls.Add(btnSelInps);
            lbInputs = new ListBox { Name = "lbInputs", Location = new Point(240, 10 + 6 * AdvanceFeatureLayout.RowHeight), Size = new Size(220, 80) };
            panel1.Controls.Add(lbInputs);
            ctrlRegions = AdvanceFeatureLayout.addRegions(panel1, 9, onRegionCheck);
            fbInactive = new SGSE_UI_FeedbackColorPanel { Name = "fbInactive", Location = new Point(10, 10 + 14 * AdvanceFeatureLayout.RowHeight) };
            fbActive = new SGSE_UI_FeedbackColorPanel { Name = "fbActive", Location = new Point(10, 100 + 14 * AdvanceFeatureLayout.RowHeight) };
            // Feedbacks [0] and [1] always exist here, because changeWorkingObject pads the list
            // to two entries.
            fbInactive.ParameterChanged += p => { if (!stopHandleEvents && selCtrl != null) selCtrl.Feedbacks[0] = p; };
            fbActive.ParameterChanged += p => { if (!stopHandleEvents && selCtrl != null) selCtrl.Feedbacks[1] = p; };
            panel1.Controls.Add(fbInactive);
            panel1.Controls.Add(fbActive);
            Controls.Add(panel1);
            changeLanguageTextAtPost();
        }

        /// <summary>
        /// Pads each list to two entries and keeps any existing ones. The defaults are sunrise 360
        /// (06:00), sunset 1080 (18:00), two feedback strings, "2700K" and "6500K". Later code
        /// indexes [0] and [1] without checking.
        /// </summary>
        public void changeWorkingObject(MivanorGateway daligateway, UICnfAdvCtrl_CircadianLighting ctrl) {
            gateway = daligateway;
            selCtrl = ctrl;
            while (selCtrl.SunriseSunsetTime.Count < 2) selCtrl.SunriseSunsetTime.Add(selCtrl.SunriseSunsetTime.Count == 0 ? 6 * 60 : 18 * 60);
            while (selCtrl.Feedbacks.Count < 2) selCtrl.Feedbacks.Add(selCtrl.Feedbacks.Count == 0 ? "254.3.0.0" : "254.0.0.3");
            while (selCtrl.ControlAdditionParameters.Count < 2) selCtrl.ControlAdditionParameters.Add(selCtrl.ControlAdditionParameters.Count == 0 ? "2700K" : "6500K");
            updateDALIText();
        }

        public void updateDALIText() {
            if (selCtrl == null) return;
            stopHandleEvents = true;
            try {
                ckRunGW.Checked = selCtrl.RunInGateway;
                // Minutes of the day become "hh:mm": 390 gives "06:30".
                tbSunrise.Text = (selCtrl.SunriseSunsetTime[0] / 60).ToString("00") + ":" + (selCtrl.SunriseSunsetTime[0] % 60).ToString("00");
                tbSunset.Text = (selCtrl.SunriseSunsetTime[1] / 60).ToString("00") + ":" + (selCtrl.SunriseSunsetTime[1] % 60).ToString("00");
                tbWarm.Text = selCtrl.ControlAdditionParameters[0];
                tbCool.Text = selCtrl.ControlAdditionParameters[1];
                // A stored behaviour that is not in the array gives -1, so the combo shows the
                // first entry. That entry is written back only on the next change.
                cbBehaviour.SelectedIndex = Math.Max(0, Array.IndexOf(behaviours, selCtrl.InputBehaviour));
                lbInputs.Items.Clear();
                for (int i = 0; i < selCtrl.InputInstance.Count; i++) {
                    DALI103InputInstance inst = selCtrl.InputInstance[i];
                    // InputInstance and ControlCommand are parallel lists, read by the same index.
                    // The channel becomes a letter: channel 1, address 5 reads "B5 #...".
                    lbInputs.Items.Add((char)('A' + inst.OwnerDevice.ChannelID) + inst.OwnerDevice.ShortAddress.Address.ToString() + " #" + inst.InstanceSequence + " " + inst.DisplayName + " : " + selCtrl.ControlCommand[i]);
                }
                AdvanceFeatureLayout.fillRegions(ctrlRegions, gateway, selCtrl.ControlRegions);
                fbInactive.setConfigurationString(selCtrl.Feedbacks[0]);
                fbActive.setConfigurationString(selCtrl.Feedbacks[1]);
            } finally {
                stopHandleEvents = false;
            }
        }

        /// <summary>
        /// A box whose text does not parse leaves its value unchanged.
        /// </summary>
        private void onChanged(object sender, EventArgs e) {
            if (stopHandleEvents || selCtrl == null) return;
            string s;
            selCtrl.RunInGateway = ckRunGW.Checked;
            // The parsed text is taken as "hh:mm" with a two-digit hour: "07:45" gives 7*60+45 =
            // 465.
            if ((s = AdvanceFeatureLayout.parseTime(tbSunrise.Text)) != null) selCtrl.SunriseSunsetTime[0] = int.Parse(s.Substring(0, 2)) * 60 + int.Parse(s.Substring(3));
            if ((s = AdvanceFeatureLayout.parseTime(tbSunset.Text)) != null) selCtrl.SunriseSunsetTime[1] = int.Parse(s.Substring(0, 2)) * 60 + int.Parse(s.Substring(3));
            if ((s = AdvanceFeatureLayout.parseCCT(tbWarm.Text)) != null) selCtrl.ControlAdditionParameters[0] = s;
            if ((s = AdvanceFeatureLayout.parseCCT(tbCool.Text)) != null) selCtrl.ControlAdditionParameters[1] = s;
            // SelectedIndex is -1 when nothing is chosen, and the behaviour is then kept.
            if (cbBehaviour.SelectedIndex >= 0) selCtrl.InputBehaviour = behaviours[cbBehaviour.SelectedIndex];
        }

        /// <summary>
        /// New inputs are added with a "D254" command each; inputs no longer chosen are removed
        /// with their command.
        /// </summary>
        private void btnSelInps_Click(object sender, EventArgs e) {
            if (selCtrl == null) return;
            // Passing this makes the selector filter devices and instances through
            // isDeviceSupported, isInstanceSupported and isUsedBySelf.
            InputInstanceSelectorForm selector = new InputInstanceSelectorForm(gateway, this, 0);
            selector.ShowDialog();
            if (selector.Cancelled) return;
            foreach (DALI103InputInstance inst in selector.selectedInsts) selCtrl.addInputInstance(inst, true);
            // Runs backwards because each removal shifts the later instances down one place.
            for (int i = selCtrl.InputInstance.Count - 1; i >= 0; i--) {
                if (!selector.selectedInsts.Contains(selCtrl.InputInstance[i])) selCtrl.removeInputInstance(selCtrl.InputInstance[i], true);
            }
            updateDALIText();
        }

        private void onRegionCheck(object sender, ItemCheckEventArgs e) {
            if (stopHandleEvents || selCtrl == null) return;
            AdvanceFeatureLayout.applyRegionCheck(ctrlRegions, e, selCtrl.ControlRegions);
        }

        /// <summary>
        /// Any device can be opened; the filtering is done per instance.
        /// </summary>
        public bool isDeviceSupported(DALI103Inputs dev) {
            return dev != null;
        }

        /// <summary>
        /// True leaves the instance out: other types, and push buttons another control uses.
        /// </summary>
        public bool isInstanceSupported(DALI103InputInstance inst) {
            if (inst.Type != (ushort)DALI103InputInstance.InstanceType.PushButton) return true;
            return gateway.UIConfig.isInstanceUsedByOtherInputControl(selCtrl, inst);
        }

        public bool isUsedBySelf(DALI103InputInstance inst) {
            return selCtrl.InputInstance.Contains(inst);
        }

        public void changeLanguageTextAtPost() {
            ToolDisplayLanguage.roundDisplayTextByName(this, "UIV4AdvCircadian");
        }
    }
}
