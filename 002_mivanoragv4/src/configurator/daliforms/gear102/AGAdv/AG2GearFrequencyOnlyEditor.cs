/*
 * Edits two 16-bit dimming range limits, stored little-endian in bytes 12–15 of memory bank 3 of a
 * DALI gear. Download reads the whole bank from the device on a wait form, and
 * UpdateDisplayContent decodes the bytes into the two boxes. Upload writes 0x55 to bank 3 offset 2
 * and then writes all four limit bytes. Editing a box writes the parsed value into the cached bank
 * and queues BackendUpdateRoutine, which sends just that byte pair. changeWorkingObject must run
 * first, because UpdateDisplayContent and loadData use actDevice and gateway without null checks.
 */
using mivanor.agv4.configurator.daliforms.gear102;
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.objs;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace mivanor.agv4.configurator.daliforms.gear102.AGAdv
{
    public partial class AG2GearFrequencyOnlyEditor : UserControl
    {
        /// <summary>
        /// Gear whose cached bank 3 is edited; it is null until changeWorkingObject runs.
        /// </summary>
        private DALI102Gear actDevice;
        private MivanorGateway gateway;
        private DALIChannelControl tpChnl;
        private uint selChannel;

        /// <summary>
        /// False until an edit has been queued since the last load or gear change; while it is
        /// false, the next queued write also repeats the offset-2 unlock byte.
        /// </summary>
        private bool unlocked;       // User's operation on unlocked
        /// <summary>
        /// Set while UpdateDisplayContent fills the text boxes, so the TextChanged handlers ignore
        /// those changes instead of rewriting memory and queuing writes.
        /// </summary>
        private bool stopHandleEvents;

        public delegate void SimpleHandler();


        private GroupBox[] grpBX_Fre;
        private GroupBoxReorder gboxReoder;

        //-----------------------------
         
        public AG2GearFrequencyOnlyEditor()
        {
            InitializeComponent();
            changeLanguageTextAtPost();

            // Reorder group boxes
            grpBX_Fre = new GroupBox[] { gbp2_1 };
            gboxReoder = new GroupBoxReorder(grpBX_Fre, panel2, components, lbGMRNG, 0);
            gboxReoder.changeGroupBox(grpBX_Fre);
        }

        // Just for the Multi-Language tool called "ToolDisplayLanguage"
        Dictionary<string, string> suplTexts = new Dictionary<string, string>()
        {
            { "msgK01", "Are you sure to upload this driver's advanced attributes? \r\nPlease, select Yes to continue."},
            { "msgK02", "Upload advance attributes"},
            { "msgK03", "Base Frequency: %1%MHz/%2% - %3%MHZ\r\nPWM Resolution: %4%\r\nPWM Frequency: %5%"},
        };

        public void changeLanguageTextAtPost()
        {
            ToolDisplayLanguage.roundDisplayTextByName(this, "ADVCVMonoPWMDriver_A");
            ToolDisplayLanguage.roundDisplayTextOfSets(suplTexts, "ADVCVMonoPWMDriver_A");
        }


        /// <summary>
        /// Binds the editor to a gear and its gateway and takes the channel control by the gear's
        /// ChannelID. It resets unlocked, so the first edit on this gear sends the unlock write
        /// again.
        /// </summary>
        public void changeWorkingObject(MivanorGateway gw, DALI102Gear g)
        {
            gateway = gw;
            actDevice = g;
            selChannel = g.ChannelID;
            tpChnl = gateway.Channels[(int)selChannel];

            gboxReoder.changeGroupBox(grpBX_Fre);

            unlocked = false;
            UpdateDisplayContent();
        }

        /// <summary>
        /// Decodes each limit as high byte times 256 plus low byte: Memory[12]=0x58 and
        /// Memory[13]=0x02 give 2*256+88 = 600. If bank 3 holds fewer than 16 bytes, the boxes keep
        /// their old text.
        /// </summary>
        public void UpdateDisplayContent()
        {
            stopHandleEvents = true;

            if (actDevice.Banks[3].Memory.Count >= 16)
            {
                int firstLimit = (actDevice.Banks[3].Memory[13] & 0xff);
                firstLimit = firstLimit * 256 + (actDevice.Banks[3].Memory[12] & 0xff);
                dmRange1.Text = firstLimit.ToString();

                int secondLimit = (actDevice.Banks[3].Memory[15] & 0xff);
                secondLimit = secondLimit * 256 + (actDevice.Banks[3].Memory[14] & 0xff);
                dmRange2.Text = secondLimit.ToString();
            }

            stopHandleEvents = false;
        }

        /// <summary>
        /// Download exits when there is no gear or fewer than four banks, and otherwise hands
        /// loadData and UpdateDisplayContent to the wait form runner.
        /// </summary>
        private void button52_Click(object sender, EventArgs e)
        {
            if (actDevice == null) return;
            if (actDevice.Banks.Count < 4) return;

            DaemonBackAccessManager.startProcessWaitForm(
                new ProcessingMessage.ProcessHandler(loadData),
                UpdateDisplayContent, actDevice, null, null);
        }
        public void loadData(ProcessingMessage pm)
        {
            unlocked = false;

            // Cleared first, so a disconnected gateway leaves the bank marked invalid; it is set
            // valid only when readWholeBank returns 2 or more.
            actDevice.Banks[3].DataIsValid = false;

            if (!gateway.isConnected())
            {
                return;
            }
            actDevice.Banks[3].DataIsValid =
                (gateway.Channels[(int)selChannel].CtrlGear.readWholeBank(actDevice, 3) >= 2);
        }

        /// <summary>
        /// Upload asks for confirmation with msgK01 and msgK02 and then runs saveData in a
        /// ProcessingMessage dialog; it needs at least 16 cached bytes in bank 3.
        /// </summary>
        private void button50_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(suplTexts["msgK01"], suplTexts["msgK02"], MessageBoxButtons.YesNo) !=
                System.Windows.Forms.DialogResult.Yes) return;

            if (actDevice == null) return;
            if (actDevice.Banks.Count < 4) return;
            if (actDevice.Banks[3].Memory.Count < 16) return;
            if (!actDevice.Banks[3].DataIsValid)
            {
                actDevice.Banks[3].DataIsValid = true;
            }

            ProcessingMessage pmg = new ProcessingMessage(saveData);
            pmg.ShowDialog();
        }

        public void saveData(ProcessingMessage pm)
        {
            if (actDevice == null) return;
            if (actDevice.Banks.Count < 4) return;
            if (actDevice.Banks[3].Memory.Count < 16) return;

            if (!gateway.isConnected())
            {
                return;
            }

            DALIAddress devAddr = actDevice.ShortAddress;

            // Bank Unlock - for writing memory
            byte[] bankBytes = actDevice.Banks[3].Memory.ToArray();
            // Writes 0x55 to bank 3 offset 2 before the limit bytes are sent; the limits come from
            // the cache, so they are the values last edited or downloaded.
            tpChnl.CtrlGear.writeBankMemory(devAddr, 3, 2, 0x55);

            // Update the content of the device memory
            int offset = 12;
            // 16 - 12 = 4 bytes, offsets 12 to 15, which hold both limits and are sent in one
            // write starting at offset 12.
            byte[] limitBytes = new byte[16 - offset];
            Array.Copy(bankBytes, offset, limitBytes, 0, limitBytes.Length);

            // A cancel after the unlock write stops before the limits are written.
            if (pm.Cancel.Value) return;
            tpChnl.CtrlGear.writeBankMemory(devAddr, 3, offset, limitBytes);
        }

        /// <summary>
        /// p1 must be a gear with an owner channel. p2 picks the byte pair: 12300 writes bytes
        /// 12–13, 12302 writes bytes 14–15, and any other value writes nothing. p3 greater than 0
        /// skips the offset-2 unlock write. The bytes are read from the cache when the routine
        /// runs.
        /// </summary>
        public static void BackendUpdateRoutine(object p1, int p2 = 0, int p3 = 0, int p4 = 0)
        {
            if (p1 == null) return;
            if (!(p1 is DALI102Gear)) return;

            DALI102Gear act = (DALI102Gear)p1;

            DALIChannelControl ctrl = act.OwnerChannel;
            if (ctrl == null) return;

            DALIAddress addr = act.ShortAddress;
            bool isKept = p3 > 0;

            // Dimming Controls
            if (p2 == 12300)
            {
                // Bank Unlock - for writing memory
                if (!isKept)
                {
                    ctrl.CtrlGear.writeBankMemory(addr, 3, 2, 0x55);
                }
                byte[] rbyt1 = new byte[] { act.Banks[3].Memory[12], act.Banks[3].Memory[13] };
                ctrl.CtrlGear.writeBankMemory(addr, 3, 12, rbyt1);

                return;
            }
            // Dimming Controls
            if (p2 == 12302)
            {
                // Bank Unlock - for writing memory
                if (!isKept)
                {
                    ctrl.CtrlGear.writeBankMemory(addr, 3, 2, 0x55);
                }
                byte[] rbyt1 = new byte[] { act.Banks[3].Memory[14], act.Banks[3].Memory[15] };
                ctrl.CtrlGear.writeBankMemory(addr, 3, 14, rbyt1);

                return;
            }
        }

        /// <summary>
        /// Stores the parsed box value little-endian: 600 gives Memory[12]=0x58 and
        /// Memory[13]=0x02. Values outside 0–65535 are cut to 16 bits, so 70000 becomes 4464 and -1
        /// becomes 65535. Non-numeric text changes nothing.
        /// </summary>
        private void dmRange1_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;

            if (actDevice == null) return;
            if (actDevice.Banks.Count < 4) return;
            if (actDevice.Banks[3].Memory.Count < 16) return;
            if (sender == null) return;

            int firstLimit = 600;
            if (!int.TryParse(dmRange1.Text, out firstLimit)) return;

            actDevice.Banks[3].Memory[12] = (byte)(firstLimit & 0xff);
            actDevice.Banks[3].Memory[13] = (byte)((firstLimit >> 8) & 0xff);


            // The queued call passes 1 once unlocked is set, so only the first edit since loading
            // or switching gear repeats the unlock write.
            DaemonBackAccessManager.addQueueControlNoRepeat(
                    new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine),
                    0, actDevice, 12300, (unlocked)?1:0);
            unlocked = true;
        }

        /// <summary>
        /// Works like dmRange1_TextChanged for the second limit, in bytes 14–15, queued with
        /// selector 12302.
        /// </summary>
        private void dmRange2_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;

            if (actDevice == null) return;
            if (actDevice.Banks.Count < 4) return;
            if (actDevice.Banks[3].Memory.Count < 16) return;
            if (sender == null) return;

            int secondLimit = 50;
            if (!int.TryParse(dmRange2.Text, out secondLimit)) return;

            actDevice.Banks[3].Memory[14] = (byte)(secondLimit & 0xff);
            actDevice.Banks[3].Memory[15] = (byte)((secondLimit >> 8) & 0xff);

            DaemonBackAccessManager.addQueueControlNoRepeat(
                    new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine),
                    0, actDevice, 12302, (unlocked) ? 1 : 0);
            unlocked = true;
        }

        /// <summary>
        /// Rewrites the box from the cached bytes, so leaving it shows the value actually stored:
        /// unparsable text reverts to the previous value, and 70000 shows as 4464.
        /// </summary>
        private void txtBox_Leave(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;

            if (actDevice == null) return;
            if (actDevice.Banks.Count < 4) return;
            if (actDevice.Banks[3].Memory.Count < 16) return;

            if (dmRange1 == sender)
            {
                int wvalLimit = (actDevice.Banks[3].Memory[13] & 0xff);
                wvalLimit = wvalLimit * 256 + (actDevice.Banks[3].Memory[12] & 0xff);
                dmRange1.Text = wvalLimit.ToString();
            }

            if (dmRange2 == sender)
            {
                int wvalLimit = (actDevice.Banks[3].Memory[15] & 0xff);
                wvalLimit = wvalLimit * 256 + (actDevice.Banks[3].Memory[14] & 0xff);
                dmRange2.Text = wvalLimit.ToString();
            }
        }

        /// <summary>
        /// Enter is consumed and handled like leaving the box, which refreshes its text from
        /// memory.
        /// </summary>
        private void txtBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                txtBox_Leave(sender, e);
            }
        }
    }
}
