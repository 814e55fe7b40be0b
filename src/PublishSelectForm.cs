/*
 * Shows a vertical list of destinations for a finished recording (save as video or GIF, open in
 * the editor, upload targets) plus Redo and Cancel buttons, and reports the user's choice to the
 * owner. Clicking a destination hides the form, stores the matching PublishType (which raises
 * SelectedPublishTypeChanged) and then closes. Redo sets RedoSelected before closing, and Cancel
 * just closes. The constructor builds the controls, applies themed colours and images, resizes the
 * form and restacks the items for the current AppConfig.AppType, and then replaces the designer
 * texts with localized strings.
 */
using Zenvitor.OnlineRecorder.Controls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder
{
    public partial class PublishSelectForm : NoActivePopupFrameForm
    {
        /// <summary>
        /// Backing field that only the property setter changes, so the change event stays in step
        /// with it.
        /// </summary>
        private PublishType selectedPublishType;

        /// <summary>
        /// Starts with an empty handler so the setter can raise it without a null check.
        /// </summary>
        public event EventHandler SelectedPublishTypeChanged = (sender, e) => { };

        public PublishType SelectedPublishType
        {
            get { return this.selectedPublishType; }
            set
            {
                // Assigning the value already stored raises no event.
                if (this.selectedPublishType != value)
                {
                    this.selectedPublishType = value;
                    this.SelectedPublishTypeChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Set only by the Redo button; Cancel leaves it untouched.
        /// </summary>
        public bool RedoSelected { get; private set; }

        public PublishSelectForm()
        {
            // Must run first, because the later steps use the controls it creates.
            this.InitializeComponent();

            this.LoadVisualStyles();
            // Overrides the designer's fixed height and positions, so layout changes belong in
            // InitHeight rather than the designer.
            this.InitHeight();
            this.OnLanguageChanged();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DoClose();
        }

        private void btnRedo_Click(object sender, EventArgs e)
        {
            // Set before closing so that code reacting to the close can read it.
            this.RedoSelected = true;
            this.DoClose();
        }

        private void dstGifFile_Click(object sender, EventArgs e)
        {
            // Hiding before assigning means SelectedPublishTypeChanged handlers run with the form
            // already off screen; every destination handler below keeps this hide, assign, close
            // order.
            this.Hide();
            this.SelectedPublishType = PublishType.GifFile;
            this.DoClose();
        }

        private void dstEdit_Click(object sender, EventArgs e)
        {
            this.Hide();
            this.SelectedPublishType = PublishType.Editor;
            this.DoClose();
        }

        private void dstVideoFile_Click(object sender, EventArgs e)
        {
            this.Hide();
            this.SelectedPublishType = PublishType.VideoFile;
            this.DoClose();
        }

        private void dstShowmore_Click(object sender, EventArgs e)
        {
            this.Hide();
            this.SelectedPublishType = PublishType.Showmore;
            this.DoClose();
        }

        private void dstYouTube_Click(object sender, EventArgs e)
        {
            this.Hide();
            this.SelectedPublishType = PublishType.YouTube;
            this.DoClose();
        }

        private void dstVimeo_Click(object sender, EventArgs e)
        {
            this.Hide();
            this.SelectedPublishType = PublishType.Vimeo;
            this.DoClose();
        }

        private void dstGoogleDrive_Click(object sender, EventArgs e)
        {
            this.Hide();
            this.SelectedPublishType = PublishType.GoogleDrive;
            this.DoClose();
        }

        private void dstDropbox_Click(object sender, EventArgs e)
        {
            this.Hide();
            this.SelectedPublishType = PublishType.Dropbox;
            this.DoClose();
        }

        private void dstQGen_Click(object sender, EventArgs e)
        {
            this.Hide();
            this.SelectedPublishType = PublishType.QGen;
            this.DoClose();
        }

        private void LoadVisualStyles()
        {
            // The chained assignment gives all nine items the theme's hover colour, replacing the
            // designer's Gray.
            dstVideoFile.SelectedBackColor =
            dstVimeo.SelectedBackColor =
            dstShowmore.SelectedBackColor =
            dstYouTube.SelectedBackColor =
            dstGoogleDrive.SelectedBackColor =
            dstDropbox.SelectedBackColor =
            dstEdit.SelectedBackColor =
            dstGifFile.SelectedBackColor =
            dstQGen.SelectedBackColor = ResMgr.Table.MainMenuHoverBackColor;
            dstVideoFile.SetImages(ResMgr.Table.SaveVideoFileNormal, ResMgr.Table.SaveVideoFileHover);
            dstGifFile.SetImages(ResMgr.Table.SaveGifFileNormal, ResMgr.Table.SaveGifFileHover);
            dstEdit.SetImages(ResMgr.Table.ToEditorNormal, ResMgr.Table.ToEditorHover);
            dstShowmore.SetImages(ResMgr.Table.UploadToShowmoreNormal, ResMgr.Table.UploadToShowmoreHover);
            dstVimeo.SetImages(ResMgr.Table.UploadToVimeoNormal, ResMgr.Table.UploadToVimeoHover);
            dstYouTube.SetImages(ResMgr.Table.UploadToYouTubeNormal, ResMgr.Table.UploadToYouTubeHover);
            dstGoogleDrive.SetImages(ResMgr.Table.UploadToGoogleDriveNormal, ResMgr.Table.UploadToGoogleDriveHover);
            dstDropbox.SetImages(ResMgr.Table.UploadToDropoxNormal, ResMgr.Table.UploadToDropoxHover);
            dstQGen.SetImages(ResMgr.Table.UploadToQGenNormal, ResMgr.Table.UploadToQGenHover);
        }

        private void InitHeight()
        {
            // dstShowmore is always counted as hidden; dstQGen is hidden unless the app type is
            // "qgen".
            List<Control> invisibleControls = new List<Control>();
            invisibleControls.Add(dstShowmore);

            if (AppConfig.AppType != "qgen")
            {
                invisibleControls.Add(dstQGen);
            }

            // Starts from the designer height of 784 and removes one 76-pixel slot per hidden
            // item; at 96 DPI with two hidden items, that is 784 - 2 * 76 = 632.
            this.Height = DpiHelper.GetScaledValue(784, ScaleXY.Y) - DpiHelper.GetScaledValue(76, ScaleXY.Y) * invisibleControls.Count;
            // Pins both buttons 25 scaled pixels above the bottom edge; with a height of 632 and
            // 32-pixel buttons, their tops land at 632 - 25 - 32 = 575.
            btnRedo.Top = btnCancel.Top = this.Height - DpiHelper.GetScaledValue(25, ScaleXY.Y) - btnRedo.Height;

            List<Control> visibleControls = new List<Control>();
            visibleControls.AddRange(new Control[] { dstVideoFile, dstGifFile, dstEdit, dstYouTube, dstVimeo, dstGoogleDrive, dstDropbox });
            if (AppConfig.AppType == "qgen")
            {
                // In the qgen build the QGen item goes first, so it is stacked at the top instead
                // of in its designer slot at the bottom.
                visibleControls.Insert(0, dstQGen);
                dstQGen.Visible = true;
            }
            // Items are stacked without gaps from 28 scaled pixels down, each at its own height,
            // so hidden items leave no hole.
            int top = DpiHelper.GetScaledValue(28, ScaleXY.Y);
            foreach (Control c in visibleControls)
            {
                c.Top = top;
                top += c.Height;
            }

            // Scaled like the other measurements and overrides the designer's 48.
            this.BottomPanelHeight = DpiHelper.GetScaledValue(57, ScaleXY.Y);
        }

        private void OnLanguageChanged()
        {
            // Replaces the designer's English texts with strings looked up by key; it runs once,
            // from the constructor.
            this.btnRedo.CustomText = Zenvitor.CommUtilities.Lang.Get("RecordRedo");
            this.btnCancel.CustomText = Zenvitor.CommUtilities.Lang.Get("ButtonCancel");
            this.dstVideoFile.DescText = this.dstGifFile.DescText = Zenvitor.CommUtilities.Lang.Get("SaveAs");
            this.dstEdit.DescText = Zenvitor.CommUtilities.Lang.Get("RecordVideoEdit");
            this.dstEdit.DestionText = this.dstVideoFile.DestionText = Zenvitor.CommUtilities.Lang.Get("VideoFile");
            this.dstGifFile.DestionText = Zenvitor.CommUtilities.Lang.Get("GifFile");
            this.dstShowmore.DescText = this.dstVimeo.DescText
                = this.dstYouTube.DescText = this.dstGoogleDrive.DescText
                = this.dstDropbox.DescText = this.dstQGen.DescText = Zenvitor.CommUtilities.Lang.Get("UploadTo");
        }
    }
}
