/*
 * Builds lines of a text script that drive feedback on DALI input device instances. Each change
 * becomes a "DALI.SEND" or "DALI.SENDTWICE" line carrying a channel ID, the bit count 24 and a hex
 * command word. generateFeedbackSubFunction writes one labelled subroutine per region and reserved
 * command state, fills it through generateFeedbackCodes for every user input control and closes it
 * with RETURN. generateCallFeedbackCodes writes the matching call line. generateFeedbackCodes
 * chooses activate or stop commands by control type, and for some two-state controls hands off to
 * putActivationCode, which sends brightness and color settings before activating. All methods only
 * append to the caller's StringBuilder and return a bool.
 */
using mivanor.agv4.dali.objs;
using System;
using System.Linq;
using System.Text;

namespace mivanor.agv4.dali.config.codegen
{
    public class InputDeviceFeedbackGeneratorV4
    {
        /// <summary>
        /// Sends the stored feedback values at Feedbacks[fdinx] to every input instance and then
        /// activates it. The frames are addressed by the caller's cmdtarget, but each goes out on
        /// that instance's own channel. Returns false if the value string has fewer than four
        /// dot-separated parts.
        /// </summary>
        private static bool putActivationCode(UICnfRegionUserInputControl usrCtrl, int cmdtarget, int fdinx, StringBuilder sbder)
        {
            for( int i = 0;  i < usrCtrl.InputInstance.Count; i++)
            {
                DALI103InputInstance dali103InputInstance = usrCtrl.InputInstance[i];
                // The same string is split for every instance, so a short string fails on the
                // first pass before anything is written. With no instances the method writes
                // nothing and returns true.
                string[] strvals = usrCtrl.Feedbacks[fdinx].Split('.');
                if(strvals.Length < 4)
                {
                    return false;
                }
                int[] procvals = new int[4];
                for(int j = 0;  j < procvals.Length; j++)
                {
                    // A part that does not parse becomes 0, so "5.x.1.2" is treated as 5, 0, 1, 2.
                    // Parts after the fourth are ignored.
                    if(!Int32.TryParse(strvals[j], out procvals[j]))
                    {
                        procvals[j] = 0;
                    }
                }
                int cmdword;
                if((dali103InputInstance.Feedback.Capability & DALI103Feedback.CAPABLE_BRIGHTNESS) != 0)
                {
                    // The first part is ORed into the low byte of the fixed word 0xC13000, so
                    // brightness 5 gives 0xC13005.
                    cmdword = 0xC13000 | procvals[0];
                    // "X2" sets only a minimum of two hex digits, so a 24-bit word prints in full,
                    // e.g. "C13005".
                    sbder.AppendLine("DALI.SEND(" + dali103InputInstance.OwnerDevice.ChannelID + ", 24, 0x" + cmdword.ToString("X2") + ")");
                    // The value frame above must come before this set command, which is sent
                    // twice. Swapping the two lines changes the order on the bus.
                    cmdword = cmdtarget | DALIOpCodes.DALI103FEATURE_FEEDBACK_SET_ACT_BRIGHTNESS;
                    sbder.AppendLine("DALI.SENDTWICE(" + dali103InputInstance.OwnerDevice.ChannelID + ", 24, 0x" + cmdword.ToString("X2") + ")");
                }
                if((dali103InputInstance.Feedback.Capability & DALI103Feedback.CAPABLE_COLOR) != 0)
                {
                    cmdword = 0xC13000 | ((procvals[1] & 0x03) 
                        | ((procvals[2] & 0x03) << 2) | ((procvals[3] & 0x03) << 4));
                    sbder.AppendLine("DALI.SEND(" + dali103InputInstance.OwnerDevice.ChannelID + ", 24, 0x" + cmdword.ToString("X2") + ")");
                    cmdword = cmdtarget | DALIOpCodes.DALI103FEATURE_FEEDBACK_SET_ACT_COLOR;
                    sbder.AppendLine("DALI.SENDTWICE(" + dali103InputInstance.OwnerDevice.ChannelID + ", 24, 0x" + cmdword.ToString("X2") + ")");
                }
                // The activate frame is sent once per instance, after any settings, and is sent
                // even when the instance has neither capability.
                cmdword = cmdtarget | DALIOpCodes.DALI103FEATURE_FEEDBACK_ACTIVATE;
                sbder.AppendLine("DALI.SEND(" + dali103InputInstance.OwnerDevice.ChannelID + ", 24, 0x" + cmdword.ToString("X2") + ")");
            }
            return true;
        }
        public static bool generateFeedbackSubFunction(UIConfiguration uiregs, StringBuilder sbder)
        {
            for(int i = 0;  i < uiregs.Regions.Count; i++)
            {
                UICnfRegion listregion = uiregs.Regions[i];
                for(int j = 0;  j < listregion.ReservedCommandStates.Count; j++)
                {
                    sbder.AppendLine("@FBBK_R" + listregion.ReservedRegionStateVar + "_" + listregion.ReservedCommandStates[j] + ":");
                    for(int k = 0;  k < listregion.UserInputControls.Count; k++)
                    {
                        // The bool returned per control is ignored, so a control that fails or has
                        // an unhandled type just adds nothing to the subroutine.
                        generateFeedbackCodes(listregion.UserInputControls[k], listregion.ReservedCommandStates[j], sbder);
                    }
                    sbder.AppendLine("RETURN");
                }
            }
            return true;
        }
        public static bool generateCallFeedbackCodes(UICnfRegion mreg, int state, StringBuilder sbder)
        {
            // This text must match the label written by generateFeedbackSubFunction, or the call
            // has no target.
            sbder.AppendLine("Call @FBBK_R" + mreg.ReservedRegionStateVar + "_" + state);
            return true;
        }
        /// <summary>
        /// Writes the feedback commands one control needs for the given state. Returns false for an
        /// unhandled control type, for a dimmer with fewer than nine extra parameters, and for a
        /// dimmer mode other than "ONE" or "THREE".
        /// </summary>
        public static bool generateFeedbackCodes(UICnfRegionUserInputControl usrCtrl, int state, StringBuilder sbder)
        {
            int cmdword = 0;
            int cmdtarget = 0;
            if(usrCtrl.ControlType == UICnfUserInputControls.ControlTypes.MultipleState)
            {
                for(int i = 0;  i < usrCtrl.InputInstance.Count; i++)
                {
                    DALI103InputInstance dali103InputInstance = usrCtrl.InputInstance[i];
                    if (dali103InputInstance == null) continue;
                    // The word layout is address byte in bits 16 to 23, instance byte in bits 8 to
                    // 15, and opcode in the low byte, which is ORed in below. Bit 0 of the address
                    // byte is forced on.
                    cmdtarget = (dali103InputInstance.OwnerDevice.ShortAddress.toCommandShortAddress() | 0x01) << 16
                        | ((dali103InputInstance.InstanceSequence | DALI103GenericInputsCtrl.DALIINST_FEATURE_TOINST) << 8);
                    // Instance i pairs with ControlCommandStateNumber[i]. With state numbers
                    // [1,2,3] and state 2, instance 1 is activated and instances 0 and 2 are
                    // stopped. Instances with no paired number are always stopped.
                    if(usrCtrl.ControlCommandStateNumber.Count <= i)
                    {
                        cmdword = cmdtarget | DALIOpCodes.DALI103FEATURE_FEEDBACK_STOP;
                    }
                    else if(state == usrCtrl.ControlCommandStateNumber[i])
                    {
                        cmdword = cmdtarget | DALIOpCodes.DALI103FEATURE_FEEDBACK_ACTIVATE;
                    }
                    else
                    {
                        cmdword = cmdtarget | DALIOpCodes.DALI103FEATURE_FEEDBACK_STOP;
                    }
                    sbder.AppendLine("DALI.SEND(" + dali103InputInstance.OwnerDevice.ChannelID + ", 24, 0x" + cmdword.ToString("X2") + ")");
                }
            }
            else if(usrCtrl.ControlType == UICnfUserInputControls.ControlTypes.TwoState)
            {
                // Only the second state number activates feedback, so the state at index 0 and
                // every other state produce stop commands.
                if(usrCtrl.isFeedbackOnlyTwoStates())
                {
                    for(int i = 0; i < usrCtrl.InputInstance.Count; i++)
                    {
                        DALI103InputInstance dali103InputInstance = usrCtrl.InputInstance[i];
                        // The address byte is built from the region's DALI group rather than the
                        // instance. Group 3 gives (3 << 1) | 0x81 = 0x87. Only the low four bits
                        // of the group number are used, so group 19 is addressed like group 3.
                        cmdtarget = (((usrCtrl.ControlRegion.DALIGroupNo & 0x0F) << 1) | 0x81) << 16
                            | ((usrCtrl.ControlRegion.DALIGroupNo & 0x0F) | DALI103GenericInputsCtrl.DALIINST_FEATURE_TOINSTGROUP) << 8;
                        if(usrCtrl.ControlCommandStateNumber.Count < 2)
                        {
                            cmdword = cmdtarget | DALIOpCodes.DALI103FEATURE_FEEDBACK_STOP;
                        }
                        else if(state == usrCtrl.ControlCommandStateNumber[1])
                        {
                            cmdword = cmdtarget | DALIOpCodes.DALI103FEATURE_FEEDBACK_ACTIVATE;
                        }
                        else
                        {
                            cmdword = cmdtarget | DALIOpCodes.DALI103FEATURE_FEEDBACK_STOP;
                        }
                        sbder.AppendLine("DALI.SEND(" + dali103InputInstance.OwnerDevice.ChannelID + ", 24, 0x" + cmdword.ToString("X2") + ")");
                    }
                }
                else
                {
                    cmdtarget = (((usrCtrl.ControlRegion.DALIGroupNo & 0x0F) << 1) | 0x81) << 16
                        | ((usrCtrl.ControlRegion.DALIGroupNo & 0x0F) | DALI103GenericInputsCtrl.DALIINST_FEATURE_TOINSTGROUP) << 8;
                    // The first index whose state number matches and that also has a Feedbacks
                    // entry wins. Its values are sent, and the method returns true whatever
                    // putActivationCode reports.
                    for(int i = 0; i < usrCtrl.ControlCommandStateNumber.Count; i++)
                    {
                        if(usrCtrl.ControlCommandStateNumber[i] == state && i < usrCtrl.Feedbacks.Count)
                        {
                            putActivationCode(usrCtrl, cmdtarget, i, sbder);
                            return true;
                        }
                    }
                    // Reached only when no state matched. A group stop command is written once on
                    // each instance's channel.
                    for(int j = 0; j < usrCtrl.InputInstance.Count; j++)
                    {
                        DALI103InputInstance dali103InputInstance = usrCtrl.InputInstance[j];
                        cmdtarget = (((usrCtrl.ControlRegion.DALIGroupNo & 0x0F) << 1) | 0x81) << 16
                            | ((usrCtrl.ControlRegion.DALIGroupNo & 0x0F) | DALI103GenericInputsCtrl.DALIINST_FEATURE_TOINSTGROUP) << 8;
                        cmdword = cmdtarget | DALIOpCodes.DALI103FEATURE_FEEDBACK_STOP;
                        sbder.AppendLine("DALI.SEND(" + dali103InputInstance.OwnerDevice.ChannelID + ", 24, 0x" + cmdword.ToString("X2") + ")");
                    }
                }
            }
            else if(usrCtrl.ControlType == UICnfUserInputControls.ControlTypes.Dimmer)
            {
                // A dimmer uses only its first input instance. State 0 stops the feedback, and any
                // other state activates it.
                DALI103InputInstance dali103InputInstance = usrCtrl.InputInstance[0];
                if(usrCtrl.ControlAdditionParameters.Count < 9)
                {
                    return false;
                }
                if(usrCtrl.ControlAdditionParameters[0] == "ONE")
                {
                    cmdtarget = (usrCtrl.InputInstance[0].OwnerDevice.ShortAddress.toCommandShortAddress() | 0x01) << 16
                        | ((usrCtrl.InputInstance[0].InstanceSequence | DALI103GenericInputsCtrl.DALIINST_FEATURE_TOINST) << 8);
                    if(state == 0)
                    {
                        cmdword = cmdtarget | DALIOpCodes.DALI103FEATURE_FEEDBACK_STOP;
                    }
                    else
                    {
                        cmdword = cmdtarget | DALIOpCodes.DALI103FEATURE_FEEDBACK_ACTIVATE;
                    }
                    sbder.AppendLine("DALI.SEND(" + dali103InputInstance.OwnerDevice.ChannelID + ", 24, 0x" + cmdword.ToString("X2") + ")");
                }
                else if(usrCtrl.ControlAdditionParameters[0] == "THREE")
                {
                    cmdtarget = (usrCtrl.InputInstance[0].OwnerDevice.ShortAddress.toCommandShortAddress() | 0x01) << 16
                        | ((usrCtrl.InputInstance[0].InstanceSequence | DALI103GenericInputsCtrl.DALIINST_FEATURE_TOINST) << 8);
                    if(state == 0)
                    {
                        cmdword = cmdtarget | DALIOpCodes.DALI103FEATURE_FEEDBACK_STOP;
                    }
                    else
                    {
                        cmdword = cmdtarget | DALIOpCodes.DALI103FEATURE_FEEDBACK_ACTIVATE;
                    }
                    sbder.AppendLine("DALI.SEND(" + dali103InputInstance.OwnerDevice.ChannelID + ", 24, 0x" + cmdword.ToString("X2") + ")");
                }
                else
                {
                    return false;
                }
            }
            else if(usrCtrl.ControlType == UICnfUserInputControls.ControlTypes.SmartOccupancy)
            {
                // Reading index 0 requires at least one state number. On the first state, every
                // activate-list instance is switched on and every deactivate-list instance is
                // switched off.
                if(state == usrCtrl.ControlCommandStateNumber[0])
                {
                    for(int i = 0;  i < usrCtrl.ActivateInstance.Count; i++)
                    {
                        DALI103InputInstance dali103InputInstance = usrCtrl.ActivateInstance[i];
                        cmdtarget = (dali103InputInstance.OwnerDevice.ShortAddress.toCommandShortAddress() | 0x01) << 16
                            | ((dali103InputInstance.InstanceSequence | DALI103GenericInputsCtrl.DALIINST_FEATURE_TOINST) << 8);
                        cmdword = cmdtarget | DALIOpCodes.DALI103FEATURE_FEEDBACK_ACTIVATE;
                        sbder.AppendLine("DALI.SEND(" + dali103InputInstance.OwnerDevice.ChannelID + ", 24, 0x" + cmdword.ToString("X2") + ")");
                    }
                    for(int i =0; i < usrCtrl.DeactivateInstance.Count; i++)
                    {
                        DALI103InputInstance dali103InputInstance = usrCtrl.DeactivateInstance[i];
                        cmdtarget = (dali103InputInstance.OwnerDevice.ShortAddress.toCommandShortAddress() | 0x01) << 16
                            | ((dali103InputInstance.InstanceSequence | DALI103GenericInputsCtrl.DALIINST_FEATURE_TOINST) << 8);
                        cmdword = cmdtarget | DALIOpCodes.DALI103FEATURE_FEEDBACK_STOP;
                        sbder.AppendLine("DALI.SEND(" + dali103InputInstance.OwnerDevice.ChannelID + ", 24, 0x" + cmdword.ToString("X2") + ")");
                    }
                }
                else
                {
                    // For any other state the activate list is stopped. The deactivate list is
                    // activated only when the state equals the second state number, which is read
                    // only if that list is not empty.
                    for(int i = 0; i < usrCtrl.ActivateInstance.Count; i++)
                    {
                        DALI103InputInstance dali103InputInstance = usrCtrl.ActivateInstance[i];
                        cmdtarget = (dali103InputInstance.OwnerDevice.ShortAddress.toCommandShortAddress() | 0x01) << 16
                            | ((dali103InputInstance.InstanceSequence | DALI103GenericInputsCtrl.DALIINST_FEATURE_TOINST) << 8);
                        cmdword = cmdtarget | DALIOpCodes.DALI103FEATURE_FEEDBACK_STOP;
                        sbder.AppendLine("DALI.SEND(" + dali103InputInstance.OwnerDevice.ChannelID + ", 24, 0x" + cmdword.ToString("X2") + ")");
                    }
                    for(int i =0; i<usrCtrl.DeactivateInstance.Count; i++)
                    {
                        DALI103InputInstance dali103InputInstance = usrCtrl.DeactivateInstance[i];
                        cmdtarget = (dali103InputInstance.OwnerDevice.ShortAddress.toCommandShortAddress() | 0x01) << 16
                            | ((dali103InputInstance.InstanceSequence | DALI103GenericInputsCtrl.DALIINST_FEATURE_TOINST) << 8);
                        if (state == usrCtrl.ControlCommandStateNumber[1])
                        {
                            cmdword = cmdtarget | DALIOpCodes.DALI103FEATURE_FEEDBACK_ACTIVATE;
                        }
                        else
                        {
                            cmdword = cmdtarget | DALIOpCodes.DALI103FEATURE_FEEDBACK_STOP;
                        }
                        sbder.AppendLine("DALI.SEND(" + dali103InputInstance.OwnerDevice.ChannelID + ", 24, 0x" + cmdword.ToString("X2") + ")");
                    }
                }
            }
            else
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Activates feedback on one instance. Returns false when instNo is past the list end or
        /// the entry is null. An instance without feature 0x20 gets no command but still returns
        /// true.
        /// </summary>
        public static bool generateFeedbackActivateCodes(UICnfRegionUserInputControl usrCtrl, int instNo, StringBuilder sbder)
        {
            int cmdword;
            if(instNo >= usrCtrl.InputInstance.Count)
            {
                return false;
            }
            if(usrCtrl.InputInstance[instNo] == null)
            {
                return false;
            }
            if (!usrCtrl.InputInstance[instNo].hasFeature(0x20))
            {
                return true;
            }
            // The address comes from the instance itself, not a group, so exactly one device
            // instance is targeted.
            int cmdtarget = (usrCtrl.InputInstance[instNo].OwnerDevice.ShortAddress.toCommandShortAddress() | 0x01) << 16
                | ((usrCtrl.InputInstance[instNo].InstanceSequence | DALI103GenericInputsCtrl.DALIINST_FEATURE_TOINST) << 8);
            cmdword = cmdtarget | DALIOpCodes.DALI103FEATURE_FEEDBACK_ACTIVATE;
            sbder.AppendLine("DALI.SEND(" + usrCtrl.InputInstance[instNo].OwnerDevice.ChannelID + ", 24, 0x" + cmdword.ToString("X2") + ")");
            return true;
        }
        /// <summary>
        /// Mirrors generateFeedbackActivateCodes with the same bounds, null and feature 0x20
        /// checks, but writes a stop command instead of an activate.
        /// </summary>
        public static bool generateFeedbackDeactivateCodes(UICnfRegionUserInputControl usrCtrl, int instNo, StringBuilder sbder)
        {
            int cmdword;
            if (instNo >= usrCtrl.InputInstance.Count)
            {
                return false;
            }
            if (usrCtrl.InputInstance[instNo] == null)
            {
                return false;
            }
            if(!usrCtrl.InputInstance[instNo].hasFeature(0x20))
            {
                return true;
            }
            int cmdtarget = (usrCtrl.InputInstance[instNo].OwnerDevice.ShortAddress.toCommandShortAddress() | 0x01) << 16
                | ((usrCtrl.InputInstance[instNo].InstanceSequence | DALI103GenericInputsCtrl.DALIINST_FEATURE_TOINST) << 8);
            cmdword = cmdtarget | DALIOpCodes.DALI103FEATURE_FEEDBACK_STOP;
            sbder.AppendLine("DALI.SEND(" + usrCtrl.InputInstance[instNo].OwnerDevice.ChannelID + ", 24, 0x" + cmdword.ToString("X2") + ")");
            return true;
        }
    }
}
