/*
 * Edits the feedback settings of a DALI 103 input device or of one of its instances: activation,
 * timing, active and inactive brightness, audio volume and pitch, and active and inactive colour.
 * One of the setAccessDevice variants must run first, because it binds the gateway, device,
 * optional instance and the shared feedback object that every handler edits.
 * updateFeedbackDisplayData then fills the controls from that object, with stopHandleEvents set so
 * the programmatic changes are not sent back. Each later edit writes the new value into feedback
 * and queues the static BackendUpdateRoutine with a parameter code. That routine reads the value
 * back from the target's own feedback object and writes it through CtrlFeature on the device's
 * channel, or on every channel. The Activate and Deactivate buttons instead run changeFeedbackAct
 * under a wait form.
 */
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.api;
using mivanor.agv4.dali.objs;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace mivanor.agv4.configurator.daliforms.control103.subform
{
    public partial class FeedbackControls : UserControl, LanguagChangable
    {
        public FeedbackControls()
        {
            InitializeComponent();

            changeLanguageText();

            // Builds the strings "0" to "255", so a combo box's SelectedIndex equals the value it
            // shows and handlers can store the index directly.
            String[] fbopts = new String[256];

            for (int i = 0; i < 256; i++)
            {
                fbopts[i] = ""+i;
            }
            FBIAbright.Items.AddRange(fbopts);
            FBACbright.Items.AddRange(fbopts);
            FBACavolume.Items.AddRange(fbopts);
            FBACapitch.Items.AddRange(fbopts);

            // Each array is ordered by level, so index 0 to 3 matches the 2-bit level that
            // setLabelHighLight receives for that colour.
            FBACReds = new Label[] {FBACred0 , FBACred1 , FBACred2 , FBACred3 };
            FBACGreens = new Label[] { FBACgreen0, FBACgreen1, FBACgreen2, FBACgreen3 };
            FBACBlues = new Label[] { FBACblue0, FBACblue1, FBACblue2, FBACblue3 };

            FBIAReds = new Label[] { FBIAred0, FBIAred1, FBIAred2, FBIAred3 };
            FBIAGreens = new Label[] { FBIAgreen0, FBIAgreen1, FBIAgreen2, FBIAgreen3 };
            FBIABlues = new Label[] { FBIAblue0, FBIAblue1, FBIAblue2, FBIAblue3 };
        }

        /// <summary>
        /// Parameter codes that handlers pass to BackendUpdateRoutine as p2 to choose which
        /// feedback field to write; they only have to differ from one another.
        /// </summary>
        private const int FEEDBACK_TIMING = 70001;
        private const int FEEDBACK_ACTIVE_BRIGHTNESS = 70002;
        private const int FEEDBACK_ACTIVE_VOLUME = 70003;
        private const int FEEDBACK_ACTIVE_PITCH = 70004;
        private const int FEEDBACK_ACTIVE_COLOR = 70005;
        private const int FEEDBACK_INACTIVE_BRIGHTNESS = 70006;
        private const int FEEDBACK_INACTIVE_COLOR = 70007;
        private const int FEEDBACK_ACTIVATED = 70008;

        MivanorGateway gateway;
        DALIChannelControl tpChnl;
        Label[] FBACReds;
        Label[] FBACGreens;
        Label[] FBACBlues;
        Label[] FBIAReds;
        Label[] FBIAGreens;
        Label[] FBIABlues;

        /// <summary>
        /// Set by updateFeedbackDisplayData while it assigns control values, so the change handlers
        /// return early instead of queueing device writes.
        /// </summary>
        bool stopHandleEvents = false;

        /// <summary>
        /// Instance binding: feedback comes from the instance and actInstance stays non-null, so
        /// handlers queue the instance and BackendUpdateRoutine addresses it by its
        /// InstanceSequence. The device is taken from the instance's OwnerDevice.
        /// </summary>
        public void setAccessDevice(MivanorGateway daligateway, DALI103InputInstance acIns)
        {
            this.gateway = daligateway;
            this.actInstance = acIns;
            this.actDevice = actInstance.OwnerDevice;
            tpChnl = daligateway.Channels[actDevice.ChannelID];
            feedback = actInstance.Feedback;
            doAllChnls = false;
        }

        /// <summary>
        /// Device binding: actInstance is cleared, so handlers queue the device itself and the
        /// writes use DALIINST_FEATURE_TODEVICE.
        /// </summary>
        public void setAccessDevice(MivanorGateway daligateway, DALI103Inputs acdev)
        {
            this.gateway = daligateway;
            this.actDevice = acdev;
            this.actInstance = null;
            tpChnl = daligateway.Channels[actDevice.ChannelID];
            feedback = actDevice.Feedback;
            doAllChnls = false;
        }
        /// <summary>
        /// When true, every change is applied on all gateway channels rather than only the device's
        /// own; handlers pass it on as 1 or 0.
        /// </summary>
        bool doAllChnls = false;
        /// <summary>
        /// Same as the device binding, but later changes are sent to every channel.
        /// </summary>
        public void setAccessDeviceAtAllChannels(MivanorGateway daligateway, DALI103Inputs acdev)
        {
            this.gateway = daligateway;
            this.actDevice = acdev;
            this.actInstance = null;
            tpChnl = daligateway.Channels[actDevice.ChannelID];
            feedback = actDevice.Feedback;
            doAllChnls = true;
        }

        /// <summary>
        /// Same as the instance binding, but later changes are sent to every channel.
        /// </summary>
        public void setAccessDeviceAtAllChannels(MivanorGateway daligateway, DALI103InputInstance acIns)
        {
            this.gateway = daligateway;
            this.actInstance = acIns;
            this.actDevice = actInstance.OwnerDevice;
            tpChnl = daligateway.Channels[actDevice.ChannelID];
            feedback = actInstance.Feedback;
            doAllChnls = true;
        }
        DALI103Inputs actDevice = null;
        DALI103InputInstance actInstance = null;
        DALI103Feedback feedback = null;

        /// <summary>
        /// Activate button: the flag is set on the shared feedback object and mirrored on the
        /// checkbox before changeFeedbackAct sends it under the wait form.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            feedback.Activated = true;
            FBact.Checked = feedback.Activated;
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(changeFeedbackAct),null,actInstance, null, null);
        }

        /// <summary>
        /// Deactivate button: mirror of the Activate handler with the flag cleared.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            feedback.Activated = false;
            FBact.Checked = feedback.Activated;
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(changeFeedbackAct), null, actInstance, null, null);
        }


        /// <summary>
        /// Sends the current Activated flag using feedback.TargetAddress as the instance target. It
        /// returns quietly if no gateway has been bound yet.
        /// </summary>
        public void changeFeedbackAct(ProcessingMessage pm)
        {
            if (gateway == null) return;

            int fbTargAddr = feedback.TargetAddress;
            for (int chnl = 0; chnl < gateway.Channels.Length; chnl++)
            {
                // Unless doAllChnls is set, only the device's own channel is written.
                if ((!doAllChnls) && (chnl != actDevice.ChannelID)) continue;

                // For a device-level target, the cached input at the same short address on that
                // channel is also updated, so the channel cache agrees with what was sent.
                if (fbTargAddr == DALI103Features.DALIINST_FEATURE_TODEVICE)
                {
                    DALI103Inputs d = ((APIDALIChannelControl)gateway.Channels[chnl]).Cache.getInputAtSameAddresss(actDevice.ShortAddress);
                    d.Feedback.Activated = feedback.Activated;
                }

                gateway.Channels[chnl].CtrlFeature.setFeabackActivateness(actDevice.ShortAddress, fbTargAddr, feedback.Activated);
            }

            if (pm.Cancel.Value)
            {

            }
        }
        private void FBTduty_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (feedback == null) return;
            if (sender == null) return;
            int index = ((ComboBox)sender).SelectedIndex;
            // Timing packs duty in bits 0-2, period in bits 3-5 and cycle in bits 6-7. Mask 0xf8
            // keeps period and cycle. Example: Timing 0x5A with duty index 3 gives 0x58 | 3 =
            // 0x5B.
            feedback.Timing = (ushort)((feedback.Timing & 0xf8) | (index & 0x7));


            DaemonBackAccessManager.SimpleParameterHandler sph = BackendUpdateRoutine;
            // Queues the instance when one is bound, otherwise the device. The code and the 1/0
            // all-channels flag are what BackendUpdateRoutine reads as p2 and p3.
            DaemonBackAccessManager.addQueueControlNoRepeat(sph, 0, actInstance==null? (object)actDevice: (object)actInstance, FEEDBACK_TIMING, doAllChnls?1:0,0);

        }
        private void FBTperiod_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (feedback == null) return;
            if (sender == null) return;
            int index = ((ComboBox)sender).SelectedIndex;
            // Mask 0xc7 keeps duty and cycle; the index is shifted into bits 3-5, so index 2 ("1.5
            // S") contributes 0x10.
            feedback.Timing = (ushort)((feedback.Timing & 0xc7) | ((index & 0x7)<<3) );

            DaemonBackAccessManager.SimpleParameterHandler sph = BackendUpdateRoutine;
            DaemonBackAccessManager.addQueueControlNoRepeat(sph, 0, actInstance == null ? (object)actDevice : (object)actInstance, FEEDBACK_TIMING, doAllChnls ? 1 : 0, 0);

        }
        private void FBTcycle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (feedback == null) return;
            if (sender == null) return;
            int index = ((ComboBox)sender).SelectedIndex;
            // Mask 0x3f keeps duty and period; index 3 ("Endless") becomes 0xC0 in bits 6-7.
            feedback.Timing = (ushort)((feedback.Timing & 0x3f) | ((index & 0x3) << 6));
            DaemonBackAccessManager.SimpleParameterHandler sph = BackendUpdateRoutine;
            DaemonBackAccessManager.addQueueControlNoRepeat(sph, 0, actInstance == null ? (object)actDevice : (object)actInstance, FEEDBACK_TIMING, doAllChnls ? 1 : 0, 0);
        }
        private void FBACbright_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (feedback == null) return;
            if (sender == null) return;
            int index = ((ComboBox)sender).SelectedIndex;
            // The index is the brightness value itself, because the items run from "0" to "255" in
            // order.
            feedback.ActiveBrightness = (ushort)index;
            DaemonBackAccessManager.SimpleParameterHandler sph = BackendUpdateRoutine;
            DaemonBackAccessManager.addQueueControlNoRepeat(sph, 0, actInstance == null ? (object)actDevice : (object)actInstance, FEEDBACK_ACTIVE_BRIGHTNESS, doAllChnls ? 1 : 0, 0);
        }
        private void FBACavolume_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (feedback == null) return;
            if (sender == null) return;
            int index = ((ComboBox)sender).SelectedIndex;
            feedback.ActiveVolume = (ushort)index;

            DaemonBackAccessManager.SimpleParameterHandler sph = BackendUpdateRoutine;
            DaemonBackAccessManager.addQueueControlNoRepeat(sph, 0, actInstance == null ? (object)actDevice : (object)actInstance, FEEDBACK_ACTIVE_VOLUME, doAllChnls ? 1 : 0, 0);
        }
        private void FBACapitch_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (feedback == null) return;
            if (sender == null) return;
            int index = ((ComboBox)sender).SelectedIndex;
            feedback.ActivePitch = (ushort)index;

            DaemonBackAccessManager.SimpleParameterHandler sph = BackendUpdateRoutine;
            DaemonBackAccessManager.addQueueControlNoRepeat(sph, 0, actInstance == null ? (object)actDevice : (object)actInstance, FEEDBACK_ACTIVE_PITCH, doAllChnls ? 1 : 0, 0);

        }
        private void FBIAbright_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (feedback == null) return;
            if (sender == null) return;
            int index = ((ComboBox)sender).SelectedIndex;
            feedback.InactiveBrightness = (ushort)index;

            DaemonBackAccessManager.SimpleParameterHandler sph = BackendUpdateRoutine;
            DaemonBackAccessManager.addQueueControlNoRepeat(sph, 0, actInstance == null ? (object)actDevice : (object)actInstance, FEEDBACK_INACTIVE_BRIGHTNESS, doAllChnls ? 1 : 0, 0);
        }

        /// <summary>
        /// Scales the three levels so the largest becomes 255, for the preview swatch. Example:
        /// (2,1,1) gives max 2 and (255,127,127). Negative inputs are clamped to 0. All zeros set r
        /// to 1 and max to 1, so the swatch shows pure red.
        /// </summary>
        private Color createColor(int r, int g, int b)
        {
            if (r < 0) r = 0;
            if (g < 0) g = 0;
            if (b < 0) b = 0;

            int max = r > g ? r : g;
            max = max > b ? max : b;
            if (max == 0)
            {
                max = 1;
                r = 1;
            }

            return Color.FromArgb(r * 255 / max, g * 255 / max, b * 255 / max);
        }

        /// <summary>
        /// Shared click handler for all 24 colour level labels. The Tag holds three digits:
        /// hundreds for active (1) or inactive (2), tens for red (1), green (2) or blue (3), and
        /// units for the level 0 to 3. Example: tag "223" means inactive, green, level 3.
        /// </summary>
        private void FBACred0_Click(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (feedback == null) return;
            if (sender == null) return;

            string  tag = ((Control)sender).Tag.ToString();
            int  t = 0;
            // A Tag that is not an integer makes the click do nothing.
            if (!int.TryParse(tag, out t)) return;

            int levle = t % 10;
            int color = t / 10 % 10;
            int onOff = t / 100;

            if (onOff == 1)
            {
                // The colour word packs red in bits 0-1, green in bits 2-3 and blue in bits 4-5.
                // Each mask keeps the other two fields. Example: ActiveColor 0x06 with tag 131
                // gives (0x06 & 0x0f) | 0x10 = 0x16.
                if (color == 1) feedback.ActiveColor = (ushort)(feedback.ActiveColor & 0x3c | (levle & 0x3));
                if (color == 2) feedback.ActiveColor = (ushort)(feedback.ActiveColor & 0x33 | ((levle & 0x3)<<2));
                if (color == 3) feedback.ActiveColor = (ushort)(feedback.ActiveColor & 0x0f | ((levle & 0x3) << 4));

                // Re-highlights all three rows from the stored word rather than from the clicked
                // label, so the display reflects exactly what will be sent.
                setLabelHighLight(FBACReds, feedback.ActiveColor & 3, 0);
                setLabelHighLight(FBACGreens, (feedback.ActiveColor >> 2) & 3, 1);
                setLabelHighLight(FBACBlues, (feedback.ActiveColor >> 4) & 3, 2);

                Color rgb = createColor(feedback.ActiveColor & 3, (feedback.ActiveColor >> 2) & 3, (feedback.ActiveColor >> 4) & 3);
                label43.BackColor = rgb;

                DaemonBackAccessManager.SimpleParameterHandler sph = BackendUpdateRoutine;
                DaemonBackAccessManager.addQueueControlNoRepeat(sph, 0, actInstance == null ? (object)actDevice : (object)actInstance, FEEDBACK_ACTIVE_COLOR, doAllChnls ? 1 : 0, 0);
            }
            // Inactive path: same bit layout, written to InactiveColor, previewed in label44 and
            // queued as FEEDBACK_INACTIVE_COLOR.
            if (onOff == 2)
            {
                if (color == 1) feedback.InactiveColor = (ushort)(feedback.InactiveColor & 0x3c | (levle & 0x3));
                if (color == 2) feedback.InactiveColor = (ushort)(feedback.InactiveColor & 0x33 | ((levle & 0x3) << 2));
                if (color == 3) feedback.InactiveColor = (ushort)(feedback.InactiveColor & 0x0f | ((levle & 0x3) << 4));

                setLabelHighLight(FBIAReds, feedback.InactiveColor & 3, 0);
                setLabelHighLight(FBIAGreens, (feedback.InactiveColor >> 2) & 3, 1);
                setLabelHighLight(FBIABlues, (feedback.InactiveColor >> 4) & 3, 2);

                Color rgb = createColor(feedback.InactiveColor & 3, (feedback.InactiveColor >> 2) & 3, (feedback.InactiveColor >> 4) & 3);
                label44.BackColor = rgb;

                DaemonBackAccessManager.SimpleParameterHandler sph = BackendUpdateRoutine;
                DaemonBackAccessManager.addQueueControlNoRepeat(sph, 0, actInstance == null ? (object)actDevice : (object)actInstance, FEEDBACK_INACTIVE_COLOR, doAllChnls ? 1 : 0, 0);
            }
        }
        /// <summary>
        /// Selects val when it lies in -1 to Count-1, where -1 clears the selection. An
        /// out-of-range value falls back to index 0, or to -1 if the list is empty. Example: 300 on
        /// a 256-item list selects "0".
        /// </summary>
        private void setCombobox(ComboBox cb, int val)
        {
            if (val >=-1 && val < cb.Items.Count)
                cb.SelectedIndex = val;
            else if (cb.Items.Count > 0)
                cb.SelectedIndex = 0;
            else
                cb.SelectedIndex = -1;
        }

        /// <summary>
        /// Fills the label at selinx with the channel colour chosen by type (0 red, 1 green, 2
        /// blue) and white text. The other labels take the control's own colours, so a selinx
        /// outside 0 to 3 leaves all of them plain.
        /// </summary>
        private void setLabelHighLight(Label[] opts, int selinx , int type)
        {
            Color  fgc = Color.Red;
            Color  bgc = Color.Black;
            if (type == 0) fgc = Color.Red;
            if (type == 1) fgc = Color.Green;
            if (type == 2) fgc = Color.Blue;
            for (int i = 0; i < opts.Length; i++)
            {
                if (i == selinx)
                {
                    opts[i].BackColor = fgc;
                    opts[i].ForeColor = Color.White;
                }
                else
                {
                    opts[i].BackColor = this.BackColor;
                    opts[i].ForeColor = this.ForeColor;
                }
            }
        }

        /// <summary>
        /// Loads every control from feedback, which must already be bound because it is
        /// dereferenced without a check. The try/finally makes sure stopHandleEvents is cleared
        /// even if a step throws, so later user edits are still handled.
        /// </summary>
        public void updateFeedbackDisplayData() 
        {
            stopHandleEvents = true;
            try
            {
                FBact.Checked = feedback.Activated;

                // Capability bits only drive the read-only checkboxes; nothing here stops editing
                // a setting the device reports it lacks.
                FBCvisual.Checked = ((feedback.Capability & DALI103Feedback.CAPABLE_VISUAL) != 0x00);
                FBCbrightness.Checked = ((feedback.Capability & DALI103Feedback.CAPABLE_BRIGHTNESS) != 0x00);
                FBCcolor.Checked = ((feedback.Capability & DALI103Feedback.CAPABLE_COLOR) != 0x00);
                FBCaudio.Checked = ((feedback.Capability & DALI103Feedback.CAPABLE_AUDIO) != 0x00);
                FBCvolume.Checked = ((feedback.Capability & DALI103Feedback.CAPABLE_VOLUME) != 0x00);
                FBCpitch.Checked = ((feedback.Capability & DALI103Feedback.CAPABLE_PITCH) != 0x00);

                // Decodes the same Timing fields that the duty, period and cycle handlers encode.
                setCombobox(FBTduty, feedback.Timing & 0x07);
                setCombobox(FBTperiod, (feedback.Timing >> 3) & 0x07);
                setCombobox(FBTcycle, (feedback.Timing >> 6) & 0x03);

                setCombobox(FBACbright, feedback.ActiveBrightness);
                setCombobox(FBACavolume, feedback.ActiveVolume);
                setCombobox(FBACapitch, feedback.ActivePitch);

                setCombobox(FBIAbright, feedback.InactiveBrightness);

                setLabelHighLight(FBACReds, feedback.ActiveColor & 3, 0);
                setLabelHighLight(FBACGreens, (feedback.ActiveColor >> 2) & 3, 1);
                setLabelHighLight(FBACBlues, (feedback.ActiveColor >> 4) & 3, 2);

                setLabelHighLight(FBIAReds, feedback.InactiveColor & 3, 0);
                setLabelHighLight(FBIAGreens, (feedback.InactiveColor >> 2) & 3, 1);
                setLabelHighLight(FBIABlues, (feedback.InactiveColor >> 4) & 3, 2);

                Color rgb = createColor(feedback.ActiveColor & 3, (feedback.ActiveColor >> 2) & 3, (feedback.ActiveColor >> 4) & 3 );
                label43.BackColor = rgb;
                rgb = createColor(feedback.InactiveColor & 3, (feedback.InactiveColor >> 2) & 3, (feedback.InactiveColor >> 4) & 3);
                label44.BackColor = rgb;

            }
            finally
            {
                stopHandleEvents = false;
            }
        }


        /// <summary>
        /// User toggling of the Activated box; it is queued like the other settings instead of
        /// going through the wait form.
        /// </summary>
        private void FBact_CheckedChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (feedback == null) return;
            if (sender == null) return;
            feedback.Activated = ((CheckBox)sender).Checked;
            DaemonBackAccessManager.SimpleParameterHandler sph = BackendUpdateRoutine;
            DaemonBackAccessManager.addQueueControlNoRepeat(sph, 0, actInstance == null ? (object)actDevice : (object)actInstance, FEEDBACK_ACTIVATED, doAllChnls?1:0, 0);

        }
        /// <summary>
        /// Static so the queue can run it from p1 alone. p1 is an instance or a device, p2 is one
        /// of the FEEDBACK_ codes, and p3 greater than 0 means all channels. The value sent is
        /// re-read from the target's own Feedback, not from the control.
        /// </summary>
        public static void BackendUpdateRoutine(object p1, int p2 = 0, int p3 = 0, int p4 = 0)
        {
            if (p1 == null) return;
            DALI103InputInstance actInstance;
            DALI103Inputs actDevice = null;
            DALI103Feedback feedback = null;
            // Stays at the device-level id unless p1 is an instance, in which case the instance's
            // InstanceSequence is used.
            int instanceId = DALI103Features.DALIINST_FEATURE_TODEVICE;
            if (p1 is DALI103InputInstance)
            {
                actInstance = (DALI103InputInstance)p1;
                actDevice = actInstance.OwnerDevice;
                if (actDevice == null) return;
                feedback = actInstance.Feedback;
                instanceId = actInstance.InstanceSequence;
            }else
            if (p1 is DALI103Inputs)
            {
                actInstance = null;
                actDevice = (DALI103Inputs)p1;
                feedback = actDevice.Feedback;
            }
            // Covers a p1 of any other type, as well as an instance whose owner device is missing.
            if (actDevice == null) return;
            if (feedback == null) return;

            // The gateway is reached through the device's owner channel, so this routine needs no
            // control state.
            DALIChannelControl ctl = actDevice.OwnerChannel;
            if (ctl == null) return;
            MivanorGateway gateway = ctl.OwnerGateway;
            if (gateway == null) return;
            DALIAddress sa = actDevice.ShortAddress;
            uint channelId = actDevice.ChannelID;
            bool doAllControl = p3 > 0;
            for (int chnl = 0; chnl < gateway.Channels.Length; chnl++)
            {
                // Without the all-channels flag, only the channel matching the device's ChannelID
                // is written.
                if ((!doAllControl) && (chnl != channelId)) continue;
                DALIChannelControl tpChnl = gateway.Channels[chnl];
                // Each branch has the same shape: for a device-level target it first copies the
                // field into the cached input at the same short address on that channel, then
                // sends it through CtrlFeature. A p2 that matches no code writes nothing.
                if (p2 == FEEDBACK_TIMING)
                {
                    if (instanceId == DALI103Features.DALIINST_FEATURE_TODEVICE)
                    {
                        DALI103Inputs d = ((APIDALIChannelControl)tpChnl).Cache.getInputAtSameAddresss(sa);
                        d.Feedback.Timing = feedback.Timing;
                    }

                    tpChnl.CtrlFeature.setFeedbackTiming(sa, instanceId, feedback.Timing);

                }else
                if (p2 == FEEDBACK_ACTIVE_BRIGHTNESS)
                {
                    if (instanceId == DALI103Features.DALIINST_FEATURE_TODEVICE)
                    {
                        DALI103Inputs d = ((APIDALIChannelControl)tpChnl).Cache.getInputAtSameAddresss(sa);
                        d.Feedback.ActiveBrightness = feedback.ActiveBrightness;
                    }

                    tpChnl.CtrlFeature.setFeedbackActiveBrightness(sa, instanceId, feedback.ActiveBrightness);

                }else
                 if (p2 == FEEDBACK_ACTIVE_VOLUME)
                {
                    if (instanceId == DALI103Features.DALIINST_FEATURE_TODEVICE)
                    {
                        DALI103Inputs d = ((APIDALIChannelControl)tpChnl).Cache.getInputAtSameAddresss(sa);
                        d.Feedback.ActiveVolume = feedback.ActiveVolume;
                    }

                    tpChnl.CtrlFeature.setFeedbackSoundVolume(sa, instanceId, feedback.ActiveVolume);

                }else
                if (p2 == FEEDBACK_ACTIVE_PITCH)
                {
                    if (instanceId == DALI103Features.DALIINST_FEATURE_TODEVICE)
                    {
                        DALI103Inputs d = ((APIDALIChannelControl)tpChnl).Cache.getInputAtSameAddresss(sa);
                        d.Feedback.ActivePitch = feedback.ActivePitch;
                    }

                    tpChnl.CtrlFeature.setFeedbackSoundPitch(sa, instanceId, feedback.ActivePitch);

                }else
                if (p2 == FEEDBACK_ACTIVE_COLOR)
                {
                    if (instanceId == DALI103Features.DALIINST_FEATURE_TODEVICE)
                    {
                        DALI103Inputs d = ((APIDALIChannelControl)tpChnl).Cache.getInputAtSameAddresss(sa);
                        d.Feedback.ActiveColor = feedback.ActiveColor;
                    }

                    tpChnl.CtrlFeature.setFeedbackActiveColor(sa, instanceId, feedback.ActiveColor);

                }else
                if (p2 == FEEDBACK_INACTIVE_BRIGHTNESS)
                {
                    if (instanceId == DALI103Features.DALIINST_FEATURE_TODEVICE)
                    {
                        DALI103Inputs d = ((APIDALIChannelControl)tpChnl).Cache.getInputAtSameAddresss(sa);
                        d.Feedback.InactiveBrightness = feedback.InactiveBrightness;
                    }

                    tpChnl.CtrlFeature.setFeedbackInactiveBrightness(sa, instanceId, feedback.InactiveBrightness);

                }else
                if (p2 == FEEDBACK_INACTIVE_COLOR)
                {
                    if (instanceId == DALI103Features.DALIINST_FEATURE_TODEVICE)
                    {
                        DALI103Inputs d = ((APIDALIChannelControl)tpChnl).Cache.getInputAtSameAddresss(sa);
                        d.Feedback.InactiveColor = feedback.InactiveColor;
                    }

                    tpChnl.CtrlFeature.setFeedbackInactiveColor(sa, instanceId, feedback.InactiveColor);

                }else
                if (p2 == FEEDBACK_ACTIVATED)
                {
                    if (instanceId == DALI103Features.DALIINST_FEATURE_TODEVICE)
                    {
                        DALI103Inputs d = ((APIDALIChannelControl)tpChnl).Cache.getInputAtSameAddresss(sa);
                        d.Feedback.Activated = feedback.Activated;
                    }

                    tpChnl.CtrlFeature.setFeabackActivateness(sa, instanceId, feedback.Activated);

                }
            }
        }

        /// <summary>
        /// Replaces control texts by name from the language table under the "DALI103FEEDBACKS" key.
        /// The constructor calls it once, before filling the combo boxes.
        /// </summary>
        public void changeLanguageText()
        {
            ToolDisplayLanguage.roundDisplayTextByName(this, "DALI103FEEDBACKS");
        }
    }
}
