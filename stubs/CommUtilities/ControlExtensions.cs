// Stand-in for the maker's control extensions (Zenvitor.CommUtilities MouseInMe()).
using System.Windows.Forms;

namespace Zenvitor.CommUtilities
{
    public static class ControlExtensions
    {
        /// <summary>
        /// Whether the mouse cursor is inside the control's screen bounds.
        /// </summary>
        public static bool MouseInMe(this Control control)
        {
            return control.RectangleToScreen(control.ClientRectangle).Contains(Control.MousePosition);
        }
    }
}
