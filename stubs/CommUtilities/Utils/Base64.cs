// Stand-in for the maker's Base64 helper (Zenvitor.CommUtilities.Utils.Base64): decodes Base64 text
// to a UTF-8 string.
using System;
using System.Text;

namespace Zenvitor.CommUtilities.Utils
{
    public static class Base64
    {
        /// <summary>
        /// Decodes; text that is not Base64 gives an empty string, unless throwOnError is set.
        /// </summary>
        public static string Decode(string s, bool throwOnError)
        {
            try
            {
                return Encoding.UTF8.GetString(Convert.FromBase64String(s));
            }
            catch (FormatException)
            {
                if (throwOnError)
                {
                    throw;
                }
                return "";
            }
        }
    }
}
