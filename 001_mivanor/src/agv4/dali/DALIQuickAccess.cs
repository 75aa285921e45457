using System;
using System.Collections.Generic;

using mivanor.agv4.dali.objs;

namespace mivanor.agv4.dali
{
    /// <summary>
    /// Bulk reads and uploads of whole devices and channels, one per gateway. The loaders fill the
    /// channel cache objects (DALI102Gear, DALI103Inputs, DALI103InputInstance, DALI10xMemoryBank)
    /// through the channel's controllers and return false when the device does not answer or the
    /// job is cancelled: the ref cancel flag (or CancelReading) is checked between bus rounds.
    /// Progress goes to ProcessStatusControl.setMessage with the caller's template, where %1% is
    /// the channel letter and short address, %2% the current step and %3% the number of steps.
    /// </summary>
    public class DALIQuickAccess
    {
        /// <summary>
        /// Set to stop a running bulk job; passed by reference to the loaders.
        /// </summary>
        public bool CancelReading = false;

        /// <summary>
        /// The gear memory banks read when not all are asked for: bank 1 (luminaire data) and the
        /// energy, diagnostics and maintenance banks 202-207, besides bank 0.
        /// </summary>
        private static readonly int[] KnownGearBanks = { 1, 202, 203, 204, 205, 206, 207 };

        private const ushort FEATURE_FEEDBACK = 32;

        #region helpers
        private bool isCancelled(ref bool cancel)
        {
            return cancel || CancelReading;
        }

        private static void report(ProcessStatusControl pm, string msg, DALIChannelControl ch,
            DALIAddress addr, int cur, int total)
        {
            if (pm == null || msg == null)
                return;
            pm.setMessage(msg.Replace("%1%", ((char)('A' + ch.ChannelID)).ToString() + addr.Address)
                .Replace("%2%", cur.ToString()).Replace("%3%", total.ToString()));
        }

        /// <summary>
        /// Copies a query answer into a field only when it is one (not -1/-2).
        /// </summary>
        private static void keep(ref ushort field, int val)
        {
            if (val >= 0)
                field = (ushort)val;
        }

        private static void keep(ref short field, int val)
        {
            if (val >= 0)
                field = (short)val;
        }

        /// <summary>
        /// The number of the last memory bank from bank 0 location 2; 0 when not known.
        /// </summary>
        private static int lastBank(List<DALI10xMemoryBank> banks)
        {
            if (banks.Count == 0 || banks[0].Memory.Count < 3 || !banks[0].Availables[2])
                return 0;
            return banks[0].Memory[2];
        }

        /// <summary>
        /// Makes the device's instance list count entries long, keeping the entries it has.
        /// </summary>
        private static void resizeInstances(DALI103Inputs dev, int count)
        {
            while (dev.Instances.Count > count)
                dev.Instances.RemoveAt(dev.Instances.Count - 1);
            while (dev.Instances.Count < count)
                dev.Instances.Add(new DALI103InputInstance(dev, dev.Instances.Count));
        }

        /// <summary>
        /// Reads the feedback settings at a feature target into fb; false when the capability
        /// query is not answered.
        /// </summary>
        private static bool readFeedback(DALIChannelControl ch, DALIAddress addr, int target,
            DALI103Feedback fb, ref bool cancel)
        {
            DALI103FeatureCtrl fc = ch.CtrlFeature;
            int n = fc.getFeedbackCapability(addr, target);
            if (n < 0)
                return false;
            fb.Capability = (ushort)n;
            keep(ref fb.ColorCapability, fc.getFeedbackColorCapability(addr, target));
            if (cancel)
                return false;
            fb.Activated = fc.isFeedbackActive(addr, target);
            keep(ref fb.Timing, fc.getFeedbackTiming(addr, target));
            keep(ref fb.ActiveBrightness, fc.getFeedbackActiveBrightness(addr, target));
            keep(ref fb.InactiveBrightness, fc.getFeedbackInactiveBrightness(addr, target));
            if (cancel)
                return false;
            keep(ref fb.ActiveColor, fc.getFeedbackActiveColor(addr, target));
            keep(ref fb.InactiveColor, fc.getFeedbackInactiveColor(addr, target));
            keep(ref fb.ActiveVolume, fc.getFeedbackSoundVolume(addr, target));
            keep(ref fb.ActivePitch, fc.getFeedbackSoundPitch(addr, target));
            return !cancel;
        }

        /// <summary>
        /// Writes all feedback settings to a target, the activation last so that it shows the new
        /// settings.
        /// </summary>
        private static bool writeFeedback(DALIChannelControl ch, DALIAddress addr, int target, DALI103Feedback fb)
        {
            DALI103FeatureCtrl fc = ch.CtrlFeature;
            bool ok = fc.setFeedbackActiveBrightness(addr, target, fb.ActiveBrightness);
            ok &= fc.setFeedbackInactiveBrightness(addr, target, fb.InactiveBrightness);
            ok &= fc.setFeedbackActiveColor(addr, target, fb.ActiveColor);
            ok &= fc.setFeedbackInactiveColor(addr, target, fb.InactiveColor);
            ok &= fc.setFeedbackSoundVolume(addr, target, fb.ActiveVolume);
            ok &= fc.setFeedbackSoundPitch(addr, target, fb.ActivePitch);
            ok &= fc.setFeedbackTiming(addr, target, fb.Timing);
            ok &= fc.setFeabackActivateness(addr, target, fb.Activated);
            return ok;
        }
        #endregion

        #region DALI 102 gear
        /// <summary>
        /// Status, version, device types, levels, fade time/rate and groups. False when the gear
        /// does not answer its status query or the job is cancelled; when several gear answer at
        /// once (corrupted status) only the status is kept and the result is true.
        /// </summary>
        public bool loadDALI102MostData(DALIChannelControl ch, DALI102Gear gear, ref bool cancel)
        {
            if (ch == null || gear == null || isCancelled(ref cancel))
                return false;
            DALI102GenericGearCtrl gc = ch.CtrlGear;
            DALIAddress addr = gear.ShortAddress;
            gear.Status = gc.getDeviceStatus(addr);
            if (gear.Status.NoReply)
                return false;
            if (gear.Status.ReplyCorrupted)
                return true;
            if (isCancelled(ref cancel))
                return false;
            gear.Version = gc.getDeviceVersion(addr);
            gear.DeviceTypes = gc.getDeviceAllTypes(addr);
            if (isCancelled(ref cancel))
                return false;
            gear.ArcLevel = (short)gc.getDeviceArcLevel(addr);
            gear.MaxLevel = (short)gc.getDeviceMaxLevel(addr);
            gear.MinLevel = (short)gc.getDeviceMinLevel(addr);
            gear.PhysicalMinLevel = (short)gc.getDevicePhysicalMinimumLevel(addr);
            if (isCancelled(ref cancel))
                return false;
            gear.PowerOnLevel = (short)gc.getDevicePowerOnLevel(addr);
            gear.SystemFailureLevel = (short)gc.getDeviceSystemFailureLevel(addr);
            int fade = gc.getDeviceFadeTimeAndRate(addr);
            gear.FadeTime = (short)((fade >> 4) & 0x0F);
            gear.FadeRate = (short)(fade & 0x0F);
            if (isCancelled(ref cancel))
                return false;
            gear.copyGroups(gc.getDeviceGroups(addr));
            gear.ReservedLastUpdateTime = DateTime.Now;
            return true;
        }

        /// <summary>
        /// loadDALI102MostData, then extended fade time, operating mode, light sources, the 16
        /// scene levels (255 where not answered) and, for DT1 gear, the emergency data.
        /// </summary>
        public bool loadDALI102AllAttributes(DALIChannelControl ch, DALI102Gear gear, ref bool cancel)
        {
            if (!loadDALI102MostData(ch, gear, ref cancel))
                return false;
            if (gear.Status.ReplyCorrupted)
                return true;
            DALI102GenericGearCtrl gc = ch.CtrlGear;
            DALIAddress addr = gear.ShortAddress;
            gear.ExtFadeTime = (short)gc.getDeviceExtendFadeTime(addr);
            gear.OperationMode = (short)gc.getDeviceOperationMode(addr);
            gear.LightSourcces = gc.getDeviceLightSource(addr);
            for (int i = 0; i < gear.Scenes.Length; i++)
            {
                if (isCancelled(ref cancel))
                    return false;
                int lv = gc.getDeviceSceneLevelAt(addr, i);
                gear.Scenes[i] = (short)(lv < 0 ? 255 : lv);
            }
            if (gear.hasDeviceType(1))
            {
                if (isCancelled(ref cancel))
                    return false;
                DALI202EmergencyCtrl ec = ch.CtrlEmergency;
                DALI202EmergencyData em = gear.DT1Emergency;
                em.Status = ec.getEmergencyStatus(addr);
                em.EmergencyMode = ec.getEmergencyMode(addr);
                em.Features = ec.getFeatures(addr);
                em.FailureStatus = ec.getFailureStatus(addr);
                if (isCancelled(ref cancel))
                    return false;
                keep(ref em.BatteryCharge, ec.getBatteryCharge(addr));
                keep(ref em.DurationTestResult, ec.getDurationTestResult(addr));
                keep(ref em.LampEmergencyTime, ec.getLampEmergencyTime(addr));
                keep(ref em.LampTotalOperationTime, ec.getLampTotalOperationTime(addr));
                keep(ref em.EmergencyLevel, ec.getEmergencyLevel(addr));
                keep(ref em.EmergencyMinLevel, ec.getEmergencyMinLevel(addr));
                keep(ref em.EmergencyMaxLevel, ec.getEmergencyMaxLevel(addr));
                keep(ref em.RatedDuration, ec.getRatedDuration(addr));
                if (isCancelled(ref cancel))
                    return false;
                em.NextFunctionTestTime = ec.getNextFunctionTestTime(addr);
                em.NextDurationTestTime = ec.getNextDurationTestTime(addr);
                keep(ref em.FunctionTestInterval, ec.getFunctionTestInterval(addr));
                keep(ref em.DurationTestInterval, ec.getDurationTestInterval(addr));
                keep(ref em.ProlongTime, ec.getProlongTime(addr));
                keep(ref em.TestExecutionTimeout, ec.getTestExecutionTimeout(addr));
            }
            return !isCancelled(ref cancel);
        }

        /// <summary>
        /// Reads bank 0 and then either every bank up to the last one it names (allBanks) or the
        /// known banks among them (1, 202-207) into gear.Banks. False when bank 0 cannot be read
        /// or cancel becomes true.
        /// </summary>
        public static bool loadAllDALI102Banks(DALIChannelControl ch, DALI102Gear gear, bool allBanks,
            ProcessStatusControl pm, ref bool cancel, string msg)
        {
            if (ch == null || gear == null || cancel)
                return false;
            report(pm, msg, ch, gear.ShortAddress, 1, 1);
            if (ch.CtrlGear.readWholeBank(gear, 0) == 0)
                return false;
            gear.Banks[0].DataIsValid = true;
            int last = lastBank(gear.Banks);
            List<int> banks = new List<int>();
            if (allBanks)
            {
                for (int b = 1; b <= last; b++)
                    banks.Add(b);
            }
            else
            {
                foreach (int b in KnownGearBanks)
                    if (b <= last)
                        banks.Add(b);
            }
            for (int i = 0; i < banks.Count; i++)
            {
                if (cancel)
                    return false;
                report(pm, msg, ch, gear.ShortAddress, i + 2, banks.Count + 1);
                int len = ch.CtrlGear.readWholeBank(gear, banks[i]);
                gear.Banks[banks[i]].DataIsValid = len > 0;
            }
            return !cancel;
        }

        /// <summary>
        /// Form of the older channel page; the same as the static form without a progress text.
        /// </summary>
        public bool loadAllDALI102Banks(DALIChannelControl ch, DALI102Gear gear, bool allBanks,
            ProcessStatusControl pm, ref bool cancel)
        {
            return loadAllDALI102Banks(ch, gear, allBanks, pm, ref cancel, null);
        }

        /// <summary>
        /// Reads the status of the 64 gear of the channel (first the unaddressed ones when
        /// inclUnaddr) into the cache; stops when pm is cancelled.
        /// </summary>
        /// <returns>The number of addressed gear that answered.</returns>
        public static int loadAllDALI102Status(DALIChannelControl ch, ProcessStatusControl pm,
            bool inclUnaddr, string msg)
        {
            if (ch == null)
                return 0;
            if (inclUnaddr && (pm == null || !pm.isCancel()))
            {
                report(pm, msg, ch, ch.Cache.GearUnaddr.ShortAddress, 0, ch.Cache.Gears.Length);
                ch.Cache.GearUnaddr.Status = ch.CtrlGear.getDeviceStatus(ch.Cache.GearUnaddr.ShortAddress);
            }
            int cnt = 0;
            for (int i = 0; i < ch.Cache.Gears.Length; i++)
            {
                if (pm != null && pm.isCancel())
                    break;
                DALI102Gear gear = ch.Cache.Gears[i];
                report(pm, msg, ch, gear.ShortAddress, i + 1, ch.Cache.Gears.Length);
                gear.Status = ch.CtrlGear.getDeviceStatus(gear.ShortAddress);
                if (!gear.Status.NoReply)
                {
                    gear.ReservedLastUpdateTime = DateTime.Now;
                    cnt++;
                }
            }
            return cnt;
        }

        /// <summary>
        /// Form of the older channel page: addressed gear only, no progress text.
        /// </summary>
        public int loadAllDALI102Status(DALIChannelControl ch, ProcessStatusControl pm)
        {
            return loadAllDALI102Status(ch, pm, false, null);
        }
        #endregion

        #region DALI 103 input devices
        /// <summary>
        /// Status, version, capabilities, operating mode, power cycle notification, groups and
        /// device features. False when the device does not answer its status query or the job is
        /// cancelled; when several devices answer at once only the status is kept (true).
        /// </summary>
        public bool loadDALI103MostData(DALIChannelControl ch, DALI103Inputs dev, ref bool cancel)
        {
            if (ch == null || dev == null || isCancelled(ref cancel))
                return false;
            DALI103GenericInputsCtrl ic = ch.CtrlInput;
            DALIAddress addr = dev.ShortAddress;
            dev.Status = ic.getDeviceStatus(addr);
            if (dev.Status.NoReply)
                return false;
            if (dev.Status.ReplyCorrupted)
                return true;
            if (isCancelled(ref cancel))
                return false;
            dev.Version = ic.getDeviceVersion(addr);
            dev.Capability = ic.getDeviceCapabilities(addr);
            dev.OperationMode = (short)ic.getDeviceOperationMode(addr);
            if (isCancelled(ref cancel))
                return false;
            dev.PowerNotificationOn = ic.isPowerCycleNotifierOn(addr);
            dev.copyGroups(ic.getDeviceGroups(addr));
            if (isCancelled(ref cancel))
                return false;
            dev.Features = ic.getDeviceFeatures(addr);
            return !isCancelled(ref cancel);
        }

        /// <summary>
        /// loadDALI103MostData, the device feedback, the firmware transfer version and all
        /// instances (progress with msg when pm is given).
        /// </summary>
        public bool loadDALI103AllAttributes(DALIChannelControl ch, DALI103Inputs dev, ref bool cancel,
            string msg, ProcessStatusControl pm = null)
        {
            if (!loadDALI103MostData(ch, dev, ref cancel))
                return false;
            if (dev.Status.ReplyCorrupted)
                return true;
            if (dev.hasFeature(FEATURE_FEEDBACK))
                loadDALI103DeviceFeatures(ch, dev, ref cancel);
            if (isCancelled(ref cancel))
                return false;
            int fw = ch.CtrlFirmwareUpdate.QueryFirmwareUpdateVersion(dev.ShortAddress.toCommandShortAddress() | 1);
            dev.FM105Version = fw < 0 ? 0 : fw;
            return loadDALI103Instances(ch, dev, pm, ref cancel, msg);
        }

        /// <summary>
        /// The settings of the device's own feedback (feature 32, at DALIINST_FEATURE_TODEVICE)
        /// into dev.Feedback. True when there is none to read; false when it does not answer or
        /// cancel becomes true.
        /// </summary>
        public static bool loadDALI103DeviceFeatures(DALIChannelControl ch, DALI103Inputs dev, ref bool cancel)
        {
            if (ch == null || dev == null || cancel)
                return false;
            if (!dev.hasFeature(FEATURE_FEEDBACK))
                return true;
            return readFeedback(ch, dev.ShortAddress, DALI103GenericInputsCtrl.DALIINST_FEATURE_TODEVICE,
                dev.Feedback, ref cancel);
        }

        /// <summary>
        /// Sizes dev.Instances to the device's instance count and loads each instance: common
        /// attributes, type data and features. False when cancel becomes true.
        /// </summary>
        public bool loadDALI103Instances(DALIChannelControl ch, DALI103Inputs dev, ProcessStatusControl pm,
            ref bool cancel, string msg = null)
        {
            if (ch == null || dev == null || isCancelled(ref cancel))
                return false;
            // Asked directly so that no answer (which getInstanceCount reads as 0) leaves the
            // cached instances alone.
            AccessReply ar = ch.CtrlInput.directCommand((byte)(dev.ShortAddress.toCommandShortAddress() | 1),
                (byte)DALI103GenericInputsCtrl.DALIINST_TO_DEVICE, (byte)DALIOpCodes.DALI103Input_QUERY_NO_OF_INSTANCES, false);
            if (!ar.isReplyValid(0))
                return false;
            int count = Math.Min((int)ar.GetReplyData(0), 32);
            resizeInstances(dev, count);
            for (int i = 0; i < dev.Instances.Count; i++)
            {
                if (isCancelled(ref cancel))
                    return false;
                report(pm, msg, ch, dev.ShortAddress, i + 1, count);
                DALI103InputInstance inst = dev.Instances[i];
                if (!loadDALI103Instance(ch, inst, ref cancel))
                    continue;
                loadDALI103InstanceTypeData(ch, inst, ref cancel);
                loadDALI103InstanceFeatures(ch, inst, ref cancel);
            }
            return !isCancelled(ref cancel);
        }

        /// <summary>
        /// Type, status, resolution, priority, instance groups, event scheme and the 24-bit event
        /// filter (bytes not answered read as 0). False when the type query is not answered.
        /// </summary>
        public bool loadDALI103Instance(DALIChannelControl ch, DALI103InputInstance inst, ref bool cancel)
        {
            if (ch == null || inst == null || inst.OwnerDevice == null || isCancelled(ref cancel))
                return false;
            DALI103InstanceCtrl c = ch.CtrlInstance;
            DALIAddress addr = inst.OwnerDevice.ShortAddress;
            int seq = inst.InstanceSequence;
            int n = c.getInstanceType(addr, seq);
            if (n == -1)
                return false;
            keep(ref inst.Type, n);
            keep(ref inst.Status, c.GetInstanceStatus(addr, seq));
            keep(ref inst.Resolution, c.getInstanceResolution(addr, seq));
            if (isCancelled(ref cancel))
                return false;
            keep(ref inst.Priority, c.getInstanceEventPriority(addr, seq));
            keep(ref inst.PrimaryGroup, c.getInstancePrimaryGroup(addr, seq));
            keep(ref inst.Group1, c.getInstanceGroup1(addr, seq));
            keep(ref inst.Group2, c.getInstanceGroup2(addr, seq));
            keep(ref inst.EventScheme, c.getInstanceEventScheme(addr, seq));
            if (isCancelled(ref cancel))
                return false;
            int f0 = c.getInstanceFilter07(addr, seq);
            int f1 = c.getInstanceFilter815(addr, seq);
            int f2 = c.getInstanceFilter1623(addr, seq);
            if (f0 >= 0)
                inst.EventFilter = (uint)f0 | (f1 >= 0 ? (uint)f1 << 8 : 0) | (f2 >= 0 ? (uint)f2 << 16 : 0);
            inst.hasdownloaded = true;
            inst.ReservedLastUpdateTime = DateTime.Now;
            return !isCancelled(ref cancel);
        }

        /// <summary>
        /// The settings of the instance's type (push button timers, absolute input timers and
        /// switch flag, occupancy timers/catching/capability/range/sensitivity, light sensor
        /// timers and hystereses, general sensor timers and measurement variables 0-43).
        /// </summary>
        public bool loadDALI103InstanceTypeData(DALIChannelControl ch, DALI103InputInstance inst, ref bool cancel)
        {
            if (ch == null || inst == null || inst.OwnerDevice == null || isCancelled(ref cancel))
                return false;
            DALI103InstanceCtrl c = ch.CtrlInstance;
            DALIAddress addr = inst.OwnerDevice.ShortAddress;
            int seq = inst.InstanceSequence;
            switch (inst.Type)
            {
                case 1:
                    keep(ref inst.PushButtonShortTimer, c.getPushButtonShortTimer(addr, seq));
                    keep(ref inst.PushButtonDoubleTimer, c.getPushButtonDoubleTimer(addr, seq));
                    keep(ref inst.PushButtonRepeatTimer, c.getPushButtonRepeatTimer(addr, seq));
                    if (isCancelled(ref cancel))
                        return false;
                    keep(ref inst.PushButtonStuckTimer, c.getPushButtonStuckTimer(addr, seq));
                    keep(ref inst.PushButtonMinShortTimer, c.getPushButtonMinimumShortTimer(addr, seq));
                    keep(ref inst.PushButtonMinDoubleTimer, c.getPushButtonMinimumDoubleTimer(addr, seq));
                    break;
                case 2:
                    keep(ref inst.AbsoluteDeadTimer, c.getAbsoluteDeadTimer(addr, seq));
                    keep(ref inst.AbsoluteReportTimer, c.getAbsoluteReportTimer(addr, seq));
                    inst.AbsoluteIsSwitch = c.isAbsoluteContainsSwitch(addr, seq);
                    break;
                case 3:
                    keep(ref inst.OccupancyDeadTimer, c.getOccupancyDeadTimer(addr, seq));
                    keep(ref inst.OccupancyHoldTimer, c.getOccupancyHoldTimer(addr, seq));
                    keep(ref inst.OccupancyReportTimer, c.getOccupancyReportTimer(addr, seq));
                    if (isCancelled(ref cancel))
                        return false;
                    inst.OccupancyCachingMovement = c.isOccupancyCatching(addr, seq);
                    keep(ref inst.OccupancyCapability, c.getOccupancyCapability(addr, seq));
                    if (inst.isOccupancySupportRange())
                        keep(ref inst.OccupancyDetectRange, c.getOccupancyRange(addr, seq));
                    if (inst.isOccupancySupportSensitive())
                        keep(ref inst.OccupancySensitivity, c.getOccupancySensitive(addr, seq));
                    break;
                case 4:
                    keep(ref inst.LightDeadTimer, c.getLightDeadTimer(addr, seq));
                    keep(ref inst.LightReportTimer, c.getLightReportTimer(addr, seq));
                    keep(ref inst.LightHysteresis, c.getLightHysteresis(addr, seq));
                    keep(ref inst.LightHysteresisMin, c.getLightHysteresisMinimum(addr, seq));
                    break;
                case 6:
                    keep(ref inst.GeneralDeadTimer, c.getGeneralDeadTimer(addr, seq));
                    keep(ref inst.GeneralReportTimer, c.getGeneralReportTimer(addr, seq));
                    keep(ref inst.GeneralHysteresis, c.getGeneralHysteresis(addr, seq));
                    keep(ref inst.GeneralHysteresisMin, c.getGeneralHysteresisMinimum(addr, seq));
                    keep(ref inst.GeneralAlarmReportTimer, c.getGeneralAlarmReportTimer(addr, seq));
                    if (isCancelled(ref cancel))
                        return false;
                    return loadGeneralVariables(ch, inst, ref cancel);
            }
            return !isCancelled(ref cancel);
        }

        /// <summary>
        /// Reads variable 0 and then the next ones up to 43 in one run (under the channel lock so
        /// that no other query comes in between) and decodes them; nothing is stored unless all
        /// are answered.
        /// </summary>
        private bool loadGeneralVariables(DALIChannelControl ch, DALI103InputInstance inst, ref bool cancel)
        {
            DALI103InstanceCtrl c = ch.CtrlInstance;
            DALIAddress addr = inst.OwnerDevice.ShortAddress;
            int seq = inst.InstanceSequence;
            int[] v = new int[DALI103InstanceCtrl.GENVAR_COUNT];
            lock (ch)
            {
                v[0] = c.getGeneralMeasurementVariable(addr, seq, DALI103InstanceCtrl.GENVAR_ALARM_ACTIVATION);
                for (int i = 1; i < v.Length && v[i - 1] >= 0; i++)
                    v[i] = c.getGeneralMeasurementVariableNext(addr, seq);
            }
            for (int i = 0; i < v.Length; i++)
                if (v[i] < 0)
                    return false;
            if (isCancelled(ref cancel))
                return false;
            inst.GeneralAlarmActivation = (ushort)v[0];
            inst.GeneralAlarmType = (ushort)v[DALI103InstanceCtrl.GENVAR_ALARM_TYPE];
            inst.GeneralMeasureValueSigned = (v[DALI103InstanceCtrl.GENVAR_FLAGS] & 1) != 0;
            inst.GeneralAlarm0 = (uint)((v[3] << 16) | (v[4] << 8) | v[5]);
            inst.GeneralAlarm1 = (uint)((v[6] << 16) | (v[7] << 8) | v[8]);
            inst.GeneralAlarm2 = (uint)((v[9] << 16) | (v[10] << 8) | v[11]);
            inst.GeneralAlarm3 = (uint)((v[12] << 16) | (v[13] << 8) | v[14]);
            inst.GeneralAlarmHysteresis0 = (uint)((v[15] << 16) | (v[16] << 8) | v[17]);
            inst.GeneralAlarmHysteresis1 = (uint)((v[18] << 16) | (v[19] << 8) | v[20]);
            inst.GeneralAlarmHysteresis2 = (uint)((v[21] << 16) | (v[22] << 8) | v[23]);
            inst.GeneralAlarmHysteresis3 = (uint)((v[24] << 16) | (v[25] << 8) | v[26]);
            inst.GeneralMeasurementUnit = (ushort)v[DALI103InstanceCtrl.GENVAR_UNIT];
            inst.GeneralMeasurementUnitExt = (uint)((v[28] << 8) | v[29]);
            inst.GeneralQuantityName = (ushort)v[30];
            inst.GeneralQuantityNameExt = (uint)((v[31] << 8) | v[32]);
            inst.GeneralMagnitude = (uint)v[DALI103InstanceCtrl.GENVAR_MAGNITUDE];
            inst.GeneralMagnitudePhMax = (uint)v[34];
            inst.GeneralMagnitudePhMin = (uint)v[35];
            inst.GeneralMaxMeasuredValue = ((uint)v[36] << 24) | ((uint)v[37] << 16) | ((uint)v[38] << 8) | (uint)v[39];
            inst.GeneralMinMeasuredValue = ((uint)v[40] << 24) | ((uint)v[41] << 16) | ((uint)v[42] << 8) | (uint)v[43];
            return true;
        }

        /// <summary>
        /// The instance's feature types and, when it has the feedback feature, its feedback
        /// settings.
        /// </summary>
        public bool loadDALI103InstanceFeatures(DALIChannelControl ch, DALI103InputInstance inst, ref bool cancel)
        {
            if (ch == null || inst == null || inst.OwnerDevice == null || isCancelled(ref cancel))
                return false;
            DALIAddress addr = inst.OwnerDevice.ShortAddress;
            inst.Features = ch.CtrlInstance.getInstanceFeatures(addr, inst.InstanceSequence);
            if (!inst.hasFeature(FEATURE_FEEDBACK))
                return !isCancelled(ref cancel);
            return readFeedback(ch, addr, DALI103FeatureCtrl.toFeatureTarget(inst.InstanceSequence),
                inst.Feedback, ref cancel) && !CancelReading;
        }

        /// <summary>
        /// The instance's input value (as many bytes as its resolution needs) into inst.Value.
        /// </summary>
        public bool loadDALI103InstanceInputValue(DALIChannelControl ch, DALI103InputInstance inst, ref bool cancel)
        {
            if (ch == null || inst == null || inst.OwnerDevice == null || isCancelled(ref cancel))
                return false;
            long v = ch.CtrlInstance.getInstanceInputValue(inst.OwnerDevice.ShortAddress,
                inst.InstanceSequence, inst.Resolution);
            if (v < 0)
                return false;
            inst.Value = (ulong)v;
            return true;
        }

        /// <summary>
        /// Reads the memory banks of an input device, bank 0 and every bank up to the last one it
        /// names, into dev.Banks. False when bank 0 cannot be read or cancel becomes true.
        /// </summary>
        public static bool loadAllDALI103Banks(DALIChannelControl ch, DALI103Inputs dev,
            ProcessStatusControl pm, ref bool cancel, string msg)
        {
            if (ch == null || dev == null || cancel)
                return false;
            report(pm, msg, ch, dev.ShortAddress, 1, 1);
            if (ch.CtrlInput.readWholeBank(dev, 0) == 0)
                return false;
            dev.Banks[0].DataIsValid = true;
            int last = lastBank(dev.Banks);
            for (int b = 1; b <= last; b++)
            {
                if (cancel)
                    return false;
                report(pm, msg, ch, dev.ShortAddress, b + 1, last + 1);
                int len = ch.CtrlInput.readWholeBank(dev, b);
                dev.Banks[b].DataIsValid = len > 0;
            }
            return !cancel;
        }

        /// <summary>
        /// Form of the older channel page; the same as the static form without a progress text.
        /// </summary>
        public bool loadAllDALI103Banks(DALIChannelControl ch, DALI103Inputs dev,
            ProcessStatusControl pm, ref bool cancel)
        {
            return loadAllDALI103Banks(ch, dev, pm, ref cancel, null);
        }

        /// <summary>
        /// Reads the status of the 64 input devices of the channel (first the unaddressed ones
        /// when inclUnaddr) into the cache; stops when pm is cancelled.
        /// </summary>
        /// <returns>The number of addressed devices that answered.</returns>
        public static int loadAllDALI103Status(DALIChannelControl ch, ProcessStatusControl pm,
            bool inclUnaddr, string msg)
        {
            if (ch == null)
                return 0;
            if (inclUnaddr && (pm == null || !pm.isCancel()))
            {
                report(pm, msg, ch, ch.Cache.InputUnaddr.ShortAddress, 0, ch.Cache.Inputs.Length);
                ch.Cache.InputUnaddr.Status = ch.CtrlInput.getDeviceStatus(ch.Cache.InputUnaddr.ShortAddress);
            }
            int cnt = 0;
            for (int i = 0; i < ch.Cache.Inputs.Length; i++)
            {
                if (pm != null && pm.isCancel())
                    break;
                DALI103Inputs dev = ch.Cache.Inputs[i];
                report(pm, msg, ch, dev.ShortAddress, i + 1, ch.Cache.Inputs.Length);
                dev.Status = ch.CtrlInput.getDeviceStatus(dev.ShortAddress);
                if (!dev.Status.NoReply)
                    cnt++;
            }
            return cnt;
        }

        /// <summary>
        /// Form of the older channel page: addressed devices only, no progress text.
        /// </summary>
        public int loadAllDALI103Status(DALIChannelControl ch, ProcessStatusControl pm)
        {
            return loadAllDALI103Status(ch, pm, false, null);
        }

        /// <summary>
        /// Writes the cached device settings: operating mode, power cycle notification, groups
        /// and, with feature 32, the device feedback. The quiescent and application controller
        /// state are left to the callers. A device whose cached status shows no reply is skipped
        /// (false) unless force is set, as for group and broadcast targets.
        /// </summary>
        public bool uploadDALI103Device(DALIChannelControl ch, DALI103Inputs dev, ref bool cancel, bool force = false)
        {
            if (ch == null || dev == null || isCancelled(ref cancel))
                return false;
            if (!force && dev.Status.NoReply)
                return false;
            DALI103GenericInputsCtrl ic = ch.CtrlInput;
            DALIAddress addr = dev.ShortAddress;
            bool ok = ic.setDeviceOperationMode(addr, dev.OperationMode);
            ok &= dev.PowerNotificationOn ? ic.enablePowerCycleNotifier(addr) : ic.disablePowerCycleNotifier(addr);
            if (isCancelled(ref cancel))
                return false;
            ok &= ic.setGroups(addr, dev.Groups);
            if (isCancelled(ref cancel))
                return false;
            if (dev.hasFeature(FEATURE_FEEDBACK))
                ok &= writeFeedback(ch, addr, DALI103GenericInputsCtrl.DALIINST_FEATURE_TODEVICE, dev.Feedback);
            return ok && !isCancelled(ref cancel);
        }

        /// <summary>
        /// Writes the cached instance settings: enabled, instance groups, event scheme, priority
        /// (when 2-5), event filter, the settings of its type and, with feature 32, its feedback.
        /// Skipped (false) when the owner's cached status shows no reply, unless force is set.
        /// </summary>
        public bool uploadDALI103Instance(DALIChannelControl ch, DALI103InputInstance inst, ref bool cancel, bool force = false)
        {
            if (ch == null || inst == null || inst.OwnerDevice == null || isCancelled(ref cancel))
                return false;
            if (!force && inst.OwnerDevice.Status.NoReply)
                return false;
            DALI103InstanceCtrl c = ch.CtrlInstance;
            DALIAddress addr = inst.OwnerDevice.ShortAddress;
            int seq = inst.InstanceSequence;
            bool ok = c.setInstanceEnableness(addr, seq, inst.isEnabled());
            ok &= c.setInstancePrimaryGroup(addr, seq, inst.PrimaryGroup);
            ok &= c.setInstanceGroup1(addr, seq, inst.Group1);
            ok &= c.setInstanceGroup2(addr, seq, inst.Group2);
            if (isCancelled(ref cancel))
                return false;
            ok &= c.setInstanceEventScheme(addr, seq, inst.EventScheme);
            if (inst.Priority >= 2 && inst.Priority <= 5)
                ok &= c.setInstanceEventPriority(addr, seq, inst.Priority);
            ok &= c.setInstanceEventFilterLong(addr, seq, inst.EventFilter);
            if (isCancelled(ref cancel))
                return false;
            switch (inst.Type)
            {
                case 1:
                    ok &= c.setPushButtonShortTimer(addr, seq, inst.PushButtonShortTimer);
                    ok &= c.setPushButtonDoubleTimer(addr, seq, inst.PushButtonDoubleTimer);
                    ok &= c.setPushButtonRepeatTimer(addr, seq, inst.PushButtonRepeatTimer);
                    ok &= c.setPushButtonStuckTimer(addr, seq, inst.PushButtonStuckTimer);
                    break;
                case 2:
                    ok &= c.setAbsoluteDeadTimer(addr, seq, inst.AbsoluteDeadTimer);
                    ok &= c.setAbsoluteReportTimer(addr, seq, inst.AbsoluteReportTimer);
                    break;
                case 3:
                    ok &= c.setOccupanyDeadTimer(addr, seq, inst.OccupancyDeadTimer);
                    ok &= c.setOccupanyHoldTimer(addr, seq, inst.OccupancyHoldTimer);
                    ok &= c.setOccupanyReportTimer(addr, seq, inst.OccupancyReportTimer);
                    if (inst.isOccupancySupportRange())
                        ok &= c.setOccupanyDetectRange(addr, seq, inst.OccupancyDetectRange);
                    if (inst.isOccupancySupportSensitive())
                        ok &= c.setOccupancySensitive(addr, seq, inst.OccupancySensitivity);
                    break;
                case 4:
                    ok &= c.setLightDeadTimer(addr, seq, inst.LightDeadTimer);
                    ok &= c.setLightReportTimer(addr, seq, inst.LightReportTimer);
                    ok &= c.setLightHysteresis(addr, seq, inst.LightHysteresis);
                    ok &= c.setLightHysteresisMinimum(addr, seq, inst.LightHysteresisMin);
                    break;
                case 6:
                    ok &= c.setGeneralDeadTimer(addr, seq, inst.GeneralDeadTimer);
                    ok &= c.setGeneralReportTimer(addr, seq, inst.GeneralReportTimer);
                    ok &= c.setGeneralHysteresis(addr, seq, inst.GeneralHysteresis);
                    ok &= c.setGeneralHysteresisMinimum(addr, seq, inst.GeneralHysteresisMin);
                    ok &= c.setGeneralAlarmReportTimer(addr, seq, inst.GeneralAlarmReportTimer);
                    if (isCancelled(ref cancel))
                        return false;
                    ok &= c.setGeneralMagnitude(addr, seq, inst.GeneralMagnitude);
                    ok &= c.setGeneralAlarmType(addr, seq, inst.GeneralAlarmType);
                    ok &= c.setGeneralAlarm0(addr, seq, inst.GeneralAlarm0);
                    ok &= c.setGeneralAlarm0Hysteresis(addr, seq, inst.GeneralAlarmHysteresis0);
                    ok &= c.setGeneralAlarm1(addr, seq, inst.GeneralAlarm1);
                    ok &= c.setGeneralAlarm1Hysteresis(addr, seq, inst.GeneralAlarmHysteresis1);
                    ok &= c.setGeneralAlarm2(addr, seq, inst.GeneralAlarm2);
                    ok &= c.setGeneralAlarm2Hysteresis(addr, seq, inst.GeneralAlarmHysteresis2);
                    ok &= c.setGeneralAlarm3(addr, seq, inst.GeneralAlarm3);
                    ok &= c.setGeneralAlarm3Hysteresis(addr, seq, inst.GeneralAlarmHysteresis3);
                    break;
            }
            if (isCancelled(ref cancel))
                return false;
            if (inst.hasFeature(FEATURE_FEEDBACK))
                ok &= writeFeedback(ch, addr, DALI103FeatureCtrl.toFeatureTarget(seq), inst.Feedback);
            return ok && !isCancelled(ref cancel);
        }
        #endregion
    }
}
