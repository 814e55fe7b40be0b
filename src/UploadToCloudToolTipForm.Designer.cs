namespace Zenvitor.OnlineRecorder
{
    partial class UploadToCloudToolTipForm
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
            this.lblTip = new System.Windows.Forms.Label();
            this.btnInfo = new Zenvitor.OnlineRecorder.Controls.ImageButton();
            this.SuspendLayout();
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.Location = new System.Drawing.Point(12, 15);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(41, 12);
            this.lblTip.TabIndex = 0;
            this.lblTip.Text = "label1";
            // 
            // btnInfo
            // 
            this.btnInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInfo.Location = new System.Drawing.Point(92, 10);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(17, 17);
            this.btnInfo.TabIndex = 17;
            this.btnInfo.TabStop = false;
            this.btnInfo.TooltipText = "";
            this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
            this.btnInfo.MouseEnter += new System.EventHandler(this.btnInfo_MouseEnter);
            // 
            // UploadToCloudToolTipForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BottomTail = true;
            this.ClientSize = new System.Drawing.Size(200, 36);
            this.Controls.Add(this.btnInfo);
            this.Controls.Add(this.lblTip);
            this.Name = "UploadToCloudToolTipForm";
            this.ShowCloseButton = false;
            this.Text = "UploadToCloudToolTipForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTip;
        private Zenvitor.OnlineRecorder.Controls.ImageButton btnInfo;
    }
}
