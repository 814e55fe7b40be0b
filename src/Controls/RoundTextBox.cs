/*
 * Wraps a borderless TextBox child in a rounded white frame that OnPaint draws. Text and ReadOnly
 * pass straight through to the inner box. The inner box's TextChanged refreshes the tooltips and
 * is raised again on this control, so handlers on the outer control see typing. Focus and mouse
 * events of the inner box repaint the frame, so its border reacts to the child as well as to the
 * frame. Size and font changes place the box again, inset and vertically centred.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder.Controls {
	/// <summary>
	/// Text box inset in a rounded white frame, like RoundDropDownList with a combo. The frame is
	/// highlighted while the mouse is over it or the box has focus. With AutoToolTip the whole text
	/// shows as a tooltip, for paths too long for the box.
	/// </summary>
	[DefaultEvent("TextChanged")]
	public class RoundTextBox : RoundCtrl {
		/// <summary>
		/// Both border pens are static and shared by every instance.
		/// </summary>
		private static Pen hoverBorderPen = new Pen(Color.FromArgb(243, 96, 107));
		private static Pen normalBorderPen = new Pen(Color.FromArgb(197, 197, 197));
		private bool autoToolTip = false;
		/// <summary>
		/// Mouse-over state of the inner box, kept apart because OnPaint ORs it with the base's
		/// MouseInRegion to choose the border pen.
		/// </summary>
		private bool textBoxMouseOn = false;

		[DefaultValue(false)]
		public bool ReadOnly {
			get {
				return textBox.ReadOnly;
			}
			set {
				textBox.ReadOnly = value;
				// A read-only TextBox turns grey by itself; the frame stays white.
				textBox.BackColor = Color.White;
			}
		}

		[DefaultValue(false)]
		public bool AutoToolTip {
			get {
				return autoToolTip;
			}
			set {
				autoToolTip = value;
				// Refreshes the tooltips at once, so turning the option on or off takes effect
				// without waiting for the text to change.
				UpdateToolTip();
			}
		}

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text {
			get {
				return textBox.Text;
			}
			set {
				textBox.Text = value;
			}
		}

		public RoundTextBox() {
			InitializeComponent();
			// Raising TextChanged on the outer control is what lets the DefaultEvent attribute
			// reach the typing.
			textBox.TextChanged += (s, e) => {
				UpdateToolTip();
				OnTextChanged(e);
			};
			textBox.GotFocus += (s, e) => Invalidate();
			textBox.LostFocus += (s, e) => Invalidate();
			textBox.MouseEnter += (s, e) => {
				textBoxMouseOn = true;
				Invalidate();
			};
			textBox.MouseLeave += (s, e) => {
				textBoxMouseOn = false;
				Invalidate();
			};
		}

		protected override void OnFontChanged(EventArgs e) {
			base.OnFontChanged(e);
			// textBox is null until InitializeComponent has run, so earlier font changes are
			// skipped.
			if (textBox != null) {
				textBox.Font = Font;
				// A single-line TextBox takes its height from its font, so the vertical centring
				// must be worked out again.
				SetTextBoxLayout();
			}
		}

		protected override void OnSizeChanged(EventArgs e) {
			base.OnSizeChanged(e);
			SetTextBoxLayout();
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			if (OutLine == null) {
				return;
			}
			Graphics g = e.Graphics;
			// The container undoes the smoothing mode when it ends, so later painting on the same
			// Graphics is not affected.
			var save = g.BeginContainer();
			try {
				g.SmoothingMode = SmoothingMode.AntiAlias;
				// BackColor is Transparent, so only the area inside the outline appears white.
				using (Region region = new Region(OutLine)) {
					g.FillRegion(Brushes.White, region);
				}
				bool hot = MouseInRegion || textBoxMouseOn || textBox.Focused;
				// Without a border the outline is stroked in white, which blends into the fill.
				g.DrawPath(HasBorder ? (hot ? hoverBorderPen : normalBorderPen) : Pens.White, OutLine);
			}
			finally {
				g.EndContainer(save);
			}
		}

		private void SetTextBoxLayout() {
			// The base constructor resizes before the text box exists.
			if (textBox == null) {
				return;
			}
			// At 144 DPI the gap is round(6 × 1.5) = 9. A 216-pixel-wide control then puts the box
			// at 9 with width 198, and Math.Max keeps the width at least 1 when the control is
			// narrower than two gaps.
			int gap = DpiHelper.GetScaledValue(6, ScaleXY.X);
			textBox.Left = gap;
			textBox.Width = Math.Max(1, Width - gap * 2);
			// Example: Height 32 and box height 16 give Top = 8.
			textBox.Top = (Height - textBox.Height) / 2;
		}

		private void UpdateToolTip() {
			// An empty string removes the tooltip. It is set on both the box and the frame, so
			// hovering either one shows it.
			toolTip.SetToolTip(textBox, AutoToolTip ? textBox.Text : "");
			toolTip.SetToolTip(this, AutoToolTip ? textBox.Text : "");
		}

		#region Component Designer generated code

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ToolTip toolTip;
		protected System.Windows.Forms.TextBox textBox;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Setting Size here triggers OnSizeChanged after textBox exists, so SetTextBoxLayout
		/// replaces the designer's Location and Size.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.textBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// textBox
			// 
			this.textBox.BackColor = System.Drawing.Color.White;
			this.textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox.Location = new System.Drawing.Point(6, 7);
			this.textBox.Name = "textBox";
			this.textBox.Size = new System.Drawing.Size(132, 16);
			this.textBox.TabIndex = 0;
			// 
			// RoundTextBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.textBox);
			this.Name = "RoundTextBox";
			this.Size = new System.Drawing.Size(144, 32);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
