/*
 * Lets the user choose which playback device supplies system sound and which recording device
 * supplies the microphone, reading and writing the choices through RecordEnv. On load both
 * drop-down lists are filled, each with a default entry at index 0. The captions are then
 * localized and the lists re-centered beside their labels. OK writes the selections back, with the
 * default entry saved as null, and Cancel closes without saving. A link opens the Windows Sound
 * control panel.
 */
using Zenvitor.CommUtilities;
using Zenvitor.Utils.Record;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// 音频输入设备设置窗口
    /// </summary>
    public partial class AudioInputSettingForm : PopupFrameForm
    {
        #region Construction
        /// <summary>
        /// 构造函数
        /// </summary>
        public AudioInputSettingForm()
        {
            InitializeComponent();

            // Replaces the font the designer set, so it has to come after InitializeComponent.
            Font = Fonts.Font13;

            // 设置界面
            pnlBottom.BackColor = ResMgr.Table.PopupBottomPanelBackColor;
        }
        #endregion

        #region Override Methods
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Fills the lists first, then localizes captions and realigns the lists through
            // OnLanguageChanged.
            LoadAudioDevices();
            OnLanguageChanged();
        }
        #endregion

        #region Event Handlers
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Selections are stored before DialogResult is set, since setting it closes a modal
            // form.
            SaveConfigs();
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void lnkOpenSoundDlg_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the Sound control panel applet through rundll32; the returned Process handle
            // is disposed at once, and ?. covers Start returning null.
            System.Diagnostics.Process.Start("rundll32.exe", "shell32.dll,Control_RunDLL mmsys.cpl @1")?.Dispose();
        }
        #endregion

        #region Methods
        private void LoadAudioDevices()
        {
            ComboBox cmbSysSound = rddSysSound.ComboBox;
            ComboBox cmbMicro = rddMicrophone.ComboBox;

            cmbSysSound.Items.Clear();
            cmbMicro.Items.Clear();

            // 添加默认设备
            cmbSysSound.Items.Add(Lang.Get("CommDefault", false, false));
            // Index 0 is the default entry in both lists; SaveConfigs relies on this position and
            // stores null for it.
            cmbMicro.Items.Add(Lang.Get("CommDefault", false, false));

            foreach (AudioDevice ad in RecordEnv.AudioDevices)
            {
                if (ad == null)
                    continue;

                // 添加到下拉列表
                if (ad.Type == enumAudioDeviceType.Playback)
                {
                    int idx = cmbSysSound.Items.Add(ad);
                    // A device is preselected only when a custom device is in use and it equals
                    // the stored one; otherwise the list falls back to index 0 below.
                    if (RecordEnv.IsUsingCustomSystemSoundDevice &&
                        RecordEnv.UsingSystemSoundDevice == ad)
                    {
                        cmbSysSound.SelectedIndex = idx;
                    }
                }
                else if (ad.Type == enumAudioDeviceType.Recording)
                {
                    int idx = cmbMicro.Items.Add(ad);
                    if (RecordEnv.IsUsingCustomMicrophoneDevice &&
                        RecordEnv.UsingMicrophoneDevice == ad)
                    {
                        cmbMicro.SelectedIndex = idx;
                    }
                }
            }


            // 确保有值
            if (cmbSysSound.SelectedIndex == -1)
            {
                cmbSysSound.SelectedIndex = 0;
            }
            if (cmbMicro.SelectedIndex == -1)
            {
                cmbMicro.SelectedIndex = 0;
            }

            // 提示可用
            rddSysSound.Enabled = cmbSysSound.Items.Count > 1;
            // A list holding only the default entry stays disabled, since there is nothing else to
            // pick.
            rddMicrophone.Enabled = cmbMicro.Items.Count > 1;
        }

        private void SaveConfigs()
        {
            ComboBox cmbSysSound = rddSysSound.ComboBox;
            // An index of 0 or -1 gives null, meaning the default device; the as cast also gives
            // null if the item is not an AudioDevice.
            RecordEnv.UsingSystemSoundDevice = cmbSysSound.SelectedIndex > 0 ?
                cmbSysSound.SelectedItem as AudioDevice : null;

            ComboBox cmbMicro = rddMicrophone.ComboBox;
            RecordEnv.UsingMicrophoneDevice = cmbMicro.SelectedIndex > 0 ?
                cmbMicro.SelectedItem as AudioDevice : null;
        }

        private void UpdateLayout()
        {
            SuspendLayout();

            // Centers each list vertically on its label: with a label Top of 80 and Height of 28
            // and a list Height of 24, Top becomes 80 + 14 - 12 = 82.
            rddSysSound.Top = lblSysSound.Top + lblSysSound.Height / 2 - rddSysSound.Height / 2;
            rddMicrophone.Top = lblMicrophone.Top + lblMicrophone.Height / 2 - rddMicrophone.Height / 2;

            ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            Text = Lang.Get("OptionsAudioInputSettings", false, false);
            lblSysSound.Text = Lang.Get("OptionsSystemSound", false, false);
            lblMicrophone.Text = Lang.Get("OptionsMicrophone", false, false);
            lnkOpenSoundDlg.Text = Lang.Get("OptionsOpenSoundDialog", false, false);
            btnOk.CustomText = Lang.Get("ButtonOK", false, false);
            btnCancel.CustomText = Lang.Get("ButtonCancel", false, false);

            UpdateLayout();
        }
        #endregion
    }
}
