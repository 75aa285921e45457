/*
 * Edits three dry-contact switch settings and a short-period time held in memory bank 3 of a
 * DALI102Gear. changeWorkingObject must run first; until then every handler returns early because
 * actDevice is null. Download reads the whole bank in the background and then refills the
 * controls. Each edit writes straight into the cached bank memory and queues a one-byte device
 * write through BackendUpdateRoutine. Upload writes offsets 5–6 and 8–9 in bulk after a
 * confirmation. stopHandleEvents keeps code-driven control updates from being written back, and
 * unlocked decides whether a queued write is preceded by writing 0x55 to offset 2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.objs;

namespace mivanor.agv4.configurator.daliforms.gear102.AGAdv
{
    public partial class AG2GearDrySwitch3 : UserControl
    {
        /// <summary>
        /// Gear being edited and the gateway whose channel list supplies tpChnl; both are set
        /// together in changeWorkingObject.
        /// </summary>
        DALI102Gear? actDevice = null;
        MivanorGateway? gateway = null;

        /// <summary>
        /// Channel of the gear, looked up by its ChannelID; saveData writes through it, while
        /// queued writes use the gear's own OwnerChannel instead.
        /// </summary>
        DALIChannelControl? tpChnl = null;
        uint selChannel = 0;
        /// <summary>
        /// False until the first write is queued for the current gear; queued writes pass it on as
        /// p3 so that only the first of them writes 0x55 to offset 2.
        /// </summary>
        bool unlocked = false;

        /// <summary>
        /// Set while code assigns control values, so the change handlers return without touching
        /// memory or queueing writes.
        /// </summary>
        bool stopHandleEvents = false;

        GroupBox[] groupBoxs;
        GroupBoxReorder gboxReoder;

        /// <summary>
        /// Message box texts; changeLanguageTextAtPost may replace these entries with
        /// display-language versions.
        /// </summary>
        private Dictionary<string, string> suplTexts = new Dictionary<string, string>
        {
               {"msgK01", "Are you sure to upload this driver's advanced attributes? \r\nPlease, select Yes to continue."},
               {"msgK02", "Upload advance attributes"},
               {"msgK03", "Please, make sure that the connected LED module can be operated at this driver's max output!\r\nPlease, select Yes to continue"},
               {"msgK04", "Warning"}
        };

        // Dry Contact switch 1
        private readonly int SW1_POS = 9;
        // Dry Contact switch 2
        private readonly int SW2_POS = 10;
        // Dry Contact switch 3
        private readonly int SW3_POS = 8;


        /// <summary>
        /// GroupBoxReorder is built after InitializeComponent because it takes gbp2_1, panel2,
        /// components and lbDMAct, which exist only once that call has run.
        /// </summary>
        public AG2GearDrySwitch3()
        {
            InitializeComponent();
            changeLanguageTextAtPost();

            groupBoxs = new GroupBox[] { gbp2_1 };
            gboxReoder = new GroupBoxReorder(groupBoxs, panel2, components, lbDMAct, 0);
        }

        public void changeLanguageTextAtPost()
        {
            ToolDisplayLanguage.roundDisplayTextByName(this, "ADVDrySwitchDriver_A");

            ToolDisplayLanguage.roundDisplayTextOfSets(suplTexts, "ADVDrySwitchDriver_A");
        }

        public void changeWorkingObject(MivanorGateway gw, DALI102Gear g)
        {
            this.gateway = gw;
            this.actDevice = g;
            this.selChannel = g.ChannelID;
            this.tpChnl = this.gateway.Channels[(int)this.selChannel];
            this.unlocked = false;
            updateMivanorModeDataASDS();
        }

        /// <summary>
        /// Each switch byte holds action + mode * 3: a byte of 8 gives action 8 % 3 = 2 ("Pause")
        /// and mode 8 / 3 = 2 ("Short On"). A byte of 12 or more gives a mode index of 4 or higher,
        /// so that mode box keeps its old selection. The time is big-endian at offsets 5 and 6:
        /// bytes 5 and 220 show as 5 * 256 + 220 = 1500. If the bank has fewer than 16 bytes, no
        /// control changes.
        /// </summary>
        public void updateMivanorModeDataASDS()
        {
            stopHandleEvents = true;
            if (actDevice.Banks[3].Memory.Count >= 16)
            {
                int v;

                v = (actDevice.Banks[3].Memory[SW1_POS]) % 3;
                if (v < agDS1Action.Items.Count) agDS1Action.SelectedIndex = v;
                v = (actDevice.Banks[3].Memory[SW1_POS]) / 3;
                if (v < agDS1Mode.Items.Count) agDS1Mode.SelectedIndex = v;

                v = (actDevice.Banks[3].Memory[SW2_POS]) % 3;
                if (v < agDS1Action.Items.Count) agDS2Action.SelectedIndex = v;
                v = (actDevice.Banks[3].Memory[SW2_POS]) / 3;
                if (v < agDS1Mode.Items.Count) agDS2Mode.SelectedIndex = v;

                v = (actDevice.Banks[3].Memory[SW3_POS]) % 3;
                if (v < agDS1Action.Items.Count) agDS3Action.SelectedIndex = v;
                v = (actDevice.Banks[3].Memory[SW3_POS]) / 3;
                if (v < agDS1Mode.Items.Count) agDS3Mode.SelectedIndex = v;

                agontime.Text = ((actDevice.Banks[3].Memory[5] * 256) + (actDevice.Banks[3].Memory[6])).ToString();
            }
            stopHandleEvents = false;
        }

        /// <summary>
        /// Download: after loadData finishes in the background, updateMivanorModeDataASDS is passed
        /// as the handler to run next, which refills the controls from the freshly read bank.
        /// </summary>
        private void button52_Click(object sender, EventArgs e)
        {
            if (actDevice == null) return;
            if (actDevice.Banks.Count < 4) return;

            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(loadData), new DaemonBackAccessManager.SimpleHandler(this.updateMivanorModeDataASDS), actDevice);
        }


        // run in background, do not update ui !!
        public void loadData(ProcessingMessage pm)
        {
            // The bank is marked invalid before the connection check, so a disconnected gateway
            // leaves it invalid; it becomes valid only if readWholeBank returns 2 or more.
            actDevice.Banks[3].DataIsValid = false;
            if (!gateway.isConnected()) return;

            // it takes time! 
            actDevice.Banks[3].DataIsValid = gateway.Channels[(int)this.selChannel].CtrlGear.readWholeBank(actDevice, 3) >= 2;// 2 bytes of Data !
        }

        /// <summary>
        /// Wired to both agDS1Action and agDS1Mode. Selecting "Light On" (1) with "Short Off" (3)
        /// stores 1 + 3 * 3 = 10 at offset 9. The queue code 0x3000 | 9 = 0x3009 tells
        /// BackendUpdateRoutine which offset to write.
        /// </summary>
        private void agDSMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (actDevice == null) return;
            if (actDevice.Banks.Count < 4) return;
            if (actDevice.Banks[3].Memory.Count < 16) return;

            if (sender == null) return;

            int v;
            v = (agDS1Action.SelectedIndex % 3) + (agDS1Mode.SelectedIndex * 3);

            actDevice.Banks[3].Memory[SW1_POS] = (byte)v;

            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, actDevice, 0x3000 | SW1_POS, unlocked ? 1 : 0);

            this.unlocked = true;

        }

        /// <summary>
        /// Upload asks for confirmation before the device checks, and it marks the cached bank
        /// valid so the bulk write can proceed.
        /// </summary>
        private void button50_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(suplTexts["msgK01"], suplTexts["msgK02"], MessageBoxButtons.YesNo) != DialogResult.Yes) return;

            if (actDevice == null) return;
            if (actDevice.Banks.Count < 4) return;
            if (actDevice.Banks[3].Memory.Count < 16) return;
            if (!actDevice.Banks[3].DataIsValid) actDevice.Banks[3].DataIsValid = true;

            ProcessingMessage procMsgForm = new ProcessingMessage(new ProcessingMessage.ProcessHandler(saveData));
            procMsgForm.ShowDialog();
        }

        /// <summary>
        /// Writes 0x55 to offset 2, then bytes 5–6 and bytes 8–9 as two blocks; pm.Cancel is
        /// checked before each block, so a cancel can leave only part of the data written.
        /// </summary>
        public void saveData(ProcessingMessage pm)
        {
            if (actDevice == null) return;
            if (this.actDevice.Banks.Count < 4) return;
            if (this.actDevice.Banks[3].Memory.Count < 16) return;
            if (!gateway.isConnected()) return;

            DALIAddress devAddr = actDevice.ShortAddress;

            byte[] bankBytes;

            bankBytes = actDevice.Banks[3].Memory.ToArray();
            tpChnl.CtrlGear.writeBankMemory(devAddr, 3, 2, 0x55);


            // 5~6
            int startAddr = 5;
            byte[] partial_memory = new byte[7 - startAddr];
            Array.Copy(bankBytes, startAddr, partial_memory, 0, partial_memory.Length);

            if (pm.Cancel.Value) return;
            tpChnl.CtrlGear.writeBankMemory(devAddr, 3, startAddr, partial_memory);


            // 8~9
            startAddr = 8;
            partial_memory = new byte[10 - startAddr];
            Array.Copy(bankBytes, startAddr, partial_memory, 0, partial_memory.Length);

            if (pm.Cancel.Value) return;
            tpChnl.CtrlGear.writeBankMemory(devAddr, 3, startAddr, partial_memory);


        }

        /// <summary>
        /// Splits the number into a high byte at offset 5 and a low byte at offset 6; non-numeric
        /// text is ignored. 70000 is stored as 17 and 112, which read back as 4464.
        /// </summary>
        private void agontime_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (actDevice == null) return;
            if (actDevice.Banks.Count < 4) return;
            if (actDevice.Banks[3].Memory.Count < 16) return;

            if (sender == null) return;

            int v;
            if (!int.TryParse(agontime.Text, out v)) return;

            actDevice.Banks[3].Memory[5] = (byte)(v >> 8);
            actDevice.Banks[3].Memory[6] = (byte)(v);

            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, actDevice, 0x3005, unlocked ? 1 : 0);
            this.unlocked = true;
            // unlocked is already true here, so the write for offset 6 never repeats the 0x55
            // write that the offset-5 write may have queued.
            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, actDevice, 0x3006, unlocked ? 1 : 0);
            this.unlocked = true;

        }

        /// <summary>
        /// Wired to agDS2Action and agDS2Mode; it encodes them as in agDSMode_SelectedIndexChanged
        /// and queues offset 10 (code 0x300A).
        /// </summary>
        private void agDS2Mode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (actDevice == null) return;
            if (actDevice.Banks.Count < 4) return;
            if (actDevice.Banks[3].Memory.Count < 16) return;

            if (sender == null) return;

            int v;
            v = (agDS2Action.SelectedIndex % 3) + (agDS2Mode.SelectedIndex * 3);

            actDevice.Banks[3].Memory[SW2_POS] = (byte)v;

            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, actDevice, 0x3000 | SW2_POS, unlocked ? 1 : 0);

            this.unlocked = true;

        }

        /// <summary>
        /// Wired to agDS3Action and agDS3Mode; it queues offset 8 (code 0x3008).
        /// </summary>
        private void agDS3Mode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (actDevice == null) return;
            if (actDevice.Banks.Count < 4) return;
            if (actDevice.Banks[3].Memory.Count < 16) return;

            if (sender == null) return;

            int v;
            v = (agDS3Action.SelectedIndex % 3) + (agDS3Mode.SelectedIndex * 3);

            actDevice.Banks[3].Memory[SW3_POS] = (byte)v;

            DaemonBackAccessManager.addQueueControlNoRepeat(new DaemonBackAccessManager.SimpleParameterHandler(BackendUpdateRoutine), 0, actDevice, 0x3000 | SW3_POS, unlocked ? 1 : 0);

            this.unlocked = true;

        }

        // communication only need to be handled globally!
        public static void BackendUpdateRoutine(Object p1, int p2 = 0, int p3 = 0, int p4 = 0)
        {
            if (p1 == null) return;

            if (!(p1 is DALI102Gear)) return;
            DALI102Gear dev = (DALI102Gear)p1;

            DALIChannelControl? tpChnl;
            DALIAddress devAddr;

            tpChnl = dev.OwnerChannel;
            if (tpChnl == null) return;
            devAddr = dev.ShortAddress;



            int codeGroup;
            bool alreadyUnlocked;

            alreadyUnlocked = p3 > 0;
            codeGroup = p2 & 0xFF00;


            if (codeGroup == 0x3000)
            {
                int offset = p2 & 0xFF;

                if (!alreadyUnlocked)
                {
                    tpChnl.CtrlGear.writeBankMemory(devAddr, 3, 2, 0x55);
                }
                tpChnl.CtrlGear.writeBankMemory(devAddr, 3, offset, dev.Banks[3].Memory[offset]);
            }
        }

        /// <summary>
        /// Rewrites the text from bytes 5 and 6, so invalid or out-of-range input is replaced by
        /// the value actually stored; stopHandleEvents stops that rewrite from queueing another
        /// write.
        /// </summary>
        private void txtBox_Leave(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (actDevice == null) return;
            if (actDevice.Banks.Count < 4) return;
            if (actDevice.Banks[3].Memory.Count < 16) return;

            stopHandleEvents = true;
            if (agontime == sender)
            {
                agontime.Text = ((actDevice.Banks[3].Memory[5] * 256) + (actDevice.Banks[3].Memory[6])).ToString();
            }
            stopHandleEvents = false;
        }

        /// <summary>
        /// Enter does the same resync as leaving the box; marking the key handled stops it from
        /// being processed further.
        /// </summary>
        private void txtBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                txtBox_Leave(sender, e);
            }
        }

        public delegate void SimpleHandler();

    }
}
