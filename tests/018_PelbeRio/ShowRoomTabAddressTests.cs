using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using PelbeRio.ShowRoom;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// What the vehicle sales invoice posts, from its design's stock rules, read the way the stock
    /// builder reads them: body rules by an address starting with "B", their grids by that address
    /// (Body for vehicles and BB for products, the names the showroom sales screen reads), then
    /// each row's model, colour and quantity. Mono can't build the design's WPF groups and grids,
    /// so the screen holds the grids at the addresses the design gives them.
    /// </summary>
    public class ShowRoomTabAddressTests
    {
        [Fact]
        public void A_vehicle_sales_invoice_posts_its_vehicle_and_product_rows_from_the_grids_the_sales_screen_reads()
        {
            var screen = default(FTransFeaturesData) with
            {
                HfdList = new List<HFD>(),
                BfdList = new List<BFD>
                {
                    Grid(FTabs.Body.ToString(), new List<TransColumnPropertiesData>(), Row(Amount(AutoSR_TransCols.Qty, 1), Master(AutoSR_TransCols.VehicleModelId, 21), Master(AutoSR_TransCols.VehicleColorId, 5))),
                    Grid(FTabs.BB.ToString(), new List<TransColumnPropertiesData>(), Row(Amount(AutoSR_TransCols.Qty, 3), Master(AutoSR_TransCols.ProductId, 31))),
                },
            };
            FTransDynamicData header = Row(Master(AutoSR_TransCols.BinId, 4));

            var bodies = new AutoSR_VehicleSIDesignUC(new object(), new LandevelMenuItemData()).Functionality(screen).Where(x => x.address.StartsWith("B") && x._screenLevelStockLedgerList.Count > 0);
            var queries = new LandevelQueryHelper();
            var lines = bodies.SelectMany(b => b._screenLevelStockLedgerList.Select(x => (x, row: Assert.Single(new FIDevExpHelper().GetBodyDataSource(new LandevelDesignerHelper().GetBFD(b.address, screen))))))
                .Select(p => (queries.GetBinId(p.x, header, p.row), queries.GetBarcodeId(p.x, header, p.row), queries.GetRackId(p.x, header, p.row), queries.GetOutputQty(p.x, header, p.row))).ToArray();

            Assert.Equal(new[] { (4L, 21L, 5L, 1m), (4L, 31L, 0L, 3m) }, lines);
        }
    }
}
