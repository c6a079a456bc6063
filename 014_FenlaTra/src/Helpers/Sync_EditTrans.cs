using CalroVio.Enums;
using System.Threading.Tasks;
using System.Windows.Controls;

namespace FenlaTra.Helpers
{
    /// <summary>
    /// Step 7 of the sync screen: the transactions edited since the last
    /// EditTransDownloadAndUpload (the log Sync_FVoucherEditData), downloaded for this branch and
    /// uploaded from the local database, for every table of Sync_TransDetails, written with
    /// USP_TEditInsertSync[table].
    /// </summary>
    public class Sync_EditTrans
    {
        public async Task<bool> DownloadAndUploadEditTransDetails(long branchId, long branchCodeId, ListBox lb)
        {
            Sync_Helper sh = new Sync_Helper();
            var tables = Sync_Helper.GetSyncTables(LoginUserSessionForDataLib._connectionString, "Sync_TransDetails");
            return await sh.SyncChangedIds(LastSyncDetails.EditTransDownloadAndUpload, "Sync_FVoucherEditData", "TransId", "EditedDate", "EditedTime",
                tables, SyncPrefix.USP_TEditInsertSync, true, true, Sync_Helper.BranchTransFilter, branchId, lb);
        }
    }
}
