using Zenvitor.OnlineRecorder.Controls;

namespace Zenvitor.OnlineRecorder
{
    partial class GifFileSavingForm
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

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.progressBar = new Zenvitor.OnlineRecorder.Controls.CustomProgressBar();
            this.lblFileName = new System.Windows.Forms.Label();
            this.lblProgress = new System.Windows.Forms.Label();
            this.btnStop = new Zenvitor.OnlineRecorder.Controls.RoundButton2();
            this.picSave = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picSave)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(18, 76);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(305, 28);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "Publish to Video File";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressBar
            // 
            this.progressBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.progressBar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(145)))), ((int)(((byte)(212)))));
            this.progressBar.Location = new System.Drawing.Point(18, 116);
            this.progressBar.Maximum = ((long)(100));
            this.progressBar.Minimum = ((long)(0));
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(305, 4);
            this.progressBar.TabIndex = 2;
            this.progressBar.Value = ((long)(0));
            // 
            // lblFileName
            // 
            this.lblFileName.AutoEllipsis = true;
            this.lblFileName.Location = new System.Drawing.Point(16, 132);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(232, 28);
            this.lblFileName.TabIndex = 3;
            this.lblFileName.Text = "filename.mp4";
            this.lblFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblProgress
            // 
            this.lblProgress.Location = new System.Drawing.Point(261, 132);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(60, 28);
            this.lblProgress.TabIndex = 4;
            this.lblProgress.Text = "0%";
            this.lblProgress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnStop
            // 
            this.btnStop.AutoWidth = false;
            this.btnStop.ColorStyle = Zenvitor.OnlineRecorder.Controls.RoundButton2.ColorStyles.Red;
            this.btnStop.CustomText = "Stop";
            this.btnStop.Enabled = false;
            this.btnStop.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.btnStop.Location = new System.Drawing.Point(113, 184);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(112, 32);
            this.btnStop.TabIndex = 5;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // picSave
            // 
            this.picSave.Location = new System.Drawing.Point(156, 32);
            this.picSave.Name = "picSave";
            this.picSave.Size = new System.Drawing.Size(29, 29);
            this.picSave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picSave.TabIndex = 0;
            this.picSave.TabStop = false;
            // 
            // GifFileSavingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(341, 240);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.picSave);
            this.Name = "GifFileSavingForm";
            this.ShowCloseButton = false;
            this.Text = "GifFileSavingForm";
            this.TopMost = false;
            ((System.ComponentModel.ISupportInitialize)(this.picSave)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox picSave;
        private System.Windows.Forms.Label lblTitle;
        private CustomProgressBar progressBar;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.Label lblProgress;
        private RoundButton2 btnStop;
    }
}
