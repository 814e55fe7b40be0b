/*
 * Drives a popup's timed appearance and disappearance with two WinForms timers. StartShow arms
 * showTimer for ShowDelay seconds; its tick stops the timer and raises OnShowTime, leaving the
 * actual showing to the subscriber. StartHide arms hideTimer for HideDelay seconds; its tick hides
 * the form and, when CloseOnHided is set, calls DoClose. With CanMouseOperate on, the cursor over
 * the form holds off hiding: entering stops hideTimer, leaving restarts it, and a tick while the
 * cursor is inside the bounds does nothing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder
{
    public partial class AutoShowToolTipForm : NoActivePopupFrameForm
    {
        #region 属性

        /// <summary>
        /// 自动弹出提示的延迟
        /// </summary>
        public int ShowDelay { get; set; } = 2;

        /// <summary>
        /// 自动隐藏提示的延时
        /// </summary>
        public int HideDelay { get; set; } = 3;

        /// <summary>
        /// 隐藏窗口时是否关闭窗口
        /// </summary>
        public bool CloseOnHided { get; set; }

        /// <summary>
        /// Initialised to an empty delegate so it can be invoked without a null check even when
        /// nothing has subscribed.
        /// </summary>
        public event Action OnShowTime = () => { };

        /// <summary>
        /// 鼠标可操作（鼠标可以悬停留住AutoShowToolTipForm，防止消失）
        /// </summary>
        public bool CanMouseOperate { get; set; }

        #endregion

        public AutoShowToolTipForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only arms the timer; the form appears when the OnShowTime subscriber shows it,
        /// ShowDelay seconds later.
        /// </summary>
        public void StartShow()
        {
            // Delays are in seconds and timer intervals in milliseconds, so the default ShowDelay
            // of 2 gives 2000 ms; a Timer interval below 1 throws, so delays must be positive.
            showTimer.Interval = ShowDelay * 1000;
            showTimer.Start();
        }

        public void StartHide()
        {
            hideTimer.Interval = HideDelay * 1000;
            hideTimer.Start();
        }

        public void DirectHide()
        {
            // Only a pending show is cancelled; hideTimer keeps running, so a later tick can still
            // hide the form and, with CloseOnHided set, close it.
            showTimer.Stop();
            if (Visible)
            {
                Hide();
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // Timers are stopped only when no handler cancelled the close, so a cancelled close
            // leaves any scheduled show or hide pending.
            if (!e.Cancel)
            {
                showTimer.Stop();
                hideTimer.Stop();
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            if (CanMouseOperate)
            {
                hideTimer.Stop();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            if (CanMouseOperate)
            {
                hideTimer.Start();
            }
        }

        private void hideTimer_Tick(object sender, EventArgs e)
        {
            if (CanMouseOperate)
            {
                // Returning without stopping the timer repeats this check every interval until the
                // cursor leaves the form.
                if (Bounds.Contains(MousePosition))
                {
                    return;
                }
            }

            hideTimer.Stop();
            Hide();

            if (CloseOnHided)
            {
                DoClose();
            }
        }

        private void showTimer_Tick(object sender, EventArgs e)
        {
            // Stopped before raising the event, so each StartShow raises OnShowTime once.
            showTimer.Stop();
            OnShowTime();
        }
    }
}
