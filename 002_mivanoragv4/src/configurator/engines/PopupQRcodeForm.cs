using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.implement.smpip;
using QRCoder;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace mivanor.agv4.configurator.engines {
    /// <summary>
    /// Shows the QR code that opens the gateway's phone user interface: the gateway's address
    /// and its id (UUIDs). No password or key goes into the code; the phone signs in as usual.
    /// </summary>
    public class PopupQRcodeForm : Form, LanguagChangable {
        private PictureBox pbCode;
        private Label lbText;
        private Button btnOK;

        public string CodeText { get; private set; }

        public PopupQRcodeForm(MivanorConfiguration cF, MivanorGateway gw) {
            var inf = gw.Cache.DeviceInformation;
            string host = "";
            int port = 0;
            if (gw.AccessLayer is AGV4SimpleIPAccessImp) {
                host = ((AGV4SimpleIPAccessImp)gw.AccessLayer).getLocalIP();
                port = ((AGV4SimpleIPAccessImp)gw.AccessLayer).getLocalPort();
            }
            // The port part is left out when the port is 0. UUIDs are uppercase hex without
            // padding: with port 8080 and UUIDs 0x1A2B and 0xFF the text ends ":8080/?id=1A2B:FF".
            CodeText = "http://" + host + (port > 0 ? ":" + port : "") + "/?id=" + inf.DeviceUUID1.ToString("X") + ":" + inf.DeviceUUID2.ToString("X");

            Text = "Auto Login QR-Code";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(360, 450);
            pbCode = new PictureBox { Name = "pbCode", Location = new Point(20, 10), Size = new Size(320, 320), SizeMode = PictureBoxSizeMode.Zoom };
            lbText = new Label { Name = "lbText", Location = new Point(10, 340), Size = new Size(340, 60), Text = CodeText };
            btnOK = new Button { Name = "btnOK", Text = "OK", Location = new Point(140, 405), Size = new Size(80, 30), DialogResult = DialogResult.OK };
            Controls.Add(pbCode);
            Controls.Add(lbText);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            // OK is both the accept and the cancel button, so Enter and Esc both close the dialog
            // with OK.
            CancelButton = btnOK;
            using (QRCodeGenerator gen = new QRCodeGenerator())
            using (QRCodeData data = gen.CreateQrCode(CodeText, QRCodeGenerator.ECCLevel.M)) {
                // Eight pixels per module; the Zoom picture box scales the image to fit its 320 by
                // 320 area.
                byte[] png = new PngByteQRCode(data).GetGraphic(8);
                // The stream stays open because an Image made by FromStream needs its stream for
                // as long as the image is used.
                pbCode.Image = Image.FromStream(new MemoryStream(png));
            }
            changeLanguageTextAtPost();
        }

        public void changeLanguageTextAtPost() {
            ToolDisplayLanguage.roundDisplayTextByName(this, "UIV4QRCodeForm");
        }
    }
}
