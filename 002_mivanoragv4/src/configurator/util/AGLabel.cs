/*
 * Makes a disabled label draw its text in its normal ForeColor instead of using the base Label
 * painting. It places that text itself according to TextAlign; enabled labels paint as usual.
 * Dispose releases the component container when one exists.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Drawing.Drawing2D;

namespace mivanor.agv4.configurator.util
{
    public class AGLabel : System.Windows.Forms.Label
    {
        #region Fields 

        private System.ComponentModel.IContainer components;

        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.Enabled)
            {
                base.OnPaint(e);
            }
            else
            {
                // The using block disposes the brush after drawing, since one is created on every
                // disabled repaint.
                using (Brush ForegroundBrush = new SolidBrush(this.ForeColor))
                {
                    int TextHeight, TextWidth, ClientHeight = this.ClientSize.Height;
                    int x = 0, y = 0;
                    string text = this.Text;
                    Font font = this.Font;
                    ContentAlignment alignment = base.TextAlign;
                    int height = base.Height;
                    int width = base.Width;



                    // The size is measured without a width limit, so long text is measured on one
                    // line and can extend past the label's edges.
                    Size size = TextRenderer.MeasureText(text, font);
                    TextHeight = size.Height;
                    TextWidth = size.Width;

                    // This sets the vertical position only; Top alignments leave y at 0. With
                    // height 23 and text height 15, Middle gives y = 4 and Bottom gives y = 8.
                    switch (alignment)
                    {

                        case ContentAlignment.MiddleLeft:
                        case ContentAlignment.MiddleRight:
                        case ContentAlignment.MiddleCenter:
                            y = (height - TextHeight) / 2;
                            break;


                        case ContentAlignment.BottomLeft:
                        case ContentAlignment.BottomRight:
                        case ContentAlignment.BottomCenter:
                            y = height - TextHeight;
                            break;

                    }
                    switch (alignment)
                    {
                        case ContentAlignment.TopRight:
                        case ContentAlignment.MiddleRight:
                        case ContentAlignment.BottomRight:
                            // x is still 0 here, so right alignment applies only when the text
                            // fits the full width. With width 100 and text width 60, x = 40; wider
                            // text stays at the left edge.
                            if (TextWidth <= width - x)
                                x = width - TextWidth;
                            break;

                        case ContentAlignment.TopCenter:
                        case ContentAlignment.MiddleCenter:
                        case ContentAlignment.BottomCenter:
                            // With width 100 and text width 60, x = 20; text wider than the label
                            // gives a negative x.
                            x = ((width - x - TextWidth) / 2) + x;
                            break;
                    }
                    e.Graphics.DrawString(text, font, ForegroundBrush, new PointF(x, y));
                }
            }
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            // The container exists only if InitializeComponent has run.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
