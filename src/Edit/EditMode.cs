/*
 * Selects an edit drawing tool; None is 0 and the default.
 */
namespace Zenvitor.OnlineRecorder.Edit
{
    public enum EditMode
    {
        None,
        Line,
        Rectangle,
        Highlighter,
        Text,
        Brush,
        Arrow,
        Ellipse
    }
}
