/*
 * Shows a modal dialog that saves a recording, whole or as the player's selected part, to a file
 * under a chosen name, format and folder, then switches to a second page with the saved path. The
 * part is fixed when the form is built: GetClipRange asks the static GetClipTime handler and keeps
 * a start and duration in milliseconds, with -1 meaning the whole video. Save cleans the name and,
 * after asking, may switch a long GIF to a video format. It then creates the folder and hands
 * everything to FilePublisher. Only a path reported back through PublishFinished leads to
 * ShowSaved, which brings up the open-folder, copy-path and done buttons.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using log4net;
using Zenvitor.CommUtilities;
using Zenvitor.OnlineRecorder.Controls;
using Zenvitor.Utils.Record;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// Saves a recording, or the part the player's selection marks, to a file of the chosen name
    /// and format in the output folder, then shows where it went. The part is asked of the player
    /// through the static GetClipTime hook.
    /// </summary>
    public class FileSaveNewForm : PopupWindowForm
    {
        /// <summary>
        /// start and duration in milliseconds; all asks for the whole video; time is the video's
        /// length in seconds.
        /// </summary>
        public delegate void GetClipTimeHandler(out long start, out long duration, bool all, out double time);

        /// <summary>
        /// Set by the player. While no handler is attached, every save covers the whole video.
        /// Being static, one handler serves every instance of this form.
        /// </summary>
        public static event GetClipTimeHandler GetClipTime;

        /// <summary>
        /// useSelection saves only the part selected in the player; otherwise the whole video.
        /// </summary>
        public static void ShowUploadVideo(Form owner, string videoFile, bool useSelection)
        {
            // The form is disposed when ShowDialog returns, and nothing is read back from it here.
            using (var form = new FileSaveNewForm(videoFile, useSelection))
            {
                // Centering on the owner is used only when the owner is on screen. A hidden or
                // minimized owner, or none, centers the dialog on the screen instead.
                form.StartPosition = owner != null && owner.Visible && owner.WindowState != FormWindowState.Minimized
                                         ? FormStartPosition.CenterParent
                                         : FormStartPosition.CenterScreen;
                form.Owner = owner;
                form.ShowDialog();
            }
        }

        /// <summary>
        /// The part to save in milliseconds: a duration of -1 is the whole video, also when the
        /// selection covers all of it.
        /// </summary>
        internal static void GetClipRange(bool useSelection, out long start, out long duration)
        {
            start = 0;
            duration = -1;
            if (GetClipTime == null)
            {
                return;
            }

            long selStart;
            long selDuration;
            double time;
            // all is the opposite of useSelection, so the player reports its whole length when no
            // selection is wanted.
            GetClipTime(out selStart, out selDuration, !useSelection, out time);
            // A selection that starts at 0 and spans the whole length counts as the whole video.
            // With time 12.5 s the limit is 12500 ms, so start 0 and duration 12500 leave duration
            // at -1, while start 2000 and duration 3000 are kept. A duration of 0 or less also
            // means the whole video.
            if (selDuration <= 0 || (selStart <= 0 && selDuration >= (long)(time * 1000)))
            {
                return;
            }

            start = selStart;
            duration = selDuration;
        }

        /// <summary>
        /// The whole video keeps the recording's name; a part is named by date and time.
        /// </summary>
        private static string GetDefaultFileTitle(string videoFile, long clipDuration)
        {
            // Only a part has a positive duration, since GetClipRange leaves -1 for the whole
            // video.
            return clipDuration > 0 ? FileNameHelper.GenerateFileName(FileNameRule.Datetime) : Path.GetFileNameWithoutExtension(videoFile);
        }

        private static ILog log = LogManager.GetLogger(typeof(FileSaveNewForm));

        private readonly string videoFile;
        private readonly long clipStart;
        private readonly long clipDuration;

        private PictureBox picSave;
        private Label lblName;
        internal TextBox txtName;
        private Label lblFormat;
        internal ComboBox cboFormat;
        private Label lblFolder;
        internal TextBox txtFolder;
        private RoundButton2 btnBrowse;
        internal RoundButton2 btnSave;
        private Label lblSaved;
        internal TextBox txtSavedPath;
        private RoundButton2 btnOpenFolder;
        private RoundButton2 btnCopyPath;
        private RoundButton2 btnDone;

        internal FileSaveNewForm(string videoFile, bool useSelection)
        {
            this.videoFile = videoFile;
            // The readonly clip fields can only be set here, and the default title below depends
            // on clipDuration, so the range is fetched first.
            GetClipRange(useSelection, out clipStart, out clipDuration);

            // The controls must exist before the styles, texts and values below are put on them.
            InitializeComponent();
            LoadVisualStyles();
            OnLanguageChanged();

            txtName.Text = GetDefaultFileTitle(videoFile, clipDuration);
            cboFormat.Items.AddRange(RecVideo.OutputFormats.Cast<object>().ToArray());
            // The configured format is matched ignoring case. If none matches, the first offered
            // format is selected, and with no formats nothing is.
            var format = RecVideo.OutputFormats.FirstOrDefault(f => string.Equals(f, AppConfig.OutputVideoFileFormat, StringComparison.OrdinalIgnoreCase));
            cboFormat.SelectedItem = format ?? RecVideo.OutputFormats.FirstOrDefault();
            txtFolder.Text = AppConfig.OutputAutoSaveDir;
        }

        /// <summary>
        /// Path of the file saved; null until a save has worked.
        /// </summary>
        internal string SavedFilePath { get; private set; }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                dialog.Description = Lang.Get("OptionsChooseOutputFolder");
                dialog.SelectedPath = txtFolder.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtFolder.Text = dialog.SelectedPath;
                    // The chosen folder is also stored in the config, so later saves start from
                    // it. The folder box is read-only, so this dialog is the only way to change
                    // the folder here.
                    AppConfig.OutputAutoSaveDir = dialog.SelectedPath;
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // A name that is empty after trimming and removing the characters the helper rejects
            // falls back to the default title, which is also written into the box so the user sees
            // the name used.
            var title = FileNameHelper.RemoveErrorChars(txtName.Text.Trim());
            if (title == "")
            {
                title = GetDefaultFileTitle(videoFile, clipDuration);
                txtName.Text = title;
            }

            var publisher = new FilePublisher
            {
                OrignalFilePath = videoFile,
                FileDir = txtFolder.Text,
                FileTitle = title,
                FileFormat = cboFormat.SelectedItem as string ?? AppConfig.OutputVideoFileFormat,
                AddWatermark = false,
                SelectedRangeStart = clipStart,
                SelectedRangeDuration = clipDuration
            };

            // A GIF is at most 5 minutes long; a longer part can be saved as a video file instead.
            if (publisher.FileFormat == "GIF")
            {
                // clipDuration is in milliseconds, as is the 300 * 1000 limit below; for the whole
                // video (clipDuration -1) the length is read from the file instead.
                long length = clipDuration > 0 ? clipDuration : GetVideoLength();
                if (length > 300 * 1000)
                {
                    using (var limitForm = new GifLimitForm())
                    {
                        // Cancel leaves the form open with its inputs unchanged; OK switches to
                        // the configured video format.
                        if (limitForm.ShowDialog(this) != DialogResult.OK)
                        {
                            return;
                        }
                    }

                    publisher.FileFormat = AppConfig.OutputVideoFileFormat;
                }
            }

            try
            {
                // A folder that cannot be created is logged and reported, and the form stays on
                // the input page.
                Directory.CreateDirectory(publisher.FileDir);
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Can not create {0}, {1}.", publisher.FileDir, ex.Message);
                MessageBoxForm.Show(this, ex.Message, Lang.Get("CommError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string savedPath = null;
            // savedPath is set only if PublishFinished is raised with a string before Publish
            // returns; otherwise the form stays on the input page.
            publisher.PublishFinished += (p, state) => savedPath = state as string;
            publisher.Publish(this);

            if (savedPath != null)
            {
                ShowSaved(savedPath);
            }
        }

        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            // SavedFilePath is set here, since this button is visible only after ShowSaved.
            FileDirectoryHelper.OpenDirectory(Path.GetDirectoryName(SavedFilePath), SavedFilePath);
        }

        private void btnCopyPath_Click(object sender, EventArgs e)
        {
            try
            {
                // A clipboard failure is only logged; the user sees no message.
                Clipboard.SetText(SavedFilePath);
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Can not copy the path, {0}.", ex.Message);
            }
        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            DoClose();
        }

        private long GetVideoLength()
        {
            using (var info = new WXFFMPEG.VideoInfo(videoFile))
            {
                info.Initialize();
                return info.Duration;
            }
        }

        /// <summary>
        /// Switches to the page that tells where the file went.
        /// </summary>
        private void ShowSaved(string path)
        {
            log.InfoFormat("Saved {0}.", path);
            SavedFilePath = path;
            txtSavedPath.Text = path;
            picSave.Image = ResMgr.Table.VideoSaveOK;
            // The result controls share the area of the input controls, so the two groups are
            // swapped, and Enter then presses Done instead of Save.
            foreach (Control control in new Control[] { lblName, txtName, lblFormat, cboFormat, lblFolder, txtFolder, btnBrowse, btnSave })
            {
                control.Visible = false;
            }

            foreach (Control control in new Control[] { lblSaved, txtSavedPath, btnOpenFolder, btnCopyPath, btnDone })
            {
                control.Visible = true;
            }

            AcceptButton = btnDone;
        }

        private void LoadVisualStyles()
        {
            TitleIcon = ResMgr.Table.TopIconSave;
            picSave.Image = ResMgr.Table.SaveLocalBig;
            lblSaved.Font = Fonts.Font16;
        }

        private void OnLanguageChanged()
        {
            Text = Lang.Get("SaveToLocation");
            lblName.Text = Lang.Get("Name");
            lblFormat.Text = Lang.Get("OptionsFormat");
            lblFolder.Text = Lang.Get("Folder");
            btnSave.CustomText = Lang.Get("ButtonSave");
            lblSaved.Text = Lang.Get("VideoSaved");
            btnOpenFolder.CustomText = Lang.Get("ButtonOpenFolder");
            btnCopyPath.CustomText = Lang.Get("CopyFilePath");
            btnDone.CustomText = Lang.Get("Done");
        }

        /// <summary>
        /// Builds both pages at once, in the same area: the input controls visible and the result
        /// controls hidden, until ShowSaved swaps them.
        /// </summary>
        private void InitializeComponent()
        {
            picSave = new PictureBox();
            lblName = new Label();
            txtName = new TextBox();
            lblFormat = new Label();
            cboFormat = new ComboBox();
            lblFolder = new Label();
            txtFolder = new TextBox();
            btnBrowse = new RoundButton2();
            btnSave = new RoundButton2();
            lblSaved = new Label();
            txtSavedPath = new TextBox();
            btnOpenFolder = new RoundButton2();
            btnCopyPath = new RoundButton2();
            btnDone = new RoundButton2();
            ((System.ComponentModel.ISupportInitialize)(picSave)).BeginInit();
            SuspendLayout();

            picSave.Location = new Point(228, 48);
            picSave.Size = new Size(64, 64);
            picSave.SizeMode = PictureBoxSizeMode.Zoom;

            lblName.Location = new Point(40, 134);
            lblName.Size = new Size(96, 24);
            lblName.TextAlign = ContentAlignment.MiddleLeft;
            txtName.Location = new Point(140, 134);
            txtName.Size = new Size(340, 24);

            lblFormat.Location = new Point(40, 174);
            lblFormat.Size = new Size(96, 24);
            lblFormat.TextAlign = ContentAlignment.MiddleLeft;
            cboFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            cboFormat.Location = new Point(140, 174);
            cboFormat.Size = new Size(120, 24);

            lblFolder.Location = new Point(40, 214);
            lblFolder.Size = new Size(96, 24);
            lblFolder.TextAlign = ContentAlignment.MiddleLeft;
            txtFolder.Location = new Point(140, 214);
            txtFolder.ReadOnly = true;
            txtFolder.Size = new Size(296, 24);
            btnBrowse.CustomText = "...";
            btnBrowse.Location = new Point(444, 211);
            btnBrowse.Size = new Size(36, 28);
            btnBrowse.Click += new EventHandler(btnBrowse_Click);

            btnSave.ColorStyle = RoundButton2.ColorStyles.Red;
            btnSave.Location = new Point(204, 272);
            btnSave.Size = new Size(112, 36);
            btnSave.Click += new EventHandler(btnSave_Click);

            lblSaved.Location = new Point(40, 130);
            lblSaved.Size = new Size(440, 30);
            lblSaved.TextAlign = ContentAlignment.MiddleCenter;
            lblSaved.Visible = false;
            txtSavedPath.Location = new Point(40, 174);
            txtSavedPath.ReadOnly = true;
            txtSavedPath.Size = new Size(440, 24);
            txtSavedPath.Visible = false;

            btnOpenFolder.Location = new Point(40, 272);
            btnOpenFolder.Size = new Size(136, 36);
            btnOpenFolder.Visible = false;
            btnOpenFolder.Click += new EventHandler(btnOpenFolder_Click);
            btnCopyPath.Location = new Point(192, 272);
            btnCopyPath.Size = new Size(136, 36);
            btnCopyPath.Visible = false;
            btnCopyPath.Click += new EventHandler(btnCopyPath_Click);
            btnDone.ColorStyle = RoundButton2.ColorStyles.Red;
            btnDone.Location = new Point(344, 272);
            btnDone.Size = new Size(136, 36);
            btnDone.Visible = false;
            btnDone.Click += new EventHandler(btnDone_Click);

            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(520, 336);
            Controls.Add(picSave);
            Controls.Add(lblName);
            Controls.Add(txtName);
            Controls.Add(lblFormat);
            Controls.Add(cboFormat);
            Controls.Add(lblFolder);
            Controls.Add(txtFolder);
            Controls.Add(btnBrowse);
            Controls.Add(btnSave);
            Controls.Add(lblSaved);
            Controls.Add(txtSavedPath);
            Controls.Add(btnOpenFolder);
            Controls.Add(btnCopyPath);
            Controls.Add(btnDone);
            Name = "FileSaveNewForm";
            Padding = new Padding(0, 32, 0, 0);
            TopMost = false;
            AcceptButton = btnSave;
            ((System.ComponentModel.ISupportInitialize)(picSave)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
