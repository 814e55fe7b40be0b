/*
 * Holds the recorder's settings as static fields with public properties, and keeps them in step
 * with config.ini in the user's app-data folder. LoadConfig points the shared Ini helper at that
 * file and pushes each stored value through the matching property setter. SaveConfig writes a
 * subset of the properties back to the same sections and keys. Most setters go through SetValue,
 * which raises the static PropertyChanged event only when a value really changes, so listeners
 * hear about edits made at runtime and about values that change during a load. Some keys are left
 * alone while loading when ArgumentHelper reports a command-line value for them.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.IO;
using Zenvitor.Utils.Record;
using System.ComponentModel;
using System.Collections.Concurrent;
using System.Drawing;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// Static, so every caller shares one set of values for the whole process; nothing here guards
    /// against concurrent access.
    /// </summary>
    static class AppConfig
    {
        /// <summary>
        /// Starting with an empty delegate means SetValue can raise the event without a null check
        /// even when no one has subscribed; the sender is always null because there is no instance.
        /// </summary>
        public static event PropertyChangedEventHandler PropertyChanged = delegate { };
        /// <summary>
        /// Plain public field with no change notification; nothing in this class reads or writes
        /// it.
        /// </summary>
        public static bool AppExiting = false;//用于标记程序是否正在退出
        public static string LauncherHandle = "";
        //系统配置目录
        public static readonly string UserAppDataPath = Zenvitor.CommUtilities.Config.UserAppDataPath;
        //软件配置文件
        public static readonly string FileConfig = Path.Combine(UserAppDataPath, "config.ini");
        //推广广告文件
        public static readonly string FilePushAds = Path.Combine(UserAppDataPath, "push.html");

        /// <summary>
        /// These five defaults serve twice: as the field initializers below and as the fallbacks
        /// passed to Ini.Get in LoadConfig, so a missing key yields the same hotkey as a fresh
        /// start.
        /// </summary>
        private static readonly string DefaulthotkeyScreenshot = "Ctrl+Q";
        private static readonly string DefaulthotkeyRecStart = "Ctrl+Alt+F1";
        private static readonly string DefaulthotkeyRecStop = "Ctrl+Alt+F2";
        private static readonly string DefaulthotkeyRecPauseResume = "Ctrl+Alt+F3";
        private static readonly string DefaulthotkeyRecToolbarShowHide = "Ctrl+Alt+F4";

        #region 常规
        /// <summary>
        /// Starts as "English", which is also the fallback in both Ini.Get reads for the language
        /// key.
        /// </summary>
        private static string appLanguage = "English";//软件界面语言
        private static bool appExitConfirm = true;//是否询问退出
        private static bool appCloseToTray = true;//关闭软件时最小化到系统托盘
        /// <summary>
        /// Starts empty; LoadConfig fills it from the file only when it is still empty, and
        /// SaveConfig never writes it.
        /// </summary>
        private static string appType = "";

        /// <summary>
        /// LoadConfig does not read this flag or the help flag, and SaveConfig does not write them,
        /// so they keep their initial true until code changes them.
        /// </summary>
        private static bool appUiShowAds = true;//是否显示推广广告
        private static bool appUiShowHelp = true;
        /// <summary>
        /// Auto-properties with no notification; both are loaded from and saved to the Main
        /// section.
        /// </summary>
        public static bool ShowPlayerTipMask { get; set; } = true;
        public static bool ShowPlayerTipMask2 { get; set; } = true;
        private static bool videoPlayed = false;//教程视频是否已经播放过了  
        private static bool appUiShowUploadCompleted = true;
        private static bool appUiShowUploadFailed = true;
        /// <summary>
        /// Account values live only in memory; neither LoadConfig nor SaveConfig touches them.
        /// </summary>
        public static string AccountUid { get; set; } = "";
        public static string AccountToken { get; set; } = "";
        public static bool IsTestWeb { get; set; }
        public static bool UpdateAccount { get; set; }

        //软件界面语言
        public static string AppLanguage
        {
            get { return appLanguage; }
            set { SetValue(ref appLanguage, value, "AppLanguage"); }
        }
        //是否询问退出
        public static bool AppExitConfirm
        {
            get { return appExitConfirm; }
            set { SetValue(ref appExitConfirm, value, "AppExitConfirm"); }
        }
        //关闭软件时最小化到系统托盘
        public static bool AppCloseToTray
        {
            get { return appCloseToTray; }
            set { SetValue(ref appCloseToTray, value, "AppCloseToTray"); }
        }
        public static string AppType
        {
            get { return appType; }
            // Assigns directly rather than through SetValue, so changing the app type raises no
            // PropertyChanged event.
            set { appType = value; }
        }
        public static bool AppUiShowAds
        {
            get { return appUiShowAds; }
            set { SetValue(ref appUiShowAds, value, "AppUiShowAds"); }
        }
        public static bool AppUiShowHelp
        {
            get { return appUiShowHelp; }
            set { SetValue(ref appUiShowHelp, value, "AppUiShowHelp"); }
        }
        public static bool VideoPlayed
        {
            get { return videoPlayed; }
            // Direct assignment with no event, although the value is read in LoadConfig and
            // written in SaveConfig.
            set { videoPlayed = value; }
        }
        public static bool AppUiShowUploadCompleted
        {
            get { return appUiShowUploadCompleted; }
            // Direct assignment for both upload notice flags; they are neither loaded nor saved
            // here.
            set { appUiShowUploadCompleted = value; }
        }
        public static bool AppUiShowUploadFailed
        {
            get { return appUiShowUploadFailed; }
            set { appUiShowUploadFailed = value; }
        }
        #endregion


        #region 热键设置
        /// <summary>
        /// Every hotkey field starts at its matching Default constant.
        /// </summary>
        private static bool hotkeyEnabled = true;
        private static string hotkeyScreenshot = DefaulthotkeyScreenshot;
        private static string hotkeyRecStart = DefaulthotkeyRecStart;
        private static string hotkeyRecStop = DefaulthotkeyRecStop;
        private static string hotkeyRecPauseResume = DefaulthotkeyRecPauseResume;
         private static string hotkeyRecToolbarShowHide = DefaulthotkeyRecToolbarShowHide;

        //是否启用热键
        public static bool HotkeyEnabled
        {
            get { return hotkeyEnabled; }
            set { SetValue(ref hotkeyEnabled, value, "HotkeyEnabled"); }
        }

        //快速截图热键
        public static string HotkeyScreenshot
        {
            get { return hotkeyScreenshot; }
            // The event is raised with the name "HotkeyQuickScreenshot", not the property name, so
            // a listener that filters by name must compare against that string.
            set { SetValue(ref hotkeyScreenshot, value, "HotkeyQuickScreenshot"); }
        }

        //开始录制热键
        public static string HotkeyRecStart
        {
            get { return hotkeyRecStart; }
            set { SetValue(ref hotkeyRecStart, value, "HotkeyRecStart"); }
        }

        //停止录制热键
        public static string HotkeyRecStop
        {
            get { return hotkeyRecStop; }
            set { SetValue(ref hotkeyRecStop, value, "HotkeyRecStop"); }

        }

        //暂停继续录制热键
        public static string HotkeyRecPauseResume
        {
            get { return hotkeyRecPauseResume; }
            set { SetValue(ref hotkeyRecPauseResume, value, "HotkeyRecPauseResume"); }

        }

        //录制控制栏显示、隐藏热键
        public static string HotkeyRecToolbarShowHide
        {
            get { return hotkeyRecToolbarShowHide; }
            set { SetValue(ref hotkeyRecToolbarShowHide, value, "HotkeyRecToolbarShowHide"); }
        }
        #endregion

        #region 编辑设置
        /// <summary>
        /// The four width defaults (2, 5, 8, 12) match the Ini.Get fallbacks in LoadConfig.
        /// SaveConfig has no Edit section, so these values are only ever read from the file, never
        /// written back.
        /// </summary>
        private static int editThinLineWidth = 2;
        private static int editMiddleLineWidth = 5;
        private static int editThickLineWidth = 8;
        private static int editHightlightBrushWidth = 12;

        //文本画笔: 细
        public static int EditThinLineWidth
        {
            get { return editThinLineWidth; }
            set { SetValue(ref editThinLineWidth, value, "EditThinLineWidth"); }
        }

        //文本画笔: 中
        public static int EditMiddleLineWidth
        {
            get { return editMiddleLineWidth; }
            set { SetValue(ref editMiddleLineWidth, value, "EditMiddleLineWidth"); }
        }

        //文本画笔: 粗
        public static int EditThickLineWidth
        {
            get { return editThickLineWidth; }
            set { SetValue(ref editThickLineWidth, value, "EditThickLineWidth"); }
        }

        //高光画笔: 直径
        public static int EditHightlightBrushWidth
        {
            get { return editHightlightBrushWidth; }
            set { SetValue(ref editHightlightBrushWidth, value, "EditHightlightBrushWidth"); }
        }
        #endregion

        #region 输出设置
        /// <summary>
        /// Starts empty; LoadConfig replaces an empty stored value with the directory from
        /// FileDirectoryHelper.
        /// </summary>
        private static string outputAutoSaveDir = "";
        private static string outputVideoFileFormat = "MP4"; //视频文件保存格式
        private static string outputVideoCodecs = ""; //视频压缩工具
        private static bool outputShowFilePathCopyTip = true;

        /// <summary>
        /// Held only in memory; not loaded or saved here.
        /// </summary>
        public static string OutputTempDir { get; set; } = "";
        //自动保存文件夹
        public static string OutputAutoSaveDir
        {
            get { return outputAutoSaveDir; }
            // During LoadConfig this setter can fire twice: once for the stored empty string (if
            // it differs from the current value) and again when the default directory is filled
            // in.
            set { SetValue(ref outputAutoSaveDir, value, "OutputAutoSaveDir"); }
        }

        //视频文件保存格式
        public static string OutputVideoFileFormat
        {
            get { return outputVideoFileFormat; }
            // LoadConfig skips the file value when ArgumentHelper.UsingCmdArg reports this key, so
            // a value assigned earlier is kept.
            set { SetValue(ref outputVideoFileFormat, value, "OutputVideoFileFormat"); }
        }

        //视频压缩工具
        public static string OutputVideoCodecs
        {
            get { return outputVideoCodecs; }
            // Starts empty, which is also the load fallback; it is skipped on load in the same
            // command-line case as the file format.
            set { SetValue(ref outputVideoCodecs, value, "OutputVideoCodecs"); }
        }

        //视频文件保存完提示是否复制文件路径到剪贴板
        public static bool OutputShowFilePathCopyTip
        {
            get { return outputShowFilePathCopyTip; }
            set { SetValue(ref outputShowFilePathCopyTip, value, "OutputShowFilePathCopyTip"); }
        }

        //删除临时文件
        public static bool OutputDeleteUnusedFile { get; private set; } = true;

        //输出文件保存方式
        private static int outputSaveMode = 0;
        //自定义分享链接
        private static string outputSaveUrl = "";
        //在保存成URL分享之后是否删除本地文件
        private static bool outputDelLocalFile = false;
        /// <summary>
        /// Save mode and save URL notify through SetValue but are not read from or written to
        /// config.ini here.
        /// </summary>
        public static int OutputSaveMode
        {
            get { return outputSaveMode; }
            set { SetValue(ref outputSaveMode, value, "OutputSaveMode"); }
        }
        public static string OutputSaveUrl
        {
            get { return outputSaveUrl; }
            set { SetValue(ref outputSaveUrl, value, "OutputSaveUrl"); }
        }
        public static bool OutputDelLocalFile
        {
            get { return outputDelLocalFile; }
            // Direct assignment with no event, and not persisted by this class.
            set { outputDelLocalFile = value; }
        }
        #endregion

        #region 录制设置
        /// <summary>
        /// The field initializers below mostly match the Ini.Get fallbacks in LoadConfig, so an
        /// absent key reproduces the startup value. RecPriority is the exception: its field starts
        /// empty but its load fallback is "Balance".
        /// </summary>
        private static bool recHideInterface = true;
        private static bool recShowHotkeyReminder = true;
        private static bool recShowCountdown = true;
        private static bool recBeepOnStartStop = false;
        private static bool recShowBoundary = true;
        private static bool recShowRecordingToolbar = true;
        private static bool recIncludeMouse = true;
        private static bool recAnimateButtonEnabled = false;
        /// <summary>
        /// System.Drawing colors are stored and passed to the Ini helper's Color overloads, not WPF
        /// colors.
        /// </summary>
        private static Color recAnimateLeftColor = Color.Red;
        private static Color recAnimateRightColor = Color.Blue;
        private static bool recAnimateClickEnabled = false;
        /// <summary>
        /// Both the initial value and the load fallback are 800.
        /// </summary>
        private static int recAnimateDuration = 800;
        private static bool recHotspotEnabled = false;
        private static Color recHotspotColor = Color.Yellow;
        /// <summary>
        /// Stored under the key "HotspotSize2" when loading and when saving; a key named
        /// "HotspotSize" is never read.
        /// </summary>
        private static int recHotspotSize = 20;
        private static bool recDisableScreenSaver = true;
        private static bool recHideDesktopIcons = false;
        private static bool recHideSystemTaskbar = false;
        /// <summary>
        /// Bitrate and frame rate both start at 0, and 0 is also the load fallback.
        /// </summary>
        private static int recVideoBitrate = 0;
        private static int recVideoFrameRate = 0;
        private static string recAudioQuality = "Standard";
        private static string recAudioInput = "";
        /// <summary>
        /// Starts at -1, which is also the load fallback when the key is missing.
        /// </summary>
        private static int recLastRecordType = -1;
        private static string recLastRecordRegion = "";
        private static string recLastRecordAudioFormat = "";
        private static bool recRecordOnStart = false;
        private static bool recDeleteTempFile = true;
        private static string recPriority = "";
        private static bool recEnableMoveRegion = true;
        /// <summary>
        /// The preferred type, auto-record flag and preferred region notify through SetValue, but
        /// LoadConfig and SaveConfig never touch them.
        /// </summary>
        private static string recPreferedType = "";
        private static bool recAutoRecord = false;
        private static string recPreferedRegion = "";
        private static bool recCaptureBlt = false;
        private static bool recForceHDC = false;
        private static bool recHardCoding = false;
        private static bool recDXGI = false;
        /// <summary>
        /// Starts at 3; it is never loaded or saved here and its setter raises no event.
        /// </summary>
        private static int recCompleteAction = 3;

        //录制时隐藏录屏软件界面
        public static bool RecHideInterface
        {
            get { return recHideInterface; }
            set { SetValue(ref recHideInterface, value, "RecHideInterface"); }
        }

        //是否显示通知打开软件快捷录制图片功能
        public static bool RecShowHotkeyReminder
        {
            get { return recShowHotkeyReminder; }
            set { SetValue(ref recShowHotkeyReminder, value, "RecShowHotkeyReminder"); }
        }

        //录制前显示倒计时
        public static bool RecShowCountdown
        {
            get { return recShowCountdown; }
            set { SetValue(ref recShowCountdown, value, "RecShowCountdown"); }
        }

        //开始、停止录制时警报
        public static bool RecBeepOnStartStop
        {
            get { return recBeepOnStartStop; }
            set { SetValue(ref recBeepOnStartStop, value, "RecBeepOnStartStop"); }
        }

        //显示录制区域边框
        public static bool RecShowBoundary
        {
            get { return recShowBoundary; }
            set { SetValue(ref recShowBoundary, value, "RecShowBoundary"); }
        }

        //显示视频录制工具栏
        public static bool RecShowRecordingToolbar
        {
            get { return recShowRecordingToolbar; }
            set { SetValue(ref recShowRecordingToolbar, value, "RecShowRecordingToolbar"); }
        }

        //在视频中包含鼠标
        public static bool RecIncludeMouse
        {
            get { return recIncludeMouse; }
            set { SetValue(ref recIncludeMouse, value, "RecIncludeMouse"); }
        }

        /**
         * 左右键区分动画效果
         */
        public static bool RecAnimateButtonEnabled
        {
            get { return recAnimateButtonEnabled; }
            // Changes notify under the property's own name, as do the two click colours and the
            // duration below.
            set { SetValue(ref recAnimateButtonEnabled, value, "RecAnimateButtonEnabled"); }
        }
        public static Color RecAnimateLeftColor
        {
            get { return recAnimateLeftColor; }
            set { SetValue(ref recAnimateLeftColor, value, "RecAnimateLeftColor"); }
        }
        public static Color RecAnimateRightColor
        {
            get { return recAnimateRightColor; }
            set { SetValue(ref recAnimateRightColor, value, "RecAnimateRightColor"); }
        }

        /**
         * 点击动画效果
         */
        public static bool RecAnimateClickEnabled
        {
            get { return recAnimateClickEnabled; }
            set { SetValue(ref recAnimateClickEnabled, value, "RecAnimateClickEnabled"); }
        }
        public static int RecAnimateDuration
        {
            get { return recAnimateDuration; }
            // Loaded and saved under the key "AnimateDuration" with a fallback of 800.
            set { SetValue(ref recAnimateDuration, value, "RecAnimateDuration"); }
        }

        /**
         * 鼠标热区
         */
        public static bool RecHotspotEnabled
        {
            get { return recHotspotEnabled; }
            set { SetValue(ref recHotspotEnabled, value, "RecHotspotEnabled"); }
        }
        public static Color RecHotspotColor
        {
            get { return recHotspotColor; }
            set { SetValue(ref recHotspotColor, value, "RecHotspotColor"); }
        }
        public static int RecHotspotSize
        {
            get { return recHotspotSize; }
            set { SetValue(ref recHotspotSize, value, "RecHotspotSize"); }
        }

        //录制时关闭屏幕保护
        public static bool RecDisableScreenSaver
        {
            get { return recDisableScreenSaver; }
            set { SetValue(ref recDisableScreenSaver, value, "RecDisableScreenSaver"); }
        }

        //隐藏桌面图标
        public static bool RecHideDesktopIcons
        {
            get { return recHideDesktopIcons; }
            set { SetValue(ref recHideDesktopIcons, value, "RecHideDesktopIcons"); }
        }

        //隐藏任务栏
        public static bool RecHideSystemTaskbar
        {
            get { return recHideSystemTaskbar; }
            set { SetValue(ref recHideSystemTaskbar, value, "RecHideSystemTaskbar"); }
        }

        //录制视频比特率
        public static int RecVideoBitrate
        {
            get { return recVideoBitrate; }
            // LoadConfig leaves bitrate, frame rate, audio quality and audio input untouched when
            // ArgumentHelper.UsingCmdArg reports the matching property name.
            set { SetValue(ref recVideoBitrate, value, "RecVideoBitrate"); }
        }

        //录制视频帧率
        public static int RecVideoFrameRate
        {
            get
            {
                return recVideoFrameRate;
            }
            set
            {
                SetValue(ref recVideoFrameRate, value, "RecVideoFrameRate");
            }

        }

        //声音质量
        public static string RecAudioQuality
        {
            get { return recAudioQuality; }
            set { SetValue(ref recAudioQuality, value, "RecAudioQuality"); }
        }

        //内部音频输入
        public static string RecAudioInput
        {
            get { return recAudioInput; }
            set { SetValue(ref recAudioInput, value, "RecAudioInput"); }
        }

        //上次录制的类型
        public static int RecLastRecordType
        {
            get { return recLastRecordType; }
            // The three last-record values are loaded and saved so they carry over between runs.
            set { SetValue(ref recLastRecordType, value, "RecLastRecordType"); }
        }

        //上次录制的模式
        public static string RecLastRecordRegion
        {
            get { return recLastRecordRegion; }
            set { SetValue(ref recLastRecordRegion, value, "RecLastRecordRegion"); }
        }

        //上次录制声音模式
        public static string RecLastRecordAudioFormat
        {
            get { return recLastRecordAudioFormat; }
            set { SetValue(ref recLastRecordAudioFormat, value, "RecLastRecordAudioFormat"); }
        }

        //开机启动后直接开始录制
        public static bool RecRecordOnStart
        {
            get { return recRecordOnStart; }
            set { SetValue(ref recRecordOnStart, value, "RecRecordOnStart"); }
        }

        //录制完成后删除临时文件夹
        public static bool RecDeleteTempFile
        {
            get { return recDeleteTempFile; }
            set { SetValue(ref recDeleteTempFile, value, "RecDeleteTempFile"); }
        }

        //进程优先级
        public static string RecPriority
        {
            get { return recPriority; }
            // Loaded with a "Balance" fallback unless a command-line value is reported, and saved
            // unchanged.
            set { SetValue(ref recPriority, value, "RecPriority"); }
        }
        public static bool RecEnableMoveRegion
        {
            get { return recEnableMoveRegion; }
            set { SetValue(ref recEnableMoveRegion, value, "RecEnableMoveRegion"); }
        }

        //首选录制类型
        public static string RecPreferedType
        {
            get { return recPreferedType; }
            set { SetValue(ref recPreferedType, value, "RecPreferedType"); }
        }

        //自动录制
        public static bool RecAutoRecord
        {
            get { return recAutoRecord; }
            set { SetValue(ref recAutoRecord, value, "RecAutoRecord"); }
        }

        //首选录制区域
        public static string RecPreferedRegion
        {
            get { return recPreferedRegion; }
            set { SetValue(ref recPreferedRegion, value, "RecPreferedRegion"); }
        }

        //兼容捕获
        public static bool RecCaptureBlt
        {
            get { return recCaptureBlt; }
            set { SetValue(ref recCaptureBlt, value, "RecCaptureBlt"); }
        }

        //强制使用Windows视频捕捉HDC
        public static bool RecForceHDC
        {
            get { return recForceHDC; }
            set { SetValue(ref recForceHDC, value, "RecForceHDC"); }
        }

        //录制时使用硬编码
        public static bool RecHardCoding
        {
            get { return recHardCoding; }
            set { SetValue(ref recHardCoding, value, "RecHardCoding"); }
        }

        //录制时使用DXGI捕获
        public static bool RecDXGI
        {
            get { return recDXGI; }
            set { SetValue(ref recDXGI, value, "RecDXGI"); }
        }
        //录制完成动作
        public static int RecCompleteAction
        {
            get { return recCompleteAction; }
            // Direct assignment, so nothing is notified when the action changes.
            set { recCompleteAction = value; }
        }

        /// <summary>
        /// The system-sound and microphone formats start at 0 and load with a fallback of 0.
        /// SaveConfig does not write them, and their setters raise no event.
        /// </summary>
        private static int recSystemSoundFormat = 0;
        //录制系统声音时vista的格式是32位浮点、win7之后则是16位短整型
        public static int RecSystemSoundFormat
        {
            get { return recSystemSoundFormat; }
            set { recSystemSoundFormat = value; }
        }

        private static int recMicrohponeFormat = 0;
        //录制麦克风声音时的格式
        public static int RecMicrohponeFormat
        {
            get { return recMicrohponeFormat; }
            set { recMicrohponeFormat = value; }
        }
        #endregion

        /// <summary>
        /// 加载配置文件
        /// </summary>
        public static void LoadConfig()
        {
            // Must run before any Ini.Get, because the Ini helper reads from whatever IniFilePath
            // was set last.
            Ini.IniFilePath = FileConfig;

            #region 加载【常规】配置
            // Reads the language for offline builds and for the free cloud build. Other online
            // builds skip this read and keep the current value.
            if (!App.IsOnlineVersion || App.IsRecCloudFreeVersion)               
            {
                //线上版不使用快捷软件的语言设置
                AppLanguage = Ini.Get("Main", "Language", "English");
            }
            // This fallback read happens only if the value is still empty. With the "English"
            // initial value, an online non-free build reads the file here only if other code has
            // already set the language to an empty string.
            if (string.IsNullOrEmpty(AppLanguage))
            {
                //应用快捷软件的语言设置
                AppLanguage = Ini.Get("Main", "Language", "English");
            }
            //询问退出
            AppExitConfirm = Ini.Get("Main", "ExitConfirm", true);
            //关闭时最小化到托盘
            AppCloseToTray = Ini.Get("Main", "CloseToTray", true);

            //读取应用类型，只在第一次使用时设置，以后更改不会影响使用
            if (!App.IsOnlineVersion && string.IsNullOrEmpty(AppType))
            {
                // The guard means a type that is already set, whether by an earlier load or by
                // other code, is never replaced from the file.
                AppType = Ini.Get("Main", "Type", "");
            }

            // IsTestWeb is read here but SaveConfig does not write it, so runtime changes to it
            // are not persisted by this class.
            VideoPlayed = Ini.Get("Main", "VideoPlayed", false);
            // Reading the two tip masks with a fallback of true means both masks show on a first
            // run.
            ShowPlayerTipMask = Ini.Get("Main", "ShowPlayerTipMask", true);
            ShowPlayerTipMask2 = Ini.Get("Main", "ShowPlayerTipMask2", true);
            IsTestWeb = Ini.Get("Main", "IsTestWeb", false);
            #endregion

            #region 加载【热键】配置
            // Each hotkey read falls back to its Default constant, so a deleted key restores the
            // built-in shortcut instead of leaving it empty.
            HotkeyEnabled = Ini.Get("HotKey", "Enabled", true);
            HotkeyScreenshot = Ini.Get("HotKey", "Screenshot", DefaulthotkeyScreenshot);
            HotkeyRecStart = Ini.Get("HotKey", "RecStart", DefaulthotkeyRecStart);
            HotkeyRecStop = Ini.Get("HotKey", "RecStop", DefaulthotkeyRecStop);
            HotkeyRecPauseResume = Ini.Get("HotKey", "RecPauseResume", DefaulthotkeyRecPauseResume);
            HotkeyRecToolbarShowHide = Ini.Get("HotKey", "RecToolbarShowHide", DefaulthotkeyRecToolbarShowHide);
            #endregion

            #region 加载【绘图画笔】配置
            // The fallbacks repeat the field initializers, so a missing Edit section leaves the
            // widths unchanged and raises no events.
            EditThinLineWidth = Ini.Get("Edit", "ThinLineWidth", 2);
            EditMiddleLineWidth = Ini.Get("Edit", "MiddleLineWidth", 5);
            EditThickLineWidth = Ini.Get("Edit", "ThickLineWidth", 8);
            EditHightlightBrushWidth = Ini.Get("Edit", "HighlightBrushWidth", 12);
            #endregion

            #region 加载【输出】配置
            // Whenever UsingCmdArg returns true for a name, the stored value is skipped, so a
            // value supplied beforehand survives the load. SaveConfig still writes the property's
            // current value to the file.
            if (!ArgumentHelper.UsingCmdArg("OutputVideoFileFormat"))
                OutputVideoFileFormat = Ini.Get("Output", "VideoFileFormat", "MP4");

            if (!ArgumentHelper.UsingCmdArg("OutputVideoCodecs"))
                OutputVideoCodecs = Ini.Get("Output", "VideoCodecs", "");

            // Worked case: a missing or empty AutoSaveDir key gives "", the check below sees that,
            // and the default output directory is stored in its place. The replacement stays in
            // memory and reaches the file on the next SaveConfig.
            OutputAutoSaveDir = Ini.Get("Output", "AutoSaveDir", "");
            if (OutputAutoSaveDir == "")
                OutputAutoSaveDir = FileDirectoryHelper.GetDefaultOutputDirectory();
            OutputShowFilePathCopyTip = Ini.Get("Output", "ShowFilePathCopyTip", true);

            // The only place this private-set property is assigned.
            OutputDeleteUnusedFile = Ini.Get("Output", "DeleteUnusedFile", true);
            #endregion

            #region 加载【录制】配置
            /// 录制`开关
            RecHideInterface = Ini.Get("Recording", "HideInterface", true);
            // Most recording flags load unconditionally. Only the names checked with UsingCmdArg
            // can be held back by a command-line value.
            RecShowHotkeyReminder = Ini.Get("Recording", "ShowHotkeyReminder", true);
            if(!ArgumentHelper.UsingCmdArg("RecShowCountdown"))
                RecShowCountdown = Ini.Get("Recording", "ShowCountdown", true);
            RecBeepOnStartStop = Ini.Get("Recording", "BeepOnStartStop", false);

            /// 录制鼠标效果
            RecShowBoundary = Ini.Get("Recording", "ShowBoundary", true);
            RecShowRecordingToolbar = Ini.Get("Recording", "ShowRecordingToolbar", true);
            if(!ArgumentHelper.UsingCmdArg("RecIncludeMouse"))
                RecIncludeMouse = Ini.Get("Recording", "IncludeMouse", true);
            RecAnimateButtonEnabled = Ini.Get("Recording", "AnimateButtonEnabled", false);
            // Colors are read through the Ini helper's Color overload with Red, Blue and Yellow as
            // fallbacks, matching the field initializers.
            RecAnimateLeftColor = Ini.Get("Recording", "AnimateLeftColor", Color.Red);
            RecAnimateRightColor = Ini.Get("Recording", "AnimateRightColor", Color.Blue);
            if (!ArgumentHelper.UsingCmdArg("RecAnimateClickEnabled"))
                RecAnimateClickEnabled = Ini.Get("Recording", "AnimateClickEnabled", false);
            RecAnimateDuration = Ini.Get("Recording", "AnimateDuration", 800);
            if (!ArgumentHelper.UsingCmdArg("RecHotspotEnabled"))
                RecHotspotEnabled = Ini.Get("Recording", "HotspotEnabled", false);
            RecHotspotColor = Ini.Get("Recording", "HotspotColor", System.Drawing.Color.Yellow);
            // The size key name carries a "2" suffix, and SaveConfig writes the same name.
            RecHotspotSize = Ini.Get("Recording", "HotspotSize2", 20);

            /// 录制效果
            RecDisableScreenSaver = Ini.Get("Recording", "DisableScreenSaver", true);
            RecHideDesktopIcons = Ini.Get("Recording", "HideDesktopIcons", false);
            RecHideSystemTaskbar = Ini.Get("Recording", "HideSystemTaskbar", false);

            /// 录制参数
            if (!ArgumentHelper.UsingCmdArg("RecVideoBitrate"))
                RecVideoBitrate = Ini.Get("Recording", "VideoBitrate", 0);
            if (!ArgumentHelper.UsingCmdArg("RecVideoFrameRate"))
                RecVideoFrameRate = Ini.Get("Recording", "VideoFrameRate", 0);
            if (!ArgumentHelper.UsingCmdArg("RecAudioQuality"))
                RecAudioQuality = Ini.Get("Recording", "AudioQuality", "Standard");
            if (!ArgumentHelper.UsingCmdArg("RecAudioInput"))
                RecAudioInput = Ini.Get("Recording", "AudioInput", "");

            // The last-record type, region and audio format load without any command-line check.
            RecLastRecordType = Ini.Get("Recording", "LastRecordType", -1);
            RecLastRecordRegion = Ini.Get("Recording", "LastRecordRegion", "");
            RecLastRecordAudioFormat = Ini.Get("Recording", "LastRecordAudioFormat", "");

            /// 录制配置
            RecRecordOnStart = Ini.Get("Recording", "RecordOnStart", false);
            RecDeleteTempFile = Ini.Get("Recording", "DeleteTempFile", true);
            // Because the fallback is "Balance" and not the field's empty initializer, an absent
            // Priority key still sets a non-empty value and raises PropertyChanged.
            if (!ArgumentHelper.UsingCmdArg("RecPriority"))
                RecPriority = Ini.Get("Recording", "Priority", "Balance");
            RecEnableMoveRegion = Ini.Get("Recording", "EnableMoveRegion", true);
            RecCaptureBlt = Ini.Get("Recording", "CaptureBlt", false);
            RecForceHDC = Ini.Get("Recording", "ForceHDC", false);
            RecHardCoding = Ini.Get("Recording", "HardCoding", false);
            RecDXGI = Ini.Get("Recording", "DXGI", false);
            // These two formats are read here, but SaveConfig has no matching writes for them.
            RecSystemSoundFormat = Ini.Get("Recording", "SystemSoundFormat", 0);
            RecMicrohponeFormat = Ini.Get("Recording", "MicrohponeFormat", 0);
            #endregion
        }

        /// <summary>
        /// 保存配置文件
        /// </summary>
        public static void SaveConfig()
        {
            // Sets the same path as LoadConfig, so saving works even if LoadConfig never ran.
            Ini.IniFilePath = FileConfig;

            #region 保存【常规】配置
            // Only Language, ExitConfirm, CloseToTray, the two tip masks and VideoPlayed are
            // written to Main. AppType, IsTestWeb and the other Main values loaded above are not.
            Ini.Write("Main", "Language", AppLanguage);
            Ini.Write("Main", "ExitConfirm", AppExitConfirm);
            Ini.Write("Main", "CloseToTray", AppCloseToTray);
            Ini.Write("Main", "ShowPlayerTipMask", ShowPlayerTipMask);
            Ini.Write("Main", "ShowPlayerTipMask2", ShowPlayerTipMask2);
            Ini.Write("Main", "VideoPlayed", VideoPlayed);
            #endregion

            #region 保存【热键】配置
            // Writes each current hotkey string under the same keys LoadConfig reads, so a save
            // followed by a load round-trips them.
            Ini.Write("HotKey", "Enabled", HotkeyEnabled);
            Ini.Write("HotKey", "Screenshot", HotkeyScreenshot);
            Ini.Write("HotKey", "RecStart", HotkeyRecStart);
            Ini.Write("HotKey", "RecStop", HotkeyRecStop);
            Ini.Write("HotKey", "RecPauseResume", HotkeyRecPauseResume);
            Ini.Write("HotKey", "RecToolbarShowHide", HotkeyRecToolbarShowHide);
            #endregion

            #region 保存【输出】配置
            // The Output section writes format, codecs, directory and copy-tip flag. It does not
            // write DeleteUnusedFile, SaveMode, SaveUrl or DelLocalFile.
            Ini.Write("Output", "VideoFileFormat", OutputVideoFileFormat);
            Ini.Write("Output", "VideoCodecs", OutputVideoCodecs);
            Ini.Write("Output", "AutoSaveDir", OutputAutoSaveDir);
            Ini.Write("Output", "ShowFilePathCopyTip", OutputShowFilePathCopyTip);
            #endregion

            #region 保存【录制】配置
            /// 录制`开关
            Ini.Write("Recording", "HideInterface", RecHideInterface);
            // Key names here mirror the Ini.Get calls exactly; renaming one side only would make
            // the saved value invisible on the next load.
            Ini.Write("Recording", "ShowHotkeyReminder", RecShowHotkeyReminder);
            Ini.Write("Recording", "ShowCountdown", RecShowCountdown);
            Ini.Write("Recording", "BeepOnStartStop", RecBeepOnStartStop);

            /// 录制鼠标效果
            Ini.Write("Recording", "ShowBoundary", RecShowBoundary);
            Ini.Write("Recording", "ShowRecordingToolbar", RecShowRecordingToolbar);
            Ini.Write("Recording", "IncludeMouse", RecIncludeMouse);
            Ini.Write("Recording", "AnimateButtonEnabled", RecAnimateButtonEnabled);
            Ini.Write("Recording", "AnimateLeftColor", RecAnimateLeftColor);
            Ini.Write("Recording", "AnimateRightColor", RecAnimateRightColor);
            Ini.Write("Recording", "AnimateClickEnabled", RecAnimateClickEnabled);
            Ini.Write("Recording", "AnimateDuration", RecAnimateDuration);
            Ini.Write("Recording", "HotspotEnabled", RecHotspotEnabled);
            Ini.Write("Recording", "HotspotColor", RecHotspotColor);
            // Written as "HotspotSize2" to match what LoadConfig reads.
            Ini.Write("Recording", "HotspotSize2", RecHotspotSize);

            /// 录制效果
            Ini.Write("Recording", "DisableScreenSaver", RecDisableScreenSaver);
            Ini.Write("Recording", "HideDesktopIcons", RecHideDesktopIcons);
            Ini.Write("Recording", "HideSystemTaskbar", RecHideSystemTaskbar);

            /// 录制参数
            Ini.Write("Recording", "VideoBitrate", RecVideoBitrate);
            // Values supplied on the command line are written back too, so they become the stored
            // defaults for later runs that have no command-line override.
            Ini.Write("Recording", "VideoFrameRate", RecVideoFrameRate);
            Ini.Write("Recording", "AudioQuality", RecAudioQuality);
            Ini.Write("Recording", "AudioInput", RecAudioInput);

            // Persisting the last-record choices lets LoadConfig restore them on the next start.
            Ini.Write("Recording", "LastRecordType", RecLastRecordType);
            Ini.Write("Recording", "LastRecordRegion", RecLastRecordRegion);
            Ini.Write("Recording", "LastRecordAudioFormat", RecLastRecordAudioFormat);

            /// 录制配置
            Ini.Write("Recording", "RecordOnStart", RecRecordOnStart);
            Ini.Write("Recording", "DeleteTempFile", RecDeleteTempFile);
            // The save stops at DXGI; the sound formats and complete action are not written.
            Ini.Write("Recording", "Priority", RecPriority);
            Ini.Write("Recording", "EnableMoveRegion", RecEnableMoveRegion);
            Ini.Write("Recording", "CaptureBlt", RecCaptureBlt);
            Ini.Write("Recording", "ForceHDC", RecForceHDC);
            Ini.Write("Recording", "HardCoding", RecHardCoding);
            Ini.Write("Recording", "DXGI", RecDXGI);
            #endregion
        }

        /// <summary>
        /// Does not set Ini.IniFilePath, so it reads from whatever file the last LoadConfig or
        /// SaveConfig selected, and returns 0 if the key is missing.
        /// </summary>
        public static int GetMainWindowHandle()
        {
            return Ini.Get("Main", "MainWindowHandle", 0);
        }
        public static void SaveMainWindowHandle(int mainWindowHandle)
        {
            // Like the getter, it depends on IniFilePath already pointing at config.ini and writes
            // the handle as an int under Main.
            Ini.Write("Main", "MainWindowHandle", mainWindowHandle);
        }

        //尝试设置值，如有变化则触发事件
        private static void SetValue<T>(ref T field, T value, string propertyName)
        {
            // The default equality comparer uses the type's own Equals for value types and
            // strings, so assigning the current value again does nothing and raises no event.
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                // The field is updated before the event fires, so a handler that reads the
                // property sees the new value.
                field = value;
                // Raised with a null sender because the class is static; handlers must identify
                // the setting by PropertyName alone.
                PropertyChanged(null, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

}
