// Stand-in for the maker's image loading helper (Zenvitor.CommUtilities.ImageHelper): loads an image
// without keeping its file locked.
using System.Drawing;
using System.IO;

namespace Zenvitor.CommUtilities
{
    public static class ImageHelper
    {
        public static Image ImageFromFile(string file)
        {
            using (var stream = new MemoryStream(File.ReadAllBytes(file)))
            using (var image = Image.FromStream(stream))
            {
                return new Bitmap(image);
            }
        }
    }
}
