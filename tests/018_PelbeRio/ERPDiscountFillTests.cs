/*
 * Builds the sales and purchase screen objects without running their constructors and gives each a
 * configuration with a header holding one fill value and a B1 grid of two rows. It then presses
 * the fill button by calling ButtonProcess with the fill column's properties. The assertions read
 * each row's discount rate, discount and net, then the header's bill value and its cleared fill
 * value. Each fact sets the logged-in user id to 1, Dispose puts the earlier id back, and the
 * "Cluster session" collection keeps other tests in that collection from touching the static at
 * the same time.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using BelveRel.ERP_Transactions;
using BelveRel.ERPTransactions;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Xunit;
using TH = TellaDex.Helpers;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The ERP sales and purchase screens' discount Fill buttons (ERPSalesMasterTransaction's and
    /// ERPPurchaseMasterTransaction's ButtonProcess), on a header holding the designs' fill values
    /// (ERPSIDesign, ERPPVDesignUC: FIDiscPercentage, FIDiscAmount) and a grid of their rows' names
    /// (quantity MainUnitQty on the invoice, Qty on the purchase voucher): the header's discount
    /// reaches every row, the rows and the bill are worked out again and the header's value is
    /// cleared. Mono can't build the screens or their grids, so only their fields are set; the rows
    /// carry no product, so no tax rate is looked up.
    /// </summary>
    [Collection("Cluster session")]
    public class ERPDiscountFillTests : IDisposable
    {
        private readonly long userId = LoginUserSessionForDataLib._userId;

        public void Dispose()
        {
            LoginUserSessionForDataLib._userId = userId;
        }

        /// <summary>
        /// Each line is priced at 50 with an MRP of 60, and its quantity goes under the column name
        /// passed in. All discount, tax and net members start at 0, so only the fill and the
        /// recalculation set them. Gross is passed in because the sales test starts it at 0 and the
        /// purchase test at quantity times rate (2 × 50 = 100, 6 × 50 = 300).
        /// </summary>
        private static FTransDynamicData Line(FCols qty, decimal quantity, decimal gross)
        {
            return Row(Amount(qty, quantity), Amount(FCols.RATE, 50), Amount(FCols.GROSS, gross), Amount(FCols.MRP, 60), Amount(FCols.DISCRATE, 0),
                Amount(FCols.DISC, 0), Amount(FCols.ADDLDISCRATE, 0), Amount(FCols.ADDLDISC, 0), Amount(FCols.GMD, 0), Amount(FCols.AV, 0),
                Amount(FCols.CGSTRATE, 0), Amount(FCols.CGST, 0), Amount(FCols.SGSTRATE, 0), Amount(FCols.SGST, 0), Amount(FCols.IGSTRATE, 0),
                Amount(FCols.IGST, 0), Amount(FCols.NET, 0));
        }

        private static FTransFeaturesData Screen(FTransDynamicData header, params FTransDynamicData[] rows)
        {
            // GetUninitializedObject creates the footer grid without running its constructor, and
            // its only field set is _footerData, given an empty row.
            var footer = (FTransEntryFooterDataGrid)FormatterServices.GetUninitializedObject(typeof(FTransEntryFooterDataGrid));
            footer._footerData = Row();
            // Gross, discount and net are the grid's only declared columns, all at B1, the same
            // address the grid itself is placed under.
            var columns = new List<TransColumnPropertiesData> { new TH.FIGross(1, "B1").colData, new TH.FIDisc(2, "B1").colData, new TH.FINet(3, "B1").colData };
            return default(FTransFeaturesData) with { BfdList = new List<BFD> { Grid(FTabs.B1.ToString(), columns, rows) with { dgFooter = footer } }, _headerData = header };
        }

        [Fact]
        public void The_sales_invoice_s_header_discount_rate_fills_every_row()
        {
            LoginUserSessionForDataLib._userId = 1;
            FTransDynamicData first = Line(FCols.MainUnitQty, 2, 0), second = Line(FCols.MainUnitQty, 6, 0);
            // The screen is also created without its constructor; _configData is the only field
            // set before ButtonProcess is called.
            var screen = (ERPSalesMasterTransaction)FormatterServices.GetUninitializedObject(typeof(ERPSalesMasterTransaction));
            screen._configData = Screen(Row(Amount(FCols.DiscPercentage, 10), Amount(FCols.BvBfrRoundoff, 0), Amount(FCols.BillValue, 0)), first, second);

            // The header's 10 percent reaches both rows: 2 at 50 is 100 with 10 off and a net of
            // 90, and 6 at 50 is 300 with 30 off and a net of 270. That makes a bill of 360, and
            // the header rate is cleared to 0.
            screen.ButtonProcess(null, new TH.FIDiscPersFill(1, "H0").colData, screen._configData._headerData);

            Assert.Equal(new[] { 10m, 10m, 90m, 10m, 30m, 270m }, new[] { first.GetDecimalTValue(FCols.DISCRATE.ToString()), first.GetDecimalTValue(FCols.DISC.ToString()), first.GetDecimalTValue(FCols.NET.ToString()),
                second.GetDecimalTValue(FCols.DISCRATE.ToString()), second.GetDecimalTValue(FCols.DISC.ToString()), second.GetDecimalTValue(FCols.NET.ToString()) });
            Assert.Equal((360m, 0m), (screen._configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()), screen._configData._headerData.GetDecimalTValue(FCols.DiscPercentage.ToString())));
        }

        [Fact]
        public void The_purchase_voucher_s_header_discount_amount_is_spread_over_the_rows_by_their_gross()
        {
            LoginUserSessionForDataLib._userId = 1;
            FTransDynamicData first = Line(FCols.Qty, 2, 100), second = Line(FCols.Qty, 6, 300);
            var screen = (ERPPurchaseMasterTransaction)FormatterServices.GetUninitializedObject(typeof(ERPPurchaseMasterTransaction));
            screen._configData = Screen(Row(Amount(FCols.DiscAmount, 40), Amount(FCols.BvBfrRoundoff, 0), Amount(FCols.BillValue, 0)), first, second);

            // The 40 is split by gross, 100 and 300 out of 400, so the rows take 10 and 30, each a
            // rate of 10 percent. The bill again comes to 360 and the header amount is cleared.
            screen.ButtonProcess(null, new TH.FIDiscAmountFill(1, "H0").colData, screen._configData._headerData);

            Assert.Equal(new[] { 10m, 10m, 90m, 10m, 30m, 270m }, new[] { first.GetDecimalTValue(FCols.DISCRATE.ToString()), first.GetDecimalTValue(FCols.DISC.ToString()), first.GetDecimalTValue(FCols.NET.ToString()),
                second.GetDecimalTValue(FCols.DISCRATE.ToString()), second.GetDecimalTValue(FCols.DISC.ToString()), second.GetDecimalTValue(FCols.NET.ToString()) });
            Assert.Equal((360m, 0m), (screen._configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()), screen._configData._headerData.GetDecimalTValue(FCols.DiscAmount.ToString())));
        }
    }
}
