/*
 * Builds web addresses and a local help-file path on every access from App and AppConfig values,
 * without caching any of them. When AppConfig.IsTestWeb is set, VipDiff and ProductPageWidthSlash
 * return fixed development hosts. Otherwise pages are appended to the service product URL after a
 * trailing slash is ensured. AddVersionAppType adds the app type and short version as query
 * parameters, as used for the purchase link.
 */
using System;
using Zenvitor.CommUtilities;
using Zenvitor.OnlineRecorder.Utils;
using Zenvitor.Net.Upload.CloudService.Common;
using Zenvitor.Utils.Record;
using System.IO;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder
{
    public static class Urls
    {
        public static string ProductPage { get { return App.CommInfo.ProductUrl; } }

        public static string Purchase
        {
            get { return AddVersionAppType(App.ServiceProductInfo.StoreUrl); }
        }

        public static string VipDiff {            
            get
            {
                // The test flag replaces the whole address rather than only the host prefix.
                if (AppConfig.IsTestWeb)
                {
                    return "http://dev-cdn.recorder.example/recorder-vip";
                }
                else
                {
                    return ProductPageWidthSlash + "recorder-vip";
                }
            }
        }

        public static string VipDiffLocal
        {
            get 
            {
                // The help folder under the startup directory depends on App.IsRecCloudVersion.
                var rootPath = Path.Combine(Application.StartupPath, App.IsRecCloudVersion ? "RHelp" : "SHelp");
                
                var langCode = Zenvitor.CommUtilities.Lang.GetLangCode(AppConfig.AppLanguage);
                var helpFile = Path.Combine(rootPath, string.Format("recorder-vip-{0}.htm", langCode));
                // Falls back to the English page when the language-specific one is absent. For
                // code "de", recorder-vip-de.htm is tried first and recorder-vip-en.htm second.
                // The English path is returned even if that file also does not exist.
                if (!File.Exists(helpFile))
                {
                    helpFile = Path.Combine(rootPath, "recorder-vip-en.htm");
                }

                return helpFile;
            }
        }

        public static string Support { get { return App.CommInfo.SupportUrl; } }

        public static string Forum { get { return App.CommInfo.ForumUrl; } }

        public static string About
        {
            get { return ProductPageWidthSlash + "about"; }
        }

        public static string ShowMoreUploadManager
        {
            get { return ProductPageWidthSlash + "user"; }
        }

        private static string ProductPageWidthSlash
        {
            get
            {
                if (AppConfig.IsTestWeb)
                {
                    return "https://dev-web.recorder.example/";
                }
                else
                {
                    string str = App.ServiceProductInfo.ProductUrl;
                    if (string.IsNullOrEmpty(str))
                    {
                        return "";
                    }

                    if (!str.EndsWith("/"))
                    {
                        str += "/";
                    }
                    return str;
                }
            }
        }

        /// <summary>
        /// Chooses '&amp;' when the string already has a query and '?' otherwise. For "store?id=5",
        /// AppType "x" and version "3.1", the result is "store?id=5&amp;apptype=x&amp;v=3.1".
        /// Values are inserted as they are, without URL encoding.
        /// </summary>
        public static string AddVersionAppType(string str)
        {
            // Null or empty input is returned unchanged, so no bare "?v=" address is produced.
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }

            if (str.Contains("?"))
            {
                if (string.IsNullOrEmpty(AppConfig.AppType))
                {
                    return str + "&v=" + App.ShortVersion;
                }
                else
                {
                    return string.Format("{0}&apptype={1}&v={2}", str, AppConfig.AppType, App.ShortVersion);
                }
            }
            else
            {
                if (string.IsNullOrEmpty(AppConfig.AppType))
                {
                    return str + "?v=" + App.ShortVersion;
                }
                else
                { 
                    return string.Format("{0}?apptype={1}&v={2}", str, AppConfig.AppType, App.ShortVersion); 
                }
            }
        }
    }
}
