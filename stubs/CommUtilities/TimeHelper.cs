// Stand-in for the maker's time formatting helper (Zenvitor.CommUtilities.TimeHelper).
namespace Zenvitor.CommUtilities
{
    public static class TimeHelper
    {
        /// <summary>
        /// "hh:mm:ss" with withHour, else "mm:ss" (minutes then count past 59).
        /// </summary>
        public static string SecondToFormattedTime(long seconds, bool withHour)
        {
            if (withHour)
            {
                return string.Format("{0:d2}:{1:d2}:{2:d2}", seconds / 3600, seconds % 3600 / 60, seconds % 60);
            }
            return string.Format("{0:d2}:{1:d2}", seconds / 60, seconds % 60);
        }

        public static void MillisecondToHourMinSec(long milliseconds, out long hour, out long minute, out long second)
        {
            long total = milliseconds / 1000;
            hour = total / 3600;
            minute = total % 3600 / 60;
            second = total % 60;
        }
    }
}
