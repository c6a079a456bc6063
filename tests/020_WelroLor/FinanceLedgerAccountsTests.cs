using System.Collections.Generic;
using global::CalroVio.Enums;
using global::CalveRel.Constants;
using global::FI_SessionLib.Constants;
using global::FI_TransDesigner.Helpers;
using global::FI_TransDesigner.TransData;
using global::GalveFen.Transactions;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.WelroLor
{
    /// <summary>
    /// What a finance bank payment's and credit note's row rules post, read by the save's ledger
    /// builder from a header and a grid row holding the designs' own columns under their column
    /// classes' names. Mono can't build the designs' groups (WPF and DevExpress controls), so the
    /// screen holds the grid at the address the designs' rules give it.
    /// </summary>
    public class FinanceLedgerAccountsTests
    {
        private static string Ledgers(List<ScreenLevelFunctionalityData> rules, FTransDynamicData header, FTransDynamicData row)
        {
            var screen = default(FTransFeaturesData) with { HfdList = new List<HFD>(), BfdList = new List<BFD> { Grid(FTabs.B1.ToString(), null, row) }, _headerData = header };
            return new LandevelQueryHelper().LedgerQueryPreparation(7, screen, header, new LandevelMenuItemData(), rules).Trim().Replace("\r\n", "\n");
        }

        [Fact]
        public void A_bank_payment_row_posts_its_charges_and_assessable_value_and_a_credit_note_row_its_assessable_value()
        {
            string h = FTabs.Header.ToString(), b1 = FTabs.B1.ToString();
            var screen = default(FTransFeaturesData) with { HfdList = new List<HFD> { default(HFD) with { address = h } }, BfdList = new List<BFD> { default(BFD) with { address = b1 } } };
            string contra = new FinBContraAccount(1, b1).colData.ColumnName, av = new FinAV(2, b1).colData.ColumnName;

            // The bank payment: the row's account (21) is credited its charges 10 against the
            // charges account (31), and the bank (5) credited the row's assessable value 100.
            FTransDynamicData payment = Row(
                Master(contra, 21), Amount(av, 100m),
                Master(new FinBChargesAccount(3, b1, true).colData.ColumnName, 31),
                Amount(new FinCharges(4, b1, true).colData.ColumnName, 10m));
            Assert.Equal(
                $"{LedgerInsert}(7,0,21,31,31,0,10,{(int)LedgerTabIds.BChargesAccount},'PRY'),(7,0,31,21,21,10,0,{(int)LedgerTabIds.BChargesAccount},'REV')\n" +
                $"{LedgerInsert}(7,0,5,21,21,0,100,{(int)LedgerTabIds.BContraAccount},'PRY'),(7,0,21,5,5,100,0,{(int)LedgerTabIds.BContraAccount},'REV')",
                Ledgers(default(FinERPBankPaymentsDesign).Functionality(screen), Row(Master(new FinAcc(0, h, 0, "Bank A/C").colData.ColumnName, 5)), payment));

            // The credit note: the party (9) is credited the row's assessable value 100 against the
            // row's account (21).
            Assert.Equal(
                $"{LedgerInsert}(7,0,9,21,21,0,100,{(int)LedgerTabIds.LedgerCGSTAccountLocal},'PRY'),(7,0,21,9,9,100,0,{(int)LedgerTabIds.LedgerCGSTAccountLocal},'REV')",
                Ledgers(default(FinERPCreditNotesDesign).Functionality(screen), Row(Master(new FinAcc(0, h, 0, "Account").colData.ColumnName, 9)), Row(Master(contra, 21), Amount(av, 100m))));
        }

        [Fact]
        public void A_book_income_debits_the_party_each_rows_assessable_value_against_the_rows_account()
        {
            string h = FTabs.Header1.ToString(), b1 = FTabs.B1.ToString();
            var screen = default(FTransFeaturesData) with { HfdList = new List<HFD> { default(HFD) with { address = h } }, BfdList = new List<BFD> { default(BFD) with { address = b1 } } };
            FTransDynamicData header = Row(Master(new FinAcc(0, h, 0, "Account").colData.ColumnName, 9));
            FTransDynamicData row = Row(Master(new FinBContraAccount(1, b1).colData.ColumnName, 21), Amount(new FinAV(2, b1).colData.ColumnName, 100m));

            Assert.Contains($"Values(7,0,9,21,21,100,0,{(int)LedgerTabIds.Body},'PRY'),(7,0,21,9,9,0,100,{(int)LedgerTabIds.Body},'REV')",
                Ledgers(default(FinERPBookIncomesDesign).Functionality(screen), header, row));
        }
    }
}
