using System;
using System.IO;
using log4net;
using Zenvitor.Player;

namespace Zenvitor.OnlineRecorder.WXFFMPEG
{
    /// <summary>
    /// The facts of a video file: picture size, duration and its first picture.
    /// </summary>
    public class VideoInfo : IDisposable
    {
        private static ILog log = LogManager.GetLogger(typeof(VideoInfo));

        private string videoFile;
        private string firstImageFile;

        public VideoInfo(string videoFile)
        {
            this.videoFile = videoFile;
        }

        public int VideoImageWidth { get; private set; }

        public int VideoImageHeight { get; private set; }

        /// <summary>
        /// In milliseconds.
        /// </summary>
        public long Duration { get; private set; }

        /// <summary>
        /// Reads the facts; an unreadable file leaves them at 0.
        /// </summary>
        public void Initialize()
        {
            var facts = MediaProbe.Probe(videoFile);
            if (facts == null)
            {
                log.ErrorFormat("Failed to read video info, {0}.", videoFile);
                return;
            }

            VideoImageWidth = facts.Width;
            VideoImageHeight = facts.Height;
            Duration = facts.DurationMs;
        }

        /// <summary>
        /// Path of an image file holding the first picture, made on the first call; null when it
        /// cannot be made.
        /// </summary>
        public string GetFirstImage()
        {
            if (firstImageFile != null && File.Exists(firstImageFile))
            {
                return firstImageFile;
            }

            var file = Path.Combine(Path.GetTempPath(), "first_" + Guid.NewGuid().ToString("N") + ".png");
            if (!MediaProbe.SaveFrame(videoFile, 0, file))
            {
                return null;
            }

            firstImageFile = file;
            return firstImageFile;
        }

        public void Dispose()
        {
            try
            {
                if (firstImageFile != null && File.Exists(firstImageFile))
                {
                    File.Delete(firstImageFile);
                }
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Failed to delete {0}, {1}.", firstImageFile, ex.Message);
            }

            firstImageFile = null;
        }

        public override string ToString()
        {
            return string.Format("Video info: {0}, {1}x{2}, {3} ms.", videoFile, VideoImageWidth, VideoImageHeight, Duration);
        }
    }
}
