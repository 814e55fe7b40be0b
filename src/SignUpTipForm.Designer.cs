namespace Zenvitor.OnlineRecorder
{
    partial class SignUpTipForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.picAccount = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblItem1 = new System.Windows.Forms.Label();
            this.lblItem2 = new System.Windows.Forms.Label();
            this.btnInfo = new Zenvitor.OnlineRecorder.Controls.ImageButton();
            this.btnNextTime = new Zenvitor.OnlineRecorder.Controls.RoundButton2();
            this.btnSignUp = new Zenvitor.OnlineRecorder.Controls.RoundButton2();
            ((System.ComponentModel.ISupportInitialize)(this.picAccount)).BeginInit();
            this.SuspendLayout();
            // 
            // picAccount
            // 
            this.picAccount.Location = new System.Drawing.Point(192, 42);
            this.picAccount.Name = "picAccount";
            this.picAccount.Size = new System.Drawing.Size(25, 25);
            this.picAccount.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picAccount.TabIndex = 0;
            this.picAccount.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(24, 82);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(282, 20);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "Sign up to enjoy the following privileges";
            // 
            // lblItem1
            // 
            this.lblItem1.AutoSize = true;
            this.lblItem1.Location = new System.Drawing.Point(28, 106);
            this.lblItem1.Name = "lblItem1";
            this.lblItem1.Size = new System.Drawing.Size(171, 20);
            this.lblItem1.TabIndex = 2;
            this.lblItem1.Text = "Save without watermark";
            // 
            // lblItem2
            // 
            this.lblItem2.AutoSize = true;
            this.lblItem2.Location = new System.Drawing.Point(28, 133);
            this.lblItem2.Name = "lblItem2";
            this.lblItem2.Size = new System.Drawing.Size(133, 20);
            this.lblItem2.TabIndex = 3;
            this.lblItem2.Text = "Free cloud storage";
            // 
            // btnInfo
            // 
            this.btnInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInfo.Location = new System.Drawing.Point(143, 133);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(17, 17);
            this.btnInfo.TabIndex = 4;
            this.btnInfo.TabStop = false;
            this.btnInfo.TooltipText = "";
            this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // btnNextTime
            // 
            this.btnNextTime.AutoSize = true;
            this.btnNextTime.AutoWidth = false;
            this.btnNextTime.ColorStyle = Zenvitor.OnlineRecorder.Controls.RoundButton2.ColorStyles.Red;
            this.btnNextTime.CustomText = "Next time";
            this.btnNextTime.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnNextTime.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnNextTime.Location = new System.Drawing.Point(226, 188);
            this.btnNextTime.Name = "btnNextTime";
            this.btnNextTime.Size = new System.Drawing.Size(160, 40);
            this.btnNextTime.TabIndex = 9;
            this.btnNextTime.Click += new System.EventHandler(this.btnNextTime_Click);
            // 
            // btnSignUp
            // 
            this.btnSignUp.AutoSize = true;
            this.btnSignUp.AutoWidth = false;
            this.btnSignUp.ColorStyle = Zenvitor.OnlineRecorder.Controls.RoundButton2.ColorStyles.SolidRed;
            this.btnSignUp.CustomText = "Sign up";
            this.btnSignUp.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnSignUp.Location = new System.Drawing.Point(24, 188);
            this.btnSignUp.Name = "btnSignUp";
            this.btnSignUp.Size = new System.Drawing.Size(160, 40);
            this.btnSignUp.TabIndex = 8;
            this.btnSignUp.Click += new System.EventHandler(this.btnSignUp_Click);
            // 
            // SignUpTipForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(410, 260);
            this.Controls.Add(this.btnNextTime);
            this.Controls.Add(this.btnSignUp);
            this.Controls.Add(this.btnInfo);
            this.Controls.Add(this.lblItem2);
            this.Controls.Add(this.lblItem1);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.picAccount);
            this.Name = "SignUpTipForm";
            this.Text = "";
            this.TopMost = false;
            ((System.ComponentModel.ISupportInitialize)(this.picAccount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PictureBox picAccount;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblItem1;
        private System.Windows.Forms.Label lblItem2;
        private Zenvitor.OnlineRecorder.Controls.ImageButton btnInfo;
        private Zenvitor.OnlineRecorder.Controls.RoundButton2 btnNextTime;
        private Zenvitor.OnlineRecorder.Controls.RoundButton2 btnSignUp;
    }
}
