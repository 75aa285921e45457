using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using mivanor.agv4.dali.objs;

namespace mivanor.agv4.configurator.util
{
    /// <summary>
    /// Modal wait form. When shown it runs its job on a worker thread and closes itself when the
    /// job returns. The job reads its inputs from Parameter1..3, reports through setMessage and
    /// appendStatusReport, and polls isCancel (or hands on ref Cancel.Value). A job that wrote a
    /// status report leaves the form open, so the report can be read, until Close is clicked.
    /// </summary>
    public class ProcessingMessage : Form, ProcessStatusControl
    {
        public delegate void ProcessHandler(ProcessingMessage pm);

        private const string LANGUAGE_SET = "PROCESSINGMSG";

        #region widgets_layouts
        private Label lbMessage;
        private ProgressBar pgBusy;
        private TextBox tbReport;
        private Button btnCancel;
        #endregion

        /// <summary>
        /// Set by the Cancel button or by closing the window while the job runs.
        /// </summary>
        public readonly CancelObject Cancel = new CancelObject();

        public object Parameter1;
        public object Parameter2;
        public object Parameter3;

        private readonly ProcessHandler handler;
        private Thread worker;
        private bool finished;
        private bool hasReport;
        private Exception failure;

        private Dictionary<string, string> suplTexts = new Dictionary<string, string>
        {
            { "msgWait", "Processing, please wait..." },
            { "msgCancelling", "Cancelling..." },
            { "msgClose", "Close" },
            { "msgFailed", "The operation failed:" }
        };

        public ProcessingMessage(ProcessHandler handler)
        {
            this.handler = handler;
            InitializeComponent();
            ToolDisplayLanguage.roundDisplayTextByName(this, LANGUAGE_SET);
            ToolDisplayLanguage.roundDisplayTextOfSets(suplTexts, LANGUAGE_SET);
            lbMessage.Text = suplTexts["msgWait"];
        }

        #region ProcessStatusControl

        public bool isCancel()
        {
            return Cancel.Value;
        }

        public ref bool getCancelObject()
        {
            return ref Cancel.Value;
        }

        /// <summary>
        /// Replaces the one-line message. Safe to call from the worker thread.
        /// </summary>
        public void setMessage(string msg)
        {
            runOnForm(() => lbMessage.Text = msg ?? "");
        }

        /// <summary>
        /// Adds a line to the report box, which appears with the first line. Safe to call from the
        /// worker thread.
        /// </summary>
        public void appendStatusReport(string msg)
        {
            hasReport = true;
            runOnForm(() =>
            {
                if (!tbReport.Visible)
                {
                    // The button is anchored to the bottom, so it moves below the report box.
                    this.ClientSize = new Size(this.ClientSize.Width, 330);
                    tbReport.Visible = true;
                }
                tbReport.AppendText((msg ?? "") + Environment.NewLine);
            });
        }

        #endregion

        /// <summary>
        /// Runs act on the UI thread without waiting for it. Before the window exists (or after it
        /// is gone) the call is made directly, or dropped once the form is disposed.
        /// </summary>
        private void runOnForm(Action act)
        {
            if (IsDisposed) return;
            if (!IsHandleCreated || !InvokeRequired)
            {
                act();
                return;
            }
            try
            {
                BeginInvoke(act);
            }
            catch (InvalidOperationException)
            {
                // The window was destroyed between the check and the call.
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (worker != null) return;
            worker = new Thread(runJob);
            worker.IsBackground = true;
            worker.Name = "ProcessingMessage";
            worker.Start();
        }

        private void runJob()
        {
            try
            {
                if (handler != null) handler(this);
            }
            catch (Exception ex)
            {
                failure = ex;
            }
            runOnForm(jobFinished);
        }

        /// <summary>
        /// UI-thread end of the job: shows a failure, then closes, or waits for Close when the
        /// job left a report.
        /// </summary>
        private void jobFinished()
        {
            finished = true;
            if (failure != null)
            {
                MessageBox.Show(this, suplTexts["msgFailed"] + Environment.NewLine + failure.Message,
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            if (hasReport && failure == null)
            {
                pgBusy.Style = ProgressBarStyle.Blocks;
                pgBusy.Value = pgBusy.Maximum;
                btnCancel.Text = suplTexts["msgClose"];
                btnCancel.Enabled = true;
                return;
            }
            DialogResult = Cancel.Value ? DialogResult.Cancel : DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (finished)
            {
                DialogResult = Cancel.Value ? DialogResult.Cancel : DialogResult.OK;
                Close();
                return;
            }
            requestCancel();
        }

        private void requestCancel()
        {
            Cancel.Value = true;
            btnCancel.Enabled = false;
            lbMessage.Text = suplTexts["msgCancelling"];
        }

        /// <summary>
        /// While the job runs, the user closing the window only asks the job to stop; the window
        /// stays until the job returns. Closing for any other reason (program exit) is let through.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (worker != null && !finished && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                if (!Cancel.Value) requestCancel();
            }
            base.OnFormClosing(e);
        }

        private void InitializeComponent()
        {
            this.lbMessage = new Label();
            this.pgBusy = new ProgressBar();
            this.tbReport = new TextBox();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lbMessage
            // 
            this.lbMessage.AutoEllipsis = true;
            this.lbMessage.Location = new Point(12, 12);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new Size(416, 36);
            this.lbMessage.TextAlign = ContentAlignment.MiddleLeft;
            this.lbMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // 
            // pgBusy
            // 
            this.pgBusy.Location = new Point(12, 54);
            this.pgBusy.Name = "pgBusy";
            this.pgBusy.Size = new Size(416, 18);
            this.pgBusy.Style = ProgressBarStyle.Marquee;
            this.pgBusy.MarqueeAnimationSpeed = 40;
            this.pgBusy.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // 
            // tbReport
            // 
            this.tbReport.Location = new Point(12, 80);
            this.tbReport.Multiline = true;
            this.tbReport.Name = "tbReport";
            this.tbReport.ReadOnly = true;
            this.tbReport.ScrollBars = ScrollBars.Vertical;
            this.tbReport.Size = new Size(416, 200);
            this.tbReport.Visible = false;
            this.tbReport.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(328, 84);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(100, 28);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // ProcessingMessage
            // 
            this.ClientSize = new Size(440, 124);
            this.Controls.Add(this.lbMessage);
            this.Controls.Add(this.pgBusy);
            this.Controls.Add(this.tbReport);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProcessingMessage";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Processing";
            this.ResumeLayout(false);
        }
    }
}
