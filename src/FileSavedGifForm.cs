/*
 * Popup shown after a GIF is saved, with the file name, View and Browse folder actions that reuse
 * the base form's ViewFile and OpenFolder, and a Done button that closes it with OK. Construction
 * builds the controls, clears the placeholder name and applies fonts and DPI-scaled icons. Loading
 * then fills in localized texts and centers the title and name. The name label follows the base
 * FilePath through the OnFilePathChanged override, and OnPaint draws three light separator lines
 * around the two action rows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using Zenvitor.CommUtilities;

namespace Zenvitor.OnlineRecorder
{
    public class FileSavedGifForm : FileSavedForm
    {
        ILog log = LogManager.GetLogger(typeof(FileSavedGifForm));
        /// <summary>
        /// One light gray pen shared by every instance for the separator lines.
        /// </summary>
        static readonly Pen seperatorPen = new Pen(Color.FromArgb(234, 234, 234));

        public FileSavedGifForm()
        {
            InitializeComponent();
            // Clears the designer placeholder so that an empty name shows until FilePath is set.
            lblFileName.Text = "";
            LoadVisualStyles();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Localized texts and the centering that depends on them are applied only at run time,
            // not in the designer.
            if (!DesignMode)
            {
                OnLanguageChanged();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            int left = DpiHelper.GetScaledValue(40, ScaleXY.X);
            // margin is half the gap between the two rows. With designer positions at 96 DPI,
            // lblView spans 161 to 193 and lblBrowseFolder starts at 209, so margin is 8 and the
            // lines fall at 153, 201 and 249.
            int margin = (lblBrowseFolder.Top - lblView.Bottom) / 2;
            int top = lblView.Top - margin;
            // Each line runs from the scaled 40-pixel inset to the same inset from the form's
            // right edge.
            e.Graphics.DrawLine(seperatorPen, left, top, this.Width - left, top);

            top = lblBrowseFolder.Top - margin;
            e.Graphics.DrawLine(seperatorPen, left, top, this.Width - left, top);

            top = lblBrowseFolder.Bottom + margin;
            e.Graphics.DrawLine(seperatorPen, left, top, this.Width - left, top);
        }

        protected override void OnFilePathChanged()
        {
            base.OnFilePathChanged();
            // The name was already split out by the base setter; centering of this label happens
            // only in UpdateLayout.
            lblFileName.Text = FileName;
        }

        private void lblPlayVideo_Click(object sender, EventArgs e)
        {
            ViewFile();
        }

        private void lblBrowseFolder_Click(object sender, EventArgs e)
        {
            OpenFolder();
        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modally shown form and returns OK to the caller.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void LoadVisualStyles()
        {
            Font = Fonts.Font14;
            lblTitle.Font = Fonts.Font18;
            lblFileName.Font = Fonts.Font16;
            lblView.Font = lblBrowseFolder.Font = btnDone.Font = Fonts.Font14;
            picSave.Image = ResMgr.Table.VideoFileOK;

            // Icon sizes are scaled from 96 DPI values so they match the rest of the scaled
            // layout.
            lblView.ImageSize = DpiHelper.GetScaledSize(26, 26);
            lblView.SetImages(ResMgr.Table.VideoFileViewNormal, ResMgr.Table.VideoFileViewHover);

            lblBrowseFolder.ImageSize = DpiHelper.GetScaledSize(24, 20);
            lblBrowseFolder.SetImages(ResMgr.Table.VideoFileBrowseFileNormal, ResMgr.Table.VideoFileBrowseFileHover);
        }

        private void UpdateLayout()
        {
            SuspendLayout();

            // Centers each label on the form width; for example, a 340-wide form and a 140
            // preferred width give Left 100.
            lblTitle.Left = (this.Width - lblTitle.PreferredWidth) / 2;
            lblFileName.Left = (this.Width - lblFileName.PreferredWidth) / 2;

            ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            lblTitle.Text = Lang.Get("SavedGif");
            lblView.CustomText = Lang.Get("ViewGif");
            lblBrowseFolder.CustomText = Lang.Get("ButtonOpenFolder");
            btnDone.CustomText = Lang.Get("Done");
            // Layout runs after the texts change because the centering depends on their preferred
            // widths.
            UpdateLayout();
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
            this.lblTitle = new System.Windows.Forms.Label();
            this.picSave = new System.Windows.Forms.PictureBox();
            this.lblFileName = new System.Windows.Forms.Label();
            this.lblView = new Zenvitor.OnlineRecorder.Controls.ImageLabel();
            this.lblBrowseFolder = new Zenvitor.OnlineRecorder.Controls.ImageLabel();
            this.btnDone = new Zenvitor.OnlineRecorder.Controls.RoundButton2();
            ((System.ComponentModel.ISupportInitialize)(this.picSave)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoEllipsis = true;
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(80, 76);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(139, 16);
            this.lblTitle.TabIndex = 3;
            this.lblTitle.Text = "Save gif successfully";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picSave
            // 
            this.picSave.Location = new System.Drawing.Point(155, 30);
            this.picSave.Name = "picSave";
            this.picSave.Size = new System.Drawing.Size(30, 30);
            this.picSave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picSave.TabIndex = 2;
            this.picSave.TabStop = false;
            // 
            // lblFileName
            // 
            this.lblFileName.AutoEllipsis = true;
            this.lblFileName.AutoSize = true;
            this.lblFileName.ForeColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.lblFileName.Location = new System.Drawing.Point(80, 112);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(61, 16);
            this.lblFileName.TabIndex = 4;
            this.lblFileName.Text = "filename";
            this.lblFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblView
            // 
            this.lblView.CustomText = "View";
            this.lblView.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.lblView.HoverImage = null;
            this.lblView.ImageSize = new System.Drawing.Size(30, 30);
            this.lblView.ImageTextAlignment = Zenvitor.OnlineRecorder.Controls.ImageLabel.HorizonAlign.Left;
            this.lblView.Location = new System.Drawing.Point(64, 161);
            this.lblView.Name = "lblView";
            this.lblView.NormalImage = null;
            this.lblView.Size = new System.Drawing.Size(256, 32);
            this.lblView.TabIndex = 8;
            this.lblView.Click += new System.EventHandler(this.lblPlayVideo_Click);
            // 
            // lblBrowseFolder
            // 
            this.lblBrowseFolder.CustomText = "Browse folder";
            this.lblBrowseFolder.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.lblBrowseFolder.HoverImage = null;
            this.lblBrowseFolder.ImageSize = new System.Drawing.Size(30, 30);
            this.lblBrowseFolder.ImageTextAlignment = Zenvitor.OnlineRecorder.Controls.ImageLabel.HorizonAlign.Left;
            this.lblBrowseFolder.Location = new System.Drawing.Point(64, 209);
            this.lblBrowseFolder.Name = "lblBrowseFolder";
            this.lblBrowseFolder.NormalImage = null;
            this.lblBrowseFolder.Size = new System.Drawing.Size(256, 32);
            this.lblBrowseFolder.TabIndex = 9;
            this.lblBrowseFolder.Click += new System.EventHandler(this.lblBrowseFolder_Click);
            // 
            // btnDone
            // 
            this.btnDone.AutoWidth = false;
            this.btnDone.ColorStyle = Zenvitor.OnlineRecorder.Controls.RoundButton2.ColorStyles.Red;
            this.btnDone.CustomText = "Done";
            this.btnDone.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.btnDone.Location = new System.Drawing.Point(100, 288);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(140, 32);
            this.btnDone.TabIndex = 12;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // FileSavedGifForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(340, 340);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.lblBrowseFolder);
            this.Controls.Add(this.lblView);
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.picSave);
            this.Name = "FileSavedGifForm";
            this.Text = "VideoSavedForm";
            this.TopMost = false;
            ((System.ComponentModel.ISupportInitialize)(this.picSave)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Designer container disposed in this class's Dispose; it is separate from the base form's
        /// private field of the same name.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.PictureBox picSave;
        private System.Windows.Forms.Label lblFileName;
        private Controls.ImageLabel lblView;
        private Controls.ImageLabel lblBrowseFolder;
        private Controls.RoundButton2 btnDone;
    }
}
