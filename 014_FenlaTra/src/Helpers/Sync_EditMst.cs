using CalroVio.Enums;
using System.Threading.Tasks;
using System.Windows.Controls;

namespace FenlaTra.Helpers
{
    /// <summary>
    /// Step 2 of the sync screen: downloads the masters edited in the sync database since the
    /// last MstEditDownload (the edit log dbo.FMstEdit), for every table of Sync_MstDetails,
    /// written locally with USP_MEditInsertSync[table].
    /// </summary>
    public class Sync_EditMst
    {
        public async Task<bool> DownloadEditMstDetails(long branchId, long branchCodeId, ListBox lb)
        {
            Sync_Helper sh = new Sync_Helper();
            var tables = Sync_Helper.GetSyncTables(LoginUserSessionForDataLib.ServerConnectionString, "Sync_MstDetails");
            return await sh.SyncChangedIds(LastSyncDetails.MstEditDownload, "FMstEdit", "MstId", "EditedDate", "EditedTime",
                tables, SyncPrefix.USP_MEditInsertSync, true, false, null, branchId, lb);
        }
    }
}
