/*
 * Maps a recording type to its recorder. An unsupported type is logged and null is returned, so
 * callers must check the result.
 */
using Zenvitor.Utils.Record;
using log4net;

namespace Zenvitor.OnlineRecorder
{
    static class RecordFactory
    {
        public static IRecord CreateRecord(enumRecType type)
        {
            IRecord rec = null;
            switch (type)
            {
                case enumRecType.Region:
                    rec = new RegionRecord();
                    break;
                case enumRecType.FullScreen:
                    rec = new FullScreenRecord();
                    break;
                case enumRecType.Webcam:
                    rec = new WebcamRecord();
                    break;
                default:
                    log.ErrorFormat("Not supported RecType {0}.", type.ToString());
                    break;
            }
            return rec;
        }

        /// <summary>
        /// Shared logger for the factory's error messages.
        /// </summary>
        private static ILog log = LogManager.GetLogger(typeof(RecordFactory));
    }
}
