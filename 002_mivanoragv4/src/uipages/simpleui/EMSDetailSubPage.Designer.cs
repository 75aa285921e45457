namespace mivanor.agv4.uipages.simpleui
{
    partial class EMSDetailSubPage
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new mivanor.agv4.configurator.util.AGLabel();
            this.label2 = new mivanor.agv4.configurator.util.AGLabel();
            this.label3 = new mivanor.agv4.configurator.util.AGLabel();
            this.label4 = new mivanor.agv4.configurator.util.AGLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.label5 = new mivanor.agv4.configurator.util.AGLabel();
            this.label6 = new mivanor.agv4.configurator.util.AGLabel();
            this.label7 = new mivanor.agv4.configurator.util.AGLabel();
            this.label8 = new mivanor.agv4.configurator.util.AGLabel();
            this.label9 = new mivanor.agv4.configurator.util.AGLabel();
            this.label10 = new mivanor.agv4.configurator.util.AGLabel();
            this.label11 = new mivanor.agv4.configurator.util.AGLabel();
            this.label12 = new mivanor.agv4.configurator.util.AGLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.regAll = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Segoe UI", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(55, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(450, 46);
            this.label1.TabIndex = 37;
            this.label1.Text = "Test Region";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Segoe UI", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(128, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(450, 50);
            this.label2.TabIndex = 38;
            this.label2.Text = "Luminaire 1";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Segoe UI", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(195, 118);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(267, 50);
            this.label3.TabIndex = 39;
            this.label3.Text = "Main Input: ";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Segoe UI", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(497, 118);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(267, 50);
            this.label4.TabIndex = 40;
            this.label4.Text = "Main Input: ";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::mivanor.agv4.Properties.Resources.tbl_pwr1;
            this.pictureBox1.Location = new System.Drawing.Point(621, 68);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(50, 50);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 42;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::mivanor.agv4.Properties.Resources.tbl_light1;
            this.pictureBox2.Location = new System.Drawing.Point(677, 68);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(50, 50);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 43;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::mivanor.agv4.Properties.Resources.tbl_heat;
            this.pictureBox3.Location = new System.Drawing.Point(733, 68);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(50, 50);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox3.TabIndex = 44;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = global::mivanor.agv4.Properties.Resources.tbl_alert;
            this.pictureBox4.Location = new System.Drawing.Point(789, 68);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(50, 50);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox4.TabIndex = 45;
            this.pictureBox4.TabStop = false;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Segoe UI", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(497, 169);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(267, 50);
            this.label5.TabIndex = 47;
            this.label5.Text = "Main Input: ";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Segoe UI", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(195, 169);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(267, 50);
            this.label6.TabIndex = 46;
            this.label6.Text = "Lumiaire:";
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Segoe UI", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(497, 219);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(781, 50);
            this.label7.TabIndex = 49;
            this.label7.Text = "Power-on 111 times, 999 days, 77 hours, 88 minutes";
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Segoe UI", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(195, 219);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(267, 50);
            this.label8.TabIndex = 48;
            this.label8.Text = "Driver Usage:";
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Segoe UI", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(497, 269);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(815, 50);
            this.label9.TabIndex = 51;
            this.label9.Text = "Light-on 111 times, 999 days, 77 hours, 88 minutes";
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Segoe UI", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(195, 269);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(267, 50);
            this.label10.TabIndex = 50;
            this.label10.Text = "Lumiaire Usage:";
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("Segoe UI", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(497, 319);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(815, 50);
            this.label11.TabIndex = 53;
            this.label11.Text = "Good, Driver Error, Light source error, over heated";
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("Segoe UI", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(195, 319);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(267, 50);
            this.label12.TabIndex = 52;
            this.label12.Text = "Diagnostic:";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.regAll);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(280, 837);
            this.panel2.TabIndex = 54;
            // 
            // regAll
            // 
            this.regAll.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.regAll.FlatAppearance.BorderSize = 0;
            this.regAll.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(109)))), ((int)(((byte)(114)))));
            this.regAll.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(90)))), ((int)(((byte)(94)))));
            this.regAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.regAll.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.regAll.ForeColor = System.Drawing.Color.White;
            this.regAll.Location = new System.Drawing.Point(16, 18);
            this.regAll.Margin = new System.Windows.Forms.Padding(20, 6, 3, 6);
            this.regAll.Name = "regAll";
            this.regAll.Size = new System.Drawing.Size(256, 50);
            this.regAll.TabIndex = 89;
            this.regAll.Text = "ALL";
            this.regAll.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.regAll.Visible = false;
            // 
            // panel3
            // 
            this.panel3.AutoScroll = true;
            this.panel3.AutoScrollMargin = new System.Drawing.Size(0, 60);
            this.panel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.label11);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.label12);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.label9);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.label10);
            this.panel3.Controls.Add(this.pictureBox1);
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.pictureBox2);
            this.panel3.Controls.Add(this.label8);
            this.panel3.Controls.Add(this.pictureBox3);
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.pictureBox4);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(280, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(100, 3, 3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(100, 0, 0, 0);
            this.panel3.Size = new System.Drawing.Size(709, 837);
            this.panel3.TabIndex = 55;
            // 
            // EMSDetailSubPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.AutoScrollMargin = new System.Drawing.Size(0, 30);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(71)))), ((int)(((byte)(74)))));
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 24F);
            this.Margin = new System.Windows.Forms.Padding(8, 9, 8, 9);
            this.Name = "EMSDetailSubPage";
            this.Size = new System.Drawing.Size(989, 837);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private mivanor.agv4.configurator.util.AGLabel label1;
        private mivanor.agv4.configurator.util.AGLabel label2;
        private mivanor.agv4.configurator.util.AGLabel label3;
        private mivanor.agv4.configurator.util.AGLabel label4;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private mivanor.agv4.configurator.util.AGLabel label5;
        private mivanor.agv4.configurator.util.AGLabel label6;
        private mivanor.agv4.configurator.util.AGLabel label7;
        private mivanor.agv4.configurator.util.AGLabel label8;
        private mivanor.agv4.configurator.util.AGLabel label9;
        private mivanor.agv4.configurator.util.AGLabel label10;
        private mivanor.agv4.configurator.util.AGLabel label11;
        private mivanor.agv4.configurator.util.AGLabel label12;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button regAll;
        private System.Windows.Forms.Panel panel3;
    }
}
