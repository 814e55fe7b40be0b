/*
 * Implements a horizontal slider whose geometry is worked out from Height on every use. The thumb
 * is two thirds of the height, and the track runs between the thumb centres at either end. The
 * Minimum, Maximum and Value setters keep minimum ≤ value ≤ maximum, with every change passing
 * through the Value setter. A left press or drag maps the mouse x to a value with SetValueFromX,
 * and ThumbCenterX maps the value back to a position for painting. Painting layers four theme
 * images, and in the disabled state they are drawn through DisableMask's attributes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.OnlineRecorder.Utils;

namespace Zenvitor.OnlineRecorder.Controls {
	/// <summary>
	/// Horizontal volume slider of the recording toolbar, drawn with the theme's volume images: the
	/// bar up to the thumb is the fore bar, the rest the back bar. Clicking or dragging moves the
	/// thumb; Value is kept between Minimum and Maximum and ValueChanged is raised on each change.
	/// </summary>
	[DefaultEvent("ValueChanged")]
	public class VolumeHCtrl : UserControl {
		private long minimum = 0;
		private long maximum = 100;
		private long value = 0;
		private bool dragging = false;

		/// <summary>
		/// The empty handler means ValueChanged can be invoked without a null check.
		/// </summary>
		public event EventHandler ValueChanged = (s, e) => {};

		[DefaultValue(0L)]
		public long Minimum {
			get {
				return minimum;
			}
			set {
				// Raising Minimum above Maximum pulls Maximum up to it. Value is then passed
				// through its setter again to re-clamp, which may raise ValueChanged.
				minimum = value;
				if (maximum < minimum) {
					maximum = minimum;
				}
				Value = this.value;
				Invalidate();
			}
		}

		[DefaultValue(100L)]
		public long Maximum {
			get {
				return maximum;
			}
			set {
				maximum = value;
				// Same as Minimum, but in the other direction.
				if (minimum > maximum) {
					minimum = maximum;
				}
				Value = this.value;
				Invalidate();
			}
		}

		[DefaultValue(0L)]
		public long Value {
			get {
				return value;
			}
			set {
				// Clamps, so with 0..100 setting 150 stores 100. ValueChanged is raised only when
				// the clamped value differs from the stored one.
				long v = Math.Max(minimum, Math.Min(maximum, value));
				if (this.value != v) {
					this.value = v;
					Invalidate();
					ValueChanged(this, EventArgs.Empty);
				}
			}
		}

		public VolumeHCtrl() {
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.SupportsTransparentBackColor, true);
			UpdateStyles();
			BackColor = Color.Transparent;
			Size = new Size(68, 18);
		}

		private Size ThumbSize {
			get {
				// At the default height of 18 the thumb is 12 × 12.
				return new Size(Math.Max(1, Height * 2 / 3), Math.Max(1, Height * 2 / 3));
			}
		}

		/// <summary>
		/// The track runs between the thumb's centre at either end.
		/// </summary>
		private int TrackLeft {
			get {
				return ThumbSize.Width / 2;
			}
		}

		private int TrackWidth {
			get {
				// At the default 68 × 18 the track is 68 − 12 = 56 wide, running from x = 6 to x =
				// 62.
				return Math.Max(1, Width - ThumbSize.Width);
			}
		}

		private int ThumbCenterX {
			get {
				// When minimum equals maximum the ratio is 0, which avoids dividing by zero and
				// keeps the thumb at the left.
				double ratio = maximum > minimum ? (double)(value - minimum) / (maximum - minimum) : 0;
				return TrackLeft + (int)Math.Round(TrackWidth * ratio);
			}
		}

		private void SetValueFromX(int x) {
			// Presses outside the track clamp to the ends. With the default size and range, x = 34
			// gives (34 − 6) / 56 = 0.5, so Value = 50.
			double ratio = Math.Max(0, Math.Min(1, (double)(x - TrackLeft) / TrackWidth));
			Value = minimum + (long)Math.Round((maximum - minimum) * ratio);
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left) {
				// Only the left button starts a drag, while any button release ends it.
				dragging = true;
				SetValueFromX(e.X);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);
			if (dragging) {
				SetValueFromX(e.X);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e) {
			base.OnMouseUp(e);
			dragging = false;
		}

		protected override void OnEnabledChanged(EventArgs e) {
			base.OnEnabledChanged(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			// A height of 18 gives a bar 3 pixels high with its top at 7.
			int barHeight = Math.Max(2, Height / 6);
			int barTop = (Height - barHeight) / 2;
			int thumbX = ThumbCenterX;
			DrawImage(e.Graphics, ResMgr.Table.HVolumeBackground, ClientRectangle);
			DrawImage(e.Graphics, ResMgr.Table.HVolumeBackBar, new Rectangle(TrackLeft, barTop, TrackWidth, barHeight));
			// The fore bar's width is thumbX − TrackLeft, which is 0 at Minimum and is then
			// skipped by DrawImage.
			DrawImage(e.Graphics, ResMgr.Table.HVolumeForeBar, new Rectangle(TrackLeft, barTop, thumbX - TrackLeft, barHeight));
			Size thumb = ThumbSize;
			DrawImage(e.Graphics, ResMgr.Table.HVolumeThumb,
				new Rectangle(thumbX - thumb.Width / 2, (Height - thumb.Height) / 2, thumb.Width, thumb.Height));
		}

		private void DrawImage(Graphics g, Image img, Rectangle rect) {
			// Skips images that are not loaded and rectangles with no area.
			if (img == null || rect.Width <= 0 || rect.Height <= 0) {
				return;
			}
			if (Enabled) {
				g.DrawImage(img, rect);
			}
			else {
				// Draws the whole source image through the disabled attributes.
				g.DrawImage(img, rect, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, DisableMask.DisabledImgAttr);
			}
		}
	}
}
