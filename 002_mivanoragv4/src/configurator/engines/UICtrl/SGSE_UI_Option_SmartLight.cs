/*
 * Edits one push-button user input control of a region. setAccessDevice binds the gateway and
 * region, finds or creates the control, and then updateDALIText copies its settings into the
 * widgets. Edits go back the other way: each handler writes into selCtrl's behaviour, its
 * InputTiming string, the five-entry ControlAdditionParameters list, the two Feedbacks strings,
 * and the sensor, activate and deactivate instance lists. The stopHandleEvents flag is raised
 * whenever code itself writes to widgets, so the handlers do not echo those writes back into
 * selCtrl. The three Select buttons set filterType and filterAct before opening
 * InputInstanceSelectorForm with this control, which the dialog then queries through
 * isDeviceSupported, isInstanceSupported and isUsedBySelf.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.config;
using mivanor.agv4.dali.objs;
using mivanor.agv4.dali.config.codegen;

namespace mivanor.agv4.configurator.engines.UICtrl
{
    public partial class SGSE_UI_Option_SmartLight : UserControl, LanguagChangable, InputInstanceSelectFilter
    {
        /// <summary>
        /// Group boxes handed to the reorder helper; gbp2_1, the application controller box, is not
        /// among them.
        /// </summary>
        GroupBox[] groupBoxsA;

        GroupBoxReorder gboxReoder;

        /// <summary>
        /// Raised while code fills or rewrites widgets, so that every change handler returns early
        /// instead of writing half-loaded values into selCtrl.
        /// </summary>
        bool stopHandleEvents;
        /// <summary>
        /// Set by the Select button handlers just before the selector dialog opens; the filter
        /// callbacks read these to tell which list is being edited.
        /// </summary>
        DALI103InputInstance.InstanceType filterType;
        /// <summary>
        /// True while picking activate push buttons and false while picking deactivate ones;
        /// button2_Click leaves it unchanged because the light sensor branches never read it.
        /// </summary>
        bool filterAct;

        MivanorGateway gateway;
        UICnfRegion region;
        /// <summary>
        /// The control being edited; it is null until setAccessDevice runs, and several handlers
        /// and callbacks read it without a null check.
        /// </summary>
        UICnfRegionUserInputControl selCtrl;
        DALI103InputInstance selectedInst;

        public SGSE_UI_Option_SmartLight()
        {
            InitializeComponent();

            // Panel-local naming contract
            fbActive.lb_CAPTION.Name = "lbFDATACT";
            fbInactive.lb_CAPTION.Name = "lbFDATINAC";
            fbActive.lb_CAPTION.Text = "Feedback at activated";
            fbInactive.lb_CAPTION.Text = "Feedback at inactivated";

            changeLanguageTextAtPost();

            // Subscribe to the sub-panel content-change events
            fbActive.ParameterChanged += FbActive_ParameterChanged;
            fbInactive.ParameterChanged += FbInactive_ParameterChanged;

            // Filling the combo boxes below can raise TextChanged and SelectedIndexChanged, so the
            // guard is held until construction ends.
            stopHandleEvents = true;

            GenericFunctions.setupDimmingLevels(occMaxLevel);
            GenericFunctions.setupDimmingLevels(occMinLevel);
            GenericFunctions.setupDimmingLevels(occOffLevel);

            // Item i reads i*20 mS, giving 256 entries from 0mS to 5100mS; for example index 20 is
            // "400mS".
            List<string> tslist = new List<string>();
            for (int i = 0; i < 256; i++)
            {
                tslist.Add((i * 20).ToString() + "mS");
            }
            pbtnShortClick.Items.AddRange(tslist.ToArray());
            tslist.Clear();
            // Double click and long repeat share a shorter list of 101 entries, from 0mS to 2000mS
            // in 20 mS steps.
            for (int i = 0; i < 101; i++)
            {
                tslist.Add((i * 20).ToString() + "mS");
            }
            pbtnDoubClick.Items.AddRange(tslist.ToArray());
            pbtnLongRepeat.Items.AddRange(tslist.ToArray());
            tslist.Clear();
            // Stuck time items are whole seconds, from 0S to 255S.
            for (int i = 0; i < 256; i++)
            {
                tslist.Add(i.ToString() + "S");
            }
            pbtnStuck.Items.AddRange(tslist.ToArray());

            groupBoxsA = new GroupBox[] { gbp2_2, gbp2_4, gbp2_5, gbp2_6, gbp2_7, gbp2_8, gbp2_9 };
            gboxReoder = new GroupBoxReorder(new GroupBox[0], panel1, this.components, lbMxLv, 1);
            gboxReoder.changeGroupBox(groupBoxsA);

            stopHandleEvents = false;
        }

        // ----------------------------------------------------------------
        // Event handlers for the content change events of the sub feedback
        // panels. They simply propagate into the selected input control.
        // ----------------------------------------------------------------
        private void FbInactive_ParameterChanged(string para)
        {
            // Feedbacks[0] holds the inactive colour and Feedbacks[1] the active one;
            // initInputControlObject guarantees both slots exist before these writes.
            if (stopHandleEvents) return;
            selCtrl.Feedbacks[0] = para;
        }

        private void FbActive_ParameterChanged(string para)
        {
            if (stopHandleEvents) return;
            selCtrl.Feedbacks[1] = para;
        }

        // ----------------------------------------------------------------
        // Device access
        // ----------------------------------------------------------------
        public static void initInputControlObject(UICnfRegionUserInputControl ctlObj)
        {
            // The default behavior when a new one is create, it is need a few feedback outputs.
            if (ctlObj.Feedbacks.Count < 2)
            {
                // With fewer than two entries the whole list is replaced, so a single existing
                // entry is discarded rather than kept. The order, inactive first and then active,
                // matches the indexes used everywhere else in this class.
                ctlObj.Feedbacks.Clear();
                ctlObj.Feedbacks.Add("254.3.0.0");    // Inactive
                ctlObj.Feedbacks.Add("254.0.0.3");    // Active
            }
        }
        /// <summary>
        /// Resolves selCtrl. An explicitly passed control wins; otherwise the first PushButton
        /// control in the region is used; if there is none, a new one is created and added to the
        /// region. Its parameter lists are then padded to the expected shape, and workingChannel is
        /// derived.
        /// </summary>
        private void findInputControlObject(UICnfRegionUserInputControl ctrl = null)
        {
            // Find for available control instance
            selCtrl = ctrl;
            if (selCtrl == null)
            {
                for (int i = 0; i < region.UserInputControls.Count; i++)
                {
                    if (region.UserInputControls[i].ControlType == UICnfUserInputControls.ControlTypes.PushButton)
                    {
                        selCtrl = region.UserInputControls[i];
                        break;
                    }
                }
            }
            if (selCtrl == null)
            {
                selCtrl = new UICnfRegionUserInputControl(UICnfUserInputControls.ControlTypes.PushButton);
                selCtrl.ControlRegion = region;
                region.UserInputControls.Add(selCtrl);
            }
            else if (selCtrl.ControlRegion == null)
            {
                selCtrl.ControlRegion = region;
            }

            // Prepare the iocp object parameter and redirect
            if (selCtrl.ControlAdditionParameters.Count < 5)
            {
                // Any list shorter than five entries is reset as a whole. The slot order is the
                // contract that packAdditionalParameters writes and updateDALIText reads.
                selCtrl.ControlAdditionParameters.Clear();
                selCtrl.ControlAdditionParameters.Add("5");     //0 time, timeout for long
                selCtrl.ControlAdditionParameters.Add("254");   //1 max level
                selCtrl.ControlAdditionParameters.Add("100");   //2 min level
                selCtrl.ControlAdditionParameters.Add("0");     //3 Off level
                selCtrl.ControlAdditionParameters.Add("600");   //4 target lux
            }
            initInputControlObject(selCtrl);

            // Find out the working channel
            if (gateway.Channels.Length == 1)
            {
                // A single-channel gateway always uses channel 0. Otherwise the channel comes from
                // the gear of the region's first member, and 0 is used when the region has no
                // members.
                workingChannel = 0;
            }
            else if (selCtrl.ControlRegion.MemberUIs.Count > 0)
            {
                workingChannel = selCtrl.ControlRegion.MemberUIs[0].MemberGear.OwnerChannel.ChannelID;
            }
            else
            {
                workingChannel = 0;
            }
        }

        // ----------------------------------------------------------------
        // Behavior options
        // ----------------------------------------------------------------
        private void tbDown_CheckedChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (selCtrl == null) return;

            // All five behaviour radio buttons share this handler and are told apart by their Tag
            // strings ("Down", "Release", "Click", "Double", "Long") set in the designer.
            string ss = ((Control)sender).Tag.ToString();

            if (ss == "Down") selCtrl.InputBehaviour = UICnfUserInputControls.InputBehaviours.PushDown;
            if (ss == "Release") selCtrl.InputBehaviour = UICnfUserInputControls.InputBehaviours.PushUp;
            if (ss == "Click") selCtrl.InputBehaviour = UICnfUserInputControls.InputBehaviours.ShortPress;
            if (ss == "Double") selCtrl.InputBehaviour = UICnfUserInputControls.InputBehaviours.DoublePress;
            if (ss == "Long") selCtrl.InputBehaviour = UICnfUserInputControls.InputBehaviours.LongPress;
        }

        // string in mS, S or none
        private int parseTimeString(string ss, int defunit, int defVal = -1)
        {
            // Returns the value scaled by its suffix, compared without regard to case: "400mS"
            // gives 400, "30S" gives 30000, and a bare "30" gives 30*defunit. Unparseable text
            // gives defVal. "MS" must be tested before "S" because "MS" also ends in S.
            int or;

            ss = ss.ToUpper();
            if (ss.EndsWith("MS"))
            {
                ss = ss.Substring(0, ss.Length - 2);
                if (int.TryParse(ss, out or)) return or;
                return defVal;
            }
            if (ss.EndsWith("S"))
            {
                ss = ss.Substring(0, ss.Length - 1);
                if (int.TryParse(ss, out or)) return or * 1000;
                return defVal;
            }
            if (int.TryParse(ss, out or)) return or * defunit;
            return defVal;
        }
        private void pbtnShortClick_TextUpdate(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (selCtrl == null) return;

            // The stuck box passes defunit 1000, so a bare number typed there counts as seconds
            // while the other three boxes treat bare numbers as milliseconds.
            int st = parseTimeString(pbtnShortClick.Text, 1, -1);
            int dt = parseTimeString(pbtnDoubClick.Text, 1, -1);
            int lt = parseTimeString(pbtnLongRepeat.Text, 1, -1);
            int lp = parseTimeString(pbtnStuck.Text, 1000, -1);

            //============== [ BTN:100mS,200mS,500mS,60S ]
            string[] ss = selCtrl.InputTiming.Split(new char[] { ';' });

            // Only the first ';' segment of InputTiming is read. A box whose value is unparseable
            // or not positive takes the matching field from the stored string; for example, if the
            // short click box reads "abc" and the stored string is "BTN:100mS,...", then st
            // becomes 100.
            if (ss[0].StartsWith("BTN:"))
            {
                ss = ss[0].Substring(4).Split(new char[] { ',' });
                if (st <= 0 && ss.Length >= 1) st = parseTimeString(ss[0], 1, -1);
                if (dt <= 0 && ss.Length >= 2) dt = parseTimeString(ss[1], 1, -1);
                if (lt <= 0 && ss.Length >= 3) lt = parseTimeString(ss[2], 1, -1);
                if (lp <= 0 && ss.Length >= 4) lp = parseTimeString(ss[3], 1, -1);
            }

            // Values still missing fall back to 400, 400, 1000 and 30000. A chosen "0mS" therefore
            // counts as missing and never ends up stored.
            if (st <= 0) st = 400;     // By default ti is 400
            if (dt <= 0) dt = 400;
            if (lt <= 0) lt = 1000;
            if (lp <= 0) lp = 30 * 1000;

            // Produces a string such as "BTN:400mS,400mS,1000mS,30S". The stuck time is divided by
            // 1000 in integer arithmetic, so 1500 ms is stored as "1S".
            selCtrl.InputTiming = "BTN:" + st.ToString() + "mS,"
                                + dt.ToString() + "mS,"
                                + lt.ToString() + "mS,"
                                + (lp / 1000).ToString() + "S";
        }
        private void pbtnShortClick_Leave(object sender, EventArgs e)
        {
            if (selCtrl == null) return;

            // On leaving a timing box, the boxes are rewritten in their normalised form from the
            // stored string. The guard stops those writes from re-entering
            // pbtnShortClick_TextUpdate, and the finally block clears it even if the update
            // throws.
            stopHandleEvents = true;
            try
            {
                updateButtonOptions();
            }
            finally
            {
                stopHandleEvents = false;
            }
        }
        private void tbLongTime_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (selCtrl == null) return;

            packAdditionalParameters();
        }

        /// <summary>
        /// Entry point that binds the control to data; it must run before any handler can act,
        /// since until then selCtrl is null.
        /// </summary>
        public void setAccessDevice(MivanorGateway daligateway, UICnfRegion acdev, UICnfRegionUserInputControl ctrl = null)
        {
            gateway = daligateway;
            region = acdev;

            try
            {
                stopHandleEvents = true;
                findInputControlObject(ctrl);

                updateDALIText();
            }
            finally
            {
                stopHandleEvents = false;
            }
        }
        private void updateButtonOptions()
        {
            if (selCtrl == null) return;

            string[] ss = selCtrl.InputTiming.Split(new char[] { ';' });

            // The defaults are passed as defVal, so a missing field or one that does not parse
            // keeps its default. The stuck field parses with unit 1, which is correct because
            // stored values carry an "S" suffix: "30S" gives 30000.
            int st = 400;
            int dt = 400;
            int lt = 1000;
            int lp = 30 * 1000;

            if (ss[0].StartsWith("BTN:"))
            {
                ss = ss[0].Substring(4).Split(new char[] { ',' });
                if (ss.Length >= 1) st = parseTimeString(ss[0], 1, st);
                if (ss.Length >= 2) dt = parseTimeString(ss[1], 1, dt);
                if (ss.Length >= 3) lt = parseTimeString(ss[2], 1, lt);
                if (ss.Length >= 4) lp = parseTimeString(ss[3], 1, lp);
            }

            pbtnShortClick.Text = st.ToString() + "mS";
            pbtnDoubClick.Text = dt.ToString() + "mS";
            pbtnLongRepeat.Text = lt.ToString() + "mS";
            pbtnStuck.Text = (lp / 1000).ToString() + "S";
        }

        private void appCtrl_CheckedChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (selCtrl == null) return;

            // The input lists are rebuilt only on a real change of the flag, because the selector
            // filter in isDeviceSupported depends on it.
            if (selCtrl.UseApplicationController != appCtrl.Checked)
            {
                selCtrl.UseApplicationController = appCtrl.Checked;
                renewInputInstanceList();
            }
        }
        private void button3_Click(object sender, EventArgs e)
        {
            // The filter fields must be set before the dialog opens, because the dialog calls back
            // into this object's isInstanceSupported and isUsedBySelf.
            filterType = DALI103InputInstance.InstanceType.PushButton;
            filterAct = true;

            InputInstanceSelectorForm selector = new InputInstanceSelectorForm(gateway, this, 0);
            selector.ShowDialog();
            if (selector.Cancelled == false)
            {
                // The activate list is replaced outright with the dialog's selection; this records
                // whether it was empty beforehand.
                bool empty = selCtrl.ActivateInstance.Count() == 0;

                selCtrl.ActivateInstance.Clear();
                selCtrl.ActivateInstance.AddRange(selector.selectedInsts);

                // The feedback colours are seeded only on the first fill of an empty list, using
                // the capabilities of the first chosen instance. Both branches return early, but
                // updateDALIText still rebuilds the tree views.
                if (empty && selCtrl.ActivateInstance.Count > 0)
                {
                    DALI103InputInstance inst = selCtrl.ActivateInstance[0];

                    if (inst.Feedback.isColorSharedColors())
                    {
                        stopHandleEvents = true;

                        // For shared colours, the active panel is set to index 255 and stored
                        // through its own configuration string, while the inactive entry reuses
                        // the active colour triplet at index 0.
                        fbActive.fbOnLv.SelectedIndex = 255;
                        fbInactive.fbOnLv.SelectedIndex = 0;
                        selCtrl.Feedbacks[1] = fbActive.getConfigurationString();
                        selCtrl.Feedbacks[0] = fbInactive.fbOnLv.SelectedIndex.ToString() + "."
                                             + fbActive.ActColor[0].ToString() + "."
                                             + fbActive.ActColor[1].ToString() + "."
                                             + fbActive.ActColor[2].ToString();

                        updateDALIText();
                        stopHandleEvents = false;

                        return;
                    }
                    if (inst.Feedback.isCapableColor())
                    {
                        stopHandleEvents = true;

                        fbActive.fbOnLv.SelectedIndex = 255;
                        fbInactive.fbOnLv.SelectedIndex = 255;
                        selCtrl.Feedbacks[1] = fbActive.fbOnLv.SelectedIndex.ToString() + ".0.2.0";
                        selCtrl.Feedbacks[0] = fbInactive.fbOnLv.SelectedIndex.ToString() + ".2.0.0";

                        updateDALIText();
                        stopHandleEvents = false;
                        return;
                    }
                }

                renewInputInstanceList();
            }
        }
        public bool isSupportedApplicationController(DALI103Inputs dev)
        {
            if (dev == null) return false;
            // A device qualifies only if it has at least Instances.Count + INP_CTRL_BANK banks and
            // the GTIN of its first bank appears in one of the two advanced product lists.
            if (dev.Banks.Count < dev.Instances.Count + CodeGenProductGTINList.INP_CTRL_BANK) return false;

            ulong dgtin = dev.Banks[0].getASGTIN();

            if (CodeGenProductGTINList.AdvanceTouchSwitchGTINS.Contains(dgtin)) return true;
            if (CodeGenProductGTINList.AdvanceButtonGTINS.Contains(dgtin)) return true;

            return false;
        }
        /// <summary>
        /// Mirrors the sensor, activate and deactivate lists into their three tree views. Existing
        /// nodes are reused by position and surplus nodes are removed from the end. Every node is
        /// checked because it represents a member of the list.
        /// </summary>
        private void renewInputInstanceList()
        {
            int k = 0;

            stopHandleEvents = true;

            inpLight.BeginUpdate();
            k = 0;
            for (int i = 0; i < selCtrl.InputInstance.Count; i++)
            {
                DALI103InputInstance inst = selCtrl.InputInstance[i];
                DALI103Inputs dev = inst.OwnerDevice;

                // Label format: channel letter, short address, '.', instance sequence, then the
                // names. For example, channel 1, address 5, instance 2 gives "B5.2 -
                // [dev].[inst]".
                string ss = ((char)('A' + dev.ChannelID)).ToString() +
                            dev.ShortAddress.Address.ToString() + "." +
                            inst.InstanceSequence.ToString() + " - [" +
                            dev.DisplayName + "].[" + inst.DisplayName + "]";

                TreeNode tn = null;
                if (k >= inpLight.Nodes.Count) tn = inpLight.Nodes.Add(ss);
                else tn = inpLight.Nodes[k];

                tn.Tag = inst;
                tn.Text = ss;
                tn.Checked = true;

                k++;
            }
            while (inpLight.Nodes.Count > k) inpLight.Nodes.RemoveAt(k);
            inpLight.EndUpdate();

            impActPB.BeginUpdate();
            k = 0;
            for (int i = 0; i < selCtrl.ActivateInstance.Count; i++)
            {
                DALI103InputInstance inst = selCtrl.ActivateInstance[i];
                DALI103Inputs dev = inst.OwnerDevice;

                string ss = ((char)('A' + dev.ChannelID)).ToString() +
                            dev.ShortAddress.Address.ToString() + "." +
                            inst.InstanceSequence.ToString() + " - [" +
                            dev.DisplayName + "].[" + inst.DisplayName + "]";

                TreeNode tn = null;
                if (k >= impActPB.Nodes.Count) tn = impActPB.Nodes.Add(ss);
                else tn = impActPB.Nodes[k];

                tn.Tag = inst;
                tn.Text = ss;
                tn.Checked = true;

                k++;
            }
            while (impActPB.Nodes.Count > k) impActPB.Nodes.RemoveAt(k);
            impActPB.EndUpdate();

            impDeactPB.BeginUpdate();
            k = 0;
            for (int i = 0; i < selCtrl.DeactivateInstance.Count; i++)
            {
                DALI103InputInstance inst = selCtrl.DeactivateInstance[i];
                DALI103Inputs dev = inst.OwnerDevice;

                string ss = ((char)('A' + dev.ChannelID)).ToString() +
                            dev.ShortAddress.Address.ToString() + "." +
                            inst.InstanceSequence.ToString() + " - [" +
                            dev.DisplayName + "].[" + inst.DisplayName + "]";

                TreeNode tn = null;
                if (k >= impDeactPB.Nodes.Count) tn = impDeactPB.Nodes.Add(ss);
                else tn = impDeactPB.Nodes[k];

                tn.Tag = inst;
                tn.Text = ss;
                tn.Checked = true;

                k++;
            }
            while (impDeactPB.Nodes.Count > k) impDeactPB.Nodes.RemoveAt(k);
            impDeactPB.EndUpdate();

            // The guard is cleared unconditionally, even when the caller had raised it;
            // updateDALIText raises it again after calling this method.
            stopHandleEvents = false;
        }

        // ----------------------------------------------------------------
        // Update user interface
        // ----------------------------------------------------------------
        public void updateDALIText()
        {
            if (selCtrl == null) return;

            this.SuspendLayout();

            appCtrl.Checked = selCtrl.UseApplicationController;
            renewInputInstanceList();

            // General options
            stopHandleEvents = true;
            updateInputInstanceCommand();

            // Behavior options
            if (selCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.PushDown) tbDown.Checked = true;
            if (selCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.PushUp) tbRelease.Checked = true;
            if (selCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.ShortPress) tbClick.Checked = true;
            if (selCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.DoublePress) tbDouble.Checked = true;
            if (selCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.LongPress) tbLong.Checked = true;

            //==== AdvanceTouchSwitch: additional parameters
            string[] ss = selCtrl.ControlAdditionParameters.ToArray();

            // The five parameter slots map to the long-press time box, the max, min and off level
            // indexes, and target lux. A level is applied only when it is a valid item index.
            if (ss.Length >= 1) tbLongTime.Text = ss[0];
            else tbLongTime.Text = "4";

            if (ss.Length >= 2)
            {
                int vv = 0;
                if (!int.TryParse(ss[1], out vv)) vv = 254;
                if (vv < occMaxLevel.Items.Count) occMaxLevel.SelectedIndex = vv;
            }
            if (ss.Length >= 3)
            {
                int vv = 0;
                if (!int.TryParse(ss[2], out vv)) vv = 100;
                if (vv < occMinLevel.Items.Count) occMinLevel.SelectedIndex = vv;
            }
            if (ss.Length >= 4)
            {
                int vv = 0;
                if (!int.TryParse(ss[3], out vv)) vv = 0;
                if (vv < occOffLevel.Items.Count) occOffLevel.SelectedIndex = vv;
            }
            if (ss.Length >= 5)
            {
                int vv = 0;
                // An unparseable lux falls back to 200 here, while a freshly created parameter
                // list starts at 600.
                if (!int.TryParse(ss[4], out vv)) vv = 200;
                occTargetLux.Text = vv.ToString();
            }

            //============== [ Update sub feedback control panels ]
            if (selCtrl.Feedbacks.Count >= 1)   // color at inactivated
                fbInactive.setConfigurationString(selCtrl.Feedbacks[0]);
            if (selCtrl.Feedbacks.Count >= 2)  // color at activated
                fbActive.setConfigurationString(selCtrl.Feedbacks[1]);

            // Timing boxes are filled last, from InputTiming, using the same defaults as the
            // timing editor.
            updateButtonOptions();

            this.ResumeLayout();
        }
        /// <summary>
        /// Rebuilds all five parameter slots from the widgets in slot order. If either text box
        /// does not parse as an integer it returns before clearing, so half-typed input leaves the
        /// stored values as they were.
        /// </summary>
        void packAdditionalParameters()
        {
            int tt = 0;
            int mx = occMaxLevel.SelectedIndex;
            int mi = occMinLevel.SelectedIndex;
            int of = occOffLevel.SelectedIndex;
            int lux = 0;

            if (!int.TryParse(tbLongTime.Text, out tt)) return;
            if (!int.TryParse(occTargetLux.Text, out lux)) return;

            selCtrl.ControlAdditionParameters.Clear();

            selCtrl.ControlAdditionParameters.Add(tt.ToString());
            selCtrl.ControlAdditionParameters.Add(mx.ToString());
            selCtrl.ControlAdditionParameters.Add(mi.ToString());
            selCtrl.ControlAdditionParameters.Add(of.ToString());
            selCtrl.ControlAdditionParameters.Add(lux.ToString());
        }

        private void button4_Click(object sender, EventArgs e)
        {
            filterType = DALI103InputInstance.InstanceType.PushButton;
            // False marks the deactivate list as the one being edited, for the filter callbacks.
            filterAct = false;

            InputInstanceSelectorForm selector = new InputInstanceSelectorForm(gateway, this, 0);
            selector.ShowDialog();
            if (selector.Cancelled == false)
            {
                selCtrl.DeactivateInstance.Clear();
                selCtrl.DeactivateInstance.AddRange(selector.selectedInsts);
                renewInputInstanceList();
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            filterType = DALI103InputInstance.InstanceType.LightSensor;

            // The light sensor selector is opened in mode 1, while both push button selectors use
            // mode 0.
            InputInstanceSelectorForm selector = new InputInstanceSelectorForm(gateway, this, 1);
            selector.ShowDialog();
            if (selector.Cancelled == false)
            {
                selCtrl.InputInstance.Clear();
                selCtrl.InputInstance.AddRange(selector.selectedInsts);

                renewInputInstanceList();
            }
        }

        /// <summary>
        /// Channel index derived in findInputControlObject.
        /// </summary>
        int workingChannel;

        /// <summary>
        /// Shared by the max, min and off level combos; any change repacks every parameter slot.
        /// </summary>
        private void occMaxLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;

            packAdditionalParameters();
        }
        private void occTargetLux_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;

            packAdditionalParameters();
        }

        private void inpLight_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (stopHandleEvents) return;

            object o = e.Node.Tag;
            if (!(o is DALI103InputInstance)) return;

            DALI103InputInstance inst = (DALI103InputInstance)o;
            List<DALI103InputInstance> ll = selCtrl.InputInstance;

            // Keeps the list in step with the tree: checking a node adds its instance if absent,
            // and unchecking removes it.
            if (e.Node.Checked && !ll.Contains(inst)) ll.Add(inst);
            else ll.Remove(inst);
        }

        private void impActPB_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (stopHandleEvents) return;

            object o = e.Node.Tag;
            if (!(o is DALI103InputInstance)) return;

            DALI103InputInstance inst = (DALI103InputInstance)o;
            List<DALI103InputInstance> ll = selCtrl.ActivateInstance;

            if (e.Node.Checked && !ll.Contains(inst)) ll.Add(inst);
            else ll.Remove(inst);
        }

        private void impDeactPB_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (stopHandleEvents) return;

            object o = e.Node.Tag;
            if (!(o is DALI103InputInstance)) return;

            DALI103InputInstance inst = (DALI103InputInstance)o;
            List<DALI103InputInstance> ll = selCtrl.DeactivateInstance;

            if (e.Node.Checked && !ll.Contains(inst)) ll.Add(inst);
            else ll.Remove(inst);
        }

        public void updateInputInstanceCommand()
        {
            if (selCtrl == null) return;
        }

        public void changeLanguageTextAtPost()
        {
            // Reapplies the display language to this control tree under the key
            // "SGSEUIOOccupancyStates".
            ToolDisplayLanguage.roundDisplayTextByName(this, "SGSEUIOOccupancyStates");
        }

        /// <summary>
        /// Called by the selector dialog. Without the application controller every non-null device
        /// is accepted; with it, the same bank-count and GTIN check as
        /// isSupportedApplicationController applies.
        /// </summary>
        public bool isDeviceSupported(DALI103Inputs dev)
        {
            if (dev == null) return false;
            if (selCtrl.UseApplicationController)
            {
                if (dev.Banks.Count < dev.Instances.Count + CodeGenProductGTINList.INP_CTRL_BANK) return false;

                ulong dgtin = dev.Banks[0].getASGTIN();
                if (CodeGenProductGTINList.AdvanceTouchSwitchGTINS.Contains(dgtin)) return true;
                if (CodeGenProductGTINList.AdvanceButtonGTINS.Contains(dgtin)) return true;
                return false;
            }
            return true;
        }

        public bool isInstanceSupported(DALI103InputInstance inst)
        {
            // Instances of any type other than filterType return true. For push buttons the result
            // is membership in the opposite list: the deactivate list while picking activate
            // buttons, and the activate list while picking deactivate buttons.
            if (inst.Type != (ushort)filterType) return true;

            if (filterType == DALI103InputInstance.InstanceType.PushButton)
            {
                if (filterAct) return selCtrl.DeactivateInstance.Contains(inst);
                else return selCtrl.ActivateInstance.Contains(inst);
            }
            else
            {
                // For light sensors the gateway decides, by whether another input control already
                // uses the instance.
                return gateway.UIConfig.isInstanceUsedByOtherInputControl(selCtrl, inst);
            }
        }
        public bool isUsedBySelf(DALI103InputInstance inst)
        {
            // Reports membership in the list currently being edited, as chosen by filterType and
            // filterAct; any other type gives false.
            if (filterType == DALI103InputInstance.InstanceType.LightSensor)
                return selCtrl.InputInstance.Contains(inst);
            else if (filterType == DALI103InputInstance.InstanceType.PushButton)
            {
                if (filterAct) return selCtrl.ActivateInstance.Contains(inst);
                else return selCtrl.DeactivateInstance.Contains(inst);
            }
            return false;
        }
    }
}
