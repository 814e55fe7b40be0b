using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// The program's texts, read from Languages\&lt;language name&gt;.lang beside the program: UTF-8
    /// lines of key=value, '#' starts a comment line, "\n" in a value is a line break, and the key
    /// LanguageCode holds the language's code. The texts follow AppConfig.AppLanguage; a key the
    /// language lacks is taken from English, and an unknown key gives the key back.
    /// </summary>
    public static class Lang
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(Lang));

        public const string DefaultLanguage = "English";
        private const string LanguageCodeKey = "LanguageCode";

        private static readonly object locker = new object();
        private static Dictionary<string, string> texts;
        private static Dictionary<string, string> defaultTexts;
        private static string loadedLanguage;

        public static string LanguageDir
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages"); }
        }

        /// <summary>
        /// The text with the markers [#NewLine#] and [#AppName#] already replaced.
        /// </summary>
        public static string Get(string key)
        {
            return Get(key, true, true);
        }

        /// <summary>
        /// The text of the current language; replaceNewLine turns [#NewLine#] into a line break and
        /// replaceAppName puts the program's name for [#AppName#].
        /// </summary>
        public static string Get(string key, bool replaceNewLine, bool replaceAppName)
        {
            if (string.IsNullOrEmpty(key))
            {
                return key;
            }
            string text;
            lock (locker)
            {
                EnsureLoaded();
                if (!texts.TryGetValue(key, out text) && !defaultTexts.TryGetValue(key, out text))
                {
                    return key;
                }
            }
            if (replaceNewLine)
            {
                text = text.Replace("[#NewLine#]", "\n");
            }
            if (replaceAppName)
            {
                text = text.Replace("[#AppName#]", App.Name);
            }
            return text;
        }

        /// <summary>
        /// The code of a language by its name, e.g. "en" for "English"; "en" when the language has
        /// no file.
        /// </summary>
        public static string GetLangCode(string language)
        {
            string code;
            if (!string.IsNullOrEmpty(language) && ReadFile(GetLangFile(language)).TryGetValue(LanguageCodeKey, out code))
            {
                return code;
            }
            return "en";
        }

        internal static string GetLangFile(string language)
        {
            return Path.Combine(LanguageDir, language + ".lang");
        }

        /// <summary>
        /// The entries of a language file; empty when the file is missing or unreadable.
        /// </summary>
        internal static Dictionary<string, string> ReadFile(string file)
        {
            var result = new Dictionary<string, string>(StringComparer.Ordinal);
            if (!File.Exists(file))
            {
                return result;
            }
            try
            {
                foreach (string rawLine in File.ReadAllLines(file, Encoding.UTF8))
                {
                    string line = rawLine.TrimStart();
                    if (line.Length == 0 || line.StartsWith("#"))
                    {
                        continue;
                    }
                    int pos = line.IndexOf('=');
                    if (pos <= 0)
                    {
                        continue;
                    }
                    result[line.Substring(0, pos).Trim()] = line.Substring(pos + 1).Replace("\\n", "\n");
                }
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Failed to read language file {0}: {1}", file, ex.Message);
            }
            return result;
        }

        private static void EnsureLoaded()
        {
            string language = string.IsNullOrEmpty(AppConfig.AppLanguage) ? DefaultLanguage : AppConfig.AppLanguage;
            if (defaultTexts == null)
            {
                defaultTexts = ReadFile(GetLangFile(DefaultLanguage));
            }
            if (texts == null || loadedLanguage != language)
            {
                texts = language == DefaultLanguage ? defaultTexts : ReadFile(GetLangFile(language));
                loadedLanguage = language;
            }
        }
    }
}
