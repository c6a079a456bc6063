using CalroVio.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace FenlaTra.Helpers
{
    /// <summary>
    /// Last step of the sync screen: uploads the local history rows (voucher saves, edits and
    /// deletions) that the sync database does not hold yet. A row is known by its TransId with
    /// its date and time.
    /// </summary>
    public class Sync_HistoryTables
    {
        /// <summary>Each history table with its date and time columns.</summary>
        internal static readonly string[][] HistoryTables =
        {
            new[] { "FI_Trans_VoucherSaveHistory", "CreatedDate", "CreatedTime" },
            new[] { "FVoucherEdit", "EditedDate", "EditedTime" },
            new[] { "FVoucherDelete", "DeletedDate", "DeletedTime" },
        };

        public void SyncHistoryTables()
        {
            string local = LoginUserSessionForDataLib._connectionString;
            string server = LoginUserSessionForDataLib.ServerConnectionString;
            foreach (var table in HistoryTables)
            {
                DataTable localRows = Sync_Helper.Query(local, "SELECT * FROM dbo.[" + table[0] + "]", null);
                if (localRows == null || localRows.Rows.Count == 0)
                    continue;
                List<long> transIds = localRows.AsEnumerable().Select(r => Convert.ToInt64(r["TransId"])).Distinct().ToList();
                DataTable serverKeys = Sync_Helper.Query(server,
                    "SELECT TransId, [" + table[1] + "], [" + table[2] + "] FROM dbo.[" + table[0] + "] WHERE TransId IN (" + Sync_Helper.IdsFromXml + ")",
                    new SqlParameter("@Ids", SqlDbType.Xml) { Value = Sync_Helper.ToIdsXml(transIds) });
                if (serverKeys == null)
                    continue;
                DataTable missing = GetMissingRows(localRows, serverKeys, new[] { "TransId", table[1], table[2] });
                if (missing.Rows.Count > 0)
                    Sync_Helper.WriteRows(server, table[0], missing, null);
            }
        }

        /// <summary>The rows whose key columns match no row of the other side.</summary>
        internal static DataTable GetMissingRows(DataTable rows, DataTable otherKeys, string[] keyColumns)
        {
            Func<DataRow, string> key = r => string.Join("|", keyColumns.Select(c => r[c] is DateTime d ? d.ToString("yyyy-MM-dd HH:mm:ss.fff") : Convert.ToString(r[c]).Trim()));
            HashSet<string> known = new HashSet<string>(otherKeys.AsEnumerable().Select(key));
            DataTable missing = rows.Clone();
            foreach (DataRow r in rows.Rows)
            {
                if (!known.Contains(key(r)))
                    missing.ImportRow(r);
            }
            return missing;
        }
    }
}
