using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using mivanor.agv4.dali.ems;

namespace mivanor.agv4.uipages.simpleui.util
{
    /// <summary>
    /// Draws the energy page's pies and 24-hour charts into the page's bitmaps, in the face
    /// colours. The charts take one bar per EMSSummaryData (one save period), oldest left.
    /// </summary>
    public static class ChartDrawer
    {
        private static readonly Color OutputColor = Color.FromArgb(90, 180, 90);
        private static readonly Color LossColor = Color.FromArgb(230, 160, 40);
        private static readonly Color StandbyColor = Color.FromArgb(200, 70, 70);
        private static readonly Color InputColor = Color.FromArgb(70, 140, 220);

        /// <summary>Input power split into output, conversion loss and standby.</summary>
        public static void drawMainPowerPie(Bitmap bmp, int w, int h, EMSSummaryData data)
        {
            drawPie(bmp, w, h, new double[] { data.OutputPower, data.ConversionLossPower, data.StandbyPower },
                new Color[] { OutputColor, LossColor, StandbyColor }, data.InputPower.ToString("0.0") + "W");
        }

        /// <summary>Apparent input power split into active and reactive power.</summary>
        public static void drawMainInputPie(Bitmap bmp, int w, int h, EMSSummaryData data)
        {
            // The reactive part is apparent minus active power, e.g. 120 VA and 100 W give slices
            // of 100 and 20. It is clamped at 0, so VA below W draws no negative slice.
            drawPie(bmp, w, h, new double[] { data.InputPower, Math.Max(0, data.InputApparentVA - data.InputPower) },
                new Color[] { InputColor, LossColor }, data.InputVoltage.ToString("0") + "V");
        }

        /// <summary>Output power (W) of each period.</summary>
        public static void drawMainPowerChart(Bitmap bmp, int w, int h, List<EMSSummaryData> list)
        {
            drawBars(bmp, w, h, list, d => d.OutputPower, OutputColor, "W");
        }

        /// <summary>Input power (W) of each period.</summary>
        public static void drawMainInputChart(Bitmap bmp, int w, int h, List<EMSSummaryData> list)
        {
            drawBars(bmp, w, h, list, d => d.InputPower, InputColor, "W");
        }

        /// <summary>Minutes a lamp of the gears was on in each period, per gear.</summary>
        public static void drawTimmingUsage(Bitmap bmp, int w, int h, List<EMSSummaryData> list, int gearCount)
        {
            // For example, 7200 used and 4 gears give 7200 / 60 / 4 = 30. With 0 gears the bar is
            // 0 instead of an infinite value.
            drawBars(bmp, w, h, list, d => gearCount == 0 ? 0 : d.LumenUsedTime / 60.0 / gearCount, OutputColor, "min");
        }

        /// <summary>Input energy (Wh) of each period.</summary>
        public static void drawPowerUsage(Bitmap bmp, int w, int h, List<EMSSummaryData> list)
        {
            drawBars(bmp, w, h, list, d => d.InputEnergy, InputColor, "Wh");
        }

        /// <summary>Mean dimming level (%) of each period.</summary>
        public static void drawDimmingLvUsage(Bitmap bmp, int w, int h, List<EMSSummaryData> list)
        {
            // The period holds a sum over its records, so dividing by the count gives the mean. A
            // period with no records draws 0.
            drawBars(bmp, w, h, list, d => d.RecordCount == 0 ? 0 : d.DimmingLv / d.RecordCount, LossColor, "%");
        }

        /// <summary>Mean driver temperature (C) of each period.</summary>
        public static void drawTemperatureUsage(Bitmap bmp, int w, int h, List<EMSSummaryData> list)
        {
            drawBars(bmp, w, h, list, d => d.RecordCount == 0 ? 0 : d.DriverTemperature / d.RecordCount, StandbyColor, "C");
        }

        private static void drawPie(Bitmap bmp, int w, int h, double[] values, Color[] colors, string centre)
        {
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font(FontFamily.GenericSansSerif, 12f))
            using (Brush text = new SolidBrush(ColorUtil.TextColor))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.Clear(ColorUtil.BackColor);
                // This is a square with a 4 px margin on each side, centred: w=200, h=150 gives
                // size 142 at (29, 4).
                int size = Math.Min(w, h) - 8;
                Rectangle rc = new Rectangle((w - size) / 2, (h - size) / 2, size, size);
                double total = 0;
                // Negative values count as 0, both here and in each sweep, so the slices add up to
                // exactly 360 degrees.
                foreach (double v in values) total += Math.Max(0, v);
                // When nothing is positive, only an outline ring is drawn, in the "off" colour.
                if (total <= 0)
                {
                    using (Pen pen = new Pen(ColorUtil.State_off, 2)) g.DrawEllipse(pen, rc);
                }
                else
                {
                    // -90 starts the first slice at 12 o'clock. GDI+ sweeps clockwise.
                    float start = -90;
                    for (int i = 0; i < values.Length; i++)
                    {
                        float sweep = (float)(Math.Max(0, values[i]) * 360 / total);
                        using (Brush b = new SolidBrush(colors[i])) g.FillPie(b, rc, start, sweep);
                        start += sweep;
                    }
                }
                // A hole of half the diameter turns the pie into a ring, leaving room for the
                // centre text.
                int hole = size / 2;
                using (Brush b = new SolidBrush(ColorUtil.BackColor))
                    g.FillEllipse(b, (w - hole) / 2, (h - hole) / 2, hole, hole);
                SizeF sz = g.MeasureString(centre, font);
                g.DrawString(centre, font, text, (w - sz.Width) / 2, (h - sz.Height) / 2);
            }
        }

        private static void drawBars(Bitmap bmp, int w, int h, List<EMSSummaryData> list, Func<EMSSummaryData, double> value,
            Color color, string unit)
        {
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font(FontFamily.GenericSansSerif, 8f))
            using (Brush text = new SolidBrush(ColorUtil.TextColor))
            using (Pen axis = new Pen(ColorUtil.State_off))
            using (Brush bar = new SolidBrush(color))
            {
                g.Clear(ColorUtil.BackColor);
                double max = 0;
                foreach (EMSSummaryData d in list) max = Math.Max(max, value(d));
                int left = 4, top = 14, bottom = h - 14;
                g.DrawLine(axis, left, bottom, w - 4, bottom);
                // The maximum label is drawn even when no bars follow, so an empty chart shows "0"
                // plus the unit.
                g.DrawString(max.ToString("0.#") + unit, font, text, left, 0);
                // This also keeps max above 0 before it is used as a divisor below.
                if (list.Count == 0 || max <= 0) return;
                // There are at least 96 slots (24 hours in quarters). With fewer records the bars
                // are right-aligned, so the newest sits at the right edge. With w=404,
                // bw=(404-8)/96=4.125, and 10 records start at slot 86. More than 96 records fill
                // the whole width.
                int slots = Math.Max(list.Count, 24 * 4);
                float bw = (float)(w - left - 4) / slots;
                for (int i = 0; i < list.Count; i++)
                {
                    // Bars are scaled to the largest value, so the tallest one reaches top.
                    float bh = (float)(value(list[i]) / max * (bottom - top));
                    float x = left + (slots - list.Count + i) * bw;
                    // Each bar leaves a 1 px gap to the next but is never narrower than 1 px.
                    g.FillRectangle(bar, x, bottom - bh, Math.Max(1, bw - 1), bh);
                }
                // The first time is placed under the first bar. The last is right-aligned to the
                // axis end.
                string first = list[0].StartTime.ToString("HH:mm"), last = list[list.Count - 1].StartTime.ToString("HH:mm");
                g.DrawString(first, font, text, left + (slots - list.Count) * bw, bottom);
                SizeF sz = g.MeasureString(last, font);
                g.DrawString(last, font, text, w - 4 - sz.Width, bottom);
            }
        }
    }
}
