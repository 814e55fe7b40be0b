/*
 * Playback speed steps and player states.
 */
namespace Zenvitor.OnlineRecorder.WXFFMPEG
{
    /// <summary>
    /// Explicit values, so casting to int gives 50 to 200, with Normal at 100.
    /// </summary>
    public enum AVSpeed
    {
        Slow = 50,
        Normal = 100,
        Speed = 150,
        Fast = 200
    }

    public enum FFPlayState
    {
        Unavailable,
        Waiting,
        Playing,
        Pause,
        PlayingEnd
    }
}
