/*
 * Starts and shuts down the recorder application. Main validates launch arguments for some
 * editions, exits if another instance holds the single-instance mutex, then loads config, installs
 * exception logging, and initializes DPI, visual styles, language, account and shared info before
 * running the main form. After the form closes it reverses that setup: recorder teardown, config
 * and statistics saving, temp-folder removal and mutex release. The static log field is assigned
 * at the start of Main, and every other method uses it, so none of them may run before that.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Globalization;
using Zenvitor.CommUtilities;
using Zenvitor.CommUtilities.Passport;

namespace Zenvitor.OnlineRecorder
{
    static class Program
    {
        private static log4net.ILog log;

        /// <summary>
        /// Windows 7 is 6.1, so a version of 6.2 or higher, or any major version above 6, counts as
        /// Windows 8 or later.
        /// </summary>
        public static bool IsWin8OrLater
        {
            get
            {
                var winVer = Environment.OSVersion.Version;
                return winVer.Major > 6 || (winVer.Major == 6 && winVer.Minor > 1);
            }
        }

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Environment.SetEnvironmentVariable("ShowMoreUserAppDataPath", AppConfig.UserAppDataPath);
            log = log4net.LogManager.GetLogger("MainLog");
            log.Info("App starting...");
            LogEnvironmentInfo();
            // && binds tighter than ||, so arguments are required for the online edition, or for a
            // RecCloud edition that is not the free one.
            if(App.IsOnlineVersion || App.IsRecCloudVersion && !App.IsRecCloudFreeVersion)
            {
                if (!ParseArgs())
                {
                    log.Error("Invalid online params, exit.");
                    return;
                }
            }
            
            // Returning here skips everything below, including mutex release.
            if (!CheckProgramUnique())
            {
                return;
            }
            
            AppConfig.LoadConfig();
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            // Each handler only logs, so exceptions are recorded rather than shown in a dialog.
            System.Threading.Tasks.TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;

            DpiHelper.SetDpiAware();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            LanguageHelper.Initilize();

            Account.SubscribePassportMessage();

            // GetCommWindowInfo reads the main form's Handle, so the form's window is created
            // here, before Application.Run.
            CommInfo.Init(GetCommWindowInfo(), GetCommAppInfo(), GetCommUrlInfo());
            Account.Initialize(AppMainForm.Instance);
            // The app info carries the current language, so both objects are rebuilt whenever the
            // language changes.
            LanguageHelper.LanguageChanged += () => 
            { 
                CommInfo.AppInfo = GetCommAppInfo();
                CommInfo.UrlInfo = GetCommUrlInfo();
            };

            RecordEnv.InitRecorder();
            CodecHelper.LoadCodecConfigs();
            Application.Run(AppMainForm.Instance);
            RecordEnv.UninitRecorder();

            AppConfig.SaveConfig();
            CommInfo.Dispose();
            BehaviorStatistics.SaveStatistics();
            DeleteTempDir();
            SingleInstance.ReleaseMutex();
            log.Info("App exiting...");
        }

        /// <summary>
        /// Errors are ignored, so a locked or missing temp folder never blocks shutdown.
        /// </summary>
        private static void DeleteTempDir()
        {
            try
            {
                if (Directory.Exists(RecordHelper.RecordFileSavedTempDir))
                {
                    Directory.Delete(RecordHelper.RecordFileSavedTempDir, true);
                }
            }
            catch
            { }
        }
        
        private static void LogEnvironmentInfo()
        {
            log.InfoFormat("System: {0} {1}, {2}.", Environment.OSVersion.ToString(), Environment.Is64BitOperatingSystem ? "64bit" : "32bit", CultureInfo.InstalledUICulture.Name);
            log.InfoFormat("App: {0}, {1}.", App.CommonName, App.Version);
        }

        /// <summary>
        /// Returns false for missing or too-short input, or when the prefix or language code is
        /// empty. Otherwise it stores type, handle, token and uid in AppConfig. The first argument
        /// must be at least 5 characters, because the first 4 are dropped before decryption and at
        /// least one must remain.
        /// </summary>
        private static bool ParseArgs()
        {
            var args = Environment.GetCommandLineArgs();
            if (args.Length < 2)
            {
                return false;
            }
            
            log.Debug(args[1]);
            
            if (args[1].Length < 5)
            {
                return false;
            }

            string prefix, langCode, type, handle, uid, token;
            ArgumentHelper.GetArgsFromStr(Zenvitor.CommUtilities.Utils.Crypto.DecryptString(args[1].Substring(4), ""), out prefix, out langCode, out type, out handle, out uid, out token);
            // A token that is null or empty is logged as is, and any other token is masked.
            log.InfoFormat("Arguments: {0}, {1}, {2}, {3}, {4}, {5}.", prefix, langCode, type, handle, uid, string.IsNullOrEmpty(token) ? token : "***");
            
            if (string.IsNullOrEmpty(prefix) || string.IsNullOrEmpty(langCode))
            {
                return false;
            }

            AppConfig.AppType = type;
            AppConfig.LauncherHandle = handle;
            AppConfig.AccountToken = token;
            AppConfig.AccountUid = uid;

            var lang = LanguageHelper.LangCodeToName(langCode);
            // Falls back to English when the language code maps to no name.
            AppConfig.AppLanguage = string.IsNullOrEmpty(lang) ? "English" : lang;
            return true;
        }

        /// <summary>
        /// Any exception from creating the mutex counts as not unique, so Main exits.
        /// </summary>
        private static bool CheckProgramUnique()
        {
            try
            {
                return SingleInstance.CreateMutex();
            }
            catch
            {
            }
            return false;
        }

        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            log.Error(e.Exception.ToString());
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            log.Error(e.ExceptionObject.ToString());
        }

        static void TaskScheduler_UnobservedTaskException(object sender, System.Threading.Tasks.UnobservedTaskExceptionEventArgs e)
        {
            log.ErrorFormat(e.Exception.ToString());
            // Marking the exception observed stops the runtime from escalating it when the task is
            // finalized.
            e.SetObserved();
        }

        private static CommWindowInfo GetCommWindowInfo()
        {
            return new CommWindowInfo()
                   {
                       Handle = AppMainForm.Instance.Handle,
                       Icon = ResMgr.Table.AppIcon
                   };
        }

        private static CommAppInfo GetCommAppInfo()
        {
            return new CommAppInfo()
                   {
                       AppID = App.ProductID,
                       Version = App.Version,
                       Language = AppConfig.AppLanguage,
                       ActivateType = enumAppActivateType.ActivateWithMail
                   };
        }

        private static CommUrlInfo GetCommUrlInfo()
        {
            return new CommUrlInfo()
                   {
                       Home = Urls.ProductPage,
                       Order = Urls.Purchase,
                       Renew = Urls.Purchase,
                       Forum = Urls.Forum,
                       Support = Urls.Support
                   };
        }
    }
}
