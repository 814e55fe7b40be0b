/*
 * Builds output file names from one of three rules: a running number, a timestamp, or a user
 * pattern with percent tokens. Anything else falls back to "screenshot_" plus a timestamp. The
 * Number rule and the %c token share one process-wide counter guarded by a lock, so both draw from
 * the same sequence. Pattern is static state set from outside and read by the pattern rule when a
 * name is generated.
 */
using System;
using System.Text;

using log4net;
using Zenvitor.OnlineRecorder;

namespace Zenvitor.OnlineRecorder
{
    public class FileNameHelper
    {
        /// <summary>
        /// Starts null. Until Pattern is given a non-empty value, the pattern rule produces the
        /// simple timestamp name.
        /// </summary>
        private static string pattern;

        private static ILog log = LogManager.GetLogger(typeof(FileNameHelper));

        /// <summary>
        /// Incremented before use, so the first number handed out is 1. It lives only for the
        /// process and starts again on the next run.
        /// </summary>
        private static int indexNum = 0;

        private static object indexNumMutex = new object();

        public static string Pattern
        {
            get
            {
                return FileNameHelper.pattern;
            }
            set
            {
                // Null or empty values are ignored, so once set, the pattern can be replaced but
                // not cleared.
                if (!string.IsNullOrEmpty(value))
                {
                    FileNameHelper.pattern = value;
                }
            }
        }

        public static string FileNameErrorChars
        {
            get
            {
                // Characters stripped by RemoveErrorChars. The comma is included along with the
                // characters Windows rejects in file names.
                return "/\\:,*?\"<>|";
            }
        }

        public static string GenerateFileName(Zenvitor.OnlineRecorder.FileNameRule fileNameRule)
        {
            try
            {
                // Rules other than the three handled here fall through to the simple name. Any
                // exception while building a name yields the literal "screenshot".
                switch (fileNameRule)
                {
                    case Zenvitor.OnlineRecorder.FileNameRule.Number:
                        return FileNameHelper.GetIndexNum().ToString();
                    case Zenvitor.OnlineRecorder.FileNameRule.Datetime:
                        return FileNameHelper.GenerateDateTimeFileName();
                    case Zenvitor.OnlineRecorder.FileNameRule.Pattern:
                        return FileNameHelper.GenerateFileNameByPattern();
                }
                return FileNameHelper.GenerateSimpleFileName();
            }
            catch (Exception ex)
            {
                FileNameHelper.log.ErrorFormat("Failed to GenerateFileName, {0}, {1}.", fileNameRule.ToString(), ex.Message);
            }
            return "screenshot";
        }

        public static string RemoveErrorChars(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return "";
            }
            StringBuilder stringBuilder = new StringBuilder(str.Length);
            // Keeps characters in order and drops each forbidden one: "a:b*c" becomes "abc". Null
            // or empty input returns "".
            foreach (char value in str.ToCharArray())
            {
                if (FileNameHelper.FileNameErrorChars.IndexOf(value) == -1)
                {
                    stringBuilder.Append(value);
                }
            }
            return stringBuilder.ToString();
        }

        private static int GetIndexNum()
        {
            // The lock makes the read-increment-write atomic, so concurrent callers never receive
            // the same number.
            lock (FileNameHelper.indexNumMutex)
            {
                return ++FileNameHelper.indexNum;
            }
        }

        private static string GenerateSimpleFileName()
        {
            return "screenshot_" + FileNameHelper.GenerateDateTimeFileName();
        }

        private static string GenerateDateTimeFileName()
        {
            DateTime now = DateTime.Now;
            // The year is padded to four digits and the other parts to two, with an underscore
            // between date and time; for example, month 3 and hour 9 appear as 03 and 09.
            return string.Format("{0:d4}{1:d2}{2:d2}_{3:d2}{4:d2}{5:d2}", new object[]
            {
                now.Year,
                now.Month,
                now.Day,
                now.Hour,
                now.Minute,
                now.Second
            });
        }

        private static string GenerateFileNameByPattern()
        {
            if (string.IsNullOrEmpty(FileNameHelper.pattern))
            {
                return FileNameHelper.GenerateSimpleFileName();
            }
            return FileNameHelper.FillPattern();
        }

        private static string FillPattern()
        {
            string fileName = FileNameHelper.pattern;
            bool hasYear = false;
            bool hasMonth = false;
            bool hasDay = false;
            bool hasHour = false;
            bool hasMinute = false;
            bool hasSecond = false;
            bool hasIndex = false;
            // This first pass only records which tokens occur. Stopping one short of the end keeps
            // fileName[i + 1] in range, so a lone trailing '%' stays as text. Tokens are
            // case-sensitive: %Y year, %M month, %D day, %h hour, %m minute, %s second, %c
            // counter; any other %x is left unchanged.
            for (int i = 0; i < fileName.Length - 1; i++)
            {
                if (fileName[i] == '%')
                {
                    char c = fileName[i + 1];
                    if (c != 'Y')
                    {
                        if (c != 'c')
                        {
                            switch (c)
                            {
                                case 'M':
                                    hasMonth = true;
                                    break;
                                case 'D':
                                    hasDay = true;
                                    break;
                                default:
                                    switch (c)
                                    {
                                        case 'h':
                                            hasHour = true;
                                            break;
                                        case 'm':
                                            hasMinute = true;
                                            break;
                                        case 's':
                                            hasSecond = true;
                                            break;
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            hasIndex = true;
                        }
                    }
                    else
                    {
                        hasYear = true;
                    }
                }
            }
            // One DateTime.Now read feeds every token, so all parts come from the same instant.
            DateTime now = DateTime.Now;
            if (hasYear)
            {
                // The year is not padded, while month, day and time parts are padded to two
                // digits. Example: "rec_%Y%M%D_%c" with month 7, day 5 and next counter 3 gives
                // "rec_" + year + "0705_3".
                fileName = fileName.Replace("%Y", now.Year.ToString());
            }
            if (hasMonth)
            {
                fileName = fileName.Replace("%M", string.Format("{0:d2}", now.Month));
            }
            if (hasDay)
            {
                fileName = fileName.Replace("%D", string.Format("{0:d2}", now.Day));
            }
            if (hasHour)
            {
                fileName = fileName.Replace("%h", string.Format("{0:d2}", now.Hour));
            }
            if (hasMinute)
            {
                fileName = fileName.Replace("%m", string.Format("{0:d2}", now.Minute));
            }
            if (hasSecond)
            {
                fileName = fileName.Replace("%s", string.Format("{0:d2}", now.Second));
            }
            if (hasIndex)
            {
                // The counter advances only when %c appears, and only once per name: Replace puts
                // the same number into every %c.
                fileName = fileName.Replace("%c", FileNameHelper.GetIndexNum().ToString());
            }
            return fileName;
        }
    }
}
