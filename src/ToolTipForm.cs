/*
 * Paints a single-line tooltip bubble with a shadow and a downward tail as a layered window, sized
 * to its Text. Changing Text runs UpdateWindowSize, which measures the string, then Draw, which
 * paints background, text and tail into a bitmap and passes it to UpdateLayeredWindow.
 * ShowAtCenter positions the bubble above a point and shows it without activating it, but only
 * when there is text. Brushes, pen and string format are static and shared by every instance.
 */
using Zenvitor.OnlineRecorder.BaseForms;
using Zenvitor.OnlineRecorder.Properties;
using Zenvitor.ScreenCaptureImage;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder
{
    public partial class ToolTipForm : LayeredForm
    {
        #region 常量

        /// <summary>
        /// Margins of the shadow image around the content; unlike the constants below, they are not
        /// DPI-scaled.
        /// </summary>
        static readonly Padding shadowSize = new Padding(8, 8, 8, 8);
        static readonly int HMARGIN = DpiHelper.GetScaledValue(18, ScaleXY.X);
        static readonly int RECTHEIGHT = DpiHelper.GetScaledValue(40, ScaleXY.Y);
        static readonly Size TRISIZE = DpiHelper.GetScaledSize(30, 17);

        #endregion

        static Brush textBrush = new SolidBrush(ResMgr.Table.ContentForeColor);
        static Brush backBrush = new SolidBrush(ResMgr.Table.PopupWinBackColor);
        static Pen borderPen = new Pen(ResMgr.Table.PopupWinBackColor);
        static StringFormat strFormat = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip);

        static ToolTipForm()
        {
            strFormat.Alignment = StringAlignment.Center;
            strFormat.LineAlignment = StringAlignment.Center;
        }

        /// <summary>
        /// Space below the content area, the larger of the tail height and the bottom shadow
        /// margin, so whichever reaches lower fits in the window.
        /// </summary>
        int BottomHeight
        {
            get
            {
                if (TRISIZE.Height <= shadowSize.Bottom)
                {
                    return shadowSize.Bottom;
                }
                else
                {
                    return TRISIZE.Height;
                }
            }
        }

        public ToolTipForm()
        {
            InitializeComponent();

            StartPosition = FormStartPosition.Manual;
            Font = Fonts.Font12;
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            UpdateWindowSize();
        }

        public void ShowAtCenter(int x, int y)
        {
            // The window's bottom edge sits at y, and it is shifted left by half its width plus
            // half the tail width: Width 200 and tail width 30 at x = 500 give Left = 500 - 100 -
            // 15 = 385.
            Location = new Point(x - Width / 2 - TRISIZE.Width / 2, y - Height);

            // With empty text the window is only moved, not shown.
            if (!string.IsNullOrEmpty(Text))
            {
                Win32.ShowWindow(this.Handle, (int)Win32.swShowMode.SW_SHOWNOACTIVATE);
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Assigning rather than OR-ing replaces every extended style bit the base class
                // set.
                cp.ExStyle = 524424;
                return cp;
            }
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);

            UpdateWindowSize();
            Draw();
        }

        void UpdateWindowSize()
        {
            // Width is both horizontal margins plus the measured text width, and height is the
            // text band plus top shadow and BottomHeight; with empty text only the margins remain,
            // 36 px before scaling.
            Size size = new Size(HMARGIN * 2, RECTHEIGHT + shadowSize.Top + BottomHeight);
            if (!string.IsNullOrEmpty(Text))
            {
                using (Graphics gs = CreateGraphics())
                {
                    // MeasureString returns a floating size, and ToSize drops the fractional part.
                    Size textSize = gs.MeasureString(Text, Font).ToSize();
                    size.Width += textSize.Width;
                }
            }

            Size = size;
        }

        void Draw()
        {
            // The whole window image is repainted on each text change, and the tail is painted
            // last so it lies over the background.
            using (Bitmap bmp = new Bitmap(Width, Height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    DrawBackground(g);
                    DrawText(g);
                    DrawTail(g);
                }

                UpdateLayeredWindow(bmp);
            }
        }

        void DrawBackground(Graphics graphics)
        {
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

            // The shadow is drawn over the window height minus the part of the tail that extends
            // past the bottom shadow, so it follows the bubble rather than the tail; the second
            // rectangle passes the shadow margins.
            ImageRectHelper.DrawRect2(graphics, Resources.form_shadow, new Rectangle(0, 0, this.Width, this.Height - (TRISIZE.Height - shadowSize.Bottom)), new Rectangle(shadowSize.Left, shadowSize.Top, shadowSize.Right, shadowSize.Bottom), 4);

            // Since the window height is RECTHEIGHT plus the top margin plus BottomHeight, this
            // rectangle's height comes out as RECTHEIGHT.
            Rectangle contentRectangle = new Rectangle(shadowSize.Left, shadowSize.Top, Width - shadowSize.Horizontal, Height - shadowSize.Top - BottomHeight);
            using (GraphicsPath path = RoundedRectangle.Create2(contentRectangle.X, contentRectangle.Y, contentRectangle.Width, contentRectangle.Height, 4))
            {
                graphics.DrawPath(borderPen, path);

                using (Region region = new Region(path))
                {
                    graphics.FillRegion(backBrush, region);
                }
            }
        }

        void DrawText(Graphics graphics)
        {
            if (!string.IsNullOrEmpty(Text))
            {
                // Text is centred across the full window width in the band just below the top
                // shadow; NoWrap keeps it on one line.
                Rectangle rect = new Rectangle(0, shadowSize.Top, Width, RECTHEIGHT);
                graphics.DrawString(Text, Font, textBrush, rect, strFormat);
            }
        }

        void DrawTail(Graphics graphics)
        {
            // The tail is centred horizontally and starts where the content rectangle ends.
            graphics.DrawImage(ResMgr.Table.PopupBottomTailWhite, new Rectangle((Width - TRISIZE.Width) / 2, Height - BottomHeight, TRISIZE.Width, TRISIZE.Height));
        }
    }
}
