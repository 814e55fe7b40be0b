/*
 * Wraps a CustomComboBox inside a RoundCtrl outline. The outline is filled white and gets a
 * highlight border while the mouse is inside it, the combo box has focus, or the combo box reports
 * the mouse over it. Combo box events that change those states invalidate the wrapper; they are
 * hooked up in OnLoad. The combo box is centred vertically with a DPI-scaled side gap and resized
 * with the control. When AdjustDropDownWidth is set, the drop-down widens to fit its widest item
 * just before it opens.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder.Controls {
	public class RoundDropDownList : RoundCtrl {
		private bool cboFocused = false;
		private static Pen hoverBorderPen = new Pen(Color.FromArgb(243, 96, 107));
		private static Pen normalBorderPen = new Pen(Color.FromArgb(197, 197, 197));

		public ComboBox ComboBox {
			get {
				return comboBox;
			}
		}

		[DefaultValue(false)]
		public bool AdjustDropDownWidth { get; set; }

		/// <summary>
		/// A read-only list shows its selection but cannot be dropped down.
		/// </summary>
		[DefaultValue(false)]
		public bool ReadOnly {
			get {
				// ReadOnly is stored nowhere else; it simply mirrors the inner combo box's Enabled
				// flag.
				return !comboBox.Enabled;
			}
			set {
				comboBox.Enabled = !value;
			}
		}

		public RoundDropDownList() {
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			// These handlers are attached on load, so focus and hover repaints and size-driven
			// layout start only after the control has loaded.
			comboBox.GotFocus += (s, args) => {
				cboFocused = true;
				Invalidate();
			};
			comboBox.LostFocus += (s, args) => {
				cboFocused = false;
				Invalidate();
			};
			comboBox.DropDownClosed += (s, args) => {
				Invalidate();
			};
			comboBox.MouseEnter += (s, args) => {
				Invalidate();
			};
			comboBox.MouseLeave += (s, args) => {
				Invalidate();
			};
			comboBox.SelectedIndexChanged += (s, args) => {
				// The combo box itself is also redrawn so its owner-drawn text shows the new
				// selection.
				comboBox.Invalidate();
				Invalidate();
			};
			SetComboBoxLayout();
			// This handler relays out the combo box on resize, while the OnSizeChanged override
			// only repaints.
			SizeChanged += (s, args) => {
				SetComboBoxLayout();
			};
		}

		protected override void OnSizeChanged(EventArgs e) {
			base.OnSizeChanged(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			Graphics g = e.Graphics;
			var save = g.BeginContainer();
			try {
				g.SmoothingMode = SmoothingMode.AntiAlias;
				//填充
				using (Region region = new Region(OutLine)) {
					g.FillRegion(Brushes.White, region);
				}
				Console.WriteLine(string.Format("{0} : MouseInRegion:{1}, cboFocused:{2}, comboBox.MouseIsOn:{3}.", Name, MouseInRegion.ToString(), cboFocused.ToString(), comboBox.MouseIsOn.ToString()));
				if (MouseInRegion || cboFocused || comboBox.MouseIsOn) {
					// With HasBorder false the outline is stroked white, which blends into the
					// white fill.
					g.DrawPath(HasBorder ? hoverBorderPen : Pens.White, OutLine);
				}
				else {
					g.DrawPath(HasBorder ? normalBorderPen : Pens.White, OutLine);
				}
			}
			finally {
				g.EndContainer(save);
			}
		}

		private void comboBox_DropDown(object sender, EventArgs e) {
			if (!AdjustDropDownWidth) {
				return;
			}
			// The width starts from the current drop-down width, so this method only ever widens
			// the list.
			int maxWidth = comboBox.DropDownWidth;
			Graphics g = comboBox.CreateGraphics();
			Font font = comboBox.Font;
			int vertScrollBarWidth = comboBox.Items.Count > comboBox.MaxDropDownItems
				? SystemInformation.VerticalScrollBarWidth : 0;
			// Adds the scrollbar width when there are more items than MaxDropDownItems (10 in the
			// designer), plus 12 scaled padding. A 150-wide item with a 17-pixel scrollbar at 96
			// DPI needs 179.
			vertScrollBarWidth += DpiHelper.GetScaledValue(12, ScaleXY.X);
			int newWidth;

			// Items are cast to string, so a non-string item throws here.
			foreach (string s in ((ComboBox)sender).Items) {
				newWidth = (int)g.MeasureString(s, font).Width + vertScrollBarWidth;
				if (maxWidth < newWidth) {
					maxWidth = newWidth;
				}
			}
			g.Dispose();
			comboBox.DropDownWidth = maxWidth;
		}

		private void SetComboBoxLayout() {
			SuspendLayout();
			int gap = DpiHelper.GetScaledValue(4, ScaleXY.X);
			// Centres the combo box vertically: with Height 28 and a 24-high combo box, Top is 2.
			comboBox.Top = (Height - comboBox.Height) / 2;
			comboBox.Left = gap;
			int width = Width - gap * 2;
			// A control narrower than twice the gap leaves the combo box width unchanged.
			// Otherwise the drop-down matches the box width unless AdjustDropDownWidth is set.
			if (width > 0) {
				comboBox.Width = width;
				if (!AdjustDropDownWidth) {
					comboBox.DropDownWidth = width;
				}
			}
			ResumeLayout();
		}

		private void AddTestData() {
			comboBox.Items.Clear();
			for (int i = 0; i < 10; i++) {
				comboBox.Items.Add(i.ToString());
			}
		}

		#region Component Designer generated code

		private System.ComponentModel.IContainer components = null;
		private CustomComboBox comboBox;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.comboBox = new CustomComboBox();
			this.SuspendLayout();
			// 
			// comboBox
			// 
			this.comboBox.BackColor = Color.White;
			this.comboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.comboBox.DropDownHeight = 240;
			this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.comboBox.FormattingEnabled = true;
			this.comboBox.IntegralHeight = false;
			this.comboBox.Location = new System.Drawing.Point(24, 2);
			this.comboBox.MaxDropDownItems = 10;
			this.comboBox.Name = "comboBox";
			this.comboBox.Size = new System.Drawing.Size(144, 24);
			this.comboBox.TabIndex = 0;
			this.comboBox.DropDown += new System.EventHandler(this.comboBox_DropDown);
			// 
			// RoundDropDownList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = Color.White;
			this.Controls.Add(this.comboBox);
			this.Name = "RoundDropDownList";
			this.Size = new System.Drawing.Size(200, 28);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
