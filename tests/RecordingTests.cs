/*
 * Records real clips end to end and inspects them with ffprobe and ffmpeg. The constructor resets
 * the recorder and the shared AppConfig to a silent MP4 recording with fixed Ctrl+Alt+F1 to F4
 * hotkeys and a signed-out account. It then opens a prepare toolbar, joined to this class's region
 * frame and webcam preview, on a 320×240 region at 100,100. Most tests go through Record. Record
 * starts a recording and waits for Rec.Status to become Running, pumps messages and runs an
 * optional check mid-recording. It then stops, waits for Null and returns the newest file in the
 * temporary recording folder. Probe and Frame read size, duration, audio and single pictures from
 * that file. Dispose cancels any recording still running and deletes each file Record collected.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Zenvitor.CommUtilities;
using Zenvitor.Utils.Record;
using static Zenvitor.OnlineRecorder.Tests.TestHelpers;

namespace Zenvitor.OnlineRecorder.Tests
{
    /// <summary>
    /// The recording jobs as the program joins them: the prepare toolbar with its region frame,
    /// RecordHelper, the record classes and the main window's tray items and hotkeys. The files
    /// are checked with ffprobe/ffmpeg.
    /// </summary>
    public class RecordingTests : IDisposable
    {
        /// <summary>
        /// The region is in screen pixels. Screen coordinates are shifted by its X and Y to find
        /// them in the video.
        /// </summary>
        static readonly Rectangle Region = new Rectangle(100, 100, 320, 240);
        readonly RecordPrepareForm prepare = new RecordPrepareForm();
        readonly RegionSelectForm frame = new RegionSelectForm();
        readonly WebcamPreviewForm camera = new WebcamPreviewForm();
        /// <summary>
        /// These are the paths Record returned, deleted in Dispose.
        /// </summary>
        readonly System.Collections.Generic.List<string> files = new System.Collections.Generic.List<string>();

        public RecordingTests()
        {
            RecordEnv.InitRecorder();
            AppConfig.RecShowHotkeyReminder = false;
            AppConfig.RecShowCountdown = false;
            AppConfig.RecShowRecordingToolbar = true;
            AppConfig.OutputVideoFileFormat = "MP4";
            AppConfig.RecAudioInput = "None";
            AppConfig.HotkeyEnabled = true;
            AppConfig.HotkeyRecStart = "Ctrl+Alt+F1";
            AppConfig.HotkeyRecStop = "Ctrl+Alt+F2";
            AppConfig.HotkeyRecPauseResume = "Ctrl+Alt+F3";
            AppConfig.HotkeyRecToolbarShowHide = "Ctrl+Alt+F4";
            // Signed out with no paid plan, the free tier's watermark and 181 s limit apply unless
            // a test changes this state.
            Account.SetStateForTest(false, false);
            prepare.RelatedRegionSelForm = frame;
            prepare.RelatedWebcamPreviewForm = camera;
            prepare.RecMode = RecordMode.Screen;
            prepare.ShowForm(true);
            // The region is set on the frame after ShowForm, so the toolbar starts with this exact
            // rectangle.
            frame.SelectedRegion = Region;
        }

        public void Dispose()
        {
            // A test that failed mid-recording leaves Rec busy. Cancelling and waiting up to 5 s
            // lets the next test start, because a second start is refused while one is running.
            if (Rec.Status != enumRecStatus.Null)
            {
                RecordHelper.CancelRecording();
                WaitFor(() => Rec.Status == enumRecStatus.Null, 5000);
            }
            Account.SetStateForTest(false, false);
            prepare.Close();
            frame.Close();
            camera.Close();
            files.ForEach(File.Delete);
        }

        static void Pump(int ms)
        {
            // A never-true predicate makes WaitFor pump messages for ms.
            WaitFor(() => false, ms);
        }

        /// <summary>
        /// Starts through the prepare toolbar's Start (or the given action), records for ms, stops
        /// with the given action and gives the finished file.
        /// </summary>
        string Record(Action start, int ms, Action stop, Action whileRecording = null)
        {
            // The newest file is noted before starting, so that after stopping the assert can tell
            // that a new recording arrived.
            string before = Latest();
            start();
            Assert.True(WaitFor(() => Rec.Status == enumRecStatus.Running, 10000), "recording did not start");
            Assert.True(RecordHelper.IsRecording);
            Pump(ms);
            if (whileRecording != null)
            {
                whileRecording();
            }
            stop();
            // The wait after stop is longer than the one for the start, since the file must be
            // fully written before Status returns to Null.
            Assert.True(WaitFor(() => Rec.Status == enumRecStatus.Null, 20000), "recording did not end");
            string file = Latest();
            Assert.NotEqual(before, file);
            files.Add(file);
            return file;
        }

        static string Latest()
        {
            var dir = new DirectoryInfo(RecordHelper.RecordFileSavedTempDir);
            // The newest file is chosen by last write time. The result is null when the folder is
            // missing or empty.
            return dir.Exists ? dir.GetFiles().OrderBy(f => f.LastWriteTimeUtc).Select(f => f.FullName).LastOrDefault() : null;
        }

        /// <summary>ffprobe's width, height, duration (s) and whether there is an audio stream.</summary>
        static Tuple<Size, double, bool> Probe(string file)
        {
            // default=nw=1 prints plain key=value lines without section headers. The first width=
            // and height= lines give the size, and the format section gives the duration. Trim
            // drops any trailing carriage return. Any codec_type=audio line means an audio stream.
            string[] lines = Run("ffprobe", "-v error -show_entries stream=codec_type,width,height:format=duration -of default=nw=1 \"" + file + "\"").Split('\n');
            Func<string, string> value = key => lines.Where(l => l.StartsWith(key + "=")).Select(l => l.Substring(key.Length + 1).Trim()).FirstOrDefault();
            return Tuple.Create(new Size(int.Parse(value("width")), int.Parse(value("height"))),
                double.Parse(value("duration"), System.Globalization.CultureInfo.InvariantCulture),
                lines.Any(l => l.Trim() == "codec_type=audio"));
        }

        /// <summary>The first picture ffmpeg gives for the arguments (input, seek, filter).</summary>
        static Bitmap Frame(string args)
        {
            // The fixed temp name is overwritten through -y. The bitmap is built from an in-memory
            // copy, so the PNG can be deleted while the image is still in use.
            string png = Path.Combine(Path.GetTempPath(), "testframe.png");
            Run("ffmpeg", "-v error -y " + args + " -frames:v 1 \"" + png + "\"");
            var image = new Bitmap(new MemoryStream(File.ReadAllBytes(png)));
            File.Delete(png);
            return image;
        }

        static void Hotkey(int id)
        {
            // As Windows delivers a registered hotkey: WM_HOTKEY to the main window.
            Call(AppMainForm.Instance, "WndProc", Message.Create(AppMainForm.Instance.Handle, 0x0312, (IntPtr)id, IntPtr.Zero));
        }

        static RecordControlForm Toolbar()
        {
            // This is the most recently opened recording toolbar, or null when none is open.
            return Application.OpenForms.OfType<RecordControlForm>().LastOrDefault();
        }

        [Fact]
        public void RegionRecordingFromStartToToolbarStopHasTheRegionsSizeDurationAndWatermark()
        {
            var sw = new Stopwatch();
            // The stopwatch starts after StartRec returns and stops after the stop click, so it
            // brackets the recording. The file may be up to 0.8 s shorter and 0.3 s longer.
            string file = Record(() => { prepare.StartRec(); sw.Start(); }, 2000, () => { Click(Toolbar(), "btnStopRec_Click"); sw.Stop(); });

            Assert.StartsWith(RecordHelper.RecordFileSavedTempDir, file);
            var info = Probe(file);
            Assert.Equal(Region.Size, info.Item1);
            Assert.InRange(info.Item2, sw.Elapsed.TotalSeconds - 0.8, sw.Elapsed.TotalSeconds + 0.3);
            // There is no audio stream, because the constructor set RecAudioInput to None.
            Assert.False(info.Item3);
            // The free tier's watermark sits in the frame where the recorder was told to put it.
            Rectangle mark = WatermarkHelper.CalcWatermarkImageBounds(Region.Size, ResMgr.Table.LogoPrint);
            using (var frameImage = Frame("-ss 1 -i \"" + file + "\""))
            using (var logo = new Bitmap(ResMgr.Table.LogoPrint))
            {
                // The logo's centre pixel is compared with the frame pixel at the centre of the
                // computed bounds, one second in. For example, want (200,30,30) and got
                // (190,40,25) sum to 10+10+5 = 25, within the 60 that allows for codec loss.
                Color want = logo.GetPixel(logo.Width / 2, logo.Height / 2);
                Color got = frameImage.GetPixel(mark.X + mark.Width / 2, mark.Y + mark.Height / 2);
                Assert.InRange(Math.Abs(want.R - got.R) + Math.Abs(want.G - got.G) + Math.Abs(want.B - got.B), 0, 60);
            }
        }

        [Fact]
        public void TheCountdownShowsGoOnTheScreenAndIsNotInTheRecordingsFirstFrame()
        {
            AppConfig.RecShowCountdown = true;
            // What is on the screen in the region from before the countdown until after the start, as
            // another program sees it.
            string seen = Path.Combine(Path.GetTempPath(), "countdown.mkv");
            string file;
            // x11grab reads the display named by DISPLAY at offset Region.X,Region.Y, for 6 s at
            // 20 fps, losslessly in ffv1, alongside the recording. In the format string, {0} and
            // {1} are the size, {2} the display, {3} and {4} the offset and {5} the output file.
            using (var grab = Process.Start(new ProcessStartInfo("ffmpeg", string.Format("-v error -y -f x11grab -framerate 20 -video_size {0}x{1} -i {2}+{3},{4} -t 6 -c:v ffv1 \"{5}\"",
                Region.Width, Region.Height, Environment.GetEnvironmentVariable("DISPLAY"), Region.X, Region.Y, seen)) { UseShellExecute = false }))
            {
                // The recording runs while the grab is still capturing. WaitForExit then lets the
                // 6 s capture end before its file is read.
                file = Record(prepare.StartRec, 1000, RecordHelper.StopRecording);
                grab.WaitForExit();
            }

            // changed samples every second pixel in both directions and counts the points whose
            // summed RGB difference is above 90. For 320×240 that is 160×120 = 19200 samples, of
            // which at most 5 may differ.
            Func<Bitmap, Bitmap, int> changed = (a, b) => (from x in Enumerable.Range(0, a.Width / 2) from y in Enumerable.Range(0, a.Height / 2)
                let p = a.GetPixel(x * 2, y * 2) let q = b.GetPixel(x * 2, y * 2)
                where Math.Abs(p.R - q.R) + Math.Abs(p.G - q.G) + Math.Abs(p.B - q.B) > 90 select 1).Count();
            // The first frame is the screen as it is while recording: no card is left in it.
            using (var first = Frame("-i \"" + file + "\""))
            using (var later = Frame("-i \"" + file + "\" -vf \"select='eq(n\\,10)'\""))
            {
                Assert.InRange(changed(first, later), 0, 5);
            }
            // "GO!" is drawn in red.
            string frames = Path.Combine(Path.GetTempPath(), "countdownframes");
            Directory.CreateDirectory(frames);
            // Every grabbed frame is scaled to 160 pixels wide, with its height keeping the aspect
            // ratio, and saved as numbered PNGs.
            Run("ffmpeg", "-v error -y -i \"" + seen + "\" -vf scale=160:-1 \"" + Path.Combine(frames, "%03d.png") + "\"");
            // A frame counts as showing GO when more than 20 of its pixels are strongly red, that
            // is R above 200 with G and B below 120.
            Func<string, bool> showsGo = png =>
            {
                using (var image = new Bitmap(png))
                {
                    return (from x in Enumerable.Range(0, image.Width) from y in Enumerable.Range(0, image.Height)
                            let c = image.GetPixel(x, y) where c.R > 200 && c.G < 120 && c.B < 120 select 1).Count() > 20;
                }
            };
            bool goSeen = Directory.GetFiles(frames).Any(showsGo);
            // The folder is removed before the assert, so a failing check leaves no frames behind.
            Directory.Delete(frames, true);
            Assert.True(goSeen);
            File.Delete(seen);
        }

        [Fact]
        public void HotkeysStartPauseResumeHideAndStopOneFileWithoutThePausedTime()
        {
            // The hotkeys from the constructor's settings are applied before any WM_HOTKEY message
            // is sent.
            AppMainForm.UpdateHotkeys(null);
            var sw = new Stopwatch();
            // sw measures only running time. It is stopped for the 2 s pause and restarted on
            // resume, so the file's length must match the running time, not the wall time.
            string file = Record(() => { Hotkey(1); sw.Start(); }, 1200, () => { Hotkey(2); sw.Stop(); }, () =>
            {
                Assert.True(WaitFor(() => RecordHelper.CurRecord.ToolbarVisible, 3000));
                // Hiding through the hotkey takes effect at once. The tray menu's show item then
                // brings the toolbar back.
                Hotkey(4);
                Assert.False(RecordHelper.CurRecord.ToolbarVisible);
                Click(AppMainForm.Instance, "tsmiShowRecToolbar_Click");
                Assert.True(RecordHelper.CurRecord.ToolbarVisible);

                Hotkey(3);
                Assert.True(WaitFor(() => Rec.Status == enumRecStatus.Paused, 5000));
                sw.Stop();
                Pump(2000);
                Hotkey(3);
                Assert.True(WaitFor(() => Rec.Status == enumRecStatus.Running, 5000));
                sw.Start();
                Pump(1200);
            });

            double seconds = Probe(file).Item2;
            // The paused 2 s must be absent, allowing up to 1.0 s less and 0.3 s more than the
            // running time.
            Assert.InRange(seconds, sw.Elapsed.TotalSeconds - 1.0, sw.Elapsed.TotalSeconds + 0.3);
        }

        [Fact]
        public void FullScreenRecordingStoppedFromTheTrayMenuHasTheScreensSize()
        {
            // The prepare toolbar is switched to the whole primary screen, whose size the file
            // must then have.
            prepare.SelectFullScreen();
            string file = Record(prepare.StartRec, 1000, () => Click(AppMainForm.Instance, "tsmiStopRec_Click"));

            Assert.Equal(Screen.PrimaryScreen.Bounds.Size, Probe(file).Item1);
        }

        [Fact]
        public void WebcamRecordingHasTheCamerasFrameSize()
        {
            prepare.RecMode = RecordMode.Webcam;
            // The preview fills SelectedDevicePropterty once a camera is open. Its FrameSize is
            // read before recording, because the file must match it.
            Assert.True(WaitFor(() => camera.SelectedDevicePropterty != null, 5000));
            Size frameSize = camera.SelectedDevicePropterty.FrameSize;
            string file = Record(prepare.StartRec, 1000, RecordHelper.StopRecording);

            Assert.Equal(frameSize, Probe(file).Item1);
        }

        [Fact]
        public void TheChosenAudioInputDecidesTheAudioStream()
        {
            AppConfig.RecAudioInput = "Both";
            // Each input setting is checked on its own 800 ms recording.
            Assert.True(Probe(Record(prepare.StartRec, 800, RecordHelper.StopRecording)).Item3);

            AppConfig.RecAudioInput = "None";
            Assert.False(Probe(Record(prepare.StartRec, 800, RecordHelper.StopRecording)).Item3);
        }

        [Fact]
        public void AfterSwitchingToWebcamAndBackOneConfirmDialogShowsAndBackCancelsTheStart()
        {
            // Switching to webcam and back, then turning on the hotkey reminder, sets up a start
            // that shows a confirm dialog.
            prepare.RecMode = RecordMode.Webcam;
            prepare.RecMode = RecordMode.Screen;
            AppConfig.RecShowHotkeyReminder = true;
            // The set counts distinct dialog instances, so one dialog that stays open across
            // several ticks counts once.
            var dialogs = new System.Collections.Generic.HashSet<RecConfirmForm>();
            bool forced = false;
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            int ticks = 0;
            // StartRec blocks in the dialog's modal loop, where the timer still ticks every 300
            // ms. Ticks 1 to 4 with a dialog press Back. From the fifth, the dialog is closed
            // directly and forced is set.
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<RecConfirmForm>().FirstOrDefault();
                if (dialog == null)
                {
                    return;
                }
                dialogs.Add(dialog);
                if (++ticks < 5)
                {
                    Click(dialog, "btnBack_Click");
                }
                else
                {
                    // The dialog did not close by its own result: close it so the test can fail.
                    forced = true;
                    dialog.DoClose();
                }
            };
            timer.Start();
            prepare.StartRec();
            // The timer is disposed once StartRec returns, so no tick can fire during a later
            // test.
            timer.Dispose();

            Assert.False(forced);
            // Back must end the start with exactly one dialog, and leave the toolbar and region
            // frame showing.
            Assert.Single(dialogs);
            Assert.False(RecordHelper.IsRecording);
            Assert.Equal(enumRecStatus.Null, Rec.Status);
            Assert.True(prepare.Visible);
            Assert.True(frame.Visible);
        }

        [Fact]
        public void TheToolbarsVolumeSliderSetsTheMicrophonesVolume()
        {
            AppConfig.RecAudioInput = "Microphone";
            try
            {
                Record(prepare.StartRec, 300, RecordHelper.StopRecording, () =>
                {
                    Assert.True(WaitFor(() => RecordHelper.CurRecord.ToolbarVisible, 3000));
                    // The slider is read from the toolbar's private field and must be enabled when
                    // a microphone is recorded.
                    var slider = Field<Controls.VolumeHCtrl>(Toolbar(), "volumeHCtrl");
                    Assert.True(slider.Enabled);
                    // Setting Value to 30 must change the recording device's volume at once and
                    // leave playback at 100.
                    slider.Value = 30;
                    Assert.Equal(30, RecAudio.VolumeGet(enumAudioDeviceType.Recording));
                    Assert.Equal(100, RecAudio.VolumeGet(enumAudioDeviceType.Playback));
                });
            }
            finally
            {
                // The microphone volume is a system setting that outlives the test, so it is reset
                // to 100.
                RecAudio.VolumeSet(enumAudioDeviceType.Recording, 100);
            }
        }

        [Fact]
        public void TheToolbarsWebcamButtonAddsTheCameraBoxToTheRecordingAndASecondChoiceRemovesIt()
        {
            Rectangle box = Rectangle.Empty;
            string file = Record(prepare.StartRec, 300, RecordHelper.StopRecording, () =>
            {
                Assert.True(WaitFor(() => RecordHelper.CurRecord.ToolbarVisible, 3000));
                var toolbar = Toolbar();
                // The camera box belongs to the toolbar's owner form and is read through its
                // private field.
                var cameraBox = Field<Controls.CameraShowBox>(toolbar.Owner, "cameraShowBox");
                Click(toolbar, "btnWebcam_Click");
                // The first webcam is chosen in the camera list, which must be the only one open.
                Application.OpenForms.OfType<CameraSelectForm>().Single().SelectWebcamItem(RecordEnv.WebCamDevices[0]);
                Assert.True(cameraBox.Visible);
                Assert.NotNull(cameraBox.BackgroundImage);
                // The box's screen rectangle is kept for the frame checks after recording, and the
                // 2.5 s pump gives the video time with the box shown.
                box = cameraBox.RectangleToScreen(cameraBox.ClientRectangle);
                Pump(2500);

                // The first click closes the camera list, the second takes the camera away.
                Click(toolbar, "btnWebcam_Click");
                Assert.Empty(Application.OpenForms.OfType<CameraSelectForm>());
                Click(toolbar, "btnWebcam_Click");
                Assert.False(cameraBox.Visible);
                Assert.Null(cameraBox.BackgroundImage);
                Pump(2000);
            });

            // The camera's colour bars are in the recorded region while the box is shown, and gone after.
            box.Offset(-Region.X, -Region.Y);
            double duration = Probe(file).Item2;
            // colourfulness samples a 9×9 grid at tenths 1 to 9 of the box's width and height. It
            // averages max minus min of R, G and B for each sample, so grey gives 0 and colour
            // bars give large values.
            Func<double, double> colourfulness = at =>
            {
                using (var image = Frame("-ss " + at.ToString(System.Globalization.CultureInfo.InvariantCulture) + " -i \"" + file + "\""))
                {
                    var samples = from x in Enumerable.Range(1, 9) from y in Enumerable.Range(1, 9)
                                  select image.GetPixel(box.X + box.Width * x / 10, box.Y + box.Height * y / 10);
                    return samples.Average(c => Math.Max(c.R, Math.Max(c.G, c.B)) - Math.Min(c.R, Math.Min(c.G, c.B)));
                }
            };
            // The box was shown from about end−4.5 s to end−2 s. So end−3.2 s falls while the bars
            // were shown, and end−0.5 s after they were removed. With a 6.0 s file, that is 2.8 s
            // and 5.5 s.
            Assert.InRange(colourfulness(duration - 3.2), 60, 255);
            Assert.InRange(colourfulness(duration - 0.5), 0, 20);
        }

        [Fact]
        public void MinimisingHidesTheToolbarAndRegionAndTheTrayBringsThemBack()
        {
            // The main window's own toolbar and region frame, joined as AppMainForm.OnLoad joins them.
            var app = AppMainForm.Instance;
            // The main window's own toolbar, region frame and preview are read from private
            // fields, instead of this class's set.
            var appPrepare = Field<RecordPrepareForm>(app, "recPrepareForm");
            var appFrame = Field<RegionSelectForm>(app, "regionSelectForm");
            appPrepare.RelatedRegionSelForm = appFrame;
            appPrepare.RelatedWebcamPreviewForm = Field<WebcamPreviewForm>(app, "camPreViewForm");
            appPrepare.RecMode = RecordMode.Screen;
            // StartOver shows the prepare toolbar and region frame, as the first assert checks.
            app.StartOver();
            try
            {
                Assert.True(appPrepare.Visible && appFrame.Visible);
                Click(appPrepare, "btnMinimize_Click");
                Assert.False(appPrepare.Visible || appFrame.Visible);
                // A left click on the tray icon is delivered straight to its handler.
                Call(app, "notifyIcon_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.True(appPrepare.Visible && appFrame.Visible);

                Click(appPrepare, "btnMinimize_Click");
                Assert.False(appPrepare.Visible || appFrame.Visible);
                Click(app, "tsmiShowMain_Click");
                Assert.True(appPrepare.Visible && appFrame.Visible);
            }
            finally
            {
                appPrepare.Hide();
                appFrame.Hide();
                // Mono keeps the balloon tip's window after it times out and closes it again when the
                // tray icon is finalised, once X is gone: the icon is hidden here as at exit.
                var icon = Field<NotifyIcon>(app, "notifyIcon");
                icon.Visible = false;
                icon.Visible = true;
            }
        }

        [Fact]
        public void PresetTextsGiveTheirSizes()
        {
            // A size is read from a WxH pair in the text, with or without parentheses. No pair, or
            // a width too large for int, gives Size.Empty.
            Assert.Equal(new Size(854, 480), RecordEnv.GetPresetRegionSize("YouTube 854x480 (16:9)"));
            Assert.Equal(new Size(1600, 900), RecordEnv.GetPresetRegionSize("Full screen(1600x900)"));
            Assert.Equal(Size.Empty, RecordEnv.GetPresetRegionSize("Custom"));
            Assert.Equal(Size.Empty, RecordEnv.GetPresetRegionSize("99999999999x2"));
        }

        [Fact]
        public void OutputPathIsANewFileInTheTemporaryFolderWithTheFormatsExtension()
        {
            AppConfig.OutputVideoFileFormat = "AVI";
            // An empty format falls back to AppConfig.OutputVideoFileFormat, here AVI giving .avi,
            // while an explicit GIF gives .gif.
            string first = RecordHelper.GetDefaultOutputFilePath("");
            Assert.Equal(RecordHelper.RecordFileSavedTempDir, Path.GetDirectoryName(first));
            Assert.Equal(".avi", Path.GetExtension(first));
            Assert.False(File.Exists(first));
            // Once a file exists at the first path, the next call must give a different one.
            File.WriteAllText(first, "");
            try
            {
                string second = RecordHelper.GetDefaultOutputFilePath("GIF");
                Assert.Equal(".gif", Path.GetExtension(second));
                Assert.NotEqual(first, RecordHelper.GetDefaultOutputFilePath(""));
            }
            finally
            {
                File.Delete(first);
            }
        }

        [Fact]
        public void ASecondStartWhileRecordingIsRefusedAndTheFreeTiersLimitsApplyOnlyWhenSignedOut()
        {
            Record(prepare.StartRec, 300, RecordHelper.StopRecording, () =>
            {
                // Signed out: the watermark image and the 181 s limit reach the recorder.
                Assert.NotNull(Rec.Options.WatermarkImage);
                Assert.Equal(enumRecStopType.Duration, Rec.Options.StopType);
                Assert.Equal(181000, Rec.Options.StopForDuration);

                // A second region record built by the factory is refused by
                // RecordHelper.StartRecording and by its own DoRecording while the first recording
                // runs.
                var second = RecordFactory.CreateRecord(enumRecType.Region);
                second.RecOptions.RecordRect = Region;
                Assert.False(RecordHelper.StartRecording(second));
                Assert.False(second.DoRecording());
            });

            // Signed in and paid: neither. (Stopped as at exit: StopAll returns once it has ended.)
            Account.SetStateForTest(true, true);
            Record(prepare.StartRec, 300, () => { RecordHelper.StopAll(); Assert.Equal(enumRecStatus.Null, Rec.Status); }, () =>
            {
                // For a signed-in paid account, no watermark image is set and StopForDuration is
                // 0, where signed out it was 181000.
                Assert.Null(Rec.Options.WatermarkImage);
                Assert.Equal(0, Rec.Options.StopForDuration);
            });
        }
    }
}
