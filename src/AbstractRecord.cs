/*
 * Drives one recording session through the shared recorder. Each instance keeps its own Rec.Option
 * in RecOptions. The constructor gives it a few defaults, UpdateSelfRecOptions refreshes it from
 * AppConfig and RecordEnv, and StartRecording copies it field by field into the static Rec.Options
 * just before Rec.Start runs. Both subclasses shown call these in order inside DoRecording:
 * UpdateSelfRecOptions, then CheckStatusBeforeDoRecording, then their own RecOptions changes, then
 * StartRecording. Anything written straight into Rec.Options before StartRecording is overwritten
 * by the copy. After the copy, the account state decides the watermark and a forced duration stop.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using Zenvitor.CommUtilities;
using Zenvitor.Utils.Record;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// 录制类的抽象基类。
    /// </summary>
    abstract class AbstractRecord : IRecord
    {
        protected ILog log;
        /// <summary>
        /// Exposed only through a getter, so callers change its members but can never replace the
        /// instance.
        /// </summary>
        private Rec.Option recOptions = new Rec.Option();

        public AbstractRecord()
        {
            // GetType() returns the concrete subclass, so log entries carry names such as
            // RegionRecord rather than the base class name.
            log = LogManager.GetLogger(GetType());

            // Runs before any subclass constructor body, so a subclass can still set RecordType
            // and flags on top of these defaults.
            SetSelfDefaultRecOptions();
            HasToolbar = false;
            RunInBackground = false;
            ResotoreInterface = false;
        }

        /// <summary>
        /// Subclasses return true only when the recorder actually started; every failure path shown
        /// returns false instead of throwing.
        /// </summary>
        public abstract bool DoRecording();

        /// <summary>
        /// 每个录制类的自有的录制选项，“录制对象”同步自这个选项。
        /// </summary>
        public Rec.Option RecOptions
        {
            get { return recOptions; }
        }

        /// <summary>
        /// 是否具有工具条。针对具有工具条的录制类型，在JSApi.DoRecord中会调用ShowToolbar。
        /// </summary>
        public bool HasToolbar
        {
            get;
            set;
        }
        
        public virtual bool ToolbarVisible
        {
            get { return false; }
        }

        public virtual void ShowToolbar(bool show) { }

        /// <summary>
        /// The virtual members here do nothing or return false; RegionRecord overrides them to
        /// forward to its background form.
        /// </summary>
        public virtual bool HasMovingGripper { get; set; }

        public virtual void HideMovingGripper() { }

        public virtual void MoveRecRegionToLocation(int x, int y) { }

        /// <summary>
        /// 是否与录制界面区域相交。
        /// 由于JSApi.DoRecord的调用是在录制界面中，若录制区域与开启录制弹出的界面有交集，会最终导致录制的视频中会包含录制界面中的一部分UI，
        /// 如工具条等，因而是不允许的。比如全屏，桌面，窗口等录制类型均是如此；而实时画面，确切地说是摄像头，则允许相交。
        /// </summary>
        public virtual bool IntersectInterface
        {
            get { return false; }
        }

        /// <summary>
        /// 开启录制时是否显示提醒默认热键的提示。
        /// </summary>
        public virtual bool NeedShowHotkeyReminder
        {
            get { return false; }
        }

        /// <summary>
        /// 后台录制，不干扰用户屏幕内容。(Eg. RecTaskForm)。
        /// </summary>
        public bool RunInBackground
        {
            get;
            set;
        }

        /// <summary>
        /// 录制完成后重新弹出客户端界面。（eg. RecTaskForm）。
        /// </summary>
        public bool ResotoreInterface
        {
            get;
            set;
        }

        /// <summary>
        /// 需要的特殊文件格式，实施时注意输出文件和此文件相同的情况下，只改后缀，不改编码方式。
        /// </summary>
        public string FileFormat
        {
            // When this is null or empty, GetVideoCodec fills it from the output file's extension.
            // The value then stays for later recordings made by the same instance.
            get;
            set;
        }

        /// <summary>
        /// Copied into RecOptions.FullScreenDevice on each UpdateSelfRecOptions call.
        /// </summary>
        public string ScreenDevice
        {
            get;
            set;
        }

        /// <summary>
        /// 附加数据，用于完成某些处理。eg. 单去声音时BackgroundForm的标记。
        /// </summary>
        public object Tag
        {
            get;
            set;
        }

        /// <summary>
        /// 录制对象自有的设置。各个录制类型共有，也各自有不同的选项设置。
        /// 若某些需要根据AppConfig设置动态获取，如画鼠标形状，则在录制时单独处理，参考ScreenRecord.
        /// </summary>
        protected void SetSelfDefaultRecOptions()
        {
            // Only these four members are reset; every other member keeps what the Rec.Option
            // constructor gave it until UpdateSelfRecOptions runs.
            RecOptions.OutputFile = "";
            RecOptions.RecordRect = Rectangle.Empty;
            RecOptions.WatermarkText = "";
            // None means no automatic stop, but SetTimeLimit may still force a duration stop on
            // Rec.Options for accounts without an active VIP.
            RecOptions.StopType = enumRecStopType.None;
        }

        /// <summary>
        /// 从AppConfig更新配置。
        /// </summary>
        protected void UpdateSelfRecOptions()
        {
            // RecordEnv returns a custom device when one was set, otherwise the default device of
            // that type, or null when none is found.
            RecOptions.AudioMicrophoneDevice = RecordEnv.UsingMicrophoneDevice;
            RecOptions.AudioSystemDevice = RecordEnv.UsingSystemSoundDevice;
            RecOptions.AudioInput = RecordEnv.UsingAudioInput;
            RecOptions.AudioQuality = RecordEnv.UsingAudioQuality;

            RecOptions.MouseOptions.Enable = AppConfig.RecIncludeMouse;
            RecOptions.MouseOptions.AnimateMouseButtons = AppConfig.RecAnimateButtonEnabled;
            RecOptions.MouseOptions.AnimateMouseClicks = AppConfig.RecAnimateClickEnabled;
            RecOptions.MouseOptions.AnimationDuration = AppConfig.RecAnimateDuration;
            RecOptions.MouseOptions.LeftClickAnimationColor = AppConfig.RecAnimateLeftColor;
            RecOptions.MouseOptions.MouseHotSpotColor = AppConfig.RecHotspotColor;
            // Integer division halves the configured size, so a size of 25 gives a radius of 12.
            RecOptions.MouseOptions.MouseSpotRadius = AppConfig.RecHotspotSize / 2;
            RecOptions.MouseOptions.RightClickAnimationColor = AppConfig.RecAnimateRightColor;
            RecOptions.MouseOptions.ShowMouseHotSpot = AppConfig.RecHotspotEnabled;

            RecOptions.VideoBitrate = AppConfig.RecVideoBitrate;
            // May set FileFormat as a side effect, so RecOptions.OutputFile should already be set
            // before this update runs.
            RecOptions.VideoCodec = GetVideoCodec();
            RecOptions.Priority = GetVideoPriority();
            RecOptions.VideoFramerate = AppConfig.RecVideoFrameRate;

            RecOptions.FullScreenDevice = ScreenDevice;

            RecOptions.HideScreenSaver = AppConfig.RecDisableScreenSaver;
            RecOptions.HideDesktop = AppConfig.RecHideDesktopIcons;
            RecOptions.HideTaskBar = AppConfig.RecHideSystemTaskbar;
            RecOptions.PlaySoundTip = AppConfig.RecBeepOnStartStop;

            log.InfoFormat("Priority: {0}, AudioQuality: {1}.", RecOptions.Priority.ToString(), RecOptions.AudioQuality.ToString());
        }

        /// <summary>
        /// 开始录制。
        /// 开始前会更新录制对象(Rec.Option)。开始录制调用该方法时不要设置录制对象，本方法会轻易的将其覆盖。
        /// </summary>
        protected bool StartRecording()
        {
            // Any exception from the option copy or from the start call is logged and turned into
            // false, so callers only ever see a bool.
            try
            {
                // Must run before RecStart, because the recorder reads the static Rec.Options
                // rather than this instance's RecOptions.
                SetRealRecOptions();
                enumErrorCode error = RecStart();
                if (error == enumErrorCode.Success)
                {
                    return true;
                }

                log.ErrorFormat("Error in starting recording, error {0}.", error.ToString());
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Failed to start recording, error: {0}", ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Virtual so a subclass can start the recorder another way; the default uses the shared
        /// Rec.Start.
        /// </summary>
        protected virtual enumErrorCode RecStart() { return Rec.Start();  }

        private void SetRealRecOptions()
        {
            // Rec.Options is one shared static object, so every recording type overwrites the same
            // members here.
            Rec.Options.AudioFormat = RecOptions.AudioFormat;
            Rec.Options.AudioInput = RecOptions.AudioInput;
            Rec.Options.AudioMicrophoneDevice = RecOptions.AudioMicrophoneDevice;
            Rec.Options.AudioQuality = RecOptions.AudioQuality;
            Rec.Options.AudioEnableSkipSilence = RecOptions.AudioEnableSkipSilence;
            Rec.Options.AudioSystemDevice = RecOptions.AudioSystemDevice;

            Rec.Options.IsRunning = RecOptions.IsRunning;

            Rec.Options.MouseOptions.Enable = RecOptions.MouseOptions.Enable;
            Rec.Options.MouseOptions.AnimateMouseButtons = RecOptions.MouseOptions.AnimateMouseButtons;
            Rec.Options.MouseOptions.AnimateMouseClicks = RecOptions.MouseOptions.AnimateMouseClicks;
            Rec.Options.MouseOptions.AnimationDuration = RecOptions.MouseOptions.AnimationDuration;
            // Fixed opacity values are used regardless of configuration.
            Rec.Options.MouseOptions.ClickAnimationOpacity = 0.7f;
            Rec.Options.MouseOptions.LeftClickAnimationColor = RecOptions.MouseOptions.LeftClickAnimationColor;
            Rec.Options.MouseOptions.MouseHotSpotColor = RecOptions.MouseOptions.MouseHotSpotColor;
            Rec.Options.MouseOptions.MouseSpotRadius = RecOptions.MouseOptions.MouseSpotRadius;
            Rec.Options.MouseOptions.MouseHotSpotOpacity = 0.9f;
            // The click animation radius is the hotspot radius plus two, so a radius of 12 gives
            // 14.
            Rec.Options.MouseOptions.MouseAnimationRadius = RecOptions.MouseOptions.MouseSpotRadius + 2;
            Rec.Options.MouseOptions.RightClickAnimationColor = RecOptions.MouseOptions.RightClickAnimationColor;
            Rec.Options.MouseOptions.ShowMouseHotSpot = RecOptions.MouseOptions.ShowMouseHotSpot;

            Rec.Options.HideScreenSaver = RecOptions.HideScreenSaver;
            Rec.Options.HideDesktop = RecOptions.HideDesktop;
            Rec.Options.HideTaskBar = RecOptions.HideTaskBar;
            Rec.Options.PlaySoundTip = RecOptions.PlaySoundTip;

            Rec.Options.OutputFile = RecOptions.OutputFile;

            Rec.Options.RecordRect = RecOptions.RecordRect;
            Rec.Options.RecordType = RecOptions.RecordType;

            Rec.Options.VideoBitrate = RecOptions.VideoBitrate;
            Rec.Options.VideoCodec = RecOptions.VideoCodec;
            Rec.Options.VideoFramerate = RecOptions.VideoFramerate;
            Rec.Options.Priority = RecOptions.Priority;

            Rec.Options.WebcamDevice = RecOptions.WebcamDevice;
            Rec.Options.WindowHandleToRecord = RecOptions.WindowHandleToRecord;
            Rec.Options.FullScreenDevice = RecOptions.FullScreenDevice;

            Rec.Options.StopType = RecOptions.StopType;
            Rec.Options.StopForDuration = RecOptions.StopForDuration;

            // These settings are read straight from AppConfig, so they cannot be overridden
            // through a subclass's RecOptions.
            Rec.Options.CaptureBlt = AppConfig.RecCaptureBlt;
            Rec.Options.ForceHDC = AppConfig.RecForceHDC;
            // Hardware coding is used only when the recorder reports support and the configuration
            // enables it.
            Rec.Options.UseHardwareCoding = (Rec.SupportHarewareCoding && AppConfig.RecHardCoding);
            Rec.Options.UseDxgi = Program.IsWin8OrLater && AppConfig.RecDXGI;

            // The configured integers are cast to enumAudioFormat with no range check.
            Rec.Options.SystemAudioFormat = (enumAudioFormat)AppConfig.RecSystemSoundFormat;
            Rec.Options.MicrophoneAudioFormat = (enumAudioFormat)AppConfig.RecMicrohponeFormat;

            // These two run last because they override WatermarkText, WatermarkImage, StopType and
            // StopForDuration after the copy above.
            SetWatermark();
            SetTimeLimit();
        }

        protected bool CheckStatusBeforeDoRecording()
        {
            // A new recording is allowed only when the recorder status is Null; any other status
            // is logged and refused.
            if (Rec.Status == enumRecStatus.Null)
            {
                return true;
            }

            log.ErrorFormat("CheckStatusBeforeDoRecording failed, current status is {0}.", Rec.Status.ToString());
            return false;
        } 
        
        private string GetVideoCodec()
        {
            // The format is derived only once, while empty: the upper-cased extension returned by
            // the helper, or MP4 when that extension is empty.
            if (string.IsNullOrEmpty(FileFormat))
            {
                string fileTitle, fileExtension;
                FileDirectoryHelper.GetFileTitleAndExt(RecOptions.OutputFile, out fileTitle, out fileExtension);

                FileFormat = string.IsNullOrEmpty(fileExtension) ? "MP4" : fileExtension.ToUpper();
            }

            return CodecHelper.GetPreferredCodec(FileFormat);
        }


        private enumPriority GetVideoPriority()
        {
            // Exact, case-sensitive comparison, so "performance", null or any other value falls
            // through to Balanced.
            if (AppConfig.RecPriority == "Performance")
            {
                return enumPriority.Performance;
            }

            if (AppConfig.RecPriority == "Quality")
            {
                return enumPriority.Quality;
            }

            return enumPriority.Balanced;
        }

        private void SetWatermark()
        {
            // The text watermark is always cleared, whatever RecOptions.WatermarkText held.
            Rec.Options.WatermarkText = "";

            // A logged-in account with an unexpired VIP gets no image, and WatermarkImageBounds is
            // left untouched.
            if (Account.IsLogined && !Account.IsVipExpired)
            {
                Rec.Options.WatermarkImage = null;
                return;
            }

            log.Info("Account not loggined or vip, should have watermark.");

            Rectangle r = Rec.Options.RecordRect;
            // With a zero or negative width or height, no image is assigned here and
            // WatermarkImage keeps its earlier value.
            if(r.Width > 0 && r.Height > 0)
            {
                Rec.Options.WatermarkImageBounds = WatermarkHelper.CalcWatermarkImageBounds(new Size(r.Width, r.Height), ResMgr.Table.LogoPrint);
                Rec.Options.WatermarkImage = ResMgr.Table.LogoPrint;

                log.Info("Has watermark when recording.");
            }
        }

        private void SetTimeLimit()
        {
            // For an active VIP, StopType keeps the copied value and only the duration is zeroed.
            if(Account.IsLogined && !Account.IsVipExpired)
            {
                Rec.Options.StopForDuration = 0;
                return;
            }

            Rec.Options.StopType = enumRecStopType.Duration;
            // Forces a duration stop with the fixed value 181000, replacing the StopType and
            // StopForDuration copied from RecOptions.
            Rec.Options.StopForDuration = (181000);

            log.Info("Account not loggined or vip, should have time limit.");
        }
    }
}
