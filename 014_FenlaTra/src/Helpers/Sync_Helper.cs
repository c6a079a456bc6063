using CalroVio.Enums;
using CalroVio.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using BelveLin.Helpers;

namespace FenlaTra.Helpers
{
    /// <summary>
    /// Shared pieces of the sync between the local (client) database and the sync (server)
    /// database: the column lists of a table, the last-sync cut-off per task, the changed ids
    /// read from a change-log table, and the moving of rows between the two databases. Values
    /// reach the SQL only as parameters; table and column names come from the code or from the
    /// databases' own lists.
    /// </summary>
    public class Sync_Helper
    {
        /// <summary>Cut-off used when a task has never been synced.</summary>
        internal static readonly DateTime FirstSyncDate = new DateTime(1800, 1, 1);

        /// <summary>Key column of the table last named in SetVoucherByTableName.</summary>
        private string _keyColumn = "TransId";

        #region Column lists

        /// <summary>Adds "[Column] type" to a table definition list.</summary>
        public string GetColumnNameWithDataType(string columns, string colName, string colType)
        {
            return Join(columns, "[" + colName + "] " + GetSqlType(colType));
        }

        /// <summary>Adds "[Column]" to a plain column list.</summary>
        public string GetColumnName(string columns, string colName, string colType)
        {
            return Join(columns, "[" + colName + "]");
        }

        /// <summary>Adds "t.[Column]" to a column list read through the alias t.</summary>
        public string GetColumnNameWithExtT(string columns, string colName, string colType)
        {
            return Join(columns, "t.[" + colName + "]");
        }

        /// <summary>Adds "[Column] = t1.[Column]" to the SET list of an update from @typetable as t1.</summary>
        public string GetUpdateColumnName(string columns, string colName, string colType)
        {
            return Join(columns, "[" + colName + "] = t1.[" + colName + "]");
        }

        private static string Join(string columns, string item)
        {
            return string.IsNullOrEmpty(columns) ? item : columns + "," + item;
        }

        /// <summary>
        /// sys.types gives the bare type name; the sizes are added here so the definition is
        /// valid (strings and binaries at their largest, decimals as the tables declare them).
        /// </summary>
        internal static string GetSqlType(string colType)
        {
            switch ((colType ?? string.Empty).ToLowerInvariant())
            {
                case "nvarchar":
                case "varchar":
                case "nchar":
                case "char":
                case "varbinary":
                case "binary":
                    return colType + "(max)";
                case "decimal":
                case "numeric":
                    return colType + "(18,6)";
                default:
                    return colType;
            }
        }

        #endregion

        #region Barcode get-procedures

        /// <summary>
        /// Remembers the key the rows of this table are picked by: the barcode tables go by
        /// BarcodeId, the customer master by CustomerId, the masters by MstId and the rest by TransId.
        /// </summary>
        public void SetVoucherByTableName(string tableName)
        {
            _keyColumn = GetKeyColumn(tableName);
        }

        internal static string GetKeyColumn(string tableName)
        {
            switch (tableName)
            {
                case "FBarcodeMst":
                case "FBRates":
                case "FBarcodeSeries":
                case "FI_Trans_FBOffers":
                case "Sync_FBarcodeMstData":
                case "EditedBarcodeMst":
                    return "BarcodeId";
                case "FCustomerMst":
                case "Sync_FCustomerMstData":
                case "FCustomerMstEdit":
                    return "CustomerId";
                case "Mst":
                case "FMstEdit":
                    return "MstId";
                default:
                    return tableName != null && tableName.StartsWith("Mst") ? "MstId" : "TransId";
            }
        }

        /// <summary>(Re)creates the procedure GetSyncData[table] in the local database.</summary>
        public void CreateMstBarcodeMstGPTQueryForClient(string tableName, string columnsNameWithExtT)
        {
            Execute(LoginUserSessionForDataLib._connectionString, GetProcedureScript(tableName, columnsNameWithExtT, _keyColumn), null);
        }

        /// <summary>(Re)creates the procedure GetSyncData[table] in the sync database.</summary>
        public void CreateMstBarcodeMstGPTQueryForServer(string tableName, string columnsNameWithExtT)
        {
            Execute(LoginUserSessionForDataLib.ServerConnectionString, GetProcedureScript(tableName, columnsNameWithExtT, _keyColumn), null);
        }

        /// <summary>
        /// The procedure reads the rows of the table whose key is in @typetable (a table of one
        /// key column, of the type named Sync_[key]Type).
        /// </summary>
        internal static string GetProcedureScript(string tableName, string columnsNameWithExtT, string keyColumn)
        {
            string procName = "GetSyncData" + tableName;
            string body = "CREATE PROCEDURE dbo." + procName + " (@typetable dbo.Sync_" + keyColumn + "Type READONLY) AS" + Environment.NewLine +
                          "BEGIN" + Environment.NewLine +
                          " SELECT " + columnsNameWithExtT + " FROM dbo." + tableName + " t" + Environment.NewLine +
                          " JOIN @typetable k ON t.[" + keyColumn + "] = k.[" + keyColumn + "]" + Environment.NewLine +
                          "END";
            return "IF TYPE_ID('dbo.Sync_" + keyColumn + "Type') IS NULL EXEC('CREATE TYPE dbo.Sync_" + keyColumn + "Type AS TABLE ([" + keyColumn + "] bigint)')" + Environment.NewLine +
                   "IF OBJECT_ID('dbo." + procName + "', 'P') IS NOT NULL EXEC('DROP PROCEDURE dbo." + procName + "')" + Environment.NewLine +
                   "EXEC('" + body.Replace("'", "''") + "')";
        }

        #endregion

        #region Last sync

        /// <summary>
        /// Stores the cut-off of a task in the local Sync_LastSyncDetails (the row is replaced). The
        /// row is written here with parameters, so nothing is left for the caller to run: the
        /// returned text is empty.
        /// </summary>
        public string LastSyncDetailsInsert(string taskName, string date, string time)
        {
            string error = Execute(LoginUserSessionForDataLib._connectionString,
                "DELETE FROM dbo.Sync_LastSyncDetails WHERE TaskName = @TaskName" + Environment.NewLine +
                "INSERT INTO dbo.Sync_LastSyncDetails (TaskName, CreatedDate, CreatedTime) VALUES (@TaskName, @CreatedDate, @CreatedTime)",
                new[]
                {
                    new SqlParameter("@TaskName", SqlDbType.NVarChar, 250) { Value = taskName ?? string.Empty },
                    new SqlParameter("@CreatedDate", SqlDbType.DateTime) { Value = DateTime.ParseExact(date, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) },
                    new SqlParameter("@CreatedTime", SqlDbType.NVarChar, 250) { Value = time ?? string.Empty },
                });
            if (!string.IsNullOrEmpty(error))
                SyncSchedulerLog.WriteErrorLog("LastSyncDetailsInsert " + taskName + ": " + error);
            return string.Empty;
        }

        /// <summary>The saved cut-off of the task (date plus time), or FirstSyncDate.</summary>
        internal static DateTime GetLastSync(LastSyncDetails task)
        {
            DataTable dt = Query(LoginUserSessionForDataLib._connectionString,
                "SELECT TOP(1) CreatedDate, CreatedTime FROM dbo.Sync_LastSyncDetails WHERE TaskName = @TaskName",
                new SqlParameter("@TaskName", SqlDbType.NVarChar, 250) { Value = task.ToString() });
            if (dt == null || dt.Rows.Count == 0)
                return FirstSyncDate;
            return CombineDateAndTime(dt.Rows[0]["CreatedDate"], dt.Rows[0]["CreatedTime"]);
        }

        /// <summary>
        /// The date's day plus the time text (e.g. 2024-03-05 and "14:30:00.123"); a time that
        /// does not parse leaves the date as it is, and a missing date gives FirstSyncDate.
        /// </summary>
        internal static DateTime CombineDateAndTime(object date, object time)
        {
            if (date == null || date == DBNull.Value)
                return FirstSyncDate;
            DateTime day = Convert.ToDateTime(date);
            TimeSpan ts;
            if (time != null && time != DBNull.Value && TimeSpan.TryParse(time.ToString(), out ts) && day.TimeOfDay == TimeSpan.Zero)
                return day.Date + ts;
            return day;
        }

        #endregion

        #region Changed ids

        /// <summary>
        /// The ids logged in a change table after the cut-off @LastSync. The log's date and time
        /// columns are joined as in the barcode sync: the time is added when the date has no time
        /// part, the 1900-01-01 placeholder never passes, and a row stamped exactly at the
        /// cut-off is not sent again. branchFilter, when set, is an extra condition on m.
        /// </summary>
        internal static string GetChangedIdsQuery(string logTable, string idColumn, string dateColumn, string timeColumn, string branchFilter)
        {
            string full = "CASE WHEN TRY_CAST(m.[" + timeColumn + "] AS TIME) IS NOT NULL AND CAST(m.[" + dateColumn + "] AS TIME) = '00:00:00'" +
                          " THEN CAST(CAST(m.[" + dateColumn + "] AS DATE) AS DATETIME) + CAST(CAST(m.[" + timeColumn + "] AS TIME) AS DATETIME)" +
                          " ELSE CAST(m.[" + dateColumn + "] AS DATETIME) END";
            return "SELECT DISTINCT m.[" + idColumn + "] FROM dbo.[" + logTable + "] m" + Environment.NewLine +
                   "WHERE CAST(m.[" + dateColumn + "] AS DATETIME) <> '1900-01-01' AND " + full + " > @LastSync" +
                   (string.IsNullOrEmpty(branchFilter) ? string.Empty : Environment.NewLine + "AND " + branchFilter);
        }

        /// <summary>
        /// Condition of the transactions of a branch, as the pending-entity update reads them:
        /// those the branch owns (FHeader.BranchId) and those linked to it (FLinkedData.LinkedId).
        /// </summary>
        internal const string BranchTransFilter =
            "(EXISTS (SELECT 1 FROM dbo.FHeader h WHERE h.TransId = m.TransId AND h.BranchId = @BranchId)" +
            " OR EXISTS (SELECT 1 FROM dbo.FLinkedData fl WHERE fl.TransId = m.TransId AND fl.LinkedId = @BranchId))";

        internal static DataTable GetChangedIds(string cs, string logTable, string idColumn, string dateColumn, string timeColumn, DateTime lastSync, string branchFilter, long branchId)
        {
            return Query(cs, GetChangedIdsQuery(logTable, idColumn, dateColumn, timeColumn, branchFilter),
                new SqlParameter("@LastSync", SqlDbType.DateTime) { Value = lastSync },
                new SqlParameter("@BranchId", SqlDbType.BigInt) { Value = branchId });
        }

        /// <summary>The ids as the one-column table the get and insert procedures take.</summary>
        internal static DataTable ToKeyTable(DataTable ids, string keyColumn)
        {
            DataTable dt = new DataTable("FS");
            dt.Columns.Add(keyColumn, typeof(long));
            if (ids != null)
            {
                foreach (DataRow r in ids.Rows)
                    dt.Rows.Add(Convert.ToInt64(r[0]));
            }
            return dt;
        }

        /// <summary>The ids as the XML the SQL reads with @Ids.nodes('/Ids/Id').</summary>
        internal static string ToIdsXml(IEnumerable<long> ids)
        {
            return new XElement("Ids", ids.Distinct().Select(x => new XElement("Id", new XAttribute("V", x)))).ToString();
        }

        internal const string IdsFromXml = "SELECT i.value('@V', 'bigint') FROM @Ids.nodes('/Ids/Id') AS x(i)";

        /// <summary>The tables of a sync list (Sync_MstDetails or Sync_TransDetails) in their order.</summary>
        internal static List<string> GetSyncTables(string cs, string listTable)
        {
            DataTable dt = Query(cs, "SELECT TableName FROM dbo.[" + listTable + "] ORDER BY OrderId", null);
            return dt == null ? new List<string>() : dt.AsEnumerable().Select(r => r["TableName"].ToString()).Where(x => !string.IsNullOrEmpty(x)).ToList();
        }

        #endregion

        #region Moving rows

        /// <summary>
        /// One changed-id run of a task, as the barcode sync does it: the cut-off of the task, the
        /// ids changed after it on the sync side (downloaded) and on the local side (uploaded),
        /// the rows of every table for those ids through USP_GetSyncData[table], written with
        /// [prefix][table]. An upload also sends the change log (USP_TInsertSync[log], as the barcode
        /// sync sends its log), its rows stamped with this run's time, so the other databases pick
        /// them up. The cut-off moves to this run's time only
        /// when every transfer that ran succeeded (or there was nothing to move).
        /// </summary>
        internal async Task<bool> SyncChangedIds(LastSyncDetails task, string logTable, string idColumn, string dateColumn, string timeColumn,
            List<string> tables, SyncPrefix prefix, bool download, bool upload, string serverFilter, long branchId, ListBox lb)
        {
            DateTime lastSync = GetLastSync(task);
            DateTime now = DateTime.Now;
            string dateAsString = now.ToString("yyyy-MM-dd");
            string time = string.Format("{0:HH:mm:ss.fff}", now);

            DataTable downIds = download ? GetChangedIds(LoginUserSessionForDataLib.ServerConnectionString, logTable, idColumn, dateColumn, timeColumn, lastSync, serverFilter, branchId) : new DataTable();
            DataTable upIds = upload ? GetChangedIds(LoginUserSessionForDataLib._connectionString, logTable, idColumn, dateColumn, timeColumn, lastSync, null, branchId) : new DataTable();
            if (downIds == null || upIds == null)
                return false;

            bool isexecuted = true;
            if (downIds.Rows.Count > 0)
                isexecuted = await TransferTables(ToKeyTable(downIds, idColumn), tables, prefix, true, null, lb);
            if (upIds.Rows.Count > 0)
            {
                DataTable log = ToKeyTable(upIds, idColumn);
                log.Columns.Add(dateColumn, typeof(DateTime));
                log.Columns.Add(timeColumn, typeof(string));
                foreach (DataRow r in log.Rows)
                {
                    r[dateColumn] = now.Date;
                    r[timeColumn] = time;
                }
                var logData = new MstTableDetailsData { tableName = logTable, tableResult = log, spName = SyncPrefix.USP_TInsertSync.ToString() + logTable };
                isexecuted = await TransferTables(ToKeyTable(upIds, idColumn), tables, prefix, false, logData, lb) && isexecuted;
            }
            if (isexecuted)
                LastSyncDetailsInsert(task.ToString(), dateAsString, time);
            return isexecuted;
        }

        private async Task<bool> TransferTables(DataTable keys, List<string> tables, SyncPrefix prefix, bool download, MstTableDetailsData extra, ListBox lb)
        {
            GetDataBaseResultHelper dbhelp = new GetDataBaseResultHelper();
            List<MstTableDetailsData> tablesList = new List<MstTableDetailsData>();
            string status = download ? "Downloading" : "Uploading";
            foreach (string tableName in tables)
            {
                string spGet = SyncPrefix.USP_GetSyncData.ToString() + tableName;
                MstTableDetailsData tdData = new MstTableDetailsData
                {
                    tableName = tableName,
                    tableResult = download ? await dbhelp.GetDataTableByTypeForSync(keys, tableName, spGet)
                                           : await dbhelp.GetDataTableByTypeForClient(keys, tableName, spGet)
                };
                if (tdData.tableResult != null && tdData.tableResult.Rows.Count > 0)
                {
                    tdData.spName = prefix.ToString() + tableName;
                    await SetListboxItem(tdData, lb, status);
                    tablesList.Add(tdData);
                }
            }
            if (extra != null)
                tablesList.Add(extra);
            string errstr = download ? await dbhelp.UploadDataInClientByType(tablesList, lb)
                                     : await dbhelp.UploadDataInServerByType(tablesList, lb);
            return errstr != null && string.IsNullOrEmpty(errstr);
        }

        /// <summary>
        /// The same run as SyncChangedIds for the steps that are called without waiting (deleted
        /// transactions, customers): apply(source, target, ids) moves the changes of the ids, and
        /// returns the error or empty. An upload also appends the local log rows of those ids
        /// (one a key) to the sync database's log, stamped with this run's time.
        /// </summary>
        internal static bool SyncChangedIdsDirect(LastSyncDetails task, string logTable, string idColumn, string dateColumn, string timeColumn,
            Func<string, string, List<long>, string> apply)
        {
            string local = LoginUserSessionForDataLib._connectionString;
            string server = LoginUserSessionForDataLib.ServerConnectionString;
            DateTime lastSync = GetLastSync(task);
            DateTime now = DateTime.Now;
            string time = string.Format("{0:HH:mm:ss.fff}", now);

            DataTable downIds = GetChangedIds(server, logTable, idColumn, dateColumn, timeColumn, lastSync, null, 0);
            DataTable upIds = GetChangedIds(local, logTable, idColumn, dateColumn, timeColumn, lastSync, null, 0);
            if (downIds == null || upIds == null)
                return false;

            bool isexecuted = true;
            if (downIds.Rows.Count > 0)
                isexecuted = string.IsNullOrEmpty(apply(server, local, ToIdList(downIds)));
            if (upIds.Rows.Count > 0)
            {
                List<long> ids = ToIdList(upIds);
                string error = apply(local, server, ids);
                if (string.IsNullOrEmpty(error))
                {
                    DataTable log = Query(local, "SELECT * FROM dbo.[" + logTable + "] WHERE [" + idColumn + "] IN (" + IdsFromXml + ")",
                        new SqlParameter("@Ids", SqlDbType.Xml) { Value = ToIdsXml(ids) });
                    error = log == null ? "The rows of " + logTable + " could not be read." :
                        WriteRows(server, logTable, StampLogRows(log, idColumn, dateColumn, timeColumn, now.Date, time), null);
                }
                isexecuted = isexecuted && string.IsNullOrEmpty(error);
            }
            if (isexecuted)
                new Sync_Helper().LastSyncDetailsInsert(task.ToString(), now.ToString("yyyy-MM-dd"), time);
            return isexecuted;
        }

        internal static List<long> ToIdList(DataTable ids)
        {
            return ids.AsEnumerable().Select(r => Convert.ToInt64(r[0])).Distinct().ToList();
        }

        /// <summary>
        /// Keeps the first log row of each key and stamps it with the given date and time, so the
        /// other databases see it as changed after their own cut-off.
        /// </summary>
        internal static DataTable StampLogRows(DataTable log, string idColumn, string dateColumn, string timeColumn, DateTime date, string time)
        {
            DataTable stamped = log.Clone();
            HashSet<long> seen = new HashSet<long>();
            foreach (DataRow r in log.Rows)
            {
                if (!seen.Add(Convert.ToInt64(r[idColumn])))
                    continue;
                DataRow n = stamped.Rows.Add(r.ItemArray);
                n[dateColumn] = date;
                n[timeColumn] = time;
            }
            return stamped;
        }

        /// <summary>Deletes the rows of the ids from every listed table, in one transaction.</summary>
        internal static string DeleteRows(string cs, IEnumerable<string> tables, string keyColumn, IEnumerable<long> ids)
        {
            string sql = string.Join(Environment.NewLine, tables.Select(t => "DELETE FROM dbo.[" + t + "] WHERE [" + keyColumn + "] IN (" + IdsFromXml + ")"));
            if (string.IsNullOrEmpty(sql))
                return string.Empty;
            return WriteRows(cs, "delete", null, sql, new SqlParameter("@Ids", SqlDbType.Xml) { Value = ToIdsXml(ids) });
        }

        /// <summary>
        /// Copies the rows of a table whose key is in ids from one database to the other, in one
        /// transaction: the target's rows of those keys are deleted, then the source rows are
        /// inserted (the identity EntityId is left to the target). Returns the error, or empty.
        /// </summary>
        internal static string CopyRows(string sourceCs, string targetCs, string tableName, string keyColumn, IEnumerable<long> ids)
        {
            string idsXml = ToIdsXml(ids);
            DataTable rows = Query(sourceCs, "SELECT * FROM dbo.[" + tableName + "] WHERE [" + keyColumn + "] IN (" + IdsFromXml + ")",
                new SqlParameter("@Ids", SqlDbType.Xml) { Value = idsXml });
            if (rows == null)
                return "The rows of " + tableName + " could not be read.";
            return WriteRows(targetCs, tableName, rows, "DELETE FROM dbo.[" + tableName + "] WHERE [" + keyColumn + "] IN (" + IdsFromXml + ")",
                new SqlParameter("@Ids", SqlDbType.Xml) { Value = idsXml });
        }

        /// <summary>Runs the optional statement, then bulk-inserts the rows, in one transaction.</summary>
        internal static string WriteRows(string cs, string tableName, DataTable rows, string firstStatement, params SqlParameter[] parameters)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(cs))
                {
                    connection.Open();
                    using (SqlTransaction transaction = connection.BeginTransaction())
                    {
                        if (!string.IsNullOrEmpty(firstStatement))
                        {
                            using (SqlCommand command = new SqlCommand(firstStatement, connection, transaction) { CommandTimeout = 0 })
                            {
                                if (parameters != null)
                                    command.Parameters.AddRange(parameters);
                                command.ExecuteNonQuery();
                            }
                        }
                        if (rows != null && rows.Rows.Count > 0)
                        {
                            using (SqlBulkCopy bulk = new SqlBulkCopy(connection, SqlBulkCopyOptions.Default, transaction) { DestinationTableName = "dbo.[" + tableName + "]", BulkCopyTimeout = 0 })
                            {
                                foreach (DataColumn c in rows.Columns)
                                {
                                    if (!c.ColumnName.Equals("EntityId", StringComparison.OrdinalIgnoreCase))
                                        bulk.ColumnMappings.Add(c.ColumnName, c.ColumnName);
                                }
                                bulk.WriteToServer(rows);
                            }
                        }
                        transaction.Commit();
                    }
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                SyncSchedulerLog.WriteErrorLog("Sync " + tableName + ": " + ex.Message);
                return ex.Message;
            }
        }

        #endregion

        #region Procedure steps of the Infinity sync

        /// <summary>
        /// One step of the procedure-based (Infinity) sync: the data the source database's
        /// procedure returns for the request (XML) is handed to the target database's procedure.
        /// download reads the sync database and writes the local one; otherwise the other way.
        /// Returns the data moved (empty when there was none).
        /// </summary>
        internal static string MoveByProcedures(bool download, OldSPNames getSp, XElement request, OldTransTypes getType, OldSPNames setSp, OldTransTypes setType)
        {
            DataConnHelper dch = new DataConnHelper();
            string data = download ? dch.GetResultFromDataBaseForSync(getSp.ToString(), request, getType.ToString())
                                   : dch.GetResultFromDataBaseForSyncForClient(getSp.ToString(), request, getType.ToString());
            if (string.IsNullOrEmpty(data))
                return string.Empty;
            XElement xData = XElement.Parse(data);
            if (!xData.HasElements && !xData.HasAttributes)
                return string.Empty;
            if (download)
                dch.GetResultFromDataBaseForSyncForClient(setSp.ToString(), xData, setType.ToString());
            else
                dch.GetResultFromDataBaseForSync(setSp.ToString(), xData, setType.ToString());
            return data;
        }

        #endregion

        #region Database calls

        internal static DataTable Query(string cs, string sql, params SqlParameter[] parameters)
        {
            try
            {
                DataTable dt = new DataTable("FS");
                using (SqlConnection connection = new SqlConnection(cs))
                using (SqlCommand command = new SqlCommand(sql, connection) { CommandTimeout = 0 })
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    if (parameters != null)
                        command.Parameters.AddRange(parameters);
                    adapter.Fill(dt);
                }
                return dt;
            }
            catch (Exception ex)
            {
                SyncSchedulerLog.WriteErrorLog("Sync: " + ex.Message);
                return null;
            }
        }

        internal static string Execute(string cs, string sql, SqlParameter[] parameters)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(cs))
                using (SqlCommand command = new SqlCommand(sql, connection) { CommandTimeout = 0 })
                {
                    if (parameters != null)
                        command.Parameters.AddRange(parameters);
                    connection.Open();
                    command.ExecuteNonQuery();
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        #endregion

        /// <summary>
        /// Adds one status line such as "Downloading FBRates...12  14:05:09" to the list and
        /// scrolls to it.
        /// </summary>
        public async Task SetListboxItem(MstTableDetailsData tdData, ListBox lb, string status)
        {
            if (lb == null || Application.Current == null)
                return;
            await Application.Current.Dispatcher.Invoke(async () =>
            {
                await Task.Delay(80);
                int rowcount = tdData.tableResult != null ? tdData.tableResult.Rows.Count : 0;
                ListBoxItem l = new ListBoxItem { Content = status + " " + tdData.tableName + "..." + rowcount + "  " + DateTime.Now.ToString("HH:mm:ss") };
                lb.Items.Add(l);
                lb.ScrollIntoView(l);
            });
        }
    }
}
