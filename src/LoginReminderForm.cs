/*
 * Shows a modal reminder that the user is not signed in, listing limits and benefits, with buttons
 * to cancel or open the account view. ShowReminder keeps at most one instance in a static field,
 * which is cleared when the form closes. The constructor sets images and fonts, then fills in
 * localized text, which resizes the form to fit its widest label. OnPaint draws a separator
 * between the limits and benefits sections.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zenvitor.OnlineRecorder.Controls;
using Zenvitor.CommUtilities;

namespace Zenvitor.OnlineRecorder
{
    public partial class LoginReminderForm : PopupFrameForm
    {
        /// <summary>
        /// The reminder currently open, or null; set by ShowReminder and reset on FormClosed.
        /// </summary>
        private static LoginReminderForm instance;
        private static readonly Pen seperatorPen = new Pen(Color.FromArgb(229, 234, 237));

        public static void ShowReminder(Form caller)
        {
            // A second call while the dialog is open only raises the existing window instead of
            // opening another one.
            if (instance != null)
            {
                instance.BringToFront();
                return;
            }

            instance = new LoginReminderForm();
            instance.Owner = caller;
            // Centers on the caller only when it is visible and not minimized; otherwise centers
            // on the screen.
            instance.StartPosition = caller != null && caller.Visible
                                         && caller.WindowState != FormWindowState.Minimized
                                         ? FormStartPosition.CenterParent
                                         : FormStartPosition.CenterScreen;
            instance.FormClosed += (o, e) =>
            {
                instance = null;
            };
            // ShowDialog blocks until the form closes; using captures the form on entry, so it is
            // still disposed after FormClosed has nulled the static field.
            using (instance)
            {
                instance.ShowDialog();
            }
        }

        private LoginReminderForm()
        {
            InitializeComponent();
            LoadVisualStyles();
            OnLanguageChanged();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (DesignMode)
                return;
            OnLanguageChanged();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            //draw line
            var left = DpiHelper.GetScaledValue(20, ScaleXY.X);
            // The line sits at 264 (scaled), between the limit row at 220 and the benefit title at
            // 288, and stops the same distance from the right edge as from the left.
            var y = DpiHelper.GetScaledValue(264, ScaleXY.Y);
            e.Graphics.DrawLine(seperatorPen, left, y, Width - left, y);
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            Hide();
            Account.DisplayAccount();
            DoClose();
        }

        private void btnTry_Click(object sender, EventArgs e)
        {
            DoClose();
        }

        private void LoadVisualStyles()
        {
            lblLimitTitle.Font = lblBenefitTitle.Font = Fonts.Font14Bold;
            lblLimit1.Font = lblBenefit1.Font = lblBenefit2.Font = lblBenefit3.Font = Fonts.Font14;
            picIcon.Image = ResMgr.Table.AcoountLock;
            picLimit1.Image = ResMgr.Table.AccountLimit;
            picTick1.Image = picTick2.Image = picTick3.Image = ResMgr.Table.AccountRight;
        }

        private void UpdateLayout()
        {
            SuspendLayout();

            // Centers the text on the icon: with the icon at 52 and 100 high and the label 16
            // high, the top is 52 + 42 = 94.
            lblRemid.Top = picIcon.Top + (picIcon.Height - lblRemid.Height) / 2;
            btnLogin.MinWidth = DpiHelper.GetScaledValue(120, ScaleXY.X);
            btnLogin.UpdateWidth();

            var right = lblRemid.Right;
            right = Math.Max(right, lblLimitTitle.Right);
            right = Math.Max(right, lblLimit1.Right);
            right = Math.Max(right, lblBenefitTitle.Right);
            right = Math.Max(right, lblBenefit1.Right);
            right = Math.Max(right, lblBenefit2.Right);
            right = Math.Max(right, lblBenefit3.Right);

            // The right margin equals the icon's left offset, so a label ending at 500 with the
            // icon at 118 gives a width of 618.
            Width = right + picIcon.Left;
            // Mirrors the Cancel button's left margin on the right: width 722 − 28 − 120 = 574.
            btnLogin.Left = Width - btnTry.Left - btnLogin.Width;

            ResumeLayout();
        }

        void OnLanguageChanged()
        {
            Text = App.Name;
            lblRemid.Text = Lang.Get("NotSignedIn");
            lblLimitTitle.Text = Lang.Get("EvaluateWithLimits");
            lblLimit1.Text = Lang.Get("RegisterLimits1");
            lblBenefitTitle.Text = Lang.Get("LoginPriliges");
            lblBenefit1.Text = Lang.Get("Benefits2");
            lblBenefit2.Text = Lang.Get("Benefits3");
            lblBenefit3.Text = Lang.Get("Benefits4");
            btnLogin.CustomText = Lang.Get("RegisterLogin");
            btnTry.CustomText = Lang.Get("ButtonEvaluate");

            // The layout depends on the auto-sized label widths, so it has to run after every text
            // change.
            UpdateLayout();
        }
    }
}
