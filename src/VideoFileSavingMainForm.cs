/*
 * Shows progress while a video is converted and saved to a file, receiving updates through the
 * overridden VideoFileSavingForm conversion hooks. Each hook first calls the base version, then
 * posts its UI changes through SafeBeginInvokeCallback. The dialog result ends the form: OK when
 * conversion finishes without a cancel, and Cancel on error or when the user cancels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.CommUtilities;
using Zenvitor.OnlineRecorder.Controls;
using Zenvitor.WinAPI;
using log4net;

namespace Zenvitor.OnlineRecorder
{
    public partial class VideoFileSavingMainForm : VideoFileSavingForm
    {
        private ILog log = LogManager.GetLogger(typeof(VideoFileSavingMainForm));

        protected VideoFileSavingMainForm()
        {
            InitializeComponent();
            LoadVisualStyles();
        }

        public VideoFileSavingMainForm(string srcFilePath, string dstFilePath,
            long clipStartTime, long clipDuration, bool addWatermark)
            : base(srcFilePath, dstFilePath, clipStartTime, clipDuration, addWatermark)
        {
            InitializeComponent();
            LoadVisualStyles();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Localized text and layout are applied only at run time, not in the designer.
            if (!DesignMode)
            {
                OnLanguageChanged();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // A null or empty DstFileName shows an empty label.
            lblFileName.Text = string.IsNullOrEmpty(DstFileName) ? "" : DstFileName;
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            // Any answer but Yes leaves the conversion running.
            if (MessageBoxForm.Show(this,
                Lang.Get("CancelConfirm"), Lang.Get("CommConfirm"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            log.Info("User canceling converting.");
            btnStop.Enabled = false;
            // UserCanceled is set before DialogResult, so OnVideoConvertFinished later reports
            // Cancel rather than OK.
            UserCanceled = true;
            DialogResult = DialogResult.Cancel;
        }

        private void lblProgress_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the percentage label's right edge aligned with the progress bar's right edge
            // as the label's width changes.
            lblProgress.Left = progressBar.Right - lblProgress.Width;
        }

        protected override void OnVideoConvertError()
        {
            base.OnVideoConvertError();
            this.SafeBeginInvokeCallback(() =>
            {
                MessageBoxForm.Show(this, Lang.Get("ConvertFailed"), Lang.Get("CommError"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                DialogResult = DialogResult.Cancel;
            });
        }

        protected override void OnVideoConvertProcessing(double curTime, double duration)
        {
            base.OnVideoConvertProcessing(curTime, duration);

            // Cancel becomes clickable on the first progress report.
            btnStop.Enabled = true;
            // A zero or negative duration skips the update, avoiding a division by zero.
            if (duration <= 0) return;

            // Example: curTime 30 and duration 120 give 25, shown as "25.00 %", with the bar set
            // to 25 after truncation to long.
            var percent = curTime / duration * 100;
            this.SafeBeginInvokeCallback(() =>
            {
                lblProgress.Text = string.Format("{0:f2} %", percent);
                progressBar.Value = (long)percent;
            });
        }

        protected override void OnVideoConvertFinished()
        {
            base.OnVideoConvertFinished();
            this.SafeBeginInvokeCallback(() =>
            {
                btnStop.Enabled = false;
                DialogResult = UserCanceled ? DialogResult.Cancel : DialogResult.OK;
            });
        }

        private void LoadVisualStyles()
        {
            Font = Fonts.Font14;
            lblTitle.Font = Fonts.Font16;

            picSave.Image = ResMgr.Table.VideoFileSaving;
        }

        private void UpdateLayout()
        {
            this.SuspendLayout();

            lblTitle.Size = DpiHelper.GetScaledSize(305, 28);
            // Centers the title horizontally against the form's outer width.
            lblTitle.Left = (this.Width - lblTitle.Width)/2;

            this.ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            // IsGif selects the GIF wording for the title.
            lblTitle.Text = IsGif ? Lang.Get("SaveAsGif") : Lang.Get("PublishToVideoFile");
            btnStop.CustomText = Lang.Get("ButtonCancel");
            UpdateLayout();
        }
    }
}
