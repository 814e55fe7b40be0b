/*
 * A user-drawn menu entry with an icon at a DPI-scaled left offset and single-line text to its
 * right. It paints a hover fill while the mouse is over it, a half-transparent white mask when
 * disabled, and a rounded border when IsChecked is set. OnSizeChanged rebuilds the border path for
 * the current size; OnPaint draws it and Dispose releases it. MeasureWidth reports the width
 * needed for CustomText, using the same 58-unit text offset as OnPaint. Brushes, the pen and the
 * StringFormat are static, shared by all instances and built from ResMgr.Table colours.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Zenvitor.OnlineRecorder.Utils;
using Zenvitor.ScreenCaptureImage;

namespace Zenvitor.OnlineRecorder.Controls {
	[DefaultEvent("Click")]
	public class MainMenuItem : UserControl {
		/// <summary>
		/// NoWrap keeps the text on one line, and NoClip lets it run past the layout rectangle. The
		/// static constructor then centres it vertically.
		/// </summary>
		private static readonly StringFormat strFormat = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip);
		private static readonly Brush normalBrush = new SolidBrush(ResMgr.Table.ContentForeColor);
		private static readonly Brush hoverBrush = new SolidBrush(ResMgr.Table.ContentHighlightForeColor);
		private static readonly Brush hoverBackBrush = new SolidBrush(ResMgr.Table.MainMenuHoverBackColor);
		private static readonly Brush disableMaskBrush = new SolidBrush(Color.FromArgb(128, Color.White));

		private static readonly Pen checkedBorderPen = new Pen(ResMgr.Table.ContentHighlightForeColor);

		/// <summary>
		/// The icon size in pixels; it is not DPI-scaled, unlike the offsets in OnPaint.
		/// </summary>
		private Size imageSize = new Size(26, 26);
		private bool mouseIsOn = false;
		private bool isChecked = false;
		private GraphicsPath checkedBorder;

		static MainMenuItem() {
			strFormat.Alignment = StringAlignment.Near;
			strFormat.LineAlignment = StringAlignment.Center;
		}

		public Size ImageSize {
			get {
				return imageSize;
			}
			set {
				// Non-positive sizes are ignored, so Size(0, 26) keeps the previous value. The
				// setter does not invalidate.
				if (value.Width > 0 && value.Height > 0) {
					imageSize = value;
				}
			}
		}

		public Image NormalImage { get; set; }

		public Image HoverImage { get; set; }

		public string CustomText { get; set; }

		private bool MouseIsOn {
			get {
				return mouseIsOn;
			}
			set {
				if (mouseIsOn != value) {
					mouseIsOn = value;
					Invalidate();
				}
			}
		}

		[DefaultValue(false)]
		public bool IsChecked {
			get {
				return isChecked;
			}
			set {
				if (isChecked != value) {
					isChecked = value;
					Invalidate();
				}
			}
		}

		public MainMenuItem() {
			InitializeComponent();
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			UpdateStyles();
			Font = Fonts.Font12;
		}

		/// <summary>
		/// The result is the scaled text offset plus the measured text width plus one font height
		/// as right margin. At 96 DPI, with the offset at 58, text 80 wide and a font height of 16,
		/// the result is 154. Measuring is limited to a layout width of 1000.
		/// </summary>
		public int MeasureWidth() {
			int gap = DpiHelper.GetScaledValue(58, ScaleXY.X);
			using (Graphics graphics = CreateGraphics()) {
				Size size = graphics.MeasureString(CustomText, Font, 1000, strFormat).ToSize();
				return gap + size.Width + (int)Font.GetHeight();
			}
		}

		public void SetImages(Image normalImg, Image hoverImg) {
			NormalImage = normalImg;
			HoverImage = hoverImg;
		}

		protected override void OnSizeChanged(EventArgs e) {
			base.OnSizeChanged(e);
			// The border path is rebuilt on every resize to match the new size, and the old one is
			// disposed. Its corner radius of 4 is not DPI-scaled.
			if (checkedBorder != null) {
				checkedBorder.Dispose();
			}
			// The path spans the client area less one pixel so the pen stays visible on the right
			// and bottom.
			checkedBorder = RoundedRectangle.Create2(0, 0, Width - 1, Height - 1, 4);
		}

		protected override void OnMouseEnter(EventArgs e) {
			base.OnMouseEnter(e);
			MouseIsOn = true;
		}

		protected override void OnMouseLeave(EventArgs e) {
			base.OnMouseLeave(e);
			MouseIsOn = false;
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			if (Enabled && MouseIsOn) {
				e.Graphics.FillRectangle(hoverBackBrush, ClientRectangle);
			}
			Image img = GetImage();
			if (img != null) {
				int spaceLeft = DpiHelper.GetScaledValue(20, ScaleXY.X);
				// The icon is vertically centred: with Height 46 and a 26-pixel icon, its top is
				// at 10.
				Rectangle imgRect = new Rectangle(spaceLeft, (Height - ImageSize.Height) / 2, ImageSize.Width, ImageSize.Height);
				e.Graphics.DrawImage(img, imgRect);
			}
			if (!string.IsNullOrEmpty(CustomText)) {
				int gap = DpiHelper.GetScaledValue(58, ScaleXY.X);
				Rectangle rect = new Rectangle(gap, 0, Width - gap, Height);
				// The text colour switches to the highlight brush under the same condition as the
				// hover fill.
				e.Graphics.DrawString(CustomText, Font, (Enabled && MouseIsOn) ? hoverBrush : normalBrush, rect, strFormat);
			}
			// The mask is painted last over the icon and text. The checked border is drawn only
			// when enabled.
			if (!Enabled) {
				e.Graphics.FillRectangle(disableMaskBrush, ClientRectangle);
			}
			else if (IsChecked) {
				DrawCheckedBorder(e.Graphics);
			}
		}

		private void DrawCheckedBorder(Graphics graphics) {
			// The container restores the caller's SmoothingMode after the anti-aliased border.
			GraphicsContainer save = graphics.BeginContainer();
			try {
				graphics.SmoothingMode = SmoothingMode.AntiAlias;
				if (checkedBorder != null) {
					graphics.DrawPath(checkedBorderPen, checkedBorder);
				}
			}
			finally {
				graphics.EndContainer(save);
			}
		}

		private Image GetImage() {
			if (!Enabled) {
				return NormalImage;
			}
			// There is no fallback here: hovering with HoverImage null draws no icon.
			return MouseIsOn ? HoverImage : NormalImage;
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			// The border path is owned by this control and released here.
			if(disposing && (checkedBorder != null))
			{
				checkedBorder.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // MainMenuItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "MainMenuItem";
            this.Size = new System.Drawing.Size(200, 46);
            this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
