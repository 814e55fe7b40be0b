/*
 * Shows the progress of one save or GIF conversion in a small corner window, while the base
 * VideoFileSavingForm runs the conversion and calls the overrides here; the finished path and the
 * error path both end in DoClose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.CommUtilities;
using Zenvitor.OnlineRecorder.Controls;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// Small non-modal saving status shown in a screen corner: the file name and the progress. It
    /// closes itself at the end and raises SavingFinished with the file name when the save worked.
    /// </summary>
    public class VideoFileSavingStatusForm : VideoFileSavingForm
    {
        private Label lblFileName;
        private Label lblProgress;
        private CustomProgressBar progressBar;

        public VideoFileSavingStatusForm(string srcFilePath, string dstFilePath, long clipStartTime, long clipDuration, bool addWatermark)
            : base(srcFilePath, dstFilePath, clipStartTime, clipDuration, addWatermark)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts with an empty handler, so it can be raised with no null check.
        /// </summary>
        public event Action<string> SavingFinished = f => { };

        /// <summary>
        /// Screen point where the form's bottom-right corner goes.
        /// </summary>
        public Point BottomRight { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            Text = IsGif ? Lang.Get("SaveAsGif") : Lang.Get("PublishToVideoFile");
            lblFileName.Text = DstFileName ?? "";
            // Point.Empty means no corner was set, and the location is left alone; with
            // BottomRight (1920, 1040) and a 320 by 110 form, Location becomes (1600, 930).
            if (BottomRight != Point.Empty)
            {
                Location = new Point(BottomRight.X - Width, BottomRight.Y - Height);
            }
        }

        protected override void OnCloseButtonClick()
        {
            UserCanceled = true;
            base.OnCloseButtonClick();
        }

        protected override void OnVideoConvertProcessing(double curTime, double duration)
        {
            base.OnVideoConvertProcessing(curTime, duration);
            // A zero or negative duration would give an infinite or NaN percentage, so such
            // reports are ignored.
            if (duration <= 0)
            {
                return;
            }

            // For curTime 30 of 120 this is 25; a value of 12.7 shows as "13 %" while the cast
            // gives the bar 12.
            var percent = curTime / duration * 100;
            lblProgress.Text = string.Format("{0:f0} %", percent);
            progressBar.Value = (long)percent;
        }

        protected override void OnVideoConvertFinished()
        {
            base.OnVideoConvertFinished();
            SavingFinished(DstFileName);
            DoClose();
        }

        protected override void OnVideoConvertError()
        {
            base.OnVideoConvertError();
            MessageBoxForm.Show(this, Lang.Get("ConvertFailed"), Lang.Get("CommError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            DoClose();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            ShowTitleText = true;
            ClientSize = DpiHelper.GetScaledSize(320, 110);

            lblFileName = new Label
            {
                AutoEllipsis = true,
                Location = DpiHelper.GetScaledPoint(16, 40),
                Size = DpiHelper.GetScaledSize(220, 24),
                TextAlign = ContentAlignment.MiddleLeft
            };
            lblProgress = new Label
            {
                Location = DpiHelper.GetScaledPoint(244, 40),
                Size = DpiHelper.GetScaledSize(60, 24),
                TextAlign = ContentAlignment.MiddleRight,
                Text = "0 %"
            };
            progressBar = new CustomProgressBar
            {
                Location = DpiHelper.GetScaledPoint(16, 76),
                Size = DpiHelper.GetScaledSize(288, 4),
                Minimum = 0,
                Maximum = 100,
                Value = 0
            };
            Controls.Add(lblFileName);
            Controls.Add(lblProgress);
            Controls.Add(progressBar);
            ResumeLayout(false);
        }
    }
}
