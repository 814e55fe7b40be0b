/*
 * Provides a borderless window frame that paints its own header band, bottom band, title text and
 * close, maximize and minimize buttons, and supplies the caption dragging and button behaviour a
 * system border would otherwise give. Mouse events set hover and pressed flags. Their property
 * setters invalidate only the affected button rectangle, and OnPaint then calls DrawButtons, which
 * picks the matching image for each button. The Get...Rect methods hold the whole layout:
 * painting, the mouse handlers and the WM_NCHITTEST handler all call them, so changing a rectangle
 * moves both the picture and the clickable area. WndProc reports the title area as caption so
 * Windows drags the window from it, and drops the double-click maximize command when MaximizeBox
 * is false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zenvitor.OnlineRecorder.BaseForms;
using Zenvitor.OnlineRecorder.Properties;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// Content sits below the header because Padding.Top equals HEADER_HEIGHT. Derived forms can
    /// override DrawButtons, the rectangle methods and OnCloseButtonClicked to change the frame.
    /// </summary>
    public class MainFrameForm : ShadowedForm
    {
        /// <summary>
        /// Backing value for TitleAlign; the alignment actually used when drawing lives in
        /// titleTextFormat, which the setter keeps in step.
        /// </summary>
        private TextAlign titleAlign;
        /// <summary>
        /// NoWrap keeps the title on one line, and NoClip lets glyphs draw past the layout
        /// rectangle instead of being cut off.
        /// </summary>
        private StringFormat titleTextFormat = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip);
        /// <summary>
        /// Pressed and hover flags, one pair per button; set them through the properties below so
        /// each change repaints its button.
        /// </summary>
        private bool mouseDownBtnClose;
        private bool mouseDownBtnMax;
        private bool mouseHoverBtnMax;
        private bool mouseDownBtnMin;
        private bool mouseHoverBtnClose;
        private bool mouseHoverBtnMin;

        /// <summary>
        /// Pixel heights after DPI scaling, computed once when the type is first used; 36 and 66
        /// are the sizes at 96 DPI. HEADER_HEIGHT is also the top padding and the height every
        /// button and title rectangle is centred in.
        /// </summary>
        protected static readonly int HEADER_HEIGHT = DpiHelper.GetScaledValue(36, ScaleXY.Y);
        protected static readonly int BOTTOM_HEIGHT = DpiHelper.GetScaledValue(66, ScaleXY.Y);

        /// <summary>
        /// Shared by all instances of the form and created once from the resource table colours.
        /// </summary>
        private static Brush winTitleBrush = new SolidBrush(ResMgr.Table.MainWinHeaderForeColor);
        private static Brush winHeaderBrush = new SolidBrush(ResMgr.Table.MainWinHeaderBackColor);
        private static Brush winBottomBrush = new SolidBrush(ResMgr.Table.MainWinBottomBackColor);
        /// <summary>
        /// Alpha 51 of 255 is a white wash at about 20% opacity, painted over the whole client area
        /// when the form cannot take focus.
        /// </summary>
        private static Brush disabledMaskingBrush = new SolidBrush(Color.FromArgb(51, 255, 255, 255));

        /// <summary>
        /// All three buttons use this one scaled size, 24 by 24 at 96 DPI.
        /// </summary>
        private static Size buttonSize = DpiHelper.GetScaledSize(24, 24);

        public enum TextAlign
        {
            Left,
            Center,
            Right,
        }

        public const int WS_SYSMENU = 0x00080000;
        public const int WS_MINIMIZEBOX = 0x00020000;

        public MainFrameForm()
        {
            // InitializeComponent runs first, so the style and property settings below override
            // what the designer set, such as the placeholder Text.
            InitializeComponent();
            // UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer makes OnPaint draw
            // everything through a buffer, which avoids flicker; ResizeRedraw repaints on every
            // size change. UpdateStyles applies the new bits to the existing window.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            UpdateStyles();
            this.RoundStyle = BaseForms.RoundStyle.All;
            // With no system border, the header, the buttons and caption dragging all come from
            // this class.
            this.FormBorderStyle = FormBorderStyle.None;
            // Top padding equal to the header keeps docked child controls below the painted
            // header.
            Padding = new Padding(0, HEADER_HEIGHT, 0, 0);
            this.Font = Fonts.Font12;
            // Assigning through the property rather than the field also fills in titleTextFormat.
            TitleAlign = TextAlign.Left;
            this.Text = App.Name;
            Icon = ResMgr.Table.AppIcon;
        }

        /// <summary>
        /// 添加最小化功能
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                // WS_MINIMIZEBOX is added to whatever style the base produces, so the native
                // window keeps a minimize capability even though FormBorderStyle is None.
                CreateParams createParams = base.CreateParams;

                //「最小化」按鍵啟用
                createParams.Style |= WS_MINIMIZEBOX;

                return createParams;
            }
        }

        #region Properties

        public TextAlign TitleAlign
        {
            get { return titleAlign; }
            set
            {
                titleAlign = value;

                // Vertical centring is fixed; only the horizontal alignment depends on the chosen
                // value.
                titleTextFormat.LineAlignment = StringAlignment.Center;

                switch (titleAlign)
                {
                    case TextAlign.Center:
                        titleTextFormat.Alignment = StringAlignment.Center;
                        break;
                    case TextAlign.Left:
                        titleTextFormat.Alignment = StringAlignment.Near;
                        break;
                    // Any value outside the enum falls through to Right and draws at the far edge.
                    default:
                    case TextAlign.Right:
                        titleTextFormat.Alignment = StringAlignment.Far;
                        break;
                }
            }
        }

        /// <summary>
        /// Each flag property invalidates only when the value actually changes, so a stream of
        /// mouse moves repaints a button once on entry and once on exit rather than on every move.
        /// </summary>
        protected bool MouseDownBtnClose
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

        protected bool MouseDownBtnMax
        {
            get { return mouseDownBtnMax; }
            set
            {
                if (mouseDownBtnMax != value)
                {
                    mouseDownBtnMax = value;
                    Invalidate(GetMaxButtonRect());
                }
            }
        }

        protected bool MouseHoverBtnMax
        {
            get { return mouseHoverBtnMax; }
            set
            {
                if (mouseHoverBtnMax != value)
                {
                    mouseHoverBtnMax = value;
                    Invalidate(GetMaxButtonRect());
                }
            }
        }

        protected bool MouseDownBtnMin
        {
            get { return mouseDownBtnMin; }
            set
            {
                if (mouseDownBtnMin != value)
                {
                    mouseDownBtnMin = value;
                    Invalidate(GetMinButtonRect());
                }
            }
        }

        protected bool MouseHoverBtnClose
        {
            get { return mouseHoverBtnClose; }
            set
            {
                if (mouseHoverBtnClose != value)
                {
                    mouseHoverBtnClose = value;
                    Invalidate(GetCloseButtonRect());
                }
            }
        }

        protected bool MouseHoverBtnMin
        {
            get { return mouseHoverBtnMin; }
            set
            {
                if (mouseHoverBtnMin != value)
                {
                    mouseHoverBtnMin = value;
                    Invalidate(GetMinButtonRect());
                }
            }
        }

        #endregion

        #region Events and Methods

        /// <summary>
        /// Reapplied at load because a Padding set after this constructor, for example in a derived
        /// form's own initialization, would otherwise let content slide under the header.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Padding = new Padding(0, HEADER_HEIGHT, 0, 0);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Each non-zero padding strip is invalidated along its edge. With the padding this
            // class sets, only the top branch runs, covering the header plus one pixel, where the
            // title and the right-anchored buttons move as the width changes.
            if (Padding.Top > 0)
            {
                Invalidate(new Rectangle(0, 0, Width, Padding.Top + 1));
            }

            if (Padding.Left > 0)
            {
                Invalidate(new Rectangle(0, 0, Padding.Left + 1, Height));
            }

            if (Padding.Bottom > 0)
            {
                Invalidate(new Rectangle(0, Height - 1 - Padding.Bottom, Width, Padding.Bottom));
            }

            if (Padding.Right > 0)
            {
                Invalidate(new Rectangle(Width - 1 - Padding.Right, 0, Padding.Right, Height));
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Only the title area is repainted; GetTitleRect depends on the current width and on
            // which buttons are shown.
            Invalidate(GetTitleRect());
        }

        /// <summary>
        /// Called from OnMouseClick when a click lands in the close rectangle; derived forms
        /// override it to change what closing does.
        /// </summary>
        protected virtual void OnCloseButtonClicked()
        {
            
            this.DoClose();
            
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Close has priority, then maximize, then minimize, so at most one hover flag is true.
            // Hidden buttons return Rectangle.Empty, whose Contains is false for every point, so
            // their flags stay off.
            MouseHoverBtnClose = GetCloseButtonRect().Contains(e.Location);
            MouseHoverBtnMax = !MouseHoverBtnClose && GetMaxButtonRect().Contains(e.Location);
            MouseHoverBtnMin = !MouseHoverBtnClose && !MouseHoverBtnMax && GetMinButtonRect().Contains(e.Location);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Same priority as the hover test; the pressed image stays until OnMouseUp clears all
            // three flags.
            MouseDownBtnClose = GetCloseButtonRect().Contains(e.Location);
            MouseDownBtnMax = !MouseDownBtnClose && GetMaxButtonRect().Contains(e.Location);
            MouseDownBtnMin = !MouseDownBtnClose && !MouseDownBtnMax && GetMinButtonRect().Contains(e.Location);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            MouseHoverBtnClose = MouseHoverBtnMax = MouseHoverBtnMin = false;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            MouseDownBtnClose = MouseDownBtnMax = MouseDownBtnMin = false;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            // Hover flags are refreshed from the cursor position at the moment of handling,
            // converted to client coordinates, while the button actions below test e.Location.
            Point mousePos = this.PointToClient(Control.MousePosition);
            MouseHoverBtnClose = GetCloseButtonRect().Contains(mousePos);
            MouseHoverBtnMax = !MouseHoverBtnClose && GetMaxButtonRect().Contains(mousePos);
            MouseHoverBtnMin = !MouseHoverBtnClose && !MouseHoverBtnMax && GetMinButtonRect().Contains(mousePos);

            // Close is checked first and each branch returns, so one click triggers at most one
            // button action.
            if (GetCloseButtonRect().Contains(e.Location))
            {
                OnCloseButtonClicked();
                return;
            }

            if (MaximizeBox)
            {
                if (GetMaxButtonRect().Contains(e.Location))
                {
                    if (WindowState == FormWindowState.Maximized)
                    {
                        WindowState = FormWindowState.Normal;
                    }
                    else
                    {
                        // Capping MaximumSize at the working area of the monitor showing the
                        // window keeps the maximized borderless window inside that area, which
                        // excludes the taskbar. Example: a 1920x1080 screen with a 40-pixel bottom
                        // taskbar gives a cap of 1920x1040.
                        this.MaximumSize = Screen.FromHandle(this.Handle).WorkingArea.Size;
                        WindowState = FormWindowState.Maximized;

                    }
                    return;
                }
            }

            if (MinimizeBox)
            {
                if (GetMinButtonRect().Contains(e.Location))
                {
                    WindowState = FormWindowState.Minimized;
                    return;
                }
            }
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            // Activation changes repaint the whole form, so the header is redrawn and OnPaint
            // checks CanFocus again for the mask.
            Invalidate();
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);

            Invalidate();
        }

        private const int WIN32_WM_NCHITTEST = 0x0084;
        private static int LOWORD(int value)
        {
            return (short)(value & 0xFFFF);
        }
        private static int HIWORD(int value)
        {
            return (short)(value >> 16);
        }
        private const int WIN32_WM_SYSCOMMAND = 0x112;
        private const int WIN32_HTCAPTION = 0x2;
        //用于检测鼠标悬停位置的windows消息和鼠标信息
        private const Int32 WIN32_HTBOTTOMRIGHT = 17;

        // 禁止双击标题栏最大化窗口 https://msdn.microsoft.com/en-us/library/windows/desktop/ms646360(v=vs.85).aspx
        private const int WIN32_SC_MAXIMIZE2 = 0xF032;

        protected override void WndProc(ref Message m)
        {
            // When handled is set, base.WndProc is skipped and default processing never sees the
            // message.
            bool handled = false;
            switch (m.Msg)
            {
                case WIN32_WM_NCHITTEST:
                    handled = WmNcHitTest(ref m);
                    break;
                case WIN32_WM_SYSCOMMAND:
                    // The command is blocked only when MaximizeBox is false: the message is
                    // swallowed and the window is not maximized. Other system commands, and this
                    // one when maximizing is allowed, reach the base.
                    if (m.WParam == new IntPtr(WIN32_SC_MAXIMIZE2) && !MaximizeBox)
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
        

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Painting order matters: background, header band, bottom band, title, buttons, and
            // the mask last so it covers everything before it. The bottom band fills the last
            // BOTTOM_HEIGHT pixels of the form height across the full width.
            e.Graphics.Clear(this.BackColor);
            e.Graphics.FillRectangle(winHeaderBrush, 0, 0, Width, HEADER_HEIGHT);
            e.Graphics.FillRectangle(winBottomBrush, 0, Height - BOTTOM_HEIGHT, Width, BOTTOM_HEIGHT);

            //畫Title文字
            if (!string.IsNullOrEmpty(this.Text))
            {
                // The title uses Font14 while the form's own Font is Font12; titleTextFormat
                // supplies alignment, no wrapping and no clipping.
                e.Graphics.DrawString(Text, Fonts.Font14, winTitleBrush, GetTitleRect(), titleTextFormat);
            }
            DrawButtons(e.Graphics);

            //Enable == false => 劃上白色遮罩 
            if (!CanFocus)
            {
                // CanFocus is false while the form is disabled or hidden, so a disabled frame
                // appears washed out in white.
                e.Graphics.FillRectangle(disabledMaskingBrush, this.ClientRectangle);
            }
        }

        /// <summary>
        /// Each button image follows the priority pressed, then hover, then normal, and the
        /// maximize button switches to the restore image set while the window is maximized. Close
        /// is always drawn; maximize and minimize are drawn only when their box property is on.
        /// </summary>
        protected virtual void DrawButtons(Graphics graphics)
        {
            //////////////////////////////////////////////////
            //畫右邊Close鈕
            var btnCloseImg = ResMgr.Table.MainWinHeaderCloseButtonNormal;
            if (MouseDownBtnClose)
            {
                btnCloseImg = ResMgr.Table.MainWinHeaderCloseButtonDown;
            }
            else if (MouseHoverBtnClose)
            {
                btnCloseImg = ResMgr.Table.MainWinHeaderCloseButtonHover;
            }
            graphics.DrawImage(btnCloseImg, GetCloseButtonRect());

            //////////////////////////////////////////////////
            //畫左邊Max鈕
            if (MaximizeBox)
            {
                bool isMax = (WindowState == FormWindowState.Maximized);
                var btnMaxImg = isMax ? ResMgr.Table.MainWinHeaderRestoreButtonNormal : ResMgr.Table.MainWinHeaderMaxButtonNormal;
                if (MouseDownBtnMax)
                {
                    btnMaxImg = isMax ? ResMgr.Table.MainWinHeaderRestoreButtonDown : ResMgr.Table.MainWinHeaderMaxButtonDown;
                }
                else if (MouseHoverBtnMax)
                {
                    btnMaxImg = isMax ? ResMgr.Table.MainWinHeaderRestoreButtonHover : ResMgr.Table.MainWinHeaderMaxButtonHover;
                }
                graphics.DrawImage(btnMaxImg, GetMaxButtonRect());
            }

            
            //////////////////////////////////////////////////
            //畫左邊Min鈕
            if (MinimizeBox)
            {
                var btnMinImg = ResMgr.Table.MainWinHeaderMinButtonNormal;
                if (MouseDownBtnMin)
                {
                    btnMinImg = ResMgr.Table.MainWinHeaderMinButtonDown;
                }
                else if (MouseHoverBtnMin)
                {
                    btnMinImg = ResMgr.Table.MainWinHeaderMinButtonHover;
                }
                graphics.DrawImage(btnMinImg, GetMinButtonRect());
            }
        }

        /// <summary>
        /// Anchored to the right edge with 4 scaled pixels of margin. Top is centred in the header
        /// plus one pixel, so at 96 DPI it is (36 - 24) / 2 + 1 = 7. For a form 284 pixels wide the
        /// close button starts at x = 284 - 4 - 24 = 256.
        /// </summary>
        protected virtual Rectangle GetCloseButtonRect()
        {
            int blankMarginX = DpiHelper.GetScaledValue(4, ScaleXY.X);

            return new Rectangle(
                this.Width - blankMarginX - buttonSize.Width,
                (HEADER_HEIGHT - buttonSize.Height) / 2 + 1,
                buttonSize.Width,
                buttonSize.Height
                );
        }

        /// <summary>
        /// Sits one button width left of close; buttonMargin scales 0, so the two buttons touch. At
        /// width 284 it starts at 232. Returns Rectangle.Empty when MaximizeBox is off, so every
        /// hit test misses it.
        /// </summary>
        protected virtual Rectangle GetMaxButtonRect()
        {

            //一定要有最大化功能

            if (!MaximizeBox)
            {
                return Rectangle.Empty;
            }
            int blankMarginX = DpiHelper.GetScaledValue(4, ScaleXY.X);
            int buttonMargin = DpiHelper.GetScaledValue(0, ScaleXY.X);

            return new Rectangle(
                this.Width - blankMarginX - buttonSize.Width - buttonMargin - buttonSize.Width,
                (HEADER_HEIGHT - buttonSize.Height) / 2 + 1,
                buttonSize.Width,
                buttonSize.Height
                );
        }

        /// <summary>
        /// Takes the next slot left of maximize, x = 208 at width 284, or the maximize slot at 232
        /// when MaximizeBox is off, so no gap is left. Returns Rectangle.Empty when MinimizeBox is
        /// off.
        /// </summary>
        protected virtual Rectangle GetMinButtonRect()
        {
            //一定要有縮小功能
            if (!MinimizeBox)
            {
                return Rectangle.Empty;
            }

            int blankMarginX = DpiHelper.GetScaledValue(4, ScaleXY.X);
            int buttonMargin = DpiHelper.GetScaledValue(0, ScaleXY.X);

            if (!MaximizeBox && MinimizeBox)
            {
                return new Rectangle(
                    this.Width - blankMarginX - buttonSize.Width - buttonMargin - buttonSize.Width,
                    (HEADER_HEIGHT - buttonSize.Height) / 2 + 1,
                    buttonSize.Width,
                    buttonSize.Height
                );
            }

            return new Rectangle(
                this.Width - blankMarginX - buttonSize.Width - buttonMargin * 2 - buttonSize.Width * 2,
                (HEADER_HEIGHT - buttonSize.Height) / 2 + 1,
                buttonSize.Width,
                buttonSize.Height
                );
        }

        /// <summary>
        /// The right side reserves the close button plus a 12-pixel margin, and 8 pixels plus one
        /// button width for each other button shown; a further 12-pixel title margin applies on
        /// both sides. At 96 DPI with both buttons and width 284: 284 - 12 - 24 - 32 - 32 = 184,
        /// giving left 12, right 172, top 1, bottom 35. That ends before the minimize button at
        /// 208.
        /// </summary>
        protected virtual Rectangle GetTitleRect()
        {
            int blankMarginX = DpiHelper.GetScaledValue(12, ScaleXY.X);
            int buttonMarge = DpiHelper.GetScaledValue(8, ScaleXY.X);
            int titleWidth = Width - blankMarginX - buttonSize.Width;
            if (MaximizeBox)
            {//有最大化按钮
                titleWidth -= buttonMarge + buttonSize.Width;
            }
            if (MinimizeBox)
            {//有最小化按钮
                titleWidth -= buttonMarge + buttonSize.Width;
            }
            int titleMargin = DpiHelper.GetScaledValue(12, ScaleXY.X);
            return Rectangle.FromLTRB(titleMargin, 1, titleWidth - titleMargin, HEADER_HEIGHT - 1);
        }
        /// <summary>
        /// Returns true with HTCAPTION as the result only when the cursor is inside the title
        /// rectangle, so Windows treats that strip as the caption and drags the window from it. At
        /// any other point it returns false and WndProc passes the message to the base.
        /// </summary>
        private bool WmNcHitTest(ref Message m)
        {
            // LParam packs screen coordinates as two signed 16-bit words. LOWORD and HIWORD cast
            // through short so positions left of or above the primary monitor come out negative
            // instead of near 65535. The low 32 bits are taken unchecked: a 64-bit LParam holds
            // them zero-extended, above the int range when y is negative.
            var p = unchecked((int)m.LParam.ToInt64());
            //鼠标坐标
            var cp = new Point(LOWORD(p), HIWORD(p));
            // The message carries screen coordinates, and every rectangle here is in client
            // coordinates.
            cp = PointToClient(cp);
            if (GetTitleRect().Contains(cp))//横向可拖拽区域
            {
                m.Result = new IntPtr(WIN32_HTCAPTION);
                MouseHoverBtnClose = GetCloseButtonRect().Contains(cp);
                MouseHoverBtnMin = GetMinButtonRect().Contains(cp);
                return true;
            }
            return false;
        }

        #endregion

        

        #region Code Generated by DesignerGenerator

        /// <summary>
        /// 必要的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrameForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "FrameForm";
            this.Text = "FrameForm";
            this.ResumeLayout(false);

        }

        #endregion


        #endregion
    }
}
