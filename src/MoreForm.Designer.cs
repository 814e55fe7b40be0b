namespace Zenvitor.OnlineRecorder
{
    using Controls;
    using System.Windows.Forms;
    using System;
    
    public partial class MoreForm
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.miFeedback = new MainMenuItem();
            this.miSettings = new MainMenuItem();
            this.SuspendLayout();
            // 
            // miSettings
            // 
            this.miSettings.BackColor = System.Drawing.Color.Transparent;
            this.miSettings.CustomText = "Settings";
            this.miSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.miSettings.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.miSettings.HoverImage = null;
            this.miSettings.ImageSize = new System.Drawing.Size(26, 26);
            this.miSettings.Location = new System.Drawing.Point(0, 28);
            this.miSettings.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.miSettings.Name = "miSettings";
            this.miSettings.NormalImage = null;
            this.miSettings.Size = new System.Drawing.Size(284, 46);
            this.miSettings.TabIndex = 2;
            this.miSettings.Click += new System.EventHandler(this.miSettings_Click);
            // 
            // miFeedback
            // 
            this.miFeedback.BackColor = System.Drawing.Color.Transparent;
            this.miFeedback.CustomText = "Feedback";
            this.miFeedback.Dock = System.Windows.Forms.DockStyle.Top;
            this.miFeedback.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.miFeedback.HoverImage = null;
            this.miFeedback.ImageSize = new System.Drawing.Size(26, 26);
            this.miFeedback.Location = new System.Drawing.Point(0, 74);
            this.miFeedback.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.miFeedback.Name = "miFeedback";
            this.miFeedback.NormalImage = null;
            this.miFeedback.Size = new System.Drawing.Size(284, 46);
            this.miFeedback.TabIndex = 3;
            this.miFeedback.Click += new System.EventHandler(this.miFeedback_Click);
            // 
            // MoreForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BottomTail = true;
            this.ClientSize = new System.Drawing.Size(284, 122);
            this.Controls.Add(this.miFeedback);
            this.Controls.Add(this.miSettings);
            this.Name = "MoreForm";
            this.Padding = new System.Windows.Forms.Padding(0, 28, 0, 8);
            this.Text = "MoreForm";
            this.ResumeLayout(false);
        }

        #endregion

        private MainMenuItem miFeedback;
        private MainMenuItem miSettings;
    }
}
