 /*
  * Displays and edits one DALI input device (a DALI103Inputs) in a Windows Forms user control, and
  * moves its data to and from the gateway's channel. setAccessDevice must be called first: it
  * picks the device's channel by ChannelID and calls updateDALIText, which copies the model into
  * the controls while _stopHandleEvents keeps the change handlers quiet. Edits the user makes
  * change the model, and most of them queue BackendUpdateRoutine with an operation code so the
  * matching command is sent later. Download and upload buttons run worker methods through
  * DaemonBackAccessManager.startProcessWaitForm; the download workers name updateDALIText as the
  * follow-up so the screen is refreshed afterwards.
  */
 using mivanor.agv4.configurator.daliforms.control103.AGAdvInst;
using mivanor.agv4.configurator.daliforms.control103.subform;
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.objs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace mivanor.agv4.configurator.daliforms.control103
{
    public partial class DALI103DeviceBasic : UserControl, LanguagChangable
    {
        /// <summary>
        /// Feature code passed to hasFeature; when the device reports it, the two ignore-feedback
        /// controls and the extra group boxes gbp2_6b and gbp2_6a are shown.
        /// </summary>
        private const ushort FEATURE_IGNORE_SUBSEQUENT_DEVICE_FEEDBACK = 32;

        /// <summary>
        /// Gateway whose DALIQuicks helper performs the bulk loads and uploads; every worker
        /// returns at once while it is null.
        /// </summary>
        private MivanorGateway gateway;
        /// <summary>
        /// Channel at index actDevice.ChannelID in gateway.Channels, or null when that index is out
        /// of range; worker methods send their direct commands through its CtrlInput.
        /// </summary>
        private DALIChannelControl tpChnl;
        /// <summary>
        /// Starts as an empty device with no channel, so it is not null before setAccessDevice
        /// runs.
        /// </summary>
        private DALI103Inputs actDevice = new DALI103Inputs((DALIChannelControl)null);

        /// <summary>
        /// To set the object pointer
        /// </summary>
        /// <param name="daligateway">A pointer to the MivanorGateway object</param>
        /// <param name="acdev">A pointer to DALI103Inputs object that to be displayed</param>
        public void setAccessDevice(MivanorGateway daligateway, DALI103Inputs acdev)
        {
            gateway = daligateway;
            actDevice = acdev;
            // The channel is looked up only when both objects exist and ChannelID lies in
            // 0..Channels.Length-1; in every other case tpChnl is cleared so no channel from an
            // earlier device is kept.
            if (gateway != null && actDevice != null && gateway.Channels != null && actDevice.ChannelID >= 0
                && gateway.Channels.Length > actDevice.ChannelID)
            {
                tpChnl = gateway.Channels[actDevice.ChannelID];
            }
            else
            {
                tpChnl = null;
            }
            
            // The child controls get the device only when the feature is present; updateDALIText
            // passes it to them again on every refresh.
            if (actDevice != null && actDevice.hasFeature(FEATURE_IGNORE_SUBSEQUENT_DEVICE_FEEDBACK))
            {
                ignoreFeedbackCtrla.setAccessDevice(daligateway, acdev);
                ignoreFeedbackCtrlb.setAccessDevice(daligateway, acdev);
            }

            updateDALIText();
        }

        /// <summary>
        /// groupBoxs is the normal layout, and groupBoxs2 is the same five boxes plus the two
        /// ignore-feedback boxes; gboxReoder switches panel1 between them.
        /// </summary>
        private GroupBox[] groupBoxs;
        private GroupBox[] groupBoxs2;
        private GroupBoxReorder gboxReoder;
        /// <summary>
        /// The 32 group check boxes, with index i matching bit i of actDevice.Groups.
        /// </summary>
        private AGCheckBox[] InpGroups;

        public DALI103DeviceBasic()
        {
            InitializeComponent();
            // suplTexts is a field initializer, so it already exists here and its default texts
            // are replaced by translated ones together with the control captions.
            changeLanguageTextAtPost();

            InpGroups = new AGCheckBox[]{
                dlGP0, dlGP1, dlGP2, dlGP3, dlGP4,  dlGP5,  dlGP6,  dlGP7,  dlGP8,  dlGP9,  dlGP10, dlGP11,
                dlGP12, dlGP13,dlGP14,dlGP15,dlGP16,dlGP17,dlGP18,dlGP19,
                dlGP20, dlGP21, dlGP22  , dlGP23, dlGP24, dlGP25  , dlGP26, dlGP27, dlGP28,  dlGP29, dlGP30, dlGP31
            };

            for (int i = 0; i < InpGroups.Length; i++)
            {
                // All group boxes share one handler, which finds the group number from each box's
                // Tag.
                InpGroups[i].CheckedChanged += groups_CheckedChanged;
            }

            groupBoxs = new GroupBox[] { gbp2_1, gbp2_2, gbp2_3, gbp2_4, gbp2_5 };
            groupBoxs2 = new GroupBox[] {gbp2_1, gbp2_2, gbp2_3, gbp2_4, gbp2_5,gbp2_6b, gbp2_6a};
            gboxReoder = new GroupBoxReorder(new GroupBox[] {}, panel1, this.components, devChnl, 1);

            // Shows the normal layout until a device with the ignore-feedback feature is loaded.
            gboxReoder.changeGroupBox(groupBoxs);            
        }

        /// <summary>
        /// To update the displayed data
        /// </summary>
        public void updateDALIText()
        {
            // Setting Checked or Text below raises the change handlers; with this flag set they
            // return at once, so a refresh never queues writes back to the device. The finally
            // block clears it again on the early return and on exceptions.
            _stopHandleEvents = true;
            try
            {
                if (actDevice == null)
                {
                    // With no device, every group box is taken off the panel; this return comes
                    // before SuspendLayout, so no ResumeLayout is needed.
                    gboxReoder.changeGroupBox(new GroupBox[] { });
                    return;
                }

                SuspendLayout();

                DALI103Inputs inp = actDevice;
                if (inp.ShortAddress.Type == DALIAddress.ADDRESS_TYPE.MIVANOR_DALI_BROADCAST)
                {
                    // The channel number becomes a letter starting at 'A' (ASCII 0x41), so channel
                    // 2 with short address 5 shows "C.5"; a broadcast address has no number and
                    // shows "C.?".
                    devChnl.Text = (((char)(0x41 + inp.ChannelID))).ToString() + ".?";
                }
                else
                {
                    devChnl.Text = (((char)(0x41 + inp.ChannelID))).ToString() + "." + inp.ShortAddress.Address;
                }

                devVersion.Text = inp.Version;
                DevOpMode.Text = inp.OperationMode.ToString();
                devName.Text = inp.DisplayName;
                devNoInst.Text = inp.Instances.Count.ToString();

                dCapApp.Checked = inp.Capability.HasApplicationController;
                dCapInput.Checked = inp.Capability.HasInputUnits;
                dCapAlwayson.Checked = inp.Capability.ApplicationControllerAlwaysOn;
                dCapPwrNotice.Checked = inp.PowerNotificationOn;

                dlsAppError.Checked = inp.Status.ApplicationControlError;
                dlsAppOn.Checked = inp.Status.ApplicationActive;
                dlsDevError.Checked = inp.Status.InputDeviceError;
                dlsNoAddr.Checked = inp.Status.NoShortAddr;
                dlsQuiescent.Checked = inp.Status.QuiescentModeOn;
                dlsRepowered.Checked = inp.Status.PowerCycleSeen;
                dlsResetting.Checked = inp.Status.Resetting;
                dlSTDuplicated.Checked = inp.Status.ReplyCorrupted;
                dlSTNoDevice.Checked = inp.Status.NoReply;
                // The box is ticked when any nonzero FM105Version has been read, for example by
                // downloadStatus.
                dlsSup105.Checked = inp.FM105Version > 0;

                // The loop is bounded by the model's array, so it relies on Groups having no more
                // than the 32 entries of InpGroups.
                for (int i = 0; i < inp.Groups.Length; i++)
                {
                    InpGroups[i].Checked = inp.Groups[i];
                }

                devFea.Items.Clear();

                // Each list row shows the feature's display name, with its numeric code as the
                // second column.
                for (int i = 0; i < actDevice.Features.Length; i++)
                {
                    devFea.Items.Add(DALITypeTexts.getFeatureDisplayName(actDevice.Features[i]))
                        .SubItems.Add(actDevice.Features[i].ToString());
                }

                // Chooses the layout by the feature on every refresh and reloads both
                // ignore-feedback controls so they show the current device.
                if (actDevice.hasFeature(FEATURE_IGNORE_SUBSEQUENT_DEVICE_FEEDBACK))
                {
                    gboxReoder.changeGroupBox(groupBoxs2);
                    ignoreFeedbackCtrla.setAccessDevice(gateway, actDevice);
                    ignoreFeedbackCtrla.updateFeedbackDisplayData();
                    ignoreFeedbackCtrlb.setAccessDevice(gateway, actDevice);
                    ignoreFeedbackCtrlb.updateFeedbackDisplayData();
                }
                else
                {
                    gboxReoder.changeGroupBox(groupBoxs);
                }

                ResumeLayout();
            }
            finally
            {
                _stopHandleEvents = false;
            }
        }

        private bool _stopHandleEvents = false;

        private void devName_TextChanged(object sender, EventArgs e)
        {
            // Renaming changes only the model and notifies listeners; no command is queued for the
            // device.
            if (_stopHandleEvents) return;
            if (actDevice == null) return;

            actDevice.DisplayName = devName.Text;
            NotifierManager.notifyAttributeChanges(this, actDevice,
                NotifierManager.EVENT_P1_DALI_INPUT_CHANGED,
                NotifierManager.EVENT_P2_DALI_INPUT_NAME_CHANGED, 0);
        }

        /// <summary>
        /// Download all the attributes and statuses of this DALI device from DALI controller
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // loadAllData does the reading and updateDALIText is given as the follow-up, so the
            // screen shows the freshly read values.
            DaemonBackAccessManager.startProcessWaitForm(loadAllData, updateDALIText, actDevice);
        }

        /// <summary>
        /// Default message texts keyed by id; changeLanguageTextAtPost replaces the values under
        /// FORM_NAME. The %1%, %2% and %3% placeholders in msgK09 and msgK10 are passed unchanged
        /// to the instance and bank loaders.
        /// </summary>
        private Dictionary<string, string> suplTexts = new Dictionary<string, string>()
        {
            {"msgK01", "Are you sure to upload this controller's attributes? Select Yes to continue." },
            { "msgK02", "Upload attributes" },
            {"msgK03", "Are you sure to upload this controller's attributes and instances? Select Yes to continue."},
            {"msgK04", "Upload attributes and instances"},
            {"msgK05", "Are you sure to upload this controller's all parameters? Select Yes to continue."},
            {"msgK06", "Upload all parameters"},
            {"msgK09", "Read Input Device #%1%, Instance: #%2%/%3%" } ,
            {"msgK10", "Input Device #%1%, Load Banks: #%2%/%3%" }
        };

        /// <summary>
        /// Upload the attributes of this DALI device to DALI controller
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // Nothing is sent unless the user answers Yes.
            if (MessageBox.Show(suplTexts["msgK01"], suplTexts["msgK02"],
                MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            DaemonBackAccessManager.startProcessWaitForm(uploadMostData, null, actDevice);
        }

        private void dCapPwrNotice_CheckedChanged(object sender, EventArgs e)
        {
            if (_stopHandleEvents) return;
            if (actDevice == null) return;

            actDevice.PowerNotificationOn = ((CheckBox)sender).Checked;
            // The last argument is the operation code that BackendUpdateRoutine receives as p2;
            // this one sends the enable or disable of power-cycle notification.
            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actDevice,
                BACKEND_UPDATE_PWR_NOTICE_ONOFF);
        }

        private void button12_Click(object sender, EventArgs e)
        {
            DaemonBackAccessManager.startProcessWaitForm(loadData, updateDALIText, actDevice);
        }

        /// <summary>
        /// Runs the same steps as loadData: a DALIQuicks read of the device's main data, then the
        /// two notifications raised on the UI thread.
        /// </summary>
        public void loadPartialData(ProcessingMessage pm)
        {
            if (gateway == null )
            {
                return;
            }

            // Clears the CancelReading flag shared on gateway.DALIQuicks before the read; every
            // worker here clears it before its DALIQuicks calls.
            gateway.DALIQuicks.CancelReading = false;

            // pm.Cancel.Value is passed by reference so the loader can both see and set
            // cancellation for this run.
            gateway.DALIQuicks.loadDALI103MostData(tpChnl, actDevice, ref pm.Cancel.Value);

            // Invoke runs the notifications on the control's UI thread; they are sent once with 0
            // and once with the device's short address.
            this.Invoke(new Action(() =>
            {
                NotifierManager.notifyAttributeChanges(this, actDevice,
                                NotifierManager.EVENT_P1_DALI_INPUT_CHANGED,
                                NotifierManager.EVENT_P2_DALI_INPUT_ONE_STATUS_CHANGED, 0);
                NotifierManager.notifyAttributeChanges(this, actDevice, NotifierManager.EVENT_P1_DALI_INPUT_CHANGED,
                    NotifierManager.EVENT_P2_DALI_INPUT_ONE_STATUS_CHANGED,
                    actDevice.ShortAddress.Address);
            }));
        }

        public void loadData(ProcessingMessage pm)
        {
            if (gateway == null)
            {
                return;
            }

            gateway.DALIQuicks.CancelReading = false;

            gateway.DALIQuicks.loadDALI103MostData(tpChnl, actDevice, ref pm.Cancel.Value);

            this.Invoke(new Action(() =>
            {
                NotifierManager.notifyAttributeChanges(this, actDevice,
                                NotifierManager.EVENT_P1_DALI_INPUT_CHANGED,
                                NotifierManager.EVENT_P2_DALI_INPUT_ONE_STATUS_CHANGED, 0);
                NotifierManager.notifyAttributeChanges(this, actDevice, NotifierManager.EVENT_P1_DALI_INPUT_CHANGED,
                    NotifierManager.EVENT_P2_DALI_INPUT_ONE_STATUS_CHANGED,
                    actDevice.ShortAddress.Address);
            }));
        }

        private void dlsAppMode_CheckedChanged(object sender, EventArgs e)
        {
            if (_stopHandleEvents) return;
            if (actDevice == null) return;

            // Changes the model first; the queued BACKEND_UPDATE_APPOPS request later reads
            // ApplicationActive to pick enable or disable.
            actDevice.Status.ApplicationActive = ((CheckBox)sender).Checked;
            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actDevice,
                BACKEND_UPDATE_APPOPS);
        }

        private void dlsQuiescent_CheckedChanged(object sender, EventArgs e)
        {
            if (_stopHandleEvents) return;
            if (actDevice == null) return;

            actDevice.Status.QuiescentModeOn = ((CheckBox)sender).Checked;
            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actDevice,
                BACKEND_UPDATE_QUIESCENT_ONOFF);
        }

        private void DevOpMode_TextChanged(object sender, EventArgs e)
        {
            if (_stopHandleEvents) return;
            if (actDevice == null) return;

            // When the text does not parse, TryParse stores 0 in OperationMode, and that value is
            // what BACKEND_UPDATE_OPS later sends.
            short.TryParse(((TextBox)sender).Text, out actDevice.OperationMode);
            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actDevice, BACKEND_UPDATE_OPS);
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Suppresses dlsQuiescent_CheckedChanged while the box is ticked here, so the mode is
            // sent only once, through muteOnOff, rather than also being queued.
            _stopHandleEvents = true;
            actDevice.Status.QuiescentModeOn = true;
            dlsQuiescent.Checked = actDevice.Status.QuiescentModeOn;
            DaemonBackAccessManager.startProcessWaitForm(muteOnOff, null, actDevice);
            _stopHandleEvents = false;
        }

        public void muteOnOff(ProcessingMessage pm)
        {
            if (gateway == null)
            {
                return;
            }

            gateway.DALIQuicks.CancelReading = false;

            // Sends the command chosen by the model flag that the calling button set just before,
            // using the control's tpChnl.
            if (actDevice.Status.QuiescentModeOn)
            {
                tpChnl.CtrlInput.startQuiescent(actDevice.ShortAddress);
            }
            else
            {
                tpChnl.CtrlInput.stopQuiescent(actDevice.ShortAddress);
            }
        }

        private void button4_Click(object sender, EventArgs e)
        {
            _stopHandleEvents = true;
            // Same as button3_Click, but turns quiescent mode off.
            actDevice.Status.QuiescentModeOn = false;
            dlsQuiescent.Checked = actDevice.Status.QuiescentModeOn;
            DaemonBackAccessManager.startProcessWaitForm(muteOnOff, null, actDevice);

            _stopHandleEvents = false;
        }

        private void button5_Click(object sender, EventArgs e)
        {
            _stopHandleEvents = true;
            // Suppresses dlsAppMode_CheckedChanged so the change goes out only once, through
            // appOnOff.
            actDevice.Status.ApplicationActive = true;
            dlsAppOn.Checked = actDevice.Status.ApplicationActive;
            DaemonBackAccessManager.startProcessWaitForm(appOnOff, null, actDevice);
            _stopHandleEvents = false;
        }

        public void appOnOff(ProcessingMessage pm)
        {
            if (gateway == null)
            {
                return;
            }

            gateway.DALIQuicks.CancelReading = false;

            // Chooses enable or disable from the ApplicationActive flag that button5_Click or
            // button6_Click set.
            if (actDevice.Status.ApplicationActive)
            {
                tpChnl.CtrlInput.enableAppController(actDevice.ShortAddress);
            }
            else
            {
                tpChnl.CtrlInput.disableAppController(actDevice.ShortAddress);
            }
        }

        private void button6_Click(object sender, EventArgs e)
        {
            _stopHandleEvents = true;
            actDevice.Status.ApplicationActive = false;
            dlsAppOn.Checked = actDevice.Status.ApplicationActive;
            DaemonBackAccessManager.startProcessWaitForm(appOnOff, null, actDevice);
            _stopHandleEvents = false;
        }

        private void groups_CheckedChanged(object sender, EventArgs e)
        {
            if (_stopHandleEvents) return;
            if (actDevice == null) return;

            int idx = 0;
            // Each group box's Tag holds its group number as text; a box whose Tag does not parse
            // is ignored.
            if (!int.TryParse(((Control)sender).Tag.ToString(), out idx))
            {
                return;
            }

            // Indexes outside Groups are ignored; a valid one queues code 101 plus the index, so
            // group 5 gives 106.
            if (idx >= 0 && idx < actDevice.Groups.Length)
            {
                actDevice.Groups[idx] = ((CheckBox)sender).Checked;
                DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actDevice,
                   BACKEND_UPDATE_GROUP_BIT_MODIFIED + idx);
            }
        }

        /// <summary>
        /// Operation codes for BackendUpdateRoutine. Values 101 to 132 each stand for one group
        /// bit, 101 plus the group number, and are checked after the fixed codes.
        /// </summary>
        private const int BACKEND_UPDATE_PWR_NOTICE_ONOFF = 1;
        private const int BACKEND_UPDATE_QUIESCENT_ONOFF = 2;
        private const int BACKEND_UPDATE_APPOPS = 3;
        private const int BACKEND_UPDATE_OPS = 4;
        private const int BACKEND_UPDATE_MOST_GROUPS = 100;
        private const int BACKEND_UPDATE_GROUP_BIT_MODIFIED = 101;

        /// <summary>
        /// Static so queued work needs only the device object: it takes the channel from
        /// inp.OwnerChannel instead of this control's tpChnl. A null argument, an object that is
        /// not DALI103Inputs, a device without an owner channel, or an unknown code all do nothing.
        /// </summary>
        public static void BackendUpdateRoutine(object p1, int p2 = 0, int p3 = 0, int p4 = 0)
        {
            if (p1 == null)
            {
                return;
            }

            if (!(p1 is DALI103Inputs))
            {
                return;
            }

            DALI103Inputs inp = (DALI103Inputs)p1;
            DALIChannelControl chl = inp.OwnerChannel;
            if (chl == null) return;

            DALIAddress daddr = inp.ShortAddress;
            if (p2 == BACKEND_UPDATE_PWR_NOTICE_ONOFF)
            {
                // The command sent follows the model's value as it is when the queued call runs,
                // not as it was when queued.
                if (inp.PowerNotificationOn)
                {
                    chl.CtrlInput.enablePowerCycleNotifier(daddr);
                }
                else
                {
                    chl.CtrlInput.disablePowerCycleNotifier(daddr);
                }
            }
            else if (p2 == BACKEND_UPDATE_QUIESCENT_ONOFF)
            {
                if (inp.Status.QuiescentModeOn)
                {
                    chl.CtrlInput.startQuiescent(daddr);
                }
                else
                {
                    chl.CtrlInput.stopQuiescent(daddr);
                }
            }
            else if (p2 == BACKEND_UPDATE_APPOPS)
            {
                if (inp.Status.ApplicationActive)
                {
                    chl.CtrlInput.enableAppController(daddr);
                }
                else
                {
                    chl.CtrlInput.disableAppController(daddr);
                }
            }
            else if (p2 == BACKEND_UPDATE_OPS)
            {
                chl.CtrlInput.setDeviceOperationMode(daddr, inp.OperationMode);
            }
            else if (p2 == BACKEND_UPDATE_MOST_GROUPS)
            {
                // Writes the whole Groups array in one call, unlike the single-bit codes below.
                chl.CtrlInput.setGroups(daddr, inp.Groups);
            }
            else if (p2 >= BACKEND_UPDATE_GROUP_BIT_MODIFIED && p2 <= BACKEND_UPDATE_GROUP_BIT_MODIFIED + 31)
            {
                bool inGroup = inp.Groups[(p2 - BACKEND_UPDATE_GROUP_BIT_MODIFIED)];
                int groupMask = (1 << (p2 - BACKEND_UPDATE_GROUP_BIT_MODIFIED));

                // Only the one changed bit is added or removed, so other group memberships on the
                // device are left as they are.
                if (inGroup)
                {
                    chl.CtrlInput.addToGroups(daddr, groupMask);
                }
                else
                {
                    chl.CtrlInput.removeFromGroups(daddr, groupMask);
                }
            }
        }

        /// <summary>
        /// Download all the attributes and statuses of this DALI device from DALI controller
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            DaemonBackAccessManager.startProcessWaitForm(loadAllData, updateDALIText, actDevice);
        }

        /// <summary>
        /// Reads in three stages, main data, then instances, then all banks, and each stage runs
        /// only when the one before was not cancelled.
        /// </summary>
        public void loadAllData(ProcessingMessage pm)
        {
            if (gateway == null)
            {
                return;
            }

            gateway.DALIQuicks.CancelReading = false;

            gateway.DALIQuicks.loadDALI103MostData(tpChnl, actDevice, ref pm.Cancel.Value);
            if (!pm.Cancel.Value)
            {
                gateway.DALIQuicks.loadDALI103Instances(tpChnl, actDevice, pm, ref pm.Cancel.Value, suplTexts["msgK09"]);
            }
            if (!pm.Cancel.Value)
            {
                // The bank loader is a static DALIQuickAccess call and is not preceded by clearing
                // CancelReading.
                DALIQuickAccess.loadAllDALI103Banks(tpChnl, actDevice, pm, ref pm.Cancel.Value, suplTexts["msgK10"]);
            }

            // The notifications are raised even after a cancel, so listeners see whatever was read
            // up to that point.
            this.Invoke(new Action(() =>
            {
                NotifierManager.notifyAttributeChanges(this, actDevice,
                                NotifierManager.EVENT_P1_DALI_INPUT_CHANGED,
                                NotifierManager.EVENT_P2_DALI_INPUT_MULTIDATA_CHANGED, 0); 
                NotifierManager.notifyAttributeChanges(this, actDevice, NotifierManager.EVENT_P1_DALI_INPUT_CHANGED,
                    NotifierManager.EVENT_P2_DALI_INPUT_MULTIDATA_CHANGED,
                    actDevice.ShortAddress.Address);
            }));
        }


        public void uploadMostData(ProcessingMessage pm)
        {
            if (gateway == null)
            {
                return;
            }

            if (actDevice == null)
            {
                return;
            }

            DALIAddress dam = actDevice.ShortAddress;

            // When the model has quiescent mode on, the device is put into it before the
            // parameters are written.
            if (actDevice.Status.QuiescentModeOn)
            {
                tpChnl.CtrlInput.startQuiescent(dam);
            }

            gateway.DALIQuicks.CancelReading = false;
            gateway.DALIQuicks.uploadDALI103Device(tpChnl, actDevice, ref pm.Cancel.Value);
        }
        /// <summary>
        /// Upload the attributes of this DALI device to DALI controller
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(suplTexts["msgK03"], suplTexts["msgK04"],
                    MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            DaemonBackAccessManager.startProcessWaitForm(uploadAllData, null, actDevice);
        }

        public void uploadAllData(ProcessingMessage pm)
        {
            if (gateway == null)
            {
                return;
            }

            if (actDevice == null)
            {
                return;
            }

            DALIAddress dam = actDevice.ShortAddress;

            if (actDevice.Status.QuiescentModeOn)
            {
                tpChnl.CtrlInput.startQuiescent(dam);
            }

            gateway.DALIQuicks.CancelReading = false;
            gateway.DALIQuicks.uploadDALI103Device(tpChnl, actDevice, ref pm.Cancel.Value);

            // The device itself is uploaded first; each instance follows in list order with
            // CancelReading cleared before it, and a cancel stops the rest.
            if (pm.Cancel.Value) return;

            for (int i = 0; i < actDevice.Instances.Count; i++)
            {
                gateway.DALIQuicks.CancelReading = false;
                gateway.DALIQuicks.uploadDALI103Instance(tpChnl, actDevice.Instances[i], ref pm.Cancel.Value);

                if (pm.Cancel.Value) return;
            }
        }

        /// <summary>
        /// Download all the attributes and statuses of all instances and this DALI device from DALI controller
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            // Reads main data and instances but not banks, then refreshes through updateDALIText.
            DaemonBackAccessManager.startProcessWaitForm(loadInstanceData, updateDALIText, actDevice);
        }

        public void loadInstanceData(ProcessingMessage pm)
        {
            if (gateway == null)
            {
                return;
            }

            gateway.DALIQuicks.CancelReading = false;
            gateway.DALIQuicks.loadDALI103MostData(tpChnl, actDevice, ref pm.Cancel.Value);

            if (!pm.Cancel.Value)
            {
                gateway.DALIQuicks.loadDALI103Instances(tpChnl, actDevice, pm, ref pm.Cancel.Value, suplTexts["msgK09"]);
            }

            this.Invoke(new Action(() =>
            {
                NotifierManager.notifyAttributeChanges(this, actDevice,
                                NotifierManager.EVENT_P1_DALI_INPUT_CHANGED,
                                NotifierManager.EVENT_P2_DALI_INPUT_ONE_STATUS_CHANGED, 0);
                NotifierManager.notifyAttributeChanges(this, actDevice, NotifierManager.EVENT_P1_DALI_INPUT_CHANGED,
                    NotifierManager.EVENT_P2_DALI_INPUT_ONE_STATUS_CHANGED,
                    actDevice.ShortAddress.Address);
            }));
        }

        /// <summary>
        /// Upload the attributes of this DALI device to DALI controller
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            if (MessageBox.Show(suplTexts["msgK05"], suplTexts["msgK06"],
                MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            DaemonBackAccessManager.startProcessWaitForm(uploadAllAdvanceData, null, actDevice);
        }

        /// <summary>
        /// Unlike uploadAllData, no quiescent command is sent first; after each plain instance
        /// upload, an instance whose advanced control implements ControlInstanceFullUploader also
        /// gets its full advanced parameters written.
        /// </summary>
        public void uploadAllAdvanceData(ProcessingMessage pm)
        {
            if (gateway == null)
            {
                return;
            }

            if (actDevice == null)
            {
                return;
            }

            gateway.DALIQuicks.CancelReading = false;

            // Ignore handling to keep the original mute status to prevent from unused CEnD feedback.
            gateway.DALIQuicks.uploadDALI103Device(tpChnl, actDevice, ref pm.Cancel.Value);

            if (pm.Cancel.Value) return;

            for (int i = 0; i < actDevice.Instances.Count; i++)
            {
                gateway.DALIQuicks.CancelReading = false;
                gateway.DALIQuicks.uploadDALI103Instance(tpChnl, actDevice.Instances[i], ref pm.Cancel.Value);

                if (pm.Cancel.Value) return;

                // The index i is passed along so the uploader can find the same instance in
                // actDevice.
                UserControl ucx = ControlInstanceParser.getInstanceAdvAppController(gateway, actDevice.Instances[i]);
                if (ucx != null && ucx is ControlInstanceFullUploader)
                {
                    ((ControlInstanceFullUploader)ucx).doUploadInstanceAdvance(actDevice, i, false, pm);
                }

                // Checked again because the advanced upload takes pm and can set its cancel flag.
                if (pm.Cancel.Value) return;
            }
        }

        private void uploadGroupsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Queues a write of all groups directly, without the confirmation that
            // uploadGroups_Click asks for.
            DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actDevice, BACKEND_UPDATE_MOST_GROUPS);
        }

        private const string FORM_NAME = "DALI103BASIC";

        public void changeLanguageTextAtPost()
        {
            // FORM_NAME is the key for both the control captions and the message texts.
            ToolDisplayLanguage.roundDisplayTextByName(this, FORM_NAME);
            ToolDisplayLanguage.roundDisplayTextOfSets(suplTexts, FORM_NAME);
        }

        private void downloadGroups_Click(object sender, EventArgs e)
        {
            // The groups read from the device are copied into the model, and updateDALIText then
            // shows them in the 32 boxes.
            DaemonBackAccessManager.startProcessWaitForm(downloadGroups, updateDALIText, actDevice);
        }

        private void downloadGroups(ProcessingMessage pm)
        {
            if (gateway == null)
            {
                return;
            }

            // A single query follows, so cancellation is checked only once, before it starts.
            if (pm.isCancel()) return;

            actDevice.copyGroups(tpChnl.CtrlInput.getDeviceGroups(actDevice.ShortAddress));
        }

        private void uploadGroups_Click(object sender, EventArgs e)
        {
            // Asks with the same msgK01 and msgK02 texts used for the attribute upload.
            if (MessageBox.Show(suplTexts["msgK01"], suplTexts["msgK02"],
               MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            DaemonBackAccessManager.startProcessWaitForm(uploadAllGroups, null, actDevice);
        }

        public void uploadAllGroups(ProcessingMessage pm)
        {
            if (gateway == null)
            {
                return;
            }

            if (actDevice == null)
            {
                return;
            }

            // Sends the whole Groups array through tpChnl in one call.
            tpChnl.CtrlInput.setGroups(actDevice.ShortAddress, actDevice.Groups);
        }

        private void label2_Click(object sender, EventArgs e)
        {
            // Reads status and firmware version, then redraws the status boxes through
            // updateDALIText.
            DaemonBackAccessManager.startProcessWaitForm(downloadStatus, updateDALIText, actDevice);
        }

        private void downloadStatus(ProcessingMessage pm)
        {
            if (gateway == null)
            {
                return;
            }

            if (pm.isCancel()) return;

            // Replaces the whole Status object with the one read from the device, not just some of
            // its fields.
            actDevice.Status = tpChnl.CtrlInput.getDeviceStatus(actDevice.ShortAddress);
            // The result fills FM105Version, which updateDALIText shows as the dlsSup105 box
            // (ticked when greater than 0).
            actDevice.FM105Version =
            tpChnl.CtrlFirmwareUpdate.QueryFirmwareUpdateVersion(actDevice.ShortAddress.toCommandShortAddress() | 0x0001);
        }

        private void label1_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(suplTexts["msgK01"], suplTexts["msgK02"],
            MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            DaemonBackAccessManager.startProcessWaitForm(uploadStatus, null, actDevice);
        }

        public void uploadStatus(ProcessingMessage pm)
        {
            if (gateway == null)
            {
                return;
            }

            if (actDevice == null)
            {
                return;
            }


            // Writes the application controller state first, then quiescent mode.
            if (actDevice.Status.ApplicationActive)
            {
                tpChnl.CtrlInput.enableAppController(actDevice.ShortAddress);
            }
            else
            {
                tpChnl.CtrlInput.disableAppController(actDevice.ShortAddress);
            }

            // The global CommonAttributes.DALI_MuteAllDevices setting forces quiescent mode on
            // even when this device's own flag is off.
            if (CommonAttributes.DALI_MuteAllDevices || actDevice.Status.QuiescentModeOn)
            {
                tpChnl.CtrlInput.startQuiescent(actDevice.ShortAddress);
            }
            else
            {
                tpChnl.CtrlInput.stopQuiescent(actDevice.ShortAddress);
            }
        }
    }
}
