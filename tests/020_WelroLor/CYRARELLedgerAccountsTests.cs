/*
 * Checks the ledger postings the save builds for CYRAREL vouchers. Each test asks a design's
 * Functionality for its rules on a screen that has only the header or grid addresses it needs. It
 * then fills the header, and the grid where there is one, with values under those designs' column
 * names and passes screen, row and rules to LedgerQueryPreparation. The returned insert text is
 * compared exactly, apart from line endings. Every posting appears as a pair of rows: 'PRY' on the
 * voucher's account against the contra, and 'REV' with the two accounts and the debit and credit
 * sides swapped.
 */
using System.Collections.Generic;
using global::CalroVio.Enums;
using global::CalveRel.Constants;
using global::FI_SessionLib.Constants;
using global::FI_TransDesigner.Helpers;
using global::FI_TransDesigner.TransData;
using global::GalveFen.Transactions;
using global::TellaDex.Helpers;
using global::WelroLor.Transactions;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.WelroLor
{
    /// <summary>
    /// What a CYRAREL sales invoice's header ledger rules and a purchase voucher without inventory's
    /// row rules post, read by the save's ledger builder from a header and grid rows holding the
    /// designs' own columns under their column classes' names. Mono can't build the designs' groups
    /// (WPF and DevExpress controls), so the header and rows are made of those columns.
    /// </summary>
    public class CYRARELLedgerAccountsTests
    {
        /// <summary>
        /// Party 9 is debited with the assessable value 100 against the sales account 21, and with
        /// the CGST 9 against the CGST account 31; each posting carries its own tab id.
        /// </summary>
        [Fact]
        public void A_sales_invoice_debits_the_party_with_its_value_against_the_sales_account_and_its_CGST_against_the_CGST_account()
        {
            // Every header column and the header rules share this one address, so the rules find
            // the values the columns put in the row.
            string h0 = FTabs.H0.ToString();
            // Only one header entry and no grids are listed, so the design produces only header
            // rules.
            var screen = default(FTransFeaturesData) with { HfdList = new List<HFD> { default(HFD) with { address = h0 } }, BfdList = new List<BFD>() };
            // The rules are built from the screen's addresses before any header values are set;
            // only the column values below differ between calls.
            List<ScreenLevelFunctionalityData> rules = new RGFSIDesign(new object(), new LandevelMenuItemData()).Functionality(screen);
            // The numbers passed to the column constructors only serve to build the columns whose
            // ColumnName keys the row; the values are account ids 9, 21 and 31 and amounts 100 and
            // 9.
            screen._headerData = Row(
                Master(new FIAccount(0, h0, true, 0).colData.ColumnName, 9),
                Master(new FIContraAccount(1, h0, true, "Sales A/C", 0).colData.ColumnName, 21),
                Master(new FICGSTOutAccount(2, h0).colData.ColumnName, 31),
                Amount(new FINPAV(3, h0).colData.ColumnName, 100m),
                Amount(new FINPCGST(4, h0).colData.ColumnName, 9m));

            // Transaction id 7 is the first value of every expected row.
            string ledgers = new LandevelQueryHelper().LedgerQueryPreparation(7, screen, screen._headerData, new LandevelMenuItemData(), rules);

            // In the CGST pair the fifth value is still 21, the sales account, and not the CGST
            // account 31. The output is normalised to single newlines so that line endings and
            // blank lines between inserts do not affect the comparison.
            Assert.Equal(
                $"{LedgerInsert}(7,0,9,21,21,100,0,{(int)LedgerTabIds.SalesAccount},'PRY'),(7,0,21,9,9,0,100,{(int)LedgerTabIds.SalesAccount},'REV')\n" +
                $"{LedgerInsert}(7,0,9,31,21,9,0,{(int)LedgerTabIds.CGST},'PRY'),(7,0,31,9,9,0,9,{(int)LedgerTabIds.CGST},'REV')",
                ledgers.Trim().Replace("\r\n", "\n").Replace("\n\n", "\n"));
        }

        /// <summary>
        /// Whether a financed invoice posts depends only on the IsFinance flag: the same rules and
        /// the same values give one posting pair when it is true and none when it is false.
        /// </summary>
        [Fact]
        public void A_financed_sales_invoice_credits_the_customer_with_its_balance_against_the_financier_and_an_invoice_not_financed_does_not()
        {
            string h0 = FTabs.H0.ToString();
            var screen = default(FTransFeaturesData) with { HfdList = new List<HFD> { default(HFD) with { address = h0 } }, BfdList = new List<BFD>() };
            List<ScreenLevelFunctionalityData> rules = new RGFSIDesign(new object(), new LandevelMenuItemData()).Functionality(screen);
            // The flag's column name is kept so it can be flipped in place later without
            // rebuilding the row.
            string isFinance = new CYRARELIsFinance(3, h0).colData.ColumnName;
            screen._headerData = Row(
                Master(new FIAccount(0, h0, true, 0).colData.ColumnName, 9),
                Master(new CYRARELFinancier(1, h0).colData.ColumnName, 4),
                Amount(new FIBalance(2, h0).colData.ColumnName, 100m),
                Flag(isFinance, true));

            // Customer 9 is credited (credit 100) against financier 4, and the reverse row debits
            // 4 with 100.
            string ledgers = new LandevelQueryHelper().LedgerQueryPreparation(7, screen, screen._headerData, new LandevelMenuItemData(), rules);

            Assert.Equal($"{LedgerInsert}(7,0,9,4,4,0,100,{(int)LedgerTabIds.FinancierPayments},'PRY'),(7,0,4,9,9,100,0,{(int)LedgerTabIds.FinancierPayments},'REV')", ledgers.Trim());

            // Only the flag changes, so an empty result can only come from the flag.
            screen._headerData.AssignKeyValue(isFinance, false);
            // An empty string after Trim means no ledger insert at all, not an insert with zero
            // amounts.
            Assert.Empty(new LandevelQueryHelper().LedgerQueryPreparation(7, screen, screen._headerData, new LandevelMenuItemData(), rules).Trim());

            // An invoice not financed, with a balance and no financier, passes the save's account check.
            screen._headerData = Row(Master(new FIAccount(0, h0, true, 0).colData.ColumnName, 9), Amount(new FIBalance(2, h0).colData.ColumnName, 100m), Flag(isFinance, false));
            // The account check must accept a header that has a balance but no financier column
            // once the invoice is not financed.
            Assert.True(new LandevelTransValidationHelper().FinancialAccountsValidation(screen, rules));
        }

        /// <summary>
        /// Row rules come from the grid address B1, and the header supplies only the party 9 and
        /// the CGST input account 31.
        /// </summary>
        [Fact]
        public void A_purchase_voucher_without_inventory_credits_the_party_with_each_row_assessable_value_against_the_row_account_and_its_CGST_against_the_CGST_account()
        {
            string h0 = FTabs.H0.ToString(), b1 = FTabs.B1.ToString();
            var screen = default(FTransFeaturesData) with { HfdList = new List<HFD> { default(HFD) with { address = h0 } }, BfdList = new List<BFD> { default(BFD) with { address = b1 } } };
            // This design also lists the B1 grid, so it yields rules for the grid rows.
            List<ScreenLevelFunctionalityData> rules = new RGFPVWIDesign(new object()).Functionality(screen);
            screen._headerData = Row(Master(new FIAccount(0, h0, true, 0).colData.ColumnName, 9), Master(new FICGSTInAccount(1, h0).colData.ColumnName, 31));
            // The row's 100 at 9% CGST, worked out by the finance calculation: AV 100, CGST 9.
            screen.BfdList = new List<BFD> { Grid(b1, null, FinanceLedgerAccountsTests.Worked(screen._headerData, 21, 100m, 9m, 0m)) };

            // Party 9 is credited (credit 100) against row account 21, and credited 9 against
            // CGST-in account 31. The fifth value in the CGST pair is again the row account 21.
            string ledgers = new LandevelQueryHelper().LedgerQueryPreparation(7, screen, screen._headerData, new LandevelMenuItemData(), rules);

            // Unlike the sales test, only "\r\n" is normalised here, so the two inserts must be
            // separated by exactly one line break.
            Assert.Equal(
                $"{LedgerInsert}(7,0,9,21,21,0,100,{(int)LedgerTabIds.AVAmount},'PRY'),(7,0,21,9,9,100,0,{(int)LedgerTabIds.AVAmount},'REV')\n" +
                $"{LedgerInsert}(7,0,9,31,21,0,9,{(int)LedgerTabIds.CGSTIn},'PRY'),(7,0,31,9,9,9,0,{(int)LedgerTabIds.CGSTIn},'REV')",
                ledgers.Trim().Replace("\r\n", "\n"));
        }

        /// <summary>
        /// Only the first posting pair is asserted, through StartsWith, so any further inserts the
        /// settlement produces are not checked.
        /// </summary>
        [Fact]
        public void A_card_and_UPI_settlement_credits_the_Card_UPI_account_its_settled_total_against_the_card_account()
        {
            string h0 = FTabs.H0.ToString();
            var screen = default(FTransFeaturesData) with { HfdList = new List<HFD> { default(HFD) with { address = h0 } }, BfdList = new List<BFD>() };
            List<ScreenLevelFunctionalityData> rules = new CYRARELCardAndUPISettlementDesgin(new object()).Functionality(screen);
            // Account 3 is the Card/UPI account and 4 the card account; the pending balance and
            // the balance total are both 100.
            screen._headerData = Row(
                Master(new RGFCSCardAndUPIAcc(0, h0).colData.ColumnName, 3),
                Master(new RGFCSCardAccount(1, h0).colData.ColumnName, 4),
                Amount(new RGFCSPendingBalance(2, h0).colData.ColumnName, 100m),
                Amount(new RGFCSBalanceTotal(3, h0).colData.ColumnName, 100m));

            string ledgers = new LandevelQueryHelper().LedgerQueryPreparation(7, screen, screen._headerData, new LandevelMenuItemData(), rules);

            // Account 3 is credited 100 against card account 4 under the CashSettlement tab, and
            // the reverse row debits 4 with 100.
            Assert.StartsWith($"{LedgerInsert}(7,0,3,4,4,0,100,{(int)LedgerTabIds.CashSettlement},'PRY'),(7,0,4,3,3,100,0,{(int)LedgerTabIds.CashSettlement},'REV')", ledgers.Trim());
        }
    }
}
