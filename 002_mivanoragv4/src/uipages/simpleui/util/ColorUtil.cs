using System;
using System.Drawing;
using System.Windows.Forms;

namespace mivanor.agv4.uipages.simpleui.util
{
    /// <summary>
    /// Colours of the simple UI's face ("Dark" or "Light", ConfigurationFile.getDisplayFace) and
    /// the helpers that paint controls and state icons with them.
    /// </summary>
    public static class ColorUtil
    {
        /// <summary>The dark face: back, text, button down, button over, highlight, state on, state off.</summary>
        public static readonly Color[] DarkColorsList = new Color[] {
            Color.FromArgb(32, 32, 36), Color.FromArgb(230, 230, 230), Color.FromArgb(70, 110, 150),
            Color.FromArgb(60, 60, 68), Color.FromArgb(255, 200, 40), Color.FromArgb(120, 220, 120),
            Color.FromArgb(110, 110, 110) };

        /// <summary>The light face, in the order of DarkColorsList.</summary>
        public static readonly Color[] LightColorsList = new Color[] {
            Color.FromArgb(245, 245, 245), Color.FromArgb(30, 30, 30), Color.FromArgb(150, 190, 230),
            Color.FromArgb(215, 215, 220), Color.FromArgb(230, 120, 0), Color.FromArgb(30, 150, 30),
            Color.FromArgb(160, 160, 160) };

        public static Color BackColor = DarkColorsList[0];
        public static Color TextColor = DarkColorsList[1];
        public static Color ButtonFlatOnDown = DarkColorsList[2];
        public static Color ButtonFlatOnOver = DarkColorsList[3];
        public static Color HighlightColor = DarkColorsList[4];
        public static Color State_on = DarkColorsList[5];
        public static Color State_off = DarkColorsList[6];

        /// <summary>
        /// Time of the last change that pages must rebuild for (face change, scene recall).
        /// </summary>
        public static DateTime lastUpdatedTime = DateTime.Now;

        public static void changeToDarkFace()
        {
            applyFace(DarkColorsList);
        }

        public static void changeToLightFace()
        {
            applyFace(LightColorsList);
        }

        private static void applyFace(Color[] face)
        {
            BackColor = face[0];
            TextColor = face[1];
            ButtonFlatOnDown = face[2];
            ButtonFlatOnOver = face[3];
            HighlightColor = face[4];
            State_on = face[5];
            State_off = face[6];
            lastUpdatedTime = DateTime.Now;
        }

        /// <summary>
        /// Paints ctrl and every control below it in the face colours; text boxes keep their own
        /// colours so they stay readable.
        /// </summary>
        public static void updateControlColors(Control ctrl)
        {
            if (ctrl == null) return;
            if (!(ctrl is TextBoxBase))
            {
                ctrl.BackColor = BackColor;
                ctrl.ForeColor = TextColor;
            }
            Button btn = ctrl as Button;
            if (btn != null && btn.FlatStyle == FlatStyle.Flat)
            {
                btn.FlatAppearance.MouseDownBackColor = ButtonFlatOnDown;
                btn.FlatAppearance.MouseOverBackColor = ButtonFlatOnOver;
                btn.FlatAppearance.BorderColor = TextColor;
            }
            foreach (Control child in ctrl.Controls)
                updateControlColors(child);
        }

        /// <summary>
        /// Makes btn a flat face button with text; with border it gets a one-pixel frame in the
        /// text colour.
        /// </summary>
        public static void generateButtonObject(Button btn, string text, bool border)
        {
            btn.Text = text;
            btn.FlatStyle = FlatStyle.Flat;
            btn.FlatAppearance.BorderSize = border ? 1 : 0;
            btn.FlatAppearance.BorderColor = TextColor;
            btn.FlatAppearance.MouseDownBackColor = ButtonFlatOnDown;
            btn.FlatAppearance.MouseOverBackColor = ButtonFlatOnOver;
            btn.BackColor = BackColor;
            btn.ForeColor = TextColor;
            btn.UseVisualStyleBackColor = false;
        }

        /// <summary>
        /// A copy of src with every pixel in color, keeping the pixel's alpha, so an icon's shape
        /// is drawn in the face colour.
        /// </summary>
        public static Image converStateImage(Bitmap src, Color color)
        {
            Bitmap bmp = new Bitmap(src.Width, src.Height);
            for (int y = 0; y < src.Height; y++)
            {
                for (int x = 0; x < src.Width; x++)
                {
                    Color c = src.GetPixel(x, y);
                    bmp.SetPixel(x, y, Color.FromArgb(c.A, color.R, color.G, color.B));
                }
            }
            return bmp;
        }

        /// <summary>converStateImage, turned upside down (the down arrow becomes the up arrow).</summary>
        public static Image converStateImageUpDownMirror(Bitmap src, Color color)
        {
            Image img = converStateImage(src, color);
            img.RotateFlip(RotateFlipType.RotateNoneFlipY);
            return img;
        }
    }
}
