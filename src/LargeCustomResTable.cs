/*
 * Provides one fixed set of colors, images and icons through a single stateless class that
 * implements IResTable, so UI code asks the table for its look instead of naming colors or
 * resources itself. Colors are built on every read, either from RGB triples via Color.FromArgb or
 * from named Color members. Every image and icon getter forwards straight to a static member of
 * ResShowMore. There are no fields and no constructor logic, so there is no shared state or call
 * order to keep, and any two instances give the same answers. Some members are virtual, so a
 * subclass can swap the theme color, separator highlight, logos, upload-first images and icons
 * while inheriting the rest.
 */
using System.Drawing;
using Zenvitor.OnlineRecorder.Resource;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// With no access modifier the class is internal to its assembly. Members that match IResTable
    /// implement it implicitly by name and type, so keep every name exactly as spelled here,
    /// SeperatorColor and UploadToDropoxNormal included; renaming one on this side alone breaks the
    /// interface match.
    /// </summary>
    class LargeCustomResTable : IResTable
    {
        #region Color
        /// <summary>
        /// The three-argument FromArgb sets alpha to 255, so the color is fully opaque; 243, 96,
        /// 107 gives ToArgb 0xFFF3606B. SeperatorHighlightColor returns the same triple but is a
        /// separate virtual member, so overriding one leaves the other unchanged.
        /// </summary>
        public virtual Color MainThemeColor { get { return Color.FromArgb(243, 96, 107); } }

        /// <summary>
        /// The triple 51, 51, 51 gives ToArgb 0xFF333333. RecCtrlLeftBackColor uses the same
        /// numbers as its own literal, so editing this value does not move that one.
        /// </summary>
        public Color ContentForeColor { get { return Color.FromArgb(51, 51, 51); } }

        /// <summary>
        /// This is a separate red from MainThemeColor (251, 70, 71 against 243, 96, 107), and it is
        /// not virtual, so a subclass that changes the theme color still gets this highlight.
        /// </summary>
        public Color ContentHighlightForeColor { get { return Color.FromArgb(251, 70, 71); } }

        /// <summary>
        /// Color.Black and Color.White are named colors, and System.Drawing's Color equality also
        /// compares the named state, so Color.FromArgb(0, 0, 0) == MainWinHeaderBackColor is false
        /// even though the channels match; compare ToArgb() values when only the channels matter.
        /// </summary>
        public Color MainWinHeaderBackColor { get { return Color.Black; } }
        public Color MainWinHeaderForeColor { get { return Color.White; } }
        public Color MainWinBottomBackColor { get { return Color.Black; } }

        /// <summary>
        /// Popup back and fore are a white and black pair with the bottom panel also white, so the
        /// panel blends into the popup body instead of standing apart.
        /// </summary>
        public Color PopupWinBackColor { get { return Color.White; } }
        public Color PopupWinForeColor { get { return Color.Black; } }
        public Color PopupBottomPanelBackColor { get { return Color.White; } }

        /// <summary>
        /// RecCtrlBackColor is pure white while RecControlBacColor is 242, 242, 242 (0xFFF2F2F2).
        /// The two names differ only slightly, so check which one a control reads before changing
        /// either.
        /// </summary>
        public Color RecCtrlBackColor { get { return Color.White; } }
        public Color RecCtrlLeftBackColor { get { return Color.FromArgb(51, 51, 51); } }
        public Color RecControlBacColor { get { return Color.FromArgb(242, 242, 242); } }

        /// <summary>
        /// Hover color only; the checked and unchecked check box states are drawn from the CheckBox
        /// images further down, not from a color.
        /// </summary>
        public Color CheckBoxHoverForeColor { get { return Color.FromArgb(89, 126, 250); } }

        /// <summary>
        /// Plain separators use mid grey 127, 127, 127 and cannot be overridden, while the
        /// highlight variant below is virtual and can follow a subclass theme.
        /// </summary>
        public Color SeperatorColor { get { return Color.FromArgb(127, 127, 127); } }
        public virtual Color SeperatorHighlightColor { get { return Color.FromArgb(243, 96, 107); } }

        /// <summary>
        /// These four colors serve the edit control; the button border 248, 182, 187 is a paler
        /// tone close to MainThemeColor but is its own literal, so it does not follow an override
        /// of that property.
        /// </summary>
        public Color EditCtrlTopPanelBackColor { get { return Color.FromArgb(237, 237, 237); } }
        public Color EditCtrlTriangleColor { get { return Color.FromArgb(201, 201, 201); } }
        public Color EditCtrlBtnBorderColor { get { return Color.FromArgb(248, 182, 187); } }
        public Color EditCtrlSeperatorColor { get { return Color.FromArgb(178, 193, 200); } }

        /// <summary>
        /// The progress bar uses a light grey track (234, 234, 234) under a blue fill (11, 144,
        /// 211); both are fixed and non-virtual.
        /// </summary>
        public Color ProgressBackColor { get { return Color.FromArgb(234, 234, 234); } }
        public Color ProgressForeColor { get { return Color.FromArgb(11, 144, 211); } }

        /// <summary>
        /// Same triple, 253, 67, 67, as PlayerProgressSelectedColor, so a selected region and a
        /// selected player span share one red unless one literal is changed.
        /// </summary>
        public Color SelectedRegionBorderColor { get { return Color.FromArgb(253, 67, 67); } }

        public Color CDTextColor { get { return Color.White; } }

        /// <summary>
        /// The player colors run from the dark track (69, 69, 69) to the wave (106, 105, 110), a
        /// pink highlighted wave, a red selection and a white current-position color.
        /// </summary>
        public Color PlayerTotalDurationColor { get { return Color.FromArgb(153, 153, 153); } }
        public Color PlayerProgressBackColor { get { return Color.FromArgb(69, 69, 69); } }
        public Color PlayerProgressWaveColor { get { return Color.FromArgb(106, 105, 110); } }
        public Color PlayerProgressHighlightWaveColor { get { return Color.FromArgb(254, 180, 180); } }
        public Color PlayerProgressSelectedColor { get { return Color.FromArgb(253, 67, 67); } }
        public Color PlayerProgressCurrentColor { get { return Color.White; } }

        /// <summary>
        /// Menu hover background 254, 239, 240 (0xFFFEEFF0) is a very pale red next to the white
        /// popup background.
        /// </summary>
        public Color MainMenuHoverBackColor { get { return Color.FromArgb(254, 239, 240); } }
        public Color TablePageTilteColor { get { return Color.FromArgb(102, 102, 102); } }
        #endregion Color

        #region Image
        #region 主窗口头部
        /// <summary>
        /// Image getters keep nothing; each read goes back to ResShowMore, so whether repeated
        /// reads share one Image instance, and who disposes it, is decided there. Most controls
        /// come as Normal, Hover and Down triples like this one.
        /// </summary>
        public Image MainWinHeaderMinButtonNormal { get { return ResShowMore.min_x2; } }
        public Image MainWinHeaderMinButtonHover { get { return ResShowMore.min_hover_x2; } }
        public Image MainWinHeaderMinButtonDown { get { return ResShowMore.min_down_x2; } }

        /// <summary>
        /// Max and Restore are separate triples; the table does not choose between them, so the
        /// header code must swap sets when the window state changes.
        /// </summary>
        public Image MainWinHeaderMaxButtonNormal { get { return ResShowMore.max_x2; } }
        public Image MainWinHeaderMaxButtonHover { get { return ResShowMore.max_hover_x2; } }
        public Image MainWinHeaderMaxButtonDown { get { return ResShowMore.max_down_x2; } }

        public Image MainWinHeaderRestoreButtonNormal { get { return ResShowMore.restore_x2; } }
        public Image MainWinHeaderRestoreButtonHover { get { return ResShowMore.restore_hover_x2; } }
        public Image MainWinHeaderRestoreButtonDown { get { return ResShowMore.restore_down_x2; } }

        /// <summary>
        /// Header close uses the close_x2 family, while the popup close button below uses
        /// window_close_x2, so changing one does not restyle the other.
        /// </summary>
        public Image MainWinHeaderCloseButtonNormal { get { return ResShowMore.close_x2; } }
        public Image MainWinHeaderCloseButtonHover { get { return ResShowMore.close_hover_x2; } }
        public Image MainWinHeaderCloseButtonDown { get { return ResShowMore.close_down_x2; } }
        #endregion Main Window Header
        #region 背景和小尾
        /// <summary>
        /// Popup close triple; its Normal image is also returned by SelRegionMultiply, so editing
        /// window_close_x2 in ResShowMore changes both places.
        /// </summary>
        public Image PopupCloseButtonNormal { get { return ResShowMore.window_close_x2; } }
        public Image PopupCloseButtonHover { get { return ResShowMore.window_close_hover_x2; } }
        public Image PopupCloseButtonDown { get { return ResShowMore.window_close_down_x2; } }

        /// <summary>
        /// Four tail images cover top and bottom in white and blue; the caller picks the edge and
        /// color, and the table supplies no combined lookup.
        /// </summary>
        public Image PopupBottomTailWhite { get { return ResShowMore.bottom_tail_white; } }
        public Image PopupBottomTailBlue { get { return ResShowMore.bottom_tail_blue; } }
        public Image PopupTopTailWhite { get { return ResShowMore.top_tail_white; } }
        public Image PopupTopTailBlue { get { return ResShowMore.top_tail_blue; } }

        public Image RecCtrlLeftArc { get { return ResShowMore.top_tail_blue; } }
        #endregion

        #region 录制控制器
        /// <summary>
        /// Start, Pause, Resume and Stop each have their own triple; Resume and Stop sit in the
        /// account region further down.
        /// </summary>
        public Image RecStartNormal { get { return ResShowMore.REC_x2; } }
        public Image RecStartHover { get { return ResShowMore.REC_hover_x2; } }
        public Image RecStartDown { get { return ResShowMore.REC_down_x2; } }

        /// <summary>
        /// The pause resources end in _2x while the start resources end in _x2; both spellings
        /// appear in ResShowMore and must be used exactly as they are.
        /// </summary>
        public Image RecPauseNormal { get { return ResShowMore.pauseRec_2x; } }
        public Image RecPauseHover { get { return ResShowMore.pauseRec_hover_2x; } }
        public Image RecPauseDown { get { return ResShowMore.pauseRec_down_2x; } }

        /// <summary>
        /// The type, audio and webcam choose buttons each supply a full triple, so any of them can
        /// be used by the same three-state button code.
        /// </summary>
        public Image RecTypeChooseNormal { get { return ResShowMore.select_display_x2; } }
        public Image RecTypeChooseHover { get { return ResShowMore.select_display_hover_x2; } }
        public Image RecTypeChooseDown { get { return ResShowMore.select_display_down_x2; } }

        public Image RecAudioChooseNormal { get { return ResShowMore.micphone_set_x2; } }
        public Image RecAudioChooseHover { get { return ResShowMore.micphone_set_hover_x2; } }
        public Image RecAudioChooseDown { get { return ResShowMore.micphone_set_down_x2; } }

        public Image RecWebcamChooseNormal { get { return ResShowMore.webcam_set_x2; } }
        public Image RecWebcamChooseHover { get { return ResShowMore.webcam_set_hover_x2; } }
        public Image RecWebcamChooseDown { get { return ResShowMore.webcam_set_down_x2; } }

        /// <summary>
        /// Fullscreen and UnFullscreen are two triples; as with Max and Restore, the caller swaps
        /// sets to reflect the current state.
        /// </summary>
        public Image RecFullscreenNormal { get { return ResShowMore.fullscreen_x2; } }
        public Image RecFullscreenHover { get { return ResShowMore.fullscreen_hover_x2; } }
        public Image RecFullscreenDown { get { return ResShowMore.fullscreen_down_x2; } }

        public Image RecUnFullscreenNormal { get { return ResShowMore.orscreen_x2; } }
        public Image RecUnFullscreenHover { get { return ResShowMore.orscreen_hover_x2; } }
        public Image RecUnFullscreenDown { get { return ResShowMore.orscreen_down_x2; } }

        public Image RecSetNormal { get { return ResShowMore.set_x2; } }
        public Image RecSetHover { get { return ResShowMore.set_hover_x2; } }
        public Image RecSetDown { get { return ResShowMore.set_down_x2; } }

        /// <summary>
        /// Add and Remove webcam are paired triples, and so are Show and Hide below; each pair is
        /// toggled by the caller, not by the table.
        /// </summary>
        public Image RecAddCamNormal { get { return ResShowMore.add_webcam_x2; } }
        public Image RecAddCamHover { get { return ResShowMore.add_webcam_hover_x2; } }
        public Image RecAddCamDown { get { return ResShowMore.add_webcam_down_x2; } }

        public Image RecRemoveCamNormal { get { return ResShowMore.none_webcam_x2; } }
        public Image RecRemoveCamHover { get { return ResShowMore.none_webcam_hover_x2; } }
        public Image RecRemoveCamDown { get { return ResShowMore.none_webcam_down_x2; } }

        public Image RecShowCamNormal { get { return ResShowMore.webcam_see_x2; } }
        public Image RecShowCamHover { get { return ResShowMore.webcam_see_hover_x2; } }
        public Image RecShowCamDown { get { return ResShowMore.webcam_see_down_x2; } }

        public Image RecHideCamNormal { get { return ResShowMore.webcam_unsee_x2; } }
        public Image RecHideCamHover { get { return ResShowMore.webcam_unsee_hover_x2; } }
        public Image RecHideCamDown { get { return ResShowMore.webcam_unsee_down_x2; } }


        /// <summary>
        /// Edit, Cancel and Done complete the recording controller's set of three-state buttons.
        /// </summary>
        public Image RecEditNormal { get { return ResShowMore.edit_x2; } }
        public Image RecEditHover { get { return ResShowMore.edit_hover_x2; } }
        public Image RecEditDown { get { return ResShowMore.edit_down_x2; } }

        public Image RecCancelNormal { get { return ResShowMore.cancel_x2; } }
        public Image RecCancelHover { get { return ResShowMore.cancel_hover_x2; } }
        public Image RecCancelDown { get { return ResShowMore.cancel_down_x2; } }

        public Image RecDoneNormal { get { return ResShowMore.done_x2; } }
        public Image RecDoneHover { get { return ResShowMore.done_hover_x2; } }
        public Image RecDoneDown { get { return ResShowMore.done_down_x2; } }

        /// <summary>
        /// Both states return down_arrow_x2, so a combo box that swaps arrows on hover draws the
        /// same image either way.
        /// </summary>
        public Image CboArrowNormal { get { return ResShowMore.down_arrow_x2; } }
        public Image CboArrowHover { get { return ResShowMore.down_arrow_x2; } }

        /// <summary>
        /// Reuses window_close_x2, the same resource as PopupCloseButtonNormal.
        /// </summary>
        public Image SelRegionMultiply { get { return ResShowMore.window_close_x2; } }

        /// <summary>
        /// Display, Webcam and iOS offer only Normal and Hover with no Down image, so a control
        /// expecting three states needs its own fallback for pressed.
        /// </summary>
        public Image DisplayNormal { get { return ResShowMore.display_x2; } }
        public Image DisplayHover { get { return ResShowMore.display_hover_x2; } }

        public Image WebcamNormal { get { return ResShowMore.webcam_x2; } }
        public Image WebcamHover { get { return ResShowMore.webcam_hover_x2; } }

        public Image iOSNormal { get { return ResShowMore.ios_x2; } }
        public Image iOSHover { get { return ResShowMore.ios_hover_x2; } }

        #endregion Recording Controller Buttons

        #region Popup window
        /// <summary>
        /// The check box has checked, unchecked and unchecked-hover images but no checked-hover
        /// image, so hovering a checked box has no image of its own here.
        /// </summary>
        public Image CheckBoxChecked { get { return ResShowMore.chked_x2; } }
        public Image CheckBoxUnChecked { get { return ResShowMore.chk_x2; } }
        public Image CheckBoxUnCheckedHover { get { return ResShowMore.chk_hover_x2; } }

        /// <summary>
        /// Of the options images only OptionsSet has a Down state; the record and general set
        /// images are Normal and Hover pairs.
        /// </summary>
        public Image OptionsRecordSetNormal { get { return ResShowMore.video_set_x2; } }
        public Image OptionsRecordSetHover { get { return ResShowMore.video_set_hover_x2; } }
        public Image OptionsGeneralSetNormal { get { return ResShowMore.gen_set_x2; } }
        public Image OptionsGeneralSetHover { get { return ResShowMore.gen_set_hover_x2; } }
        public Image OptionsSetNormal { get { return ResShowMore.opt_set_x2; } }
        public Image OptionsSetHover { get { return ResShowMore.opt_set_hover_x2; } }
        public Image OptionsSetDown { get { return ResShowMore.opt_set_down_x2; } }
        #endregion Popup window

        #region Pen panel image
        /// <summary>
        /// Each drawing tool has a Normal and Hover pair and no Down image, so the pen panel shows
        /// at most two looks per tool.
        /// </summary>
        public Image EditRectNormal { get { return ResShowMore.square_x2; } }
        public Image EditRectHover { get { return ResShowMore.square_hover_x2; } }

        public Image EditEllipseNormal { get { return ResShowMore.ellipse_x2; } }
        public Image EditEllipseHover { get { return ResShowMore.ellipse_hover_x2; } }

        public Image EditLineNormal { get { return ResShowMore.line_x2; } }
        public Image EditLineHover { get { return ResShowMore.line_hover_x2; } }

        public Image EditArrowNormal { get { return ResShowMore.arrow_x2; } }
        public Image EditArrowHover { get { return ResShowMore.arrow_hover_x2; } }

        public Image EditBrushNormal { get { return ResShowMore.brush_x2; } }
        public Image EditBrushHover { get { return ResShowMore.brush_hover_x2; } }

        public Image EditHighlighterNormal { get { return ResShowMore.marker_pen_x2; } }
        public Image EditHighlighterHover { get { return ResShowMore.marker_pen_hover_x2; } }

        public Image EditTextNormal { get { return ResShowMore.font_x2; } }
        public Image EditTextHover { get { return ResShowMore.font_hover_x2; } }

        public Image EditRedoNormal { get { return ResShowMore.back_x2; } }
        public Image EditRedoHover { get { return ResShowMore.back_hover_x2; } }

        public Image EditEraseNormal { get { return ResShowMore.eraser_x2; } }
        public Image EditEraseHover { get { return ResShowMore.eraser_hover_x2; } }

        /// <summary>
        /// The thin, middle and thick pen images come one per size with no hover variant.
        /// </summary>
        public Image EditThin { get { return ResShowMore.pen_small_x2; } }
        public Image EditMiddle { get { return ResShowMore.pen_middle_x2; } }
        public Image EditThick { get { return ResShowMore.pen_large_x2; } }
        #endregion Pen panel image
        #region Message Box
        /// <summary>
        /// Question (q_x2) is separate from MessageBoxQuestion and MessageBoxQuestion2 further
        /// down; all three are different resources.
        /// </summary>
        public Image Question { get { return ResShowMore.q_x2; } }
        #endregion
        #region Player Image
        /// <summary>
        /// Play and PlaySel are two full triples, letting the player show a different play button
        /// while a span is selected.
        /// </summary>
        public Image PlayerVideoPlayNormal { get { return ResShowMore.video_play_x2; } }
        public Image PlayerVideoPlayHover { get { return ResShowMore.video_play_hover_x2; } }
        public Image PlayerVideoPlayDown { get { return ResShowMore.video_play_down_x2; } }

        public Image PlayerVideoPlaySelNormal { get { return ResShowMore.video_play_sel_x2; } }
        public Image PlayerVideoPlaySelHover { get { return ResShowMore.video_play_sel_hover_x2; } }
        public Image PlayerVideoPlaySelDown { get { return ResShowMore.video_play_sel_down_x2; } }

        public Image PlayerVideoPauseNormal { get { return ResShowMore.video_stop_x2; } }
        public Image PlayerVideoPauseHover { get { return ResShowMore.video_stop_hover_x2; } }
        public Image PlayerVideoPauseDown { get { return ResShowMore.video_stop_down_x2; } }

        /// <summary>
        /// The save button triple is followed by Normal and Hover pairs for save-as and gif.
        /// </summary>
        public Image PlayerVideoSaveNormal { get { return ResShowMore.video_save_x2; } }
        public Image PlayerVideoSaveHover { get { return ResShowMore.video_save_hover_x2; } }
        public Image PlayerVideoSaveDown { get { return ResShowMore.video_save_down_x2; } }

        public Image SaveVideoFileNormal { get { return ResShowMore.save_as_x2; } }
        public Image SaveVideoFileHover { get { return ResShowMore.save_as_hover_x2; } }
        public Image SaveGifFileNormal { get { return ResShowMore.gif_x2; } }
        public Image SaveGifFileHover { get { return ResShowMore.gif_hover_x2; } }

        public Image ToEditorNormal { get { return ResShowMore.edit_video_x2; } }
        public Image ToEditorHover { get { return ResShowMore.edit_video_hover_x2; } }

        /// <summary>
        /// Each upload target has a Normal and Hover pair. UploadToShowmoreNormal is not virtual,
        /// so a subclass that overrides UploadToFirst still returns showmore_x2 here.
        /// </summary>
        public Image UploadToShowmoreNormal { get { return ResShowMore.showmore_x2; } }
        public Image UploadToShowmoreHover { get { return ResShowMore.showmore_hover_x2; } }
        public Image UploadToYouTubeNormal { get { return ResShowMore.YouTube_x2; } }
        public Image UploadToYouTubeHover { get { return ResShowMore.YouTube_hover_x2; } }
        public Image UploadToVimeoNormal { get { return ResShowMore.Vimeo_x2; } }
        public Image UploadToVimeoHover { get { return ResShowMore.Vimeo_hover_x2; } }
        public Image UploadToGoogleDriveNormal { get { return ResShowMore.Google_x2; } }
        public Image UploadToGoogleDriveHover { get { return ResShowMore.Google_hover_x2; } }
        public Image UploadToDropoxNormal { get { return ResShowMore.Dropbox_x2; } }
        public Image UploadToDropoxHover { get { return ResShowMore.Dropbox_hover_x2; } }
        public Image UploadToQGenNormal { get { return ResShowMore.qgen_x2; } }
        public Image UploadToQGenHover { get { return ResShowMore.qgen_hover_x2; } }

        /// <summary>
        /// Saving, saved and OK are single status images with no hover state.
        /// </summary>
        public Image VideoFileSaving { get { return ResShowMore.saved_x2; } }
        public Image VideoFileSaved { get { return ResShowMore.videoSaved_2x; } }
        public Image VideoFileOK { get { return ResShowMore.ok_done_x2; } }
        /// <summary>
        /// From here to the view images, every file action comes as a Normal and Hover pair; no
        /// Down image exists for them.
        /// </summary>
        public Image VideoFilePlayVideoNormal { get { return ResShowMore.videoPlay_2x; } }
        public Image VideoFilePlayVideoHover { get { return ResShowMore.videoPlay_hover_2x; } }
        public Image VideoFileUploadToCloudNormal { get { return ResShowMore.videoClound2_2x; } }
        public Image VideoFileUploadToCloudHover { get { return ResShowMore.videoClound2_hover_2x; } }
        public Image VideoFileEditVideoNormal { get { return ResShowMore.edit_video_file_x2; } }
        public Image VideoFileEditVideoHover { get { return ResShowMore.edit_video_file_hover_x2; } }
        public Image VideoFileBrowseFileNormal { get { return ResShowMore.videoOpenFolder_2x; } }
        public Image VideoFileBrowseFileHover { get { return ResShowMore.videoOpenFolder_hover_2x; } }
        public Image VideoFileCopyPathNormal { get { return ResShowMore.copy_path_x2; } }
        public Image VideoFileCopyPathHover { get { return ResShowMore.copy_path_hover_x2; } }
        public Image VideoFileViewNormal { get { return ResShowMore.view_x2; } }
        public Image VideoFileViewHover { get { return ResShowMore.view_hover_x2; } }


        /// <summary>
        /// The horizontal volume control is four separate images (background, back bar, fore bar,
        /// thumb); the caller lays them out, and the table fixes no sizes or offsets.
        /// </summary>
        public Image HVolumeBackground { get { return ResShowMore.volumn1_x2; } }
        public Image HVolumeBackBar { get { return ResShowMore.volumn_bar1_x2; } }
        public Image HVolumeForeBar { get { return ResShowMore.volumn_bar2_x2; } }
        public Image HVolumeThumb { get { return ResShowMore.volumn_control_x2; } }
        #endregion Player Image
        #region Recording Region Image
        /// <summary>
        /// Gripper images for sizing the recording region, one per direction plus ALL; the Cursor
        /// images below come from different resources (nesw, nwse, ns, we).
        /// </summary>
        public Image RegionSizingGripperALL { get { return ResShowMore.mouse_middle_x2; } }
        public Image RegionSizingGripperWE { get { return ResShowMore.left_right_x2; } }
        public Image RegionSizingGripperNS { get { return ResShowMore.top_bottom_x2; } }
        public Image RegionSizingGripperNESW { get { return ResShowMore.angle2_x2; } }
        public Image RegionSizingGripperNWSE { get { return ResShowMore.angle1_x2; } }


        /// <summary>
        /// Countdown back and eye are separate images that the caller combines.
        /// </summary>
        public Image CountDownBack { get { return ResShowMore.count_down_x2; } }
        public Image CountDownEye { get { return ResShowMore.count_down_y_x2; } }
        #endregion Recording Region Image
        #region Message box Image
        /// <summary>
        /// Error, question, warn and info have one image each; MessageBoxQuestion2 is an extra
        /// question image from question2_2x.
        /// </summary>
        public Image MessageBoxError { get { return ResShowMore.msgbox_error_x2; } }
        public Image MessageBoxQuestion { get { return ResShowMore.msgbox_question_x2; } }
        public Image MessageBoxWarn { get { return ResShowMore.msgbox_warn_x2; } }
        public Image MessageBoxInfo { get { return ResShowMore.msgbox_info_x2; } }

        public Image MessageBoxQuestion2 { get { return ResShowMore.question2_2x; } }
        #endregion Message Box Image
        #region Other
        public Image FontLabel { get { return ResShowMore.font_label_x2; } }

        /// <summary>
        /// Start and end grippers for the player selection each have Normal and Hover, matching the
        /// selected-span colors above.
        /// </summary>
        public Image PlayerSelectGripperStartNormal { get { return ResShowMore.left_dot_2x; } }
        public Image PlayerSelectGripperStartHover { get { return ResShowMore.left_dot_hover_2x; } }
        public Image PlayerSelectGripperEndNormal { get { return ResShowMore.right_dot_2x; } }
        public Image PlayerSelectGripperEndHover { get { return ResShowMore.right_dot_hover_2x; } }

        public Image ConnectWebcam { get { return ResShowMore.connect_webcam_x2; } }

        /// <summary>
        /// Select-folder and open-folder triples here use the select_folder and open_folder
        /// resources; the OpenFolder, OpenFolderhover and OpenFolderdown members further down read
        /// different openFolder_2x resources.
        /// </summary>
        public Image ButtonSelectFolderNormal { get { return ResShowMore.select_folder_x2; } }
        public Image ButtonSelectFolderHover { get { return ResShowMore.select_folder_hover_x2; } }
        public Image ButtonSelectFolderDown { get { return ResShowMore.select_folder_down_x2; } }

        public Image ButtonOpenFolderNormal { get { return ResShowMore.open_folder_x2; } }
        public Image ButtonOpenFolderHover { get { return ResShowMore.open_folder_hover_x2; } }
        public Image ButtonOpenFolderDown { get { return ResShowMore.open_folder_down_x2; } }

        /// <summary>
        /// The cursor images read resources named without the _x2 or _2x suffix.
        /// </summary>
        public Image CursorSizeNESW { get { return ResShowMore.nesw; } }
        public Image CursorSizeNWSE { get { return ResShowMore.nwse; } }
        public Image CursorSizeNS { get { return ResShowMore.ns; } }
        public Image CursorSizeWE { get { return ResShowMore.we; } }

        public Image RegionMoveBack { get { return ResShowMore.region_moving; } }

        public Image NoSound { get { return ResShowMore.no_sound_x2; } }
        public Image ToolFormGripper { get { return ResShowMore.move_x2; } }

        /// <summary>
        /// One image per tray menu entry: start, stop, pause, toolbar, support, about and exit.
        /// </summary>
        public Image NotifyIconMenuStart { get { return ResShowMore.bar_start_x2; } }
        public Image NotifyIconMenuStop { get { return ResShowMore.bar_stop_x2; } }
        public Image NotifyIconMenuPause { get { return ResShowMore.bar_pause_x2; } }
        public Image NotifyIconMenuToolbar { get { return ResShowMore.bar_toolbar_x2; } }
        public Image NotifyIconMenuSupport { get { return ResShowMore.support_x2; } }
        public Image NotifyIconMenuAbout { get { return ResShowMore.about_x2; } }
        public Image NotifyIconMenuExit { get { return ResShowMore.bar_exit_x2; } }

        /// <summary>
        /// Fullscreen-play and exit-fullscreen-play are two triples, swapped by the player as with
        /// the recording controller's fullscreen pair.
        /// </summary>
        public Image ButtonFullscreenPlayNormal { get { return ResShowMore.all_screen_x2; } }
        public Image ButtonFullscreenPlayHover { get { return ResShowMore.all_screen_hover_x2; } }
        public Image ButtonFullscreenPlayDown { get { return ResShowMore.all_screen_down_x2; } }

        public Image ButtonUnFullscreenPlayNormal { get { return ResShowMore.screen_in_x2; } }
        public Image ButtonUnFullscreenPlayHover { get { return ResShowMore.screen_in_hover_x2; } }
        public Image ButtonUnFullscreenPlayDown { get { return ResShowMore.screen_in_down_x2; } }
        #endregion Other

        /// <summary>
        /// Helper, Apps and Min buttons each supply a full triple for the same three-state button
        /// code.
        /// </summary>
        public Image ButtonHelperNormal { get { return ResShowMore.help_x2; } }
        public Image ButtonHelperHover { get { return ResShowMore.help_hover_x2; } }
        public Image ButtonHelperDown { get { return ResShowMore.help_down_x2; } }
        
        public Image ButtonAppsNormal { get { return ResShowMore.apps_x2; } }
        public Image ButtonAppsHover { get { return ResShowMore.apps_hover_x2; } }
        public Image ButtonAppsDown { get { return ResShowMore.apps_down_x2; } }

        public Image ButtonMinNormal { get { return ResShowMore.btn_min_x2; } }
        public Image ButtonMinHover { get { return ResShowMore.btn_min_hover_x2; } }
        public Image ButtonMinDown { get { return ResShowMore.btn_min_down_x2; } }

        public Image HotFire { get { return ResShowMore.fire_x2; } }

        /// <summary>
        /// Each of these entries has a Normal and Hover pair and no Down image.
        /// </summary>
        public Image FreeScreenCaptureNormal { get { return ResShowMore.Screen_Capture_x2; } }
        public Image FreeScreenCaptureHover { get { return ResShowMore.Screen_Capture_hover_x2; } }
        
        public Image FreeOnlineAudioRecorderNormal { get { return ResShowMore.free_audio_recorder_x2; } }
        public Image FreeOnlineAudioRecorderHover { get { return ResShowMore.free_audio_recorder_hover_x2; } }
        
        public Image FreeOnlineVideoDownloaderNormal { get { return ResShowMore.Onlinevideodownload_x2; } }
        public Image FreeOnlineVideoDownloaderHover { get { return ResShowMore.Onlinevideodownload_hover_x2; } }
        
        public Image FreeOnlineVideoConverterNormal { get { return ResShowMore.Onlinevideoconvert_x2; } }
        public Image FreeOnlineVideoConverterHover { get { return ResShowMore.Onlinevideoconvert_hover_x2; } }
        
        public Image PhoneManagerNormal { get { return ResShowMore.phonemanage_x2; } }
        public Image PhoneManagerHover { get { return ResShowMore.phonemanage_hover_x2; } }

        /// <summary>
        /// Virtual, so a subclass can return a different large logo while keeping every other
        /// image.
        /// </summary>
        public virtual Image LargeLogo { get { return ResShowMore.logo256; } }
        #region account
        /// <summary>
        /// Account, message, more, settings and feedback each come as full triples that end in _2x.
        /// </summary>
        public Image ButtonAccountNormal { get { return ResShowMore.account_2x; } }
        public Image ButtonAccountHover { get { return ResShowMore.account_hover_2x; } }
        public Image ButtonAccountDown { get { return ResShowMore.account_down_2x; } }

        public Image ButtonMessageNormal { get { return ResShowMore.message_2x; } }
        public Image ButtonMessageHover { get { return ResShowMore.message_hover_2x; } }
        public Image ButtonMessageDown { get { return ResShowMore.message_down_2x; } }

        public Image ButtonMoreNormal { get { return ResShowMore.more_2x; } }
        public Image ButtonMoreHover { get { return ResShowMore.more_hover_2x; } }
        public Image ButtonMoreDown { get { return ResShowMore.more_down_2x; } }

        public Image MiSettingsNormal { get { return ResShowMore.settings_2x; } }
        public Image MiSettingsHover { get { return ResShowMore.settings_hover_2x; } }
        public Image MiSettingsDown { get { return ResShowMore.settings_down_2x; } }

        public Image MiFeedbackNormal { get { return ResShowMore.feedback_2x; } }
        public Image MiFeedbackHover { get { return ResShowMore.feedback_hover_2x; } }
        public Image MiFeedbackDown { get { return ResShowMore.feedback_down_2x; } }

        public Image RecResumeNormal { get { return ResShowMore.resumeRec_2x; } }
        public Image RecResumeHover { get { return ResShowMore.resumeRec_hover_2x; } }
        public Image RecResumeDown { get { return ResShowMore.resumeRec_down_2x; } }

        public Image RecStopNormal { get { return ResShowMore.stopRec_2x; } }
        public Image RecStopHover { get { return ResShowMore.stopRec_hover_2x; } }
        public Image RecStopDown { get { return ResShowMore.stopRec_down_2x; } }


        /// <summary>
        /// The default avatar is one image, with no hover or down state.
        /// </summary>
        public Image AccountAvatarDefault { get { return ResShowMore.cute_avatar_2x; } }

        #endregion account

        /// <summary>
        /// Share, save and cloud buttons are triples; ButtonVideoToClound* reads the videoToCloud
        /// resources, so the member and resource names are spelled differently.
        /// </summary>
        public Image ButtonVideoToShareNormal { get { return ResShowMore.videoToShare_2x; } }
        public Image ButtonVideoToShareHover { get { return ResShowMore.videoToShare_hover_2x; } }
        public Image ButtonVideoToShareDown { get { return ResShowMore.videoToShare_down_2x; } }

        public Image ButtonVideoToSaveNormal { get { return ResShowMore.videoToSave_2x; } }
        public Image ButtonVideoToSaveHover { get { return ResShowMore.videoToSave_hover_2x; } }
        public Image ButtonVideoToSaveDown { get { return ResShowMore.videoToSave_down_2x; } }

        public Image ButtonVideoToCloundNormal { get { return ResShowMore.videoToCloud_2x; } }
        public Image ButtonVideoToCloundHover { get { return ResShowMore.videoToCloud_hover_2x; } }
        public Image ButtonVideoToCloundDown { get { return ResShowMore.videoToCloud_down_2x; } }

        /// <summary>
        /// InfoTip has a full triple while AccountTip is a single image.
        /// </summary>
        public Image AccountTip { get { return ResShowMore.account_tip_2x; } }
        public Image InfoTipNormal { get { return ResShowMore.info_2x; } }
        public Image InfoTipHover { get { return ResShowMore.info_hover_2x; } }
        public Image InfoTipDown { get { return ResShowMore.info_down_2x; } }

        /// <summary>
        /// Player tip images: the first tip has an arrow and a button, and the second adds a hand,
        /// left and right arrows and two numbered pages.
        /// </summary>
        public Image PlayerTipArrow { get { return ResShowMore.playerTipArrow_2x; } }
        public Image PlayerTipButton { get { return ResShowMore.playerTipButton_2x; } }

        public Image AccountLimit { get { return ResShowMore.account_limit_2x; } }
        public Image AccountRight { get { return ResShowMore.account_right_2x; } }
        public Image AcoountLock { get { return ResShowMore.account_trial_2x; } }

        public Image PlayerTip2Button { get { return ResShowMore.iSee_2x; } }
        public Image PlayerTip2Hand { get { return ResShowMore.handtip_2x; } }
        public Image PlayerTip2LeftArrow { get { return ResShowMore.tiparrowleft_2x; } }
        public Image PlayerTip2RightArrow { get { return ResShowMore.tiparrowright_2x; } }
        public Image PlayerTip2One { get { return ResShowMore.tip1_2x; } }
        public Image PlayerTip2Two { get { return ResShowMore.tip2_2x; } }

        /// <summary>
        /// From here the naming changes: the base name is the normal image and the hover and down
        /// variants append lowercase hover and down, as in ArrowList, ArrowListhover and
        /// ArrowListdown.
        /// </summary>
        public Image ArrowListdown { get { return ResShowMore.arrowList_down_2x; } }
        public Image ArrowListhover { get { return ResShowMore.arrowList_hover_2x; } }
        public Image ArrowList { get { return ResShowMore.arrowList_2x; } }
        public Image Cpkjbz { get { return ResShowMore.cpkjbz_2x; } }
        public Image ManagerVideodown { get { return ResShowMore.managerVideo_down_2x; } } //2X
        public Image ManagerVideohover { get { return ResShowMore.managerVideo_hover_2x; } } //2X
        public Image ManagerVideo { get { return ResShowMore.managerVideo_2x; } } //2X
        public Image OpenFolderdown { get { return ResShowMore.openFolder_down_2x; } } //2X
        public Image OpenFolderhover { get { return ResShowMore.openFolder_hover_2x; } } //2X
        public Image OpenFolder { get { return ResShowMore.openFolder_2x; } } //2X
        public Image SaveLocaldown { get { return ResShowMore.saveLocal_down_2x; } } //2X
        public Image SaveLocalhover { get { return ResShowMore.saveLocal_hover_2x; } } //2X
        public Image SaveLocal { get { return ResShowMore.saveLocal_2x; } } //2X
        /// <summary>
        /// SaveLocalBig is a single larger companion to the SaveLocal triple, with no hover or down
        /// variant.
        /// </summary>
        public Image SaveLocalBig { get { return ResShowMore.saveLocalBig_2x; } } //2X
        public Image TopClosedown { get { return ResShowMore.topClose_down_2x; } } //2X
        public Image TopClosehover { get { return ResShowMore.topClose_hover_2x; } } //2X
        public Image TopClose { get { return ResShowMore.topClose_2x; } } //2X
        public Image TopIconSave { get { return ResShowMore.topIconSave_2x; } } //2X
        public Image TopIconUpload { get { return ResShowMore.topIconUpload_2x; } } //2X
        public Image Uploaddown { get { return ResShowMore.upload_down_2x; } } //2X
        public Image Uploadhover { get { return ResShowMore.upload_hover_2x; } } //2X
        public Image Upload { get { return ResShowMore.upload_2x; } } //2X
        public Image UploadOK { get { return ResShowMore.uploadOK_2x; } } //2X
        public Image VideoSaveOK { get { return ResShowMore.videoSaveOK_2x; } } //2X
        public Image ViewCodedown { get { return ResShowMore.viewCode_down_2x; } } //2X
        public Image ViewCodehover { get { return ResShowMore.viewCode_hover_2x; } } //2X
        public Image ViewCode { get { return ResShowMore.viewCode_2x; } } //2X
        public Image ViewVideodown { get { return ResShowMore.viewVideo_down_2x; } } //2X
        public Image ViewVideohover { get { return ResShowMore.viewVideo_hover_2x; } } //2X
        public Image ViewVideo { get { return ResShowMore.viewVideo_2x; } } //2X
        /// <summary>
        /// Vip, VipB, Checked and Uncheck are single images; Checked and Uncheck are separate from
        /// CheckBoxChecked and CheckBoxUnChecked above.
        /// </summary>
        public Image Vip { get { return ResShowMore.vip_2x; } } //2X
        public Image VipB { get { return ResShowMore.vipb_2x; } } //2X
        public Image Checked { get { return ResShowMore.checked_2x; } } //2X
        public Image Uncheck { get { return ResShowMore.uncheck_2x; } } //2X

        /// <summary>
        /// FullLogo, UploadToFirst and UploadToFirstHover are virtual. Override the upload pair
        /// together, or the hover image will still come from this class.
        /// </summary>
        public virtual Image FullLogo { get { return ResShowMore.showmoreLogo_2x; } }
        public virtual Image UploadToFirst { get { return ResShowMore.showMore_2x; } }
        public virtual Image UploadToFirstHover { get { return ResShowMore.showMoreHover_2x; } }
        /// <summary>
        /// This second set of service images reads resources such as youtube_2x and dropbox_2x,
        /// which differ from the UploadTo* members above, so restyling one set leaves the other
        /// unchanged.
        /// </summary>
        public Image Saving { get { return ResShowMore.saving_2x; } }
        public Image Dropbox { get { return ResShowMore.dropbox_2x; } }
        public Image DropboxHover { get { return ResShowMore.dropboxHover_2x; } }
        public Image Googledrive { get { return ResShowMore.googledrive_2x; } }
        public Image GoogledriveHover { get { return ResShowMore.googledriveHover_2x; } }
        public Image Vimeo { get { return ResShowMore.vimeo_2x; } }
        public Image VimeoHover { get { return ResShowMore.vimeoHover_2x; } }
        public Image Youtube { get { return ResShowMore.youtube_2x; } }
        public Image YoutubeHover { get { return ResShowMore.youtubeHover_2x; } }

        /// <summary>
        /// Virtual, so a subclass can supply its own print logo.
        /// </summary>
        public virtual Image LogoPrint { get { return ResShowMore.logoPrint; } }
        #endregion Image

        #region Icon
        /// <summary>
        /// All four icons are virtual but independent, so a subclass that overrides only AppIcon
        /// still inherits the paused, recording and idle icons from this class.
        /// </summary>
        public virtual Icon AppIcon { get { return ResShowMore.show_more; } }
        public virtual Icon PausedIcon { get { return ResShowMore.notify_paused; } }
        public virtual Icon Recording { get { return ResShowMore.notify_recording; } }
        public virtual Icon Unrecord { get { return ResShowMore.notify; } }
        #endregion Icon
    }
}
