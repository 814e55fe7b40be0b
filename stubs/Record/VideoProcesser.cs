// Stand-in for VideoUtils.VideoProcesser of the maker's recording engine
// (Zenvitor.Utils.Record.VideoUtils): trims a video and converts it into the format of
// Option.OutputFile (GIF included, through a palette) with ffmpeg, burning in Option.WatermarkImage
// at Option.WatermarkImageBounds when set.
using System;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using log4net;
using Zenvitor.Player;

namespace Zenvitor.Utils.Record.VideoUtils
{
    public static class VideoUtils
    {
        public class VideoProcesser
        {
            public delegate void CancelledEventHandler(string identify);

            private static ILog log = LogManager.GetLogger(typeof(VideoProcesser));

            private readonly string identify;
            private readonly Rec.Option option;
            private readonly object sync = new object();
            private Process process;
            private bool cancelled;

            public VideoProcesser(string identify, Rec.Option option)
            {
                this.identify = identify;
                this.option = option;
            }

            /// <summary>
            /// Start of the part to keep, in seconds.
            /// </summary>
            public int TrimStart { get; set; }

            /// <summary>
            /// Length of the part to keep, in seconds; 0 keeps the rest of the file.
            /// </summary>
            public int TrimDuration { get; set; }

            /// <summary>
            /// Percent done; 100 once the output file is complete (not raised when the conversion
            /// fails or is cancelled).
            /// </summary>
            public event Rec.ProcessingEventHandler onProcessing;

            public event CancelledEventHandler onCancelled;

            /// <summary>
            /// Converts srcFile (with audioFile as its sound when one is given) into the output
            /// file; returns when done, failed or cancelled.
            /// </summary>
            public void Start(string srcFile, string audioFile)
            {
                string outputFile = option.OutputFile;
                string format = FFmpeg.FormatOf(outputFile);
                string watermarkFile = null;
                try
                {
                    string args = TrimStart > 0 ? string.Format("-ss {0} ", TrimStart) : "";
                    args += "-i " + FFmpeg.Quote(srcFile) + " ";
                    int input = 1;
                    string audio = "0:a?";
                    if (!string.IsNullOrEmpty(audioFile))
                    {
                        args += "-i " + FFmpeg.Quote(audioFile) + " ";
                        audio = input++ + ":a";
                    }

                    string video = "[0:v]";
                    string graph = "";
                    if (option.WatermarkImage != null && option.WatermarkImageBounds.Width > 0 && option.WatermarkImageBounds.Height > 0)
                    {
                        watermarkFile = Path.Combine(Path.GetTempPath(), "watermark-" + identify + ".png");
                        option.WatermarkImage.Save(watermarkFile, ImageFormat.Png);
                        args += "-i " + FFmpeg.Quote(watermarkFile) + " ";
                        graph = string.Format("[{0}:v]scale={1}:{2}[wm];[0:v][wm]overlay={3}:{4}",
                            input++, option.WatermarkImageBounds.Width, option.WatermarkImageBounds.Height,
                            option.WatermarkImageBounds.X, option.WatermarkImageBounds.Y);
                        video = "";
                    }

                    if (format == "GIF")
                    {
                        graph += (graph.Length > 0 ? "," : video) + "split[a][b];[a]palettegen[p];[b][p]paletteuse";
                    }

                    if (graph.Length > 0)
                    {
                        args += "-filter_complex \"" + graph + "[v]\" -map \"[v]\" ";
                    }
                    else
                    {
                        args += "-map 0:v ";
                    }

                    if (format != "GIF")
                    {
                        string codec = FFmpeg.CodecFor(format, option.VideoCodec);
                        args += "-map " + audio + " " + FFmpeg.VideoEncoding(codec, option.VideoBitrate, option.Priority)
                            + FFmpeg.AudioEncoding(format, option.AudioQuality);
                    }

                    if (TrimDuration > 0)
                    {
                        args += string.Format("-t {0} ", TrimDuration);
                    }

                    args += "-f " + FFmpeg.Muxer(format) + " " + FFmpeg.Quote(outputFile);

                    MediaFacts facts = TrimDuration > 0 ? null : MediaProbe.Probe(srcFile);
                    long total = TrimDuration > 0 ? TrimDuration * 1000L : (facts != null ? facts.DurationMs : 0) - TrimStart * 1000L;
                    log.InfoFormat("Converting {0}: ffmpeg {1}", identify, args);
                    string output;
                    int code = FFmpeg.Convert(args, total, percent => Report(percent, outputFile), p =>
                    {
                        lock (sync)
                        {
                            process = p;
                            if (cancelled)
                            {
                                FFmpeg.Kill(p);
                            }
                        }
                    }, out output);

                    lock (sync)
                    {
                        process = null;
                    }

                    if (IsCancelled())
                    {
                        TryDelete(outputFile);
                        log.InfoFormat("Converting {0} cancelled.", identify);
                        onCancelled?.Invoke(identify);
                    }
                    else if (code != 0 || !File.Exists(outputFile))
                    {
                        log.ErrorFormat("Converting {0} failed: {1}", identify, output);
                    }
                    else
                    {
                        Report(100, outputFile);
                    }
                }
                finally
                {
                    if (watermarkFile != null)
                    {
                        TryDelete(watermarkFile);
                    }
                }
            }

            /// <summary>
            /// Stops the conversion; the partial output file is removed and onCancelled raised.
            /// </summary>
            public void Cancel()
            {
                lock (sync)
                {
                    cancelled = true;
                    if (process != null)
                    {
                        FFmpeg.Kill(process);
                    }
                }
            }

            private bool IsCancelled()
            {
                lock (sync)
                {
                    return cancelled;
                }
            }

            private void Report(int percent, string outputFile)
            {
                onProcessing?.Invoke(identify, percent, "", "", outputFile);
            }

            private static void TryDelete(string file)
            {
                try
                {
                    File.Delete(file);
                }
                catch (Exception ex)
                {
                    log.WarnFormat("Failed to delete {0}: {1}", file, ex.Message);
                }
            }
        }
    }
}
