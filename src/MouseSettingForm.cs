/*
 * Shows and edits the recorder's mouse options: button animation, click animation colors, and a
 * cursor hotspot with its own color and size. The constructor builds the controls, scales them for
 * DPI, copies the current AppConfig values into them, then sets localized text and lays the form
 * out. Each chosen color lives only in a swatch label's BackColor until OK copies every control's
 * state back to AppConfig; Cancel only sets DialogResult and writes nothing. The hotspot preview
 * is repainted whenever the slider value or the hotspot swatch color changes.
 */
using Zenvitor.CommUtilities;
using Zenvitor.OnlineRecorder.Controls;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder
{
    public class MouseSettingForm : PopupFrameForm
    {
        public MouseSettingForm()
        {
            InitializeComponent();

            this.Font = Fonts.Font13;

            // Order matters here. The slider Maximum must be scaled before LoadConfigData clamps
            // the stored size against it. OnLanguageChanged comes last because its layout pass
            // measures the localized label widths.
            AdjustDpiSettings();
            LoadConfigData();

            OnLanguageChanged();
        }

        /// <summary>
        /// 保存事件
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Settings are written before DialogResult is set, so the caller sees updated
            // AppConfig values as soon as it gets OK.
            SaveConfigData();

            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// 取消事件
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            //取消消设置
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// 滑动热点大小
        /// </summary>
        private void tkbHotSpotSize_ValueChanged(object sender, EventArgs e)
        {
            //显示热点大小
            lblHotSpotSizeShow.Text = tkbHotSpotSize.Value.ToString();
            // The preview must be redrawn here, or the circle would keep its old diameter.
            lblHotSpotShow.Invalidate();
        }

        /// <summary>
        /// 绘制热点
        /// </summary>
        private void lblHotSpotShow_Paint(object sender, PaintEventArgs e)
        {
            // Draws a filled circle whose diameter is the slider value, centered in the preview's
            // client area. For example, with a client width of 102 and a size of 30, x = 51 - 15 =
            // 36, so the circle spans 36 to 66. Odd sizes lose half a pixel to integer division.
            int hotspotSize = tkbHotSpotSize.Value;
            Rectangle rect = lblHotSpotShow.ClientRectangle;
            if (hotspotSize > 0)
            {
                // The incoming smoothing mode is saved and restored after the anti-aliased fill,
                // so later painting on the same Graphics keeps its mode.
                SmoothingMode orignSmoothingMode = e.Graphics.SmoothingMode;
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                using (Brush brush = new SolidBrush(lblChoseHotSpotColor.BackColor))
                {
                    e.Graphics.FillEllipse(brush, rect.Left + rect.Width / 2 - hotspotSize / 2,
                        rect.Top + rect.Height / 2 - hotspotSize / 2, hotspotSize, hotspotSize);
                }
                e.Graphics.SmoothingMode = orignSmoothingMode;
            }
        }

        /// <summary>
        /// 更改鼠标点击选中状态
        /// </summary>
        private void chkAnimateClicks_CheckedChanged(object sender, EventArgs e)
        {
            // Both color swatches and their captions are enabled only while click animation is
            // checked. The designer starts them all disabled.
            lblChoseLColor.Enabled = lblChoseRColor.Enabled = lblRightColor.Enabled = lblLeftColor.Enabled = chkAnimateClicks.IsChecked;
        }

        /// <summary>
        /// 更改鼠标热点选中状态
        /// </summary>
        private void chkMouseHotSpot_CheckedChanged(object sender, EventArgs e)
        {
            lblHotSpotSizeShow.Enabled = tkbHotSpotSize.Enabled = lblChoseHotSpotColor.Enabled = lblHotSpotSize.Enabled = lblHotSpotColor.Enabled = chkMouseHotSpot.IsChecked;
        }

        #region 颜色选择

        /// <summary>
        /// 左键颜色
        /// </summary>
        private void lblChoseLColor_Click(object sender, EventArgs e)
        {
            // The swatch's BackColor is both what the user sees and the value SaveConfigData
            // stores.
            ChooseColorForLabel(ref this.lblChoseLColor);
        }

        /// <summary>
        /// 右键颜色
        /// </summary>
        private void lblChoseRColor_Click(object sender, EventArgs e)
        {
            ChooseColorForLabel(ref this.lblChoseRColor);
        }

        /// <summary>
        /// 热点颜色
        /// </summary>
        private void lblChoseHotSpotColor_Click(object sender, EventArgs e)
        {
            ChooseColorForLabel(ref this.lblChoseHotSpotColor);
        }

        /// <summary>
        /// 热点背景改变
        /// </summary>
        private void lblChoseHotSpotColor_BackColorChanged(object sender, EventArgs e)
        {
            // Fires whether the color comes from the dialog or from LoadConfigData, so the preview
            // always matches the swatch.
            lblHotSpotShow.Invalidate();
        }

        #endregion

        /// <summary>
        /// 设定Label颜色
        /// </summary>
        /// <param name="lbl">Label</param>
        private void ChooseColorForLabel(ref Label lbl)
        {
            // The dialog is owned by this form and disposed after use. Any result other than OK
            // leaves the label's color unchanged.
            using (var colorDlg = new ColorDialog())
            {
                if (colorDlg.ShowDialog(this) ==DialogResult.OK)
                {
                    lbl.BackColor = colorDlg.Color;
                }
            }
        }

        /// <summary>
        /// 适应Dpi
        /// </summary>
        private void AdjustDpiSettings()
        {
            // Only the Maximum is scaled through DpiHelper along X. The designer's Minimum of 10
            // stays unscaled.
            tkbHotSpotSize.Maximum = DpiHelper.GetScaledValue(100, ScaleXY.X);

            lblChoseLColor.Size = lblChoseRColor.Size = lblChoseHotSpotColor.Size = lblHotSpotSizeShow.Size = DpiHelper.GetScaledSize(44, 22);
            lblHotSpotShow.Size = DpiHelper.GetScaledSize(104, 104);
        }

        /// <summary>
        /// Load config data
        /// </summary>
        private void LoadConfigData()
        {
            chkAnimateBtns.IsChecked = AppConfig.RecAnimateButtonEnabled;
            chkAnimateClicks.IsChecked = AppConfig.RecAnimateClickEnabled;
            lblChoseLColor.BackColor = AppConfig.RecAnimateLeftColor;
            lblChoseRColor.BackColor = AppConfig.RecAnimateRightColor;

            chkMouseHotSpot.IsChecked = AppConfig.RecHotspotEnabled;
            lblChoseHotSpotColor.BackColor = AppConfig.RecHotspotColor;
            // TrackBar throws if Value is outside Minimum..Maximum, so the stored size is clamped
            // first. For example, a stored 5 becomes 10, and a stored 500 becomes Maximum.
            tkbHotSpotSize.Value = Math.Min(tkbHotSpotSize.Maximum, Math.Max(tkbHotSpotSize.Minimum, AppConfig.RecHotspotSize));
            // Set directly because ValueChanged does not fire when the loaded value equals the
            // current one. For example, a stored 10 matches the designer's Value of 10, so no
            // event would update this text.
            lblHotSpotSizeShow.Text = tkbHotSpotSize.Value.ToString();
        }

        /// <summary>
        /// 保存配置信息
        /// </summary>
        private void SaveConfigData()
        {
            AppConfig.RecAnimateButtonEnabled = chkAnimateBtns.IsChecked;
            AppConfig.RecAnimateClickEnabled = chkAnimateClicks.IsChecked;
            AppConfig.RecAnimateLeftColor = lblChoseLColor.BackColor;
            AppConfig.RecAnimateRightColor = lblChoseRColor.BackColor;

            AppConfig.RecHotspotEnabled = chkMouseHotSpot.IsChecked;
            AppConfig.RecHotspotColor = lblChoseHotSpotColor.BackColor;
            // Saved in the slider's own units, which the paint handler also uses as the preview
            // diameter in pixels.
            AppConfig.RecHotspotSize = tkbHotSpotSize.Value;
        }

        /// <summary>
        /// 更新布局
        /// </summary>
        private void UpdateLayout()
        {
            // Each swatch column starts one pixel right of the wider caption in its pair. Each
            // swatch is then centered vertically on its caption.
            this.SuspendLayout();

            int labelLeft;

            lblLeftColor.Height = lblRightColor.Height = lblHotSpotColor.Height  = lblHotSpotSize.Height = DpiHelper.GetScaledValue(24, ScaleXY.Y);

            lblAnimateBtns.Size = lblAnimateClicks.Size = lblMouseHotSpot.Size = DpiHelper.GetScaledSize(336, 28);
            
            // The captions are AutoSize, so Right reflects their current localized text. That is
            // why this must run after the texts are set.
            lblChoseLColor.Left = lblChoseRColor.Left = labelLeft = (lblLeftColor.PreferredWidth > lblRightColor.PreferredWidth ? (lblLeftColor.Right + 1) : (lblRightColor.Right + 1));

            lblChoseHotSpotColor.Left = lblHotSpotSizeShow.Left = labelLeft = (lblHotSpotColor.PreferredWidth > lblHotSpotSize.PreferredWidth ? (lblHotSpotColor.Right + 1) : (lblHotSpotSize.Right + 1));

            // Swatch sizes are set before the Top values below, because the centering math reads
            // their Height. For example, a caption height of 24 and a swatch height of 22 give Top
            // = caption.Top + 12 - 11 = caption.Top + 1.
            lblChoseLColor.Size = lblChoseRColor.Size = lblChoseHotSpotColor.Size = lblHotSpotSizeShow.Size = DpiHelper.GetScaledSize(44, 22);

            lblHotSpotShow.Size = DpiHelper.GetScaledSize(104, 104);

            lblChoseLColor.Top = lblLeftColor.Top + lblLeftColor.Height / 2 - lblChoseLColor.Height / 2;
            lblChoseRColor.Top = lblRightColor.Top + lblRightColor.Height / 2 - lblChoseRColor.Height / 2;
            lblChoseHotSpotColor.Top = lblHotSpotColor.Top + lblHotSpotColor.Height / 2 - lblChoseHotSpotColor.Height / 2;
            lblHotSpotSizeShow.Top = lblHotSpotSize.Top + lblHotSpotSize.Height / 2 - lblHotSpotSizeShow.Height / 2;

            this.ResumeLayout();
        }

        /// <summary>
        /// 语言切换响应
        /// </summary>
        private void OnLanguageChanged()
        {
            // Each string comes from Lang by key. A new language can change caption widths, which
            // is why UpdateLayout follows.
            Text = Lang.Get("OptionsMouseStyleSettings");
            lblAnimateBtns.Text = Lang.Get("OptionsAnimateMouseButtons");
            lblAnimateClicks.Text = Lang.Get("OptionsAnimateMouseClicks");
            lblLeftColor.Text = Lang.Get("OptionsLeftMouseClickColor");
            lblRightColor.Text = Lang.Get("OptionsRightMouseClickColor");
            lblMouseHotSpot.Text = Lang.Get("OptionsShowMouseHotspot");
            lblHotSpotColor.Text = Lang.Get("OptionsMouseHotspotColor");
            lblHotSpotSize.Text = Lang.Get("OptionsMouseHotspotSize");
            btnOk.CustomText = Lang.Get("ButtonOK");
            btnCancel.CustomText = Lang.Get("ButtonCancel");

            UpdateLayout();
        }

#region Designer Part

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds only designer-created non-control components. Child controls are
            // disposed through base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and wires the handlers for the checkbox changes, slider, swatch
        /// clicks, hotspot color change and preview paint. The hotspot and click-color controls
        /// start disabled, and the slider starts at Minimum 10, Maximum 100 and Value 10.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkAnimateBtns = new Zenvitor.OnlineRecorder.Controls.CustomCheckBox();
            this.chkAnimateClicks = new Zenvitor.OnlineRecorder.Controls.CustomCheckBox();
            this.chkMouseHotSpot = new Zenvitor.OnlineRecorder.Controls.CustomCheckBox();
            this.lblLeftColor = new System.Windows.Forms.Label();
            this.lblRightColor = new System.Windows.Forms.Label();
            this.lblHotSpotColor = new System.Windows.Forms.Label();
            this.lblHotSpotSize = new System.Windows.Forms.Label();
            this.tkbHotSpotSize = new System.Windows.Forms.TrackBar();
            this.lblChoseLColor = new System.Windows.Forms.Label();
            this.lblChoseRColor = new System.Windows.Forms.Label();
            this.lblChoseHotSpotColor = new System.Windows.Forms.Label();
            this.lblHotSpotSizeShow = new System.Windows.Forms.Label();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnOk = new Zenvitor.OnlineRecorder.Controls.RoundButton2();
            this.btnCancel = new Zenvitor.OnlineRecorder.Controls.RoundButton2();
            this.lblHotSpotShow = new System.Windows.Forms.Label();
            this.lblAnimateBtns = new System.Windows.Forms.Label();
            this.lblAnimateClicks = new System.Windows.Forms.Label();
            this.lblMouseHotSpot = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tkbHotSpotSize)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkAnimateBtns
            // 
            this.chkAnimateBtns.BackColor = System.Drawing.Color.Transparent;
            this.chkAnimateBtns.CustomText = "";
            this.chkAnimateBtns.IsChecked = false;
            this.chkAnimateBtns.Location = new System.Drawing.Point(16, 40);
            this.chkAnimateBtns.Name = "chkAnimateBtns";
            this.chkAnimateBtns.Size = new System.Drawing.Size(24, 28);
            this.chkAnimateBtns.TabIndex = 0;
            this.chkAnimateBtns.TooltipText = "";
            // 
            // chkAnimateClicks
            // 
            this.chkAnimateClicks.BackColor = System.Drawing.Color.Transparent;
            this.chkAnimateClicks.CustomText = "";
            this.chkAnimateClicks.IsChecked = false;
            this.chkAnimateClicks.Location = new System.Drawing.Point(16, 76);
            this.chkAnimateClicks.Name = "chkAnimateClicks";
            this.chkAnimateClicks.Size = new System.Drawing.Size(24, 28);
            this.chkAnimateClicks.TabIndex = 1;
            this.chkAnimateClicks.TooltipText = "";
            this.chkAnimateClicks.IsCheckedChanged += new System.EventHandler(this.chkAnimateClicks_CheckedChanged);
            // 
            // chkMouseHotSpot
            // 
            this.chkMouseHotSpot.BackColor = System.Drawing.Color.Transparent;
            this.chkMouseHotSpot.CustomText = "";
            this.chkMouseHotSpot.IsChecked = false;
            this.chkMouseHotSpot.Location = new System.Drawing.Point(16, 184);
            this.chkMouseHotSpot.Name = "chkMouseHotSpot";
            this.chkMouseHotSpot.Size = new System.Drawing.Size(24, 28);
            this.chkMouseHotSpot.TabIndex = 2;
            this.chkMouseHotSpot.TooltipText = "";
            this.chkMouseHotSpot.IsCheckedChanged += new System.EventHandler(this.chkMouseHotSpot_CheckedChanged);
            // 
            // lblLeftColor
            // 
            this.lblLeftColor.AutoSize = true;
            this.lblLeftColor.BackColor = System.Drawing.Color.Transparent;
            this.lblLeftColor.Enabled = false;
            this.lblLeftColor.Location = new System.Drawing.Point(32, 110);
            this.lblLeftColor.Name = "lblLeftColor";
            this.lblLeftColor.Size = new System.Drawing.Size(155, 12);
            this.lblLeftColor.TabIndex = 3;
            this.lblLeftColor.Text = "Left click animate color:";
            this.lblLeftColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRightColor
            // 
            this.lblRightColor.AutoSize = true;
            this.lblRightColor.BackColor = System.Drawing.Color.Transparent;
            this.lblRightColor.Enabled = false;
            this.lblRightColor.Location = new System.Drawing.Point(32, 144);
            this.lblRightColor.Name = "lblRightColor";
            this.lblRightColor.Size = new System.Drawing.Size(161, 12);
            this.lblRightColor.TabIndex = 4;
            this.lblRightColor.Text = "Right click animate color:";
            this.lblRightColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHotSpotColor
            // 
            this.lblHotSpotColor.AutoSize = true;
            this.lblHotSpotColor.BackColor = System.Drawing.Color.Transparent;
            this.lblHotSpotColor.Enabled = false;
            this.lblHotSpotColor.Location = new System.Drawing.Point(32, 216);
            this.lblHotSpotColor.Name = "lblHotSpotColor";
            this.lblHotSpotColor.Size = new System.Drawing.Size(131, 12);
            this.lblHotSpotColor.TabIndex = 5;
            this.lblHotSpotColor.Text = "Mouse hot spot color:";
            this.lblHotSpotColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHotSpotSize
            // 
            this.lblHotSpotSize.AutoSize = true;
            this.lblHotSpotSize.BackColor = System.Drawing.Color.Transparent;
            this.lblHotSpotSize.Enabled = false;
            this.lblHotSpotSize.Location = new System.Drawing.Point(32, 250);
            this.lblHotSpotSize.Name = "lblHotSpotSize";
            this.lblHotSpotSize.Size = new System.Drawing.Size(125, 12);
            this.lblHotSpotSize.TabIndex = 6;
            this.lblHotSpotSize.Text = "Mouse hot spot size:";
            this.lblHotSpotSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tkbHotSpotSize
            // 
            this.tkbHotSpotSize.Enabled = false;
            this.tkbHotSpotSize.Location = new System.Drawing.Point(15, 292);
            this.tkbHotSpotSize.Maximum = 100;
            this.tkbHotSpotSize.Minimum = 10;
            this.tkbHotSpotSize.Name = "tkbHotSpotSize";
            this.tkbHotSpotSize.Size = new System.Drawing.Size(235, 45);
            this.tkbHotSpotSize.TabIndex = 7;
            this.tkbHotSpotSize.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tkbHotSpotSize.Value = 10;
            this.tkbHotSpotSize.ValueChanged += new System.EventHandler(this.tkbHotSpotSize_ValueChanged);
            // 
            // lblChoseLColor
            // 
            this.lblChoseLColor.BackColor = System.Drawing.Color.White;
            this.lblChoseLColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblChoseLColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblChoseLColor.Enabled = false;
            this.lblChoseLColor.Location = new System.Drawing.Point(212, 110);
            this.lblChoseLColor.Name = "lblChoseLColor";
            this.lblChoseLColor.Size = new System.Drawing.Size(44, 22);
            this.lblChoseLColor.TabIndex = 8;
            this.lblChoseLColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblChoseLColor.Click += new System.EventHandler(this.lblChoseLColor_Click);
            // 
            // lblChoseRColor
            // 
            this.lblChoseRColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblChoseRColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblChoseRColor.Enabled = false;
            this.lblChoseRColor.Location = new System.Drawing.Point(212, 144);
            this.lblChoseRColor.Name = "lblChoseRColor";
            this.lblChoseRColor.Size = new System.Drawing.Size(44, 22);
            this.lblChoseRColor.TabIndex = 9;
            this.lblChoseRColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblChoseRColor.Click += new System.EventHandler(this.lblChoseRColor_Click);
            // 
            // lblChoseHotSpotColor
            // 
            this.lblChoseHotSpotColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblChoseHotSpotColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblChoseHotSpotColor.Enabled = false;
            this.lblChoseHotSpotColor.Location = new System.Drawing.Point(197, 216);
            this.lblChoseHotSpotColor.Name = "lblChoseHotSpotColor";
            this.lblChoseHotSpotColor.Size = new System.Drawing.Size(44, 22);
            this.lblChoseHotSpotColor.TabIndex = 10;
            this.lblChoseHotSpotColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblChoseHotSpotColor.BackColorChanged += new System.EventHandler(this.lblChoseHotSpotColor_BackColorChanged);
            this.lblChoseHotSpotColor.Click += new System.EventHandler(this.lblChoseHotSpotColor_Click);
            // 
            // lblHotSpotSizeShow
            // 
            this.lblHotSpotSizeShow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblHotSpotSizeShow.Enabled = false;
            this.lblHotSpotSizeShow.Location = new System.Drawing.Point(192, 250);
            this.lblHotSpotSizeShow.Name = "lblHotSpotSizeShow";
            this.lblHotSpotSizeShow.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.lblHotSpotSizeShow.Size = new System.Drawing.Size(44, 22);
            this.lblHotSpotSizeShow.TabIndex = 11;
            this.lblHotSpotSizeShow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.White;
            this.pnlBottom.Controls.Add(this.btnOk);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 366);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(413, 57);
            this.pnlBottom.TabIndex = 12;
            // 
            // btnOk
            // 
            this.btnOk.AutoWidth = false;
            this.btnOk.ColorStyle = Zenvitor.OnlineRecorder.Controls.RoundButton2.ColorStyles.Red;
            this.btnOk.CustomText = "OK";
            this.btnOk.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.btnOk.Location = new System.Drawing.Point(205, 0);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(88, 32);
            this.btnOk.TabIndex = 13;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoWidth = false;
            this.btnCancel.CustomText = "Cancel";
            this.btnCancel.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.btnCancel.Location = new System.Drawing.Point(303, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 32);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblHotSpotShow
            // 
            this.lblHotSpotShow.BackColor = System.Drawing.Color.LightGray;
            this.lblHotSpotShow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblHotSpotShow.Enabled = false;
            this.lblHotSpotShow.Location = new System.Drawing.Point(287, 233);
            this.lblHotSpotShow.Name = "lblHotSpotShow";
            this.lblHotSpotShow.Size = new System.Drawing.Size(104, 104);
            this.lblHotSpotShow.TabIndex = 15;
            this.lblHotSpotShow.Paint += new System.Windows.Forms.PaintEventHandler(this.lblHotSpotShow_Paint);
            // 
            // lblAnimateBtns
            // 
            this.lblAnimateBtns.BackColor = System.Drawing.Color.Transparent;
            this.lblAnimateBtns.Location = new System.Drawing.Point(40, 40);
            this.lblAnimateBtns.Name = "lblAnimateBtns";
            this.lblAnimateBtns.Size = new System.Drawing.Size(336, 28);
            this.lblAnimateBtns.TabIndex = 16;
            this.lblAnimateBtns.Text = "Animate mouse buttons";
            this.lblAnimateBtns.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAnimateClicks
            // 
            this.lblAnimateClicks.BackColor = System.Drawing.Color.Transparent;
            this.lblAnimateClicks.Location = new System.Drawing.Point(40, 76);
            this.lblAnimateClicks.Name = "lblAnimateClicks";
            this.lblAnimateClicks.Size = new System.Drawing.Size(336, 28);
            this.lblAnimateClicks.TabIndex = 17;
            this.lblAnimateClicks.Text = "Animate mouse clicks";
            this.lblAnimateClicks.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMouseHotSpot
            // 
            this.lblMouseHotSpot.BackColor = System.Drawing.Color.Transparent;
            this.lblMouseHotSpot.Location = new System.Drawing.Point(40, 184);
            this.lblMouseHotSpot.Name = "lblMouseHotSpot";
            this.lblMouseHotSpot.Size = new System.Drawing.Size(336, 28);
            this.lblMouseHotSpot.TabIndex = 18;
            this.lblMouseHotSpot.Text = "Show mouse hot spot";
            this.lblMouseHotSpot.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MouseSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(413, 423);
            this.ControlBox = false;
            this.Controls.Add(this.lblMouseHotSpot);
            this.Controls.Add(this.lblAnimateClicks);
            this.Controls.Add(this.lblAnimateBtns);
            this.Controls.Add(this.lblHotSpotShow);
            this.Controls.Add(this.tkbHotSpotSize);
            this.Controls.Add(this.lblHotSpotSizeShow);
            this.Controls.Add(this.chkAnimateBtns);
            this.Controls.Add(this.lblChoseHotSpotColor);
            this.Controls.Add(this.chkAnimateClicks);
            this.Controls.Add(this.lblChoseRColor);
            this.Controls.Add(this.chkMouseHotSpot);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.lblChoseLColor);
            this.Controls.Add(this.lblHotSpotColor);
            this.Controls.Add(this.lblLeftColor);
            this.Controls.Add(this.lblHotSpotSize);
            this.Controls.Add(this.lblRightColor);
            this.Font = new System.Drawing.Font("宋体", 9F);
            this.Margin = new System.Windows.Forms.Padding(6);
            this.MaximumSize = new System.Drawing.Size(2560, 1528);
            this.Name = "MouseSettingForm";
            this.Text = "MouseSettingForm";
            ((System.ComponentModel.ISupportInitialize)(this.tkbHotSpotSize)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Zenvitor.OnlineRecorder.Controls.CustomCheckBox chkAnimateBtns;
        private Zenvitor.OnlineRecorder.Controls.CustomCheckBox chkAnimateClicks;
        private Zenvitor.OnlineRecorder.Controls.CustomCheckBox chkMouseHotSpot;
        private System.Windows.Forms.Label lblLeftColor;
        private System.Windows.Forms.Label lblRightColor;
        private System.Windows.Forms.Label lblHotSpotColor;
        private System.Windows.Forms.Label lblHotSpotSize;
        /// <summary>
        /// Holds the hotspot diameter. It drives the preview painting and is the value saved as
        /// RecHotspotSize.
        /// </summary>
        private System.Windows.Forms.TrackBar tkbHotSpotSize;
        private System.Windows.Forms.Label lblChoseLColor;
        private System.Windows.Forms.Label lblChoseRColor;
        private System.Windows.Forms.Label lblChoseHotSpotColor;
        private System.Windows.Forms.Label lblHotSpotSizeShow;
        private System.Windows.Forms.Panel pnlBottom;
        private Zenvitor.OnlineRecorder.Controls.RoundButton2 btnOk;
        private Zenvitor.OnlineRecorder.Controls.RoundButton2 btnCancel;
        private System.Windows.Forms.Label lblHotSpotShow;
        private System.Windows.Forms.Label lblAnimateBtns;
        private System.Windows.Forms.Label lblAnimateClicks;
        private System.Windows.Forms.Label lblMouseHotSpot;

        #endregion
    }
}
