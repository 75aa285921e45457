/*
 * Edits one button-input control record of a region: which push-button input instances drive it,
 * the dimming level or scene each instance sends, the press behaviour, the feedback level and
 * colour for the active and inactive states, and the button timing. setAccessDevice binds the
 * gateway and region, finds or creates the record in selCtrl, then updateDALIText copies its
 * values into the widgets. The event handlers write widget changes back into selCtrl as strings:
 * ControlCommand entries "D<level>" or "S<scene>", Feedbacks "level.r.g.b" with index 0 for
 * inactive and 1 for active, and InputTiming "BTN:short,double,repeat,stuck". While
 * stopHandleEvents is true, the handlers do nothing, so the code can fill widgets without writing
 * back. The last three public methods answer InputInstanceSelectorForm when it filters devices and
 * instances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

using System.Windows.Forms;

using mivanor.agv4.dali;
using mivanor.agv4.dali.api;
using mivanor.agv4.dali.config;
using mivanor.agv4.dali.objs;
using mivanor.agv4.configurator.util;
using mivanor.agv4.configurator.daliforms.gear102.subform;
using mivanor.agv4.dali.config.codegen;

namespace mivanor.agv4.configurator.engines.UICtrl
{
	/// <summary>
    /// Option panel for a one-state push button input control.
	/// </summary>
	public partial class SGSE_UI_Option_OneState : System.Windows.Forms.UserControl,LanguagChangable, InputInstanceSelectFilter
	{
		/// <summary>
		/// Dimming-action combo boxes; the constructor puts only caDimLvs here, so the clearing
		/// loop in caDimLvs_SelectedIndexChanged skips every entry.
		/// </summary>
		private System.Windows.Forms.ComboBox[] action1 = new ComboBox[1];
		private System.Windows.Forms.Label[] ColorLabel = new Label[2];
		private System.Windows.Forms.ComboBox[] FeedbackLv =  new ComboBox[2];
		/// <summary>
		/// Index 0 holds the inactive red, green and blue label rows and index 1 the active rows;
		/// each row has four labels for levels 0 to 3.
		/// </summary>
		private Label[][][] FeedbaclCL = new Label[2][][];
		private GroupBox[] groupBoxs;
		private GroupBoxReorder gboxReoder;
		/// <summary>
		/// Red, green and blue feedback levels for the active state. Clicks store them as 0 to 3,
		/// while values parsed from Feedbacks are stored as they are.
		/// </summary>
		private int[] ActColor = new int [3];
		private int[] InactColor = new int [3];
		private Label[] FBACReds;
		private Label[] FBACGreens;
		private Label[] FBACBlues;
		private Label[] FBIAReds;
		private Label[] FBIAGreens;
		private Label[] FBIABlues;
		/// <summary>
		/// While true, every handler that tests it returns at once; set while the constructor,
		/// setAccessDevice and pbtnShortClick_Leave fill widgets.
		/// </summary>
		private bool stopHandleEvents;
		private MivanorGateway gateway = null;
        private UICnfRegion region = null;
		private UICnfRegionUserInputControl selCtrl = null;
		private DALI103InputInstance selectedInst = null;
		/// <summary>
		/// Channel index found by findInputControlObject; 0 for a single-channel gateway or a
		/// region with no member UIs.
		/// </summary>
		private int workingChannel = 0;

        
		public SGSE_UI_Option_OneState()
		{
			InitializeComponent();
			changeLanguageTextAtPost();
			// Handlers stay off from here until the constructor's last line, while the lists are
			// filled and the group boxes are arranged.
			stopHandleEvents = true;
			this.action1[0] = caDimLvs;
			ColorLabel = new Label[]{label4,label3};
			FBACReds = new Label[]{FBACred0,FBACred1,FBACred2,FBACred3};
			FBACGreens = new Label[]{FBACgreen0,FBACgreen1,FBACgreen2,FBACgreen3};
			FBACBlues = new Label[]{FBACblue0,FBACblue1,FBACblue2,FBACblue3};
			FBIAReds = new Label[]{FBIAred0,FBIAred1,FBIAred2,FBIAred3};
			FBIAGreens = new Label[]{FBIAgreen0,FBIAgreen1,FBIAgreen2,FBIAgreen3};
			FBIABlues = new Label[]{FBIAblue0,FBIAblue1,FBIAblue2,FBIAblue3};
			FeedbackLv = new ComboBox[]{this.fbInALv,this.fbOnLv};
			FeedbaclCL[0] = new Label[][] {FBIAReds,FBIAGreens,FBIABlues};
			FeedbaclCL[1] = new Label[][] {FBACReds,FBACGreens,FBACBlues};
			// The selection handler reads caDimLvs indices 0 to 254 as dimming levels, 255 to 270
			// as scenes 0 to 15, and anything higher as a code entry.
			GenericFunctions.setupDimmingLevelsAndScenes(caDimLvs);
			// 256 entries "0" to "255", so the selected index of each feedback combo is itself the
			// level written into Feedbacks.
			String[] dl = new String[256];
			for (int i = 0; i < 256; i++)
			{
				dl[i] = i.ToString();
			}
			this.fbInALv.Items.AddRange(dl);
            this.fbOnLv.Items.AddRange(dl);
			// Short-click choices run from 0 to 5100 mS in 20 mS steps (255 * 20 = 5100).
			List<String> dful = new List<string>();
			for (int i = 0; i < 256; i++)
			{
				dful.Add((i * 20).ToString() + "mS");
			}
			this.pbtnShortClick.Items.AddRange(dful.ToArray());
			dful.Clear();
			// Double-click and long-repeat choices run from 0 to 2000 mS (100 * 20).
			for (int i = 0; i < 101; i++)
			{
				dful.Add((i * 20).ToString() + "mS");
			}
			this.pbtnDoubClick.Items.AddRange(dful.ToArray());
			this.pbtnLongRepeat.Items.AddRange(dful.ToArray());
			dful.Clear();
			// Stuck-time choices run from 0 to 255 seconds.
			for (int i = 0; i < 256; i++)
			{
				dful.Add(i.ToString() + "S");
			}
			this.pbtnStuck.Items.AddRange(dful.ToArray());
			groupBoxs = new GroupBox[]{this.gbp2_1,this.gbp2_2,this.gbp2_3};
			gboxReoder = new GroupBoxReorder(new GroupBox[]{},panel1,components,this.caDimLvs,1);
			gboxReoder.changeGroupBox(groupBoxs);
			this.stopHandleEvents = false;
		}
        /// <summary>
        /// Requires selCtrl to be set.
        /// </summary>
        private bool isInputInstanceUsed(  DALI103InputInstance inst)
        {
            return selCtrl.InputInstance.Contains(inst);
        }

		/// <summary>
		/// An index outside the item list clears the selection; for example, a stored level of 300
		/// on the 256-item feedback list gives -1.
		/// </summary>
		private void setComboboxIndex(ComboBox cb,int inx)
		{
            
			if ((inx >= 0) && (inx < cb.Items.Count))
			{
				cb.SelectedIndex = inx;
				return;
			}
			cb.SelectedIndex = -1;
		}

		/// <summary>
		/// Scales the three levels so the largest becomes 255, for a preview colour. For example,
		/// (1,3,0) gives mx 3 and Color (85,255,0). Negative inputs count as 0, and all zeros turn
		/// into (1,0,0), which shows as pure red.
		/// </summary>
		private Color createColor(int r,int g,int b)
		{
			if (r < 0)
				r = 0;
			if (g < 0)
				g = 0;
			if (b < 0)
				b = 0;
			int mx = (r > g)?r:g;
			mx = (mx > b)?mx:b;
			if (mx == 0)
			{
				mx = 1;
				r = 1;
			}
			return Color.FromArgb(r*255/mx,g*255/mx,b*255/mx);
		}
		/// <summary>
		/// Makes sure Feedbacks has both the inactive entry at index 0 and the active entry at
		/// index 1. The handlers write Feedbacks[0] and Feedbacks[1] directly. A list with fewer
		/// than two entries is replaced by the defaults: level 254 with red 3 for inactive, and
		/// level 254 with blue 3 for active.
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

		// Find the input control instance in region. If the instance is not found in the region then a default instance will be created and added to the region.
		private void findInputControlObject( UICnfRegionUserInputControl ctrl = null)
		{
            int cnt = this.region.UserInputControls.Count;
            selCtrl = ctrl;
            // Search if the user input control is exist
            if (selCtrl == null)
            {
                // With no control passed in, the first ButtonInputInstances control of the region
                // is used.
                foreach (UICnfRegionUserInputControl ctl in region.UserInputControls)
                {
                    if (ctl.ControlType == UICnfRegionUserInputControl.ControlTypes.ButtonInputInstances)
                    {
						selCtrl = ctl;
                        break;
                    }
                }
            }
            // No match: a new control is created and added to the region, so later edits land in
            // the region's list.
            if (selCtrl == null)
            {
                UICnfRegionUserInputControl uic = new UICnfRegionUserInputControl(UICnfRegionUserInputControl.ControlTypes.ButtonInputInstances);
                uic.ControlRegion = region;
				selCtrl = uic;
                region.UserInputControls.Add(selCtrl);
            }else
            {
                if (selCtrl.ControlRegion == null)
                    selCtrl.ControlRegion = region;
            }
			// Runs for found and new controls alike, so both feedback entries exist before any
			// handler runs.
			initInputControlObject(selCtrl);

			// Find the working channel
            if (gateway.Channels.Length == 1)
            {
                workingChannel = 0;
				return;
            }else
            {
                // On a multi-channel gateway, the channel comes from the first member gear of the
                // region. This assumes that gear's owner channel is an APIDALIChannelControl.
                if (selCtrl.ControlRegion.MemberUIs.Count > 0)
                {
                    workingChannel = ((APIDALIChannelControl)selCtrl.ControlRegion.MemberUIs[0].MemberGear.OwnerChannel).ChannelID;
                }else
                {
                    workingChannel = 0;
                    return;
                }
            }
        }
		/// <summary>
		/// All five behaviour radio buttons share this handler. The Tag string of the sender picks
		/// the enum value, and the handler does not look at the Checked state.
		/// </summary>
		private void tbDown_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.stopHandleEvents)
				return;
			if (selCtrl == null)
				return;
			String tg = ((Control)sender).Tag.ToString();
			if (tg == "Down")
			{
				this.selCtrl.InputBehaviour = UICnfRegionUserInputControl.InputBehaviours.PressDown;
			}
			if (tg == "Release")
			{
				this.selCtrl.InputBehaviour = UICnfRegionUserInputControl.InputBehaviours.ReleaseUp;
			}
			if (tg == "Click")
			{
                this.selCtrl.InputBehaviour = UICnfRegionUserInputControl.InputBehaviours.ShortClick;
			}
			if (tg == "Double")
			{
                this.selCtrl.InputBehaviour = UICnfRegionUserInputControl.InputBehaviours.DoublueClick;
			}
			if (tg == "Long")
			{
                this.selCtrl.InputBehaviour = UICnfRegionUserInputControl.InputBehaviours.LongPress;
			}
		}
        /// <summary>
        /// Change the command when changing selected brightness.
        /// </summary>
        /// <param name="sender">Event creator.</param>
        /// <param name="e">Event Information.</param>
		private void caDimLvs_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// First shows the part of the editor that fits the selection: the "C" label below 255,
			// nothing for scenes, and caCode from 271 upward. This part runs even when the change
			// came from code.
			if (stopHandleEvents)
				return;
            
			ComboBox cb = (ComboBox)sender;
			if (cb.SelectedIndex < 255)
			{
				this.label6.Visible = true;
                caCode.Visible = false;
            }else
				if (cb.SelectedIndex < 271)
				{
					this.label6.Visible = false;
                    caCode.Visible = false;
                }
				else
				{
					this.label6.Visible = false;
                    caCode.Visible = true;
                }
			// Only a change made by the user, with focus on the combo, is written back. The
			// programmatic selection in updateInputInstanceCommand therefore leaves ControlCommand
			// alone.
			if (cb.Focused == false)
				return;
			
			if (selCtrl == null)
				return;
			int sl = ((ComboBox)sender).SelectedIndex;
			int inx = selCtrl.InputInstance.IndexOf(this.selectedInst);
			if (inx < 0) return;
			// Pads ControlCommand with "D254" entries until the selected instance's position
			// exists; for example, position 2 on an empty list adds three entries.
			while (selCtrl.ControlCommand.Count <= inx)
				selCtrl.ControlCommand.Add("D254");
			// Index 100 stores "D100", and index 260 stores "S5" (260 - 255). Indices of 271 and
			// above leave the padded entry unchanged.
			if (sl < 255)
				this.selCtrl.ControlCommand[inx] = "D" + sl.ToString();
			else if (sl < 271)
				this.selCtrl.ControlCommand[inx] = "S" + (sl - 255).ToString();
			for (int i = 0; i < this.action1.Length; i++)
			{
				if (action1[i] != sender)
					action1[i].SelectedIndex = -1;
			}
		}

		private void fbOnLv_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (stopHandleEvents)
				return;
			if (selCtrl == null)
				return;

			selCtrl.Feedbacks[1] = fbOnLv.SelectedIndex.ToString() + "." + ActColor[0].ToString() + "." + ActColor[1].ToString() + "." + ActColor[2].ToString(); 
			selCtrl.Feedbacks[0] = fbInALv.SelectedIndex.ToString() + "." + InactColor[0].ToString() + "." + InactColor[1].ToString() + "." + InactColor[2].ToString(); ;
		}

		/// <summary>
		/// Type 0, 1 and 2 pick the highlight colours red, green and blue. Only the label at selinx
		/// is highlighted; an index outside 0 to 3 leaves the whole row plain.
		/// </summary>
		private void setLabelHighLight(Label[] opts,int selinx,int type)
		{
			Color hiclr = Color.Red;
			Color nmlclr = Color.Black;
			if (type == 0)
				hiclr = Color.Red;
			if (type == 1)
				hiclr = Color.Green;
			if (type == 2)
				hiclr = Color.Blue;

			for (int i = 0; i < opts.Length; i++)
			{
				if (i == selinx)
				{
					opts[i].BackColor = hiclr;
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
		/// Shared by all 24 colour labels. The Tag encodes three digits: hundreds is the state (1
		/// active, 0 inactive), tens is the channel (1 red, 2 green, 3 blue), ones is the level.
		/// For example, "123" sets ActColor[1] = 3, and "31" sets InactColor[2] = 1.
		/// </summary>
		private void FBACred0_Click(object sender, System.EventArgs e)
		{
			if (stopHandleEvents)
				return;
			if (selCtrl == null)
				return;
			String tg = ((Control)sender).Tag.ToString();
			int itg = 0;
			// A tag that is not a number is ignored.
			if (!int.TryParse(tg,out itg))
				return;
			int v = itg % 10;
			int g = (itg / 10) % 10;
			int s = itg / 100;
			if (s == 1)
			{
				if (g == 1)
					ActColor[0] = v & 3;
				if (g == 2)
					ActColor[1] = v & 3;
				if (g == 3)
					ActColor[2] = v & 3;
                // Redraws all three rows, not just the clicked one, then rewrites the feedback
                // string for that state and updates the preview label.
                this.setLabelHighLight(FBACReds,ActColor[0] & 3, 0);
                this.setLabelHighLight(FBACGreens,ActColor[1] & 3, 1);
                this.setLabelHighLight(FBACBlues,ActColor[2] & 3, 2);
				selCtrl.Feedbacks[s] = fbOnLv.SelectedIndex.ToString() + "." + ActColor[0].ToString() + "." + ActColor[1].ToString() + "." + ActColor[2].ToString(); ;
				label3.BackColor = createColor(ActColor[0],ActColor[1],ActColor[2]);
            }
			
			if (s == 0)
			{

				if (g == 1)
					InactColor[0] = v & 3;
				if (g == 2)
					InactColor[1] = v & 3;
				if (g == 3)
					InactColor[2] = v & 3;
                this.setLabelHighLight(FBIAReds, InactColor[0] & 3, 0);
                this.setLabelHighLight(FBIAGreens, InactColor[1] & 3, 1);
                this.setLabelHighLight(FBIABlues, InactColor[2] & 3, 2);
				selCtrl.Feedbacks[s] =  fbInALv.SelectedIndex.ToString() + "." + InactColor[0].ToString() + "." + InactColor[1].ToString() + "." + InactColor[2].ToString(); ;
				label4.BackColor = createColor(InactColor[0],InactColor[1],InactColor[2]);
            }
		}

		/// <summary>
		/// Remembers the clicked instance and shows its command; nodes whose tag is not an input
		/// instance are ignored.
		/// </summary>
		private void inpInsts2_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (stopHandleEvents)
				return;
			object tag = e.Node.Tag;
			if (!(tag is DALI103InputInstance))
                return;
			DALI103InputInstance inst = (DALI103InputInstance)tag;
			this.selectedInst = inst;
			updateInputInstanceCommand();
		}

		/// <summary>
		/// Checking or unchecking a node adds the instance to the control or removes it.
		/// </summary>
		private void inpInsts2_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if (stopHandleEvents)
				return;
			object tag = e.Node.Tag;
			if (!(tag is DALI103InputInstance))
				return;
			DALI103InputInstance inst = (DALI103InputInstance)tag;
			if (e.Node.Checked)
			{
				this.selCtrl.addInputInstance( inst,true);
			}
			else
			{
				this.selCtrl.removeInputInstance( inst,true);
			}
		}

		/// <summary>
		/// Returns milliseconds. With an "MS" suffix the number is taken as it is, with an "S"
		/// suffix it is multiplied by 1000, and a bare number is multiplied by defunit. Any text
		/// that will not parse returns defVal. "MS" is tested first because "400MS" also ends in
		/// "S"; for example, "30s" gives 30000, and "5" with defunit 1000 gives 5000.
		/// </summary>
		private int parseTimeString(string ss, int defunit, int defVal = -1)
		{
			ss = ss.ToUpper();
			int rslt = 0;
			if (ss.EndsWith("MS"))
			{
				ss = ss.Substring(0, ss.Length - 2);
				if (int.TryParse(ss, out rslt))
					return rslt;
				return defVal;
			}
			if (ss.EndsWith("S"))
			{
				ss = ss.Substring(0, ss.Length - 1);
				if (int.TryParse(ss, out rslt))
					return rslt * 1000;
				return defVal;
			}
			if (int.TryParse(ss, out rslt))
				return rslt * defunit;
			return defVal;
		}

		/// <summary>
		/// Shared by the four timing combos; each text change rebuilds the whole timing string.
		/// </summary>
		private void pbtnShortClick_TextUpdate(object sender, System.EventArgs e)
		{
			if (stopHandleEvents)
				return;
			if (selCtrl == null)
				return;
			int sp = parseTimeString(pbtnShortClick.Text, 1, -1);
			int dp = parseTimeString(pbtnDoubClick.Text, 1, -1);
			int lp = parseTimeString(pbtnLongRepeat.Text, 1, -1);
			int stuckTime = parseTimeString(pbtnStuck.Text, 1000, -1);
			// Only the part before the first ';' is read. Split always returns at least one
			// element, but InputTiming itself must not be null.
			string[] ss = selCtrl.InputTiming.Split(new Char[] { ';' });
			// Fields the user left empty or invalid, or gave as 0, fall back to the stored value.
			// The stored stuck field, such as "30S", parses to 30000 even with defunit 1 because
			// of its suffix.
			if (ss[0].StartsWith("BTN:"))
			{
				ss = ss[0].Substring(4).Split(new Char[] { ',' });
				if ((sp <= 0) && (ss.Length >= 1))
					sp = parseTimeString(ss[0], 1, -1);
				if ((dp <= 0) && (ss.Length >= 2))
					dp = parseTimeString(ss[1], 1, -1);
				if ((lp <= 0) && (ss.Length >= 3))
					lp = parseTimeString(ss[2], 1, -1);
				if ((stuckTime <= 0) && (ss.Length >= 4))
					stuckTime = parseTimeString(ss[3], 1, -1);
			}
			// A value still missing after the fallback takes the default: 400, 400, 1000 and 30000
			// milliseconds.
			if (sp <= 0)
				sp = 400;
			if (dp <= 0)
				dp = 400;
			if (lp <= 0)
				lp = 1000;
			if (stuckTime <= 0)
				stuckTime = 30000;
			// The stuck time is stored in whole seconds; for example, 1500 ms becomes "1S". The
			// result looks like "BTN:400mS,400mS,1000mS,30S".
			selCtrl.InputTiming = "BTN:" + sp.ToString() + "mS," + dp.ToString() + "mS," + lp.ToString() + "mS," + (stuckTime / 1000).ToString() + "S";
		}

		/// <summary>
		/// When focus leaves a timing combo, its text is reformatted from the stored timing.
		/// Handlers are switched off meanwhile so the rewrite is not parsed back.
		/// </summary>
		private void pbtnShortClick_Leave(object sender, System.EventArgs e)
		{
			if (selCtrl == null)
				return;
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
        /// Changing the time of long pressing time when doing the long pressing.
        /// </summary>
        /// <param name="sender">Event creator.</param>
        /// <param name="e">Event Information.</param>
		private void tbLongTime_TextChanged(object sender, System.EventArgs e)
		{
			// Text that is not an integer is ignored. Otherwise the number becomes the only
			// addition parameter.
			if (stopHandleEvents)
				return;
			if (selCtrl == null)
				return;
			int rslt = 0;
			if (!int.TryParse((sender as TextBox).Text,out rslt))
				return;
			selCtrl.ControlAdditionParameters.Clear();
			selCtrl.ControlAdditionParameters.Add(rslt.ToString());
		}
        /// <summary>
        /// Set the input instances.
        /// </summary>
        /// <param name="daligateway">Gateway information of DALI.</param>
        /// <param name="acdev">Region holding the input control.</param>
        /// <param name="ctrl">Control information.</param>
		public void setAccessDevice(MivanorGateway daligateway,UICnfRegion acdev,UICnfRegionUserInputControl ctrl = null)
		{
			// Gateway and region must be set before findInputControlObject, which reads both.
			this.gateway = daligateway;
			this.region = acdev;
            try
            {
                this.stopHandleEvents = true;
                this.findInputControlObject( ctrl);
                updateDALIText();
            }finally
            {
                this.stopHandleEvents = false;
            }
        }

		/// <summary>
		/// Shows the stored timing in the four combos, with the same defaults as
		/// pbtnShortClick_TextUpdate. A field that is missing or unreadable keeps its default.
		/// </summary>
		private void updateButtonOptions()
		{
			if (selCtrl == null)
				return;
            string[] ss = selCtrl.InputTiming.Split(new Char[] { ';' });
            const int PRS_SHORTCLK = 400;    // Default 400mS
            const int PRS_DOUBCLK = 400;    // Default 400mS
            const int PRS_LONGREPEAT = 1000*1;    // Default 1S
            const int PRS_STUCK_TIME = 30 * 1000;    // Default 30S
            int sp = PRS_SHORTCLK;
			int dp = PRS_DOUBCLK;
			int lp = PRS_LONGREPEAT;
			int stuckTime = PRS_STUCK_TIME;
			if (ss[0].StartsWith("BTN:"))
			{
				ss = ss[0].Substring(4).Split(new Char[] { ',' });
				if (ss.Length >= 1)
					sp = parseTimeString(ss[0], 1, sp);
                if (ss.Length >= 2)
                    dp = parseTimeString(ss[1], 1, dp);
                if (ss.Length >= 3)
                    lp = parseTimeString(ss[2], 1, lp);
                if (ss.Length >= 4)
                    stuckTime = parseTimeString(ss[3], 1, stuckTime);
            }
			pbtnShortClick.Text = sp.ToString() + "mS";
            pbtnDoubClick.Text = dp.ToString() + "mS";
            pbtnLongRepeat.Text = lp.ToString() + "mS";
            pbtnStuck.Text = (stuckTime/1000).ToString() + "S";

        }

		/// <summary>
		/// Acts only on a real change of the flag, and then rebuilds the instance tree.
		/// </summary>
		private void appCtrl_CheckedChanged(object sender, System.EventArgs e)
		{
			if (stopHandleEvents)
				return;
			if (selCtrl == null)
				return;
			if (selCtrl.UseApplicationController != this.appCtrl.Checked)
			{
                selCtrl.UseApplicationController = appCtrl.Checked;
                this.renewInputInstanceList();
			}
		}
        /// <summary>
        /// Method for checking support devices.
        /// </summary>
		public bool isSupportedApplicationController( DALI103Inputs dev)
		{
			if (dev == null)
				return false;
            if (dev.Banks.Count < (dev.Instances.Count + CodeGenProductGTINList.INP_CTRL_BANK))
				
                return false;
			ulong gt = dev.Banks[0].getASGTIN();
            if (CodeGenProductGTINList.AdvanceTouchSwitchGTINS.Contains(gt))
				return true;
            if (CodeGenProductGTINList.AdvanceButtonGTINS.Contains(gt))
				return true;
            return false;
		}

		/// <summary>
		/// Lists every push-button instance on every channel that no other input control uses. It
		/// reuses existing tree nodes in place, trims the extras, and checks the ones this control
		/// already uses. The channel letter counts from 'A'; for example, channel 0, device 3,
		/// instance 1 gives "A3.1 - [...]".
		/// </summary>
		private void renewInputInstanceList_old()
		{
            int inx = 0;
            bool firstSel = false;
            this.inpInsts2.BeginUpdate();
			for (int ci = 0; ci < gateway.Channels.Length;ci++)
			{
				DALI103Inputs[] ins = ((APIDALIChannelControl)gateway.Channels[ci]).Cache.Inputs;
				for (int i = 0; i < ins.Length; i++)
				{
					DALI103Inputs inpdev = ins[i];
					if (selCtrl.UseApplicationController)
					{
                        if (!isSupportedApplicationController(inpdev))
						continue;
					}
					List<DALI103InputInstance> insts = inpdev.Instances;
					for (int j = 0; j < insts.Count; j++)
					{
						DALI103InputInstance inst = insts[j];
						if(inst.Type != (ushort)DALI103InputInstance.InstanceType.PushButton)
						    continue;
                        if (gateway.UIConfig.isInstanceUsedByOtherInputControl(this.selCtrl, inst) == true)
                            continue;
						string ss = ((char)('A' + ci)).ToString() + i.ToString() + "." + j.ToString()   + " - [" + inpdev.DisplayName + "].[" + inst.DisplayName + "]";
						TreeNode tn = null;
						if (inx >= this.inpInsts2.Nodes.Count) 
						    tn = this.inpInsts2.Nodes.Add(ss);
						else 
                            tn = this.inpInsts2.Nodes[inx];
						tn.Tag = inst;
						tn.Text = ss;
						tn.Checked = isInputInstanceUsed( inst);
						if ((!firstSel) && tn.Checked)
						{
							this.inpInsts2.SelectedNode = tn;
							this.selectedInst = inst;
						}
						inx++;
					}
				}
			}
			while (this.inpInsts2.Nodes.Count > inx)
				this.inpInsts2.Nodes.RemoveAt(inx);
            this.inpInsts2.EndUpdate();
		}
        /// <summary>
        /// Lists only the instances already assigned to this control, all checked. Existing nodes
        /// are reused in place and extras are trimmed. For example, channel 1, address 5, instance
        /// 2 gives a label starting "B5.2".
        /// </summary>
        private void renewInputInstanceList()
        {
            int inx = 0;
            this.inpInsts2.BeginUpdate();
            for (int i = 0; i < this.selCtrl.InputInstance.Count; i++)
            {
                DALI103InputInstance inst = this.selCtrl.InputInstance[i];
                DALI103Inputs inpdev = inst.OwnerDevice;
                string ss = ((char)('A' + inpdev.ChannelID)).ToString() + inpdev.ShortAddress.Address.ToString() + "." + inst.InstanceSequence.ToString() + " - [" + inpdev.DisplayName + "].[" + inst.DisplayName + "]";
                TreeNode tn = null;
                if (inx >= this.inpInsts2.Nodes.Count)
                    tn = this.inpInsts2.Nodes.Add(ss);
                else
                    tn = this.inpInsts2.Nodes[inx];
                tn.Tag = inst;
                tn.Text = ss;
                tn.Checked = true;
                inx++;
            }
            while (this.inpInsts2.Nodes.Count > inx)
                this.inpInsts2.Nodes.RemoveAt(inx);
            this.inpInsts2.EndUpdate();
        }
        /// <summary>
        /// Button for changing selected input instances.
        /// </summary>
        /// <param name="sender">Event creator.</param>
        /// <param name="e">Event Information.</param>
        private void btnSelInps_Click(object sender, EventArgs e)
        {
            // Modal selection: if cancelled, nothing changes. Otherwise newly chosen instances are
            // added and instances no longer chosen are removed.
            InputInstanceSelectorForm frm = new InputInstanceSelectorForm(gateway, this, 0);
            frm.ShowDialog();
            if (frm.Cancelled)
                return;
            foreach (DALI103InputInstance inst in frm.selectedInsts)
            {
                if (!this.selCtrl.InputInstance.Contains(inst))
                    this.selCtrl.addInputInstance(inst, true);
            }
            // Runs backwards so that removing an entry does not shift the entries still to be
            // visited.
            for (int i = this.selCtrl.InputInstance.Count - 1; i >= 0; i--)
            {
                DALI103InputInstance inst =  this.selCtrl.InputInstance[i];
                if (!frm.selectedInsts.Contains(inst))
                    this.selCtrl.removeInputInstance(inst, true);
            }
            renewInputInstanceList();
        }

        /// <summary>
        /// Callers switch handlers off first, as setAccessDevice does; otherwise setting these
        /// widgets would write back into selCtrl.
        /// </summary>
        public void updateDALIText()
		{
			if (selCtrl == null)
				return;
			this.SuspendLayout();
            this.appCtrl.Checked = selCtrl.UseApplicationController;
            renewInputInstanceList();
			updateInputInstanceCommand();
            if (selCtrl.InputBehaviour == UICnfRegionUserInputControl.InputBehaviours.PressDown)
                this.tbDown.Checked = true;
            if (selCtrl.InputBehaviour == UICnfRegionUserInputControl.InputBehaviours.ReleaseUp)
			    this.tbRelease.Checked = true;
            if (selCtrl.InputBehaviour == UICnfRegionUserInputControl.InputBehaviours.ShortClick)
			    this.tbClick.Checked = true;
            if (selCtrl.InputBehaviour == UICnfRegionUserInputControl.InputBehaviours.DoublueClick)
			    this.tbDouble.Checked = true;
            if (selCtrl.InputBehaviour == UICnfRegionUserInputControl.InputBehaviours.LongPress)
			    this.tbLong.Checked = true;
            // With no stored addition parameter, the long-press field shows "4".
            List<String> ss = selCtrl.ControlAdditionParameters;
            if (ss.Count > 0)
            {
                this.tbLongTime.Text = ss[0];
            }
            else
            {
                this.tbLongTime.Text = "4";
            }
            int onLv = 0;
			int onRed = 0;
			int onGrn = 0;
			int onBlu = 0;
				
			// Feedbacks[0] fills the inactive widgets. A missing entry, or one with fewer than
			// four dot-separated parts, leaves level and colours at 0.
			if (selCtrl.Feedbacks.Count >= 1)
			{
				string[] hh = selCtrl.Feedbacks[0].Split(new char[]{'.'});
				if (hh.Length >= 4)
				{
					int.TryParse(hh[0],out onLv);
					int.TryParse(hh[1],out onRed);
					int.TryParse(hh[2],out onGrn);
					int.TryParse(hh[3],out onBlu);
				}
			}
			InactColor[0] = onRed;
			InactColor[1] = onGrn;
			InactColor[2] = onBlu;
			setComboboxIndex(this.fbInALv, onLv) ;
            setLabelHighLight(FBIAReds, InactColor[0] & 3, 0);
            setLabelHighLight(FBIAGreens, InactColor[1] & 3, 1);
            setLabelHighLight(FBIABlues, InactColor[2] & 3, 2);
            onLv = 0;
			onRed = 0;
			onGrn = 0;
			onBlu = 0;
			// Feedbacks[1] fills the active widgets, with the same fallback to zeros.
			if (selCtrl.Feedbacks.Count >= 2)
			{
				string[] hh = selCtrl.Feedbacks[1].Split(new char[]{'.'});
				if (hh.Length >= 4)
				{
					int.TryParse(hh[0],out onLv);
					int.TryParse(hh[1],out onRed);
					int.TryParse(hh[2],out onGrn);
					int.TryParse(hh[3],out onBlu);
				}
			}
			ActColor[0] = onRed;
			ActColor[1] = onGrn;
			ActColor[2] = onBlu;
			setComboboxIndex(this.fbOnLv, onLv);
            setLabelHighLight(FBACReds, ActColor[0] & 3, 0) ;
            setLabelHighLight(FBACGreens, ActColor[1] & 3, 1);
            setLabelHighLight(FBACBlues, ActColor[2] & 3, 2);
			label3.BackColor = createColor(ActColor[0], ActColor[1], ActColor[2]);
			label4.BackColor = createColor(InactColor[0], InactColor[1], InactColor[2]);
            updateButtonOptions();
            this.ResumeLayout();
		}
        /// <summary>
        /// Method for updating instance command onto the panel.
        /// </summary>
		public void updateInputInstanceCommand()
		{
			if (selCtrl == null)
				return;
			int inx = this.selCtrl.InputInstance.IndexOf(this.selectedInst);
			if (inx < 0)
			{
				caDimLvs.SelectedIndex = -1;
                caDimLvs.Enabled = false; 
				return;
			}
            caDimLvs.Enabled = true;
			if (inx >= this.selCtrl.ControlCommand.Count)
			{
				caDimLvs.SelectedIndex = -1;
				return;
			}
			if (this.selCtrl.ControlCommand[inx].StartsWith("D"))
			{
				int tmp = 0;
				int.TryParse(this.selCtrl.ControlCommand[inx].Substring(1),out tmp);
				if (tmp < caDimLvs.Items.Count)
					caDimLvs.SelectedIndex = tmp;
				else
					caDimLvs.SelectedIndex = 0;
				return;
			}
			if (this.selCtrl.ControlCommand[inx].StartsWith("S"))
			{
				int tmp = 0;
				int.TryParse(this.selCtrl.ControlCommand[inx].Substring(1),out tmp);
				if ((255 + tmp) < caDimLvs.Items.Count)
					caDimLvs.SelectedIndex = (255 + tmp);
				else
					caDimLvs.SelectedIndex = 0;
				return;
			}
			caDimLvs.SelectedIndex = -1;
		}

		/// <summary>
		/// Places the colour picker just below caDimLvs, converting from group-box to panel
		/// coordinates. It passes 2000 plus the instance position as the identifier and shows it on
		/// top of the other controls.
		/// </summary>
		private void label6_Click(object sender, EventArgs e)
		{
			int inx = this.selCtrl.InputInstance.IndexOf(this.selectedInst);
			
			this.IgnoreColoscenes.Left = this.gbp2_1.Left + caDimLvs.Left;
			this.IgnoreColoscenes.Top = this.gbp2_1.Top + caDimLvs.Top + this.caDimLvs.Height + caDimLvs.Margin.Bottom;
			this.IgnoreColoscenes.Visible = true;
			this.IgnoreColoscenes.changeWorkingObject(gateway, this.selCtrl, 2000 + inx, true);
			this.IgnoreColoscenes.BringToFront();
		}


		/// <summary>
		/// Reloads the display texts of the child controls under the "SGSEUIOOneStates" key; the
		/// constructor calls it right after InitializeComponent.
		/// </summary>
		public void changeLanguageTextAtPost()
		{
            ToolDisplayLanguage.roundDisplayTextByName(this, "SGSEUIOOneStates");
        }

        /// <summary>
        /// Filter for the selector form: with the application controller on, the same bank and GTIN
        /// test as isSupportedApplicationController applies; otherwise every non-null device
        /// passes.
        /// </summary>
        public bool isDeviceSupported(DALI103Inputs dev)
        {
            if (dev == null)
                return false;
            if (this.selCtrl.UseApplicationController)
            {
                if (dev.Banks.Count < (dev.Instances.Count + CodeGenProductGTINList.INP_CTRL_BANK))

                    return false;
                ulong gt = dev.Banks[0].getASGTIN();
                if (CodeGenProductGTINList.AdvanceTouchSwitchGTINS.Contains(gt))
                    return true;
                if (CodeGenProductGTINList.AdvanceButtonGTINS.Contains(gt))
                    return true;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true for every instance that is not a push button. For push buttons it returns
        /// the gateway's answer on whether another input control uses the instance.
        /// </summary>
        public bool isInstanceSupported(DALI103InputInstance inst)
        {
            if (inst.Type != (ushort)DALI103InputInstance.InstanceType.PushButton)
                return true;
            return gateway.UIConfig.isInstanceUsedByOtherInputControl(this.selCtrl, inst);
        }

        /// <summary>
        /// Lets the selector form preselect instances already assigned to this control.
        /// </summary>
        public bool isUsedBySelf(DALI103InputInstance inst)
        {
            return this.selCtrl.InputInstance.Contains(inst);
        }
    }
}
