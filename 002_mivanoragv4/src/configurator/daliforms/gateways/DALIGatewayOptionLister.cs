/*
 * Builds and refreshes a WinForms TreeView subtree for one gateway. AddDALIGatwayUserOptions
 * creates the gateway root with gear and input list nodes, then addressing, user-control and
 * configuration nodes chosen by access-layer type. It finishes by calling
 * updateSerialUSBGatwayOptions_AfterDALIChannel, which fills the lists from each channel's 64-slot
 * cache. Every node carries a DALIGatewayOptionLister in its Tag recording its kind and the object
 * it shows. The smaller update methods locate a device's node by reference and refresh its text,
 * colour or instance children. The display strings are static and shared, so changeLanguageText
 * must run before nodes are built, because node text is copied when it is set.
 */
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.objs;
using mivanor.agv4.implement.zenrivan;
using mivanor.agv4.implement.v3old;
using System.Drawing;
using System.Windows.Forms;

namespace mivanor.agv4.configurator.daliforms.gateways
{
    public class DALIGatewayOptionLister
    {

        /// <summary>
        /// Values stored in TreeNodeType to tell node kinds apart.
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

        /// <summary>
        /// The 6001–6006 values tag the Smart Engine children and also the addressing and
        /// user-control nodes under the root.
        /// </summary>
        public static readonly int TYPE_SMART_ENGINE_SUB1_STORAGE = 6001;
        public static readonly int TYPE_SMART_ENGINE_SUB1_VIEW = 6002;
        public static readonly int TYPE_SMART_ENGINE_SUB1_ADVANCE = 6003;
        public static readonly int TYPE_SMART_ENGINE_SUB1_QUICK = 6004;
        public static readonly int TYPE_SMART_ENGINE_SUB1_TEST = 6005;
        public static readonly int TYPE_SMART_ENGINE_SUB1_ADDRESS = 6006;

        
        /// <summary>
        /// Display labels copied into node text when nodes are created or refreshed.
        /// changeLanguageText replaces them in place.
        /// </summary>
        public static string DisStr_Luminaire = "Luminaire";
        public static string DisStr_InputDevice = "Input";
        public static string DisStr_GWY_SERIAL = "Gateway USB";
        public static string DisStr_GWY_BLE = "Gateway BLE";
        public static string DisStr_GWY_IP_SIMP = "Gateway IP - Simple";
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
        public static string DisStr_CtrlConfiguration = "Configuration";
        public static string DisStr_CtrlUnknown = "Unknown";
        public static string DisStr_CtrlSTTOff = "(Off) ";
        public static string DisStr_CtrlSTTNAT = "(NAT) ";
        public static string DisStr_CtrlSTTCloud = "(Cloud) ";

        /// <summary>
        /// Looks up each label under section "MAIN" with its own key, passing the current text as
        /// the third argument. Nodes already built keep their old text until the update methods
        /// rewrite them.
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
            DisStr_CtrlSmartEngine   = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt13", DisStr_CtrlSmartEngine);
            DisStr_CtrlStorage = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt14", DisStr_CtrlStorage);
            DisStr_CtrlCustomScript = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt15", DisStr_CtrlCustomScript);
            DisStr_CtrlActThread = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt16", DisStr_CtrlActThread);
            DisStr_CtrlManualScript = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt17", DisStr_CtrlManualScript);

            DisStr_CtrlConfiguration = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt18", DisStr_CtrlConfiguration);
            DisStr_CtrlUnknown = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt19", DisStr_CtrlUnknown);
            DisStr_CtrlSTTOff = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt20", DisStr_CtrlSTTOff);
            DisStr_CtrlSTTNAT = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt21", DisStr_CtrlSTTNAT);
            DisStr_CtrlSTTCloud = ToolDisplayLanguage.getDisplayText("MAIN", "GWOpt22", DisStr_CtrlSTTCloud);
        }


        /// <summary>
        /// Per-node state. The gateway, the control and the kind are fixed at construction.
        /// </summary>
        public MivanorGateway gateway;
        public Control accessControl;
        public int TreeNodeType;

        /// <summary>
        /// Holds the node's channel, gear, input or instance object. It is null for the root and
        /// for the grouping nodes of a multi-channel tree.
        /// </summary>
        public object daliObject = null;

        /// <summary>
        /// Private, so instances are made only by this class's static methods, each one as a
        /// TreeNode.Tag.
        /// </summary>
        private DALIGatewayOptionLister(MivanorGateway aggt, Control acc, int tp)
        {

            gateway = aggt;
            accessControl = acc;
            TreeNodeType = tp;
        }

        private DALIGatewayOptionLister(MivanorGateway aggt, Control acc, int tp, object addr)
        {

            gateway = aggt;
            accessControl = acc;
            TreeNodeType = tp;
            daliObject = addr;
        }

        /// <summary>
        /// Rewrites the text of the gear node showing dalidev. It needs the layout built by
        /// AddDALIGatwayUserOptions, where the first collection entry holds gears, either directly
        /// or one child per channel.
        /// </summary>
        public static void updateSerialUSBGatwayOptions_NameOnly(MivanorGateway aggt, TreeNodeCollection dlcnl, DALI102Gear dalidev)
        {
            // Fewer than two entries means the gear and input lists are not both present, so there
            // is nothing to search.
            if (dlcnl.Count < 2) return;
            TreeNode root = dlcnl[0];
            int ChannelID = 0;
            if (dalidev.OwnerChannel != null) ChannelID = dalidev.OwnerChannel.ChannelID;

            // With several channels, gear nodes sit one level deeper under a per-channel node
            // indexed by ChannelID. A missing channel node ends the call quietly.
            if (aggt.Channels.Length > 1)
            {
                if (root.Nodes.Count <= ChannelID) return;
                root = root.Nodes[ChannelID];
            }

            foreach (TreeNode tnd in root.Nodes)
            {
                // Every child must carry a DALIGatewayOptionLister Tag. The match compares object
                // references, so only the exact cache instance that tagged the node is found.
                DALIGatewayOptionLister dgol = (DALIGatewayOptionLister)tnd.Tag;
                if (dgol.daliObject == dalidev)
                {
                    tnd.Text = DisStr_Luminaire + " #" + dalidev.ShortAddress.Address.ToString() + " - " + dalidev.DisplayName;
                }
            }
        }

        /// <summary>
        /// Same lookup as the gear name update, but it recolours the matching node from the
        /// device's reply status.
        /// </summary>
        public static void updateSerialUSBGatwayOptions_StatusColor(MivanorGateway aggt, TreeNodeCollection dlcnl, DALI102Gear dalidev)
        {
            if (dlcnl.Count < 2) return;
            TreeNode root = dlcnl[0];
            int ChannelID = 0;
            if (dalidev.OwnerChannel != null) ChannelID = dalidev.OwnerChannel.ChannelID;

            if (aggt.Channels.Length > 1)
            {
                if (root.Nodes.Count <= ChannelID) return;
                root = root.Nodes[ChannelID];
            }

            foreach (TreeNode tnd in root.Nodes)
            {
                DALIGatewayOptionLister dgol = (DALIGatewayOptionLister)tnd.Tag;
                if (dgol.daliObject == dalidev)
                {
                    // No reply takes priority over a corrupted reply. Otherwise the node takes its
                    // parent list or channel node's colour.
                    if (dalidev.Status.NoReply) tnd.BackColor = Color.LightGray;
                    else if (dalidev.Status.ReplyCorrupted) tnd.BackColor = Color.LightPink;
                    else tnd.BackColor = root.BackColor;
                }
            }
        }

        /// <summary>
        /// Input-device version. It searches the second collection entry, recolours the match and
        /// then rebuilds its instance children.
        /// </summary>
        public static void updateSerialUSBGatwayOptions_StatusColor(MivanorGateway aggt, Control accControl, TreeNodeCollection dlcnl, DALI103Inputs dalidev)
        {
            if (dlcnl.Count < 2) return;
            TreeNode root = dlcnl[1];
            int ChannelID = 0;
            if (dalidev.OwnerChannel != null) ChannelID = dalidev.OwnerChannel.ChannelID;
            if (aggt.Channels.Length > 1)
            {
                if (root.Nodes.Count <= ChannelID) return;
                root = root.Nodes[ChannelID];
            }

            foreach (TreeNode tnd in root.Nodes)
            {
                DALIGatewayOptionLister dgol = (DALIGatewayOptionLister)tnd.Tag;
                if (dgol.daliObject == dalidev)
                {
                    if (dalidev.Status.NoReply) tnd.BackColor = Color.LightGray;
                    else if (dalidev.Status.ReplyCorrupted) tnd.BackColor = Color.LightPink;
                    else tnd.BackColor = root.BackColor;

                    // The instance list is refreshed together with the colour so the children
                    // follow the current Instances.
                    updateIntanceNodes(aggt, accControl, tnd, dalidev);
                }
            }
        }

        /// <summary>
        /// Rewrites an input node's text using the same second-entry, per-channel lookup as the
        /// input colour update.
        /// </summary>
        public static void updateSerialUSBGatwayOptions_NameOnly(MivanorGateway aggt, TreeNodeCollection dlcnl, DALI103Inputs dalidev)
        {
            if (dlcnl.Count < 2) return;
            TreeNode root = dlcnl[1];
            int ChannelID = 0;
            if (dalidev.OwnerChannel != null) ChannelID = dalidev.OwnerChannel.ChannelID;

            if (aggt.Channels.Length > 1)
            {
                if (root.Nodes.Count <= ChannelID) return;
                root = root.Nodes[ChannelID];
            }


            foreach (TreeNode tnd in root.Nodes)
            {
                DALIGatewayOptionLister dgol = (DALIGatewayOptionLister)tnd.Tag;
                if (dgol.daliObject == dalidev)
                {
                    tnd.Text = DisStr_InputDevice + " #" + dalidev.ShortAddress.Address.ToString() + " - " + dalidev.DisplayName;
                }

            }

        }

        /// <summary>
        /// Refreshes the gear node at position ndIndex, appending a node when ndIndex is at or past
        /// the end. Callers pass consecutive indices, so an appended node lands at ndIndex. The Tag
        /// is replaced with a fresh lister on every call.
        /// </summary>
        public static void updateGearNodes(MivanorGateway aggt, Control accControl, TreeNode dlipts, DALI102Gear indev, int ndIndex)
        {

            TreeNode tmp = null;
            if (ndIndex >= dlipts.Nodes.Count)
                tmp = dlipts.Nodes.Add(DisStr_Luminaire + " #");
            else tmp = dlipts.Nodes[ndIndex];

            tmp.Text = DisStr_Luminaire + " #" + indev.ShortAddress.Address.ToString() + " - " + indev.DisplayName;
            tmp.Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_DALI_GEAR_IND, indev);

            tmp.BackColor = dlipts.BackColor;
            if (indev.Status.NoReply) tmp.BackColor = Color.LightGray;
            else if (indev.Status.ReplyCorrupted) tmp.BackColor = Color.LightPink;
            else tmp.BackColor = dlipts.BackColor;
        }

        /// <summary>
        /// Input counterpart of updateGearNodes. It also keeps the node's instance children in step
        /// with the device.
        /// </summary>
        public static void updateInputNodes(MivanorGateway aggt, Control accControl, TreeNode dlipts, DALI103Inputs indev, int ndIndex)
        {

            TreeNode tmp = null;
            if (ndIndex >= dlipts.Nodes.Count)
                tmp = dlipts.Nodes.Add(DisStr_InputDevice + " #");
            else tmp = dlipts.Nodes[ndIndex];

            tmp.Text = DisStr_InputDevice + " #" + indev.ShortAddress.Address.ToString() + " - " + indev.DisplayName;
            tmp.Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_DALI_INPUT_IND, indev);

            tmp.BackColor = dlipts.BackColor;
            if (indev.Status.NoReply) tmp.BackColor = Color.LightGray;
            else if (indev.Status.ReplyCorrupted) tmp.BackColor = Color.LightPink;
            else tmp.BackColor = dlipts.BackColor;

            // Runs after the Tag and colour are set, so the child rebuild happens for both newly
            // added and reused nodes.
            updateIntanceNodes(aggt, accControl, tmp, indev);

        }

        /// <summary>
        /// Syncs the children of dlipts with indev.Instances by position. Existing nodes are
        /// reused, missing ones are appended and surplus ones are trimmed from the end. Three
        /// instances give "#0 - …", "#1 - …", "#2 - …", each with the type name and display name.
        /// </summary>
        public static void updateIntanceNodes(MivanorGateway aggt, Control accControl, TreeNode dlipts, DALI103Inputs indev)
        {
            TreeNode tmp = dlipts;

            for (int i = 0; i < indev.Instances.Count; i++)
            {
                TreeNode ctmp;
                if (i < tmp.Nodes.Count) ctmp = tmp.Nodes[i];
                else ctmp = tmp.Nodes.Add("");
                
                ctmp.Text = "#" + i.ToString() + " - " 
                    + DALITypeTexts.getInstanceTypeDisplayName(indev.Instances[i].Type) + " - "
                    + indev.Instances[i].DisplayName;
                ctmp.Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_DALI_INSTANCE_IND, indev.Instances[i]);
            }

            // Removes nodes left over from an earlier, longer instance list.
            while (tmp.Nodes.Count > indev.Instances.Count)
                tmp.Nodes.RemoveAt(tmp.Nodes.Count - 1);
            
        }

        /// <summary>
        /// Fills the gear and input list nodes from each channel's cache. dlcnl must be the gateway
        /// root's children as laid out by AddDALIGatwayUserOptions.
        /// </summary>
        public static void updateSerialUSBGatwayOptions_AfterDALIChannel(MivanorGateway aggt, TreeNodeCollection dlcnl, Control accControl)
        {

            if (dlcnl.Count < 2) return;

            // With one channel, the lists are root children: gear list i at index i, input list at
            // i + Channels.Length, so index 0 holds gears and index 1 holds inputs. With zero
            // channels the loop does nothing.
            if (aggt.Channels.Length <= 1)
            {
                for (int i = 0; i < aggt.Channels.Length; i++)
                {
                    TreeNode Gears = dlcnl[i];
                    TreeNode Inputs = dlcnl[i + aggt.Channels.Length];

                    // In found-only mode, devices that reply are packed to the front. If only
                    // addresses 3 and 10 reply, gear nodes 0 and 1 show #3 and #10.
                    if (CommonAttributes.DALI_ListFoundDevices)
                    {
                        int idx1 = 0;
                        int idx2 = 0;
                        // 64 slots per channel, matching the DALI short address range 0–63.
                        for (int j = 0; j < 64; j++)
                        {
                            if (!aggt.Channels[i].Cache.Gears[j].Status.NoReply)
                            {
                                updateGearNodes(aggt, accControl, Gears, aggt.Channels[i].Cache.Gears[j], idx1); idx1++;
                            }
                            if (!aggt.Channels[i].Cache.Inputs[j].Status.NoReply)
                            {
                                updateInputNodes(aggt, accControl, Inputs, aggt.Channels[i].Cache.Inputs[j], idx2); idx2++;
                            }
                        }
                        // Drops stale nodes past the last packed index, such as devices that
                        // stopped replying since the last refresh.
                        while (Gears.Nodes.Count > idx1)
                            Gears.Nodes.RemoveAt(idx1);
                        while (Inputs.Nodes.Count > idx2)
                            Inputs.Nodes.RemoveAt(idx2);
                    }
                    else
                    {
                        // In full mode every slot is shown at a fixed position. The list is
                        // trimmed to 64 first, and the loop below reuses or appends nodes 0–63.
                        while (Gears.Nodes.Count > 64)
                            Gears.Nodes.RemoveAt(64);
                        while (Inputs.Nodes.Count > 64)
                            Inputs.Nodes.RemoveAt(64);

                        for (int j = 0; j < 64; j++)
                        {
                            updateGearNodes(aggt, accControl, Gears, aggt.Channels[i].Cache.Gears[j], j);
                            updateInputNodes(aggt, accControl, Inputs, aggt.Channels[i].Cache.Inputs[j], j);
                        }
                    }
                }
            }
            else
            {
                // With several channels, entry 0 is the Luminaires group and entry 1 is the Inputs
                // group, each holding one child per channel in channel order.
                for (int ch = 0; ch < aggt.Channels.Length; ch++)
                {
                    TreeNode Gears = dlcnl[0].Nodes[ch];
                    TreeNode Inputs = dlcnl[1].Nodes[ch];

                    if (CommonAttributes.DALI_ListFoundDevices)
                    {
                        int idx1 = 0;
                        int idx2 = 0;
                        for (int j = 0; j < 64; j++)
                        {
                            if (!aggt.Channels[ch].Cache.Gears[j].Status.NoReply)
                            {
                                updateGearNodes(aggt, accControl, Gears, aggt.Channels[ch].Cache.Gears[j], idx1); idx1++;
                            }
                            if (!aggt.Channels[ch].Cache.Inputs[j].Status.NoReply)
                            {
                                updateInputNodes(aggt, accControl, Inputs, aggt.Channels[ch].Cache.Inputs[j], idx2); idx2++;
                            }
                        }
                        while (Gears.Nodes.Count > idx1)
                            Gears.Nodes.RemoveAt(idx1);
                        while (Inputs.Nodes.Count > idx2)
                            Inputs.Nodes.RemoveAt(idx2);
                    }
                    else
                    {
                        while (Gears.Nodes.Count > 64)
                            Gears.Nodes.RemoveAt(64);
                        while (Inputs.Nodes.Count > 64)
                            Inputs.Nodes.RemoveAt(64);

                        for (int j = 0; j < 64; j++)
                        {
                            updateGearNodes(aggt, accControl, Gears, aggt.Channels[ch].Cache.Gears[j], j);
                            updateInputNodes(aggt, accControl, Inputs, aggt.Channels[ch].Cache.Inputs[j], j);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the gateway root to tn, builds its fixed child nodes, expands it and populates the
        /// device lists. It reads aggt.Channels[0], so the gateway needs at least one channel.
        /// </summary>
        public static void AddDALIGatwayUserOptions(MivanorGateway aggt, TreeNodeCollection tn, Control accControl)
        {
            string AML_CONN_TYPE = aggt.getGatewayType();

            TreeNode root;
            string nameDisplay = DisStr_CtrlUnknown;

            // "(Off) " is prefixed when the access layer reports offline. For an online AGV3
            // gateway it can be replaced below by NAT or Cloud.
            string ShortStat = (aggt.AccessLayer.isOffline()) ? DisStr_CtrlSTTOff : "";

            // The type checks are independent ifs. A type matching none of them keeps the
            // "Unknown" label.
            if (AML_CONN_TYPE == MivanorGateway.GATEWAY_TYPE_BLE) nameDisplay = DisStr_GWY_BLE;
            if (AML_CONN_TYPE == MivanorGateway.GATEWAY_TYPE_ZENRIVAN) nameDisplay = DisStr_GWY_IP_MW;
            if (AML_CONN_TYPE == MivanorGateway.GATEWAY_TYPE_SERIAL) nameDisplay = DisStr_GWY_SERIAL;

            if (AML_CONN_TYPE == MivanorGateway.GATEWAY_TYPE_AGV3)
            {
                
                // NAT is checked before Cloud, so a gateway reporting both shows "(NAT) ".
                if(!aggt.AccessLayer.isOffline() && aggt.AccessLayer is MivanorV3AccessImp) {
                    MivanorV3AccessImp aimp = (MivanorV3AccessImp) aggt.AccessLayer;
                    if (aimp.agv3Imp.isNATMode()) ShortStat = DisStr_CtrlSTTNAT;
                    else if (aimp.agv3Imp.isCloudMode()) ShortStat = DisStr_CtrlSTTCloud;
                }
                
                nameDisplay = DisStr_GWY_IP_Adv;
            }


            // Uses the device name when cached, for example "(Off) Name - Gateway USB". Otherwise
            // only the prefix and the type label are shown.
            if (aggt.Cache.DeviceInformation != null && aggt.Cache.DeviceInformation.DeviceName != null)
                root = tn.Add(ShortStat+ aggt.Cache.DeviceInformation.DeviceName + " - " + nameDisplay);
            else
                root = tn.Add(ShortStat + nameDisplay);
            root.Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_GATEWAY);


            // The single-channel layout puts the list nodes directly under root, which
            // updateSerialUSBGatwayOptions_AfterDALIChannel and the update methods rely on.
            if (aggt.Channels.Length <= 1)
            {
                for (int ch = 0; ch < aggt.Channels.Length; ch++)
                {
                    string lb1 = DisStr_CtrlLuminaire;
                    if (aggt.Channels.Length > 1) lb1 = DisStr_CtrlChannel + " " + ((char)('A' + ch)).ToString() + ": " + lb1;
                    TreeNode sit1 = root.Nodes.Add(lb1);
                    sit1.Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_DALI_GEAR_LIST, aggt.Channels[ch]);
                }

                for (int ch = 0; ch < aggt.Channels.Length; ch++)
                {
                    string lb2 = DisStr_CtrlInputs;

                    if (aggt.Channels.Length > 1) lb2 = DisStr_CtrlChannel + " " + ((char)('A' + ch)).ToString() + ": " + lb2;
                    TreeNode sit2 = root.Nodes.Add(lb2);
                    sit2.Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_DALI_INPUT_LIST, aggt.Channels[ch]);
                }
            }
            else
            {
                // The multi-channel layout uses two grouping nodes with null daliObject. Their
                // per-channel children are labelled "Channel A", "Channel B" and so on from 'A' +
                // ch.
                TreeNode sit1r = root.Nodes.Add(DisStr_CtrlLuminaire);
                sit1r.Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_DALI_GEAR_LIST, null);
                for (int ch = 0; ch < aggt.Channels.Length; ch++)
                {
                    string lb1 = DisStr_CtrlChannel + " " + ((char)('A' + ch)).ToString();
                    TreeNode sit1 = sit1r.Nodes.Add(lb1);
                    sit1.Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_DALI_GEAR_LIST, aggt.Channels[ch]);
                }

                TreeNode sit2r = root.Nodes.Add(DisStr_CtrlInputs);
                sit2r.Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_DALI_INPUT_LIST, null);
                for (int ch = 0; ch < aggt.Channels.Length; ch++)
                {
                    string lb2 = DisStr_CtrlChannel + " " + ((char)('A' + ch)).ToString();
                    TreeNode sit2 = sit2r.Nodes.Add(lb2);
                    sit2.Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_DALI_INPUT_LIST, aggt.Channels[ch]);
                }
            }
            // Added after the list nodes so the lists stay at root indices 0 and 1. These nodes
            // are tied to the first channel.
            TreeNode sitAddr = root.Nodes.Add(DisStr_CtrlDALIAddr);
            sitAddr.Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_SMART_ENGINE_SUB1_ADDRESS, aggt.Channels[0]);
            TreeNode sitUser = root.Nodes.Add(DisStr_CtrlUserInput);
            sitUser.Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_SMART_ENGINE_SUB1_QUICK, aggt.Channels[0]);

            // The Smart Engine subtree and a TYPE_CONFIGURATION node are added only for serial and
            // BLE access layers.
            if (aggt.AccessLayer is mivanor.agv4.implement.serial.AGV4SerialAccessImp
                || aggt.AccessLayer is mivanor.agv4.implement.ble.AGV4BLEAccessImp)
            {
                TreeNode seng = root.Nodes.Add(DisStr_CtrlSmartEngine);
                seng.Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_SMART_ENGINE, aggt.Channels[0]);
                TreeNode sengstorage = seng.Nodes.Add(DisStr_CtrlStorage);
                sengstorage.Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_SMART_ENGINE_SUB1_STORAGE, aggt.Channels[0]);
                TreeNode sengeditor = seng.Nodes.Add(DisStr_CtrlCustomScript);
                sengeditor.Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_SMART_ENGINE_SUB1_ADVANCE, aggt.Channels[0]);
                TreeNode sengeditview = seng.Nodes.Add(DisStr_CtrlActThread);
                sengeditview.Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_SMART_ENGINE_SUB1_VIEW, aggt.Channels[0]);
                TreeNode sengtest = seng.Nodes.Add(DisStr_CtrlManualScript);
                sengtest.Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_SMART_ENGINE_SUB1_TEST, aggt.Channels[0]);

                TreeNode configt = root.Nodes.Add(DisStr_CtrlConfiguration);
                configt.Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_CONFIGURATION, aggt.Channels[0]);

            }
            
            // V3 and ZenriVan access layers get a Configuration node of their own kind instead.
            if (aggt.AccessLayer is MivanorV3AccessImp)
            {

                TreeNode configt = root.Nodes.Add(DisStr_CtrlConfiguration);
                configt.Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_CONFIGURATIONV3, aggt.Channels[0]);
             }
            

            if (aggt.AccessLayer is ZenriVanModbusTCPAccessImp)
            {

                TreeNode configt = root.Nodes.Add(DisStr_CtrlConfiguration);
                configt.Tag = new DALIGatewayOptionLister(aggt, accControl, TYPE_CONFIGURATIONMWDLC02, aggt.Channels[0]);
            }

            root.Expand();

            // Runs last so the list nodes already exist at the indices the population step
            // expects.
            updateSerialUSBGatwayOptions_AfterDALIChannel(aggt, root.Nodes, accControl);
        }

    }
}
