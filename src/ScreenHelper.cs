using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// Screen geometry around a control.
    /// </summary>
    public static class ScreenHelper
    {
        /// <summary>
        /// The rectangle that holds every screen.
        /// </summary>
        public static Rectangle GetAllScreenBounds()
        {
            Rectangle bounds = Rectangle.Empty;
            foreach (Screen screen in Screen.AllScreens)
            {
                bounds = bounds.IsEmpty ? screen.Bounds : Rectangle.Union(bounds, screen.Bounds);
            }
            return bounds;
        }

        /// <summary>
        /// The screen that holds most of the control; the primary screen when there is none.
        /// </summary>
        public static Screen GetCurrentScreen(Control control)
        {
            if (control == null)
            {
                return Screen.PrimaryScreen;
            }
            Rectangle bounds = control.Parent == null ? control.Bounds : control.RectangleToScreen(control.ClientRectangle);
            return Screen.FromRectangle(bounds);
        }

        public static Rectangle GetCurrentScreenBounds(Control control)
        {
            return GetCurrentScreen(control).Bounds;
        }

        public static Rectangle GetCurrentScreenWorkingArea(Control control)
        {
            return GetCurrentScreen(control).WorkingArea;
        }

        /// <summary>
        /// A region half the width and height of the control's screen, centred on it.
        /// </summary>
        public static Rectangle GetCurScreenHalfCenterRegion(Control control)
        {
            Rectangle bounds = GetCurrentScreenBounds(control);
            return new Rectangle(bounds.Left + bounds.Width / 4, bounds.Top + bounds.Height / 4, bounds.Width / 2, bounds.Height / 2);
        }

        /// <summary>
        /// The control's bounds moved (and if need be shrunk) so that they lie inside the working
        /// area of its screen.
        /// </summary>
        public static Rectangle GetControlInsideScreenWorkingArea(Control control)
        {
            Rectangle area = GetCurrentScreenWorkingArea(control);
            Rectangle rect = control.Bounds;
            rect.Width = System.Math.Min(rect.Width, area.Width);
            rect.Height = System.Math.Min(rect.Height, area.Height);
            if (rect.Right > area.Right)
            {
                rect.X = area.Right - rect.Width;
            }
            if (rect.Bottom > area.Bottom)
            {
                rect.Y = area.Bottom - rect.Height;
            }
            if (rect.Left < area.Left)
            {
                rect.X = area.Left;
            }
            if (rect.Top < area.Top)
            {
                rect.Y = area.Top;
            }
            return rect;
        }
    }
}
