using System.Collections.Generic;
using System.Linq;
using global::CalroVio.Enums;
using global::CalveRel.Constants;
using global::FI_SessionLib.Constants;
using global::FI_TransDesigner.Helpers;
using global::FI_TransDesigner.TransData;
using global::TellaDex.Helpers;
using global::WelroLor.Transactions;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.WelroLor
{
    /// <summary>
    /// The CYRAREL purchase voucher's stock line and the purchase order's pending take the product
    /// of the row they stand on, from the grid's product column (FENLATROProduct, the row's ledger
    /// id): the stock line as the save's CYRAREL stock builder posts a row of a product without
    /// barcodes (GetStockLedgerQueryWithBarcodeGeneration), the pending by the pending builder's
    /// per-row insert.
    /// </summary>
    public class CYRARELPurchaseProductTests
    {
        [Fact]
        public void A_purchase_row_is_stocked_and_an_order_row_pending_under_the_rows_product()
        {
            string h = FTabs.Header.ToString(), b1 = FTabs.B1.ToString();
            FTransDynamicData header = Row(Master(new FIBranch(0, h).colData.ColumnName, 3), Master(new FIAccount(1, h, true, 0).colData.ColumnName, 9));
            FTransDynamicData row = Row(Master(new FENLATROProduct(0, b1).colData.ColumnName, 12), Amount(new CYRARELQtyInBU(1, b1).colData.ColumnName, 5m), Amount(new FENLATROQty(2, b1).colData.ColumnName, 5m));
            var screen = default(FTransFeaturesData) with { _headerData = header, HfdList = new List<HFD>(), BfdList = new List<BFD> { Grid(b1, new List<TransColumnPropertiesData>(), row) } };

            FTransStockLedgerData stock = new RGFPVDesign(null, new LandevelMenuItemData()).Functionality(screen).SelectMany(x => x._screenLevelStockLedgerList).Single();
            string stockLines = new CYRARELStockLederBarcodeQuery().GetStockLedgerQueryWithBarcodeGeneration(7, stock, 1, row, screen, true, new List<FTransDynamicData> { row });
            Assert.Contains($"Values(7,1,1,12,12,5,0,{(int)StockLedgerTabIds.Qty},0)", stockLines);

            TransPendingsData order = Assert.Single(Assert.Single(new RGFPODesign(null).Functionality(screen))._screenLevelPendingsList);
            Assert.EndsWith($"Values(7,1,0,41,{(int)PendingType.Purchase},3,9,12,5,0)", Pending(order, row, header, 7, 41));
        }
    }
}
