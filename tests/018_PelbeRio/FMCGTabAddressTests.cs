using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using BrasaVio.Transactions;
using CalroVio.Enums;
using CalroVio.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// What the FMCG sales invoice posts to stock on save: its design's rules as the save's stock
    /// builder takes them (a body rule by an address starting with "B", its grid by that address)
    /// from the grid the invoice screen reads (GetBFD Body). Mono can't build the design's
    /// groups (HFD builds a DevExpress flyout over a WPF popup, BFD a DevExpress grid over a WPF
    /// DataGrid), so the screen holds the grid where the screen reads it. The rows hold the
    /// grid's columns under their column classes' names (FMCGBatchNo's BatchId, FMCGCQty's CaseQty ...).
    /// </summary>
    public class FMCGTabAddressTests
    {
        private static (string, string, object) Number(object column, int value) => (column.ToString(), "Number", value);

        [Fact]
        public void An_invoice_row_goes_out_of_the_header_bin_by_its_batch_cases_and_pieces()
        {
            var grid = (FTransEntryDataGrid)FormatterServices.GetUninitializedObject(typeof(FTransEntryDataGrid));
            grid._bodyDataSource = new ObservableCollection<FTransDynamicData>
            {
                Row(Number(FCols.RowNo, 1), Number(FCols.TransStkMode, (int)PendingType.StockReduction), Master(FMCGCols.BatchId, 9),
                    Amount(FMCGCols.TotalQty, 27), Amount(FMCGCols.CaseQty, 2), Amount(FMCGCols.PieceQty, 3))
            };
            var screen = new FTransFeaturesData { HfdList = new List<HFD>(), BfdList = new List<BFD> { new BFD { address = FTabs.Body.ToString(), dgBody = grid } }, _editTransDetails = new EditTransDetails() };
            var fmData = new LandevelMenuItemData { Module = new EnumsDescHelper().GetEnumDescription(GALBEVIKModule.FMCG) };

            List<ScreenLevelFunctionalityData> rules = new FMCGSIDesign(null, fmData).Functionality(screen);
            string query = new LandevelQueryHelper().StockLedgerQueryPreparation(7, screen, Row(Master(FCols.BinId, 4)), fmData, rules);

            Assert.Contains("Insert into dbo.FMCGStockLedger(TransId,Row,PRow,BatchId,InputCaseQty,InputPieceQty,OutputCaseQty,OutputPieceQty,InputCaseFreeQty,InputPieceFreeQty,"
                + $"OutputCaseFreeQty,OutputPieceFreeQty,CaseRate,PieceRate,TabId,BinId) Values(7,1,1,9,0,0,2,3,0,0,0,0,0,0,{(int)StockLedgerTabIds.Sales},4)", query);
        }

        [Fact]
        public void An_invoice_against_a_challan_posts_its_rows_batch_cases_and_case_rate_from_the_grid_columns()
        {
            var grid = (FTransEntryDataGrid)FormatterServices.GetUninitializedObject(typeof(FTransEntryDataGrid));
            grid._bodyDataSource = new ObservableCollection<FTransDynamicData>
            {
                Row(Number(FCols.RowNo, 1), Master(FMCGCols.BatchId, 9), Amount(FMCGCols.TotalQty, 27), Amount(FMCGCols.CaseQty, 2), Amount(FMCGCols.CaseRate, 5))
            };
            var screen = new FTransFeaturesData { HfdList = new List<HFD>(), BfdList = new List<BFD> { new BFD { address = FTabs.Body.ToString(), dgBody = grid } }, _editTransDetails = new EditTransDetails() };
            var fmData = new LandevelMenuItemData { Module = new EnumsDescHelper().GetEnumDescription(GALBEVIKModule.FMCG), MenuItemId = (int)MenuItemId.SalesInvoiceAgainstDeliveryChallan };

            List<ScreenLevelFunctionalityData> rules = new FMCGSIDesign(null, fmData).Functionality(screen);
            string query = new LandevelQueryHelper().StockLedgerQueryPreparation(7, screen, Row(Master(FCols.BinId, 4)), fmData, rules);

            Assert.Contains($"Values(7,1,1,9,0,0,2,0,0,0,0,0,5,0,{(int)StockLedgerTabIds.Sales},4)", query);
        }
    }
}
