/*
 * Describes a hidden Bool column named FCols.CB. It is tied to the CB column of the AccSalesHeader
 * table and has editing category None. Only its position and address come from the caller.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPCB
    {
        public TransColumnPropertiesData colData;

        public AccERPCB(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.CB.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                TableName = AccERPTables.AccSalesHeader.ToString(),
                TableColumnName = AccERPTableColumns.CB.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "Credi Bill",
                EditCatogery = EditCatogery.None.ToString(),
            };
        }
    }
}
