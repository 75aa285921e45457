/*
 * Turns one configured user input control into lines of a text script that drives DALI channels at
 * runtime. Each generator first checks the control type and the sizes of the lists it needs; when
 * they do not fit it returns false without writing. Otherwise it appends labelled blocks to the
 * caller's StringBuilder. The blocks move a region state register (#RGVAR_ plus
 * ReservedRegionStateVar) between values from ControlCommandStateNumber, emit DALI.SEND lines for
 * every associated channel through appendDALICodes, and call InputDeviceFeedbackGeneratorV4 for
 * feedback. Blocks leave by jumping to another label or to @TraceEndlessCheck, and their labels
 * are built from labelPreFix or from cx and cy.
 */
using mivanor.agv4.dali.objs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace mivanor.agv4.dali.config.codegen
{
    /// <summary>
    /// Has only static methods and no fields. The state these methods rely on lives in the
    /// generated script: the region state register, the dim memory register, the level registers
    /// named by the getSmartOccupancy methods and the two 32-bit deadline registers named by
    /// ReservedAdditionUInt32.
    /// </summary>
    internal class InputDeviceDimmingGeneratorV4
    {

        /// <summary>
        /// Emits the assignment that sets runtime register #RGVAR_vrno to val. The matching #RGNVR_
        /// line is written only when NVRSaveDelayTime is exactly 0; any other delay, negative
        /// included, leaves that register alone here. Example: vrno 5, val 3, delay 0 gives
        /// '#RGVAR_5 = 3' and then '#RGNVR_5 = 3'.
        /// </summary>
        private static void updateRegisterValue(StringBuilder sbder, int vrno, int val, int NVRSaveDelayTime)
        {

            sbder.AppendLine("#RGVAR_" + vrno.ToString() + " = " + val.ToString());

            if (NVRSaveDelayTime == 0)
                sbder.AppendLine("#RGNVR_" + vrno.ToString() + " = " + val.ToString());
        }
        /// <summary>
        /// Emits the DALI frames for command entry inx of the control on every channel the region
        /// returns. The command string's first letter picks the form: 'D' sends a group level,
        /// optionally preceded by a colour setup from OutputColor[inx]; 'S' sends a group scene
        /// frame; any other prefix writes nothing. inx must index ControlCommand. OutputColor may
        /// be shorter, and then no colour frames are sent.
        /// </summary>
        private static void appendDALICodes(UICnfRegionUserInputControl usrCtrl, int inx, StringBuilder sbder)
        {
            String DACode = usrCtrl.ControlCommand[inx];
            // Fetched once per call. An empty list means nothing is written for either prefix.
            List<DALIChannelControl> chnls = usrCtrl.ControlRegion.getAssociatedChannels();
            if (DACode.StartsWith("D"))
            {
                int iac = 0;
                // Only the low four bits of DALIGroupNo reach any frame, so group 17 is encoded
                // the same as group 1.
                int GI = usrCtrl.ControlRegion.DALIGroupNo;

                for (int dib = 0; dib < chnls.Count; dib++)
                {
                    // On each channel the colour frames come before the level frame, so the level
                    // follows the colour setup on that channel. An OutputColorType of 0 skips the
                    // colour setup.
                    if (inx < usrCtrl.OutputColor.Count && usrCtrl.OutputColor[inx].OutputColorType != 0)
                    {

                        // ColorTemperature is split into two bytes: the low byte goes into DTR0
                        // and the high byte into DTR1. For example, 0x0172 sends 0x72 and then
                        // 0x01. The enable-device-type frame follows, then the group
                        // colour-temperature command.
                        if (usrCtrl.OutputColor[inx].OutputColorType == DALI209Color.COLOR_TYPE_COLOR_TEMPERATURE)
                        {
                            //SET Color Temperature
                            iac = (DALIOpCodes.DALI102Special_SetDTR0 << 8) | (usrCtrl.OutputColor[inx].ColorTemperature & 0xff);
                            // Each frame is formatted as hex with at least two digits. The 16-bit
                            // values here print four digits.
                            sbder.AppendLine("DALI.SEND(" + chnls[dib].ChannelID.ToString() + ", 16, 0x" + iac.ToString("X2") + ")");
                            iac = (DALIOpCodes.DALI102Special_SetDTR1 << 8) | ((usrCtrl.OutputColor[inx].ColorTemperature >> 8) & 0xff);
                            sbder.AppendLine("DALI.SEND(" + chnls[dib].ChannelID.ToString() + ", 16, 0x" + iac.ToString("X2") + ")");
                            iac = (DALIOpCodes.DALI102Special_EnableDeviceX << 8) | (02 << 2);
                            sbder.AppendLine("DALI.SEND(" + chnls[dib].ChannelID.ToString() + ", 16, 0x" + iac.ToString("X2") + ")");

                            // The group command frame puts the group in bits 9–12, sets bits 15
                            // and 8 (0x8100), and ORs in the opcode. Group 2 gives 0x8500 ORed
                            // with the opcode.
                            iac = DALIOpCodes.DALI209Color_SetTempColorTemperature | ((GI & 0x0f) << 9 | 0x8100);

                            sbder.AppendLine("DALI.SEND(" + chnls[dib].ChannelID.ToString() + ", 16, 0x" + iac.ToString("X2") + ")");
                        }
                        else if ((usrCtrl.OutputColor[inx].OutputColorType == DALI209Color.COLOR_TYPE_RGBWAF))
                        {
                            // The RGB part is the low 24 bits, one byte per register: bits 0–7 go
                            // to DTR0, 8–15 to DTR1 and 16–23 to DTR2. When all three bytes are
                            // 0xFF the RGB frames are skipped.
                            if ((usrCtrl.OutputColor[inx].RGBWAF & 0xFFFFFF) != 0xFFFFFF)
                            {
                                //SET RGB
                                iac = (DALIOpCodes.DALI102Special_SetDTR0 << 8) | (int)(usrCtrl.OutputColor[inx].RGBWAF & 0xff);
                                sbder.AppendLine("DALI.SEND(" + chnls[dib].ChannelID.ToString() + ", 16, 0x" + iac.ToString("X2") + ")");
                                iac = (DALIOpCodes.DALI102Special_SetDTR1 << 8) | (int)((usrCtrl.OutputColor[inx].RGBWAF >> 8) & 0xff);
                                sbder.AppendLine("DALI.SEND(" + chnls[dib].ChannelID.ToString() + ", 16, 0x" + iac.ToString("X2") + ")");
                                iac = (DALIOpCodes.DALI102Special_SetDTR2 << 8) | (int)((usrCtrl.OutputColor[inx].RGBWAF >> 16) & 0xff);
                                sbder.AppendLine("DALI.SEND(" + chnls[dib].ChannelID.ToString() + ", 16, 0x" + iac.ToString("X2") + ")");
                                iac = (DALIOpCodes.DALI102Special_EnableDeviceX << 8) | DeviceInformation.DEVICE_TYPE_DT8;
                                sbder.AppendLine("DALI.SEND(" + chnls[dib].ChannelID.ToString() + ", 16, 0x" + iac.ToString("X2") + ")");

                                iac = DALIOpCodes.DALI209Color_SetTempRGB | ((GI & 0x0f) << 9 | 0x8100);
                                sbder.AppendLine("DALI.SEND(" + chnls[dib].ChannelID.ToString() + ", 16, 0x" + iac.ToString("X2") + ")");
                            }

                            // The WAF part is bits 24–47, loaded the same way into DTR0–DTR2. This
                            // block is skipped only when RGBWAF shifted right by 24 equals exactly
                            // 0xFFFFFF.
                            if ((usrCtrl.OutputColor[inx].RGBWAF >> 24) != 0xFFFFFF)
                            {
                                //SET WAF
                                iac = (DALIOpCodes.DALI102Special_SetDTR0 << 8) | (int)((usrCtrl.OutputColor[inx].RGBWAF >> 24) & 0xff);
                                sbder.AppendLine("DALI.SEND(" + chnls[dib].ChannelID.ToString() + ", 16, 0x" + iac.ToString("X2") + ")");


                                iac = (DALIOpCodes.DALI102Special_SetDTR1 << 8) | (int)((usrCtrl.OutputColor[inx].RGBWAF >> 32) & 0xff);
                                sbder.AppendLine("DALI.SEND(" + chnls[dib].ChannelID.ToString() + ", 16, 0x" + iac.ToString("X2") + ")");
                                iac = (DALIOpCodes.DALI102Special_SetDTR2 << 8) | (int)((usrCtrl.OutputColor[inx].RGBWAF >> 40) & 0xff);
                                sbder.AppendLine("DALI.SEND(" + chnls[dib].ChannelID.ToString() + ", 16, 0x" + iac.ToString("X2") + ")");
                                iac = (DALIOpCodes.DALI102Special_EnableDeviceX << 8) | DeviceInformation.DEVICE_TYPE_DT8;
                                sbder.AppendLine("DALI.SEND(" + chnls[dib].ChannelID.ToString() + ", 16, 0x" + iac.ToString("X2") + ")");

                                // Like the RGB block, this ends with a group command, so every
                                // device in the group applies the values just loaded.
                                iac = DALIOpCodes.DALI209Color_SetTempWAF | ((GI & 0x0f) << 9 | 0x8100);
                                sbder.AppendLine("DALI.SEND(" + chnls[dib].ChannelID.ToString() + ", 16, 0x" + iac.ToString("X2") + ")");
                            }
                        }
                    }

                    // The level is parsed again from the text after 'D' on every channel pass,
                    // because the colour frames above reuse iac. A failed parse leaves 0. The
                    // value is ORed in unmasked, so it has to stay within 0–255 to keep the group
                    // bits intact.
                    int.TryParse(DACode.Substring(1), out iac);
                    // Example: group 3 with code 'D200' gives (3 << 9) | 0x8000 | 200 = 0x86C8.
                    // The line written is 'DALI.SEND(ch, 16, 0x86C8)'.
                    iac = (GI & 0x0F) << 9 | 0x8000 | iac;
                    sbder.AppendLine("DALI.SEND(" + chnls[dib].ChannelID.ToString() + ", 16, 0x" + iac.ToString("X2") + ")");
                }
            }
            else if (DACode.StartsWith("S"))
            {
                int iac = 0;
                // The number after 'S' is masked to 0–15, so 'S20' becomes 4 and an unparsable
                // number becomes 0. The frame is built once and sent unchanged on each channel.
                int.TryParse(DACode.Substring(1), out iac);
                iac = iac & 0x0F;
                // Example: group 3 with 'S5' gives 0x600 | 0x8110 | 5 = 0x8715.
                iac = (usrCtrl.ControlRegion.DALIGroupNo & 0x0F) << 9 | 0x8110 | iac;
                for (int dib = 0; dib < chnls.Count; dib++)
                    sbder.AppendLine("DALI.SEND(" + chnls[dib].ChannelID.ToString() + ", 16, 0x" + iac.ToString("X2") + ")");
            }
        }

        /// <summary>
        /// Writes one DALI.SENDTWICE line per input instance, on the channel of the instance's
        /// owner device; an empty list writes nothing. The 24-bit frame holds the command short
        /// address with its lowest bit forced to 1 in bits 16–23, InstanceSequence in bits 8–15,
        /// and the enable opcode in the low byte.
        /// </summary>
        public static void enableInputInstances(List<DALI103InputInstance> inpinsts, StringBuilder sbder)
        {
            for (int i = 0; i < inpinsts.Count; i++)
            {
                DALI103InputInstance ii = inpinsts[i];
                // Example: if toCommandShortAddress returns 0x0A and the instance sequence is 2,
                // the frame before the opcode is 0x0B0200.
                int isc = (ii.OwnerDevice.ShortAddress.toCommandShortAddress() | 0x01) << 16 | ii.InstanceSequence << 8;
                isc = isc | DALIOpCodes.DALI103INSTANCE_ENABLE_INSTANCE;
                sbder.AppendLine("DALI.SENDTWICE(" + ii.OwnerDevice.ChannelID.ToString() + ", 24, 0x" + isc.ToString("X2") + ")");
            }
        }


        /// <summary>
        /// Uses the same frame layout as enableInputInstances but with the disable opcode. The
        /// occupancy generator calls it with both the InputInstance and LightInstance lists.
        /// </summary>
        public static void disableInputInstances(List<DALI103InputInstance> inpinsts, StringBuilder sbder)
        {
            for (int i = 0; i < inpinsts.Count; i++)
            {
                DALI103InputInstance ii = inpinsts[i];
                int isc = (ii.OwnerDevice.ShortAddress.toCommandShortAddress() | 0x01) << 16 | ii.InstanceSequence << 8;
                isc = isc | DALIOpCodes.DALI103INSTANCE_DISABLE_INSTANCE;
                sbder.AppendLine("DALI.SENDTWICE(" + ii.OwnerDevice.ChannelID.ToString() + ", 24, 0x" + isc.ToString("X2") + ")");
            }
        }
        /// <summary>
        /// Produces the same 'D' and 'S' frames as the index-based overload, but from a command
        /// string the caller supplies and without any colour setup. The 'D' parse still runs once
        /// per channel, so every channel gets the same frame.
        /// </summary>
        public static void appendDALICodes(UICnfRegionUserInputControl usrCtrl, String code, StringBuilder sbder)
        {
 
            List<DALIChannelControl> chnls = usrCtrl.ControlRegion.getAssociatedChannels();
            if (code.StartsWith("D"))
            {
                int iac = 0;
                int GI = usrCtrl.ControlRegion.DALIGroupNo;
                for (int dib = 0; dib < chnls.Count; dib++)
                {
                    int.TryParse(code.Substring(1), out iac);
                    iac = (GI & 0x0F) << 9 | 0x8000 | iac;
                    sbder.AppendLine("DALI.SEND(" + chnls[dib].ChannelID.ToString() + ", 16, 0x" + iac.ToString("X2") + ")");
                }
            }
            else if (code.StartsWith("S"))
            {
                int iac = 0;
                int.TryParse(code.Substring(1), out iac);
                iac = iac & 0x0F;
                // Example: group 1 with 'S12' gives 0x200 | 0x8110 | 0x0C = 0x831C.
                iac = (usrCtrl.ControlRegion.DALIGroupNo & 0x0F) << 9 | 0x8110 | iac;
                for (int dib = 0; dib < chnls.Count; dib++)
                    sbder.AppendLine("DALI.SEND(" + chnls[dib].ChannelID.ToString() + ", 16, 0x" + iac.ToString("X2") + ")");
            }
        }



        #region flm dimming codegen

        /// <summary>
        /// Fixed-state control: the state register is stored before any command is sent, then the
        /// DALI commands for this index, then the feedback. Returns false without emitting anything
        /// when the control is neither OneState nor TwoState (a one-instance paddle, whose index
        /// picks its Off or On command). instaceIndex must be valid for both
        /// ControlCommandStateNumber and ControlCommand.
        /// </summary>
        static internal bool generateOneStateDALICommandsAndFeedback(UICnfRegionUserInputControl usrCtrl, int instaceIndex, StringBuilder sbder, int NVRSaveDelayTime)
        {
            if (usrCtrl.ControlType != UICnfUserInputControls.ControlTypes.OneState
                && usrCtrl.ControlType != UICnfUserInputControls.ControlTypes.TwoState)
                return false;
            int val = usrCtrl.ControlCommandStateNumber[instaceIndex];
            // This goes through updateRegisterValue, so the non-volatile copy is written too only
            // when NVRSaveDelayTime is 0.
            updateRegisterValue(sbder, usrCtrl.ControlRegion.ReservedRegionStateVar, val, NVRSaveDelayTime);

            appendDALICodes(usrCtrl, instaceIndex, sbder);
            InputDeviceFeedbackGeneratorV4.generateCallFeedbackCodes(usrCtrl.ControlRegion, val, sbder);
            return true;
        }

        /// <summary>
        /// Emits a runtime toggle on the region state register. When the register holds anything
        /// other than ControlCommandStateNumber[1], the control moves to entry 1; otherwise it
        /// moves back to entry 0. Each branch sends the commands first, then stores the state, then
        /// sends feedback, the reverse of the one-state order. Example with states [0, 1]: a
        /// register value of 0 or 7 runs entry 1, and 1 runs entry 0.
        /// </summary>
        static internal bool generateTwoStateDALICommandsAndFeedback(UICnfRegionUserInputControl usrCtrl, StringBuilder sbder, int NVRSaveDelayTime)
        {
            if (usrCtrl.ControlType != UICnfUserInputControls.ControlTypes.TwoState)
                return false;
            // Both branches index entries 0 and 1 of both lists, so fewer than two entries returns
            // false and writes nothing.
            if (usrCtrl.ControlCommand.Count < 2)
                return false;
            if (usrCtrl.ControlCommandStateNumber.Count < 2)
                return false;

            sbder.AppendLine("if (#RGVAR_" + usrCtrl.ControlRegion.ReservedRegionStateVar.ToString() + " != " + usrCtrl.ControlCommandStateNumber[1].ToString() + ") {");
            appendDALICodes(usrCtrl, 1, sbder);
            updateRegisterValue(sbder, usrCtrl.ControlRegion.ReservedRegionStateVar, usrCtrl.ControlCommandStateNumber[1], NVRSaveDelayTime);
            InputDeviceFeedbackGeneratorV4.generateCallFeedbackCodes(usrCtrl.ControlRegion, usrCtrl.ControlCommandStateNumber[1], sbder);
            sbder.AppendLine("} else {");
            appendDALICodes(usrCtrl, 0, sbder);
            updateRegisterValue(sbder, usrCtrl.ControlRegion.ReservedRegionStateVar, usrCtrl.ControlCommandStateNumber[0], NVRSaveDelayTime);
            InputDeviceFeedbackGeneratorV4.generateCallFeedbackCodes(usrCtrl.ControlRegion, usrCtrl.ControlCommandStateNumber[0], sbder);
            sbder.AppendLine("}");
            return true;
        }

        /// <summary>
        /// Writes the runtime logic of an occupancy control as blocks labelled from labelPreFix. It
        /// always writes _OCCUPANCY and _OCC_EXPIRED. It adds _OCC_LIGHT with _OCC_LIGHT_DOWN and
        /// _OCC_LIGHT_UP when conditions allow, _DOACT when ActivateInstance is non-empty, and
        /// _DEACT when DeactivateInstance is non-empty. ControlCommandStateNumber[0] is the state
        /// set on activation and [1] the state set on deactivation. ReservedAdditionUInt32[0] and
        /// [1] name two 32-bit deadline registers. Parameter 1 equal to 'VAC' changes several
        /// blocks. Always returns true.
        /// </summary>
        static internal bool generateOccupancyControlCodes(UICnfRegionUserInputControl inpt, string labelPreFix, StringBuilder Codes, int NVRSaveDelayTime)
        {
            int StayOnTime = 0;
            int UpTime = 0;
            // StayOnTime is read from parameter 5 only when there are at least 7 parameters. If
            // there are fewer, or the parse fails, it stays 0 and the _OCC_LIGHT block is not
            // generated.
            if (inpt.ControlAdditionParameters.Count >= 7)
            {
                if (!int.TryParse(inpt.ControlAdditionParameters[3], out UpTime))
                    UpTime = 0;
                if (!int.TryParse(inpt.ControlAdditionParameters[5], out StayOnTime))
                    StayOnTime = 0;
            }

            List<DALIChannelControl> chnls = inpt.ControlRegion.getAssociatedChannels();


            //------------TIMER HANDLINING RUNNING SEQUENCE DIAGRAM----------
            //NOTICE A TIME INTERVAL IS RESERVED TO MAKE SMART LIGHTS WORKING
            //IN LONG INTERVAL (600 sec.) WHEN ARRIVE THIS INTERVAL THE CODE
            //WILL ADJUST THE LIGHT'S OUTPUT ACCORDING TO LUX LEVEL
            //-------------CPP ENTERANCE------------OTP EXIT-------------
            //--JUMP    FUN_TRACE_OCCUPANCY_SENSORING_0 NO LUX
            //----OCCUPIED------#FUN_TRACE_OCCUPANCY_SENSORING_0_HOLDON-----
            //--VAC MODE--#FUN_TRACE_OCCUPANCY_SENSORING_0_DOACT-----TraceEndlessCheck
            //--NOT VAC MODE--TraceEndlessCheck--------TraceEndlessCheck
            //----------#FUN_TRACE_OCCUPANCY_SENSORING_0_DOACT--TraceEndlessCheck
            //------------#FUN_TRACE_OCCUPANCY_SENSORING_0_KEEPON--TraceEndlessCheck
            //-#FUN_TRACE_OCCUPANCY_SENSORING_0_OCC_EXPIRED--TraceEndlessCheck
            //--#FUN_TRACE_OCCUPANCY_SENSORING_0_OCC_LIGHT (ONLY VAC MODE HAVE)
            //------------TraceEndlessCheck
            //######################################

            Codes.AppendLine("@FUN_TRACE_" + labelPreFix + "_OCCUPANCY:");
            // If the region is not in the active state, VAC mode lights the group at the maximum
            // level and arms both deadlines: the stay-on time and 10 seconds. Other modes do
            // nothing. In both cases the block then leaves.
            Codes.AppendLine("if (#RGVAR_" + inpt.ControlRegion.ReservedRegionStateVar.ToString() + " != " + inpt.ControlCommandStateNumber[0].ToString() + ") {");
            if (inpt.ControlAdditionParameters[1] == "VAC")
            {
                Codes.AppendLine(inpt.getSmartOccupancyLastLevelRegVar() + " = " + inpt.getSmartOccupancyMaxLevelRegVar());
                // LV#9 is the group level frame built at runtime: the level register plus the
                // group bits. Group 2 adds 0x8400, so a level of 200 sends 0x84C8. The level must
                // stay at or below 255 for the sum to stay in the low byte.
                Codes.AppendLine("LV#9 = " + inpt.getSmartOccupancyLastLevelRegVar() + " + 0x" + ((inpt.ControlRegion.DALIGroupNo & 0x0F) << 9 | 0x8000).ToString("X2"));
                for (int dib = 0; dib < chnls.Count; dib++)
                    Codes.AppendLine("DALI.SEND(" + chnls[dib].ChannelID.ToString() + ", 16, LV#9)");

                // SYS.SECONDTICK puts the current tick count into LV#0. Each deadline is stored as
                // LV#0 plus an offset.
                Codes.AppendLine("SYS.SECONDTICK(LV#0)");
                Codes.AppendLine("#RGVAR32_" + inpt.ReservedAdditionUInt32[0].ToString() + " = LV#0 + " + inpt.getSmartOccupancyStayOnTimeRegVar());
                Codes.AppendLine("#RGVAR32_" + inpt.ReservedAdditionUInt32[1].ToString() + " = LV#0 + 10");
            }
            Codes.AppendLine("GOTO @TraceEndlessCheck");
            Codes.AppendLine("}");
            // In the active state, each pass pushes the stay-on deadline forward from now. It
            // relights at the maximum level only when the last level equals the off level.
            Codes.AppendLine("SYS.SECONDTICK(LV#0)");
            Codes.AppendLine("#RGVAR32_" + inpt.ReservedAdditionUInt32[0].ToString() + " = LV#0 + " + inpt.getSmartOccupancyStayOnTimeRegVar());
            Codes.AppendLine("if (" + inpt.getSmartOccupancyLastLevelRegVar() + " == " + inpt.getSmartOccupancyOffLevelRegVar() + ") {");
            Codes.AppendLine(inpt.getSmartOccupancyLastLevelRegVar() + " = " + inpt.getSmartOccupancyMaxLevelRegVar());
            Codes.AppendLine("LV#9 = " + inpt.getSmartOccupancyLastLevelRegVar() + " + 0x" + ((inpt.ControlRegion.DALIGroupNo & 0x0F) << 9 | 0x8000).ToString("X2"));
            for (int dib = 0; dib < chnls.Count; dib++)
                Codes.AppendLine("DALI.SEND(" + chnls[dib].ChannelID.ToString() + ", 16, LV#9)");

            Codes.AppendLine("}");
            Codes.AppendLine("GOTO @TraceEndlessCheck");

            //--#FUN_TRACE_OCCUPANCY_SENSORING_0_OCC_LIGHT\REGION_X_OCC_LIGHT
            if (StayOnTime > 0 && inpt.ControlAdditionParameters[10] == "Y" && inpt.LightInstance.Count > 0)
            {
                Codes.AppendLine("@FUN_TRACE_" + labelPreFix + "_OCC_LIGHT:");
                // While the lights are off, the next check is parked 600 seconds ahead and the
                // lights are left off. Otherwise the next check is 5 seconds away.
                Codes.AppendLine("IF (" + inpt.getSmartOccupancyLastLevelRegVar() + " == " + inpt.getSmartOccupancyOffLevelRegVar() + ") {");
                Codes.AppendLine("SYS.SECONDTICK(LV#0)");
                Codes.AppendLine("#RGVAR32_" + inpt.ReservedAdditionUInt32[1].ToString() + " = LV#0 + 600");
                Codes.AppendLine("GOTO @TraceEndlessCheck");
                Codes.AppendLine("}");

                Codes.AppendLine("SYS.SECONDTICK(LV#0)");
                Codes.AppendLine("#RGVAR32_" + inpt.ReservedAdditionUInt32[1].ToString() + " = LV#0 + 5");

                // Only the first light instance is read, addressed by channel, short address and
                // instance sequence. The lines that follow take the result from LV#12.
                Codes.AppendLine("DALI.GETINSTVALUEX2(" + inpt.LightInstance[0].OwnerDevice.ChannelID.ToString()
                    + "," + inpt.LightInstance[0].OwnerDevice.ShortAddress.Address.ToString()
                    + "," + inpt.LightInstance[0].InstanceSequence.ToString() + ")");

                // Bits 24–28 of the reading must equal 0x02, or the block leaves without changing
                // the level.
                Codes.AppendLine("LV#2 = LV#12 & 0x1F000000");
                Codes.AppendLine("if (LV#2 != 0x02000000) GOTO @TraceEndlessCheck");

                // A resolution below 16 bits shifts the reading right by the difference;
                // Resolution 12 emits '>> 4'. The result is then masked to 16 bits.
                if (inpt.LightInstance[0].Resolution < 16)
                {
                    Codes.AppendLine("LV#2 = LV#12 >> " + (16 - inpt.LightInstance[0].Resolution).ToString());
                    Codes.AppendLine("LV#2 = LV#2 & 0x00FFFF");
                }
                else
                {
                    Codes.AppendLine("LV#2 = LV#12 & 0x00FFFF");
                }

                // The reading is compared with the target in tenths. LV#3 (reading × 10) is
                // checked against target × 15, 13 and 11 to step down by 3, 2 or 1. It is then
                // checked against target × 5, 8 and 9 to jump to the maximum or step up by 2 or 1.
                // Example: target 100 and reading 140 give 1400, which is not above 1500 but is
                // above 1300, so the level drops by 2.
                Codes.AppendLine("LV#3 = LV#2 * 10");
                Codes.AppendLine("LV#1 = " + inpt.getSmartOccupancyTargetLuxRegVar() + " * 15");
                // The checks run widest margin first, and each one jumps away, so reordering them
                // would change which step applies. A reading between 0.9 and 1.1 of the target
                // matches none of them.
                Codes.AppendLine("if (LV#3 > LV#1) {");
                Codes.AppendLine(inpt.getSmartOccupancyLastLevelRegVar() + " = " + inpt.getSmartOccupancyLastLevelRegVar() + " - 3");
                Codes.AppendLine("GOTO @FUN_TRACE_" + labelPreFix + "_OCC_LIGHT_DOWN");
                Codes.AppendLine("}");

                Codes.AppendLine("LV#1 = " + inpt.getSmartOccupancyTargetLuxRegVar() + " * 13");
                Codes.AppendLine("if (LV#3 > LV#1) {");
                Codes.AppendLine(inpt.getSmartOccupancyLastLevelRegVar() + " = " + inpt.getSmartOccupancyLastLevelRegVar() + " - 2");
                Codes.AppendLine("GOTO @FUN_TRACE_" + labelPreFix + "_OCC_LIGHT_DOWN");
                Codes.AppendLine("}");


                Codes.AppendLine("LV#1 = " + inpt.getSmartOccupancyTargetLuxRegVar() + " * 11");
                Codes.AppendLine("if (LV#3 > LV#1) {");
                Codes.AppendLine(inpt.getSmartOccupancyLastLevelRegVar() + " = " + inpt.getSmartOccupancyLastLevelRegVar() + " - 1");
                Codes.AppendLine("GOTO @FUN_TRACE_" + labelPreFix + "_OCC_LIGHT_DOWN");
                Codes.AppendLine("}");



                // Below half the target the level jumps straight to the maximum instead of
                // stepping. Example: target 100 and reading 60 give 600, which is not below 500
                // but is below 800, so the level rises by 2.
                Codes.AppendLine("LV#1 = " + inpt.getSmartOccupancyTargetLuxRegVar() + " * 5");
                Codes.AppendLine("if (LV#3 < LV#1) {");
                Codes.AppendLine(inpt.getSmartOccupancyLastLevelRegVar() + " = " + inpt.getSmartOccupancyMaxLevelRegVar() + "");
                Codes.AppendLine("GOTO @FUN_TRACE_" + labelPreFix + "_OCC_LIGHT_UP");
                Codes.AppendLine("}");

                Codes.AppendLine("LV#1 = " + inpt.getSmartOccupancyTargetLuxRegVar() + " * 8");
                Codes.AppendLine("if (LV#3 < LV#1) {");
                Codes.AppendLine(inpt.getSmartOccupancyLastLevelRegVar() + " = " + inpt.getSmartOccupancyLastLevelRegVar() + " + 2");
                Codes.AppendLine("GOTO @FUN_TRACE_" + labelPreFix + "_OCC_LIGHT_UP");
                Codes.AppendLine("}");


                Codes.AppendLine("LV#1 = " + inpt.getSmartOccupancyTargetLuxRegVar() + " * 9");
                Codes.AppendLine("if (LV#3 < LV#1) {");
                Codes.AppendLine(inpt.getSmartOccupancyLastLevelRegVar() + " = " + inpt.getSmartOccupancyLastLevelRegVar() + " + 1");
                Codes.AppendLine("GOTO @FUN_TRACE_" + labelPreFix + "_OCC_LIGHT_UP");
                Codes.AppendLine("}");
                // Reached only when no threshold matched, so the level is left unchanged.
                Codes.AppendLine("GOTO @TraceEndlessCheck");

                // DOWN falls through into UP, so every change goes through the same clamps and
                // send. A level above 254 after stepping down is replaced by the minimum level
                // first.
                Codes.AppendLine("@FUN_TRACE_" + labelPreFix + "_OCC_LIGHT_DOWN:");
                Codes.AppendLine("if (" + inpt.getSmartOccupancyLastLevelRegVar() + " > 254) {");
                Codes.AppendLine(inpt.getSmartOccupancyLastLevelRegVar() + " = " + inpt.getSmartOccupancyMinLevelRegVar());
                Codes.AppendLine("}");
                Codes.AppendLine("@FUN_TRACE_" + labelPreFix + "_OCC_LIGHT_UP:");
                Codes.AppendLine("if (" + inpt.getSmartOccupancyLastLevelRegVar() + " > " + inpt.getSmartOccupancyMaxLevelRegVar() + ") {");

                Codes.AppendLine(inpt.getSmartOccupancyLastLevelRegVar() + " = " + inpt.getSmartOccupancyMaxLevelRegVar());
                Codes.AppendLine("}");

                // The min clamp runs after the max clamp, so if the min register exceeds the max
                // register, the min value wins. The clamped level is then sent to the group on
                // every channel.
                Codes.AppendLine("if (" + inpt.getSmartOccupancyLastLevelRegVar() + " < " + inpt.getSmartOccupancyMinLevelRegVar() + ") {");
                Codes.AppendLine(inpt.getSmartOccupancyLastLevelRegVar() + " = " + inpt.getSmartOccupancyMinLevelRegVar());
                Codes.AppendLine("}");
                Codes.AppendLine("LV#9 = " + inpt.getSmartOccupancyLastLevelRegVar() + " + 0x" + ((inpt.ControlRegion.DALIGroupNo & 0x0F) << 9 | 0x8000).ToString("X2"));
                for (int dib = 0; dib < chnls.Count; dib++)
                    Codes.AppendLine("DALI.SEND(" + chnls[dib].ChannelID.ToString() + ", 16, LV#9)");
                Codes.AppendLine("GOTO @TraceEndlessCheck");

            }

            //--#FUN_TRACE_OCCUPANCY_SENSORING_0_DOACT

            if (inpt.ActivateInstance.Count > 0)
            {
                // Outside VAC mode, relighting and arming the deadlines run only when the region
                // is not already active, so repeated triggers while active do not resend. In VAC
                // mode they run on every trigger. Feedback and re-enabling the input instances run
                // after the guard, in both modes, every time.
                Codes.AppendLine("@FUN_TRACE_" + labelPreFix + "_DOACT:");
                //?due to vac off not write state var
                if (inpt.ControlAdditionParameters[1] != "VAC")
                    Codes.AppendLine("if (#RGVAR_" + inpt.ControlRegion.ReservedRegionStateVar.ToString() + " != " + inpt.ControlCommandStateNumber[0].ToString() + ") {");
                // The state is written directly rather than through updateRegisterValue, so no
                // #RGNVR_ line is produced here.
                Codes.AppendLine("#RGVAR_" + inpt.ControlRegion.ReservedRegionStateVar.ToString() + " = " + inpt.ControlCommandStateNumber[0].ToString());
                Codes.AppendLine(inpt.getSmartOccupancyLastLevelRegVar() + " = " + inpt.getSmartOccupancyMaxLevelRegVar());
                Codes.AppendLine("LV#9 = " + inpt.getSmartOccupancyLastLevelRegVar() + " + 0x" + ((inpt.ControlRegion.DALIGroupNo & 0x0F) << 9 | 0x8000).ToString("X2"));
                for (int dib = 0; dib < chnls.Count; dib++)
                    Codes.AppendLine("DALI.SEND(" + chnls[dib].ChannelID.ToString() + ", 16, LV#9)");

                Codes.AppendLine("SYS.SECONDTICK(LV#0)");
                Codes.AppendLine("#RGVAR32_" + inpt.ReservedAdditionUInt32[0].ToString() + " = LV#0 + " + inpt.getSmartOccupancyStayOnTimeRegVar());
                Codes.AppendLine("#RGVAR32_" + inpt.ReservedAdditionUInt32[1].ToString() + " = LV#0 + 10");
                //due to vac off not write state var
                if (inpt.ControlAdditionParameters[1] != "VAC")
                    Codes.AppendLine("}");
                InputDeviceFeedbackGeneratorV4.generateCallFeedbackCodes(inpt.ControlRegion, inpt.ControlCommandStateNumber[0], Codes);
                enableInputInstances(inpt.InputInstance, Codes);
                Codes.AppendLine("GOTO @TraceEndlessCheck");

            }
            //--#FUN_TRACE_OCCUPANCY_SENSORING_0_DEACT
            if (inpt.DeactivateInstance.Count > 0)
            {
                // Only an active region is switched to state [1] and set to the off level.
                // Feedback for state [1] and disabling the input instances happen every time,
                // active or not.
                Codes.AppendLine("@FUN_TRACE_" + labelPreFix + "_DEACT:");
                Codes.AppendLine("if (#RGVAR_" + inpt.ControlRegion.ReservedRegionStateVar.ToString() + " == " + inpt.ControlCommandStateNumber[0].ToString() + ") {");
                Codes.AppendLine("#RGVAR_" + inpt.ControlRegion.ReservedRegionStateVar.ToString() + " = " + inpt.ControlCommandStateNumber[1].ToString());
                Codes.AppendLine(inpt.getSmartOccupancyLastLevelRegVar() + " = " + inpt.getSmartOccupancyOffLevelRegVar());
                Codes.AppendLine("LV#9 = " + inpt.getSmartOccupancyLastLevelRegVar() + " + 0x" + ((inpt.ControlRegion.DALIGroupNo & 0x0F) << 9 | 0x8000).ToString("X2"));
                for (int dib = 0; dib < chnls.Count; dib++)
                    Codes.AppendLine("DALI.SEND(" + chnls[dib].ChannelID.ToString() + ", 16, LV#9)");
                Codes.AppendLine("}");
                InputDeviceFeedbackGeneratorV4.generateCallFeedbackCodes(inpt.ControlRegion, inpt.ControlCommandStateNumber[1], Codes);
                disableInputInstances(inpt.InputInstance, Codes);
                Codes.AppendLine("GOTO @TraceEndlessCheck");
            }


            Codes.AppendLine("@FUN_TRACE_" + labelPreFix + "_OCC_EXPIRED:");
            if (inpt.ControlAdditionParameters[1] == "VAC")
            {
                // The fade time from parameter 7 is used only when there are more than 7
                // parameters and it parses to a positive number. A value of 0, a negative value or
                // an unparsable value sends without touching the fade time.
                int FadeTime = -1;
                if (inpt.ControlAdditionParameters.Count > 7)
                {
                    if (!int.TryParse(inpt.ControlAdditionParameters[7], out FadeTime))
                        FadeTime = -1;
                }


                // VAC expiry has two stages. If the lights are already at the off level, the
                // region goes to state [1], input and light instances are disabled, and feedback
                // is sent. Otherwise the lights are switched off now and the stay-on deadline is
                // rearmed 30 seconds ahead, so the next expiry takes the first path.
                Codes.AppendLine("if (" + inpt.getSmartOccupancyLastLevelRegVar() + " == " + inpt.getSmartOccupancyOffLevelRegVar() + ") {");
                Codes.AppendLine("#RGVAR_" + inpt.ControlRegion.ReservedRegionStateVar.ToString() + " = " + inpt.ControlCommandStateNumber[1].ToString());
                disableInputInstances(inpt.InputInstance, Codes);

                disableInputInstances(inpt.LightInstance, Codes);
                InputDeviceFeedbackGeneratorV4.generateCallFeedbackCodes(inpt.ControlRegion, inpt.ControlCommandStateNumber[1], Codes);
                Codes.AppendLine("GOTO @TraceEndlessCheck");
                Codes.AppendLine("}");
                Codes.AppendLine(inpt.getSmartOccupancyLastLevelRegVar() + " = " + inpt.getSmartOccupancyOffLevelRegVar());
                Codes.AppendLine("LV#9 = " + inpt.getSmartOccupancyLastLevelRegVar() + " + 0x" + ((inpt.ControlRegion.DALIGroupNo & 0x0F) << 9 | 0x8000).ToString("X2"));
                for (int dib = 0; dib < chnls.Count; dib++)
                {
                    // On each channel the fade time is set to FadeTime, the off frame is sent, and
                    // the fade time is restored to the region's FadingSpeed. Only this switch-off
                    // uses the custom fade.
                    if (FadeTime > 0)
                    {
                        Codes.AppendLine("DALI.SETFADETIME(" + chnls[dib].ChannelID.ToString()
                            + ", " + (inpt.ControlRegion.DALIGroupNo & 0x0F).ToString() + ", " + FadeTime.ToString() + ")");
                    }
                    Codes.AppendLine("DALI.SEND(" + chnls[dib].ChannelID.ToString() + ", 16, LV#9)");
                    if (FadeTime > 0)
                    {
                        Codes.AppendLine("DALI.SETFADETIME(" + chnls[dib].ChannelID.ToString()
                            + ", " + (inpt.ControlRegion.DALIGroupNo & 0x0F).ToString() + ", " + inpt.ControlRegion.FadingSpeed.ToString() + ")");
                    }
                }
                Codes.AppendLine("SYS.SECONDTICK(LV#0)");
                Codes.AppendLine("#RGVAR32_" + inpt.ReservedAdditionUInt32[0].ToString() + " = LV#0 + 30");
                Codes.AppendLine("#RGVAR32_" + inpt.ReservedAdditionUInt32[1].ToString() + " = LV#0 + 600");
            }
            else
            {
                int FadeTime = -1;
                if (inpt.ControlAdditionParameters.Count > 7)
                {
                    if (!int.TryParse(inpt.ControlAdditionParameters[7], out FadeTime))
                        FadeTime = -1;
                }



                // Outside VAC mode, expiry only turns the lights off. It leaves the region state
                // and the instances untouched and moves the deadlines to 300 and 600 ticks from
                // now.
                Codes.AppendLine("SYS.SECONDTICK(LV#0)");
                Codes.AppendLine("#RGVAR32_" + inpt.ReservedAdditionUInt32[0].ToString() + " = LV#0 + 300");
                Codes.AppendLine("#RGVAR32_" + inpt.ReservedAdditionUInt32[1].ToString() + " = LV#0 + 600");


                // Skipped when the lights are already at the off level, so repeated expiries send
                // nothing.
                Codes.AppendLine("if (" + inpt.getSmartOccupancyLastLevelRegVar() + " != " + inpt.getSmartOccupancyOffLevelRegVar() + ") {");
                Codes.AppendLine(inpt.getSmartOccupancyLastLevelRegVar() + " = " + inpt.getSmartOccupancyOffLevelRegVar());
                Codes.AppendLine("LV#9 = " + inpt.getSmartOccupancyLastLevelRegVar() + " + 0x" + ((inpt.ControlRegion.DALIGroupNo & 0x0F) << 9 | 0x8000).ToString("X2"));
                for (int dib = 0; dib < chnls.Count; dib++)
                {
                    if (FadeTime > 0)
                    {
                        Codes.AppendLine("DALI.SETFADETIME(" + chnls[dib].ChannelID.ToString()
                            + ", " + (inpt.ControlRegion.DALIGroupNo & 0x0F).ToString() + ", " + FadeTime.ToString() + ")");
                    }
                    Codes.AppendLine("DALI.SEND(" + chnls[dib].ChannelID.ToString() + ", 16, LV#9)");
                    if (FadeTime > 0)
                    {
                        Codes.AppendLine("DALI.SETFADETIME(" + chnls[dib].ChannelID.ToString()
                            + ", " + (inpt.ControlRegion.DALIGroupNo & 0x0F).ToString() + ", " + inpt.ControlRegion.FadingSpeed.ToString() + ")");
                    }
                }
                Codes.AppendLine("}");
            }
            Codes.AppendLine("GOTO @TraceEndlessCheck");
            return true;
        }

        /// <summary>
        /// Writes the runtime logic of a dimmer whose levels are the entries of
        /// ControlCommandStateNumber. The step blocks do nothing while the register holds entry
        /// [0]; entries [1] onward form the step ladder. Labels combine cx and cy. Parameter 0
        /// picks the 'ONE' or 'THREE' layout; any other value emits only the shared _DODIMLV block.
        /// Both layouts need at least two state numbers, or indexing [1] throws.
        /// </summary>
        static internal bool generateDimmingStateDALICommandsAndFeedback(UICnfRegionUserInputControl usrCtrl, StringBuilder sbder, int cx, int cy, int NVRSaveDelayTime)
        {
            if (usrCtrl.ControlType != UICnfUserInputControls.ControlTypes.Dimmer)
                return false;
            if (usrCtrl.ControlAdditionParameters.Count < 9)
                return false;

            // ReservedAdditionVars[0] names the register that remembers the level _DIMSC returns
            // to when it toggles back.
            int iVarDimValue = usrCtrl.ReservedAdditionVars[0];

            if (usrCtrl.ControlAdditionParameters[0] == "ONE")
            {
                //-----dimming sequence code diagram
                //-------entrance----output-------------------------
                //###FUN_TRACE_0_1_DIMSC:
                //has changes?######yes[###FUN_TRACE_1_2_DODIMLV]
                //no################FUN_TRACE_0_1_DIMLP######[TraceEndlessCheck]
                //##################ue [RUN COMPARE]#########no[###FUN_TRACE_1_2_DODIMLV]
                //#################[TraceEndlessCheck]#######[###FUN_TRACE_1_2_DODIMLV]


                //###FUN_TRACE_0_1_DIMSC:
                sbder.AppendLine("@FUN_TRACE_" + cx.ToString() + "_" + cy.ToString() + "_DIMSC: ");
                // _DIMSC toggles. Leaving a level other than [0] stores it in the memory register
                // and moves to entry [0]; at entry [0] the stored level comes back, and a stored 0
                // becomes 254. Example with [0, 50, 100, 150] at 100: one press gives 0 with 100
                // remembered, and the next press gives 100.
                sbder.AppendLine("IF (#RGVAR_" + usrCtrl.ControlRegion.ReservedRegionStateVar.ToString() + " != " + usrCtrl.ControlCommandStateNumber[0].ToString() + ") {");
                sbder.AppendLine("#RGVAR_" + iVarDimValue.ToString() + " = #RGVAR_" + usrCtrl.ControlRegion.ReservedRegionStateVar.ToString() + " ");
                updateRegisterValue(sbder, usrCtrl.ControlRegion.ReservedRegionStateVar, usrCtrl.ControlCommandStateNumber[0], NVRSaveDelayTime);

                sbder.AppendLine("} ELSE { ");

                sbder.AppendLine("#RGVAR_" + usrCtrl.ControlRegion.ReservedRegionStateVar.ToString() + " = #RGVAR_" + iVarDimValue.ToString() + " ");
                sbder.AppendLine("  if (#RGVAR_" + usrCtrl.ControlRegion.ReservedRegionStateVar.ToString() + " == 0) ");
                sbder.AppendLine("  { ");
                sbder.AppendLine("    #RGVAR_" + usrCtrl.ControlRegion.ReservedRegionStateVar.ToString() + " = 254 ");
                sbder.AppendLine("  } ");


                sbder.AppendLine("} ");

                //output generated code
                sbder.AppendLine("GOTO @FUN_TRACE_" + cx.ToString() + "_" + cy.ToString() + "_DODIMLV");

                //####FUN_TRACE_0_1_DIMLP:
                sbder.AppendLine("@FUN_TRACE_" + cx.ToString() + "_" + cy.ToString() + "_DIMLP: ");

                // _DIMLP steps up one entry per pass and wraps. With [0, 50, 100, 150], 50 goes to
                // 100, 100 to 150, and 150 to 50. Any value not among entries 1 to count−2 goes to
                // entry [1]. With only two entries the step is an unconditional set to [1].
                sbder.AppendLine("IF (#RGVAR_" + usrCtrl.ControlRegion.ReservedRegionStateVar.ToString() + " == " + usrCtrl.ControlCommandStateNumber[0].ToString() + ") ");
                sbder.AppendLine("GOTO @TraceEndlessCheck");

                // The IF lines are chained with ELSE, so when a state value appears twice only the
                // first match applies.
                for (int i = 2; i < usrCtrl.ControlCommandStateNumber.Count; i++)
                {
                    if (i != 2)
                        sbder.Append("ELSE ");
                    sbder.AppendLine("IF (#RGVAR_" + usrCtrl.ControlRegion.ReservedRegionStateVar.ToString()
                        + " == " + usrCtrl.ControlCommandStateNumber[i - 1].ToString() + ") {");

                    sbder.AppendLine("#RGVAR_" + usrCtrl.ControlRegion.ReservedRegionStateVar.ToString()
                        + " = " + usrCtrl.ControlCommandStateNumber[i].ToString() + " ");
                    sbder.AppendLine("} ");
                }

                if (usrCtrl.ControlCommandStateNumber.Count > 2)
                {
                    sbder.AppendLine("ELSE {");
                    sbder.AppendLine("#RGVAR_" + usrCtrl.ControlRegion.ReservedRegionStateVar.ToString()
                        + " = " + usrCtrl.ControlCommandStateNumber[1].ToString() + " ");
                    sbder.AppendLine("} ");
                }
                else
                {
                    sbder.AppendLine("#RGVAR_" + usrCtrl.ControlRegion.ReservedRegionStateVar.ToString()
                        + " = " + usrCtrl.ControlCommandStateNumber[1].ToString() + " ");
                }

                //######FUN_TRACE_0_1_DODIMLV: 
                sbder.AppendLine("GOTO @FUN_TRACE_" + cx.ToString() + "_" + cy.ToString() + "_DODIMLV");
            }
            else if (usrCtrl.ControlAdditionParameters[0] == "THREE")
            {
                //-----dimming sequence code diagram
                //---RUNNING SHOW BELOW-------------almost same as above-
                //###FUN_TRACE_0_1_DIMSC:
                //has changes?######yes[###FUN_TRACE_1_2_DODIMLV]
                //no################FUN_TRACE_0_1_DIMLP######GOTO TREND->
                //###FUN_TRACE_0_1_DIMLP:
                //[TraceEndlessCheck]
                //##################ue [RUN COMPARE]#########no[###FUN_TRACE_1_2_DODIMLV]
                //#################[TraceEndlessCheck]#######[###FUN_TRACE_1_2_DODIMLV]
                //DIMMING TREND SEQUENCE DIAGRAM BELOW:
                //###FUN_TRACE_0_1_DIMLP:                      
                //[TraceEndlessCheck]
                //###FUN_TRACE_0_1_DIMSLPUP:
                //####has changes?##############yes[###FUN_TRACE_1_2_DODIMLV]
                //####no&&feedback#####actions####FUN_TRACE_0_1_DIMSLPUP2->[TraceEndlessCheck]
                //###FUN_TRACE_0_1_DIMSLPUP2:
                //[TraceEndlessCheck]
                //###FUN_TRACE_0_1_DIMSLPDW:
                //####has changes?##############yes[###FUN_TRACE_2_3_DODIMLV]
                //####no&&feedback#####actions####FUN_TRACE_0_1_DIMSLPDW2->[TraceEndlessCheck]
                //###FUN_TRACE_0_1_DIMSLPDW2:
                //[TraceEndlessCheck]
                //[TraceEndlessCheck]

                //FUN_TRACE_0_1_DIMSC:
                sbder.AppendLine("@FUN_TRACE_" + cx.ToString() + "_" + cy.ToString() + "_DIMSC: ");
                // This is the same toggle as in the ONE layout, but without the substitution of
                // 254 for a stored 0.
                sbder.AppendLine("IF (#RGVAR_" + usrCtrl.ControlRegion.ReservedRegionStateVar.ToString() + " != " + usrCtrl.ControlCommandStateNumber[0].ToString() + ") {");
                sbder.AppendLine("#RGVAR_" + iVarDimValue.ToString() + " = #RGVAR_" + usrCtrl.ControlRegion.ReservedRegionStateVar.ToString() + " ");
                updateRegisterValue(sbder, usrCtrl.ControlRegion.ReservedRegionStateVar, usrCtrl.ControlCommandStateNumber[0], NVRSaveDelayTime);

                sbder.AppendLine("} ELSE { ");

                sbder.AppendLine("#RGVAR_" + usrCtrl.ControlRegion.ReservedRegionStateVar.ToString() + " = #RGVAR_" + iVarDimValue.ToString() + " ");


                sbder.AppendLine("} ");

                sbder.AppendLine("GOTO @FUN_TRACE_" + cx.ToString() + "_" + cy.ToString() + "_DODIMLV");

                //FUN_TRACE_0_1_DIMLP:
                sbder.AppendLine("@FUN_TRACE_" + cx.ToString() + "_" + cy.ToString() + "_DIMLP: ");
                // In this layout _DIMLP only leaves; stepping happens in _DIMSLPUP and _DIMSLPDW.
                sbder.AppendLine("GOTO @TraceEndlessCheck");

                //FUN_TRACE_0_1_DIMSLPUP:
                sbder.AppendLine("@FUN_TRACE_" + cx.ToString() + "_" + cy.ToString() + "_DIMSLPUP: ");
                // _DIMSLPUP writes the activate feedback for entry 1, then steps up one entry and
                // saturates at the last entry. With [0, 50, 100, 150], 50 goes to 100, 100 to 150,
                // and 150 or any unlisted value to 150.
                sbder.AppendLine("IF (#RGVAR_" + usrCtrl.ControlRegion.ReservedRegionStateVar.ToString() + " == " + usrCtrl.ControlCommandStateNumber[0].ToString() + ") ");
                sbder.AppendLine("GOTO @TraceEndlessCheck");

                //must add activate feedback call here
                InputDeviceFeedbackGeneratorV4.generateFeedbackActivateCodes(usrCtrl, 1, sbder);

                for (int i = 2; i < usrCtrl.ControlCommandStateNumber.Count; i++)
                {
                    if (i != 2)
                        sbder.Append("ELSE ");
                    sbder.AppendLine("IF (#RGVAR_" + usrCtrl.ControlRegion.ReservedRegionStateVar.ToString()
                        + " == " + usrCtrl.ControlCommandStateNumber[i - 1].ToString() + ") {");

                    sbder.AppendLine("#RGVAR_" + usrCtrl.ControlRegion.ReservedRegionStateVar.ToString()
                        + " = " + usrCtrl.ControlCommandStateNumber[i].ToString() + " ");
                    sbder.AppendLine("} ");
                }

                if (usrCtrl.ControlCommandStateNumber.Count > 2)
                {
                    sbder.AppendLine("ELSE {");
                    sbder.AppendLine("#RGVAR_" + usrCtrl.ControlRegion.ReservedRegionStateVar.ToString()
                        + " = " + usrCtrl.ControlCommandStateNumber[usrCtrl.ControlCommandStateNumber.Count - 1].ToString() + " ");
                    sbder.AppendLine("} ");
                }
                else
                {
                    sbder.AppendLine("#RGVAR_" + usrCtrl.ControlRegion.ReservedRegionStateVar.ToString()
                        + " = " + usrCtrl.ControlCommandStateNumber[1].ToString() + " ");
                }

                //FUN_TRACE_0_1_DODIMLV: 
                sbder.AppendLine("GOTO @FUN_TRACE_" + cx.ToString() + "_" + cy.ToString() + "_DODIMLV");

                //FUN_TRACE_0_1_DIMSLPUP2:
                sbder.AppendLine("@FUN_TRACE_" + cx.ToString() + "_" + cy.ToString() + "_DIMSLPUP2: ");

                //must add deactivate feedback call here
                InputDeviceFeedbackGeneratorV4.generateFeedbackDeactivateCodes(usrCtrl, 1, sbder);

                // _DIMSLPUP2 ends here after the deactivate feedback, without changing the level.
                sbder.AppendLine("GOTO @TraceEndlessCheck");

                //FUN_TRACE_0_1_DIMSLPDW:
                sbder.AppendLine("@FUN_TRACE_" + cx.ToString() + "_" + cy.ToString() + "_DIMSLPDW: ");
                // _DIMSLPDW writes the activate feedback for entry 2, then steps down one entry
                // with a floor at [1]; the comparisons start at entry 3. With [0, 50, 100, 150,
                // 200], 200 goes to 150 and 150 to 100, while 100, 50 or an unlisted value goes to
                // 50. With three entries the result is always [1].
                sbder.AppendLine("IF (#RGVAR_" + usrCtrl.ControlRegion.ReservedRegionStateVar.ToString() + " == " + usrCtrl.ControlCommandStateNumber[0].ToString() + ") ");
                sbder.AppendLine("GOTO @TraceEndlessCheck");

                //must add activate feedback call here
                InputDeviceFeedbackGeneratorV4.generateFeedbackActivateCodes(usrCtrl, 2, sbder);

                for (int i = 3; i < usrCtrl.ControlCommandStateNumber.Count; i++)
                {
                    if (i != 3)
                        sbder.Append("ELSE ");
                    sbder.AppendLine("IF (#RGVAR_" + usrCtrl.ControlRegion.ReservedRegionStateVar.ToString()
                        + " == " + usrCtrl.ControlCommandStateNumber[i].ToString() + ") {");

                    sbder.AppendLine("#RGVAR_" + usrCtrl.ControlRegion.ReservedRegionStateVar.ToString()
                        + " = " + usrCtrl.ControlCommandStateNumber[i - 1].ToString() + " ");
                    sbder.AppendLine("} ");
                }

                if (usrCtrl.ControlCommandStateNumber.Count > 3)
                {
                    sbder.AppendLine("ELSE {");
                    sbder.AppendLine("#RGVAR_" + usrCtrl.ControlRegion.ReservedRegionStateVar.ToString()
                        + " = " + usrCtrl.ControlCommandStateNumber[1].ToString() + " ");
                    sbder.AppendLine("} ");
                }
                else
                {
                    sbder.AppendLine("#RGVAR_" + usrCtrl.ControlRegion.ReservedRegionStateVar.ToString()
                        + " = " + usrCtrl.ControlCommandStateNumber[1].ToString() + " ");
                }

                //FUN_TRACE_1_2_DODIMLV: 
                sbder.AppendLine("GOTO @FUN_TRACE_" + cx.ToString() + "_" + cy.ToString() + "_DODIMLV");

                //FUN_TRACE_0_1_DIMSLPDW2:
                sbder.AppendLine("@FUN_TRACE_" + cx.ToString() + "_" + cy.ToString() + "_DIMSLPDW2: ");

                //must add deactivate feedback call here
                InputDeviceFeedbackGeneratorV4.generateFeedbackDeactivateCodes(usrCtrl, 2, sbder);
                // _DIMSLPDW2 mirrors _DIMSLPUP2 for entry 2 and leaves without changing the level.
                sbder.AppendLine("GOTO @TraceEndlessCheck");
            }


            //@FUN_TRACE_0_1_DODIMLV:
            sbder.AppendLine("@FUN_TRACE_" + cx.ToString() + "_" + cy.ToString() + "_DODIMLV: ");
            // _DODIMLV sends the commands and feedback for the entry that equals the register.
            // Entry i uses ControlCommand[i], so ControlCommand needs at least as many entries as
            // ControlCommandStateNumber. An unlisted value, such as the 254 set by the ONE toggle,
            // falls to the ELSE branch and uses the last entry.
            for (int i = 0; i < usrCtrl.ControlCommandStateNumber.Count; i++)
            {
                if (i != 0)
                    sbder.Append("ELSE ");
                sbder.AppendLine("IF (#RGVAR_" + usrCtrl.ControlRegion.ReservedRegionStateVar.ToString()
                         + " == " + usrCtrl.ControlCommandStateNumber[i].ToString() + ") {");
                appendDALICodes(usrCtrl, i, sbder);

                InputDeviceFeedbackGeneratorV4.generateCallFeedbackCodes(usrCtrl.ControlRegion, usrCtrl.ControlCommandStateNumber[i], sbder);
                sbder.AppendLine("} ");
            }
            // With a single entry no ELSE branch is written, so an unlisted register value sends
            // nothing.
            if (usrCtrl.ControlCommandStateNumber.Count > 1)
            {
                sbder.AppendLine("ELSE {");
                appendDALICodes(usrCtrl, usrCtrl.ControlCommandStateNumber.Count - 1, sbder);
                InputDeviceFeedbackGeneratorV4.generateCallFeedbackCodes(usrCtrl.ControlRegion, usrCtrl.ControlCommandStateNumber[usrCtrl.ControlCommandStateNumber.Count - 1], sbder);
                sbder.AppendLine("} ");
            }
            sbder.AppendLine("GOTO @TraceEndlessCheck");
            return true;
        }

        #endregion
    }
}
