/*
 * Plays a video file into a window. Initialize probes the file and builds a FramePlayer, which is
 * given OnVideoData as its callback. Each decoded picture is copied into a Bitmap that is shared
 * with the window's Paint handler under frameMutex, and at most one repaint is queued on the
 * window's thread at a time. Start, Pause, Resume, Stop and SeekTo all go through PlayFrom or
 * ShowFrameAt, and curTime carries the position between them. Every public call does nothing until
 * Initialize has succeeded. PlayerWindow should be set before playing so that pictures are decoded
 * at the window's size.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using log4net;
using Zenvitor.Player;

namespace Zenvitor.OnlineRecorder.WXFFMPEG
{
    /// <summary>
    /// Plays a video file into the window PlayerWindow. The decoder hands each picture over through
    /// VideoDataCallbck; the last picture is kept and drawn over the window's own painting, scaled to
    /// its client area. PlayTick is raised on the thread that created the player. No sound.
    /// </summary>
    public class VideoPlayer : IDisposable
    {
        public enum PlayState
        {
            Stopped = 0,
            Playing = 1,
            Paused = 2
        }

        public delegate void PlayTickHandler(long curTime, long totalDuration);

        public delegate void PlayStateChangedHandler(PlayState state);

        private static ILog log = LogManager.GetLogger(typeof(VideoPlayer));

        private readonly string videoFile;
        private readonly object frameMutex = new object();
        /// <summary>
        /// Kept in a field for the player's whole life; the FrameCallback made in Initialize wraps
        /// this delegate.
        /// </summary>
        private readonly VideoDataCallbck videoDataCallback;
        private MediaFacts facts;
        private FramePlayer framePlayer;
        private Timer tickTimer;
        private Control window;
        private IntPtr playerWindow = IntPtr.Zero;
        /// <summary>
        /// lastFrame and drawPending are written on the decoder's side and read on the window's
        /// thread, so both are only touched inside a lock on frameMutex.
        /// </summary>
        private Bitmap lastFrame;
        private bool drawPending;
        /// <summary>
        /// Position in ms. While playing it is refreshed from framePlayer.Position; otherwise it is
        /// the point that Start(true), Resume and Refresh use.
        /// </summary>
        private long curTime;

        /// <summary>
        /// Starting with an empty handler lets the events be raised without a null check.
        /// </summary>
        public event PlayTickHandler PlayTick = (c, t) => { };

        public event PlayStateChangedHandler PlayStateChanged = s => { };

        public VideoPlayer(string videoFile)
        {
            this.videoFile = videoFile;
            this.videoDataCallback = this.OnVideoData;
        }

        public PlayState CurPlayState { get; private set; }

        /// <summary>
        /// In milliseconds; 0 until Initialize has read the file.
        /// </summary>
        public long TotalDuration { get; private set; }

        /// <summary>
        /// Handle of the window the pictures are drawn into.
        /// </summary>
        public IntPtr PlayerWindow
        {
            get { return playerWindow; }
            set
            {
                // Returning on the same handle keeps OnWindowPaint from being subscribed twice.
                if (playerWindow == value)
                {
                    return;
                }

                if (window != null)
                {
                    window.Paint -= OnWindowPaint;
                }

                playerWindow = value;
                // FromHandle gives null for a handle with no Windows Forms control behind it;
                // pictures are then decoded but drawn nowhere.
                window = Control.FromHandle(value);
                if (window != null)
                {
                    window.Paint += OnWindowPaint;
                }
            }
        }

        public void Initialize()
        {
            facts = MediaProbe.Probe(videoFile);
            // On failure framePlayer stays null, so every later public call returns at once.
            if (facts == null)
            {
                log.ErrorFormat("Can not play {0}.", videoFile);
                return;
            }

            TotalDuration = facts.DurationMs;
            framePlayer = new FramePlayer(videoFile, facts, new FrameCallback(videoDataCallback));
            framePlayer.Finished += OnPlayFinished;

            // A Windows Forms timer, so UpdatePlayTime and PlayTick run on the thread that created
            // the player. They fire every 200 ms.
            tickTimer = new Timer { Interval = 200 };
            tickTimer.Tick += (s, e) => UpdatePlayTime();
        }

        /// <summary>
        /// Plays from the beginning, or with fromCurrent from the position last sought.
        /// </summary>
        public void Start(bool fromCurrent = false)
        {
            if (framePlayer == null)
            {
                return;
            }

            if (!fromCurrent)
            {
                curTime = 0;
            }

            PlayFrom(curTime);
        }

        public void Pause()
        {
            if (framePlayer == null || CurPlayState != PlayState.Playing)
            {
                return;
            }

            framePlayer.Stop();
            // The position is read after Stop, so curTime is where decoding actually halted.
            curTime = framePlayer.Position;
            tickTimer.Stop();
            SetState(PlayState.Paused);
        }

        public void Resume()
        {
            // This also runs from Stopped, where curTime is 0, so Resume then plays from the
            // start.
            if (framePlayer == null || CurPlayState == PlayState.Playing)
            {
                return;
            }

            PlayFrom(curTime);
        }

        public void Stop()
        {
            if (framePlayer == null)
            {
                return;
            }

            framePlayer.Stop();
            tickTimer.Stop();
            curTime = 0;
            SetState(PlayState.Stopped);
        }

        /// <summary>
        /// Moves to time (ms). Playing goes on from there; otherwise the picture there is shown.
        /// </summary>
        public void SeekTo(long time)
        {
            if (framePlayer == null)
            {
                return;
            }

            // The time is clamped to the video. With TotalDuration 5000, SeekTo(7000) gives 5000
            // and SeekTo(-10) gives 0.
            curTime = Math.Max(0, Math.Min(time, TotalDuration));
            if (CurPlayState == PlayState.Playing)
            {
                PlayFrom(curTime);
            }
            else
            {
                // The state is left alone here, so a paused player stays Paused and Resume
                // continues from the sought time.
                ShowFrameAt(curTime);
            }
        }

        /// <summary>
        /// Sound is not played, so there is no volume to set.
        /// </summary>
        public void SetVolume(int volume)
        {
        }

        /// <summary>
        /// Raises PlayTick with the current position.
        /// </summary>
        public void UpdatePlayTime()
        {
            if (CurPlayState == PlayState.Playing && framePlayer != null)
            {
                curTime = framePlayer.Position;
            }

            PlayTick(curTime, TotalDuration);
        }

        /// <summary>
        /// Draws the picture at the current position again, at the window's present size.
        /// </summary>
        public void Refresh()
        {
            // While playing, the size is fixed by the last PlayFrom; painting still scales each
            // picture to the client area.
            if (framePlayer != null && CurPlayState != PlayState.Playing)
            {
                ShowFrameAt(curTime);
            }
        }

        public void Dispose()
        {
            if (framePlayer != null)
            {
                // Unsubscribing first means a finish raised during disposal is not handled.
                framePlayer.Finished -= OnPlayFinished;
                framePlayer.Dispose();
                framePlayer = null;
            }

            tickTimer?.Dispose();
            // Going through the setter unhooks OnWindowPaint; FromHandle(IntPtr.Zero) leaves
            // window null.
            PlayerWindow = IntPtr.Zero;
            lock (frameMutex)
            {
                // Done under the lock so it cannot race the decoder's handover or a paint.
                lastFrame?.Dispose();
                lastFrame = null;
            }
        }

        private void PlayFrom(long time)
        {
            var size = GetFrameSize();
            framePlayer.Play(time, size.Width, size.Height);
            tickTimer.Start();
            SetState(PlayState.Playing);
        }

        private void ShowFrameAt(long time)
        {
            var size = GetFrameSize();
            framePlayer.ShowFrame(time, size.Width, size.Height);
            // Keeps the player's own position equal to curTime for the next read.
            framePlayer.Position = time;
        }

        /// <summary>
        /// Pictures are decoded at the window's size, so drawing needs no scaling.
        /// </summary>
        private Size GetFrameSize()
        {
            // A window that is tiny or not laid out yet falls back to the video's own size, for
            // example 1920x1080.
            if (window != null && window.ClientSize.Width > 1 && window.ClientSize.Height > 1)
            {
                return window.ClientSize;
            }

            return new Size(facts.Width, facts.Height);
        }

        private void SetState(PlayState state)
        {
            // The event fires only on a change, so calling Stop twice raises it once.
            if (CurPlayState != state)
            {
                CurPlayState = state;
                PlayStateChanged(state);
            }
        }

        /// <summary>
        /// At the end the bar is shown full, then the player stops with the first picture shown.
        /// </summary>
        private void OnPlayFinished()
        {
            // The end is handled on the window's thread through BeginInvoke, where the timer and
            // the state are touched. Without a live window it is not handled.
            var control = window;
            if (control == null || control.IsDisposed)
            {
                return;
            }

            try
            {
                control.BeginInvoke(new MethodInvoker(() =>
                {
                    // Dispose may have run between the post and this call.
                    if (framePlayer == null)
                    {
                        return;
                    }

                    tickTimer.Stop();
                    // Raising PlayTick with the total duration first makes the bar read full
                    // before the position drops to 0.
                    PlayTick(TotalDuration, TotalDuration);
                    curTime = 0;
                    SetState(PlayState.Stopped);
                    ShowFrameAt(0);
                }));
            }
            catch (InvalidOperationException)
            {
            }
        }

        private void OnVideoData(IntPtr ptrbuf, int width, int height)
        {
            // 32 bits per pixel, matching the source buffer's assumed layout of width * 4 bytes
            // per row with no padding.
            var frame = new Bitmap(width, height, PixelFormat.Format32bppRgb);
            var data = frame.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppRgb);
            try
            {
                var row = new byte[width * 4];
                for (int y = 0; y < height; y++)
                {
                    System.Runtime.InteropServices.Marshal.Copy(ptrbuf + y * width * 4, row, 0, row.Length);
                    // Rows go to Scan0 + y * Stride, so the copy holds even if the bitmap's stride
                    // differs from width * 4.
                    System.Runtime.InteropServices.Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, row.Length);
                }
            }
            finally
            {
                frame.UnlockBits(data);
            }

            bool post;
            lock (frameMutex)
            {
                // The picture it replaces may never have been drawn; only the newest one is kept.
                lastFrame?.Dispose();
                lastFrame = frame;
                // Only the first picture since the last repaint posts one. Later pictures just
                // swap lastFrame, so a slow window gets a single Invalidate and not a backlog.
                post = !drawPending;
                drawPending = true;
            }

            var control = window;
            if (post && control != null && !control.IsDisposed)
            {
                try
                {
                    control.BeginInvoke(new MethodInvoker(() =>
                    {
                        lock (frameMutex)
                        {
                            // Cleared before Invalidate, so a picture arriving after this point
                            // queues a new repaint.
                            drawPending = false;
                        }

                        control.Invalidate();
                    }));
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        private void OnWindowPaint(object sender, PaintEventArgs e)
        {
            lock (frameMutex)
            {
                if (lastFrame != null)
                {
                    // Stretched to the client area; usually this is a 1:1 draw, because pictures
                    // are decoded at the window's size.
                    e.Graphics.DrawImage(lastFrame, ((Control)sender).ClientRectangle);
                }
            }
        }
    }
}
