using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder.Controls {
	/// <summary>
	/// One row of the processing window: the file (or what is being done to it) with its percent
	/// on the first line, and a progress bar below.
	/// </summary>
	public class FileProcessStatusCtrl : UserControl {
		private const TextFormatFlags textFlags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine
			| TextFormatFlags.NoPrefix;
		private string filePath = "";
		private int percent = 0;

		[DefaultValue("")]
		public string FilePath {
			get {
				return filePath;
			}
			set {
				filePath = value ?? "";
				Invalidate();
			}
		}

		/// <summary>
		/// Kept between 0 and 100.
		/// </summary>
		[DefaultValue(0)]
		public int Percent {
			get {
				return percent;
			}
			set {
				int v = Math.Max(0, Math.Min(100, value));
				if (percent != v) {
					percent = v;
					Invalidate();
				}
			}
		}

		public FileProcessStatusCtrl() {
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.SupportsTransparentBackColor, true);
			UpdateStyles();
			BackColor = Color.Transparent;
			Size = new Size(300, 48);
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			Graphics g = e.Graphics;
			int barHeight = DpiHelper.GetScaledValue(4, ScaleXY.Y);
			int textHeight = Height - barHeight * 3;
			string percentText = percent + "%";
			int percentWidth = TextRenderer.MeasureText(percentText, Font).Width;
			TextRenderer.DrawText(g, percentText, Font, new Rectangle(Width - percentWidth, 0, percentWidth, textHeight),
				ResMgr.Table.ContentForeColor, textFlags | TextFormatFlags.Right);
			TextRenderer.DrawText(g, FilePath, Font, new Rectangle(0, 0, Math.Max(0, Width - percentWidth), textHeight),
				ResMgr.Table.ContentForeColor, textFlags | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
			Rectangle bar = new Rectangle(0, textHeight + barHeight, Width, barHeight);
			using (Brush back = new SolidBrush(ResMgr.Table.ProgressBackColor))
			using (Brush fore = new SolidBrush(ResMgr.Table.ProgressForeColor)) {
				g.FillRectangle(back, bar);
				g.FillRectangle(fore, bar.X, bar.Y, bar.Width * percent / 100, bar.Height);
			}
		}
	}
}
