// Stand-in for the maker's shared product information (Zenvitor.CommUtilities.CommInfo and its
// info classes): keeps the window, product and link information the program gives it.
using System;
using System.Drawing;

namespace Zenvitor.CommUtilities
{
    public enum enumAppActivateType
    {
        ActivateWithMail
    }

    public class CommWindowInfo
    {
        public IntPtr Handle { get; set; }
        public Icon Icon { get; set; }
    }

    public class CommAppInfo
    {
        public int AppID { get; set; }
        public string Version { get; set; }
        public string Language { get; set; }
        public enumAppActivateType ActivateType { get; set; }
    }

    public class CommUrlInfo
    {
        public string Home { get; set; }
        public string Order { get; set; }
        public string Renew { get; set; }
        public string Forum { get; set; }
        public string Support { get; set; }

        /// <summary>
        /// Adds the signed-in user's data to a link; while signed out the link is returned unchanged.
        /// </summary>
        public static string GetUrlWithLoginInfo(string url)
        {
            return url;
        }
    }

    public static class CommInfo
    {
        public static CommWindowInfo WindowInfo { get; set; }
        public static CommAppInfo AppInfo { get; set; }
        public static CommUrlInfo UrlInfo { get; set; }

        /// <summary>
        /// The program's name: the main window's title, else the product name of the program.
        /// </summary>
        internal static string AppName
        {
            get
            {
                var form = WindowInfo != null ? System.Windows.Forms.Control.FromHandle(WindowInfo.Handle) : null;
                return form != null && !string.IsNullOrEmpty(form.Text) ? form.Text : System.Windows.Forms.Application.ProductName;
            }
        }

        public static void Init(CommWindowInfo windowInfo, CommAppInfo appInfo, CommUrlInfo urlInfo)
        {
            WindowInfo = windowInfo;
            AppInfo = appInfo;
            UrlInfo = urlInfo;
        }

        public static void Dispose()
        {
            WindowInfo = null;
        }
    }
}
