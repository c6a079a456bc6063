using System.Collections.Generic;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using PelbeRio.Transactions;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// What the auto service's parts documents post to stock on save: their designs' rules as the
    /// save's stock builder takes them for the module the service menu rows carry ("Auto
    /// Service"): a body rule by an address starting with "B", its grid by that address (Body, the
    /// name the auto service screens read their parts grid by), then each row's product, quantity
    /// and rate and the header's bin (BinId, its storage bin column's name). Mono can't build the
    /// job card designs' WPF groups and grids (HFD's flyout, the DevExpress grid control), so the
    /// screen holds the grid at the address the design gives it. The rows hold the parts grid's
    /// columns under their column classes' names (Auto_Product's ProductId, Auto_ProductQty's Qty,
    /// Auto_ProductsRate's ProductRate).
    /// </summary>
    public class AutoTabAddressTests
    {
        private static FTransFeaturesData Screen(FTransDynamicData row)
        {
            return default(FTransFeaturesData) with { HfdList = new List<HFD>(), BfdList = new List<BFD> { Grid(FTabs.Body.ToString(), new List<TransColumnPropertiesData>(), row) }, _editTransDetails = new EditTransDetails() };
        }

        private static readonly LandevelMenuItemData Service = new LandevelMenuItemData { Module = "Auto Service" };

        [Fact]
        public void A_spares_issue_row_goes_out_of_the_header_bin_through_the_service_modules_stock_builder()
        {
            FTransFeaturesData screen = Screen(Row(Master(FCols.ProductId, 11), Amount(FCols.Qty, 2), Amount(FCols.ProductRate, 40)));

            List<ScreenLevelFunctionalityData> rules = new Auto_SparesIssuesDesignUC(new object()).Functionality(screen);
            string query = new LandevelQueryHelper().StockLedgerQueryPreparation(7, screen, Row(Master(FCols.BinId, 4)), Service, rules);

            Assert.Equal("Insert into dbo.FStockLedger(TransId,RNo,PRNo,CRNo,BarcodeId,InputQty,OutputQty,TabId,BinId,Rate) "
                + $"Values(7,0,0,0,11,0,2,{(int)StockLedgerTabIds.H6},4,40)", query.Trim());
        }

        [Fact]
        public void A_job_card_invoice_return_row_comes_back_into_the_header_bin_at_the_rate_of_its_parts_grid()
        {
            FTransFeaturesData screen = Screen(Row(Master(FCols.ProductId, 11), Amount(FCols.Qty, 2), Amount(FCols.ProductRate, 40)));

            List<ScreenLevelFunctionalityData> rules = new Auto_JobcardInvoiceReturnsDesignUC(new object()).Functionality(screen);
            string query = new LandevelQueryHelper().StockLedgerQueryPreparation(7, screen, Row(Master(FCols.BinId, 4)), Service, rules);

            Assert.Contains($"Values(7,0,0,0,11,2,0,{(int)StockLedgerTabIds.JCRInvoice},4,40)", query);
        }
    }
}
