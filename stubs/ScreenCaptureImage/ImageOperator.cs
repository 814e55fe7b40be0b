// Stand-in for the maker's image effects (Zenvitor.ScreenCaptureImage ImageOperator and
// GrayscaleEffect): applies an effect to a copy of an image.
using System.Drawing;
using System.Drawing.Imaging;

namespace Zenvitor.ScreenCaptureImage
{
    public class GrayscaleEffect
    {
        /// <summary>
        /// Draws src onto g over its full size with the effect applied.
        /// </summary>
        public void Draw(Graphics g, Image src)
        {
            var matrix = new ColorMatrix(new[]
            {
                new[] { 0.299f, 0.299f, 0.299f, 0, 0 },
                new[] { 0.587f, 0.587f, 0.587f, 0, 0 },
                new[] { 0.114f, 0.114f, 0.114f, 0, 0 },
                new float[] { 0, 0, 0, 1, 0 },
                new float[] { 0, 0, 0, 0, 1 }
            });
            using (var attr = new ImageAttributes())
            {
                attr.SetColorMatrix(matrix);
                g.DrawImage(src, new Rectangle(0, 0, src.Width, src.Height), 0, 0, src.Width, src.Height, GraphicsUnit.Pixel, attr);
            }
        }
    }

    public static class ImageOperator
    {
        /// <summary>
        /// A new image of the same size with the effect applied; src is left unchanged.
        /// </summary>
        public static Image ApplyEffect(Image src, GrayscaleEffect effect)
        {
            var result = new Bitmap(src.Width, src.Height, PixelFormat.Format32bppArgb);
            using (var g = Graphics.FromImage(result))
            {
                effect.Draw(g, src);
            }
            return result;
        }
    }
}
