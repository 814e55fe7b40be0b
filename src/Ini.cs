/*
 * Reads and writes typed settings in one INI file through INI.GetINI and INI.WriteINI, passing the
 * current IniFilePath on every call. Each Get overload fetches text and converts it to a string,
 * int, float, bool or Color, returning defaultValue when the text is empty or cannot be parsed.
 * Each Write overload turns its value into text in a form the matching Get reads back.
 */
using System;
using System.Drawing;
using Zenvitor.CommUtilities.Utils;


namespace Zenvitor.OnlineRecorder
{
    class Ini
    {
        public static string IniFilePath { get; set; }

        /// <summary>
        /// 读取INI文件指定项目的字符串内容
        /// 如果没有，则返回defaultValue
        /// </summary>
        public static string Get(string section, string keyName, string defaultValue)
        {
            // The result is trimmed, so a value of only spaces counts as empty and yields
            // defaultValue.
            string text = INI.GetINI(section, keyName, defaultValue, IniFilePath).Trim();
            if (!string.IsNullOrEmpty(text))
            {
                return text;
            }

            return defaultValue;
        }

        public static int Get(string section, string keyName, int defaultValue)
        {
            int retInt = 0;
            // The default goes in as text, so a missing key parses back to the same number.
            string text = INI.GetINI(section, keyName, defaultValue.ToString(), IniFilePath);
            if (int.TryParse(text, out retInt))
            {
                return retInt;
            }

            return defaultValue;
        }

        public static float Get(string section, string keyName, float defaultValue)
        {
            float retVal = 0.0f;
            // ToString here and TryParse below both use the current culture. Under a comma-decimal
            // culture, 1.5 is stored and read as "1,5".
            string text = INI.GetINI(section, keyName, defaultValue.ToString(), IniFilePath);           
            if (float.TryParse(text, out retVal))
            {
                return retVal;
            }

            return defaultValue;
        }

        public static bool Get(string section, string keyName, bool defaultValue)
        {
            // Lowercased before comparing, so the "True" written by bool.ToString reads back as
            // true. Any other non-empty text, such as "yes" or "1", gives false.
            string text = INI.GetINI(section, keyName, defaultValue.ToString(), IniFilePath).ToLower().Trim();
            if (!string.IsNullOrEmpty(text))
            {
                return (text == "true");
            }

            return defaultValue;
        }

        public static Color Get(string section, string keyName, Color defaultValue)
        {
            // Colors are stored as a signed ARGB integer. Opaque red is written as -65536 by the
            // Color overload of Write and parsed back through FromArgb.
            string text = INI.GetINI(section, keyName, "", IniFilePath).Trim();
            if (string.IsNullOrEmpty(text))
            { 
                return defaultValue;
            }

            int argb = 0;
            if (int.TryParse(text, out argb))
            { 
                return Color.FromArgb(argb);
            }

            return defaultValue;
        }

        #region 写入INI文件

        public static void Write(string section, string keyName, string strValue)
        {
            INI.WriteINI(section, keyName, strValue, IniFilePath);
        }

        public static void Write(string section, string keyName, bool boolValue)
        {
            INI.WriteINI(section, keyName, boolValue.ToString(), IniFilePath);
        }

        public static void Write(string section, string keyName, int intValue)
        {
            INI.WriteINI(section, keyName, intValue.ToString(), IniFilePath);
        }

        public static void Write(string section, string keyName, float floatValue)
        {
            INI.WriteINI(section, keyName, floatValue.ToString(), IniFilePath);
        }

        public static void Write(string section, string keyName, Color colValue)
        {
            // ToArgb keeps alpha, so transparency survives a round trip through Get.
            INI.WriteINI(section, keyName, colValue.ToArgb().ToString(), IniFilePath);
        }

        #endregion
    }
}
