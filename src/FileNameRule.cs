namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// How FileNameHelper.GenerateFileName names a new file.
    /// </summary>
    public enum FileNameRule
    {
        Number = 0,
        Datetime = 1,
        Pattern = 2
    }
}
