/*
 * Builds the descriptor for the Description column of MstPublicHolidaysData, String-typed and 200
 * wide, with caller-supplied position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRBFDPublicDescription
    {
        public FMstColumnPropertiesData colData;
        public PRBFDPublicDescription(int position, string address)
        {
            // Apart from TableName these values match PRBFDDescription; neither sets IsRequired or
            // IsReadOnly, unlike PRBFDBulkDescription.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.Description.ToString(),
                DataType = FDataTypes.String.ToString(),
                TableName = PMstTableNames.MstPublicHolidaysData.ToString(),
                TableColumnName = PRColNames.Description.ToString(),
                Caption = "Description",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
