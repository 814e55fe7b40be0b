using System.Drawing;

namespace Zenvitor.OnlineRecorder.Properties
{
    /// <summary>
    /// The program's own images outside the theme tables. The art is not part of this source:
    /// form_shadow is a blank placeholder.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap form_shadow => Resource.BlankArt.Image;
    }
}
