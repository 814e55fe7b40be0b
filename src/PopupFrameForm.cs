/*
 * Base class for borderless pop-up dialogs that draw their own close button and optional title in
 * a top strip. Mouse handlers keep hover and pressed flags for the close button, and each change
 * of a flag repaints only the button's rectangle. A click inside that rectangle calls the
 * overridable OnCloseButtonClick. WndProc reports the title strip as caption so the window can be
 * dragged by it, and it swallows a maximize system command when MaximizeBox is off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ImageLabel = Zenvitor.OnlineRecorder.Controls.ImageLabel;

namespace Zenvitor.OnlineRecorder
{
    public class PopupFrameForm : Zenvitor.OnlineRecorder.BaseForms.ShadowedForm
    {
        private bool showCloseButton = true;

        private bool showTitleText;

        private bool mouseDownBtnClose;

        private bool mouseHoverBtnClose;

        /// <summary>
        /// Computed once, when the type is first used, with the DPI scale in effect at that moment.
        /// </summary>
        protected static readonly int HEADER_HEIGHT = DpiHelper.GetScaledValue(32, ScaleXY.Y);

        public const int WS_SYSMENU = 524288;

        public const int WS_MINIMIZEBOX = 131072;

        private const int WIN32_WM_NCHITTEST = 132;

        private const int WIN32_WM_SYSCOMMAND = 274;

        private const int WIN32_HTCAPTION = 2;

        private const int WIN32_HTBOTTOMRIGHT = 17;

        private const int WIN32_SC_MAXIMIZE2 = 61490;

        private System.ComponentModel.IContainer components;

        private StringFormat titleTextFormat = new StringFormat(StringFormatFlags.NoWrap);

        [System.ComponentModel.DefaultValue(true)]
        public bool ShowCloseButton
        {
            get
            {
                return this.showCloseButton;
            }
            set
            {
                // Setters compare first, so repeated assignments cause no repaint; ShowTitleText
                // repaints only the title rectangle.
                if (this.showCloseButton != value)
                {
                    this.showCloseButton = value;
                    base.Invalidate();
                }
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool ShowTitleText
        {
            get
            {
                return this.showTitleText;
            }
            set
            {
                if (this.showTitleText != value)
                {
                    this.showTitleText = value;
                    base.Invalidate(this.GetTitleRect());
                }
            }
        }

        protected bool MouseDownBtnClose
        {
            get
            {
                return this.mouseDownBtnClose;
            }
            // Private setter: only the mouse handlers change this flag, and each change
            // invalidates just the close-button rectangle.
            private set
            {
                if (this.mouseDownBtnClose != value)
                {
                    this.mouseDownBtnClose = value;
                    base.Invalidate(this.GetCloseButtonRect());
                }
            }
        }

        protected bool MouseHoverBtnClose
        {
            get
            {
                return this.mouseHoverBtnClose;
            }
            private set
            {
                if (this.mouseHoverBtnClose != value)
                {
                    this.mouseHoverBtnClose = value;
                    base.Invalidate(this.GetCloseButtonRect());
                }
            }
        }

        public PopupFrameForm()
        {
            this.InitializeComponent();
            this.ForeColor = ResMgr.Table.ContentForeColor;
            base.RoundStyle = Zenvitor.OnlineRecorder.BaseForms.RoundStyle.All;
            base.Icon = ResMgr.Table.AppIcon;
            this.Text = App.Name;
            this.Font = Fonts.Font14;
            this.titleTextFormat.LineAlignment = StringAlignment.Center;
        }

        protected virtual void OnCloseButtonClick()
        {
            base.DoClose();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Closing checks only where the click lands; the pressed flag is used only for
            // drawing.
            if (this.ShowCloseButton && this.GetCloseButtonRect().Contains(e.Location))
            {
                this.OnCloseButtonClick();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // A press counts only when it starts over the button, and release always clears it.
            this.MouseDownBtnClose = (this.ShowCloseButton && this.MouseHoverBtnClose);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            this.MouseDownBtnClose = false;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Hover is recomputed on each move and cleared when the pointer leaves the form.
            this.MouseHoverBtnClose = (this.ShowCloseButton && this.GetCloseButtonRect().Contains(e.Location));
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.MouseHoverBtnClose = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.ShowCloseButton)
            {
                this.DrawCloseButton(e.Graphics);
            }
            if (this.ShowTitleText)
            {
                this.DrawTitleText(e.Graphics);
            }
        }

        protected virtual Rectangle GetCloseButtonRect()
        {
            // The close button is a 24 by 24 square inset 4 from the top-right corner, all scaled
            // by DPI. At 100% on a 300-wide form it spans x 272 to 296 and y 4 to 28.
            Point scaledPoint = DpiHelper.GetScaledPoint(4, 4);
            Size scaledSize = DpiHelper.GetScaledSize(24, 24);
            return new Rectangle(base.Width - scaledPoint.X - scaledSize.Width, scaledPoint.Y, scaledSize.Width, scaledSize.Height);
        }

        protected virtual Rectangle GetTitleRect()
        {
            int scaledValue = DpiHelper.GetScaledValue(4, ScaleXY.X);
            Size scaledSize = DpiHelper.GetScaledSize(24, 24);
            // The title strip runs from x 4 to Width minus 28, ending where the close button
            // begins, so the caption hit area does not cover the button. Its height is
            // HEADER_HEIGHT.
            return new Rectangle(scaledValue, 0, base.Width - scaledValue * 2 - scaledSize.Width, PopupFrameForm.HEADER_HEIGHT);
        }

        private void DrawCloseButton(Graphics graphics)
        {
            // Pressed wins over hover, and hover over normal; a missing image draws nothing.
            Image image = this.MouseDownBtnClose ? ResMgr.Table.PopupCloseButtonDown : (this.MouseHoverBtnClose ? ResMgr.Table.PopupCloseButtonHover : ResMgr.Table.PopupCloseButtonNormal);
            if (image != null)
            {
                graphics.DrawImage(image, this.GetCloseButtonRect());
            }
        }

        private void DrawTitleText(Graphics graphics)
        {
            if (!string.IsNullOrEmpty(this.Text))
            {
                using (Brush brush = new SolidBrush(this.ForeColor))
                {
                    // The text is left-aligned and vertically centred in the title strip, without
                    // wrapping.
                    this.titleTextFormat.Alignment = StringAlignment.Near;
                    graphics.DrawString(this.Text, this.Font, brush, this.GetTitleRect(), this.titleTextFormat);
                }
            }
        }

        protected override void WndProc(ref Message m)
        {
            bool handled = false;
            switch (m.Msg)
            {
                // Returning HTCAPTION for points in the title strip lets Windows move the window
                // when it is dragged there. Other points go to the base handler.
                case PopupFrameForm.WIN32_WM_NCHITTEST:
                    handled = this.WmNcHitTest(ref m);
                    break;
                case PopupFrameForm.WIN32_WM_SYSCOMMAND:
                    // When MaximizeBox is off, this command is not passed to base, so the form
                    // keeps its size.
                    if (m.WParam == (IntPtr)PopupFrameForm.WIN32_SC_MAXIMIZE2 && !this.MaximizeBox)
                    {
                        m.WParam = IntPtr.Zero;
                        handled = true;
                    }
                    break;
            }
            if (!handled)
            {
                base.WndProc(ref m);
            }
        }

        private bool WmNcHitTest(ref Message m)
        {
            // LParam holds the screen point. Only its low 32 bits are kept, with x in the low word
            // and y in the high word.
            int value = unchecked((int)m.LParam.ToInt64());
            Point pt = new Point(PopupFrameForm.LOWORD(value), PopupFrameForm.HIWORD(value));
            pt = this.PointToClient(pt);
            if (this.GetTitleRect().Contains(pt))
            {
                m.Result = new IntPtr(PopupFrameForm.WIN32_HTCAPTION);
                // Over a caption area Windows sends non-client mouse messages instead of raising
                // OnMouseMove, so hover is refreshed here.
                this.MouseHoverBtnClose = this.GetCloseButtonRect().Contains(pt);
                return true;
            }
            return false;
        }

        private static int LOWORD(int value)
        {
            // The short cast sign-extends, so points on monitors left of or above the primary
            // screen stay negative: a word of 0xFFF6 becomes -10.
            return (short)(value & 65535);
        }

        private static int HIWORD(int value)
        {
            return (short)(value >> 16);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.ClientSize = new Size(284, 262);
            this.Name = "PopupFrameForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "PopupFrameForm";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
