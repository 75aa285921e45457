using mivanor.agv4.configurator.engines.sprt;
using mivanor.agv4.configurator.engines.UICtrl;
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.config;
using mivanor.agv4.dali.objs;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace mivanor.agv4.configurator.engines {
    /// <summary>
    /// Region Controls tab of AGV4UI_Main: the gateway's regions with their input controls in a
    /// tree. A region node edits the name, DALI group, fading, scenes and member luminaires (from
    /// the channel caches, each with its UI_LuminaireControlParameters); a control node edits the
    /// control in the SGSE_UI_Option_* panel of its type.
    /// </summary>
    public class AGV4UI_UIRegion : UserControl, LanguagChangable {
        /// <summary>
        /// These are English defaults. changeLanguageTextAtPost replaces them with the language's
        /// texts, so the default region name follows the language.
        /// </summary>
        private Dictionary<string, string> suplTexts = new Dictionary<string, string> {
            { "msgK01", "The region name is already used." }, { "msgK02", "Region" },
            { "msgK03", "Please, confirm that you would like to remove the region." }, { "msgK04", "Auto" } };
        /// <summary>
        /// The order matches the ctlType items, because the selected index picks the type from this
        /// array.
        /// </summary>
        private static readonly UICnfUserInputControls.ControlTypes[] controlTypes = {
            UICnfUserInputControls.ControlTypes.OneState, UICnfUserInputControls.ControlTypes.TwoState,
            UICnfUserInputControls.ControlTypes.Dimmer, UICnfUserInputControls.ControlTypes.SmartLight,
            UICnfUserInputControls.ControlTypes.SmartOccupancy };

        private MivanorGateway gateway = null;
        private UICnfRegion selRegion = null;
        private bool stopHandleEvents = false;
        private List<DALI102Gear> gears = new List<DALI102Gear>();

        private Panel pnLeft, pnEdit;
        private TreeView rgTree;
        private TextBox rgName;
        private Button btnAddRG, btnRenRG, btnDelRG, btnAddCtl, btnDelCtl;
        private ComboBox ctlType;
        private Panel pnRegion;
        private AGCheckBox ckUseGrp;
        private ComboBox cbGroup, cbFade;
        private CheckedListBox lbMembers;
        private UI_LuminaireControlParameters lumParas;
        private ListBox lbScenes;
        private TextBox scNo, scName, scLevel;
        private Button btnAddSc, btnDelSc;
        private SGSE_UI_Option_OneState optOneState = new SGSE_UI_Option_OneState();
        private SGSE_UI_Option_TwoState optTwoState = new SGSE_UI_Option_TwoState();
        private SGSE_UI_Option_Dimmer optDimmer = new SGSE_UI_Option_Dimmer();
        private SGSE_UI_Option_SmartLight optSmartLight = new SGSE_UI_Option_SmartLight();
        private SGSE_UI_Option_Occupancy optOccupancy = new SGSE_UI_Option_Occupancy();

        public AGV4UI_UIRegion() {
            InitializeComponent();
            foreach (Control c in new Control[] { optOneState, optTwoState, optDimmer, optSmartLight, optOccupancy }) c.Dock = DockStyle.Fill;
            changeLanguageTextAtPost();
        }

        public void setAccessDevice(MivanorGateway daligateway) {
            gateway = daligateway;
            selRegion = null;
            updateDALIText();
        }

        /// <summary>
        /// Rebuilds the tree (regions, and under each its input controls) and keeps the selection.
        /// </summary>
        public void updateDALIText() {
            if (gateway == null) return;
            // The nodes are rebuilt, so the selection is kept by object reference. An object that
            // has been removed leaves nothing selected.
            object sel = rgTree.SelectedNode == null ? null : rgTree.SelectedNode.Tag;
            rgTree.BeginUpdate();
            rgTree.Nodes.Clear();
            TreeNode selNode = null;
            foreach (UICnfRegion reg in gateway.UIConfig.Regions) {
                TreeNode rn = rgTree.Nodes.Add(reg.Name);
                rn.Tag = reg;
                if (reg == sel) selNode = rn;
                for (int i = 0; i < reg.UserInputControls.Count; i++) {
                    TreeNode cn = rn.Nodes.Add("#" + (i + 1) + " " + reg.UserInputControls[i].getControlTypeName());
                    cn.Tag = reg.UserInputControls[i];
                    if (reg.UserInputControls[i] == sel) selNode = cn;
                }
                rn.Expand();
            }
            rgTree.EndUpdate();
            // Setting a node raises AfterSelect, which shows its editor. When there is no node to
            // select, the editor is cleared explicitly.
            rgTree.SelectedNode = selNode;
            if (selNode == null) showEditor(null);
        }

        private AGV4UI_Main findMain() {
            // Walks up the parents. It returns null when the page is not inside AGV4UI_Main, and
            // callers then work on gateway.UIConfig.Regions directly.
            for (Control c = Parent; c != null; c = c.Parent) {
                if (c is AGV4UI_Main) return (AGV4UI_Main)c;
            }
            return null;
        }

        /// <summary>
        /// The page's own rule: a name another region has (exact match) is refused.
        /// </summary>
        private bool isNameRefused(string name, UICnfRegion self) {
            AGV4UI_Main main = findMain();
            UICnfRegion found = main != null ? main.isRegionNameFound(name) : gateway.UIConfig.Regions.Find(r => r.Name == name);
            // Renaming a region to its own name is allowed. A refusal also shows the message.
            if (found == null || found == self) return false;
            MessageBox.Show(suplTexts["msgK01"]);
            return true;
        }

        /// <summary>
        /// Adds a region named from the name box, or "Region n" when it is empty.
        /// </summary>
        private void btnAddRG_Click(object sender, EventArgs e) {
            if (gateway == null) return;
            string name = rgName.Text.Trim();
            if (name == "") {
                // Starts at count + 1 and skips names already taken. With two regions and "Region
                // 3" in use, the new one is "Region 4".
                int n = gateway.UIConfig.Regions.Count + 1;
                while (gateway.UIConfig.Regions.Exists(r => r.Name == suplTexts["msgK02"] + " " + n)) n++;
                name = suplTexts["msgK02"] + " " + n;
            }
            if (isNameRefused(name, null)) return;
            UICnfRegion reg = new UICnfRegion();
            reg.Name = name;
            gateway.UIConfig.Regions.Add(reg);
            updateDALIText();
            // Regions are appended and the tree is built in list order, so the new region is the
            // last node; selecting it opens its editor.
            rgTree.SelectedNode = rgTree.Nodes[rgTree.Nodes.Count - 1];
        }

        private void btnRenRG_Click(object sender, EventArgs e) {
            string name = rgName.Text.Trim();
            if (selRegion == null || name == "" || isNameRefused(name, selRegion)) return;
            selRegion.Name = name;
            updateDALIText();
        }

        private void btnDelRG_Click(object sender, EventArgs e) {
            if (selRegion == null) return;
            if (MessageBox.Show(suplTexts["msgK03"], selRegion.Name, MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            AGV4UI_Main main = findMain();
            if (main != null) main.removeOneRegion(selRegion);
            else gateway.UIConfig.Regions.Remove(selRegion);
            selRegion = null;
            updateDALIText();
        }

        /// <summary>
        /// Adds a control of the chosen type to the selected region; its panel fills in the
        /// defaults. The dimmer panel edits one dimmer per region, so a second one is not added.
        /// </summary>
        private void btnAddCtl_Click(object sender, EventArgs e) {
            if (selRegion == null || ctlType.SelectedIndex < 0) return;
            UICnfUserInputControls.ControlTypes tp = controlTypes[ctlType.SelectedIndex];
            UICnfRegionUserInputControl ctl = selRegion.UserInputControls.Find(c => c.ControlType == tp);
            // An existing dimmer is reused and only selected, while every other type always adds a
            // new control.
            if (ctl == null || tp != UICnfUserInputControls.ControlTypes.Dimmer) {
                ctl = new UICnfRegionUserInputControl(tp);
                ctl.ControlRegion = selRegion;
                selRegion.UserInputControls.Add(ctl);
            }
            updateDALIText();
            // The nodes were rebuilt, so the control's node is found by reference in order to
            // select it.
            foreach (TreeNode n in rgTree.Nodes) {
                foreach (TreeNode cn in n.Nodes) {
                    if (cn.Tag == ctl) rgTree.SelectedNode = cn;
                }
            }
        }

        private void btnDelCtl_Click(object sender, EventArgs e) {
            if (rgTree.SelectedNode == null || !(rgTree.SelectedNode.Tag is UICnfRegionUserInputControl)) return;
            // A control node always sits under its region node, whose Tag is the region.
            UICnfRegionUserInputControl ctl = (UICnfRegionUserInputControl)rgTree.SelectedNode.Tag;
            ((UICnfRegion)rgTree.SelectedNode.Parent.Tag).UserInputControls.Remove(ctl);
            // Selecting the parent first makes the rebuild keep the region selected instead of the
            // removed control.
            rgTree.SelectedNode = rgTree.SelectedNode.Parent;
            updateDALIText();
        }

        private void rgTree_AfterSelect(object sender, TreeViewEventArgs e) {
            showEditor(e.Node);
        }

        /// <summary>
        /// Shows the region editor for a region node, the control's panel for a control node.
        /// </summary>
        private void showEditor(TreeNode node) {
            // selRegion is cleared first so that a null node leaves no region selected.
            pnEdit.Controls.Clear();
            selRegion = null;
            if (node == null) return;
            if (node.Tag is UICnfRegion) {
                selRegion = (UICnfRegion)node.Tag;
                rgName.Text = selRegion.Name;
                updateRegionText();
                pnEdit.Controls.Add(pnRegion);
                return;
            }
            UICnfRegionUserInputControl ctl = (UICnfRegionUserInputControl)node.Tag;
            UICnfRegion reg = (UICnfRegion)node.Parent.Tag;
            selRegion = reg;
            Control panel = null;
            switch (ctl.ControlType) {
                case UICnfUserInputControls.ControlTypes.OneState: optOneState.setAccessDevice(gateway, reg, ctl); panel = optOneState; break;
                case UICnfUserInputControls.ControlTypes.TwoState: optTwoState.setAccessDevice(gateway, reg, ctl); panel = optTwoState; break;
                // The dimmer panel gets only the region, which matches one dimmer per region.
                case UICnfUserInputControls.ControlTypes.Dimmer: optDimmer.setAccessDevice(gateway, reg); panel = optDimmer; break;
                case UICnfUserInputControls.ControlTypes.SmartLight: optSmartLight.setAccessDevice(gateway, reg, ctl); panel = optSmartLight; break;
                case UICnfUserInputControls.ControlTypes.SmartOccupancy: optOccupancy.setAccessDevice(gateway, reg, ctl); panel = optOccupancy; break;
            }
            if (panel != null) {
                pnEdit.Controls.Add(panel);
                foreach (Control c in panel.Controls) c.PerformLayout();
            }
        }

        private void updateRegionText() {
            // Filling the boxes and the member list raises their change events, and the flag keeps
            // those handlers from writing back. The finally block clears the flag even when
            // filling fails.
            stopHandleEvents = true;
            try {
                ckUseGrp.Checked = selRegion.UseDALIGroup;
                // Item 0 is Auto and item n+1 is group n, so group 5 shows as item 6. A value of
                // -1, or 16 and above, shows Auto.
                cbGroup.SelectedIndex = selRegion.DALIGroupNo >= 0 && selRegion.DALIGroupNo < 16 ? selRegion.DALIGroupNo + 1 : 0;
                // A fading speed out of range shows the first fade time.
                cbFade.SelectedIndex = selRegion.FadingSpeed >= 0 && selRegion.FadingSpeed < cbFade.Items.Count ? selRegion.FadingSpeed : 0;
                lbMembers.Items.Clear();
                // Gears of the channel caches as they are now, as the gateway tree lists them.
                gears.Clear();
                // gears and the lbMembers items share indices, and the ItemCheck and selection
                // handlers rely on that. Gears that do not reply are left out, so a member with
                // such a gear stays in MemberUIs without being shown.
                foreach (DALIChannelControl ch in gateway.Channels) {
                    if (ch == null) continue;
                    foreach (DALI102Gear g in ch.Cache.Gears) {
                        if (g != null && !g.Status.NoReply) gears.Add(g);
                    }
                }
                foreach (DALI102Gear g in gears) {
                    // The label starts with the channel letter counted from 'A', then the short
                    // address: channel 1, address 5 gives "B5".
                    lbMembers.Items.Add((char)('A' + g.ChannelID) + g.ShortAddress.Address.ToString() + " " + g.DisplayName,
                        selRegion.MemberUIs.Exists(m => m.MemberGear == g));
                }
                lumParas.setControlParameters(null);
                lbScenes.Items.Clear();
                // ScenesID, SceneName and ScenesDefault are parallel lists. The last two may be
                // shorter, and a missing name or level then shows empty.
                for (int i = 0; i < selRegion.ScenesID.Count; i++) {
                    lbScenes.Items.Add("S" + selRegion.ScenesID[i] + " " + (i < selRegion.SceneName.Count ? selRegion.SceneName[i] : "")
                        + " : " + (i < selRegion.ScenesDefault.Count ? selRegion.ScenesDefault[i].ToString() : ""));
                }
            } finally {
                stopHandleEvents = false;
            }
        }

        private void groupOrFade_Changed(object sender, EventArgs e) {
            if (stopHandleEvents || selRegion == null) return;
            selRegion.UseDALIGroup = ckUseGrp.Checked;
            // This is the inverse of the display: Auto stores -1, and G5 stores 5.
            selRegion.DALIGroupNo = cbGroup.SelectedIndex - 1;
            // When nothing is selected (-1), fading speed 0 is stored.
            selRegion.FadingSpeed = Math.Max(0, cbFade.SelectedIndex);
        }

        /// <summary>
        /// A luminaire checked joins the region with a dimmer control option (and colour
        /// temperature for a DT8 gear); unchecked, it leaves it.
        /// </summary>
        private void lbMembers_ItemCheck(object sender, ItemCheckEventArgs e) {
            if (stopHandleEvents || selRegion == null) return;
            // ItemCheck runs before the state changes, so NewValue is the coming state, and
            // gears[e.Index] is the gear of the clicked item.
            DALI102Gear g = gears[e.Index];
            UICnfDeviceAccessParameter m = selRegion.MemberUIs.Find(x => x.MemberGear == g);
            // A member is added only when no entry exists, which keeps one entry per gear.
            if (e.NewValue == CheckState.Checked && m == null) {
                m = new UICnfDeviceAccessParameter();
                m.MemberGear = g;
                m.OwnerRegion = selRegion;
                m.UIControlOptions.Add(UICnfDeviceAccessParameter.UIControlOption.uiocDimmer);
                if (g.hasDeviceType(DeviceInformation.DEVICE_TYPE_DT8)) m.UIControlOptions.Add(UICnfDeviceAccessParameter.UIControlOption.uiocColorTemp);
                selRegion.MemberUIs.Add(m);
            }
            else if (e.NewValue != CheckState.Checked && m != null) {
                // Removing the member also drops its control options.
                selRegion.MemberUIs.Remove(m);
                m = null;
            }
            lumParas.setControlParameters(m);
        }

        private void lbMembers_SelectedIndexChanged(object sender, EventArgs e) {
            if (stopHandleEvents || selRegion == null || lbMembers.SelectedIndex < 0) return;
            // An unchecked luminaire has no entry, so it gets null, as after a refresh.
            lumParas.setControlParameters(selRegion.MemberUIs.Find(x => x.MemberGear == gears[lbMembers.SelectedIndex]));
        }

        /// <summary>
        /// Adds or replaces the scene of that number (0..15) with its name and level (0..254).
        /// </summary>
        private void btnAddSc_Click(object sender, EventArgs e) {
            int no, lv;
            // A number out of range or a level that cannot be parsed is ignored without a message.
            if (selRegion == null || !int.TryParse(scNo.Text, out no) || no < 0 || no > 15) return;
            if (!DALI102Gear.parseDALIArcLevelByLocalString(scLevel.Text, out lv)) return;
            while (selRegion.SceneName.Count < selRegion.ScenesID.Count) selRegion.SceneName.Add("");
            while (selRegion.ScenesDefault.Count < selRegion.ScenesID.Count) selRegion.ScenesDefault.Add(254);
            // After the name and level lists are padded to the ID count with "" and 254, index i
            // lines up in all three. An existing number is replaced, so the numbers set here stay
            // unique.
            int i = selRegion.ScenesID.IndexOf(no);
            if (i < 0) {
                selRegion.ScenesID.Add(no);
                selRegion.SceneName.Add(scName.Text.Trim());
                selRegion.ScenesDefault.Add(lv);
            }
            else {
                selRegion.SceneName[i] = scName.Text.Trim();
                selRegion.ScenesDefault[i] = lv;
            }
            updateRegionText();
        }

        private void btnDelSc_Click(object sender, EventArgs e) {
            // The list items follow ScenesID order, so the selected index is the scene index. The
            // shorter name and level lists are guarded.
            int i = lbScenes.SelectedIndex;
            if (selRegion == null || i < 0) return;
            selRegion.ScenesID.RemoveAt(i);
            if (i < selRegion.SceneName.Count) selRegion.SceneName.RemoveAt(i);
            if (i < selRegion.ScenesDefault.Count) selRegion.ScenesDefault.RemoveAt(i);
            updateRegionText();
        }

        public void changeLanguageTextAtPost() {
            ToolDisplayLanguage.roundDisplayTextByName(this, "UIV4UIRegion");
            ToolDisplayLanguage.roundDisplayTextOfSets(suplTexts, "UIV4UIRegion");
        }

        private Button addButton(Control parent, string name, string text, int x, int y, int w, EventHandler click) {
            Button b = new Button { Name = name, Text = text, Location = new Point(x, y), Size = new Size(w, 28), FlatStyle = FlatStyle.Flat };
            b.Click += click;
            parent.Controls.Add(b);
            return b;
        }

        private Label addLabel(Control parent, string name, string text, int x, int y) {
            Label l = new Label { Name = name, Text = text, Location = new Point(x, y + 4), AutoSize = true };
            parent.Controls.Add(l);
            return l;
        }

        private void InitializeComponent() {
            SuspendLayout();
            pnLeft = new Panel { Dock = DockStyle.Left, Width = 250, Name = "pnLeft" };
            pnEdit = new Panel { Dock = DockStyle.Fill, Name = "pnEdit" };
            Panel left = new Panel { Dock = DockStyle.Bottom, Height = 170, Name = "pnRGBtns" };
            rgTree = new TreeView { Dock = DockStyle.Fill, Name = "rgTree", HideSelection = false };
            rgTree.AfterSelect += rgTree_AfterSelect;
            rgName = new TextBox { Name = "rgName", Location = new Point(4, 4), Size = new Size(240, 24) };
            left.Controls.Add(rgName);
            btnAddRG = addButton(left, "btnAddRG", "Add Region", 4, 32, 78, btnAddRG_Click);
            btnRenRG = addButton(left, "btnRenRG", "Rename", 85, 32, 78, btnRenRG_Click);
            btnDelRG = addButton(left, "btnDelRG", "Remove", 166, 32, 78, btnDelRG_Click);
            ctlType = new ComboBox { Name = "ctlType", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(4, 68), Size = new Size(240, 24) };
            foreach (var t in controlTypes) ctlType.Items.Add(UICnfUserInputControls.getControlTypeName(t));
            ctlType.SelectedIndex = 0;
            left.Controls.Add(ctlType);
            btnAddCtl = addButton(left, "btnAddCtl", "Add Control", 4, 96, 118, btnAddCtl_Click);
            btnDelCtl = addButton(left, "btnDelCtl", "Remove Control", 126, 96, 118, btnDelCtl_Click);
            pnLeft.Controls.Add(rgTree);
            pnLeft.Controls.Add(left);

            pnRegion = new Panel { Dock = DockStyle.Fill, AutoScroll = true, Name = "pnRegion" };
            ckUseGrp = new AGCheckBox { Name = "ckUseGrp", Text = "Use DALI group", Location = new Point(10, 10), Size = new Size(150, 24) };
            ckUseGrp.CheckedChanged += groupOrFade_Changed;
            pnRegion.Controls.Add(ckUseGrp);
            cbGroup = new ComboBox { Name = "cbGroup", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(170, 10), Size = new Size(90, 24) };
            cbGroup.Items.Add(suplTexts["msgK04"]);
            for (int i = 0; i < 16; i++) cbGroup.Items.Add("G" + i);
            cbGroup.SelectedIndexChanged += groupOrFade_Changed;
            pnRegion.Controls.Add(cbGroup);
            addLabel(pnRegion, "lbFade", "Fading time", 280, 10);
            cbFade = new ComboBox { Name = "cbFade", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(370, 10), Size = new Size(90, 24) };
            cbFade.Items.AddRange(FadingTimeCalculator.FadeTime);
            cbFade.SelectedIndexChanged += groupOrFade_Changed;
            pnRegion.Controls.Add(cbFade);
            addLabel(pnRegion, "lbMembersCap", "Luminaires", 10, 40);
            lbMembers = new CheckedListBox { Name = "lbMembers", CheckOnClick = true, Location = new Point(10, 64), Size = new Size(250, 200) };
            lbMembers.ItemCheck += lbMembers_ItemCheck;
            lbMembers.SelectedIndexChanged += lbMembers_SelectedIndexChanged;
            pnRegion.Controls.Add(lbMembers);
            addLabel(pnRegion, "lbScenesCap", "Scenes (number, name, level)", 10, 270);
            lbScenes = new ListBox { Name = "lbScenes", Location = new Point(10, 330), Size = new Size(250, 120) };
            scNo = new TextBox { Name = "scNo", Location = new Point(10, 296), Size = new Size(40, 24) };
            scName = new TextBox { Name = "scName", Location = new Point(54, 296), Size = new Size(110, 24) };
            scLevel = new TextBox { Name = "scLevel", Location = new Point(168, 296), Size = new Size(50, 24), Text = "254" };
            pnRegion.Controls.AddRange(new Control[] { lbScenes, scNo, scName, scLevel });
            btnAddSc = addButton(pnRegion, "btnAddSc", "Set", 222, 294, 50, btnAddSc_Click);
            btnDelSc = addButton(pnRegion, "btnDelSc", "Remove Scene", 10, 454, 120, btnDelSc_Click);
            lumParas = new UI_LuminaireControlParameters { Name = "lumParas", Location = new Point(280, 40) };
            pnRegion.Controls.Add(lumParas);

            Controls.Add(pnEdit);
            Controls.Add(pnLeft);
            Name = "AGV4UI_UIRegion";
            Size = new Size(1044, 554);
            ResumeLayout(false);
        }
    }
}
