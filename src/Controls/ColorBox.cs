/*
 * A colour picker drawn as one row of square cells, one per palette colour plus a custom cell at
 * index palette.Length. Hit testing and painting share GetCellRect, so clicks always match the
 * drawn layout. Clicking a palette cell sets SelectedColor, which raises SelectedColorChanged.
 * Clicking the custom cell opens a modal colour dialog bracketed by the Begin and End events. Any
 * colour outside the palette is shown in the custom cell.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder.Controls {
	/// <summary>
	/// Row of colour swatches for the annotation tools. A click on a swatch selects its colour; the
	/// last cell shows a colour outside the palette (or a "+") and opens the colour dialog, between
	/// BeginChoosingColor and EndChoosingColor. The selected swatch is framed.
	/// </summary>
	[DefaultEvent("SelectedColorChanged")]
	public class ColorBox : UserControl {
		private static readonly Color[] palette = new Color[] {
			Color.FromArgb(255, 0, 0), Color.FromArgb(255, 128, 0), Color.FromArgb(255, 255, 0), Color.FromArgb(0, 176, 80),
			Color.FromArgb(0, 112, 192), Color.FromArgb(112, 48, 160), Color.FromArgb(0, 0, 0), Color.FromArgb(255, 255, 255)
		};
		private static readonly Pen cellBorderPen = new Pen(Color.FromArgb(201, 201, 201));
		private Color selectedColor = palette[0];
		/// <summary>
		/// -1 means no cell is hovered, for example after the pointer leaves the control.
		/// </summary>
		private int hoverIndex = -1;

		/// <summary>
		/// Each event starts with an empty handler, so it can be raised without a null check.
		/// </summary>
		public event EventHandler SelectedColorChanged = (s, e) => {};
		public event EventHandler BeginChoosingColor = (s, e) => {};
		public event EventHandler EndChoosingColor = (s, e) => {};

		/// <summary>
		/// Raises SelectedColorChanged when the colour (compared by ARGB value) changes.
		/// </summary>
		public Color SelectedColor {
			get {
				return selectedColor;
			}
			set {
				// ToArgb compares the channel values alone, so a named colour equals the same
				// colour built with FromArgb.
				if (selectedColor.ToArgb() != value.ToArgb()) {
					selectedColor = value;
					Invalidate();
					SelectedColorChanged(this, EventArgs.Empty);
				}
			}
		}

		public ColorBox() {
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.SupportsTransparentBackColor, true);
			UpdateStyles();
			BackColor = Color.Transparent;
			Cursor = Cursors.Hand;
			Size = new Size(236, 25);
		}

		private int CellSize {
			get {
				// The cells are one pixel shorter than the control so that their bottom frame line
				// still fits.
				return Math.Max(1, Height - 1);
			}
		}

		/// <summary>
		/// Palette cells plus the custom cell, spread evenly over the width.
		/// </summary>
		private Rectangle GetCellRect(int index) {
			int count = palette.Length + 1;
			// The space left after the cells is shared out evenly between them. At the default
			// 236x25: CellSize is 24 and there are 9 cells, so (235 - 216) / 8 = 2. Cell i then
			// starts at i*26, and the last one spans 208 to 232.
			int gap = count > 1 ? Math.Max(0, (Width - 1 - CellSize * count) / (count - 1)) : 0;
			return new Rectangle(index * (CellSize + gap), 0, CellSize, CellSize);
		}

		private int HitTest(Point pt) {
			for (int i = 0; i <= palette.Length; i++) {
				if (GetCellRect(i).Contains(pt)) {
					return i;
				}
			}
			return -1;
		}

		private int SelectedIndex {
			get {
				int index = Array.FindIndex(palette, c => c.ToArgb() == selectedColor.ToArgb());
				// A colour not in the palette maps to the custom cell.
				return index < 0 ? palette.Length : index;
			}
		}

		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);
			int index = HitTest(e.Location);
			if (index != hoverIndex) {
				hoverIndex = index;
				Invalidate();
			}
		}

		protected override void OnMouseLeave(EventArgs e) {
			base.OnMouseLeave(e);
			hoverIndex = -1;
			Invalidate();
		}

		protected override void OnMouseClick(MouseEventArgs e) {
			base.OnMouseClick(e);
			int index = HitTest(e.Location);
			// A click in a gap between cells does nothing.
			if (index < 0) {
				return;
			}
			if (index < palette.Length) {
				SelectedColor = palette[index];
			}
			else {
				ChooseColor();
			}
		}

		private void ChooseColor() {
			BeginChoosingColor(this, EventArgs.Empty);
			// The finally makes EndChoosingColor follow BeginChoosingColor even if the dialog
			// throws.
			try {
				using (ColorDialog dialog = new ColorDialog()) {
					dialog.Color = SelectedColor;
					dialog.FullOpen = true;
					if (dialog.ShowDialog(FindForm()) == DialogResult.OK) {
						SelectedColor = dialog.Color;
					}
				}
			}
			finally {
				EndChoosingColor(this, EventArgs.Empty);
			}
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			Graphics g = e.Graphics;
			int selected = SelectedIndex;
			for (int i = 0; i <= palette.Length; i++) {
				Rectangle rect = GetCellRect(i);
				// The swatch is inset by 3 pixels, leaving room for the selection or hover frame
				// around it.
				Rectangle inner = Rectangle.Inflate(rect, -3, -3);
				if (i < palette.Length) {
					using (Brush brush = new SolidBrush(palette[i])) {
						g.FillRectangle(brush, inner);
					}
				}
				else if (selected == palette.Length) {
					using (Brush brush = new SolidBrush(selectedColor)) {
						g.FillRectangle(brush, inner);
					}
				}
				else {
					// "+" for a colour of one's own.
					int cx = rect.Left + rect.Width / 2, cy = rect.Top + rect.Height / 2, r = rect.Width / 4;
					using (Pen pen = new Pen(ResMgr.Table.ContentForeColor, 2)) {
						g.DrawLine(pen, cx - r, cy, cx + r, cy);
						g.DrawLine(pen, cx, cy - r, cx, cy + r);
					}
				}
				g.DrawRectangle(cellBorderPen, inner.X, inner.Y, inner.Width - 1, inner.Height - 1);
				if (i == selected || i == hoverIndex) {
					// A cell that is both selected and hovered gets the theme colour of the
					// selection.
					using (Pen pen = new Pen(i == selected ? ResMgr.Table.MainThemeColor : ResMgr.Table.EditCtrlBtnBorderColor)) {
						g.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
					}
				}
			}
		}
	}
}
