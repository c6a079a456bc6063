using System;
using System.Collections.Generic;
using global::CalroVio.Enums;
using global::CalveRel.Constants;
using global::FI_SessionLib.Constants;
using global::FI_TransDesigner.Helpers;
using global::FI_TransDesigner.OtherWindows;
using global::FI_TransDesigner.TransData;
using global::GalveFen.Transactions;
using global::TellaDex.Helpers;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.WelroLor
{
    /// <summary>
    /// A finance bank receipt's bills adjustment: the window's OK carries its grid's totals back to
    /// the row that opened it (CarryForwordTotals), the screen then works out the bill value and the
    /// row's balance (BBAButtonProcess: CalculateBillValue, CalculateBodyBalance), carries the rows'
    /// totals to the header before the save, and the save's check compares the header's adjusted
    /// amount with its bill value (AdjustmentAmountValidation); and the set-offs of a header's window
    /// as the save writes them (ButtonsQueryPreparation, by the window design's set-off rule).
    /// </summary>
    public class FinanceBillsAdjustmentTests
    {
        [Fact]
        public void An_amount_set_off_in_the_window_is_the_rows_Adjusted_and_more_than_the_bill_value_is_refused()
        {
            string h1 = FTabs.H1.ToString(), b1 = FTabs.B1.ToString(), ba = FTabs.BillsAdjustments.ToString();
            FTransDynamicData header = Row(Amount(new FIBVBfrRoundoff(0, h1).colData.ColumnName, 0m), Amount(new FIAdjusted(1, h1).colData.ColumnName, 0m),
                Amount(new FIRoundoff(2, h1).colData.ColumnName, 0m), Amount(new FIBillValue(3, h1).colData.ColumnName, 0m), Amount(new FIBalance(4, h1).colData.ColumnName, 0m));
            TransColumnPropertiesData adjusted = new FIAdjusted(10, b1).colData, balance = new FIBodyBillsAdjustmentBalance(11, b1).colData;
            // A row of 100 from party 21, holding the design's hidden Adjusted and its balance.
            FTransDynamicData row = FinanceLedgerAccountsTests.Worked(header, 21, 100m, 0m, 0m, Amount(adjusted.ColumnName, 0m), Amount(balance.ColumnName, 100m));
            BFD grid = Grid(b1, new List<TransColumnPropertiesData> { adjusted, balance }, row);
            FTransFeaturesData screen = default(FTransFeaturesData) with { BfdList = new List<BFD> { grid }, _headerData = header };
            // The window's grid: a pending bill of 100 ticked, 40 of it set off.
            TransColumnPropertiesData tick = new BAAdjust(0, ba).colData, setOff = new BAAdjustments(1, ba).colData;
            BFD bills = Grid(ba, new List<TransColumnPropertiesData> { tick, setOff }, Row(("BABalance", FDataTypes.Int.ToString(), 100m), Flag(tick.ColumnName, true), Amount(setOff.ColumnName, 40m)));

            new LandevelFormulaAndFunctionProcess().CarryForwordTotals(new[] { bills }, row);
            default(FinCalculationHelper).CalculateBillValue(grid, screen);
            default(FinCalculationHelper).CalculateBodyBalance(row);
            new LandevelFormulaAndFunctionProcess().CarryForwardBodyTotalsToHeader(screen);

            Assert.Equal(new[] { 40m, 60m, 100m, 40m, 60m }, new[] { row.GetDecimalTValue(FCols.Adjusted.ToString()), row.GetDecimalTValue(FinColNames.BBalance.ToString()),
                header.GetDecimalTValue(FCols.BillValue.ToString()), header.GetDecimalTValue(FCols.Adjusted.ToString()), header.GetDecimalTValue(FCols.Balance.ToString()) });
            Assert.True(default(FinCalculationHelper).AdjustmentAmountValidation(screen));

            // Adjusted above the bill value: the check shows its warning, a WPF box Mono can't show.
            header.AssignKeyValue(FCols.Adjusted.ToString(), 150m);
            Exception refused = Assert.ThrowsAny<Exception>(() => default(FinCalculationHelper).AdjustmentAmountValidation(screen));
            Assert.Contains("MSGHelper.MessageBox", refused.StackTrace);
        }

        [Fact]
        public void A_credit_notes_header_window_saves_a_set_off_of_the_amount_adjusted_against_the_bills_pending()
        {
            string ba = FTabs.BillsAdjustments.ToString();
            // The header window's grid (its design's key, GetBACols, and rules, GetFunctionality): pending 77 of 100, 40 of it set off.
            TransColumnPropertiesData tick = new BAAdjust(0, ba).colData, setOff = new BAAdjustments(1, ba).colData;
            FTransFeaturesData window = default(FTransFeaturesData) with { HeaderColsList = new List<TransColumnPropertiesData>(), HfdList = new List<HFD>(), _editTransDetails = new EditTransDetails(), BfdList = new List<BFD> { Grid(ba, new List<TransColumnPropertiesData> { tick, setOff },
                Row((FCols.RNo.ToString(), FDataTypes.Int.ToString(), 1), ("BAPendingId", FDataTypes.String.ToString(), "77"), ("BABalance", FDataTypes.Int.ToString(), 100m), Flag(tick.ColumnName, true), Amount(setOff.ColumnName, 40m))) with { Key = FCols.BillId.ToString() } } };
            window.screenFunctionalityList = new FBADesign(null).GetFunctionality(window);
            // The credit note's header holds the window under its Bills Adjustment button, where the window's OK puts it.
            TransColumnPropertiesData button = new FIBillsAdjustment(0, FTabs.H1.ToString()).colData;
            FTransFeaturesData screen = default(FTransFeaturesData) with { HeaderColsList = new List<TransColumnPropertiesData> { button }, HfdList = new List<HFD>(), BfdList = new List<BFD>(), _headerData = Row((button.ColumnName, button.DataType, new object())) };
            screen._headerData.AssignKeyValue(button.ColumnName, window);

            string query = new LandevelQueryHelper().ButtonsQueryPreparation(screen, 15, screen._headerData, new LandevelMenuItemData { MenuItemId = (int)MenuItemId.FICustomerCreditNotes }, false);

            // One set-off, of 40 against pending 77, under the credit note's menu, and nothing else.
            Assert.Equal("Insert into dbo.PendingSetoff(TransId,RNo,MenuItemId,PendingId,PendingSetoffValue,TabId) Values(15,0,8024,77,40,10)", query.Trim());
        }
    }
}
