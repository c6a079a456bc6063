using System.Collections.Generic;
using System.Linq;
using BelveRel.ERPTransactions;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// What the ERP stock transfer posts, from its design's stock rules, read the way the ERP stock
    /// builder reads them: body rules by an address starting with "B", their grid by that address,
    /// then each row's bin, rack and product (ProductId, which the ERP barcode adding gives each
    /// row). Mono can't build the design's WPF groups, so the
    /// screen holds the grid at the address the design gives it (B1).
    /// </summary>
    public class ERPStockTransferPostingsTests
    {
        [Fact]
        public void A_transfer_row_goes_out_of_the_header_bin_and_its_from_rack_and_into_the_to_bin_and_its_rack()
        {
            var screen = default(FTransFeaturesData) with { HfdList = new List<HFD>(), BfdList = new List<BFD> { Grid(FTabs.B1.ToString(), null, Row(Amount(FCols.MainUnitQty, 5), Master(FCols.ProductId, 11), Master(ERPTransCols.FromRackId, 7), Master(ERPTransCols.RackId, 8))) } };
            FTransDynamicData header = Row(Master(ERPTransCols.BinId, 3), Master(ERPTransCols.ToBinId, 4));

            ScreenLevelFunctionalityData body = Assert.Single(new ERPSTDesignUC(new object()).Functionality(screen), x => x.address.StartsWith("B"));
            FTransDynamicData row = Assert.Single(new FIDevExpHelper().GetBodyDataSource(new LandevelDesignerHelper().GetBFD(body.address, screen)));
            var queries = new LandevelQueryHelper();
            var lines = body._screenLevelStockLedgerList.Select(x => (queries.GetBinId(x, header, row), queries.GetRackId(x, header, row), queries.GetBarcodeId(x, header, row), x.OutputQty, x.InputQty)).ToArray();

            Assert.Equal(new[] { (3L, 7L, 11L, FCols.MainUnitQty.ToString(), ""), (4L, 8L, 11L, "", FCols.MainUnitQty.ToString()) }, lines);
        }
    }
}
