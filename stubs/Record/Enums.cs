// Stand-in for the enumerations of the maker's recording engine (Zenvitor.Utils.Record).
// One member per meaning; the names are those the program's code and its stored settings use.

namespace Zenvitor.Utils.Record
{
    public enum enumErrorCode
    {
        Success,
        Failed,
        InvalidParameter,
        NotEnoughSpace
    }

    public enum enumRecStatus
    {
        Null,
        Running,
        Paused
    }

    public enum enumRecStopType
    {
        None,
        Duration
    }

    public enum enumRecType
    {
        Region,
        FullScreen,
        Webcam
    }

    public enum enumPriority
    {
        Performance,
        Balanced,
        Quality
    }

    public enum enumAudioQuality
    {
        Low,
        Standard,
        High
    }

    public enum enumAudioInput
    {
        None,
        System,
        Microphone,
        Both
    }

    /// <summary>
    /// The settings keep the sample format as a number (0 by default) and cast it; it has no
    /// effect here.
    /// </summary>
    public enum enumAudioFormat
    {
        Default
    }

    public enum enumAudioDeviceType
    {
        Playback,
        Recording
    }
}
