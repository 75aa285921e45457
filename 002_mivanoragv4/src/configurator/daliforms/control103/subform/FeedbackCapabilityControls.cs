/*
 * Shows the feedback capability flags of a DALI 103 input device, or of one of its instances, as
 * read-only check boxes. A caller first chooses the source with one of the four setAccessDevice
 * methods, which store the gateway, device, optional instance, channel and feedback object.
 * updateFeedbackDisplayData then reads Capability and ColorCapability from that feedback and ticks
 * one box per flag. Display texts come from the language table through changeLanguageTextAtPost.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using mivanor.agv4.configurator.util;
using mivanor.agv4.dali.objs;
using mivanor.agv4.dali;

namespace mivanor.agv4.configurator.daliforms.control103.subform
{
    public class FeedbackCapabilityControls : UserControl, LanguagChangable
    {
        /// <summary>
        /// Set true while updateFeedbackDisplayData writes the boxes.
        /// </summary>
        private bool stopHandleEvents = false;
        /// <summary>
        /// True only after one of the setAccessDeviceAtAllChannels methods.
        /// </summary>
        private bool doAllChnls = false;
        private MivanorGateway gateway;
        private DALI103Inputs actDevice; //操作デバイス
        private DALI103InputInstance actInstance; //操作インスタンス
        /// <summary>
        /// Source of the capability bits; taken from the instance when one is given, otherwise from
        /// the device.
        /// </summary>
        private DALI103Feedback feedback;
        private DALIChannelControl tpChnl; //チャネルコントロール。

        private IContainer components = null;
        private AGCheckBox FBCvisual;
        private AGCheckBox FBCpitch;
        private Label lbCAP;
        private AGCheckBox FBCbrightness;
        private AGCheckBox FBCvolume;
        private AGCheckBox FBCcolor;
        private AGCheckBox FBCaudio;
        private AGCheckBox FBCLCP4Lvs;
        private AGCheckBox FBCLCPBlue;
        private AGCheckBox FBCLCPMxCls;
        private AGCheckBox FBCLCPGreen;
        private Label lbCLAVA;
        private AGCheckBox FBCLCPRed;
        private AGCheckBox FBCLCPDVWs;
        private AGCheckBox FBCBrnssDvWs;
        private Label noneL1;

        public FeedbackCapabilityControls()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the controls whose texts it sets already exist.
            changeLanguageTextAtPost();
        }

        /// <summary>
        /// Instance variant: the owning device, its channel and the instance's own feedback are all
        /// derived from acIns, which must be non-null.
        /// </summary>
        public void setAccessDevice(MivanorGateway daligateway, DALI103InputInstance acIns)
        {
            gateway = daligateway;
            actInstance = acIns;
            // ここで、実デバイスを保持する.
            actDevice = actInstance.OwnerDevice;
            tpChnl = daligateway.Channels[(int)actDevice.ChannelID];
            feedback = actInstance.Feedback;
            doAllChnls = false;
        }

        /// <summary>
        /// Device variant: no instance is held, so the device-level feedback is shown.
        /// </summary>
        public void setAccessDevice(MivanorGateway daligateway, DALI103Inputs acdev)
        {
            gateway = daligateway;
            // ここで、実デバイスを保持する.
            actDevice = acdev;
            actInstance = null;
            tpChnl = daligateway.Channels[(int)actDevice.ChannelID];
            feedback = actDevice.Feedback;
            doAllChnls = false;
        }
        /// <summary>
        /// Same as the device variant, but sets doAllChnls.
        /// </summary>
        public void setAccessDeviceAtAllChannels(MivanorGateway daligateway, DALI103Inputs acdev)
        {
            gateway = daligateway;
            // ここで、実デバイスを保持する.
            actDevice = acdev;
            actInstance = null;
            tpChnl = daligateway.Channels[(int)actDevice.ChannelID];
            feedback = actDevice.Feedback;
            doAllChnls = true;
        }
        public void setAccessDeviceAtAllChannels(MivanorGateway daligateway, DALI103InputInstance acIns)
        {
            gateway = daligateway;
            actInstance = acIns;
            // ここで、実デバイスを保持する.
            actDevice = actInstance.OwnerDevice;
            tpChnl = daligateway.Channels[(int)actDevice.ChannelID];
            feedback = actInstance.Feedback;
            doAllChnls = true;
        }


        /// <summary>
        /// A box is ticked when its flag's bit is non-zero in the mask. For example, a Capability
        /// with only the CAPABLE_AUDIO bit set ticks Audio and clears the other six capability
        /// boxes. The first seven boxes read Capability and the last six read ColorCapability. With
        /// no feedback assigned, no box is changed.
        /// </summary>
        public void updateFeedbackDisplayData()
        {
            stopHandleEvents = true;
            if (feedback == null) return;
            // The finally block lowers stopHandleEvents even if reading a mask throws.
            try
            {
                FBCvisual.Checked = (feedback.Capability & (uint)DALI103Feedback.CAPABLE_VISUAL) != 0 ? true : false;
                FBCbrightness.Checked = (feedback.Capability & (uint)DALI103Feedback.CAPABLE_BRIGHTNESS) != 0 ? true : false;
                FBCcolor.Checked = (feedback.Capability & (uint)DALI103Feedback.CAPABLE_COLOR) != 0 ? true : false;
                FBCaudio.Checked = (feedback.Capability & (uint)DALI103Feedback.CAPABLE_AUDIO) != 0 ? true : false;
                FBCvolume.Checked = (feedback.Capability & (uint)DALI103Feedback.CAPABLE_VOLUME) != 0 ? true : false;
                FBCpitch.Checked = (feedback.Capability & (uint)DALI103Feedback.CAPABLE_PITCH) != 0 ? true : false;
                FBCBrnssDvWs.Checked = (feedback.Capability & (uint)DALI103Feedback.CAPABLE_BRIGHTNESS_DEVICEWISED) != 0 ? true : false;
                FBCLCPRed.Checked = (feedback.ColorCapability & (uint)DALI103Feedback.COLOR_CAPABLE_RED_AVAILABLE) != 0 ? true : false;
                FBCLCPGreen.Checked = (feedback.ColorCapability & (uint)DALI103Feedback.COLOR_CAPABLE_GREEN_AVAILABLE) != 0 ? true : false;
                FBCLCPBlue.Checked = (feedback.ColorCapability & (uint)DALI103Feedback.COLOR_CAPABLE_BLUE_AVAILABLE) != 0 ? true : false;
                FBCLCP4Lvs.Checked = (feedback.ColorCapability & (uint)DALI103Feedback.COLOR_CAPABLE_4LEVELS) != 0 ? true : false;
                FBCLCPMxCls.Checked = (feedback.ColorCapability & (uint)DALI103Feedback.COLOR_CAPABLE_MIXABLE) != 0 ? true : false;
                FBCLCPDVWs.Checked = (feedback.ColorCapability & (uint)DALI103Feedback.COLOR_CAPABLE_COLOR_DEVICEWISED) != 0 ? true : false;
            }
            finally
            {
                stopHandleEvents = false;
            }
        }

        public void changeLanguageTextAtPost()
        {
            ToolDisplayLanguage.roundDisplayTextByName(this, "DALI103FEEDBACKS");
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container only when called with disposing true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: every check box is ReadOnly, so the panel only displays flags. noneL1
        /// is a 2-pixel bordered label used as a divider above the two device-wise boxes.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbCAP = new Label();
            this.lbCLAVA = new Label();
            this.FBCLCP4Lvs = new AGCheckBox();
            this.FBCLCPBlue = new AGCheckBox();
            this.FBCLCPMxCls = new AGCheckBox();
            this.FBCLCPGreen = new AGCheckBox();
            this.FBCLCPRed = new AGCheckBox();
            this.FBCaudio = new AGCheckBox();
            this.FBCcolor = new AGCheckBox();
            this.FBCvolume = new AGCheckBox();
            this.FBCbrightness = new AGCheckBox();
            this.FBCpitch = new AGCheckBox();
            this.FBCvisual = new AGCheckBox();
            this.FBCLCPDVWs = new AGCheckBox();
            this.FBCBrnssDvWs = new AGCheckBox();
            this.noneL1 = new Label();
            this.SuspendLayout();
            // 
            // lbCAP
            // 
            this.lbCAP.Location = new Point(6, 5);
            this.lbCAP.Name = "lbCAP";
            this.lbCAP.Size = new Size(205, 16);
            this.lbCAP.TabIndex = 105;
            this.lbCAP.Text = "Capabilities";
            this.lbCAP.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbCLAVA
            // 
            this.lbCLAVA.Location = new Point(6, 83);
            this.lbCLAVA.Name = "lbCLAVA";
            this.lbCLAVA.Size = new Size(205, 16);
            this.lbCLAVA.TabIndex = 171;
            this.lbCLAVA.Text = "Color Availability";
            this.lbCLAVA.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // FBCLCP4Lvs
            // 
            this.FBCLCP4Lvs.EditableColor = SystemColors.Info;
            this.FBCLCP4Lvs.LeftAlight = true;
            this.FBCLCP4Lvs.Location = new Point(25, 134);
            this.FBCLCP4Lvs.Name = "FBCLCP4Lvs";
            this.FBCLCP4Lvs.ReadOnly = true;
            this.FBCLCP4Lvs.Size = new Size(120, 20);
            this.FBCLCP4Lvs.TabIndex = 168;
            this.FBCLCP4Lvs.Text = "4 Levels";
            this.FBCLCP4Lvs.TickColor = SystemColors.ControlText;
            this.FBCLCP4Lvs.UseVisualStyleBackColor = true;
            // 
            // FBCLCPBlue
            // 
            this.FBCLCPBlue.EditableColor = SystemColors.Info;
            this.FBCLCPBlue.LeftAlight = true;
            this.FBCLCPBlue.Location = new Point(330, 106);
            this.FBCLCPBlue.Name = "FBCLCPBlue";
            this.FBCLCPBlue.ReadOnly = true;
            this.FBCLCPBlue.Size = new Size(120, 20);
            this.FBCLCPBlue.TabIndex = 167;
            this.FBCLCPBlue.Text = "Blue";
            this.FBCLCPBlue.TickColor = SystemColors.ControlText;
            this.FBCLCPBlue.UseVisualStyleBackColor = true;
            // 
            // FBCLCPMxCls
            // 
            this.FBCLCPMxCls.EditableColor = SystemColors.Info;
            this.FBCLCPMxCls.LeftAlight = true;
            this.FBCLCPMxCls.Location = new Point(175, 134);
            this.FBCLCPMxCls.Name = "FBCLCPMxCls";
            this.FBCLCPMxCls.ReadOnly = true;
            this.FBCLCPMxCls.Size = new Size(120, 20);
            this.FBCLCPMxCls.TabIndex = 169;
            this.FBCLCPMxCls.Text = "Mix Color";
            this.FBCLCPMxCls.TickColor = SystemColors.ControlText;
            this.FBCLCPMxCls.UseVisualStyleBackColor = true;
            // 
            // FBCLCPGreen
            // 
            this.FBCLCPGreen.EditableColor = SystemColors.Info;
            this.FBCLCPGreen.LeftAlight = true;
            this.FBCLCPGreen.Location = new Point(175, 106);
            this.FBCLCPGreen.Name = "FBCLCPGreen";
            this.FBCLCPGreen.ReadOnly = true;
            this.FBCLCPGreen.Size = new Size(120, 20);
            this.FBCLCPGreen.TabIndex = 166;
            this.FBCLCPGreen.Text = "Green";
            this.FBCLCPGreen.TickColor = SystemColors.ControlText;
            this.FBCLCPGreen.UseVisualStyleBackColor = true;
            // 
            // FBCLCPRed
            // 
            this.FBCLCPRed.EditableColor = SystemColors.Info;
            this.FBCLCPRed.LeftAlight = true;
            this.FBCLCPRed.Location = new Point(25, 106);
            this.FBCLCPRed.Name = "FBCLCPRed";
            this.FBCLCPRed.ReadOnly = true;
            this.FBCLCPRed.Size = new Size(120, 20);
            this.FBCLCPRed.TabIndex = 165;
            this.FBCLCPRed.Text = "Red";
            this.FBCLCPRed.TickColor = SystemColors.ControlText;
            this.FBCLCPRed.UseVisualStyleBackColor = true;
            // 
            // FBCaudio
            // 
            this.FBCaudio.EditableColor = SystemColors.Info;
            this.FBCaudio.LeftAlight = true;
            this.FBCaudio.Location = new Point(25, 56);
            this.FBCaudio.Name = "FBCaudio";
            this.FBCaudio.ReadOnly = true;
            this.FBCaudio.Size = new Size(120, 20);
            this.FBCaudio.TabIndex = 7;
            this.FBCaudio.Text = "Audio";
            this.FBCaudio.TickColor = SystemColors.ControlText;
            this.FBCaudio.UseVisualStyleBackColor = true;
            // 
            // FBCcolor
            // 
            this.FBCcolor.EditableColor = SystemColors.Info;
            this.FBCcolor.LeftAlight = true;
            this.FBCcolor.Location = new Point(330, 28);
            this.FBCcolor.Name = "FBCcolor";
            this.FBCcolor.ReadOnly = true;
            this.FBCcolor.Size = new Size(120, 20);
            this.FBCcolor.TabIndex = 6;
            this.FBCcolor.Text = "Color";
            this.FBCcolor.TickColor = SystemColors.ControlText;
            this.FBCcolor.UseVisualStyleBackColor = true;
            // 
            // FBCvolume
            // 
            this.FBCvolume.EditableColor = SystemColors.Info;
            this.FBCvolume.LeftAlight = true;
            this.FBCvolume.Location = new Point(175, 56);
            this.FBCvolume.Name = "FBCvolume";
            this.FBCvolume.ReadOnly = true;
            this.FBCvolume.Size = new Size(120, 20);
            this.FBCvolume.TabIndex = 9;
            this.FBCvolume.Text = "Volume";
            this.FBCvolume.TickColor = SystemColors.ControlText;
            this.FBCvolume.UseVisualStyleBackColor = true;
            // 
            // FBCbrightness
            // 
            this.FBCbrightness.EditableColor = SystemColors.Info;
            this.FBCbrightness.LeftAlight = true;
            this.FBCbrightness.Location = new Point(175, 28);
            this.FBCbrightness.Name = "FBCbrightness";
            this.FBCbrightness.ReadOnly = true;
            this.FBCbrightness.Size = new Size(120, 20);
            this.FBCbrightness.TabIndex = 5;
            this.FBCbrightness.Text = "Brightness";
            this.FBCbrightness.TickColor = SystemColors.ControlText;
            this.FBCbrightness.UseVisualStyleBackColor = true;
            // 
            // FBCpitch
            // 
            this.FBCpitch.EditableColor = SystemColors.Info;
            this.FBCpitch.LeftAlight = true;
            this.FBCpitch.Location = new Point(330, 56);
            this.FBCpitch.Name = "FBCpitch";
            this.FBCpitch.ReadOnly = true;
            this.FBCpitch.Size = new Size(120, 20);
            this.FBCpitch.TabIndex = 10;
            this.FBCpitch.Text = "Pitch";
            this.FBCpitch.TickColor = SystemColors.ControlText;
            this.FBCpitch.UseVisualStyleBackColor = true;
            // 
            // FBCvisual
            // 
            this.FBCvisual.EditableColor = SystemColors.Info;
            this.FBCvisual.LeftAlight = true;
            this.FBCvisual.Location = new Point(25, 28);
            this.FBCvisual.Name = "FBCvisual";
            this.FBCvisual.ReadOnly = true;
            this.FBCvisual.Size = new Size(120, 20);
            this.FBCvisual.TabIndex = 4;
            this.FBCvisual.Text = "Visual";
            this.FBCvisual.TickColor = SystemColors.ControlText;
            this.FBCvisual.UseVisualStyleBackColor = true;
            // 
            // FBCLCPDVWs
            // 
            this.FBCLCPDVWs.EditableColor = SystemColors.Info;
            this.FBCLCPDVWs.LeftAlight = true;
            this.FBCLCPDVWs.Location = new Point(251, 169);
            this.FBCLCPDVWs.Name = "FBCLCPDVWs";
            this.FBCLCPDVWs.ReadOnly = true;
            this.FBCLCPDVWs.Size = new Size(220, 20);
            this.FBCLCPDVWs.TabIndex = 172;
            this.FBCLCPDVWs.Text = "Common Color Control";
            this.FBCLCPDVWs.TickColor = SystemColors.ControlText;
            this.FBCLCPDVWs.UseVisualStyleBackColor = true;
            // 
            // FBCBrnssDvWs
            // 
            this.FBCBrnssDvWs.EditableColor = SystemColors.Info;
            this.FBCBrnssDvWs.LeftAlight = true;
            this.FBCBrnssDvWs.Location = new Point(25, 169);
            this.FBCBrnssDvWs.Name = "FBCBrnssDvWs";
            this.FBCBrnssDvWs.ReadOnly = true;
            this.FBCBrnssDvWs.Size = new Size(220, 20);
            this.FBCBrnssDvWs.TabIndex = 173;
            this.FBCBrnssDvWs.Text = "Common Brightness Control";
            this.FBCBrnssDvWs.TickColor = SystemColors.ControlText;
            this.FBCBrnssDvWs.UseVisualStyleBackColor = true;
            // 
            // noneL1
            // 
            this.noneL1.BorderStyle = BorderStyle.FixedSingle;
            this.noneL1.Location = new Point(3, 160);
            this.noneL1.Name = "noneL1";
            this.noneL1.Size = new Size(488, 2);
            this.noneL1.TabIndex = 174;
            this.noneL1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // FeedbackCapabilityControls
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.noneL1);
            this.Controls.Add(this.FBCBrnssDvWs);
            this.Controls.Add(this.FBCLCPDVWs);
            this.Controls.Add(this.FBCLCP4Lvs);
            this.Controls.Add(this.FBCLCPBlue);
            this.Controls.Add(this.FBCLCPMxCls);
            this.Controls.Add(this.FBCLCPGreen);
            this.Controls.Add(this.lbCLAVA);
            this.Controls.Add(this.FBCLCPRed);
            this.Controls.Add(this.FBCaudio);
            this.Controls.Add(this.FBCcolor);
            this.Controls.Add(this.FBCvolume);
            this.Controls.Add(this.FBCbrightness);
            this.Controls.Add(this.lbCAP);
            this.Controls.Add(this.FBCpitch);
            this.Controls.Add(this.FBCvisual);
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FeedbackCapabilityControls";
            this.Size = new Size(492, 200);
            this.ResumeLayout(false);
        }
    } // end class
}
