// Stand-in for MediaInfo of the maker's recording engine (Zenvitor.Utils.Record): what onCompleted
// reports about the finished file.

namespace Zenvitor.Utils.Record
{
    public class MediaInfo
    {
        public MediaInfo(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; private set; }
    }
}
