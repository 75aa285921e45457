/*
 * Edits one region's colour-wheel input control through a dimmer options panel. setAccessDevice
 * finds or creates the control object, initInputControlObject fills in missing lists with
 * defaults, and updateDALIText copies the stored values into the widgets. Each widget's handler
 * then writes back into the shared selCtrl: the nine ControlAdditionParameters, the three
 * Feedbacks strings, the BTN timing string and up to three input instance slots. The
 * stopHandleEvents flag is raised whenever code itself sets widget values, so handlers return
 * early and write nothing back. The mode radio buttons switch between two sets of group boxes, one
 * with the one-button assignment group and one with the three-button group.
 */
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali.api;
using mivanor.agv4.dali.config;
using mivanor.agv4.dali.config.codegen;
using mivanor.agv4.dali.objs;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace mivanor.agv4.configurator.engines.UICtrl
{
    public partial class SGSE_UI_Option_Dimmer : UserControl, LanguagChangable, InputInstanceSelectFilter
    {
        GroupBox[] groupBoxs1 = null;
        GroupBox[] groupBoxs2 = null;
        GroupBoxReorder gboxReoder = null;

        public SGSE_UI_Option_Dimmer()
        {
            InitializeComponent();
            // Display texts are applied right after the widgets exist and before any data is
            // loaded.
            changeLanguageTextAtPost();
            // Handlers test this flag, and selCtrl is still null during construction, so filling
            // item lists here must not reach them.
            stopHandleEvents = true;
            // ColorLabel, FeedbackLv and FeedbaclCL share one row order: 0 is Off, 1 is On and 2
            // is colour temperature mode. This matches the order of the three Feedbacks entries.
            this.ColorLabel = new Label[] {this.label4,this.label3,this.label25 };
            FBACReds = new Label[] { FBAC1red0, FBAC1red1, FBAC1red2, FBAC1red3 };
            FBACGreens = new Label[] { FBAC1green0, FBAC1green1, FBAC1green2, FBAC1green3 };
            FBACBlues = new Label[] { FBAC1blue0, FBAC1blue1, FBAC1blue2, FBAC1blue3 };

            FBAC2Reds = new Label[] { FBAC2red0, FBAC2red1, FBAC2red2, FBAC2red3 };
            FBAC2Greens = new Label[] { FBAC2green0, FBAC2green1, FBAC2green2, FBAC2green3 };
            FBAC2Blues = new Label[] { FBAC2blue0, FBAC2blue1, FBAC2blue2, FBAC2blue3 };

            FBIAReds = new Label[] { FBIAred0, FBIAred1, FBIAred2, FBIAred3 };
            FBIAGreens = new Label[] { FBIAgreen0, FBIAgreen1, FBIAgreen2, FBIAgreen3 };
            FBIABlues = new Label[] { FBIAblue0, FBIAblue1, FBIAblue2, FBIAblue3 };

            this.FeedbackLv = new ComboBox[] { fbOffLv, fbOnLv1, fbCCTLv2 };
            FeedbaclCL[0, 0] = FBIAReds;
            FeedbaclCL[0, 1] = FBIAGreens;
            FeedbaclCL[0, 2] = FBIABlues;
            FeedbaclCL[1, 0] = FBACReds;
            FeedbaclCL[1, 1] = FBACGreens;
            FeedbaclCL[1, 2] = FBACBlues;
            FeedbaclCL[2, 0] = FBAC2Reds;
            FeedbaclCL[2, 1] = FBAC2Greens;
            FeedbaclCL[2, 2] = FBAC2Blues;

            // The items run from 0 to 255 in order, so a combo's SelectedIndex is the level
            // itself; fbOnLv_SelectedIndexChanged and updateDALIText both rely on that.
            String[] ss = new string[256];
            for(int i = 0; i < 256; i++)
            {
                ss[i] = i.ToString();
            }

            fbOffLv.Items.AddRange(ss);
            fbOnLv1.Items.AddRange(ss);
            fbCCTLv2.Items.AddRange(ss);

            List<String> ss2 = new List<string>();

            for(int i = 0; i < 256; i++)
            {
                // Gives 256 entries from 0mS to 5100mS in 20 ms steps; for example, i = 20 gives
                // "400mS". The mS suffix is the form parseTimeString reads back.
                ss2.Add((i*20).ToString()+"mS");
            }

            pbtnShortClick.Items.AddRange(ss2.ToArray());
            ss2.Clear();

            // Gives 101 entries, 0mS to 2000mS, shared by the double click and long repeat boxes.
            for (int i = 0; i < 101; i++)
            {
                ss2.Add((i * 20).ToString() + "mS");
            }

            pbtnDoubClick.Items.AddRange(ss2.ToArray());
            pbtnLongRepeat.Items.AddRange(ss2.ToArray());
            ss2.Clear();

            // Stuck time is offered in whole seconds, from 0S to 255S.
            for (int i = 0; i < 256; i++)
            {
                ss2.Add(i.ToString() + "S");
            }

            pbtnStuck.Items.AddRange(ss2.ToArray());

            // Both sets share the type, timing and feedback groups. They differ only in holding
            // the one-button group (gbp2_2) or the three-button group (gbp2_3).
            groupBoxs1 = new GroupBox[] { gbp2_1, gbp2_2 , gbp2_4 , gbp2_5 };
            groupBoxs2 = new GroupBox[] { gbp2_1, gbp2_3 , gbp2_4 , gbp2_5 };

            // Starts from an empty set and shows the one-button set; updateDALIText later picks
            // the set from the stored mode.
            gboxReoder = new GroupBoxReorder(new GroupBox[0]  ,panel1, components, lbOOCTB, 1);
            gboxReoder.changeGroupBox(groupBoxs1);
            stopHandleEvents = false;
        }

        /// <summary>
        /// True while code is writing widget values. Every handler returns at once while it is set.
        /// </summary>
        private bool stopHandleEvents = true;
        dali.MivanorGateway gateway;
        UICnfRegion region;
        UICnfRegionUserInputControl selCtrl;
        /// <summary>
        /// Set in findInputControlObject: 0 for a single-channel gateway, otherwise the channel of
        /// the region's first member gear.
        /// </summary>
        int workingChannel;

        /// <summary>
        /// Binds the panel to a gateway and region. Order matters: findInputControlObject sets
        /// selCtrl, which updateDALIText then reads. The finally block clears the flag even if
        /// loading throws.
        /// </summary>
        public void setAccessDevice(dali.MivanorGateway daligateway, UICnfRegion acdev)
        {
            gateway = daligateway;
            this.region = acdev;
            try
            {
                stopHandleEvents = true;
                findInputControlObject();
                updateDALIText();
            }
            finally
            {
                stopHandleEvents = false;
            }
        }

        /// <summary>
        /// Repairs the object in place. A list shorter than this panel needs is replaced whole by
        /// defaults rather than padded, so a Feedbacks list with two entries loses both. The
        /// parameter defaults follow the index layout used by dmMin_TextChanged and updateDALIText:
        /// mode, CCT flag, four arc levels at indices 2 to 5, CCT min and max with a K suffix, and
        /// dim steps.
        /// </summary>
        public static void initInputControlObject(UICnfRegionUserInputControl ctlObj)
        {
            if (ctlObj.Feedbacks.Count < 3)
            {
                ctlObj.Feedbacks.Clear();
                // Each feedback string is "level.red.green.blue", with colour levels 0..3, in the
                // order Off, On, CCT mode.
                ctlObj.Feedbacks.Add("254.3.0.0");
                ctlObj.Feedbacks.Add("254.0.0.3");
                ctlObj.Feedbacks.Add("254.3.3.0");
            }

            if (ctlObj.ControlCommand.Count < 2)
            {
                ctlObj.ControlCommand.Clear();
                ctlObj.ControlCommand.Add("D0");
                ctlObj.ControlCommand.Add("DIM");
            }

            if (ctlObj.ControlAdditionParameters.Count < 9)
            {
                ctlObj.ControlAdditionParameters.Clear();
                ctlObj.ControlAdditionParameters.Add("THREE");
                ctlObj.ControlAdditionParameters.Add("USECCT");
                ctlObj.ControlAdditionParameters.Add("94");
                ctlObj.ControlAdditionParameters.Add("126");
                ctlObj.ControlAdditionParameters.Add("222");
                ctlObj.ControlAdditionParameters.Add("254");
                ctlObj.ControlAdditionParameters.Add("2700K");
                ctlObj.ControlAdditionParameters.Add("5700K");
                ctlObj.ControlAdditionParameters.Add("10");
            }

            // Any behaviour other than the three radio options is reset to along-with-dimming, so
            // one cctBy radio matches in updateDALIText.
            if ((ctlObj.InputBehaviour != UICnfUserInputControls.InputBehaviours.CWHEEL_BTN_DLONG ) &&
                (ctlObj.InputBehaviour != UICnfUserInputControls.InputBehaviours.CWHEEL_BTN_2BTN) &&
                (ctlObj.InputBehaviour != UICnfUserInputControls.InputBehaviours.CWHEEL_B_ALONG))
            {
                ctlObj.InputBehaviour = UICnfUserInputControls.InputBehaviours.CWHEEL_B_ALONG;
            }
        }

        /// <summary>
        /// Takes the first colour-wheel control in the region. When there is none, it creates one
        /// and adds it, so the region always holds one after this call. A found control with no
        /// region link is relinked to this region.
        /// </summary>
        private void findInputControlObject()
        {
            int sz = this.region.UserInputControls.Count;

            this.selCtrl = null;
            for (int x = 0; x < this.region.UserInputControls.Count; x++)
            {
                if (this.region.UserInputControls[x].ControlType == UICnfUserInputControls.ControlTypes.COLOURWHEEL_CONTROL)
                {
                    this.selCtrl = this.region.UserInputControls[x];
                    break;
                }
            }

            if (this.selCtrl == null)
            {
                this.selCtrl = new UICnfRegionUserInputControl(UICnfUserInputControls.ControlTypes.COLOURWHEEL_CONTROL);
                this.selCtrl.ControlRegion = this.region;
                this.region.UserInputControls.Add(this.selCtrl);
            }else if (this.selCtrl.ControlRegion == null){
                this.selCtrl.ControlRegion = this.region;
            }

            initInputControlObject(this.selCtrl);

            if (this.gateway.Channels.Length == 1)
            {
                this.workingChannel = 0;
            }else if (this.selCtrl.ControlRegion.MemberUIs.Count > 0)
            {
                // This assumes the first member UI has a gear and an owner channel. For example, a
                // region whose first member sits on channel 1 of a two-channel gateway gives
                // workingChannel 1.
                this.workingChannel = this.selCtrl.ControlRegion.MemberUIs[0].MemberGear.OwnerChannel.ChannelID;
            }
            else
            {
                this.workingChannel = 0;
            }
        }

        /// <summary>
        /// Swatch labels, one per feedback row, painted by createColor from that row's three colour
        /// levels.
        /// </summary>
        private System.Windows.Forms.Label[] ColorLabel = new Label[3];
        private System.Windows.Forms.ComboBox[] FeedbackLv = new ComboBox[3];
        /// <summary>
        /// Row by colour (0 red, 1 green, 2 blue); each cell holds the four labels for levels 0..3
        /// of that colour.
        /// </summary>
        private System.Windows.Forms.Label[,][] FeedbaclCL = new Label[3,3][];
        /// <summary>
        /// Chosen colour level (0..3) per row and colour. Kept so a click on one colour can rebuild
        /// the whole "level.r.g.b" string for its row.
        /// </summary>
        private int[,] FeedbackCLLV = new int[3,3] ;

        /// <summary>
        /// Clamps negatives to 0, then scales so the largest channel becomes 255. For example,
        /// (1,2,0) gives m = 2 and colour (127,255,0), and (3,0,3) gives (255,0,255). All zeros
        /// become m = 1 and r = 1, which gives pure red.
        /// </summary>
        private Color createColor(int r, int g, int b)
        {
            if(r < 0) { r = 0; }
            if (g < 0) { g = 0; }
            if (b < 0) { b = 0; }

            int m = r > g ? r : g;
            m = m > b ? m : b;
            if(m == 0)
            {
                m = 1;
                r = 1;
            }
            return Color.FromArgb(r * 255/ m, g * 255 / m, b * 255 / m);
        }

        private void agCheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.stopHandleEvents) { return; }
            // Nine parameters are needed because index 1 is written; initInputControlObject
            // normally ensures this.
            if (this.selCtrl.ControlAdditionParameters.Count < 9) { return; }

            this.selCtrl.ControlAdditionParameters[1] = (useCCT.Checked? "USECCT" : "NOCCT");
        }

        /// <summary>
        /// Shared by all seven range text boxes. The Tag of each box is the
        /// ControlAdditionParameters index it writes: 2 to 5 for dimming levels, 6 and 7 for CCT
        /// min and max, 8 for dim steps.
        /// </summary>
        private void dmMin_TextChanged(object sender, EventArgs e)
        {
            if (this.stopHandleEvents) { return; }
            if (this.selCtrl.ControlAdditionParameters.Count < 9) { return; }
            object tg = (sender as TextBox).Tag;

            if (tg == null) { return; }
            // inx first takes the typed number and is then overwritten by the tag, so the first
            // parse only makes text that is not a whole number return early.
            int inx = 0;
            if (!int.TryParse((sender as TextBox).Text, out inx)) { return; }
            if (!int.TryParse(tg.ToString(), out inx)) { return; }
            // Arc levels are stored as the number that DALI102Gear.parseDALIArcLevelByLocalString
            // yields. Text it rejects leaves the parameter unchanged.
            if((inx >= 2) && (inx <= 5))
            {
                int lv;
                if (!DALI102Gear.parseDALIArcLevelByLocalString((sender as TextBox).Text, out lv)) { return; }
                this.selCtrl.ControlAdditionParameters[inx] = lv.ToString();
            }
            else if (inx == 8)
            {
                int lv;
                if (!int.TryParse((sender as TextBox).Text, out lv)) { return; }
                // Dim steps are stored exactly as typed, once the text is known to parse as an
                // integer.
                this.selCtrl.ControlAdditionParameters[inx] = (sender as TextBox).Text;
            }
            else if ((inx >= 6) && (inx <= 7))
            {
                // Without a suffix, the unit follows the display setting: with mireds shown, typed
                // 370 is stored as "370M", otherwise as "370K".
                String fm = CommonAttributes.DALI_DisplayInMireds ? "M" : "K";
                String aa = (sender as TextBox).Text;
                // A trailing M or m marks mireds. Otherwise the value is in the unit shown and is
                // stored with that unit's suffix.
                if (aa.EndsWith("M") || aa.EndsWith("m"))
                {
                    fm = "M";
                    aa = aa.Substring(0, aa.Length-1);
                }
                int lv;
                if (!int.TryParse(aa.ToString(), out lv)) { return; }

                if (fm == "M")
                {
                    this.selCtrl.ControlAdditionParameters[inx] = lv.ToString() + "M";
                }
                else
                {
                    this.selCtrl.ControlAdditionParameters[inx] = lv.ToString() + "K";
                }
            }
        }

        /// <summary>
        /// Shared by the three cctBy radios. Each check is independent, so whichever radio is
        /// checked when the event fires sets the behaviour.
        /// </summary>
        private void cctByDouble_CheckedChanged(object sender, EventArgs e)
        {
            if (this.stopHandleEvents) { return; }
            if(cctByDouble.Checked)
                this.selCtrl.InputBehaviour = UICnfUserInputControls.InputBehaviours.CWHEEL_BTN_2BTN;
            if(cctByLong.Checked)
                this.selCtrl.InputBehaviour = UICnfUserInputControls.InputBehaviours.CWHEEL_BTN_DLONG;
            if (cctByAlong.Checked)
                this.selCtrl.InputBehaviour = UICnfUserInputControls.InputBehaviours.CWHEEL_B_ALONG;
        }

        /// <summary>
        /// Returns milliseconds. "20mS" gives 20, "2S" gives 2000, and a bare number is multiplied
        /// by defunit, so "7" with defunit 1000 gives 7000. Case is ignored, and text that does not
        /// parse, such as "1.5S", gives -1.
        /// </summary>
        private int parseTimeString(String ss, int defunit)
        {
            ss = ss.ToUpper();
            int tm;
            // The "MS" test must come first, because any string ending in "MS" also ends in "S".
            if (ss.EndsWith("MS"))
            {
                ss = ss.Substring(0, ss.Length - 2);
                if (int.TryParse(ss, out tm)) { return tm; }
                else { return -1; }
            }
            else if (ss.EndsWith("S"))
            {
                ss = ss.Substring(0, ss.Length - 1);
                if (int.TryParse(ss, out tm)) { return tm*1000; }
                else { return -1; }
            }
            else
            {
                if (int.TryParse(ss, out tm)) { return tm * defunit; }
                else { return -1; }
            }
        }

        /// <summary>
        /// When focus leaves a timing combo, it rewrites all four boxes from the stored
        /// InputTiming, so typed text such as "500" is shown again as "500mS". The flag stops those
        /// writes from re-entering pbtnShortClick_TextUpdate.
        /// </summary>
        private void pbtnShortClick_Leave(object sender, EventArgs e)
        {
            if (this.stopHandleEvents) { return; }
            if (this.selCtrl == null) { return; }
            this.stopHandleEvents = true;
            try {
                // Only the part before the first ';' is read, and only when it starts with "BTN:".
                // Fields that are missing or do not parse keep the defaults set just below.
                String[] parts = this.selCtrl.InputTiming.Split(';');
                int tmShCk = 400;
                int tmDoub = 400;
                int tmLong = 1000;
                int tmStuck = 30000;

                if (parts[0].StartsWith("BTN:"))
                {
                    parts = parts[0].Substring(4).Split(',');
                    if (parts.Length >= 1) { tmShCk = parseTimeString(parts[0], 1, tmShCk); }
                    if (parts.Length >= 2) { tmDoub = parseTimeString(parts[1], 1, tmDoub); }
                    if (parts.Length >= 3) { tmLong = parseTimeString(parts[2], 1, tmLong); }
                    if (parts.Length >= 4) { tmStuck = parseTimeString(parts[3], 1, tmStuck); }
                }

                this.pbtnShortClick.Text = tmShCk.ToString() + "mS";
                this.pbtnDoubClick.Text = tmDoub.ToString() + "mS";
                this.pbtnLongRepeat.Text = tmLong.ToString() + "mS";
                // Stuck time is held in milliseconds and shown in whole seconds; for example,
                // 30000 is shown as "30S".
                this.pbtnStuck.Text = (tmStuck/1000).ToString() + "S";
            }finally
            {
                this.stopHandleEvents = false;
            }
        }
        
        /// <summary>
        /// Runs on every text change in any of the four timing combos and rewrites InputTiming from
        /// all of them at once.
        /// </summary>
        private void pbtnShortClick_TextUpdate(object sender, EventArgs e)
        {
            if (this.stopHandleEvents) { return; }
            if (this.selCtrl == null) { return; }

            int tmShCk = parseTimeString(this.pbtnShortClick.Text, 1);
            int tmDoub = parseTimeString(this.pbtnDoubClick.Text, 1);
            int tmLong = parseTimeString(this.pbtnLongRepeat.Text, 1);
            // The stuck box uses defunit 1000, so a bare "45" means 45 seconds (45000 ms); the
            // other boxes read bare numbers as milliseconds.
            int tmStuck = parseTimeString(this.pbtnStuck.Text, 1000);

            String[] parts = this.selCtrl.InputTiming.Split(';');

            if (parts[0].StartsWith("BTN:"))
            {
                parts = parts[0].Substring(4).Split(',');
                // A box whose text fails to parse or is not positive falls back to the matching
                // field already stored.
                if ((tmShCk <= 0) && (parts.Length >= 1)) { tmShCk = parseTimeString(parts[0], 1); }
                if ((tmDoub <= 0) && (parts.Length >= 2)) { tmDoub = parseTimeString(parts[1], 1); }
                if ((tmLong <= 0) && (parts.Length >= 3)) { tmLong = parseTimeString(parts[2],1); }
                if ((tmStuck <= 0) && (parts.Length >= 4)) { tmStuck = parseTimeString(parts[3], 1); }
            }

            // When neither the box nor the stored string gives a positive value, the fixed default
            // applies.
            if (tmShCk <= 0) { tmShCk = 400; }
            if (tmDoub <= 0) { tmDoub = 400; }
            if (tmLong <= 0) { tmLong = 1000; }
            if (tmStuck <= 0) { tmStuck = 30000; }

            // With all defaults this writes "BTN:400mS,400mS,1000mS,30S". The rebuilt string holds
            // only the BTN part, and integer division truncates the stuck time, so 30500 ms is
            // written as "30S".
            this.selCtrl.InputTiming = "BTN:"+tmShCk.ToString() + "mS," + tmDoub.ToString() + "mS," + tmLong.ToString() + "mS," + (tmStuck/ 1000).ToString() + "S";
        }

        /// <summary>
        /// Wired to both mode radios, so it runs for the one being cleared and the one being set.
        /// The checked state of opOneBtn alone decides the mode written to parameter 0.
        /// </summary>
        private void opOneBtn_CheckedChanged(object sender, EventArgs e)
        {
            if (this.stopHandleEvents) { return; }
            if (opOneBtn.Checked)
            {
                this.selCtrl.ControlAdditionParameters[0] = "ONE";
                // Switching to one-button mode clears all three slots when slot 0 holds an
                // instance that isSupportedApplicationController accepts.
                if (isSupportedApplicationController(this.selCtrl.InputInstance[0]))
                {
                    this.selCtrl.InputInstance[0] = null;
                    this.selCtrl.InputInstance[1] = null;
                    this.selCtrl.InputInstance[2] = null;
                }
            }
            else {
                this.selCtrl.ControlAdditionParameters[0] = "THREE";
            }
            renewInputInstanceList();
            // Shows the group set that matches the new mode.
            gboxReoder.changeGroupBox(opOneBtn.Checked ? groupBoxs1 : groupBoxs2);
        }

        /// <summary>
        /// Shared by the three level combos. It rebuilds all three feedback strings from each
        /// combo's SelectedIndex, which equals the level, and the colour levels held in
        /// FeedbackCLLV. A combo with no selection contributes "-1".
        /// </summary>
        private void fbOnLv_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.stopHandleEvents) { return; }

            this.selCtrl.Feedbacks.Clear();
            this.selCtrl.Feedbacks.Add(this.fbOffLv.SelectedIndex.ToString() + "." + this.FeedbackCLLV[0, 0] + "." + this.FeedbackCLLV[0, 1] + "." + this.FeedbackCLLV[0, 2]);
            this.selCtrl.Feedbacks.Add(this.fbOnLv1.SelectedIndex.ToString() + "." + this.FeedbackCLLV[1, 0] + "." + this.FeedbackCLLV[1, 1] + "." + this.FeedbackCLLV[1, 2]);
            this.selCtrl.Feedbacks.Add(this.fbCCTLv2.SelectedIndex.ToString() + "." + this.FeedbackCLLV[2, 0] + "." + this.FeedbackCLLV[2, 1] + "." + this.FeedbackCLLV[2, 2]);
        }

        /// <summary>
        /// Paints the label at selinx in the colour for type (0 red, 1 green, 2 blue) with white
        /// text. All other labels get the control's own colours. An index outside the array leaves
        /// every label unhighlighted.
        /// </summary>
        private void setLabelHighLight(Label[] opts , int selinx, int type)
        {
            Color selClr = Color.Red;
            Color unSLClr = Color.Black;
            if (type == 0){ selClr = Color.Red; }
            else if(type == 1) { selClr = Color.Green; }
            else if (type == 2) { selClr = Color.Blue; }

            for (int x = 0; x < opts.Length; x++)
            {
                if (x == selinx)
                {
                    opts[x].BackColor = selClr ;
                    opts[x].ForeColor = Color.White;
                }
                else
                {
                    opts[x].BackColor = this.BackColor ;
                    opts[x].ForeColor = this.ForeColor; ;
                }
            }
        }

        private void appCtrl_CheckedChanged(object sender, EventArgs e)
        {
            if (this.stopHandleEvents) { return; }
            if (this.selCtrl == null) { return; }

            this.selCtrl.UseApplicationController = this.appCtrl.Checked;
            // Refreshes the slot texts after the flag changes.
            renewInputInstanceList();
        }

        private void FBACred0_Click(object sender, System.EventArgs e)
        {
            if (this.stopHandleEvents) { return; }

            // The Tag on each colour label is set in the designer, and every label's Tag parses as
            // an integer.
            String tg = (sender as Control).Tag.ToString();
            int clr;
            if (!int.TryParse(tg, out clr)) { return; }

            // The tag on each colour label holds three digits: hundreds pick the feedback row,
            // tens pick the colour column (1 red, 2 green, 3 blue) and units hold the level 0..3.
            // For example, tag "231" gives row 2 (CCT), column 3 (blue), level 1, and tag "13"
            // gives row 0 (Off), column 1 (red), level 3.
            int level = (clr % 10);
            int column = (clr / 10) % 10;
            int row = (clr / 100);

            if((row >= 0) && (row < 3))
            {
                // The column digit is 1-based, so column - 1 maps it to 0..2. The mask keeps the
                // stored level in 0..3.
                this.FeedbackCLLV[row, column - 1] = level & 3;
                this.setLabelHighLight(this.FeedbaclCL[row, 0], this.FeedbackCLLV[row, 0] & 3 , 0);
                this.setLabelHighLight(this.FeedbaclCL[row, 1], this.FeedbackCLLV[row, 1] & 3, 1);
                this.setLabelHighLight(this.FeedbaclCL[row, 2], this.FeedbackCLLV[row, 2] & 3, 2);
                // Rewrites only this row's entry as "level.r.g.b", the same form as the defaults
                // in initInputControlObject. Index row exists because that method guarantees at
                // least three entries.
                this.selCtrl.Feedbacks[row] = this.FeedbackLv[row].SelectedIndex.ToString() + "." + this.FeedbackCLLV[row,0] + "." + this.FeedbackCLLV[row, 1] + "." + this.FeedbackCLLV[row, 2];
                // Repaints the row's swatch, for example levels (3,0,3) give magenta.
                this.ColorLabel[row].BackColor = this.createColor(this.FeedbackCLLV[row, 0], this.FeedbackCLLV[row, 1], this.FeedbackCLLV[row, 2]);

            }
        }
        
        /// <summary>
        /// Same parsing as the two-argument overload, but it returns defVal instead of -1 on
        /// failure. Callers pass their current default so that a bad field keeps it.
        /// </summary>
        private int parseTimeString(String ss, int defunit , int defVal = -1)
        {
            ss = ss.ToUpper();
            int tm;
            if (ss.EndsWith("MS"))
            {
                ss = ss.Substring(0, ss.Length - 2);
                if (int.TryParse(ss, out tm)) { return tm; }
                else { return defVal; }
            }
            else if (ss.EndsWith("S"))
            {
                ss = ss.Substring(0, ss.Length - 1);
                if (int.TryParse(ss, out tm)) { return tm * 1000; }
                else { return defVal; }
            }
            else
            {
                if (int.TryParse(ss, out tm)) { return tm * defunit; }
                else { return defVal; }
            }
        }


        /// <summary>
        /// Runs for the On/Off/CT select button and assigns slot 0. The selector opens on the
        /// instance already in that slot.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            InputInstanceSelectorForm selector;
            if (this.selCtrl.InputInstance.Count >= 1) { selector = new InputInstanceSelectorForm(this.gateway, this, this.selCtrl.InputInstance[0]); }
            else {selector = new InputInstanceSelectorForm(this.gateway, this, null); }

            selector.ShowDialog();
            // A cancelled dialog leaves every slot as it was.
            if (selector.Cancelled) { return; }
            
            while(this.selCtrl.InputInstance.Count < 1)
            {
                this.selCtrl.InputInstance.Add(null);
            }


            if (selector.selectedInsts.Count >= 1)
            {

                // If the chosen instance already fills slot 1 or 2, that slot takes the old slot-0
                // instance. The two swap, so one instance never fills two slots.
                if (selector.selectedInsts[0] != null)
                {
                    if (this.selCtrl.InputInstance[1] == selector.selectedInsts[0])
                    {
                        this.selCtrl.InputInstance[1] = this.selCtrl.InputInstance[0];
                    }
                    if (this.selCtrl.InputInstance[2] == selector.selectedInsts[0])
                    {
                        this.selCtrl.InputInstance[2] = this.selCtrl.InputInstance[0];
                    }
                }

                // A null selection is stored too and clears the slot.
                this.selCtrl.InputInstance[0] = selector.selectedInsts[0];
            }
            renewInputInstanceList();
        }

        /// <summary>
        /// Same reading of InputTiming as pbtnShortClick_Leave, without touching the flag;
        /// updateDALIText calls it while the flag is already raised.
        /// </summary>
        private void updateButtonOptions()
        {
            if (this.selCtrl == null) { return; }

            String[] parts = this.selCtrl.InputTiming.Split(';');
            int tmShCk = 400;
            int tmDoub = 400;
            int tmLong = 1000;
            int tmStuck = 30000;

            if (parts[0].StartsWith("BTN:"))
            {
                parts = parts[0].Substring(4).Split(',');
                if (parts.Length >= 1) { tmShCk = parseTimeString(parts[0], 1, tmShCk); }
                if (parts.Length >= 2) { tmDoub = parseTimeString(parts[1], 1, tmDoub); }
                if (parts.Length >= 3) { tmLong = parseTimeString(parts[2],1, tmLong); }
                if (parts.Length >= 4) { tmStuck = parseTimeString(parts[3], 1, tmStuck); }
            }

            this.pbtnShortClick.Text = tmShCk.ToString() + "mS";
            this.pbtnDoubClick.Text = tmDoub.ToString() + "mS";
            this.pbtnLongRepeat.Text = tmLong.ToString() + "mS";
            this.pbtnStuck.Text = (tmStuck/ 1000).ToString() + "S";
        }

        /// <summary>
        /// An index outside the item list clears the selection (-1). For the level combos, any
        /// stored level above 255 shows as blank.
        /// </summary>
        private void setComboboxIndex(ComboBox cb, int inx)
        {
            if((inx >= 0) && (inx < cb.Items.Count))
            {
                cb.SelectedIndex = inx;
            }else
            {
                cb.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Pads the slots to three so that indices 0 to 2 are safe here and in the select handlers.
        /// Slot 0 feeds both the one-button box and the three-button On/Off box.
        /// </summary>
        private void renewInputInstanceList()
        {
            while (this.selCtrl.InputInstance.Count < 3)
            {
                this.selCtrl.InputInstance.Add(null);
            }

            if (this.selCtrl.InputInstance[0] != null)
            {
                DALI103InputInstance inpinst = this.selCtrl.InputInstance[0];
                // The text is the channel letter, short address, a dot and the instance sequence,
                // followed by the device and instance names. For example, channel 1, address 5,
                // instance 2 gives "B5.2 - [device].[instance]".
                String nin = ((char)('A' + inpinst.OwnerDevice.ChannelID)).ToString() + (inpinst.OwnerDevice.ShortAddress.Address.ToString())  + "." + inpinst.InstanceSequence +
                    " - [" + inpinst.OwnerDevice.DisplayName + "]" +
                    ".[" + inpinst.DisplayName + "]";
                this.oneCtrlBtn.Text = nin;
                this.threeCtrlOnOff.Text = nin;

            }
            else
            {
                this.oneCtrlBtn.Text = "";
                this.threeCtrlOnOff.Text = "";
            }

            if (this.selCtrl.InputInstance[1] != null)
            {
                DALI103InputInstance inpinst = this.selCtrl.InputInstance[1];
                String nin = ((char)('A' + inpinst.OwnerDevice.ChannelID)).ToString() + (inpinst.OwnerDevice.ShortAddress.Address.ToString()) + "." + inpinst.InstanceSequence +
                    " - [" + inpinst.OwnerDevice.DisplayName + "]" +
                    ".[" + inpinst.DisplayName + "]";
                this.threeCtrlUp.Text = nin;
            }
            else
            {
                this.threeCtrlUp.Text = "";
            }

            if (this.selCtrl.InputInstance[2] != null)
            {
                DALI103InputInstance inpinst = this.selCtrl.InputInstance[2];
                String nin = ((char)('A' + inpinst.OwnerDevice.ChannelID)).ToString() + (inpinst.OwnerDevice.ShortAddress.Address.ToString()) + "." + inpinst.InstanceSequence +
                    " - [" + inpinst.OwnerDevice.DisplayName + "]" +
                    ".[" + inpinst.DisplayName + "]";
                this.threeCtrlDown.Text = nin;
            }
            else
            {
                this.threeCtrlDown.Text = "";
            }
        }

        /// <summary>
        /// Runs for the Dim Up select button and assigns slot 1, swapping with slot 0 or 2 the same
        /// way the slot-0 handler does.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            InputInstanceSelectorForm selector;
            if (this.selCtrl.InputInstance.Count >= 2) { selector = new InputInstanceSelectorForm(this.gateway, this, this.selCtrl.InputInstance[1]); }
            else { selector = new InputInstanceSelectorForm(this.gateway, this, null); }

            selector.ShowDialog();
            if (selector.Cancelled) { return; }
            while (this.selCtrl.InputInstance.Count < 2){ this.selCtrl.InputInstance.Add(null); }
            if (selector.selectedInsts.Count >= 1)
            {

                if (selector.selectedInsts[0] != null)
                {
                    if (this.selCtrl.InputInstance[0] == selector.selectedInsts[0])
                    {
                        this.selCtrl.InputInstance[0] = this.selCtrl.InputInstance[1];
                    }
                    if (this.selCtrl.InputInstance[2] == selector.selectedInsts[0])
                    {
                        this.selCtrl.InputInstance[2] = this.selCtrl.InputInstance[1];
                    }
                }

                this.selCtrl.InputInstance[1] = selector.selectedInsts[0];
            }
            renewInputInstanceList();
        }

        /// <summary>
        /// Runs for the Dim Down select button and assigns slot 2, swapping with slot 0 or 1.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            InputInstanceSelectorForm selector;
            if (this.selCtrl.InputInstance.Count >= 3) { selector = new InputInstanceSelectorForm(this.gateway, this, this.selCtrl.InputInstance[2]); }
            else { selector = new InputInstanceSelectorForm(this.gateway, this, null); }

            selector.ShowDialog();
            if (selector.Cancelled) { return; }

            if (this.selCtrl.InputInstance.Count < 3)
            {
                this.selCtrl.InputInstance.Add(null);
            }

            if (selector.selectedInsts.Count >= 1)
            {
                if (selector.selectedInsts[0] != null)
                {
                    if (this.selCtrl.InputInstance[0] == selector.selectedInsts[0])
                    {
                        this.selCtrl.InputInstance[0] = this.selCtrl.InputInstance[2];
                    }
                    if (this.selCtrl.InputInstance[1] == selector.selectedInsts[0])
                    {
                        this.selCtrl.InputInstance[1] = this.selCtrl.InputInstance[2];
                    }
                }

                this.selCtrl.InputInstance[2] = selector.selectedInsts[0];
            }
            renewInputInstanceList();

        }

        /// <summary>
        /// Runs for the one-button select button. A confirmed selection empties slots 1 and 2 and
        /// puts the choice in slot 0.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            InputInstanceSelectorForm selector;
            if (this.selCtrl.InputInstance.Count >= 1) { selector = new InputInstanceSelectorForm(this.gateway, this, this.selCtrl.InputInstance[0]); }
            else { selector = new InputInstanceSelectorForm(this.gateway, this, null); }

            selector.ShowDialog();
            if (selector.Cancelled) { return; }

            if (this.selCtrl.InputInstance.Count < 3)
            {
                this.selCtrl.InputInstance.Add(null);
            }

            if (selector.selectedInsts.Count >= 1)
            {
                this.selCtrl.InputInstance[2] = null;
                this.selCtrl.InputInstance[1] = null;
                this.selCtrl.InputInstance[0] = selector.selectedInsts[0];
            }

            renewInputInstanceList();

        }

        /// <summary>
        /// Copies every stored value into the widgets under the flag, so none of the change
        /// handlers write back while it runs. It needs the list sizes that initInputControlObject
        /// ensures.
        /// </summary>
        public void updateDALIText()
        {
            if (this.selCtrl == null) { return; }

            stopHandleEvents = true;
            this.SuspendLayout();
            this.appCtrl.Checked = this.selCtrl.UseApplicationController;
            if (CommonAttributes.DALI_DisplayInMireds) { this.lbCTUNT.Text = "Mirek"; }
            else { this.lbCTUNT.Text = "Kelvin"; }
            renewInputInstanceList();

            // Any mode value other than "ONE" shows as three-button.
            this.opOneBtn.Checked = this.selCtrl.ControlAdditionParameters[0] == "ONE";
            this.opThreeBtn.Checked = !this.opOneBtn.Checked;
            this.useCCT.Checked = (this.selCtrl.ControlAdditionParameters[1] == "USECCT");
            this.dmMin.Text = this.selCtrl.ControlAdditionParameters[2];
            this.dmCCTMin.Text = this.selCtrl.ControlAdditionParameters[3];
            this.dmCCTMax.Text = this.selCtrl.ControlAdditionParameters[4];
            this.dmMax.Text = this.selCtrl.ControlAdditionParameters[5];

            // A stored Kelvin value shown in mireds is converted as 1000000 / K with integer
            // division, so "2700K" shows 370. A zero or unparsable value shows 370.
            if (this.selCtrl.ControlAdditionParameters[6].EndsWith("K"))
            {
                if (CommonAttributes.DALI_DisplayInMireds)
                {
                    int iv = 0;
                    int.TryParse(this.selCtrl.ControlAdditionParameters[6].TrimEnd('K'), out iv);
                    if(iv > 0) { this.cctMin.Text = (1000000/iv).ToString(); }
                    else{ this.cctMin.Text = (370).ToString(); }
                }else
                {
                    this.cctMin.Text = this.selCtrl.ControlAdditionParameters[6].TrimEnd('K');
                }
            }
            else if (this.selCtrl.ControlAdditionParameters[6].EndsWith("M"))
            {
                // A stored mired value shown in Kelvin is converted the same way, so "370M" shows
                // 2702. A value with neither suffix leaves the box unchanged.
                if (CommonAttributes.DALI_DisplayInMireds)
                {
                    this.cctMin.Text = this.selCtrl.ControlAdditionParameters[6].TrimEnd('M');
                }else
                {
                    int iv = 0;
                    int.TryParse(this.selCtrl.ControlAdditionParameters[6].TrimEnd('M'), out iv);
                    if (iv > 0) { this.cctMin.Text = (1000000 / iv).ToString(); }
                    else { this.cctMin.Text = "2700"; }
                }
            }

            if (this.selCtrl.ControlAdditionParameters[7].EndsWith("K"))
            {
                if (CommonAttributes.DALI_DisplayInMireds)
                {
                    int iv = 0;
                    int.TryParse(this.selCtrl.ControlAdditionParameters[7].TrimEnd('K'), out iv);
                    // For example, "5700K" in mireds shows 175, which is also the fallback.
                    if (iv > 0) { this.cctMax.Text = (1000000/iv).ToString(); }
                    else { this.cctMax.Text = (175).ToString(); }
                }
                else
                {
                    this.cctMax.Text = this.selCtrl.ControlAdditionParameters[7].TrimEnd('K');
                }
            }
            else if (this.selCtrl.ControlAdditionParameters[7].EndsWith("M"))
            {
                if (CommonAttributes.DALI_DisplayInMireds)
                {
                    this.cctMax.Text = this.selCtrl.ControlAdditionParameters[7].TrimEnd('M');
                }
                else
                {
                    int iv = 0;
                    int.TryParse(this.selCtrl.ControlAdditionParameters[7].TrimEnd('M'), out iv);
                    if (iv > 0) { this.cctMax.Text = (1000000/iv).ToString(); }
                    else { this.cctMax.Text = "5700"; }

                }
            }

            this.dimSteps.Text = this.selCtrl.ControlAdditionParameters[8];
            // Only the radio that matches the stored behaviour ends up checked.
            this.cctByDouble.Checked = (this.selCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.CWHEEL_BTN_2BTN) ? true : false;
            this.cctByLong.Checked = (this.selCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.CWHEEL_BTN_DLONG) ? true : false;
            this.cctByAlong.Checked = (this.selCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.CWHEEL_B_ALONG) ? true : false;

            int onLv = 0, onR = 0, onG = 0, onB = 0;
            // Entry x fills feedback row x. A string with fewer than four dot-separated parts, or
            // a part that does not parse, shows as level 0 with colour 0.
            for (int x = 0; x < this.selCtrl.Feedbacks.Count; x++)
            {
                onLv = 0; onR = 0; onG = 0; onB = 0;
                String[] proc = this.selCtrl.Feedbacks[x].Split('.');
                if (proc.Length >= 4)
                {
                    int.TryParse(proc[0], out onLv); int.TryParse(proc[1], out onR); int.TryParse(proc[2], out onG); int.TryParse(proc[3], out onB);
                }

                this.setComboboxIndex(FeedbackLv[x], onLv);
                this.setLabelHighLight(this.FeedbaclCL[x, 0], onR, 0);
                this.setLabelHighLight(this.FeedbaclCL[x, 1], onG, 1);
                this.setLabelHighLight(this.FeedbaclCL[x, 2], onB, 2);
                this.FeedbackCLLV[x, 0] = onR;
                this.FeedbackCLLV[x, 1] = onG;
                this.FeedbackCLLV[x, 2] = onB;
                this.ColorLabel[x].BackColor = this.createColor(this.FeedbackCLLV[x, 0], this.FeedbackCLLV[x, 1], this.FeedbackCLLV[x, 2]);

            }

            // Timing boxes and the group set are refreshed last, after the mode radios hold their
            // final state.
            updateButtonOptions();
            this.gboxReoder.changeGroupBox(opOneBtn.Checked ? groupBoxs1 : groupBoxs2);
            this.ResumeLayout();
            stopHandleEvents = false;
        }

        /// <summary>
        /// Applies display texts through ToolDisplayLanguage under the key "SGSEUIODimmer".
        /// </summary>
        public void changeLanguageTextAtPost()
        {
            ToolDisplayLanguage.roundDisplayTextByName(this, "SGSEUIODimmer");
        }

        /// <summary>
        /// An instance qualifies when its device has a bank at index InstanceSequence +
        /// INP_CTRL_BANK, and the GTIN from bank 0 is in the touch switch list or the button list.
        /// </summary>
        public bool isSupportedApplicationController(DALI103InputInstance insts)
        {
            if (insts == null) { return false; }
            DALI103Inputs ownerdev = insts.OwnerDevice;
            if (ownerdev == null) { return false; }
            // The bank count must exceed that index, so a device with exactly that many banks is
            // rejected.
            if(ownerdev.Banks.Count <= (insts.InstanceSequence + CodeGenProductGTINList.INP_CTRL_BANK)) { return false; }
            ulong gtin = ownerdev.Banks[0].getASGTIN();

            if (CodeGenProductGTINList.AdvanceTouchSwitchGTINS.Contains(gtin) == true) { return true; }
            if (CodeGenProductGTINList.AdvanceButtonGTINS.Contains(gtin) == true) { return true; }

            return false;
        }

        /// <summary>
        /// This is a device-level check, offered together with the other public checks through the
        /// InputInstanceSelectFilter that this control hands to InputInstanceSelectorForm. It needs
        /// at least one bank per instance plus INP_CTRL_BANK, and a GTIN from either list.
        /// </summary>
        public bool isDeviceSupported(DALI103Inputs dev)
        {
            if (dev == null) { return false; }
            if (dev.Banks.Count < (dev.Instances.Count + CodeGenProductGTINList.INP_CTRL_BANK)) { return false; }
            ulong gtin = dev.Banks[0].getASGTIN();

            if (CodeGenProductGTINList.AdvanceTouchSwitchGTINS.Contains(gtin) == true) { return true; }
            if (CodeGenProductGTINList.AdvanceButtonGTINS.Contains(gtin) == true) { return true; }

            return false;
        }

        /// <summary>
        /// Instances that are not push buttons return true. For push buttons, it returns whatever
        /// isInstanceUsedByOtherInputControl reports for this control.
        /// </summary>
        public bool isInstanceSupported(DALI103InputInstance inst)
        {
            if (inst.Type != (ushort)DALI103InputInstance.InstanceType.PushButton) { return true; }
            return this.gateway.UIConfig.isInstanceUsedByOtherInputControl(this.selCtrl, inst);
        }

        /// <summary>
        /// True when any of this control's slots holds the instance.
        /// </summary>
        public bool isUsedBySelf(DALI103InputInstance inst)
        {
            return this.selCtrl.InputInstance.Contains(inst);
        }
    }
}
