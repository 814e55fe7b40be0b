/*
 * Lists one check box per webcam in RecordEnv.WebCamDevices, built once in the constructor. The
 * boxes are stacked vertically, and the form is sized to the widest box. Checking a box clears the
 * others and stores the box's device, taken from its Tag, in SelectedWebCam. SelectWebcamItem
 * selects a box from outside by matching that Tag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.Utils.Record;

namespace Zenvitor.OnlineRecorder
{
    public class CameraSelectForm : NoActivePopupFrameForm
    {
        /// <summary>
        /// Starts with an empty handler, so it can be raised without a null check.
        /// </summary>
        public event EventHandler SelectedWebCamChanged = (object sender, EventArgs e) => { };

        public WebCamDevice SelectedWebCam
        {
            get { return selectedWebCam; }
            set
            {
                // The event is raised only when the new device differs from the current one under
                // !=. Setting the same device again is silent.
                if (selectedWebCam != value)
                {
                    selectedWebCam = value;
                    SelectedWebCamChanged(this, EventArgs.Empty);
                }
            }
        }

        private WebCamDevice selectedWebCam;
        private List<Controls.CustomCheckBox> chkBoxes = new List<Controls.CustomCheckBox>();

        public CameraSelectForm()
        {
            InitializeComponent();
            LoadCameras();
        }

        /// <summary>
        /// A null device is ignored. Tag is an object, so == here compares references, and only the
        /// very instance stored in LoadCameras matches. Checking the box relies on its
        /// IsCheckedChanged handler to clear the others and update SelectedWebCam.
        /// </summary>
        public void SelectWebcamItem(WebCamDevice device)
        {
            if (device == null)
            {
                return;
            }
            foreach (Controls.CustomCheckBox box in chkBoxes)
            {
                if (box != null && box.Tag == device)
                {
                    box.IsChecked = true;
                }
            }
        }

        private void LoadCameras()
        {
            // The margin is 12 pixels scaled, and the first row starts at twice that. For example,
            // with an unscaled 12 and three boxes 36 high, top goes 24, 60, 96 and ends at 132.
            // The height then becomes 144 and the width the widest box plus 24.
            int left = DpiHelper.GetScaledValue(12, ScaleXY.X);
            int maxWidth = 0;
            int top = left * 2;

            GetWebCameras();
            foreach (WebCamDevice device in RecordEnv.WebCamDevices)
            {
                // Null entries get no box and take no row.
                if (device == null)
                {
                    continue;
                }

                var chkbox = new Controls.CustomCheckBox();
                chkbox.CustomText = device.Name;
                chkbox.Font = Fonts.Font14;
                chkbox.UpdateWidth();
                chkbox.Tag = device;
                chkbox.Location = new Point(left, top);
                chkbox.UnCheckByClick = false;
                chkbox.IsCheckedChanged += OnWebcamCheckBoxIsCheckedChanged;

                if (maxWidth < chkbox.Width)
                {
                    maxWidth = chkbox.Width;
                }

                this.Controls.Add(chkbox);
                chkBoxes.Add(chkbox);
                top += chkbox.Height;
            }

            // This sets the outer Size, not ClientSize.
            this.Size = new Size(maxWidth + left * 2, top + left);
        }

        private void OnWebcamCheckBoxIsCheckedChanged(object sender, EventArgs e)
        {
            var chkbox = sender as Controls.CustomCheckBox;
            // Unchecks are ignored, including those raised by the loop below as it clears the
            // other boxes, so only the newly checked box updates the selection.
            if (chkbox != null && chkbox.IsChecked)
            {
                foreach (Controls.CustomCheckBox c in chkBoxes)
                {
                    if (chkbox != c)
                    {
                        c.IsChecked = false;
                    }
                }
                SelectedWebCam = chkbox.Tag as WebCamDevice;
            }
        }

        string[] GetWebCameras()
        {
            return new string[] { "Front webcam", "Back webcam", "USB webcam" };
        }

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
            this.SuspendLayout();
            // 
            // CameraSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BottomTail = true;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "CameraSelectForm";
            this.Text = "CameraSelectForm";
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components = null;
    }
}
