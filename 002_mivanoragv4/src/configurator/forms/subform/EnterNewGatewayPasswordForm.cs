using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using mivanor.agv4.configurator.util;

namespace mivanor.agv4.configurator.forms.subform
{
    /// <summary>
    /// Asks for a new gateway password, typed twice. After the dialog closes, nPSWD holds the
    /// accepted password, or is empty when the dialog was cancelled.
    /// </summary>
    public class EnterNewGatewayPasswordForm : Form
    {
        /// <summary>
        /// The gateway keeps at most 16 bytes of UTF-8 and pads the rest with spaces, so longer
        /// passwords or ones holding spaces cannot be stored as typed.
        /// </summary>
        private const int MaxPasswordBytes = 16;

        public TextBox nPSWD;
        private TextBox cPSWD;
        private TextBox oPSWD;
        private Label lbOld;
        private Label lbNew;
        private Label lbConfirm;
        private Label lbMsg;
        private AGCheckBox ckShow;
        private Button btnOkay;
        private Button btnCancel;

        private readonly string currentPassword;

        private readonly Dictionary<string, string> suplTexts = new Dictionary<string, string>
        {
            {"msgK1", "Please enter the new password."},
            {"msgK2", "The two passwords are not the same."},
            {"msgK3", "The password must not contain spaces."},
            {"msgK4", "The password is too long (at most 16 bytes)."},
            {"msgK5", "The new password is the same as the current one."}
        };

        /// <summary>
        /// currentPassword is the password in use; when it is not empty it is shown (masked) for
        /// reference, and entering it again as the new one is refused.
        /// </summary>
        public EnterNewGatewayPasswordForm(string currentPassword)
        {
            this.currentPassword = currentPassword ?? "";
            InitializeComponent();
            ToolDisplayLanguage.roundDisplayTextByName(this, "GATEWAYPASSWORD");
            ToolDisplayLanguage.roundDisplayTextOfSets(suplTexts, "GATEWAYPASSWORD");
            // Filled after the texts are translated, so the password is never taken for a label.
            oPSWD.Text = this.currentPassword;
        }

        private void InitializeComponent()
        {
            lbOld = new Label();
            oPSWD = new TextBox();
            lbNew = new Label();
            nPSWD = new TextBox();
            lbConfirm = new Label();
            cPSWD = new TextBox();
            ckShow = new AGCheckBox();
            lbMsg = new Label();
            btnOkay = new Button();
            btnCancel = new Button();
            SuspendLayout();

            int top = 16;
            bool hasOld = currentPassword.Length > 0;

            lbOld.Name = "lbOld";
            lbOld.Text = "Current password:";
            lbOld.SetBounds(16, top + 3, 130, 20);
            lbOld.Visible = hasOld;
            oPSWD.Name = "oPSWD";
            oPSWD.SetBounds(150, top, 200, 22);
            oPSWD.ReadOnly = true;
            oPSWD.UseSystemPasswordChar = true;
            oPSWD.TabStop = false;
            oPSWD.Visible = hasOld;
            if (hasOld)
            {
                top += 32;
            }

            lbNew.Name = "lbNew";
            lbNew.Text = "New password:";
            lbNew.SetBounds(16, top + 3, 130, 20);
            nPSWD.Name = "nPSWD";
            nPSWD.SetBounds(150, top, 200, 22);
            nPSWD.UseSystemPasswordChar = true;
            nPSWD.TabIndex = 0;
            nPSWD.TextChanged += password_TextChanged;
            top += 32;

            lbConfirm.Name = "lbConfirm";
            lbConfirm.Text = "Confirm password:";
            lbConfirm.SetBounds(16, top + 3, 130, 20);
            cPSWD.Name = "cPSWD";
            cPSWD.SetBounds(150, top, 200, 22);
            cPSWD.UseSystemPasswordChar = true;
            cPSWD.TabIndex = 1;
            cPSWD.TextChanged += password_TextChanged;
            top += 30;

            ckShow.Name = "ckShow";
            ckShow.Text = "Show characters";
            ckShow.SetBounds(150, top, 200, 22);
            ckShow.TabIndex = 2;
            ckShow.CheckedChanged += ckShow_CheckedChanged;
            top += 28;

            lbMsg.Name = "lbMsgX";
            lbMsg.Text = "";
            lbMsg.ForeColor = Color.Firebrick;
            lbMsg.SetBounds(16, top, 334, 20);
            top += 28;

            btnOkay.Name = "btnOkay";
            btnOkay.Text = "OK";
            btnOkay.SetBounds(170, top, 85, 28);
            btnOkay.TabIndex = 3;
            btnOkay.Click += btnOkay_Click;

            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            btnCancel.SetBounds(265, top, 85, 28);
            btnCancel.TabIndex = 4;
            btnCancel.DialogResult = DialogResult.Cancel;
            top += 44;

            AcceptButton = btnOkay;
            CancelButton = btnCancel;
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(368, top);
            Controls.AddRange(new Control[] { lbOld, oPSWD, lbNew, nPSWD, lbConfirm, cPSWD, ckShow, lbMsg, btnOkay, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "EnterNewGatewayPasswordForm";
            Text = "Change Gateway Password";
            ResumeLayout(false);
            PerformLayout();
        }

        private void ckShow_CheckedChanged(object sender, EventArgs e)
        {
            nPSWD.UseSystemPasswordChar = !ckShow.Checked;
            cPSWD.UseSystemPasswordChar = !ckShow.Checked;
            oPSWD.UseSystemPasswordChar = !ckShow.Checked;
        }

        private void password_TextChanged(object sender, EventArgs e)
        {
            lbMsg.Text = "";
        }

        /// <summary>
        /// The dialog closes only on an acceptable password; otherwise the reason is shown and
        /// the user can correct the entry.
        /// </summary>
        private void btnOkay_Click(object sender, EventArgs e)
        {
            string pw = nPSWD.Text.Trim();
            if (pw.Length == 0)
            {
                lbMsg.Text = suplTexts["msgK1"];
                nPSWD.Focus();
                return;
            }
            if (pw != cPSWD.Text.Trim())
            {
                lbMsg.Text = suplTexts["msgK2"];
                cPSWD.Focus();
                return;
            }
            foreach (char c in pw)
            {
                if (char.IsWhiteSpace(c))
                {
                    lbMsg.Text = suplTexts["msgK3"];
                    nPSWD.Focus();
                    return;
                }
            }
            if (Encoding.UTF8.GetByteCount(pw) > MaxPasswordBytes)
            {
                lbMsg.Text = suplTexts["msgK4"];
                nPSWD.Focus();
                return;
            }
            if (currentPassword.Length > 0 && pw == currentPassword)
            {
                lbMsg.Text = suplTexts["msgK5"];
                nPSWD.Focus();
                return;
            }

            nPSWD.Text = pw;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Callers read nPSWD after the dialog and treat an empty text as "no change", so every
        /// way of closing other than OK clears it.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                nPSWD.Text = "";
            }
            base.OnFormClosed(e);
        }
    }
}
