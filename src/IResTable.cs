/*
 * Declares a read-only table of the colors, images and icons the UI uses, reached through one
 * interface so the implementation behind it can be swapped without changing callers. Members are
 * grouped by kind: Color values first, then Image values, then Icon values. Interactive images
 * mostly come as state sets of one base name with Hover and often Down variants, though the naming
 * scheme changes partway down the image block.
 */
using System.Drawing;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// Internal, so only this assembly can implement or use it; every member is get-only, and an
    /// implementing class must declare each one under exactly the name written here, spelling and
    /// letter case included.
    /// </summary>
    internal interface IResTable
    {
        //颜色
        Color MainThemeColor { get; }
        /// <summary>
        /// Color is an immutable struct, so each get yields a copy that cannot alter the table;
        /// ContentForeColor and ContentHighlightForeColor form a normal and highlighted pair.
        /// </summary>
        Color ContentForeColor { get; }
        Color ContentHighlightForeColor { get; }
        Color MainWinHeaderBackColor { get; }
        Color MainWinHeaderForeColor { get; }
        Color MainWinBottomBackColor { get; }
        Color PopupWinBackColor { get; }
        Color PopupWinForeColor { get; }
        Color PopupBottomPanelBackColor { get; }
        /// <summary>
        /// RecCtrlBackColor, RecCtrlLeftBackColor and RecControlBacColor are three separate
        /// members, each referenced by exactly the name shown.
        /// </summary>
        Color RecCtrlBackColor { get; }
        Color RecCtrlLeftBackColor { get; }
        Color RecControlBacColor { get; }
        Color CheckBoxHoverForeColor { get; }
        /// <summary>
        /// Separator colors come as a base and highlighted pair; the EditCtrl group below declares
        /// a separator color of its own.
        /// </summary>
        Color SeperatorColor { get; }
        Color SeperatorHighlightColor { get; }
        Color EditCtrlTopPanelBackColor { get; }
        Color EditCtrlSeperatorColor { get; }
        Color EditCtrlTriangleColor { get; }
        Color EditCtrlBtnBorderColor { get; }
        /// <summary>
        /// A back and fore pair, kept apart from the Player progress colors further down.
        /// </summary>
        Color ProgressBackColor { get; }
        Color ProgressForeColor { get; }
        Color SelectedRegionBorderColor { get; }
        Color CDTextColor { get; }
        /// <summary>
        /// Five distinct Player progress colors (back, wave, highlighted wave, selected, current),
        /// so each can be themed on its own.
        /// </summary>
        Color PlayerTotalDurationColor { get; }
        Color PlayerProgressBackColor { get; }
        Color PlayerProgressWaveColor { get; }
        Color PlayerProgressHighlightWaveColor { get; }
        Color PlayerProgressSelectedColor { get; }
        Color PlayerProgressCurrentColor { get; }
        Color MainMenuHoverBackColor { get; }
        Color TablePageTilteColor { get; }

        //图片
        Image MainWinHeaderMinButtonNormal { get; }
        /// <summary>
        /// Header buttons use the state-set pattern of one Image each for Normal, Hover and Down;
        /// Max and Restore are separate triples, so a button switching between them swaps the whole
        /// set.
        /// </summary>
        Image MainWinHeaderMinButtonHover { get; }
        Image MainWinHeaderMinButtonDown { get; }
        Image MainWinHeaderMaxButtonNormal { get; }
        Image MainWinHeaderMaxButtonHover { get; }
        Image MainWinHeaderMaxButtonDown { get; }
        Image MainWinHeaderRestoreButtonNormal { get; }
        Image MainWinHeaderRestoreButtonHover { get; }
        Image MainWinHeaderRestoreButtonDown { get; }
        Image MainWinHeaderCloseButtonNormal { get; }
        Image MainWinHeaderCloseButtonHover { get; }
        Image MainWinHeaderCloseButtonDown { get; }
        /// <summary>
        /// Same Normal, Hover, Down triple as the header close button, but as separate members so
        /// the two can differ.
        /// </summary>
        Image PopupCloseButtonNormal { get; }
        Image PopupCloseButtonHover { get; }
        Image PopupCloseButtonDown { get; }
        /// <summary>
        /// Tails come two by two: bottom or top, each in a white and a blue version.
        /// </summary>
        Image PopupBottomTailWhite { get; }
        Image PopupBottomTailBlue { get; }
        Image PopupTopTailWhite { get; }
        Image PopupTopTailBlue { get; }
        /// <summary>
        /// RecCtrlLeftArc is a single image; from RecStart on, each recording button is a Normal,
        /// Hover, Down triple.
        /// </summary>
        Image RecCtrlLeftArc { get; }
        Image RecStartNormal { get; }
        Image RecStartHover { get; }
        Image RecStartDown { get; }
        Image RecPauseNormal { get; }
        Image RecPauseHover { get; }
        Image RecPauseDown { get; }
        Image RecTypeChooseNormal { get; }
        Image RecTypeChooseHover { get; }
        Image RecTypeChooseDown { get; }
        Image RecAudioChooseNormal { get; }
        Image RecAudioChooseHover { get; }
        Image RecAudioChooseDown { get; }
        Image RecWebcamChooseNormal { get; }
        Image RecWebcamChooseHover { get; }
        Image RecWebcamChooseDown { get; }
        /// <summary>
        /// Toggled buttons declare both faces as full triples (Fullscreen and UnFullscreen, AddCam
        /// and RemoveCam, ShowCam and HideCam), so a state flip swaps a whole triple.
        /// </summary>
        Image RecFullscreenNormal { get; }
        Image RecFullscreenHover { get; }
        Image RecFullscreenDown { get; }
        Image RecUnFullscreenNormal { get; }
        Image RecUnFullscreenHover { get; }
        Image RecUnFullscreenDown { get; }
        Image RecSetNormal { get; }
        Image RecSetHover { get; }
        Image RecSetDown { get; }
        Image RecAddCamNormal { get; }
        Image RecAddCamHover { get; }
        Image RecAddCamDown { get; }
        Image RecRemoveCamNormal { get; }
        Image RecRemoveCamHover { get; }
        Image RecRemoveCamDown { get; }
        Image RecShowCamNormal { get; }
        Image RecShowCamHover { get; }
        Image RecShowCamDown { get; }
        Image RecHideCamNormal { get; }
        Image RecHideCamHover { get; }
        Image RecHideCamDown { get; }
        Image RecEditNormal { get; }
        Image RecEditHover { get; }
        Image RecEditDown { get; }
        Image RecCancelNormal { get; }
        Image RecCancelHover { get; }
        Image RecCancelDown { get; }
        Image RecDoneNormal { get; }
        Image RecDoneHover { get; }
        Image RecDoneDown { get; }
        /// <summary>
        /// CboArrow declares only Normal and Hover; there is no Down image.
        /// </summary>
        Image CboArrowNormal { get; }
        Image CboArrowHover { get; }
        Image SelRegionMultiply { get; }
        /// <summary>
        /// Display, Webcam and iOS are Normal and Hover pairs; Webcam and iOS share their names
        /// with RecordMode members.
        /// </summary>
        Image DisplayNormal { get; }
        Image DisplayHover { get; }
        Image WebcamNormal { get; }
        Image WebcamHover { get; }
        Image iOSNormal { get; }
        Image iOSHover { get; }
        /// <summary>
        /// Checked, unchecked and unchecked-hover only; no image exists for hovering a checked box.
        /// </summary>
        Image CheckBoxChecked { get; }
        Image CheckBoxUnChecked { get; }
        Image CheckBoxUnCheckedHover { get; }
        /// <summary>
        /// OptionsRecordSet and OptionsGeneralSet are pairs, while OptionsSet adds a Down image.
        /// </summary>
        Image OptionsRecordSetNormal { get; }
        Image OptionsRecordSetHover { get; }
        Image OptionsGeneralSetNormal { get; }
        Image OptionsGeneralSetHover { get; }
        Image OptionsSetNormal { get; }
        Image OptionsSetHover { get; }
        Image OptionsSetDown { get; }
        /// <summary>
        /// Seven tool pairs, one for each EditMode member other than None; EditMode.Rectangle maps
        /// to the shorter EditRect prefix.
        /// </summary>
        Image EditRectNormal { get; }
        Image EditRectHover { get; }
        Image EditEllipseNormal { get; }
        Image EditEllipseHover { get; }
        Image EditLineNormal { get; }
        Image EditLineHover { get; }
        Image EditArrowNormal { get; }
        Image EditArrowHover { get; }
        Image EditBrushNormal { get; }
        Image EditBrushHover { get; }
        Image EditHighlighterNormal { get; }
        Image EditHighlighterHover { get; }
        Image EditTextNormal { get; }
        Image EditTextHover { get; }
        /// <summary>
        /// EditRedo and EditErase are pairs with no EditMode member behind them.
        /// </summary>
        Image EditRedoNormal { get; }
        Image EditRedoHover { get; }
        Image EditEraseNormal { get; }
        Image EditEraseHover { get; }
        /// <summary>
        /// Thin, middle and thick are single images with no hover state.
        /// </summary>
        Image EditThin { get; }
        Image EditMiddle { get; }
        Image EditThick { get; }
        Image Question { get; }
        /// <summary>
        /// Play, PlaySel, Pause and Save are each a full Normal, Hover, Down triple.
        /// </summary>
        Image PlayerVideoPlayNormal { get; }
        Image PlayerVideoPlayHover { get; }
        Image PlayerVideoPlayDown { get; }
        Image PlayerVideoPlaySelNormal { get; }
        Image PlayerVideoPlaySelHover { get; }
        Image PlayerVideoPlaySelDown { get; }
        Image PlayerVideoPauseNormal { get; }
        Image PlayerVideoPauseHover { get; }
        Image PlayerVideoPauseDown { get; }
        Image PlayerVideoSaveNormal { get; }
        Image PlayerVideoSaveHover { get; }
        Image PlayerVideoSaveDown { get; }
        /// <summary>
        /// Pairs that line up by name with PublishType: VideoFile, GifFile, Editor through
        /// ToEditor, Showmore, YouTube, Vimeo, GoogleDrive, QGen, and Dropbox through the
        /// UploadToDropox members; PublishType.None has no image.
        /// </summary>
        Image SaveVideoFileNormal { get; }
        Image SaveVideoFileHover { get; }
        Image SaveGifFileNormal { get; }
        Image SaveGifFileHover { get; }
        Image ToEditorNormal { get; }
        Image ToEditorHover { get; }
        Image UploadToShowmoreNormal { get; }
        Image UploadToShowmoreHover { get; }
        Image UploadToYouTubeNormal { get; }
        Image UploadToYouTubeHover { get; }
        Image UploadToVimeoNormal { get; }
        Image UploadToVimeoHover { get; }
        Image UploadToGoogleDriveNormal { get; }
        Image UploadToGoogleDriveHover { get; }
        Image UploadToDropoxNormal { get; }
        Image UploadToDropoxHover { get; }
        Image UploadToQGenNormal { get; }
        Image UploadToQGenHover { get; }
        /// <summary>
        /// Three single status images, then Normal and Hover pairs for six file actions.
        /// </summary>
        Image VideoFileSaving { get; }
        Image VideoFileSaved { get; }
        Image VideoFileOK { get; }
        Image VideoFilePlayVideoNormal { get; }
        Image VideoFilePlayVideoHover { get; }
        Image VideoFileUploadToCloudNormal { get; }
        Image VideoFileUploadToCloudHover { get; }
        Image VideoFileEditVideoNormal { get; }
        Image VideoFileEditVideoHover { get; }
        Image VideoFileBrowseFileNormal { get; }
        Image VideoFileBrowseFileHover { get; }
        Image VideoFileCopyPathNormal { get; }
        Image VideoFileCopyPathHover { get; }
        Image VideoFileViewNormal { get; }
        Image VideoFileViewHover { get; }
        /// <summary>
        /// The HVolume set is four single images: Background, BackBar, ForeBar and Thumb.
        /// </summary>
        Image HVolumeBackground { get; }
        Image HVolumeBackBar { get; }
        Image HVolumeForeBar { get; }
        Image HVolumeThumb { get; }
        /// <summary>
        /// Five gripper images serve nine SizingPosition values, so any mapping from position to
        /// gripper has to reuse some images; WE, NS, NESW and NWSE are the direction suffixes
        /// WinForms also uses in Cursors.SizeWE, SizeNS, SizeNESW and SizeNWSE.
        /// </summary>
        Image RegionSizingGripperALL { get; }
        Image RegionSizingGripperWE { get; }
        Image RegionSizingGripperNS { get; }
        Image RegionSizingGripperNESW { get; }
        Image RegionSizingGripperNWSE { get; }
        Image CountDownBack { get; }
        Image CountDownEye { get; }
        /// <summary>
        /// Five single images, including MessageBoxQuestion2 as a second question image.
        /// </summary>
        Image MessageBoxError { get; }
        Image MessageBoxQuestion { get; }
        Image MessageBoxWarn { get; }
        Image MessageBoxInfo { get; }
        Image MessageBoxQuestion2 { get; }
        Image FontLabel { get; }
        /// <summary>
        /// Start and end selection grippers have Normal and Hover only.
        /// </summary>
        Image PlayerSelectGripperStartNormal { get; }
        Image PlayerSelectGripperStartHover { get; }
        Image PlayerSelectGripperEndNormal { get; }
        Image PlayerSelectGripperEndHover { get; }
        Image ConnectWebcam { get; }
        /// <summary>
        /// SelectFolder and OpenFolder are full triples; OpenFolder images with lowercase suffixes
        /// appear separately further down.
        /// </summary>
        Image ButtonSelectFolderNormal { get; }
        Image ButtonSelectFolderHover { get; }
        Image ButtonSelectFolderDown { get; }
        Image ButtonOpenFolderNormal { get; }
        Image ButtonOpenFolderHover { get; }
        Image ButtonOpenFolderDown { get; }
        /// <summary>
        /// Same four direction suffixes as the grippers, without ALL; these are Image values, not
        /// Cursor objects.
        /// </summary>
        Image CursorSizeNESW { get; }
        Image CursorSizeNWSE { get; }
        Image CursorSizeNS { get; }
        Image CursorSizeWE { get; }
        Image RegionMoveBack { get; }
        Image NoSound { get; }
        Image ToolFormGripper { get; }
        /// <summary>
        /// Seven notify-icon menu images, each a single image with no state variants.
        /// </summary>
        Image NotifyIconMenuStart { get; }
        Image NotifyIconMenuStop { get; }
        Image NotifyIconMenuPause { get; }
        Image NotifyIconMenuToolbar { get; }
        Image NotifyIconMenuSupport { get; }
        Image NotifyIconMenuAbout { get; }
        Image NotifyIconMenuExit { get; }
        Image ButtonFullscreenPlayNormal { get; }
        Image ButtonFullscreenPlayHover { get; }
        Image ButtonFullscreenPlayDown { get; }
        Image ButtonUnFullscreenPlayNormal { get; }
        Image ButtonUnFullscreenPlayHover { get; }
        Image ButtonUnFullscreenPlayDown { get; }
        /// <summary>
        /// ButtonMin is a triple separate from the MainWinHeaderMinButton set above.
        /// </summary>
        Image ButtonHelperNormal { get; }
        Image ButtonHelperHover { get; }
        Image ButtonHelperDown { get; }
        Image ButtonAppsNormal { get; }
        Image ButtonAppsHover { get; }
        Image ButtonAppsDown { get; }
        Image ButtonMinNormal { get; }
        Image ButtonMinHover { get; }
        Image ButtonMinDown { get; }
        /// <summary>
        /// HotFire is single; the Free and PhoneManager entries after it are Normal and Hover
        /// pairs.
        /// </summary>
        Image HotFire { get; }
        Image FreeScreenCaptureNormal { get; }
        Image FreeScreenCaptureHover { get; }
        Image FreeOnlineAudioRecorderNormal { get; }
        Image FreeOnlineAudioRecorderHover { get; }
        Image FreeOnlineVideoDownloaderNormal { get; }
        Image FreeOnlineVideoDownloaderHover { get; }
        Image FreeOnlineVideoConverterNormal { get; }
        Image FreeOnlineVideoConverterHover { get; }
        Image PhoneManagerNormal { get; }
        Image PhoneManagerHover { get; }
        Image LargeLogo { get; }
        Image ButtonAccountNormal { get; }
        Image ButtonAccountHover { get; }
        Image ButtonAccountDown { get; }
        Image ButtonMessageNormal { get; }
        Image ButtonMessageHover { get; }
        Image ButtonMessageDown { get; }
        Image ButtonMoreNormal { get; }
        Image ButtonMoreHover { get; }
        Image ButtonMoreDown { get; }
        Image MiSettingsNormal { get; }
        Image MiSettingsHover { get; }
        Image MiSettingsDown { get; }
        Image MiFeedbackNormal { get; }
        Image MiFeedbackHover { get; }
        Image MiFeedbackDown { get; }
        /// <summary>
        /// Together with RecStart and RecPause, these give start, pause, resume and stop a triple
        /// each.
        /// </summary>
        Image RecResumeNormal { get; }
        Image RecResumeHover { get; }
        Image RecResumeDown { get; }
        Image RecStopNormal { get; }
        Image RecStopHover { get; }
        Image RecStopDown { get; }
        Image AccountAvatarDefault { get; }
        /// <summary>
        /// Share, save and cloud triples, each referenced by exactly the name shown.
        /// </summary>
        Image ButtonVideoToShareNormal { get; }
        Image ButtonVideoToShareHover { get; }
        Image ButtonVideoToShareDown { get; }
        Image ButtonVideoToSaveNormal { get; }
        Image ButtonVideoToSaveHover { get; }
        Image ButtonVideoToSaveDown { get; }
        Image ButtonVideoToCloundNormal { get; }
        Image ButtonVideoToCloundHover { get; }
        Image ButtonVideoToCloundDown { get; }
        /// <summary>
        /// Every image from here through PlayerTip2Two is single, except the InfoTip triple.
        /// </summary>
        Image AccountTip { get; }
        Image InfoTipNormal { get; }
        Image InfoTipHover { get; }
        Image InfoTipDown { get; }
        Image PlayerTipArrow { get; }
        Image PlayerTipButton { get; }
        Image AccountLimit { get; }       
        Image AccountRight { get; }
        Image AcoountLock { get; }       
        Image PlayerTip2Button { get; }       
        Image PlayerTip2Hand { get; }       
        Image PlayerTip2LeftArrow { get; }        
        Image PlayerTip2RightArrow { get; }       
        Image PlayerTip2One { get; }
        Image PlayerTip2Two { get; }

        /// <summary>
        /// Naming changes here: the bare name is the normal state and lowercase down and hover
        /// suffixes mark the others, listed as down, hover, normal, the reverse of the order above.
        /// </summary>
        Image ArrowListdown { get; }
        Image ArrowListhover { get; }
        Image ArrowList { get; }
        Image Cpkjbz { get; }
        Image ManagerVideodown { get; }
        Image ManagerVideohover { get; }
        Image ManagerVideo { get; }
        Image OpenFolderdown { get; }
        Image OpenFolderhover { get; }
        Image OpenFolder { get; }
        Image SaveLocaldown { get; }
        Image SaveLocalhover { get; }
        Image SaveLocal { get; }
       
        /// <summary>
        /// SaveLocalBig and the two TopIcon images are singles; TopClose is a lowercase-suffixed
        /// triple.
        /// </summary>
        Image SaveLocalBig { get; }
        Image TopClosedown { get; }
        Image TopClosehover { get; }
        Image TopClose { get; }
        Image TopIconSave { get; }
        Image TopIconUpload { get; }
       
        /// <summary>
        /// Upload, ViewCode and ViewVideo follow the lowercase triple pattern; UploadOK,
        /// VideoSaveOK, Vip, VipB and FullLogo are singles.
        /// </summary>
        Image Uploaddown { get; }
        Image Uploadhover { get; }
        Image Upload { get; }
        Image UploadOK { get; }
        Image VideoSaveOK { get; }
        Image ViewCodedown { get; }
        Image ViewCodehover { get; }
        Image ViewCode { get; }
        Image ViewVideodown { get; }
        Image ViewVideohover { get; }
        Image ViewVideo { get; }
        Image Vip { get; }
        Image VipB { get; }
        /// <summary>
        /// A two-image set separate from the CheckBoxChecked group, with no hover image.
        /// </summary>
        Image Checked { get; }
        Image Uncheck { get; }
        Image FullLogo { get; }
        /// <summary>
        /// A bare name plus a capitalized Hover suffix, with no Down image.
        /// </summary>
        Image UploadToFirst { get; }
        Image UploadToFirstHover { get; }

        Image Saving { get; }

        /// <summary>
        /// Bare name plus Hover pairs, named after the same services as the UploadTo pairs but as
        /// distinct members with their own casing (Googledrive, Youtube).
        /// </summary>
        Image Dropbox { get; }
        Image DropboxHover { get; }
        Image Googledrive { get; }
        Image GoogledriveHover { get; }
        Image Vimeo { get; }              
        Image VimeoHover { get; }
        Image Youtube { get; }
        Image YoutubeHover { get; }      

        Image LogoPrint { get; }
                     

        //ICON
        System.Drawing.Icon AppIcon { get; }
        /// <summary>
        /// These and AppIcon are typed as System.Drawing.Icon rather than Image, so they fit
        /// WinForms properties that require an Icon, such as Form.Icon and NotifyIcon.Icon.
        /// </summary>
        System.Drawing.Icon PausedIcon { get; }
        System.Drawing.Icon Recording { get; }
        System.Drawing.Icon Unrecord { get; }
    }
}
