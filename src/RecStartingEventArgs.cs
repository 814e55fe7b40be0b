using System.ComponentModel;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// Raised by RecordHelper before a recording starts; setting Cancel stops the start.
    /// </summary>
    class RecStartingEventArgs : CancelEventArgs
    {
    }
}
