/*
 * Builds the descriptor for PayRate in MstPeriodicityQty as a Decimal field 200 wide, at the
 * caller's position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstPayRate
    {
        public FMstColumnPropertiesData colData;
        public PRMstPayRate(int position, string address)
        {
            // ColumnName comes from PRColNames.PayRate but TableColumnName from PRColNames.Qty, so
            // the two names differ for this column.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.PayRate.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                TableName = PMstTableNames.MstPeriodicityQty.ToString(),
                TableColumnName = PRColNames.Qty.ToString(),
                Caption = "Pay Rate",
                Position = position,
                Address = address,
                Width=200,
            };
        }
    }
}
