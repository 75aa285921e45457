/*
 * A user control that shows and edits one gateway's connection, device information, storage and
 * engine limits and DALI bus settings. setAccessDevice hands in the gateway and its access layer,
 * and updateViews fills every control from gateway.Cache.DeviceInformation and
 * gateway.Configurations; Download first reloads that cache from the device. Edits to sign-in, BLE
 * events, temperatures and names only change the cache, which Apply Changes passes to the device,
 * while bus power, engine pause, quiescent mode, clock, reboot and passwords are sent at once.
 * Slow device calls go through DaemonBackAccessManager.startProcessWaitForm and come back to the
 * controls through Invoke. The stopHandleEvents flag keeps handlers from echoing values back while
 * the code itself sets the controls.
 */
#region

using mivanor.agv4.configurator.forms.subform;
using mivanor.agv4.configurator.daliforms.gateways;
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.api;
using mivanor.agv4.dali.objs;
using mivanor.agv4.implement.ble;
using mivanor.agv4.implement.serial;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

#endregion

namespace mivanor.agv4.configurator.gateways
{
    public partial class AGV4SerialGatewayOptions : UserControl, LanguagChangable
    {
        /// <summary>
        /// The six group boxes in display order, kept so that they can be handed to the reorder
        /// helper.
        /// </summary>
        private GroupBox[] groupBoxs;
        private GroupBoxReorder gboxReoder;
        /// <summary>
        /// Null until setAccessDevice is called; the handlers that check it do nothing before then.
        /// </summary>
        private MivanorGateway gateway;
        /// <summary>
        /// Its runtime type decides which port dialog Change Connection opens: serial or BLE.
        /// </summary>
        private IntermediaAccessLayer accLayer;
        /// <summary>
        /// Set to true while the code writes control values itself, so that CheckedChanged and
        /// TextChanged handlers return early instead of copying those values back into the cache or
        /// sending commands to the device.
        /// </summary>
        private bool stopHandleEvents;

        /// <summary>
        /// Message texts by key, with English defaults; changeLanguageTextAtPost replaces the
        /// values with translations for the "GATEWAYV4S" set, so code must look texts up here
        /// rather than use literals.
        /// </summary>
        private readonly Dictionary<string, string> suplTexts = new Dictionary<string, string>
        {
            {"msgK1", "Connection okay."},
            {"msgK2", "Password is not correct."},
            {"msgK3", "Unable to connect."},
            {"msgK4", "Connection okay."},
            {"msgK5", "USB Serial Port - "},
            {"msgK6", "RF BLE - "},
            {"msgK7", "Unknown"},
            {"msgK8", "You are about to reboot this gateway.\r\nPlease, click Yes to continue."},
            {"msgK9", "Reboot"},
            {"msgK10", "You are about to make changes to the gateway.\r\nPlease click on Yes to continue."},
            {"msgK11", "Apply Changes to Gateway"}
        };

        public AGV4SerialGatewayOptions()
        {
            // The designer controls must exist before they are translated or gathered into the
            // group box array; before this call every control field is null.
            InitializeComponent();
            // The field initializer has already built suplTexts, so its entries are translated
            // here along with the control texts.
            changeLanguageTextAtPost();
            groupBoxs = new[] { gbp2_1, gbp2_2, gbp2_3, gbp2_4, gbp2_5, gbp2_6 };
            gboxReoder = new GroupBoxReorder(groupBoxs, panel1, components, btnFMUD, 2);
            gboxReoder.changeGroupBox(groupBoxs);
        }

        /// <summary>
        /// Binds the control to a gateway and shows its cached state; call it before any button is
        /// used, since several click handlers use gateway without a null check.
        /// </summary>
        public void setAccessDevice(MivanorGateway daligateway, IntermediaAccessLayer accessLayer)
        {
            gateway = daligateway;
            accLayer = accessLayer;
            // Filled from the cache as it stands; nothing is read from the device until Download
            // is pressed.
            updateViews();
        }

        private void button20_Click(object sender, EventArgs e)
        {
            // Test Connection runs the connection test behind the wait form instead of calling it
            // directly on the UI thread.
            DaemonBackAccessManager.startProcessWaitForm(testConnectionAlive);
        }

        private void testConnectionAlive(ProcessingMessage pm)
        {
            // The result is captured before Invoke, so the device call stays outside the UI thread
            // and the lambda only reads the result.
            var RES = gateway.testConnection(5000);

            this.Invoke(new Action(() =>
            {
                // Both a normal connection and an old-firmware connection go on to sign in with
                // the stored configurator user name and password, and success or failure is
                // reported from signIn's result.
                if (RES == TestConnectionResult.CONNECTED || RES == TestConnectionResult.OLD_FIRMWARE)
                {
                    //Must sign in after connection, otherwise cannot run any other commands on V4 server.
                    if (gateway.signIn(gateway.Configurations[APIMivanorGateway.CONFIGURATOR_USERNAME],
                                       gateway.Configurations[APIMivanorGateway.CONFIGURATOR_PASSWORD]))
                        MessageBox.Show(suplTexts["msgK1"]);
                    else
                        MessageBox.Show(suplTexts["msgK2"]);
                }
                else if (RES == TestConnectionResult.TIME_OUT)
                {
                    MessageBox.Show(suplTexts["msgK3"]);
                }
                else
                {
                    MessageBox.Show(suplTexts["msgK4"]);
                }

                // The status boxes are reset from the access layer with handlers muted; otherwise
                // setting stConnected would start another connect or disconnect.
                stopHandleEvents = true;
                stOffline.Checked = gateway.AccessLayer.isOffline();
                stConnected.Checked = gateway.AccessLayer.isConnected();
                stopHandleEvents = false;
                // Other views are told that the connection changed, with the gateway as the
                // source.
                NotifierManager.notifyAttributeChanges(this, gateway,
                    NotifierManager.EVENT_P1_LOCAL_ATTRIBUTES,
                    NotifierManager.EVENT_P2_GATEWAY_CONNECTION_CHANGED, 0);
            }));
        }

        private void button21_Click(object sender, EventArgs e)
        {
            // Serial and BLE access each get their own port dialog; for any other access layer
            // only the final notification runs.
            if (accLayer is AGV4SerialAccessImp)
            {
                var portForm = new ChangeSerialGatewayPortForm(gateway);
                portForm.ShowDialog();
                // A null passedGateway means the dialog made no change, and the method returns
                // before the state-changed notification.
                if (portForm.passedGateway == null) return;

                // The connection line is rebuilt from the new configuration. With the serial type
                // it reads the serial prefix and the port, with BLE the BLE prefix, the BLE name
                // and the port in parentheses, and with simple IP "IP: " with the address.
                var cType = gateway.getGatewayType();
                if (cType == APIMivanorGateway.GATEWAY_TYPE_SERIAL)
                {
                    var cPortN = gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_CONNECTION, "");
                    cnnTxt.Text = suplTexts["msgK5"] + cPortN;
                }
                else if (cType == APIMivanorGateway.GATEWAY_TYPE_BLE)
                {
                    var cPortN = gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_CONNECTION, "");
                    var cBleN = gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_BLENAME, "");
                    cnnTxt.Text = suplTexts["msgK6"] + cBleN + " (" + cPortN + ")";
                }
                else if (cType == APIMivanorGateway.GATEWAY_TYPE_SIMPLE_IP)
                {
                    var cIpAddr = gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_CONNECTION, "");
                    cnnTxt.Text = "IP: " + cIpAddr+ " - 8010";
                }
                else
                {
                    cnnTxt.Text = suplTexts["msgK7"];
                }

                stopHandleEvents = true;
                stOffline.Checked = gateway.AccessLayer.isOffline();
                stConnected.Checked = gateway.AccessLayer.isConnected();
                stopHandleEvents = false;
            }
            else if (accLayer is AGV4BLEAccessImp)
            {
                var portForm = new ChangeBLEGatewayPortForm(gateway);
                // Unlike the serial dialog, the result of this dialog is not checked, so the text
                // and status refresh even when nothing changed.
                portForm.ShowDialog();

                var cType = gateway.getGatewayType();
                if (cType == APIMivanorGateway.GATEWAY_TYPE_SERIAL)
                {
                    var cPortN = gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_CONNECTION, "");
                    cnnTxt.Text = suplTexts["msgK5"] + cPortN;
                }
                else if (cType == APIMivanorGateway.GATEWAY_TYPE_BLE)
                {
                    var cPortN = gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_CONNECTION, "");
                    var cBleN = gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_BLENAME, "");
                    cnnTxt.Text = suplTexts["msgK6"] + cBleN + " (" + cPortN + ")";
                }
                else if (cType == APIMivanorGateway.GATEWAY_TYPE_SIMPLE_IP)
                {
                    var cIpAddr = gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_CONNECTION, "");
                    cnnTxt.Text = "IP: " + cIpAddr + " - 8010";
                }
                else
                {
                    cnnTxt.Text = suplTexts["msgK7"];
                }

                // A BLE gateway that is not connected after the dialog reconnects behind the wait
                // form, and reloadBLEConnection then updates the status boxes; when it is already
                // connected they are updated here.
                if (!gateway.AccessLayer.isConnected())
                    DaemonBackAccessManager.startProcessWaitForm(reloadBLEConnection);
                else
                {
                    stopHandleEvents = true;
                    stOffline.Checked = gateway.AccessLayer.isOffline();
                    stConnected.Checked = gateway.AccessLayer.isConnected();
                    stopHandleEvents = false;
                }
            }

            // Unlike testConnectionAlive, this passes the clicked button as the source and signals
            // a state change.
            NotifierManager.notifyAttributeChanges(this, sender, NotifierManager.EVENT_P1_LOCAL_ATTRIBUTES,
                NotifierManager.EVENT_P2_GATEWAY_STATE_CHANGED, 0);
        }


        /// <summary>
        /// Runs the connection test after a BLE port change and ignores its result; the status
        /// boxes are read back from the access layer instead.
        /// </summary>
        private void reloadBLEConnection(ProcessingMessage pm)
        {
            gateway.testConnection(5000);

            this.Invoke(new Action(() =>
            {
                stopHandleEvents = true;
                stOffline.Checked = gateway.AccessLayer.isOffline();
                stConnected.Checked = gateway.AccessLayer.isConnected();
                stopHandleEvents = false;
            }));
        }

        private byte[] decodeString(string str)
        {
            // Two characters make one byte, so an odd length drops the last character: "0A1"
            // yields one byte, 0x0A.
            var temp = new byte[str.Length / 2];
            for (var i1 = 0; i1 < temp.Length; i1++)
            {
                var d1 = Convert.ToInt32(str.Substring(i1 * 2, 2), 16);
                temp[i1] = (byte)d1;
            }

            return temp;
        }

        private void button22_Click(object sender, EventArgs e)
        {
            var firmwareForm = new GatewayUpdateFirmware(gateway);
            firmwareForm.ShowDialog();
        }

        private void button6_Click(object sender, EventArgs e)
        {
            // Download loads the device data behind the wait form and also hands updateViews to
            // the manager.
            DaemonBackAccessManager.startProcessWaitForm(loadDeviceInformation, updateViews);
        }

        private void loadDeviceInformation(ProcessingMessage pm)
        {
            // The bus signal monitor on channel 0 is started first, and its quality reading is
            // taken only as the final step.
            gateway.Channels[0].CtrlV4Adva.startDALIBusSignalMonitor(9);
            // Each read fills the shared cache object in place, so the order matters only where a
            // later read depends on state the device keeps, such as the monitor started above.
            gateway.SmartEngineV4.readDeviceInformation(gateway.Cache.DeviceInformation);
            gateway.SmartEngineV4.readChannelState(0, gateway.Cache.DeviceInformation);
            gateway.Cache.DeviceInformation.Clock = gateway.SmartEngineV4.getDeviceClock();

            gateway.SmartEngineV4.readExtendedInformation(gateway.Cache.DeviceInformation);
            var ssg = gateway.Channels[0].CtrlV4Adva.readDALIBusSignalQuality();
            // Both the high and the low voltage are cached, but updateViews shows only the high
            // one.
            gateway.Cache.DeviceInformation.DALIBusVotlageHigh = ssg.SignalVoltageHigh;
            gateway.Cache.DeviceInformation.DALIBusVotlageLow = ssg.SignalVoltageLow;
        }

        private void updateViews()
        {
            // All control writes below would otherwise fire their change handlers and write back
            // into the cache or the device.
            stopHandleEvents = true;
            // The finally block clears the flag even if a cache field is missing and an exception
            // leaves the method.
            try
            {
                var cType = gateway.getGatewayType();
                if (cType == APIMivanorGateway.GATEWAY_TYPE_SERIAL)
                {
                    var cPortN = gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_CONNECTION, "");
                    cnnTxt.Text = suplTexts["msgK5"] + cPortN;
                }
                else if (cType == APIMivanorGateway.GATEWAY_TYPE_BLE)
                {
                    var cPortN = gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_CONNECTION, "");
                    var cBleN = gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_BLENAME, "");
                    cnnTxt.Text = suplTexts["msgK6"] + cBleN + " (" + cPortN + ")";
                }
                else if (cType == APIMivanorGateway.GATEWAY_TYPE_SIMPLE_IP)
                {
                    var cIpAddr = gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_CONNECTION, "");
                    cnnTxt.Text = "IP: " + cIpAddr + " - 8010";
                }
                else
                {
                    cnnTxt.Text = suplTexts["msgK7"];
                }

                // A missing key shows as an empty box, not as an exception from the dictionary
                // indexer.
                if (gateway.Configurations.ContainsKey(APIMivanorGateway.CONFIGURATOR_USERNAME))
                    txUsrName.Text = gateway.Configurations[APIMivanorGateway.CONFIGURATOR_USERNAME];
                else
                    txUsrName.Text = "";

                if (gateway.Configurations.ContainsKey(APIMivanorGateway.CONFIGURATOR_PASSWORD))
                    txUsrPass.Text = gateway.Configurations[APIMivanorGateway.CONFIGURATOR_PASSWORD];
                else
                    txUsrPass.Text = "";

                stOffline.Checked = gateway.AccessLayer.isOffline();
                stConnected.Checked = gateway.AccessLayer.isConnected();

                textbox11.Text = gateway.Cache.DeviceInformation.DeviceName;
                // Each half of the unique ID is written as 16 upper-case hex digits with leading
                // zeros, joined by a dot.
                textbox12.Text = gateway.Cache.DeviceInformation.DeviceUUID1.ToString("X16") + "." +
                                 gateway.Cache.DeviceInformation.DeviceUUID2.ToString("X16");
                // Each byte of VersionCode is printed as a decimal number: 0x01020304 gives "1.2,
                // 3.4 - " followed by the version date.
                textbox13.Text = ((gateway.Cache.DeviceInformation.VersionCode >> 24) & 0xFF).ToString() + "." +
                                 ((gateway.Cache.DeviceInformation.VersionCode >> 16) & 0xFF).ToString() + ", " +
                                 ((gateway.Cache.DeviceInformation.VersionCode >> 8) & 0xFF).ToString() + "." +
                                 ((gateway.Cache.DeviceInformation.VersionCode >> 0) & 0xFF).ToString() + " - " +
                                 gateway.Cache.DeviceInformation.VersionDate.ToString();
                // Firmware older than the recommended version date is marked with a pink
                // background.
                if (gateway.Cache.DeviceInformation.VersionDate < CommonAttributes.V4RecommendVersion)
                    textbox13.BackColor = System.Drawing.Color.LightPink;
                else
                    textbox13.BackColor = System.Drawing.SystemColors.Window;

                textBox8.Text = gateway.Cache.DeviceInformation.AGV4Extend.BLEDeviceName;


                // Storage and thread limits are shown only when StorageInfo is present; ThreadInfo
                // is read only in that branch, and all six boxes are cleared otherwise.
                if (gateway.Cache.DeviceInformation.StorageInfo != null)
                {
                    textBox1.Text = gateway.Cache.DeviceInformation.StorageInfo.NVMVariableCount.ToString();
                    textBox2.Text = gateway.Cache.DeviceInformation.StorageInfo.RAMVariableCount.ToString();
                    textBox3.Text = gateway.Cache.DeviceInformation.StorageInfo.FlashStorageSize.ToString();
                    // The Max Cache Inputs box is always left empty.
                    textBox4.Text = "";

                    textBox5.Text = gateway.Cache.DeviceInformation.ThreadInfo.MaxThread.ToString();
                    textBox6.Text = gateway.Cache.DeviceInformation.ThreadInfo.LocalAttributeSize.ToString();
                }
                else
                {
                    textBox1.Text = "";
                    textBox2.Text = "";
                    textBox3.Text = "";
                    textBox4.Text = "";
                    textBox5.Text = "";
                    textBox6.Text = "";
                }

                // Clock stays null until the device clock has been read, so the box is blank
                // before the first Download or Read Clock.
                if (gateway.Cache.DeviceInformation.Clock != null)
                    textbox14.Text = gateway.Cache.DeviceInformation.Clock.getClockString();
                else
                    textbox14.Text = "";

                signinReq.Checked = gateway.Cache.DeviceInformation.SigninRequired;
                bleMDL.Checked = gateway.Cache.DeviceInformation.BLE_GRIDEvt_Enabled;
                bleAVA.Checked = gateway.Cache.DeviceInformation.BLEModuleInstalled;
                threadPaused.Checked = gateway.Cache.DeviceInformation.SmartEnginePaused;
                daliBusOn.Checked = gateway.Cache.DeviceInformation.DALIBusPowerEnabled;
                ckERRDWN.Checked = gateway.Cache.DeviceInformation.DALIBusHeatDown;
                daliResTemp.Text = gateway.Cache.DeviceInformation.DALIBusRestoreTemperature.ToString();
                daliDowTemp.Text = gateway.Cache.DeviceInformation.DALIBusDownTemperature.ToString();
                // The current temperature is cached in tenths, so a raw 253 is shown as "25.30".
                daliCurTemp.Text = (gateway.Cache.DeviceInformation.DALIBusCurrentTemperature / 10.0)
                                   .ToString("0.00");
                daQuieMdOn.Checked = (gateway.Cache.DeviceInformation.DALIQuiescentModeOn);

                //Mini DALI Signal Quality
                // For example, a raw value of 2040 is shown as "2.00".
                daliBsVltg.Text = (gateway.Cache.DeviceInformation.DALIBusVotlageHigh / 1020.0).ToString("0.00");
            }
            finally
            {
                // Cleared in the finally block even when an exception leaves the method, so a
                // failed refresh does not leave every handler muted.
                stopHandleEvents = false;
            }
        }

        private void stOffline_CheckedChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (gateway == null) return;
            // Going offline or online is done synchronously, and updateViews then redraws
            // everything with handlers muted.
            if (stOffline.Checked)
                gateway.AccessLayer.setOffline();
            else
                gateway.AccessLayer.setOnline();
            updateViews();
            NotifierManager.notifyAttributeChanges(this, sender, NotifierManager.EVENT_P1_LOCAL_ATTRIBUTES,
                NotifierManager.EVENT_P2_GATEWAY_STATE_CHANGED, 0);
        }

        private void stConnected_CheckedChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (gateway == null) return;

            // The check state is turned into 1 or 0 and passed as the second wait-form parameter,
            // where changeConnectionState reads it.
            int tempPar2 = 1;
            if (!stConnected.Checked) tempPar2 = 0;
            DaemonBackAccessManager.startProcessWaitForm(changeConnectionState, stConnected.Checked, tempPar2,
                null);
        }

        private void changeConnectionState(ProcessingMessage pm)
        {
            // A value of 1 connects through the connection test; any other value closes the
            // connection.
            if ((int)pm.Parameter2 == 1)
                gateway.testConnection(5000);
            else
                gateway.closeConnection();

            // The view refresh and notification must run on the control's thread, hence Invoke.
            this.Invoke(new Action(() =>
            {
                updateViews();
                NotifierManager.notifyAttributeChanges(this, gateway,
                    NotifierManager.EVENT_P1_LOCAL_ATTRIBUTES,
                    NotifierManager.EVENT_P2_GATEWAY_STATE_CHANGED, 0);
            }));
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Sync Clock writes the PC time behind the wait form and hands updateViews to the
            // manager, which redraws the whole view, not just the clock.
            DaemonBackAccessManager.startProcessWaitForm(syncDeviceClock, updateViews);
        }

        private void syncDeviceClock(ProcessingMessage pm)
        {
            // The PC's local time is written into the cached Clock, which is first read from the
            // device if it is still null. The clock is read back afterwards, so the display shows
            // what the device actually holds.
            if (gateway.Cache.DeviceInformation.Clock == null)
                gateway.Cache.DeviceInformation.Clock = gateway.SmartEngineV4.getDeviceClock();
            gateway.Cache.DeviceInformation.Clock.fromDateTime(DateTime.Now);
            gateway.SmartEngineV4.setDeviceClock(gateway.Cache.DeviceInformation.Clock);
            gateway.Cache.DeviceInformation.Clock = gateway.SmartEngineV4.getDeviceClock();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Read Clock only refreshes the clock box, through updateClockDisplay, not the whole
            // view.
            DaemonBackAccessManager.startProcessWaitForm(readcDeviceClock, updateClockDisplay);
        }

        private void updateClockDisplay()
        {
            // Clock is null when the device did not answer the read.
            if (gateway.Cache.DeviceInformation.Clock != null)
                textbox14.Text = gateway.Cache.DeviceInformation.Clock.getClockString();
        }

        private void readcDeviceClock(ProcessingMessage pm)
        {
            // Replaces the cached clock with whatever the device returns, which may be null.
            gateway.Cache.DeviceInformation.Clock = gateway.SmartEngineV4.getDeviceClock();
        }

        private void agCheckBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (gateway == null) return;
            // Only the cache changes; the device sees it when Apply Changes sends the cached
            // parameters.
            gateway.Cache.DeviceInformation.SigninRequired = signinReq.Checked;
        }

        private void daliBusOn_CheckedChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (gateway == null) return;
            // The cache is updated and the bus is switched on channel 0 at once, with no
            // confirmation and no Apply step.
            gateway.Cache.DeviceInformation.DALIBusPowerEnabled = daliBusOn.Checked;

            if (gateway.Cache.DeviceInformation.DALIBusPowerEnabled)
                gateway.Channels[0].CtrlV4Adva.enableDALIBus();
            else
                gateway.Channels[0].CtrlV4Adva.disableDALIBus();
        }

        private void daliResTemp_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (gateway == null) return;
            // Text that is not a whole number leaves the cached value as it was: "45" is stored,
            // "45.5" and "" are ignored.
            if (!int.TryParse(daliResTemp.Text, out var x)) return;
            gateway.Cache.DeviceInformation.DALIBusRestoreTemperature = x;
        }

        private void daliDowTemp_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (gateway == null) return;
            if (!int.TryParse(daliDowTemp.Text, out var x)) return;
            gateway.Cache.DeviceInformation.DALIBusDownTemperature = x;
        }

        private void bleMDL_CheckedChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (gateway == null) return;
            // Cache only, like the sign-in box; Apply Changes carries it to the device.
            gateway.Cache.DeviceInformation.BLE_GRIDEvt_Enabled = bleMDL.Checked;
        }

        private void threadPaused_CheckedChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (gateway == null) return;
            // Pausing or resuming the smart engine is sent to the device immediately.
            gateway.Cache.DeviceInformation.SmartEnginePaused = threadPaused.Checked;
            if (gateway.Cache.DeviceInformation.SmartEnginePaused)
                gateway.SmartEngineV4.suspendSmartEngine();
            else
                gateway.SmartEngineV4.resumeSmartEngine();
        }

        private void textBox7_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (gateway == null) return;
            // The password goes into the gateway configuration that signIn and Test Connection
            // read, not into the device cache.
            gateway.Configurations[APIMivanorGateway.CONFIGURATOR_PASSWORD] = txUsrPass.Text;
        }

        private void ckSHW_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking Show turns off masking; the user name box below is masked in the same way by
            // the designer.
            txUsrPass.UseSystemPasswordChar = !ckSHW.Checked;
        }

        private void button4_Click(object sender, EventArgs e)
        {
            // Rebooting needs an explicit Yes; any other answer returns without contacting the
            // device.
            if (DialogResult.Yes !=
                MessageBox.Show(
                    suplTexts["msgK8"],
                    suplTexts["msgK9"], MessageBoxButtons.YesNo))
                return;

            // The reboot command carries the access key taken from the cached device information.
            gateway.SmartEngineV4.reboot(gateway.Cache.DeviceInformation.getV4AccessKey());
        }

        private void textbox11_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (gateway == null) return;
            // The name is held in the cache until Apply Changes sends it with changeDeviceName.
            gateway.Cache.DeviceInformation.DeviceName = textbox11.Text;
        }

        private void button5_Click(object sender, EventArgs e)
        {
            // Nothing is sent unless the user confirms with Yes.
            if (DialogResult.Yes !=
                MessageBox.Show(suplTexts["msgK10"],
                    suplTexts["msgK11"], MessageBoxButtons.YesNo))
                return;

            // Three separate calls send the device name, the cached parameters and the BLE name,
            // in that order; none of their results are checked here.
            gateway.SmartEngineV4.changeDeviceName(gateway.Cache.DeviceInformation.DeviceName);
            gateway.SmartEngineV4.updateDeviceParameters(gateway.Cache.DeviceInformation);
            gateway.SmartEngineV4.changeBLEDeviceName(gateway.Cache.DeviceInformation.AGV4Extend.BLEDeviceName);
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // The dialog is seeded with the current password box text, and the entered value is
            // trimmed, so blank or all-space input returns without a device call.
            var passwordForm = new EnterNewGatewayPasswordForm(txUsrPass.Text);
            passwordForm.ShowDialog();
            var newPassword = passwordForm.nPSWD.Text.Trim();
            if (newPassword.Length <= 0) return;
            // When the device rejects the change, the local password box and configuration keep
            // the old value.
            if (!gateway.SmartEngineV4.changePassword(newPassword))
                return;
            // The flag is not set here, so textBox7_TextChanged also fires and writes the same
            // value into the configuration.
            txUsrPass.Text = newPassword;
            gateway.Configurations[APIMivanorGateway.CONFIGURATOR_PASSWORD] = newPassword;
            // The link signs in again with the new password, so that a reconnect does not use the old one.
            gateway.signIn(gateway.Configurations[APIMivanorGateway.CONFIGURATOR_USERNAME], newPassword);
        }

        /// <summary>
        /// Called from the constructor and public for language switching; it retranslates both the
        /// control texts and the message set from the "GATEWAYV4S" section.
        /// </summary>
        public void changeLanguageTextAtPost()
        {
            ToolDisplayLanguage.roundDisplayTextByName(this, "GATEWAYV4S");
            ToolDisplayLanguage.roundDisplayTextOfSets(suplTexts, "GATEWAYV4S");
        }

        private void textBox8_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (gateway == null) return;
            // The BLE name lives in the extended part of the cache and is sent by Apply Changes
            // through changeBLEDeviceName.
            gateway.Cache.DeviceInformation.AGV4Extend.BLEDeviceName = textBox8.Text;
        }

        private void daQuieMdOn_CheckedChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (gateway == null) return;
            // Only clearing the box acts: checking it returns early, so quiescent mode can be
            // stopped from here but not started.
            if (daQuieMdOn.Checked) return;
            gateway.Cache.DeviceInformation.DALIQuiescentModeOn = daQuieMdOn.Checked;
            gateway.SmartEngineV4.stopDALIQuiescentMode();
        }

        private void txUsrName_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (gateway == null) return;
            // Like the password, the user name goes into the gateway configuration used by signIn.
            gateway.Configurations[APIMivanorGateway.CONFIGURATOR_USERNAME] = txUsrName.Text;
        }

        private void ckSHM_CheckedChanged(object sender, EventArgs e)
        {
            txUsrName.UseSystemPasswordChar = !ckSHM.Checked;
        }
        
        private void button1_Click_1(object sender, EventArgs e)
        {
            // The operator password is changed on the device by account name; the dialog starts
            // empty and trimmed blank input is ignored.
            var passwordForm = new EnterNewGatewayPasswordForm("");
            passwordForm.ShowDialog();
            var newPassword = passwordForm.nPSWD.Text.Trim();
            if (newPassword.Length <= 0) return;
            // The return value is not checked, and nothing is stored in the gateway configuration
            // for this account.
            gateway.SmartEngineV4.changePassword("operator",newPassword);
        }

        private void button2_Click_1(object sender, EventArgs e)
        {
            var passwordForm = new EnterNewGatewayPasswordForm("");
            passwordForm.ShowDialog();
            var newPassword = passwordForm.nPSWD.Text.Trim();
            if (newPassword.Length <= 0) return;
            // Same flow as the operator button, for the "appuser" account.
            gateway.SmartEngineV4.changePassword("appuser",newPassword);
        }
    }
}
