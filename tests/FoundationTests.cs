/*
 * Covers app-wide services: the language texts and their markers, the language menu and its change
 * event, behaviour counters saved to a JSON data file, and the tray menu's support command that
 * copies logs into a feedback folder. These are shared static state, so each test sets the
 * language first and restores the language or the files it touches.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;
using Zenvitor.CommUtilities;
using static Zenvitor.OnlineRecorder.Tests.TestHelpers;

namespace Zenvitor.OnlineRecorder.Tests
{
    public class FoundationTests
    {
        [Fact]
        public void TextsComeFromTheLanguageFileWithMarkersReplacedAndUnknownKeysGiveTheKey()
        {
            // Starts from English so the expected strings hold whichever language an earlier test
            // left.
            AppConfig.AppLanguage = "English";

            Assert.Equal("Exit", Lang.Get("CommExit"));
            // By default Get replaces the [#AppName#] marker with App.Name; passing false, false
            // returns the raw text with its markers.
            Assert.Equal("Open " + App.Name, Lang.Get("CommOpenMainWindow"));
            Assert.Equal("Open [#AppName#]", Lang.Get("CommOpenMainWindow", false, false));
            // The same holds for [#NewLine#], which becomes a line break.
            Assert.Contains("\n", Lang.Get("PlayerUploadTip"));
            Assert.Contains("[#NewLine#]", Lang.Get("PlayerUploadTip", false, false));
            // An unknown key comes back as itself, and an unknown language code gives an empty
            // name.
            Assert.Equal("NoSuchKey", Lang.Get("NoSuchKey"));
            Assert.Equal("de", Lang.GetLangCode("Deutsch"));
            Assert.Equal("Deutsch", LanguageHelper.LangCodeToName("de"));
            Assert.Equal("", LanguageHelper.LangCodeToName("xx"));
        }

        [Fact]
        public void PickingALanguageInTheMenuSetsItAndTellsTheWindows()
        {
            AppConfig.AppLanguage = "English";
            var menu = new ToolStripMenuItem();
            // Fills the menu with one item per language, here Deutsch then English, with the
            // current language checked.
            LanguageHelper.LoadUILangItems(menu);
            var items = menu.DropDownItems.Cast<ToolStripMenuItem>().ToList();
            Assert.Equal(new[] { "Deutsch", "English" }, items.Select(i => i.Text));
            Assert.True(items[1].Checked);

            int raised = 0;
            LanguageHelper.LangChangedEventHanler handler = () => raised++;
            LanguageHelper.LanguageChanged += handler;
            // A window that is already open, shown without taking focus, must pick up the new
            // texts when the language changes.
            var audioForm = new AudioSelectForm();
            audioForm.ShowNoActive();
            try
            {
                items[0].PerformClick();
                // Clicking the language that is already chosen must not raise the event again, so
                // raised stays at 1.
                items[0].PerformClick();

                Assert.Equal("Deutsch", AppConfig.AppLanguage);
                Assert.Equal(1, raised);
                Assert.True(items[0].Checked);
                Assert.False(items[1].Checked);
                // "Beenden" is the Deutsch text for CommExit, so Lang now reads the other
                // language.
                Assert.Equal("Beenden", Lang.Get("CommExit"));
                // An open window takes the new texts.
                Assert.Equal("Systemton", Field<Controls.CustomCheckBox>(audioForm, "chkSysSound").CustomText);
            }
            finally
            {
                // Closes the window, unhooks the handler and returns to English so later tests see
                // the usual language.
                audioForm.DoClose();
                LanguageHelper.LanguageChanged -= handler;
                AppConfig.AppLanguage = "English";
            }
        }

        [Fact]
        public void StatisticsAddUpAcrossSavesInTheDataFile()
        {
            // The data file in use is kept aside and deleted so the counts start at zero; the
            // finally puts it back.
            string file = BehaviorStatistics.DataFile;
            string saved = File.Exists(file) ? File.ReadAllText(file) : null;
            File.Delete(file);
            try
            {
                BehaviorStatistics.AddCount("clicks_of_more");
                BehaviorStatistics.AddCount("clicks_of_more", 2);
                // The preset name maps to the key clicks_of_region_1280x720 that is checked below.
                BehaviorStatistics.AddCount(BehaviorStatistics.GetPresetRegionSizeBehavior("HD 1280x720"));
                BehaviorStatistics.SaveStatistics();
                BehaviorStatistics.AddCount("clicks_of_more");
                // 1 + 2 counted before the first save and 1 after it must give 4 in the file, so
                // the second save must not drop the earlier counts.
                BehaviorStatistics.SaveStatistics();

                var data = JObject.Parse(File.ReadAllText(file));
                Assert.Equal(4, (int)data["clicks_of_more"]);
                Assert.Equal(1, (int)data["clicks_of_region_1280x720"]);
            }
            finally
            {
                File.Delete(file);
                if (saved != null)
                {
                    File.WriteAllText(file, saved);
                }
            }
        }

        [Fact]
        public void SupportInTheTrayMenuGathersTheLogFilesIntoTheFeedbackFolderAndSaysWhere()
        {
            string logDir = Path.Combine(AppConfig.UserAppDataPath, "log");
            string feedbackDir = Path.Combine(AppConfig.UserAppDataPath, "feedback");
            Directory.CreateDirectory(logDir);
            // Notes the files already in the feedback folder so the cleanup deletes only the ones
            // this test added.
            var before = Directory.Exists(feedbackDir) ? Directory.GetFiles(feedbackDir) : new string[0];
            string[] logs = { Path.Combine(logDir, "support-test.log"), Path.Combine(logDir, "support-test.dmp") };
            // Each log holds its own path as its content, so every copy can be matched to its
            // source.
            Array.ForEach(logs, f => File.WriteAllText(f, f));
            string told = null;
            // TestAnswer replaces the dialog: it keeps the text shown and answers OK without
            // waiting for a user.
            MessageBoxForm.TestAnswer = text => { told = text; return DialogResult.OK; };
            try
            {
                // The support handler must copy both logs into the feedback folder under their own
                // names and give that folder's path in its message.
                Click(AppMainForm.Instance, "tsmiSupport_Click");

                Assert.All(logs, f => Assert.Equal(f, File.ReadAllText(Path.Combine(feedbackDir, Path.GetFileName(f)))));
                Assert.Contains(feedbackDir, told);
            }
            finally
            {
                MessageBoxForm.TestAnswer = null;
                Array.ForEach(logs, File.Delete);
                Array.ForEach(Directory.GetFiles(feedbackDir).Except(before).ToArray(), File.Delete);
            }
        }
    }
}
