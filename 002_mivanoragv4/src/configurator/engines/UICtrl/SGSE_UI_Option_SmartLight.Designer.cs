namespace mivanor.agv4.configurator.engines.UICtrl
{
	/// <summary>
	/// Designer partial class for SGSE_UI_Option_SmartLight.
	/// This file provides the form layout only — the constructor, language helpers,
	/// and all event handler bodies are in SGSE_UI_Option_SmartLight.cs.
	/// </summary>
	partial class SGSE_UI_Option_SmartLight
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
			this.label10 = new System.Windows.Forms.Label();
			this.tbLongTime = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.gbp2_6 = new System.Windows.Forms.GroupBox();
			this.btnSelect4 = new System.Windows.Forms.Button();
			this.impDeactPB = new mivanor.agv4.configurator.util.AGTreeView();
			this.gbp2_5 = new System.Windows.Forms.GroupBox();
			this.btnSelect3 = new System.Windows.Forms.Button();
			this.impActPB = new mivanor.agv4.configurator.util.AGTreeView();
			this.gbp2_9 = new System.Windows.Forms.GroupBox();
			this.fbInactive = new mivanor.agv4.configurator.engines.UICtrl.SGSE_UI_FeedbackColorPanel();
			this.fbActive = new mivanor.agv4.configurator.engines.UICtrl.SGSE_UI_FeedbackColorPanel();
			this.gbp2_4 = new System.Windows.Forms.GroupBox();
			this.lbMxLv = new System.Windows.Forms.Label();
			this.lbOffLv = new System.Windows.Forms.Label();
			this.occMaxLevel = new System.Windows.Forms.ComboBox();
			this.occOffLevel = new System.Windows.Forms.ComboBox();
			this.occTargetLux = new System.Windows.Forms.TextBox();
			this.lbMiLv = new System.Windows.Forms.Label();
			this.lbTgrLv = new System.Windows.Forms.Label();
			this.occMinLevel = new System.Windows.Forms.ComboBox();
			this.gbp2_7 = new System.Windows.Forms.GroupBox();
			this.tbLong = new mivanor.agv4.configurator.util.AGRadioButton();
			this.tbClick = new mivanor.agv4.configurator.util.AGRadioButton();
			this.tbDown = new mivanor.agv4.configurator.util.AGRadioButton();
			this.tbRelease = new mivanor.agv4.configurator.util.AGRadioButton();
			this.tbDouble = new mivanor.agv4.configurator.util.AGRadioButton();
			this.gbp2_2 = new System.Windows.Forms.GroupBox();
			this.inpLight = new mivanor.agv4.configurator.util.AGTreeView();
			this.btnSelect2 = new System.Windows.Forms.Button();
			this.gbp2_1 = new System.Windows.Forms.GroupBox();
			this.appCtrl = new mivanor.agv4.configurator.util.AGCheckBox();
			this.gbp2_8 = new System.Windows.Forms.GroupBox();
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
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnDelete = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.gbp2_6.SuspendLayout();
			this.gbp2_5.SuspendLayout();
			this.gbp2_9.SuspendLayout();
			this.gbp2_4.SuspendLayout();
			this.gbp2_7.SuspendLayout();
			this.gbp2_2.SuspendLayout();
			this.gbp2_1.SuspendLayout();
			this.gbp2_8.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			//
			// label10
			//
			this.label10.Location = new System.Drawing.Point(387, 60);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(45, 16);
			this.label10.TabIndex = 47;
			this.label10.Text = "S";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// tbLongTime
			//
			this.tbLongTime.BackColor = System.Drawing.Color.LightCyan;
			this.tbLongTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbLongTime.Location = new System.Drawing.Point(320, 58);
			this.tbLongTime.Name = "tbLongTime";
			this.tbLongTime.Size = new System.Drawing.Size(61, 23);
			this.tbLongTime.TabIndex = 9;
			this.tbLongTime.TextChanged += new System.EventHandler(this.tbLongTime_TextChanged);
			//
			// panel1
			//
			this.panel1.AutoScroll = true;
			this.panel1.AutoScrollMargin = new System.Drawing.Size(6, 6);
			this.panel1.Controls.Add(this.gbp2_6);
			this.panel1.Controls.Add(this.gbp2_5);
			this.panel1.Controls.Add(this.gbp2_9);
			this.panel1.Controls.Add(this.gbp2_4);
			this.panel1.Controls.Add(this.gbp2_7);
			this.panel1.Controls.Add(this.gbp2_2);
			this.panel1.Controls.Add(this.gbp2_1);
			this.panel1.Controls.Add(this.gbp2_8);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1035, 751);
			this.panel1.TabIndex = 50;
			//
			// gbp2_6
			//
			this.gbp2_6.Controls.Add(this.btnSelect4);
			this.gbp2_6.Controls.Add(this.impDeactPB);
			this.gbp2_6.Location = new System.Drawing.Point(10, 404);
			this.gbp2_6.Name = "gbp2_6";
			this.gbp2_6.Size = new System.Drawing.Size(484, 110);
			this.gbp2_6.TabIndex = 149;
			this.gbp2_6.TabStop = false;
			this.gbp2_6.Text = "Control Button (Deactivate)";
			//
			// btnSelect4
			//
			this.btnSelect4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSelect4.Location = new System.Drawing.Point(391, 28);
			this.btnSelect4.Name = "btnSelect4";
			this.btnSelect4.Size = new System.Drawing.Size(87, 28);
			this.btnSelect4.TabIndex = 100;
			this.btnSelect4.Text = "Select";
			this.btnSelect4.UseVisualStyleBackColor = true;
			this.btnSelect4.Click += new System.EventHandler(this.button4_Click);
			//
			// impDeactPB
			//
			this.impDeactPB.BackColor = System.Drawing.Color.LightCyan;
			this.impDeactPB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.impDeactPB.CheckBoxList = new bool[] {true};
			this.impDeactPB.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
			this.impDeactPB.FullRowSelect = true;
			this.impDeactPB.HideSelection = false;
			this.impDeactPB.Indent = 5;
			this.impDeactPB.ItemHeight = 24;
			this.impDeactPB.Location = new System.Drawing.Point(6, 28);
			this.impDeactPB.Name = "impDeactPB";
			this.impDeactPB.ReadOnly = false;
			this.impDeactPB.RingColor = System.Drawing.Color.Red;
			this.impDeactPB.Size = new System.Drawing.Size(379, 75);
			this.impDeactPB.TabIndex = 97;
			this.impDeactPB.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.impDeactPB_AfterCheck);
			//
			// gbp2_5
			//
			this.gbp2_5.Controls.Add(this.btnSelect3);
			this.gbp2_5.Controls.Add(this.impActPB);
			this.gbp2_5.Location = new System.Drawing.Point(10, 288);
			this.gbp2_5.Name = "gbp2_5";
			this.gbp2_5.Size = new System.Drawing.Size(484, 110);
			this.gbp2_5.TabIndex = 148;
			this.gbp2_5.TabStop = false;
			this.gbp2_5.Text = "Control Button (Activate)";
			//
			// btnSelect3
			//
			this.btnSelect3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSelect3.Location = new System.Drawing.Point(391, 28);
			this.btnSelect3.Name = "btnSelect3";
			this.btnSelect3.Size = new System.Drawing.Size(87, 28);
			this.btnSelect3.TabIndex = 99;
			this.btnSelect3.Text = "Select";
			this.btnSelect3.UseVisualStyleBackColor = true;
			this.btnSelect3.Click += new System.EventHandler(this.button3_Click);
			//
			// impActPB
			//
			this.impActPB.BackColor = System.Drawing.Color.LightCyan;
			this.impActPB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.impActPB.CheckBoxList = new bool[] {true};
			this.impActPB.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
			this.impActPB.FullRowSelect = true;
			this.impActPB.HideSelection = false;
			this.impActPB.Indent = 5;
			this.impActPB.ItemHeight = 24;
			this.impActPB.Location = new System.Drawing.Point(6, 28);
			this.impActPB.Name = "impActPB";
			this.impActPB.ReadOnly = false;
			this.impActPB.RingColor = System.Drawing.Color.Red;
			this.impActPB.Size = new System.Drawing.Size(379, 75);
			this.impActPB.TabIndex = 97;
			this.impActPB.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.impActPB_AfterCheck);
			//
			// gbp2_9
			//
			this.gbp2_9.Controls.Add(this.fbInactive);
			this.gbp2_9.Controls.Add(this.fbActive);
			this.gbp2_9.Location = new System.Drawing.Point(500, 379);
			this.gbp2_9.Name = "gbp2_9";
			this.gbp2_9.Size = new System.Drawing.Size(484, 195);
			this.gbp2_9.TabIndex = 147;
			this.gbp2_9.TabStop = false;
			this.gbp2_9.Text = "Feedback/Indicator - on Push Bbuttons";
			//
			// fbInactive
			//
			this.fbInactive.BackColor = System.Drawing.SystemColors.Window;
			this.fbInactive.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.fbInactive.Location = new System.Drawing.Point(6, 107);
			this.fbInactive.Name = "fbInactive";
			this.fbInactive.Size = new System.Drawing.Size(472, 80);
			this.fbInactive.TabIndex = 151;
			//
			// fbActive
			//
			this.fbActive.BackColor = System.Drawing.SystemColors.Window;
			this.fbActive.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.fbActive.Location = new System.Drawing.Point(6, 20);
			this.fbActive.Name = "fbActive";
			this.fbActive.Size = new System.Drawing.Size(472, 80);
			this.fbActive.TabIndex = 150;
			//
			// gbp2_4
			//
			this.gbp2_4.Controls.Add(this.lbMxLv);
			this.gbp2_4.Controls.Add(this.lbOffLv);
			this.gbp2_4.Controls.Add(this.occMaxLevel);
			this.gbp2_4.Controls.Add(this.occOffLevel);
			this.gbp2_4.Controls.Add(this.occTargetLux);
			this.gbp2_4.Controls.Add(this.lbMiLv);
			this.gbp2_4.Controls.Add(this.lbTgrLv);
			this.gbp2_4.Controls.Add(this.occMinLevel);
			this.gbp2_4.Location = new System.Drawing.Point(10, 195);
			this.gbp2_4.Name = "gbp2_4";
			this.gbp2_4.Size = new System.Drawing.Size(484, 87);
			this.gbp2_4.TabIndex = 146;
			this.gbp2_4.TabStop = false;
			this.gbp2_4.Text = "Occupancy Parameters";
			this.gbp2_4.UseCompatibleTextRendering = true;
			//
			// lbMxLv
			//
			this.lbMxLv.Location = new System.Drawing.Point(7, 26);
			this.lbMxLv.Name = "lbMxLv";
			this.lbMxLv.Size = new System.Drawing.Size(120, 16);
			this.lbMxLv.TabIndex = 58;
			this.lbMxLv.Text = "On/Max Level:";
			this.lbMxLv.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// lbOffLv
			//
			this.lbOffLv.Location = new System.Drawing.Point(7, 56);
			this.lbOffLv.Name = "lbOffLv";
			this.lbOffLv.Size = new System.Drawing.Size(120, 16);
			this.lbOffLv.TabIndex = 63;
			this.lbOffLv.Text = "Off Level:";
			this.lbOffLv.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// occMaxLevel
			//
			this.occMaxLevel.BackColor = System.Drawing.Color.LightCyan;
			this.occMaxLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.occMaxLevel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.occMaxLevel.FormattingEnabled = true;
			this.occMaxLevel.Location = new System.Drawing.Point(133, 21);
			this.occMaxLevel.Name = "occMaxLevel";
			this.occMaxLevel.Size = new System.Drawing.Size(99, 24);
			this.occMaxLevel.TabIndex = 1;
			this.occMaxLevel.SelectedIndexChanged += new System.EventHandler(this.occMaxLevel_SelectedIndexChanged);
			//
			// occOffLevel
			//
			this.occOffLevel.BackColor = System.Drawing.Color.LightCyan;
			this.occOffLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.occOffLevel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.occOffLevel.FormattingEnabled = true;
			this.occOffLevel.Location = new System.Drawing.Point(133, 51);
			this.occOffLevel.Name = "occOffLevel";
			this.occOffLevel.Size = new System.Drawing.Size(99, 24);
			this.occOffLevel.TabIndex = 3;
			this.occOffLevel.SelectedIndexChanged += new System.EventHandler(this.occMaxLevel_SelectedIndexChanged);
			//
			// occTargetLux
			//
			this.occTargetLux.BackColor = System.Drawing.Color.LightCyan;
			this.occTargetLux.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.occTargetLux.Location = new System.Drawing.Point(373, 53);
			this.occTargetLux.Name = "occTargetLux";
			this.occTargetLux.Size = new System.Drawing.Size(95, 23);
			this.occTargetLux.TabIndex = 7;
			this.occTargetLux.TextChanged += new System.EventHandler(this.occTargetLux_TextChanged);
			//
			// lbMiLv
			//
			this.lbMiLv.Location = new System.Drawing.Point(247, 26);
			this.lbMiLv.Name = "lbMiLv";
			this.lbMiLv.Size = new System.Drawing.Size(120, 16);
			this.lbMiLv.TabIndex = 61;
			this.lbMiLv.Text = "Min Level:";
			this.lbMiLv.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// lbTgrLv
			//
			this.lbTgrLv.Location = new System.Drawing.Point(247, 56);
			this.lbTgrLv.Name = "lbTgrLv";
			this.lbTgrLv.Size = new System.Drawing.Size(120, 16);
			this.lbTgrLv.TabIndex = 59;
			this.lbTgrLv.Text = "Target Light Level:";
			this.lbTgrLv.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// occMinLevel
			//
			this.occMinLevel.BackColor = System.Drawing.Color.LightCyan;
			this.occMinLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.occMinLevel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.occMinLevel.FormattingEnabled = true;
			this.occMinLevel.Location = new System.Drawing.Point(373, 21);
			this.occMinLevel.Name = "occMinLevel";
			this.occMinLevel.Size = new System.Drawing.Size(99, 24);
			this.occMinLevel.TabIndex = 2;
			this.occMinLevel.SelectedIndexChanged += new System.EventHandler(this.occMaxLevel_SelectedIndexChanged);
			//
			// gbp2_7
			//
			this.gbp2_7.Controls.Add(this.tbLongTime);
			this.gbp2_7.Controls.Add(this.tbLong);
			this.gbp2_7.Controls.Add(this.tbClick);
			this.gbp2_7.Controls.Add(this.tbDown);
			this.gbp2_7.Controls.Add(this.tbRelease);
			this.gbp2_7.Controls.Add(this.label10);
			this.gbp2_7.Controls.Add(this.tbDouble);
			this.gbp2_7.Location = new System.Drawing.Point(500, 13);
			this.gbp2_7.Name = "gbp2_7";
			this.gbp2_7.Size = new System.Drawing.Size(484, 94);
			this.gbp2_7.TabIndex = 89;
			this.gbp2_7.TabStop = false;
			this.gbp2_7.Text = "Button Control Behaviour";
			this.gbp2_7.UseCompatibleTextRendering = true;
			//
			// tbLong
			//
			this.tbLong.EditableColor = System.Drawing.Color.LightCyan;
			this.tbLong.FocusedColor = System.Drawing.Color.Transparent;
			this.tbLong.FocusedRingColor = System.Drawing.Color.DarkOrange;
			this.tbLong.Location = new System.Drawing.Point(166, 57);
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
			// tbClick
			//
			this.tbClick.EditableColor = System.Drawing.Color.LightCyan;
			this.tbClick.FocusedColor = System.Drawing.Color.Transparent;
			this.tbClick.FocusedRingColor = System.Drawing.Color.DarkOrange;
			this.tbClick.Location = new System.Drawing.Point(320, 27);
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
			// tbDown
			//
			this.tbDown.EditableColor = System.Drawing.Color.LightCyan;
			this.tbDown.FocusedColor = System.Drawing.Color.Transparent;
			this.tbDown.FocusedRingColor = System.Drawing.Color.DarkOrange;
			this.tbDown.Location = new System.Drawing.Point(12, 27);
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
			// tbRelease
			//
			this.tbRelease.EditableColor = System.Drawing.Color.LightCyan;
			this.tbRelease.FocusedColor = System.Drawing.Color.Transparent;
			this.tbRelease.FocusedRingColor = System.Drawing.Color.DarkOrange;
			this.tbRelease.Location = new System.Drawing.Point(166, 27);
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
			// tbDouble
			//
			this.tbDouble.EditableColor = System.Drawing.Color.LightCyan;
			this.tbDouble.FocusedColor = System.Drawing.Color.Transparent;
			this.tbDouble.FocusedRingColor = System.Drawing.Color.DarkOrange;
			this.tbDouble.Location = new System.Drawing.Point(12, 57);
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
			// gbp2_2
			//
			this.gbp2_2.Controls.Add(this.inpLight);
			this.gbp2_2.Controls.Add(this.btnSelect2);
			this.gbp2_2.Location = new System.Drawing.Point(10, 81);
			this.gbp2_2.Name = "gbp2_2";
			this.gbp2_2.Size = new System.Drawing.Size(484, 108);
			this.gbp2_2.TabIndex = 89;
			this.gbp2_2.TabStop = false;
			this.gbp2_2.Text = "Control Sensors";
			this.gbp2_2.UseCompatibleTextRendering = true;
			//
			// inpLight
			//
			this.inpLight.BackColor = System.Drawing.Color.LightCyan;
			this.inpLight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.inpLight.CheckBoxList = new bool[] {true};
			this.inpLight.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
			this.inpLight.FullRowSelect = true;
			this.inpLight.HideSelection = false;
			this.inpLight.Indent = 5;
			this.inpLight.ItemHeight = 24;
			this.inpLight.Location = new System.Drawing.Point(5, 23);
			this.inpLight.Name = "inpLight";
			this.inpLight.ReadOnly = false;
			this.inpLight.RingColor = System.Drawing.Color.Red;
			this.inpLight.Size = new System.Drawing.Size(379, 75);
			this.inpLight.TabIndex = 99;
			this.inpLight.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.inpLight_AfterCheck);
			//
			// btnSelect2
			//
			this.btnSelect2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSelect2.Location = new System.Drawing.Point(390, 23);
			this.btnSelect2.Name = "btnSelect2";
			this.btnSelect2.Size = new System.Drawing.Size(87, 28);
			this.btnSelect2.TabIndex = 53;
			this.btnSelect2.Text = "Select";
			this.btnSelect2.UseVisualStyleBackColor = true;
			this.btnSelect2.Click += new System.EventHandler(this.button2_Click);
			//
			// gbp2_1
			//
			this.gbp2_1.Controls.Add(this.appCtrl);
			this.gbp2_1.Location = new System.Drawing.Point(10, 13);
			this.gbp2_1.Name = "gbp2_1";
			this.gbp2_1.Size = new System.Drawing.Size(484, 63);
			this.gbp2_1.TabIndex = 88;
			this.gbp2_1.TabStop = false;
			this.gbp2_1.Text = "Application Controller";
			this.gbp2_1.UseCompatibleTextRendering = true;
			//
			// appCtrl
			//
			this.appCtrl.EditableColor = System.Drawing.Color.LightCyan;
			this.appCtrl.FocusedColor = System.Drawing.Color.Transparent;
			this.appCtrl.FocusedRingColor = System.Drawing.Color.DarkOrange;
			this.appCtrl.LeftAlight = true;
			this.appCtrl.Location = new System.Drawing.Point(8, 26);
			this.appCtrl.Name = "appCtrl";
			this.appCtrl.ReadOnly = false;
			this.appCtrl.Size = new System.Drawing.Size(461, 20);
			this.appCtrl.TabIndex = 10;
			this.appCtrl.Text = "Use Internal Application Controller";
			this.appCtrl.TickColor = System.Drawing.SystemColors.ControlText;
			this.appCtrl.UseVisualStyleBackColor = true;
			this.appCtrl.CheckedChanged += new System.EventHandler(this.appCtrl_CheckedChanged);
			//
			// gbp2_8
			//
			this.gbp2_8.Controls.Add(this.label46);
			this.gbp2_8.Controls.Add(this.label45);
			this.gbp2_8.Controls.Add(this.label44);
			this.gbp2_8.Controls.Add(this.label43);
			this.gbp2_8.Controls.Add(this.label32);
			this.gbp2_8.Controls.Add(this.lbPDSTM);
			this.gbp2_8.Controls.Add(this.pbtnStuck);
			this.gbp2_8.Controls.Add(this.label36);
			this.gbp2_8.Controls.Add(this.lbDCTM);
			this.gbp2_8.Controls.Add(this.pbtnDoubClick);
			this.gbp2_8.Controls.Add(this.lbPDWN3);
			this.gbp2_8.Controls.Add(this.lbRLUP2);
			this.gbp2_8.Controls.Add(this.lbPDWN2);
			this.gbp2_8.Controls.Add(this.label75);
			this.gbp2_8.Controls.Add(this.label76);
			this.gbp2_8.Controls.Add(this.label77);
			this.gbp2_8.Controls.Add(this.label78);
			this.gbp2_8.Controls.Add(this.label81);
			this.gbp2_8.Controls.Add(this.label82);
			this.gbp2_8.Controls.Add(this.label83);
			this.gbp2_8.Controls.Add(this.lbRLUP1);
			this.gbp2_8.Controls.Add(this.label85);
			this.gbp2_8.Controls.Add(this.label86);
			this.gbp2_8.Controls.Add(this.label87);
			this.gbp2_8.Controls.Add(this.label88);
			this.gbp2_8.Controls.Add(this.label89);
			this.gbp2_8.Controls.Add(this.lbLPRTM);
			this.gbp2_8.Controls.Add(this.lbSCCTM);
			this.gbp2_8.Controls.Add(this.label92);
			this.gbp2_8.Controls.Add(this.lbCPD);
			this.gbp2_8.Controls.Add(this.label94);
			this.gbp2_8.Controls.Add(this.label95);
			this.gbp2_8.Controls.Add(this.pbtnShortClick);
			this.gbp2_8.Controls.Add(this.lbPDWN1);
			this.gbp2_8.Controls.Add(this.pbtnLongRepeat);
			this.gbp2_8.Location = new System.Drawing.Point(500, 113);
			this.gbp2_8.Name = "gbp2_8";
			this.gbp2_8.Size = new System.Drawing.Size(484, 260);
			this.gbp2_8.TabIndex = 3;
			this.gbp2_8.TabStop = false;
			this.gbp2_8.Text = "Push Button Timming";
			this.gbp2_8.UseCompatibleTextRendering = true;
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
			// panel2
			//
			this.panel2.Controls.Add(this.btnDelete);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 751);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1035, 42);
			this.panel2.TabIndex = 51;
			this.panel2.Visible = false;
			//
			// btnDelete
			//
			this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDelete.Location = new System.Drawing.Point(10, 6);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(110, 32);
			this.btnDelete.TabIndex = 46;
			this.btnDelete.Text = "Delete";
			this.btnDelete.UseVisualStyleBackColor = true;
			//
			// SGSE_UI_Option_SmartLight
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Microsoft JhengHei", 9F);
			this.Name = "SGSE_UI_Option_SmartLight";
			this.Size = new System.Drawing.Size(1035, 793);
			this.panel1.ResumeLayout(false);
			this.gbp2_6.ResumeLayout(false);
			this.gbp2_5.ResumeLayout(false);
			this.gbp2_9.ResumeLayout(false);
			this.gbp2_4.ResumeLayout(false);
			this.gbp2_4.PerformLayout();
			this.gbp2_7.ResumeLayout(false);
			this.gbp2_7.PerformLayout();
			this.gbp2_2.ResumeLayout(false);
			this.gbp2_1.ResumeLayout(false);
			this.gbp2_8.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Control fields

		internal System.Windows.Forms.Panel panel1;
		internal System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox tbLongTime;
		internal mivanor.agv4.configurator.util.AGRadioButton tbLong;
		internal mivanor.agv4.configurator.util.AGRadioButton tbDouble;
		internal mivanor.agv4.configurator.util.AGRadioButton tbClick;
		internal mivanor.agv4.configurator.util.AGRadioButton tbRelease;
		internal mivanor.agv4.configurator.util.AGRadioButton tbDown;
		internal mivanor.agv4.configurator.util.AGCheckBox appCtrl;
		internal System.Windows.Forms.GroupBox gbp2_8;
		private System.Windows.Forms.Label label46;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label lbPDSTM;
		internal System.Windows.Forms.ComboBox pbtnStuck;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label lbDCTM;
		internal System.Windows.Forms.ComboBox pbtnDoubClick;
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
		internal System.Windows.Forms.ComboBox pbtnShortClick;
		private System.Windows.Forms.Label lbPDWN1;
		internal System.Windows.Forms.ComboBox pbtnLongRepeat;
		internal System.Windows.Forms.GroupBox gbp2_1;
		internal System.Windows.Forms.GroupBox gbp2_2;
		internal System.Windows.Forms.GroupBox gbp2_7;
		internal System.Windows.Forms.Label lbTgrLv;
		internal System.Windows.Forms.Label lbMxLv;
		internal System.Windows.Forms.TextBox occTargetLux;
		internal System.Windows.Forms.ComboBox occMaxLevel;
		internal System.Windows.Forms.Label lbOffLv;
		internal System.Windows.Forms.ComboBox occOffLevel;
		internal System.Windows.Forms.Label lbMiLv;
		internal System.Windows.Forms.ComboBox occMinLevel;
		internal System.Windows.Forms.GroupBox gbp2_4;
		private System.Windows.Forms.Button btnSelect2;
		internal System.Windows.Forms.GroupBox gbp2_9;
		internal System.Windows.Forms.GroupBox gbp2_5;
		internal util.AGTreeView impActPB;
		internal System.Windows.Forms.GroupBox gbp2_6;
		internal util.AGTreeView impDeactPB;
		private System.Windows.Forms.Button btnSelect4;
		private System.Windows.Forms.Button btnSelect3;
		private util.AGTreeView inpLight;
		private SGSE_UI_FeedbackColorPanel fbActive;
		private SGSE_UI_FeedbackColorPanel fbInactive;

		#endregion
	}
}
