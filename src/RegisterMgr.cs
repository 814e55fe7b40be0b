/*
 * Declares a static class whose only member is a log4net logger.
 */
using System.Windows;
using log4net;
using Zenvitor.CommUtilities;


namespace Zenvitor.OnlineRecorder
{
    static class RegisterMgr
    {
        static ILog log = LogManager.GetLogger(typeof(RegisterMgr));
    }
}
