using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Controls;

namespace FenlaTra.Helpers
{
    /// <summary>
    /// Downloads the barcodes edited in the sync database since the last BatchMstEditDownload
    /// (the edit log dbo.EditedBarcodeMst): the same four barcode tables as Sync_BatchMst,
    /// written locally with USP_TEditInsertSync[table].
    /// </summary>
    public class Sync_EditBatchMst
    {
        public async Task<bool> DownloadEditBatchMstDetails(ListBox lb)
        {
            Sync_Helper sh = new Sync_Helper();
            var tables = new List<string> { "FBarcodeMst", "FBRates", "FBarcodeSeries", "FI_Trans_FBOffers" };
            return await sh.SyncChangedIds(LastSyncDetails.BatchMstEditDownload, "EditedBarcodeMst", "BarcodeId", "EditedDate", "EditedTime",
                tables, SyncPrefix.USP_TEditInsertSync, true, false, null, 0, lb);
        }
    }
}
