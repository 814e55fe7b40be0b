/*
 * Drives the options dialog through its page controls and its OK handler, then checks the saved
 * AppConfig values and which hotkeys are registered. xUnit makes a new instance for each test, so
 * the constructor resets the four hotkeys to Ctrl+Alt+F1 to F4 and enables them before every test.
 */
using System;
using System.Windows.Forms;
using Xunit;
using Zenvitor.CommUtilities;
using Zenvitor.OnlineRecorder.Controls;
using static Zenvitor.OnlineRecorder.Tests.TestHelpers;

namespace Zenvitor.OnlineRecorder.Tests
{
    public class OptionsTests
    {
        public OptionsTests()
        {
            AppConfig.HotkeyEnabled = true;
            AppConfig.HotkeyRecStart = "Ctrl+Alt+F1";
            AppConfig.HotkeyRecStop = "Ctrl+Alt+F2";
            AppConfig.HotkeyRecPauseResume = "Ctrl+Alt+F3";
            AppConfig.HotkeyRecToolbarShowHide = "Ctrl+Alt+F4";
        }

        /// <summary>
        /// Builds a WM_HOTKEY message (0x0312) aimed at the main window, with the hotkey id in
        /// wParam, and returns whether HotkeyHelper handles it, which is how the tests see whether
        /// that id is registered.
        /// </summary>
        private static bool HotkeyRuns(int id)
        {
            var m = Message.Create(AppMainForm.Instance.Handle, 0x0312, (IntPtr)id, IntPtr.Zero);
            return HotkeyHelper.HandleMessages(ref m);
        }

        /// <summary>
        /// Selects an item by its text; if the text is not listed, IndexOf gives -1 and the
        /// selection is cleared.
        /// </summary>
        private static void Select(RoundDropDownList list, string text)
        {
            list.ComboBox.SelectedIndex = list.ComboBox.Items.IndexOf(text);
        }

        [Fact]
        public void GeneralPageSavesHotkeysAndOutputAndReRegistersTheKeys()
        {
            var form = new OptionsForm();
            form.Show();
            var page = Field<GeneralSetCtrl>(form, "genSetCtrl");
            Field<RoundTextBox>(page, "txtHkToolbar").Text = "Ctrl+Shift+F9";
            // Emptying the pause key's box saves it as an empty key.
            Field<RoundTextBox>(page, "txtHkPause").Text = "";
            Select(Field<RoundDropDownList>(page, "rddFormat"), "AVI");
            Select(Field<RoundDropDownList>(page, "rddCodec"), "MJPEG");
            // OK saves the pages and closes the dialog; the assert accepts a form that is either
            // disposed or hidden.
            Click(form, "btnOK_Click");

            Assert.True(form.IsDisposed || !form.Visible);
            Assert.Equal("Ctrl+Shift+F9", AppConfig.HotkeyRecToolbarShowHide);
            Assert.Equal("", AppConfig.HotkeyRecPauseResume);
            Assert.Equal("AVI", AppConfig.OutputVideoFileFormat);
            // The codec choice is stored for each format and is read back here for AVI.
            Assert.Equal("MJPEG", CodecHelper.GetPreferredCodec("AVI"));
            // The toolbar key (id 4) is registered again; the emptied pause key (id 3) is not.
            Assert.True(HotkeyRuns(4));
            // Id 3 must no longer answer, since its key was emptied.
            Assert.False(HotkeyRuns(3));
        }

        [Fact]
        public void RecordPageSavesTheRecordingSettingsFromTheEngineLists()
        {
            var form = new OptionsForm();
            form.Show();
            var page = Field<RecordSetCtrl>(form, "recSetCtrl");
            Select(Field<RoundDropDownList>(page, "rddFrameRate"), "15 fps");
            // Choosing the default bitrate item must save 0, overwriting the 2000 set just before
            // OK.
            Select(Field<RoundDropDownList>(page, "rddBitrate"), Lang.Get("CommDefault"));
            Select(Field<RoundDropDownList>(page, "rddPriority"), Lang.Get("OptionsPriorityQuality"));
            // Flips the beep box from its saved value so that saving must change it; beep holds
            // the value expected afterwards.
            Field<CustomCheckBox>(page, "chkBeep").IsChecked = !AppConfig.RecBeepOnStartStop;
            bool beep = !AppConfig.RecBeepOnStartStop;
            AppConfig.RecVideoBitrate = 2000;
            Click(form, "btnOK_Click");

            Assert.True(form.IsDisposed || !form.Visible);
            Assert.Equal(15, AppConfig.RecVideoFrameRate);
            Assert.Equal(0, AppConfig.RecVideoBitrate);
            Assert.Equal("Quality", AppConfig.RecPriority);
            Assert.Equal(beep, AppConfig.RecBeepOnStartStop);
            // An empty result means no hotkey failed to register after saving.
            Assert.Equal("", HotkeyHelper.GetFailedKeyNames());
        }

        [Fact]
        public void AHotkeyGivenTwiceOrNotParsingAsksAndKeepsTheDialogOnTheGeneralPage()
        {
            var form = new OptionsForm();
            form.Show();
            var page = Field<GeneralSetCtrl>(form, "genSetCtrl");
            // Start and stop share one key, and the pause key names a key that cannot be parsed.
            Field<RoundTextBox>(page, "txtHkStart").Text = "Ctrl+Alt+F5";
            Field<RoundTextBox>(page, "txtHkStop").Text = "Ctrl+Alt+F5";
            Field<RoundTextBox>(page, "txtHkPause").Text = "Ctrl+Nokey";
            string asked = null;
            // Keeps the question shown and answers Yes; the question must name both the shared key
            // and the unparsable one.
            MessageBoxForm.TestAnswer = text => { asked = text; return DialogResult.Yes; };
            try
            {
                Click(form, "btnOK_Click");
            }
            finally
            {
                MessageBoxForm.TestAnswer = null;
            }

            Assert.Contains("Ctrl+Alt+F5", asked);
            Assert.Contains("Ctrl+Nokey", asked);
            // The dialog stays open on the general page, with the record page hidden, so the keys
            // can be corrected.
            Assert.True(form.Visible);
            Assert.True(page.Visible);
            Assert.False(Field<RecordSetCtrl>(form, "recSetCtrl").Visible);
            // Closed here because OK left the dialog open.
            form.Close();
        }
    }
}
