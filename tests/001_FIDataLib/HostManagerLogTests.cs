/*
 * Tests where HostManager puts sync logs and error files by pointing the static
 * LoginUserSessionForDataLib._syncLogFilePath and _isSchedulerSync at a fresh temporary folder.
 * The field initialisers save both statics, and Dispose restores them and deletes the folder, so
 * each test starts from the program's own settings.
 */
using CalroVio.Enums;
using DorbeVio;
using System;
using System.IO;
using Xunit;

namespace Tests.FIDataLib
{
    /// <summary>Where the data library writes its sync logs and error files, by session.</summary>
    public class HostManagerLogTests : IDisposable
    {
        /// <summary>
        /// A Guid names a new folder for each test instance; the trailing separator lets the tests
        /// append names such as "logs" directly.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "fidatalib-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        private readonly bool _oldScheduler = LoginUserSessionForDataLib._isSchedulerSync;
        private readonly string _oldPath = LoginUserSessionForDataLib._syncLogFilePath;

        public void Dispose()
        {
            LoginUserSessionForDataLib._isSchedulerSync = _oldScheduler;
            LoginUserSessionForDataLib._syncLogFilePath = _oldPath;
            if (Directory.Exists(_dir)) Directory.Delete(_dir, true);
        }

        [Fact]
        public void WriteServiceLog_AppendsToTheDaysFileInTheSyncLogFolder()
        {
            LoginUserSessionForDataLib._syncLogFilePath = _dir + "logs";

            HostManager.WriteServiceLog("SP Name :usp_A", "first");
            HostManager.WriteServiceLog("SP Name :usp_B", "second");

            // The expected name joins the log folder, "Synchronization", today's date as
            // dd-MM-yyyy and ".Log.txt"; both calls must land in this one file.
            string file = LoginUserSessionForDataLib._syncLogFilePath + "\\" + "Synchronization" + DateTime.Now.Date.ToString("dd-MM-yyyy") + ".Log.txt";
            string text = File.ReadAllText(file);
            Assert.Contains("SP Name :usp_A\nfirst", text);
            Assert.Contains("SP Name :usp_B\nsecond", text);
        }

        [Fact]
        public void GetBaseDirectoryPathWithFileName_SchedulerUsesSyncFilesUnderLogPath_ElseProgramFolder()
        {
            var host = new HostManager();
            LoginUserSessionForDataLib._syncLogFilePath = _dir;

            LoginUserSessionForDataLib._isSchedulerSync = true;
            string schedulerPath = host.GetBaseDirectoryPathWithFileName("err.xml");
            LoginUserSessionForDataLib._isSchedulerSync = false;
            string interactivePath = host.GetBaseDirectoryPathWithFileName("err.xml");

            // The scheduler path also creates the SyncFiles folder under the log path; interactive
            // use goes under the program's base directory.
            Assert.Equal(_dir + "SyncFiles" + @"\" + "err.xml", schedulerPath);
            Assert.True(Directory.Exists(_dir + "SyncFiles"));
            Assert.Equal(AppDomain.CurrentDomain.BaseDirectory + @"SyncFiles\" + "err.xml", interactivePath);
        }
    }
}
