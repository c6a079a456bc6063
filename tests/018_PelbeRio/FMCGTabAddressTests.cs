/*
 * Builds FMCG invoice, return and voucher screens by hand, fills their header rows and body grids
 * under the column names the designs read, and runs each design's Functionality to get its rules.
 * Those rules go to LandevelQueryHelper's ledger, pending and stock query builders. The assertions
 * look for the exact value tuples the builders emit, so each test pins down which header or row
 * column feeds which account and amount position. The rules are built from the same screen object
 * that is then passed to the builder, because both read its HfdList, BfdList and _headerData.
 */
using System.Collections.Generic;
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
    /// What the FMCG sales invoice posts on save: its design's rules as the save's ledger, pending
    /// and stock builders take them (a header rule by an address starting with "H" from the
    /// header, a body rule by an address starting with "B" from the grid the invoice screen reads,
    /// GetBFD Body). Mono can't build the design's groups (HFD builds a DevExpress flyout over a
    /// WPF popup, BFD a DevExpress grid over a WPF DataGrid), so the screen holds the grid where
    /// the screen reads it. The header and rows hold the columns under their column classes' names
    /// (FMCGAccount's AccountId, FINPAV's AV, FMCGBatchNo's BatchId, FMCGCQty's CaseQty ...) and the
    /// voucher number where the voucher series display puts it (VoucherNo).
    /// </summary>
    public class FMCGTabAddressTests
    {
        /// <summary>
        /// Makes a (column name, data type, value) triple typed "Number", the same shape as the
        /// Master and Amount triples from TransRows. The column is taken as object so that an enum
        /// member such as FCols.RowNo gives its name through ToString.
        /// </summary>
        private static (string, string, object) Number(object column, int value) => (column.ToString(), "Number", value);

        [Fact]
        public void An_invoice_posts_its_bill_value_assessable_value_and_CGST_to_its_party_and_its_bill_value_pending()
        {
            // The header holds branch 3, party 5, sales account 31, CGST output account 32 and
            // voucher 12, plus bill value 109, assessable value 100 and CGST 9. Each column name
            // is read from its column class's colData.ColumnName instead of being written as a
            // literal.
            FTransDynamicData header = Row(Master(new FMCGBranch(0, "H0").colData.ColumnName, 3), Master(new FMCGAccount(1, "H0", true, 0).colData.ColumnName, 5),
                Master(new FMCGContraAccount(2, "H0", true, "Sales A/C", 0).colData.ColumnName, 31), Master(new FMCGCGSTOutAccount(3, "H0").colData.ColumnName, 32),
                (FCols.VoucherNo.ToString(), FDataTypes._String.ToString(), 12), Amount(new global::TellaDex.Helpers.FIBillValue(1, "H1").colData.ColumnName, 109),
                Amount(new global::TellaDex.Helpers.FINPAV(2, "H1").colData.ColumnName, 100), Amount(new global::TellaDex.Helpers.FINPCGST(3, "H1").colData.ColumnName, 9));
            // One HFD with address H0 gives the header rules a group to match. BfdList is empty
            // because nothing here is read from a grid, and _headerData is the same row handed to
            // the ledger builder below.
            var screen = default(FTransFeaturesData) with { HfdList = new List<HFD> { default(HFD) with { address = FTabs.H0.ToString() } }, BfdList = new List<BFD>(), _headerData = header };
            // The Module string is the FMCG enum's description, taken through EnumsDescHelper. The
            // same fmData goes both to the design and to the query builders.
            var fmData = new LandevelMenuItemData { Module = new EnumsDescHelper().GetEnumDescription(GALBEVIKModule.FMCG) };

            List<ScreenLevelFunctionalityData> rules = new FMCGSIDesign(null, fmData).Functionality(screen);
            // 7 is the first argument to the builder, and it leads every expected value tuple
            // below.
            string ledgers = new LandevelQueryHelper().LedgerQueryPreparation(7, screen, header, fmData, rules);

            // Each expected insert pairs a PRY row with a REV row that mirrors it: the accounts
            // swap (5 against 31 becomes 31 against 5) and 109 moves from the debit place to the
            // credit place, both under the Sales tab id.
            Assert.Contains($"{LedgerInsert}(7,0,5,31,31,109,0,{(int)LedgerTabIds.Sales},'PRY'),(7,0,31,5,5,0,109,{(int)LedgerTabIds.Sales},'REV')", ledgers);
            Assert.Contains($"{LedgerInsert}(7,0,5,31,31,100,0,{(int)LedgerTabIds.NPAV},'PRY'),(7,0,31,5,5,0,100,{(int)LedgerTabIds.NPAV},'REV')", ledgers);
            // The PRY row pairs party 5 with CGST account 32 while its third account value stays
            // 31. The REV row reverses this to 32 against 5.
            Assert.Contains($"{LedgerInsert}(7,0,5,32,31,9,0,{(int)LedgerTabIds.NPCGST},'PRY'),(7,0,32,5,5,0,9,{(int)LedgerTabIds.NPCGST},'REV')", ledgers);
            // Pendings is called with 39, and the expected rows carry 40 and then 41. They are one
            // debit pending and one credit pending, both for branch 3, party 5 and bill value 109.
            Assert.Collection(Pendings(screen, rules, 7, 39),
                debit => Assert.EndsWith($"Values(7,1,0,40,{(int)PendingType.Debit},3,5,0,109,0)", debit),
                credit => Assert.EndsWith($"Values(7,1,0,41,{(int)PendingType.Credit},3,5,0,109,0)", credit));
        }

        [Fact]
        public void An_invoice_against_a_challan_posts_its_rows_batch_cases_and_case_rate_from_the_grid_columns()
        {
            // The body grid holds one row: row 1, batch 9, total quantity 27, and 2 cases at case
            // rate 5. _editTransDetails is given a fresh instance.
            var screen = default(FTransFeaturesData) with { HfdList = new List<HFD>(), BfdList = new List<BFD> { Grid(FTabs.Body.ToString(), null, Row(Number(FCols.RowNo, 1), Master(FMCGCols.BatchId, 9), Amount(FMCGCols.TotalQty, 27), Amount(FMCGCols.CaseQty, 2), Amount(FMCGCols.CaseRate, 5))) }, _editTransDetails = new EditTransDetails() };
            // MenuItemId picks the sales-invoice-against-delivery-challan menu item, which is the
            // challan case the test name refers to.
            var fmData = new LandevelMenuItemData { Module = new EnumsDescHelper().GetEnumDescription(GALBEVIKModule.FMCG), MenuItemId = (int)MenuItemId.SalesInvoiceAgainstDeliveryChallan };

            List<ScreenLevelFunctionalityData> rules = new FMCGSIDesign(null, fmData).Functionality(screen);
            // The third argument is a separate row that holds only bin 4, and 4 is the last value
            // of the expected tuple.
            string query = new LandevelQueryHelper().StockLedgerQueryPreparation(7, screen, Row(Master(FCols.BinId, 4)), fmData, rules);

            Assert.StartsWith("Insert into dbo.FI_Trans_FMCG_StockLedger(", query.Trim());
            // In the expected tuple, 9 is the batch, 2 (the case quantity) is in the seventh place
            // and 5 (the case rate) is in the thirteenth. The total quantity 27 does not appear
            // anywhere in it.
            Assert.Contains($"Values(7,1,1,9,0,0,2,0,0,0,0,0,5,0,{(int)StockLedgerTabIds.Sales},4)", query);
        }

        [Fact]
        public void A_purchase_return_posts_its_rows_batch_cases_and_case_rate_whatever_the_product()
        {
            // This grid row is the same as in the challan test.
            var screen = default(FTransFeaturesData) with { HfdList = new List<HFD>(), BfdList = new List<BFD> { Grid(FTabs.Body.ToString(), null, Row(Number(FCols.RowNo, 1), Master(FMCGCols.BatchId, 9), Amount(FMCGCols.TotalQty, 27), Amount(FMCGCols.CaseQty, 2), Amount(FMCGCols.CaseRate, 5))) }, _editTransDetails = new EditTransDetails() };
            var fmData = new LandevelMenuItemData { Module = new EnumsDescHelper().GetEnumDescription(GALBEVIKModule.FMCG) };

            // Its stock rule's condition on the product is None, no condition.
            string query = new LandevelQueryHelper().StockLedgerQueryPreparation(7, screen, Row(Master(FCols.BinId, 4)), fmData, new FMCGPRDesign(null).Functionality(screen));

            // Compared with the challan invoice's tuple, the case quantity 2 moves to the fifth
            // place and the tab id is SalesDistributionInvoice.
            Assert.Contains($"Values(7,1,1,9,2,0,0,0,0,0,0,0,5,0,{(int)StockLedgerTabIds.SalesDistributionInvoice},4)", query);
        }

        [Fact]
        public void A_purchase_voucher_credits_its_party_the_assessable_value_against_the_purchase_account_and_the_CGST_against_the_CGST_account()
        {
            // The party column here comes from FIAccount rather than FMCGAccount. All five columns
            // share the H0 group: party 5, purchase account 31, CGST input account 32, assessable
            // value 100 and CGST 9.
            FTransDynamicData header = Row(Master(new global::TellaDex.Helpers.FIAccount(1, "H0", true, 0).colData.ColumnName, 5),
                Master(new FMCGContraAccount(2, "H0", true, "Purchase A/C", 0).colData.ColumnName, 31), Master(new FMCGCGSTInAccount(3, "H0").colData.ColumnName, 32),
                Amount(new global::TellaDex.Helpers.FINPAV(4, "H0").colData.ColumnName, 100), Amount(new global::TellaDex.Helpers.FINPCGST(5, "H0").colData.ColumnName, 9));
            var screen = default(FTransFeaturesData) with { HfdList = new List<HFD> { default(HFD) with { address = FTabs.H0.ToString() } }, BfdList = new List<BFD>(), _headerData = header };
            var fmData = new LandevelMenuItemData { Module = new EnumsDescHelper().GetEnumDescription(GALBEVIKModule.FMCG) };

            string ledgers = new LandevelQueryHelper().LedgerQueryPreparation(7, screen, header, fmData, new FMCGPVDesign(null, fmData).Functionality(screen));

            // The direction is the reverse of the invoice's. The PRY row puts 100 in the credit
            // place (sixth 0, seventh 100), and the REV row debits account 31.
            Assert.Contains($"Values(7,0,5,31,31,0,100,{(int)LedgerTabIds.PartyCreditor},'PRY'),(7,0,31,5,5,100,0,{(int)LedgerTabIds.PartyCreditor},'REV')", ledgers);
            Assert.Contains($"Values(7,0,5,32,31,0,9,{(int)LedgerTabIds.CgstCreditor},'PRY'),(7,0,32,5,5,9,0,{(int)LedgerTabIds.CgstCreditor},'REV')", ledgers);
        }

        [Fact]
        public void A_material_return_debits_its_party_the_bill_value_against_the_purchase_account_and_the_additional_discount_against_the_round_off_account()
        {
            // The group names here are "Header" and "Header1" rather than H0, and the single HFD
            // below uses the address Header.
            FTransDynamicData header = Row(Master(new global::TellaDex.Helpers.FIAccount(1, "Header", true, 0).colData.ColumnName, 5),
                Master(new FMCGContraAccount(2, "Header", true, "Purchase A/C", 0).colData.ColumnName, 31), Master(new global::TellaDex.Helpers.FIRoundoffAccount(3, "Header").colData.ColumnName, 33),
                Amount(new global::TellaDex.Helpers.FIBillValue(4, "Header1").colData.ColumnName, 109), Amount(new global::TellaDex.Helpers.FIAddlDiscAmount(5, "Header").colData.ColumnName, 4));
            // The HFD and the screen are set field by field instead of with a with expression. The
            // fields that end up set match the other tests.
            HFD hfd = default(HFD);
            hfd.address = FTabs.Header.ToString();
            FTransFeaturesData screen = default(FTransFeaturesData);
            screen.HfdList = new List<HFD> { hfd };
            screen.BfdList = new List<BFD>();
            screen._headerData = header;
            var fmData = new LandevelMenuItemData { Module = new EnumsDescHelper().GetEnumDescription(GALBEVIKModule.FMCG) };

            string ledgers = new LandevelQueryHelper().LedgerQueryPreparation(7, screen, header, fmData, new FMCGMRTDesign(null).Functionality(screen));

            // Bill value 109 is debited to party 5 against purchase account 31 under the TotalQty
            // tab id. The additional discount 4 is debited against round-off account 33.
            Assert.Contains($"Values(7,0,5,31,31,109,0,{(int)LedgerTabIds.TotalQty},'PRY'),(7,0,31,5,5,0,109,{(int)LedgerTabIds.TotalQty},'REV')", ledgers);
            Assert.Contains($"Values(7,0,5,33,31,4,0,{(int)LedgerTabIds.AditionalDisctAmnt},'PRY'),(7,0,33,5,5,0,4,{(int)LedgerTabIds.AditionalDisctAmnt},'REV')", ledgers);
        }
    }
}
