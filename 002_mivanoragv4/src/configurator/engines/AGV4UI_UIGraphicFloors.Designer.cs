using mivanor.agv4.configurator.util;

namespace mivanor.agv4.configurator.engines
{
    partial class AGV4UI_UIGraphicFloors
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Region 1");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Region 2");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Region 3");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Floor 1", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3});
            this.splitter = new System.Windows.Forms.SplitContainer();
            this.panel7 = new System.Windows.Forms.Panel();
            this.btnClear = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tbpFLInf = new System.Windows.Forms.TabPage();
            this.btnRsetFlPlan = new System.Windows.Forms.Button();
            this.flrName = new System.Windows.Forms.TextBox();
            this.btnChngFlrPla = new System.Windows.Forms.Button();
            this.lbFlName = new System.Windows.Forms.Label();
            this.btnRsetLamps = new System.Windows.Forms.Button();
            this.btnRstArea = new System.Windows.Forms.Button();
            this.tbpDvInf = new System.Windows.Forms.TabPage();
            this.agComboBox1 = new System.Windows.Forms.ComboBox();
            this.lbSelIcon = new System.Windows.Forms.Label();
            this.selObject = new System.Windows.Forms.TextBox();
            this.lbSelDev = new System.Windows.Forms.Label();
            this.xF3_smpFnt = new System.Windows.Forms.Label();
            this.locX = new System.Windows.Forms.TextBox();
            this.locY = new System.Windows.Forms.TextBox();
            this.lbSelXY = new System.Windows.Forms.Label();
            this.popupItems = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.dpOption1 = new System.Windows.Forms.ToolStripMenuItem();
            this.dpOption2 = new System.Windows.Forms.ToolStripMenuItem();
            this.dpOption3 = new System.Windows.Forms.ToolStripMenuItem();
            this.dpOption4 = new System.Windows.Forms.ToolStripMenuItem();
            this.lampSel = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.lamp5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.agFloors = new mivanor.agv4.configurator.util.AGTreeView();
            this.ckbAutoZoom = new mivanor.agv4.configurator.util.AGCheckBox();
            this.ckbLight = new mivanor.agv4.configurator.util.AGCheckBox();
            this.ckbDark = new mivanor.agv4.configurator.util.AGCheckBox();
            this.shLuminaires = new mivanor.agv4.configurator.util.AGCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitter)).BeginInit();
            this.splitter.Panel1.SuspendLayout();
            this.splitter.Panel2.SuspendLayout();
            this.splitter.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tbpFLInf.SuspendLayout();
            this.tbpDvInf.SuspendLayout();
            this.popupItems.SuspendLayout();
            this.lampSel.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitter
            // 
            this.splitter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitter.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitter.Location = new System.Drawing.Point(0, 0);
            this.splitter.Name = "splitter";
            // 
            // splitter.Panel1
            // 
            this.splitter.Panel1.Controls.Add(this.agFloors);
            this.splitter.Panel1.Controls.Add(this.panel7);
            // 
            // splitter.Panel2
            // 
            this.splitter.Panel2.Controls.Add(this.panel2);
            this.splitter.Panel2.Controls.Add(this.tabControl1);
            this.splitter.Size = new System.Drawing.Size(1097, 683);
            this.splitter.SplitterDistance = 200;
            this.splitter.SplitterWidth = 10;
            this.splitter.TabIndex = 13;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.btnClear);
            this.panel7.Controls.Add(this.button9);
            this.panel7.Controls.Add(this.button8);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel7.Location = new System.Drawing.Point(0, 639);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(198, 42);
            this.panel7.TabIndex = 1;
            // 
            // btnClear
            // 
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.Location = new System.Drawing.Point(101, 6);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(60, 32);
            this.btnClear.TabIndex = 2;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // button9
            // 
            this.button9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button9.Location = new System.Drawing.Point(53, 6);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(42, 32);
            this.button9.TabIndex = 1;
            this.button9.Text = "+5";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // button8
            // 
            this.button8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button8.Location = new System.Drawing.Point(5, 6);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(42, 32);
            this.button8.TabIndex = 0;
            this.button8.Text = "+1";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.Controls.Add(this.pictureBox2);
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(885, 550);
            this.panel2.TabIndex = 4;
            this.panel2.Visible = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Location = new System.Drawing.Point(0, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(69, 62);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 3;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(859, 587);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            this.pictureBox1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.pictureBox1_PreviewKeyDown);
            this.pictureBox1.Resize += new System.EventHandler(this.pictureBox1_Resize);
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl1.Controls.Add(this.tbpFLInf);
            this.tabControl1.Controls.Add(this.tbpDvInf);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabControl1.Location = new System.Drawing.Point(0, 550);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(885, 131);
            this.tabControl1.TabIndex = 14;
            // 
            // tbpFLInf
            // 
            this.tbpFLInf.AutoScroll = true;
            this.tbpFLInf.BackColor = System.Drawing.SystemColors.Window;
            this.tbpFLInf.Controls.Add(this.btnRsetFlPlan);
            this.tbpFLInf.Controls.Add(this.flrName);
            this.tbpFLInf.Controls.Add(this.btnChngFlrPla);
            this.tbpFLInf.Controls.Add(this.lbFlName);
            this.tbpFLInf.Controls.Add(this.btnRsetLamps);
            this.tbpFLInf.Controls.Add(this.ckbAutoZoom);
            this.tbpFLInf.Controls.Add(this.btnRstArea);
            this.tbpFLInf.Controls.Add(this.ckbLight);
            this.tbpFLInf.Controls.Add(this.ckbDark);
            this.tbpFLInf.Controls.Add(this.shLuminaires);
            this.tbpFLInf.Location = new System.Drawing.Point(4, 28);
            this.tbpFLInf.Name = "tbpFLInf";
            this.tbpFLInf.Padding = new System.Windows.Forms.Padding(3);
            this.tbpFLInf.Size = new System.Drawing.Size(877, 99);
            this.tbpFLInf.TabIndex = 0;
            this.tbpFLInf.Text = "Floor Information";
            // 
            // btnRsetFlPlan
            // 
            this.btnRsetFlPlan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRsetFlPlan.Location = new System.Drawing.Point(440, 37);
            this.btnRsetFlPlan.Name = "btnRsetFlPlan";
            this.btnRsetFlPlan.Size = new System.Drawing.Size(144, 32);
            this.btnRsetFlPlan.TabIndex = 12;
            this.btnRsetFlPlan.Text = "Reset Floor Plan";
            this.btnRsetFlPlan.UseVisualStyleBackColor = true;
            this.btnRsetFlPlan.Click += new System.EventHandler(this.button2_Click_1);
            // 
            // flrName
            // 
            this.flrName.BackColor = System.Drawing.Color.LightCyan;
            this.flrName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flrName.Location = new System.Drawing.Point(138, 6);
            this.flrName.Name = "flrName";
            this.flrName.Size = new System.Drawing.Size(146, 23);
            this.flrName.TabIndex = 10;
            this.flrName.TextChanged += new System.EventHandler(this.flrName_TextChanged);
            // 
            // btnChngFlrPla
            // 
            this.btnChngFlrPla.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnChngFlrPla.Location = new System.Drawing.Point(290, 37);
            this.btnChngFlrPla.Name = "btnChngFlrPla";
            this.btnChngFlrPla.Size = new System.Drawing.Size(144, 32);
            this.btnChngFlrPla.TabIndex = 0;
            this.btnChngFlrPla.Text = "Change Floor Plan";
            this.btnChngFlrPla.UseVisualStyleBackColor = true;
            this.btnChngFlrPla.Click += new System.EventHandler(this.button1_Click);
            // 
            // lbFlName
            // 
            this.lbFlName.Location = new System.Drawing.Point(8, 7);
            this.lbFlName.Name = "lbFlName";
            this.lbFlName.Size = new System.Drawing.Size(124, 23);
            this.lbFlName.TabIndex = 9;
            this.lbFlName.Text = "Floor Name:";
            this.lbFlName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnRsetLamps
            // 
            this.btnRsetLamps.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRsetLamps.Location = new System.Drawing.Point(740, 37);
            this.btnRsetLamps.Name = "btnRsetLamps";
            this.btnRsetLamps.Size = new System.Drawing.Size(144, 32);
            this.btnRsetLamps.TabIndex = 10;
            this.btnRsetLamps.Text = "Reset Lamps";
            this.btnRsetLamps.UseVisualStyleBackColor = true;
            this.btnRsetLamps.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // btnRstArea
            // 
            this.btnRstArea.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRstArea.Location = new System.Drawing.Point(590, 37);
            this.btnRstArea.Name = "btnRstArea";
            this.btnRstArea.Size = new System.Drawing.Size(144, 32);
            this.btnRstArea.TabIndex = 1;
            this.btnRstArea.Text = "Reset Area";
            this.btnRstArea.UseVisualStyleBackColor = true;
            this.btnRstArea.Click += new System.EventHandler(this.button2_Click);
            // 
            // tbpDvInf
            // 
            this.tbpDvInf.BackColor = System.Drawing.SystemColors.Window;
            this.tbpDvInf.Controls.Add(this.agComboBox1);
            this.tbpDvInf.Controls.Add(this.lbSelIcon);
            this.tbpDvInf.Controls.Add(this.selObject);
            this.tbpDvInf.Controls.Add(this.lbSelDev);
            this.tbpDvInf.Controls.Add(this.xF3_smpFnt);
            this.tbpDvInf.Controls.Add(this.locX);
            this.tbpDvInf.Controls.Add(this.locY);
            this.tbpDvInf.Controls.Add(this.lbSelXY);
            this.tbpDvInf.Location = new System.Drawing.Point(4, 28);
            this.tbpDvInf.Name = "tbpDvInf";
            this.tbpDvInf.Padding = new System.Windows.Forms.Padding(3);
            this.tbpDvInf.Size = new System.Drawing.Size(877, 99);
            this.tbpDvInf.TabIndex = 1;
            this.tbpDvInf.Text = "Selected Object";
            // 
            // agComboBox1
            // 
            this.agComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.agComboBox1.FormattingEnabled = true;
            this.agComboBox1.Items.AddRange(new object[] {
            "Lamp 1",
            "Lamp 2",
            "Lamp 3",
            "Lamp 4",
            "Lamp 5"});
            this.agComboBox1.Location = new System.Drawing.Point(440, 33);
            this.agComboBox1.Name = "agComboBox1";
            this.agComboBox1.Size = new System.Drawing.Size(211, 24);
            this.agComboBox1.TabIndex = 15;
            this.agComboBox1.Visible = false;
            this.agComboBox1.SelectionChangeCommitted += new System.EventHandler(this.agComboBox1_SelectionChangeCommitted);
            // 
            // lbSelIcon
            // 
            this.lbSelIcon.Location = new System.Drawing.Point(310, 35);
            this.lbSelIcon.Name = "lbSelIcon";
            this.lbSelIcon.Size = new System.Drawing.Size(124, 23);
            this.lbSelIcon.TabIndex = 14;
            this.lbSelIcon.Text = "Icon:";
            this.lbSelIcon.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbSelIcon.Visible = false;
            // 
            // selObject
            // 
            this.selObject.BackColor = System.Drawing.SystemColors.Window;
            this.selObject.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.selObject.Location = new System.Drawing.Point(138, 6);
            this.selObject.Name = "selObject";
            this.selObject.ReadOnly = true;
            this.selObject.Size = new System.Drawing.Size(513, 23);
            this.selObject.TabIndex = 13;
            // 
            // lbSelDev
            // 
            this.lbSelDev.Location = new System.Drawing.Point(8, 7);
            this.lbSelDev.Name = "lbSelDev";
            this.lbSelDev.Size = new System.Drawing.Size(124, 23);
            this.lbSelDev.TabIndex = 12;
            this.lbSelDev.Text = "Selected Device:";
            this.lbSelDev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // xF3_smpFnt
            // 
            this.xF3_smpFnt.Font = new System.Drawing.Font("Microsoft JhengHei", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.xF3_smpFnt.Location = new System.Drawing.Point(701, 22);
            this.xF3_smpFnt.Name = "xF3_smpFnt";
            this.xF3_smpFnt.Size = new System.Drawing.Size(130, 23);
            this.xF3_smpFnt.TabIndex = 5;
            this.xF3_smpFnt.Text = "Distribution:";
            this.xF3_smpFnt.Visible = false;
            // 
            // locX
            // 
            this.locX.BackColor = System.Drawing.Color.LightCyan;
            this.locX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.locX.Location = new System.Drawing.Point(138, 35);
            this.locX.Name = "locX";
            this.locX.Size = new System.Drawing.Size(80, 23);
            this.locX.TabIndex = 8;
            this.locX.TextChanged += new System.EventHandler(this.locX_TextChanged);
            // 
            // locY
            // 
            this.locY.BackColor = System.Drawing.Color.LightCyan;
            this.locY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.locY.Location = new System.Drawing.Point(224, 35);
            this.locY.Name = "locY";
            this.locY.Size = new System.Drawing.Size(80, 23);
            this.locY.TabIndex = 9;
            this.locY.TextChanged += new System.EventHandler(this.locX_TextChanged);
            // 
            // lbSelXY
            // 
            this.lbSelXY.Location = new System.Drawing.Point(8, 35);
            this.lbSelXY.Name = "lbSelXY";
            this.lbSelXY.Size = new System.Drawing.Size(124, 23);
            this.lbSelXY.TabIndex = 7;
            this.lbSelXY.Text = "Location (X,Y):";
            this.lbSelXY.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // popupItems
            // 
            this.popupItems.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dpOption1,
            this.dpOption2,
            this.dpOption3,
            this.dpOption4});
            this.popupItems.Name = "popupItems";
            this.popupItems.Size = new System.Drawing.Size(193, 92);
            // 
            // dpOption1
            // 
            this.dpOption1.Name = "dpOption1";
            this.dpOption1.Size = new System.Drawing.Size(192, 22);
            this.dpOption1.Tag = "R1";
            this.dpOption1.Text = "Add Available Regions";
            this.dpOption1.Click += new System.EventHandler(this.dpOption1_Click);
            // 
            // dpOption2
            // 
            this.dpOption2.Name = "dpOption2";
            this.dpOption2.Size = new System.Drawing.Size(192, 22);
            this.dpOption2.Tag = "R5";
            this.dpOption2.Text = "Add Similar Regions";
            this.dpOption2.Click += new System.EventHandler(this.dpOption2_Click);
            // 
            // dpOption3
            // 
            this.dpOption3.Name = "dpOption3";
            this.dpOption3.Size = new System.Drawing.Size(192, 22);
            this.dpOption3.Tag = "R10";
            this.dpOption3.Text = "Add Regions";
            // 
            // dpOption4
            // 
            this.dpOption4.Name = "dpOption4";
            this.dpOption4.Size = new System.Drawing.Size(192, 22);
            this.dpOption4.Tag = "RC";
            this.dpOption4.Text = "Remove Regions";
            // 
            // lampSel
            // 
            this.lampSel.ImageScalingSize = new System.Drawing.Size(36, 36);
            this.lampSel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.lamp5ToolStripMenuItem});
            this.lampSel.Name = "popupItems";
            this.lampSel.Size = new System.Drawing.Size(134, 214);
            this.lampSel.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.lampSel_ItemClicked);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Image = global::mivanor.agv4.Properties.Resources.Lamp_1h;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(133, 42);
            this.toolStripMenuItem1.Tag = "0";
            this.toolStripMenuItem1.Text = "Lamp 1";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Image = global::mivanor.agv4.Properties.Resources.Lamp_2h;
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(133, 42);
            this.toolStripMenuItem2.Tag = "1";
            this.toolStripMenuItem2.Text = "Lamp 2";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Image = global::mivanor.agv4.Properties.Resources.Lamp_3h;
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(133, 42);
            this.toolStripMenuItem3.Tag = "2";
            this.toolStripMenuItem3.Text = "Lamp 3";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Image = global::mivanor.agv4.Properties.Resources.Lamp_4h;
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(133, 42);
            this.toolStripMenuItem4.Tag = "3";
            this.toolStripMenuItem4.Text = "Lamp 4";
            // 
            // lamp5ToolStripMenuItem
            // 
            this.lamp5ToolStripMenuItem.Image = global::mivanor.agv4.Properties.Resources.Lamp_5h;
            this.lamp5ToolStripMenuItem.Name = "lamp5ToolStripMenuItem";
            this.lamp5ToolStripMenuItem.Size = new System.Drawing.Size(133, 42);
            this.lamp5ToolStripMenuItem.Tag = "4";
            this.lamp5ToolStripMenuItem.Text = "Lamp 5";
            // 
            // agFloors
            // 
            this.agFloors.BackColor = System.Drawing.Color.LightCyan;
            this.agFloors.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.agFloors.CheckBoxList = new bool[0];
            this.agFloors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.agFloors.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.agFloors.FullRowSelect = true;
            this.agFloors.HideSelection = false;
            this.agFloors.ItemHeight = 28;
            this.agFloors.Location = new System.Drawing.Point(0, 0);
            this.agFloors.Name = "agFloors";
            treeNode1.Name = "Node1";
            treeNode1.Text = "Region 1";
            treeNode2.Name = "Node2";
            treeNode2.Text = "Region 2";
            treeNode3.Name = "Node4";
            treeNode3.Text = "Region 3";
            treeNode4.Name = "Node0";
            treeNode4.Text = "Floor 1";
            this.agFloors.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode4});
            this.agFloors.ReadOnly = false;
            this.agFloors.RingColor = System.Drawing.Color.OrangeRed;
            this.agFloors.Size = new System.Drawing.Size(198, 639);
            this.agFloors.TabIndex = 0;
            this.agFloors.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.agFloors_AfterSelect);
            this.agFloors.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.agFloors_NodeMouseClick);
            this.agFloors.KeyDown += new System.Windows.Forms.KeyEventHandler(this.agFloors_KeyDown);
            // 
            // ckbAutoZoom
            // 
            this.ckbAutoZoom.Checked = true;
            this.ckbAutoZoom.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbAutoZoom.EditableColor = System.Drawing.Color.LightCyan;
            this.ckbAutoZoom.FocusedColor = System.Drawing.Color.Transparent;
            this.ckbAutoZoom.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.ckbAutoZoom.LeftAlight = true;
            this.ckbAutoZoom.Location = new System.Drawing.Point(618, 7);
            this.ckbAutoZoom.Name = "ckbAutoZoom";
            this.ckbAutoZoom.ReadOnly = false;
            this.ckbAutoZoom.Size = new System.Drawing.Size(158, 24);
            this.ckbAutoZoom.TabIndex = 13;
            this.ckbAutoZoom.Text = "Fit to display area";
            this.ckbAutoZoom.TickColor = System.Drawing.SystemColors.ControlText;
            this.ckbAutoZoom.UseVisualStyleBackColor = true;
            this.ckbAutoZoom.CheckedChanged += new System.EventHandler(this.ckbAutoZoom_CheckedChanged);
            // 
            // ckbLight
            // 
            this.ckbLight.Checked = true;
            this.ckbLight.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbLight.EditableColor = System.Drawing.Color.LightCyan;
            this.ckbLight.FocusedColor = System.Drawing.Color.Transparent;
            this.ckbLight.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.ckbLight.LeftAlight = true;
            this.ckbLight.Location = new System.Drawing.Point(290, 6);
            this.ckbLight.Name = "ckbLight";
            this.ckbLight.ReadOnly = false;
            this.ckbLight.Size = new System.Drawing.Size(158, 24);
            this.ckbLight.TabIndex = 5;
            this.ckbLight.Text = "Light Floor Plan";
            this.ckbLight.TickColor = System.Drawing.SystemColors.ControlText;
            this.ckbLight.UseVisualStyleBackColor = true;
            this.ckbLight.CheckedChanged += new System.EventHandler(this.ckbLight_CheckedChanged);
            // 
            // ckbDark
            // 
            this.ckbDark.EditableColor = System.Drawing.Color.LightCyan;
            this.ckbDark.FocusedColor = System.Drawing.Color.Transparent;
            this.ckbDark.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.ckbDark.LeftAlight = true;
            this.ckbDark.Location = new System.Drawing.Point(454, 6);
            this.ckbDark.Name = "ckbDark";
            this.ckbDark.ReadOnly = false;
            this.ckbDark.Size = new System.Drawing.Size(158, 24);
            this.ckbDark.TabIndex = 6;
            this.ckbDark.Text = "Dark Floor Plan";
            this.ckbDark.TickColor = System.Drawing.SystemColors.ControlText;
            this.ckbDark.UseVisualStyleBackColor = true;
            this.ckbDark.CheckedChanged += new System.EventHandler(this.ckbLight_CheckedChanged);
            // 
            // shLuminaires
            // 
            this.shLuminaires.Checked = true;
            this.shLuminaires.CheckState = System.Windows.Forms.CheckState.Checked;
            this.shLuminaires.EditableColor = System.Drawing.Color.LightCyan;
            this.shLuminaires.FocusedColor = System.Drawing.Color.Transparent;
            this.shLuminaires.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.shLuminaires.LeftAlight = true;
            this.shLuminaires.Location = new System.Drawing.Point(782, 7);
            this.shLuminaires.Name = "shLuminaires";
            this.shLuminaires.ReadOnly = false;
            this.shLuminaires.Size = new System.Drawing.Size(210, 24);
            this.shLuminaires.TabIndex = 4;
            this.shLuminaires.Text = "Show Luminaires";
            this.shLuminaires.TickColor = System.Drawing.SystemColors.ControlText;
            this.shLuminaires.UseVisualStyleBackColor = true;
            this.shLuminaires.CheckedChanged += new System.EventHandler(this.shLuminaires_CheckedChanged);
            // 
            // AGV4UI_UIGraphicFloors
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.splitter);
            this.Font = new System.Drawing.Font("Microsoft JhengHei", 9F);
            this.Name = "AGV4UI_UIGraphicFloors";
            this.Size = new System.Drawing.Size(1097, 683);
            this.splitter.Panel1.ResumeLayout(false);
            this.splitter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitter)).EndInit();
            this.splitter.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tbpFLInf.ResumeLayout(false);
            this.tbpFLInf.PerformLayout();
            this.tbpDvInf.ResumeLayout(false);
            this.tbpDvInf.PerformLayout();
            this.popupItems.ResumeLayout(false);
            this.lampSel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.SplitContainer splitter;
        private System.Windows.Forms.Panel panel7;
        private AGTreeView agFloors;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button btnChngFlrPla;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnRstArea;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.ContextMenuStrip popupItems;
        private System.Windows.Forms.ToolStripMenuItem dpOption1;
        private System.Windows.Forms.ToolStripMenuItem dpOption2;
        private System.Windows.Forms.ToolStripMenuItem dpOption3;
        private System.Windows.Forms.ToolStripMenuItem dpOption4;
        private AGCheckBox shLuminaires;
        private AGCheckBox ckbDark;
        private AGCheckBox ckbLight;
        private System.Windows.Forms.TextBox locY;
        private System.Windows.Forms.TextBox locX;
        private System.Windows.Forms.Label lbSelXY;
        private System.Windows.Forms.Button btnRsetLamps;
        private System.Windows.Forms.Button btnRsetFlPlan;
        private AGCheckBox ckbAutoZoom;
        private System.Windows.Forms.TextBox flrName;
        private System.Windows.Forms.Label lbFlName;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tbpFLInf;
        private System.Windows.Forms.TabPage tbpDvInf;
        private System.Windows.Forms.ComboBox agComboBox1;
        private System.Windows.Forms.Label lbSelIcon;
        private System.Windows.Forms.TextBox selObject;
        private System.Windows.Forms.Label lbSelDev;
        private System.Windows.Forms.Label xF3_smpFnt;
        private System.Windows.Forms.ContextMenuStrip lampSel;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem lamp5ToolStripMenuItem;
    }
}
