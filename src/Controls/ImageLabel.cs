using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder.Controls {
	/// <summary>
	/// Clickable label: an icon followed by text, either from the left edge or centred as one
	/// block. Hovering or checking shows the hover (or checked) image and the highlight text colour.
	/// Checked is kept by the owner, which sets it on Click (tabs of the options dialog).
	/// </summary>
	[DefaultEvent("Click")]
	public class ImageLabel : UserControl {
		public enum HorizonAlign {
			Left,
			Center
		}

		private const TextFormatFlags textFlags = TextFormatFlags.Left | TextFormatFlags.VerticalCenter
			| TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
		private string customText = "";
		private bool _checked = false;
		private bool mouseIsOn = false;
		private Size imageSize = new Size(26, 26);
		private HorizonAlign imageTextAlignment = HorizonAlign.Left;
		private Image normalImage;
		private Image hoverImage;
		private Image checkedImage;

		public event EventHandler CheckedChanged = (s, e) => {};

		[DefaultValue("")]
		public string CustomText {
			get {
				return customText;
			}
			set {
				if (customText != value) {
					customText = value ?? "";
					Invalidate();
				}
			}
		}

		[DefaultValue(false)]
		public bool Checked {
			get {
				return _checked;
			}
			set {
				if (_checked != value) {
					_checked = value;
					Invalidate();
					CheckedChanged(this, EventArgs.Empty);
				}
			}
		}

		[DefaultValue(null)]
		public Image NormalImage {
			get {
				return normalImage;
			}
			set {
				normalImage = value;
				Invalidate();
			}
		}

		[DefaultValue(null)]
		public Image HoverImage {
			get {
				return hoverImage;
			}
			set {
				hoverImage = value;
				Invalidate();
			}
		}

		public Size ImageSize {
			get {
				return imageSize;
			}
			set {
				if (imageSize != value) {
					imageSize = value;
					Invalidate();
				}
			}
		}

		[DefaultValue(HorizonAlign.Left)]
		public HorizonAlign ImageTextAlignment {
			get {
				return imageTextAlignment;
			}
			set {
				if (imageTextAlignment != value) {
					imageTextAlignment = value;
					Invalidate();
				}
			}
		}

		private int Gap {
			get {
				return DpiHelper.GetScaledValue(8, ScaleXY.X);
			}
		}

		public ImageLabel() {
			InitializeComponent();
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.SupportsTransparentBackColor, true);
			UpdateStyles();
		}

		public void SetImages(Image normalImg, Image hoverImg) {
			SetImages(normalImg, hoverImg, null);
		}

		/// <summary>
		/// The checked image falls back to the hover image when null.
		/// </summary>
		public void SetImages(Image normalImg, Image hoverImg, Image checkedImg) {
			normalImage = normalImg;
			hoverImage = hoverImg;
			checkedImage = checkedImg;
			Invalidate();
		}

		/// <summary>
		/// Fits the width to icon, gap and text, with one gap of padding on each side.
		/// </summary>
		public void UpdateWidth() {
			Width = Gap * 2 + ContentWidth();
		}

		protected override void OnMouseEnter(EventArgs e) {
			base.OnMouseEnter(e);
			mouseIsOn = true;
			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e) {
			base.OnMouseLeave(e);
			mouseIsOn = false;
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			bool hot = Enabled && (mouseIsOn || Checked);
			int x = ImageTextAlignment == HorizonAlign.Center ? (Width - ContentWidth()) / 2 : 0;
			Image img = GetImage();
			if (img != null) {
				e.Graphics.DrawImage(img, new Rectangle(x, (Height - ImageSize.Height) / 2, ImageSize.Width, ImageSize.Height));
			}
			if (HasImage) {
				x += ImageSize.Width + Gap;
			}
			if (!string.IsNullOrEmpty(CustomText)) {
				Color color = !Enabled ? SystemColors.GrayText : (hot ? ResMgr.Table.ContentHighlightForeColor : ForeColor);
				TextRenderer.DrawText(e.Graphics, CustomText, Font, new Rectangle(x, 0, Math.Max(0, Width - x), Height), color, textFlags);
			}
		}

		private bool HasImage {
			get {
				return normalImage != null || hoverImage != null || checkedImage != null;
			}
		}

		private int ContentWidth() {
			int width = string.IsNullOrEmpty(CustomText) ? 0 : TextRenderer.MeasureText(CustomText, Font).Width;
			if (HasImage) {
				width += ImageSize.Width + Gap;
			}
			return width;
		}

		private Image GetImage() {
			if (Enabled && Checked) {
				return checkedImage ?? hoverImage ?? normalImage;
			}
			if (Enabled && mouseIsOn) {
				return hoverImage ?? normalImage;
			}
			return normalImage;
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// ImageLabel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Name = "ImageLabel";
			this.Size = new System.Drawing.Size(184, 36);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
