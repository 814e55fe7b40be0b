using System;
using System.IO;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// What one save made: the source, the new file, the part of the source and the watermark flag.
    /// </summary>
    public class FilePublishInfo
    {
        public FilePublishInfo(string orignalFilePath, string newFilePath, long selectedRangeStart, long selectedRangeDuration, bool addWatermark)
        {
            OrignalFilePath = orignalFilePath;
            NewFilePath = newFilePath;
            SelectedRangeStart = selectedRangeStart;
            SelectedRangeDuration = selectedRangeDuration;
            AddWatermark = addWatermark;
        }

        public string OrignalFilePath { get; }

        public string NewFilePath { get; }

        public long SelectedRangeStart { get; }

        public long SelectedRangeDuration { get; }

        public bool AddWatermark { get; }

        /// <summary>
        /// True when other asks for the same part of the same source, with the same watermark flag,
        /// in the same format (file extension).
        /// </summary>
        public bool Match(FilePublishInfo other)
        {
            return other != null
                   && string.Equals(OrignalFilePath, other.OrignalFilePath, StringComparison.OrdinalIgnoreCase)
                   && SelectedRangeStart == other.SelectedRangeStart
                   && SelectedRangeDuration == other.SelectedRangeDuration
                   && AddWatermark == other.AddWatermark
                   && string.Equals(Path.GetExtension(NewFilePath ?? ""), Path.GetExtension(other.NewFilePath ?? ""), StringComparison.OrdinalIgnoreCase);
        }
    }
}
