namespace mivanor.agv4.configurator.engines.sprt
{
    partial class UI_LuminaireControlParameters
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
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
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lbOLMA = new System.Windows.Forms.Label();
            this.emsOPL = new System.Windows.Forms.TextBox();
            this.lbOPW = new System.Windows.Forms.Label();
            this.emsOPW = new System.Windows.Forms.TextBox();
            this.lbDMPW = new System.Windows.Forms.Label();
            this.emsMXP = new System.Windows.Forms.TextBox();
            this.lbINPW = new System.Windows.Forms.Label();
            this.emsIPW = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.dlvMax = new System.Windows.Forms.TextBox();
            this.lbRNG1 = new System.Windows.Forms.Label();
            this.dlvMin = new System.Windows.Forms.TextBox();
            this.uioptDData = new mivanor.agv4.configurator.util.AGCheckBox();
            this.rgbFree = new mivanor.agv4.configurator.util.AGCheckBox();
            this.rgbAmber = new mivanor.agv4.configurator.util.AGCheckBox();
            this.rgbWhite = new mivanor.agv4.configurator.util.AGCheckBox();
            this.uioptXY = new mivanor.agv4.configurator.util.AGCheckBox();
            this.rgbBlue = new mivanor.agv4.configurator.util.AGCheckBox();
            this.rgbGreen = new mivanor.agv4.configurator.util.AGCheckBox();
            this.rgbRed = new mivanor.agv4.configurator.util.AGCheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ctMax = new System.Windows.Forms.TextBox();
            this.lbRNG2 = new System.Windows.Forms.Label();
            this.ctMin = new System.Windows.Forms.TextBox();
            this.uioptOOS = new mivanor.agv4.configurator.util.AGCheckBox();
            this.uioptDimmer = new mivanor.agv4.configurator.util.AGCheckBox();
            this.uioptCT = new mivanor.agv4.configurator.util.AGCheckBox();
            this.uioptRGB = new mivanor.agv4.configurator.util.AGCheckBox();
            this.uioptACIn = new mivanor.agv4.configurator.util.AGCheckBox();
            this.uioptDCIn = new mivanor.agv4.configurator.util.AGCheckBox();
            this.SuspendLayout();
            // 
            // lbOLMA
            // 
            this.lbOLMA.Location = new System.Drawing.Point(228, 248);
            this.lbOLMA.Name = "lbOLMA";
            this.lbOLMA.Size = new System.Drawing.Size(146, 20);
            this.lbOLMA.TabIndex = 121;
            this.lbOLMA.Text = "Output Lm @100%:";
            this.lbOLMA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // emsOPL
            // 
            this.emsOPL.BackColor = System.Drawing.Color.LightCyan;
            this.emsOPL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.emsOPL.Location = new System.Drawing.Point(380, 247);
            this.emsOPL.Name = "emsOPL";
            this.emsOPL.Size = new System.Drawing.Size(70, 23);
            this.emsOPL.TabIndex = 22;
            this.emsOPL.Tag = "14";
            this.emsOPL.TextChanged += new System.EventHandler(this.dlvMin_TextChanged);
            // 
            // lbOPW
            // 
            this.lbOPW.Location = new System.Drawing.Point(0, 248);
            this.lbOPW.Name = "lbOPW";
            this.lbOPW.Size = new System.Drawing.Size(146, 20);
            this.lbOPW.TabIndex = 119;
            this.lbOPW.Text = "Output W @100%:";
            this.lbOPW.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // emsOPW
            // 
            this.emsOPW.BackColor = System.Drawing.Color.LightCyan;
            this.emsOPW.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.emsOPW.Location = new System.Drawing.Point(152, 247);
            this.emsOPW.Name = "emsOPW";
            this.emsOPW.Size = new System.Drawing.Size(70, 23);
            this.emsOPW.TabIndex = 21;
            this.emsOPW.Tag = "13";
            this.emsOPW.TextChanged += new System.EventHandler(this.dlvMin_TextChanged);
            // 
            // lbDMPW
            // 
            this.lbDMPW.Location = new System.Drawing.Point(228, 219);
            this.lbDMPW.Name = "lbDMPW";
            this.lbDMPW.Size = new System.Drawing.Size(146, 20);
            this.lbDMPW.TabIndex = 117;
            this.lbDMPW.Text = "Driver Max Power:";
            this.lbDMPW.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // emsMXP
            // 
            this.emsMXP.BackColor = System.Drawing.Color.LightCyan;
            this.emsMXP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.emsMXP.Location = new System.Drawing.Point(380, 218);
            this.emsMXP.Name = "emsMXP";
            this.emsMXP.Size = new System.Drawing.Size(70, 23);
            this.emsMXP.TabIndex = 20;
            this.emsMXP.Tag = "12";
            this.emsMXP.TextChanged += new System.EventHandler(this.dlvMin_TextChanged);
            // 
            // lbINPW
            // 
            this.lbINPW.Location = new System.Drawing.Point(0, 219);
            this.lbINPW.Name = "lbINPW";
            this.lbINPW.Size = new System.Drawing.Size(146, 20);
            this.lbINPW.TabIndex = 115;
            this.lbINPW.Text = "Input W @100%:";
            this.lbINPW.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // emsIPW
            // 
            this.emsIPW.BackColor = System.Drawing.Color.LightCyan;
            this.emsIPW.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.emsIPW.Location = new System.Drawing.Point(152, 218);
            this.emsIPW.Name = "emsIPW";
            this.emsIPW.Size = new System.Drawing.Size(70, 23);
            this.emsIPW.TabIndex = 19;
            this.emsIPW.Tag = "11";
            this.emsIPW.TextChanged += new System.EventHandler(this.dlvMin_TextChanged);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(323, 3);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(18, 20);
            this.label9.TabIndex = 104;
            this.label9.Text = "...";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dlvMax
            // 
            this.dlvMax.BackColor = System.Drawing.Color.LightCyan;
            this.dlvMax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dlvMax.Location = new System.Drawing.Point(344, 2);
            this.dlvMax.Name = "dlvMax";
            this.dlvMax.Size = new System.Drawing.Size(70, 23);
            this.dlvMax.TabIndex = 3;
            this.dlvMax.Tag = "0";
            this.dlvMax.TextChanged += new System.EventHandler(this.dlvMin_TextChanged);
            // 
            // lbRNG1
            // 
            this.lbRNG1.Location = new System.Drawing.Point(177, 3);
            this.lbRNG1.Name = "lbRNG1";
            this.lbRNG1.Size = new System.Drawing.Size(64, 20);
            this.lbRNG1.TabIndex = 102;
            this.lbRNG1.Text = "Range:";
            this.lbRNG1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dlvMin
            // 
            this.dlvMin.BackColor = System.Drawing.Color.LightCyan;
            this.dlvMin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dlvMin.Location = new System.Drawing.Point(247, 2);
            this.dlvMin.Name = "dlvMin";
            this.dlvMin.Size = new System.Drawing.Size(70, 23);
            this.dlvMin.TabIndex = 2;
            this.dlvMin.Tag = "1";
            this.dlvMin.TextChanged += new System.EventHandler(this.dlvMin_TextChanged);
            // 
            // uioptDData
            // 
            this.uioptDData.EditableColor = System.Drawing.Color.LightCyan;
            this.uioptDData.FocusedColor = System.Drawing.Color.Transparent;
            this.uioptDData.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.uioptDData.LeftAlight = true;
            this.uioptDData.Location = new System.Drawing.Point(3, 183);
            this.uioptDData.Name = "uioptDData";
            this.uioptDData.ReadOnly = false;
            this.uioptDData.Size = new System.Drawing.Size(172, 20);
            this.uioptDData.TabIndex = 16;
            this.uioptDData.Tag = "5";
            this.uioptDData.Text = "DALI Data";
            this.uioptDData.TickColor = System.Drawing.SystemColors.ControlText;
            this.uioptDData.UseVisualStyleBackColor = true;
            this.uioptDData.CheckedChanged += new System.EventHandler(this.uioptDimmer_CheckedChanged);
            // 
            // rgbFree
            // 
            this.rgbFree.EditableColor = System.Drawing.Color.LightCyan;
            this.rgbFree.FocusedColor = System.Drawing.Color.Transparent;
            this.rgbFree.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.rgbFree.LeftAlight = true;
            this.rgbFree.Location = new System.Drawing.Point(362, 123);
            this.rgbFree.Name = "rgbFree";
            this.rgbFree.ReadOnly = false;
            this.rgbFree.Size = new System.Drawing.Size(83, 20);
            this.rgbFree.TabIndex = 14;
            this.rgbFree.Tag = "5";
            this.rgbFree.Text = "Free";
            this.rgbFree.TickColor = System.Drawing.SystemColors.ControlText;
            this.rgbFree.UseVisualStyleBackColor = true;
            this.rgbFree.CheckedChanged += new System.EventHandler(this.rgbRed_CheckedChanged);
            // 
            // rgbAmber
            // 
            this.rgbAmber.EditableColor = System.Drawing.Color.LightCyan;
            this.rgbAmber.FocusedColor = System.Drawing.Color.Transparent;
            this.rgbAmber.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.rgbAmber.LeftAlight = true;
            this.rgbAmber.Location = new System.Drawing.Point(273, 123);
            this.rgbAmber.Name = "rgbAmber";
            this.rgbAmber.ReadOnly = false;
            this.rgbAmber.Size = new System.Drawing.Size(83, 20);
            this.rgbAmber.TabIndex = 13;
            this.rgbAmber.Tag = "4";
            this.rgbAmber.Text = "Amber";
            this.rgbAmber.TickColor = System.Drawing.SystemColors.ControlText;
            this.rgbAmber.UseVisualStyleBackColor = true;
            this.rgbAmber.CheckedChanged += new System.EventHandler(this.rgbRed_CheckedChanged);
            // 
            // rgbWhite
            // 
            this.rgbWhite.EditableColor = System.Drawing.Color.LightCyan;
            this.rgbWhite.FocusedColor = System.Drawing.Color.Transparent;
            this.rgbWhite.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.rgbWhite.LeftAlight = true;
            this.rgbWhite.Location = new System.Drawing.Point(184, 122);
            this.rgbWhite.Name = "rgbWhite";
            this.rgbWhite.ReadOnly = false;
            this.rgbWhite.Size = new System.Drawing.Size(83, 20);
            this.rgbWhite.TabIndex = 12;
            this.rgbWhite.Tag = "3";
            this.rgbWhite.Text = "White";
            this.rgbWhite.TickColor = System.Drawing.SystemColors.ControlText;
            this.rgbWhite.UseVisualStyleBackColor = true;
            this.rgbWhite.CheckedChanged += new System.EventHandler(this.rgbRed_CheckedChanged);
            // 
            // uioptXY
            // 
            this.uioptXY.EditableColor = System.Drawing.Color.LightCyan;
            this.uioptXY.FocusedColor = System.Drawing.Color.Transparent;
            this.uioptXY.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.uioptXY.LeftAlight = true;
            this.uioptXY.Location = new System.Drawing.Point(3, 153);
            this.uioptXY.Name = "uioptXY";
            this.uioptXY.ReadOnly = false;
            this.uioptXY.Size = new System.Drawing.Size(220, 20);
            this.uioptXY.TabIndex = 15;
            this.uioptXY.Tag = "4";
            this.uioptXY.Text = "X/Y Coordinate";
            this.uioptXY.TickColor = System.Drawing.SystemColors.ControlText;
            this.uioptXY.UseVisualStyleBackColor = true;
            this.uioptXY.CheckedChanged += new System.EventHandler(this.uioptDimmer_CheckedChanged);
            // 
            // rgbBlue
            // 
            this.rgbBlue.EditableColor = System.Drawing.Color.LightCyan;
            this.rgbBlue.FocusedColor = System.Drawing.Color.Transparent;
            this.rgbBlue.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.rgbBlue.LeftAlight = true;
            this.rgbBlue.Location = new System.Drawing.Point(362, 94);
            this.rgbBlue.Name = "rgbBlue";
            this.rgbBlue.ReadOnly = false;
            this.rgbBlue.Size = new System.Drawing.Size(83, 20);
            this.rgbBlue.TabIndex = 11;
            this.rgbBlue.Tag = "2";
            this.rgbBlue.Text = "Blue";
            this.rgbBlue.TickColor = System.Drawing.SystemColors.ControlText;
            this.rgbBlue.UseVisualStyleBackColor = true;
            this.rgbBlue.CheckedChanged += new System.EventHandler(this.rgbRed_CheckedChanged);
            // 
            // rgbGreen
            // 
            this.rgbGreen.EditableColor = System.Drawing.Color.LightCyan;
            this.rgbGreen.FocusedColor = System.Drawing.Color.Transparent;
            this.rgbGreen.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.rgbGreen.LeftAlight = true;
            this.rgbGreen.Location = new System.Drawing.Point(273, 94);
            this.rgbGreen.Name = "rgbGreen";
            this.rgbGreen.ReadOnly = false;
            this.rgbGreen.Size = new System.Drawing.Size(83, 20);
            this.rgbGreen.TabIndex = 10;
            this.rgbGreen.Tag = "1";
            this.rgbGreen.Text = "Green";
            this.rgbGreen.TickColor = System.Drawing.SystemColors.ControlText;
            this.rgbGreen.UseVisualStyleBackColor = true;
            this.rgbGreen.CheckedChanged += new System.EventHandler(this.rgbRed_CheckedChanged);
            // 
            // rgbRed
            // 
            this.rgbRed.EditableColor = System.Drawing.Color.LightCyan;
            this.rgbRed.FocusedColor = System.Drawing.Color.Transparent;
            this.rgbRed.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.rgbRed.LeftAlight = true;
            this.rgbRed.Location = new System.Drawing.Point(184, 93);
            this.rgbRed.Name = "rgbRed";
            this.rgbRed.ReadOnly = false;
            this.rgbRed.Size = new System.Drawing.Size(83, 20);
            this.rgbRed.TabIndex = 9;
            this.rgbRed.Tag = "0";
            this.rgbRed.Text = "Red";
            this.rgbRed.TickColor = System.Drawing.SystemColors.ControlText;
            this.rgbRed.UseVisualStyleBackColor = true;
            this.rgbRed.CheckedChanged += new System.EventHandler(this.rgbRed_CheckedChanged);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(323, 63);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(18, 20);
            this.label8.TabIndex = 93;
            this.label8.Text = "...";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(419, 63);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 20);
            this.label4.TabIndex = 92;
            this.label4.Text = "Kelvin";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ctMax
            // 
            this.ctMax.BackColor = System.Drawing.Color.LightCyan;
            this.ctMax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctMax.Location = new System.Drawing.Point(344, 62);
            this.ctMax.Name = "ctMax";
            this.ctMax.Size = new System.Drawing.Size(70, 23);
            this.ctMax.TabIndex = 7;
            this.ctMax.Tag = "2";
            this.ctMax.TextChanged += new System.EventHandler(this.dlvMin_TextChanged);
            this.ctMax.Leave += new System.EventHandler(this.ctMax_Leave);
            // 
            // lbRNG2
            // 
            this.lbRNG2.Location = new System.Drawing.Point(177, 63);
            this.lbRNG2.Name = "lbRNG2";
            this.lbRNG2.Size = new System.Drawing.Size(64, 20);
            this.lbRNG2.TabIndex = 90;
            this.lbRNG2.Text = "Range:";
            this.lbRNG2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctMin
            // 
            this.ctMin.BackColor = System.Drawing.Color.LightCyan;
            this.ctMin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctMin.Location = new System.Drawing.Point(247, 62);
            this.ctMin.Name = "ctMin";
            this.ctMin.Size = new System.Drawing.Size(70, 23);
            this.ctMin.TabIndex = 6;
            this.ctMin.Tag = "3";
            this.ctMin.TextChanged += new System.EventHandler(this.dlvMin_TextChanged);
            this.ctMin.Leave += new System.EventHandler(this.ctMax_Leave);
            // 
            // uioptOOS
            // 
            this.uioptOOS.EditableColor = System.Drawing.Color.LightCyan;
            this.uioptOOS.FocusedColor = System.Drawing.Color.Transparent;
            this.uioptOOS.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.uioptOOS.LeftAlight = true;
            this.uioptOOS.Location = new System.Drawing.Point(3, 33);
            this.uioptOOS.Name = "uioptOOS";
            this.uioptOOS.ReadOnly = false;
            this.uioptOOS.Size = new System.Drawing.Size(150, 20);
            this.uioptOOS.TabIndex = 4;
            this.uioptOOS.Tag = "1";
            this.uioptOOS.Text = "On/Stop/Off";
            this.uioptOOS.TickColor = System.Drawing.SystemColors.ControlText;
            this.uioptOOS.UseVisualStyleBackColor = true;
            this.uioptOOS.CheckedChanged += new System.EventHandler(this.uioptDimmer_CheckedChanged);
            // 
            // uioptDimmer
            // 
            this.uioptDimmer.EditableColor = System.Drawing.Color.LightCyan;
            this.uioptDimmer.FocusedColor = System.Drawing.Color.Transparent;
            this.uioptDimmer.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.uioptDimmer.LeftAlight = true;
            this.uioptDimmer.Location = new System.Drawing.Point(3, 3);
            this.uioptDimmer.Name = "uioptDimmer";
            this.uioptDimmer.ReadOnly = false;
            this.uioptDimmer.Size = new System.Drawing.Size(150, 20);
            this.uioptDimmer.TabIndex = 1;
            this.uioptDimmer.Tag = "0";
            this.uioptDimmer.Text = "Dimmer";
            this.uioptDimmer.TickColor = System.Drawing.SystemColors.ControlText;
            this.uioptDimmer.UseVisualStyleBackColor = true;
            this.uioptDimmer.CheckedChanged += new System.EventHandler(this.uioptDimmer_CheckedChanged);
            // 
            // uioptCT
            // 
            this.uioptCT.EditableColor = System.Drawing.Color.LightCyan;
            this.uioptCT.FocusedColor = System.Drawing.Color.Transparent;
            this.uioptCT.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.uioptCT.LeftAlight = true;
            this.uioptCT.Location = new System.Drawing.Point(3, 63);
            this.uioptCT.Name = "uioptCT";
            this.uioptCT.ReadOnly = false;
            this.uioptCT.Size = new System.Drawing.Size(172, 20);
            this.uioptCT.TabIndex = 5;
            this.uioptCT.Tag = "2";
            this.uioptCT.Text = "Color Temperature.";
            this.uioptCT.TickColor = System.Drawing.SystemColors.ControlText;
            this.uioptCT.UseVisualStyleBackColor = true;
            this.uioptCT.CheckedChanged += new System.EventHandler(this.uioptDimmer_CheckedChanged);
            // 
            // uioptRGB
            // 
            this.uioptRGB.EditableColor = System.Drawing.Color.LightCyan;
            this.uioptRGB.FocusedColor = System.Drawing.Color.Transparent;
            this.uioptRGB.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.uioptRGB.LeftAlight = true;
            this.uioptRGB.Location = new System.Drawing.Point(3, 93);
            this.uioptRGB.Name = "uioptRGB";
            this.uioptRGB.ReadOnly = false;
            this.uioptRGB.Size = new System.Drawing.Size(150, 20);
            this.uioptRGB.TabIndex = 8;
            this.uioptRGB.Tag = "3";
            this.uioptRGB.Text = "RGB/Full Color";
            this.uioptRGB.TickColor = System.Drawing.SystemColors.ControlText;
            this.uioptRGB.UseVisualStyleBackColor = true;
            this.uioptRGB.CheckedChanged += new System.EventHandler(this.uioptDimmer_CheckedChanged);
            // 
            // uioptACIn
            // 
            this.uioptACIn.EditableColor = System.Drawing.Color.LightCyan;
            this.uioptACIn.FocusedColor = System.Drawing.Color.Transparent;
            this.uioptACIn.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.uioptACIn.LeftAlight = true;
            this.uioptACIn.Location = new System.Drawing.Point(184, 183);
            this.uioptACIn.Name = "uioptACIn";
            this.uioptACIn.ReadOnly = false;
            this.uioptACIn.Size = new System.Drawing.Size(106, 20);
            this.uioptACIn.TabIndex = 17;
            this.uioptACIn.Tag = "7";
            this.uioptACIn.Text = "AC Input";
            this.uioptACIn.TickColor = System.Drawing.SystemColors.ControlText;
            this.uioptACIn.UseVisualStyleBackColor = true;
            this.uioptACIn.CheckedChanged += new System.EventHandler(this.uioptACIn_CheckedChanged);
            // 
            // uioptDCIn
            // 
            this.uioptDCIn.EditableColor = System.Drawing.Color.LightCyan;
            this.uioptDCIn.FocusedColor = System.Drawing.Color.Transparent;
            this.uioptDCIn.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.uioptDCIn.LeftAlight = true;
            this.uioptDCIn.Location = new System.Drawing.Point(296, 183);
            this.uioptDCIn.Name = "uioptDCIn";
            this.uioptDCIn.ReadOnly = false;
            this.uioptDCIn.Size = new System.Drawing.Size(106, 20);
            this.uioptDCIn.TabIndex = 18;
            this.uioptDCIn.Tag = "8";
            this.uioptDCIn.Text = "DC Input";
            this.uioptDCIn.TickColor = System.Drawing.SystemColors.ControlText;
            this.uioptDCIn.UseVisualStyleBackColor = true;
            this.uioptDCIn.CheckedChanged += new System.EventHandler(this.uioptDCIn_CheckedChanged);
            // 
            // UI_LuminaireControlParameters
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.uioptDCIn);
            this.Controls.Add(this.uioptACIn);
            this.Controls.Add(this.lbOLMA);
            this.Controls.Add(this.uioptDimmer);
            this.Controls.Add(this.emsOPL);
            this.Controls.Add(this.uioptRGB);
            this.Controls.Add(this.lbOPW);
            this.Controls.Add(this.uioptCT);
            this.Controls.Add(this.emsOPW);
            this.Controls.Add(this.uioptOOS);
            this.Controls.Add(this.lbDMPW);
            this.Controls.Add(this.ctMin);
            this.Controls.Add(this.emsMXP);
            this.Controls.Add(this.lbRNG2);
            this.Controls.Add(this.lbINPW);
            this.Controls.Add(this.ctMax);
            this.Controls.Add(this.emsIPW);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.rgbRed);
            this.Controls.Add(this.dlvMax);
            this.Controls.Add(this.rgbGreen);
            this.Controls.Add(this.lbRNG1);
            this.Controls.Add(this.rgbBlue);
            this.Controls.Add(this.dlvMin);
            this.Controls.Add(this.uioptXY);
            this.Controls.Add(this.uioptDData);
            this.Controls.Add(this.rgbWhite);
            this.Controls.Add(this.rgbFree);
            this.Controls.Add(this.rgbAmber);
            this.Font = new System.Drawing.Font("Microsoft JhengHei", 9F);
            this.Name = "UI_LuminaireControlParameters";
            this.Size = new System.Drawing.Size(471, 282);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbOLMA;
        private System.Windows.Forms.TextBox emsOPL;
        private System.Windows.Forms.Label lbOPW;
        private System.Windows.Forms.TextBox emsOPW;
        private System.Windows.Forms.Label lbDMPW;
        private System.Windows.Forms.TextBox emsMXP;
        private System.Windows.Forms.Label lbINPW;
        private System.Windows.Forms.TextBox emsIPW;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox dlvMax;
        private System.Windows.Forms.Label lbRNG1;
        private System.Windows.Forms.TextBox dlvMin;
        private util.AGCheckBox uioptDData;
        private util.AGCheckBox rgbFree;
        private util.AGCheckBox rgbAmber;
        private util.AGCheckBox rgbWhite;
        private util.AGCheckBox uioptXY;
        private util.AGCheckBox rgbBlue;
        private util.AGCheckBox rgbGreen;
        private util.AGCheckBox rgbRed;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox ctMax;
        private System.Windows.Forms.Label lbRNG2;
        private System.Windows.Forms.TextBox ctMin;
        private util.AGCheckBox uioptOOS;
        private util.AGCheckBox uioptDimmer;
        private util.AGCheckBox uioptCT;
        private util.AGCheckBox uioptRGB;
        private util.AGCheckBox uioptACIn;
        private util.AGCheckBox uioptDCIn;
    }
}
