using System.Collections.Generic;
using global::CalroVio.Enums;
using global::CalveRel.Constants;
using global::FI_SessionLib.Constants;
using global::FI_TransDesigner.Helpers;
using global::FI_TransDesigner.TransData;
using global::WelroLor.Transactions;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.WelroLor
{
    /// <summary>
    /// The CYRAREL sales invoice's stock, from its design's rules, read the way the save's stock
    /// builder reads them: body rules by an address starting with "B", their grid by that address,
    /// then each row's bin, barcode, quantity and rate. Mono can't build the design's groups and grid
    /// (WPF tab item, flyout and DevExpress grid), so the screen holds the grid at the name the
    /// sales screens read it by (B1), with a row under the names of the grid's column classes and
    /// the ProductId the screen's barcode adding gives each row.
    /// </summary>
    public class CYRARELTabAddressTests
    {
        [Fact]
        public void A_sales_invoice_row_goes_out_of_the_row_bin_under_its_product_at_its_rate_from_the_grid_the_screen_reads()
        {
            var screen = default(FTransFeaturesData) with
            {
                _headerData = Row(),
                HfdList = new List<HFD>(),
                BfdList = new List<BFD>
                {
                    Grid(FTabs.B1.ToString(), null, Row(Amount(new CYRARELQtyInBU(0, "B1").colData.ColumnName, 2), Master(new RGFBStorageBin(0, "B1", "Int", false).colData.ColumnName, 6),
                        (FCols.ProductId.ToString(), "Long", 21L), Amount(new FENLATRORate(0, "B1").colData.ColumnName, 45)))
                }
            };

            ScreenLevelFunctionalityData body = Assert.Single(new RGFSIDesign(new object(), new LandevelMenuItemData()).Functionality(screen), x => x.address.StartsWith("B"));
            FTransDynamicData row = Assert.Single(new FIDevExpHelper().GetBodyDataSource(new LandevelDesignerHelper().GetBFD(body.address, screen)));
            FTransStockLedgerData stock = Assert.Single(body._screenLevelStockLedgerList);
            var queries = new LandevelQueryHelper();

            Assert.Equal((6L, 21L, 2m, 45m), (queries.GetBinId(stock, screen._headerData, row), queries.GetBarcodeId(stock, screen._headerData, row),
                queries.GetOutputQty(stock, screen._headerData, row), queries.GetRate(stock, screen._headerData, row)));
        }
    }
}
