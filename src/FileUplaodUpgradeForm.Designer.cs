namespace Zenvitor.OnlineRecorder
{
    partial class FileUplaodUpgradeForm
    {
        /// <summary>
        /// 必需的设计器变量。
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.picSave = new System.Windows.Forms.PictureBox();
            this.btnUpgrade = new Zenvitor.OnlineRecorder.Controls.CustomButton();
            this.lblPromt = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picSave)).BeginInit();
            this.SuspendLayout();
            // 
            // picSave
            // 
            this.picSave.Location = new System.Drawing.Point(259, 138);
            this.picSave.Name = "picSave";
            this.picSave.Size = new System.Drawing.Size(81, 81);
            this.picSave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picSave.TabIndex = 0;
            this.picSave.TabStop = false;
            // 
            // btnUpgrade
            // 
            this.btnUpgrade.DownColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(79)))), ((int)(((byte)(115)))), ((int)(((byte)(236)))));
            this.btnUpgrade.ForeColor = System.Drawing.Color.White;
            this.btnUpgrade.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(115)))), ((int)(((byte)(236)))));
            this.btnUpgrade.IsCancel = false;
            this.btnUpgrade.Location = new System.Drawing.Point(209, 317);
            this.btnUpgrade.Name = "btnUpgrade";
            this.btnUpgrade.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(126)))), ((int)(((byte)(250)))));
            this.btnUpgrade.Size = new System.Drawing.Size(181, 40);
            this.btnUpgrade.TabIndex = 12;
            this.btnUpgrade.ToolTipText = "";
            this.btnUpgrade.UsingForeColor = false;
            this.btnUpgrade.Click += new System.EventHandler(this.btnUpgrade_Click);
            // 
            // lblPromt
            // 
            this.lblPromt.AutoSize = true;
            this.lblPromt.Location = new System.Drawing.Point(249, 239);
            this.lblPromt.MaximumSize = new System.Drawing.Size(300, 0);
            this.lblPromt.Name = "lblPromt";
            this.lblPromt.Size = new System.Drawing.Size(45, 16);
            this.lblPromt.TabIndex = 11;
            this.lblPromt.Text = "Promt";
            this.lblPromt.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FileUplaodUpgradeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(600, 560);
            this.Controls.Add(this.btnUpgrade);
            this.Controls.Add(this.lblPromt);
            this.Controls.Add(this.picSave);
            this.Name = "FileUplaodUpgradeForm";
            this.Padding = new System.Windows.Forms.Padding(0, 32, 0, 0);
            this.Text = "FileSaveNewForm";
            this.TopMost = false;
            ((System.ComponentModel.ISupportInitialize)(this.picSave)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox picSave;
        private Controls.CustomButton btnUpgrade;
        private System.Windows.Forms.Label lblPromt;
    }
}
