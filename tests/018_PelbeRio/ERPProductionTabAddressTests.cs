using System.Collections.Generic;
using System.Linq;
using BelveRel.ERPTransactions;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The ERP stock production's (menu 8254) and issues to production's stock rules, read the way
    /// the ERP stock builder reads them: header rules by an address starting with "H", body rules by
    /// one starting with "B" and their grid by that address, then each value from the header or the
    /// row as the rule's tab name says. Mono can't build the designs' WPF groups and grids (HFD(0)'s
    /// flyout, the DevExpress grid), so the screen holds the grid at the address the designs and
    /// their screens read (B1).
    /// </summary>
    public class ERPProductionTabAddressTests
    {
        [Fact]
        public void A_stock_production_posts_its_finished_good_in_from_the_header_and_its_raw_materials_out_of_the_grid_both_in_the_header_bin()
        {
            var screen = default(FTransFeaturesData) with { HfdList = new List<HFD>(), BfdList = new List<BFD> { Grid(FTabs.B1.ToString(), null, Row(Amount(FCols.MainUnitQty, 4), Master(FCols.BarcodeId, 12), Master(ERPTransCols.RackId, 8), Amount(FCols.RATE, 20))) } };
            LoginUserSession._userWiseBranchPreferences = new UserWiseBranchPreferences();
            FTransDynamicData header = Row(Master(new ERPStorageBin(1, FTabs.H0.ToString()).colData.ColumnName, 3), Master(ProductionColNames.FinishedGoodId, 21), Master(ERPTransCols.HRackId, 5), Amount(ERPTransCols.FGRate, 150), Amount(ERPTransCols.FGQty, 10));

            List<ScreenLevelFunctionalityData> rules = new ERPStockProductionDesignUC(new object()).Functionality(screen);
            FTransStockLedgerData finishedGood = Assert.Single(Assert.Single(rules, x => x.address.StartsWith("H"))._screenLevelStockLedgerList);
            ScreenLevelFunctionalityData body = Assert.Single(rules, x => x.address.StartsWith("B"));
            FTransDynamicData row = Assert.Single(new FIDevExpHelper().GetBodyDataSource(new LandevelDesignerHelper().GetBFD(body.address, screen)));
            var queries = new LandevelQueryHelper();
            var rawMaterial = Assert.Single(body._screenLevelStockLedgerList);

            Assert.Equal((3L, 21L, 5L, 150m, ERPTransCols.FGQty.ToString()), (queries.GetBinId(finishedGood, header, null), queries.GetBarcodeId(finishedGood, header, null), queries.GetRackId(finishedGood, header, null), queries.GetRate(finishedGood, header, null), finishedGood.InputQty));
            Assert.Equal((3L, 12L, 8L, 20m, FCols.MainUnitQty.ToString()), (queries.GetBinId(rawMaterial, header, row), queries.GetBarcodeId(rawMaterial, header, row), queries.GetRackId(rawMaterial, header, row), queries.GetRate(rawMaterial, header, row), rawMaterial.OutputQty));
        }

        [Fact]
        public void An_issue_to_production_takes_each_row_out_of_the_header_bin_by_its_quantity_and_into_the_WIP_and_excess_bins()
        {
            LoginUserSession._userWiseBranchPreferences = new UserWiseBranchPreferences();
            // The row's barcode under BarcodeId, where the issues screen puts the barcode it finds.
            var screen = default(FTransFeaturesData) with { HfdList = new List<HFD>(), BfdList = new List<BFD> { Grid(FTabs.B1.ToString(), null, Row(Amount(new global::TellaDex.Helpers.FIQty(1, "B1").colData.ColumnName, 10), Amount(new BRReqQty(2, "B1").colData.ColumnName, 8), Amount(new ProExcessQty(3, "B1").colData.ColumnName, 2), (FCols.BarcodeId.ToString(), "SingleLineText", 12L))) } };
            FTransDynamicData header = Row(Master(new ERPStorageBin(1, "HeaderTab").colData.ColumnName, 3), Master(new ERPWIPStorageBin(2, "HeaderTab").colData.ColumnName, 4), Master(new ERPExcessStorageBin(3, "HeaderTab").colData.ColumnName, 5));

            ScreenLevelFunctionalityData body = Assert.Single(new IssuesToProductionDesignUC(new object()).Functionality(screen), x => x.address.StartsWith("B"));
            FTransDynamicData row = Assert.Single(new FIDevExpHelper().GetBodyDataSource(new LandevelDesignerHelper().GetBFD(body.address, screen)));
            var queries = new LandevelQueryHelper();
            var lines = body._screenLevelStockLedgerList.Select(x => (row.GetDecimalTValue(x.Key), queries.GetBinId(x, header, row), queries.GetBarcodeId(x, header, row), queries.GetOutputQty(x, header, row), queries.GetInputQty(x, header, row))).ToArray();

            Assert.Equal(new[] { (10m, 3L, 12L, 10m, 0m), (8m, 4L, 12L, 0m, 8m), (2m, 5L, 12L, 0m, 2m) }, lines);
        }
    }
}
