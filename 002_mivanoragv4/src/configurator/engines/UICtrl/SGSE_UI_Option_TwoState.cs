/*
 * Backs a user control that edits one two-state push-button input control of a lighting region.
 * setAccessDevice is the entry point. It finds or creates the TWO_STATES control object (selCtrl)
 * and loads its string-encoded settings into the form through updateDALIText. After that, each
 * event handler writes the user's edits straight back into selCtrl's lists and strings: control
 * commands, feedback levels and colours, behaviour, timing and input instances. The shared
 * stopHandleEvents flag is raised whenever code sets control values itself, so those programmatic
 * changes are not written back as edits. The control also acts as the filter the input-instance
 * selector dialog calls to decide which devices and instances it may offer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using mivanor.agv4.dali;
using mivanor.agv4.dali.api;
using mivanor.agv4.dali.config.codegen;
using mivanor.agv4.dali.config;
using mivanor.agv4.dali.objs;
using mivanor.agv4.configurator.util;
using mivanor.agv4.configurator.daliforms.gear102.subform;



namespace mivanor.agv4.configurator.engines.UICtrl
{
    /*
     * SGSE: Single Group Single Entity
     */
    public partial class SGSE_UI_Option_TwoState : UserControl, LanguagChangable,InputInstanceSelectFilter
    {
        /// <summary>
        /// The six group boxes in their on-screen order; the constructor hands them to gboxReoder,
        /// which lays them out inside panel1.
        /// </summary>
        GroupBox[] groupBoxs;
        GroupBoxReorder gboxReoder;
        
        /// <summary>
        /// Action dimming-level combos indexed by command slot: 0 is Normal Off and 1 is Normal On.
        /// This matches the order of selCtrl.ControlCommand.
        /// </summary>
        ComboBox[] action1 = new ComboBox[2];
        /// <summary>
        /// Colour preview labels indexed by feedback slot: 0 Normal Off, 1 Normal On, 2 Inactive.
        /// </summary>
        Label[] ColorLabel = new Label[3];
        /// <summary>
        /// Feedback brightness combos, indexed by the same three feedback slots as ColorLabel.
        /// </summary>
        ComboBox[] FeedbackLv = new ComboBox[3];
        Label[] FBNrOnReds;
        Label[] FBNrOnGreens;
        Label[] FBNrOnBlues;
        Label[] FBNrOffReds;
        Label[] FBNrOffGreens;
        Label[] FBNrOffBlues;
        Label[] FBIAReds;
        Label[] FBIAGreens;
        Label[] FBIABlues;

        /// <summary>
        /// Indexed [feedback slot, colour channel], where the channel is 0 red, 1 green, 2 blue;
        /// each cell holds that row's four level labels for levels 0 to 3.
        /// </summary>
        Label[,][] FeedbaclCL = new Label[3,3][];

        /// <summary>
        /// Current colour level (0 to 3) per [feedback slot, colour channel]. It is loaded from
        /// selCtrl.Feedbacks and updated when a colour label is clicked.
        /// </summary>
        int[,] FeedbackCLLV = new int[3, 3];
        /// <summary>
        /// While true, the edit handlers return at once. It is set during construction, loading and
        /// re-rendering, so values set by code are not written back into selCtrl.
        /// </summary>
        bool stopHandleEvents;

        MivanorGateway gateway;
        UICnfRegion region;
        /// <summary>
        /// The control object being edited, assigned in findInputControlObject. Handlers that read
        /// it need setAccessDevice to have run first.
        /// </summary>
        UICnfRegionUserInputControl selCtrl;
        DALI103InputInstance selectedInst;
        /// <summary>
        /// Channel index taken from the region's first member gear when the gateway has more than
        /// one channel; otherwise it is 0.
        /// </summary>
        int workingChannel;
        int[] ActColor = new int[3];
        int[] Act2Color = new int[3];
        int[] InactColor = new int[3];

        public SGSE_UI_Option_TwoState()
        {
            InitializeComponent();

            // Applies the localised display texts to the designer-built controls before any lists
            // are filled.
            changeLanguageTextAtPost();

            stopHandleEvents = true;

            // Wires the designer fields into the slot-indexed arrays, so that the handlers can
            // address the Normal Off, Normal On and Inactive sections by number.
            action1[0] = caDimLvsNrOff;
            action1[1] = caDimLvsNrOn;

            ColorLabel[0] = caColorNrOff;
            ColorLabel[1] = caColorNrOn;
            ColorLabel[2] = caColorInAC;

            FBNrOnReds = new Label[4] { FBACred0, FBACred1, FBACred2, FBACred3 };
            FBNrOnGreens = new Label[4] { FBACgreen0, FBACgreen1, FBACgreen2, FBACgreen3 };
            FBNrOnBlues = new Label[4] { FBACblue0, FBACblue1, FBACblue2, FBACblue3 };

            FBNrOffReds = new Label[4] { FBAC2red0, FBAC2red1, FBAC2red2, FBAC2red3 };
            FBNrOffGreens = new Label[4] { FBAC2green0, FBAC2green1, FBAC2green2, FBAC2green3 };
            FBNrOffBlues = new Label[4] { FBAC2blue0, FBAC2blue1, FBAC2blue2, FBAC2blue3 };

            FBIAReds = new Label[4] { FBIAred0, FBIAred1, FBIAred2, FBIAred3 };
            FBIAGreens = new Label[4] { FBIAgreen0, FBIAgreen1, FBIAgreen2, FBIAgreen3 };
            FBIABlues = new Label[4] { FBIAblue0, FBIAblue1, FBIAblue2, FBIAblue3 };

            FeedbackLv[0] = fbOnLvNrOff;
            FeedbackLv[1] = fbOnLvNrOn;
            FeedbackLv[2] = fbINALv;

            FeedbaclCL[0, 0] = FBNrOffReds;
            FeedbaclCL[0, 1] = FBNrOffGreens;
            FeedbaclCL[0, 2] = FBNrOffBlues;

            FeedbaclCL[1, 0] = FBNrOnReds;
            FeedbaclCL[1, 1] = FBNrOnGreens;
            FeedbaclCL[1, 2] = FBNrOnBlues;

            FeedbaclCL[2, 0] = FBIAReds;
            FeedbaclCL[2, 1] = FBIAGreens;
            FeedbaclCL[2, 2] = FBIABlues;

            // Each action combo's Tag records its command slot (0 off, 1 on).
            for (int i = 0; i < action1.Length; i++)
            {
                action1[i].Tag = i;
            }

            // The feedback brightness combos list 0 to 255, so a combo's index equals the stored
            // level.
            string[] sv = new string[256];
            for (int i = 0; i < 256; i++)
            {
                sv[i] = i.ToString();
            }
            fbINALv.Items.AddRange(sv);
            fbOnLvNrOn.Items.AddRange(sv);
            fbOnLvNrOff.Items.AddRange(sv);




            // The action combos must keep the layout caDimLvs_SelectedIndexChanged assumes:
            // indices 0 to 254 are dimming levels and 255 to 270 are scenes 0 to 15.
            GenericFunctions.setupDimmingLevelsAndScenes(caDimLvsNrOn);
            GenericFunctions.setupDimmingLevelsAndScenes(caDimLvsNrOff);

            // Short-click times in 20 ms steps: index i shows i*20 mS, for 0 to 5100 mS.
            List<string> sslist = new List<string>();
            for (int i = 0; i < 256; i++)
            {
                sslist.Add(((i) * 20).ToString() + "mS");
            }

            pbtnShortClick.Items.AddRange(sslist.ToArray());

            sslist.Clear();

            // Double-click and long-repeat times use 101 entries, 0 to 2000 mS in 20 ms steps.
            for (int i = 0; i < 101; i++)
            {
                sslist.Add(((i) * 20).ToString() + "mS");
            }

            pbtnDoubClick.Items.AddRange(sslist.ToArray());
            pbtnLongRepeat.Items.AddRange(sslist.ToArray());

            sslist.Clear();
            // The stuck time is listed in whole seconds, 0 S to 255 S.
            for (int i = 0; i < 256; i++)
            {
                sslist.Add((i).ToString() + "S");
            }
            pbtnStuck.Items.AddRange(sslist.ToArray());



            groupBoxs = new GroupBox[] { gbp2_1, gbp2_2, gbp2_3, gbp2_4, gbp2_5, gbp2_6 };

            // The reorder helper starts with no boxes; changeGroupBox then installs the six real
            // ones.
            gboxReoder = new GroupBoxReorder(new GroupBox[] { }, panel1, components, caDimLvsNrOn, 1);
            gboxReoder.changeGroupBox(groupBoxs);

            // Events are processed from here on, even though selCtrl stays null until
            // setAccessDevice is called.
            stopHandleEvents = false;
        }


        /// <summary>
        /// Tells whether the instance is already assigned to the edited control.
        /// </summary>
        bool isInputInstanceUsed(DALI103InputInstance inst)
        {
            return selCtrl.InputInstance.Contains(inst);
        }

        /// <summary>
        /// Selects the given index only if it exists. Anything outside 0 to Count-1, including -1,
        /// clears the selection, so out-of-range stored values never throw.
        /// </summary>
        void setComboboxIndex(ComboBox cb, int inx)
        {
            if (inx >= 0 && inx < cb.Items.Count)
            {
                cb.SelectedIndex = inx;
            }
            else
            {
                cb.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Builds a preview colour by clamping negative levels to 0 and scaling so that the largest
        /// channel becomes 255. For example, r=3, g=0, b=1 gives m=3 and the result (255, 0, 85).
        /// When all three are 0, m and r are both forced to 1, which produces pure red (255, 0, 0)
        /// and avoids dividing by zero.
        /// </summary>
        Color createColor(int r, int g, int b)
        {
            if (r < 0) r = 0;
            if (g < 0) g = 0;
            if (b < 0) b = 0;

            int m = (r > g) ? r : g;
            m = (m > b) ? m : b;

            if (m == 0)
            {
                m = 1;
                r = 1;
            }

            return Color.FromArgb((r * 255 / m), (g * 255 / m), (b * 255 / m));
        }

        /// <summary>
        /// Fills in default settings when a list has fewer than the needed entries. Such a list is
        /// cleared and refilled rather than padded. The three feedbacks use the "level.r.g.b"
        /// format, in slot order Normal Off, Normal On, Inactive. The two commands are in order off
        /// ("D0") then on ("D254").
        /// </summary>
        public static void initInputControlObject(UICnfRegionUserInputControl ctlObj)
        {
            if (ctlObj.Feedbacks.Count < 3)
            {
                ctlObj.Feedbacks.Clear();
                ctlObj.Feedbacks.Add("254.3.0.0");
                ctlObj.Feedbacks.Add("254.0.0.3");
                ctlObj.Feedbacks.Add("254.3.0.0");
            }
            if (ctlObj.ControlCommand.Count < 2)
            {
                ctlObj.ControlCommand.Clear();
                ctlObj.ControlCommand.Add("D0");
                ctlObj.ControlCommand.Add("D254");
            }
            if (ctlObj.OutputColor.Count < 2)
            {
                ctlObj.OutputColor.Clear();
                ctlObj.OutputColor.Add(new DALI209ColorOutputState());
                ctlObj.OutputColor.Add(new DALI209ColorOutputState());
            }

        }

        /// <summary>
        /// Picks the control to edit. It uses the one passed in; failing that, the region's first
        /// TWO_STATES control; failing that, a new one, which it adds to the region. It then makes
        /// sure the control points back to the region and carries default settings.
        /// </summary>
        private void findInputControlObject(UICnfRegionUserInputControl ctrl = null)
        {
            int ct = region.UserInputControls.Count;
            selCtrl = ctrl;
            if (selCtrl == null)
            {
                for (int i = 0; i < region.UserInputControls.Count; i++)
                {
                    if (region.UserInputControls[i].ControlType == UICnfUserInputControls.ControlTypes.TWO_STATES)
                    {
                        selCtrl = region.UserInputControls[i];
                        break;
                    }
                }
            }

            if (selCtrl == null)
            {
                selCtrl = new UICnfRegionUserInputControl(UICnfUserInputControls.ControlTypes.TWO_STATES);
                selCtrl.ControlRegion = region;
                region.UserInputControls.Add(selCtrl);
            }
            else if (selCtrl.ControlRegion == null)
            {
                selCtrl.ControlRegion = region;
            }

            initInputControlObject(selCtrl);


            // The channel is taken from the first member gear's owning channel. With no members,
            // or with a single-channel gateway, it falls back to 0.
            if (gateway.Channels.Length == 1)
            {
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

        /// <summary>
        /// Shared CheckedChanged handler for all six behaviour radio buttons. The sender's Tag
        /// string, set in the designer, selects the behaviour, so a new radio button needs both a
        /// Tag and a matching branch here.
        /// </summary>
        private void tbDown_CheckedChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            String ss = ((Control)sender).Tag.ToString();
            if (ss == "Down")
            {
                selCtrl.InputBehaviour = UICnfUserInputControls.InputBehaviours.PRESS_DOWN;
            }
            if (ss == "Release")
            {
                selCtrl.InputBehaviour = UICnfUserInputControls.InputBehaviours.RELEASE_UP;
            }
            if (ss == "Click")
            {
                selCtrl.InputBehaviour = UICnfUserInputControls.InputBehaviours.CLICK;
            }
            if (ss == "Double")
            {
                selCtrl.InputBehaviour = UICnfUserInputControls.InputBehaviours.DBLE_CLICK;
            }
            if (ss == "Long")
            {
                selCtrl.InputBehaviour = UICnfUserInputControls.InputBehaviours.LONG_RESPOND;
            }
            if (ss == "Paddles")
            {
                selCtrl.InputBehaviour = UICnfUserInputControls.InputBehaviours.PADDLE_FEEDBACKS;
            }
        }

        /// <summary>
        /// Rebuilds both commands from the two combos whenever either one changes. Index n below
        /// 255 gives "D"+n; indices 255 to 270 give a scene "S"+(n-255), so index 260 gives "S5".
        /// Anything larger falls back to "D254" for on and "D0" for off.
        /// </summary>
        private void caDimLvs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;

            string onCommand = "";
            string offCommand = "";
            if (caDimLvsNrOn.SelectedIndex < 255)
            {
                onCommand = "D" + caDimLvsNrOn.SelectedIndex.ToString();
            }
            else if (caDimLvsNrOn.SelectedIndex < 271)
            {
                onCommand = "S" + (caDimLvsNrOn.SelectedIndex - 255).ToString();
            }
            else
            {
                onCommand = "D254";
            }

            if (caDimLvsNrOff.SelectedIndex < 255)
            {
                offCommand = "D" + caDimLvsNrOff.SelectedIndex.ToString();
            }
            else if (caDimLvsNrOff.SelectedIndex < 271)
            {
                offCommand = "S" + (caDimLvsNrOff.SelectedIndex - 255).ToString();
            }
            else
            {
                offCommand = "D0";
            }

            // The list is rewritten in slot order, off first and then on, which is the order
            // updateDALIText and action1 use to read it back.
            selCtrl.ControlCommand.Clear();
            selCtrl.ControlCommand.Add(offCommand);
            selCtrl.ControlCommand.Add(onCommand);
        }

        /// <summary>
        /// Rewrites all three feedback strings, in slot order Normal Off, Normal On, Inactive. Each
        /// is built as "level.r.g.b" from the brightness combo's index and the current colour
        /// levels in FeedbackCLLV.
        /// </summary>
        private void fbOnLv_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            selCtrl.Feedbacks.Clear();
            selCtrl.Feedbacks.Add(fbOnLvNrOff.SelectedIndex.ToString() + "." + FeedbackCLLV[0, 0].ToString() + "." + FeedbackCLLV[0, 1].ToString() + "." + FeedbackCLLV[0, 2].ToString());
            selCtrl.Feedbacks.Add(fbOnLvNrOn.SelectedIndex.ToString() + "." + FeedbackCLLV[1, 0].ToString() + "." + FeedbackCLLV[1, 1].ToString() + "." + FeedbackCLLV[1, 2].ToString());
            selCtrl.Feedbacks.Add(fbINALv.SelectedIndex.ToString() + "." + FeedbackCLLV[2, 0].ToString() + "." + FeedbackCLLV[2, 1].ToString() + "." + FeedbackCLLV[2, 2].ToString());
        }

        /// <summary>
        /// Shared click handler for all 36 colour level labels. Each Tag is a number equal to
        /// slot*100 + channel*10 + level, where the channel is 1 red, 2 green or 3 blue. For
        /// example, "123" gives level 3, channel 2 (green) and slot 1 (Normal On). The two-digit
        /// Normal Off tags such as "31" give slot 0.
        /// </summary>
        private void FBACred0_Click(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            String ss = ((Control)sender).Tag.ToString();
            int n = 0;
            if (!int.TryParse(ss, out n)) return;
            int level = n % 10;
            int channel = (n / 10) % 10;
            int slot = (n / 100);
            // Tags that are not numbers, or whose slot is above 2, are ignored.
            if (slot < 0 || slot > 2) return;
            // The channel digit is 1-based, so it is shifted to the 0-based array index; the level
            // is masked to 0 to 3.
            FeedbackCLLV[slot, channel - 1] = level & 3;
            // Re-highlights all three channel rows of the slot, so that only the chosen level
            // stays coloured in each row.
            setLabelHighLight(FeedbaclCL[slot, 0], (FeedbackCLLV[slot, 0] & 3), 0);
            setLabelHighLight(FeedbaclCL[slot, 1], (FeedbackCLLV[slot, 1] & 3), 1);
            setLabelHighLight(FeedbaclCL[slot, 2], (FeedbackCLLV[slot, 2] & 3), 2);
            
            // Only this slot's feedback string is rewritten, in the same "level.r.g.b" form, and
            // the preview label is recoloured to match.
            selCtrl.Feedbacks[slot] = FeedbackLv[slot].SelectedIndex.ToString() + "." + FeedbackCLLV[slot, 0].ToString() + "." + FeedbackCLLV[slot, 1].ToString() + "." + FeedbackCLLV[slot, 2].ToString();
            ColorLabel[slot].BackColor = createColor(FeedbackCLLV[slot, 0], FeedbackCLLV[slot, 1], FeedbackCLLV[slot, 2]);
        }

        /// <summary>
        /// Converts a time text to milliseconds, case-insensitively. "400mS" gives 400, "30S" gives
        /// 30000, and a bare number is multiplied by defunit, so "5" with defunit 1000 gives 5000.
        /// Any unparsable text returns -1.
        /// </summary>
        private int parseTimeString(string ss,int defunit)
        {
            ss = ss.ToUpper();
            if (ss.EndsWith("MS"))
            {
                int ret0 = 0;
                ss = ss.Substring(0, ss.Length - 2);

                if (int.TryParse(ss, out ret0))
                {
                    return ret0;
                }

                return -1;
            }
            else if (ss.EndsWith("S"))
            {
                int ret1 = 0;
                ss = ss.Substring(0, ss.Length - 1);

                if (int.TryParse(ss, out ret1))
                {
                    return ret1 * 1000;
                }

                return -1;

            }
            else
            {
                int ret2 = 0;
                if (int.TryParse(ss, out ret2))
                {
                    return ret2 * defunit;
                }
                return -1;
            }
        }

        /// <summary>
        /// Shared TextChanged handler for the four timing combos. It writes all four times back as
        /// one string of the form "BTN:400mS,400mS,1000mS,30S".
        /// </summary>
        void pbtnShortClick_TextChanged(System.Object sender, System.EventArgs e)
        {
            if (stopHandleEvents) return;

            if (selCtrl == null) return;
            // The first three combos treat bare numbers as milliseconds; the stuck combo treats
            // them as seconds.
            int ss = parseTimeString(this.pbtnShortClick.Text,1);
            int dc = parseTimeString(this.pbtnDoubClick.Text, 1);
            int lp = parseTimeString(this.pbtnLongRepeat.Text, 1);
            int st = parseTimeString(this.pbtnStuck.Text, 1000);

            // Only the first ';'-separated segment of the stored timing is read. A value that is
            // missing or not positive (0 included) is taken from the matching field of the stored
            // "BTN:" list, where there is one.
            String[] flda = selCtrl.InputTiming.Split(new char[] { ';' });

            if (flda[0].StartsWith("BTN:"))
            {
                flda = flda[0].Substring(4).Split(new char[] { ',' });

                if (ss <= 0 && flda.Length >= 1)
                {
                    ss = parseTimeString(flda[0], 1,ss);
                }
                if (dc <= 0 && flda.Length >= 2)
                {
                    dc = parseTimeString(flda[1], 1, dc);
                }
                if (lp <= 0 && flda.Length >= 3)
                {
                    lp = parseTimeString(flda[2], 1, lp);
                }
                if (st <= 0 && flda.Length >= 4)
                {
                    st = parseTimeString(flda[3], 1, st);
                }
            }

            // Values still not positive fall back to fixed defaults: 400 ms short click, 400 ms
            // double click, 1000 ms long repeat and 30 s stuck.
            if(ss<=0) ss = 400;
            if(dc<=0) dc = 400;
            if(lp<=0) lp = 1000;
            if(st <= 0) st = 30000;

            // The stuck time is stored in whole seconds, so a sub-second part is dropped. For
            // example, 30500 ms is stored as "30S".
            selCtrl.InputTiming = "BTN:" + ss.ToString() + "mS," + dc.ToString() + "mS," + lp.ToString() + "mS," + (st/1000).ToString()+ "S";
        }

        /// <summary>
        /// When a timing combo loses focus, the four combos are redrawn from the stored timing,
        /// which normalises what the user typed. Events stay suppressed so the redraw does not
        /// write back; the finally block clears the flag even if the redraw throws.
        /// </summary>
        private void pbtnShortClick_Leave(object sender, EventArgs e)
        {
            if (selCtrl == null) return;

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

        /// <summary>
        /// Stores the long-press time text as the single additional parameter. Text that is not an
        /// integer is ignored, and the previously stored value stays.
        /// </summary>
        private void tbLongTime_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (selCtrl == null) return;
            int ll = 0;
            if (!int.TryParse(tbLongTime.Text, out ll)) return;
            selCtrl.ControlAdditionParameters.Clear();
            selCtrl.ControlAdditionParameters.Add(ll.ToString());
        }

        private void button12_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Checking a tree node assigns its input instance to the control, and unchecking removes
        /// it. Nodes whose Tag is not an input instance are skipped.
        /// </summary>
        private void inpInsts2_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (stopHandleEvents) return;
            object tag = e.Node.Tag;
            if (!(tag is DALI103InputInstance)) return;
            DALI103InputInstance inst = (DALI103InputInstance)tag;
            if (e.Node.Checked)
            {
                selCtrl.addInputInstance(inst, false);
            }
            else
            {
                selCtrl.removeInputInstance(inst, false);
            }
        }

        /// <summary>
        /// Writes the flag and refreshes the instance list only when the value really changes.
        /// </summary>
        private void appCtrl_CheckedChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;

            if(selCtrl == null) return;

            if(selCtrl.UseApplicationController != appCtrl.Checked)
            {
                selCtrl.UseApplicationController = appCtrl.Checked;
                renewInputInstanceList();
            }
        }

        /// <summary>
        /// Entry point that binds the control to a gateway and region, picks or creates the control
        /// object and loads it into the form. Event handling stays off throughout, and the finally
        /// block re-enables it even on failure.
        /// </summary>
        public void setAccessDevice(MivanorGateway daligateway,UICnfRegion acdev,UICnfRegionUserInputControl ctrl = null)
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

        /// <summary>
        /// Highlights one label in a row: the one at selinx gets the channel colour (type 0 red, 1
        /// green, 2 blue) with white text, and the others take the control's own colours. An index
        /// outside the row, such as -1 or 4, leaves no label highlighted.
        /// </summary>
        private void setLabelHighLight(Label[] opts,int selinx,int type)
        {
            Color nc = Color.Red;
            Color hc = Color.Black;
            if (type == 0) nc = Color.Red;
            if (type == 1) nc = Color.Green;
            if (type == 2) nc = Color.Blue;

            for (int i = 0; i < opts.Length; i++)
            {
                if(i == selinx)
                {
                    opts[i].BackColor = nc;
                    opts[i].ForeColor = Color.White;
                }
                else
                {
                    opts[i].BackColor = this.BackColor;
                    opts[i].ForeColor = this.ForeColor;
                }
            }
        }

        /// <summary>
        /// Opens the instance selector as a modal dialog, with this control as its filter. Unless
        /// it is cancelled, the control's instances are synced to the chosen set: newly chosen ones
        /// are added and unchosen ones removed.
        /// </summary>
        private void btnSelInps_Click(object sender, EventArgs e)
        {
            InputInstanceSelectorForm inpSelForm = new InputInstanceSelectorForm(gateway,this,0);
            inpSelForm.ShowDialog();

            if (inpSelForm.Cancelled) return;

            foreach(DALI103InputInstance inst in inpSelForm.selectedInsts)
            {
                if(!selCtrl.InputInstance.Contains(inst))
                {
                   selCtrl.addInputInstance(inst, false);
                }
            }

            // The loop walks backwards so that removing an instance does not shift the indices
            // still to be visited.
            for(int i = selCtrl.InputInstance.Count-1;i>=0;i--)
            {
                DALI103InputInstance inst = selCtrl.InputInstance[i];
                if (!inpSelForm.selectedInsts.Contains(inst))
                {
                    selCtrl.removeInputInstance(inst, false);
                }
            }

            renewInputInstanceList();
        }

        /// <summary>
        /// Same conversion as the two-argument overload, but it returns defVal instead of -1 on
        /// unparsable text, so callers can pass the value to keep. For example,
        /// parseTimeString("abc", 1, 400) returns 400.
        /// </summary>
        private int parseTimeString(string ss, int defunit,int defVal = -1)
        {
            ss = ss.ToUpper();
            if (ss.EndsWith("MS"))
            {
                int ret0 = 0;
                ss = ss.Substring(0, ss.Length - 2);

                if (int.TryParse(ss, out ret0))
                {
                    return ret0;
                }

                return defVal;
            }
            else if (ss.EndsWith("S"))
            {
                int ret1 = 0;
                ss = ss.Substring(0, ss.Length - 1);

                if (int.TryParse(ss, out ret1))
                {
                    return ret1 * 1000;
                }

                return defVal;

            }
            else
            {
                int ret2 = 0;
                if (int.TryParse(ss, out ret2))
                {
                    return ret2 * defunit;
                }
                return defVal;
            }
        }

        /// <summary>
        /// Shows the stored timing in the four combos. The fields of a leading "BTN:" list are
        /// parsed in order: short click, double click, long repeat, stuck. Missing or unparsable
        /// fields keep the defaults 400 ms, 400 ms, 1000 ms and 30000 ms.
        /// </summary>
        private void updateButtonOptions()
        {
            if (selCtrl == null) return;
            string[] st = selCtrl.InputTiming.Split(new char[] { ';' });

            int ss = 400;
            int dc = 400;
            int lp = 1000;
            int stuck = 30000;
            if(st[0].StartsWith("BTN:"))
            {
                st = st[0].Substring(4).Split(new char[] {','});
                if(st.Length >= 1)
                {
                    ss = parseTimeString(st[0], 1, ss);
                }
                if (st.Length >= 2)
                {
                    dc = parseTimeString(st[1], 1, dc);
                }
                if (st.Length >= 3)
                {
                    lp = parseTimeString(st[2], 1, lp);
                }
                if (st.Length >= 4)
                {
                    stuck = parseTimeString(st[3], 1, stuck);
                }
            }

            pbtnShortClick.Text = ss.ToString() + "mS";
            pbtnDoubClick.Text = dc.ToString() + "mS";
            pbtnLongRepeat.Text = lp.ToString() + "mS";
            // The stuck time is shown in whole seconds, matching the format
            // pbtnShortClick_TextChanged writes.
            pbtnStuck.Text = (stuck/1000).ToString() + "S";
        }


        /// <summary>
        /// A device qualifies only if it has at least as many banks as its instance count plus
        /// CodeGenProductGTINList.INP_CTRL_BANK, and its first bank's GTIN is in one of the two
        /// advanced product lists.
        /// </summary>
        public bool isSupportedApplicationController(DALI103Inputs dev)
        {
            if (dev == null) return false;

            if (dev.Banks.Count < dev.Instances.Count + CodeGenProductGTINList.INP_CTRL_BANK) return false;

            ulong gt = dev.Banks[0].getASGTIN();

            if (CodeGenProductGTINList.AdvanceTouchSwitchGTINS.Contains(gt)) return true;

            if (CodeGenProductGTINList.AdvanceButtonGTINS.Contains(gt)) return true;

            return false;
        }

        /// <summary>
        /// Lists every push-button instance on every channel, skipping those claimed by another
        /// input control. With the application controller on, unsupported devices are also skipped.
        /// Existing tree nodes are reused in place and the surplus is trimmed.
        /// </summary>
        private void renewInputInstanceList_Old()
        {
            int cc = 0;

            inpInsts2.BeginUpdate();

            for (int i = 0; i < gateway.Channels.Length; i++)
            {
                DALI103Inputs[] insts = gateway.Channels[i].Cache.Inputs;
                for (int j = 0; j < insts.Length; j++)
                {
                    DALI103Inputs dev = insts[j];

                    if (this.selCtrl.UseApplicationController && (!isSupportedApplicationController(dev))) continue;

                    List<DALI103InputInstance> ili = dev.Instances;
                    for (int k = 0; k < ili.Count; k++)
                    {
                        DALI103InputInstance iii = ili[k];
                        if (iii.Type != (ushort)DALI103InputInstance.InstanceType.PushButton) continue;

                        if (gateway.UIConfig.isInstanceUsedByOtherInputControl(selCtrl, iii)) continue;

                        // The label is made of the channel letter ('A' plus the channel index),
                        // the device's array index, a dot and the instance index, followed by the
                        // device and instance names.
                        string ss = ((char)('A' + i)).ToString() + j.ToString() + "." + k.ToString() + " - [" + dev.DisplayName + "].[" + iii.DisplayName + "]";
                        TreeNode nd = null;
                        if (cc >= inpInsts2.Nodes.Count)
                        {
                            nd = inpInsts2.Nodes.Add(ss);
                        }
                        else
                        {
                            nd = inpInsts2.Nodes[cc];
                        }
                        nd.Tag = iii;
                        nd.Text = ss;
                        nd.Checked = isInputInstanceUsed(iii);
                        cc++;
                    }
                }
            }
            while (inpInsts2.Nodes.Count > cc)
            {
                inpInsts2.Nodes.RemoveAt(cc);
            }
            inpInsts2.EndUpdate();
        }

        /// <summary>
        /// Rebuilds the tree so that it shows only the instances already assigned to the control,
        /// all checked. Existing nodes are overwritten in order and extra nodes removed, so their
        /// count always matches InputInstance.
        /// </summary>
        private void renewInputInstanceList()
        {
            int cc = 0;

            inpInsts2.BeginUpdate();

            for (int i = 0; i < selCtrl.InputInstance.Count; i++)
            {

                DALI103InputInstance iii = selCtrl.InputInstance[i];

                DALI103Inputs dev = iii.OwnerDevice;

                // The label uses the owner's channel letter, its short address and the instance
                // sequence. For example, channel 1, address 5 and instance 2 give "B5.2 -
                // [device].[instance]".
                string ss = ((char)('A' + dev.ChannelID)).ToString() + dev.ShortAddress.Address.ToString() + "." + iii.InstanceSequence.ToString() + " - [" + dev.DisplayName + "].[" + iii.DisplayName + "]";
                TreeNode nd = null;
                if (cc >= inpInsts2.Nodes.Count)
                {
                    nd = inpInsts2.Nodes.Add(ss);
                }
                else
                {
                    nd = inpInsts2.Nodes[cc];
                }
                nd.Tag = iii;
                nd.Text = ss;
                nd.Checked = true;
                cc++;

            }
            while (inpInsts2.Nodes.Count > cc)
            {
                inpInsts2.Nodes.RemoveAt(cc);
            }
            inpInsts2.EndUpdate();
        }


        /// <summary>
        /// Loads every setting of selCtrl into the form: commands, instances, behaviour, long-press
        /// time, feedback and timing. It is called with events suppressed by setAccessDevice.
        /// </summary>
        public void updateDALIText()
        {
            this.SuspendLayout();
            this.appCtrl.Checked = selCtrl.UseApplicationController;

            // Any command count other than two is reset to the defaults, so the loop below can
            // read indices 0 and 1 safely.
            if (selCtrl.ControlCommand.Count != 2)
            {
                selCtrl.ControlCommand.Clear();
                selCtrl.ControlCommand.Add("D0");
                selCtrl.ControlCommand.Add("D254");
            }

            // This reverses caDimLvs_SelectedIndexChanged: "Dn" selects index n and "Sn" selects
            // 255+n, so "S5" selects 260. A number beyond the list selects index 0, and an unknown
            // prefix clears the selection.
            for (int k = 0; k < 2; k++)
            {
                String ss = selCtrl.ControlCommand[k];
                if (ss.StartsWith("D"))
                {
                    int dd = 0;
                    int.TryParse(ss.Substring(1), out dd);
                    if (dd < action1[k].Items.Count)
                    {
                        action1[k].SelectedIndex = dd;
                    }
                    else
                    {
                        action1[k].SelectedIndex = 0;
                    }
                }
                else if (ss.StartsWith("S"))
                {
                    int dd = 0;
                    int.TryParse(ss.Substring(1), out dd);
                    if (255 + dd < action1[k].Items.Count)
                    {
                        action1[k].SelectedIndex = 255 + dd;
                    }
                    else
                    {
                        action1[k].SelectedIndex = 0;
                    }
                }
                else
                {
                    action1[k].SelectedIndex = -1;
                }
            }



            renewInputInstanceList();

            if (selCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.PRESS_DOWN)
            {
                tbDown.Checked = true;
            }
            if (selCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.RELEASE_UP)
            {
                tbRelease.Checked = true;
            }
            if (selCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.CLICK)
            {
                tbClick.Checked = true;
            }
            if (selCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.DBLE_CLICK)
            {
                tbDouble.Checked = true;
            }
            if (selCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.LONG_RESPOND)
            {
                tbLong.Checked = true;
            }
            if (selCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.PADDLE_FEEDBACKS)
            {
                tbPaddle.Checked = true;
            }
            // The first additional parameter, if there is one, is shown as the long-press time;
            // otherwise the box is emptied.
            string[] xxs = selCtrl.ControlAdditionParameters.ToArray();
            if ((xxs == null) || (xxs.Length == 0))
            {
                tbLongTime.Text = "";
            }
            else
            {
                tbLongTime.Text = xxs[0];
            }

            int fb1 = 0;
            int fb2 = 0;
            int fb3 = 0;
            int fb4 = 0;

            // Each feedback string "level.r.g.b" is split on dots. Strings with fewer than four
            // parts, or with parts that do not parse, leave zeros, which select brightness 0 and
            // level 0 in each colour row.
            for(int i = 0;i<selCtrl.Feedbacks.Count;i++)
            {
                fb1 = 0;
                fb2 = 0;
                fb3 = 0;
                fb4 = 0;

                string[] ffs = selCtrl.Feedbacks[i].Split(new char[] { '.' });
                if (ffs.Length >= 4)
                {
                    int.TryParse(ffs[0], out fb1);
                    int.TryParse(ffs[1], out fb2);
                    int.TryParse(ffs[2], out fb3);
                    int.TryParse(ffs[3], out fb4);
                }

                setComboboxIndex(FeedbackLv[i], fb1);
                setLabelHighLight(FeedbaclCL[i, 0], fb2, 0);
                setLabelHighLight(FeedbaclCL[i, 1], fb3, 1);
                setLabelHighLight(FeedbaclCL[i, 2], fb4, 2);

                // The parsed levels are cached in FeedbackCLLV, so that later clicks and
                // brightness changes rebuild the strings from the same values.
                FeedbackCLLV[i, 0] = fb2;
                FeedbackCLLV[i, 1] = fb3;
                FeedbackCLLV[i, 2] = fb4;

                ColorLabel[i].BackColor = createColor(FeedbackCLLV[i, 0], FeedbackCLLV[i, 1], FeedbackCLLV[i, 2]);

            }
            
            updateButtonOptions();

            this.ResumeLayout();
        }

        /// <summary>
        /// Opens the colour and scene picker just below the Normal On action combo, for the edited
        /// control. It passes 2001, where the Normal Off handler passes 2000.
        /// </summary>
        private void label3_Click(object sender, EventArgs e)
        {
            ignoreColoscenes2.Left = gbp2_3.Left + caDimLvsNrOn.Left;
            ignoreColoscenes2.Top = gbp2_3.Top + caDimLvsNrOn.Top + caDimLvsNrOn.Height + caDimLvsNrOn.Margin.Bottom;
            ignoreColoscenes2.Visible = true;
            ignoreColoscenes2.changeWorkingObject(gateway,selCtrl, 2001, true);
            ignoreColoscenes2.BringToFront();
        }

        /// <summary>
        /// Opens the same picker below the Normal Off action combo, passing 2000.
        /// </summary>
        private void label8_Click(object sender, EventArgs e)
        {
            ignoreColoscenes2.Left = gbp2_4.Left + caDimLvsNrOff.Left;
            ignoreColoscenes2.Top = gbp2_4.Top + caDimLvsNrOff.Top + caDimLvsNrOff.Height + caDimLvsNrOff.Margin.Bottom;
            ignoreColoscenes2.Visible = true;
            ignoreColoscenes2.changeWorkingObject(gateway, selCtrl, 2000, true);
            ignoreColoscenes2.BringToFront();
        }

        #region LanguageChangable Members

        /// <summary>
        /// Applies the localised display texts, looked up under the key "SGSEUIOTwoStates".
        /// </summary>
        public void changeLanguageTextAtPost()
        {
            ToolDisplayLanguage.roundDisplayTextByName(this, "SGSEUIOTwoStates");
        }

        #endregion

        #region InputInstanceSelectFilter Members

        /// <summary>
        /// Selector filter for devices. With the application controller in use, it applies the same
        /// bank-count and GTIN rule as isSupportedApplicationController; otherwise any non-null
        /// device passes.
        /// </summary>
        public bool isDeviceSupported(DALI103Inputs dev)
        {
            if (dev == null) return false;

            if (selCtrl.UseApplicationController)
            {

                if (dev.Banks.Count < dev.Instances.Count + CodeGenProductGTINList.INP_CTRL_BANK) return false;

                ulong gt = dev.Banks[0].getASGTIN();

                if (CodeGenProductGTINList.AdvanceTouchSwitchGTINS.Contains(gt)) return true;

                if (CodeGenProductGTINList.AdvanceButtonGTINS.Contains(gt)) return true;

                return false;
            }

            return true;
        }

        /// <summary>
        /// Selector filter for instances. Non-push-button instances return true; for push buttons
        /// the answer is whatever the UI configuration reports for use by another input control.
        /// </summary>
        public bool isInstanceSupported(DALI103InputInstance inst)
        {
            if(inst.Type != (ushort)DALI103InputInstance.InstanceType.PushButton) return true;

            return gateway.UIConfig.isInstanceUsedByOtherInputControl(selCtrl, inst);
        }

        /// <summary>
        /// Tells the selector which instances this control already holds, so it can mark them as
        /// selected.
        /// </summary>
        public bool isUsedBySelf(DALI103InputInstance inst)
        {
            return selCtrl.InputInstance.Contains(inst);
        }

        #endregion
    }
}
