using System.Windows;
using log4net;
using Zenvitor.CommUtilities;
using Zenvitor.CommUtilities.Win32;
using Zenvitor.CommUtilities.CloudApi;


namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// Holds only a logger for this class.
    /// </summary>
    static class RegisterMgr
    {
        static ILog log = LogManager.GetLogger(typeof(RegisterMgr));
    }
}
