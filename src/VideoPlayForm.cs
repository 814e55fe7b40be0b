/*
 * Plays one recorded video file in a resizable window and lets the user save or upload the range
 * selected on the progress bar. Setting VideoFile builds a VideoInfo, whose frame size drives the
 * window layout, and a new VideoPlayer that draws into picPlayer; OnShown then starts playback if
 * the file exists. The player's PlayTick and PlayStateChanged events update the progress bar, the
 * time labels and the VideoPaused and playFinished flags, and those flags choose the play button's
 * images. Save and upload dialogs run through ShowSubFormWithMask, which covers the window and
 * pauses playback while they are open. Resizing and fullscreen toggles recompute the panel bounds
 * so the picture keeps the video's aspect ratio.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zenvitor.CommUtilities;
using Zenvitor.OnlineRecorder;
using Zenvitor.OnlineRecorder.BaseForms;
using Zenvitor.OnlineRecorder.Controls;
using Zenvitor.OnlineRecorder.WXFFMPEG;
using log4net;
using Point = System.Drawing.Point;

namespace Zenvitor.OnlineRecorder {
    /// <summary>
    /// Derives from MainFrameForm, whose HEADER_HEIGHT is kept as top padding so the header area
    /// stays clear of the player panels.
    /// </summary>
    public class VideoPlayForm : MainFrameForm {
        /// <summary>
        /// Shared instance, created lazily by Instance and reset to null in OnClosed so that a
        /// closed form is never handed out again.
        /// </summary>
        private static VideoPlayForm instance = null;
        private static object instMutex = new object();

        /// <summary>
        /// The lock makes concurrent first reads build one form. After OnClosed clears the field,
        /// the next read creates a new form.
        /// </summary>
        public static VideoPlayForm Instance {
            get {
                lock (instMutex) {
                    if (instance == null) {
                        instance = new VideoPlayForm();
                    }

                    return instance;
                }
            }
        }

        private ILog log = LogManager.GetLogger(typeof(VideoPlayForm));
        /// <summary>
        /// Overlay sized to the window and shown only while ShowSubFormWithMask runs a sub form.
        /// </summary>
        private MaskForm disableMask = new MaskForm();
        /// <summary>
        /// Both tooltip forms are hidden when the window moves, on a mouse-down and when the window
        /// deactivates; BindToolTipFormEvents decides when they appear.
        /// </summary>
        private SaveFileToolTipForm saveFileToolTipForm = new SaveFileToolTipForm();
        private UploadToCloudToolTipForm uploadToCloudToolTipForm = new UploadToCloudToolTipForm();
        /// <summary>
        /// Set to true by the PublishFinished handlers that PublishToVideoFile and PublishToGifFile
        /// attach.
        /// </summary>
        private bool fileSaved;
        /// <summary>
        /// Starts empty, and File.Exists fails for it, so PlayVideo and OnVideoFileChanged do
        /// nothing until a real path is assigned.
        /// </summary>
        private string videoFile = "";
        private PublishType videoPublishType;
        private VideoPlayer videoPlayer;
        private VideoInfo videoInfo;
        /// <summary>
        /// True while CalcDefaultSizeByVideo sets the window size. The SizeChanged handlers then
        /// call UpdateLayout, which skips its size pass while this is set, so the video-based
        /// layout is not overwritten halfway through.
        /// </summary>
        private bool calculatingSize;
        /// <summary>
        /// The paused flag and playFinished are kept apart. A Stopped state sets playFinished and
        /// clears paused, so PlayVideo restarts with Start instead of calling Resume.
        /// </summary>
        private bool videoPaused;
        private bool playFinished;
        private bool fullScreened;
        /// <summary>
        /// Window bounds saved on entering fullscreen. Rectangle.Empty means nothing has been saved
        /// yet, and leaving fullscreen then keeps the current bounds.
        /// </summary>
        private Rectangle boundsBeforeFullscreen = Rectangle.Empty;

        /// <summary>
        /// Only a different path triggers OnVideoFileChanged, so assigning the current path again
        /// does not rebuild the player.
        /// </summary>
        public string VideoFile {
            get { return videoFile; }
            set {
                if (videoFile != value) {
                    videoFile = value;
                    OnVideoFileChanged();
                }
            }
        }

        private PublishType VideoPublishType {
            get { return videoPublishType; }
            set { videoPublishType = value; }
        }

        [Browsable(false)]
        private bool VideoPaused {
            get { return videoPaused; }
            set {
                if (videoPaused != value) {
                    videoPaused = value;
                    OnVideoPausedChanged();
                }
            }
        }

        /// <summary>
        /// Not tied to any control: the point is the origin moved right by 8 scaled pixels.
        /// </summary>
        private Point ShareButtonSubFormLocation {
            get {
                var location = new Point(0, 0);
                location.X += DpiHelper.GetScaledValue(8, ScaleXY.X);
                return location;
            }
        }

        /// <summary>
        /// Screen point one pixel above the horizontal centre of the save button, moved right by 8
        /// scaled pixels. For example, a 25-pixel-wide button gives local (12, -1) before
        /// conversion to screen coordinates.
        /// </summary>
        private Point SaveButtonSubFormLocation {
            get {
                var location = btnVideoToSave.PointToScreen(new Point(btnVideoToSave.Width / 2, -1));
                location.X += DpiHelper.GetScaledValue(8, ScaleXY.X);
                return location;
            }
        }

        /// <summary>
        /// Changing the value runs OnFullScreendChanged once, and assigning the current value does
        /// nothing. OnVideoFileChanged relies on this when it forces the value to false.
        /// </summary>
        private bool FullScreened {
            get { return fullScreened; }
            set {
                if (fullScreened != value) {
                    fullScreened = value;
                    OnFullScreendChanged();
                }
            }
        }

        /// <summary>
        /// When false, closing the form calls AppMainForm.Instance.StartOver. When true, the form
        /// closes without that call.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        public bool Independent { get; set; }

        #region UI Windows Events

        /// <summary>
        /// The window starts TopMost so that it first appears above other windows, and OnShown
        /// clears the flag. The settings made here come after InitializeComponent, so they replace
        /// the designer's MinimumSize.
        /// </summary>
        public VideoPlayForm() {
            InitializeComponent();

            this.Icon = ResMgr.Table.AppIcon;
            this.MinimumSize = DpiHelper.GetScaledSize(360, 280);
            this.Padding = new Padding(0, HEADER_HEIGHT, 0, 0);
            this.TopMost = true;

            this.LoadVisualStyles();

            // Called once before subscribing so the texts are set at start; the handler is removed
            // again in OnClosed.
            this.OnLanguageChanged();
            LanguageHelper.LanguageChanged += OnLanguageChanged;
        }

        /// <summary>
        /// Resizing the form or the picture box reruns UpdateLayout(false). While paused, the
        /// player is refreshed on a worker task so the still frame is redrawn at the new size.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);

            this.SizeChanged += (sender, args) => {
                // Minimized windows are skipped so the layout is not computed against the
                // collapsed window size.
                if (this.WindowState != FormWindowState.Minimized) {
                    this.UpdateLayout(false);

                    // 重绘画面
                    if (this.VideoPaused) {
                        Task.Factory.StartNew(() => {
                            this.videoPlayer?.Refresh();
                        });
                    }
                }
            };

            // CalcSizeManual sets picPlayer.Bounds, which fires this handler again. The repeat
            // computes the same bounds from the same panel size, so it raises no further
            // SizeChanged.
            picPlayer.SizeChanged += ((sender, args) => {
                this.UpdateLayout(false);

                // 重绘画面
                if (this.VideoPaused) {
                    Task.Factory.StartNew(() => {
                        this.videoPlayer?.Refresh();
                    });
                }
            });

            // Only the progress bar width depends on the bottom panel's width, so a resize of the
            // panel recomputes just that.
            pnlBottom.SizeChanged += (sender, args) => {
                this.UpdateBottomLayout();
            };

            // Static event on FileSaveNewForm, so the handler must be removed in OnClosed or the
            // closed form would keep answering clip-time queries.
            FileSaveNewForm.GetClipTime += this.GetClipTime;

            // Collapsed menu height, the same value tsmiArrow_Click uses when it folds the list
            // back.
            this.cmsUpload.Height = DpiHelper.GetScaledValue(75, ScaleXY.Y);

            this.BindToolTipFormEvents();
        }

        /// <summary>
        /// The order matters. The full-range selection is made before SelectionChanged is
        /// subscribed, so the initial SelectAll does not seek the player. The button is then synced
        /// and playback started.
        /// </summary>
        protected override void OnShown(EventArgs e) {
            base.OnShown(e);

            this.TopMost = false;

            // The configuration flag makes the tip overlay appear only the first time the player
            // is shown.
            if (AppConfig.ShowPlayerTipMask) {
                this.ShowTipMask();
                AppConfig.ShowPlayerTipMask = false;
            }

            // With isLogin false, a non-VIP user sees the login reminder under the mask before
            // playback starts.
            this.ShowTrialReminder(false);

            this.UpdateLayout(false);
            this.progressBar.SelectAll();
            this.progressBar.SelectionChanged += this.progressBar_SelectionChanged;
            this.OnVideoPausedChanged();

            // The second tip flag is only cleared here; no overlay is shown for it.
            if (AppConfig.ShowPlayerTipMask2) {
                AppConfig.ShowPlayerTipMask2 = false;
            }

            // A playback failure is logged and swallowed, so the window stays open with a still
            // picture instead of failing OnShown.
            if (File.Exists(this.VideoFile)) {
                try {
                    this.PlayVideo();
                } catch (Exception ex) {
                    log.ErrorFormat("Error in start playing video, {0}, {1}.", this.VideoFile, ex.Message);
                }
            }

            // The cloud-upload tip is shown once, the first time any video is played.
            if (!AppConfig.VideoPlayed) {
                AppConfig.VideoPlayed = true;
                this.ShowCloudTip();
            }
        }

        /// <summary>
        /// The player's handlers are removed only when closing is not cancelled, so a cancelled
        /// close keeps progress updates running.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e) {
            base.OnClosing(e);

            if (!e.Cancel) {
                if (this.videoPlayer != null) {
                    this.videoPlayer.PlayTick -= this.OnVideoPlayerPlayTick;
                    this.videoPlayer.PlayStateChanged -= this.OnVideoPlayerPlayStateChanged;
                }
            }
        }

        /// <summary>
        /// Clearing instance lets Instance build a new form later. The static subscriptions are
        /// removed so that static events no longer reach this form, and the player and info objects
        /// are disposed here after their handlers were detached in OnClosing.
        /// </summary>
        protected override void OnClosed(EventArgs e) {
            base.OnClosed(e);

            instance = null;
            LanguageHelper.LanguageChanged -= OnLanguageChanged;
            FileSaveNewForm.GetClipTime -= this.GetClipTime;

            this.videoInfo?.Dispose();
            this.videoPlayer?.Dispose();

            // A dependent player hands control back to the main form, which starts over, once it
            // closes.
            if (!this.Independent) {
                AppMainForm.Instance.StartOver();
            }
        }

        protected override void OnLocationChanged(EventArgs e) {
            base.OnLocationChanged(e);

            this.saveFileToolTipForm.DirectHide();
            this.uploadToCloudToolTipForm.DirectHide();
        }

        protected override void OnCloseButtonClicked() {
            this.DoClose();
        }

        protected override void OnMouseDown(MouseEventArgs e) {
            base.OnMouseDown(e);

            this.saveFileToolTipForm.DirectHide();
            this.uploadToCloudToolTipForm.DirectHide();
        }

        /// <summary>
        /// The upload tip accepts mouse input (CanMouseOperate), so it stays open while the pointer
        /// is over it even though the main window lost focus.
        /// </summary>
        protected override void OnDeactivate(EventArgs e) {
            base.OnDeactivate(e);

            this.saveFileToolTipForm.DirectHide();

            if (this.uploadToCloudToolTipForm.Visible && !this.uploadToCloudToolTipForm.MouseInMe()) {
                this.uploadToCloudToolTipForm.DirectHide();
            }
        }

        /// <summary>
        /// Finished playback counts as "not playing". Because Stopped clears VideoPaused, PlayVideo
        /// then calls Start rather than Resume.
        /// </summary>
        private void btnPlay_Click(object sender, EventArgs e) {
            if (this.VideoPaused || this.playFinished) {
                this.PlayVideo();
            } else {
                this.PauseVideo();
            }
        }

        private void btnFullscreenPlay_Click(object sender, EventArgs e) {
            this.FullScreened = !this.FullScreened;
        }

        /// <summary>
        /// isStart says which selection handle moved. Its percentage is turned into a player
        /// position; for example, 25% of a total of 80,000 seeks to 20,000.
        /// </summary>
        private void progressBar_SelectionChanged(object sender, bool isStart) {
            if (this.videoPlayer != null) {
                this.videoPlayer.SeekTo((long) ((isStart ? progressBar.SelectionStartPercent : progressBar.SelectionEndPercent) / 100d *
                                                this.videoPlayer.TotalDuration));
                this.videoPlayer.UpdatePlayTime();
            }
        }

        /// <summary>
        /// scrollValue is used as a fraction of the total duration, so 0.5 of 80,000 seeks to
        /// 40,000. playFinished is cleared and the player is started again with Start(true).
        /// </summary>
        private void progressBar_ProcessScroll(double scrollValue) {
            if (this.videoPlayer != null) {
                this.videoPlayer.SeekTo((long) (scrollValue * this.videoPlayer.TotalDuration));
                this.playFinished = false;
                this.videoPlayer.Start(true);
                this.videoPlayer.UpdatePlayTime();
            }
        }

        private void picPlayer_DoubleClick(object sender, EventArgs e) {
            this.FullScreened = !this.FullScreened;
        }

        /// <summary>
        /// In fullscreen the bottom panel is hidden, and pointer movement near the bottom edge
        /// brings it back (see CheckFullScreenShowTopDown).
        /// </summary>
        private void picPlayer_MouseMove(object sender, MouseEventArgs e) {
            if (this.FullScreened) {
                this.CheckFullScreenShowTopDown(e.Y);
            }
        }

        private void pnlPlayer_DoubleClick(object sender, EventArgs e) {
            this.FullScreened = !this.FullScreened;
        }

        private void pnlPlayer_MouseMove(object sender, MouseEventArgs e) {
            if (this.FullScreened) {
                this.CheckFullScreenShowTopDown(e.Y);
            }
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so Escape reaches the form even when a child
        /// control has focus.
        /// </summary>
        private void VideoPlayForm_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyData == Keys.Escape) {
                this.FullScreened = false;
            }
        }

        /// <summary>
        /// Runs under the mask. A signed-out user gets the account dialog through
        /// ShowTrialReminder(true); a signed-in user gets the save dialog, followed by a reminder
        /// if the VIP status has expired.
        /// </summary>
        private void btnVideoToSave_Click(object sender, EventArgs e) {
            BehaviorStatistics.AddCount("clicks_of_save_button_at_the_editing_panel");
            this.ShowSubFormWithMask(() => {
                if (!Account.IsLogined) {
                    this.ShowTrialReminder(true);
                } else {
                    FileSaveNewForm.ShowUploadVideo(this, videoFile, true);

                    if (Account.IsVipExpired) {
                        LoginReminderForm.ShowReminder(this);
                    }
                }
            });
        }

        /// <summary>
        /// Signed-out users go to the account dialog. Otherwise UploadShowMore opens the uploading
        /// form under the mask.
        /// </summary>
        private void btnVideoToShare_Click(object sender, EventArgs e) {
            BehaviorStatistics.AddCount("clicks_of_upload_button_at_the_editing_panel");
            if (!Account.IsLogined) {
                this.ShowTrialReminder(true);
            } else {
                this.UploadShowMore();
            }
        }

        /// <summary>
        /// IsClick toggles the expanded list. Expanded shows the four cloud items at 267 scaled
        /// pixels high, collapsed hides them at 75. The menu is reopened on each click, anchored to
        /// the upload button and opening above-left.
        /// </summary>
        private void tsmiArrow_Click(object sender, EventArgs e) {
            tsmiArrow.IsClick = !tsmiArrow.IsClick;
            if (tsmiArrow.IsClick) {
                cmsUpload.Height = DpiHelper.GetScaledValue(267, ScaleXY.Y);
                tsmiVimeo.Visible = tsmiYouTube.Visible = tsmiGoogleDrive.Visible = tsmiDropbox.Visible = true;
            } else {
                cmsUpload.Height = DpiHelper.GetScaledValue(75, ScaleXY.Y);
                tsmiVimeo.Visible = tsmiYouTube.Visible = tsmiGoogleDrive.Visible = tsmiDropbox.Visible = false;
            }            
            cmsUpload.Show(btnVideoToUpload, new Point(this.Width - btnVideoToUpload.Left - 1, - btnVideoToUpload.Top), ToolStripDropDownDirection.AboveLeft);
        }

        private void tsmiShowMore_Click(object sender, EventArgs e) {
            BehaviorStatistics.AddCount("clicks_of_upload_showmore_at_the_editing_panel");
            this.UploadShowMore();
        }

        private void tsmiYouTobe_Click(object sender, EventArgs e) {
            BehaviorStatistics.AddCount("clicks_of_upload_youtube_at_the_editing_panel");
            this.VideoPublishType = PublishType.YouTube;
            this.OnPublishTypeSelected();
        }

        private void tsmiVimeo_Click(object sender, EventArgs e) {
            BehaviorStatistics.AddCount("clicks_of_upload_vimeo_at_the_editing_panel");
            this.VideoPublishType = PublishType.Vimeo;
            this.OnPublishTypeSelected();
        }

        private void tsmiGoogleDrive_Click(object sender, EventArgs e) {
            BehaviorStatistics.AddCount("clicks_of_upload_google_drive_at_the_editing_panel");
            this.VideoPublishType = PublishType.GoogleDrive;
            this.OnPublishTypeSelected();
        }

        private void tsmiDropbox_Click(object sender, EventArgs e) {
            BehaviorStatistics.AddCount("clicks_of_upload_dropbox_at_the_editing_panel");
            this.VideoPublishType = PublishType.Dropbox;
            this.OnPublishTypeSelected();
        }

        /// <summary>
        /// Every item in cmsUpload is a ToolStripMenuItemEx, so the cast in the loop holds. The
        /// arrow row is 16 scaled pixels and the others are 48. Expanded: five rows of 48 plus 16
        /// make 256, inside 267. Collapsed: ShowMore plus the arrow make 64, inside 75.
        /// </summary>
        private void cmsUpload_Resize(object sender, EventArgs e) {
            foreach (ToolStripMenuItemEx item in cmsUpload.Items) {
                item.Width = cmsUpload.Width;
                if (item.Name == "tsmiArrow") {
                    item.Height = DpiHelper.GetScaledValue(16, ScaleXY.Y);
                } else {
                    item.Height = DpiHelper.GetScaledValue(48, ScaleXY.Y);
                }
            }
        }

        #endregion

        #region UI controllers

        /// <summary>
        /// Within this class only the four cloud menu items assign VideoPublishType before calling
        /// here. A type not listed falls to default and does nothing.
        /// </summary>
        private void OnPublishTypeSelected() {
            switch (this.VideoPublishType) {
                case PublishType.VideoFile:
                    this.PublishToVideoFile();
                    break;
                case PublishType.YouTube:
                case PublishType.Vimeo:
                case PublishType.GoogleDrive:
                case PublishType.Dropbox:
                    this.PublishToThirdParty(VideoPublishType, videoFile);
                    break;
                case PublishType.GifFile:
                    this.PublishToGifFile();
                    break;
                case PublishType.QGen:
                    this.PublishToQGen();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Stops if the sign-up tip ends with no choice or with a failed sign-up. Otherwise it
        /// exports the current selection using the configured output format.
        /// </summary>
        private void PublishToVideoFile() {
            if (!this.ShowSignUpTip()) {
                return;
            }

            var filePublisher = this.CreateFilePublisher();
            filePublisher.PublishFinished += (o, s) => {
                this.fileSaved = true;
            };

            if (filePublisher == null) {
                return;
            }

            filePublisher.Publish(this);
        }

        /// <summary>
        /// Each cloud type gets its own publisher. Any other type leaves publisher null, and the
        /// method then does nothing.
        /// </summary>
        private void PublishToThirdParty(PublishType pubType, string filePath) {
            VideoPublisher publisher = null;
            switch (pubType) {
                case PublishType.YouTube:
                    publisher = new YouTubePublisher();
                    break;
                case PublishType.Vimeo:
                    publisher = new VimeoPublisher();
                    break;
                case PublishType.GoogleDrive:
                    publisher = new GoogleDrivePublisher();
                    break;
                case PublishType.Dropbox:
                    publisher = new DropBoxPublisher();
                    break;
                default:
                    break;
            }

            if (publisher != null) {
                publisher.OrignalFilePath = filePath;
                publisher.Publish(this);
            }
        }

        /// <summary>
        /// Uses the same sign-up gate and selection as PublishToVideoFile, but requests GIF output.
        /// </summary>
        private void PublishToGifFile() {
            if (!this.ShowSignUpTip()) {
                return;
            }

            var filePublisher = this.CreateFilePublisher();
            filePublisher.FileFormat = "GIF";
            filePublisher.PublishFinished += (o, s) => {
                this.fileSaved = true;
            };

            // SelectedRangeDuration is in milliseconds, so 300 * 1000 is the threshold. A 400,000
            // ms range opens the limit dialog, while 300,000 exactly does not.
            if (filePublisher.SelectedRangeDuration > 300 * 1000) {
                // 超过5分钟，提示用户是否要输出全部
                var limitForm = new GifLimitForm();
                if (limitForm.ShowDialog(this) != DialogResult.OK) {
                    return;
                } else {
                    // Confirming does not keep GIF: the export switches to the configured video
                    // file format. Any other dialog result abandons the export.
                    filePublisher.FileFormat = AppConfig.OutputVideoFileFormat;
                }
            }

            filePublisher?.Publish(this);
        }


        /// <summary>
        /// Passes the raw selection (GetSelection with all false) to the QGen publisher. Unlike
        /// CreateFilePublisher, there is no sign-up check and no fallback to the full duration.
        /// </summary>
        private void PublishToQGen()
        {
            QGenPublisher qgen = new QGenPublisher();
            long start;
            long duration;
            progressBar.GetSelection(out start, out duration, false);
            qgen.OrignalFilePath = VideoFile;
            qgen.SelectedRangeStart = start;
            qgen.SelectedRangeDuration = duration;
            qgen.Publish(this);
        }
        #endregion

        #region Player

        /// <summary>
        /// Builds a file publisher from the progress-bar selection and the app's output settings,
        /// with watermarking off. onStatus switches the publisher to its status form type.
        /// </summary>
        private FilePublisher CreateFilePublisher(bool onStatus = false) {
            long selectedStart;
            long selectedDuration;
            progressBar.GetSelection(out selectedStart, out selectedDuration, false);

            var filePublisher = new FilePublisher();
            filePublisher.OrignalFilePath = this.videoFile;
            filePublisher.FileDir = AppConfig.OutputAutoSaveDir;
            filePublisher.FileFormat = AppConfig.OutputVideoFileFormat;
            filePublisher.AddWatermark = false;
            if (onStatus) {
                filePublisher.UIFormType = FilePublisher.FormType.Status;
            }

            // Durations are in the player's units (milliseconds, as PlayTick's division by 1000
            // shows). With no player, long.MaxValue stands in for the total.
            long totalDuration = videoPlayer != null ? videoPlayer.TotalDuration : long.MaxValue;
            // A zero or negative selection length means "to the end", so the duration becomes the
            // whole video. For example, start 0 and duration 0 with a total of 80,000 gives a
            // range of 0 to 80,000.
            if (selectedDuration > 0) {
                filePublisher.SelectedRangeStart = selectedStart;
                filePublisher.SelectedRangeDuration = selectedDuration;
            } else {
                filePublisher.SelectedRangeStart = selectedStart;
                filePublisher.SelectedRangeDuration = totalDuration;
            }

            // Only an export of the complete video keeps the source file's name. Any sub-range,
            // such as start 5,000, gets a date-time name instead.
            if (filePublisher.SelectedRangeStart == 0 && filePublisher.SelectedRangeDuration == totalDuration) {
                filePublisher.FileTitle = Path.GetFileNameWithoutExtension(this.videoFile);
            } else {
                filePublisher.FileTitle = FileNameHelper.GenerateFileName(FileNameRule.Datetime);
            }

            // Without a VideoInfo, the publisher's width and height keep their defaults.
            if (this.videoInfo != null) {
                filePublisher.VideoWidth = this.videoInfo.VideoImageWidth;
                filePublisher.VideoHeight = this.videoInfo.VideoImageHeight;
            }

            return filePublisher;
        }

        /// <summary>
        /// Answers FileSaveNewForm's GetClipTime event. It reports the progress bar's total and
        /// forwards the all flag to GetSelection.
        /// </summary>
        private void GetClipTime(out long start, out long duration, bool all, out double time) {
            time = progressBar.TotalDuration;
            progressBar.GetSelection(out start, out duration, all);
        }

        // Play

        private void PlayVideo() {
            // A missing file leaves the flags and button untouched.
            if (!File.Exists(this.VideoFile)) {
                return;
            }

            if (this.videoPlayer != null) {
                // The player window handle is reassigned on every call, so drawing always targets
                // picPlayer's current handle.
                this.videoPlayer.PlayerWindow = picPlayer.Handle;

                // Paused playback resumes. A fresh or finished video is started, with the volume
                // set to 100.
                if (this.VideoPaused) {
                    this.videoPlayer.Resume();
                } else {
                    this.log.InfoFormat("Start play video: {0}.", this.VideoFile);
                    this.videoPlayer.Start();
                    this.videoPlayer.SetVolume(100);
                }

                // Flags are cleared before UpdatePlayButton so the button shows the pause images.
                this.VideoPaused = false;
                this.playFinished = false;

                this.UpdatePlayButton();
            }
        }

        private void PauseVideo() {
            // Does nothing while no player exists, like PlayVideo.
            if (this.videoPlayer == null) {
                return;
            }

            this.videoPlayer.Pause();
            this.VideoPaused = true;
        }

        /// <summary>
        /// Integer division turns milliseconds into whole seconds, so 65,500 ms shows as 65
        /// seconds, both on the progress bar and in the labels.
        /// </summary>
        private void OnVideoPlayerPlayTick(long curTime, long totalDuration) {
            progressBar.SetPlayingProgress((curTime / 1000), (totalDuration / 1000));
            lblCurTime.Text = TimeHelper.SecondToFormattedTime(curTime / 1000, true);
            lblTotalTime.Text = TimeHelper.SecondToFormattedTime(totalDuration / 1000, true);
        }

        /// <summary>
        /// Maps player states onto the pause and finished flags inside SafeInvokeCallback. On
        /// Stopped, the picture box shows the video's first image.
        /// </summary>
        private void OnVideoPlayerPlayStateChanged(VideoPlayer.PlayState state) {
            if (videoPlayer == null) {
                return;
            }

            // The first-image path is fetched outside the callback and captured by it; it is only
            // requested for Stopped.
            string firstImage = null;
            if (state == VideoPlayer.PlayState.Stopped) {
                firstImage = videoInfo?.GetFirstImage();
            }

            this.SafeInvokeCallback(() => {
                switch (state) {
                    case VideoPlayer.PlayState.Stopped:
                        this.VideoPaused = false;
                        this.playFinished = true;
                        this.UpdatePlayButton();

                        if (!string.IsNullOrEmpty(firstImage)) {
                            // The previous image is disposed before it is replaced, so its bitmap
                            // resources are released.
                            picPlayer.Image?.Dispose();
                            picPlayer.Image = ImageHelper.ImageFromFile(firstImage);
                        }

                        break;
                    case VideoPlayer.PlayState.Playing:
                        this.VideoPaused = false;
                        break;
                    case VideoPlayer.PlayState.Paused:
                        this.VideoPaused = true;
                        break;
                    default:
                        break;
                }
            });
        }

        private void OnVideoPausedChanged() {
            this.UpdatePlayButton();
        }

        /// <summary>
        /// A missing file keeps the previous info and player. Otherwise a new VideoInfo is built
        /// first, because its frame size drives UpdateLayout(true) at the end.
        /// </summary>
        private void OnVideoFileChanged() {
            if (!File.Exists(VideoFile)) {
                return;
            }

            videoInfo?.Dispose();
            videoInfo = new VideoInfo(this.VideoFile);
            videoInfo.Initialize();

            log.InfoFormat(this.videoInfo.ToString());

            // The old player is stopped and disposed before its replacement takes the field. Its
            // handlers are not detached here.
            if (this.videoPlayer != null) {
                this.videoPlayer.Stop();
                this.videoPlayer.Dispose();
            }

            this.videoPlayer = new VideoPlayer(this.VideoFile);
            // Handlers are attached before Initialize, then fullscreen is left and the window is
            // resized to fit the new video.
            this.videoPlayer.PlayTick += this.OnVideoPlayerPlayTick;
            this.videoPlayer.PlayStateChanged += this.OnVideoPlayerPlayStateChanged;
            this.videoPlayer.Initialize();

            this.FullScreened = false;
            this.UpdateLayout(true);
        }

        #endregion

        #region Fullscreen UI

        /// <summary>
        /// Entering fullscreen hides the bottom panel but lets it auto-show, drops the header
        /// padding, saves the bounds, covers the whole screen (not just the working area) and sets
        /// TopMost. Leaving reverses each of these.
        /// </summary>
        private void OnFullScreendChanged() {
            pnlBottom.Visible = !FullScreened;
            pnlBottom.EnableAutoShowHide = FullScreened;
            if (this.FullScreened) {
                this.boundsBeforeFullscreen = this.Bounds;
                this.Padding = new Padding(this.Padding.Left, 0, this.Padding.Right, 0);
                var screenBounds = ScreenHelper.GetCurrentScreenBounds(this);
                this.Location = screenBounds.Location;
                // The assignment runs right to left: MaximumSize is raised to the full screen size
                // first, so Size can exceed the working-area limit set on the way out.
                this.Size = this.MaximumSize = screenBounds.Size;
                this.TopMost = true;
            } else {
                this.MaximumSize = ScreenHelper.GetCurrentScreenWorkingArea(this).Size;
                if (this.boundsBeforeFullscreen != Rectangle.Empty) {
                    this.Bounds = this.boundsBeforeFullscreen;
                }

                // Only the top padding is restored; the bottom padding is kept as it is.
                this.Padding = new Padding(this.Padding.Left, HEADER_HEIGHT, this.Padding.Right, this.Padding.Bottom);

                this.TopMost = false;
            }

            // The progress bar is repainted and the layout recomputed after the bounds change, so
            // the player area picks up the freed or restored bottom space.
            this.progressBar.Refresh();

            this.UpdateLayout(false);
        }

        /// <summary>
        /// The bottom band is the client height minus the panel height. With a client height of
        /// 1080 and a 66-pixel panel, any y above 1014 shows the panel.
        /// </summary>
        private void CheckFullScreenShowTopDown(int y) {
            if (!pnlBottom.Visible) {
                if (y > this.ClientRectangle.Height - pnlBottom.Height) {
                    pnlBottom.AutoShow(true);
                }
            }
        }

        #endregion

        #region Share and Save

        /// <summary>
        /// Each tooltip's OnShowTime fires after a delay and shows the tip only if the pointer is
        /// still on its button. Entering one button hides the other tip. Leaving the save button
        /// hides its tip at once, while the upload tip gets a delayed hide (HideDelay 1), since it
        /// accepts mouse input and the user may move onto it.
        /// </summary>
        private void BindToolTipFormEvents() {
            saveFileToolTipForm.Owner = this;
            saveFileToolTipForm.OnShowTime += () => {
                if (btnVideoToSave.MouseInMe()) {
                    var location = new Point(btnVideoToSave.Width / 2, -1);
                    location = btnVideoToSave.PointToScreen(location);
                    saveFileToolTipForm.ShowAt(NoActiveShadowedForm.LocationReference.BottomCenter, location, this);
                }
            };
            btnVideoToSave.MouseEnter += (o, args) => {
                this.uploadToCloudToolTipForm.StartHide();
                this.saveFileToolTipForm.StartShow();
            };
            btnVideoToSave.MouseLeave += (o, args) => {
                if (!this.saveFileToolTipForm.MouseInMe()) {
                    this.saveFileToolTipForm.DirectHide();
                }
            };

            uploadToCloudToolTipForm.Owner = this;
            uploadToCloudToolTipForm.HideDelay = 1;
            uploadToCloudToolTipForm.CanMouseOperate = true;
            uploadToCloudToolTipForm.OnShowTime += () => {
                if (btnVideoToUpload.MouseInMe()) {
                    this.ShowCloudTip();
                }
            };
            btnVideoToUpload.MouseEnter += (o, args) => {
                this.saveFileToolTipForm.DirectHide();
                this.uploadToCloudToolTipForm.StartShow();
            };
            btnVideoToUpload.MouseLeave += (o, args) => {
                if (!this.uploadToCloudToolTipForm.MouseInMe()) {
                    this.uploadToCloudToolTipForm.StartHide();
                }
            };

            // Only direct children are wired: picPlayer under pnlPlayer, and the buttons, labels
            // and progress bar under pnlBottom. Deeper nesting would get no handler.
            foreach (var con in new Control[] {this, pnlPlayer, pnlBottom}) {
                foreach (Control control in con.Controls) {
                    control.MouseDown += (o, args) => {
                        this.saveFileToolTipForm.DirectHide();
                        this.uploadToCloudToolTipForm.DirectHide();
                    };
                }
            }
        }

        /// <summary>
        /// The tip is anchored by its bottom centre, one pixel above the middle of the upload
        /// button, converted to screen coordinates.
        /// </summary>
        private void ShowCloudTip() {
            var location = new Point(btnVideoToUpload.Width / 2, -1);
            location = btnVideoToUpload.PointToScreen(location);
            uploadToCloudToolTipForm.ShowAt(NoActiveShadowedForm.LocationReference.BottomCenter, location, this);
        }

        /// <summary>
        /// Returns true if signed in, or if the user chose NextTime. Returns false when the tip is
        /// closed without a choice (None), or when SignUp ends without a login.
        /// </summary>
        private bool ShowSignUpTip() {
            if (!Account.IsLogined) {
                var form = new SignUpTipForm();
                form.ShowDialog(this);
                var act = form.SelectedAct;
                // SelectedAct is read before Dispose, so the choice survives the form being
                // released.
                form.Dispose();
                if (act == SignUpTipForm.Act.None) {
                    return false;
                } else if (act == SignUpTipForm.Act.SignUp) {
                    // The SignUp choice counts only if the account is actually signed in
                    // afterwards.
                    if (!Account.IsLogined) {
                        return false;
                    }
                }
            }

            return true;
        }

        #endregion

        #region Mask

        /// <summary>
        /// The overlay covers the window. Its first rectangle sits at the play button's position
        /// but uses btnVideoToSave's size, grown by 4 scaled pixels on each side. The two points
        /// mark the progress bar's ends, converted to this form's client coordinates, and the
        /// second rectangle frames the upload button. ShowDialog blocks until the overlay closes.
        /// </summary>
        private void ShowTipMask() {
            var tipForm = new VideoPlayTipForm();
            tipForm.Bounds = this.Bounds;
            int margin = DpiHelper.GetScaledValue(4, ScaleXY.X);
            var rect = new Rectangle(this.PointToClient(btnPlay.PointToScreen(new Point(0, 0))), btnVideoToSave.Size);
            rect.Inflate(margin, margin);
            tipForm.TargetRect1 = rect;

            tipForm.TargetPoint1 = this.PointToClient(progressBar.PointToScreen(progressBar.LeftProgressPoint));
            tipForm.TargetPoint2 = this.PointToClient(progressBar.PointToScreen(progressBar.RightProgressPoint));

            rect = new Rectangle(this.PointToClient(btnVideoToUpload.PointToScreen(new Point(0, 0))),
                                 btnVideoToUpload.Size);
            rect.Inflate(margin, margin);
            tipForm.TargetRect2 = rect;

            tipForm.ShowDialog();
        }

        /// <summary>
        /// Same overlay with only the two progress-bar points set.
        /// </summary>
        private void ShowTipMask2() {
            var tipForm = new VideoPlayTipForm();
            tipForm.Bounds = this.Bounds;

            tipForm.TargetPoint1 = this.PointToClient(progressBar.PointToScreen(progressBar.LeftProgressPoint));
            tipForm.TargetPoint2 = this.PointToClient(progressBar.PointToScreen(progressBar.RightProgressPoint));

            tipForm.ShowDialog();
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Shows play images while paused or finished, and pause images while playing.
        /// </summary>
        private void UpdatePlayButton() {
            if (this.VideoPaused || this.playFinished) {
                btnPlay.SetImages(ResMgr.Table.PlayerVideoPlayNormal, ResMgr.Table.PlayerVideoPlayHover,
                                  ResMgr.Table.PlayerVideoPlayDown);
                btnPlay.TooltipText = Lang.Get("RecordPlay");
            } else {
                btnPlay.SetImages(ResMgr.Table.PlayerVideoPauseNormal, ResMgr.Table.PlayerVideoPauseHover,
                                  ResMgr.Table.PlayerVideoPauseDown);
                btnPlay.TooltipText = Lang.Get("RecordPause");
            }
        }

        /// <summary>
        /// showSave is passed through to VideoUploadingForm. The VIP-expired reminder follows the
        /// uploading form inside the same mask.
        /// </summary>
        private void UploadShowMore(bool showSave = true) {
            this.ShowSubFormWithMask(() => {
                VideoUploadingForm.ShowVideoUploadingForm(this, this.VideoFile, showSave);

                if (Account.IsVipExpired) {
                    LoginReminderForm.ShowReminder(this);
                }
            });
        }

        /// <summary>
        /// VIP users never see anything. With isLogin true, a signed-in user is also skipped.
        /// Otherwise the account dialog (isLogin) or the login reminder opens under the mask.
        /// </summary>
        private void ShowTrialReminder(bool isLogin) {
            if (Account.IsVip) {
                return;
            } else {
                if (isLogin && Account.IsLogined) {
                    return;
                }

                this.ShowSubFormWithMask(() => {
                    if (isLogin) {
                        Account.DisplayAccount(0);
                    } else {
                        LoginReminderForm.ShowReminder(this);
                    }
                });
            }
        }

        /// <summary>
        /// The mask covers the window's current bounds. Playback is paused only if it was Playing,
        /// and the finally block removes the mask and resumes only a video paused here, even when
        /// the callback throws. A video the user had already paused stays paused.
        /// </summary>
        private void ShowSubFormWithMask(Action showSubFormCallback) {
            this.disableMask.Bounds = this.Bounds;
            this.disableMask.Owner = this;
            this.disableMask.Visible = true;


            bool pausedCurVideo = false;
            try {
                if (this.videoPlayer?.CurPlayState == VideoPlayer.PlayState.Playing) {
                    this.videoPlayer.Pause();
                    pausedCurVideo = true;
                }

                showSubFormCallback?.Invoke();
            } finally {
                this.disableMask.Visible = false;

                if (pausedCurVideo) {
                    this.videoPlayer?.Resume();
                }
            }
        }

        #endregion

        #region UI Related

        /// <summary>
        /// Applies custom images and fonts. The menu renderer is given 48x48 scaled icons, and the
        /// arrow item its own 16x16 size.
        /// </summary>
        private void LoadVisualStyles() {
            this.cmsUpload.Renderer = new NotifyIconToolStripRender {ImageSize = DpiHelper.GetScaledSize(48, 48)};

            this.btnPlay.BackColor = this.progressBar.BackColor = this.btnVideoToSave.BackColor = this.btnVideoToUpload.BackColor = Color.Transparent;

            btnPlay.SetImages(ResMgr.Table.PlayerVideoPlayNormal, ResMgr.Table.PlayerVideoPlayHover,
                              ResMgr.Table.PlayerVideoPlayDown);
            btnVideoToSave.SetImages(ResMgr.Table.ButtonVideoToSaveNormal, ResMgr.Table.ButtonVideoToSaveHover,
                                     ResMgr.Table.ButtonVideoToSaveDown);
            btnVideoToUpload.SetImages(ResMgr.Table.ButtonVideoToCloundNormal, ResMgr.Table.ButtonVideoToCloundHover,
                                       ResMgr.Table.ButtonVideoToCloundDown);

            tsmiShowMore.SetImages(ResMgr.Table.UploadToFirst, ResMgr.Table.UploadToFirstHover);
            tsmiShowMore.Font = Fonts.Font14;

            tsmiVimeo.SetImages(ResMgr.Table.Vimeo, ResMgr.Table.VimeoHover);
            tsmiVimeo.Font = Fonts.Font14;

            tsmiYouTube.SetImages(ResMgr.Table.Youtube, ResMgr.Table.YoutubeHover);
            tsmiYouTube.Font = Fonts.Font14;

            tsmiGoogleDrive.SetImages(ResMgr.Table.Googledrive, ResMgr.Table.GoogledriveHover);
            tsmiGoogleDrive.Font = Fonts.Font14;

            tsmiDropbox.SetImages(ResMgr.Table.Dropbox, ResMgr.Table.DropboxHover);
            tsmiDropbox.Font = Fonts.Font14;

            tsmiArrow.ImageSize = DpiHelper.GetScaledSize(16, 16);
            tsmiArrow.SetImages(ResMgr.Table.ArrowList, ResMgr.Table.ArrowListhover);
        }

        /// <summary>
        /// Layout is suspended around the whole pass. The size calculations are skipped while
        /// CalcDefaultSizeByVideo is running, but the menu width is set on every call.
        /// </summary>
        private void UpdateLayout(bool byVideoSize) {
            this.SuspendLayout();

            if (!this.calculatingSize) {
                if (byVideoSize) {
                    this.CalcDefaultSizeByVideo();
                } else {
                    this.CalcSizeManual();
                }

                // The bottom panel is given the window width minus the horizontal padding, then
                // its progress bar is resized.
                pnlBottom.Width = this.Width - this.Padding.Horizontal;
                this.UpdateBottomLayout();
            }

            cmsUpload.Width = DpiHelper.GetScaledValue(153, ScaleXY.X);

            this.ResumeLayout();
        }

        /// <summary>
        /// The progress bar fills the gap between the play button and the save button, less two
        /// scaled 22-pixel margins. With the designer values (save Left 872, play Right 48) and no
        /// scaling, that is 872 - 48 - 44 = 780.
        /// </summary>
        private void UpdateBottomLayout() {
            pnlBottom.SuspendLayout();

            int margin = DpiHelper.GetScaledValue(22, ScaleXY.X);
            progressBar.Width = btnVideoToSave.Left - btnPlay.Right - margin * 2;


            pnlBottom.ResumeLayout();
        }

        /// <summary>
        /// Picks the window size from the video frame. The player area limits are the minimum
        /// window size, or the screen's working area, minus padding and the bottom panel. There are
        /// three cases: a frame that fits is shown 1:1, a smaller one is fitted into the minimum
        /// window, and a larger one is fitted into the working area. calculatingSize is held true
        /// across every exit.
        /// </summary>
        private void CalcDefaultSizeByVideo() {
            this.calculatingSize = true;

            // Without usable frame dimensions, the window takes its minimum size and both panels
            // fill the player area.
            if (videoInfo == null || videoInfo.VideoImageWidth <= 0 || videoInfo.VideoImageHeight <= 0) {
                this.Size = this.MinimumSize;
                this.pnlPlayer.Bounds = new Rectangle(this.Padding.Left, this.Padding.Top,
                                                      this.Width - this.Padding.Horizontal,
                                                      this.Height - this.Padding.Vertical - pnlBottom.Height);
                this.picPlayer.Bounds = new Rectangle(0, 0, pnlPlayer.Width, pnlPlayer.Height);
                this.calculatingSize = false;
                return;
            }

            int videoWidth = videoInfo.VideoImageWidth;
            int videoHeight = videoInfo.VideoImageHeight;

            Size minPlayerSize = new Size(this.MinimumSize.Width - this.Padding.Horizontal,
                                          this.MinimumSize.Height - this.Padding.Vertical - pnlBottom.Height);
            Rectangle screenWorkingArea = ScreenHelper.GetCurrentScreenWorkingArea(this);
            Size maxPlayerSize = new Size(screenWorkingArea.Width - this.Padding.Horizontal,
                                          screenWorkingArea.Height - this.Padding.Vertical - pnlBottom.Height);
            // The frame fits both limits, so the window wraps it exactly: frame plus padding, plus
            // the bottom panel height.
            if (videoWidth >= minPlayerSize.Width && videoWidth <= maxPlayerSize.Width &&
                videoHeight >= minPlayerSize.Height && videoHeight <= maxPlayerSize.Height) {
                this.Size = new Size(videoWidth + this.Padding.Horizontal,
                                     videoHeight + this.Padding.Vertical + pnlBottom.Height);
                this.pnlPlayer.Bounds = new Rectangle(this.Padding.Left, this.Padding.Top,
                                                      this.Width - this.Padding.Horizontal,
                                                      this.Height - this.Padding.Vertical - pnlBottom.Height);
                this.picPlayer.Bounds = new Rectangle(0, 0, pnlPlayer.Width, pnlPlayer.Height);
                this.calculatingSize = false;
                return;
            }

            // Either dimension below the minimum lands here, even if the other is over the
            // maximum, as with a 4000x100 frame. The frame is fitted by aspect ratio: a 320x240
            // frame (ratio 1.33) in a 360x200 area (ratio 1.8) is bounded by height, giving
            // 266x200.
            if (videoWidth < minPlayerSize.Width || videoHeight < minPlayerSize.Height) {
                this.Size = this.MinimumSize;
                float videoAspectRatio = (float) videoWidth / videoHeight;
                if (videoAspectRatio > (float) minPlayerSize.Width / minPlayerSize.Height) {
                    this.pnlPlayer.Width = minPlayerSize.Width;
                    this.pnlPlayer.Height = (int) (this.pnlPlayer.Width / videoAspectRatio);
                } else {
                    this.pnlPlayer.Height = minPlayerSize.Height;
                    this.pnlPlayer.Width = (int) (this.pnlPlayer.Height * videoAspectRatio);
                }

                // Centred horizontally in the window, and vertically within the player area below
                // the top padding.
                this.pnlPlayer.Location = new Point((this.Size.Width - this.pnlPlayer.Width) / 2,
                                                    this.Padding.Top + (minPlayerSize.Height - this.pnlPlayer.Height) /
                                                    2);
                this.picPlayer.Bounds = new Rectangle(0, 0, pnlPlayer.Width, pnlPlayer.Height);
                this.calculatingSize = false;
                return;
            }


            // Larger frames make the window fill the working area. A 3840x2160 frame (ratio 1.78)
            // in a 1920x960 area (ratio 2.0) is bounded by height, giving 1706x960.
            this.Size = screenWorkingArea.Size;

            float videoAspectRatio2 = (float) videoWidth / videoHeight;
            if (videoAspectRatio2 > (float) maxPlayerSize.Width / maxPlayerSize.Height) {
                this.pnlPlayer.Width = maxPlayerSize.Width;
                this.pnlPlayer.Height = (int) (this.pnlPlayer.Width / videoAspectRatio2);
            } else {
                this.pnlPlayer.Height = maxPlayerSize.Height;
                this.pnlPlayer.Width = (int) (this.pnlPlayer.Height * videoAspectRatio2);
            }

            this.pnlPlayer.Location = new Point((this.Size.Width - this.pnlPlayer.Width) / 2,
                                                this.Padding.Top + (maxPlayerSize.Height - this.pnlPlayer.Height) / 2);
            this.picPlayer.Bounds = new Rectangle(0, 0, pnlPlayer.Width, pnlPlayer.Height);
            this.calculatingSize = false;
        }

        /// <summary>
        /// The player panel fills the client area below the header, and above the bottom panel
        /// unless in fullscreen. The picture box is then fitted inside it by the video's aspect
        /// ratio, or fills the panel when no frame size is known.
        /// </summary>
        private void CalcSizeManual() {
            Rectangle playerBounds = new Rectangle(this.Padding.Left, this.Padding.Top,
                                                   this.Width - this.Padding.Horizontal,
                                                   this.Height - this.Padding.Vertical -
                                                   (this.FullScreened ? 0 : pnlBottom.Height));
            this.pnlPlayer.Bounds = playerBounds;
            if (videoInfo == null || videoInfo.VideoImageWidth <= 0 || videoInfo.VideoImageHeight <= 0) {
                this.picPlayer.Bounds = playerBounds;
                return;
            }

            int videoWidth = videoInfo.VideoImageWidth;
            int videoHeight = videoInfo.VideoImageHeight;

            int displayWidth;
            int displayHeight;
            // If the frame is smaller than the panel in either dimension, it is scaled to fit and
            // centred. For example, 640x480 in a 800x400 panel (ratio 2.0 against 1.33) is bounded
            // by height, giving 533x400.
            if (videoWidth < this.pnlPlayer.Width || videoHeight < this.pnlPlayer.Height) {
                float ratio = (float) videoWidth / videoHeight;
                if (ratio > (float) this.pnlPlayer.Width / this.pnlPlayer.Height) {
                    displayWidth = this.pnlPlayer.Width;
                    displayHeight = (int) (displayWidth / ratio);
                } else {
                    displayHeight = this.pnlPlayer.Height;
                    displayWidth = (int) (displayHeight * ratio);
                }

                this.picPlayer.Bounds = new Rectangle((this.pnlPlayer.Width - displayWidth) / 2,
                                                      (this.pnlPlayer.Height - displayHeight) / 2,
                                                      displayWidth, displayHeight);
                this.calculatingSize = false;
            } else {
                float ratio = (float) videoWidth / videoHeight;
                if (ratio > (float) this.pnlPlayer.Width / this.pnlPlayer.Height) {
                    // The bounding side is first rounded down to even, and the derived side is
                    // then raised to even if odd. A 1920x1080 frame in a 1001x600 panel gives
                    // width 1000 and height (int)562.4 = 562.
                    displayWidth = this.pnlPlayer.Width / 2 * 2;
                    displayHeight = (int) (displayWidth / ratio);
                } else {
                    displayHeight = this.pnlPlayer.Height / 2 * 2;
                    displayWidth = (int) (displayHeight * ratio);
                }

                if (displayWidth % 2 == 1) {
                    displayWidth++;
                }

                if (displayHeight % 2 == 1) {
                    displayHeight++;
                }

                this.picPlayer.Bounds = new Rectangle((this.Size.Width - displayWidth) / 2,
                                                      (this.pnlPlayer.Height - displayHeight) / 2,
                                                      displayWidth, displayHeight);
            }
        }

        /// <summary>
        /// Reapplies translated texts. The upload menu's first item shows the application's short
        /// name rather than a translated string.
        /// </summary>
        private void OnLanguageChanged() {
            this.Text = Lang.Get("SaveRecording");
            tsmiShowMore.Text = App.ShortName;
            btnPlay.TooltipText = Lang.Get("RecordPlay");
        }
        #endregion

        #region Windows Form Designer generated code

        private IContainer components;
        private ImageButton btnPlay;
        private PlayerProgressBar progressBar;
        private PictureBox picPlayer;
        private AutoHidePanel pnlBottom;
        private Panel pnlPlayer;
        private ImageButton btnVideoToUpload;
        private ImageButton btnVideoToSave;
        private Label lblTotalTime;
        private Label lblCurTime;
        private ContextMenuStrip cmsUpload;
        private ToolStripMenuItemEx tsmiShowMore;
        private ToolStripMenuItemEx tsmiYouTube;
        private ToolStripMenuItemEx tsmiGoogleDrive;
        private ToolStripMenuItemEx tsmiDropbox;
        private ToolStripMenuItemEx tsmiVimeo;
        private ToolStripMenuItemEx tsmiArrow;

        /// <summary>
        /// components owns cmsUpload, so disposing it releases the context menu.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout at 96 DPI with AutoScaleMode.Dpi. The constructor later replaces
        /// MinimumSize and Padding, and UpdateLayout recomputes most bounds at runtime.
        /// </summary>
        private void InitializeComponent() {
            this.components = new Container();
            this.btnPlay = new ImageButton();
            this.progressBar = new PlayerProgressBar();
            this.picPlayer = new PictureBox();
            this.pnlBottom = new AutoHidePanel();
            this.lblTotalTime = new Label();
            this.lblCurTime = new Label();
            this.btnVideoToUpload = new ImageButton();
            this.btnVideoToSave = new ImageButton();
            this.pnlPlayer = new Panel();
            this.cmsUpload = new ContextMenuStrip(this.components);
            this.tsmiShowMore = new ToolStripMenuItemEx();
            this.tsmiYouTube = new ToolStripMenuItemEx();
            this.tsmiVimeo = new ToolStripMenuItemEx();
            this.tsmiGoogleDrive = new ToolStripMenuItemEx();
            this.tsmiDropbox = new ToolStripMenuItemEx();
            this.tsmiArrow = new ToolStripMenuItemEx();
            ((ISupportInitialize) (this.picPlayer)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.pnlPlayer.SuspendLayout();
            this.cmsUpload.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPlay
            // 
            this.btnPlay.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnPlay.BackColor = SystemColors.Control;
            this.btnPlay.Location = new Point(20, 19);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new Size(28, 28);
            this.btnPlay.TabIndex = 0;
            this.btnPlay.TooltipText = "";
            this.btnPlay.Click += new EventHandler(this.btnPlay_Click);
            // 
            // progressBar
            // 
            this.progressBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.progressBar.BackColor = Color.Transparent;
            this.progressBar.Location = new Point(69, 1);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(724, 64);
            this.progressBar.TabIndex = 3;
            this.progressBar.TotalDuration = 0D;
            this.progressBar.WaveSamples = null;
            this.progressBar.ProcessScroll += new PlayerProgressBar.ScrollEventHandler(this.progressBar_ProcessScroll);
            // 
            // picPlayer
            // 
            this.picPlayer.Location = new Point(94, 66);
            this.picPlayer.Name = "picPlayer";
            this.picPlayer.Size = new Size(426, 201);
            this.picPlayer.TabIndex = 5;
            this.picPlayer.TabStop = false;
            this.picPlayer.DoubleClick += new EventHandler(this.picPlayer_DoubleClick);
            this.picPlayer.MouseMove += new MouseEventHandler(this.picPlayer_MouseMove);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.lblTotalTime);
            this.pnlBottom.Controls.Add(this.lblCurTime);
            this.pnlBottom.Controls.Add(this.btnVideoToUpload);
            this.pnlBottom.Controls.Add(this.btnVideoToSave);
            this.pnlBottom.Controls.Add(this.progressBar);
            this.pnlBottom.Controls.Add(this.btnPlay);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Location = new Point(0, 574);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new Size(960, 66);
            this.pnlBottom.TabIndex = 6;
            // 
            // lblTotalTime
            // 
            this.lblTotalTime.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.lblTotalTime.AutoSize = true;
            this.lblTotalTime.ForeColor = Color.FromArgb(240, 240, 240);
            this.lblTotalTime.Location = new Point(799, 24);
            this.lblTotalTime.Name = "lblTotalTime";
            this.lblTotalTime.Size = new Size(55, 15);
            this.lblTotalTime.TabIndex = 11;
            this.lblTotalTime.Text = "00:00:00";
            // 
            // lblCurTime
            // 
            this.lblCurTime.AutoSize = true;
            this.lblCurTime.ForeColor = Color.FromArgb(240, 240, 240);
            this.lblCurTime.Location = new Point(66, 24);
            this.lblCurTime.Name = "lblCurTime";
            this.lblCurTime.Size = new Size(55, 15);
            this.lblCurTime.TabIndex = 10;
            this.lblCurTime.Text = "00:00:00";
            // 
            // btnVideoToUpload
            // 
            this.btnVideoToUpload.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnVideoToUpload.BackColor = SystemColors.Control;
            this.btnVideoToUpload.Checkable = true;
            this.btnVideoToUpload.Location = new Point(910, 21);
            this.btnVideoToUpload.Name = "btnVideoToUpload";
            this.btnVideoToUpload.Size = new Size(33, 24);
            this.btnVideoToUpload.TabIndex = 8;
            this.btnVideoToUpload.TooltipText = "";
            this.btnVideoToUpload.Click += new EventHandler(this.btnVideoToShare_Click);
            // 
            // btnVideoToSave
            // 
            this.btnVideoToSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnVideoToSave.BackColor = SystemColors.Control;
            this.btnVideoToSave.Checkable = true;
            this.btnVideoToSave.Location = new Point(872, 20);
            this.btnVideoToSave.Name = "btnVideoToSave";
            this.btnVideoToSave.Size = new Size(25, 25);
            this.btnVideoToSave.TabIndex = 7;
            this.btnVideoToSave.TooltipText = "";
            this.btnVideoToSave.Click += new EventHandler(this.btnVideoToSave_Click);
            // 
            // pnlPlayer
            // 
            this.pnlPlayer.Controls.Add(this.picPlayer);
            this.pnlPlayer.Location = new Point(137, 187);
            this.pnlPlayer.Name = "pnlPlayer";
            this.pnlPlayer.Size = new Size(666, 327);
            this.pnlPlayer.TabIndex = 7;
            this.pnlPlayer.DoubleClick += new EventHandler(this.pnlPlayer_DoubleClick);
            this.pnlPlayer.MouseMove += new MouseEventHandler(this.pnlPlayer_MouseMove);
            // 
            // cmsUpload
            // 
            this.cmsUpload.AutoSize = false;
            this.cmsUpload.DropShadowEnabled = false;
            this.cmsUpload.Items.AddRange(new ToolStripItem[] {
                this.tsmiShowMore,
                this.tsmiYouTube,
                this.tsmiVimeo,
                this.tsmiGoogleDrive,
                this.tsmiDropbox,
                this.tsmiArrow});
            this.cmsUpload.MaximumSize = new Size(350, 0);
            this.cmsUpload.Name = "cmsUpload";
            this.cmsUpload.Size = new Size(153, 282);
            this.cmsUpload.Resize += new EventHandler(this.cmsUpload_Resize);
            // 
            // tsmiShowMore
            // 
            this.tsmiShowMore.AutoSize = false;
            this.tsmiShowMore.Font = new Font("Arial", 9F);
            this.tsmiShowMore.ForeColor = Color.FromArgb(51, 51, 51);
            this.tsmiShowMore.HoverForeColor = Color.FromArgb(51, 51, 51);
            this.tsmiShowMore.HoverImage = null;
            this.tsmiShowMore.ImageSize = new Size(0, 0);
            this.tsmiShowMore.IsClick = false;
            this.tsmiShowMore.MaxWidth = 0;
            this.tsmiShowMore.Name = "tsmiShowMore";
            this.tsmiShowMore.NormalForeColor = Color.FromArgb(51, 51, 51);
            this.tsmiShowMore.NormalImage = null;
            this.tsmiShowMore.Padding = new Padding(0, 5, 0, 5);
            this.tsmiShowMore.ShowArrow = false;
            this.tsmiShowMore.Size = new Size(152, 48);
            this.tsmiShowMore.Text = "ShowMore";
            this.tsmiShowMore.Click += new EventHandler(this.tsmiShowMore_Click);
            // 
            // tsmiYouTube
            // 
            this.tsmiYouTube.AutoSize = false;
            this.tsmiYouTube.Font = new Font("Arial", 9F);
            this.tsmiYouTube.ForeColor = Color.FromArgb(51, 51, 51);
            this.tsmiYouTube.HoverForeColor = Color.FromArgb(51, 51, 51);
            this.tsmiYouTube.HoverImage = null;
            this.tsmiYouTube.ImageSize = new Size(0, 0);
            this.tsmiYouTube.IsClick = false;
            this.tsmiYouTube.MaxWidth = 0;
            this.tsmiYouTube.Name = "tsmiYouTube";
            this.tsmiYouTube.NormalForeColor = Color.FromArgb(51, 51, 51);
            this.tsmiYouTube.NormalImage = null;
            this.tsmiYouTube.Padding = new Padding(0, 5, 0, 5);
            this.tsmiYouTube.ShowArrow = false;
            this.tsmiYouTube.Size = new Size(153, 48);
            this.tsmiYouTube.Text = "YouTube";
            this.tsmiYouTube.Visible = false;
            this.tsmiYouTube.Click += new EventHandler(this.tsmiYouTobe_Click);
            // 
            // tsmiVimeo
            // 
            this.tsmiVimeo.AutoSize = false;
            this.tsmiVimeo.Font = new Font("Arial", 9F);
            this.tsmiVimeo.ForeColor = Color.FromArgb(51, 51, 51);
            this.tsmiVimeo.HoverForeColor = Color.FromArgb(51, 51, 51);
            this.tsmiVimeo.HoverImage = null;
            this.tsmiVimeo.ImageSize = new Size(0, 0);
            this.tsmiVimeo.IsClick = false;
            this.tsmiVimeo.MaxWidth = 0;
            this.tsmiVimeo.Name = "tsmiVimeo";
            this.tsmiVimeo.NormalForeColor = Color.FromArgb(51, 51, 51);
            this.tsmiVimeo.NormalImage = null;
            this.tsmiVimeo.Padding = new Padding(0, 5, 0, 5);
            this.tsmiVimeo.ShowArrow = false;
            this.tsmiVimeo.Size = new Size(153, 48);
            this.tsmiVimeo.Text = "Vimeo";
            this.tsmiVimeo.Visible = false;
            this.tsmiVimeo.Click += new EventHandler(this.tsmiVimeo_Click);
            // 
            // tsmiGoogleDrive
            // 
            this.tsmiGoogleDrive.AutoSize = false;
            this.tsmiGoogleDrive.Font = new Font("Arial", 9F);
            this.tsmiGoogleDrive.ForeColor = Color.FromArgb(51, 51, 51);
            this.tsmiGoogleDrive.HoverForeColor = Color.FromArgb(51, 51, 51);
            this.tsmiGoogleDrive.HoverImage = null;
            this.tsmiGoogleDrive.ImageSize = new Size(0, 0);
            this.tsmiGoogleDrive.IsClick = false;
            this.tsmiGoogleDrive.MaxWidth = 0;
            this.tsmiGoogleDrive.Name = "tsmiGoogleDrive";
            this.tsmiGoogleDrive.NormalForeColor = Color.FromArgb(51, 51, 51);
            this.tsmiGoogleDrive.NormalImage = null;
            this.tsmiGoogleDrive.Padding = new Padding(0, 5, 0, 5);
            this.tsmiGoogleDrive.ShowArrow = false;
            this.tsmiGoogleDrive.Size = new Size(153, 48);
            this.tsmiGoogleDrive.Text = "Google Drive";
            this.tsmiGoogleDrive.Visible = false;
            this.tsmiGoogleDrive.Click += new EventHandler(this.tsmiGoogleDrive_Click);
            // 
            // tsmiDropbox
            // 
            this.tsmiDropbox.AutoSize = false;
            this.tsmiDropbox.Font = new Font("Arial", 9F);
            this.tsmiDropbox.ForeColor = Color.FromArgb(51, 51, 51);
            this.tsmiDropbox.HoverForeColor = Color.FromArgb(51, 51, 51);
            this.tsmiDropbox.HoverImage = null;
            this.tsmiDropbox.ImageSize = new Size(0, 0);
            this.tsmiDropbox.IsClick = false;
            this.tsmiDropbox.MaxWidth = 0;
            this.tsmiDropbox.Name = "tsmiDropbox";
            this.tsmiDropbox.NormalForeColor = Color.FromArgb(51, 51, 51);
            this.tsmiDropbox.NormalImage = null;
            this.tsmiDropbox.Padding = new Padding(0, 5, 0, 5);
            this.tsmiDropbox.ShowArrow = false;
            this.tsmiDropbox.Size = new Size(153, 48);
            this.tsmiDropbox.Text = "Dropbox";
            this.tsmiDropbox.Visible = false;
            this.tsmiDropbox.Click += new EventHandler(this.tsmiDropbox_Click);
            // 
            // tsmiArrow
            // 
            this.tsmiArrow.AutoSize = false;
            this.tsmiArrow.BackColor = Color.White;
            this.tsmiArrow.Font = new Font("Arial", 9F);
            this.tsmiArrow.ForeColor = Color.FromArgb(51, 51, 51);
            this.tsmiArrow.HoverForeColor = Color.FromArgb(51, 51, 51);
            this.tsmiArrow.HoverImage = null;
            this.tsmiArrow.ImageSize = new Size(0, 0);
            this.tsmiArrow.IsClick = false;
            this.tsmiArrow.MaxWidth = 0;
            this.tsmiArrow.Name = "tsmiArrow";
            this.tsmiArrow.NormalForeColor = Color.FromArgb(51, 51, 51);
            this.tsmiArrow.NormalImage = null;
            this.tsmiArrow.Padding = new Padding(0, 5, 0, 5);
            this.tsmiArrow.ShowArrow = true;
            this.tsmiArrow.Size = new Size(152, 16);
            this.tsmiArrow.Click += new EventHandler(this.tsmiArrow_Click);
            // 
            // VideoPlayForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.Black;
            this.ClientSize = new Size(960, 640);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlPlayer);
            this.KeyPreview = true;
            this.MinimumSize = new Size(480, 396);
            this.Name = "VideoPlayForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Video Player";
            this.KeyDown += new KeyEventHandler(this.VideoPlayForm_KeyDown);
            ((ISupportInitialize) (this.picPlayer)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlPlayer.ResumeLayout(false);
            this.cmsUpload.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
