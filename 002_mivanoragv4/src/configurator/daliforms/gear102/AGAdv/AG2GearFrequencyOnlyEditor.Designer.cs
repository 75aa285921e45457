namespace mivanor.agv4.configurator.daliforms.gear102.AGAdv
{
    partial class AG2GearFrequencyOnlyEditor
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼
        /// 編輯器修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lbUPLD = new System.Windows.Forms.Button();
            this.lbDWN = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.gbp2_1 = new System.Windows.Forms.GroupBox();
            this.dmRange2 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dmRange1 = new System.Windows.Forms.TextBox();
            this.lbGMRNG = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.gbp2_1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbUPLD
            // 
            this.lbUPLD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbUPLD.Location = new System.Drawing.Point(126, 6);
            this.lbUPLD.Name = "lbUPLD";
            this.lbUPLD.Size = new System.Drawing.Size(110, 32);
            this.lbUPLD.TabIndex = 62;
            this.lbUPLD.Text = "Upload";
            this.lbUPLD.UseVisualStyleBackColor = true;
            this.lbUPLD.Click += new System.EventHandler(this.button50_Click);
            // 
            // lbDWN
            // 
            this.lbDWN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbDWN.Location = new System.Drawing.Point(10, 6);
            this.lbDWN.Name = "lbDWN";
            this.lbDWN.Size = new System.Drawing.Size(110, 32);
            this.lbDWN.TabIndex = 61;
            this.lbDWN.Text = "Download";
            this.lbDWN.UseVisualStyleBackColor = true;
            this.lbDWN.Click += new System.EventHandler(this.button52_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbDWN);
            this.panel1.Controls.Add(this.lbUPLD);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 434);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(624, 42);
            this.panel1.TabIndex = 60;
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.Controls.Add(this.gbp2_1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(624, 434);
            this.panel2.TabIndex = 50;
            // 
            // gbp2_1
            // 
            this.gbp2_1.Controls.Add(this.dmRange2);
            this.gbp2_1.Controls.Add(this.label4);
            this.gbp2_1.Controls.Add(this.dmRange1);
            this.gbp2_1.Controls.Add(this.lbGMRNG);
            this.gbp2_1.Location = new System.Drawing.Point(10, 12);
            this.gbp2_1.Name = "gbp2_1";
            this.gbp2_1.Size = new System.Drawing.Size(484, 66);
            this.gbp2_1.TabIndex = 200;
            this.gbp2_1.TabStop = false;
            this.gbp2_1.Text = "Dimming Controls";
            // 
            // dmRange2
            // 
            this.dmRange2.BackColor = System.Drawing.Color.LightCyan;
            this.dmRange2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dmRange2.Location = new System.Drawing.Point(258, 26);
            this.dmRange2.Name = "dmRange2";
            this.dmRange2.Size = new System.Drawing.Size(103, 23);
            this.dmRange2.TabIndex = 203;
            this.dmRange2.TextChanged += new System.EventHandler(this.dmRange2_TextChanged);
            this.dmRange2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
            this.dmRange2.Leave += new System.EventHandler(this.txtBox_Leave);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(365, 25);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(113, 23);
            this.label4.TabIndex = 113;
            this.label4.Text = " / 60000";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dmRange1
            // 
            this.dmRange1.BackColor = System.Drawing.Color.LightCyan;
            this.dmRange1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dmRange1.Location = new System.Drawing.Point(148, 26);
            this.dmRange1.Name = "dmRange1";
            this.dmRange1.Size = new System.Drawing.Size(103, 23);
            this.dmRange1.TabIndex = 202;
            this.dmRange1.TextChanged += new System.EventHandler(this.dmRange1_TextChanged);
            this.dmRange1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
            this.dmRange1.Leave += new System.EventHandler(this.txtBox_Leave);
            // 
            // lbGMRNG
            // 
            this.lbGMRNG.Location = new System.Drawing.Point(6, 29);
            this.lbGMRNG.Name = "lbGMRNG";
            this.lbGMRNG.Size = new System.Drawing.Size(137, 16);
            this.lbGMRNG.TabIndex = 111;
            this.lbGMRNG.Text = "Dimming Range:";
            this.lbGMRNG.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AG2GearFrequencyOnlyEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Microsoft JhengHei", 9F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "AG2GearFrequencyOnlyEditor";
            this.Size = new System.Drawing.Size(624, 476);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.gbp2_1.ResumeLayout(false);
            this.gbp2_1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button lbUPLD;
        private System.Windows.Forms.Button lbDWN;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox gbp2_1;
        private System.Windows.Forms.TextBox dmRange2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox dmRange1;
        private System.Windows.Forms.Label lbGMRNG;
    }
}
