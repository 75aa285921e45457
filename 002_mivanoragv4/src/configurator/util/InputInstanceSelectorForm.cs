/*
 * A borderless dialog that lists a gateway's DALI input instances in a tree of channel, device and
 * instance nodes, and lets the user tick instances. The tree is rebuilt from the gateway cache by
 * reusing nodes by position and removing the extra ones. maxInputInstances picks the mode: -1 is
 * single selection with one preselected instance, 0 allows any number and a positive value is a
 * limit. The two check handlers keep selectedInsts in step with the ticks and enforce that mode,
 * while stopHandling shuts them off during changes made by code. The caller reads selectedInsts
 * and Cancelled after the form closes.
 */
namespace mivanor.agv4.configurator.util
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using mivanor.agv4.dali;
    using mivanor.agv4.dali.api;
    using System.Runtime.CompilerServices;
    using mivanor.agv4.dali.objs;

    public class InputInstanceSelectorForm : Form
    {
        #region widgets_layouts
        private IContainer components;
        private Label label1;
        private Button btnOkay;
        private Panel panel1;
        private Panel panel4;
        private Panel panel2;
        private AGTreeView inpInsts2;
        private Button btnCanel;
        #endregion
        #region DefaultCancelClickArgument
        /// <summary>
        /// Set to true by the Cancel button and to false by Okay; closing the form another way
        /// leaves its earlier value, false by default.
        /// </summary>
        public bool Cancelled;
        public bool Finished;
        public readonly CancelObject Cancel = new CancelObject();
        #endregion

        private MivanorGateway gateway;
        private InputInstanceSelectFilter filter;
        /// <summary>
        /// -1 means one instance only, 0 means no limit and a positive value is the most instances
        /// that can be ticked.
        /// </summary>
        private int maxInputInstances;
        /// <summary>
        /// True while code sets check states, so the check handlers ignore those changes.
        /// </summary>
        private bool stopHandling;

        public object Parameter1;
        public object Parameter2;
        public object Parameter3;

        /// <summary>
        /// Filled while the tree is built, from ticked nodes, and then changed by the check
        /// handlers; it is not cleared when the tree is rebuilt.
        /// </summary>
        public List<DALI103InputInstance> selectedInsts = new List<DALI103InputInstance>();

        public void reloadDisplayString()
        {
            // Each label is looked up under the GENERALSTATUS group, with the control's current
            // text passed in too.
            this.label1.Text = ToolDisplayLanguage.getDisplayText("GENERALSTATUS", "plsSelectInpInst",
                  this.label1.Text, null);
            this.btnCanel.Text = ToolDisplayLanguage.getDisplayText("GENERALSTATUS", "btnCNCL",
                  this.btnCanel.Text, null);
            this.btnOkay.Text = ToolDisplayLanguage.getDisplayText("GENERALSTATUS", "btnOkay",
                this.btnOkay.Text, null);

        }

        public InputInstanceSelectorForm(MivanorGateway gw, InputInstanceSelectFilter fl, int maxInsts)
        {
            // The controls must exist before the tree is filled, and selectedInsts must be set up
            // before renewInputInstanceList reads it for the check states.
            InitializeComponent();
            this.gateway = gw;
            this.filter = fl;
            this.maxInputInstances = maxInsts;
            this.Finished = false;
            reloadDisplayString();
            renewInputInstanceList();
        }

        /// <summary>
        /// Multi-select without a limit.
        /// </summary>
        public InputInstanceSelectorForm(MivanorGateway gw, InputInstanceSelectFilter fl) : this(gw, fl, 0)
        {
        }

        public InputInstanceSelectorForm(MivanorGateway gw, InputInstanceSelectFilter fl, DALI103InputInstance selInst)
        {
            InitializeComponent();
            this.gateway = gw;
            this.filter = fl;
            // Single-selection mode; the given instance is placed in the list first so its node
            // starts ticked.
            this.maxInputInstances = -1;
            this.selectedInsts.Add(selInst);
            this.Finished = false;
            reloadDisplayString();
            renewInputInstanceList();
        }

        /// <summary>
        /// Fills one channel node with device nodes and their instance nodes, reusing child nodes
        /// by position and removing any that are left over.
        /// </summary>
        private void renewInputDeviceList(TreeNode channel, DALIChannelControl chnl)
        {
            int devCounter = 0;
            stopHandling = true;
            for (int i = 0; i < ((APIDALIChannelControl)chnl).Cache.Inputs.Length; i++)
            {
                DALI103Inputs dev = ((APIDALIChannelControl)chnl).Cache.Inputs[i];
                TreeNode device = null;
                // With this setting on, devices that gave no reply or have no short address are
                // left out.
                if (CommonAttributes.DALI_ListFoundDevices)
                {
                    if (dev.Status.NoReply || dev.Status.NoShortAddr)
                        continue;
                }

                if (filter != null)
                {
                    if (!filter.isDeviceSupported(dev))
                    {
                        continue;
                    }
                }

                var insts = dev.Instances;

                if (filter != null)
                {
                    // This count uses the same test as the instance loop below, so a device node
                    // is only made when at least one of its instances will get a node.
                    int notSupportedInstCount = 0;
                    for (int j = 0; j < insts.Count; j++)
                    {
                        var inst = insts[j];
                        if (!filter.isInstanceSupported(inst))
                        {
                            notSupportedInstCount++;
                        }
                    }
                    if (notSupportedInstCount == 0)
                        continue;
                }

                // The label is the channel letter plus the device index: channel ID 1 and index 5
                // give "B5 - [name]".
                string devText = (((char)('A' + ((APIDALIChannelControl)chnl).ChannelID))).ToString() + i.ToString() + " - [" +
                                 dev.DisplayName + "]";
                if (channel.Nodes.Count > devCounter)
                {
                    device = channel.Nodes[devCounter];
                    device.Text = devText;
                }
                else
                {
                    device = channel.Nodes.Add(devText);
                }
                devCounter++;

                int insCounter = 0;
                for (int k = 0; k < insts.Count; k++)
                {
                    var inst = insts[k];

                    if (filter != null)
                    {
                        if (filter.isInstanceSupported(inst))
                            continue;
                    }

                    // k is the instance's index in the device, so numbers skipped by the filter
                    // leave gaps such as "#0" and "#2".
                    string instText = "#" + k + " - [" + inst.DisplayName + "]";
                    TreeNode instance = null;
                    if (insCounter >= device.Nodes.Count)
                    {
                        instance = device.Nodes.Add(instText);
                    }
                    else
                    {
                        instance = device.Nodes[insCounter];
                    }
                    instance.Tag = inst;
                    instance.Text = instText;

                    // In single mode only the instance equal to the first selected one is ticked;
                    // in other modes the filter's isUsedBySelf decides.
                    if (this.maxInputInstances == -1)
                    {
                        if (this.selectedInsts.Count > 0)
                        {
                            instance.Checked = (inst == this.selectedInsts[0]);
                        }
                        else
                        {
                            instance.Checked = false;
                        }
                    }
                    else
                    {
                        instance.Checked = filter != null && filter.isUsedBySelf(inst);
                    }
                    // Ticked instances are added once, so the list already matches the tree when
                    // the dialog opens.
                    if (instance.Checked && !this.selectedInsts.Contains(inst))
                    {
                        this.selectedInsts.Add(inst);
                    }
                    insCounter++;
                }

                while (device.Nodes.Count > insCounter)
                {
                    device.Nodes.RemoveAt(device.Nodes.Count - 1);
                }
            }
            while (channel.Nodes.Count > devCounter)
            {
                channel.Nodes.RemoveAt(channel.Nodes.Count - 1);
            }
            stopHandling = false;
        }

        /// <summary>
        /// Rebuilds the whole tree, with one node per gateway channel labelled by letter, inside
        /// BeginUpdate and EndUpdate so it redraws once.
        /// </summary>
        private void renewInputInstanceList()
        {
            int chnlCounter = 0;
            this.inpInsts2.BeginUpdate();
            for (int i = 0; i < this.gateway.Channels.Length; i++)
            {
                DALIChannelControl chnl = this.gateway.Channels[i];
                string text = this.gateway.Cache.DeviceInformation.DeviceName + " - Channel " + ((char)('A' + i)).ToString();
                TreeNode channelNode = null;
                // The sample nodes made by InitializeComponent are reused here and renamed, or
                // removed below if there are fewer channels.
                if (i < this.inpInsts2.Nodes.Count)
                {
                    channelNode = this.inpInsts2.Nodes[i];
                    channelNode.Text = text;
                }
                else
                {
                    channelNode = this.inpInsts2.Nodes.Add(text);
                }
                this.renewInputDeviceList(channelNode, chnl);
                chnlCounter++;
            }
            while (this.inpInsts2.Nodes.Count > chnlCounter)
            {
                // Removing at the same index repeatedly deletes every node past the channel count.
                this.inpInsts2.Nodes.RemoveAt(chnlCounter);
            }
            this.inpInsts2.EndUpdate();
            this.inpInsts2.ExpandAll();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Cancelled = true;
            this.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Cancelled = false;
            this.Close();
        }

        private void inpInsts2_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // Changes made by code while stopHandling is set are let through unchecked.
            if (this.stopHandling)
            {
                return;
            }
            if (e.Node == null)
            {
                return;
            }

            object t = e.Node.Tag;
            // Only nodes tagged with an input instance can be ticked, so channel and device nodes
            // always refuse.
            if (t == null || !(t is DALI103InputInstance))
            {
                e.Cancel = true;
                return;
            }

            if (this.maxInputInstances == -1)
            {
                // Single mode does no counting here; AfterCheck replaces the selection instead.
                return;
            }

            if (!e.Node.Checked)
            {
                if (!this.selectedInsts.Contains((DALI103InputInstance)t))
                {
                    // A new tick is allowed while under the limit: with a limit of 2 and two
                    // selected, the third tick is refused; a limit of 0 never refuses.
                    if (this.maxInputInstances == 0 || this.selectedInsts.Count < this.maxInputInstances)
                    {
                        this.selectedInsts.Add((DALI103InputInstance)t);
                        return;
                    }
                }
                e.Cancel = true;
            }
            else
            {
                if (this.selectedInsts.Contains((DALI103InputInstance)t))
                {
                    // Unticking removes the instance from the selection before the node changes.
                    this.selectedInsts.Remove((DALI103InputInstance)t);
                }
            }
        }

        private void inpInsts2_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (this.stopHandling)
            {
                return;
            }

            object t = e.Node.Tag;

            if (t == null || !(t is DALI103InputInstance))
            {
                return;
            }

            DALI103InputInstance ii = (DALI103InputInstance)t;

            // Single mode: the clicked instance becomes the only selection and the whole tree is
            // reset to match, with handlers off so these changes do not call back in.
            if (this.maxInputInstances == -1)
            {
                this.stopHandling = true;
                this.selectedInsts.Clear();
                this.selectedInsts.Add(ii);

                this.inpInsts2.SuspendLayout();
                foreach (TreeNode ch in this.inpInsts2.Nodes)
                {
                    ch.Checked = false;
                    foreach (TreeNode dev in ch.Nodes)
                    {
                        dev.Checked = false;
                        foreach (TreeNode inst in dev.Nodes)
                        {
                            // Unticking the ticked instance also ends here and ticks it again, so
                            // in this mode a selection can only be moved, not removed.
                            inst.Checked = inst.Tag == ii;
                        }
                    }
                }
                this.inpInsts2.ResumeLayout();
                this.stopHandling = false;
                return;
            }

            // In the other modes this keeps the list in step with the node, and the Contains
            // checks avoid duplicates after BeforeCheck has already added or removed the instance.
            if (e.Node.Checked)
            {
                if (!this.selectedInsts.Contains((DALI103InputInstance)t))
                {
                    this.selectedInsts.Add((DALI103InputInstance)t);
                }
            }
            else
            {
                if (this.selectedInsts.Contains((DALI103InputInstance)t))
                {
                    this.selectedInsts.Remove((DALI103InputInstance)t);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout; the sample tree nodes added here are replaced by
        /// renewInputInstanceList as soon as the constructor runs.
        /// </summary>
        private void InitializeComponent()
        {
            TreeNode node0 = new TreeNode("Node2");
            TreeNode node1 = new TreeNode("Node3");
            TreeNode node2 = new TreeNode("Node4");
            TreeNode node3 = new TreeNode("Node0", new TreeNode[] { node0, node1, node2 });
            TreeNode node4 = new TreeNode("Node5");
            TreeNode node5 = new TreeNode("Node6");
            TreeNode node6 = new TreeNode("Node7");
            TreeNode nodeCh2 = new TreeNode("Node1", new TreeNode[] { node4, node5, node6 });
            this.label1 = new Label();
            this.btnOkay = new Button();
            this.panel1 = new Panel();
            this.panel4 = new Panel();
            this.inpInsts2 = new AGTreeView();
            this.panel2 = new Panel();
            this.btnCanel = new Button();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            base.SuspendLayout();
            this.label1.Dock = DockStyle.Top;
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Padding = new Padding(0, 10, 0, 0);
            this.label1.Size = new Size(578, 46);
            this.label1.TabIndex = 1;
            this.label1.Text = "Please, select the input instancces:";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.btnOkay.Dock = DockStyle.Left;
            this.btnOkay.FlatStyle = FlatStyle.Flat;
            this.btnOkay.Location = new Point(24, 4);
            this.btnOkay.Name = "btnOkay";
            this.btnOkay.Size = new Size(190, 32);
            this.btnOkay.TabIndex = 2;
            this.btnOkay.Text = "Okay";
            this.btnOkay.UseVisualStyleBackColor = true;
            this.btnOkay.Click += new EventHandler(this.button1_Click);
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Margin = new Padding(2, 3, 2, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(580, 440);
            this.panel1.TabIndex = 3;
            this.panel4.Controls.Add(this.inpInsts2);
            this.panel4.Dock = DockStyle.Fill;
            this.panel4.Location = new Point(0, 46);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new Padding(19, 3, 19, 8);
            this.panel4.Size = new Size(578, 348);
            this.panel4.TabIndex = 7;
            this.inpInsts2.BackColor = Color.LightCyan;
            this.inpInsts2.BorderStyle = BorderStyle.FixedSingle;
            this.inpInsts2.CheckBoxList = new bool[]
            {
                false,
                false,
                true
            };
            this.inpInsts2.Dock = DockStyle.Fill;
            this.inpInsts2.DrawMode = TreeViewDrawMode.OwnerDrawAll;
            this.inpInsts2.FullRowSelect = true;
            this.inpInsts2.HideSelection = false;
            this.inpInsts2.ItemHeight = 24;
            this.inpInsts2.Location = new Point(19, 3);
            this.inpInsts2.Name = "inpInsts2";
            node0.Name = "Node2";
            node0.Text = "Node2";
            node1.Name = "Node3";
            node1.Text = "Node3";
            node2.Name = "Node4";
            node2.Text = "Node4";
            node3.Name = "Node0";
            node3.Text = "Node0";
            node4.Name = "Node5";
            node4.Text = "Node5";
            node5.Name = "Node6";
            node5.Text = "Node6";
            node6.Name = "Node7";
            node6.Text = "Node7";
            nodeCh2.Name = "Node1";
            nodeCh2.Text = "Node1";
            this.inpInsts2.Nodes.AddRange(new TreeNode[] { node3, nodeCh2});
            this.inpInsts2.ReadOnly = false;
            this.inpInsts2.RingColor = Color.Red;
            this.inpInsts2.Size = new Size(540, 337);
            this.inpInsts2.TabIndex = 0;
            this.inpInsts2.BeforeCheck += new TreeViewCancelEventHandler(this.inpInsts2_BeforeCheck);
            this.inpInsts2.AfterCheck += new TreeViewEventHandler(this.inpInsts2_AfterCheck);
            this.panel2.Controls.Add(this.btnOkay);
            this.panel2.Controls.Add(this.btnCanel);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 394);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new Padding(24, 4, 24, 8);
            this.panel2.Size = new Size(578, 44);
            this.panel2.TabIndex = 6;
            this.btnCanel.Dock = DockStyle.Right;
            this.btnCanel.FlatStyle = FlatStyle.Flat;
            this.btnCanel.Location = new Point(364, 4);
            this.btnCanel.Name = "btnCanel";
            this.btnCanel.Size = new Size(190, 32);
            this.btnCanel.TabIndex = 3;
            this.btnCanel.Text = "Cancel";
            this.btnCanel.UseVisualStyleBackColor = true;
            this.btnCanel.Click += new EventHandler(this.button2_Click);
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Window;
            base.ClientSize = new Size(580, 440);
            base.Controls.Add(this.panel1);
            this.Font = new Font("Microsoft JhengHei", 9f);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Margin = new Padding(3, 4, 3, 4);
            base.Name = "InputInstanceSelectorForm";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ProcessingMessage";
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
