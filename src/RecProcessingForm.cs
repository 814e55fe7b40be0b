/*
 * Shows a small popup with one progress row per file being saved or processed. Callers pass
 * progress to UpdateStatus keyed by file path. The first call for a path creates a row, and later
 * calls only update its percent. RemoveFile drops the row and hides the form once no rows remain.
 * Each add or remove re-stacks the rows, resizes the height to fit them, and keeps the form's
 * bottom-right corner just inside BottomRight.
 */
using Zenvitor.CommUtilities;
using Zenvitor.OnlineRecorder.Controls;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// 录制完成，开始保存（串流到文件）等耗时操作时单独弹出的窗口以显示进度。
    /// </summary>
    public class RecProcessingForm : PopupFrameForm
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Keyed by file path; rows are stacked in the dictionary's enumeration order.
        /// </summary>
        private Dictionary<string, FileProcessStatusCtrl> fileStatus = new Dictionary<string, FileProcessStatusCtrl>();
        /// <summary>
        /// A row height of 48 pixels, scaled for the current DPI.
        /// </summary>
        private readonly int itemHeight = DpiHelper.GetScaledValue(48, ScaleXY.Y);

        /// <summary>
        /// The default point is used until the opener sets it; UpdateLayout places the form 8
        /// scaled pixels left of and above this point.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        // 需要根据打开此窗口的位置来显示，右下角
        public Point BottomRight { get; set; } = new Point(1024, 768);

        public RecProcessingForm()
        {
            InitializeComponent();
            Font = Fonts.Font12;
            Padding = DpiHelper.GetScaledPadding(12, 24, 12, 12);
        }

        /// <summary>
        /// 更新进度。
        /// </summary>
        public void UpdateStatus(string filePath, int percent)
        {
            // Null or empty paths are ignored, so no row is created for them.
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            if (fileStatus.ContainsKey(filePath))
            {
                FileProcessStatusCtrl ctrl = fileStatus[filePath];
                if (ctrl != null)
                {
                    ctrl.Percent = percent;
                }
            }
            else
            {
                // The label is a localized generic text, not the file path itself.
                FileProcessStatusCtrl ctrl = new FileProcessStatusCtrl
                {
                    FilePath = Lang.Get("RecordProcessing", false, false),
                    Percent = percent,
                };

                fileStatus.Add(filePath, ctrl);
                Controls.Add(ctrl);
                // Layout runs only when a row is added; percent updates alone never move or resize
                // anything.
                UpdateLayout();
            }
        }

        /// <summary>
        /// 转换完成。
        /// </summary>
        public void RemoveFile(string filePath)
        {
            // An unknown path still triggers a relayout and, when nothing is left, hides the form.
            if (fileStatus.ContainsKey(filePath))
            {
                FileProcessStatusCtrl ctrl = fileStatus[filePath];
                if (ctrl != null && Controls.Contains(ctrl))
                {
                    Controls.Remove(ctrl);
                    ctrl.Dispose();
                }

                fileStatus.Remove(filePath);
            }

            UpdateLayout();

            if (fileStatus.Count == 0)
            {
                // Hidden rather than closed, so the same instance can show new rows later.
                Hide();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!DesignMode)
            {
                OnLanguageChanged();
            }
        }

        protected override void OnCloseButtonClick()
        {
            base.OnCloseButtonClick();
            // The close button only hides the form; rows and the dictionary are kept.
            Hide();
        }

        private void UpdateLayout()
        {
            SuspendLayout();

            // With padding (12,24,12,12) and 48-pixel rows, two rows sit at y=24 and y=72, and the
            // height becomes 36 + 96 = 132.
            int y = Padding.Top;
            foreach (FileProcessStatusCtrl ctrl in fileStatus.Values)
            {
                if (ctrl != null)
                {
                    ctrl.Size = new Size(Width - Padding.Horizontal, itemHeight);
                    ctrl.Left = Padding.Left;
                    ctrl.Top = y;
                    y += ctrl.Height;
                }
            }

            Height = Padding.Vertical + itemHeight * fileStatus.Count;

            int rightBottomPadding = DpiHelper.GetScaledValue(8, ScaleXY.X);
            // Computed after Height, so the bottom edge stays fixed while the form grows or
            // shrinks upward.
            Location = new Point(BottomRight.X - rightBottomPadding - Width, BottomRight.Y - rightBottomPadding - Height);
            ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            Text = Lang.Get("PreparingVideo", false, false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RecProcessingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(400, 248);
            this.Name = "RecProcessingForm";
            this.Opacity = 0.9D;
            this.Padding = new System.Windows.Forms.Padding(12, 24, 12, 12);
            this.ShowTitleText = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "RecProcessingForm";
            this.ResumeLayout(false);
        }

        #endregion

    }
}
