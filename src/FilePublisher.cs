/*
 * Saves a chosen time range of a recording to a new file built from FileDir, FileTitle and the
 * lowercased FileFormat, with an optional watermark. A modal saving dialog is used when UIFormType
 * is Main, and a non-modal status form at the screen's bottom right when it is Status. Each
 * finished save is added to a static bag shared by all instances. The GetPublishFileFromKnown
 * overloads search that bag for an earlier output with matching parameters whose file still
 * exists. A modal save that does not end in OK has its partial output removed by a background
 * thread that retries.
 */
using Zenvitor.CommUtilities;
using log4net;
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.IO;

namespace Zenvitor.OnlineRecorder
{
    public class FilePublisher : VideoPublisher
    {
        public enum FormType { Main, Status };

        public static string GetPublishFileFromKnown(FilePublishInfo fpinfo)
        {
            // ConcurrentBag keeps no order, so when several entries match, which one is returned
            // is unspecified. The result is null when none matches or when every match's file is
            // gone.
            return knownPublishedFiles.ToArray().FirstOrDefault<FilePublishInfo>((FilePublishInfo info) =>
            {
                return info.Match(fpinfo) && File.Exists(info.NewFilePath);
            })?.NewFilePath;
        }
        public static string GetPublishFileFromKnown(FilePublisher pub)
        {
            if (pub == null)
            {
                return null;
            }

            // The key uses the publisher's current properties. NewFilePath is still "" until
            // PublishImp has built it.
            var fpinfo = new FilePublishInfo(pub.OrignalFilePath, pub.NewFilePath, pub.SelectedRangeStart, pub.SelectedRangeDuration, pub.AddWatermark);
            return knownPublishedFiles.ToArray().FirstOrDefault<FilePublishInfo>((FilePublishInfo info) =>
            {
                return info.Match(fpinfo) && File.Exists(info.NewFilePath);
            })?.NewFilePath;
        }

        private log4net.ILog log = LogManager.GetLogger(typeof(FilePublisher));
        /// <summary>
        /// Nothing here removes entries. Lookups skip entries whose output file no longer exists.
        /// </summary>
        private static ConcurrentBag<FilePublishInfo> knownPublishedFiles = new ConcurrentBag<FilePublishInfo>();

        public FilePublisher() : base()
        {
            NewFilePath = "";
        }

        protected override void PublishImp()
        {
            log.InfoFormat("Publishing video to file, {0}, range start: {1}, range end: {2}, dir: {3}, title: {4}, format: {5}",
                OrignalFilePath, SelectedRangeStart, SelectedRangeDuration, FileDir, FileTitle, FileFormat);
            // If any of the three parts is empty, nothing is saved and OnPublishFinished is not
            // called.
            if (string.IsNullOrEmpty(FileDir) || string.IsNullOrEmpty(FileTitle) || string.IsNullOrEmpty(FileFormat))
            {
                log.Error("Not publish for empty info.");
                return;
            }

            // For example, FileTitle "clip" and FileFormat "MP4" give "clip.mp4", joined to
            // FileDir by Path.Combine.
            var newFileName = FileTitle + "." + FileFormat.ToLowerInvariant();
            NewFilePath = Path.Combine(FileDir, newFileName);
            PublishFinishedState = NewFilePath;

            // Must come before the exists check: the source file always exists, so that check
            // would otherwise reject saving onto itself. Nothing is written here. File names are
            // compared as the file system does, without regard to case.
            if (string.Equals(NewFilePath, OrignalFilePath, StringComparison.OrdinalIgnoreCase))
            {
                OnPublishFinished();
                return;
            }

            // An existing target is never overwritten. The user sees an error and the publish ends
            // without finishing.
            if (File.Exists(NewFilePath))
            {
                MessageBoxForm.Show(CallerForm, Lang.Get("RecordFileNameExist") + "\n" + NewFilePath, Lang.Get("CommError"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (UIFormType == FormType.Main)
            {
                var form = new VideoFileSavingMainForm(OrignalFilePath, NewFilePath, SelectedRangeStart, SelectedRangeDuration, AddWatermark)
                {
                    DstFileName = newFileName,
                    VideoWidth = VideoWidth,
                    VideoHeight = VideoHeight,
                };
                // Only OK counts as success. Any other dialog result leads to deleting whatever
                // was written to NewFilePath.
                if (form.ShowDialog(CallerForm) == DialogResult.OK)
                {
                    OnPublishFinished();
                    knownPublishedFiles.Add(new FilePublishInfo(OrignalFilePath, NewFilePath, SelectedRangeStart, SelectedRangeDuration, AddWatermark));
                }
                else
                {
                    TryDeleteNewFile();
                }
                return;
            }

            // Here PublishImp returns right after Show. Success is reported later through
            // SavingFinished, and nothing is recorded or deleted if that event never fires.
            if (UIFormType == FormType.Status)
            {
                var form = new VideoFileSavingStatusForm(OrignalFilePath, NewFilePath, SelectedRangeStart, SelectedRangeDuration, AddWatermark)
                {
                    DstFileName = newFileName,
                    VideoWidth = VideoWidth,
                    VideoHeight = VideoHeight
                };

                // The status form's bottom-right corner is placed at the bottom-right of the
                // working area found for CallerForm.
                var rect = ScreenHelper.GetControlInsideScreenWorkingArea(CallerForm);
                form.BottomRight = new Point(rect.Right, rect.Bottom);
                form.SavingFinished += (string fileName) =>
                {
                    OnPublishFinished();
                    knownPublishedFiles.Add(new FilePublishInfo(OrignalFilePath, NewFilePath, SelectedRangeStart, SelectedRangeDuration, AddWatermark));
                };

                form.Show();
            }
        }

        /// <summary>
        /// Runs for both form types and always ends by calling the base implementation.
        /// </summary>
        protected override void OnPublishFinished()
        {
            if (UIFormType == FormType.Main)
            {
                if (CallerForm != null && !string.IsNullOrEmpty(NewFilePath))
                {
                    CallerForm.SafeInvokeCallback(() =>
                    {
                    });
                }
            }
            base.OnPublishFinished();
        }

        /// <summary>
        /// Runs on a new thread, which by default is a foreground thread. It makes up to four
        /// attempts spaced one second apart and stops early once the file is gone. A file still
        /// locked after four failures, about four seconds, is left in place.
        /// </summary>
        private void TryDeleteNewFile()
        {
            log.InfoFormat("Deleting new file: {0}.", NewFilePath);
            var thread = new Thread(() =>
            {
                var times = 0;
                // NewFilePath is read each time the loop checks it, so a change to the property
                // while this runs changes which file is deleted.
                while (times < 4 && File.Exists(NewFilePath))
                {
                    try
                    {
                        File.Delete(NewFilePath);
                        log.Info("File deleted.");
                        break;
                    }
                    catch (Exception err)
                    {
                        log.InfoFormat("Error in deleting file: {0}.", err.Message);
                        times++;
                        Thread.Sleep(1000);
                    }
                }
            });
            thread.Start();
        }

        public string FileDir { get; set; }

        public string FileTitle { get; set; }

        /// <summary>
        /// Lowercased when the file name is built, so "MP4" and "mp4" give the same path.
        /// </summary>
        public string FileFormat { get; set; }

        /// <summary>
        /// Passed to the saving forms and made part of each known-file entry, so outputs with and
        /// without a watermark never match each other.
        /// </summary>
        public bool AddWatermark { get; set; }

        protected string NewFilePath { get; set; }

        public int VideoWidth { get; set; }

        public int VideoHeight { get; set; }

        /// <summary>
        /// Defaults to Main, the enum's first member. Any value other than Main or Status makes
        /// PublishImp return without saving.
        /// </summary>
        public FilePublisher.FormType UIFormType { get; set; }
    }
}
