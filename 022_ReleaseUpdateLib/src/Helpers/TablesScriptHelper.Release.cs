/*
 * Builds the T-SQL the release update uses for its bookkeeping: the AppVersions rows, the sub
 * release and history rows of ReleaseInfo, the offline compatibility row, and the common masters'
 * user rows. The script methods return text for a caller to run. Their values go into the SQL
 * through FISetupSession.ScriptParameter, with integers first turned into invariant text by
 * Number. ReleaseDate turns the optional release date into a nullable date for the history row.
 * CheckingDatabaseOnlineOrOffline queries a database directly through GetResult, while the other
 * methods build strings. The AppVersions script empties its table before inserting, the
 * ReleaseInfo update touches only the newest row, and the history and compatibility scripts add
 * rows.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using ReleaseUpdateLib.SetupDataLibProject;
using Enums = CalroVio.Enums;

namespace ReleaseUpdateLib.Helpers
{
    /// <summary>
    /// The release bookkeeping scripts of TablesScriptHelper (the AppVersions rows, the ReleaseInfo
    /// rows and the offline compatibility row of the release reached), the common masters' user
    /// rows, and the online/offline check of a database.
    /// </summary>
    public partial class TablesScriptHelper
    {
        /// <summary>
        /// Invariant culture keeps the text the same on every machine, so -5 gives "-5" even where
        /// the thread culture uses another minus sign.
        /// </summary>
        private static string Number(int value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        public string GetEnumDescription(Enum value)
        {
            // A value with no member of that name, such as a number not defined in the enum or a
            // flags combination written "A, B", makes GetField return null, so the plain ToString
            // text comes back; a member without a Description attribute also gives its own name.
            var field = value.GetType().GetField(value.ToString());
            var attr = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attr != null ? attr.Description : value.ToString();
        }

        /// <summary>
        /// False only when the database's client licence row is in Offline mode; any other
        /// result, including an empty or failed query, counts as online.
        /// </summary>
        public bool CheckingDatabaseOnlineOrOffline(string connectionString)
        {
            // EXISTS yields a single 1 or 0 however many Client rows are Offline, so the query
            // always returns one scalar.
            string query = " if Exists(select LType from dbo.LConfig where LType = 'Client' and LMode = 'Offline') select 1 else select 0";
            return new GetResult().GetDBResult(connectionString, query) != "1";
        }

        public string CommomMastersUserMastersTableScript()
        {
            // count starts at 0 and is pre-incremented, so the first row's Position is 1.
            int count = 0;
            // The rows form one multi-row insert. C# evaluates the concatenation left to right, so
            // the ten SubModule 101 rows get Positions 1 to 10 and the eleven SubModule 103 rows
            // continue with 11 to 21. Caption is the empty string in every row, and each row pairs
            // a user-master id with the voucher-type id of the same name, both as the enums'
            // integer values.
            string FI_Mst_UserMasters = "Insert into dbo.FI_Mst_UserMasters (MenuItemId,MasterId,Caption,SubModule,Position) Values(" + Convert.ToInt32(Enums.FIMstUserMastersIds.OTHERRECEIPTS_USERMASTER) + "," + Convert.ToInt32(Enums.FIMstToolMstIds.OTHERRECEIPTS_VOUCHERTYPE) + ",'',101," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(Enums.FIMstUserMastersIds.OTHERPAYMENTS_USERMASTER) + "," + Convert.ToInt32(Enums.FIMstToolMstIds.OTHERPAYMENTS_VOUCHERTYPE) + ",'',101," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(Enums.FIMstUserMastersIds.OTHERVOUCHERS_USERMASTER) + "," + Convert.ToInt32(Enums.FIMstToolMstIds.OTHERVOUCHERS_VOUCHERTYPE) + ",'',101," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(Enums.FIMstUserMastersIds.CASHESTIMATE_USERMASTER) + "," + Convert.ToInt32(Enums.FIMstToolMstIds.CASHESTIMATE_VOUCHERTYPE) + ",'',101," + ++count + ")   ," + Environment.NewLine +
                                          " (" + Convert.ToInt32(Enums.FIMstUserMastersIds.CREDITESTIMATE_USERMASTER) + "," + Convert.ToInt32(Enums.FIMstToolMstIds.CREDITESTIMATE_VOUCHERTYPE) + ",'',101," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(Enums.FIMstUserMastersIds.FAVORITY_USERMASTER) + "," + Convert.ToInt32(Enums.FIMstToolMstIds.FAVORITY_VOUCHERTYPE) + ",'',101," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(Enums.FIMstUserMastersIds.CASHSALES_USERMASTER) + "," + Convert.ToInt32(Enums.FIMstToolMstIds.CASHSALES_VOUCHERTYPE) + ",'',101," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(Enums.FIMstUserMastersIds.CREDITSALES_USERMASTER) + "," + Convert.ToInt32(Enums.FIMstToolMstIds.CREDITSALES_VOUCHERTYPE) + ",'',101," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(Enums.FIMstUserMastersIds.SRITNRETURN_USERMASTER) + "," + Convert.ToInt32(Enums.FIMstToolMstIds.SRITNRETURN_VOUCHERTYPE) + ",'',101," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(Enums.FIMstUserMastersIds.BRSCASH_USERMASTER) + "," + Convert.ToInt32(Enums.FIMstToolMstIds.BRSCASH_VOUCHERTYPE) + ",'',101," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(Enums.FIMstUserMastersIds.SPREADSHEETRECEIPT_USERMASTER) + "," + Convert.ToInt32(Enums.FIMstToolMstIds.SPREADSHEETRECEIPT_VOUCHERTYPE) + ",'',103," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(Enums.FIMstUserMastersIds.SPREADSHEETPAYMENT_USERMASTER) + "," + Convert.ToInt32(Enums.FIMstToolMstIds.SPREADSHEETPAYMENT_VOUCHERTYPE) + ",'',103," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(Enums.FIMstUserMastersIds.SPREADSHEETJOURNAL_USERMASTER) + "," + Convert.ToInt32(Enums.FIMstToolMstIds.SPREADSHEETJOURNAL_VOUCHERTYPE) + ",'',103," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(Enums.FIMstUserMastersIds.SJV_USERMASTER) + "," + Convert.ToInt32(Enums.FIMstToolMstIds.SJV_VOUCHERTYPE) + ",'',103," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(Enums.FIMstUserMastersIds.SALES_USERMASTER) + "," + Convert.ToInt32(Enums.FIMstToolMstIds.SALES_VOUCHERTYPE) + ",'',103," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(Enums.FIMstUserMastersIds.BADORDER_USERMASTER) + "," + Convert.ToInt32(Enums.FIMstToolMstIds.BADORDER_VOUCHERTYPE) + ",'',103," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(Enums.FIMstUserMastersIds.BADORDERRETURN_USERMASTER) + "," + Convert.ToInt32(Enums.FIMstToolMstIds.BADORDERRETURN_VOUCHERTYPE) + ",'',103," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(Enums.FIMstUserMastersIds.GRANDSALES_USERMASTER) + "," + Convert.ToInt32(Enums.FIMstToolMstIds.GRANDSALES_VOUCHERTYPE) + ",'',103," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(Enums.FIMstUserMastersIds.SRDEPOSIT_USERMASTER) + "," + Convert.ToInt32(Enums.FIMstToolMstIds.SRDEPOSIT_VOUCHERTYPE) + ",'',103," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(Enums.FIMstUserMastersIds.PURCHASES_USERMASTER) + "," + Convert.ToInt32(Enums.FIMstToolMstIds.PURCHASES_VOUCHERTYPE) + ",'',103," + ++count + ")," + Environment.NewLine +
                                          " (" + Convert.ToInt32(Enums.FIMstUserMastersIds.SROUTOFSALES_USERMASTER) + "," + Convert.ToInt32(Enums.FIMstToolMstIds.SROUTOFSALES_VOUCHERTYPE) + ",'',103," + ++count + ") ";
            return FI_Mst_UserMasters;
        }

        /// <summary>
        /// Replaces the AppVersions rows with the release and sub release of both setup packages.
        /// The values are parameters (FISetupSession.ScriptParameter), as in the scripts below.
        /// </summary>
        public string GetAppVersionScriptBySubRelNo(int versionNo, int subRelNo)
        {
            // The same releaseNo text goes into both ReleaseNo and DBRelNo of both rows, so
            // versionNo 52 with subRelNo 3 gives each row 52, 3, 52.
            string releaseNo = FISetupSession.ScriptParameter("@AppVersionReleaseNo", Number(versionNo));
            string minorReleaseNo = FISetupSession.ScriptParameter("@AppVersionMinorReleaseNo", Number(subRelNo));
            // The delete comes first so that, when both statements succeed, the table holds
            // exactly these two rows whatever it held before.
            return "Delete from dbo.AppVersions" + Environment.NewLine +
                   "Insert into dbo.AppVersions(AppId,LibName,ReleaseNo,MinorReleaseNo,DBRelNo) Values " + Environment.NewLine +
                   " (0,'setup.exe'," + releaseNo + "," + minorReleaseNo + "," + releaseNo + ")," +
                   "(0,'FUSILINFINITYSETUP.msi'," + releaseNo + "," + minorReleaseNo + "," + releaseNo + ")";
        }

        /// <summary>
        /// The sources name no main views package and no library of it, so there are no rows to
        /// add (README).
        /// </summary>
        public string GetMainViewsAppVersionScriptBySubRelNo(int versionNo, int subRelNo)
        {
            // Both arguments are ignored; every call gives the same empty script.
            return string.Empty;
        }

        /// <summary>
        /// Sets the sub release on the newest ReleaseInfo row when that row is of this release.
        /// </summary>
        public string GetReleaseInfoMinorRelNoScriptBySubRelNo(int versionNo, int subRelNo)
        {
            // max(EntityId) picks the newest row and the ReleaseNo test limits the update to it.
            // With the newest row on release 52, versionNo 52 sets its MinorReleaseNo and
            // versionNo 53 changes nothing. An empty table makes max null, so no row matches.
            return "update dbo.ReleaseInfo set MinorReleaseNo = " + FISetupSession.ScriptParameter("@ReleaseInfoMinorReleaseNo", Number(subRelNo)) +
                   " where EntityId = (select max(EntityId) from dbo.ReleaseInfo) and ReleaseNo = " + FISetupSession.ScriptParameter("@ReleaseInfoReleaseNo", Number(versionNo));
        }

        /// <summary>
        /// Adds a ReleaseInfo row for the update (ReleaseInfo keeps one row per update; the newest
        /// is the database's release). The release date is used when it is a yyyy-MM-dd date,
        /// otherwise today.
        /// </summary>
        public string GetReleaseInfoHistoryQuery(int versionNo, int subRelNo, string releaseDateyyyyMMdd)
        {
            // ReleaseUpdatedDate takes the full current date and time. Convert style 108 gives the
            // time alone as hh:mi:ss, eight characters, for ReleaseUpdatedTime. Both come from the
            // database server's clock, not this machine's.
            return "insert into dbo.ReleaseInfo(ReleaseNo, ReleaseDate, ReleaseUpdatedDate, ReleaseUpdatedTime, MinorReleaseNo)" +
                   " values(" + FISetupSession.ScriptParameter("@HistoryReleaseNo", Number(versionNo)) +
                   ", isnull(" + FISetupSession.ScriptParameter("@HistoryReleaseDate", ReleaseDate(releaseDateyyyyMMdd)) + ", getdate())" +
                   ", getdate(), convert(nvarchar(8), getdate(), 108), " + FISetupSession.ScriptParameter("@HistoryMinorReleaseNo", Number(subRelNo)) + ")";
        }

        /// <summary>
        /// The release date when it is given as yyyy-MM-dd; null otherwise.
        /// </summary>
        public static DateTime? ReleaseDate(string releaseDateyyyyMMdd)
        {
            DateTime releaseDate;
            // The exact format with DateTimeStyles.None rejects a null string, surrounding spaces,
            // a time part, and a one-digit month or day, so each of these gives null.
            if (DateTime.TryParseExact(releaseDateyyyyMMdd, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out releaseDate))
            {
                // The parsed value is midnight of that day, with DateTimeKind Unspecified.
                return releaseDate;
            }
            return null;
        }

        /// <summary>
        /// Records that an offline database of this release works with a server of the same release.
        /// </summary>
        public string GetOfflineReleaseCompatabilityQuery(int versionNo)
        {
            // One parameter text is reused for both columns, in the check and in the insert.
            string releaseNo = FISetupSession.ScriptParameter("@OfflineReleaseNo", versionNo);
            // A second run for the same release finds the pair and inserts nothing, so repeated
            // runs add the row once.
            return "if not exists(select OBReleaseNo from dbo.OfflineReleaseCompatability where OBReleaseNo = " + releaseNo + " and OMSCompatabilityReleaseNo = " + releaseNo + ")" +
                   " insert Into dbo.OfflineReleaseCompatability(OBReleaseNo,OMSCompatabilityReleaseNo) values (" + releaseNo + "," + releaseNo + ")";
        }
    }
}
