using mivanor.agv4.configurator.util;

namespace mivanor.agv4.configurator.engines.UICtrl
{
    partial class SGSE_UI_Option_OneState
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
            this.gbp2_1 = new System.Windows.Forms.GroupBox();
            this.btnSelInps = new System.Windows.Forms.Button();
            this.appCtrl = new mivanor.agv4.configurator.util.AGCheckBox();
            this.caCode = new System.Windows.Forms.TextBox();
            this.inpInsts2 = new mivanor.agv4.configurator.util.AGTreeView();
            this.tbLong = new mivanor.agv4.configurator.util.AGRadioButton();
            this.lbCTLBH = new System.Windows.Forms.Label();
            this.lbCMACT = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tbDouble = new mivanor.agv4.configurator.util.AGRadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.caDimLvs = new System.Windows.Forms.ComboBox();
            this.tbRelease = new mivanor.agv4.configurator.util.AGRadioButton();
            this.tbDown = new mivanor.agv4.configurator.util.AGRadioButton();
            this.tbClick = new mivanor.agv4.configurator.util.AGRadioButton();
            this.tbLongTime = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbp2_3 = new System.Windows.Forms.GroupBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.lbPDSTM = new System.Windows.Forms.Label();
            this.pbtnStuck = new System.Windows.Forms.ComboBox();
            this.label36 = new System.Windows.Forms.Label();
            this.lbDCTM = new System.Windows.Forms.Label();
            this.pbtnDoubClick = new System.Windows.Forms.ComboBox();
            this.lbPDWN3 = new System.Windows.Forms.Label();
            this.lbRLUP2 = new System.Windows.Forms.Label();
            this.lbPDWN2 = new System.Windows.Forms.Label();
            this.label75 = new System.Windows.Forms.Label();
            this.label76 = new System.Windows.Forms.Label();
            this.label77 = new System.Windows.Forms.Label();
            this.label78 = new System.Windows.Forms.Label();
            this.label81 = new System.Windows.Forms.Label();
            this.label82 = new System.Windows.Forms.Label();
            this.label83 = new System.Windows.Forms.Label();
            this.lbRLUP1 = new System.Windows.Forms.Label();
            this.label85 = new System.Windows.Forms.Label();
            this.label86 = new System.Windows.Forms.Label();
            this.label87 = new System.Windows.Forms.Label();
            this.label88 = new System.Windows.Forms.Label();
            this.label89 = new System.Windows.Forms.Label();
            this.lbLPRTM = new System.Windows.Forms.Label();
            this.lbSCCTM = new System.Windows.Forms.Label();
            this.label92 = new System.Windows.Forms.Label();
            this.lbCPD = new System.Windows.Forms.Label();
            this.label94 = new System.Windows.Forms.Label();
            this.label95 = new System.Windows.Forms.Label();
            this.pbtnShortClick = new System.Windows.Forms.ComboBox();
            this.lbPDWN1 = new System.Windows.Forms.Label();
            this.pbtnLongRepeat = new System.Windows.Forms.ComboBox();
            this.IgnoreColoscenes = new mivanor.agv4.configurator.daliforms.gear102.subform.DALIColorPicker();
            this.gbp2_2 = new System.Windows.Forms.GroupBox();
            this.FBIAblue3 = new System.Windows.Forms.Label();
            this.FBIAblue2 = new System.Windows.Forms.Label();
            this.FBIAblue1 = new System.Windows.Forms.Label();
            this.FBIAblue0 = new System.Windows.Forms.Label();
            this.FBIAgreen3 = new System.Windows.Forms.Label();
            this.FBIAgreen2 = new System.Windows.Forms.Label();
            this.FBIAgreen1 = new System.Windows.Forms.Label();
            this.FBIAgreen0 = new System.Windows.Forms.Label();
            this.FBIAred3 = new System.Windows.Forms.Label();
            this.FBIAred2 = new System.Windows.Forms.Label();
            this.FBIAred1 = new System.Windows.Forms.Label();
            this.FBIAred0 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbBLE2 = new System.Windows.Forms.Label();
            this.lbGRN2 = new System.Windows.Forms.Label();
            this.fbInALv = new System.Windows.Forms.ComboBox();
            this.lbRED2 = new System.Windows.Forms.Label();
            this.lbBRT2 = new System.Windows.Forms.Label();
            this.FBACblue3 = new System.Windows.Forms.Label();
            this.fbOnLv = new System.Windows.Forms.ComboBox();
            this.FBACblue2 = new System.Windows.Forms.Label();
            this.FBACblue1 = new System.Windows.Forms.Label();
            this.FBACblue0 = new System.Windows.Forms.Label();
            this.lbFDAACT = new System.Windows.Forms.Label();
            this.lbBLE1 = new System.Windows.Forms.Label();
            this.lbFDATINAC = new System.Windows.Forms.Label();
            this.FBACgreen3 = new System.Windows.Forms.Label();
            this.lbBRT1 = new System.Windows.Forms.Label();
            this.FBACgreen2 = new System.Windows.Forms.Label();
            this.FBACgreen1 = new System.Windows.Forms.Label();
            this.FBACred0 = new System.Windows.Forms.Label();
            this.FBACred1 = new System.Windows.Forms.Label();
            this.FBACgreen0 = new System.Windows.Forms.Label();
            this.FBACred2 = new System.Windows.Forms.Label();
            this.lbGRN1 = new System.Windows.Forms.Label();
            this.FBACred3 = new System.Windows.Forms.Label();
            this.lbRED1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button12 = new System.Windows.Forms.Button();
            this.gbp2_1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gbp2_3.SuspendLayout();
            this.gbp2_2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbp2_1
            // 
            this.gbp2_1.Controls.Add(this.btnSelInps);
            this.gbp2_1.Controls.Add(this.appCtrl);
            this.gbp2_1.Controls.Add(this.caCode);
            this.gbp2_1.Controls.Add(this.inpInsts2);
            this.gbp2_1.Controls.Add(this.tbLong);
            this.gbp2_1.Controls.Add(this.lbCTLBH);
            this.gbp2_1.Controls.Add(this.lbCMACT);
            this.gbp2_1.Controls.Add(this.label10);
            this.gbp2_1.Controls.Add(this.tbDouble);
            this.gbp2_1.Controls.Add(this.label6);
            this.gbp2_1.Controls.Add(this.caDimLvs);
            this.gbp2_1.Controls.Add(this.tbRelease);
            this.gbp2_1.Controls.Add(this.tbDown);
            this.gbp2_1.Controls.Add(this.tbClick);
            this.gbp2_1.Controls.Add(this.tbLongTime);
            this.gbp2_1.Location = new System.Drawing.Point(10, 13);
            this.gbp2_1.Name = "gbp2_1";
            this.gbp2_1.Size = new System.Drawing.Size(484, 425);
            this.gbp2_1.TabIndex = 1;
            this.gbp2_1.TabStop = false;
            this.gbp2_1.Text = "Control Input";
            // 
            // btnSelInps
            // 
            this.btnSelInps.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelInps.Location = new System.Drawing.Point(164, 197);
            this.btnSelInps.Name = "btnSelInps";
            this.btnSelInps.Size = new System.Drawing.Size(313, 32);
            this.btnSelInps.TabIndex = 1;
            this.btnSelInps.Text = "Select Inputs";
            this.btnSelInps.UseVisualStyleBackColor = true;
            this.btnSelInps.Click += new System.EventHandler(this.btnSelInps_Click);
            // 
            // appCtrl
            // 
            this.appCtrl.EditableColor = System.Drawing.Color.LightCyan;
            this.appCtrl.FocusedColor = System.Drawing.Color.Transparent;
            this.appCtrl.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.appCtrl.LeftAlight = true;
            this.appCtrl.Location = new System.Drawing.Point(10, 392);
            this.appCtrl.Name = "appCtrl";
            this.appCtrl.ReadOnly = false;
            this.appCtrl.Size = new System.Drawing.Size(461, 20);
            this.appCtrl.TabIndex = 10;
            this.appCtrl.Text = "Use Internal Application Controller";
            this.appCtrl.TickColor = System.Drawing.SystemColors.ControlText;
            this.appCtrl.UseVisualStyleBackColor = true;
            this.appCtrl.CheckedChanged += new System.EventHandler(this.appCtrl_CheckedChanged);
            // 
            // caCode
            // 
            this.caCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.caCode.Enabled = false;
            this.caCode.Location = new System.Drawing.Point(255, 243);
            this.caCode.Multiline = true;
            this.caCode.Name = "caCode";
            this.caCode.Size = new System.Drawing.Size(218, 47);
            this.caCode.TabIndex = 3;
            // 
            // inpInsts2
            // 
            this.inpInsts2.BackColor = System.Drawing.Color.LightCyan;
            this.inpInsts2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.inpInsts2.CheckBoxList = new bool[] {
        true};
            this.inpInsts2.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.inpInsts2.FullRowSelect = true;
            this.inpInsts2.HideSelection = false;
            this.inpInsts2.Indent = 5;
            this.inpInsts2.ItemHeight = 24;
            this.inpInsts2.Location = new System.Drawing.Point(6, 28);
            this.inpInsts2.Name = "inpInsts2";
            this.inpInsts2.ReadOnly = false;
            this.inpInsts2.RingColor = System.Drawing.Color.Red;
            this.inpInsts2.Size = new System.Drawing.Size(471, 163);
            this.inpInsts2.TabIndex = 0;
            this.inpInsts2.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.inpInsts2_AfterCheck);
            this.inpInsts2.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.inpInsts2_AfterSelect);
            // 
            // tbLong
            // 
            this.tbLong.EditableColor = System.Drawing.Color.LightCyan;
            this.tbLong.FocusedColor = System.Drawing.Color.Transparent;
            this.tbLong.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.tbLong.Location = new System.Drawing.Point(164, 356);
            this.tbLong.Name = "tbLong";
            this.tbLong.ReadOnly = false;
            this.tbLong.Size = new System.Drawing.Size(140, 20);
            this.tbLong.TabIndex = 8;
            this.tbLong.TabStop = true;
            this.tbLong.Tag = "Long";
            this.tbLong.Text = "Long Press";
            this.tbLong.UseVisualStyleBackColor = true;
            this.tbLong.CheckedChanged += new System.EventHandler(this.tbDown_CheckedChanged);
            // 
            // lbCTLBH
            // 
            this.lbCTLBH.Location = new System.Drawing.Point(6, 301);
            this.lbCTLBH.Name = "lbCTLBH";
            this.lbCTLBH.Size = new System.Drawing.Size(155, 16);
            this.lbCTLBH.TabIndex = 52;
            this.lbCTLBH.Text = "Control Behaviour:";
            this.lbCTLBH.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbCMACT
            // 
            this.lbCMACT.Location = new System.Drawing.Point(6, 245);
            this.lbCMACT.Name = "lbCMACT";
            this.lbCMACT.Size = new System.Drawing.Size(155, 16);
            this.lbCMACT.TabIndex = 47;
            this.lbCMACT.Text = "Dimming Action:";
            this.lbCMACT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(385, 359);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(45, 16);
            this.label10.TabIndex = 47;
            this.label10.Text = "S";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbDouble
            // 
            this.tbDouble.EditableColor = System.Drawing.Color.LightCyan;
            this.tbDouble.FocusedColor = System.Drawing.Color.Transparent;
            this.tbDouble.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.tbDouble.Location = new System.Drawing.Point(10, 356);
            this.tbDouble.Name = "tbDouble";
            this.tbDouble.ReadOnly = false;
            this.tbDouble.Size = new System.Drawing.Size(140, 20);
            this.tbDouble.TabIndex = 7;
            this.tbDouble.TabStop = true;
            this.tbDouble.Tag = "Double";
            this.tbDouble.Text = "Double Click";
            this.tbDouble.UseVisualStyleBackColor = true;
            this.tbDouble.CheckedChanged += new System.EventHandler(this.tbDown_CheckedChanged);
            // 
            // label6
            // 
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label6.Location = new System.Drawing.Point(228, 267);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(21, 21);
            this.label6.TabIndex = 51;
            this.label6.Text = "C";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label6.Click += new System.EventHandler(this.label6_Click);
            // 
            // caDimLvs
            // 
            this.caDimLvs.BackColor = System.Drawing.Color.LightCyan;
            this.caDimLvs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.caDimLvs.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.caDimLvs.FormattingEnabled = true;
            this.caDimLvs.Location = new System.Drawing.Point(12, 266);
            this.caDimLvs.Name = "caDimLvs";
            this.caDimLvs.Size = new System.Drawing.Size(211, 24);
            this.caDimLvs.TabIndex = 2;
            this.caDimLvs.SelectedIndexChanged += new System.EventHandler(this.caDimLvs_SelectedIndexChanged);
            // 
            // tbRelease
            // 
            this.tbRelease.EditableColor = System.Drawing.Color.LightCyan;
            this.tbRelease.FocusedColor = System.Drawing.Color.Transparent;
            this.tbRelease.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.tbRelease.Location = new System.Drawing.Point(164, 326);
            this.tbRelease.Name = "tbRelease";
            this.tbRelease.ReadOnly = false;
            this.tbRelease.Size = new System.Drawing.Size(140, 20);
            this.tbRelease.TabIndex = 5;
            this.tbRelease.TabStop = true;
            this.tbRelease.Tag = "Release";
            this.tbRelease.Text = "Press Release";
            this.tbRelease.UseVisualStyleBackColor = true;
            this.tbRelease.CheckedChanged += new System.EventHandler(this.tbDown_CheckedChanged);
            // 
            // tbDown
            // 
            this.tbDown.EditableColor = System.Drawing.Color.LightCyan;
            this.tbDown.FocusedColor = System.Drawing.Color.Transparent;
            this.tbDown.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.tbDown.Location = new System.Drawing.Point(10, 326);
            this.tbDown.Name = "tbDown";
            this.tbDown.ReadOnly = false;
            this.tbDown.Size = new System.Drawing.Size(140, 20);
            this.tbDown.TabIndex = 4;
            this.tbDown.TabStop = true;
            this.tbDown.Tag = "Down";
            this.tbDown.Text = "Press Down";
            this.tbDown.UseVisualStyleBackColor = true;
            this.tbDown.CheckedChanged += new System.EventHandler(this.tbDown_CheckedChanged);
            // 
            // tbClick
            // 
            this.tbClick.EditableColor = System.Drawing.Color.LightCyan;
            this.tbClick.FocusedColor = System.Drawing.Color.Transparent;
            this.tbClick.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.tbClick.Location = new System.Drawing.Point(318, 326);
            this.tbClick.Name = "tbClick";
            this.tbClick.ReadOnly = false;
            this.tbClick.Size = new System.Drawing.Size(140, 20);
            this.tbClick.TabIndex = 6;
            this.tbClick.TabStop = true;
            this.tbClick.Tag = "Click";
            this.tbClick.Text = "Short Click";
            this.tbClick.UseVisualStyleBackColor = true;
            this.tbClick.CheckedChanged += new System.EventHandler(this.tbDown_CheckedChanged);
            // 
            // tbLongTime
            // 
            this.tbLongTime.BackColor = System.Drawing.Color.LightCyan;
            this.tbLongTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbLongTime.Location = new System.Drawing.Point(318, 357);
            this.tbLongTime.Name = "tbLongTime";
            this.tbLongTime.Size = new System.Drawing.Size(61, 23);
            this.tbLongTime.TabIndex = 9;
            this.tbLongTime.TextChanged += new System.EventHandler(this.tbLongTime_TextChanged);
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.AutoScrollMargin = new System.Drawing.Size(6, 6);
            this.panel1.Controls.Add(this.gbp2_3);
            this.panel1.Controls.Add(this.IgnoreColoscenes);
            this.panel1.Controls.Add(this.gbp2_2);
            this.panel1.Controls.Add(this.gbp2_1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1035, 751);
            this.panel1.TabIndex = 50;
            // 
            // gbp2_3
            // 
            this.gbp2_3.Controls.Add(this.label46);
            this.gbp2_3.Controls.Add(this.label45);
            this.gbp2_3.Controls.Add(this.label44);
            this.gbp2_3.Controls.Add(this.label43);
            this.gbp2_3.Controls.Add(this.label32);
            this.gbp2_3.Controls.Add(this.lbPDSTM);
            this.gbp2_3.Controls.Add(this.pbtnStuck);
            this.gbp2_3.Controls.Add(this.label36);
            this.gbp2_3.Controls.Add(this.lbDCTM);
            this.gbp2_3.Controls.Add(this.pbtnDoubClick);
            this.gbp2_3.Controls.Add(this.lbPDWN3);
            this.gbp2_3.Controls.Add(this.lbRLUP2);
            this.gbp2_3.Controls.Add(this.lbPDWN2);
            this.gbp2_3.Controls.Add(this.label75);
            this.gbp2_3.Controls.Add(this.label76);
            this.gbp2_3.Controls.Add(this.label77);
            this.gbp2_3.Controls.Add(this.label78);
            this.gbp2_3.Controls.Add(this.label81);
            this.gbp2_3.Controls.Add(this.label82);
            this.gbp2_3.Controls.Add(this.label83);
            this.gbp2_3.Controls.Add(this.lbRLUP1);
            this.gbp2_3.Controls.Add(this.label85);
            this.gbp2_3.Controls.Add(this.label86);
            this.gbp2_3.Controls.Add(this.label87);
            this.gbp2_3.Controls.Add(this.label88);
            this.gbp2_3.Controls.Add(this.label89);
            this.gbp2_3.Controls.Add(this.lbLPRTM);
            this.gbp2_3.Controls.Add(this.lbSCCTM);
            this.gbp2_3.Controls.Add(this.label92);
            this.gbp2_3.Controls.Add(this.lbCPD);
            this.gbp2_3.Controls.Add(this.label94);
            this.gbp2_3.Controls.Add(this.label95);
            this.gbp2_3.Controls.Add(this.pbtnShortClick);
            this.gbp2_3.Controls.Add(this.lbPDWN1);
            this.gbp2_3.Controls.Add(this.pbtnLongRepeat);
            this.gbp2_3.Location = new System.Drawing.Point(500, 13);
            this.gbp2_3.Name = "gbp2_3";
            this.gbp2_3.Size = new System.Drawing.Size(484, 260);
            this.gbp2_3.TabIndex = 3;
            this.gbp2_3.TabStop = false;
            this.gbp2_3.Text = "Push Button Timming";
            this.gbp2_3.UseCompatibleTextRendering = true;
            // 
            // label46
            // 
            this.label46.BackColor = System.Drawing.Color.DodgerBlue;
            this.label46.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label46.Location = new System.Drawing.Point(273, 201);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(4, 33);
            this.label46.TabIndex = 132;
            // 
            // label45
            // 
            this.label45.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label45.Location = new System.Drawing.Point(324, 206);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(2, 20);
            this.label45.TabIndex = 131;
            // 
            // label44
            // 
            this.label44.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label44.Location = new System.Drawing.Point(298, 206);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(2, 20);
            this.label44.TabIndex = 130;
            // 
            // label43
            // 
            this.label43.BackColor = System.Drawing.Color.Red;
            this.label43.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label43.Location = new System.Drawing.Point(440, 201);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(4, 33);
            this.label43.TabIndex = 129;
            // 
            // label32
            // 
            this.label32.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label32.Location = new System.Drawing.Point(324, 216);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(140, 2);
            this.label32.TabIndex = 128;
            // 
            // lbPDSTM
            // 
            this.lbPDSTM.Location = new System.Drawing.Point(310, 160);
            this.lbPDSTM.Name = "lbPDSTM";
            this.lbPDSTM.Size = new System.Drawing.Size(163, 20);
            this.lbPDSTM.TabIndex = 127;
            this.lbPDSTM.Text = "Press Down Stuck Time";
            this.lbPDSTM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbtnStuck
            // 
            this.pbtnStuck.BackColor = System.Drawing.Color.LightCyan;
            this.pbtnStuck.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.pbtnStuck.FormattingEnabled = true;
            this.pbtnStuck.Location = new System.Drawing.Point(334, 184);
            this.pbtnStuck.Name = "pbtnStuck";
            this.pbtnStuck.Size = new System.Drawing.Size(99, 24);
            this.pbtnStuck.TabIndex = 4;
            this.pbtnStuck.TextChanged += new System.EventHandler(this.pbtnShortClick_TextUpdate);
            this.pbtnStuck.Leave += new System.EventHandler(this.pbtnShortClick_Leave);
            // 
            // label36
            // 
            this.label36.BackColor = System.Drawing.Color.DodgerBlue;
            this.label36.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label36.Location = new System.Drawing.Point(147, 186);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(107, 5);
            this.label36.TabIndex = 125;
            // 
            // lbDCTM
            // 
            this.lbDCTM.Location = new System.Drawing.Point(120, 230);
            this.lbDCTM.Name = "lbDCTM";
            this.lbDCTM.Size = new System.Drawing.Size(155, 20);
            this.lbDCTM.TabIndex = 124;
            this.lbDCTM.Text = "Double Click Time";
            this.lbDCTM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbtnDoubClick
            // 
            this.pbtnDoubClick.BackColor = System.Drawing.Color.LightCyan;
            this.pbtnDoubClick.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.pbtnDoubClick.FormattingEnabled = true;
            this.pbtnDoubClick.Location = new System.Drawing.Point(151, 198);
            this.pbtnDoubClick.Name = "pbtnDoubClick";
            this.pbtnDoubClick.Size = new System.Drawing.Size(99, 24);
            this.pbtnDoubClick.TabIndex = 3;
            this.pbtnDoubClick.TextChanged += new System.EventHandler(this.pbtnShortClick_TextUpdate);
            this.pbtnDoubClick.Leave += new System.EventHandler(this.pbtnShortClick_Leave);
            // 
            // lbPDWN3
            // 
            this.lbPDWN3.Location = new System.Drawing.Point(216, 151);
            this.lbPDWN3.Name = "lbPDWN3";
            this.lbPDWN3.Size = new System.Drawing.Size(89, 20);
            this.lbPDWN3.TabIndex = 122;
            this.lbPDWN3.Text = "Press Down";
            this.lbPDWN3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbRLUP2
            // 
            this.lbRLUP2.Location = new System.Drawing.Point(103, 151);
            this.lbRLUP2.Name = "lbRLUP2";
            this.lbRLUP2.Size = new System.Drawing.Size(83, 20);
            this.lbRLUP2.TabIndex = 121;
            this.lbRLUP2.Text = "Release Up";
            this.lbRLUP2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbPDWN2
            // 
            this.lbPDWN2.Location = new System.Drawing.Point(15, 151);
            this.lbPDWN2.Name = "lbPDWN2";
            this.lbPDWN2.Size = new System.Drawing.Size(83, 20);
            this.lbPDWN2.TabIndex = 120;
            this.lbPDWN2.Text = "Press Down";
            this.lbPDWN2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label75
            // 
            this.label75.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label75.Location = new System.Drawing.Point(256, 216);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(42, 2);
            this.label75.TabIndex = 119;
            // 
            // label76
            // 
            this.label76.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label76.Location = new System.Drawing.Point(256, 176);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(2, 40);
            this.label76.TabIndex = 118;
            // 
            // label77
            // 
            this.label77.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label77.Location = new System.Drawing.Point(143, 176);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(114, 2);
            this.label77.TabIndex = 117;
            // 
            // label78
            // 
            this.label78.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label78.Location = new System.Drawing.Point(143, 176);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(2, 40);
            this.label78.TabIndex = 116;
            // 
            // label81
            // 
            this.label81.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label81.Location = new System.Drawing.Point(8, 176);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(56, 2);
            this.label81.TabIndex = 113;
            // 
            // label82
            // 
            this.label82.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label82.Location = new System.Drawing.Point(62, 176);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(2, 40);
            this.label82.TabIndex = 112;
            // 
            // label83
            // 
            this.label83.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label83.Location = new System.Drawing.Point(62, 216);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(83, 2);
            this.label83.TabIndex = 111;
            // 
            // lbRLUP1
            // 
            this.lbRLUP1.Location = new System.Drawing.Point(375, 102);
            this.lbRLUP1.Name = "lbRLUP1";
            this.lbRLUP1.Size = new System.Drawing.Size(90, 20);
            this.lbRLUP1.TabIndex = 110;
            this.lbRLUP1.Text = "Release Up";
            this.lbRLUP1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label85
            // 
            this.label85.BackColor = System.Drawing.Color.Lime;
            this.label85.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label85.Location = new System.Drawing.Point(354, 78);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(4, 33);
            this.label85.TabIndex = 109;
            // 
            // label86
            // 
            this.label86.BackColor = System.Drawing.Color.Lime;
            this.label86.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label86.Location = new System.Drawing.Point(254, 78);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(4, 33);
            this.label86.TabIndex = 108;
            // 
            // label87
            // 
            this.label87.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label87.Location = new System.Drawing.Point(421, 40);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(56, 2);
            this.label87.TabIndex = 107;
            // 
            // label88
            // 
            this.label88.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label88.Location = new System.Drawing.Point(420, 40);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(2, 54);
            this.label88.TabIndex = 106;
            // 
            // label89
            // 
            this.label89.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label89.Location = new System.Drawing.Point(8, 40);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(56, 2);
            this.label89.TabIndex = 105;
            // 
            // lbLPRTM
            // 
            this.lbLPRTM.Location = new System.Drawing.Point(244, 26);
            this.lbLPRTM.Name = "lbLPRTM";
            this.lbLPRTM.Size = new System.Drawing.Size(170, 20);
            this.lbLPRTM.TabIndex = 104;
            this.lbLPRTM.Text = "Long Press Repeat Time";
            this.lbLPRTM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbSCCTM
            // 
            this.lbSCCTM.Location = new System.Drawing.Point(80, 26);
            this.lbSCCTM.Name = "lbSCCTM";
            this.lbSCCTM.Size = new System.Drawing.Size(158, 20);
            this.lbSCCTM.TabIndex = 103;
            this.lbSCCTM.Text = "Short Click Check Time";
            this.lbSCCTM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label92
            // 
            this.label92.BackColor = System.Drawing.Color.Orange;
            this.label92.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label92.Location = new System.Drawing.Point(154, 78);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(4, 33);
            this.label92.TabIndex = 101;
            // 
            // lbCPD
            // 
            this.lbCPD.Location = new System.Drawing.Point(118, 113);
            this.lbCPD.Name = "lbCPD";
            this.lbCPD.Size = new System.Drawing.Size(255, 20);
            this.lbCPD.TabIndex = 94;
            this.lbCPD.Text = "Continue pressing down";
            this.lbCPD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label94
            // 
            this.label94.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label94.Location = new System.Drawing.Point(62, 40);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(2, 55);
            this.label94.TabIndex = 100;
            // 
            // label95
            // 
            this.label95.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label95.Location = new System.Drawing.Point(63, 93);
            this.label95.Name = "label95";
            this.label95.Size = new System.Drawing.Size(359, 2);
            this.label95.TabIndex = 99;
            // 
            // pbtnShortClick
            // 
            this.pbtnShortClick.BackColor = System.Drawing.Color.LightCyan;
            this.pbtnShortClick.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.pbtnShortClick.FormattingEnabled = true;
            this.pbtnShortClick.Location = new System.Drawing.Point(107, 51);
            this.pbtnShortClick.Name = "pbtnShortClick";
            this.pbtnShortClick.Size = new System.Drawing.Size(99, 24);
            this.pbtnShortClick.TabIndex = 1;
            this.pbtnShortClick.TextChanged += new System.EventHandler(this.pbtnShortClick_TextUpdate);
            this.pbtnShortClick.Leave += new System.EventHandler(this.pbtnShortClick_Leave);
            // 
            // lbPDWN1
            // 
            this.lbPDWN1.Location = new System.Drawing.Point(17, 102);
            this.lbPDWN1.Name = "lbPDWN1";
            this.lbPDWN1.Size = new System.Drawing.Size(89, 20);
            this.lbPDWN1.TabIndex = 92;
            this.lbPDWN1.Text = "Press Down";
            this.lbPDWN1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbtnLongRepeat
            // 
            this.pbtnLongRepeat.BackColor = System.Drawing.Color.LightCyan;
            this.pbtnLongRepeat.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.pbtnLongRepeat.FormattingEnabled = true;
            this.pbtnLongRepeat.Location = new System.Drawing.Point(277, 51);
            this.pbtnLongRepeat.Name = "pbtnLongRepeat";
            this.pbtnLongRepeat.Size = new System.Drawing.Size(99, 24);
            this.pbtnLongRepeat.TabIndex = 2;
            this.pbtnLongRepeat.TextChanged += new System.EventHandler(this.pbtnShortClick_TextUpdate);
            this.pbtnLongRepeat.Leave += new System.EventHandler(this.pbtnShortClick_Leave);
            // 
            // IgnoreColoscenes
            // 
            this.IgnoreColoscenes.BackColor = System.Drawing.SystemColors.Window;
            this.IgnoreColoscenes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.IgnoreColoscenes.Font = new System.Drawing.Font("Microsoft JhengHei", 9F);
            this.IgnoreColoscenes.Location = new System.Drawing.Point(500, 338);
            this.IgnoreColoscenes.Name = "IgnoreColoscenes";
            this.IgnoreColoscenes.Size = new System.Drawing.Size(409, 118);
            this.IgnoreColoscenes.TabIndex = 87;
            this.IgnoreColoscenes.Visible = false;
            // 
            // gbp2_2
            // 
            this.gbp2_2.Controls.Add(this.FBIAblue3);
            this.gbp2_2.Controls.Add(this.FBIAblue2);
            this.gbp2_2.Controls.Add(this.FBIAblue1);
            this.gbp2_2.Controls.Add(this.FBIAblue0);
            this.gbp2_2.Controls.Add(this.FBIAgreen3);
            this.gbp2_2.Controls.Add(this.FBIAgreen2);
            this.gbp2_2.Controls.Add(this.FBIAgreen1);
            this.gbp2_2.Controls.Add(this.FBIAgreen0);
            this.gbp2_2.Controls.Add(this.FBIAred3);
            this.gbp2_2.Controls.Add(this.FBIAred2);
            this.gbp2_2.Controls.Add(this.FBIAred1);
            this.gbp2_2.Controls.Add(this.FBIAred0);
            this.gbp2_2.Controls.Add(this.label4);
            this.gbp2_2.Controls.Add(this.label3);
            this.gbp2_2.Controls.Add(this.lbBLE2);
            this.gbp2_2.Controls.Add(this.lbGRN2);
            this.gbp2_2.Controls.Add(this.fbInALv);
            this.gbp2_2.Controls.Add(this.lbRED2);
            this.gbp2_2.Controls.Add(this.lbBRT2);
            this.gbp2_2.Controls.Add(this.FBACblue3);
            this.gbp2_2.Controls.Add(this.fbOnLv);
            this.gbp2_2.Controls.Add(this.FBACblue2);
            this.gbp2_2.Controls.Add(this.FBACblue1);
            this.gbp2_2.Controls.Add(this.FBACblue0);
            this.gbp2_2.Controls.Add(this.lbFDAACT);
            this.gbp2_2.Controls.Add(this.lbBLE1);
            this.gbp2_2.Controls.Add(this.lbFDATINAC);
            this.gbp2_2.Controls.Add(this.FBACgreen3);
            this.gbp2_2.Controls.Add(this.lbBRT1);
            this.gbp2_2.Controls.Add(this.FBACgreen2);
            this.gbp2_2.Controls.Add(this.FBACgreen1);
            this.gbp2_2.Controls.Add(this.FBACred0);
            this.gbp2_2.Controls.Add(this.FBACred1);
            this.gbp2_2.Controls.Add(this.FBACgreen0);
            this.gbp2_2.Controls.Add(this.FBACred2);
            this.gbp2_2.Controls.Add(this.lbGRN1);
            this.gbp2_2.Controls.Add(this.FBACred3);
            this.gbp2_2.Controls.Add(this.lbRED1);
            this.gbp2_2.Location = new System.Drawing.Point(10, 467);
            this.gbp2_2.Name = "gbp2_2";
            this.gbp2_2.Size = new System.Drawing.Size(484, 202);
            this.gbp2_2.TabIndex = 2;
            this.gbp2_2.TabStop = false;
            this.gbp2_2.Text = "Feedback - Indicators";
            // 
            // FBIAblue3
            // 
            this.FBIAblue3.BackColor = System.Drawing.Color.Blue;
            this.FBIAblue3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAblue3.ForeColor = System.Drawing.Color.White;
            this.FBIAblue3.Location = new System.Drawing.Point(453, 165);
            this.FBIAblue3.Name = "FBIAblue3";
            this.FBIAblue3.Size = new System.Drawing.Size(20, 22);
            this.FBIAblue3.TabIndex = 184;
            this.FBIAblue3.Tag = "33";
            this.FBIAblue3.Text = "3";
            this.FBIAblue3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAblue3.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAblue2
            // 
            this.FBIAblue2.BackColor = System.Drawing.Color.Blue;
            this.FBIAblue2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAblue2.ForeColor = System.Drawing.Color.White;
            this.FBIAblue2.Location = new System.Drawing.Point(427, 165);
            this.FBIAblue2.Name = "FBIAblue2";
            this.FBIAblue2.Size = new System.Drawing.Size(20, 22);
            this.FBIAblue2.TabIndex = 183;
            this.FBIAblue2.Tag = "32";
            this.FBIAblue2.Text = "2";
            this.FBIAblue2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAblue2.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAblue1
            // 
            this.FBIAblue1.BackColor = System.Drawing.Color.Blue;
            this.FBIAblue1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAblue1.ForeColor = System.Drawing.Color.White;
            this.FBIAblue1.Location = new System.Drawing.Point(401, 165);
            this.FBIAblue1.Name = "FBIAblue1";
            this.FBIAblue1.Size = new System.Drawing.Size(20, 22);
            this.FBIAblue1.TabIndex = 182;
            this.FBIAblue1.Tag = "31";
            this.FBIAblue1.Text = "1";
            this.FBIAblue1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAblue1.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAblue0
            // 
            this.FBIAblue0.BackColor = System.Drawing.Color.Blue;
            this.FBIAblue0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAblue0.ForeColor = System.Drawing.Color.White;
            this.FBIAblue0.Location = new System.Drawing.Point(375, 165);
            this.FBIAblue0.Name = "FBIAblue0";
            this.FBIAblue0.Size = new System.Drawing.Size(20, 22);
            this.FBIAblue0.TabIndex = 181;
            this.FBIAblue0.Tag = "30";
            this.FBIAblue0.Text = "0";
            this.FBIAblue0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAblue0.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAgreen3
            // 
            this.FBIAgreen3.BackColor = System.Drawing.Color.Green;
            this.FBIAgreen3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAgreen3.ForeColor = System.Drawing.Color.White;
            this.FBIAgreen3.Location = new System.Drawing.Point(341, 165);
            this.FBIAgreen3.Name = "FBIAgreen3";
            this.FBIAgreen3.Size = new System.Drawing.Size(20, 22);
            this.FBIAgreen3.TabIndex = 180;
            this.FBIAgreen3.Tag = "23";
            this.FBIAgreen3.Text = "3";
            this.FBIAgreen3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAgreen3.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAgreen2
            // 
            this.FBIAgreen2.BackColor = System.Drawing.Color.Green;
            this.FBIAgreen2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAgreen2.ForeColor = System.Drawing.Color.White;
            this.FBIAgreen2.Location = new System.Drawing.Point(315, 165);
            this.FBIAgreen2.Name = "FBIAgreen2";
            this.FBIAgreen2.Size = new System.Drawing.Size(20, 22);
            this.FBIAgreen2.TabIndex = 179;
            this.FBIAgreen2.Tag = "22";
            this.FBIAgreen2.Text = "2";
            this.FBIAgreen2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAgreen2.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAgreen1
            // 
            this.FBIAgreen1.BackColor = System.Drawing.Color.Green;
            this.FBIAgreen1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAgreen1.ForeColor = System.Drawing.Color.White;
            this.FBIAgreen1.Location = new System.Drawing.Point(289, 165);
            this.FBIAgreen1.Name = "FBIAgreen1";
            this.FBIAgreen1.Size = new System.Drawing.Size(20, 22);
            this.FBIAgreen1.TabIndex = 178;
            this.FBIAgreen1.Tag = "21";
            this.FBIAgreen1.Text = "1";
            this.FBIAgreen1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAgreen1.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAgreen0
            // 
            this.FBIAgreen0.BackColor = System.Drawing.Color.Green;
            this.FBIAgreen0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAgreen0.ForeColor = System.Drawing.Color.White;
            this.FBIAgreen0.Location = new System.Drawing.Point(263, 165);
            this.FBIAgreen0.Name = "FBIAgreen0";
            this.FBIAgreen0.Size = new System.Drawing.Size(20, 22);
            this.FBIAgreen0.TabIndex = 177;
            this.FBIAgreen0.Tag = "20";
            this.FBIAgreen0.Text = "0";
            this.FBIAgreen0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAgreen0.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAred3
            // 
            this.FBIAred3.BackColor = System.Drawing.Color.Red;
            this.FBIAred3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAred3.ForeColor = System.Drawing.Color.White;
            this.FBIAred3.Location = new System.Drawing.Point(229, 165);
            this.FBIAred3.Name = "FBIAred3";
            this.FBIAred3.Size = new System.Drawing.Size(20, 22);
            this.FBIAred3.TabIndex = 176;
            this.FBIAred3.Tag = "13";
            this.FBIAred3.Text = "3";
            this.FBIAred3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAred3.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAred2
            // 
            this.FBIAred2.BackColor = System.Drawing.Color.Red;
            this.FBIAred2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAred2.ForeColor = System.Drawing.Color.White;
            this.FBIAred2.Location = new System.Drawing.Point(203, 165);
            this.FBIAred2.Name = "FBIAred2";
            this.FBIAred2.Size = new System.Drawing.Size(20, 22);
            this.FBIAred2.TabIndex = 175;
            this.FBIAred2.Tag = "12";
            this.FBIAred2.Text = "2";
            this.FBIAred2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAred2.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAred1
            // 
            this.FBIAred1.BackColor = System.Drawing.Color.Red;
            this.FBIAred1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAred1.ForeColor = System.Drawing.Color.White;
            this.FBIAred1.Location = new System.Drawing.Point(177, 165);
            this.FBIAred1.Name = "FBIAred1";
            this.FBIAred1.Size = new System.Drawing.Size(20, 22);
            this.FBIAred1.TabIndex = 174;
            this.FBIAred1.Tag = "11";
            this.FBIAred1.Text = "1";
            this.FBIAred1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAred1.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAred0
            // 
            this.FBIAred0.BackColor = System.Drawing.Color.Red;
            this.FBIAred0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAred0.ForeColor = System.Drawing.Color.White;
            this.FBIAred0.Location = new System.Drawing.Point(151, 165);
            this.FBIAred0.Name = "FBIAred0";
            this.FBIAred0.Size = new System.Drawing.Size(20, 22);
            this.FBIAred0.TabIndex = 173;
            this.FBIAred0.Tag = "10";
            this.FBIAred0.Text = "0";
            this.FBIAred0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAred0.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // label4
            // 
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.Location = new System.Drawing.Point(400, 117);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 22);
            this.label4.TabIndex = 172;
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Location = new System.Drawing.Point(400, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 22);
            this.label3.TabIndex = 171;
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbBLE2
            // 
            this.lbBLE2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbBLE2.Location = new System.Drawing.Point(371, 143);
            this.lbBLE2.Name = "lbBLE2";
            this.lbBLE2.Size = new System.Drawing.Size(106, 49);
            this.lbBLE2.TabIndex = 166;
            this.lbBLE2.Text = "Blue";
            this.lbBLE2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbGRN2
            // 
            this.lbGRN2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbGRN2.Location = new System.Drawing.Point(259, 143);
            this.lbGRN2.Name = "lbGRN2";
            this.lbGRN2.Size = new System.Drawing.Size(106, 49);
            this.lbGRN2.TabIndex = 161;
            this.lbGRN2.Text = "Green";
            this.lbGRN2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // fbInALv
            // 
            this.fbInALv.BackColor = System.Drawing.Color.LightCyan;
            this.fbInALv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fbInALv.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.fbInALv.FormattingEnabled = true;
            this.fbInALv.Location = new System.Drawing.Point(17, 164);
            this.fbInALv.Name = "fbInALv";
            this.fbInALv.Size = new System.Drawing.Size(121, 24);
            this.fbInALv.TabIndex = 200;
            this.fbInALv.SelectedIndexChanged += new System.EventHandler(this.fbOnLv_SelectedIndexChanged);
            // 
            // lbRED2
            // 
            this.lbRED2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbRED2.Location = new System.Drawing.Point(147, 143);
            this.lbRED2.Name = "lbRED2";
            this.lbRED2.Size = new System.Drawing.Size(106, 49);
            this.lbRED2.TabIndex = 155;
            this.lbRED2.Text = "Red";
            this.lbRED2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbBRT2
            // 
            this.lbBRT2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbBRT2.Location = new System.Drawing.Point(12, 143);
            this.lbBRT2.Name = "lbBRT2";
            this.lbBRT2.Size = new System.Drawing.Size(129, 49);
            this.lbBRT2.TabIndex = 160;
            this.lbBRT2.Text = "Brightness";
            this.lbBRT2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FBACblue3
            // 
            this.FBACblue3.BackColor = System.Drawing.Color.Blue;
            this.FBACblue3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACblue3.ForeColor = System.Drawing.Color.White;
            this.FBACblue3.Location = new System.Drawing.Point(453, 77);
            this.FBACblue3.Name = "FBACblue3";
            this.FBACblue3.Size = new System.Drawing.Size(20, 22);
            this.FBACblue3.TabIndex = 154;
            this.FBACblue3.Tag = "133";
            this.FBACblue3.Text = "3";
            this.FBACblue3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACblue3.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // fbOnLv
            // 
            this.fbOnLv.BackColor = System.Drawing.Color.LightCyan;
            this.fbOnLv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fbOnLv.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.fbOnLv.FormattingEnabled = true;
            this.fbOnLv.Location = new System.Drawing.Point(17, 76);
            this.fbOnLv.Name = "fbOnLv";
            this.fbOnLv.Size = new System.Drawing.Size(121, 24);
            this.fbOnLv.TabIndex = 100;
            this.fbOnLv.SelectedIndexChanged += new System.EventHandler(this.fbOnLv_SelectedIndexChanged);
            // 
            // FBACblue2
            // 
            this.FBACblue2.BackColor = System.Drawing.Color.Blue;
            this.FBACblue2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACblue2.ForeColor = System.Drawing.Color.White;
            this.FBACblue2.Location = new System.Drawing.Point(427, 77);
            this.FBACblue2.Name = "FBACblue2";
            this.FBACblue2.Size = new System.Drawing.Size(20, 22);
            this.FBACblue2.TabIndex = 153;
            this.FBACblue2.Tag = "132";
            this.FBACblue2.Text = "2";
            this.FBACblue2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACblue2.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBACblue1
            // 
            this.FBACblue1.BackColor = System.Drawing.Color.Blue;
            this.FBACblue1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACblue1.ForeColor = System.Drawing.Color.White;
            this.FBACblue1.Location = new System.Drawing.Point(401, 77);
            this.FBACblue1.Name = "FBACblue1";
            this.FBACblue1.Size = new System.Drawing.Size(20, 22);
            this.FBACblue1.TabIndex = 152;
            this.FBACblue1.Tag = "131";
            this.FBACblue1.Text = "1";
            this.FBACblue1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACblue1.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBACblue0
            // 
            this.FBACblue0.BackColor = System.Drawing.Color.Blue;
            this.FBACblue0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACblue0.ForeColor = System.Drawing.Color.White;
            this.FBACblue0.Location = new System.Drawing.Point(375, 77);
            this.FBACblue0.Name = "FBACblue0";
            this.FBACblue0.Size = new System.Drawing.Size(20, 22);
            this.FBACblue0.TabIndex = 151;
            this.FBACblue0.Tag = "130";
            this.FBACblue0.Text = "0";
            this.FBACblue0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACblue0.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // lbFDAACT
            // 
            this.lbFDAACT.AutoSize = true;
            this.lbFDAACT.Location = new System.Drawing.Point(7, 29);
            this.lbFDAACT.Name = "lbFDAACT";
            this.lbFDAACT.Size = new System.Drawing.Size(135, 16);
            this.lbFDAACT.TabIndex = 1;
            this.lbFDAACT.Text = "Feedback at Activated:";
            this.lbFDAACT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbBLE1
            // 
            this.lbBLE1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbBLE1.Location = new System.Drawing.Point(371, 55);
            this.lbBLE1.Name = "lbBLE1";
            this.lbBLE1.Size = new System.Drawing.Size(106, 49);
            this.lbBLE1.TabIndex = 150;
            this.lbBLE1.Text = "Blue";
            this.lbBLE1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbFDATINAC
            // 
            this.lbFDATINAC.AutoSize = true;
            this.lbFDATINAC.Location = new System.Drawing.Point(7, 117);
            this.lbFDATINAC.Name = "lbFDATINAC";
            this.lbFDATINAC.Size = new System.Drawing.Size(144, 16);
            this.lbFDATINAC.TabIndex = 2;
            this.lbFDATINAC.Text = "Feedback at Inactivated:";
            this.lbFDATINAC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FBACgreen3
            // 
            this.FBACgreen3.BackColor = System.Drawing.Color.Green;
            this.FBACgreen3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACgreen3.ForeColor = System.Drawing.Color.White;
            this.FBACgreen3.Location = new System.Drawing.Point(341, 77);
            this.FBACgreen3.Name = "FBACgreen3";
            this.FBACgreen3.Size = new System.Drawing.Size(20, 22);
            this.FBACgreen3.TabIndex = 149;
            this.FBACgreen3.Tag = "123";
            this.FBACgreen3.Text = "3";
            this.FBACgreen3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACgreen3.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // lbBRT1
            // 
            this.lbBRT1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbBRT1.Location = new System.Drawing.Point(12, 55);
            this.lbBRT1.Name = "lbBRT1";
            this.lbBRT1.Size = new System.Drawing.Size(129, 49);
            this.lbBRT1.TabIndex = 144;
            this.lbBRT1.Text = "Brightness";
            this.lbBRT1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FBACgreen2
            // 
            this.FBACgreen2.BackColor = System.Drawing.Color.Green;
            this.FBACgreen2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACgreen2.ForeColor = System.Drawing.Color.White;
            this.FBACgreen2.Location = new System.Drawing.Point(315, 77);
            this.FBACgreen2.Name = "FBACgreen2";
            this.FBACgreen2.Size = new System.Drawing.Size(20, 22);
            this.FBACgreen2.TabIndex = 148;
            this.FBACgreen2.Tag = "122";
            this.FBACgreen2.Text = "2";
            this.FBACgreen2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACgreen2.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBACgreen1
            // 
            this.FBACgreen1.BackColor = System.Drawing.Color.Green;
            this.FBACgreen1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACgreen1.ForeColor = System.Drawing.Color.White;
            this.FBACgreen1.Location = new System.Drawing.Point(289, 77);
            this.FBACgreen1.Name = "FBACgreen1";
            this.FBACgreen1.Size = new System.Drawing.Size(20, 22);
            this.FBACgreen1.TabIndex = 147;
            this.FBACgreen1.Tag = "121";
            this.FBACgreen1.Text = "1";
            this.FBACgreen1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACgreen1.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBACred0
            // 
            this.FBACred0.BackColor = System.Drawing.Color.Red;
            this.FBACred0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACred0.ForeColor = System.Drawing.Color.White;
            this.FBACred0.Location = new System.Drawing.Point(151, 77);
            this.FBACred0.Name = "FBACred0";
            this.FBACred0.Size = new System.Drawing.Size(20, 22);
            this.FBACred0.TabIndex = 140;
            this.FBACred0.Tag = "110";
            this.FBACred0.Text = "0";
            this.FBACred0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACred0.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBACred1
            // 
            this.FBACred1.BackColor = System.Drawing.Color.Red;
            this.FBACred1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACred1.ForeColor = System.Drawing.Color.White;
            this.FBACred1.Location = new System.Drawing.Point(177, 77);
            this.FBACred1.Name = "FBACred1";
            this.FBACred1.Size = new System.Drawing.Size(20, 22);
            this.FBACred1.TabIndex = 141;
            this.FBACred1.Tag = "111";
            this.FBACred1.Text = "1";
            this.FBACred1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACred1.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBACgreen0
            // 
            this.FBACgreen0.BackColor = System.Drawing.Color.Green;
            this.FBACgreen0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACgreen0.ForeColor = System.Drawing.Color.White;
            this.FBACgreen0.Location = new System.Drawing.Point(263, 77);
            this.FBACgreen0.Name = "FBACgreen0";
            this.FBACgreen0.Size = new System.Drawing.Size(20, 22);
            this.FBACgreen0.TabIndex = 146;
            this.FBACgreen0.Tag = "120";
            this.FBACgreen0.Text = "0";
            this.FBACgreen0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACgreen0.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBACred2
            // 
            this.FBACred2.BackColor = System.Drawing.Color.Red;
            this.FBACred2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACred2.ForeColor = System.Drawing.Color.White;
            this.FBACred2.Location = new System.Drawing.Point(203, 77);
            this.FBACred2.Name = "FBACred2";
            this.FBACred2.Size = new System.Drawing.Size(20, 22);
            this.FBACred2.TabIndex = 142;
            this.FBACred2.Tag = "112";
            this.FBACred2.Text = "2";
            this.FBACred2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACred2.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // lbGRN1
            // 
            this.lbGRN1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbGRN1.Location = new System.Drawing.Point(259, 55);
            this.lbGRN1.Name = "lbGRN1";
            this.lbGRN1.Size = new System.Drawing.Size(106, 49);
            this.lbGRN1.TabIndex = 145;
            this.lbGRN1.Text = "Green";
            this.lbGRN1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FBACred3
            // 
            this.FBACred3.BackColor = System.Drawing.Color.Red;
            this.FBACred3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACred3.ForeColor = System.Drawing.Color.White;
            this.FBACred3.Location = new System.Drawing.Point(229, 77);
            this.FBACred3.Name = "FBACred3";
            this.FBACred3.Size = new System.Drawing.Size(20, 22);
            this.FBACred3.TabIndex = 143;
            this.FBACred3.Tag = "113";
            this.FBACred3.Text = "3";
            this.FBACred3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACred3.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // lbRED1
            // 
            this.lbRED1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbRED1.Location = new System.Drawing.Point(147, 55);
            this.lbRED1.Name = "lbRED1";
            this.lbRED1.Size = new System.Drawing.Size(106, 49);
            this.lbRED1.TabIndex = 139;
            this.lbRED1.Text = "Red";
            this.lbRED1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.button12);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 751);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1035, 42);
            this.panel2.TabIndex = 51;
            this.panel2.Visible = false;
            // 
            // button12
            // 
            this.button12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button12.Location = new System.Drawing.Point(10, 6);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(110, 32);
            this.button12.TabIndex = 46;
            this.button12.Text = "Delete";
            this.button12.UseVisualStyleBackColor = true;
            // 
            // SGSE_UI_Option_OneState
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft JhengHei", 9F);
            this.Name = "SGSE_UI_Option_OneState";
            this.Size = new System.Drawing.Size(1035, 793);
            this.gbp2_1.ResumeLayout(false);
            this.gbp2_1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.gbp2_3.ResumeLayout(false);
            this.gbp2_2.ResumeLayout(false);
            this.gbp2_2.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.GroupBox gbp2_1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tbLongTime;
        private System.Windows.Forms.ComboBox caDimLvs;
        private System.Windows.Forms.GroupBox gbp2_2;
        private System.Windows.Forms.ComboBox fbInALv;
        private System.Windows.Forms.ComboBox fbOnLv;
        private System.Windows.Forms.Label lbFDATINAC;
        private System.Windows.Forms.Label lbFDAACT;
        private AGRadioButton tbLong;
        private AGRadioButton tbDouble;
        private AGRadioButton tbClick;
        private AGRadioButton tbRelease;
        private AGRadioButton tbDown;
        private System.Windows.Forms.Label lbCMACT;
        private System.Windows.Forms.Label label6;
        private mivanor.agv4.configurator.daliforms.gear102.subform.DALIColorPicker IgnoreColoscenes;
        private System.Windows.Forms.Label lbCTLBH;
        private AGCheckBox appCtrl;
        private System.Windows.Forms.Label lbBLE2;
        private System.Windows.Forms.Label lbGRN2;
        private System.Windows.Forms.Label lbRED2;
        private System.Windows.Forms.Label lbBRT2;
        private System.Windows.Forms.Label FBACblue3;
        private System.Windows.Forms.Label FBACblue2;
        private System.Windows.Forms.Label FBACblue1;
        private System.Windows.Forms.Label FBACblue0;
        private System.Windows.Forms.Label lbBLE1;
        private System.Windows.Forms.Label FBACgreen3;
        private System.Windows.Forms.Label lbBRT1;
        private System.Windows.Forms.Label FBACgreen2;
        private System.Windows.Forms.Label FBACgreen1;
        private System.Windows.Forms.Label FBACred0;
        private System.Windows.Forms.Label FBACred1;
        private System.Windows.Forms.Label FBACgreen0;
        private System.Windows.Forms.Label FBACred2;
        private System.Windows.Forms.Label lbGRN1;
        private System.Windows.Forms.Label FBACred3;
        private System.Windows.Forms.Label lbRED1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label FBIAblue3;
        private System.Windows.Forms.Label FBIAblue2;
        private System.Windows.Forms.Label FBIAblue1;
        private System.Windows.Forms.Label FBIAblue0;
        private System.Windows.Forms.Label FBIAgreen3;
        private System.Windows.Forms.Label FBIAgreen2;
        private System.Windows.Forms.Label FBIAgreen1;
        private System.Windows.Forms.Label FBIAgreen0;
        private System.Windows.Forms.Label FBIAred3;
        private System.Windows.Forms.Label FBIAred2;
        private System.Windows.Forms.Label FBIAred1;
        private System.Windows.Forms.Label FBIAred0;
        private System.Windows.Forms.GroupBox gbp2_3;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label lbPDSTM;
        private System.Windows.Forms.ComboBox pbtnStuck;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label lbDCTM;
        private System.Windows.Forms.ComboBox pbtnDoubClick;
        private System.Windows.Forms.Label lbPDWN3;
        private System.Windows.Forms.Label lbRLUP2;
        private System.Windows.Forms.Label lbPDWN2;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.Label label78;
        private System.Windows.Forms.Label label81;
        private System.Windows.Forms.Label label82;
        private System.Windows.Forms.Label label83;
        private System.Windows.Forms.Label lbRLUP1;
        private System.Windows.Forms.Label label85;
        private System.Windows.Forms.Label label86;
        private System.Windows.Forms.Label label87;
        private System.Windows.Forms.Label label88;
        private System.Windows.Forms.Label label89;
        private System.Windows.Forms.Label lbLPRTM;
        private System.Windows.Forms.Label lbSCCTM;
        private System.Windows.Forms.Label label92;
        private System.Windows.Forms.Label lbCPD;
        private System.Windows.Forms.Label label94;
        private System.Windows.Forms.Label label95;
        private System.Windows.Forms.ComboBox pbtnShortClick;
        private System.Windows.Forms.Label lbPDWN1;
        private System.Windows.Forms.ComboBox pbtnLongRepeat;
        private AGTreeView inpInsts2;
        private System.Windows.Forms.TextBox caCode;
        private System.Windows.Forms.Button btnSelInps;
    }
}
