// Stand-in for the maker's About dialog (Zenvitor.CommUtilities.AboutForm): shows the product name
// and the version given to CommInfo.
using System.Windows.Forms;

namespace Zenvitor.CommUtilities
{
    public static class AboutForm
    {
        public static void ShowForm(Form owner)
        {
            string version = CommInfo.AppInfo != null ? CommInfo.AppInfo.Version : "";
            string text = string.Format("{0}\n{1}", CommInfo.AppName, version);
            MessageBoxForm.Show(owner, text, Lang.Get("CommAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
