/*
 * Turns a gateway's UI configuration of regions, input controls and luminaires into a script for
 * the gateway's engine, compiles it, and writes the result and UI descriptors to the gateway. The
 * step methods share state through the gateway object and this instance. step3 derives group
 * numbers, command state tables and input lists from the configuration, and step5 and step6 read
 * them. step6 appends the script to Codes, and step7 compiles Codes into codeBlock and a cached
 * flash image, which stepSaveCodeToGateway can also write. step2 suspends the engine and erases
 * its flash, and stepLastRestartEngine restarts it, so the writing steps sit between those two.
 */
using System;
using System.Threading;
using System.Text;
using System.IO;
using System.Collections.Generic;
using mivanor.agv4.smartengine;
using mivanor.agv4.dali.objs;
using mivanor.agv4.util;

namespace mivanor.agv4.dali.config.codegen
{
    /// <summary>
    /// Holds one generation run for one gateway; steps fill the lists below and later steps read
    /// them, so the order in which the public steps are called matters.
    /// </summary>
    public class SimpleUIScriptGeneratorV4
    {
        /// <summary>
        /// Static, so every generator instance shares it: true gives each reserved variable its own
        /// 32-bit word (INT declarations), false packs two 16-bit variables per word (SHORT
        /// declarations), which also changes how setNVMValue locates a slot.
        /// </summary>
        public static bool useINTForVars = true;
        /// <summary>
        /// Every step reaches channels, UI configuration, device cache and engine through this; the
        /// steps that check it return false, or -2 in step7, when it is null.
        /// </summary>
        public MivanorGateway gateway;
        /// <summary>
        /// Compiled program from step7; step1 resets it to null and the test-run branch of
        /// stepSaveCodeToGateway reads it, so that branch needs step7 to have run after the last
        /// step1.
        /// </summary>
        ScriptTokenBlock codeBlock;

        /// <summary>
        /// When true, step4 also resets groups and instance settings on cached input devices and
        /// instances beyond those the configured controls reference.
        /// </summary>
        public bool ClearUpInputDevice = false;
        /// <summary>
        /// Seconds written into the generated Timer.Create lines; zero or less leaves out both the
        /// periodic RAM-to-NVM copy in the main loop and the timer restart in every channel
        /// handler.
        /// </summary>
        public int NVRSaveDelayTime = 15;

        /// <summary>
        /// Regions whose requested group number clashed with an earlier region on a shared channel;
        /// step3 adds them here before searching for another number, so a region here also lands in
        /// AssignedGrouped or ErrorGrouped.
        /// </summary>
        public List<UICnfRegion> ReGrouped = new List<UICnfRegion>();
        /// <summary>
        /// Regions for which step3's search found none of the 16 group numbers free; they end with
        /// DALIGroupNo -1.
        /// </summary>
        public List<UICnfRegion> ErrorGrouped = new List<UICnfRegion>();
        /// <summary>
        /// Regions that received a number from step3's search, either after a clash or because
        /// their requested number was outside 0 to 15.
        /// </summary>
        public List<UICnfRegion> AssignedGrouped = new List<UICnfRegion>();
        /// <summary>
        /// Input instances referenced by controls, gathered by step3 without repeats; a repeat is
        /// what makes step3 return false.
        /// </summary>
        List<DALI103InputInstance> inputs = new List<DALI103InputInstance>();
        /// <summary>
        /// Filled together with tgRegns in step3, so entry n of tgRegns is the region that owns
        /// control n here.
        /// </summary>
        List<UICnfRegionUserInputControl> usrCtrls = new List<UICnfRegionUserInputControl>();
        List<UICnfRegion> tgRegns = new List<UICnfRegion>();

        /// <summary>
        /// Filled by the smartphone UI generator in step8GenerateSimpleUIDescriptorSmartPhone and
        /// then written to the flash disk, entry n becoming parameter n.
        /// </summary>
        public List<String> EditableText = new List<string>();

        List<UICnfRegionUserInputControl> egCtrls = new List<UICnfRegionUserInputControl>();

        /// <summary>
        /// Text records of the variable slots step6 declares. A SHORT record reads
        /// "slot.Short.word.half.regionName", e.g. "3.Short.1.1.Hall"; setNVMValue splits it on '.'
        /// and uses fields 2 and 3, so dots inside the region name do not disturb it. step1 clears
        /// both lists.
        /// </summary>
        List<string> RAMUsed = new List<string>();
        List<string> NVMUsed = new List<string>();
        /// <summary>
        /// Script text; step6 appends a whole program to it and step7 compiles whatever it holds.
        /// </summary>
        public StringBuilder Codes = new StringBuilder();

        public SimpleUIScriptGeneratorV4(MivanorGateway ag)
        {
            gateway = ag;
        }

        /// <summary>
        /// Runs initialization, engine shutdown and flash erase, variable setup, input
        /// configuration and script generation in that order. The &amp; operator on bool does not
        /// short-circuit, so every step runs even after an earlier one failed; a failure only makes
        /// the combined result false. step3's result is not part of the outcome, and step6 runs
        /// step3 a second time before it writes the script.
        /// </summary>
        public bool startGenerateCodes(ref bool cancel) {
            bool step1Ok = step1Initialize();
            bool step2Ok = step1Ok & step2ClearResource(ref cancel);
            step3GenerateRegionAndInputVariables();

            bool step5Ok = step2Ok & step5SetupInputInstances(ref cancel);
            bool step6Ok = step5Ok & step6GenerateCodes(ref cancel);
            return step6Ok;
        }

        /// <summary>
        /// Clears the slot records, the compiled block and the group result lists; Codes and the
        /// input and control lists are not cleared here.
        /// </summary>
        public bool step1Initialize() {
            RAMUsed.Clear();
            NVMUsed.Clear();

            codeBlock = null;

            ReGrouped.Clear();
            ErrorGrouped.Clear();
            AssignedGrouped.Clear();

            return true;
        }

        /// <summary>
        /// Prepares the engine for a new program: puts input devices on every channel into
        /// quiescent mode, caches engine and storage information, suspends the engine, stops its
        /// threads and erases flash from address 0 over FlashStorageSize bytes. Returns false on
        /// cancel, a null gateway, or missing engine or storage information. A return after the
        /// suspend leaves the engine suspended with its threads stopped until stepLastRestartEngine
        /// restarts it.
        /// </summary>
        public bool step2ClearResource(ref bool cancel) {
            if (cancel) {
                return false;
            }
            if (gateway == null) {
                return false;
            }

            //stop DALI 103 device query
            for (int i = 0; i < gateway.Channels.Length; i++) {
                gateway.Channels[i].CtrlInput.startQuiescent(DALIAddress.fromAllShortAddress());
            }

            //get thread information
            ThreadControlInformation thrdInfo = null;
            MivanorSmartEngine artSE = gateway.SmartEngineV4;

            // Thread information is fetched before the suspend and kept in the device cache;
            // without it the step ends before anything is stopped.
            thrdInfo = artSE.getSmartEngineInformation();
            if (thrdInfo == null) {
                return false;
            }

            // get flash storage information
            if (cancel) {
                return false;
            }
            gateway.Cache.DeviceInformation.ThreadInfo = thrdInfo;

            //suspend
            artSE.suspendSmartEngine();

            //stop all thread
            artSE.stopAllThread();

            if (cancel) {
                return false;
            }

            // The flash size for the erase below comes from this read; with no storage information
            // the erase range is unknown and the step fails.
            gateway.Cache.DeviceInformation.StorageInfo = artSE.getStoragetInformation();
            if (gateway.Cache.DeviceInformation.StorageInfo == null) {
                return false;
            }

            // erase all flash memory
            if (cancel) {
                return false;
            }
            // Erases the full range the storage information reports, starting at 0, which includes
            // the area where step8GenerateSimpleUIDescriptor writes its descriptor and where step7
            // later writes thread code.
            artSE.eraseFlashMemory(0, gateway.Cache.DeviceInformation.StorageInfo.FlashStorageSize);

            return true;
        }

        /// <summary>
        /// Reads a colour temperature text and returns it on the scale the dimmer colour mapping
        /// uses. A "K" suffixed value becomes 1000000 / k, so "2700K" gives 370; an "M" suffixed
        /// value is returned as written, so "250M" gives 250. Text is upper-cased first, so suffix
        /// case does not matter. Text that does not parse, or a K value of zero or less, gives 0.
        /// </summary>
        static int getCCTinM(string kstr) {
            kstr = kstr.ToUpper();

            if (kstr.EndsWith("K")) {
                int k = 0;
                if (!Int32.TryParse(kstr.Substring(0, kstr.Length - 1), out k)) return 0;
                if (k <= 0) return 0;
                return 1000000 / k;
            }
            if (kstr.EndsWith("M")) {
                int m = 0;
                if (!Int32.TryParse(kstr.Substring(0, kstr.Length - 1), out m)) return 0;
                return m;
            }

            // A bare number is read like a K value above 1000 and kept as is up to 1000: "5700"
            // gives 175, "1000" stays 1000 and "1001" gives 999.
            int mk = 0;
            if (!Int32.TryParse(kstr, out mk)) return 0;
            if (mk > 1000) {
                return 1000000 / mk;
            }
            return mk;
        }

        /// <summary>
        /// Works out bus group numbers, per-control command lists, per-region command state tables
        /// and the list of used input instances from gateway.UIConfig, in three passes over the
        /// regions. It changes configuration objects in place (DALIGroupNo, ControlCommand,
        /// OutputColor, reserved slot lists), so the second run made by step6 starts from the
        /// values left by the first. The group result lists are only appended to here; step1 is
        /// what clears them. Returns false only when an input instance is referenced more than
        /// once.
        /// </summary>
        public bool step3GenerateRegionAndInputVariables()
        {

            // stop DALI 103 device query
            for (int i = 0; i < gateway.Channels.Length; i++)
            {
                // Sent again here because step6 also calls this method directly, without going
                // through step2.
                gateway.Channels[i].CtrlInput.startQuiescent(DALIAddress.fromAllShortAddress());
            }

            // check group usage
            List<int> groupedUISTable = new List<int>();
            // groupedUISTable holds keys already taken by earlier regions, one per channel and
            // group pair: channel * 256 + group, e.g. channel 1 group 3 gives 259, so the same
            // number on different channels never clashes; currGroupUI holds the keys of the region
            // being tested.
            List<int> currGroupUI = new List<int>();

            for (int i = 0; i < gateway.UIConfig.Regions.Count; i++)
            {
                UICnfRegion rg = gateway.UIConfig.Regions[i];
                // Regions that do not use a bus group always end with DALIGroupNo -1. Regions with
                // an in-range, unclashing number keep it and record it in groupedUISTable, so no
                // later region picks the same number.
                if (rg.UseDALIGroup)
                {
                    // get group
                    currGroupUI.Clear();
                    // A requested number outside 0 to 15 skips the clash test and goes straight to
                    // the search below without entering ReGrouped.
                    if (rg.DALIGroupNo >= 0 && rg.DALIGroupNo < 16)
                    {
                        for (int j = 0; j < rg.MemberUIs.Count; j++)
                        {
                            // Members on the same channel produce the same key, so currGroupUI
                            // ends with one key per channel the region touches.
                            int chnlGrpNo = (int)((rg.MemberUIs[j].MemberGear.ChannelID * 256) + rg.DALIGroupNo);
                            if (!currGroupUI.Contains(chnlGrpNo))
                            {
                                currGroupUI.Add(chnlGrpNo);
                            }
                        }
                        for (int j = 0; j < currGroupUI.Count; j++)
                        {
                            // A single shared key is enough to reject the requested number, since
                            // the group would then be shared with another region's gear on that
                            // channel.
                            if (groupedUISTable.Contains(currGroupUI[j]))
                            {
                                // Example: region A on channel 0 asks for group 2 and takes key 2;
                                // region B on channels 0 and 1 also asks for 2, giving keys 2 and
                                // 258, key 2 is taken, so B goes here and the search below gives
                                // it group 0 with keys 0 and 256.
                                ReGrouped.Add(rg);
                                rg.DALIGroupNo = -1;

                                // no use anyway, clear for quaranteed
                                break;
                            }
                        }
                        // Keys are committed only when the requested number survived, so later
                        // regions test against numbers that are actually in use.
                        if (rg.DALIGroupNo != -1)
                        {
                            groupedUISTable.AddRange(currGroupUI);
                        }
                    }
                    else
                    {
                        rg.DALIGroupNo = -1;
                    }

                    // Searches for the lowest group number 0 to 15 whose keys are all free; a
                    // region with no member gear produces no keys and gets 0 at once.
                    if (rg.DALIGroupNo == -1)
                    {

                        // retest
                        currGroupUI.Clear();
                        for (int j = 0; j < 16; j++)
                        {

                            // DALIGroupNo doubles as the loop result: it is set to the candidate
                            // and reset to -1 on a clash, so after the loop it holds the first
                            // free number or -1.
                            rg.DALIGroupNo = j;
                            for (int k = 0; k < rg.MemberUIs.Count; k++)
                            {
                                int chnlGrpNo = (int)((rg.MemberUIs[k].MemberGear.ChannelID * 256) + j);
                                if (!currGroupUI.Contains(chnlGrpNo))
                                {
                                    currGroupUI.Add(chnlGrpNo);
                                }
                            }
                            for (int k = 0; k < currGroupUI.Count; k++)
                            {
                                if (groupedUISTable.Contains(currGroupUI[k]))
                                {
                                    rg.DALIGroupNo = -1;
                                    break;
                                }
                            }
                            if (rg.DALIGroupNo != -1)
                            {
                                break;
                            }
                            else
                            {
                                // Clearing after each failed candidate leaves currGroupUI empty
                                // when every number failed, so an ErrorGrouped region adds no keys
                                // to the table.
                                currGroupUI.Clear();
                            }
                        }

                        // After a successful search currGroupUI holds exactly the winning
                        // candidate's keys, which now block that number on those channels for
                        // later regions.
                        for (int j = 0; j < currGroupUI.Count; j++)
                        {
                            groupedUISTable.Add(currGroupUI[j]);
                        }

                        if (rg.DALIGroupNo == -1)
                        {
                            ErrorGrouped.Add(rg);
                        }
                        else
                        {
                            AssignedGrouped.Add(rg);
                        }
                    }
                }
                else
                {
                    rg.DALIGroupNo = -1;
                }
            }

            // gather control command codes
            for (int i = 0; i < gateway.UIConfig.Regions.Count; i++)
            {
                UICnfRegion rg = gateway.UIConfig.Regions[i];
                for (int j = 0; j < rg.UserInputControls.Count; j++)
                {
                    UICnfRegionUserInputControl cl = rg.UserInputControls[j];
                    cl.initData();

                    // Occupancy controls get a fixed set of reserved slots, two 32-bit timer slots
                    // and the command list "MO1", "D0"; the zeros added as slot values are
                    // placeholders that step6 overwrites with real slot numbers.
                    if (cl.ControlType == UICnfUserInputControls.ControlTypes.SmartOccupancy)
                    {
                        // A list shorter than 11 is padded with "0" and its entry 10 set to "N"; a
                        // list that already had 11 or more entries keeps its own entry 10, which
                        // decides below whether two more slots are reserved.
                        if (cl.ControlAdditionParameters.Count < 11)
                        {
                            while (cl.ControlAdditionParameters.Count < 11)
                            {
                                cl.ControlAdditionParameters.Add("0");
                            }
                            cl.ControlAdditionParameters[10] = "N";
                        }

                        // Four slots whose numbers step6 assigns and step7 uses to preset NVM
                        // values; the memo texts are written by step6 as comment lines next to the
                        // declarations.
                        cl.ReservedAdditionVars.Clear();
                        cl.ReservedAdditionVars.Add(0);
                        cl.ReservedAdditionVars.Add(0);
                        cl.ReservedAdditionVars.Add(0);
                        cl.ReservedAdditionVars.Add(0);
                        cl.ReservedAdditionVarMemo.Clear();
                        cl.ReservedAdditionVarMemo.Add("Max Level");
                        cl.ReservedAdditionVarMemo.Add("Min Level");
                        cl.ReservedAdditionVarMemo.Add("Off Level");
                        cl.ReservedAdditionVarMemo.Add("Target Light Level");
                        cl.ReservedAdditionVarMemo.Add("Stay On Time");
                        cl.ReservedAdditionVarMemo.Add("Last Dimming Level");

                        // light level
                        if (cl.ControlAdditionParameters[10] == "Y")
                        {
                            // With entry 10 "Y" the control gets six slots; step7 writes the lux
                            // and minimum level values into slots 4 and 5 only when they exist.
                            cl.ReservedAdditionVars.Add(0);
                            cl.ReservedAdditionVars.Add(0);
                            cl.ReservedAdditionVarMemo.Add("Min Level");
                            cl.ReservedAdditionVarMemo.Add("Off Level");
                        }

                        // Two 32-bit slots: step6 compares the tick counter with slot 0 to branch
                        // to the stay-on expiry code and with slot 1 to branch to the light update
                        // code.
                        cl.ReservedAdditionUInt32.Clear();
                        cl.ReservedAdditionUInt32.Add(0);
                        cl.ReservedAdditionUInt32.Add(0);
                        cl.ReservedAdditionUInt32Memo.Clear();
                        cl.ReservedAdditionUInt32Memo.Add("Expire Timer");
                        cl.ReservedAdditionUInt32Memo.Add("Light Update Timer");

                        // These commands take part in the region's command state table built in
                        // the third pass; step6 tests the region state against this control's
                        // first state number before checking its timers.
                        cl.ControlCommand.Clear();
                        cl.ControlCommand.Add("MO1");
                        cl.ControlCommand.Add("D0");
                    }

                    // Dimmer controls get one slot and, with at least nine parameters, a rebuilt
                    // level list and an optional colour temperature table: [1] "USECCT" turns
                    // colour on, [2] minLevel, [3] midLevel and [4] maxLevel bound the colour
                    // ramp, [5] offLevel is the last level, [6] and [7] are the colour ends and
                    // [8] levStp is the step count.
                    if (cl.ControlType == UICnfUserInputControls.ControlTypes.Dimmer)
                    {
                        cl.ReservedAdditionVars.Clear();
                        cl.ReservedAdditionVars.Add(0);
                        cl.ReservedAdditionVarMemo.Clear();
                        cl.ReservedAdditionVarMemo.Add("CCT Level");

                        if (cl.ControlAdditionParameters.Count >= 9)
                        {
                            int minLevel = 0x5E, midLevel = 0x5E, maxLevel = 0x5E, offLevel = 0xFE;
                            int levStp = 10;
                            int minCCT = 2700;
                            int maxCCT = 5700;
                            bool useCCT = cl.ControlAdditionParameters[1] == "USECCT";

                            if (Int32.TryParse(cl.ControlAdditionParameters[2], out minLevel))
                            {
                                if (useCCT)
                                {
                                    // A level that does not parse abandons this control: continue
                                    // moves on to the next control and leaves its ControlCommand
                                    // untouched by this pass.
                                    if (!Int32.TryParse(cl.ControlAdditionParameters[3], out midLevel))
                                        continue;
                                    if (!Int32.TryParse(cl.ControlAdditionParameters[4], out maxLevel))
                                        continue;

                                    minCCT = getCCTinM(cl.ControlAdditionParameters[6]);
                                    maxCCT = getCCTinM(cl.ControlAdditionParameters[7]);
                                }

                                // The level list is rebuilt only when [5] and [8] also parse;
                                // otherwise the control keeps the ControlCommand and OutputColor
                                // it had.
                                if (Int32.TryParse(cl.ControlAdditionParameters[5], out offLevel) && Int32.TryParse(cl.ControlAdditionParameters[8], out levStp))
                                {
                                    // A step count of zero or less becomes 10, which also keeps
                                    // the division in the loop below away from zero.
                                    if (levStp <= 0) levStp = 10;
                                    cl.ControlCommand.Clear();
                                    cl.ControlCommand.Add("D0");
                                    cl.ControlCommand.Add("D" + minLevel.ToString());

                                    // The list has levStp + 2 entries: "D0", the first level,
                                    // levStp - 1 evenly spaced levels and the last level. With
                                    // minLevel 10, offLevel 250 and levStp 4 it is D0, D10, D70,
                                    // D130, D190, D250, each middle entry adding (250 - 10) * stp
                                    // / 4 with integer division.
                                    for (int stp = 1; stp < levStp; stp ++)
                                    {
                                        int midLev = minLevel + ((offLevel - minLevel)* stp / levStp);
                                        cl.ControlCommand.Add("D" + midLev.ToString());
                                    }

                                    cl.ControlCommand.Add("D" + offLevel.ToString());

                                    cl.OutputColor.Clear();
                                    // One colour state per command in the same order, so
                                    // OutputColor[n] belongs to ControlCommand[n]; without colour
                                    // the list stays empty.
                                    if (useCCT)
                                    {
                                        for (int cmdInx = 0; cmdInx < cl.ControlCommand.Count; cmdInx++)
                                        {
                                            int currLevel = 0;
                                            // Substring(1) drops the leading "D"; every entry
                                            // built above parses, and "D0" takes the first branch
                                            // below whenever midLevel is 0 or more.
                                            if (!int.TryParse(cl.ControlCommand[cmdInx].Substring(1), out currLevel))
                                            {
                                                cl.OutputColor.Add(new DALI209ColorOutputState());
                                            }
                                            else
                                            {
                                                DALI209ColorOutputState outpState = new
                                                DALI209ColorOutputState();
                                                outpState.OutputColorType = (short)DALI209Color.COLOR_TYPE_COLOR_TEMPERATURE;

                                                // Levels up to midLevel take minCCT and levels from
                                                // maxLevel up take maxCCT; interpolation is reached
                                                // only when midLevel < level < maxLevel, so maxLevel
                                                // - midLevel is positive there and the division
                                                // never sees zero.
                                                if (currLevel <= midLevel)
                                                {
                                                    outpState.ColorTemperature = minCCT;
                                                }
                                                else if (currLevel >= maxLevel)
                                                {
                                                    outpState.ColorTemperature = maxCCT;
                                                }
                                                else if (maxCCT > minCCT)
                                                {
                                                    // Straight line from minCCT at midLevel to maxCCT at
                                                    // maxLevel, e.g. minCCT 175, maxCCT 370, midLevel
                                                    // 50, maxLevel 250 and level 150 give 195 * 100 /
                                                    // 200 + 175 = 272.
                                                    outpState.ColorTemperature =
                                                        ((maxCCT - minCCT) * (currLevel - midLevel) / (maxLevel - midLevel) ) + minCCT;
                                                }
                                                else
                                                {
                                                    // The same line written from the maxLevel end when
                                                    // maxCCT is not above minCCT: minCCT 370, maxCCT 175
                                                    // and level 150 give 195 * (250 - 150) / 200 + 175 =
                                                    // 272.
                                                    outpState.ColorTemperature =
                                                        ((minCCT - maxCCT) * (maxLevel - currLevel) / (maxLevel - midLevel)) + maxCCT;
                                                }
                                                cl.OutputColor.Add(outpState);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // These lists are rebuilt from nothing on each run of this step.
            inputs.Clear();
            usrCtrls.Clear();
            tgRegns.Clear();

            bool ok = true;
            for (int i = 0; i < gateway.UIConfig.Regions.Count; i++)
            {
                // setup reserved variables
                UICnfRegion rg = gateway.UIConfig.Regions[i];

                // The region tables are rebuilt from the controls' current command lists, so state
                // numbers follow control order.
                rg.ReservedCommandCodes.Clear();
                rg.ReservedCommandStates.Clear();

                for (int j = 0; j < rg.UserInputControls.Count; j++)
                {
                    UICnfRegionUserInputControl cl = rg.UserInputControls[j];

                    // Each distinct command code gets one state number per region, in first-seen
                    // order, and each control maps its own states to those numbers. If control A
                    // yields "D0", "D254" and control B yields "D254", "D10", the region's codes
                    // become D0, D254, D10, A maps to 0, 1 and B to 1, 2; step6 emits one feedback
                    // branch per region code.
                    int sz = cl.getCommandStateCount();
                    cl.ControlCommandStateNumber.Clear();
                    for (int k = 0; k < sz; k++)
                    {
                        String cmd = cl.getCommandCode(k);
                        int fndInx = rg.ReservedCommandCodes.IndexOf(cmd);
                        if (fndInx < 0)
                        {
                            fndInx = rg.ReservedCommandCodes.Count;
                            rg.ReservedCommandCodes.Add(cmd);
                            rg.ReservedCommandStates.Add(rg.ReservedCommandStates.Count);
                        }
                        cl.ControlCommandStateNumber.Add(fndInx);
                    }

                    for (int k = 0; k < cl.InputInstance.Count; k++)
                    {
                        if (cl.InputInstance[k] != null)
                        {
                            // An instance already claimed marks the result false, but the loop
                            // goes on so every region's tables are still built.
                            if (inputs.Contains(cl.InputInstance[k]))
                            {
                                ok = false;
                            }
                            else
                            {
                                inputs.Add(cl.InputInstance[k]);
                            }
                        }
                    }
                    usrCtrls.Add(cl);
                    tgRegns.Add(rg);
                }
            }
            return ok;
        }

        /// <summary>
        /// Removes input devices and instances from their groups before new settings go out. Each
        /// device referenced by a region's controls is sent a group removal once per region, since
        /// egInputs restarts for every region, and every referenced instance is recorded in egInput
        /// across all regions. With ClearUpInputDevice the other cached devices and instances are
        /// reset too. Returns true on every path.
        /// </summary>
        public bool step4ClearnupInputInstances(ref bool cancel)
        {
            List<DALI103Inputs> egInputs = new List<DALI103Inputs>();
            List<DALI103InputInstance> egInput = new List<DALI103InputInstance>();

            // check and remove group, erase instances
            for (int i = 0; i < gateway.UIConfig.Regions.Count; i ++)
            {
                UICnfRegion rgi = gateway.UIConfig.Regions[i];
                egInputs.Clear();
                for (int j = 0; j < rgi.UserInputControls.Count; j ++)
                {
                    UICnfRegionUserInputControl ctrlj = rgi.UserInputControls[j];
                    // step6 reads ControlRegion.ReservedRegionStateVar when it emits occupancy
                    // checks, so this back link has to be set before step6 runs for occupancy
                    // controls.
                    ctrlj.ControlRegion = rgi;

                    UInt32 chnlID = 0;
                    DALIAddress shtaddr;
                    int instSeq;
                    for (int k = 0; k < ctrlj.InputInstance.Count; k ++)
                    {
                        if (ctrlj.InputInstance[k] != null)
                        {
                            chnlID = ctrlj.InputInstance[k].OwnerDevice.ChannelID;
                            shtaddr = ctrlj.InputInstance[k].OwnerDevice.ShortAddress;
                            instSeq = ctrlj.InputInstance[k].InstanceSequence;

                            if (!egInputs.Contains(ctrlj.InputInstance[k].OwnerDevice))
                            {
                                egInputs.Add(ctrlj.InputInstance[k].OwnerDevice);

                                // The device's ChannelID is used directly as the index into
                                // gateway.Channels for the bus command.
                                gateway.Channels[(int)chnlID].CtrlInput.removeFromGroups(shtaddr, 0xFFFFFFFF);
                            }

                            if (!egInput.Contains(ctrlj.InputInstance[k]))
                            {
                                egInput.Add(ctrlj.InputInstance[k]);
                            }
                        }
                    }
                }
            }
            
            if (ClearUpInputDevice)
            {
                // clear up the remaining
                for (int ch = 0; ch < gateway.Channels.Length; ch++)
                {
                    DALIChannelControl ichl = gateway.Channels[ch];

                    for (int ii = 0; ii < ichl.Cache.Inputs.Length; ii++)
                    {
                        DALI103Inputs egift = ichl.Cache.Inputs[ii];

                        // Devices whose cached status shows no reply are skipped entirely, so
                        // neither their groups nor their instances are touched.
                        if (egift.Status.NoReply)
                        {
                            continue;
                        }

                        // Devices not found in egInputs have their cached groups set through
                        // copyGroups(0) and a group removal sent on the bus.
                        if (!egInputs.Contains(egift))
                        {
                            egift.copyGroups(0);
                            gateway.Channels[(int)egift.ChannelID].CtrlInput.removeFromGroups(egift.ShortAddress, 0xFFFFFFFF);
                        }

                        for (int jj = 0; jj < egift.Instances.Count; jj ++)
                        {
                            // egInput spans all regions, so this test picks instances no control
                            // lists in InputInstance. Both the cache and the bus get 255 for
                            // primary group, Group1 and Group2, and instances reporting feature
                            // 0x20 also get feedback switched off and inactive brightness 0.
                            if (!egInput.Contains(egift.Instances[jj]))
                            {
                                egift.Instances[jj].PrimaryGroup = 255;
                                egift.Instances[jj].Group1 = 255;
                                egift.Instances[jj].Group2 = 255;
                                egift.Instances[jj].Feedback.InactiveBrightness = 0;

                                gateway.Channels[(int)egift.ChannelID].CtrlInstance.setInstancePrimaryGroup(egift.ShortAddress, jj, 255);
                                gateway.Channels[(int)egift.ChannelID].CtrlInstance.setInstanceGroup1(egift.ShortAddress, jj, 255);
                                gateway.Channels[(int)egift.ChannelID].CtrlInstance.setInstanceGroup2(egift.ShortAddress, jj, 255);

                                if (egift.Instances[jj].hasFeature(0x20))
                                {
                                    gateway.Channels[(int)egift.ChannelID].CtrlFeature.setFeabackActivateness(egift.ShortAddress, jj, false);
                                    gateway.Channels[(int)egift.ChannelID].CtrlFeature.setFeedbackInactiveBrightness(egift.ShortAddress, jj, 0);
                                }
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Builds the two event codes of a paddle input, code | 1 first and code | 0 second.
        /// Controls that are not paddles, or have no instance list, get two 0xFFFFFFFF values. The
        /// base places the address's low 6 bits at bit 17, the instance number's low 5 bits at bit
        /// 10 and sets bit 15: address 5 and instance 2 give 0xA0000 | 0x800 | 0x8000 = 0xA8800, so
        /// the pair is 0xA8801 and 0xA8800.
        /// </summary>
        private uint[] getPaddleEventCodes(UICnfRegionUserInputControl usrCtrl, int inx) {
            if (usrCtrl.InputInstance == null) return new uint[] { 0xFFFFFFFF, 0xFFFFFFFF };
            if (usrCtrl.InputBehaviour != UICnfUserInputControls.InputBehaviours.Paddles) return new uint[] { 0xFFFFFFFF, 0xFFFFFFFF };

            DALIAddress daddr = usrCtrl.InputInstance[inx].OwnerDevice.ShortAddress;
            int instSeq = usrCtrl.InputInstance[inx].InstanceSequence;

            // R_VRPTTTTTTSSSSSAAAAAAPTTT:PhysicalTerminal/ShortAddresss/Cluster/Instance (TTT:3B_event_TYPE, R:Reserved_for_APP_controller)
            uint eventCode = (uint)((daddr.Address & 0x3F) << 17) | (uint)((instSeq & 0x1F) << 10) | (uint)(1 << 15);
            return new uint[] {
                eventCode | 0x0001,
                eventCode | 0x0000
            };
        }

        /// <summary>
        /// Event code for entry inx of the control's instance list; an index past the end or a null
        /// entry gives 0xFFFFFFFF. The base is built as in getPaddleEventCodes and the low bits
        /// follow the input behaviour: Default 1, PressRelease 0, ShortClick 2, DoubleClick 5,
        /// LongPress 0xB, LongStart 9; any other behaviour leaves them 0, e.g. address 5, instance
        /// 2 with ShortClick gives 0xA8802.
        /// </summary>
        private uint getInputEventCode(UICnfRegionUserInputControl usrCtrl, int inx) {
            if (usrCtrl.InputInstance.Count <= inx) return 0xFFFFFFFF;
            if (usrCtrl.InputInstance[inx] == null) return 0xFFFFFFFF;
            DALIAddress daddr = usrCtrl.InputInstance[inx].OwnerDevice.ShortAddress;
            int instSeq = usrCtrl.InputInstance[inx].InstanceSequence;

            // R_VRPTTTTTTSSSSSAAAAAAPTTT:PhysicalTerminal/ShortAddresss/Cluster/Instance (TTT:3B_event_TYPE, R:Reserved_for_APP_controller)
            uint eventCode = (uint)((daddr.Address & 0x3F) << 17) | (uint)((instSeq & 0x1F) << 10) | (uint)(1 << 15);
            if (usrCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.Default)
            {
                return eventCode | 0x0001;
            }
            if (usrCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.PressRelease)
            {
                return eventCode | 0x0000;
            }
            if (usrCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.ShortClick)
            {
                return eventCode | 0x0002;
            }
            if (usrCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.DoubleClick)
            {
                return eventCode | 0x0005;
            }
            if (usrCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.LongPress)
            {
                return eventCode | 0x000B;
            }
            if (usrCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.LongStart)
            {
                return eventCode | 0x0009;
            }
            return eventCode;
        }

        /// <summary>
        /// Same mapping for an instance passed directly; step6 uses this form for InputInstance as
        /// well as for the activate and deactivate lists of occupancy controls. A null instance
        /// gives 0xFFFFFFFF.
        /// </summary>
        private uint getInputEventCode(UICnfRegionUserInputControl usrCtrl, DALI103InputInstance inpInst)
        {
            if (inpInst == null) return 0xFFFFFFFF; 
            DALIAddress daddr = inpInst.OwnerDevice.ShortAddress;
            int instSeq = inpInst.InstanceSequence;

            // R_VRPTTTTTTSSSSSAAAAAAPTTT:PhysicalTerminal/ShortAddresss/Cluster/Instance (TTT:3B_event_TYPE, R:Reserved_for_APP_controller)
            uint eventCode = (uint)((daddr.Address & 0x3F) << 17) | (uint)((instSeq & 0x1F) << 10) | (uint)(1 << 15);
            if (usrCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.Default)
            {
                return eventCode | 0x0001;
            }
            if (usrCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.PressRelease)
            {
                return eventCode | 0x0000;
            }
            if (usrCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.ShortClick)
            {
                return eventCode | 0x0002;
            }
            if (usrCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.DoubleClick)
            {
                return eventCode | 0x0005;
            }
            if (usrCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.LongPress)
            {
                return eventCode | 0x000B;
            }
            if (usrCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.LongStart)
            {
                return eventCode | 0x0009;
            }
            return eventCode;
        }

        /// <summary>
        /// Occupancy detection codes always end in 0xB, whatever the control's input behaviour; a
        /// missing or null entry gives 0xFFFFFFFF.
        /// </summary>
        private uint getOccupancyEventCode(UICnfRegionUserInputControl usrCtrl, int inx) {
            if (usrCtrl.InputInstance.Count <= inx) return 0xFFFFFFFF;
            if (usrCtrl.InputInstance[inx] == null) return 0xFFFFFFFF;
            DALIAddress daddr = usrCtrl.InputInstance[inx].OwnerDevice.ShortAddress;
            int instSeq = usrCtrl.InputInstance[inx].InstanceSequence;

            // R_VRPTTTTTTSSSSSAAAAAAPTTT:PhysicalTerminal/ShortAddresss/Cluster/Instance (TTT:3B_event_TYPE, R:Reserved_for_APP_controller)
            uint eventCode = (uint)((daddr.Address & 0x3F) << 17) | (uint)((instSeq & 0x1F) << 10) | (uint)(1 << 15);
            return eventCode | 0x000B;
        }

        /// <summary>
        /// Configures input devices for the new program in two passes over the regions. The first
        /// lets InputDeviceEventConfiguratorV4 set up each control, through configAppCtrl when it
        /// uses the application controller and through modifyInputInstanceParameters otherwise. The
        /// second uploads controller settings and sorts used devices and instances into an enable
        /// set or a disable set, switching the controller per device once. A device in both sets
        /// fails the step; then unused instances on the listed devices are turned off. Cancel
        /// breaks out of the loops, and the result is b as it stands.
        /// </summary>
        public bool step5SetupInputInstances(ref bool cancel) {
            bool b = true;

            List<DALI103Inputs> egInputsDisable = new List<DALI103Inputs>();
            List<DALI103InputInstance> egInputDisable = new List<DALI103InputInstance>();

            List<DALI103Inputs> egInputsEnable = new List<DALI103Inputs>();
            List<DALI103InputInstance> egInputEnable = new List<DALI103InputInstance>();

            // setup DALI JOIN APP & T103L06I08
            for (int i = 0; i < gateway.UIConfig.Regions.Count; i++)
            {
                UICnfRegion rgi = gateway.UIConfig.Regions[i];
                // egInputsDisable is handed to modifyInputInstanceParameters and restarts empty
                // for each region in this pass.
                egInputsDisable.Clear();
                for (int j = 0; j < rgi.UserInputControls.Count; j ++)
                {
                    UICnfRegionUserInputControl ctrlj = rgi.UserInputControls[j];
                    if (ctrlj.UseApplicationController)
                    {
                        if (!InputDeviceEventConfiguratorV4.configAppCtrl(ctrlj, ref cancel))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        InputDeviceEventConfiguratorV4.modifyInputInstanceParameters(ctrlj, egInputsDisable, ref cancel);
                    }
                }
            }

            // Reused from empty for the second pass; afterwards it holds every device used by a
            // control without the application controller.
            egInputsDisable.Clear();
            for (int i = 0; i < gateway.UIConfig.Regions.Count; i++)
            {
                if (cancel) break;
                UICnfRegion rgi = gateway.UIConfig.Regions[i];

                // check controls
                for (int j = 0; j < rgi.UserInputControls.Count; j ++)
                {
                    if (cancel) break;
                    UICnfRegionUserInputControl ctrlj = rgi.UserInputControls[j];
                    if (ctrlj.UseApplicationController)
                    {
                        if (!InputDeviceEventConfiguratorV4.uploadAppCtrl(ctrlj, ref cancel))
                        {
                            return false;
                        }
                    }
                    for (int k = 0; k < ctrlj.InputInstance.Count; k ++)
                    {
                        DALI103InputInstance inst = ctrlj.InputInstance[k];
                        if (inst != null)
                        {
                            DALI103Inputs inpt = inst.OwnerDevice;

                            if (ctrlj.UseApplicationController)
                            {
                                // Instance and device are each recorded once, and the enable
                                // command goes to a device only on its first sighting, however
                                // many controls use it.
                                if (!egInputEnable.Contains(inst))
                                {
                                    egInputEnable.Add(inst);
                                }
                                if (!egInputsEnable.Contains(inpt))
                                {
                                    egInputsEnable.Add(inpt);
                                    inpt.OwnerChannel.CtrlInput.enableAppController(inpt.ShortAddress);
                                }
                            }
                            else
                            {
                                // The disable side mirrors the enable side: one
                                // disableAppController per device, sent on first sighting.
                                if (!egInputDisable.Contains(inst))
                                {
                                    egInputDisable.Add(inst);
                                }
                                if (!egInputsDisable.Contains(inpt))
                                {
                                    egInputsDisable.Add(inpt);
                                    inpt.OwnerChannel.CtrlInput.disableAppController(inpt.ShortAddress);
                                }
                            }
                        }
                    }
                }
            }

            // A device cannot serve both kinds of control; finding one in both sets ends the step
            // with false, after the controller commands above have already been sent.
            for (int i = 0; i < egInputsDisable.Count; i ++)
            {
                if (egInputsEnable.Contains(egInputsDisable[i]))
                {
                    return false;
                }
            }

            for (int i = 0; i < egInputsDisable.Count; i ++)
            {

                DALI103Inputs egift = egInputsDisable[i];
                DALIChannelControl ichl = egift.OwnerChannel;
                DALIAddress shtaddr = egift.ShortAddress;

                if (cancel)
                {
                    break;
                }

                for (int jj = 0; jj < egift.Instances.Count; jj++)
                {
                    DALI103InputInstance instj = egift.Instances[jj];
                    // On a disable-set device, every instance that no non-controller control uses
                    // gets its parameters disabled through the configurator, and a failure there
                    // ends the step.
                    if (!egInputDisable.Contains(instj))
                    {
                        if (!InputDeviceEventConfiguratorV4.disableInstanceParameter(instj, ref cancel))
                        {
                            return false;
                        }
                        if (!b)
                        {
                            return false;
                        }
                    }
                }
            }

            for (int i = 0; i < egInputsEnable.Count; i++)
            {

                DALI103Inputs egift = egInputsEnable[i];
                DALIChannelControl ichl = egift.OwnerChannel;
                DALIAddress shtaddr = egift.ShortAddress;

                if (cancel)
                {
                    break;
                }

                for (int jj = 0; jj < egift.Instances.Count; jj++)
                {
                    DALI103InputInstance instj = egift.Instances[jj];
                    // On an enable-set device, instances that no controller control uses are
                    // marked disabled with inactive brightness 0 in the cache, disabled on the bus
                    // and passed to configAppCtrlDisableInstance; b collects the bus results and a
                    // false ends the step.
                    if (!egInputEnable.Contains(instj))
                    {
                        instj.setEnabled(false);
                        instj.Feedback.InactiveBrightness = 0;
                        if (cancel)
                        {
                            // A cancel here leaves only this device's instance loop; the outer
                            // loop's own check stops at the next device.
                            break;
                        }
                        b &= ichl.CtrlInstance.setInstanceEnableness(shtaddr, instj.InstanceSequence, false);

                        if(!InputDeviceEventConfiguratorV4.configAppCtrlDisableInstance(instj, ref cancel)) {
                            return false;
                        }

                        if (!b)
                        {
                            return false;
                        }
                    }
                }
            }
            return b;
        }

        /// <summary>
        /// Writes the whole script into Codes after rebuilding step3's tables. It emits a
        /// declaration block placing region states, control slots, 32-bit timers and cross-channel
        /// variables in RAM and NVM; start-up lines restoring state from NVM and replaying
        /// feedback; a main loop that checks timers, saves state and dispatches trace events per
        /// channel; then the labelled sub-functions and feedback code. Slot numbers chosen here are
        /// stored back into the configuration objects, where step7 reads them to preset NVM values.
        /// </summary>
        public bool step6GenerateCodes(ref bool cancel)
        {
            if (cancel)
            {
                return false;
            }
            if (gateway == null)
            {
                return false;
            }

            step3GenerateRegionAndInputVariables();
            int regionCount  = gateway.UIConfig.Regions.Count;

            Codes.AppendLine("#@DECLARATION");

            // put reserved variable...
            int resvUsage = 0;
            // One state variable per region, numbered from 0 in region order; in INT mode slot n
            // is RAM[n] and NVM[n], in SHORT mode it is word n / 2, half n % 2, so slot 5 becomes
            // [2,1].
            for (int i = 0; i < regionCount; i ++)
            {
                gateway.UIConfig.Regions[i].ReservedRegionStateVar = resvUsage;
                if (useINTForVars)
                {
                    Codes.AppendLine("INT #RGVAR_" + gateway.UIConfig.Regions[i].ReservedRegionStateVar.ToString() + " @RAM[" + resvUsage.ToString() + "]");
                    Codes.AppendLine("INT #RGNVR_" + gateway.UIConfig.Regions[i].ReservedRegionStateVar.ToString() + " @NVM[" + resvUsage.ToString() + "]");

                    // INT records leave the third field empty ("n.Int..Name"), so the SHORT prefix
                    // test in setNVMValue never matches them.
                    string rmUsage = resvUsage.ToString() + ".Int.." + gateway.UIConfig.Regions[i].Name;
                    if (!RAMUsed.Contains(rmUsage)) RAMUsed.Add(rmUsage);
                    if (!NVMUsed.Contains(rmUsage)) NVMUsed.Add(rmUsage);
                }
                else
                {
                    int RAMStart = resvUsage / 2;
                    int RAMBit = resvUsage % 2;
                    Codes.AppendLine("SHORT #RGVAR_" + gateway.UIConfig.Regions[i].ReservedRegionStateVar.ToString() + " @RAM[" + RAMStart.ToString() + "," + RAMBit.ToString() + "]");
                    Codes.AppendLine("SHORT #RGNVR_" + gateway.UIConfig.Regions[i].ReservedRegionStateVar.ToString() + " @NVM[" + RAMStart.ToString() + "," + RAMBit.ToString() + "]");

                    string rmUsage = resvUsage.ToString() + ".Short." + RAMStart.ToString() + "." + RAMBit.ToString() + "." + gateway.UIConfig.Regions[i].Name;
                    if (!RAMUsed.Contains(rmUsage)) RAMUsed.Add(rmUsage);
                    if (!NVMUsed.Contains(rmUsage)) NVMUsed.Add(rmUsage);
                }
                resvUsage++;

            }

            // Control slots continue numbering after the region slots. With three regions, an
            // occupancy control in the first region (four slots) receives 3, 4, 5 and 6; the
            // region's own list collects the numbers of all its controls.
            for (int i = 0; i < regionCount; i ++)
            {
                gateway.UIConfig.Regions[i].ReservedAdditionStateVar.Clear();
                for (int j = 0; j < gateway.UIConfig.Regions[i].UserInputControls.Count; j ++)
                {
                    UICnfRegionUserInputControl ctrl = gateway.UIConfig.Regions[i].UserInputControls[j];

                    for (int k = 0; k < ctrl.ReservedAdditionVars.Count; k ++)
                    {
                        // This overwrite turns the placeholder zeros from step3 into real slot
                        // numbers; step7 passes them to setNVMValue.
                        ctrl.ReservedAdditionVars[k] = resvUsage;
                        string asp = "";
                        if (ctrl.ReservedAdditionVarMemo.Count > k)
                        {
                            asp = ctrl.ReservedAdditionVarMemo[k];
                        }

                        gateway.UIConfig.Regions[i].ReservedAdditionStateVar.Add(resvUsage);
                        gateway.UIConfig.Regions[i].ReservedAdditionStateVarMemo.Add(asp);
                        resvUsage++;
                    }
                }

                // A region's slots are declared only after all its controls are numbered; in INT
                // mode each one also gets a "## slot.Int.Name : memo" comment line, whose text
                // doubles as its record.
                for (int k = 0; k < gateway.UIConfig.Regions[i].ReservedAdditionStateVar.Count; k ++)
                {
                    int resvVarEn = gateway.UIConfig.Regions[i].ReservedAdditionStateVar[k];
                    if (useINTForVars)
                    {
                        string asp = "";
                        if (gateway.UIConfig.Regions[i].ReservedAdditionStateVarMemo.Count > k)
                        {
                            asp = gateway.UIConfig.Regions[i].ReservedAdditionStateVarMemo[k];
                        }
                        string rmUsage = resvVarEn.ToString() + ".Int." + gateway.UIConfig.Regions[i].Name + " : " + asp;
                        Codes.AppendLine("## " + rmUsage);
                        Codes.AppendLine("INT #RGVAR_" + gateway.UIConfig.Regions[i].ReservedAdditionStateVar[k].ToString() + " @RAM[" + resvVarEn.ToString() + "]");
                        Codes.AppendLine("INT #RGNVR_" + gateway.UIConfig.Regions[i].ReservedAdditionStateVar[k].ToString() + " @NVM[" + resvVarEn.ToString() + "]");

                        if (!RAMUsed.Contains(rmUsage)) RAMUsed.Add(rmUsage);
                        if (!NVMUsed.Contains(rmUsage)) NVMUsed.Add(rmUsage);
                    }
                    else
                    {
                        int RAMStart = resvVarEn / 2;
                        int RAMBit = resvVarEn % 2;
                        Codes.AppendLine("SHORT #RGVAR_" + gateway.UIConfig.Regions[i].ReservedAdditionStateVar[k].ToString() + " @RAM[" + RAMStart.ToString() + "," + RAMBit.ToString() + "]");
                        Codes.AppendLine("SHORT #RGNVR_" + gateway.UIConfig.Regions[i].ReservedAdditionStateVar[k].ToString() + " @NVM[" + RAMStart.ToString() + "," + RAMBit.ToString() + "]");

                        string rmUsage = resvVarEn.ToString() + ".Short." + RAMStart.ToString() + "." + RAMBit.ToString() + "." + gateway.UIConfig.Regions[i].Name;
                        if (!RAMUsed.Contains(rmUsage)) RAMUsed.Add(rmUsage);
                        if (!NVMUsed.Contains(rmUsage)) NVMUsed.Add(rmUsage);
                    }
                }
            }

            // Converts the slot count into whole words for the 32-bit variables that follow,
            // rounding up: five short slots use words 0 to 2, so the next free word is (5 + 1) / 2
            // = 3. In INT mode slots already are words.
            if (!useINTForVars)
            {
                resvUsage = ((resvUsage + 1) / 2);
            }

            // 32-bit variables come next, one word each and always declared INT: first each
            // region's temp slots, then each control's timer slots.
            for (int i = 0; i < regionCount; i ++)
            {
                // reset data 
                for (int j = 0; j < gateway.UIConfig.Regions[i].ReservedAdditionTempVar.Count; j ++)
                {
                    gateway.UIConfig.Regions[i].ReservedAdditionTempVar[j] = resvUsage;
                    Codes.AppendLine("INT #RGVAR32_" + gateway.UIConfig.Regions[i].ReservedAdditionTempVar[j].ToString() + " @RAM[" + resvUsage.ToString() + "]");

                    string rmUsage = resvUsage.ToString() + ".Int." + gateway.UIConfig.Regions[i].Name;
                    if (!RAMUsed.Contains(rmUsage)) RAMUsed.Add(rmUsage);
                    resvUsage ++;
                }

                for (int j = 0; j < gateway.UIConfig.Regions[i].UserInputControls.Count; j ++)
                {
                    UICnfRegionUserInputControl ctrl = gateway.UIConfig.Regions[i].UserInputControls[j];

                    for (int k = 0; k < ctrl.ReservedAdditionUInt32.Count; k ++)
                    {
                        // Stored back so the occupancy checks below and the occupancy sub-function
                        // generator can name the timer variables.
                        ctrl.ReservedAdditionUInt32[k] = resvUsage;
                        Codes.AppendLine("INT #RGVAR32_" + ctrl.ReservedAdditionUInt32[k].ToString() + " @RAM[" + resvUsage.ToString() + "]");

                        string rmUsage = resvUsage.ToString() + ".Int." + gateway.UIConfig.Regions[i].Name + "." + k.ToString();
                        if (!RAMUsed.Contains(rmUsage)) RAMUsed.Add(rmUsage);
                        resvUsage ++;
                    }
                }
            }

            if ( gateway.UIConfig.AdvCrossChnl.Enabled )
            {
                // Cross-channel variables start at the current word, four short slots per
                // channel when colour commands are on. Here the word counter is turned into short
                // slots and split as in short mode, whatever useINTForVars is.
                gateway.UIConfig.AdvCrossChnl.DALIDTRStartIndex = resvUsage;
                resvUsage *= 2;
                // Example: with 7 words used, DALIDTRStartIndex is 7, the counter becomes 14 short
                // slots, and with colour commands on channel 0's four variables land at RAM[7,0],
                // RAM[7,1], RAM[8,0] and RAM[8,1], channel 1's at RAM[9,0] onwards.
                for (int i = 0; i < gateway.Channels.Length; i ++ )
                {
                    if (gateway.UIConfig.AdvCrossChnl.EnableColorCommand)
                    {
                        int RAMStart, RAMBit;
                        // use 2
                        RAMStart = resvUsage / 2;
                        RAMBit = resvUsage % 2;
                        resvUsage++;
                        Codes.AppendLine("SHORT #xChl2D0_" + i.ToString() + " @RAM[" + RAMStart.ToString() + "," + RAMBit.ToString() + "]");
                        RAMStart = resvUsage / 2;
                        RAMBit = resvUsage % 2;
                        resvUsage++;
                        Codes.AppendLine("SHORT #xChl2D1_" + i.ToString() + " @RAM[" + RAMStart.ToString() + "," + RAMBit.ToString() + "]");
                        RAMStart = resvUsage / 2;
                        RAMBit = resvUsage % 2;
                        resvUsage++;
                        Codes.AppendLine("SHORT #xChl2D2_" + i.ToString() + " @RAM[" + RAMStart.ToString() + "," + RAMBit.ToString() + "]");
                        RAMStart = resvUsage / 2;
                        RAMBit = resvUsage % 2;
                        resvUsage++;
                        Codes.AppendLine("SHORT #xChl2EnD_" + i.ToString() + " @RAM[" + RAMStart.ToString() + "," + RAMBit.ToString() + "]");
                    }
                }
            }

            // Declarations end here; everything after this line is executable script.
            Codes.AppendLine("#@END");
            Codes.AppendLine("");

            // reset all state
            for (int i = 0; i < regionCount; i ++)
            {
                // Start-up: control slots are loaded from their NVM copies before the two-second
                // wait, region states after it.
                for (int j = 0; j < gateway.UIConfig.Regions[i].ReservedAdditionStateVar.Count; j ++)
                {
                    Codes.AppendLine("#RGVAR_" + gateway.UIConfig.Regions[i].ReservedAdditionStateVar[j].ToString() + " = #RGNVR_" + gateway.UIConfig.Regions[i].ReservedAdditionStateVar[j].ToString());
                }
            }

            Codes.AppendLine("Wait (2S)");

            for (int i = 0; i < regionCount; i ++)
            {
                // After restoring a region's state, one guarded block per region command code
                // emits that state's feedback call, so only the block matching the restored state
                // runs.
                Codes.AppendLine("#RGVAR_" + gateway.UIConfig.Regions[i].ReservedRegionStateVar.ToString() + " = #RGNVR_" + gateway.UIConfig.Regions[i].ReservedRegionStateVar.ToString());

                UICnfRegion rg = gateway.UIConfig.Regions[i];
                int cmdCodeCnt = rg.ReservedCommandCodes.Count;

                for (int j = 0; j < cmdCodeCnt; j++)
                {
                    Codes.AppendLine("if (#RGVAR_" + rg.ReservedRegionStateVar.ToString() + " == " + j.ToString() + ") { ");
                    InputDeviceFeedbackGeneratorV4.generateCallFeedbackCodes(rg, j, Codes);
                    Codes.AppendLine("} ");
                }
            }

            // Everything below loops through @TraceEndlessCheck; the GOTO lines this method emits
            // return there after each check or handler.
            Codes.AppendLine("TRACE.CLEARALL()");

            Codes.AppendLine("@TraceEndlessCheck:");
            Codes.AppendLine("TRACE.ISMORE()");
            // The emitted code branches on LV#12 right after TRACE.ISMORE(), so a non-zero value
            // goes to event handling and zero continues to the timer and save checks.
            Codes.AppendLine("IF (LV#12 != 0) GOTO @CheckDALIEvents");

            // update time
            Codes.AppendLine("SYS.SECONDTICK(LV#10)");
            // validate stay on
            for (int i = 0; i < regionCount; i ++)
            {
                UICnfRegion rg = gateway.UIConfig.Regions[i];
                for (int j = 0; j < rg.UserInputControls.Count; j ++)
                {
                    UICnfRegionUserInputControl ctrl = rg.UserInputControls[j];
                    // For each occupancy control the emitted checks run only while the region
                    // state equals the control's first state number. The second counter read into
                    // LV#10 is compared with timer slot 0 to jump to the expiry code and, when a
                    // lux value above 0, option "Y" and light instances are all present, with
                    // timer slot 1 to jump to the light code.
                    if (ctrl.ControlType == UICnfUserInputControls.ControlTypes.SmartOccupancy)
                    {
                        int lux = 0, occt = 0;
                        // The lux value from [5] decides whether the light check is emitted; lists
                        // shorter than seven entries leave it 0 and drop that check.
                        if (ctrl.ControlAdditionParameters.Count >= 7)
                        {
                            if (!Int32.TryParse(ctrl.ControlAdditionParameters[3], out occt))
                            {
                                occt = 0;
                            }
                            if (!Int32.TryParse(ctrl.ControlAdditionParameters[5], out lux))
                            {
                                lux = 0;
                            }
                        }
                        Codes.AppendLine("IF (#RGVAR_" + ctrl.ControlRegion.ReservedRegionStateVar.ToString() + " == " + ctrl.ControlCommandStateNumber[0].ToString() + ") {");
                        Codes.AppendLine("IF (LV#10 > #RGVAR32_" + ctrl.ReservedAdditionUInt32[0].ToString() + ") {");
                        Codes.AppendLine("GOTO @FUN_TRACE_" + i.ToString() + "_" + j.ToString() + "_OCC_EXPIRED");
                        Codes.AppendLine("}");

                        if ((lux > 0) && (ctrl.ControlAdditionParameters[10] == "Y") && (ctrl.LightInstance.Count > 0))
                        {
                            Codes.AppendLine("IF (LV#10 > #RGVAR32_" + ctrl.ReservedAdditionUInt32[1].ToString() + ") {");
                            Codes.AppendLine("GOTO @FUN_TRACE_" + i.ToString() + "_" + j.ToString() + "_OCC_LIGHT");
                            Codes.AppendLine("}");
                        }

                        Codes.AppendLine("}");
                    }
                }
            }

            // save state
            if (NVRSaveDelayTime > 0)
            {
                // The save block is skipped while LV#12, read after Timer.GetCounter(0), is
                // non-zero; otherwise every region state and control slot is copied from RAM to
                // NVM and timer 0 is created again with NVRSaveDelayTime seconds. Each channel
                // handler below also re-creates timer 0 on every accepted event.
                Codes.AppendLine("Timer.GetCounter (0) ");
                Codes.AppendLine("If (LV#12 != 0) ");
                Codes.AppendLine("GOTO @TraceEndlessCheck");
                for (int i = 0; i < regionCount; i++)
                {
                    Codes.AppendLine("#RGNVR_" + gateway.UIConfig.Regions[i].ReservedRegionStateVar.ToString() + " = #RGVAR_" + gateway.UIConfig.Regions[i].ReservedRegionStateVar.ToString());
                    for (int j = 0; j < gateway.UIConfig.Regions[i].ReservedAdditionStateVar.Count; j++)
                    {
                        Codes.AppendLine("#RGNVR_" + gateway.UIConfig.Regions[i].ReservedAdditionStateVar[j].ToString() + " = #RGVAR_" + gateway.UIConfig.Regions[i].ReservedAdditionStateVar[j].ToString());
                    }
                }
                Codes.AppendLine("Timer.Create ( 0 , " + NVRSaveDelayTime.ToString() + "s) ");
            }
            Codes.AppendLine("GOTO @TraceEndlessCheck");

            // now wait for event
            Codes.AppendLine("@CheckDALIEvents:");
            // After the next trace entry is fetched, LV#14 keeps only its low 16 bits before the
            // channel tests.
            Codes.AppendLine("TRACE.GETNEXT()");

            // add wait queue, mask events
            Codes.AppendLine("LV#14 = LV#14 & 0xFFFF ");

            // Cross-channel conditions are tested before the per-channel dispatch, with
            // "#NewDALIEvents_Handler" passed to their generator.
            if ( gateway.UIConfig.AdvCrossChnl.Enabled ) {
                inter.UIV1_AGV4_AdvCrossChannels_CrossChannel.generateCrossChannelConditionProgram2(gateway.UIConfig.AdvCrossChnl, Codes, "#NewDALIEvents_Handler", gateway);
            }

            for (int i = 0; i < gateway.Channels.Length; i ++ )
            {
                // Channel i's test value is i in hex followed by "18": channel 0 gives 0x018 and
                // channel 10 gives 0xA18. An entry matching no channel falls through to the GOTO
                // back to the loop.
                Codes.AppendLine("if (LV#14 == 0x" + i.ToString("X") + "18) GOTO @TRACE_3B_INCOME#_" + i.ToString());
            }
            Codes.AppendLine("GOTO @TraceEndlessCheck");

            for (int i = 0; i < gateway.Channels.Length; i ++ )
            {
                // One handler block per channel; it tests LV#15 against the event codes of every
                // control input on that channel.
                Codes.AppendLine("@TRACE_3B_INCOME#_" + i.ToString() + ":");

                // skip if is dimming
                Codes.AppendLine("LV#0 = LV#15 & 0x010000");
                Codes.AppendLine("IF (LV#0 != 0) GOTO @TraceEndlessCheck ");

                // Each accepted event restarts timer 0, so the NVM copy in the main loop waits for
                // the timer again.
                if (NVRSaveDelayTime > 0)
                {
                    Codes.AppendLine("Timer.Create ( 0 , " + NVRSaveDelayTime.ToString() + "s) ");
                }

                // Reset for each channel: the first IF on a channel stands alone and every later
                // one gets an ELSE prefix, so the block forms one IF / ELSE IF chain and at most
                // one branch runs per event.
                bool ElsePrefix = false;
                for (int j = 0; j< regionCount; j ++)
                {
                    UICnfRegion rg = gateway.UIConfig.Regions[j];
                    for (int k = 0; k < rg.UserInputControls.Count; k ++)
                    {
                        UICnfRegionUserInputControl usrCtrl = rg.UserInputControls[k];

                        // OneState handlers are emitted inline, one per instance on this channel,
                        // passing the instance index jp to the dimming generator.
                        if (usrCtrl.ControlType == UICnfUserInputControls.ControlTypes.OneState) {
                            for(int jp=0; jp<usrCtrl.InputInstance.Count; jp++) {
                                if (usrCtrl.InputInstance[jp] != null && (UInt32)i == usrCtrl.InputInstance[jp].OwnerDevice.ChannelID)
                                {
                                    uint eventCode = getInputEventCode(usrCtrl, usrCtrl.InputInstance[jp]);
                                    if (ElsePrefix) Codes.Append("ELSE ");
                                    // "X2" prints at least two hex digits, so 0xA8801 becomes
                                    // "0xA8801" in the script.
                                    Codes.AppendLine("IF (LV#15 == 0x" + eventCode.ToString("X2") + ") {");
                                    {
                                        InputDeviceDimmingGeneratorV4.generateOneStateDALICommandsAndFeedback(usrCtrl, jp, Codes, NVRSaveDelayTime);
                                    }
                                    Codes.AppendLine("} ");

                                    ElsePrefix = true;
                                }
                            }
                        }
                        else if (usrCtrl.ControlType == UICnfUserInputControls.ControlTypes.TwoState)
                        {
                            if (usrCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.Paddles)
                            {
                                // A single-instance paddle gets two inline branches: code | 1
                                // handled with generator index 0 and code | 0 with index 1.
                                // Paddles with more instances jump to the shared _PDL
                                // sub-function, which below is emitted only when the control has
                                // more than one instance.
                                if (usrCtrl.InputInstance.Count == 1)
                                {
                                    if ((UInt32)i == usrCtrl.InputInstance[0].OwnerDevice.ChannelID)
                                    {
                                        uint[] eventCode = getPaddleEventCodes(usrCtrl, 0);
                                        if (ElsePrefix) Codes.Append("ELSE ");
                                        Codes.AppendLine("IF (LV#15 == 0x" + eventCode[0].ToString("X2") + ") {");

                                        InputDeviceDimmingGeneratorV4.generateOneStateDALICommandsAndFeedback(usrCtrl, 0, Codes, NVRSaveDelayTime);

                                        Codes.AppendLine("} ");
                                        Codes.AppendLine("ELSE IF (LV#15 == 0x" + eventCode[1].ToString("X2") + ") {");

                                        InputDeviceDimmingGeneratorV4.generateOneStateDALICommandsAndFeedback(usrCtrl, 1, Codes, NVRSaveDelayTime);

                                        Codes.AppendLine("} ");

                                        ElsePrefix = true;
                                    }
                                }
                                else
                                {
                                    for (int ep = 0; ep < usrCtrl.InputInstance.Count; ep++)
                                    {
                                        if ((UInt32)i == usrCtrl.InputInstance[ep].OwnerDevice.ChannelID)
                                        {
                                            uint[] eventCode = getPaddleEventCodes(usrCtrl, ep);
                                            if (ElsePrefix) Codes.Append("ELSE ");
                                            Codes.AppendLine("IF ((LV#15 == 0x" + eventCode[0].ToString("X2") + ") || (LV#15 == 0x" + eventCode[1].ToString("X2") + ")) {");
                                            // Labels use region index j and control index k,
                                            // matching the "i_j" names used when the sub-functions
                                            // are emitted after the channel handlers.
                                            Codes.AppendLine("GOTO @FUN_TRACE_" + j.ToString() + "_" + k.ToString() + "_PDL ");
                                            Codes.AppendLine("} ");

                                            ElsePrefix = true;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Other TwoState behaviours send each instance's single event code
                                // to the _TWO sub-function, which is emitted for every non-paddle
                                // TwoState control.
                                for (int ip = 0; ip < usrCtrl.InputInstance.Count; ip++)
                                {
                                    if ((UInt32)i == usrCtrl.InputInstance[ip].OwnerDevice.ChannelID)
                                    {
                                        uint eventCode = getInputEventCode(usrCtrl, usrCtrl.InputInstance[ip]);
                                        if (ElsePrefix) Codes.Append("ELSE ");
                                        Codes.AppendLine("IF (LV#15 == 0x" + eventCode.ToString("X2") + ") {");
                                        Codes.AppendLine("GOTO @FUN_TRACE_" + j.ToString() + "_" + k.ToString() + "_TWO ");
                                        Codes.AppendLine("} ");

                                        ElsePrefix = true;
                                    }
                                }
                            }
                        }
                        else if (usrCtrl.ControlType == UICnfUserInputControls.ControlTypes.Dimmer)
                        {
                            // Parameter [0] picks the dimmer input layout: "ONE" uses instance 0
                            // alone, "THREE" uses instances 0, 1 and 2; other values and shorter
                            // lists emit no handler.
                            if (usrCtrl.ControlAdditionParameters.Count >= 9)
                            {
                                if (usrCtrl.ControlAdditionParameters[0] == "ONE")
                                {
                                    if ((usrCtrl.InputInstance.Count >= 1) && (usrCtrl.InputInstance[0] != null))
                                    {
                                        if ((UInt32)i == usrCtrl.InputInstance[0].OwnerDevice.ChannelID)
                                        {
                                            // The type bits are masked off as for THREE, so the
                                            // ORs give the event types: 2 for a short click, and
                                            // 9 or 11 for long press handling.
                                            uint eventCode = getInputEventCode(usrCtrl, usrCtrl.InputInstance[0]) & 0xFFFC00;
                                            // With a base of 0xA8801, masking gives 0xA8800, so
                                            // the tests are 0xA8802 for _DIMSC and 0xA8809 and
                                            // 0xA880B, both for _DIMLP.
                                            if (ElsePrefix) Codes.Append("ELSE ");
                                            Codes.AppendLine("IF (LV#15 == 0x" + (eventCode | 2).ToString("X2") + ") {");
                                            Codes.AppendLine("GOTO @FUN_TRACE_" + j.ToString() + "_" + k.ToString() + "_DIMSC ");
                                            Codes.AppendLine("} ");

                                            Codes.AppendLine("ELSE IF (LV#15 == 0x" + (eventCode | 9).ToString("X2") + ") {");
                                            Codes.AppendLine("GOTO @FUN_TRACE_" + j.ToString() + "_" + k.ToString() + "_DIMLP ");
                                            Codes.AppendLine("} ");
                                            Codes.AppendLine("ELSE IF (LV#15 == 0x" + (eventCode | 11).ToString("X2") + ") {");
                                            Codes.AppendLine("GOTO @FUN_TRACE_" + j.ToString() + "_" + k.ToString() + "_DIMLP ");
                                            Codes.AppendLine("} ");

                                            ElsePrefix = true;
                                        }
                                    }
                                }
                                else if (usrCtrl.ControlAdditionParameters[0] == "THREE")
                                {
                                    // All three instances must be present; instance 0 behaves as
                                    // in "ONE", while instances 1 and 2 send types 1 and 11 to
                                    // their first label and type 0 to their second label.
                                    if ((usrCtrl.InputInstance.Count >= 3) && (usrCtrl.InputInstance[0] != null) && (usrCtrl.InputInstance[1] != null) && (usrCtrl.InputInstance[2] != null))
                                    {
                                        // Click 
                                        if ((UInt32)i == usrCtrl.InputInstance[0].OwnerDevice.ChannelID)
                                        {
                                            if (ElsePrefix) Codes.Append("ELSE ");
                                            uint eventCode = getInputEventCode(usrCtrl, usrCtrl.InputInstance[0]) & 0xFFFC00;
                                            Codes.AppendLine("IF (LV#15 == 0x" + (eventCode | 2).ToString("X2") + ") {");
                                            Codes.AppendLine("GOTO @FUN_TRACE_" + j.ToString() + "_" + k.ToString() + "_DIMSC ");
                                            Codes.AppendLine("} ");

                                            Codes.AppendLine("ELSE IF (LV#15 == 0x" + (eventCode | 9).ToString("X2") + ") {");
                                            Codes.AppendLine("GOTO @FUN_TRACE_" + j.ToString() + "_" + k.ToString() + "_DIMLP ");
                                            Codes.AppendLine("} ");
                                            Codes.AppendLine("ELSE IF (LV#15 == 0x" + (eventCode | 11).ToString("X2") + ") {");
                                            Codes.AppendLine("GOTO @FUN_TRACE_" + j.ToString() + "_" + k.ToString() + "_DIMLP ");
                                            Codes.AppendLine("} ");

                                            ElsePrefix = true;
                                        }
                                        // Each instance is tested on its own channel, so the three
                                        // inputs may sit on different channels and join different
                                        // channel chains.
                                        if ((UInt32)i == usrCtrl.InputInstance[1].OwnerDevice.ChannelID)
                                        {
                                            if (ElsePrefix) Codes.Append("ELSE ");
                                            uint eventCode = getInputEventCode(usrCtrl, usrCtrl.InputInstance[1]) & 0xFFFC00;
                                            Codes.AppendLine("IF (LV#15 == 0x" + (eventCode | 1).ToString("X2") + ") {");
                                            Codes.AppendLine("GOTO @FUN_TRACE_" + j.ToString() + "_" + k.ToString() + "_DIMSLPUP ");
                                            Codes.AppendLine("} ");
                                            Codes.AppendLine("ELSE IF (LV#15 == 0x" + (eventCode | 11).ToString("X2") + ") {");
                                            Codes.AppendLine("GOTO @FUN_TRACE_" + j.ToString() + "_" + k.ToString() + "_DIMSLPUP ");
                                            Codes.AppendLine("} ");
                                            Codes.AppendLine("ELSE IF (LV#15 == 0x" + (eventCode | 0).ToString("X2") + ") {");
                                            Codes.AppendLine("GOTO @FUN_TRACE_" + j.ToString() + "_" + k.ToString() + "_DIMSLPUP2 ");
                                            Codes.AppendLine("} ");

                                            ElsePrefix = true;
                                        }
                                        if ((UInt32)i == usrCtrl.InputInstance[2].OwnerDevice.ChannelID)
                                        {
                                            if (ElsePrefix) Codes.Append("ELSE ");
                                            uint eventCode = getInputEventCode(usrCtrl, usrCtrl.InputInstance[2]) & 0xFFFC00;
                                            Codes.AppendLine("IF (LV#15 == 0x" + (eventCode | 1).ToString("X2") + ") {");
                                            Codes.AppendLine("GOTO @FUN_TRACE_" + j.ToString() + "_" + k.ToString() + "_DIMSLPDW ");
                                            Codes.AppendLine("} ");
                                            Codes.AppendLine("ELSE IF (LV#15 == 0x" + (eventCode | 11).ToString("X2") + ") {");
                                            Codes.AppendLine("GOTO @FUN_TRACE_" + j.ToString() + "_" + k.ToString() + "_DIMSLPDW ");
                                            Codes.AppendLine("} ");
                                            Codes.AppendLine("ELSE IF (LV#15 == 0x" + (eventCode | 0).ToString("X2") + ") {");
                                            Codes.AppendLine("GOTO @FUN_TRACE_" + j.ToString() + "_" + k.ToString() + "_DIMSLPDW2 ");
                                            Codes.AppendLine("} ");
                                            ElsePrefix = true;
                                        }
                                    }
                                }
                            }
                        }
                        else if (usrCtrl.ControlType == UICnfUserInputControls.ControlTypes.SmartOccupancy)
                        {
                            // Detection events use getOccupancyEventCode, while activate and
                            // deactivate instances use the control's behaviour mapping through
                            // getInputEventCode.
                            for (int yp = 0; yp < usrCtrl.InputInstance.Count; yp++ )
                            {
                                if ((UInt32)i == usrCtrl.InputInstance[yp].OwnerDevice.ChannelID)
                                {
                                    uint eventCode = getOccupancyEventCode(usrCtrl, yp);
                                    if (ElsePrefix) Codes.Append("ELSE ");
                                    Codes.AppendLine("IF (LV#15 == 0x" + eventCode.ToString("X2") + ") {");
                                    Codes.AppendLine("GOTO @FUN_TRACE_" + j.ToString() + "_" + k.ToString() + "_OCCUPANCY ");
                                    Codes.AppendLine("} ");
                                    ElsePrefix = true;
                                }
                            }
                            for (int ap = 0; ap < usrCtrl.ActivateInstance.Count; ap++)
                            {
                                if ((UInt32)i == usrCtrl.ActivateInstance[ap].OwnerDevice.ChannelID)
                                {
                                    uint eventCode = getInputEventCode(usrCtrl, usrCtrl.ActivateInstance[ap]);
                                    if (ElsePrefix) Codes.Append("ELSE ");
                                    Codes.AppendLine("IF (LV#15 == 0x" + eventCode.ToString("X2") + ") {");
                                    Codes.AppendLine("GOTO @FUN_TRACE_" + j.ToString() + "_" + k.ToString() + "_DOACT ");
                                    Codes.AppendLine("} ");
                                    ElsePrefix = true;
                                }
                            }
                            for (int ab = 0; ab < usrCtrl.DeactivateInstance.Count; ab++)
                            {
                                if ((UInt32)i == usrCtrl.DeactivateInstance[ab].OwnerDevice.ChannelID)
                                {
                                    uint eventCode = getInputEventCode(usrCtrl, usrCtrl.DeactivateInstance[ab]);
                                    if (ElsePrefix) Codes.Append("ELSE ");
                                    Codes.AppendLine("IF (LV#15 == 0x" + eventCode.ToString("X2") + ") {");
                                    Codes.AppendLine("GOTO @FUN_TRACE_" + j.ToString() + "_" + k.ToString() + "_DEACT ");
                                    Codes.AppendLine("} ");
                                    ElsePrefix = true;
                                }
                            }
                        }
                    }
                }
                // Closes the channel handler: an event matching none of the chained tests goes
                // back to the loop.
                Codes.AppendLine("GOTO @TraceEndlessCheck");
            }

            // simule data sub functions
            for (int i = 0; i < regionCount; i++)
            {
                // Sub-functions are emitted in region and control order under
                // "@FUN_TRACE_region_control_suffix" labels; OneState controls and single-instance
                // paddles have none because their handlers were emitted inline.
                UICnfRegion rg = gateway.UIConfig.Regions[i];
                for (int j = 0; j < rg.UserInputControls.Count; j++)
                {
                    UICnfRegionUserInputControl usrCtrl = rg.UserInputControls[j];

                    if (usrCtrl.ControlType == UICnfUserInputControls.ControlTypes.TwoState)
                    {
                        if (usrCtrl.InputBehaviour == UICnfUserInputControls.InputBehaviours.Paddles)
                        {
                            if (usrCtrl.InputInstance.Count > 1)
                            {
                                Codes.AppendLine("@FUN_TRACE_" + i.ToString() + "_" + j.ToString() + "_PDL: ");

                                InputDeviceDimmingGeneratorV4.generateTwoStateDALICommandsAndFeedback(usrCtrl, Codes, NVRSaveDelayTime);
                                Codes.AppendLine("GOTO @TraceEndlessCheck");
                            }
                        }
                        else
                        {
                            Codes.AppendLine("@FUN_TRACE_" + i.ToString() + "_" + j.ToString() + "_TWO: ");

                            InputDeviceDimmingGeneratorV4.generateTwoStateDALICommandsAndFeedback(usrCtrl, Codes, NVRSaveDelayTime);
                            Codes.AppendLine("GOTO @TraceEndlessCheck");
                        }
                    }
                    else if (usrCtrl.ControlType == UICnfUserInputControls.ControlTypes.Dimmer)
                    {
                        // The dimming generator gets the region and control indices to build its
                        // own label names.
                        InputDeviceDimmingGeneratorV4.generateDimmingStateDALICommandsAndFeedback(usrCtrl, Codes, i, j, NVRSaveDelayTime);
                    }
                    else if (usrCtrl.ControlType == UICnfUserInputControls.ControlTypes.SmartOccupancy)
                    {
                        {
                            // The name part "i_j" is the same region and control pair used by the
                            // _OCCUPANCY, _DOACT, _DEACT and _OCC_ jumps above.
                            InputDeviceDimmingGeneratorV4.generateOccupancyControlCodes(usrCtrl, i.ToString() + "_" + j.ToString(), Codes, NVRSaveDelayTime);
                        }
                    }
                }
            }

            // end program 
            Codes.AppendLine("TERMINATE()");

            // feedback generator
            InputDeviceFeedbackGeneratorV4.generateFeedbackSubFunction(gateway.UIConfig, Codes);

            Codes.AppendLine("TERMINATE()");

            // advanced LDC
            if (gateway.UIConfig.AdvCrossChnl.Enabled) {
                // The cross-channel program is given "@TraceEndlessCheck" to return to the main
                // loop.
                inter.UIV1_AGV4_AdvCrossChannels_CrossChannel.generateCrossChannelProgram2(gateway.UIConfig.AdvCrossChnl, Codes, "@TraceEndlessCheck", gateway);
            }

            Codes.AppendLine("GOTO @TraceEndlessCheck");
            Codes.AppendLine("TERMINATE()");

            // Returns true once it gets past the cancel and gateway checks; nothing after them
            // changes the result.
            return true;
        }

        /// <summary>
        /// Presets one reserved slot in the cached NVM image and records the touched word index in
        /// affList without repeats, so step7 can send only changed words.
        /// </summary>
        void setNVMValue(int regVarNo, int val, List<int> affList) {
            if (useINTForVars)
            {
                // In INT mode the slot number is the word index; slots beyond the cached list are
                // ignored and the list does not grow.
                if (regVarNo >= gateway.Cache.NVMVariables.Count) return;
                gateway.Cache.NVMVariables[regVarNo] = (uint)val;
                if (!affList.Contains(regVarNo)) affList.Add(regVarNo);
            }
            else
            {
                for (int i = 0; i < NVMUsed.Count; i ++)
                {
                    // Finds the slot's SHORT record by prefix, e.g. slot 3 matches
                    // "3.Short.1.1.Hall", giving word 1 and half 1.
                    if (NVMUsed[i].StartsWith(regVarNo.ToString() + ".Short."))
                    {
                        String[] spl = NVMUsed[i].Split('.');
                        int NVM16InxVar = 0, bitsVar = 0;

                        if (Int32.TryParse(spl[2], out NVM16InxVar) && Int32.TryParse(spl[3], out bitsVar))
                        {
                            // Word indices above 0x100000 are skipped, which bounds how far the
                            // zero padding below can grow the cache.
                            if (NVM16InxVar > 0x100000) continue;
                            while (gateway.Cache.NVMVariables.Count <= NVM16InxVar)
                            {
                                gateway.Cache.NVMVariables.Add(0);
                            }

                            // Half 0 replaces the low 16 bits and half 1 the high 16 bits: word
                            // 0x00120034 with value 0x56 in half 1 becomes 0x00560034.
                            if (bitsVar == 0)
                            {
                                gateway.Cache.NVMVariables[NVM16InxVar] =
                                    (uint)((gateway.Cache.NVMVariables[NVM16InxVar] & 0x0FFFF0000) + val);
                            }
                            if (bitsVar == 1)
                            {
                                gateway.Cache.NVMVariables[NVM16InxVar] =
                                    (uint)((gateway.Cache.NVMVariables[NVM16InxVar] & 0x00000FFFF) + (val << 16));
                            }

                            if (!affList.Contains(NVM16InxVar)) affList.Add(NVM16InxVar);
                        }
                    }
                }
            }
        }
        

        /// <summary>
        /// Compiles Codes and builds the thread 0 image; with updateEngine it also presets NVM
        /// values and writes code and thread settings to the engine. Returns -2 on cancel, a null
        /// gateway or missing storage information, the first compile error line when compilation
        /// fails, and -1 on success.
        /// </summary>
        public int step7CompileCodes(bool updateEngine, ref bool cancel)
        {
            if (cancel)
            {
                return -2;
            }
            if (gateway == null)
            {
                return -2;// -2: gateway error
            }

            // setup thread to compile the codes
            mivanor.agv4.smartengine.SerialSmartEngineCompiler compiler = new mivanor.agv4.smartengine.SerialSmartEngineCompiler();

            // Only the first reported error line is returned; codeBlock is assigned even when
            // compilation failed.
            codeBlock = compiler.compileCodes(Codes.ToString());
            if (compiler.CompileErrorLines.Count > 0)
            {
                // compiled has failed
                return compiler.CompileErrorLines[0];
            }

            // program is compiled, combine it to the existing image
            MivanorSmartEngine artSE = gateway.SmartEngineV4;
            // Storage information is fetched again when step2 did not leave a usable copy in the
            // cache.
            if ((gateway.Cache.DeviceInformation.StorageInfo == null)
                || (gateway.Cache.DeviceInformation.StorageInfo.FlashStorageSize == 0))
            {
                gateway.Cache.DeviceInformation.StorageInfo = artSE.getStoragetInformation();
            }
            if ((gateway.Cache.DeviceInformation.StorageInfo == null)
                || (gateway.Cache.DeviceInformation.StorageInfo.FlashStorageSize == 0))
            {
                return -2;
            }
            if (cancel)
            {
                return -2;
            }
            // A failed read keeps the previous thread information in the cache, but the thread
            // table below is then left empty.
            ThreadControlInformation thrdInfo = artSE.getSmartEngineInformation();
            if (thrdInfo != null)
            {
                gateway.Cache.DeviceInformation.ThreadInfo = thrdInfo;
            }

            if (cancel)
            {
                return -2;
            }

            // get thread configure information
            gateway.Cache.Threads.Clear();
            if (thrdInfo != null) {
                // Thread settings are reloaded from the engine, and the code of every thread other
                // than 0 is read into the cached flash image at its own start address, so
                // rewriting all threads below leaves their code as it was while thread 0 receives
                // the new program.
                for (int i = 0; i < thrdInfo.MaxThread; i++) {
                    gateway.Cache.Threads.Add(artSE.getThreadConfigs(i));
                    if (cancel) {
                        return -2;
                    }
                    if (i != 0) {
                        artSE.readFlashStorage(gateway.Cache.Threads[i].CodeStartAddress, gateway.Cache.Threads[i].CodeSize, gateway.Cache.Flash, gateway.Cache.Threads[i].CodeStartAddress);
                        if (cancel) {
                            return -2;
                        }
                    }
                }
            }

            // Rounds the program size up to a multiple of 128 for page writes: 300 bytes become
            // (300 + 127) / 128 * 128 = 384.
            gateway.Cache.Threads[0].CodeSize = codeBlock.Codes.Count;
            gateway.Cache.Threads[0].CodeSize += 127;
            gateway.Cache.Threads[0].CodeSize /= 128;
            gateway.Cache.Threads[0].CodeSize *= 128;
            // The compiler reports how many extend variables the program needs; the thread
            // settings carry that count to the engine.
            gateway.Cache.Threads[0].ExtendRAMCount = compiler.getExtendVariableSize();
            gateway.Cache.Threads[0].AutoStart = true;
            gateway.Cache.Threads[0].codes.Clear();
            gateway.Cache.Threads[0].codes.AddRange(codeBlock.Codes);
            // Pads thread 0's code with zeros up to the rounded size, so every 128-byte page has
            // data.
            while (gateway.Cache.Threads[0].codes.Count < gateway.Cache.Threads[0].CodeSize)
            {
                gateway.Cache.Threads[0].codes.Add(0);
            }

            // change write order
            gateway.Cache.reorderCodes();

            int len = gateway.Cache.DeviceInformation.StorageInfo.FlashStorageSize;

            // Grows the cached image to the full flash size, so thread start addresses index into
            // it without going past its end.
            if (gateway.Cache.Flash.Count < len)
            {
                gateway.Cache.Flash.AddRange(new byte[len - gateway.Cache.Flash.Count]);
            }

            // Without updateEngine only the cache is prepared; stepSaveCodeToGateway can write it
            // later.
            if (updateEngine)
            {
                List<int> affList = new List<int>();
                // The cached NVM image is read first, so the start values below land in it.
                if (gateway.Cache.NVMVariables.Count < gateway.Cache.DeviceInformation.StorageInfo.NVMVariableCount)
                {
                    // The cached NVM image is filled from the engine when it is shorter than the
                    // engine's variable count.
                    artSE.readNVMVariables(0, gateway.Cache.DeviceInformation.StorageInfo.NVMVariableCount, gateway.Cache.NVMVariables);
                }
                for (int k = 0; k < gateway.UIConfig.Regions.Count; k ++ )
                {
                    UICnfRegion rg = gateway.UIConfig.Regions[k];
                    for (int l = 0; l < rg.UserInputControls.Count; l ++)
                    {
                        UICnfRegionUserInputControl usrCtrl = rg.UserInputControls[l];

                        if ((usrCtrl.ControlType == UICnfUserInputControls.ControlTypes.SmartOccupancy)
                            && (usrCtrl.ControlAdditionParameters.Count >= 7))
                        {
                            int maxLev, minLev, offLev, lux, occ;
                            // All five values must parse or none of this control's slots is
                            // preset.
                            if ( Int32.TryParse(usrCtrl.ControlAdditionParameters[2], out maxLev)
                                && Int32.TryParse(usrCtrl.ControlAdditionParameters[3], out minLev)
                                && Int32.TryParse(usrCtrl.ControlAdditionParameters[4], out offLev)
                                && Int32.TryParse(usrCtrl.ControlAdditionParameters[5], out lux)
                                && Int32.TryParse(usrCtrl.ControlAdditionParameters[6], out occ)
                                )
                            {
                                setNVMValue(usrCtrl.ReservedAdditionVars[1], maxLev, affList);
                                setNVMValue(usrCtrl.ReservedAdditionVars[2], offLev, affList);
                                setNVMValue(usrCtrl.ReservedAdditionVars[3], occ, affList);
                                // Slots 4 and 5 exist only with the light adjustor (parameter 10 "Y").
                                if (usrCtrl.ReservedAdditionVars.Count > 5)
                                {
                                    setNVMValue(usrCtrl.ReservedAdditionVars[4], lux, affList);
                                    setNVMValue(usrCtrl.ReservedAdditionVars[5], minLev, affList);
                                }
                            }
                        }
                    }
                }


                // Only words recorded by setNVMValue are sent, each with its cached value.
                for (int k = 0; k < affList.Count; k ++ )
                {
                    artSE.changeNVMVariables(affList[k], gateway.Cache.NVMVariables[affList[k]]);
                }

                // Each thread's code is copied into the image, its range erased, then written page
                // by page in 128-byte steps from its start address, checking cancel after each
                // page.
                for (int i = 0; i < gateway.Cache.Threads.Count; i++)
                {
                    for (int j = 0; j < gateway.Cache.Threads[i].codes.Count; j++)
                    {
                        gateway.Cache.Flash[j + gateway.Cache.Threads[i].CodeStartAddress] = gateway.Cache.Threads[i].codes[j];
                    }

                    artSE.eraseFlashMemory
                        (
                            gateway.Cache.Threads[i].CodeStartAddress,
                            gateway.Cache.Threads[i].CodeSize
                        );
                    if (cancel)
                    {
                        return -2;
                    }
                    for (int j = 0; j < gateway.Cache.Threads[i].CodeSize; j += 128)
                    {
                        artSE.writeFlashPage
                            (
                                gateway.Cache.Threads[i].CodeStartAddress + j,
                                gateway.Cache.Flash,
                                gateway.Cache.Threads[i].CodeStartAddress + j,
                                128
                            );
                        if (cancel)
                        {
                            return -2;
                        }
                    }
                }
                // Thread settings are written only after all code pages, so the engine gets new
                // sizes and start flags after the code they describe.
                for (int i = 0; i < gateway.Cache.Threads.Count; i++)
                {
                    artSE.setThreadConfigs(i, gateway.Cache.Threads[i]);
                    if (cancel)
                    {
                        return -2;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Writes the compiled program to the engine. A test run places the program in RAM
        /// variables and starts it there, leaving flash untouched; otherwise the cached thread code
        /// and settings are written to flash as in step7. Returns false on cancel or missing
        /// storage information, true otherwise.
        /// </summary>
        public bool stepSaveCodeToGateway(ref bool cancel, bool testRun)
        {
            uint baseAddress = 512;
            uint extendsUpto = 16;

            if (testRun)
            {
                List<UInt32> cds = codeBlock.converCodesToInts();
                // codeLength counts one word more than the code, so the code ends one word below
                // the top of the RAM variable area.
                int codeLength = cds.Count + 1;

                if (gateway.Cache.DeviceInformation.StorageInfo == null
                    || gateway.Cache.DeviceInformation.StorageInfo.FlashStorageSize == 0)
                {
                    gateway.Cache.DeviceInformation.StorageInfo = gateway.SmartEngineV4.getStoragetInformation();
                }
                if (gateway.Cache.DeviceInformation.StorageInfo == null)
                {
                    return false;
                }

                // Code plus 16 extend words must fit below RAMVariableCount: with 1024 RAM
                // variables and 200 code words, 201 + 16 is below 1024, so the run goes ahead.
                if (codeLength + extendsUpto >= gateway.Cache.DeviceInformation.StorageInfo.RAMVariableCount)
                {
                    return false;
                }

                // Code goes at the top of the RAM variables: 1024 - 201 gives base 823.
                baseAddress = (uint)(gateway.Cache.DeviceInformation.StorageInfo.RAMVariableCount - codeLength);

                gateway.SmartEngineV4.changeRAMVariables((int)baseAddress, cds);
                // Bit 31 is set on the byte address of the base word: 823 * 4 = 0xCDC gives
                // 0x80000CDC.
                UInt32 testAddress = 0x80000000 | (baseAddress * 4);
                // Besides 3 and the address, startThread gets the code length in bytes (201 * 4 -
                // 4 = 800) and the 16 extend words lying just below the code, from word 807.
                gateway.SmartEngineV4.startThread(3, (int)testAddress, codeLength * 4 - 4, (int)(baseAddress - extendsUpto), (int)extendsUpto);
            }
            else
            {
                // save codes to gateway
                MivanorSmartEngine smtEngine = gateway.SmartEngineV4;

                // Same flash write as step7's updateEngine branch: copy into the image, erase each
                // thread's range, write 128-byte pages, then write thread settings.
                for (int i = 0; i < gateway.Cache.Threads.Count; i++)
                {
                    for (int j = 0; j < gateway.Cache.Threads[i].codes.Count; j++)
                    {
                        gateway.Cache.Flash[j + gateway.Cache.Threads[i].CodeStartAddress] = gateway.Cache.Threads[i].codes[j];
                    }

                    smtEngine.eraseFlashMemory
                        (
                            gateway.Cache.Threads[i].CodeStartAddress,
                            gateway.Cache.Threads[i].CodeSize
                        );
                    if (cancel)
                    {
                        return false;
                    }
                    for (int j = 0; j < gateway.Cache.Threads[i].CodeSize; j += 128)
                    {
                        smtEngine.writeFlashPage
                            (
                                gateway.Cache.Threads[i].CodeStartAddress + j,
                                gateway.Cache.Flash,
                                gateway.Cache.Threads[i].CodeStartAddress + j,
                                128
                            );
                        if (cancel)
                        {
                            return false;
                        }
                    }
                }
                for (int i = 0; i < gateway.Cache.Threads.Count; i++)
                {
                    smtEngine.setThreadConfigs(i, gateway.Cache.Threads[i]);
                    if (cancel)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Writes "name:value" with an optional trailing comma. A value that parses as a 64-bit
        /// integer is written as given, without quotes; anything else is quoted with backslash and
        /// double quote escaped, so N and a"b give N:"a\"b",.
        /// </summary>
        static void saveToStringBuilder(StringBuilder otBuf, string name, string value, bool addCommon = true)
        {
            otBuf.Append(name + ":");
            long val = 0;
            if (Int64.TryParse(value, out val))
            {
                otBuf.Append(value);
            }
            else
            {
                StringBuilder otBufValue = new StringBuilder();
                char[] chv = value.ToCharArray();
                for (int i = 0; i < chv.Length; i++)
                {
                    if (chv[i] == '\\')
                    {
                        otBufValue.Append('\\');
                        otBufValue.Append('\\');
                        continue;
                    }
                    else if (chv[i] == '\"')
                    {
                        otBufValue.Append('\\');
                        otBufValue.Append('\"');
                        continue;
                    }
                    else if (chv[i] == '\t')
                    {
                        // A tab becomes a backslash followed by the tab character itself.
                        otBufValue.Append('\\');
                        otBufValue.Append('\t');
                        continue;
                    }
                    otBufValue.Append(chv[i]);
                }
                otBuf.Append("\"");
                otBuf.Append(otBufValue);
                otBuf.Append("\"");
            }
            if (addCommon)
            {
                otBuf.Append(",");
            }
        }

        /// <summary>
        /// Writes "name:[...]" with each entry quoted and escaped; numeric entries are quoted too,
        /// and a tab becomes the two characters backslash and t.
        /// </summary>
        static void saveToStringBuilder(StringBuilder otBuf, string name, string[] value, bool addCommon = true)
        {
            otBuf.Append(name + ":[");
            for (int i = 0; i < value.Length; i++)
            {
                if (i > 0) otBuf.Append(",");
                string tmpstr = value[i];

                tmpstr = tmpstr.Replace("\\", "\\\\");
                tmpstr = tmpstr.Replace("\"", "\\\"");
                tmpstr = tmpstr.Replace("\t", "\\t");
                otBuf.Append("\"");
                otBuf.Append(tmpstr);
                otBuf.Append("\"");
            }
            otBuf.Append("]");
            if (addCommon)
            {
                otBuf.Append(",");
            }
        }

        /// <summary>
        /// Builds the smartphone UI description and editable texts from the configuration, then
        /// writes the compressed configuration file, the UI file and the editable texts as numbered
        /// parameters to the flash disk. The writes happen whatever the generator returned, and its
        /// result is what this method returns.
        /// </summary>
        public bool step8GenerateSimpleUIDescriptorSmartPhone(MivanorConfiguration cnfFile, ref bool cancel, ProcessStatusControl pm)
        {
            EditableText.Clear();

            MemoryStream htmlOut = new MemoryStream();
            bool ret = AGV3UIScriptGeneratorV3.step_GenerateSmartPhoneUIDescription(cnfFile, gateway, EditableText, htmlOut, null, ref cancel, true, true, true);

            mivanor.agv4.implement.smpip.AGV4SimpleIPAccessImp accImp = (mivanor.agv4.implement.smpip.AGV4SimpleIPAccessImp)gateway.AccessLayer;
            // save configuration and smartphone UI

            byte[] uiFLBytes = cnfFile.compressContent().ToArray();
            gateway.SmartEngineV4.FlashDisk.initExtFlash(false);
            gateway.SmartEngineV4.FlashDisk.writeConfigureFile(uiFLBytes.Length, uiFLBytes, pm);
            // GetBuffer can return a buffer longer than the data, so the stream's Length is passed
            // as the size.
            gateway.SmartEngineV4.FlashDisk.writeSmartPhoneUIFile((int)htmlOut.Length, htmlOut.GetBuffer(), pm);

            gateway.SmartEngineV4.FlashDisk.initParameters(false, null);
            for (int i = 0; i < EditableText.Count; i ++)
            {
                gateway.SmartEngineV4.FlashDisk.setParameter(i, EditableText[i]);
            }
            

            return ret;
        }

        /// <summary>
        /// Writes a compact text description of the visible regions to flash from address 0: a
        /// one-byte tag 1, a three-byte length and the UTF-8 text, padded to a 128-byte multiple.
        /// It fails when the packed data is larger than the lowest thread code start address, or on
        /// cancel.
        /// </summary>
        public bool step8GenerateSimpleUIDescriptor(ref bool cancel)
        {
            List<string> tmpbuf = new List<string>();
            StringBuilder sb = new StringBuilder();
            sb.Append("{T:1");
            for (int i = 0; i < gateway.UIConfig.Regions.Count; i ++)
            {
                UICnfRegion rg = gateway.UIConfig.Regions[i];

                if (!rg.SimpleUI.UserVisilbe)
                {
                    // pass if not selected as visible
                    continue;
                }

                // Regions keep their configuration index in the "R" key, so skipped invisible
                // regions leave gaps in the numbering.
                sb.Append(",");
                // goes like {T:1,R1:...,R2:...},"R2":xxxxx
                tmpbuf.Clear();
                for (int j = 0; j < rg.MemberUIs.Count; j ++)
                {
                    DALI102Gear gear = rg.MemberUIs[j].MemberGear;
                    // Each member gear becomes channel letter, short address, dot and display
                    // name: channel 1, address 12, name "Desk" gives "B12.Desk"; repeats are
                    // dropped.
                    string mt = ((char)((int)'A' + (int)gear.ChannelID)).ToString() + gear.ShortAddress.Address.ToString() + "."
                        + gear.DisplayName;
                    if (!tmpbuf.Contains(mt))
                    {
                        tmpbuf.Add(mt);
                    }
                }
                sb.Append("R" + i.ToString() + ":{");
                saveToStringBuilder(sb, "N", rg.Name, true);
                saveToStringBuilder(sb, "M", tmpbuf.ToArray(), true);
                if (rg.UseDALIGroup)
                {
                    // The group key is written only for group-using regions and holds the number
                    // step3 assigned, -1 when none was free.
                    saveToStringBuilder(sb, "G", rg.DALIGroupNo.ToString(), true);
                }
                saveToStringBuilder(sb, "F", rg.FadingSpeed.ToString(), true);
                
                string regDesp = genSimpleUIString(rg.SimpleUI);

                tmpbuf.Clear();
                // Entry "G;" carries the region's own control string; members follow as
                // "index;string", using the member's list index, so hidden members leave gaps.
                tmpbuf.Add("G;" + regDesp);

                for (int j = 0; j < rg.MemberUIs.Count; j ++)
                {
                    if (!rg.MemberUIs[j].UserVisilbe)
                    {
                        continue;
                    }
                    tmpbuf.Add(j.ToString() + ";" + genSimpleUIString(rg.MemberUIs[j]));
                }
                saveToStringBuilder(sb, "C", tmpbuf.ToArray(), true);

                tmpbuf.Clear();
                for (int j = 0; j < rg.ScenesID.Count; j ++)
                {
                    // ScenesID and SceneName are read by the same index, giving entries such as
                    // "3:Evening".
                    tmpbuf.Add(rg.ScenesID[j].ToString() + ":" + rg.SceneName[j]);
                }
                saveToStringBuilder(sb, "S", tmpbuf.ToArray(), false);
                sb.Append("}");
            }
            sb.Append("}");

            byte[] data = System.Text.Encoding.UTF8.GetBytes(sb.ToString());
            // The finished text is run through SerializeDecoder.parseStreamFile before it is
            // packed.
            SerializeDecoder.parseStreamFile(new StreamReader(new MemoryStream(data), System.Text.Encoding.UTF8));
            List<byte> subbuf = new List<byte>();
            subbuf.Add(1);
            // Length is stored big-endian in three bytes: 1000 bytes give 00 03 E8 after the tag
            // byte.
            subbuf.Add((byte)(data.Length >> 16));
            subbuf.Add((byte)(data.Length >> 8));
            subbuf.Add((byte)(data.Length));

            subbuf.AddRange((byte[])data.Clone());

            int usedAddress = subbuf.Count;
            int connectAddress = int.MaxValue;

            DALIChannelControl rgm = gateway.Channels[0];
            // The lowest code start address among the cached threads bounds the space available
            // for the descriptor.
            for (int i = 0; i < gateway.Cache.Threads.Count; i ++)
            {
                if (connectAddress > gateway.Cache.Threads[i].CodeStartAddress)
                {
                    connectAddress = gateway.Cache.Threads[i].CodeStartAddress;
                }
            }

            if (usedAddress > connectAddress)
            {
                return false;
            }
            // fix up
            usedAddress = (usedAddress + 127) / 128;
            // Rounds up to whole 128-byte pages: 1004 bytes become 1024, padded with zeros.
            usedAddress *= 128;
            while (subbuf.Count < usedAddress)
            {
                subbuf.Add(0);
            }

            if (cancel)
            {
                return false;
            }

            MivanorSmartEngine eng = gateway.SmartEngineV4;

            // Erases and rewrites only the rounded range from address 0, one 128-byte page at a
            // time.
            eng.eraseFlashMemory(0, usedAddress);
            for (int i = 0; i < usedAddress; i += 128)
            {
                if (cancel)
                {
                    return false;
                }
                
                eng.writeFlashPage(i, subbuf, i, 128);
            }
            return true;
        }

        /// <summary>
        /// Builds one ';'-separated control string: option codes, dim range, colour temperature
        /// range, full colour mask, and four power and lumen figures. Options that are not enabled
        /// get fixed fillers, so the field count stays the same for every gear.
        /// </summary>
        private string genSimpleUIString(UICnfDeviceAccessParameter smpUI) {
            StringBuilder sb = new StringBuilder();
            foreach (UICnfDeviceAccessParameter.UIControlOption uioi in smpUI.UIControlOptions)
            {
                sb.Append(UICnfDeviceAccessParameter.convertControlMethodToString(uioi));
            }
            if (!smpUI.UIControlOptions.Contains(UICnfDeviceAccessParameter.UIControlOption.DIMMER))
            {
                // Without dimming the range defaults to 1 to 254.
                sb.Append(";1;254");
            }
            else
            {
                sb.Append(";" + smpUI.UIDimLevelMin.ToString() + ";" + smpUI.UIDimLevelMax.ToString());
            }

            if (!smpUI.UIControlOptions.Contains(UICnfDeviceAccessParameter.UIControlOption.COLOR_TEMPERATURE))
            {
                sb.Append(";0;0");
            }
            else
            {
                sb.Append(";" + smpUI.UICTLevelCoolerMirek.ToString() + ";" + smpUI.UICTLevelWarmerMirek.ToString());
            }

            if (!smpUI.UIControlOptions.Contains(UICnfDeviceAccessParameter.UIControlOption.FULL_COLOR))
            {
                sb.Append(";0");
            }
            else
            {
                // Colour channels form a bit mask: red 1, green 2, blue 4, white 8, amber 16, free
                // 32, so red, blue and white give 13.
                int fcop = 0;
                fcop += smpUI.UIFullColorRed ? 1 : 0;
                fcop += smpUI.UIFullColorGreen ? 2 : 0;
                fcop += smpUI.UIFullColorBlue ? 4 : 0;
                fcop += smpUI.UIFullColorWhite ? 8 : 0;
                fcop += smpUI.UIFullColorAmber ? 16 : 0;
                fcop += smpUI.UIFullColorFree ? 32 : 0;
                sb.Append(";" + fcop.ToString());
            }

            if (smpUI.MemberGear != null && smpUI.MemberGear.EMSData != null)
            {
                // Power and lumen figures are scaled by 100 and truncated: 12.345 becomes 1234.
                long maxIPP = (long)(smpUI.MemberGear.EMSData.DriverMaxInputPower * 100.0);
                long ippLvMax = (long)(smpUI.MemberGear.EMSData.InputPowerAtMax * 100.0);
                long oppLvMax = (long)(smpUI.MemberGear.EMSData.OutputPowerAtMax * 100.0);
                long lumenLvMax = (long)(smpUI.MemberGear.EMSData.OutputLumenAtMax * 100.0);
                sb.Append(";" + maxIPP.ToString());
                sb.Append(";" + ippLvMax.ToString());
                sb.Append(";" + oppLvMax.ToString());
                sb.Append(";" + lumenLvMax.ToString());
            }
            else
            {
                // Four empty fields keep the same layout when the gear or its energy data is
                // missing.
                sb.Append(";;;;");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Pushes region settings to the luminaires of visible regions: fade time, group membership
        /// and scene levels, each part switched by its flag. Channels go quiescent first and, with
        /// ResetAll, all gear is reset. A disconnected channel met during scene updates returns
        /// false at once, leaving earlier regions already changed.
        /// </summary>
        public bool stepUpdateLuminaires(ref bool cancel, bool ResetAll, bool AddGroup, bool RemoveGroup, bool updateSceneVl, bool updateFadeTime){
            if (cancel)
            {
                return false;
            }
            if (gateway == null)
            {
                return false;
            }

            for (int i = 0; i < gateway.Channels.Length; i++)
            {
                gateway.Channels[i].CtrlInput.startQuiescent(DALIAddress.fromAllShortAddress());
                if (ResetAll)
                {
                    gateway.Channels[i].CtrlGear.resetDevice(DALIAddress.fromAllShortAddress());
                }
            }

            // copy same from AGV3
            for (int i = 0; i < gateway.UIConfig.Regions.Count; i++)
            {
                UICnfRegion rg = gateway.UIConfig.Regions[i];

                if (!rg.SimpleUI.UserVisilbe)
                {
                    // pass if not selected as visible
                    continue;
                }

                for (int j = 0; j < rg.MemberUIs.Count; j++)
                {
                    UICnfDeviceAccessParameter usrCtrl = rg.MemberUIs[j];
                    DALIChannelControl channel = usrCtrl.MemberGear.OwnerChannel;

                    // The cached fade time is always updated; the bus command is sent only with
                    // updateFadeTime.
                    usrCtrl.MemberGear.FadeTime = (short)rg.FadingSpeed;
                    if (updateFadeTime)
                    {
                        channel.CtrlGear.setFadeTime(usrCtrl.MemberGear.ShortAddress, rg.FadingSpeed);
                    }

                    // Group membership is reloaded from the device, so the leave commands below go
                    // only to groups the gear reports.
                    usrCtrl.MemberGear.copyGroups(channel.CtrlGear.getDeviceGroups(usrCtrl.MemberGear.ShortAddress));
                    if (RemoveGroup && (!ResetAll))
                    {
                        usrCtrl.MemberGear.copyGroups(channel.CtrlGear.getDeviceGroups(usrCtrl.MemberGear.ShortAddress));
                    }

                    // After this loop the cached membership holds only the region's own group when
                    // the region uses one, otherwise none; the bus is told only for joins with
                    // AddGroup and leaves with RemoveGroup without ResetAll.
                    for (int k = 0; k < 16; k++)
                    {
                        if (rg.UseDALIGroup && (rg.DALIGroupNo == k))
                        {
                            if (AddGroup)
                            {
                                channel.CtrlGear.joinDeviceGroup(usrCtrl.MemberGear.ShortAddress, k);
                            }
                            usrCtrl.MemberGear.Groups[k] = true;
                        }
                        else
                        {
                            if (RemoveGroup && (!ResetAll) && usrCtrl.MemberGear.Groups[k])
                            {
                                channel.CtrlGear.leaveDeviceGroup(usrCtrl.MemberGear.ShortAddress, k);
                            }
                            usrCtrl.MemberGear.Groups[k] = false;
                        }
                    }
                }
                if (updateSceneVl)
                {
                    // group scene
                    if ((rg.UseDALIGroup) && (rg.DALIGroupNo >= 0) && (rg.DALIGroupNo < 16))
                    {
                        // With a valid group, scene levels go to the group address once per
                        // channel, so gear on several channels is covered with one command per
                        // scene per channel.
                        DALIAddress grpaddr = DALIAddress.fromGroupShortAddress(rg.DALIGroupNo);
                        List<DALIChannelControl> chnlGen = new List<DALIChannelControl>();

                        for (int j = 0; j < rg.MemberUIs.Count; j++)
                        {
                            DALIChannelControl chnli = rg.MemberUIs[j].MemberGear.OwnerChannel;
                            if (!chnli.isConnected())
                            {
                                return false;
                            }
                            if (!chnlGen.Contains(chnli))
                            {
                                chnlGen.Add(chnli);
                                for (int k = 0; k < rg.ScenesID.Count; k++)
                                {
                                    // ScenesID and ScenesDefault are read by the same index.
                                    chnli.CtrlGear.setDeviceSceneLevel(grpaddr, rg.ScenesID[k], rg.ScenesDefault[k]);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without a valid group each member gear gets every scene level at its own
                        // short address.
                        for (int j = 0; j < rg.MemberUIs.Count; j++)
                        {
                            UICnfDeviceAccessParameter usrCtrl = rg.MemberUIs[j];

                            DALIChannelControl chnl = usrCtrl.MemberGear.OwnerChannel;
                            if (!chnl.isConnected())
                            {
                                return false;
                            }

                            for (int k = 0; k < rg.ScenesID.Count; k++)
                            {
                                chnl.CtrlGear.setDeviceSceneLevel(usrCtrl.MemberGear.ShortAddress, rg.ScenesID[k], rg.ScenesDefault[k]);
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Ends the run: with stopQuise, input devices on every channel leave quiescent mode, then
        /// the engine is restarted. Returns false only on cancel or a null gateway.
        /// </summary>
        public bool stepLastRestartEngine(bool stopQuise, ref bool cancel)
        {
            if (cancel)
            {
                return false;
            }
            if (gateway == null)
            {
                return false;
            }

            if (stopQuise)
            {
                for (int i = 0; i < gateway.Channels.Length; i++)
                {
                    gateway.Channels[i].CtrlInput.stopQuiescent(DALIAddress.fromAllShortAddress());
                }
            }

            // start thread
            gateway.SmartEngineV4.restartSmartEngine();

            return true;
        }
    }
}
