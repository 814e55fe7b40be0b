/*
 * Uploads one video file to the cloud from a modal dialog and then offers the address it got.
 * ShowVideoUploadingForm opens the dialog, and OnShown creates the CloudUploader and starts a
 * background thread. The thread's result comes back through SafeBeginInvokeCallback to
 * OnUploadEnded, and so does each progress report. Status and saveRequested carry the outcome out
 * of the dialog, and the static method uses them to open the upgrade or save form. Closing before
 * the end cancels the upload.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using log4net;
using Zenvitor.CommUtilities;
using Zenvitor.Net.Upload;
using Zenvitor.Net.Upload.CloudService.Common;
using Zenvitor.OnlineRecorder.Controls;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// Uploads a recording to the recording cloud with progress, then shows the address it got.
    /// A full cloud space leads to the upgrade screen; showSave offers saving the file as well.
    /// </summary>
    public class VideoUploadingForm : PopupWindowForm
    {
        public static void ShowVideoUploadingForm(Form owner, string videoFile, bool showSave)
        {
            bool saveAfter;
            UploadStatus status;
            using (var form = new VideoUploadingForm(videoFile, showSave))
            {
                // Centres on the owner only when the owner can be seen; a missing, hidden or
                // minimized owner makes the dialog centre on the screen instead.
                form.StartPosition = owner != null && owner.Visible && owner.WindowState != FormWindowState.Minimized
                                         ? FormStartPosition.CenterParent
                                         : FormStartPosition.CenterScreen;
                form.Owner = owner;
                form.ShowDialog();
                // Both values are read before the using block disposes the form, and the follow-up
                // forms open only after the dialog is gone.
                saveAfter = form.saveRequested;
                status = form.Status;
            }

            // A full cloud space takes precedence over a save request; btnSave only shows after a
            // success, so the two cannot come together anyway.
            if (status == UploadStatus.SpaceFull)
            {
                FileUplaodUpgradeForm.ShowUploadVideo(owner, "");
            }
            else if (saveAfter)
            {
                FileSaveNewForm.ShowUploadVideo(owner, videoFile, true);
            }
        }

        private static ILog log = LogManager.GetLogger(typeof(VideoUploadingForm));

        private readonly string videoFile;
        private readonly bool showSave;
        private CloudUploader uploader;
        private bool saveRequested;

        private PictureBox picUpload;
        private Label lblTitle;
        private Label lblFileName;
        private Label lblProgress;
        private CustomProgressBar progressBar;
        internal TextBox txtUrl;
        private RoundButton2 btnCancel;
        private RoundButton2 btnCopyLink;
        private RoundButton2 btnSave;
        private RoundButton2 btnDone;

        internal VideoUploadingForm(string videoFile, bool showSave)
        {
            this.videoFile = videoFile;
            this.showSave = showSave;
            // Stays Cancelled unless OnUploadEnded sets another value, so closing the dialog early
            // reports a cancelled upload.
            Status = UploadStatus.Cancelled;

            InitializeComponent();
            TitleIcon = ResMgr.Table.TopIconUpload;
            picUpload.Image = ResMgr.Table.Upload;
            lblTitle.Font = Fonts.Font16;
            lblFileName.Text = Path.GetFileName(videoFile);
            OnLanguageChanged();
        }

        /// <summary>
        /// How the upload ended; Cancelled while it runs.
        /// </summary>
        internal UploadStatus Status { get; private set; }

        /// <summary>
        /// Set once the upload has ended one way or another.
        /// </summary>
        internal bool Ended { get; private set; }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            uploader = new CloudUploader();
            uploader.Progress += percent => this.SafeBeginInvokeCallback(() =>
            {
                lblProgress.Text = percent + " %";
                progressBar.Value = percent;
            });
            // IsBackground lets the process exit even if Upload is still running; the result is
            // handed back through SafeBeginInvokeCallback instead of touching controls from this
            // thread.
            var thread = new Thread(() =>
            {
                var result = uploader.Upload(videoFile);
                this.SafeBeginInvokeCallback(() => OnUploadEnded(result));
            }) { IsBackground = true };
            thread.Start();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);

            // Only an upload that is still running gets cancelled, and not when the close itself
            // was cancelled; uploader is null if the form closes before OnShown.
            if (!e.Cancel && !Ended)
            {
                uploader?.Cancel();
            }
        }

        private void OnUploadEnded(UploadResult result)
        {
            Ended = true;
            Status = result.Status;
            log.InfoFormat("Upload of {0} ended: {1}, {2} {3}", videoFile, result.Status, result.PlayUrl, result.Message);
            // Success switches the dialog to the address page and leaves it open; SpaceFull closes
            // at once so the caller can open the upgrade form; Failed shows the error before
            // closing; any other status, such as Cancelled, changes nothing.
            switch (result.Status)
            {
                case UploadStatus.Success:
                    ShowUploaded(result.PlayUrl);
                    break;
                case UploadStatus.SpaceFull:
                    DoClose();
                    break;
                case UploadStatus.Failed:
                    MessageBoxForm.Show(this, Lang.Get("UploadFailed"), Lang.Get("CommError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    DoClose();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Switches to the page with the address.
        /// </summary>
        private void ShowUploaded(string url)
        {
            picUpload.Image = ResMgr.Table.UploadOK;
            lblTitle.Text = Lang.Get("UploadCompleted");
            lblProgress.Visible = progressBar.Visible = btnCancel.Visible = false;
            txtUrl.Text = url;
            txtUrl.Visible = btnCopyLink.Visible = btnDone.Visible = true;
            btnSave.Visible = showSave;
            AcceptButton = btnDone;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DoClose();
        }

        private void btnCopyLink_Click(object sender, EventArgs e)
        {
            // A clipboard failure is only logged, and the dialog stays open.
            try
            {
                Clipboard.SetText(txtUrl.Text);
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Can not copy the link, {0}.", ex.Message);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Set before closing so that ShowVideoUploadingForm, which reads it after ShowDialog
            // returns, opens the save form.
            saveRequested = true;
            DoClose();
        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            DoClose();
        }

        private void OnLanguageChanged()
        {
            Text = Lang.Get("UploadToCloud");
            lblTitle.Text = Lang.Get("Uploading");
            btnCancel.CustomText = Lang.Get("ButtonCancel");
            btnCopyLink.CustomText = Lang.Get("CopyLink");
            btnSave.CustomText = Lang.Get("ButtonSave");
            btnDone.CustomText = Lang.Get("Done");
        }

        private void InitializeComponent()
        {
            picUpload = new PictureBox();
            lblTitle = new Label();
            lblFileName = new Label();
            lblProgress = new Label();
            progressBar = new CustomProgressBar();
            txtUrl = new TextBox();
            btnCancel = new RoundButton2();
            btnCopyLink = new RoundButton2();
            btnSave = new RoundButton2();
            btnDone = new RoundButton2();
            ((System.ComponentModel.ISupportInitialize)(picUpload)).BeginInit();
            SuspendLayout();

            picUpload.Location = new Point(228, 48);
            picUpload.Size = new Size(64, 64);
            picUpload.SizeMode = PictureBoxSizeMode.Zoom;

            lblTitle.Location = new Point(40, 124);
            lblTitle.Size = new Size(440, 30);
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;

            lblFileName.AutoEllipsis = true;
            lblFileName.Location = new Point(40, 164);
            lblFileName.Size = new Size(360, 24);
            lblFileName.TextAlign = ContentAlignment.MiddleLeft;
            lblProgress.Location = new Point(400, 164);
            lblProgress.Size = new Size(80, 24);
            lblProgress.Text = "0 %";
            lblProgress.TextAlign = ContentAlignment.MiddleRight;
            progressBar.BackColor = Color.FromArgb(234, 234, 234);
            progressBar.ForeColor = Color.FromArgb(12, 145, 212);
            progressBar.Location = new Point(40, 196);
            progressBar.Maximum = 100;
            progressBar.Minimum = 0;
            progressBar.Size = new Size(440, 4);
            progressBar.Value = 0;

            txtUrl.Location = new Point(40, 200);
            txtUrl.ReadOnly = true;
            txtUrl.Size = new Size(440, 24);
            txtUrl.Visible = false;

            btnCancel.Location = new Point(204, 272);
            btnCancel.Size = new Size(112, 36);
            btnCancel.Click += new EventHandler(btnCancel_Click);

            btnCopyLink.Location = new Point(40, 272);
            btnCopyLink.Size = new Size(136, 36);
            btnCopyLink.Visible = false;
            btnCopyLink.Click += new EventHandler(btnCopyLink_Click);
            btnSave.Location = new Point(192, 272);
            btnSave.Size = new Size(136, 36);
            btnSave.Visible = false;
            btnSave.Click += new EventHandler(btnSave_Click);
            btnDone.ColorStyle = RoundButton2.ColorStyles.Red;
            btnDone.Location = new Point(344, 272);
            btnDone.Size = new Size(136, 36);
            btnDone.Visible = false;
            btnDone.Click += new EventHandler(btnDone_Click);

            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(520, 336);
            Controls.Add(picUpload);
            Controls.Add(lblTitle);
            Controls.Add(lblFileName);
            Controls.Add(lblProgress);
            Controls.Add(progressBar);
            Controls.Add(txtUrl);
            Controls.Add(btnCancel);
            Controls.Add(btnCopyLink);
            Controls.Add(btnSave);
            Controls.Add(btnDone);
            Name = "VideoUploadingForm";
            Padding = new Padding(0, 32, 0, 0);
            TopMost = false;
            ((System.ComponentModel.ISupportInitialize)(picUpload)).EndInit();
            ResumeLayout(false);
        }
    }
}
