/*
 * Puts the stored values of the current instance back into its text boxes when a box loses focus
 * or Enter is pressed. Each box shows its stored field multiplied by a fixed factor of 50, 20 or
 * 10, or shows it unscaled. Leave and Enter handling share one routine, and the stopHandleEvents
 * flag is true only while that routine rewrites the text.
 */
using System;
using System.Windows.Forms;

using mivanor.agv4.configurator.util;
using mivanor.agv4.dali.objs;

namespace mivanor.agv4.configurator.daliforms.control103 {
    public partial class DALI103InstanceBasic : UserControl, LanguagChangable
    {

        /// <summary>
        /// Rewrites only the text box that raised the event, so any text the user typed is replaced
        /// by the stored value. Nothing is done until actInstance is set.
        /// </summary>
        private void txtBox_Leave(object sender, EventArgs e) {
            if (actInstance == null) {
                return;
            }

            // Set before any Text assignment and cleared after the last one, so the flag covers
            // every rewrite below.
            stopHandleEvents = true;
            if (sender.Equals(this.OCPdeadTimer)) {
                // A stored dead timer of 3 is shown as "150".
                this.OCPdeadTimer.Text = (actInstance.OccupancyDeadTimer * 50).ToString();
            }
            if (sender.Equals(this.OCPholdTimer)) {
                // A stored hold timer of 0 is shown as "1", not as 0 × 10; a stored 5 is shown as
                // "50".
                if (actInstance.OccupancyHoldTimer == 0) {
                    this.OCPholdTimer.Text = "1";
                } else {
                    this.OCPholdTimer.Text = (actInstance.OccupancyHoldTimer * 10).ToString();
                }
            }
            if (sender.Equals(this.OCPreportTimer)) {
                this.OCPreportTimer.Text = (actInstance.OccupancyReportTimer).ToString();
            }
            if (sender.Equals(this.OCPdetRange)) {
                this.OCPdetRange.Text = actInstance.OccupancyDetectRange.ToString();
            }
            if (sender.Equals(this.OCPdetSensitive)) {
                this.OCPdetSensitive.Text = actInstance.OccupancySensitivity.ToString();
            }
            if (sender.Equals(this.BTNshortTimer)) {
                // The three push-button timers use a factor of 20, so a stored 4 is shown as "80".
                this.BTNshortTimer.Text = (actInstance.PushButtonShortTimer * 20).ToString();
            }
            if (sender.Equals(this.BTNdoubleTimer)) {
                this.BTNdoubleTimer.Text = (actInstance.PushButtonDoubleTimer * 20).ToString();
            }
            if (sender.Equals(this.BTNrepeatTimer)) {
                this.BTNrepeatTimer.Text = (actInstance.PushButtonRepeatTimer * 20).ToString();
            }
            if (sender.Equals(this.BTNstuckTimer)) {
                // The stuck timer is not scaled, unlike the other push-button timers.
                this.BTNstuckTimer.Text = (actInstance.PushButtonStuckTimer).ToString();
            }

            if (sender.Equals(this.LTHdeadtimer)) {
                this.LTHdeadtimer.Text = (actInstance.LightDeadTimer * 50).ToString();
            }
            if (sender.Equals(this.LTHreporttimer)) {
                this.LTHreporttimer.Text = (actInstance.LightReportTimer).ToString();
            }
            if (sender.Equals(this.LTHhyteresis)) {
                this.LTHhyteresis.Text = actInstance.LightHysteresis.ToString();
            }
            if (sender.Equals(this.LTHhytmin)) {
                this.LTHhytmin.Text = actInstance.LightHysteresisMin.ToString();
            }

            if (sender.Equals(this.ABSdeadTimer)) {
                this.ABSdeadTimer.Text = (actInstance.AbsoluteDeadTimer * 50).ToString();
            }
            if (sender.Equals(this.ABSreportTimer)) {
                this.ABSreportTimer.Text = (actInstance.AbsoluteReportTimer).ToString();
            }

            if (sender.Equals(this.genFilter)) {
                this.genFilter.Text = actInstance.EventFilter.ToString();
            }
            stopHandleEvents = false;
        }


        private void txtBox_KeyDown(object sender, KeyEventArgs e) {
            // Enter runs the same rewrite as leaving the box, so the text is refreshed while focus
            // stays in the box. Marking the key handled stops its normal processing.
            if (e.KeyCode == Keys.Enter) {
                e.Handled = true;
                txtBox_Leave(sender, e);
            }
        }

        protected override void Dispose(bool disposing) {
            // The components container is disposed only on an explicit dispose and only when it
            // was created.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
