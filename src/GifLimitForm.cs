/*
 * Builds a small modal question with a message and two buttons, laid out through DpiHelper. The
 * buttons' DialogResult values end ShowDialog, and the caller treats OK as saving as a video file.
 */
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.OnlineRecorder.Controls;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// Asks whether a selection too long for a GIF file should be saved as a video file instead:
    /// OK for yes, Cancel for no.
    /// </summary>
    public class GifLimitForm : PopupFrameForm
    {
        public GifLimitForm()
        {
            SuspendLayout();
            StartPosition = FormStartPosition.CenterParent;
            // Every size and position goes through DpiHelper so the layout keeps its proportions
            // at other scales.
            ClientSize = DpiHelper.GetScaledSize(400, 170);

            var lblMessage = new Label
            {
                Location = DpiHelper.GetScaledPoint(24, 44),
                Size = DpiHelper.GetScaledSize(352, 60),
                Text = Lang.Get("GifLimit")
            };
            // Setting DialogResult on the button is enough: a click closes the dialog and returns
            // that value, with no handler needed.
            var btnOK = new RoundButton2
            {
                ColorStyle = RoundButton2.ColorStyles.Red,
                CustomText = Lang.Get("ButtonOK"),
                DialogResult = DialogResult.OK,
                Location = DpiHelper.GetScaledPoint(264, 118),
                Size = DpiHelper.GetScaledSize(112, 32)
            };
            var btnCancel = new RoundButton2
            {
                CustomText = Lang.Get("ButtonCancel"),
                DialogResult = DialogResult.Cancel,
                Location = DpiHelper.GetScaledPoint(140, 118),
                Size = DpiHelper.GetScaledSize(112, 32)
            };
            Controls.Add(lblMessage);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            // Enter answers OK and Esc answers Cancel, matching the two buttons' results.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ResumeLayout(false);
        }
    }
}
