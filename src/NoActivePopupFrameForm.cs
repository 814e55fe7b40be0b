/*
 * Extends a shadowed popup that does not take focus with tails, a custom-drawn close button and a
 * bottom panel. Tails lie outside the popup: setting TopTail or BottomTail asks the shadow for
 * extra margin above or below, and OnPaintShadow draws the tail images there, under the point the
 * popup was placed at. The close button is painted in OnPaint from two mouse flags that the mouse
 * handlers keep up to date. A click on it calls OnCloseButtonClick, which subclasses may override.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.OnlineRecorder.BaseForms;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// A popup that takes no focus, with a tail pointing at the spot it was shown at (above or
    /// below the popup, drawn in the shadow's margin), a close button in the top-right corner and
    /// an optional bottom panel.
    /// </summary>
    public class NoActivePopupFrameForm : NoActiveShadowedForm
    {
        /// <summary>
        /// Picks the image of the top tail only; the bottom tail is always drawn white.
        /// </summary>
        public enum TailColor
        {
            White,
            Blue,
        }

        /// <summary>
        /// These sizes are scaled once, to the DPI in effect when the type is first used.
        /// </summary>
        private static readonly Size TailSize = DpiHelper.GetScaledSize(20, 10);
        private static readonly Size CloseButtonSize = DpiHelper.GetScaledSize(16, 16);
        private static readonly int CloseButtonMargin = DpiHelper.GetScaledValue(4, ScaleXY.X);

        private bool topTail;
        private bool bottomTail;
        private bool showCloseButton = true;
        private int bottomPanelHeight;
        private bool mouseHoverBtnClose;
        private bool mouseDownBtnClose;

        public NoActivePopupFrameForm()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = ResMgr.Table.PopupWinBackColor;
            ForeColor = ResMgr.Table.PopupWinForeColor;
            ShowInTaskbar = false;
        }

        /// <summary>
        /// A tail above the popup, pointing up at the spot it was shown at.
        /// </summary>
        [DefaultValue(false)]
        public bool TopTail
        {
            get { return topTail; }
            set
            {
                topTail = value;
                // Changing a tail resizes the shadow margin right away, so the tail has room to be
                // drawn.
                UpdateTailMargin();
            }
        }

        /// <summary>
        /// A tail below the popup, pointing down at the spot it was shown at.
        /// </summary>
        [DefaultValue(false)]
        public bool BottomTail
        {
            get { return bottomTail; }
            set
            {
                bottomTail = value;
                UpdateTailMargin();
            }
        }

        [DefaultValue(TailColor.White)]
        public TailColor TopTailColor { get; set; }

        [DefaultValue(true)]
        public bool ShowCloseButton
        {
            get { return showCloseButton; }
            set
            {
                if (showCloseButton != value)
                {
                    showCloseButton = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Height of the panel along the bottom edge (e.g. for buttons); 0 for none.
        /// </summary>
        [DefaultValue(0)]
        public int BottomPanelHeight
        {
            get { return bottomPanelHeight; }
            set
            {
                // The panel is painted over the form's own area in OnPaint rather than being a
                // child control, so a change only needs a repaint.
                if (bottomPanelHeight != value)
                {
                    bottomPanelHeight = value;
                    Invalidate();
                }
            }
        }

        private bool MouseHoverBtnClose
        {
            get { return mouseHoverBtnClose; }
            set
            {
                if (mouseHoverBtnClose != value)
                {
                    mouseHoverBtnClose = value;
                    // Only the button's rectangle is repainted when the hover state flips.
                    Invalidate(GetCloseButtonRect());
                }
            }
        }

        private bool MouseDownBtnClose
        {
            get { return mouseDownBtnClose; }
            set
            {
                if (mouseDownBtnClose != value)
                {
                    mouseDownBtnClose = value;
                    Invalidate(GetCloseButtonRect());
                }
            }
        }

        /// <summary>
        /// Draws the tails in the shadow's margin; bounds is where this popup lies in it.
        /// </summary>
        public override void OnPaintShadow(Graphics graphics, Rectangle bounds)
        {
            base.OnPaintShadow(graphics, bounds);
            // bounds.Left plus the tail's center within the popup, minus half its width, gives the
            // tail's left edge in shadow coordinates.
            int x = bounds.Left + GetTailCenterX() - TailSize.Width / 2;
            if (TopTail)
            {
                Image tail = TopTailColor == TailColor.Blue ? ResMgr.Table.PopupTopTailBlue : ResMgr.Table.PopupTopTailWhite;
                // The top tail sits in the margin just above bounds and the bottom one just below,
                // each TailSize.Height tall, matching the margin UpdateTailMargin requests.
                graphics.DrawImage(tail, new Rectangle(x, bounds.Top - TailSize.Height, TailSize.Width, TailSize.Height));
            }
            if (BottomTail)
            {
                graphics.DrawImage(ResMgr.Table.PopupBottomTailWhite, new Rectangle(x, bounds.Bottom, TailSize.Width, TailSize.Height));
            }
        }

        protected virtual void OnCloseButtonClick()
        {
            DoClose();
        }

        protected override void OnCreatingShadow()
        {
            base.OnCreatingShadow();
            // The tail margin is requested again whenever a shadow is created, so a tail set
            // before the shadow existed still gets room.
            UpdateTailMargin();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (BottomPanelHeight > 0)
            {
                using (Brush brush = new SolidBrush(ResMgr.Table.PopupBottomPanelBackColor))
                {
                    // The panel fills the bottom BottomPanelHeight pixels across the full width.
                    // The close button is drawn after it, so the button stays on top.
                    e.Graphics.FillRectangle(brush, 0, Height - BottomPanelHeight, Width, BottomPanelHeight);
                }
            }
            if (ShowCloseButton)
            {
                // The pressed image wins over hover, and hover wins over the normal image.
                Image image = MouseDownBtnClose ? ResMgr.Table.PopupCloseButtonDown : (MouseHoverBtnClose ? ResMgr.Table.PopupCloseButtonHover : ResMgr.Table.PopupCloseButtonNormal);
                e.Graphics.DrawImage(image, GetCloseButtonRect());
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            MouseHoverBtnClose = ShowCloseButton && GetCloseButtonRect().Contains(e.Location);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            MouseHoverBtnClose = false;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // A press counts as on the button only when the pointer is already hovering over it.
            MouseDownBtnClose = ShowCloseButton && MouseHoverBtnClose;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            MouseDownBtnClose = false;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // The click is tested against the button's rectangle itself, not against the hover or
            // press flags.
            if (ShowCloseButton && GetCloseButtonRect().Contains(e.Location))
            {
                OnCloseButtonClick();
            }
        }

        private Rectangle GetCloseButtonRect()
        {
            return new Rectangle(Width - CloseButtonMargin - CloseButtonSize.Width, CloseButtonMargin, CloseButtonSize.Width, CloseButtonSize.Height);
        }

        /// <summary>
        /// Where along the popup the tail sits: under the spot it was shown at, kept off the
        /// corners.
        /// </summary>
        private int GetTailCenterX()
        {
            // With LocRefer TopLeft the tail is simply centered.
            if (LocRefer == LocationReference.TopLeft)
            {
                return Width / 2;
            }
            int min = Radius + TailSize.Width / 2;
            int max = Width - Radius - TailSize.Width / 2;
            // Otherwise the tail points at LocValue.X relative to the popup's left edge, clamped
            // so it never overlaps a rounded corner. With Width 200, Radius 4 and a 20-pixel tail,
            // min is 14 and max is 186, so an offset of 5 gives 14.
            return Math.Max(min, Math.Min(max, LocValue.X - Left));
        }

        private void UpdateTailMargin()
        {
            // Only top and bottom margins are requested, each the tail's height or 0.
            RequireShadowMargin(0, TopTail ? TailSize.Height : 0, 0, BottomTail ? TailSize.Height : 0);
        }
    }
}
