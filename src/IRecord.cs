using Zenvitor.Utils.Record;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// A recording of one kind (region, full screen, webcam) as RecordHelper and the forms use it.
    /// AbstractRecord implements it.
    /// </summary>
    interface IRecord
    {
        Rec.Option RecOptions { get; }

        string FileFormat { get; set; }

        bool NeedShowHotkeyReminder { get; }

        bool RunInBackground { get; set; }

        object Tag { get; set; }

        bool ToolbarVisible { get; }

        void ShowToolbar(bool show);

        void HideMovingGripper();

        bool DoRecording();
    }
}
