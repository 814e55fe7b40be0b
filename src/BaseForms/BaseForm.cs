using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder.BaseForms
{
    /// <summary>
    /// Base of the program's windows. A form with DisableUserClose set ignores the user's attempts
    /// to close it (Alt+F4, the window menu); the program still closes it with DoClose.
    /// </summary>
    public class BaseForm : Form
    {
        private bool disableUserClose;
        private bool closingByProgram;

        /// <summary>
        /// Raised when DisableUserClose changes.
        /// </summary>
        public event EventHandler EnableSafeCloseChanged;

        [DefaultValue(false)]
        public bool DisableUserClose
        {
            get { return disableUserClose; }
            set
            {
                if (disableUserClose != value)
                {
                    disableUserClose = value;
                    EnableSafeCloseChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// True while the form is hosted by the Visual Studio designer.
        /// </summary>
        [Browsable(false)]
        public bool InDesigner
        {
            get { return DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime; }
        }

        /// <summary>
        /// Closes the form, also when DisableUserClose is set.
        /// </summary>
        public void DoClose()
        {
            closingByProgram = true;
            try
            {
                Close();
            }
            finally
            {
                closingByProgram = false;
            }
        }

        /// <summary>
        /// A form centred on its parent stays inside the screen's working area, as Windows keeps it;
        /// Mono's CenterParent does not.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            if (StartPosition == FormStartPosition.CenterParent)
            {
                Location = ScreenHelper.GetControlInsideScreenWorkingArea(this).Location;
            }
            base.OnShown(e);
        }

        /// <summary>
        /// Cancels a close the user asked for while DisableUserClose is set. This runs before the
        /// derived forms' OnClosing cleanup looks at e.Cancel. (Mono passes no close reason here:
        /// any close not made by DoClose, or by a modal form's DialogResult, counts as the user's.)
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (DisableUserClose && !closingByProgram && !(Modal && DialogResult != DialogResult.None))
            {
                FormClosingEventArgs fe = e as FormClosingEventArgs;
                if (fe == null || fe.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                }
            }
            base.OnClosing(e);
        }
    }
}
