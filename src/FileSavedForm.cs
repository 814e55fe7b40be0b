/*
 * Base popup for a saved output file. It holds one file path and gives subclasses actions to open
 * the file, open its folder and copy the path. Setting FilePath splits it into folder and name
 * fields, then calls the OnFilePathChanged hook, which subclasses override to refresh their
 * labels. The view and folder actions check that the file exists at call time, and otherwise show
 * a localized error that includes the path.
 */
using log4net;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Zenvitor.CommUtilities;

namespace Zenvitor.OnlineRecorder
{
    public class FileSavedForm : PopupFrameForm
    {
        private System.ComponentModel.IContainer components;

        public string FilePath
        {
            get
            {
                return this.filePath;
            }
            set
            {
                // Only a changed value is processed, so assigning the same path again neither
                // re-splits it nor re-runs the hook.
                if (this.filePath != value)
                {
                    filePath = value;
                    // fileDir and fileName are filled before the hook runs, so overrides can
                    // already read FileName.
                    FileDirectoryHelper.GetFileDirAndName(filePath, out this.fileDir, out this.fileName);
                    OnFilePathChanged();
                }
            }
        }
        protected string FileName
        {
            get
            {
                return fileName;
            }
        }

        private ILog log = LogManager.GetLogger(typeof(FileSavedForm));
        /// <summary>
        /// These stay empty strings until FilePath is first set to a different value.
        /// </summary>
        string fileDir = "";
        string fileName = "";
        string filePath = "";

        public FileSavedForm()
        {
            InitializeComponent();
        }

        protected virtual void OnFilePathChanged()
        { }

        protected void ViewFile()
        {
            if (System.IO.File.Exists(FilePath))
            {
                FileManager.OpenFile(FilePath);
            }
            else
            {
                MessageBoxForm.Show(this, $"{Lang.Get("RecordFileNotFound")}\n{FilePath}", Lang.Get("CommError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected void OpenFolder()
        {
            if (System.IO.File.Exists(FilePath))
            {
                // The folder comes from the split done in the FilePath setter, and the full path
                // is passed along with it.
                FileDirectoryHelper.OpenDirectory(fileDir, FilePath);
            }
            else
            {
                MessageBoxForm.Show(this, $"{Lang.Get("RecordFileNotFound")}\n{FilePath}", Lang.Get("CommError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected void CopyPath()
        {
            try
            {
                // The second argument keeps the text on the clipboard after the application exits.
                Clipboard.SetDataObject(FilePath, true);
            }
            catch(Exception ex)
            {
                // A clipboard failure is only logged, and returning here skips the confirmation
                // tip.
                log.Info($"Error in copy file path, {FilePath}, {ex.Message}.");
                return;
            }

            if (AppConfig.OutputShowFilePathCopyTip)
            {
                bool ignoreThisTip = false;
                // ignoreThisTip is passed by reference and comes back set by the message box; when
                // it is true, the tip setting is turned off so later copies show no box.
                MessageBoxForm.Show(this, $"{Lang.Get("FilePathCopied")}\n{FilePath}", "", MessageBoxButtons.OK, MessageBoxIcon.Information, true, ref ignoreThisTip);
                AppConfig.OutputShowFilePathCopyTip = !ignoreThisTip;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FileSavedForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Name = "FileSavedForm";
            this.Text = "FileSavedForm";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
