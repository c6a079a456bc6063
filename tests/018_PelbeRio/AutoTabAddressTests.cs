using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using PelbeRio.Transactions;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// What a spares issue posts, from its design's stock rule, read the way the stock builder
    /// reads it: a body rule by an address starting with "B", its grid by that address (Body, the
    /// name the auto service screen reads its parts grid by), then each row's product and
    /// quantity and the header's bin (BinId, its storage bin column's name). Mono can't build the
    /// job card designs' WPF groups and grids (HFD's flyout, the DevExpress grid control), so the
    /// screen holds the grid at the address the design gives it.
    /// </summary>
    public class AutoTabAddressTests
    {
        [Fact]
        public void A_spares_issue_row_goes_out_of_the_header_bin_from_the_grid_the_service_screen_reads()
        {
            var grid = (FTransEntryDataGrid)FormatterServices.GetUninitializedObject(typeof(FTransEntryDataGrid));
            grid._bodyDataSource = new ObservableCollection<FTransDynamicData> { Row(Amount(FCols.Qty, 2), (FCols.ProductId.ToString(), "Combo", new CommonMstData { Id = 11 })) };
            var screen = new FTransFeaturesData { HfdList = new List<HFD>(), BfdList = new List<BFD> { new BFD { address = FTabs.Body.ToString(), dgBody = grid, bodyColsList = new List<TransColumnPropertiesData>() } } };
            FTransDynamicData header = Row((FCols.BinId.ToString(), "Combo", new CommonMstData { Id = 4 }));

            ScreenLevelFunctionalityData body = Assert.Single(new Auto_SparesIssuesDesignUC(new object()).Functionality(screen), x => x.address.StartsWith("B") && x._screenLevelStockLedgerList.Count > 0);
            FTransDynamicData row = Assert.Single(new FIDevExpHelper().GetBodyDataSource(new LandevelDesignerHelper().GetBFD(body.address, screen)));
            var queries = new LandevelQueryHelper();
            var lines = body._screenLevelStockLedgerList.Select(x => (queries.GetBinId(x, header, row), queries.GetBarcodeId(x, header, row), queries.GetOutputQty(x, header, row))).ToArray();

            Assert.Equal(new[] { (4L, 11L, 2m) }, lines);
        }
    }
}
