// Stand-in for the maker's launcher messaging (Zenvitor.CommUtilities.MessageHelper): the launcher
// program is not here, so what would be sent is logged.
using log4net;

namespace Zenvitor.CommUtilities
{
    public static class MessageHelper
    {
        private static ILog log = LogManager.GetLogger(typeof(MessageHelper));

        public static void Send(int hwnd, string text)
        {
            log.InfoFormat("Launcher not available; not sent to window {0}: {1}", hwnd, text);
        }
    }
}
