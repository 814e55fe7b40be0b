/*
 * Popup dialog that confirms a finished upload. It shows an icon, a title, a centered info line
 * naming the uploaded file, a play-video label and Back/Done buttons. Callers set FileName, and
 * its setter rebuilds the rich-text info line; Done closes the dialog with an OK result.
 */
using Zenvitor.OnlineRecorder.Controls;
using System.Drawing;

namespace Zenvitor.OnlineRecorder
{
    public class ShowmoreUploadedForm : PopupFrameForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.PictureBox picSave;
        private Controls.RtfLabel lblInfo;
        private RoundButton2 btnBack;
        private RoundButton2 btnDone;
        private System.Windows.Forms.Label lblSeperator1;
        private ImageLabel lblPlayVideo;

        /// <summary>
        /// Only a changed value rebuilds the info text, so assigning the current name again leaves
        /// the label as it is.
        /// </summary>
        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                if (fileName != value)
                {
                    fileName = value;
                    UpdateInfoText();
                }
            }
        }

        /// <summary>
        /// Starts empty, so the info label stays blank until a non-empty name is assigned;
        /// assigning null later also clears it through UpdateInfoText.
        /// </summary>
        private string fileName = "";

        public ShowmoreUploadedForm()
        {
            InitializeComponent();
            LoadVisualStyles();
            OnLanguageChanged();
        }

        private void LoadVisualStyles()
        {
            // Fonts set here replace the ones InitializeComponent assigned, so the designer fonts
            // never show at run time.
            this.Font = Fonts.Font14;
            lblTitle.Font = Fonts.Font18;
            lblPlayVideo.Font = Fonts.Font16;
            btnBack.Font = btnDone.Font = Fonts.Font14;

            picSave.Image = ResMgr.Table.VideoFileOK;
            lblPlayVideo.ImageSize = DpiHelper.GetScaledSize(24, 24);
            lblPlayVideo.SetImages(ResMgr.Table.VideoFilePlayVideoNormal, ResMgr.Table.VideoFilePlayVideoHover);
            lblSeperator1.BackColor = ResMgr.Table.SeperatorColor;

            // Matching the form's background makes the borderless rich text box look like a plain
            // label.
            lblInfo.BackColor = this.BackColor;
        }

        private void OnLanguageChanged()
        {
        }

        private void btnDone_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnBack_Click(object sender, System.EventArgs e)
        {
        }

        private void UpdateInfoText()
        {
            if (string.IsNullOrEmpty(this.FileName))
            {
                lblInfo.Text = "";
                return;
            }
            lblInfo.Text = this.FileName + " has been uploaded to Showmore";
            // The text begins with the file name, so selecting its length bolds exactly the name;
            // for "a.mp4", characters 0 to 4 get the bold font and the rest keeps the default
            // font.
            lblInfo.Select(0, FileName.Length);
            lblInfo.SelectionFont = Fonts.Font16Bold;
            // Alignment is applied to the whole text, then the selection is dropped so no
            // highlight remains visible.
            lblInfo.SelectAll();
            lblInfo.SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            lblInfo.DeselectAll();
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
            this.lblTitle = new System.Windows.Forms.Label();
            this.picSave = new System.Windows.Forms.PictureBox();
            this.lblInfo = new Zenvitor.OnlineRecorder.Controls.RtfLabel();
            this.btnBack = new Zenvitor.OnlineRecorder.Controls.RoundButton2();
            this.btnDone = new Zenvitor.OnlineRecorder.Controls.RoundButton2();
            this.lblSeperator1 = new System.Windows.Forms.Label();
            this.lblPlayVideo = new Zenvitor.OnlineRecorder.Controls.ImageLabel();
            ((System.ComponentModel.ISupportInitialize)(this.picSave)).BeginInit();
            this.SuspendLayout();
            this.lblTitle.Location = new System.Drawing.Point(16, 70);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(308, 28);
            this.lblTitle.TabIndex = 5;
            this.lblTitle.Text = "Upload successfully";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.picSave.Location = new System.Drawing.Point(155, 30);
            this.picSave.Name = "picSave";
            this.picSave.Size = new System.Drawing.Size(31, 31);
            this.picSave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picSave.TabIndex = 4;
            this.picSave.TabStop = false;
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = System.Drawing.SystemColors.Control;
            this.lblInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInfo.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lblInfo.Location = new System.Drawing.Point(16, 110);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.lblInfo.Size = new System.Drawing.Size(308, 52);
            this.lblInfo.TabIndex = 6;
            this.lblInfo.Text = "";
            // 
            // btnBack
            // 
            this.btnBack.AutoWidth = false;
            this.btnBack.CustomText = "Back";
            this.btnBack.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.btnBack.Location = new System.Drawing.Point(77, 253);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(100, 32);
            this.btnBack.TabIndex = 7;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnDone
            // 
            this.btnDone.AutoWidth = false;
            this.btnDone.ColorStyle = Zenvitor.OnlineRecorder.Controls.RoundButton2.ColorStyles.Red;
            this.btnDone.CustomText = "Done";
            this.btnDone.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.btnDone.Location = new System.Drawing.Point(188, 253);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(100, 32);
            this.btnDone.TabIndex = 8;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // lblSeperator1
            // 
            this.lblSeperator1.BackColor = System.Drawing.Color.Gray;
            this.lblSeperator1.Location = new System.Drawing.Point(16, 180);
            this.lblSeperator1.Name = "lblSeperator1";
            this.lblSeperator1.Size = new System.Drawing.Size(308, 1);
            this.lblSeperator1.TabIndex = 9;
            this.lblSeperator1.Text = "label1";
            // 
            // lblPlayVideo
            // 
            this.lblPlayVideo.CustomText = "Play video";
            this.lblPlayVideo.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.lblPlayVideo.HoverImage = null;
            this.lblPlayVideo.ImageSize = new System.Drawing.Size(30, 30);
            this.lblPlayVideo.ImageTextAlignment = Zenvitor.OnlineRecorder.Controls.ImageLabel.HorizonAlign.Left;
            this.lblPlayVideo.Location = new System.Drawing.Point(88, 200);
            this.lblPlayVideo.Name = "lblPlayVideo";
            this.lblPlayVideo.NormalImage = null;
            this.lblPlayVideo.Size = new System.Drawing.Size(188, 32);
            this.lblPlayVideo.TabIndex = 10;
            // 
            // ShowmoreUploadedForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(340, 306);
            this.Controls.Add(this.lblPlayVideo);
            this.Controls.Add(this.lblSeperator1);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.picSave);
            this.Name = "ShowmoreUploadedForm";
            this.ShowCloseButton = false;
            this.Text = "ShowmoreUploadedForm";
            ((System.ComponentModel.ISupportInitialize)(this.picSave)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code
    }
}
