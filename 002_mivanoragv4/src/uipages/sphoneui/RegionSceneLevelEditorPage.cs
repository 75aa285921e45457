/*
 * A fixed-size WinForms page with a title header docked at the top and a scrolling area below
 * holding four track bars with "+ -" labels and four bordered image boxes. setConfigurationFile
 * only stores two configuration objects.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using mivanor.agv4.dali;
using mivanor.agv4.dali.config;


namespace mivanor.agv4.uipages.sphoneui
{
	public class RegionSceneLevelEditorPage : UserControl
	{
		private MivanorConfiguration cnfFile;

		private UIConfiguration uiFile;

		private IContainer components;

		private Label label1;

		private Panel panel2;

		private Panel panel3;

		private PictureBox pictureBox3;

		private PictureBox pictureBox1;

		private TrackBar trackBar1;

		private Label label5;

		private TrackBar trackBar4;

		private Label label4;

		private TrackBar trackBar3;

		private Label label3;

		private TrackBar trackBar2;

		private Label label2;

		private PictureBox pictureBox4;

		private PictureBox pictureBox2;

		public RegionSceneLevelEditorPage() {
			InitializeComponent();
		}

		/// <summary>
		/// Both fields stay null until this is called after construction.
		/// </summary>
		public void setConfigurationFile(MivanorConfiguration cfn, UIConfiguration uif) {
			SuspendLayout();
			cnfFile = cfn;
			uiFile = uif;
			ResumeLayout();
		}

		private void MainAccessPage_SizeChanged(object sender, EventArgs e) {
		}
		/// <summary>
		/// Only the designer container is disposed here. Child controls are released by
		/// base.Dispose.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// BeginInit/EndInit and SuspendLayout/ResumeLayout bracket the property setup so each
		/// control applies its settings once.
		/// </summary>
		private void InitializeComponent() {
			label1 = new Label();
			panel2 = new Panel();
			panel3 = new Panel();
			label5 = new Label();
			trackBar4 = new TrackBar();
			label4 = new Label();
			trackBar3 = new TrackBar();
			label3 = new Label();
			trackBar2 = new TrackBar();
			label2 = new Label();
			trackBar1 = new TrackBar();
			pictureBox1 = new PictureBox();
			pictureBox3 = new PictureBox();
			pictureBox2 = new PictureBox();
			pictureBox4 = new PictureBox();
			panel2.SuspendLayout();
			panel3.SuspendLayout();
			((ISupportInitialize)trackBar4).BeginInit();
			((ISupportInitialize)trackBar3).BeginInit();
			((ISupportInitialize)trackBar2).BeginInit();
			((ISupportInitialize)trackBar1).BeginInit();
			((ISupportInitialize)pictureBox1).BeginInit();
			((ISupportInitialize)pictureBox3).BeginInit();
			((ISupportInitialize)pictureBox2).BeginInit();
			((ISupportInitialize)pictureBox4).BeginInit();
			SuspendLayout();
			label1.Location = new System.Drawing.Point(3, 10);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(394, 45);
			label1.TabIndex = 1;
			label1.Text = "Scene Editor";
			label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			panel2.Controls.Add(label1);
			panel2.Dock = DockStyle.Top;
			panel2.Location = new System.Drawing.Point(0, 0);
			panel2.Name = "panel2";
			panel2.Size = new System.Drawing.Size(400, 65);
			panel2.TabIndex = 19;
			panel3.AutoScroll = true;
			panel3.Controls.Add(pictureBox4);
			panel3.Controls.Add(pictureBox2);
			panel3.Controls.Add(label5);
			panel3.Controls.Add(trackBar4);
			panel3.Controls.Add(label4);
			panel3.Controls.Add(trackBar3);
			panel3.Controls.Add(label3);
			panel3.Controls.Add(trackBar2);
			panel3.Controls.Add(label2);
			panel3.Controls.Add(trackBar1);
			panel3.Controls.Add(pictureBox1);
			panel3.Controls.Add(pictureBox3);
			panel3.Dock = DockStyle.Fill;
			panel3.Location = new System.Drawing.Point(0, 65);
			panel3.Name = "panel3";
			panel3.Size = new System.Drawing.Size(400, 555);
			panel3.TabIndex = 21;
			label5.AutoSize = true;
			label5.Font = new System.Drawing.Font("Segoe UI", 12f);
			label5.Location = new System.Drawing.Point(335, 263);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(43, 21);
			label5.TabIndex = 32;
			label5.Text = "+    -";
			trackBar4.Location = new System.Drawing.Point(22, 252);
			trackBar4.Name = "trackBar4";
			trackBar4.Size = new System.Drawing.Size(307, 45);
			trackBar4.TabIndex = 31;
			trackBar4.TickStyle = TickStyle.Both;
			label4.AutoSize = true;
			label4.Font = new System.Drawing.Font("Segoe UI", 12f);
			label4.Location = new System.Drawing.Point(335, 212);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(43, 21);
			label4.TabIndex = 30;
			label4.Text = "+    -";
			trackBar3.Location = new System.Drawing.Point(22, 201);
			trackBar3.Name = "trackBar3";
			trackBar3.Size = new System.Drawing.Size(307, 45);
			trackBar3.TabIndex = 29;
			trackBar3.TickStyle = TickStyle.Both;
			label3.AutoSize = true;
			label3.Font = new System.Drawing.Font("Segoe UI", 12f);
			label3.Location = new System.Drawing.Point(335, 120);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(43, 21);
			label3.TabIndex = 28;
			label3.Text = "+    -";
			trackBar2.Location = new System.Drawing.Point(22, 109);
			trackBar2.Name = "trackBar2";
			trackBar2.Size = new System.Drawing.Size(307, 45);
			trackBar2.TabIndex = 27;
			trackBar2.TickStyle = TickStyle.Both;
			label2.AutoSize = true;
			label2.Font = new System.Drawing.Font("Segoe UI", 12f);
			label2.Location = new System.Drawing.Point(335, 69);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(43, 21);
			label2.TabIndex = 26;
			label2.Text = "+    -";
			trackBar1.Location = new System.Drawing.Point(22, 58);
			trackBar1.Name = "trackBar1";
			trackBar1.Size = new System.Drawing.Size(307, 45);
			trackBar1.TabIndex = 22;
			trackBar1.TickStyle = TickStyle.Both;
			pictureBox1.BorderStyle = BorderStyle.FixedSingle;
			pictureBox1.Location = new System.Drawing.Point(21, 164);
			pictureBox1.Margin = new Padding(30, 3, 30, 3);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new System.Drawing.Size(308, 31);
			pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
			pictureBox1.TabIndex = 18;
			pictureBox1.TabStop = false;
			pictureBox3.BorderStyle = BorderStyle.FixedSingle;
			pictureBox3.Location = new System.Drawing.Point(21, 21);
			pictureBox3.Margin = new Padding(30, 3, 30, 3);
			pictureBox3.Name = "pictureBox3";
			pictureBox3.Size = new System.Drawing.Size(308, 31);
			pictureBox3.SizeMode = PictureBoxSizeMode.Zoom;
			pictureBox3.TabIndex = 17;
			pictureBox3.TabStop = false;
			pictureBox2.BorderStyle = BorderStyle.FixedSingle;
			pictureBox2.Location = new System.Drawing.Point(339, 21);
			pictureBox2.Margin = new Padding(30, 3, 30, 3);
			pictureBox2.Name = "pictureBox2";
			pictureBox2.Size = new System.Drawing.Size(58, 31);
			pictureBox2.SizeMode = PictureBoxSizeMode.Zoom;
			pictureBox2.TabIndex = 33;
			pictureBox2.TabStop = false;
			pictureBox4.BorderStyle = BorderStyle.FixedSingle;
			pictureBox4.Location = new System.Drawing.Point(339, 164);
			pictureBox4.Margin = new Padding(30, 3, 30, 3);
			pictureBox4.Name = "pictureBox4";
			pictureBox4.Size = new System.Drawing.Size(58, 31);
			pictureBox4.SizeMode = PictureBoxSizeMode.Zoom;
			pictureBox4.TabIndex = 34;
			pictureBox4.TabStop = false;
			AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			AutoScaleMode = AutoScaleMode.Dpi;
			BackColor = System.Drawing.Color.White;
			Controls.Add(panel3);
			Controls.Add(panel2);
			Font = new System.Drawing.Font("Segoe UI", 24f);
			Margin = new Padding(8, 9, 8, 9);
			Name = "RegionSceneLevelEditorPage";
			Size = new System.Drawing.Size(400, 620);
			SizeChanged += new EventHandler(MainAccessPage_SizeChanged);
			panel2.ResumeLayout(false);
			panel3.ResumeLayout(false);
			panel3.PerformLayout();
			((ISupportInitialize)trackBar4).EndInit();
			((ISupportInitialize)trackBar3).EndInit();
			((ISupportInitialize)trackBar2).EndInit();
			((ISupportInitialize)trackBar1).EndInit();
			((ISupportInitialize)pictureBox1).EndInit();
			((ISupportInitialize)pictureBox3).EndInit();
			((ISupportInitialize)pictureBox2).EndInit();
			((ISupportInitialize)pictureBox4).EndInit();
			ResumeLayout(false);
		}
	}
}
