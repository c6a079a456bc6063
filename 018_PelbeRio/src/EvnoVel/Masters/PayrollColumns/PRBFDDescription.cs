/*
 * Builds the descriptor for the Description column of MstWeeklyHolidaysBodyData, typed String and
 * 200 wide, with caller-supplied position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRBFDDescription
    {
        public FMstColumnPropertiesData colData;
        public PRBFDDescription(int position, string address)
        {
            // Neither IsRequired nor IsReadOnly is set, unlike PRBFDBulkDescription, which marks
            // the same column name as required.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.Description.ToString(),
                DataType = FDataTypes.String.ToString(),
                TableName = PMstTableNames.MstWeeklyHolidaysBodyData.ToString(),
                TableColumnName = PRColNames.Description.ToString(),
                Caption = "Description",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
