/*
 * Edits the occupancy-sensor input control of one lighting region. setAccessDevice finds or
 * creates that control entry and loads its stored strings into the widgets, and the widget event
 * handlers write each edit back into the same entry. The settings are kept as an eleven-slot
 * string list, a "BTN:" timing string, two feedback strings and four instance lists mirrored in
 * tree views. The shared stopHandleEvents flag is raised while code fills widgets itself, so the
 * change events this causes do not write back. Each Select button sets filterType and filterAct,
 * then opens the instance selector with this control as its filter, so the filter callbacks read
 * those two fields.
 */
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.config;
using mivanor.agv4.dali.config.codegen;
using mivanor.agv4.dali.objs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace mivanor.agv4.configurator.engines.UICtrl
{
    public class SGSE_UI_Option_Occupancy : UserControl, LanguagChangable, InputInstanceSelectFilter
    {
        /// <summary>
        /// While true, every handler that checks this flag returns before touching selCtrl or its
        /// lists. Code sets it around any step that changes widgets programmatically.
        /// </summary>
        private bool stopHandleEvents = false;
        /// <summary>
        /// Set by the Select buttons before the selector dialog opens; isInstanceSupported and
        /// isUsedBySelf use it to tell which instance list is being edited.
        /// </summary>
        private DALI103InputInstance.InstanceType filterType;
        /// <summary>
        /// Only meaningful when filterType is InputInstance: true while choosing activate buttons
        /// (button3_Click), false while choosing deactivate buttons (button4_Click).
        /// </summary>
        private bool filterAct;
        private GroupBoxReorder gboxReoder;
        private GroupBox[] groupBoxsA;
        private MivanorGateway gateway;
        private UICnfRegion region;        
        /// <summary>
        /// The control entry being edited. It stays null until setAccessDevice runs, and most
        /// handlers return early while it is null.
        /// </summary>
        private UICnfRegionUserInputControl selCtrl;
        private DALI103InputInstance selectedInst;
        /// <summary>
        /// Worked out at the end of findInputControlObject: the channel of the region's first
        /// member gear, or 0 for a single-channel gateway or a region with no members.
        /// </summary>
        private int workingChannel = 0;
        private IContainer components = null;
        private Panel panel1;
        private Panel panel2;
        private Button btnDelete;
        private Label label10;
        private TextBox tbLongTime;
        private AGRadioButton tbLong;
        private AGRadioButton tbDouble;
        private AGRadioButton tbClick;
        private AGRadioButton tbRelease;
        private AGRadioButton tbDown;
        private AGCheckBox appCtrl;
        private GroupBox gbp2_8;
        private Label label46;
        private Label label45;
        private Label label44;
        private Label label43;
        private Label label32;
        private Label lbPDSTM;
        private ComboBox pbtnStuck;
        private Label label36;
        private Label lbDCTM;
        private ComboBox pbtnDoubClick;
        private Label lbPDWN3;
        private Label lbRLUP2;
        private Label lbPDWN2;
        private Label label75;
        private Label label76;
        private Label label77;
        private Label label78;
        private Label label81;
        private Label label82;
        private Label label83;
        private Label lbRLUP1;
        private Label label85;
        private Label label86;
        private Label label87;
        private Label label88;
        private Label label89;
        private Label lbLPRTM;
        private Label lbSCCTM;
        private Label label92;
        private Label lbCPD;
        private Label label94;
        private Label label95;
        private ComboBox pbtnShortClick;
        private Label lbPDWN1;
        private ComboBox pbtnLongRepeat;
        private GroupBox gbp2_1;
        private GroupBox gbp2_2;
        private Label lblighSen;
        private Label lbOccp;
        private GroupBox gbp2_7;
        private Label lbTgrLv;
        private Label lbMxLv;
        private TextBox occTargetLux;
        private ComboBox occMaxLevel;
        private AGRadioButton occMdVacancy;
        private AGRadioButton occMdOccupancy;
        private Label lbOffLv;
        private ComboBox occOffLevel;
        private Label lbMiLv;
        private ComboBox occMinLevel;
        private GroupBox gbp2_3;
        private GroupBox gbp2_4;
        private Button btnSelect2;
        private Button btnSelect1;
        private GroupBox gbp2_9;
        private GroupBox gbp2_5;
        private AGTreeView impActPB;
        private GroupBox gbp2_6;
        private AGTreeView impDeactPB;
        private Button btnSelect4;
        private Button btnSelect3;
        private TextBox occStayTime;
        private Label lbStoTm;
        private AGTreeView inpOccp;
        private AGTreeView inpLight;
        private SGSE_UI_FeedbackColorPanel fbActive;
        private SGSE_UI_FeedbackColorPanel fbInactive;
        private Label lbOffFade;
        private ComboBox cbFDOnSpeed;
        private Label lbPirRange;
        private ComboBox pirRange;
        private Label lbPIRSen;
        private ComboBox pirSens;
        private AGCheckBox cbIncLight;

        public SGSE_UI_Option_Occupancy()
        {
            InitializeComponent();
            // The caption names are set before changeLanguageTextAtPost runs two lines below, so
            // the language pass sees these names instead of the panels' defaults.
            fbActive.lb_CAPTION.Name = "lbFDATACT";
            fbInactive.lb_CAPTION.Name = "lbFDATINAC";
            fbActive.lb_CAPTION.Text = "Feedback at activated";
            fbInactive.lb_CAPTION.Text = "Feedback at inactivated";
            this.changeLanguageTextAtPost();

            cbFDOnSpeed.Items.Clear();
            cbFDOnSpeed.Items.AddRange(FadingTimeCalculator.FadeTime);

            this.fbActive.ParameterChanged += FbActive_ParameterChanged;
            this.fbInactive.ParameterChanged += FbInactive_ParameterChanged;

            // Raised while the combo boxes are filled, because selCtrl is still null at this point
            // and no handler should try to write a value.
            stopHandleEvents = true;
            GenericFunctions.setupDimmingLevels(occMaxLevel);
            GenericFunctions.setupDimmingLevels(occMinLevel);
            GenericFunctions.setupDimmingLevels(occOffLevel);
            
            List<string> lsA = new List<string>();
            // Short-click choices run from 0 to 5100 mS in 20 mS steps, so the entry at index i
            // reads i*20. For example, index 20 shows "400mS", the default short-click time.
            for (int i = 0; i < 256; i++)
            {
                lsA.Add(((i * 20).ToString() + "mS"));
            }
            pbtnShortClick.Items.AddRange(lsA.ToArray());
            lsA.Clear();
            // There are 101 entries, from 0 to 2000 mS in 20 mS steps, and the same array is used
            // for both the double-click and long-repeat combos.
            for (int i = 0; i < 101; i++)
            {
                lsA.Add(((i * 20).ToString() + "mS"));
            }
            pbtnDoubClick.Items.AddRange(lsA.ToArray());
            pbtnLongRepeat.Items.AddRange(lsA.ToArray());
            lsA.Clear();
            // Stuck-time choices are whole seconds from 0 to 255. They are shown with an "S"
            // suffix, which parseTimeString turns into milliseconds.
            for (int i = 0; i < 256; i++)
            {
                lsA.Add(((i).ToString() + "S"));
            }
            pbtnStuck.Items.AddRange(lsA.ToArray());

            lsA.Clear();
            // The entry at index i shows i percent, so the SelectedIndex stored in slots 8 and 9
            // is the percentage itself. For example, index 90 is "90%".
            for (int i = 0; i < 101; i++)
            {
                lsA.Add(i.ToString() + "%");
            }
            pirSens.Items.Clear();
            pirRange.Items.Clear();
            pirSens.Items.AddRange(lsA.ToArray());
            pirRange.Items.AddRange(lsA.ToArray());

            groupBoxsA = new GroupBox[] { gbp2_2, gbp2_3, gbp2_4, gbp2_5, gbp2_6, gbp2_7, gbp2_8, gbp2_9 };
            gboxReoder = new GroupBoxReorder(new GroupBox[] { }, panel1, components, lbMxLv, 1);
            gboxReoder.changeGroupBox(groupBoxsA);
            stopHandleEvents = false;
        }

        /// <summary>
        /// The inactive feedback panel maps to Feedbacks[0] and the active panel to Feedbacks[1].
        /// This relies on initInputControlObject having made sure both entries exist.
        /// </summary>
        private void FbInactive_ParameterChanged(string para)
        {
            if (stopHandleEvents) return;
            this.selCtrl.Feedbacks[0] = para;
        }

        private void FbActive_ParameterChanged(string para)
        {
            if (stopHandleEvents) return;
            this.selCtrl.Feedbacks[1] = para;
        }

        /// <summary>
        /// Makes sure a control has at least two feedback strings. With fewer, the whole list is
        /// replaced by defaults: index 0 for the inactive state, index 1 for the active state. Each
        /// string is a dotted level followed by three colour parts, the same format that
        /// button3_Click builds.
        /// </summary>
        public static void initInputControlObject(UICnfRegionUserInputControl ctlObj)
        {
            if (ctlObj.Feedbacks.Count < 2)
            {
                ctlObj.Feedbacks.Clear();
                ctlObj.Feedbacks.Add("254.3.0.0");
                ctlObj.Feedbacks.Add("254.0.0.3");
            }            
        }

        /// <summary>
        /// Chooses the entry to edit: the explicit ctrl if one is passed, else the region's first
        /// AppC_OccSen control, else a new one appended to the region. Any entry with fewer than 11
        /// extra parameters has its list reset to defaults in slot order: long time, mode, max
        /// level, min level, off level, target lux, stay time, fade index, PIR sensitivity index,
        /// PIR range index, light-adjust flag. The order matches packAdditionalParameters and
        /// updateDALIText.
        /// </summary>
        private void findInputControlObject(UICnfRegionUserInputControl ctrl = null)
        {
            int ctlCnt = this.region.UserInputControls.Count;
            this.selCtrl = ctrl;

            if (this.selCtrl == null)
            {
                for (int i = 0; i < this.region.UserInputControls.Count; i++)
                {
                    if (this.region.UserInputControls[i].ControlType == UICnfUserInputControls.ControlTypes.AppC_OccSen)
                    {
                        this.selCtrl = this.region.UserInputControls[i];
                        break;
                    }
                }
            }
            if (this.selCtrl == null)
            {
                this.selCtrl = new UICnfRegionUserInputControl(UICnfUserInputControls.ControlTypes.AppC_OccSen);
                this.selCtrl.ControlRegion = this.region;
                this.region.UserInputControls.Add(this.selCtrl);
            }
            else if (this.selCtrl.ControlRegion == null)
            {
                this.selCtrl.ControlRegion = this.region;
            }
            // A partial list, for example one with only 5 entries, is cleared completely rather
            // than padded, so the values it held are lost.
            if (this.selCtrl.ControlAdditionParameters.Count < 11)
            {
                this.selCtrl.ControlAdditionParameters.Clear();
                this.selCtrl.ControlAdditionParameters.Add("5");
                this.selCtrl.ControlAdditionParameters.Add("OCC");
                this.selCtrl.ControlAdditionParameters.Add("254");
                this.selCtrl.ControlAdditionParameters.Add("100");
                this.selCtrl.ControlAdditionParameters.Add("0");
                this.selCtrl.ControlAdditionParameters.Add("200");
                this.selCtrl.ControlAdditionParameters.Add("600");
                this.selCtrl.ControlAdditionParameters.Add("0");
                this.selCtrl.ControlAdditionParameters.Add("90");
                this.selCtrl.ControlAdditionParameters.Add("90");
                this.selCtrl.ControlAdditionParameters.Add("Y");
            }

            initInputControlObject(this.selCtrl);

            // The working channel comes from the first member gear only when the gateway has more
            // than one channel and the region has members; every other case uses channel 0.
            if (this.gateway.Channels.Length == 1)
            {
                this.workingChannel = 0;
                return;
            }
            if (this.selCtrl.ControlRegion.MemberUIs.Count <= 0)
            {
                this.workingChannel = 0;
                return;
            }
            this.workingChannel = this.selCtrl.ControlRegion.MemberUIs[0].MemberGear.OwnerChannel.ChannelID;
        }

        /// <summary>
        /// Shared CheckedChanged handler for the five behaviour radio buttons. It maps the sender's
        /// Tag string ("Down", "Release", "Click", "Double", "Long") to InputBehaviour, and tags
        /// that match none of these leave the behaviour unchanged.
        /// </summary>
        private void tbDown_CheckedChanged(object sender, EventArgs e)
        {
            if (this.stopHandleEvents) return;
            if (this.selCtrl == null) return;
            string txt = ((Control)sender).Tag.ToString();
            if (txt == "Down")
                this.selCtrl.InputBehaviour = UICnfUserInputControls.InputBehaviours.OnDown;
            if (txt == "Release")
                this.selCtrl.InputBehaviour = UICnfUserInputControls.InputBehaviours.OnRelease;
            if (txt == "Click")
                this.selCtrl.InputBehaviour = UICnfUserInputControls.InputBehaviours.OnClick;
            if (txt == "Double")
                this.selCtrl.InputBehaviour = UICnfUserInputControls.InputBehaviours.OnDouble;
            if (txt == "Long")
                this.selCtrl.InputBehaviour = UICnfUserInputControls.InputBehaviours.OnLong;
        }

        /// <summary>
        /// Converts a timing text to milliseconds. The text is upper-cased, then an "MS" suffix
        /// gives the number as is, an "S" suffix multiplies it by 1000, and a bare number
        /// multiplies it by defunit. Text that does not parse returns defVal. Examples: "400mS"
        /// gives 400, "30s" gives 30000, and "5" with defunit 1000 gives 5000.
        /// </summary>
        private int parseTimeString(string ss, int defunit, int defVal = -1)
        {
            ss = ss.ToUpper();
            int val;
            // The "MS" test must come before the "S" test, because "400MS" also ends with "S" and
            // would otherwise be read as "400M" and fail.
            if (ss.EndsWith("MS"))
            {
                ss = ss.Substring(0, ss.Length - 2);
                if (int.TryParse(ss, out val))
                {
                    return val;
                }
                return defVal;
            }
            if (ss.EndsWith("S"))
            {
                ss = ss.Substring(0, ss.Length - 1);
                if (int.TryParse(ss, out val))
                {
                    return val * 1000;
                }
                return defVal;
            }
            if (int.TryParse(ss, out val))
            {
                return val * defunit;
            }
            return defVal;
        }

        /// <summary>
        /// Shared TextChanged handler for the four timing combos. Every edit rewrites the whole
        /// timing string from the current text of all four boxes.
        /// </summary>
        private void pbtnShortClick_TextUpdate(object sender, EventArgs e)
        {
            if (this.stopHandleEvents) return;            
            if (this.selCtrl == null) return;

            int short1 = parseTimeString(this.pbtnShortClick.Text, 1);
            int double1 = parseTimeString(this.pbtnDoubClick.Text, 1);
            int repeat1 = parseTimeString(this.pbtnLongRepeat.Text, 1);
            // Only the stuck box treats a bare number as seconds (defunit 1000). The other three
            // treat bare numbers as milliseconds.
            int stuck1 = parseTimeString(this.pbtnStuck.Text, 1000);

            // Only the first ';'-separated part is read. The rewrite at the end of this method
            // stores the BTN part alone.
            string[] ar = this.selCtrl.InputTiming.Split(';');
            if(ar[0].StartsWith("BTN:"))
            {
                ar = ar[0].Substring(4).Split(',');
                // A value of 0 or less, including the -1 returned for unparsable text, falls back
                // to the stored field, and then to the fixed defaults below. Typing "0mS"
                // therefore never stores zero.
                if(short1 <= 0 && ar.Length >=1) short1 = parseTimeString(ar[0], 1);
                if (double1 <= 0 && ar.Length >= 2) double1 = parseTimeString(ar[1], 1);
                if (repeat1 <= 0 && ar.Length >= 3) repeat1 = parseTimeString(ar[2], 1);
                // The stored stuck field carries an "S" suffix, for example "30S", so defunit 1
                // does not matter here: the suffix branch returns 30000.
                if (stuck1 <= 0 && ar.Length >= 4) stuck1 = parseTimeString(ar[3], 1);
            }
            if(short1 <= 0) short1 = 400;
            if (double1 <= 0) double1 = 400;
            if (repeat1 <= 0) repeat1 = 1000;
            if (stuck1 <= 0) stuck1 = 30000;
            // Stuck time is divided by 1000 with integer division, so sub-second parts are
            // dropped. For example, "1500mS" typed in the stuck box is stored as "1S".
            this.selCtrl.InputTiming = "BTN:" + short1.ToString() + "mS," + double1.ToString() + "mS," + repeat1.ToString() + "mS," + (stuck1 / 1000).ToString() + "S";
        }

        /// <summary>
        /// When a timing combo loses focus, all four boxes are rewritten in canonical form from the
        /// stored string. Events are suppressed so this rewrite does not trigger
        /// pbtnShortClick_TextUpdate again.
        /// </summary>
        private void pbtnShortClick_Leave(object sender, EventArgs e)
        {
            if (this.selCtrl == null) return;
            try
            {
                this.stopHandleEvents = true;
                this.updateButtonOptions();
            }
            finally
            {
                this.stopHandleEvents = false;
            }
        }

        private void tbLongTime_TextChanged(object sender, EventArgs e)
        {
            if (this.stopHandleEvents) return;
            if (this.selCtrl == null) return;
            this.packAdditionalParameters();
        }

        /// <summary>
        /// Entry point that must be called before any user edit or Select button is used. It stores
        /// the gateway and region, picks or creates the control entry, and loads the widgets, all
        /// with events suppressed. The finally block clears the flag even if loading throws.
        /// </summary>
        public void setAccessDevice(MivanorGateway daligateway, UICnfRegion acdev, UICnfRegionUserInputControl ctrl = null)
        {
            this.gateway = daligateway;
            this.region = acdev;            
            try
            {
                this.stopHandleEvents = true;
                findInputControlObject(ctrl);
                updateDALIText();
            }
            finally
            {
                this.stopHandleEvents = false;
            }            
        }

        /// <summary>
        /// Fills the four timing combos from the stored string. Each field starts at its default
        /// and that default is passed as defVal, so a missing or unparsable field keeps 400, 400,
        /// 1000 or 30000. Stuck time is shown in whole seconds.
        /// </summary>
        private void updateButtonOptions()
        {
            if (this.selCtrl == null) return;
            string[] ar = this.selCtrl.InputTiming.Split(';');
            int short1 = 400;
            int double1 = 400;
            int repeat1 = 1000;
            int stuck1 = 30000;
            if (ar[0].StartsWith("BTN:"))
            {
                ar = ar[0].Substring(4).Split(',');
                if (ar.Length >= 1) short1 = parseTimeString(ar[0], 1, short1);
                if (ar.Length >= 2) double1 = parseTimeString(ar[1], 1, double1);
                if (ar.Length >= 3) repeat1 = parseTimeString(ar[2], 1, repeat1);
                if (ar.Length >= 4) stuck1 = parseTimeString(ar[3], 1, stuck1);
            }
            this.pbtnShortClick.Text = short1.ToString() + "mS";
            this.pbtnDoubClick.Text = double1.ToString() + "mS";
            this.pbtnLongRepeat.Text = repeat1.ToString() + "mS";
            this.pbtnStuck.Text = (stuck1 / 1000).ToString() + "S";
        }
        private void appCtrl_CheckedChanged(object sender, EventArgs e)
        {
            if (this.stopHandleEvents) return;
            if (this.selCtrl == null) return;

            // Writing and refreshing only on a real change keeps the tree views from being rebuilt
            // when the box is set to the value it already has. The flag also decides which devices
            // isDeviceSupported accepts.
            if (this.selCtrl.UseApplicationController != this.appCtrl.Checked)
            {
                this.selCtrl.UseApplicationController = this.appCtrl.Checked;
                this.renewInputInstanceList();
            }
        }

        /// <summary>
        /// Handles the activate-button Select: it replaces ActivateInstance with the dialog's
        /// selection. When the list goes from empty to non-empty, feedback presets are taken from
        /// the first selected instance: shared-colour devices get active level 255 and inactive
        /// level 0 in the active colour, and colour-capable devices get level 255 with fixed colour
        /// parts for both states.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            this.filterType = DALI103InputInstance.InstanceType.InputInstance;
            this.filterAct = true;

            InputInstanceSelectorForm selector = new InputInstanceSelectorForm(this.gateway, this);
            selector.ShowDialog();
            if (selector.Cancelled) return;
            // This check runs before Clear, so the presets are applied only on the first
            // selection, not when an existing list is replaced.
            var wasEmpty = this.selCtrl.ActivateInstance.Count() == 0;
            this.selCtrl.ActivateInstance.Clear();
            this.selCtrl.ActivateInstance.AddRange(selector.selectedInsts);

            if(wasEmpty && this.selCtrl.ActivateInstance.Count > 0)
            {
                var ins = this.selCtrl.ActivateInstance[0];
                if(ins.Feedback.isColorSharedColors())
                {
                    this.stopHandleEvents = true;
                    this.fbActive.fbOnLv.SelectedIndex = 255;
                    this.fbInactive.fbOnLv.SelectedIndex = 0;
                    this.selCtrl.Feedbacks[1] = this.fbActive.getConfigurationString();
                    // The inactive string is built by hand, from the inactive level plus the
                    // active panel's three colour parts, so that both states share one colour.
                    this.selCtrl.Feedbacks[0] = this.fbInactive.fbOnLv.SelectedIndex + "." +
                        this.fbActive.ActColor[0] + "." + this.fbActive.ActColor[1] + "." + this.fbActive.ActColor[2];
                    // updateDALIText rebuilds the tree views itself, so the early return below
                    // skips no refresh. It leaves the flag raised, which is why the next line
                    // clears it.
                    this.updateDALIText();
                    this.stopHandleEvents = false;
                    return;
                }
                if (ins.Feedback.isCapableColor())
                {
                    this.stopHandleEvents = true;
                    this.fbActive.fbOnLv.SelectedIndex = 255;
                    this.fbInactive.fbOnLv.SelectedIndex = 255;
                    this.selCtrl.Feedbacks[1] = this.fbActive.fbOnLv.SelectedIndex + ".0.2.0";
                    this.selCtrl.Feedbacks[0] = this.fbInactive.fbOnLv.SelectedIndex + ".2.0.0";
                    this.updateDALIText();
                    this.stopHandleEvents = false;
                    return;
                }
            }
            this.renewInputInstanceList();
        }

        /// <summary>
        /// Accepts a device only if it has at least as many banks as its instance count plus
        /// INP_CTRL_BANK, and its first bank's GTIN is in one of the two advanced product lists.
        /// For example, 4 instances need at least 4 + INP_CTRL_BANK banks.
        /// </summary>
        public bool isSupportedApplicationController(DALI103Inputs dev)
        {
            if (dev == null) return false;

            if (dev.Banks.Count < dev.Instances.Count + CodeGenProductGTINList.INP_CTRL_BANK)
            {
                return false;
            }
            var gtin0 = dev.Banks[0].getASGTIN();
            if (CodeGenProductGTINList.AdvanceTouchSwitchGTINS.Contains(gtin0)) return true;
            if (CodeGenProductGTINList.AdvanceButtonGTINS.Contains(gtin0)) return true;
            return false;
        }

        /// <summary>
        /// Syncs each of the four tree views with its instance list by position. Existing nodes are
        /// reused, missing ones are added and extras are trimmed, and every node is tagged with its
        /// instance and checked.
        /// </summary>
        private void renewInputInstanceList()
        {
            int i = 0;
            // Setting nn.Checked raises AfterCheck, whose handlers add to or remove from the very
            // list this loop walks. The flag makes them return immediately.
            this.stopHandleEvents = true;
            this.inpOccp.BeginUpdate();
            for(i = 0; i < this.selCtrl.InputInstance.Count; i++)
            {
                var ii = this.selCtrl.InputInstance[i];
                var dd = ii.OwnerDevice;
                // The label is a channel letter, the short address, a dot and the instance
                // sequence, followed by the device and instance names. For example, ChannelID 1,
                // address 5 and sequence 2 give "B5.2 - [dev].[inst]".
                String lbT = ((char)('A' + dd.ChannelID)).ToString() + dd.ShortAddress.Address.ToString() + "." + ii.InstanceSequence.ToString()
                    + " - [" + dd.DisplayName + "].[" + ii.DisplayName + "]";
                TreeNode nn = null;
                if (i >= this.inpOccp.Nodes.Count)
                {
                    nn = this.inpOccp.Nodes.Add(lbT);
                }
                else
                {
                    nn = this.inpOccp.Nodes[i];
                }
                nn.Tag = ii;
                nn.Text = lbT;
                nn.Checked = true;
            }
            // After the loop i equals the list count, so nodes are removed at that index until the
            // tree has exactly one node per instance.
            while (this.inpOccp.Nodes.Count > i)
            {
                this.inpOccp.Nodes.RemoveAt(i);
            }
            this.inpOccp.EndUpdate();

            this.inpLight.BeginUpdate();
            for (i = 0; i < this.selCtrl.LightInstance.Count; i++)
            {
                var ii = this.selCtrl.LightInstance[i];
                var dd = ii.OwnerDevice;
                String lbT = ((char)('A' + dd.ChannelID)).ToString() + dd.ShortAddress.Address.ToString() + "." + ii.InstanceSequence.ToString()
                    + " - [" + dd.DisplayName + "].[" + ii.DisplayName + "]";
                TreeNode nn = null;
                if (i >= this.inpLight.Nodes.Count)
                {
                    nn = this.inpLight.Nodes.Add(lbT);
                }
                else
                {
                    nn = this.inpLight.Nodes[i];
                }
                nn.Tag = ii;
                nn.Text = lbT;
                nn.Checked = true;
            }
            while (this.inpLight.Nodes.Count > i)
            {
                this.inpLight.Nodes.RemoveAt(i);
            }
            this.inpLight.EndUpdate();

            this.impActPB.BeginUpdate();
            for (i = 0; i < this.selCtrl.ActivateInstance.Count; i++)
            {
                var ii = this.selCtrl.ActivateInstance[i];
                var dd = ii.OwnerDevice;
                String lbT = ((char)('A' + dd.ChannelID)).ToString() + dd.ShortAddress.Address.ToString() + "." + ii.InstanceSequence.ToString()
                    + " - [" + dd.DisplayName + "].[" + ii.DisplayName + "]";
                TreeNode nn = null;
                if (i >= this.impActPB.Nodes.Count)
                {
                    nn = this.impActPB.Nodes.Add(lbT);
                }
                else
                {
                    nn = this.impActPB.Nodes[i];
                }
                nn.Tag = ii;
                nn.Text = lbT;
                nn.Checked = true;
            }
            while (this.impActPB.Nodes.Count > i)
            {
                this.impActPB.Nodes.RemoveAt(i);
            }
            this.impActPB.EndUpdate();

            this.impDeactPB.BeginUpdate();
            for (i = 0; i < this.selCtrl.DeactivateInstance.Count; i++)
            {
                var ii = this.selCtrl.DeactivateInstance[i];
                var dd = ii.OwnerDevice;
                String lbT = ((char)('A' + dd.ChannelID)).ToString() + dd.ShortAddress.Address.ToString() + "." + ii.InstanceSequence.ToString()
                    + " - [" + dd.DisplayName + "].[" + ii.DisplayName + "]";
                TreeNode nn = null;
                if (i >= this.impDeactPB.Nodes.Count)
                {
                    nn = this.impDeactPB.Nodes.Add(lbT);
                }
                else
                {
                    nn = this.impDeactPB.Nodes[i];
                }
                nn.Tag = ii;
                nn.Text = lbT;
                nn.Checked = true;
            }
            while (this.impDeactPB.Nodes.Count > i)
            {
                this.impDeactPB.Nodes.RemoveAt(i);
            }
            this.impDeactPB.EndUpdate();
            // Clears the flag for all callers, including updateDALIText, which raises it again
            // straight after calling this method.
            this.stopHandleEvents = false;
        }

        /// <summary>
        /// Loads every widget from selCtrl. It ends with stopHandleEvents still true, so callers
        /// must clear the flag afterwards, as setAccessDevice and button3_Click do.
        /// </summary>
        public void updateDALIText()
        {
            if (this.selCtrl == null) return;

            this.SuspendLayout();
            this.appCtrl.Checked = this.selCtrl.UseApplicationController;
            this.renewInputInstanceList();
            this.stopHandleEvents = true;
            this.updateInputInstanceCommand();
            if (this.selCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.OnDown)
                this.tbDown.Checked = true;
            if(this.selCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.OnRelease)
                this.tbRelease.Checked = true;
            if (this.selCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.OnClick)
                this.tbClick.Checked = true;
            if (this.selCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.OnDouble)
                this.tbDouble.Checked = true;
            if (this.selCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.OnLong)
                this.tbLong.Checked = true;

            // Each slot is applied only if it exists. A parse failure falls back to a default, and
            // a combo index is applied only when it is below the item count. For example, "150" in
            // slot 8 against 101 PIR items leaves pirSens unchanged.
            string[] ls = this.selCtrl.ControlAdditionParameters.ToArray();
            if (ls.Length > 0) this.tbLongTime.Text = ls[0];
            else this.tbLongTime.Text = "4";

            if(ls.Length > 1)
            {
                // Any mode text other than "OCC" or "VAC", or a missing slot, selects occupancy
                // mode.
                if (ls[1] == "OCC")
                    this.occMdOccupancy.Checked = true;
                else if(ls[1] == "VAC")
                    this.occMdVacancy.Checked = true;
                else this.occMdOccupancy.Checked = true;
            }
            else this.occMdOccupancy.Checked = true;
            if (ls.Length > 2)
            {
                int val1;
                if (!int.TryParse(ls[2], out val1)) val1 = 254;
                if (val1 < this.occMaxLevel.Items.Count) this.occMaxLevel.SelectedIndex = val1;
            }
            if (ls.Length > 3)
            {
                int val1;
                if (!int.TryParse(ls[3], out val1)) val1 = 100;
                if (val1 < this.occMinLevel.Items.Count) this.occMinLevel.SelectedIndex = val1;
            }            
            if (ls.Length > 4)
            {
                int val1;
                if (!int.TryParse(ls[4], out val1)) val1 = 0;
                if (val1 < this.occOffLevel.Items.Count) this.occOffLevel.SelectedIndex = val1;
            }
            if (ls.Length > 5)
            {
                int val1;
                if (!int.TryParse(ls[5], out val1)) val1 = 200;
                this.occTargetLux.Text = val1.ToString();
            }
            if (ls.Length > 6)
            {
                int val1;
                if (!int.TryParse(ls[6], out val1)) val1 = 300;
                this.occStayTime.Text = val1.ToString();
            }
            if(ls.Length > 7)
            {
                int val1;
                if (!int.TryParse(ls[7], out val1)) val1 = 0;
                if (val1 < this.cbFDOnSpeed.Items.Count) this.cbFDOnSpeed.SelectedIndex = val1;
            }
            if (ls.Length > 8)
            {
                int val1;
                if (!int.TryParse(ls[8], out val1)) val1 = 0;
                if (val1 < this.pirSens.Items.Count) this.pirSens.SelectedIndex = val1;
            }
            if (ls.Length > 9)
            {
                int val1;
                if (!int.TryParse(ls[9], out val1)) val1 = 0;
                if (val1 < this.pirRange.Items.Count) this.pirRange.SelectedIndex = val1;
            }
            if (ls.Length > 10)
            {
                this.cbIncLight.Checked = ls[10] == "Y";
                // Called directly to update the visibility of the light-adjust fields. Because the
                // flag is raised here, the call does not repack the parameters.
                cbIncLight_CheckedChanged(null, null);
            }
            // Feedbacks[0] goes to the inactive panel and Feedbacks[1] to the active panel, the
            // same mapping the panels' ParameterChanged handlers use.
            if (this.selCtrl.Feedbacks.Count >= 1)
            {
                this.fbInactive.setConfigurationString(this.selCtrl.Feedbacks[0]);
            }
            if (this.selCtrl.Feedbacks.Count >= 2)
            {
                this.fbActive.setConfigurationString(this.selCtrl.Feedbacks[1]);
            }
            this.updateButtonOptions();
            this.ResumeLayout();
        }

        /// <summary>
        /// Rebuilds all eleven slots from the widgets. If the long time, target lux or stay time
        /// text is not an integer, or neither mode radio is checked, it returns before Clear and
        /// the stored list is left as it was. A combo with no selection stores "-1", and min level
        /// and target lux are still written while hidden.
        /// </summary>
        private void packAdditionalParameters()
        {
            int longTime = 0;
            string mode = "OCC";
            int maxLevel = this.occMaxLevel.SelectedIndex;
            int minLevel = this.occMinLevel.SelectedIndex;
            int offLevel = this.occOffLevel.SelectedIndex;
            int targetLux = 0;
            int stayTime = 0;
            int fadeSpeedIndex = this.cbFDOnSpeed.SelectedIndex;
            int pirSensitivityIndex = this.pirSens.SelectedIndex;
            int pirRangeIndex = this.pirRange.SelectedIndex;
            string lightAdjust = this.cbIncLight.Checked ? "Y" : "N";
            if (!int.TryParse(this.tbLongTime.Text, out longTime)) return;
            if (this.occMdOccupancy.Checked) mode = "OCC";
            else if (this.occMdVacancy.Checked) mode = "VAC";
            else return;
            if (!int.TryParse(this.occTargetLux.Text, out targetLux)) return;
            if (!int.TryParse(this.occStayTime.Text, out stayTime)) return;

            this.selCtrl.ControlAdditionParameters.Clear();
            this.selCtrl.ControlAdditionParameters.Add(longTime.ToString());
            this.selCtrl.ControlAdditionParameters.Add(mode.ToString());
            this.selCtrl.ControlAdditionParameters.Add(maxLevel.ToString());
            this.selCtrl.ControlAdditionParameters.Add(minLevel.ToString());
            this.selCtrl.ControlAdditionParameters.Add(offLevel.ToString());
            this.selCtrl.ControlAdditionParameters.Add(targetLux.ToString());
            this.selCtrl.ControlAdditionParameters.Add(stayTime.ToString());
            this.selCtrl.ControlAdditionParameters.Add(fadeSpeedIndex.ToString());
            this.selCtrl.ControlAdditionParameters.Add(pirSensitivityIndex.ToString());
            this.selCtrl.ControlAdditionParameters.Add(pirRangeIndex.ToString());
            this.selCtrl.ControlAdditionParameters.Add(lightAdjust.ToString());
        }

        /// <summary>
        /// Handles the deactivate-button Select. filterAct is false so the filter callbacks compare
        /// against ActivateInstance. The new selection replaces DeactivateInstance completely, and
        /// no feedback presets are applied.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            this.filterType = DALI103InputInstance.InstanceType.InputInstance;
            this.filterAct = false;

            InputInstanceSelectorForm selector = new InputInstanceSelectorForm(this.gateway, this);
            selector.ShowDialog();
            if (selector.Cancelled) return;
            this.selCtrl.DeactivateInstance.Clear();
            this.selCtrl.DeactivateInstance.AddRange(selector.selectedInsts);
            this.renewInputInstanceList();
        }

        /// <summary>
        /// Fills the occupancy list (InputInstance, shown in inpOccp) using the LightSensorInstance
        /// filter type. filterAct is not read for this type.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.filterType = DALI103InputInstance.InstanceType.LightSensorInstance;

            InputInstanceSelectorForm selector = new InputInstanceSelectorForm(this.gateway, this);
            selector.ShowDialog();
            if (selector.Cancelled) return;
            this.selCtrl.InputInstance.Clear();
            this.selCtrl.InputInstance.AddRange(selector.selectedInsts);
            this.renewInputInstanceList();
        }

        /// <summary>
        /// Fills the light list (LightInstance, shown in inpLight) using the LumensSensorIinstance
        /// filter type, and passes an extra argument of 1 to the selector.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.filterType = DALI103InputInstance.InstanceType.LumensSensorIinstance;

            InputInstanceSelectorForm selector = new InputInstanceSelectorForm(this.gateway, this, 1);
            selector.ShowDialog();
            if (selector.Cancelled) return;
            this.selCtrl.LightInstance.Clear();
            this.selCtrl.LightInstance.AddRange(selector.selectedInsts);
            this.renewInputInstanceList();
        }

        /// <summary>
        /// Shared by both mode radio buttons, which carry the Tags "Down" and "Click"; this handler
        /// never reads those Tags.
        /// </summary>
        private void occMdOccupancy_CheckedChanged(object sender, EventArgs e)
        {
            if (this.stopHandleEvents) return;
            this.packAdditionalParameters();
        }

        /// <summary>
        /// Shared SelectedIndexChanged handler for the max, min and off level combos, the fade
        /// combo and both PIR combos. Each change repacks all eleven parameters.
        /// </summary>
        private void occMaxLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.stopHandleEvents) return;
            this.packAdditionalParameters();
        }

        /// <summary>
        /// Shared by the target-lux and stay-time text boxes, so typing a non-number leaves the
        /// stored parameters unchanged until the text parses again.
        /// </summary>
        private void occTargetLux_TextChanged(object sender, EventArgs e)
        {
            if (this.stopHandleEvents) return;
            this.packAdditionalParameters();
        }

        /// <summary>
        /// Mirrors a tick change into InputInstance: the instance is added when its node is checked
        /// and not yet listed, and removed in every other case. Nodes whose Tag is not an instance
        /// are ignored.
        /// </summary>
        private void inpOccp_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (this.stopHandleEvents) return;
            object obj = e.Node.Tag;
            if (!(obj is DALI103InputInstance)) return;
            DALI103InputInstance ii = obj as DALI103InputInstance;
            List<DALI103InputInstance> iis = this.selCtrl.InputInstance;
            if (e.Node.Checked && !iis.Contains(ii))
            {
                iis.Add(ii);
                return;
            }
            iis.Remove(ii);
        }

        /// <summary>
        /// Same rule as inpOccp_AfterCheck, applied to LightInstance.
        /// </summary>
        private void inpLight_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (this.stopHandleEvents) return;
            object obj = e.Node.Tag;
            if (!(obj is DALI103InputInstance)) return;
            DALI103InputInstance ii = obj as DALI103InputInstance;
            List<DALI103InputInstance> iis = this.selCtrl.LightInstance;
            if (e.Node.Checked && !iis.Contains(ii))
            {
                iis.Add(ii);
                return;
            }
            iis.Remove(ii);
        }

        /// <summary>
        /// Same rule as inpOccp_AfterCheck, applied to ActivateInstance.
        /// </summary>
        private void impActPB_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (this.stopHandleEvents) return;
            object obj = e.Node.Tag;
            if (!(obj is DALI103InputInstance)) return;
            DALI103InputInstance ii = obj as DALI103InputInstance;
            List<DALI103InputInstance> iis = this.selCtrl.ActivateInstance;
            if (e.Node.Checked && !iis.Contains(ii))
            {
                iis.Add(ii);
                return;
            }
            iis.Remove(ii);
        }

        /// <summary>
        /// Same rule as inpOccp_AfterCheck, applied to DeactivateInstance.
        /// </summary>
        private void impDeactPB_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (this.stopHandleEvents) return;
            object obj = e.Node.Tag;
            if (!(obj is DALI103InputInstance)) return;
            DALI103InputInstance ii = obj as DALI103InputInstance;
            List<DALI103InputInstance> iis = this.selCtrl.DeactivateInstance;
            if (e.Node.Checked && !iis.Contains(ii))
            {
                iis.Add(ii);
                return;
            }
            iis.Remove(ii);
        }

        public void updateInputInstanceCommand()
        {
            if (this.selCtrl == null)
            {
                return;
            }
        }
        public void changeLanguageTextAtPost()
        {
            ToolDisplayLanguage.roundDisplayTextByName(this, "SGSEUIOOccupancyStates");
        }

        /// <summary>
        /// Device filter for the selector. With the application controller enabled, it applies the
        /// same bank-count and GTIN test as isSupportedApplicationController; otherwise every
        /// non-null device is accepted.
        /// </summary>
        public bool isDeviceSupported(DALI103Inputs dev)
        {
            if (dev == null) return false;
            if(this.selCtrl.UseApplicationController)
            {
                if (dev.Banks.Count < dev.Instances.Count + CodeGenProductGTINList.INP_CTRL_BANK)
                {
                    return false;
                }
                var gtin0 = dev.Banks[0].getASGTIN();
                if (CodeGenProductGTINList.AdvanceTouchSwitchGTINS.Contains(gtin0)) return true;
                if (CodeGenProductGTINList.AdvanceButtonGTINS.Contains(gtin0)) return true;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Instances of a different type from filterType return true. For button inputs, an
        /// activate selection checks DeactivateInstance and a deactivate selection checks
        /// ActivateInstance. Sensor types defer to the gateway's UIConfig check against the other
        /// input controls.
        /// </summary>
        public bool isInstanceSupported(DALI103InputInstance inst)
        {
            if (inst.Type != (ushort)this.filterType) return true;
            if(this.filterType == DALI103InputInstance.InstanceType.InputInstance)
            {
                if (this.filterAct)
                {
                    return this.selCtrl.DeactivateInstance.Contains(inst);
                }
                else
                {
                    return this.selCtrl.ActivateInstance.Contains(inst);
                }
            }
            return this.gateway.UIConfig.isInstanceUsedByOtherInputControl(this.selCtrl, inst);
        }

        /// <summary>
        /// Reports whether the instance is already in the list the current Select is editing:
        /// InputInstance for light-sensor type, LightInstance for lumens type, and the activate or
        /// deactivate list (chosen by filterAct) for button inputs. Any other type returns false.
        /// </summary>
        public bool isUsedBySelf(DALI103InputInstance inst)
        {
            if (this.filterType == DALI103InputInstance.InstanceType.LightSensorInstance)
            {
                return this.selCtrl.InputInstance.Contains(inst);
            }
            if (this.filterType == DALI103InputInstance.InstanceType.LumensSensorIinstance)
            {
                return this.selCtrl.LightInstance.Contains(inst);
            }

            if (this.filterType == DALI103InputInstance.InstanceType.InputInstance)
            {
                if (this.filterAct)
                {
                    return this.selCtrl.ActivateInstance.Contains(inst);
                }
                else
                {
                    return this.selCtrl.DeactivateInstance.Contains(inst);
                }
            }
            return false;
        }

        /// <summary>
        /// The target-lux and min-level fields and their labels are shown or hidden even while
        /// events are suppressed. Only the repack is skipped in that case.
        /// </summary>
        private void cbIncLight_CheckedChanged(object sender, EventArgs e)
        {
            this.occTargetLux.Visible = this.cbIncLight.Checked;
            this.occMinLevel.Visible = this.cbIncLight.Checked;
            this.lbTgrLv.Visible = this.cbIncLight.Checked;
            this.lbMiLv.Visible = this.cbIncLight.Checked;
            if (this.stopHandleEvents) return;
            this.packAdditionalParameters();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the events. Several handlers are shared:
        /// tbDown_CheckedChanged by the behaviour radios, occMaxLevel_SelectedIndexChanged by six
        /// combos, and pbtnShortClick_TextUpdate and pbtnShortClick_Leave by the four timing
        /// combos.
        /// </summary>
        private void InitializeComponent()
        {
            label10 = new Label();
            tbLongTime = new TextBox();
            panel1 = new Panel();
            gbp2_6 = new GroupBox();
            btnSelect4 = new Button();
            impDeactPB = new AGTreeView();
            gbp2_5 = new GroupBox();
            btnSelect3 = new Button();
            impActPB = new AGTreeView();
            gbp2_9 = new GroupBox();
            fbInactive = new SGSE_UI_FeedbackColorPanel();
            fbActive = new SGSE_UI_FeedbackColorPanel();
            gbp2_4 = new GroupBox();
            lbPirRange = new Label();
            pirRange = new ComboBox();
            lbPIRSen = new Label();
            pirSens = new ComboBox();
            lbOffFade = new Label();
            cbFDOnSpeed = new ComboBox();
            occStayTime = new TextBox();
            lbStoTm = new Label();
            lbMxLv = new Label();
            lbOffLv = new Label();
            occMaxLevel = new ComboBox();
            occOffLevel = new ComboBox();
            occTargetLux = new TextBox();
            lbMiLv = new Label();
            lbTgrLv = new Label();
            occMinLevel = new ComboBox();
            gbp2_3 = new GroupBox();
            occMdOccupancy = new AGRadioButton();
            occMdVacancy = new AGRadioButton();
            gbp2_7 = new GroupBox();
            tbLong = new AGRadioButton();
            tbClick = new AGRadioButton();
            tbDown = new AGRadioButton();
            tbRelease = new AGRadioButton();
            tbDouble = new AGRadioButton();
            gbp2_2 = new GroupBox();
            inpLight = new AGTreeView();
            inpOccp = new AGTreeView();
            btnSelect2 = new Button();
            btnSelect1 = new Button();
            lblighSen = new Label();
            lbOccp = new Label();
            gbp2_1 = new GroupBox();
            appCtrl = new AGCheckBox();
            gbp2_8 = new GroupBox();
            label46 = new Label();
            label45 = new Label();
            label44 = new Label();
            label43 = new Label();
            label32 = new Label();
            lbPDSTM = new Label();
            pbtnStuck = new ComboBox();
            label36 = new Label();
            lbDCTM = new Label();
            pbtnDoubClick = new ComboBox();
            lbPDWN3 = new Label();
            lbRLUP2 = new Label();
            lbPDWN2 = new Label();
            label75 = new Label();
            label76 = new Label();
            label77 = new Label();
            label78 = new Label();
            label81 = new Label();
            label82 = new Label();
            label83 = new Label();
            lbRLUP1 = new Label();
            label85 = new Label();
            label86 = new Label();
            label87 = new Label();
            label88 = new Label();
            label89 = new Label();
            lbLPRTM = new Label();
            lbSCCTM = new Label();
            label92 = new Label();
            lbCPD = new Label();
            label94 = new Label();
            label95 = new Label();
            pbtnShortClick = new ComboBox();
            lbPDWN1 = new Label();
            pbtnLongRepeat = new ComboBox();
            panel2 = new Panel();
            btnDelete = new Button();
            cbIncLight = new AGCheckBox();
            panel1.SuspendLayout();
            gbp2_6.SuspendLayout();
            gbp2_5.SuspendLayout();
            gbp2_9.SuspendLayout();
            gbp2_4.SuspendLayout();
            gbp2_3.SuspendLayout();
            gbp2_7.SuspendLayout();
            gbp2_2.SuspendLayout();
            gbp2_1.SuspendLayout();
            gbp2_8.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // label10
            // 
            label10.Location = new Point(387, 60);
            label10.Name = "label10";
            label10.Size = new Size(45, 16);
            label10.TabIndex = 47;
            label10.Text = "S";
            label10.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tbLongTime
            // 
            tbLongTime.BackColor = Color.LightCyan;
            tbLongTime.BorderStyle = BorderStyle.FixedSingle;
            tbLongTime.Location = new Point(320, 58);
            tbLongTime.Name = "tbLongTime";
            tbLongTime.Size = new Size(61, 23);
            tbLongTime.TabIndex = 9;
            tbLongTime.TextChanged += tbLongTime_TextChanged;
            // 
            // panel1
            // 
            panel1.AutoScroll = true;
            panel1.AutoScrollMargin = new Size(6, 6);
            panel1.Controls.Add(gbp2_6);
            panel1.Controls.Add(gbp2_5);
            panel1.Controls.Add(gbp2_9);
            panel1.Controls.Add(gbp2_4);
            panel1.Controls.Add(gbp2_3);
            panel1.Controls.Add(gbp2_7);
            panel1.Controls.Add(gbp2_2);
            panel1.Controls.Add(gbp2_1);
            panel1.Controls.Add(gbp2_8);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(1035, 751);
            panel1.TabIndex = 50;
            // 
            // gbp2_6
            // 
            gbp2_6.Controls.Add(btnSelect4);
            gbp2_6.Controls.Add(impDeactPB);
            gbp2_6.Location = new Point(500, 13);
            gbp2_6.Name = "gbp2_6";
            gbp2_6.Size = new Size(484, 110);
            gbp2_6.TabIndex = 149;
            gbp2_6.TabStop = false;
            gbp2_6.Text = "Control Button (Deactivate)";
            // 
            // btnSelect4
            // 
            btnSelect4.FlatStyle = FlatStyle.Flat;
            btnSelect4.Location = new Point(391, 28);
            btnSelect4.Name = "btnSelect4";
            btnSelect4.Size = new Size(87, 28);
            btnSelect4.TabIndex = 100;
            btnSelect4.Text = "Select";
            btnSelect4.UseVisualStyleBackColor = true;
            btnSelect4.Click += button4_Click;
            // 
            // impDeactPB
            // 
            impDeactPB.BackColor = Color.LightCyan;
            impDeactPB.BorderStyle = BorderStyle.FixedSingle;
            impDeactPB.CheckBoxList = new bool[]
    {
    true};
            impDeactPB.DrawMode = TreeViewDrawMode.OwnerDrawAll;
            impDeactPB.FullRowSelect = true;
            impDeactPB.HideSelection = false;
            impDeactPB.Indent = 5;
            impDeactPB.ItemHeight = 24;
            impDeactPB.Location = new Point(6, 28);
            impDeactPB.Name = "impDeactPB";
            impDeactPB.ReadOnly = false;
            impDeactPB.RingColor = Color.Red;
            impDeactPB.Size = new Size(379, 75);
            impDeactPB.TabIndex = 97;
            impDeactPB.AfterCheck += impDeactPB_AfterCheck;
            // 
            // gbp2_5
            // 
            gbp2_5.Controls.Add(btnSelect3);
            gbp2_5.Controls.Add(impActPB);
            gbp2_5.Location = new Point(10, 585);
            gbp2_5.Name = "gbp2_5";
            gbp2_5.Size = new Size(484, 110);
            gbp2_5.TabIndex = 148;
            gbp2_5.TabStop = false;
            gbp2_5.Text = "Control Button (Activate)";
            // 
            // btnSelect3
            // 
            btnSelect3.FlatStyle = FlatStyle.Flat;
            btnSelect3.Location = new Point(391, 28);
            btnSelect3.Name = "btnSelect3";
            btnSelect3.Size = new Size(87, 28);
            btnSelect3.TabIndex = 99;
            btnSelect3.Text = "Select";
            btnSelect3.UseVisualStyleBackColor = true;
            btnSelect3.Click += button3_Click;
            // 
            // impActPB
            // 
            impActPB.BackColor = Color.LightCyan;
            impActPB.BorderStyle = BorderStyle.FixedSingle;
            impActPB.CheckBoxList = new bool[]
    {
    true};
            impActPB.DrawMode = TreeViewDrawMode.OwnerDrawAll;
            impActPB.FullRowSelect = true;
            impActPB.HideSelection = false;
            impActPB.Indent = 5;
            impActPB.ItemHeight = 24;
            impActPB.Location = new Point(6, 28);
            impActPB.Name = "impActPB";
            impActPB.ReadOnly = false;
            impActPB.RingColor = Color.Red;
            impActPB.Size = new Size(379, 75);
            impActPB.TabIndex = 97;
            impActPB.AfterCheck += impActPB_AfterCheck;
            // 
            // gbp2_9
            // 
            gbp2_9.Controls.Add(fbInactive);
            gbp2_9.Controls.Add(fbActive);
            gbp2_9.Location = new Point(500, 494);
            gbp2_9.Name = "gbp2_9";
            gbp2_9.Size = new Size(484, 195);
            gbp2_9.TabIndex = 147;
            gbp2_9.TabStop = false;
            gbp2_9.Text = "Feedback/Indicator - on Push Bbuttons";
            // 
            // fbInactive
            // 
            fbInactive.BackColor = SystemColors.Window;
            fbInactive.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            fbInactive.Location = new Point(6, 107);
            fbInactive.Name = "fbInactive";
            fbInactive.Size = new Size(472, 80);
            fbInactive.TabIndex = 151;
            // 
            // fbActive
            // 
            fbActive.BackColor = SystemColors.Window;
            fbActive.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            fbActive.Location = new Point(6, 20);
            fbActive.Name = "fbActive";
            fbActive.Size = new Size(472, 80);
            fbActive.TabIndex = 150;
            // 
            // gbp2_4
            // 
            gbp2_4.Controls.Add(lbPirRange);
            gbp2_4.Controls.Add(occMinLevel);
            gbp2_4.Controls.Add(lbMiLv);
            gbp2_4.Controls.Add(pirRange);
            gbp2_4.Controls.Add(lbPIRSen);
            gbp2_4.Controls.Add(pirSens);
            gbp2_4.Controls.Add(lbOffFade);
            gbp2_4.Controls.Add(cbFDOnSpeed);
            gbp2_4.Controls.Add(occStayTime);            
            gbp2_4.Controls.Add(lbStoTm);
            gbp2_4.Controls.Add(lbMxLv);
            gbp2_4.Controls.Add(lbOffLv);
            gbp2_4.Controls.Add(occMaxLevel);
            gbp2_4.Controls.Add(occOffLevel);
            gbp2_4.Controls.Add(occTargetLux);
            gbp2_4.Controls.Add(lbTgrLv);
            gbp2_4.Location = new Point(10, 433);
            gbp2_4.Name = "gbp2_4";
            gbp2_4.Size = new Size(484, 146);
            gbp2_4.TabIndex = 146;
            gbp2_4.TabStop = false;
            gbp2_4.Text = "Occupancy Parameters";
            gbp2_4.UseCompatibleTextRendering = true;
            // 
            // lbPirRange
            // 
            lbPirRange.Location = new Point(247, 86);
            lbPirRange.Name = "lbPirRange";
            lbPirRange.Size = new Size(120, 16);
            lbPirRange.TabIndex = 71;
            lbPirRange.Text = "PIR Range:";
            lbPirRange.TextAlign = ContentAlignment.MiddleRight;
            // 
            // pirRange
            // 
            pirRange.BackColor = Color.LightCyan;
            pirRange.DropDownStyle = ComboBoxStyle.DropDownList;
            pirRange.FlatStyle = FlatStyle.Popup;
            pirRange.FormattingEnabled = true;
            pirRange.Location = new Point(373, 81);
            pirRange.Name = "pirRange";
            pirRange.Size = new Size(99, 24);
            pirRange.TabIndex = 6;
            pirRange.SelectedIndexChanged += occMaxLevel_SelectedIndexChanged;
            // 
            // lbPIRSen
            // 
            lbPIRSen.Location = new Point(7, 86);
            lbPIRSen.Name = "lbPIRSen";
            lbPIRSen.Size = new Size(120, 16);
            lbPIRSen.TabIndex = 69;
            lbPIRSen.Text = "PIR Sensitive:";
            lbPIRSen.TextAlign = ContentAlignment.MiddleRight;
            // 
            // pirSens
            // 
            pirSens.BackColor = Color.LightCyan;
            pirSens.DropDownStyle = ComboBoxStyle.DropDownList;
            pirSens.FlatStyle = FlatStyle.Popup;
            pirSens.FormattingEnabled = true;
            pirSens.Location = new Point(133, 81);
            pirSens.Name = "pirSens";
            pirSens.Size = new Size(99, 24);
            pirSens.TabIndex = 5;
            pirSens.SelectedIndexChanged += occMaxLevel_SelectedIndexChanged;
            // 
            // lbOffFade
            // 
            lbOffFade.Location = new Point(247, 56);
            lbOffFade.Name = "lbOffFade";
            lbOffFade.Size = new Size(120, 16);
            lbOffFade.TabIndex = 67;
            lbOffFade.Text = "Fade Off Speed:";
            lbOffFade.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cbFDOnSpeed
            // 
            cbFDOnSpeed.BackColor = Color.LightCyan;
            cbFDOnSpeed.DropDownStyle = ComboBoxStyle.DropDownList;
            cbFDOnSpeed.FlatStyle = FlatStyle.Popup;
            cbFDOnSpeed.FormattingEnabled = true;
            cbFDOnSpeed.Location = new Point(373, 51);
            cbFDOnSpeed.Name = "cbFDOnSpeed";
            cbFDOnSpeed.Size = new Size(99, 24);
            cbFDOnSpeed.TabIndex = 4;
            cbFDOnSpeed.SelectedIndexChanged += occMaxLevel_SelectedIndexChanged;
            // 
            // occStayTime
            // 
            occStayTime.BackColor = Color.LightCyan;
            occStayTime.BorderStyle = BorderStyle.FixedSingle;
            occStayTime.Location = new Point(133, 52);
            occStayTime.Name = "occStayTime";
            occStayTime.Size = new Size(95, 23);
            occStayTime.TabIndex = 3;
            occStayTime.TextChanged += occTargetLux_TextChanged;
            // 
            // lbStoTm
            // 
            lbStoTm.Location = new Point(7, 56);
            lbStoTm.Name = "lbStoTm";
            lbStoTm.Size = new Size(120, 16);
            lbStoTm.TabIndex = 65;
            lbStoTm.Text = "Stay-On Time:";
            lbStoTm.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lbMxLv
            // 
            lbMxLv.Location = new Point(7, 26);
            lbMxLv.Name = "lbMxLv";
            lbMxLv.Size = new Size(120, 16);
            lbMxLv.TabIndex = 58;
            lbMxLv.Text = "On/Max Level:";
            lbMxLv.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lbOffLv
            // 
            lbOffLv.Location = new Point(247, 26);
            lbOffLv.Name = "lbOffLv";
            lbOffLv.Size = new Size(120, 16);
            lbOffLv.TabIndex = 63;
            lbOffLv.Text = "Off Level:";
            lbOffLv.TextAlign = ContentAlignment.MiddleRight;
            // 
            // occMaxLevel
            // 
            occMaxLevel.BackColor = Color.LightCyan;
            occMaxLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            occMaxLevel.FlatStyle = FlatStyle.Popup;
            occMaxLevel.FormattingEnabled = true;
            occMaxLevel.Location = new Point(133, 21);
            occMaxLevel.Name = "occMaxLevel";
            occMaxLevel.Size = new Size(99, 24);
            occMaxLevel.TabIndex = 1;
            occMaxLevel.SelectedIndexChanged += occMaxLevel_SelectedIndexChanged;
            // 
            // occOffLevel
            // 
            occOffLevel.BackColor = Color.LightCyan;
            occOffLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            occOffLevel.FlatStyle = FlatStyle.Popup;
            occOffLevel.FormattingEnabled = true;
            occOffLevel.Location = new Point(373, 21);
            occOffLevel.Name = "occOffLevel";
            occOffLevel.Size = new Size(99, 24);
            occOffLevel.TabIndex = 2;
            occOffLevel.SelectedIndexChanged += occMaxLevel_SelectedIndexChanged;
            // 
            // occTargetLux
            // 
            occTargetLux.BackColor = Color.LightCyan;
            occTargetLux.BorderStyle = BorderStyle.FixedSingle;
            occTargetLux.Location = new Point(133, 113);
            occTargetLux.Name = "occTargetLux";
            occTargetLux.Size = new Size(95, 23);
            occTargetLux.TabIndex = 100;
            occTargetLux.TextChanged += occTargetLux_TextChanged;
            // 
            // lbMiLv
            // 
            lbMiLv.Location = new Point(247, 116);
            lbMiLv.Name = "lbMiLv";
            lbMiLv.Size = new Size(120, 16);
            lbMiLv.TabIndex = 61;
            lbMiLv.Text = "Min Level:";
            lbMiLv.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lbTgrLv
            // 
            lbTgrLv.Location = new Point(7, 116);
            lbTgrLv.Name = "lbTgrLv";
            lbTgrLv.Size = new Size(120, 16);
            lbTgrLv.TabIndex = 59;
            lbTgrLv.Text = "Target Light Level:";
            lbTgrLv.TextAlign = ContentAlignment.MiddleRight;
            // 
            // occMinLevel
            // 
            occMinLevel.BackColor = Color.LightCyan;
            occMinLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            occMinLevel.FlatStyle = FlatStyle.Popup;
            occMinLevel.FormattingEnabled = true;
            occMinLevel.Location = new Point(373, 111);
            occMinLevel.Name = "occMinLevel";
            occMinLevel.Size = new Size(99, 24);
            occMinLevel.TabIndex = 101;
            occMinLevel.SelectedIndexChanged += occMaxLevel_SelectedIndexChanged;
            // 
            // gbp2_3
            // 
            gbp2_3.Controls.Add(cbIncLight);
            gbp2_3.Controls.Add(occMdOccupancy);
            gbp2_3.Controls.Add(occMdVacancy);
            gbp2_3.Location = new Point(10, 322);
            gbp2_3.Name = "gbp2_3";
            gbp2_3.Size = new Size(484, 86);
            gbp2_3.TabIndex = 145;
            gbp2_3.TabStop = false;
            gbp2_3.Text = "Action Type";
            gbp2_3.UseCompatibleTextRendering = true;
            // 
            // occMdOccupancy
            // 
            occMdOccupancy.EditableColor = Color.LightCyan;
            occMdOccupancy.FocusedColor = Color.Transparent;
            occMdOccupancy.FocusedRingColor = Color.DarkOrange;
            occMdOccupancy.Location = new Point(12, 26);
            occMdOccupancy.Name = "occMdOccupancy";
            occMdOccupancy.ReadOnly = false;
            occMdOccupancy.Size = new Size(220, 20);
            occMdOccupancy.TabIndex = 52;
            occMdOccupancy.TabStop = true;
            occMdOccupancy.Tag = "Down";
            occMdOccupancy.Text = "Occupancy Control";
            occMdOccupancy.UseVisualStyleBackColor = true;
            occMdOccupancy.CheckedChanged += occMdOccupancy_CheckedChanged;
            // 
            // occMdVacancy
            // 
            occMdVacancy.EditableColor = Color.LightCyan;
            occMdVacancy.FocusedColor = Color.Transparent;
            occMdVacancy.FocusedRingColor = Color.DarkOrange;
            occMdVacancy.Location = new Point(248, 26);
            occMdVacancy.Name = "occMdVacancy";
            occMdVacancy.ReadOnly = false;
            occMdVacancy.Size = new Size(220, 20);
            occMdVacancy.TabIndex = 56;
            occMdVacancy.TabStop = true;
            occMdVacancy.Tag = "Click";
            occMdVacancy.Text = "Vacant Off (Semi-Auto)";
            occMdVacancy.UseVisualStyleBackColor = true;
            occMdVacancy.CheckedChanged += occMdOccupancy_CheckedChanged;
            // 
            // gbp2_7
            // 
            gbp2_7.Controls.Add(tbLongTime);
            gbp2_7.Controls.Add(tbLong);
            gbp2_7.Controls.Add(tbClick);
            gbp2_7.Controls.Add(tbDown);
            gbp2_7.Controls.Add(tbRelease);
            gbp2_7.Controls.Add(label10);
            gbp2_7.Controls.Add(tbDouble);
            gbp2_7.Location = new Point(500, 128);
            gbp2_7.Name = "gbp2_7";
            gbp2_7.Size = new Size(484, 94);
            gbp2_7.TabIndex = 89;
            gbp2_7.TabStop = false;
            gbp2_7.Text = "Button Control Behaviour";
            gbp2_7.UseCompatibleTextRendering = true;
            // 
            // tbLong
            // 
            tbLong.EditableColor = Color.LightCyan;
            tbLong.FocusedColor = Color.Transparent;
            tbLong.FocusedRingColor = Color.DarkOrange;
            tbLong.Location = new Point(166, 57);
            tbLong.Name = "tbLong";
            tbLong.ReadOnly = false;
            tbLong.Size = new Size(140, 20);
            tbLong.TabIndex = 8;
            tbLong.TabStop = true;
            tbLong.Tag = "Long";
            tbLong.Text = "Long Press";
            tbLong.UseVisualStyleBackColor = true;
            tbLong.CheckedChanged += tbDown_CheckedChanged;
            // 
            // tbClick
            // 
            tbClick.EditableColor = Color.LightCyan;
            tbClick.FocusedColor = Color.Transparent;
            tbClick.FocusedRingColor = Color.DarkOrange;
            tbClick.Location = new Point(320, 27);
            tbClick.Name = "tbClick";
            tbClick.ReadOnly = false;
            tbClick.Size = new Size(140, 20);
            tbClick.TabIndex = 6;
            tbClick.TabStop = true;
            tbClick.Tag = "Click";
            tbClick.Text = "Short Click";
            tbClick.UseVisualStyleBackColor = true;
            tbClick.CheckedChanged += tbDown_CheckedChanged;
            // 
            // tbDown
            // 
            tbDown.EditableColor = Color.LightCyan;
            tbDown.FocusedColor = Color.Transparent;
            tbDown.FocusedRingColor = Color.DarkOrange;
            tbDown.Location = new Point(12, 27);
            tbDown.Name = "tbDown";
            tbDown.ReadOnly = false;
            tbDown.Size = new Size(140, 20);
            tbDown.TabIndex = 4;
            tbDown.TabStop = true;
            tbDown.Tag = "Down";
            tbDown.Text = "Press Down";
            tbDown.UseVisualStyleBackColor = true;
            tbDown.CheckedChanged += tbDown_CheckedChanged;
            // 
            // tbRelease
            // 
            tbRelease.EditableColor = Color.LightCyan;
            tbRelease.FocusedColor = Color.Transparent;
            tbRelease.FocusedRingColor = Color.DarkOrange;
            tbRelease.Location = new Point(166, 27);
            tbRelease.Name = "tbRelease";
            tbRelease.ReadOnly = false;
            tbRelease.Size = new Size(140, 20);
            tbRelease.TabIndex = 5;
            tbRelease.TabStop = true;
            tbRelease.Tag = "Release";
            tbRelease.Text = "Press Release";
            tbRelease.UseVisualStyleBackColor = true;
            tbRelease.CheckedChanged += tbDown_CheckedChanged;
            // 
            // tbDouble
            // 
            tbDouble.EditableColor = Color.LightCyan;
            tbDouble.FocusedColor = Color.Transparent;
            tbDouble.FocusedRingColor = Color.DarkOrange;
            tbDouble.Location = new Point(12, 57);
            tbDouble.Name = "tbDouble";
            tbDouble.ReadOnly = false;
            tbDouble.Size = new Size(140, 20);
            tbDouble.TabIndex = 7;
            tbDouble.TabStop = true;
            tbDouble.Tag = "Double";
            tbDouble.Text = "Double Click";
            tbDouble.UseVisualStyleBackColor = true;
            tbDouble.CheckedChanged += tbDown_CheckedChanged;
            // 
            // gbp2_2
            // 
            gbp2_2.Controls.Add(inpLight);
            gbp2_2.Controls.Add(inpOccp);
            gbp2_2.Controls.Add(btnSelect2);
            gbp2_2.Controls.Add(btnSelect1);
            gbp2_2.Controls.Add(lblighSen);
            gbp2_2.Controls.Add(lbOccp);
            gbp2_2.Location = new Point(10, 81);
            gbp2_2.Name = "gbp2_2";
            gbp2_2.Size = new Size(484, 231);
            gbp2_2.TabIndex = 89;
            gbp2_2.TabStop = false;
            gbp2_2.Text = "Control Sensors";
            gbp2_2.UseCompatibleTextRendering = true;
            // 
            // inpLight
            // 
            inpLight.BackColor = Color.LightCyan;
            inpLight.BorderStyle = BorderStyle.FixedSingle;
            inpLight.CheckBoxList = new bool[]
    {
    true};
            inpLight.DrawMode = TreeViewDrawMode.OwnerDrawAll;
            inpLight.FullRowSelect = true;
            inpLight.HideSelection = false;
            inpLight.Indent = 5;
            inpLight.ItemHeight = 24;
            inpLight.Location = new Point(5, 150);
            inpLight.Name = "inpLight";
            inpLight.ReadOnly = false;
            inpLight.RingColor = Color.Red;
            inpLight.Size = new Size(379, 75);
            inpLight.TabIndex = 99;
            inpLight.AfterCheck += inpLight_AfterCheck;
            // 
            // inpOccp
            // 
            inpOccp.BackColor = Color.LightCyan;
            inpOccp.BorderStyle = BorderStyle.FixedSingle;
            inpOccp.CheckBoxList = new bool[]
    {
    true};
            inpOccp.DrawMode = TreeViewDrawMode.OwnerDrawAll;
            inpOccp.FullRowSelect = true;
            inpOccp.HideSelection = false;
            inpOccp.Indent = 5;
            inpOccp.ItemHeight = 24;
            inpOccp.Location = new Point(6, 46);
            inpOccp.Name = "inpOccp";
            inpOccp.ReadOnly = false;
            inpOccp.RingColor = Color.Red;
            inpOccp.Size = new Size(379, 75);
            inpOccp.TabIndex = 98;
            inpOccp.AfterCheck += inpOccp_AfterCheck;
            // 
            // btnSelect2
            // 
            btnSelect2.FlatStyle = FlatStyle.Flat;
            btnSelect2.Location = new Point(390, 150);
            btnSelect2.Name = "btnSelect2";
            btnSelect2.Size = new Size(87, 28);
            btnSelect2.TabIndex = 53;
            btnSelect2.Text = "Select";
            btnSelect2.UseVisualStyleBackColor = true;
            btnSelect2.Click += button2_Click;
            // 
            // btnSelect1
            // 
            btnSelect1.FlatStyle = FlatStyle.Flat;
            btnSelect1.Location = new Point(390, 46);
            btnSelect1.Name = "btnSelect1";
            btnSelect1.Size = new Size(87, 28);
            btnSelect1.TabIndex = 52;
            btnSelect1.Text = "Select";
            btnSelect1.UseVisualStyleBackColor = true;
            btnSelect1.Click += button1_Click;
            // 
            // lblighSen
            // 
            lblighSen.Location = new Point(3, 128);
            lblighSen.Name = "lblighSen";
            lblighSen.Size = new Size(381, 16);
            lblighSen.TabIndex = 50;
            lblighSen.Text = "Light Sensor:";
            lblighSen.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbOccp
            // 
            lbOccp.Location = new Point(6, 24);
            lbOccp.Name = "lbOccp";
            lbOccp.Size = new Size(378, 16);
            lbOccp.TabIndex = 48;
            lbOccp.Text = "Occupancy:";
            lbOccp.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // gbp2_1
            // 
            gbp2_1.Controls.Add(appCtrl);
            gbp2_1.Location = new Point(10, 13);
            gbp2_1.Name = "gbp2_1";
            gbp2_1.Size = new Size(484, 63);
            gbp2_1.TabIndex = 88;
            gbp2_1.TabStop = false;
            gbp2_1.Text = "Application Controller";
            gbp2_1.UseCompatibleTextRendering = true;
            // 
            // appCtrl
            // 
            appCtrl.EditableColor = Color.LightCyan;
            appCtrl.FocusedColor = Color.Transparent;
            appCtrl.FocusedRingColor = Color.DarkOrange;
            appCtrl.LeftAlight = true;
            appCtrl.Location = new Point(8, 26);
            appCtrl.Name = "appCtrl";
            appCtrl.ReadOnly = false;
            appCtrl.Size = new Size(461, 20);
            appCtrl.TabIndex = 10;
            appCtrl.Text = "Use Internal Application Controller";
            appCtrl.TickColor = SystemColors.ControlText;
            appCtrl.UseVisualStyleBackColor = true;
            appCtrl.CheckedChanged += appCtrl_CheckedChanged;
            // 
            // gbp2_8
            // 
            gbp2_8.Controls.Add(label46);
            gbp2_8.Controls.Add(label45);
            gbp2_8.Controls.Add(label44);
            gbp2_8.Controls.Add(label43);
            gbp2_8.Controls.Add(label32);
            gbp2_8.Controls.Add(lbPDSTM);
            gbp2_8.Controls.Add(pbtnStuck);
            gbp2_8.Controls.Add(label36);
            gbp2_8.Controls.Add(lbDCTM);
            gbp2_8.Controls.Add(pbtnDoubClick);
            gbp2_8.Controls.Add(lbPDWN3);
            gbp2_8.Controls.Add(lbRLUP2);
            gbp2_8.Controls.Add(lbPDWN2);
            gbp2_8.Controls.Add(label75);
            gbp2_8.Controls.Add(label76);
            gbp2_8.Controls.Add(label77);
            gbp2_8.Controls.Add(label78);
            gbp2_8.Controls.Add(label81);
            gbp2_8.Controls.Add(label82);
            gbp2_8.Controls.Add(label83);
            gbp2_8.Controls.Add(lbRLUP1);
            gbp2_8.Controls.Add(label85);
            gbp2_8.Controls.Add(label86);
            gbp2_8.Controls.Add(label87);
            gbp2_8.Controls.Add(label88);
            gbp2_8.Controls.Add(label89);
            gbp2_8.Controls.Add(lbLPRTM);
            gbp2_8.Controls.Add(lbSCCTM);
            gbp2_8.Controls.Add(label92);
            gbp2_8.Controls.Add(lbCPD);
            gbp2_8.Controls.Add(label94);
            gbp2_8.Controls.Add(label95);
            gbp2_8.Controls.Add(pbtnShortClick);
            gbp2_8.Controls.Add(lbPDWN1);
            gbp2_8.Controls.Add(pbtnLongRepeat);
            gbp2_8.Location = new Point(500, 228);
            gbp2_8.Name = "gbp2_8";
            gbp2_8.Size = new Size(484, 260);
            gbp2_8.TabIndex = 3;
            gbp2_8.TabStop = false;
            gbp2_8.Text = "Push Button Timming";
            gbp2_8.UseCompatibleTextRendering = true;
            // 
            // label46
            // 
            label46.BackColor = Color.DodgerBlue;
            label46.BorderStyle = BorderStyle.FixedSingle;
            label46.Location = new Point(273, 201);
            label46.Name = "label46";
            label46.Size = new Size(4, 33);
            label46.TabIndex = 132;
            // 
            // label45
            // 
            label45.BorderStyle = BorderStyle.FixedSingle;
            label45.Location = new Point(324, 206);
            label45.Name = "label45";
            label45.Size = new Size(2, 20);
            label45.TabIndex = 131;
            // 
            // label44
            // 
            label44.BorderStyle = BorderStyle.FixedSingle;
            label44.Location = new Point(298, 206);
            label44.Name = "label44";
            label44.Size = new Size(2, 20);
            label44.TabIndex = 130;
            // 
            // label43
            // 
            label43.BackColor = Color.Red;
            label43.BorderStyle = BorderStyle.FixedSingle;
            label43.Location = new Point(440, 201);
            label43.Name = "label43";
            label43.Size = new Size(4, 33);
            label43.TabIndex = 129;
            // 
            // label32
            // 
            label32.BorderStyle = BorderStyle.FixedSingle;
            label32.Location = new Point(324, 216);
            label32.Name = "label32";
            label32.Size = new Size(140, 2);
            label32.TabIndex = 128;
            // 
            // lbPDSTM
            // 
            lbPDSTM.Location = new Point(310, 160);
            lbPDSTM.Name = "lbPDSTM";
            lbPDSTM.Size = new Size(163, 20);
            lbPDSTM.TabIndex = 127;
            lbPDSTM.Text = "Press Down Stuck Time";
            lbPDSTM.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pbtnStuck
            // 
            pbtnStuck.BackColor = Color.LightCyan;
            pbtnStuck.FlatStyle = FlatStyle.Popup;
            pbtnStuck.FormattingEnabled = true;
            pbtnStuck.Location = new Point(334, 184);
            pbtnStuck.Name = "pbtnStuck";
            pbtnStuck.Size = new Size(99, 24);
            pbtnStuck.TabIndex = 4;
            pbtnStuck.TextChanged += pbtnShortClick_TextUpdate;
            pbtnStuck.Leave += pbtnShortClick_Leave;
            // 
            // label36
            // 
            label36.BackColor = Color.DodgerBlue;
            label36.BorderStyle = BorderStyle.FixedSingle;
            label36.Location = new Point(147, 186);
            label36.Name = "label36";
            label36.Size = new Size(107, 5);
            label36.TabIndex = 125;
            // 
            // lbDCTM
            // 
            lbDCTM.Location = new Point(120, 230);
            lbDCTM.Name = "lbDCTM";
            lbDCTM.Size = new Size(155, 20);
            lbDCTM.TabIndex = 124;
            lbDCTM.Text = "Double Click Time";
            lbDCTM.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pbtnDoubClick
            // 
            pbtnDoubClick.BackColor = Color.LightCyan;
            pbtnDoubClick.FlatStyle = FlatStyle.Popup;
            pbtnDoubClick.FormattingEnabled = true;
            pbtnDoubClick.Location = new Point(151, 198);
            pbtnDoubClick.Name = "pbtnDoubClick";
            pbtnDoubClick.Size = new Size(99, 24);
            pbtnDoubClick.TabIndex = 3;
            pbtnDoubClick.TextChanged += pbtnShortClick_TextUpdate;
            pbtnDoubClick.Leave += pbtnShortClick_Leave;
            // 
            // lbPDWN3
            // 
            lbPDWN3.Location = new Point(216, 151);
            lbPDWN3.Name = "lbPDWN3";
            lbPDWN3.Size = new Size(89, 20);
            lbPDWN3.TabIndex = 122;
            lbPDWN3.Text = "Press Down";
            lbPDWN3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbRLUP2
            // 
            lbRLUP2.Location = new Point(103, 151);
            lbRLUP2.Name = "lbRLUP2";
            lbRLUP2.Size = new Size(83, 20);
            lbRLUP2.TabIndex = 121;
            lbRLUP2.Text = "Release Up";
            lbRLUP2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbPDWN2
            // 
            lbPDWN2.Location = new Point(15, 151);
            lbPDWN2.Name = "lbPDWN2";
            lbPDWN2.Size = new Size(83, 20);
            lbPDWN2.TabIndex = 120;
            lbPDWN2.Text = "Press Down";
            lbPDWN2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label75
            // 
            label75.BorderStyle = BorderStyle.FixedSingle;
            label75.Location = new Point(256, 216);
            label75.Name = "label75";
            label75.Size = new Size(42, 2);
            label75.TabIndex = 119;
            // 
            // label76
            // 
            label76.BorderStyle = BorderStyle.FixedSingle;
            label76.Location = new Point(256, 176);
            label76.Name = "label76";
            label76.Size = new Size(2, 40);
            label76.TabIndex = 118;
            // 
            // label77
            // 
            label77.BorderStyle = BorderStyle.FixedSingle;
            label77.Location = new Point(143, 176);
            label77.Name = "label77";
            label77.Size = new Size(114, 2);
            label77.TabIndex = 117;
            // 
            // label78
            // 
            label78.BorderStyle = BorderStyle.FixedSingle;
            label78.Location = new Point(143, 176);
            label78.Name = "label78";
            label78.Size = new Size(2, 40);
            label78.TabIndex = 116;
            // 
            // label81
            // 
            label81.BorderStyle = BorderStyle.FixedSingle;
            label81.Location = new Point(8, 176);
            label81.Name = "label81";
            label81.Size = new Size(56, 2);
            label81.TabIndex = 113;
            // 
            // label82
            // 
            label82.BorderStyle = BorderStyle.FixedSingle;
            label82.Location = new Point(62, 176);
            label82.Name = "label82";
            label82.Size = new Size(2, 40);
            label82.TabIndex = 112;
            // 
            // label83
            // 
            label83.BorderStyle = BorderStyle.FixedSingle;
            label83.Location = new Point(62, 216);
            label83.Name = "label83";
            label83.Size = new Size(83, 2);
            label83.TabIndex = 111;
            // 
            // lbRLUP1
            // 
            lbRLUP1.Location = new Point(375, 102);
            lbRLUP1.Name = "lbRLUP1";
            lbRLUP1.Size = new Size(90, 20);
            lbRLUP1.TabIndex = 110;
            lbRLUP1.Text = "Release Up";
            lbRLUP1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label85
            // 
            label85.BackColor = Color.Lime;
            label85.BorderStyle = BorderStyle.FixedSingle;
            label85.Location = new Point(354, 78);
            label85.Name = "label85";
            label85.Size = new Size(4, 33);
            label85.TabIndex = 109;
            // 
            // label86
            // 
            label86.BackColor = Color.Lime;
            label86.BorderStyle = BorderStyle.FixedSingle;
            label86.Location = new Point(254, 78);
            label86.Name = "label86";
            label86.Size = new Size(4, 33);
            label86.TabIndex = 108;
            // 
            // label87
            // 
            label87.BorderStyle = BorderStyle.FixedSingle;
            label87.Location = new Point(421, 40);
            label87.Name = "label87";
            label87.Size = new Size(56, 2);
            label87.TabIndex = 107;
            // 
            // label88
            // 
            label88.BorderStyle = BorderStyle.FixedSingle;
            label88.Location = new Point(420, 40);
            label88.Name = "label88";
            label88.Size = new Size(2, 54);
            label88.TabIndex = 106;
            // 
            // label89
            // 
            label89.BorderStyle = BorderStyle.FixedSingle;
            label89.Location = new Point(8, 40);
            label89.Name = "label89";
            label89.Size = new Size(56, 2);
            label89.TabIndex = 105;
            // 
            // lbLPRTM
            // 
            lbLPRTM.Location = new Point(244, 26);
            lbLPRTM.Name = "lbLPRTM";
            lbLPRTM.Size = new Size(170, 20);
            lbLPRTM.TabIndex = 104;
            lbLPRTM.Text = "Long Press Repeat Time";
            lbLPRTM.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbSCCTM
            // 
            lbSCCTM.Location = new Point(80, 26);
            lbSCCTM.Name = "lbSCCTM";
            lbSCCTM.Size = new Size(158, 20);
            lbSCCTM.TabIndex = 103;
            lbSCCTM.Text = "Short Click Check Time";
            lbSCCTM.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label92
            // 
            label92.BackColor = Color.Orange;
            label92.BorderStyle = BorderStyle.FixedSingle;
            label92.Location = new Point(154, 78);
            label92.Name = "label92";
            label92.Size = new Size(4, 33);
            label92.TabIndex = 101;
            // 
            // lbCPD
            // 
            lbCPD.Location = new Point(118, 113);
            lbCPD.Name = "lbCPD";
            lbCPD.Size = new Size(255, 20);
            lbCPD.TabIndex = 94;
            lbCPD.Text = "Continue pressing down";
            lbCPD.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label94
            // 
            label94.BorderStyle = BorderStyle.FixedSingle;
            label94.Location = new Point(62, 40);
            label94.Name = "label94";
            label94.Size = new Size(2, 55);
            label94.TabIndex = 100;
            // 
            // label95
            // 
            label95.BorderStyle = BorderStyle.FixedSingle;
            label95.Location = new Point(63, 93);
            label95.Name = "label95";
            label95.Size = new Size(359, 2);
            label95.TabIndex = 99;
            // 
            // pbtnShortClick
            // 
            pbtnShortClick.BackColor = Color.LightCyan;
            pbtnShortClick.FlatStyle = FlatStyle.Popup;
            pbtnShortClick.FormattingEnabled = true;
            pbtnShortClick.Location = new Point(107, 51);
            pbtnShortClick.Name = "pbtnShortClick";
            pbtnShortClick.Size = new Size(99, 24);
            pbtnShortClick.TabIndex = 1;
            pbtnShortClick.TextChanged += pbtnShortClick_TextUpdate;
            pbtnShortClick.Leave += pbtnShortClick_Leave;
            // 
            // lbPDWN1
            // 
            lbPDWN1.Location = new Point(17, 102);
            lbPDWN1.Name = "lbPDWN1";
            lbPDWN1.Size = new Size(89, 20);
            lbPDWN1.TabIndex = 92;
            lbPDWN1.Text = "Press Down";
            lbPDWN1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pbtnLongRepeat
            // 
            pbtnLongRepeat.BackColor = Color.LightCyan;
            pbtnLongRepeat.FlatStyle = FlatStyle.Popup;
            pbtnLongRepeat.FormattingEnabled = true;
            pbtnLongRepeat.Location = new Point(277, 51);
            pbtnLongRepeat.Name = "pbtnLongRepeat";
            pbtnLongRepeat.Size = new Size(99, 24);
            pbtnLongRepeat.TabIndex = 2;
            pbtnLongRepeat.TextChanged += pbtnShortClick_TextUpdate;
            pbtnLongRepeat.Leave += pbtnShortClick_Leave;
            // 
            // panel2
            // 
            panel2.Controls.Add(btnDelete);
            panel2.Dock = DockStyle.Bottom;
            panel2.Location = new Point(0, 751);
            panel2.Name = "panel2";
            panel2.Size = new Size(1035, 42);
            panel2.TabIndex = 51;
            panel2.Visible = false;
            // 
            // btnDelete
            // 
            btnDelete.FlatStyle = FlatStyle.Flat;
            btnDelete.Location = new Point(10, 6);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(110, 32);
            btnDelete.TabIndex = 46;
            btnDelete.Text = "Delete";
            btnDelete.UseVisualStyleBackColor = true;
            // 
            // cbIncLight
            // 
            cbIncLight.EditableColor = Color.LightCyan;
            cbIncLight.FocusedColor = Color.Transparent;
            cbIncLight.FocusedRingColor = Color.DarkOrange;
            cbIncLight.LeftAlight = true;
            cbIncLight.Location = new Point(12, 54);
            cbIncLight.Name = "cbIncLight";
            cbIncLight.ReadOnly = false;
            cbIncLight.Size = new Size(461, 20);
            cbIncLight.TabIndex = 57;
            cbIncLight.Text = "Include smart light adjustor";
            cbIncLight.TickColor = SystemColors.ControlText;
            cbIncLight.UseVisualStyleBackColor = true;
            cbIncLight.CheckedChanged += cbIncLight_CheckedChanged;
            // 
            // SGSE_UI_Option_Occupancy
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = SystemColors.Window;
            Controls.Add(panel1);
            Controls.Add(panel2);
            DoubleBuffered = true;
            Font = new Font("Microsoft JhengHei", 9F);
            Name = "SGSE_UI_Option_Occupancy";
            Size = new Size(1035, 793);
            panel1.ResumeLayout(false);
            gbp2_6.ResumeLayout(false);
            gbp2_5.ResumeLayout(false);
            gbp2_9.ResumeLayout(false);
            gbp2_4.ResumeLayout(false);
            gbp2_4.PerformLayout();
            gbp2_3.ResumeLayout(false);
            gbp2_7.ResumeLayout(false);
            gbp2_7.PerformLayout();
            gbp2_2.ResumeLayout(false);
            gbp2_1.ResumeLayout(false);
            gbp2_8.ResumeLayout(false);
            panel2.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
