using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder.Controls {
	/// <summary>
	/// Flat white renderer of the tray menu and the player's upload menu: no image margin, the hovered
	/// item filled with the theme's menu hover colour, thin grey separators and border. When ImageSize
	/// is set, item images are drawn at that size.
	/// </summary>
	public class NotifyIconToolStripRender : ToolStripProfessionalRenderer {
		private static readonly Color borderColor = Color.FromArgb(204, 204, 204);

		public Size ImageSize { get; set; }

		public NotifyIconToolStripRender() {
			RoundedEdges = false;
		}

		protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e) {
			e.Graphics.Clear(Color.White);
		}

		protected override void OnRenderImageMargin(ToolStripRenderEventArgs e) {
		}

		protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e) {
			using (Pen pen = new Pen(borderColor)) {
				Rectangle r = e.AffectedBounds;
				e.Graphics.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
			}
		}

		protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e) {
			Rectangle r = new Rectangle(Point.Empty, e.Item.Size);
			Color color = e.Item.Selected && e.Item.Enabled ? ResMgr.Table.MainMenuHoverBackColor : Color.White;
			using (Brush brush = new SolidBrush(color)) {
				e.Graphics.FillRectangle(brush, r);
			}
		}

		protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e) {
			if (e.Item.Selected && e.Item.Enabled) {
				e.TextColor = ResMgr.Table.ContentHighlightForeColor;
			} else if (!e.Item.Enabled) {
				e.TextColor = SystemColors.GrayText;
			}
			base.OnRenderItemText(e);
		}

		protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e) {
			int y = e.Item.Height / 2;
			using (Pen pen = new Pen(borderColor)) {
				e.Graphics.DrawLine(pen, 0, y, e.Item.Width, y);
			}
		}

		protected override void OnRenderItemImage(ToolStripItemImageRenderEventArgs e) {
			if (e.Image == null || ImageSize.Width <= 0 || ImageSize.Height <= 0) {
				base.OnRenderItemImage(e);
				return;
			}
			Rectangle r = e.ImageRectangle;
			// From the image column's left edge, centred in the item's height.
			Rectangle dest = new Rectangle(r.X, (e.Item.Height - ImageSize.Height) / 2, ImageSize.Width, ImageSize.Height);
			e.Graphics.DrawImage(e.Image, dest);
		}
	}
}
