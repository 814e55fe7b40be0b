using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Zenvitor.ScreenCaptureImage;
using Zenvitor.OnlineRecorder.Utils;

namespace Zenvitor.OnlineRecorder.Controls {
	/// <summary>
	/// Dialog button with fully rounded ends that draws CustomText itself. The default style is a
	/// grey outline; Red is an outline in the theme colour that fills on hover, SolidRed is always
	/// filled. Being a Button it can be a form's AcceptButton or CancelButton and carry a
	/// DialogResult.
	/// </summary>
	public class RoundButton2 : Button {
		public enum ColorStyles {
			Normal,
			Red,
			SolidRed
		}

		private const TextFormatFlags textFlags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter
			| TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
		private static readonly Color normalBorderColor = Color.FromArgb(197, 197, 197);
		private ColorStyles colorStyle = ColorStyles.Normal;
		private string customText = "";
		private bool autoWidth = false;
		private int minWidth = 0;
		private bool mouseIsOn = false;
		private bool mouseIsDown = false;

		[DefaultValue(ColorStyles.Normal)]
		public ColorStyles ColorStyle {
			get {
				return colorStyle;
			}
			set {
				if (colorStyle != value) {
					colorStyle = value;
					Invalidate();
				}
			}
		}

		[DefaultValue("")]
		public string CustomText {
			get {
				return customText;
			}
			set {
				if (customText != value) {
					customText = value ?? "";
					if (AutoWidth) {
						UpdateWidth();
					}
					Invalidate();
				}
			}
		}

		/// <summary>
		/// When set, the width follows CustomText and the font by itself. When clear, the width only
		/// changes through UpdateWidth.
		/// </summary>
		[DefaultValue(false)]
		public bool AutoWidth {
			get {
				return autoWidth;
			}
			set {
				if (autoWidth != value) {
					autoWidth = value;
					if (autoWidth) {
						UpdateWidth();
					}
				}
			}
		}

		[DefaultValue(0)]
		public int MinWidth {
			get {
				return minWidth;
			}
			set {
				minWidth = value;
			}
		}

		public RoundButton2() {
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.SupportsTransparentBackColor, true);
			UpdateStyles();
			BackColor = Color.Transparent;
			FlatStyle = FlatStyle.Flat;
			FlatAppearance.BorderSize = 0;
			Cursor = Cursors.Hand;
			Size = new Size(84, 32);
		}

		/// <summary>
		/// Fits the width to CustomText: the text plus one height of padding (half on each side),
		/// never below MinWidth. The left edge stays where it is.
		/// </summary>
		public void UpdateWidth() {
			int width = TextRenderer.MeasureText(CustomText, Font).Width + Height;
			Width = Math.Max(width, MinWidth);
		}

		protected override void OnFontChanged(EventArgs e) {
			base.OnFontChanged(e);
			if (AutoWidth) {
				UpdateWidth();
			}
		}

		protected override void OnMouseEnter(EventArgs e) {
			base.OnMouseEnter(e);
			mouseIsOn = true;
			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e) {
			base.OnMouseLeave(e);
			mouseIsOn = false;
			mouseIsDown = false;
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);
			mouseIsDown = e.Button == MouseButtons.Left;
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e) {
			base.OnMouseUp(e);
			mouseIsDown = false;
			Invalidate();
		}

		protected override void OnEnabledChanged(EventArgs e) {
			base.OnEnabledChanged(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e) {
			Graphics g = e.Graphics;
			if (Parent != null) {
				// Transparent corners: the parent's background shows around the rounded ends.
				using (Brush back = new SolidBrush(Parent.BackColor)) {
					g.FillRectangle(back, ClientRectangle);
				}
			}
			Color border, fill, text;
			GetColors(out border, out fill, out text);
			GraphicsContainer save = g.BeginContainer();
			try {
				g.SmoothingMode = SmoothingMode.AntiAlias;
				using (GraphicsPath path = RoundedRectangle.Create2(0, 0, Width - 1, Height - 1, (Height - 1) / 2))
				using (Brush fillBrush = new SolidBrush(fill))
				using (Pen borderPen = new Pen(border)) {
					g.FillPath(fillBrush, path);
					g.DrawPath(borderPen, path);
				}
			}
			finally {
				g.EndContainer(save);
			}
			TextRenderer.DrawText(g, CustomText, Font, ClientRectangle, text, textFlags);
		}

		private void GetColors(out Color border, out Color fill, out Color text) {
			Color theme = ResMgr.Table.MainThemeColor;
			bool hot = Enabled && (mouseIsOn || mouseIsDown);
			switch (ColorStyle) {
				case ColorStyles.Red:
					border = theme;
					fill = hot ? theme : Color.White;
					text = hot ? Color.White : theme;
					break;
				case ColorStyles.SolidRed:
					border = theme;
					fill = hot ? ControlPaint.Dark(theme, 0.05f) : theme;
					text = Color.White;
					break;
				default:
					border = hot ? theme : normalBorderColor;
					fill = Color.White;
					text = hot ? theme : ResMgr.Table.ContentForeColor;
					break;
			}
			if (mouseIsDown && Enabled) {
				fill = ControlPaint.Dark(fill, 0.1f);
			}
			if (!Enabled) {
				border = normalBorderColor;
				fill = Color.FromArgb(242, 242, 242);
				text = Color.FromArgb(170, 170, 170);
			}
		}
	}
}
