namespace Zenvitor.OnlineRecorder
{
    partial class LoginReminderForm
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
            this.btnTry = new Zenvitor.OnlineRecorder.Controls.RoundButton2();
            this.btnLogin = new Zenvitor.OnlineRecorder.Controls.RoundButton2();
            this.picLimit1 = new System.Windows.Forms.PictureBox();
            this.lblLimit1 = new System.Windows.Forms.Label();
            this.lblLimitTitle = new System.Windows.Forms.Label();
            this.picTick3 = new System.Windows.Forms.PictureBox();
            this.picTick2 = new System.Windows.Forms.PictureBox();
            this.picTick1 = new System.Windows.Forms.PictureBox();
            this.lblBenefit3 = new System.Windows.Forms.Label();
            this.lblBenefit2 = new System.Windows.Forms.Label();
            this.lblBenefit1 = new System.Windows.Forms.Label();
            this.lblBenefitTitle = new System.Windows.Forms.Label();
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.lblRemid = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picLimit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTick3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTick2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTick1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // btnTry
            // 
            this.btnTry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnTry.AutoWidth = false;
            this.btnTry.CustomText = "Cancel";
            this.btnTry.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.btnTry.Location = new System.Drawing.Point(28, 456);
            this.btnTry.Name = "btnTry";
            this.btnTry.Size = new System.Drawing.Size(92, 32);
            this.btnTry.TabIndex = 3;
            this.btnTry.Click += new System.EventHandler(this.btnTry_Click);
            // 
            // btnLogin
            // 
            this.btnLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLogin.AutoWidth = false;
            this.btnLogin.ColorStyle = Zenvitor.OnlineRecorder.Controls.RoundButton2.ColorStyles.Red;
            this.btnLogin.CustomText = "Login&Register";
            this.btnLogin.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.btnLogin.Location = new System.Drawing.Point(574, 456);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(120, 32);
            this.btnLogin.TabIndex = 5;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // picLimit1
            // 
            this.picLimit1.Location = new System.Drawing.Point(118, 220);
            this.picLimit1.Margin = new System.Windows.Forms.Padding(2);
            this.picLimit1.Name = "picLimit1";
            this.picLimit1.Size = new System.Drawing.Size(20, 20);
            this.picLimit1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picLimit1.TabIndex = 35;
            this.picLimit1.TabStop = false;
            // 
            // lblLimit1
            // 
            this.lblLimit1.AutoSize = true;
            this.lblLimit1.Location = new System.Drawing.Point(154, 220);
            this.lblLimit1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblLimit1.Name = "lblLimit1";
            this.lblLimit1.Size = new System.Drawing.Size(23, 16);
            this.lblLimit1.TabIndex = 26;
            this.lblLimit1.Text = "tip";
            // 
            // lblLimitTitle
            // 
            this.lblLimitTitle.AutoSize = true;
            this.lblLimitTitle.ForeColor = System.Drawing.Color.Black;
            this.lblLimitTitle.Location = new System.Drawing.Point(118, 180);
            this.lblLimitTitle.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblLimitTitle.Name = "lblLimitTitle";
            this.lblLimitTitle.Size = new System.Drawing.Size(37, 16);
            this.lblLimitTitle.TabIndex = 25;
            this.lblLimitTitle.Text = "Note";
            // 
            // picTick3
            // 
            this.picTick3.Location = new System.Drawing.Point(118, 392);
            this.picTick3.Margin = new System.Windows.Forms.Padding(2);
            this.picTick3.Name = "picTick3";
            this.picTick3.Size = new System.Drawing.Size(20, 20);
            this.picTick3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picTick3.TabIndex = 34;
            this.picTick3.TabStop = false;
            // 
            // picTick2
            // 
            this.picTick2.Location = new System.Drawing.Point(118, 360);
            this.picTick2.Margin = new System.Windows.Forms.Padding(2);
            this.picTick2.Name = "picTick2";
            this.picTick2.Size = new System.Drawing.Size(20, 20);
            this.picTick2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picTick2.TabIndex = 33;
            this.picTick2.TabStop = false;
            // 
            // picTick1
            // 
            this.picTick1.Location = new System.Drawing.Point(118, 328);
            this.picTick1.Margin = new System.Windows.Forms.Padding(2);
            this.picTick1.Name = "picTick1";
            this.picTick1.Size = new System.Drawing.Size(20, 20);
            this.picTick1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picTick1.TabIndex = 32;
            this.picTick1.TabStop = false;
            // 
            // lblBenefit3
            // 
            this.lblBenefit3.AutoSize = true;
            this.lblBenefit3.Location = new System.Drawing.Point(154, 392);
            this.lblBenefit3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBenefit3.Name = "lblBenefit3";
            this.lblBenefit3.Size = new System.Drawing.Size(23, 16);
            this.lblBenefit3.TabIndex = 31;
            this.lblBenefit3.Text = "tip";
            // 
            // lblBenefit2
            // 
            this.lblBenefit2.AutoSize = true;
            this.lblBenefit2.Location = new System.Drawing.Point(154, 360);
            this.lblBenefit2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBenefit2.Name = "lblBenefit2";
            this.lblBenefit2.Size = new System.Drawing.Size(23, 16);
            this.lblBenefit2.TabIndex = 30;
            this.lblBenefit2.Text = "tip";
            // 
            // lblBenefit1
            // 
            this.lblBenefit1.AutoSize = true;
            this.lblBenefit1.Location = new System.Drawing.Point(154, 328);
            this.lblBenefit1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBenefit1.Name = "lblBenefit1";
            this.lblBenefit1.Size = new System.Drawing.Size(23, 16);
            this.lblBenefit1.TabIndex = 29;
            this.lblBenefit1.Text = "tip";
            // 
            // lblBenefitTitle
            // 
            this.lblBenefitTitle.AutoSize = true;
            this.lblBenefitTitle.ForeColor = System.Drawing.Color.Black;
            this.lblBenefitTitle.Location = new System.Drawing.Point(118, 288);
            this.lblBenefitTitle.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBenefitTitle.Name = "lblBenefitTitle";
            this.lblBenefitTitle.Size = new System.Drawing.Size(37, 16);
            this.lblBenefitTitle.TabIndex = 28;
            this.lblBenefitTitle.Text = "Note";
            // 
            // picIcon
            // 
            this.picIcon.Location = new System.Drawing.Point(118, 52);
            this.picIcon.Margin = new System.Windows.Forms.Padding(2);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(100, 100);
            this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picIcon.TabIndex = 24;
            this.picIcon.TabStop = false;
            // 
            // lblRemid
            // 
            this.lblRemid.AutoSize = true;
            this.lblRemid.BackColor = System.Drawing.Color.White;
            this.lblRemid.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lblRemid.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(103)))), ((int)(((byte)(88)))));
            this.lblRemid.Location = new System.Drawing.Point(234, 52);
            this.lblRemid.Margin = new System.Windows.Forms.Padding(2);
            this.lblRemid.Name = "lblRemid";
            this.lblRemid.Size = new System.Drawing.Size(169, 16);
            this.lblRemid.TabIndex = 22;
            this.lblRemid.Text = "Your have not logined yet";
            this.lblRemid.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LoginReminderForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(722, 512);
            this.Controls.Add(this.picLimit1);
            this.Controls.Add(this.lblLimit1);
            this.Controls.Add(this.lblLimitTitle);
            this.Controls.Add(this.picTick3);
            this.Controls.Add(this.picTick2);
            this.Controls.Add(this.picTick1);
            this.Controls.Add(this.lblBenefit3);
            this.Controls.Add(this.lblBenefit2);
            this.Controls.Add(this.lblBenefit1);
            this.Controls.Add(this.lblBenefitTitle);
            this.Controls.Add(this.picIcon);
            this.Controls.Add(this.lblRemid);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.btnTry);
            this.Name = "LoginReminderForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LoginReminderForm";
            ((System.ComponentModel.ISupportInitialize)(this.picLimit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTick3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTick2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTick1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Controls.RoundButton2 btnTry;
        private Controls.RoundButton2 btnLogin;
        private System.Windows.Forms.PictureBox picLimit1;
        private System.Windows.Forms.Label lblLimit1;
        private System.Windows.Forms.Label lblLimitTitle;
        private System.Windows.Forms.PictureBox picTick3;
        private System.Windows.Forms.PictureBox picTick2;
        private System.Windows.Forms.PictureBox picTick1;
        private System.Windows.Forms.Label lblBenefit3;
        private System.Windows.Forms.Label lblBenefit2;
        private System.Windows.Forms.Label lblBenefit1;
        private System.Windows.Forms.Label lblBenefitTitle;
        private System.Windows.Forms.PictureBox picIcon;
        private System.Windows.Forms.Label lblRemid;
    }
}
