/*
 * Enum of eight rounding choices; None is 0 and so the default value.
 */
using System.Windows.Forms;


namespace Zenvitor.OnlineRecorder.BaseForms
{
    #region RoundStyle
    public enum RoundStyle
    {
        None,
        All,
        Left,
        Right,
        Top,
        Bottom,
        BottomLeft,
        BottomRight
    }
    #endregion
}
