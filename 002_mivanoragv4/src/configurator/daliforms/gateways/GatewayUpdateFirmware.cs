/*
 * Runs a gateway firmware upgrade from a dialog. The constructor decodes a firmware image bundled
 * as a resource and shows the gateway's version next to the image's version. The Start button runs
 * firmwareUpdateProcess on a worker thread, which enables update mode, clears thread auto-start,
 * erases flash, streams the middle image blocks into 64-byte flash pages through appendAndWrite,
 * and then sends the device key bytes plus the last block to completeFirmwareUpdate before
 * rebooting. The worker reaches the form only through Invoke, and the shared fmupdatecancel flag
 * lets the Close button stop it between steps.
 */
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.api;
using mivanor.agv4.dali.config;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace mivanor.agv4.configurator.daliforms.gateways
{
    public class GatewayUpdateFirmware : Form, LanguagChangable
    {
        public MivanorGateway gateway = null;

        /// <summary>
        /// Decoded image; its BlockByteData, bk0DeviceKeyByte, VersionCode and VersionDate feed
        /// both the header text and the upload.
        /// </summary>
        private Firmware105FileDecoder file105;

        private Dictionary<String, String> suplTexts = new Dictionary<String, String>() {
            { "msgK11","\r\nWarning! \n\n---------------\r\nFirmware upgrade will erase all your smart engine's configuration!\r\nYou will need to upload all its parameters after upgrade!\r\n---------------\r\n" },
            { "msgK12","Gateway's firmware version: " },
            { "msgK13","Unknown" },
            { "msgK14","Cancel" },
            { "msgK15","Start..." },
            { "msgK16","\r\nUnable to connect to the gateway or start firmware update proccess." },
            { "msgK17","\r\nStep - Erase all flash pages." },
            { "msgK18","\r\nStep - Upload new firmware image." },
            { "msgK19","\r\nStep - Upload finished. " },
            { "msgK20","\r\nStep - Gateway reboot and update.\r\n--------\r\nIt may take few minutes to completed. Please wait till its indicator to turn on.\r\n\r\n" },
            { "msgK21","Close" },
            { "msgK22","Tool's firmware version:    " }
        };

        public GatewayUpdateFirmware(MivanorGateway g)
        {
            InitializeComponent();
            // Runs before the header is built, so preMsg uses the texts as left by the language
            // pass.
            changeLanguageTextAtPost();
            gateway = g;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine(suplTexts["msgK11"]);

            file105 = new Firmware105FileDecoder();
            // Chooses the image by access layer type: an AGV4SimpleIPAccessImp layer gets
            // IPV4Firmware, and any other layer or a null gateway gets USBFirmware.
            file105.decodeFirmwareFile(new System.IO.StringReader(g != null && g.AccessLayer is mivanor.agv4.implement.smpip.AGV4SimpleIPAccessImp ? Properties.Resources.IPV4Firmware : Properties.Resources.USBFirmware));

            if (gateway != null)
            {
                // Prints the top byte and the next byte of VersionCode as major.minor, so
                // 0x0203xxxx shows as 2.3, followed by the date.
                sb.AppendLine(suplTexts["msgK12"] + (gateway.Cache.DeviceInformation.VersionCode >> 24 & 0x000000FF) + "." + (gateway.Cache.DeviceInformation.VersionCode >> 16 & 0x000000FF) + " - " + gateway.Cache.DeviceInformation.VersionDate.ToString());
            }
            else
            {
                sb.AppendLine(suplTexts["msgK12"] + suplTexts["msgK13"]);
            }
            sb.AppendLine(suplTexts["msgK22"] + (file105.VersionCode >> 24 & 0x000000FF) + "." + (file105.VersionCode >> 16 & 0x000000FF) + " - " + file105.VersionDate.ToString());
            sb.AppendLine();

            // Kept so that each Start can reset the text box to this header before appending
            // progress.
            preMsg = sb.ToString();
            textBox1.Text = preMsg;
        }

        /// <summary>
        /// Close doubles as Cancel. While btnStart is hidden a run is in progress, so the click
        /// only raises fmupdatecancel, and the worker stops at its next check after any page write
        /// already under way.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (btnStart.Visible) this.Close();
            else
                fmupdatecancel = true;
        }

        private void FullAutoAddressForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void button1_Click(object sender, EventArgs e)
        {
            progressBar1.Visible = true;
            // Hiding Start is how button2_Click tells that a run is in progress.
            btnStart.Visible = false;
            btnClose.Text = suplTexts["msgK14"];
            fmupdatecancel = false;

            textBox1.Text = preMsg;
            textBox1.AppendText(suplTexts["msgK15"]);

            Thread t = new Thread(firmwareUpdateProcess);
            t.Start();
        }

        /// <summary>
        /// Worker-only state: codeaddr is the flash address of the next page, and codebuf holds
        /// bytes that do not yet fill a 64-byte page. Both are reset before the upload loop.
        /// </summary>
        private int codeaddr;
        private List<byte> codebuf = new List<byte>();
        private bool fmupdatecancel = false;

        /// <summary>
        /// Each step checks fmupdatecancel and may return early. Any return or exception still runs
        /// finally, which restores the buttons, so the dialog is ready for another attempt even if
        /// the erase was already sent.
        /// </summary>
        private void firmwareUpdateProcess()
        {
            try
            {
                // If update mode cannot be enabled, nothing is erased; the message is shown and
                // finally restores the buttons.
                if (!gateway.SmartEngineV4.enableFirmwareUpdate((gateway.Cache.DeviceInformation.getV4AccessKey())))
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        textBox1.AppendText(suplTexts["msgK16"]);
                    });
                    return;
                }
                if (fmupdatecancel) return;
                this.Invoke((MethodInvoker)delegate
                {
                    progressBar1.Value = 1;
                    textBox1.AppendText(suplTexts["msgK17"]);
                });
                // A false result (no gateway, no thread information or no storage information)
                // ends the run without a message.
                if (!stopAllThreadsAndErase()) return;
                if (fmupdatecancel) return;
                this.Invoke((MethodInvoker)delegate
                {
                    progressBar1.Value = 5;
                    textBox1.AppendText(suplTexts["msgK18"]);
                });
                codeaddr = 0;
                codebuf.Clear();
                // Skips blocks 0 and Count-1; the last block goes to completeFirmwareUpdate
                // afterwards. Progress runs from 5 toward 100: with 11 blocks, cx = 9 gives 5 +
                // 855/10 = 90 by integer division.
                for (int cx = 1; cx < file105.BlockByteData.Count - 1; cx++)
                {
                    if (fmupdatecancel) return;
                    appendAndWrite(file105.BlockByteData[cx]);
                    this.Invoke((MethodInvoker)delegate
                    {
                        progressBar1.Value = 5 + (cx * 95 / (file105.BlockByteData.Count - 1));
                    });
                }
                if (fmupdatecancel) return;
                // Flushes a final partial page, zero-padded, so the device only receives whole
                // 64-byte pages; 20 leftover bytes are followed by 44 zeros.
                if (codebuf.Count > 0)
                {
                    while (codebuf.Count < 64) codebuf.Add(0x00);
                    gateway.SmartEngineV4.writeFlashPage(codeaddr, codebuf.ToArray(), 0, 64);
                    codeaddr = codeaddr + 64;
                    codebuf.Clear();
                }
                if (fmupdatecancel) return;
                this.Invoke((MethodInvoker)delegate
                {
                    progressBar1.Value = 97;
                    textBox1.AppendText(suplTexts["msgK19"]);
                });
                List<byte> nbuf = new List<byte>();
                nbuf.AddRange(file105.bk0DeviceKeyByte);
                byte[] lastbuf = file105.BlockByteData[file105.BlockByteData.Count - 1];
                // Slices the payload the same way as appendAndWrite: the big-endian length comes
                // from bytes 0 and 1, then indices 15 up to length-2 are copied.
                uint blockLength = (uint)((lastbuf[0] * 256) + lastbuf[1]);
                for (int x = 15; x < blockLength - 2; x++)
                {
                    nbuf.Add(lastbuf[x]);
                }
                gateway.SmartEngineV4.completeFirmwareUpdate(nbuf, 0, nbuf.Count);
                gateway.SmartEngineV4.reboot((gateway.Cache.DeviceInformation.getV4AccessKey()));

                this.Invoke((MethodInvoker)delegate
                {
                    progressBar1.Value = 100;
                    textBox1.AppendText(suplTexts["msgK20"]);
                });

            }
            catch (Exception ex)
            {
                // Goes through invokeIfOpen because the form may have closed while the thread ran.
                invokeIfOpen(delegate
                {
                    textBox1.AppendText("\r\n" + ex.Message);
                });
            }
            finally
            {
                invokeIfOpen(delegate
                {
                    progressBar1.Visible = false;
                    btnStart.Visible = true;
                    btnClose.Text = suplTexts["msgK21"];
                    // button1_Click clears the flag again before the next run.
                    fmupdatecancel = true;
                });
            }
        }

        /// <summary>
        /// Reads a big-endian length from the first two bytes and appends bytes 15 to length-3 to
        /// codebuf, writing each full 64-byte page as it fills and carrying the remainder into the
        /// next block. Example: length 0x0110 = 272 appends 255 bytes, so an empty buffer yields
        /// three pages and 63 carried bytes.
        /// </summary>
        private void appendAndWrite(byte[] cds)
        {
            uint blockLength = (uint)((cds[0] * 256) + cds[1]);
            for (int x = 15; x < blockLength - 2; x++)
            {
                codebuf.Add(cds[x]);
                if (codebuf.Count >= 64)
                {
                    gateway.SmartEngineV4.writeFlashPage(codeaddr, codebuf.ToArray(), 0, 64);
                    codeaddr = codeaddr + 64;
                    codebuf.RemoveRange(0, 64);
                }
            }
        }

        /// <summary>
        /// Invokes only while the form has a live handle. ObjectDisposedException and
        /// InvalidOperationException from a form closing at that moment are ignored, so the
        /// worker's finally block cannot throw.
        /// </summary>
        private void invokeIfOpen(MethodInvoker m)
        {
            try
            {
                if (!IsDisposed && IsHandleCreated) this.Invoke(m);
            }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { }
        }

        private String preMsg = "";

        /// <summary>
        /// Clears AutoStart on each thread configuration below tci.MaxThread that has it set, stops
        /// all threads, re-reads storage information into the cache, and erases flash from 0 for
        /// FlashStorageSize. Returns false when the gateway, the thread information or the storage
        /// information is null.
        /// </summary>
        private bool stopAllThreadsAndErase()
        {
            if (gateway == null) return false;
            ThreadControlInformation tci = gateway.SmartEngineV4.getSmartEngineInformation();
            if (tci == null) return false;
            for (int cx = 0; cx < tci.MaxThread; cx++)
            {
                ThreadConfiguration tc = gateway.SmartEngineV4.getThreadConfigs(cx);
                if (tc.AutoStart)
                {
                    tc.AutoStart = false;
                    gateway.SmartEngineV4.setThreadConfigs(cx, tc);
                }
            }
            gateway.SmartEngineV4.stopAllThread();
            gateway.Cache.DeviceInformation.StorageInfo = gateway.SmartEngineV4.getStoragetInformation();
            if (gateway.Cache.DeviceInformation.StorageInfo == null) return false;
            gateway.SmartEngineV4.eraseFlashMemory(0, gateway.Cache.DeviceInformation.StorageInfo.FlashStorageSize);

            return true;
        }

        /// <summary>
        /// Bound to a hidden button. Skips the erase and upload, sends the device key bytes
        /// together with the whole last block, including its two length bytes, and then reboots.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (!gateway.SmartEngineV4.enableFirmwareUpdate((gateway.Cache.DeviceInformation.getV4AccessKey())))
            {
                return;
            }
            List<byte> nbuf = new List<byte>();
            nbuf.AddRange(file105.bk0DeviceKeyByte);
            nbuf.AddRange(file105.BlockByteData[file105.BlockByteData.Count - 1]);
            gateway.SmartEngineV4.completeFirmwareUpdate(nbuf, 0, nbuf.Count);
            gateway.SmartEngineV4.reboot((gateway.Cache.DeviceInformation.getV4AccessKey()));
        }

        public void changeLanguageTextAtPost()
        {
            ToolDisplayLanguage.roundDisplayTextByName(this, "GATEWAYFWUPDATE");
            ToolDisplayLanguage.roundDisplayTextOfSets(suplTexts, "GATEWAYFWUPDATE");
        }

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnClose = new Button();
            this.textBox1 = new TextBox();
            this.btnStart = new Button();
            this.button3 = new Button();
            this.progressBar1 = new ProgressBar();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Location = new Point(502, 299);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(150, 32);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.button2_Click);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = SystemColors.Window;
            this.textBox1.BorderStyle = BorderStyle.FixedSingle;
            this.textBox1.Font = new Font("Consolas", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new Point(12, 12);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = ScrollBars.Both;
            this.textBox1.Size = new Size(640, 237);
            this.textBox1.TabIndex = 7;
            // 
            // btnStart
            // 
            this.btnStart.FlatStyle = FlatStyle.Flat;
            this.btnStart.Location = new Point(12, 299);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new Size(150, 32);
            this.btnStart.TabIndex = 8;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new EventHandler(this.button1_Click);
            // 
            // button3
            // 
            this.button3.FlatStyle = FlatStyle.Flat;
            this.button3.Location = new Point(168, 299);
            this.button3.Name = "button3";
            this.button3.Size = new Size(150, 32);
            this.button3.TabIndex = 9;
            this.button3.Text = "Start";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Visible = false;
            this.button3.Click += new EventHandler(this.button3_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new Point(12, 255);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(640, 38);
            this.progressBar1.TabIndex = 10;
            this.progressBar1.Visible = false;
            // 
            // GatewayUpdateFirmware
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = SystemColors.Window;
            this.ClientSize = new Size(664, 342);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.btnClose);
            this.Font = new Font("Microsoft JhengHei", 9F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "GatewayUpdateFirmware";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Gateway Firmware Update";
            this.FormClosing += new FormClosingEventHandler(this.FullAutoAddressForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Button btnClose;
        private TextBox textBox1;
        private Button btnStart;
        private Button button3;
        private ProgressBar progressBar1;
    }
}
