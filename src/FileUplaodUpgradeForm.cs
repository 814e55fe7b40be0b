/*
 * Shows a modal upgrade prompt whose button opens the purchase page with the user's login
 * information added to the address. ShowUploadVideo creates the form, shows it modally and
 * disposes it afterwards; OnLoad subscribes to language changes and fills in the texts, and
 * OnClosed unsubscribes. Each text refresh re-centres the prompt and places the button beneath it.
 */
using System;
using System.Windows.Forms;
using Zenvitor.CommUtilities;

namespace Zenvitor.OnlineRecorder
{
    public partial class FileUplaodUpgradeForm : PopupWindowForm
    {
        public static void ShowUploadVideo(Form owner, string playUrl)
        {
            FileUplaodUpgradeForm form = new FileUplaodUpgradeForm(playUrl);
            // Centres on the owner only if it exists, is visible and not minimised; otherwise the
            // form centres on the screen.
            form.StartPosition = owner != null && owner.Visible && owner.WindowState != FormWindowState.Minimized ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
            form.Owner = owner;
            form.ShowDialog();
            // A form closed after ShowDialog is hidden rather than disposed, so it is disposed
            // here.
            form.Dispose();
        }
        private string playUrl = "";

        private FileUplaodUpgradeForm(string playUrl)
        {
            InitializeComponent();

            this.playUrl = playUrl;
            this.LoadVisualStyles();
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            LanguageHelper.LanguageChanged += OnLanguageChanged;
            this.OnLanguageChanged();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // Unsubscribing keeps the static event from holding, and calling into, a closed form.
            LanguageHelper.LanguageChanged -= OnLanguageChanged;
        }

        private void btnUpgrade_Click(object sender, EventArgs e)
        {
            FileManager.OpenUrl(GetPurchaseUrl(Urls.Purchase));
        }

        private string GetPurchaseUrl(string showMorePurchase)
        {
            return CommUrlInfo.GetUrlWithLoginInfo(showMorePurchase);
        }

        private void LoadVisualStyles()
        {
            this.lblPromt.Font = Fonts.Font20Bold;
            btnUpgrade.Font = Fonts.Font16Bold;

            this.TitleIcon = ResMgr.Table.TopIconUpload;
            this.picSave.Image = ResMgr.Table.Cpkjbz;
        }

        private void OnLanguageChanged()
        {
            this.Text = LangEx.Get("ButtonUpload");
            this.lblPromt.Text = LangEx.Get("UpgradeSpace");
            this.btnUpgrade.Text = LangEx.Get("ButtonUpgrade");

            this.UpdateLayout();
        }

        private void UpdateLayout()
        {
            // The label auto-sizes up to 300 wide, so its width follows the text. For example, a
            // width of 600 with a 200-wide label gives Left = 200.
            this.lblPromt.Left = (Width - this.lblPromt.Width) / 2;
            // The 55-pixel gap is scaled vertically for the current DPI.
            this.btnUpgrade.Top = this.lblPromt.Bottom + DpiHelper.GetScaledValue(55, ScaleXY.Y);
        }

    }
}
