using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder.Controls {
	/// <summary>
	/// Whole-number box (the width and height of the prepare toolbar). Only digits can be typed;
	/// the typed number is taken on Enter (which also raises ValueInputed) or when the box loses
	/// focus. NumValue is always kept between MinValue and MaxValue, and NumValueChanged is raised
	/// once for each change of it. SetText shows a number set from outside without raising events.
	/// </summary>
	[DefaultEvent("NumValueChanged")]
	public class RoundNumberic : RoundTextBox {
		private int numValue = 0;
		private int minValue = int.MinValue;
		private int maxValue = int.MaxValue;

		public event EventHandler NumValueChanged = (s, e) => {};
		public event EventHandler ValueInputed = (s, e) => {};

		[DefaultValue(0)]
		public int NumValue {
			get {
				return numValue;
			}
			set {
				int v = Clamp(value);
				// The text is put back in every case, so rejected input does not stay on show.
				textBox.Text = v.ToString();
				if (numValue != v) {
					numValue = v;
					NumValueChanged(this, EventArgs.Empty);
				}
			}
		}

		[DefaultValue(int.MinValue)]
		public int MinValue {
			get {
				return minValue;
			}
			set {
				minValue = value;
				if (maxValue < minValue) {
					maxValue = minValue;
				}
				KeepInRange();
			}
		}

		[DefaultValue(int.MaxValue)]
		public int MaxValue {
			get {
				return maxValue;
			}
			set {
				maxValue = value;
				if (minValue > maxValue) {
					minValue = maxValue;
				}
				KeepInRange();
			}
		}

		public RoundNumberic() {
			textBox.TextAlign = HorizontalAlignment.Center;
			textBox.Text = numValue.ToString();
			textBox.KeyPress += OnTextBoxKeyPress;
			textBox.KeyDown += OnTextBoxKeyDown;
			textBox.Leave += (s, e) => TakeInput();
		}

		/// <summary>
		/// Shows the text as it is and, when it is a number, takes it as the value (kept in range)
		/// without raising NumValueChanged.
		/// </summary>
		public void SetText(string text) {
			long value;
			if (long.TryParse(text, out value)) {
				numValue = Clamp(value);
			}
			textBox.Text = text;
		}

		private void KeepInRange() {
			int v = Clamp(numValue);
			if (v != numValue) {
				numValue = v;
				textBox.Text = v.ToString();
			}
		}

		private int Clamp(long value) {
			return (int)Math.Max(minValue, Math.Min(maxValue, value));
		}

		/// <summary>
		/// Takes the typed number; text that is no number puts the current value back.
		/// </summary>
		private void TakeInput() {
			long value;
			NumValue = long.TryParse(textBox.Text.Trim(), out value) ? Clamp(value) : numValue;
		}

		private void OnTextBoxKeyPress(object sender, KeyPressEventArgs e) {
			bool minus = e.KeyChar == '-' && minValue < 0 && textBox.SelectionStart == 0;
			if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && !minus) {
				e.Handled = true;
			}
		}

		private void OnTextBoxKeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Enter) {
				e.SuppressKeyPress = true;
				if (!ReadOnly) {
					TakeInput();
					ValueInputed(this, EventArgs.Empty);
				}
			}
		}
	}
}
