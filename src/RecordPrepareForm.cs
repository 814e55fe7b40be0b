/*
 * Runs a top-most recording toolbar. The user chooses screen or webcam mode, a region or the full
 * screen, camera, audio and other options, then starts a record through RecordHelper. The toolbar
 * works with a RegionSelectForm or a WebcamPreviewForm. Changing RecMode swaps which companion is
 * shown and whose events are subscribed, and region changes flow back through
 * OnSelectedRegionChanged to move the toolbar and sync the preset combo and size boxes. Four
 * checkable buttons open lazily built popups, and CheckOperButton leaves at most one of them
 * checked. A failed start shows the forms again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Zenvitor.OnlineRecorder.Controls;
using Zenvitor.CommUtilities;
using Zenvitor.OnlineRecorder.BaseForms;
using Zenvitor.Utils.Record;
using log4net;
using Newtonsoft.Json;


namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// Screen mode and Webcam mode are two layouts of the same controls. RecMode decides which
    /// controls are visible and which companion form the toolbar positions itself against.
    /// </summary>
    public class RecordPrepareForm : MovableToolForm
    {
        /// <summary>
        /// Gets or sets the related region select form.
        /// </summary>
        /// <value>The related region select form.</value>
        public RegionSelectForm RelatedRegionSelForm { get; set; }
        /// <summary>
        /// Gets or sets the related webcam preview form.
        /// </summary>
        /// <value>The related webcam preview form.</value>
        public WebcamPreviewForm RelatedWebcamPreviewForm { get; set; }

        /// <summary>
        /// Backing field of RecMode. It starts at the enum's default value, so a first assignment
        /// of that same value does not run OnRecModeChanged.
        /// </summary>
        RecordMode recMode;
        /// <summary>
        /// 录制类型选择
        /// </summary>
        public RecordMode RecMode
        {
            get => recMode;
            set
            {
                // The equality guard stops OnRecModeChanged from running again for an unchanged
                // value. Running it again would add the region form's or preview form's event
                // handlers a second time and restart the webcam preview.
                if (recMode != value)
                {
                    recMode = value;
                    OnRecModeChanged();
                }
            }
        }

        /// <summary>
        /// Whether the whole current screen is the capture target. Changing it swaps the
        /// full-screen button images and saves or restores the region through
        /// OnFullScreenSelectedChanged.
        /// </summary>
        bool fullScreenSelected;
        bool FullScreenSelected
        {
            get => fullScreenSelected;
            set
            {
                // Assigning the same value does nothing. This lets OnSelectedRegionChanged assign
                // it on every region change without saving regionBeforeFullscreen again each time.
                if (fullScreenSelected != value)
                {
                    fullScreenSelected = value;
                    OnFullScreenSelectedChanged();
                }
            }
        }

        /// <summary>
        /// Starts true. Webcam mode turns it off until OnWebcamDeviceReady runs, and the change is
        /// passed on only to an open MoreForm.
        /// </summary>
        bool settingsEnabled = true;
        bool SettingsEnabled
        {
            get => settingsEnabled;
            set
            {
                if (settingsEnabled != value)
                {
                    settingsEnabled = value;
                    OnSettingsEnabledChanged();
                }
            }
        }

        /// <summary>
        /// The advised-apps slot counts only when AppType is not the literal "qgen" and ads are
        /// enabled in AppConfig. Together with ShowHelpButton it narrows FormWidth.
        /// </summary>
        bool ShowAdvisedApps => AppConfig.AppType != "qgen" && AppConfig.AppUiShowAds;
        bool ShowHelpButton => AppConfig.AppUiShowHelp;
        int FormWidth
        {
            get
            {
                // This width is unscaled: Screen mode starts at 820 and Webcam mode at 700, minus
                // 42 for each hidden slot. For example, Webcam mode with both slots hidden gives
                // 700 - 42 - 42 = 616, which UpdateLayout then scales for DPI.
                int width = RecMode == RecordMode.Screen ? 820 : 700;
                if (!ShowAdvisedApps) width -= 42;
                if (!ShowHelpButton) width -= 42;
                return width;
            }
        }

        /// <summary>
        /// 最近设置的录制区域
        /// </summary>
        Rectangle regionBeforeFullscreen = Rectangle.Empty;
        /// <summary>
        /// Screen captured when full screen is switched on. RecordFullscreen passes it as the
        /// record's Tag and falls back to the form's current screen while it is still null.
        /// </summary>
        Screen selectedScreen;

        /// <summary>
        /// 录制区域类型
        /// </summary>
        Dictionary<string, Size> presetSizes = new Dictionary<string, Size>();

        ILog log = LogManager.GetLogger(typeof(RecordPrepareForm));

        /// <summary>
        /// Set only by ShowForm, and replaced on every call. It is separate from the WinForms Owner
        /// property, which OnRecModeChanged sets.
        /// </summary>
        public Form OwnerForm { get; private set; }

        static Brush leftBackBrush = new SolidBrush(ResMgr.Table.RecCtrlLeftBackColor);
        static Pen leftBorderPen = new Pen(ResMgr.Table.RecCtrlLeftBackColor);
        /// <summary>
        /// The separator pen is one pixel wide scaled by the horizontal DPI factor, so the lines
        /// drawn in OnPaint keep their visual weight on high-DPI displays.
        /// </summary>
        static Pen seperatorPen = new Pen(Color.FromArgb(229, 229, 229), DpiHelper.GetScaledValue(1.0f, ScaleXY.X));

        /// <summary>
        /// Fixed positions in the preset combo. RefreshPresetSizes adds the custom entry first and
        /// the full-screen entry second, and several handlers compare SelectedIndex against these
        /// two values.
        /// </summary>
        static readonly int CUSTOM_ITEM_INDEX = 0;
        static readonly int FULL_SCREEN_INDEX = 1;

        /// <summary>
        /// Each popup is created on first use and set back to null in its FormClosed handler. A
        /// null field therefore means the popup is not open, and the next click builds a fresh one.
        /// </summary>
        RecordSelectForm recordSelFrm;
        CameraSelectForm cameraSelFrm;
        AudioSelectForm audioSelFrm;
        MoreForm moreFrm;

        /// <summary>
        /// Limits the tray balloon tip to the first minimize of this form instance.
        /// </summary>
        bool minBallonTipShowed = false;

        /// <summary>
        /// Space kept free for popups, which are anchored at the top edge of the toolbar buttons.
        /// UpdatePrepareFormLocation moves the toolbar inside the target when placing it above the
        /// target would leave less room than this above it.
        /// </summary>
        readonly static int MaxChildHeight = DpiHelper.GetScaledValue(500, ScaleXY.Y);

        /// <summary>
        /// Builds the designer controls, enables double buffering and rounded corners, and applies
        /// the button images. Translated text, the preset list and the layout are filled in later,
        /// by OnLoad.
        /// </summary>
        public RecordPrepareForm()
        {
            InitializeComponent();

            SetDoubleBuffer(true);

            RoundStyle = RoundStyle.All;

            LoadVisualStyles();
        }

        /// <summary>
        /// Closes any open popup only while the toolbar is visible, then turns full screen on. If
        /// full screen is already on, the property guard makes the assignment do nothing.
        /// </summary>
        public void SelectFullScreen()
        {
            if (Visible)
            {
                CheckOperButton(null);
            }
            FullScreenSelected = true;
        }

        /// <summary>
        /// While full screen is on, the rectangle is stored as the region to return to, and full
        /// screen is turned off. OnFullScreenSelectedChanged then applies it only if the preset
        /// combo still shows the full-screen entry, and replaces it first if it is empty. Otherwise
        /// the region form receives the rectangle directly.
        /// </summary>
        public void SelectRegion(Rectangle rect)
        {
            if (Visible)
            {
                CheckOperButton(null);
            }
            if (FullScreenSelected)
            {
                regionBeforeFullscreen = rect;
                FullScreenSelected = false;
            }
            else
            {
                // This branch uses RelatedRegionSelForm without a null check, so the region form
                // must be assigned before SelectRegion is called outside full screen.
                RelatedRegionSelForm.SelectedRegion = rect;
            }
        }

        /// <summary>
        /// 显示录制准备界面
        /// </summary>
        public void ShowForm(bool showSubForm, Form form = null)
        {
            // Only the companion form that matches the current mode is shown, and only when
            // showSubForm is true. In Webcam mode the device preview is also started in the
            // preview form's player window.
            if (RecMode == RecordMode.Screen && RelatedRegionSelForm != null && showSubForm)
            {
                RelatedRegionSelForm.Show();
            }
            else if (RecMode == RecordMode.Webcam && RelatedWebcamPreviewForm != null && showSubForm)
            {
                RelatedWebcamPreviewForm.Show();
                RecordHelper.StartWebcamDevicePreview(RelatedWebcamPreviewForm.SelectedWebCamDevice, RelatedWebcamPreviewForm.PlayerWindow);
            }

            // Calling ShowForm without a form sets OwnerForm back to null.
            OwnerForm = form;
            Show();
            BringToFront();
            Refresh();
        }

        /// <summary>
        /// OnLoad also hands this method to RecordHelper.OnStartRecordingDirect, so a start
        /// requested from outside goes through the same hide-and-restore path as the start button.
        /// </summary>
        public void StartRec()
        {
            UIStartRec();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Calling OnLanguageChanged here fills the preset combo and lays out the controls once
            // before the form first appears. The subscription repeats this on every later language
            // switch.
            OnLanguageChanged();
            LanguageHelper.LanguageChanged += new LanguageHelper.LangChangedEventHanler(OnLanguageChanged);
            rddCamReso.ComboBox.SelectedIndexChanged += new EventHandler(OnCamResoSelectedIndexChanged);

            // The direct-start hook is a plain assignment, so the last prepare form to load
            // replaces any earlier one. StartingRec uses += and lets ShowHotkeyReminder cancel a
            // start.
            RecordHelper.OnStartRecordingDirect = () => StartRec();
            RecordHelper.StartingRec += OnRecordHelperStartingRec;

            // The width and height inputs are limited by the union of all screens. The
            // NumValueChanged handlers then clamp further, to the screen that holds this form.
            // Together these replace the unbounded designer limits.
            Size fullscreenSize = ScreenHelper.GetAllScreenBounds().Size;
            txtSelectedWidth.MinValue = txtSelectedHeight.MinValue = 2;
            txtSelectedWidth.MaxValue = fullscreenSize.Width;
            txtSelectedHeight.MaxValue = fullscreenSize.Height;

            // Both account events end in UpdateUserAvatar, which passes its control updates to
            // SafeBeginInvokeCallback.
            Account.RegisterStatusMightChanged += () => { UpdateUserAvatar(); };
            Account.UserAvatarChanged += () => { UpdateUserAvatar(); };
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Marks the prepare form as showable. InterStartRecord clears this flag before each
            // start attempt, and UIStartRec sets it again when an attempt fails with nothing
            // recording.
            AppMainForm.PrepareFormShowable = true;

            // With a full-screen preference in the configuration, full screen is selected on first
            // show. By this point OnLoad has already built the preset combo.
            if (AppConfig.RecPreferedType == "Fullscreen")
            {
                SelectFullScreen();
            }

            BehaviorStatistics.AddCount("times_of_opening_recorder", 1);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Hiding the toolbar closes any popup. Showing it sets each companion form's
            // visibility from the mode, so here the region form and the webcam preview are never
            // made visible together.
            if (!Visible)
            {
                CheckOperButton(null);
            }
            else
            {
                if (RelatedRegionSelForm != null)
                {
                    RelatedRegionSelForm.Visible = RecMode == RecordMode.Screen;
                }
                if (RelatedWebcamPreviewForm != null)
                {
                    RelatedWebcamPreviewForm.Visible = RecMode == RecordMode.Webcam;
                }

                // The tooltip names the action the button will take: the region text while full
                // screen is on, the full-screen text otherwise.
                btnFullscreen.TooltipText = FullScreenSelected ? Lang.Get("CommRegion") : Lang.Get("CommRegionFullScreen");
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Removing a new delegate instance works because delegates compare equal by target and
            // method, so this detaches the handler added in OnLoad.
            LanguageHelper.LanguageChanged -= new LanguageHelper.LangChangedEventHanler(OnLanguageChanged);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            int seperatorPadding = DpiHelper.GetScaledValue(8, ScaleXY.Y);
            // The first separator sits halfway between the audio button's right edge and the next
            // control, which is the full-screen button in Screen mode and the resolution combo in
            // Webcam mode. With the 96-DPI positions, audio at 144 + 36 = 180 and full screen at
            // 215, this gives (215 + 180) / 2 = 197.
            int x = (RecMode == RecordMode.Screen ? btnFullscreen.Left : rddCamReso.Left) + btnSelAudio.Right;
            x = x / 2;
            e.Graphics.DrawLine(seperatorPen, x, seperatorPadding, x, Height - 1 - seperatorPadding);
            // The second separator is drawn 107 scaled pixels from the right edge. At 96 DPI the
            // minimize button starts at width - 85, so the line falls 22 pixels to the left of it.
            x = Width - DpiHelper.GetScaledValue(107, ScaleXY.X);
            e.Graphics.DrawLine(seperatorPen, x, seperatorPadding, x, Height - 1 - seperatorPadding);

            DrawGripper(e.Graphics);
        }

        protected override void OnMouseDownMovingChanged()
        {
            base.OnMouseDownMovingChanged();

            // Any popup is closed while the toolbar is dragged. When the drag ends, the
            // full-screen entry's text is rebuilt with the size of the screen the toolbar now sits
            // on.
            if (MouseDownMoving)
            {
                CheckOperButton(null);
            }
            else
            {
                var fullscreenSize = ScreenHelper.GetCurrentScreenBounds(this).Size;
                // The count check covers a combo that RefreshPresetSizes has not filled yet.
                if (rddPresetSizes.ComboBox.Items.Count > FULL_SCREEN_INDEX)
                {
                    rddPresetSizes.ComboBox.Items[FULL_SCREEN_INDEX] = $"{Lang.Get("CommRegionFullScreen")}({fullscreenSize.Width}x{fullscreenSize.Height})";
                }
            }
        }

        private void btnStartRec_Click(object sender, EventArgs e)
        {
            // The click is counted after UIStartRec returns, whether or not a recording actually
            // began.
            UIStartRec();
            BehaviorStatistics.AddCount("clicks_of_start_recording", 1);
        }

        private void btnSelRecType_Click(object sender, EventArgs e)
        {
            // A click on an already checked button only unchecks it, and
            // btnSelRecType_CheckedChanged then closes the popup. The camera, audio and more
            // buttons follow the same pattern.
            if (btnSelRecType.Checked)
            {
                btnSelRecType.Checked = false;
                return;
            }

            BehaviorStatistics.AddCount("clicks_of_screen_webcam_switch", 1);

            // The popup is built only when none is open. Its FormClosed handler clears the field
            // and unchecks the button, so closing the popup by any route returns the button to its
            // idle state.
            if (recordSelFrm == null)
            {
                recordSelFrm = new RecordSelectForm();
                recordSelFrm.RecModeSelected += (o, args) =>
                    {
                        // Choosing a mode in the popup goes through the RecMode setter, which
                        // reconfigures the whole toolbar.
                        RecMode = recordSelFrm.SelectedMode;
                    };

                recordSelFrm.FormClosed += (o, args) =>
                    {
                        recordSelFrm = null;
                        btnSelRecType.Checked = false;
                    };
            }
            // The anchor is the button's horizontal centre, one pixel above its top edge,
            // converted to screen coordinates. The popup is placed by its bottom-centre at that
            // point.
            var pt = new Point(btnSelRecType.Width / 2, -1);
            pt = btnSelRecType.PointToScreen(pt);
            recordSelFrm.ShowAt(NoActiveShadowedForm.LocationReference.BottomCenter, pt, this);
            // Checking this button unchecks the other three, and their CheckedChanged handlers
            // close any of their popups that are open.
            CheckOperButton(btnSelRecType);
        }

        private void btnSelRecType_CheckedChanged(object sender, EventArgs e)
        {
            // Any route that unchecks the button, including CheckOperButton, closes an open popup.
            if (!btnSelRecType.Checked && recordSelFrm != null)
            {
                recordSelFrm.DoClose();
            }
        }

        private void btnSelWebcam_Click(object sender, EventArgs e)
        {
            if (btnSelWebcam.Checked)
            {
                btnSelWebcam.Checked = false;
                return;
            }

            if (cameraSelFrm == null)
            {
                cameraSelFrm = new CameraSelectForm();
                cameraSelFrm.BottomTail = true;

                // A camera picked in the popup is written straight to the preview form's
                // SelectedWebCamDevice. Without a preview form the choice goes nowhere.
                cameraSelFrm.SelectedWebCamChanged += (o, args) =>
                {
                    if (RelatedWebcamPreviewForm != null)
                    {
                        RelatedWebcamPreviewForm.SelectedWebCamDevice = cameraSelFrm.SelectedWebCam;
                    }
                };

                cameraSelFrm.FormClosed += (o, args) =>
                    {
                        cameraSelFrm = null;
                        btnSelWebcam.Checked = false;
                    };
            }

            // In Screen mode the popup starts with no camera selected. In Webcam mode it
            // highlights the preview form's current device.
            if (RecMode == RecordMode.Screen)
            {
                cameraSelFrm.SelectedWebCam = null;
            }
            else if (RecMode == RecordMode.Webcam && RelatedWebcamPreviewForm != null)
            {
                cameraSelFrm.SelectWebcamItem(RelatedWebcamPreviewForm.SelectedWebCamDevice);
            }

            var pt = new Point(btnSelWebcam.Width / 2, -1);
            pt = btnSelWebcam.PointToScreen(pt);
            cameraSelFrm.ShowAt(BaseForms.NoActiveShadowedForm.LocationReference.BottomCenter, pt, this);
            CheckOperButton(btnSelWebcam);
        }

        private void btnSelWebcam_CheckedChanged(object sender, EventArgs e)
        {
            if (!btnSelWebcam.Checked && cameraSelFrm != null)
            {
                cameraSelFrm.DoClose();
            }
        }

        private void btnSelAudio_Click(object sender, EventArgs e)
        {
            if (btnSelAudio.Checked)
            {
                btnSelAudio.Checked = false;
                return;
            }

            BehaviorStatistics.AddCount("clicks_of_audio_settings", 1);

            // Only the audio popup's closing is tracked here; no selection event is wired to this
            // form.
            if (audioSelFrm == null)
            {
                audioSelFrm = new AudioSelectForm();
                audioSelFrm.BottomTail = true;

                audioSelFrm.FormClosed += (o, args) =>
                {
                    audioSelFrm = null;
                    btnSelAudio.Checked = false;
                };
            }
            var pt = new Point(btnSelAudio.Width / 2, -1);
            pt = btnSelAudio.PointToScreen(pt);
            audioSelFrm.ShowAt(BaseForms.NoActiveShadowedForm.LocationReference.BottomCenter, pt, this);
            CheckOperButton(btnSelAudio);
        }

        private void btnSelAudio_CheckedChanged(object sender, EventArgs e)
        {
            if (!btnSelAudio.Checked && audioSelFrm != null)
            {
                audioSelFrm.DoClose();
            }
        }

        private void btnFullscreen_Click(object sender, EventArgs e)
        {
            // Popups are closed before toggling. Turning full screen off restores the saved region
            // only while the preset combo shows the full-screen entry, as
            // OnFullScreenSelectedChanged checks.
            CheckOperButton(null);
            FullScreenSelected = !FullScreenSelected;

            BehaviorStatistics.AddCount("clicks_of_full_screen_custom_switch", 1);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel goes to the main form's DoClose, while the minimize button only hides the
            // toolbar and its companion forms through MinimizeToTray.
            AppMainForm.Instance.DoClose();
        }

        private void btnMinimize_Click(object sender, EventArgs e)
        {
            MinimizeToTray();
        }

        private void txtSelectedWidth_NumValueChanged(object sender, EventArgs e)
        {
            // An odd width is rounded up, for example 641 becomes 642; the % 2 == 1 test is true
            // only for positive odd values. Each correcting branch returns without resizing, so a
            // corrected value reaches the region only if the control raises NumValueChanged again
            // for it.
            if (txtSelectedWidth.NumValue % 2 == 1)
            {
                txtSelectedWidth.NumValue++;
            }
            else if (txtSelectedWidth.NumValue < 2)
            {
                txtSelectedWidth.NumValue = 2;
            }
            else if (txtSelectedWidth.NumValue > Screen.FromHandle(Handle).Bounds.Size.Width)
            {
                // The upper clamp is the width of the screen holding this form, which is narrower
                // than the all-screens maximum set in OnLoad.
                txtSelectedWidth.NumValue = Screen.FromHandle(Handle).Bounds.Size.Width;
            }
            else if (RelatedRegionSelForm != null)
            {
                // The new width keeps the region's current height, and SetSelectedRegionBySize
                // keeps the region centred on its old centre where it fits.
                SetSelectedRegionBySize(new Size(txtSelectedWidth.NumValue, RelatedRegionSelForm.SelectedRegion.Height));
            }
        }

        private void txtSelectedWidth_ValueInputed(object sender, EventArgs e)
        {
            BehaviorStatistics.AddCount("enter_width_and_click_enter", 1);
        }

        private void txtSelectedHeight_NumValueChanged(object sender, EventArgs e)
        {
            // Uses the same rounding and clamping as the width handler, applied to heights and to
            // the height of the screen holding this form.
            if (txtSelectedHeight.NumValue % 2 == 1)
            {
                txtSelectedHeight.NumValue++;
            }
            else if (txtSelectedHeight.NumValue < 2)
            {
                txtSelectedHeight.NumValue = 2;
            }
            else if (txtSelectedHeight.NumValue > Screen.FromHandle(Handle).Bounds.Size.Height)
            {
                txtSelectedHeight.NumValue = Screen.FromHandle(Handle).Bounds.Size.Height;
            }
            else if (RelatedRegionSelForm != null)
            {
                // The new height keeps the region's current width.
                SetSelectedRegionBySize(new Size(RelatedRegionSelForm.SelectedRegion.Width, txtSelectedHeight.NumValue));
            }
        }

        private void txtSelectedHeight_ValueInputed(object sender, EventArgs e)
        {
            BehaviorStatistics.AddCount("enter_height_and_click_enter", 1);
        }

        private void btnAccount_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the account button vertically centred on the message button when
            // UpdateUserAvatar switches its size between 26 and 30 scaled pixels. For example, (26
            // - 30) / 2 = -2 lifts a 30-pixel avatar two pixels above the message button's top.
            btnAccount.Top = btnMessage.Top + (btnMessage.Height - btnAccount.Height) / 2;
        }

        private void btnAccount_Click(object sender, EventArgs e)
        {
            Account.DisplayAccount(0);
        }

        private void btnMessage_Click(object sender, EventArgs e)
        {
            Account.DisplayMessageCenter(this);
            BehaviorStatistics.AddCount("clicks_of_news", 1);
        }

        private void btnMore_Click(object sender, EventArgs e)
        {
            if (btnMore.Checked)
            {
                btnMore.Checked = false;
                return;
            }

            BehaviorStatistics.AddCount("clicks_of_more", 1);

            if (moreFrm == null)
            {
                moreFrm = new MoreForm();
                // In Webcam mode, Settings opens the selected device's own property page, and does
                // nothing if no device is selected. In Screen mode it opens a modal options dialog
                // owned by this form. Feedback is passed to the main form.
                moreFrm.OnMoreItem += (MoreForm.MoreEventType met) =>
                {
                    if (met == MoreForm.MoreEventType.Settings)
                    {
                        if (RecMode == RecordMode.Webcam)
                        {
                            if (RelatedWebcamPreviewForm?.SelectedWebCamDevice != null)
                            {
                                RelatedWebcamPreviewForm.SelectedWebCamDevice.DisplayPropertyPage(this.Handle);
                            }
                        }
                        else
                        {
                            var optForm = new OptionsForm();
                            optForm.ShowDialog(this);
                        }
                    }
                    else if (met == MoreForm.MoreEventType.Feedback)
                    {
                        AppMainForm.ShowFeedback();
                    }
                };

                moreFrm.FormClosed += (o, args) =>
                    {
                        moreFrm = null;
                        btnMore.Checked = false;
                    };
            }
            var pt = new Point(btnMore.Width / 2, -1);
            pt = btnMore.PointToScreen(pt);
            moreFrm.ShowAt(NoActiveShadowedForm.LocationReference.BottomCenter, pt, this);
            CheckOperButton(btnMore);
        }

        private void btnMore_CheckedChanged(object sender, EventArgs e)
        {
            if (!btnMore.Checked && moreFrm != null)
            {
                moreFrm.DoClose();
            }
        }

        #region private methods

        /// <summary>
        /// Does nothing beyond closing popups while a recording is running. Otherwise the toolbar
        /// and the region form are hidden before InterStartRecord runs.
        /// </summary>
        void UIStartRec()
        {
            CheckOperButton(null);

            if (RecordHelper.IsRecording)
                return;

            Hide();
            if (RelatedRegionSelForm != null) RelatedRegionSelForm.Hide();
            // The webcam preview form is neither hidden before the start nor shown again after a
            // failure. Only the toolbar and the region form take part in this hide and restore.
            if (!InterStartRecord())
            {
                // 如果因错误导致无法开始录制
                if (!RecordHelper.IsRecording)
                {
                    // 重新显示界面。让用户可以重新选择
                    AppMainForm.PrepareFormShowable = true;
                    if (RelatedRegionSelForm != null) RelatedRegionSelForm.Show();
                    Show();
                }
            }
        }

        /// <summary>
        /// Clears the showable flag before choosing a recorder, so every attempt leaves the flag
        /// false, including the logged branch for an unknown mode. UIStartRec or OnShown sets it
        /// back.
        /// </summary>
        bool InterStartRecord()
        {
            AppMainForm.PrepareFormShowable = false;
            if (RecMode == RecordMode.Screen)
            {
                // Screen mode chooses between full-screen and region capture by
                // FullScreenSelected, not by the preset combo.
                return FullScreenSelected ? RecordFullscreen() : RecordRegion();
            }
            else if (RecMode == RecordMode.Webcam)
            {
                return RecordWebcam();
            }
            else
            {
                log.ErrorFormat("Inter start record failed.");
                return false;
            }
        }

        bool RecordRegion()
        {
            // Returns false without creating a record while a recording is running or when there
            // is no region form.
            if (RecordHelper.IsRecording || RelatedRegionSelForm == null)
                return false;

            var rec = RecordFactory.CreateRecord(enumRecType.Region);

            rec.FileFormat = AppConfig.OutputVideoFileFormat;
            // The capture rectangle is the region form's SelectedRegion at the moment of starting.
            rec.RecOptions.RecordRect = RelatedRegionSelForm.SelectedRegion;
            rec.RecOptions.OutputFile = RecordHelper.GetDefaultOutputFilePath("");

            return RecordHelper.StartRecording(rec);
        }

        /// <summary>
        /// The screen stored in Tag is the one saved when full screen was turned on. RecordRect is
        /// the bounds of the screen holding this form at start time, so the two can differ if the
        /// toolbar was moved to another screen in between.
        /// </summary>
        bool RecordFullscreen()
        {
            if (RecordHelper.IsRecording)
                return false;

            var rec = RecordFactory.CreateRecord(enumRecType.FullScreen);
            rec.FileFormat = AppConfig.OutputVideoFileFormat;
            rec.Tag = selectedScreen != null ? selectedScreen : ScreenHelper.GetCurrentScreen(this);
            rec.RecOptions.RecordRect = Screen.FromHandle(this.Handle).Bounds;
            rec.RecOptions.OutputFile = RecordHelper.GetDefaultOutputFilePath("");

            return RecordHelper.StartRecording(rec);
        }

        /// <summary>
        /// The preview form is handed over only when the factory returns a WebcamRecord. No capture
        /// rectangle is set in this mode; only the format and the output path are.
        /// </summary>
        bool RecordWebcam()
        {
            if (RecordHelper.IsRecording)
                return false;

            var rec = RecordFactory.CreateRecord(enumRecType.Webcam);

            if (rec is WebcamRecord)
            {
                ((WebcamRecord)rec).CameraForm = this.RelatedWebcamPreviewForm;
            }
            rec.FileFormat = AppConfig.OutputVideoFileFormat;
            rec.RecOptions.OutputFile = RecordHelper.GetDefaultOutputFilePath("");

            return RecordHelper.StartRecording(rec);
        }

        void MinimizeToTray()
        {
            // Does nothing while hidden. Otherwise both companion forms and the toolbar are
            // hidden, and the balloon tip, with App.Name put in place of the [#AppName#]
            // placeholder, appears once per instance.
            if (Visible)
            {
                if (RelatedRegionSelForm != null) RelatedRegionSelForm.Visible = false;
                if (RelatedWebcamPreviewForm != null) RelatedWebcamPreviewForm.Visible = false;
                Visible = false;

                if (!minBallonTipShowed)
                {
                    AppMainForm.ShowBallonTip(Lang.Get("CommIsStillRunning").Replace("[#AppName#]", App.Name));
                    minBallonTipShowed = true;
                }
            }
        }

        void OnFullScreenSelectedChanged()
        {
            // Turning full screen on records the current screen, saves the region form's current
            // region and stretches the region to that screen's bounds.
            if (FullScreenSelected)
            {
                btnFullscreen.SetImages(ResMgr.Table.RecUnFullscreenNormal, ResMgr.Table.RecUnFullscreenHover, ResMgr.Table.RecUnFullscreenDown, null);
                btnFullscreen.TooltipText = Lang.Get("CommRegion");

                selectedScreen = ScreenHelper.GetCurrentScreen(this);

                if (RelatedRegionSelForm != null)
                {
                    // The saved region is overwritten on each switch to full screen, so it holds
                    // the selection that was active just before.
                    regionBeforeFullscreen = RelatedRegionSelForm.SelectedRegion;
                    RelatedRegionSelForm.SelectedRegion = selectedScreen.Bounds;
                }
            }
            else
            {
                btnFullscreen.SetImages(ResMgr.Table.RecFullscreenNormal, ResMgr.Table.RecFullscreenHover, ResMgr.Table.RecFullscreenDown, null);
                btnFullscreen.TooltipText = Lang.Get("CommRegionFullScreen");
                // With no saved region, ScreenHelper.GetCurScreenHalfCenterRegion supplies one.
                if (regionBeforeFullscreen.IsEmpty)
                {
                    regionBeforeFullscreen = ScreenHelper.GetCurScreenHalfCenterRegion(this);
                }
                // The saved region is restored only if it has a positive size and the combo still
                // shows the full-screen entry. When a different preset is chosen,
                // OnPresetSizesSelectedIndexChanged has already resized the region and the combo's
                // index is that preset, so the preset size is not overwritten.
                if (RelatedRegionSelForm != null && regionBeforeFullscreen.Width > 0
                    && regionBeforeFullscreen.Height > 0 && rddPresetSizes.ComboBox.SelectedIndex == FULL_SCREEN_INDEX)
                {
                    RelatedRegionSelForm.SelectedRegion = regionBeforeFullscreen;
                }
            }
        }

        void OnSettingsEnabledChanged()
        {
            // Only an open MoreForm receives the new state.
            if (moreFrm != null)
            {
                moreFrm.EnableSettings(SettingsEnabled);
            }
        }

        void OnRecModeChanged()
        {
            // Screen mode detaches the toolbar from any owner and shows the region controls. It
            // then stops the webcam preview, unsubscribes from the preview form, subscribes to the
            // region form and moves the toolbar under the selected region.
            if (RecMode == RecordMode.Screen)
            {
                // 录屏模式设置
                // Under Mono a form that loses its owner is left inside a hidden parent window and
                // is put back on the screen.
                bool reparent = Owner != null;
                Owner = null;
                // ReparentToRoot runs only when an owner was actually removed.
                if (reparent) RegionSelectForm.ReparentToRoot(this);

                btnStartRec.Enabled = true;
                // The chained assignment disables, hides and unchecks the camera button in one
                // statement. Unchecking it closes an open camera popup through
                // btnSelWebcam_CheckedChanged.
                btnSelWebcam.Enabled = btnSelWebcam.Visible = btnSelWebcam.Checked = false;
                rddCamReso.Visible = false;
                btnFullscreen.Visible = rddPresetSizes.Visible = txtSelectedWidth.Visible = lblMultiply.Visible = txtSelectedHeight.Visible = true;

                // Layout has to follow the visibility changes, because FormWidth depends on
                // RecMode and UpdateLayout places controls per mode.
                UpdateLayout();

                if (RelatedWebcamPreviewForm != null)
                {
                    RecordHelper.StopWebcamDevicePreview(RelatedWebcamPreviewForm.SelectedWebCamDevice);
                    RelatedWebcamPreviewForm.Hide();
                    // These removals balance the += in the Webcam branch. Because the RecMode
                    // setter runs this method only on a real change, each subscription exists once
                    // at a time.
                    RelatedWebcamPreviewForm.WebcamDeviceReady -= OnWebcamDeviceReady;
                    RelatedWebcamPreviewForm.LocationChanged -= OnWebcamPreviewLocationChanged;
                }

                if (RelatedRegionSelForm != null)
                {
                    RelatedRegionSelForm.SelectedRegionChanged += OnSelectedRegionChanged;
                    RelatedRegionSelForm.ManualResizableChanged += OnRegionManualResizableChanged;
                    // The region form is shown only while the toolbar itself is visible; otherwise
                    // OnVisibleChanged shows it later.
                    if (Visible)
                    {
                        RelatedRegionSelForm.Show();
                    }
                    UpdatePrepareFormLocation(RelatedRegionSelForm.SelectedRegion);
                }
            }
            else if (RecMode == RecordMode.Webcam)
            {
                // Webcam 录制模式设置
                Owner = null;

                // Start and settings stay disabled until OnWebcamDeviceReady enables them.
                btnStartRec.Enabled = false;
                btnSelWebcam.Checked = false;
                // The camera button is enabled only when at least one device is known.
                btnSelWebcam.Enabled = RecordEnv.WebCamDevices.Length > 0;
                btnSelWebcam.Visible = true;
                SettingsEnabled = false;
                btnFullscreen.Visible = rddPresetSizes.Visible = txtSelectedWidth.Visible = lblMultiply.Visible = txtSelectedHeight.Visible = false;
                rddCamReso.Visible = true;

                UpdateLayout();

                if (RelatedRegionSelForm != null)
                {
                    RelatedRegionSelForm.Hide();
                    RelatedRegionSelForm.SelectedRegionChanged -= OnSelectedRegionChanged;
                    RelatedRegionSelForm.ManualResizableChanged -= OnRegionManualResizableChanged;
                }

                if (RelatedWebcamPreviewForm != null)
                {
                    // If no device has been chosen yet, the first known device is selected.
                    if (RelatedWebcamPreviewForm.SelectedWebCamDevice == null && RecordEnv.WebCamDevices.Length > 0)
                    {
                        RelatedWebcamPreviewForm.SelectedWebCamDevice = RecordEnv.WebCamDevices[0];
                    }

                    // The preview form becomes the WinForms owner, so the toolbar, as an owned
                    // form, stays in front of it.
                    Owner = RelatedWebcamPreviewForm;
                    RelatedWebcamPreviewForm.WebcamDeviceReady += OnWebcamDeviceReady;
                    RelatedWebcamPreviewForm.LocationChanged += OnWebcamPreviewLocationChanged;
                    // The preview form is given the toolbar's height plus 8 scaled pixels. Height
                    // here is the size UpdateLayout has just set; at 96 DPI that is 54 + 8 = 62.
                    RelatedWebcamPreviewForm.OperRegionHeight = Height + DpiHelper.GetScaledValue(8, ScaleXY.Y);
                    if (Visible)
                    {
                        RelatedWebcamPreviewForm.Show();
                    }
                    // The preview starts whether or not the preview form is currently visible.
                    RecordHelper.StartWebcamDevicePreview(RelatedWebcamPreviewForm.SelectedWebCamDevice, RelatedWebcamPreviewForm.PlayerWindow);

                    // The toolbar is placed against the preview form's whole bounds, and
                    // OnWebcamPreviewLocationChanged repeats this whenever the preview form moves.
                    UpdatePrepareFormLocation(RelatedWebcamPreviewForm.Bounds);
                }
            }
        }

        /// <summary>
        /// Ignored outside Webcam mode. On the UI thread, through SafeInvokeCallback, it keeps the
        /// sender in the resolution combo's Tag, rebuilds the resolution list from the preview
        /// form's selected device, and enables settings and the start button.
        /// </summary>
        void OnWebcamDeviceReady(object sender, EventArgs e)
        {
            if (RecMode == RecordMode.Webcam)
            {
                this.SafeInvokeCallback(() =>
                {
                    this.SettingsEnabled = true;
                    if (rddCamReso.Tag != sender)
                    {
                        rddCamReso.Tag = sender;
                    }
                    UpdateResolutionList();
                    btnStartRec.Enabled = true;
                });
            }
        }

        void OnWebcamPreviewLocationChanged(object sender, EventArgs e)
        {
            UpdatePrepareFormLocation(RelatedWebcamPreviewForm.Bounds);
        }

        /// <summary>
        /// Hides the toolbar while the region form allows manual resizing and shows it again
        /// afterwards. The hide goes through OnVisibleChanged, which closes popups.
        /// </summary>
        void OnRegionManualResizableChanged(object sender, EventArgs e)
        {
            if (RelatedRegionSelForm != null)
                Visible = !RelatedRegionSelForm.ManualResizable;
        }

        /// <summary>
        /// Each region change moves the toolbar, syncs the preset combo and the size boxes, and
        /// updates FullScreenSelected. Exceptions are logged rather than passed back into the
        /// region form's event.
        /// </summary>
        void OnSelectedRegionChanged(object sender, EventArgs e)
        {
            if (RelatedRegionSelForm != null)
            {
                try
                {
                    UpdatePrepareFormLocation(RelatedRegionSelForm.SelectedRegion);
                    UpdateSelectedPresetSize();

                    txtSelectedWidth.SetText(RelatedRegionSelForm.SelectedRegion.Width.ToString());
                    txtSelectedHeight.SetText(RelatedRegionSelForm.SelectedRegion.Height.ToString());
                    // The rectangles must match exactly, so a region one pixel smaller than the
                    // screen counts as not full screen.
                    FullScreenSelected = (RelatedRegionSelForm.SelectedRegion == ScreenHelper.GetCurrentScreenBounds(this));
                }
                catch (Exception ee)
                {
                    log.Error("Error OnSelectedRegionChanged: " + ee.Message);
                }
            }
        }

        /// <summary>
        /// 根据输入或选择的区域设置，调整prepare form 的位置
        /// 优先使用屏幕坐标
        /// </summary>
        /// <param name="targetBounds">The selected region bounds.</param>
        void UpdatePrepareFormLocation(Rectangle targetBounds)
        {
            // Moving the toolbar always closes any open popup first.
            CheckOperButton(null);

            var currentScreenBounds = ScreenHelper.GetCurrentScreenBounds(this);

            // The current screen is used as the clamp area only when it fully contains the target.
            // Otherwise the union of all screens is used, so a region spanning two monitors still
            // gets the toolbar centred under it.
            var screenBounds = currentScreenBounds.Contains(targetBounds) ? currentScreenBounds : ScreenHelper.GetAllScreenBounds();

            // The toolbar is centred under the target and clamped one pixel in from the left edge
            // or flush with the right edge. For example, a 400-wide target at x = 100 with an
            // 820-wide toolbar gives 100 + (400 - 820) / 2 = -110, which is then clamped to the
            // area's left edge + 1.
            int x = targetBounds.Left + (targetBounds.Width - Width) / 2;
            if (x < screenBounds.Left + 1)
            {
                x = screenBounds.Left + 1;
            }
            else if (x + Width > screenBounds.Right)
            {
                x = screenBounds.Right - Width;
            }

            int yPadding = DpiHelper.GetScaledValue(8, ScaleXY.Y);
            int y = targetBounds.Bottom + yPadding;
            // If the toolbar does not fit below the target, the code first tries above the top of
            // the target. If that leaves less than MaxChildHeight for drop-down children,
            // it places the toolbar inside the target, two toolbar heights above its bottom edge.
            if (y + Height > screenBounds.Bottom)// 如果showbufferBar位置的中心已经显示不下，那么试着放到上面。
            {
                y = targetBounds.Top - yPadding - Height;
                if (y - MaxChildHeight < screenBounds.Top)
                {
                    // Example on a 1080-high screen with a 54-high toolbar and 8 padding: a target
                    // with bottom 1030 gives y = 1038, and 1038 + 54 overflows. Its top of 300
                    // gives 300 - 8 - 54 = 238, and 238 - 500 is below 0, so y becomes 1030 - 8 -
                    // 108 = 914.
                    y = targetBounds.Bottom - yPadding - Height * 2;
                }
            }
            Location = new Point(x, y);
        }

        /// <summary>
        /// Rebuilds the combo from scratch: custom, full screen with this screen's size, then each
        /// preset from RecordEnv that has a positive size and fits the screen. presetSizes only
        /// grows, so titles from earlier calls stay in it.
        /// </summary>
        void RefreshPresetSizes()
        {
            var comboBox = rddPresetSizes.ComboBox;

            comboBox.Items.Clear();
            comboBox.Items.Add(Lang.Get("CommCustom"));

            Rectangle fullscreenBounds = Screen.FromHandle(Handle).Bounds;
            comboBox.Items.Add($"{Lang.Get("CommRegionFullScreen")}({fullscreenBounds.Width}x{fullscreenBounds.Height})");

            string preset854x480Title = null;
            foreach (var presetRegion in RecordEnv.PresetRegions)
            {
                var size = RecordEnv.GetPresetRegionSize(presetRegion);
                if (size.Width > 0 && size.Height > 0 && size.Width <= fullscreenBounds.Width && size.Height <= fullscreenBounds.Height)
                {
                    // The 854x480 preset is held back during the loop under its own title and
                    // inserted at index 2 afterwards. It therefore directly follows the
                    // full-screen entry wherever it sits in RecordEnv.PresetRegions.
                    if (size.Width == 854 && size.Height == 480)
                    {
                        preset854x480Title = "YouTube 854x480 (16:9)";
                        // The ContainsKey checks keep Dictionary.Add from throwing on a repeated
                        // rebuild, for example after a language switch.
                        if (!presetSizes.ContainsKey(preset854x480Title))
                        {
                            presetSizes.Add(preset854x480Title, size);
                        }
                        continue;
                    }

                    comboBox.Items.Add(presetRegion);
                    if (!presetSizes.ContainsKey(presetRegion))
                    {
                        presetSizes.Add(presetRegion, size);
                    }
                }
            }

            if (!string.IsNullOrEmpty(preset854x480Title))
            {
                comboBox.Items.Insert(2, preset854x480Title);
            }

            if (comboBox.Items.Count > 0)
            {
                // The rebuild resets the combo to the custom entry. On the first call no handler
                // is attached yet. On later calls the handler attached earlier does run, but index
                // 0 changes no region.
                comboBox.SelectedIndex = 0;
            }

            comboBox.DropDownWidth = DpiHelper.GetScaledValue(220, ScaleXY.X);
            // Each handler is removed before it is added, so repeated rebuilds leave exactly one
            // subscription of each.
            comboBox.SelectedIndexChanged -= OnPresetSizesSelectedIndexChanged;
            comboBox.SelectedIndexChanged += new EventHandler(OnPresetSizesSelectedIndexChanged);
            comboBox.DropDown -= OnPresetSizesDropDown;
            comboBox.DropDown += OnPresetSizesDropDown;
            comboBox.DropDownClosed -= OnPresetSizesDropDownClosed;
            comboBox.DropDownClosed += OnPresetSizesDropDownClosed;
        }

        void OnPresetSizesDropDown(object sender, EventArgs e)
        {
            BehaviorStatistics.AddCount("clicks_of_region", 1);
        }

        /// <summary>
        /// Counts the entry chosen when the list closes. Full screen and custom have fixed counter
        /// names, and any other entry's text is mapped to a counter by BehaviorStatistics.
        /// </summary>
        void OnPresetSizesDropDownClosed(object sender, EventArgs e)
        {
            var pSizes = rddPresetSizes.ComboBox;
            int index = pSizes.SelectedIndex;

            if (index < 0 || index >= pSizes.Items.Count)
                return;

            if (index == FULL_SCREEN_INDEX)
            {
                BehaviorStatistics.AddCount("clicks_of_region_full_screen", 1);
            }
            else if (index == CUSTOM_ITEM_INDEX)
            {
                BehaviorStatistics.AddCount("clicks_of_region_custom_region", 1);
            }
            else
            {
                BehaviorStatistics.AddCount(BehaviorStatistics.GetPresetRegionSizeBehavior(pSizes.SelectedItem.ToString()), 1);
            }
        }

        /// <summary>
        /// 按选择改变RelatedRegionSelForm.SelectedRegion
        /// </summary>
        void OnPresetSizesSelectedIndexChanged(object sender, EventArgs e)
        {
            var pSizes = rddPresetSizes.ComboBox;
            int index = pSizes.SelectedIndex;

            if (index < 0 || index >= pSizes.Items.Count)
                return;

            if (RelatedRegionSelForm == null)
            {
                return;
            }

            // The full-screen entry uses the bounds of the screen holding this form.
            var currentScreenBounds = Screen.FromHandle(Handle).Bounds;
            // Full screen sets the region and FullScreenSelected. Any other preset resizes the
            // region around its centre and clears FullScreenSelected. The custom entry leaves
            // everything as it is.
            if (index == FULL_SCREEN_INDEX)
            {
                RelatedRegionSelForm.SelectedRegion = currentScreenBounds;
                FullScreenSelected = true;
            }
            else if (index != CUSTOM_ITEM_INDEX)
            {
                var newSize = RecordEnv.GetPresetRegionSize(pSizes.SelectedItem.ToString());
                SetSelectedRegionBySize(newSize);
                FullScreenSelected = false;
            }
        }


        /// <summary>
        /// Keeps the region's centre where the new size fits. On each axis, if the centred region
        /// would cross the region form's bounds, it snaps to that bound's left or top edge. An
        /// empty size changes nothing.
        /// </summary>
        void SetSelectedRegionBySize(Size newSize)
        {
            if (RelatedRegionSelForm == null)
                return;

            // The clamp area is the region form's own Bounds, whatever the local name suggests.
            var currentScreenBounds = RelatedRegionSelForm.Bounds;
            // Example: a 1280x720 region at (320,180) resized to 854x480 gives x = 320 + (1280 -
            // 854) / 2 = 533 and y = 180 + (720 - 480) / 2 = 300, assuming both fit inside the
            // bounds.
            if (newSize != Size.Empty)
            {
                // 根据新的大小，调整当前已有选择区域
                int x = RelatedRegionSelForm.SelectedRegion.Left + (RelatedRegionSelForm.SelectedRegion.Width - newSize.Width) / 2;
                if (x < currentScreenBounds.Left || x + newSize.Width > currentScreenBounds.Right)
                {
                    x = currentScreenBounds.Left;
                }
                int y = RelatedRegionSelForm.SelectedRegion.Top + (RelatedRegionSelForm.SelectedRegion.Height - newSize.Height) / 2;
                if (y < currentScreenBounds.Top || y + newSize.Height > currentScreenBounds.Bottom)
                {
                    y = currentScreenBounds.Top;
                }

                RelatedRegionSelForm.SelectedRegion = new Rectangle(x, y, newSize.Width, newSize.Height);
            }
        }

        /// <summary>
        /// 如果框是选择了PresetSizes里面的某个尺寸，那么应该设置SelectedIndex。
        /// 这里考虑选择区域超过屏幕大小的情况，受最小输入的影响，输入可能会大于框可以胆战的尺寸
        /// </summary>
        void UpdateSelectedPresetSize()
        {
            var pSizes = rddPresetSizes.ComboBox;
            // An empty combo, as before RefreshPresetSizes has run, leaves the selection alone.
            if (pSizes.Items.Count == 0)
                return;

            // If the selected entry already has the region's size, the selection is kept. Without
            // this, of two presets with equal sizes the loop below would always switch to the
            // first one.
            if (pSizes.SelectedItem != null)
            {
                var selectedItemString = pSizes.SelectedItem.ToString();

                if (presetSizes.ContainsKey(selectedItemString))
                {
                    var size = presetSizes[selectedItemString];
                    // 如果和当前框的尺寸一样，那就不设置了
                    if (size == RelatedRegionSelForm.SelectedRegion.Size)
                        return;
                }
            }

            var currentScreenBounds = ScreenHelper.GetCurrentScreenBounds(this);
            // 先比较屏幕大小，如果全屏尺寸一样，那就找全屏。避免找到当前屏幕尺寸大于框的预设项
            if (RelatedRegionSelForm.SelectedRegion == currentScreenBounds)
            {
                // Index 0 is used only if the full-screen entry does not exist.
                pSizes.SelectedIndex = pSizes.Items.Count > FULL_SCREEN_INDEX ? FULL_SCREEN_INDEX : 0;
                return;
            }

            // Otherwise the first entry whose stored size equals the region's size is selected.
            // The custom and full-screen texts have no stored size and are skipped.
            for (int i = 0; i < pSizes.Items.Count; ++i)
            {
                var regionTitle = pSizes.Items[i].ToString();
                if (!presetSizes.ContainsKey(regionTitle))
                    continue;
                var size = presetSizes[regionTitle];
                // Selecting a preset here re-enters OnPresetSizesSelectedIndexChanged, which
                // resizes the region to this same size. The centring math then keeps its position
                // unless the region crosses the region form's bounds.
                if (size == RelatedRegionSelForm.SelectedRegion.Size)
                {
                    // The items are looked up by their own text, so skipped or moved presets
                    // do not shift the index.
                    if (i >= 0 && i < pSizes.Items.Count)
                        pSizes.SelectedIndex = i;
                    return;
                }
            }

            // 如果没有选中的，那么就切换到自定义
            pSizes.SelectedIndex = CUSTOM_ITEM_INDEX;
        }

        /// <summary>
        /// Passing null unchecks all four popup buttons; passing one of them checks it and unchecks
        /// the rest. btnAccount and btnMessage are checkable too but are outside this group.
        /// </summary>
        void CheckOperButton(ImageButton btnToCheck)
        {
            ImageButton[] operBtnArray = new ImageButton[] { btnSelRecType, btnSelWebcam, btnSelAudio, btnMore };
            foreach (var btn in operBtnArray)
            {
                btn.Checked = btn == btnToCheck;
            }
        }

        /// <summary>
        /// A logged-in user gets a round 30-pixel avatar, anyone else the 26-pixel account icons.
        /// When the size actually changes, btnAccount_SizeChanged centres the button again.
        /// </summary>
        private void UpdateUserAvatar()
        {
            log.Debug("UpdateImages");
            this.SafeBeginInvokeCallback(() =>
            {
                if (Account.IsLogined)
                {
                    btnAccount.Cycled = true;
                    btnAccount.Size = DpiHelper.GetScaledSize(30, 30);
                    btnAccount.SetImages(Account.UserAvatar);
                }
                else
                {
                    btnAccount.Cycled = false;
                    btnAccount.Size = DpiHelper.GetScaledSize(26, 26);
                    btnAccount.SetImages(ResMgr.Table.ButtonAccountNormal, ResMgr.Table.ButtonAccountHover,
                        ResMgr.Table.ButtonAccountDown, null);
                }
            });
        }

        void OnCamResoSelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while recording or when no device is selected. The as cast yields null for
            // an item that is not a DeviceProperty, and that null is what the preview form then
            // receives.
            if (!RecordHelper.IsRecording && RelatedWebcamPreviewForm != null && RelatedWebcamPreviewForm.SelectedWebCamDevice != null)
            {
                RelatedWebcamPreviewForm.SelectedDevicePropterty = rddCamReso.ComboBox.SelectedItem as WebCamDevice.DeviceProperty;
            }
        }

        void UpdateResolutionList()
        {
            if (RelatedWebcamPreviewForm == null)
                return;

            var cboOutputReso = rddCamReso.ComboBox;
            cboOutputReso.Items.Clear();

            var dev = RelatedWebcamPreviewForm.SelectedWebCamDevice;
            // With no device or no properties, the list stays empty and is disabled.
            if (dev == null || dev.DeviceProperties == null || dev.DeviceProperties.Length == 0)
            {
                cboOutputReso.Enabled = false;
                return;
            }
            cboOutputReso.Enabled = true;
            for (int i = 0; i < dev.DeviceProperties.Length; ++i)
            {
                var resoProperty = dev.DeviceProperties[i];
                cboOutputReso.Items.Add(resoProperty);

                // The entry equal to the device's current property is preselected, which also
                // raises OnCamResoSelectedIndexChanged. With no current property the
                // null-conditional gives null, which never equals 0.
                if (dev.SelectedProperty?.CompareTo(resoProperty) == 0)
                {
                    cboOutputReso.SelectedIndex = i;
                }
            }

            // If nothing matched, a background task waits 500 ms and then, on the UI thread, picks
            // the first entry. It does so only if nothing has been selected meanwhile and the list
            // is not empty.
            if (cboOutputReso.SelectedIndex == -1)
            {
                Task.Factory.StartNew(() =>
                    {
                        Thread.Sleep(500);
                        this.SafeInvokeCallback(() =>
                        {
                            if (cboOutputReso.SelectedIndex == -1 && cboOutputReso.Items.Count > 0)
                            {
                                cboOutputReso.SelectedIndex = 0;
                                cboOutputReso.Enabled = true;
                            }
                        });
                    });
            }
        }

        void OnRecordHelperStartingRec(object sender, RecStartingEventArgs e)
        {
            // Runs ShowHotkeyReminder through SafeInvokeCallback and sets e.Cancel when the
            // reminder is not confirmed.
            this.SafeInvokeCallback(() =>
            {
                e.Cancel = !ShowHotkeyReminder(RecordHelper.CurRecord);
            });
        }

        bool ShowHotkeyReminder(IRecord record)
        {
            // Returns true without a dialog when there is no record, the record needs no reminder,
            // the record runs in the background, or reminders are turned off. Otherwise only OK in
            // the modal confirm form lets the start go on.
            if (record == null || !record.NeedShowHotkeyReminder || record.RunInBackground || !AppConfig.RecShowHotkeyReminder)
                return true;

            // show confirm form
            using (var confirmForm = new RecConfirmForm())
            {
                // The using block disposes the confirm form after ShowDialog returns.
                return confirmForm.ShowDialog(this) == DialogResult.OK;
            }
        }

        /// <summary>
        /// Places mode-specific controls in scaled pixels, then lines up account, message and more
        /// left to right with 20 scaled pixels between them. Cancel and minimize go to the right
        /// edge, and the size comes from FormWidth by 54.
        /// </summary>
        void UpdateLayout()
        {
            this.SuspendLayout();

            int padding = DpiHelper.GetScaledValue(20, ScaleXY.X);
            if (RecMode == RecordMode.Screen)
            {
                btnSelAudio.Left = DpiHelper.GetScaledValue(144, ScaleXY.X);

                lblMultiply.Size = DpiHelper.GetScaledSize(16, 16);

                btnAccount.Left = DpiHelper.GetScaledValue(575, ScaleXY.X);
            }
            else if (RecMode == RecordMode.Webcam)
            {
                // Webcam mode moves the camera button and the resolution combo from their second
                // designer row onto the visible top row.
                btnSelWebcam.Top = btnSelAudio.Top;

                btnSelAudio.Left = DpiHelper.GetScaledValue(194, ScaleXY.X);

                rddCamReso.Top = rddPresetSizes.Top;

                btnAccount.Left = rddCamReso.Right + padding;
            }

            btnMessage.Left = btnAccount.Right + padding;
            btnMore.Left = btnMessage.Right + padding;

            // 重新计算尺寸
            var size = DpiHelper.GetScaledSize(FormWidth, 54);
            // At 96 DPI in Screen mode with both optional slots shown the width is 820, so cancel
            // sits at 820 - 1 - 20 - 26 = 773 and minimize at 773 - 12 - 26 = 735.
            btnCancel.Left = size.Width - 1 - DpiHelper.GetScaledValue(20, ScaleXY.X) - btnCancel.Width;
            btnMinimize.Left = btnCancel.Left - DpiHelper.GetScaledValue(12, ScaleXY.X) - btnMinimize.Width;

            // The right-edge buttons are placed using the new width before it is applied here.
            Size = size;

            Refresh();
            ResumeLayout();
        }

        /// <summary>
        /// Each button gets its normal, hover and down images from the resource table.
        /// btnFullscreen starts with the images for full screen being off, which
        /// OnFullScreenSelectedChanged swaps later.
        /// </summary>
        void LoadVisualStyles()
        {
            BackColor = ResMgr.Table.RecCtrlBackColor;

            btnStartRec.SetImages(ResMgr.Table.RecStartNormal, ResMgr.Table.RecStartHover, ResMgr.Table.RecStartDown, null);
            btnSelRecType.SetImages(ResMgr.Table.RecTypeChooseNormal, ResMgr.Table.RecTypeChooseHover, ResMgr.Table.RecTypeChooseDown, null);
            btnSelWebcam.SetImages(ResMgr.Table.RecWebcamChooseNormal, ResMgr.Table.RecWebcamChooseHover, ResMgr.Table.RecWebcamChooseDown, null);
            btnSelAudio.SetImages(ResMgr.Table.RecAudioChooseNormal, ResMgr.Table.RecAudioChooseHover, ResMgr.Table.RecAudioChooseDown, null);
            btnFullscreen.SetImages(ResMgr.Table.RecFullscreenNormal, ResMgr.Table.RecFullscreenHover, ResMgr.Table.RecFullscreenDown, null);
            btnMinimize.SetImages(ResMgr.Table.ButtonMinNormal, ResMgr.Table.ButtonMinHover, ResMgr.Table.ButtonMinDown, null);
            btnCancel.SetImages(ResMgr.Table.RecCancelNormal, ResMgr.Table.RecCancelHover, ResMgr.Table.RecCancelDown, null);
            btnAccount.SetImages(ResMgr.Table.ButtonAccountNormal, ResMgr.Table.ButtonAccountHover, ResMgr.Table.ButtonAccountDown, null);
            btnMessage.SetImages(ResMgr.Table.ButtonMessageNormal, ResMgr.Table.ButtonMessageHover, ResMgr.Table.ButtonMessageDown, null);
            btnMore.SetImages(ResMgr.Table.ButtonMoreNormal, ResMgr.Table.ButtonMoreHover, ResMgr.Table.ButtonMoreDown, null);

            lblMultiply.BackColor = Color.Transparent;
            lblMultiply.Image = ResMgr.Table.SelRegionMultiply;
        }

        /// <summary>
        /// Resets the title and the full-screen tooltip, rebuilds the preset combo with translated
        /// entries, and lays the toolbar out again. The rebuild also sets the combo back to the
        /// custom entry.
        /// </summary>
        void OnLanguageChanged()
        {
            Text = App.Name;
            btnFullscreen.TooltipText = Lang.Get("CommRegionFullScreen");

            RefreshPresetSizes();
            UpdateLayout();
        }
        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private ImageButton btnStartRec;
        private ImageButton btnSelAudio;
        private ImageButton btnSelWebcam;
        private ImageButton btnSelRecType;
        private ImageButton btnFullscreen;
        private ImageButton btnCancel;
        private RoundDropDownList rddPresetSizes;
        private RoundNumberic txtSelectedWidth;
        private RoundNumberic txtSelectedHeight;
        private Label lblMultiply;
        private RoundDropDownList rddCamReso;
        private ImageButton btnMinimize;
        private ImageButton btnAccount;
        private ImageButton btnMessage;
        private ImageButton btnMore;

        /// <summary>
        /// Disposes the designer component container when disposing; the base Form disposes the
        /// controls in its Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout at 96 DPI with DPI auto-scaling. The camera button and the resolution
        /// combo start on a second row below the 54-pixel strip, and UpdateLayout moves them.
        /// OnLoad replaces the unbounded limits of the size boxes.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnStartRec = new ImageButton();
            this.btnSelAudio = new ImageButton();
            this.btnSelWebcam = new ImageButton();
            this.btnSelRecType = new ImageButton();
            this.btnFullscreen = new ImageButton();
            this.btnCancel = new ImageButton();
            this.rddPresetSizes = new RoundDropDownList();
            this.txtSelectedWidth = new RoundNumberic();
            this.txtSelectedHeight = new RoundNumberic();
            this.lblMultiply = new Label();
            this.rddCamReso = new RoundDropDownList();
            this.btnMinimize = new ImageButton();
            this.btnAccount = new ImageButton();
            this.btnMessage = new ImageButton();
            this.btnMore = new ImageButton();
            this.SuspendLayout();
            // 
            // btnStartRec
            // 
            this.btnStartRec.BackColor = Color.Transparent;
            this.btnStartRec.Location = new Point(22, 3);
            this.btnStartRec.Name = "btnStartRec";
            this.btnStartRec.Size = new Size(48, 48);
            this.btnStartRec.TabIndex = 0;
            this.btnStartRec.TooltipText = "";
            this.btnStartRec.Click += new EventHandler(this.btnStartRec_Click);
            // 
            // btnSelAudio
            // 
            this.btnSelAudio.BackColor = Color.Transparent;
            this.btnSelAudio.Checkable = true;
            this.btnSelAudio.Location = new Point(144, 9);
            this.btnSelAudio.Name = "btnSelAudio";
            this.btnSelAudio.Size = new Size(36, 36);
            this.btnSelAudio.TabIndex = 1;
            this.btnSelAudio.TooltipText = "";
            this.btnSelAudio.CheckedChanged += new EventHandler(this.btnSelAudio_CheckedChanged);
            this.btnSelAudio.Click += new EventHandler(this.btnSelAudio_Click);
            // 
            // btnSelWebcam
            // 
            this.btnSelWebcam.BackColor = Color.Transparent;
            this.btnSelWebcam.Checkable = true;
            this.btnSelWebcam.Location = new Point(144, 60);
            this.btnSelWebcam.Name = "btnSelWebcam";
            this.btnSelWebcam.Size = new Size(36, 36);
            this.btnSelWebcam.TabIndex = 2;
            this.btnSelWebcam.TooltipText = "";
            this.btnSelWebcam.CheckedChanged += new EventHandler(this.btnSelWebcam_CheckedChanged);
            this.btnSelWebcam.Click += new EventHandler(this.btnSelWebcam_Click);
            // 
            // btnSelRecType
            // 
            this.btnSelRecType.BackColor = Color.Transparent;
            this.btnSelRecType.Checkable = true;
            this.btnSelRecType.Location = new Point(94, 9);
            this.btnSelRecType.Name = "btnSelRecType";
            this.btnSelRecType.Size = new Size(36, 36);
            this.btnSelRecType.TabIndex = 3;
            this.btnSelRecType.TooltipText = "";
            this.btnSelRecType.CheckedChanged += new EventHandler(this.btnSelRecType_CheckedChanged);
            this.btnSelRecType.Click += new EventHandler(this.btnSelRecType_Click);
            // 
            // btnFullscreen
            // 
            this.btnFullscreen.BackColor = Color.Transparent;
            this.btnFullscreen.Location = new Point(215, 14);
            this.btnFullscreen.Name = "btnFullscreen";
            this.btnFullscreen.Size = new Size(26, 26);
            this.btnFullscreen.TabIndex = 4;
            this.btnFullscreen.TooltipText = "Fullscreen";
            this.btnFullscreen.UseSystemToolTip = false;
            this.btnFullscreen.Click += new EventHandler(this.btnFullscreen_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.Transparent;
            this.btnCancel.Location = new Point(776, 14);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(26, 26);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.TooltipText = "";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // rddPresetSizes
            // 
            this.rddPresetSizes.BackColor = Color.White;
            this.rddPresetSizes.Font = new Font("微软雅黑", 9F);
            this.rddPresetSizes.Location = new Point(258, 13);
            this.rddPresetSizes.Name = "rddPresetSizes";
            this.rddPresetSizes.RoundBorder = false;
            this.rddPresetSizes.Size = new Size(140, 28);
            this.rddPresetSizes.TabIndex = 7;
            // 
            // txtSelectedWidth
            // 
            this.txtSelectedWidth.BackColor = Color.Transparent;
            this.txtSelectedWidth.Font = new Font("微软雅黑", 9F);
            this.txtSelectedWidth.Location = new Point(414, 13);
            this.txtSelectedWidth.MaxValue = int.MaxValue;
            this.txtSelectedWidth.MinValue = int.MinValue;
            this.txtSelectedWidth.Name = "txtSelectedWidth";
            this.txtSelectedWidth.NumValue = 0;
            this.txtSelectedWidth.ReadOnly = false;
            this.txtSelectedWidth.RoundBorder = false;
            this.txtSelectedWidth.Size = new Size(60, 28);
            this.txtSelectedWidth.TabIndex = 8;
            this.txtSelectedWidth.NumValueChanged += new EventHandler(this.txtSelectedWidth_NumValueChanged);
            this.txtSelectedWidth.ValueInputed += new EventHandler(this.txtSelectedWidth_ValueInputed);
            // 
            // txtSelectedHeight
            // 
            this.txtSelectedHeight.BackColor = Color.Transparent;
            this.txtSelectedHeight.Font = new Font("微软雅黑", 9F);
            this.txtSelectedHeight.Location = new Point(498, 13);
            this.txtSelectedHeight.MaxValue = int.MaxValue;
            this.txtSelectedHeight.MinValue = int.MinValue;
            this.txtSelectedHeight.Name = "txtSelectedHeight";
            this.txtSelectedHeight.NumValue = 0;
            this.txtSelectedHeight.ReadOnly = false;
            this.txtSelectedHeight.RoundBorder = false;
            this.txtSelectedHeight.Size = new Size(60, 28);
            this.txtSelectedHeight.TabIndex = 9;
            this.txtSelectedHeight.NumValueChanged += new EventHandler(this.txtSelectedHeight_NumValueChanged);
            this.txtSelectedHeight.ValueInputed += new EventHandler(this.txtSelectedHeight_ValueInputed);
            // 
            // lblMultiply
            // 
            this.lblMultiply.BackColor = Color.Silver;
            this.lblMultiply.Location = new Point(478, 19);
            this.lblMultiply.Name = "lblMultiply";
            this.lblMultiply.Size = new Size(16, 16);
            this.lblMultiply.TabIndex = 10;
            // 
            // rddCamReso
            // 
            this.rddCamReso.BackColor = Color.White;
            this.rddCamReso.Font = new Font("微软雅黑", 9F);
            this.rddCamReso.Location = new Point(258, 68);
            this.rddCamReso.Name = "rddCamReso";
            this.rddCamReso.RoundBorder = false;
            this.rddCamReso.Size = new Size(180, 28);
            this.rddCamReso.TabIndex = 12;
            // 
            // btnMinimize
            // 
            this.btnMinimize.BackColor = Color.Transparent;
            this.btnMinimize.Location = new Point(736, 14);
            this.btnMinimize.Name = "btnMinimize";
            this.btnMinimize.Size = new Size(26, 26);
            this.btnMinimize.TabIndex = 16;
            this.btnMinimize.TooltipText = "";
            this.btnMinimize.Click += new EventHandler(this.btnMinimize_Click);
            // 
            // btnAccount
            // 
            this.btnAccount.BackColor = Color.Transparent;
            this.btnAccount.Checkable = true;
            this.btnAccount.Location = new Point(577, 14);
            this.btnAccount.Name = "btnAccount";
            this.btnAccount.Size = new Size(26, 26);
            this.btnAccount.TabIndex = 17;
            this.btnAccount.TooltipText = "";
            this.btnAccount.SizeChanged += new EventHandler(this.btnAccount_SizeChanged);
            this.btnAccount.Click += new EventHandler(this.btnAccount_Click);
            // 
            // btnMessage
            // 
            this.btnMessage.BackColor = Color.Transparent;
            this.btnMessage.Checkable = true;
            this.btnMessage.Location = new Point(619, 14);
            this.btnMessage.Name = "btnMessage";
            this.btnMessage.Size = new Size(26, 26);
            this.btnMessage.TabIndex = 18;
            this.btnMessage.TooltipText = "";
            this.btnMessage.Click += new EventHandler(this.btnMessage_Click);
            // 
            // btnMore
            // 
            this.btnMore.BackColor = Color.Transparent;
            this.btnMore.Checkable = true;
            this.btnMore.Location = new Point(665, 14);
            this.btnMore.Name = "btnMore";
            this.btnMore.Size = new Size(26, 26);
            this.btnMore.TabIndex = 19;
            this.btnMore.TooltipText = "";
            this.btnMore.CheckedChanged += new EventHandler(this.btnMore_CheckedChanged);
            this.btnMore.Click += new EventHandler(this.btnMore_Click);
            // 
            // RecordPrepareForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.FromArgb(253, 253, 253);
            this.ClientSize = new Size(820, 108);
            this.Controls.Add(this.btnMore);
            this.Controls.Add(this.btnMessage);
            this.Controls.Add(this.btnAccount);
            this.Controls.Add(this.btnMinimize);
            this.Controls.Add(this.rddCamReso);
            this.Controls.Add(this.lblMultiply);
            this.Controls.Add(this.txtSelectedHeight);
            this.Controls.Add(this.txtSelectedWidth);
            this.Controls.Add(this.rddPresetSizes);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnFullscreen);
            this.Controls.Add(this.btnSelRecType);
            this.Controls.Add(this.btnSelWebcam);
            this.Controls.Add(this.btnSelAudio);
            this.Controls.Add(this.btnStartRec);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecordPrepareForm";
            this.ShowInTaskbar = false;
            this.Text = "RecordPrepareForm";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
