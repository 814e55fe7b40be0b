/*
 * Confirmation dialog shown before recording. It summarises whether a watermark will be applied
 * (Yes for non-VIP accounts, shown red), whether the microphone is recorded, and which hotkeys are
 * set, with each key drawn in bold. OK and Back only set DialogResult, while the check box writes
 * the reminder setting at once. The constructor must set fonts and texts before UpdateLayout runs,
 * because the layout reads label sizes. The form listens for account status changes from load
 * until a close that is not cancelled.
 */
using Zenvitor.CommUtilities;
using Zenvitor.OnlineRecorder.Controls;
using Zenvitor.Utils.Record;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder
{
    public partial class RecConfirmForm : PopupFrameForm
    {
        /// <summary>
        /// Offset and length of one hotkey's key text inside the hotkey detail string. The defaults
        /// (-1, 0) mean that hotkey was not written.
        /// </summary>
        public class HotkeyTextPosLen
        {
            public int Pos = -1;
            public int Len = 0;

            public bool Valid { get { return Pos >= 0 && Len > 0; } }
        }

        public RecConfirmForm()
        {
            InitializeComponent();
            // Keeps the dialog from shrinking below its designer size, scaled to the current DPI.
            MinimumSize = DpiHelper.GetScaledSize(492, 262);
            
            LoadVisualStyle();
            OnLanguageChanged();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Greys out the hotkey rows when hotkeys are disabled globally.
            lblHotkeyTitle.Enabled = lblHotkeyDetail.Enabled = AppConfig.HotkeyEnabled;

            Account.RegisterStatusMightChanged += OnRegisterStatusMightChanged;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // A cancelled close leaves the form open, so it stays subscribed to keep the watermark
            // row current.
            if (!e.Cancel)
            {
                Account.RegisterStatusMightChanged -= OnRegisterStatusMightChanged;
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// A logged-in user is sent to the purchase page; otherwise the account view is shown.
        /// </summary>
        private void btnInfo_Click(object sender, EventArgs e)
        {
            if (Account.IsLogined)
            {
                FileManager.OpenUrl(Urls.Purchase);
            }
            else
            {
                Account.DisplayAccount(0);
            }
        }

        private void chkNotShowAgain_IsCheckedChanged(object sender, EventArgs e)
        {
            // The setting is inverted: checking "don't show again" stores false.
            AppConfig.RecShowHotkeyReminder = !chkNotShowAgain.IsChecked;
        }

        /// <summary>
        /// Refreshes only the watermark row and the info button; the layout is not recomputed.
        /// </summary>
        private void OnRegisterStatusMightChanged()
        {
            bool isVip = Account.IsVip;
            lblWatermarkDetail.Text = isVip ? Lang.Get("ButtonNo") : Lang.Get("ButtonYes");
            lblWatermarkDetail.ForeColor = isVip ? Color.Black : Color.Red;

            btnInfo.Visible = !isVip;
        }

        private void LoadVisualStyle()
        {
            lblHotkeyTitle.Font = lblMicrophoneTitle.Font = lblWatermarkTitle.Font = Fonts.Font14Bold;
            lblHotkeyDetail.Font = lblMicrophoneDetail.Font = lblWatermarkDetail.Font = Fonts.Font14;
            lblReady.Font = Fonts.Font20Bold;

            lblWatermarkDetail.ForeColor = Account.IsVip ? Color.Black : Color.Red;

            btnInfo.Size = DpiHelper.GetScaledSize(16, 16);
            btnInfo.SetImages(
                ResMgr.Table.InfoTipNormal,
                ResMgr.Table.InfoTipHover,
                ResMgr.Table.InfoTipDown);
        }

        private void UpdateLayout()
        {
            SuspendLayout();

            // A 20-pixel gap at 96 DPI, scaled horizontally for the current DPI.
            int space = DpiHelper.GetScaledValue(20, ScaleXY.X);

            // The detail column starts after the widest title. For example, title right edges of
            // 54, 96 and 54 give w = 96, so each detail label starts at 116.
            int w = Math.Max(lblHotkeyTitle.Right, Math.Max(
                lblWatermarkTitle.Right, lblMicrophoneTitle.Right));
            lblHotkeyDetail.Left = lblMicrophoneDetail.Left =
                lblWatermarkDetail.Left = w + space;

            // The info button sits right after the watermark text and is centred vertically on it.
            // A 16-pixel label with a 16-pixel button gives an offset of 0.
            btnInfo.Location = new Point(lblWatermarkDetail.Right,
                lblWatermarkDetail.Top + (lblWatermarkDetail.Height - btnInfo.Height) / 2);
            btnInfo.Visible = !Account.IsVip;

            // The width comes from the hotkey detail's right edge alone; the height stacks the
            // hotkey detail, a gap and the button panel.
            Size = new Size(lblHotkeyDetail.Right + space,
                lblHotkeyDetail.Bottom + space + pnlButtons.Height); // button size already scaled

            // Centres the heading using its preferred width, because the form size has just
            // changed.
            lblReady.Left = (Width - lblReady.PreferredWidth) / 2;

            ResumeLayout();
        }

        /// <summary>
        /// Builds one "label key" line for each non-empty hotkey and writes the key's offset and
        /// length into the passed objects. For example, with a label "Pause" and key "F9", Pos = 6
        /// and Len = 2 in "Pause F9\n". The last line has no trailing newline.
        /// </summary>
        private string GetHotkeyDetailText(
            ref HotkeyTextPosLen pauseResumePosLen, ref HotkeyTextPosLen stopPosLen, ref HotkeyTextPosLen toolbarPosLen)
        {
            var sb = new System.Text.StringBuilder();
            if (AppConfig.HotkeyRecPauseResume != "")
            {
                sb.Append(Lang.Get("OptionsHotkeyPauseRecording"));
                sb.Append(" ");
                // Pos is taken after the label and space, so it points at the key text itself.
                pauseResumePosLen.Pos = sb.Length;
                sb.Append(AppConfig.HotkeyRecPauseResume);
                sb.Append("\n");
                pauseResumePosLen.Len = AppConfig.HotkeyRecPauseResume.Length;
            }
            if (AppConfig.HotkeyRecStop != "")
            {
                sb.Append(Lang.Get("OptionsHotkeyStopRecording"));
                sb.Append(" ");
                stopPosLen.Pos = sb.Length;
                sb.Append(AppConfig.HotkeyRecStop);
                sb.Append("\n");
                stopPosLen.Len = AppConfig.HotkeyRecStop.Length;
            }
            if (AppConfig.HotkeyRecToolbarShowHide != "")
            {
                sb.Append(Lang.Get("OptionsHotkeyShowRecToolbar"));
                sb.Append(" ");
                toolbarPosLen.Pos = sb.Length;
                sb.Append(AppConfig.HotkeyRecToolbarShowHide);
                toolbarPosLen.Len = AppConfig.HotkeyRecToolbarShowHide.Length;
            }
            return sb.ToString();
        }

        private void OnLanguageChanged()
        {
            this.Text = App.Name;

            lblReady.Text = Lang.Get("AreYouReady");
            lblWatermarkTitle.Text = Lang.Get("Watermark") + ":";
            lblWatermarkDetail.Text = Account.IsVip ? Lang.Get("ButtonNo") : Lang.Get("ButtonYes");
            lblMicrophoneTitle.Text = Lang.Get("RecordMicrophone") + ":";
            lblMicrophoneDetail.Text =
                RecordEnv.UsingAudioInput == enumAudioInput.Microphone ||
                RecordEnv.UsingAudioInput == enumAudioInput.Both ?
                Lang.Get("ON") : Lang.Get("OFF");
            lblHotkeyTitle.Text = Lang.Get("Hotkey") + ":";

            HotkeyTextPosLen pauseResumePosLen = new HotkeyTextPosLen();
            HotkeyTextPosLen stopPosLen = new HotkeyTextPosLen();
            HotkeyTextPosLen toolbarPosLen = new HotkeyTextPosLen();
            // The offsets index into this exact string, so the text must be assigned before any
            // Select call. Each valid range is then selected and set bold.
            lblHotkeyDetail.Text = GetHotkeyDetailText(ref pauseResumePosLen, ref stopPosLen, ref toolbarPosLen);
            if (pauseResumePosLen.Valid)
            {
                lblHotkeyDetail.Select(pauseResumePosLen.Pos, pauseResumePosLen.Len);
                lblHotkeyDetail.SelectionFont = Fonts.Font14Bold;
            }
            if (stopPosLen.Valid)
            {
                lblHotkeyDetail.Select(stopPosLen.Pos, stopPosLen.Len);
                lblHotkeyDetail.SelectionFont = Fonts.Font14Bold;
            }
            if (toolbarPosLen.Valid)
            {
                lblHotkeyDetail.Select(toolbarPosLen.Pos, toolbarPosLen.Len);
                lblHotkeyDetail.SelectionFont = Fonts.Font14Bold;
            }

            chkNotShowAgain.CustomText = Lang.Get("CommDontShowAgain");
            btnOk.CustomText = Lang.Get("ButtonOK");
            btnBack.CustomText = Lang.Get("Back");
            toolTipWatermark.ToolTipTitle = Lang.Get("SignUpPriliges");
            toolTipWatermark.SetToolTip(btnInfo, Lang.Get("SaveWithoutWatermark"));

            // Runs last because the new texts change label widths, which the layout depends on.
            UpdateLayout();
        }
    }
}
