using mivanor.agv4.configurator.util;
using mivanor.agv4.configurator.daliforms.gear102.subform;

namespace mivanor.agv4.configurator.engines.UICtrl
{
    partial class SGSE_UI_Option_TwoState
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbp2_1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox gbp2_3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tbLongTime;
        private System.Windows.Forms.ComboBox caDimLvsNrOn;
        private System.Windows.Forms.GroupBox gbp2_5;
        private System.Windows.Forms.ComboBox fbINALv;
        private System.Windows.Forms.ComboBox fbOnLvNrOn;
        private System.Windows.Forms.Label lbFDT3;
        private System.Windows.Forms.Label lbFDT1;
        private AGRadioButton tbLong;
        private AGRadioButton tbDouble;
        private AGRadioButton tbClick;
        private AGRadioButton tbRelease;
        private AGRadioButton tbDown;
        private System.Windows.Forms.Label lbACTT1;
        private System.Windows.Forms.GroupBox gbp2_4;
        private System.Windows.Forms.Label lbACTT2;
        private System.Windows.Forms.ComboBox caDimLvsNrOff;
        private System.Windows.Forms.ComboBox fbOnLvNrOff;
        private System.Windows.Forms.Label lbFDT2;
        private System.Windows.Forms.GroupBox gbp2_2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label3;
        private AGCheckBox appCtrl;
        private AGRadioButton tbPaddle;
        private System.Windows.Forms.Label caColorInAC;
        private System.Windows.Forms.Label lbBRT3;
        private System.Windows.Forms.Label FBAC2blue3;
        private System.Windows.Forms.Label FBAC2red3;
        private System.Windows.Forms.Label FBAC2blue2;
        private System.Windows.Forms.Label FBAC2red2;
        private System.Windows.Forms.Label FBAC2blue1;
        private System.Windows.Forms.Label FBAC2green0;
        private System.Windows.Forms.Label FBAC2blue0;
        private System.Windows.Forms.Label FBAC2red1;
        private System.Windows.Forms.Label lbBLE3;
        private System.Windows.Forms.Label FBAC2red0;
        private System.Windows.Forms.Label FBAC2green3;
        private System.Windows.Forms.Label FBAC2green1;
        private System.Windows.Forms.Label FBAC2green2;
        private System.Windows.Forms.Label lbRED3;
        private System.Windows.Forms.Label lbGRN3;
        private System.Windows.Forms.Label caColorNrOn;
        private System.Windows.Forms.Label lbBLE1;
        private System.Windows.Forms.Label lbBRT1;
        private System.Windows.Forms.Label lbRED1;
        private System.Windows.Forms.Label lbGRN1;
        private System.Windows.Forms.Label caColorNrOff;
        private System.Windows.Forms.Label lbBLE2;
        private System.Windows.Forms.Label lbGRN2;
        private System.Windows.Forms.Label lbRED2;
        private System.Windows.Forms.Label lbBRT2;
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
        private System.Windows.Forms.Label FBACblue3;
        private System.Windows.Forms.Label FBACblue2;
        private System.Windows.Forms.Label FBACblue1;
        private System.Windows.Forms.Label FBACblue0;
        private System.Windows.Forms.Label FBACgreen3;
        private System.Windows.Forms.Label FBACgreen2;
        private System.Windows.Forms.Label FBACgreen1;
        private System.Windows.Forms.Label FBACred0;
        private System.Windows.Forms.Label FBACred1;
        private System.Windows.Forms.Label FBACgreen0;
        private System.Windows.Forms.Label FBACred2;
        private System.Windows.Forms.Label FBACred3;
        private AGTreeView inpInsts2;
        private DALIColorPicker ignoreColoscenes2;
        private System.Windows.Forms.TextBox caCode;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.GroupBox gbp2_6;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label11;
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
        private System.Windows.Forms.Button btnSelInps;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.gbp2_1 = new System.Windows.Forms.GroupBox();
            this.btnSelInps = new System.Windows.Forms.Button();
            this.inpInsts2 = new mivanor.agv4.configurator.util.AGTreeView();
            this.tbLongTime = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbp2_6 = new System.Windows.Forms.GroupBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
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
            this.ignoreColoscenes2 = new mivanor.agv4.configurator.daliforms.gear102.subform.DALIColorPicker();
            this.gbp2_2 = new System.Windows.Forms.GroupBox();
            this.appCtrl = new mivanor.agv4.configurator.util.AGCheckBox();
            this.tbPaddle = new mivanor.agv4.configurator.util.AGRadioButton();
            this.tbLong = new mivanor.agv4.configurator.util.AGRadioButton();
            this.tbDown = new mivanor.agv4.configurator.util.AGRadioButton();
            this.tbDouble = new mivanor.agv4.configurator.util.AGRadioButton();
            this.tbRelease = new mivanor.agv4.configurator.util.AGRadioButton();
            this.tbClick = new mivanor.agv4.configurator.util.AGRadioButton();
            this.gbp2_4 = new System.Windows.Forms.GroupBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.caColorNrOff = new System.Windows.Forms.Label();
            this.FBAC2blue3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lbACTT2 = new System.Windows.Forms.Label();
            this.FBAC2red3 = new System.Windows.Forms.Label();
            this.FBAC2blue2 = new System.Windows.Forms.Label();
            this.caDimLvsNrOff = new System.Windows.Forms.ComboBox();
            this.FBAC2red2 = new System.Windows.Forms.Label();
            this.fbOnLvNrOff = new System.Windows.Forms.ComboBox();
            this.lbFDT2 = new System.Windows.Forms.Label();
            this.FBAC2blue1 = new System.Windows.Forms.Label();
            this.lbBRT2 = new System.Windows.Forms.Label();
            this.FBAC2red0 = new System.Windows.Forms.Label();
            this.FBAC2green0 = new System.Windows.Forms.Label();
            this.FBAC2green1 = new System.Windows.Forms.Label();
            this.FBAC2green3 = new System.Windows.Forms.Label();
            this.FBAC2blue0 = new System.Windows.Forms.Label();
            this.FBAC2green2 = new System.Windows.Forms.Label();
            this.FBAC2red1 = new System.Windows.Forms.Label();
            this.lbBLE2 = new System.Windows.Forms.Label();
            this.lbGRN2 = new System.Windows.Forms.Label();
            this.lbRED2 = new System.Windows.Forms.Label();
            this.gbp2_5 = new System.Windows.Forms.GroupBox();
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
            this.fbINALv = new System.Windows.Forms.ComboBox();
            this.caColorInAC = new System.Windows.Forms.Label();
            this.lbFDT3 = new System.Windows.Forms.Label();
            this.lbBRT3 = new System.Windows.Forms.Label();
            this.lbBLE3 = new System.Windows.Forms.Label();
            this.lbRED3 = new System.Windows.Forms.Label();
            this.lbGRN3 = new System.Windows.Forms.Label();
            this.gbp2_3 = new System.Windows.Forms.GroupBox();
            this.caCode = new System.Windows.Forms.TextBox();
            this.FBACblue3 = new System.Windows.Forms.Label();
            this.FBACblue2 = new System.Windows.Forms.Label();
            this.FBACblue1 = new System.Windows.Forms.Label();
            this.FBACblue0 = new System.Windows.Forms.Label();
            this.FBACgreen3 = new System.Windows.Forms.Label();
            this.FBACgreen2 = new System.Windows.Forms.Label();
            this.FBACgreen1 = new System.Windows.Forms.Label();
            this.FBACred0 = new System.Windows.Forms.Label();
            this.FBACred1 = new System.Windows.Forms.Label();
            this.FBACgreen0 = new System.Windows.Forms.Label();
            this.FBACred2 = new System.Windows.Forms.Label();
            this.FBACred3 = new System.Windows.Forms.Label();
            this.caColorNrOn = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbACTT1 = new System.Windows.Forms.Label();
            this.caDimLvsNrOn = new System.Windows.Forms.ComboBox();
            this.fbOnLvNrOn = new System.Windows.Forms.ComboBox();
            this.lbBRT1 = new System.Windows.Forms.Label();
            this.lbFDT1 = new System.Windows.Forms.Label();
            this.lbBLE1 = new System.Windows.Forms.Label();
            this.lbRED1 = new System.Windows.Forms.Label();
            this.lbGRN1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button12 = new System.Windows.Forms.Button();
            this.gbp2_1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gbp2_6.SuspendLayout();
            this.gbp2_2.SuspendLayout();
            this.gbp2_4.SuspendLayout();
            this.gbp2_5.SuspendLayout();
            this.gbp2_3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbp2_1
            // 
            this.gbp2_1.Controls.Add(this.btnSelInps);
            this.gbp2_1.Controls.Add(this.inpInsts2);
            this.gbp2_1.Location = new System.Drawing.Point(10, 13);
            this.gbp2_1.Name = "gbp2_1";
            this.gbp2_1.Size = new System.Drawing.Size(484, 236);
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
            this.btnSelInps.TabIndex = 6;
            this.btnSelInps.Text = "Select Inputs";
            this.btnSelInps.UseVisualStyleBackColor = true;
            this.btnSelInps.Click += new System.EventHandler(this.btnSelInps_Click);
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
            this.inpInsts2.TabIndex = 97;
            this.inpInsts2.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.inpInsts2_AfterCheck);
            // 
            // tbLongTime
            // 
            this.tbLongTime.BackColor = System.Drawing.Color.LightCyan;
            this.tbLongTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbLongTime.Location = new System.Drawing.Point(318, 58);
            this.tbLongTime.Name = "tbLongTime";
            this.tbLongTime.Size = new System.Drawing.Size(61, 23);
            this.tbLongTime.TabIndex = 6;
            this.tbLongTime.TextChanged += new System.EventHandler(this.tbLongTime_TextChanged);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(385, 61);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(45, 16);
            this.label10.TabIndex = 47;
            this.label10.Text = "S";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.AutoScrollMargin = new System.Drawing.Size(6, 6);
            this.panel1.Controls.Add(this.gbp2_6);
            this.panel1.Controls.Add(this.ignoreColoscenes2);
            this.panel1.Controls.Add(this.gbp2_2);
            this.panel1.Controls.Add(this.gbp2_4);
            this.panel1.Controls.Add(this.gbp2_5);
            this.panel1.Controls.Add(this.gbp2_3);
            this.panel1.Controls.Add(this.gbp2_1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1048, 713);
            this.panel1.TabIndex = 50;
            // 
            // gbp2_6
            // 
            this.gbp2_6.Controls.Add(this.label46);
            this.gbp2_6.Controls.Add(this.label45);
            this.gbp2_6.Controls.Add(this.label9);
            this.gbp2_6.Controls.Add(this.label43);
            this.gbp2_6.Controls.Add(this.label11);
            this.gbp2_6.Controls.Add(this.lbPDSTM);
            this.gbp2_6.Controls.Add(this.pbtnStuck);
            this.gbp2_6.Controls.Add(this.label36);
            this.gbp2_6.Controls.Add(this.lbDCTM);
            this.gbp2_6.Controls.Add(this.pbtnDoubClick);
            this.gbp2_6.Controls.Add(this.lbPDWN3);
            this.gbp2_6.Controls.Add(this.lbRLUP2);
            this.gbp2_6.Controls.Add(this.lbPDWN2);
            this.gbp2_6.Controls.Add(this.label75);
            this.gbp2_6.Controls.Add(this.label76);
            this.gbp2_6.Controls.Add(this.label77);
            this.gbp2_6.Controls.Add(this.label78);
            this.gbp2_6.Controls.Add(this.label81);
            this.gbp2_6.Controls.Add(this.label82);
            this.gbp2_6.Controls.Add(this.label83);
            this.gbp2_6.Controls.Add(this.lbRLUP1);
            this.gbp2_6.Controls.Add(this.label85);
            this.gbp2_6.Controls.Add(this.label86);
            this.gbp2_6.Controls.Add(this.label87);
            this.gbp2_6.Controls.Add(this.label88);
            this.gbp2_6.Controls.Add(this.label89);
            this.gbp2_6.Controls.Add(this.lbLPRTM);
            this.gbp2_6.Controls.Add(this.lbSCCTM);
            this.gbp2_6.Controls.Add(this.label92);
            this.gbp2_6.Controls.Add(this.lbCPD);
            this.gbp2_6.Controls.Add(this.label94);
            this.gbp2_6.Controls.Add(this.label95);
            this.gbp2_6.Controls.Add(this.pbtnShortClick);
            this.gbp2_6.Controls.Add(this.lbPDWN1);
            this.gbp2_6.Controls.Add(this.pbtnLongRepeat);
            this.gbp2_6.Location = new System.Drawing.Point(500, 440);
            this.gbp2_6.Name = "gbp2_6";
            this.gbp2_6.Size = new System.Drawing.Size(484, 260);
            this.gbp2_6.TabIndex = 6;
            this.gbp2_6.TabStop = false;
            this.gbp2_6.Text = "Push Button Timming";
            this.gbp2_6.UseCompatibleTextRendering = true;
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
            // label9
            // 
            this.label9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label9.Location = new System.Drawing.Point(298, 206);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(2, 20);
            this.label9.TabIndex = 130;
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
            // label11
            // 
            this.label11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label11.Location = new System.Drawing.Point(324, 216);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(140, 2);
            this.label11.TabIndex = 128;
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
            this.pbtnStuck.TextChanged += new System.EventHandler(this.pbtnShortClick_TextChanged);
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
            this.pbtnDoubClick.TextChanged += new System.EventHandler(this.pbtnShortClick_TextChanged);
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
            this.pbtnShortClick.TabIndex = 2;
            this.pbtnShortClick.TextChanged += new System.EventHandler(this.pbtnShortClick_TextChanged);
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
            this.pbtnLongRepeat.TextChanged += new System.EventHandler(this.pbtnShortClick_TextChanged);
            this.pbtnLongRepeat.Leave += new System.EventHandler(this.pbtnShortClick_Leave);
            // 
            // ignoreColoscenes2
            // 
            this.ignoreColoscenes2.BackColor = System.Drawing.SystemColors.Window;
            this.ignoreColoscenes2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ignoreColoscenes2.Font = new System.Drawing.Font("Microsoft JhengHei", 9F);
            this.ignoreColoscenes2.Location = new System.Drawing.Point(500, 264);
            this.ignoreColoscenes2.Name = "ignoreColoscenes2";
            this.ignoreColoscenes2.Size = new System.Drawing.Size(409, 118);
            this.ignoreColoscenes2.TabIndex = 88;
            this.ignoreColoscenes2.Visible = false;
            // 
            // gbp2_2
            // 
            this.gbp2_2.Controls.Add(this.appCtrl);
            this.gbp2_2.Controls.Add(this.tbPaddle);
            this.gbp2_2.Controls.Add(this.tbLong);
            this.gbp2_2.Controls.Add(this.tbDown);
            this.gbp2_2.Controls.Add(this.label10);
            this.gbp2_2.Controls.Add(this.tbDouble);
            this.gbp2_2.Controls.Add(this.tbRelease);
            this.gbp2_2.Controls.Add(this.tbLongTime);
            this.gbp2_2.Controls.Add(this.tbClick);
            this.gbp2_2.Location = new System.Drawing.Point(10, 265);
            this.gbp2_2.Name = "gbp2_2";
            this.gbp2_2.Size = new System.Drawing.Size(484, 159);
            this.gbp2_2.TabIndex = 2;
            this.gbp2_2.TabStop = false;
            this.gbp2_2.Text = "Control Behaviour";
            // 
            // appCtrl
            // 
            this.appCtrl.EditableColor = System.Drawing.Color.LightCyan;
            this.appCtrl.FocusedColor = System.Drawing.Color.Transparent;
            this.appCtrl.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.appCtrl.LeftAlight = true;
            this.appCtrl.Location = new System.Drawing.Point(10, 124);
            this.appCtrl.Name = "appCtrl";
            this.appCtrl.ReadOnly = false;
            this.appCtrl.Size = new System.Drawing.Size(467, 20);
            this.appCtrl.TabIndex = 8;
            this.appCtrl.Text = "Use Internal Application Controller";
            this.appCtrl.TickColor = System.Drawing.SystemColors.ControlText;
            this.appCtrl.UseVisualStyleBackColor = true;
            this.appCtrl.CheckedChanged += new System.EventHandler(this.appCtrl_CheckedChanged);
            // 
            // tbPaddle
            // 
            this.tbPaddle.EditableColor = System.Drawing.Color.LightCyan;
            this.tbPaddle.FocusedColor = System.Drawing.Color.Transparent;
            this.tbPaddle.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.tbPaddle.Location = new System.Drawing.Point(10, 88);
            this.tbPaddle.Name = "tbPaddle";
            this.tbPaddle.ReadOnly = false;
            this.tbPaddle.Size = new System.Drawing.Size(448, 20);
            this.tbPaddle.TabIndex = 7;
            this.tbPaddle.TabStop = true;
            this.tbPaddle.Tag = "Paddles";
            this.tbPaddle.Text = "Paddles - Auto tracking when multiple inputs";
            this.tbPaddle.UseVisualStyleBackColor = true;
            this.tbPaddle.CheckedChanged += new System.EventHandler(this.tbDown_CheckedChanged);
            // 
            // tbLong
            // 
            this.tbLong.EditableColor = System.Drawing.Color.LightCyan;
            this.tbLong.FocusedColor = System.Drawing.Color.Transparent;
            this.tbLong.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.tbLong.Location = new System.Drawing.Point(164, 58);
            this.tbLong.Name = "tbLong";
            this.tbLong.ReadOnly = false;
            this.tbLong.Size = new System.Drawing.Size(140, 20);
            this.tbLong.TabIndex = 5;
            this.tbLong.TabStop = true;
            this.tbLong.Tag = "Long";
            this.tbLong.Text = "Long Press";
            this.tbLong.UseVisualStyleBackColor = true;
            this.tbLong.CheckedChanged += new System.EventHandler(this.tbDown_CheckedChanged);
            // 
            // tbDown
            // 
            this.tbDown.EditableColor = System.Drawing.Color.LightCyan;
            this.tbDown.FocusedColor = System.Drawing.Color.Transparent;
            this.tbDown.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.tbDown.Location = new System.Drawing.Point(10, 28);
            this.tbDown.Name = "tbDown";
            this.tbDown.ReadOnly = false;
            this.tbDown.Size = new System.Drawing.Size(140, 20);
            this.tbDown.TabIndex = 1;
            this.tbDown.TabStop = true;
            this.tbDown.Tag = "Down";
            this.tbDown.Text = "Press Down";
            this.tbDown.UseVisualStyleBackColor = true;
            this.tbDown.CheckedChanged += new System.EventHandler(this.tbDown_CheckedChanged);
            // 
            // tbDouble
            // 
            this.tbDouble.EditableColor = System.Drawing.Color.LightCyan;
            this.tbDouble.FocusedColor = System.Drawing.Color.Transparent;
            this.tbDouble.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.tbDouble.Location = new System.Drawing.Point(10, 58);
            this.tbDouble.Name = "tbDouble";
            this.tbDouble.ReadOnly = false;
            this.tbDouble.Size = new System.Drawing.Size(140, 20);
            this.tbDouble.TabIndex = 4;
            this.tbDouble.TabStop = true;
            this.tbDouble.Tag = "Double";
            this.tbDouble.Text = "Double Click";
            this.tbDouble.UseVisualStyleBackColor = true;
            this.tbDouble.CheckedChanged += new System.EventHandler(this.tbDown_CheckedChanged);
            // 
            // tbRelease
            // 
            this.tbRelease.EditableColor = System.Drawing.Color.LightCyan;
            this.tbRelease.FocusedColor = System.Drawing.Color.Transparent;
            this.tbRelease.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.tbRelease.Location = new System.Drawing.Point(164, 28);
            this.tbRelease.Name = "tbRelease";
            this.tbRelease.ReadOnly = false;
            this.tbRelease.Size = new System.Drawing.Size(140, 20);
            this.tbRelease.TabIndex = 2;
            this.tbRelease.TabStop = true;
            this.tbRelease.Tag = "Release";
            this.tbRelease.Text = "Press Release";
            this.tbRelease.UseVisualStyleBackColor = true;
            this.tbRelease.CheckedChanged += new System.EventHandler(this.tbDown_CheckedChanged);
            // 
            // tbClick
            // 
            this.tbClick.EditableColor = System.Drawing.Color.LightCyan;
            this.tbClick.FocusedColor = System.Drawing.Color.Transparent;
            this.tbClick.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.tbClick.Location = new System.Drawing.Point(318, 28);
            this.tbClick.Name = "tbClick";
            this.tbClick.ReadOnly = false;
            this.tbClick.Size = new System.Drawing.Size(140, 20);
            this.tbClick.TabIndex = 3;
            this.tbClick.TabStop = true;
            this.tbClick.Tag = "Click";
            this.tbClick.Text = "Short Click";
            this.tbClick.UseVisualStyleBackColor = true;
            this.tbClick.CheckedChanged += new System.EventHandler(this.tbDown_CheckedChanged);
            // 
            // gbp2_4
            // 
            this.gbp2_4.Controls.Add(this.textBox1);
            this.gbp2_4.Controls.Add(this.caColorNrOff);
            this.gbp2_4.Controls.Add(this.FBAC2blue3);
            this.gbp2_4.Controls.Add(this.label8);
            this.gbp2_4.Controls.Add(this.lbACTT2);
            this.gbp2_4.Controls.Add(this.FBAC2red3);
            this.gbp2_4.Controls.Add(this.FBAC2blue2);
            this.gbp2_4.Controls.Add(this.caDimLvsNrOff);
            this.gbp2_4.Controls.Add(this.FBAC2red2);
            this.gbp2_4.Controls.Add(this.fbOnLvNrOff);
            this.gbp2_4.Controls.Add(this.lbFDT2);
            this.gbp2_4.Controls.Add(this.FBAC2blue1);
            this.gbp2_4.Controls.Add(this.lbBRT2);
            this.gbp2_4.Controls.Add(this.FBAC2red0);
            this.gbp2_4.Controls.Add(this.FBAC2green0);
            this.gbp2_4.Controls.Add(this.FBAC2green1);
            this.gbp2_4.Controls.Add(this.FBAC2green3);
            this.gbp2_4.Controls.Add(this.FBAC2blue0);
            this.gbp2_4.Controls.Add(this.FBAC2green2);
            this.gbp2_4.Controls.Add(this.FBAC2red1);
            this.gbp2_4.Controls.Add(this.lbBLE2);
            this.gbp2_4.Controls.Add(this.lbGRN2);
            this.gbp2_4.Controls.Add(this.lbRED2);
            this.gbp2_4.Location = new System.Drawing.Point(10, 617);
            this.gbp2_4.Name = "gbp2_4";
            this.gbp2_4.Size = new System.Drawing.Size(484, 171);
            this.gbp2_4.TabIndex = 4;
            this.gbp2_4.TabStop = false;
            this.gbp2_4.Text = "Control Action 2 (Normal Off)";
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1.Enabled = false;
            this.textBox1.Location = new System.Drawing.Point(255, 25);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(218, 47);
            this.textBox1.TabIndex = 2;
            // 
            // caColorNrOff
            // 
            this.caColorNrOff.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.caColorNrOff.Location = new System.Drawing.Point(400, 86);
            this.caColorNrOff.Name = "caColorNrOff";
            this.caColorNrOff.Size = new System.Drawing.Size(77, 22);
            this.caColorNrOff.TabIndex = 188;
            this.caColorNrOff.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FBAC2blue3
            // 
            this.FBAC2blue3.BackColor = System.Drawing.Color.Blue;
            this.FBAC2blue3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC2blue3.ForeColor = System.Drawing.Color.White;
            this.FBAC2blue3.Location = new System.Drawing.Point(453, 134);
            this.FBAC2blue3.Name = "FBAC2blue3";
            this.FBAC2blue3.Size = new System.Drawing.Size(20, 22);
            this.FBAC2blue3.TabIndex = 187;
            this.FBAC2blue3.Tag = "33";
            this.FBAC2blue3.Text = "3";
            this.FBAC2blue3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC2blue3.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // label8
            // 
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label8.Location = new System.Drawing.Point(227, 51);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(21, 21);
            this.label8.TabIndex = 52;
            this.label8.Text = "C";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label8.Click += new System.EventHandler(this.label8_Click);
            // 
            // lbACTT2
            // 
            this.lbACTT2.AutoSize = true;
            this.lbACTT2.Location = new System.Drawing.Point(7, 29);
            this.lbACTT2.Name = "lbACTT2";
            this.lbACTT2.Size = new System.Drawing.Size(46, 16);
            this.lbACTT2.TabIndex = 47;
            this.lbACTT2.Text = "Action:";
            this.lbACTT2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FBAC2red3
            // 
            this.FBAC2red3.BackColor = System.Drawing.Color.Red;
            this.FBAC2red3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC2red3.ForeColor = System.Drawing.Color.White;
            this.FBAC2red3.Location = new System.Drawing.Point(229, 134);
            this.FBAC2red3.Name = "FBAC2red3";
            this.FBAC2red3.Size = new System.Drawing.Size(20, 22);
            this.FBAC2red3.TabIndex = 176;
            this.FBAC2red3.Tag = "13";
            this.FBAC2red3.Text = "3";
            this.FBAC2red3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC2red3.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBAC2blue2
            // 
            this.FBAC2blue2.BackColor = System.Drawing.Color.Blue;
            this.FBAC2blue2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC2blue2.ForeColor = System.Drawing.Color.White;
            this.FBAC2blue2.Location = new System.Drawing.Point(427, 134);
            this.FBAC2blue2.Name = "FBAC2blue2";
            this.FBAC2blue2.Size = new System.Drawing.Size(20, 22);
            this.FBAC2blue2.TabIndex = 186;
            this.FBAC2blue2.Tag = "32";
            this.FBAC2blue2.Text = "2";
            this.FBAC2blue2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC2blue2.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // caDimLvsNrOff
            // 
            this.caDimLvsNrOff.BackColor = System.Drawing.Color.LightCyan;
            this.caDimLvsNrOff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.caDimLvsNrOff.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.caDimLvsNrOff.FormattingEnabled = true;
            this.caDimLvsNrOff.Location = new System.Drawing.Point(10, 51);
            this.caDimLvsNrOff.Name = "caDimLvsNrOff";
            this.caDimLvsNrOff.Size = new System.Drawing.Size(211, 24);
            this.caDimLvsNrOff.TabIndex = 1;
            this.caDimLvsNrOff.SelectedIndexChanged += new System.EventHandler(this.caDimLvs_SelectedIndexChanged);
            // 
            // FBAC2red2
            // 
            this.FBAC2red2.BackColor = System.Drawing.Color.Red;
            this.FBAC2red2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC2red2.ForeColor = System.Drawing.Color.White;
            this.FBAC2red2.Location = new System.Drawing.Point(203, 134);
            this.FBAC2red2.Name = "FBAC2red2";
            this.FBAC2red2.Size = new System.Drawing.Size(20, 22);
            this.FBAC2red2.TabIndex = 175;
            this.FBAC2red2.Tag = "12";
            this.FBAC2red2.Text = "2";
            this.FBAC2red2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC2red2.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // fbOnLvNrOff
            // 
            this.fbOnLvNrOff.BackColor = System.Drawing.Color.LightCyan;
            this.fbOnLvNrOff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fbOnLvNrOff.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.fbOnLvNrOff.FormattingEnabled = true;
            this.fbOnLvNrOff.Location = new System.Drawing.Point(17, 133);
            this.fbOnLvNrOff.Name = "fbOnLvNrOff";
            this.fbOnLvNrOff.Size = new System.Drawing.Size(119, 24);
            this.fbOnLvNrOff.TabIndex = 3;
            this.fbOnLvNrOff.SelectedIndexChanged += new System.EventHandler(this.fbOnLv_SelectedIndexChanged);
            // 
            // lbFDT2
            // 
            this.lbFDT2.AutoSize = true;
            this.lbFDT2.Location = new System.Drawing.Point(7, 86);
            this.lbFDT2.Name = "lbFDT2";
            this.lbFDT2.Size = new System.Drawing.Size(65, 16);
            this.lbFDT2.TabIndex = 1;
            this.lbFDT2.Text = "Feedback:";
            this.lbFDT2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FBAC2blue1
            // 
            this.FBAC2blue1.BackColor = System.Drawing.Color.Blue;
            this.FBAC2blue1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC2blue1.ForeColor = System.Drawing.Color.White;
            this.FBAC2blue1.Location = new System.Drawing.Point(401, 134);
            this.FBAC2blue1.Name = "FBAC2blue1";
            this.FBAC2blue1.Size = new System.Drawing.Size(20, 22);
            this.FBAC2blue1.TabIndex = 185;
            this.FBAC2blue1.Tag = "31";
            this.FBAC2blue1.Text = "1";
            this.FBAC2blue1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC2blue1.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // lbBRT2
            // 
            this.lbBRT2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbBRT2.Location = new System.Drawing.Point(12, 112);
            this.lbBRT2.Name = "lbBRT2";
            this.lbBRT2.Size = new System.Drawing.Size(129, 49);
            this.lbBRT2.TabIndex = 177;
            this.lbBRT2.Text = "Brightness";
            this.lbBRT2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FBAC2red0
            // 
            this.FBAC2red0.BackColor = System.Drawing.Color.Red;
            this.FBAC2red0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC2red0.ForeColor = System.Drawing.Color.White;
            this.FBAC2red0.Location = new System.Drawing.Point(151, 134);
            this.FBAC2red0.Name = "FBAC2red0";
            this.FBAC2red0.Size = new System.Drawing.Size(20, 22);
            this.FBAC2red0.TabIndex = 173;
            this.FBAC2red0.Tag = "10";
            this.FBAC2red0.Text = "0";
            this.FBAC2red0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC2red0.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBAC2green0
            // 
            this.FBAC2green0.BackColor = System.Drawing.Color.Green;
            this.FBAC2green0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC2green0.ForeColor = System.Drawing.Color.White;
            this.FBAC2green0.Location = new System.Drawing.Point(263, 134);
            this.FBAC2green0.Name = "FBAC2green0";
            this.FBAC2green0.Size = new System.Drawing.Size(20, 22);
            this.FBAC2green0.TabIndex = 179;
            this.FBAC2green0.Tag = "20";
            this.FBAC2green0.Text = "0";
            this.FBAC2green0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC2green0.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBAC2green1
            // 
            this.FBAC2green1.BackColor = System.Drawing.Color.Green;
            this.FBAC2green1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC2green1.ForeColor = System.Drawing.Color.White;
            this.FBAC2green1.Location = new System.Drawing.Point(289, 134);
            this.FBAC2green1.Name = "FBAC2green1";
            this.FBAC2green1.Size = new System.Drawing.Size(20, 22);
            this.FBAC2green1.TabIndex = 180;
            this.FBAC2green1.Tag = "21";
            this.FBAC2green1.Text = "1";
            this.FBAC2green1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC2green1.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBAC2green3
            // 
            this.FBAC2green3.BackColor = System.Drawing.Color.Green;
            this.FBAC2green3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC2green3.ForeColor = System.Drawing.Color.White;
            this.FBAC2green3.Location = new System.Drawing.Point(341, 134);
            this.FBAC2green3.Name = "FBAC2green3";
            this.FBAC2green3.Size = new System.Drawing.Size(20, 22);
            this.FBAC2green3.TabIndex = 182;
            this.FBAC2green3.Tag = "23";
            this.FBAC2green3.Text = "3";
            this.FBAC2green3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC2green3.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBAC2blue0
            // 
            this.FBAC2blue0.BackColor = System.Drawing.Color.Blue;
            this.FBAC2blue0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC2blue0.ForeColor = System.Drawing.Color.White;
            this.FBAC2blue0.Location = new System.Drawing.Point(375, 134);
            this.FBAC2blue0.Name = "FBAC2blue0";
            this.FBAC2blue0.Size = new System.Drawing.Size(20, 22);
            this.FBAC2blue0.TabIndex = 184;
            this.FBAC2blue0.Tag = "30";
            this.FBAC2blue0.Text = "0";
            this.FBAC2blue0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC2blue0.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBAC2green2
            // 
            this.FBAC2green2.BackColor = System.Drawing.Color.Green;
            this.FBAC2green2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC2green2.ForeColor = System.Drawing.Color.White;
            this.FBAC2green2.Location = new System.Drawing.Point(315, 134);
            this.FBAC2green2.Name = "FBAC2green2";
            this.FBAC2green2.Size = new System.Drawing.Size(20, 22);
            this.FBAC2green2.TabIndex = 181;
            this.FBAC2green2.Tag = "22";
            this.FBAC2green2.Text = "2";
            this.FBAC2green2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC2green2.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBAC2red1
            // 
            this.FBAC2red1.BackColor = System.Drawing.Color.Red;
            this.FBAC2red1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC2red1.ForeColor = System.Drawing.Color.White;
            this.FBAC2red1.Location = new System.Drawing.Point(177, 134);
            this.FBAC2red1.Name = "FBAC2red1";
            this.FBAC2red1.Size = new System.Drawing.Size(20, 22);
            this.FBAC2red1.TabIndex = 174;
            this.FBAC2red1.Tag = "11";
            this.FBAC2red1.Text = "1";
            this.FBAC2red1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC2red1.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // lbBLE2
            // 
            this.lbBLE2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbBLE2.Location = new System.Drawing.Point(371, 112);
            this.lbBLE2.Name = "lbBLE2";
            this.lbBLE2.Size = new System.Drawing.Size(106, 49);
            this.lbBLE2.TabIndex = 183;
            this.lbBLE2.Text = "Blue";
            this.lbBLE2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbGRN2
            // 
            this.lbGRN2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbGRN2.Location = new System.Drawing.Point(259, 112);
            this.lbGRN2.Name = "lbGRN2";
            this.lbGRN2.Size = new System.Drawing.Size(106, 49);
            this.lbGRN2.TabIndex = 178;
            this.lbGRN2.Text = "Green";
            this.lbGRN2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbRED2
            // 
            this.lbRED2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbRED2.Location = new System.Drawing.Point(147, 112);
            this.lbRED2.Name = "lbRED2";
            this.lbRED2.Size = new System.Drawing.Size(106, 49);
            this.lbRED2.TabIndex = 172;
            this.lbRED2.Text = "Red";
            this.lbRED2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // gbp2_5
            // 
            this.gbp2_5.Controls.Add(this.FBIAblue3);
            this.gbp2_5.Controls.Add(this.FBIAblue2);
            this.gbp2_5.Controls.Add(this.FBIAblue1);
            this.gbp2_5.Controls.Add(this.FBIAblue0);
            this.gbp2_5.Controls.Add(this.FBIAgreen3);
            this.gbp2_5.Controls.Add(this.FBIAgreen2);
            this.gbp2_5.Controls.Add(this.FBIAgreen1);
            this.gbp2_5.Controls.Add(this.FBIAgreen0);
            this.gbp2_5.Controls.Add(this.FBIAred3);
            this.gbp2_5.Controls.Add(this.FBIAred2);
            this.gbp2_5.Controls.Add(this.FBIAred1);
            this.gbp2_5.Controls.Add(this.FBIAred0);
            this.gbp2_5.Controls.Add(this.fbINALv);
            this.gbp2_5.Controls.Add(this.caColorInAC);
            this.gbp2_5.Controls.Add(this.lbFDT3);
            this.gbp2_5.Controls.Add(this.lbBRT3);
            this.gbp2_5.Controls.Add(this.lbBLE3);
            this.gbp2_5.Controls.Add(this.lbRED3);
            this.gbp2_5.Controls.Add(this.lbGRN3);
            this.gbp2_5.Location = new System.Drawing.Point(10, 794);
            this.gbp2_5.Name = "gbp2_5";
            this.gbp2_5.Size = new System.Drawing.Size(484, 114);
            this.gbp2_5.TabIndex = 5;
            this.gbp2_5.TabStop = false;
            this.gbp2_5.Text = "Inactive Feedback";
            // 
            // FBIAblue3
            // 
            this.FBIAblue3.BackColor = System.Drawing.Color.Blue;
            this.FBIAblue3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAblue3.ForeColor = System.Drawing.Color.White;
            this.FBIAblue3.Location = new System.Drawing.Point(453, 77);
            this.FBIAblue3.Name = "FBIAblue3";
            this.FBIAblue3.Size = new System.Drawing.Size(20, 22);
            this.FBIAblue3.TabIndex = 200;
            this.FBIAblue3.Tag = "233";
            this.FBIAblue3.Text = "3";
            this.FBIAblue3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAblue3.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAblue2
            // 
            this.FBIAblue2.BackColor = System.Drawing.Color.Blue;
            this.FBIAblue2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAblue2.ForeColor = System.Drawing.Color.White;
            this.FBIAblue2.Location = new System.Drawing.Point(427, 77);
            this.FBIAblue2.Name = "FBIAblue2";
            this.FBIAblue2.Size = new System.Drawing.Size(20, 22);
            this.FBIAblue2.TabIndex = 199;
            this.FBIAblue2.Tag = "232";
            this.FBIAblue2.Text = "2";
            this.FBIAblue2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAblue2.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAblue1
            // 
            this.FBIAblue1.BackColor = System.Drawing.Color.Blue;
            this.FBIAblue1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAblue1.ForeColor = System.Drawing.Color.White;
            this.FBIAblue1.Location = new System.Drawing.Point(401, 77);
            this.FBIAblue1.Name = "FBIAblue1";
            this.FBIAblue1.Size = new System.Drawing.Size(20, 22);
            this.FBIAblue1.TabIndex = 198;
            this.FBIAblue1.Tag = "231";
            this.FBIAblue1.Text = "1";
            this.FBIAblue1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAblue1.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAblue0
            // 
            this.FBIAblue0.BackColor = System.Drawing.Color.Blue;
            this.FBIAblue0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAblue0.ForeColor = System.Drawing.Color.White;
            this.FBIAblue0.Location = new System.Drawing.Point(375, 77);
            this.FBIAblue0.Name = "FBIAblue0";
            this.FBIAblue0.Size = new System.Drawing.Size(20, 22);
            this.FBIAblue0.TabIndex = 197;
            this.FBIAblue0.Tag = "230";
            this.FBIAblue0.Text = "0";
            this.FBIAblue0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAblue0.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAgreen3
            // 
            this.FBIAgreen3.BackColor = System.Drawing.Color.Green;
            this.FBIAgreen3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAgreen3.ForeColor = System.Drawing.Color.White;
            this.FBIAgreen3.Location = new System.Drawing.Point(341, 77);
            this.FBIAgreen3.Name = "FBIAgreen3";
            this.FBIAgreen3.Size = new System.Drawing.Size(20, 22);
            this.FBIAgreen3.TabIndex = 196;
            this.FBIAgreen3.Tag = "223";
            this.FBIAgreen3.Text = "3";
            this.FBIAgreen3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAgreen3.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAgreen2
            // 
            this.FBIAgreen2.BackColor = System.Drawing.Color.Green;
            this.FBIAgreen2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAgreen2.ForeColor = System.Drawing.Color.White;
            this.FBIAgreen2.Location = new System.Drawing.Point(315, 77);
            this.FBIAgreen2.Name = "FBIAgreen2";
            this.FBIAgreen2.Size = new System.Drawing.Size(20, 22);
            this.FBIAgreen2.TabIndex = 195;
            this.FBIAgreen2.Tag = "222";
            this.FBIAgreen2.Text = "2";
            this.FBIAgreen2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAgreen2.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAgreen1
            // 
            this.FBIAgreen1.BackColor = System.Drawing.Color.Green;
            this.FBIAgreen1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAgreen1.ForeColor = System.Drawing.Color.White;
            this.FBIAgreen1.Location = new System.Drawing.Point(289, 77);
            this.FBIAgreen1.Name = "FBIAgreen1";
            this.FBIAgreen1.Size = new System.Drawing.Size(20, 22);
            this.FBIAgreen1.TabIndex = 194;
            this.FBIAgreen1.Tag = "221";
            this.FBIAgreen1.Text = "1";
            this.FBIAgreen1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAgreen1.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAgreen0
            // 
            this.FBIAgreen0.BackColor = System.Drawing.Color.Green;
            this.FBIAgreen0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAgreen0.ForeColor = System.Drawing.Color.White;
            this.FBIAgreen0.Location = new System.Drawing.Point(263, 77);
            this.FBIAgreen0.Name = "FBIAgreen0";
            this.FBIAgreen0.Size = new System.Drawing.Size(20, 22);
            this.FBIAgreen0.TabIndex = 193;
            this.FBIAgreen0.Tag = "220";
            this.FBIAgreen0.Text = "0";
            this.FBIAgreen0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAgreen0.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAred3
            // 
            this.FBIAred3.BackColor = System.Drawing.Color.Red;
            this.FBIAred3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAred3.ForeColor = System.Drawing.Color.White;
            this.FBIAred3.Location = new System.Drawing.Point(229, 77);
            this.FBIAred3.Name = "FBIAred3";
            this.FBIAred3.Size = new System.Drawing.Size(20, 22);
            this.FBIAred3.TabIndex = 192;
            this.FBIAred3.Tag = "213";
            this.FBIAred3.Text = "3";
            this.FBIAred3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAred3.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAred2
            // 
            this.FBIAred2.BackColor = System.Drawing.Color.Red;
            this.FBIAred2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAred2.ForeColor = System.Drawing.Color.White;
            this.FBIAred2.Location = new System.Drawing.Point(203, 77);
            this.FBIAred2.Name = "FBIAred2";
            this.FBIAred2.Size = new System.Drawing.Size(20, 22);
            this.FBIAred2.TabIndex = 191;
            this.FBIAred2.Tag = "212";
            this.FBIAred2.Text = "2";
            this.FBIAred2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAred2.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAred1
            // 
            this.FBIAred1.BackColor = System.Drawing.Color.Red;
            this.FBIAred1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAred1.ForeColor = System.Drawing.Color.White;
            this.FBIAred1.Location = new System.Drawing.Point(177, 77);
            this.FBIAred1.Name = "FBIAred1";
            this.FBIAred1.Size = new System.Drawing.Size(20, 22);
            this.FBIAred1.TabIndex = 190;
            this.FBIAred1.Tag = "211";
            this.FBIAred1.Text = "1";
            this.FBIAred1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAred1.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAred0
            // 
            this.FBIAred0.BackColor = System.Drawing.Color.Red;
            this.FBIAred0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAred0.ForeColor = System.Drawing.Color.White;
            this.FBIAred0.Location = new System.Drawing.Point(151, 77);
            this.FBIAred0.Name = "FBIAred0";
            this.FBIAred0.Size = new System.Drawing.Size(20, 22);
            this.FBIAred0.TabIndex = 189;
            this.FBIAred0.Tag = "210";
            this.FBIAred0.Text = "0";
            this.FBIAred0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAred0.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // fbINALv
            // 
            this.fbINALv.BackColor = System.Drawing.Color.LightCyan;
            this.fbINALv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fbINALv.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.fbINALv.FormattingEnabled = true;
            this.fbINALv.Location = new System.Drawing.Point(17, 76);
            this.fbINALv.Name = "fbINALv";
            this.fbINALv.Size = new System.Drawing.Size(120, 24);
            this.fbINALv.TabIndex = 1;
            this.fbINALv.SelectedIndexChanged += new System.EventHandler(this.fbOnLv_SelectedIndexChanged);
            // 
            // caColorInAC
            // 
            this.caColorInAC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.caColorInAC.Location = new System.Drawing.Point(400, 29);
            this.caColorInAC.Name = "caColorInAC";
            this.caColorInAC.Size = new System.Drawing.Size(77, 22);
            this.caColorInAC.TabIndex = 188;
            this.caColorInAC.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbFDT3
            // 
            this.lbFDT3.AutoSize = true;
            this.lbFDT3.Location = new System.Drawing.Point(7, 29);
            this.lbFDT3.Name = "lbFDT3";
            this.lbFDT3.Size = new System.Drawing.Size(65, 16);
            this.lbFDT3.TabIndex = 2;
            this.lbFDT3.Text = "Feedback:";
            this.lbFDT3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbBRT3
            // 
            this.lbBRT3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbBRT3.Location = new System.Drawing.Point(12, 55);
            this.lbBRT3.Name = "lbBRT3";
            this.lbBRT3.Size = new System.Drawing.Size(129, 49);
            this.lbBRT3.TabIndex = 177;
            this.lbBRT3.Text = "Brightness";
            this.lbBRT3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbBLE3
            // 
            this.lbBLE3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbBLE3.Location = new System.Drawing.Point(371, 55);
            this.lbBLE3.Name = "lbBLE3";
            this.lbBLE3.Size = new System.Drawing.Size(106, 49);
            this.lbBLE3.TabIndex = 183;
            this.lbBLE3.Text = "Blue";
            this.lbBLE3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbRED3
            // 
            this.lbRED3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbRED3.Location = new System.Drawing.Point(147, 55);
            this.lbRED3.Name = "lbRED3";
            this.lbRED3.Size = new System.Drawing.Size(106, 49);
            this.lbRED3.TabIndex = 172;
            this.lbRED3.Text = "Red";
            this.lbRED3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbGRN3
            // 
            this.lbGRN3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbGRN3.Location = new System.Drawing.Point(259, 55);
            this.lbGRN3.Name = "lbGRN3";
            this.lbGRN3.Size = new System.Drawing.Size(106, 49);
            this.lbGRN3.TabIndex = 178;
            this.lbGRN3.Text = "Green";
            this.lbGRN3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // gbp2_3
            // 
            this.gbp2_3.Controls.Add(this.caCode);
            this.gbp2_3.Controls.Add(this.FBACblue3);
            this.gbp2_3.Controls.Add(this.FBACblue2);
            this.gbp2_3.Controls.Add(this.FBACblue1);
            this.gbp2_3.Controls.Add(this.FBACblue0);
            this.gbp2_3.Controls.Add(this.FBACgreen3);
            this.gbp2_3.Controls.Add(this.FBACgreen2);
            this.gbp2_3.Controls.Add(this.FBACgreen1);
            this.gbp2_3.Controls.Add(this.FBACred0);
            this.gbp2_3.Controls.Add(this.FBACred1);
            this.gbp2_3.Controls.Add(this.FBACgreen0);
            this.gbp2_3.Controls.Add(this.FBACred2);
            this.gbp2_3.Controls.Add(this.FBACred3);
            this.gbp2_3.Controls.Add(this.caColorNrOn);
            this.gbp2_3.Controls.Add(this.label3);
            this.gbp2_3.Controls.Add(this.lbACTT1);
            this.gbp2_3.Controls.Add(this.caDimLvsNrOn);
            this.gbp2_3.Controls.Add(this.fbOnLvNrOn);
            this.gbp2_3.Controls.Add(this.lbBRT1);
            this.gbp2_3.Controls.Add(this.lbFDT1);
            this.gbp2_3.Controls.Add(this.lbBLE1);
            this.gbp2_3.Controls.Add(this.lbRED1);
            this.gbp2_3.Controls.Add(this.lbGRN1);
            this.gbp2_3.Location = new System.Drawing.Point(10, 440);
            this.gbp2_3.Name = "gbp2_3";
            this.gbp2_3.Size = new System.Drawing.Size(484, 171);
            this.gbp2_3.TabIndex = 3;
            this.gbp2_3.TabStop = false;
            this.gbp2_3.Text = "Control Action 1 (Normal On)";
            // 
            // caCode
            // 
            this.caCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.caCode.Enabled = false;
            this.caCode.Location = new System.Drawing.Point(255, 25);
            this.caCode.Multiline = true;
            this.caCode.Name = "caCode";
            this.caCode.Size = new System.Drawing.Size(218, 47);
            this.caCode.TabIndex = 2;
            // 
            // FBACblue3
            // 
            this.FBACblue3.BackColor = System.Drawing.Color.Blue;
            this.FBACblue3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACblue3.ForeColor = System.Drawing.Color.White;
            this.FBACblue3.Location = new System.Drawing.Point(453, 134);
            this.FBACblue3.Name = "FBACblue3";
            this.FBACblue3.Size = new System.Drawing.Size(20, 22);
            this.FBACblue3.TabIndex = 200;
            this.FBACblue3.Tag = "133";
            this.FBACblue3.Text = "3";
            this.FBACblue3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACblue3.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBACblue2
            // 
            this.FBACblue2.BackColor = System.Drawing.Color.Blue;
            this.FBACblue2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACblue2.ForeColor = System.Drawing.Color.White;
            this.FBACblue2.Location = new System.Drawing.Point(427, 134);
            this.FBACblue2.Name = "FBACblue2";
            this.FBACblue2.Size = new System.Drawing.Size(20, 22);
            this.FBACblue2.TabIndex = 199;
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
            this.FBACblue1.Location = new System.Drawing.Point(401, 134);
            this.FBACblue1.Name = "FBACblue1";
            this.FBACblue1.Size = new System.Drawing.Size(20, 22);
            this.FBACblue1.TabIndex = 198;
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
            this.FBACblue0.Location = new System.Drawing.Point(375, 134);
            this.FBACblue0.Name = "FBACblue0";
            this.FBACblue0.Size = new System.Drawing.Size(20, 22);
            this.FBACblue0.TabIndex = 197;
            this.FBACblue0.Tag = "130";
            this.FBACblue0.Text = "0";
            this.FBACblue0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACblue0.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBACgreen3
            // 
            this.FBACgreen3.BackColor = System.Drawing.Color.Green;
            this.FBACgreen3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACgreen3.ForeColor = System.Drawing.Color.White;
            this.FBACgreen3.Location = new System.Drawing.Point(341, 134);
            this.FBACgreen3.Name = "FBACgreen3";
            this.FBACgreen3.Size = new System.Drawing.Size(20, 22);
            this.FBACgreen3.TabIndex = 196;
            this.FBACgreen3.Tag = "123";
            this.FBACgreen3.Text = "3";
            this.FBACgreen3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACgreen3.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBACgreen2
            // 
            this.FBACgreen2.BackColor = System.Drawing.Color.Green;
            this.FBACgreen2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACgreen2.ForeColor = System.Drawing.Color.White;
            this.FBACgreen2.Location = new System.Drawing.Point(315, 134);
            this.FBACgreen2.Name = "FBACgreen2";
            this.FBACgreen2.Size = new System.Drawing.Size(20, 22);
            this.FBACgreen2.TabIndex = 195;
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
            this.FBACgreen1.Location = new System.Drawing.Point(289, 134);
            this.FBACgreen1.Name = "FBACgreen1";
            this.FBACgreen1.Size = new System.Drawing.Size(20, 22);
            this.FBACgreen1.TabIndex = 194;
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
            this.FBACred0.Location = new System.Drawing.Point(151, 134);
            this.FBACred0.Name = "FBACred0";
            this.FBACred0.Size = new System.Drawing.Size(20, 22);
            this.FBACred0.TabIndex = 189;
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
            this.FBACred1.Location = new System.Drawing.Point(177, 134);
            this.FBACred1.Name = "FBACred1";
            this.FBACred1.Size = new System.Drawing.Size(20, 22);
            this.FBACred1.TabIndex = 190;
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
            this.FBACgreen0.Location = new System.Drawing.Point(263, 134);
            this.FBACgreen0.Name = "FBACgreen0";
            this.FBACgreen0.Size = new System.Drawing.Size(20, 22);
            this.FBACgreen0.TabIndex = 193;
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
            this.FBACred2.Location = new System.Drawing.Point(203, 134);
            this.FBACred2.Name = "FBACred2";
            this.FBACred2.Size = new System.Drawing.Size(20, 22);
            this.FBACred2.TabIndex = 191;
            this.FBACred2.Tag = "112";
            this.FBACred2.Text = "2";
            this.FBACred2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACred2.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBACred3
            // 
            this.FBACred3.BackColor = System.Drawing.Color.Red;
            this.FBACred3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACred3.ForeColor = System.Drawing.Color.White;
            this.FBACred3.Location = new System.Drawing.Point(229, 134);
            this.FBACred3.Name = "FBACred3";
            this.FBACred3.Size = new System.Drawing.Size(20, 22);
            this.FBACred3.TabIndex = 192;
            this.FBACred3.Tag = "113";
            this.FBACred3.Text = "3";
            this.FBACred3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACred3.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // caColorNrOn
            // 
            this.caColorNrOn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.caColorNrOn.Location = new System.Drawing.Point(400, 86);
            this.caColorNrOn.Name = "caColorNrOn";
            this.caColorNrOn.Size = new System.Drawing.Size(77, 22);
            this.caColorNrOn.TabIndex = 188;
            this.caColorNrOn.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Location = new System.Drawing.Point(227, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(21, 21);
            this.label3.TabIndex = 52;
            this.label3.Text = "C";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // lbACTT1
            // 
            this.lbACTT1.AutoSize = true;
            this.lbACTT1.Location = new System.Drawing.Point(7, 29);
            this.lbACTT1.Name = "lbACTT1";
            this.lbACTT1.Size = new System.Drawing.Size(46, 16);
            this.lbACTT1.TabIndex = 47;
            this.lbACTT1.Text = "Action:";
            this.lbACTT1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // caDimLvsNrOn
            // 
            this.caDimLvsNrOn.BackColor = System.Drawing.Color.LightCyan;
            this.caDimLvsNrOn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.caDimLvsNrOn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.caDimLvsNrOn.FormattingEnabled = true;
            this.caDimLvsNrOn.Location = new System.Drawing.Point(10, 51);
            this.caDimLvsNrOn.Name = "caDimLvsNrOn";
            this.caDimLvsNrOn.Size = new System.Drawing.Size(211, 24);
            this.caDimLvsNrOn.TabIndex = 1;
            this.caDimLvsNrOn.SelectedIndexChanged += new System.EventHandler(this.caDimLvs_SelectedIndexChanged);
            // 
            // fbOnLvNrOn
            // 
            this.fbOnLvNrOn.BackColor = System.Drawing.Color.LightCyan;
            this.fbOnLvNrOn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fbOnLvNrOn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.fbOnLvNrOn.FormattingEnabled = true;
            this.fbOnLvNrOn.Location = new System.Drawing.Point(17, 133);
            this.fbOnLvNrOn.Name = "fbOnLvNrOn";
            this.fbOnLvNrOn.Size = new System.Drawing.Size(119, 24);
            this.fbOnLvNrOn.TabIndex = 3;
            this.fbOnLvNrOn.SelectedIndexChanged += new System.EventHandler(this.fbOnLv_SelectedIndexChanged);
            // 
            // lbBRT1
            // 
            this.lbBRT1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbBRT1.Location = new System.Drawing.Point(12, 112);
            this.lbBRT1.Name = "lbBRT1";
            this.lbBRT1.Size = new System.Drawing.Size(129, 49);
            this.lbBRT1.TabIndex = 177;
            this.lbBRT1.Text = "Brightness";
            this.lbBRT1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbFDT1
            // 
            this.lbFDT1.AutoSize = true;
            this.lbFDT1.Location = new System.Drawing.Point(7, 86);
            this.lbFDT1.Name = "lbFDT1";
            this.lbFDT1.Size = new System.Drawing.Size(65, 16);
            this.lbFDT1.TabIndex = 1;
            this.lbFDT1.Text = "Feedback:";
            this.lbFDT1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbBLE1
            // 
            this.lbBLE1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbBLE1.Location = new System.Drawing.Point(371, 112);
            this.lbBLE1.Name = "lbBLE1";
            this.lbBLE1.Size = new System.Drawing.Size(106, 49);
            this.lbBLE1.TabIndex = 183;
            this.lbBLE1.Text = "Blue";
            this.lbBLE1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbRED1
            // 
            this.lbRED1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbRED1.Location = new System.Drawing.Point(147, 112);
            this.lbRED1.Name = "lbRED1";
            this.lbRED1.Size = new System.Drawing.Size(106, 49);
            this.lbRED1.TabIndex = 172;
            this.lbRED1.Text = "Red";
            this.lbRED1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbGRN1
            // 
            this.lbGRN1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbGRN1.Location = new System.Drawing.Point(259, 112);
            this.lbGRN1.Name = "lbGRN1";
            this.lbGRN1.Size = new System.Drawing.Size(106, 49);
            this.lbGRN1.TabIndex = 178;
            this.lbGRN1.Text = "Green";
            this.lbGRN1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.button12);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 713);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1048, 42);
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
            // SGSE_UI_Option_TwoState
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft JhengHei", 9F);
            this.Name = "SGSE_UI_Option_TwoState";
            this.Size = new System.Drawing.Size(1048, 755);
            this.gbp2_1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.gbp2_6.ResumeLayout(false);
            this.gbp2_2.ResumeLayout(false);
            this.gbp2_2.PerformLayout();
            this.gbp2_4.ResumeLayout(false);
            this.gbp2_4.PerformLayout();
            this.gbp2_5.ResumeLayout(false);
            this.gbp2_5.PerformLayout();
            this.gbp2_3.ResumeLayout(false);
            this.gbp2_3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
