// Stand-in for the maker's INI file access (Zenvitor.CommUtilities.Utils.INI): reads and writes
// "[section]" / "key=value" files; a missing file, section or key gives the default, and writing a
// key keeps every other line of the file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Zenvitor.CommUtilities.Utils
{
    public static class INI
    {
        private static readonly object fileLock = new object();

        public static string GetINI(string section, string key, string defaultValue, string file)
        {
            lock (fileLock)
            {
                if (!File.Exists(file))
                {
                    return defaultValue;
                }
                string current = null;
                foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
                {
                    string name;
                    string value;
                    if (IsSection(line, out name))
                    {
                        current = name;
                    }
                    else if (IsEntry(line, out name, out value) && SameName(current, section) && SameName(name, key))
                    {
                        return value;
                    }
                }
                return defaultValue;
            }
        }

        public static void WriteINI(string section, string key, string value, string file)
        {
            lock (fileLock)
            {
                var lines = new List<string>(File.Exists(file) ? File.ReadAllLines(file, Encoding.UTF8) : new string[0]);
                string entry = key + "=" + value;
                string current = null;
                int sectionEnd = -1;
                for (int i = 0; i < lines.Count; i++)
                {
                    string name;
                    string oldValue;
                    if (IsSection(lines[i], out name))
                    {
                        current = name;
                        if (SameName(name, section))
                        {
                            sectionEnd = i + 1;
                        }
                    }
                    else if (SameName(current, section))
                    {
                        if (IsEntry(lines[i], out name, out oldValue) && SameName(name, key))
                        {
                            lines[i] = entry;
                            WriteLines(file, lines);
                            return;
                        }
                        if (lines[i].Trim().Length > 0)
                        {
                            sectionEnd = i + 1;
                        }
                    }
                }
                if (sectionEnd >= 0)
                {
                    lines.Insert(sectionEnd, entry);
                }
                else
                {
                    lines.Add("[" + section + "]");
                    lines.Add(entry);
                }
                WriteLines(file, lines);
            }
        }

        private static void WriteLines(string file, List<string> lines)
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(file));
            Directory.CreateDirectory(dir);
            File.WriteAllLines(file, lines, new UTF8Encoding(false));
        }

        private static bool IsSection(string line, out string name)
        {
            string trimmed = line.Trim();
            name = null;
            if (trimmed.Length < 2 || trimmed[0] != '[' || trimmed[trimmed.Length - 1] != ']')
            {
                return false;
            }
            name = trimmed.Substring(1, trimmed.Length - 2).Trim();
            return true;
        }

        private static bool IsEntry(string line, out string key, out string value)
        {
            string trimmed = line.Trim();
            int pos = trimmed.IndexOf('=');
            key = value = null;
            if (pos <= 0 || trimmed[0] == ';' || trimmed[0] == '#')
            {
                return false;
            }
            key = trimmed.Substring(0, pos).Trim();
            value = trimmed.Substring(pos + 1).Trim();
            return true;
        }

        private static bool SameName(string a, string b)
        {
            return a != null && string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }
    }
}
