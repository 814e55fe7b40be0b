using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using log4net;
using Zenvitor.Utils.Record;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// The hub between the forms, the record classes and the recorder: starts a record, and
    /// pauses, resumes, stops or cancels the recording that runs. Its void() methods also serve as
    /// hotkey handlers.
    /// </summary>
    static class RecordHelper
    {
        private static ILog log = LogManager.GetLogger(typeof(RecordHelper));

        /// <summary>
        /// True while StartRecording runs the record (confirm dialog, countdown), before the
        /// recorder reports a status of its own.
        /// </summary>
        private static bool starting = false;

        private static readonly List<WebCamDevice> previewingDevices = new List<WebCamDevice>();

        /// <summary>
        /// Raised before a record starts; a handler may cancel the start.
        /// </summary>
        public static event EventHandler<RecStartingEventArgs> StartingRec;

        /// <summary>
        /// The record being started or the last one started.
        /// </summary>
        public static IRecord CurRecord { get; private set; }

        public static bool IsRecording
        {
            get { return starting || Rec.Status != enumRecStatus.Null; }
        }

        public static bool StartOverOnRecFinished { get; set; }

        public static bool DeleteFileOnRecFinished { get; set; }

        /// <summary>
        /// Starts a recording the way the prepare toolbar's Start button does (the RecStart hotkey).
        /// </summary>
        public static Action OnStartRecordingDirect { get; set; }

        /// <summary>
        /// The folder of the new recordings; it is deleted when the program exits.
        /// </summary>
        public static string RecordFileSavedTempDir
        {
            get { return Path.Combine(Path.GetTempPath(), "Zenvitor", App.StorageName); }
        }

        /// <summary>
        /// A file name not yet used in RecordFileSavedTempDir, with the given extension or, when
        /// it is empty, that of the chosen video format.
        /// </summary>
        public static string GetDefaultOutputFilePath(string ext)
        {
            string format = string.IsNullOrEmpty(ext) ? AppConfig.OutputVideoFileFormat : ext.TrimStart('.');
            if (string.IsNullOrEmpty(format))
            {
                format = "MP4";
            }
            format = format.ToLower();

            string dir = RecordFileSavedTempDir;
            Directory.CreateDirectory(dir);
            string title = "Rec_" + FileNameHelper.GenerateFileName(FileNameRule.Datetime);
            string path = Path.Combine(dir, title + "." + format);
            for (int i = 1; File.Exists(path); i++)
            {
                path = Path.Combine(dir, string.Format("{0}_{1}.{2}", title, i, format));
            }
            return path;
        }

        public static bool StartRecording(IRecord record)
        {
            if (record == null || IsRecording)
            {
                return false;
            }

            CurRecord = record;
            starting = true;
            try
            {
                var args = new RecStartingEventArgs();
                StartingRec?.Invoke(null, args);
                if (args.Cancel)
                {
                    log.Info("Starting recording canceled.");
                    return false;
                }

                log.InfoFormat("Start recording {0} to {1}.", record.GetType().Name, record.RecOptions.OutputFile);
                return record.DoRecording();
            }
            finally
            {
                starting = false;
            }
        }

        public static void StartRecordingDirect()
        {
            if (!IsRecording && OnStartRecordingDirect != null)
            {
                OnStartRecordingDirect();
            }
        }

        public static void PauseRecording()
        {
            Rec.Pause();
        }

        /// <summary>
        /// Resumes, and hides the gripper the overlay shows while paused for moving the region.
        /// </summary>
        public static void ResumeRecording()
        {
            Rec.Resume();
            if (CurRecord != null)
            {
                CurRecord.HideMovingGripper();
            }
        }

        public static void PauseOrResume()
        {
            if (Rec.Status == enumRecStatus.Running)
            {
                PauseRecording();
            }
            else if (Rec.Status == enumRecStatus.Paused)
            {
                ResumeRecording();
            }
        }

        public static void StopRecording()
        {
            Rec.Stop();
        }

        /// <summary>
        /// Stops the recording and keeps no file.
        /// </summary>
        public static void CancelRecording()
        {
            Rec.Cancel();
        }

        /// <summary>
        /// At exit: stops the recording and every webcam preview started here. The recorder's stop
        /// events are handled on this (the interface) thread, so they are let through until the
        /// recording has ended.
        /// </summary>
        public static void StopAll()
        {
            StopRecording();
            var waited = Stopwatch.StartNew();
            while (Rec.Status != enumRecStatus.Null && waited.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            foreach (var device in previewingDevices.ToArray())
            {
                StopWebcamDevicePreview(device);
            }
        }

        public static void ShowToolbar(bool show)
        {
            if (CurRecord != null && IsRecording)
            {
                CurRecord.ShowToolbar(show);
            }
        }

        public static void ShowOrHideToolbar()
        {
            if (CurRecord != null && IsRecording)
            {
                CurRecord.ShowToolbar(!CurRecord.ToolbarVisible);
            }
        }

        public static void StartWebcamDevicePreview(WebCamDevice device, IntPtr window)
        {
            if (device == null)
            {
                return;
            }

            RecWebcam.StartPreview(device, window);
            if (!previewingDevices.Contains(device))
            {
                previewingDevices.Add(device);
            }
        }

        public static void StopWebcamDevicePreview(WebCamDevice device)
        {
            if (device == null)
            {
                return;
            }

            RecWebcam.StopPreview(device);
            previewingDevices.Remove(device);
        }
    }
}
