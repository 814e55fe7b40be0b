// Stand-in for Rec of the maker's recording engine (Zenvitor.Utils.Record): the options, the status,
// the recording events and the calls that start, pause, resume, stop and cancel a recording. The
// capture and the encoding are handed to ffmpeg (see RecSession); Windows-only options are accepted
// and have no effect here.
using System;
using System.Drawing;
using System.Windows.Forms;
using log4net;

namespace Zenvitor.Utils.Record
{
    public static class Rec
    {
        public class MouseOption
        {
            /// <summary>
            /// Draws the cursor into the video (ffmpeg's x11grab draw_mouse).
            /// </summary>
            public bool Enable { get; set; }

            // The click animation and the hotspot are the engine's renderer: accepted, not drawn here.
            public bool AnimateMouseButtons { get; set; }
            public bool AnimateMouseClicks { get; set; }
            public int AnimationDuration { get; set; }
            public float ClickAnimationOpacity { get; set; }
            public Color LeftClickAnimationColor { get; set; }
            public Color RightClickAnimationColor { get; set; }
            public Color MouseHotSpotColor { get; set; }
            public float MouseHotSpotOpacity { get; set; }
            public int MouseSpotRadius { get; set; }
            public int MouseAnimationRadius { get; set; }
            public bool ShowMouseHotSpot { get; set; }
        }

        public class Option
        {
            private readonly MouseOption mouseOptions = new MouseOption();

            public string OutputFile { get; set; }
            public bool DeleteTempFiles { get; set; }
            public enumRecType RecordType { get; set; }
            public Rectangle RecordRect { get; set; }
            public IntPtr WindowHandleToRecord { get; set; }
            public string FullScreenDevice { get; set; }
            public WebCamDevice WebcamDevice { get; set; }
            public string AudioFormat { get; set; }
            public enumAudioInput AudioInput { get; set; }
            public enumAudioQuality AudioQuality { get; set; }
            public AudioDevice AudioMicrophoneDevice { get; set; }
            public AudioDevice AudioSystemDevice { get; set; }
            public bool AudioEnableSkipSilence { get; set; }
            public enumAudioFormat SystemAudioFormat { get; set; }
            public enumAudioFormat MicrophoneAudioFormat { get; set; }
            public bool IsRunning { get; set; }
            public MouseOption MouseOptions { get { return mouseOptions; } }
            public bool PlaySoundTip { get; set; }

            /// <summary>
            /// Video bitrate in kbit/s; 0 leaves the rate to the encoder's quality setting.
            /// </summary>
            public int VideoBitrate { get; set; }
            public string VideoCodec { get; set; }

            /// <summary>
            /// Frames per second; 0 takes the engine's default.
            /// </summary>
            public float VideoFramerate { get; set; }
            public enumPriority Priority { get; set; }
            public enumRecStopType StopType { get; set; }

            /// <summary>
            /// With StopType Duration, the recording stops by itself after this many milliseconds
            /// of recorded (not paused) time.
            /// </summary>
            public long StopForDuration { get; set; }
            public string WatermarkText { get; set; }
            public Image WatermarkImage { get; set; }

            /// <summary>
            /// Where WatermarkImage is burnt in, in the coordinates of the video frame.
            /// </summary>
            public Rectangle WatermarkImageBounds { get; set; }

            // Windows-only: accepted, no effect here.
            public bool HideScreenSaver { get; set; }
            public bool HideDesktop { get; set; }
            public bool HideTaskBar { get; set; }
            public bool CaptureBlt { get; set; }
            public bool ForceHDC { get; set; }
            public bool UseHardwareCoding { get; set; }
            public bool UseDxgi { get; set; }
        }

        public delegate void StartEventHandler(string sessionID);
        public delegate void ErrorEventHandler(string sessionID, enumErrorCode errorCode, string message);
        public delegate void ResumeEventHandler(string sessionID);
        public delegate void PausedEventHandler(string sessionID, long millisecond);
        public delegate void StoppingEventHandler(string sessionID, enumRecStopType stopType, string outputFile, long millisecond);
        public delegate void StoppedEventHandler(string sessionID, enumRecStopType stopType, string outputFile);
        public delegate void ProcessingEventHandler(string sessionID, int percent, string videoFile, string audioFile, string outputFile);
        public delegate void CompletedEventHandler(string sessionID, MediaInfo mi);
        public delegate void RecordingEventHandler(string sessionID, long millisecond, long dataSize);

        // onStart is raised on the thread that calls Start, before Start returns; the others from the
        // recording's worker thread (see RecSession), in this order: onRecording (every 500 ms while
        // running), onPaused / onResume, onStopping, onStopped, onProcessing, then onCompleted or
        // onError.
        public static event StartEventHandler onStart;
        public static event ErrorEventHandler onError;
        public static event ResumeEventHandler onResume;
        public static event PausedEventHandler onPaused;
        public static event StoppingEventHandler onStopping;
        public static event StoppedEventHandler onStopped;
        public static event ProcessingEventHandler onProcessing;
        public static event CompletedEventHandler onCompleted;
        public static event RecordingEventHandler onRecording;

        private static ILog log = LogManager.GetLogger(typeof(Rec));
        private static readonly Option options = new Option();
        private static readonly object sync = new object();
        private static RecSession session;

        public static Option Options
        {
            get { return options; }
        }

        public static enumRecStatus Status { get; internal set; }

        /// <summary>
        /// No hardware encoder is used here.
        /// </summary>
        public static bool SupportHarewareCoding
        {
            get { return false; }
        }

        /// <summary>
        /// Nothing to load: ffmpeg is started per recording. The flags select Windows capture
        /// back-ends and have no effect here.
        /// </summary>
        public static void Init(bool b1, bool b2, bool b3)
        {
            log.Info("Recorder initialised (ffmpeg).");
        }

        /// <summary>
        /// Stops a recording still running and waits (at most 10 s) for its file; a recording
        /// that has not ended by then is ended without it.
        /// </summary>
        public static void Release()
        {
            RecSession s = session;
            if (s != null)
            {
                s.Post(RecSession.Command.Stop);
                if (!s.WaitEnded(10000))
                {
                    s.Abort();
                }
            }
        }

        /// <summary>
        /// Records Options.RecordRect (or the webcam when RecordType is Webcam) into Options.OutputFile.
        /// Returns once the capture has started (onStart); the recording runs on a worker thread
        /// that raises the other events.
        /// </summary>
        public static enumErrorCode Start()
        {
            RecSession s;
            enumErrorCode error;
            lock (sync)
            {
                if (Status != enumRecStatus.Null || session != null)
                {
                    log.ErrorFormat("Start refused, status {0}.", Status);
                    return enumErrorCode.Failed;
                }

                s = new RecSession(options);
                error = s.Prepare();
                if (error == enumErrorCode.Success)
                {
                    session = s;
                    Status = enumRecStatus.Running;
                }
            }

            if (error == enumErrorCode.Success)
            {
                s.Run();
                return error;
            }

            if (error == enumErrorCode.NotEnoughSpace)
            {
                RaiseError(s.Id, error, s.Folder);
            }

            return error;
        }

        /// <summary>
        /// Records the whole of the given screen (the primary screen when null).
        /// </summary>
        public static enumErrorCode Start(Screen screen)
        {
            options.RecordRect = (screen ?? Screen.PrimaryScreen).Bounds;
            return Start();
        }

        public static void Pause()
        {
            RecSession s = session;
            if (s != null)
            {
                s.Post(RecSession.Command.Pause);
            }
        }

        public static void Resume()
        {
            RecSession s = session;
            if (s != null)
            {
                s.Post(RecSession.Command.Resume);
            }
        }

        /// <summary>
        /// Stops the recording; the segments are then joined into Options.OutputFile (onProcessing,
        /// onCompleted).
        /// </summary>
        public static void Stop()
        {
            RecSession s = session;
            if (s != null)
            {
                s.Post(RecSession.Command.Stop);
            }
        }

        /// <summary>
        /// Stops the recording and keeps no file: onStopping and onStopped are raised, no
        /// processing and no onCompleted follow.
        /// </summary>
        public static void Cancel()
        {
            RecSession s = session;
            if (s != null)
            {
                s.Post(RecSession.Command.Cancel);
            }
        }

        /// <summary>
        /// Moves the capture origin (screen coordinates). Once the place has settled, the current
        /// segment ends and the next one records the new place.
        /// </summary>
        public static void MoveRegionLocation(int x, int y)
        {
            RecSession s = session;
            if (s != null)
            {
                s.MoveOrigin(x, y);
            }
        }

        internal static void Ended(RecSession s)
        {
            lock (sync)
            {
                if (session == s)
                {
                    session = null;
                    Status = enumRecStatus.Null;
                }
            }
        }

        internal static void RaiseStart(string id) { onStart?.Invoke(id); }
        internal static void RaiseError(string id, enumErrorCode code, string message) { onError?.Invoke(id, code, message); }
        internal static void RaiseResume(string id) { onResume?.Invoke(id); }
        internal static void RaisePaused(string id, long ms) { onPaused?.Invoke(id, ms); }
        internal static void RaiseStopping(string id, enumRecStopType type, string file, long ms) { onStopping?.Invoke(id, type, file, ms); }
        internal static void RaiseStopped(string id, enumRecStopType type, string file) { onStopped?.Invoke(id, type, file); }
        internal static void RaiseProcessing(string id, int percent, string videoFile, string audioFile, string file) { onProcessing?.Invoke(id, percent, videoFile, audioFile, file); }
        internal static void RaiseCompleted(string id, MediaInfo mi) { onCompleted?.Invoke(id, mi); }
        internal static void RaiseRecording(string id, long ms, long bytes) { onRecording?.Invoke(id, ms, bytes); }
    }
}
