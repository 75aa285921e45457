using System;

using mivanor.agv4.dali.objs;

namespace mivanor.agv4.dali
{
    /// <summary>
    /// Per-channel wrapper for the feedback feature (feature type 32, IEC 62386-332) of DALI input
    /// devices and their instances. The target is an instance byte in one of the forms the callers
    /// hold: a feature address (DALI103Feedback.TargetAddress, DALIINST_FEATURE_*), or an instance
    /// address (instance number, 0x80 + group, 0xC0 + type, 0xFF all, 0xFE device), which is turned
    /// into the matching feature address. Every bus exchange is made while holding a lock on the
    /// channel controller.
    /// </summary>
    public class DALI103FeatureCtrl
    {
        // Feedback feature commands besides ACTIVATE/STOP/SET ACTIVE BRIGHTNESS/COLOUR of
        // DALIOpCodes: settings (DTR0, sent twice) and queries.
        private const byte FEEDBACK_SET_INACTIVE_BRIGHTNESS = 0x04;
        private const byte FEEDBACK_SET_INACTIVE_COLOR = 0x05;
        private const byte FEEDBACK_SET_TIMING = 0x06;
        private const byte FEEDBACK_SET_VOLUME = 0x07;
        private const byte FEEDBACK_SET_PITCH = 0x08;
        private const byte FEEDBACK_SELECT_BY_GROUP = 0x09;
        private const byte FEEDBACK_QUERY_CAPABILITY = 0x10;
        private const byte FEEDBACK_QUERY_COLOR_CAPABILITY = 0x11;
        private const byte FEEDBACK_QUERY_ACTIVE = 0x12;
        private const byte FEEDBACK_QUERY_ACTIVE_BRIGHTNESS = 0x13;
        private const byte FEEDBACK_QUERY_ACTIVE_COLOR = 0x14;
        private const byte FEEDBACK_QUERY_INACTIVE_BRIGHTNESS = 0x15;
        private const byte FEEDBACK_QUERY_INACTIVE_COLOR = 0x16;
        private const byte FEEDBACK_QUERY_TIMING = 0x17;
        private const byte FEEDBACK_QUERY_VOLUME = 0x18;
        private const byte FEEDBACK_QUERY_PITCH = 0x19;

        private IntermediaAccessLayer physicalLaer;
        private DALIChannelControl daliController;
        private UInt16 ChannelID;

        public DALI103FeatureCtrl(DALIChannelControl dctrl, IntermediaAccessLayer imp, UInt16 cnl)
        {
            daliController = dctrl;
            physicalLaer = imp;
            ChannelID = cnl;
        }

        /// <summary>
        /// The feature instance byte for a target: instance n gives 0x20 + n, instance group n
        /// 0xA0 + n, instance type n 0x60 + n, all instances (0xFF) 0xFD, the device (0xFE) 0xFC;
        /// feature addresses pass unchanged.
        /// </summary>
        public static int toFeatureTarget(int target)
        {
            target &= 0xFF;
            if ((target & DALI103GenericInputsCtrl.DALIINST_MASK) == DALI103GenericInputsCtrl.DALIINST_TO_INST)
                return DALI103GenericInputsCtrl.DALIINST_FEATURE_TOINST | (target & 0x1F);
            if ((target & DALI103GenericInputsCtrl.DALIINST_MASK) == DALI103GenericInputsCtrl.DALIINST_TO_INSTGROUP)
                return DALI103GenericInputsCtrl.DALIINST_FEATURE_TOINSTGROUP | (target & 0x1F);
            if ((target & DALI103GenericInputsCtrl.DALIINST_MASK) == DALI103GenericInputsCtrl.DALIINST_TO_INSTTYPE)
                return DALI103GenericInputsCtrl.DALIINST_FEATURE_TOINSTTYPE | (target & 0x1F);
            if (target == DALI103GenericInputsCtrl.DALIINST_ALLINST)
                return DALI103GenericInputsCtrl.DALIINST_FEATURE_ALLINST;
            if (target == DALI103GenericInputsCtrl.DALIINST_TO_DEVICE)
                return DALI103GenericInputsCtrl.DALIINST_FEATURE_TODEVICE;
            return target;
        }

        #region low level helper
        private static byte address(DALIAddress addr)
        {
            return (byte)(addr.toCommandShortAddress() | 1);
        }

        protected bool daliCommand(DALIAddress addr, int target, byte op)
        {
            lock (daliController)
            {
                return daliController.direct103Command(address(addr), (byte)toFeatureTarget(target), op)
                    .isSuccessfullyProcessed();
            }
        }

        protected bool daliTwiceUpdateCommand(DALIAddress addr, int target, byte op, int DTR0)
        {
            lock (daliController)
            {
                return daliController.direct103CommandTwice(address(addr), (byte)toFeatureTarget(target), op, (byte)DTR0)
                    .isSuccessfullyProcessed();
            }
        }

        /// <returns>-2 corrupted reply, -1 no reply, else the reply byte.</returns>
        protected int daliQueryCommand(DALIAddress addr, int target, byte op)
        {
            lock (daliController)
            {
                AccessReply ar = daliController.direct103Command(address(addr), (byte)toFeatureTarget(target), op);
                if (ar.isReplyValid(0))
                    return ar.GetReplyData(0);
                else if (ar.isReplyCorrupted(0))
                    return -2;
                return -1;
            }
        }
        #endregion

        #region commands
        /// <summary>
        /// true sends ACTIVATE FEEDBACK, false STOP FEEDBACK (each once).
        /// </summary>
        public bool setFeabackActivateness(DALIAddress addr, int target, bool activate)
        {
            return daliCommand(addr, target, activate ?
                (byte)DALIOpCodes.DALI103FEATURE_FEEDBACK_ACTIVATE : (byte)DALIOpCodes.DALI103FEATURE_FEEDBACK_STOP);
        }

        public bool setFeedbackActiveBrightness(DALIAddress addr, int target, int val)
        {
            return daliTwiceUpdateCommand(addr, target, (byte)DALIOpCodes.DALI103FEATURE_FEEDBACK_SET_ACT_BRIGHTNESS, val);
        }

        public bool setFeedbackInactiveBrightness(DALIAddress addr, int target, int val)
        {
            return daliTwiceUpdateCommand(addr, target, FEEDBACK_SET_INACTIVE_BRIGHTNESS, val);
        }

        /// <summary>
        /// Two bits per colour: red in bits 0-1, green 2-3, blue 4-5.
        /// </summary>
        public bool setFeedbackActiveColor(DALIAddress addr, int target, int val)
        {
            return daliTwiceUpdateCommand(addr, target, (byte)DALIOpCodes.DALI103FEATURE_FEEDBACK_SET_ACT_COLOR, val);
        }

        public bool setFeedbackInactiveColor(DALIAddress addr, int target, int val)
        {
            return daliTwiceUpdateCommand(addr, target, FEEDBACK_SET_INACTIVE_COLOR, val);
        }

        public bool setFeedbackSoundVolume(DALIAddress addr, int target, int val)
        {
            return daliTwiceUpdateCommand(addr, target, FEEDBACK_SET_VOLUME, val);
        }

        public bool setFeedbackSoundPitch(DALIAddress addr, int target, int val)
        {
            return daliTwiceUpdateCommand(addr, target, FEEDBACK_SET_PITCH, val);
        }

        /// <summary>
        /// Bits 0-2 duty, 3-5 period, 6-7 cycles.
        /// </summary>
        public bool setFeedbackTiming(DALIAddress addr, int target, int val)
        {
            return daliTwiceUpdateCommand(addr, target, FEEDBACK_SET_TIMING, val);
        }

        /// <summary>
        /// SELECT BY GROUP with the instance group in DTR0 (sent twice).
        /// </summary>
        public bool SelectByGroup(DALIAddress addr, int target, int group)
        {
            return daliTwiceUpdateCommand(addr, target, FEEDBACK_SELECT_BY_GROUP, group);
        }
        #endregion

        #region queries
        /// <summary>
        /// The DALI103Feedback.CAPABLE_* bits.
        /// </summary>
        public int getFeedbackCapability(DALIAddress addr, int target)
        {
            return daliQueryCommand(addr, target, FEEDBACK_QUERY_CAPABILITY);
        }

        /// <summary>
        /// The DALI103Feedback.COLOR_CAPABLE_* bits.
        /// </summary>
        public int getFeedbackColorCapability(DALIAddress addr, int target)
        {
            return daliQueryCommand(addr, target, FEEDBACK_QUERY_COLOR_CAPABILITY);
        }

        /// <summary>
        /// Any answer counts as active; silence as not.
        /// </summary>
        public bool isFeedbackActive(DALIAddress addr, int target)
        {
            return daliQueryCommand(addr, target, FEEDBACK_QUERY_ACTIVE) != -1;
        }

        public int getFeedbackActiveBrightness(DALIAddress addr, int target)
        {
            return daliQueryCommand(addr, target, FEEDBACK_QUERY_ACTIVE_BRIGHTNESS);
        }

        public int getFeedbackInactiveBrightness(DALIAddress addr, int target)
        {
            return daliQueryCommand(addr, target, FEEDBACK_QUERY_INACTIVE_BRIGHTNESS);
        }

        public int getFeedbackActiveColor(DALIAddress addr, int target)
        {
            return daliQueryCommand(addr, target, FEEDBACK_QUERY_ACTIVE_COLOR);
        }

        public int getFeedbackInactiveColor(DALIAddress addr, int target)
        {
            return daliQueryCommand(addr, target, FEEDBACK_QUERY_INACTIVE_COLOR);
        }

        public int getFeedbackTiming(DALIAddress addr, int target)
        {
            return daliQueryCommand(addr, target, FEEDBACK_QUERY_TIMING);
        }

        public int getFeedbackSoundVolume(DALIAddress addr, int target)
        {
            return daliQueryCommand(addr, target, FEEDBACK_QUERY_VOLUME);
        }

        public int getFeedbackSoundPitch(DALIAddress addr, int target)
        {
            return daliQueryCommand(addr, target, FEEDBACK_QUERY_PITCH);
        }
        #endregion
    }
}
