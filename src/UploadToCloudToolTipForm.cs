/*
 * Auto-showing tip made of a label and an info icon that stays open while hovered, since
 * CanMouseOperate is enabled. Clicking the icon hides the tip at once and opens the about link;
 * hovering gives the icon focus, and the Focused override counts that as the form being focused.
 * Once localized text is set, UpdateLayout centres both controls vertically and sets the form
 * width to fit them.
 */
using Zenvitor.OnlineRecorder.Controls;
using Zenvitor.OnlineRecorder.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.CommUtilities;

namespace Zenvitor.OnlineRecorder
{
    public partial class UploadToCloudToolTipForm : AutoShowToolTipForm
    {
        public override bool Focused
        {
            get
            {
                return base.Focused || this.btnInfo.Focused;
            }
        }

        public UploadToCloudToolTipForm()
        {
            this.InitializeComponent();
            this.LoadVisualStyles();

            if (!this.DesignMode)
            {
                OnLanguageChanged();
            }

            // Turns on the base class's hover handling, which keeps the tip visible while the
            // cursor is over it.
            CanMouseOperate = true;
        }

        private void btnInfo_Click(object sender, EventArgs e)
        {
            // DirectHide only hides the form; the link opens afterwards.
            this.DirectHide();
            FileManager.OpenUrl(Urls.About);
        }

        private void btnInfo_MouseEnter(object sender, EventArgs e)
        {
            btnInfo.Focus();
        }

        private void LoadVisualStyles()
        {
            this.Font = Fonts.Font14;
            btnInfo.SetImages(ResMgr.Table.InfoTipNormal, ResMgr.Table.InfoTipHover, ResMgr.Table.InfoTipDown, null);
        }

        private void UpdateLayout()
        {
            int hMargin = DpiHelper.GetScaledValue(4, ScaleXY.X);

            lblTip.Location = new Point(hMargin, (Height - lblTip.PreferredHeight) / 2);

            btnInfo.Size = DpiHelper.GetScaledSize(17, 17);
            btnInfo.Location = new Point(lblTip.Right, (Height - btnInfo.Height) / 2);

            // Width ends one margin past the icon: a 4 px margin, a 100 px label and a 17 px icon
            // place the icon's right edge at 121 and give a width of 125.
            Width = btnInfo.Right + hMargin;
        }

        private void OnLanguageChanged()
        {
            lblTip.Text = Lang.Get("UploadToCloud");
            btnInfo.TooltipText = Lang.Get("UploadToCloudTip").Replace("[#NewLine#]", "\n");

            UpdateLayout();
        }
    }
}
