using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// The languages the program ships (one Languages\*.lang file each) and the switch between
    /// them.
    /// </summary>
    public static class LanguageHelper
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(LanguageHelper));

        public delegate void LangChangedEventHanler();

        /// <summary>
        /// Raised after the user picked another language and AppConfig.AppLanguage holds it.
        /// </summary>
        public static event LangChangedEventHanler LanguageChanged;

        /// <summary>
        /// Names of the shipped languages, sorted.
        /// </summary>
        public static string[] LanguageNames
        {
            get
            {
                if (!Directory.Exists(Lang.LanguageDir))
                {
                    return new string[0];
                }
                return Directory.GetFiles(Lang.LanguageDir, "*.lang")
                    .Select(f => Path.GetFileNameWithoutExtension(f))
                    .OrderBy(n => n, StringComparer.OrdinalIgnoreCase)
                    .ToArray();
            }
        }

        /// <summary>
        /// Falls back to English when the configured language is not shipped.
        /// </summary>
        public static void Initilize()
        {
            if (!LanguageNames.Contains(AppConfig.AppLanguage))
            {
                log.InfoFormat("Language {0} not found, using {1}.", AppConfig.AppLanguage, Lang.DefaultLanguage);
                AppConfig.AppLanguage = Lang.DefaultLanguage;
            }
        }

        /// <summary>
        /// The name of the shipped language with this code (e.g. "de" gives "Deutsch"); empty
        /// when none has it.
        /// </summary>
        public static string LangCodeToName(string langCode)
        {
            foreach (string name in LanguageNames)
            {
                if (string.Equals(Lang.GetLangCode(name), langCode, StringComparison.OrdinalIgnoreCase))
                {
                    return name;
                }
            }
            return "";
        }

        /// <summary>
        /// Fills the menu with one item per shipped language, the current one checked.
        /// </summary>
        public static void LoadUILangItems(ToolStripMenuItem menu)
        {
            menu.DropDownItems.Clear();
            foreach (string name in LanguageNames)
            {
                var item = new ToolStripMenuItem(name);
                item.Tag = name;
                item.Checked = name == AppConfig.AppLanguage;
                item.Click += (s, e) =>
                {
                    ChangeLanguage(name);
                    foreach (ToolStripItem other in menu.DropDownItems)
                    {
                        var otherItem = other as ToolStripMenuItem;
                        if (otherItem != null)
                        {
                            otherItem.Checked = (string)otherItem.Tag == AppConfig.AppLanguage;
                        }
                    }
                };
                menu.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// Makes the language current and tells the windows; nothing happens when it already is.
        /// </summary>
        internal static void ChangeLanguage(string language)
        {
            if (language == AppConfig.AppLanguage)
            {
                return;
            }
            log.InfoFormat("Language changed to {0}.", language);
            AppConfig.AppLanguage = language;
            LanguageChanged?.Invoke();
        }
    }
}
