/*
 * Converts a source video into a destination file on a worker thread once the dialog is first
 * shown, and passes progress, completion and failure to overridable hooks queued onto the dialog's
 * thread. StartConvert builds the engine option and VideoProcesser, subscribes to its progress,
 * then starts the worker. The progress callback, the worker and OnClosing share the finished flag
 * to decide whether to report an error or cancel. VideoWidth and VideoHeight must be set before
 * the dialog is shown for a watermark to be added.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using log4net;
using Zenvitor.CommUtilities;
using Zenvitor.Utils.Record;
using Zenvitor.Utils.Record.VideoUtils;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// Base of the saving dialogs: once shown, converts the source (or the part from clipStartTime
    /// lasting clipDuration ms; zero or less means all of it) into the destination file with the
    /// engine's VideoProcesser, and reports through the OnVideoConvert* hooks, which run on the
    /// dialog's thread. Closing the dialog cancels a conversion still running.
    /// </summary>
    public class VideoFileSavingForm : PopupFrameForm
    {
        private ILog log = LogManager.GetLogger(typeof(VideoFileSavingForm));

        private string srcFilePath = "";
        private string dstFilePath = "";
        private long clipStartTime;
        /// <summary>
        /// The default of -1, like any value of zero or less, converts the whole source.
        /// </summary>
        private long clipDuration = -1;
        private bool addWatermark;
        private VideoUtils.VideoProcesser processer;
        /// <summary>
        /// Written by the progress callback and read by the worker thread and OnClosing, so it is
        /// volatile.
        /// </summary>
        private volatile bool finished;

        public VideoFileSavingForm()
        {
        }

        public VideoFileSavingForm(string srcFilePath, string dstFilePath, long clipStartTime, long clipDuration, bool addWatermark)
        {
            this.srcFilePath = srcFilePath;
            this.dstFilePath = dstFilePath;
            this.clipStartTime = clipStartTime;
            this.clipDuration = clipDuration;
            this.addWatermark = addWatermark;
        }

        public string DstFileName { get; set; }

        public int VideoWidth { get; set; }

        public int VideoHeight { get; set; }

        public bool UserCanceled { get; set; }

        public bool IsGif
        {
            // The check ignores case, so a destination named clip.GIF counts as a GIF.
            get { return string.Equals(Path.GetExtension(dstFilePath), ".gif", StringComparison.OrdinalIgnoreCase); }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (!DesignMode)
            {
                StartConvert();
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // Cancels only when the close goes ahead and the engine has not yet reported 100
            // percent.
            if (!e.Cancel && processer != null && !finished)
            {
                processer.Cancel();
            }
        }

        protected virtual void OnVideoConvertError()
        {
            log.ErrorFormat("Converting failed, {0} -> {1}.", srcFilePath, dstFilePath);
        }

        protected virtual void OnVideoConvertProcessing(double curTime, double duration)
        {
        }

        protected virtual void OnVideoConvertFinished()
        {
            log.InfoFormat("Converting finished, {0}.", dstFilePath);
        }

        private void StartConvert()
        {
            log.InfoFormat("Converting {0} -> {1}, start {2} ms, duration {3} ms.", srcFilePath, dstFilePath, clipStartTime, clipDuration);
            if (string.IsNullOrEmpty(srcFilePath) || string.IsNullOrEmpty(dstFilePath))
            {
                OnVideoConvertError();
                return;
            }

            var option = new Rec.Option();
            option.OutputFile = dstFilePath;
            option.DeleteTempFiles = false;
            // With either dimension zero or less, the watermark is skipped without any error.
            if (addWatermark && VideoWidth > 0 && VideoHeight > 0)
            {
                option.WatermarkImage = ResMgr.Table.LogoPrint;
                option.WatermarkImageBounds = WatermarkHelper.CalcWatermarkImageBounds(new Size(VideoWidth, VideoHeight), option.WatermarkImage);
            }

            processer = new VideoUtils.VideoProcesser(Guid.NewGuid().ToString(), option);
            // The engine trims in whole seconds.
            if (clipDuration > 0)
            {
                processer.TrimStart = (int)(clipStartTime / 1000);
                // For example, a start of 2500 ms and a duration of 800 ms give TrimStart 2 and
                // TrimDuration 1, because 800 / 1000 is 0 and the result is raised to at least one
                // second.
                processer.TrimDuration = (int)Math.Max(1, clipDuration / 1000);
            }

            // Zero here means the whole source; progress is then reported on a scale of 1 instead
            // of in seconds.
            double seconds = clipDuration > 0 ? clipDuration / 1000.0 : 0;
            processer.onProcessing += (id, percent, videoFile, audioFile, outputFile) =>
            {
                if (percent >= 100)
                {
                    finished = true;
                    this.SafeBeginInvokeCallback(OnVideoConvertFinished);
                }
                else
                {
                    // A 12 s clip at 50 percent reports 6 of 12; a whole-file conversion at 50
                    // percent reports 0.5 of 1.
                    this.SafeBeginInvokeCallback(() => OnVideoConvertProcessing(percent * (seconds > 0 ? seconds : 1) / 100, seconds > 0 ? seconds : 1));
                }
            };

            var thread = new Thread(() =>
            {
                try
                {
                    processer.Start(srcFilePath, string.Empty);
                }
                catch (Exception err)
                {
                    log.ErrorFormat("Converting failed to start, {0}.", err.Message);
                }

                // Once Start returns or throws, an error is reported unless 100 percent was
                // reached or UserCanceled is set.
                if (!finished && !UserCanceled)
                {
                    this.SafeBeginInvokeCallback(OnVideoConvertError);
                }
            }) { IsBackground = true };
            thread.Start();
        }
    }
}
