using System.Drawing;
using System.IO;

namespace Zenvitor.OnlineRecorder.Resource
{
    /// <summary>
    /// Placeholders for the missing art, each made once and shared: a transparent 16x16 image, a
    /// transparent 16x16 icon, and a plain light grey 120x32 logo for the watermark (which must
    /// show in a video).
    /// </summary>
    internal static class BlankArt
    {
        private static Bitmap image;
        private static Bitmap watermarkLogo;
        private static Icon icon;

        internal static Bitmap Image
        {
            get { return image ?? (image = new Bitmap(16, 16, System.Drawing.Imaging.PixelFormat.Format32bppArgb)); }
        }

        internal static Bitmap WatermarkLogo
        {
            get
            {
                if (watermarkLogo == null)
                {
                    Bitmap bmp = new Bitmap(120, 32, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        g.Clear(Color.FromArgb(220, 220, 220));
                    }
                    watermarkLogo = bmp;
                }
                return watermarkLogo;
            }
        }

        internal static Icon Icon
        {
            get { return icon ?? (icon = new Icon(new MemoryStream(CreateIconFile()))); }
        }

        /// <summary>
        /// An .ico file holding one fully transparent 16x16 32-bit image.
        /// </summary>
        private static byte[] CreateIconFile()
        {
            const int size = 16;
            const int xorBytes = size * size * 4;
            const int andBytes = size * 4;
            const int imageBytes = 40 + xorBytes + andBytes;
            using (var ms = new MemoryStream())
            using (var w = new BinaryWriter(ms))
            {
                // ICONDIR
                w.Write((short)0);
                w.Write((short)1);
                w.Write((short)1);
                // ICONDIRENTRY
                w.Write((byte)size);
                w.Write((byte)size);
                w.Write((byte)0);
                w.Write((byte)0);
                w.Write((short)1);
                w.Write((short)32);
                w.Write(imageBytes);
                w.Write(6 + 16);
                // BITMAPINFOHEADER; the height counts the image and its mask
                w.Write(40);
                w.Write(size);
                w.Write(size * 2);
                w.Write((short)1);
                w.Write((short)32);
                w.Write(0);
                w.Write(xorBytes + andBytes);
                w.Write(0);
                w.Write(0);
                w.Write(0);
                w.Write(0);
                // transparent pixels, then an AND mask of all ones (transparent)
                w.Write(new byte[xorBytes]);
                for (int i = 0; i < andBytes; i++)
                {
                    w.Write((byte)0xFF);
                }
                w.Flush();
                return ms.ToArray();
            }
        }
    }
}
