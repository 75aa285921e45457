// ReSharper disable StaticMemberInGenericType

using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.api;
using System;
using System.Windows.Forms;

namespace mivanor.agv4.configurator.daliforms.control103 {
    public partial class DALI103IstanceGroupBasic : UserControl, LanguagChangable {

        /// <summary>
        /// Copies one setting of a DALI 103 input instance into the cached input device at the same
        /// short address on the gateway's channels, and sends the same value through each channel's
        /// control instance. p2 chooses the setting, and p3 above zero writes to every channel
        /// instead of only the source's own channel. The instance methods below keep the text boxes
        /// of the selected instance in step with its stored values. When a box loses focus or
        /// Return is pressed, the box is rewritten with the stored value scaled back to display
        /// units. The language hook reloads translated captions and message strings into the Str
        /// fields.
        /// </summary>
        public static void BackendUpdateRoutine(object p1, int p2 = 0, int p3 = 0, int p4 = 0) {
            // If anything in the chain from instance to device, channel and gateway is missing,
            // the method returns before writing anything, to either the cache or the bus.
            if (p1 == null) return;
            if (!(p1 is dali.objs.DALI103InputInstance)) return;
            dali.objs.DALI103InputInstance srcInst = (dali.objs.DALI103InputInstance)p1;
            dali.objs.DALI103Inputs srcDevice = srcInst.OwnerDevice;
            if (srcDevice == null) return;
            dali.DALIChannelControl srcChnnel = srcDevice.OwnerChannel;
            if (srcChnnel == null) return;
            dali.MivanorGateway ownerGateway = srcChnnel.OwnerGateway;
            if (ownerGateway == null) return;
            // get Address of Sensor
            dali.objs.DALIAddress actSensorAddress = srcDevice.ShortAddress;
            // The sequence of the source instance is narrowed to short. The same value is passed
            // to every control call below, whichever channel is being written.
            short actInstanceSequence = (short)srcInst.InstanceSequence;
            // ChannelID is compared with the loop index i. When p3 is not above zero and ChannelID
            // is not a valid index into Channels, no channel matches and nothing is written.
            uint actChannelID = srcDevice.ChannelID;
            // iterate through Channels

            /* Helligkeitssensoren beziehen sich zwar jeweils nur auf einen Kanal, werden aber automatisch auf alle Kana¨le geschrieben. In der GUI wird aber
             keine änderung an anderen Kanälen angebildet - diese Boolean Variable soll das richten */
            bool PutOnEveryChannel = (p3 > 0) ? true : false;

            for (int i = 0; i < ownerGateway.Channels.Length; i++) {
                if (PutOnEveryChannel || (i == actChannelID)) {
                    DALIChannelControl crtChannel = ownerGateway.Channels[i];
                    // The cast requires every channel of the gateway to be an
                    // APIDALIChannelControl; any other type throws here. The lookup finds the
                    // cached input device on this channel that shares the sensor's short address.
                    dali.objs.DALI103Inputs trgDevice = ((APIDALIChannelControl)crtChannel).Cache.getInputAtSameAddresss(actSensorAddress);
                    // A target device without instances gets one built with 0, so that index 0
                    // exists for the next line. This happens even when p2 matches no branch below.
                    if (trgDevice.Instances.Count <= 0) {
                        trgDevice.Instances.Add(new dali.objs.DALI103InputInstance(trgDevice, 0));
                    }
                    // The cached copy that is updated is always the first instance of the target
                    // device. The bus write, however, uses actInstanceSequence from the source.
                    dali.objs.DALI103InputInstance trgInst = trgDevice.Instances[0];
                    // Codes are grouped by sensor type. 9000/9001 send the event filter as byte or
                    // long. 100xx are common settings, 200xx occupancy, 300xx absolute, 400xx
                    // light, 500xx push button and 800xx general. Any other p2, including the
                    // default 0, writes nothing.
                    if (p2 == 9000) {
                        trgInst.EventFilter = srcInst.EventFilter;
                        crtChannel.CtrlInstance.setInstanceEventFilterByte(actSensorAddress, actInstanceSequence, srcInst.EventFilter);

                    } else if (p2 == 9001) {
                        trgInst.EventFilter = srcInst.EventFilter;
                        crtChannel.CtrlInstance.setInstanceEventFilterLong(actSensorAddress, actInstanceSequence, srcInst.EventFilter);

                    } else if (p2 == 10001) {
                        trgInst.setEnabled(srcInst.isEnabled());
                        crtChannel.CtrlInstance.setInstanceEnableness(actSensorAddress, actInstanceSequence, srcInst.isEnabled());

                    } else if (p2 == 10002) {
                        trgInst.PrimaryGroup = srcInst.PrimaryGroup;
                        crtChannel.CtrlInstance.setInstancePrimaryGroup(actSensorAddress, actInstanceSequence, srcInst.PrimaryGroup);

                    } else if (p2 == 10003) {
                        trgInst.Group1 = srcInst.Group1;
                        crtChannel.CtrlInstance.setInstanceGroup1(actSensorAddress, actInstanceSequence, srcInst.Group1);

                    } else if (p2 == 10004) {
                        trgInst.Group2 = srcInst.Group2;
                        crtChannel.CtrlInstance.setInstanceGroup2(actSensorAddress, actInstanceSequence, srcInst.Group2);

                    } else if (p2 == 10005) {
                        trgInst.EventScheme = srcInst.EventScheme;
                        crtChannel.CtrlInstance.setInstanceEventScheme(actSensorAddress, actInstanceSequence, srcInst.EventScheme);

                    } else if (p2 == 10006) {
                        // Unlike the branches above, this one updates no cached instance. It also
                        // sends through the source channel, not crtChannel, so with p3 above zero
                        // the same source channel is written once for each loop pass.
                        srcChnnel.CtrlInstance.setInstanceEventPriority(actSensorAddress, actInstanceSequence, srcInst.Priority);

                    } else if (p2 == 20001) {
                        trgInst.OccupancyDeadTimer = srcInst.OccupancyDeadTimer;
                        crtChannel.CtrlInstance.setOccupanyDeadTimer(actSensorAddress, actInstanceSequence, srcInst.OccupancyDeadTimer);

                    } else if (p2 == 20002) {
                        trgInst.OccupancyReportTimer = srcInst.OccupancyReportTimer;
                        crtChannel.CtrlInstance.setOccupanyReportTimer(actSensorAddress, actInstanceSequence, srcInst.OccupancyReportTimer);

                    } else if (p2 == 20003) {
                        trgInst.OccupancyHoldTimer = srcInst.OccupancyHoldTimer;
                        crtChannel.CtrlInstance.setOccupanyHoldTimer(actSensorAddress, actInstanceSequence, srcInst.OccupancyHoldTimer);

                    } else if (p2 == 20004) {
                        trgInst.OccupancyDetectRange = srcInst.OccupancyDetectRange;
                        crtChannel.CtrlInstance.setOccupanyDetectRange(actSensorAddress, actInstanceSequence, srcInst.OccupancyDetectRange);

                    } else if (p2 == 20005) {
                        trgInst.OccupancySensitivity = srcInst.OccupancySensitivity;
                        crtChannel.CtrlInstance.setOccupancySensitive(actSensorAddress, actInstanceSequence, srcInst.OccupancySensitivity);

                    } else if (p2 == 30001) {
                        trgInst.AbsoluteDeadTimer = srcInst.AbsoluteDeadTimer;
                        crtChannel.CtrlInstance.setAbsoluteDeadTimer(actSensorAddress, actInstanceSequence, srcInst.AbsoluteDeadTimer);

                    } else if (p2 == 30002) {
                        trgInst.AbsoluteReportTimer = srcInst.AbsoluteReportTimer;
                        crtChannel.CtrlInstance.setAbsoluteReportTimer(actSensorAddress, actInstanceSequence, srcInst.AbsoluteReportTimer);

                    } else if (p2 == 40001) {
                        trgInst.LightDeadTimer = srcInst.LightDeadTimer;
                        crtChannel.CtrlInstance.setLightDeadTimer(actSensorAddress, actInstanceSequence, srcInst.LightDeadTimer);

                    } else if (p2 == 40002) {
                        trgInst.LightReportTimer = srcInst.LightReportTimer;
                        crtChannel.CtrlInstance.setLightReportTimer(actSensorAddress, actInstanceSequence, srcInst.LightReportTimer);

                    } else if (p2 == 40003) {
                        trgInst.LightHysteresis = srcInst.LightHysteresis;
                        crtChannel.CtrlInstance.setLightHysteresis(actSensorAddress, actInstanceSequence, srcInst.LightHysteresis);

                    } else if (p2 == 40004) {
                        trgInst.LightHysteresisMin = srcInst.LightHysteresisMin;
                        crtChannel.CtrlInstance.setLightHysteresisMinimum(actSensorAddress, actInstanceSequence, srcInst.LightHysteresisMin);

                    } else if (p2 == 50001) {
                        trgInst.PushButtonShortTimer = srcInst.PushButtonShortTimer;
                        crtChannel.CtrlInstance.setPushButtonShortTimer(actSensorAddress, actInstanceSequence, srcInst.PushButtonShortTimer);

                    } else if (p2 == 50002) {
                        trgInst.PushButtonDoubleTimer = srcInst.PushButtonDoubleTimer;
                        crtChannel.CtrlInstance.setPushButtonDoubleTimer(actSensorAddress, actInstanceSequence, srcInst.PushButtonDoubleTimer);

                    } else if (p2 == 50003) {
                        trgInst.PushButtonRepeatTimer = srcInst.PushButtonRepeatTimer;
                        crtChannel.CtrlInstance.setPushButtonRepeatTimer(actSensorAddress, actInstanceSequence, srcInst.PushButtonRepeatTimer);

                    } else if (p2 == 50004) {
                        trgInst.PushButtonStuckTimer = srcInst.PushButtonStuckTimer;
                        crtChannel.CtrlInstance.setPushButtonStuckTimer(actSensorAddress, actInstanceSequence, srcInst.PushButtonStuckTimer);

                    } else if (p2 == 80001) {
                        // The 800xx branches follow the 10006 pattern. They touch no cached
                        // instance and always send through srcChnnel, once per matching loop pass.
                        srcChnnel.CtrlInstance.setGeneralReportTimer(actSensorAddress, actInstanceSequence, srcInst.GeneralReportTimer);

                    } else if (p2 == 80002) {
                        srcChnnel.CtrlInstance.setGeneralDeadTimer(actSensorAddress, actInstanceSequence, srcInst.GeneralDeadTimer);

                    } else if (p2 == 80003) {
                        srcChnnel.CtrlInstance.setGeneralHysteresis(actSensorAddress, actInstanceSequence, srcInst.GeneralHysteresis);

                    } else if (p2 == 80004) {
                        srcChnnel.CtrlInstance.setGeneralAlarmReportTimer(actSensorAddress, actInstanceSequence, srcInst.GeneralAlarmReportTimer);

                    } else if (p2 == 80005) {
                        // GeneralHysteresisMin is cast to int before it is sent.
                        srcChnnel.CtrlInstance.setGeneralHysteresisMinimum(actSensorAddress, actInstanceSequence, (int)srcInst.GeneralHysteresisMin);

                    } else if (p2 == 80006) {
                        srcChnnel.CtrlInstance.setGeneralMagnitude(actSensorAddress, actInstanceSequence, srcInst.GeneralMagnitude);

                    } else if (p2 == 80007) {
                        srcChnnel.CtrlInstance.setGeneralAlarmType(actSensorAddress, actInstanceSequence, srcInst.GeneralAlarmType);

                    } else if (p2 == 80008) {
                        srcChnnel.CtrlInstance.setGeneralAlarm0(actSensorAddress, actInstanceSequence, srcInst.GeneralAlarm0);

                    }else if (p2 == 80009){
                        srcChnnel.CtrlInstance.setGeneralAlarm1(actSensorAddress, actInstanceSequence, srcInst.GeneralAlarm1);

                    }else if (p2 == 80010){
                        srcChnnel.CtrlInstance.setGeneralAlarm2(actSensorAddress, actInstanceSequence, srcInst.GeneralAlarm2);

                    }else if (p2 == 80011){
                        srcChnnel.CtrlInstance.setGeneralAlarm3(actSensorAddress, actInstanceSequence, srcInst.GeneralAlarm3);

                    }else if (p2 == 80012){
                        srcChnnel.CtrlInstance.setGeneralAlarm0Hysteresis(actSensorAddress, actInstanceSequence, srcInst.GeneralAlarmHysteresis0);

                    }else if (p2 == 80013){
                        srcChnnel.CtrlInstance.setGeneralAlarm1Hysteresis(actSensorAddress, actInstanceSequence, srcInst.GeneralAlarmHysteresis1);

                    }else if (p2 == 80014){
                        srcChnnel.CtrlInstance.setGeneralAlarm2Hysteresis(actSensorAddress, actInstanceSequence, srcInst.GeneralAlarmHysteresis2);

                    }else if (p2 == 80015){
                        srcChnnel.CtrlInstance.setGeneralAlarm3Hysteresis(actSensorAddress, actInstanceSequence, srcInst.GeneralAlarmHysteresis3);
                    }
                }
            }

        }

        /// <summary>
        /// Applies the translations under the DALI103INSTANCE key, first to this control's children
        /// by name and then to the suplTexts set. The Str fields are read afterwards, so they
        /// receive the translated text.
        /// </summary>
        public void changeLanguageTextAtPost() {
            ToolDisplayLanguage.roundDisplayTextByName(this, "DALI103INSTANCE");
            ToolDisplayLanguage.roundDisplayTextOfSets(suplTexts, "DALI103INSTANCE");

            Str1 = suplTexts["msgK01"];
            Str2 = suplTexts["msgK02"];
            Str3 = suplTexts["msgK03"];
            Str4 = suplTexts["msgK04"];
            Str5 = suplTexts["msgK05"];
            Str6 = suplTexts["msgK06"];

            // The message keys skip from msgK06 to msgK12. Str7 to Str10 map to msgK12 to msgK15.
            Str7 = suplTexts["msgK12"];
            Str8 = suplTexts["msgK13"];
            Str9 = suplTexts["msgK14"];
            Str10 = suplTexts["msgK15"];
        }

        /// <summary>
        /// Rewrites only the box that raised the event, using the value already stored on
        /// actInstance. What the user typed is replaced by the value that actually took effect,
        /// converted to display units.
        /// </summary>
        private void txtBox_Leave(object sender, EventArgs e) {
            // With no device or instance selected, nothing is rewritten and stopHandleEvents is
            // left unchanged.
            if (this.actDevice == null || this.actInstance == null) return;

            // The flag stays set while the text is assigned and is cleared at the end. Code that
            // checks it can then tell these assignments apart from user edits.
            stopHandleEvents = true;

            /* reducing values on exit to indicate effective change */
            if (sender == OCPdeadTimer) {
                // The stored dead timer counts steps of 50. For example, a stored 3 is shown as
                // "150".
                OCPdeadTimer.Text = (this.actInstance.OccupancyDeadTimer * 50).ToString();
            }
            if (sender == OCPholdTimer) {
                // A stored hold timer of 0 is shown as "1", not "0". Any other value is multiplied
                // by 10, so a stored 6 is shown as "60".
                if (actInstance.OccupancyHoldTimer == 0)
                    OCPholdTimer.Text = "1";
                else
                    OCPholdTimer.Text = (this.actInstance.OccupancyHoldTimer * 10).ToString();
            }
            if (sender == OCPreportTimer) {
                // The report timer, detection range and sensitivity are shown unscaled.
                OCPreportTimer.Text = this.actInstance.OccupancyReportTimer.ToString();
            }
            if (sender == OCPdetRange) {
                OCPdetRange.Text = this.actInstance.OccupancyDetectRange.ToString();
            }
            if (sender == OCPdetSensitive) {
                OCPdetSensitive.Text = this.actInstance.OccupancySensitivity.ToString();
            }

            if (sender == BTNshortTimer) {
                // The short, double and repeat timers are stored in steps of 20. For example, a
                // stored 5 is shown as "100". The stuck timer below is shown unscaled.
                BTNshortTimer.Text = (this.actInstance.PushButtonShortTimer * 20).ToString();
            }
            if (sender == BTNdoubleTimer) {
                BTNdoubleTimer.Text = (this.actInstance.PushButtonDoubleTimer * 20).ToString();
            }
            if (sender == BTNrepeatTimer) {
                BTNrepeatTimer.Text = (this.actInstance.PushButtonRepeatTimer * 20).ToString();
            }
            if (sender == BTNstuckTimer) {
                BTNstuckTimer.Text = this.actInstance.PushButtonStuckTimer.ToString();
            }

            if (sender == LTHdeadtimer) {
                // The light dead timer uses the same factor of 50 as the occupancy dead timer. The
                // report timer, hysteresis and hysteresis minimum are shown as stored.
                LTHdeadtimer.Text = (this.actInstance.LightDeadTimer * 50).ToString();
            }
            if (sender == LTHreporttimer) {
                LTHreporttimer.Text = this.actInstance.LightReportTimer.ToString();
            }
            if (sender == LTHhyteresis) {
                LTHhyteresis.Text = this.actInstance.LightHysteresis.ToString();
            }
            if (sender == LTHhytmin) {
                LTHhytmin.Text = this.actInstance.LightHysteresisMin.ToString();
            }

            if (sender == ABSdeadTimer) {
                // The absolute dead timer is scaled by 50 and the absolute report timer is shown
                // as stored.
                ABSdeadTimer.Text = (this.actInstance.AbsoluteDeadTimer * 50).ToString();
            }
            if (sender == ABSreportTimer) {
                ABSreportTimer.Text = this.actInstance.AbsoluteReportTimer.ToString();
            }

            if (sender == genFilter) {
                // The event filter is shown with plain ToString, with no scaling.
                genFilter.Text = this.actInstance.EventFilter.ToString();
            }

            stopHandleEvents = false;
        }
        /// <summary>
        /// Return acts like leaving the box. The key is marked handled, and the same rewrite runs
        /// while focus stays in the box. Other keys pass through untouched.
        /// </summary>
        private void txtBox_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                e.Handled = true;
                txtBox_Leave(sender, e);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // components is disposed only on an explicit dispose and only when it exists. The base
            // dispose runs in every case, after this control's own cleanup.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
