// Stand-in for the maker's styled message box (Zenvitor.CommUtilities.MessageBoxForm): a modal
// dialog with the text, caption, buttons and icon, optionally with a "don't show again" check box.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.CommUtilities
{
    public class MessageBoxForm : Form
    {
        private CheckBox chkDontShow;

        /// <summary>
        /// For tests only: when set, it answers (given the text) instead of showing the dialog.
        /// </summary>
        internal static Func<string, DialogResult> TestAnswer;

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            bool isChecked = false;
            return Show(owner, text, caption, buttons, icon, false, ref isChecked);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool showCheckBox, ref bool isChecked)
        {
            if (TestAnswer != null)
            {
                return TestAnswer(text);
            }
            using (var form = new MessageBoxForm(text, caption, buttons, icon, showCheckBox, isChecked))
            {
                // An owner that is hidden or off screen (the main window waits at -32000,-32000)
                // would put the modal box out of sight: it is centred on the screen then.
                var ownerControl = owner as Control;
                if (ownerControl == null || !ownerControl.Visible || !SystemInformation.VirtualScreen.IntersectsWith(ownerControl.RectangleToScreen(ownerControl.ClientRectangle)))
                {
                    form.StartPosition = FormStartPosition.CenterScreen;
                }
                var result = form.ShowDialog(owner);
                if (showCheckBox)
                {
                    isChecked = form.chkDontShow.Checked;
                }
                return result;
            }
        }

        private MessageBoxForm(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool showCheckBox, bool isChecked)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(12);

            var layout = new TableLayoutPanel { AutoSize = true, ColumnCount = 2, Dock = DockStyle.Fill };
            Icon sysIcon = GetSystemIcon(icon);
            if (sysIcon != null)
            {
                layout.Controls.Add(new PictureBox { Image = sysIcon.ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize, Margin = new Padding(0, 0, 12, 12) }, 0, 0);
            }
            layout.Controls.Add(new Label { Text = text, AutoSize = true, MaximumSize = new Size(420, 0), Margin = new Padding(0, 4, 0, 12) }, 1, 0);

            chkDontShow = new CheckBox { Text = Lang.Get("CommDontShowAgain"), AutoSize = true, Checked = isChecked, Visible = showCheckBox };
            if (showCheckBox)
            {
                layout.Controls.Add(chkDontShow, 1, 1);
            }

            var buttonPanel = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill, Margin = new Padding(0, 8, 0, 0) };
            DialogResult[] results = GetResults(buttons);
            for (int i = results.Length - 1; i >= 0; i--)
            {
                var button = new Button { Text = GetButtonText(results[i]), DialogResult = results[i], AutoSize = true, MinimumSize = new Size(80, 0) };
                buttonPanel.Controls.Add(button);
                if (i == 0)
                {
                    AcceptButton = button;
                }
                if (results[i] == DialogResult.Cancel || results[i] == DialogResult.No && results.Length == 2 || results.Length == 1)
                {
                    CancelButton = button;
                }
            }
            layout.Controls.Add(buttonPanel, 0, 2);
            layout.SetColumnSpan(buttonPanel, 2);
            Controls.Add(layout);
        }

        private static DialogResult[] GetResults(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel:
                    return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore:
                    return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                case MessageBoxButtons.YesNoCancel:
                    return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.YesNo:
                    return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.RetryCancel:
                    return new[] { DialogResult.Retry, DialogResult.Cancel };
                default:
                    return new[] { DialogResult.OK };
            }
        }

        private static string GetButtonText(DialogResult result)
        {
            switch (result)
            {
                case DialogResult.OK:
                    return Lang.Get("ButtonOK");
                case DialogResult.Cancel:
                    return Lang.Get("ButtonCancel");
                case DialogResult.Yes:
                    return Lang.Get("ButtonYes");
                case DialogResult.No:
                    return Lang.Get("ButtonNo");
                default:
                    return result.ToString();
            }
        }

        private static Icon GetSystemIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error:
                    return SystemIcons.Error;
                case MessageBoxIcon.Warning:
                    return SystemIcons.Warning;
                case MessageBoxIcon.Question:
                    return SystemIcons.Question;
                case MessageBoxIcon.Information:
                    return SystemIcons.Information;
                default:
                    return null;
            }
        }
    }
}
