/*
 * Edits one DALI 103 input instance in a Windows Forms user control. updateInstData copies the
 * fields of actInstance into the controls, choosing a group box by the instance's type and adding
 * a feedback box when feature 32 is present. Each change handler writes the edited value back to
 * actInstance, queues BackendUpdateRoutine through DaemonBackAccessManager with its own code, and
 * sets dataupdated. The shared stopHandleEvents flag links the two directions: while the form is
 * being filled, the handlers return at once, so filling never writes back. Button handlers run the
 * longer load and upload routines under a wait form.
 */
using System;
using System.Windows.Forms;
using mivanor.agv4.configurator.util;

namespace mivanor.agv4.configurator.daliforms.control103
{
    public partial class DALI103InstanceBasic : System.Windows.Forms.UserControl, mivanor.agv4.configurator.util.LanguagChangable
    {
        /// <summary>
        /// Fills the controls from actInstance. Most timers are shown multiplied by the step that
        /// the matching TextChanged handler divides by, so a stored push-button short timer of 5
        /// appears as 100. The body runs with stopHandleEvents set. The finally block clears it
        /// after the early null return and after an exception alike.
        /// </summary>
        private void updateInstData()
        {
            stopHandleEvents = true;
            try
            {
                if (actInstance == null)
                {
                    // With no instance selected, an empty array hides the type-specific group
                    // boxes and nothing else is filled.
                    gboxReoder.changeGroupBox(new GroupBox[0]);
                    return;
                }
                updateInstInputValueDisplay();
                InstName.Text = actInstance.DisplayName;
                InstEnable.Checked = actInstance.isEnabled();
                InstError.Checked = actInstance.isInstanceError();
                InstType.Text = actInstance.Type.ToString() + " - " + mivanor.agv4.configurator.util.DALITypeTexts.getInstanceTypeDisplayName(actInstance.Type);
                TPVer.Text = actInstance.TypeExtVersion.ToString();
                // A stored group number the list cannot hold selects the last entry instead, so a
                // stored 0xff in a list shorter than 256 items shows the final item.
                if (InstGroup0.Items.Count > actInstance.PrimaryGroup) InstGroup0.SelectedIndex = actInstance.PrimaryGroup;
                else InstGroup0.SelectedIndex = InstGroup0.Items.Count - 1;
                if (InstGroup1.Items.Count > actInstance.Group1) InstGroup1.SelectedIndex = actInstance.Group1;
                else InstGroup1.SelectedIndex = InstGroup1.Items.Count - 1;
                if (InstGroup2.Items.Count > actInstance.Group2) InstGroup2.SelectedIndex = actInstance.Group2;
                else InstGroup2.SelectedIndex = InstGroup2.Items.Count - 1;
                // An out-of-range event scheme leaves the scheme list with no selection, index -1.
                if (InstScheme.Items.Count > actInstance.EventScheme) InstScheme.SelectedIndex = actInstance.EventScheme;
                else InstScheme.SelectedIndex = -1;
                // Priorities 2 to 5 map onto list indices 0 to 3, so priority 4 selects index 2.
                // Any other stored priority is replaced by 4 on the instance itself, and the
                // list's selection is left as it was.
                if (actInstance.Priority >= 2 && actInstance.Priority <= 5) instPrio.SelectedIndex = actInstance.Priority - 2;
                else actInstance.Priority = 4;
                InstRest.Text = actInstance.Resolution.ToString();
                // The feature list is rebuilt on each call, with one row per feature: its display
                // name, plus the raw feature number as a sub-item.
                instFea.Items.Clear();
                for (int i = 0; i < actInstance.Features.Length; i++)
                {
                    instFea.Items.Add(mivanor.agv4.configurator.util.DALITypeTexts.getFeatureDisplayName(actInstance.Features[i])).SubItems.Add(actInstance.Features[i].ToString());
                }
                // btnCANOHT is shown only for type 3, the type that fills the OCP controls below.
                btnCANOHT.Visible = actInstance.Type == 3;
                // The type picks the controls: 1 fills the BTN controls, 2 the ABS ones, 3 OCP, 4
                // LTH and 6 GS. Any other value, 5 included, only shows the raw filter. Every
                // branch passes gBox_FDBK as a second box exactly when the instance has feature
                // 32.
                if (actInstance.Type == 1)
                {
                    gboxReoder.changeGroupBox(gBox_Push, actInstance.hasFeature(32) ? gBox_FDBK : null);
                    // Each checkbox mirrors one EventFilter bit, 0x1 through 0x80, in the same
                    // order as the controls.
                    BTNreleased.Checked = (actInstance.EventFilter & 0x1) != 0;
                    BTNpressed.Checked = (actInstance.EventFilter & 0x2) != 0;
                    BTNshort.Checked = (actInstance.EventFilter & 0x4) != 0;
                    BTNdouble.Checked = (actInstance.EventFilter & 0x8) != 0;
                    BTNstart.Checked = (actInstance.EventFilter & 0x10) != 0;
                    BTNrepeat.Checked = (actInstance.EventFilter & 0x20) != 0;
                    BTNstop.Checked = (actInstance.EventFilter & 0x40) != 0;
                    BTNstuck.Checked = (actInstance.EventFilter & 0x80) != 0;
                    // The push-button short, double, repeat and minimum timers are shown in steps
                    // of 20. Their TextChanged handlers divide by 20 to store them.
                    BTNshortTimer.Text = (actInstance.PushButtonShortTimer * 20).ToString();
                    BTNdoubleTimer.Text = (actInstance.PushButtonDoubleTimer * 20).ToString();
                    BTNrepeatTimer.Text = (actInstance.PushButtonRepeatTimer * 20).ToString();
                    // The stuck timer is shown and stored unscaled.
                    BTNstuckTimer.Text = actInstance.PushButtonStuckTimer.ToString();
                    BTNshortTimerMin.Text = (actInstance.PushButtonMinShortTimer * 20).ToString();
                    BTNdoubleTimerMin.Text = (actInstance.PushButtonMinDoubleTimer * 20).ToString();
                }
                else if (actInstance.Type == 2)
                {
                    gboxReoder.changeGroupBox(gBox_Absolute, actInstance.hasFeature(32) ? gBox_FDBK : null);
                    // Dead timers of types 2, 3, 4 and 6 use steps of 50, matching the division by
                    // 50 in their TextChanged handlers.
                    ABSdeadTimer.Text = (actInstance.AbsoluteDeadTimer * 50).ToString();
                    ABSposition.Checked = (actInstance.EventFilter & 0x1) != 0;
                    ABSreportTimer.Text = actInstance.AbsoluteReportTimer.ToString();
                    ABSswitch.Checked = actInstance.AbsoluteIsSwitch;
                }
                else if (actInstance.Type == 3)
                {
                    gboxReoder.changeGroupBox(gBox_Occupancy, actInstance.hasFeature(32) ? gBox_FDBK : null);
                    OCPdeadTimer.Text = (actInstance.OccupancyDeadTimer * 50).ToString();
                    OCPreportTimer.Text = actInstance.OccupancyReportTimer.ToString();
                    // A stored hold timer of 0 is shown as 1, and any other value in steps of 10.
                    // Typing 1 stores 1 / 10 = 0 again, so the round trip holds.
                    if (actInstance.OccupancyHoldTimer == 0) OCPholdTimer.Text = "1";
                    else OCPholdTimer.Text = (actInstance.OccupancyHoldTimer * 10).ToString();
                    OCPdetRange.Text = actInstance.OccupancyDetectRange.ToString();
                    OCPdetSensitive.Text = actInstance.OccupancySensitivity.ToString();
                    // OccupancyCapability bits 0x1 and 0x2 drive the two support checkboxes.
                    OCPsupportRange.Checked = (actInstance.OccupancyCapability & 0x1) != 0;
                    OCPsupportSensitive.Checked = (actInstance.OccupancyCapability & 0x2) != 0;
                    OCPoccupied.Checked = (actInstance.EventFilter & 0x1) != 0;
                    OCPvacant.Checked = (actInstance.EventFilter & 0x2) != 0;
                    OCPrepeat.Checked = (actInstance.EventFilter & 0x4) != 0;
                    OCPmovement.Checked = (actInstance.EventFilter & 0x8) != 0;
                    OCPnoMove.Checked = (actInstance.EventFilter & 0x10) != 0;
                }
                else if (actInstance.Type == 4)
                {
                    gboxReoder.changeGroupBox(gBox_Light, actInstance.hasFeature(32) ? gBox_FDBK : null);
                    LTHillu.Checked = (actInstance.EventFilter & 0x1) != 0;
                    LTHdeadtimer.Text = (actInstance.LightDeadTimer * 50).ToString();
                    LTHreporttimer.Text = actInstance.LightReportTimer.ToString();
                    LTHhyteresis.Text = actInstance.LightHysteresis.ToString();
                    LTHhytmin.Text = actInstance.LightHysteresisMin.ToString();
                }
                else if (actInstance.Type == 6)
                {
                    gboxReoder.changeGroupBox(gBox_General, actInstance.hasFeature(32) ? gBox_FDBK : null);
                    // The general type shows nine filter bits, 0x1 through 0x100.
                    GSBit0.Checked = (actInstance.EventFilter & 0x1) != 0;
                    GSBit1.Checked = (actInstance.EventFilter & 0x2) != 0;
                    GSBit2.Checked = (actInstance.EventFilter & 0x4) != 0;
                    GSBit3.Checked = (actInstance.EventFilter & 0x8) != 0;
                    GSBit4.Checked = (actInstance.EventFilter & 0x10) != 0;
                    GSBit5.Checked = (actInstance.EventFilter & 0x20) != 0;
                    GSBit6.Checked = (actInstance.EventFilter & 0x40) != 0;
                    GSBit7.Checked = (actInstance.EventFilter & 0x80) != 0;
                    GSBit8.Checked = (actInstance.EventFilter & 0x100) != 0;
                    GSValSigned.Checked = actInstance.GeneralMeasureValueSigned;
                    GSDeadTime.Text = (actInstance.GeneralDeadTimer * 50).ToString();
                    // The report and alarm report timers of this type use steps of 5, unlike the
                    // dead timer's 50.
                    GSReportTime.Text = (actInstance.GeneralReportTimer * 5).ToString();
                    GSHysteresis.Text = actInstance.GeneralHysteresis.ToString();
                    GSHysMin.Text = actInstance.GeneralHysteresisMin.ToString();
                    GSAlarmReport.Text = (actInstance.GeneralAlarmReportTimer * 5).ToString();
                    GSMeaName.Text = actInstance.getGeneralQuantityName();
                    GSMeaNameExt.Text = actInstance.GeneralQuantityNameExt.ToString();
                    GSMeaUnit.Text = actInstance.getGeneralMeasurementUnit() + " (" + actInstance.getGeneralMeasurementUnitInShort() + ")";
                    GSMeaUnitExt.Text = actInstance.GeneralMeasurementUnitExt.ToString();
                    // Magnitudes are stored with an offset of 127. The int cast lets the
                    // subtraction go negative, so a stored 124 shows as -3 and a stored 130 as 3.
                    GSMagMax.Text = ((int)actInstance.GeneralMagnitudePhMax - 127).ToString();
                    GSMagVal.Text = ((int)actInstance.GeneralMagnitude - 127).ToString();
                    GSMagMin.Text = ((int)actInstance.GeneralMagnitudePhMin - 127).ToString();
                    // The raw figure in parentheses is GeneralMaxMeasuredValue shifted right by
                    // (32 - Resolution), because subtraction binds tighter than >>. A resolution
                    // of 10 gives a shift of 22. An invalid maximum shows dashes followed by the
                    // short unit.
                    if (actInstance.isGeneralMaxMeasuredValueValid()) GSMeaMax.Text = actInstance.getGeneralMaxMeasuredValue().ToString(actInstance.getGeneralsugguestedUnits()) + " " + actInstance.getGeneralMeasurementUnitInShort() + " (" + (actInstance.GeneralMaxMeasuredValue >> 32 - actInstance.Resolution).ToString() + ")";
                    else GSMeaMax.Text = "---- " + actInstance.getGeneralMeasurementUnitInShort();
                    if (actInstance.isGeneralMinMeasuredValueValid()) GSMeaMin.Text = actInstance.getGeneralMinMeasuredValue().ToString(actInstance.getGeneralsugguestedUnits()) + " " + actInstance.getGeneralMeasurementUnitInShort() + " (" + (actInstance.GeneralMinMeasuredValue >> 32 - actInstance.Resolution).ToString() + ")";
                    else GSMeaMin.Text = "---- " + actInstance.getGeneralMeasurementUnitInShort();
                    // Each of the four alarm values and four hysteresis values gets the short
                    // measurement unit appended.
                    GSArmVale0.Text = actInstance.getGeneralAlarm0Value().ToString() + " " + actInstance.getGeneralMeasurementUnitInShort();
                    GSArmVale1.Text = actInstance.getGeneralAlarm1Value().ToString() + " " + actInstance.getGeneralMeasurementUnitInShort();
                    GSArmVale2.Text = actInstance.getGeneralAlarm2Value().ToString() + " " + actInstance.getGeneralMeasurementUnitInShort();
                    GSArmVale3.Text = actInstance.getGeneralAlarm3Value().ToString() + " " + actInstance.getGeneralMeasurementUnitInShort();
                    GSArmHys0.Text = actInstance.getGeneralAlarm0HysteresisValue().ToString() + " " + actInstance.getGeneralMeasurementUnitInShort();
                    GSArmHys1.Text = actInstance.getGeneralAlarm1HysteresisValue().ToString() + " " + actInstance.getGeneralMeasurementUnitInShort();
                    GSArmHys2.Text = actInstance.getGeneralAlarm2HysteresisValue().ToString() + " " + actInstance.getGeneralMeasurementUnitInShort();
                    GSArmHys3.Text = actInstance.getGeneralAlarm3HysteresisValue().ToString() + " " + actInstance.getGeneralMeasurementUnitInShort();
                    // Bits 0x1 to 0x8 of GeneralAlarmActivation and GeneralAlarmType map onto
                    // alarms 0 to 3.
                    GSArmAct0.Checked = (actInstance.GeneralAlarmActivation & 0x1) != 0;
                    GSArmAct1.Checked = (actInstance.GeneralAlarmActivation & 0x2) != 0;
                    GSArmAct2.Checked = (actInstance.GeneralAlarmActivation & 0x4) != 0;
                    GSArmAct3.Checked = (actInstance.GeneralAlarmActivation & 0x8) != 0;
                    GSArmTypH0.Checked = (actInstance.GeneralAlarmType & 0x1) != 0;
                    GSArmTypH1.Checked = (actInstance.GeneralAlarmType & 0x2) != 0;
                    GSArmTypH2.Checked = (actInstance.GeneralAlarmType & 0x4) != 0;
                    GSArmTypH3.Checked = (actInstance.GeneralAlarmType & 0x8) != 0;
                    // Each L box is the inverse of its H box, so exactly one of each pair is
                    // checked. GeneralAlarmType 0x5, for example, checks H0, H2, L1 and L3.
                    GSArmTypL0.Checked = (actInstance.GeneralAlarmType & 0x1) == 0;
                    GSArmTypL1.Checked = (actInstance.GeneralAlarmType & 0x2) == 0;
                    GSArmTypL2.Checked = (actInstance.GeneralAlarmType & 0x4) == 0;
                    GSArmTypL3.Checked = (actInstance.GeneralAlarmType & 0x8) == 0;
                }
                else
                {
                    // For other types the whole EventFilter is shown as a decimal number, which
                    // can be edited through genFilter_TextChanged.
                    genFilter.Text = actInstance.EventFilter.ToString();
                    gboxReoder.changeGroupBox(gBox_None, actInstance.hasFeature(32) ? gBox_FDBK : null);
                }
                // Both feedback controls receive the gateway and the current instance before
                // refreshing, so they read the instance now on screen. Without feature 32 they are
                // not touched.
                if (actInstance.hasFeature(32))
                {
                    ignoreFeedbackCtrla.setAccessDevice(gateway, actInstance);
                    ignoreFeedbackCtrla.updateFeedbackDisplayData();
                    ignoreFeedbackCtrlb.setAccessDevice(gateway, actInstance);
                    ignoreFeedbackCtrlb.updateFeedbackDisplayData();
                }
            }
            finally
            {
                // Clearing the flag in finally means an exception during filling cannot leave
                // every handler silenced.
                stopHandleEvents = false;
            }
        }
        /// <summary>
        /// Writes the enable state back and queues a backend update. The change is ignored while
        /// updateInstData is filling the form or when no instance is selected.
        /// </summary>
        private void InstEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            actInstance.setEnabled(((CheckBox)sender).Checked);
            // Queues BackendUpdateRoutine with the instance and code 10001. Each field handler in
            // this file passes a code of its own.
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, actInstance, 10001, 0, 0);
            dataupdated = true;
        }

        /// <summary>
        /// Unlike the other field handlers, a name change queues no backend update. It only raises
        /// a NotifierManager attribute change carrying the instance's sequence number.
        /// </summary>
        private void InstName_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            actInstance.DisplayName = InstName.Text;
            NotifierManager.notifyAttributeChanges(this, actInstance, NotifierManager.EVENT_P1_DALI_INPUT_INSTANCE_CHANGED, NotifierManager.EVENT_P2_DALI_INPUT_INSTANCE_NAME_CHANGED, actInstance.InstanceSequence);
        }

        /// <summary>
        /// Stores the chosen primary group. An index of 32 or more is stored as 0xff, and so is the
        /// unselected index -1, which becomes 65535 in the ushort cast.
        /// </summary>
        private void InstGroup0_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            actInstance.PrimaryGroup = (ushort)InstGroup0.SelectedIndex;
            if (actInstance.PrimaryGroup >= 32) actInstance.PrimaryGroup = 0xff;
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, actInstance, 10002, 0, 0);
            dataupdated = true;
        }

        /// <summary>
        /// Same rule as InstGroup0_SelectedIndexChanged, applied to Group1: indices 0 to 31 are
        /// kept and anything else becomes 0xff.
        /// </summary>
        private void InstGroup1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            actInstance.Group1 = (ushort)InstGroup1.SelectedIndex;
            if (actInstance.Group1 >= 32) actInstance.Group1 = 0xff;
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, actInstance, 10003, 0, 0);
            dataupdated = true;
        }

        /// <summary>
        /// Same rule again for Group2, queued with code 10004.
        /// </summary>
        private void InstGroup2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            actInstance.Group2 = (ushort)InstGroup2.SelectedIndex;
            if (actInstance.Group2 >= 32) actInstance.Group2 = 0xff;
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, actInstance, 10004, 0, 0);
            dataupdated = true;
        }

        /// <summary>
        /// The scheme index is stored without a range check, so an unselected list gives 65535
        /// after the ushort cast.
        /// </summary>
        private void InstScheme_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            actInstance.EventScheme = (ushort)InstScheme.SelectedIndex;
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, actInstance, 10005, 0, 0);
            dataupdated = true;
        }

        /// <summary>
        /// Reads the current input value through loadValueData under a wait form, with no
        /// completion callback.
        /// </summary>
        private void button20_Click(object sender, EventArgs e)
        {
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(loadValueData), null, actInstance);
        }

        /// <summary>
        /// Reads the instance's input value from the device, then refreshes only the value display.
        /// Nothing is read when gateway is null.
        /// </summary>
        public void loadValueData(ProcessingMessage pm)
        {
            if (gateway == null) return;
            // Resets an earlier cancel request on the shared reader before this read starts.
            gateway.DALIQuicks.CancelReading = false;
            // reloadResolution is a one-shot flag: it is cleared and Resolution is set to 0 before
            // the read.
            if (reloadResolution) 
            {
                reloadResolution = false;
                actInstance.Resolution = 0;
            }
            // The channel comes from the owning device's ChannelID. pm.Cancel.Value is passed by
            // reference so that cancelling the wait form reaches the running read.
            gateway.DALIQuicks.loadDALI103InstanceInputValue(gateway.Channels[actInstance.OwnerDevice.ChannelID], actInstance, ref pm.Cancel.Value);
            // Invoke moves the display refresh onto the control's UI thread, because this routine
            // runs from the wait-form process.
            this.Invoke(new Action(delegate ()
            {
                updateInstInputValueDisplay();
            }));
        }

        /// <summary>
        /// Shared handler for filter checkboxes whose Tag holds a number. The thousands part
        /// becomes shift and the remainder the bit to set or clear. Senders with no Tag or a
        /// non-numeric Tag are ignored.
        /// </summary>
        private void filterOptionChanged_CheckedChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            if (sender == null || ((Control)sender).Tag == null) return;
            String tagdat = ((Control)sender).Tag.ToString();
            uint filterNum = 0;
            if (!uint.TryParse(tagdat, out filterNum)) return;
            bool chkd = ((CheckBox)sender).Checked;
            // For a Tag of "2005", shift is 2 and filterNum is 5.
            uint shift = filterNum / 1000;
            filterNum = filterNum % 1000;
            // The mask 0xffffff << shift clears 24 bits starting at bit shift. A Tag of 2005
            // clears bits 2 to 25, and a Tag below 1000 clears bits 0 to 23.
            actInstance.EventFilter &= ~(0xffffffu << (int)shift); // removing flags
            // After that, only bit filterNum is set when checked or cleared when unchecked. A
            // checked box with Tag 2005 sets bit 5, value 0x20.
            if (chkd) actInstance.EventFilter |= 1u << (int)filterNum;
            else actInstance.EventFilter &= ~(1u << (int)filterNum);
            // Filter changes from checkboxes queue code 9000, while genFilter_TextChanged uses
            // 9001.
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, actInstance, 9000, 0, 0);
            dataupdated = true;
        }
       
        /// <summary>
        /// Reloads the instance through loadData under a wait form, then runs updateInstData as the
        /// completion handler to refresh the controls.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(loadData), new DaemonBackAccessManager.SimpleHandler(updateInstData), actInstance);
        }
        /// <summary>
        /// Converts the shown value back to steps of 50 by integer division: typing 120 stores 2,
        /// which shows as 100 on the next refresh. Text that does not parse as an int is ignored,
        /// so a half-typed entry leaves the instance unchanged.
        /// </summary>
        private void ABSdeadTimer_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            if (sender == null) return;
            String text = ((TextBox)sender).Text;
            int intval = 0;
            if (!int.TryParse(text, out intval)) return;
            // The UInt16 cast keeps only the low 16 bits in the default unchecked context, so a
            // negative entry wraps to a large value.
            actInstance.AbsoluteDeadTimer = (UInt16)(intval / 50);
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, actInstance, 30001, 0, 0);
            dataupdated = true;
        }

        private void ABSreportTimer_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            if (sender == null) return;
            String text = ((TextBox)sender).Text;
            int intval = 0;
            if (!int.TryParse(text, out intval)) return;
            // The report timer is stored exactly as typed, without scaling.
            actInstance.AbsoluteReportTimer = (UInt16)intval;
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, actInstance, 30002, 0, 0);
            dataupdated = true;
        }

        /// <summary>
        /// Same step-of-50 rule as ABSdeadTimer_TextChanged, applied to the light dead timer, with
        /// code 40001.
        /// </summary>
        private void LTHdeadtimer_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            if (sender == null) return;
            String text = ((TextBox)sender).Text;
            int intval = 0;
            if (!int.TryParse(text, out intval)) return;
            actInstance.LightDeadTimer = (UInt16)(intval / 50);
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, actInstance, 40001, 0, 0);
            dataupdated = true;
        }

        /// <summary>
        /// The light report timer is stored unscaled.
        /// </summary>
        private void LTHreporttimer_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            if (sender == null) return;
            String text = ((TextBox)sender).Text;
            int intval = 0;
            if (!int.TryParse(text, out intval)) return;
            actInstance.LightReportTimer = (UInt16)intval;
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, actInstance, 40002, 0, 0);
            dataupdated = true;
        }

        /// <summary>
        /// The light hysteresis is stored unscaled.
        /// </summary>
        private void LTHhyteresis_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            if (sender == null) return;
            String text = ((TextBox)sender).Text;
            int intval = 0;
            if (!int.TryParse(text, out intval)) return;
            actInstance.LightHysteresis = (UInt16)intval;
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, actInstance, 40003, 0, 0);
            dataupdated = true;
        }

        /// <summary>
        /// The minimum hysteresis is stored unscaled and is not compared with LightHysteresis.
        /// </summary>
        private void LTHhytmin_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            if (sender == null) return;
            String text = ((TextBox)sender).Text;
            int intval = 0;
            if (!int.TryParse(text, out intval)) return;
            actInstance.LightHysteresisMin = (UInt16)intval;
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, actInstance, 40004, 0, 0);
            dataupdated = true;
        }

        //////////////////////////////////////////////// Occupancy ////////////////////////////////////////////////
        private void OCPdeadTimer_TextChanged(object sender, EventArgs e)
        {
            // Same step-of-50 rule for the occupancy dead timer, queued with code 20001.
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            if (sender == null) return;
            String text = ((TextBox)sender).Text;
            int intval = 0;
            if (!int.TryParse(text, out intval)) return;
            actInstance.OccupancyDeadTimer = (UInt16)(intval / 50);
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, actInstance, 20001, 0, 0);
            dataupdated = true;
        }

        /// <summary>
        /// The hold timer uses steps of 10. Typing 25 stores 2, and typing 5 stores 0, which
        /// updateInstData then shows as 1.
        /// </summary>
        private void OCPholdTimer_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            if (sender == null) return;
            String text = ((TextBox)sender).Text;
            int intval = 0;
            if (!int.TryParse(text, out intval)) return;
            actInstance.OccupancyHoldTimer = (UInt16)(intval / 10);
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, actInstance, 20003, 0, 0);
            dataupdated = true;
        }

        /// <summary>
        /// The occupancy report timer is stored unscaled.
        /// </summary>
        private void OCPreportTimer_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            if (sender == null) return;
            String text = ((TextBox)sender).Text;
            int intval = 0;
            if (!int.TryParse(text, out intval)) return;
            actInstance.OccupancyReportTimer = (UInt16)intval;
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, actInstance, 20002, 0, 0);
            dataupdated = true;
        }

        /// <summary>
        /// The detection range is stored as typed.
        /// </summary>
        private void OCPdetRange_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            if (sender == null) return;
            String text = ((TextBox)sender).Text;
            int intval = 0;
            if (!int.TryParse(text, out intval)) return;
            actInstance.OccupancyDetectRange = (UInt16)intval;
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, actInstance, 20004, 0, 0);
            dataupdated = true;
        }

        /// <summary>
        /// The sensitivity is stored as typed.
        /// </summary>
        private void OCPdetSensitive_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            if (sender == null) return;
            String text = ((TextBox)sender).Text;
            int intval = 0;
            if (!int.TryParse(text, out intval)) return;
            actInstance.OccupancySensitivity = (UInt16)intval;
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, actInstance, 20005, 0, 0);
            dataupdated = true;
        }

        //////////////////////////////////////////////// Push button ////////////////////////////////////////////////
        private void BTNshortTimer_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            if (sender == null) return;
            String text = ((TextBox)sender).Text;
            int intval = 0;
            if (!int.TryParse(text, out intval)) return;
            // Converts to steps of 20 by integer division, so typing 90 stores 4.
            actInstance.PushButtonShortTimer = (UInt16)(intval / 20);
            // Raises the result to PushButtonMinShortTimer. With a minimum of 5, typing 60 stores
            // 3, which is then lifted to 5.
            if (actInstance.PushButtonShortTimer < actInstance.PushButtonMinShortTimer) actInstance.PushButtonShortTimer = actInstance.PushButtonMinShortTimer;
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, actInstance, 50001, 0, 0);
            dataupdated = true;
        }

        private void BTNdoubleTimer_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            if (sender == null) return;
            String text = ((TextBox)sender).Text;
            int intval = 0;
            if (!int.TryParse(text, out intval)) return;
            actInstance.PushButtonDoubleTimer = (UInt16)(intval / 20);
            // Same lower bound for the double timer against PushButtonMinDoubleTimer: with a
            // minimum of 10, typing 100 stores 5, which becomes 10.
            if (actInstance.PushButtonDoubleTimer < actInstance.PushButtonMinDoubleTimer) actInstance.PushButtonDoubleTimer = actInstance.PushButtonMinDoubleTimer;
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, actInstance, 50002, 0, 0);
            dataupdated = true;
        }

        private void BTNrepeatTimer_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            if (sender == null) return;
            String text = ((TextBox)sender).Text;
            int intval = 0;
            if (!int.TryParse(text, out intval)) return;
            // The repeat timer uses steps of 20 with no lower bound.
            actInstance.PushButtonRepeatTimer = (UInt16)(intval / 20);
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, actInstance, 50003, 0, 0);
            dataupdated = true;
        }

        /// <summary>
        /// Runs cancelOccHoldTimer for the current instance under a wait form, with no completion
        /// callback.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(cancelOccHoldTimer), null, actInstance);
        }

        private void BTNstuckTimer_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            if (sender == null) return;
            String text = ((TextBox)sender).Text;
            int intval = 0;
            if (!int.TryParse(text, out intval)) return;
            // The stuck timer is stored unscaled, matching how updateInstData shows it.
            actInstance.PushButtonStuckTimer = (UInt16)intval;
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, actInstance, 50004, 0, 0);
            dataupdated = true;
        }

        /////////////////////////////////////////////// General type 
        private void genFilter_TextChanged(object sender, EventArgs e)
        {
            // Replaces the whole EventFilter with the typed number. Because it is parsed as uint,
            // negative or non-numeric text is ignored.
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            if (sender == null) return;
            String text = ((TextBox)sender).Text;
            uint intval = 0;
            if (!uint.TryParse(text, out intval)) return;
            actInstance.EventFilter = intval;
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, actInstance, 9001, 0, 0);
            dataupdated = true;
        }
 
        private void button8_Click(object sender, EventArgs e)
        {
            // Asks a yes/no question using the suplTexts entries msgK08 and msgK09. Only a Yes
            // answer runs uploadAdvData under a wait form.
            if (MessageBox.Show(suplTexts["msgK08"], suplTexts["msgK09"], MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes) return;
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(uploadAdvData), null, actInstance);
        }
    }
}
