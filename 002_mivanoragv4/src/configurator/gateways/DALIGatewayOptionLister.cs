/*
 * Builds and refreshes a WinForms tree describing one gateway: a gateway node, luminaire and input
 * list nodes (one set, or a parent per kind with one child per channel when there are several
 * channels), then addressing, user control, smart engine and configuration entries chosen by the
 * access layer's type. Every node's Tag holds an instance of this class recording a type code, the
 * gateway, the access control and the related object, so a selection handler can tell what a node
 * stands for. AddDALIGatwayUserOptions builds the skeleton and then calls
 * updateDALIGatwayOptions_AfterDALIChannel to fill device nodes from each channel's cache. The
 * name and status methods later find a device's node by comparing Tag objects and rewrite its text
 * or back colour. Display strings are static and are copied into node text when nodes are built,
 * so changeLanguageText must run before building for the translation to show.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;


using mivanor.agv4.configurator.util;

using mivanor.agv4.dali;
using mivanor.agv4.dali.objs;
using mivanor.agv4.dali.api;

using mivanor.agv4.implement.serial;
using mivanor.agv4.implement.ble;
using mivanor.agv4.implement.v3old;
using mivanor.agv4.implement.zenrivan;
using mivanor.agv4.implement.smpip;

namespace mivanor.agv4.configurator.gateways
{
    /// <summary>
    /// Tag payload for tree nodes, plus static helpers that create and refresh those nodes;
    /// instances come only from the private constructors below.
    /// </summary>
    public class DALIGatewayOptionLister
    {
        /// <summary>
        /// Type codes stored in TreeNodeType; 5 is not assigned here, and the device, instance and
        /// configuration codes are set by the helpers in this class.
        /// </summary>
        public static readonly int TYPE_GATEWAY = 1;
        public static readonly int TYPE_DALI_CHANNEL = 2;
        public static readonly int TYPE_DALI_GEAR_LIST = 3;
        public static readonly int TYPE_DALI_INPUT_LIST = 4;
        public static readonly int TYPE_SMART_ENGINE = 6;
        public static readonly int TYPE_CONFIGURATION = 7;
        public static readonly int TYPE_DALI_GEAR_IND = 8;
        public static readonly int TYPE_DALI_INPUT_IND = 9;
        public static readonly int TYPE_DALI_INSTANCE_IND = 10;
        public static readonly int TYPE_CONFIGURATIONV3 = 11;
        public static readonly int TYPE_CONFIGURATIONMWDLC02 = 12;
        public static readonly int TYPE_SMART_ENGINE_V3 = 13;
        public static readonly int TYPE_CONFIGURATION_SIMPIP = 14;


        /// <summary>
        /// Codes in the 6000 range tag the smart engine children, and SUB1_ADDRESS and SUB1_QUICK
        /// also tag the top-level addressing and user control nodes.
        /// </summary>
        public static readonly int TYPE_SMART_ENGINE_SUB1_STORAGE = 6001;
        public static readonly int TYPE_SMART_ENGINE_SUB1_VIEW = 6002;
        public static readonly int TYPE_SMART_ENGINE_SUB1_ADVANCE = 6003;
        public static readonly int TYPE_SMART_ENGINE_SUB1_QUICK = 6004;
        public static readonly int TYPE_SMART_ENGINE_SUB1_TEST = 6005;
        public static readonly int TYPE_SMART_ENGINE_SUB1_ADDRESS = 6006;
        public static readonly int TYPE_SMART_ENGINE_SUB1_V3MONITOR = 6007;
        public static readonly int TYPE_SMART_ENGINE_SUB1_V3SMARTSCENE = 6008;



        /// <summary>
        /// TreeNodeType stays 0 only if a constructor never set it. daliObject is a channel, gear,
        /// input or input instance depending on the type code, and is null for the gateway node and
        /// for the multi-channel list parents.
        /// </summary>
        public int TreeNodeType = 0;
        public MivanorGateway gateway = null;
        public Object daliObject = null;
        public Control accessControl = null;





        /// <summary>
        /// English defaults; changeLanguageText passes each current value as the fallback when no
        /// translation exists.
        /// </summary>
        public static string DisStr_Luminaire = "Luminaire";
        public static string DisStr_InputDevice = "Input";
        public static string DisStr_GWY_SERIAL = "Gateway USB";
        public static string DisStr_GWY_BLE = "Gateway BLE";
        public static string DisStr_GWY_IP_SIMP = "Gateway IP - V4-One";
        public static string DisStr_GWY_IP_Adv = "Gateway IP - Advance";
        public static string DisStr_GWY_IP_MW = "Gateway IP - ZenriVan";


        public static string DisStr_CtrlChannel = "Channel";
        public static string DisStr_CtrlLuminaire = "Luminaires/Drivers";
        public static string DisStr_CtrlInputs = "Inputs/Controllers";
        public static string DisStr_CtrlDALIAddr = "DALI Addressing/Identify";
        public static string DisStr_CtrlUserInput = "User Control/Interface";
        public static string DisStr_CtrlSmartEngine = "Smart Engine";
        public static string DisStr_CtrlStorage = "Storage";
        public static string DisStr_CtrlCustomScript = "Custom Script Setup";
        public static string DisStr_CtrlActThread = "Active Thread Status";
        public static string DisStr_CtrlManualScript = "Manual Test";
        public static string DisStr_CtrlV3SmartScenes = "Smart Scenes";
        public static string DisStr_CtrlV3SmartMonitor = "Smart Monitor";
        public static string DisStr_CtrlConfiguration = "Configuration";
        public static string DisStr_CtrlUnknown = "Unknown";
        /// <summary>
        /// Status prefixes end in a space because getDALIGatwayOptionText puts them directly in
        /// front of the device name or kind text.
        /// </summary>
        public static string DisStr_CtrlSTTOff = "(Offline) ";
        public static string DisStr_CtrlSTTInactive = "(Inactive) ";
        public static string DisStr_CtrlSTTActive = "(Online) ";
        public static string DisStr_CtrlSTTNAT = "(NAT) ";
        public static string DisStr_CtrlSTTCloud = "(Cloud) ";




        /// <summary>
        /// Replaces every display string with the entry under section "MAIN" and keys GWOpt01 to
        /// GWOpt26, keeping the current value when no entry is found. Keys are not in declaration
        /// order past GWOpt18 (GWOpt23 is smart scenes, GWOpt25 and 26 are the inactive and online
        /// prefixes), so a new string needs its own unused key.
        /// </summary>
        public static void changeLanguageText()
        {
            DisStr_Luminaire = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt01", DisStr_Luminaire);
            DisStr_InputDevice = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt02", DisStr_InputDevice);
            DisStr_GWY_SERIAL = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt03", DisStr_GWY_SERIAL);
            DisStr_GWY_BLE = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt04", DisStr_GWY_BLE);
            DisStr_GWY_IP_SIMP = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt05", DisStr_GWY_IP_SIMP);
            DisStr_GWY_IP_Adv = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt06", DisStr_GWY_IP_Adv);
            DisStr_GWY_IP_MW = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt07", DisStr_GWY_IP_MW);

            DisStr_CtrlChannel = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt08", DisStr_CtrlChannel);
            DisStr_CtrlLuminaire = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt09", DisStr_CtrlLuminaire);
            DisStr_CtrlInputs = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt10", DisStr_CtrlInputs);
            DisStr_CtrlDALIAddr = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt11", DisStr_CtrlDALIAddr);
            DisStr_CtrlUserInput = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt12", DisStr_CtrlUserInput);
            DisStr_CtrlSmartEngine = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt13", DisStr_CtrlSmartEngine);
            DisStr_CtrlStorage = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt14", DisStr_CtrlStorage);
            DisStr_CtrlCustomScript = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt15", DisStr_CtrlCustomScript);
            DisStr_CtrlActThread = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt16", DisStr_CtrlActThread);
            DisStr_CtrlManualScript = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt17", DisStr_CtrlManualScript);
            DisStr_CtrlConfiguration = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt18", DisStr_CtrlConfiguration);
            DisStr_CtrlUnknown = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt19", DisStr_CtrlUnknown);
            DisStr_CtrlSTTOff = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt20", DisStr_CtrlSTTOff);
            DisStr_CtrlSTTNAT = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt21", DisStr_CtrlSTTNAT);
            DisStr_CtrlSTTCloud = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt22", DisStr_CtrlSTTCloud);
            DisStr_CtrlV3SmartScenes = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt23", DisStr_CtrlV3SmartScenes);
            DisStr_CtrlV3SmartMonitor = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt24", DisStr_CtrlV3SmartMonitor);
            DisStr_CtrlSTTInactive = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt25", DisStr_CtrlSTTInactive);
            DisStr_CtrlSTTActive = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt26", DisStr_CtrlSTTActive);
        }


        /// <summary>
        /// Used for the gateway node and the multi-channel list parents, which carry no DALI
        /// object.
        /// </summary>
        private DALIGatewayOptionLister(MivanorGateway aggt, Control acc, int tp)
        {
            gateway = aggt;
            accessControl = acc;
            TreeNodeType = tp;
        }

        /// <summary>
        /// Used for every node bound to a channel, gear, input or instance object.
        /// </summary>
        private DALIGatewayOptionLister(MivanorGateway aggt, Control acc, int tp, Object obj)
        {
            gateway = aggt;
            accessControl = acc;
            TreeNodeType = tp;
            daliObject = obj;
        }


        /// <summary>
        /// Renames the luminaire node bound to dalidev. dlcnl must be the gateway node's children,
        /// where index 0 is the luminaire list (or its per-channel parent) as
        /// AddDALIGatwayUserOptions lays them out.
        /// </summary>
        public static void updateSerialUSBGatwayOptions_NameOnly(MivanorGateway aggt, TreeNodeCollection dlcnl, DALI102Gear dalidev)
        {
            // Fewer than two children means the gear and input list nodes have not been built yet,
            // so there is nothing to rename.
            if (dlcnl.Count < 2) 
                return;

            TreeNode dlipts = dlcnl[0];
            int channel = 0;
            // A device without an owner channel is looked up under channel 0; the channel ID
            // doubles as the child index under the luminaire parent.
            if (dalidev.OwnerChannel != null) channel = dalidev.OwnerChannel.ChannelID;
            if (aggt.Channels.Length > 1)
            {
                // Guards against a channel ID that has no child node, for example a tree built
                // before the channel list grew.
                if (dlipts.Nodes.Count <= channel) return;
                dlipts = dlipts.Nodes[channel];
            }

            // Matches by object reference, so the node follows the device whatever slot it
            // occupies. Text is "Luminaire #5 - name" for short address 5, or "Luminaire #? -
            // name" when unaddressed.
            foreach (TreeNode tn in dlipts.Nodes) 
                if ((tn.Tag as DALIGatewayOptionLister).daliObject == dalidev)
                    if (dalidev.ShortAddress.Type == DALIAddress.ADDRESS_TYPE.UNADDRESSED)
                        tn.Text = DisStr_Luminaire + " #? - " + dalidev.DisplayName;
                    else
                        tn.Text = DisStr_Luminaire + " #" + dalidev.ShortAddress.Address.ToString() + " - " + dalidev.DisplayName;
        }


        /// <summary>
        /// Recolours the luminaire node bound to dalidev: light gray for no reply, light pink for a
        /// corrupted reply, otherwise the list node's own colour.
        /// </summary>
        public static void updateSerialUSBGatwayOptions_StatusColor(MivanorGateway aggt, TreeNodeCollection dlcnl, DALI102Gear dalidev)
        {
            if (dlcnl.Count < 2)
                return;

            TreeNode dlipts = dlcnl[0];
            int channel = 0;
            if (dalidev.OwnerChannel != null) channel = dalidev.OwnerChannel.ChannelID;
            if (aggt.Channels.Length > 1)
            {
                if (dlipts.Nodes.Count <= channel) return;
                dlipts = dlipts.Nodes[channel];
            }

            // Tries the short address as a node index first. That hits when every address has its
            // own slot and no unaddressed node comes first (full listing without unaddressed);
            // otherwise the Tag check fails and the scan below runs.
            if (dalidev.ShortAddress.Address >= 0 && dalidev.ShortAddress.Address < dlipts.Nodes.Count)
            {
                TreeNode tn = dlipts.Nodes[dalidev.ShortAddress.Address];
                if ((tn.Tag as DALIGatewayOptionLister).daliObject == dalidev)
                {
                    if (dalidev.Status.NoReply)
                        tn.BackColor = System.Drawing.Color.LightGray;
                    else if (dalidev.Status.ReplyCorrupted)
                        tn.BackColor = System.Drawing.Color.LightPink;
                    else
                        tn.BackColor = dlipts.BackColor;
                    // Stops once the node found by index is coloured, so the scan is skipped.
                    return;
                }
            }

            // Fallback scan for packed lists or shifted slots; only the first node bound to the
            // device is recoloured.
            foreach (TreeNode tn in dlipts.Nodes)
                if ((tn.Tag as DALIGatewayOptionLister).daliObject == dalidev)
                {
                    if (dalidev.Status.NoReply)
                        tn.BackColor = System.Drawing.Color.LightGray;
                    else if (dalidev.Status.ReplyCorrupted)
                        tn.BackColor = System.Drawing.Color.LightPink;
                    else
                        tn.BackColor = dlipts.BackColor;
                    return;
                }
        }


        /// <summary>
        /// Input counterpart of the gear recolouring: uses dlcnl[1], the input list, and after
        /// colouring the node also refreshes its instance child nodes.
        /// </summary>
        public static void updateSerialUSBGatwayOptions_StatusColor(MivanorGateway aggt, Control accControl, TreeNodeCollection dlcnl, DALI103Inputs dalidev)
        {
            if (dlcnl.Count < 2)
                return;

            // Index 1 is the input list (single channel) or the per-channel input parent (several
            // channels).
            TreeNode dlipts = dlcnl[1];
            int channel = 0;
            if (dalidev.OwnerChannel != null) channel = dalidev.OwnerChannel.ChannelID;
            if (aggt.Channels.Length > 1)
            {
                if (dlipts.Nodes.Count <= channel) return;
                dlipts = dlipts.Nodes[channel];
            }

            if (dalidev.ShortAddress.Address >= 0 && dalidev.ShortAddress.Address < dlipts.Nodes.Count)
            {
                TreeNode tn = dlipts.Nodes[dalidev.ShortAddress.Address];
                if ((tn.Tag as DALIGatewayOptionLister).daliObject == dalidev)
                {
                    if (dalidev.Status.NoReply)
                        tn.BackColor = System.Drawing.Color.LightGray;
                    else if (dalidev.Status.ReplyCorrupted)
                        tn.BackColor = System.Drawing.Color.LightPink;
                    else
                        tn.BackColor = dlipts.BackColor;
                    // The device's instances may have changed along with its status, so their
                    // child nodes are rebuilt under the same node.
                    updateIntanceNodes(aggt, accControl, tn, dalidev);
                    return;
                }
            }

            //Not find the address
            foreach (TreeNode tn in dlipts.Nodes)
                if ((tn.Tag as DALIGatewayOptionLister).daliObject == dalidev)
                {
                    if (dalidev.Status.NoReply)
                        tn.BackColor = System.Drawing.Color.LightGray;
                    else if (dalidev.Status.ReplyCorrupted)
                        tn.BackColor = System.Drawing.Color.LightPink;
                    else
                        tn.BackColor = dlipts.BackColor;
                    updateIntanceNodes(aggt, accControl, tn, dalidev);
                    return;
                }

        }

        /// <summary>
        /// Input counterpart of the gear rename, reading list index 1 and writing "Input #n - name"
        /// or "Input #? - name".
        /// </summary>
        public static void updateSerialUSBGatwayOptions_NameOnly(MivanorGateway aggt, TreeNodeCollection dlcnl, DALI103Inputs dalidev)
        {
            if (dlcnl.Count < 2)
                return;

            TreeNode dlipts = dlcnl[1];
            int channel = 0;
            if (dalidev.OwnerChannel != null) channel = dalidev.OwnerChannel.ChannelID;
            if (aggt.Channels.Length > 1)
            {
                if (dlipts.Nodes.Count <= channel) return;
                dlipts = dlipts.Nodes[channel];
            }

            foreach (TreeNode tn in dlipts.Nodes)
                if ((tn.Tag as DALIGatewayOptionLister).daliObject == dalidev)
                    if (dalidev.ShortAddress.Type == DALIAddress.ADDRESS_TYPE.UNADDRESSED)
                        tn.Text = DisStr_InputDevice + " #? - " + dalidev.DisplayName;
                    else
                        tn.Text = DisStr_InputDevice + " #" + dalidev.ShortAddress.Address.ToString() + " - " + dalidev.DisplayName;
        }

        /// <summary>
        /// Fills slot ndIndex of a list node with gear indev, reusing the existing node or
        /// appending one. Appending adds a single node at the end, so callers fill slots in rising
        /// order: with 3 nodes, ndIndex 3 creates the fourth.
        /// </summary>
        public static void updateGearNodes(MivanorGateway aggt, Control accControl, TreeNode dlipts, DALI102Gear indev, int ndIndex)
        {
            TreeNode indnd = null;
            if (ndIndex >= dlipts.Nodes.Count)
                indnd = dlipts.Nodes.Add(DisStr_Luminaire + " #");
            else
                indnd = dlipts.Nodes[ndIndex];

            // Unaddressed gear shows "#?" because its short address carries no usable number.
            if (indev.ShortAddress.Type == DALIAddress.ADDRESS_TYPE.UNADDRESSED)
                indnd.Text = DisStr_Luminaire + " #? - " + indev.DisplayName;
            else
                indnd.Text = DisStr_Luminaire + " #" + indev.ShortAddress.Address.ToString() + " - " + indev.DisplayName;
            // A new Tag is set each call, so a reused node is rebound to whatever device now owns
            // this slot.
            indnd.Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_DALI_GEAR_IND, indev);
            indnd.BackColor = dlipts.BackColor;

            // Same colour rule as the status update methods, so a fresh fill and a later status
            // refresh agree.
            if (indev.Status.NoReply)
                indnd.BackColor = System.Drawing.Color.LightGray;
            else if (indev.Status.ReplyCorrupted)
                indnd.BackColor = System.Drawing.Color.LightPink;
            else
                indnd.BackColor = dlipts.BackColor;
        }


        /// <summary>
        /// Input counterpart of updateGearNodes; it also rebuilds the node's instance children.
        /// </summary>
        public static void updateInputNodes(MivanorGateway aggt, Control accControl, TreeNode dlipts, DALI103Inputs indev, int ndIndex)
        {
            TreeNode indnd = null;
            if (ndIndex >= dlipts.Nodes.Count)
                indnd = dlipts.Nodes.Add(DisStr_InputDevice + " #");
            else
                indnd = dlipts.Nodes[ndIndex];

            if (indev.ShortAddress.Type == DALIAddress.ADDRESS_TYPE.UNADDRESSED)
                indnd.Text = DisStr_InputDevice + " #? - " + indev.DisplayName;
            else
                indnd.Text = DisStr_InputDevice + " #" + indev.ShortAddress.Address.ToString() + " - " + indev.DisplayName;
            indnd.Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_DALI_INPUT_IND, indev);
            indnd.BackColor = dlipts.BackColor;

            if (indev.Status.NoReply)
                indnd.BackColor = System.Drawing.Color.LightGray;
            else if (indev.Status.ReplyCorrupted)
                indnd.BackColor = System.Drawing.Color.LightPink;
            else
                indnd.BackColor = dlipts.BackColor;

            // Instance children are refreshed on every fill so a slot reused by another input
            // shows that input's instances.
            updateIntanceNodes(aggt, accControl, indnd, indev);
        }


        /// <summary>
        /// Makes deviceNode's children mirror indev.Instances one to one: node i is reused or
        /// appended for instance i, retitled and retagged, and surplus nodes are dropped.
        /// </summary>
        public static void updateIntanceNodes(MivanorGateway aggt, Control accControl, TreeNode deviceNode, DALI103Inputs indev)
        {
            for (int i = 0; i < indev.Instances.Count; i++)
            {
                TreeNode indnd = null;
                if (i < deviceNode.Nodes.Count)
                    indnd = deviceNode.Nodes[i];
                else indnd = deviceNode.Nodes.Add("");

                // General sensors show quantity and short unit, e.g. "#0 - quantity (unit) -
                // name"; other types show the type's display name from DALITypeTexts.
                if (indev.Instances[i].Type == (ushort)DALI103InputInstance.InstanceType.GeneralSensor)
                    indnd.Text = "#" + i.ToString() + " - " + indev.Instances[i].getGeneralQuantityName() + " (" + indev.Instances[i].getGeneralMeasurementUnitInShort() + ") - " + indev.Instances[i].DisplayName;
                else indnd.Text = "#" + i.ToString() + " - " + DALITypeTexts.getInstanceTypeDisplayName(indev.Instances[i].Type) + " - " + indev.Instances[i].DisplayName;

                indnd.Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_DALI_INSTANCE_IND, indev.Instances[i]);
            }

            // Removes from the end so indices of kept nodes don't shift; with 2 instances and 4
            // old nodes, nodes 3 and 2 go.
            while (deviceNode.Nodes.Count > indev.Instances.Count)
                deviceNode.Nodes.RemoveAt(deviceNode.Nodes.Count - 1);
        }



        /// <summary>
        /// Fills the luminaire and input lists of every channel from the channel caches; dlcnl is
        /// the gateway node's children as built by AddDALIGatwayUserOptions.
        /// </summary>
        public static void updateDALIGatwayOptions_AfterDALIChannel(MivanorGateway aggt, TreeNodeCollection dlcnl, Control accControl)
        {
            if (dlcnl.Count < 2)
                return;

            for (int chi = 0; chi < aggt.Channels.Length; chi++)
            {
                TreeNode dlipts = null, dlioPts = null;
                // With several channels, index 0 and 1 are the luminaire and input parents, and
                // channel chi is their child chi.
                if (aggt.Channels.Length > 1)
                {
                    dlipts = dlcnl[0].Nodes[chi];
                    dlioPts = dlcnl[1].Nodes[chi];
                }
                else
                {
                    // With one channel chi is 0 and Length is 1, so this picks indices 0 and 1,
                    // the flat luminaire and input lists.
                    dlipts = dlcnl[chi];
                    dlioPts = dlcnl[chi + aggt.Channels.Length];
                }

                // Found-devices mode lists only cache entries that replied, packed into
                // consecutive slots; the other mode keeps one slot per address whether or not it
                // replied.
                if (CommonAttributes.DALI_ListFoundDevices)
                {
                    // Gear and input slots count separately because the two lists are filled
                    // independently.
                    int gearSlot = 0, inputSlot = 0;
                    // The unaddressed entry, if shown and replying, takes slot 0 ahead of the
                    // addressed devices.
                    if (CommonAttributes.DALI_ListIncludeUnaddress)
                    {
                        if (!aggt.Channels[chi].Cache.GearUnaddr.Status.NoReply)
                        {
                            updateGearNodes(aggt, accControl, dlipts, aggt.Channels[chi].Cache.GearUnaddr, gearSlot);
                            gearSlot++;
                        }
                        if (!aggt.Channels[chi].Cache.InputUnaddr.Status.NoReply)
                        {
                            updateInputNodes(aggt, accControl, dlioPts, aggt.Channels[chi].Cache.InputUnaddr, inputSlot);
                            inputSlot++;
                        }
                    }

                    // Short addresses run 0 to 63; each address is checked once for gear and once
                    // for an input.
                    for (int i = 0; i < 64; i++)
                    {
                        if (!aggt.Channels[chi].Cache.Gears[i].Status.NoReply)
                        {
                            updateGearNodes(aggt, accControl, dlipts, aggt.Channels[chi].Cache.Gears[i], gearSlot);
                            gearSlot++;
                        }
                        if (!aggt.Channels[chi].Cache.Inputs[i].Status.NoReply)
                        {
                            updateInputNodes(aggt, accControl, dlioPts, aggt.Channels[chi].Cache.Inputs[i], inputSlot);
                            inputSlot++;
                        }

                    }

                    // Trims nodes left over from an earlier, longer fill; if 3 gears replied now
                    // and 5 before, nodes 3 and 4 are removed.
                    while (dlipts.Nodes.Count > gearSlot)
                        dlipts.Nodes.RemoveAt(gearSlot);

                    while (dlioPts.Nodes.Count > inputSlot)
                        dlioPts.Nodes.RemoveAt(inputSlot);
                }
                else
                {
                    // Full listing: 64 address slots, plus one leading unaddressed slot when
                    // enabled, so the node index is address plus baseIndex.
                    int i = 0, baseIndex = 0;
                    if (CommonAttributes.DALI_ListIncludeUnaddress)
                    {
                        i = 65; baseIndex = 1;
                    }
                    else
                    {
                        i = 64; baseIndex = 0;
                    }

                    // Drops nodes beyond the fixed slot count, e.g. when the unaddressed option
                    // was switched off and 65 nodes shrink to 64.
                    while (dlipts.Nodes.Count > i)
                        dlipts.Nodes.RemoveAt(i);
                    while (dlioPts.Nodes.Count > i)
                        dlioPts.Nodes.RemoveAt(i);

                    if (CommonAttributes.DALI_ListIncludeUnaddress)
                    {
                        // Slot 0 holds the unaddressed entry here, and addressed devices start at
                        // index 1.
                        updateGearNodes(aggt, accControl, dlipts, aggt.Channels[chi].Cache.GearUnaddr, 0);
                        updateInputNodes(aggt, accControl, dlioPts, aggt.Channels[chi].Cache.InputUnaddr, 0);
                    }

                    // Every slot is refilled in order, so reused nodes are retitled and rebound to
                    // the cache entry at that address.
                    for (int j = 0; j < 64; j++)
                    {
                        updateGearNodes(aggt, accControl, dlipts, aggt.Channels[chi].Cache.Gears[j], j + baseIndex);
                        updateInputNodes(aggt, accControl, dlioPts, aggt.Channels[chi].Cache.Inputs[j], j + baseIndex);
                    }
                }

            }
        }


        /// <summary>
        /// Builds the gateway node's caption from a status prefix, the device name when known, and
        /// a kind text, e.g. "(Online) name - Gateway USB". Unmatched gateway types keep the
        /// "Unknown" kind.
        /// </summary>
        public static string getDALIGatwayOptionText(MivanorGateway aggt)
        {
            string reText = "";
            string gatewayType = aggt.getGatewayType();
            string kindText = DisStr_CtrlUnknown;
            // Offline wins over connected; a layer that is neither offline nor connected shows as
            // inactive.
            string statusText = aggt.AccessLayer.isOffline() ? DisStr_CtrlSTTOff : (aggt.AccessLayer.isConnected() ? DisStr_CtrlSTTActive : DisStr_CtrlSTTInactive);

            if (gatewayType == MivanorGateway.GATEWAY_TYPE_BLE)
            {
                kindText = DisStr_GWY_BLE;
                // Building the caption also starts the daemon notifier for connected BLE, serial
                // and simple IP gateways when it isn't running; ZenriVan and AGV3 gateways never
                // start it here.
                if (aggt.isConnected() && !aggt.isDaemonRunning()) aggt.startDaemonNotifier();
            }
            else if (gatewayType == MivanorGateway.GATEWAY_TYPE_ZENRIVAN)
                kindText = DisStr_GWY_IP_MW;
            else if (gatewayType == MivanorGateway.GATEWAY_TYPE_SERIAL)
            {
                kindText = DisStr_GWY_SERIAL;
                if (aggt.isConnected() && !aggt.isDaemonRunning()) aggt.startDaemonNotifier();
            }
            else if (gatewayType == MivanorGateway.GATEWAY_TYPE_SIMPLE_IP)
            {
                kindText = DisStr_GWY_IP_SIMP;
                if (aggt.isConnected() && !aggt.isDaemonRunning()) aggt.startDaemonNotifier();
            }
            else if(gatewayType == MivanorGateway.GATEWAY_TYPE_AGV3)
            {
                // For AGV3 gateways that are not offline and use the V3 access layer, status comes
                // from the V3 implementation instead, checked in order: dead connection, NAT mode,
                // cloud mode, then online.
                if (!aggt.AccessLayer.isOffline())
                    if (aggt.AccessLayer is MivanorV3AccessImp)
                    {
                        MivanorV3AccessImp v3Access = (MivanorV3AccessImp)aggt.AccessLayer;
                        if (!v3Access.agv3Imp.isConnectionAlive()) 
                            statusText = DisStr_CtrlSTTInactive;
                        else if (v3Access.agv3Imp.isNATMode())
                            statusText = DisStr_CtrlSTTNAT;
                        else if (v3Access.agv3Imp.isCloudMode())
                            statusText = DisStr_CtrlSTTCloud;
                        else statusText = DisStr_CtrlSTTActive;
                    }
                kindText = DisStr_GWY_IP_Adv;
            }

            // Both the device information and its name must exist before the name is shown;
            // otherwise only status and kind appear.
            if (aggt.Cache.DeviceInformation != null && aggt.Cache.DeviceInformation.DeviceName != null)
                reText = statusText + aggt.Cache.DeviceInformation.DeviceName + " - " + kindText;
            else
                reText = statusText + kindText;
            return reText;
        }


        /// <summary>
        /// Appends the gateway node to nodes and builds its children in a fixed order (luminaire
        /// list, input list, addressing, user control, then type-specific entries); the update
        /// methods depend on the first two being at indices 0 and 1.
        /// </summary>
        public static void AddDALIGatwayUserOptions(MivanorGateway aggt, TreeNodeCollection nodes, Control accControl)
        {
            TreeNode gatewayNode;

            gatewayNode = nodes.Add(getDALIGatwayOptionText(aggt));
            gatewayNode.Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_GATEWAY);

            // With a single channel the gear and input lists are direct children and carry the
            // channel as their object.
            if (aggt.Channels.Length <= 1)
            {
                for (int i = 0; i < aggt.Channels.Length; i++)
                {
                    string cts = DisStr_CtrlLuminaire;
                    if (aggt.Channels.Length > 1) cts = DisStr_CtrlChannel + " " + ((char)((byte)('A' + i))).ToString() + ": " + cts;
                    gatewayNode.Nodes.Add(cts).Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_DALI_GEAR_LIST, aggt.Channels[i]);
                }
                for (int i = 0; i < aggt.Channels.Length; i++)
                {
                    string cts = DisStr_CtrlInputs;
                    if (aggt.Channels.Length > 1) cts = DisStr_CtrlChannel + " " + ((char)((byte)('A' + i))).ToString() + ": " + cts;
                    gatewayNode.Nodes.Add(cts).Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_DALI_INPUT_LIST, aggt.Channels[i]);
                }
            }
            else
            {
                // With several channels each list gets a parent with no object and children
                // "Channel A", "Channel B" and so on, the letter being 'A' plus the channel index.
                TreeNode tmp = gatewayNode.Nodes.Add(DisStr_CtrlLuminaire);
                tmp.Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_DALI_GEAR_LIST);
                for (int i = 0; i < aggt.Channels.Length; i++)
                {
                    string cts = DisStr_CtrlChannel + " " + ((char)((byte)('A' + i))).ToString();
                    tmp.Nodes.Add(cts).Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_DALI_GEAR_LIST, aggt.Channels[i]);
                }

                tmp = gatewayNode.Nodes.Add(DisStr_CtrlInputs);
                tmp.Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_DALI_INPUT_LIST);
                for (int i = 0; i < aggt.Channels.Length; i++)
                {
                    string cts = DisStr_CtrlChannel + " " + ((char)((byte)('A' + i))).ToString();
                    tmp.Nodes.Add(cts).Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_DALI_INPUT_LIST, aggt.Channels[i]);
                }
            }


            // Addressing and user control nodes, and every node below, carry channel 0, so the
            // gateway must have at least one channel here.
            gatewayNode.Nodes.Add(DisStr_CtrlDALIAddr).Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_SMART_ENGINE_SUB1_ADDRESS, aggt.Channels[0]);
            gatewayNode.Nodes.Add(DisStr_CtrlUserInput).Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_SMART_ENGINE_SUB1_QUICK, aggt.Channels[0]);
            // AGV4 serial, BLE, simple IP and simple UDP layers get a smart engine node with
            // storage, custom script, active thread and manual test children, plus a configuration
            // node.
            if (aggt.AccessLayer is AGV4SerialAccessImp || aggt.AccessLayer is AGV4BLEAccessImp || aggt.AccessLayer is AGV4SimpleIPAccessImp  || aggt.AccessLayer is AGV4SimpleUDPAccessImp)
            {
                TreeNode tmp = gatewayNode.Nodes.Add(DisStr_CtrlSmartEngine);
                tmp.Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_SMART_ENGINE, aggt.Channels[0]);
                tmp.Nodes.Add(DisStr_CtrlStorage).Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_SMART_ENGINE_SUB1_STORAGE, aggt.Channels[0]);
                tmp.Nodes.Add(DisStr_CtrlCustomScript).Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_SMART_ENGINE_SUB1_ADVANCE, aggt.Channels[0]);
                tmp.Nodes.Add(DisStr_CtrlActThread).Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_SMART_ENGINE_SUB1_VIEW, aggt.Channels[0]);
                tmp.Nodes.Add(DisStr_CtrlManualScript).Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_SMART_ENGINE_SUB1_TEST, aggt.Channels[0]);
                TreeNode tctr = gatewayNode.Nodes.Add(DisStr_CtrlConfiguration);
                // Only the simple IP layer gets the TYPE_CONFIGURATION_SIMPIP code; the other AGV4
                // layers share TYPE_CONFIGURATION.
                if (aggt.AccessLayer is AGV4SimpleIPAccessImp)
                    tctr.Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_CONFIGURATION_SIMPIP, aggt.Channels[0]);
                else
                    tctr.Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_CONFIGURATION, aggt.Channels[0]);
            }

            // The V3 layer gets its own smart engine node with monitor and smart scene children
            // and the V3 configuration code.
            if (aggt.AccessLayer is MivanorV3AccessImp)
            {
                TreeNode tmp = gatewayNode.Nodes.Add(DisStr_CtrlSmartEngine);
                tmp.Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_SMART_ENGINE_V3, aggt.Channels[0]);
                tmp.Nodes.Add(DisStr_CtrlV3SmartMonitor).Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_SMART_ENGINE_SUB1_V3MONITOR, aggt.Channels[0]);
                tmp.Nodes.Add(DisStr_CtrlV3SmartScenes).Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_SMART_ENGINE_SUB1_V3SMARTSCENE, aggt.Channels[0]);
                gatewayNode.Nodes.Add(DisStr_CtrlConfiguration).Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_CONFIGURATIONV3, aggt.Channels[0]);
            }

            // ZenriVan Modbus TCP gateways get a configuration entry but no smart engine node.
            if (aggt.AccessLayer is ZenriVanModbusTCPAccessImp)
            {
                gatewayNode.Nodes.Add(DisStr_CtrlConfiguration).Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_CONFIGURATIONMWDLC02, aggt.Channels[0]);
            }

            // Device nodes are filled only after the skeleton exists, since the fill locates the
            // list nodes by their index among the gateway's children.
            gatewayNode.Expand();
            updateDALIGatwayOptions_AfterDALIChannel(aggt, gatewayNode.Nodes, accControl);
        }
    }



}
