using CalroVio.Enums;
using System.Threading.Tasks;
using System.Windows.Controls;

namespace FenlaTra.Helpers
{
    /// <summary>
    /// Step 1 of the sync screen: downloads the masters created in the sync database since the
    /// last MstDownload (dbo.Mst by CreatedDate and CreatedTime), for every table of the sync
    /// database's Sync_MstDetails list in its order, written locally with USP_MInsertSync[table].
    /// </summary>
    public class Sync_Mst
    {
        public async Task<bool> DownloadMstDetails(long branchId, long branchCodeId, ListBox lb)
        {
            Sync_Helper sh = new Sync_Helper();
            var tables = Sync_Helper.GetSyncTables(LoginUserSessionForDataLib.ServerConnectionString, "Sync_MstDetails");
            return await sh.SyncChangedIds(LastSyncDetails.MstDownload, "Mst", "MstId", "CreatedDate", "CreatedTime",
                tables, SyncPrefix.USP_MInsertSync, true, false, null, branchId, lb);
        }
    }
}
