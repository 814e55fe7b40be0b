/*
 * Runs a full-screen recording. The constructor marks the options as full-screen, and DoRecording
 * refreshes and checks the options before building a background form over RecOptions.RecordRect.
 * It then starts recording either at once or after an on-screen countdown. The recBkgForm field is
 * shared by the toolbar members and is reset to null when that form closes, so they must tolerate
 * a missing form. RecStart hands Tag to Rec.Start as a Screen; the `as` cast yields null when Tag
 * holds anything else.
 */
using System.Windows.Forms;
using Zenvitor.CommUtilities;
using Zenvitor.Utils.Record;
using log4net;
using System.Threading;

namespace Zenvitor.OnlineRecorder
{
    class FullScreenRecord : AbstractRecord
    {
        /// <summary>
        /// Background form for the current recording; null before DoRecording builds it and again
        /// once it has closed.
        /// </summary>
        RecBackgroundForm recBkgForm;

        public FullScreenRecord()
        {
            RecOptions.RecordType = enumRecType.FullScreen;
            HasToolbar = true; // not controled by user for the moment
        }

        public override bool ToolbarVisible
        {
            // False when no form exists, so callers can query this before or after a recording
            // without a null check.
            get { return recBkgForm != null && recBkgForm.ToolbarVisible; }
        }

        public override bool IntersectInterface
        {
            get { return true; }
        }

        public override bool NeedShowHotkeyReminder
        {
            get { return true; }
        }

        public override void ShowToolbar(bool show)
        {
            if (recBkgForm != null)
            {
                recBkgForm.ShowToolbar(show);
            }
        }

        public override bool DoRecording()
        {
            // Options are refreshed before the status check so that the check and RecordRect below
            // see current values.
            UpdateSelfRecOptions();

            if (!CheckStatusBeforeDoRecording())
                return false;

            recBkgForm = new RecBackgroundForm(true, false);
            recBkgForm.ShowAnimatingBorder = false;
            recBkgForm.AutoShowToolbar = HasToolbar && AppConfig.RecShowRecordingToolbar;
            recBkgForm.SetRecRegion(RecOptions.RecordRect);
            // This handler is attached before any countdown handler, so it runs first and the
            // field is already null when the countdown loop sees the close.
            recBkgForm.FormClosed += (s, e) =>
            {
                recBkgForm = null;
            };

            // The countdown is skipped when the user has turned it off or when recording runs in
            // the background.
            if (!AppConfig.RecShowCountdown || RunInBackground)
            {
                return StartWithoutCountdown();
            }
            return StartWithCountdown();
        }

        protected override enumErrorCode RecStart()
        {
            return Rec.Start(Tag as Screen);
        }

        private bool StartWithCountdown()
        {
            recBkgForm.ShowCountdown = true;
            bool countdownFinished = false;
            // The lambdas set captured locals that the polling loop below reads; the form's events
            // are the only signal that the countdown ended.
            recBkgForm.CountdownFinished += (s, e) =>
            {
                countdownFinished = true;
            };
            bool countdownTerminated = false;
            recBkgForm.FormClosed += (s, e) =>
            {
                countdownTerminated = true;
            };

            recBkgForm.Show();
            // Polls every 50 ms and pumps the message queue with DoEvents so the form can animate
            // its countdown on this same thread. For example, a 3-second countdown spins about 60
            // times before countdownFinished turns true.
            while (true)
            {
                Thread.Sleep(50);
                Application.DoEvents();

                // Finishing wins over closing: if both flags are set, recording still starts. A
                // close before the countdown finishes aborts with false.
                if (!countdownFinished)
                {
                    if (countdownTerminated)
                    {
                        log.ErrorFormat("countdown terminated, it might be closed rudely.");
                        return false;
                    }
                    continue;
                }
                break;
            }
            if (!StartRecording())
            {
                return false;
            }
            return true;
        }

        private bool StartWithoutCountdown()
        {
            recBkgForm.ShowCountdown = false;
            recBkgForm.Show();
            if (!StartRecording())
            {
                return false;
            }
            return true;
        }
    }
}
