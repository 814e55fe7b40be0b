/*
 * Draws one selectable row entirely by itself. The row is "hot" when it is enabled and either
 * hovered or Selected. In that state OnPaint fills it with SelectedBackColor and uses the hover
 * icon and highlight text colour. A grey description line sits above a larger destination line,
 * both to the right of a 40-pixel icon. Every setter repaints, and null texts are stored as empty
 * strings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder.Controls {
	/// <summary>
	/// One destination row of the publish chooser: an icon, a small description line ("Save as",
	/// "Upload to") and the destination name below it. Hovering or Selected fills the row with
	/// SelectedBackColor and shows the hover icon.
	/// </summary>
	[DefaultEvent("Click")]
	public class VideoDstItem : UserControl {
		/// <summary>
		/// EndEllipsis cuts long names with an ellipsis, and NoPrefix keeps '&amp;' literal instead
		/// of turning it into a mnemonic underline.
		/// </summary>
		private const TextFormatFlags textFlags = TextFormatFlags.Left | TextFormatFlags.SingleLine
			| TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
		private static readonly Color descColor = Color.FromArgb(153, 153, 153);
		private string descText = "";
		private string destionText = "";
		private bool selected = false;
		private bool mouseIsOn = false;
		private Color selectedBackColor = Color.Gray;
		private Image normalImage;
		private Image hoverImage;

		[DefaultValue("")]
		public string DescText {
			get {
				return descText;
			}
			set {
				// Null is stored as "", so the property and DrawText always get a string.
				descText = value ?? "";
				Invalidate();
			}
		}

		[DefaultValue("")]
		public string DestionText {
			get {
				return destionText;
			}
			set {
				destionText = value ?? "";
				Invalidate();
			}
		}

		[DefaultValue(false)]
		public bool Selected {
			get {
				return selected;
			}
			set {
				// Repaints only on an actual change.
				if (selected != value) {
					selected = value;
					Invalidate();
				}
			}
		}

		public Color SelectedBackColor {
			get {
				return selectedBackColor;
			}
			set {
				selectedBackColor = value;
				Invalidate();
			}
		}

		public VideoDstItem() {
			InitializeComponent();
			// User paint with double buffering draws each frame off-screen, so the row does not
			// flicker on hover.
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.SupportsTransparentBackColor, true);
			UpdateStyles();
		}

		/// <summary>
		/// The control only keeps references to these images and never disposes them. A null hover
		/// image falls back to the normal one.
		/// </summary>
		public void SetImages(Image normalImg, Image hoverImg) {
			normalImage = normalImg;
			hoverImage = hoverImg;
			Invalidate();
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
			// A disabled row is never hot, even while Selected.
			bool hot = Enabled && (mouseIsOn || Selected);
			if (hot) {
				using (Brush brush = new SolidBrush(SelectedBackColor)) {
					e.Graphics.FillRectangle(brush, ClientRectangle);
				}
			}
			// Icon 40x40 at 24 from the left, vertically centred; the two lines start 16 after it.
			Size imgSize = DpiHelper.GetScaledSize(40, 40);
			int left = DpiHelper.GetScaledValue(24, ScaleXY.X);
			// Falls back to the normal image when no hover image was set.
			Image img = hot && hoverImage != null ? hoverImage : normalImage;
			if (img != null) {
				e.Graphics.DrawImage(img, new Rectangle(left, (Height - imgSize.Height) / 2, imgSize.Width, imgSize.Height));
			}
			// At 96 DPI the text starts at x = 24 + 40 + 16 = 80.
			int x = left + imgSize.Width + DpiHelper.GetScaledValue(16, ScaleXY.X);
			// Measuring "A" gives each line a fixed height, whatever the text and even when it is
			// empty.
			int descHeight = TextRenderer.MeasureText("A", Font).Height;
			int destHeight = TextRenderer.MeasureText("A", Fonts.Font16).Height;
			// Centres the pair of lines. For example, in a 76-pixel row with line heights 15 and
			// 21, top = (76 − 15 − 21) / 2 = 20.
			int top = (Height - descHeight - destHeight) / 2;
			TextRenderer.DrawText(e.Graphics, DescText, Font, new Rectangle(x, top, Width - x, descHeight), descColor, textFlags);
			// The destination line follows the hot state. The description colour stays fixed.
			TextRenderer.DrawText(e.Graphics, DestionText, Fonts.Font16, new Rectangle(x, top + descHeight, Width - x, destHeight),
				hot ? ResMgr.Table.ContentHighlightForeColor : ResMgr.Table.ContentForeColor, textFlags);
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
			// VideoDstItem
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Name = "VideoDstItem";
			this.Size = new System.Drawing.Size(252, 76);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
