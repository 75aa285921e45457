/*
 * A user control for editing building floors: the left tree lists each floor with its regions, and
 * the right side shows the chosen floor image with a draggable outline polygon and lamp icons.
 * setAccessDevice must run first, because the handlers read cnfFile. Selecting a tree node
 * (agFloors_AfterSelect) points ptnList and Lamps at the chosen model objects, builds FloorBitMap
 * and the scale. Mouse handlers hit-test and drag those objects, so edits go straight into the
 * configuration. Every change ends in drawAreaLines, which paints the outline and lamps onto the
 * transparent selMap shown by pictureBox2 over pictureBox1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using mivanor.agv4.configurator.util;
using mivanor.agv4.Properties;
using mivanor.agv4.dali;
using mivanor.agv4.dali.config;

namespace mivanor.agv4.configurator.engines
{
	public partial class AGV4UI_UIGraphicFloors : UserControl, LanguagChangable
	{
		/// <summary>
		/// What the pointer is over or dragging; DRAWSelValue holds the matching index into Lamps
		/// or ptnList.
		/// </summary>
		private enum DrawSelection
		{
			/// <summary>
			/// Nothing is under the pointer.
			/// </summary>
			SELNone = 0,
			/// <summary>
			/// A vertex of ptnList.
			/// </summary>
			SELPoint = 1,
			/// <summary>
			/// An edge from ptnList[i] to ptnList[(i + 1) % Count].
			/// </summary>
			SELLine = 2,
			/// <summary>
			/// An entry of Lamps.
			/// </summary>
			SELLamp = 3
		}

		private GroupBox[] groupBoxs1 = null;

		private GroupBox[] groupBoxs2 = null;

		private GroupBox[] groupBoxs3 = null;

		private GroupBoxReorder gboxReoder1 = null;

		private GroupBoxReorder gboxReoder2 = null;

		private GroupBoxReorder gboxReoder3 = null;

		/// <summary>
		/// Re-entrancy guard: set while code writes into controls, so the TextChanged and
		/// CheckedChanged handlers that test it do not write back into the model.
		/// </summary>
		private bool stopHandleEvents = false;

		private Pen LinePen = default(Pen);

		private Pen LineSelPen = default(Pen);

		private Pen CirclePen = default(Pen);

		private UIConfiguration cnfFile = null;

		private UICnfFloorPlan selFloor = null;

		private MivanorGateway gateway = null;

		private DrawSelection DRAWSEL = DrawSelection.SELNone;

		/// <summary>
		/// Boxed int index for DRAWSEL; each reader checks "is int" before unboxing.
		/// </summary>
		private object DRAWSelValue = 0;

		/// <summary>
		/// 0 when no button is held, 1 during a left-button drag and 2 during a right-button drag;
		/// set in pictureBox1_MouseDown and cleared in pictureBox1_MouseUp.
		/// </summary>
		private int MouseDown = 0;

		/// <summary>
		/// Outline polygon being edited. After a node is selected this is the region's or floor's
		/// own list, not a copy, so edits change the configuration directly.
		/// </summary>
		private List<UICnfPoint> ptnList = new List<UICnfPoint>();

		/// <summary>
		/// Half the drawn lamp icon size in screen pixels: icons are drawn as 48x48 squares centred
		/// on the lamp.
		/// </summary>
		private int DisplySize = 24;

		private Bitmap[] LuminaireIcons;

		private Bitmap[] LuminaireIconsH;

		/// <summary>
		/// Lamps shown on the current floor or region, indexed the same way as DRAWSelValue for
		/// SELLamp.
		/// </summary>
		public List<UICnfDeviceAccessParameter> Lamps = new List<UICnfDeviceAccessParameter>();

		/// <summary>
		/// Buttons held at the last MouseDown; a right-button drag over an edge inserts a new
		/// vertex instead of moving the edge.
		/// </summary>
		private MouseButtons ActionBTN = MouseButtons.Left;

		/// <summary>
		/// Floor coordinates of the drag anchor; during an edge drag it holds the previous mouse
		/// position. -1 when no drag is active.
		/// </summary>
		private int PTNSELX = -1;

		private int PTNSELY = -1;

		/// <summary>
		/// Hit-test tolerance in screen pixels (lamps use twice this), also the radius of the
		/// circle drawn around a selected vertex.
		/// </summary>
		private int MTORRANCE = 10;

		/// <summary>
		/// Image shown in pictureBox1 whose size drives the scale; replaced on each selection and
		/// on image changes.
		/// </summary>
		private Bitmap FloorBitMap = new Bitmap(400, 400);

		/// <summary>
		/// Screen offset of the scaled image inside pictureBox1, used to centre it when the aspect
		/// ratios differ.
		/// </summary>
		private int XOFFSET = 0;

		private int YOFFSET = 0;

		/// <summary>
		/// Screen pixels per image pixel, from recaculateScale.
		/// </summary>
		private float ScaleX = 1f;

		private float ScaleY = 1f;

		private float ScaleAvg = 1f;

		/// <summary>
		/// Floor-image coordinates of the top-left corner of a cropped region view; stored
		/// coordinates stay in full-floor units and these offsets are subtracted only for display.
		/// </summary>
		private int RegionXOff = 0;

		private int RegionYOff = 0;

		/// <summary>
		/// Background used in dark mode and for white pixels when a light image is inverted.
		/// </summary>
		private Color DARK = Color.FromArgb(255, 67, 71, 74);

		private Color LIGHT = Color.FromArgb(255, 255, 255, 255);

		/// <summary>
		/// Transparent overlay bitmap redrawn by drawAreaLines; recreated at the overlay size on
		/// each resize.
		/// </summary>
		private System.Drawing.Bitmap selMap = new Bitmap(100, 100);

		/// <summary>
		/// Message texts keyed by id; changeLanguageTextAtPost may replace the values with
		/// translations.
		/// </summary>
		private Dictionary<string, string> suplTexts = new Dictionary<string, string>
		{
			{
				"msgK01",
				"The image file is bigger than 10MB. Please, select another file."
			},
			{
				"msgK02",
				"Reset Area Dimensions"
			},
			{
				"msgK03",
				"You are about to reset the dimensions of areas and lamp locations.\r\nPlease, click Yes to continue."
			},
			{
				"msgK04",
				"Lamp -"
			},
			{
				"msgK05",
				"Point "
			},
			{
				"msgK06",
				"Floor"
			},
			{
				"msgK07",
				"Please, confirm that you would like to clean up all floors. \r\nPlease, click on Yes to remove all."
			},
			{
				"msgK08",
				"Clean Up All Floors"
			}
		};

		/// <summary>
		/// The default outline is a 100x100 square at (100,100).
		/// </summary>
		public AGV4UI_UIGraphicFloors()
		{
			// Controls must exist before the language pass renames their texts.
			InitializeComponent();
			changeLanguageTextAtPost();
			base.Controls.Remove(pictureBox2);
			// pictureBox2 becomes a child of pictureBox1 and fills it, so its transparent overlay
			// lies exactly over the floor image.
			pictureBox1.Controls.Add(pictureBox2);
			pictureBox2.Dock = DockStyle.Fill;
			pictureBox2.Enabled = false;
			ptnList.Add(new UICnfPoint(100, 100));
			ptnList.Add(new UICnfPoint(200, 100));
			ptnList.Add(new UICnfPoint(200, 200));
			ptnList.Add(new UICnfPoint(100, 200));
			LinePen = new Pen(new SolidBrush(Color.Red), 2f);
			LineSelPen = new Pen(new SolidBrush(Color.Red), 5f);
			CirclePen = new Pen(new SolidBrush(Color.Red), 2f);
			// Normal icons, indexed by LuminaireIconType 0..4; the "h" set below is drawn for the
			// selected lamp.
			LuminaireIcons = new Bitmap[5] { Resources.Lamp_1, Resources.Lamp_2, Resources.Lamp_3, Resources.Lamp_4, Resources.Lamp_5 };
			LuminaireIconsH = new Bitmap[5] { Resources.Lamp_1h, Resources.Lamp_2h, Resources.Lamp_3h, Resources.Lamp_4h, Resources.Lamp_5h };
		}

		/// <summary>
		/// Binds the gateway and configuration, applies the zoom mode and fills the floor tree; the
		/// guard is reset in finally, so an exception while loading cannot leave handlers disabled.
		/// </summary>
		public void setAccessDevice(MivanorGateway daligateway, UIConfiguration uicnf)
		{
			gateway = daligateway;
			cnfFile = uicnf;
			stopHandleEvents = true;
			ckbAutoZoom_CheckedChanged(null, null);
			try
			{
				updateDALIText();
			}
			finally
			{
				stopHandleEvents = false;
			}
		}

		/// <summary>
		/// Rebuilds the tree from cnfFile: one top-level node per floor in Floors order and one
		/// child per region in Regions order. agFloors_KeyDown and onRegionSelected rely on node
		/// indexes matching these list indexes.
		/// </summary>
		public void updateDALIText()
		{
			SuspendLayout();
			agFloors.BeginUpdate();
			agFloors.Nodes.Clear();
			for (int i = 0; i < cnfFile.Floors.Count; i++)
			{
				UICnfFloorPlan floorPlan = cnfFile.Floors[i];
				TreeNode floorNode = agFloors.Nodes.Add(floorPlan.DisplayName);
				// The tag carries the model object; handlers tell floor nodes from region nodes by
				// its type.
				floorNode.Tag = floorPlan;
				foreach (UICnfRegion region in floorPlan.Regions)
				{
					floorNode.Nodes.Add(region.Name).Tag = region;
				}
			}
			agFloors.EndUpdate();
			ResumeLayout();
		}

		/// <summary>
		/// Applies translations to this control's texts, to the message table and to the context
		/// menu, which has no parent control and so needs its own pass.
		/// </summary>
		public void changeLanguageTextAtPost()
		{
			ToolDisplayLanguage.roundDisplayTextByName(this, "UIV4UIFloors");
			ToolDisplayLanguage.roundDisplayTextOfSets(suplTexts, "UIV4UIFloors");
			ToolDisplayLanguage.roundDisplayTextByName(popupItems, "UIV4UIFloors");
		}

		/// <summary>
		/// Fits the image into pictureBox1 while keeping its aspect ratio and centres it. Example:
		/// 800x400 image in a 400x400 box gives ratioX 2 and ratioY 1, so drawWidth 400, drawHeight
		/// 200, ScaleX = ScaleY = 0.5, XOFFSET 0 and YOFFSET 100.
		/// </summary>
		private void recaculateScale()
		{
			if (FloorBitMap == null)
			{
				return;
			}
			int width = pictureBox1.Width;
			int height = pictureBox1.Height;
			// A collapsed box would produce zero or infinite scales, so the old values are kept.
			if (width <= 0 || height <= 0)
			{
				return;
			}
			pictureBox2.Width = width;
			pictureBox2.Height = height;
			float ratioX = (float)FloorBitMap.Width / (float)width;
			float ratioY = (float)FloorBitMap.Height / (float)height;
			int drawWidth;
			int drawHeight;
			if (ratioX > ratioY)
			{
				drawWidth = pictureBox1.Width;
				drawHeight = (int)((float)FloorBitMap.Height / ratioX);
			}
			else
			{
				drawWidth = (int)((float)FloorBitMap.Width / ratioY);
				drawHeight = pictureBox1.Height;
			}
			ScaleX = (float)drawWidth / (float)FloorBitMap.Width;
			ScaleY = (float)drawHeight / (float)FloorBitMap.Height;
			// Used to turn pixel tolerances into image units in the hit tests.
			ScaleAvg = (ScaleX + ScaleY) / 2f;
			XOFFSET = (width - drawWidth) / 2;
			YOFFSET = (height - drawHeight) / 2;
			// Indexes and hit areas from the old scale are no longer valid.
			DRAWSEL = DrawSelection.SELNone;
		}

		/// <summary>
		/// Maps a point in pictureBox1 back to image pixels, without region offsets. Example:
		/// ScaleX 0.5, XOFFSET 0, mouse x 100 gives image x 200.
		/// </summary>
		private Point caculateFloorImageLocation(int mX, int mY)
		{
			// Replaces a non-positive scale with 1 so the division cannot fail or flip sign.
			if (ScaleX <= 0f)
			{
				ScaleX = 1f;
			}
			if (ScaleY <= 0f)
			{
				ScaleY = 1f;
			}
			float dx = mX - XOFFSET;
			float dy = mY - YOFFSET;
			int x = (int)(dx / ScaleX);
			int y = (int)(dy / ScaleY);
			return new Point(x, y);
		}

		/// <summary>
		/// Loads a new image for the selected floor and stores it as PNG bytes in the light or dark
		/// slot, depending on which mode is active.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			if (agFloors.SelectedNode == null)
			{
				return;
			}
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.DefaultExt = "AGJS";
			openFileDialog.Filter = "Image Files|*.bmp;*.gif;*.jpg;*.jpeg;*.png|All Files(*.*)|*.*";
			if (openFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			FileInfo fileInfo = new FileInfo(openFileDialog.FileName);
			if (!fileInfo.Exists)
			{
				return;
			}
			// Files over 10485760 bytes (10 x 1024 x 1024) are refused with a message.
			if (fileInfo.Length > 10485760)
			{
				MessageBox.Show(suplTexts["msgK01"]);
				return;
			}
			try
			{
				Bitmap source = new Bitmap(openFileDialog.FileName);
				// Drawing into a new bitmap of the same size and resolution gives an in-memory
				// copy, which is then encoded as PNG.
				Bitmap copy = new Bitmap(source.Width, source.Height);
				copy.SetResolution(source.HorizontalResolution, source.VerticalResolution);
				Graphics graphics = Graphics.FromImage(copy);
				graphics.DrawImageUnscaled(source, 0, 0, source.Width, source.Height);
				graphics.Dispose();
				MemoryStream memoryStream = new MemoryStream();
				copy.Save(memoryStream, ImageFormat.Png);
				if (selFloor != null)
				{
					if (ckbLight.Checked)
					{
						selFloor.LightImage = memoryStream.ToArray();
					}
					else
					{
						selFloor.DarkImage = memoryStream.ToArray();
					}
				}
				FloorBitMap = copy;
				pictureBox1.Image = FloorBitMap;
			}
			catch (Exception)
			{
			}
			recaculateScale();
			drawAreaLines(drawLine: true, shLuminaires.Checked);
		}

		/// <summary>
		/// With a button held, drags the selected object to the pointer, converted to floor units
		/// with the region offset; with no button held, updates the hover selection. Then redraws
		/// the overlay.
		/// </summary>
		private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
		{
			if (FloorBitMap == null)
			{
				return;
			}
			if (MouseDown != 0)
			{
				// Raised so that writing into locX and locY below does not trigger
				// locX_TextChanged writing the rounded values back.
				stopHandleEvents = true;
				if (DRAWSEL == DrawSelection.SELLamp && DRAWSelValue is int)
				{
					int lampIndex = (int)DRAWSelValue;
					if (lampIndex >= 0 && lampIndex < Lamps.Count)
					{
						Lamps[lampIndex].FloorLocationX = (int)((float)(e.X - XOFFSET) / ScaleX + (float)RegionXOff);
						Lamps[lampIndex].FloorLocationY = (int)((float)(e.Y - YOFFSET) / ScaleY + (float)RegionYOff);
						// Shift snaps the lamp onto a nearly aligned row or column of another
						// lamp.
						if (Control.ModifierKeys == Keys.Shift)
						{
							alignLampToNeibought(lampIndex);
						}
						// Tags tie the coordinate boxes to the dragged lamp, so typed values go
						// back into it.
						locX.Tag = (locY.Tag = Lamps[lampIndex]);
						locX.Text = Lamps[lampIndex].FloorLocationX.ToString();
						locY.Text = Lamps[lampIndex].FloorLocationY.ToString();
					}
				}
				else if (DRAWSEL == DrawSelection.SELPoint && DRAWSelValue is int)
				{
					int pointIndex = (int)DRAWSelValue;
					if (pointIndex >= 0 && pointIndex < ptnList.Count)
					{
						ptnList[pointIndex].X = (int)((float)(e.X - XOFFSET) / ScaleX + (float)RegionXOff);
						ptnList[pointIndex].Y = (int)((float)(e.Y - YOFFSET) / ScaleY + (float)RegionYOff);
						if (Control.ModifierKeys == Keys.Shift)
						{
							alignPointToNeibought(pointIndex);
						}
						locX.Tag = (locY.Tag = ptnList[pointIndex]);
						locX.Text = ptnList[pointIndex].X.ToString();
						locY.Text = ptnList[pointIndex].Y.ToString();
					}
				}
				else if (DRAWSEL == DrawSelection.SELLine && DRAWSelValue is int)
				{
					int lineIndex = (int)DRAWSelValue;
					if (lineIndex >= 0 && lineIndex < ptnList.Count)
					{
						// A right-button drag on an edge inserts a vertex after its start point
						// and switches to dragging that vertex, so later moves only move the new
						// point.
						if (ActionBTN == MouseButtons.Right)
						{
							ptnList.Insert(lineIndex + 1, new UICnfPoint((int)((float)(e.X - XOFFSET) / ScaleX + (float)RegionXOff), (int)((float)(e.Y - YOFFSET) / ScaleY + (float)RegionYOff)));
							DRAWSelValue = lineIndex + 1;
							DRAWSEL = DrawSelection.SELPoint;
						}
						else
						{
							int newX = (int)((float)(e.X - XOFFSET) / ScaleX + (float)RegionXOff);
							int newY = (int)((float)(e.Y - YOFFSET) / ScaleY + (float)RegionYOff);
							// PTNSELX/Y briefly hold the delta since the last move, then the new
							// position. Example: previous 50, pointer now at 53, so both endpoints
							// move +3 in x.
							PTNSELX = newX - PTNSELX;
							PTNSELY = newY - PTNSELY;
							ptnList[lineIndex] = new UICnfPoint(ptnList[lineIndex].X + PTNSELX, ptnList[lineIndex].Y + PTNSELY);
							// The modulo makes the last edge move the first vertex as its end
							// point.
							ptnList[(lineIndex + 1) % ptnList.Count] = new UICnfPoint(ptnList[(lineIndex + 1) % ptnList.Count].X + PTNSELX, ptnList[(lineIndex + 1) % ptnList.Count].Y + PTNSELY);
							PTNSELX = newX;
							PTNSELY = newY;
						}
					}
				}
				stopHandleEvents = false;
			}
			else
			{
				// Focus lets pictureBox1_PreviewKeyDown receive Delete for the hovered object.
				pictureBox1.Focus();
				isInsideArea(e.X, e.Y, ptnList);
				findNearestObject(e.X, e.Y, shLuminaires.Checked);
			}
			drawAreaLines(drawLine: true, shLuminaires.Checked);
		}

		/// <summary>
		/// After the scale is recomputed, the overlay bitmap is rebuilt at the new overlay size and
		/// redrawn, because selMap is a fixed-size bitmap.
		/// </summary>
		private void pictureBox1_Resize(object sender, EventArgs e)
		{
			recaculateScale();
			if (pictureBox2.Width > 0 && pictureBox2.Height > 0)
			{
				selMap = new System.Drawing.Bitmap(pictureBox2.Width, pictureBox2.Height);
				selMap.MakeTransparent(Color.White);
				pictureBox2.Image = selMap;
				drawAreaLines(drawLine: true, shLuminaires.Checked);
			}
		}

		/// <summary>
		/// Hit-tests in priority order, lamps (tolerance doubled), then vertices, then edges, and
		/// stores the first hit in DRAWSEL/DRAWSelValue. Lamps are only tested when they are shown.
		/// </summary>
		private void findNearestObject(int mX, int mY, bool selLamp)
		{
			// Without at least two vertices there is no outline to edit, and the selection is left
			// as it was.
			if (ptnList.Count < 2)
			{
				return;
			}
			int index = -1;
			if (selLamp)
			{
				index = isNearAnyLamp(mX, mY, MTORRANCE * 2);
			}
			if (index >= 0)
			{
				DRAWSEL = DrawSelection.SELLamp;
				DRAWSelValue = index;
				return;
			}
			index = isNearAnyPoint(mX, mY, MTORRANCE);
			if (index >= 0)
			{
				DRAWSEL = DrawSelection.SELPoint;
				DRAWSelValue = index;
				return;
			}
			index = isNearAnyLine(mX, mY, MTORRANCE);
			if (index >= 0)
			{
				DRAWSEL = DrawSelection.SELLine;
				DRAWSelValue = index;
			}
			else
			{
				DRAWSEL = DrawSelection.SELNone;
			}
		}

		/// <summary>
		/// Clears selMap and draws the closed outline, the highlighted vertex or edge, and, if
		/// drawLamp, every lamp icon with a name label. Floor to screen: screen = (floor -
		/// RegionOff) * Scale + OFFSET.
		/// </summary>
		private void drawAreaLines(bool drawLine, bool drawLamp)
		{
			if (ptnList.Count < 2)
			{
				return;
			}
			int radius = MTORRANCE;
			int maxX = -100000;
			int maxY = -10000;
			int minX = 10000;
			int minY = 10000;
			Graphics graphics = Graphics.FromImage(selMap);
			graphics.Clear(Color.Transparent);
			// One extra slot repeats the first vertex, so DrawLines closes the polygon and the
			// last edge index has an end point.
			Point[] points = new Point[ptnList.Count + 1];
			for (int i = 0; i < ptnList.Count; i++)
			{
				points[i] = new Point((int)((float)(ptnList[i].X - RegionXOff) * ScaleX) + XOFFSET, (int)((float)(ptnList[i].Y - RegionYOff) * ScaleY) + YOFFSET);
				if (maxX < ptnList[i].X)
				{
					maxX = ptnList[i].X;
				}
				if (maxY < ptnList[i].Y)
				{
					maxY = ptnList[i].Y;
				}
				if (minX > ptnList[i].X)
				{
					minX = ptnList[i].X;
				}
				if (minY > ptnList[i].Y)
				{
					minY = ptnList[i].Y;
				}
			}
			points[points.Length - 1] = new Point((int)((float)(ptnList[0].X - RegionXOff) * ScaleX) + XOFFSET, (int)((float)(ptnList[0].Y - RegionYOff) * ScaleY) + YOFFSET);
			graphics.DrawLines(LinePen, points);
			if (DRAWSEL == DrawSelection.SELPoint && DRAWSelValue is int)
			{
				int pointIndex = (int)DRAWSelValue;
				if (pointIndex >= 0 && pointIndex < ptnList.Count)
				{
					// Circle of radius MTORRANCE screen pixels centred on the vertex.
					graphics.DrawEllipse(CirclePen, (float)(ptnList[pointIndex].X - RegionXOff) * ScaleX + (float)XOFFSET - (float)radius, (float)(ptnList[pointIndex].Y - RegionYOff) * ScaleY + (float)YOFFSET - (float)radius, (float)(radius * 2), (float)(radius * 2));
				}
			}
			if (DRAWSEL == DrawSelection.SELLine && DRAWSelValue is int)
			{
				int lineIndex = (int)DRAWSelValue;
				// Thanks to the extra closing point, the last edge (index Count-1) can also be
				// highlighted.
				if (lineIndex >= 0 && lineIndex + 1 < points.Length)
				{
					graphics.DrawLine(LineSelPen, points[lineIndex], points[lineIndex + 1]);
				}
			}
			if (drawLamp)
			{
				Bitmap icon = LuminaireIcons[0];
				int iconType = 0;
				int selectedLamp = -1;
				if (DRAWSEL == DrawSelection.SELLamp && DRAWSelValue is int)
				{
					selectedLamp = (int)DRAWSelValue;
				}
				Brush backBrush = null;
				Brush textBrush = null;
				Pen borderPen = null;
				// Label colours follow the light or dark mode; the border is orange in both.
				if (ckbLight.Checked)
				{
					backBrush = new SolidBrush(LIGHT);
					textBrush = new SolidBrush(Color.Black);
					borderPen = new Pen(new SolidBrush(Color.Orange));
				}
				else
				{
					backBrush = new SolidBrush(DARK);
					textBrush = new SolidBrush(Color.White);
					borderPen = new Pen(new SolidBrush(Color.Orange));
				}
				for (int j = 0; j < Lamps.Count; j++)
				{
					// The selected lamp is skipped here and drawn last, below, so its highlighted
					// icon and label lie on top.
					if (j == selectedLamp)
					{
						continue;
					}
					UICnfDeviceAccessParameter lamp = Lamps[j];
					// Out-of-range icon types fall back to icon 0.
					if (lamp.LuminaireIconType >= 0 && lamp.LuminaireIconType < LuminaireIcons.Length)
					{
						iconType = lamp.LuminaireIconType;
					}
					else
					{
						iconType = 0;
					}
					int lampX = (int)((float)(lamp.FloorLocationX - RegionXOff) * ScaleX) + XOFFSET;
					int lampY = (int)((float)(lamp.FloorLocationY - RegionYOff) * ScaleY) + YOFFSET;
					icon = LuminaireIcons[iconType];
					graphics.DrawImage(icon, (float)(lampX - DisplySize), (float)(lampY - DisplySize), (float)(DisplySize * 2), (float)(DisplySize * 2));
					SizeF textSize = graphics.MeasureString(lamp.MemberGear.DisplayName, xF3_smpFnt.Font);
					// The label box sits just below the icon, centred on the lamp, and is 1 pixel
					// larger on each side than the measured text.
					graphics.FillRectangle(backBrush, (float)lampX - textSize.Width / 2f - 1f, lampY + DisplySize - 1, textSize.Width + 2f, textSize.Height + 2f);
					graphics.DrawRectangle(borderPen, (float)lampX - textSize.Width / 2f - 1f, lampY + DisplySize - 1, textSize.Width + 2f, textSize.Height + 2f);
					graphics.DrawString(lamp.MemberGear.DisplayName, xF3_smpFnt.Font, textBrush, new PointF((float)lampX - textSize.Width / 2f, lampY + DisplySize));
				}
				if (selectedLamp >= 0 && selectedLamp < Lamps.Count)
				{
					UICnfDeviceAccessParameter selLamp = Lamps[selectedLamp];
					if (selLamp.LuminaireIconType >= 0 && selLamp.LuminaireIconType < LuminaireIcons.Length)
					{
						iconType = selLamp.LuminaireIconType;
					}
					else
					{
						iconType = 0;
					}
					int selX = (int)((float)(selLamp.FloorLocationX - RegionXOff) * ScaleX) + XOFFSET;
					int selY = (int)((float)(selLamp.FloorLocationY - RegionYOff) * ScaleY) + YOFFSET;
					icon = LuminaireIconsH[iconType];
					graphics.DrawImage(icon, (float)(selX - DisplySize), (float)(selY - DisplySize), (float)(DisplySize * 2), (float)(DisplySize * 2));
					SizeF selTextSize = graphics.MeasureString(selLamp.MemberGear.DisplayName, xF3_smpFnt.Font);
					graphics.FillRectangle(backBrush, (float)selX - selTextSize.Width / 2f - 1f, selY + DisplySize - 1, selTextSize.Width + 2f, selTextSize.Height + 2f);
					graphics.DrawRectangle(borderPen, (float)selX - selTextSize.Width / 2f - 1f, selY + DisplySize - 1, selTextSize.Width + 2f, selTextSize.Height + 2f);
					graphics.DrawString(selLamp.MemberGear.DisplayName, xF3_smpFnt.Font, textBrush, new PointF((float)selX - selTextSize.Width / 2f, selY + DisplySize));
				}
			}
			graphics.Dispose();
			pictureBox2.Image = selMap;
		}

		/// <summary>
		/// Returns the first vertex in list order that lies strictly inside a square of half-width
		/// tolerance around the pointer, or -1. The pixel tolerance is divided by ScaleAvg: tr 10
		/// at scale 0.5 gives 20 image units.
		/// </summary>
		private int isNearAnyPoint(int x, int y, int tr)
		{
			int floorX = (int)((float)(x - XOFFSET) / ScaleX + (float)RegionXOff);
			int floorY = (int)((float)(y - YOFFSET) / ScaleY + (float)RegionYOff);
			int tolerance = (int)((float)tr / ScaleAvg);
			for (int i = 0; i < ptnList.Count; i++)
			{
				UICnfPoint point = ptnList[i];
				if (floorX - tolerance < point.X && floorX + tolerance > point.X && floorY - tolerance < point.Y && floorY + tolerance > point.Y)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Same square test as isNearAnyPoint, against each lamp's floor location.
		/// </summary>
		private int isNearAnyLamp(int x, int y, int tr)
		{
			int floorX = (int)((float)(x - XOFFSET) / ScaleX + (float)RegionXOff);
			int floorY = (int)((float)(y - YOFFSET) / ScaleY + (float)RegionYOff);
			int tolerance = (int)((float)tr / ScaleAvg);
			for (int i = 0; i < Lamps.Count; i++)
			{
				UICnfDeviceAccessParameter lamp = Lamps[i];
				if (floorX - tolerance < lamp.FloorLocationX && floorX + tolerance > lamp.FloorLocationX && floorY - tolerance < lamp.FloorLocationY && floorY + tolerance > lamp.FloorLocationY)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Returns the first edge whose bounding box, widened by the tolerance, holds the pointer
		/// and whose perpendicular distance from the pointer is under the tolerance, or -1.
		/// </summary>
		private int isNearAnyLine(int x, int y, int tr)
		{
			int floorX = (int)((float)(x - XOFFSET) / ScaleX + (float)RegionXOff);
			int floorY = (int)((float)(y - YOFFSET) / ScaleY + (float)RegionYOff);
			int tolerance = (int)((float)tr / ScaleAvg);
			for (int i = 0; i < ptnList.Count; i++)
			{
				UICnfPoint start = ptnList[i];
				UICnfPoint end = ptnList[(i + 1) % ptnList.Count];
				int maxX = Math.Max(start.X, end.X) + tolerance;
				int minX = Math.Min(start.X, end.X) - tolerance;
				int maxY = Math.Max(start.Y, end.Y) + tolerance;
				int minY = Math.Min(start.Y, end.Y) - tolerance;
				if (floorX >= minX && floorY >= minY && floorX <= maxX && floorY <= maxY)
				{
					// The cross product magnitude divided by the edge length gives the distance to
					// the edge's line. Example: edge (0,0)-(100,0), pointer (50,4): |100*(0-4) -
					// (0-50)*0| = 400, length 100, distance 4.
					float product1 = (float)(end.X - start.X) * (float)(start.Y - floorY);
					float product2 = (float)(start.X - floorX) * (float)(end.Y - start.Y);
					float area = Math.Abs(product1 - product2);
					float dxSquared = (float)(end.X - start.X) * (float)(end.X - start.X);
					product2 = (float)(end.Y - start.Y) * (float)(end.Y - start.Y);
					double distance = Math.Sqrt(dxSquared + product2);
					// A zero-length edge gives 0/0 = NaN, which fails the comparison, so such an
					// edge never matches.
					distance = (double)area / distance;
					if (distance < (double)tolerance)
					{
						return i;
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// Even-odd ray-casting test: each edge crossed by a horizontal ray to the left of the
		/// point flips the result. A point exactly on a vertex or a horizontal edge counts as
		/// inside.
		/// </summary>
		private bool isInsideArea(int x, int y, List<UICnfPoint> polygon)
		{
			if (polygon.Count <= 0)
			{
				return false;
			}
			double px = (double)(x - XOFFSET) / (double)ScaleX;
			double py = (double)(y - YOFFSET) / (double)ScaleY;
			bool result = false;
			UICnfPoint previous = polygon[polygon.Count - 1];
			foreach (UICnfPoint current in polygon)
			{
				if (current.X == px && current.Y == py)
				{
					return true;
				}
				if (current.Y == previous.Y && py == (double)previous.Y && ((double)previous.X <= px && px <= (double)current.X || (double)current.X <= px && px <= (double)previous.X))
				{
					return true;
				}
				if (((double)current.Y < py && (double)previous.Y >= py || (double)previous.Y < py && (double)current.Y >= py) && (double)current.X + (py - (double)current.Y) / (double)(previous.Y - current.Y) * (double)(previous.X - current.X) <= px)
				{
					result = !result;
				}
				previous = current;
			}
			return result;
		}

		/// <summary>
		/// Left button: starts a drag of the hovered lamp or vertex and shows its data in the
		/// Selected Object tab. Right button over a lamp: opens the icon menu; otherwise starts a
		/// right drag, used to insert vertices on edges.
		/// </summary>
		private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				MouseDown = 1;
				// Drag anchor in floor units, read by the edge drag in pictureBox1_MouseMove.
				PTNSELX = (int)((float)(e.X - XOFFSET) / ScaleX + (float)RegionXOff);
				PTNSELY = (int)((float)(e.Y - YOFFSET) / ScaleY + (float)RegionYOff);
				stopHandleEvents = true;
				// A lamp must have been hovered (DRAWSEL set by findNearestObject) and still be
				// within tolerance at the click.
				if (DRAWSEL == DrawSelection.SELLamp)
				{
					int lampIndex = isNearAnyLamp(e.X, e.Y, MTORRANCE * 2);
					if (lampIndex < 0)
					{
						MouseDown = 0;
						return;
					}
					DRAWSEL = DrawSelection.SELLamp;
					DRAWSelValue = lampIndex;
					if (lampIndex >= 0 && lampIndex < Lamps.Count)
					{
						locX.Tag = (locY.Tag = (agComboBox1.Tag = Lamps[lampIndex]));
						locX.Text = Lamps[lampIndex].FloorLocationX.ToString();
						locY.Text = Lamps[lampIndex].FloorLocationY.ToString();
						selObject.Text = suplTexts["msgK04"] + Lamps[lampIndex].MemberGear.DisplayName;
						agComboBox1.Visible = (lbSelIcon.Visible = true);
						// The combo's items map one to one to icon types 0..4; other values show
						// item 0.
						if (Lamps[lampIndex].LuminaireIconType < agComboBox1.Items.Count && Lamps[lampIndex].LuminaireIconType >= 0)
						{
							agComboBox1.SelectedIndex = Lamps[lampIndex].LuminaireIconType;
						}
						else
						{
							agComboBox1.SelectedIndex = 0;
						}
					}
				}
				if (DRAWSEL == DrawSelection.SELPoint)
				{
					int pointIndex = (int)DRAWSelValue;
					if (pointIndex >= 0 && pointIndex < ptnList.Count)
					{
						locX.Tag = (locY.Tag = (agComboBox1.Tag = ptnList[pointIndex]));
						locX.Text = ptnList[pointIndex].X.ToString();
						locY.Text = ptnList[pointIndex].Y.ToString();
						selObject.Text = suplTexts["msgK05"];
						agComboBox1.Visible = (lbSelIcon.Visible = false);
					}
				}
				stopHandleEvents = false;
			}
			else if (e.Button == MouseButtons.Right)
			{
				if (DRAWSEL == DrawSelection.SELLamp)
				{
					int lampIndex = isNearAnyLamp(e.X, e.Y, MTORRANCE * 2);
					if (lampIndex < 0)
					{
						return;
					}
					DRAWSEL = DrawSelection.SELLamp;
					DRAWSelValue = lampIndex;
					if (lampIndex >= 0 && lampIndex < Lamps.Count)
					{
						// The menu's tag names the lamp that lampSel_ItemClicked updates;
						// returning here keeps MouseDown at 0, so no drag starts.
						lampSel.Tag = Lamps[lampIndex];
						lampSel.Show(pictureBox1, e.Location);
						return;
					}
				}
				MouseDown = 2;
				PTNSELX = (int)((float)(e.X - XOFFSET) / ScaleX + (float)RegionXOff);
				PTNSELY = (int)((float)(e.Y - YOFFSET) / ScaleY + (float)RegionYOff);
			}
			else
			{
				MouseDown = 0;
			}
			// Read from Control.MouseButtons, so it holds every button currently pressed, not only
			// e.Button.
			ActionBTN = Control.MouseButtons;
		}

		/// <summary>
		/// Ends any drag; the hover test runs again on the next move.
		/// </summary>
		private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
		{
			MouseDown = 0;
			PTNSELX = -1;
			PTNSELY = -1;
		}

		/// <summary>
		/// Delete removes the hovered vertex, or the end vertex of the hovered edge. Nothing is
		/// removed while the outline has 4 or fewer points, so it never drops below 4.
		/// </summary>
		private void pictureBox1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.KeyCode != Keys.Delete || ptnList.Count <= 4)
			{
				return;
			}
			if (DRAWSEL == DrawSelection.SELPoint && DRAWSelValue is int)
			{
				int pointIndex = (int)DRAWSelValue;
				if (pointIndex >= 0 && pointIndex < ptnList.Count)
				{
					ptnList.RemoveAt(pointIndex);
					DRAWSEL = DrawSelection.SELNone;
					drawAreaLines(drawLine: true, shLuminaires.Checked);
				}
			}
			else if (DRAWSEL == DrawSelection.SELLine && DRAWSelValue is int)
			{
				int lineIndex = (int)DRAWSelValue;
				// For the last edge, lineIndex + 1 equals Count and nothing is removed.
				if (lineIndex + 1 >= 0 && lineIndex + 1 < ptnList.Count)
				{
					ptnList.RemoveAt(lineIndex + 1);
					DRAWSEL = DrawSelection.SELNone;
					drawAreaLines(drawLine: true, shLuminaires.Checked);
				}
			}
		}

		/// <summary>
		/// Resets the outline after confirmation. A region gets a copy of its floor's outline, a
		/// floor gets the full image rectangle (0,0)..(W-1,H-1), anything else the default square.
		/// ptnList is the stored list, so the reset goes into the configuration.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			if (agFloors.SelectedNode == null || MessageBox.Show(suplTexts["msgK03"], suplTexts["msgK02"], MessageBoxButtons.YesNo) != DialogResult.Yes)
			{
				return;
			}
			object tag = agFloors.SelectedNode.Tag;
			if (tag is UICnfRegion)
			{
				TreeNode parent = agFloors.SelectedNode.Parent;
				if (parent == null)
				{
					return;
				}
				object parentTag = parent.Tag;
				if (!(parentTag is UICnfFloorPlan))
				{
					return;
				}
				UICnfFloorPlan floorPlan = (UICnfFloorPlan)parentTag;
				ptnList.Clear();
				// New points are created, so later edits to the region do not move the floor
				// outline.
				foreach (UICnfPoint floorAreaDimension in floorPlan.FloorAreaDimension)
				{
					ptnList.Add(new UICnfPoint(floorAreaDimension.X, floorAreaDimension.Y));
				}
			}
			else if (tag is UICnfFloorPlan)
			{
				ptnList.Clear();
				ptnList.Add(new UICnfPoint(0, 0));
				ptnList.Add(new UICnfPoint(FloorBitMap.Width - 1, 0));
				ptnList.Add(new UICnfPoint(FloorBitMap.Width - 1, FloorBitMap.Height - 1));
				ptnList.Add(new UICnfPoint(0, FloorBitMap.Height - 1));
			}
			else
			{
				ptnList.Clear();
				ptnList.Add(new UICnfPoint(100, 100));
				ptnList.Add(new UICnfPoint(200, 100));
				ptnList.Add(new UICnfPoint(200, 200));
				ptnList.Add(new UICnfPoint(100, 200));
			}
			drawAreaLines(drawLine: true, shLuminaires.Checked);
		}

		/// <summary>
		/// Appends a floor named from msgK06 and the new count, e.g. "Floor 3" when two exist, then
		/// rebuilds the tree.
		/// </summary>
		private void button8_Click(object sender, EventArgs e)
		{
			UICnfFloorPlan floorPlan = new UICnfFloorPlan();
			floorPlan.DisplayName = suplTexts["msgK06"] + " " + (cnfFile.Floors.Count + 1).ToString();
			cnfFile.Floors.Add(floorPlan);
			updateDALIText();
		}

		/// <summary>
		/// Same as button8_Click five times; each name uses the count at that moment, so with two
		/// floors this adds Floor 3 to Floor 7.
		/// </summary>
		private void button9_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < 5; i++)
			{
				UICnfFloorPlan floorPlan = new UICnfFloorPlan();
				floorPlan.DisplayName = suplTexts["msgK06"] + " " + (cnfFile.Floors.Count + 1).ToString();
				cnfFile.Floors.Add(floorPlan);
			}
			updateDALIText();
		}

		/// <summary>
		/// Inverts a light plan in place for dark mode. In 32bppArgb memory each pixel is B,G,R,A:
		/// pixels with all three colour bytes under 10 become white, pure white becomes DARK, and
		/// all others and alpha stay unchanged. The same bitmap is returned.
		/// </summary>
		private unsafe Bitmap reverseImageColor2(Bitmap tbmp)
		{
			BitmapData bitmapData = tbmp.LockBits(new Rectangle(0, 0, tbmp.Width, tbmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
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
						*ptr = DARK.B;
						ptr[1] = DARK.G;
						ptr[2] = DARK.R;
					}
					ptr += 4;
				}
				// Skips any row padding beyond Width*4 bytes.
				ptr += bitmapData.Stride - bitmapData.Width * 4;
			}
			tbmp.UnlockBits(bitmapData);
			return tbmp;
		}

		/// <summary>
		/// Loads the selected floor or region into the editor: picks the image for the light or
		/// dark mode, for a region crops it to the floor outline and whitens everything outside,
		/// then points ptnList and Lamps at the model and rescales. Called with null args to reload
		/// after a mode change.
		/// </summary>
		private void agFloors_AfterSelect(object sender, TreeViewEventArgs e)
		{
			TreeNode node = null;
			if (e == null || e.Node == null)
			{
				node = agFloors.SelectedNode;
			}
			else
			{
				node = e.Node;
			}
			if (node == null)
			{
				tabControl1.Visible = false;
				panel2.Visible = false;
				return;
			}
			tabControl1.Visible = true;
			panel2.Visible = true;
			// Scroll is reset so the new image starts at its top-left corner.
			panel2.HorizontalScroll.Value = 0;
			panel2.VerticalScroll.Value = 0;
			pictureBox1.Focus();
			object tag = node.Tag;
			byte[] lightImage = null;
			byte[] darkImage = null;
			List<Point> floorOutline = new List<Point>();
			byte[] image;
			if (tag is UICnfRegion)
			{
				TreeNode parent = node.Parent;
				if (parent == null)
				{
					return;
				}
				object parentTag = parent.Tag;
				if (!(parentTag is UICnfFloorPlan))
				{
					return;
				}
				UICnfFloorPlan floorPlan = (UICnfFloorPlan)parentTag;
				UICnfRegion region = (UICnfRegion)tag;
				// A region is edited on its parent floor's image, so the parent supplies the image
				// and outline.
				selFloor = floorPlan;
				// A floor outline with fewer than 4 points is replaced in the configuration by the
				// default square.
				if (selFloor.FloorAreaDimension.Count < 4)
				{
					selFloor.FloorAreaDimension.Clear();
					selFloor.FloorAreaDimension.Add(new UICnfPoint(100, 100));
					selFloor.FloorAreaDimension.Add(new UICnfPoint(200, 100));
					selFloor.FloorAreaDimension.Add(new UICnfPoint(200, 200));
					selFloor.FloorAreaDimension.Add(new UICnfPoint(100, 200));
				}
				for (int i = 0; i < selFloor.FloorAreaDimension.Count; i++)
				{
					floorOutline.Add(new Point(selFloor.FloorAreaDimension[i].X, selFloor.FloorAreaDimension[i].Y));
				}
				// Shares the region's list, so drags and Delete change the region's stored
				// outline.
				ptnList = region.FloorAreaDimensions;
				if (ptnList.Count < 4)
				{
					ptnList.Clear();
					ptnList.Add(new UICnfPoint(100, 100));
					ptnList.Add(new UICnfPoint(200, 100));
					ptnList.Add(new UICnfPoint(200, 200));
					ptnList.Add(new UICnfPoint(100, 200));
				}
				lightImage = selFloor.LightImage;
				darkImage = selFloor.DarkImage;
				Lamps.Clear();
				// A region view shows only that region's lamps.
				Lamps.AddRange(region.MemberUIs);
			}
			else if (tag is UICnfFloorPlan)
			{
				UICnfFloorPlan floorPlan = (UICnfFloorPlan)tag;
				// Guarded so that filling flrName does not rename the floor through
				// flrName_TextChanged.
				stopHandleEvents = true;
				selFloor = floorPlan;
				if (selFloor != null)
				{
					flrName.Text = selFloor.DisplayName;
				}
				else
				{
					flrName.Text = "";
				}
				stopHandleEvents = false;
				ptnList = selFloor.FloorAreaDimension;
				if (ptnList.Count < 4)
				{
					ptnList.Clear();
					ptnList.Add(new UICnfPoint(100, 100));
					ptnList.Add(new UICnfPoint(200, 100));
					ptnList.Add(new UICnfPoint(200, 200));
					ptnList.Add(new UICnfPoint(100, 200));
				}
				lightImage = selFloor.LightImage;
				darkImage = selFloor.DarkImage;
				Lamps.Clear();
				// A floor view shows the lamps of all its regions; floorOutline stays empty, so
				// the image is not cropped.
				foreach (UICnfRegion region in floorPlan.Regions)
				{
					Lamps.AddRange(region.MemberUIs.ToArray());
				}
			}
			else
			{
				return;
			}
			// Floors show the whole image, so offsets are zero unless a region crop sets them
			// below.
			RegionXOff = 0;
			RegionYOff = 0;
			image = lightImage;
			if (ckbLight.Checked)
			{
				panel2.BackColor = LIGHT;
			}
			else
			{
				panel2.BackColor = DARK;
				image = darkImage;
				// Dark mode with no dark image uses the light image, which is inverted below.
				if (darkImage == null || darkImage.Length == 0)
				{
					image = lightImage;
				}
			}
			if (image == null)
			{
				// With no stored image a blank 600x400 PNG is used, so editing still works.
				System.Drawing.Bitmap blank = new Bitmap(600, 400);
				MemoryStream memoryStream = new MemoryStream();
				blank.Save(memoryStream, ImageFormat.Png);
				image = memoryStream.ToArray();
			}
			if (image != null && image.Length != 0)
			{
				try
				{
					Bitmap floorImage = new Bitmap(new MemoryStream(image));
					if (!ckbLight.Checked && (darkImage == null || darkImage.Length == 0))
					{
						floorImage = reverseImageColor2(floorImage);
					}
					// Region view: the image is cropped to the bounding box of the floor outline,
					// and its top-left corner becomes RegionXOff/YOff. Example: outline
					// (100,100)-(300,200) gives a 200x100 crop, and a lamp at floor x 150 draws at
					// (150-100)*ScaleX+XOFFSET.
					if (floorOutline.Count >= 4)
					{
						int minX = 600000;
						int minY = 600000;
						int maxX = 0;
						int maxY = 0;
						foreach (Point point in floorOutline)
						{
							if (point.X < minX)
							{
								minX = point.X;
							}
							if (point.Y < minY)
							{
								minY = point.Y;
							}
							if (point.X > maxX)
							{
								maxX = point.X;
							}
							if (point.Y > maxY)
							{
								maxY = point.Y;
							}
						}
						int width = maxX - minX;
						int height = maxY - minY;
						RegionXOff = minX;
						RegionYOff = minY;
						if (width != floorImage.Width || height != floorImage.Height || RegionXOff != 0 || RegionYOff != 0)
						{
							for (int j = 0; j < floorOutline.Count; j++)
							{
								// Shifts the outline into the cropped image's coordinates for the
								// mask below.
								floorOutline[j] = new Point(floorOutline[j].X - RegionXOff, floorOutline[j].Y - RegionYOff);
							}
							Bitmap cropped = new Bitmap(width, height, PixelFormat.Format32bppArgb);
							cropped.SetResolution(floorImage.HorizontalResolution, floorImage.VerticalResolution);
							Graphics graphics = Graphics.FromImage(cropped);
							graphics.DrawImageUnscaled(floorImage, 0 - minX, 0 - minY);
							graphics.Dispose();
							floorImage = cropped;
						}
						// Redrawing into a 32bppArgb bitmap makes the image drawable and
						// alpha-capable before the mask is applied.
						Bitmap layer = new Bitmap(floorImage.Width, floorImage.Height, PixelFormat.Format32bppArgb);
						Graphics composedGraphics = Graphics.FromImage(layer);
						composedGraphics.DrawImage(floorImage, 0, 0, layer.Width, layer.Height);
						floorImage = layer;
						layer = new Bitmap(floorImage.Width, floorImage.Height);
						Graphics maskGraphics = Graphics.FromImage(layer);
						Brush clearBrush = new SolidBrush(Color.FromArgb(0, 0, 0, 0));
						Brush shadeBrush = new SolidBrush(Color.FromArgb(230, 255, 255, 255));
						// SourceCopy lets the fully transparent polygon fill replace the white
						// shade, instead of blending with it, so only the area outside the floor
						// outline is shaded.
						maskGraphics.CompositingMode = CompositingMode.SourceCopy;
						maskGraphics.FillRectangle(shadeBrush, new Rectangle(0, 0, floorImage.Width, floorImage.Height));
						maskGraphics.FillPolygon(clearBrush, floorOutline.ToArray());
						maskGraphics.Dispose();
						composedGraphics.DrawImage(layer, 0, 0);
						composedGraphics.Dispose();
					}
					FloorBitMap = floorImage;
					pictureBox1.Image = FloorBitMap;
					recaculateScale();
					drawAreaLines(drawLine: true, shLuminaires.Checked);
					// On success focus stays on pictureBox1; agFloors.Focus is reached only after
					// a failed decode or empty image bytes.
					return;
				}
				catch (Exception)
				{
					// An undecodable image is replaced by a blank 600x400 bitmap.
					FloorBitMap = new Bitmap(600, 400);
					pictureBox1.Image = FloorBitMap;
				}
				recaculateScale();
				drawAreaLines(drawLine: true, shLuminaires.Checked);
			}
			agFloors.Focus();
		}

		/// <summary>
		/// Click handler for the region items of the add and remove submenus: a region already on
		/// the selected floor is removed from the floor and its tree node, otherwise it is added
		/// with a new child node.
		/// </summary>
		private void onRegionSelected(object sender, EventArgs e)
		{
			if (agFloors.SelectedNode == null)
			{
				return;
			}
			TreeNode selectedNode = agFloors.SelectedNode;
			if (selectedNode.Tag == null || !(selectedNode.Tag is UICnfFloorPlan))
			{
				return;
			}
			UICnfFloorPlan floorPlan = (UICnfFloorPlan)selectedNode.Tag;
			if (!(sender is ToolStripItem))
			{
				return;
			}
			ToolStripItem menuItem = (ToolStripItem)sender;
			if (menuItem.Tag != null && menuItem.Tag is UICnfRegion)
			{
				UICnfRegion region = (UICnfRegion)menuItem.Tag;
				int index = floorPlan.Regions.IndexOf(region);
				if (index >= 0)
				{
					floorPlan.Regions.RemoveAt(index);
					// Assumes child node order matches Regions order, as updateDALIText builds it.
					selectedNode.Nodes.RemoveAt(index);
				}
				else
				{
					floorPlan.Regions.Add(region);
					selectedNode.Nodes.Add(region.Name).Tag = region;
				}
			}
		}

		/// <summary>
		/// Redraws only when a node is loaded, since without one there is no outline or image to
		/// draw on.
		/// </summary>
		private void shLuminaires_CheckedChanged(object sender, EventArgs e)
		{
			if (agFloors.SelectedNode != null)
			{
				drawAreaLines(drawLine: true, shLuminaires.Checked);
			}
		}

		/// <summary>
		/// Shift-drag snapping: if the lamp is nearly level with another (dy/dx under 0.1) it takes
		/// that lamp's Y, if nearly vertical it takes its X. Each axis snaps at most once, to the
		/// first match in list order. Example: (100,105) against (200,100): dy/dx = 5/100, so Y
		/// becomes 100.
		/// </summary>
		private bool alignLampToNeibought(int inx)
		{
			UICnfDeviceAccessParameter lamp = Lamps[inx];
			bool alignedX = false;
			bool alignedY = false;
			for (int i = 0; i < Lamps.Count; i++)
			{
				if (i == inx)
				{
					continue;
				}
				UICnfDeviceAccessParameter other = Lamps[i];
				int dx = Math.Abs(lamp.FloorLocationX - other.FloorLocationX);
				int dy = Math.Abs(lamp.FloorLocationY - other.FloorLocationY);
				// dy != 0 skips lamps already on the same row, which would otherwise use up the
				// one Y snap.
				if (dx > dy && dy != 0 && (float)dy / (float)dx < 0.1f && !alignedY)
				{
					lamp.FloorLocationY = other.FloorLocationY;
					alignedY = true;
				}
				// Recomputed because the Y snap above may have changed the distances.
				dx = Math.Abs(lamp.FloorLocationX - other.FloorLocationX);
				dy = Math.Abs(lamp.FloorLocationY - other.FloorLocationY);
				if (dx < dy && dx != 0 && (float)dx / (float)dy < 0.1f && !alignedX)
				{
					lamp.FloorLocationX = other.FloorLocationX;
					alignedX = true;
				}
			}
			return alignedX || alignedY;
		}

		/// <summary>
		/// Snaps a vertex onto the row or column of its next vertex and then its previous one, with
		/// the same 0.1 ratio as alignLampToNeibought. A snap to the next vertex takes precedence
		/// on that axis.
		/// </summary>
		private bool alignPointToNeibought(int inx)
		{
			UICnfPoint point = ptnList[inx];
			UICnfPoint neighbour = ptnList[(inx + 1) % ptnList.Count];
			int dx = Math.Abs(point.X - neighbour.X);
			int dy = Math.Abs(point.Y - neighbour.Y);
			bool alignedX = false;
			bool alignedY = false;
			if (dx > dy && dy != 0 && (float)dy / (float)dx < 0.1f)
			{
				point.Y = neighbour.Y;
				alignedY = true;
			}
			dx = Math.Abs(point.X - neighbour.X);
			dy = Math.Abs(point.Y - neighbour.Y);
			if (dx < dy && dx != 0 && (float)dx / (float)dy < 0.1f)
			{
				point.X = neighbour.X;
				alignedX = true;
			}
			// Vertex 0's previous neighbour wraps to the last vertex.
			if (inx == 0)
			{
				neighbour = ptnList[ptnList.Count - 1];
			}
			else
			{
				neighbour = ptnList[(inx - 1) % ptnList.Count];
			}
			dx = Math.Abs(point.X - neighbour.X);
			dy = Math.Abs(point.Y - neighbour.Y);
			if (dx > dy && dy != 0 && (float)dy / (float)dx < 0.1f && !alignedY)
			{
				point.Y = neighbour.Y;
				alignedY = true;
			}
			dx = Math.Abs(point.X - neighbour.X);
			dy = Math.Abs(point.Y - neighbour.Y);
			if (dx < dy && dx != 0 && (float)dx / (float)dy < 0.1f && !alignedX)
			{
				point.X = neighbour.X;
				alignedX = true;
			}
			return alignedX || alignedY;
		}

		/// <summary>
		/// Shared by both mode boxes to keep exactly one checked; the guard stops the other box's
		/// CheckedChanged from looping back. Then reloads the view with the new image.
		/// </summary>
		private void ckbLight_CheckedChanged(object sender, EventArgs e)
		{
			if (!stopHandleEvents)
			{
				stopHandleEvents = true;
				if (ckbLight == sender)
				{
					ckbDark.Checked = !ckbLight.Checked;
				}
				else
				{
					ckbLight.Checked = !ckbDark.Checked;
				}
				agFloors_AfterSelect(null, null);
				stopHandleEvents = false;
			}
		}

		/// <summary>
		/// Shared by locX and locY: both boxes are written back into whatever lamp or vertex the
		/// tags name, then redrawn. A non-numeric entry makes int.TryParse write 0.
		/// </summary>
		private void locX_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents)
			{
				return;
			}
			if (locX.Tag is UICnfDeviceAccessParameter)
			{
				UICnfDeviceAccessParameter lamp = (UICnfDeviceAccessParameter)locX.Tag;
				int.TryParse(locX.Text, out lamp.FloorLocationX);
				int.TryParse(locY.Text, out lamp.FloorLocationY);
			}
			if (locX.Tag is UICnfPoint)
			{
				UICnfPoint point = (UICnfPoint)locX.Tag;
				int.TryParse(locX.Text, out point.X);
				int.TryParse(locY.Text, out point.Y);
			}
			drawAreaLines(drawLine: true, shLuminaires.Checked);
		}

		/// <summary>
		/// Lays all lamps out on a grid of 8 per row, 64 units apart from (32,32). Example: the
		/// 11th lamp (index 10) is row 1, column 2, at (160,96).
		/// </summary>
		private void button1_Click_1(object sender, EventArgs e)
		{
			int spacing = 64;
			int index = 0;
			foreach (UICnfDeviceAccessParameter lamp in Lamps)
			{
				lamp.FloorLocationY = 32 + spacing * (index / 8);
				lamp.FloorLocationX = 32 + spacing * (index % 8);
				index++;
			}
			drawAreaLines(drawLine: true, shLuminaires.Checked);
		}

		/// <summary>
		/// Replaces the floor image with a transparent PNG of the current size and clears the dark
		/// image. A width of 4096 or more becomes 1024 and a height of 3072 or more becomes 768;
		/// e.g. 5000x2000 gives 1024x2000.
		/// </summary>
		private void button2_Click_1(object sender, EventArgs e)
		{
			try
			{
				if (selFloor == null)
				{
					return;
				}
				int width = 1024;
				int height = 768;
				if (FloorBitMap != null)
				{
					if (FloorBitMap.Width < 4096)
					{
						width = FloorBitMap.Width;
					}
					if (FloorBitMap.Height < 3072)
					{
						height = FloorBitMap.Height;
					}
				}
				Bitmap bitmap = new Bitmap(width, height);
				bitmap.MakeTransparent();
				MemoryStream memoryStream = new MemoryStream();
				bitmap.Save(memoryStream, ImageFormat.Png);
				selFloor.LightImage = memoryStream.ToArray();
				selFloor.DarkImage = null;
				FloorBitMap = bitmap;
				pictureBox1.Image = FloorBitMap;
			}
			catch (Exception)
			{
			}
			recaculateScale();
			drawAreaLines(drawLine: true, shLuminaires.Checked);
		}

		/// <summary>
		/// Checked: the image zooms to fill the panel with no scrolling. Unchecked: pictureBox1
		/// takes the image's size and the panel scrolls. recaculateScale then gives the matching
		/// scale.
		/// </summary>
		private void ckbAutoZoom_CheckedChanged(object sender, EventArgs e)
		{
			if (ckbAutoZoom.Checked)
			{
				pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
				pictureBox1.Dock = DockStyle.Fill;
				pictureBox2.Dock = DockStyle.Fill;
				pictureBox2.Enabled = false;
				panel2.AutoScroll = false;
			}
			else
			{
				pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
				pictureBox1.Dock = DockStyle.None;
				pictureBox2.Dock = DockStyle.None;
				pictureBox2.Enabled = false;
				panel2.AutoScroll = true;
			}
		}

		/// <summary>
		/// Keyboard editing of the floor list: plus, Add or Insert adds a floor; minus, Subtract or
		/// Delete removes the selected top-level floor and selects its successor; Space or Enter
		/// moves to the name box.
		/// </summary>
		private void agFloors_KeyDown(object sender, KeyEventArgs e)
		{
			Keys keyData = e.KeyData;
			Keys keyCode = e.KeyCode;
			if (keyCode == Keys.Oemplus || keyCode == Keys.Add || keyData == Keys.Insert)
			{
				button8_Click(sender, null);
			}
			else if (keyCode == Keys.OemMinus || keyCode == Keys.Subtract || keyCode == Keys.Delete)
			{
				// Only top-level (floor) nodes can be removed here; region nodes are ignored.
				if (agFloors.SelectedNode == null || agFloors.SelectedNode.Parent != null)
				{
					return;
				}
				agFloors.SuspendLayout();
				int index = agFloors.SelectedNode.Index;
				// The node index equals the Floors index because updateDALIText builds the tree in
				// list order.
				if (index >= 0 && index < cnfFile.Floors.Count)
				{
					cnfFile.Floors.RemoveAt(index);
					agFloors.Nodes.Remove(agFloors.SelectedNode);
				}
				// After removing the last floor, the new last floor is selected, if any remain.
				if (index >= cnfFile.Floors.Count)
				{
					if (agFloors.Nodes.Count > 0)
					{
						index = agFloors.Nodes.Count - 1;
						agFloors.SelectedNode = agFloors.Nodes[index];
					}
				}
				else
				{
					agFloors.SelectedNode = agFloors.Nodes[index];
				}
				agFloors.ResumeLayout();
			}
			else if (keyCode == Keys.Up)
			{
				// Without Ctrl the arrows are left to the tree's own navigation.
				if (Control.ModifierKeys != Keys.Control)
				{
					return;
				}
			}
			else if (keyCode == Keys.Down)
			{
				if (Control.ModifierKeys != Keys.Control)
				{
					return;
				}
			}
			else
			{
				if (agFloors.SelectedNode == null)
				{
					return;
				}
				if (keyCode == Keys.Space || keyCode == Keys.Return)
				{
					flrName.Focus();
				}
			}
			// With nothing selected the editor panels are hidden.
			if (agFloors.SelectedNode == null)
			{
				panel2.Visible = false;
				tabControl1.Visible = false;
			}
		}

		/// <summary>
		/// Renames the selected floor and every top-level node tagged with it, ignoring changes
		/// made by code under the guard.
		/// </summary>
		private void flrName_TextChanged(object sender, EventArgs e)
		{
			if (stopHandleEvents || selFloor == null)
			{
				return;
			}
			selFloor.DisplayName = flrName.Text;
			for (int i = 0; i < agFloors.Nodes.Count; i++)
			{
				if (agFloors.Nodes[i].Tag == selFloor)
				{
					agFloors.Nodes[i].Text = flrName.Text;
				}
			}
		}

		/// <summary>
		/// Removes every floor after confirmation and rebuilds the (now empty) tree with the
		/// handlers suppressed.
		/// </summary>
		private void btnClear_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(suplTexts["msgK07"], suplTexts["msgK08"], MessageBoxButtons.YesNo) != DialogResult.Yes)
			{
				return;
			}
			cnfFile.Floors.Clear();
			stopHandleEvents = true;
			try
			{
				updateDALIText();
			}
			finally
			{
				stopHandleEvents = false;
			}
		}

		/// <summary>
		/// Adds to the selected floor every configured region that no floor holds yet, then appends
		/// tree nodes for entries beyond the existing child count. Existing children are assumed to
		/// match the first Regions entries.
		/// </summary>
		private void dpOption1_Click(object sender, EventArgs e)
		{
			if (agFloors.SelectedNode == null)
			{
				return;
			}
			TreeNode selectedNode = agFloors.SelectedNode;
			if (selectedNode.Tag == null || !(selectedNode.Tag is UICnfFloorPlan))
			{
				return;
			}
			UICnfFloorPlan floorPlan = (UICnfFloorPlan)selectedNode.Tag;
			for (int i = 0; i < cnfFile.Regions.Count; i++)
			{
				bool assigned = false;
				for (int j = 0; j < cnfFile.Floors.Count; j++)
				{
					// A region on any floor, this one included, is skipped, so a region never
					// belongs to two floors.
					assigned |= cnfFile.Floors[j].Regions.Contains(cnfFile.Regions[i]);
					if (assigned)
					{
						break;
					}
				}
				if (!assigned)
				{
					floorPlan.Regions.Add(cnfFile.Regions[i]);
				}
			}
			for (int k = 0; k < floorPlan.Regions.Count; k++)
			{
				if (selectedNode.Nodes.Count <= k)
				{
					selectedNode.Nodes.Add(floorPlan.Regions[k].Name).Tag = floorPlan.Regions[k];
				}
			}
		}

		/// <summary>
		/// Like dpOption1_Click, but only regions whose name starts with the floor's name. Example:
		/// floor "Floor 2" takes "Floor 2 Lobby", and also "Floor 20 Hall".
		/// </summary>
		private void dpOption2_Click(object sender, EventArgs e)
		{
			if (agFloors.SelectedNode == null)
			{
				return;
			}
			TreeNode selectedNode = agFloors.SelectedNode;
			if (selectedNode.Tag == null || !(selectedNode.Tag is UICnfFloorPlan))
			{
				return;
			}
			UICnfFloorPlan floorPlan = (UICnfFloorPlan)selectedNode.Tag;
			for (int i = 0; i < cnfFile.Regions.Count; i++)
			{
				if (cnfFile.Regions[i].Name.StartsWith(floorPlan.DisplayName))
				{
					bool assigned = false;
					for (int j = 0; j < cnfFile.Floors.Count; j++)
					{
						assigned |= cnfFile.Floors[j].Regions.Contains(cnfFile.Regions[i]);
						if (assigned)
						{
							break;
						}
					}
					if (!assigned)
					{
						floorPlan.Regions.Add(cnfFile.Regions[i]);
					}
				}
			}
			for (int k = 0; k < floorPlan.Regions.Count; k++)
			{
				if (selectedNode.Nodes.Count <= k)
				{
					selectedNode.Nodes.Add(floorPlan.Regions[k].Name).Tag = floorPlan.Regions[k];
				}
			}
		}

		/// <summary>
		/// A right click selects the node and, for a floor, rebuilds the region submenus before
		/// showing the menu: Remove lists regions on this floor, Add lists regions on no floor.
		/// </summary>
		private void agFloors_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if (e.Button != MouseButtons.Right)
			{
				return;
			}
			if (!e.Node.IsSelected)
			{
				agFloors.SelectedNode = e.Node;
			}
			if (agFloors.SelectedNode != null)
			{
				TreeNode selectedNode = agFloors.SelectedNode;
				if (selectedNode.Tag != null && selectedNode.Tag is UICnfFloorPlan)
				{
					UICnfFloorPlan floorPlan = (UICnfFloorPlan)selectedNode.Tag;
					// Submenus are rebuilt on each click, so they follow the current assignments
					// and old items with their handlers are discarded.
					dpOption3.DropDownItems.Clear();
					dpOption4.DropDownItems.Clear();
					for (int i = 0; i < cnfFile.Regions.Count; i++)
					{
						if (floorPlan.Regions.Contains(cnfFile.Regions[i]))
						{
							ToolStripItem removeItem = dpOption4.DropDownItems.Add(cnfFile.Regions[i].Name);
							removeItem.Tag = cnfFile.Regions[i];
							removeItem.Click += onRegionSelected;
							continue;
						}
						bool assigned = false;
						for (int j = 0; j < cnfFile.Floors.Count; j++)
						{
							if (cnfFile.Floors[j].Regions.Contains(cnfFile.Regions[i]))
							{
								assigned = true;
								break;
							}
						}
						if (!assigned)
						{
							ToolStripItem addItem = dpOption3.DropDownItems.Add(cnfFile.Regions[i].Name);
							addItem.Tag = cnfFile.Regions[i];
							addItem.Click += onRegionSelected;
						}
					}
					popupItems.Show(agFloors, e.Location);
				}
			}
		}

		/// <summary>
		/// Sets the icon of the lamp named by the combo's tag to the chosen index (0..4, matching
		/// the combo items).
		/// </summary>
		private void agComboBox1_SelectionChangeCommitted(object sender, EventArgs e)
		{
			if (!stopHandleEvents && agComboBox1.Tag is UICnfDeviceAccessParameter)
			{
				((UICnfDeviceAccessParameter)agComboBox1.Tag).LuminaireIconType = agComboBox1.SelectedIndex;
				if (shLuminaires.Checked)
				{
					drawAreaLines(drawLine: true, shLuminaires.Checked);
				}
			}
		}

		/// <summary>
		/// Sets the right-clicked lamp's icon from the item's tag "0".."4"; a tag that does not
		/// parse gives icon 0.
		/// </summary>
		private void lampSel_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			if (e.ClickedItem == null)
			{
				return;
			}
			ToolStripMenuItem menuItem = (ToolStripMenuItem)e.ClickedItem;
			if (menuItem.Tag != null)
			{
				int LuminaireIconType = 0;
				int.TryParse(menuItem.Tag.ToString(), out LuminaireIconType);
				if (lampSel.Tag is UICnfDeviceAccessParameter)
				{
					((UICnfDeviceAccessParameter)lampSel.Tag).LuminaireIconType = LuminaireIconType;
					if (shLuminaires.Checked)
					{
						drawAreaLines(drawLine: true, shLuminaires.Checked);
					}
				}
			}
		}
	}
}
