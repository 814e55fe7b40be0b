using System.Drawing;

namespace Zenvitor.OnlineRecorder.Edit
{
    /// <summary>
    /// The pen of the drawing tools, as the drawing toolbar sets it; new elements take these
    /// values. It lasts for the run of the program.
    /// </summary>
    public static class EditConfig
    {
        public static int LineWidth { get; set; } = AppConfig.EditThinLineWidth;

        public static Color LineColor { get; set; } = Color.Red;

        public static Color HighlightColor { get; set; } = Color.Yellow;

        public static int FontSize { get; set; } = 16;
    }
}
