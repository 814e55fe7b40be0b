// Stand-in for the maker's feedback client (Zenvitor.CommUtilities.Feedback): the feedback server
// is not here, so the added files are gathered into a feedback folder under the user data folder
// and the user is told where it is.
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using log4net;

namespace Zenvitor.CommUtilities
{
    public static class Feedback
    {
        private static ILog log = LogManager.GetLogger(typeof(Feedback));
        private static readonly List<string> files = new List<string>();

        public static void AddLogFile(string file, bool deleteAfterSubmit)
        {
            if (!files.Contains(file))
            {
                files.Add(file);
            }
        }

        public static void SubmitFeedback()
        {
            string dir = Path.Combine(Config.UserAppDataPath, "feedback");
            Directory.CreateDirectory(dir);
            foreach (string file in files)
            {
                try
                {
                    // Copied through a shared read, since the running log file is still open.
                    using (var src = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                    using (var dst = File.Create(Path.Combine(dir, Path.GetFileName(file))))
                    {
                        src.CopyTo(dst);
                    }
                }
                catch (IOException ex)
                {
                    log.ErrorFormat("Failed to gather {0} for feedback, {1}.", file, ex.Message);
                }
            }
            files.Clear();
            log.InfoFormat("Feedback files gathered in {0}.", dir);
            MessageBoxForm.Show(null, string.Format("The feedback service is not available in this build.\nThe log files have been gathered in:\n{0}", dir),
                CommInfo.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
