using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.OnlineRecorder.Controls;

namespace Zenvitor.OnlineRecorder
{
    partial class VideoSettingForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
            this.btnCancel = new Zenvitor.OnlineRecorder.Controls.RoundButton2();
            this.btnOk = new Zenvitor.OnlineRecorder.Controls.RoundButton2();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.gpboxOptimizeVideo = new System.Windows.Forms.GroupBox();
            this.lblHardCoding = new System.Windows.Forms.Label();
            this.chkHardCoding = new Zenvitor.OnlineRecorder.Controls.CustomCheckBox();
            this.lblFreeze = new System.Windows.Forms.Label();
            this.chkFreeze = new Zenvitor.OnlineRecorder.Controls.CustomCheckBox();
            this.lblCaptureBlt = new System.Windows.Forms.Label();
            this.chkCaptureBlt = new Zenvitor.OnlineRecorder.Controls.CustomCheckBox();
            this.lblHideSysTaskbar = new System.Windows.Forms.Label();
            this.lblHideDesktopIcons = new System.Windows.Forms.Label();
            this.lblDisableScreenSaver = new System.Windows.Forms.Label();
            this.chkHideSysTaskbar = new Zenvitor.OnlineRecorder.Controls.CustomCheckBox();
            this.chkHideDesktopIcons = new Zenvitor.OnlineRecorder.Controls.CustomCheckBox();
            this.chkDisableScreenSaver = new Zenvitor.OnlineRecorder.Controls.CustomCheckBox();
            this.lblEnableMoveRegion = new System.Windows.Forms.Label();
            this.chkEnableMoveRegion = new Zenvitor.OnlineRecorder.Controls.CustomCheckBox();
            this.lblDxgi = new System.Windows.Forms.Label();
            this.chkDxgi = new Zenvitor.OnlineRecorder.Controls.CustomCheckBox();
            this.pnlBottom.SuspendLayout();
            this.gpboxOptimizeVideo.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AutoWidth = false;
            this.btnCancel.CustomText = "Cancel";
            this.btnCancel.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.btnCancel.Location = new System.Drawing.Point(398, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 32);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.AutoWidth = false;
            this.btnOk.ColorStyle = Zenvitor.OnlineRecorder.Controls.RoundButton2.ColorStyles.Red;
            this.btnOk.CustomText = "OK";
            this.btnOk.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.btnOk.Location = new System.Drawing.Point(300, 0);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(88, 32);
            this.btnOk.TabIndex = 10;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.White;
            this.pnlBottom.Controls.Add(this.btnOk);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 417);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(506, 57);
            this.pnlBottom.TabIndex = 13;
            // 
            // gpboxOptimizeVideo
            // 
            this.gpboxOptimizeVideo.Controls.Add(this.lblDxgi);
            this.gpboxOptimizeVideo.Controls.Add(this.chkDxgi);
            this.gpboxOptimizeVideo.Controls.Add(this.lblHardCoding);
            this.gpboxOptimizeVideo.Controls.Add(this.chkHardCoding);
            this.gpboxOptimizeVideo.Controls.Add(this.lblFreeze);
            this.gpboxOptimizeVideo.Controls.Add(this.chkFreeze);
            this.gpboxOptimizeVideo.Controls.Add(this.lblCaptureBlt);
            this.gpboxOptimizeVideo.Controls.Add(this.chkCaptureBlt);
            this.gpboxOptimizeVideo.Controls.Add(this.lblHideSysTaskbar);
            this.gpboxOptimizeVideo.Controls.Add(this.lblHideDesktopIcons);
            this.gpboxOptimizeVideo.Controls.Add(this.lblDisableScreenSaver);
            this.gpboxOptimizeVideo.Controls.Add(this.chkHideSysTaskbar);
            this.gpboxOptimizeVideo.Controls.Add(this.chkHideDesktopIcons);
            this.gpboxOptimizeVideo.Controls.Add(this.chkDisableScreenSaver);
            this.gpboxOptimizeVideo.Location = new System.Drawing.Point(18, 32);
            this.gpboxOptimizeVideo.Name = "gpboxOptimizeVideo";
            this.gpboxOptimizeVideo.Size = new System.Drawing.Size(468, 324);
            this.gpboxOptimizeVideo.TabIndex = 23;
            this.gpboxOptimizeVideo.TabStop = false;
            this.gpboxOptimizeVideo.Text = "Optimize video";
            // 
            // lblHardCoding
            // 
            this.lblHardCoding.AutoEllipsis = true;
            this.lblHardCoding.AutoSize = true;
            this.lblHardCoding.Location = new System.Drawing.Point(44, 242);
            this.lblHardCoding.Name = "lblHardCoding";
            this.lblHardCoding.Size = new System.Drawing.Size(95, 12);
            this.lblHardCoding.TabIndex = 33;
            this.lblHardCoding.Text = "Use hard coding";
            // 
            // chkHardCoding
            // 
            this.chkHardCoding.BackColor = System.Drawing.Color.Transparent;
            this.chkHardCoding.CustomText = "";
            this.chkHardCoding.IsChecked = false;
            this.chkHardCoding.Location = new System.Drawing.Point(18, 242);
            this.chkHardCoding.Name = "chkHardCoding";
            this.chkHardCoding.Size = new System.Drawing.Size(24, 28);
            this.chkHardCoding.TabIndex = 32;
            this.chkHardCoding.TooltipText = "";
            // 
            // lblFreeze
            // 
            this.lblFreeze.AutoEllipsis = true;
            this.lblFreeze.AutoSize = true;
            this.lblFreeze.Location = new System.Drawing.Point(44, 198);
            this.lblFreeze.Name = "lblFreeze";
            this.lblFreeze.Size = new System.Drawing.Size(101, 12);
            this.lblFreeze.TabIndex = 31;
            this.lblFreeze.Text = "Prevent freezing";
            // 
            // chkFreeze
            // 
            this.chkFreeze.BackColor = System.Drawing.Color.Transparent;
            this.chkFreeze.CustomText = "";
            this.chkFreeze.IsChecked = false;
            this.chkFreeze.Location = new System.Drawing.Point(18, 198);
            this.chkFreeze.Name = "chkFreeze";
            this.chkFreeze.Size = new System.Drawing.Size(24, 28);
            this.chkFreeze.TabIndex = 30;
            this.chkFreeze.TooltipText = "";
            // 
            // lblCaptureBlt
            // 
            this.lblCaptureBlt.AutoEllipsis = true;
            this.lblCaptureBlt.AutoSize = true;
            this.lblCaptureBlt.Location = new System.Drawing.Point(48, 155);
            this.lblCaptureBlt.Name = "lblCaptureBlt";
            this.lblCaptureBlt.Size = new System.Drawing.Size(191, 12);
            this.lblCaptureBlt.TabIndex = 29;
            this.lblCaptureBlt.Text = "Improve for translucent windows";
            // 
            // chkCaptureBlt
            // 
            this.chkCaptureBlt.BackColor = System.Drawing.Color.Transparent;
            this.chkCaptureBlt.CustomText = "";
            this.chkCaptureBlt.IsChecked = false;
            this.chkCaptureBlt.Location = new System.Drawing.Point(18, 155);
            this.chkCaptureBlt.Name = "chkCaptureBlt";
            this.chkCaptureBlt.Size = new System.Drawing.Size(24, 28);
            this.chkCaptureBlt.TabIndex = 28;
            this.chkCaptureBlt.TooltipText = "";
            // 
            // lblHideSysTaskbar
            // 
            this.lblHideSysTaskbar.AutoEllipsis = true;
            this.lblHideSysTaskbar.AutoSize = true;
            this.lblHideSysTaskbar.Location = new System.Drawing.Point(48, 112);
            this.lblHideSysTaskbar.Name = "lblHideSysTaskbar";
            this.lblHideSysTaskbar.Size = new System.Drawing.Size(131, 12);
            this.lblHideSysTaskbar.TabIndex = 27;
            this.lblHideSysTaskbar.Text = "Auto hide the taskbar";
            // 
            // lblHideDesktopIcons
            // 
            this.lblHideDesktopIcons.AutoEllipsis = true;
            this.lblHideDesktopIcons.AutoSize = true;
            this.lblHideDesktopIcons.Location = new System.Drawing.Point(48, 69);
            this.lblHideDesktopIcons.Name = "lblHideDesktopIcons";
            this.lblHideDesktopIcons.Size = new System.Drawing.Size(113, 12);
            this.lblHideDesktopIcons.TabIndex = 26;
            this.lblHideDesktopIcons.Text = "Hide desktop icons";
            // 
            // lblDisableScreenSaver
            // 
            this.lblDisableScreenSaver.AutoEllipsis = true;
            this.lblDisableScreenSaver.AutoSize = true;
            this.lblDisableScreenSaver.Location = new System.Drawing.Point(48, 26);
            this.lblDisableScreenSaver.Name = "lblDisableScreenSaver";
            this.lblDisableScreenSaver.Size = new System.Drawing.Size(125, 12);
            this.lblDisableScreenSaver.TabIndex = 25;
            this.lblDisableScreenSaver.Text = "Disable screen saver";
            // 
            // chkHideSysTaskbar
            // 
            this.chkHideSysTaskbar.BackColor = System.Drawing.Color.Transparent;
            this.chkHideSysTaskbar.CustomText = "";
            this.chkHideSysTaskbar.IsChecked = false;
            this.chkHideSysTaskbar.Location = new System.Drawing.Point(18, 112);
            this.chkHideSysTaskbar.Name = "chkHideSysTaskbar";
            this.chkHideSysTaskbar.Size = new System.Drawing.Size(24, 28);
            this.chkHideSysTaskbar.TabIndex = 10;
            this.chkHideSysTaskbar.TooltipText = "";
            // 
            // chkHideDesktopIcons
            // 
            this.chkHideDesktopIcons.BackColor = System.Drawing.Color.Transparent;
            this.chkHideDesktopIcons.CustomText = "";
            this.chkHideDesktopIcons.IsChecked = false;
            this.chkHideDesktopIcons.Location = new System.Drawing.Point(18, 69);
            this.chkHideDesktopIcons.Name = "chkHideDesktopIcons";
            this.chkHideDesktopIcons.Size = new System.Drawing.Size(24, 28);
            this.chkHideDesktopIcons.TabIndex = 9;
            this.chkHideDesktopIcons.TooltipText = "";
            // 
            // chkDisableScreenSaver
            // 
            this.chkDisableScreenSaver.BackColor = System.Drawing.Color.Transparent;
            this.chkDisableScreenSaver.CustomText = "";
            this.chkDisableScreenSaver.IsChecked = false;
            this.chkDisableScreenSaver.Location = new System.Drawing.Point(18, 26);
            this.chkDisableScreenSaver.Name = "chkDisableScreenSaver";
            this.chkDisableScreenSaver.Size = new System.Drawing.Size(24, 28);
            this.chkDisableScreenSaver.TabIndex = 8;
            this.chkDisableScreenSaver.TooltipText = "";
            // 
            // lblEnableMoveRegion
            // 
            this.lblEnableMoveRegion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblEnableMoveRegion.AutoEllipsis = true;
            this.lblEnableMoveRegion.AutoSize = true;
            this.lblEnableMoveRegion.Location = new System.Drawing.Point(44, 372);
            this.lblEnableMoveRegion.Name = "lblEnableMoveRegion";
            this.lblEnableMoveRegion.Size = new System.Drawing.Size(113, 12);
            this.lblEnableMoveRegion.TabIndex = 29;
            this.lblEnableMoveRegion.Text = "Enable move region";
            // 
            // chkEnableMoveRegion
            // 
            this.chkEnableMoveRegion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkEnableMoveRegion.BackColor = System.Drawing.Color.Transparent;
            this.chkEnableMoveRegion.CustomText = "";
            this.chkEnableMoveRegion.IsChecked = false;
            this.chkEnableMoveRegion.Location = new System.Drawing.Point(18, 372);
            this.chkEnableMoveRegion.Name = "chkEnableMoveRegion";
            this.chkEnableMoveRegion.Size = new System.Drawing.Size(24, 28);
            this.chkEnableMoveRegion.TabIndex = 28;
            this.chkEnableMoveRegion.TooltipText = "";
            // 
            // lblDxgi
            // 
            this.lblDxgi.AutoEllipsis = true;
            this.lblDxgi.AutoSize = true;
            this.lblDxgi.Location = new System.Drawing.Point(44, 286);
            this.lblDxgi.Name = "lblDxgi";
            this.lblDxgi.Size = new System.Drawing.Size(53, 12);
            this.lblDxgi.TabIndex = 35;
            this.lblDxgi.Text = "Use DXGI";
            // 
            // chkDxgi
            // 
            this.chkDxgi.BackColor = System.Drawing.Color.Transparent;
            this.chkDxgi.CustomText = "";
            this.chkDxgi.IsChecked = false;
            this.chkDxgi.Location = new System.Drawing.Point(18, 286);
            this.chkDxgi.Name = "chkDxgi";
            this.chkDxgi.Size = new System.Drawing.Size(24, 28);
            this.chkDxgi.TabIndex = 34;
            this.chkDxgi.TooltipText = "";
            // 
            // VideoSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(506, 474);
            this.Controls.Add(this.lblEnableMoveRegion);
            this.Controls.Add(this.chkEnableMoveRegion);
            this.Controls.Add(this.gpboxOptimizeVideo);
            this.Controls.Add(this.pnlBottom);
            this.Font = new System.Drawing.Font("宋体", 9F);
            this.Name = "VideoSettingForm";
            this.Text = "VideoSettingForm";
            this.pnlBottom.ResumeLayout(false);
            this.gpboxOptimizeVideo.ResumeLayout(false);
            this.gpboxOptimizeVideo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private RoundButton2 btnCancel;
        private RoundButton2 btnOk;
        private Panel pnlBottom;
        private GroupBox gpboxOptimizeVideo;
        private CustomCheckBox chkHideSysTaskbar;
        private CustomCheckBox chkHideDesktopIcons;
        private CustomCheckBox chkDisableScreenSaver;
        private Label lblHideSysTaskbar;
        private Label lblHideDesktopIcons;
        private Label lblDisableScreenSaver;
        private Label lblEnableMoveRegion;
        private CustomCheckBox chkEnableMoveRegion;
        private Label lblCaptureBlt;
        private CustomCheckBox chkCaptureBlt;
        private Label lblFreeze;
        private CustomCheckBox chkFreeze;
        private Label lblHardCoding;
        private CustomCheckBox chkHardCoding;
        private Label lblDxgi;
        private CustomCheckBox chkDxgi;
    }
}
