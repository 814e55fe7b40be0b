/*
 * Must be registered with Application.AddMessageFilter to take effect; it then sees messages bound
 * for this program's windows and always returns false, so the outside click still reaches its
 * target.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// Closes a popup when the mouse is pressed anywhere outside it in this program. The filter
    /// removes itself once the popup is closed.
    /// </summary>
    public class PopupWindowHelperMessageFilter : IMessageFilter
    {
        /// <summary>
        /// Client-area presses and non-client presses (title bar, border) of the left, right and
        /// middle buttons.
        /// </summary>
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_RBUTTONDOWN = 0x0204;
        private const int WM_MBUTTONDOWN = 0x0207;
        private const int WM_NCLBUTTONDOWN = 0x00A1;
        private const int WM_NCRBUTTONDOWN = 0x00A4;
        private const int WM_NCMBUTTONDOWN = 0x00A7;

        private readonly Form popup;

        public PopupWindowHelperMessageFilter(Form popup)
        {
            this.popup = popup;
        }

        public bool PreFilterMessage(ref Message m)
        {
            // Checked first, so a popup closed some other way unregisters the filter on the next
            // message.
            if (popup.IsDisposed)
            {
                Application.RemoveMessageFilter(this);
                return false;
            }
            switch (m.Msg)
            {
                case WM_LBUTTONDOWN:
                case WM_RBUTTONDOWN:
                case WM_MBUTTONDOWN:
                case WM_NCLBUTTONDOWN:
                case WM_NCRBUTTONDOWN:
                case WM_NCMBUTTONDOWN:
                    // Bounds and MousePosition are both screen coordinates; a hidden popup is left
                    // open.
                    if (popup.Visible && !popup.Bounds.Contains(Control.MousePosition))
                    {
                        // Removed before Close so the filter does not run again during closing.
                        Application.RemoveMessageFilter(this);
                        popup.Close();
                    }
                    break;
            }
            return false;
        }
    }
}
