/*
 * Runs the recorder as a tray application: a top-most singleton form kept out of the taskbar owns
 * the tray icon and its menu, the prepare, region-select, webcam-preview and processing forms, and
 * the global hotkeys. On load it links the prepare form to its helper forms and subscribes to the
 * static Rec events. On show it registers hotkeys, then either shows the prepare form or starts
 * recording at once, and either handshakes with a launcher or checks for updates. Recording events
 * pass through SafeBeginInvokeCallback or SafeInvokeCallback and drive menu item states, the
 * blinking tray icon, the processing form and the action chosen for after completion. Closing
 * unsubscribes everything, stops recordings and unregisters hotkeys.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Timers;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Zenvitor.WinAPI;
using log4net;
using Zenvitor.CommUtilities;
using Zenvitor.Utils.Record;

namespace Zenvitor.OnlineRecorder
{
    public class AppMainForm : BaseForms.LayeredForm
    {
        #region Instance

        /// <summary>
        /// Created lazily by Instance; the constructor is private, so this is the only way to get
        /// the form.
        /// </summary>
        static private AppMainForm instance = null;
        static private object instMutex = new Object();

        /// <summary>
        /// Gets the unique instance of <see cref="AppMainForm"/>.
        /// </summary>
        static public AppMainForm Instance
        {
            // The lock makes sure two threads reading Instance at the same time cannot create two
            // forms; the form is built on whichever thread reads the property first.
            get
            {
                lock (instMutex)
                {
                    if (instance == null)
                    {
                        instance = new AppMainForm();
                    }
                    return instance;
                }
            }
        }

        #endregion

        #region Static Props

        /// <summary>
        /// Set to true by StartOver; ShowPrepareForm and the tray menu's Opening handler read it to
        /// decide whether the prepare form may be shown again.
        /// </summary>
        static public bool PrepareFormShowable { get; set; }

        #endregion

        #region Static Methods

        /// <summary>
        /// Unregisters every hotkey first so changed key combinations replace the old ones, then
        /// registers them again with manualReg true so a failure asks the user. Returns true only
        /// when registration failed and the user answered Yes to changing the hotkeys; with hotkeys
        /// disabled in the config nothing is registered and it returns false.
        /// </summary>
        static public bool UpdateHotkeys(Form callerForm)
        {
            HotkeyHelper.UnRegisterHotkeys();
            bool needSetHotkey = false;
            if (Instance != null)
            {
                Instance.RegisterHotkey(ref needSetHotkey, callerForm, true);
            }
            return needSetHotkey;
        }

        static public void ShowFeedback()
        {
            Instance.InterShowFeedback();
        }

        /// <summary>
        /// A null or empty text shows no balloon; otherwise the tip uses the app name as title and
        /// a 1500 ms timeout.
        /// </summary>
        static public void ShowBallonTip(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                Instance.notifyIcon.ShowBalloonTip(1500, App.Name, text, ToolTipIcon.Info);
            }
        }

        /// <summary>
        /// Called after a finished or failed recording and for complete action 0; marking the
        /// prepare form showable lets a left click on the tray icon or the menu entry bring it
        /// back.
        /// </summary>
        public void StartOver()
        {
            Instance.recPrepareForm.ShowForm(true, this);
            PrepareFormShowable = true;
        }

        #endregion

        #region LifeCycle

        /// <summary>
        /// Initializes a new instance of the <see cref="AppMainForm"/> class.
        /// </summary>
        private AppMainForm() 
        {
            InitializeComponent();
            LoadVisualStyles();
            // The About item is hidden in the online version; tsmiLang gets the same treatment in
            // LoadLanguages.
            this.tsmiAbout.Visible = !App.IsOnlineVersion;
        }

        protected override void OnLoad(EventArgs e) 
        {
            base.OnLoad(e);
            if (!this.DesignMode)
            {
                // Language work is skipped in design mode. OnLanguageChanged is called once so the
                // texts are set right away, and the subscription then keeps them current when the
                // user switches language.
                LoadLanguages();
                OnLanguageChanged();
                LanguageHelper.LanguageChanged += new LanguageHelper.LangChangedEventHanler(OnLanguageChanged);
            }

            // Rec events are bound here and unbound in OnClosing; since the events are static, a
            // missing unbind would leave the form referenced by them.
            BindRecEvents();
            // The prepare form gets its region-select and webcam-preview forms before RecMode is
            // set.
            this.recPrepareForm.RelatedRegionSelForm = this.regionSelectForm;
            this.recPrepareForm.RelatedWebcamPreviewForm = this.camPreViewForm;
            this.recPrepareForm.RecMode = RecordMode.Screen;
            
            // The config value is compared as the exact string "Fullscreen"; any other value
            // leaves the region selection as the prepare form sets it.
            if (AppConfig.RecPreferedType == "Fullscreen")
            {
                log.Info("selecting full screen on start.");
                this.recPrepareForm.SelectFullScreen();
            }
        }

        protected override void OnShown(EventArgs e) 
        {
            base.OnShown(e);
            bool needSetHotkey = false;
            // manualReg is false here, so a hotkey that cannot be registered at startup fails
            // silently instead of showing a message box.
            RegisterHotkey(ref needSetHotkey, this, false);

            // With auto-record on, the prepare form is not shown; recording starts at the end of
            // this method instead.
            if (!AppConfig.RecAutoRecord)
            {
                this.recPrepareForm.ShowForm(false, this);
            }

            // The online and RecCloud builds tell their launcher about this window instead of
            // running the update check; the update check is silent, without a prompt.
            if (App.IsOnlineVersion || App.IsRecCloudVersion)
            {
                NotifyAgentIamShown();
            }
            else if (!this.DesignMode)
            {
                CheckUpdate(false);
            }

            if (!this.DesignMode)
            {
                Report.SubmitUserBehaviorData(BehaviorStatistics.DataFile, false);
            }

            if (AppConfig.RecAutoRecord)
            {
                // The hotkey reminder is switched off before StartRec so an automatic start does
                // not stop to show it.
                AppConfig.RecShowHotkeyReminder = false;
                this.recPrepareForm.StartRec();
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e) 
        {
            // The base call runs first so any Closing handler can cancel; the teardown below runs
            // only when the close goes ahead.
            base.OnClosing(e);
            if (!e.Cancel)
            {
                if (this.notifyIconTimer != null)
                {
                    this.notifyIconTimer.Stop();
                }
                UnBindRecEvents();
                // Removing a new delegate instance works because delegates compare equal when
                // target and method match.
                LanguageHelper.LanguageChanged -= new LanguageHelper.LangChangedEventHanler(OnLanguageChanged);

                AppExit();
                // Under Mono a tray icon still shown at exit is removed again by its finalizer
                // after the X connection is gone, which ends the process with an error.
                this.notifyIcon.Visible = false;
            }
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            int msg = m.Msg;
            // WM_COPYDATA is handled here and never reaches base.WndProc. Other messages go to
            // HotkeyHelper only when hotkeys are enabled, and reach the base only if the helper
            // does not report them as handled.
            if (msg == Win32.WM_COPYDATA)
            {
                OnWmCopyDataMsg(ref m);
            }
            else if (!AppConfig.HotkeyEnabled || !HotkeyHelper.HandleMessages(ref m))
            {
                base.WndProc(ref m);
            }
        }

        private void ShowPrepareForm()
        {
            // Activate is called after Show so the form also comes to the front when it was
            // already visible behind other windows.
            if (PrepareFormShowable && this.recPrepareForm != null)
            {
                this.recPrepareForm.Show();
                this.recPrepareForm.Activate();
            }
        }

        /// <summary>
        /// AppExiting is set before stopping recordings so code reacting to the stop can tell the
        /// app is shutting down; hotkeys are unregistered last.
        /// </summary>
        protected void AppExit()
        {
            AppConfig.AppExiting = true;
            RecordHelper.StopAll();
            HotkeyHelper.UnRegisterHotkeys();
        }

        /// <summary>
        /// needSetHotkey is reset first, so it is false on every path except a failed manual
        /// registration that the user chose to fix. The four hotkeys each pair a name, the key
        /// combination from AppConfig and a RecordHelper handler.
        /// </summary>
        protected void RegisterHotkey(ref bool needSetHotkey, Form callerForm, bool manualReg)
        {
            needSetHotkey = false;
            if (!AppConfig.HotkeyEnabled)
            {
                return;
            }
            // construct hot key group
            List<HotkeyInfo> hotkeys = new List<HotkeyInfo>();
            hotkeys.Add(new HotkeyInfo("RecStart", "", AppConfig.HotkeyRecStart, new HotKeyHandler(RecordHelper.StartRecordingDirect)));
            hotkeys.Add(new HotkeyInfo("RecStop", "", AppConfig.HotkeyRecStop, new HotKeyHandler(RecordHelper.StopRecording)));
            hotkeys.Add(new HotkeyInfo("RecPauseResume", "", AppConfig.HotkeyRecPauseResume, new HotKeyHandler(RecordHelper.PauseOrResume)));
            hotkeys.Add(new HotkeyInfo("RecToolbarShowHide", "", AppConfig.HotkeyRecToolbarShowHide, new HotKeyHandler(RecordHelper.ShowOrHideToolbar)));

            // When registration fails, the prompt is shown only for a manual call; the text joins
            // the error, the names of the keys that failed and the question, one per line.
            if (!HotkeyHelper.RegisterHotkeys(this.Handle, hotkeys) && manualReg)
            {
                string text = string.Format("{0}\n{1}\n{2}",
                    Lang.Get("CommHotkeyRegisterError"), HotkeyHelper.GetFailedKeyNames(), Lang.Get("CommHotkeyChangeAsk"));
                if (MessageBoxForm.Show(callerForm, text, App.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                {
                    needSetHotkey = true;
                }
            }
        }

        private void InterShowFeedback()
        {
            try
            {
                // The .log and .dmp files from the log folder under the user app data path are
                // attached. If listing them throws, for example because the folder does not exist,
                // the error is logged and feedback is still submitted without attachments.
                var di = new System.IO.DirectoryInfo(System.IO.Path.Combine(AppConfig.UserAppDataPath, @"log\"));
                foreach (var fi in di.GetFiles("*.log"))
                {
                    Zenvitor.CommUtilities.Feedback.AddLogFile(fi.FullName, false);
                }
                foreach (var fi in di.GetFiles("*.dmp"))
                {
                    Zenvitor.CommUtilities.Feedback.AddLogFile(fi.FullName, false);
                }
            }
            catch (Exception ex)
            {
                this.log.ErrorFormat("Error in feedback adding log, {0}.", ex.Message);
            }
            Zenvitor.CommUtilities.Feedback.SubmitFeedback();
        }

        #endregion

        #region Launcher

        private void NotifyAgentIamShown()
        {
            // The launcher notification runs on a new thread so sending the message does not hold
            // up OnShown on the UI thread.
            System.Threading.Thread t = new System.Threading.Thread(delegate()
            {
                InterNotifyLauncher();
            });
            t.Start();
        }

        private void InterNotifyLauncher()
        {
            int launcherHandle = 0;
            // The launcher handle comes from the config as text; null, empty or non-numeric values
            // are logged with "null" standing in for a null value, and no message is sent.
            if (string.IsNullOrEmpty(AppConfig.LauncherHandle) || !int.TryParse(AppConfig.LauncherHandle, out launcherHandle))
            {
                this.log.WarnFormat("Failed to get launcher handle, {0}.", AppConfig.LauncherHandle != null ? AppConfig.LauncherHandle : "null");
                return;
            }
            try
            {
                // The JSON is built by hand: key "Handshak", with the app's common name, this
                // form's window handle as a number and the current process id. Replies sent as
                // WM_COPYDATA to this handle are handled by OnWmCopyDataMsg.
                string json = "{\"K\":\"Handshak\",\"V\":{\"Name\":\"" + App.CommonName + "\",\"Handle\":" + this.Handle + ",\"ProcessID\":" + Process.GetCurrentProcess().Id + "}}";
                this.log.Debug("NotifyLauncher: " + json);
                
                MessageHelper.Send(launcherHandle, json);
            }
            catch (Exception e)
            {
                this.log.ErrorFormat("Error in notifying lanucher, {0}.", e.Message);
            }
        }

        private void OnWmCopyDataMsg(ref System.Windows.Forms.Message m)
        {
            if (App.IsOnlineVersion || App.IsRecCloudVersion)
            {
                this.log.Info("Hand shaked.");
                // lParam of WM_COPYDATA points to a COPYDATASTRUCT; the data must be read before
                // WndProc returns, because the sender's buffer is only valid while the message is
                // being processed.
                Win32.CopyDataStruct d = (Win32.CopyDataStruct)Marshal.PtrToStructure(m.LParam, typeof(Win32.CopyDataStruct));
                try
                {
                    if (d.lpData != IntPtr.Zero)
                    {
                        // lpData is read as a null-terminated ANSI string; a zero pointer skips
                        // parsing, and parse errors are only logged.
                        string str = Marshal.PtrToStringAnsi(d.lpData);
                        this.log.Debug("Hand shake str: " + str);
                        ArgumentHelper.ProcessHandshaked(str);
                    }
                }
                catch (Exception err)
                {
                    this.log.ErrorFormat("Error in parsing handshake data, {0}.", err.Message);
                }
            }
            // These two checks run for every WM_COPYDATA message, whatever the build, and are
            // skipped while a recording is running, so a late message cannot restart or reselect
            // during a recording.
            if (AppConfig.RecPreferedType == "Fullscreen" && !RecordHelper.IsRecording)
            {
                this.SafeInvokeCallback(() =>
                {
                    this.recPrepareForm.SelectFullScreen();
                });
            }
            if (AppConfig.RecAutoRecord && !RecordHelper.IsRecording)
            {
                this.SafeInvokeCallback(() =>
                {
                    AppConfig.RecShowHotkeyReminder = false;
                    this.recPrepareForm.StartRec();
                });
            }
        }

        #endregion

        #region Updates

        protected void CheckUpdate(bool showPrompt)
        {
            // true runs the check that can prompt the user; false runs the silent check, which is
            // the only form called here.
            if (showPrompt)
            {
                Updater.Check();
            }
            else
            {
                Updater.CheckSilent();
            }
        }

        #endregion

        #region Recording Handlers

        private void BindRecEvents()
        {
            // Each handler below is bound here and removed in UnBindRecEvents with the same pairs,
            // so new events must be added to both methods.
            Rec.onStart += new Rec.StartEventHandler(OnRecStart);
            Rec.onError += new Rec.ErrorEventHandler(OnRecError);

            Rec.onResume += new Rec.ResumeEventHandler(OnRecResumed);
            Rec.onPaused += new Rec.PausedEventHandler(OnRecPaused);

            Rec.onStopping += new Rec.StoppingEventHandler(OnRecStopping);
            Rec.onStopped += new Rec.StoppedEventHandler(OnRecStopped);

            Rec.onProcessing += new Rec.ProcessingEventHandler(OnRecProcessing);
            Rec.onCompleted += new Rec.CompletedEventHandler(OnRecCompleted);
        }

        private void UnBindRecEvents()
        {
            Rec.onStart -= new Rec.StartEventHandler(OnRecStart);
            Rec.onError -= new Rec.ErrorEventHandler(OnRecError);

            Rec.onResume -= new Rec.ResumeEventHandler(OnRecResumed);
            Rec.onPaused -= new Rec.PausedEventHandler(OnRecPaused);

            Rec.onStopping -= new Rec.StoppingEventHandler(OnRecStopping);
            Rec.onStopped -= new Rec.StoppedEventHandler(OnRecStopped);

            Rec.onProcessing -= new Rec.ProcessingEventHandler(OnRecProcessing);
            Rec.onCompleted -= new Rec.CompletedEventHandler(OnRecCompleted);
        }

        /// <summary>
        /// Enables stop, toolbar and pause, resets the pause item to its Pause state and starts the
        /// blinking tray icon timer.
        /// </summary>
        private void OnRecStart(string identify)
        {
            this.SafeBeginInvokeCallback(() =>
            {
                this.tsmiPauseRec.Image = ResMgr.Table.NotifyIconMenuPause;
                this.tsmiPauseRec.Text = Lang.Get("RecordPause");
                this.tsmiStopRec.Enabled = this.tsmiShowRecToolbar.Enabled = this.tsmiPauseRec.Enabled = true;

                this.StartNotifyIconTimer();
            });
        }

        private void OnRecError(string identify, enumErrorCode erroCode, string message)
        {
            this.SafeBeginInvokeCallback(() =>
            {
                this.tsmiPauseRec.Image = ResMgr.Table.NotifyIconMenuPause;
                this.tsmiPauseRec.Text = Lang.Get("RecordPause");
                // All recording menu items are disabled again and the timer is stopped before the
                // error is shown. The icon is set to Unrecord after UpdateNotifyIcon, so it ends
                // on the idle icon unless UpdateNotifyIcon returned the paused icon and was then
                // overwritten.
                this.tsmiStopRec.Enabled = this.tsmiShowRecToolbar.Enabled = this.tsmiPauseRec.Enabled = false;

                this.StopNotifyIconTimer();
                this.UpdateNotifyIcon();
                this.notifyIcon.Icon = ResMgr.Table.Unrecord;

                ShowRecErrorMessage(erroCode, message);
                // The prepare toolbar comes back, as after a finished recording.
                StartOver();
            });
        }

        /// <summary>
        /// Re-enables the pause item, which tsmiPauseRec_Click disabled while the resume request
        /// was pending.
        /// </summary>
        private void OnRecResumed(string sessionID)
        {
            this.SafeBeginInvokeCallback(() =>
            {
                this.tsmiPauseRec.Image = ResMgr.Table.NotifyIconMenuPause;
                this.tsmiPauseRec.Text = Lang.Get("RecordPause");
                this.tsmiPauseRec.Enabled = true;

                this.UpdateNotifyIcon();
            });
        }

        private void OnRecPaused(string sessionID, long millisecond)
        {
            this.SafeBeginInvokeCallback(() =>
            {
                // While paused, the item shows the start image and Resume text; a click then calls
                // ResumeRecording in tsmiPauseRec_Click.
                this.tsmiPauseRec.Image = ResMgr.Table.NotifyIconMenuStart;
                this.tsmiPauseRec.Text = Lang.Get("RecordResume");
                this.tsmiPauseRec.Enabled = true;

                this.UpdateNotifyIcon();
            });
        }

        /// <summary>
        /// The menu is locked and the timer stopped as soon as stopping begins, so the user cannot
        /// pause or stop again while the stop is finishing.
        /// </summary>
        private void OnRecStopping(string sessionID, enumRecStopType stopType, string outputFile, long millisecond)
        {
            this.SafeInvokeCallback(() =>
            {
                this.tsmiPauseRec.Image = ResMgr.Table.NotifyIconMenuPause;
                this.tsmiPauseRec.Text = Lang.Get("RecordPause");
                this.tsmiStopRec.Enabled = this.tsmiShowRecToolbar.Enabled = this.tsmiPauseRec.Enabled = false;

                this.StopNotifyIconTimer();
                this.UpdateNotifyIcon();
            });
        }

        private void OnRecStopped(string sessionID, enumRecStopType stopType, string outputFile)
        {
            this.log.InfoFormat("OnRecStopped: {0}, {1}, {2}.", sessionID, stopType.ToString(), outputFile);
            this.SafeInvokeCallback(() =>
            {
                this.tsmiPauseRec.Image = ResMgr.Table.NotifyIconMenuPause;
                this.tsmiPauseRec.Text = Lang.Get("RecordPause");
                this.tsmiStopRec.Enabled = this.tsmiShowRecToolbar.Enabled = this.tsmiPauseRec.Enabled = false;

                this.StopNotifyIconTimer();
                this.UpdateNotifyIcon();
                // The two flags are checked in order and each is cleared before it is acted on, so
                // it applies to one recording only. If the delete flag is set the app closes and
                // StartOverOnRecFinished is not looked at.
                if (RecordHelper.DeleteFileOnRecFinished)
                {
                    RecordHelper.DeleteFileOnRecFinished = false;
                    DoClose();
                    return;
                }
                if (RecordHelper.StartOverOnRecFinished)
                {
                    RecordHelper.StartOverOnRecFinished = false;
                    StartOver();
                    return;
                }
                this.notifyIcon.Icon = ResMgr.Table.Unrecord;
                // The processing form is placed with its bottom-right corner at the bottom-right
                // of the working area of the screen holding this form, and starts at 0 percent for
                // the output file.
                var workArea = Screen.FromHandle(this.Handle).WorkingArea;
                this.recProcessingForm.BottomRight = new Point(workArea.Right, workArea.Bottom);
                this.recProcessingForm.UpdateStatus(outputFile, 0);
                this.recProcessingForm.Show();
            });
        }

        private void OnRecProcessing(string sessionID, int percent, string videoFile, string audioFile, string outputFile)
        {
            this.SafeInvokeCallback(() =>
            {
                // Progress updates are keyed by outputFile, the same name passed to UpdateStatus
                // when the recording stopped.
                this.recProcessingForm.UpdateStatus(outputFile, percent);
            });
        }

        private void OnRecCompleted(string sessionID, MediaInfo mi)
        {
            this.log.InfoFormat("OnRecCompleted, {0}, {1}.", sessionID, (mi != null ? mi.FileName : "null"));
            // A completion without media info is logged as "null" and nothing else happens: the
            // processing form keeps the entry and no complete action runs.
            if (mi == null)
            {
                return;
            }

            this.SafeBeginInvokeCallback(() =>
            {
                this.recProcessingForm.RemoveFile(mi.FileName);
                this.notifyIcon.Icon = ResMgr.Table.Unrecord;

                // allow uploading to cloud
                if (AppConfig.OutputSaveMode == 1)
                {
                    WebUploadPublisher up = new WebUploadPublisher();
                    up.OrignalFilePath = mi.FileName;
                    up.Publish(this);
                }

                this.log.InfoFormat("Action after complete: {0}.", AppConfig.RecCompleteAction);
                // 0 shows the prepare form again; 1 opens the file with its associated program and
                // 2 opens its folder, each then closing; 3 plays it in VideoPlayForm capped to the
                // working area and keeps the app running; 4 only closes; any other value does
                // nothing more.
                switch (AppConfig.RecCompleteAction)
                {
                    case 0:
                        // start over
                        StartOver();
                        return;
                    case 1:
                        // open with associate player
                        FileManager.OpenFile(mi.FileName);
                        DoClose();
                        return;
                    case 2:
                        // explorere in folder
                        FileDirectoryHelper.OpenDirectory("", mi.FileName);
                        DoClose();
                        return;
                    case 3: 
                        // play automatically
                        VideoPlayForm.Instance.VideoFile = mi.FileName;
                        VideoPlayForm.Instance.MaximumSize = Screen.FromHandle(this.Handle).WorkingArea.Size;
                        VideoPlayForm.Instance.Show();
                        return;
                    case 4:
                        DoClose();
                        return;
                    default:
                        return;
                }  
            });
        }
 
        private void StartNotifyIconTimer()
        {
            // Elapsed is raised on a thread-pool thread, not the UI thread, so the tick is handed
            // to the UI thread. Each call creates a new timer and assigns it to the field.
            this.notifyIconTimer = new System.Timers.Timer();
            // 400 ms per tick; after about 400 ms the count becomes 1, which is odd, so
            // UpdateNotifyIcon sets the recording icon.
            this.notifyIconTimer.Interval = 400;
            this.notifyIconTimer.Elapsed += new ElapsedEventHandler((sender, e) => this.SafeBeginInvokeCallback(() =>
            {
                // A tick queued before its timer was stopped is dropped.
                if (sender != this.notifyIconTimer)
                {
                    return;
                }
                // A timer replaced by a second StartNotifyIconTimer call without a stop no longer
                // matches the field, so its ticks are dropped by the check above.
                this.notifyIconTimerTickCount++;
                this.UpdateNotifyIcon();
            }));
            this.notifyIconTimer.Start();
        }

        private void StopNotifyIconTimer()
        {
            if (this.notifyIconTimer != null)
            {
                System.Timers.Timer t = this.notifyIconTimer;
                // The field is cleared before stopping, so OnClosing and later calls see no timer,
                // and an Elapsed callback that was already queued drops its tick.
                this.notifyIconTimer = null;
                // stop timer.
                t.Stop();
                t.Dispose();
            }
            // The count returns to 0 even when no timer was running, so the next recording starts
            // from an even count.
            this.notifyIconTimerTickCount = 0;
        }

        private void UpdateNotifyIcon()
        {
            // The paused icon wins over the tick count. Otherwise only odd counts set the
            // recording icon; on even counts, such as 0 right after StopNotifyIconTimer, the
            // current icon is left as it is.
            if (Rec.Status == enumRecStatus.Paused)
            {
                this.notifyIcon.Icon = ResMgr.Table.PausedIcon;
                return;
            }
            if (this.notifyIconTimerTickCount % 2 != 0)
            {
                this.notifyIcon.Icon = ResMgr.Table.Recording;
            }
        }

        private void ShowRecErrorMessage(enumErrorCode erroCode, string message)
        {
            // Only NotEnoughSpace shows a message; other error codes show nothing here. The
            // [#part#] placeholder gets the first character of message, or nothing when message is
            // null or empty.
            if (erroCode == enumErrorCode.NotEnoughSpace)
            {
                string text = Lang.Get("NotEnoughSpace").Replace(@"[#part#]", string.IsNullOrEmpty(message) ? "" : message.Substring(0, 1));
                MessageBoxForm.Show(this, text, Lang.Get("CommError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region UI Handlers

        private void tsmiPauseRec_Click(object sender, EventArgs e)
        {
            switch (Rec.Status)
            {
                case enumRecStatus.Running:
                    // The item is disabled until OnRecPaused or OnRecResumed enables it again, so
                    // a second click cannot send a second request. In any other status the click
                    // does nothing.
                    this.tsmiPauseRec.Enabled = false;
                    RecordHelper.PauseRecording();
                    break;
                case enumRecStatus.Paused:
                    this.tsmiPauseRec.Enabled = false;
                    RecordHelper.ResumeRecording();
                    break;
                default:
                    break;
            }
        }

        private void tsmiStopRec_Click(object sender, EventArgs e)
        {
            // Stop stays disabled until the next OnRecStart enables it again.
            this.tsmiStopRec.Enabled = false;
            RecordHelper.StopRecording();
        }

        private void tsmiShowRecToolbar_Click(object sender, EventArgs e)
        {
            RecordHelper.ShowToolbar(true);
        }

        private void tsmiSupport_Click(object sender, EventArgs e)
        {
            this.InterShowFeedback();
        }

        private void tsmiAbout_Click(object sender, EventArgs e)
        {
            AboutForm.ShowForm(this);
        }

        private void tsmiExit_Click(object sender, EventArgs e)
        {
            // The video player is closed before DoClose so playback started by complete action 3
            // ends with the app.
            if (VideoPlayForm.Instance != null)
                VideoPlayForm.Instance.Close();
            DoClose();
        }

        private void tsmiShowMain_Click(object sender, EventArgs e)
        {
            ShowPrepareForm();
        }

        #endregion

        #region Notifier Menu UI Handlers

        private void notifyIconMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The entry for opening the prepare form and its separator appear only once StartOver
            // has made the form showable.
            tsmiShowMain.Visible = toolStripSeparator1.Visible = PrepareFormShowable;
        }

        private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a left click shows the prepare form; a right click opens the context menu set
            // on the icon.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                ShowPrepareForm();
            }
        }

        #endregion

        #region UI Help

        private void LoadVisualStyles()
        {
            this.notifyIcon.Icon = ResMgr.Table.Unrecord;

            this.tsmiPauseRec.Image = ResMgr.Table.NotifyIconMenuPause;
            this.tsmiStopRec.Image = ResMgr.Table.NotifyIconMenuStop;
            this.tsmiShowRecToolbar.Image = ResMgr.Table.NotifyIconMenuToolbar;
            this.tsmiSupport.Image = ResMgr.Table.NotifyIconMenuSupport;
            this.tsmiAbout.Image = ResMgr.Table.NotifyIconMenuAbout;
            this.tsmiExit.Image = ResMgr.Table.NotifyIconMenuExit;

            this.notifyIconMenu.Renderer = new Controls.NotifyIconToolStripRender();
            // Menu images are 12 by 12 scaled for the current DPI, and only menu items get the
            // scaled padding and fore colour; separators are left as they are.
            this.notifyIconMenu.ImageScalingSize = DpiHelper.GetScaledSize(12, 12);
            foreach (ToolStripItem item in this.notifyIconMenu.Items)
            {
                if (item is ToolStripMenuItem)
                {
                    item.Padding = DpiHelper.GetScaledPadding(0, 4, 0, 4);
                    item.ForeColor = ResMgr.Table.ContentForeColor;
                }
            }
        }

        private void LoadLanguages()
        {
            // In the online version the language menu is both hidden and disabled; LoadUILangItems
            // then fills its entries.
            this.tsmiLang.Visible = this.tsmiLang.Enabled = !App.IsOnlineVersion;

            LanguageHelper.LoadUILangItems(this.tsmiLang);
        }

        private void OnLanguageChanged()
        {
            this.Text = App.Name;
            this.notifyIcon.Text = App.Name;

            this.tsmiShowMain.Text = Lang.Get("CommOpenMainWindow").Replace(@"[#AppName#]", App.Name);
            // The pause item text follows the current recording status, so switching language
            // while paused keeps the Resume text.
            this.tsmiPauseRec.Text = (Rec.Status == enumRecStatus.Paused ? Lang.Get("RecordResume") : Lang.Get("RecordPause"));
            this.tsmiStopRec.Text = Lang.Get("RecordStop");
            this.tsmiShowRecToolbar.Text = Lang.Get("RecordShowToolbar");
            this.tsmiLang.Text = Lang.Get("CommLanguage");
            this.tsmiSupport.Text = Lang.Get("CommSupport");
            this.tsmiAbout.Text = Lang.Get("CommAbout");
            this.tsmiExit.Text = Lang.Get("CommExit");
        }

        #endregion


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The tray icon and its menu were created with components, so disposing the container
            // disposes them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.notifyIconMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiShowMain = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiPauseRec = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStopRec = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiShowRecToolbar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiLang = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSupport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIconMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.notifyIconMenu;
            this.notifyIcon.Text = "Online recorder";
            this.notifyIcon.Visible = true;
            this.notifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseClick);
            // 
            // notifyIconMenu
            // 
            this.notifyIconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiShowMain,
            this.toolStripSeparator1,
            this.tsmiPauseRec,
            this.tsmiStopRec,
            this.tsmiShowRecToolbar,
            this.toolStripSeparator2,
            this.tsmiLang,
            this.tsmiSupport,
            this.tsmiAbout,
            this.toolStripSeparator3,
            this.tsmiExit});
            this.notifyIconMenu.Name = "notifyIconMenu";
            this.notifyIconMenu.Size = new System.Drawing.Size(239, 220);
            this.notifyIconMenu.Opening += new System.ComponentModel.CancelEventHandler(this.notifyIconMenu_Opening);
            // 
            // tsmiShowMain
            // 
            this.tsmiShowMain.Name = "tsmiShowMain";
            this.tsmiShowMain.Size = new System.Drawing.Size(238, 22);
            this.tsmiShowMain.Text = "Open Free Screen Recorder";
            this.tsmiShowMain.Click += new System.EventHandler(this.tsmiShowMain_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(212, 6);
            // 
            // tsmiPauseRec
            // 
            this.tsmiPauseRec.Enabled = false;
            this.tsmiPauseRec.Name = "tsmiPauseRec";
            this.tsmiPauseRec.Size = new System.Drawing.Size(215, 22);
            this.tsmiPauseRec.Text = "Pause recording";
            this.tsmiPauseRec.Click += new System.EventHandler(this.tsmiPauseRec_Click);
            // 
            // tsmiStopRec
            // 
            this.tsmiStopRec.Enabled = false;
            this.tsmiStopRec.Name = "tsmiStopRec";
            this.tsmiStopRec.Size = new System.Drawing.Size(215, 22);
            this.tsmiStopRec.Text = "Stop recording";
            this.tsmiStopRec.Click += new System.EventHandler(this.tsmiStopRec_Click);
            // 
            // tsmiShowRecToolbar
            // 
            this.tsmiShowRecToolbar.Enabled = false;
            this.tsmiShowRecToolbar.Name = "tsmiShowRecToolbar";
            this.tsmiShowRecToolbar.Size = new System.Drawing.Size(215, 22);
            this.tsmiShowRecToolbar.Text = "Show recording toolbar";
            this.tsmiShowRecToolbar.Click += new System.EventHandler(this.tsmiShowRecToolbar_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(212, 6);
            // 
            // tsmiLang
            // 
            this.tsmiLang.Name = "tsmiLang";
            this.tsmiLang.Size = new System.Drawing.Size(215, 22);
            this.tsmiLang.Text = "Language";
            this.tsmiLang.Visible = false;
            // 
            // tsmiSupport
            // 
            this.tsmiSupport.Name = "tsmiSupport";
            this.tsmiSupport.Size = new System.Drawing.Size(215, 22);
            this.tsmiSupport.Text = "Support";
            this.tsmiSupport.Click += new System.EventHandler(this.tsmiSupport_Click);
            // 
            // tsmiAbout
            // 
            this.tsmiAbout.Name = "tsmiAbout";
            this.tsmiAbout.Size = new System.Drawing.Size(215, 22);
            this.tsmiAbout.Text = "About";
            this.tsmiAbout.Click += new System.EventHandler(this.tsmiAbout_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(212, 6);
            // 
            // tsmiExit
            // 
            this.tsmiExit.Name = "tsmiExit";
            this.tsmiExit.Size = new System.Drawing.Size(215, 22);
            this.tsmiExit.Text = "Exit";
            this.tsmiExit.Click += new System.EventHandler(this.tsmiExit_Click);
            // 
            // AppMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.DisableUserClose = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AppMainForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Online recorder";
            this.TopMost = true;
            this.notifyIconMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Private/protected props and methods

        /// <summary>
        /// Increased by each timer tick and reset to 0 by StopNotifyIconTimer; UpdateNotifyIcon
        /// uses whether it is odd or even.
        /// </summary>
        private int notifyIconTimerTickCount = 0;
        /// <summary>
        /// Null whenever no recording is running; StopNotifyIconTimer clears it before stopping the
        /// timer.
        /// </summary>
        private System.Timers.Timer notifyIconTimer;
        private log4net.ILog log = LogManager.GetLogger(typeof(AppMainForm));

        // form showing on prepare recording
        RecordPrepareForm recPrepareForm = new RecordPrepareForm();
        /// <summary>
        /// Linked to the prepare form in OnLoad as its region-select form.
        /// </summary>
        RegionSelectForm regionSelectForm = new RegionSelectForm();
        /// <summary>
        /// Linked to the prepare form in OnLoad as its webcam preview.
        /// </summary>
        WebcamPreviewForm camPreViewForm = new WebcamPreviewForm();

        private System.ComponentModel.IContainer components;
        private NotifyIcon notifyIcon;
        private ContextMenuStrip notifyIconMenu;
        private ToolStripMenuItem tsmiPauseRec;
        private ToolStripMenuItem tsmiStopRec;
        private ToolStripMenuItem tsmiShowRecToolbar;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem tsmiExit;
        private ToolStripMenuItem tsmiSupport;
        private ToolStripMenuItem tsmiLang;
        private ToolStripMenuItem tsmiAbout;
        private ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// Shown when a recording stops, updated with progress while processing, and has its file
        /// removed once the recording completes.
        /// </summary>
        private RecProcessingForm recProcessingForm = new RecProcessingForm();
        private ToolStripMenuItem tsmiShowMain;
        private ToolStripSeparator toolStripSeparator3;

        #endregion
    }
}
