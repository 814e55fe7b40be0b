/*
 * Starts the external video editor as a plugin. Start creates a one-off instance whose constructor
 * turns on argument encryption, then calls the base InterStart. The base class is expected to call
 * CreatePlugin to find the executable and GetArgs to build its command line, which can include a
 * file to open.
 */
using Zenvitor.CommUtilities;
using Zenvitor.CommUtilities.Utils;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder
{
    public class VideoEditorPlugin : BasePlugin
    {
        private string pluginExecFile = "";
        public override string PluginName
        {
            get { return "Zenvitor Video Editor"; }
        }
        public override string PluginExecFile
        {
            get { return pluginExecFile; }
        }
        private VideoEditorPlugin()
        {
            // Set before InterStart runs, so the flag holds for the whole launch.
            EncryptArgs = true;
        }
        public static void Start(Form callerForm, string extArgs = "")
        {
            new VideoEditorPlugin().InterStart(callerForm, extArgs);
        }

        protected override AppPlugin CreatePlugin(string execDir)
        {
            DescName = Lang.Get("RecordVideoEdit", false, false);

            // The executable is expected directly inside the directory the base class passes in.
            pluginExecFile = System.IO.Path.Combine(execDir, "Zenvitor Video Editor.exe");
            return new AppPlugin(CommProduct.enumProductID.VideoEditor, PluginType, pluginExecFile);
        }

        protected override string GetArgs(string extArgs)
        {
            // Passes this process id as /startby, plus language, report type and an output folder
            // named "Converter" under the auto-save directory.
            string args = $"/startby:{System.Diagnostics.Process.GetCurrentProcess().Id} " +
                $"/Language:{AppConfig.AppLanguage} " +
                $"/RegisteredEmail:\"registered@mail.example\" " +
                $"/reporttype:{ReportType} " +
                $"/outdir:\"{System.IO.Path.Combine(AppConfig.OutputAutoSaveDir, "Converter")}\" " +
                $"/productname:\"Zenvitor Video Editor\" " +
                $"/hideemail:1";

            if (!string.IsNullOrEmpty(extArgs))
            {
                // Any extension argument text is added after /addfile exactly as given, with no
                // quoting.
                args += " /addfile ";
                args += extArgs;
            }

            return args;
        }
    }
}
