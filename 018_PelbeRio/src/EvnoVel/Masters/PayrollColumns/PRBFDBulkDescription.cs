/*
 * Builds a fixed column descriptor for Description in MstBulkHolidaysBodyData: String type, width
 * 200, marked required; only position and address come from the caller.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRBFDBulkDescription
    {
        public FMstColumnPropertiesData colData;
        public PRBFDBulkDescription(int position, string address)
        {
            // ColumnName and TableColumnName share one enum name, so renaming that member changes
            // both.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.Description.ToString(),
                DataType = FDataTypes.String.ToString(),
                TableName = PMstTableNames.MstBulkHolidaysBodyData.ToString(),
                TableColumnName = PRColNames.Description.ToString(),
                Caption = "Description",
                Position = position,
                Address = address,
                IsRequired=true,
                Width = 200,
            };
        }
    }
}
