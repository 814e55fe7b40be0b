// Stand-in for RecVideo of the maker's recording engine (Zenvitor.Utils.Record): the video tables
// the settings offer, limited to what Debian's ffmpeg writes here.
using System;
using System.Collections.Generic;

namespace Zenvitor.Utils.Record
{
    public static class RecVideo
    {
        /// <summary>
        /// The settings read no default video value yet; 0 in the bitrate and frame rate settings
        /// already means "the engine's default" (see Rec).
        /// </summary>
        public class DefaultOption
        {
        }

        private static readonly DefaultOption defaults = new DefaultOption();

        // Codec names per container, in the order of preference; FFmpeg.VideoEncoding maps them to encoders.
        private static readonly Dictionary<string, string[]> codecs = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "MP4", new[] { "H264", "MPEG4" } },
            { "AVI", new[] { "MPEG4", "H264", "MJPEG" } },
            { "FLV", new[] { "H264", "FLV1" } },
            { "MKV", new[] { "H264", "MPEG4" } },
            { "WMV", new[] { "WMV2", "WMV1" } },
            { "MOV", new[] { "H264", "MPEG4" } },
            { "GIF", new[] { "GIF" } },
        };

        public static DefaultOption DefaultOptions
        {
            get { return defaults; }
        }

        public static string[] VideoPresetRegions
        {
            get { return new[] { "640x480", "854x480", "1280x720", "1920x1080" }; }
        }

        public static string[] OutputFormats
        {
            get { return new[] { "MP4", "AVI", "FLV", "MKV", "WMV", "MOV", "GIF" }; }
        }

        /// <summary>
        /// Video bitrates in kbit/s; 0 (automatic, the encoder's own rate control) is added by the caller.
        /// </summary>
        public static int[] Bitrates
        {
            get { return new[] { 500, 1000, 2000, 4000, 8000 }; }
        }

        public static float[] FrameRates
        {
            get { return new float[] { 5, 10, 15, 20, 25, 30 }; }
        }

        public static string[] GetVideoCodecs(string format)
        {
            string[] list;
            if (format != null && codecs.TryGetValue(format, out list))
            {
                return (string[])list.Clone();
            }

            return new string[0];
        }
    }
}
