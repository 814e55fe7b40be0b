/*
 * Shows where a saved video file ended up and offers actions on it. Setting FilePath splits the
 * path into a directory and a file name: the name goes into the label, and the directory is used
 * by "Browse folder". Play and browse check that the file still exists each time they are clicked.
 * Copy path puts the path on the clipboard and may show a tip that the user can turn off for good.
 * The constructor loads fonts and images, then sets the localized texts and DPI-scaled layout.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

#region

using Zenvitor.CommUtilities;
using Zenvitor.OnlineRecorder.Controls;

#endregion

namespace Zenvitor.OnlineRecorder
{
	public partial class VideoFileSavedForm : PopupFrameForm
	{
		/// <summary>
		/// Only used to log clipboard failures when copying the path.
		/// </summary>
		private readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(VideoFileSavedForm));
		private string fileDir = "";
		private string fileName = "";
		private string filePath = "";
		/// <summary>
		/// InitializeComponent must run first, because both setup methods change designer-created
		/// controls.
		/// </summary>
		public VideoFileSavedForm()
		{
			InitializeComponent();

			lblFileName.Text = "";

			LoadVisualStyles();
			OnLanguageChanged();
		}

		public string FilePath
		{
			get
			{
				return filePath;
			}
			set
			{
				// Assigning the same path again skips the split. The field starts as "", so
				// assigning "" leaves the label blank, as the constructor set it.
				if (filePath != value)
				{
					filePath = value;
					FileDirectoryHelper.GetFileDirAndName(filePath, out fileDir, out fileName);
					lblFileName.Text = fileName;
				}
			}
		}

		private void lblPlayVideo_Click(object sender, EventArgs e)
		{
			// The check runs at click time, so a file that was moved or deleted after saving gets
			// the localized not-found error with its path.
			if (File.Exists(FilePath))
			{
				FileManager.OpenFile(FilePath);
			}
			else
			{
				MessageBoxForm.Show(this, string.Format("{0}\n{1}", Lang.Get("RecordFileNotFound"), FilePath), Lang.Get("CommError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void lblEditVideo_Click(object sender, EventArgs e)
		{
			VideoEditorPublisher publisher = new VideoEditorPublisher { OrignalFilePath = FilePath };
			publisher.Publish(this);
		}
		private void lblBrowseFolder_Click(object sender, EventArgs e)
		{
			if (File.Exists(FilePath))
			{
				FileDirectoryHelper.OpenDirectory(fileDir, FilePath);
			}
			else
			{
				MessageBoxForm.Show(this, string.Format("{0}\n{1}", Lang.Get("RecordFileNotFound"), FilePath), Lang.Get("CommError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void lblCopyPath_Click(object sender, EventArgs e)
		{
			try
			{
				// The second argument keeps the path on the clipboard after the application exits.
				Clipboard.SetDataObject(FilePath, true);
			}
			catch (Exception ex)
			{
				log.InfoFormat("Error in copy file path, {0}, {1}.", FilePath, ex.Message);
				// Returning here means no "copied" tip is shown when the copy failed.
				return;
			}

			if (AppConfig.OutputShowFilePathCopyTip)
			{
				bool suppressTip = false;
				// The message box sets suppressTip when the user chooses not to see the tip again.
				// The flag is then stored, so later copies skip the box.
				MessageBoxForm.Show(this, string.Format("{0}\n{1}", Lang.Get("FilePathCopied"), FilePath), "", MessageBoxButtons.OK, MessageBoxIcon.Information, true, ref suppressTip);

				AppConfig.OutputShowFilePathCopyTip = !suppressTip;
			}
		}

		private void btnDone_Click(object sender, EventArgs e)
		{
			// Setting the result also closes the form when it is shown as a modal dialog.
			DialogResult = DialogResult.OK;
		}

		private void LoadVisualStyles()
		{
			Font = Fonts.Font14;

			lblTitle.Font = Fonts.Font18;
			lblFileName.Font = Fonts.Font16;
			lblPlayVideo.Font = lblBrowseFolder.Font = lblCopyPath.Font = lblEditVideo.Font = btnDone.Font = Fonts.Font14;

			lblSeperator1.BackColor = lblSeperator2.BackColor = lblSeperator3.BackColor = lblSeperator4.BackColor = Color.FromArgb(234, 234, 234);

			picSave.Image = ResMgr.Table.VideoFileOK;
			// Icons are drawn at 26×26 scaled for DPI, not at the designer's 30×30.
			lblPlayVideo.ImageSize = lblEditVideo.ImageSize = lblBrowseFolder.ImageSize = lblCopyPath.ImageSize = DpiHelper.GetScaledSize(26, 26);

			lblPlayVideo.SetImages(ResMgr.Table.VideoFilePlayVideoNormal, ResMgr.Table.VideoFilePlayVideoHover);
			lblEditVideo.SetImages(ResMgr.Table.VideoFileEditVideoNormal, ResMgr.Table.VideoFileEditVideoHover);
			lblBrowseFolder.SetImages(ResMgr.Table.VideoFileBrowseFileNormal, ResMgr.Table.VideoFileBrowseFileHover);
			lblCopyPath.SetImages(ResMgr.Table.VideoFileCopyPathNormal, ResMgr.Table.VideoFileCopyPathHover);
		}

		private void UpdateLayout()
		{
			SuspendLayout();

			lblTitle.Size = DpiHelper.GetScaledSize(256, 31);
			lblFileName.Size = DpiHelper.GetScaledSize(256, 28);
			lblSeperator1.Size = lblSeperator2.Size = lblSeperator3.Size = lblSeperator4.Size = DpiHelper.GetScaledSize(308, 1);
			lblPlayVideo.Size = lblEditVideo.Size = lblCopyPath.Size = lblBrowseFolder.Size = DpiHelper.GetScaledSize(256, 32);

			{
				int centerX = ClientRectangle.Left + ClientRectangle.Width / 2;
				// All separators share one width, so one left edge centres them. At 96 DPI: 340/2
				// − 308/2 = 170 − 154 = 16.
				lblSeperator1.Left = lblSeperator2.Left = lblSeperator3.Left = lblSeperator4.Left = centerX - lblSeperator3.Width / 2;
				ResumeLayout();
			}
		}

		/// <summary>
		/// Redraw UI on language changed
		/// </summary>
		private void OnLanguageChanged()
		{
			lblTitle.Text = Lang.Get("PublishToVideoFile");

			lblPlayVideo.CustomText = Lang.Get("PlayVideo");
			lblEditVideo.CustomText = Lang.Get("RecordVideoEdit");
			lblBrowseFolder.CustomText = Lang.Get("ButtonOpenFolder");
			lblCopyPath.CustomText = Lang.Get("CopyFilePath");
			btnDone.CustomText = Lang.Get("Done");

			// Sizes are recomputed after the texts change.
			UpdateLayout();
		}
	}
}
