/*
 * A WinForms panel that shows and edits fields of memory bank 3 of one DALI102Gear: a PWM timer
 * setting at offsets 22 to 24, a special dimming block at 27 to 31 and protection values at 12 to
 * 17. changeWorkingObject binds the gateway, device, base clock and layout, then
 * UpdateDisplayContent fills the text boxes from the cached bank bytes. Each TextChanged handler
 * converts the typed value into bytes of that cache and queues BackendUpdateRoutine, which writes
 * the changed bytes to the gear through its owner channel. Download and the per-group arrow labels
 * read bank 3, whole or in ranges, inside a wait form and then refresh the display. Upload and the
 * other arrow labels write fixed byte ranges, each preceded by writing 85 at offset 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.objs;

namespace mivanor.agv4.configurator.daliforms.gear102.AGAdv
{
	public class AG2GearFrequencyChangeable : UserControl
	{
		public delegate void SimpleHandler();

		/// <summary>
		/// Gear whose cached bank 3 bytes are shown and edited; it stays null until
		/// changeWorkingObject runs, and the click and text handlers check it before touching
		/// memory.
		/// </summary>
		private DALI102Gear actDevice;

		/// <summary>
		/// Gateway used for the connection checks and reads in the load routines and the connection
		/// check in the save routines.
		/// </summary>
		private MivanorGateway gateway;

		/// <summary>
		/// Channel at index selChannel of the gateway, used by the confirmed save routines;
		/// BackendUpdateRoutine instead uses the gear's own OwnerChannel.
		/// </summary>
		private DALIChannelControl tpChnl;

		private uint selChannel;

		/// <summary>
		/// Passed to BackendUpdateRoutine as p3 so that only the first queued edit sends the
		/// offset-2 write; it is reset to false whenever a device is bound or bank 3 is downloaded
		/// again.
		/// </summary>
		private bool unlocked;

		/// <summary>
		/// True while UpdateDisplayContent sets box texts, so the TextChanged handlers skip and a
		/// display refresh is not queued as a write.
		/// </summary>
		private bool stopHandleEvents = false;

		/// <summary>
		/// Four layouts chosen by optMode in changeWorkingObject: the frequency group alone, or
		/// with the special dimmer group, the protection group, or both.
		/// </summary>
		private GroupBox[] grpBX_FreSpelMd;

		private GroupBox[] grpBX_FreSMDPrt;

		private GroupBox[] grpBX_FrePrt;

		private GroupBox[] grpBX_Fre;

		private GroupBoxReorder gboxReoder;

		private IContainer components;

		private Button lbUPLD;

		private Button lbDWN;

		private GroupBox gbp2_1;

		private Label label3;

		private TextBox dmFGTxt;

		private Label lbTGFEQ;

		private Panel panel1;

		private Panel panel2;

		private Label label1;

		private GroupBox gbp2_2;

		private TextBox spLimit;

		private Label lbTGLMT;

		private TextBox dmRange2;

		private Label label4;

		private TextBox dmRange1;

		private Label lbGMRNG;

		private GroupBox gbp2_3;

		private TextBox opnWLoop;

		private Label lbOpChk;

		private TextBox otMxI;

		private Label lbMSCK;

		private TextBox opnChkPeriod;

		private Label lbMxCrt;

		private Label lbMAOF;

		private TextBox otMxOffI;

		private Label lbCNTs;

		private TextBox phyMinLv;

		private Label lbPHMin;

		private Label lbMAMX;

		private Button button1;

		/// <summary>
		/// Clock in Hz from which the PWM frequency is derived; 16000000 unless changeWorkingObject
		/// supplies a positive value.
		/// </summary>
		private int BaseFrequency = 16000000;

		private Label label2;

		private Label label5;

		private Label label8;

		private Label label9;

		private Label label6;

		private Label label7;

		/// <summary>
		/// Message templates; msgK03 holds %1% to %5% placeholders that the frequency display code
		/// fills with base MHz, divider, divided clock MHz, period count and output frequency.
		/// </summary>
		private readonly Dictionary<string, string> suplTexts = new Dictionary<string, string>
		{
			{
				"msgK01",
				"Are you sure to upload this driver's advanced attributes? \r\nPlease, select Yes to continue."
			},
			{ "msgK02", "Upload advance attributes" },
			{
				"msgK03",
				"Base Frequency: %1%MHz/%2% - %3%MHZ\r\nPWM Resolution: %4%\r\nPWM Frequency: %5%"
			}
		};

		/// <summary>
		/// Bank 3 offsets of the PWM period count (low and high byte) and of the clock divider,
		/// which is stored as the divider minus one.
		/// </summary>
		private readonly int PWMRosul_POS_L = 22;

		private readonly int PWMRosul_POS_H = 23;

		private readonly int PWMScale_POS = 24;

		/// <summary>
		/// The layout arrays are built after InitializeComponent because they hold the
		/// designer-created group boxes; the frequency and special-dimmer groups show until
		/// changeWorkingObject picks a layout.
		/// </summary>
		public AG2GearFrequencyChangeable()
		{
			InitializeComponent();
			changeLanguageTextAtPost();
			grpBX_Fre = new GroupBox[1] { gbp2_1 };
			grpBX_FreSpelMd = new GroupBox[2] { gbp2_1, gbp2_2 };
			grpBX_FreSMDPrt = new GroupBox[3] { gbp2_1, gbp2_2, gbp2_3 };
			grpBX_FrePrt = new GroupBox[2] { gbp2_1, gbp2_3 };
			gboxReoder = new GroupBoxReorder(grpBX_FreSpelMd, panel2, components, lbTGFEQ, 0);
			gboxReoder.changeGroupBox(grpBX_FreSpelMd);
		}

		public void changeLanguageTextAtPost()
		{
			ToolDisplayLanguage.roundDisplayTextByName(this, "ADVCVMonoPWMDriver_A");
			ToolDisplayLanguage.roundDisplayTextOfSets(suplTexts, "ADVCVMonoPWMDriver_A");
		}

		/// <summary>
		/// optMode 1 shows all three groups, 2 frequency plus protection, 3 frequency plus special
		/// dimmer, any other value only the frequency group.
		/// </summary>
		public void changeWorkingObject(MivanorGateway gw, DALI102Gear g, int freq, int optMode)
		{
			gateway = gw;
			actDevice = g;
			selChannel = g.ChannelID;
			BaseFrequency = freq;
			if (BaseFrequency <= 0)
			{
				BaseFrequency = 16000000;
			}
			// Indexes Channels by the gear's ChannelID, so the gateway must have a channel at that
			// index.
			tpChnl = gateway.Channels[(int)selChannel];
			if (optMode == 1)
			{
				gboxReoder.changeGroupBox(grpBX_FreSMDPrt);
			}
			else if (optMode == 2)
			{
				gboxReoder.changeGroupBox(grpBX_FrePrt);
			}
			else if (optMode == 3)
			{
				gboxReoder.changeGroupBox(grpBX_FreSpelMd);
			}
			else
			{
				gboxReoder.changeGroupBox(grpBX_Fre);
			}
			unlocked = false;
			UpdateDisplayContent();
		}

		/// <summary>
		/// Decodes bank 3 into the text boxes; when fewer than 32 bytes are cached it only toggles
		/// stopHandleEvents and leaves the boxes as they are.
		/// </summary>
		public void UpdateDisplayContent()
		{
			stopHandleEvents = true;
			if (actDevice.Banks[3].Memory.Count >= 32)
			{
				string text = suplTexts["msgK03"];
				// Example: byte 23 = 0xD0 and byte 22 = 0x55 give 53333 counts; byte 24 = 2 gives
				// divider 3; with 16 MHz the divided clock is 5333333 Hz and the output 5333333 /
				// 53333 = 100 Hz.
				int periodCounts = (actDevice.Banks[3].Memory[PWMRosul_POS_H] & 0xFF) * 256;
				periodCounts += actDevice.Banks[3].Memory[PWMRosul_POS_L] & 0xFF;
				int divider = actDevice.Banks[3].Memory[PWMScale_POS];
				divider++;
				// Keeps both divisions below from dividing by zero; a stored count of 0 is shown
				// as 1.
				if (divider <= 0)
				{
					divider = 1;
				}
				if (periodCounts <= 0)
				{
					periodCounts = 1;
				}
				int dividedClock = BaseFrequency / divider;
				int outputFrequency = dividedClock / periodCounts;
				dmFGTxt.Text = outputFrequency.ToString();
				label1.Text = text.Replace("%1%", (BaseFrequency / 1000000).ToString()).Replace("%2%", divider.ToString()).Replace("%3%", (dividedClock / 1000000).ToString())
					.Replace("%4%", periodCounts.ToString())
					.Replace("%5%", outputFrequency.ToString());
				// Offsets 28-29 and 30-31 are read as little-endian 16-bit values; offset 13 is
				// shown times 50 and offsets 16 and 17 times 100, matching the divisions in their
				// TextChanged handlers.
				spLimit.Text = actDevice.Banks[3].Memory[27].ToString();
				dmRange1.Text = (((actDevice.Banks[3].Memory[29] & 0xFF) * 256) + (actDevice.Banks[3].Memory[28] & 0xFF)).ToString();
				dmRange2.Text = (((actDevice.Banks[3].Memory[31] & 0xFF) * 256) + (actDevice.Banks[3].Memory[30] & 0xFF)).ToString();
				phyMinLv.Text = actDevice.Banks[3].Memory[15].ToString();
				opnWLoop.Text = actDevice.Banks[3].Memory[12].ToString();
				opnChkPeriod.Text = (actDevice.Banks[3].Memory[13] * 50).ToString();
				otMxI.Text = (actDevice.Banks[3].Memory[16] * 100).ToString();
				otMxOffI.Text = (actDevice.Banks[3].Memory[17] * 100).ToString();
			}
			stopHandleEvents = false;
		}

		/// <summary>
		/// Download button: passes loadData and UpdateDisplayContent to the wait form, so the
		/// display is rebuilt from whatever the read stored.
		/// </summary>
		private void button52_Click(object sender, EventArgs e)
		{
			if (actDevice != null && actDevice.Banks.Count >= 4)
			{
				DaemonBackAccessManager.startProcessWaitForm(loadData, UpdateDisplayContent, actDevice);
			}
		}

		/// <summary>
		/// DataIsValid is cleared first so it stays false when the gateway is disconnected; it
		/// becomes true only when readWholeBank returns 2 or more.
		/// </summary>
		public void loadData(ProcessingMessage pm)
		{
			unlocked = false;
			actDevice.Banks[3].DataIsValid = false;
			if (gateway.isConnected())
			{
				actDevice.Banks[3].DataIsValid = gateway.Channels[(int)selChannel].CtrlGear.readWholeBank(actDevice, 3) >= 2;
			}
		}

		/// <summary>
		/// Upload button: after a Yes it marks the cache valid even if no read succeeded and runs
		/// saveData in a modal ProcessingMessage; saveData checks again for 32 bytes and a
		/// connection and does nothing otherwise.
		/// </summary>
		private void button50_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(suplTexts["msgK01"], suplTexts["msgK02"], MessageBoxButtons.YesNo) == DialogResult.Yes && actDevice != null && actDevice.Banks.Count >= 4 && actDevice.Banks[3].Memory.Count >= 16)
			{
				if (!actDevice.Banks[3].DataIsValid)
				{
					actDevice.Banks[3].DataIsValid = true;
				}
				new ProcessingMessage(saveData).ShowDialog();
			}
		}

		/// <summary>
		/// Writes from a snapshot array: 85 at offset 2, then the frequency bytes, then the special
		/// dimmer bytes; the cancel flag is checked between writes, so a cancel stops the remaining
		/// ones.
		/// </summary>
		public void saveData(ProcessingMessage pm)
		{
			if (actDevice != null && actDevice.Banks.Count >= 4 && actDevice.Banks[3].Memory.Count >= 32 && gateway.isConnected())
			{
				DALIAddress shortAddress = actDevice.ShortAddress;
				byte[] bank = actDevice.Banks[3].Memory.ToArray();
				tpChnl.CtrlGear.writeBankMemory(shortAddress, 3, 2, 85);
				int offset = PWMRosul_POS_L;
				// 25 - 22 = 3 bytes, covering offsets 22, 23 and 24.
				byte[] chunk = new byte[25 - offset];
				Array.Copy(bank, offset, chunk, 0, chunk.Length);
				if (!pm.Cancel.Value)
				{
					tpChnl.CtrlGear.writeBankMemory(shortAddress, 3, offset, chunk);
					offset = 27;
					// 32 - 27 = 5 bytes, covering offsets 27 to 31.
					chunk = new byte[32 - offset];
					Array.Copy(bank, offset, chunk, 0, chunk.Length);
					if (!pm.Cancel.Value)
					{
						tpChnl.CtrlGear.writeBankMemory(shortAddress, 3, offset, chunk);
					}
				}
			}
		}

		/// <summary>
		/// Runs on every keystroke in the frequency box; text that does not parse is ignored and
		/// zero or negative values are treated as 1 Hz.
		/// </summary>
		private void agontime_TextChanged(object sender, EventArgs e)
		{
			if (!stopHandleEvents && actDevice != null && actDevice.Banks.Count >= 4 && actDevice.Banks[3].Memory.Count >= 32 && sender != null && int.TryParse(dmFGTxt.Text, out var result))
			{
				if (result <= 0)
				{
					result = 1;
				}
				// Picks the smallest clock divider that keeps the period count at or below 65534,
				// since the count is stored in two bytes. With a 16 MHz base and 100 Hz typed:
				// 160000 counts is too many, divider 2 gives 80000, divider 3 gives 53333, so
				// 53333 counts and divider 3 are kept. A frequency above the base gives 1 count.
				int periodCounts = BaseFrequency / result;
				if (periodCounts <= 0)
				{
					periodCounts = 1;
				}
				int divider = 1;
				while (periodCounts > 65534)
				{
					divider++;
					periodCounts = BaseFrequency / (result * divider);
				}
				int dividedClock = BaseFrequency / divider;
				// The shown frequency is what the counts can reach, not the typed one: 7000 Hz
				// typed gives 16000000 / 7000 = 2285 counts and 16000000 / 2285 = 7002 Hz.
				int outputFrequency = dividedClock / periodCounts;
				string text = suplTexts["msgK03"];
				label1.Text = text.Replace("%1%", (BaseFrequency / 1000000).ToString()).Replace("%2%", divider.ToString()).Replace("%3%", (dividedClock / 1000000).ToString())
					.Replace("%4%", periodCounts.ToString())
					.Replace("%5%", outputFrequency.ToString());
				// Stored as divider minus one to match the +1 in UpdateDisplayContent, so divider
				// 3 is stored as 2.
				divider--;
				if (divider < 0)
				{
					divider = 0;
				}
				// The loop above keeps the count at or below 65534, so the high and low bytes hold
				// it fully.
				actDevice.Banks[3].Memory[PWMRosul_POS_H] = (byte)(periodCounts >> 8);
				actDevice.Banks[3].Memory[PWMRosul_POS_L] = (byte)periodCounts;
				actDevice.Banks[3].Memory[PWMScale_POS] = (byte)divider;
				// Code 12288 makes BackendUpdateRoutine send offsets 22 to 24 in one write;
				// unlocked becomes true after the first queued edit so later edits skip the
				// offset-2 write.
				DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actDevice, 12288, unlocked ? 1 : 0);
				unlocked = true;
			}
		}

		/// <summary>
		/// Queue worker: p1 is the gear, p2 is 12288 plus a bank 3 offset, p3 is nonzero when the
		/// offset-2 write was already sent. Codes 12288, 12316 and 12318 write grouped bytes
		/// (22-24, 28-29, 30-31); other codes below 12320 write the single byte at p2 - 12288, so
		/// 12315 writes offset 27; codes outside that range write nothing.
		/// </summary>
		public static void BackendUpdateRoutine(object p1, int p2 = 0, int p3 = 0, int p4 = 0)
		{
			if (p1 != null && p1 is DALI102Gear)
			{
				DALI102Gear gear = (DALI102Gear)p1;
				DALIChannelControl ownerChannel = gear.OwnerChannel;
				if (ownerChannel != null)
				{
					DALIAddress shortAddress = gear.ShortAddress;
					bool alreadyUnlocked = p3 > 0;
					switch (p2)
					{
					case 12288:
					{
						if (!alreadyUnlocked)
						{
							// Each branch writes 85 at offset 2 ahead of the data bytes unless p3
							// says it was already sent.
							ownerChannel.CtrlGear.writeBankMemory(shortAddress, 3, 2, 85);
						}
						byte[] data3 = new byte[3]
						{
							gear.Banks[3].Memory[22],
							gear.Banks[3].Memory[23],
							gear.Banks[3].Memory[24]
						};
						ownerChannel.CtrlGear.writeBankMemory(shortAddress, 3, 22, data3);
						break;
					}
					case 12316:
					{
						if (!alreadyUnlocked)
						{
							ownerChannel.CtrlGear.writeBankMemory(shortAddress, 3, 2, 85);
						}
						byte[] data2 = new byte[2]
						{
							gear.Banks[3].Memory[28],
							gear.Banks[3].Memory[29]
						};
						ownerChannel.CtrlGear.writeBankMemory(shortAddress, 3, 28, data2);
						break;
					}
					case 12318:
					{
						if (!alreadyUnlocked)
						{
							ownerChannel.CtrlGear.writeBankMemory(shortAddress, 3, 2, 85);
						}
						byte[] data = new byte[2]
						{
							gear.Banks[3].Memory[30],
							gear.Banks[3].Memory[31]
						};
						ownerChannel.CtrlGear.writeBankMemory(shortAddress, 3, 30, data);
						break;
					}
					default:
						if (p2 >= 12288 && p2 < 12320)
						{
							int offset = p2 - 12288;
							if (!alreadyUnlocked)
							{
								ownerChannel.CtrlGear.writeBankMemory(shortAddress, 3, 2, 85);
							}
							// Sends the one byte at the offset taken from the code, e.g. 12303 -
							// 12288 = 15.
							ownerChannel.CtrlGear.writeBankMemory(shortAddress, 3, offset, gear.Banks[3].Memory[offset]);
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Stores the value as one byte at offset 27; the cast keeps only the low byte, so 300
		/// becomes 44. Code 12315 is 12288 + 27.
		/// </summary>
		private void spLimit_TextChanged(object sender, EventArgs e)
		{
			if (!stopHandleEvents && actDevice != null && actDevice.Banks.Count >= 4 && actDevice.Banks[3].Memory.Count >= 32 && sender != null && int.TryParse(spLimit.Text, out var result))
			{
				actDevice.Banks[3].Memory[27] = (byte)result;
				DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actDevice, 12315, unlocked ? 1 : 0);
				unlocked = true;
			}
		}

		/// <summary>
		/// Splits the value little-endian into offsets 28 and 29; code 12316 makes the worker write
		/// both bytes together.
		/// </summary>
		private void dmRange1_TextChanged(object sender, EventArgs e)
		{
			if (!stopHandleEvents && actDevice != null && actDevice.Banks.Count >= 4 && actDevice.Banks[3].Memory.Count >= 32 && sender != null && int.TryParse(dmRange1.Text, out var result))
			{
				actDevice.Banks[3].Memory[28] = (byte)result;
				actDevice.Banks[3].Memory[29] = (byte)(result >> 8);
				DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actDevice, 12316, unlocked ? 1 : 0);
				unlocked = true;
			}
		}

		/// <summary>
		/// Same as dmRange1 but for offsets 30 and 31, written together by code 12318.
		/// </summary>
		private void dmRange2_TextChanged(object sender, EventArgs e)
		{
			if (!stopHandleEvents && actDevice != null && actDevice.Banks.Count >= 4 && actDevice.Banks[3].Memory.Count >= 32 && sender != null && int.TryParse(dmRange2.Text, out var result))
			{
				actDevice.Banks[3].Memory[30] = (byte)result;
				actDevice.Banks[3].Memory[31] = (byte)(result >> 8);
				DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actDevice, 12318, unlocked ? 1 : 0);
				unlocked = true;
			}
		}

		/// <summary>
		/// Offset 12, raised to at least 1; code 12300 is 12288 + 12.
		/// </summary>
		private void opnWLoop_TextChanged(object sender, EventArgs e)
		{
			if (!stopHandleEvents && actDevice != null && actDevice.Banks.Count >= 4 && actDevice.Banks[3].Memory.Count >= 32 && sender != null && int.TryParse(opnWLoop.Text, out var result))
			{
				if (result <= 0)
				{
					result = 1;
				}
				actDevice.Banks[3].Memory[12] = (byte)result;
				DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actDevice, 12300, unlocked ? 1 : 0);
				unlocked = true;
			}
		}

		/// <summary>
		/// Entered in milliseconds and stored in steps of 50 with truncation: 175 stores 3, shown
		/// as 150 after leaving the box. Code 12301 targets offset 13.
		/// </summary>
		private void opnChkPeriod_TextChanged(object sender, EventArgs e)
		{
			if (!stopHandleEvents && actDevice != null && actDevice.Banks.Count >= 4 && actDevice.Banks[3].Memory.Count >= 32 && sender != null && int.TryParse(opnChkPeriod.Text, out var result))
			{
				result /= 50;
				actDevice.Banks[3].Memory[13] = (byte)result;
				DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actDevice, 12301, unlocked ? 1 : 0);
				unlocked = true;
			}
		}

		/// <summary>
		/// Stored in steps of 100 at offset 16: 250 stores 2 and anything under 100 stores 1. Code
		/// 12304 targets offset 16.
		/// </summary>
		private void otMxI_TextChanged(object sender, EventArgs e)
		{
			if (!stopHandleEvents && actDevice != null && actDevice.Banks.Count >= 4 && actDevice.Banks[3].Memory.Count >= 32 && sender != null && int.TryParse(otMxI.Text, out var result))
			{
				result /= 100;
				if (result <= 0)
				{
					result = 1;
				}
				actDevice.Banks[3].Memory[16] = (byte)result;
				DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actDevice, 12304, unlocked ? 1 : 0);
				unlocked = true;
			}
		}

		/// <summary>
		/// Same scaling as otMxI, stored at offset 17 and queued with code 12305.
		/// </summary>
		private void otMxOffI_TextChanged(object sender, EventArgs e)
		{
			if (!stopHandleEvents && actDevice != null && actDevice.Banks.Count >= 4 && actDevice.Banks[3].Memory.Count >= 32 && sender != null && int.TryParse(otMxOffI.Text, out var result))
			{
				result /= 100;
				if (result <= 0)
				{
					result = 1;
				}
				actDevice.Banks[3].Memory[17] = (byte)result;
				DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actDevice, 12305, unlocked ? 1 : 0);
				unlocked = true;
			}
		}

		/// <summary>
		/// Clamped to 1 through 254 before being stored at offset 15 and queued with code 12303.
		/// </summary>
		private void phyMinLv_TextChanged(object sender, EventArgs e)
		{
			if (!stopHandleEvents && actDevice != null && actDevice.Banks.Count >= 4 && actDevice.Banks[3].Memory.Count >= 32 && sender != null && int.TryParse(phyMinLv.Text, out var result))
			{
				if (result <= 0)
				{
					result = 1;
				}
				if (result > 254)
				{
					result = 254;
				}
				actDevice.Banks[3].Memory[15] = (byte)result;
				DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actDevice, 12303, unlocked ? 1 : 0);
				unlocked = true;
			}
		}

		/// <summary>
		/// Sets offset 4 to 1 and queues code 12292 (12288 + 4), which sends only that byte.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			if (!stopHandleEvents && actDevice != null && actDevice.Banks.Count >= 4 && actDevice.Banks[3].Memory.Count >= 32 && sender != null)
			{
				actDevice.Banks[3].Memory[4] = 1;
				DaemonBackAccessManager.addQueueControlNoRepeat(BackendUpdateRoutine, 0, actDevice, 12292, unlocked ? 1 : 0);
				unlocked = true;
			}
		}

		/// <summary>
		/// Rewrites only the box that lost focus from the cached bytes, so it shows the value as
		/// stored after clamping, scaling or the divider search. stopHandleEvents is not set here,
		/// so the rewrite runs that box's TextChanged handler again on the redisplayed value.
		/// </summary>
		private void txtBox_Leave(object sender, EventArgs e)
		{
			if (stopHandleEvents || actDevice == null || actDevice.Banks.Count < 4 || actDevice.Banks[3].Memory.Count < 32)
			{
				return;
			}
			if (dmFGTxt == sender)
			{
				string text = suplTexts["msgK03"];
				int periodCounts = (actDevice.Banks[3].Memory[PWMRosul_POS_H] & 0xFF) * 256;
				periodCounts += actDevice.Banks[3].Memory[PWMRosul_POS_L] & 0xFF;
				int divider = actDevice.Banks[3].Memory[PWMScale_POS];
				divider++;
				if (divider <= 0)
				{
					divider = 1;
				}
				if (periodCounts <= 0)
				{
					periodCounts = 1;
				}
				int dividedClock = BaseFrequency / divider;
				int outputFrequency = dividedClock / periodCounts;
				dmFGTxt.Text = outputFrequency.ToString();
				label1.Text = text.Replace("%1%", (BaseFrequency / 1000000).ToString()).Replace("%2%", divider.ToString()).Replace("%3%", (dividedClock / 1000000).ToString())
					.Replace("%4%", periodCounts.ToString())
					.Replace("%5%", outputFrequency.ToString());
			}
			if (spLimit == sender)
			{
				spLimit.Text = actDevice.Banks[3].Memory[27].ToString();
			}
			if (dmRange1 == sender)
			{
				dmRange1.Text = (((actDevice.Banks[3].Memory[29] & 0xFF) * 256) + (actDevice.Banks[3].Memory[28] & 0xFF)).ToString();
			}
			if (dmRange2 == sender)
			{
				dmRange2.Text = (((actDevice.Banks[3].Memory[31] & 0xFF) * 256) + (actDevice.Banks[3].Memory[30] & 0xFF)).ToString();
			}
			if (phyMinLv == sender)
			{
				phyMinLv.Text = actDevice.Banks[3].Memory[15].ToString();
			}
			if (opnWLoop == sender)
			{
				opnWLoop.Text = actDevice.Banks[3].Memory[12].ToString();
			}
			if (opnChkPeriod == sender)
			{
				opnChkPeriod.Text = (actDevice.Banks[3].Memory[13] * 50).ToString();
			}
			if (otMxI == sender)
			{
				otMxI.Text = (actDevice.Banks[3].Memory[16] * 100).ToString();
			}
			if (otMxOffI == sender)
			{
				otMxOffI.Text = (actDevice.Banks[3].Memory[17] * 100).ToString();
			}
		}

		/// <summary>
		/// Enter reformats the box the same way as leaving it; Handled marks the key as processed.
		/// </summary>
		private void txtBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				e.Handled = true;
				txtBox_Leave(sender, e);
			}
		}

		/// <summary>
		/// Arrow label in the frequency group; acts only when the gear has at least five banks,
		/// then reads through loadFrequency and refreshes.
		/// </summary>
		private void label9_Click(object sender, EventArgs e)
		{
			if (actDevice != null && actDevice.Banks.Count >= 5)
			{
				DaemonBackAccessManager.startProcessWaitForm(loadFrequency, UpdateDisplayContent, actDevice);
			}
		}

		/// <summary>
		/// Pads Banks to four entries; with fewer than 32 cached bytes it reads all of bank 3 and
		/// sets DataIsValid from the result, otherwise it reads only the 24 - 22 + 1 = 3 frequency
		/// bytes.
		/// </summary>
		public void loadFrequency(ProcessingMessage pm)
		{
			if (gateway.isConnected())
			{
				while (actDevice.Banks.Count < 4)
				{
					actDevice.Banks.Add(new DALI10xMemoryBank());
				}
				if (actDevice.Banks[3].Memory.Count < 32)
				{
					actDevice.Banks[3].DataIsValid = gateway.Channels[(int)selChannel].CtrlGear.readWholeBank(actDevice, 3) >= 2;
				}
				else
				{
					int count = PWMScale_POS - PWMRosul_POS_L + 1;
					gateway.Channels[(int)selChannel].CtrlGear.readBankMemoryRange(actDevice, 3, PWMRosul_POS_L, count);
				}
			}
		}

		/// <summary>
		/// Arrow label in the special dimmer group; reads offsets 27 to 31 through
		/// loadSpecialDimRange when the gear has at least five banks.
		/// </summary>
		private void label7_Click(object sender, EventArgs e)
		{
			if (actDevice != null && actDevice.Banks.Count >= 5)
			{
				DaemonBackAccessManager.startProcessWaitForm(loadSpecialDimRange, UpdateDisplayContent, actDevice);
			}
		}

		/// <summary>
		/// Same fallback as loadFrequency; with 32 or more cached bytes it reads 31 - 27 + 1 = 5
		/// bytes from offset 27.
		/// </summary>
		public void loadSpecialDimRange(ProcessingMessage pm)
		{
			if (gateway.isConnected())
			{
				while (actDevice.Banks.Count < 4)
				{
					actDevice.Banks.Add(new DALI10xMemoryBank());
				}
				if (actDevice.Banks[3].Memory.Count < 32)
				{
					actDevice.Banks[3].DataIsValid = gateway.Channels[(int)selChannel].CtrlGear.readWholeBank(actDevice, 3) >= 2;
				}
				else
				{
					int first = 27;
					int last = 31;
					int count = last - first + 1;
					gateway.Channels[(int)selChannel].CtrlGear.readBankMemoryRange(actDevice, 3, first, count);
				}
			}
		}

		/// <summary>
		/// Arrow label in the protection group; reads through loadProtection when the gear has at
		/// least five banks.
		/// </summary>
		private void label5_Click(object sender, EventArgs e)
		{
			if (actDevice != null && actDevice.Banks.Count >= 5)
			{
				DaemonBackAccessManager.startProcessWaitForm(loadProtection, UpdateDisplayContent, actDevice);
			}
		}

		/// <summary>
		/// Same fallback as loadFrequency; with 32 or more cached bytes it reads 17 - 12 + 1 = 6
		/// bytes from offset 12.
		/// </summary>
		public void loadProtection(ProcessingMessage pm)
		{
			if (gateway.isConnected())
			{
				while (actDevice.Banks.Count < 4)
				{
					actDevice.Banks.Add(new DALI10xMemoryBank());
				}
				if (actDevice.Banks[3].Memory.Count < 32)
				{
					actDevice.Banks[3].DataIsValid = gateway.Channels[(int)selChannel].CtrlGear.readWholeBank(actDevice, 3) >= 2;
				}
				else
				{
					int first = 12;
					int last = 17;
					int count = last - first + 1;
					gateway.Channels[(int)selChannel].CtrlGear.readBankMemoryRange(actDevice, 3, first, count);
				}
			}
		}

		/// <summary>
		/// Confirmed write of the frequency bytes; needs five banks and more than 37 cached bytes
		/// here, while saveOutCurData itself writes only when 48 or more are cached.
		/// </summary>
		private void label8_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(suplTexts["msgK01"], suplTexts["msgK02"], MessageBoxButtons.YesNo) == DialogResult.Yes && actDevice != null && actDevice.Banks.Count >= 5 && actDevice.Banks[3].Memory.Count > 37)
			{
				if (!actDevice.Banks[3].DataIsValid)
				{
					actDevice.Banks[3].DataIsValid = true;
				}
				new ProcessingMessage(saveOutCurData).ShowDialog();
			}
		}

		/// <summary>
		/// Writes 85 at offset 2, then offsets 22, 23 and 24 in one call unless cancelled in
		/// between.
		/// </summary>
		private void saveOutCurData(ProcessingMessage pm)
		{
			if (actDevice != null && actDevice.Banks.Count >= 4 && actDevice.Banks[3].Memory.Count >= 48 && gateway.isConnected())
			{
				DALIAddress shortAddress = actDevice.ShortAddress;
				byte[] array = actDevice.Banks[3].Memory.ToArray();
				tpChnl.CtrlGear.writeBankMemory(shortAddress, 3, 2, 85);
				if (!pm.Cancel.Value)
				{
					byte[] data = new byte[3]
					{
						array[PWMRosul_POS_L],
						array[PWMRosul_POS_H],
						array[PWMScale_POS]
					};
					tpChnl.CtrlGear.writeBankMemory(shortAddress, 3, 22, data);
				}
			}
		}

		/// <summary>
		/// Confirmed write of the special dimmer bytes, with the same bank and size checks as
		/// label8_Click.
		/// </summary>
		private void label6_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(suplTexts["msgK01"], suplTexts["msgK02"], MessageBoxButtons.YesNo) == DialogResult.Yes && actDevice != null && actDevice.Banks.Count >= 5 && actDevice.Banks[3].Memory.Count > 37)
			{
				if (!actDevice.Banks[3].DataIsValid)
				{
					actDevice.Banks[3].DataIsValid = true;
				}
				new ProcessingMessage(saveSpecialRange).ShowDialog();
			}
		}

		/// <summary>
		/// Writes 85 at offset 2, then the five bytes at offsets 27 to 31 unless cancelled in
		/// between.
		/// </summary>
		private void saveSpecialRange(ProcessingMessage pm)
		{
			if (actDevice != null && actDevice.Banks.Count >= 4 && actDevice.Banks[3].Memory.Count >= 48 && gateway.isConnected())
			{
				DALIAddress shortAddress = actDevice.ShortAddress;
				byte[] array = actDevice.Banks[3].Memory.ToArray();
				tpChnl.CtrlGear.writeBankMemory(shortAddress, 3, 2, 85);
				if (!pm.Cancel.Value)
				{
					byte[] data = new byte[5] { array[27], array[28], array[29], array[30], array[31] };
					tpChnl.CtrlGear.writeBankMemory(shortAddress, 3, 27, data);
				}
			}
		}

		/// <summary>
		/// Confirmed write of the protection bytes, with the same bank and size checks as
		/// label8_Click.
		/// </summary>
		private void label2_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(suplTexts["msgK01"], suplTexts["msgK02"], MessageBoxButtons.YesNo) == DialogResult.Yes && actDevice != null && actDevice.Banks.Count >= 5 && actDevice.Banks[3].Memory.Count > 37)
			{
				if (!actDevice.Banks[3].DataIsValid)
				{
					actDevice.Banks[3].DataIsValid = true;
				}
				new ProcessingMessage(saveProtection).ShowDialog();
			}
		}

		/// <summary>
		/// Writes 85 at offset 2, then offsets 12 to 17, including 14, which no box on this panel
		/// edits.
		/// </summary>
		private void saveProtection(ProcessingMessage pm)
		{
			if (actDevice != null && actDevice.Banks.Count >= 4 && actDevice.Banks[3].Memory.Count >= 48 && gateway.isConnected())
			{
				DALIAddress shortAddress = actDevice.ShortAddress;
				byte[] array = actDevice.Banks[3].Memory.ToArray();
				tpChnl.CtrlGear.writeBankMemory(shortAddress, 3, 2, 85);
				if (!pm.Cancel.Value)
				{
					byte[] data = new byte[6]
					{
						array[12],
						array[13],
						array[14],
						array[15],
						array[16],
						array[17]
					};
					tpChnl.CtrlGear.writeBankMemory(shortAddress, 3, 12, data);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: panel1, docked at the bottom, holds Download, Upload and a hidden
		/// button; panel2 fills the rest and scrolls the three group boxes. Each editable box has
		/// its own TextChanged handler and shares the KeyDown and Leave handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.lbUPLD = new System.Windows.Forms.Button();
			this.lbDWN = new System.Windows.Forms.Button();
			this.gbp2_1 = new System.Windows.Forms.GroupBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.dmFGTxt = new System.Windows.Forms.TextBox();
			this.lbTGFEQ = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.button1 = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.gbp2_3 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.lbMAMX = new System.Windows.Forms.Label();
			this.phyMinLv = new System.Windows.Forms.TextBox();
			this.lbPHMin = new System.Windows.Forms.Label();
			this.lbCNTs = new System.Windows.Forms.Label();
			this.lbMAOF = new System.Windows.Forms.Label();
			this.otMxOffI = new System.Windows.Forms.TextBox();
			this.opnWLoop = new System.Windows.Forms.TextBox();
			this.lbOpChk = new System.Windows.Forms.Label();
			this.otMxI = new System.Windows.Forms.TextBox();
			this.lbMSCK = new System.Windows.Forms.Label();
			this.opnChkPeriod = new System.Windows.Forms.TextBox();
			this.lbMxCrt = new System.Windows.Forms.Label();
			this.gbp2_2 = new System.Windows.Forms.GroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.spLimit = new System.Windows.Forms.TextBox();
			this.lbTGLMT = new System.Windows.Forms.Label();
			this.dmRange2 = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.dmRange1 = new System.Windows.Forms.TextBox();
			this.lbGMRNG = new System.Windows.Forms.Label();
			this.gbp2_1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.gbp2_3.SuspendLayout();
			this.gbp2_2.SuspendLayout();
			this.SuspendLayout();
			//
			// lbUPLD
			//
			this.lbUPLD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lbUPLD.Location = new System.Drawing.Point(126, 6);
			this.lbUPLD.Name = "lbUPLD";
			this.lbUPLD.Size = new System.Drawing.Size(110, 32);
			this.lbUPLD.TabIndex = 62;
			this.lbUPLD.Text = "Upload";
			this.lbUPLD.UseVisualStyleBackColor = true;
			this.lbUPLD.Click += new System.EventHandler(this.button50_Click);
			//
			// lbDWN
			//
			this.lbDWN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lbDWN.Location = new System.Drawing.Point(10, 6);
			this.lbDWN.Name = "lbDWN";
			this.lbDWN.Size = new System.Drawing.Size(110, 32);
			this.lbDWN.TabIndex = 61;
			this.lbDWN.Text = "Download";
			this.lbDWN.UseVisualStyleBackColor = true;
			this.lbDWN.Click += new System.EventHandler(this.button52_Click);
			//
			// gbp2_1
			//
			this.gbp2_1.Controls.Add(this.label8);
			this.gbp2_1.Controls.Add(this.label9);
			this.gbp2_1.Controls.Add(this.label1);
			this.gbp2_1.Controls.Add(this.label3);
			this.gbp2_1.Controls.Add(this.dmFGTxt);
			this.gbp2_1.Controls.Add(this.lbTGFEQ);
			this.gbp2_1.Location = new System.Drawing.Point(10, 13);
			this.gbp2_1.Name = "gbp2_1";
			this.gbp2_1.Size = new System.Drawing.Size(484, 130);
			this.gbp2_1.TabIndex = 100;
			this.gbp2_1.TabStop = false;
			this.gbp2_1.Text = "Dimming Control";
			//
			// label8
			//
			this.label8.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label8.Image = mivanor.agv4.Properties.Resources.tbl_up_down_2Rev;
			this.label8.Location = new System.Drawing.Point(448, 93);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(30, 30);
			this.label8.TabIndex = 212;
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label8.Click += new System.EventHandler(this.label8_Click);
			//
			// label9
			//
			this.label9.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label9.Image = mivanor.agv4.Properties.Resources.tbl_up_down_2;
			this.label9.Location = new System.Drawing.Point(412, 93);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(30, 30);
			this.label9.TabIndex = 211;
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label9.Click += new System.EventHandler(this.label9_Click);
			//
			// label1
			//
			this.label1.Location = new System.Drawing.Point(148, 55);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(330, 65);
			this.label1.TabIndex = 114;
			this.label1.Text = "Base Frequency: 16Mzh \r\nPWM Resolution: 60000\r\nDivide Base: 1";
			//
			// label3
			//
			this.label3.Location = new System.Drawing.Point(255, 26);
			this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(40, 23);
			this.label3.TabIndex = 113;
			this.label3.Text = "Hz";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// dmFGTxt
			//
			this.dmFGTxt.BackColor = System.Drawing.Color.LightCyan;
			this.dmFGTxt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dmFGTxt.Location = new System.Drawing.Point(148, 26);
			this.dmFGTxt.Name = "dmFGTxt";
			this.dmFGTxt.Size = new System.Drawing.Size(103, 23);
			this.dmFGTxt.TabIndex = 101;
			this.dmFGTxt.TextChanged += new System.EventHandler(this.agontime_TextChanged);
			this.dmFGTxt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
			this.dmFGTxt.Leave += new System.EventHandler(this.txtBox_Leave);
			//
			// lbTGFEQ
			//
			this.lbTGFEQ.Location = new System.Drawing.Point(6, 29);
			this.lbTGFEQ.Name = "lbTGFEQ";
			this.lbTGFEQ.Size = new System.Drawing.Size(137, 16);
			this.lbTGFEQ.TabIndex = 111;
			this.lbTGFEQ.Text = "Target Frequency:";
			this.lbTGFEQ.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// panel1
			//
			this.panel1.Controls.Add(this.button1);
			this.panel1.Controls.Add(this.lbDWN);
			this.panel1.Controls.Add(this.lbUPLD);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 434);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(624, 42);
			this.panel1.TabIndex = 60;
			//
			// button1
			//
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button1.Location = new System.Drawing.Point(244, 6);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(35, 32);
			this.button1.TabIndex = 63;
			this.button1.Text = "M";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Visible = false;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			//
			// panel2
			//
			this.panel2.AutoScroll = true;
			this.panel2.Controls.Add(this.gbp2_3);
			this.panel2.Controls.Add(this.gbp2_2);
			this.panel2.Controls.Add(this.gbp2_1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(624, 434);
			this.panel2.TabIndex = 50;
			//
			// gbp2_3
			//
			this.gbp2_3.Controls.Add(this.label2);
			this.gbp2_3.Controls.Add(this.label5);
			this.gbp2_3.Controls.Add(this.lbMAMX);
			this.gbp2_3.Controls.Add(this.phyMinLv);
			this.gbp2_3.Controls.Add(this.lbPHMin);
			this.gbp2_3.Controls.Add(this.lbCNTs);
			this.gbp2_3.Controls.Add(this.lbMAOF);
			this.gbp2_3.Controls.Add(this.otMxOffI);
			this.gbp2_3.Controls.Add(this.opnWLoop);
			this.gbp2_3.Controls.Add(this.lbOpChk);
			this.gbp2_3.Controls.Add(this.otMxI);
			this.gbp2_3.Controls.Add(this.lbMSCK);
			this.gbp2_3.Controls.Add(this.opnChkPeriod);
			this.gbp2_3.Controls.Add(this.lbMxCrt);
			this.gbp2_3.Location = new System.Drawing.Point(10, 293);
			this.gbp2_3.Name = "gbp2_3";
			this.gbp2_3.Size = new System.Drawing.Size(484, 126);
			this.gbp2_3.TabIndex = 201;
			this.gbp2_3.TabStop = false;
			this.gbp2_3.Text = "Protection && Limitation";
			//
			// label2
			//
			this.label2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label2.Image = mivanor.agv4.Properties.Resources.tbl_up_down_2Rev;
			this.label2.Location = new System.Drawing.Point(448, 89);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(30, 30);
			this.label2.TabIndex = 212;
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label2.Click += new System.EventHandler(this.label2_Click);
			//
			// label5
			//
			this.label5.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label5.Image = mivanor.agv4.Properties.Resources.tbl_up_down_2;
			this.label5.Location = new System.Drawing.Point(412, 89);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(30, 30);
			this.label5.TabIndex = 211;
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label5.Click += new System.EventHandler(this.label5_Click);
			//
			// lbMAMX
			//
			this.lbMAMX.Location = new System.Drawing.Point(231, 55);
			this.lbMAMX.Name = "lbMAMX";
			this.lbMAMX.Size = new System.Drawing.Size(80, 23);
			this.lbMAMX.TabIndex = 209;
			this.lbMAMX.Text = "mA/Max";
			this.lbMAMX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// phyMinLv
			//
			this.phyMinLv.BackColor = System.Drawing.Color.LightCyan;
			this.phyMinLv.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.phyMinLv.Location = new System.Drawing.Point(148, 86);
			this.phyMinLv.Name = "phyMinLv";
			this.phyMinLv.Size = new System.Drawing.Size(78, 23);
			this.phyMinLv.TabIndex = 208;
			this.phyMinLv.TextChanged += new System.EventHandler(this.phyMinLv_TextChanged);
			this.phyMinLv.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
			this.phyMinLv.Leave += new System.EventHandler(this.txtBox_Leave);
			//
			// lbPHMin
			//
			this.lbPHMin.Location = new System.Drawing.Point(6, 89);
			this.lbPHMin.Name = "lbPHMin";
			this.lbPHMin.Size = new System.Drawing.Size(137, 16);
			this.lbPHMin.TabIndex = 207;
			this.lbPHMin.Text = "Physical Min:";
			this.lbPHMin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// lbCNTs
			//
			this.lbCNTs.Location = new System.Drawing.Point(231, 25);
			this.lbCNTs.Name = "lbCNTs";
			this.lbCNTs.Size = new System.Drawing.Size(80, 23);
			this.lbCNTs.TabIndex = 206;
			this.lbCNTs.Text = "counts";
			this.lbCNTs.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// lbMAOF
			//
			this.lbMAOF.Location = new System.Drawing.Point(398, 56);
			this.lbMAOF.Name = "lbMAOF";
			this.lbMAOF.Size = new System.Drawing.Size(80, 23);
			this.lbMAOF.TabIndex = 205;
			this.lbMAOF.Text = "mA/Off";
			this.lbMAOF.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// otMxOffI
			//
			this.otMxOffI.BackColor = System.Drawing.Color.LightCyan;
			this.otMxOffI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.otMxOffI.Location = new System.Drawing.Point(315, 56);
			this.otMxOffI.Name = "otMxOffI";
			this.otMxOffI.Size = new System.Drawing.Size(78, 23);
			this.otMxOffI.TabIndex = 204;
			this.otMxOffI.TextChanged += new System.EventHandler(this.otMxOffI_TextChanged);
			this.otMxOffI.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
			this.otMxOffI.Leave += new System.EventHandler(this.txtBox_Leave);
			//
			// opnWLoop
			//
			this.opnWLoop.BackColor = System.Drawing.Color.LightCyan;
			this.opnWLoop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.opnWLoop.Location = new System.Drawing.Point(148, 26);
			this.opnWLoop.Name = "opnWLoop";
			this.opnWLoop.Size = new System.Drawing.Size(78, 23);
			this.opnWLoop.TabIndex = 201;
			this.opnWLoop.TextChanged += new System.EventHandler(this.opnWLoop_TextChanged);
			this.opnWLoop.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
			this.opnWLoop.Leave += new System.EventHandler(this.txtBox_Leave);
			//
			// lbOpChk
			//
			this.lbOpChk.Location = new System.Drawing.Point(6, 29);
			this.lbOpChk.Name = "lbOpChk";
			this.lbOpChk.Size = new System.Drawing.Size(137, 16);
			this.lbOpChk.TabIndex = 117;
			this.lbOpChk.Text = "Open Check:";
			this.lbOpChk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// otMxI
			//
			this.otMxI.BackColor = System.Drawing.Color.LightCyan;
			this.otMxI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.otMxI.Location = new System.Drawing.Point(148, 56);
			this.otMxI.Name = "otMxI";
			this.otMxI.Size = new System.Drawing.Size(78, 23);
			this.otMxI.TabIndex = 203;
			this.otMxI.TextChanged += new System.EventHandler(this.otMxI_TextChanged);
			this.otMxI.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
			this.otMxI.Leave += new System.EventHandler(this.txtBox_Leave);
			//
			// lbMSCK
			//
			this.lbMSCK.Location = new System.Drawing.Point(398, 26);
			this.lbMSCK.Name = "lbMSCK";
			this.lbMSCK.Size = new System.Drawing.Size(80, 23);
			this.lbMSCK.TabIndex = 113;
			this.lbMSCK.Text = "mS";
			this.lbMSCK.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// opnChkPeriod
			//
			this.opnChkPeriod.BackColor = System.Drawing.Color.LightCyan;
			this.opnChkPeriod.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.opnChkPeriod.Location = new System.Drawing.Point(315, 26);
			this.opnChkPeriod.Name = "opnChkPeriod";
			this.opnChkPeriod.Size = new System.Drawing.Size(78, 23);
			this.opnChkPeriod.TabIndex = 202;
			this.opnChkPeriod.TextChanged += new System.EventHandler(this.opnChkPeriod_TextChanged);
			this.opnChkPeriod.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
			this.opnChkPeriod.Leave += new System.EventHandler(this.txtBox_Leave);
			//
			// lbMxCrt
			//
			this.lbMxCrt.Location = new System.Drawing.Point(6, 59);
			this.lbMxCrt.Name = "lbMxCrt";
			this.lbMxCrt.Size = new System.Drawing.Size(137, 16);
			this.lbMxCrt.TabIndex = 111;
			this.lbMxCrt.Text = "Max Current:";
			this.lbMxCrt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// gbp2_2
			//
			this.gbp2_2.Controls.Add(this.label6);
			this.gbp2_2.Controls.Add(this.label7);
			this.gbp2_2.Controls.Add(this.spLimit);
			this.gbp2_2.Controls.Add(this.lbTGLMT);
			this.gbp2_2.Controls.Add(this.dmRange2);
			this.gbp2_2.Controls.Add(this.label4);
			this.gbp2_2.Controls.Add(this.dmRange1);
			this.gbp2_2.Controls.Add(this.lbGMRNG);
			this.gbp2_2.Location = new System.Drawing.Point(10, 156);
			this.gbp2_2.Name = "gbp2_2";
			this.gbp2_2.Size = new System.Drawing.Size(484, 126);
			this.gbp2_2.TabIndex = 200;
			this.gbp2_2.TabStop = false;
			this.gbp2_2.Text = "Special Lamp Dimmer (At Operate Mode: 128)";
			//
			// label6
			//
			this.label6.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label6.Image = mivanor.agv4.Properties.Resources.tbl_up_down_2Rev;
			this.label6.Location = new System.Drawing.Point(448, 88);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(30, 30);
			this.label6.TabIndex = 212;
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label6.Click += new System.EventHandler(this.label6_Click);
			//
			// label7
			//
			this.label7.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label7.Image = mivanor.agv4.Properties.Resources.tbl_up_down_2;
			this.label7.Location = new System.Drawing.Point(412, 88);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(30, 30);
			this.label7.TabIndex = 211;
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label7.Click += new System.EventHandler(this.label7_Click);
			//
			// spLimit
			//
			this.spLimit.BackColor = System.Drawing.Color.LightCyan;
			this.spLimit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.spLimit.Location = new System.Drawing.Point(148, 26);
			this.spLimit.Name = "spLimit";
			this.spLimit.Size = new System.Drawing.Size(103, 23);
			this.spLimit.TabIndex = 201;
			this.spLimit.TextChanged += new System.EventHandler(this.spLimit_TextChanged);
			this.spLimit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
			this.spLimit.Leave += new System.EventHandler(this.txtBox_Leave);
			//
			// lbTGLMT
			//
			this.lbTGLMT.Location = new System.Drawing.Point(6, 29);
			this.lbTGLMT.Name = "lbTGLMT";
			this.lbTGLMT.Size = new System.Drawing.Size(137, 16);
			this.lbTGLMT.TabIndex = 117;
			this.lbTGLMT.Text = "Speed Limit:";
			this.lbTGLMT.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// dmRange2
			//
			this.dmRange2.BackColor = System.Drawing.Color.LightCyan;
			this.dmRange2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dmRange2.Location = new System.Drawing.Point(258, 56);
			this.dmRange2.Name = "dmRange2";
			this.dmRange2.Size = new System.Drawing.Size(103, 23);
			this.dmRange2.TabIndex = 203;
			this.dmRange2.TextChanged += new System.EventHandler(this.dmRange2_TextChanged);
			this.dmRange2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
			this.dmRange2.Leave += new System.EventHandler(this.txtBox_Leave);
			//
			// label4
			//
			this.label4.Location = new System.Drawing.Point(365, 55);
			this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(113, 23);
			this.label4.TabIndex = 113;
			this.label4.Text = " / 60000";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// dmRange1
			//
			this.dmRange1.BackColor = System.Drawing.Color.LightCyan;
			this.dmRange1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dmRange1.Location = new System.Drawing.Point(148, 56);
			this.dmRange1.Name = "dmRange1";
			this.dmRange1.Size = new System.Drawing.Size(103, 23);
			this.dmRange1.TabIndex = 202;
			this.dmRange1.TextChanged += new System.EventHandler(this.dmRange1_TextChanged);
			this.dmRange1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
			this.dmRange1.Leave += new System.EventHandler(this.txtBox_Leave);
			//
			// lbGMRNG
			//
			this.lbGMRNG.Location = new System.Drawing.Point(6, 59);
			this.lbGMRNG.Name = "lbGMRNG";
			this.lbGMRNG.Size = new System.Drawing.Size(137, 16);
			this.lbGMRNG.TabIndex = 111;
			this.lbGMRNG.Text = "Dimming Range:";
			this.lbGMRNG.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// AG2GearFrequencyChangeable
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("Microsoft JhengHei", 9F);
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "AG2GearFrequencyChangeable";
			this.Size = new System.Drawing.Size(624, 476);
			this.gbp2_1.ResumeLayout(false);
			this.gbp2_1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.gbp2_3.ResumeLayout(false);
			this.gbp2_3.PerformLayout();
			this.gbp2_2.ResumeLayout(false);
			this.gbp2_2.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
