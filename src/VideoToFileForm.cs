/*
 * Popup form that collects an output format, file title and folder for a recorded video, copies
 * them into a FilePublisher and raises Save. Setting OriginalFilePath splits the path, preselects
 * the matching format and fills the name and folder boxes. The original parts are kept so
 * UpdateDstFileTitle can tell whether the user left the name and folder unchanged. A non-empty
 * FixedFormat replaces the drop-down with a read-only box and overrides the chosen format on save.
 * Callers subscribe to Save and Back and read Publisher.
 */
using Zenvitor.CommUtilities;
using Zenvitor.OnlineRecorder.Controls;
using System;
using System.IO;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder
{
    public partial class VideoToFileForm : NoActivePopupFrameForm
    {
        /// <summary>
        /// Starts empty, so the first non-empty path assigned counts as a change and runs
        /// OnOriginalFilePathChanged.
        /// </summary>
        string originalFilePath = "";

        FilePublisher publisher = new FilePublisher();

        string fixedFormat = "";

        private string OriginalFileDir { get; set; }

        private string OriginalFileTitle { get; set; }

        /// <summary>
        /// Stored upper-cased, e.g. "mp4" becomes "MP4"; comparisons against it upper-case the
        /// other side.
        /// </summary>
        private string OriginalFileExt { get; set; }

        public string OriginalFilePath
        {
            get
            {
                return originalFilePath;
            }
            set
            {
                // An equal value is ignored, so reassigning the same path does not overwrite a
                // name or folder the user edited.
                if (originalFilePath != value)
                {
                    originalFilePath = value;
                    OnOriginalFilePathChanged();   
                }
            }
        }

        public VideoPublisher Publisher
        {
            get { return publisher; }
        }

        public string FixedFormat
        {
            get
            {
                return fixedFormat;
            }
            set
            {
                if (fixedFormat != value)
                {
                    fixedFormat = value;
                    // Null and empty both bring back the drop-down. Any other value goes into the
                    // read-only box, which UpdateLayout places on the drop-down's bounds.
                    if (string.IsNullOrEmpty(fixedFormat))
                    {
                        rtxtFixedFormat.Visible = false;
                        rtxtFixedFormat.Text = "";
                        rddFormats.Visible = true;
                    }
                    else
                    {
                        rtxtFixedFormat.Text = fixedFormat;
                        rtxtFixedFormat.Visible = true;
                        rddFormats.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Both events start with an empty handler, so they can be raised without a null check even
        /// when nothing subscribed.
        /// </summary>
        public event EventHandler Save = (sender, e) => { };

        public event EventHandler Back = (sender, e) => { };

        public void UpdateDstFileTitle()
        {
            // Acts only while name and folder are both still the originals. If the chosen format
            // equals the original extension, e.g. MP4 selected for an MP4 source, the name becomes
            // a date-time name; choosing AVI keeps it.
            if (OriginalFileTitle == rtxtName.Text)
            {
                if (IsOrignalDirChosen())
                {
                    string fileFormat;
                    if (rddFormats.ComboBox.SelectedItem != null)
                    {
                        fileFormat = rddFormats.ComboBox.SelectedItem.ToString().ToLower();
                    }
                    else
                    {
                        // With nothing selected, the original extension is used, so the comparison
                        // below matches.
                        fileFormat = OriginalFileExt;
                    }

                    if (fileFormat.ToUpper() == OriginalFileExt)
                    {
                        rtxtName.Text = FileNameHelper.GenerateFileName(FileNameRule.Datetime);
                    }
                }
            }
        }

        public VideoToFileForm()
        {
            InitializeComponent();

            this.Font = Fonts.Font14;

            btnBrowse.SetImages(ResMgr.Table.ButtonSelectFolderNormal,
                ResMgr.Table.ButtonSelectFolderHover,
                ResMgr.Table.ButtonSelectFolderDown, null);

            // Overrides the designer's ReadOnly = false, so the fixed format can only change
            // through FixedFormat.
            rtxtFixedFormat.ReadOnly = true;

            // Formats must be loaded before a path is set, so that OnOriginalFilePathChanged has
            // items to match.
            LoadFormats();

            OnLanguageChanged();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDlg = new FolderBrowserDialog();
            
            folderBrowserDlg.Description = Zenvitor.CommUtilities.Lang.Get("OptionsChooseOutputFolder");

            folderBrowserDlg.ShowNewFolderButton = true;

            folderBrowserDlg.RootFolder = System.Environment.SpecialFolder.Desktop;

            // The dialog starts at the configured auto-save folder only if that folder exists. A
            // cancelled dialog or an empty selection leaves the folder box unchanged.
            if (Directory.Exists(AppConfig.OutputAutoSaveDir))
            {
                folderBrowserDlg.SelectedPath = AppConfig.OutputAutoSaveDir;
            }

            if (folderBrowserDlg.ShowDialog() == DialogResult.OK &&
                !string.IsNullOrEmpty(folderBrowserDlg.SelectedPath))
            {
                rtxtFolder.Text = folderBrowserDlg.SelectedPath;
            }

            folderBrowserDlg.Dispose();
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            publisher.OrignalFilePath = OriginalFilePath;

            // Format priority is FixedFormat, then the selected item lower-cased, then the
            // original extension as stored.
            if (string.IsNullOrEmpty(FixedFormat))
            {
                if (rddFormats.ComboBox.SelectedItem != null)
                {
                    publisher.FileFormat = rddFormats.ComboBox.SelectedItem.ToString().ToLower();
                }
                else
                {
                    publisher.FileFormat = OriginalFileExt;
                }
            }
            else
            {
                publisher.FileFormat = FixedFormat.ToLower();
            }

            publisher.FileTitle = rtxtName.Text;

            publisher.FileDir = rtxtFolder.Text;

            Save(this, EventArgs.Empty);
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            this.Back(this, EventArgs.Empty);
        }

        private void LoadFormats()
        {
            rddFormats.ComboBox.Items.Clear();

            foreach (string format in RecordEnv.VideoFileFormats)
            {
                // The upper-cased comparison skips "gif" and "GIF" alike.
                if (format.ToUpper() != "GIF")
                {
                    rddFormats.ComboBox.Items.Add(format);
                }
            }
        }

        private void OnOriginalFilePathChanged()
        {
            string dir;
            string name;
            FileDirectoryHelper.GetFileDirAndName(OriginalFilePath, out dir, out name);

            string title;
            string ext;
            FileDirectoryHelper.GetFileTitleAndExt(name, out title, out ext);

            string formatUpper = ext.ToUpper();
            // Items are compared exactly with the upper-cased extension. If none matches, the
            // previous selection stays.
            for (int i = 0; i < rddFormats.ComboBox.Items.Count; i++)
            {
                if (rddFormats.ComboBox.Items[i].ToString() == formatUpper)
                {
                    rddFormats.ComboBox.SelectedIndex = i;
                    break;
                }
            }

            rtxtName.Text = title;
            rtxtFolder.Text = dir;

            // Saved after the boxes are filled; UpdateDstFileTitle and IsOrignalDirChosen compare
            // against these values later.
            OriginalFileDir = dir;
            OriginalFileTitle = title;
            OriginalFileExt = formatUpper;
        }

        private bool IsOrignalDirChosen()
        {
            // Tolerates one trailing backslash on either side, e.g. "C:\Videos" and "C:\Videos\"
            // count as the same folder.
            return (OriginalFileDir == rtxtFolder.Text) ||
                (rtxtFolder.Text == OriginalFileDir + "\\") ||
                (OriginalFileDir == rtxtFolder.Text + "\\");
        }

        private void UpdateLayout()
        {
            this.SuspendLayout();

            // 48 is the designer's panel height at 96 DPI, rescaled vertically here.
            BottomPanelHeight = DpiHelper.GetScaledValue(48, ScaleXY.Y);
            lblType.Size = lblName.Size = lblFolder.Size = DpiHelper.GetScaledSize(80, 32);
            rtxtFixedFormat.Bounds = rddFormats.Bounds;

            this.ResumeLayout();
               
        }

        void OnLanguageChanged()
        {
            lblType.Text = Lang.Get("OptionsFormat");
            lblName.Text = Lang.Get("Name");
            lblFolder.Text = Lang.Get("Folder");

            btnBack.CustomText = Lang.Get("Back");
            btnSave.CustomText = Lang.Get("ButtonSave");
            UpdateLayout();
        }
    }
}
