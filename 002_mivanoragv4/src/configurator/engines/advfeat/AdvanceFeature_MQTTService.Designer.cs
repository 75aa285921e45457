namespace mivanor.agv4.configurator.engines.advfeat
{
    partial class AdvanceFeature_MQTTService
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbp2_3 = new System.Windows.Forms.GroupBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.gbp2_1 = new System.Windows.Forms.GroupBox();
            this.xF3_lbNoteTxt = new System.Windows.Forms.TextBox();
            this.gbp2_2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.mqttPort = new System.Windows.Forms.TextBox();
            this.lbCO2EMS = new System.Windows.Forms.Label();
            this.mqttIP = new System.Windows.Forms.TextBox();
            this.mqttPrefix = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.gbp2_3.SuspendLayout();
            this.gbp2_1.SuspendLayout();
            this.gbp2_2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.AutoScrollMargin = new System.Drawing.Size(6, 6);
            this.panel1.Controls.Add(this.gbp2_3);
            this.panel1.Controls.Add(this.gbp2_1);
            this.panel1.Controls.Add(this.gbp2_2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(693, 579);
            this.panel1.TabIndex = 50;
            // 
            // gbp2_3
            // 
            this.gbp2_3.Controls.Add(this.textBox1);
            this.gbp2_3.Location = new System.Drawing.Point(10, 256);
            this.gbp2_3.Name = "gbp2_3";
            this.gbp2_3.Size = new System.Drawing.Size(484, 237);
            this.gbp2_3.TabIndex = 201;
            this.gbp2_3.TabStop = false;
            this.gbp2_3.Text = "MQTT Service Strings (JSON)";
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Location = new System.Drawing.Point(3, 19);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox1.Size = new System.Drawing.Size(478, 215);
            this.textBox1.TabIndex = 304;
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
            this.xF3_lbNoteTxt.Text = "MQTT Service";
            // 
            // gbp2_2
            // 
            this.gbp2_2.Controls.Add(this.mqttPrefix);
            this.gbp2_2.Controls.Add(this.mqttIP);
            this.gbp2_2.Controls.Add(this.label1);
            this.gbp2_2.Controls.Add(this.mqttPort);
            this.gbp2_2.Controls.Add(this.lbCO2EMS);
            this.gbp2_2.Location = new System.Drawing.Point(10, 140);
            this.gbp2_2.Name = "gbp2_2";
            this.gbp2_2.Size = new System.Drawing.Size(484, 110);
            this.gbp2_2.TabIndex = 200;
            this.gbp2_2.TabStop = false;
            this.gbp2_2.Text = "Parameters";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(135, 20);
            this.label1.TabIndex = 304;
            this.label1.Text = "Prefix:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mqttPort
            // 
            this.mqttPort.BackColor = System.Drawing.Color.LightCyan;
            this.mqttPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mqttPort.Location = new System.Drawing.Point(350, 32);
            this.mqttPort.Name = "mqttPort";
            this.mqttPort.Size = new System.Drawing.Size(80, 23);
            this.mqttPort.TabIndex = 303;
            this.mqttPort.Text = "502";
            this.mqttPort.TextChanged += new System.EventHandler(this.CO2eKW_TextChanged);
            // 
            // lbCO2EMS
            // 
            this.lbCO2EMS.Location = new System.Drawing.Point(8, 32);
            this.lbCO2EMS.Name = "lbCO2EMS";
            this.lbCO2EMS.Size = new System.Drawing.Size(135, 20);
            this.lbCO2EMS.TabIndex = 10;
            this.lbCO2EMS.Text = "Server IP/Port:";
            this.lbCO2EMS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mqttIP
            // 
            this.mqttIP.BackColor = System.Drawing.Color.LightCyan;
            this.mqttIP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mqttIP.Location = new System.Drawing.Point(149, 32);
            this.mqttIP.Name = "mqttIP";
            this.mqttIP.Size = new System.Drawing.Size(195, 23);
            this.mqttIP.TabIndex = 305;
            this.mqttIP.Text = "0.0.0.0";
            this.mqttIP.TextChanged += new System.EventHandler(this.mqttIP_TextChanged);
            // 
            // mqttPrefix
            // 
            this.mqttPrefix.BackColor = System.Drawing.Color.LightCyan;
            this.mqttPrefix.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mqttPrefix.Location = new System.Drawing.Point(149, 64);
            this.mqttPrefix.Name = "mqttPrefix";
            this.mqttPrefix.Size = new System.Drawing.Size(195, 23);
            this.mqttPrefix.TabIndex = 306;
            this.mqttPrefix.Text = "mivanor";
            this.mqttPrefix.TextChanged += new System.EventHandler(this.mqttPrefix_TextChanged);
            // 
            // AdvanceFeature_MQTTService
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Microsoft JhengHei", 9F);
            this.Name = "AdvanceFeature_MQTTService";
            this.Size = new System.Drawing.Size(693, 579);
            this.panel1.ResumeLayout(false);
            this.gbp2_3.ResumeLayout(false);
            this.gbp2_3.PerformLayout();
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
        private System.Windows.Forms.TextBox mqttPort;
        private System.Windows.Forms.Label lbCO2EMS;
        private System.Windows.Forms.TextBox xF3_lbNoteTxt;
        private System.Windows.Forms.GroupBox gbp2_3;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox mqttIP;
        private System.Windows.Forms.TextBox mqttPrefix;
    }
}
