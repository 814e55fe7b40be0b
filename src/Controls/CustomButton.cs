using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Zenvitor.OnlineRecorder.Utils;
using Zenvitor.ScreenCaptureImage;

namespace Zenvitor.OnlineRecorder.Controls {
	/// <summary>
	/// Rounded button filled with NormalColor, HoverColor or DownColor as the mouse moves and
	/// presses, its Text centred in white (or in ForeColor while UsingForeColor is set). A cancel
	/// button (IsCancel) is white with the normal colour as border and text.
	/// </summary>
	[DefaultEvent("Click")]
	public class CustomButton : UserControl {
		private const TextFormatFlags textFlags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter
			| TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
		private Color normalColor = Color.FromArgb(89, 126, 250);
		private Color hoverColor = Color.FromArgb(79, 115, 236);
		private Color downColor = Color.FromArgb(204, 79, 115, 236);
		private bool isCancel = false;
		private bool usingForeColor = false;
		private string toolTipText = "";
		private bool mouseIsOn = false;
		private bool mouseIsDown = false;

		public Color NormalColor {
			get {
				return normalColor;
			}
			set {
				normalColor = value;
				Invalidate();
			}
		}

		public Color HoverColor {
			get {
				return hoverColor;
			}
			set {
				hoverColor = value;
				Invalidate();
			}
		}

		public Color DownColor {
			get {
				return downColor;
			}
			set {
				downColor = value;
				Invalidate();
			}
		}

		[DefaultValue(false)]
		public bool IsCancel {
			get {
				return isCancel;
			}
			set {
				isCancel = value;
				Invalidate();
			}
		}

		[DefaultValue(false)]
		public bool UsingForeColor {
			get {
				return usingForeColor;
			}
			set {
				usingForeColor = value;
				Invalidate();
			}
		}

		[DefaultValue("")]
		public string ToolTipText {
			get {
				return toolTipText;
			}
			set {
				toolTipText = value ?? "";
				toolTip.SetToolTip(this, toolTipText);
			}
		}

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text {
			get {
				return base.Text;
			}
			set {
				base.Text = value;
				Invalidate();
			}
		}

		public CustomButton() {
			InitializeComponent();
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.SupportsTransparentBackColor, true);
			UpdateStyles();
		}

		protected override void OnMouseEnter(EventArgs e) {
			base.OnMouseEnter(e);
			mouseIsOn = true;
			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e) {
			base.OnMouseLeave(e);
			mouseIsOn = mouseIsDown = false;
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

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			Color color = !Enabled ? NormalColor : (mouseIsDown ? DownColor : (mouseIsOn ? HoverColor : NormalColor));
			Color textColor = UsingForeColor ? ForeColor : Color.White;
			Graphics g = e.Graphics;
			GraphicsContainer save = g.BeginContainer();
			try {
				g.SmoothingMode = SmoothingMode.AntiAlias;
				using (GraphicsPath path = RoundedRectangle.Create2(0, 0, Width - 1, Height - 1, DpiHelper.GetScaledValue(4, ScaleXY.X))) {
					if (IsCancel) {
						g.FillPath(Brushes.White, path);
						using (Pen pen = new Pen(color)) {
							g.DrawPath(pen, path);
						}
						textColor = UsingForeColor ? ForeColor : color;
					}
					else {
						using (Brush brush = new SolidBrush(color)) {
							g.FillPath(brush, path);
						}
					}
				}
			}
			finally {
				g.EndContainer(save);
			}
			TextRenderer.DrawText(g, Text, Font, ClientRectangle, Enabled ? textColor : SystemColors.GrayText, textFlags);
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ToolTip toolTip;

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// CustomButton
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Name = "CustomButton";
			this.Size = new System.Drawing.Size(181, 40);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
