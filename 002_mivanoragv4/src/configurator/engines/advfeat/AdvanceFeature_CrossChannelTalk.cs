using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.config;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace mivanor.agv4.configurator.engines.advfeat {
    /// <summary>
    /// Editor of the cross-channel rules: commands seen on one channel are sent on to another.
    /// Each rule is "A->B", "A<-B" or "A<->B", and each operand names a gateway by its UUIDs, a
    /// channel letter and a target: "UUID1hex:UUID2hex.B.LE5" (short address 5), ".LG3" (group 3)
    /// or ".LA0" (all).
    /// </summary>
    public class AdvanceFeature_CrossChannelTalk : UserControl, LanguagChangable {
        /// <summary>
        /// The order matches the "Address", "Group", "All" items of the type combos, so
        /// SelectedIndex picks the code.
        /// </summary>
        private static readonly string[] targetCodes = { "LE", "LG", "LA" };
        private static readonly string[] ruleOps = { "->", "<-", "<->" };
        private bool stopHandleEvents;
        private MivanorConfiguration cnfFile = null;
        private UICnfAdvCtrl_CrossChannel selCtrl = null;
        private Panel panel1;
        private AGCheckBox ckRunGW, ckColor;
        private ComboBox cbLeftCh, cbLeftType, cbOp, cbRightCh, cbRightType;
        private NumericUpDown nuLeft, nuRight;
        private ListBox lbRules;
        private Button btnAdd, btnRemove;

        public AdvanceFeature_CrossChannelTalk() {
            panel1 = new Panel { Dock = DockStyle.Fill, AutoScroll = true, Name = "panel1" };
            ckRunGW = AdvanceFeatureLayout.addCheck(panel1, "ckRunGW", "Run in the gateway", 0, onChanged);
            ckColor = AdvanceFeatureLayout.addCheck(panel1, "ckColor", "Pass colour commands", 1, onChanged);
            int y = 10 + 2 * AdvanceFeatureLayout.RowHeight;
            cbLeftCh = addCombo("cbLeftCh", 10, y, 230);
            cbLeftType = addCombo("cbLeftType", 245, y, 90, "Address", "Group", "All");
            // 63 is the largest short address. The same box serves groups and "All", and its
            // number is appended for every type.
            nuLeft = new NumericUpDown { Name = "nuLeft", Location = new Point(340, y), Size = new Size(50, 24), Maximum = 63 };
            cbOp = addCombo("cbOp", 395, y, 60, ruleOps);
            y += AdvanceFeatureLayout.RowHeight;
            cbRightCh = addCombo("cbRightCh", 10, y, 230);
            cbRightType = addCombo("cbRightType", 245, y, 90, "Address", "Group", "All");
            nuRight = new NumericUpDown { Name = "nuRight", Location = new Point(340, y), Size = new Size(50, 24), Maximum = 63 };
            panel1.Controls.Add(nuLeft);
            panel1.Controls.Add(nuRight);
            y += AdvanceFeatureLayout.RowHeight;
            btnAdd = new Button { Name = "btnAdd", Text = "Add Rule", Location = new Point(10, y), Size = new Size(120, 28) };
            btnAdd.Click += btnAdd_Click;
            btnRemove = new Button { Name = "btnRemove", Text = "Remove Rule", Location = new Point(140, y), Size = new Size(120, 28) };
            btnRemove.Click += btnRemove_Click;
            lbRules = new ListBox { Name = "lbRules", Location = new Point(10, y + 34), Size = new Size(450, 150) };
            panel1.Controls.Add(btnAdd);
            panel1.Controls.Add(btnRemove);
            panel1.Controls.Add(lbRules);
            Controls.Add(panel1);
            changeLanguageTextAtPost();
        }

        private ComboBox addCombo(string name, int x, int y, int w, params string[] items) {
            ComboBox cb = new ComboBox { Name = name, DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(x, y), Size = new Size(w, 24) };
            cb.Items.AddRange(items);
            // An empty item list leaves no selection; the channel combos are filled later in
            // changeWorkingObject.
            if (items.Length > 0) cb.SelectedIndex = 0;
            panel1.Controls.Add(cb);
            return cb;
        }

        public void changeWorkingObject(MivanorConfiguration cF, UICnfAdvCtrl_CrossChannel ctrl) {
            cnfFile = cF;
            selCtrl = ctrl;
            cbLeftCh.Items.Clear();
            cbRightCh.Items.Clear();
            // Channel ids of every gateway of the configuration: "UUID1hex:UUID2hex.<letter>".
            foreach (MivanorGateway gw in cF.Gateways) {
                var inf = gw.Cache.DeviceInformation;
                for (int i = 0; i < gw.Channels.Length; i++) {
                    // With UUIDs 0x12 and 0xAB, the third channel reads "12:AB.C".
                    string id = inf.DeviceUUID1.ToString("X") + ":" + inf.DeviceUUID2.ToString("X") + "." + (char)('A' + i);
                    cbLeftCh.Items.Add(id);
                    cbRightCh.Items.Add(id);
                }
            }
            if (cbLeftCh.Items.Count > 0) {
                cbLeftCh.SelectedIndex = 0;
                // The right side defaults to the second channel, or to the first when there is
                // only one.
                cbRightCh.SelectedIndex = Math.Min(1, cbRightCh.Items.Count - 1);
            }
            updateDALIText();
        }

        public void updateDALIText() {
            if (selCtrl == null) return;
            stopHandleEvents = true;
            try {
                ckRunGW.Checked = selCtrl.RunInGateway;
                ckColor.Checked = selCtrl.EnableColorCommand;
                lbRules.Items.Clear();
                foreach (string s in selCtrl.Converters) lbRules.Items.Add(s);
            } finally {
                stopHandleEvents = false;
            }
        }

        private void onChanged(object sender, EventArgs e) {
            if (stopHandleEvents || selCtrl == null) return;
            selCtrl.RunInGateway = ckRunGW.Checked;
            selCtrl.EnableColorCommand = ckColor.Checked;
        }

        /// <summary>
        /// A rule from a channel target to itself, or one already listed, is not added.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e) {
            if (selCtrl == null || cbLeftCh.SelectedIndex < 0 || cbRightCh.SelectedIndex < 0) return;
            // The type combos always have a selection because addCombo sets index 0. Example rule:
            // "12:AB.A.LE5->12:AB.B.LG3".
            string l = cbLeftCh.Text + "." + targetCodes[cbLeftType.SelectedIndex] + (int)nuLeft.Value;
            string r = cbRightCh.Text + "." + targetCodes[cbRightType.SelectedIndex] + (int)nuRight.Value;
            string rule = l + cbOp.Text + r;
            // Equality is exact text, so "X->Y" and "Y<-X" count as different rules.
            if (l == r || selCtrl.Converters.Contains(rule)) return;
            selCtrl.Converters.Add(rule);
            updateDALIText();
        }

        private void btnRemove_Click(object sender, EventArgs e) {
            if (selCtrl == null || lbRules.SelectedIndex < 0) return;
            // The list is filled from Converters in the same order, so the list index is also the
            // Converters index.
            selCtrl.Converters.RemoveAt(lbRules.SelectedIndex);
            updateDALIText();
        }

        public void changeLanguageTextAtPost() {
            ToolDisplayLanguage.roundDisplayTextByName(this, "UIV4AdvCrossChannel");
        }
    }
}
