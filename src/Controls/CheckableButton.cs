using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Zenvitor.OnlineRecorder.Utils;
using Zenvitor.ScreenCaptureImage;

namespace Zenvitor.OnlineRecorder.Controls {
	/// <summary>
	/// Small square button with a centred image (the line-width choices of the annotation bar).
	/// A checked button is filled with CheckedBackColor inside a CheckedBorderColor frame; hovering
	/// shows the frame alone. The owner sets Checked on Click.
	/// </summary>
	[DefaultEvent("Click")]
	public class CheckableButton : UserControl {
		private bool _checked = false;
		private bool mouseIsOn = false;
		private Color checkedBackColor = Color.FromArgb(237, 237, 237);
		private Color checkedBorderColor = Color.FromArgb(248, 182, 187);
		private Image image;
		private Size imageSize = Size.Empty;

		[DefaultValue(false)]
		public bool Checked {
			get {
				return _checked;
			}
			set {
				if (_checked != value) {
					_checked = value;
					Invalidate();
				}
			}
		}

		public Color CheckedBackColor {
			get {
				return checkedBackColor;
			}
			set {
				checkedBackColor = value;
				Invalidate();
			}
		}

		public Color CheckedBorderColor {
			get {
				return checkedBorderColor;
			}
			set {
				checkedBorderColor = value;
				Invalidate();
			}
		}

		[DefaultValue(null)]
		public Image Image {
			get {
				return image;
			}
			set {
				image = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The size the image is drawn at; an empty size draws the image at its own size.
		/// </summary>
		public Size ImageSize {
			get {
				return imageSize;
			}
			set {
				imageSize = value;
				Invalidate();
			}
		}

		public CheckableButton() {
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.SupportsTransparentBackColor, true);
			UpdateStyles();
			BackColor = Color.Transparent;
			Size = new Size(24, 24);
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
			Graphics g = e.Graphics;
			if (Checked || mouseIsOn && Enabled) {
				GraphicsContainer save = g.BeginContainer();
				try {
					g.SmoothingMode = SmoothingMode.AntiAlias;
					using (GraphicsPath path = RoundedRectangle.Create2(0, 0, Width - 1, Height - 1, DpiHelper.GetScaledValue(2, ScaleXY.X)))
					using (Pen pen = new Pen(CheckedBorderColor)) {
						if (Checked) {
							using (Brush brush = new SolidBrush(CheckedBackColor)) {
								g.FillPath(brush, path);
							}
						}
						g.DrawPath(pen, path);
					}
				}
				finally {
					g.EndContainer(save);
				}
			}
			if (Image != null) {
				Size size = ImageSize.Width > 0 && ImageSize.Height > 0 ? ImageSize : Image.Size;
				g.DrawImage(Image, new Rectangle((Width - size.Width) / 2, (Height - size.Height) / 2, size.Width, size.Height));
			}
		}
	}
}
