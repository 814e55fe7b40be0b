// Stand-in for WatermarkHelper of the maker's recording engine (Zenvitor.Utils.Record): where the
// logo goes in a video frame.
using System;
using System.Drawing;

namespace Zenvitor.Utils.Record
{
    public static class WatermarkHelper
    {
        private const int Margin = 10;

        /// <summary>
        /// The logo's bounds in a frame of the given size: the bottom right corner, Margin pixels
        /// in from both edges, at the logo's own size or scaled down (keeping its aspect) to fit
        /// when the frame is smaller than the logo. Empty when there is no logo or no room.
        /// </summary>
        public static Rectangle CalcWatermarkImageBounds(Size videoSize, Image watermark)
        {
            if (watermark == null || watermark.Width <= 0 || watermark.Height <= 0)
            {
                return Rectangle.Empty;
            }

            int roomWidth = videoSize.Width - 2 * Margin;
            int roomHeight = videoSize.Height - 2 * Margin;
            if (roomWidth <= 0 || roomHeight <= 0)
            {
                return Rectangle.Empty;
            }

            double scale = Math.Min(1.0, Math.Min((double)roomWidth / watermark.Width, (double)roomHeight / watermark.Height));
            int width = Math.Max(1, (int)(watermark.Width * scale));
            int height = Math.Max(1, (int)(watermark.Height * scale));
            return new Rectangle(videoSize.Width - Margin - width, videoSize.Height - Margin - height, width, height);
        }
    }
}
