using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using global::CalroVio.Enums;
using global::CalveRel.Constants;
using global::FI_SessionLib.Constants;
using global::FI_TransDesigner.Helpers;
using global::FI_TransDesigner.TransData;
using global::TellaDex.Helpers;
using global::WelroLor.Transactions;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.WelroLor
{
    /// <summary>
    /// A discount typed on a row of the sales return (RGFSRDesign), whose grid holds the shared FI
    /// columns (MainUnitQty, RATE, GROSS, DISCRATE, DISC ... NET), through the sales screens' cell
    /// switch (CYRARELSalesMasterTransaction.LostKeyboardFocus): the rate is worked out against the
    /// row's gross, as the calculation takes the discount, and the row is worked out again. Mono
    /// can't build the screen or its grids, so only their fields are set.
    /// </summary>
    [Collection("Cluster session")]
    public class CYRARELSalesRowSwitchTests : IDisposable
    {
        private readonly long userId = LoginUserSessionForDataLib._userId;

        public void Dispose()
        {
            LoginUserSessionForDataLib._userId = userId;
        }

        [Fact]
        public void A_discount_typed_on_a_sales_return_row_keeps_its_amount_and_works_the_row_out()
        {
            LoginUserSessionForDataLib._userId = 1;
            var columns = new List<TransColumnPropertiesData>
            {
                new FIProduct(0, "B1").colData, new FIQty(1, "B1").colData, new FIRate(2, "B1").colData, new FIGross(3, "B1").colData,
                new FIDiscRate(4, "B1").colData, new FIDisc(5, "B1").colData, new FIAddlDiscRate(6, "B1").colData, new FIAddlDisc(7, "B1").colData,
                new FIGMD(8, "B1").colData, new FIAV(9, "B1").colData, new FINet(10, "B1").colData,
            };
            var values = new Dictionary<int, decimal> { [1] = 2, [2] = 50, [3] = 100, [8] = 100, [9] = 100, [10] = 118 };
            FTransDynamicData row = Row(columns.Select((x, i) => (x.ColumnName, x.DataType, i == 0 ? null : (object)(values.TryGetValue(i, out decimal v) ? v : 0m))).ToArray());
            var footer = (FTransEntryFooterDataGrid)FormatterServices.GetUninitializedObject(typeof(FTransEntryFooterDataGrid));
            footer._footerData = Row();
            var screen = (CYRARELSalesMasterTransaction)FormatterServices.GetUninitializedObject(typeof(CYRARELSalesMasterTransaction));
            screen._configData = default(FTransFeaturesData) with
            {
                BfdList = new List<BFD> { Grid(FTabs.B1.ToString(), columns, row) with { dgFooter = footer } },
                _headerData = Row(Amount(FCols.BvBfrRoundoff, 0), Amount(FCols.BillValue, 0), Amount(FCols.Balance, 0)),
            };

            row.AssignKeyValue(columns[5].ColumnName, 10m);
            screen.LostKeyboardFocus(null, columns[5], row);

            Assert.Equal(new[] { 10m, 10m, 90m, 90m }, new[] { 4, 5, 8, 10 }.Select(i => row.GetDecimalTValue(columns[i].ColumnName)));
            Assert.Equal(90m, screen._configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()));
        }
    }
}
