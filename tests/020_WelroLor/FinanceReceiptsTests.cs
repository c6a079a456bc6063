using System.Collections.Generic;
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
    /// A finance receipt's and credit note's save: the rows worked out by the finance calculation,
    /// the header's totals by its bill value (CalculateBillValue, as the screen runs it after a row
    /// changes), then the save's account check and ledger builder, or its pending builder, over the
    /// designs' rules. The header holds the designs' own columns and the voucher number the screen
    /// gives it; Mono can't build the designs' groups, so the grid is held at the rules' address.
    /// </summary>
    public class FinanceReceiptsTests
    {
        private static FTransFeaturesData Worked(string headerAddress, decimal amount, params (string, string, object)[] header)
        {
            var columns = new List<(string, string, object)>(header)
            {
                Amount(new FIBVBfrRoundoff(0, headerAddress).colData.ColumnName, 0m),
                Amount(new FIAdjusted(0, headerAddress).colData.ColumnName, 0m),
                Amount(new FIRoundoff(0, headerAddress).colData.ColumnName, 0m),
                Amount(new FIBillValue(0, headerAddress).colData.ColumnName, 0m),
                Amount(new FIBalance(0, headerAddress).colData.ColumnName, 0m),
                ("VoucherNo", FDataTypes.String.ToString(), "1"),
            };
            var screen = default(FTransFeaturesData) with
            {
                HeaderColsList = new List<TransColumnPropertiesData>(),
                HfdList = new List<HFD> { default(HFD) with { address = headerAddress } },
                _headerData = Row(columns.ToArray()),
            };
            // A row of the amount from party 21, with no charges account and no tax.
            BFD grid = Grid(FTabs.B1.ToString(), new List<TransColumnPropertiesData>(), FinanceLedgerAccountsTests.Worked(screen._headerData, 21, amount, 0m, 0m));
            screen.BfdList = new List<BFD> { grid };
            default(FinCalculationHelper).CalculateBillValue(grid, screen);
            return screen;
        }

        [Fact]
        public void A_bank_receipt_and_a_cash_receipt_of_one_row_pass_the_account_check_and_credit_the_party_once()
        {
            string h = FTabs.HeaderTab.ToString(), h0 = FTabs.H0.ToString();
            var receipts = new[]
            {
                (Worked(h, 100m, Master(new FinAcc(0, h, 0, "Bank A/C").colData.ColumnName, 5)), (System.Func<FTransFeaturesData, List<ScreenLevelFunctionalityData>>)default(FinERPBankReceiptsDesign).Functionality, LedgerTabIds.AccountSide),
                (Worked(h0, 100m, Master(new FinAcc(0, h0, 0, "Cash A/C").colData.ColumnName, 5)), new FinERPCashReceiptsDesign(null).Functionality, LedgerTabIds.BodyContraAccountDebitCreditVariations),
            };

            foreach (var (screen, functionality, tab) in receipts)
            {
                List<ScreenLevelFunctionalityData> rules = functionality(screen);
                Assert.Equal(100m, screen._headerData.GetDecimalTValue(FCols.BillValue.ToString()));

                Assert.True(new LandevelTransValidationHelper().FinancialAccountsValidation(screen, rules));
                // The bank or cash account (5) is debited 100 against the party (21), which is
                // credited 100, once.
                Assert.Equal($"{LedgerInsert}(7,0,5,21,21,100,0,{(int)tab},'PRY'),(7,0,21,5,5,0,100,{(int)tab},'REV')",
                    new LandevelQueryHelper().LedgerQueryPreparation(7, screen, screen._headerData, new LandevelMenuItemData(), rules).Trim());
            }
        }

        [Fact]
        public void A_credit_note_rounded_off_is_pending_by_its_bill_value_and_credits_the_party_the_amount_rounded_off()
        {
            string h1 = FTabs.H1.ToString();
            // A row of 100.40, rounded to the nearest rupee: bill value 100, 0.40 rounded off.
            FTransFeaturesData note = Worked(h1, 100.40m, Master(new FIBranch(0, h1).colData.ColumnName, 3), Master(new FinAcc(1, h1, 0, "Account").colData.ColumnName, 9),
                Master(new FIRoundoffType(2, h1).colData.ColumnName, (long)MstIdsEnum.NearestRupee), Master(new FIRoundoffAccount(3, h1).colData.ColumnName, 51));
            List<ScreenLevelFunctionalityData> rules = new FinERPCreditNotesDesign(null).Functionality(note);

            Assert.Equal(new[] { $"Insert into dbo.Pending(TransId,RNo,MenuItemId,PendingId,PendingTypeId,PendingBranchId,PendingBaseId,PendingItemId,PendingValue,PendingToBranchId) Values(7,1,0,41,{(int)PendingType.AccBranches},3,9,0,100,0)" },
                Pendings(note, rules, 7, 40));
            // The rows credit the party 100.40; the round-off line credits it -0.40 against the
            // round-off account, so its credit comes to the bill value.
            Assert.Equal($"{LedgerInsert}(7,0,9,51,51,0,-0.40,{(int)LedgerTabIds.LedgerGeneral},'PRY'),(7,0,51,9,9,-0.40,0,{(int)LedgerTabIds.LedgerGeneral},'REV')",
                new LandevelQueryHelper().LedgerQueryPreparation(7, note, note._headerData, new LandevelMenuItemData(), new List<ScreenLevelFunctionalityData> { rules[0] }).Trim());
        }
    }
}
