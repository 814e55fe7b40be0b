// Stand-in for the maker's update client (Zenvitor.CommUtilities.Updater): the update server is not
// here, so a check tells the user that no update information can be had; a silent check logs.
using System.Windows.Forms;
using log4net;

namespace Zenvitor.CommUtilities
{
    public static class Updater
    {
        private static ILog log = LogManager.GetLogger(typeof(Updater));

        public static void Check()
        {
            log.Info("Update service not available.");
            MessageBoxForm.Show(null, "No update information can be had in this build.", CommInfo.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void CheckSilent()
        {
            log.Info("Update service not available; silent update check skipped.");
        }
    }
}
