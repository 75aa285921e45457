/*
 * Runs a touch page that lets the user pick a floor, then either the whole floor or one of its
 * regions, recall lighting scenes, and watch each luminaire's state drawn over the floor plan
 * image. setConfigurationFile supplies the configuration. On first use, or after a shared change
 * stamp moves, it rebuilds the region buttons through updateDisplay and selects the whole floor
 * through onSelectRegion. onSelectRegion, renewImage and selectAreaImage keep the selected area,
 * the drawn bitmap and the picture-to-floor offsets in fields that the mouse handlers read back to
 * map the pointer onto floor coordinates. A one-second timer compares gear status bytes and
 * redraws when they change or after a run of unchanged ticks, while scene buttons send DALI
 * recalls and mirror the result into cached gear state.
 */
namespace mivanor.agv4.uipages.simpleui
{
	using mivanor.agv4.dali.config;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.IO;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;

	/// <summary>
	/// The page-interface focus hooks point the EMS daemon at the floor being shown and clear it
	/// again when the page is left.
	/// </summary>
	public class FloorControlPage : UserControl, mivanor.agv4.uipages.simpleui.util.PageOptionInterface, UIChangable
	{
		/// <summary>
		/// Devices of the selected floor or region whose status bytes the timer watches.
		/// onSelectRegion rebuilds this list.
		/// </summary>
		private System.Collections.Generic.List<mivanor.agv4.dali.config.UICnfDeviceAccessParameter> SelDevices = new System.Collections.Generic.List<mivanor.agv4.dali.config.UICnfDeviceAccessParameter>();

		/// <summary>
		/// Last status byte seen for each entry of SelDevices, in the same order. The timer treats
		/// a length mismatch as a change.
		/// </summary>
		private int[] SelStatus = new int[0];

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Panel panel2;

		private System.Windows.Forms.Panel panel4;

		/// <summary>
		/// Size for generated region and scene buttons. The constructor replaces these defaults
		/// with the size of the hidden template button5.
		/// </summary>
		private int btnheight = 50;

		private int btnwidth = 200;

		/// <summary>
		/// Index 0 is the whole-floor button and index i is region i-1, so a button's Tag equals
		/// the value stored in ReservedLastUsedFloor.
		/// </summary>
		private System.Windows.Forms.Button[] RegionButtons = new System.Windows.Forms.Button[0];

		private System.Windows.Forms.Panel panel6;

		/// <summary>
		/// Rebuilt by updateSceneButtonsDisplay. Its index is compared with ReservedLastUsedScene
		/// to pick the highlighted button.
		/// </summary>
		private System.Windows.Forms.Button[] SceneButtons = new System.Windows.Forms.Button[0];

		private System.Windows.Forms.Panel panel5;

		private System.Windows.Forms.Label label14;

		private System.Windows.Forms.Button button5;

		private System.Windows.Forms.Label label15;

		private System.Windows.Forms.Button button1;

		private System.Windows.Forms.Label label12;

		private System.Windows.Forms.Panel panel1;

		private System.Windows.Forms.PictureBox pictureBox1;

		/// <summary>
		/// Arrow images tinted to the text colour in changeAppearance. button1 shows UpArrow while
		/// the thumbnail grid is open and DownArrow otherwise.
		/// </summary>
		private System.Drawing.Image UpArrow;

		private System.Drawing.Image DownArrow;

		/// <summary>
		/// Never shown; selectAreaImage borrows its font for the lamp name labels.
		/// </summary>
		private System.Windows.Forms.Button LampText;

		private System.Windows.Forms.Timer timer1;

		private System.Windows.Forms.TextBox lumiDetails;

		private System.Windows.Forms.Panel pnlAllFloors;

		/// <summary>
		/// The off, on and alert icon sets are three parallel arrays of five icons, indexed by
		/// LuminaireIconType. Any type outside 0..4 falls back to icon 0.
		/// </summary>
		private System.Drawing.Bitmap[] LuminaireIconsOff = null;

		private System.Drawing.Bitmap[] LuminaireIconsOn = null;

		private System.Drawing.Bitmap[] LuminaireIconsAlert = null;

		private mivanor.agv4.dali.MivanorConfiguration cnfFile;

		private mivanor.agv4.dali.config.UIConfiguration uiFile;

		/// <summary>
		/// Floor currently shown. It is null when the configuration has no floors, and then most
		/// drawing and timer work returns early.
		/// </summary>
		private mivanor.agv4.dali.config.UICnfFloorPlan selFloor;

		/// <summary>
		/// Holds either selFloor itself (whole-floor view) or one of its UICnfRegion objects.
		/// renewImage and onSceneClick set it, and the mouse, timer and scene handlers test its
		/// type to choose their behaviour.
		/// </summary>
		private object SelectedArea;

		/// <summary>
		/// Forces the first setConfigurationFile call to build the buttons even when the change
		/// stamps already match.
		/// </summary>
		private bool isNew = true;

		/// <summary>
		/// Letterbox offsets, in pixels, of the drawn area inside pictureBox1. Together with the
		/// Area fields they map mouse positions to floor coordinates.
		/// </summary>
		private int PictureXOff = 0;

		private int PictureYOff = 0;

		/// <summary>
		/// Bounding box of the last drawn outline, in floor-plan units. AreaXOff and AreaYOff give
		/// its top-left corner.
		/// </summary>
		private int AreaXOff = 0;

		private int AreaYOff = 0;

		private int AreaWidth = 0;

		private int AreaHeight = 0;

		/// <summary>
		/// Serves three purposes: half the drawn icon size in pixels, the lamp hit tolerance in
		/// floor units in isNearLamp, and the tooltip gap.
		/// </summary>
		private int DisplySize = 32;

		/// <summary>
		/// Counts timer ticks on which no status changed. After 61 of them the image is redrawn
		/// anyway.
		/// </summary>
		private int RefreshCounter = 0;

		/// <summary>
		/// Localisable texts. "#0#" is a placeholder that is replaced with a floor name or a region
		/// number.
		/// </summary>
		private string tmpST1 = "Floor - #0#";

		private string tmpST2 = "Empty Floor";

		private string tmpST3 = "Region #0#";

		private string tmpST4 = "Scene #0#";

		private string tmpST5 = "Good";

		private string tmpST6 = "Unknown";

		private string tmpST7 = "Luminaire Fault";

		private string tmpST8 = "Unavailable";

		private string tmpST9 = "Off";

		private string tmpST10 = "Used for: ";

		private string tmpST11 = "Input: ";

		private string tmpST12 = "Output: ";

		private string tmpST13 = "Region: ";

		private string tmpST14 = "Lumen: ";

		private string tmpST15 = "Status: ";

		private string tmpST16 = "Record Time: ";

		/// <summary>
		/// Copy of ColorUtil.lastUpdatedTime taken at the last build. A mismatch makes
		/// setConfigurationFile rebuild the page.
		/// </summary>
		private System.DateTime lastUpdatedTime = System.DateTime.Now;

		/// <summary>
		/// Index of the region last highlighted by hovering or by selection, or -1 for none. The
		/// hover handler redraws only when the region under the pointer differs from it.
		/// </summary>
		private int lastFnd = -1;

		/// <summary>
		/// ReservedLastUpdateTime of the gear whose details the timer last refreshed. The tooltip
		/// text is recomputed only when newer data arrives.
		/// </summary>
		private System.DateTime lastDetailShownTime = System.DateTime.MinValue;

		/// <summary>
		/// Always true, so leaving this page is never blocked.
		/// </summary>
		public bool isAllowedToChangePage()
		{
			return true;
		}

		/// <summary>
		/// Reads the template button size before any button is generated, then loads the three icon
		/// sets. renewDisplayFace runs last because it styles the controls that InitializeComponent
		/// created. uiFile is still null at this point, so no thumbnails are built yet.
		/// </summary>
		public FloorControlPage()
		{
			InitializeComponent();
			// button5 is hidden in the designer and serves only as a size, font and margin
			// template.
			btnheight = button5.Height;
			btnwidth = button5.Width;
			isNew = true;
			LuminaireIconsOff = new System.Drawing.Bitmap[]
			{
			Properties.Resources.Lamp_1,
			Properties.Resources.Lamp_2,
			Properties.Resources.Lamp_3,
			Properties.Resources.Lamp_4,
			Properties.Resources.Lamp_5
			};
			LuminaireIconsOn = new System.Drawing.Bitmap[]
			{
			Properties.Resources.Lamp_1h,
			Properties.Resources.Lamp_2h,
			Properties.Resources.Lamp_3h,
			Properties.Resources.Lamp_4h,
			Properties.Resources.Lamp_5h
			};
			LuminaireIconsAlert = new System.Drawing.Bitmap[]
			{
			Properties.Resources.Lamp_1r,
			Properties.Resources.Lamp_2r,
			Properties.Resources.Lamp_3r,
			Properties.Resources.Lamp_4r,
			Properties.Resources.Lamp_5r
			};
			renewDisplayFace();
		}

		/// <summary>
		/// Translates every control whose Tag holds a text key, then looks up each tmpST string by
		/// its key, passing the current text as the fallback. It ends with changeAppearance so that
		/// colours and thumbnails match the new texts.
		/// </summary>
		public void renewDisplayFace()
		{
			mivanor.agv4.uipages.simpleui.util.DisplayLanguage.roundDisplayTextByTag(this);
			tmpST1 = mivanor.agv4.uipages.simpleui.util.DisplayLanguage.getDisplayText("P6_T5", tmpST1);
			tmpST2 = mivanor.agv4.uipages.simpleui.util.DisplayLanguage.getDisplayText("P6_T6", tmpST2);
			tmpST3 = mivanor.agv4.uipages.simpleui.util.DisplayLanguage.getDisplayText("P6_T7", tmpST3);
			tmpST4 = mivanor.agv4.uipages.simpleui.util.DisplayLanguage.getDisplayText("P6_T8", tmpST4);
			tmpST5 = mivanor.agv4.uipages.simpleui.util.DisplayLanguage.getDisplayText("P6_T9", tmpST5);
			tmpST6 = mivanor.agv4.uipages.simpleui.util.DisplayLanguage.getDisplayText("P6_T10", tmpST6);
			tmpST7 = mivanor.agv4.uipages.simpleui.util.DisplayLanguage.getDisplayText("P6_T11", tmpST7);
			tmpST8 = mivanor.agv4.uipages.simpleui.util.DisplayLanguage.getDisplayText("P6_T12", tmpST8);
			tmpST9 = mivanor.agv4.uipages.simpleui.util.DisplayLanguage.getDisplayText("P6_T13", tmpST9);
			tmpST10 = mivanor.agv4.uipages.simpleui.util.DisplayLanguage.getDisplayText("P6_T14", tmpST10);
			tmpST11 = mivanor.agv4.uipages.simpleui.util.DisplayLanguage.getDisplayText("P6_T15", tmpST11);
			tmpST12 = mivanor.agv4.uipages.simpleui.util.DisplayLanguage.getDisplayText("P6_T16", tmpST12);
			tmpST13 = mivanor.agv4.uipages.simpleui.util.DisplayLanguage.getDisplayText("P6_T17", tmpST13);
			tmpST14 = mivanor.agv4.uipages.simpleui.util.DisplayLanguage.getDisplayText("P6_T18", tmpST14);
			tmpST15 = mivanor.agv4.uipages.simpleui.util.DisplayLanguage.getDisplayText("P6_T19", tmpST15);
			tmpST16 = mivanor.agv4.uipages.simpleui.util.DisplayLanguage.getDisplayText("P6_T20", tmpST16);
			changeAppearance();
		}

		/// <summary>
		/// Shows either the thumbnail grid or the map with its side column, never both, and flips
		/// the arrow to match.
		/// </summary>
		private void renewUpDownOptions()
		{
			if (pnlAllFloors.Visible)
			{
				panel1.Visible = false;
				panel2.Visible = false;
				button1.BackgroundImage = UpArrow;
			}
			else
			{
				panel1.Visible = true;
				panel2.Visible = true;
				button1.BackgroundImage = DownArrow;
			}
		}

		/// <summary>
		/// Applies ColorUtil's current theme colours. The arrows are regenerated before
		/// renewUpDownOptions assigns them. renewFloorList rebuilds the thumbnails because both
		/// their source image and their mask colour depend on BackColor.
		/// </summary>
		public void changeAppearance()
		{
			label12.ForeColor = mivanor.agv4.uipages.simpleui.util.ColorUtil.TextColor;
			label14.ForeColor = mivanor.agv4.uipages.simpleui.util.ColorUtil.TextColor;
			label15.ForeColor = mivanor.agv4.uipages.simpleui.util.ColorUtil.TextColor;
			button5.ForeColor = mivanor.agv4.uipages.simpleui.util.ColorUtil.TextColor;
			button5.FlatAppearance.MouseDownBackColor = mivanor.agv4.uipages.simpleui.util.ColorUtil.ButtonFlatOnDown;
			button5.FlatAppearance.MouseOverBackColor = mivanor.agv4.uipages.simpleui.util.ColorUtil.ButtonFlatOnOver;
			base.BackColor = mivanor.agv4.uipages.simpleui.util.ColorUtil.BackColor;
			DownArrow = mivanor.agv4.uipages.simpleui.util.ColorUtil.converStateImage(Properties.Resources.tbl_down_x2, mivanor.agv4.uipages.simpleui.util.ColorUtil.TextColor);
			UpArrow = mivanor.agv4.uipages.simpleui.util.ColorUtil.converStateImageUpDownMirror(Properties.Resources.tbl_down_x2, mivanor.agv4.uipages.simpleui.util.ColorUtil.TextColor);
			button1.Image = null;
			button1.FlatStyle = FlatStyle.Flat;
			button1.FlatAppearance.BorderSize = 0;
			button1.FlatAppearance.MouseOverBackColor = mivanor.agv4.uipages.simpleui.util.ColorUtil.ButtonFlatOnOver;
			button1.FlatAppearance.MouseDownBackColor = mivanor.agv4.uipages.simpleui.util.ColorUtil.ButtonFlatOnDown;
			button1.FlatAppearance.BorderColor = mivanor.agv4.uipages.simpleui.util.ColorUtil.BackColor;
			lumiDetails.BackColor = mivanor.agv4.uipages.simpleui.util.ColorUtil.BackColor;
			lumiDetails.ForeColor = mivanor.agv4.uipages.simpleui.util.ColorUtil.TextColor;
			renewFloorList();
			renewUpDownOptions();
		}

		/// <summary>
		/// Stores the configuration objects. A full rebuild runs on the first call, or when
		/// ColorUtil.lastUpdatedTime has changed since this page last built. Otherwise only the
		/// current image is redrawn. Scene highlighting is refreshed in both cases.
		/// </summary>
		public void setConfigurationFile(mivanor.agv4.dali.MivanorConfiguration cfn, mivanor.agv4.dali.config.UIConfiguration uif, bool recallScene = true)
		{
			cnfFile = cfn;
			uiFile = uif;
			if (isNew || lastUpdatedTime != mivanor.agv4.uipages.simpleui.util.ColorUtil.lastUpdatedTime)
			{
				updateDisplay();
				// A null sender selects index 0, which is the whole floor.
				onSelectRegion(null, null);
				renewFloorList();
			}
			else
			{
				renewImage();
			}
			updateSceneButtonSelection();
			lastUpdatedTime = mivanor.agv4.uipages.simpleui.util.ColorUtil.lastUpdatedTime;
			isNew = false;
		}

		/// <summary>
		/// Lays out one thumbnail and caption per floor in a four-column grid. Example with Width
		/// 1068 and a bottom margin of 30: usableWidth is 1008, columnPitch 252, thumbSize 226 and
		/// leftInset 25. With a 50-pixel button height rowPitch is 306, so floor 5 (column 1, row
		/// 1) sits at left 277, top 336.
		/// </summary>
		public void renewFloorList()
		{
			if (uiFile == null)
			{
				return;
			}
			int columns = 4;
			// The panel's bottom margin serves as the horizontal padding and also as the top inset
			// and the gap between rows.
			int usableWidth = Width - pnlAllFloors.Margin.Bottom * 2;
			pnlAllFloors.Dock = DockStyle.Fill;
			pnlAllFloors.Controls.Clear();
			int columnPitch = usableWidth / columns;
			int thumbSize = usableWidth * 9 / 10 / columns;
			int rowPitch = thumbSize + button5.Height + pnlAllFloors.Margin.Bottom;
			int leftInset = usableWidth / 10 / columns;
			for (int i = 0; i < uiFile.Floors.Count; i++)
			{
				int column = i % columns;
				int row = i / columns;
				System.Windows.Forms.PictureBox pictureBox = new System.Windows.Forms.PictureBox();
				pictureBox.Left = leftInset + column * columnPitch;
				pictureBox.Width = thumbSize;
				pictureBox.Height = thumbSize;
				pictureBox.Top = pnlAllFloors.Margin.Bottom + row * rowPitch;
				pictureBox.BorderStyle = BorderStyle.FixedSingle;
				// pnlAllFloors_MouseClick reads this floor index to select the floor.
				pictureBox.Tag = i;
				// Thumbnails and captions are disabled. Selection is resolved by the panel's own
				// click handler instead.
				pictureBox.Enabled = false;
				getFloorImage(uiFile.Floors[i], pictureBox);
				mivanor.agv4.configurator.util.AGLabel aGLabel = new mivanor.agv4.configurator.util.AGLabel();
				aGLabel.Left = leftInset + column * columnPitch;
				aGLabel.Width = thumbSize;
				aGLabel.Height = button5.Height;
				aGLabel.Top = pnlAllFloors.Margin.Bottom + thumbSize + 1 + row * rowPitch;
				aGLabel.TextAlign = ContentAlignment.TopCenter;
				aGLabel.Text = uiFile.Floors[i].DisplayName;
				aGLabel.ForeColor = label12.ForeColor;
				aGLabel.BackColor = label12.BackColor;
				aGLabel.Enabled = false;
				pnlAllFloors.Controls.Add(pictureBox);
				pnlAllFloors.Controls.Add(aGLabel);
			}
		}

		/// <summary>
		/// Renders one floor thumbnail sized to the given picture box. It uses the same theme
		/// choice, crop and mask steps as selectAreaImage but draws no lamps. If anything throws,
		/// the new box is left without an image.
		/// </summary>
		private void getFloorImage(mivanor.agv4.dali.config.UICnfFloorPlan uifloor, System.Windows.Forms.PictureBox pbox)
		{
			System.Drawing.Bitmap bitmap;
			System.Collections.Generic.List<System.Drawing.Point> list = new System.Collections.Generic.List<System.Drawing.Point>();
			System.Collections.Generic.List<System.Drawing.Point> list2 = new System.Collections.Generic.List<System.Drawing.Point>();
			for (int i = 0; i < uifloor.FloorAreaDimension.Count; i++)
			{
				list.Add(new System.Drawing.Point(uifloor.FloorAreaDimension[i].X, uifloor.FloorAreaDimension[i].Y));
			}
			try
			{
				// The stored dark image is used only when BackColor equals the first dark theme
				// colour. If no dark image is stored, the light one is converted by
				// reverseImageColor2.
				if (mivanor.agv4.uipages.simpleui.util.ColorUtil.BackColor != mivanor.agv4.uipages.simpleui.util.ColorUtil.DarkColorsList[0])
				{
					bitmap = new System.Drawing.Bitmap(new System.IO.MemoryStream(uifloor.LightImage));
				}
				else if (uifloor.DarkImage == null || uifloor.DarkImage.Length == 0)
				{
					bitmap = new System.Drawing.Bitmap(new System.IO.MemoryStream(uifloor.LightImage));
					bitmap = reverseImageColor2(bitmap);
				}
				else
				{
					bitmap = new System.Drawing.Bitmap(new System.IO.MemoryStream(uifloor.DarkImage));
				}
				// With fewer than four outline points, cropping and masking are skipped and the
				// stored image is shown as it is.
				if (list.Count >= 4)
				{
					// Starting minimum large enough that the first point replaces it.
					int minX = 600000;
					int minY = 600000;
					int maxX = 0;
					int maxY = 0;
					foreach (System.Drawing.Point item in list)
					{
						if (item.X < minX)
						{
							minX = item.X;
						}
						if (item.Y < minY)
						{
							minY = item.Y;
						}
						if (item.X > maxX)
						{
							maxX = item.X;
						}
						if (item.Y > maxY)
						{
							maxY = item.Y;
						}
					}
					int outlineWidth = maxX - minX;
					int outlineHeight = maxY - minY;
					AreaXOff = minX;
					AreaYOff = minY;
					AreaWidth = outlineWidth;
					AreaHeight = outlineHeight;
					float scaleX = (float)outlineWidth / (float)pbox.Width;
					float scaleY = (float)outlineHeight / (float)pbox.Height;
					if (scaleX > scaleY)
					{
						PictureXOff = 0;
						PictureYOff = (pbox.Height - (int)((float)outlineHeight / scaleX)) / 2;
					}
					else
					{
						PictureXOff = (pbox.Width - (int)((float)outlineWidth / scaleY)) / 2;
						PictureYOff = 0;
					}
					// Crops to the bounding box unless it already spans the whole image from the
					// origin.
					if (outlineWidth != bitmap.Width || outlineHeight != bitmap.Height || AreaXOff != 0 || AreaYOff != 0)
					{
						for (int j = 0; j < list.Count; j++)
						{
							list[j] = new System.Drawing.Point(list[j].X - AreaXOff, list[j].Y - AreaYOff);
						}
						if (list2.Count > 2)
						{
							for (int k = 0; k < list2.Count; k++)
							{
								list2[k] = new System.Drawing.Point(list2[k].X - AreaXOff, list2[k].Y - AreaYOff);
							}
						}
						System.Drawing.Bitmap bitmap2 = new System.Drawing.Bitmap(outlineWidth, outlineHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
						bitmap2.SetResolution(bitmap.HorizontalResolution, bitmap.VerticalResolution);
						System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap2);
						graphics.DrawImageUnscaled(bitmap, 0 - minX, 0 - minY);
						graphics.Dispose();
						bitmap = bitmap2;
					}
					System.Drawing.Bitmap bitmap3 = new System.Drawing.Bitmap(bitmap.Width, bitmap.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
					System.Drawing.Graphics graphics2 = System.Drawing.Graphics.FromImage(bitmap3);
					graphics2.DrawImage(bitmap, 0, 0, bitmap3.Width, bitmap3.Height);
					bitmap = bitmap3;
					bitmap3 = new System.Drawing.Bitmap(bitmap.Width, bitmap.Height);
					System.Drawing.Color backColor = BackColor;
					System.Drawing.Graphics graphics3 = System.Drawing.Graphics.FromImage(bitmap3);
					// A fully transparent brush for the hole, and a 230-alpha brush in the
					// background colour for the dimmed surroundings.
					System.Drawing.Brush brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(0, 0, 0, 0));
					System.Drawing.Brush brush2 = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(230, backColor.R, backColor.G, backColor.B));
					System.Drawing.Pen pen = new System.Drawing.Pen(mivanor.agv4.uipages.simpleui.util.ColorUtil.TextColor);
					graphics3.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
					graphics3.FillRectangle(brush2, new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height));
					if (list2.Count > 2)
					{
						graphics3.FillPolygon(brush, list2.ToArray());
						graphics3.DrawPolygon(pen, list2.ToArray());
					}
					else
					{
						graphics3.FillPolygon(brush, list.ToArray());
					}
					graphics2.DrawImage(bitmap3, 0, 0);
					graphics2.Dispose();
					bitmap3 = new System.Drawing.Bitmap(pbox.Width, pbox.Height);
					graphics3 = System.Drawing.Graphics.FromImage(bitmap3);
					graphics3.Clear(BackColor);
					ZoomDrawImage(graphics3, bitmap, new System.Drawing.Rectangle(0, 0, bitmap3.Width, bitmap3.Height));
					graphics3.Dispose();
					bitmap = bitmap3;
					graphics2.Dispose();
				}
				pbox.Image = bitmap;
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Builds the multi-line tooltip text: name, region, output, status, and a record block.
		/// Status priority is gear or lamp failure, then no reply, then corrupted reply, otherwise
		/// good. Output reads off at arc level 0, unknown at 255 or above, and otherwise gives
		/// lumen and percentage.
		/// </summary>
		private string getLumiDetailText(mivanor.agv4.dali.config.UICnfRegion ownerRegion, mivanor.agv4.dali.config.UICnfDeviceAccessParameter dev)
		{
			string statusText = tmpST5;
			string outputText = tmpST6;
			if (dev.MemberGear.Status.GearFailure | dev.MemberGear.Status.LampFailure)
			{
				statusText = tmpST7;
			}
			else if (dev.MemberGear.Status.NoReply)
			{
				statusText = tmpST8;
			}
			else if (dev.MemberGear.Status.ReplyCorrupted)
			{
				statusText = tmpST6;
			}
			if (dev.MemberGear.ArcLevel == 0)
			{
				outputText = tmpST9;
			}
			else if (dev.MemberGear.ArcLevel >= 255)
			{
				outputText = tmpST6;
			}
			else
			{
				// Lumen is the dimming percentage divided by 100, times the lumen at full output.
				// For example, 50 % of a 3000 lm luminaire gives 1500 lm. If the result is zero or
				// less, only the percentage text is shown.
				int lumen = (int)(mivanor.agv4.dali.objs.DALI102Gear.getDimmingPercentage(dev.MemberGear.ArcLevel) / 100.0 * (float)dev.UIOutputLumenAtMax);
				if (lumen > 0)
				{
					outputText = lumen + "lm " + mivanor.agv4.dali.objs.DALI102Gear.getDimmingPercentageInText(dev.MemberGear.ArcLevel);
				}
				else
				{
					outputText = mivanor.agv4.dali.objs.DALI102Gear.getDimmingPercentageInText(dev.MemberGear.ArcLevel);
				}
			}
			// Colour temperature is appended only when the output is known and the device has the
			// Color option.
			if (outputText != tmpST6 && dev.UIControlOptions.Contains(mivanor.agv4.dali.config.UICnfDeviceAccessParameter.UIControlOption.Color))
			{
				int kelvin = dev.MemberGear.DT8Color.currentCTinKelvin();
				// Rounds to the nearest 100 K, with an exact 50 rounding down. So 4270 becomes
				// 4300 and 4250 becomes 4200.
				kelvin = kelvin - kelvin % 100 + ((kelvin % 100 > 50) ? 100 : 0);
				outputText = outputText + " " + kelvin + "k";
			}
			string recordText = "";
			if (dev.UIControlOptions.Contains(mivanor.agv4.dali.config.UICnfDeviceAccessParameter.UIControlOption.EMS))
			{
				mivanor.agv4.dali.objs.DALIData emsData = dev.MemberGear.EMSData;
				// Electrical readings are added only when EMS data exists and the EMS daemon lists
				// this gear for reading.
				if (emsData != null && mivanor.agv4.uipages.daemons.EMSDaemon.isGearOnEMSReadList(dev))
				{
					recordText = ((dev.ReservedLastEMSChangeTime != System.DateTime.MinValue) ? (tmpST16 + dev.ReservedLastEMSChangeTime.ToString("yyyy-MM-dd HH:mm:ss ")) : (tmpST16 + "-------- ------"));
					recordText = recordText + "\r\n" + tmpST10 + emsData.getDriverRunningTimeInString();
					recordText = recordText + "\r\n" + tmpST11 + emsData.getDriverInputVoltage().ToString("0.00") + "V " + emsData.getDriverInputFrequency().ToString("0.0") + "Hz " + emsData.getInputActivePower().ToString("0.0") + "W";
					recordText = recordText + "\r\n" + tmpST12 + emsData.getLuminaireVoltage().ToString("0.0") + "V " + emsData.getLuminaireCurrent().ToString("0.0") + "mA " + emsData.getOutputPower().ToString("0.00") + "W";
				}
			}
			// When there are no EMS lines, a single record-time line is shown instead.
			if (recordText == "")
			{
				recordText = ((dev.ReservedLastEMSChangeTime != System.DateTime.MinValue) ? (tmpST16 + dev.MemberGear.ReservedLastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss ")) : (tmpST16 + "-------- ------"));
			}
			return dev.MemberGear.DisplayName + "\r\n" + tmpST13 + ownerRegion.Name + "\r\n" + tmpST14 + outputText + "\r\n" + tmpST15 + statusText + "\r\n" + recordText;
		}

		void mivanor.agv4.uipages.simpleui.util.PageOptionInterface.doOnFocus()
		{
			// While the page has focus, the EMS daemon is pointed at the floor being shown.
			mivanor.agv4.uipages.daemons.EMSDaemon.ActiveEMSRegion = selFloor;
		}

		void mivanor.agv4.uipages.simpleui.util.PageOptionInterface.doOnLeave()
		{
			mivanor.agv4.uipages.daemons.EMSDaemon.ActiveEMSRegion = null;
		}

		/// <summary>
		/// Creates a button stacked under the heading label14. At designer sizes (heading 70 high
		/// with no margins, template 50 high with 6-pixel top and bottom margins) each step is 62
		/// pixels, so order index 2 lands at Top 194. ColorUtil then applies the text and theme
		/// styling.
		/// </summary>
		private System.Windows.Forms.Button generateButtonObject(string btntxt, int orderIndex)
		{
			System.Windows.Forms.Button button = new System.Windows.Forms.Button();
			button.Height = btnheight;
			button.Width = btnwidth;
			button.Left = button5.Margin.Left;
			button.Top = label14.Top + label14.Height + label14.Margin.Bottom + label14.Margin.Top + (button5.Margin.Bottom + button5.Margin.Top + button.Height) * orderIndex;
			button.Font = button5.Font;
			button.Tag = orderIndex;
			mivanor.agv4.uipages.simpleui.util.ColorUtil.generateButtonObject(button, btntxt, true);
			return button;
		}

		/// <summary>
		/// Highlights the region button whose index equals ReservedLastUsedFloor and resets all
		/// others to the background colour.
		/// </summary>
		private void updateRegionButtonSelection()
		{
			if (selFloor == null)
			{
				return;
			}
			for (int i = 0; i < RegionButtons.Length; i++)
			{
				if (i == selFloor.ReservedLastUsedFloor)
				{
					RegionButtons[i].BackColor = mivanor.agv4.uipages.simpleui.util.ColorUtil.ButtonFlatOnDown;
				}
				else
				{
					RegionButtons[i].BackColor = mivanor.agv4.uipages.simpleui.util.ColorUtil.BackColor;
				}
			}
		}

		/// <summary>
		/// Highlights one scene button. A region uses its own ReservedLastUsedScene, the whole
		/// floor uses its first region's, and -1 highlights none.
		/// </summary>
		private void updateSceneButtonSelection()
		{
			int num = -1;
			if (SceneButtons == null)
			{
				return;
			}
			if (SelectedArea != null && SelectedArea is mivanor.agv4.dali.config.UICnfRegion)
			{
				num = ((mivanor.agv4.dali.config.UICnfRegion)SelectedArea).ReservedLastUsedScene;
			}
			if (SelectedArea != null && SelectedArea is mivanor.agv4.dali.config.UICnfFloorPlan)
			{
				mivanor.agv4.dali.config.UICnfFloorPlan uICnfFloorPlan = (mivanor.agv4.dali.config.UICnfFloorPlan)SelectedArea;
				if (uICnfFloorPlan.Regions != null && uICnfFloorPlan.Regions.Count > 0)
				{
					num = uICnfFloorPlan.Regions[0].ReservedLastUsedScene;
				}
			}
			for (int i = 0; i < SceneButtons.Length; i++)
			{
				if (i == num)
				{
					SceneButtons[i].BackColor = mivanor.agv4.uipages.simpleui.util.ColorUtil.ButtonFlatOnDown;
				}
				else
				{
					SceneButtons[i].BackColor = mivanor.agv4.uipages.simpleui.util.ColorUtil.BackColor;
				}
			}
		}

		/// <summary>
		/// Replaces the scene buttons in panel6 while keeping its heading label. A region gets one
		/// button per SceneName, tagged with its int index. The whole floor gets one button per
		/// ReservedSceneNames entry, tagged with the name string. onSceneClick tells the two cases
		/// apart by the Tag's type.
		/// </summary>
		private void updateSceneButtonsDisplay()
		{
			if (selFloor == null)
			{
				return;
			}
			for (int i = panel6.Controls.Count - 1; i >= 0; i--)
			{
				if (panel6.Controls[i] is System.Windows.Forms.Button)
				{
					panel6.Controls.Remove(panel6.Controls[i]);
				}
			}
			int panelHeight = 0;
			mivanor.agv4.dali.config.UICnfRegion uICnfRegion = null;
			if (SelectedArea is mivanor.agv4.dali.config.UICnfRegion)
			{
				uICnfRegion = (mivanor.agv4.dali.config.UICnfRegion)SelectedArea;
				SceneButtons = new System.Windows.Forms.Button[uICnfRegion.SceneName.Count];
			}
			else
			{
				SceneButtons = new System.Windows.Forms.Button[selFloor.ReservedSceneNames.Count];
			}
			panelHeight = 0;
			System.Windows.Forms.Button button;
			if (uICnfRegion != null)
			{
				for (int i = 0; i < SceneButtons.Length; i++)
				{
					button = generateButtonObject(uICnfRegion.SceneName[i], i);
					button.Click += onSceneClick;
					button.Tag = i;
					SceneButtons[i] = button;
					panel6.Controls.Add(button);
					panelHeight = button.Top + button.Height + button.Margin.Bottom;
				}
			}
			else
			{
				for (int j = 0; j < selFloor.ReservedSceneNames.Count; j++)
				{
					button = generateButtonObject(selFloor.ReservedSceneNames[j], j);
					button.Click += onSceneClick;
					// Overwrites the int order index that generateButtonObject set with the scene
					// name.
					button.Tag = selFloor.ReservedSceneNames[j];
					SceneButtons[j] = button;
					panel6.Controls.Add(button);
					panelHeight = button.Top + button.Height + button.Margin.Bottom;
				}
			}
			// Sizes the panel to the bottom of the last button. With no scenes the height becomes
			// 0.
			panel6.Height = panelHeight;
		}

		private void onSceneClick(object sender, System.EventArgs e)
		{
			if (sender == null || !(sender is System.Windows.Forms.Button))
			{
				return;
			}
			// An int Tag is a scene index within the selected region. The click is ignored unless
			// a region is selected and the index is within ScenesID.
			if (((System.Windows.Forms.Button)sender).Tag is int)
			{
				int scene = (int)((System.Windows.Forms.Button)sender).Tag;
				mivanor.agv4.dali.config.UICnfRegion selectedRegion = null;
				if (SelectedArea is mivanor.agv4.dali.config.UICnfRegion)
				{
					selectedRegion = (mivanor.agv4.dali.config.UICnfRegion)SelectedArea;
				}
				if (selectedRegion == null)
				{
					return;
				}
				if (scene < 0 || scene >= selectedRegion.ScenesID.Count)
				{
					return;
				}
				mivanor.agv4.dali.objs.DALI102Gear target = null;
				// The command goes to the first member's gear. If the region has DALI group 0..15,
				// it goes instead to the group gear cached on that gear's channel, so a single
				// command reaches the whole group.
				if (selectedRegion.MemberUIs.Count > 0)
				{
					target = selectedRegion.MemberUIs[0].MemberGear;
					if (selectedRegion.DALIGroupNo >= 0 && selectedRegion.DALIGroupNo < 16)
					{
						target = ((mivanor.agv4.dali.api.APIDALIChannelControl)target.OwnerChannel).Cache.GearGroups[selectedRegion.DALIGroupNo];
					}
				}
				selectedRegion.ReservedLastUsedScene = scene;
				// From this point scene holds the DALI scene number, not the button index.
				scene = selectedRegion.ScenesID[scene];
				// Setting both stamps together records a change for other pages while keeping this
				// page's own setConfigurationFile from rebuilding.
				mivanor.agv4.uipages.simpleui.util.ColorUtil.lastUpdatedTime = System.DateTime.Now;
				lastUpdatedTime = mivanor.agv4.uipages.simpleui.util.ColorUtil.lastUpdatedTime;
				if (target != null)
				{
					recallScene(selectedRegion, target, scene, callDALI: true);
					// ReservedLastUsedFloor is the region button index, so subtracting one gives
					// the region. That region is redrawn with its lamps.
					int regionIndex = selFloor.ReservedLastUsedFloor - 1;
					if (regionIndex >= 0 && regionIndex < selFloor.Regions.Count)
					{
						selectAreaImage(selFloor.Regions[regionIndex].FloorAreaDimensions, null, selFloor.Regions[regionIndex].MemberUIs);
						SelectedArea = selFloor.Regions[regionIndex];
					}
				}
				updateSceneButtonSelection();
				return;
			}
			if (!(((System.Windows.Forms.Button)sender).Tag is string))
			{
				return;
			}
			// A string Tag is a floor-wide scene name, and every region with a scene of that name
			// is recalled. sendToBus carries the previous recall's result, so once a bus call
			// reports failure, later regions are updated only in the cached state.
			string sceneText = (string)((System.Windows.Forms.Button)sender).Tag;
			bool sendToBus = true;
			foreach (mivanor.agv4.dali.config.UICnfRegion region in selFloor.Regions)
			{
				mivanor.agv4.dali.objs.DALI102Gear target = null;
				if (region.MemberUIs.Count > 0)
				{
					target = region.MemberUIs[0].MemberGear;
					if (region.DALIGroupNo >= 0 && region.DALIGroupNo < 16)
					{
						target = ((mivanor.agv4.dali.api.APIDALIChannelControl)target.OwnerChannel).Cache.GearGroups[region.DALIGroupNo];
					}
				}
				int scene = region.SceneName.IndexOf(sceneText);
				if (scene >= 0)
				{
					region.ReservedLastUsedScene = scene;
					scene = region.ScenesID[scene];
					if (target != null)
					{
						sendToBus = recallScene(region, target, scene, sendToBus);
					}
				}
			}
			renewImage();
			updateSceneButtonSelection();
		}

		/// <summary>
		/// Sends the recall to the bus when callDALI is set and returns the bus result; when
		/// nothing is sent it returns callDALI unchanged. The cached state is updated either way:
		/// first the region's members, then every cached gear the address covers. With a null
		/// GroupGear nothing happens.
		/// </summary>
		public bool recallScene(UICnfRegion reg, mivanor.agv4.dali.objs.DALI102Gear GroupGear, int sceneID, bool callDALI)
		{
			if (GroupGear != null)
			{
				mivanor.agv4.dali.DALIChannelControl ownerChannel = GroupGear.OwnerChannel;
				if (callDALI)
				{
					callDALI = ownerChannel.CtrlGear.recallScene(GroupGear.ShortAddress, sceneID);
				}
				for (int i = 0; i < reg.MemberUIs.Count; i++)
				{
					reg.MemberUIs[i].MemberGear.selfRecallScene(sceneID);
				}
				// Broadcast covers every cached gear, a group address covers gears whose
				// membership flag at address mod 16 is set, and a single address updates the gear
				// at address mod 64.
				if (GroupGear.ShortAddress.Type == mivanor.agv4.dali.objs.DALIAddress.ADDRESS_TYPE.BROADCAST)
				{
					for (int j = 0; j < ((mivanor.agv4.dali.api.APIDALIChannelControl)ownerChannel).Cache.Gears.Length; j++)
					{
						((mivanor.agv4.dali.api.APIDALIChannelControl)ownerChannel).Cache.Gears[j].selfRecallScene(sceneID);
					}
				}
				else if (GroupGear.ShortAddress.Type == mivanor.agv4.dali.objs.DALIAddress.ADDRESS_TYPE.GROUP)
				{
					for (int k = 0; k < ((mivanor.agv4.dali.api.APIDALIChannelControl)ownerChannel).Cache.Gears.Length; k++)
					{
						mivanor.agv4.dali.objs.DALI102Gear dALI102Gear = ((mivanor.agv4.dali.api.APIDALIChannelControl)ownerChannel).Cache.Gears[k];
						if (dALI102Gear.Groups[GroupGear.ShortAddress.Address % 16])
						{
							dALI102Gear.selfRecallScene(sceneID);
						}
					}
				}
				else if (GroupGear.ShortAddress.Type == mivanor.agv4.dali.objs.DALIAddress.ADDRESS_TYPE.SINGLE)
				{
					((mivanor.agv4.dali.api.APIDALIChannelControl)ownerChannel).Cache.Gears[GroupGear.ShortAddress.Address % 64].selfRecallScene(sceneID);
				}
			}
			return callDALI;
		}

		/// <summary>
		/// Rebuilds the region buttons for selFloor. If selFloor is no longer in the configuration,
		/// it falls back to the first floor (or null when there are none) and tells the EMS daemon.
		/// Button 0 carries the floor name or the empty-floor text, and buttons 1..n carry the
		/// regions.
		/// </summary>
		private void updateDisplay()
		{
			// Only Buttons are removed, so the heading label14 stays in place.
			for (int i = panel5.Controls.Count - 1; i >= 0; i--)
			{
				if (panel5.Controls[i] is System.Windows.Forms.Button)
				{
					panel5.Controls.Remove(panel5.Controls[i]);
				}
			}
			if (!uiFile.Floors.Contains(selFloor))
			{
				if (uiFile.Floors.Count == 0)
				{
					selFloor = null;
				}
				else
				{
					selFloor = uiFile.Floors[0];
				}
				mivanor.agv4.uipages.daemons.EMSDaemon.ActiveEMSRegion = selFloor;
			}
			for (int i = 0; i < RegionButtons.Length; i++)
			{
				panel5.Controls.Remove(RegionButtons[i]);
			}
			string text = "";
			if (selFloor != null)
			{
				RegionButtons = new System.Windows.Forms.Button[System.Linq.Enumerable.Count(selFloor.Regions) + 1];
				label12.Text = tmpST1.Replace("#0#", selFloor.DisplayName);
				text = selFloor.DisplayName;
			}
			else
			{
				RegionButtons = new System.Windows.Forms.Button[1];
				label12.Text = tmpST2;
				text = tmpST2;
			}
			int panelHeight = 0;
			System.Windows.Forms.Button button = generateButtonObject(text, 0);
			button.Click += onSelectRegion;
			RegionButtons[0] = button;
			panel5.Controls.Add(button);
			panelHeight = button.Top + button.Height + button.Margin.Bottom;
			for (int j = 1; j < RegionButtons.Length; j++)
			{
				string regionName = selFloor.Regions[j - 1].Name;
				if (regionName == null || regionName == "")
				{
					// Unnamed regions get a 1-based number; for example, the third region becomes
					// "Region 3".
					regionName = tmpST3.Replace("#0#", j.ToString());
				}
				button = generateButtonObject(regionName, j);
				button.Click += onSelectRegion;
				RegionButtons[j] = button;
				panel5.Controls.Add(button);
				panelHeight = button.Top + button.Height + button.Margin.Bottom;
			}
			panel5.Height = panelHeight;
			// Only the array size is set here. onSelectRegion, which both callers run next,
			// creates the scene buttons themselves.
			mivanor.agv4.dali.config.UICnfRegion uICnfRegion = null;
			if (SelectedArea is mivanor.agv4.dali.config.UICnfRegion)
			{
				uICnfRegion = (mivanor.agv4.dali.config.UICnfRegion)SelectedArea;
				SceneButtons = new System.Windows.Forms.Button[uICnfRegion.SceneName.Count];
			}
			else
			{
				SceneButtons = new System.Windows.Forms.Button[0];
			}
		}

		private System.Drawing.Bitmap reverseImageColor(System.Drawing.Bitmap tbmp)
		{
			System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(tbmp);
			System.Drawing.Imaging.ColorMatrix newColorMatrix = new System.Drawing.Imaging.ColorMatrix(new float[5][]
			{
			new float[5]
			{
				-1f,
				0f,
				0f,
				0f,
				0f
			},
			new float[5]
			{
				0f,
				-1f,
				0f,
				0f,
				0f
			},
			new float[5]
			{
				0f,
				0f,
				-1f,
				0f,
				0f
			},
			new float[5]
			{
				0f,
				0f,
				0f,
				1f,
				0f
			},
			new float[5]
			{
				1f,
				1f,
				1f,
				0f,
				1f
			}
			});
			System.Drawing.Imaging.ImageAttributes imageAttributes = new System.Drawing.Imaging.ImageAttributes();
			imageAttributes.SetColorMatrix(newColorMatrix);
			graphics.DrawImage(tbmp, new System.Drawing.Rectangle(0, 0, tbmp.Width, tbmp.Height), 0, 0, tbmp.Width, tbmp.Height, System.Drawing.GraphicsUnit.Pixel, imageAttributes);
			graphics.Dispose();
			return tbmp;
		}

		/// <summary>
		/// Converts a light floor image for the dark theme in place. Pixels with all three colour
		/// bytes below 10 become white, and pure white pixels take the theme background colour; all
		/// other pixels stay untouched. The bitmap is locked as 32-bit ARGB, whose bytes are stored
		/// blue, green, red, alpha, which explains the order of the writes.
		/// </summary>
		private System.Drawing.Bitmap reverseImageColor2(System.Drawing.Bitmap tbmp)
		{
			System.Drawing.Imaging.BitmapData bitmapData = tbmp.LockBits(new System.Drawing.Rectangle(0, 0, tbmp.Width, tbmp.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			unsafe
			{
				byte* ptr = (byte*)(void*)bitmapData.Scan0;
				for (int i = 0; i < bitmapData.Height; i++)
				{
					for (int j = 0; j < bitmapData.Width; j++)
					{
						if (*ptr < 10 && ptr[1] < 10 && ptr[2] < 10)
						{
							*ptr = byte.MaxValue;
							ptr[1] = byte.MaxValue;
							ptr[2] = byte.MaxValue;
						}
						else if (*ptr > 254 && ptr[1] > 254 && ptr[2] > 254)
						{
							*ptr = mivanor.agv4.uipages.simpleui.util.ColorUtil.BackColor.B;
							ptr[1] = mivanor.agv4.uipages.simpleui.util.ColorUtil.BackColor.G;
							ptr[2] = mivanor.agv4.uipages.simpleui.util.ColorUtil.BackColor.R;
						}
						ptr += 4;
					}
					// Skips any padding at the end of the row so that each row starts at a
					// multiple of Stride.
					ptr += bitmapData.Stride - bitmapData.Width * 4;
				}
				tbmp.UnlockBits(bitmapData);
				return tbmp;
			}
		}

		/// <summary>
		/// Draws the image as large as fits within bounds, keeping its aspect ratio and centring
		/// it. It returns the rectangle used so that lamp positions can be mapped into it. Example:
		/// a 1000×500 image in 700×500 bounds has aspect 2 against 1.4, so it is drawn 700×350 at
		/// top 75.
		/// </summary>
		private System.Drawing.Rectangle ZoomDrawImage(System.Drawing.Graphics g, System.Drawing.Image img, System.Drawing.Rectangle bounds)
		{
			decimal imageAspect = (decimal)img.Width / (decimal)img.Height;
			decimal boundsAspect = (decimal)bounds.Width / (decimal)bounds.Height;
			int drawWidth = bounds.Width;
			int drawHeight = bounds.Height;
			if (imageAspect > boundsAspect)
			{
				drawWidth = bounds.Width;
				drawHeight = (int)((decimal)drawWidth / imageAspect);
			}
			else if (imageAspect < boundsAspect)
			{
				drawHeight = bounds.Height;
				drawWidth = (int)(imageAspect * drawHeight);
			}
			int left = (bounds.Width - drawWidth) / 2;
			int top = (bounds.Height - drawHeight) / 2;
			System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(left, top, drawWidth, drawHeight);
			g.DrawImage(img, rectangle);
			return rectangle;
		}

		/// <summary>
		/// Draws the main map. area is the outline that crops the floor image, highlight is an
		/// optional region polygon that stays clear and gets outlined, and Lamps lists the
		/// luminaires to draw (all of the floor's when null). The crop and letterbox offsets are
		/// computed from pictureBox1's current size and stored for the mouse handlers. Any
		/// exception leaves the previous image in place.
		/// </summary>
		private void selectAreaImage(System.Collections.Generic.List<mivanor.agv4.dali.config.UICnfPoint> area, System.Collections.Generic.List<mivanor.agv4.dali.config.UICnfPoint> highlight, System.Collections.Generic.List<mivanor.agv4.dali.config.UICnfDeviceAccessParameter> Lamps)
		{
			System.Drawing.Bitmap bitmap;
			System.Collections.Generic.List<System.Drawing.Point> list = new System.Collections.Generic.List<System.Drawing.Point>();
			System.Collections.Generic.List<System.Drawing.Point> list2 = new System.Collections.Generic.List<System.Drawing.Point>();
			for (int i = 0; i < area.Count; i++)
			{
				list.Add(new System.Drawing.Point(area[i].X, area[i].Y));
			}
			if (highlight != null)
			{
				for (int j = 0; j < highlight.Count; j++)
				{
					list2.Add(new System.Drawing.Point(highlight[j].X, highlight[j].Y));
				}
			}
			try
			{
				// The light image is used unless BackColor is the first dark colour. In that case
				// the stored dark image is used, or the light one converted by reverseImageColor2
				// if no dark image exists.
				if (mivanor.agv4.uipages.simpleui.util.ColorUtil.BackColor != mivanor.agv4.uipages.simpleui.util.ColorUtil.DarkColorsList[0])
				{
					bitmap = new System.Drawing.Bitmap(new System.IO.MemoryStream(selFloor.LightImage));
				}
				else if (selFloor.DarkImage == null || selFloor.DarkImage.Length == 0)
				{
					bitmap = new System.Drawing.Bitmap(new System.IO.MemoryStream(selFloor.LightImage));
					bitmap = reverseImageColor2(bitmap);
				}
				else
				{
					bitmap = new System.Drawing.Bitmap(new System.IO.MemoryStream(selFloor.DarkImage));
				}
				if (list.Count >= 4)
				{
					int minX = 600000;
					int minY = 600000;
					int maxX = 0;
					int maxY = 0;
					foreach (System.Drawing.Point item in list)
					{
						if (item.X < minX)
						{
							minX = item.X;
						}
						if (item.Y < minY)
						{
							minY = item.Y;
						}
						if (item.X > maxX)
						{
							maxX = item.X;
						}
						if (item.Y > maxY)
						{
							maxY = item.Y;
						}
					}
					int outlineWidth = maxX - minX;
					int outlineHeight = maxY - minY;
					AreaXOff = minX;
					AreaYOff = minY;
					AreaWidth = outlineWidth;
					AreaHeight = outlineHeight;
					float scaleX = (float)outlineWidth / (float)pictureBox1.Width;
					float scaleY = (float)outlineHeight / (float)pictureBox1.Height;
					// The larger ratio limits the fit, and the other axis gets centred letterbox
					// space. Example: a 1000×500 outline in a 700×500 box gives scales of about
					// 1.43 and 1.0, so PictureXOff is 0 and PictureYOff is 75.
					if (scaleX > scaleY)
					{
						PictureXOff = 0;
						PictureYOff = (pictureBox1.Height - (int)((float)outlineHeight / scaleX)) / 2;
					}
					else
					{
						PictureXOff = (pictureBox1.Width - (int)((float)outlineWidth / scaleY)) / 2;
						PictureYOff = 0;
					}
					// When cropping, the polygon points are shifted by the same origin so they
					// stay aligned with the cropped image.
					if (outlineWidth != bitmap.Width || outlineHeight != bitmap.Height || AreaXOff != 0 || AreaYOff != 0)
					{
						for (int k = 0; k < list.Count; k++)
						{
							list[k] = new System.Drawing.Point(list[k].X - AreaXOff, list[k].Y - AreaYOff);
						}
						if (list2.Count > 2)
						{
							for (int l = 0; l < list2.Count; l++)
							{
								list2[l] = new System.Drawing.Point(list2[l].X - AreaXOff, list2[l].Y - AreaYOff);
							}
						}
						System.Drawing.Bitmap bitmap2 = new System.Drawing.Bitmap(outlineWidth, outlineHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
						bitmap2.SetResolution(bitmap.HorizontalResolution, bitmap.VerticalResolution);
						System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap2);
						graphics.DrawImageUnscaled(bitmap, 0 - minX, 0 - minY);
						graphics.Dispose();
						bitmap = bitmap2;
					}
					// Copies the image into a fresh 32-bit ARGB bitmap so that the mask below can
					// be composited with alpha.
					System.Drawing.Bitmap bitmap3 = new System.Drawing.Bitmap(bitmap.Width, bitmap.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
					System.Drawing.Graphics graphics2 = System.Drawing.Graphics.FromImage(bitmap3);
					graphics2.DrawImage(bitmap, 0, 0, bitmap3.Width, bitmap3.Height);
					bitmap = bitmap3;
					bitmap3 = new System.Drawing.Bitmap(bitmap.Width, bitmap.Height);
					System.Drawing.Color backColor = BackColor;
					System.Drawing.Graphics graphics3 = System.Drawing.Graphics.FromImage(bitmap3);
					System.Drawing.Brush brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(0, 0, 0, 0));
					System.Drawing.Brush brush2 = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(230, backColor.R, backColor.G, backColor.B));
					System.Drawing.Pen pen = new System.Drawing.Pen(mivanor.agv4.uipages.simpleui.util.ColorUtil.TextColor);
					// With SourceCopy, the transparent polygon fill replaces the mask pixels
					// instead of blending with them, punching a clear hole in the 230-alpha layer.
					// Drawn over the floor image, this layer dims everything outside the chosen
					// area.
					graphics3.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
					graphics3.FillRectangle(brush2, new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height));
					if (list2.Count > 2)
					{
						graphics3.FillPolygon(brush, list2.ToArray());
						graphics3.DrawPolygon(pen, list2.ToArray());
					}
					else
					{
						graphics3.FillPolygon(brush, list.ToArray());
					}
					graphics2.DrawImage(bitmap3, 0, 0);
					graphics2.Dispose();
					bitmap3 = new System.Drawing.Bitmap(pictureBox1.Width, pictureBox1.Height);
					graphics3 = System.Drawing.Graphics.FromImage(bitmap3);
					graphics3.Clear(BackColor);
					System.Drawing.Rectangle rectangle = ZoomDrawImage(graphics3, bitmap, new System.Drawing.Rectangle(0, 0, bitmap3.Width, bitmap3.Height));
					int iconHalfSize = DisplySize;
					if (Lamps == null)
					{
						// With no lamp list given, every lamp of the floor is drawn.
						Lamps = new System.Collections.Generic.List<mivanor.agv4.dali.config.UICnfDeviceAccessParameter>();
						foreach (mivanor.agv4.dali.config.UICnfRegion region in selFloor.Regions)
						{
							Lamps.AddRange(region.MemberUIs);
						}
					}
					System.Drawing.Bitmap icon = LuminaireIconsOff[0];
					int iconType = 0;
					int num11 = -1;
					System.Drawing.SolidBrush solidBrush = new System.Drawing.SolidBrush(mivanor.agv4.uipages.simpleui.util.ColorUtil.TextColor);
					System.Drawing.SolidBrush brush3 = new System.Drawing.SolidBrush(mivanor.agv4.uipages.simpleui.util.ColorUtil.BackColor);
					System.Drawing.Pen pen2 = new System.Drawing.Pen(new System.Drawing.SolidBrush(mivanor.agv4.uipages.simpleui.util.ColorUtil.HighlightColor));
					for (int m = 0; m < Lamps.Count; m++)
					{
						if (m != num11)
						{
							mivanor.agv4.dali.config.UICnfDeviceAccessParameter lamp = Lamps[m];
							if (lamp.LuminaireIconType >= 0 && lamp.LuminaireIconType < LuminaireIconsOff.Length)
							{
								iconType = lamp.LuminaireIconType;
							}
							else
							{
								iconType = 0;
							}
							// Floor coordinates are mapped into the drawn rectangle. Example:
							// FloorLocationX 600 with AreaXOff 100, a 1000-unit outline and a
							// 700-pixel rectangle at X 0 gives 500 × 700 / 1000 = 350.
							int lampX = (lamp.FloorLocationX - AreaXOff) * rectangle.Width / outlineWidth + rectangle.X;
							int lampY = (lamp.FloorLocationY - AreaYOff) * rectangle.Height / outlineHeight + rectangle.Y;
							// The alert icon wins: arc level 255 or any error, lamp, gear or
							// no-reply flag picks the alert variant. Levels 1..254 pick the lit
							// icon, and anything else picks the off icon.
							if (lamp.MemberGear.ArcLevel == 255 || lamp.MemberGear.Status.HasError || lamp.MemberGear.Status.LampFailure || lamp.MemberGear.Status.GearFailure || lamp.MemberGear.Status.NoReply)
							{
								icon = LuminaireIconsAlert[iconType];
							}
							else if (lamp.MemberGear.ArcLevel >= 1 && lamp.MemberGear.ArcLevel < 255)
							{
								icon = LuminaireIconsOn[iconType];
							}
							else
							{
								icon = LuminaireIconsOff[iconType];
							}
							// The icon is centred on the lamp point and drawn 2 × DisplySize
							// pixels square.
							graphics3.DrawImage(icon, lampX - iconHalfSize, lampY - iconHalfSize, iconHalfSize * 2, iconHalfSize * 2);
							System.Drawing.Font font = new System.Drawing.Font(LampText.Font.FontFamily, LampText.Font.Size);
							System.Drawing.SizeF sizeF = graphics3.MeasureString(lamp.MemberGear.DisplayName, font);
							// The name label is centred below the icon, on a background box
							// outlined in the highlight colour that extends one pixel beyond the
							// text on every side.
							graphics3.FillRectangle(brush3, (float)lampX - sizeF.Width / 2f - 1f, lampY + iconHalfSize - 1, sizeF.Width + 2f, sizeF.Height + 2f);
							graphics3.DrawRectangle(pen2, (float)lampX - sizeF.Width / 2f - 1f, lampY + iconHalfSize - 1, sizeF.Width + 2f, sizeF.Height + 2f);
							graphics3.DrawString(lamp.MemberGear.DisplayName, font, solidBrush, new System.Drawing.PointF((float)lampX - sizeF.Width / 2f, lampY + iconHalfSize));
						}
					}
					graphics3.Dispose();
					bitmap = bitmap3;
					graphics2.Dispose();
				}
				pictureBox1.Image = bitmap;
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Redraws the stored selection. ReservedLastUsedFloor 0 draws the whole floor and makes it
		/// SelectedArea; a value i draws region i-1 with its lamps. An out-of-range index leaves
		/// both the image and SelectedArea unchanged.
		/// </summary>
		private void renewImage()
		{
			if (selFloor == null)
			{
				return;
			}
			int reservedLastUsedFloor = selFloor.ReservedLastUsedFloor;
			if (reservedLastUsedFloor == 0)
			{
				selFloor.findSimilarSceneNames();
				selectAreaImage(selFloor.FloorAreaDimension, null, null);
				SelectedArea = selFloor;
				return;
			}
			int num = reservedLastUsedFloor - 1;
			if (num >= 0 && num < selFloor.Regions.Count)
			{
				selectAreaImage(selFloor.Regions[num].FloorAreaDimensions, null, selFloor.Regions[num].MemberUIs);
				SelectedArea = selFloor.Regions[num];
			}
		}

		/// <summary>
		/// Handles region buttons and selections made in code. The sender's Tag is the button
		/// index, with 0 for the whole floor, and a null sender means 0. The method stores the
		/// index, gathers the devices to watch, and redraws.
		/// </summary>
		private void onSelectRegion(object sender, System.EventArgs e)
		{
			int index = 0;
			if (sender != null)
			{
				index = (int)((System.Windows.Forms.Control)sender).Tag;
			}
			if (selFloor == null)
			{
				// lastFnd follows the selection so that the hover and timer logic start from the
				// selected region.
				lastFnd = index - 1;
				SelDevices.Clear();
			}
			else
			{
				lastFnd = index - 1;
				selFloor.ReservedLastUsedFloor = index;
				SelDevices.Clear();
				for (int i = 0; i < selFloor.Regions.Count; i++)
				{
					if (index == 0 || index == i + 1)
					{
						SelDevices.AddRange(selFloor.Regions[i].MemberUIs);
					}
				}
			}
			// The new zero-filled array means the next tick treats any device with a non-zero
			// status byte as changed.
			SelStatus = new int[SelDevices.Count];
			// renewImage sets SelectedArea, which the scene button steps below read, so it must
			// run first.
			renewImage();
			updateRegionButtonSelection();
			updateSceneButtonsDisplay();
			updateSceneButtonSelection();
		}

		/// <summary>
		/// Callback for both the floor popup and the thumbnail grid. It always closes the grid, and
		/// picking the floor already shown does nothing more. A new floor has its region buttons
		/// rebuilt and is then selected as a whole. Layout stays suspended throughout and is
		/// resumed in finally, including on the early return.
		/// </summary>
		private void FloorSelected(System.Windows.Forms.Control sender, object selectedObject, int selectedIndex)
		{
			SuspendLayout();
			try
			{
				pnlAllFloors.Visible = false;
				renewUpDownOptions();
				if (selFloor == uiFile.Floors[selectedIndex])
				{
					return;
				}
				selFloor = uiFile.Floors[selectedIndex];
				label12.Text = selFloor.DisplayName;
				mivanor.agv4.uipages.daemons.EMSDaemon.ActiveEMSRegion = selFloor;
				updateDisplay();
				onSelectRegion(null, null);
			}
			finally
			{
				ResumeLayout();
			}
		}

		/// <summary>
		/// Opens a popup listing the floor names of the first gateway's configuration, anchored at
		/// half the heading's width. The chosen index is passed to FloorSelected.
		/// </summary>
		private void label12_Click(object sender, System.EventArgs e)
		{
			System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
			for (int i = 0; i < cnfFile.Gateways[0].UIConfig.Floors.Count; i++)
			{
				list.Add(cnfFile.Gateways[0].UIConfig.Floors[i].DisplayName);
			}
			mivanor.agv4.uipages.simpleui.msgbox.MenuStripPopupForm.showDiaglogMessage((System.Windows.Forms.Control)sender, list.ToArray(), FloorSelected, label12.Width / 2);
		}

		/// <summary>
		/// Toggles the region list between collapsed (heading only) and expanded to the bottom of
		/// the last button. With no buttons it can only collapse.
		/// </summary>
		private void label14_Click(object sender, System.EventArgs e)
		{
			if (panel5.Height == label14.Height && RegionButtons.Length != 0)
			{
				System.Windows.Forms.Button button = RegionButtons[RegionButtons.Length - 1];
				panel5.Height = button.Height + button.Top + button.Margin.Bottom;
			}
			else
			{
				panel5.Height = label14.Height;
				panel2.Refresh();
			}
		}

		/// <summary>
		/// Same toggle for the scene list in panel6, collapsing to label15's height.
		/// </summary>
		private void label15_Click(object sender, System.EventArgs e)
		{
			if (panel6.Height == label15.Height && SceneButtons.Length != 0)
			{
				System.Windows.Forms.Button button = SceneButtons[SceneButtons.Length - 1];
				panel6.Height = button.Height + button.Top + button.Margin.Bottom;
			}
			else
			{
				panel6.Height = label15.Height;
				panel2.Refresh();
			}
		}

		public bool checkLeave()
		{
			return true;
		}

		/// <summary>
		/// Maps the pointer to floor units by removing the letterbox offset, scaling by the drawn
		/// size and adding the crop origin. Example: a box 700 wide, PictureXOff 0, AreaWidth 1000,
		/// AreaXOff 100 and mouse X 350 give 350 / 700 × 1000 + 100 = 600.
		/// </summary>
		private void pictureBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int pictureX = e.X - PictureXOff;
			int pictureY = e.Y - PictureYOff;
			int hitRegionIndex = -1;
			float floorX = (float)pictureX / (float)(pictureBox1.Width - PictureXOff * 2) * (float)AreaWidth + (float)AreaXOff;
			float floorY = (float)pictureY / (float)(pictureBox1.Height - PictureYOff * 2) * (float)AreaHeight + (float)AreaYOff;
			// In whole-floor view the region under the pointer is highlighted, and the image is
			// redrawn only when that region differs from lastFnd.
			if (SelectedArea is mivanor.agv4.dali.config.UICnfFloorPlan)
			{
				for (int i = 0; i < selFloor.Regions.Count; i++)
				{
					if (selFloor.Regions[i].isInsideArea((int)floorX, (int)floorY))
					{
						hitRegionIndex = i;
						break;
					}
				}
				if (lastFnd != hitRegionIndex)
				{
					if (hitRegionIndex >= 0)
					{
						selectAreaImage(selFloor.FloorAreaDimension, selFloor.Regions[hitRegionIndex].FloorAreaDimensions, selFloor.Regions[hitRegionIndex].MemberUIs);
					}
					else
					{
						selectAreaImage(selFloor.FloorAreaDimension, null, null);
					}
					lastFnd = hitRegionIndex;
				}
			}
			mivanor.agv4.dali.config.UICnfDeviceAccessParameter lamp = isNearLamp((int)floorX, (int)floorY, out var regn);
			if (lamp == null)
			{
				lumiDetails.Visible = false;
				return;
			}
			// Converts the lamp's floor position back to box pixels, using long arithmetic, to
			// place the tooltip.
			long lampX = ((long)lamp.FloorLocationX - AreaXOff) * (pictureBox1.Width - PictureXOff * 2) / AreaWidth + PictureXOff;
			long lampY = ((long)lamp.FloorLocationY - AreaYOff) * (pictureBox1.Height - PictureYOff * 2) / AreaHeight + PictureYOff;
			// The tooltip goes 2 × DisplySize pixels to the right of the lamp, or to its left if
			// it would pass panel1's right edge. Vertically it starts DisplySize above the lamp,
			// or ends at the lamp if it would otherwise pass the bottom.
			if (lumiDetails.Width + lampX + DisplySize * 2 > panel1.Width)
			{
				lumiDetails.Left = (int)(lampX - DisplySize * 2 - lumiDetails.Width);
			}
			else
			{
				lumiDetails.Left = (int)(lampX + DisplySize * 2);
			}
			if (lumiDetails.Height + lampY + DisplySize * 2 > panel1.Height)
			{
				lumiDetails.Top = (int)(lampY - lumiDetails.Height);
			}
			else
			{
				lumiDetails.Top = (int)(lampY - DisplySize);
			}
			lumiDetails.Text = getLumiDetailText(regn, lamp);
			lumiDetails.Tag = lamp;
			lumiDetails.Visible = true;
		}

		/// <summary>
		/// Returns the first lamp within DisplySize floor units of the point on both axes. It
		/// searches all regions in whole-floor view, or only the selected region otherwise. It
		/// returns null, with a null region, when no lamp is close or nothing is selected.
		/// </summary>
		public mivanor.agv4.dali.config.UICnfDeviceAccessParameter isNearLamp(int x, int y, out mivanor.agv4.dali.config.UICnfRegion regn)
		{
			int minX = x - DisplySize;
			int maxX = x + DisplySize;
			int minY = y - DisplySize;
			int maxY = y + DisplySize;
			if (SelectedArea is mivanor.agv4.dali.config.UICnfFloorPlan)
			{
				mivanor.agv4.dali.config.UICnfFloorPlan uICnfFloorPlan = (mivanor.agv4.dali.config.UICnfFloorPlan)SelectedArea;
				foreach (mivanor.agv4.dali.config.UICnfRegion region in uICnfFloorPlan.Regions)
				{
					foreach (mivanor.agv4.dali.config.UICnfDeviceAccessParameter memberUI in region.MemberUIs)
					{
						if (memberUI.FloorLocationX >= minX && memberUI.FloorLocationX <= maxX && memberUI.FloorLocationY >= minY && memberUI.FloorLocationY <= maxY)
						{
							regn = region;
							return memberUI;
						}
					}
				}
			}
			else if (SelectedArea is mivanor.agv4.dali.config.UICnfRegion)
			{
				mivanor.agv4.dali.config.UICnfRegion uICnfRegion = (mivanor.agv4.dali.config.UICnfRegion)SelectedArea;
				foreach (mivanor.agv4.dali.config.UICnfDeviceAccessParameter memberUI2 in uICnfRegion.MemberUIs)
				{
					if (memberUI2.FloorLocationX >= minX && memberUI2.FloorLocationX <= maxX && memberUI2.FloorLocationY >= minY && memberUI2.FloorLocationY <= maxY)
					{
						regn = uICnfRegion;
						return memberUI2;
					}
				}
			}
			regn = null;
			return null;
		}

		/// <summary>
		/// A click near a lamp is ignored. Otherwise, in whole-floor view, a click inside a region
		/// selects it as if its button were pressed; that button's index is the region index plus
		/// one.
		/// </summary>
		private void pictureBox1_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int pictureX = e.X - PictureXOff;
			int pictureY = e.Y - PictureYOff;
			int hitRegionIndex = -1;
			float floorX = (float)pictureX / (float)(pictureBox1.Width - PictureXOff * 2) * (float)AreaWidth + (float)AreaXOff;
			float floorY = (float)pictureY / (float)(pictureBox1.Height - PictureYOff * 2) * (float)AreaHeight + (float)AreaYOff;
			if (isNearLamp((int)floorX, (int)floorY, out var _) != null)
			{
				return;
			}
			if (SelectedArea is mivanor.agv4.dali.config.UICnfFloorPlan)
			{
				for (int i = 0; i < selFloor.Regions.Count; i++)
				{
					if (selFloor.Regions[i].isInsideArea((int)floorX, (int)floorY))
					{
						hitRegionIndex = i;
						break;
					}
				}
				if (hitRegionIndex >= 0)
				{
					onSelectRegion(RegionButtons[hitRegionIndex + 1], null);
				}
			}
		}

		/// <summary>
		/// Runs every 1000 ms, per the designer. It reads each watched device's status byte and
		/// redraws the map when any byte differs from the last stored set or the device count has
		/// changed. Otherwise it counts the tick and forces a redraw after 61 unchanged ticks. The
		/// open tooltip's text is refreshed only when its gear reports newer data.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			if (selFloor == null)
			{
				return;
			}
			// Because the timer is re-enabled only at the end, the next interval is counted from
			// when this tick finishes.
			timer1.Enabled = false;
			int[] status = new int[SelDevices.Count];
			bool unchanged = true;
			if (SelStatus == null || SelStatus.Length != status.Length)
			{
				for (int i = 0; i < status.Length; i++)
				{
					status[i] = SelDevices[i].MemberGear.Status.ToAsByte();
				}
				unchanged = false;
			}
			else
			{
				for (int j = 0; j < status.Length; j++)
				{
					status[j] = SelDevices[j].MemberGear.Status.ToAsByte();
					unchanged &= (status[j] == SelStatus[j]);
				}
			}
			if (!unchanged)
			{
				// Whole-floor view keeps the hovered region highlighted by redrawing with lastFnd;
				// region view redraws through renewImage.
				if (SelectedArea is mivanor.agv4.dali.config.UICnfFloorPlan)
				{
					if (lastFnd >= 0)
					{
						selectAreaImage(selFloor.FloorAreaDimension, selFloor.Regions[lastFnd].FloorAreaDimensions, selFloor.Regions[lastFnd].MemberUIs);
					}
					else
					{
						selectAreaImage(selFloor.FloorAreaDimension, null, null);
					}
				}
				else
				{
					renewImage();
				}
				if (lumiDetails.Visible && lumiDetails.Tag is mivanor.agv4.dali.config.UICnfDeviceAccessParameter)
				{
					mivanor.agv4.dali.config.UICnfDeviceAccessParameter shownLamp = (mivanor.agv4.dali.config.UICnfDeviceAccessParameter)lumiDetails.Tag;
					if (shownLamp.MemberGear.ReservedLastUpdateTime > lastDetailShownTime)
					{
						lumiDetails.Text = getLumiDetailText(shownLamp.OwnerRegion, shownLamp);
						lastDetailShownTime = shownLamp.MemberGear.ReservedLastUpdateTime;
					}
				}
				// Stored only on a change, so later ticks compare against the newest statuses.
				SelStatus = status;
			}
			else
			{
				RefreshCounter++;
				if (RefreshCounter > 60)
				{
					RefreshCounter = 0;
					if (SelectedArea is mivanor.agv4.dali.config.UICnfFloorPlan)
					{
						if (lastFnd >= 0)
						{
							selectAreaImage(selFloor.FloorAreaDimension, selFloor.Regions[lastFnd].FloorAreaDimensions, selFloor.Regions[lastFnd].MemberUIs);
						}
						else
						{
							selectAreaImage(selFloor.FloorAreaDimension, null, null);
						}
					}
					else
					{
						renewImage();
					}
					if (lumiDetails.Visible && lumiDetails.Tag is mivanor.agv4.dali.config.UICnfDeviceAccessParameter)
					{
						mivanor.agv4.dali.config.UICnfDeviceAccessParameter shownLamp = (mivanor.agv4.dali.config.UICnfDeviceAccessParameter)lumiDetails.Tag;
						if (shownLamp.MemberGear.ReservedLastUpdateTime > lastDetailShownTime)
						{
							lumiDetails.Text = getLumiDetailText(shownLamp.OwnerRegion, shownLamp);
							lastDetailShownTime = shownLamp.MemberGear.ReservedLastUpdateTime;
						}
					}
				}
			}
			timer1.Enabled = true;
		}

		/// <summary>
		/// Leaving the map drops the hover highlight in whole-floor view and hides the tooltip.
		/// </summary>
		private void pictureBox1_MouseLeave(object sender, System.EventArgs e)
		{
			if (SelectedArea is mivanor.agv4.dali.config.UICnfFloorPlan)
			{
				selectAreaImage(selFloor.FloorAreaDimension, null, null);
			}
			lumiDetails.Visible = false;
		}

		/// <summary>
		/// Toggles the thumbnail grid. renewUpDownOptions then hides or shows the map and the side
		/// column.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			SuspendLayout();
			pnlAllFloors.Visible = !pnlAllFloors.Visible;
			renewUpDownOptions();
			ResumeLayout();
		}

		/// <summary>
		/// Finds the thumbnail under the click by hit-testing the panel's children. Only the
		/// picture boxes carry an int Tag, so clicks on captions are ignored.
		/// </summary>
		private void pnlAllFloors_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			System.Windows.Forms.Control childAtPoint = pnlAllFloors.GetChildAtPoint(new System.Drawing.Point(e.X, e.Y));
			if (childAtPoint != null && childAtPoint.Tag is int)
			{
				FloorSelected(this, null, (int)childAtPoint.Tag);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The components container owns timer1, so disposing it also stops the timer.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: a heading bar with the floor title and grid toggle, a left column
		/// with the collapsible region and scene lists, the map with its hidden tooltip box, and
		/// the bottom thumbnail grid. The hidden button5 and LampText only supply sizes and fonts,
		/// and the timer starts enabled at 1000 ms.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel6 = new System.Windows.Forms.Panel();
			this.label15 = new System.Windows.Forms.Label();
			this.panel5 = new System.Windows.Forms.Panel();
			this.label14 = new System.Windows.Forms.Label();
			this.button5 = new System.Windows.Forms.Button();
			this.panel4 = new System.Windows.Forms.Panel();
			this.button1 = new System.Windows.Forms.Button();
			this.label12 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lumiDetails = new System.Windows.Forms.TextBox();
			this.LampText = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.pnlAllFloors = new System.Windows.Forms.Panel();
			this.panel2.SuspendLayout();
			this.panel6.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			base.SuspendLayout();
			this.panel2.AllowDrop = true;
			this.panel2.AutoScroll = true;
			this.panel2.AutoScrollMargin = new System.Drawing.Size(0, 40);
			this.panel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panel2.BackColor = System.Drawing.Color.Transparent;
			this.panel2.Controls.Add(this.panel6);
			this.panel2.Controls.Add(this.panel5);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel2.Location = new System.Drawing.Point(0, 80);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(313, 522);
			this.panel2.TabIndex = 12;
			this.panel6.Controls.Add(this.label15);
			this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel6.Location = new System.Drawing.Point(0, 103);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(313, 107);
			this.panel6.TabIndex = 18;
			this.label15.Dock = System.Windows.Forms.DockStyle.Top;
			this.label15.Font = new System.Drawing.Font("Segoe UI", 18f);
			this.label15.ForeColor = System.Drawing.Color.White;
			this.label15.Location = new System.Drawing.Point(0, 0);
			this.label15.Margin = new System.Windows.Forms.Padding(3, 0, 16, 0);
			this.label15.Name = "label15";
			this.label15.Padding = new System.Windows.Forms.Padding(12, 27, 0, 0);
			this.label15.Size = new System.Drawing.Size(313, 70);
			this.label15.TabIndex = 4;
			this.label15.Tag = "P6_T4";
			this.label15.Text = "Devices";
			this.label15.Click += new System.EventHandler(label15_Click);
			this.panel5.Controls.Add(this.label14);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel5.Location = new System.Drawing.Point(0, 0);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(313, 103);
			this.panel5.TabIndex = 17;
			this.label14.Dock = System.Windows.Forms.DockStyle.Top;
			this.label14.Font = new System.Drawing.Font("Segoe UI", 18f);
			this.label14.ForeColor = System.Drawing.Color.White;
			this.label14.Location = new System.Drawing.Point(0, 0);
			this.label14.Margin = new System.Windows.Forms.Padding(3, 0, 16, 0);
			this.label14.Name = "label14";
			this.label14.Padding = new System.Windows.Forms.Padding(12, 27, 0, 0);
			this.label14.Size = new System.Drawing.Size(313, 70);
			this.label14.TabIndex = 4;
			this.label14.Tag = "P6_T3";
			this.label14.Text = "Regions";
			this.label14.Click += new System.EventHandler(label14_Click);
			this.button5.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
			this.button5.FlatAppearance.BorderSize = 0;
			this.button5.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(103, 109, 114);
			this.button5.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(85, 90, 94);
			this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button5.Font = new System.Drawing.Font("Segoe UI", 18f);
			this.button5.ForeColor = System.Drawing.Color.White;
			this.button5.Location = new System.Drawing.Point(408, 27);
			this.button5.Margin = new System.Windows.Forms.Padding(20, 6, 3, 6);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(256, 50);
			this.button5.TabIndex = 17;
			this.button5.Text = "Scenes";
			this.button5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.button5.Visible = false;
			this.panel4.AllowDrop = true;
			this.panel4.BackColor = System.Drawing.Color.Transparent;
			this.panel4.Controls.Add(this.button1);
			this.panel4.Controls.Add(this.button5);
			this.panel4.Controls.Add(this.label12);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(1068, 80);
			this.panel4.TabIndex = 13;
			this.button1.BackgroundImage = Properties.Resources.tbl_down_x2;
			this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.button1.Dock = System.Windows.Forms.DockStyle.Right;
			this.button1.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
			this.button1.FlatAppearance.BorderSize = 0;
			this.button1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(103, 109, 114);
			this.button1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(85, 90, 94);
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button1.Font = new System.Drawing.Font("Segoe UI", 26.25f);
			this.button1.ForeColor = System.Drawing.Color.White;
			this.button1.Location = new System.Drawing.Point(868, 0);
			this.button1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.button1.Name = "button1";
			this.button1.Padding = new System.Windows.Forms.Padding(10, 16, 10, 10);
			this.button1.Size = new System.Drawing.Size(200, 80);
			this.button1.TabIndex = 91;
			this.button1.Click += new System.EventHandler(button1_Click);
			this.label12.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label12.Font = new System.Drawing.Font("Segoe UI", 26.25f);
			this.label12.ForeColor = System.Drawing.Color.White;
			this.label12.Location = new System.Drawing.Point(0, 0);
			this.label12.Name = "label12";
			this.label12.Padding = new System.Windows.Forms.Padding(10, 16, 10, 10);
			this.label12.Size = new System.Drawing.Size(1068, 80);
			this.label12.TabIndex = 2;
			this.label12.Tag = "P6_T1";
			this.label12.Text = "Floors";
			this.label12.Click += new System.EventHandler(label12_Click);
			this.panel1.Controls.Add(this.lumiDetails);
			this.panel1.Controls.Add(this.LampText);
			this.panel1.Controls.Add(this.pictureBox1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(313, 80);
			this.panel1.Margin = new System.Windows.Forms.Padding(0);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(10, 10, 30, 30);
			this.panel1.Size = new System.Drawing.Size(755, 522);
			this.panel1.TabIndex = 14;
			this.lumiDetails.BackColor = System.Drawing.Color.FromArgb(67, 71, 74);
			this.lumiDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lumiDetails.Font = new System.Drawing.Font("Segoe UI", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lumiDetails.ForeColor = System.Drawing.Color.White;
			this.lumiDetails.Location = new System.Drawing.Point(158, 90);
			this.lumiDetails.Multiline = true;
			this.lumiDetails.Name = "lumiDetails";
			this.lumiDetails.ReadOnly = true;
			this.lumiDetails.Size = new System.Drawing.Size(360, 280);
			this.lumiDetails.TabIndex = 19;
			this.lumiDetails.Text = "Luminaire 123\r\nat Region... Floor\r\nOutput: 0%\r\nStatus: Health\r\nUsed: 10y, 2d, 5h\r\nInput: 110V, 50Hz, 500W\r\nOutput: 24V, 1.23A, 100W";
			this.lumiDetails.Visible = false;
			this.LampText.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
			this.LampText.FlatAppearance.BorderSize = 0;
			this.LampText.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(103, 109, 114);
			this.LampText.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(85, 90, 94);
			this.LampText.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.LampText.Font = new System.Drawing.Font("Segoe UI", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.LampText.ForeColor = System.Drawing.Color.White;
			this.LampText.Location = new System.Drawing.Point(230, 200);
			this.LampText.Margin = new System.Windows.Forms.Padding(20, 6, 3, 6);
			this.LampText.Name = "LampText";
			this.LampText.Size = new System.Drawing.Size(121, 52);
			this.LampText.TabIndex = 18;
			this.LampText.Text = "Scenes";
			this.LampText.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.LampText.Visible = false;
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Location = new System.Drawing.Point(10, 10);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(715, 482);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(pictureBox1_MouseClick);
			this.pictureBox1.MouseLeave += new System.EventHandler(pictureBox1_MouseLeave);
			this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(pictureBox1_MouseMove);
			this.timer1.Enabled = true;
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(timer1_Tick);
			this.pnlAllFloors.AutoScroll = true;
			this.pnlAllFloors.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.pnlAllFloors.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlAllFloors.Location = new System.Drawing.Point(313, 475);
			this.pnlAllFloors.Margin = new System.Windows.Forms.Padding(3, 3, 3, 30);
			this.pnlAllFloors.Name = "pnlAllFloors";
			this.pnlAllFloors.Size = new System.Drawing.Size(755, 127);
			this.pnlAllFloors.TabIndex = 18;
			this.pnlAllFloors.Visible = false;
			this.pnlAllFloors.MouseClick += new System.Windows.Forms.MouseEventHandler(pnlAllFloors_MouseClick);
			base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(67, 71, 74);
			base.Controls.Add(this.pnlAllFloors);
			base.Controls.Add(this.panel1);
			base.Controls.Add(this.panel2);
			base.Controls.Add(this.panel4);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Segoe UI", 24f);
			base.ImeMode = System.Windows.Forms.ImeMode.On;
			this.Margin = new System.Windows.Forms.Padding(8, 9, 8, 9);
			base.Name = "FloorControlPage";
			base.Size = new System.Drawing.Size(1068, 602);
			this.panel2.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			base.ResumeLayout(false);
		}
	}
}
