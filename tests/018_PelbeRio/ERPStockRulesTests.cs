using System.Collections.Generic;
using System.Linq;
using BelveRel.ERPTransactions;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using SyvoDex.Transactions;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The ERP sales invoice's and the accounting ERP purchase voucher's stock rules, and the ERP
    /// voucher's ledger rules, read their columns under the names the designs' column classes give
    /// them (Mono can't build the designs' groups: header and rows hold the column classes' names;
    /// the invoice row's barcodes under CList, where the ERP sales screens' row filling puts them;
    /// the accounting ERP grid holds FIQty's column, so its quantity is read as MainUnitQty).
    /// </summary>
    public class ERPStockRulesTests
    {
        [Fact]
        public void Invoice_and_voucher_rows_post_their_grids_quantity_rate_and_the_headers_bin_branch_and_party()
        {
            var queries = new LandevelQueryHelper();
            var barcodes = new List<CommonMstData> { new CommonMstData { Id = 7 } };
            FTransDynamicData siRow = Row(Amount(new global::TellaDex.Helpers.FIQty(1, "B1").colData.ColumnName, 4), Amount(new global::TellaDex.Helpers.FIRate(2, "B1").colData.ColumnName, 25), (FCols.CList.ToString(), FDataTypes.CommonDataList.ToString(), barcodes));
            var si = default(FTransFeaturesData) with { _headerData = Row(), HfdList = new List<HFD>(), BfdList = new List<BFD> { Grid(FTabs.B1.ToString(), new List<TransColumnPropertiesData>(), siRow) } };
            FTransStockLedgerData sl = new ERPSIDesign(null, new LandevelMenuItemData()).Functionality(si).SelectMany(x => x._screenLevelStockLedgerList).Single();
            Assert.Equal((4m, 4m, 25m), (siRow.GetDecimalTValue(sl.Key), queries.GetOutputQty(sl, si._headerData, siRow), queries.GetRate(sl, si._headerData, siRow)));
            Assert.Same(barcodes, queries.GetBarcodeList(sl, si._headerData, siRow));

            FTransDynamicData pvHeader = Row(Master(new global::TellaDex.Helpers.FIBranch(1, "H0").colData.ColumnName, 2), Master(new global::TellaDex.Helpers.FIAccount(2, "H0", true, 0).colData.ColumnName, 5));
            var pv = default(FTransFeaturesData) with { _headerData = pvHeader, HfdList = new List<HFD> { default(HFD) }, BfdList = new List<BFD>() };
            Assert.All(new ERPPVDesignUC(null, new LandevelMenuItemData()).Functionality(pv).SelectMany(x => x._screenLevelLedgerList),
                x => Assert.Equal((2L, 5L), (pvHeader.GetCMDTValue(x.BranchId).Id, queries.GetLedgerAccount(x, pvHeader, null))));
        }

        [Fact]
        public void Stock_audit_and_excess_rows_post_the_barcodes_their_rows_hold()
        {
            var queries = new LandevelQueryHelper();
            var barcodes = new List<CommonMstData> { new CommonMstData { Id = 7 } };
            var screen = default(FTransFeaturesData) with { _headerData = Row(), HfdList = new List<HFD>(), BfdList = new List<BFD> { Grid(FTabs.B1.ToString(), new List<TransColumnPropertiesData>()) } };
            FTransStockLedgerData audit = new ERPStockAuditDesignUC(new object()).Functionality(screen).SelectMany(x => x._screenLevelStockLedgerList).Single();
            FTransStockLedgerData excess = new ERPSAEDesignUC(new object()).Functionality(screen).SelectMany(x => x._screenLevelStockLedgerList).Single();
            // The excess row as the execution screen fills it: the barcode's id and a list of it.
            FTransDynamicData excessRow = Row((FCols.BarcodeId.ToString(), FDataTypes.long_type.ToString(), 7L), (FCols.Barcodes.ToString(), FDataTypes.List_CommonMstData.ToString(), barcodes));

            Assert.Same(barcodes, queries.GetBarcodeList(audit, screen._headerData, Row((FCols.BarcodeDataSource.ToString(), FDataTypes.V2StringArrayList.ToString(), barcodes))));
            Assert.Same(barcodes, queries.GetBarcodeList(excess, screen._headerData, excessRow));
            Assert.Equal(7L, queries.GetBarcodeId(excess, screen._headerData, excessRow));
        }
    }
}
