/*
 * Finds DALI control gear and input devices on gateway channels and gives them short addresses,
 * using a binary search over their 24-bit random addresses, then optionally reads their attributes
 * and memory banks. startAutoSearching reads the public per-channel settings and builds the list
 * of short addresses to hand out for each channel. It then calls AutoAddressDALIGears or
 * AutoAddressDALIInputs, which run the same search loop through setSearchaddress and the channel
 * controls' direct commands. Each search run clears and refills the private FoundLongAddress and
 * FoundShortAddress lists, and startAutoSearching copies them into the All lists, tagged with the
 * channel index, before the next run overwrites them. Progress text goes to the
 * ProcessStatusControl, whose cancel flag is polled between steps.
 */
using HWND = System.IntPtr;
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Linq;
using mivanor.agv4.dali.api;
using mivanor.agv4.dali.objs;

using mivanor.agv4.dali.config;

namespace mivanor.agv4.dali.adv
{
    /// <summary>
    /// The class Mivanor DALI Device Addressing is an component.
    /// </summary>
    public class DALIDeviceAddressing
    {
        /// <summary>
        /// Message templates keyed by id; %1%, %2% and %3% are filled with string.Replace at the
        /// call sites. Lookups use the indexer, so removing or renaming a key makes the matching
        /// call throw KeyNotFoundException.
        /// </summary>
        public static Dictionary<string, string> suplTexts = new Dictionary<string, string>
        {
            { "msgA01", "Do DALI gear addressing on Channel %1%, Found: %2% gears." },
            { "msgA02", "Do DALI gear addressing on Channel %1%, Found: %2% input devices." },
            { "msgA03", "Do DALI luminaire addressing on Channel %1%." },
            { "msgA04", "Unmatched number of DALI luminaires, re-address again." },
            { "msgA05", "Channel %1% has %2% DALI luminaires(s)." },
            { "msgA06", "Do DALI input device addressing on Channel %1%." },
            { "msgA07", "Unmatched number of DALI input devices, re-address again." },
            { "msgA08", "Channel %1% has %2% DALI input device(s)." },
            { "msgA09", "Read DALI luminaire %1%'s attributes." },
            { "msgA10", "Read DALI luminaire %1%'s memory banks." },
            { "msgA11", "Read DALI input device %1%'s attributes." },
            { "msgA12", "Read DALI input device %1%'s memory banks." },
            { "msgA13", "Finished. Please, click on Close." },
            { "msgA14", "Luminaire #%1%, Load Banks: #%2%/%3%" },
            { "msgA15", "Read Input Device #%1%, Instance: #%2%/%3%" },
            { "msgA16", "Input Device #%1%, Load Banks: #%2%/%3%" },
        };

        /// <summary>
        /// A pending range of the binary search for random device addresses
        /// </summary>
        private class SearchAddr
        {
            /// <summary>
            /// Lower bound of a pending range; it is moved to one past a searched address when the
            /// range is resumed.
            /// </summary>
            internal UInt32 RanBtmAddr;
            /// <summary>
            /// Upper bound, defaulting to the largest 24-bit value, which is the full
            /// random-address space handled by setSearchaddress.
            /// </summary>
            internal UInt32 RanTopAddr = 0xFFFFFF;
        }

        /// <summary>
        /// The MivanorGateway live object.
        /// </summary>
        public MivanorGateway Gateway;

        /// <summary>
        /// DALI bus channel list 
        /// </summary>
        public List<int> GearChannels = new List<int>();
        /// <summary>
        /// NoOfGears to assign
        /// </summary>
        public List<int> NoOfGears = new List<int>();
        /// <summary>
        /// Target Gear
        /// </summary>
        public List<int> TargetGears = new List<int>();
        /// <summary>
        /// Start Address In NoOfGears
        /// </summary>
        public List<int> StartAddrGears = new List<int>();

        /// <summary>
        /// DALI input device's bus channel list 
        /// </summary>
        public List<int> InputChannels = new List<int>();
        /// <summary>
        /// NoOfInputs to assign
        /// </summary>
        public List<int> NoOfInputs = new List<int>();
        /// <summary>
        /// target input device
        /// </summary>
        public List<int> TargetInputs = new List<int>();
        /// <summary>
        /// start address in NoOfInputs
        /// </summary>
        public List<int> StartAddrInputs = new List<int>();

        /// <summary>
        /// whether do address dali gears
        /// </summary>
        public bool GearDoAddress = true;
        /// <summary>
        /// whether do retry dali address for gears
        /// </summary>
        public bool GearRetryOnce = false;
        /// <summary>
        /// whether read attributes for gears
        /// </summary>
        public bool GearReadAttributes = false;
        /// <summary>
        /// whether read memory banks for gears
        /// </summary>
        public bool GearReadMemory = false;
        /// <summary>
        /// TRUE: Read known memory banks only. FALSE: Try all banks.
        /// </summary>
        public bool GearReadKnown = false;

        /// <summary>
        /// whether do address dali input devices
        /// </summary>
        public bool InputDoAddress = true;
        /// <summary>
        /// whether do retry dali address to input devices
        /// </summary>
        public bool InputRetryOnce = false;
        /// <summary>
        /// whether read attributes for input device
        /// </summary>
        public bool InputReadAttributes = false;
        /// <summary>
        /// whether read memory banks for input device
        /// </summary>
        public bool InputReadMemory = false;

        /// <summary>
        /// The long address found last time when address DALI devices
        /// </summary>
        private List<UInt32> FoundLongAddress = new List<UInt32>();
        /// <summary>
        /// The short Address found last time when address DALI devices
        /// </summary>
        private List<UInt32> FoundShortAddress = new List<UInt32>();

        /// <summary>
        /// The all long Address found last time when address DALI devices
        /// </summary>
        public List<UInt32> AllFoundLongAddress = new List<UInt32>();
        /// <summary>
        /// The all short Address found last time when address DALI devices
        /// </summary>
        public List<UInt32> AllFoundShortAddress = new List<UInt32>();

        /// <summary>
        /// construct an empty DALIDeviceAddressing object
        /// </summary>
        /// <param name="gw"></param>
        public DALIDeviceAddressing(MivanorGateway gw)
        {
            // The gateway is stored without a null check; every search and read method
            // dereferences Gateway.Channels through it.
            this.Gateway = gw;
        }
        /// <summary>
        /// TERMINATE command as its cancel
        /// </summary>
        /// <param name="accly"></param>
        /// <param name="chnl"></param>
        public void callTerminate(IntermediaAccessLayer accly, int chnl)
        {
            // Priority 2 and a repeat count of 1 go to the interface's sendDALI102Command; the
            // returned serial number is what checkResponse matches the reply against.
            UInt32 SerialNo = accly.sendDALI102Command((ushort)chnl, (byte)DALIOpCodes.DALI102Special_Terminate, 0, 2, 1);
            Byte[] data; DateTime now;
            // Waits with checkResponse's default timeout (1000 ms in the interface) and ignores
            // the result, so a lost reply is not reported to the caller.
            accly.checkResponse((ushort)chnl, SerialNo, out data, out now); ;
        }
        /// <summary>
        /// A special function to call command and make sure the response
        /// </summary>
        /// <param name="accly"></param>
        /// <param name="chnl"></param>
        /// <param name="code1"></param>
        /// <param name="code2"></param>
        /// <param name="twice"></param>
        /// <param name="terminate"></param>
        public void callInstruction(IntermediaAccessLayer accly, int chnl, int code1, int code2, Boolean twice, Boolean terminate)
        {
            // The twice flag becomes the repeat count, 1 or 0. Codes are cast to byte, so values
            // above 255 keep only their low 8 bits.
            UInt32 SerialNo = accly.sendDALI102Command((ushort)chnl, (byte)code1, (byte)code2, (Int16)2, (Int16)(twice ? 1 : 0));
            Byte[] data; DateTime now;
            // If no response arrives within the default timeout, a terminate is sent through
            // callTerminate.
            if (!accly.checkResponse((ushort)chnl, SerialNo, out data, out now))
            {
                callTerminate(accly, chnl);
            }
        }

        /// <summary>
        /// set dtr 012
        /// </summary>
        /// <param name="accly"></param>
        /// <param name="dtr0"></param>
        /// <param name="dtr1"></param>
        /// <param name="dtr2"></param>
        /// <returns></returns>
        public Boolean setDTR012(DALI102GenericGearCtrl accly, int dtr0, int dtr1, int dtr2)
        {
            // Writes DTR0, DTR1 and DTR2 in that order and returns false at the first failed
            // write; registers already written keep their new values.
            AccessReply ar;
            // A negative value skips that register. Values above 255 are cut to a byte, for
            // example 300 becomes 44.
            if (dtr0 >= 0)
            {
                ar = accly.directCommand((byte)DALIOpCodes.DALI102Special_SetDTR0, (byte)dtr0, false);
                if (!ar.isSuccessfullyProcessed()) return false;
            }
            if (dtr1 >= 0)
            {
                ar = accly.directCommand((byte)DALIOpCodes.DALI102Special_SetDTR1, (byte)dtr1, false);
                if (!ar.isSuccessfullyProcessed()) return false;
            }
            if (dtr2 >= 0)
            {
                ar = accly.directCommand((byte)DALIOpCodes.DALI102Special_SetDTR2, (byte)dtr2, false);
                if (!ar.isSuccessfullyProcessed()) return false;
            }
            // True only when every requested write was processed, or when all three values were
            // negative and nothing was sent.
            return true;
        }
        /// <summary>
        /// set dali search address to a DALI channel control
        /// </summary>
        /// <param name="accly"></param>
        /// <param name="addr"></param>
        /// <returns></returns>
        public Boolean setSearchaddress(DALI102GenericGearCtrl accly, UInt32 addr)
        {
            // Splits the 24-bit address into high, middle and low bytes, for example 0x123456
            // gives 0x12, 0x34 and 0x56. Bits above bit 23 are dropped by the byte casts.
            AccessReply ar = accly.directCommand((byte)DALIOpCodes.DALI102Special_SearchAddrH, (byte)(addr >> 16), false);
            if (!ar.isSuccessfullyProcessed()) return false;

            ar = accly.directCommand((byte)DALIOpCodes.DALI102Special_SearchAddrM, (byte)(addr >> 8), false);
            if (!ar.isSuccessfullyProcessed()) return false;

            ar = accly.directCommand((byte)DALIOpCodes.DALI102Special_SearchAddrL, (byte)(addr), false);
            if (!ar.isSuccessfullyProcessed()) return false;

            // Reaching this point means all three bytes were accepted; an earlier failure returns
            // false and leaves the later bytes unsent.
            return true;
        }
        /// <summary>
        /// set dali search address to a DALI channel input control
        /// </summary>
        /// <param name="accly"></param>
        /// <param name="addr"></param>
        /// <returns></returns>
        public Boolean setSearchaddress(DALI103GenericInputsCtrl accly, UInt32 addr)
        {
            // Same high, middle and low byte split as the gear overload, sent as input-device
            // commands that all use 0xC1 as the first argument.
            AccessReply ar = accly.directCommand(0xC1, (byte)DALIOpCodes.DALI103_0xC1_SEARCH_ADDR_H, (byte)(addr >> 16), false);
            if (!ar.isSuccessfullyProcessed()) return false;

            ar = accly.directCommand(0xC1, (byte)DALIOpCodes.DALI103_0xC1_SEARCH_ADDR_M, (byte)(addr >> 8), false);
            if (!ar.isSuccessfullyProcessed()) return false;

            ar = accly.directCommand(0xC1, (byte)DALIOpCodes.DALI103_0xC1_SEARCH_ADDR_L, (byte)(addr), false);
            if (!ar.isSuccessfullyProcessed()) return false;

            return true;
        }
        /// <summary>
        /// The core function to do the DALI gear address to a DALI channel
        /// </summary>
        /// <param name="stfm">the display form to show progress</param>
        /// <param name="chnl">the channel</param>
        /// <param name="wrkDevs">work objects</param>
        /// <param name="doRandom"></param>
        /// <param name="stopOnAssigned"></param>
        /// <returns></returns>
        public int AutoAddressDALIGears(ProcessStatusControl stfm, int chnl, DALIAddress wrkDevs, List<int> newAddrList, bool doRandom, bool stopOnAssigned)
        {
            // RanAddrX is the address currently compared against, which is also the top of the
            // active range. It starts at the top of the 24-bit space.
            UInt32 RanAddrX = 0xFFFFFF;
            // RanAddrB is the bottom of the active range; RanAddrX equal to RanAddrB means the
            // range has narrowed to a single address.
            UInt32 RanAddrB = 0;
            // Counts the devices handled; it also indexes newAddrList, so the n-th device found
            // gets newAddrList[n-1].
            int latestAddress = 0;
            SearchAddr SrchAddr = null;
            AccessReply DL102;
            // Stack of ranges still to search. The top entry is the range whose lower half is
            // being searched now.
            List<SearchAddr> WDrawList = new List<SearchAddr>();

            // The per-run result lists below are cleared first, so they only ever hold the devices
            // found in this call.
            DALI102GenericGearCtrl dlcl = Gateway.Channels[chnl].CtrlGear;

            this.FoundLongAddress.Clear();
            this.FoundShortAddress.Clear();

            // startQuiescent is called on the channel's input control for all short addresses
            // before the gear search starts.
            Gateway.Channels[chnl].CtrlInput.startQuiescent(DALIAddress.fromAllShortAddress());

            // Any session left open on the bus is terminated first; if the gateway rejects this,
            // nothing is searched and 0 is returned.
            if (!dlcl.directCommand((byte)DALIOpCodes.DALI102Special_Terminate, 0, true).isSuccessfullyProcessed()) return 0;
            if (wrkDevs.Type == DALIAddress.ADDRESS_TYPE.ALL)
            {
                if (!dlcl.directCommand((byte)DALIOpCodes.DALI102Special_Initialise, 0, true).isSuccessfullyProcessed()) return 0;
            }
            else if (wrkDevs.Type == DALIAddress.ADDRESS_TYPE.INDIVIDUAL)
            {
                // An individual target is sent in the documented target byte format, shifted left
                // with bit 0 set; for example, address 5 becomes 0x0B.
                if (!dlcl.directCommand((byte)DALIOpCodes.DALI102Special_Initialise, (byte)((wrkDevs.Address << 1) | 1), true).isSuccessfullyProcessed()) return 0;
            }
            else
            {
                if (!dlcl.directCommand((byte)DALIOpCodes.DALI102Special_Initialise, 255, true).isSuccessfullyProcessed()) return 0;
            }
            // Randomise is only sent when doRandom is set; without it the devices keep whatever
            // random addresses they already hold.
            if (doRandom)
            {
                if (!dlcl.directCommand((byte)DALIOpCodes.DALI102Special_Randomise, 0, true).isSuccessfullyProcessed())
                {
                    dlcl.directCommand((byte)DALIOpCodes.DALI102Special_Terminate, 0, true);
                    return 0;
                }
            }
            // The loop ends on cancel, on command failures, when the range stack empties, or when
            // the address list or stopOnAssigned limit is reached. A terminate is sent after it in
            // every case.
            while (true)
            {
                if (stfm.isCancel()) break;

                // set search addr H,M,L
                if (!setSearchaddress(dlcl, RanAddrX))
                {
                    // The search address is tried up to three times, 100 ms apart, before the
                    // whole search is abandoned.
                    System.Threading.Thread.Sleep(100);
                    if (!setSearchaddress(dlcl, RanAddrX))
                    {
                        System.Threading.Thread.Sleep(100);
                        if (!setSearchaddress(dlcl, RanAddrX))
                        {
                            break;//force quit!! 
                        }
                    }
                }
                // A valid or corrupted Compare reply means at least one device still taking part
                // has a random address at or below RanAddrX.
                DL102 = dlcl.directCommand((byte)DALIOpCodes.DALI102Special_Compare, 0, false);
                if (!DL102.isSuccessfullyProcessed()) break;

                // Corrupted replies are treated like valid ones, since several devices answering
                // together still shows the range is not empty.
                if (DL102.isReplyCorrupted(0x00) || DL102.isReplyValid(0x00))
                {
                    if (DL102.isReplyCorrupted(0x00))
                    {
                        // A short 30 ms pause follows a corrupted reply before the next command.
                        System.Threading.Thread.Sleep(30);
                    }
                    // When the range is down to one address, either that address is a device or,
                    // with doRandom, colliding devices share it.
                    if (RanAddrX == RanAddrB)
                    {
                        // With doRandom, a corrupted reply at a single address means two devices
                        // share that random address. They are re-randomised and the search
                        // restarts from the full range with an empty stack. Without doRandom the
                        // case falls through and is handled as a single match.
                        if (
                            (DL102.isReplyCorrupted(0x00)) & doRandom)
                        {
                            if (!dlcl.directCommand((byte)DALIOpCodes.DALI102Special_Randomise, 0, true).isSuccessfullyProcessed()) break;
                            RanAddrX = 0xFFFFFF;
                            RanAddrB = 0;
                            WDrawList.Clear();
                        }
                        else
                        {
                            //autoAssignShortAddress:
                            if ((newAddrList.Count > 0) && (latestAddress < newAddrList.Count))
                            {
                                //Assign dali device short address
                                dlcl.directCommand((byte)DALIOpCodes.DALI102Special_ProgramShortAddr, (byte)((newAddrList[latestAddress] << 1) | 1), true);
                            }
                            // The 24-bit random address is recorded as the device's long address
                            // before its short address is queried.
                            this.FoundLongAddress.Add(RanAddrX);
                            // Query data is the address just assigned, or 0 once the list is used
                            // up or empty.
                            DL102 = dlcl.directCommand((byte)DALIOpCodes.DALI102Special_QueryShortAddr, (byte)((latestAddress < newAddrList.Count) ? newAddrList[latestAddress] : 0), false);
                            if (DL102.isReplyValid(0x00))
                            {
                                // The gear reply holds the short address shifted left by one, so
                                // >> 1 recovers it; for example, a reply of 0x0B gives 5.
                                this.FoundShortAddress.Add((UInt32)(DL102.GetReplyData(0x00) >> 1));
                            }
                            else
                            {
                                // 0xFF is stored when the query gets no valid reply, so both found
                                // lists stay the same length and aligned by index.
                                this.FoundShortAddress.Add(0xFF);
                            }
                            // Withdraw makes the matched device stop answering Compare. That is
                            // what lets the search move past it and resume the range above it.
                            dlcl.directCommand((byte)DALIOpCodes.DALI102Special_Withdraw, 0, true);
                            latestAddress++;
                            // With a non-empty list, a device found after the list ran out has
                            // been recorded and withdrawn without an address. Here latestAddress
                            // reaches Count+1 and the loop stops, so the return value can be one
                            // more than the list length.
                            if ((newAddrList.Count > 0) && (latestAddress > newAddrList.Count)) break;
                            // The channel is shown as a letter, 'A' plus the index; for example,
                            // channel 2 shows as "C".
                            stfm.setMessage(suplTexts["msgA01"].
                                Replace("%1%", ((char)('A' + chnl)).ToString()).
                                Replace("%2%", latestAddress.ToString()));

                            // With stopOnAssigned, the loop ends as soon as every address in the
                            // list has been handed out. An empty list stops it after the first
                            // device.
                            if ((stopOnAssigned) &&
                                (latestAddress >= newAddrList.Count)) break;

                            // Match ok!
                            if (WDrawList.Count == 0) break;
                            // Resumes the parent range above the matched address: the bottom
                            // becomes match+1 and the top becomes the parent's top. Withdrawn
                            // devices no longer answer, so nothing is lost below.
                            SrchAddr = WDrawList[WDrawList.Count - 1];
                            SrchAddr.RanBtmAddr = RanAddrX + 1;
                            RanAddrX = SrchAddr.RanTopAddr;
                            RanAddrB = SrchAddr.RanBtmAddr;
                            WDrawList.RemoveAt(WDrawList.Count - 1);
                        }
                    }
                    else
                    {
                        // The current range [RanAddrB, RanAddrX] is pushed, and the search
                        // continues in its lower half.
                        SrchAddr = new SearchAddr();
                        SrchAddr.RanTopAddr = RanAddrX;
                        SrchAddr.RanBtmAddr = RanAddrB;
                        WDrawList.Add(SrchAddr);
                        // Midpoint of the current bounds. From 0 and 0xFFFFFF this gives 0x7FFFFF;
                        // from 0x800000 and 0xFFFFFF it gives 0xBFFFFF. The sum stays within 25
                        // bits, so it cannot overflow UInt32.
                        RanAddrX = (RanAddrX + RanAddrB) / 2;
                    }
                }
                else
                {
                    //We have to quit the loop!!
                    if (WDrawList.Count == 0) break;

                    // No reply means [RanAddrB, RanAddrX] holds no device, so the upper half of
                    // the parent range is searched next. For example, after an empty 0–0x7FFFFF
                    // the search moves to 0x800000–0xFFFFFF.
                    SrchAddr = WDrawList[WDrawList.Count - 1];
                    SrchAddr.RanBtmAddr = RanAddrX + 1;
                    RanAddrX = SrchAddr.RanTopAddr;
                    RanAddrB = SrchAddr.RanBtmAddr;
                    WDrawList.RemoveAt(WDrawList.Count - 1);
                }
            } // while
            //We have to quit
            dlcl.directCommand((byte)DALIOpCodes.DALI102Special_Terminate, 0, true);
            // The number of devices handled, which can differ from the length of newAddrList.
            return latestAddress;
        }

        /// <summary>
        /// The core function to do the DALI inputs address to a DALI channel
        /// </summary>
        /// <param name="stfm">the display form to show progress</param>
        /// <param name="chnl">the channel</param>
        /// <param name="wrkDevs">work objects</param>
        /// <param name="doRandom"></param>
        /// <param name="stopOnAssigned"></param>
        /// <returns></returns>
        public int AutoAddressDALIInputs(ProcessStatusControl stfm, int chnl, DALIAddress wrkDevs, List<int> newAddrList, bool doRandom, bool stopOnAssigned)
        {
            // The same range-stack search as AutoAddressDALIGears, using input-device (0xC1)
            // commands and a plain short-address byte in place of the shifted gear target.
            UInt32 RanAddrX = 0xFFFFFF;
            UInt32 RanAddrB = 0;
            int latestAddress = 0;
            SearchAddr SrchAddr = null;
            AccessReply DL103;
            List<SearchAddr> WDrawList = new List<SearchAddr>();

            // The same per-run lists are shared with the gear search, so a gear run followed by an
            // input run overwrites the gear results.
            DALI103GenericInputsCtrl dlcl = Gateway.Channels[chnl].CtrlInput;

            this.FoundLongAddress.Clear();
            this.FoundShortAddress.Clear();

            Gateway.Channels[chnl].CtrlInput.startQuiescent(DALIAddress.fromAllShortAddress());

            // Terminate, initialise and randomise follow the same order and failure exits as the
            // gear search.
            if (!dlcl.directCommand(0xC1, (byte)DALIOpCodes.DALI103_0xC1_TERMINATE, 0, true).isSuccessfullyProcessed()) return 0;
            if (wrkDevs.Type == DALIAddress.ADDRESS_TYPE.ALL)
            {
                if (!dlcl.directCommand(0xC1, (byte)DALIOpCodes.DALI103_0xC1_INITIALISE, 0xFF, true).isSuccessfullyProcessed()) return 0;
            }
            else if (wrkDevs.Type == DALIAddress.ADDRESS_TYPE.INDIVIDUAL)
            {
                // Input devices receive the individual address unshifted, unlike the gear form,
                // which shifts left and sets bit 0.
                if (!dlcl.directCommand(0xC1, (byte)DALIOpCodes.DALI103_0xC1_INITIALISE, (byte)(wrkDevs.Address), true).isSuccessfullyProcessed()) return 0;
            }
            else
            {   // ONLY_UNADDRESSED
                if (!dlcl.directCommand(0xC1, (byte)DALIOpCodes.DALI103_0xC1_INITIALISE, 0x7F, true).isSuccessfullyProcessed()) return 0;
            }
            if (doRandom)
            {
                if (!dlcl.directCommand(0xC1, (byte)DALIOpCodes.DALI103_0xC1_RANDOMISE, 0, true).isSuccessfullyProcessed())
                {
                    dlcl.directCommand(0xC1, (byte)DALIOpCodes.DALI103_0xC1_TERMINATE, 0, true);
                    return 0;
                }
            }
            while (true)
            {
                if (stfm.isCancel()) break;

                // set search addr H,M,L
                if (!setSearchaddress(dlcl, RanAddrX))
                {
                    System.Threading.Thread.Sleep(100);
                    if (!setSearchaddress(dlcl, RanAddrX))
                    {
                        System.Threading.Thread.Sleep(100);
                        if (!setSearchaddress(dlcl, RanAddrX))
                        {
                            break;//force quit!! 
                        }
                    }
                }
                // A valid or corrupted reply again means some device at or below RanAddrX is still
                // taking part.
                DL103 = dlcl.directCommand(0xC1, (byte)DALIOpCodes.DALI103_0xC1_COMPARE, 0, false);
                if (!DL103.isSuccessfullyProcessed()) break;

                if (DL103.isReplyCorrupted(0x00) || DL103.isReplyValid(0x00))
                {
                    if (DL103.isReplyCorrupted(0x00))
                    {
                        System.Threading.Thread.Sleep(30);
                    }
                    if (RanAddrX == RanAddrB)
                    {
                        // With doRandom, a collision at a single address restarts the whole search
                        // after re-randomising the devices.
                        if ((DL103.isReplyCorrupted(0x00)) & doRandom)
                        {
                            if (!dlcl.directCommand(0xC1, (byte)DALIOpCodes.DALI103_0xC1_RANDOMISE, 0, true).isSuccessfullyProcessed())
                                break;
                            RanAddrX = 0xFFFFFF;
                            RanAddrB = 0;
                            WDrawList.Clear();
                        }
                        else
                        {
                            if ((newAddrList.Count > 0) && (latestAddress < newAddrList.Count))
                            {
                                //Assign dali device short address
                                dlcl.directCommand(0xC1, (byte)DALIOpCodes.DALI103_0xC1_PROGRAM_SHORT_ADDR, (byte)(newAddrList[latestAddress]), true);
                            }
                            // The long address is recorded before the query, so a failed query
                            // still leaves an entry, paired with 0xFF.
                            this.FoundLongAddress.Add(RanAddrX);
                            DL103 = dlcl.directCommand(0xC1, (byte)DALIOpCodes.DALI103_0xC1_QUERY_SHORT_ADDR, (byte)((latestAddress < newAddrList.Count) ? newAddrList[latestAddress] : 0), false);
                            if (DL103.isReplyValid(0x00))
                            {
                                // Input devices answer with the plain short address, unshifted.
                                this.FoundShortAddress.Add((UInt32)DL103.GetReplyData(0x00));
                            }
                            else
                            {
                                this.FoundShortAddress.Add(0xFF);
                            }
                            // After Withdraw the device stops answering Compare, so the search can
                            // resume above its address.
                            dlcl.directCommand(0xC1, (byte)DALIOpCodes.DALI103_0xC1_WITHDRAW, 0, true);
                            latestAddress++;
                            // As in the gear search, one device beyond the list is recorded and
                            // withdrawn before the loop stops.
                            if ((newAddrList.Count > 0) && (latestAddress > newAddrList.Count)) break;
                            stfm.setMessage(suplTexts["msgA02"].
                                Replace("%1%", ((char)('A' + chnl)).ToString()).
                                Replace("%2%", latestAddress.ToString()));

                            if ((stopOnAssigned) &&
                                (latestAddress >= newAddrList.Count)) break;

                            // Match ok!
                            if (WDrawList.Count == 0) break;
                            // Resumes the parent range from one past the matched address.
                            SrchAddr = WDrawList[WDrawList.Count - 1];
                            SrchAddr.RanBtmAddr = RanAddrX + 1;
                            RanAddrX = SrchAddr.RanTopAddr;
                            RanAddrB = SrchAddr.RanBtmAddr;
                            WDrawList.RemoveAt(WDrawList.Count - 1);
                        }
                    }
                    else
                    {
                        SrchAddr = new SearchAddr();
                        SrchAddr.RanTopAddr = RanAddrX;
                        SrchAddr.RanBtmAddr = RanAddrB;
                        WDrawList.Add(SrchAddr);
                        // The current range is pushed, and the lower half is searched next.
                        RanAddrX = (RanAddrX + RanAddrB) / 2;
                    }
                }
                else
                {
                    //We have to quit the loop!!
                    if (WDrawList.Count == 0) break;
                    // An empty range moves the search to the upper half of the parent; an empty
                    // stack means the whole space is done.
                    SrchAddr = WDrawList[WDrawList.Count - 1];
                    SrchAddr.RanBtmAddr = RanAddrX + 1;
                    RanAddrX = SrchAddr.RanTopAddr;
                    RanAddrB = SrchAddr.RanBtmAddr;
                    WDrawList.RemoveAt(WDrawList.Count - 1);
                }
            } // while
            //We have to quit
            dlcl.directCommand(0xC1, (byte)DALIOpCodes.DALI103_0xC1_TERMINATE, 0, true);
            // Count of input devices handled in this run.
            return latestAddress;
        }


        /// <summary>
        /// the core function to process dali address 
        /// </summary>
        /// <param name="stfm"></param>
        public void startAutoSearching(ProcessStatusControl stfm)
        {
            // This 0–63 list is cleared and rebuilt for each channel below, so only its object is
            // reused.
            List<int> addrList = new List<int>();
            for (int cAddr = 0; cAddr < 64; cAddr++)
            {
                addrList.Add(cAddr);
            } // available address list


            // The combined lists are only cleared here, so they hold the results of one full run
            // across all configured channels.
            AllFoundShortAddress.Clear();
            AllFoundLongAddress.Clear();

            // GearChannels, TargetGears, NoOfGears and StartAddrGears are read as parallel lists
            // by the same index. Each must have at least as many entries as GearChannels.
            if (this.GearDoAddress)
            {
                //DALI-102
                for (int di = 0; di < this.GearChannels.Count; di++)
                {
                    int t = this.TargetGears[di];
                    int nog = this.NoOfGears[di];
                    DALIAddress daddr = null;
                    // TargetGears value -2 selects all devices and 0–63 selects one device. Any
                    // other value, such as -1 or 64, selects the unaddressed form.
                    if (t == -2)
                    {
                        daddr = DALIAddress.fromAllShortAddress();
                    }
                    else if ((t >= 0) && (t < 64)) 
                    {
                        daddr = DALIAddress.fromIndividualShortAddress(t);
                    }
                    else
                    {
                        daddr = DALIAddress.fromUnaddressedShortAddress();
                    }
                    addrList.Clear();
                    t = this.StartAddrGears[di];
                    // A negative start address is clamped to 0.
                    if (t < 0) t = 0;
                    // A count of 1–64 limits the list to that many addresses, stopping at 63. For
                    // example, start 10 and count 5 gives 10–14, while start 60 and count 10 gives
                    // only 60–63.
                    if ((nog > 0) && (nog <= 64))
                    {
                        int ncnt = 0;
                        for (int cAddr = t; cAddr < 64; cAddr++)
                        {
                            addrList.Add(cAddr);
                            ncnt++;
                            if (ncnt >= nog) break;
                        }
                    }
                    else
                    {
                        // Any other count, 0 or negative or above 64, offers every address from
                        // the start address up to 63.
                        for (int cAddr = t; cAddr < 64; cAddr++)
                        {
                            addrList.Add(cAddr);
                        }
                    }
                    stfm.setMessage(suplTexts["msgA03"].Replace("%1%", ((char)('A' + this.GearChannels[di])).ToString()));
                    // Random addresses are regenerated (doRandom true), and the search does not
                    // stop at the end of the address list.
                    int cnt = this.AutoAddressDALIGears(stfm, this.GearChannels[di], daddr, addrList, true, false);
                    // Cancel stops the channel loop, but the attribute and memory phases below
                    // still run their own cancel checks.
                    if (stfm.isCancel()) break;

                    // One retry happens only when the count found differs from the expected count,
                    // the count is 1–64 and the target was all devices. It reuses the same address
                    // list.
                    if ((this.GearRetryOnce) && (cnt != nog))
                    {
                        if ((nog > 0) && (nog <= 64))
                        {
                            if (daddr.Type == DALIAddress.ADDRESS_TYPE.ALL)
                            {
                                stfm.appendStatusReport(suplTexts["msgA04"]);
                                // The second run clears the found lists, so only its results are
                                // merged below.
                                cnt = this.AutoAddressDALIGears(stfm, this.GearChannels[di], DALIAddress.fromAllShortAddress(), addrList, true, false);
                            }
                        }
                    }
                    // Each entry is keyed by the index into GearChannels (not the channel number)
                    // in the top byte, plus the address. For example, index 1 and short address 5
                    // gives 0x01000005.
                    for (int i = 0; i < this.FoundShortAddress.Count; i++)
                    {
                        UInt32 addr = (UInt32)(di) << 24;
                        addr += FoundShortAddress[i];
                        this.AllFoundShortAddress.Add(addr);
                    }
                    // Long addresses fit in 24 bits, so they never spill into the index byte.
                    for (int i = 0; i < this.FoundLongAddress.Count; i++)
                    {
                        UInt32 addr = (UInt32)(di) << 24;
                        addr += FoundLongAddress[i];
                        this.AllFoundLongAddress.Add(addr);
                    }
                    stfm.appendStatusReport(suplTexts["msgA05"].
                        Replace("%1%", ((char)('A' + this.GearChannels[di])).ToString()).
                        Replace("%2%", cnt.ToString()));
                }
            }
            if (this.InputDoAddress)
            {
                //DALI 103
                for (int di = 0; di < this.InputChannels.Count; di++)
                {
                    // Input targets use the same mapping: -2 selects all, 0–63 selects one, and
                    // anything else selects unaddressed.
                    int t = this.TargetInputs[di];
                    int nog = this.NoOfInputs[di];
                    DALIAddress daddr = null;
                    if (t == -2)
                    {
                        daddr = DALIAddress.fromAllShortAddress();
                    }
                    else if ((t >= 0) && (t < 64)) 
                    {
                        daddr = DALIAddress.fromIndividualShortAddress(t);
                    }
                    else
                    {
                        daddr = DALIAddress.fromUnaddressedShortAddress();
                    }
                    // The input address list is built exactly as for gear, from StartAddrInputs
                    // and NoOfInputs.
                    addrList.Clear();
                    t = this.StartAddrInputs[di];
                    if (t < 0) t = 0;
                    if ((nog > 0) && (nog <= 64))
                    {
                        int ncnt = 0;
                        for (int cAddr = t; cAddr < 64; cAddr++)
                        {
                            addrList.Add(cAddr);
                            ncnt++;
                            if (ncnt >= nog) break;
                        }
                    }
                    else
                    {
                        for (int cAddr = t; cAddr < 64; cAddr++)
                        {
                            addrList.Add(cAddr);
                        }
                    }
                    // Unlike the gear loop, this progress line is appended to the status report
                    // rather than set as the message.
                    stfm.appendStatusReport(suplTexts["msgA06"].Replace("%1%", ((char)('A' + this.InputChannels[di])).ToString()));
                    int cnt = this.AutoAddressDALIInputs(stfm, this.InputChannels[di], daddr, addrList, true, false);
                    if (stfm.isCancel()) break;
                    // Retries under the same conditions as gear, using InputRetryOnce.
                    if ((this.InputRetryOnce) && (cnt != nog))
                    {
                        if ((nog > 0) && (nog <= 64))
                        {
                            if (daddr.Type == DALIAddress.ADDRESS_TYPE.ALL)
                            {
                                stfm.appendStatusReport(suplTexts["msgA07"]);
                                cnt = this.AutoAddressDALIInputs(stfm, this.InputChannels[di], DALIAddress.fromAllShortAddress(), addrList, true, false);
                            }
                        }
                    }
                    for (int i = 0; i < this.FoundShortAddress.Count; i++)
                    {
                        // Input entries add 128 to the index, which sets the top bit; for example,
                        // index 0 and address 3 gives 0x80000003. That keeps them apart from the
                        // gear entries in the same lists.
                        UInt32 addr = (UInt32)(di + 128) << 24;
                        addr += FoundShortAddress[i];
                        this.AllFoundShortAddress.Add(addr);
                    }
                    for (int i = 0; i < this.FoundLongAddress.Count; i++)
                    {
                        UInt32 addr = (UInt32)(di + 128) << 24;
                        addr += FoundLongAddress[i];
                        this.AllFoundLongAddress.Add(addr);
                    }
                    stfm.appendStatusReport(suplTexts["msgA08"].
                        Replace("%1%", ((char)('A' + this.InputChannels[di])).ToString()).
                        Replace("%2%", cnt.ToString()));
                }
            }


            // Attribute reads walk every entry in the channel's cached gear array, not only the
            // devices found in this run.
            if (this.GearReadAttributes)
            {
                for (int i = 0; i < this.GearChannels.Count; i++)
                {
                    if (stfm.isCancel()) break;
                    DALIChannelControl ch = Gateway.Channels[this.GearChannels[i]];
                    for (int j = 0; j < ch.Cache.Gears.Length; j++)
                    {
                        if (stfm.isCancel()) break;
                        stfm.appendStatusReport(suplTexts["msgA09"].
                            Replace("%1%", (((char)('A' + this.GearChannels[i])).ToString() +
                            ch.Cache.Gears[j].ShortAddress.Address.ToString()).ToString()));
                        // The cancel object is passed by reference, so the loader can see a cancel
                        // made while it runs.
                        Gateway.DALIQuicks.loadDALI102AllAttributes(ch, ch.Cache.Gears[j], ref stfm.getCancelObject());
                    }
                }
            }
            if (this.GearReadMemory)
            {
                for (int i = 0; i < this.GearChannels.Count; i++)
                {
                    if (stfm.isCancel()) break;
                    DALIChannelControl ch = Gateway.Channels[this.GearChannels[i]];
                    for (int j = 0; j < ch.Cache.Gears.Length; j++)
                    {
                        if (stfm.isCancel()) break;
                        // Memory banks are only read for cached gear not flagged NoReply.
                        if (ch.Cache.Gears[j].Status.NoReply == false)
                        {
                            stfm.appendStatusReport(suplTexts["msgA10"].
                                Replace("%1%", (((char)('A' + this.GearChannels[i])).ToString() +
                                ch.Cache.Gears[j].ShortAddress.Address.ToString()).ToString()));
                            // The flag is inverted: GearReadKnown true passes false, matching the
                            // field's rule that false means trying all banks.
                            DALIQuickAccess.loadAllDALI102Banks(ch, ch.Cache.Gears[j], !this.GearReadKnown, 
                                stfm, ref stfm.getCancelObject(), suplTexts["msgA14"]);
                        }
                    }
                }
            }

            if (this.InputReadAttributes)
            {
                for (int i = 0; i < this.InputChannels.Count; i++)
                {
                    if (stfm.isCancel()) break;
                    DALIChannelControl ch = Gateway.Channels[this.InputChannels[i]];
                    // Input attributes are read for every cached input entry, with msgA15 as the
                    // per-instance progress template.
                    for (int j = 0; j < ch.Cache.Inputs.Length; j++)
                    {
                        if (stfm.isCancel()) break;
                        stfm.appendStatusReport(suplTexts["msgA11"].
                            Replace("%1%", (((char)('A' + this.InputChannels[i])).ToString() +
                            ch.Cache.Inputs[j].ShortAddress.Address.ToString()).ToString()));
                        Gateway.DALIQuicks.loadDALI103AllAttributes(ch, ch.Cache.Inputs[j], ref stfm.getCancelObject(),
                            suplTexts["msgA15"]);
                    }
                }
            }
            if (this.InputReadMemory)
            {
                for (int i = 0; i < this.InputChannels.Count; i++)
                {
                    if (stfm.isCancel()) break;
                    DALIChannelControl ch = Gateway.Channels[this.InputChannels[i]];
                    for (int j = 0; j < ch.Cache.Inputs.Length; j++)
                    {
                        if (stfm.isCancel()) break;
                        // Memory banks are skipped for input devices flagged NoReply; there is no
                        // known-banks option for inputs.
                        if (ch.Cache.Inputs[j].Status.NoReply == false)
                        {
                            stfm.appendStatusReport(suplTexts["msgA12"].
                                Replace("%1%", (((char)('A' + this.InputChannels[i])).ToString() +
                                ch.Cache.Inputs[j].ShortAddress.Address.ToString()).ToString()));
                            DALIQuickAccess.loadAllDALI103Banks(ch, ch.Cache.Inputs[j], stfm, ref stfm.getCancelObject(),
                                suplTexts["msgA16"]);
                        }
                    }
                }
            }

            // The closing lines and the finished message are appended even when the run was
            // cancelled.
            stfm.appendStatusReport("");
            stfm.appendStatusReport("");
            stfm.appendStatusReport(suplTexts["msgA13"]);
        }

        /// <summary>
        /// process one device addressing 
        /// </summary>
        /// <param name="stfm"></param>
        /// <param name="channel"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        public int startOneDeviceAddress(ProcessStatusControl stfm, int channel, DALIAddress from, DALIAddress to)
        {
            // The only address on offer is the target address; the source address selects which
            // devices take part.
            List<int> addrList = new List<int>();
            addrList.Add(to.Address);
            // With stopOnAssigned set and one address in the list, the search ends after the first
            // device is programmed. It returns 1, or 0 if none answered.
            return this.AutoAddressDALIGears(stfm, channel, from, addrList, true, true);
        }

        /// <summary>
        /// process one input device addressing 
        /// </summary>
        /// <param name="stfm"></param>
        /// <param name="channel"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        public int startOneInputDeviceAddress(ProcessStatusControl stfm, int channel, DALIAddress from, DALIAddress to)
        {
            List<int> addrList = new List<int>();
            addrList.Add(to.Address);
            // Same single-device flow for input devices, with the target address passed unshifted
            // to the input search.
            return this.AutoAddressDALIInputs(stfm, channel, from, addrList, true, true);
        }
    }
}
