using System.Collections.Generic;
using global::CalroVio.Enums;
using global::FI_SessionLib.Constants;
using global::FI_TransDesigner.Helpers;
using global::FI_TransDesigner.TransData;
using global::TellaDex.Helpers;
using global::WelroLor.Transactions;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.WelroLor
{
    /// <summary>
    /// What a CYRAREL sales order's and sales invoice's pending rules post, read by the save's pending
    /// builder from a header and a row holding the designs' own columns under their column classes'
    /// names: the order's and the material receipt's row rules through its per-row insert
    /// (PreparePendingQuery), the invoice's and the indent's rules through the save's entry
    /// (PendingQueryPreparation), with its key check and condition.
    /// </summary>
    public class CYRARELPendingRulesTests
    {
        [Fact]
        public void A_sales_order_is_pending_under_its_branch_party_product_and_quantity_and_an_invoice_balance_under_its_party_and_when_financed_its_financier()
        {
            string h0 = FTabs.H0.ToString(), b1 = FTabs.B1.ToString();
            var order = default(FTransFeaturesData) with { HfdList = new List<HFD> { default(HFD) with { address = h0 } }, BfdList = new List<BFD> { default(BFD) with { address = b1 } } };
            TransPendingsData orderRule = Assert.Single(Assert.Single(new RGFSODesign(new object()).Functionality(order))._screenLevelPendingsList);
            string isFinance = new CYRARELIsFinance(4, h0).colData.ColumnName;
            FTransDynamicData header = Row(
                Master(new FIBranch(0, h0).colData.ColumnName, 3),
                Master(new FIAccount(1, h0, true, 0).colData.ColumnName, 9),
                Master(new CYRARELFinancier(2, h0).colData.ColumnName, 4),
                Amount(new FIBalance(3, h0).colData.ColumnName, 100m),
                Flag(isFinance, true));
            FTransDynamicData row = Row(Master(FCols.ProductId, 12), Amount(new FENLATROQty(0, b1).colData.ColumnName, 5m));

            string insert = "Insert into dbo.Pending(TransId,RNo,MenuItemId,PendingId,PendingTypeId,PendingBranchId,PendingBaseId,PendingItemId,PendingValue,PendingToBranchId) Values";
            Assert.Equal($"{insert}(7,1,0,41,{(int)PendingType.SOPending},3,9,12,5,0)", Pending(orderRule, row, header, 7, 41));

            var invoice = default(FTransFeaturesData) with { HfdList = new List<HFD> { default(HFD) with { address = h0 } }, BfdList = new List<BFD>(), _headerData = header };
            List<ScreenLevelFunctionalityData> invoiceRules = new RGFSIDesign(new object(), new LandevelMenuItemData()).Functionality(invoice);

            // The customer owes the balance; on a financed invoice the financier owes it too, with
            // the customer as PendingToBranch.
            Assert.Equal(new[] { $"{insert}(7,1,0,41,{(int)PendingType.YouWillGet},3,9,0,100,0)", $"{insert}(7,1,0,42,{(int)PendingType.YouWillGet},3,4,0,100,9)" }, Pendings(invoice, invoiceRules, 7, 40));
            header.AssignKeyValue(isFinance, false);
            Assert.Equal(new[] { $"{insert}(7,1,0,41,{(int)PendingType.YouWillGet},3,9,0,100,0)" }, Pendings(invoice, invoiceRules, 7, 40));
        }

        [Fact]
        public void A_production_indent_raises_its_finished_good_by_the_planned_quantity_from_its_header()
        {
            FTransDynamicData header = Row(Master(new FIBranch(0, FTabs.Header.ToString()).colData.ColumnName, 3), Amount(new PPlanningPQty(1, FTabs.H0.ToString()).colData.ColumnName, 50m),
                Master(new ProductionFinalGoodId(2, FTabs.H0.ToString()).colData.ColumnName, 21));
            var screen = default(FTransFeaturesData) with { _headerData = header, HfdList = new List<HFD>(), BfdList = new List<BFD> { default(BFD) with { address = FTabs.B1.ToString() } } };

            List<ScreenLevelFunctionalityData> rules = new CYRARELProductionIndentDesignUC(new object()).Functionality(screen);

            // The pending builder takes it with the header rules, reading its values from the header.
            Assert.EndsWith($"Values(7,1,0,41,{(int)PendingType.ProductionPlanningReference},3,0,21,50,0)", Assert.Single(Pendings(screen, rules, 7, 40)));
        }

        [Fact]
        public void A_material_receipt_is_pending_under_its_branch_supplier_and_product_by_its_base_unit_quantity()
        {
            string h = FTabs.Header.ToString(), b1 = FTabs.B1.ToString();
            BFD bfd = default(BFD);
            bfd.address = b1;
            FTransFeaturesData screen = default(FTransFeaturesData);
            screen.HfdList = new List<HFD>();
            screen.BfdList = new List<BFD> { bfd };
            TransPendingsData rule = Assert.Single(new RGFMRDesign(new object(), new LandevelMenuItemData()).Functionality(screen)[0]._screenLevelPendingsList);
            FTransDynamicData header = Row(Master(new FIBranch(0, h).colData.ColumnName, 3), Master(new FIAccount(1, h, true, 0).colData.ColumnName, 9));
            FTransDynamicData row = Row(Master(new FENLATROProduct(0, b1).colData.ColumnName, 12), Amount(new CYRARELQtyInBU(0, b1).colData.ColumnName, 5m));

            Assert.EndsWith($"Values(7,1,0,41,{(int)PendingType.PendingOSFMRN},3,9,12,5,0)", Pending(rule, row, header, 7, 41));
        }
    }
}
