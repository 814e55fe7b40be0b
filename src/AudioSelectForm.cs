/*
 * Shows a popup of four check boxes that chooses the recording's audio source, kept as one of four
 * strings in AppConfig.RecAudioInput. Checking a box writes its string and counts the click.
 * Whenever that setting changes, from here or elsewhere, UpdateAudioInputState derives all four
 * check states from it again. It sets uilocked while doing so, so the IsCheckedChanged events it
 * causes are not written back or counted. The popup width follows the widest box text and is
 * recomputed on language change and whenever the popup becomes visible.
 */
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.Utils.Record;

namespace Zenvitor.OnlineRecorder
{
    public class AudioSelectForm : NoActivePopupFrameForm
    {
        public AudioSelectForm()
        {
            this.InitializeComponent();

            // Keeps the boxes and their texts in step with changes made elsewhere. The handlers are
            // removed again in OnClosed.
            AppConfig.PropertyChanged += OnAppConfigChanged;
            LanguageHelper.LanguageChanged += OnLanguageChanged;
            // Each option can be picked only when its devices exist, so "Both" needs a playback
            // device and a recording device together.
            chkSysSound.Enabled = RecordEnv.HasPlaybackDevice;
            chkMike.Enabled = RecordEnv.HasRecordingDevice;
            chkSysAndMike.Enabled = RecordEnv.HasPlaybackDevice && RecordEnv.HasRecordingDevice;

            // The initial checks are set under the lock, so opening the popup neither writes the
            // setting nor adds to the click counts.
            UpdateAudioInputState();
            LoadVisualStyles();
            OnLanguageChanged();
        }

        protected override void OnVisibleChanged(System.EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Box widths depend on text and font, so the width is measured again each time the
            // popup is shown.
            if (this.Visible)
            {
                UpdateLayout();
            }
        }

        protected override void OnClosed(System.EventArgs e)
        {
            base.OnClosed(e);
            AppConfig.PropertyChanged -= OnAppConfigChanged;
            LanguageHelper.LanguageChanged -= OnLanguageChanged;
        }

        /// <summary>
        /// The handler does not read IsChecked, so any change it sees outside the lock writes
        /// "System". The other three handlers follow the same pattern with their own string and
        /// counter name.
        /// </summary>
        private void chkSysSound_IsCheckedChanged(object sender, System.EventArgs e)
        {
            if (!uilocked)
            {
                AppConfig.RecAudioInput = "System";
                BehaviorStatistics.AddCount("clicks_of_audio_settings_system_sound", 1);
            }
        }

        private void chkMike_IsCheckedChanged(object sender, System.EventArgs e)
        {
            if (!uilocked)
            {
                AppConfig.RecAudioInput = "Microphone";
                BehaviorStatistics.AddCount("clicks_of_audio_settings_microphone", 1);
            }
        }

        private void chkSysAndMike_IsCheckedChanged(object sender, System.EventArgs e)
        {
            if (!uilocked)
            {
                AppConfig.RecAudioInput = "Both";
                BehaviorStatistics.AddCount("clicks_of_audio_settings_system_sound_microphone", 1);
            }
        }

        private void chkNone_IsCheckedChanged(object sender, System.EventArgs e)
        {
            if (!uilocked)
            {
                AppConfig.RecAudioInput = "None";
                BehaviorStatistics.AddCount("clicks_of_audio_settings_none", 1);
            }
        }

        void OnAppConfigChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Other settings are ignored. Only a change to RecAudioInput re-syncs the boxes.
            if (e.PropertyName == "RecAudioInput")
            {
                UpdateAudioInputState();
            }
        }

        /// <summary>
        /// A box is checked exactly when the stored value equals its string. A value outside
        /// "System", "Microphone", "Both" and "None" leaves all four unchecked.
        /// </summary>
        void UpdateAudioInputState()
        {
            uilocked = true;
            chkSysSound.IsChecked = AppConfig.RecAudioInput == "System";
            chkMike.IsChecked = AppConfig.RecAudioInput == "Microphone";
            chkSysAndMike.IsChecked = AppConfig.RecAudioInput == "Both";
            chkNone.IsChecked = AppConfig.RecAudioInput == "None";
            uilocked = false;
        }

        void UpdateLayout()
        {
            this.SuspendLayout();
            int maxWidth = 0;

            foreach (Controls.CustomCheckBox chkbox in new Controls.CustomCheckBox[] { chkSysSound, chkMike, chkSysAndMike, chkNone })
            {
                chkbox.UpdateWidth();
                if (maxWidth < chkbox.Width)
                {
                    maxWidth = chkbox.Width;
                }
            }
            // The width is the widest box plus a 24-pixel margin scaled for DPI on the X axis. For
            // example, if the widest box is 260 wide, the width becomes 260 plus that scaled
            // margin.
            this.Width = maxWidth + DpiHelper.GetScaledValue(24, ScaleXY.X);

            // Calculate location here
            UpdateLocation();

            this.ResumeLayout();
        }

        void LoadVisualStyles()
        {
            // The chained assignments give all four boxes Fonts.Font14, replacing the designer's
            // 10.5-point font.
            chkSysAndMike.Font = chkNone.Font = Fonts.Font14;
            chkSysSound.Font = chkMike.Font = chkNone.Font;
        }

        private void OnLanguageChanged()
        {
            this.chkSysSound.CustomText = Lang.Get("RecordSystemSound");
            this.chkMike.CustomText = Lang.Get("RecordMicrophone");
            this.chkSysAndMike.CustomText = Lang.Get("RecordSysSoundAndMicrophone");
            this.chkNone.CustomText = Lang.Get("RecordNone");

            // The new texts change the box widths, so the layout is recomputed. The constructor
            // also calls this method to set the first texts.
            UpdateLayout();
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.chkSysSound = new Zenvitor.OnlineRecorder.Controls.CustomCheckBox();
            this.chkMike = new Zenvitor.OnlineRecorder.Controls.CustomCheckBox();
            this.chkSysAndMike = new Zenvitor.OnlineRecorder.Controls.CustomCheckBox();
            this.chkNone = new Zenvitor.OnlineRecorder.Controls.CustomCheckBox();
            this.SuspendLayout();
            // 
            // chkSysSound
            // 
            this.chkSysSound.BackColor = System.Drawing.Color.Transparent;
            this.chkSysSound.CustomText = "System sound";
            this.chkSysSound.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.chkSysSound.IsChecked = false;
            this.chkSysSound.Location = new System.Drawing.Point(12, 24);
            this.chkSysSound.Name = "chkSysSound";
            this.chkSysSound.Size = new System.Drawing.Size(180, 36);
            this.chkSysSound.TabIndex = 0;
            this.chkSysSound.TooltipText = "";
            this.chkSysSound.UnCheckByClick = false;
            this.chkSysSound.IsCheckedChanged += new System.EventHandler(this.chkSysSound_IsCheckedChanged);
            // 
            // chkMike
            // 
            this.chkMike.BackColor = System.Drawing.Color.Transparent;
            this.chkMike.CustomText = "Microphone";
            this.chkMike.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.chkMike.IsChecked = false;
            this.chkMike.Location = new System.Drawing.Point(12, 60);
            this.chkMike.Name = "chkMike";
            this.chkMike.Size = new System.Drawing.Size(180, 36);
            this.chkMike.TabIndex = 1;
            this.chkMike.TooltipText = "";
            this.chkMike.UnCheckByClick = false;
            this.chkMike.IsCheckedChanged += new System.EventHandler(this.chkMike_IsCheckedChanged);
            // 
            // chkSysAndMike
            // 
            this.chkSysAndMike.BackColor = System.Drawing.Color.Transparent;
            this.chkSysAndMike.CustomText = "System sound and microphone";
            this.chkSysAndMike.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.chkSysAndMike.IsChecked = false;
            this.chkSysAndMike.Location = new System.Drawing.Point(12, 96);
            this.chkSysAndMike.Name = "chkSysAndMike";
            this.chkSysAndMike.Size = new System.Drawing.Size(260, 36);
            this.chkSysAndMike.TabIndex = 2;
            this.chkSysAndMike.TooltipText = "";
            this.chkSysAndMike.UnCheckByClick = false;
            this.chkSysAndMike.IsCheckedChanged += new System.EventHandler(this.chkSysAndMike_IsCheckedChanged);
            // 
            // chkNone
            // 
            this.chkNone.BackColor = System.Drawing.Color.Transparent;
            this.chkNone.CustomText = "None";
            this.chkNone.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.chkNone.IsChecked = false;
            this.chkNone.Location = new System.Drawing.Point(12, 132);
            this.chkNone.Name = "chkNone";
            this.chkNone.Size = new System.Drawing.Size(180, 36);
            this.chkNone.TabIndex = 3;
            this.chkNone.TooltipText = "";
            this.chkNone.UnCheckByClick = false;
            this.chkNone.IsCheckedChanged += new System.EventHandler(this.chkNone_IsCheckedChanged);
            // 
            // AudioSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BottomTail = true;
            this.ClientSize = new System.Drawing.Size(284, 180);
            this.Controls.Add(this.chkNone);
            this.Controls.Add(this.chkSysAndMike);
            this.Controls.Add(this.chkMike);
            this.Controls.Add(this.chkSysSound);
            this.Name = "AudioSelectForm";
            this.Text = "AudioSelectForm";
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// True only inside UpdateAudioInputState, while the check states are being set from the
        /// config.
        /// </summary>
        bool uilocked = false;
        private Controls.CustomCheckBox chkSysSound;
        private Controls.CustomCheckBox chkMike;
        private Controls.CustomCheckBox chkSysAndMike;
        private Controls.CustomCheckBox chkNone;
    }
}
