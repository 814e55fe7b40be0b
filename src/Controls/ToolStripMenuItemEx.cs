/*
 * A menu item that switches its image and text colour between normal, hover and disabled states.
 * Its colour comes from private fields, and the public colour setters ignore their values. Setting
 * NormalImage also builds a grayscale disabled copy through ImageOperator.ApplyEffect. The mouse
 * enter, mouse leave and enabled-change overrides pick which image and colour are shown. With
 * ShowArrow set, painting is replaced by the current image drawn centred at the top of the item,
 * upright when IsClick is set and flipped otherwise.
 */
using Zenvitor.ScreenCaptureImage;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder.Controls
{
    public class ToolStripMenuItemEx : ToolStripMenuItem
    {
        private Color disabledForeColor = Color.FromArgb(163, 200, 221);// #A3C8DD
        private Color normalForeColor = Color.FromArgb(51, 51, 51); // #333
        private Color hoverForeColor = Color.FromArgb(51, 51, 51); // #333

        private Image disabledImage;
        private Image normalImage;
        private Image hoverlImage;

        /// <summary>
        /// This hides the base property, and its setter discards the value, so colour changes only
        /// through base.ForeColor inside this class.
        /// </summary>
        public Color ForeColor
        {
            get { return base.ForeColor; }
            set { }
        }

        public Color NormalForeColor
        {
            get { return normalForeColor; }
            set { }
        }

        public Color HoverForeColor
        {
            get { return hoverForeColor; }
            set { }
        }

        public Image NormalImage
        {
            get { return normalImage; }
            set
            {
                normalImage = value;
                // Assigning null stores it but leaves Image and the previous disabledImage
                // untouched.
                if (value != null)
                {
                    disabledImage = Zenvitor.ScreenCaptureImage.ImageOperator.ApplyEffect(normalImage, new Zenvitor.ScreenCaptureImage.GrayscaleEffect());
                    this.Image = this.Enabled ? value : disabledImage;
                }
            }
        }

        public Image HoverImage
        {
            get { return hoverlImage; }
            set { hoverlImage = value; }
        }

        public Size ImageSize { get; set; } = Size.Empty;

        private int maxWidth;
        public int MaxWidth
        {
            get { return maxWidth; }
            set
            {
                maxWidth = value;
                // A value of zero means no width is forced.
                if (maxWidth != 0)
                {
                    this.Width = MaxWidth;
                }
            }
        }

        public bool ShowArrow { get; set; }

        public bool IsClick { get; set; }

        public ToolStripMenuItemEx()
            : base()
        {
            InitializeComponent();
            this.Font = Fonts.Font12;
            base.ForeColor = Color.FromArgb(51, 51, 51); // #333
            this.Padding = DpiHelper.GetScaledPadding(0, 5, 0, 5);
            // The padding and the 30-unit height are scaled for the display DPI on the vertical
            // axis.
            this.Height = DpiHelper.GetScaledValue(30, ScaleXY.Y);
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);
            if (this.Enabled)
            {
                // The hover colour is applied even without a hover image. By default it equals the
                // normal colour, so only the image changes.
                if (HoverImage != null)
                    this.Image = HoverImage;
                base.ForeColor = HoverForeColor;
            }
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            if (this.Enabled)
            {
                if (NormalImage != null)
                    this.Image = NormalImage;
                base.ForeColor = NormalForeColor;
            }
        }

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            base.OnEnabledChanged(e);
            // The colour always follows the new state, while the image switches only if
            // NormalImage was set.
            base.ForeColor = this.Enabled ? NormalForeColor : disabledForeColor;
            if (NormalImage != null)
                this.Image = this.Enabled ? NormalImage : disabledImage;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (ShowArrow && !this.DesignMode && this.Image != null)
            {
                // Clearing erases the text and background drawn by base.OnPaint, leaving only the
                // image. With Width 100 and ImageSize 16 by 16 it sits at x 42; an empty ImageSize
                // draws nothing.
                e.Graphics.Clear(this.BackColor);
                if (IsClick)
                {
                    e.Graphics.DrawImage(this.Image, new Rectangle((this.Width - ImageSize.Width) / 2, 0, ImageSize.Width, ImageSize.Height));
                }
                else
                {
                    // A turned-over copy is drawn, so the shared icon keeps its direction.
                    using (Image img = (Image)this.Image.Clone())
                    {
                        img.RotateFlip(RotateFlipType.Rotate180FlipX);
                        e.Graphics.DrawImage(img, new Rectangle((this.Width - ImageSize.Width) / 2, 0, ImageSize.Width, ImageSize.Height));
                    }
                }
            }
        }


        public void SetImages(Image normalImg, Image hoverImg)
        {
            // NormalImage goes first, because its setter is what updates the shown Image; the
            // hover image is only stored until the mouse enters.
            this.NormalImage = normalImg;
            this.HoverImage = hoverImg;
        }

        #region Component Designer generated code

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;


        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container along with the item.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        #endregion
    }
}
