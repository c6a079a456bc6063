/*
 * Admin tables are copied down task by task: both Sync_AdminTasks lists are read,
 * GetTasksToDownload picks the server tasks that are missing or newer locally, and every table
 * listed for each picked task is replaced wholesale in the local database through Sync_Helper. The
 * local task row is rewritten only after all of its tables were written without error. A task that
 * fails partway therefore keeps its old local time and is picked again on the next run.
 */
using CalroVio.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace FenlaTra.Helpers
{
    /// <summary>
    /// Admin data of the sync: each admin task (Sync_AdminTasks, by MenuItemId) updated in the
    /// sync database after the local copy's update time has its tables (Sync_AdminTasksDetails)
    /// copied whole to the local database; the local task then takes the sync database's time.
    /// </summary>
    public class Infinity_Down_AdminData_Helper
    {
        public void DownloadAdminDataProcessforInfinity()
        {
            string local = LoginUserSessionForDataLib._connectionString;
            string server = LoginUserSessionForDataLib.ServerConnectionString;
            const string tasksQuery = "SELECT MenuItemId, LastUpdatedDate, LastUpdatedTime FROM dbo.Sync_AdminTasks";
            DataTable serverTasks = Sync_Helper.Query(server, tasksQuery, null);
            DataTable localTasks = Sync_Helper.Query(local, tasksQuery, null);
            // If either task list could not be read, nothing is copied, since no comparison is
            // possible.
            if (serverTasks == null || localTasks == null)
                return;
            foreach (DataRow task in GetTasksToDownload(serverTasks, localTasks))
            {
                int menuItemId = Convert.ToInt32(task["MenuItemId"]);
                DataTable tables = Sync_Helper.Query(server, "SELECT TableName FROM dbo.Sync_AdminTasksDetails WHERE MenuItemId = @MenuItemId",
                    new SqlParameter("@MenuItemId", SqlDbType.Int) { Value = menuItemId });
                // A failed detail query skips the task without touching its local time, so the
                // task is retried later.
                if (tables == null)
                    continue;
                bool copied = true;
                // Blank table names are skipped. A task with no tables keeps copied true, so only
                // its time is updated.
                foreach (string tableName in tables.AsEnumerable().Select(r => r["TableName"].ToString()).Where(x => !string.IsNullOrEmpty(x)))
                {
                    DataTable rows = Sync_Helper.Query(server, "SELECT * FROM dbo.[" + tableName + "]", null);
                    // The "&& copied" comes last so that the remaining tables are still attempted
                    // after one fails. An empty string from WriteRows is treated as success, and
                    // the DELETE given with it clears the local table before the server rows are
                    // written.
                    copied = rows != null && string.IsNullOrEmpty(Sync_Helper.WriteRows(local, tableName, rows, "DELETE FROM dbo.[" + tableName + "]")) && copied;
                }
                if (copied)
                {
                    // The delete-then-insert stores the server's date and time locally, so the
                    // next comparison finds the times equal and skips this task.
                    Sync_Helper.Execute(local,
                        "DELETE FROM dbo.Sync_AdminTasks WHERE MenuItemId = @MenuItemId" + Environment.NewLine +
                        "INSERT INTO dbo.Sync_AdminTasks (MenuItemId, LastUpdatedDate, LastUpdatedTime) VALUES (@MenuItemId, @LastUpdatedDate, @LastUpdatedTime)",
                        new[]
                        {
                            new SqlParameter("@MenuItemId", SqlDbType.Int) { Value = menuItemId },
                            new SqlParameter("@LastUpdatedDate", SqlDbType.DateTime) { Value = task["LastUpdatedDate"] },
                            new SqlParameter("@LastUpdatedTime", SqlDbType.NVarChar, 250) { Value = task["LastUpdatedTime"] },
                        });
                }
            }
        }

        /// <summary>
        /// The sync database's tasks that the local database lacks or holds with an older update
        /// time (date plus time).
        /// </summary>
        internal static List<DataRow> GetTasksToDownload(DataTable serverTasks, DataTable localTasks)
        {
            // If the local table holds duplicate ids, the latest time wins.
            Dictionary<int, DateTime> localTimes = new Dictionary<int, DateTime>();
            foreach (DataRow r in localTasks.Rows)
            {
                int id = Convert.ToInt32(r["MenuItemId"]);
                DateTime t = Sync_Helper.CombineDateAndTime(r["LastUpdatedDate"], r["LastUpdatedTime"]);
                if (!localTimes.ContainsKey(id) || localTimes[id] < t)
                    localTimes[id] = t;
            }
            return serverTasks.AsEnumerable().Where(r =>
            {
                DateTime localTime;
                // The comparison is strictly greater. With a local time of 10:00, a server time of
                // 10:00 is skipped and a server time of 10:05 is downloaded.
                return !localTimes.TryGetValue(Convert.ToInt32(r["MenuItemId"]), out localTime)
                    || Sync_Helper.CombineDateAndTime(r["LastUpdatedDate"], r["LastUpdatedTime"]) > localTime;
            }).ToList();
        }
    }
}
