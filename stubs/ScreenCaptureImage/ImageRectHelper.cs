// Stand-in for the maker's nine-slice drawing helper (Zenvitor.ScreenCaptureImage.ImageRectHelper).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Zenvitor.ScreenCaptureImage
{
    public static class ImageRectHelper
    {
        /// <summary>
        /// Draws img stretched over destRect as a nine-slice frame: borders holds the left, top,
        /// right and bottom margins (in its X, Y, Width and Height); each corner piece is the margin
        /// plus radius, so rounded corners are drawn unstretched; the edges and the middle stretch.
        /// </summary>
        public static void DrawRect2(Graphics g, Image img, Rectangle destRect, Rectangle borders, int radius)
        {
            if (img == null || destRect.Width <= 0 || destRect.Height <= 0)
            {
                return;
            }
            int left = Clamp(borders.X + radius, img.Width / 2, destRect.Width / 2);
            int top = Clamp(borders.Y + radius, img.Height / 2, destRect.Height / 2);
            int right = Clamp(borders.Width + radius, img.Width / 2, destRect.Width / 2);
            int bottom = Clamp(borders.Height + radius, img.Height / 2, destRect.Height / 2);

            int[] srcX = { 0, left, img.Width - right, img.Width };
            int[] srcY = { 0, top, img.Height - bottom, img.Height };
            int[] dstX = { destRect.Left, destRect.Left + left, destRect.Right - right, destRect.Right };
            int[] dstY = { destRect.Top, destRect.Top + top, destRect.Bottom - bottom, destRect.Bottom };

            var oldMode = g.InterpolationMode;
            g.InterpolationMode = InterpolationMode.NearestNeighbor;
            using (var attr = new System.Drawing.Imaging.ImageAttributes())
            {
                attr.SetWrapMode(WrapMode.TileFlipXY);
                for (int row = 0; row < 3; row++)
                {
                    for (int col = 0; col < 3; col++)
                    {
                        var dst = Rectangle.FromLTRB(dstX[col], dstY[row], dstX[col + 1], dstY[row + 1]);
                        if (dst.Width <= 0 || dst.Height <= 0 || srcX[col + 1] <= srcX[col] || srcY[row + 1] <= srcY[row])
                        {
                            continue;
                        }
                        g.DrawImage(img, dst, srcX[col], srcY[row], srcX[col + 1] - srcX[col], srcY[row + 1] - srcY[row], GraphicsUnit.Pixel, attr);
                    }
                }
            }
            g.InterpolationMode = oldMode;
        }

        private static int Clamp(int value, int max1, int max2)
        {
            return Math.Max(0, Math.Min(value, Math.Min(max1, max2)));
        }
    }
}
