/*
 * Supplies the default colors and artwork for the recorder's interface through IResTable. Each
 * member is a read-only property: its getter either builds a fixed System.Drawing.Color or passes
 * back a static member of ResShowMore. The class has no fields, so nothing is cached or shared
 * between calls, each read goes back to its source, and the getters can be read in any order. The
 * virtual members (theme color, separator highlight, logos, the upload-to-first pair and the four
 * icons) are the only points a derived table can override; every other value is fixed for all
 * instances. Most button artwork comes in Normal, Hover and Down sets named after the mouse states
 * of one control.
 */
using System.Drawing;
using System.Windows;
using Zenvitor.OnlineRecorder.Resource;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// The class has no access modifier, so it is internal to its assembly. It is not sealed, which
    /// is what lets the virtual members be overridden. It implements IResTable implicitly: any
    /// public property whose name and type match an interface member serves as that member's
    /// implementation. Renaming a property here, including the oddly spelled ones, breaks that
    /// match unless the interface is renamed with it.
    /// </summary>
    class NormalCustomResTable : IResTable
    {
        #region IResTable 成员

        /// <summary>
        /// This is virtual, so a derived table can replace the accent color. FromArgb with three
        /// arguments takes red, green and blue and sets alpha to 255, so the result is opaque;
        /// ToArgb() on it gives 0xFFF3606B. SeperatorHighlightColor builds the same value from its
        /// own literal rather than reading this property. A subclass that overrides only this one
        /// therefore leaves the separator highlight at 243,96,107.
        /// </summary>
        public virtual Color MainThemeColor
        {
            get { return Color.FromArgb(243, 96, 107); }
        }


        /// <summary>
        /// Each read builds a new Color value. Color is a struct and no lookup takes place, so
        /// repeated reads cost nothing notable. RecCtrlLeftBackColor returns the same 51,51,51, but
        /// as a separate literal, so changing one does not move the other.
        /// </summary>
        public Color ContentForeColor
        {
            get { return Color.FromArgb(51, 51, 51); }
        }


        /// <summary>
        /// The value is opaque 251,70,71. It is close to MainThemeColor but not equal to it, so ==
        /// between the two is false.
        /// </summary>
        public Color ContentHighlightForeColor
        {
            get { return Color.FromArgb(251, 70, 71); }
        }


        /// <summary>
        /// This returns the named known color Black. System.Drawing.Color equality also compares
        /// the name and known-color state, so Color.Black == Color.FromArgb(0, 0, 0) is false even
        /// though both give ToArgb() 0xFF000000. Compare ToArgb() values when matching colors from
        /// this table against colors built elsewhere.
        /// </summary>
        public Color MainWinHeaderBackColor
        {
            get { return Color.Black; }
        }


        public Color MainWinHeaderForeColor
        {
            get { return Color.White; }
        }


        /// <summary>
        /// This is the same named Black as MainWinHeaderBackColor, so the header and bottom strip
        /// compare equal. The two are separate getters, so editing one does not change the other.
        /// </summary>
        public Color MainWinBottomBackColor
        {
            get { return Color.Black; }
        }


        /// <summary>
        /// Popups are fixed here as White background with Black text, and PopupBottomPanelBackColor
        /// repeats White on its own. None of these three members is virtual, so a derived table
        /// cannot override them.
        /// </summary>
        public Color PopupWinBackColor
        {
            get { return Color.White; }
        }


        public Color PopupWinForeColor
        {
            get { return Color.Black; }
        }


        public Color PopupBottomPanelBackColor
        {
            get { return Color.White; }
        }


        /// <summary>
        /// The recording control has a White body. RecCtrlLeftBackColor (51,51,51) and
        /// RecControlBacColor (242,242,242) are separate members with their own values.
        /// </summary>
        public Color RecCtrlBackColor
        {
            get { return Color.White; }
        }


        public Color RecCtrlLeftBackColor
        {
            get { return Color.FromArgb(51, 51, 51); }
        }


        /// <summary>
        /// 242 on every channel gives ToArgb() 0xFFF2F2F2. Equal red, green and blue make a gray
        /// that is close to White but does not compare equal to it.
        /// </summary>
        public Color RecControlBacColor
        {
            get { return Color.FromArgb(242, 242, 242); }
        }


        /// <summary>
        /// The value is opaque 89,126,250. It is not computed from MainThemeColor, so theme
        /// overrides do not reach it.
        /// </summary>
        public Color CheckBoxHoverForeColor
        {
            get { return Color.FromArgb(89, 126, 250); }
        }


        /// <summary>
        /// The plain separator uses 127 on every channel. Only the highlight variant below is
        /// virtual.
        /// </summary>
        public Color SeperatorColor
        {
            get { return Color.FromArgb(127, 127, 127); }
        }


        /// <summary>
        /// This is virtual and defaults to 243,96,107, the same triple as MainThemeColor, written
        /// as its own literal. A theme subclass that wants both to change must override both.
        /// </summary>
        public virtual Color SeperatorHighlightColor
        {
            get { return Color.FromArgb(243, 96, 107); ; }
        }


        /// <summary>
        /// The edit-control colors are independent opaque literals. EditCtrlBtnBorderColor
        /// (248,182,187) is not computed from MainThemeColor and none of these four is virtual, so
        /// overriding the theme color leaves them unchanged.
        /// </summary>
        public Color EditCtrlTopPanelBackColor
        {
            get { return Color.FromArgb(237, 237, 237); }
        }


        public Color EditCtrlTriangleColor
        {
            get { return Color.FromArgb(201, 201, 201); }
        }


        public Color EditCtrlBtnBorderColor
        {
            get { return Color.FromArgb(248, 182, 187); }
        }


        public Color EditCtrlSeperatorColor
        {
            get { return Color.FromArgb(178, 193, 200); }
        }


        /// <summary>
        /// Back 234,234,234 and fore 11,144,211 form the generic progress pair. Both are
        /// non-virtual literals.
        /// </summary>
        public Color ProgressBackColor
        {
            get { return Color.FromArgb(234, 234, 234); }
        }


        public Color ProgressForeColor
        {
            get { return Color.FromArgb(11, 144, 211); }
        }


        /// <summary>
        /// This is the same 253,67,67 as PlayerProgressSelectedColor, again as separate literals.
        /// Changing one does not keep the two in step.
        /// </summary>
        public Color SelectedRegionBorderColor
        {
            get { return Color.FromArgb(253, 67, 67); }
        }


        /// <summary>
        /// This returns the named known color White, with the same equality rule as the other named
        /// colors here.
        /// </summary>
        public Color CDTextColor
        {
            get { return Color.White; }
        }


        /// <summary>
        /// The player colors are fixed literals: total duration uses 153 on every channel. The
        /// progress set below runs from 69,69,69 for the back, through 106,105,110 for the wave and
        /// 254,180,180 for the highlighted wave, to 253,67,67 for the selection and White for the
        /// current marker.
        /// </summary>
        public Color PlayerTotalDurationColor
        {
            get { return Color.FromArgb(153, 153, 153); }
        }


        public Color PlayerProgressBackColor
        {
            get { return Color.FromArgb(69, 69, 69); }
        }


        public Color PlayerProgressWaveColor
        {
            get { return Color.FromArgb(106, 105, 110); }
        }


        public Color PlayerProgressHighlightWaveColor
        {
            get { return Color.FromArgb(254, 180, 180); }
        }


        public Color PlayerProgressSelectedColor
        {
            get { return Color.FromArgb(253, 67, 67); }
        }


        public Color PlayerProgressCurrentColor
        {
            get { return Color.White; }
        }


        /// <summary>
        /// The value is opaque 254,239,240. Like the other menu and page colors it is not virtual.
        /// </summary>
        public Color MainMenuHoverBackColor
        {
            get { return Color.FromArgb(254, 239, 240); }
        }


        /// <summary>
        /// The value is 102 on every channel. The property name is used as spelled, since IResTable
        /// maps by name.
        /// </summary>
        public Color TablePageTilteColor
        {
            get { return Color.FromArgb(102, 102, 102); }
        }


        /// <summary>
        /// From here on the image properties forward straight to static members of ResShowMore with
        /// no logic of their own. This class does no null check, copy or caching, so the caller
        /// receives whatever object ResShowMore returns on that access, with whatever lifetime it
        /// has. The min, max, restore and close sets each map to a base resource name plus _hover
        /// and _down suffixes.
        /// </summary>
        public System.Drawing.Image MainWinHeaderMinButtonNormal
        {
            get { return ResShowMore.min; }
        }


        public System.Drawing.Image MainWinHeaderMinButtonHover
        {
            get { return ResShowMore.min_hover; }
        }


        public System.Drawing.Image MainWinHeaderMinButtonDown
        {
            get { return ResShowMore.min_down; }
        }


        public System.Drawing.Image MainWinHeaderMaxButtonNormal
        {
            get { return ResShowMore.max; }
        }


        public System.Drawing.Image MainWinHeaderMaxButtonHover
        {
            get { return ResShowMore.max_hover; }
        }


        public System.Drawing.Image MainWinHeaderMaxButtonDown
        {
            get { return ResShowMore.max_down; }
        }


        /// <summary>
        /// Restore has its own triad (restore, restore_hover, restore_down) separate from max.
        /// Replacing max artwork does not affect it.
        /// </summary>
        public System.Drawing.Image MainWinHeaderRestoreButtonNormal
        {
            get { return ResShowMore.restore; }
        }


        public System.Drawing.Image MainWinHeaderRestoreButtonHover
        {
            get { return ResShowMore.restore_hover; }
        }


        public System.Drawing.Image MainWinHeaderRestoreButtonDown
        {
            get { return ResShowMore.restore_down; }
        }


        /// <summary>
        /// The main-window close triad reads close*. It is a different set from the popup close
        /// triad below, which reads window_close*.
        /// </summary>
        public System.Drawing.Image MainWinHeaderCloseButtonNormal
        {
            get { return ResShowMore.close; }
        }


        public System.Drawing.Image MainWinHeaderCloseButtonHover
        {
            get { return ResShowMore.close_hover; }
        }


        public System.Drawing.Image MainWinHeaderCloseButtonDown
        {
            get { return ResShowMore.close_down; }
        }


        /// <summary>
        /// This reads window_close, the same resource SelRegionMultiply returns. Replacing that
        /// resource changes the popup close button and the selection-region image together.
        /// </summary>
        public System.Drawing.Image PopupCloseButtonNormal
        {
            get { return ResShowMore.window_close; }
        }


        public System.Drawing.Image PopupCloseButtonHover
        {
            get { return ResShowMore.window_close_hover; }
        }


        public System.Drawing.Image PopupCloseButtonDown
        {
            get { return ResShowMore.window_close_down; }
        }


        /// <summary>
        /// The four tail images cover white and blue, bottom and top. PopupTopTailBlue shares
        /// top_tail_blue with RecCtrlLeftArc.
        /// </summary>
        public System.Drawing.Image PopupBottomTailWhite
        {
            get { return ResShowMore.bottom_tail_white; }
        }


        public System.Drawing.Image PopupBottomTailBlue
        {
            get { return ResShowMore.bottom_tail_blue; }
        }


        public System.Drawing.Image PopupTopTailWhite
        {
            get { return ResShowMore.top_tail_white; }
        }


        public System.Drawing.Image PopupTopTailBlue
        {
            get { return ResShowMore.top_tail_blue; }
        }


        /// <summary>
        /// This returns top_tail_blue, the same resource as PopupTopTailBlue. No separate arc
        /// resource is read by this table.
        /// </summary>
        public System.Drawing.Image RecCtrlLeftArc
        {
            get { return ResShowMore.top_tail_blue; }
        }


        /// <summary>
        /// The recording-control buttons follow the Normal/Hover/Down triad, each mapped to a
        /// resource base name with _hover and _down. The two sides' names differ in places:
        /// RecStart reads REC, RecAudioChoose reads micphone_set, RecUnFullscreen reads orscreen
        /// and RecRemoveCam reads none_webcam. Search by resource name, not property name, when
        /// swapping artwork.
        /// </summary>
        public System.Drawing.Image RecStartNormal
        {
            get { return ResShowMore.REC; }
        }


        public System.Drawing.Image RecStartHover
        {
            get { return ResShowMore.REC_hover; }
        }


        public System.Drawing.Image RecStartDown
        {
            get { return ResShowMore.REC_down; }
        }


        /// <summary>
        /// The pause triad reads pauseRec*. Resume and stop have their own triads further down,
        /// RecResume* reading resumeRec* and RecStop* reading stopRec*.
        /// </summary>
        public System.Drawing.Image RecPauseNormal
        {
            get { return ResShowMore.pauseRec; }
        }


        public System.Drawing.Image RecPauseHover
        {
            get { return ResShowMore.pauseRec_hover; }
        }


        public System.Drawing.Image RecPauseDown
        {
            get { return ResShowMore.pauseRec_down; }
        }


        /// <summary>
        /// The recording-type chooser reads select_display*. That set is distinct from
        /// DisplayNormal and DisplayHover, which read display*.
        /// </summary>
        public System.Drawing.Image RecTypeChooseNormal
        {
            get { return ResShowMore.select_display; }
        }


        public System.Drawing.Image RecTypeChooseHover
        {
            get { return ResShowMore.select_display_hover; }
        }


        public System.Drawing.Image RecTypeChooseDown
        {
            get { return ResShowMore.select_display_down; }
        }


        /// <summary>
        /// The audio chooser reads micphone_set* and the webcam chooser below reads webcam_set*.
        /// </summary>
        public System.Drawing.Image RecAudioChooseNormal
        {
            get { return ResShowMore.micphone_set; }
        }


        public System.Drawing.Image RecAudioChooseHover
        {
            get { return ResShowMore.micphone_set_hover; }
        }


        public System.Drawing.Image RecAudioChooseDown
        {
            get { return ResShowMore.micphone_set_down; }
        }


        public System.Drawing.Image RecWebcamChooseNormal
        {
            get { return ResShowMore.webcam_set; }
        }


        public System.Drawing.Image RecWebcamChooseHover
        {
            get { return ResShowMore.webcam_set_hover; }
        }


        public System.Drawing.Image RecWebcamChooseDown
        {
            get { return ResShowMore.webcam_set_down; }
        }


        /// <summary>
        /// Fullscreen and un-fullscreen are two separate triads, fullscreen* and orscreen*. Which
        /// one a caller shows is up to the caller.
        /// </summary>
        public System.Drawing.Image RecFullscreenNormal
        {
            get { return ResShowMore.fullscreen; }
        }


        public System.Drawing.Image RecFullscreenHover
        {
            get { return ResShowMore.fullscreen_hover; }
        }


        public System.Drawing.Image RecFullscreenDown
        {
            get { return ResShowMore.fullscreen_down; }
        }


        public System.Drawing.Image RecUnFullscreenNormal
        {
            get { return ResShowMore.orscreen; }
        }


        public System.Drawing.Image RecUnFullscreenHover
        {
            get { return ResShowMore.orscreen_hover; }
        }


        public System.Drawing.Image RecUnFullscreenDown
        {
            get { return ResShowMore.orscreen_down; }
        }


        public System.Drawing.Image RecSetNormal
        {
            get { return ResShowMore.set; }
        }


        public System.Drawing.Image RecSetHover
        {
            get { return ResShowMore.set_hover; }
        }


        public System.Drawing.Image RecSetDown
        {
            get { return ResShowMore.set_down; }
        }


        /// <summary>
        /// Add, remove, show and hide camera are four triads. They read add_webcam*, none_webcam*,
        /// webcam_see* and webcam_unsee* in that order.
        /// </summary>
        public System.Drawing.Image RecAddCamNormal
        {
            get { return ResShowMore.add_webcam; }
        }


        public System.Drawing.Image RecAddCamHover
        {
            get { return ResShowMore.add_webcam_hover; }
        }


        public System.Drawing.Image RecAddCamDown
        {
            get { return ResShowMore.add_webcam_down; }
        }


        public System.Drawing.Image RecRemoveCamNormal
        {
            get { return ResShowMore.none_webcam; }
        }


        public System.Drawing.Image RecRemoveCamHover
        {
            get { return ResShowMore.none_webcam_hover; }
        }


        public System.Drawing.Image RecRemoveCamDown
        {
            get { return ResShowMore.none_webcam_down; }
        }


        public System.Drawing.Image RecShowCamNormal
        {
            get { return ResShowMore.webcam_see; }
        }


        public System.Drawing.Image RecShowCamHover
        {
            get { return ResShowMore.webcam_see_hover; }
        }


        public System.Drawing.Image RecShowCamDown
        {
            get { return ResShowMore.webcam_see_down; }
        }


        public System.Drawing.Image RecHideCamNormal
        {
            get { return ResShowMore.webcam_unsee; }
        }


        public System.Drawing.Image RecHideCamHover
        {
            get { return ResShowMore.webcam_unsee_hover; }
        }


        public System.Drawing.Image RecHideCamDown
        {
            get { return ResShowMore.webcam_unsee_down; }
        }


        /// <summary>
        /// Edit, cancel and done complete the recording-control triads, reading edit*, cancel* and
        /// done*. The ToEditor pair further down reads edit_video*, a different set.
        /// </summary>
        public System.Drawing.Image RecEditNormal
        {
            get { return ResShowMore.edit; }
        }


        public System.Drawing.Image RecEditHover
        {
            get { return ResShowMore.edit_hover; }
        }


        public System.Drawing.Image RecEditDown
        {
            get { return ResShowMore.edit_down; }
        }


        public System.Drawing.Image RecCancelNormal
        {
            get { return ResShowMore.cancel; }
        }


        public System.Drawing.Image RecCancelHover
        {
            get { return ResShowMore.cancel_hover; }
        }


        public System.Drawing.Image RecCancelDown
        {
            get { return ResShowMore.cancel_down; }
        }


        public System.Drawing.Image RecDoneNormal
        {
            get { return ResShowMore.done; }
        }


        public System.Drawing.Image RecDoneHover
        {
            get { return ResShowMore.done_hover; }
        }


        public System.Drawing.Image RecDoneDown
        {
            get { return ResShowMore.done_down; }
        }


        /// <summary>
        /// The combo arrow has only two states, and both return down_arrow, so the hover state
        /// draws the same image as normal.
        /// </summary>
        public System.Drawing.Image CboArrowNormal
        {
            get { return ResShowMore.down_arrow; }
        }


        public System.Drawing.Image CboArrowHover
        {
            get { return ResShowMore.down_arrow; }
        }


        /// <summary>
        /// This reuses window_close, the popup close image, instead of a resource of its own.
        /// </summary>
        public System.Drawing.Image SelRegionMultiply
        {
            get { return ResShowMore.window_close; }
        }


        /// <summary>
        /// Display, webcam and iOS come as Normal/Hover pairs with no Down image, unlike the
        /// three-state buttons above.
        /// </summary>
        public System.Drawing.Image DisplayNormal
        {
            get { return ResShowMore.display; }
        }


        public System.Drawing.Image DisplayHover
        {
            get { return ResShowMore.display_hover; }
        }


        public System.Drawing.Image WebcamNormal
        {
            get { return ResShowMore.webcam; }
        }


        public System.Drawing.Image WebcamHover
        {
            get { return ResShowMore.webcam_hover; }
        }


        public System.Drawing.Image iOSNormal
        {
            get { return ResShowMore.ios; }
        }


        public System.Drawing.Image iOSHover
        {
            get { return ResShowMore.ios_hover; }
        }


        /// <summary>
        /// Three checkbox images are defined: chked for checked, chk for unchecked and chk_hover
        /// for unchecked under hover. There is no checked-hover image in this set. The Checked and
        /// Uncheck members near the end read other resources, _checked and uncheck.
        /// </summary>
        public System.Drawing.Image CheckBoxChecked
        {
            get { return ResShowMore.chked; }
        }


        public System.Drawing.Image CheckBoxUnChecked
        {
            get { return ResShowMore.chk; }
        }


        public System.Drawing.Image CheckBoxUnCheckedHover
        {
            get { return ResShowMore.chk_hover; }
        }


        /// <summary>
        /// The record and general settings tabs have Normal/Hover pairs, while OptionsSet below
        /// adds a Down image.
        /// </summary>
        public System.Drawing.Image OptionsRecordSetNormal
        {
            get { return ResShowMore.video_set; }
        }


        public System.Drawing.Image OptionsRecordSetHover
        {
            get { return ResShowMore.video_set_hover; }
        }


        public System.Drawing.Image OptionsGeneralSetNormal
        {
            get { return ResShowMore.gen_set; }
        }


        public System.Drawing.Image OptionsGeneralSetHover
        {
            get { return ResShowMore.gen_set_hover; }
        }


        public System.Drawing.Image OptionsSetNormal
        {
            get { return ResShowMore.opt_set; }
        }


        public System.Drawing.Image OptionsSetHover
        {
            get { return ResShowMore.opt_set_hover; }
        }


        public System.Drawing.Image OptionsSetDown
        {
            get { return ResShowMore.opt_set_down; }
        }


        /// <summary>
        /// The annotation tools come as Normal/Hover pairs, each read from a resource with a
        /// different base name. For example, EditRect reads square, EditHighlighter reads
        /// marker_pen, EditText reads font and EditErase reads eraser.
        /// </summary>
        public System.Drawing.Image EditRectNormal
        {
            get { return ResShowMore.square; }
        }


        public System.Drawing.Image EditRectHover
        {
            get { return ResShowMore.square_hover; }
        }


        public System.Drawing.Image EditEllipseNormal
        {
            get { return ResShowMore.ellipse; }
        }


        public System.Drawing.Image EditEllipseHover
        {
            get { return ResShowMore.ellipse_hover; }
        }


        public System.Drawing.Image EditLineNormal
        {
            get { return ResShowMore.line; }
        }


        public System.Drawing.Image EditLineHover
        {
            get { return ResShowMore.line_hover; }
        }


        public System.Drawing.Image EditArrowNormal
        {
            get { return ResShowMore.arrow; }
        }


        public System.Drawing.Image EditArrowHover
        {
            get { return ResShowMore.arrow_hover; }
        }


        public System.Drawing.Image EditBrushNormal
        {
            get { return ResShowMore.brush; }
        }


        public System.Drawing.Image EditBrushHover
        {
            get { return ResShowMore.brush_hover; }
        }


        public System.Drawing.Image EditHighlighterNormal
        {
            get { return ResShowMore.marker_pen; }
        }


        public System.Drawing.Image EditHighlighterHover
        {
            get { return ResShowMore.marker_pen_hover; }
        }


        public System.Drawing.Image EditTextNormal
        {
            get { return ResShowMore.font; }
        }


        public System.Drawing.Image EditTextHover
        {
            get { return ResShowMore.font_hover; }
        }


        /// <summary>
        /// This pair reads the back and back_hover resources.
        /// </summary>
        public System.Drawing.Image EditRedoNormal
        {
            get { return ResShowMore.back; }
        }


        public System.Drawing.Image EditRedoHover
        {
            get { return ResShowMore.back_hover; }
        }


        public System.Drawing.Image EditEraseNormal
        {
            get { return ResShowMore.eraser; }
        }


        public System.Drawing.Image EditEraseHover
        {
            get { return ResShowMore.eraser_hover; }
        }


        /// <summary>
        /// There is one image per pen width, read from pen_small, pen_middle and pen_large, with no
        /// hover variants.
        /// </summary>
        public System.Drawing.Image EditThin
        {
            get { return ResShowMore.pen_small; }
        }


        public System.Drawing.Image EditMiddle
        {
            get { return ResShowMore.pen_middle; }
        }


        public System.Drawing.Image EditThick
        {
            get { return ResShowMore.pen_large; }
        }


        /// <summary>
        /// This reads ResShowMore.q. No other member in this table reads that resource.
        /// </summary>
        public System.Drawing.Image Question
        {
            get { return ResShowMore.q; }
        }

        /// <summary>
        /// The play button has two triads, a plain one reading video_play* and a _sel one reading
        /// video_play_sel*.
        /// </summary>
        public System.Drawing.Image PlayerVideoPlayNormal
        {
            get { return ResShowMore.video_play; }
        }


        public System.Drawing.Image PlayerVideoPlayHover
        {
            get { return ResShowMore.video_play_hover; }
        }


        public System.Drawing.Image PlayerVideoPlayDown
        {
            get { return ResShowMore.video_play_down; }
        }


        public System.Drawing.Image PlayerVideoPlaySelNormal
        {
            get { return ResShowMore.video_play_sel; }
        }


        public System.Drawing.Image PlayerVideoPlaySelHover
        {
            get { return ResShowMore.video_play_sel_hover; }
        }


        public System.Drawing.Image PlayerVideoPlaySelDown
        {
            get { return ResShowMore.video_play_sel_down; }
        }


        /// <summary>
        /// The pause triad reads the video_stop resources.
        /// </summary>
        public System.Drawing.Image PlayerVideoPauseNormal
        {
            get { return ResShowMore.video_stop; }
        }


        public System.Drawing.Image PlayerVideoPauseHover
        {
            get { return ResShowMore.video_stop_hover; }
        }


        public System.Drawing.Image PlayerVideoPauseDown
        {
            get { return ResShowMore.video_stop_down; }
        }


        /// <summary>
        /// PlayerVideoSave reads video_save*. The SaveVideoFile pair below reads save_as*, and
        /// SaveGifFile reads gif*.
        /// </summary>
        public System.Drawing.Image PlayerVideoSaveNormal
        {
            get { return ResShowMore.video_save; }
        }


        public System.Drawing.Image PlayerVideoSaveHover
        {
            get { return ResShowMore.video_save_hover; }
        }


        public System.Drawing.Image PlayerVideoSaveDown
        {
            get { return ResShowMore.video_save_down; }
        }


        public System.Drawing.Image SaveVideoFileNormal
        {
            get { return ResShowMore.save_as; }
        }


        public System.Drawing.Image SaveVideoFileHover
        {
            get { return ResShowMore.save_as_hover; }
        }


        public System.Drawing.Image SaveGifFileNormal
        {
            get { return ResShowMore.gif; }
        }


        public System.Drawing.Image SaveGifFileHover
        {
            get { return ResShowMore.gif_hover; }
        }


        public System.Drawing.Image ToEditorNormal
        {
            get { return ResShowMore.edit_video; }
        }


        public System.Drawing.Image ToEditorHover
        {
            get { return ResShowMore.edit_video_hover; }
        }


        /// <summary>
        /// The first upload-target pair reads showmore and showmore_hover. The virtual
        /// UploadToFirst pair near the end reads other resources, showMore1 and showMoreHover.
        /// </summary>
        public System.Drawing.Image UploadToShowmoreNormal
        {
            get { return ResShowMore.showmore; }
        }


        public System.Drawing.Image UploadToShowmoreHover
        {
            get { return ResShowMore.showmore_hover; }
        }


        /// <summary>
        /// The normal image reads youtube, the same resource as Youtube near the end. The hovers
        /// differ: this one reads YouTube_hover, while YoutubeHover reads youtubeHover. Replacing
        /// the shared normal image affects both sets, but the hover images must be replaced
        /// separately.
        /// </summary>
        public System.Drawing.Image UploadToYouTubeNormal
        {
            get { return ResShowMore.youtube; }
        }


        public System.Drawing.Image UploadToYouTubeHover
        {
            get { return ResShowMore.YouTube_hover; }
        }


        /// <summary>
        /// This reads vimeo, shared with Vimeo near the end. Its hover reads Vimeo_hover, while
        /// VimeoHover reads vimeoHover.
        /// </summary>
        public System.Drawing.Image UploadToVimeoNormal
        {
            get { return ResShowMore.vimeo; }
        }


        public System.Drawing.Image UploadToVimeoHover
        {
            get { return ResShowMore.Vimeo_hover; }
        }


        /// <summary>
        /// This pair reads Google and Google_hover. The Googledrive pair near the end reads
        /// googledrive and googledriveHover, so the two sets share no resource.
        /// </summary>
        public System.Drawing.Image UploadToGoogleDriveNormal
        {
            get { return ResShowMore.Google; }
        }


        public System.Drawing.Image UploadToGoogleDriveHover
        {
            get { return ResShowMore.Google_hover; }
        }


        /// <summary>
        /// This reads dropbox, shared with Dropbox near the end. Its hover reads Dropbox_hover,
        /// while DropboxHover reads dropboxHover.
        /// </summary>
        public System.Drawing.Image UploadToDropoxNormal
        {
            get { return ResShowMore.dropbox; }
        }


        public System.Drawing.Image UploadToDropoxHover
        {
            get { return ResShowMore.Dropbox_hover; }
        }


        public System.Drawing.Image UploadToQGenNormal
        {
            get { return ResShowMore.qgen; }
        }


        public System.Drawing.Image UploadToQGenHover
        {
            get { return ResShowMore.qgen_hover; }
        }


        /// <summary>
        /// There are three status images: VideoFileSaving reads saved, VideoFileSaved reads
        /// videoSaved and VideoFileOK reads ok_done. The Saving member near the end reads yet
        /// another resource, saving.
        /// </summary>
        public System.Drawing.Image VideoFileSaving
        {
            get { return ResShowMore.saved; }
        }


        public System.Drawing.Image VideoFileSaved
        {
            get { return ResShowMore.videoSaved; }
        }


        public System.Drawing.Image VideoFileOK
        {
            get { return ResShowMore.ok_done; }
        }

        /// <summary>
        /// The file-result actions come as Normal/Hover pairs: play, upload to cloud, edit, browse,
        /// copy path and view. Each reads its own base name with _hover.
        /// </summary>
        public System.Drawing.Image VideoFilePlayVideoNormal
        {
            get { return ResShowMore.videoPlay; }
        }


        public System.Drawing.Image VideoFilePlayVideoHover
        {
            get { return ResShowMore.videoPlay_hover; }
        }


        /// <summary>
        /// This pair reads videoClound2 and videoClound2_hover. ButtonVideoToClound* further down
        /// reads videoToCloud*, a separate set.
        /// </summary>
        public System.Drawing.Image VideoFileUploadToCloudNormal
        {
            get { return ResShowMore.videoClound2; }
        }


        public System.Drawing.Image VideoFileUploadToCloudHover
        {
            get { return ResShowMore.videoClound2_hover; }
        }


        public System.Drawing.Image VideoFileEditVideoNormal
        {
            get { return ResShowMore.edit_video_file; }
        }


        public System.Drawing.Image VideoFileEditVideoHover
        {
            get { return ResShowMore.edit_video_file_hover; }
        }


        public System.Drawing.Image VideoFileBrowseFileNormal
        {
            get { return ResShowMore.videoOpenFolder; }
        }


        public System.Drawing.Image VideoFileBrowseFileHover
        {
            get { return ResShowMore.videoOpenFolder_hover; }
        }


        public System.Drawing.Image VideoFileCopyPathNormal
        {
            get { return ResShowMore.copy_path; }
        }


        public System.Drawing.Image VideoFileCopyPathHover
        {
            get { return ResShowMore.copy_path_hover; }
        }


        public System.Drawing.Image VideoFileViewNormal
        {
            get { return ResShowMore.view; }
        }


        public System.Drawing.Image VideoFileViewHover
        {
            get { return ResShowMore.view_hover; }
        }


        /// <summary>
        /// These are the four parts of the horizontal volume slider: background from volumn1, back
        /// bar from volumn_bar1, fore bar from volumn_bar2 and thumb from volumn_control.
        /// </summary>
        public System.Drawing.Image HVolumeBackground
        {
            get { return ResShowMore.volumn1; }
        }


        public System.Drawing.Image HVolumeBackBar
        {
            get { return ResShowMore.volumn_bar1; }
        }


        public System.Drawing.Image HVolumeForeBar
        {
            get { return ResShowMore.volumn_bar2; }
        }


        public System.Drawing.Image HVolumeThumb
        {
            get { return ResShowMore.volumn_control; }
        }


        //录屏过程中透明区域拖动控制点图片
        public System.Drawing.Image RegionSizingGripperALL
        {
            // The all-direction gripper reads mouse_middle. The directional grippers that follow
            // read left_right, top_bottom, angle2 and angle1.
            get { return ResShowMore.mouse_middle; }
        }


        public System.Drawing.Image RegionSizingGripperWE
        {
            get { return ResShowMore.left_right; }
        }


        public System.Drawing.Image RegionSizingGripperNS
        {
            get { return ResShowMore.top_bottom; }
        }


        /// <summary>
        /// NESW reads angle2 and NWSE reads angle1. This pairing is set only in these two getters,
        /// so swapping the diagonal artwork means editing both together.
        /// </summary>
        public System.Drawing.Image RegionSizingGripperNESW
        {
            get { return ResShowMore.angle2; }
        }


        public System.Drawing.Image RegionSizingGripperNWSE
        {
            get { return ResShowMore.angle1; }
        }


        /// <summary>
        /// The countdown has a back image and a second image read from count_down_y. Both are
        /// single images with no hover.
        /// </summary>
        public System.Drawing.Image CountDownBack
        {
            get { return ResShowMore.count_down; }
        }


        public System.Drawing.Image CountDownEye
        {
            get { return ResShowMore.count_down_y; }
        }

        #endregion

        #region IResTable 成员


        /// <summary>
        /// There are four message-box images from the msgbox_ set, plus MessageBoxQuestion2, which
        /// reads question2 rather than another msgbox_ resource.
        /// </summary>
        public System.Drawing.Image MessageBoxError
        {
            get { return ResShowMore.msgbox_error; }
        }


        public System.Drawing.Image MessageBoxQuestion
        {
            get { return ResShowMore.msgbox_question; }
        }


        public System.Drawing.Image MessageBoxWarn
        {
            get { return ResShowMore.msgbox_warn; }
        }


        public System.Drawing.Image MessageBoxInfo
        {
            get { return ResShowMore.msgbox_info; }
        }


        public System.Drawing.Image MessageBoxQuestion2
        {
            get { return ResShowMore.question2; }
        }


        public System.Drawing.Image FontLabel
        {
            get { return ResShowMore.font_label; }
        }


        /// <summary>
        /// The start and end grippers for the player selection read left_dot and right_dot, each
        /// with a hover variant and no Down image.
        /// </summary>
        public System.Drawing.Image PlayerSelectGripperStartNormal
        {
            get { return ResShowMore.left_dot; }
        }


        public System.Drawing.Image PlayerSelectGripperStartHover
        {
            get { return ResShowMore.left_dot_hover; }
        }


        public System.Drawing.Image PlayerSelectGripperEndNormal
        {
            get { return ResShowMore.right_dot; }
        }


        public System.Drawing.Image PlayerSelectGripperEndHover
        {
            get { return ResShowMore.right_dot_hover; }
        }


        public System.Drawing.Image ConnectWebcam
        {
            get { return ResShowMore.connect_webcam; }
        }


        /// <summary>
        /// The select-folder and open-folder buttons are triads reading select_folder* and
        /// open_folder*. The OpenFolder, OpenFolderhover and OpenFolderdown members further down
        /// read openFolder*, a separately named set.
        /// </summary>
        public System.Drawing.Image ButtonSelectFolderNormal
        {
            get { return ResShowMore.select_folder; }
        }


        public System.Drawing.Image ButtonSelectFolderHover
        {
            get { return ResShowMore.select_folder_hover; }
        }


        public System.Drawing.Image ButtonSelectFolderDown
        {
            get { return ResShowMore.select_folder_down; }
        }


        public System.Drawing.Image ButtonOpenFolderNormal
        {
            get { return ResShowMore.open_folder; }
        }


        public System.Drawing.Image ButtonOpenFolderHover
        {
            get { return ResShowMore.open_folder_hover; }
        }


        public System.Drawing.Image ButtonOpenFolderDown
        {
            get { return ResShowMore.open_folder_down; }
        }


        /// <summary>
        /// These are typed Image, not Cursor, so any conversion into a cursor happens in the
        /// caller. They read nesw, nwse, ns and we, which are separate from the RegionSizingGripper
        /// images.
        /// </summary>
        public System.Drawing.Image CursorSizeNESW
        {
            get { return ResShowMore.nesw; }
        }


        public System.Drawing.Image CursorSizeNWSE
        {
            get { return ResShowMore.nwse; }
        }


        public System.Drawing.Image CursorSizeNS
        {
            get { return ResShowMore.ns; }
        }


        public System.Drawing.Image CursorSizeWE
        {
            get { return ResShowMore.we; }
        }


        /// <summary>
        /// RegionMoveBack, NoSound and ToolFormGripper are single images read from region_moving,
        /// no_sound and move.
        /// </summary>
        public System.Drawing.Image RegionMoveBack
        {
            get { return ResShowMore.region_moving; }
        }


        public System.Drawing.Image NoSound
        {
            get { return ResShowMore.no_sound; }
        }


        public System.Drawing.Image ToolFormGripper
        {
            get { return ResShowMore.move; }
        }


        /// <summary>
        /// The tray menu entries are single images for start, stop, pause, toolbar, support, about
        /// and exit. Support and about read resources without the bar_ prefix the others use.
        /// </summary>
        public System.Drawing.Image NotifyIconMenuStart
        {
            get { return ResShowMore.bar_start; }
        }


        public System.Drawing.Image NotifyIconMenuStop
        {
            get { return ResShowMore.bar_stop; }
        }


        public System.Drawing.Image NotifyIconMenuPause
        {
            get { return ResShowMore.bar_pause; }
        }


        public System.Drawing.Image NotifyIconMenuToolbar
        {
            get { return ResShowMore.bar_toolbar; }
        }


        public System.Drawing.Image NotifyIconMenuSupport
        {
            get { return ResShowMore.support; }
        }


        public System.Drawing.Image NotifyIconMenuAbout
        {
            get { return ResShowMore.about; }
        }


        public System.Drawing.Image NotifyIconMenuExit
        {
            get { return ResShowMore.bar_exit; }
        }


        /// <summary>
        /// Fullscreen playback uses two triads, all_screen* to enter and screen_in* to leave. They
        /// are separate from the recording-control fullscreen triads.
        /// </summary>
        public System.Drawing.Image ButtonFullscreenPlayNormal
        {
            get { return ResShowMore.all_screen; }
        }


        public System.Drawing.Image ButtonFullscreenPlayHover
        {
            get { return ResShowMore.all_screen_hover; }
        }


        public System.Drawing.Image ButtonFullscreenPlayDown
        {
            get { return ResShowMore.all_screen_down; }
        }


        public System.Drawing.Image ButtonUnFullscreenPlayNormal
        {
            get { return ResShowMore.screen_in; }
        }


        public System.Drawing.Image ButtonUnFullscreenPlayHover
        {
            get { return ResShowMore.screen_in_hover; }
        }


        public System.Drawing.Image ButtonUnFullscreenPlayDown
        {
            get { return ResShowMore.screen_in_down; }
        }


        /// <summary>
        /// The help and apps buttons are triads reading help* and apps*.
        /// </summary>
        public System.Drawing.Image ButtonHelperNormal
        {
            get { return ResShowMore.help; }
        }


        public System.Drawing.Image ButtonHelperHover
        {
            get { return ResShowMore.help_hover; }
        }


        public System.Drawing.Image ButtonHelperDown
        {
            get { return ResShowMore.help_down; }
        }


        public System.Drawing.Image ButtonAppsNormal
        {
            get { return ResShowMore.apps; }
        }


        public System.Drawing.Image ButtonAppsHover
        {
            get { return ResShowMore.apps_hover; }
        }


        public System.Drawing.Image ButtonAppsDown
        {
            get { return ResShowMore.apps_down; }
        }


        /// <summary>
        /// This triad reads btn_min*. It is a different set from MainWinHeaderMinButton*, which
        /// reads min*.
        /// </summary>
        public System.Drawing.Image ButtonMinNormal
        {
            get { return ResShowMore.btn_min; }
        }


        public System.Drawing.Image ButtonMinHover
        {
            get { return ResShowMore.btn_min_hover; }
        }


        public System.Drawing.Image ButtonMinDown
        {
            get { return ResShowMore.btn_min_down; }
        }

        #endregion

        #region IResTable 成员

        /// <summary>
        /// HotFire is a single image read from fire.
        /// </summary>
        public System.Drawing.Image HotFire
        {
            get { return ResShowMore.fire; }
        }


        /// <summary>
        /// The four Free* entries and PhoneManager are Normal/Hover pairs. Each reads its own base
        /// name with _hover, for example Screen_Capture and Screen_Capture_hover.
        /// </summary>
        public System.Drawing.Image FreeScreenCaptureNormal
        {
            get { return ResShowMore.Screen_Capture; }
        }


        public System.Drawing.Image FreeScreenCaptureHover
        {
            get { return ResShowMore.Screen_Capture_hover; }
        }


        public System.Drawing.Image FreeOnlineAudioRecorderNormal
        {
            get { return ResShowMore.free_audio_recorder; }
        }


        public System.Drawing.Image FreeOnlineAudioRecorderHover
        {
            get { return ResShowMore.free_audio_recorder_hover; }
        }


        public System.Drawing.Image FreeOnlineVideoDownloaderNormal
        {
            get { return ResShowMore.Onlinevideodownload; }
        }


        public System.Drawing.Image FreeOnlineVideoDownloaderHover
        {
            get { return ResShowMore.Onlinevideodownload_hover; }
        }


        public System.Drawing.Image FreeOnlineVideoConverterNormal
        {
            get { return ResShowMore.Onlinevideoconvert; }
        }


        public System.Drawing.Image FreeOnlineVideoConverterHover
        {
            get { return ResShowMore.Onlinevideoconvert_hover; }
        }


        public System.Drawing.Image PhoneManagerNormal
        {
            get { return ResShowMore.phonemanage; }
        }


        public System.Drawing.Image PhoneManagerHover
        {
            get { return ResShowMore.phonemanage_hover; }
        }


        /// <summary>
        /// The account, message and more buttons are triads with the usual _hover and _down
        /// suffixes.
        /// </summary>
        public System.Drawing.Image ButtonAccountNormal
        {
            get { return ResShowMore.account; }
        }


        public System.Drawing.Image ButtonAccountHover
        {
            get { return ResShowMore.account_hover; }
        }


        public System.Drawing.Image ButtonAccountDown
        {
            get { return ResShowMore.account_down; }
        }


        public System.Drawing.Image ButtonMessageNormal
        {
            get { return ResShowMore.message; }
        }


        public System.Drawing.Image ButtonMessageHover
        {
            get { return ResShowMore.message_hover; }
        }


        public System.Drawing.Image ButtonMessageDown
        {
            get { return ResShowMore.message_down; }
        }


        public System.Drawing.Image ButtonMoreNormal
        {
            get { return ResShowMore.more; }
        }


        public System.Drawing.Image ButtonMoreHover
        {
            get { return ResShowMore.more_hover; }
        }


        public System.Drawing.Image ButtonMoreDown
        {
            get { return ResShowMore.more_down; }
        }


        /// <summary>
        /// The settings and feedback menu items are triads reading settings* and feedback*.
        /// </summary>
        public System.Drawing.Image MiSettingsNormal
        {
            get { return ResShowMore.settings; }
        }


        public System.Drawing.Image MiSettingsHover
        {
            get { return ResShowMore.settings_hover; }
        }


        public System.Drawing.Image MiSettingsDown
        {
            get { return ResShowMore.settings_down; }
        }


        public System.Drawing.Image MiFeedbackNormal
        {
            get { return ResShowMore.feedback; }
        }


        public System.Drawing.Image MiFeedbackHover
        {
            get { return ResShowMore.feedback_hover; }
        }


        public System.Drawing.Image MiFeedbackDown
        {
            get { return ResShowMore.feedback_down; }
        }


        /// <summary>
        /// Resume and stop complete the recording state set that started with RecStart and
        /// RecPause. They read resumeRec* and stopRec*.
        /// </summary>
        public System.Drawing.Image RecResumeNormal
        {
            get { return ResShowMore.resumeRec; }
        }


        public System.Drawing.Image RecResumeHover
        {
            get { return ResShowMore.resumeRec_hover; }
        }


        public System.Drawing.Image RecResumeDown
        {
            get { return ResShowMore.resumeRec_down; }
        }


        public System.Drawing.Image RecStopNormal
        {
            get { return ResShowMore.stopRec; }
        }


        public System.Drawing.Image RecStopHover
        {
            get { return ResShowMore.stopRec_hover; }
        }


        public System.Drawing.Image RecStopDown
        {
            get { return ResShowMore.stopRec_down; }
        }


        /// <summary>
        /// The default avatar reads cute_avatar. This getter does no substitution, so it always
        /// returns that resource.
        /// </summary>
        public System.Drawing.Image AccountAvatarDefault
        {
            get { return ResShowMore.cute_avatar; }
        }


        /// <summary>
        /// Share, save and cloud are triads. The cloud set is named ButtonVideoToClound* here but
        /// reads videoToCloud*.
        /// </summary>
        public System.Drawing.Image ButtonVideoToShareNormal
        {
            get { return ResShowMore.videoToShare; }
        }


        public System.Drawing.Image ButtonVideoToShareHover
        {
            get { return ResShowMore.videoToShare_hover; }
        }


        public System.Drawing.Image ButtonVideoToShareDown
        {
            get { return ResShowMore.videoToShare_down; }
        }


        public System.Drawing.Image ButtonVideoToSaveNormal
        {
            get { return ResShowMore.videoToSave; }
        }


        public System.Drawing.Image ButtonVideoToSaveHover
        {
            get { return ResShowMore.videoToSave_hover; }
        }


        public System.Drawing.Image ButtonVideoToSaveDown
        {
            get { return ResShowMore.videoToSave_down; }
        }


        public System.Drawing.Image ButtonVideoToCloundNormal
        {
            get { return ResShowMore.videoToCloud; }
        }


        public System.Drawing.Image ButtonVideoToCloundHover
        {
            get { return ResShowMore.videoToCloud_hover; }
        }


        public System.Drawing.Image ButtonVideoToCloundDown
        {
            get { return ResShowMore.videoToCloud_down; }
        }


        /// <summary>
        /// AccountTip is a single image. The InfoTip set below is a full triad reading info*.
        /// </summary>
        public System.Drawing.Image AccountTip
        {
            get { return ResShowMore.account_tip; }
        }


        public System.Drawing.Image InfoTipNormal
        {
            get { return ResShowMore.info; }
        }


        public System.Drawing.Image InfoTipHover
        {
            get { return ResShowMore.info_hover; }
        }


        public System.Drawing.Image InfoTipDown
        {
            get { return ResShowMore.info_down; }
        }


        public System.Drawing.Image PlayerTipArrow
        {
            get { return ResShowMore.playerTipArrow; }
        }


        public System.Drawing.Image PlayerTipButton
        {
            get { return ResShowMore.playerTipButton; }
        }


        /// <summary>
        /// AccountLimit reads account_limit and AccountRight reads account_right. AcoountLock reads
        /// account_trial.
        /// </summary>
        public System.Drawing.Image AccountLimit
        {
            get { return ResShowMore.account_limit; }
        }


        public System.Drawing.Image AccountRight
        {
            get { return ResShowMore.account_right; }
        }


        public System.Drawing.Image AcoountLock
        {
            get { return ResShowMore.account_trial; }
        }


        /// <summary>
        /// The second player tip uses six single images: iSee, handtip, tiparrowleft,
        /// tiparrowright, tip1 and tip2.
        /// </summary>
        public System.Drawing.Image PlayerTip2Button
        {
            get { return ResShowMore.iSee; }
        }


        public System.Drawing.Image PlayerTip2Hand
        {
            get { return ResShowMore.handtip; }
        }


        public System.Drawing.Image PlayerTip2LeftArrow
        {
            get { return ResShowMore.tiparrowleft; }
        }


        public System.Drawing.Image PlayerTip2RightArrow
        {
            get { return ResShowMore.tiparrowright; }
        }


        public System.Drawing.Image PlayerTip2One
        {
            get { return ResShowMore.tip1; }
        }


        public System.Drawing.Image PlayerTip2Two
        {
            get { return ResShowMore.tip2; }
        }


        /// <summary>
        /// This set is listed as down, hover, then normal, the reverse of most triads here, with
        /// lowercase suffixes in the property names. It reads arrowList_down, arrowList_hover and
        /// arrowList.
        /// </summary>
        public System.Drawing.Image ArrowListdown
        {
            get { return ResShowMore.arrowList_down; }
        }


        public System.Drawing.Image ArrowListhover
        {
            get { return ResShowMore.arrowList_hover; }
        }


        public System.Drawing.Image ArrowList
        {
            get { return ResShowMore.arrowList; }
        }


        public System.Drawing.Image Cpkjbz
        {
            get { return ResShowMore.cpkjbz; }
        }


        /// <summary>
        /// Video manager, open folder, save local, top close, upload, view code and view video each
        /// have a triad in the same down, hover, normal order.
        /// </summary>
        public System.Drawing.Image ManagerVideodown
        {
            get { return ResShowMore.managerVideo_down; }
        }


        public System.Drawing.Image ManagerVideohover
        {
            get { return ResShowMore.managerVideo_hover; }
        }


        public System.Drawing.Image ManagerVideo
        {
            get { return ResShowMore.managerVideo; }
        }


        public System.Drawing.Image OpenFolderdown
        {
            get { return ResShowMore.openFolder_down; }
        }


        public System.Drawing.Image OpenFolderhover
        {
            get { return ResShowMore.openFolder_hover; }
        }


        public System.Drawing.Image OpenFolder
        {
            get { return ResShowMore.openFolder; }
        }


        public System.Drawing.Image SaveLocaldown
        {
            get { return ResShowMore.saveLocal_down; }
        }


        public System.Drawing.Image SaveLocalhover
        {
            get { return ResShowMore.saveLocal_hover; }
        }


        public System.Drawing.Image SaveLocal
        {
            get { return ResShowMore.saveLocal; }
        }


        /// <summary>
        /// SaveLocalBig is a single image separate from the SaveLocal triad.
        /// </summary>
        public System.Drawing.Image SaveLocalBig
        {
            get { return ResShowMore.saveLocalBig; }
        }


        public System.Drawing.Image TopClosedown
        {
            get { return ResShowMore.topClose_down; }
        }


        public System.Drawing.Image TopClosehover
        {
            get { return ResShowMore.topClose_hover; }
        }


        public System.Drawing.Image TopClose
        {
            get { return ResShowMore.topClose; }
        }


        /// <summary>
        /// The two top icons are single images read from topIconSave and topIconUpload.
        /// </summary>
        public System.Drawing.Image TopIconSave
        {
            get { return ResShowMore.topIconSave; }
        }


        public System.Drawing.Image TopIconUpload
        {
            get { return ResShowMore.topIconUpload; }
        }


        public System.Drawing.Image Uploaddown
        {
            get { return ResShowMore.upload_down; }
        }


        public System.Drawing.Image Uploadhover
        {
            get { return ResShowMore.upload_hover; }
        }


        public System.Drawing.Image Upload
        {
            get { return ResShowMore.upload; }
        }


        /// <summary>
        /// UploadOK and VideoSaveOK read uploadOK and videoSaveOK. Both are distinct from
        /// VideoFileOK, which reads ok_done.
        /// </summary>
        public System.Drawing.Image UploadOK
        {
            get { return ResShowMore.uploadOK; }
        }


        public System.Drawing.Image VideoSaveOK
        {
            get { return ResShowMore.videoSaveOK; }
        }


        public System.Drawing.Image ViewCodedown
        {
            get { return ResShowMore.viewCode_down; }
        }


        public System.Drawing.Image ViewCodehover
        {
            get { return ResShowMore.viewCode_hover; }
        }


        public System.Drawing.Image ViewCode
        {
            get { return ResShowMore.viewCode; }
        }


        public System.Drawing.Image ViewVideodown
        {
            get { return ResShowMore.viewVideo_down; }
        }


        public System.Drawing.Image ViewVideohover
        {
            get { return ResShowMore.viewVideo_hover; }
        }


        public System.Drawing.Image ViewVideo
        {
            get { return ResShowMore.viewVideo; }
        }


        /// <summary>
        /// Vip and VipB read vip and vipb.
        /// </summary>
        public System.Drawing.Image Vip
        {
            get { return ResShowMore.vip; }
        }


        public System.Drawing.Image VipB
        {
            get { return ResShowMore.vipb; }
        }


        /// <summary>
        /// Checked reads _checked and Uncheck reads uncheck. Both are separate from CheckBoxChecked
        /// and CheckBoxUnChecked.
        /// </summary>
        public System.Drawing.Image Checked
        {
            get { return ResShowMore._checked; }
        }


        public System.Drawing.Image Uncheck
        {
            get { return ResShowMore.uncheck; }
        }

        #endregion

        #region IResTable 成员


        /// <summary>
        /// LargeLogo is virtual, so a derived table can supply its own large logo while keeping
        /// every non-virtual button image from this class.
        /// </summary>
        public virtual System.Drawing.Image LargeLogo
        {
            get { return ResShowMore.logo128; }
        }


        #endregion

        #region IResTable 成员


        /// <summary>
        /// FullLogo is virtual, like LargeLogo and LogoPrint. These three are where a derived table
        /// replaces logo artwork.
        /// </summary>
        public virtual System.Drawing.Image FullLogo
        {
            get { return ResShowMore.showmoreLogo; }
        }


        /// <summary>
        /// The virtual pair reads showMore1 and showMoreHover. A subclass overriding one of them
        /// should override the other so that the normal and hover images stay matched.
        /// </summary>
        public virtual System.Drawing.Image UploadToFirst
        {
            get { return ResShowMore.showMore1; }
        }


        public virtual System.Drawing.Image UploadToFirstHover
        {
            get { return ResShowMore.showMoreHover; }
        }


        /// <summary>
        /// This reads saving, not the saved resource that VideoFileSaving returns.
        /// </summary>
        public System.Drawing.Image Saving
        {
            get { return ResShowMore.saving; }
        }


        /// <summary>
        /// This reads dropbox, the same resource as UploadToDropoxNormal. Its hover partner reads
        /// dropboxHover.
        /// </summary>
        public System.Drawing.Image Dropbox
        {
            get { return ResShowMore.dropbox; }
        }


        public System.Drawing.Image DropboxHover
        {
            get { return ResShowMore.dropboxHover; }
        }


        /// <summary>
        /// This reads googledrive, so it shares nothing with UploadToGoogleDriveNormal, which reads
        /// Google.
        /// </summary>
        public System.Drawing.Image Googledrive
        {
            get { return ResShowMore.googledrive; }
        }


        public System.Drawing.Image GoogledriveHover
        {
            get { return ResShowMore.googledriveHover; }
        }


        /// <summary>
        /// This reads vimeo, shared with UploadToVimeoNormal. VimeoHover reads vimeoHover.
        /// </summary>
        public System.Drawing.Image Vimeo
        {
            get { return ResShowMore.vimeo; }
        }


        public System.Drawing.Image VimeoHover
        {
            get { return ResShowMore.vimeoHover; }
        }


        /// <summary>
        /// This reads youtube, shared with UploadToYouTubeNormal. YoutubeHover reads youtubeHover.
        /// </summary>
        public System.Drawing.Image Youtube
        {
            get { return ResShowMore.youtube; }
        }


        public System.Drawing.Image YoutubeHover
        {
            get { return ResShowMore.youtubeHover; }
        }


        /// <summary>
        /// LogoPrint is virtual and reads logoPrint.
        /// </summary>
        public virtual System.Drawing.Image LogoPrint
        {
            get { return ResShowMore.logoPrint; }
        }


        /// <summary>
        /// The four Icon members are typed System.Drawing.Icon rather than Image, and all four are
        /// virtual. AppIcon reads show_more, while the other three read the notify_ family.
        /// </summary>
        public virtual Icon AppIcon
        {
            get { return ResShowMore.show_more; }
        }


        /// <summary>
        /// PausedIcon reads notify_paused. It is independent of Recording and Unrecord, so
        /// overriding one leaves the others at their defaults.
        /// </summary>
        public virtual Icon PausedIcon
        {
            get { return ResShowMore.notify_paused; }
        }


        /// <summary>
        /// Recording reads notify_recording. It shares no resource with AppIcon.
        /// </summary>
        public virtual Icon Recording
        {
            get { return ResShowMore.notify_recording; }
        }


        /// <summary>
        /// Unrecord reads the plain notify resource, the base name of the notify_ family.
        /// </summary>
        public virtual Icon Unrecord
        {
            get { return ResShowMore.notify; }
        }

        #endregion
    }
}
