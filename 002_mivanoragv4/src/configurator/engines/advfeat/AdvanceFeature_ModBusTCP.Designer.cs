namespace mivanor.agv4.configurator.engines.advfeat {
    partial class AdvanceFeature_ModBusTCP {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent() {
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbp2_1 = new System.Windows.Forms.GroupBox();
            this.xF3_lbNoteTxt = new System.Windows.Forms.TextBox();
            this.gbp2_2 = new System.Windows.Forms.GroupBox();
            this.ckDirCtrl = new mivanor.agv4.configurator.util.AGCheckBox();
            this.ckCngAdvFea = new mivanor.agv4.configurator.util.AGCheckBox();
            this.ckEnAdvFea = new mivanor.agv4.configurator.util.AGCheckBox();
            this.lbAlwFuns = new System.Windows.Forms.Label();
            this.ckRegCtrl = new mivanor.agv4.configurator.util.AGCheckBox();
            this.mdBusPort = new System.Windows.Forms.TextBox();
            this.lbTCPPrt = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.gbp2_1.SuspendLayout();
            this.gbp2_2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.AutoScrollMargin = new System.Drawing.Size(6, 6);
            this.panel1.Controls.Add(this.gbp2_1);
            this.panel1.Controls.Add(this.gbp2_2);

            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(693, 579);
            this.panel1.TabIndex = 50;
            // 
            // gbp2_1
            // 
            this.gbp2_1.Controls.Add(this.xF3_lbNoteTxt);
            this.gbp2_1.Location = new System.Drawing.Point(10, 14);
            this.gbp2_1.Name = "gbp2_1";
            this.gbp2_1.Size = new System.Drawing.Size(484, 120);
            this.gbp2_1.TabIndex = 100;
            this.gbp2_1.TabStop = false;
            this.gbp2_1.Text = "Information";
            // 
            // xF3_lbNoteTxt
            // 
            this.xF3_lbNoteTxt.BackColor = System.Drawing.SystemColors.Window;
            this.xF3_lbNoteTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.xF3_lbNoteTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xF3_lbNoteTxt.Font = new System.Drawing.Font("Consolas", 12F);
            this.xF3_lbNoteTxt.Location = new System.Drawing.Point(3, 19);
            this.xF3_lbNoteTxt.Multiline = true;
            this.xF3_lbNoteTxt.Name = "xF3_lbNoteTxt";
            this.xF3_lbNoteTxt.ReadOnly = true;
            this.xF3_lbNoteTxt.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.xF3_lbNoteTxt.Size = new System.Drawing.Size(478, 98);
            this.xF3_lbNoteTxt.TabIndex = 103;
            this.xF3_lbNoteTxt.Text = "ModBus TCP service provides means for other vendors to access the gateways, includ" +
                "ing dimming, status, changing colors, and read enery data.";
            // 
            // gbp2_2
            // 
            this.gbp2_2.Controls.Add(this.ckDirCtrl);
            this.gbp2_2.Controls.Add(this.ckCngAdvFea);
            this.gbp2_2.Controls.Add(this.ckEnAdvFea);
            this.gbp2_2.Controls.Add(this.lbAlwFuns);
            this.gbp2_2.Controls.Add(this.ckRegCtrl);
            this.gbp2_2.Controls.Add(this.mdBusPort);
            this.gbp2_2.Controls.Add(this.lbTCPPrt);
            this.gbp2_2.Location = new System.Drawing.Point(10, 140);
            this.gbp2_2.Name = "gbp2_2";
            this.gbp2_2.Size = new System.Drawing.Size(484, 191);
            this.gbp2_2.TabIndex = 200;
            this.gbp2_2.TabStop = false;
            this.gbp2_2.Text = "Parameters";
            // 
            // ckDirCtrl
            // 
            this.ckDirCtrl.EditableColor = System.Drawing.Color.LightCyan;
            this.ckDirCtrl.FocusedColor = System.Drawing.Color.Transparent;
            this.ckDirCtrl.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.ckDirCtrl.LeftAlight = true;
            this.ckDirCtrl.Location = new System.Drawing.Point(149, 150);
            this.ckDirCtrl.Name = "ckDirCtrl";
            this.ckDirCtrl.ReadOnly = false;
            this.ckDirCtrl.Size = new System.Drawing.Size(329, 24);
            this.ckDirCtrl.TabIndex = 307;
            this.ckDirCtrl.Text = "Direct controls of all luminaires";
            this.ckDirCtrl.TickColor = System.Drawing.SystemColors.ControlText;
            this.ckDirCtrl.UseVisualStyleBackColor = true;
            this.ckDirCtrl.CheckedChanged += new System.EventHandler(this.ckDirCtrl_CheckedChanged);
            // 
            // ckCngAdvFea
            // 
            this.ckCngAdvFea.EditableColor = System.Drawing.Color.LightCyan;
            this.ckCngAdvFea.FocusedColor = System.Drawing.Color.Transparent;
            this.ckCngAdvFea.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.ckCngAdvFea.LeftAlight = true;
            this.ckCngAdvFea.Location = new System.Drawing.Point(149, 120);
            this.ckCngAdvFea.Name = "ckCngAdvFea";
            this.ckCngAdvFea.ReadOnly = false;
            this.ckCngAdvFea.Size = new System.Drawing.Size(329, 24);
            this.ckCngAdvFea.TabIndex = 306;
            this.ckCngAdvFea.Text = "Change advanced features parameters";
            this.ckCngAdvFea.TickColor = System.Drawing.SystemColors.ControlText;
            this.ckCngAdvFea.UseVisualStyleBackColor = true;
            this.ckCngAdvFea.CheckedChanged += new System.EventHandler(this.ckCngAdvFea_CheckedChanged);
            // 
            // ckEnAdvFea
            // 
            this.ckEnAdvFea.EditableColor = System.Drawing.Color.LightCyan;
            this.ckEnAdvFea.FocusedColor = System.Drawing.Color.Transparent;
            this.ckEnAdvFea.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.ckEnAdvFea.LeftAlight = true;
            this.ckEnAdvFea.Location = new System.Drawing.Point(149, 90);
            this.ckEnAdvFea.Name = "ckEnAdvFea";
            this.ckEnAdvFea.ReadOnly = false;
            this.ckEnAdvFea.Size = new System.Drawing.Size(329, 24);
            this.ckEnAdvFea.TabIndex = 305;
            this.ckEnAdvFea.Text = "Enable/Disable advanced features";
            this.ckEnAdvFea.TickColor = System.Drawing.SystemColors.ControlText;
            this.ckEnAdvFea.UseVisualStyleBackColor = true;
            this.ckEnAdvFea.CheckedChanged += new System.EventHandler(this.ckEnAdvFea_CheckedChanged);
            // 
            // lbAlwFuns
            // 
            this.lbAlwFuns.Location = new System.Drawing.Point(8, 64);
            this.lbAlwFuns.Name = "lbAlwFuns";
            this.lbAlwFuns.Size = new System.Drawing.Size(135, 20);
            this.lbAlwFuns.TabIndex = 304;
            this.lbAlwFuns.Text = "Allowed Functions";
            this.lbAlwFuns.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ckRegCtrl
            // 
            this.ckRegCtrl.EditableColor = System.Drawing.Color.LightCyan;
            this.ckRegCtrl.FocusedColor = System.Drawing.Color.Transparent;
            this.ckRegCtrl.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.ckRegCtrl.LeftAlight = true;
            this.ckRegCtrl.Location = new System.Drawing.Point(149, 60);
            this.ckRegCtrl.Name = "ckRegCtrl";
            this.ckRegCtrl.ReadOnly = false;
            this.ckRegCtrl.Size = new System.Drawing.Size(329, 24);
            this.ckRegCtrl.TabIndex = 99;
            this.ckRegCtrl.Text = "Region Controls";
            this.ckRegCtrl.TickColor = System.Drawing.SystemColors.ControlText;
            this.ckRegCtrl.UseVisualStyleBackColor = true;
            this.ckRegCtrl.CheckedChanged += new System.EventHandler(this.ckMDCache_CheckedChanged);
            // 
            // mdBusPort
            // 
            this.mdBusPort.BackColor = System.Drawing.Color.LightCyan;
            this.mdBusPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mdBusPort.Location = new System.Drawing.Point(149, 31);
            this.mdBusPort.Name = "mdBusPort";
            this.mdBusPort.Size = new System.Drawing.Size(80, 23);
            this.mdBusPort.TabIndex = 303;
            this.mdBusPort.Text = "502";
            this.mdBusPort.TextChanged += new System.EventHandler(this.CO2eKW_TextChanged);
            // 
            // lbTCPPrt
            // 
            this.lbTCPPrt.Location = new System.Drawing.Point(8, 32);
            this.lbTCPPrt.Name = "lbTCPPrt";
            this.lbTCPPrt.Size = new System.Drawing.Size(135, 20);
            this.lbTCPPrt.TabIndex = 10;
            this.lbTCPPrt.Text = "TCP Port:";
            this.lbTCPPrt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AdvanceFeature_ModBusTCP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Microsoft JhengHei", 9F);
            this.Name = "AdvanceFeature_ModBusTCP";
            this.Size = new System.Drawing.Size(693, 579);
            this.panel1.ResumeLayout(false);
            this.gbp2_1.ResumeLayout(false);
            this.gbp2_1.PerformLayout();
            this.gbp2_2.ResumeLayout(false);
            this.gbp2_2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox gbp2_2;
        private System.Windows.Forms.GroupBox gbp2_1;
        private mivanor.agv4.configurator.util.AGCheckBox ckRegCtrl;
        private System.Windows.Forms.TextBox mdBusPort;
        private System.Windows.Forms.Label lbTCPPrt;
        private System.Windows.Forms.Label lbAlwFuns;
        private System.Windows.Forms.TextBox xF3_lbNoteTxt;
        private util.AGCheckBox ckEnAdvFea;
        private util.AGCheckBox ckCngAdvFea;
        private util.AGCheckBox ckDirCtrl;
    }
}
