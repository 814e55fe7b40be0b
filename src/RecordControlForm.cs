/*
 * Runs a floating, always-on-top toolbar while a recording is in progress. It offers stop and
 * pause buttons, an elapsed-status control, a volume slider, a small level meter, and a
 * mode-specific pair of buttons: add-webcam and annotate for screen recording, or hide-preview and
 * camera settings for webcam recording. Recorder callbacks from Rec are subscribed in the
 * constructor and unsubscribed when the stopping callback arrives. Each callback marshals its UI
 * work through SafeInvokeCallback. The Editing, Paused and SelectedWebcam properties run their
 * change handlers only on a real change, and those handlers swap button images and raise this
 * form's events. The webcam and annotate buttons are mutually exclusive toggles, and unchecking
 * either one closes the popup it opened.
 */
using Zenvitor.CommUtilities;
using Zenvitor.OnlineRecorder.BaseForms;
using Zenvitor.OnlineRecorder.Controls;
using Zenvitor.OnlineRecorder.Edit;
using Zenvitor.Utils.Record;
using log4net;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder
{
    public class RecordControlForm : MovableToolForm
    {
        private static Brush leftBackBrush = new SolidBrush(ResMgr.Table.RecCtrlLeftBackColor);
        private static Pen leftBorderPen = new Pen(ResMgr.Table.RecCtrlLeftBackColor);
        private static Pen seperatorPen = new Pen(Color.FromArgb(229, 229, 229), DpiHelper.GetScaledValue(1f, ScaleXY.X));
        /// <summary>
        /// Fill colour for the level-meter bars drawn in picVuMeter_Paint.
        /// </summary>
        private readonly static Brush waveBrush = new SolidBrush(Color.FromArgb(243,96,109));
        /// <summary>
        /// Webcam chooser popup, built lazily on the first webcam click and reset to null when it
        /// closes, so the next click builds a fresh one.
        /// </summary>
        private CameraSelectForm camSelFrm;

        /// <summary>
        /// Created eagerly and handed to each RecEditControlForm. The EditRegion setter keeps its
        /// region in sync, and OnClosed closes it.
        /// </summary>
        private RecEditBkgForm editBkgForm = new RecEditBkgForm();
        private RecEditControlForm editCtrlFrm;
        private DeleteConfirForm delConfirFrm;

        private IContainer components;
        private RecStatusCtrl recCtrl;
        private ImageButton btnPauseRec;
        private ImageButton btnWebcam;
        private ImageButton btnEdit;
        private VolumeHCtrl volumeHCtrl;
        private PictureBox picVuMeter;
        private ImageButton btnCamSettings;
        private ImageButton btnHideCam;
        private ImageButton btnStopRec;
        private Timer waveDataTimer;

        /// <summary>
        /// Mirrors btnEdit's checked state through btnEdit_CheckedChanged. The setter calls
        /// OnEditingChanged only when the value actually flips.
        /// </summary>
        [Browsable(false)]
        public bool Editing
        {
            get => editing;
            set
            {
                if (editing != value)
                {
                    editing = value;
                    OnEditingChanged();
                }
            }
        }
        
        /// <summary>
        /// Set only from the recorder's pause and resume callbacks. A change swaps the pause/resume
        /// icon, the tooltip and recCtrl's paused flag.
        /// </summary>
        [Browsable(false)]
        public bool Paused
        {
            get => paused;
            set
            {
                if (paused != value)
                {
                    paused = value;
                    OnPausedChanged();
                }
            }
        }

        /// <summary>
        /// The reference comparison means assigning the same device again raises nothing. Assigning
        /// null removes the webcam, and both the old and new devices are passed on to the change
        /// handler.
        /// </summary>
        [Browsable(false)]
        public WebCamDevice SelectedWebcam
        {
            get => selectedWebcam;
            set
            {
                if (selectedWebcam != value)
                {
                    var oldDevice = selectedWebcam;
                    selectedWebcam = value;

                    OnSelectedWebcamChanged(oldDevice, value);
                }
            }
        }

        /// <summary>
        /// Unlike the other properties, the setter forwards every assignment to editBkgForm, even
        /// an unchanged one, and raises no event.
        /// </summary>
        public Rectangle EditRegion
        {
            get => editRegion;
            set
            {
                editRegion = value;
                if (editBkgForm != null)
                    editBkgForm.EditRegion = editRegion;
            }
        }

        /// <summary>
        /// Both events start with an empty handler, so they can be raised without a null check even
        /// when nothing has subscribed.
        /// </summary>
        public event EventHandler EditingStateChanged = (s, e) => { };
        public event SelectedWebcamChangedEventHandler SelectedWebcamChanged = (s, e) => { };

        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(RecordControlForm));
        private bool editing = false;
        private bool paused = false;
        private Rectangle editRegion = Rectangle.Empty;
        private RecordMode recMode = RecordMode.Screen;
        private WebCamDevice selectedWebcam;
        private WebcamPreviewForm webcamPreviewForm;
        /// <summary>
        /// Latest level samples, replaced every 250 ms by waveDataTimer. The field stays null until
        /// the first tick, so the meter draws no bars before that.
        /// </summary>
        private int[] waveData;
        /// <summary>
        /// True when recording started without audio input; the meter paint then returns early,
        /// leaving the NoSound image in place.
        /// </summary>
        private bool noAudio;



        /// <summary>
        /// Rec events are bound here, so every instance subscribes as soon as it is constructed and
        /// stays subscribed until OnRecStopping runs.
        /// </summary>
        public RecordControlForm()
        {
            InitializeComponent();
            
            SetDoubleBuffer(true);
            RoundStyle = RoundStyle.All;

            // Assigning through the property also pushes the empty region into editBkgForm.
            EditRegion = Rectangle.Empty;

            BindRecEvents();
            LoadVisualStyles();
        }

        /// <summary>
        /// Mode and preview form are assigned after this() has already bound the recorder events;
        /// OnLoad reads them to choose which buttons to show.
        /// </summary>
        public RecordControlForm(RecordMode mode, WebcamPreviewForm camPreviewFrm) : this()
        {
            recMode = mode;
            webcamPreviewForm = camPreviewFrm;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            InitVolume();

            // The height is 54 scaled pixels, half the designer's 108. btnHideCam and
            // btnCamSettings are designed at y 59, below that height, so the next step lifts them
            // to btnEdit's row, at the same x positions as the edit and webcam buttons.
            this.Height = DpiHelper.GetScaledValue(54, ScaleXY.Y);

            // Skipped in the designer; the language subscription made here is removed again in
            // OnClosed.
            if (!this.DesignMode)
            {
                OnLanguageChanged();
                LanguageHelper.LanguageChanged += OnLanguageChanged;
            }

            btnHideCam.Top = btnCamSettings.Top = btnEdit.Top;
            if (recMode == RecordMode.Screen)
            {
                btnEdit.Enabled = btnEdit.Visible = true;
                btnWebcam.Visible = true;
                // The add-webcam button is usable only when at least one camera device exists.
                btnWebcam.Enabled = RecordEnv.WebCamDevices.Length > 0;
                btnHideCam.Visible = btnCamSettings.Visible = false;
            }
            else
            {
                btnWebcam.Visible = btnEdit.Visible = false;
                btnHideCam.Visible = btnHideCam.Enabled = true;
                btnCamSettings.Visible = btnCamSettings.Enabled = true;
            }
            volumeHCtrl.Enabled = (RecordEnv.UsingAudioInput != enumAudioInput.None);
            // Arms the single automatic stop performed by AfterThreeMinutesStopRecording.
            StopOnce = true;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Any show or hide clears both toggles, which closes their popups through the
            // CheckedChanged handlers.
            UnCheckOtherButton(null);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            editBkgForm.DoClose();
            LanguageHelper.LanguageChanged -= OnLanguageChanged;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            DrawGripper(e.Graphics);
        }

        protected override void OnMouseDownMovingChanged()
        {
            base.OnMouseDownMovingChanged();

            // While the toolbar is being dragged, both popups are dismissed, since they were
            // placed from the buttons' old screen positions.
            if (MouseDownMoving)
                UnCheckOtherButton(null);
        }

        /// <summary>
        /// The checks run in this order: a second click on an open chooser only closes it; then
        /// screen mode and at least one device are required; then a click while a webcam is
        /// selected removes it instead of opening the chooser; only otherwise is the chooser shown.
        /// </summary>
        private void btnWebcam_Click(object sender, EventArgs e)
        {
            UnCheckOtherButton(btnWebcam);

            if (btnWebcam.Checked)
            {
                btnWebcam.Checked = false;
                return;
            }

            if (recMode != RecordMode.Screen || RecordEnv.WebCamDevices.Length < 1)
                return;

            if (SelectedWebcam != null)
            {
                SelectedWebcam = null;
                return;
            }

            if (camSelFrm == null)
            {
                camSelFrm = new CameraSelectForm();
                camSelFrm.TopTail = true;
                camSelFrm.BottomTail = false;
                camSelFrm.SelectedWebCamChanged += (o, args) =>
                {
                    SelectedWebcam = camSelFrm.SelectedWebCam;
                };
                camSelFrm.FormClosed += (o, args) =>
                {
                    camSelFrm = null;
                    btnWebcam.Checked = false;
                };
            }


            // The anchor is the button's bottom centre pushed one pixel down; for a 26×26 button
            // that is (13, 27) in button coordinates, converted to screen coordinates next.
            var position = new Point(btnWebcam.Width / 2, btnWebcam.Height + 1); //下移1个像素
            position = btnWebcam.PointToScreen(position);
            camSelFrm.ShowAt(NoActiveShadowedForm.LocationReference.TopCenter, position, this);
            btnWebcam.Checked = true;

            BehaviorStatistics.AddCount("times_of_adding_webcam_during_the_recording", 1);
        }
        /// <summary>
        /// Unchecking closes the chooser. Its FormClosed handler then clears camSelFrm and sets
        /// Checked to false.
        /// </summary>
        private void btnWebcam_CheckedChanged(object sender, EventArgs e)
        {
            if (!btnWebcam.Checked)
            {
                camSelFrm?.DoClose();
            }
        }

        private void volumeHCtrl_ValueChanged(object sender, EventArgs e)
        {
            SetAudioVolume(volumeHCtrl.Value);
        }

        /// <summary>
        /// Same toggle pattern as the webcam button. Here Checked is set before ShowAt, so
        /// btnEdit_CheckedChanged sets Editing and shows editBkgForm before the annotation popup
        /// appears.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            UnCheckOtherButton(btnEdit);

            if (btnEdit.Checked)
            {
                btnEdit.Checked = false;
                return;
            }

            if (recMode != RecordMode.Screen)
                return;

            var position = new Point(btnEdit.Width / 2, btnEdit.Height + 1); //下移1个像素
            position = btnEdit.PointToScreen(position);
            if (editCtrlFrm == null)
            {
                editCtrlFrm = new RecEditControlForm(editBkgForm);
                editCtrlFrm.FormClosed += (o, args) =>
                {
                    editCtrlFrm = null;
                    btnEdit.Checked = false;
                };
            }

            btnEdit.Checked = true;
            editCtrlFrm.ShowAt(NoActiveShadowedForm.LocationReference.TopCenter, position, this);

            BehaviorStatistics.AddCount("times_of_opening_annotation_tools", 1);
        }

        /// <summary>
        /// Editing follows the checked state in both directions. Unchecking also closes the
        /// annotation popup, whose FormClosed handler clears editCtrlFrm.
        /// </summary>
        private void btnEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (!btnEdit.Checked)
            {
                editCtrlFrm?.Close();
            }
            Editing = btnEdit.Checked;
        }

        private void btnPauseRec_Click(object sender, EventArgs e)
        {
            // The button stays disabled until OnRecPaused or OnRecResumed re-enables it, so no
            // second request is issued before the recorder reports its new state. The choice
            // between resume and pause reads recCtrl.RecPaused, which OnPausedChanged keeps in
            // step with Paused.
            btnPauseRec.Enabled = false;
            if (recCtrl.RecPaused)
            {
                RecordHelper.ResumeRecording();
            }
            else
            {
                RecordHelper.PauseRecording();
            }
        }

        private void btnStopRec_Click(object sender, EventArgs e)
        {
            StopRecording();
        }

        private void btnCamSettings_Click(object sender, EventArgs e)
        {
            if (recMode == RecordMode.Webcam && SelectedWebcam != null)
                SelectedWebcam.DisplayPropertyPage(this.Handle);
        }

        private void btnHideCam_Click(object sender, EventArgs e)
        {
            if (recMode == RecordMode.Webcam && webcamPreviewForm != null)
            {
                // The preview's visibility is toggled, and the icon is then switched to show what
                // the next click will do: hide while the preview is visible, show while it is
                // hidden.
                webcamPreviewForm.Visible = !webcamPreviewForm.Visible;
                if (webcamPreviewForm.Visible)
                {
                    btnHideCam.SetImages(ResMgr.Table.RecHideCamNormal, ResMgr.Table.RecHideCamHover, ResMgr.Table.RecHideCamDown);
                }
                else
                {
                    btnHideCam.SetImages(ResMgr.Table.RecShowCamNormal, ResMgr.Table.RecShowCamHover, ResMgr.Table.RecShowCamDown);
                }
            }
        }

        private void waveDataTimer_Tick(object sender, EventArgs e)
        {
            // Called every 250 ms, the designer's interval, and asks for 8 samples per read.
            waveData = RecAudio.GetWaveData(8); // 每250毫秒读一次 通知的长度8
            picVuMeter.Refresh();
        }

        /// <summary>
        /// Latches the three-minute stop so StopRecording is called at most once per load.
        /// </summary>
        private bool StopOnce { get; set; }
        private void StopRecording()
        {
            // Re-enabled only by OnRecStart.
            btnStopRec.Enabled = false;
            RecordHelper.StopRecording();
        }

        /// <summary>
        /// Draws up to the first five samples as bars 2 px wide with 2 px gaps, at x = 0, 4, 8, 12
        /// and 16, scaled against 32767. On the 24 px box, a sample of 16384 gives (int)(0.50002 ×
        /// 24) = 12, a 12 px bar starting at y 12. A zero sample is still drawn as a 1 px bar.
        /// </summary>
        private void picVuMeter_Paint(object sender, PaintEventArgs e)
        {
            if (noAudio)
                return;

            e.Graphics.Clear(Color.White);
            if (waveData != null && waveData.Length > 0)
            {
                var barCount = 5;
                for (var i = 0; i < barCount && i < waveData.Length; i++)
                {
                    var width = 2;
                    var height = (int)(waveData[i] * 1f / 32767 * picVuMeter.Height);
                    if (height == 0)
                        height = 1;

                    e.Graphics.FillRectangle(waveBrush, new Rectangle(i * (width + 2), picVuMeter.Height - height, width, height));
                }
            }
        }

        private void BindRecEvents()
        {
            Rec.onStart += OnRecStart;
            Rec.onRecording += OnRecRecording;
            Rec.onPaused += OnRecPaused;
            Rec.onResume += OnRecResumed;
            Rec.onStopping += OnRecStopping;
        }

        public void UncheckButtons()
        {
            UnCheckOtherButton(null);
        }

        public void UpdateEditingShow()
        {
            if (editBkgForm != null)
                editBkgForm.UpdateShow();
        }

        /// <summary>
        /// Called from OnRecStopping on the recorder's calling thread, before the UI work is
        /// marshaled.
        /// </summary>
        private void UnBindRecEvents()
        {
            Rec.onStart -= OnRecStart;
            Rec.onRecording -= OnRecRecording;
            Rec.onPaused -= OnRecPaused;
            Rec.onResume -= OnRecResumed;
            Rec.onStopping -= OnRecStopping;
        }

        /// <summary>
        /// Enables pause and stop. With no audio input the meter shows the NoSound image and the
        /// sampling timer is never started; otherwise the image is cleared so the painted bars
        /// show, and sampling begins.
        /// </summary>
        private void OnRecStart(string sessionID)
        {
            this.SafeInvokeCallback(() =>
            {
                btnPauseRec.Enabled = btnStopRec.Enabled = true;
                volumeHCtrl.Enabled = (RecordEnv.UsingAudioInput != enumAudioInput.None);
                if (Rec.Options.AudioInput == enumAudioInput.None)
                {
                    picVuMeter.Image = ResMgr.Table.NoSound;
                    noAudio = true;
                }
                else
                {
                    picVuMeter.Image = null;
                    noAudio = false;
                    waveDataTimer.Start();
                }
            });
        }

        /// <summary>
        /// Each progress callback updates the elapsed display and then checks the time limit.
        /// </summary>
        private void OnRecRecording(string sessionID, long millisecond, long dataSize)
        {
            this.SafeInvokeCallback(() =>
            {
                recCtrl.LastUpdateTime = millisecond;
                AfterThreeMinutesStopRecording(millisecond);
            });
        }

        /// <summary>
        /// Pausing also switches annotation mode to None.
        /// </summary>
        private void OnRecPaused(string sessionID, long millisecond)
        {
            this.SafeInvokeCallback(() =>
            {
                Paused = true;
                btnPauseRec.Enabled = true;
                editBkgForm.EditMode = Edit.EditMode.None;
            });
        }

        private void OnRecResumed(string sessionID)
        {
            this.SafeInvokeCallback(() =>
            {
                Paused = false;
                btnPauseRec.Enabled = true;
            });
        }

        /// <summary>
        /// Unsubscribes at once, outside the marshaled call, then stops meter sampling and closes
        /// any annotation popup on the UI thread.
        /// </summary>
        private void OnRecStopping(string sessionID, enumRecStopType stopType, string outputFile, long millisecond)
        {
            UnBindRecEvents();
            this.SafeInvokeCallback(() =>
            {
                waveDataTimer.Stop();
                editCtrlFrm?.DoClose();
            });
        }

        /// <summary>
        /// Clamps the device volume into the slider's 0–100 range and logs a warning when it is out
        /// of range; for example, a reading of 120 becomes 100.
        /// </summary>
        private void InitVolume()
        {
            volumeHCtrl.Enabled = (RecordEnv.UsingAudioInput != enumAudioInput.None);

            if (volumeHCtrl.Visible)
            {
                var volume = GetAudioVolume();
                if (volume < volumeHCtrl.Minimum)
                {
                    log.WarnFormat("Volume got is smaller than min, {0}, {1}.", volume, volumeHCtrl.Minimum);
                    volumeHCtrl.Value = volumeHCtrl.Minimum;
                }
                else if (volume > volumeHCtrl.Maximum)
                {
                    log.WarnFormat("Volume got is larger than min, {0}, {1}.", volume, volumeHCtrl.Maximum);
                    volumeHCtrl.Value = volumeHCtrl.Maximum;
                }
                else
                {
                    volumeHCtrl.Value = volume;
                }

            }
        }

        /// <summary>
        /// Returns 0 when there is no audio input. Microphone input reads the recording device type
        /// and any other input reads the playback type. A muted device is unmuted before its volume
        /// is read.
        /// </summary>
        private int GetAudioVolume()
        {
            if (RecordEnv.UsingAudioInput == enumAudioInput.None)
                return 0;
            var useMic = RecordEnv.UsingAudioInput == enumAudioInput.Microphone;
            var device = useMic ? RecordEnv.UsingMicrophoneDevice : RecordEnv.UsingSystemSoundDevice;
            var deviceType = useMic ? enumAudioDeviceType.Recording : enumAudioDeviceType.Playback;

            if (RecAudio.MuteGet(deviceType))
            {
                RecAudio.MuteSet(deviceType, false);
            }

            return RecAudio.VolumeGet(deviceType);
        }

        /// <summary>
        /// Values outside 0–100 are ignored, and errors from the audio layer are logged rather than
        /// rethrown.
        /// </summary>
        private void SetAudioVolume(long volume)
        {
            if (volume < 0 || volume > 100)
                return;

            if (RecordEnv.UsingAudioInput == enumAudioInput.None)
                return;
            var useMic = RecordEnv.UsingAudioInput == enumAudioInput.Microphone;

            try
            {
                if (useMic)
                {
                    RecAudio.VolumeSet(enumAudioDeviceType.Recording, (int)volume);
                }
                else
                {
                    RecAudio.VolumeSet(enumAudioDeviceType.Playback, (int)volume);
                }
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Error in setting volume, {0}.", ex.Message);
            }
        }

        /// <summary>
        /// For accounts that are not logged in, the recording stops once elapsed time reaches 3 ×
        /// 60 × 1000 = 180000 ms. StopOnce keeps later progress callbacks from calling
        /// StopRecording again.
        /// </summary>
        private void AfterThreeMinutesStopRecording(long millisecond)
        {
            
            if (millisecond >= 3 * 60 * 1000 && !Account.IsLogined)
            {
                if (StopOnce)
                {
                    StopOnce = false;
                    StopRecording();
                }
            }
        }
        
        /// <summary>
        /// Also clears both toggles and resyncs recCtrl, then refreshes the tooltips through
        /// OnLanguageChanged, because the pause tooltip depends on Paused.
        /// </summary>
        private void OnPausedChanged()
        {
            UnCheckOtherButton(null);

            if (Paused)
                btnPauseRec.SetImages(ResMgr.Table.RecResumeNormal, ResMgr.Table.RecResumeHover, ResMgr.Table.RecResumeDown);
            else
                btnPauseRec.SetImages(ResMgr.Table.RecPauseNormal, ResMgr.Table.RecPauseHover, ResMgr.Table.RecPauseDown);

            recCtrl.RecPaused = Paused;
            this.Refresh();
            OnLanguageChanged();
        }

        /// <summary>
        /// On entering editing, passes editBkgForm the edit region and this toolbar's bounds, then
        /// shows it. Leaving editing only raises the event. The event is raised on every change.
        /// </summary>
        private void OnEditingChanged()
        {
            if (Editing && editBkgForm != null)
            {
                editBkgForm.EditRegion = EditRegion;
                editBkgForm.ControlRegion1 = new Rectangle(Location, Size);
                editBkgForm.Show();
            }
            EditingStateChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The webcam button shows a remove icon while a device is selected and an add icon
        /// otherwise. The log falls back to "Unnamed webcam" when the name is empty.
        /// </summary>
        private void OnSelectedWebcamChanged(WebCamDevice oldDevice, WebCamDevice newDevice)
        {
            if (SelectedWebcam != null)
                btnWebcam.SetImages(ResMgr.Table.RecRemoveCamNormal, ResMgr.Table.RecRemoveCamHover, ResMgr.Table.RecRemoveCamDown);
            else
                btnWebcam.SetImages(ResMgr.Table.RecAddCamNormal, ResMgr.Table.RecAddCamHover, ResMgr.Table.RecAddCamDown);

            log.InfoFormat("SelectedWebcam changed to: {0}", selectedWebcam == null ? "null" : string.IsNullOrEmpty(selectedWebcam.Name) ? "Unnamed webcam" : selectedWebcam.Name);
            SelectedWebcamChanged(this, new SelectedWebcamChangedEventArgs(oldDevice, newDevice));
        }

        /// <summary>
        /// StartOver and Delete each set their RecordHelper flag before cancelling the recording.
        /// Cancel, any other result, or a null delConfirFrm does nothing.
        /// </summary>
        private void OnDeleteResultSet(object sender, EventArgs e)
        {
            if (delConfirFrm != null)
            {
                switch (delConfirFrm.Result)
                {
                    case DeleteConfirForm.DeleteResult.Cancel:
                        break;
                    default:
                        break;
                    case DeleteConfirForm.DeleteResult.StartOver:
                        RecordHelper.StartOverOnRecFinished = true;
                        RecordHelper.CancelRecording();
                        break;
                    case DeleteConfirForm.DeleteResult.Delete:
                        RecordHelper.DeleteFileOnRecFinished = true;
                        RecordHelper.CancelRecording();
                        break;
                }
            }
        }

        /// <summary>
        /// 取消选中其它选中的按钮
        /// </summary>
        /// <param name="operBtn">正在选中的按钮</param>
        private void UnCheckOtherButton(ImageButton operBtn)
        {
            // Only the webcam and annotate buttons take part in this mutual exclusion; passing
            // null unchecks both.
            ImageButton[] btns = { btnWebcam, btnEdit };
            foreach (var b in btns)
            {
                if (b != operBtn)
                    b.Checked = false;
            }
        }

        private void LoadVisualStyles()
        {
            btnStopRec.SetImages(ResMgr.Table.RecStopNormal, ResMgr.Table.RecStopHover, ResMgr.Table.RecStopDown);
            btnPauseRec.SetImages(ResMgr.Table.RecPauseNormal, ResMgr.Table.RecPauseHover, ResMgr.Table.RecPauseDown);
            btnWebcam.SetImages(ResMgr.Table.RecAddCamNormal, ResMgr.Table.RecAddCamHover, ResMgr.Table.RecAddCamDown);
            btnEdit.SetImages(ResMgr.Table.RecEditNormal, ResMgr.Table.RecEditHover, ResMgr.Table.RecEditDown);
            btnHideCam.SetImages(ResMgr.Table.RecHideCamNormal, ResMgr.Table.RecHideCamHover, ResMgr.Table.RecHideCamDown);
            btnCamSettings.SetImages(ResMgr.Table.RecSetNormal, ResMgr.Table.RecSetHover, ResMgr.Table.RecSetDown);
        }

        /// <summary>
        /// Refreshes recCtrl's status text and the stop and pause tooltips; the pause button reads
        /// "resume" while Paused is true.
        /// </summary>
        private void OnLanguageChanged()
        {
            recCtrl.UpdateStatusText();

            btnStopRec.TooltipText = Lang.Get("RecordStop");

            if (Paused)
                btnPauseRec.TooltipText = Lang.Get("RecordResume");
            else
                btnPauseRec.TooltipText = Lang.Get("RecordPause");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Laid out at 96 DPI with Dpi autoscaling. Pause, stop, webcam and edit all start
        /// disabled: OnLoad enables the mode buttons, and OnRecStart enables pause and stop.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.recCtrl = new RecStatusCtrl();
            this.btnPauseRec = new ImageButton();
            this.btnWebcam = new ImageButton();
            this.btnEdit = new ImageButton();
            this.volumeHCtrl = new VolumeHCtrl();
            this.picVuMeter = new PictureBox();
            this.btnCamSettings = new ImageButton();
            this.btnHideCam = new ImageButton();
            this.btnStopRec = new ImageButton();
            this.waveDataTimer = new Timer(this.components);
            ((ISupportInitialize)(this.picVuMeter)).BeginInit();
            this.SuspendLayout();
            // 
            // recCtrl
            // 
            this.recCtrl.BackColor = Color.FromArgb(254, 254, 254);
            this.recCtrl.Font = new Font("微软雅黑", 9F);
            this.recCtrl.LastUpdateTime = -1L;
            this.recCtrl.Location = new Point(148, 5);
            this.recCtrl.Name = "recCtrl";
            this.recCtrl.RecPaused = false;
            this.recCtrl.Size = new Size(112, 44);
            this.recCtrl.TabIndex = 0;
            // 
            // btnPauseRec
            // 
            this.btnPauseRec.BackColor = Color.Transparent;
            this.btnPauseRec.Enabled = false;
            this.btnPauseRec.Location = new Point(86, 6);
            this.btnPauseRec.Name = "btnPauseRec";
            this.btnPauseRec.Size = new Size(42, 42);
            this.btnPauseRec.TabIndex = 1;
            this.btnPauseRec.TooltipText = "";
            this.btnPauseRec.Click += new EventHandler(this.btnPauseRec_Click);
            // 
            // btnWebcam
            // 
            this.btnWebcam.Checkable = true;
            this.btnWebcam.Enabled = false;
            this.btnWebcam.Location = new Point(403, 14);
            this.btnWebcam.Name = "btnWebcam";
            this.btnWebcam.Size = new Size(26, 26);
            this.btnWebcam.TabIndex = 2;
            this.btnWebcam.TooltipText = "";
            this.btnWebcam.CheckedChanged += new EventHandler(this.btnWebcam_CheckedChanged);
            this.btnWebcam.Click += new EventHandler(this.btnWebcam_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Checkable = true;
            this.btnEdit.Enabled = false;
            this.btnEdit.Location = new Point(443, 14);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(26, 26);
            this.btnEdit.TabIndex = 3;
            this.btnEdit.TooltipText = "";
            this.btnEdit.CheckedChanged += new EventHandler(this.btnEdit_CheckedChanged);
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            // 
            // volumeHCtrl
            // 
            this.volumeHCtrl.Enabled = false;
            this.volumeHCtrl.Location = new Point(317, 21);
            this.volumeHCtrl.Maximum = 100L;
            this.volumeHCtrl.Minimum = 0L;
            this.volumeHCtrl.Name = "volumeHCtrl";
            this.volumeHCtrl.Size = new Size(68, 18);
            this.volumeHCtrl.TabIndex = 6;
            this.volumeHCtrl.Value = 50L;
            this.volumeHCtrl.ValueChanged += new EventHandler(this.volumeHCtrl_ValueChanged);
            // 
            // picVuMeter
            // 
            this.picVuMeter.Location = new Point(281, 15);
            this.picVuMeter.Name = "picVuMeter";
            this.picVuMeter.Size = new Size(24, 24);
            this.picVuMeter.SizeMode = PictureBoxSizeMode.Zoom;
            this.picVuMeter.TabIndex = 7;
            this.picVuMeter.TabStop = false;
            this.picVuMeter.Paint += new PaintEventHandler(this.picVuMeter_Paint);
            // 
            // btnCamSettings
            // 
            this.btnCamSettings.Checkable = true;
            this.btnCamSettings.Enabled = false;
            this.btnCamSettings.Location = new Point(443, 59);
            this.btnCamSettings.Name = "btnCamSettings";
            this.btnCamSettings.Size = new Size(26, 26);
            this.btnCamSettings.TabIndex = 9;
            this.btnCamSettings.TooltipText = "";
            this.btnCamSettings.Visible = false;
            this.btnCamSettings.Click += new EventHandler(this.btnCamSettings_Click);
            // 
            // btnHideCam
            // 
            this.btnHideCam.Checkable = true;
            this.btnHideCam.Enabled = false;
            this.btnHideCam.Location = new Point(403, 59);
            this.btnHideCam.Name = "btnHideCam";
            this.btnHideCam.Size = new Size(26, 26);
            this.btnHideCam.TabIndex = 8;
            this.btnHideCam.TooltipText = "";
            this.btnHideCam.Visible = false;
            this.btnHideCam.Click += new EventHandler(this.btnHideCam_Click);
            // 
            // btnStopRec
            // 
            this.btnStopRec.BackColor = Color.Transparent;
            this.btnStopRec.Enabled = false;
            this.btnStopRec.Location = new Point(24, 6);
            this.btnStopRec.Name = "btnStopRec";
            this.btnStopRec.Size = new Size(42, 42);
            this.btnStopRec.TabIndex = 10;
            this.btnStopRec.TooltipText = "";
            this.btnStopRec.Click += new EventHandler(this.btnStopRec_Click);
            // 
            // waveDataTimer
            // 
            this.waveDataTimer.Interval = 250;
            this.waveDataTimer.Tick += new EventHandler(this.waveDataTimer_Tick);
            // 
            // RecordControlForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.FromArgb(253, 253, 253);
            this.ClientSize = new Size(492, 108);
            this.Controls.Add(this.btnStopRec);
            this.Controls.Add(this.btnCamSettings);
            this.Controls.Add(this.btnHideCam);
            this.Controls.Add(this.picVuMeter);
            this.Controls.Add(this.volumeHCtrl);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnWebcam);
            this.Controls.Add(this.btnPauseRec);
            this.Controls.Add(this.recCtrl);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecordControlForm";
            this.ShowInTaskbar = false;
            this.Text = "RecordControlForm";
            this.TopMost = true;
            ((ISupportInitialize)(this.picVuMeter)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Either device may be null: OldDevice is null when a webcam is first added, and NewDevice
        /// is null when it is removed.
        /// </summary>
        public class SelectedWebcamChangedEventArgs : EventArgs
        {
            public WebCamDevice OldDevice { get; private set; }

            public WebCamDevice NewDevice { get; private set; }

            public SelectedWebcamChangedEventArgs(WebCamDevice oldDevice, WebCamDevice newDevice)
            {
                OldDevice = oldDevice;
                NewDevice = newDevice;
            }
        }

        public delegate void SelectedWebcamChangedEventHandler(object sender, SelectedWebcamChangedEventArgs args);
    }
}
