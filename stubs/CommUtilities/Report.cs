// Stand-in for the maker's usage-statistics client (Zenvitor.CommUtilities.Report): the statistics
// server is not here, so submitting only logs.
using log4net;

namespace Zenvitor.CommUtilities
{
    public static class Report
    {
        private static ILog log = LogManager.GetLogger(typeof(Report));

        public static void SubmitUserBehaviorData(string dataFile, bool deleteAfterSubmit)
        {
            log.InfoFormat("Statistics service not available; {0} not submitted.", dataFile);
        }
    }
}
