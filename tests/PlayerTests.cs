/*
 * Drives the video player window, the save and upload dialogs, the web publisher, tooltips and a
 * few helpers end to end. It uses short test-pattern clips that ffmpeg writes into the temp
 * folder. Each test builds the form it needs and reaches private members and handlers through the
 * shared TestHelpers (Field, Click, Call, WaitFor, Run). WaitFor also pumps the message loop while
 * a test waits. The class-wide closer timer runs during every test so that a modal sign-in
 * reminder cannot block one. Static settings such as MessageBoxForm.TestAnswer,
 * CloudUploader.Capacity, CommInfo.AppInfo and AppConfig values are changed inside a test and put
 * back in its finally block, where the generated clips are deleted as well.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;
using Zenvitor.CommUtilities;
using Zenvitor.Net.Upload;
using Zenvitor.Net.Upload.CloudService.Common;
using Zenvitor.OnlineRecorder.Controls;
using Zenvitor.OnlineRecorder.WXFFMPEG;
using static Zenvitor.OnlineRecorder.Tests.TestHelpers;

namespace Zenvitor.OnlineRecorder.Tests
{
    public class PlayerTests : IDisposable
    {
        /// <summary>
        /// A WinForms timer ticks only while messages are pumped, and that includes a modal
        /// dialog's own message loop. So it can still close a reminder that a ShowDialog call would
        /// otherwise wait on.
        /// </summary>
        private readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };

        /// <summary>
        /// The player opens the sign-in reminder (modal) for users without a paid plan: close it.
        /// </summary>
        public PlayerTests()
        {
            // The tip mask setting is static, so it stays off for every later test as well.
            AppConfig.ShowPlayerTipMask = false;
            closer.Tick += (s, e) =>
            {
                // Only one reminder is closed per tick. The break is needed because closing a form
                // changes Application.OpenForms while it is being enumerated.
                foreach (Form f in Application.OpenForms)
                {
                    if (f is LoginReminderForm)
                    {
                        f.Close();
                        break;
                    }
                }
            };
            closer.Start();
        }

        /// <summary>
        /// xUnit builds and disposes one instance per test, so each test gets its own closer, which
        /// is stopped here.
        /// </summary>
        public void Dispose()
        {
            closer.Dispose();
        }

        [Fact]
        public void PlayerShowsTheVideoPlaysPausesSeeksAndMarksASelection()
        {
            // A 4 s clip. TotalDuration is in milliseconds, hence the 3900 to 4100 window below.
            var file = MakeVideo(4);
            var form = new VideoPlayForm { Independent = true };
            try
            {
                form.VideoFile = file;
                form.Show();
                var player = Field<VideoPlayer>(form, "videoPlayer");
                var bar = Field<PlayerProgressBar>(form, "progressBar");
                Assert.InRange(player.TotalDuration, 3900, 4100);
                // Playback starts by itself on Show. Once the current-time label has left
                // 00:00:00, the player must report Playing.
                WaitFor(() => Field<Label>(form, "lblCurTime").Text != "00:00:00", 5000);
                Assert.Equal(VideoPlayer.PlayState.Playing, player.CurPlayState);
                Assert.Equal("00:00:04", Field<Label>(form, "lblTotalTime").Text);

                // From Playing, btnPlay_Click pauses.
                Click(form, "btnPlay_Click");
                Assert.Equal(VideoPlayer.PlayState.Paused, player.CurPlayState);

                // Click at three quarters of the bar: playback goes on from there.
                var track = bar.RightProgressPoint.X - bar.LeftProgressPoint.X;
                // Example: with LeftProgressPoint.X = 10 and RightProgressPoint.X = 410, track is
                // 400 and the press lands at 310. That is three quarters of a 4 s clip, so about 3
                // s. The press also resumes playback.
                Mouse(bar, "OnMouseDown", bar.LeftProgressPoint.X + track * 3 / 4);
                Assert.Equal(VideoPlayer.PlayState.Playing, player.CurPlayState);
                // A predicate that never holds makes WaitFor just pump messages for the given
                // time. After 300 ms more playback from about 3 s, the label still reads 00:00:03
                // after UpdatePlayTime.
                WaitFor(() => false, 300);
                player.UpdatePlayTime();
                Assert.Equal("00:00:03", Field<Label>(form, "lblCurTime").Text);
                // The clip is played to its end, so the gripper drag below acts on a stopped
                // player.
                WaitFor(() => player.CurPlayState == VideoPlayer.PlayState.Stopped, 5000);

                // Drag the start gripper to a quarter: the selection is 1 s to 4 s.
                int x = bar.LeftProgressPoint.X;
                Mouse(bar, "OnMouseDown", x);
                Mouse(bar, "OnMouseMove", x + track / 4);
                Mouse(bar, "OnMouseUp", x + track / 4);
                long start, duration;
                // With true, GetClipRange gives the marked part in milliseconds. Here start is
                // about 1000 and start + duration reaches the clip's 4000 ms end.
                FileSaveNewForm.GetClipRange(true, out start, out duration);
                Assert.InRange(start, 950, 1050);
                Assert.InRange(start + duration, 3950, 4000);
                // With false the whole clip is meant, and duration comes back as -1 instead of a
                // length.
                FileSaveNewForm.GetClipRange(false, out start, out duration);
                Assert.Equal(-1, duration);

                // The private lastFrame bitmap must have been set by the playback above.
                Assert.NotNull(Field<System.Drawing.Bitmap>(player, "lastFrame"));
            }
            finally
            {
                form.Close();
                File.Delete(file);
            }
        }

        [Fact]
        public void PausedPlayerRedrawsItsPictureAtEachSizeWhileFullScreenIsToggled()
        {
            var file = MakeVideo(2);
            var form = new VideoPlayForm { Independent = true };
            try
            {
                form.VideoFile = file;
                form.Show();
                var player = Field<VideoPlayer>(form, "videoPlayer");
                // The test waits until a frame exists, so that the pause below has a picture to
                // keep and redraw.
                WaitFor(() => Field<System.Drawing.Bitmap>(player, "lastFrame") != null, 5000);
                Click(form, "btnPlay_Click");
                Assert.Equal(VideoPlayer.PlayState.Paused, player.CurPlayState);

                // Each size change redraws the paused picture from pool threads, two at a time.
                for (int i = 0; i < 30; i++)
                {
                    // Thirty toggles 40 ms apart are faster than a redraw may finish, so redraws
                    // overlap. After an even count the window is back at its normal size.
                    Click(form, "picPlayer_DoubleClick");
                    WaitFor(() => false, 40);
                }

                var window = Control.FromHandle(player.PlayerWindow);
                // The picture that ends up cached must match the player window's current client
                // size, and the pause must survive all the resizes.
                Assert.True(WaitFor(() => Field<System.Drawing.Bitmap>(player, "lastFrame").Size == window.ClientSize, 5000));
                Assert.Equal(VideoPlayer.PlayState.Paused, player.CurPlayState);
            }
            finally
            {
                form.Close();
                File.Delete(file);
            }
        }

        [Fact]
        public void AFullScreenRecordingFillsTheScreenInTheFullScreenPlayerAndIsCentredAgainAfterEscape()
        {
            var screen = Screen.PrimaryScreen.Bounds;
            // The clip is made at the primary screen's exact size, for example 1920x1080. So in
            // full screen its picture should cover exactly Screen.PrimaryScreen.Bounds.
            var file = MakeVideo(2, screen.Width + "x" + screen.Height);
            var form = new VideoPlayForm { Independent = true };
            try
            {
                form.VideoFile = file;
                form.Show();
                var picture = Field<PictureBox>(form, "picPlayer");
                WaitFor(() => false, 300);
                // In the normal window the centred picture starts right of the form's left edge.
                Assert.True(picture.Left > 0);

                // PointToScreen asks the X server where the picture's window is.
                Click(form, "picPlayer_DoubleClick");
                WaitFor(() => false, 300);
                Assert.Equal(screen, picture.RectangleToScreen(picture.ClientRectangle));

                // Escape is delivered straight to the form's KeyDown handler, with a null sender.
                Call(form, "VideoPlayForm_KeyDown", null, new KeyEventArgs(Keys.Escape));
                WaitFor(() => false, 300);
                Assert.True(picture.Left > 0);
                // The parent's view of the picture's location and the picture's own screen origin
                // must agree once full screen is left.
                Assert.Equal(picture.Parent.PointToScreen(picture.Location), picture.PointToScreen(System.Drawing.Point.Empty));
            }
            finally
            {
                form.Close();
                File.Delete(file);
            }
        }

        [Fact]
        public void SaveAndUploadAskSignedOutUsersToSignIn()
        {
            // The test relies on no account being signed in when it starts.
            Assert.False(Account.IsLogined);
            var file = MakeVideo(1);
            var form = new VideoPlayForm { Independent = true };
            int asked = 0;
            // Every message box is answered by this lambda, which counts the prompt and returns
            // OK. So each click must raise exactly one prompt.
            MessageBoxForm.TestAnswer = text => { asked++; return DialogResult.OK; };
            try
            {
                form.VideoFile = file;
                form.Show();
                Click(form, "btnVideoToSave_Click");
                Assert.Equal(1, asked);
                Click(form, "btnVideoToShare_Click");
                Assert.Equal(2, asked);
            }
            finally
            {
                MessageBoxForm.TestAnswer = null;
                form.Close();
                File.Delete(file);
            }
        }

        [Fact]
        public void SaveFormSavesTheWholeRecordingOrTheSelectedPart()
        {
            var file = MakeVideo(4);
            var dir = FileDirectoryHelper.GetDefaultOutputDirectory();
            var home = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Zenvitor", App.StorageName);
            // Subscribed to the static GetClipTime event, this handler answers every range query.
            // With all it gives start 0 ms and length 4000 ms. Otherwise it gives start 1000 ms
            // and length 2000 ms, so a saved part should last 2 s. time is the clip length in
            // seconds.
            FileSaveNewForm.GetClipTimeHandler selection = (out long s, out long d, bool all, out double time) =>
            {
                time = 4;
                s = all ? 0 : 1000;
                d = all ? 4000 : 2000;
            };
            FileSaveNewForm.GetClipTime += selection;
            // Yes is given to any prompt that the save raises.
            MessageBoxForm.TestAnswer = text => DialogResult.Yes;
            string saved = null;
            try
            {
                // The whole video keeps the recording's name; a part is named by date and time.
                // Both go into the default output folder, <home>\Zenvitor\<product>\.
                saved = Path.Combine(home, Path.GetFileName(Save(file, dir, false, "^" + Regex.Escape(Path.GetFileNameWithoutExtension(file)) + "$")));
                // ffprobe's duration in seconds is compared to one decimal place.
                Assert.Equal(4.0, ProbeDuration(saved), 1);
                File.Delete(saved);
                // The pattern means eight digits, an underscore and six digits.
                saved = Path.Combine(home, Path.GetFileName(Save(file, dir, true, @"^\d{8}_\d{6}$")));
                Assert.Equal(2.0, ProbeDuration(saved), 1);
            }
            finally
            {
                // The handler is unsubscribed so that later save forms in other tests do not get
                // this fixed range.
                FileSaveNewForm.GetClipTime -= selection;
                MessageBoxForm.TestAnswer = null;
                File.Delete(file);
                if (saved != null)
                {
                    File.Delete(saved);
                }
            }
        }

        [Fact]
        public void UploadPutsTheFileIntoTheCloudAndShowsItsAddressUnlessTheSpaceIsFull()
        {
            var file = MakeVideo(1);
            try
            {
                // Upload returns the form once it reports Ended, or after 10 s.
                var form = Upload(file);
                Assert.Equal(UploadStatus.Success, form.Status);
                Assert.StartsWith(CloudUploader.PlayUrlPrefix, form.txtUrl.Text);
                // Cutting PlayUrlPrefix off the shown address and adding .mp4 gives the stored
                // file under StorageDir. That file must hold the same bytes as the clip.
                var stored = Path.Combine(CloudUploader.StorageDir, form.txtUrl.Text.Substring(CloudUploader.PlayUrlPrefix.Length) + ".mp4");
                Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(stored));
                File.Delete(stored);
                form.Close();

                // With zero capacity even a 1 s clip does not fit, so the second upload ends with
                // SpaceFull.
                CloudUploader.Capacity = 0;
                form = Upload(file);
                Assert.Equal(UploadStatus.SpaceFull, form.Status);
            }
            finally
            {
                // This restores 2 GiB, that is 2147483648 bytes. The L keeps the product in long,
                // because 2³¹ does not fit in int.
                CloudUploader.Capacity = 2L * 1024 * 1024 * 1024;
                File.Delete(file);
            }
        }

        [Fact]
        public void WebUploadPostsTheRecordingToTheGivenAddressAndDeletesItWhenAsked()
        {
            var file = MakeVideo(1);
            var bytes = File.ReadAllBytes(file);
            // Random.Next's upper bound is exclusive, so the port lies between 20000 and 39999.
            int port = new Random().Next(20000, 40000);
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/upload/");
            listener.Start();
            AppConfig.OutputSaveUrl = "http://127.0.0.1:" + port + "/upload/";
            // This flag makes the publisher delete the local recording once it has been sent, as
            // the File.Exists check below expects.
            AppConfig.OutputDelLocalFile = true;
            try
            {
                var publisher = new WebUploadPublisher { OrignalFilePath = file };
                // Publish must return before the request is answered, because this same thread
                // then takes it. GetContext blocks until the POST arrives.
                publisher.Publish(null);
                var context = listener.GetContext();
                var body = new MemoryStream();
                context.Request.InputStream.CopyTo(body);
                // The response is closed only after the whole body has been read. The upload task
                // then gets up to 10 s to finish and remove the file.
                context.Response.Close();
                publisher.UploadTask.Wait(10000);

                Assert.Equal("POST", context.Request.HttpMethod);
                Assert.Contains("multipart/form-data", context.Request.ContentType);
                // A multipart body wraps the file in boundary and header lines, so it is longer
                // than the file itself.
                Assert.True(body.Length > bytes.Length);
                Assert.False(File.Exists(file));
            }
            finally
            {
                listener.Stop();
                AppConfig.OutputDelLocalFile = false;
                AppConfig.OutputSaveUrl = "";
                File.Delete(file);
            }
        }

        [Fact]
        public void ThePlayButtonDoesNothingWhileNoVideoIsLoaded()
        {
            var form = new VideoPlayForm { Independent = true };
            try
            {
                form.Show();
                Click(form, "btnPlay_Click");
                // With no VideoFile set, the videoPlayer field stays null. The click must neither
                // create a player nor throw.
                Assert.Null(Field<VideoPlayer>(form, "videoPlayer"));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void ToolTipsShowAndHideAfterTheirDelays()
        {
            // The checks treat both delays as about 2 s. Nothing may appear within the first
            // second, but it must appear within the next three.
            var tip = new AutoShowToolTipForm { ShowDelay = 2, HideDelay = 2 };
            int shown = 0;
            // OnShowTime only notifies. The handler counts the call and places the tip itself
            // through ShowAt.
            tip.OnShowTime += () => { shown++; tip.ShowAt(BaseForms.NoActiveShadowedForm.LocationReference.TopLeft, new System.Drawing.Point(100, 100), null); };
            try
            {
                tip.StartShow();
                WaitFor(() => false, 1000);
                Assert.Equal(0, shown);
                Assert.True(WaitFor(() => shown == 1, 3000));

                tip.StartHide();
                WaitFor(() => false, 1000);
                Assert.True(tip.Visible);
                // StartHide likewise keeps the tip visible for the first second and hides it
                // within the next three.
                Assert.True(WaitFor(() => !tip.Visible, 3000));
            }
            finally
            {
                tip.Close();
            }
        }

        [Fact]
        public void AFailedPublishIsShownAsAnErrorAndNotAsFinished()
        {
            string told = null;
            bool finished = false;
            MessageBoxForm.TestAnswer = text => { told = text; return DialogResult.OK; };
            try
            {
                // PublishImp of FailingPublisher throws. Publish must report the exception's
                // message in a message box and must not raise PublishFinished.
                var publisher = new FailingPublisher();
                publisher.PublishFinished += (p, state) => finished = true;
                publisher.Publish(null);
                Assert.Equal("disk full", told);
                Assert.False(finished);
            }
            finally
            {
                MessageBoxForm.TestAnswer = null;
            }
        }

        [Fact]
        public void TheClosedSpaceFullDialogNoLongerTakesLanguageChanges()
        {
            AppConfig.AppLanguage = "English";
            Form shown = null;
            // The timer keeps a reference to the upgrade dialog in shown and closes it. A closed
            // form's Text can still be read afterwards.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f is FileUplaodUpgradeForm)
                    {
                        shown = f;
                        f.Close();
                        break;
                    }
                }
            };
            timer.Start();
            var menu = new ToolStripMenuItem();
            var appInfo = CommInfo.AppInfo;
            try
            {
                // ShowUploadVideo returns only after the timer has closed the dialog, so shown is
                // set from here on.
                FileUplaodUpgradeForm.ShowUploadVideo(null, "");
                Assert.Equal("Upload", shown.Text);

                // The common library's texts follow its app info, which the program renews first.
                CommInfo.AppInfo = new CommAppInfo { Language = "Deutsch" };
                // LoadUILangItems fills the menu with language items. As the assert below shows,
                // clicking the first one switches AppConfig.AppLanguage to Deutsch.
                LanguageHelper.LoadUILangItems(menu);
                menu.DropDownItems[0].PerformClick();
                Assert.Equal("Deutsch", AppConfig.AppLanguage);
                // The closed dialog's title must still be the English text after the switch.
                Assert.Equal("Upload", shown.Text);
            }
            finally
            {
                // The shared app info and language are restored so that later tests start in
                // English.
                timer.Dispose();
                CommInfo.AppInfo = appInfo;
                AppConfig.AppLanguage = "English";
            }
        }

        [Fact]
        public void AFileSentToTheRecycleBinIsGone()
        {
            var file = Path.GetTempFileName();
            try
            {
                // GetTempFileName has already created the empty file. RemoveFileToRecylebin
                // returns 0 when the move works.
                Assert.Equal(0, FileManager.RemoveFileToRecylebin(file));
                Assert.False(File.Exists(file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// Every Publish call on this publisher fails with an IOException whose message is "disk
        /// full".
        /// </summary>
        private class FailingPublisher : VideoPublisher
        {
            protected override void PublishImp()
            {
                throw new IOException("disk full");
            }
        }

        /// <summary>
        /// Builds the save form, checks the proposed name against titlePattern, targets dir as MP4
        /// and clicks Save. SavedFilePath is read right after PerformClick, so the save must finish
        /// within the click. The same path must be shown in txtSavedPath.
        /// </summary>
        private static string Save(string file, string dir, bool useSelection, string titlePattern)
        {
            var form = new FileSaveNewForm(file, useSelection);
            try
            {
                Assert.Matches(titlePattern, form.txtName.Text);
                form.txtFolder.Text = dir;
                form.cboFormat.SelectedItem = "MP4";
                form.Show();
                form.btnSave.PerformClick();
                Assert.NotNull(form.SavedFilePath);
                Assert.Equal(form.SavedFilePath, form.txtSavedPath.Text);
                return form.SavedFilePath;
            }
            finally
            {
                form.Close();
            }
        }

        private static VideoUploadingForm Upload(string file)
        {
            // The form is returned whether it ended or the 10 s wait ran out, and the callers then
            // check Status.
            var form = new VideoUploadingForm(file, true);
            form.Show();
            WaitFor(() => form.Ended, 10000);
            return form;
        }

        private static string MakeVideo(int seconds, string size = "320x240")
        {
            var file = Path.Combine(Path.GetTempPath(), "rec_" + Guid.NewGuid().ToString("N") + ".mp4");
            // ffmpeg's lavfi testsrc source draws a test pattern of the given length and size at
            // 25 frames per second, encoded as MPEG-4 into a file with a unique GUID name. In the
            // format string, {0} is the seconds, {1} the file and {2} the size.
            Run("ffmpeg", string.Format("-v error -f lavfi -i testsrc=duration={0}:size={2}:rate=25 -c:v mpeg4 \"{1}\"", seconds, file, size));
            return file;
        }

        private static double ProbeDuration(string file)
        {
            // csv=p=0 prints only the bare duration value. It is parsed with the invariant culture
            // so that the decimal point works under any locale.
            return double.Parse(Run("ffprobe", "-v error -show_entries format=duration -of csv=p=0 \"" + file + "\""), CultureInfo.InvariantCulture);
        }

        private static void Mouse(Control c, string method, int x)
        {
            // A left-button event at x, at the control's vertical middle, is passed to the
            // protected handler named by method.
            Call(c, method, new MouseEventArgs(MouseButtons.Left, 1, x, c.Height / 2, 0));
        }
    }
}
