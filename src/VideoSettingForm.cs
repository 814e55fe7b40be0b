/*
 * Shows the recording options as checkboxes bound to AppConfig. OnLoad first fills them from
 * AppConfig, then applies translated texts, and that step ends by re-laying out the form around
 * the new label sizes. OK copies every checkbox back to AppConfig before closing with
 * DialogResult.OK. Cancel closes without writing anything.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Zenvitor.OnlineRecorder.Controls;
using Zenvitor.CommUtilities;
using Zenvitor.OnlineRecorder.Utils;
using Zenvitor.Utils.Record;

namespace Zenvitor.OnlineRecorder
{
    public partial class VideoSettingForm : PopupFrameForm
    {

        public VideoSettingForm()
        {
            InitializeComponent();

            //字体预处理
            this.Font = Fonts.Font13;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            //加载参数
            LoadConfigs();

            //多语言
            OnLanguageChanged();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Saving only happens here, so values toggled and then cancelled never reach
            // AppConfig.
            SaveConfigs();

            DialogResult = DialogResult.OK;

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void cboFrameRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through digits ('0'-'9' are 48-57), backspace (8) and '.' (46), so decimal
            // rates can be typed; any other key is swallowed.
            if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8 && e.KeyChar != 46))
            {
                e.Handled = true;
            }
        }

        private void cboBitrate_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same filter as the frame rate box, but without '.', so only whole numbers can be
            // typed.
            if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
            {
                e.Handled = true;
            }
        }

        private void LoadConfigs()
        {
            chkDisableScreenSaver.IsChecked = AppConfig.RecDisableScreenSaver;
            chkHideDesktopIcons.IsChecked = AppConfig.RecHideDesktopIcons;
            chkHideSysTaskbar.IsChecked = AppConfig.RecHideSystemTaskbar;
            chkEnableMoveRegion.IsChecked = AppConfig.RecEnableMoveRegion;
            chkCaptureBlt.IsChecked = AppConfig.RecCaptureBlt;
            chkFreeze.IsChecked = AppConfig.RecForceHDC;
            // The hardware coding box is disabled when Rec reports no support. It is then shown
            // unchecked even if AppConfig holds true, and SaveConfigs writes that false back.
            chkHardCoding.Enabled = Zenvitor.Utils.Record.Rec.SupportHarewareCoding;
            chkHardCoding.IsChecked = chkHardCoding.Enabled && AppConfig.RecHardCoding;
            // DXGI follows the same rule, gated on Program.IsWin8OrLater.
            chkDxgi.Enabled = Program.IsWin8OrLater;
            chkDxgi.IsChecked = chkDxgi.Enabled && AppConfig.RecDXGI;
        }

        private void SaveConfigs()
        {
            AppConfig.RecDisableScreenSaver = chkDisableScreenSaver.IsChecked;
            AppConfig.RecHideDesktopIcons = chkHideDesktopIcons.IsChecked;
            AppConfig.RecHideSystemTaskbar = chkHideSysTaskbar.IsChecked;
            AppConfig.RecEnableMoveRegion = chkEnableMoveRegion.IsChecked;
            AppConfig.RecCaptureBlt = chkCaptureBlt.IsChecked;
            AppConfig.RecForceHDC = chkFreeze.IsChecked;
            AppConfig.RecHardCoding = chkHardCoding.IsChecked;
            AppConfig.RecDXGI = chkDxgi.IsChecked;
        }

        private void UpdateLayout()
        {
            this.SuspendLayout();

            // Caps the label width at a DPI-scaled 500 so long auto-sized translations wrap. A
            // height of 0 leaves the height unlimited.
            lblDisableScreenSaver.MaximumSize = lblHideDesktopIcons.MaximumSize = lblHideSysTaskbar.MaximumSize = lblCaptureBlt.MaximumSize = DpiHelper.GetScaledSize(500, 0);
            // Centres each label on its checkbox. At 96 DPI, (28 - 12) / 2 = 8, so the label sits
            // 8 pixels below the checkbox top.
            lblDisableScreenSaver.Top = chkDisableScreenSaver.Top + (chkDisableScreenSaver.Height - lblDisableScreenSaver.Height) / 2;
            lblHideDesktopIcons.Top = chkHideDesktopIcons.Top + (chkHideDesktopIcons.Height - lblHideDesktopIcons.Height) / 2;
            lblHideSysTaskbar.Top = chkHideSysTaskbar.Top + (chkHideSysTaskbar.Height - lblHideSysTaskbar.Height) / 2;
            lblCaptureBlt.Top = chkCaptureBlt.Top + (chkCaptureBlt.Height - lblCaptureBlt.Height) / 2;
            lblFreeze.Top = chkFreeze.Top + (chkFreeze.Height - lblFreeze.Height) / 2;
            lblHardCoding.Top = chkHardCoding.Top + (chkHardCoding.Height - lblHardCoding.Height) / 2;
            lblDxgi.Top = chkDxgi.Top + (chkDxgi.Height - lblDxgi.Height) / 2;
            lblEnableMoveRegion.Top = chkEnableMoveRegion.Top + (chkEnableMoveRegion.Height - lblEnableMoveRegion.Height) / 2;

            // Form width is the larger of a scaled 506 and lblCaptureBlt.Right plus a scaled 36.
            // At 96 DPI, 48 + 191 + 36 = 275, so 506 wins, and the group box becomes 506 - 2 * 18
            // = 470.
            int minWidth = DpiHelper.GetScaledValue(506, ScaleXY.X);
            int currentWidth = lblCaptureBlt.Right + DpiHelper.GetScaledValue(36, ScaleXY.X);
            Width = currentWidth > minWidth ? currentWidth : minWidth;
            gpboxOptimizeVideo.Width = Width - gpboxOptimizeVideo.Left * 2;

            this.ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            this.Text = Lang.Get("OptionsAdvVideoSettings");
            gpboxOptimizeVideo.Text = Lang.Get("OptionsOptimizeVideo");
            lblDisableScreenSaver.Text = Lang.Get("OptionsDisableScreenSaver");
            lblHideDesktopIcons.Text = Lang.Get("OptionsHideDesktopIcons");
            lblHideSysTaskbar.Text = Lang.Get("OptionsHideTaskbar");
            lblCaptureBlt.Text = Lang.Get("ImproveForTranslucent");
            lblFreeze.Text = Lang.Get("PreventFrozen");
            lblHardCoding.Text = Lang.Get("UseHardCoding");
            lblEnableMoveRegion.Text = Lang.Get("EnableMoveRegion");
            lblDxgi.Text = Lang.Get("UseDXGI");
            btnOk.CustomText = Lang.Get("ButtonOK");
            btnCancel.CustomText = Lang.Get("ButtonCancel");

            // Must come after the texts are set, because label sizes depend on the translated
            // strings.
            UpdateLayout();
        }
    }
}
