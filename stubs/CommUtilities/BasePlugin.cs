// Stand-in for the maker's companion-program launcher (Zenvitor.CommUtilities.BasePlugin and
// AppPlugin): the companion programs are not part of this build, so starting one tells the user so.
using System.Windows.Forms;
using log4net;

namespace Zenvitor.CommUtilities
{
    public class AppPlugin
    {
        public string ExecFile { get; private set; }

        public AppPlugin(CommProduct.enumProductID productID, string type, string execFile)
        {
            ExecFile = execFile;
        }
    }

    public abstract class BasePlugin
    {
        private static ILog log = LogManager.GetLogger(typeof(BasePlugin));

        public abstract string PluginName { get; }

        public abstract string PluginExecFile { get; }

        protected bool EncryptArgs { get; set; }

        protected string DescName { get; set; }

        protected string PluginType { get { return PluginName; } }

        protected string ReportType { get { return PluginName; } }

        protected abstract AppPlugin CreatePlugin(string execDir);

        protected abstract string GetArgs(string extArgs);

        protected void InterStart(Form callerForm, string extArgs)
        {
            var plugin = CreatePlugin(Application.StartupPath);
            string name = string.IsNullOrEmpty(DescName) ? PluginName : DescName;
            log.InfoFormat("{0} ({1}) is not part of this build; not started.", name, plugin.ExecFile);
            MessageBoxForm.Show(callerForm, string.Format("{0} is not part of this build.", name), CommInfo.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
