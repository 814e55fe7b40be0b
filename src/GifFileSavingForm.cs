/*
 * Runs a single conversion of a source recording into a destination file in the background and
 * shows its progress in a small dialog. Both constructors build and style the controls; the path
 * constructor also stores the file paths and clip range. When the form is first shown,
 * StartProcess creates a VideoProcesser and starts it on a worker thread. The Processer property
 * hooks the form's handlers to that processor's progress and cancel events, and those handlers
 * update the controls and set DialogResult. The Stop button and closing the form both cancel the
 * running processor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

using Zenvitor.OnlineRecorder.Controls;

using log4net;

using Zenvitor.Utils.Record.VideoUtils;
using System.Threading;
using Zenvitor.Utils.Record;

using Zenvitor.CommUtilities;


namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// 保存文件对话框
    /// </summary>
    public partial class GifFileSavingForm : PopupFrameForm
    {
        #region Variants
        /// <summary>
        /// 目标文件名
        /// </summary>
        public string DstFileName { get; set; }
        /// <summary>
        /// 开始剪切的时间位置
        /// </summary>
        private long clipStartTime;

        /// <summary>
        /// 用户取消
        /// </summary>
        private bool userCanceled;
        /// <summary>
        /// 视频转换器
        /// </summary>
        private VideoUtils.VideoProcesser processer;
        /// <summary>
        /// 转换器
        /// </summary>

        private VideoUtils.VideoProcesser Processer
        {
            get
            {
                return processer;
            }
            // Moves the event subscriptions from the old processor to the new one, so a replaced
            // processor no longer reaches this form. Assigning null only detaches the handlers.
            set
            {
                // Skipping an identical assignment keeps the handlers from being attached twice to
                // the same processor.
                if (processer != value)
                {
                    if (processer != null)
                    {
                        processer.onProcessing -= OnProcessing;
                        processer.onCancelled -= OnCancelled;
                    }

                    processer = value;

                    if (processer != null)
                    {
                        processer.onProcessing += OnProcessing;
                        processer.onCancelled += OnCancelled;
                    }
                }
            }
        }

        /// <summary>
        /// 日志
        /// </summary>
        ILog log = LogManager.GetLogger(typeof(GifFileSavingForm));

        /// <summary>
        /// 源文件路径
        /// </summary>
        private string srcFilePath = "";

        /// <summary>
        /// 目标文件路径
        /// </summary>
        private string dstFilePath = "";

        /// <summary>
        /// 要剪辑的时长
        /// </summary>
        private long clipDuration = -1;
        #endregion

        #region Constructions and Destructions
        /// <summary>
        /// 初始化GifFileSavingForm类新实例
        /// </summary>
        public GifFileSavingForm()
        {
            // The controls must exist before the styling and localization calls below set their
            // fonts, images and text.
            InitializeComponent();
            LoadVisualStyles();
            OnLanguageChanged();
        }

        /// <summary>
        /// 初始化GifFileSavingForm类新实例
        /// </summary>
        public GifFileSavingForm(string srcFilePath, string dstFilePath, long clipStartTime, long clipDuration)
            : this()
        {
            // These values are only stored here. They are read in StartProcess when the form is
            // shown, so they and DstFileName must be set before showing it.
            this.srcFilePath = srcFilePath;
            this.dstFilePath = dstFilePath;

            this.clipStartTime = clipStartTime;
            this.clipDuration = clipDuration;
        }
        #endregion

        #region Overrides
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Shows the display name from DstFileName, which is separate from the dstFilePath used
            // for output; null shows as an empty label.
            lblFileName.Text = string.IsNullOrEmpty(DstFileName) ? "" : DstFileName;
            StartProcess();
        }
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The base call runs first so that closing handlers can set Cancel. The processor is
            // cancelled only if the close goes ahead.
            base.OnClosing(e);

            if (!e.Cancel && processer != null)
            {
                processer.Cancel();
            }
        }
        #endregion
        #region Event Handlers
        /// <summary>
        /// 点击取消按钮事件
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            log.Info("User canceling converting.");

            // Disabling the button first blocks repeated clicks while the cancel is in progress.
            btnStop.Enabled = false;

            // Set before cancelling so that a finish callback arriving afterwards reports Cancel
            // instead of OK.
            userCanceled = true;
            if (Processer != null)
            {
                //视频转换器不为空，则取消转换
                processer.Cancel();
            }

            DoClose();
        }
        #endregion
        #region Functions
        /// <summary>
        /// 开始制作视频进度
        /// </summary>
        private void StartProcess()
        {
            log.InfoFormat("Begin processing file, {0}, {1}, {2}, {3}.", 
                srcFilePath, dstFilePath, clipStartTime, clipDuration);

            //文件路径为空，返回
            if (string.IsNullOrEmpty(srcFilePath) || string.IsNullOrEmpty(dstFilePath))
            {
                log.ErrorFormat("Empty file path dectived, {0}, {1}.", srcFilePath, dstFilePath);

                // Nothing is started in this case. For a form shown with ShowDialog, setting
                // DialogResult closes it.
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                return;
            }

            //制作视频相关设置
            Rec.Option option = new Rec.Option();
            option.OutputFile = dstFilePath;
            option.DeleteTempFiles = false;

            //赋予视频转换器标识
            string identify = Guid.NewGuid().ToString();
            // Assigning through the property attaches the progress and cancel handlers before
            // Start can raise any events.
            Processer = new VideoUtils.VideoProcesser(identify, option);

            // The default clipDuration of -1, or any value of zero or less, skips trimming.
            if (clipDuration > 0)
            {
                // Both clip values are divided by 1,000,000 and truncated. For example, 2,500,000
                // becomes 2, and 400,000 becomes 0 and is then raised to 1, so a trim never has
                // zero length.
                long duration = clipDuration / 1000 / 1000;
                if (duration < 1)
                {
                    duration = 1;
                }

                processer.TrimStart = (int)(clipStartTime / 1000 / 1000);
                processer.TrimDuration = (int)duration;
            }

            log.InfoFormat("Process starting, {0}.", identify);

            try
            {
                // Start runs on its own thread so the dialog stays responsive. The event handlers
                // below are therefore called from that thread and route control updates through
                // the SafeInvokeCallback helpers.
                Thread thread = new Thread(() =>
                {
                    processer.Start(srcFilePath, String.Empty);
                });
                thread.Start();

                // Stop is enabled only once the thread has started. If starting throws, it stays
                // disabled.
                btnStop.Enabled = true;
            }
            catch (Exception err)
            {
                log.ErrorFormat("Process failed to start, {0}, {1}.", identify, err.Message);

                btnStop.Enabled = false;
            }
        }
        /// <summary>
        /// 转换中事件响应
        /// </summary>
        private void OnProcessing(string identify, int percent, string videoFile, string audioFile, string outputFile)
        {
            // A percent of 100 or more is the only signal treated as completion.
            if (percent < 100)
            {
                OnVideoConvertProcessing(percent);
            }
            else
            {
                OnVideoConvertFinished(identify);
            }
        }
        private void OnCancelled(string identify)
        {
            log.InfoFormat("Cancelled, {0}.", identify);

            // Clearing Processer detaches this form's handlers from the cancelled processor.
            this.SafeInvokeCallback(() =>
            {
                Processer = null;
            });
        }
        /// <summary>
        /// 视频转换进行中响应
        /// </summary>
        /// <param name="percent">进度百分比</param>
        private void OnVideoConvertProcessing(int percent)
        {
            this.SafeBeginInvokeCallback(() =>
            {
                lblProgress.Text = percent.ToString() + "%";

                progressBar.Value = percent;
            });
        }
        /// <summary>
        /// 视频转换结束响应
        /// </summary>
        private void OnVideoConvertFinished(string identify)
        {
            log.InfoFormat("Process finished, {0}.", identify);

            this.SafeBeginInvokeCallback(() =>
            {
                // Releasing the processor detaches its events before the result is set, so a later
                // event cannot change the outcome.
                Processer = null;
                btnStop.Enabled = false;

                // A finish that follows a user cancel still yields Cancel, because userCanceled
                // was set in btnStop_Click.
                if (userCanceled)
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                }
                else
                {
                    // Forces the display to 100%, since the final progress event goes to this
                    // method instead of OnVideoConvertProcessing.
                    lblProgress.Text = "100%";
                    progressBar.Value = 100;

                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            });
        }

        /// <summary>
        /// 加载可视化样式
        /// </summary>
        private void LoadVisualStyles()
        {
            //字号
            this.Font = Fonts.Font14;
            this.lblTitle.Font = Fonts.Font18;

            //保存图标
            this.picSave.Image = ResMgr.Table.VideoFileSaving;
        }
        /// <summary>
        /// 更新布局
        /// </summary>
        private void UpdateLayout()
        {
            this.SuspendLayout();

            // These are the designer sizes at 96 DPI, rescaled through DpiHelper. Suspending
            // layout applies all three together.
            this.lblTitle.Size = DpiHelper.GetScaledSize(305, 28);
            this.lblFileName.Size = DpiHelper.GetScaledSize(232, 28);
            this.lblProgress.Size = DpiHelper.GetScaledSize(60, 28);

            this.ResumeLayout();
        }
        /// <summary>
        /// 语言修改
        /// </summary>
        private void OnLanguageChanged()
        {
            //保存标题
            this.lblTitle.Text = Lang.Get("SaveAs", false, false) + " GIF";
            //按钮标题
            this.btnStop.CustomText = Lang.Get("ButtonCancel", false, false);

            //尺寸
            UpdateLayout();
        }
        #endregion
    }
}
