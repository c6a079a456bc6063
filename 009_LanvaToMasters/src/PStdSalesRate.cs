/*
 * Defines the Double column "StdSales Rate", bound to StdSalesRate in the MstProductPrefernces
 * table.
 */
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;
using System;

namespace LanvaTo.Masters
{
    public struct PStdSalesRate
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PStdSalesRate(int position,string address)
        {
            // It is built the same way as PStdPurchaseRate, with the same type and width, and
            // differs only in column and caption.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.StdSalesRate.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Double.ToString(),
                TableName = MstTableNames.MstProductPrefernces.ToString(),
                TableColumnName = MstColNames.StdSalesRate.ToString(),
                Caption = "StdSales Rate",
                Position = position,
                Address = address,
                Width = 200
            };
        }
        #endregion
    }
}
