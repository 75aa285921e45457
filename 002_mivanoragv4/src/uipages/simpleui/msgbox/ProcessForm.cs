using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using mivanor.agv4.uipages.simpleui.util;

namespace mivanor.agv4.uipages.simpleui.msgbox
{
    /// <summary>
    /// Modal "please wait" box of the simple UI: runs its job on a worker thread when shown and
    /// closes when the job returns.
    /// </summary>
    public class ProcessForm : Form
    {
        public delegate void ProcessHandler();

        private readonly ProcessHandler handler;
        protected Label lbText;

        public ProcessForm(ProcessHandler handler)
        {
            this.handler = handler;
            buildForm();
        }

        /// <summary>
        /// For subclasses that override runJob. handler stays null, so the base runJob does
        /// nothing.
        /// </summary>
        protected ProcessForm()
        {
            buildForm();
        }

        private void buildForm()
        {
            lbText = new Label();
            lbText.Name = "lbText";
            lbText.Dock = DockStyle.Fill;
            lbText.TextAlign = ContentAlignment.MiddleCenter;
            lbText.Text = DisplayLanguage.getDisplayText("P4_T85", "Processing, please wait...");
            this.Controls.Add(lbText);
            this.ClientSize = new Size(420, 100);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.BackColor = ColorUtil.BackColor;
            this.ForeColor = ColorUtil.TextColor;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The job runs off the UI thread so the box keeps painting while it works. An
            // exception is logged, and the box still closes.
            Thread th = new Thread(() =>
            {
                try
                {
                    runJob();
                }
                catch (Exception ex)
                {
                    mivanor.agv4.uipages.UtilClass.logError(ex);
                }
                // Close is queued to the UI thread with BeginInvoke, because this runs on the
                // worker thread.
                if (!IsDisposed) BeginInvoke((Action)Close);
            });
            // A background thread does not keep the process alive once the UI exits.
            th.IsBackground = true;
            th.Start();
        }

        protected virtual void runJob()
        {
            if (handler != null) handler();
        }
    }
}
