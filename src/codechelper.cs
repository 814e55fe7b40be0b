/*
 * Keeps a preferred video codec for each output format and stores the map in
 * AppConfig.OutputVideoCodecs as "FORMAT:codec" pairs joined by ';'. LoadCodecConfigs merges that
 * saved text into the in-memory map. SetPreferredCodec checks a codec against RecVideo's list for
 * the format, saves the map only when it changes, and holds the same lock that GetPreferredCodec
 * uses for reads.
 */
using Zenvitor.CommUtilities.Utils;
using System;
using Zenvitor.Utils.Record;
using System.Collections.Generic;
using log4net;
using System.Text;

namespace Zenvitor.OnlineRecorder
{
    public static class CodecHelper
    {
        public static string GetPreferredCodec(string format)
        {
            lock (mutexObj)
            {
                // The format lookup is case-sensitive, so the caller must use the same casing that
                // was stored; ArgumentHelper stores formats in upper case.
                return preferredCodecs != null && preferredCodecs.ContainsKey(format) ? preferredCodecs[format] : "";
            }
        }
        public static void SetPreferredCodec(string format, string codec)
        {
            if (preferredCodecs == null || string.IsNullOrEmpty(format))
            { 
                return;
            }
            // Replaces the codec with the spelling from RecVideo's list, or "" if the format does
            // not offer it. An unknown codec therefore changes nothing.
            codec = CheckVideoCodecValid(format, codec);
            if (codec == "")
            {
                return;
            }
            lock (mutexObj)
            {
                if(preferredCodecs.ContainsKey(format))
                {
                    // Setting the same codec again returns before SaveCodecConfigs, so AppConfig
                    // is not rewritten.
                    if(preferredCodecs[format] == codec)
                    {
                        return;
                    }
                    preferredCodecs[format] = codec;
                }
                else
                {
                    preferredCodecs.Add(format, codec);
                }
                SaveCodecConfigs();
            }
        }

        public static void LoadCodecConfigs()
        {
            Dictionary<string, string> newConfigCodecs = new Dictionary<string, string>();
            try
            {
                var cfgs = AppConfig.OutputVideoCodecs.Split(new char[] { ';' });
                foreach (string cfg in cfgs)
                {
                    int pos = cfg.IndexOf(':');
                    // Skips entries with no colon or with nothing before or after it. "MP4:h264"
                    // gives MP4 mapped to h264, while ":x" and "MP4:" are dropped.
                    if (pos > 0 && pos < cfg.Length - 1)
                    {
                        newConfigCodecs.Add(cfg.Substring(0, pos), cfg.Substring(pos + 1));
                    }
                }
            }
            catch(Exception ex)
            {
                // A repeated format makes Add throw. The loop then stops, and only the entries
                // parsed before the repeat are merged below.
                log.ErrorFormat("Error in parse codec config, {0}, {1}.", AppConfig.OutputVideoCodecs, ex.Message);
            }
            lock (mutexObj)
            {
                // Merges rather than replaces, so formats missing from the config keep their
                // current codec.
                foreach (var pair in newConfigCodecs)
                {
                    if (preferredCodecs.ContainsKey(pair.Key))
                    {
                        preferredCodecs[pair.Key] = pair.Value;
                    }
                    else
                    {
                        preferredCodecs.Add(pair.Key, pair.Value);
                    }
                }
            }
        }
        private static void SaveCodecConfigs()
        {
            StringBuilder sb = new StringBuilder();
            foreach(var pair in preferredCodecs)
            {
                sb.Append(string.Format("{0}:{1};", pair.Key, pair.Value));
            }

            // Trims the last ';', so {MP4: h264, AVI: xvid} saves as "MP4:h264;AVI:xvid".
            AppConfig.OutputVideoCodecs = sb.ToString().TrimEnd(new char[]{';'});
        }
        private static string CheckVideoCodecValid(string format, string codec)
        {
            if(string.IsNullOrEmpty(format) || string.IsNullOrEmpty(codec))
            {
                return "";
            }
            // RecVideo is queried with the format in lower case, and codec names are matched
            // ignoring case.
            var codecs = RecVideo.GetVideoCodecs(format.ToLower());
            if (codecs != null)
            {
                foreach (var c in codecs)
                {
                    if (c.ToLower() == codec.ToLower())
                    {
                        return c;
                    }
                }
            }
            return "";
        }
        private static ILog log = LogManager.GetLogger(typeof(CodecHelper));
        private static Dictionary<string, string> preferredCodecs = new Dictionary<string, string>();
        private static object mutexObj = new object();
    }

}
