/*
 * Builds a one-line hint window: an auto-sized label whose text sets the window's width, with a
 * scaled margin on each side, and which sits vertically centred in the fixed height.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// The hint shown over the player's save button, sized to its one line of text.
    /// </summary>
    public class SaveFileToolTipForm : AutoShowToolTipForm
    {
        private Label lblTip;

        public SaveFileToolTipForm()
        {
            SuspendLayout();
            lblTip = new Label { AutoSize = true };
            Controls.Add(lblTip);
            BottomTail = true;
            ShowCloseButton = false;
            ClientSize = DpiHelper.GetScaledSize(200, 36);
            Font = Fonts.Font14;
            ResumeLayout(false);

            // Measured after the form's Font is set, which the label inherits, so its preferred
            // size matches the drawn text.
            lblTip.Text = Lang.Get("SaveToLocation");
            int hMargin = DpiHelper.GetScaledValue(8, ScaleXY.X);
            lblTip.Location = new Point(hMargin, (Height - lblTip.PreferredHeight) / 2);
            Width = lblTip.PreferredWidth + hMargin * 2;
        }
    }
}
