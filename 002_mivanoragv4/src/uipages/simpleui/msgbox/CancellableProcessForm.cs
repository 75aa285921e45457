using System.Drawing;
using System.Windows.Forms;
using mivanor.agv4.uipages.simpleui.util;

namespace mivanor.agv4.uipages.simpleui.msgbox
{
    /// <summary>
    /// ProcessForm with a Cancel button: the job gets a cancel flag that the button sets and the
    /// label to report its progress on (through Invoke).
    /// </summary>
    public class CancellableProcessForm : ProcessForm
    {
        public new delegate void ProcessHandler(ref bool cancel, ref Label txt);

        private readonly ProcessHandler cHandler;
        private bool cancel;
        private Button btnCancel;

        public CancellableProcessForm(ProcessHandler handler)
        {
            cHandler = handler;
            btnCancel = new Button();
            btnCancel.Name = "btnCancel";
            btnCancel.Dock = DockStyle.Bottom;
            btnCancel.Height = 40;
            ColorUtil.generateButtonObject(btnCancel, DisplayLanguage.getDisplayText("P4_T86", "Cancel"), true);
            btnCancel.Click += (s, e) => { cancel = true; btnCancel.Enabled = false; };
            this.Controls.Add(btnCancel);
            this.ClientSize = new Size(420, 140);
        }

        protected override void runJob()
        {
            if (cHandler != null) cHandler(ref cancel, ref lbText);
        }
    }
}
