// Part of the stand-in for the maker's recording engine (Zenvitor.Utils.Record): one recording,
// handed to ffmpeg. Each run between start/resume and pause/stop (or a move of the region) is one
// segment, a separate ffmpeg process (x11grab from $DISPLAY, or the stand-in camera's lavfi source,
// with the lavfi sound sources) writing a Matroska file in a temporary folder; pausing ends the
// segment ('q' on ffmpeg's standard input) and stopping joins the segments into the output file
// with the concat demuxer. The first segment starts and onStart is raised on the thread that calls
// Run; the later events are raised from this recording's worker thread, one at a time and in order.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using log4net;

namespace Zenvitor.Utils.Record
{
    internal class RecSession
    {
        internal enum Command
        {
            Pause,
            Resume,
            Stop,
            Cancel
        }

        private enum State
        {
            Running,
            Paused,
            Ended
        }

        private static ILog log = LogManager.GetLogger(typeof(RecSession));

        /// <summary>
        /// Below this free space in the target folder a recording does not start.
        /// </summary>
        private const long MinFreeSpace = 50L * 1024 * 1024;
        private const float DefaultFrameRate = 15;
        private const int TickMs = 500;

        private readonly string id = Guid.NewGuid().ToString();
        private readonly BlockingCollection<Command> commands = new BlockingCollection<Command>();
        private readonly List<string> segments = new List<string>();
        private readonly Queue<string> errorLines = new Queue<string>();
        private readonly object originLock = new object();

        private readonly string outputFile;
        private readonly enumRecType recordType;
        private readonly Size frameSize;
        private Point origin;
        private Point segmentOrigin;
        private int movedAt;
        private readonly float frameRate;
        private readonly string format;
        private readonly string videoCodec;
        private readonly int videoBitrate;
        private readonly enumPriority priority;
        private readonly bool drawMouse;
        private readonly enumAudioInput audioInput;
        private readonly enumAudioQuality audioQuality;
        private readonly AudioDevice systemDevice;
        private readonly AudioDevice microphoneDevice;
        private readonly WebCamDevice webcam;
        private readonly Image watermarkImage;
        private readonly Rectangle watermarkBounds;
        private readonly long stopForDuration;

        private string tempDir;
        private string watermarkFile;
        private string display;
        private State state = State.Running;
        private Process current;
        private Stopwatch segmentClock;
        private long doneMs;
        private volatile bool aborted;
        private readonly ManualResetEvent ended = new ManualResetEvent(false);

        public RecSession(Rec.Option options)
        {
            outputFile = options.OutputFile;
            recordType = options.RecordType;
            frameRate = options.VideoFramerate > 0 ? options.VideoFramerate : DefaultFrameRate;
            videoBitrate = options.VideoBitrate;
            priority = options.Priority;
            drawMouse = options.MouseOptions.Enable;
            audioQuality = options.AudioQuality;
            systemDevice = options.AudioSystemDevice ?? RecAudio.DefaultDevice(enumAudioDeviceType.Playback);
            microphoneDevice = options.AudioMicrophoneDevice ?? RecAudio.DefaultDevice(enumAudioDeviceType.Recording);
            webcam = options.WebcamDevice;
            watermarkImage = options.WatermarkImage;
            watermarkBounds = options.WatermarkImageBounds;
            stopForDuration = options.StopType == enumRecStopType.Duration ? options.StopForDuration : 0;

            format = FFmpeg.FormatOf(outputFile);
            videoCodec = FFmpeg.CodecFor(format, options.VideoCodec);
            // A GIF has no sound.
            audioInput = format == "GIF" ? enumAudioInput.None : options.AudioInput;

            Rectangle rect = options.RecordRect;
            if (recordType == enumRecType.Webcam && rect.IsEmpty && webcam != null && webcam.SelectedProperty != null)
            {
                rect = new Rectangle(Point.Empty, webcam.SelectedProperty.FrameSize);
            }

            frameSize = rect.Size;
            origin = rect.Location;
        }

        public string Id
        {
            get { return id; }
        }

        /// <summary>
        /// The output file's folder, once Prepare found it short of space.
        /// </summary>
        public string Folder { get; private set; }

        /// <summary>
        /// Checks what the recording needs before it starts.
        /// </summary>
        public enumErrorCode Prepare()
        {
            if (string.IsNullOrEmpty(outputFile) || frameSize.Width <= 0 || frameSize.Height <= 0)
            {
                log.ErrorFormat("Invalid recording: file '{0}', size {1}.", outputFile, frameSize);
                return enumErrorCode.InvalidParameter;
            }

            if (recordType == enumRecType.Webcam)
            {
                if (webcam == null)
                {
                    log.Error("No webcam to record.");
                    return enumErrorCode.InvalidParameter;
                }
            }
            else
            {
                display = Environment.GetEnvironmentVariable("DISPLAY");
                if (string.IsNullOrEmpty(display))
                {
                    log.Error("No X display (DISPLAY) to capture.");
                    return enumErrorCode.Failed;
                }
            }

            string folder;
            try
            {
                folder = Path.GetDirectoryName(Path.GetFullPath(outputFile));
                Directory.CreateDirectory(folder);
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Bad output file '{0}': {1}", outputFile, ex.Message);
                return enumErrorCode.InvalidParameter;
            }

            long free = FreeSpace(folder);
            if (free >= 0 && free < MinFreeSpace)
            {
                log.ErrorFormat("Not enough space in {0}: {1} bytes free.", folder, free);
                Folder = folder;
                return enumErrorCode.NotEnoughSpace;
            }

            try
            {
                tempDir = Path.Combine(Path.GetTempPath(), "zrec-" + id);
                Directory.CreateDirectory(tempDir);
                if (watermarkImage != null && watermarkBounds.Width > 0 && watermarkBounds.Height > 0)
                {
                    watermarkFile = Path.Combine(tempDir, "watermark.png");
                    watermarkImage.Save(watermarkFile, ImageFormat.Png);
                }
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Failed to prepare the temporary folder: {0}", ex.Message);
                DeleteTempDir();
                return enumErrorCode.Failed;
            }

            return enumErrorCode.Success;
        }

        public void Run()
        {
            string error = StartSegment();
            if (error != null)
            {
                Fail(error);
                return;
            }

            Rec.RaiseStart(id);
            Thread worker = new Thread(Work);
            worker.IsBackground = true;
            worker.Name = "Rec " + id;
            worker.Start();
        }

        public void Post(Command command)
        {
            try
            {
                commands.Add(command);
            }
            catch (InvalidOperationException)
            {
                // The recording has ended.
            }
        }

        public void MoveOrigin(int x, int y)
        {
            lock (originLock)
            {
                origin = new Point(x, y);
                movedAt = Environment.TickCount;
            }
        }

        /// <summary>
        /// Whether the region has moved since the current segment started and has stayed put for a
        /// moment (the drag has settled).
        /// </summary>
        private bool MovedAndSettled()
        {
            lock (originLock)
            {
                return origin != segmentOrigin && Environment.TickCount - movedAt >= 300;
            }
        }

        private void Work()
        {
            try
            {
                while (state != State.Ended)
                {
                    if (aborted)
                    {
                        Fail("aborted");
                        return;
                    }

                    int wait = TickMs;
                    if (state == State.Running && stopForDuration > 0)
                    {
                        wait = (int)Math.Max(0, Math.Min(TickMs, stopForDuration - Elapsed()));
                    }

                    Command command;
                    if (commands.TryTake(out command, wait))
                    {
                        Handle(command);
                        continue;
                    }

                    if (state != State.Running)
                    {
                        continue;
                    }

                    if (current.HasExited)
                    {
                        Fail("ffmpeg ended while recording: " + LastErrors());
                        return;
                    }

                    if (MovedAndSettled())
                    {
                        // The capture follows the region: the next segment records the new place.
                        EndSegment();
                        string error = StartSegment();
                        if (error != null)
                        {
                            Fail(error);
                            return;
                        }
                    }

                    long elapsed = Elapsed();
                    if (stopForDuration > 0 && elapsed >= stopForDuration)
                    {
                        Stop(enumRecStopType.Duration);
                        continue;
                    }

                    Rec.RaiseRecording(id, elapsed, RecordedBytes());
                }
            }
            catch (Exception ex)
            {
                log.Error("Recording failed.", ex);
                Fail(ex.Message);
            }
            finally
            {
                commands.CompleteAdding();
            }
        }

        private void Handle(Command command)
        {
            switch (command)
            {
                case Command.Pause:
                    if (state == State.Running)
                    {
                        EndSegment();
                        state = State.Paused;
                        Rec.Status = enumRecStatus.Paused;
                        Rec.RaisePaused(id, doneMs);
                    }
                    break;
                case Command.Resume:
                    if (state == State.Paused)
                    {
                        string error = StartSegment();
                        if (error != null)
                        {
                            Fail(error);
                            return;
                        }

                        state = State.Running;
                        Rec.Status = enumRecStatus.Running;
                        Rec.RaiseResume(id);
                    }
                    break;
                case Command.Stop:
                    Stop(enumRecStopType.None);
                    break;
                case Command.Cancel:
                    if (state != State.Ended)
                    {
                        EndSegment();
                        state = State.Ended;
                        Rec.RaiseStopping(id, enumRecStopType.None, outputFile, doneMs);
                        Rec.RaiseStopped(id, enumRecStopType.None, outputFile);
                        DeleteTempDir();
                        End();
                        log.InfoFormat("Recording {0} cancelled.", id);
                    }
                    break;
            }
        }

        private void Stop(enumRecStopType stopType)
        {
            if (state == State.Ended)
            {
                return;
            }

            EndSegment();
            state = State.Ended;
            Rec.RaiseStopping(id, stopType, outputFile, doneMs);
            Rec.RaiseStopped(id, stopType, outputFile);
            Join();
        }

        /// <summary>
        /// Joins the segments into the output file, reporting the progress.
        /// </summary>
        private void Join()
        {
            List<string> parts = segments.Where(f => File.Exists(f) && new FileInfo(f).Length > 0).ToList();
            if (parts.Count == 0)
            {
                Fail("Nothing was recorded.");
                return;
            }

            Rec.RaiseProcessing(id, 0, "", "", outputFile);
            string list = Path.Combine(tempDir, "segments.txt");
            File.WriteAllLines(list, parts.Select(f => "file '" + FFmpeg.ToolPath(f).Replace("'", "'\\''") + "'"));

            string encode = format == "GIF" ? "-vf \"split[a][b];[a]palettegen[p];[b][p]paletteuse\"" : "-map 0 -c copy";
            string args = string.Format("-f concat -safe 0 -i {0} {1} -f {2} {3}",
                FFmpeg.Quote(list), encode, FFmpeg.Muxer(format), FFmpeg.Quote(outputFile));
            string output;
            int code = FFmpeg.Convert(args, doneMs, percent => Rec.RaiseProcessing(id, percent, "", "", outputFile), null, out output);
            if (code != 0 || !File.Exists(outputFile))
            {
                Fail("ffmpeg failed to write " + outputFile + ": " + output);
                return;
            }

            Rec.RaiseProcessing(id, 100, "", "", outputFile);
            DeleteTempDir();
            End();
            log.InfoFormat("Recording {0} completed: {1}, {2} ms.", id, outputFile, doneMs);
            Rec.RaiseCompleted(id, new MediaInfo(outputFile));
        }

        /// <summary>
        /// Waits until the recording has ended (file complete, cancelled or failed).
        /// </summary>
        public bool WaitEnded(int timeoutMs)
        {
            return ended.WaitOne(timeoutMs);
        }

        private void End()
        {
            Rec.Ended(this);
            ended.Set();
        }

        /// <summary>
        /// Ends the recording at once, without a file and without further events (the program is
        /// closing).
        /// </summary>
        public void Abort()
        {
            aborted = true;
            Process p = current;
            if (p != null)
            {
                FFmpeg.Kill(p);
            }

            End();
        }

        private void Fail(string message)
        {
            log.ErrorFormat("Recording {0} failed: {1}", id, message);
            if (current != null)
            {
                FFmpeg.Kill(current);
                current.Dispose();
                current = null;
            }

            state = State.Ended;
            DeleteTempDir();
            End();
            if (!aborted)
            {
                Rec.RaiseError(id, enumErrorCode.Failed, message);
            }
        }

        /// <summary>
        /// Starts the next segment's ffmpeg and waits until it records; gives an error text or null.
        /// </summary>
        private string StartSegment()
        {
            string file = Path.Combine(tempDir, string.Format("segment{0}.mkv", segments.Count + 1));
            lock (errorLines)
            {
                errorLines.Clear();
            }

            ManualResetEvent recording = new ManualResetEvent(false);
            string args = SegmentArguments(file);
            log.DebugFormat("ffmpeg {0}", args);
            Process p = FFmpeg.Start("ffmpeg", args, line =>
            {
                lock (errorLines)
                {
                    errorLines.Enqueue(line);
                    if (errorLines.Count > 20)
                    {
                        errorLines.Dequeue();
                    }
                }

                if (line.StartsWith("Press [q]", StringComparison.Ordinal) || line.StartsWith("frame=", StringComparison.Ordinal))
                {
                    recording.Set();
                }
            });

            while (!recording.WaitOne(100))
            {
                if (p.HasExited)
                {
                    p.WaitForExit();
                    p.Dispose();
                    return "ffmpeg did not start recording: " + LastErrors();
                }
            }

            segments.Add(file);
            current = p;
            segmentClock = Stopwatch.StartNew();
            return null;
        }

        private void EndSegment()
        {
            if (current == null)
            {
                return;
            }

            doneMs += segmentClock.ElapsedMilliseconds;
            segmentClock = null;
            FFmpeg.Quit(current, 10000);
            current.Dispose();
            current = null;
        }

        private string SegmentArguments(string file)
        {
            StringBuilder args = new StringBuilder("-hide_banner -y ");
            string rate = FFmpeg.Number(frameRate);
            if (recordType == enumRecType.Webcam)
            {
                // The stand-in camera runs in real time, as a camera would.
                args.AppendFormat("-re -probesize 32 -analyzeduration 0 -f lavfi -i {0}=size={1}x{2}:rate={3} ", webcam.LavfiSource, frameSize.Width, frameSize.Height, rate);
            }
            else
            {
                Point at;
                lock (originLock)
                {
                    at = segmentOrigin = origin;
                }

                // No probing: the capture starts at once, so the clock (started when ffmpeg
                // reports) matches the recorded time.
                args.AppendFormat("-probesize 32 -analyzeduration 0 -f x11grab -draw_mouse {0} -framerate {1} -video_size {2}x{3} -i {4}+{5},{6} ",
                    drawMouse ? 1 : 0, rate, frameSize.Width, frameSize.Height, display, at.X, at.Y);
            }

            int input = 1;
            List<string> graph = new List<string>();
            string video = "[0:v]";
            if (watermarkFile != null)
            {
                args.AppendFormat("-i {0} ", FFmpeg.Quote(watermarkFile));
                graph.Add(string.Format("[{0}:v]scale={1}:{2}[wm];[0:v][wm]overlay={3}:{4}[v]",
                    input++, watermarkBounds.Width, watermarkBounds.Height, watermarkBounds.X, watermarkBounds.Y));
                video = "[v]";
            }

            List<string> sounds = new List<string>();
            if (audioInput == enumAudioInput.System || audioInput == enumAudioInput.Both)
            {
                sounds.Add(AddSound(args, graph, input++, systemDevice, enumAudioDeviceType.Playback));
            }

            if (audioInput == enumAudioInput.Microphone || audioInput == enumAudioInput.Both)
            {
                sounds.Add(AddSound(args, graph, input++, microphoneDevice, enumAudioDeviceType.Recording));
            }

            string audio = null;
            if (sounds.Count == 1)
            {
                audio = sounds[0];
            }
            else if (sounds.Count == 2)
            {
                graph.Add(string.Format("{0}{1}amix=inputs=2:duration=first[mix]", sounds[0], sounds[1]));
                audio = "[mix]";
            }

            if (graph.Count > 0)
            {
                args.AppendFormat("-filter_complex \"{0}\" ", string.Join(";", graph));
            }

            args.AppendFormat("-map {0} ", video == "[0:v]" ? "0:v" : "\"" + video + "\"");
            args.Append(FFmpeg.VideoEncoding(videoCodec, videoBitrate, priority));
            if (audio != null)
            {
                args.AppendFormat("-map \"{0}\" {1}", audio, FFmpeg.AudioEncoding(format, audioQuality));
            }

            // Written out at least once a second, so the bytes reported while recording grow.
            args.AppendFormat("-cluster_time_limit 1000 -flush_packets 1 -f matroska {0}", FFmpeg.Quote(file));
            return args.ToString();
        }

        private string AddSound(StringBuilder args, List<string> graph, int input, AudioDevice device, enumAudioDeviceType type)
        {
            args.AppendFormat("-f lavfi -i {0} ", device.LavfiSource);
            string label = "[s" + input + "]";
            graph.Add(string.Format("[{0}:a]volume={1}{2}", input, FFmpeg.Number(RecAudio.EffectiveVolume(type)), label));
            return label;
        }

        private long Elapsed()
        {
            Stopwatch clock = segmentClock;
            return doneMs + (clock != null ? clock.ElapsedMilliseconds : 0);
        }

        private long RecordedBytes()
        {
            long bytes = 0;
            foreach (string f in segments)
            {
                try
                {
                    FileInfo fi = new FileInfo(f);
                    if (fi.Exists)
                    {
                        bytes += fi.Length;
                    }
                }
                catch (IOException)
                {
                    // Being written.
                }
            }

            return bytes;
        }

        private string LastErrors()
        {
            lock (errorLines)
            {
                return FFmpeg.Tail(string.Join(Environment.NewLine, errorLines));
            }
        }

        private void DeleteTempDir()
        {
            try
            {
                if (tempDir != null && Directory.Exists(tempDir))
                {
                    Directory.Delete(tempDir, true);
                }
            }
            catch (Exception ex)
            {
                log.WarnFormat("Failed to delete {0}: {1}", tempDir, ex.Message);
            }
        }

        /// <summary>
        /// Free bytes on the file system that holds the folder (from df), or -1 when unknown.
        /// </summary>
        private static long FreeSpace(string folder)
        {
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo("df", "-Pk " + FFmpeg.Quote(folder));
                psi.UseShellExecute = false;
                psi.RedirectStandardOutput = true;
                psi.RedirectStandardError = true;
                using (Process p = Process.Start(psi))
                {
                    string[] lines = p.StandardOutput.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    p.WaitForExit();
                    // "Filesystem 1024-blocks Used Available Capacity Mounted-on", then one line.
                    string[] fields = lines.Length > 1 ? lines[1].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries) : new string[0];
                    long kb;
                    if (p.ExitCode == 0 && fields.Length > 3 && long.TryParse(fields[3], out kb))
                    {
                        return kb * 1024;
                    }
                }
            }
            catch (Exception ex)
            {
                log.WarnFormat("Free space of {0} unknown: {1}", folder, ex.Message);
            }

            return -1;
        }
    }
}
