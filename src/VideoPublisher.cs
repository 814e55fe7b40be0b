/*
 * Base for publishing a recorded video: callers set the source path and an optional range, then
 * call Publish, which records the owning form and hands off to the subclass's PublishImp.
 * Subclasses report completion through OnPublishFinished, which passes PublishFinishedState to
 * PublishFinished subscribers.
 */
using Zenvitor.CommUtilities;
using Zenvitor.Net.Upload;
using log4net;
using Newtonsoft.Json;
using System;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder
{
    public abstract class VideoPublisher
    {
        private ILog log = log4net.LogManager.GetLogger(typeof(VideoPublisher));

        #region Properties

        public string OrignalFilePath { get; set; }

        public long SelectedRangeStart { get; set; }
        public long SelectedRangeDuration { get; set; }

        public Form CallerForm { get; private set; }

        /// <summary>
        /// Sent as the second argument of PublishFinished, so subclasses set it before calling
        /// OnPublishFinished.
        /// </summary>
        protected object PublishFinishedState { get; set; }

        #endregion

        /// <summary>
        /// Starting with an empty handler lets OnPublishFinished invoke the event without a null
        /// check, even with no subscribers.
        /// </summary>
        public event Action<VideoPublisher, object> PublishFinished = (e, a) => { };

        public VideoPublisher()
        {
            SelectedRangeStart = 0;
            SelectedRangeDuration = -1;
        }

        protected virtual void OnPublishFinished()
        {
            PublishFinished(this, this.PublishFinishedState);
        }

        protected abstract void PublishImp();

        /// <summary>
        /// A failure in PublishImp is logged and shown to the user as an error; PublishFinished
        /// is not raised for it. Publish never raises PublishFinished itself, so implementations
        /// call OnPublishFinished.
        /// </summary>
        public void Publish(Form callerForm)
        {
            try
            {
                // Assigned before PublishImp runs, so the form is available to the implementation
                // and to the error box below.
                CallerForm = callerForm;
                PublishImp();
            }
            catch (Exception error)
            {
                log.ErrorFormat("Error in publishing video, {0}.", error.Message);
                MessageBoxForm.Show(CallerForm, error.Message, Lang.Get("CommError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
