/*
 * Builds a closed GraphicsPath tracing a rectangle clockwise, rounding only the corners the style
 * names.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Zenvitor.OnlineRecorder.BaseForms;

namespace Zenvitor.OnlineRecorder
{
    public static class GraphicsPathHelper
    {
        /// <summary>
        /// A rectangle whose corners named by style are rounded with the given radius. With
        /// correction the path is one pixel narrower and lower, so that it fits inside a window
        /// region of the rectangle's size.
        /// </summary>
        public static GraphicsPath CreatePath(Rectangle rect, int radius, RoundStyle style, bool correction)
        {
            GraphicsPath path = new GraphicsPath();
            int fix = correction ? 1 : 0;
            int diameter = radius * 2;
            // With no rounding, or a radius of 0 or less, a plain rectangle is returned, still
            // shrunk by fix.
            if (style == RoundStyle.None || diameter <= 0)
            {
                path.AddRectangle(new Rectangle(rect.X, rect.Y, rect.Width - fix, rect.Height - fix));
                return path;
            }
            bool topLeft = style == RoundStyle.All || style == RoundStyle.Left || style == RoundStyle.Top;
            bool topRight = style == RoundStyle.All || style == RoundStyle.Right || style == RoundStyle.Top;
            // All rounds all four corners. Top, Right, Bottom and Left round the two on that side,
            // and BottomRight and BottomLeft round only that corner.
            bool bottomRight = style == RoundStyle.All || style == RoundStyle.Right || style == RoundStyle.Bottom || style == RoundStyle.BottomRight;
            bool bottomLeft = style == RoundStyle.All || style == RoundStyle.Left || style == RoundStyle.Bottom || style == RoundStyle.BottomLeft;
            int right = rect.Right - fix;
            int bottom = rect.Bottom - fix;

            if (topLeft)
            {
                // Corners go clockwise from the top-left, with arcs starting at 180, 270, 0 and 90
                // degrees. Each added segment joins the previous one, so a one-point line marks a
                // square corner.
                path.AddArc(rect.X, rect.Y, diameter, diameter, 180, 90);
            }
            else
            {
                path.AddLine(rect.X, rect.Y, rect.X, rect.Y);
            }
            if (topRight)
            {
                // Example: rect 0,0,100,50 with radius 8 and correction gives right 99 and bottom
                // 49, so this arc's box spans x 83 to 99.
                path.AddArc(right - diameter, rect.Y, diameter, diameter, 270, 90);
            }
            else
            {
                path.AddLine(right, rect.Y, right, rect.Y);
            }
            if (bottomRight)
            {
                path.AddArc(right - diameter, bottom - diameter, diameter, diameter, 0, 90);
            }
            else
            {
                path.AddLine(right, bottom, right, bottom);
            }
            if (bottomLeft)
            {
                path.AddArc(rect.X, bottom - diameter, diameter, diameter, 90, 90);
            }
            else
            {
                path.AddLine(rect.X, bottom, rect.X, bottom);
            }
            // Closing the figure draws the left edge back from the bottom-left corner to the
            // start.
            path.CloseFigure();
            return path;
        }
    }
}
