namespace Zenvitor.OnlineRecorder
{
    partial class PublishSelectForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dstVideoFile = new Zenvitor.OnlineRecorder.Controls.VideoDstItem();
            this.dstShowmore = new Zenvitor.OnlineRecorder.Controls.VideoDstItem();
            this.dstYouTube = new Zenvitor.OnlineRecorder.Controls.VideoDstItem();
            this.dstVimeo = new Zenvitor.OnlineRecorder.Controls.VideoDstItem();
            this.dstGoogleDrive = new Zenvitor.OnlineRecorder.Controls.VideoDstItem();
            this.dstDropbox = new Zenvitor.OnlineRecorder.Controls.VideoDstItem();
            this.btnRedo = new Zenvitor.OnlineRecorder.Controls.RoundButton2();
            this.btnCancel = new Zenvitor.OnlineRecorder.Controls.RoundButton2();
            this.dstGifFile = new Zenvitor.OnlineRecorder.Controls.VideoDstItem();
            this.dstEdit = new Zenvitor.OnlineRecorder.Controls.VideoDstItem();
            this.dstQGen = new Zenvitor.OnlineRecorder.Controls.VideoDstItem();
            this.SuspendLayout();
            // 
            // dstVideoFile
            // 
            this.dstVideoFile.BackColor = System.Drawing.Color.Transparent;
            this.dstVideoFile.DescText = "Save as";
            this.dstVideoFile.DestionText = "Video File";
            this.dstVideoFile.Location = new System.Drawing.Point(0, 28);
            this.dstVideoFile.Name = "dstVideoFile";
            this.dstVideoFile.Selected = false;
            this.dstVideoFile.SelectedBackColor = System.Drawing.Color.Gray;
            this.dstVideoFile.Size = new System.Drawing.Size(252, 76);
            this.dstVideoFile.TabIndex = 0;
            this.dstVideoFile.Click += new System.EventHandler(this.dstVideoFile_Click);
            // 
            // dstShowmore
            // 
            this.dstShowmore.BackColor = System.Drawing.Color.Transparent;
            this.dstShowmore.DescText = "Upload to";
            this.dstShowmore.DestionText = "Show more";
            this.dstShowmore.Location = new System.Drawing.Point(0, 256);
            this.dstShowmore.Name = "dstShowmore";
            this.dstShowmore.Selected = false;
            this.dstShowmore.SelectedBackColor = System.Drawing.Color.Gray;
            this.dstShowmore.Size = new System.Drawing.Size(252, 76);
            this.dstShowmore.TabIndex = 1;
            this.dstShowmore.Visible = false;
            this.dstShowmore.Click += new System.EventHandler(this.dstShowmore_Click);
            // 
            // dstYouTube
            // 
            this.dstYouTube.BackColor = System.Drawing.Color.Transparent;
            this.dstYouTube.DescText = "Upload to";
            this.dstYouTube.DestionText = "YouTube";
            this.dstYouTube.Location = new System.Drawing.Point(0, 332);
            this.dstYouTube.Name = "dstYouTube";
            this.dstYouTube.Selected = false;
            this.dstYouTube.SelectedBackColor = System.Drawing.Color.Gray;
            this.dstYouTube.Size = new System.Drawing.Size(252, 76);
            this.dstYouTube.TabIndex = 2;
            this.dstYouTube.Click += new System.EventHandler(this.dstYouTube_Click);
            // 
            // dstVimeo
            // 
            this.dstVimeo.BackColor = System.Drawing.Color.Transparent;
            this.dstVimeo.DescText = "Upload to";
            this.dstVimeo.DestionText = "Vimeo";
            this.dstVimeo.Location = new System.Drawing.Point(0, 408);
            this.dstVimeo.Name = "dstVimeo";
            this.dstVimeo.Selected = false;
            this.dstVimeo.SelectedBackColor = System.Drawing.Color.Gray;
            this.dstVimeo.Size = new System.Drawing.Size(252, 76);
            this.dstVimeo.TabIndex = 3;
            this.dstVimeo.Click += new System.EventHandler(this.dstVimeo_Click);
            // 
            // dstGoogleDrive
            // 
            this.dstGoogleDrive.BackColor = System.Drawing.Color.Transparent;
            this.dstGoogleDrive.DescText = "Upload to";
            this.dstGoogleDrive.DestionText = "Google Drive";
            this.dstGoogleDrive.Location = new System.Drawing.Point(0, 484);
            this.dstGoogleDrive.Name = "dstGoogleDrive";
            this.dstGoogleDrive.Selected = false;
            this.dstGoogleDrive.SelectedBackColor = System.Drawing.Color.Gray;
            this.dstGoogleDrive.Size = new System.Drawing.Size(252, 76);
            this.dstGoogleDrive.TabIndex = 4;
            this.dstGoogleDrive.Click += new System.EventHandler(this.dstGoogleDrive_Click);
            // 
            // dstDropbox
            // 
            this.dstDropbox.BackColor = System.Drawing.Color.Transparent;
            this.dstDropbox.DescText = "Upload to";
            this.dstDropbox.DestionText = "Dropbox";
            this.dstDropbox.Location = new System.Drawing.Point(0, 560);
            this.dstDropbox.Name = "dstDropbox";
            this.dstDropbox.Selected = false;
            this.dstDropbox.SelectedBackColor = System.Drawing.Color.Gray;
            this.dstDropbox.Size = new System.Drawing.Size(252, 76);
            this.dstDropbox.TabIndex = 5;
            this.dstDropbox.Click += new System.EventHandler(this.dstDropbox_Click);
            // 
            // btnRedo
            // 
            this.btnRedo.AutoWidth = false;
            this.btnRedo.BackColor = System.Drawing.Color.Transparent;
            this.btnRedo.CustomText = "Redo";
            this.btnRedo.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnRedo.Location = new System.Drawing.Point(33, 728);
            this.btnRedo.Name = "btnRedo";
            this.btnRedo.Size = new System.Drawing.Size(88, 32);
            this.btnRedo.TabIndex = 6;
            this.btnRedo.Click += new System.EventHandler(this.btnRedo_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoWidth = false;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ColorStyle = Zenvitor.OnlineRecorder.Controls.RoundButton2.ColorStyles.Red;
            this.btnCancel.CustomText = "Cancel";
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnCancel.Location = new System.Drawing.Point(131, 728);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 32);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dstGifFile
            // 
            this.dstGifFile.BackColor = System.Drawing.Color.Transparent;
            this.dstGifFile.DescText = "Save as";
            this.dstGifFile.DestionText = "Gif File";
            this.dstGifFile.Location = new System.Drawing.Point(0, 104);
            this.dstGifFile.Name = "dstGifFile";
            this.dstGifFile.Selected = false;
            this.dstGifFile.SelectedBackColor = System.Drawing.Color.Gray;
            this.dstGifFile.Size = new System.Drawing.Size(252, 76);
            this.dstGifFile.TabIndex = 8;
            this.dstGifFile.Click += new System.EventHandler(this.dstGifFile_Click);
            // 
            // dstEdit
            // 
            this.dstEdit.BackColor = System.Drawing.Color.Transparent;
            this.dstEdit.DescText = "Edit";
            this.dstEdit.DestionText = "Video File";
            this.dstEdit.Location = new System.Drawing.Point(0, 180);
            this.dstEdit.Name = "dstEdit";
            this.dstEdit.Selected = false;
            this.dstEdit.SelectedBackColor = System.Drawing.Color.Gray;
            this.dstEdit.Size = new System.Drawing.Size(252, 76);
            this.dstEdit.TabIndex = 9;
            this.dstEdit.Click += new System.EventHandler(this.dstEdit_Click);
            // 
            // dstQGen
            // 
            this.dstQGen.BackColor = System.Drawing.Color.Transparent;
            this.dstQGen.DescText = "Upload to";
            this.dstQGen.DestionText = "QGenLearning";
            this.dstQGen.Location = new System.Drawing.Point(0, 636);
            this.dstQGen.Name = "dstQGen";
            this.dstQGen.Selected = false;
            this.dstQGen.SelectedBackColor = System.Drawing.Color.Gray;
            this.dstQGen.Size = new System.Drawing.Size(252, 76);
            this.dstQGen.TabIndex = 10;
            this.dstQGen.Visible = false;
            this.dstQGen.Click += new System.EventHandler(this.dstQGen_Click);
            // 
            // PublishSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BottomPanelHeight = 48;
            this.BottomTail = true;
            this.ClientSize = new System.Drawing.Size(252, 784);
            this.Controls.Add(this.dstQGen);
            this.Controls.Add(this.dstEdit);
            this.Controls.Add(this.dstGifFile);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRedo);
            this.Controls.Add(this.dstDropbox);
            this.Controls.Add(this.dstGoogleDrive);
            this.Controls.Add(this.dstVimeo);
            this.Controls.Add(this.dstYouTube);
            this.Controls.Add(this.dstShowmore);
            this.Controls.Add(this.dstVideoFile);
            this.Name = "PublishSelectForm";
            this.Text = "UploadSelectForm";
            this.ResumeLayout(false);
        }

        private Zenvitor.OnlineRecorder.Controls.VideoDstItem dstVideoFile;
        private Zenvitor.OnlineRecorder.Controls.VideoDstItem dstShowmore;
        private Zenvitor.OnlineRecorder.Controls.VideoDstItem dstYouTube;
        private Zenvitor.OnlineRecorder.Controls.VideoDstItem dstVimeo;
        private Zenvitor.OnlineRecorder.Controls.VideoDstItem dstGoogleDrive;
        private Zenvitor.OnlineRecorder.Controls.VideoDstItem dstDropbox;
        private Zenvitor.OnlineRecorder.Controls.RoundButton2 btnRedo;
        private Zenvitor.OnlineRecorder.Controls.RoundButton2 btnCancel;
        private Zenvitor.OnlineRecorder.Controls.VideoDstItem dstGifFile;
        private Zenvitor.OnlineRecorder.Controls.VideoDstItem dstEdit;
        private Zenvitor.OnlineRecorder.Controls.VideoDstItem dstQGen;
    }
}
