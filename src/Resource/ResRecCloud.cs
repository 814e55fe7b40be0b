using System.Drawing;

namespace Zenvitor.OnlineRecorder.Resource
{
    /// <summary>
    /// Logos and tray icons of the recording-cloud edition. The art is not part of this source:
    /// every entry is a blank placeholder (BlankArt).
    /// </summary>
    internal static class ResRecCloud
    {
        internal static Bitmap fulllogo => BlankArt.Image;
        internal static Bitmap fulllogo_2x => BlankArt.Image;
        internal static Bitmap logo128 => BlankArt.Image;
        internal static Bitmap logo256 => BlankArt.Image;
        internal static Bitmap logoPrint => BlankArt.WatermarkLogo;
        internal static Icon reccloud => BlankArt.Icon;
        internal static Icon reccloud_notify => BlankArt.Icon;
        internal static Icon reccloud_notify_paused => BlankArt.Icon;
        internal static Icon reccloud_notify_recording => BlankArt.Icon;
        internal static Bitmap upload_to_reccloud => BlankArt.Image;
        internal static Bitmap upload_to_reccloud_2x => BlankArt.Image;
        internal static Bitmap upload_to_reccloud_hover => BlankArt.Image;
        internal static Bitmap upload_to_reccloud_hover_2x => BlankArt.Image;
    }
}
