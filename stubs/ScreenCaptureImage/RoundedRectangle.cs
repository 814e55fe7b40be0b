// Stand-in for the maker's rounded-rectangle path helper (Zenvitor.ScreenCaptureImage.RoundedRectangle).
using System.Drawing.Drawing2D;

namespace Zenvitor.ScreenCaptureImage
{
    public static class RoundedRectangle
    {
        /// <summary>
        /// A closed path of the rectangle with corners rounded by radius.
        /// </summary>
        public static GraphicsPath Create2(int x, int y, int width, int height, int radius)
        {
            var path = new GraphicsPath();
            int d = System.Math.Min(radius * 2, System.Math.Min(width, height));
            if (d <= 0)
            {
                path.AddRectangle(new System.Drawing.Rectangle(x, y, width, height));
                return path;
            }
            path.AddArc(x, y, d, d, 180, 90);
            path.AddArc(x + width - d, y, d, d, 270, 90);
            path.AddArc(x + width - d, y + height - d, d, d, 0, 90);
            path.AddArc(x, y + height - d, d, d, 90, 90);
            path.CloseFigure();
            return path;
        }
    }
}
