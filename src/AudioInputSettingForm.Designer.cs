using Zenvitor.OnlineRecorder.Controls;

namespace Zenvitor.OnlineRecorder
{
    partial class AudioInputSettingForm : PopupFrameForm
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
            this.gpboxAudioInput = new System.Windows.Forms.GroupBox();
            this.lnkOpenSoundDlg = new System.Windows.Forms.LinkLabel();
            this.rddMicrophone = new Zenvitor.OnlineRecorder.Controls.RoundDropDownList();
            this.rddSysSound = new Zenvitor.OnlineRecorder.Controls.RoundDropDownList();
            this.lblMicrophone = new System.Windows.Forms.Label();
            this.lblSysSound = new System.Windows.Forms.Label();
            this.btnCancel = new Zenvitor.OnlineRecorder.Controls.RoundButton2();
            this.btnOk = new Zenvitor.OnlineRecorder.Controls.RoundButton2();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.gpboxAudioInput.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpboxAudioInput
            // 
            this.gpboxAudioInput.Controls.Add(this.lnkOpenSoundDlg);
            this.gpboxAudioInput.Controls.Add(this.rddMicrophone);
            this.gpboxAudioInput.Controls.Add(this.rddSysSound);
            this.gpboxAudioInput.Controls.Add(this.lblMicrophone);
            this.gpboxAudioInput.Controls.Add(this.lblSysSound);
            this.gpboxAudioInput.Location = new System.Drawing.Point(18, 30);
            this.gpboxAudioInput.Name = "gpboxAudioInput";
            this.gpboxAudioInput.Size = new System.Drawing.Size(490, 160);
            this.gpboxAudioInput.TabIndex = 8;
            this.gpboxAudioInput.TabStop = false;
            // 
            // lnkOpenSoundDlg
            // 
            this.lnkOpenSoundDlg.AutoSize = true;
            this.lnkOpenSoundDlg.Location = new System.Drawing.Point(148, 128);
            this.lnkOpenSoundDlg.Name = "lnkOpenSoundDlg";
            this.lnkOpenSoundDlg.Size = new System.Drawing.Size(131, 12);
            this.lnkOpenSoundDlg.TabIndex = 13;
            this.lnkOpenSoundDlg.TabStop = true;
            this.lnkOpenSoundDlg.Text = "Open the Sound dialog";
            this.lnkOpenSoundDlg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lnkOpenSoundDlg.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkOpenSoundDlg_LinkClicked);
            // 
            // rddMicrophone
            // 
            this.rddMicrophone.BackColor = System.Drawing.Color.White;
            this.rddMicrophone.Enabled = false;
            this.rddMicrophone.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.rddMicrophone.Location = new System.Drawing.Point(148, 80);
            this.rddMicrophone.Name = "rddMicrophone";
            this.rddMicrophone.Size = new System.Drawing.Size(311, 28);
            this.rddMicrophone.TabIndex = 11;
            // 
            // rddSysSound
            // 
            this.rddSysSound.BackColor = System.Drawing.Color.White;
            this.rddSysSound.Enabled = false;
            this.rddSysSound.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.rddSysSound.Location = new System.Drawing.Point(148, 32);
            this.rddSysSound.Name = "rddSysSound";
            this.rddSysSound.Size = new System.Drawing.Size(311, 28);
            this.rddSysSound.TabIndex = 10;
            // 
            // lblMicrophone
            // 
            this.lblMicrophone.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lblMicrophone.Location = new System.Drawing.Point(9, 80);
            this.lblMicrophone.Name = "lblMicrophone";
            this.lblMicrophone.Size = new System.Drawing.Size(133, 28);
            this.lblMicrophone.TabIndex = 9;
            this.lblMicrophone.Text = "Microphone:";
            this.lblMicrophone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSysSound
            // 
            this.lblSysSound.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSysSound.Location = new System.Drawing.Point(9, 32);
            this.lblSysSound.Name = "lblSysSound";
            this.lblSysSound.Size = new System.Drawing.Size(133, 28);
            this.lblSysSound.TabIndex = 8;
            this.lblSysSound.Text = "System sound:";
            this.lblSysSound.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCancel
            // 
            this.btnCancel.AutoWidth = false;
            this.btnCancel.CustomText = "Cancel";
            this.btnCancel.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.btnCancel.Location = new System.Drawing.Point(420, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 32);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.AutoWidth = false;
            this.btnOk.ColorStyle = Zenvitor.OnlineRecorder.Controls.RoundButton2.ColorStyles.Red;
            this.btnOk.CustomText = "OK";
            this.btnOk.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.btnOk.Location = new System.Drawing.Point(322, 0);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(88, 32);
            this.btnOk.TabIndex = 12;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.White;
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnOk);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 211);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(526, 57);
            this.pnlBottom.TabIndex = 14;
            // 
            // AudioInputSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(526, 268);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.gpboxAudioInput);
            this.Font = new System.Drawing.Font("宋体", 9F);
            this.Name = "AudioInputSettingForm";
            this.Text = "AudioInputSettingForm";
            this.gpboxAudioInput.ResumeLayout(false);
            this.gpboxAudioInput.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gpboxAudioInput;
        private System.Windows.Forms.LinkLabel lnkOpenSoundDlg;
        private RoundDropDownList rddMicrophone;
        private RoundDropDownList rddSysSound;
        private System.Windows.Forms.Label lblMicrophone;
        private System.Windows.Forms.Label lblSysSound;
        private Controls.RoundButton2 btnCancel;
        private Controls.RoundButton2 btnOk;
        private System.Windows.Forms.Panel pnlBottom;
    }
}
