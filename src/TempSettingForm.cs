/*
 * Dialog for two recording settings: whether temp files are deleted after recording, and which
 * directory holds them. Controls are filled from AppConfig when the form loads and written back
 * only when OK is clicked. Cancel or closing therefore leaves AppConfig untouched, and Reset
 * changes only the controls. The directory box is read-only, so it changes only through Browse or
 * Reset. The default directory is stored as an empty string and shown as RecordEnv.DefaultTempDir.
 */
using Zenvitor.CommUtilities;
using Zenvitor.OnlineRecorder.Controls;
using log4net;
using System;
using System.IO;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder
{
    public class TempSettingForm : PopupFrameForm
    {
        private System.ComponentModel.IContainer components = null;
        private Panel pnlButtons;
        private RoundButton2 btnCancel;
        private RoundButton2 btnOk;
        private RoundButton2 btnReset;
        private ImageButton btnOpenFolder;
        private ImageButton btnBrowse;
        private RoundTextBox txtOutDir;
        private Label lblTempDir;
        private Label lblDelTemp;
        private CustomCheckBox chkDelTemp;

        private ILog log = LogManager.GetLogger(typeof(TempSettingForm));

        public TempSettingForm()
        {
            InitializeComponent();
            LoadVisualStyles();
            OnLanguageChanged();
        }

        /// <summary>
        /// Reading settings at load time rather than in the constructor makes the controls reflect
        /// AppConfig as it is when the dialog is shown.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadConfigs();
        }

        /// <summary>
        /// Settings are saved before DialogResult is set, because setting it closes a modal dialog.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.SaveConfigs();

            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            this.chkDelTemp.IsChecked = true;
            this.txtOutDir.Text = RecordEnv.DefaultTempDir;
        }

        /// <summary>
        /// Creates the directory first if it is missing, so opening it can succeed. Any failure,
        /// such as an empty path making CreateDirectory throw, is only logged and the dialog stays
        /// as it is.
        /// </summary>
        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            string dir = this.txtOutDir.Text.Trim();
            try
            {
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                    log.Info("Dir created: " + dir);
                }
                FileManager.OpenUrl(dir);
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Error in creating or openning temp dir: {0}, {1}.", dir, ex.Message);
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = Lang.Get("OptionsChooseTempFolder");
                // The start folder comes from the saved setting, not the text box; when the saved
                // value is empty, Directory.Exists is false and the dialog opens at its own
                // default.
                if (Directory.Exists(AppConfig.OutputTempDir))
                {
                    dialog.SelectedPath = AppConfig.OutputTempDir;
                }
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // An empty selection leaves the text box unchanged.
                    if (!String.IsNullOrEmpty(dialog.SelectedPath))
                    {
                        this.txtOutDir.Text = dialog.SelectedPath;
                    }
                }
            }
        }

        private void LoadConfigs()
        {
            this.chkDelTemp.IsChecked = AppConfig.RecDeleteTempFile;
            this.txtOutDir.Text = String.IsNullOrEmpty(AppConfig.OutputTempDir) ? RecordEnv.DefaultTempDir : AppConfig.OutputTempDir;
        }

        private void SaveConfigs()
        {
            AppConfig.RecDeleteTempFile = this.chkDelTemp.IsChecked;
            // Mirrors LoadConfigs: an empty box or the default path is stored as empty. Choosing
            // the default folder therefore saves "", and the next load shows
            // RecordEnv.DefaultTempDir again.
            AppConfig.OutputTempDir = (String.IsNullOrEmpty(this.txtOutDir.Text) || this.txtOutDir.Text == RecordEnv.DefaultTempDir) ? "" : this.txtOutDir.Text;
        }

        private void LoadVisualStyles()
        {
            this.btnBrowse.SetImages(ResMgr.Table.ButtonSelectFolderNormal, ResMgr.Table.ButtonSelectFolderHover, ResMgr.Table.ButtonSelectFolderDown);
            this.btnOpenFolder.SetImages(ResMgr.Table.ButtonOpenFolderNormal, ResMgr.Table.ButtonOpenFolderHover, ResMgr.Table.ButtonOpenFolderDown);
        }

        /// <summary>
        /// Label widths are reset to DPI-scaled sizes after their text changes.
        /// </summary>
        private void UpdateLayout()
        {
            this.SuspendLayout();
            lblDelTemp.Size = DpiHelper.GetScaledSize(440, 28);
            lblTempDir.Size = DpiHelper.GetScaledSize(418, 28);
            this.ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            this.Text = Lang.Get("OptionsTempDirSettings");
            lblDelTemp.Text  = Lang.Get("OptionsDeleteTempFile");
            lblTempDir.Text = Lang.Get("OptionsTempDir");
            this.btnOpenFolder.TooltipText = Lang.Get("OptionsOpenTempDir");
            this.btnBrowse.TooltipText = Lang.Get("OptionsChooseTempFolder");
            this.btnOk.CustomText = Lang.Get("ButtonOK");
            this.btnCancel.CustomText = Lang.Get("ButtonCancel");
            this.btnReset.CustomText = Lang.Get("Reset");
            this.UpdateLayout();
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

        private void InitializeComponent()
        {
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnReset = new Zenvitor.OnlineRecorder.Controls.RoundButton2();
            this.btnCancel = new Zenvitor.OnlineRecorder.Controls.RoundButton2();
            this.btnOk = new Zenvitor.OnlineRecorder.Controls.RoundButton2();
            this.btnOpenFolder = new Zenvitor.OnlineRecorder.Controls.ImageButton();
            this.btnBrowse = new Zenvitor.OnlineRecorder.Controls.ImageButton();
            this.txtOutDir = new Zenvitor.OnlineRecorder.Controls.RoundTextBox();
            this.lblTempDir = new System.Windows.Forms.Label();
            this.lblDelTemp = new System.Windows.Forms.Label();
            this.chkDelTemp = new Zenvitor.OnlineRecorder.Controls.CustomCheckBox();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.BackColor = System.Drawing.Color.White;
            this.pnlButtons.Controls.Add(this.btnReset);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnOk);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 179);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(520, 57);
            this.pnlButtons.TabIndex = 10;
            // 
            // btnReset
            // 
            this.btnReset.AutoWidth = false;
            this.btnReset.CustomText = "Reset";
            this.btnReset.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnReset.Location = new System.Drawing.Point(20, 0);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(88, 32);
            this.btnReset.TabIndex = 8;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AutoWidth = false;
            this.btnCancel.CustomText = "Cancel";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnCancel.Location = new System.Drawing.Point(424, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 32);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.AutoWidth = false;
            this.btnOk.ColorStyle = Zenvitor.OnlineRecorder.Controls.RoundButton2.ColorStyles.Red;
            this.btnOk.CustomText = "OK";
            this.btnOk.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnOk.Location = new System.Drawing.Point(326, 0);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(88, 32);
            this.btnOk.TabIndex = 6;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnOpenFolder
            // 
            this.btnOpenFolder.BackColor = System.Drawing.Color.Transparent;
            this.btnOpenFolder.Location = new System.Drawing.Point(480, 122);
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.Size = new System.Drawing.Size(32, 32);
            this.btnOpenFolder.TabIndex = 21;
            this.btnOpenFolder.TooltipText = "";
            this.btnOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.BackColor = System.Drawing.Color.Transparent;
            this.btnBrowse.Location = new System.Drawing.Point(438, 122);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(32, 32);
            this.btnBrowse.TabIndex = 20;
            this.btnBrowse.TooltipText = "";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtOutDir
            // 
            this.txtOutDir.BackColor = System.Drawing.Color.Transparent;
            this.txtOutDir.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtOutDir.Location = new System.Drawing.Point(20, 122);
            this.txtOutDir.Name = "txtOutDir";
            this.txtOutDir.ReadOnly = true;
            this.txtOutDir.RoundBorder = false;
            this.txtOutDir.Size = new System.Drawing.Size(408, 32);
            this.txtOutDir.TabIndex = 19;
            // 
            // lblTempDir
            // 
            this.lblTempDir.AutoEllipsis = true;
            this.lblTempDir.Location = new System.Drawing.Point(20, 88);
            this.lblTempDir.Name = "lblTempDir";
            this.lblTempDir.Size = new System.Drawing.Size(418, 28);
            this.lblTempDir.TabIndex = 18;
            this.lblTempDir.Text = "Temp direcotry:";
            this.lblTempDir.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDelTemp
            // 
            this.lblDelTemp.AutoEllipsis = true;
            this.lblDelTemp.Location = new System.Drawing.Point(44, 44);
            this.lblDelTemp.Name = "lblDelTemp";
            this.lblDelTemp.Size = new System.Drawing.Size(448, 28);
            this.lblDelTemp.TabIndex = 17;
            this.lblDelTemp.Text = "Delete temp files when recording finished";
            this.lblDelTemp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkDelTemp
            // 
            this.chkDelTemp.BackColor = System.Drawing.Color.Transparent;
            this.chkDelTemp.CustomText = "";
            this.chkDelTemp.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.chkDelTemp.IsChecked = false;
            this.chkDelTemp.Location = new System.Drawing.Point(20, 45);
            this.chkDelTemp.Name = "chkDelTemp";
            this.chkDelTemp.Size = new System.Drawing.Size(24, 28);
            this.chkDelTemp.TabIndex = 16;
            this.chkDelTemp.TooltipText = "";
            // 
            // TempSettingForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(520, 236);
            this.Controls.Add(this.btnOpenFolder);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtOutDir);
            this.Controls.Add(this.lblTempDir);
            this.Controls.Add(this.lblDelTemp);
            this.Controls.Add(this.chkDelTemp);
            this.Controls.Add(this.pnlButtons);
            this.Name = "TempSettingForm";
            this.Text = "TempSettingForm";
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code
    }
}
