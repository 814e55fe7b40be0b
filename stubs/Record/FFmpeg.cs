// Part of the stand-in for the maker's recording engine (Zenvitor.Utils.Record): starting Debian's
// ffmpeg and ffprobe, which do the capture, encoding and conversion here. The engine takes Windows
// paths: a backslash in a path handed to them becomes a slash, as MONO_IOMAP reads the program's own.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Zenvitor.Utils.Record
{
    internal static class FFmpeg
    {
        // ffmpeg's muxer for each output format (RecVideo.OutputFormats).
        private static readonly Dictionary<string, string> muxers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "MP4", "mp4" }, { "AVI", "avi" }, { "FLV", "flv" }, { "MKV", "matroska" }, { "WMV", "asf" }, { "MOV", "mov" }, { "GIF", "gif" },
        };

        // ffmpeg's encoder for each codec name of RecVideo.GetVideoCodecs.
        private static readonly Dictionary<string, string> videoEncoders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "H264", "libx264" }, { "MPEG4", "mpeg4" }, { "FLV1", "flv" }, { "WMV2", "wmv2" }, { "WMV1", "wmv1" }, { "MJPEG", "mjpeg" },
        };

        /// <summary>
        /// The output format a file's extension names (upper case), MP4 for any other.
        /// </summary>
        public static string FormatOf(string file)
        {
            string ext = string.IsNullOrEmpty(file) ? "" : Path.GetExtension(file).TrimStart('.');
            return muxers.ContainsKey(ext) ? ext.ToUpper() : "MP4";
        }

        public static string Muxer(string format)
        {
            return muxers[format];
        }

        /// <summary>
        /// The given codec when the format lists it, else the format's first codec.
        /// </summary>
        public static string CodecFor(string format, string codec)
        {
            string[] codecs = RecVideo.GetVideoCodecs(format);
            return codecs.FirstOrDefault(c => string.Equals(c, codec, StringComparison.OrdinalIgnoreCase)) ?? codecs[0];
        }

        /// <summary>
        /// Video encoder options: the codec's encoder (H.264 for GIF, whose palette is made later),
        /// at the bitrate in kbit/s when set, else at a quality that follows the priority.
        /// </summary>
        public static string VideoEncoding(string codec, int bitrate, enumPriority priority)
        {
            string encoder;
            if (!videoEncoders.TryGetValue(codec, out encoder))
            {
                encoder = "libx264";
            }

            string rate = bitrate > 0 ? string.Format("-b:v {0}k ", bitrate) : null;
            if (encoder == "libx264")
            {
                string preset = priority == enumPriority.Performance ? "ultrafast" : priority == enumPriority.Quality ? "veryfast" : "superfast";
                return string.Format("-c:v libx264 -preset {0} -pix_fmt yuv420p {1}", preset, rate ?? "-crf 23 ");
            }

            int q = priority == enumPriority.Performance ? 8 : priority == enumPriority.Quality ? 3 : 5;
            return string.Format("-c:v {0} {1}", encoder, rate ?? string.Format("-q:v {0} ", q));
        }

        /// <summary>
        /// Audio encoder options for the format at the quality's bitrate.
        /// </summary>
        public static string AudioEncoding(string format, enumAudioQuality quality)
        {
            string encoder = format == "AVI" ? "libmp3lame" : format == "WMV" ? "wmav2" : "aac";
            int kbps = quality == enumAudioQuality.Low ? 64 : quality == enumAudioQuality.High ? 192 : 128;
            return string.Format("-c:a {0} -b:a {1}k ", encoder, kbps);
        }

        /// <summary>
        /// Runs ffmpeg to the end, reporting the percent done (0..99) of totalMs from its progress
        /// lines; started gets the process (to cancel it). Gives the exit code and the output's tail.
        /// </summary>
        public static int Convert(string args, long totalMs, Action<int> progress, Action<Process> started, out string output)
        {
            StringBuilder sb = new StringBuilder();
            int lastPercent = 0;
            totalMs = Math.Max(1, totalMs);
            using (Process p = Start("ffmpeg", "-hide_banner -nostdin -y " + args, line =>
                {
                    lock (sb)
                    {
                        sb.AppendLine(line);
                    }

                    long t = ParseTime(line);
                    int percent = (int)Math.Min(99, t * 100 / totalMs);
                    if (t >= 0 && percent > lastPercent)
                    {
                        lastPercent = percent;
                        progress(percent);
                    }
                }))
            {
                if (started != null)
                {
                    started(p);
                }

                p.WaitForExit();
                lock (sb)
                {
                    output = Tail(sb.ToString());
                }

                return p.ExitCode;
            }
        }

        /// <summary>
        /// Starts ffmpeg or ffprobe with the given arguments, standard input open (for 'q') and the
        /// output (standard and error) passed to onLine line by line.
        /// </summary>
        public static Process Start(string exe, string args, Action<string> onLine)
        {
            ProcessStartInfo psi = new ProcessStartInfo(exe, args);
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            psi.RedirectStandardInput = true;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;

            Process p = new Process();
            p.StartInfo = psi;
            DataReceivedEventHandler passLine = (s, e) =>
            {
                if (e.Data != null && onLine != null)
                {
                    onLine(e.Data);
                }
            };
            p.ErrorDataReceived += passLine;
            p.OutputDataReceived += passLine;
            p.Start();
            p.BeginErrorReadLine();
            p.BeginOutputReadLine();
            return p;
        }

        /// <summary>
        /// Runs to the end (killed after timeoutMs) and gives back the exit code and the output
        /// (standard and error).
        /// </summary>
        public static int Run(string exe, string args, int timeoutMs, out string output)
        {
            StringBuilder sb = new StringBuilder();
            using (Process p = Start(exe, args, line => { lock (sb) { sb.AppendLine(line); } }))
            {
                if (!p.WaitForExit(timeoutMs))
                {
                    Kill(p);
                }

                p.WaitForExit();
                lock (sb)
                {
                    output = sb.ToString();
                }

                return p.ExitCode;
            }
        }

        /// <summary>
        /// Asks ffmpeg to finish its file ('q' on standard input) and waits; kills it when it does
        /// not end within timeoutMs.
        /// </summary>
        public static void Quit(Process p, int timeoutMs)
        {
            try
            {
                if (!p.HasExited)
                {
                    p.StandardInput.Write("q");
                    p.StandardInput.Flush();
                    p.StandardInput.Close();
                }
            }
            catch (Exception)
            {
                // It ended meanwhile.
            }

            if (!p.WaitForExit(timeoutMs))
            {
                Kill(p);
            }

            p.WaitForExit();
        }

        public static void Kill(Process p)
        {
            try
            {
                if (!p.HasExited)
                {
                    p.Kill();
                }
            }
            catch (Exception)
            {
                // It ended meanwhile.
            }
        }

        /// <summary>
        /// The position in milliseconds from an ffmpeg progress line ("... time=00:01:02.50 ..."), or -1.
        /// </summary>
        public static long ParseTime(string line)
        {
            int i = line.IndexOf("time=", StringComparison.Ordinal);
            if (i < 0)
            {
                return -1;
            }

            int end = line.IndexOf(' ', i);
            string value = (end < 0 ? line.Substring(i + 5) : line.Substring(i + 5, end - i - 5)).Trim();
            TimeSpan t;
            if (TimeSpan.TryParse(value, CultureInfo.InvariantCulture, out t) && t >= TimeSpan.Zero)
            {
                return (long)t.TotalMilliseconds;
            }

            return -1;
        }

        /// <summary>
        /// The last 600 characters of a tool's output, for a log line.
        /// </summary>
        public static string Tail(string text)
        {
            text = text.Trim();
            return text.Length > 600 ? text.Substring(text.Length - 600) : text;
        }

        /// <summary>
        /// The path for ffmpeg, naming the file the program's own calls mean: MONO_IOMAP takes a
        /// backslash as a folder separator there, so it becomes a slash (on Windows nothing changes).
        /// </summary>
        public static string ToolPath(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        public static string Quote(string path)
        {
            return "\"" + ToolPath(path).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        public static string Number(double value)
        {
            return value.ToString("0.###", CultureInfo.InvariantCulture);
        }
    }
}
