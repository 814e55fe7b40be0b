using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;
using Zenvitor.CommUtilities;

namespace Zenvitor.OnlineRecorder.Tests
{
    public class CommUtilitiesTests
    {
        [Fact]
        public void SettingsRoundTripThroughIniKeepOtherEntriesAndGiveDefaults()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini");
            Ini.IniFilePath = file;
            try
            {
                Assert.Equal(7, Ini.Get("Video", "Bitrate", 7));
                Ini.Write("Video", "Bitrate", 2000);
                Ini.Write("HotKey", "RecStart", "Ctrl+Alt+F1");
                Ini.Write("Video", "Format", "mp4");
                Ini.Write("Video", "Bitrate", 3000);

                Assert.Equal(3000, Ini.Get("Video", "Bitrate", 7));
                Assert.Equal("mp4", Ini.Get("Video", "Format", ""));
                Assert.Equal("Ctrl+Alt+F1", Ini.Get("HotKey", "RecStart", ""));
                Assert.True(Ini.Get("HotKey", "Enabled", true));
                Assert.Equal("none", Ini.Get("Other", "Format", "none"));
                Assert.Equal(5, File.ReadAllLines(file).Length);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void HotkeysParseTheirTextsReportFailedKeysAndDispatchById()
        {
            var ran = new List<string>();
            var hotkeys = new List<HotkeyInfo>
            {
                new HotkeyInfo("RecStart", "", "Ctrl+Alt+F1", () => ran.Add("RecStart")),
                new HotkeyInfo("RecStop", "", "alt + ctrl + F1", () => ran.Add("RecStop")),
                new HotkeyInfo("RecPauseResume", "", "Ctrl+Alt+Nokey", () => ran.Add("RecPauseResume")),
                new HotkeyInfo("RecToolbarShowHide", "", "Shift+F4", () => ran.Add("RecToolbarShowHide")),
            };
            try
            {
                Assert.False(HotkeyHelper.RegisterHotkeys(IntPtr.Zero, hotkeys));
                Assert.Equal("alt + ctrl + F1, Ctrl+Alt+Nokey", HotkeyHelper.GetFailedKeyNames());

                for (int id = 1; id <= 5; id++)
                {
                    var m = Message.Create(IntPtr.Zero, 0x0312, (IntPtr)id, IntPtr.Zero);
                    Assert.Equal(id == 1 || id == 4, HotkeyHelper.HandleMessages(ref m));
                }
                var other = Message.Create(IntPtr.Zero, 0x0100, (IntPtr)1, IntPtr.Zero);
                Assert.False(HotkeyHelper.HandleMessages(ref other));
                Assert.Equal(new[] { "RecStart", "RecToolbarShowHide" }, ran);

                hotkeys.RemoveRange(1, 2);
                Assert.True(HotkeyHelper.RegisterHotkeys(IntPtr.Zero, hotkeys));
                Assert.Equal("", HotkeyHelper.GetFailedKeyNames());
            }
            finally
            {
                HotkeyHelper.UnRegisterHotkeys();
            }
        }

        [Fact]
        public void AccountStaysSignedOutAndUnpaid()
        {
            Assert.False(Account.IsLogined);
            Assert.False(Account.IsVip);
            Assert.True(Account.IsVipExpired);

            CommUtilities.Passport.Passport.Instance.LoginWithToken("uid", "token", false);
            Assert.False(Account.IsLogined);
            Assert.True(Account.IsVipExpired);

            Account.SetStateForTest(true, true);
            try
            {
                Assert.False(Account.IsVipExpired);
                CommUtilities.Passport.Passport.Instance.Logout();
                Assert.False(Account.IsLogined);
                Assert.True(Account.IsVipExpired);
            }
            finally
            {
                Account.SetStateForTest(false, false);
            }
        }
    }
}
