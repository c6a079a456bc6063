/*
 * Checks the sync helpers against fixed inputs: the release comparison, merging a stored date with
 * a time string, the admin tasks picked for download, the de-duplicated and stamped log rows, the
 * history rows the server lacks, and the key column for each table. Only the release-check test
 * touches shared state, which is the static fields of LoginUserSessionForDataLib. Each instance
 * copies those fields, and Dispose writes them back and deletes the log files. Being in the
 * "Cluster session" collection keeps xUnit from running this class in parallel with other classes
 * that change the same statics.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using global::CalroVio.Enums;
using global::FenlaTra.Helpers;
using Xunit;

namespace Tests.FenlaTra
{
    /// <summary>
    /// What the sync sends: the release check before it starts, the cut-off of a task, the admin
    /// tasks, log rows and history rows it picks, and the key each table's rows are read by.
    /// </summary>
    [Collection("Cluster session")]
    public class SyncRulesTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so these four copies are taken before each
        /// test and put back by Dispose. That keeps the emptied connection strings and the
        /// scheduler flag from reaching other tests.
        /// </summary>
        private readonly string local = LoginUserSessionForDataLib._connectionString;
        private readonly string server = LoginUserSessionForDataLib.ServerConnectionString;
        private readonly bool scheduler = LoginUserSessionForDataLib._isSchedulerSync;
        private readonly string logPath = LoginUserSessionForDataLib._syncLogFilePath;
        /// <summary>
        /// The Guid is written as 32 hex digits without hyphens, so one instance never reads
        /// another's logs. This class never creates the folder itself.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "synclog-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            LoginUserSessionForDataLib._connectionString = local;
            LoginUserSessionForDataLib.ServerConnectionString = server;
            LoginUserSessionForDataLib._isSchedulerSync = scheduler;
            LoginUserSessionForDataLib._syncLogFilePath = logPath;
            // The logs join folder and file with a backslash, which off Windows is part of the file name.
            foreach (string f in Directory.GetFiles(Path.GetTempPath(), Path.GetFileName(folder) + "*"))
                File.Delete(f);
            // Directory.Delete throws on a missing folder, and the folder is missing whenever
            // every log landed beside it in the temp folder.
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        [Fact]
        public void Release_check_passes_only_for_the_same_known_release()
        {
            // Identical text passes and any difference fails. Two empty strings also fail, so a
            // release that was never read never counts as a match.
            Assert.True(Sync_Validate_ReleaseNo.IsSameRelease("2253.2", "2253.2"));
            Assert.False(Sync_Validate_ReleaseNo.IsSameRelease("2253.2", "2253.3"));
            Assert.False(Sync_Validate_ReleaseNo.IsSameRelease(string.Empty, string.Empty));
        }

        [Fact]
        public void Release_check_refuses_when_the_databases_cannot_be_read_and_logs_why_under_the_scheduler()
        {
            // With both connection strings empty, neither release number can be read. The
            // scheduler flag and the log path then send the refusal to a log under the test
            // folder's name.
            LoginUserSessionForDataLib._connectionString = string.Empty;
            LoginUserSessionForDataLib.ServerConnectionString = string.Empty;
            LoginUserSessionForDataLib._isSchedulerSync = true;
            LoginUserSessionForDataLib._syncLogFilePath = folder;

            Assert.False(new Sync_Validate_ReleaseNo().ValidateAppandServerDBReleaseNoIsEquals());
            // Every temp file whose name begins with the folder's name is read and joined. The
            // message is found whether it landed inside the folder or in a backslash-joined file
            // name.
            Assert.Contains("are not equal", string.Concat(Directory.GetFiles(Path.GetTempPath(), Path.GetFileName(folder) + "*").Select(File.ReadAllText)));
        }

        [Fact]
        public void Cut_off_adds_the_time_to_a_bare_date_and_a_missing_date_syncs_everything()
        {
            // A midnight date takes the whole time string, milliseconds included. A date that
            // already holds a time keeps that time and ignores the string. Text that doesn't parse
            // as a time leaves the bare date, and DBNull, a missing date, gives FirstSyncDate.
            Assert.Equal(new DateTime(2024, 3, 5, 14, 30, 0, 123), Sync_Helper.CombineDateAndTime(new DateTime(2024, 3, 5), "14:30:00.123"));
            Assert.Equal(new DateTime(2024, 3, 5, 9, 0, 0), Sync_Helper.CombineDateAndTime(new DateTime(2024, 3, 5, 9, 0, 0), "14:30:00"));
            Assert.Equal(new DateTime(2024, 3, 5), Sync_Helper.CombineDateAndTime(new DateTime(2024, 3, 5), "later"));
            Assert.Equal(Sync_Helper.FirstSyncDate, Sync_Helper.CombineDateAndTime(DBNull.Value, "14:30:00"));
        }

        /// <summary>
        /// DataRowCollection.Add maps values by column position, so each row array must list the
        /// menu item id, then the date, then the time.
        /// </summary>
        private static DataTable Tasks(params object[][] rows)
        {
            var dt = new DataTable();
            dt.Columns.Add("MenuItemId", typeof(int));
            dt.Columns.Add("LastUpdatedDate", typeof(DateTime));
            dt.Columns.Add("LastUpdatedTime", typeof(string));
            foreach (var r in rows)
                dt.Rows.Add(r);
            return dt;
        }

        [Fact]
        public void Admin_tasks_download_when_missing_locally_or_newer_on_the_server()
        {
            var day = new DateTime(2024, 3, 5);
            var serverTasks = Tasks(
                new object[] { 1, day, "10:00:00" },
                new object[] { 2, day, "10:00:00" },
                new object[] { 3, day, "10:00:00" },
                new object[] { 4, day, "10:00:00" });
            // Task 1 is missing locally and task 2 is a second older, so both download. Task 3
            // matches exactly and stays. Task 4's time is earlier than the server's but its date
            // is a day later, which shows that date and time are compared together.
            var localTasks = Tasks(
                new object[] { 2, day, "09:59:59" },
                new object[] { 3, day, "10:00:00" },
                new object[] { 4, day.AddDays(1), "08:00:00" });

            var picked = Infinity_Down_AdminData_Helper.GetTasksToDownload(serverTasks, localTasks).Select(r => (int)r["MenuItemId"]);

            Assert.Equal(new[] { 1, 2 }, picked);
        }

        [Fact]
        public void Uploaded_log_rows_keep_one_row_a_key_stamped_with_the_run()
        {
            var log = new DataTable();
            log.Columns.Add("TransId", typeof(long));
            log.Columns.Add("CreatedDate", typeof(DateTime));
            log.Columns.Add("CreatedTime", typeof(string));
            log.Columns.Add("Note", typeof(string));
            log.Rows.Add(7L, new DateTime(2024, 1, 1), "08:00:00", "first");
            log.Rows.Add(5L, new DateTime(2024, 1, 2), "08:00:00", "other");
            log.Rows.Add(7L, new DateTime(2024, 1, 3), "08:00:00", "again");
            var run = new DateTime(2024, 3, 5);

            // Of the two rows keyed 7, only "first" is kept and "again" is dropped. Every kept row
            // gets the run date and the time string in the named date and time columns.
            var stamped = Sync_Helper.StampLogRows(log, "TransId", "CreatedDate", "CreatedTime", run, "14:30:00.123");

            Assert.Equal(new[] { "first", "other" }, stamped.Rows.Cast<DataRow>().Select(r => (string)r["Note"]));
            Assert.All(stamped.Rows.Cast<DataRow>(), r =>
            {
                Assert.Equal(run, r["CreatedDate"]);
                Assert.Equal("14:30:00.123", r["CreatedTime"]);
            });
            // The source still holds all three rows, so the stamping works on a copy and leaves
            // the input unchanged.
            Assert.Equal(3, log.Rows.Count);
        }

        [Fact]
        public void History_rows_go_up_unless_the_server_holds_the_same_voucher_date_and_time()
        {
            var rows = new DataTable();
            rows.Columns.Add("TransId", typeof(long));
            rows.Columns.Add("EditedDate", typeof(DateTime));
            rows.Columns.Add("EditedTime", typeof(string));
            rows.Rows.Add(1L, new DateTime(2024, 3, 5), "10:00:00");
            rows.Rows.Add(1L, new DateTime(2024, 3, 5), "11:00:00");
            rows.Rows.Add(2L, new DateTime(2024, 3, 5), "10:00:00");
            var serverKeys = rows.Clone();
            // Clone copies the columns but no rows, so the server holds just this key. Its time
            // carries a trailing space, yet the matching local row is still left out; only the
            // 11:00 row and voucher 2 are sent.
            serverKeys.Rows.Add(1L, new DateTime(2024, 3, 5), "10:00:00 ");

            var missing = Sync_HistoryTables.GetMissingRows(rows, serverKeys, new[] { "TransId", "EditedDate", "EditedTime" });

            Assert.Equal(new[] { "1 11:00:00", "2 10:00:00" }, missing.Rows.Cast<DataRow>().Select(r => r["TransId"] + " " + r["EditedTime"]));
        }

        [Fact]
        public void Rows_are_read_by_the_key_of_their_table()
        {
            // FBRates and Sync_FBarcodeMstData share BarcodeId, while each other table has its own
            // key.
            Assert.Equal("BarcodeId", Sync_Helper.GetKeyColumn("FBRates"));
            Assert.Equal("BarcodeId", Sync_Helper.GetKeyColumn("Sync_FBarcodeMstData"));
            Assert.Equal("CustomerId", Sync_Helper.GetKeyColumn("FCustomerMst"));
            Assert.Equal("MstId", Sync_Helper.GetKeyColumn("MstAccounts"));
            Assert.Equal("TransId", Sync_Helper.GetKeyColumn("FHeader"));
        }
    }
}
