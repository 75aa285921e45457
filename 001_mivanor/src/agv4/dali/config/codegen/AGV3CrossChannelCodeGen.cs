/*
 * Appends lines of an interpreter script for cross-channel rules to a caller-supplied list.
 * generateInterpreterProgram writes a fixed preamble, then a condition section and an execute
 * section for the interpreter instances owned by a given server. It hands each instance to four
 * external generators tried in a fixed order. The private helper builds a separate section
 * starting at label #NEXTFUN2, the target of the first method's jumps, and passes the main UI
 * file's cross-channel settings to another generator.
 */
using System;
using System.Collections.Generic;


using mivanor.agv4.util;
using mivanor.agv4.dali.objs;
using mivanor.agv4.dali.config;
using elrenex.agv4.dali.config.codegen.inter;


namespace mivanor.agv4.dali.config.codegen
{
    public class AGV3CrossChannelCodeGen
    {

        /// <summary>
        /// May contain null entries, which both passes skip; list positions supply the numbers in
        /// the generated labels.
        /// </summary>
        public List<UIV1AdvInterpreterInstance> Interpreters = new List<UIV1AdvInterpreterInstance>();



        /// <summary>
        /// In the emitted preamble, a collision in either direction on LV7, or LV3 equal to LV6,
        /// goes to #NEXTFUN_ExtB_1, which sets a byte and jumps to #NEXTFUN2. Otherwise, any LV7
        /// not matching Receive, Pass also jumps to #NEXTFUN2, and only the rest fall into the
        /// condition section.
        /// </summary>
        public Boolean generateInterpreterProgram(MivanorConfiguration cnfs, List<String> str, MivanorGateway server)
        {
            str.Add("#NEXTFUN1");
            str.Add("If (LV7 IsDali.Direction[Receive, COLLISION]) Jump #NEXTFUN_ExtB_1");
            str.Add("If (LV7 IsDali.Direction[Send, COLLISION]) Jump #NEXTFUN_ExtB_1");
            str.Add("If (LV3 == LV6) Jump #NEXTFUN_ExtB_1");
            str.Add("Jump #NEXTFUN_ExtA_1");
            str.Add("#NEXTFUN_ExtB_1");
            str.Add("LV11 = SetByte(100, 1)");
            str.Add("Jump #NEXTFUN2");
            str.Add("#NEXTFUN_ExtA_1");
            str.Add("If (LV7 IsNotDali.Direction[Receive, Pass]) Jump #NEXTFUN2");

            // Stays false when no non-null interpreter belongs to server. The method then returns
            // false, although the preamble and closing lines are already in str.
            Boolean anything = false;

            for (int i = 0; i < Interpreters.Count; i++)
            {
                UIV1AdvInterpreterInstance Inst = Interpreters[i];
                if (Inst == null)
                {
                    continue;
                }
                if (Inst.OwnerServer != server)
                {
                    continue;
                }
                anything = true;

                String[] sData = Inst.SourceData.Split('.');
                // Labels use the list index i, so skipped entries leave gaps in the numbering.
                str.Add("#INT_PRELOOP_" + i);
                {
                    // Generators are tried in the order 003, 004, 100, 101, and each later one
                    // runs only when the previous one returned false. If all return false, nothing
                    // beyond the label is emitted for this instance.
                    if (elrenex.agv4.dali.config.codegen.inter.UIV1AdvCrossChannels_Interpreter003.generateInterpreterProgram_condition(cnfs, str, Inst, i, sData) == false)
                    if (elrenex.agv4.dali.config.codegen.inter.UIV1AdvCrossChannels_Interpreter004.generateInterpreterProgram_condition(cnfs, str, Inst, i, sData) == false)
                    if (elrenex.agv4.dali.config.codegen.inter.UIV1AdvCrossChannels_Interpreter100.generateInterpreterProgram_condition(cnfs, str, Inst, i, sData) == false)
                    if (elrenex.agv4.dali.config.codegen.inter.UIV1AdvCrossChannels_Interpreter101.generateInterpreterProgram_condition(cnfs, str, Inst, i, sData) == false)
                    {
                    }
                }
                
            }
            // Closes the condition section with a label numbered Interpreters.Count, one past the
            // last index, however many entries were skipped.
            str.Add("#INT_PRELOOP_" + Interpreters.Count);
            str.Add("Jump #NEXTFUN2");

            if (anything == false)
            {
                return false;
            }

            // This second pass skips null and foreign-server entries, so an execute block
            // is emitted only for interpreters owned by server.
            for (int i = 0; i < Interpreters.Count; i++)
            {
                UIV1AdvInterpreterInstance Inst = Interpreters[i];
                if (Inst == null || Inst.OwnerServer != server)
                {
                    continue;
                }
                String[] Tks = Inst.SourceData.Split('.');

                str.Add("#INT_START_" + i);

                // SourceData is split on dots and Target on commas, and both go to the execute
                // generators, tried in the same order as the conditions.
                String[] cTks = Inst.Target.Split(',');
                {
                    if(elrenex.agv4.dali.config.codegen.inter.UIV1AdvCrossChannels_Interpreter003.generateInterpreterProgram_execute(cnfs, str, Inst, i, Tks, cTks)==false)
                    if(elrenex.agv4.dali.config.codegen.inter.UIV1AdvCrossChannels_Interpreter004.generateInterpreterProgram_execute(cnfs, str, Inst, i, Tks, cTks)==false)
                    if(elrenex.agv4.dali.config.codegen.inter.UIV1AdvCrossChannels_Interpreter100.generateInterpreterProgram_execute(cnfs, str, Inst, i, Tks, cTks)==false)
                    if(elrenex.agv4.dali.config.codegen.inter.UIV1AdvCrossChannels_Interpreter101.generateInterpreterProgram_execute(cnfs, str, Inst, i, Tks, cTks)==false)
                    {
                    }
                }
            }
            str.Add("Jump #NEXTFUN2");

            return true;
        }

        /// <summary>
        /// Returns null when the cross-channel generator reports failure, and otherwise a new empty
        /// list. It requires at least one gateway, since Gateways[0] is passed along with the main
        /// UI file's AdvCrossChnl settings.
        /// </summary>
        private List<List<String>> generateSmartEngineOperators(MivanorConfiguration cnfFile, List<String> strs2)
        {
            List<String> strs3 = new List<String>();

            strs3.Add("#NEXTFUN2");
            strs3.Add("#OldEnd");
            strs3.Add("Trace.GetData LV4, LV5, LV6, LV7");

            // A new trace item branches to #NewArrival, which clears the trace; otherwise LV3 is
            // reset to 0 before the jump to #OldCheck.
            strs3.Add("If (LV4 IsDali.Available[ANY, NEW]) Jump #NewArrival");

            strs3.Add("LV3 = 0");

            strs3.Add("Jump #OldCheck");
            strs3.Add("#NewArrival");
            strs3.Add("Trace.Clear");

            if (UIV1AdvCrossChannels_CrossChannel.generateCrossChannelProgram2(cnfFile.mainUIFile().AdvCrossChnl, strs3, "#NEXTFUN1", cnfFile, cnfFile.Gateways[0]) == false)
            {
                return null;
            }

            String oBuffer = "";

            foreach (String b in strs3)
            {
                oBuffer += b;
                oBuffer += "\r\n";
            }

            return new List<List<String>>();
        }

    }
}
