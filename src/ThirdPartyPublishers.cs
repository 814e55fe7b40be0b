namespace Zenvitor.OnlineRecorder
{
    // Publishers for destinations this version does not offer: the player's cloud-services menu
    // (cmsUpload) and the QGen and editor hand-offs are not opened by anything, so these publish
    // nothing.

    public class YouTubePublisher : VideoPublisher
    {
        protected override void PublishImp()
        {
        }
    }

    public class VimeoPublisher : VideoPublisher
    {
        protected override void PublishImp()
        {
        }
    }

    public class GoogleDrivePublisher : VideoPublisher
    {
        protected override void PublishImp()
        {
        }
    }

    public class DropBoxPublisher : VideoPublisher
    {
        protected override void PublishImp()
        {
        }
    }

    public class QGenPublisher : VideoPublisher
    {
        protected override void PublishImp()
        {
        }
    }

    public class VideoEditorPublisher : VideoPublisher
    {
        protected override void PublishImp()
        {
        }
    }
}
