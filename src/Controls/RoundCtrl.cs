/*
 * A base control that keeps a rounded or square GraphicsPath outline in step with its size and
 * RoundBorder. It also tracks whether the mouse lies inside that outline. Derived controls read
 * OutLine and MouseInRegion when painting, and each change of MouseInRegion invalidates.
 * CalculateOutline is virtual so subclasses can supply another shape. UpdateRegion disposes the
 * old path under a lock before storing the new one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Zenvitor.ScreenCaptureImage;
using Zenvitor.OnlineRecorder.Utils;
namespace Zenvitor.OnlineRecorder.Controls {
	public class RoundCtrl : UserControl {
		private bool mouseInRegion = false;
		private bool hasBorder = true;
		private bool roundBorder = true;
		private GraphicsPath outLine = null;
		private object outLineMutex = new object();

		[DefaultValue(true)]
		public bool HasBorder {
			get {
				return hasBorder;
			}
			set {
				if (hasBorder != value) {
					hasBorder = value;
					Invalidate();
				}
			}
		}

		[DefaultValue(true)]
		public bool RoundBorder {
			get {
				return roundBorder;
			}
			set {
				if (roundBorder != value) {
					roundBorder = value;
					// The path is rebuilt before the repaint so the new shape is drawn.
					UpdateRegion();
					Invalidate();
				}
			}
		}

		protected bool MouseInRegion {
			get {
				return mouseInRegion;
			}
			private set {
				if (mouseInRegion != value) {
					mouseInRegion = value;
					Invalidate();
				}
			}
		}

		protected GraphicsPath OutLine {
			get {
				return outLine;
			}
		}

		protected int Radius {
			get {
				// Integer half of the height, for example 14 for Height 28.
				return Height / 2;
			}
		}

		public RoundCtrl() {
			InitializeComponent();
			Font = Fonts.Font12;
		}

		protected override void OnSizeChanged(EventArgs e) {
			base.OnSizeChanged(e);
			UpdateRegion();
		}

		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);
			// Tested against the path, so the cut-off corners of a rounded outline count as
			// outside.
			MouseInRegion = outLine != null && outLine.IsVisible(e.Location);
		}

		protected override void OnMouseLeave(EventArgs e) {
			base.OnMouseLeave(e);
			MouseInRegion = false;
		}

		/// <summary>
		/// 更新鼠标状态
		/// </summary>
		protected void UpdateMouseInRegion() {
			// Uses the current cursor position, for callers whose layout changed without a mouse
			// move.
			Point location = PointToClient(Control.MousePosition);
			MouseInRegion = outLine != null && outLine.IsVisible(location);
		}

		protected virtual GraphicsPath CalculateOutline() {
			GraphicsPath path;
			if (RoundBorder) {
				// Width-1 and Height-1 keep the outline's right and bottom edges inside the client
				// area. The corner radius is 4 scaled for DPI.
				path = RoundedRectangle.Create2(0, 0, Width - 1, Height - 1, DpiHelper.GetScaledValue(4, ScaleXY.X));
			}
			else {
				path = new GraphicsPath();
				path.AddRectangle(new Rectangle(0, 0, Width - 1, Height - 1));
			}
			return path;
		}

		private void UpdateRegion() {
			// The lock serialises disposing and replacing the stored path.
			lock (outLineMutex) {
				if (outLine != null) {
					outLine.Dispose();
				}
				outLine = CalculateOutline();
			}
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			if (disposing && (outLine != null)) {
				outLine.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// RoundCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.DoubleBuffered = true;
			this.Name = "RoundCtrl";
			this.Size = new System.Drawing.Size(400, 150);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
