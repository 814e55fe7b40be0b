/*
 * Shared enums for output target, capture source, a nine-point sizing grid and a choice of axis.
 */
namespace Zenvitor.OnlineRecorder
{
    public enum PublishType
    {
        None,
        VideoFile,
        Showmore,
        YouTube,
        Vimeo,
        GoogleDrive,
        Dropbox,
        GifFile,
        Editor,
        QGen
    }

    public enum RecordMode
    {
        None,
        Screen,
        Webcam,
        iOS
    }

    /// <summary>
    /// Nine values in row order (top, middle, bottom rows, each left to right), numbered 0 to 8.
    /// </summary>
    public enum SizingPosition
    {
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }

    public enum ScaleXY
    {
        X,
        Y
    }
}
