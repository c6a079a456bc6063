using System.Collections.Generic;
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
    /// What an accounting ERP sales return against an invoice (8137) and a purchase return post on
    /// save, from their designs' rules as the save's builders read them: header ledgers from rules at
    /// an address starting with "H", stock from rules at an address starting with "B" and the grid
    /// of that name. Mono can't build the designs' WPF groups and grids (nor the sales invoice's,
    /// whose header rules take HfdList[0]'s address), so the screen holds the grid where the shared
    /// sales screen reads it (Body).
    /// The header and row hold the columns under their column classes' names (FIProduct's
    /// ProductName, FIQty's MainUnitQty, AccStorageBin's FStorageBinId, FINPAV's AV ...), the row's
    /// product as the grid holds it: the product's id as a plain value.
    /// </summary>
    public class AccERPTabAddressTests
    {
        [Fact]
        public void A_return_against_an_invoice_credits_its_assessable_value_to_the_party_and_posts_its_grid_quantity_of_the_product_into_the_header_bin()
        {
            TransColumnPropertiesData qty = new global::TellaDex.Helpers.FIQty(0, "Body").colData;
            TransColumnPropertiesData product = new global::TellaDex.Helpers.FIProduct(1, "Body").colData;
            BFD body = Grid(FTabs.Body.ToString(), new List<TransColumnPropertiesData> { qty },
                Row(Amount(qty.ColumnName, 2), (product.ColumnName, product.DataType, 11L), Amount(new AccERPNLC(2, "Body").colData.ColumnName, 50)));
            var screen = default(FTransFeaturesData) with
            {
                HfdList = new List<HFD> { default(HFD) },
                BfdList = new List<BFD> { body },
                _editTransDetails = new EditTransDetails(),
                _headerData = Row(Master(new global::TellaDex.Helpers.FIAccount(1, "H0", true, 0).colData.ColumnName, 5), Master(FCols.ContraAccountId, 31),
                    Master(new AccStorageBin(2, "H0").colData.ColumnName, 9), Amount(new global::TellaDex.Helpers.FINPAV(3, "H1").colData.ColumnName, 100)),
            };
            List<ScreenLevelFunctionalityData> rules = new SRAgainstSIDesign(null).Functionality(screen);
            var fmData = new LandevelMenuItemData { MenuItemId = SyvoDex.Transactions.ReportDesigns.MenuItemIds.SalesReturnAgainstSI, Module = "FI Accounting" };
            var queries = new LandevelQueryHelper();

            Assert.Equal($"{LedgerInsert}(15,0,5,31,31,0,100,{(int)LedgerTabIds.ContraAccount},'PRY'),(15,0,31,5,5,100,0,{(int)LedgerTabIds.ContraAccount},'REV')",
                queries.LedgerQueryPreparation(15, screen, screen._headerData, fmData, rules).Trim());
            Assert.Equal($"Insert into dbo.FStockLedger(TransId,RNo,PRNo,CRNo,BarcodeId,InputQty,OutputQty,TabId,BinId,Rate) Values(15,0,0,0,11,2,0,{(int)StockLedgerTabIds.StockAccount},9,50)",
                queries.StockLedgerQueryPreparation(15, screen, screen._headerData, fmData, rules).Trim());
        }

        [Fact]
        public void A_purchase_return_debits_its_bill_value_to_the_party_against_the_purchase_account_and_takes_its_grid_quantity_of_the_product_out_of_the_header_bin()
        {
            TransColumnPropertiesData qty = new global::TellaDex.Helpers.FIQty(1, "Body").colData;
            TransColumnPropertiesData product = new global::TellaDex.Helpers.FIProduct(0, "Body").colData;
            FTransDynamicData row = Row((product.ColumnName, product.DataType, 11L), Amount(qty.ColumnName, 2), Amount(new global::TellaDex.Helpers.FIRate(2, "Body").colData.ColumnName, 40));
            var screen = default(FTransFeaturesData) with
            {
                HfdList = new List<HFD> { default(HFD) with { address = FTabs.H0.ToString() } },
                BfdList = new List<BFD> { Grid(FTabs.Body.ToString(), new List<TransColumnPropertiesData> { qty }, row) },
                _editTransDetails = new EditTransDetails(),
                _headerData = Row(Master(new global::TellaDex.Helpers.FIAccount(1, "H0", true, 0).colData.ColumnName, 5), Master(new global::TellaDex.Helpers.FIContraAccount(2, "H0", true, "Purchase A/C", 0).colData.ColumnName, 31),
                    Master(new AccStorageBin(3, "H0").colData.ColumnName, 9), Amount(new global::TellaDex.Helpers.FIBillValue(4, "H1").colData.ColumnName, 80)),
            };
            List<ScreenLevelFunctionalityData> rules = new PRDesign(null).Functionality(screen);
            var fmData = new LandevelMenuItemData { Module = "FI Accounting" };
            var queries = new LandevelQueryHelper();

            Assert.Equal($"{LedgerInsert}(15,0,5,31,31,80,0,{(int)LedgerTabIds.PartySundryDebtors},'PRY'),(15,0,31,5,5,0,80,{(int)LedgerTabIds.PartySundryDebtors},'REV')",
                queries.LedgerQueryPreparation(15, screen, screen._headerData, fmData, rules).Trim());
            Assert.Equal($"Insert into dbo.FStockLedger(TransId,RNo,PRNo,CRNo,BarcodeId,InputQty,OutputQty,TabId,BinId,Rate) Values(15,0,0,0,11,0,2,{(int)StockLedgerTabIds.RegularSales},9,40)",
                queries.StockLedgerQueryPreparation(15, screen, screen._headerData, fmData, rules).Trim());
        }

        [Fact]
        public void A_purchase_return_with_a_bill_value_posts_its_party_a_sales_order_pending_of_that_value()
        {
            FTransDynamicData header = Row(Master(new global::TellaDex.Helpers.FIBranch(1, "Header").colData.ColumnName, 3),
                Master(new global::TellaDex.Helpers.FIAccount(2, "Header", true, 0).colData.ColumnName, 5), Amount(new global::TellaDex.Helpers.FIBillValue(3, "H2").colData.ColumnName, 80));
            var screen = default(FTransFeaturesData) with { HfdList = new List<HFD> { default(HFD) with { address = FTabs.H0.ToString() } }, BfdList = new List<BFD>(), _headerData = header };

            List<ScreenLevelFunctionalityData> rules = new PRDesign(null).Functionality(screen);

            Assert.EndsWith($"Values(15,1,0,40,{(int)PendingType.SalesOrder},3,5,0,80,0)", Assert.Single(Pendings(screen, rules, 15, 39)));
        }
    }
}
