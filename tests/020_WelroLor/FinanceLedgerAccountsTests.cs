using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using global::CalroVio.Enums;
using global::CalveRel.Constants;
using global::FI_SessionLib.Constants;
using global::FI_TransDesigner.Helpers;
using global::FI_TransDesigner.TransData;
using global::GalveFen.Transactions;
using global::TellaDex.Helpers;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.WelroLor
{
    /// <summary>
    /// What a finance bank payment's, credit note's and book income's row rules post, read by the
    /// save's ledger builder from a header and a grid row holding the designs' own columns under
    /// their column classes' names, the row's assessable value, taxes and net worked out by the
    /// finance calculation from its amount and rates, as the screen does when the amount is
    /// entered. Mono can't build the designs' groups (WPF and DevExpress controls), so the screen
    /// holds the grid at the address the designs' rules give it.
    /// </summary>
    public class FinanceLedgerAccountsTests
    {
        private static string Ledgers(List<ScreenLevelFunctionalityData> rules, FTransDynamicData header, FTransDynamicData row)
        {
            FTransFeaturesData screen = default(FTransFeaturesData);
            screen.HfdList = new List<HFD>();
            screen.BfdList = new List<BFD> { Grid(FTabs.B1.ToString(), null, row) };
            screen._headerData = header;
            return new LandevelQueryHelper().LedgerQueryPreparation(7, screen, header, new LandevelMenuItemData(), rules).Trim().Replace("\r\n", "\n");
        }

        private static List<ScreenLevelFunctionalityData> Rules(System.Func<FTransFeaturesData, List<ScreenLevelFunctionalityData>> functionality, string header)
        {
            HFD hfd = default(HFD);
            hfd.address = header;
            BFD bfd = default(BFD);
            bfd.address = FTabs.B1.ToString();
            FTransFeaturesData screen = default(FTransFeaturesData);
            screen.HfdList = new List<HFD> { hfd };
            screen.BfdList = new List<BFD> { bfd };
            return functionality(screen);
        }

        /// <summary>
        /// A finance grid row (the columns of the bank payment's, notes' and purchase voucher
        /// without inventory's grids) with its contra account, amount and GST rates, worked out by
        /// FinCalculationHelper as the screen's Amount handler does (no rate lookup: the rates are
        /// the row's).
        /// </summary>
        internal static FTransDynamicData Worked(FTransDynamicData header, long contra, decimal amount, decimal cgstRate, decimal sgstRate, params (string, string, object)[] more)
        {
            string b1 = FTabs.B1.ToString();
            var columns = new List<(string, string, object)>
            {
                Master(new FinBContraAccount(0, b1).colData.ColumnName, contra),
                Amount(new FinAmountCr(1, b1).colData.ColumnName, amount),
                Amount(new FinAV(2, b1).colData.ColumnName, 0m),
                Amount(new FinCGSTRate(3, b1).colData.ColumnName, cgstRate),
                Amount(new FinCGST(4, b1).colData.ColumnName, 0m),
                Amount(new FinSGSTRate(5, b1).colData.ColumnName, sgstRate),
                Amount(new FinSGST(6, b1).colData.ColumnName, 0m),
                Amount(new FinIGSTRate(7, b1).colData.ColumnName, 0m),
                Amount(new FinIGST(8, b1).colData.ColumnName, 0m),
                Amount(new FinNet(9, b1).colData.ColumnName, 0m),
            };
            columns.AddRange(more);
            FTransDynamicData row = Row(columns.ToArray());
            default(FinCalculationHelper).FinCalculations(Grid(b1, null, row), row, header, false, false);
            return row;
        }

        [Fact]
        public void A_bank_payment_row_worked_out_by_the_calculation_posts_its_charges_its_assessable_value_and_its_taxes_and_a_credit_note_row_its_assessable_value()
        {
            string h = FTabs.Header.ToString(), b1 = FTabs.B1.ToString();

            // The bank payment: the row's account (21) is credited its charges 10 against the
            // charges account (31); the bank (5) is credited the row's 100 as assessable value
            // against the row's account and its 9% CGST and SGST, 9 each, against the tax
            // accounts (41, 42).
            FTransDynamicData header = Row(
                Master(new FinAcc(0, h, 0, "Bank A/C").colData.ColumnName, 5),
                Master(new FICGSTOutAccount(1, h).colData.ColumnName, 41),
                Master(new FISGSTOutAccount(2, h).colData.ColumnName, 42),
                Master(new FIIGSTOutAccount(3, h).colData.ColumnName, 43));
            FTransDynamicData payment = Worked(header, 21, 100m, 9m, 9m,
                Master(new FinBChargesAccount(10, b1, true).colData.ColumnName, 31),
                Amount(new FinCharges(11, b1, true).colData.ColumnName, 10m));
            Assert.Equal(
                $"{LedgerInsert}(7,0,21,31,31,0,10,{(int)LedgerTabIds.BChargesAccount},'PRY'),(7,0,31,21,21,10,0,{(int)LedgerTabIds.BChargesAccount},'REV')\n" +
                $"{LedgerInsert}(7,0,5,21,21,0,100,{(int)LedgerTabIds.BContraAccount},'PRY'),(7,0,21,5,5,100,0,{(int)LedgerTabIds.BContraAccount},'REV')\n" +
                $"{LedgerInsert}(7,0,5,41,21,0,9,{(int)LedgerTabIds.BCGST},'PRY'),(7,0,41,5,5,9,0,{(int)LedgerTabIds.BCGST},'REV')\n" +
                $"{LedgerInsert}(7,0,5,42,21,0,9,{(int)LedgerTabIds.BSGST},'PRY'),(7,0,42,5,5,9,0,{(int)LedgerTabIds.BSGST},'REV')",
                Ledgers(Rules(default(FinERPBankPaymentsDesign).Functionality, h), header, payment));

            // The credit note: the party (9) is credited the row's assessable value 100 against the
            // row's account (21).
            header = Row(Master(new FinAcc(0, h, 0, "Account").colData.ColumnName, 9));
            Assert.Equal(
                $"{LedgerInsert}(7,0,9,21,21,0,100,{(int)LedgerTabIds.LedgerCGSTAccountLocal},'PRY'),(7,0,21,9,9,100,0,{(int)LedgerTabIds.LedgerCGSTAccountLocal},'REV')",
                Ledgers(Rules(default(FinERPCreditNotesDesign).Functionality, h), header, Worked(header, 21, 100m, 0m, 0m)));
        }

        [Fact]
        public void A_book_income_debits_the_party_each_rows_assessable_value_against_the_rows_account()
        {
            string h = FTabs.Header1.ToString();
            FTransDynamicData header = Row(Master(new FinAcc(0, h, 0, "Account").colData.ColumnName, 9));

            Assert.Contains($"Values(7,0,9,21,21,100,0,{(int)LedgerTabIds.Body},'PRY'),(7,0,21,9,9,0,100,{(int)LedgerTabIds.Body},'REV')",
                Ledgers(Rules(default(FinERPBookIncomesDesign).Functionality, h), header, Worked(header, 21, 100m, 0m, 0m)));
        }

        /// <summary>
        /// An exchange fluctuation (FinERPBookExFluctuationUC, menu 8034): a row of its grid's account
        /// and fluctuation columns (FinExFluAccount, FInExchangeFluctuation), made as the Fill makes
        /// it, takes account 5 under AccountId, as the Fill writes it, and the save's currency ledger
        /// (GetCCLedgerQuery) posts it against the header's currency 9 (CurrencyId, which the Fill
        /// requires) on both lines. Mono can't build the screen or run its balance procedure, so only
        /// its fields are set.
        /// </summary>
        [Fact]
        public void An_exchange_fluctuation_Fill_row_posts_its_account_to_the_currency_ledger()
        {
            string b1 = FTabs.B1.ToString();
            var columns = new List<TransColumnPropertiesData> { new FinExFluAccount(0, b1).colData, new FInExchangeFluctuation(1, b1).colData };
            BFD grid = Grid(b1, columns);
            grid.dgBody._bodyDict = columns.ToDictionary(x => x.ColumnName, x => new FTransValuesData { DataType = x.DataType });
            var row = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(grid.dgBody._bodyDict));
            row.AssignKeyValue(FCols.AccountId.ToString(), new CommonMstData { Id = 5 });
            row.AssignKeyValue(FinColNames.ExchangeFluctuation.ToString(), -25m);
            grid.dgBody._bodyDataSource.Add(row);
            var screen = (FinERPBookExFluctuationUC)FormatterServices.GetUninitializedObject(typeof(FinERPBookExFluctuationUC));
            screen._configData = default(FTransFeaturesData) with { _headerData = Row(Master(FCols.CurrencyId, 9)), BfdList = new List<BFD> { grid } };
            screen._viewModel = (FTransViewModel)FormatterServices.GetUninitializedObject(typeof(FTransViewModel));
            screen._viewModel._transId = 7;

            int tab = (int)LedgerTabIds.ExchangeFlucAmount;
            Assert.Equal($"Insert into dbo.FI_Trans_CCLedger(TransId,RNo,AccountId,ContraAccountId,PryContraAccId,DebitInCC,CreditInCC,TabId,LIdentity) Values(7,0,5,9,9,25,0,{tab},'PRY'),(7,0,9,5,5,0,25,{tab},'REV')",
                ((string)typeof(FinERPBookExFluctuationUC).GetMethod("GetCCLedgerQuery", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, null)).Trim());
        }

        [Fact]
        public void A_row_amount_entered_with_the_header_Inclusive_ticked_is_split_into_its_assessable_value_and_taxes()
        {
            string b1 = FTabs.B1.ToString();
            FTransDynamicData row = Worked(Row(Flag(new FIInclusive(0, FTabs.Header.ToString()).colData.ColumnName, true)), 21, 118m, 9m, 9m);

            Assert.Equal((100m, 9m, 9m, 118m), (row.GetDecimalTValue(new FinAV(0, b1).colData.ColumnName), row.GetDecimalTValue(new FinCGST(0, b1).colData.ColumnName),
                row.GetDecimalTValue(new FinSGST(0, b1).colData.ColumnName), row.GetDecimalTValue(new FinNet(0, b1).colData.ColumnName)));
        }
    }
}
