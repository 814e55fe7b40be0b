/*
 * Draws a check box from the theme's images and its text from CustomText, then sets IsChecked on
 * click, which raises IsCheckedChanged. The check box image and text switch among checked, hover
 * and disabled looks from the mouse and Enabled state. With AutoSize set, the width follows the
 * text and the font through GetPreferredSize.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.OnlineRecorder.Utils;

namespace Zenvitor.OnlineRecorder.Controls {
	/// <summary>
	/// Check box drawn with the theme's check-box images, its text to the right of the box. A click
	/// checks it; a click on a checked box clears it only while UnCheckByClick is set, so a group of
	/// boxes can act as radio buttons.
	/// </summary>
	[DefaultEvent("IsCheckedChanged")]
	public class CustomCheckBox : UserControl {
		private const TextFormatFlags textFlags = TextFormatFlags.Left | TextFormatFlags.VerticalCenter
			| TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
		private string customText = "";
		private string tooltipText = "";
		private bool isChecked = false;
		private bool mouseIsOn = false;

		/// <summary>
		/// Starting with an empty handler lets the IsChecked setter raise the event without a null
		/// check.
		/// </summary>
		public event EventHandler IsCheckedChanged = (s, e) => {};

		[DefaultValue("")]
		public string CustomText {
			get {
				return customText;
			}
			set {
				if (customText != value) {
					customText = value ?? "";
					if (AutoSize) {
						UpdateWidth();
					}
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Raises IsCheckedChanged once for each real change, whether by a click or by code.
		/// </summary>
		[DefaultValue(false)]
		public bool IsChecked {
			get {
				return isChecked;
			}
			set {
				if (isChecked != value) {
					isChecked = value;
					Invalidate();
					IsCheckedChanged(this, EventArgs.Empty);
				}
			}
		}

		[DefaultValue("")]
		public string TooltipText {
			get {
				return tooltipText;
			}
			set {
				tooltipText = value ?? "";
				// The tool tip exists once the constructor has run InitializeComponent, so this
				// setter is usable from then on.
				toolTip.SetToolTip(this, tooltipText);
			}
		}

		[DefaultValue(true)]
		public bool UnCheckByClick { get; set; } = true;

		private Size BoxSize {
			get {
				return DpiHelper.GetScaledSize(16, 16);
			}
		}

		private int TextLeft {
			get {
				return BoxSize.Width + DpiHelper.GetScaledValue(8, ScaleXY.X);
			}
		}

		public CustomCheckBox() {
			InitializeComponent();
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.SupportsTransparentBackColor, true);
			UpdateStyles();
		}

		/// <summary>
		/// Fits the width to the box and the text; with no text only the box remains. With AutoSize
		/// this happens by itself when the text or the font changes.
		/// </summary>
		public void UpdateWidth() {
			// Only the width changes; GetPreferredSize ignores the proposed size and returns the
			// current Height.
			Width = GetPreferredSize(Size.Empty).Width;
		}

		public override Size GetPreferredSize(Size proposedSize) {
			if (string.IsNullOrEmpty(CustomText)) {
				return new Size(BoxSize.Width + 1, Height);
			}
			// Box, gap, text and a small right margin: with unscaled values and text 50 pixels
			// wide, 16 + 8 + 50 + 4 = 78.
			return new Size(TextLeft + TextRenderer.MeasureText(CustomText, Font).Width + DpiHelper.GetScaledValue(4, ScaleXY.X), Height);
		}

		protected override void OnFontChanged(EventArgs e) {
			base.OnFontChanged(e);
			if (AutoSize) {
				UpdateWidth();
			}
		}

		protected override void OnClick(EventArgs e) {
			// The setter raises IsCheckedChanged before base.OnClick raises Click, so Click
			// handlers already see the new state.
			if (!IsChecked) {
				IsChecked = true;
			}
			else if (UnCheckByClick) {
				IsChecked = false;
			}
			base.OnClick(e);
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

		protected override void OnEnabledChanged(EventArgs e) {
			base.OnEnabledChanged(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			bool hot = Enabled && mouseIsOn;
			// A checked box shows the checked image even under the mouse; the hover image only
			// replaces the unchecked one while enabled.
			Image img = IsChecked ? ResMgr.Table.CheckBoxChecked
				: (hot ? ResMgr.Table.CheckBoxUnCheckedHover : ResMgr.Table.CheckBoxUnChecked);
			// The box is centred vertically, e.g. a control height of 36 and box height of 16 give
			// a top of (36 - 16) / 2 = 10.
			Rectangle boxRect = new Rectangle(new Point(0, (Height - BoxSize.Height) / 2), BoxSize);
			if (img != null) {
				if (Enabled) {
					e.Graphics.DrawImage(img, boxRect);
				}
				else {
					// A disabled box is drawn through DisableMask's image attributes instead of
					// with its plain colours.
					e.Graphics.DrawImage(img, boxRect, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, DisableMask.DisabledImgAttr);
				}
			}
			if (!string.IsNullOrEmpty(CustomText)) {
				Color color = !Enabled ? SystemColors.GrayText : (hot ? ResMgr.Table.CheckBoxHoverForeColor : ForeColor);
				// The text gets the room right of the box; EndEllipsis cuts off text wider than
				// that.
				Rectangle textRect = new Rectangle(TextLeft, 0, Width - TextLeft, Height);
				TextRenderer.DrawText(e.Graphics, CustomText, Font, textRect, color, textFlags);
			}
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
			// CustomCheckBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Name = "CustomCheckBox";
			this.Size = new System.Drawing.Size(180, 36);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
