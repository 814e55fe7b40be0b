using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// Counts how often the user does things. The counts add up across runs in DataFile (a JSON
    /// object of name to count), which is written on exit and handed to the report.
    /// </summary>
    public static class BehaviorStatistics
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(BehaviorStatistics));

        private static readonly object locker = new object();
        private static readonly Dictionary<string, int> counts = new Dictionary<string, int>();

        public static string DataFile
        {
            get { return Path.Combine(AppConfig.UserAppDataPath, "behavior_statistics.json"); }
        }

        public static void AddCount(string name, int count = 1)
        {
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            lock (locker)
            {
                int old;
                counts.TryGetValue(name, out old);
                counts[name] = old + count;
            }
        }

        /// <summary>
        /// Adds this run's counts to those already in DataFile and writes them back.
        /// </summary>
        public static void SaveStatistics()
        {
            lock (locker)
            {
                if (counts.Count == 0)
                {
                    return;
                }
                try
                {
                    var all = ReadDataFile();
                    foreach (var pair in counts)
                    {
                        int old;
                        all.TryGetValue(pair.Key, out old);
                        all[pair.Key] = old + pair.Value;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(DataFile));
                    File.WriteAllText(DataFile, JsonConvert.SerializeObject(all, Formatting.Indented));
                    counts.Clear();
                }
                catch (Exception ex)
                {
                    log.Error("Failed to save the statistics: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// The name under which picking a preset region size is counted, e.g.
        /// "clicks_of_region_1280x720" for "HD 1280x720".
        /// </summary>
        public static string GetPresetRegionSizeBehavior(string presetText)
        {
            var size = RecordEnv.GetPresetRegionSize(presetText);
            if (size.IsEmpty)
            {
                return "clicks_of_region_other";
            }
            return string.Format("clicks_of_region_{0}x{1}", size.Width, size.Height);
        }

        internal static Dictionary<string, int> ReadDataFile()
        {
            if (File.Exists(DataFile))
            {
                try
                {
                    var data = JsonConvert.DeserializeObject<Dictionary<string, int>>(File.ReadAllText(DataFile));
                    if (data != null)
                    {
                        return data;
                    }
                }
                catch (Exception ex)
                {
                    log.Warn("Statistics file unreadable, starting anew: " + ex.Message);
                }
            }
            return new Dictionary<string, int>();
        }
    }
}
