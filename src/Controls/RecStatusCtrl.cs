/*
 * Shows recording state on a rounded white panel with two labels: localised "recording" or
 * "paused" text, and elapsed time as hh:mm:ss. Setting LastUpdateTime or RecPaused updates the
 * matching label only when the value actually changes. Each update goes through a virtual hook
 * that derived controls can override. The outline path is rebuilt on every resize and painted as a
 * filled region with a border.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Zenvitor.CommUtilities;
using Zenvitor.OnlineRecorder.Utils;
using Zenvitor.ScreenCaptureImage;

namespace Zenvitor.OnlineRecorder.Controls {
	public class RecStatusCtrl : UserControl {
		private Brush backBrush = new SolidBrush(Color.FromArgb(254, 254, 254));
		private Pen borderPen = new Pen(Color.FromArgb(206, 205, 205));
		private GraphicsPath outLine = null;
		/// <summary>
		/// Starts at -1. Any value of 0 or less shows 00:00:00.
		/// </summary>
		private long lastUpdateTime = -1;
		private bool recPaused = false;

		public long LastUpdateTime {
			get {
				return lastUpdateTime;
			}
			set {
				if (lastUpdateTime != value) {
					lastUpdateTime = value;
					OnLastUpdateTimeChanged();
				}
			}
		}

		public bool RecPaused {
			get {
				return recPaused;
			}
			set {
				if (recPaused != value) {
					recPaused = value;
					OnRecPausedChanged();
				}
			}
		}

		public void UpdateStatusText() {
			lblStatus.Text = RecPaused ? Lang.Get("RecordPaused", false, false) : Lang.Get("RecordRecording", false, false);
		}

		public RecStatusCtrl() {
			InitializeComponent();
			// Must run after InitializeComponent, because it sets the label fonts.
			LoadVisualStyles();
		}

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			// Outside the designer the status label gets localised text on load. Until then it
			// keeps the designer text.
			if (!DesignMode) {
				OnLanguageChanged();
			}
		}

		protected override void OnSizeChanged(EventArgs e) {
			base.OnSizeChanged(e);
			UpdateRegion();
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			if (outLine != null) {
				using (Region region = new Region(outLine)) {
					e.Graphics.FillRegion(backBrush, region);
				}
				e.Graphics.DrawPath(borderPen, outLine);
			}
		}

		/// <summary>
		/// Both labels are AutoSize, so this keeps the status label left-aligned with the duration
		/// label whenever the duration text resizes.
		/// </summary>
		private void lblDuration_SizeChanged(object sender, EventArgs e) {
			SuspendLayout();
			lblStatus.Left = lblDuration.Left;
			ResumeLayout();
		}

		private void UpdateRegion() {
			if (outLine != null) {
				outLine.Dispose();
			}
			// The corner radius is 8 scaled for DPI. The previous path is disposed first.
			outLine = RoundedRectangle.Create2(0, 0, Width - 1, Height - 1, DpiHelper.GetScaledValue(8, ScaleXY.X));
		}

		private void UpdateRecordingTime() {
			string time = "00:00:00";
			if (LastUpdateTime > 0) {
				long hour, minute, second;
				TimeHelper.MillisecondToHourMinSec(LastUpdateTime, out hour, out minute, out second);
				// Each part is padded to two digits, so hour 1, minute 2, second 3 give
				// "01:02:03". Hours of 100 or more print in full.
				time = string.Format("{0:d2}:{1:d2}:{2:d2}", hour, minute, second);
			}
			lblDuration.Text = time;
		}

		protected virtual void OnLastUpdateTimeChanged() {
			UpdateRecordingTime();
		}

		protected virtual void OnRecPausedChanged() {
			UpdateStatusText();
		}

		private void LoadVisualStyles() {
			Font = Fonts.Font12;
			lblDuration.Font = Fonts.Font17Bold;
		}

		private void OnLanguageChanged() {
			UpdateStatusText();
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Label lblDuration;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			// The brush and pen are per-instance fields, so each control releases its own.
			if (disposing) {
				backBrush.Dispose();
				borderPen.Dispose();
				if (outLine != null) {
					outLine.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.lblStatus = new System.Windows.Forms.Label();
			this.lblDuration = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblStatus
			// 
			this.lblStatus.AutoSize = true;
			this.lblStatus.BackColor = System.Drawing.Color.Transparent;
			this.lblStatus.Location = new System.Drawing.Point(4, 3);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(41, 12);
			this.lblStatus.TabIndex = 0;
			this.lblStatus.Text = "Paused";
			this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDuration
			// 
			this.lblDuration.AutoSize = true;
			this.lblDuration.BackColor = System.Drawing.Color.Transparent;
			this.lblDuration.Location = new System.Drawing.Point(4, 19);
			this.lblDuration.Name = "lblDuration";
			this.lblDuration.Size = new System.Drawing.Size(53, 12);
			this.lblDuration.TabIndex = 1;
			this.lblDuration.Text = "00:00:00";
			this.lblDuration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblDuration.SizeChanged += new System.EventHandler(this.lblDuration_SizeChanged);
			// 
			// RecStatusCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.LightGray;
			this.Controls.Add(this.lblDuration);
			this.Controls.Add(this.lblStatus);
			this.Name = "RecStatusCtrl";
			this.Size = new System.Drawing.Size(120, 44);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
