/*
 * Shows the energy and diagnostics data of one DALI control gear, held in memory banks 202 to 207,
 * and lets the user edit a few of those values. changeWorkingObject binds the gateway, the device
 * and its channel, then refreshes the display. Each Download or Reset click hands a worker method
 * and updateDALIText to DaemonBackAccessManager.startProcessWaitForm; the worker reads or resets
 * banks through tpChnl.CtrlGear. Editable text boxes encode what the user types into bank memory
 * bytes or EMSData properties, and the Upload workers write those bytes back to the device.
 * stopHandleEvents is set while updateDALIText fills the boxes, so the text handlers ignore those
 * programmatic changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;


using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.objs;



namespace mivanor.agv4.configurator.daliforms.gear102
{
	public class DALI102DALIData : UserControl, LanguagChangable
	{
		/// <summary>
		/// Confirmation prompt texts, keyed for button7_Click_1. changeLanguageTextAtPost passes
		/// this dictionary to ToolDisplayLanguage, so the values shown here can be replaced by
		/// translated text at startup.
		/// </summary>
		Dictionary<string, string> suplTexts = new Dictionary<string, string>() {
			{"msgK01", "Are you sure to upload this driver's DALI Data attributes? Select Yes to continue."},
			{"msgK02", "Upload DALI Data attributes"},
		};

		/// <summary>
		/// The seven group boxes in a fixed order, built in the constructor and handed to
		/// gboxReoder again each time a new device is bound.
		/// </summary>
		GroupBox[] groupBoxs;
		GroupBoxReorder gboxReoder;

		/// <summary>
		/// True only inside updateDALIText, where a finally block clears it. Every editable
		/// TextChanged handler returns at once while it is set, so values loaded from the device
		/// are not re-encoded into memory.
		/// </summary>
		bool stopHandleEvents = false;
		/// <summary>
		/// Null until changeWorkingObject runs; every load, reset and upload worker returns without
		/// doing anything while it is null.
		/// </summary>
		MivanorGateway gateway;
		/// <summary>
		/// Channel picked from gateway.Channels by the device's ChannelID; all bank reads, resets
		/// and writes go through its CtrlGear.
		/// </summary>
		DALIChannelControl tpChnl;

		/// <summary>
		/// A placeholder built with a null argument, so the field is not null before a real device
		/// is bound; updateDALIText still checks Banks for null.
		/// </summary>
		DALI102Gear actDevice = new DALI102Gear(null);

		/// <summary>
		/// changeLanguageTextAtPost must run after InitializeComponent because it looks up the
		/// controls that method creates.
		/// </summary>
		public DALI102DALIData()
		{
			InitializeComponent();
			changeLanguageTextAtPost();

			groupBoxs = new GroupBox[] { gbp2_1, gbp2_2, gbp2_3, gbp2_4, gbp2_5, gbp2_6, gbp2_7 };
			gboxReoder = new GroupBoxReorder(groupBoxs, panel1, components, d205_2, 2);
		}

		/// <summary>
		/// The caller must pass a non-null gateway whose Channels list has an entry at the device's
		/// ChannelID, or the lookup below fails. tpChnl is set here, before any worker can use it.
		/// </summary>
		public void changeWorkingObject(MivanorGateway daligateway, DALI102Gear acdev)
		{
			gateway = daligateway;
			actDevice = acdev;
			tpChnl = gateway.Channels[(int)actDevice.ChannelID];

			gboxReoder.changeGroupBox(groupBoxs);
			updateDALIText();
		}

		/// <summary>
		/// Each bank group is rendered only when that bank exists (Banks.Count must exceed its
		/// index) and its memory holds enough bytes. A negative getter result is shown as an empty
		/// box. Temperatures use -1000 as the cut-off instead, because readings below zero are
		/// valid.
		/// </summary>
		public void updateDALIText()
		{
			try
			{
				stopHandleEvents = true;
				if (actDevice != null && actDevice.Banks != null)
				{
					// Bank 202 sits at list index 202, so the list needs at least 203 entries, and
					// the bank needs at least 16 memory bytes, before the active energy and power
					// getters are called.
					if ( actDevice.Banks.Count >= 203 && actDevice.Banks[202].Memory.Count >= 16 )
					{
						double dv;
						dv = actDevice.EMSData.getInputActiveAccumatedEnergy();
						if (dv < 0)
						{
							d202_1.Text = "";
						}
						else
						{
							d202_1.Text = dv.ToString("0.000") + " WH";
						}

						dv = actDevice.EMSData.getInputActivePower();
						if (dv < 0)
						{
							d202_2.Text = "";
						}
						else
						{
							d202_2.Text = dv.ToString("0.000") + " W";
						}
					}

					if ( actDevice.Banks.Count >= 204 && actDevice.Banks[203].Memory.Count >= 16 )
					{
						double dv;
						dv = actDevice.EMSData.getInputApparentAccumatedEnergy();
						if (dv < 0)
						{
							d203_1.Text = "";
						}
						else
						{
							d203_1.Text = dv.ToString("0.000") + " WH";
						}

						dv = actDevice.EMSData.getInputApparentPower();
						if (dv < 0)
						{
							d203_2.Text = "";
						}
						else
						{
							d203_2.Text = dv.ToString("0.000") + " W";
						}
					}

					if ( actDevice.Banks.Count >= 205 && actDevice.Banks[204].Memory.Count >= 16 )
					{
						double dv;
						dv = actDevice.EMSData.getOutputAccumatedEnergy();
						if (dv < 0)
						{
							d204_1.Text = "";
						}
						else
						{
							d204_1.Text = dv.ToString("0.000") + " WH";
						}

						dv = actDevice.EMSData.getOutputPower();
						if (dv < 0)
						{
							d204_2.Text = "";
						}
						else
						{
							d204_2.Text = dv.ToString("0.000") + " W";
						}
					}

					// Bank 205 needs at least 29 bytes here, because the flag and count bytes read
					// below go up to offset 26.
					if (actDevice.Banks.Count >= 206 && actDevice.Banks[205].Memory.Count >= 29)
					{
						d205_1.Text = actDevice.EMSData.getDriverRunningTimeInString();

						int drivercount;
						drivercount = actDevice.EMSData.getDriverStartCount();
						if (drivercount < 0)
						{
							d205_2.Text = "";
						}
						else
						{
							d205_2.Text = drivercount.ToString();
						}

						double dv;
						dv = actDevice.EMSData.getDriverInputVoltage();
						if (dv < 0)
						{
							d205_3.Text = "";
						}
						else
						{
							d205_3.Text = dv.ToString("0.0") + "V";
						}

						dv = actDevice.EMSData.getDriverInputFrequency();
						if (dv < 0)
						{
							d205_4.Text = "";
						}
						else
						{
							d205_4.Text = dv.ToString("0.0") + "Hz";
						}

						dv = actDevice.EMSData.getDriverInputPowerFactor();
						if (dv < 0)
						{
							d205_5.Text = "";
						}
						else
						{
							d205_5.Text = dv.ToString("0.00");
						}

						// Failure flags sit at odd offsets 15 to 25 and their counts at the next
						// even offset, so ck205_1 pairs with d205_6 (bytes 15 and 16), and so on
						// up to ck205_6 with d205_11 (bytes 25 and 26). Any non-zero byte counts
						// as set.
						ck205_1.Checked = (actDevice.Banks[205].Memory[15] != 0);
						ck205_2.Checked = (actDevice.Banks[205].Memory[17] != 0);
						ck205_3.Checked = (actDevice.Banks[205].Memory[19] != 0);
						ck205_4.Checked = (actDevice.Banks[205].Memory[21] != 0);
						ck205_5.Checked = (actDevice.Banks[205].Memory[23] != 0);
						ck205_6.Checked = (actDevice.Banks[205].Memory[25] != 0);

						// Counts are shown as raw byte values from 0 to 255; appending "" turns
						// the byte into its decimal text.
						d205_6.Text = actDevice.Banks[205].Memory[16] + "";
						d205_7.Text = actDevice.Banks[205].Memory[18] + "";
						d205_8.Text = actDevice.Banks[205].Memory[20] + "";
						d205_9.Text = actDevice.Banks[205].Memory[22] + "";
						d205_10.Text = actDevice.Banks[205].Memory[24] + "";
						d205_11.Text = actDevice.Banks[205].Memory[26] + "";

						// drivercount is reused for the temperature, which uses the -1000 cut-off
						// because a negative reading is valid.
						drivercount = actDevice.EMSData.getDriverTemperature();
						if (drivercount < -1000)
						{
							d205_12.Text = "";
						}
						else
						{
							d205_12.Text = drivercount.ToString() + " C";
						}

						dv = actDevice.EMSData.getDriverLoadPercentage();
						if (dv < 0)
						{
							d205_13.Text = "";
						}
						else
						{
							// The getter returns a fraction, so 0.753 is shown as "75.3%".
							d205_13.Text = (dv * 100).ToString("0.0") + "%";
						}
					}
					// Bank 206 needs at least 33 bytes because its flag and count bytes go up to
					// offset 31.
					if (actDevice.Banks.Count >= 207 && actDevice.Banks[206].Memory.Count >= 33)
					{
						int vv;
						vv = actDevice.EMSData.getLuminaireTurnOnCount();
						if (vv < 0)
						{
							d206_3.Text = "";
						}
						else
						{
							d206_3.Text = vv.ToString();
						}

						vv = actDevice.EMSData.getLuminaireTurnOnLifeCount();
						if (vv < 0)
						{
							d206_1.Text = "";
						}
						else
						{
							d206_1.Text = vv.ToString();
						}

						d206_5.Text = actDevice.EMSData.getLuminaireTurnOnTimeInString();
						d206_2.Text = actDevice.EMSData.getLuminaireTurnOnLifeTimeInString();

						double dv;
						dv = actDevice.EMSData.getLuminaireVoltage();
						if (dv < 0)
						{
							d206_6.Text = "";
						}
						else
						{
							d206_6.Text = dv.ToString("0.0") + "V";
						}

						dv = actDevice.EMSData.getLuminaireCurrent();
						if (dv < 0)
						{
							d206_7.Text = "";
						}
						else
						{
							d206_7.Text = dv.ToString("0.0") + "mA";
						}

						vv = actDevice.EMSData.getLuminaireTemperature();
						if (vv < -1000)
						{
							d206_8.Text = "";
						}
						else
						{
							d206_8.Text = vv.ToString() + "C";
						}

						// In bank 206 the flags sit at even offsets 22 to 30 and their counts at
						// the odd offset after each, so ck206_1 pairs with d206_9 (bytes 22 and
						// 23).
						ck206_1.Checked = (actDevice.Banks[206].Memory[22] != 0);
						ck206_2.Checked = (actDevice.Banks[206].Memory[24] != 0);
						ck206_3.Checked = (actDevice.Banks[206].Memory[26] != 0);
						ck206_4.Checked = (actDevice.Banks[206].Memory[28] != 0);
						ck206_5.Checked = (actDevice.Banks[206].Memory[30] != 0);

						d206_9.Text = actDevice.Banks[206].Memory[23] + "";
						d206_10.Text = actDevice.Banks[206].Memory[25] + "";
						d206_11.Text = actDevice.Banks[206].Memory[27] + "";
						d206_12.Text = actDevice.Banks[206].Memory[29] + "";
						d206_13.Text = actDevice.Banks[206].Memory[31] + "";
					}

					if (actDevice.Banks.Count >= 208 && actDevice.Banks[207].Memory.Count >= 8)
					{
						d207_1.Text = actDevice.EMSData.getUsefulLifeTimeInString();

						int vv;
						vv = actDevice.EMSData.getReferenceTemperature();
						if (vv < -1000)
						{
							d207_2.Text = "";
						}
						else
						{
							d207_2.Text = vv.ToString() + " C";
						}

						vv = actDevice.EMSData.getUsefulStartCount();
						if (vv < 0)
						{
							d207_3.Text = "";
						}
						else if (vv > 1000000)
						{
							// Large start counts are shortened by integer division, so 2,500,000
							// is shown as "2M". Exactly 1,000,000 fails the > test and is shown in
							// full.
							d207_3.Text = (vv / 1000000).ToString() + "M";
						}
						else
						{
							d207_3.Text = vv.ToString();
						}
					}
				}

				// Runs on every refresh, outside the bank checks. checkExtendedEMSData is called
				// before the four extended properties are read.
				actDevice.EMSData.checkExtendedEMSData();
				inPWm.Text = actDevice.EMSData.InputPowerAtMax.ToString("0.00");
				otPWm.Text = actDevice.EMSData.OutputPowerAtMax.ToString("0.00");
				otLMm.Text = actDevice.EMSData.OutputLumenAtMax.ToString("0.00");
				drPWm.Text = actDevice.EMSData.DriverMaxInputPower.ToString("0.00");
			}
			finally
			{
				stopHandleEvents = false;
			}
		}

		// Bank-207 Luminaire Maintenance
		private void textBox27_TextChanged(object sender, EventArgs e)
		{
			// Handles d207_1 (useful lifetime). Text ending in Y or y is read as years and
			// converted to hours (× 8760); an H suffix or no suffix means hours. Text that does
			// not parse leaves memory unchanged.
			if (stopHandleEvents)
				return;
			if (actDevice == null)
				return;
			if (!(sender is TextBox))
				return;
			// The bank must exist and hold at least 5 bytes, because byte 4 is written.
			if (actDevice.Banks == null || actDevice.Banks.Count <= 207 || actDevice.Banks[207].Memory == null
				|| actDevice.Banks[207].Memory.Count < 5)
				return;

			string vs = ((TextBox)sender).Text.Trim();
			long lv = 0;
			if (vs.EndsWith("Y") || vs.EndsWith("y"))
			{
				vs = vs.Substring(0, vs.Length - 1).Trim();
				Double dv = 0;
				if (!double.TryParse(vs, out dv))
					return;

				dv *= 365 * 24;
				lv = (long)dv;
			}
			else
			{
				if (vs.EndsWith("H") || vs.EndsWith("h"))
					vs = vs.Substring(0, vs.Length - 1).Trim();
				Double dv = 0;

				if (!double.TryParse(vs, out dv))
					return;

				lv = (long)dv;
			}

			// Stored in units of 1000 hours, truncated. For example, "5Y" gives 43800 h, which is
			// stored as 43, and "50000" is stored as 50. The byte cast keeps only the low 8 bits
			// of larger values.
			lv = lv / 1000;

			actDevice.Banks[207].Memory[4] = (byte)lv;
		}

		/// <summary>
		/// Handles d206_5 and reads that box directly rather than sender. It accepts text such as
		/// "2 Days 3 Hs 4 Ms 5 Ss", where Ms means minutes, and any trailing plain number is added
		/// as seconds.
		/// </summary>
		private void textBox14_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
				return;
			if (actDevice == null)
				return;
			if (!(sender is TextBox))
				return;
			if (actDevice.Banks == null || actDevice.Banks.Count <= 206 || actDevice.Banks[206].Memory == null
				|| actDevice.Banks[206].Memory.Count < 14)
				return;

			string st = d206_5.Text;
			long dv = 0;

			int ii;

			// IndexOf must be greater than 0, so a unit counts only when text comes before it.
			// Each matched part is cut off before the next unit is searched for.
			ii = st.IndexOf("Days");
			if (ii > 0)
			{
				int dx;
				if (!int.TryParse(st.Substring(0, ii).Trim(), out dx))
					return;

				dv = dx * 24 * 60 * 60;
				st = st.Substring(ii + 4).Trim();
			}

			ii = st.IndexOf("Hs");
			if (ii > 0)
			{
				int dx;
				if (!int.TryParse(st.Substring(0, ii).Trim(), out dx))
					return;

				dv += dx * 60 * 60;
				st = st.Substring(ii + 2).Trim();
			}

			ii = st.IndexOf("Ms");
			if (ii > 0)
			{
				int dx;
				if (!int.TryParse(st.Substring(0, ii).Trim(), out dx))
					return;

				dv += dx * 60;
				st = st.Substring(ii + 2).Trim();
			}

			ii = st.IndexOf("Ss");
			if (ii > 0)
			{
				int dx;
				if (!int.TryParse(st.Substring(0, ii).Trim(), out dx))
					return;

				dv += dx;
				st = st.Substring(ii + 2).Trim();
			}
			if (st.Length > 0)
			{
				int dx;
				if (!int.TryParse(st, out dx))
					return;

				dv += dx;
			}

			// The total in seconds is stored big-endian in bytes 10 to 13. For example, 2 days 3 h
			// 4 min 5 s = 172800 + 10800 + 240 + 5 = 183845, which is stored as 0x00 0x02 0xCE
			// 0x25.
			actDevice.Banks[206].Memory[10] = (byte)(dv >> 24);
			actDevice.Banks[206].Memory[11] = (byte)(dv >> 16);
			actDevice.Banks[206].Memory[12] = (byte)(dv >> 8);
			actDevice.Banks[206].Memory[13] = (byte)(dv);
		}

		/// <summary>
		/// Handles d206_3. The count is stored as a 3-byte big-endian value in bank 206 bytes 4 to
		/// 6, and any bits above 24 are dropped. For example, 70000 = 0x011170 is stored as 0x01,
		/// 0x11, 0x70.
		/// </summary>
		private void textBox13_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
				return;
			if (actDevice == null)
				return;
			if (!(sender is TextBox))
				return;
			if (actDevice.Banks == null || actDevice.Banks.Count <= 206 || actDevice.Banks[206].Memory == null
				|| actDevice.Banks[206].Memory.Count < 7)
				return;

			int vv = 0;

			if (!int.TryParse(((TextBox)sender).Text, out vv))
				return;

			actDevice.Banks[206].Memory[4] = (byte)(vv >> 16);
			actDevice.Banks[206].Memory[5] = (byte)(vv >> 8);
			actDevice.Banks[206].Memory[6] = (byte)(vv);
		}

		/// <summary>
		/// Handles d207_2 (reference temperature). An optional C or c suffix is stripped and the
		/// value is truncated toward zero. It is stored with an offset of +60, so "25 C" becomes
		/// byte 85 at bank 207 offset 5.
		/// </summary>
		private void textBox5_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
				return;
			if (actDevice == null)
				return;
			if (!(sender is TextBox))
				return;
			if (actDevice.Banks == null || actDevice.Banks.Count <= 207 || actDevice.Banks[207].Memory == null
				|| actDevice.Banks[207].Memory.Count < 6)
				return;

			string vs = ((TextBox)sender).Text.Trim();
			long lv = 0;

			if (vs.EndsWith("C") || vs.EndsWith("c"))
			{
				vs = vs.Substring(0, vs.Length - 1).Trim();
			}
			double dv = 0;
			if (!double.TryParse(vs, out dv))
			{
				return;
			}

			lv = (long)dv;
			lv += 60;

			actDevice.Banks[207].Memory[5] = (byte)lv;
		}


		/// <summary>
		/// Handles d207_3 (useful starts). The value is stored in units of 100 as a 16-bit
		/// big-endian value in bytes 6 and 7, so 50000 becomes 500, stored as 0x01, 0xF4. Text such
		/// as "2M" fails long.TryParse and writes nothing.
		/// </summary>
		private void textBox4_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
				return;
			if (actDevice == null)
				return;
			if (!(sender is TextBox))
				return;
			if (actDevice.Banks == null || actDevice.Banks.Count <= 207 || actDevice.Banks[207].Memory == null
				|| actDevice.Banks[207].Memory.Count < 8)
				return;

			string vs = ((TextBox)sender).Text.Trim();
			long lv = 0;

			if (!long.TryParse(vs, out lv))
				return;

			lv = lv / 100;

			actDevice.Banks[207].Memory[6] = (byte)(lv >> 8);
			actDevice.Banks[207].Memory[7] = (byte)(lv);
		}

		/// <summary>
		/// The panel-wide Download button; it reads all six banks in one wait-form run.
		/// </summary>
		private void button6_Click_1(object sender, EventArgs e)
		{
			// Load All Banks
			DaemonBackAccessManager.startProcessWaitForm(loadData, updateDALIText, actDevice,
				null, null);
		}

		/// <summary>
		/// Adds empty banks until the list has 208 entries, so indexes 202 to 207 exist before
		/// readWholeBank fills them in order from 202 to 207.
		/// </summary>
		public void loadData(ProcessingMessage pm )
		{
			if (gateway == null)
				return;
			while (actDevice.Banks.Count < 208)
				actDevice.Banks.Add(new DALI10xMemoryBank());

			for(int i = 202; i < 208; i ++)
			{
				tpChnl.CtrlGear.readWholeBank(actDevice, i);
			}
		}

		private void btn202_Click(object sender, EventArgs e)
		{
			// Load Bank 202
			DaemonBackAccessManager.startProcessWaitForm(load202Data, updateDALIText, actDevice,
				null, null);
		}

		/// <summary>
		/// Each single-bank loader pads the bank list in the same way and then reads just one bank.
		/// </summary>
		public void load202Data(ProcessingMessage pm)
		{
			if (gateway == null)
				return;
			while (actDevice.Banks.Count < 208)
				actDevice.Banks.Add(new DALI10xMemoryBank());

			tpChnl.CtrlGear.readWholeBank(actDevice, 202);	// Active Energy & Power
		}


		private void btn203_Click(object sender, EventArgs e)
		{
			// Load Bank 203
			DaemonBackAccessManager.startProcessWaitForm(load203Data, updateDALIText, actDevice,
				null, null);
		}

		/// <summary>
		/// Reads only bank 203; the padding keeps the other indexes valid for updateDALIText.
		/// </summary>
		public void load203Data(ProcessingMessage pm)
		{
			if (gateway == null)
				return;
			while (actDevice.Banks.Count < 208)
				actDevice.Banks.Add(new DALI10xMemoryBank());

			tpChnl.CtrlGear.readWholeBank(actDevice, 203);	// Apparent Energy and Power
		}

		private void btn204_Click(object sender, EventArgs e)
		{
			// Load Bank 204
			DaemonBackAccessManager.startProcessWaitForm(load204Data, updateDALIText, actDevice,
				null, null);
		}

		/// <summary>
		/// Reads only bank 204.
		/// </summary>
		public void load204Data(ProcessingMessage pm)
		{
			if (gateway == null)
				return;
			while (actDevice.Banks.Count < 208)
				actDevice.Banks.Add(new DALI10xMemoryBank());

			tpChnl.CtrlGear.readWholeBank(actDevice, 204);	// Output E&P
		}

		private void Button3_Click(object sender, EventArgs e)
		{
			// Load Bank 205
			DaemonBackAccessManager.startProcessWaitForm(load205Data, updateDALIText, actDevice,
				null, null);
		}

		/// <summary>
		/// Reads only bank 205; it is reached from the hidden btn205_1 and from label8.
		/// </summary>
		public void load205Data(ProcessingMessage pm)
		{
			if (gateway == null)
				return;
			while (actDevice.Banks.Count < 208)
				actDevice.Banks.Add(new DALI10xMemoryBank());

			tpChnl.CtrlGear.readWholeBank(actDevice, 205);	// Control Gear Diagnostics
		}

		private void Button1_Click_1(object sender, EventArgs e)
		{
			// Load Bank 206
			DaemonBackAccessManager.startProcessWaitForm(load206Data, updateDALIText, actDevice,
				null, null);
		}

		/// <summary>
		/// Reads only bank 206; it is reached from the hidden btn206_1 and from label10.
		/// </summary>
		public void load206Data(ProcessingMessage pm)
		{
			if (gateway == null)
				return;
			while (actDevice.Banks.Count < 208)
				actDevice.Banks.Add(new DALI10xMemoryBank());

			// Light Source Diagnostics
			tpChnl.CtrlGear.readWholeBank(actDevice, 206);
		}

		private void Button2_Click(object sender, EventArgs e)
		{
			// Load Bank 207
			DaemonBackAccessManager.startProcessWaitForm(load207Data, updateDALIText, actDevice,
				null, null);
		}

		/// <summary>
		/// Reads only bank 207; it is reached from the hidden btn207_1 and from label12.
		/// </summary>
		public void load207Data(ProcessingMessage pm)
		{
			if (gateway == null)
				return;
			while (actDevice.Banks.Count < 208)
				actDevice.Banks.Add(new DALI10xMemoryBank());

			// Luminaire Maintenance
			tpChnl.CtrlGear.readWholeBank(actDevice, 207);
		}

		private void Button4_Click(object sender, EventArgs e)
		{
			// Reset Bank 205
			DaemonBackAccessManager.startProcessWaitForm(reset205Data, updateDALIText, actDevice,
				null, null);
		}

		/// <summary>
		/// Asks the device, by its short address, to reset bank 205. The local copy of the bank is
		/// not re-read here.
		/// </summary>
		public void reset205Data(ProcessingMessage pm)
		{
			if (gateway == null)
				return;
			while (actDevice.Banks.Count < 208)
				actDevice.Banks.Add(new DALI10xMemoryBank());

			tpChnl.CtrlGear.resetMemoryBank(actDevice.ShortAddress, 205);
		}

		private void Button5_Click(object sender, EventArgs e)
		{
			// Reset Bank 206
			DaemonBackAccessManager.startProcessWaitForm(reset206Data, updateDALIText, actDevice,
				null, null);
		}

		/// <summary>
		/// The same reset request, for bank 206.
		/// </summary>
		public void reset206Data(ProcessingMessage pm)
		{
			if (gateway == null)
				return;
			while (actDevice.Banks.Count < 208)
				actDevice.Banks.Add(new DALI10xMemoryBank());

			tpChnl.CtrlGear.resetMemoryBank(actDevice.ShortAddress, 206);
		}


		private void button6_Click(object sender, EventArgs e)
		{
			DaemonBackAccessManager.startProcessWaitForm(upload206Data, null, actDevice,
				null, null);
		}

		/// <summary>
		/// Returns unless the bank list has 208 entries, as it does after any download. It first
		/// writes 0x55 to offset 0x02, which is the lock byte of an IEC 62386 memory bank, to
		/// unlock it. It then sends the bytes that textBox13_TextChanged (4 to 6) and
		/// textBox14_TextChanged (10 to 13) filled.
		/// </summary>
		public void upload206Data(ProcessingMessage pm)
		{
			if (gateway == null)
				return;
			if (actDevice.Banks.Count < 208)
				return;

			int bn = 206;
			DALIAddress da = actDevice.ShortAddress;
			tpChnl.CtrlGear.writeBankMemory(da, bn, 0x02, 0x55);
			tpChnl.CtrlGear.writeBankMemory(da, bn, 0x04, new byte[] { actDevice.Banks[bn].Memory[4], actDevice.Banks[bn].Memory[5], actDevice.Banks[bn].Memory[6] });
			tpChnl.CtrlGear.writeBankMemory(da, bn, 0x0A, new byte[] { actDevice.Banks[bn].Memory[10], actDevice.Banks[bn].Memory[11],
				actDevice.Banks[bn].Memory[12], actDevice.Banks[bn].Memory[13] });
		}

		private void button7_Click(object sender, EventArgs e)
		{
			DaemonBackAccessManager.startProcessWaitForm(upload207Data, null, actDevice,
				null, null);
		}

		/// <summary>
		/// Unlocks bank 207 the same way, then writes bytes 4 to 7, which hold the lifetime,
		/// reference temperature and start count set by the d207 handlers.
		/// </summary>
		public void upload207Data(ProcessingMessage pm)
		{
			if (gateway == null)
				return;
			if (actDevice.Banks.Count < 208)
				return;

			int bn = 207;
			DALIAddress da = actDevice.ShortAddress;
			tpChnl.CtrlGear.writeBankMemory(da, bn, 0x02, 0x55);
			tpChnl.CtrlGear.writeBankMemory(da, bn, 0x04, new byte[] { actDevice.Banks[bn].Memory[4], actDevice.Banks[bn].Memory[5],
				actDevice.Banks[bn].Memory[6], actDevice.Banks[bn].Memory[7] });
		}

		/// <summary>
		/// The panel-wide Upload button runs only after the user answers Yes to the possibly
		/// translated prompt.
		/// </summary>
		private void button7_Click_1(object sender, EventArgs e)
		{
			if (MessageBox.Show(suplTexts["msgK01"], suplTexts["msgK02"],
				MessageBoxButtons.YesNo) != DialogResult.Yes)
				return;

			DaemonBackAccessManager.startProcessWaitForm(uploadAllData, null, actDevice,
				null, null);

		}

		/// <summary>
		/// Runs the bank 206 and bank 207 upload sequences one after the other for the same short
		/// address, each starting with its own unlock write.
		/// </summary>
		public void uploadAllData(ProcessingMessage pm)
		{
			if (gateway == null)
				return;
			if (actDevice.Banks.Count < 208)
				return;

			int bn = 206;
			DALIAddress da = actDevice.ShortAddress;
			tpChnl.CtrlGear.writeBankMemory(da, bn, 0x02, 0x55);
			tpChnl.CtrlGear.writeBankMemory(da, bn, 0x04, new byte[] { actDevice.Banks[bn].Memory[4], actDevice.Banks[bn].Memory[5], actDevice.Banks[bn].Memory[6] });
			tpChnl.CtrlGear.writeBankMemory(da, bn, 0x0A, new byte[] { actDevice.Banks[bn].Memory[10], actDevice.Banks[bn].Memory[11],
				actDevice.Banks[bn].Memory[12], actDevice.Banks[bn].Memory[13] });

			bn = 207;
			tpChnl.CtrlGear.writeBankMemory(da, bn, 0x02, 0x55);
			tpChnl.CtrlGear.writeBankMemory(da, bn, 0x04, new byte[] { actDevice.Banks[bn].Memory[4], actDevice.Banks[bn].Memory[5],
				actDevice.Banks[bn].Memory[6], actDevice.Banks[bn].Memory[7] });
		}

		/// <summary>
		/// This handler and the three after it store any text that parses as a double straight into
		/// an EMSData property, with no range check; text that does not parse is ignored.
		/// </summary>
		private void inPWm_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
				return;
			if (actDevice == null)
				return;
			if (!(sender is TextBox))
				return;

			double dv;
			if (!double.TryParse(inPWm.Text, out dv))
				return;
			actDevice.EMSData.InputPowerAtMax = dv;
		}

		/// <summary>
		/// Stores the output power at 100% arc.
		/// </summary>
		private void otPWm_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
				return;
			if (actDevice == null)
				return;
			if (!(sender is TextBox))
				return;

			double dv;
			if (!double.TryParse(otPWm.Text, out dv))
				return;
			actDevice.EMSData.OutputPowerAtMax = dv;
		}

		/// <summary>
		/// Stores the output lumen at 100% arc.
		/// </summary>
		private void otLMm_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
				return;
			if (actDevice == null)
				return;
			if (!(sender is TextBox))
				return;

			double dv;
			if (!double.TryParse(otLMm.Text, out dv))
				return;
			actDevice.EMSData.OutputLumenAtMax = dv;
		}

		/// <summary>
		/// Stores the driver's maximum input power.
		/// </summary>
		private void drPWm_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
				return;
			if (actDevice == null)
				return;
			if (!(sender is TextBox))
				return;

			double dv;
			if (!double.TryParse(drPWm.Text, out dv))
				return;
			actDevice.EMSData.DriverMaxInputPower = dv;
		}

		/// <summary>
		/// Uses one language set name both for the controls found by name and for the prompt
		/// dictionary.
		/// </summary>
		public void changeLanguageTextAtPost()
		{
			ToolDisplayLanguage.roundDisplayTextByName(this, "DALI20567BASIC");
			ToolDisplayLanguage.roundDisplayTextOfSets(suplTexts, "DALI20567BASIC");
		}

		/// <summary>
		/// Disposes the components container (also handed to GroupBoxReorder) along with the
		/// control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Designer layout code. The per-bank Download and Upload buttons are hidden, and clickable
		/// image labels (label3, 2, 6, 8, 10, 12) start the single-bank downloads. label9 starts
		/// the bank 206 upload. The LightCyan boxes are the editable ones with TextChanged
		/// handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.gbp2_1 = new System.Windows.Forms.GroupBox();
			this.btn205_2 = new System.Windows.Forms.Button();
			this.lbCNT1 = new System.Windows.Forms.Label();
			this.d205_7 = new System.Windows.Forms.TextBox();
			this.lbCNT2 = new System.Windows.Forms.Label();
			this.d205_8 = new System.Windows.Forms.TextBox();
			this.d205_13 = new System.Windows.Forms.TextBox();
			this.lbCNT5 = new System.Windows.Forms.Label();
			this.d205_11 = new System.Windows.Forms.TextBox();
			this.lbOTCR = new System.Windows.Forms.Label();
			this.ck205_6 = new mivanor.agv4.configurator.util.AGCheckBox();
			this.lbCNT4 = new System.Windows.Forms.Label();
			this.d205_12 = new System.Windows.Forms.TextBox();
			this.lbTemp1 = new System.Windows.Forms.Label();
			this.d205_10 = new System.Windows.Forms.TextBox();
			this.ck205_5 = new mivanor.agv4.configurator.util.AGCheckBox();
			this.lbCNT3 = new System.Windows.Forms.Label();
			this.d205_9 = new System.Windows.Forms.TextBox();
			this.ck205_4 = new mivanor.agv4.configurator.util.AGCheckBox();
			this.ck205_2 = new mivanor.agv4.configurator.util.AGCheckBox();
			this.ck205_3 = new mivanor.agv4.configurator.util.AGCheckBox();
			this.ck205_1 = new mivanor.agv4.configurator.util.AGCheckBox();
			this.d205_6 = new System.Windows.Forms.TextBox();
			this.d205_5 = new System.Windows.Forms.TextBox();
			this.d205_4 = new System.Windows.Forms.TextBox();
			this.d205_3 = new System.Windows.Forms.TextBox();
			this.lbFCNT1 = new System.Windows.Forms.Label();
			this.lbINVHZ = new System.Windows.Forms.Label();
			this.btn205_1 = new System.Windows.Forms.Button();
			this.d205_2 = new System.Windows.Forms.TextBox();
			this.d205_1 = new System.Windows.Forms.TextBox();
			this.lbSTCNT = new System.Windows.Forms.Label();
			this.lbTM1 = new System.Windows.Forms.Label();
			this.btn207_1 = new System.Windows.Forms.Button();
			this.gbp2_6 = new System.Windows.Forms.GroupBox();
			this.btn207_2 = new System.Windows.Forms.Button();
			this.lbUFSR = new System.Windows.Forms.Label();
			this.d207_1 = new System.Windows.Forms.TextBox();
			this.d207_2 = new System.Windows.Forms.TextBox();
			this.lbRFTM = new System.Windows.Forms.Label();
			this.d207_3 = new System.Windows.Forms.TextBox();
			this.lbULT = new System.Windows.Forms.Label();
			this.gbp2_2 = new System.Windows.Forms.GroupBox();
			this.lbTemp2 = new System.Windows.Forms.Label();
			this.lbLBCNT2 = new System.Windows.Forms.Label();
			this.lbLTCNT = new System.Windows.Forms.Label();
			this.btn206_2 = new System.Windows.Forms.Button();
			this.btn206_3 = new System.Windows.Forms.Button();
			this.d206_8 = new System.Windows.Forms.TextBox();
			this.lbCNT6 = new System.Windows.Forms.Label();
			this.d206_10 = new System.Windows.Forms.TextBox();
			this.lbCNT7 = new System.Windows.Forms.Label();
			this.d206_11 = new System.Windows.Forms.TextBox();
			this.lbCNT9 = new System.Windows.Forms.Label();
			this.d206_13 = new System.Windows.Forms.TextBox();
			this.ck206_5 = new mivanor.agv4.configurator.util.AGCheckBox();
			this.lbCNT8 = new System.Windows.Forms.Label();
			this.d206_12 = new System.Windows.Forms.TextBox();
			this.ck206_4 = new mivanor.agv4.configurator.util.AGCheckBox();
			this.ck206_2 = new mivanor.agv4.configurator.util.AGCheckBox();
			this.ck206_3 = new mivanor.agv4.configurator.util.AGCheckBox();
			this.ck206_1 = new mivanor.agv4.configurator.util.AGCheckBox();
			this.d206_9 = new System.Windows.Forms.TextBox();
			this.lbFCNT2 = new System.Windows.Forms.Label();
			this.d206_7 = new System.Windows.Forms.TextBox();
			this.d206_6 = new System.Windows.Forms.TextBox();
			this.lbLOVI = new System.Windows.Forms.Label();
			this.d206_2 = new System.Windows.Forms.TextBox();
			this.d206_1 = new System.Windows.Forms.TextBox();
			this.btn206_1 = new System.Windows.Forms.Button();
			this.d206_5 = new System.Windows.Forms.TextBox();
			this.lbTMSC = new System.Windows.Forms.Label();
			this.d206_3 = new System.Windows.Forms.TextBox();
			this.lbTM2 = new System.Windows.Forms.Label();
			this.gbp2_7 = new System.Windows.Forms.GroupBox();
			this.drPWm = new System.Windows.Forms.TextBox();
			this.lbMXIP = new System.Windows.Forms.Label();
			this.otLMm = new System.Windows.Forms.TextBox();
			this.lbOLM100 = new System.Windows.Forms.Label();
			this.btnCKPW = new System.Windows.Forms.Button();
			this.otPWm = new System.Windows.Forms.TextBox();
			this.inPWm = new System.Windows.Forms.TextBox();
			this.lbOP100 = new System.Windows.Forms.Label();
			this.lbIP100 = new System.Windows.Forms.Label();
			this.gbp2_5 = new System.Windows.Forms.GroupBox();
			this.btn204 = new System.Windows.Forms.Button();
			this.d204_2 = new System.Windows.Forms.TextBox();
			this.d204_1 = new System.Windows.Forms.TextBox();
			this.lbLSPW = new System.Windows.Forms.Label();
			this.lbCMEN3 = new System.Windows.Forms.Label();
			this.gbp2_4 = new System.Windows.Forms.GroupBox();
			this.btn203 = new System.Windows.Forms.Button();
			this.d203_2 = new System.Windows.Forms.TextBox();
			this.d203_1 = new System.Windows.Forms.TextBox();
			this.lbAPPPW = new System.Windows.Forms.Label();
			this.lbCMEN2 = new System.Windows.Forms.Label();
			this.gbp2_3 = new System.Windows.Forms.GroupBox();
			this.btn202 = new System.Windows.Forms.Button();
			this.d202_2 = new System.Windows.Forms.TextBox();
			this.d202_1 = new System.Windows.Forms.TextBox();
			this.lbACPW = new System.Windows.Forms.Label();
			this.lbCMEN1 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnDWN = new System.Windows.Forms.Button();
			this.btnUPL = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.gbp2_1.SuspendLayout();
			this.gbp2_6.SuspendLayout();
			this.gbp2_2.SuspendLayout();
			this.gbp2_7.SuspendLayout();
			this.gbp2_5.SuspendLayout();
			this.gbp2_4.SuspendLayout();
			this.gbp2_3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbp2_1
			// 
			this.gbp2_1.Controls.Add(this.label7);
			this.gbp2_1.Controls.Add(this.label8);
			this.gbp2_1.Controls.Add(this.btn205_2);
			this.gbp2_1.Controls.Add(this.lbCNT1);
			this.gbp2_1.Controls.Add(this.d205_7);
			this.gbp2_1.Controls.Add(this.lbCNT2);
			this.gbp2_1.Controls.Add(this.d205_8);
			this.gbp2_1.Controls.Add(this.d205_13);
			this.gbp2_1.Controls.Add(this.lbCNT5);
			this.gbp2_1.Controls.Add(this.d205_11);
			this.gbp2_1.Controls.Add(this.lbOTCR);
			this.gbp2_1.Controls.Add(this.ck205_6);
			this.gbp2_1.Controls.Add(this.lbCNT4);
			this.gbp2_1.Controls.Add(this.d205_12);
			this.gbp2_1.Controls.Add(this.lbTemp1);
			this.gbp2_1.Controls.Add(this.d205_10);
			this.gbp2_1.Controls.Add(this.ck205_5);
			this.gbp2_1.Controls.Add(this.lbCNT3);
			this.gbp2_1.Controls.Add(this.d205_9);
			this.gbp2_1.Controls.Add(this.ck205_4);
			this.gbp2_1.Controls.Add(this.ck205_2);
			this.gbp2_1.Controls.Add(this.ck205_3);
			this.gbp2_1.Controls.Add(this.ck205_1);
			this.gbp2_1.Controls.Add(this.d205_6);
			this.gbp2_1.Controls.Add(this.d205_5);
			this.gbp2_1.Controls.Add(this.d205_4);
			this.gbp2_1.Controls.Add(this.d205_3);
			this.gbp2_1.Controls.Add(this.lbFCNT1);
			this.gbp2_1.Controls.Add(this.lbINVHZ);
			this.gbp2_1.Controls.Add(this.btn205_1);
			this.gbp2_1.Controls.Add(this.d205_2);
			this.gbp2_1.Controls.Add(this.d205_1);
			this.gbp2_1.Controls.Add(this.lbSTCNT);
			this.gbp2_1.Controls.Add(this.lbTM1);
			this.gbp2_1.Location = new System.Drawing.Point(3, 3);
			this.gbp2_1.Name = "gbp2_1";
			this.gbp2_1.Size = new System.Drawing.Size(484, 350);
			this.gbp2_1.TabIndex = 25;
			this.gbp2_1.TabStop = false;
			this.gbp2_1.Text = "Control Gear Diagnostics";
			// 
			// btn205_2
			// 
			this.btn205_2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn205_2.Location = new System.Drawing.Point(9, 304);
			this.btn205_2.Name = "btn205_2";
			this.btn205_2.Size = new System.Drawing.Size(110, 32);
			this.btn205_2.TabIndex = 66;
			this.btn205_2.Text = "Reset Error ";
			this.btn205_2.UseVisualStyleBackColor = true;
			this.btn205_2.Click += new System.EventHandler(this.Button4_Click);
			// 
			// lbCNT1
			// 
			this.lbCNT1.Location = new System.Drawing.Point(297, 148);
			this.lbCNT1.Name = "lbCNT1";
			this.lbCNT1.Size = new System.Drawing.Size(96, 16);
			this.lbCNT1.TabIndex = 65;
			this.lbCNT1.Text = "Count:";
			this.lbCNT1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// d205_7
			// 
			this.d205_7.BackColor = System.Drawing.SystemColors.Window;
			this.d205_7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d205_7.Location = new System.Drawing.Point(397, 146);
			this.d205_7.Name = "d205_7";
			this.d205_7.ReadOnly = true;
			this.d205_7.Size = new System.Drawing.Size(81, 23);
			this.d205_7.TabIndex = 64;
			// 
			// lbCNT2
			// 
			this.lbCNT2.Location = new System.Drawing.Point(297, 178);
			this.lbCNT2.Name = "lbCNT2";
			this.lbCNT2.Size = new System.Drawing.Size(96, 16);
			this.lbCNT2.TabIndex = 63;
			this.lbCNT2.Text = "Count:";
			this.lbCNT2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// d205_8
			// 
			this.d205_8.BackColor = System.Drawing.SystemColors.Window;
			this.d205_8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d205_8.Location = new System.Drawing.Point(397, 176);
			this.d205_8.Name = "d205_8";
			this.d205_8.ReadOnly = true;
			this.d205_8.Size = new System.Drawing.Size(81, 23);
			this.d205_8.TabIndex = 62;
			// 
			// d205_13
			// 
			this.d205_13.BackColor = System.Drawing.SystemColors.Window;
			this.d205_13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d205_13.Location = new System.Drawing.Point(356, 86);
			this.d205_13.Name = "d205_13";
			this.d205_13.ReadOnly = true;
			this.d205_13.Size = new System.Drawing.Size(81, 23);
			this.d205_13.TabIndex = 61;
			// 
			// lbCNT5
			// 
			this.lbCNT5.Location = new System.Drawing.Point(297, 268);
			this.lbCNT5.Name = "lbCNT5";
			this.lbCNT5.Size = new System.Drawing.Size(96, 16);
			this.lbCNT5.TabIndex = 57;
			this.lbCNT5.Text = "Count:";
			this.lbCNT5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// d205_11
			// 
			this.d205_11.BackColor = System.Drawing.SystemColors.Window;
			this.d205_11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d205_11.Location = new System.Drawing.Point(397, 266);
			this.d205_11.Name = "d205_11";
			this.d205_11.ReadOnly = true;
			this.d205_11.Size = new System.Drawing.Size(81, 23);
			this.d205_11.TabIndex = 56;
			// 
			// lbOTCR
			// 
			this.lbOTCR.Location = new System.Drawing.Point(199, 88);
			this.lbOTCR.Name = "lbOTCR";
			this.lbOTCR.Size = new System.Drawing.Size(153, 16);
			this.lbOTCR.TabIndex = 60;
			this.lbOTCR.Text = "Output Current %:";
			this.lbOTCR.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ck205_6
			// 
			this.ck205_6.EditableColor = System.Drawing.SystemColors.Info;
			this.ck205_6.FocusedColor = System.Drawing.Color.Transparent;
			this.ck205_6.FocusedRingColor = System.Drawing.Color.DarkOrange;
			this.ck205_6.LeftAlight = true;
			this.ck205_6.Location = new System.Drawing.Point(62, 268);
			this.ck205_6.Name = "ck205_6";
			this.ck205_6.ReadOnly = true;
			this.ck205_6.Size = new System.Drawing.Size(164, 20);
			this.ck205_6.TabIndex = 55;
			this.ck205_6.Text = "by Thermal Shutdown";
			this.ck205_6.TickColor = System.Drawing.SystemColors.ControlText;
			this.ck205_6.UseVisualStyleBackColor = true;
			// 
			// lbCNT4
			// 
			this.lbCNT4.Location = new System.Drawing.Point(297, 238);
			this.lbCNT4.Name = "lbCNT4";
			this.lbCNT4.Size = new System.Drawing.Size(96, 16);
			this.lbCNT4.TabIndex = 54;
			this.lbCNT4.Text = "Count:";
			this.lbCNT4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// d205_12
			// 
			this.d205_12.BackColor = System.Drawing.SystemColors.Window;
			this.d205_12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d205_12.Location = new System.Drawing.Point(112, 86);
			this.d205_12.Name = "d205_12";
			this.d205_12.ReadOnly = true;
			this.d205_12.Size = new System.Drawing.Size(81, 23);
			this.d205_12.TabIndex = 59;
			// 
			// lbTemp1
			// 
			this.lbTemp1.Location = new System.Drawing.Point(6, 88);
			this.lbTemp1.Name = "lbTemp1";
			this.lbTemp1.Size = new System.Drawing.Size(100, 16);
			this.lbTemp1.TabIndex = 58;
			this.lbTemp1.Text = "Temperature:";
			this.lbTemp1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// d205_10
			// 
			this.d205_10.BackColor = System.Drawing.SystemColors.Window;
			this.d205_10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d205_10.Location = new System.Drawing.Point(397, 236);
			this.d205_10.Name = "d205_10";
			this.d205_10.ReadOnly = true;
			this.d205_10.Size = new System.Drawing.Size(81, 23);
			this.d205_10.TabIndex = 53;
			// 
			// ck205_5
			// 
			this.ck205_5.EditableColor = System.Drawing.SystemColors.Info;
			this.ck205_5.FocusedColor = System.Drawing.Color.Transparent;
			this.ck205_5.FocusedRingColor = System.Drawing.Color.DarkOrange;
			this.ck205_5.LeftAlight = true;
			this.ck205_5.Location = new System.Drawing.Point(62, 238);
			this.ck205_5.Name = "ck205_5";
			this.ck205_5.ReadOnly = true;
			this.ck205_5.Size = new System.Drawing.Size(164, 20);
			this.ck205_5.TabIndex = 52;
			this.ck205_5.Text = "by Thermal Derating";
			this.ck205_5.TickColor = System.Drawing.SystemColors.ControlText;
			this.ck205_5.UseVisualStyleBackColor = true;
			// 
			// lbCNT3
			// 
			this.lbCNT3.Location = new System.Drawing.Point(297, 208);
			this.lbCNT3.Name = "lbCNT3";
			this.lbCNT3.Size = new System.Drawing.Size(96, 16);
			this.lbCNT3.TabIndex = 51;
			this.lbCNT3.Text = "Count:";
			this.lbCNT3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// d205_9
			// 
			this.d205_9.BackColor = System.Drawing.SystemColors.Window;
			this.d205_9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d205_9.Location = new System.Drawing.Point(397, 206);
			this.d205_9.Name = "d205_9";
			this.d205_9.ReadOnly = true;
			this.d205_9.Size = new System.Drawing.Size(81, 23);
			this.d205_9.TabIndex = 50;
			// 
			// ck205_4
			// 
			this.ck205_4.EditableColor = System.Drawing.SystemColors.Info;
			this.ck205_4.FocusedColor = System.Drawing.Color.Transparent;
			this.ck205_4.FocusedRingColor = System.Drawing.Color.DarkOrange;
			this.ck205_4.LeftAlight = true;
			this.ck205_4.Location = new System.Drawing.Point(62, 208);
			this.ck205_4.Name = "ck205_4";
			this.ck205_4.ReadOnly = true;
			this.ck205_4.Size = new System.Drawing.Size(164, 20);
			this.ck205_4.TabIndex = 49;
			this.ck205_4.Text = "by Over-load/Power";
			this.ck205_4.TickColor = System.Drawing.SystemColors.ControlText;
			this.ck205_4.UseVisualStyleBackColor = true;
			// 
			// ck205_2
			// 
			this.ck205_2.EditableColor = System.Drawing.SystemColors.Info;
			this.ck205_2.FocusedColor = System.Drawing.Color.Transparent;
			this.ck205_2.FocusedRingColor = System.Drawing.Color.DarkOrange;
			this.ck205_2.LeftAlight = true;
			this.ck205_2.Location = new System.Drawing.Point(62, 148);
			this.ck205_2.Name = "ck205_2";
			this.ck205_2.ReadOnly = true;
			this.ck205_2.Size = new System.Drawing.Size(164, 20);
			this.ck205_2.TabIndex = 48;
			this.ck205_2.Text = "by Under-Voltage";
			this.ck205_2.TickColor = System.Drawing.SystemColors.ControlText;
			this.ck205_2.UseVisualStyleBackColor = true;
			// 
			// ck205_3
			// 
			this.ck205_3.EditableColor = System.Drawing.SystemColors.Info;
			this.ck205_3.FocusedColor = System.Drawing.Color.Transparent;
			this.ck205_3.FocusedRingColor = System.Drawing.Color.DarkOrange;
			this.ck205_3.LeftAlight = true;
			this.ck205_3.Location = new System.Drawing.Point(62, 178);
			this.ck205_3.Name = "ck205_3";
			this.ck205_3.ReadOnly = true;
			this.ck205_3.Size = new System.Drawing.Size(164, 20);
			this.ck205_3.TabIndex = 47;
			this.ck205_3.Text = "by Over-Voltage";
			this.ck205_3.TickColor = System.Drawing.SystemColors.ControlText;
			this.ck205_3.UseVisualStyleBackColor = true;
			// 
			// ck205_1
			// 
			this.ck205_1.EditableColor = System.Drawing.SystemColors.Info;
			this.ck205_1.FocusedColor = System.Drawing.Color.Transparent;
			this.ck205_1.FocusedRingColor = System.Drawing.Color.DarkOrange;
			this.ck205_1.LeftAlight = true;
			this.ck205_1.Location = new System.Drawing.Point(10, 118);
			this.ck205_1.Name = "ck205_1";
			this.ck205_1.ReadOnly = true;
			this.ck205_1.Size = new System.Drawing.Size(253, 20);
			this.ck205_1.TabIndex = 46;
			this.ck205_1.Text = "Control Gear Failure (Overall)";
			this.ck205_1.TickColor = System.Drawing.SystemColors.ControlText;
			this.ck205_1.UseVisualStyleBackColor = true;
			// 
			// d205_6
			// 
			this.d205_6.BackColor = System.Drawing.SystemColors.Window;
			this.d205_6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d205_6.Location = new System.Drawing.Point(397, 116);
			this.d205_6.Name = "d205_6";
			this.d205_6.ReadOnly = true;
			this.d205_6.Size = new System.Drawing.Size(81, 23);
			this.d205_6.TabIndex = 45;
			// 
			// d205_5
			// 
			this.d205_5.BackColor = System.Drawing.SystemColors.Window;
			this.d205_5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d205_5.Location = new System.Drawing.Point(280, 56);
			this.d205_5.Name = "d205_5";
			this.d205_5.ReadOnly = true;
			this.d205_5.Size = new System.Drawing.Size(81, 23);
			this.d205_5.TabIndex = 44;
			// 
			// d205_4
			// 
			this.d205_4.BackColor = System.Drawing.SystemColors.Window;
			this.d205_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d205_4.Location = new System.Drawing.Point(196, 56);
			this.d205_4.Name = "d205_4";
			this.d205_4.ReadOnly = true;
			this.d205_4.Size = new System.Drawing.Size(81, 23);
			this.d205_4.TabIndex = 43;
			// 
			// d205_3
			// 
			this.d205_3.BackColor = System.Drawing.SystemColors.Window;
			this.d205_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d205_3.Location = new System.Drawing.Point(112, 56);
			this.d205_3.Name = "d205_3";
			this.d205_3.ReadOnly = true;
			this.d205_3.Size = new System.Drawing.Size(81, 23);
			this.d205_3.TabIndex = 42;
			// 
			// lbFCNT1
			// 
			this.lbFCNT1.Location = new System.Drawing.Point(269, 118);
			this.lbFCNT1.Name = "lbFCNT1";
			this.lbFCNT1.Size = new System.Drawing.Size(124, 16);
			this.lbFCNT1.TabIndex = 40;
			this.lbFCNT1.Text = "Failure Count:";
			this.lbFCNT1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbINVHZ
			// 
			this.lbINVHZ.Location = new System.Drawing.Point(6, 58);
			this.lbINVHZ.Name = "lbINVHZ";
			this.lbINVHZ.Size = new System.Drawing.Size(100, 16);
			this.lbINVHZ.TabIndex = 38;
			this.lbINVHZ.Text = "Input V/Hz/PF.:";
			this.lbINVHZ.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btn205_1
			// 
			this.btn205_1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn205_1.Location = new System.Drawing.Point(153, 304);
			this.btn205_1.Name = "btn205_1";
			this.btn205_1.Size = new System.Drawing.Size(110, 32);
			this.btn205_1.TabIndex = 37;
			this.btn205_1.Text = "Download";
			this.btn205_1.UseVisualStyleBackColor = true;
			this.btn205_1.Visible = false;
			this.btn205_1.Click += new System.EventHandler(this.Button3_Click);
			// 
			// d205_2
			// 
			this.d205_2.BackColor = System.Drawing.SystemColors.Window;
			this.d205_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d205_2.Location = new System.Drawing.Point(112, 26);
			this.d205_2.Name = "d205_2";
			this.d205_2.ReadOnly = true;
			this.d205_2.Size = new System.Drawing.Size(81, 23);
			this.d205_2.TabIndex = 36;
			// 
			// d205_1
			// 
			this.d205_1.BackColor = System.Drawing.SystemColors.Window;
			this.d205_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d205_1.Location = new System.Drawing.Point(283, 26);
			this.d205_1.Name = "d205_1";
			this.d205_1.ReadOnly = true;
			this.d205_1.Size = new System.Drawing.Size(195, 23);
			this.d205_1.TabIndex = 35;
			// 
			// lbSTCNT
			// 
			this.lbSTCNT.Location = new System.Drawing.Point(6, 28);
			this.lbSTCNT.Name = "lbSTCNT";
			this.lbSTCNT.Size = new System.Drawing.Size(100, 16);
			this.lbSTCNT.TabIndex = 34;
			this.lbSTCNT.Text = "Start Count:";
			this.lbSTCNT.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbTM1
			// 
			this.lbTM1.Location = new System.Drawing.Point(197, 28);
			this.lbTM1.Name = "lbTM1";
			this.lbTM1.Size = new System.Drawing.Size(80, 16);
			this.lbTM1.TabIndex = 33;
			this.lbTM1.Text = "Time:";
			this.lbTM1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btn207_1
			// 
			this.btn207_1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn207_1.Location = new System.Drawing.Point(153, 90);
			this.btn207_1.Name = "btn207_1";
			this.btn207_1.Size = new System.Drawing.Size(110, 32);
			this.btn207_1.TabIndex = 42;
			this.btn207_1.Text = "Download";
			this.btn207_1.UseVisualStyleBackColor = true;
			this.btn207_1.Visible = false;
			this.btn207_1.Click += new System.EventHandler(this.Button2_Click);
			// 
			// gbp2_6
			// 
			this.gbp2_6.Controls.Add(this.label11);
			this.gbp2_6.Controls.Add(this.label12);
			this.gbp2_6.Controls.Add(this.btn207_2);
			this.gbp2_6.Controls.Add(this.lbUFSR);
			this.gbp2_6.Controls.Add(this.d207_1);
			this.gbp2_6.Controls.Add(this.d207_2);
			this.gbp2_6.Controls.Add(this.lbRFTM);
			this.gbp2_6.Controls.Add(this.d207_3);
			this.gbp2_6.Controls.Add(this.lbULT);
			this.gbp2_6.Controls.Add(this.btn207_1);
			this.gbp2_6.Location = new System.Drawing.Point(3, 687);
			this.gbp2_6.Name = "gbp2_6";
			this.gbp2_6.Size = new System.Drawing.Size(484, 134);
			this.gbp2_6.TabIndex = 27;
			this.gbp2_6.TabStop = false;
			this.gbp2_6.Text = "Luminaire Maintenance ";
			// 
			// btn207_2
			// 
			this.btn207_2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn207_2.Location = new System.Drawing.Point(269, 90);
			this.btn207_2.Name = "btn207_2";
			this.btn207_2.Size = new System.Drawing.Size(110, 32);
			this.btn207_2.TabIndex = 49;
			this.btn207_2.Text = "Upload";
			this.btn207_2.UseVisualStyleBackColor = true;
			this.btn207_2.Visible = false;
			this.btn207_2.Click += new System.EventHandler(this.button7_Click);
			// 
			// lbUFSR
			// 
			this.lbUFSR.Location = new System.Drawing.Point(10, 58);
			this.lbUFSR.Name = "lbUFSR";
			this.lbUFSR.Size = new System.Drawing.Size(120, 16);
			this.lbUFSR.TabIndex = 48;
			this.lbUFSR.Text = "Useful Starts:";
			this.lbUFSR.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// d207_1
			// 
			this.d207_1.BackColor = System.Drawing.Color.LightCyan;
			this.d207_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d207_1.Location = new System.Drawing.Point(134, 26);
			this.d207_1.Name = "d207_1";
			this.d207_1.Size = new System.Drawing.Size(105, 23);
			this.d207_1.TabIndex = 47;
			this.d207_1.TextChanged += new System.EventHandler(this.textBox27_TextChanged);
			// 
			// d207_2
			// 
			this.d207_2.BackColor = System.Drawing.Color.LightCyan;
			this.d207_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d207_2.Location = new System.Drawing.Point(373, 26);
			this.d207_2.Name = "d207_2";
			this.d207_2.Size = new System.Drawing.Size(105, 23);
			this.d207_2.TabIndex = 46;
			this.d207_2.TextChanged += new System.EventHandler(this.textBox5_TextChanged);
			// 
			// lbRFTM
			// 
			this.lbRFTM.Location = new System.Drawing.Point(249, 28);
			this.lbRFTM.Name = "lbRFTM";
			this.lbRFTM.Size = new System.Drawing.Size(120, 16);
			this.lbRFTM.TabIndex = 45;
			this.lbRFTM.Text = "Ref. Temp.:";
			this.lbRFTM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// d207_3
			// 
			this.d207_3.BackColor = System.Drawing.Color.LightCyan;
			this.d207_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d207_3.Location = new System.Drawing.Point(134, 56);
			this.d207_3.Name = "d207_3";
			this.d207_3.Size = new System.Drawing.Size(105, 23);
			this.d207_3.TabIndex = 44;
			this.d207_3.TextChanged += new System.EventHandler(this.textBox4_TextChanged);
			// 
			// lbULT
			// 
			this.lbULT.Location = new System.Drawing.Point(10, 28);
			this.lbULT.Name = "lbULT";
			this.lbULT.Size = new System.Drawing.Size(120, 16);
			this.lbULT.TabIndex = 43;
			this.lbULT.Text = "Useful Lifetime:";
			this.lbULT.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// gbp2_2
			// 
			this.gbp2_2.Controls.Add(this.label9);
			this.gbp2_2.Controls.Add(this.label10);
			this.gbp2_2.Controls.Add(this.lbTemp2);
			this.gbp2_2.Controls.Add(this.lbLBCNT2);
			this.gbp2_2.Controls.Add(this.lbLTCNT);
			this.gbp2_2.Controls.Add(this.btn206_2);
			this.gbp2_2.Controls.Add(this.btn206_3);
			this.gbp2_2.Controls.Add(this.d206_8);
			this.gbp2_2.Controls.Add(this.lbCNT6);
			this.gbp2_2.Controls.Add(this.d206_10);
			this.gbp2_2.Controls.Add(this.lbCNT7);
			this.gbp2_2.Controls.Add(this.d206_11);
			this.gbp2_2.Controls.Add(this.lbCNT9);
			this.gbp2_2.Controls.Add(this.d206_13);
			this.gbp2_2.Controls.Add(this.ck206_5);
			this.gbp2_2.Controls.Add(this.lbCNT8);
			this.gbp2_2.Controls.Add(this.d206_12);
			this.gbp2_2.Controls.Add(this.ck206_4);
			this.gbp2_2.Controls.Add(this.ck206_2);
			this.gbp2_2.Controls.Add(this.ck206_3);
			this.gbp2_2.Controls.Add(this.ck206_1);
			this.gbp2_2.Controls.Add(this.d206_9);
			this.gbp2_2.Controls.Add(this.lbFCNT2);
			this.gbp2_2.Controls.Add(this.d206_7);
			this.gbp2_2.Controls.Add(this.d206_6);
			this.gbp2_2.Controls.Add(this.lbLOVI);
			this.gbp2_2.Controls.Add(this.d206_2);
			this.gbp2_2.Controls.Add(this.d206_1);
			this.gbp2_2.Controls.Add(this.btn206_1);
			this.gbp2_2.Controls.Add(this.d206_5);
			this.gbp2_2.Controls.Add(this.lbTMSC);
			this.gbp2_2.Controls.Add(this.d206_3);
			this.gbp2_2.Controls.Add(this.lbTM2);
			this.gbp2_2.Location = new System.Drawing.Point(3, 359);
			this.gbp2_2.Name = "gbp2_2";
			this.gbp2_2.Size = new System.Drawing.Size(484, 322);
			this.gbp2_2.TabIndex = 62;
			this.gbp2_2.TabStop = false;
			this.gbp2_2.Text = "Light Source Diagnostics";
			// 
			// lbTemp2
			// 
			this.lbTemp2.Location = new System.Drawing.Point(286, 88);
			this.lbTemp2.Name = "lbTemp2";
			this.lbTemp2.Size = new System.Drawing.Size(105, 16);
			this.lbTemp2.TabIndex = 86;
			this.lbTemp2.Text = "Temperature:";
			this.lbTemp2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbLBCNT2
			// 
			this.lbLBCNT2.Location = new System.Drawing.Point(10, 58);
			this.lbLBCNT2.Name = "lbLBCNT2";
			this.lbLBCNT2.Size = new System.Drawing.Size(100, 16);
			this.lbLBCNT2.TabIndex = 85;
			this.lbLBCNT2.Text = "Light Count 2:";
			this.lbLBCNT2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbLTCNT
			// 
			this.lbLTCNT.Location = new System.Drawing.Point(10, 28);
			this.lbLTCNT.Name = "lbLTCNT";
			this.lbLTCNT.Size = new System.Drawing.Size(100, 16);
			this.lbLTCNT.TabIndex = 84;
			this.lbLTCNT.Text = "Light Count:";
			this.lbLTCNT.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btn206_2
			// 
			this.btn206_2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn206_2.Location = new System.Drawing.Point(269, 274);
			this.btn206_2.Name = "btn206_2";
			this.btn206_2.Size = new System.Drawing.Size(110, 32);
			this.btn206_2.TabIndex = 83;
			this.btn206_2.Text = "Upload";
			this.btn206_2.UseVisualStyleBackColor = true;
			this.btn206_2.Visible = false;
			this.btn206_2.Click += new System.EventHandler(this.button6_Click);
			// 
			// btn206_3
			// 
			this.btn206_3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn206_3.Location = new System.Drawing.Point(9, 274);
			this.btn206_3.Name = "btn206_3";
			this.btn206_3.Size = new System.Drawing.Size(110, 32);
			this.btn206_3.TabIndex = 82;
			this.btn206_3.Text = "Reset Error";
			this.btn206_3.UseVisualStyleBackColor = true;
			this.btn206_3.Click += new System.EventHandler(this.Button5_Click);
			// 
			// d206_8
			// 
			this.d206_8.BackColor = System.Drawing.SystemColors.Window;
			this.d206_8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d206_8.Location = new System.Drawing.Point(397, 86);
			this.d206_8.Name = "d206_8";
			this.d206_8.ReadOnly = true;
			this.d206_8.Size = new System.Drawing.Size(81, 23);
			this.d206_8.TabIndex = 81;
			// 
			// lbCNT6
			// 
			this.lbCNT6.Location = new System.Drawing.Point(297, 148);
			this.lbCNT6.Name = "lbCNT6";
			this.lbCNT6.Size = new System.Drawing.Size(96, 20);
			this.lbCNT6.TabIndex = 80;
			this.lbCNT6.Text = "Count:";
			this.lbCNT6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// d206_10
			// 
			this.d206_10.BackColor = System.Drawing.SystemColors.Window;
			this.d206_10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d206_10.Location = new System.Drawing.Point(397, 146);
			this.d206_10.Name = "d206_10";
			this.d206_10.ReadOnly = true;
			this.d206_10.Size = new System.Drawing.Size(81, 23);
			this.d206_10.TabIndex = 79;
			// 
			// lbCNT7
			// 
			this.lbCNT7.Location = new System.Drawing.Point(297, 178);
			this.lbCNT7.Name = "lbCNT7";
			this.lbCNT7.Size = new System.Drawing.Size(96, 20);
			this.lbCNT7.TabIndex = 78;
			this.lbCNT7.Text = "Count:";
			this.lbCNT7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// d206_11
			// 
			this.d206_11.BackColor = System.Drawing.SystemColors.Window;
			this.d206_11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d206_11.Location = new System.Drawing.Point(397, 176);
			this.d206_11.Name = "d206_11";
			this.d206_11.ReadOnly = true;
			this.d206_11.Size = new System.Drawing.Size(81, 23);
			this.d206_11.TabIndex = 77;
			// 
			// lbCNT9
			// 
			this.lbCNT9.Location = new System.Drawing.Point(297, 238);
			this.lbCNT9.Name = "lbCNT9";
			this.lbCNT9.Size = new System.Drawing.Size(96, 20);
			this.lbCNT9.TabIndex = 76;
			this.lbCNT9.Text = "Count:";
			this.lbCNT9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// d206_13
			// 
			this.d206_13.BackColor = System.Drawing.SystemColors.Window;
			this.d206_13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d206_13.Location = new System.Drawing.Point(397, 236);
			this.d206_13.Name = "d206_13";
			this.d206_13.ReadOnly = true;
			this.d206_13.Size = new System.Drawing.Size(81, 23);
			this.d206_13.TabIndex = 75;
			// 
			// ck206_5
			// 
			this.ck206_5.EditableColor = System.Drawing.SystemColors.Info;
			this.ck206_5.FocusedColor = System.Drawing.Color.Transparent;
			this.ck206_5.FocusedRingColor = System.Drawing.Color.DarkOrange;
			this.ck206_5.LeftAlight = true;
			this.ck206_5.Location = new System.Drawing.Point(62, 238);
			this.ck206_5.Name = "ck206_5";
			this.ck206_5.ReadOnly = true;
			this.ck206_5.Size = new System.Drawing.Size(164, 20);
			this.ck206_5.TabIndex = 74;
			this.ck206_5.Text = "by Thermal Shutdown";
			this.ck206_5.TickColor = System.Drawing.SystemColors.ControlText;
			this.ck206_5.UseVisualStyleBackColor = true;
			// 
			// lbCNT8
			// 
			this.lbCNT8.Location = new System.Drawing.Point(297, 208);
			this.lbCNT8.Name = "lbCNT8";
			this.lbCNT8.Size = new System.Drawing.Size(96, 20);
			this.lbCNT8.TabIndex = 73;
			this.lbCNT8.Text = "Count:";
			this.lbCNT8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// d206_12
			// 
			this.d206_12.BackColor = System.Drawing.SystemColors.Window;
			this.d206_12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d206_12.Location = new System.Drawing.Point(397, 206);
			this.d206_12.Name = "d206_12";
			this.d206_12.ReadOnly = true;
			this.d206_12.Size = new System.Drawing.Size(81, 23);
			this.d206_12.TabIndex = 72;
			// 
			// ck206_4
			// 
			this.ck206_4.EditableColor = System.Drawing.SystemColors.Info;
			this.ck206_4.FocusedColor = System.Drawing.Color.Transparent;
			this.ck206_4.FocusedRingColor = System.Drawing.Color.DarkOrange;
			this.ck206_4.LeftAlight = true;
			this.ck206_4.Location = new System.Drawing.Point(62, 208);
			this.ck206_4.Name = "ck206_4";
			this.ck206_4.ReadOnly = true;
			this.ck206_4.Size = new System.Drawing.Size(164, 20);
			this.ck206_4.TabIndex = 71;
			this.ck206_4.Text = "by Thermal Derating";
			this.ck206_4.TickColor = System.Drawing.SystemColors.ControlText;
			this.ck206_4.UseVisualStyleBackColor = true;
			// 
			// ck206_2
			// 
			this.ck206_2.EditableColor = System.Drawing.SystemColors.Info;
			this.ck206_2.FocusedColor = System.Drawing.Color.Transparent;
			this.ck206_2.FocusedRingColor = System.Drawing.Color.DarkOrange;
			this.ck206_2.LeftAlight = true;
			this.ck206_2.Location = new System.Drawing.Point(62, 148);
			this.ck206_2.Name = "ck206_2";
			this.ck206_2.ReadOnly = true;
			this.ck206_2.Size = new System.Drawing.Size(164, 20);
			this.ck206_2.TabIndex = 67;
			this.ck206_2.Text = "by Short Circuit";
			this.ck206_2.TickColor = System.Drawing.SystemColors.ControlText;
			this.ck206_2.UseVisualStyleBackColor = true;
			// 
			// ck206_3
			// 
			this.ck206_3.EditableColor = System.Drawing.SystemColors.Info;
			this.ck206_3.FocusedColor = System.Drawing.Color.Transparent;
			this.ck206_3.FocusedRingColor = System.Drawing.Color.DarkOrange;
			this.ck206_3.LeftAlight = true;
			this.ck206_3.Location = new System.Drawing.Point(62, 178);
			this.ck206_3.Name = "ck206_3";
			this.ck206_3.ReadOnly = true;
			this.ck206_3.Size = new System.Drawing.Size(164, 20);
			this.ck206_3.TabIndex = 66;
			this.ck206_3.Text = "by Open Circuit";
			this.ck206_3.TickColor = System.Drawing.SystemColors.ControlText;
			this.ck206_3.UseVisualStyleBackColor = true;
			// 
			// ck206_1
			// 
			this.ck206_1.EditableColor = System.Drawing.SystemColors.Info;
			this.ck206_1.FocusedColor = System.Drawing.Color.Transparent;
			this.ck206_1.FocusedRingColor = System.Drawing.Color.DarkOrange;
			this.ck206_1.LeftAlight = true;
			this.ck206_1.Location = new System.Drawing.Point(10, 118);
			this.ck206_1.Name = "ck206_1";
			this.ck206_1.ReadOnly = true;
			this.ck206_1.Size = new System.Drawing.Size(253, 20);
			this.ck206_1.TabIndex = 49;
			this.ck206_1.Text = "Light Source Failure (Overall)";
			this.ck206_1.TickColor = System.Drawing.SystemColors.ControlText;
			this.ck206_1.UseVisualStyleBackColor = true;
			// 
			// d206_9
			// 
			this.d206_9.BackColor = System.Drawing.SystemColors.Window;
			this.d206_9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d206_9.Location = new System.Drawing.Point(397, 116);
			this.d206_9.Name = "d206_9";
			this.d206_9.ReadOnly = true;
			this.d206_9.Size = new System.Drawing.Size(81, 23);
			this.d206_9.TabIndex = 48;
			// 
			// lbFCNT2
			// 
			this.lbFCNT2.Location = new System.Drawing.Point(269, 120);
			this.lbFCNT2.Name = "lbFCNT2";
			this.lbFCNT2.Size = new System.Drawing.Size(124, 16);
			this.lbFCNT2.TabIndex = 47;
			this.lbFCNT2.Text = "Failure Count:";
			this.lbFCNT2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// d206_7
			// 
			this.d206_7.BackColor = System.Drawing.SystemColors.Window;
			this.d206_7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d206_7.Location = new System.Drawing.Point(199, 84);
			this.d206_7.Name = "d206_7";
			this.d206_7.ReadOnly = true;
			this.d206_7.Size = new System.Drawing.Size(81, 23);
			this.d206_7.TabIndex = 46;
			// 
			// d206_6
			// 
			this.d206_6.BackColor = System.Drawing.SystemColors.Window;
			this.d206_6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d206_6.Location = new System.Drawing.Point(114, 84);
			this.d206_6.Name = "d206_6";
			this.d206_6.ReadOnly = true;
			this.d206_6.Size = new System.Drawing.Size(81, 23);
			this.d206_6.TabIndex = 45;
			// 
			// lbLOVI
			// 
			this.lbLOVI.Location = new System.Drawing.Point(10, 88);
			this.lbLOVI.Name = "lbLOVI";
			this.lbLOVI.Size = new System.Drawing.Size(100, 16);
			this.lbLOVI.TabIndex = 44;
			this.lbLOVI.Text = "Output V/I:";
			this.lbLOVI.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// d206_2
			// 
			this.d206_2.BackColor = System.Drawing.SystemColors.Window;
			this.d206_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d206_2.Location = new System.Drawing.Point(283, 26);
			this.d206_2.Name = "d206_2";
			this.d206_2.ReadOnly = true;
			this.d206_2.Size = new System.Drawing.Size(195, 23);
			this.d206_2.TabIndex = 43;
			// 
			// d206_1
			// 
			this.d206_1.BackColor = System.Drawing.SystemColors.Window;
			this.d206_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d206_1.Location = new System.Drawing.Point(114, 26);
			this.d206_1.Name = "d206_1";
			this.d206_1.ReadOnly = true;
			this.d206_1.Size = new System.Drawing.Size(81, 23);
			this.d206_1.TabIndex = 42;
			// 
			// btn206_1
			// 
			this.btn206_1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn206_1.Location = new System.Drawing.Point(153, 274);
			this.btn206_1.Name = "btn206_1";
			this.btn206_1.Size = new System.Drawing.Size(110, 32);
			this.btn206_1.TabIndex = 41;
			this.btn206_1.Text = "Download";
			this.btn206_1.UseVisualStyleBackColor = true;
			this.btn206_1.Visible = false;
			this.btn206_1.Click += new System.EventHandler(this.Button1_Click_1);
			// 
			// d206_5
			// 
			this.d206_5.BackColor = System.Drawing.Color.LightCyan;
			this.d206_5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d206_5.Location = new System.Drawing.Point(283, 56);
			this.d206_5.Name = "d206_5";
			this.d206_5.Size = new System.Drawing.Size(195, 23);
			this.d206_5.TabIndex = 40;
			this.d206_5.TextChanged += new System.EventHandler(this.textBox14_TextChanged);
			// 
			// lbTMSC
			// 
			this.lbTMSC.Location = new System.Drawing.Point(197, 58);
			this.lbTMSC.Name = "lbTMSC";
			this.lbTMSC.Size = new System.Drawing.Size(78, 16);
			this.lbTMSC.TabIndex = 39;
			this.lbTMSC.Text = "Time 2:";
			this.lbTMSC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// d206_3
			// 
			this.d206_3.BackColor = System.Drawing.Color.LightCyan;
			this.d206_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d206_3.Location = new System.Drawing.Point(114, 55);
			this.d206_3.Name = "d206_3";
			this.d206_3.Size = new System.Drawing.Size(81, 23);
			this.d206_3.TabIndex = 38;
			this.d206_3.TextChanged += new System.EventHandler(this.textBox13_TextChanged);
			// 
			// lbTM2
			// 
			this.lbTM2.Location = new System.Drawing.Point(197, 28);
			this.lbTM2.Name = "lbTM2";
			this.lbTM2.Size = new System.Drawing.Size(80, 16);
			this.lbTM2.TabIndex = 37;
			this.lbTM2.Text = "Time:";
			this.lbTM2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// gbp2_7
			// 
			this.gbp2_7.Controls.Add(this.drPWm);
			this.gbp2_7.Controls.Add(this.lbMXIP);
			this.gbp2_7.Controls.Add(this.otLMm);
			this.gbp2_7.Controls.Add(this.lbOLM100);
			this.gbp2_7.Controls.Add(this.btnCKPW);
			this.gbp2_7.Controls.Add(this.otPWm);
			this.gbp2_7.Controls.Add(this.inPWm);
			this.gbp2_7.Controls.Add(this.lbOP100);
			this.gbp2_7.Controls.Add(this.lbIP100);
			this.gbp2_7.Location = new System.Drawing.Point(493, 324);
			this.gbp2_7.Name = "gbp2_7";
			this.gbp2_7.Size = new System.Drawing.Size(484, 150);
			this.gbp2_7.TabIndex = 66;
			this.gbp2_7.TabStop = false;
			this.gbp2_7.Text = "Luminaire Energy/Power Information (Additional)";
			// 
			// drPWm
			// 
			this.drPWm.BackColor = System.Drawing.Color.LightCyan;
			this.drPWm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.drPWm.Location = new System.Drawing.Point(195, 116);
			this.drPWm.Name = "drPWm";
			this.drPWm.Size = new System.Drawing.Size(160, 23);
			this.drPWm.TabIndex = 46;
			this.drPWm.TextChanged += new System.EventHandler(this.drPWm_TextChanged);
			// 
			// lbMXIP
			// 
			this.lbMXIP.Location = new System.Drawing.Point(8, 118);
			this.lbMXIP.Name = "lbMXIP";
			this.lbMXIP.Size = new System.Drawing.Size(183, 16);
			this.lbMXIP.TabIndex = 45;
			this.lbMXIP.Text = "Maximum Input Power:";
			this.lbMXIP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// otLMm
			// 
			this.otLMm.BackColor = System.Drawing.Color.LightCyan;
			this.otLMm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.otLMm.Location = new System.Drawing.Point(195, 86);
			this.otLMm.Name = "otLMm";
			this.otLMm.Size = new System.Drawing.Size(160, 23);
			this.otLMm.TabIndex = 44;
			this.otLMm.TextChanged += new System.EventHandler(this.otLMm_TextChanged);
			// 
			// lbOLM100
			// 
			this.lbOLM100.Location = new System.Drawing.Point(8, 88);
			this.lbOLM100.Name = "lbOLM100";
			this.lbOLM100.Size = new System.Drawing.Size(183, 16);
			this.lbOLM100.TabIndex = 43;
			this.lbOLM100.Text = "Output Lumen at 100% Arc:";
			this.lbOLM100.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnCKPW
			// 
			this.btnCKPW.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCKPW.Location = new System.Drawing.Point(368, 107);
			this.btnCKPW.Name = "btnCKPW";
			this.btnCKPW.Size = new System.Drawing.Size(110, 32);
			this.btnCKPW.TabIndex = 42;
			this.btnCKPW.Text = "Check Power";
			this.btnCKPW.UseVisualStyleBackColor = true;
			this.btnCKPW.Visible = false;
			// 
			// otPWm
			// 
			this.otPWm.BackColor = System.Drawing.Color.LightCyan;
			this.otPWm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.otPWm.Location = new System.Drawing.Point(195, 56);
			this.otPWm.Name = "otPWm";
			this.otPWm.Size = new System.Drawing.Size(160, 23);
			this.otPWm.TabIndex = 38;
			this.otPWm.TextChanged += new System.EventHandler(this.otPWm_TextChanged);
			// 
			// inPWm
			// 
			this.inPWm.BackColor = System.Drawing.Color.LightCyan;
			this.inPWm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.inPWm.Location = new System.Drawing.Point(195, 26);
			this.inPWm.Name = "inPWm";
			this.inPWm.Size = new System.Drawing.Size(160, 23);
			this.inPWm.TabIndex = 37;
			this.inPWm.TextChanged += new System.EventHandler(this.inPWm_TextChanged);
			// 
			// lbOP100
			// 
			this.lbOP100.Location = new System.Drawing.Point(8, 58);
			this.lbOP100.Name = "lbOP100";
			this.lbOP100.Size = new System.Drawing.Size(183, 16);
			this.lbOP100.TabIndex = 36;
			this.lbOP100.Text = "Output Power at 100% Arc:";
			this.lbOP100.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbIP100
			// 
			this.lbIP100.Location = new System.Drawing.Point(8, 28);
			this.lbIP100.Name = "lbIP100";
			this.lbIP100.Size = new System.Drawing.Size(183, 16);
			this.lbIP100.TabIndex = 35;
			this.lbIP100.Text = "Input Power at 100% Arc:";
			this.lbIP100.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// gbp2_5
			// 
			this.gbp2_5.Controls.Add(this.label5);
			this.gbp2_5.Controls.Add(this.label6);
			this.gbp2_5.Controls.Add(this.btn204);
			this.gbp2_5.Controls.Add(this.d204_2);
			this.gbp2_5.Controls.Add(this.d204_1);
			this.gbp2_5.Controls.Add(this.lbLSPW);
			this.gbp2_5.Controls.Add(this.lbCMEN3);
			this.gbp2_5.Location = new System.Drawing.Point(493, 195);
			this.gbp2_5.Name = "gbp2_5";
			this.gbp2_5.Size = new System.Drawing.Size(484, 90);
			this.gbp2_5.TabIndex = 65;
			this.gbp2_5.TabStop = false;
			this.gbp2_5.Text = "Load-side/Output Energy and Power";
			// 
			// btn204
			// 
			this.btn204.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn204.Location = new System.Drawing.Point(368, 50);
			this.btn204.Name = "btn204";
			this.btn204.Size = new System.Drawing.Size(110, 32);
			this.btn204.TabIndex = 42;
			this.btn204.Text = "Download";
			this.btn204.UseVisualStyleBackColor = true;
			this.btn204.Visible = false;
			this.btn204.Click += new System.EventHandler(this.btn204_Click);
			// 
			// d204_2
			// 
			this.d204_2.BackColor = System.Drawing.SystemColors.Window;
			this.d204_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d204_2.Location = new System.Drawing.Point(152, 56);
			this.d204_2.Name = "d204_2";
			this.d204_2.ReadOnly = true;
			this.d204_2.Size = new System.Drawing.Size(203, 23);
			this.d204_2.TabIndex = 38;
			// 
			// d204_1
			// 
			this.d204_1.BackColor = System.Drawing.SystemColors.Window;
			this.d204_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d204_1.Location = new System.Drawing.Point(152, 26);
			this.d204_1.Name = "d204_1";
			this.d204_1.ReadOnly = true;
			this.d204_1.Size = new System.Drawing.Size(203, 23);
			this.d204_1.TabIndex = 37;
			// 
			// lbLSPW
			// 
			this.lbLSPW.Location = new System.Drawing.Point(8, 58);
			this.lbLSPW.Name = "lbLSPW";
			this.lbLSPW.Size = new System.Drawing.Size(140, 16);
			this.lbLSPW.TabIndex = 36;
			this.lbLSPW.Text = "Load-side Power:";
			this.lbLSPW.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbCMEN3
			// 
			this.lbCMEN3.Location = new System.Drawing.Point(8, 28);
			this.lbCMEN3.Name = "lbCMEN3";
			this.lbCMEN3.Size = new System.Drawing.Size(140, 16);
			this.lbCMEN3.TabIndex = 35;
			this.lbCMEN3.Text = "Cumulated Energy:";
			this.lbCMEN3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// gbp2_4
			// 
			this.gbp2_4.Controls.Add(this.label1);
			this.gbp2_4.Controls.Add(this.label2);
			this.gbp2_4.Controls.Add(this.btn203);
			this.gbp2_4.Controls.Add(this.d203_2);
			this.gbp2_4.Controls.Add(this.d203_1);
			this.gbp2_4.Controls.Add(this.lbAPPPW);
			this.gbp2_4.Controls.Add(this.lbCMEN2);
			this.gbp2_4.Location = new System.Drawing.Point(493, 99);
			this.gbp2_4.Name = "gbp2_4";
			this.gbp2_4.Size = new System.Drawing.Size(484, 90);
			this.gbp2_4.TabIndex = 64;
			this.gbp2_4.TabStop = false;
			this.gbp2_4.Text = "Apparent Energy and Power (in VA)";
			// 
			// btn203
			// 
			this.btn203.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn203.Location = new System.Drawing.Point(368, 50);
			this.btn203.Name = "btn203";
			this.btn203.Size = new System.Drawing.Size(110, 32);
			this.btn203.TabIndex = 41;
			this.btn203.Text = "Download";
			this.btn203.UseVisualStyleBackColor = true;
			this.btn203.Visible = false;
			this.btn203.Click += new System.EventHandler(this.btn203_Click);
			// 
			// d203_2
			// 
			this.d203_2.BackColor = System.Drawing.SystemColors.Window;
			this.d203_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d203_2.Location = new System.Drawing.Point(152, 56);
			this.d203_2.Name = "d203_2";
			this.d203_2.ReadOnly = true;
			this.d203_2.Size = new System.Drawing.Size(203, 23);
			this.d203_2.TabIndex = 39;
			// 
			// d203_1
			// 
			this.d203_1.BackColor = System.Drawing.SystemColors.Window;
			this.d203_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d203_1.Location = new System.Drawing.Point(152, 26);
			this.d203_1.Name = "d203_1";
			this.d203_1.ReadOnly = true;
			this.d203_1.Size = new System.Drawing.Size(203, 23);
			this.d203_1.TabIndex = 38;
			// 
			// lbAPPPW
			// 
			this.lbAPPPW.Location = new System.Drawing.Point(8, 58);
			this.lbAPPPW.Name = "lbAPPPW";
			this.lbAPPPW.Size = new System.Drawing.Size(140, 16);
			this.lbAPPPW.TabIndex = 36;
			this.lbAPPPW.Text = "Apparent Power:";
			this.lbAPPPW.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbCMEN2
			// 
			this.lbCMEN2.Location = new System.Drawing.Point(8, 28);
			this.lbCMEN2.Name = "lbCMEN2";
			this.lbCMEN2.Size = new System.Drawing.Size(140, 16);
			this.lbCMEN2.TabIndex = 35;
			this.lbCMEN2.Text = "Cumulated Energy:";
			this.lbCMEN2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// gbp2_3
			// 
			this.gbp2_3.Controls.Add(this.label4);
			this.gbp2_3.Controls.Add(this.label3);
			this.gbp2_3.Controls.Add(this.btn202);
			this.gbp2_3.Controls.Add(this.d202_2);
			this.gbp2_3.Controls.Add(this.d202_1);
			this.gbp2_3.Controls.Add(this.lbACPW);
			this.gbp2_3.Controls.Add(this.lbCMEN1);
			this.gbp2_3.Location = new System.Drawing.Point(493, 3);
			this.gbp2_3.Name = "gbp2_3";
			this.gbp2_3.Size = new System.Drawing.Size(484, 90);
			this.gbp2_3.TabIndex = 63;
			this.gbp2_3.TabStop = false;
			this.gbp2_3.Text = "Active Energy and Power (in Watts)";
			// 
			// btn202
			// 
			this.btn202.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn202.Location = new System.Drawing.Point(368, 50);
			this.btn202.Name = "btn202";
			this.btn202.Size = new System.Drawing.Size(110, 32);
			this.btn202.TabIndex = 37;
			this.btn202.Text = "Download";
			this.btn202.UseVisualStyleBackColor = true;
			this.btn202.Visible = false;
			this.btn202.Click += new System.EventHandler(this.btn202_Click);
			// 
			// d202_2
			// 
			this.d202_2.BackColor = System.Drawing.SystemColors.Window;
			this.d202_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d202_2.Location = new System.Drawing.Point(152, 56);
			this.d202_2.Name = "d202_2";
			this.d202_2.ReadOnly = true;
			this.d202_2.Size = new System.Drawing.Size(203, 23);
			this.d202_2.TabIndex = 36;
			// 
			// d202_1
			// 
			this.d202_1.BackColor = System.Drawing.SystemColors.Window;
			this.d202_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d202_1.Location = new System.Drawing.Point(152, 26);
			this.d202_1.Name = "d202_1";
			this.d202_1.ReadOnly = true;
			this.d202_1.Size = new System.Drawing.Size(203, 23);
			this.d202_1.TabIndex = 35;
			// 
			// lbACPW
			// 
			this.lbACPW.Location = new System.Drawing.Point(8, 58);
			this.lbACPW.Name = "lbACPW";
			this.lbACPW.Size = new System.Drawing.Size(140, 16);
			this.lbACPW.TabIndex = 34;
			this.lbACPW.Text = "Active Power:";
			this.lbACPW.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbCMEN1
			// 
			this.lbCMEN1.Location = new System.Drawing.Point(8, 28);
			this.lbCMEN1.Name = "lbCMEN1";
			this.lbCMEN1.Size = new System.Drawing.Size(140, 16);
			this.lbCMEN1.TabIndex = 33;
			this.lbCMEN1.Text = "Cumulated Energy:";
			this.lbCMEN1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnDWN);
			this.panel2.Controls.Add(this.btnUPL);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 614);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1048, 42);
			this.panel2.TabIndex = 67;
			// 
			// btnDWN
			// 
			this.btnDWN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDWN.Location = new System.Drawing.Point(10, 6);
			this.btnDWN.Name = "btnDWN";
			this.btnDWN.Size = new System.Drawing.Size(110, 32);
			this.btnDWN.TabIndex = 10;
			this.btnDWN.Text = "Download";
			this.btnDWN.UseVisualStyleBackColor = true;
			this.btnDWN.Click += new System.EventHandler(this.button6_Click_1);
			// 
			// btnUPL
			// 
			this.btnUPL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnUPL.Location = new System.Drawing.Point(126, 6);
			this.btnUPL.Name = "btnUPL";
			this.btnUPL.Size = new System.Drawing.Size(110, 32);
			this.btnUPL.TabIndex = 11;
			this.btnUPL.Text = "Upload";
			this.btnUPL.UseVisualStyleBackColor = true;
			this.btnUPL.Click += new System.EventHandler(this.button7_Click_1);
			// 
			// panel1
			// 
			this.panel1.AutoScroll = true;
			this.panel1.AutoScrollMargin = new System.Drawing.Size(6, 6);
			this.panel1.Controls.Add(this.gbp2_1);
			this.panel1.Controls.Add(this.gbp2_6);
			this.panel1.Controls.Add(this.gbp2_7);
			this.panel1.Controls.Add(this.gbp2_2);
			this.panel1.Controls.Add(this.gbp2_5);
			this.panel1.Controls.Add(this.gbp2_3);
			this.panel1.Controls.Add(this.gbp2_4);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1048, 614);
			this.panel1.TabIndex = 68;
			// 
			// label4
			// 
			this.label4.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label4.Image = global::mivanor.agv4.Properties.Resources.tbl_up_down_2Rev;
			this.label4.Location = new System.Drawing.Point(448, 49);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(30, 30);
			this.label4.TabIndex = 210;
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label4.Visible = false;
			// 
			// label3
			// 
			this.label3.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label3.Image = global::mivanor.agv4.Properties.Resources.tbl_up_down_2;
			this.label3.Location = new System.Drawing.Point(412, 49);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(30, 30);
			this.label3.TabIndex = 209;
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label3.Click += new System.EventHandler(this.btn202_Click);
			// 
			// label1
			// 
			this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label1.Image = global::mivanor.agv4.Properties.Resources.tbl_up_down_2Rev;
			this.label1.Location = new System.Drawing.Point(448, 50);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(30, 30);
			this.label1.TabIndex = 210;
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label1.Visible = false;
			// 
			// label2
			// 
			this.label2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label2.Image = global::mivanor.agv4.Properties.Resources.tbl_up_down_2;
			this.label2.Location = new System.Drawing.Point(412, 50);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(30, 30);
			this.label2.TabIndex = 209;
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label2.Click += new System.EventHandler(this.btn203_Click);
			// 
			// label5
			// 
			this.label5.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label5.Image = global::mivanor.agv4.Properties.Resources.tbl_up_down_2Rev;
			this.label5.Location = new System.Drawing.Point(448, 49);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(30, 30);
			this.label5.TabIndex = 210;
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label5.Visible = false;
			// 
			// label6
			// 
			this.label6.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label6.Image = global::mivanor.agv4.Properties.Resources.tbl_up_down_2;
			this.label6.Location = new System.Drawing.Point(412, 49);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(30, 30);
			this.label6.TabIndex = 209;
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label6.Click += new System.EventHandler(this.btn204_Click);
			// 
			// label7
			// 
			this.label7.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label7.Image = global::mivanor.agv4.Properties.Resources.tbl_up_down_2Rev;
			this.label7.Location = new System.Drawing.Point(448, 304);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(30, 30);
			this.label7.TabIndex = 212;
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label7.Visible = false;
			// 
			// label8
			// 
			this.label8.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label8.Image = global::mivanor.agv4.Properties.Resources.tbl_up_down_2;
			this.label8.Location = new System.Drawing.Point(412, 304);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(30, 30);
			this.label8.TabIndex = 211;
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label8.Click += new System.EventHandler(this.Button3_Click);
			// 
			// label9
			// 
			this.label9.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label9.Image = global::mivanor.agv4.Properties.Resources.tbl_up_down_2Rev;
			this.label9.Location = new System.Drawing.Point(448, 274);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(30, 30);
			this.label9.TabIndex = 212;
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label9.Click += new System.EventHandler(this.button6_Click);
			// 
			// label10
			// 
			this.label10.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label10.Image = global::mivanor.agv4.Properties.Resources.tbl_up_down_2;
			this.label10.Location = new System.Drawing.Point(412, 274);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(30, 30);
			this.label10.TabIndex = 211;
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label10.Click += new System.EventHandler(this.Button1_Click_1);
			// 
			// label11
			// 
			this.label11.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label11.Image = global::mivanor.agv4.Properties.Resources.tbl_up_down_2Rev;
			this.label11.Location = new System.Drawing.Point(448, 90);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(30, 30);
			this.label11.TabIndex = 212;
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label12
			// 
			this.label12.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label12.Image = global::mivanor.agv4.Properties.Resources.tbl_up_down_2;
			this.label12.Location = new System.Drawing.Point(412, 90);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(30, 30);
			this.label12.TabIndex = 211;
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label12.Click += new System.EventHandler(this.Button2_Click);
			// 
			// DALI102DALIData
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Font = new System.Drawing.Font("Microsoft JhengHei", 9F);
			this.Name = "DALI102DALIData";
			this.Size = new System.Drawing.Size(1048, 656);
			this.gbp2_1.ResumeLayout(false);
			this.gbp2_1.PerformLayout();
			this.gbp2_6.ResumeLayout(false);
			this.gbp2_6.PerformLayout();
			this.gbp2_2.ResumeLayout(false);
			this.gbp2_2.PerformLayout();
			this.gbp2_7.ResumeLayout(false);
			this.gbp2_7.PerformLayout();
			this.gbp2_5.ResumeLayout(false);
			this.gbp2_5.PerformLayout();
			this.gbp2_4.ResumeLayout(false);
			this.gbp2_4.PerformLayout();
			this.gbp2_3.ResumeLayout(false);
			this.gbp2_3.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// Created by the designer and passed to GroupBoxReorder in the constructor.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox gbp2_1;
		private System.Windows.Forms.Label lbSTCNT;
		private System.Windows.Forms.Label lbTM1;
		private System.Windows.Forms.TextBox d205_2;
		private System.Windows.Forms.TextBox d205_1;
		private System.Windows.Forms.Button btn205_1;
		private System.Windows.Forms.Label lbCNT1;
		private System.Windows.Forms.TextBox d205_7;
		private System.Windows.Forms.Label lbCNT2;
		private System.Windows.Forms.TextBox d205_8;
		private System.Windows.Forms.TextBox d205_13;
		private System.Windows.Forms.Label lbOTCR;
		private System.Windows.Forms.TextBox d205_12;
		private System.Windows.Forms.Label lbTemp1;
		private System.Windows.Forms.Label lbCNT5;
		private System.Windows.Forms.TextBox d205_11;
		private mivanor.agv4.configurator.util.AGCheckBox ck205_6;
		private System.Windows.Forms.Label lbCNT4;
		private System.Windows.Forms.TextBox d205_10;
		private mivanor.agv4.configurator.util.AGCheckBox ck205_5;
		private System.Windows.Forms.Label lbCNT3;
		private System.Windows.Forms.TextBox d205_9;
		private mivanor.agv4.configurator.util.AGCheckBox ck205_4;
		private mivanor.agv4.configurator.util.AGCheckBox ck205_2;
		private mivanor.agv4.configurator.util.AGCheckBox ck205_3;
		private mivanor.agv4.configurator.util.AGCheckBox ck205_1;
		private System.Windows.Forms.TextBox d205_6;
		private System.Windows.Forms.TextBox d205_5;
		private System.Windows.Forms.TextBox d205_4;
		private System.Windows.Forms.TextBox d205_3;
		private System.Windows.Forms.Label lbFCNT1;
		private System.Windows.Forms.Label lbINVHZ;
		private System.Windows.Forms.Button btn207_1;
		private System.Windows.Forms.GroupBox gbp2_6;
		/// <summary>
		/// d207_1 to d207_3 are editable; their handlers encode values into bank 207 bytes 4 to 7.
		/// </summary>
		private System.Windows.Forms.TextBox d207_1;
		private System.Windows.Forms.TextBox d207_2;
		private System.Windows.Forms.Label lbRFTM;
		private System.Windows.Forms.TextBox d207_3;
		private System.Windows.Forms.Label lbULT;
		private System.Windows.Forms.GroupBox gbp2_2;
		private System.Windows.Forms.TextBox d206_8;
		private System.Windows.Forms.Label lbCNT6;
		private System.Windows.Forms.TextBox d206_10;
		private System.Windows.Forms.Label lbCNT7;
		private System.Windows.Forms.TextBox d206_11;
		private System.Windows.Forms.Label lbCNT9;
		private System.Windows.Forms.TextBox d206_13;
		private mivanor.agv4.configurator.util.AGCheckBox ck206_5;
		private System.Windows.Forms.Label lbCNT8;
		private System.Windows.Forms.TextBox d206_12;
		private mivanor.agv4.configurator.util.AGCheckBox ck206_4;
		private mivanor.agv4.configurator.util.AGCheckBox ck206_2;
		private mivanor.agv4.configurator.util.AGCheckBox ck206_3;
		private mivanor.agv4.configurator.util.AGCheckBox ck206_1;
		private System.Windows.Forms.TextBox d206_9;
		private System.Windows.Forms.Label lbFCNT2;
		private System.Windows.Forms.TextBox d206_7;
		private System.Windows.Forms.TextBox d206_6;
		private System.Windows.Forms.Label lbLOVI;
		private System.Windows.Forms.TextBox d206_2;
		private System.Windows.Forms.TextBox d206_1;
		private System.Windows.Forms.Button btn206_1;
		/// <summary>
		/// d206_5 is filled by updateDALIText as a time string and parsed back by
		/// textBox14_TextChanged, so the two text formats must match.
		/// </summary>
		private System.Windows.Forms.TextBox d206_5;
		private System.Windows.Forms.Label lbTMSC;
		private System.Windows.Forms.TextBox d206_3;
		private System.Windows.Forms.Label lbTM2;
		private System.Windows.Forms.Label lbUFSR;
		private System.Windows.Forms.Button btn205_2;
		private System.Windows.Forms.Button btn206_3;
		private System.Windows.Forms.Button btn206_2;
		private System.Windows.Forms.Label lbLBCNT2;
		private System.Windows.Forms.Label lbLTCNT;
		private System.Windows.Forms.Button btn207_2;
		private System.Windows.Forms.GroupBox gbp2_7;
		/// <summary>
		/// The four boxes from drPWm to inPWm map to EMSData properties rather than bank bytes.
		/// </summary>
		private System.Windows.Forms.TextBox drPWm;
		private System.Windows.Forms.Label lbMXIP;
		private System.Windows.Forms.TextBox otLMm;
		private System.Windows.Forms.Label lbOLM100;
		private System.Windows.Forms.Button btnCKPW;
		private System.Windows.Forms.TextBox otPWm;
		private System.Windows.Forms.TextBox inPWm;
		private System.Windows.Forms.Label lbOP100;
		private System.Windows.Forms.Label lbIP100;
		private System.Windows.Forms.GroupBox gbp2_5;
		private System.Windows.Forms.Button btn204;
		private System.Windows.Forms.TextBox d204_2;
		private System.Windows.Forms.TextBox d204_1;
		private System.Windows.Forms.Label lbLSPW;
		private System.Windows.Forms.Label lbCMEN3;
		private System.Windows.Forms.GroupBox gbp2_4;
		private System.Windows.Forms.Button btn203;
		private System.Windows.Forms.TextBox d203_2;
		private System.Windows.Forms.TextBox d203_1;
		private System.Windows.Forms.Label lbAPPPW;
		private System.Windows.Forms.Label lbCMEN2;
		private System.Windows.Forms.GroupBox gbp2_3;
		private System.Windows.Forms.Button btn202;
		private System.Windows.Forms.TextBox d202_2;
		private System.Windows.Forms.TextBox d202_1;
		private System.Windows.Forms.Label lbACPW;
		private System.Windows.Forms.Label lbCMEN1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnDWN;
		private System.Windows.Forms.Button btnUPL;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lbTemp2;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;

	}
}
