/*
 * Shows a popup menu with Settings and Feedback items. A click records a usage count, closes the
 * popup, then reports the chosen item through OnMoreItem. UpdateLayout sizes the form to its
 * visible items, and runs when the form is shown and after item texts change.
 */
using Zenvitor.CommUtilities;
using Zenvitor.OnlineRecorder.Controls;
using Zenvitor.OnlineRecorder.Utils;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder
{
    public partial class MoreForm : NoActivePopupFrameForm
    {
        public enum MoreEventType
        {
            None = 0,
            Settings,
            Feedback
        }

        /// <summary>
        /// Starts as an empty delegate so the clicks can invoke it with no subscriber; assigning to
        /// this field replaces that default.
        /// </summary>
        public Action<MoreEventType> OnMoreItem = delegate { };

        public MoreForm()
        {
            InitializeComponent();
            // Must run before OnLanguageChanged, since UpdateLayout reads Padding.Vertical for the
            // starting height.
            Padding = DpiHelper.GetScaledPadding(0, 26, 0, 8);
            LoadVisualStyles();
            OnLanguageChanged();
        }

        public void EnableSettings(bool enable)
        {
            miSettings.Enabled = enable;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                UpdateLayout();
            }
        }

        private void miSettings_Click(object sender, EventArgs e)
        {
            BehaviorStatistics.AddCount("clicks_of_more_options");
            DoClose();
            // The popup is closed before the handler runs.
            OnMoreItem(MoreEventType.Settings);
        }

        private void miFeedback_Click(object sender, EventArgs e)
        {
            BehaviorStatistics.AddCount("clicks_of_more_help");
            DoClose();
            OnMoreItem(MoreEventType.Feedback);
        }

        private void LoadVisualStyles()
        {
            miSettings.Font = miFeedback.Font = Font = Fonts.Font14;
            miSettings.ImageSize = DpiHelper.GetScaledSize(22, 21);
            miFeedback.ImageSize = DpiHelper.GetScaledSize(24, 21);
            miSettings.SetImages(ResMgr.Table.MiSettingsNormal, ResMgr.Table.MiSettingsHover);
            miFeedback.SetImages(ResMgr.Table.MiFeedbackNormal, ResMgr.Table.MiFeedbackHover);
        }

        private void UpdateLayout()
        {
            SuspendLayout();
            int width = DpiHelper.GetScaledValue(128, ScaleXY.X);
            // Height starts at the top plus bottom padding; for example, padding of 26 and 8 with
            // two visible 46-pixel items gives 34 + 92 = 126.
            int height = Padding.Vertical;
            foreach (MainMenuItem mmi in new MainMenuItem[] { miSettings, miFeedback })
            {
                // Hidden items add neither width nor height, so the form shrinks around the
                // remaining ones.
                if (mmi.Visible)
                {
                    int w = mmi.MeasureWidth();
                    if (width < w)
                    {
                        width = w;
                    }
                    mmi.Height = DpiHelper.GetScaledValue(46, ScaleXY.Y);
                    height += mmi.Height;
                }
            }
            Size = new Size(width, height);
            ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            miSettings.CustomText = Lang.Get("CommOptions");
            miFeedback.CustomText = Lang.Get("CommHelp");
            // New texts can change MeasureWidth, so the size is recomputed.
            UpdateLayout();
        }
    }
}
