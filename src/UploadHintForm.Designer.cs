namespace Zenvitor.OnlineRecorder
{
    partial class UploadHintForm
    {
        #region Destructor

        /// <summary>
        /// Release the system resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Controls Designer generated code

        private void InitializeComponent()
        {
            this.lblTip = new System.Windows.Forms.Label();
            this.lnkFile = new System.Windows.Forms.LinkLabel();
            this.btnDone = new Zenvitor.OnlineRecorder.Controls.RoundButton2();
            this.SuspendLayout();
            // 
            // lblTip
            // 
            this.lblTip.AutoEllipsis = true;
            this.lblTip.AutoSize = true;
            this.lblTip.Location = new System.Drawing.Point(12, 36);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(343, 20);
            this.lblTip.TabIndex = 0;
            this.lblTip.Text = "Please upload the video in the opened web page:";
            // 
            // lnkFile
            // 
            this.lnkFile.AutoSize = true;
            this.lnkFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.lnkFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkFile.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkFile.Location = new System.Drawing.Point(12, 88);
            this.lnkFile.Name = "lnkFile";
            this.lnkFile.Size = new System.Drawing.Size(67, 20);
            this.lnkFile.TabIndex = 1;
            this.lnkFile.TabStop = true;
            this.lnkFile.Text = "File path";
            this.lnkFile.Click += new System.EventHandler(this.lnkFile_Click);
            this.lnkFile.MouseEnter += new System.EventHandler(this.lnkFile_MouseEnter);
            this.lnkFile.MouseLeave += new System.EventHandler(this.lnkFile_MouseLeave);
            // 
            // btnDone
            // 
            this.btnDone.AutoWidth = false;
            this.btnDone.CustomText = "Done";
            this.btnDone.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.btnDone.Location = new System.Drawing.Point(150, 180);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(140, 32);
            this.btnDone.TabIndex = 13;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // UploadHintForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(440, 226);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.lnkFile);
            this.Controls.Add(this.lblTip);
            this.Name = "UploadHintForm";
            this.Padding = new System.Windows.Forms.Padding(0, 28, 0, 0);
            this.Text = "Upload";
            this.TopMost = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region private variable
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblTip;
        private System.Windows.Forms.LinkLabel lnkFile;
        private Zenvitor.OnlineRecorder.Controls.RoundButton2 btnDone;
        #endregion
    }
}
