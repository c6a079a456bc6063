using CalroVio.Enums;
using System.Threading.Tasks;
using System.Windows.Controls;

namespace FenlaTra.Helpers
{
    /// <summary>
    /// Step 6 of the sync screen: the transactions logged in Sync_VoucherData since the last
    /// TransDownloadAndUpload. The sync database's ones of this branch (owned by it or linked to
    /// it) are downloaded, the local ones uploaded, for every table of Sync_TransDetails in its
    /// order, written with USP_TInsertSync[table].
    /// </summary>
    public class Sync_Trans
    {
        public async Task<bool> DownloadAndUploadTransDetails(long branchId, long branchCodeId, ListBox lb)
        {
            Sync_Helper sh = new Sync_Helper();
            var tables = Sync_Helper.GetSyncTables(LoginUserSessionForDataLib._connectionString, "Sync_TransDetails");
            return await sh.SyncChangedIds(LastSyncDetails.TransDownloadAndUpload, "Sync_VoucherData", "TransId", "CreatedDate", "CreatedTime",
                tables, SyncPrefix.USP_TInsertSync, true, true, Sync_Helper.BranchTransFilter, branchId, lb);
        }
    }
}
