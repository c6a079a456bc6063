/*
 * Drives the touch and accounting ERP sales invoice calculations on rows and headers that hold
 * only their designs' columns, and checks the gross, tax, net, bill value, balance and refund they
 * derive. Rows are worked out first, then CalculateBVBfrRoundoff sums the grid into the header,
 * then CalculateBV settles the bill value. Screens are made without running their constructors,
 * and only _configData is set before LostKeyboardFocus is called. The session's tax rates, the
 * schemes option and the query helpers' static Result tables are shared state: tests replace them,
 * and Dispose puts them back after each test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Xunit;
using static Tests.PelbeRio.TransRows;
using Acc = SyvoDex.Transactions;
using Helpers = TellaDex.Helpers;
using Touch = FI_Acc_TouchLib.Transactions;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The touch and the accounting ERP sales invoices' rows and bill level, on grids and headers
    /// that hold only their designs' columns (touch SIDesign: AccERPQty ... AccERPNet and the
    /// billing group; accounting SIDesign: FIQty ... AccNet and the collection group), and the free
    /// product a scheme adds to the accounting invoice (FIAccSchemesHelper, compiled into the tests
    /// with the accounting calculation against AccERPSalesInvoiceAddTests' GetDataBaseResultHelper).
    /// The touch calculation is compiled into the tests too, so its tax rate lookup is answered by
    /// ERPSalesInvoiceAddTests' TransParameterQueryHelper.
    /// </summary>
    [Collection("Cluster session")]
    public class InvoiceBillValueTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this captures the session's tax rate list
        /// before the test replaces it, and Dispose restores it.
        /// </summary>
        private readonly List<TaxRatesData> taxRates = LoginUserSession._taxRatesDataList;
        /// <summary>
        /// Captured for the free product scheme test, which sets the option to true.
        /// </summary>
        private readonly bool schemes = LoginUserOptions.AccEnableSchemes;

        /// <summary>
        /// Runs after every test in this class. It restores the captured session values and clears
        /// the canned lookup answers, so no table set here reaches another test in the "Cluster
        /// session" collection.
        /// </summary>
        public void Dispose()
        {
            LoginUserSession._taxRatesDataList = taxRates;
            LoginUserOptions.AccEnableSchemes = schemes;
            Acc.GetDataBaseResultHelper.Result = null;
            TransParameterQueryHelper.Result = null;
            TransParameterQueryHelper.ResultOfClass = null;
        }

        /// <summary>
        /// A one-row table with a TaxRateId column, the shape the tax rate lookup answers with. For
        /// example, TaxRate(7) stands for the rate that tax class 40 maps to.
        /// </summary>
        private static DataTable TaxRate(long id)
        {
            var table = new DataTable();
            table.Columns.Add("TaxRateId", typeof(long));
            table.Rows.Add(id);
            return table;
        }

        /// <summary>
        /// Each design column is held under its name and data type with a null value, so the
        /// calculations find exactly the design's columns. Tests then fill in only the inputs with
        /// AssignKeyValue.
        /// </summary>
        private static FTransDynamicData Holding(IEnumerable<TransColumnPropertiesData> columns)
        {
            return Row(columns.Select(x => (x.ColumnName, x.DataType, (object)null)).ToArray());
        }

        /// <summary>
        /// Indices used below: 0 product, 1 qty, 2 rate, 3 gross, 4 discount rate, 5 discount, 8
        /// CGST rate, 10 SGST rate, 12 net.
        /// </summary>
        private static List<TransColumnPropertiesData> AccGrid()
        {
            return new List<TransColumnPropertiesData>
            {
                new Helpers.FIProduct(0, "Body").colData, new Helpers.FIQty(1, "Body").colData, new Helpers.FIRate(2, "Body").colData,
                new Acc.AccGross(3, "Body").colData, new Helpers.FIDiscRate(4, "Body").colData, new Helpers.FIDisc(5, "Body").colData,
                new Acc.AccGMD(6, "Body").colData, new Helpers.FIAV(7, "Body").colData, new Helpers.FICGSTRate(8, "Body").colData,
                new Acc.AccCGST(9, "Body").colData, new Helpers.FISGSTRate(10, "Body").colData, new Acc.AccSGST(11, "Body").colData,
                new Acc.AccNet(12, "Body").colData,
            };
        }

        /// <summary>
        /// Builds the grid with a _bodyDict that gives every column its data type, and a footer
        /// created without its constructor whose footer data is an empty row. The accounting
        /// calculation and the scheme helper both work on this grid.
        /// </summary>
        private static BFD AccBody(List<TransColumnPropertiesData> columns, params FTransDynamicData[] rows)
        {
            BFD grid = Grid(FTabs.Body.ToString(), columns, rows);
            grid.dgBody._bodyDict = columns.ToDictionary(x => x.ColumnName, x => new FTransValuesData { DataType = x.DataType });
            grid.dgFooter = (FTransEntryFooterDataGrid)FormatterServices.GetUninitializedObject(typeof(FTransEntryFooterDataGrid));
            grid.dgFooter._footerData = Row();
            return grid;
        }

        /// <summary>
        /// Qty 2 × rate 50 gives gross 100. With no discount, AV is also 100. CGST and SGST at 9%
        /// give 9 each, so net is 100 + 9 + 9 = 118. With no bill discount and no round off, the
        /// bill value is also 118.
        /// </summary>
        [Fact]
        public void A_touch_row_of_2_at_50_with_9_and_9_percent_is_worked_out_and_the_bill_value_is_118()
        {
            var columns = new List<TransColumnPropertiesData>
            {
                new Touch.AccERPQty(0, "Body").colData, new Touch.AccERPRate(1, "Body").colData, new Touch.AccERPGross(2, "Body").colData,
                new Touch.AccERPDiscRate(3, "Body").colData, new Touch.AccERPDisc(4, "Body").colData, new Touch.AccERPGMD(5, "Body").colData,
                new Touch.AccERPAV(6, "Body").colData, new Touch.AccERPCGSTRate(7, "Body").colData, new Touch.AccERPCGST(8, "Body").colData,
                new Touch.AccERPSGSTRate(9, "Body").colData, new Touch.AccERPSGST(10, "Body").colData, new Touch.AccERPIGSTRate(11, "Body").colData,
                new Touch.AccERPIGST(12, "Body").colData, new Touch.AccERPNet(13, "Body").colData,
            };
            FTransDynamicData row = Holding(columns);
            // Columns 0, 1, 7 and 9 are qty, rate, CGST rate and SGST rate. Everything else is
            // left for the calculation to fill.
            row.AssignKeyValue(columns[0].ColumnName, 2);
            row.AssignKeyValue(columns[1].ColumnName, 50m);
            row.AssignKeyValue(columns[7].ColumnName, 9m);
            row.AssignKeyValue(columns[9].ColumnName, 9m);
            TransColumnPropertiesData billValue = new Helpers.FIBillValue(6, "H3").colData;
            FTransDynamicData header = Holding(new[]
            {
                new Touch.AccInclusive(1, "H2").colData, new Touch.AccERPBillDiscRate(1, "H3").colData, new Touch.AccERPBillDisc(2, "H3").colData,
                new Helpers.FIBVBfrRoundoff(3, "H3").colData, new Helpers.FIRoundoff(5, "H3").colData, billValue,
            });
            // The grid sits under the Body tab, and CalculateBVBfrRoundoff is handed that grid
            // directly.
            var screen = default(FTransFeaturesData) with { _headerData = header, BfdList = new List<BFD> { Grid(FTabs.Body.ToString(), columns, row) } };

            var calculation = new Touch.AccERPCalculationHelper();
            // The row must be worked out first, so its net exists before the bill level sums it.
            calculation.AccERPCalculations(row, header, false, false, false, false);
            // Sums the grid's rows into the header's before-round-off value, which CalculateBV
            // then turns into the bill value.
            calculation.CalculateBVBfrRoundoff(screen.BfdList[0], screen, null);
            calculation.CalculateBV(screen);

            decimal Value(TransColumnPropertiesData column) => row.GetDecimalTValue(column.ColumnName);
            // Checks gross, AV, CGST, SGST and net in that order.
            Assert.Equal((100m, 100m, 9m, 9m, 118m), (Value(columns[2]), Value(columns[6]), Value(columns[8]), Value(columns[10]), Value(columns[13])));
            Assert.Equal(118m, header.GetDecimalTValue(billValue.ColumnName));
        }

        /// <summary>
        /// Cash of 100 against a bill of 118 leaves 118 − 100 = 18 as the balance.
        /// </summary>
        [Fact]
        public void Cash_typed_on_the_touch_invoice_leaves_the_rest_of_the_bill_as_its_balance()
        {
            // The touch invoice's collection and billing groups (SIDesign's H2 and H3).
            TransColumnPropertiesData cash = new Touch.AccERPCash(5, "H2").colData;
            TransColumnPropertiesData balance = new Touch.AccERPBalance(8, "H3").colData;
            FTransDynamicData header = Holding(new[]
            {
                cash, new Touch.AccERPCard(6, "H2").colData, new Helpers.FIBillValue(6, "H3").colData, new Touch.AccERPRefund(7, "H3").colData, balance,
            });
            header.AssignKeyValue(FCols.BillValue.ToString(), 118m);
            // GetUninitializedObject runs no constructor, so the invoice control exists without
            // its WPF parts, and only the fields set here are filled.
            var invoice = (Touch.AccERPSalesInvoicesUC)FormatterServices.GetUninitializedObject(typeof(Touch.AccERPSalesInvoicesUC));
            // The Body grid has no columns or rows, so the bill value stays at the 118 assigned
            // above.
            invoice._configData = default(FTransFeaturesData) with { _headerData = header, BfdList = new List<BFD> { Grid(FTabs.Body.ToString(), null) } };

            header.AssignKeyValue(cash.ColumnName, 100m);
            cash.dontRecallLostFocus = true;
            invoice.LostKeyboardFocus(null, cash, header);

            Assert.Equal(18m, header.GetDecimalTValue(balance.ColumnName));
        }

        /// <summary>
        /// Bill 100 with cash 60 leaves 40 unpaid. Because only AllowExcessAsLocalAccount is true,
        /// that 40 lands in ExAsSaCaAmt. Once cash is raised to 100, the same two steps bring both
        /// ExAsSaCaAmt and ExAsSaCdAmt back to 0.
        /// </summary>
        [Fact]
        public void A_touch_bill_paid_in_full_after_a_short_payment_went_to_the_local_account_refunds_nothing()
        {
            FTransDynamicData header = Row(Amount(FCols.BillValue, 100), Amount(FCols.Cash, 60), Amount(FCols.Card, 0), Flag(FCols.CreditTransaction, false),
                Flag(FCols.AllowExcessAsAdvCustomer, false), Flag(FCols.AllowExcessAsWallet, false), Flag(FCols.AllowExcessAsLocalAccount, true),
                Amount(FCols.ExAsAdClAmt, 0), Amount(FCols.ExAsAdWaAmt, 0), Amount(FCols.ExAsAdLaAmt, 0), Amount(FCols.ExAsSaCaAmt, 0), Amount(FCols.ExAsSaCdAmt, 0), Amount(FCols.Balance, 0));
            // The grid is registered under SIRBody and has no rows.
            var screen = default(FTransFeaturesData) with { _headerData = header, BfdList = new List<BFD> { Grid(FTabs.SIRBody.ToString(), null) } };
            var calculation = new Touch.AccERPCalculationHelper();

            // First pass: 100 − 60 = 40 is asserted in ExAsSaCaAmt.
            calculation.AssignCashCardValues(screen);
            Assert.Equal(40m, header.GetDecimalTValue(FCols.ExAsSaCaAmt.ToString()));

            header.AssignKeyValue(FCols.Cash.ToString(), 100m);
            // Rerun after the full payment, so the earlier short amount is recalculated rather
            // than kept.
            calculation.AssignCashCardValues(screen);
            calculation.CalculateRefund(header);

            Assert.Equal((0m, 0m), (header.GetDecimalTValue(FCols.ExAsSaCaAmt.ToString()), header.GetDecimalTValue(FCols.ExAsSaCdAmt.ToString())));
        }

        /// <summary>
        /// A before-round-off value of 120, typed directly, is carried unchanged into both the bill
        /// value and the balance.
        /// </summary>
        [Fact]
        public void A_before_round_off_value_typed_on_the_accounting_invoice_becomes_its_bill_value_and_balance()
        {
            // The accounting invoice's summary group (SIDesign's H2); the box opens when the screen's configuration opens it.
            TransColumnPropertiesData bvBfrRoundoff = new Helpers.FIBVBfrRoundoff(1, "H2").colData;
            TransColumnPropertiesData balance = new Acc.AccERPBalance(4, "H2").colData;
            FTransDynamicData header = Holding(new[] { bvBfrRoundoff, new Helpers.FIRoundoff(2, "H2").colData, new Helpers.FIBillValue(3, "H2").colData, balance });
            var invoice = (Acc.AccERPSalesInvoicesUC)FormatterServices.GetUninitializedObject(typeof(Acc.AccERPSalesInvoicesUC));
            // The screen holds Body and TPDetails grids with no rows, plus a fresh
            // EditTransDetails, alongside the header.
            invoice._configData = default(FTransFeaturesData) with
            {
                _headerData = header, BfdList = new List<BFD> { Grid(FTabs.Body.ToString(), null), Grid(FTabs.TPDetails.ToString(), null) }, _editTransDetails = new EditTransDetails(),
            };

            header.AssignKeyValue(bvBfrRoundoff.ColumnName, 120m);
            bvBfrRoundoff.dontRecallLostFocus = true;
            invoice.LostKeyboardFocus(null, bvBfrRoundoff, header);

            Assert.Equal((120m, 120m), (header.GetDecimalTValue(FCols.BillValue.ToString()), header.GetDecimalTValue(balance.ColumnName)));
        }

        /// <summary>
        /// Qty 2 × 50 = 100, plus 9 + 9 tax, gives 118 as both bill value and balance. A typed bill
        /// discount of 11.8 gives 118 − 11.8 = 106.2. Cash of 110 then leaves 110 − 106.2 = 3.8 as
        /// the refund.
        /// </summary>
        [Fact]
        public void An_accounting_invoice_worked_out_to_118_passes_its_bill_value_check_a_typed_bill_discount_stands_and_cash_over_the_bill_is_refunded()
        {
            List<TransColumnPropertiesData> columns = AccGrid();
            FTransDynamicData row = Holding(columns);
            row.AssignKeyValue(columns[1].ColumnName, 2m);
            row.AssignKeyValue(columns[2].ColumnName, 50m);
            row.AssignKeyValue(columns[8].ColumnName, 9m);
            row.AssignKeyValue(columns[10].ColumnName, 9m);
            TransColumnPropertiesData billDisc = new Acc.AccERPBillDisc(2, "H2").colData;
            TransColumnPropertiesData billValue = new Helpers.FIBillValue(4, "H2").colData;
            TransColumnPropertiesData balance = new Acc.AccERPBalance(6, "H2").colData;
            TransColumnPropertiesData refund = new Acc.AccERPRefund(5, "H2").colData;
            TransColumnPropertiesData cash = new Acc.AccERPCash(7, "H2").colData;
            FTransDynamicData header = Holding(new[]
            {
                new Acc.AccInclusive(1, "H0", true).colData, new Acc.AccERPBillDiscRate(1, "H2").colData, billDisc,
                new Helpers.FIBVBfrRoundoff(3, "H2").colData, new Helpers.FIRoundoff(3, "H2").colData, billValue,
                refund, balance, cash,
            });
            BFD body = AccBody(columns, row);
            // The tender split looks for a tender grid the invoice's design has none of; GetBFD then
            // builds an empty group, which Mono can't, so the screen holds an empty one there.
            var invoice = (Acc.AccERPSalesInvoicesUC)FormatterServices.GetUninitializedObject(typeof(Acc.AccERPSalesInvoicesUC));
            invoice._configData = default(FTransFeaturesData) with { _headerData = header, BfdList = new List<BFD> { body, Grid(FTabs.TPDetails.ToString(), null) } };

            var calculation = new Acc.AccERPCalculationHelper();
            // The row is worked out within the body grid first, then the bill level is summed and
            // valued, and then cash and card are assigned with no second argument.
            calculation.AccERPCalculations(body, row, header, false, false, false);
            calculation.CalculateBVBfrRoundoff(body, invoice._configData);
            calculation.CalculateBV(invoice._configData);
            calculation.AssignCashCardValues(invoice._configData, null);

            Assert.Equal((118m, 118m), (header.GetDecimalTValue(billValue.ColumnName), header.GetDecimalTValue(balance.ColumnName)));
            // With the bill value and the balance equal at 118, the invoice's value check passes.
            Assert.True(invoice.ValidTransactionValues());

            // The typed amount itself is asserted to stay at 11.8, and the bill value and balance
            // both drop to 106.2.
            header.AssignKeyValue(billDisc.ColumnName, 11.8m);
            billDisc.dontRecallLostFocus = true;
            invoice.LostKeyboardFocus(null, billDisc, header);

            Assert.Equal((11.8m, 106.2m, 106.2m), (header.GetDecimalTValue(billDisc.ColumnName), header.GetDecimalTValue(billValue.ColumnName), header.GetDecimalTValue(balance.ColumnName)));

            // Cash of 110 tendered for the bill of 106.2 leaves a refund of 3.8 in the refund
            // column, which the design's cash refund ledger posts.
            header.AssignKeyValue(cash.ColumnName, 110m);
            cash.dontRecallLostFocus = true;
            invoice.LostKeyboardFocus(null, cash, header);

            Assert.Equal(3.8m, header.GetDecimalTValue(refund.ColumnName));
            // The design's rules are built with one default header entry so the header ledgers are
            // produced. One of those ledgers debits the refund column under the CashRefund tab.
            var rules = new Acc.SIDesign(null, new LandevelMenuItemData()).Functionality(invoice._configData with { HfdList = new List<HFD> { default(HFD) } });
            Assert.Contains(rules.SelectMany(x => x._screenLevelLedgerList), x => x.Debit == refund.ColumnName && x.TabId == LedgerTabIds.CashRefund.ToString());
        }

        /// <summary>
        /// Reopening starts with a balance of 0. CalculateBalanceForSIInEditMode derives both bill
        /// value and balance, 118, from the saved before-round-off value.
        /// </summary>
        [Fact]
        public void A_reopened_accounting_invoice_passes_its_bill_value_check_and_a_touch_row_is_taxed_in_its_bills_tax_class()
        {
            // The accounting invoice's header as reopening loads it: HBalance is not saved, so it is 0.
            TransColumnPropertiesData balance = new Acc.AccERPBalance(4, "H2").colData;
            FTransDynamicData header = Holding(new[]
            {
                new Helpers.FIBVBfrRoundoff(1, "H2").colData, new Helpers.FIRoundoff(2, "H2").colData, new Helpers.FIBillValue(3, "H2").colData, balance,
            });
            header.AssignKeyValue(FCols.BvBfrRoundoff.ToString(), 118m);
            var invoice = (Acc.AccERPSalesInvoicesUC)FormatterServices.GetUninitializedObject(typeof(Acc.AccERPSalesInvoicesUC));
            invoice._configData = default(FTransFeaturesData) with { _headerData = header };

            new Acc.AccERPCalculationHelper().CalculateBalanceForSIInEditMode(invoice._configData);

            Assert.Equal((118m, 118m), (header.GetDecimalTValue(FCols.BillValue.ToString()), header.GetDecimalTValue(balance.ColumnName)));
            Assert.True(invoice.ValidTransactionValues());

            // A touch bill in tax class 40, whose rate is 7 (IGST 18%), while the branch's default
            // class, which the lookup falls back to for any other class, has rate 5 (CGST and SGST 9%).
            LoginUserSession._taxRatesDataList = new List<TaxRatesData>
            {
                new TaxRatesData { BaseData = new CommonMstData { Id = 5 }, STRate = 9, VATRate = 9 },
                new TaxRatesData { BaseData = new CommonMstData { Id = 7 }, CSTRate = 18 },
            };
            // The default class lookup answers rate 5 (CGST and SGST 9%), while the per-class map
            // answers rate 7 (IGST 18%) for class 40.
            TransParameterQueryHelper.Result = TaxRate(5);
            TransParameterQueryHelper.ResultOfClass = new Dictionary<long, DataTable> { { 40L, TaxRate(7) } };
            var columns = new List<TransColumnPropertiesData>
            {
                new Touch.AccERPProduct(0, "Body").colData, new Touch.AccERPQty(1, "Body").colData, new Touch.AccERPRate(2, "Body").colData,
                new Touch.AccERPGross(3, "Body").colData, new Touch.AccERPDiscRate(4, "Body").colData, new Touch.AccERPDisc(5, "Body").colData,
                new Touch.AccERPGMD(6, "Body").colData, new Touch.AccERPAV(7, "Body").colData, new Touch.AccERPCGSTRate(8, "Body").colData,
                new Touch.AccERPCGST(9, "Body").colData, new Touch.AccERPSGSTRate(10, "Body").colData, new Touch.AccERPSGST(11, "Body").colData,
                new Touch.AccERPIGSTRate(12, "Body").colData, new Touch.AccERPIGST(13, "Body").colData, new Touch.AccERPNet(14, "Body").colData,
            };
            FTransDynamicData row = Holding(columns);
            // The product goes in as master data with id 11. Qty 1 at rate 100 gives an AV of 100.
            row.AddMemberToDict(columns[0].ColumnName, columns[0].DataType, new CommonMstData { Id = 11 });
            row.AssignKeyValue(columns[1].ColumnName, 1);
            row.AssignKeyValue(columns[2].ColumnName, 100m);
            TransColumnPropertiesData date = new Helpers.FIDate(1, "Header").colData;
            // The bill header carries a date and tax class 40, so the lookup returns rate 7
            // instead of the default.
            FTransDynamicData bill = Row((date.ColumnName, date.DataType, new DateTime(2024, 1, 15)), Master(new Touch.AccTaxClass(2, "Header").colData.ColumnName, 40));

            new Touch.AccERPCalculationHelper().AccERPCalculations(row, bill, false, true, false, false);

            decimal Value(TransColumnPropertiesData column) => row.GetDecimalTValue(column.ColumnName);
            // Rate 7 has only CSTRate 18, so CGST and SGST are 0 and IGST is 18%. AV 100 plus IGST
            // 18 gives net 118.
            Assert.Equal((0m, 0m, 18m), (Value(columns[8]), Value(columns[10]), Value(columns[12])));
            Assert.Equal((100m, 18m, 118m), (Value(columns[7]), Value(columns[13]), Value(columns[14])));
        }

        /// <summary>
        /// The strip reads a product's rate 50, discount rate 10 and tax rate id 5 from the canned
        /// database result. Qty 2 gives gross 100, discount 10 and GMD 90. Tax at 9% on 90 gives
        /// 8.1 each, so net is 90 + 8.1 + 8.1 = 106.2.
        /// </summary>
        [Fact]
        public void A_product_picked_on_the_accounting_invoices_strip_gets_its_rate_discount_and_taxes_in_the_strips_columns()
        {
            // Tax rate 5 sets both STRate and VATRate to 9, which become the strip's CGST and SGST
            // rates.
            LoginUserSession._taxRatesDataList = new List<TaxRatesData> { new TaxRatesData { BaseData = new CommonMstData { Id = 5 }, STRate = 9, VATRate = 9 } };
            Acc.GetDataBaseResultHelper.Result = new DataTable();
            Acc.GetDataBaseResultHelper.Result.Columns.Add("Rate", typeof(decimal));
            Acc.GetDataBaseResultHelper.Result.Columns.Add("DiscRate", typeof(decimal));
            Acc.GetDataBaseResultHelper.Result.Columns.Add("TaxRateId", typeof(long));
            Acc.GetDataBaseResultHelper.Result.Rows.Add(50m, 10m, 5L);
            // The invoice's product strip (SIDesign's Products group, H1).
            TransColumnPropertiesData product = new Acc.AccHeaderProduct(1, "H1").colData;
            var strip = new List<TransColumnPropertiesData>
            {
                new Helpers.FHQty(2, "H1").colData, new Acc.AccERPWOPRate(3, "H1").colData, new Acc.AccERPHGross(4, "H1").colData,
                new Acc.AccERPWOPDiscRate(5, "H1").colData, new Acc.AccERPHWOPDisc(6, "H1").colData, new Acc.AccERPWOPCGSTRate(7, "H1").colData,
                new Acc.AccERPHWOPCGST(8, "H1").colData, new Acc.AccERPWOPSGSTRate(9, "H1").colData, new Acc.AccERPHWOPSGST(10, "H1").colData,
                new Acc.AccERPHGMD(11, "H1").colData, new Acc.AccERPWOPAV(12, "H1").colData, new Acc.AccERPHNet(13, "H1").colData,
            };
            FTransDynamicData header = Holding(strip);
            header.AddMemberToDict(product.ColumnName, product.DataType, new CommonMstData { Id = 11 });
            // A price list id of 3 is held on the header as master data, beside the picked
            // product.
            header.AddMemberToDict(Acc.AccERPColNames.PriceListId.ToString(), "Combo", new CommonMstData { Id = 3 });
            header.AssignKeyValue(strip[0].ColumnName, 2m);

            // What the invoice's ProductId switch runs after a pick (its unit list needs multi units).
            new Acc.AccERPCalculationHelper().AccERPHeaderCalculations(header, header, true, true, true);

            // Skips the qty and reads, in strip order: rate, gross, discount rate, discount, CGST
            // rate, CGST, SGST rate, SGST, GMD, AV and net.
            Assert.Equal(new[] { 50m, 100m, 10m, 10m, 9m, 8.1m, 9m, 8.1m, 90m, 90m, 106.2m }, strip.Skip(1).Select(x => header.GetDecimalTValue(x.ColumnName)));
        }

        /// <summary>
        /// The canned scheme gives product 12, qty 2, tax rate 5, rate 50 and no discount rate. The
        /// sold row is product 11, qty 4, with a 5% discount. After the scheme, the free row's
        /// discount equals its gross, so its net is 0. Rerunning with Qty 3 updates the same free
        /// row rather than adding another.
        /// </summary>
        [Fact]
        public void A_free_product_scheme_adds_its_product_at_a_full_discount_under_the_accounting_grids_names_and_its_quantity_follows()
        {
            LoginUserOptions.AccEnableSchemes = true;
            LoginUserSession._taxRatesDataList = new List<TaxRatesData> { new TaxRatesData { BaseData = new CommonMstData { Id = 5 }, STRate = 9, VATRate = 9 } };
            Acc.GetDataBaseResultHelper.Result = new DataTable();
            Acc.GetDataBaseResultHelper.Result.Columns.Add("ProductId", typeof(long));
            Acc.GetDataBaseResultHelper.Result.Columns.Add("Qty", typeof(int));
            Acc.GetDataBaseResultHelper.Result.Columns.Add("TaxRateId", typeof(long));
            Acc.GetDataBaseResultHelper.Result.Columns.Add("Rate", typeof(decimal));
            Acc.GetDataBaseResultHelper.Result.Columns.Add("DiscRate", typeof(decimal));
            // DBNull leaves the scheme's discount rate empty, yet the free row still ends up fully
            // discounted.
            Acc.GetDataBaseResultHelper.Result.Rows.Add(12L, 2, 5L, 50m, DBNull.Value);
            List<TransColumnPropertiesData> columns = AccGrid();
            FTransDynamicData sold = Holding(columns);
            sold.AssignKeyValue(columns[0].ColumnName, 11L);
            sold.AssignKeyValue(columns[1].ColumnName, 4m);
            sold.AssignKeyValue(columns[4].ColumnName, 5m);
            BFD body = AccBody(columns, sold);
            // The header carries branch 1 and price list 3, next to the single sold row's grid.
            var screen = default(FTransFeaturesData) with { _headerData = Row(Master(FCols.BranchId, 1), Master(Acc.AccERPColNames.PriceListId, 3)), BfdList = new List<BFD> { body } };

            new Acc.FIAccSchemesHelper().InfinitySchemeProcess(body, sold, screen);

            // The free row is appended to the end of the grid's data source.
            FTransDynamicData free = body.dgBody._bodyDataSource.Last();
            Assert.Same(free, sold.GetTValue(Acc.AccERPColNames.SchemeRowData.ToString()));
            Assert.True(free.GetBooleanTValue(Acc.AccERPColNames.IsScheme.ToString()));
            Assert.Equal(12L, free.GetLongTValue(columns[0].ColumnName));
            decimal Value(FTransDynamicData line, TransColumnPropertiesData column) => line.GetDecimalTValue(column.ColumnName);
            // The free row's qty is 2 and its gross is 2 × 50 = 100. Its discount rate is 100 and
            // its discount is 100, which leaves a net of 0.
            Assert.Equal((2m, 100m, 100m, 100m, 0m), (Value(free, columns[1]), Value(free, columns[3]), Value(free, columns[4]), Value(free, columns[5]), Value(free, columns[12])));
            // The sold row's typed 5% discount is cleared to 0 by the scheme.
            Assert.Equal(0m, Value(sold, columns[4]));

            // The helper reads the canned table again on its next call, so changing Qty here
            // changes the scheme it applies.
            Acc.GetDataBaseResultHelper.Result.Rows[0]["Qty"] = 3;
            new Acc.FIAccSchemesHelper().InfinitySchemeProcess(body, sold, screen);

            // Still two rows in the grid, with the existing free row's qty now 3.
            Assert.Equal((2, 3m), (body.dgBody._bodyDataSource.Count, Value(free, columns[1])));
        }
    }
}
