/*
 * Checks that the ERP order, transfer, material return, purchase return, production indent and
 * purchase voucher designs produce pending rules that read branch, party, product and quantity or
 * amount from the header and grid columns named after the column classes. Each test builds header
 * and grid rows keyed by those names and takes the design's ScreenLevelFunctionalityData list from
 * Functionality. It then passes either one TransPendingsData to TransRows.Pending or the whole
 * list to TransRows.Pendings and checks that the generated statement ends with the expected Values
 * tuple. Single() calls in the tests also assert that a design yields exactly one pending where
 * one is expected.
 */
using System.Collections.Generic;
using System.Linq;
using BelveRel.ERPTransactions;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The ERP purchase and sales orders', transfers to branch's, material returns' and purchase
    /// returns' pending rules read their branch, party, product and quantity or amount under the
    /// names their header's and grid's columns give them, so the pending builder posts a line the
    /// voucher against it can find (Mono can't build the designs' groups:
    /// the header and row hold the columns under their column classes' names, the row's product
    /// under ProductId, where the ERP screens put it).
    /// </summary>
    public class ERPPendingRulesTests
    {
        [Fact]
        public void An_ERP_order_line_is_posted_pending_in_its_branch_for_its_party_and_product()
        {
            // One grid group addressed B1 and no header groups, so the order designs' pending
            // rules come from the grid.
            var screen = default(FTransFeaturesData) with { HfdList = new List<HFD>(), BfdList = new List<BFD> { default(BFD) with { address = FTabs.B1.ToString() } } };
            // Header ids: branch 3, party 5.
            FTransDynamicData header = Row(Master(new global::TellaDex.Helpers.FIBranch(1, "H0").colData.ColumnName, 3), Master(new global::TellaDex.Helpers.FIAccount(2, "H0", true, 0).colData.ColumnName, 5));
            // The product id 11 is keyed under ProductId, with quantity 4 and pending quantity 6,
            // so the tuples tell which quantity each design reads.
            FTransDynamicData row = Row(Master(FCols.ProductId, 11), Amount(new global::TellaDex.Helpers.FIQty(1, "B1").colData.ColumnName, 4), Amount(new global::TellaDex.Helpers.FPendingQty(2, "B1").colData.ColumnName, 6));

            // Each Single() fails the test unless the design yields exactly one rule holding
            // exactly one pending.
            TransPendingsData order = new ERPSODesign(null).Functionality(screen).Single()._screenLevelPendingsList.Single();
            TransPendingsData purchaseOrder = new ERPPODesignUC(null).Functionality(screen).Single()._screenLevelPendingsList.Single();

            // The sales order reads quantity 4 with party 5 under ByPendingQty; the purchase order
            // reads pending quantity 6 and leaves the party slot 0 under PendingTran.
            Assert.EndsWith($"Values(15,1,0,40,{(int)PendingType.ByPendingQty},3,5,11,4,0)", Pending(order, row, header, 15, 40));
            Assert.EndsWith($"Values(15,1,0,40,{(int)PendingType.PendingTran},3,0,11,6,0)", Pending(purchaseOrder, row, header, 15, 40));
        }

        [Fact]
        public void ERP_transfer_to_branch_and_material_return_lines_are_posted_pending_by_the_rows_quantity()
        {
            var screen = default(FTransFeaturesData) with { HfdList = new List<HFD>(), BfdList = new List<BFD> { default(BFD) with { address = FTabs.B1.ToString() } } };
            // Adds a to-branch combo with id 7 next to branch 3 and party 5.
            FTransDynamicData header = Row(Master(new global::TellaDex.Helpers.FIBranch(1, "H1").colData.ColumnName, 3), Master(new ERPToBranch(2, "H1", "To Branch").colData.ColumnName, 7), Master(new global::TellaDex.Helpers.FIAccount(3, "H1", true, 0).colData.ColumnName, 5));
            // Barcode and product both carry 11, and there is no pending quantity column, so only
            // quantity 4 can be read.
            FTransDynamicData row = Row(Master(FCols.BarcodeId, 11), Master(FCols.ProductId, 11), Amount(new global::TellaDex.Helpers.FIQty(1, "B1").colData.ColumnName, 4));

            // SelectMany flattens the pendings across all returned rules before Single(), so
            // exactly one pending must exist over the whole design.
            TransPendingsData transfer = new ERPSTTBDesignUC(null).Functionality(screen).SelectMany(x => x._screenLevelPendingsList).Single();
            TransPendingsData materialReturn = new ERPMRTDesignUC(null).Functionality(screen).SelectMany(x => x._screenLevelPendingsList).Single();

            // The transfer tuple has 7 before branch 3 and again at the end, with no party; the
            // material return has branch 3, party 5 and a trailing 0.
            Assert.EndsWith($"Values(15,1,0,40,{(int)PendingType.ERPStockTransfer},7,3,11,4,7)", Pending(transfer, row, header, 15, 40));
            Assert.EndsWith($"Values(15,1,0,40,{(int)PendingType.Item},3,5,11,4,0)", Pending(materialReturn, row, header, 15, 40));
        }

        [Fact]
        public void An_ERP_purchase_return_raises_its_balance_as_a_bill_pending_and_debits_the_party_its_bill_value_and_round_off()
        {
            // Ids are branch 3, party 5, contra 50 and round-off 24; amounts are round-off 1, bill
            // value 250 and balance 250.
            FTransDynamicData header = Row(Master(new global::TellaDex.Helpers.FIBranch(1, "H1").colData.ColumnName, 3), Master(new global::TellaDex.Helpers.FIAccount(2, "H1", true, 0).colData.ColumnName, 5),
                Master(new global::TellaDex.Helpers.FIContraAccount(3, "H1", true, "Purchase A/C", 0).colData.ColumnName, 50), Master(new global::TellaDex.Helpers.FIRoundoffAccount(4, "H1").colData.ColumnName, 24), Amount(new global::TellaDex.Helpers.FIRoundoff(1, "H2").colData.ColumnName, 1),
                Amount(new global::TellaDex.Helpers.FIBillValue(2, "H2").colData.ColumnName, 250), Amount(new global::TellaDex.Helpers.FIBalance(3, "H2").colData.ColumnName, 250));
            var screen = default(FTransFeaturesData) with { _headerData = header, HfdList = new List<HFD> { default(HFD) with { address = FTabs.H0.ToString() } }, BfdList = new List<BFD>() };
            List<ScreenLevelFunctionalityData> rules = new ERPPRDesignUC(new object()).Functionality(screen);
            string ledgers = new LandevelQueryHelper().LedgerQueryPreparation(15, screen, header, new LandevelMenuItemData(), rules);

            // The balance of 250 is a bill; a balance above 0 is no balance bill.
            Assert.EndsWith($"Values(15,1,0,40,{(int)PendingType.Bills},3,5,0,250,0)", Assert.Single(Pendings(screen, rules, 15, 39)));
            // The bill value 250 goes to the contra 50, with 50 repeated in the next slot, under
            // the Debit tab.
            Assert.Contains($"Values(15,0,5,50,50,250,0,{(int)LedgerTabIds.Debit},'PRY')", ledgers);
            // The round-off row repeats 24 in both account slots with amount 1.
            Assert.Contains($"Values(15,0,5,24,24,1,0,{(int)LedgerTabIds.Roundoff},'PRY')", ledgers);
        }

        [Fact]
        public void An_ERP_production_indent_raises_its_finished_good_by_the_planned_quantity_from_its_header()
        {
            // The planned quantity 50 and the finished good 21 are header columns; there is no
            // grid row in this test.
            FTransDynamicData header = Row(Master(new global::TellaDex.Helpers.FIBranch(1, "Header").colData.ColumnName, 3), Amount(new PPlanningPQty(1, "H0").colData.ColumnName, 50),
                Master(new ProductionFinalGoodId(2, "H0").colData.ColumnName, 21));
            var screen = default(FTransFeaturesData) with { _headerData = header, HfdList = new List<HFD>(), BfdList = new List<BFD> { default(BFD) with { address = FTabs.B1.ToString() } } };

            List<ScreenLevelFunctionalityData> rules = new ProductionIndentDesignUC(new object()).Functionality(screen);

            // The pending builder takes it with the header rules, reading its values from the header.
            Assert.EndsWith($"Values(15,1,0,40,{(int)PendingType.ProductionPlanningReference},3,0,21,50,0)", Assert.Single(Pendings(screen, rules, 15, 39)));
        }

        [Fact]
        public void An_ERP_purchase_voucher_raises_its_balance_as_a_bill_pending()
        {
            FTransDynamicData header = Row(Master(new global::TellaDex.Helpers.FIBranch(1, "H0").colData.ColumnName, 3), Master(new global::TellaDex.Helpers.FIAccount(2, "H0", true, 0).colData.ColumnName, 5),
                Amount(new global::TellaDex.Helpers.FIBalance(3, "H1").colData.ColumnName, 250));
            // The screen is built by field assignment, which has the same effect as the
            // with-expressions used elsewhere.
            FTransFeaturesData screen = default(FTransFeaturesData);
            screen._headerData = header;
            HFD headerGroup = default(HFD);
            headerGroup.address = FTabs.H0.ToString();
            screen.HfdList = new List<HFD> { headerGroup };
            screen.BfdList = new List<BFD>();

            List<ScreenLevelFunctionalityData> rules = new ERPPVDesignUC(null, new LandevelMenuItemData()).Functionality(screen);

            // Of its two rules the first, keyed on PendingInvoice (no column), never posts.
            Assert.Equal(2, rules.Sum(x => x._screenLevelPendingsList.Count));
            // The single posting pending is BillPaymentsRemarks with branch 3, party 5 and balance
            // 250.
            Assert.EndsWith($"Values(15,1,0,40,{(int)PendingType.BillPaymentsRemarks},3,5,0,250,0)", Assert.Single(Pendings(screen, rules, 15, 39)));
        }
    }
}
