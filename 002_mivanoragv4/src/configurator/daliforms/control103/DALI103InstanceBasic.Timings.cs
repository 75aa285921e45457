/*
 * Reads and writes the timing, measurement and alarm settings of one input instance (actInstance)
 * on a bus device, one feature group at a time, and writes single settings in the background. Each
 * button handler hands a worker method, together with actInstance, to
 * DaemonBackAccessManager.startProcessWaitForm. Upload handlers first ask for a Yes/No
 * confirmation and pass no completion handler. Download handlers pass updateInstData, so the
 * control is refreshed from the values the worker stored in actInstance. Every worker stops early
 * when gateway is null or the ProcessingMessage reports cancel, and addresses the device by
 * OwnerDevice.ShortAddress plus InstanceSequence through tpChnl.CtrlInstance. BackendUpdateRoutine
 * is a static dispatcher that writes one setting chosen by a numeric code; the priority selector
 * queues it with code 10006.
 */
using mivanor.agv4.configurator.daliforms.control103.AGAdvInst;
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.objs;
using System;
using System.Windows.Forms;

namespace mivanor.agv4.configurator.daliforms.control103
{
    public partial class DALI103InstanceBasic : UserControl, LanguagChangable
    {
        /// <summary>
        /// Upload handler for the absolute-input timers. The dialog body is suplTexts["msgK10"] and
        /// the caption is suplTexts["msgK11"], so both follow the language set by
        /// changeLanguageTextAtPost. Any answer other than Yes, including closing the box, leaves
        /// the device untouched.
        /// </summary>
        private void uploadAbsoluteTiming_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show(suplTexts["msgK10"], suplTexts["msgK11"], MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            // The completion handler is null, so nothing is refreshed after the write; the control
            // already shows the values being sent.
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(uploadAbsoluteTiming), null, actInstance, null, null);
        }
        /// <summary>
        /// Cancel is checked once before the first write. Once the dead timer is sent, the report
        /// timer follows even if cancel is requested in between.
        /// </summary>
        private void uploadAbsoluteTiming(ProcessingMessage pm)
        {
            if (gateway == null)
            {
                return;
            }
            if (pm.isCancel())
            {
                return;
            }
            // Both timers are cast to int for the setter, and both use the same address and
            // instance sequence pair.
            tpChnl.CtrlInstance.setAbsoluteDeadTimer(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, (int)actInstance.AbsoluteDeadTimer);
            tpChnl.CtrlInstance.setAbsoluteReportTimer(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, (int)actInstance.AbsoluteReportTimer);
        }

        /// <summary>
        /// Passing updateInstData as the second handler lets the control redisplay the occupancy
        /// values after the worker has copied them into actInstance.
        /// </summary>
        private void downloadOccupancyTiming_Click(object sender, EventArgs e)
        {
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(downloadOccupancyTiming), new DaemonBackAccessManager.SimpleHandler(updateInstData), actInstance, null, null);
        }
        /// <summary>
        /// Reads five occupancy settings with a single cancel check at the start, so a started read
        /// always fills all five fields.
        /// </summary>
        void downloadOccupancyTiming(ProcessingMessage pm)
        {
            if (gateway == null)
            {
                return;
            }
            if (pm.isCancel())
            {
                return;
            }
            // Each getter result is cast to ushort, so only its low 16 bits are kept in
            // actInstance.
            actInstance.OccupancyDeadTimer = (ushort)tpChnl.CtrlInstance.getOccupancyDeadTimer(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence);
            actInstance.OccupancyDetectRange = (ushort)tpChnl.CtrlInstance.getOccupancyRange(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence);
            actInstance.OccupancyHoldTimer = (ushort)tpChnl.CtrlInstance.getOccupancyHoldTimer(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence);
            actInstance.OccupancyReportTimer = (ushort)tpChnl.CtrlInstance.getOccupancyReportTimer(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence);
            actInstance.OccupancySensitivity = (ushort)tpChnl.CtrlInstance.getOccupancySensitive(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence);
        }

        /// <summary>
        /// Same confirmation rule as the other upload buttons: only an explicit Yes starts the
        /// write.
        /// </summary>
        private void uploadOccupancyTiming_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show(suplTexts["msgK10"], suplTexts["msgK11"], MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(uploadOccupancyTiming), null, actInstance, null, null);
        }
        /// <summary>
        /// Writes the occupancy settings in a fixed order: event filter, dead, hold and report
        /// timers, then range and sensitivity. Cancel is checked between writes, so a cancel
        /// part-way through leaves the earlier writes already applied on the device.
        /// </summary>
        private void uploadOccupancyTiming(ProcessingMessage pm)
        {
            if (gateway == null)
            {
                return;
            }
            if (pm.isCancel())
            {
                return;
            }
            // The event filter is sent with the byte-sized setter here. BackendUpdateRoutine can
            // also send it through the long-sized setter (code 9001).
            tpChnl.CtrlInstance.setInstanceEventFilterByte(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, actInstance.EventFilter);
            if (pm.isCancel())
            {
                return;
            }
            tpChnl.CtrlInstance.setOccupanyDeadTimer(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, (int)actInstance.OccupancyDeadTimer);
            if (pm.isCancel())
            {
                return;
            }
            tpChnl.CtrlInstance.setOccupanyHoldTimer(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, (int)actInstance.OccupancyHoldTimer);
            if (pm.isCancel())
            {
                return;
            }
            tpChnl.CtrlInstance.setOccupanyReportTimer(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, (int)actInstance.OccupancyReportTimer);
            if (pm.isCancel())
            {
                return;
            }
            // Range is written only when the instance reports support for it. Otherwise the stored
            // OccupancyDetectRange is not sent.
            if (actInstance.isOccupancySupportRange())
            {
                tpChnl.CtrlInstance.setOccupanyDetectRange(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, (int)actInstance.OccupancyDetectRange);
            }
            if (pm.isCancel())
            {
                return;
            }
            // Sensitivity follows the same support test, using a separate capability check.
            if (actInstance.isOccupancySupportSensitive())
            {
                tpChnl.CtrlInstance.setOccupancySensitive(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, (int)actInstance.OccupancySensitivity);
            }
            if (pm.isCancel())
            {
                return;
            }
        }

        /// <summary>
        /// The download completes through updateInstData so the light fields on screen reflect the
        /// device values.
        /// </summary>
        private void downloadLightTiming_Click(object sender, EventArgs e)
        {
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(downloadLightTiming), new DaemonBackAccessManager.SimpleHandler(updateInstData), actInstance, null, null);
        }
        /// <summary>
        /// Reads four light settings after a single cancel check, truncating each result to ushort.
        /// </summary>
        private void downloadLightTiming(ProcessingMessage pm)
        {
            if (gateway == null)
            {
                return;
            }
            if (pm.isCancel())
            {
                return;
            }
            actInstance.LightDeadTimer = (ushort)tpChnl.CtrlInstance.getLightDeadTimer(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence);
            actInstance.LightHysteresis = (ushort)tpChnl.CtrlInstance.getLightHysteresis(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence);
            actInstance.LightHysteresisMin = (ushort)tpChnl.CtrlInstance.getLightHysteresisMinimum(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence);
            actInstance.LightReportTimer = (ushort)tpChnl.CtrlInstance.getLightReportTimer(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence);
        }

        /// <summary>
        /// Only a Yes answer queues uploadLightTiming. Unlike the download buttons, no refresh
        /// handler is given.
        /// </summary>
        private void uploadLightTiming_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show(suplTexts["msgK10"], suplTexts["msgK11"], MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(uploadLightTiming), null, actInstance, null, null);
        }
        /// <summary>
        /// Sends dead timer, report timer, hysteresis and hysteresis minimum in that order, with a
        /// cancel check before each. A cancel stops the remaining writes but does not undo the ones
        /// already sent.
        /// </summary>
        private void uploadLightTiming(ProcessingMessage pm)
        {
            if (gateway == null)
            {
                return;
            }
            if (pm.isCancel())
            {
                return;
            }
            // The int casts widen the stored values without changing them.
            tpChnl.CtrlInstance.setLightDeadTimer(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, (int)actInstance.LightDeadTimer);
            if (pm.isCancel())
            {
                return;
            }
            tpChnl.CtrlInstance.setLightReportTimer(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, (int)actInstance.LightReportTimer);
            if (pm.isCancel())
            {
                return;
            }
            tpChnl.CtrlInstance.setLightHysteresis(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, (int)actInstance.LightHysteresis);
            if (pm.isCancel())
            {
                return;
            }
            tpChnl.CtrlInstance.setLightHysteresisMinimum(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, (int)actInstance.LightHysteresisMin);
        }

        /// <summary>
        /// General info is read-only from this control. Its results reach the screen through
        /// updateInstData.
        /// </summary>
        private void downloadGeneralInfo_Click(object sender, EventArgs e)
        {
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(downloadGeneralInfo), new DaemonBackAccessManager.SimpleHandler(updateInstData), actInstance, null, null);
        }
        /// <summary>
        /// Reads measurement variable 2 and the block 27..43 from the device and decodes them into
        /// the general measurement fields of actInstance. The indexed reads and the Next reads must
        /// run in this order.
        /// </summary>
        private void downloadGeneralInfo(ProcessingMessage pm)
        {
            if (gateway == null)
            {
                return;
            }
            if (pm.isCancel())
            {
                return;
            }
            // The array is sized and indexed by variable number, so measurementData[i] holds
            // variable i; only 2 and 27..43 are filled here and the rest stay zero.
            byte[] measurementData = new byte[44];
            // Variables 2 and 27 are fetched by explicit index. The read of 27 is what the
            // following Next calls continue from.
            measurementData[2] = (byte)tpChnl.CtrlInstance.getGeneralMeasurementVariable(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, 2);
            measurementData[27] = (byte)tpChnl.CtrlInstance.getGeneralMeasurementVariable(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, 27);

            // The loop never passes i to the device. Each Next call returns whatever follows the
            // previous read, so element i is filled correctly only because the reads stay
            // sequential, from 28 up to Length-1 = 43. No cancel check runs inside this loop.
            for (int i = 28; i < measurementData.Length; i++)
            {
                measurementData[i] = (byte)tpChnl.CtrlInstance.getGeneralMeasurementVariableNext(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence);
            }
            // Only bit 0 of variable 2 is used. For example, 0x03 gives signed = true and 0x02
            // gives signed = false.
            actInstance.GeneralMeasureValueSigned = (measurementData[2] & 1) != 0;
            // The unit is a single byte, widened to ushort. The extended unit is the big-endian
            // pair that follows.
            actInstance.GeneralMeasurementUnit = (ushort)(measurementData[27] & 0xff);
            // Two-byte big-endian value, e.g. measurementData[28]=0x12, measurementData[29]=0x34 gives 0x1234.
            actInstance.GeneralMeasurementUnitExt = ((uint)(measurementData[28] & 0xff) << 8) | ((uint)(measurementData[29] & 0xff));
            // The quantity name follows the same pattern as the unit: one byte here, then a
            // two-byte big-endian extension at 31..32.
            actInstance.GeneralQuantityName = (ushort)(measurementData[30] & 0xff);
            actInstance.GeneralQuantityNameExt = ((uint)(measurementData[31] & 0xff) << 8) | ((uint)(measurementData[32] & 0xff));
            actInstance.GeneralMagnitude = (ushort)(measurementData[33] & 0xff);
            // The phase maximum and minimum magnitudes are single bytes at 34 and 35, right after
            // the magnitude at 33.
            actInstance.GeneralMagnitudePhMax = (ushort)(measurementData[34] & 0xff);
            actInstance.GeneralMagnitudePhMin = (ushort)(measurementData[35] & 0xff);
            // Four-byte big-endian value, e.g. measurementData[36..39] = 0x00,0x01,0x02,0x03 gives 0x00010203
            // = 66051.
            actInstance.GeneralMaxMeasuredValue = ((ulong)(measurementData[36] & 0xff) << 24) | ((ulong)(measurementData[37] & 0xff) << 16) | ((ulong)(measurementData[38] & 0xff) << 8) | ((ulong)(measurementData[39] & 0xff));
            // The minimum uses the same four-byte big-endian layout as the maximum, taken from
            // 40..43. For example, 0x00,0x00,0x01,0x00 gives 256.
            actInstance.GeneralMinMeasuredValue = ((ulong)(measurementData[40] & 0xff) << 24) | ((ulong)(measurementData[41] & 0xff) << 16) | ((ulong)(measurementData[42] & 0xff) << 8) | ((ulong)(measurementData[43] & 0xff));
        }

        /// <summary>
        /// General timings are refreshed on screen through updateInstData after the worker
        /// finishes.
        /// </summary>
        private void downloadGeneralTiming_Click(object sender, EventArgs e)
        {
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(downloadGeneralTiming), new DaemonBackAccessManager.SimpleHandler(updateInstData), actInstance, null, null);
        }
        /// <summary>
        /// Reads the five general timers after one cancel check. Each result is cast to ushort,
        /// keeping its low 16 bits.
        /// </summary>
        private void downloadGeneralTiming(ProcessingMessage pm)
        {
            if (gateway == null)
            {
                return;
            }
            if (pm.isCancel())
            {
                return;
            }
            actInstance.GeneralDeadTimer = (ushort)tpChnl.CtrlInstance.getGeneralDeadTimer(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence);
            actInstance.GeneralHysteresis = (ushort)tpChnl.CtrlInstance.getGeneralHysteresis(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence);
            actInstance.GeneralHysteresisMin = (ushort)tpChnl.CtrlInstance.getGeneralHysteresisMinimum(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence);
            actInstance.GeneralReportTimer = (ushort)tpChnl.CtrlInstance.getGeneralReportTimer(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence);
            actInstance.GeneralAlarmReportTimer = (ushort)tpChnl.CtrlInstance.getGeneralAlarmReportTimer(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence);
        }

        /// <summary>
        /// Confirmation-guarded upload of the general info group. Of this group, only the magnitude
        /// is written back.
        /// </summary>
        private void uploadGeneralInfo_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show(suplTexts["msgK10"], suplTexts["msgK11"], MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(uploadGeneralInfo), null, actInstance, null, null);
        }
        /// <summary>
        /// Only the magnitude is sent. The other general info fields read by downloadGeneralInfo
        /// are not written here.
        /// </summary>
        private void uploadGeneralInfo(ProcessingMessage pm)
        {
            if (gateway == null)
            {
                return;
            }
            if (pm.isCancel())
            {
                return;
            }
            // The magnitude goes out with the same address and instance pair as every other setter
            // in this control.
            tpChnl.CtrlInstance.setGeneralMagnitude(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, (int)actInstance.GeneralMagnitude);
        }

        /// <summary>
        /// Confirmation-guarded upload of the five general timers.
        /// </summary>
        private void uploadGeneralTiming_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show(suplTexts["msgK10"], suplTexts["msgK11"], MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(uploadGeneralTiming), null, actInstance, null, null);
        }
        /// <summary>
        /// The five writes run back to back after a single cancel check. A cancel requested during
        /// them takes effect only after all five are sent.
        /// </summary>
        private void uploadGeneralTiming(ProcessingMessage pm)
        {
            if (gateway == null)
            {
                return;
            }
            if (pm.isCancel())
            {
                return;
            }
            // Order: dead timer, hysteresis, hysteresis minimum, report timer, alarm report timer.
            // The order is the same as the download reads, apart from the last two.
            tpChnl.CtrlInstance.setGeneralDeadTimer(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, (int)actInstance.GeneralDeadTimer);
            tpChnl.CtrlInstance.setGeneralHysteresis(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, (int)actInstance.GeneralHysteresis);
            tpChnl.CtrlInstance.setGeneralHysteresisMinimum(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, (int)actInstance.GeneralHysteresisMin);
            tpChnl.CtrlInstance.setGeneralReportTimer(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, (int)actInstance.GeneralReportTimer);
            tpChnl.CtrlInstance.setGeneralAlarmReportTimer(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, (int)actInstance.GeneralAlarmReportTimer);
        }

        /// <summary>
        /// Alarm values are read in the background and shown through updateInstData when done.
        /// </summary>
        private void downloadGeneralAlarm_Click(object sender, EventArgs e)
        {
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(downloadGeneralAlarm), new DaemonBackAccessManager.SimpleHandler(updateInstData), actInstance, null, null);
        }
        /// <summary>
        /// Reads measurement variables 0..26 and decodes the alarm activation, four thresholds and
        /// four hysteresis values. Every value is assigned only after the whole loop has finished,
        /// so a cancel at any point leaves actInstance unchanged.
        /// </summary>
        private void downloadGeneralAlarm(ProcessingMessage pm)
        {
            if (gateway == null)
            {
                return;
            }
            // The buffer has the same 44-entry, variable-indexed layout as in downloadGeneralInfo.
            // Only entries 0..26 are filled here.
            byte[] measurementData = new byte[44];
            if (pm.isCancel())
            {
                return;
            }
            // Variable 0 is read by explicit index. The Next calls that follow continue from it.
            measurementData[0] = (byte)tpChnl.CtrlInstance.getGeneralMeasurementVariable(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, 0);

            // The loop runs i = 1..26 in order, so each Next result lands at its own variable
            // number. Entries 1 and 2 are read to keep that alignment. Unlike downloadGeneralInfo,
            // cancel is checked before every read.
            for (int i = 1; i < 27; i++)
            {
                if (pm.isCancel())
                {
                    return;
                }
                measurementData[i] = (byte)tpChnl.CtrlInstance.getGeneralMeasurementVariableNext(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence);
            }
            // The activation is the single byte of variable 0.
            actInstance.GeneralAlarmActivation = (ushort)(measurementData[0] & 0xff);
            // Each threshold and each hysteresis is a three-byte big-endian value. Thresholds 0..3
            // sit at 3..14 and their hysteresis at 15..26, each three bytes apart; e.g.
            // measurementData[3..5] = 0x01,0x02,0x03 gives 66051.
            actInstance.GeneralAlarm0 = ((uint)(measurementData[3] & 0xff) << 16) | ((uint)(measurementData[4] & 0xff) << 8) | ((uint)(measurementData[5] & 0xff));
            actInstance.GeneralAlarmHysteresis0 = ((uint)(measurementData[15] & 0xff) << 16) | ((uint)(measurementData[16] & 0xff) << 8) | ((uint)(measurementData[17] & 0xff));
            // Alarms 1..3 and their hysteresis use the same three-byte layout, stepping by three
            // bytes. For example, alarm 2 uses 9..11 and its hysteresis uses 21..23.
            actInstance.GeneralAlarm1 = ((uint)(measurementData[6] & 0xff) << 16) | ((uint)(measurementData[7] & 0xff) << 8) | ((uint)(measurementData[8] & 0xff));
            actInstance.GeneralAlarmHysteresis1 = ((uint)(measurementData[18] & 0xff) << 16) | ((uint)(measurementData[19] & 0xff) << 8) | ((uint)(measurementData[20] & 0xff));
            actInstance.GeneralAlarm2 = ((uint)(measurementData[9] & 0xff) << 16) | ((uint)(measurementData[10] & 0xff) << 8) | ((uint)(measurementData[11] & 0xff));
            actInstance.GeneralAlarmHysteresis2 = ((uint)(measurementData[21] & 0xff) << 16) | ((uint)(measurementData[22] & 0xff) << 8) | ((uint)(measurementData[23] & 0xff));
            actInstance.GeneralAlarm3 = ((uint)(measurementData[12] & 0xff) << 16) | ((uint)(measurementData[13] & 0xff) << 8) | ((uint)(measurementData[14] & 0xff));
            actInstance.GeneralAlarmHysteresis3 = ((uint)(measurementData[24] & 0xff) << 16) | ((uint)(measurementData[25] & 0xff) << 8) | ((uint)(measurementData[26] & 0xff));
        }

        /// <summary>
        /// Only an explicit Yes starts the alarm upload.
        /// </summary>
        private void uploadGeneralAlarm_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show(suplTexts["msgK10"], suplTexts["msgK11"], MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(uploadGeneralAlarm), null, actInstance, null, null);
        }
        /// <summary>
        /// Writes the alarm type, then each threshold followed by its hysteresis, for alarms 0 to
        /// 3. Cancel is checked before every write, so a stop leaves a prefix of the list applied.
        /// The method is public and can be passed as a ProcessHandler from elsewhere.
        /// </summary>
        public void uploadGeneralAlarm(ProcessingMessage pm)
        {
            if (gateway == null)
            {
                return;
            }
            if (pm.isCancel())
            {
                return;
            }
            // The alarm type is sent first. downloadGeneralAlarm does not read the type; it reads
            // the activation byte instead.
            tpChnl.CtrlInstance.setGeneralAlarmType(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, (int)actInstance.GeneralAlarmType);
            if (pm.isCancel())
            {
                return;
            }
            // The threshold and hysteresis values are cast to int for the setter. Their three-byte
            // decoded range, up to 16777215, fits without change.
            tpChnl.CtrlInstance.setGeneralAlarm0(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, (int)actInstance.GeneralAlarm0);
            if (pm.isCancel())
            {
                return;
            }
            tpChnl.CtrlInstance.setGeneralAlarm0Hysteresis(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, (int)actInstance.GeneralAlarmHysteresis0);
            if (pm.isCancel())
            {
                return;
            }
            tpChnl.CtrlInstance.setGeneralAlarm1(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, (int)actInstance.GeneralAlarm1);
            if (pm.isCancel())
            {
                return;
            }
            tpChnl.CtrlInstance.setGeneralAlarm1Hysteresis(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, (int)actInstance.GeneralAlarmHysteresis1);
            if (pm.isCancel())
            {
                return;
            }
            tpChnl.CtrlInstance.setGeneralAlarm2(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, (int)actInstance.GeneralAlarm2);
            if (pm.isCancel())
            {
                return;
            }
            tpChnl.CtrlInstance.setGeneralAlarm2Hysteresis(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, (int)actInstance.GeneralAlarmHysteresis2);
            if (pm.isCancel())
            {
                return;
            }
            tpChnl.CtrlInstance.setGeneralAlarm3(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, (int)actInstance.GeneralAlarm3);
            if (pm.isCancel())
            {
                return;
            }
            tpChnl.CtrlInstance.setGeneralAlarm3Hysteresis(actInstance.OwnerDevice.ShortAddress, actInstance.InstanceSequence, (int)actInstance.GeneralAlarmHysteresis3);
        }

        /// <summary>
        /// Maps the priority combo box onto actInstance.Priority and queues a background write of
        /// just that setting.
        /// </summary>
        private void instPrio_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While stopHandleEvents is true, selection changes are ignored and nothing is queued
            // or marked as changed.
            if (stopHandleEvents)
            {
                return;
            }
            if (actInstance == null)
            {
                return;
            }

            // Example: SelectedIndex 3 gives priority 5 and is kept. The "Unknown" item at index 4
            // gives 6, and no selection (-1) gives 1; both are replaced by 0 below.
            actInstance.Priority = (ushort)(this.instPrio.SelectedIndex + 2);
            // The items are priorities 2..5, then "Unknown": item n is priority n + 2. Only 2..5
            // are kept; "Unknown" (or no item) is stored as 0. This runs before queueing, so the
            // queued write sends the adjusted value.
            if ((actInstance.Priority > 5) || (actInstance.Priority < 2))
            {
                actInstance.Priority = 0;
            }

            // The queued call is BackendUpdateRoutine with p1 = actInstance and p2 = 10006. Its
            // switch maps 10006 to setInstanceEventPriority, so only the priority is written.
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, actInstance, 10006, 0, 0);
            // dataupdated is set even though the write is only queued here, not yet completed.
            this.dataupdated = true;
        }

        /// <summary>
        /// Full upload of the instance: first the basic data, then, if not cancelled, the advanced
        /// settings of whatever control the parser returns for this instance.
        /// </summary>
        public void uploadAdvData(ProcessingMessage pm)
        {
            if (gateway == null)
            {
                return;
            }
            // CancelReading is cleared before the upload starts.
            gateway.DALIQuicks.CancelReading = false;
            // pm.Cancel.Value is passed by reference, so the upload call and the progress dialog
            // share one cancel flag. The channel is chosen by the owner device's ChannelID.
            gateway.DALIQuicks.uploadDALI103Instance(gateway.Channels[actInstance.OwnerDevice.ChannelID], actInstance, ref pm.Cancel.Value, false);

            // If the basic upload ends with the cancel flag set, the advanced part is skipped
            // entirely.
            if (pm.Cancel.Value)
            {
                return;
            }
            // The advanced part runs only when the returned control implements
            // ControlInstanceFullUploader. Any other control type, or null, ends the method after
            // the basic upload.
            UserControl uc = ControlInstanceParser.getInstanceAdvAppController(gateway, actInstance, false);
            if ((uc != null) && (uc is ControlInstanceFullUploader))
            {
                ((ControlInstanceFullUploader)uc).doUploadInstanceAdvance(actInstance.OwnerDevice, actInstance.InstanceSequence, true, pm);
            }
        }
        /// <summary>
        /// Static writer for one setting of one input instance. It takes all context from p1,
        /// walking up to the owner device and its channel, rather than using this control's fields,
        /// so it can run from the background queue. p2 selects the setting. An unrecognised code, a
        /// p1 of another type, or a missing owner or channel all result in no write.
        /// </summary>
        public static void BackendUpdateRoutine(Object p1, int p2 = 0, int p3 = 0, int p4 = 0)
        {
            if (p1 == null)
            {
                return;
            }
            // Only DALI103InputInstance objects are handled; any other object in p1 returns
            // silently.
            if (!(p1 is DALI103InputInstance))
            {
                return;
            }
            DALI103InputInstance inst = (DALI103InputInstance)p1;
            DALI103Inputs parent = inst.OwnerDevice;
            if (parent == null)
            {
                return;
            }
            // The write goes through the device's own OwnerChannel, not through tpChnl as the
            // button workers do.
            DALIChannelControl ctrl = parent.OwnerChannel;
            if (ctrl == null)
            {
                return;
            }
            DALIAddress address = parent.ShortAddress;
            // The instance sequence is narrowed to short before it is passed to every setter.
            short inst_seq = (short)inst.InstanceSequence;
            // The codes are grouped by range: 9000s for event filter, 10000s for general instance
            // settings, 20000s for occupancy, 30000s for absolute, 40000s for light, 50000s for
            // push-button and 80000s for general measurement. Each case sends the current value
            // held on the instance.
            switch (p2)
            {
                // 9000 and 9001 both send EventFilter, through the byte-sized and long-sized
                // setters respectively.
                case 9000:
                    ctrl.CtrlInstance.setInstanceEventFilterByte(address, inst_seq, inst.EventFilter);
                    break;
                case 9001:
                    ctrl.CtrlInstance.setInstanceEventFilterLong(address, inst_seq, inst.EventFilter);
                    break;
                // Enabled state is sent as the result of isEnabled(), not as a stored field.
                case 10001:
                    ctrl.CtrlInstance.setInstanceEnableness(address, inst_seq, inst.isEnabled());
                    break;
                case 10002:
                    ctrl.CtrlInstance.setInstancePrimaryGroup(address, inst_seq, inst.PrimaryGroup);
                    break;
                case 10003:
                    ctrl.CtrlInstance.setInstanceGroup1(address, inst_seq, inst.Group1);
                    break;
                case 10004:
                    ctrl.CtrlInstance.setInstanceGroup2(address, inst_seq, inst.Group2);
                    break;
                case 10005:
                    ctrl.CtrlInstance.setInstanceEventScheme(address, inst_seq, inst.EventScheme);
                    break;
                case 10006:
                    ctrl.CtrlInstance.setInstanceEventPriority(address, inst_seq, inst.Priority);
                    break;
                // The occupancy codes cover the same five values as uploadOccupancyTiming. Here
                // range and sensitivity are written without checking whether the instance supports
                // them.
                case 20001:
                    ctrl.CtrlInstance.setOccupanyDeadTimer(address, inst_seq, (int)inst.OccupancyDeadTimer);
                    break;
                case 20002:
                    ctrl.CtrlInstance.setOccupanyReportTimer(address, inst_seq, (int)inst.OccupancyReportTimer);
                    break;
                case 20003:
                    ctrl.CtrlInstance.setOccupanyHoldTimer(address, inst_seq, (int)inst.OccupancyHoldTimer);
                    break;
                case 20004:
                    ctrl.CtrlInstance.setOccupanyDetectRange(address, inst_seq, (int)inst.OccupancyDetectRange);
                    break;
                case 20005:
                    ctrl.CtrlInstance.setOccupancySensitive(address, inst_seq, (int)inst.OccupancySensitivity);
                    break;
                case 30001:
                    ctrl.CtrlInstance.setAbsoluteDeadTimer(address, inst_seq, (int)inst.AbsoluteDeadTimer);
                    break;
                case 30002:
                    ctrl.CtrlInstance.setAbsoluteReportTimer(address, inst_seq, (int)inst.AbsoluteReportTimer);
                    break;
                case 40001:
                    ctrl.CtrlInstance.setLightDeadTimer(address, inst_seq, (int)inst.LightDeadTimer);
                    break;
                case 40002:
                    ctrl.CtrlInstance.setLightReportTimer(address, inst_seq, (int)inst.LightReportTimer);
                    break;
                case 40003:
                    ctrl.CtrlInstance.setLightHysteresis(address, inst_seq, (int)inst.LightHysteresis);
                    break;
                case 40004:
                    ctrl.CtrlInstance.setLightHysteresisMinimum(address, inst_seq, (int)inst.LightHysteresisMin);
                    break;
                // The push-button timers are written only through these codes; this control has no
                // button worker for them.
                case 50001:
                    ctrl.CtrlInstance.setPushButtonShortTimer(address, inst_seq, (int)inst.PushButtonShortTimer);
                    break;
                case 50002:
                    ctrl.CtrlInstance.setPushButtonDoubleTimer(address, inst_seq, (int)inst.PushButtonDoubleTimer);
                    break;
                case 50003:
                    ctrl.CtrlInstance.setPushButtonRepeatTimer(address, inst_seq, (int)inst.PushButtonRepeatTimer);
                    break;
                case 50004:
                    ctrl.CtrlInstance.setPushButtonStuckTimer(address, inst_seq, (int)inst.PushButtonStuckTimer);
                    break;
                // In the 80000 group, the order of codes differs from the upload methods. For
                // example, 80001 is the report timer and 80002 is the dead timer.
                case 80001:
                    ctrl.CtrlInstance.setGeneralReportTimer(address, inst_seq, (int)inst.GeneralReportTimer);
                    break;
                case 80002:
                    ctrl.CtrlInstance.setGeneralDeadTimer(address, inst_seq, (int)inst.GeneralDeadTimer);
                    break;
                case 80003:
                    ctrl.CtrlInstance.setGeneralHysteresis(address, inst_seq, (int)inst.GeneralHysteresis);
                    break;
                case 80004:
                    ctrl.CtrlInstance.setGeneralAlarmReportTimer(address, inst_seq, (int)inst.GeneralAlarmReportTimer);
                    break;
                case 80005:
                    ctrl.CtrlInstance.setGeneralHysteresisMinimum(address, inst_seq, (int)inst.GeneralHysteresisMin);
                    break;
                case 80006:
                    ctrl.CtrlInstance.setGeneralMagnitude(address, inst_seq, (int)inst.GeneralMagnitude);
                    break;
                case 80007:
                    ctrl.CtrlInstance.setGeneralAlarmType(address, inst_seq, (int)inst.GeneralAlarmType);
                    break;
                case 80008:
                    ctrl.CtrlInstance.setGeneralAlarm0(address, inst_seq, (int)inst.GeneralAlarm0);
                    break;
                case 80009:
                    ctrl.CtrlInstance.setGeneralAlarm1(address, inst_seq, (int)inst.GeneralAlarm1);
                    break;
                case 80010:
                    ctrl.CtrlInstance.setGeneralAlarm2(address, inst_seq, (int)inst.GeneralAlarm2);
                    break;
                case 80011:
                    ctrl.CtrlInstance.setGeneralAlarm3(address, inst_seq, (int)inst.GeneralAlarm3);
                    break;
                case 80012:
                    ctrl.CtrlInstance.setGeneralAlarm0Hysteresis(address, inst_seq, (int)inst.GeneralAlarmHysteresis0);
                    break;
                case 80013:
                    ctrl.CtrlInstance.setGeneralAlarm1Hysteresis(address, inst_seq, (int)inst.GeneralAlarmHysteresis1);
                    break;
                case 80014:
                    ctrl.CtrlInstance.setGeneralAlarm2Hysteresis(address, inst_seq, (int)inst.GeneralAlarmHysteresis2);
                    break;
                case 80015:
                    ctrl.CtrlInstance.setGeneralAlarm3Hysteresis(address, inst_seq, (int)inst.GeneralAlarmHysteresis3);
                    break;
            }
        }

        /// <summary>
        /// Called after the display language changes. It re-applies localized text under the
        /// "DALI103INSTANCE" key to the controls and to suplTexts, then copies the cached strings.
        /// </summary>
        public void changeLanguageTextAtPost()
        {

            // The controls are relabelled first, then suplTexts, which also holds the msgK10 and
            // msgK11 confirmation texts used by the upload buttons.
            ToolDisplayLanguage.roundDisplayTextByName(this, "DALI103INSTANCE");
            ToolDisplayLanguage.roundDisplayTextOfSets(suplTexts, "DALI103INSTANCE");
            // Str1..Str6 are copied from suplTexts only after the set has been refreshed above.
            // Copying earlier would keep the previous language's text.
            this.Str1 = suplTexts["msgK01"];
            this.Str2 = suplTexts["msgK02"];
            this.Str3 = suplTexts["msgK03"];
            this.Str4 = suplTexts["msgK04"];
            this.Str5 = suplTexts["msgK05"];
            this.Str6 = suplTexts["msgK06"];
        }
    }
}
