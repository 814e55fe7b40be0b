using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder.Controls {
	/// <summary>
	/// Flat progress bar: BackColor as the track and ForeColor for the done part. Its values are
	/// long; Value is kept between Minimum and Maximum.
	/// </summary>
	public class CustomProgressBar : UserControl {
		private long minimum = 0;
		private long maximum = 100;
		private long value = 0;

		[DefaultValue(0L)]
		public long Minimum {
			get {
				return minimum;
			}
			set {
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
				long v = Math.Max(minimum, Math.Min(maximum, value));
				if (this.value != v) {
					this.value = v;
					Invalidate();
				}
			}
		}

		public CustomProgressBar() {
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			UpdateStyles();
			BackColor = ResMgr.Table.ProgressBackColor;
			ForeColor = ResMgr.Table.ProgressForeColor;
			Size = new Size(305, 4);
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			if (maximum > minimum) {
				int done = (int)(Width * (double)(value - minimum) / (maximum - minimum));
				using (Brush brush = new SolidBrush(ForeColor)) {
					e.Graphics.FillRectangle(brush, 0, 0, done, Height);
				}
			}
		}
	}
}
