/*
 * Edits one DALI input instance (actInstance) of the selected device or group and pushes each edit
 * toward the gateway. Text, check and radio handlers parse the control value, write it into
 * actInstance and queue BackendUpdateRoutine through
 * DaemonBackAccessManager.addQueueControlNoRepeat, passing a numeric code that differs per
 * attribute. Button handlers instead run gateway reads or writes through startProcessWaitForm;
 * download methods copy values from tpChnl.CtrlInstance into actInstance, and upload methods send
 * them back after two confirmation dialogs. The shared stopHandleEvents flag makes every handler
 * ignore changes that the code itself makes to controls, and doAllChnls widens some writes to
 * every channel.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.api;
using mivanor.agv4.dali.objs;


namespace mivanor.agv4.configurator.daliforms.control103
{
    public partial class DALI103IstanceGroupBasic : System.Windows.Forms.UserControl,LanguagChangable
    {
        // GIVE INFOS
        void BTNstuckTimer_TextChanged(object sender, EventArgs e) {
            // The three guards shared by the edit handlers: skip changes made while
            // stopHandleEvents is set, skip when no instance is loaded, and skip a null sender
            // before the cast.
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            if (sender == null) return;
            string str = ((TextBox)sender).Text;
            int val = 0;
            // Text that is not an integer, including an empty box while the user types, is ignored
            // and leaves the stored timer unchanged.
            if (!int.TryParse(str, out val)) return;
            // The unchecked ushort cast wraps values outside 0 to 65535, e.g. 70000 is stored as
            // 4464.
            actInstance.PushButtonStuckTimer = (ushort) val;
            // The queued update carries doAllChnls as 1 or 0, so BackendUpdateRoutine gets the
            // all-channels choice along with the instance.
            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actInstance, 50004, doAllChnls ? 1 : 0, 0);
            // Unlike the other text handlers, this one also tells listeners that the instance
            // attributes changed, keyed by the instance sequence.
            NotifierManager.notifyAttributeChanges(this, actInstance,
                                NotifierManager.EVENT_P1_DALI_INPUT_INSTANCE_CHANGED,
                                NotifierManager.EVENT_P2_DALI_INPUT_INSTANCE_ATTRIBUTES_CHANGED,
                                actInstance.InstanceSequence);
        }
        // THATS FOR EVENT FILTER
        void genFilter_TextChanged(object sender, EventArgs e) {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            if (sender == null) return;
            string str = ((TextBox)sender).Text;
            uint val = 0;
            // uint.TryParse rejects negative text, so a leading minus sign leaves the filter
            // unchanged.
            if (!uint.TryParse(str, out val)) return;
            actInstance.EventFilter = val;
            // The whole EventFilter value replaces the old one here, whereas the GS bit checkboxes
            // edit single bits of the same field.
            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actInstance, 9001, doAllChnls ? 1 : 0, 0);
        }
        /// THANTS FOR INSTANCE MODE ///
        void instType_SelectedIndexChanged(object sender, EventArgs e) {
            /// UPDATE INFOS ON RESCALE ////////////////////////
            reloadResolution = true;
            ///////////////////////////////////////////////////
            if (stopHandleEvents) return;
            // reloadResolution is set above before any guard, so even changes made by code while
            // stopHandleEvents is set mark the resolution for reload.
            if (actDevice == null) return;
            if (actInstance == null) return;
            renewFilterDisplay();        
            int idx = instType.SelectedIndex;
            // Index 0, or -1 when nothing is selected, maps to type 0; index 5 also shows the
            // empty group box, and each other index 1 to 6 has its own box.
            if (idx <= 0) {
                actInstance.Type = 0;
                gboxReoder.changeGroupBox(gBox_None);
            }
            if (idx == 1) {
                actInstance.Type = 1;
                gboxReoder.changeGroupBox(gBox_Push);
            }
            if (idx == 2) {
                actInstance.Type = 2;
                gboxReoder.changeGroupBox(gBox_Absolute);
            }
            if (idx == 3) {
                actInstance.Type = 3;
                gboxReoder.changeGroupBox(gBox_Occupancy);
            }
            if (idx == 4) {
                actInstance.Type = 4;
                gboxReoder.changeGroupBox(gBox_Light);
            }
            if (idx == 5) {
                actInstance.Type = 5;
                gboxReoder.changeGroupBox(gBox_None);
            }
            if (idx == 6) {
                actInstance.Type = 6;
                gboxReoder.changeGroupBox(gBox_General);
            }
            ////////////////////////////////////////////////////////
            if (actInstance.InstanceSequence < 7) {
                stopHandleEvents = true;
                actInstance.InstanceSequence = actInstance.Type;
                instTarget.SelectedIndex = actInstance.InstanceSequence;
                stopHandleEvents = false;
            }
        }
        void selDGrp_SelectedIndexChanged(object sender, EventArgs e) {
            /// UPDATE INFOS ON RESCALE ////////////////////////
            reloadResolution = true;
            ///////////////////////////////////////////////////
            if (stopHandleEvents) return;
            // Combo index 0 is all inputs and 1 is unaddressed inputs; higher indexes are offset
            // by two into InputGroups, e.g. index 5 picks InputGroups[3]. With no selection (-1)
            // no branch runs and actDevice keeps its value.
            if (selDGrp.SelectedIndex == 0) actDevice = ((APIDALIChannelControl)tpChnl).Cache.InputAll;
            else if (selDGrp.SelectedIndex == 1) actDevice = ((APIDALIChannelControl)tpChnl).Cache.InputUnaddr;
            else if (selDGrp.SelectedIndex > 0) actDevice = ((APIDALIChannelControl)tpChnl).Cache.InputGroups[selDGrp.SelectedIndex - 2];
            // The new device is passed to this control and, when one is attached, to the
            // associator, so both show the same target.
            changeTargetDevice(actDevice);
            if (associator != null) associator.changeTargetDevice(actDevice);
        }
        void instTarget_SelectedIndexChanged(object sender, EventArgs e) {
            /// UPDATE INFOS ON RESCALE ////////////////////////
            reloadResolution = true;
            ///////////////////////////////////////////////////
            if (stopHandleEvents) return;
            if (actDevice == null) return;
            if (actInstance == null) return;
            renewFilterDisplay();
            int idx = instTarget.SelectedIndex;
            // Target indexes 0 to 6 address one instance type; the type combo is then synced,
            // which raises instType_SelectedIndexChanged when the index really changes and so
            // swaps the visible group box.
            if (idx < 7) {
                actInstance.sequenceAsInstanceType(idx);
                actInstance.Type = (ushort)idx;
                instType.SelectedIndex = actInstance.Type;
            }
            else if (idx == 7) actInstance.sequenceAsAllInstance();
            else actInstance.sequenceAsInstanceGroup(idx - 8);
        }
        public void loadData(ProcessingMessage pm) {
            // Runs three loads in order, each taking pm.Cancel by reference; a set cancel flag
            // after the first or second load skips the rest and the final notification.
            if (gateway == null) return;
            ////////////////
            gateway.DALIQuicks.CancelReading = false;
            // The channel is looked up by the owner device's ChannelID, so actInstance must be set
            // and belong to a device on this gateway.
            gateway.DALIQuicks.loadDALI103Instance  (gateway.Channels[actInstance.OwnerDevice.ChannelID], actInstance, ref pm.Cancel.Value);
            if (pm.Cancel.Value) return;
            ////////////////
            gateway.DALIQuicks.loadDALI103InstanceTypeData  (gateway.Channels[actInstance.OwnerDevice.ChannelID], actInstance, ref pm.Cancel.Value);        
            if (pm.Cancel.Value) return;
            ////////////////
            gateway.DALIQuicks.loadDALI103InstanceFeatures  (gateway.Channels[actInstance.OwnerDevice.ChannelID], actInstance, ref pm.Cancel.Value);
            // Invoke runs the notification on the thread that owns the control, letting loadData
            // itself run on another thread.
            Invoke(new Action(() => { NotifierManager.notifyAttributeChanges(this, actInstance,
                                                        NotifierManager.EVENT_P1_DALI_INPUT_INSTANCE_CHANGED,
                                                        NotifierManager.EVENT_P2_DALI_INPUT_INSTANCE_ATTRIBUTES_CHANGED,
                                                        actInstance.InstanceSequence); }));
        }
        /// CONFIG UPLOAD    
        private void button4_Click(object sender, EventArgs e) {
            // Two Yes/No confirmations must both be accepted, in this order, before the upload
            // starts; any other answer cancels.
            if (MessageBox.Show(suplTexts["msgK17"], suplTexts["msgK11"], MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            if (MessageBox.Show(suplTexts["msgK18"], suplTexts["msgK11"], MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            DaemonBackAccessManager.startProcessWaitForm(uploadData, null, actInstance, null, null);
        }
        void button1_Click(object sender, EventArgs e) {
            // The local enabled state and checkbox are set under stopHandleEvents so the checkbox
            // handler does not react, and only then is the gateway write started.
            stopHandleEvents = true;
            actInstance.setEnabled(true);
            InstEnable.Checked = actInstance.isEnabled();
            stopHandleEvents = false;
            DaemonBackAccessManager.startProcessWaitForm(changeEnableness, null, actInstance, null, null);
        }
        /// <summary>
        /// Same sequence as the enable button, with the instance disabled.
        /// </summary>
        void button2_Click(object sender, EventArgs e) {
            stopHandleEvents = true;
            actInstance.setEnabled(false);
            InstEnable.Checked = actInstance.isEnabled();
            stopHandleEvents = false;
            DaemonBackAccessManager.startProcessWaitForm(changeEnableness, null, actInstance, null, null);
        }
        /// <summary>
        /// Sends the instance's current enabled state to the device's short address using the
        /// instance sequence as index.
        /// </summary>
        public void changeEnableness(ProcessingMessage pm) {
            if (gateway == null) return;
            DALIAddress da = actDevice.ShortAddress;
            Int16 instSQ = (Int16)actInstance.InstanceSequence;
            int tm = gateway.Channels.Length;    // all channels
            // With doAllChnls every channel of the gateway gets the write; otherwise only the
            // channel whose index equals the device's ChannelID.
            for (int ch = 0; ch < tm; ch++) {
                if (doAllChnls || ch == (int)actDevice.ChannelID) {        // restrict to channel
                    gateway.Channels[ch].CtrlInstance.setInstanceEnableness(da, instSQ, actInstance.isEnabled());
                }
            }
            /////////////
            if (pm.Cancel.Value) return;
        }
        private void DALI103IstanceGroupBasic_ParentChanged(object sender, EventArgs e) {
            // The data-change listener stays registered only while the control sits in a parent,
            // and is removed when it is taken out of its container.
            if (this.Parent == null) NotifierManager.removeListener(this.DataChangeEventHandler, 0);
            else NotifierManager.addListener(this.DataChangeEventHandler, 0);
        }
        /// <summary>
        /// Cancels the occupancy hold timer for the instance, with the same channel selection as
        /// changeEnableness: all channels under doAllChnls, else the device's own.
        /// </summary>
        public void cancelOccHoldTimer(ProcessingMessage pm) {
            if (gateway == null) return;
            DALIAddress da = actDevice.ShortAddress;
            Int16 instSQ = (Int16)actInstance.InstanceSequence;
            int tm = gateway.Channels.Length;    // all channels
            for (int ch = 0; ch < tm; ch++) {
                if (doAllChnls || ch == (int)actDevice.ChannelID) {        // restrict to channel
                    gateway.Channels[ch].CtrlInstance.doOccupancyCancelHoldTimer(da, instSQ);
                }
            }
            /////////////
            if (pm.Cancel.Value) return;
        }
        void GSMagVal_TextChanged(object sender, EventArgs e) {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            if (sender == null) return;
            string str = ((TextBox)sender).Text;
            int val = 0;
            if (!int.TryParse(str, out val)) return;
            // The entered magnitude is shifted up by 127 before storing, e.g. -27 becomes 100 and
            // 0 becomes 127; entries below -127 wrap through the ushort cast.
            actInstance.GeneralMagnitude = (ushort)(val + 127);
            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actInstance, 80006, 0, 0);
        }
        void GSBit0_CheckedChanged(object sender, EventArgs e) {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            // The checkbox Tag holds the bit number to edit; a missing or non-numeric Tag leaves
            // the filter unchanged.
            if (sender == null || ((Control)sender).Tag == null) return;
            string str = ((Control)sender).Tag.ToString();
            uint val = 0;
            if (!uint.TryParse(str, out val)) return;
            bool flag = ((CheckBox)sender).Checked;
            // Bits 9 to 23 of the filter are cleared before the tagged bit is applied, so only
            // that one bit can remain set in this range.
            actInstance.EventFilter = (uint)(actInstance.EventFilter & ~(0x7FFFUL << 9));
            // Example with Tag "10": checking sets bit 10 (0x400) after the clear, unchecking
            // leaves it clear; bits outside 9 to 23 keep their values.
            if (flag) actInstance.EventFilter |= ((uint)1) << (int)val;
            else      actInstance.EventFilter &= ~(((uint)1) << (int)val);
            // The update uses the same code as genFilter_TextChanged, since both change
            // EventFilter, but always with zero for the all-channels flag.
            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actInstance, 9001, 0, 0);
        }
        void GSDeadTime_TextChanged(object sender, EventArgs e) {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            if (sender == null) return;
            string str = ((TextBox)sender).Text;
            int val = 0;
            if (!int.TryParse(str, out val)) return;
            // The entry is divided by 50 with integer division, e.g. 120 is stored as 2 and 49 as
            // 0.
            actInstance.GeneralDeadTimer = (ushort)(val / 50);
            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actInstance, 80002, 0, 0);
        }
        void GSReportTime_TextChanged(object sender, EventArgs e) {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            if (sender == null) return;
            string str = ((TextBox)sender).Text;
            int val = 0;
            if (!int.TryParse(str, out val)) return;
            // The entry is divided by 5 with integer division, e.g. 23 is stored as 4.
            actInstance.GeneralReportTimer = (ushort)(val / 5);
            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actInstance, 80001, 0, 0);
        }
        void GSHysteresis_TextChanged(object sender, EventArgs e) {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            if (sender == null) return;
            string str = ((TextBox)sender).Text;
            int val = 0;
            if (!int.TryParse(str, out val)) return;
            // Stored as entered with no scaling; only the ushort cast limits the range.
            actInstance.GeneralHysteresis = (ushort)val;
            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actInstance, 80003, 0, 0);
        }
        void GSHysMin_TextChanged(object sender, EventArgs e) {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            if (sender == null) return;
            string str = ((TextBox)sender).Text;
            int val = 0;
            if (!int.TryParse(str, out val)) return;
            // Stored unscaled like the hysteresis value, under its own update code.
            actInstance.GeneralHysteresisMin = (ushort)val;
            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actInstance, 80005, 0, 0);
        }
        void GSAlarmReport_TextChanged(object sender, EventArgs e) {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            if (sender == null) return;
            string str = ((TextBox)sender).Text;
            int val = 0;
            if (!int.TryParse(str, out val)) return;
            // Scaled by 5 with integer division like the report timer, e.g. 12 gives 2.
            actInstance.GeneralAlarmReportTimer = (ushort)(val / 5);
            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actInstance, 80004, 0, 0);
        }
        /// <summary>
        /// One handler serves four alarm boxes; the Tag value "0" to "3" picks which alarm value
        /// and which update code are used.
        /// </summary>
        void GSArmVale0_TextChanged(object sender, EventArgs e) {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            if (sender == null) return;
            string str = ((TextBox)sender).Text;
            string meas = actInstance.getGeneralMeasurementUnitInShort();
            // A trailing measurement unit shown in the box is cut off and the rest trimmed, so
            // text such as "12.5" followed by the unit still parses as 12.5.
            if (str.EndsWith(meas)) str = str.Substring(0, str.Length - meas.Length).Trim();
            double val = 0;
            if (!double.TryParse(str, out val)) return;
            if (((TextBox)sender).Tag.ToString() == "0") {
                // The number as displayed is converted to the stored raw form by
                // parseGeneralAlarmXValue before the cast to uint.
                actInstance.GeneralAlarm0 = (uint)actInstance.parseGeneralAlarmXValue(val);
                DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actInstance, 80008, 0, 0);
            }
            if (((TextBox)sender).Tag.ToString() == "1") {
                actInstance.GeneralAlarm1 = (uint)actInstance.parseGeneralAlarmXValue(val);
                DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actInstance, 80009, 0, 0);
            }
            if (((TextBox)sender).Tag.ToString() == "2") {
                actInstance.GeneralAlarm2 = (uint)actInstance.parseGeneralAlarmXValue(val);
                DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actInstance, 80010, 0, 0);
            }
            if (((TextBox)sender).Tag.ToString() == "3") {
                actInstance.GeneralAlarm3 = (uint)actInstance.parseGeneralAlarmXValue(val);
                DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actInstance, 80011, 0, 0);
            }
        }
        /// <summary>
        /// Mirrors the alarm value handler for the four alarm hysteresis boxes, converting through
        /// parseGeneralAlarmXHysteresisValue with its own four codes.
        /// </summary>
        void GSArmHys0_TextChanged(object sender, EventArgs e) {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            if (sender == null) return;
            string str = ((TextBox)sender).Text;
            string meas = actInstance.getGeneralMeasurementUnitInShort();
            if (str.EndsWith(meas)) str = str.Substring(0, str.Length - meas.Length).Trim();
            double val = 0;
            if (!double.TryParse(str, out val)) return;
            if (((TextBox)sender).Tag.ToString() == "0") {
                actInstance.GeneralAlarmHysteresis0 = (uint)actInstance.parseGeneralAlarmXHysteresisValue(val);
                DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actInstance, 80012, 0, 0);
            }
            if (((TextBox)sender).Tag.ToString() == "1") {
                actInstance.GeneralAlarmHysteresis1 = (uint)actInstance.parseGeneralAlarmXHysteresisValue(val);
                DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actInstance, 80013, 0, 0);
            }
            if (((TextBox)sender).Tag.ToString() == "2") {
                actInstance.GeneralAlarmHysteresis2 = (uint)actInstance.parseGeneralAlarmXHysteresisValue(val);
                DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actInstance, 80014, 0, 0);
            }
            if (((TextBox)sender).Tag.ToString() == "3") {
                actInstance.GeneralAlarmHysteresis3 = (uint)actInstance.parseGeneralAlarmXHysteresisValue(val);
                DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actInstance, 80015, 0, 0);
            }
        }
        /// <summary>
        /// Each radio button's Tag names one bit of GeneralAlarmType: a Tag "n" sets bit n when
        /// checked, and a Tag "-n" sets it when unchecked, so buttons tagged n and -n agree on bit
        /// n whichever of them is checked.
        /// </summary>
        void GSArmTypH0_CheckedChanged(object sender, EventArgs e) {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            if (sender == null) return;
            RadioButton rb = (RadioButton)sender;
            // The masks keep only the low eight bits other than the edited one; e.g. type 0x05
            // with Tag "1" checked gives (0x05 & 0xFD) | 2 = 0x07, and Tag "-0" checked gives
            // 0x04.
            if (rb.Tag.ToString() == "0") actInstance.GeneralAlarmType = (ushort)((actInstance.GeneralAlarmType & 0xFE) | ((rb.Checked ? 1 : 0)));
            if (rb.Tag.ToString() == "1") actInstance.GeneralAlarmType = (ushort)((actInstance.GeneralAlarmType & 0xFD) | ((rb.Checked ? 2 : 0)));
            if (rb.Tag.ToString() == "2") actInstance.GeneralAlarmType = (ushort)((actInstance.GeneralAlarmType & 0xFB) | ((rb.Checked ? 4 : 0)));
            if (rb.Tag.ToString() == "3") actInstance.GeneralAlarmType = (ushort)((actInstance.GeneralAlarmType & 0xF7) | ((rb.Checked ? 8 : 0)));
            if (rb.Tag.ToString() == "-0") actInstance.GeneralAlarmType = (ushort)((actInstance.GeneralAlarmType & 0xFE) | ((rb.Checked ? 0 : 1)));
            if (rb.Tag.ToString() == "-1") actInstance.GeneralAlarmType = (ushort)((actInstance.GeneralAlarmType & 0xFD) | ((rb.Checked ? 0 : 2)));
            if (rb.Tag.ToString() == "-2") actInstance.GeneralAlarmType = (ushort)((actInstance.GeneralAlarmType & 0xFB) | ((rb.Checked ? 0 : 4)));
            if (rb.Tag.ToString() == "-3") actInstance.GeneralAlarmType = (ushort)((actInstance.GeneralAlarmType & 0xF7) | ((rb.Checked ? 0 : 8)));
            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actInstance, 80007, 0, 0);
        }
        ///////////////////////////////////////////
        private void downloadStatus_Click(object sender, EventArgs e) {
            // The read runs in the wait form with updateInstData passed as the second delegate;
            // uploads pass null there.
            DaemonBackAccessManager.startProcessWaitForm(downloadStatus, updateInstData, actInstance, null, null);
        }
        private void downloadStatus(ProcessingMessage pm) {
            if (gateway == null) return;
            if (pm.isCancel()) return;
            // Reads the instance status from the device by short address and sequence, stored into
            // actInstance as ushort.
            actInstance.Status = (ushort)tpChnl.CtrlInstance.GetInstanceStatus(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence);
        }
        //////////////////////////
        private void downloadParameters1_Click(object sender, EventArgs e) {
            DaemonBackAccessManager.startProcessWaitForm(downloadParameters1, updateInstData, actInstance, null, null);
        }
        private void downloadParameters1(ProcessingMessage pm) {
            if (gateway == null) return;
            if (pm.isCancel()) return;
            // Five settings are read one after another and copied into actInstance: primary group,
            // group 1, group 2, event scheme and priority.
            actInstance.PrimaryGroup = (ushort)tpChnl.CtrlInstance.getInstancePrimaryGroup(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence);
            actInstance.Group1 = (ushort)tpChnl.CtrlInstance.getInstanceGroup1(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence);
            actInstance.Group2 = (ushort)tpChnl.CtrlInstance.getInstanceGroup2(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence);
            actInstance.EventScheme = (ushort)tpChnl.CtrlInstance.getInstanceEventScheme(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence);
            actInstance.Priority = (ushort)tpChnl.CtrlInstance.getInstanceEventPriority(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence);
        }
        void instPrio_TextChanged(object sender, EventArgs e) {
            if (stopHandleEvents) return;
            if (actInstance == null) return;
            if (sender == null) return;
            string str = ((TextBox)sender).Text;
            int val = 0;
            if (!int.TryParse(str, out val)) return;
            // Priority is stored as entered and queued with its own code; the same field is filled
            // by downloadParameters1 and sent by uploadParameters1.
            actInstance.Priority = (ushort)val;
            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actInstance, 10006, 0, 0);
        }
        private void uploadParameters1_Click(object sender, EventArgs e) {
            if (MessageBox.Show(suplTexts["msgK17"], suplTexts["msgK11"], MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            if (MessageBox.Show(suplTexts["msgK18"], suplTexts["msgK11"], MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            DaemonBackAccessManager.startProcessWaitForm(uploadParameters1, null, actInstance, null, null);
        }
        /// <summary>
        /// Writes the five values that downloadParameters1 reads, in the same order, from the
        /// values currently held in actInstance.
        /// </summary>
        private void uploadParameters1(ProcessingMessage pm) {
            if (gateway == null) return;
            if (pm.isCancel()) return;
            tpChnl.CtrlInstance.setInstancePrimaryGroup(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, (int)actInstance.PrimaryGroup);
            tpChnl.CtrlInstance.setInstanceGroup1(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, (int)actInstance.Group1);
            tpChnl.CtrlInstance.setInstanceGroup2(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, (int)actInstance.Group2);
            tpChnl.CtrlInstance.setInstanceEventScheme(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, (int)actInstance.EventScheme);
            tpChnl.CtrlInstance.setInstanceEventPriority(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, (int)actInstance.Priority);
        }
        private void downloadUnknownFilter1_Click(object sender, EventArgs e) {
            DaemonBackAccessManager.startProcessWaitForm(downloadUnknownEventFileter1, updateInstData, actInstance, null, null);
        }
        private void downloadUnknownEventFileter1(ProcessingMessage pm) {
            if (gateway == null) return;
            if (pm.isCancel()) return;
            // Only the low eight bits of the value read are kept, e.g. 0x1A3 becomes 0xA3.
            actInstance.EventFilter = (uint)(tpChnl.CtrlInstance.getInstanceFilter07(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence) & 0xff);
        }
        private void uploadUnknownFilter_Click(object sender, EventArgs e) {
            if (MessageBox.Show(suplTexts["msgK17"], suplTexts["msgK11"], MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            if (MessageBox.Show(suplTexts["msgK18"], suplTexts["msgK11"], MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            DaemonBackAccessManager.startProcessWaitForm(uploadUnknownFilter, null, actInstance, null, null);
        }
        private void uploadUnknownFilter(ProcessingMessage pm) {
            if (gateway == null) return;
            if (pm.isCancel()) return;
            // The full EventFilter is sent through the long setter, not just the eight bits that
            // the download reads back.
            tpChnl.CtrlInstance.setInstanceEventFilterLong(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, actInstance.EventFilter);
        }
        private void downloadButtonTiming_Click(object sender, EventArgs e) {
            DaemonBackAccessManager.startProcessWaitForm(downloadButtonTiming, updateInstData, actInstance, null, null);
        }
        /// <summary>
        /// Reads the six push-button timers one by one into actInstance: double, repeat, short,
        /// minimum double, minimum short and stuck timer.
        /// </summary>
        private void downloadButtonTiming(ProcessingMessage pm) {
            if (gateway == null) return;
            if (pm.isCancel()) return;
            actInstance.PushButtonDoubleTimer = (ushort) tpChnl.CtrlInstance.getPushButtonDoubleTimer(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence);
            actInstance.PushButtonRepeatTimer = (ushort) tpChnl.CtrlInstance.getPushButtonRepeatTimer(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence);
            actInstance.PushButtonShortTimer = (ushort) tpChnl.CtrlInstance.getPushButtonShortTimer(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence);
            actInstance.PushButtonMinDoubleTimer = (ushort) tpChnl.CtrlInstance.getPushButtonMinimumDoubleTimer(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence);
            actInstance.PushButtonMinShortTimer = (ushort) tpChnl.CtrlInstance.getPushButtonMinimumShortTimer(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence);
            actInstance.PushButtonStuckTimer = (ushort) tpChnl.CtrlInstance.getPushButtonStuckTimer(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence);
        }
    }
}
