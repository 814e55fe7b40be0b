using System;
using System.Drawing;
using Zenvitor.OnlineRecorder.Controls;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// The pop-up that chooses what to record: the screen or the webcam. A click sets SelectedMode,
    /// raises RecModeSelected and closes the pop-up.
    /// </summary>
    public class RecordSelectForm : NoActivePopupFrameForm
    {
        public event EventHandler RecModeSelected = delegate { };

        public RecordMode SelectedMode { get; private set; }

        private ImageLabel lblScreen;
        private ImageLabel lblWebcam;

        public RecordSelectForm()
        {
            BottomTail = true;

            lblScreen = CreateItem(RecordMode.Screen, ResMgr.Table.DisplayNormal, ResMgr.Table.DisplayHover);
            lblWebcam = CreateItem(RecordMode.Webcam, ResMgr.Table.WebcamNormal, ResMgr.Table.WebcamHover);
            // Without a camera there is nothing to record in webcam mode.
            lblWebcam.Enabled = RecordEnv.WebCamDevices.Length > 0;

            OnLanguageChanged();
            LanguageHelper.LanguageChanged += OnLanguageChanged;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            LanguageHelper.LanguageChanged -= OnLanguageChanged;
        }

        private ImageLabel CreateItem(RecordMode mode, Image normal, Image hover)
        {
            var item = new ImageLabel();
            item.Font = Fonts.Font14;
            item.SetImages(normal, hover);
            item.Tag = mode;
            item.Click += OnItemClick;
            Controls.Add(item);
            return item;
        }

        private void OnItemClick(object sender, EventArgs e)
        {
            SelectedMode = (RecordMode)((ImageLabel)sender).Tag;
            RecModeSelected(this, EventArgs.Empty);
            // The handler may already have closed the pop-up.
            if (!IsDisposed)
            {
                DoClose();
            }
        }

        private void OnLanguageChanged()
        {
            lblScreen.CustomText = Lang.Get("RecordModeScreen");
            lblWebcam.CustomText = Lang.Get("RecordModeWebcam");
            UpdateLayout();
        }

        /// <summary>
        /// One item a row, as wide as the widest, with the margins of the other pop-ups.
        /// </summary>
        private void UpdateLayout()
        {
            int margin = DpiHelper.GetScaledValue(12, ScaleXY.X);
            int top = margin * 2;
            int maxWidth = 0;
            foreach (ImageLabel item in new ImageLabel[] { lblScreen, lblWebcam })
            {
                item.UpdateWidth();
                maxWidth = Math.Max(maxWidth, item.Width);
            }
            foreach (ImageLabel item in new ImageLabel[] { lblScreen, lblWebcam })
            {
                item.Width = maxWidth;
                item.Location = new Point(margin, top);
                top += item.Height;
            }
            Size = new Size(maxWidth + margin * 2, top + margin);
            UpdateLocation();
        }
    }
}
