using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Xunit;
using static Tests.PelbeRio.TransRows;
using Helpers = TellaDex.Helpers;
using Touch = FI_Acc_TouchLib.Transactions;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The touch sales invoice's rows and bill level, on a grid and a header that hold only its
    /// design's columns (touch SIDesign: AccERPQty ... AccERPNet and the billing group).
    /// </summary>
    public class InvoiceBillValueTests
    {
        private static FTransDynamicData Holding(IEnumerable<TransColumnPropertiesData> columns)
        {
            return Row(columns.Select(x => (x.ColumnName, x.DataType, (object)null)).ToArray());
        }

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
            var screen = default(FTransFeaturesData) with { _headerData = header, BfdList = new List<BFD> { Grid(FTabs.Body.ToString(), columns, row) } };

            var calculation = new Touch.AccERPCalculationHelper();
            calculation.AccERPCalculations(row, header, false, false, false, false);
            calculation.CalculateBVBfrRoundoff(screen.BfdList[0], screen, null);
            calculation.CalculateBV(screen);

            decimal Value(TransColumnPropertiesData column) => row.GetDecimalTValue(column.ColumnName);
            Assert.Equal((100m, 100m, 9m, 9m, 118m), (Value(columns[2]), Value(columns[6]), Value(columns[8]), Value(columns[10]), Value(columns[13])));
            Assert.Equal(118m, header.GetDecimalTValue(billValue.ColumnName));
        }
    }
}
