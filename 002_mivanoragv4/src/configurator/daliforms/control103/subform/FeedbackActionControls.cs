/*
 * Edits the feedback settings of a DALI103 input device or of one of its instances, and pushes
 * each change to the gateway's channels. The settings are activation, blink timing, brightness,
 * colour, audio volume and pitch. A setAccessDevice or setAccessDeviceAtAllChannels overload binds
 * the control to a gateway and to a device or instance, picks the DALI103Feedback object the UI
 * edits, and decides whether writes go to one channel or to all of them. Control events update
 * that feedback object first, then queue the static BackendUpdateRoutine with a numeric code for
 * the changed field; that routine updates each channel's cache for device-level writes and calls
 * the matching CtrlFeature setter. updateFeedbackDisplayData works the other way, drawing the
 * feedback object into the controls while stopHandleEvents keeps those changes from being sent
 * back.
 */
using mivanor.agv4.dali;
using mivanor.agv4.dali.api;
using mivanor.agv4.dali.objs;
using mivanor.agv4.configurator.util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace mivanor.agv4.configurator.daliforms.control103.subform
{
    /// <summary>
    /// Call order: construct, call one binding overload, then updateFeedbackDisplayData. Until a
    /// binding overload runs, feedback and gateway are null, and every handler that checks them
    /// returns early without writing anything.
    /// </summary>
    public class FeedbackActionControls : UserControl, LanguagChangable
    {
        /// <summary>
        /// Colour level labels for the active (FBAC) and inactive (FBIA) states, one array per
        /// component. The array index equals the level the label selects, so setLabelHighLight can
        /// highlight a stored level directly by index.
        /// </summary>
        private Label[] FBACReds;
        private Label[] FBACGreens;
        private Label[] FBACBlues;
        private Label[] FBIAReds;
        private Label[] FBIAGreens;
        private Label[] FBIABlues;
        /// <summary>
        /// Groups of labels and combo boxes that updateFeedbackDisplayData enables or disables
        /// together, each group from one capability bit.
        /// </summary>
        private Control[] FBBrightCtrls;
        private Control[] FBColorCtrls;
        private Control[] FBPitchCtrls;
        private Control[] FBVolumeCtrls;
        private Control[] FBTimerCtrls;
        /// <summary>
        /// Null when the whole device is bound. When set, feedback comes from this instance and
        /// actDevice is its OwnerDevice.
        /// </summary>
        private DALI103InputInstance actInstance;
        /// <summary>
        /// Channel of actDevice, taken from gateway.Channels by ChannelID. Download and upload
        /// address only this channel.
        /// </summary>
        private DALIChannelControl tpChnl;
        private DALI103Inputs actDevice;
        /// <summary>
        /// The object every handler edits before queuing a write. It comes from the instance when
        /// one is bound, otherwise from the device.
        /// </summary>
        private DALI103Feedback feedback;
        private MivanorGateway gateway;
        /// <summary>
        /// Raised while the code itself changes control values, so the SelectedIndexChanged,
        /// CheckedChanged and colour click handlers return without queuing writes.
        /// </summary>
        private bool stopHandleEvents;
        /// <summary>
        /// True after a setAccessDeviceAtAllChannels overload: writes then repeat on every gateway
        /// channel at the same short address. Otherwise they go only to the channel whose index
        /// equals actDevice.ChannelID.
        /// </summary>
        private bool doAllChnls;
        private IContainer components;
        /// <summary>
        /// Swatch painted with the inactive colour; label43 below shows the active colour.
        /// </summary>
        private Label label44;
        private Label label43;
        private Label FBIAblue3;
        private Label FBIAblue2;
        private Label FBIAblue1;
        private Label FBIAblue0;
        private Label lbBLE2;
        private Label FBIAgreen3;
        private Label FBIAgreen2;
        private Label FBIAgreen1;
        private Label FBIAgreen0;
        private Label lbGRN2;
        private Label FBIAred3;
        private Label FBIAred2;
        private Label FBIAred1;
        private Label FBIAred0;
        private Label lbRED2;
        private ComboBox FBIAbright;
        private Label lbBRT2;
        private Label lbFDOINA;
        private ComboBox FBACapitch;
        private ComboBox FBACavolume;
        private Label FBACblue3;
        private Label FBACblue2;
        private Label FBACblue1;
        private Label FBACblue0;
        private Label lbBLE;
        private Label FBACgreen3;
        private Label FBACgreen2;
        private Label FBACgreen1;
        private Label FBACgreen0;
        private Label lbGRN;
        private Label FBACred3;
        private Label FBACred2;
        private Label FBACred1;
        private Label FBACred0;
        private Label lbRED;
        private ComboBox FBACbright;
        private Label lbBRT1;
        private Label lbFDOACT;
        private Label lbPRD;
        private Label lbCYC;
        private Label lbDTY;
        private ComboBox FBTcycle;
        private Label lbTMC;
        private ComboBox FBTperiod;
        private ComboBox FBTduty;
        private Button btnINAC;
        private Button btnACT;
        private AGCheckBox FBact;
        private Label lbADV;
        private Label lbADP;
        /// <summary>
        /// Hidden buttons that call selectFTGP with group 0 and group 31.
        /// </summary>
        private Button button1;
        private Button button2;
        /// <summary>
        /// Image labels: label19 uploads every feedback setting, and label22 downloads features and
        /// then refreshes the display.
        /// </summary>
        private Label label19;
        private Label label22;

        public FeedbackActionControls()
        {
            // InitializeComponent must run first, because the arrays built below hold the controls
            // it creates.
            InitializeComponent();
            this.changeLanguageTextAtPost();
            // Item texts "0" to "255" sit at indexes 0 to 255, so each combo's SelectedIndex
            // equals the value written to the feedback object. The same array fills all four 8-bit
            // combos.
            string[] values = new string[256];
            int i = 0;
            while (i < 256)
            {
                values[i] = i.ToString();
                checked { ++i; }
            }
            FBIAbright.Items.AddRange((object[]) values);
            FBACbright.Items.AddRange((object[]) values);
            FBACavolume.Items.AddRange((object[]) values);
            FBACapitch.Items.AddRange((object[]) values);
            // Order matters: index n holds the label for level n, which matches the units digit of
            // that label's Tag.
            this.FBACReds = new Label[4]
            {
                FBACred0,
                FBACred1,
                FBACred2,
                FBACred3
            };
            this.FBACGreens = new Label[4]
            {
                FBACgreen0,
                FBACgreen1,
                FBACgreen2,
                FBACgreen3
            };
            this.FBACBlues = new Label[4]
            {
                FBACblue0,
                FBACblue1,
                FBACblue2,
                FBACblue3
            };
            this.FBIAReds = new Label[4]
            {
                FBIAred0,
                FBIAred1,
                FBIAred2,
                FBIAred3
            };
            this.FBIAGreens = new Label[4]
            {
                FBIAgreen0,
                FBIAgreen1,
                FBIAgreen2,
                FBIAgreen3
            };
            this.FBIABlues = new Label[4]
            {
                FBIAblue0,
                FBIAblue1,
                FBIAblue2,
                FBIAblue3
            };
            // The timing row is gated by the visual capability, the brightness row by the
            // brightness bit, and so on. Each label shares an array with its combo, so both are
            // enabled or greyed out together.
            this.FBTimerCtrls = new Control[6]
            {
                (Control) lbDTY,
                (Control) lbPRD,
                (Control) lbCYC,
                (Control) FBTduty,
                (Control) FBTperiod,
                (Control) FBTcycle
            };
            this.FBBrightCtrls = new Control[4]
            {
                (Control) lbBRT1,
                (Control) lbBRT2,
                (Control) FBACbright,
                (Control) FBIAbright
            };
            this.FBColorCtrls = new Control[6]
            {
                (Control) lbRED,
                (Control) lbGRN,
                (Control) lbBLE,
                (Control) lbRED2,
                (Control) lbGRN2,
                (Control) lbBLE2
            };
            this.FBPitchCtrls = new Control[2]
            {
                (Control) lbADP,
                (Control) FBACapitch
            };
            this.FBVolumeCtrls = new Control[2]
            {
                (Control) lbADV,
                (Control) FBACavolume
            };
        }

        /// <summary>
        /// Binds to one instance: feedback comes from the instance, and writes go to that device's
        /// channel only. acIns must have a non-null OwnerDevice, and its ChannelID must be a valid
        /// index into daligateway.Channels, or this call throws.
        /// </summary>
        public void setAccessDevice(MivanorGateway daligateway, DALI103InputInstance acIns)
        {
            this.gateway = daligateway;
            this.actInstance = acIns;
            this.actDevice = this.actInstance.OwnerDevice;
            this.tpChnl = daligateway.Channels[(int) this.actDevice.ChannelID];
            this.feedback = this.actInstance.Feedback;
            this.doAllChnls = false;
        }

        /// <summary>
        /// Binds to the device as a whole. Clearing actInstance makes later writes, downloads and
        /// uploads use device-level addressing.
        /// </summary>
        public void setAccessDevice(MivanorGateway daligateway, DALI103Inputs acdev)
        {
            this.gateway = daligateway;
            this.actDevice = acdev;
            this.actInstance = null;
            this.tpChnl = daligateway.Channels[(int) this.actDevice.ChannelID];
            this.feedback = this.actDevice.Feedback;
            this.doAllChnls = false;
        }

        /// <summary>
        /// Same as the device overload, but sets doAllChnls, so every later write repeats on every
        /// gateway channel.
        /// </summary>
        public void setAccessDeviceAtAllChannels(MivanorGateway daligateway, DALI103Inputs acdev)
        {
            this.gateway = daligateway;
            this.actDevice = acdev;
            this.actInstance = null;
            this.tpChnl = daligateway.Channels[(int) this.actDevice.ChannelID];
            this.feedback = this.actDevice.Feedback;
            this.doAllChnls = true;
        }

        /// <summary>
        /// Instance counterpart of the all-channels binding.
        /// </summary>
        public void setAccessDeviceAtAllChannels(MivanorGateway daligateway, DALI103InputInstance acIns)
        {
            this.gateway = daligateway;
            this.actInstance = acIns;
            this.actDevice = this.actInstance.OwnerDevice;
            this.tpChnl = daligateway.Channels[(int) this.actDevice.ChannelID];
            this.feedback = this.actInstance.Feedback;
            this.doAllChnls = true;
        }

        /// <summary>
        /// Activate button: sets the flag, shows it in the checkbox, then hands changeFeedbackAct
        /// to startProcessWaitForm. stopHandleEvents is false here, so a change to Checked also
        /// fires FBact_CheckedChanged, which queues its own activation write.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            if (this.feedback == null)
                return;
            this.feedback.Activated = true;
            this.FBact.Checked = this.feedback.Activated;
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(this.changeFeedbackAct), (DaemonBackAccessManager.SimpleHandler) null, (object) this.actInstance, (object) null, (object) null);
        }

        /// <summary>
        /// Deactivate button. It matches button7_Click except that Activated is set to false.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            if (this.feedback == null)
                return;
            this.feedback.Activated = false;
            this.FBact.Checked = this.feedback.Activated;
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(this.changeFeedbackAct), (DaemonBackAccessManager.SimpleHandler) null, (object) this.actInstance, (object) null, (object) null);
        }

        /// <summary>
        /// Sends the Activated flag to each selected channel. The ProcessingMessage is not read;
        /// the device, address and channel choice come from the fields set by the binding overload.
        /// </summary>
        public void changeFeedbackAct(ProcessingMessage pm)
        {
            if (this.feedback == null || this.gateway == null)
                return;
            // When TargetAddress equals DALIINST_FEATURE_TODEVICE, the device-level cache entry on
            // each channel is updated as well, so that cache holds the value that was sent.
            int targetAddress = this.feedback.TargetAddress;
            int index = 0;
            while (index < this.gateway.Channels.Length)
            {
                // ChannelID is unsigned, so both sides are widened to long for the comparison.
                if (this.doAllChnls || (long) index == (long) this.actDevice.ChannelID)
                {
                    // The cast to APIDALIChannelControl throws InvalidCastException for a channel
                    // of any other type.
                    if (targetAddress == DALI103Features.DALIINST_FEATURE_TODEVICE)
                        ((APIDALIChannelControl) this.gateway.Channels[index]).Cache.getInputAtSameAddresss(this.actDevice.ShortAddress).Feedback.Activated = this.feedback.Activated;
                    this.gateway.Channels[index].CtrlFeature.setFeabackActivateness(this.actDevice.ShortAddress, targetAddress, this.feedback.Activated);
                }
                checked { ++index; }
            }
        }

        /// <summary>
        /// Duty is held in bits 0-2 of Timing.
        /// </summary>
        private void FBTduty_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.stopHandleEvents || this.feedback == null || sender == null)
                return;
            int selectedIndex = ((ComboBox) sender).SelectedIndex;
            // Keeps bits 3-7 (mask 248) and puts the index into bits 0-2; & binds tighter than |.
            // Example: Timing 90 (cycle 1, period 3, duty 2) with index 5 gives 88 | 5 = 93, which
            // is duty 5 with the rest unchanged.
            this.feedback.Timing = (ushort) ((int) this.feedback.Timing & 248 | selectedIndex & 7);
            // Queues BackendUpdateRoutine with the instance if one is bound, else with the device,
            // plus code 70001 for timing and 1 or 0 for all channels. The routine reads Timing
            // from that object's Feedback when it runs.
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(FeedbackActionControls.BackendUpdateRoutine), 0, this.actInstance == null ? (object) this.actDevice : (object) this.actInstance, 70001, this.doAllChnls ? 1 : 0, 0);
        }

        private void FBTperiod_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.stopHandleEvents || this.feedback == null || sender == null)
                return;
            int selectedIndex = ((ComboBox) sender).SelectedIndex;
            // Period sits in bits 3-5. Mask 199 keeps bits 0-2 and 6-7, and the index is shifted
            // left by 3, so index 4 on a Timing of 0 gives 32.
            this.feedback.Timing = (ushort) ((int) this.feedback.Timing & 199 | (selectedIndex & 7) << 3);
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(FeedbackActionControls.BackendUpdateRoutine), 0, this.actInstance == null ? (object) this.actDevice : (object) this.actInstance, 70001, this.doAllChnls ? 1 : 0, 0);
        }

        private void FBTcycle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.stopHandleEvents || this.feedback == null || sender == null)
                return;
            int selectedIndex = ((ComboBox) sender).SelectedIndex;
            // The cycle count sits in bits 6-7. Mask 63 keeps bits 0-5, and the index is limited
            // to 0-3 and shifted left by 6, so FBTcycle's fourth item (index 3) gives 192.
            this.feedback.Timing = (ushort) ((int) this.feedback.Timing & 63 | (selectedIndex & 3) << 6);
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(FeedbackActionControls.BackendUpdateRoutine), 0, this.actInstance == null ? (object) this.actDevice : (object) this.actInstance, 70001, this.doAllChnls ? 1 : 0, 0);
        }

        private void FBACbright_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.stopHandleEvents || this.feedback == null || sender == null)
                return;
            int selectedIndex = ((ComboBox) sender).SelectedIndex;
            this.feedback.ActiveBrightness = (ushort) selectedIndex;
            // A bound instance with CAPABLE_BRIGHTNESS_DEVICEWISED keeps active and inactive
            // brightness equal. The inactive value and its combo are set here, with
            // stopHandleEvents raised so FBIAbright's handler does not run. Only code 70002 for
            // active brightness is queued.
            if (this.actInstance != null && ((int) this.actInstance.Feedback.Capability & DALI103Feedback.CAPABLE_BRIGHTNESS_DEVICEWISED) != 0)
            {
                this.feedback.InactiveBrightness = (ushort) selectedIndex;
                this.stopHandleEvents = true;
                this.FBIAbright.SelectedIndex = selectedIndex;
                this.stopHandleEvents = false;
            }
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(FeedbackActionControls.BackendUpdateRoutine), 0, this.actInstance == null ? (object) this.actDevice : (object) this.actInstance, 70002, this.doAllChnls ? 1 : 0, 0);
        }

        /// <summary>
        /// Volume combo: the 0-255 index is stored as ActiveVolume and queued with code 70003.
        /// </summary>
        private void FBACavolume_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.stopHandleEvents || this.feedback == null || sender == null)
                return;
            int selectedIndex = ((ComboBox) sender).SelectedIndex;
            this.feedback.ActiveVolume = (ushort) selectedIndex;
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(FeedbackActionControls.BackendUpdateRoutine), 0, this.actInstance == null ? (object) this.actDevice : (object) this.actInstance, 70003, this.doAllChnls ? 1 : 0, 0);
        }

        /// <summary>
        /// Pitch combo: the index is stored as ActivePitch and queued with code 70004.
        /// </summary>
        private void FBACapitch_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.stopHandleEvents || this.feedback == null || sender == null)
                return;
            int selectedIndex = ((ComboBox) sender).SelectedIndex;
            this.feedback.ActivePitch = (ushort) selectedIndex;
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(FeedbackActionControls.BackendUpdateRoutine), 0, this.actInstance == null ? (object) this.actDevice : (object) this.actInstance, 70004, this.doAllChnls ? 1 : 0, 0);
        }

        /// <summary>
        /// Inactive brightness, queued with code 70006. Device-wise mirroring works as in
        /// FBACbright_SelectedIndexChanged, but in the other direction.
        /// </summary>
        private void FBIAbright_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.stopHandleEvents || this.feedback == null || sender == null)
                return;
            int selectedIndex = ((ComboBox) sender).SelectedIndex;
            this.feedback.InactiveBrightness = (ushort) selectedIndex;
            if (this.actInstance != null && ((int) this.actInstance.Feedback.Capability & DALI103Feedback.CAPABLE_BRIGHTNESS_DEVICEWISED) != 0)
            {
                this.feedback.ActiveBrightness = (ushort) selectedIndex;
                this.stopHandleEvents = true;
                this.FBACbright.SelectedIndex = selectedIndex;
                this.stopHandleEvents = false;
            }
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(FeedbackActionControls.BackendUpdateRoutine), 0, this.actInstance == null ? (object) this.actDevice : (object) this.actInstance, 70006, this.doAllChnls ? 1 : 0, 0);
        }

        /// <summary>
        /// Builds a preview colour, scaling the levels so the largest component becomes 255.
        /// Negative inputs become 0. Without FourLevels each component is capped at 1, so only
        /// on/off colours appear.
        /// </summary>
        private Color createColor(int r, int g, int b, bool FourLevels)
        {
            if (r < 0)
                r = 0;
            if (g < 0)
                g = 0;
            if (b < 0)
                b = 0;
            if (!FourLevels)
            {
                if (r > 1)
                    r = 1;
                if (g > 1)
                    g = 1;
                if (b > 1)
                    b = 1;
            }
            // num is the largest component and serves as the divisor.
            int maxRedGreen = r > g ? r : g;
            int num = maxRedGreen > b ? maxRedGreen : b;
            // All components at zero would divide by zero, so this case is drawn with r=1 and
            // g=b=0, which is pure red (255, 0, 0).
            if (num == 0)
            {
                num = 1;
                r = 1;
            }
            // Example with four levels, r=3, g=1, b=0: num is 3, giving (255, 85, 0). Without four
            // levels the same input is capped to 1, 1, 0 and gives (255, 255, 0).
            Color color = Color.FromArgb(r * (int) byte.MaxValue / num, g * (int) byte.MaxValue / num, b * (int) byte.MaxValue / num);
            return color;
        }

        /// <summary>
        /// Shared click handler for all 24 colour level labels. The clicked label's three-digit Tag
        /// says which setting to change.
        /// </summary>
        private void FBACred0_Click(object sender, EventArgs e)
        {
            if (this.stopHandleEvents || this.feedback == null || sender == null)
                return;
            string s = ((Control) sender).Tag.ToString();
            int result = 0;
            // A Tag that does not parse as an integer leaves everything unchanged.
            if (!int.TryParse(s, out result))
                return;
            // Tag digits: hundreds are the target (1 writes ActiveColor, 2 writes InactiveColor),
            // tens the component (1 red, 2 green, 3 blue), units the level. Tag "123" gives target
            // 1, component 2, level 3.
            int level = result % 10;
            int component = result / 10 % 10;
            int target = result / 100;
            Color color;
            if (target == 1)
            {
                // ActiveColor packs red in bits 0-1, green in 2-3 and blue in 4-5. With
                // COLOR_CAPABLE_MIXABLE the other two components are kept (mask 60 keeps green and
                // blue); otherwise the colour becomes this component alone.
                if (component == 1)
                {
                    if (((int) this.feedback.ColorCapability & DALI103Feedback.COLOR_CAPABLE_MIXABLE) != 0)
                        this.feedback.ActiveColor = (ushort) ((int) this.feedback.ActiveColor & 60 | level & 3);
                    else
                        this.feedback.ActiveColor = (ushort) (level & 3);
                }
                if (component == 2)
                {
                    // Mask 51 keeps red and blue. Example: ActiveColor 1 (red 1) with Tag 123
                    // gives 1 | (3 << 2) = 13, which is red 1, green 3, blue 0.
                    if (((int) this.feedback.ColorCapability & DALI103Feedback.COLOR_CAPABLE_MIXABLE) != 0)
                        this.feedback.ActiveColor = (ushort) ((int) this.feedback.ActiveColor & 51 | (level & 3) << 2);
                    else
                        this.feedback.ActiveColor = (ushort) ((level & 3) << 2);
                }
                if (component == 3)
                {
                    // Mask 15 keeps red and green.
                    if (((int) this.feedback.ColorCapability & DALI103Feedback.COLOR_CAPABLE_MIXABLE) != 0)
                        this.feedback.ActiveColor = (ushort) ((int) this.feedback.ActiveColor & 15 | (level & 3) << 4);
                    else
                        this.feedback.ActiveColor = (ushort) ((level & 3) << 4);
                }
                // The highlights and swatch are redrawn from the stored value, not from the
                // clicked label, so a non-mixable click also clears the other two rows.
                this.setLabelHighLight(this.FBACReds, (int) this.feedback.ActiveColor & 3, 0);
                this.setLabelHighLight(this.FBACGreens, ((int) this.feedback.ActiveColor >> 2) & 3, 1);
                this.setLabelHighLight(this.FBACBlues, ((int) this.feedback.ActiveColor >> 4) & 3, 2);
                color = this.createColor((int) this.feedback.ActiveColor & 3, ((int) this.feedback.ActiveColor >> 2) & 3, ((int) this.feedback.ActiveColor >> 4) & 3, ((int) this.feedback.ColorCapability & DALI103Feedback.COLOR_CAPABLE_4LEVELS) != 0);
                this.label43.BackColor = color;
                // For an instance whose device has OperationMode 0 and whose colour is
                // device-wise, the inactive colour is forced equal to the active one and its row
                // and swatch are redrawn. Only the active-colour code 70005 is queued.
                if (this.actInstance != null && this.actDevice.OperationMode == 0 && ((int) this.actInstance.Feedback.ColorCapability & DALI103Feedback.COLOR_CAPABLE_COLOR_DEVICEWISED) != 0)
                {
                    this.feedback.InactiveColor = this.feedback.ActiveColor;
                    this.setLabelHighLight(this.FBIAReds, (int) this.feedback.InactiveColor & 3, 0);
                    this.setLabelHighLight(this.FBIAGreens, ((int) this.feedback.InactiveColor >> 2) & 3, 1);
                    this.setLabelHighLight(this.FBIABlues, ((int) this.feedback.InactiveColor >> 4) & 3, 2);
                    color = this.createColor((int) this.feedback.InactiveColor & 3, ((int) this.feedback.InactiveColor >> 2) & 3, ((int) this.feedback.InactiveColor >> 4) & 3, ((int) this.feedback.ColorCapability & DALI103Feedback.COLOR_CAPABLE_4LEVELS) != 0);
                    this.label44.BackColor = color;
                }
                DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(FeedbackActionControls.BackendUpdateRoutine), 0, this.actInstance == null ? (object) this.actDevice : (object) this.actInstance, 70005, this.doAllChnls ? 1 : 0, 0);
            }
            // Targets other than 1 and 2 end here, and so does every target-1 click, having
            // already queued its write.
            if (target != 2)
                return;
            // Same bit layout and masks as the active branch, applied to InactiveColor.
            if (component == 1)
            {
                if (((int) this.feedback.ColorCapability & DALI103Feedback.COLOR_CAPABLE_MIXABLE) != 0)
                    this.feedback.InactiveColor = (ushort) ((int) this.feedback.InactiveColor & 60 | level & 3);
                else
                    this.feedback.InactiveColor = (ushort) (level & 3);
            }
            if (component == 2)
            {
                if (((int) this.feedback.ColorCapability & DALI103Feedback.COLOR_CAPABLE_MIXABLE) != 0)
                    this.feedback.InactiveColor = (ushort) ((int) this.feedback.InactiveColor & 51 | (level & 3) << 2);
                else
                    this.feedback.InactiveColor = (ushort) ((level & 3) << 2);
            }
            if (component == 3)
            {
                if (((int) this.feedback.ColorCapability & DALI103Feedback.COLOR_CAPABLE_MIXABLE) != 0)
                    this.feedback.InactiveColor = (ushort) ((int) this.feedback.InactiveColor & 15 | (level & 3) << 4);
                else
                    this.feedback.InactiveColor = (ushort) ((level & 3) << 4);
            }
            this.setLabelHighLight(this.FBIAReds, (int) this.feedback.InactiveColor & 3, 0);
            this.setLabelHighLight(this.FBIAGreens, ((int) this.feedback.InactiveColor >> 2) & 3, 1);
            this.setLabelHighLight(this.FBIABlues, ((int) this.feedback.InactiveColor >> 4) & 3, 2);
            color = this.createColor((int) this.feedback.InactiveColor & 3, ((int) this.feedback.InactiveColor >> 2) & 3, ((int) this.feedback.InactiveColor >> 4) & 3, ((int) this.feedback.ColorCapability & DALI103Feedback.COLOR_CAPABLE_4LEVELS) != 0);
            this.label44.BackColor = color;
            // Mirror of the device-wise rule: the active colour is copied from the inactive one,
            // and code 70007 is queued for the inactive colour only.
            if (this.actInstance != null && this.actDevice.OperationMode == 0 && ((int) this.actInstance.Feedback.ColorCapability & DALI103Feedback.COLOR_CAPABLE_COLOR_DEVICEWISED) != 0)
            {
                this.feedback.ActiveColor = this.feedback.InactiveColor;
                this.setLabelHighLight(this.FBACReds, (int) this.feedback.ActiveColor & 3, 0);
                this.setLabelHighLight(this.FBACGreens, ((int) this.feedback.ActiveColor >> 2) & 3, 1);
                this.setLabelHighLight(this.FBACBlues, ((int) this.feedback.ActiveColor >> 4) & 3, 2);
                color = this.createColor((int) this.feedback.ActiveColor & 3, ((int) this.feedback.ActiveColor >> 2) & 3, ((int) this.feedback.ActiveColor >> 4) & 3, ((int) this.feedback.ColorCapability & DALI103Feedback.COLOR_CAPABLE_4LEVELS) != 0);
                this.label43.BackColor = color;
            }
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(FeedbackActionControls.BackendUpdateRoutine), 0, this.actInstance == null ? (object) this.actDevice : (object) this.actInstance, 70007, this.doAllChnls ? 1 : 0, 0);
        }

        /// <summary>
        /// Values from -1 to Count-1 are set directly, where -1 clears the selection. Anything else
        /// falls back to index 0, or to -1 when the list is empty; for example, a brightness of 300
        /// against 256 items shows 0.
        /// </summary>
        private void setCombobox(ComboBox cb, int val)
        {
            if (val >= -1 && val < cb.Items.Count)
                cb.SelectedIndex = val;
            else if (cb.Items.Count > 0)
                cb.SelectedIndex = 0;
            else
                cb.SelectedIndex = -1;
        }

        /// <summary>
        /// Paints the label at selinx in the component colour with white text and resets the others
        /// to this control's colours. type 0, 1 and 2 give red, green and blue, and any other type
        /// keeps red. A selinx outside the array highlights nothing.
        /// </summary>
        private void setLabelHighLight(Label[] opts, int selinx, int type)
        {
            Color color = Color.Red;
            switch (type)
            {
                case 0:
                    color = Color.Red;
                    break;
                case 1:
                    color = Color.Green;
                    break;
                case 2:
                    color = Color.Blue;
                    break;
            }
            for (int index = 0; index < opts.Length; ++index)
            {
                if (index == selinx)
                {
                    opts[index].BackColor = color;
                    opts[index].ForeColor = Color.White;
                }
                else
                {
                    opts[index].BackColor = this.BackColor;
                    opts[index].ForeColor = this.ForeColor;
                }
            }
        }

        /// <summary>
        /// Group 0 for the hidden button1; button2 below uses group 31.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.selectFTGP(0);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.selectFTGP(31);
        }

        /// <summary>
        /// Runs downloadFeedbacks, passing updateFeedbackDisplayData as the second handler of
        /// startProcessWaitForm.
        /// </summary>
        private void label22_Click(object sender, EventArgs e)
        {
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(this.downloadFeedbacks), new DaemonBackAccessManager.SimpleHandler(this.updateFeedbackDisplayData), (object) this.actDevice, (object) null, (object) null);
        }

        /// <summary>
        /// Reads features from the bus for the bound device or instance. The loaders get
        /// pm.Cancel.Value by ref. Nothing happens without a gateway, after a cancel, or with no
        /// device bound.
        /// </summary>
        private void downloadFeedbacks(ProcessingMessage pm)
        {
            if (this.gateway == null || pm.isCancel())
                return;
            // Device binding: fetches the device features through the channel's CtrlInput, then
            // loads the full DALI103 device features with the static DALIQuickAccess helper.
            if (this.actDevice != null && this.actInstance == null)
            {
                this.actDevice.Features = this.tpChnl.CtrlInput.getDeviceFeatures(this.actDevice.ShortAddress);
                if (pm.isCancel())
                    return;
                DALIQuickAccess.loadDALI103DeviceFeatures(this.tpChnl, this.actDevice, ref pm.Cancel.Value);
            }
            else
            {
                // The non-short-circuit & evaluates both tests; a null in either ends the call.
                if (!(this.actDevice != null & this.actInstance != null))
                    return;
                // Instance binding: features are addressed by the owner's short address plus
                // InstanceSequence, then loaded through the gateway's DALIQuicks on the owner's
                // channel.
                this.actInstance.Features = this.tpChnl.CtrlInstance.getInstanceFeatures(this.actInstance.OwnerDevice.ShortAddress, this.actInstance.InstanceSequence);
                this.gateway.DALIQuicks.loadDALI103InstanceFeatures(this.gateway.Channels[(int) this.actInstance.OwnerDevice.ChannelID], this.actInstance, ref pm.Cancel.Value);
            }
        }

        /// <summary>
        /// Uploads every setting of the bound device or instance in one run through
        /// startProcessWaitForm.
        /// </summary>
        private void label19_Click(object sender, EventArgs e)
        {
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(this.uploadAllFeedbacks), (DaemonBackAccessManager.SimpleHandler) null, (object) this.actDevice, (object) null, (object) null);
        }

        /// <summary>
        /// Writes activation, brightness, colour, pitch, volume and timing through tpChnl only.
        /// doAllChnls is not read, so no other channel is written.
        /// </summary>
        public void uploadAllFeedbacks(ProcessingMessage pm)
        {
            if (this.gateway == null)
                return;
            int instanceAddress;
            DALI103Feedback dali103Feedback;
            DALIAddress address;
            // forceAll is true and is ORed into every capability test, so each setter runs
            // whatever Capability reports.
            bool forceAll = true;
            if (this.actDevice != null && this.actInstance == null)
            {
                // A device binding uses the device-level feature address; an instance binding
                // sends its InstanceSequence as the address.
                instanceAddress = DALI103Features.DALIINST_FEATURE_TODEVICE;
                dali103Feedback = this.actDevice.Feedback;
                address = this.actDevice.ShortAddress;
            }
            else
            {
                if (this.actDevice == null || this.actInstance == null)
                    return;
                instanceAddress = this.actInstance.InstanceSequence;
                dali103Feedback = this.actInstance.Feedback;
                address = this.actDevice.ShortAddress;
            }
            this.tpChnl.CtrlFeature.setFeabackActivateness(address, instanceAddress, dali103Feedback.Activated);
            // Each test passes when its capability bit is set or forceAll is true; | on bools
            // evaluates both sides.
            if (((int) dali103Feedback.Capability & DALI103Feedback.CAPABLE_VISUAL) != 0 | forceAll)
            {
                if (((int) dali103Feedback.Capability & DALI103Feedback.CAPABLE_BRIGHTNESS) != 0 | forceAll)
                {
                    this.tpChnl.CtrlFeature.setFeedbackActiveBrightness(address, instanceAddress, (int) dali103Feedback.ActiveBrightness);
                    this.tpChnl.CtrlFeature.setFeedbackInactiveBrightness(address, instanceAddress, (int) dali103Feedback.InactiveBrightness);
                }
                if (((int) dali103Feedback.Capability & DALI103Feedback.CAPABLE_COLOR) != 0 | forceAll)
                {
                    this.tpChnl.CtrlFeature.setFeedbackActiveColor(address, instanceAddress, (int) dali103Feedback.ActiveColor);
                    this.tpChnl.CtrlFeature.setFeedbackInactiveColor(address, instanceAddress, (int) dali103Feedback.InactiveColor);
                }
            }
            if (((int) dali103Feedback.Capability & DALI103Feedback.CAPABLE_AUDIO) != 0 | forceAll)
            {
                if (((int) dali103Feedback.Capability & DALI103Feedback.CAPABLE_PITCH) != 0 | forceAll)
                    this.tpChnl.CtrlFeature.setFeedbackSoundPitch(address, instanceAddress, (int) dali103Feedback.ActivePitch);
                if (((int) dali103Feedback.Capability & DALI103Feedback.CAPABLE_VOLUME) != 0 | forceAll)
                    this.tpChnl.CtrlFeature.setFeedbackSoundVolume(address, instanceAddress, (int) dali103Feedback.ActiveVolume);
            }
            // Timing is sent last and without any capability test.
            this.tpChnl.CtrlFeature.setFeedbackTiming(address, instanceAddress, (int) dali103Feedback.Timing);
        }

        /// <summary>
        /// Draws the bound feedback into all controls and enables each group from its capability
        /// bit. stopHandleEvents is raised inside try and cleared in finally, so the changes made
        /// here queue no writes, and the flag is cleared even if a step throws.
        /// </summary>
        public void updateFeedbackDisplayData()
        {
            if (this.feedback == null)
                return;
            this.stopHandleEvents = true;
            try
            {
                this.FBact.Checked = this.feedback.Activated;
                // Unpacks Timing into duty (bits 0-2), period (3-5) and cycle (6-7). Timing 93
                // shows duty 5, period 3, cycle 1.
                this.setCombobox(this.FBTduty, (int) this.feedback.Timing & 7);
                this.setCombobox(this.FBTperiod, ((int) this.feedback.Timing >> 3) & 7);
                this.setCombobox(this.FBTcycle, ((int) this.feedback.Timing >> 6) & 3);
                // Values beyond a combo's item count fall back to index 0 through setCombobox.
                this.setCombobox(this.FBACbright, (int) this.feedback.ActiveBrightness);
                this.setCombobox(this.FBACavolume, (int) this.feedback.ActiveVolume);
                this.setCombobox(this.FBACapitch, (int) this.feedback.ActivePitch);
                this.setCombobox(this.FBIAbright, (int) this.feedback.InactiveBrightness);
                this.setLabelHighLight(this.FBACReds, (int) this.feedback.ActiveColor & 3, 0);
                this.setLabelHighLight(this.FBACGreens, ((int) this.feedback.ActiveColor >> 2) & 3, 1);
                this.setLabelHighLight(this.FBACBlues, ((int) this.feedback.ActiveColor >> 4) & 3, 2);
                this.setLabelHighLight(this.FBIAReds, (int) this.feedback.InactiveColor & 3, 0);
                this.setLabelHighLight(this.FBIAGreens, ((int) this.feedback.InactiveColor >> 2) & 3, 1);
                this.setLabelHighLight(this.FBIABlues, ((int) this.feedback.InactiveColor >> 4) & 3, 2);
                // The swatches use the same COLOR_CAPABLE_4LEVELS test as the colour click
                // handler, so both draw a level the same way.
                Color color = this.createColor((int) this.feedback.ActiveColor & 3, ((int) this.feedback.ActiveColor >> 2) & 3, ((int) this.feedback.ActiveColor >> 4) & 3, ((int) this.feedback.ColorCapability & DALI103Feedback.COLOR_CAPABLE_4LEVELS) != 0);
                this.label43.BackColor = color;
                color = this.createColor((int) this.feedback.InactiveColor & 3, ((int) this.feedback.InactiveColor >> 2) & 3, ((int) this.feedback.InactiveColor >> 4) & 3, ((int) this.feedback.ColorCapability & DALI103Feedback.COLOR_CAPABLE_4LEVELS) != 0);
                this.label44.BackColor = color;
                int brightIndex = 0;
                while (brightIndex < this.FBBrightCtrls.Length)
                {
                    this.FBBrightCtrls[brightIndex].Enabled = ((int) this.feedback.Capability & DALI103Feedback.CAPABLE_BRIGHTNESS) != 0;
                    checked { ++brightIndex; }
                }
                int colorIndex = 0;
                while (colorIndex < this.FBColorCtrls.Length)
                {
                    this.FBColorCtrls[colorIndex].Enabled = ((int) this.feedback.Capability & DALI103Feedback.CAPABLE_COLOR) != 0;
                    checked { ++colorIndex; }
                }
                int levelIndex = 0;
                // The loop bound is FBACReds.Length; all six level arrays hold 4 labels, so one
                // loop covers them all.
                while (levelIndex < this.FBACReds.Length)
                {
                    this.FBACReds[levelIndex].Enabled = ((int) this.feedback.Capability & DALI103Feedback.CAPABLE_COLOR) != 0;
                    this.FBACGreens[levelIndex].Enabled = ((int) this.feedback.Capability & DALI103Feedback.CAPABLE_COLOR) != 0;
                    this.FBACBlues[levelIndex].Enabled = ((int) this.feedback.Capability & DALI103Feedback.CAPABLE_COLOR) != 0;
                    this.FBIAReds[levelIndex].Enabled = ((int) this.feedback.Capability & DALI103Feedback.CAPABLE_COLOR) != 0;
                    this.FBIAGreens[levelIndex].Enabled = ((int) this.feedback.Capability & DALI103Feedback.CAPABLE_COLOR) != 0;
                    this.FBIABlues[levelIndex].Enabled = ((int) this.feedback.Capability & DALI103Feedback.CAPABLE_COLOR) != 0;
                    checked { ++levelIndex; }
                }
                int pitchIndex = 0;
                while (pitchIndex < this.FBPitchCtrls.Length)
                {
                    this.FBPitchCtrls[pitchIndex].Enabled = ((int) this.feedback.Capability & DALI103Feedback.CAPABLE_PITCH) != 0;
                    checked { ++pitchIndex; }
                }
                int volumeIndex = 0;
                while (volumeIndex < this.FBVolumeCtrls.Length)
                {
                    this.FBVolumeCtrls[volumeIndex].Enabled = ((int) this.feedback.Capability & DALI103Feedback.CAPABLE_VOLUME) != 0;
                    checked { ++volumeIndex; }
                }
                int timerIndex = 0;
                while (timerIndex < this.FBTimerCtrls.Length)
                {
                    // The timing controls follow the visual capability bit.
                    this.FBTimerCtrls[timerIndex].Enabled = ((int) this.feedback.Capability & DALI103Feedback.CAPABLE_VISUAL) != 0;
                    checked { ++timerIndex; }
                }
            }
            finally
            {
                this.stopHandleEvents = false;
            }
        }

        /// <summary>
        /// User toggle of the checkbox: the value is stored and queued with code 70008. Changes
        /// made by updateFeedbackDisplayData are skipped through the flag.
        /// </summary>
        private void FBact_CheckedChanged(object sender, EventArgs e)
        {
            if (this.stopHandleEvents || this.feedback == null || sender == null)
                return;
            this.feedback.Activated = ((CheckBox) sender).Checked;
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(FeedbackActionControls.BackendUpdateRoutine), 0, this.actInstance == null ? (object) this.actDevice : (object) this.actInstance, 70008, this.doAllChnls ? 1 : 0, 0);
        }

        /// <summary>
        /// Runs a queued write. p1 is a DALI103InputInstance or a DALI103Inputs, and anything else
        /// ends the call. p2 is the field code set by the handlers; p3 above 0 repeats the write on
        /// every gateway channel. Values are read from p1's Feedback at run time.
        /// </summary>
        public static void BackendUpdateRoutine(
          object p1,
          int p2 = 0,
          int p3 = 0,
          int p4 = 0)
        {
            if (p1 == null)
                return;
            DALI103InputInstance inputInstance;
            DALI103Inputs inputDevice = null;
            DALI103Feedback feedback = null;
            // Device writes use DALIINST_FEATURE_TODEVICE. Only with this address is each
            // channel's cached input also updated.
            int address = DALI103Features.DALIINST_FEATURE_TODEVICE;
            if (p1 is DALI103InputInstance)
            {
                inputInstance = (DALI103InputInstance) p1;
                inputDevice = inputInstance.OwnerDevice;
                if (inputDevice == null)
                    return;
                feedback = inputInstance.Feedback;
                address = inputInstance.InstanceSequence;
                // Turns an instance sequence into a feature address. The all-instances value maps
                // to DALIINST_FEATURE_ALLINST. An instance-type address keeps its low 5 bits
                // (address & 31, evaluated before |) under the DALIINST_FEATURE_TOINSTTYPE prefix.
                // Other sequences are sent unchanged.
                if (address == DALI103GenericInputsCtrl.DALIINST_ALLINST)
                    address = DALI103GenericInputsCtrl.DALIINST_FEATURE_ALLINST;
                else if ((address & DALI103GenericInputsCtrl.DALIINST_MASK) == DALI103GenericInputsCtrl.DALIINST_TO_INSTTYPE)
                    address = DALI103GenericInputsCtrl.DALIINST_FEATURE_TOINSTTYPE | address & 31;
            }
            else if (p1 is DALI103Inputs)
            {
                inputDevice = (DALI103Inputs) p1;
                feedback = inputDevice.Feedback;
            }
            if (inputDevice == null || feedback == null)
                return;
            // The gateway is reached through the device's owner channel; a missing channel or
            // gateway ends the call.
            DALIChannelControl ownerChannel = inputDevice.OwnerChannel;
            if (ownerChannel == null)
                return;
            MivanorGateway ownerGateway = ownerChannel.OwnerGateway;
            if (ownerGateway == null)
                return;
            DALIAddress shortAddress = inputDevice.ShortAddress;
            uint channelID = inputDevice.ChannelID;
            bool allChannels = p3 > 0;
            int index = 0;
            while (index < ownerGateway.Channels.Length)
            {
                // Same channel selection as changeFeedbackAct: every channel, or only the one
                // whose index equals the device's ChannelID.
                if (allChannels || (long) index == (long) channelID)
                {
                    DALIChannelControl channel = ownerGateway.Channels[index];
                    // Each code pairs one cached field with one CtrlFeature setter, and an unknown
                    // code writes nothing on any channel. The cache cast throws if a channel is
                    // not an APIDALIChannelControl.
                    switch (p2)
                    {
                        case 70001:
                            if (address == DALI103Features.DALIINST_FEATURE_TODEVICE)
                                ((APIDALIChannelControl) channel).Cache.getInputAtSameAddresss(shortAddress).Feedback.Timing = feedback.Timing;
                            channel.CtrlFeature.setFeedbackTiming(shortAddress, address, (int) feedback.Timing);
                            break;
                        case 70002:
                            if (address == DALI103Features.DALIINST_FEATURE_TODEVICE)
                                ((APIDALIChannelControl) channel).Cache.getInputAtSameAddresss(shortAddress).Feedback.ActiveBrightness = feedback.ActiveBrightness;
                            channel.CtrlFeature.setFeedbackActiveBrightness(shortAddress, address, (int) feedback.ActiveBrightness);
                            break;
                        case 70003:
                            if (address == DALI103Features.DALIINST_FEATURE_TODEVICE)
                                ((APIDALIChannelControl) channel).Cache.getInputAtSameAddresss(shortAddress).Feedback.ActiveVolume = feedback.ActiveVolume;
                            channel.CtrlFeature.setFeedbackSoundVolume(shortAddress, address, (int) feedback.ActiveVolume);
                            break;
                        case 70004:
                            if (address == DALI103Features.DALIINST_FEATURE_TODEVICE)
                                ((APIDALIChannelControl) channel).Cache.getInputAtSameAddresss(shortAddress).Feedback.ActivePitch = feedback.ActivePitch;
                            channel.CtrlFeature.setFeedbackSoundPitch(shortAddress, address, (int) feedback.ActivePitch);
                            break;
                        case 70005:
                            if (address == DALI103Features.DALIINST_FEATURE_TODEVICE)
                                ((APIDALIChannelControl) channel).Cache.getInputAtSameAddresss(shortAddress).Feedback.ActiveColor = feedback.ActiveColor;
                            channel.CtrlFeature.setFeedbackActiveColor(shortAddress, address, (int) feedback.ActiveColor);
                            break;
                        case 70006:
                            if (address == DALI103Features.DALIINST_FEATURE_TODEVICE)
                                ((APIDALIChannelControl) channel).Cache.getInputAtSameAddresss(shortAddress).Feedback.InactiveBrightness = feedback.InactiveBrightness;
                            channel.CtrlFeature.setFeedbackInactiveBrightness(shortAddress, address, (int) feedback.InactiveBrightness);
                            break;
                        case 70007:
                            if (address == DALI103Features.DALIINST_FEATURE_TODEVICE)
                                ((APIDALIChannelControl) channel).Cache.getInputAtSameAddresss(shortAddress).Feedback.InactiveColor = feedback.InactiveColor;
                            channel.CtrlFeature.setFeedbackInactiveColor(shortAddress, address, (int) feedback.InactiveColor);
                            break;
                        case 70008:
                            if (address == DALI103Features.DALIINST_FEATURE_TODEVICE)
                                ((APIDALIChannelControl) channel).Cache.getInputAtSameAddresss(shortAddress).Feedback.Activated = feedback.Activated;
                            channel.CtrlFeature.setFeabackActivateness(shortAddress, address, feedback.Activated);
                            break;
                    }
                }
                checked { ++index; }
            }
        }

        /// <summary>
        /// Passes this control and the DALI103FEEDBACKS key to ToolDisplayLanguage; the constructor
        /// calls it once.
        /// </summary>
        public void changeLanguageTextAtPost()
        {
            ToolDisplayLanguage.roundDisplayTextByName((Control) this, "DALI103FEEDBACKS");
        }

        /// <summary>
        /// Sends SelectByGroup for all short addresses and all feature instances, with group gp, on
        /// each selected channel. It needs a binding, since actDevice.ChannelID is read.
        /// </summary>
        public void selectFTGP(int gp)
        {
            if (this.feedback == null || this.gateway == null)
                return;
            int index = 0;
            while (index < this.gateway.Channels.Length)
            {
                if (this.doAllChnls || (long) index == (long) this.actDevice.ChannelID)
                    this.gateway.Channels[index].CtrlFeature.SelectByGroup(DALIAddress.fromAllShortAddress(), DALI103Features.DALIINST_FEATURE_ALL, gp);
                checked { ++index; }
            }
        }

        /// <summary>
        /// Disposes the components container when disposing, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Each colour label's Tag holds the target, component and level digits
        /// that FBACred0_Click reads, and all 24 of them share that click handler, so changing a
        /// Tag changes what that label sets.
        /// </summary>
        private void InitializeComponent()
        {
            this.label44 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.FBIAblue3 = new System.Windows.Forms.Label();
            this.FBIAblue2 = new System.Windows.Forms.Label();
            this.FBIAblue1 = new System.Windows.Forms.Label();
            this.FBIAblue0 = new System.Windows.Forms.Label();
            this.lbBLE2 = new System.Windows.Forms.Label();
            this.FBIAgreen3 = new System.Windows.Forms.Label();
            this.FBIAgreen2 = new System.Windows.Forms.Label();
            this.FBIAgreen1 = new System.Windows.Forms.Label();
            this.FBIAgreen0 = new System.Windows.Forms.Label();
            this.lbGRN2 = new System.Windows.Forms.Label();
            this.FBIAred3 = new System.Windows.Forms.Label();
            this.FBIAred2 = new System.Windows.Forms.Label();
            this.FBIAred1 = new System.Windows.Forms.Label();
            this.FBIAred0 = new System.Windows.Forms.Label();
            this.lbRED2 = new System.Windows.Forms.Label();
            this.FBIAbright = new System.Windows.Forms.ComboBox();
            this.lbBRT2 = new System.Windows.Forms.Label();
            this.lbFDOINA = new System.Windows.Forms.Label();
            this.FBACapitch = new System.Windows.Forms.ComboBox();
            this.FBACavolume = new System.Windows.Forms.ComboBox();
            this.FBACblue3 = new System.Windows.Forms.Label();
            this.FBACblue2 = new System.Windows.Forms.Label();
            this.FBACblue1 = new System.Windows.Forms.Label();
            this.FBACblue0 = new System.Windows.Forms.Label();
            this.lbBLE = new System.Windows.Forms.Label();
            this.FBACgreen3 = new System.Windows.Forms.Label();
            this.FBACgreen2 = new System.Windows.Forms.Label();
            this.FBACgreen1 = new System.Windows.Forms.Label();
            this.FBACgreen0 = new System.Windows.Forms.Label();
            this.lbGRN = new System.Windows.Forms.Label();
            this.FBACred3 = new System.Windows.Forms.Label();
            this.FBACred2 = new System.Windows.Forms.Label();
            this.FBACred1 = new System.Windows.Forms.Label();
            this.FBACred0 = new System.Windows.Forms.Label();
            this.lbRED = new System.Windows.Forms.Label();
            this.FBACbright = new System.Windows.Forms.ComboBox();
            this.lbBRT1 = new System.Windows.Forms.Label();
            this.lbFDOACT = new System.Windows.Forms.Label();
            this.lbPRD = new System.Windows.Forms.Label();
            this.lbCYC = new System.Windows.Forms.Label();
            this.lbDTY = new System.Windows.Forms.Label();
            this.FBTcycle = new System.Windows.Forms.ComboBox();
            this.lbTMC = new System.Windows.Forms.Label();
            this.FBTperiod = new System.Windows.Forms.ComboBox();
            this.FBTduty = new System.Windows.Forms.ComboBox();
            this.btnINAC = new System.Windows.Forms.Button();
            this.btnACT = new System.Windows.Forms.Button();
            this.lbADV = new System.Windows.Forms.Label();
            this.lbADP = new System.Windows.Forms.Label();
            this.FBact = new mivanor.agv4.configurator.util.AGCheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label44
            // 
            this.label44.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label44.Location = new System.Drawing.Point(395, 245);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(77, 22);
            this.label44.TabIndex = 164;
            this.label44.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label43
            // 
            this.label43.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label43.Location = new System.Drawing.Point(396, 104);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(77, 22);
            this.label43.TabIndex = 163;
            this.label43.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FBIAblue3
            // 
            this.FBIAblue3.BackColor = System.Drawing.Color.Blue;
            this.FBIAblue3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAblue3.ForeColor = System.Drawing.Color.White;
            this.FBIAblue3.Location = new System.Drawing.Point(448, 293);
            this.FBIAblue3.Name = "FBIAblue3";
            this.FBIAblue3.Size = new System.Drawing.Size(20, 22);
            this.FBIAblue3.TabIndex = 160;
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
            this.FBIAblue2.Location = new System.Drawing.Point(422, 293);
            this.FBIAblue2.Name = "FBIAblue2";
            this.FBIAblue2.Size = new System.Drawing.Size(20, 22);
            this.FBIAblue2.TabIndex = 159;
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
            this.FBIAblue1.Location = new System.Drawing.Point(396, 293);
            this.FBIAblue1.Name = "FBIAblue1";
            this.FBIAblue1.Size = new System.Drawing.Size(20, 22);
            this.FBIAblue1.TabIndex = 158;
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
            this.FBIAblue0.Location = new System.Drawing.Point(370, 293);
            this.FBIAblue0.Name = "FBIAblue0";
            this.FBIAblue0.Size = new System.Drawing.Size(20, 22);
            this.FBIAblue0.TabIndex = 157;
            this.FBIAblue0.Tag = "230";
            this.FBIAblue0.Text = "0";
            this.FBIAblue0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAblue0.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // lbBLE2
            // 
            this.lbBLE2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbBLE2.Location = new System.Drawing.Point(366, 271);
            this.lbBLE2.Name = "lbBLE2";
            this.lbBLE2.Size = new System.Drawing.Size(106, 49);
            this.lbBLE2.TabIndex = 156;
            this.lbBLE2.Text = "Blue";
            this.lbBLE2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FBIAgreen3
            // 
            this.FBIAgreen3.BackColor = System.Drawing.Color.Green;
            this.FBIAgreen3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAgreen3.ForeColor = System.Drawing.Color.White;
            this.FBIAgreen3.Location = new System.Drawing.Point(336, 293);
            this.FBIAgreen3.Name = "FBIAgreen3";
            this.FBIAgreen3.Size = new System.Drawing.Size(20, 22);
            this.FBIAgreen3.TabIndex = 155;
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
            this.FBIAgreen2.Location = new System.Drawing.Point(310, 293);
            this.FBIAgreen2.Name = "FBIAgreen2";
            this.FBIAgreen2.Size = new System.Drawing.Size(20, 22);
            this.FBIAgreen2.TabIndex = 154;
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
            this.FBIAgreen1.Location = new System.Drawing.Point(284, 293);
            this.FBIAgreen1.Name = "FBIAgreen1";
            this.FBIAgreen1.Size = new System.Drawing.Size(20, 22);
            this.FBIAgreen1.TabIndex = 153;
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
            this.FBIAgreen0.Location = new System.Drawing.Point(258, 293);
            this.FBIAgreen0.Name = "FBIAgreen0";
            this.FBIAgreen0.Size = new System.Drawing.Size(20, 22);
            this.FBIAgreen0.TabIndex = 152;
            this.FBIAgreen0.Tag = "220";
            this.FBIAgreen0.Text = "0";
            this.FBIAgreen0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAgreen0.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // lbGRN2
            // 
            this.lbGRN2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbGRN2.Location = new System.Drawing.Point(254, 271);
            this.lbGRN2.Name = "lbGRN2";
            this.lbGRN2.Size = new System.Drawing.Size(106, 49);
            this.lbGRN2.TabIndex = 151;
            this.lbGRN2.Text = "Green";
            this.lbGRN2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FBIAred3
            // 
            this.FBIAred3.BackColor = System.Drawing.Color.Red;
            this.FBIAred3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAred3.ForeColor = System.Drawing.Color.White;
            this.FBIAred3.Location = new System.Drawing.Point(224, 293);
            this.FBIAred3.Name = "FBIAred3";
            this.FBIAred3.Size = new System.Drawing.Size(20, 22);
            this.FBIAred3.TabIndex = 149;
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
            this.FBIAred2.Location = new System.Drawing.Point(198, 293);
            this.FBIAred2.Name = "FBIAred2";
            this.FBIAred2.Size = new System.Drawing.Size(20, 22);
            this.FBIAred2.TabIndex = 148;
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
            this.FBIAred1.Location = new System.Drawing.Point(172, 293);
            this.FBIAred1.Name = "FBIAred1";
            this.FBIAred1.Size = new System.Drawing.Size(20, 22);
            this.FBIAred1.TabIndex = 147;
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
            this.FBIAred0.Location = new System.Drawing.Point(146, 293);
            this.FBIAred0.Name = "FBIAred0";
            this.FBIAred0.Size = new System.Drawing.Size(20, 22);
            this.FBIAred0.TabIndex = 146;
            this.FBIAred0.Tag = "210";
            this.FBIAred0.Text = "0";
            this.FBIAred0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAred0.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // lbRED2
            // 
            this.lbRED2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbRED2.Location = new System.Drawing.Point(142, 271);
            this.lbRED2.Name = "lbRED2";
            this.lbRED2.Size = new System.Drawing.Size(106, 49);
            this.lbRED2.TabIndex = 145;
            this.lbRED2.Text = "Red";
            this.lbRED2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FBIAbright
            // 
            this.FBIAbright.BackColor = System.Drawing.Color.LightCyan;
            this.FBIAbright.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FBIAbright.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.FBIAbright.FormattingEnabled = true;
            this.FBIAbright.Location = new System.Drawing.Point(52, 291);
            this.FBIAbright.Name = "FBIAbright";
            this.FBIAbright.Size = new System.Drawing.Size(78, 23);
            this.FBIAbright.TabIndex = 17;
            this.FBIAbright.SelectedIndexChanged += new System.EventHandler(this.FBIAbright_SelectedIndexChanged);
            // 
            // lbBRT2
            // 
            this.lbBRT2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbBRT2.Location = new System.Drawing.Point(44, 271);
            this.lbBRT2.Name = "lbBRT2";
            this.lbBRT2.Size = new System.Drawing.Size(92, 49);
            this.lbBRT2.TabIndex = 150;
            this.lbBRT2.Text = "Brightness";
            this.lbBRT2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbFDOINA
            // 
            this.lbFDOINA.Location = new System.Drawing.Point(6, 245);
            this.lbFDOINA.Name = "lbFDOINA";
            this.lbFDOINA.Size = new System.Drawing.Size(205, 16);
            this.lbFDOINA.TabIndex = 143;
            this.lbFDOINA.Text = "Feedback on Inactive";
            // 
            // FBACapitch
            // 
            this.FBACapitch.BackColor = System.Drawing.Color.LightCyan;
            this.FBACapitch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FBACapitch.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.FBACapitch.FormattingEnabled = true;
            this.FBACapitch.Location = new System.Drawing.Point(150, 205);
            this.FBACapitch.Name = "FBACapitch";
            this.FBACapitch.Size = new System.Drawing.Size(86, 23);
            this.FBACapitch.TabIndex = 16;
            this.FBACapitch.SelectedIndexChanged += new System.EventHandler(this.FBACapitch_SelectedIndexChanged);
            // 
            // FBACavolume
            // 
            this.FBACavolume.BackColor = System.Drawing.Color.LightCyan;
            this.FBACavolume.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FBACavolume.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.FBACavolume.FormattingEnabled = true;
            this.FBACavolume.Location = new System.Drawing.Point(44, 205);
            this.FBACavolume.Name = "FBACavolume";
            this.FBACavolume.Size = new System.Drawing.Size(86, 23);
            this.FBACavolume.TabIndex = 15;
            this.FBACavolume.SelectedIndexChanged += new System.EventHandler(this.FBACavolume_SelectedIndexChanged);
            // 
            // FBACblue3
            // 
            this.FBACblue3.BackColor = System.Drawing.Color.Blue;
            this.FBACblue3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACblue3.ForeColor = System.Drawing.Color.White;
            this.FBACblue3.Location = new System.Drawing.Point(448, 152);
            this.FBACblue3.Name = "FBACblue3";
            this.FBACblue3.Size = new System.Drawing.Size(20, 22);
            this.FBACblue3.TabIndex = 138;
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
            this.FBACblue2.Location = new System.Drawing.Point(422, 152);
            this.FBACblue2.Name = "FBACblue2";
            this.FBACblue2.Size = new System.Drawing.Size(20, 22);
            this.FBACblue2.TabIndex = 137;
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
            this.FBACblue1.Location = new System.Drawing.Point(396, 152);
            this.FBACblue1.Name = "FBACblue1";
            this.FBACblue1.Size = new System.Drawing.Size(20, 22);
            this.FBACblue1.TabIndex = 136;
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
            this.FBACblue0.Location = new System.Drawing.Point(370, 152);
            this.FBACblue0.Name = "FBACblue0";
            this.FBACblue0.Size = new System.Drawing.Size(20, 22);
            this.FBACblue0.TabIndex = 135;
            this.FBACblue0.Tag = "130";
            this.FBACblue0.Text = "0";
            this.FBACblue0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACblue0.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // lbBLE
            // 
            this.lbBLE.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbBLE.Location = new System.Drawing.Point(366, 130);
            this.lbBLE.Name = "lbBLE";
            this.lbBLE.Size = new System.Drawing.Size(106, 49);
            this.lbBLE.TabIndex = 134;
            this.lbBLE.Text = "Blue";
            this.lbBLE.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FBACgreen3
            // 
            this.FBACgreen3.BackColor = System.Drawing.Color.Green;
            this.FBACgreen3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACgreen3.ForeColor = System.Drawing.Color.White;
            this.FBACgreen3.Location = new System.Drawing.Point(336, 152);
            this.FBACgreen3.Name = "FBACgreen3";
            this.FBACgreen3.Size = new System.Drawing.Size(20, 22);
            this.FBACgreen3.TabIndex = 133;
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
            this.FBACgreen2.Location = new System.Drawing.Point(310, 152);
            this.FBACgreen2.Name = "FBACgreen2";
            this.FBACgreen2.Size = new System.Drawing.Size(20, 22);
            this.FBACgreen2.TabIndex = 132;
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
            this.FBACgreen1.Location = new System.Drawing.Point(284, 152);
            this.FBACgreen1.Name = "FBACgreen1";
            this.FBACgreen1.Size = new System.Drawing.Size(20, 22);
            this.FBACgreen1.TabIndex = 131;
            this.FBACgreen1.Tag = "121";
            this.FBACgreen1.Text = "1";
            this.FBACgreen1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACgreen1.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBACgreen0
            // 
            this.FBACgreen0.BackColor = System.Drawing.Color.Green;
            this.FBACgreen0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACgreen0.ForeColor = System.Drawing.Color.White;
            this.FBACgreen0.Location = new System.Drawing.Point(258, 152);
            this.FBACgreen0.Name = "FBACgreen0";
            this.FBACgreen0.Size = new System.Drawing.Size(20, 22);
            this.FBACgreen0.TabIndex = 130;
            this.FBACgreen0.Tag = "120";
            this.FBACgreen0.Text = "0";
            this.FBACgreen0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACgreen0.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // lbGRN
            // 
            this.lbGRN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbGRN.Location = new System.Drawing.Point(254, 130);
            this.lbGRN.Name = "lbGRN";
            this.lbGRN.Size = new System.Drawing.Size(106, 49);
            this.lbGRN.TabIndex = 129;
            this.lbGRN.Text = "Green";
            this.lbGRN.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FBACred3
            // 
            this.FBACred3.BackColor = System.Drawing.Color.Red;
            this.FBACred3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACred3.ForeColor = System.Drawing.Color.White;
            this.FBACred3.Location = new System.Drawing.Point(224, 152);
            this.FBACred3.Name = "FBACred3";
            this.FBACred3.Size = new System.Drawing.Size(20, 22);
            this.FBACred3.TabIndex = 117;
            this.FBACred3.Tag = "113";
            this.FBACred3.Text = "3";
            this.FBACred3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACred3.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBACred2
            // 
            this.FBACred2.BackColor = System.Drawing.Color.Red;
            this.FBACred2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACred2.ForeColor = System.Drawing.Color.White;
            this.FBACred2.Location = new System.Drawing.Point(198, 152);
            this.FBACred2.Name = "FBACred2";
            this.FBACred2.Size = new System.Drawing.Size(20, 22);
            this.FBACred2.TabIndex = 116;
            this.FBACred2.Tag = "112";
            this.FBACred2.Text = "2";
            this.FBACred2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACred2.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBACred1
            // 
            this.FBACred1.BackColor = System.Drawing.Color.Red;
            this.FBACred1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACred1.ForeColor = System.Drawing.Color.White;
            this.FBACred1.Location = new System.Drawing.Point(172, 152);
            this.FBACred1.Name = "FBACred1";
            this.FBACred1.Size = new System.Drawing.Size(20, 22);
            this.FBACred1.TabIndex = 115;
            this.FBACred1.Tag = "111";
            this.FBACred1.Text = "1";
            this.FBACred1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACred1.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBACred0
            // 
            this.FBACred0.BackColor = System.Drawing.Color.Red;
            this.FBACred0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACred0.ForeColor = System.Drawing.Color.White;
            this.FBACred0.Location = new System.Drawing.Point(146, 152);
            this.FBACred0.Name = "FBACred0";
            this.FBACred0.Size = new System.Drawing.Size(20, 22);
            this.FBACred0.TabIndex = 114;
            this.FBACred0.Tag = "110";
            this.FBACred0.Text = "0";
            this.FBACred0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACred0.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // lbRED
            // 
            this.lbRED.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbRED.Location = new System.Drawing.Point(142, 130);
            this.lbRED.Name = "lbRED";
            this.lbRED.Size = new System.Drawing.Size(106, 49);
            this.lbRED.TabIndex = 113;
            this.lbRED.Text = "Red";
            this.lbRED.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FBACbright
            // 
            this.FBACbright.BackColor = System.Drawing.Color.LightCyan;
            this.FBACbright.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FBACbright.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.FBACbright.FormattingEnabled = true;
            this.FBACbright.Location = new System.Drawing.Point(44, 150);
            this.FBACbright.Name = "FBACbright";
            this.FBACbright.Size = new System.Drawing.Size(86, 23);
            this.FBACbright.TabIndex = 14;
            this.FBACbright.SelectedIndexChanged += new System.EventHandler(this.FBACbright_SelectedIndexChanged);
            // 
            // lbBRT1
            // 
            this.lbBRT1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbBRT1.Location = new System.Drawing.Point(36, 130);
            this.lbBRT1.Name = "lbBRT1";
            this.lbBRT1.Size = new System.Drawing.Size(100, 49);
            this.lbBRT1.TabIndex = 128;
            this.lbBRT1.Text = "Brightness";
            this.lbBRT1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbFDOACT
            // 
            this.lbFDOACT.Location = new System.Drawing.Point(6, 104);
            this.lbFDOACT.Name = "lbFDOACT";
            this.lbFDOACT.Size = new System.Drawing.Size(205, 16);
            this.lbFDOACT.TabIndex = 82;
            this.lbFDOACT.Text = "Feedback on Active";
            // 
            // lbPRD
            // 
            this.lbPRD.Location = new System.Drawing.Point(163, 73);
            this.lbPRD.Name = "lbPRD";
            this.lbPRD.Size = new System.Drawing.Size(69, 16);
            this.lbPRD.TabIndex = 111;
            this.lbPRD.Text = "Period:";
            this.lbPRD.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbCYC
            // 
            this.lbCYC.Location = new System.Drawing.Point(321, 73);
            this.lbCYC.Name = "lbCYC";
            this.lbCYC.Size = new System.Drawing.Size(69, 16);
            this.lbCYC.TabIndex = 110;
            this.lbCYC.Text = "Cycle:";
            this.lbCYC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbDTY
            // 
            this.lbDTY.Location = new System.Drawing.Point(6, 73);
            this.lbDTY.Name = "lbDTY";
            this.lbDTY.Size = new System.Drawing.Size(69, 16);
            this.lbDTY.TabIndex = 105;
            this.lbDTY.Text = "Duty:";
            this.lbDTY.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FBTcycle
            // 
            this.FBTcycle.BackColor = System.Drawing.Color.LightCyan;
            this.FBTcycle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FBTcycle.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.FBTcycle.FormattingEnabled = true;
            this.FBTcycle.Items.AddRange(new object[] {
            "1 cycle",
            "2 cycles",
            "3 cycles",
            "Endless"});
            this.FBTcycle.Location = new System.Drawing.Point(396, 70);
            this.FBTcycle.Name = "FBTcycle";
            this.FBTcycle.Size = new System.Drawing.Size(78, 23);
            this.FBTcycle.TabIndex = 13;
            this.FBTcycle.SelectedIndexChanged += new System.EventHandler(this.FBTcycle_SelectedIndexChanged);
            // 
            // lbTMC
            // 
            this.lbTMC.Location = new System.Drawing.Point(6, 45);
            this.lbTMC.Name = "lbTMC";
            this.lbTMC.Size = new System.Drawing.Size(205, 16);
            this.lbTMC.TabIndex = 109;
            this.lbTMC.Text = "Timing Control";
            this.lbTMC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FBTperiod
            // 
            this.FBTperiod.BackColor = System.Drawing.Color.LightCyan;
            this.FBTperiod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FBTperiod.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.FBTperiod.FormattingEnabled = true;
            this.FBTperiod.Items.AddRange(new object[] {
            "0.5 S",
            "1.0 S",
            "1.5 S",
            "2.0 S",
            "2.5 S",
            "3.0 S",
            "3.5 S",
            "4.0 S"});
            this.FBTperiod.Location = new System.Drawing.Point(238, 70);
            this.FBTperiod.Name = "FBTperiod";
            this.FBTperiod.Size = new System.Drawing.Size(78, 23);
            this.FBTperiod.TabIndex = 12;
            this.FBTperiod.SelectedIndexChanged += new System.EventHandler(this.FBTperiod_SelectedIndexChanged);
            // 
            // FBTduty
            // 
            this.FBTduty.BackColor = System.Drawing.Color.LightCyan;
            this.FBTduty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FBTduty.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.FBTduty.FormattingEnabled = true;
            this.FBTduty.Items.AddRange(new object[] {
            "12.5 %",
            "25.0 %",
            "37.5 %",
            "50.0 %",
            "62.5 %",
            "75.0 %",
            "87.5 %",
            "100 %"});
            this.FBTduty.Location = new System.Drawing.Point(81, 70);
            this.FBTduty.Name = "FBTduty";
            this.FBTduty.Size = new System.Drawing.Size(78, 23);
            this.FBTduty.TabIndex = 11;
            this.FBTduty.SelectedIndexChanged += new System.EventHandler(this.FBTduty_SelectedIndexChanged);
            // 
            // btnINAC
            // 
            this.btnINAC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnINAC.Location = new System.Drawing.Point(359, 6);
            this.btnINAC.Name = "btnINAC";
            this.btnINAC.Size = new System.Drawing.Size(110, 32);
            this.btnINAC.TabIndex = 3;
            this.btnINAC.Text = "Deactivate";
            this.btnINAC.UseVisualStyleBackColor = true;
            this.btnINAC.Click += new System.EventHandler(this.button6_Click);
            // 
            // btnACT
            // 
            this.btnACT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnACT.Location = new System.Drawing.Point(243, 6);
            this.btnACT.Name = "btnACT";
            this.btnACT.Size = new System.Drawing.Size(110, 32);
            this.btnACT.TabIndex = 2;
            this.btnACT.Text = "Activate";
            this.btnACT.UseVisualStyleBackColor = true;
            this.btnACT.Click += new System.EventHandler(this.button7_Click);
            // 
            // lbADV
            // 
            this.lbADV.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbADV.Location = new System.Drawing.Point(36, 185);
            this.lbADV.Name = "lbADV";
            this.lbADV.Size = new System.Drawing.Size(100, 49);
            this.lbADV.TabIndex = 161;
            this.lbADV.Text = "Audio Volume";
            this.lbADV.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbADP
            // 
            this.lbADP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbADP.Location = new System.Drawing.Point(142, 185);
            this.lbADP.Name = "lbADP";
            this.lbADP.Size = new System.Drawing.Size(100, 49);
            this.lbADP.TabIndex = 162;
            this.lbADP.Text = "Audio Pitch";
            this.lbADP.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FBact
            // 
            this.FBact.EditableColor = System.Drawing.Color.LightCyan;
            this.FBact.FocusedColor = System.Drawing.Color.Transparent;
            this.FBact.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.FBact.LeftAlight = true;
            this.FBact.Location = new System.Drawing.Point(25, 5);
            this.FBact.Name = "FBact";
            this.FBact.ReadOnly = false;
            this.FBact.Size = new System.Drawing.Size(160, 20);
            this.FBact.TabIndex = 1;
            this.FBact.Tag = "1000";
            this.FBact.Text = "Activated";
            this.FBact.TickColor = System.Drawing.SystemColors.ControlText;
            this.FBact.UseVisualStyleBackColor = true;
            this.FBact.CheckedChanged += new System.EventHandler(this.FBact_CheckedChanged);
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(310, 196);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(31, 32);
            this.button1.TabIndex = 165;
            this.button1.Text = "A";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Location = new System.Drawing.Point(347, 196);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(31, 32);
            this.button2.TabIndex = 166;
            this.button2.Text = "A";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label19
            // 
            this.label19.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label19.Image = global::mivanor.agv4.Properties.Resources.tbl_up_down_2Rev;
            this.label19.Location = new System.Drawing.Point(442, 329);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(30, 30);
            this.label19.TabIndex = 214;
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label19.Click += new System.EventHandler(this.label19_Click);
            // 
            // label22
            // 
            this.label22.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label22.Image = global::mivanor.agv4.Properties.Resources.tbl_up_down_2;
            this.label22.Location = new System.Drawing.Point(406, 329);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(30, 30);
            this.label22.TabIndex = 213;
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label22.Click += new System.EventHandler(this.label22_Click);
            // 
            // FeedbackActionControls
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label44);
            this.Controls.Add(this.label43);
            this.Controls.Add(this.FBact);
            this.Controls.Add(this.FBIAblue3);
            this.Controls.Add(this.FBIAblue2);
            this.Controls.Add(this.FBIAblue1);
            this.Controls.Add(this.btnACT);
            this.Controls.Add(this.FBIAblue0);
            this.Controls.Add(this.lbBLE2);
            this.Controls.Add(this.btnINAC);
            this.Controls.Add(this.FBIAgreen3);
            this.Controls.Add(this.FBIAgreen2);
            this.Controls.Add(this.FBIAgreen1);
            this.Controls.Add(this.FBIAgreen0);
            this.Controls.Add(this.lbGRN2);
            this.Controls.Add(this.FBIAred3);
            this.Controls.Add(this.FBTduty);
            this.Controls.Add(this.FBIAred2);
            this.Controls.Add(this.FBIAred1);
            this.Controls.Add(this.FBTperiod);
            this.Controls.Add(this.FBIAred0);
            this.Controls.Add(this.lbTMC);
            this.Controls.Add(this.lbRED2);
            this.Controls.Add(this.FBTcycle);
            this.Controls.Add(this.FBIAbright);
            this.Controls.Add(this.lbDTY);
            this.Controls.Add(this.lbBRT2);
            this.Controls.Add(this.lbCYC);
            this.Controls.Add(this.lbFDOINA);
            this.Controls.Add(this.lbPRD);
            this.Controls.Add(this.FBACapitch);
            this.Controls.Add(this.lbFDOACT);
            this.Controls.Add(this.FBACavolume);
            this.Controls.Add(this.FBACblue3);
            this.Controls.Add(this.FBACbright);
            this.Controls.Add(this.FBACblue2);
            this.Controls.Add(this.FBACblue1);
            this.Controls.Add(this.FBACred0);
            this.Controls.Add(this.FBACblue0);
            this.Controls.Add(this.FBACred1);
            this.Controls.Add(this.FBACred2);
            this.Controls.Add(this.FBACgreen3);
            this.Controls.Add(this.FBACred3);
            this.Controls.Add(this.FBACgreen2);
            this.Controls.Add(this.FBACgreen1);
            this.Controls.Add(this.FBACgreen0);
            this.Controls.Add(this.lbADP);
            this.Controls.Add(this.lbADV);
            this.Controls.Add(this.lbBRT1);
            this.Controls.Add(this.lbRED);
            this.Controls.Add(this.lbGRN);
            this.Controls.Add(this.lbBLE);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Name = "FeedbackActionControls";
            this.Size = new System.Drawing.Size(492, 387);
            this.ResumeLayout(false);

        }
    }
}
