// Stand-in for the maker's string tables (Zenvitor.CommUtilities.Lang and LangEx): reads the
// language files the program ships (Languages/<Name>.lang beside the program, key=value lines)
// for the language given to CommInfo.AppInfo; a key the language lacks is taken from English, and
// an unknown key gives the key back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Zenvitor.CommUtilities
{
    public static class Lang
    {
        private const string DefaultLanguage = "English";
        private static readonly Dictionary<string, Dictionary<string, string>> tables = new Dictionary<string, Dictionary<string, string>>();
        private static readonly object tablesLock = new object();

        /// <summary>
        /// The text with the markers [#NewLine#] and [#AppName#] replaced.
        /// </summary>
        public static string Get(string key)
        {
            string language = CommInfo.AppInfo != null && !string.IsNullOrEmpty(CommInfo.AppInfo.Language) ? CommInfo.AppInfo.Language : DefaultLanguage;
            string value;
            if (!GetTable(language).TryGetValue(key, out value) && !GetTable(DefaultLanguage).TryGetValue(key, out value))
            {
                return key;
            }
            return value.Replace("[#NewLine#]", "\n").Replace("[#AppName#]", CommInfo.AppName);
        }

        /// <summary>
        /// The code of a language name, e.g. "English" gives "en"; an unknown language gives "en".
        /// </summary>
        public static string GetLangCode(string language)
        {
            string code;
            if (!string.IsNullOrEmpty(language) && GetTable(language).TryGetValue("LanguageCode", out code) && !string.IsNullOrEmpty(code))
            {
                return code;
            }
            return "en";
        }

        private static Dictionary<string, string> GetTable(string language)
        {
            lock (tablesLock)
            {
                Dictionary<string, string> table;
                if (!tables.TryGetValue(language, out table))
                {
                    table = Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages", language + ".lang"));
                    tables[language] = table;
                }
                return table;
            }
        }

        private static Dictionary<string, string> Load(string file)
        {
            var table = new Dictionary<string, string>();
            if (!File.Exists(file))
            {
                return table;
            }
            foreach (string rawLine in File.ReadAllLines(file, Encoding.UTF8))
            {
                string line = rawLine.TrimStart();
                int pos = line.IndexOf('=');
                if (line.StartsWith("#") || pos <= 0)
                {
                    continue;
                }
                table[line.Substring(0, pos).Trim()] = line.Substring(pos + 1).Replace("\\n", "\n");
            }
            return table;
        }
    }

    public static class LangEx
    {
        public static string Get(string key)
        {
            return Lang.Get(key);
        }
    }
}
