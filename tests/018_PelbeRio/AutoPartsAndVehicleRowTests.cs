/*
 * Each test builds its columns from the design column classes, keeping only colData for their
 * names. It fills one row with zeros apart from quantity, rate and the two tax rates, and puts
 * that row in a grid on a screen made with a with-expression over the default. The row step runs
 * first, then CalculateBVBfrRoundoff, then CalculateBillValueAndBalance, each reading header
 * columns the step before it wrote. The vehicle test then carries the grid totals to the header
 * before building the ledger text. Both tests set the static user id to 1, and Dispose restores
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using PelbeRio.ShowRoom;
using PelbeRio.ShowRoom.SRHelper;
using PelbeRio.Transactions;
using TellaDex.Helpers;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// A job card invoice's parts row and a vehicle sales invoice's vehicle row worked out by their
    /// module's calculation as the screens call it when a row is filled from a job card or a pending
    /// (AutoCalculations with the rows' own tax rates: the rate lookup needs the database), on rows
    /// and headers that hold only their designs' columns, under their column classes' names; then
    /// the bill level as the cell switches follow it, and the vehicle sale's tax lines as the save's
    /// ledger builder posts them once the grid's totals reach the header.
    /// </summary>
    [Collection("Cluster session")]
    public class AutoPartsAndVehicleRowTests : IDisposable
    {
        /// <summary>
        /// This copy of the static user id is taken per test, because xUnit builds a new instance
        /// for each one.
        /// </summary>
        private readonly long userId = LoginUserSessionForDataLib._userId;

        public void Dispose()
        {
            LoginUserSessionForDataLib._userId = userId;
        }

        /// <summary>
        /// Keeps the columns in the order given; RowOf adds the row's values in that same order.
        /// </summary>
        private static List<TransColumnPropertiesData> Columns(params TransColumnPropertiesData[] columns) => columns.ToList();

        /// <summary>
        /// A row holding each column at 0 but the given values.
        /// </summary>
        private static FTransDynamicData RowOf(List<TransColumnPropertiesData> columns, params (TransColumnPropertiesData column, decimal value)[] values)
        {
            // Finds each column's value by its name. FirstOrDefault gives 0m when no value was
            // given, and when a column is given twice the first value wins.
            return Row(columns.Select(c => Amount(c.ColumnName, values.Where(v => v.column.ColumnName == c.ColumnName).Select(v => v.value).FirstOrDefault())).ToArray());
        }

        /// <summary>
        /// Reads by the column's own name, which is the same name the calculation wrote under.
        /// </summary>
        private static decimal Value(FTransDynamicData row, TransColumnPropertiesData column) => row.GetDecimalTValue(column.ColumnName);

        [Fact]
        public void A_job_card_parts_row_gets_its_gross_AV_taxes_and_net_and_the_bill_its_product_net()
        {
            LoginUserSessionForDataLib._userId = 1;
            // These columns are kept in their own variables so the asserts can read them back. The
            // discount columns enter only through the list below and stay 0.
            TransColumnPropertiesData qty = new Auto_ProductQty(1, "Body").colData, rate = new Auto_ProductsRate(2, "Body").colData,
                gross = new Auto_Gross(3, "Body").colData, gmd = new Auto_GMD(8, "Body").colData, av = new Auto_ProductAV(9, "Body").colData,
                cgstRate = new Auto_CGSTRate(10, "Body").colData, cgst = new Auto_CGST(11, "Body").colData,
                sgstRate = new Auto_SGSTRate(12, "Body").colData, sgst = new Auto_SGST(13, "Body").colData, net = new Auto_Net(16, "Body").colData;
            List<TransColumnPropertiesData> parts = Columns(qty, rate, gross, new Auto_ProDiscRate(4, "Body").colData, new Auto_ProductDisc(5, "Body").colData,
                new Auto_AddlDiscRate(6, "Body").colData, new Auto_AddlDisc(7, "Body").colData, gmd, av, cgstRate, cgst, sgstRate, sgst,
                new Auto_IGSTRate(14, "Body").colData, new Auto_IGST(15, "Body").colData, net);
            // Quantity 2 at rate 50, with 9 as both the CGST and the SGST rate; every other column
            // starts at 0.
            FTransDynamicData row = RowOf(parts, (qty, 2), (rate, 50), (cgstRate, 9), (sgstRate, 9));
            // With FIInclusive false the taxes are added on top of the value. The bill columns
            // start at 0 for the bill steps to fill.
            FTransDynamicData header = Row(Flag(new FIInclusive(1, "H4").colData.ColumnName, false), Amount(new FIBVBfrRoundoff(2, "H2").colData.ColumnName, 0),
                Amount(new FIRoundoff(3, "H2").colData.ColumnName, 0), Amount(new Auto_ProductNet(4, "H2").colData.ColumnName, 0),
                Amount(new Auto_labourCharges(5, "H2").colData.ColumnName, 0), Amount(new FIBillValue(6, "H2").colData.ColumnName, 0),
                Amount(new AutoSr_Balance(7, "H2").colData.ColumnName, 0));
            BFD body = Grid("Body", parts, row);
            FTransFeaturesData screen = default(FTransFeaturesData) with { _headerData = header, BfdList = new List<BFD> { body, Grid("Body2", new List<TransColumnPropertiesData>()) } };
            var calculation = new AutoCalculationHelper();

            // Worked through: gross is 2 × 50 = 100. With no discounts, GMD and AV stay 100. CGST
            // and SGST are each 9% of 100 = 9, so net is 100 + 9 + 9 = 118.
            calculation.AutoCalculations(body, row, header, false, false, true);
            // This must run before CalculateBillValueAndBalance, which reads what it writes. Here
            // the row's 118 reaches Auto_ProductNet, and with labour charges and round off at zero
            // the bill value is also 118.
            calculation.CalculateBVBfrRoundoff(screen);
            calculation.CalculateBillValueAndBalance(screen);

            Assert.Equal(new[] { 100m, 100m, 100m, 9m, 9m, 118m }, new[] { Value(row, gross), Value(row, gmd), Value(row, av), Value(row, cgst), Value(row, sgst), Value(row, net) });
            Assert.Equal(118m, header.GetDecimalTValue(new Auto_ProductNet(4, "H2").colData.ColumnName));
            Assert.Equal(118m, header.GetDecimalTValue(new FIBillValue(6, "H2").colData.ColumnName));
        }

        [Fact]
        public void A_vehicle_sale_row_gets_its_AV_taxes_and_net_and_the_invoice_posts_them_as_its_tax_lines()
        {
            LoginUserSessionForDataLib._userId = 1;
            TransColumnPropertiesData qty = new AutoSR_BQty(1, "Body").colData, rate = new AutoSR_Rate(2, "Body").colData,
                gross = new AutoSR_Gross(3, "Body").colData, gmd = new AutoSR_GMD(6, "Body").colData, av = new AutoSR_Av(7, "Body").colData,
                cgstRate = new AutoSR_CGSTRate(8, "Body").colData, cgst = new AutoSR_CGST(9, "Body").colData,
                sgstRate = new AutoSR_SGSTRate(10, "Body").colData, sgst = new AutoSR_SGST(11, "Body").colData, net = new AutoSR_Net(16, "Body").colData;
            List<TransColumnPropertiesData> vehicles = Columns(qty, rate, gross, new AutoSR_DiscRate(4, "Body").colData, new AutoSR_Disc(5, "Body").colData,
                gmd, av, cgstRate, cgst, sgstRate, sgst, new AutoSR_IGSTRate(12, "Body").colData, new AutoSR_IGST(13, "Body").colData,
                new AutoSR_CessRate(14, "Body").colData, new AutoSR_Cess(15, "Body").colData, net);
            // Quantity 1 at rate 50, with 9 as both the CGST and SGST rate. So gross, GMD and AV
            // are 50, each tax is 4.5 and the net is 59.
            FTransDynamicData row = RowOf(vehicles, (qty, 1), (rate, 50), (cgstRate, 9), (sgstRate, 9));
            // The master ids are 5 for the account, 7 for the contra account, and 8 and 9 for the
            // CGST and SGST output accounts; the expected ledger lines carry these ids.
            FTransDynamicData header = Row(
                Master(new FIAccount(1, "H0", true, 0).colData.ColumnName, 5),
                Master(new FIContraAccount(2, "H0", true, "Sales A/C", 0).colData.ColumnName, 7),
                Master(new FICGSTOutAccount(3, "H0").colData.ColumnName, 8),
                Master(new FISGSTOutAccount(4, "H0").colData.ColumnName, 9),
                Flag(new FIInclusive(5, "H0").colData.ColumnName, false),
                Amount(new FIBVBfrRoundoff(6, "HeaderSummary").colData.ColumnName, 0), Amount(new FIRoundoff(7, "HeaderSummary").colData.ColumnName, 0),
                Amount(new FIBillValue(8, "HeaderSummary").colData.ColumnName, 0), Amount(new FINPAV(9, "HeaderSummary").colData.ColumnName, 0),
                Amount(new FINPCGST(10, "HeaderSummary").colData.ColumnName, 0), Amount(new FINPSGST(11, "HeaderSummary").colData.ColumnName, 0));
            BFD body = Grid("Body", vehicles, row);
            // The one header section is at H0, the address the header's account and inclusive
            // columns were built under.
            FTransFeaturesData screen = default(FTransFeaturesData) with { _headerData = header, HfdList = new List<HFD> { default(HFD) with { address = "H0" } },
                BfdList = new List<BFD> { body, Grid("BB", new List<TransColumnPropertiesData>()) } };
            var calculation = new AutoSR_CalculationHelper();

            calculation.AutoCalculations(body, row, header, false, false, true);
            calculation.CalculateBVBfrRoundoff(screen);
            calculation.CalculateBillValueAndBalance(screen);
            // Copies the grid totals into the header's FINP columns, which start at 0. The ledger
            // builder reads those columns, so this call must come before it.
            new LandevelFormulaAndFunctionProcess().CarryForwardAllBodyTotalsToHeader(screen);
            // The first argument, 15, reappears as the first value of every expected line. The
            // design's Functionality(screen) result is passed as the last argument.
            string ledgers = new LandevelQueryHelper().LedgerQueryPreparation(15, screen, header, new LandevelMenuItemData(),
                new AutoSR_VehicleSIDesignUC(new object(), new LandevelMenuItemData()).Functionality(screen));

            Assert.Equal(new[] { 50m, 50m, 50m, 4.5m, 4.5m, 59m }, new[] { Value(row, gross), Value(row, gmd), Value(row, av), Value(row, cgst), Value(row, sgst), Value(row, net) });
            // Matches are on exact text. The sale line, on account 5 with contra 7, carries the
            // bill value written as 59.0 under MonthlySales. The AV line carries 50 under NPAV,
            // and each tax line carries 4.5 on its own output account, 8 or 9.
            Assert.Contains($"Values(15,0,5,7,7,59.0,0,{(int)LedgerTabIds.MonthlySales},'PRY')", ledgers);
            Assert.Contains($"Values(15,0,5,7,7,50,0,{(int)LedgerTabIds.NPAV},'PRY')", ledgers);
            Assert.Contains($"Values(15,0,5,8,7,4.5,0,{(int)LedgerTabIds.NPCGST},'PRY')", ledgers);
            Assert.Contains($"Values(15,0,5,9,7,4.5,0,{(int)LedgerTabIds.NPSGST},'PRY')", ledgers);
        }
    }
}
