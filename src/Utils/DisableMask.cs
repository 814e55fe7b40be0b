using System.Drawing.Imaging;

namespace Zenvitor.OnlineRecorder.Utils
{
    /// <summary>
    /// Draws an image greyed out and faded, as for a disabled button.
    /// </summary>
    public static class DisableMask
    {
        private static ImageAttributes disabledImgAttr;

        public static ImageAttributes DisabledImgAttr
        {
            get
            {
                if (disabledImgAttr == null)
                {
                    // Grey from the usual luminance weights, at 40% of the image's alpha.
                    ColorMatrix matrix = new ColorMatrix(new float[][]
                    {
                        new float[] { 0.299f, 0.299f, 0.299f, 0, 0 },
                        new float[] { 0.587f, 0.587f, 0.587f, 0, 0 },
                        new float[] { 0.114f, 0.114f, 0.114f, 0, 0 },
                        new float[] { 0, 0, 0, 0.4f, 0 },
                        new float[] { 0, 0, 0, 0, 1 },
                    });
                    ImageAttributes attr = new ImageAttributes();
                    attr.SetColorMatrix(matrix);
                    disabledImgAttr = attr;
                }
                return disabledImgAttr;
            }
        }
    }
}
