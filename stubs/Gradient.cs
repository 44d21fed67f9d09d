// Stands in for the Gradient library of the handheld (Windows CE has no gradient brush, so it called the native
// GradientFill): GradientFill.Fill paints a rectangle from one colour to another, left to right or top to bottom.
// Here System.Drawing's linear gradient brush does the painting.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Gradient
{
    public sealed class GradientFill
    {
        public enum FillDirection
        {
            Horizontal,
            Vertical
        }

        public static bool Fill(Graphics gr, Rectangle rc, Color startColor, Color endColor, FillDirection fillDir)
        {
            if (rc.Width <= 0 || rc.Height <= 0)
                return false;
            using (LinearGradientBrush brush = new LinearGradientBrush(rc, startColor, endColor,
                fillDir == FillDirection.Horizontal ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical))
                gr.FillRectangle(brush, rc);
            return true;
        }
    }
}
