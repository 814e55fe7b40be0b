using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder.Controls {
	/// <summary>
	/// Box that shows the webcam picture over a screen recording (the preview is drawn into its
	/// window handle). It can be dragged with the mouse and always stays inside ParentBounds, the
	/// recorded region in its parent's coordinates; a box larger than the region is shrunk to fit,
	/// keeping its shape.
	/// </summary>
	public class CameraShowBox : UserControl {
		private Rectangle parentBounds = Rectangle.Empty;
		private bool dragging = false;
		private Point dragOffset;

		[Browsable(false)]
		public Rectangle ParentBounds {
			get {
				return parentBounds;
			}
			set {
				parentBounds = value;
				KeepInside();
			}
		}

		public CameraShowBox() {
			SetStyle(ControlStyles.SupportsTransparentBackColor, false);
			BackColor = Color.Black;
			Cursor = Cursors.SizeAll;
			Size = new Size(200, 150);
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left) {
				dragging = true;
				dragOffset = e.Location;
			}
		}

		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);
			if (dragging) {
				Location = Clamp(new Point(Left + e.X - dragOffset.X, Top + e.Y - dragOffset.Y), Size);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e) {
			base.OnMouseUp(e);
			dragging = false;
		}

		private void KeepInside() {
			if (parentBounds.Width <= 0 || parentBounds.Height <= 0) {
				return;
			}
			Size size = Size;
			if (size.Width > parentBounds.Width || size.Height > parentBounds.Height) {
				double scale = Math.Min((double)parentBounds.Width / size.Width, (double)parentBounds.Height / size.Height);
				size = new Size(Math.Max(1, (int)(size.Width * scale)), Math.Max(1, (int)(size.Height * scale)));
			}
			Bounds = new Rectangle(Clamp(Location, size), size);
		}

		private Point Clamp(Point location, Size size) {
			if (parentBounds.Width <= 0 || parentBounds.Height <= 0) {
				return location;
			}
			int x = Math.Max(parentBounds.Left, Math.Min(parentBounds.Right - size.Width, location.X));
			int y = Math.Max(parentBounds.Top, Math.Min(parentBounds.Bottom - size.Height, location.Y));
			return new Point(x, y);
		}
	}
}
