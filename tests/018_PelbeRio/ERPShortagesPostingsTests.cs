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
    /// What the ERP shortages post, from their design's stock rule, read the way the ERP stock
    /// builder reads it (as ERPStockTransferPostingsTests). The header's bin is the design's storage
    /// bin column. Mono can't build the design's WPF groups, so the screen holds the grid at the
    /// address the design gives it (B1).
    /// </summary>
    public class ERPShortagesPostingsTests
    {
        [Fact]
        public void A_shortage_row_goes_out_of_the_header_bin_and_its_rack()
        {
            var screen = default(FTransFeaturesData) with { HfdList = new List<HFD>(), BfdList = new List<BFD> { Grid(FTabs.B1.ToString(), null, Row(Amount(FCols.MainUnitQty, 5), Master(FCols.ProductId, 11), Master(ERPTransCols.RackId, 7))) } };
            LoginUserSession._userWiseBranchPreferences = new UserWiseBranchPreferences();
            FTransDynamicData header = Row(Master(new ERPStorageBin(1, FTabs.HeaderDetails.ToString()).colData.ColumnName, 3));

            ScreenLevelFunctionalityData body = Assert.Single(new ERPSHDesignUC(new object()).Functionality(screen), x => x.address.StartsWith("B"));
            FTransDynamicData row = Assert.Single(new FIDevExpHelper().GetBodyDataSource(new LandevelDesignerHelper().GetBFD(body.address, screen)));
            var queries = new LandevelQueryHelper();
            var lines = body._screenLevelStockLedgerList.Select(x => (queries.GetBinId(x, header, row), queries.GetRackId(x, header, row), queries.GetBarcodeId(x, header, row), x.OutputQty)).ToArray();

            Assert.Equal(new[] { (3L, 7L, 11L, FCols.MainUnitQty.ToString()) }, lines);
        }
    }
}
