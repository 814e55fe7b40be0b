// Stand-in for the maker's shared settings location (Zenvitor.CommUtilities.Config): the per-user
// data folder of this program under the user's application-data folder, created when missing.
using System;
using System.IO;

namespace Zenvitor.CommUtilities
{
    public static class Config
    {
        public static string UserAppDataPath
        {
            get
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Zenvitor", "OnlineRecorder");
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }
}
