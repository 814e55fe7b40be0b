using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// Dark half-transparent cover laid over a window while one of its sub-forms is open.
    /// </summary>
    public class MaskForm : Form
    {
        public MaskForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.Black;
            Opacity = 0.5;
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }
    }
}
