/*
 * Adds an optional icon to the popup's header. Setting TitleIcon repaints the form, GetTitleRect
 * moves the title text right to clear the icon, and OnPaint draws the icon over the base header.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// A popup frame with an icon and the title text in its header.
    /// </summary>
    public class PopupWindowForm : PopupFrameForm
    {
        private static readonly Size IconSize = DpiHelper.GetScaledSize(20, 20);

        private Image titleIcon;

        public PopupWindowForm()
        {
            ShowTitleText = true;
        }

        public Image TitleIcon
        {
            get { return titleIcon; }
            set
            {
                titleIcon = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The title starts after the icon.
        /// </summary>
        protected override Rectangle GetTitleRect()
        {
            Rectangle rect = base.GetTitleRect();
            if (TitleIcon != null)
            {
                // The icon width plus the base left inset is added to X and taken from Width, so
                // the right edge stays put; for example, Left 8 and icon width 20 move X to 36.
                int shift = IconSize.Width + rect.Left;
                rect.X += shift;
                rect.Width -= shift;
            }
            return rect;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (TitleIcon != null)
            {
                int left = DpiHelper.GetScaledValue(8, ScaleXY.X);
                // Subtracting the icon height from HEADER_HEIGHT and halving centres the icon
                // vertically in the header.
                e.Graphics.DrawImage(TitleIcon, new Rectangle(left, (HEADER_HEIGHT - IconSize.Height) / 2, IconSize.Width, IconSize.Height));
            }
        }
    }
}
