/*
 * Shows a popup asking the user to upload the video in a web page, with a link that opens the
 * file's folder and a Done button that closes it. The FilePath setter puts the path into the link.
 */
using System;
using Zenvitor.CommUtilities;
using Zenvitor.OnlineRecorder.Utils;

namespace Zenvitor.OnlineRecorder
{
    public partial class UploadHintForm : PopupFrameForm
    {
        public string FilePath
        {
            set
            {
                // Setting the same path again skips the update, so the link text always mirrors
                // filePath.
                if (filePath != value)
                {
                    filePath = value;
                    lnkFile.Text = value;
                }
            }
            get { return filePath; }
        }
        private string filePath = "";

        public UploadHintForm()
        {
            InitializeComponent();
            Padding = DpiHelper.GetScaledPadding(0, 28, 0, 0);
            LoadVisualStyles();
            OnLanguageChanged();
        }

        private void lnkFile_Click(object sender, EventArgs e)
        {
            string dir, name;
            // The folder is opened only when a directory is found in the path; otherwise the click
            // does nothing.
            FileDirectoryHelper.GetFileDirAndName(filePath, out dir, out name);
            if (!string.IsNullOrEmpty(dir))
            {
                FileDirectoryHelper.OpenDirectory(dir, filePath);
            }
        }

        private void lnkFile_MouseEnter(object sender, EventArgs e)
        {
            // Hovering swaps the link to the highlight color, and MouseLeave restores the normal
            // color set in LoadVisualStyles.
            lnkFile.LinkColor = ResMgr.Table.ContentHighlightForeColor;
        }

        private void lnkFile_MouseLeave(object sender, EventArgs e)
        {
            lnkFile.LinkColor = ResMgr.Table.ContentForeColor;
        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            DoClose();
        }

        private void LoadVisualStyles()
        {
            lblTip.Font = Fonts.Font14;
            lblTip.BackColor = lnkFile.BackColor = System.Drawing.Color.Transparent;
            lnkFile.LinkColor = lnkFile.VisitedLinkColor = ResMgr.Table.ContentForeColor;
            lnkFile.ActiveLinkColor = ResMgr.Table.ContentHighlightForeColor;
        }

        private void UpdateLayout()
        {
            // With AutoSize on, these limits make long text wrap within the scaled 416-pixel width
            // instead of stretching past the form.
            lblTip.MaximumSize = DpiHelper.GetScaledSize(416, 48);
            lnkFile.MaximumSize = DpiHelper.GetScaledSize(416, 96);
        }

        private void OnLanguageChanged()
        {
            Text = Lang.Get("ButtonUpload");
            btnDone.CustomText = Lang.Get("ButtonOK");
            lblTip.Text = Lang.Get("UploadInWebPage");

            UpdateLayout();
        }
    }
}
