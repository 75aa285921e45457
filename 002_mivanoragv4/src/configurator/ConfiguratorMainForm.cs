/*
 * Keeps one MivanorConfiguration and mirrors its gateways as the top-level nodes of GatewayTree,
 * each node carrying a DALIGatewayOptionLister in Tag. Selecting a node goes through showPage,
 * which reuses one lazily made page per node kind and puts it alone in PagePanel. Gateways come in
 * through connect and addGateways or through openConfiguration, and the tree is rebuilt from
 * Configuration after a file is read or when a gateway's channels change. NotifierManager notices
 * reach onNotice, which moves them to the UI thread and refreshes captions, subtrees or single
 * device nodes. Closing the form closes every gateway connection, and disposing it removes the
 * listener.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using mivanor.agv4.configurator.daliforms.control103;
using mivanor.agv4.configurator.daliforms.gateways;
using mivanor.agv4.configurator.daliforms.gear102;
using mivanor.agv4.configurator.forms.subform;
using mivanor.agv4.configurator.gateways;
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.adv;
using mivanor.agv4.dali.objs;
using N = mivanor.agv4.configurator.util.NotifierManager;

namespace mivanor.agv4.configurator
{
    /// <summary>
    /// The configurator's main window: the gateway tree (DALIGatewayOptionLister) on the left, the
    /// page of the selected node on the right, File (Connect, Open, Save, Exit) and the settings of
    /// CommonAttributes in the menu. It holds one MivanorConfiguration and follows NotifierManager.
    /// </summary>
    public class ConfiguratorMainForm : Form
    {
        /// <summary>
        /// openConfiguration loads into this same object rather than replacing it, so the tree and
        /// pages keep referring to one instance.
        /// </summary>
        public MivanorConfiguration Configuration = new MivanorConfiguration();
        /// <summary>
        /// Every node added here must carry a DALIGatewayOptionLister in Tag, because gatewayNode,
        /// findLike and onNotice cast it without a check.
        /// </summary>
        public TreeView GatewayTree = new TreeView();
        public Panel PagePanel = new Panel();
        public ToolStripMenuItem FileMenu = new ToolStripMenuItem(text("MainMenuFile", "File"));
        public ToolStripMenuItem SettingsMenu = new ToolStripMenuItem(text("MainMenuSettings", "Settings"));

        // One page of each kind, made when first shown and handed the selected node's gateway.
        private AGV4SerialGatewayOptions serialPage;
        private AGV4SmpIPGatewayOptions ipPage;
        private AGV3GatewayOptions v3Page;
        private DALIChannelOptions channelPage;
        private DALI102GearPages gearPage;
        private ZenriVanDLC02GatewayOptions zenriVanPage;
        private DALI103DeviceBasic inputPage;
        private DALI103InstanceBasic instancePage;
        private DALI103DeviceGroupBasic inputListPage;
        private engines.AGV4UI_Main userControlPage;
        /// <summary>
        /// True while rebuildGateway removes and reinserts nodes; the AfterSelect handler checks
        /// it, so selection changes made during the rebuild do not reach showPage.
        /// </summary>
        private bool rebuilding;

        /// <summary>
        /// Looks up the key in the MAIN section of the display texts, passing def as the default.
        /// </summary>
        private static string text(string key, string def)
        {
            return ToolDisplayLanguage.getDisplayText("MAIN", key, def);
        }

        public ConfiguratorMainForm()
        {
            // Must come before the setting items are built, since addSetting reads each value for
            // its check mark, and before VersionCode goes into the title.
            CommonAttributes.loadAllAttributes();
            DALIGatewayOptionLister.changeLanguageText();
            Text = text("MainTitle", "DALI Gateway Configurator") + " " + CommonAttributes.VersionCode;
            Width = 1000;
            Height = 700;

            GatewayTree.Dock = DockStyle.Left;
            GatewayTree.Width = 300;
            GatewayTree.HideSelection = false;
            // Selection changes made by rebuildGateway are skipped here, so the page shown is
            // decided by rebuildGateway itself.
            GatewayTree.AfterSelect += (s, e) => { if (!rebuilding) showPage(e.Node); };
            PagePanel.Dock = DockStyle.Fill;
            PagePanel.AutoScroll = true;

            FileMenu.DropDownItems.Add(text("MainMenuConnect", "Connect..."), null, (s, e) => connect());
            FileMenu.DropDownItems.Add(text("MainMenuOpen", "Open..."), null, (s, e) => openWithDialog());
            FileMenu.DropDownItems.Add(text("MainMenuSave", "Save..."), null, (s, e) => saveWithDialog());
            FileMenu.DropDownItems.Add(new ToolStripSeparator());
            FileMenu.DropDownItems.Add(text("MainMenuExit", "Exit"), null, (s, e) => Close());

            addSetting(text("MainSet01", "Mute all devices"), () => CommonAttributes.DALI_MuteAllDevices, v => CommonAttributes.DALI_MuteAllDevices = v);
            addSetting(text("MainSet02", "Upload changes automatically"), () => CommonAttributes.DALI_AutoUploadChanges, v => CommonAttributes.DALI_AutoUploadChanges = v);
            addSetting(text("MainSet03", "List found devices"), () => CommonAttributes.DALI_ListFoundDevices, v => CommonAttributes.DALI_ListFoundDevices = v);
            addSetting(text("MainSet04", "Display colour temperature in mireds"), () => CommonAttributes.DALI_DisplayInMireds, v => CommonAttributes.DALI_DisplayInMireds = v);
            addSetting(text("MainSet05", "Display levels as DALI arc levels"), () => CommonAttributes.DALI_DisplayInArcLevel, v => CommonAttributes.DALI_DisplayInArcLevel = v);
            addSetting(text("MainSet06", "Display xy as real numbers"), () => CommonAttributes.DALI_XYDisplayInRealNumber, v => CommonAttributes.DALI_XYDisplayInRealNumber = v);
            addSetting(text("MainSet07", "Load all memory banks of gear"), () => CommonAttributes.DALI_102LoadAllBanks, v => CommonAttributes.DALI_102LoadAllBanks = v);
            addSetting(text("MainSet08", "List unaddressed devices"), () => CommonAttributes.DALI_ListIncludeUnaddress, v => CommonAttributes.DALI_ListIncludeUnaddress = v);

            MenuStrip menu = new MenuStrip();
            menu.Items.Add(FileMenu);
            menu.Items.Add(SettingsMenu);
            // WinForms docks controls in reverse order of adding, so the menu (top) and the tree
            // (left) take their space first and PagePanel fills what remains.
            Controls.Add(PagePanel);
            Controls.Add(GatewayTree);
            Controls.Add(menu);
            MainMenuStrip = menu;
            // Registered with the same arguments that Dispose passes to removeListener.
            N.addListener(onNotice, 0);
        }

        private void addSetting(string label, Func<bool> get, Action<bool> set)
        {
            // The check mark starts from the stored value loaded in the constructor.
            ToolStripMenuItem item = new ToolStripMenuItem(label) { Checked = get() };
            // Each click flips the stored value, sets the check mark from a fresh read of it, and
            // saves all attributes at once.
            item.Click += (s, e) =>
            {
                set(!get());
                item.Checked = get();
                CommonAttributes.saveAllAttributes();
            };
            SettingsMenu.DropDownItems.Add(item);
        }

        #region gateways and tree

        /// <summary>
        /// File / Connect: SelectGatewayForm, then its result to addGateways.
        /// </summary>
        public void connect()
        {
            using (SelectGatewayForm f = new SelectGatewayForm())
            {
                // The dialog result is not checked; selectedGateway is passed on either way, and
                // addGateways treats null as cancelled.
                f.ShowDialog(this);
                addGateways(f.selectedGateway);
            }
        }

        /// <summary>
        /// Takes SelectGatewayForm.selectedGateway: null (cancelled) and empty (none chosen) change
        /// nothing; each gateway new to the configuration gets its nodes, a repeat of one already
        /// held is closed again. Returns how many gateways were added.
        /// </summary>
        public int addGateways(MivanorGateway[] selected)
        {
            int added = 0;
            // A null array becomes an empty one, so the loop simply does nothing and 0 is
            // returned.
            foreach (MivanorGateway gw in selected ?? new MivanorGateway[0])
            {
                // A gateway already in Configuration is skipped without a new node and without
                // touching its connection.
                if (Configuration.Gateways.Contains(gw)) continue;
                Configuration.addOneGateway(gw);
                // Whether addOneGateway accepted the gateway is judged only by membership
                // afterwards; one it did not take is closed, gets no node and is not counted.
                if (!Configuration.Gateways.Contains(gw))
                {
                    gw.closeConnection();
                    continue;
                }
                // The gateway's node is appended at the end of GatewayTree.Nodes.
                DALIGatewayOptionLister.AddDALIGatwayUserOptions(gw, GatewayTree.Nodes, PagePanel);
                added++;
            }
            return added;
        }

        public TreeNode gatewayNode(MivanorGateway gw)
        {
            // Matches by reference and returns null when the gateway has no node.
            return GatewayTree.Nodes.Cast<TreeNode>().FirstOrDefault(n => ((DALIGatewayOptionLister)n.Tag).gateway == gw);
        }

        /// <summary>
        /// Clears the page and the tree and lists every gateway of the configuration again.
        /// </summary>
        public void rebuildTree()
        {
            // Clearing the page first also stops the IP page's timer before the nodes it belongs
            // to vanish.
            showPage(null);
            GatewayTree.Nodes.Clear();
            foreach (MivanorGateway gw in Configuration.Gateways)
                DALIGatewayOptionLister.AddDALIGatwayUserOptions(gw, GatewayTree.Nodes, PagePanel);
        }

        /// <summary>
        /// Builds the gateway's node and its subtree anew in the same place. A selection inside it
        /// moves to the new node of the same kind and object, keeping the page shown, or else to
        /// the gateway node, emptying the panel.
        /// </summary>
        public void rebuildGateway(MivanorGateway gw)
        {
            TreeNode old = gatewayNode(gw);
            if (old == null) return;
            // The selected node's lister is taken before the old node is removed, because removal
            // changes the selection.
            DALIGatewayOptionLister sel = GatewayTree.SelectedNode == null ? null : GatewayTree.SelectedNode.Tag as DALIGatewayOptionLister;
            rebuilding = true;
            // AddDALIGatwayUserOptions appends, so the new node is taken from the end and moved
            // back to the old index. Example: with three gateways and the second rebuilt, at is 1,
            // the new node lands at index 2 and is then inserted at index 1, keeping the order.
            int at = old.Index;
            old.Remove();
            DALIGatewayOptionLister.AddDALIGatwayUserOptions(gw, GatewayTree.Nodes, PagePanel);
            TreeNode node = GatewayTree.Nodes[GatewayTree.Nodes.Count - 1];
            node.Remove();
            GatewayTree.Nodes.Insert(at, node);
            node.Expand();
            // findLike searches only below the new gateway node, so a selection on the gateway
            // node itself ends on the new gateway node with an empty panel.
            TreeNode like = sel != null && sel.gateway == gw ? findLike(node.Nodes, sel) : null;
            // Because rebuilding is still true, this selection does not call showPage and the
            // current control stays in PagePanel.
            if (sel != null && sel.gateway == gw) GatewayTree.SelectedNode = like ?? node;
            rebuilding = false;
            // Called directly after the flag is cleared, since the selection change above was
            // deliberately ignored.
            if (sel != null && sel.gateway == gw && like == null) showPage(null);
        }

        private static TreeNode findLike(TreeNodeCollection nodes, DALIGatewayOptionLister like)
        {
            foreach (TreeNode n in nodes)
            {
                DALIGatewayOptionLister t = (DALIGatewayOptionLister)n.Tag;
                // Depth-first: a node is tested before its children and the first match wins;
                // daliObject is compared by reference.
                TreeNode found = t.TreeNodeType == like.TreeNodeType && t.daliObject == like.daliObject ? n : findLike(n.Nodes, like);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// Shows the page of the node's type in PagePanel and returns it; node types without a
        /// page (or no node) leave the panel empty. Addressing (6006) is started instead.
        /// </summary>
        public Control showPage(TreeNode node)
        {
            // A node whose Tag is not a DALIGatewayOptionLister is handled like no node: page
            // stays null and the panel is emptied below.
            DALIGatewayOptionLister tag = node == null ? null : node.Tag as DALIGatewayOptionLister;
            MivanorGateway gw = tag == null ? null : tag.gateway;
            Control page = null;
            if (tag == null) { }
            else if (tag.TreeNodeType == DALIGatewayOptionLister.TYPE_CONFIGURATION)
            {
                if (serialPage == null) serialPage = new AGV4SerialGatewayOptions();
                serialPage.setAccessDevice(gw, gw.AccessLayer);
                page = serialPage;
            }
            else if (tag.TreeNodeType == DALIGatewayOptionLister.TYPE_CONFIGURATION_SIMPIP)
            {
                if (ipPage == null) ipPage = new AGV4SmpIPGatewayOptions();
                ipPage.setAccessDevice(Configuration, gw, gw.AccessLayer);
                // The timer runs only while this page is shown; the check after the panel update
                // turns it off otherwise.
                ipPage.timer1.Enabled = true;
                page = ipPage;
            }
            else if (tag.TreeNodeType == DALIGatewayOptionLister.TYPE_DALI_INPUT_LIST)
            {
                // The channel page and the group editing of the input instances, on two tabs.
                if (channelPage == null) channelPage = new DALIChannelOptions();
                // The channel page is prepared first because it is handed to inputListPage, which
                // shows it on one of its tabs.
                channelPage.setAccessDevice(gw, tag.daliObject as DALIChannelControl);
                if (inputListPage == null) inputListPage = new DALI103DeviceGroupBasic();
                inputListPage.setAccessDevice(gw, tag.daliObject as DALIChannelControl, channelPage);
                page = inputListPage;
            }
            else if (tag.TreeNodeType == DALIGatewayOptionLister.TYPE_DALI_GEAR_LIST)
            {
                // The same channelPage instance serves the gear list and the input list; each
                // selection points it at the new channel.
                if (channelPage == null) channelPage = new DALIChannelOptions();
                channelPage.setAccessDevice(gw, tag.daliObject as DALIChannelControl);
                page = channelPage;
            }
            else if (tag.TreeNodeType == DALIGatewayOptionLister.TYPE_SMART_ENGINE_SUB1_ADDRESS)
            {
                // BeginInvoke posts the addressing to the message queue, so it runs after the
                // current selection event has finished; page stays null and the panel is emptied.
                if (IsHandleCreated) BeginInvoke(new Action(() => runAddressing(gw)));
                else runAddressing(gw);
            }
            else if (tag.TreeNodeType == DALIGatewayOptionLister.TYPE_DALI_GEAR_IND && tag.daliObject is DALI102Gear)
            {
                // Each luminaire gets pages of its own: a page fills only the banks its gear has.
                if (gearPage == null || gearPage.Gear != tag.daliObject)
                {
                    if (gearPage != null) gearPage.Dispose();
                    gearPage = new DALI102GearPages();
                }
                gearPage.changeWorkingObject(gw, (DALI102Gear)tag.daliObject);
                page = gearPage;
            }
            else if (tag.TreeNodeType == DALIGatewayOptionLister.TYPE_CONFIGURATIONMWDLC02)
            {
                if (zenriVanPage == null) zenriVanPage = new ZenriVanDLC02GatewayOptions();
                zenriVanPage.setAccessDevice(gw, gw.AccessLayer);
                page = zenriVanPage;
            }
            else if (tag.TreeNodeType == DALIGatewayOptionLister.TYPE_DALI_INPUT_IND && tag.daliObject is DALI103Inputs)
            {
                if (inputPage == null) inputPage = new DALI103DeviceBasic();
                inputPage.setAccessDevice(gw, (DALI103Inputs)tag.daliObject);
                page = inputPage;
            }
            else if (tag.TreeNodeType == DALIGatewayOptionLister.TYPE_DALI_INSTANCE_IND && tag.daliObject is DALI103InputInstance)
            {
                if (instancePage == null) instancePage = new DALI103InstanceBasic();
                instancePage.setAccessDevice(gw, (DALI103InputInstance)tag.daliObject);
                page = instancePage;
            }
            else if (tag.TreeNodeType == DALIGatewayOptionLister.TYPE_CONFIGURATIONV3)
            {
                if (v3Page == null) v3Page = new AGV3GatewayOptions();
                v3Page.setAccessDevice(Configuration, gw);
                page = v3Page;
            }
            else if (tag.TreeNodeType == DALIGatewayOptionLister.TYPE_SMART_ENGINE_SUB1_QUICK)
            {
                // Created once and docked to fill PagePanel.
                if (userControlPage == null) userControlPage = new engines.AGV4UI_Main { Dock = DockStyle.Fill };
                userControlPage.setAccessDevice(Configuration, gw, tag.daliObject as DALIChannelControl);
                page = userControlPage;
            }

            // The panel is touched only when it does not already hold exactly this page. Example:
            // reselecting a node of the same kind keeps the control in place; with page null and
            // an empty panel, Count is 0, so the panel is cleared and nothing is added.
            if (PagePanel.Controls.Count != 1 || PagePanel.Controls[0] != page)
            {
                PagePanel.Controls.Clear();
                if (page != null) PagePanel.Controls.Add(page);
                // Under Mono a scrolling panel inside a page shows its scrollbars only after a layout
                // done once the page is on screen.
                if (page != null) foreach (Control c in page.Controls) c.PerformLayout();
            }
            if (ipPage != null && page != ipPage) ipPage.timer1.Enabled = false;
            return page;
        }

        /// <summary>
        /// Gives every unaddressed device on all channels of gw a free short address, behind
        /// the wait form, reads the channels' status again, rebuilds the gateway's subtree and
        /// selects the gateway node (so that Addressing can be chosen again).
        /// </summary>
        public void runAddressing(MivanorGateway gw)
        {
            // Each list gets one entry per channel, at the channel's index, so all eight lists
            // stay aligned with gw.Channels; the start addresses are placeholders overwritten
            // inside the worker.
            DALIDeviceAddressing addressing = new DALIDeviceAddressing(gw);
            for (int i = 0; i < gw.Channels.Length; i++)
            {
                addressing.GearChannels.Add(i); addressing.TargetGears.Add(-1); addressing.NoOfGears.Add(0); addressing.StartAddrGears.Add(0);
                addressing.InputChannels.Add(i); addressing.TargetInputs.Add(-1); addressing.NoOfInputs.Add(0); addressing.StartAddrInputs.Add(0);
            }
            // The first action does the bus work through the progress object pm; the second
            // rebuilds the gateway's subtree and reselects its node.
            DaemonBackAccessManager.startProcessWaitForm(pm =>
            {
                // New short addresses start after the highest one in use on each channel.
                ChannelMultiAccess.GearLoadAllStatus(pm);
                ChannelMultiAccess.InputLoadAllStatus(pm);
                for (int i = 0; i < gw.Channels.Length; i++)
                {
                    // FindLastIndex gives the index of the last replying entry, or -1. Example:
                    // entries 0 to 5 reply and later ones do not, so the start is 6; with no
                    // replies it is 0.
                    addressing.StartAddrGears[i] = 1 + Array.FindLastIndex(gw.Channels[i].Cache.Gears, g => !g.Status.NoReply);
                    addressing.StartAddrInputs[i] = 1 + Array.FindLastIndex(gw.Channels[i].Cache.Inputs, d => !d.Status.NoReply);
                }
                addressing.startAutoSearching(pm);
                // After a cancel the status is not read again.
                if (pm.isCancel()) return;
                // The status is reread so the cache holds the new addresses before the subtree is
                // rebuilt from it.
                ChannelMultiAccess.GearLoadAllStatus(pm);
                ChannelMultiAccess.InputLoadAllStatus(pm);
            }, () =>
            {
                rebuildGateway(gw);
                GatewayTree.SelectedNode = gatewayNode(gw);
            }, gw, null, null);
        }

        /// <summary>
        /// NotifierManager listener: keeps the gateway nodes' captions, subtrees and device nodes
        /// in step with what the pages report. Notices from other threads are moved to the UI thread.
        /// </summary>
        private void onNotice(object source, object p1, int p2, int p3, int p4)
        {
            // Notices arriving after the form is disposed are ignored.
            if (IsDisposed) return;
            if (InvokeRequired)
            {
                // The same call is posted to the UI thread, and this invocation returns without
                // acting.
                BeginInvoke(new Action(() => onNotice(source, p1, p2, p3, p4)));
                return;
            }
            // The gateway comes from p1 or else source; when neither is a gateway, every gateway
            // node is handled.
            MivanorGateway only = p1 as MivanorGateway ?? source as MivanorGateway;
            DALI102Gear gear = p1 as DALI102Gear;
            // A notice about an input instance is applied to its owner device's node.
            DALI103Inputs input = p1 as DALI103Inputs ?? (p1 is DALI103InputInstance ? ((DALI103InputInstance)p1).OwnerDevice : null);
            // The loop walks a copy of the top-level nodes, as rebuildGateway removes and
            // reinserts them while it runs.
            foreach (TreeNode node in GatewayTree.Nodes.Cast<TreeNode>().ToArray())
            {
                MivanorGateway gw = ((DALIGatewayOptionLister)node.Tag).gateway;
                if (only != null && gw != only) continue;
                // The event kind is read from p3 and the branches exclude each other, so a gateway
                // event only updates that gateway and never reaches the gear or input branches.
                if (p3 == N.EVENT_P2_GATEWAY_CONNECTION_CHANGED || p3 == N.EVENT_P2_GATEWAY_STATE_CHANGED)
                    node.Text = DALIGatewayOptionLister.getDALIGatwayOptionText(gw);
                else if (p3 == N.EVENT_P2_GATEWAY_CHANNELS_CHANGED)
                    rebuildGateway(gw);
                else if (p3 == N.EVENT_P2_DALI_GEAR_ALL_STATUS_CHANGED || p3 == N.EVENT_P2_DALI_INPUT_ALL_STATUS_CHANGED)
                    DALIGatewayOptionLister.updateDALIGatwayOptions_AfterDALIChannel(gw, node.Nodes, PagePanel);
                else if (gear != null)
                {
                    // Renames and recolours the gear's node within this gateway's subtree.
                    DALIGatewayOptionLister.updateSerialUSBGatwayOptions_NameOnly(gw, node.Nodes, gear);
                    DALIGatewayOptionLister.updateSerialUSBGatwayOptions_StatusColor(gw, node.Nodes, gear);
                }
                else if (input != null)
                {
                    DALIGatewayOptionLister.updateSerialUSBGatwayOptions_NameOnly(gw, node.Nodes, input);
                    // The input variant also receives PagePanel, unlike the gear variant.
                    DALIGatewayOptionLister.updateSerialUSBGatwayOptions_StatusColor(gw, PagePanel, node.Nodes, input);
                }
            }
        }

        #endregion

        #region configuration file

        /// <summary>
        /// Reads the .cnf text at path into Configuration (MivanorConfiguration.loadFromStream),
        /// closes the gateways that it no longer holds and rebuilds the tree. False when the file
        /// cannot be read.
        /// </summary>
        public bool openConfiguration(string path)
        {
            // Taken before loading, because loadFromStream changes Configuration.Gateways in
            // place.
            MivanorGateway[] before = Configuration.Gateways.ToArray();
            try
            {
                using (StreamReader reader = new StreamReader(path))
                    Configuration.loadFromStream(reader);
                // FileName changes only after a successful load.
                Configuration.FileName = path;
                return true;
            }
            catch (Exception)
            {
                // The finally block still runs after a failure, closing dropped gateways and
                // rebuilding the tree from whatever Configuration then holds.
                return false;
            }
            finally
            {
                // Only gateways the configuration no longer holds are closed; those still held
                // keep their connection.
                foreach (MivanorGateway gw in before)
                    if (!Configuration.Gateways.Contains(gw)) gw.closeConnection();
                rebuildTree();
            }
        }

        /// <summary>
        /// Writes Configuration as .cnf text to path (MivanorConfiguration.saveToStream). False when
        /// the file cannot be written.
        /// </summary>
        public bool saveConfiguration(string path)
        {
            try
            {
                // StreamWriter(path) creates the file or overwrites an existing one.
                using (StreamWriter writer = new StreamWriter(path))
                    Configuration.saveToStream(writer);
                // Set only on success; saveWithDialog proposes this name the next time.
                Configuration.FileName = path;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Pairs of display text and pattern separated by "|", as FileDialog.Filter expects.
        /// </summary>
        private const string CnfFilter = "Configuration (*.cnf)|*.cnf|All files (*.*)|*.*";

        private void openWithDialog()
        {
            using (OpenFileDialog d = new OpenFileDialog { Filter = CnfFilter })
            {
                // openConfiguration runs only after OK, and the message appears only when it
                // returns false.
                if (d.ShowDialog(this) == DialogResult.OK && !openConfiguration(d.FileName))
                    MessageBox.Show(this, text("MainMsgOpen", "The configuration could not be read."), Text);
            }
        }

        private void saveWithDialog()
        {
            // The dialog starts with the file name of the last successful open or save.
            using (SaveFileDialog d = new SaveFileDialog { Filter = CnfFilter, FileName = Configuration.FileName })
            {
                if (d.ShowDialog(this) == DialogResult.OK && !saveConfiguration(d.FileName))
                    MessageBox.Show(this, text("MainMsgSave", "The configuration could not be written."), Text);
            }
        }

        #endregion

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // ClosingApp is set before any gateway is closed.
            CommonAttributes.ClosingApp = true;
            // Stops the IP page's timer before the gateway connections are closed.
            if (ipPage != null) ipPage.timer1.Enabled = false;
            // Every gateway in the configuration is closed before the base handling runs.
            foreach (MivanorGateway gw in Configuration.Gateways) gw.closeConnection();
            base.OnFormClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            // Removed with the same listener and argument used when registering in the
            // constructor.
            N.removeListener(onNotice, 0);
            base.Dispose(disposing);
        }
    }
}
