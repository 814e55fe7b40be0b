/*
 * Shows a prompt offering sign-up, with two choice buttons and an info icon. Each choice records
 * itself in SelectedAct and sets DialogResult to OK, which ends a ShowDialog call; the sign-up
 * choice also hides the form first and calls Account.DisplayAccount(1). Localized text is applied
 * when the form loads outside the designer, and UpdateLayout then stacks the labels and puts the
 * icon beside the second one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.OnlineRecorder.Controls;
using Zenvitor.CommUtilities;
using Zenvitor.OnlineRecorder.Properties;
using Zenvitor.ScreenCaptureImage;

namespace Zenvitor.OnlineRecorder
{
    public partial class SignUpTipForm : PopupFrameForm
    {
        public SignUpTipForm()
        {
            this.InitializeComponent();
            this.LoadVisualStyles();
        }

        public enum Act
        {
            None,
            SignUp,
            NextTime
        }

        /// <summary>
        /// Stays None until one of the choice buttons is clicked; callers read it after the dialog
        /// returns.
        /// </summary>
        public Act SelectedAct { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Text and layout are applied only at run time, and layout has to follow the text
            // because it depends on the localized label sizes.
            if (!this.InDesigner)
            {
                this.OnLanguageChanged();
            }
        }

        private void btnSignUp_Click(object sender, EventArgs e)
        {
            Hide();
            SelectedAct = Act.SignUp;
            Account.DisplayAccount(1);
            DialogResult = DialogResult.OK;
        }

        private void btnInfo_Click(object sender, EventArgs e)
        {
            FileManager.OpenUrl(Urls.About);
        }

        private void btnNextTime_Click(object sender, EventArgs e)
        {
            SelectedAct = SignUpTipForm.Act.NextTime;
            DialogResult = DialogResult.OK;
        }

        private void LoadVisualStyles()
        {
            this.Font = Fonts.Font14;
            lblTitle.Font = btnSignUp.Font = btnNextTime.Font = Fonts.Font16Bold;

            btnInfo.SetImages(ResMgr.Table.InfoTipNormal, ResMgr.Table.InfoTipHover, ResMgr.Table.InfoTipDown, null);
        }

        private void UpdateLayout()
        {
            this.SuspendLayout();

            this.picAccount.Size = DpiHelper.GetScaledSize(25, 25);
            this.picAccount.Image = ResMgr.Table.AccountTip;

            // All three labels wrap within the form width minus the title's left offset on both
            // sides, and a height of 0 leaves their height unlimited: a 410 px form with the title
            // at 24 gives 362 px.
            this.lblItem1.MaximumSize = this.lblItem2.MaximumSize = this.lblTitle.MaximumSize = new Size(this.Width - this.lblTitle.Left * 2, 0);

            // The labels are AutoSize, so each Bottom reflects its wrapped text; they are placed
            // in order so each one starts below the previous one, with scaled gaps of 8 and 4.
            this.lblItem1.Top = lblTitle.Bottom + DpiHelper.GetScaledValue(8, ScaleXY.Y);
            this.lblItem2.Top = lblItem1.Bottom + DpiHelper.GetScaledValue(4, ScaleXY.Y);

            btnInfo.Size = DpiHelper.GetScaledSize(17, 17);
            // The icon follows the second label's text and is centred on its line height with
            // integer division: a 20 px line and a 17 px icon give an offset of (20 - 17) / 2 = 1.
            btnInfo.Location = new Point(lblItem2.Right, lblItem2.Top + (lblItem2.PreferredHeight - btnInfo.Height) / 2);

            this.ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            this.lblTitle.Text = Lang.Get("SignUpPriliges");
            this.lblItem1.Text = Lang.Get("SaveWithoutWatermark");
            this.lblItem2.Text = Lang.Get("FreeCloudStorage");
            // The placeholder in the localized string becomes a real newline, so the tooltip can
            // span several lines.
            this.btnInfo.TooltipText = Lang.Get("UploadToCloudTip").Replace("[#NewLine#]", "\n");
            this.btnSignUp.CustomText = Lang.Get("SignUp");
            this.btnNextTime.CustomText = Lang.Get("NextTime");

            UpdateLayout();
        }
    }
}
