/*
 * A user-drawn button that picks its image and background colour from its state: disabled, pressed
 * or checked, hovered, or normal. It can also clip the image to an ellipse and draw a ring around
 * it. Mouse overrides set two private flags whose setters invalidate, so OnPaint redraws the
 * background, then the image, then the ring. Checked can only be true while Checkable is true. The
 * tooltip goes through the designer's ToolTip component or, when UseSystemToolTip is false,
 * through a ToolTipForm window. That window is created lazily, hidden when the mouse leaves and
 * disposed with the button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Zenvitor.OnlineRecorder.Utils;

namespace Zenvitor.OnlineRecorder.Controls {
	[DefaultEvent("Click")]
	public class ImageButton : UserControl {
		private string tooltipText = "";
		private ToolTipForm tipForm;
		private bool checkable = false;
		private bool _checked = false;
		private bool cycled = false;
		private bool useSystemToolTip = true;
		private Color normalBackColor = Color.Transparent;
		private Color hoverBackColor = Color.Transparent;
		private Color downBackColor = Color.Transparent;
		private Image normalImage = null;
		private bool mouseIsOn = false;
		private bool mouseIsDown = false;
		/// <summary>
		/// One static pen shared by every ImageButton for the elliptical ring.
		/// </summary>
		private static readonly Pen cyclePen = new Pen(Color.FromArgb(228, 228, 228));

		public event EventHandler CheckedChanged = (b, e) => {};

		/// <summary>
		/// A change is routed to whichever tooltip mechanism UseSystemToolTip currently selects.
		/// </summary>
		public string TooltipText {
			get {
				return tooltipText;
			}
			set {
				if (tooltipText != value) {
					tooltipText = value;
					OnTooltipTextChanged();
				}
			}
		}

		[DefaultValue(false)]
		public bool Checkable {
			get {
				return checkable;
			}
			set {
				if (checkable != value) {
					checkable = value;
					// Re-applies Checked through its setter. Turning Checkable off while Checked
					// is true stores false and raises CheckedChanged once.
					Checked = Checked && checkable;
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
				if (_checked != (value && Checkable)) {
					// Checked only becomes true while Checkable is true. Setting it true on a
					// button that cannot be checked stores false and raises nothing.
					_checked = value && Checkable;
					Invalidate();
					CheckedChanged(this, EventArgs.Empty);
				}
			}
		}

		[DefaultValue(true)]
		public bool UseSystemToolTip {
			get {
				return useSystemToolTip;
			}
			set {
				if (useSystemToolTip != value) {
					useSystemToolTip = value;
					OnUseSystemToolTipChanged();
				}
			}
		}

		[DefaultValue(false)]
		public bool Cycled {
			get {
				return cycled;
			}
			set {
				if (cycled != value) {
					cycled = value;
					Invalidate();
				}
			}
		}

		[DefaultValue(typeof(Color), "Transparent")]
		public Color NormalBackColor {
			get {
				return normalBackColor;
			}
			set {
				if (normalBackColor != value) {
					normalBackColor = value;
					Invalidate();
				}
			}
		}

		[DefaultValue(typeof(Color), "Transparent")]
		public Color HoverBackColor {
			get {
				return hoverBackColor;
			}
			set {
				if (hoverBackColor != value) {
					hoverBackColor = value;
					Invalidate();
				}
			}
		}

		[DefaultValue(typeof(Color), "Transparent")]
		public Color DownBackColor {
			get {
				return downBackColor;
			}
			set {
				if (downBackColor != value) {
					downBackColor = value;
					Invalidate();
				}
			}
		}

		[DefaultValue(null)]
		public Image NormalImage {
			get {
				return normalImage;
			}
			set {
				if (normalImage != value) {
					normalImage = value;
					Invalidate();
				}
			}
		}

		[DefaultValue(null)]
		public Image HoverImage { get; set; }
		[DefaultValue(null)]
		public Image DownImage { get; set; }
		[DefaultValue(null)]
		public Image DisabledImage { get; set; }

		/// <summary>
		/// Leaving the button also hides the custom tooltip window, which the hover handler shows.
		/// </summary>
		private bool MouseIsOn {
			get {
				return mouseIsOn;
			}
			set {
				if (mouseIsOn != value) {
					mouseIsOn = value;
					if (!mouseIsOn && tipForm != null) {
						//显示控件重置
						tipForm.Hide();
					}
					Invalidate();
				}
			}
		}

		private bool MouseIsDown {
			get {
				return mouseIsDown;
			}
			set {
				if (mouseIsDown != value) {
					mouseIsDown = value;
					Invalidate();
				}
			}
		}

		public ImageButton() {
			InitializeComponent();
			// The control paints every pixel itself, skips background erasing and draws through a
			// back buffer, which avoids flicker while the state changes.
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			UpdateStyles();
		}

		/// <summary>
		/// Hover and down reuse the same image. Clearing DisabledImage makes the disabled state
		/// fall back to NormalImage drawn with the disable attributes. Only NormalImage's setter
		/// invalidates, so the other image properties show at the next repaint.
		/// </summary>
		public void SetImages(Image img) {
			NormalImage = HoverImage = DownImage = img;
			DisabledImage = null;
		}

		public void SetImages(Image normalImg, Image hoverImg, Image downImg, Image disabledImg = null) {
			NormalImage = normalImg;
			HoverImage = hoverImg;
			DownImage = downImg;
			DisabledImage = disabledImg;
		}

		public void SetBackColors(Color normalColor, Color hoverColor, Color downColor) {
			NormalBackColor = normalColor;
			HoverBackColor = hoverColor;
			DownBackColor = downColor;
		}

		/// <summary>
		/// Raises Click without mouse input. Nothing in this class toggles Checked on click, so
		/// callers set it themselves.
		/// </summary>
		public void PerformClick() {
			OnClick(EventArgs.Empty);
		}

		protected override void OnMouseEnter(EventArgs e) {
			base.OnMouseEnter(e);
			MouseIsOn = true;
		}

		protected override void OnMouseLeave(EventArgs e) {
			base.OnMouseLeave(e);
			MouseIsOn = false;
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);
			MouseIsDown = true;
		}

		protected override void OnMouseUp(MouseEventArgs e) {
			base.OnMouseUp(e);
			MouseIsDown = false;
		}

		/// <summary>
		/// The custom tooltip is anchored one pixel above the top edge at the horizontal centre, in
		/// screen coordinates. For Width 32 the client point is (16, -1).
		/// </summary>
		protected override void OnMouseHover(EventArgs e) {
			base.OnMouseHover(e);
			if (!UseSystemToolTip) {
				Point loc = PointToScreen(new Point(Width / 2, -1));
				if (tipForm == null) {
					CreateToolTipForm();
				}
				tipForm.ShowAtCenter(loc.X, loc.Y);
			}
		}

		protected override void OnEnabledChanged(EventArgs e) {
			base.OnEnabledChanged(e);
			Invalidate();
		}

		/// <summary>
		/// Order matters: the background goes under the image, and the ring is drawn last so
		/// neither covers it.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) {
			DrawBackground(e);
			DrawImage(e);
			WhenCycledDrawBorder(e);
			base.OnPaint(e);
		}

		private void WhenCycledDrawBorder(PaintEventArgs e) {
			if (Cycled) {
				e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
				// Width-1 and Height-1 keep the one-pixel pen inside the client area on the right
				// and bottom edges.
				e.Graphics.DrawEllipse(cyclePen, 0, 0, Width - 1, Height - 1);
			}
		}

		private void DrawImage(PaintEventArgs e) {
			// The container undoes the elliptical clip at EndContainer. Because EndContainer sits
			// after the catch, it runs even when drawing throws.
			GraphicsContainer save = e.Graphics.BeginContainer();
			try {
				if (Cycled) {
					using (GraphicsPath gp = new GraphicsPath()) {
						gp.AddEllipse(0, 0, Width - 1, Height - 1);
						e.Graphics.SetClip(gp);
					}
				}
				Image img = GetDrawingImage();
				if (img != null) {
					if (Enabled) {
						e.Graphics.DrawImage(img, ClientRectangle);
					}
					else {
						// Any image drawn while disabled, including DisabledImage itself, goes
						// through the DisableMask image attributes and is scaled from its full
						// pixel size.
						e.Graphics.DrawImage(img, ClientRectangle,
							0, 0, img.Width, img.Height, GraphicsUnit.Pixel, DisableMask.DisabledImgAttr);
					}
				}
			}
			catch {
			}
			e.Graphics.EndContainer(save);
		}

		private void DrawBackground(PaintEventArgs e) {
			Color c = GetBackColor();
			// A colour with alpha 0, such as the default Transparent, skips the fill and leaves
			// whatever the parent shows.
			if (c.A > 0) {
				using (Brush brush = new SolidBrush(c)) {
					e.Graphics.FillRectangle(brush, this.ClientRectangle);
				}
			}
		}

		private void WhenDesignModeDrawBorder(PaintEventArgs e) {
			if (DesignMode) {
				//绘制border
				using (Pen pen = new Pen(Color.Black)) {
					pen.DashStyle = DashStyle.Dot;
					e.Graphics.DrawRectangle(pen,
						ClientRectangle.Left, ClientRectangle.Top,
						ClientRectangle.Width - 1, ClientRectangle.Height - 1);
				}
			}
		}

		/// <summary>
		/// Picks an image by priority: disabled, then pressed or checked, then hovered, then
		/// normal, with fallbacks for unset images. With only Normal and Hover set, a press draws
		/// HoverImage.
		/// </summary>
		private Image GetDrawingImage() {
			if (!Enabled) {
				return DisabledImage == null ? NormalImage : DisabledImage;
			}
			if (MouseIsDown || Checkable && Checked) {
				return DownImage == null ? (HoverImage == null ? NormalImage : HoverImage) : DownImage;
			}
			if (MouseIsOn) {
				return HoverImage == null ? NormalImage : HoverImage;
			}
			return NormalImage;
		}

		/// <summary>
		/// The background ignores Checked, so a checked button shows the down image over the normal
		/// or hover colour.
		/// </summary>
		private Color GetBackColor() {
			if (!Enabled) {
				return NormalBackColor;
			}
			if (MouseIsDown) {
				return DownBackColor;
			}
			if (MouseIsOn) {
				return HoverBackColor;
			}
			return NormalBackColor;
		}

		/// <summary>
		/// In custom mode the text goes straight to the window, creating it first if needed.
		/// </summary>
		private void OnTooltipTextChanged() {
			if (UseSystemToolTip) {
				toolTip.SetToolTip(this, TooltipText);
			}
			else {
				if (tipForm == null) {
					CreateToolTipForm();
				}
				tipForm.Text = tooltipText;
			}
		}

		private void OnUseSystemToolTipChanged() {
			if (!UseSystemToolTip) {
				// Clears the system tooltip so both kinds do not show at once.
				toolTip.SetToolTip(this, "");
			}
			else {
				if (tipForm != null) {
					tipForm.Hide();
				}
				toolTip.SetToolTip(this, TooltipText);
			}
		}

		private void CreateToolTipForm() {
			tipForm = new ToolTipForm();
			// FindForm returns null before the button sits on a form, in which case the window has
			// no owner and keeps its default TopMost.
			tipForm.Owner = this.FindForm();
			if (tipForm.Owner != null) {
				tipForm.TopMost = tipForm.Owner.TopMost;
			}
			tipForm.Text = TooltipText;
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			// The tooltip window is not in the components container, so it is disposed separately
			// here.
			if (disposing && (tipForm != null)) {
				tipForm.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ToolTip toolTip;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// ImageButton
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Name = "ImageButton";
			this.Size = new System.Drawing.Size(32, 32);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
