using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder.Controls {
	/// <summary>
	/// Combo box of RoundDropDownList: it tells whether the mouse is over it, so the frame around it
	/// can highlight, and draws its own items (the list sets an owner-draw mode) in the theme colours.
	/// </summary>
	public class CustomComboBox : ComboBox {
		private const TextFormatFlags textFlags = TextFormatFlags.Left | TextFormatFlags.VerticalCenter
			| TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
		private bool mouseIsOn = false;

		[Browsable(false)]
		public bool MouseIsOn {
			get {
				return mouseIsOn;
			}
		}

		protected override void OnMouseEnter(EventArgs e) {
			// Set before the event, so handlers that repaint the frame read the new state.
			mouseIsOn = true;
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e) {
			mouseIsOn = false;
			base.OnMouseLeave(e);
		}

		protected override void OnMeasureItem(MeasureItemEventArgs e) {
			base.OnMeasureItem(e);
			e.ItemHeight = Font.Height + DpiHelper.GetScaledValue(8, ScaleXY.Y);
			// Mono sizes a list of up to MaxDropDownItems rows by ItemHeight, not by the measured rows.
			if (ItemHeight != e.ItemHeight) {
				ItemHeight = e.ItemHeight;
			}
		}

		protected override void OnDrawItem(DrawItemEventArgs e) {
			bool inEdit = (e.State & DrawItemState.ComboBoxEdit) == DrawItemState.ComboBoxEdit;
			bool highlighted = !inEdit && (e.State & DrawItemState.Selected) == DrawItemState.Selected;
			Color back = highlighted ? ResMgr.Table.MainMenuHoverBackColor : BackColor;
			Color fore = !Enabled ? SystemColors.GrayText
				: (highlighted ? ResMgr.Table.ContentHighlightForeColor : ResMgr.Table.ContentForeColor);
			using (Brush brush = new SolidBrush(back)) {
				e.Graphics.FillRectangle(brush, e.Bounds);
			}
			if (e.Index >= 0 && e.Index < Items.Count) {
				Rectangle textRect = new Rectangle(e.Bounds.X + DpiHelper.GetScaledValue(4, ScaleXY.X), e.Bounds.Y,
					e.Bounds.Width - DpiHelper.GetScaledValue(4, ScaleXY.X), e.Bounds.Height);
				TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), Font, textRect, fore, textFlags);
			}
			base.OnDrawItem(e);
		}
	}
}
