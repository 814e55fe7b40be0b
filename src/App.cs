using System.Reflection;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// The product's fixed facts. This build is the free edition of the recording-cloud product:
    /// it starts without the launcher's argument and keeps the free tier's limits.
    /// </summary>
    public static class App
    {
        private static readonly System.Version assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;

        public static bool IsOnlineVersion
        {
            get { return false; }
        }

        public static bool IsRecCloudVersion
        {
            get { return true; }
        }

        public static bool IsRecCloudFreeVersion
        {
            get { return true; }
        }

        public static string Name
        {
            get { return "Zenvitor Online Recorder"; }
        }

        /// <summary>
        /// The name the launcher and the logs know the program by.
        /// </summary>
        public static string CommonName
        {
            get { return "Zenvitor Online Recorder"; }
        }

        /// <summary>
        /// Name of the cloud the recordings are uploaded to.
        /// </summary>
        public static string ShortName
        {
            get { return "Zenvitor Cloud"; }
        }

        public static string Version
        {
            get { return assemblyVersion.ToString(); }
        }

        /// <summary>
        /// Major.Minor.Build, e.g. "1.0.0" for version 1.0.0.0.
        /// </summary>
        public static string ShortVersion
        {
            get { return assemblyVersion.ToString(3); }
        }

        public static int ProductID
        {
            get { return 120; }
        }

        /// <summary>
        /// Folder name under Documents\Zenvitor for the recordings.
        /// </summary>
        public static string StorageName
        {
            get { return "Online Recorder"; }
        }

        public static ProductUrlInfo CommInfo { get; } = new ProductUrlInfo
        {
            ProductUrl = "https://www.recorder.example/",
            SupportUrl = "https://www.recorder.example/support/",
            ForumUrl = "https://forum.recorder.example/"
        };

        public static ProductUrlInfo ServiceProductInfo { get; } = new ProductUrlInfo
        {
            ProductUrl = "https://cloud.recorder.example/",
            StoreUrl = "https://cloud.recorder.example/store"
        };
    }

    /// <summary>
    /// Web addresses of a product.
    /// </summary>
    public class ProductUrlInfo
    {
        public string ProductUrl { get; set; }
        public string SupportUrl { get; set; }
        public string ForumUrl { get; set; }
        public string StoreUrl { get; set; }
    }
}
