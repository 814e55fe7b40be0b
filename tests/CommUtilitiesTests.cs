/*
 * Checks two parts of the settings layer. Values written to an ini file read back with their
 * types, a second write replaces the first, and other entries stay as they were. The account also
 * stays signed out and unpaid whatever handshake arrives.
 */
using System;
using System.IO;
using Xunit;
using Zenvitor.CommUtilities;

namespace Zenvitor.OnlineRecorder.Tests
{
    public class CommUtilitiesTests
    {
        [Fact]
        public void SettingsRoundTripThroughIniKeepOtherEntriesAndGiveDefaults()
        {
            // A new file name on each run, so no earlier settings can affect the defaults read
            // below.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini");
            Ini.IniFilePath = file;
            try
            {
                // The file does not exist yet, so the read gives back the default 7.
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
                // Five lines: the [Video] and [HotKey] headers and three keys, since the second
                // Bitrate write replaced the 2000.
                Assert.Equal(5, File.ReadAllLines(file).Length);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AccountStaysSignedOutAndUnpaid()
        {
            Assert.False(Account.IsLogined);
            Assert.False(Account.IsVip);
            Assert.True(Account.IsVipExpired);

            // The launcher's sign-in and sign-out handshakes (AppMainForm passes them on).
            ArgumentHelper.ProcessHandshaked("{\"K\":\"Login\",\"V\":{\"uid\":\"uid\",\"identity_token\":\"token\"}}");
            // A login handshake with a uid and token still leaves the account signed out and the
            // VIP expired.
            Assert.False(Account.IsLogined);
            Assert.True(Account.IsVipExpired);

            // Forces a signed-in VIP so the logout handshake has state to clear; the finally
            // resets it so later tests start signed out.
            Account.SetStateForTest(true, true);
            try
            {
                Assert.False(Account.IsVipExpired);
                ArgumentHelper.ProcessHandshaked("{\"K\":\"Logout\"}");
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
