/*
 * Shows and edits the emergency-lighting data of one DALI gear, talking to it through its
 * channel's CtrlEmergency object. changeWorkingObject binds gateway, device and channel, and
 * updateDALIText copies the device's cached DT1Emergency values into the check boxes and text
 * boxes. The Download and Reset Timer buttons run a reader on DaemonBackAccessManager's wait form
 * and then refresh the display. Upload writes the cached settings, and the command buttons send a
 * single command without refreshing. Editable boxes parse input into the cache and queue
 * BackendUpdateRoutine with a case number naming the setting to write, while stopHandleEvents
 * mutes those handlers during a refresh.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using mivanor.agv4.dali;
using mivanor.agv4.dali.objs;
using mivanor.agv4.configurator.util;

namespace mivanor.agv4.configurator.daliforms.gear102
{
    public partial class DALI202Emergency : UserControl, LanguagChangable
    {
        /// <summary>
        /// Null until changeWorkingObject; every routine that talks to the device returns early
        /// while it is null, so pressing buttons before binding does nothing.
        /// </summary>
        private MivanorGateway gateway = null;
        /// <summary>
        /// Channel taken from the gateway by the device's ChannelID; BackendUpdateRoutine checks it
        /// for null separately from gateway.
        /// </summary>
        private DALIChannelControl tpChnl = null;

        /// <summary>
        /// The eight group boxes in gbp2_1..gbp2_8 order, passed to GroupBoxReorder in the
        /// constructor and again on every changeWorkingObject.
        /// </summary>
        private GroupBox[] groupBoxs = null;

        GroupBoxReorder gboxReoder = null;
        /// <summary>
        /// True only while updateDALIText writes Text properties, so the TextChanged handlers
        /// ignore those programmatic changes instead of treating them as edits and queueing writes
        /// back to the device.
        /// </summary>
        private bool stopHandleEvents = false;
        /// <summary>
        /// Starts as a DALI102Gear built with null rather than null itself, so the actDevice null
        /// checks pass before binding; the gateway checks are what keep device calls from running
        /// then.
        /// </summary>
        DALI102Gear actDevice = new DALI102Gear(null);

        public DALI202Emergency()
        {
            // Must run first: the language pass and the groupBoxs array below both use the
            // controls it creates.
            InitializeComponent();

            changeLanguageTextAtPost();
            groupBoxs = new GroupBox[] { gbp2_1, gbp2_2, gbp2_3, gbp2_4, gbp2_5, gbp2_6, gbp2_7, gbp2_8 };
            gboxReoder = new GroupBoxReorder(groupBoxs, dt1EmgLv, components, dt1ST0, 2);
        }

        /// <summary>
        /// Requires a non-null gateway whose Channels can be indexed by the device's ChannelID. It
        /// reads nothing from the device, so the display shows whatever the device object already
        /// caches until Download is pressed.
        /// </summary>
        public void changeWorkingObject(MivanorGateway daligateway, DALI102Gear acdev)
        {
            gateway = daligateway;
            actDevice = acdev;
            tpChnl = daligateway.Channels[(int)actDevice.ChannelID];

            gboxReoder.changeGroupBox(groupBoxs);

            updateDALIText();
        }

        /// <summary>
        /// Pushes every cached DT1Emergency value into the controls in one pass, applying unit
        /// scaling to several of them.
        /// </summary>
        public void updateDALIText()
        {
            // Set before the try so the finally clears it on every exit path, including the early
            // return and any exception.
            stopHandleEvents = true;
            try
            {
                if (actDevice == null) return;

                //=====================================================================
                dt1ST0.Checked = actDevice.DT1Emergency.Status.InhibitMode;
                dt1ST1.Checked = actDevice.DT1Emergency.Status.FunctionTestPassed;
                dt1ST2.Checked = actDevice.DT1Emergency.Status.DurationTestPassed;
                dt1ST3.Checked = actDevice.DT1Emergency.Status.BatteryFullyCharged;
                dt1ST4.Checked = actDevice.DT1Emergency.Status.FunctionTestPending;
                dt1ST5.Checked = actDevice.DT1Emergency.Status.DurationTestPending;
                dt1ST6.Checked = actDevice.DT1Emergency.Status.IdentificationActive;
                dt1ST7.Checked = actDevice.DT1Emergency.Status.PhysicalSelected;
                //=====================================================================
                dt1FT0.Checked = actDevice.DT1Emergency.Features.IntegralEmergencyGear;
                dt1FT1.Checked = actDevice.DT1Emergency.Features.MaintainedControlGear;
                dt1FT2.Checked = actDevice.DT1Emergency.Features.SwitchedMaintainedGear;
                dt1FT3.Checked = actDevice.DT1Emergency.Features.AutoTestCapability;
                dt1FT4.Checked = actDevice.DT1Emergency.Features.AdjustableEmergencyLevel;
                dt1FT5.Checked = actDevice.DT1Emergency.Features.HardwiredInhibitSupported;
                dt1FT6.Checked = actDevice.DT1Emergency.Features.PhysicalSelectionSupported;
                dt1FT7.Checked = actDevice.DT1Emergency.Features.RelightInRestSupported;
                //=====================================================================
                dt1ERR0.Checked = actDevice.DT1Emergency.FailureStatus.CircuitFailure;
                dt1ERR1.Checked = actDevice.DT1Emergency.FailureStatus.BatteryDurationFailure;
                dt1ERR2.Checked = actDevice.DT1Emergency.FailureStatus.BatteryFailure;
                dt1ERR3.Checked = actDevice.DT1Emergency.FailureStatus.EmergencyLampFailure;
                dt1ERR4.Checked = actDevice.DT1Emergency.FailureStatus.FunctionTestMaxExceeded;
                dt1ERR5.Checked = actDevice.DT1Emergency.FailureStatus.DurationTestMaxExceeded;
                dt1ERR6.Checked = actDevice.DT1Emergency.FailureStatus.FunctionTestFailed;
                dt1ERR7.Checked = actDevice.DT1Emergency.FailureStatus.DurationTestFailed;
                //=====================================================================
                dt1MD0.Checked = actDevice.DT1Emergency.EmergencyMode.ResetModeActive;
                dt1MD1.Checked = actDevice.DT1Emergency.EmergencyMode.NormalModeActive;
                dt1MD2.Checked = actDevice.DT1Emergency.EmergencyMode.EmergencyModeActive;
                dt1MD3.Checked = actDevice.DT1Emergency.EmergencyMode.ExtendedEmergencyActive;
                dt1MD4.Checked = actDevice.DT1Emergency.EmergencyMode.FunctionTestInProgress;
                dt1MD5.Checked = actDevice.DT1Emergency.EmergencyMode.DurationTestInProgress;
                dt1MD6.Checked = actDevice.DT1Emergency.EmergencyMode.HardwiredInhibitActive;
                dt1MD7.Checked = actDevice.DT1Emergency.EmergencyMode.HardwiredSwitchOn;

                //=====================================================================
                dt1PlgTime.Text = (((double)(actDevice.DT1Emergency.ProlongTime)) / 2.0).ToString("0.0") + " m";
                // Shown as the raw number, while dt1EmLv_TextChanged converts typed text through
                // getDALIArcLevelByLocalString.
                dt1EmLv.Text = actDevice.DT1Emergency.EmergencyLevel.ToString();
                dt1PhMax.Text = actDevice.DT1Emergency.EmergencyMaxLevel.ToString();
                dt1PhMin.Text = actDevice.DT1Emergency.EmergencyMinLevel.ToString();
                dt1EmTime.Text = actDevice.DT1Emergency.LampEmergencyTime.ToString() + " h";
                // Lamp total time is cached in 4-hour units: a cached 25 shows as "100 h".
                dt1LampTime.Text = ((uint)(actDevice.DT1Emergency.LampTotalOperationTime * 4)).ToString() + " h";
                // Rated duration is cached in 2-minute units: a cached 30 shows as "60 m".
                dt1RtDur.Text = ((uint)(actDevice.DT1Emergency.RatedDuration * 2)).ToString() + " m";
                dt1DurRes.Text = actDevice.DT1Emergency.DurationTestResult.ToString();

                // A charge of 255 or more is shown as unknown; otherwise 0..254 is scaled to a
                // percentage with integer division, so 127 gives 12700/254 = 50 "50%" and 200
                // gives 78 "78%".
                if (actDevice.DT1Emergency.BatteryCharge >= (short)255)
                {
                    dt1BtChar.Text = "Unknown";
                }
                else 
                {
                    dt1BtChar.Text = ((actDevice.DT1Emergency.BatteryCharge * 100)/254).ToString() + "%";
                }
                
                // The next-test times and intervals are shown with default formatting and no unit
                // suffix.
                dt1FuncNext.Text = actDevice.DT1Emergency.NextFunctionTestTime.ToString();
                dt1DurNext.Text = actDevice.DT1Emergency.NextDurationTestTime.ToString();
                dt1FunInter.Text = actDevice.DT1Emergency.FunctionTestInterval.ToString();
                dt1DurInter.Text = actDevice.DT1Emergency.DurationTestInterval.ToString();
            }
            finally { stopHandleEvents = false; }
        }

        public delegate void SimpleHandler();

        /// <summary>
        /// Download button: loadData runs under the wait form and updateDALIText is passed as the
        /// completion handler to refresh the controls.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            DaemonBackAccessManager.startProcessWaitForm(
                new ProcessingMessage.ProcessHandler(loadData),
                new DaemonBackAccessManager.SimpleHandler(updateDALIText), actDevice);
        }

        /// <summary>
        /// Reads every emergency value from the device at its short address into the cache, casting
        /// most results to short. The two test delay times are never read, so they keep whatever
        /// was last typed, and TestExecutionTimeout is cached but not shown by updateDALIText.
        /// </summary>
        public void loadData(ProcessingMessage pm)
        {
            if (gateway == null) return;

            //=====================================================================
            actDevice.DT1Emergency.Status = tpChnl.CtrlEmergency.getEmergencyStatus(actDevice.ShortAddress);
            actDevice.DT1Emergency.EmergencyMode = tpChnl.CtrlEmergency.getEmergencyMode(actDevice.ShortAddress);
            actDevice.DT1Emergency.Features = tpChnl.CtrlEmergency.getFeatures(actDevice.ShortAddress);
            actDevice.DT1Emergency.FailureStatus = tpChnl.CtrlEmergency.getFailureStatus(actDevice.ShortAddress);
            actDevice.DT1Emergency.BatteryCharge = (short)tpChnl.CtrlEmergency.getBatteryCharge(actDevice.ShortAddress);
            actDevice.DT1Emergency.DurationTestResult = (short)tpChnl.CtrlEmergency.getDurationTestResult(actDevice.ShortAddress);
            actDevice.DT1Emergency.LampEmergencyTime = (short)tpChnl.CtrlEmergency.getLampEmergencyTime(actDevice.ShortAddress);
            actDevice.DT1Emergency.LampTotalOperationTime = (short)tpChnl.CtrlEmergency.getLampTotalOperationTime(actDevice.ShortAddress);
            actDevice.DT1Emergency.EmergencyLevel = (short)tpChnl.CtrlEmergency.getEmergencyLevel(actDevice.ShortAddress);
            actDevice.DT1Emergency.EmergencyMinLevel = (short)tpChnl.CtrlEmergency.getEmergencyMinLevel(actDevice.ShortAddress);
            actDevice.DT1Emergency.EmergencyMaxLevel = (short)tpChnl.CtrlEmergency.getEmergencyMaxLevel(actDevice.ShortAddress);
            actDevice.DT1Emergency.RatedDuration = (short)tpChnl.CtrlEmergency.getRatedDuration(actDevice.ShortAddress);
            actDevice.DT1Emergency.NextDurationTestTime = tpChnl.CtrlEmergency.getNextDurationTestTime(actDevice.ShortAddress);
            actDevice.DT1Emergency.NextFunctionTestTime = tpChnl.CtrlEmergency.getNextFunctionTestTime(actDevice.ShortAddress);
            actDevice.DT1Emergency.FunctionTestInterval = (short)tpChnl.CtrlEmergency.getFunctionTestInterval(actDevice.ShortAddress);
            actDevice.DT1Emergency.DurationTestInterval = (short)tpChnl.CtrlEmergency.getDurationTestInterval(actDevice.ShortAddress);
            actDevice.DT1Emergency.ProlongTime = (short)tpChnl.CtrlEmergency.getProlongTime(actDevice.ShortAddress);
            actDevice.DT1Emergency.TestExecutionTimeout = (short)tpChnl.CtrlEmergency.getTestExecutionTimeout(actDevice.ShortAddress);
            //=====================================================================
        }

        /// <summary>
        /// Keys are looked up by button4_Click; changeLanguageTextAtPost replaces the values with
        /// localised text, so the keys must stay unchanged.
        /// </summary>
        Dictionary<String, String> suplTexts = new Dictionary<String, String>() {
            { "msgK01" , "Are you sure to upload this luminaires' attributes? Select Yes to continue." } ,
            { "msgK02" , "Upload attributes" }    
        };

        /// <summary>
        /// Upload button: any answer other than Yes aborts before anything is queued.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(suplTexts["msgK01"], suplTexts["msgK02"],
                MessageBoxButtons.YesNo) != DialogResult.Yes) return;

            DaemonBackAccessManager.startProcessWaitForm(
                new ProcessingMessage.ProcessHandler(saveData),
                new DaemonBackAccessManager.SimpleHandler(updateDALIText), actDevice);
        }

        /// <summary>
        /// Writes the six editable settings from the cache. Each test delay goes through the same
        /// setTestDelayTime call directly before the interval it belongs to, the same pairing
        /// BackendUpdateRoutine cases 3 and 4 use.
        /// </summary>
        public void saveData(ProcessingMessage pm) {
            if (gateway == null) return;

            //=====================================================================
            tpChnl.CtrlEmergency.setEmergencyLevel(actDevice.ShortAddress, actDevice.DT1Emergency.EmergencyLevel);
            tpChnl.CtrlEmergency.setProlongTime(actDevice.ShortAddress, actDevice.DT1Emergency.ProlongTime);
            tpChnl.CtrlEmergency.setTestDelayTime(actDevice.ShortAddress, actDevice.DT1Emergency.FunctionTestDelayTime);
            tpChnl.CtrlEmergency.setFunctionTestInterval(actDevice.ShortAddress, actDevice.DT1Emergency.FunctionTestInterval);
            tpChnl.CtrlEmergency.setTestDelayTime(actDevice.ShortAddress, actDevice.DT1Emergency.DurationTestDelayTime);
            tpChnl.CtrlEmergency.setDurationTestInterval(actDevice.ShortAddress, actDevice.DT1Emergency.DurationTestInterval);
            //=====================================================================
        }

        /// <summary>
        /// Only p2 is read: it selects which cached setting to send, and any value other than 1..4
        /// sends nothing. The value is taken from the cache when this runs, not when it was queued,
        /// so it always sends the latest edit.
        /// </summary>
        public void BackendUpdateRoutine(Object p1, int p2=0,int p3=0,int p4=0)
        {
            if (actDevice == null) return;
            if (gateway == null) return;
            if (tpChnl == null) return;

            // Example: typing 7 into dt1FunInter caches 7 and queues case 3, which sends the
            // cached function-test delay and then setFunctionTestInterval with 7.
            switch (p2) {
                case 1:
                    tpChnl.CtrlEmergency.setEmergencyLevel(actDevice.ShortAddress, actDevice.DT1Emergency.EmergencyLevel);
                    break;
                case 2:
                    tpChnl.CtrlEmergency.setProlongTime(actDevice.ShortAddress, actDevice.DT1Emergency.ProlongTime);
                    break;
                case 3:
                    tpChnl.CtrlEmergency.setTestDelayTime(actDevice.ShortAddress, actDevice.DT1Emergency.FunctionTestDelayTime);
                    tpChnl.CtrlEmergency.setFunctionTestInterval(actDevice.ShortAddress, actDevice.DT1Emergency.FunctionTestInterval);
                    break;
                case 4:
                    tpChnl.CtrlEmergency.setTestDelayTime(actDevice.ShortAddress, actDevice.DT1Emergency.DurationTestDelayTime);
                    tpChnl.CtrlEmergency.setDurationTestInterval(actDevice.ShortAddress, actDevice.DT1Emergency.DurationTestInterval);
                    break;
            }
        }

        /// <summary>
        /// Relabels the controls and the suplTexts entries from the "DALI202Emergency" text set;
        /// the constructor calls it once after InitializeComponent.
        /// </summary>
        public void changeLanguageTextAtPost() {
            ToolDisplayLanguage.roundDisplayTextByName(this, "DALI202Emergency");
            ToolDisplayLanguage.roundDisplayTextOfSets(suplTexts, "DALI202Emergency");
        }

        /// <summary>
        /// Reset Timer button: resets the lamp timers, then re-reads them and refreshes the
        /// display.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            DaemonBackAccessManager.startProcessWaitForm(
                new ProcessingMessage.ProcessHandler(resetTimerAndLoad),
                new DaemonBackAccessManager.SimpleHandler(updateDALIText), actDevice);
        }

        /// <summary>
        /// Only the two lamp time values are re-read after the reset; the rest of the cache is left
        /// as it was.
        /// </summary>
        void resetTimerAndLoad(ProcessingMessage pm) {
            if (gateway == null) return;
            tpChnl.CtrlEmergency.resetLampTime(actDevice.ShortAddress);

            actDevice.DT1Emergency.LampEmergencyTime = (short)tpChnl.CtrlEmergency.getLampEmergencyTime(actDevice.ShortAddress);
            actDevice.DT1Emergency.LampTotalOperationTime = (short)tpChnl.CtrlEmergency.getLampTotalOperationTime(actDevice.ShortAddress);
        }

        /// <summary>
        /// Rest button: no completion handler is passed, so the status boxes are not refreshed
        /// afterwards and stay as they were until the next Download.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            DaemonBackAccessManager.startProcessWaitForm(
                new ProcessingMessage.ProcessHandler(runRestFunc), null, actDevice);
        }

        void runRestFunc(ProcessingMessage pm)
        {
            if (gateway == null) return;
            tpChnl.CtrlEmergency.sendRest(actDevice.ShortAddress);
        }

        /// <summary>
        /// Inhibit button; like the other command buttons below, it sends one command and does not
        /// refresh the display.
        /// </summary>
        private void button3_Click_1(object sender, EventArgs e)
        {
            DaemonBackAccessManager.startProcessWaitForm(
                new ProcessingMessage.ProcessHandler(runInhibitFunc), null, actDevice);
        }

        void runInhibitFunc(ProcessingMessage pm)
        {
            if (gateway == null) return;
            tpChnl.CtrlEmergency.sendInhibit(actDevice.ShortAddress);
        }

        /// <summary>
        /// Relight/reset inhibit button.
        /// </summary>
        private void button4_Click_1(object sender, EventArgs e)
        {
            DaemonBackAccessManager.startProcessWaitForm(
                new ProcessingMessage.ProcessHandler(runRelightFunc), null, actDevice);
        }

        void runRelightFunc(ProcessingMessage pm)
        {
            if (gateway == null) return;
            tpChnl.CtrlEmergency.relightAndResetInihibit(actDevice.ShortAddress);
        }

        /// <summary>
        /// Start Function Test button.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            DaemonBackAccessManager.startProcessWaitForm(
                new ProcessingMessage.ProcessHandler(runStartFuncTest), null, actDevice);
        }

        void runStartFuncTest(ProcessingMessage pm)
        {
            if (gateway == null) return;
            tpChnl.CtrlEmergency.startFunctionTest(actDevice.ShortAddress);
        }

        /// <summary>
        /// Start Duration Test button.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            DaemonBackAccessManager.startProcessWaitForm(
                new ProcessingMessage.ProcessHandler(runStartDuraTest), null, actDevice);
        }

        void runStartDuraTest(ProcessingMessage pm)
        {
            if (gateway == null) return;
            tpChnl.CtrlEmergency.startDurationTest(actDevice.ShortAddress);
        }

        /// <summary>
        /// Reset Function Test Flag button.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            DaemonBackAccessManager.startProcessWaitForm(
                new ProcessingMessage.ProcessHandler(runResetFuncFlag), null, actDevice);
        }

        void runResetFuncFlag(ProcessingMessage pm)
        {
            if (gateway == null) return;
            tpChnl.CtrlEmergency.resetFunctionTestFlag(actDevice.ShortAddress);
        }

        /// <summary>
        /// Reset Duration Test Flag button.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {
            DaemonBackAccessManager.startProcessWaitForm(
                new ProcessingMessage.ProcessHandler(runResetDuraFlag), null, actDevice);
        }

        void runResetDuraFlag(ProcessingMessage pm)
        {
            if (gateway == null) return;
            tpChnl.CtrlEmergency.resetDurationTestFlag(actDevice.ShortAddress);
        }

        /// <summary>
        /// Stop Test button.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            DaemonBackAccessManager.startProcessWaitForm(
                new ProcessingMessage.ProcessHandler(runStopTest), null, actDevice);
        }

        void runStopTest(ProcessingMessage pm)
        {
            if (gateway == null) return;
            tpChnl.CtrlEmergency.stopTest(actDevice.ShortAddress);
        }

        /// <summary>
        /// Unlike the numeric boxes, this text is not parsed with TryParse here;
        /// getDALIArcLevelByLocalString converts it, the result is cast to short, and case 1 is
        /// queued.
        /// </summary>
        private void dt1EmLv_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (actDevice == null) return;

            String vstr = ((Control)sender).Text;
            actDevice.DT1Emergency.EmergencyLevel = (short)DALI102Gear.getDALIArcLevelByLocalString(vstr);
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, null,1);
        }

        private void dt1PlgTime_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (actDevice == null) return;

            double minutes = 0;
            // Text that does not parse with the current culture, such as "4.5 m" as displayed,
            // changes nothing and queues nothing. "4.5" gives 9 half-minute steps; "4.3" gives
            // 8.6, which the cast truncates to 8.
            if (!Double.TryParse(((Control)sender).Text, out minutes)) return;
            actDevice.DT1Emergency.ProlongTime = (short)(minutes*2);
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, null, 2);
        }

        /// <summary>
        /// Only updates the cache and queues no write; the value reaches the device when a function
        /// interval edit queues case 3, or on Upload.
        /// </summary>
        private void dt1FunDelay_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (actDevice == null) return;

            int vint = 0;
            if (!Int32.TryParse(((Control)sender).Text, out vint)) return;
            actDevice.DT1Emergency.FunctionTestDelayTime = vint;
        }

        /// <summary>
        /// Cache-only as well; the value is sent with the next duration interval edit (case 4) or
        /// on Upload.
        /// </summary>
        private void dt1DurDelay_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (actDevice == null) return;

            int vint = 0;
            if (!Int32.TryParse(((Control)sender).Text, out vint)) return;
            actDevice.DT1Emergency.DurationTestDelayTime = vint;
        }

        /// <summary>
        /// The parsed int is cast to short without a range check, then case 3 sends the delay and
        /// interval pair.
        /// </summary>
        private void dt1FunInter_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (actDevice == null) return;

            int vint = 0;
            if (!Int32.TryParse(((Control)sender).Text, out vint)) return;
            actDevice.DT1Emergency.FunctionTestInterval = (short)vint;
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, null, 3);
        }

        /// <summary>
        /// Same as the function interval, but for the duration test; queues case 4.
        /// </summary>
        private void dt1DurInter_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (actDevice == null) return;

            int vint = 0;
            if (!Int32.TryParse(((Control)sender).Text, out vint)) return;
            actDevice.DT1Emergency.DurationTestInterval = (short)vint;
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, null, 4);
        }
    }
}
