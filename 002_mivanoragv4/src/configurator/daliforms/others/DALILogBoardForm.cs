using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.api;

namespace mivanor.agv4.configurator.daliforms.others
{
    /// <summary>
    /// The DALI log board: a window listing the event frames that the gateways of the working
    /// configuration report (time, gateway, channel, data). There is one board per program,
    /// reached through logBoard; closing it only hides it.
    /// </summary>
    public class DALILogBoardForm : Form
    {
        private static DALILogBoardForm board;

        /// <summary>
        /// The program's log board, made on first use (on the UI thread). The main window may set
        /// its own.
        /// </summary>
        public static DALILogBoardForm logBoard
        {
            get
            {
                if (board == null || board.IsDisposed)
                {
                    board = new DALILogBoardForm();
                }
                return board;
            }
            set
            {
                board = value;
            }
        }

        /// <summary>
        /// Rows kept in the list; older ones are dropped first.
        /// </summary>
        private const int MaxRows = 2000;

        private ListView lvLogs;
        private AGCheckBox ckPause;
        private Button btnClear;
        private Button btnClose;
        private Label lbGateways;
        private Timer flushTimer;

        private readonly DALIEventListener listener;
        /// <summary>
        /// Copy of the Pause box for the notifier threads.
        /// </summary>
        private volatile bool paused;
        private readonly List<MivanorGateway> watchedGateways = new List<MivanorGateway>();
        /// <summary>
        /// Rows received from the gateways' notifier threads, waiting for the UI timer.
        /// </summary>
        private readonly Queue<string[]> pendingRows = new Queue<string[]>();

        private readonly Dictionary<string, string> suplTexts = new Dictionary<string, string>
        {
            {"msgK1", "Time"},
            {"msgK2", "Gateway"},
            {"msgK3", "Channel"},
            {"msgK4", "Data"},
            {"msgK5", "Gateways: %1%"}
        };

        public DALILogBoardForm()
        {
            listener = new DALIEventListener(onGatewayEvent);
            InitializeComponent();
            ToolDisplayLanguage.roundDisplayTextByName(this, "DALILOGBOARD");
            ToolDisplayLanguage.roundDisplayTextOfSets(suplTexts, "DALILOGBOARD");
            lvLogs.Columns[0].Text = suplTexts["msgK1"];
            lvLogs.Columns[1].Text = suplTexts["msgK2"];
            lvLogs.Columns[2].Text = suplTexts["msgK3"];
            lvLogs.Columns[3].Text = suplTexts["msgK4"];
            lbGateways.Text = suplTexts["msgK5"].Replace("%1%", "0");
        }

        private void InitializeComponent()
        {
            lvLogs = new ListView();
            ckPause = new AGCheckBox();
            btnClear = new Button();
            btnClose = new Button();
            lbGateways = new Label();
            flushTimer = new Timer();
            SuspendLayout();

            lvLogs.Name = "lvLogs";
            lvLogs.View = View.Details;
            lvLogs.FullRowSelect = true;
            lvLogs.GridLines = true;
            lvLogs.HideSelection = false;
            lvLogs.Columns.Add("Time", 150);
            lvLogs.Columns.Add("Gateway", 180);
            lvLogs.Columns.Add("Channel", 70);
            lvLogs.Columns.Add("Data", 260);
            lvLogs.SetBounds(8, 8, 684, 400);
            lvLogs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lvLogs.Font = new Font(FontFamily.GenericMonospace, 9f);

            lbGateways.Name = "lbGatewaysX";
            lbGateways.SetBounds(8, 422, 300, 20);
            lbGateways.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            ckPause.Name = "ckPause";
            ckPause.Text = "Pause";
            ckPause.SetBounds(330, 418, 110, 26);
            ckPause.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ckPause.CheckedChanged += ckPause_CheckedChanged;

            btnClear.Name = "btnClear";
            btnClear.Text = "Clear";
            btnClear.SetBounds(446, 416, 118, 28);
            btnClear.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClear.Click += btnClear_Click;

            btnClose.Name = "btnClose";
            btnClose.Text = "Close";
            btnClose.SetBounds(574, 416, 118, 28);
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.Click += btnClose_Click;

            flushTimer.Interval = 300;
            flushTimer.Tick += flushTimer_Tick;
            flushTimer.Enabled = true;

            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(700, 452);
            MinimumSize = new Size(480, 240);
            Controls.AddRange(new Control[] { lvLogs, lbGateways, ckPause, btnClear, btnClose });
            Name = "DALILogBoardForm";
            Text = "DALI Log Board";
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
        }

        /// <summary>
        /// Follows the gateways of the given configuration from now on: the board stops listening
        /// to the gateways it followed before and listens to each gateway in the configuration,
        /// so a changed channel count or gateway list is picked up. A null configuration only
        /// stops the listening.
        /// </summary>
        public void setWorkingGateway(MivanorConfiguration cnf)
        {
            lock (watchedGateways)
            {
                foreach (MivanorGateway gw in watchedGateways)
                {
                    try
                    {
                        gw.unregisterNotifyListeners(listener);
                    }
                    catch (Exception)
                    {
                    }
                }
                watchedGateways.Clear();

                if (cnf != null)
                {
                    foreach (MivanorGateway gw in cnf.Gateways)
                    {
                        if (gw == null || watchedGateways.Contains(gw))
                        {
                            continue;
                        }
                        try
                        {
                            gw.registerNotifyListeners(listener);
                            watchedGateways.Add(gw);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                lbGateways.Text = suplTexts["msgK5"].Replace("%1%", watchedGateways.Count.ToString());
            }
        }

        /// <summary>
        /// Called on a gateway's notifier thread. It must not throw, since the access layer drops
        /// a listener that does. Event frames are D5 D5 len ch|0xC0 sn sn FF data.. crc; the
        /// channel is the low five bits of byte 3 and the data runs from byte 7 to the byte
        /// before the check byte.
        /// </summary>
        private void onGatewayEvent(MivanorGateway gw, byte[] data, DateTime time)
        {
            try
            {
                if (paused || data == null)
                {
                    return;
                }

                string gwName = gw == null ? "" : gw.Cache.DeviceInformation.DeviceName;
                if (gw != null && string.IsNullOrEmpty(gwName))
                {
                    gwName = gw.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_CONNECTION, "");
                }

                string channel = data.Length > 3 ? (data[3] & 0x1F).ToString() : "";
                int end = data.Length > 2 ? Math.Min(data.Length - 1, data[2] + 2) : data.Length;
                int start = data.Length > 7 ? 7 : 0;
                StringBuilder sb = new StringBuilder();
                for (int i = start; i < end; i++)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(' ');
                    }
                    sb.Append(data[i].ToString("X2"));
                }

                string[] row = new string[] { time.ToString("yyyy-MM-dd HH:mm:ss.fff"), gwName, channel, sb.ToString() };
                lock (pendingRows)
                {
                    pendingRows.Enqueue(row);
                    while (pendingRows.Count > MaxRows)
                    {
                        pendingRows.Dequeue();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Moves the waiting rows into the list on the UI thread, newest at the bottom.
        /// </summary>
        private void flushTimer_Tick(object sender, EventArgs e)
        {
            string[][] rows;
            lock (pendingRows)
            {
                if (pendingRows.Count == 0)
                {
                    return;
                }
                rows = pendingRows.ToArray();
                pendingRows.Clear();
            }

            lvLogs.BeginUpdate();
            foreach (string[] row in rows)
            {
                lvLogs.Items.Add(new ListViewItem(row));
            }
            while (lvLogs.Items.Count > MaxRows)
            {
                lvLogs.Items.RemoveAt(0);
            }
            lvLogs.EndUpdate();
            if (Visible && lvLogs.Items.Count > 0)
            {
                lvLogs.EnsureVisible(lvLogs.Items.Count - 1);
            }
        }

        private void ckPause_CheckedChanged(object sender, EventArgs e)
        {
            paused = ckPause.Checked;
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            lock (pendingRows)
            {
                pendingRows.Clear();
            }
            lvLogs.Items.Clear();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Closing by the user only hides the board, so it keeps collecting; when the program
        /// ends it is closed for real and stops listening.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing && !CommonAttributes.ClosingApp)
            {
                e.Cancel = true;
                Hide();
                return;
            }
            base.OnFormClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                flushTimer.Enabled = false;
                flushTimer.Dispose();
                setWorkingGateway(null);
            }
            base.Dispose(disposing);
        }
    }
}
