/*
 * Reads and writes the timing, filter, alarm and measurement settings of one DALI 103 instance
 * held in actInstance. The instance is addressed on the bus by its owner device's short address
 * and its instance sequence. Each button handler hands a worker to
 * DaemonBackAccessManager.startProcessWaitForm with actInstance as the argument; download handlers
 * pass updateInstData as the follow-up, upload handlers pass null. Download workers copy
 * tpChnl.CtrlInstance getter results into actInstance properties, and upload workers send those
 * properties back through the matching setters. The workers started here return at once when
 * gateway is null or pm reports cancel, and most upload buttons first ask two yes/no questions.
 */
using mivanor.agv4.configurator.util;
using System;
using System.Windows.Forms;

namespace mivanor.agv4.configurator.daliforms.control103
{
	public partial class DALI103IstanceGroupBasic : UserControl, LanguagChangable
	{
		/// <summary>
		/// Both dialogs must be answered Yes before the push button timers are written. A No on
		/// either one returns before anything is queued, so the device is left unchanged.
		/// </summary>
		private void uploadButtonTiming_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(suplTexts["msgK17"], suplTexts["msgK11"], MessageBoxButtons.YesNo) != 
				DialogResult.Yes)
				return;
			if (MessageBox.Show(suplTexts["msgK18"], suplTexts["msgK11"], MessageBoxButtons.YesNo) != DialogResult.Yes)
				return;

			// The follow-up is null here, unlike the download handlers, so updateInstData is not
			// passed for this write.
			DaemonBackAccessManager.
				startProcessWaitForm(new ProcessingMessage.ProcessHandler(uploadButtonTiming), null, actInstance);
		}
		/// <summary>
		/// Sends the double, repeat, short and stuck timers in that order. Cancel is checked only
		/// once, at the start, so a run that has begun sends all four. Each property is cast to int
		/// for its setter.
		/// </summary>
		private void uploadButtonTiming(ProcessingMessage pm)
		{
			if (gateway == null)
				return;
			if (pm.isCancel()) return;

			tpChnl.CtrlInstance.setPushButtonDoubleTimer(actInstance.OwnerDevice.ShortAddress, 
				actInstance.InstanceSequence, (int)actInstance.PushButtonDoubleTimer);

			tpChnl.CtrlInstance.setPushButtonRepeatTimer(actInstance.OwnerDevice.ShortAddress, 
				actInstance.InstanceSequence, (int)actInstance.PushButtonRepeatTimer);

			tpChnl.CtrlInstance.setPushButtonShortTimer(actInstance.OwnerDevice.ShortAddress, 
				actInstance.InstanceSequence, (int)actInstance.PushButtonShortTimer);

			tpChnl.CtrlInstance.setPushButtonStuckTimer(actInstance.OwnerDevice.ShortAddress, 
				actInstance.InstanceSequence, (int)actInstance.PushButtonStuckTimer);
		}
		/// <summary>
		/// Reads three filter bytes into a 24-bit EventFilter, where
		/// downloadUnknownEventFileter2_Click reads only two.
		/// </summary>
		private void downloadUnknownEventFileter3_Click(object sender, EventArgs e)
		{
			DaemonBackAccessManager.
				startProcessWaitForm(new ProcessingMessage.ProcessHandler(downloadUnknownEventFileter3), updateInstData, actInstance);
		}

		private void downloadUnknownEventFileter3(ProcessingMessage pm)
		{
			if (gateway == null)
				return;
			if (pm.isCancel()) return;

			// The 0xff mask keeps only the low byte of each getter result. A result of 0x1FF would
			// add 0xFF to its slot, so the slots cannot spill into each other.
			uint filter0to7 = (uint)(tpChnl.CtrlInstance.
				getInstanceFilter07(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence) & 0xff);
			uint filter8to15 = (uint)(tpChnl.CtrlInstance.
				getInstanceFilter815(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence) & 0xff);
			uint filter16to23 = (uint)(tpChnl.CtrlInstance.
				getInstanceFilter1623(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence) & 0xff);

			// << binds tighter than |, so this is (filter16to23 << 16) | (filter8to15 << 8) | filter0to7.
			// For example, filter0to7 0x12, filter8to15 0x34 and filter16to23 0x56 give 0x563412.
			actInstance.EventFilter = filter16to23 << 16 | filter8to15 << 8 | filter0to7;
		}

		private void downloadAbsoluteTiming_Click(object sender, EventArgs e)
		{
			DaemonBackAccessManager.
				startProcessWaitForm(new ProcessingMessage.ProcessHandler(downloadAbsoluteTiming), updateInstData, actInstance);
		}
		/// <summary>
		/// Fills the absolute dead timer, the switch flag and the report timer. The (ushort) casts
		/// keep only the low 16 bits, so a getter result of 70000 would be stored as 4464.
		/// </summary>
		void downloadAbsoluteTiming(ProcessingMessage pm)
		{
			if (gateway == null)
				return;
			if (pm.isCancel()) return;

			actInstance.AbsoluteDeadTimer = (ushort)tpChnl.CtrlInstance.
				getAbsoluteDeadTimer(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence);

			actInstance.AbsoluteIsSwitch = tpChnl.CtrlInstance.
				isAbsoluteContainsSwitch(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence);

			actInstance.AbsoluteReportTimer = (ushort)tpChnl.CtrlInstance.
				getAbsoluteReportTimer(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence);
		}
		/// <summary>
		/// The same two confirmations as the other guarded upload buttons come before the absolute
		/// timers are written.
		/// </summary>
		private void uploadAbsoluteTiming_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(suplTexts["msgK17"], suplTexts["msgK11"], MessageBoxButtons.YesNo) !=
				DialogResult.Yes)
				return;
			if (MessageBox.Show(suplTexts["msgK18"], suplTexts["msgK11"], MessageBoxButtons.YesNo) != DialogResult.Yes)
				return;

			DaemonBackAccessManager.
				startProcessWaitForm(new ProcessingMessage.ProcessHandler(uploadAbsoluteTiming), null, actInstance);
		}

		/// <summary>
		/// Writes only the dead and report timers. AbsoluteIsSwitch, which downloadAbsoluteTiming
		/// reads, is not sent. Cancel is checked only before the first write.
		/// </summary>
		void uploadAbsoluteTiming(ProcessingMessage pm)
		{
			if (gateway == null)
				return;
			if (pm.isCancel()) return;

			tpChnl.CtrlInstance.
				setAbsoluteDeadTimer(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence, (int)actInstance.AbsoluteDeadTimer);

			tpChnl.CtrlInstance.
				setAbsoluteReportTimer(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence, (int)actInstance.AbsoluteReportTimer);

		}
		private void downloadOccOccState_Click(object sender, EventArgs e)
		{
			DaemonBackAccessManager.
				startProcessWaitForm(new ProcessingMessage.ProcessHandler(downloadOccOccState), updateInstData, actInstance);
		}
		/// <summary>
		/// Makes a single read of the occupancy catching flag and stores it in
		/// OccupancyCachingMovement.
		/// </summary>
		void downloadOccOccState(ProcessingMessage pm)
		{
			if (gateway == null)
				return;
			if (pm.isCancel()) return;

			actInstance.OccupancyCachingMovement = tpChnl.CtrlInstance.
				isOccupancyCatching(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence);
		}

		private void downloadOccupancyTiming_Click(object sender, EventArgs e)
		{
			DaemonBackAccessManager.
				startProcessWaitForm(new ProcessingMessage.ProcessHandler(downloadOccupancyTiming), updateInstData, actInstance);
		}

		/// <summary>
		/// Reads the range and the sensitivity in every case. uploadOccupancyTiming, by contrast,
		/// writes them only when the instance reports support. Each value is truncated to 16 bits
		/// by the cast.
		/// </summary>
		private void downloadOccupancyTiming(ProcessingMessage pm)
		{
			if (gateway == null)
				return;
			if (pm.isCancel()) return;

			actInstance.OccupancyDeadTimer = (ushort)tpChnl.CtrlInstance.
				getOccupancyDeadTimer(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence);

			actInstance.OccupancyDetectRange = (ushort)tpChnl.CtrlInstance.
				getOccupancyRange(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence);

			actInstance.OccupancyHoldTimer = (ushort)tpChnl.CtrlInstance.
				getOccupancyHoldTimer(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence);

			actInstance.OccupancyReportTimer = (ushort)tpChnl.CtrlInstance.
				getOccupancyReportTimer(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence);

			actInstance.OccupancySensitivity = (ushort)tpChnl.CtrlInstance.
				getOccupancySensitive(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence);
		}

		private void uploadOccupancyTiming_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(suplTexts["msgK17"], suplTexts["msgK11"], MessageBoxButtons.YesNo) !=
				DialogResult.Yes)
				return;
			if (MessageBox.Show(suplTexts["msgK18"], suplTexts["msgK11"], MessageBoxButtons.YesNo) != DialogResult.Yes)
				return;

			DaemonBackAccessManager.
				startProcessWaitForm(new ProcessingMessage.ProcessHandler(uploadOccupancyTiming), null, actInstance);
		}
		/// <summary>
		/// Writes the event filter first, then the dead, hold and report timers. Cancel is checked
		/// after each write, so a cancel stops before the next write, and earlier writes stay on
		/// the device.
		/// </summary>
		void uploadOccupancyTiming(ProcessingMessage pm)
		{
			if (gateway == null)
				return;
			if (pm.isCancel()) return;

			tpChnl.CtrlInstance.
				setInstanceEventFilterByte(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence, actInstance.EventFilter);
			if (pm.isCancel()) return;

			tpChnl.CtrlInstance.
				setOccupanyDeadTimer(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence, (int)actInstance.OccupancyDeadTimer);
			if (pm.isCancel()) return;

			tpChnl.CtrlInstance.
				setOccupanyHoldTimer(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence, (int)actInstance.OccupancyHoldTimer);
			if (pm.isCancel()) return;

			tpChnl.CtrlInstance.
				setOccupanyReportTimer(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence, (int)actInstance.OccupancyReportTimer);
			if (pm.isCancel()) return;

			// Range and sensitivity are skipped when actInstance says they aren't supported, which
			// leaves the device's own values as they are.
			if (actInstance.isOccupancySupportRange())
			{
				tpChnl.CtrlInstance.
					setOccupanyDetectRange(actInstance.OwnerDevice.ShortAddress,
					actInstance.InstanceSequence, (int)actInstance.OccupancyDetectRange);
			}
			if (pm.isCancel()) return;

			if (actInstance.isOccupancySupportSensitive())
			{
				tpChnl.CtrlInstance.setOccupancySensitive(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence, (int)actInstance.OccupancySensitivity);
			}
			if (pm.isCancel()) return;
		}

		private void downloadLightTiming_Click(object sender, EventArgs e)
		{
			DaemonBackAccessManager.
				startProcessWaitForm(new ProcessingMessage.ProcessHandler(downloadLightTiming), updateInstData, actInstance);
		}

		/// <summary>
		/// Reads the light dead timer, hysteresis, minimum hysteresis and report timer. Cancel is
		/// checked only before the first read.
		/// </summary>
		private void downloadLightTiming(ProcessingMessage pm)
		{
			if (gateway == null) return;
			if (pm.isCancel()) return;

			actInstance.LightDeadTimer = (ushort)(tpChnl.CtrlInstance.
				getLightDeadTimer(actInstance.OwnerDevice.ShortAddress, 
				actInstance.InstanceSequence));

			actInstance.LightHysteresis = (ushort)(tpChnl.CtrlInstance.
				getLightHysteresis(actInstance.OwnerDevice.ShortAddress, 
				actInstance.InstanceSequence));

			actInstance.LightHysteresisMin = (ushort)(tpChnl.CtrlInstance.
				getLightHysteresisMinimum(actInstance.OwnerDevice.ShortAddress, 
				actInstance.InstanceSequence));

			actInstance.LightReportTimer = (ushort)(tpChnl.CtrlInstance.
				getLightReportTimer(actInstance.OwnerDevice.ShortAddress, 
				actInstance.InstanceSequence));
		}

		/// <summary>
		/// Unlike the other upload buttons here, this one shows no confirmation dialogs, so the
		/// write starts at once.
		/// </summary>
		private void uploadLightTiming_Click(object sender, EventArgs e)
		{
			DaemonBackAccessManager.
				startProcessWaitForm(new ProcessingMessage.ProcessHandler(uploadLightTiming), null, actInstance);
		}
		/// <summary>
		/// Writes in the order dead, report, hysteresis, minimum hysteresis, which differs from the
		/// read order in downloadLightTiming. Cancel is checked between writes, so a cancel can
		/// leave only some of the values written.
		/// </summary>
		private void uploadLightTiming(ProcessingMessage pm)
		{
			if (gateway == null) return;
			if (pm.isCancel()) return;

			tpChnl.CtrlInstance.setLightDeadTimer(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence, (int)actInstance.LightDeadTimer);
			if (pm.isCancel()) return;

			tpChnl.CtrlInstance.setLightReportTimer(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence, (int)actInstance.LightReportTimer);
			if (pm.isCancel()) return;

			tpChnl.CtrlInstance.setLightHysteresis(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence, (int)actInstance.LightHysteresis);
			if (pm.isCancel()) return;

			tpChnl.CtrlInstance.setLightHysteresisMinimum(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence, (int)actInstance.LightHysteresisMin);
		}


		private void downloadGeneralInfo_Click(object sender, EventArgs e)
		{
			DaemonBackAccessManager.
				startProcessWaitForm(new ProcessingMessage.ProcessHandler(downloadGeneralInfo), updateInstData, actInstance);
		}

		/// <summary>
		/// Reads the resolution, then gathers measurement variables into a 44-byte buffer indexed
		/// by variable number. Only indices 2 and 27 to 43 are filled here, and the rest stay zero.
		/// Cancel is checked only at the start.
		/// </summary>
		private void downloadGeneralInfo(ProcessingMessage pm)
		{
			if (gateway == null) return;
			if (pm.isCancel()) return;

			actInstance.Resolution =(ushort) tpChnl.CtrlInstance.
				getInstanceResolution(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence);

			Byte[] generalMeasurementData = new Byte[44];

			//Ordinary Response
			generalMeasurementData[2] = (byte)tpChnl.CtrlInstance.
				getGeneralMeasurementVariableNext(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence);

			//Response 27
			generalMeasurementData[27] = (byte)(tpChnl.CtrlInstance.
				getGeneralMeasurementVariable(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence,27) & 0xff);

			// Indices 28 to 43 take the results of 16 Next calls, made in order straight after the
			// explicit read of variable 27. The i-th call lands at index 27 + i.
			for (int varNo = 28; varNo < generalMeasurementData.Length; varNo++)
			{
				//Response extended
				generalMeasurementData[varNo] = (byte)(tpChnl.CtrlInstance.
					getGeneralMeasurementVariableNext(actInstance.OwnerDevice.ShortAddress,
					actInstance.InstanceSequence) & 0xff);
			}

			// Only bit 0 of variable 2 is used. 0x01 or 0x03 sets signed, and 0x02 clears it.
			actInstance.GeneralMeasureValueSigned = (generalMeasurementData[2] & 0x01) != 0;

			actInstance.GeneralMeasurementUnit = (ushort)(generalMeasurementData[27] & 0xff);

			// Two bytes, high byte first: variable 28 = 0x01 and 29 = 0x02 give 0x0102, which is
			// 258. GeneralQuantityNameExt below combines 31 and 32 the same way.
			actInstance.GeneralMeasurementUnitExt = ((uint)(generalMeasurementData[28] & 0xff) << 8) |
				((uint)generalMeasurementData[29] & 0xff);

			actInstance.GeneralQuantityName = (ushort)(generalMeasurementData[30] & 0x0ff);
			actInstance.GeneralQuantityNameExt = ((uint)(generalMeasurementData[31] & 0xff) << 8) |
			((uint)generalMeasurementData[32] & 0xff);

			// Magnitude, its maximum and its minimum each come from a single byte, at 33, 34 and
			// 35.
			actInstance.GeneralMagnitude = (ushort)(generalMeasurementData[33] & 0x0ff);
			actInstance.GeneralMagnitudePhMax = (ushort)(generalMeasurementData[34] & 0x0ff );
			actInstance.GeneralMagnitudePhMin = (ushort)(generalMeasurementData[35] & 0x0ff);

			// Four bytes, most significant first. Variables 36 to 39 = 0x00, 0x01, 0x86, 0xA0 give
			// 100000. The minimum below uses 40 to 43 the same way.
			actInstance.GeneralMaxMeasuredValue = ((ulong)(generalMeasurementData[36] & 0xff) << 24) |
				((ulong)(generalMeasurementData[37] & 0xff) << 16) |
				((ulong)(generalMeasurementData[38] & 0xff) << 8) |
				((ulong)generalMeasurementData[39] & 0xff);

			actInstance.GeneralMinMeasuredValue = ((ulong)(generalMeasurementData[40] & 0xff) << 24) |
				((ulong)(generalMeasurementData[41] & 0xff) << 16) |
				((ulong)(generalMeasurementData[42] & 0xff) << 8) |
				((ulong)generalMeasurementData[43] & 0xff);
		}

		private void uploadGeneralInfo_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(suplTexts["msgK17"], suplTexts["msgK11"], MessageBoxButtons.YesNo) !=
				DialogResult.Yes)
				return;
			if (MessageBox.Show(suplTexts["msgK18"], suplTexts["msgK11"], MessageBoxButtons.YesNo) != DialogResult.Yes)
				return;

			DaemonBackAccessManager.
				startProcessWaitForm(new ProcessingMessage.ProcessHandler(uploadGeneralInfo), null, actInstance);
		}

		/// <summary>
		/// Only GeneralMagnitude is written. The unit, the names and the limits that
		/// downloadGeneralInfo reads are not sent.
		/// </summary>
		void uploadGeneralInfo(ProcessingMessage pm)
		{
			if (gateway == null)
				return;
			if (pm.isCancel()) return;

			tpChnl.CtrlInstance.
				setGeneralMagnitude(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence, (int)actInstance.GeneralMagnitude);
		}
		private void downloadUnknownEventFileter2_Click(object sender, EventArgs e)
		{
			DaemonBackAccessManager.
				startProcessWaitForm(new ProcessingMessage.ProcessHandler(downloadUnknownEventFileter2), updateInstData, actInstance);
		}

		/// <summary>
		/// Reads only the low two filter bytes, so any bits 16 to 23 already held in EventFilter
		/// are replaced by zero.
		/// </summary>
		private void downloadUnknownEventFileter2(ProcessingMessage pm)
		{
			if (gateway == null)
				return;
			if (pm.isCancel()) return;

			uint filter0to7 = (uint)(tpChnl.CtrlInstance.
				getInstanceFilter07(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence) & 0xff);
			uint filter8to15 = (uint)(tpChnl.CtrlInstance.
				getInstanceFilter815(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence) & 0xff);

			// This is the two-byte form, and bits 16 to 23 are left zero. Here filter0to7 holds bits 0
			// to 7 and filter8to15 holds bits 8 to 15. For example, 0x34 and 0x56 give 0x5634.
			actInstance.EventFilter = filter8to15 << 8 | filter0to7;
		}
		private void downloadGeneralTiming_Click(object sender, EventArgs e)
		{
			DaemonBackAccessManager.
				startProcessWaitForm(new ProcessingMessage.ProcessHandler(downloadGeneralTiming), updateInstData, actInstance);
		}
		/// <summary>
		/// Reads five general timing values, each truncated to 16 bits by its cast. Cancel is
		/// checked only before the first read.
		/// </summary>
		private void downloadGeneralTiming(ProcessingMessage pm)
		{
			if (gateway == null) return;
			if (pm.isCancel()) return;

			actInstance.GeneralDeadTimer =(ushort) (tpChnl.CtrlInstance.
				getGeneralDeadTimer(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence));

			actInstance.GeneralHysteresis = (ushort)(tpChnl.CtrlInstance.
				getGeneralHysteresis(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence));

			actInstance.GeneralHysteresisMin = (ushort)(tpChnl.CtrlInstance.
				getGeneralHysteresisMinimum(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence));

			actInstance.GeneralReportTimer = (ushort)(tpChnl.CtrlInstance.
				getGeneralReportTimer(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence));

			actInstance.GeneralAlarmReportTimer = (ushort)(tpChnl.CtrlInstance.
				getGeneralAlarmReportTimer(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence));
		}

		private void uploadGeneralTiming_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(suplTexts["msgK17"], suplTexts["msgK11"], MessageBoxButtons.YesNo) !=
				DialogResult.Yes)
				return;
			if (MessageBox.Show(suplTexts["msgK18"], suplTexts["msgK11"], MessageBoxButtons.YesNo) != DialogResult.Yes)
				return;

			DaemonBackAccessManager.
				startProcessWaitForm(new ProcessingMessage.ProcessHandler(uploadGeneralTiming), null, actInstance);
		}

		/// <summary>
		/// All five setters run without a cancel check between them, in the same order that
		/// downloadGeneralTiming reads them.
		/// </summary>
		private void uploadGeneralTiming(ProcessingMessage pm)
		{
			if (gateway == null) return;
			if (pm.isCancel()) return;

			tpChnl.CtrlInstance.setGeneralDeadTimer(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence, (int)actInstance.GeneralDeadTimer);

			tpChnl.CtrlInstance.setGeneralHysteresis(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence, (int)actInstance.GeneralHysteresis);

			tpChnl.CtrlInstance.setGeneralHysteresisMinimum(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence, (int)actInstance.GeneralHysteresisMin);
			
			tpChnl.CtrlInstance.setGeneralReportTimer(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence, (int)actInstance.GeneralReportTimer);

			tpChnl.CtrlInstance.setGeneralAlarmReportTimer(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence, (int)actInstance.GeneralAlarmReportTimer);
		}

		private void downloadGeneralAlarm_Click(object sender, EventArgs e)
		{
			DaemonBackAccessManager.
				startProcessWaitForm(new ProcessingMessage.ProcessHandler(downloadGeneralAlarm), updateInstData, actInstance);
		}
		/// <summary>
		/// Variable 0 is read explicitly, and variables 1 to 26 come from Next calls in order, with
		/// cancel checked before each. A cancel partway through returns before any alarm property
		/// has changed.
		/// </summary>
		private void downloadGeneralAlarm(ProcessingMessage pm)
		{
			if (gateway == null) return;
			Byte[] generalMeasurementData = new Byte[44];
			if (pm.isCancel()) return;
			generalMeasurementData[0] =(byte) (tpChnl.CtrlInstance.
				getGeneralMeasurementVariable(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence,0)&0xff);

			for (int varNo = 1; varNo < 27; varNo++)
			{
				if (pm.isCancel()) return;
				generalMeasurementData[varNo] =(byte)( tpChnl.CtrlInstance.
					getGeneralMeasurementVariableNext(actInstance.OwnerDevice.ShortAddress,
					actInstance.InstanceSequence) & 0xff);
			}

			// Alarm n takes three bytes, high byte first, starting at index 3 + 3n, and its
			// hysteresis starts at 15 + 3n. For example, bytes 3, 4 and 5 = 0x00, 0x01, 0x2C give
			// GeneralAlarm0 = 300. Bytes 0 to 2 are read but not used in this method.
			actInstance.GeneralAlarm0 = ((uint)(generalMeasurementData[3] & 0xff) << 16) 
				| ((uint)(generalMeasurementData[4] & 0xff) << 8) 
				| ((uint)generalMeasurementData[5] & 0xff);
			actInstance.GeneralAlarmHysteresis0 = ((uint)(generalMeasurementData[15] & 0xff) << 16) 
				| ((uint)(generalMeasurementData[16] & 0xff) << 8) 
				| ((uint)generalMeasurementData[17] & 0xff);

			actInstance.GeneralAlarm1 = ((uint)(generalMeasurementData[6] & 0xff) << 16)
				| ((uint)(generalMeasurementData[7] & 0xff) << 8)
				| ((uint)generalMeasurementData[8] & 0xff);
			actInstance.GeneralAlarmHysteresis1 = ((uint)(generalMeasurementData[18] & 0xff) << 16)
				| ((uint)(generalMeasurementData[19] & 0xff) << 8)
				| ((uint)generalMeasurementData[20] & 0xff);

			actInstance.GeneralAlarm2 = ((uint)(generalMeasurementData[9] & 0xff) << 16)
				| ((uint)(generalMeasurementData[10] & 0xff) << 8)
				| ((uint)generalMeasurementData[11] & 0xff);
			actInstance.GeneralAlarmHysteresis2 = ((uint)(generalMeasurementData[21] & 0xff) << 16)
				| ((uint)(generalMeasurementData[22] & 0xff) << 8)
				| ((uint)generalMeasurementData[23] & 0xff);

			actInstance.GeneralAlarm3 = ((uint)(generalMeasurementData[12] & 0xff) << 16)
				| ((uint)(generalMeasurementData[13] & 0xff) << 8)
				| ((uint)generalMeasurementData[14] & 0xff);
			actInstance.GeneralAlarmHysteresis3 = ((uint)(generalMeasurementData[24] & 0xff) << 16)
				| ((uint)(generalMeasurementData[25] & 0xff) << 8)
				| ((uint)generalMeasurementData[26] & 0xff);
		}

		private void uploadGeneralAlarm_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(suplTexts["msgK17"], suplTexts["msgK11"], MessageBoxButtons.YesNo) !=
				DialogResult.Yes)
				return;
			if (MessageBox.Show(suplTexts["msgK18"], suplTexts["msgK11"], MessageBoxButtons.YesNo) != DialogResult.Yes)
				return;

			DaemonBackAccessManager.
				startProcessWaitForm(new ProcessingMessage.ProcessHandler(uploadGeneralAlarm), null, actInstance);
		}
		/// <summary>
		/// Writes the alarm type, then each alarm and its hysteresis as pairs 0 to 3, checking
		/// cancel between writes. A 24-bit value, like those that downloadGeneralAlarm builds, fits
		/// in int, so the cast leaves it unchanged.
		/// </summary>
		public void uploadGeneralAlarm(ProcessingMessage pm)
		{
			if (gateway == null) return;
			if (pm.isCancel()) return;
			tpChnl.CtrlInstance.setGeneralAlarmType(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence, (int)actInstance.GeneralAlarmType);
			if (pm.isCancel()) return;

			tpChnl.CtrlInstance.setGeneralAlarm0(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence, (int)actInstance.GeneralAlarm0);
			if (pm.isCancel()) return;
			tpChnl.CtrlInstance.setGeneralAlarm0Hysteresis(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence, (int)actInstance.GeneralAlarmHysteresis0);
			if (pm.isCancel()) return;

			tpChnl.CtrlInstance.setGeneralAlarm1(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence, (int)actInstance.GeneralAlarm1);
			if (pm.isCancel()) return;
			tpChnl.CtrlInstance.setGeneralAlarm1Hysteresis(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence, (int)actInstance.GeneralAlarmHysteresis1);
			if (pm.isCancel()) return;

			tpChnl.CtrlInstance.setGeneralAlarm2(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence, (int)actInstance.GeneralAlarm2);
			if (pm.isCancel()) return;
			tpChnl.CtrlInstance.setGeneralAlarm2Hysteresis(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence, (int)actInstance.GeneralAlarmHysteresis2);
			if (pm.isCancel()) return;

			tpChnl.CtrlInstance.setGeneralAlarm3(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence, (int)actInstance.GeneralAlarm3);
			if (pm.isCancel()) return;
			tpChnl.CtrlInstance.setGeneralAlarm3Hysteresis(actInstance.OwnerDevice.ShortAddress,
				actInstance.InstanceSequence, (int)actInstance.GeneralAlarmHysteresis3);
		}
		/// <summary>
		/// Nothing happens while stopHandleEvents is set or while no instance is selected.
		/// </summary>
		private void instPrio_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents) return;
			if (actInstance == null) return;
			// Index 0 gives 2 and index 3 gives 5. With no selection, SelectedIndex is -1, which
			// gives 1, and the range check below also turns that into 0.
			actInstance.Priority = (ushort)(instPrio.SelectedIndex + 2);
			// Item n is priority n + 2; only 2 to 5 are kept. "Unknown" (index 4) becomes 0.
			if (actInstance.Priority > 5 || actInstance.Priority < 2)
				actInstance.Priority = 0;

			// Queues BackendUpdateRoutine with actInstance instead of writing to the device from
			// this handler.
			DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actInstance, 10006);
		}
		/// <summary>
		/// Clears CancelReading before the upload starts. pm.Cancel.Value is passed by reference,
		/// so the upload reads the current flag rather than a copy. The channel is taken from
		/// gateway.Channels, indexed by the owner device's ChannelID.
		/// </summary>
		public void uploadData(ProcessingMessage pm)
		{
			if (gateway == null) return;
			gateway.DALIQuicks.CancelReading = false;
			gateway.DALIQuicks.uploadDALI103Instance(gateway.Channels[actInstance.OwnerDevice.ChannelID],
				actInstance, ref pm.Cancel.Value, true);
		}
	}
}
