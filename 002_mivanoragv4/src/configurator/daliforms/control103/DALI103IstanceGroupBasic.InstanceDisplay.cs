/*
 * Displays and edits one DALI 103 input instance (actInstance) inside a WinForms user control.
 * updateInstData copies the instance into the target, type, group, scheme, priority and resolution
 * controls and picks the type panel, and renewFilterDisplay decodes EventFilter bits and scaled
 * timer fields into every panel. Both run with stopHandleEvents set so the change handlers stay
 * silent. Each handler checks that flag and the instance, parses the control, converts the value
 * back to the stored unit and writes it to the instance. It then queues BackendUpdateRoutine
 * through DaemonBackAccessManager with its own numeric code, and passes 1 when doAllChnls is set.
 * Button handlers run gateway loads in a wait form, and loadValueData refreshes the value display
 * through Invoke.
 */
using mivanor.agv4.dali;
using mivanor.agv4.configurator.util;
using System;
using System.Windows.Forms;

namespace mivanor.agv4.configurator.daliforms.control103
{
    public partial class DALI103IstanceGroupBasic : UserControl, LanguagChangable
    {
        /// <summary>
        /// update the display with the data of the selected dali input instance
        /// </summary>
        private void updateInstData()
        {
            // With no instance selected, changeGroupBox is called with no panels and the method
            // returns before stopHandleEvents is touched, so the flag keeps whatever value it
            // already had.
            if (actInstance == null)
            {
                gboxReoder.changeGroupBox();
                return;
            }

            // Setting SelectedIndex, Text and Checked below raises the change events. With this
            // flag set, those handlers return at once and do not write display values back into
            // the instance or queue backend updates. It is cleared again once the filter panels
            // are filled.
            this.stopHandleEvents = true;
            // In all-channels mode the label shows Str7; otherwise the channel number becomes a
            // letter, e.g. ChannelID 2 gives 'A' + 2 = 'C'.
            if (doAllChnls)
                dlChannel.Text = Str7;
            else
                dlChannel.Text = ((char)('A' + actDevice.ChannelID)).ToString();

            // update data
            if ((actInstance.InstanceSequence & 0xC0) == DALI103GenericInputsCtrl.DALIINST_TO_INSTGROUP)
            {
                // The top two bits (mask 0xC0) of InstanceSequence choose how the instance is
                // addressed, and the low five bits (0..31) carry the number. Group addressing
                // shows as number + 8, so group 3 selects item 11.
                this.instTarget.SelectedIndex = (actInstance.InstanceSequence & 31) + 8;
            }
            else if ((actInstance.InstanceSequence & 0xC0) == DALI103GenericInputsCtrl.DALIINST_TO_INSTTYPE
                && this.instType.Items.Count > (actInstance.InstanceSequence & 31))
            {
                // Type addressing is accepted only when the number is a valid instType index. The
                // target item then equals the type number, and the instance's Type is overwritten
                // with it so both stay consistent.
                this.instTarget.SelectedIndex = (actInstance.InstanceSequence & 31);
                actInstance.Type = (ushort)(actInstance.InstanceSequence & 31);
            }
            else
            {
                // Every other case, including a type number past the end of instType, resets the
                // sequence to the all-instance form and selects target item 7.
                actInstance.sequenceAsAllInstance();
                this.instTarget.SelectedIndex = 7;
            }

            // A Type with no matching list item falls back to item 0. The instance itself is not
            // changed here.
            if (actInstance.Type < instType.Items.Count)
                instType.SelectedIndex = actInstance.Type;
            else
                instType.SelectedIndex = 0;

            this.updateInstInputValueDisplay();

            InstEnable.Checked = actInstance.isEnabled();
            InstError.Checked = actInstance.isInstanceError();

            // Values past the end of a group list select its last item. The group handlers store
            // any index of 32 or more as 255, so with 33 items index 32 is saved as 255 and shown
            // again as item 32.
            if (InstGroup0.Items.Count > actInstance.PrimaryGroup)
                InstGroup0.SelectedIndex = actInstance.PrimaryGroup;
            else
                InstGroup0.SelectedIndex = InstGroup0.Items.Count - 1;

            if (InstGroup1.Items.Count > actInstance.Group1)
                InstGroup1.SelectedIndex = actInstance.Group1;
            else
                InstGroup1.SelectedIndex = InstGroup1.Items.Count - 1;

            if (InstGroup2.Items.Count > actInstance.Group2)
                InstGroup2.SelectedIndex = actInstance.Group2;
            else
                InstGroup2.SelectedIndex = InstGroup2.Items.Count - 1;

            // Unlike the group lists, an out-of-range scheme clears the selection to -1 instead of
            // choosing the last item.
            if (InstScheme.Items.Count > actInstance.EventScheme)
                InstScheme.SelectedIndex = actInstance.EventScheme;
            else
                InstScheme.SelectedIndex = -1;

            // Priorities 2..5 map to items 0..3, e.g. priority 4 selects item 1. Any other value
            // is replaced by 4 in the instance, the list keeps its previous selection, and no
            // backend update is queued for that change.
            if (actInstance.Priority >= 2 && actInstance.Priority <= 5)
                this.instPrio.SelectedIndex = actInstance.Priority - 2;
            else
                actInstance.Priority = 4;

            this.InstRest.Text = actInstance.Resolution.ToString();

            // Type picks the visible panel: 1 push button, 2 absolute, 3 occupancy, 4 light, 6
            // general, and any other value the empty panel. When feature bit 32 is set, the
            // feedback panel is passed as the second box for every type.
            if (actInstance.Type == 1)
                this.gboxReoder.changeGroupBox(gBox_Push, actInstance.hasFeature((ushort)32) ? gBox_FDBKS : null);
            else if (actInstance.Type == 2)
                this.gboxReoder.changeGroupBox(gBox_Absolute, actInstance.hasFeature((ushort)32) ? gBox_FDBKS : null);
            else if (actInstance.Type == 3)
                this.gboxReoder.changeGroupBox(gBox_Occupancy, actInstance.hasFeature((ushort)32) ? gBox_FDBKS : null);
            else if (actInstance.Type == 4)
                this.gboxReoder.changeGroupBox(gBox_Light, actInstance.hasFeature((ushort)32) ? gBox_FDBKS : null);
            else if (actInstance.Type == 6)
                this.gboxReoder.changeGroupBox(gBox_General, actInstance.hasFeature((ushort)32) ? gBox_FDBKS : null);
            else
                this.gboxReoder.changeGroupBox(gBox_None, actInstance.hasFeature((ushort)32) ? gBox_FDBKS : null);

            this.renewFilterDisplay();

            // Handlers are live again before the two feedback controls refresh their own data.
            this.stopHandleEvents = false;

            this.ignoreFeedbackCtrla.updateFeedbackDisplayData();
            this.ignoreFeedbackCtrlb.updateFeedbackDisplayData();
        }

        /// <summary>
        /// Converts stored timer units to displayed numbers by fixed factors. Push-button short,
        /// double and their minimums use ×20, and dead timers ×50. The occupancy hold timer uses
        /// ×10, and the general report and alarm-report timers ×5. The stuck, absolute, occupancy
        /// and light report timers are shown unscaled. The matching handlers divide with integer
        /// division, so typing 510 into the short timer stores 25 and shows 500 on the next
        /// refresh.
        /// </summary>
        private void renewFilterDisplay()
        {
            // EventFilter is one value whose bits mean different things per input type. Bit 0 is
            // button released, absolute position, occupied, illuminance or general bit 0. All
            // panels are filled from it, whichever panel is visible.
            this.BTNreleased.Checked = (actInstance.EventFilter & 0x1) != 0 ? true : false;
            this.BTNpressed.Checked = (actInstance.EventFilter & 0x2) != 0 ? true : false;
            this.BTNshort.Checked = (actInstance.EventFilter & 0x4) != 0 ? true : false;
            this.BTNdouble.Checked = (actInstance.EventFilter & 0x8) != 0 ? true : false;
            this.BTNstart.Checked = (actInstance.EventFilter & 0x10) != 0 ? true : false;
            this.BTNrepeat.Checked = (actInstance.EventFilter & 0x20) != 0 ? true : false;
            this.BTNstop.Checked = (actInstance.EventFilter & 0x40) != 0 ? true : false;
            this.BTNstuck.Checked = (actInstance.EventFilter & 0x80) != 0 ? true : false;

            // Example: a stored PushButtonShortTimer of 25 is shown as 500.
            this.BTNshortTimer.Text = (actInstance.PushButtonShortTimer * 20).ToString();
            this.BTNdoubleTimer.Text = (actInstance.PushButtonDoubleTimer * 20).ToString();
            this.BTNrepeatTimer.Text = (actInstance.PushButtonRepeatTimer * 20).ToString();
            this.BTNstuckTimer.Text = actInstance.PushButtonStuckTimer.ToString();
            this.BTNshortTimerMin.Text = (actInstance.PushButtonMinShortTimer * 20).ToString();
            this.BTNdoubleTimerMin.Text = (actInstance.PushButtonMinDoubleTimer * 20).ToString();

            this.ABSdeadTimer.Text = (actInstance.AbsoluteDeadTimer * 50).ToString();
            this.ABSposition.Checked = (actInstance.EventFilter & 0x1) != 0 ? true : false;
            this.ABSreportTimer.Text = actInstance.AbsoluteReportTimer.ToString();
            this.ABSswitch.Checked = actInstance.AbsoluteIsSwitch;

            this.OCPdeadTimer.Text = (actInstance.OccupancyDeadTimer * 50).ToString();
            this.OCPreportTimer.Text = actInstance.OccupancyReportTimer.ToString();
            // A stored hold timer of 0 is shown as "1", not 0. Parsed by OCPholdTimer_TextChanged,
            // "1" becomes 1 / 10 = 0, so the stored value would not change.
            if (actInstance.OccupancyHoldTimer == 0)
                this.OCPholdTimer.Text = "1";
            else
                this.OCPholdTimer.Text = (actInstance.OccupancyHoldTimer * 10).ToString();
            this.OCPdetRange.Text = actInstance.OccupancyDetectRange.ToString();
            this.OCPdetSensitive.Text = actInstance.OccupancySensitivity.ToString();
            // OccupancyCapability is a separate bit field: bit 0 is range support and bit 1 is
            // sensitivity support.
            this.OCPsupportRange.Checked = (actInstance.OccupancyCapability & 0x1) != 0 ? true : false;
            this.OCPsupportSensitive.Checked = (actInstance.OccupancyCapability & 0x2) != 0 ? true : false;
            // Occupancy events use EventFilter bits 0..4 (occupied, vacant, repeat, movement, no
            // movement), overlapping the push-button bits with the same positions.
            this.OCPoccupied.Checked = (actInstance.EventFilter & 0x1) != 0 ? true : false;
            this.OCPvacant.Checked = (actInstance.EventFilter & 0x2) != 0 ? true : false;
            this.OCPrepeat.Checked = (actInstance.EventFilter & 0x4) != 0 ? true : false;
            this.OCPmovement.Checked = (actInstance.EventFilter & 0x8) != 0 ? true : false;
            this.OCPnoMove.Checked = (actInstance.EventFilter & 0x10) != 0 ? true : false;

            this.LTHillu.Checked = (actInstance.EventFilter & 0x1) != 0 ? true : false;
            this.LTHdeadtimer.Text = (actInstance.LightDeadTimer * 50).ToString();
            this.LTHreporttimer.Text = actInstance.LightReportTimer.ToString();
            this.LTHhyteresis.Text = actInstance.LightHysteresis.ToString();
            this.LTHhytmin.Text = actInstance.LightHysteresisMin.ToString();

            // The general panel reads nine filter bits (0..8), one more than the push-button
            // panel.
            this.GSBit0.Checked = (actInstance.EventFilter & 0x1) != 0 ? true : false;
            this.GSBit1.Checked = (actInstance.EventFilter & 0x2) != 0 ? true : false;
            this.GSBit2.Checked = (actInstance.EventFilter & 0x4) != 0 ? true : false;
            this.GSBit3.Checked = (actInstance.EventFilter & 0x8) != 0 ? true : false;
            this.GSBit4.Checked = (actInstance.EventFilter & 0x10) != 0 ? true : false;
            this.GSBit5.Checked = (actInstance.EventFilter & 0x20) != 0 ? true : false;
            this.GSBit6.Checked = (actInstance.EventFilter & 0x40) != 0 ? true : false;
            this.GSBit7.Checked = (actInstance.EventFilter & 0x80) != 0 ? true : false;
            this.GSBit8.Checked = (actInstance.EventFilter & 0x100) != 0 ? true : false;
            this.GSValSigned.Checked = actInstance.GeneralMeasureValueSigned;
            this.GSDeadTime.Text = (actInstance.GeneralDeadTimer * 50).ToString();
            // General report and alarm-report timers use a factor of 5, while the general dead
            // timer uses 50. Stored 12 shows as 60 here.
            this.GSReportTime.Text = (actInstance.GeneralReportTimer * 5).ToString();
            this.GSHysteresis.Text = actInstance.GeneralHysteresis.ToString();
            this.GSHysMin.Text = actInstance.GeneralHysteresisMin.ToString();
            this.GSAlarmReport.Text = (actInstance.GeneralAlarmReportTimer * 5).ToString();
            this.GSMeaName.Text = actInstance.getGeneralQuantityName();
            this.GSMeaNameExt.Text = actInstance.GeneralQuantityNameExt.ToString();
            this.GSMeaUnit.Text = actInstance.getGeneralMeasurementUnit() + " (" + actInstance.getGeneralMeasurementUnitInShort() + ")";
            this.GSMeaUnitExt.Text = actInstance.GeneralMeasurementUnitExt.ToString();
            // Magnitudes are stored with an offset of 127 and converted to int before subtracting,
            // so values below 127 show as negative, e.g. stored 124 shows -3.
            this.GSMagMax.Text = ((int)actInstance.GeneralMagnitudePhMax - 127).ToString(); ;
            this.GSMagVal.Text = ((int)actInstance.GeneralMagnitude - 127).ToString();
            this.GSMagMin.Text = ((int)actInstance.GeneralMagnitudePhMin - 127).ToString();
            // The maximum appears only when the instance reports it as valid. It is formatted with
            // the instance's suggested format string and short unit, followed by the raw field
            // shifted right by 32 - Resolution in brackets, e.g. Resolution 12 shifts by 20.
            if (actInstance.isGeneralMaxMeasuredValueValid())
                this.GSMeaMax.Text = actInstance.getGeneralMaxMeasuredValue().ToString(actInstance.getGeneralsugguestedUnits()) + " "
                + actInstance.getGeneralMeasurementUnitInShort() + " (" + (actInstance.GeneralMaxMeasuredValue >> (32 - actInstance.Resolution)).ToString()
                + ")";
            else
                this.GSMeaMax.Text = "N/A";

            // The minimum is built the same way as the maximum, with "N/A" when it is not valid.
            if (actInstance.isGeneralMinMeasuredValueValid())
                this.GSMeaMin.Text = actInstance.getGeneralMinMeasuredValue().ToString(actInstance.getGeneralsugguestedUnits()) + " "
                + actInstance.getGeneralMeasurementUnitInShort() + " (" + (actInstance.GeneralMinMeasuredValue >> (32 - actInstance.Resolution)).ToString()
                + ")";
            else
                this.GSMeaMin.Text = "N/A";

            // Each of the four alarm thresholds and hysteresis values is shown with the short
            // measurement unit appended after a space.
            this.GSArmVale0.Text = actInstance.getGeneralAlarm0Value().ToString() + " " + actInstance.getGeneralMeasurementUnitInShort();
            this.GSArmVale1.Text = actInstance.getGeneralAlarm1Value().ToString() + " " + actInstance.getGeneralMeasurementUnitInShort();
            this.GSArmVale2.Text = actInstance.getGeneralAlarm2Value().ToString() + " " + actInstance.getGeneralMeasurementUnitInShort();
            this.GSArmVale3.Text = actInstance.getGeneralAlarm3Value().ToString() + " " + actInstance.getGeneralMeasurementUnitInShort();
            this.GSArmHys0.Text = actInstance.getGeneralAlarm0HysteresisValue().ToString() + " " + actInstance.getGeneralMeasurementUnitInShort();
            this.GSArmHys1.Text = actInstance.getGeneralAlarm1HysteresisValue().ToString() + " " + actInstance.getGeneralMeasurementUnitInShort();
            this.GSArmHys2.Text = actInstance.getGeneralAlarm2HysteresisValue().ToString() + " " + actInstance.getGeneralMeasurementUnitInShort();
            this.GSArmHys3.Text = actInstance.getGeneralAlarm3HysteresisValue().ToString() + " " + actInstance.getGeneralMeasurementUnitInShort();

            // GeneralAlarmActivation bits 0..3 enable alarms 0..3 respectively.
            this.GSArmAct0.Checked = (actInstance.GeneralAlarmActivation & 0x1) != 0 ? true : false;
            this.GSArmAct1.Checked = (actInstance.GeneralAlarmActivation & 0x2) != 0 ? true : false;
            this.GSArmAct2.Checked = (actInstance.GeneralAlarmActivation & 0x4) != 0 ? true : false;
            this.GSArmAct3.Checked = (actInstance.GeneralAlarmActivation & 0x8) != 0 ? true : false;
            // Each GeneralAlarmType bit drives a pair: a set bit checks the H box and a clear bit
            // checks the L box, so exactly one of each pair is checked.
            this.GSArmTypH0.Checked = (actInstance.GeneralAlarmType & 0x1) != 0 ? true : false;
            this.GSArmTypH1.Checked = (actInstance.GeneralAlarmType & 0x2) != 0 ? true : false;
            this.GSArmTypH2.Checked = (actInstance.GeneralAlarmType & 0x4) != 0 ? true : false;
            this.GSArmTypH3.Checked = (actInstance.GeneralAlarmType & 0x8) != 0 ? true : false;
            this.GSArmTypL0.Checked = (actInstance.GeneralAlarmType & 0x1) == 0 ? true : false;
            this.GSArmTypL1.Checked = (actInstance.GeneralAlarmType & 0x2) == 0 ? true : false;
            this.GSArmTypL2.Checked = (actInstance.GeneralAlarmType & 0x4) == 0 ? true : false;
            this.GSArmTypL3.Checked = (actInstance.GeneralAlarmType & 0x8) == 0 ? true : false;

            // The raw EventFilter is also shown as a plain decimal number, e.g. bits 0 and 2 set
            // gives "5".
            this.genFilter.Text = this.actInstance.EventFilter.ToString();
        }

        /// <summary>
        /// This handler tests Focused instead of stopHandleEvents, so it only acts when the
        /// checkbox has input focus, as it does when the user clicks it. Programmatic changes from
        /// updateInstData on an unfocused box are ignored.
        /// </summary>
        private void InstEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (sender == null || !((Control)sender).Focused || actInstance == null)
                return;

            this.actInstance.setEnabled(((CheckBox)sender).Checked);

            // Each handler in this control passes its own numeric code (10001 here) together with
            // the instance, and 1 or 0 for all-channels mode.
            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, this.actInstance, 10001, doAllChnls ? 1 : 0, 0);
        }

        private void InstGroup0_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents)
                return;

            if (actInstance == null)
                return;

            // The list index becomes the group number. Any index of 32 or more is stored as 255,
            // which updateInstData maps back to the last list item.
            this.actInstance.PrimaryGroup = (ushort)this.InstGroup0.SelectedIndex;
            if (actInstance.PrimaryGroup >= 32)
                actInstance.PrimaryGroup = 255;

            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, this.actInstance, 10002, doAllChnls ? 1 : 0, 0);

        }

        private void InstGroup1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents)
                return;

            if (actInstance == null)
                return;

            // Same mapping as the primary group: indexes 0..31 are stored directly and higher ones
            // as 255.
            this.actInstance.Group1 = (ushort)this.InstGroup1.SelectedIndex;
            if (actInstance.Group1 >= 32)
                actInstance.Group1 = 255;

            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, this.actInstance, 10003, doAllChnls ? 1 : 0, 0);
        }

        private void InstGroup2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents)
                return;

            if (actInstance == null)
                return;

            // Same mapping as the other group lists, queued with code 10004.
            this.actInstance.Group2 = (ushort)this.InstGroup2.SelectedIndex;
            if (actInstance.Group2 >= 32)
                actInstance.Group2 = 255;

            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, this.actInstance, 10004, doAllChnls ? 1 : 0, 0);
        }

        private void InstScheme_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents)
                return;

            if (actInstance == null)
                return;

            // The selected index is stored as is. With nothing selected, -1 cast to ushort becomes
            // 65535.
            this.actInstance.EventScheme = (ushort)InstScheme.SelectedIndex;
            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, this.actInstance, 10005, doAllChnls ? 1 : 0, 0);
        }

        private void button20_Click(object sender, EventArgs e)
        {
            // Runs loadValueData in the wait form for the current instance, with no completion
            // callback. The display is refreshed inside loadValueData itself.
            DaemonBackAccessManager.startProcessWaitForm(loadValueData, null,
                actInstance, null, null);
        }

        /// <summary>
        /// load the real time value of the generic dali input, and then display the value into dislay
        /// </summary>
        public void loadValueData(ProcessingMessage pm)
        {
            // Without a gateway nothing is read and the display is left unchanged.
            if (gateway == null)
                return;

            // The shared CancelReading flag is cleared first so a cancel from an earlier read does
            // not stop this one.
            gateway.DALIQuicks.CancelReading = false;

            // reloadResolution is a one-shot request: the flag is cleared and Resolution is set to
            // 0 before the load.
            if (reloadResolution)
            {
                reloadResolution = false;
                actInstance.Resolution = 0;
            }

            // The gateway channel is selected by the owning device's ChannelID. The wait form's
            // cancel value is passed by reference so the load can see a cancel made during the
            // read.
            gateway.DALIQuicks.loadDALI103InstanceInputValue(gateway.Channels[(int)actInstance.OwnerDevice.ChannelID],
                actInstance, ref pm.Cancel.Value);

            // Invoke runs the display update on the control's thread and waits for it to finish
            // before returning.
            this.Invoke((Action)(() =>
            {
                this.updateInstInputValueDisplay();
            }));
        }

        private void filterOptionChanged_CheckedChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents)
                return;

            if (actInstance == null)
                return;

            if (sender == null || ((Control)sender).Tag == null)
                return;

            // The Tag is a number of the form kept * 1000 + bit. For example, Tag "9003" gives
            // sequence 9 and bit 3: bits 9 and up are cleared, bits 0..8 are kept, and bit 3 is
            // set or cleared. A missing or non-numeric Tag leaves the filter unchanged.
            string str = ((Control)sender).Tag.ToString();
            uint sub = 0;
            if (!uint.TryParse(str, out sub))
                return;

            bool isChecked = ((CheckBox)sender).Checked;

            uint sequence = sub / 1000;
            sub = sub % 1000;

            // Shifting 0xffffff left by sequence clears bits from position sequence upward, so a
            // tag in the 8000 range keeps only the low eight button bits. Tags below 1000 give
            // sequence 0, which clears bits 0..23 before the single bit is applied.
            actInstance.EventFilter &= ~((uint)0xffffff << (int)sequence);
            if (isChecked)
                actInstance.EventFilter |= (uint)0x1 << (int)sub;
            else
                actInstance.EventFilter &= ~((uint)0x1 << (int)sub);

            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, this.actInstance, 9000, doAllChnls ? 1 : 0, 0);
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Runs loadData in the wait form and then updateInstData to redisplay the loaded
            // instance.
            DaemonBackAccessManager.startProcessWaitForm(loadData, updateInstData, actInstance, null, null);
        }

        private void ABSdeadTimer_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents)
                return;

            if (actInstance == null)
                return;

            if (sender == null)
                return;

            string str = ((TextBox)sender).Text;

            int resu = 0;
            if (!int.TryParse(str, out resu))
                return;

            // Milliseconds become 50 ms units with integer division, e.g. "120" stores 2 and later
            // shows 100. Text that does not parse as an int is ignored.
            this.actInstance.AbsoluteDeadTimer = (ushort)(resu / 50);
            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, this.actInstance, 30001, doAllChnls ? 1 : 0, 0);
            // Only the absolute dead timer and the three push-button timer handlers also notify
            // listeners, passing the instance's sequence as the detail value.
            NotifierManager.notifyAttributeChanges(this, actInstance,
                NotifierManager.EVENT_P1_DALI_INPUT_INSTANCE_CHANGED, NotifierManager.EVENT_P2_DALI_INPUT_INSTANCE_ATTRIBUTES_CHANGED,
                actInstance.InstanceSequence);
        }

        private void ABSreportTimer_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents)
                return;

            if (actInstance == null)
                return;

            if (sender == null)
                return;

            string str = ((TextBox)sender).Text;

            int resu = 0;
            if (!int.TryParse(str, out resu))
                return;

            // The report timer is stored unscaled, matching the unscaled display.
            this.actInstance.AbsoluteReportTimer = (ushort)resu;
            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, this.actInstance, 30002, doAllChnls ? 1 : 0, 0);
        }


        private void LTHdeadtimer_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents)
                return;

            if (actInstance == null)
                return;

            if (sender == null)
                return;

            string str = ((TextBox)sender).Text;

            int resu = 0;
            if (!int.TryParse(str, out resu))
                return;

            // Same ×50 conversion as the other dead timers, e.g. "250" stores 5.
            this.actInstance.LightDeadTimer = (ushort)(resu / 50);
            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, this.actInstance, 40001, doAllChnls ? 1 : 0, 0);
        }

        private void LTHreporttimer_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents)
                return;

            if (actInstance == null)
                return;

            if (sender == null)
                return;

            string str = ((TextBox)sender).Text;

            int resu = 0;
            if (!int.TryParse(str, out resu))
                return;

            // Light report timer, hysteresis and hysteresis minimum are stored exactly as typed.
            this.actInstance.LightReportTimer = (ushort)resu;
            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, this.actInstance, 40002, doAllChnls ? 1 : 0, 0);
        }

        private void LTHhyteresis_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents)
                return;

            if (actInstance == null)
                return;

            if (sender == null)
                return;

            string str = ((TextBox)sender).Text;

            int resu = 0;
            if (!int.TryParse(str, out resu))
                return;

            this.actInstance.LightHysteresis = (ushort)resu;
            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, this.actInstance, 40003, doAllChnls ? 1 : 0, 0);
        }

        private void LTHhytmin_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents)
                return;

            if (actInstance == null)
                return;

            if (sender == null)
                return;

            string str = ((TextBox)sender).Text;

            int resu = 0;
            if (!int.TryParse(str, out resu))
                return;

            this.actInstance.LightHysteresisMin = (ushort)resu;
            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, this.actInstance, 40004, doAllChnls ? 1 : 0, 0);
        }


        private void OCPdeadTimer_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents)
                return;

            if (actInstance == null)
                return;

            if (sender == null)
                return;

            string str = ((TextBox)sender).Text;

            int resu = 0;
            if (!int.TryParse(str, out resu))
                return;

            // Occupancy dead timer, e.g. "75" stores 1 and later shows 50.
            this.actInstance.OccupancyDeadTimer = (ushort)(resu / 50);
            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, this.actInstance, 20001, doAllChnls ? 1 : 0, 0);
        }

        private void OCPholdTimer_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents)
                return;

            if (actInstance == null)
                return;

            if (sender == null)
                return;

            string str = ((TextBox)sender).Text;

            int resu = 0;
            if (!int.TryParse(str, out resu))
                return;

            // Hold timer in units of 10, e.g. "95" stores 9 and later shows 90. Any entry below 10
            // stores 0, which then displays as "1".
            this.actInstance.OccupancyHoldTimer = (ushort)(resu / 10);
            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, this.actInstance, 20003, doAllChnls ? 1 : 0, 0);
        }

        private void OCPreportTimer_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents)
                return;

            if (actInstance == null)
                return;

            if (sender == null)
                return;

            string str = ((TextBox)sender).Text;

            int resu = 0;
            if (!int.TryParse(str, out resu))
                return;

            // Report timer, detection range and sensitivity are stored unscaled, each with its own
            // 2000x code.
            this.actInstance.OccupancyReportTimer = (ushort)resu;
            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, this.actInstance, 20002, doAllChnls ? 1 : 0, 0);
        }

        private void OCPdetRange_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents)
                return;

            if (actInstance == null)
                return;

            if (sender == null)
                return;

            string str = ((TextBox)sender).Text;

            int resu = 0;
            if (!int.TryParse(str, out resu))
                return;

            this.actInstance.OccupancyDetectRange = (ushort)resu;
            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, this.actInstance, 20004, doAllChnls ? 1 : 0, 0);
        }

        private void OCPdetSensitive_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents)
                return;

            if (actInstance == null)
                return;

            if (sender == null)
                return;

            string str = ((TextBox)sender).Text;

            int resu = 0;
            if (!int.TryParse(str, out resu))
                return;

            this.actInstance.OccupancySensitivity = (ushort)resu;
            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, this.actInstance, 20005, doAllChnls ? 1 : 0, 0);
        }

        private void BTNshortTimer_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents)
                return;

            if (actInstance == null)
                return;

            if (sender == null)
                return;

            string str = ((TextBox)sender).Text;

            int resu = 0;
            if (!int.TryParse(str, out resu))
                return;

            // After dividing by 20, the value is raised to the minimum short timer. With a minimum
            // of 10, typing "100" stores 10, which displays as 200 on the next refresh.
            this.actInstance.PushButtonShortTimer = (ushort)(resu / 20);
            if (actInstance.PushButtonShortTimer < actInstance.PushButtonMinShortTimer)
                actInstance.PushButtonShortTimer = actInstance.PushButtonMinShortTimer;

            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, this.actInstance, 50001, doAllChnls ? 1 : 0, 0);
            NotifierManager.notifyAttributeChanges(this, actInstance,
                NotifierManager.EVENT_P1_DALI_INPUT_INSTANCE_CHANGED, NotifierManager.EVENT_P2_DALI_INPUT_INSTANCE_ATTRIBUTES_CHANGED,
                actInstance.InstanceSequence);
        }

        private void BTNdoubleTimer_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents)
                return;

            if (actInstance == null)
                return;

            if (sender == null)
                return;

            string str = ((TextBox)sender).Text;

            int resu = 0;
            if (!int.TryParse(str, out resu))
                return;

            // Same rule for the double-press timer, bounded below by PushButtonMinDoubleTimer.
            this.actInstance.PushButtonDoubleTimer = (ushort)(resu / 20);
            if (actInstance.PushButtonDoubleTimer < actInstance.PushButtonMinDoubleTimer)
                actInstance.PushButtonDoubleTimer = actInstance.PushButtonMinDoubleTimer;

            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, this.actInstance, 50002, doAllChnls ? 1 : 0, 0);
            NotifierManager.notifyAttributeChanges(this, actInstance,
                NotifierManager.EVENT_P1_DALI_INPUT_INSTANCE_CHANGED, NotifierManager.EVENT_P2_DALI_INPUT_INSTANCE_ATTRIBUTES_CHANGED,
                actInstance.InstanceSequence);
        }

        private void BTNrepeatTimer_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents)
                return;

            if (actInstance == null)
                return;

            if (sender == null)
                return;

            string str = ((TextBox)sender).Text;

            int resu = 0;
            if (!int.TryParse(str, out resu))
                return;

            // The repeat timer has no minimum check: "30" stores 1 and later shows 20.
            this.actInstance.PushButtonRepeatTimer = (ushort)(resu / 20);
            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, this.actInstance, 50003, doAllChnls ? 1 : 0, 0);
            NotifierManager.notifyAttributeChanges(this, actInstance,
                NotifierManager.EVENT_P1_DALI_INPUT_INSTANCE_CHANGED, NotifierManager.EVENT_P2_DALI_INPUT_INSTANCE_ATTRIBUTES_CHANGED,
                actInstance.InstanceSequence);
        }

        private void button5_Click(object sender, EventArgs e)
        {
            // Runs cancelOccHoldTimer for the current instance in the wait form, with no redisplay
            // afterwards.
            DaemonBackAccessManager.startProcessWaitForm(cancelOccHoldTimer, null, actInstance, null, null);
        }
    }
}
