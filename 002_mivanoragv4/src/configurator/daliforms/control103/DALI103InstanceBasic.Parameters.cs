/*
 * Edits one DALI 103 input instance held in actInstance and moves its settings between that object
 * and the device through the gateway. Text-box and check handlers parse what the user typed,
 * convert it to the stored unit, write it into actInstance, queue a backend update with a
 * field-specific code (9001 for the event filter, 80001 to 80015 for the general settings) and set
 * dataupdated. Download buttons run a wait-form process that reads a group of values from
 * tpChnl.CtrlInstance into actInstance, passing updateInstData as the second handler. Upload
 * buttons ask for a Yes confirmation first, pass null there, and write a group back. The
 * stopHandleEvents flag mutes the handlers while code sets controls, and dataupdated decides
 * whether leaving the control sends a change notification.
 */
namespace mivanor.agv4.configurator.daliforms.control103
{
    using mivanor.agv4.dali;
    using mivanor.agv4.dali.objs;
    using mivanor.agv4.configurator.util;
    using System;
    using System.Windows.Forms;

    public partial class DALI103InstanceBasic : UserControl, LanguagChangable
    {
        /// <summary>
        /// Reads the whole instance in three stages (base data, type data, features) from the
        /// channel picked by the owner device's ChannelID. Each loader gets pm.Cancel.Value by ref,
        /// so it can read or set the cancel state. Returns at once if no gateway is attached.
        /// </summary>
        public void loadData(ProcessingMessage pm)
        {
            if (this.gateway == null)
            {
                return;
            }
            // Resets CancelReading on the shared DALIQuicks helper before the read begins.
            this.gateway.DALIQuicks.CancelReading = false;
            this.gateway.DALIQuicks.loadDALI103Instance(this.gateway.Channels[this.actInstance.OwnerDevice.ChannelID], this.actInstance, ref pm.Cancel.Value);
            // A cancel during one stage stops the later stages and skips the notification below.
            if (pm.Cancel.Value)
            {
                return;
            }
            this.gateway.DALIQuicks.loadDALI103InstanceTypeData(this.gateway.Channels[this.actInstance.OwnerDevice.ChannelID], this.actInstance, ref pm.Cancel.Value);
            if (pm.Cancel.Value)
            {
                return;
            }
            // There is no cancel check after the last stage, so once the features read returns the
            // notification is always sent.
            this.gateway.DALIQuicks.loadDALI103InstanceFeatures(this.gateway.Channels[this.actInstance.OwnerDevice.ChannelID], this.actInstance, ref pm.Cancel.Value);
            // Control.Invoke runs the notification on the thread that owns this control and blocks
            // until it has finished.
            base.Invoke(new Action(delegate {
                NotifierManager.notifyAttributeChanges(this, this.actInstance, NotifierManager.EVENT_P1_DALI_INPUT_INSTANCE_CHANGED, NotifierManager.EVENT_P2_DALI_INPUT_INSTANCE_ATTRIBUTES_CHANGED, this.actInstance.InstanceSequence);
            }));
        }

        /// <summary>
        /// Writes the whole instance to the device, but only after the user answers Yes to the
        /// confirmation built from the msgK10 and msgK11 texts. Any other answer returns without
        /// doing anything.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this.suplTexts["msgK10"], this.suplTexts["msgK11"], MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(this.uploadData), null, this.actInstance, null, null);
        }

        /// <summary>
        /// Enables the instance in the model first, then sends that state to the device. The order
        /// matters because changeEnableness reads isEnabled() rather than a parameter.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Raising stopHandleEvents makes every handler that tests it ignore the programmatic
            // change to InstEnable.Checked, so setting the checkbox does not queue its own update.
            this.stopHandleEvents = true;
            this.actInstance.setEnabled(true);
            this.InstEnable.Checked = this.actInstance.isEnabled();
            this.stopHandleEvents = false;
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(this.changeEnableness), null, this.actInstance, null, null);
            // Marks the instance as changed so the Leave handler will announce it.
            this.dataupdated = true;
        }

        /// <summary>
        /// Mirror of button1_Click with the enabled state set to false. The same order applies:
        /// model, then checkbox, then device write.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.stopHandleEvents = true;
            this.actInstance.setEnabled(false);
            this.InstEnable.Checked = this.actInstance.isEnabled();
            this.stopHandleEvents = false;
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(this.changeEnableness), null, this.actInstance, null, null);
            this.dataupdated = true;
        }

        /// <summary>
        /// Sends the model's current enabled state to the device, addressed by the owner's short
        /// address and the instance sequence on the owner's channel. Does nothing when no gateway
        /// is attached.
        /// </summary>
        public void changeEnableness(ProcessingMessage pm)
        {
            if (this.gateway == null)
            {
                return;
            }
            this.gateway.Channels[this.actInstance.OwnerDevice.ChannelID].CtrlInstance.setInstanceEnableness(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence, this.actInstance.isEnabled());
        }

        /// <summary>
        /// Sends the command that cancels the occupancy hold timer for this instance on the owner's
        /// channel. It takes no value from the model.
        /// </summary>
        public void cancelOccHoldTimer(ProcessingMessage pm)
        {
            if (this.gateway == null)
            {
                return;
            }
            this.gateway.Channels[this.actInstance.OwnerDevice.ChannelID].CtrlInstance.doOccupancyCancelHoldTimer(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence);
        }

        /// <summary>
        /// Ties the listener's lifetime to being placed in a form: DataChangeEventHandler is added
        /// when the control gets a parent and removed when it is detached. Without this, a detached
        /// control would keep receiving notifications.
        /// </summary>
        private void DALI103InstanceBasic_ParentChanged(object sender, EventArgs e)
        {
            if (base.Parent == null)
            {
                NotifierManager.removeListener(new NotifierManager.SimpleParameterHandler(this.DataChangeEventHandler), 0);
            }
            else
            {
                NotifierManager.addListener(new NotifierManager.SimpleParameterHandler(this.DataChangeEventHandler), 0);
            }
        }

        /// <summary>
        /// Sends at most one change notification per visit, and only if some edit set dataupdated.
        /// The flag is cleared either way, so the next visit starts clean.
        /// </summary>
        private void DALI103InstanceBasic_Leave(object sender, EventArgs e)
        {
            if (this.dataupdated)
            {
                NotifierManager.notifyAttributeChanges(this, this.actInstance, NotifierManager.EVENT_P1_DALI_INPUT_INSTANCE_CHANGED, NotifierManager.EVENT_P2_DALI_INPUT_INSTANCE_ATTRIBUTES_CHANGED, this.actInstance.InstanceSequence);
            }
            this.dataupdated = false;
        }

        /// <summary>
        /// Writes the complete instance to the device in one call on the owner's channel, with
        /// CancelReading reset first. Cancellation goes through pm.Cancel.Value by ref.
        /// </summary>
        public void uploadData(ProcessingMessage pm)
        {
            if (this.gateway == null)
            {
                return;
            }
            this.gateway.DALIQuicks.CancelReading = false;
            this.gateway.DALIQuicks.uploadDALI103Instance(this.gateway.Channels[this.actInstance.OwnerDevice.ChannelID], this.actInstance, ref pm.Cancel.Value, false);
        }

        /// <summary>
        /// Shared handler for the event-filter checkboxes. Each checkbox's Tag holds the bit number
        /// it controls, and controls with no Tag or a non-numeric Tag are ignored.
        /// </summary>
        private void GSBit0_CheckedChanged(object sender, EventArgs e)
        {
            if (this.stopHandleEvents)
            {
                return;
            }
            if (this.actInstance == null)
            {
                return;
            }
            if ((sender == null) || (((Control) sender).Tag == null))
            {
                return;
            }
            string s = ((Control) sender).Tag.ToString();
            uint num = 0;
            if (!uint.TryParse(s, out num))
            {
                return;
            }
            bool @checked = ((CheckBox) sender).Checked;
            // Bit 24 is cleared on every call before the tagged bit is changed. The cast back to
            // uint keeps only the low 32 bits of the mask.
            this.actInstance.EventFilter = (uint) (this.actInstance.EventFilter & 0xfffffffffeffffffUL);
            if (@checked)
            {
                // num & 0x1f keeps the shift in the range 0 to 31. For example, Tag "3" sets 1 <<
                // 3 = 8, and Tag "35" also maps to bit 3, because 35 & 31 = 3.
                this.actInstance.EventFilter = this.actInstance.EventFilter | ((uint) (((ulong) (1L << (int) (num & 0x1f))) & 0xffffffffL));
            }
            else
            {
                // Unchecking clears the same bit. For example, a filter of 0x0F with Tag "1"
                // becomes 0x0D.
                this.actInstance.EventFilter = this.actInstance.EventFilter & ~((uint) (((ulong) (1L << (int) (num & 0x1f))) & 0xffffffffL));
            }
            // Code 9001 tells the backend update routine which field changed.
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, this.actInstance, 9001, 0, 0);
            this.dataupdated = true;
        }

        /// <summary>
        /// Text is treated as a time in the entry unit and stored in steps of 50. For example, 1000
        /// is stored as 20, and 120 is truncated to 2. Text that fails int.TryParse, including an
        /// empty box while typing, is ignored.
        /// </summary>
        private void GSDeadTime_TextChanged(object sender, EventArgs e)
        {
            if (this.stopHandleEvents)
            {
                return;
            }
            if (this.actInstance == null)
            {
                return;
            }
            if (sender == null)
            {
                return;
            }
            string s = ((TextBox) sender).Text;
            int result = 0;
            if (!int.TryParse(s, out result))
            {
                return;
            }
            // The ushort cast wraps values outside 0 to 65535. For example, -50 gives -1, which is
            // stored as 65535.
            this.actInstance.GeneralDeadTimer = (ushort) (result / 50);
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, this.actInstance, 80002, 0, 0);
            this.dataupdated = true;
        }

        /// <summary>
        /// Same flow as the dead-time handler, but stored in steps of 5, so 60 becomes 12 and 7
        /// becomes 1. The update is queued under code 80001.
        /// </summary>
        private void GSReportTime_TextChanged(object sender, EventArgs e)
        {
            if (this.stopHandleEvents)
            {
                return;
            }
            if (this.actInstance == null)
            {
                return;
            }
            if (sender == null)
            {
                return;
            }
            string s = ((TextBox) sender).Text;
            int result = 0;
            if (!int.TryParse(s, out result))
            {
                return;
            }
            this.actInstance.GeneralReportTimer = (ushort) (result / 5);
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, this.actInstance, 80001, 0, 0);
            this.dataupdated = true;
        }

        /// <summary>
        /// Alarm report time, also divided by 5 with truncation and cast to ushort, queued under
        /// code 80004.
        /// </summary>
        private void GSAlarmReport_TextChanged(object sender, EventArgs e)
        {
            if (this.stopHandleEvents)
            {
                return;
            }
            if (this.actInstance == null)
            {
                return;
            }
            if (sender == null)
            {
                return;
            }
            string s = ((TextBox) sender).Text;
            int result = 0;
            if (!int.TryParse(s, out result))
            {
                return;
            }
            this.actInstance.GeneralAlarmReportTimer = (ushort) (result / 5);
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, this.actInstance, 80004, 0, 0);
            this.dataupdated = true;
        }

        /// <summary>
        /// The hysteresis is stored exactly as typed, with no scaling, only the ushort cast. It is
        /// queued under code 80003.
        /// </summary>
        private void GSHysteresis_TextChanged(object sender, EventArgs e)
        {
            if (this.stopHandleEvents)
            {
                return;
            }
            if (this.actInstance == null)
            {
                return;
            }
            if (sender == null)
            {
                return;
            }
            string s = ((TextBox) sender).Text;
            int result = 0;
            if (!int.TryParse(s, out result))
            {
                return;
            }
            this.actInstance.GeneralHysteresis = (ushort) result;
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, this.actInstance, 80003, 0, 0);
            this.dataupdated = true;
        }

        /// <summary>
        /// The minimum hysteresis is stored as typed and cast to ushort, queued under code 80005.
        /// </summary>
        private void GSHysMin_TextChanged(object sender, EventArgs e)
        {
            if (this.stopHandleEvents)
            {
                return;
            }
            if (this.actInstance == null)
            {
                return;
            }
            if (sender == null)
            {
                return;
            }
            string s = ((TextBox) sender).Text;
            int result = 0;
            if (!int.TryParse(s, out result))
            {
                return;
            }
            this.actInstance.GeneralHysteresisMin = (ushort) result;
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, this.actInstance, 80005, 0, 0);
            this.dataupdated = true;
        }

        /// <summary>
        /// The entered magnitude is stored with an offset of 0x7f (127). So 0 is stored as 127, -10
        /// as 117 and 5 as 132. Values below -127 wrap through the ushort cast.
        /// </summary>
        private void GSMagVal_TextChanged(object sender, EventArgs e)
        {
            if (this.stopHandleEvents)
            {
                return;
            }
            if (this.actInstance == null)
            {
                return;
            }
            if (sender == null)
            {
                return;
            }
            string s = ((TextBox) sender).Text;
            int result = 0;
            if (!int.TryParse(s, out result))
            {
                return;
            }
            this.actInstance.GeneralMagnitude = (ushort) (result + 0x7f);
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, this.actInstance, 80006, 0, 0);
            this.dataupdated = true;
        }

        /// <summary>
        /// Shared handler for the radio buttons that set bits 0 to 3 of GeneralAlarmType. Tag "n"
        /// sets bit n when its button is checked. Tag "-n" is the opposite button of the pair and
        /// sets bit n when it is unchecked.
        /// </summary>
        private void GSArmTypH0_CheckedChanged(object sender, EventArgs e)
        {
            if (this.stopHandleEvents)
            {
                return;
            }
            if (this.actInstance == null)
            {
                return;
            }
            if (sender == null)
            {
                return;
            }
            RadioButton button = (RadioButton) sender;
            // Each mask clears one bit and also drops everything above bit 7. For example, with a
            // type of 0x0A and the "-1" button checked, (0x0A & 0xFD) | 0 gives 0x08.
            if (button.Tag.ToString() == "0")
            {
                this.actInstance.GeneralAlarmType = (ushort) ((this.actInstance.GeneralAlarmType & 0xfe) | (button.Checked ? 1 : 0));
            }
            if (button.Tag.ToString() == "1")
            {
                this.actInstance.GeneralAlarmType = (ushort) ((this.actInstance.GeneralAlarmType & 0xfd) | (button.Checked ? 2 : 0));
            }
            if (button.Tag.ToString() == "2")
            {
                this.actInstance.GeneralAlarmType = (ushort) ((this.actInstance.GeneralAlarmType & 0xfb) | (button.Checked ? 4 : 0));
            }
            if (button.Tag.ToString() == "3")
            {
                this.actInstance.GeneralAlarmType = (ushort) ((this.actInstance.GeneralAlarmType & 0xf7) | (button.Checked ? 8 : 0));
            }
            if (button.Tag.ToString() == "-0")
            {
                // Inverted sense: checking the "-0" button clears bit 0, and unchecking it sets
                // bit 0.
                this.actInstance.GeneralAlarmType = (ushort) ((this.actInstance.GeneralAlarmType & 0xfe) | (!button.Checked ? 1 : 0));
            }
            if (button.Tag.ToString() == "-1")
            {
                this.actInstance.GeneralAlarmType = (ushort) ((this.actInstance.GeneralAlarmType & 0xfd) | (button.Checked ? 0 : 2));
            }
            if (button.Tag.ToString() == "-2")
            {
                this.actInstance.GeneralAlarmType = (ushort) ((this.actInstance.GeneralAlarmType & 0xfb) | (button.Checked ? 0 : 4));
            }
            if (button.Tag.ToString() == "-3")
            {
                this.actInstance.GeneralAlarmType = (ushort) ((this.actInstance.GeneralAlarmType & 0xf7) | (button.Checked ? 0 : 8));
            }
            // The update is queued under code 80007 for any tag. A tag matching none of the eight
            // cases still queues it with the type unchanged.
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, this.actInstance, 80007, 0, 0);
            this.dataupdated = true;
        }

        /// <summary>
        /// Shared handler for the four alarm-threshold boxes, where the Tag "0" to "3" chooses the
        /// alarm. The typed number is converted to the raw stored value by parseGeneralAlarmXValue.
        /// </summary>
        private void GSArmVale0_TextChanged(object sender, EventArgs e)
        {
            if (this.stopHandleEvents)
            {
                return;
            }
            if (this.actInstance == null)
            {
                return;
            }
            if (sender == null)
            {
                return;
            }
            string text = ((TextBox) sender).Text;
            string handlingMUnit = this.actInstance.getGeneralMeasurementUnitInShort();
            // Lets the user leave the unit shown in the box. For example, with a short unit of
            // "X", the text "12.5 X" becomes "12.5" before parsing.
            if (text.EndsWith(handlingMUnit))
            {
                text = text.Substring(0, text.Length - handlingMUnit.Length).Trim();
            }
            double result = 0.0;
            // double.TryParse uses the current culture, so the decimal separator follows the
            // system settings.
            if (!double.TryParse(text, out result))
            {
                return;
            }
            if (((TextBox) sender).Tag.ToString() == "0")
            {
                // Each alarm has its own queue code, from 80008 for alarm 0 to 80011 for alarm 3.
                // A tag outside 0 to 3 still sets dataupdated but queues nothing.
                this.actInstance.GeneralAlarm0 = (uint) this.actInstance.parseGeneralAlarmXValue(result);
                DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, this.actInstance, 80008, 0, 0);
            }
            if (((TextBox) sender).Tag.ToString() == "1")
            {
                this.actInstance.GeneralAlarm1 = (uint) this.actInstance.parseGeneralAlarmXValue(result);
                DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, this.actInstance, 80009, 0, 0);
            }
            if (((TextBox) sender).Tag.ToString() == "2")
            {
                this.actInstance.GeneralAlarm2 = (uint) this.actInstance.parseGeneralAlarmXValue(result);
                DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, this.actInstance, 80010, 0, 0);
            }
            if (((TextBox) sender).Tag.ToString() == "3")
            {
                this.actInstance.GeneralAlarm3 = (uint) this.actInstance.parseGeneralAlarmXValue(result);
                DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, this.actInstance, 80011, 0, 0);
            }
            this.dataupdated = true;
        }

        /// <summary>
        /// Same pattern as the alarm-value handler, for the four alarm hysteresis values. It
        /// converts with parseGeneralAlarmXHysteresisValue and queues codes 80012 to 80015 by Tag.
        /// </summary>
        private void GSArmHys0_TextChanged(object sender, EventArgs e)
        {
            if (this.stopHandleEvents)
            {
                return;
            }
            if (this.actInstance == null)
            {
                return;
            }
            if (sender == null)
            {
                return;
            }
            string text = ((TextBox) sender).Text;
            string handlingMUnit = this.actInstance.getGeneralMeasurementUnitInShort();
            if (text.EndsWith(handlingMUnit))
            {
                text = text.Substring(0, text.Length - handlingMUnit.Length).Trim();
            }
            double result = 0.0;
            if (!double.TryParse(text, out result))
            {
                return;
            }
            if (((TextBox) sender).Tag.ToString() == "0")
            {
                this.actInstance.GeneralAlarmHysteresis0 = (uint) this.actInstance.parseGeneralAlarmXHysteresisValue(result);
                DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, this.actInstance, 80012, 0, 0);
            }
            if (((TextBox) sender).Tag.ToString() == "1")
            {
                this.actInstance.GeneralAlarmHysteresis1 = (uint) this.actInstance.parseGeneralAlarmXHysteresisValue(result);
                DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, this.actInstance, 80013, 0, 0);
            }
            if (((TextBox) sender).Tag.ToString() == "2")
            {
                this.actInstance.GeneralAlarmHysteresis2 = (uint) this.actInstance.parseGeneralAlarmXHysteresisValue(result);
                DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, this.actInstance, 80014, 0, 0);
            }
            if (((TextBox) sender).Tag.ToString() == "3")
            {
                this.actInstance.GeneralAlarmHysteresis3 = (uint) this.actInstance.parseGeneralAlarmXHysteresisValue(result);
                DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, this.actInstance, 80015, 0, 0);
            }
            this.dataupdated = true;
        }

        /// <summary>
        /// Download handlers pass updateInstData as the wait form's second handler. Upload handlers
        /// pass null in that slot.
        /// </summary>
        private void downloadStatus_Click(object sender, EventArgs e)
        {
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(this.downloadStatus), new DaemonBackAccessManager.SimpleHandler(this.updateInstData), this.actInstance, null, null);
        }

        /// <summary>
        /// Reads the instance status into the model through tpChnl, while loadData and the enable
        /// and upload methods use gateway.Channels by ChannelID. It returns without reading if no
        /// gateway is attached or the process is already cancelled.
        /// </summary>
        private void downloadStatus(ProcessingMessage pm)
        {
            if (this.gateway == null)
            {
                return;
            }
            if (!pm.isCancel())
            {
                this.actInstance.Status = (ushort) this.tpChnl.CtrlInstance.GetInstanceStatus(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence);
            }
        }

        private void downloadParameters1_Click(object sender, EventArgs e)
        {
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(this.downloadParameters1), new DaemonBackAccessManager.SimpleHandler(this.updateInstData), this.actInstance, null, null);
        }

        /// <summary>
        /// Cancellation is checked once before the group, so once it starts all five reads (primary
        /// group, groups 1 and 2, event scheme, priority) run. Each result is cast to ushort.
        /// </summary>
        private void downloadParameters1(ProcessingMessage pm)
        {
            if (this.gateway == null)
            {
                return;
            }
            if (!pm.isCancel())
            {
                this.actInstance.PrimaryGroup = (ushort) this.tpChnl.CtrlInstance.getInstancePrimaryGroup(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence);
                this.actInstance.Group1 = (ushort) this.tpChnl.CtrlInstance.getInstanceGroup1(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence);
                this.actInstance.Group2 = (ushort) this.tpChnl.CtrlInstance.getInstanceGroup2(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence);
                this.actInstance.EventScheme = (ushort) this.tpChnl.CtrlInstance.getInstanceEventScheme(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence);
                this.actInstance.Priority = (ushort) this.tpChnl.CtrlInstance.getInstanceEventPriority(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence);
            }
        }

        private void uploadParameters1_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this.suplTexts["msgK10"], this.suplTexts["msgK11"], MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(this.uploadParameters1), null, this.actInstance, null, null);
        }

        /// <summary>
        /// Writes back the same five values that downloadParameters1 reads, in the same order. This
        /// happens only after the confirmation in the click handler.
        /// </summary>
        private void uploadParameters1(ProcessingMessage pm)
        {
            if (this.gateway == null)
            {
                return;
            }
            if (!pm.isCancel())
            {
                this.tpChnl.CtrlInstance.setInstancePrimaryGroup(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence, this.actInstance.PrimaryGroup);
                this.tpChnl.CtrlInstance.setInstanceGroup1(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence, this.actInstance.Group1);
                this.tpChnl.CtrlInstance.setInstanceGroup2(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence, this.actInstance.Group2);
                this.tpChnl.CtrlInstance.setInstanceEventScheme(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence, this.actInstance.EventScheme);
                this.tpChnl.CtrlInstance.setInstanceEventPriority(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence, this.actInstance.Priority);
            }
        }

        private void downloadUnknownFilter1_Click(object sender, EventArgs e)
        {
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(this.downloadUnknownEventFileter1), new DaemonBackAccessManager.SimpleHandler(this.updateInstData), this.actInstance, null, null);
        }

        private void downloadUnknownFilter2_Click(object sender, EventArgs e)
        {
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(this.downloadUnknownEventFileter2), new DaemonBackAccessManager.SimpleHandler(this.updateInstData), this.actInstance, null, null);
        }

        private void downloadUnknownFilter3_Click(object sender, EventArgs e)
        {
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(this.downloadUnknownEventFileter3), new DaemonBackAccessManager.SimpleHandler(this.updateInstData), this.actInstance, null, null);
        }

        /// <summary>
        /// Builds a 24-bit event filter from three byte reads, each masked to 8 bits. For example,
        /// bytes 0x01, 0x02 and 0x04 for bits 0-7, 8-15 and 16-23 give 0x040201. The whole
        /// EventFilter is replaced, so bits 24 and up end as 0.
        /// </summary>
        private void downloadUnknownEventFileter3(ProcessingMessage pm)
        {
            if (this.gateway == null)
            {
                return;
            }
            if (!pm.isCancel())
            {
                uint filter0to7 = (uint) (this.tpChnl.CtrlInstance.getInstanceFilter07(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence) & 0xff);
                uint filter8to15 = (uint) (this.tpChnl.CtrlInstance.getInstanceFilter815(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence) & 0xff);
                uint filter16to23 = (uint) (this.tpChnl.CtrlInstance.getInstanceFilter1623(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence) & 0xff);
                this.actInstance.EventFilter = ((filter16to23 << 0x10) | (filter8to15 << 8)) | filter0to7;
            }
        }

        /// <summary>
        /// Two-byte variant: bits 0 to 15 come from the device, and all higher bits of EventFilter
        /// are cleared.
        /// </summary>
        private void downloadUnknownEventFileter2(ProcessingMessage pm)
        {
            if (this.gateway == null)
            {
                return;
            }
            if (!pm.isCancel())
            {
                uint filter0to7 = (uint) (this.tpChnl.CtrlInstance.getInstanceFilter07(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence) & 0xff);
                uint filter8to15 = (uint) (this.tpChnl.CtrlInstance.getInstanceFilter815(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence) & 0xff);
                this.actInstance.EventFilter = (filter8to15 << 8) | filter0to7;
            }
        }

        /// <summary>
        /// One-byte variant: only bits 0 to 7 come from the device, and the rest of EventFilter
        /// becomes 0.
        /// </summary>
        private void downloadUnknownEventFileter1(ProcessingMessage pm)
        {
            if (this.gateway == null)
            {
                return;
            }
            if (!pm.isCancel())
            {
                this.actInstance.EventFilter = (uint) (this.tpChnl.CtrlInstance.getInstanceFilter07(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence) & 0xff);
            }
        }

        private void uploadUnknownFilter_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this.suplTexts["msgK10"], this.suplTexts["msgK11"], MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(this.uploadUnknownFilter), null, this.actInstance, null, null);
        }

        /// <summary>
        /// Sends the whole 32-bit EventFilter in one call, whichever of the three download widths
        /// last filled it.
        /// </summary>
        private void uploadUnknownFilter(ProcessingMessage pm)
        {
            if (this.gateway == null)
            {
                return;
            }
            if (!pm.isCancel())
            {
                this.tpChnl.CtrlInstance.setInstanceEventFilterLong(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence, this.actInstance.EventFilter);
            }
        }

        private void downloadButtonTiming_Click(object sender, EventArgs e)
        {
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(this.downloadButtonTiming), new DaemonBackAccessManager.SimpleHandler(this.updateInstData), this.actInstance, null, null);
        }

        /// <summary>
        /// Reads all six push-button timers, including the two minimum timers, and casts each to
        /// ushort.
        /// </summary>
        private void downloadButtonTiming(ProcessingMessage pm)
        {
            if (this.gateway == null)
            {
                return;
            }
            if (!pm.isCancel())
            {
                this.actInstance.PushButtonDoubleTimer = (ushort) this.tpChnl.CtrlInstance.getPushButtonDoubleTimer(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence);
                this.actInstance.PushButtonRepeatTimer = (ushort) this.tpChnl.CtrlInstance.getPushButtonRepeatTimer(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence);
                this.actInstance.PushButtonShortTimer = (ushort) this.tpChnl.CtrlInstance.getPushButtonShortTimer(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence);
                this.actInstance.PushButtonMinDoubleTimer = (ushort) this.tpChnl.CtrlInstance.getPushButtonMinimumDoubleTimer(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence);
                this.actInstance.PushButtonMinShortTimer = (ushort) this.tpChnl.CtrlInstance.getPushButtonMinimumShortTimer(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence);
                this.actInstance.PushButtonStuckTimer = (ushort) this.tpChnl.CtrlInstance.getPushButtonStuckTimer(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence);
            }
        }

        private void uploadButtonTiming_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this.suplTexts["msgK10"], this.suplTexts["msgK11"], MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(this.uploadButtonTiming), null, this.actInstance, null, null);
        }

        /// <summary>
        /// Writes back only four timers. The minimum double and minimum short timers read by
        /// downloadButtonTiming are not sent here.
        /// </summary>
        private void uploadButtonTiming(ProcessingMessage pm)
        {
            if (this.gateway == null)
            {
                return;
            }
            if (!pm.isCancel())
            {
                this.tpChnl.CtrlInstance.setPushButtonDoubleTimer(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence, this.actInstance.PushButtonDoubleTimer);
                this.tpChnl.CtrlInstance.setPushButtonRepeatTimer(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence, this.actInstance.PushButtonRepeatTimer);
                this.tpChnl.CtrlInstance.setPushButtonShortTimer(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence, this.actInstance.PushButtonShortTimer);
                this.tpChnl.CtrlInstance.setPushButtonStuckTimer(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence, this.actInstance.PushButtonStuckTimer);
            }
        }

        private void downloadOccOccState_Click(object sender, EventArgs e)
        {
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(this.downloadOccOccState), new DaemonBackAccessManager.SimpleHandler(this.updateInstData), this.actInstance, null, null);
        }

        /// <summary>
        /// Reads a single flag for the occupancy catching state into OccupancyCachingMovement.
        /// Nothing is read if the process is cancelled.
        /// </summary>
        private void downloadOccOccState(ProcessingMessage pm)
        {
            if (this.gateway == null)
            {
                return;
            }
            if (!pm.isCancel())
            {
                this.actInstance.OccupancyCachingMovement = this.tpChnl.CtrlInstance.isOccupancyCatching(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence);
            }
        }

        private void downloadAbsoluteTiming_Click(object sender, EventArgs e)
        {
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(this.downloadAbsoluteTiming), new DaemonBackAccessManager.SimpleHandler(this.updateInstData), this.actInstance, null, null);
        }

        /// <summary>
        /// Reads the absolute dead timer and report timer as ushort values, plus a flag that is
        /// stored in AbsoluteIsSwitch.
        /// </summary>
        private void downloadAbsoluteTiming(ProcessingMessage pm)
        {
            if (this.gateway == null)
            {
                return;
            }
            if (!pm.isCancel())
            {
                this.actInstance.AbsoluteDeadTimer = (ushort) this.tpChnl.CtrlInstance.getAbsoluteDeadTimer(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence);
                this.actInstance.AbsoluteIsSwitch = this.tpChnl.CtrlInstance.isAbsoluteContainsSwitch(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence);
                this.actInstance.AbsoluteReportTimer = (ushort) this.tpChnl.CtrlInstance.getAbsoluteReportTimer(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence);
            }
        }
    }
}
