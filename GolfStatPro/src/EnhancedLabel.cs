/*
 * Draws a label as a filled bar with half-ellipse ends and then draws the text over it. Setting
 * either the colour or the curve ratio calls Invalidate, so the change is repainted at once.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GolfStatPro
{
    /// <summary>
    /// A label drawn on a bar with curved ends
    /// </summary>
    public class EnhancedLabel : Label
    {
        private Color backGroundColour = Color.Red;
        private int curveWidthRatio = 80;

        public Color BackGroundColour
        {
            get { return backGroundColour; }
            set { backGroundColour = value; Invalidate(); }
        }

        // percentage of the label's height taken by the curve of each end
        public int CurveWidthRatio
        {
            get { return curveWidthRatio; }
            set { curveWidthRatio = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Width of each end's ellipse as a share of the height: a label 20 pixels high at the
            // default 80 gets 16. The floor of 1 keeps the arcs from being empty on a very short
            // label.
            int curve = System.Math.Max(1, Height * curveWidthRatio / 100);
            using (GraphicsPath path = new GraphicsPath())
            using (SolidBrush brush = new SolidBrush(backGroundColour))
            {
                // The left half-ellipse runs from 90 to 270 degrees and the right one from 270
                // round to 90 at the far edge. CloseFigure joins them with straight top and bottom
                // edges.
                path.AddArc(0, 0, curve, Height - 1, 90, 180);
                path.AddArc(Width - curve - 1, 0, curve, Height - 1, 270, 180);
                path.CloseFigure();
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                e.Graphics.FillPath(brush, path);
            }
            // The text starts half a curve in from the left, clear of the rounded end, and is
            // centred vertically.
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(curve / 2, 0, Width - curve, Height), ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
    }
}
