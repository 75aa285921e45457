/*
 * Holds the state of one slider row in the dimmer UI: its type, value, range and the buttons that
 * make it up. It also draws a colour strip for RGB selection. generateRGBBar paints six equal hue
 * segments that fade towards white further down. caculateXYPos_ByRGBValue maps an RGB value back
 * to an x position using the same segment width.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using mivanor.agv4.configurator;
using Mivanor.Crystal;
using mivanor.agv4.dali.network;
using mivanor.agv4.uipages.util;
using mivanor.agv4.uipages.ct;
using mivanor.agv4.dali.config;
using mivanor.agv4.dali;

namespace mivanor.agv4.uipages.simpleui.util {
	public class DimmerBarValues {
		public DimmerBarType Type;
		public int Value;
		public int WorkState;

		public int RangeFrom, RangeEnd;
		public Button OwnerBar, LeftArraw, RightArraw, DisplayValue;
		public SceneDimData Driver;
		public UICnfRegion Region;

		// for the Savindu bar
		public int valueX, valueY, ValueR, ValueG, ValueB;
		/// <summary>
		/// Per-channel arrow and value buttons for the R, G and B rows of the colour bar.
		/// </summary>
		public Button LeftArrawR, RightArrawR, DisplayValueR, LeftArrawG, RightArrawG, DisplayValueG, LeftArrawB, RightArrawB, DisplayValueB;

		public void caculateXYPos_ByRGBValue (int width, int height, int boundary)
		{
			int w = width - boundary;
			// Same segment width as in generateRGBBar, e.g. width 620 and boundary 20 give w 600
			// and r2 100.
			int r2 = w / 6;

			// Only the strictly ordered case R > G > B, the second segment, sets valueX; other
			// colours leave valueX and valueY unchanged.
			if (ValueR > ValueG && ValueR > ValueB && ValueG > ValueB)
			{
				// G scales the offset within the segment, e.g. r2 100 and G 127 give r5 50 and
				// valueX 150.
				int r5 = r2 * ValueG / 254;
				valueX = r2 + r5;
			}
		}

		public enum DimmerBarType { Dimmer, CT, Red, Green, Blue, White, Amber, FreeC, OnOffStop, RGBBar }

		/// <summary>
		/// Returns a new bitmap that the caller owns.
		/// </summary>
		public static Bitmap generateRGBBar (int width, int height, int boundary)
		{
			Bitmap map = new Bitmap (width, height);
			Graphics g = Graphics.FromImage (map);

			int w = width - boundary;
			int h = height - boundary / 2;
			int r1 = 255;
			int r2 = w / 6;
			// Rounds the drawn width down to a multiple of six so every segment is exactly r2
			// pixels, e.g. w 605 gives r2 100 and width 600.
			int r3 = r2 * 6;
			w = r3;
			for (int j = 0; j < h; j += 1) {
				int r0 = 255;
				int g0 = 255;
				int b0 = 255;

				for (int i = 0; i < w; i += 1) {
					r0 = 0; g0 = 0; b0 = 0;
					// Each branch ramps one channel over its segment: magenta to red, red to
					// yellow, green, cyan, blue, then back to magenta.
					if (i < r2) {
						r0 = 255;
						g0 = 0;
						b0 = 255 - 255 * i / r2;
					}else if (i < r2*2) {
						int i0 = i - r2;
						r0 = 255;
						g0 = 255 * i0 / r2;
						b0 = 0;
					}else if (i < r2*3) {
						int i0 = i - r2*2;
						r0 = 255 - 255*i0/r2;
						g0 = 255;
						b0 = 0;
					}else if (i < r2*4) {
						int i0 = i - r2*3;
						r0 = 0;
						g0 = 255;
						b0 = 255*i0/r2;
					}else if (i < r2*5) {
						int i0 = i - r2*4;
						r0 = 0;
						g0 = 255-255*i0/r2;
						b0 = 255;
					}else if (i < r2*6) {
						int i0 = i - r2*5;
						r0 = 255*i0/r2;
						g0 = 0;
						b0 = 255;
					}

					// Mixes towards white (r1) as j grows: row 0 is the pure hue, and the last row
					// is almost white.
					r0 = j * r1 / h + (h - j) * r0 / h;
					g0 = j * r1 / h + (h - j) * g0 / h;
					b0 = j * r1 / h + (h - j) * b0 / h;
					// Offsets the strip by boundary/2 horizontally and boundary/4 vertically, so
					// it stays inside the bitmap margins.
					map.SetPixel (i + boundary / 2, j + boundary / 4, Color.FromArgb (r0, g0, b0));
				}
			}

			g.Dispose ();

			return map;
		}

		public static void initBimmingButton(Button btn)
		{
		}
	}
}
