using Zenvitor.OnlineRecorder.Controls;
namespace Zenvitor.OnlineRecorder
{
    partial class RecConfirmForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlButtons;
        private CustomCheckBox chkNotShowAgain;
        private RoundButton2 btnBack;
        private RoundButton2 btnOk;
        private System.Windows.Forms.Label lblMicrophoneTitle;
        private System.Windows.Forms.Label lblMicrophoneDetail;
        private System.Windows.Forms.Label lblReady;
        private System.Windows.Forms.Label lblHotkeyTitle;
        private RtfLabel lblHotkeyDetail;
        private System.Windows.Forms.Label lblWatermarkTitle;
        private System.Windows.Forms.Label lblWatermarkDetail;
        private ImageButton btnInfo;
        private System.Windows.Forms.ToolTip toolTipWatermark;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.components = new System.ComponentModel.Container();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.chkNotShowAgain = new Zenvitor.OnlineRecorder.Controls.CustomCheckBox();
            this.btnBack = new Zenvitor.OnlineRecorder.Controls.RoundButton2();
            this.btnOk = new Zenvitor.OnlineRecorder.Controls.RoundButton2();
            this.lblMicrophoneTitle = new System.Windows.Forms.Label();
            this.lblMicrophoneDetail = new System.Windows.Forms.Label();
            this.lblReady = new System.Windows.Forms.Label();
            this.lblHotkeyTitle = new System.Windows.Forms.Label();
            this.lblHotkeyDetail = new Zenvitor.OnlineRecorder.Controls.RtfLabel();
            this.lblWatermarkTitle = new System.Windows.Forms.Label();
            this.lblWatermarkDetail = new System.Windows.Forms.Label();
            this.btnInfo = new Zenvitor.OnlineRecorder.Controls.ImageButton();
            this.toolTipWatermark = new System.Windows.Forms.ToolTip(this.components);
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.BackColor = System.Drawing.Color.White;
            this.pnlButtons.Controls.Add(this.chkNotShowAgain);
            this.pnlButtons.Controls.Add(this.btnBack);
            this.pnlButtons.Controls.Add(this.btnOk);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 205);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(492, 57);
            this.pnlButtons.TabIndex = 9;
            // 
            // chkNotShowAgain
            // 
            this.chkNotShowAgain.AutoSize = true;
            this.chkNotShowAgain.BackColor = System.Drawing.Color.Transparent;
            this.chkNotShowAgain.CustomText = "";
            this.chkNotShowAgain.IsChecked = false;
            this.chkNotShowAgain.Location = new System.Drawing.Point(20, 0);
            this.chkNotShowAgain.Name = "chkNotShowAgain";
            this.chkNotShowAgain.Size = new System.Drawing.Size(257, 32);
            this.chkNotShowAgain.TabIndex = 8;
            this.chkNotShowAgain.TooltipText = "";
            this.chkNotShowAgain.IsCheckedChanged += new System.EventHandler(this.chkNotShowAgain_IsCheckedChanged);
            // 
            // btnBack
            // 
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBack.AutoSize = true;
            this.btnBack.AutoWidth = false;
            this.btnBack.CustomText = "Back";
            this.btnBack.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnBack.Location = new System.Drawing.Point(298, 0);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(84, 32);
            this.btnBack.TabIndex = 7;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.AutoSize = true;
            this.btnOk.AutoWidth = false;
            this.btnOk.ColorStyle = Zenvitor.OnlineRecorder.Controls.RoundButton2.ColorStyles.Red;
            this.btnOk.CustomText = "OK";
            this.btnOk.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnOk.Location = new System.Drawing.Point(392, 0);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(84, 32);
            this.btnOk.TabIndex = 6;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblMicrophoneTitle
            // 
            this.lblMicrophoneTitle.AutoSize = true;
            this.lblMicrophoneTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblMicrophoneTitle.ForeColor = System.Drawing.Color.Black;
            this.lblMicrophoneTitle.Location = new System.Drawing.Point(20, 82);
            this.lblMicrophoneTitle.Name = "lblMicrophoneTitle";
            this.lblMicrophoneTitle.Size = new System.Drawing.Size(34, 19);
            this.lblMicrophoneTitle.TabIndex = 14;
            this.lblMicrophoneTitle.Text = "Title";
            // 
            // lblMicrophoneDetail
            // 
            this.lblMicrophoneDetail.AutoSize = true;
            this.lblMicrophoneDetail.BackColor = System.Drawing.Color.Transparent;
            this.lblMicrophoneDetail.Location = new System.Drawing.Point(76, 82);
            this.lblMicrophoneDetail.Name = "lblMicrophoneDetail";
            this.lblMicrophoneDetail.Size = new System.Drawing.Size(90, 19);
            this.lblMicrophoneDetail.TabIndex = 13;
            this.lblMicrophoneDetail.Text = "Message text";
            // 
            // lblReady
            // 
            this.lblReady.AutoSize = true;
            this.lblReady.BackColor = System.Drawing.Color.Transparent;
            this.lblReady.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.lblReady.Location = new System.Drawing.Point(20, 24);
            this.lblReady.Name = "lblReady";
            this.lblReady.Size = new System.Drawing.Size(101, 19);
            this.lblReady.TabIndex = 12;
            this.lblReady.Text = "Are you ready?";
            this.lblReady.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblHotkeyTitle
            // 
            this.lblHotkeyTitle.AutoSize = true;
            this.lblHotkeyTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblHotkeyTitle.ForeColor = System.Drawing.Color.Black;
            this.lblHotkeyTitle.Location = new System.Drawing.Point(20, 122);
            this.lblHotkeyTitle.Name = "lblHotkeyTitle";
            this.lblHotkeyTitle.Size = new System.Drawing.Size(34, 19);
            this.lblHotkeyTitle.TabIndex = 11;
            this.lblHotkeyTitle.Text = "Title";
            // 
            // lblHotkeyDetail
            // 
            this.lblHotkeyDetail.AutoSize = true;
            this.lblHotkeyDetail.BackColor = System.Drawing.Color.White;
            this.lblHotkeyDetail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblHotkeyDetail.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lblHotkeyDetail.Location = new System.Drawing.Point(76, 122);
            this.lblHotkeyDetail.Name = "lblHotkeyDetail";
            this.lblHotkeyDetail.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.lblHotkeyDetail.Size = new System.Drawing.Size(400, 74);
            this.lblHotkeyDetail.TabIndex = 10;
            this.lblHotkeyDetail.Text = "Message text";
            // 
            // lblWatermarkTitle
            // 
            this.lblWatermarkTitle.AutoSize = true;
            this.lblWatermarkTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblWatermarkTitle.Location = new System.Drawing.Point(20, 65);
            this.lblWatermarkTitle.Name = "lblWatermarkTitle";
            this.lblWatermarkTitle.Size = new System.Drawing.Size(76, 16);
            this.lblWatermarkTitle.TabIndex = 16;
            this.lblWatermarkTitle.Text = "Wateramrk";
            // 
            // lblWatermarkDetail
            // 
            this.lblWatermarkDetail.AutoSize = true;
            this.lblWatermarkDetail.BackColor = System.Drawing.Color.Transparent;
            this.lblWatermarkDetail.Location = new System.Drawing.Point(76, 65);
            this.lblWatermarkDetail.Name = "lblWatermarkDetail";
            this.lblWatermarkDetail.Size = new System.Drawing.Size(91, 16);
            this.lblWatermarkDetail.TabIndex = 15;
            this.lblWatermarkDetail.Text = "Message text";
            // 
            // btnInfo
            // 
            this.btnInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInfo.Location = new System.Drawing.Point(173, 65);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(16, 16);
            this.btnInfo.TabIndex = 18;
            this.btnInfo.TabStop = false;
            this.btnInfo.TooltipText = "";
            this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // toolTipWatermark
            // 
            this.toolTipWatermark.ShowAlways = true;
            // 
            // RecConfirmForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(492, 262);
            this.Controls.Add(this.btnInfo);
            this.Controls.Add(this.lblWatermarkTitle);
            this.Controls.Add(this.lblWatermarkDetail);
            this.Controls.Add(this.lblMicrophoneTitle);
            this.Controls.Add(this.lblMicrophoneDetail);
            this.Controls.Add(this.lblReady);
            this.Controls.Add(this.lblHotkeyTitle);
            this.Controls.Add(this.lblHotkeyDetail);
            this.Controls.Add(this.pnlButtons);
            this.DisableUserClose = true;
            this.Name = "RecConfirmForm";
            this.ShowCloseButton = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RecConfirmForm";
            this.pnlButtons.ResumeLayout(false);
            this.pnlButtons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
