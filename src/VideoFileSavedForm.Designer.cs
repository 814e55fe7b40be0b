namespace Zenvitor.OnlineRecorder
{
	partial class VideoFileSavedForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
			this.lblSeperator1 = new System.Windows.Forms.Label();
			this.lblSeperator2 = new System.Windows.Forms.Label();
			this.lblSeperator3 = new System.Windows.Forms.Label();
			this.lblPlayVideo = new Zenvitor.OnlineRecorder.Controls.ImageLabel();
			this.lblBrowseFolder = new Zenvitor.OnlineRecorder.Controls.ImageLabel();
			this.lblCopyPath = new Zenvitor.OnlineRecorder.Controls.ImageLabel();
			this.btnDone = new Zenvitor.OnlineRecorder.Controls.RoundButton2();
			this.lblSeperator4 = new System.Windows.Forms.Label();
			this.lblEditVideo = new Zenvitor.OnlineRecorder.Controls.ImageLabel();
			((System.ComponentModel.ISupportInitialize)(this.picSave)).BeginInit();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Location = new System.Drawing.Point(68, 28);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(256, 31);
			this.lblTitle.TabIndex = 3;
			this.lblTitle.Text = "Publish to Video File";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// picSave
			// 
			this.picSave.Location = new System.Drawing.Point(22, 28);
			this.picSave.Name = "picSave";
			this.picSave.Size = new System.Drawing.Size(31, 31);
			this.picSave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picSave.TabIndex = 2;
			this.picSave.TabStop = false;
			// 
			// lblFileName
			// 
			this.lblFileName.AutoEllipsis = true;
			this.lblFileName.Location = new System.Drawing.Point(68, 74);
			this.lblFileName.Name = "lblFileName";
			this.lblFileName.Size = new System.Drawing.Size(256, 28);
			this.lblFileName.TabIndex = 4;
			this.lblFileName.Text = "filename";
			this.lblFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSeperator1
			// 
			this.lblSeperator1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
			this.lblSeperator1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
			this.lblSeperator1.Location = new System.Drawing.Point(16, 126);
			this.lblSeperator1.Name = "lblSeperator1";
			this.lblSeperator1.Size = new System.Drawing.Size(308, 1);
			this.lblSeperator1.TabIndex = 5;
			this.lblSeperator1.Text = "label1";
			// 
			// lblSeperator2
			// 
			this.lblSeperator2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
			this.lblSeperator2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
			this.lblSeperator2.Location = new System.Drawing.Point(16, 178);
			this.lblSeperator2.Name = "lblSeperator2";
			this.lblSeperator2.Size = new System.Drawing.Size(308, 1);
			this.lblSeperator2.TabIndex = 6;
			this.lblSeperator2.Text = "label1";
			// 
			// lblSeperator3
			// 
			this.lblSeperator3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
			this.lblSeperator3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
			this.lblSeperator3.Location = new System.Drawing.Point(16, 230);
			this.lblSeperator3.Name = "lblSeperator3";
			this.lblSeperator3.Size = new System.Drawing.Size(308, 1);
			this.lblSeperator3.TabIndex = 7;
			this.lblSeperator3.Text = "label1";
			// 
			// lblPlayVideo
			// 
			this.lblPlayVideo.CustomText = "Play video";
			this.lblPlayVideo.Font = new System.Drawing.Font("微软雅黑", 10.5F);
			this.lblPlayVideo.HoverImage = null;
			this.lblPlayVideo.ImageSize = new System.Drawing.Size(30, 30);
			this.lblPlayVideo.ImageTextAlignment = Zenvitor.OnlineRecorder.Controls.ImageLabel.HorizonAlign.Left;
			this.lblPlayVideo.Location = new System.Drawing.Point(64, 138);
			this.lblPlayVideo.Name = "lblPlayVideo";
			this.lblPlayVideo.NormalImage = null;
			this.lblPlayVideo.Size = new System.Drawing.Size(256, 32);
			this.lblPlayVideo.TabIndex = 8;
			this.lblPlayVideo.Click += new System.EventHandler(this.lblPlayVideo_Click);
			// 
			// lblBrowseFolder
			// 
			this.lblBrowseFolder.CustomText = "Browse folder";
			this.lblBrowseFolder.Font = new System.Drawing.Font("微软雅黑", 10.5F);
			this.lblBrowseFolder.HoverImage = null;
			this.lblBrowseFolder.ImageSize = new System.Drawing.Size(30, 30);
			this.lblBrowseFolder.ImageTextAlignment = Zenvitor.OnlineRecorder.Controls.ImageLabel.HorizonAlign.Left;
			this.lblBrowseFolder.Location = new System.Drawing.Point(64, 240);
			this.lblBrowseFolder.Name = "lblBrowseFolder";
			this.lblBrowseFolder.NormalImage = null;
			this.lblBrowseFolder.Size = new System.Drawing.Size(256, 32);
			this.lblBrowseFolder.TabIndex = 9;
			this.lblBrowseFolder.Click += new System.EventHandler(this.lblBrowseFolder_Click);
			// 
			// lblCopyPath
			// 
			this.lblCopyPath.CustomText = "Copy path";
			this.lblCopyPath.Font = new System.Drawing.Font("微软雅黑", 10.5F);
			this.lblCopyPath.HoverImage = null;
			this.lblCopyPath.ImageSize = new System.Drawing.Size(30, 30);
			this.lblCopyPath.ImageTextAlignment = Zenvitor.OnlineRecorder.Controls.ImageLabel.HorizonAlign.Left;
			this.lblCopyPath.Location = new System.Drawing.Point(64, 292);
			this.lblCopyPath.Name = "lblCopyPath";
			this.lblCopyPath.NormalImage = null;
			this.lblCopyPath.Size = new System.Drawing.Size(256, 32);
			this.lblCopyPath.TabIndex = 10;
			this.lblCopyPath.Click += new System.EventHandler(this.lblCopyPath_Click);
			// 
			// btnDone
			// 
			this.btnDone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnDone.AutoWidth = false;
			this.btnDone.ColorStyle = Zenvitor.OnlineRecorder.Controls.RoundButton2.ColorStyles.Red;
			this.btnDone.CustomText = "Done";
			this.btnDone.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
			this.btnDone.Location = new System.Drawing.Point(236, 343);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new System.Drawing.Size(88, 32);
			this.btnDone.TabIndex = 12;
			this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
			// 
			// lblSeperator4
			// 
			this.lblSeperator4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
			this.lblSeperator4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
			this.lblSeperator4.Location = new System.Drawing.Point(16, 282);
			this.lblSeperator4.Name = "lblSeperator4";
			this.lblSeperator4.Size = new System.Drawing.Size(308, 1);
			this.lblSeperator4.TabIndex = 13;
			this.lblSeperator4.Text = "label1";
			// 
			// lblEditVideo
			// 
			this.lblEditVideo.CustomText = "Edit video";
			this.lblEditVideo.Font = new System.Drawing.Font("微软雅黑", 10.5F);
			this.lblEditVideo.HoverImage = null;
			this.lblEditVideo.ImageSize = new System.Drawing.Size(30, 30);
			this.lblEditVideo.ImageTextAlignment = Zenvitor.OnlineRecorder.Controls.ImageLabel.HorizonAlign.Left;
			this.lblEditVideo.Location = new System.Drawing.Point(64, 188);
			this.lblEditVideo.Name = "lblEditVideo";
			this.lblEditVideo.NormalImage = null;
			this.lblEditVideo.Size = new System.Drawing.Size(256, 32);
			this.lblEditVideo.TabIndex = 14;
			this.lblEditVideo.Click += new System.EventHandler(this.lblEditVideo_Click);
			// 
			// VideoFileSavedForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(340, 400);
			this.Controls.Add(this.lblEditVideo);
			this.Controls.Add(this.lblSeperator4);
			this.Controls.Add(this.btnDone);
			this.Controls.Add(this.lblCopyPath);
			this.Controls.Add(this.lblBrowseFolder);
			this.Controls.Add(this.lblPlayVideo);
			this.Controls.Add(this.lblSeperator3);
			this.Controls.Add(this.lblSeperator2);
			this.Controls.Add(this.lblSeperator1);
			this.Controls.Add(this.lblFileName);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.picSave);
			this.Name = "VideoFileSavedForm";
			this.ShowCloseButton = false;
			this.Text = "VideoSavedForm";
			this.TopMost = false;
			((System.ComponentModel.ISupportInitialize)(this.picSave)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.PictureBox picSave;
		private System.Windows.Forms.Label lblFileName;
		private System.Windows.Forms.Label lblSeperator1;
		private System.Windows.Forms.Label lblSeperator2;
		private System.Windows.Forms.Label lblSeperator3;
		private Controls.ImageLabel lblPlayVideo;
		private Controls.ImageLabel lblBrowseFolder;
		private Controls.ImageLabel lblCopyPath;
		private Controls.RoundButton2 btnDone;
		private System.Windows.Forms.Label lblSeperator4;
		private Controls.ImageLabel lblEditVideo;
	}
}
