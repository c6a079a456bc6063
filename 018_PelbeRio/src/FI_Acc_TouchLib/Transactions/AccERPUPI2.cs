/*
 * Builds a hidden touch column for a second UPI amount, drawn bold at size 14 and stored in
 * AccSalesHeader.UPI2. The constructor builds colData from position and address.
 */
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPUPI2
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPUPI2(int position,string address)
        {
            // Every setting matches AccERPUPI except the column name and the storage column, which
            // are both UPI2 here.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = CalroVio.Enums.FCols.UPI2.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                FontWeight = "Bold",
                IsHidden = true,
                IsTouchColumn = true,
                FontSize = 14,
                TableName = AccERPTables.AccSalesHeader.ToString(),
                TableColumnName = AccERPTableColumns.UPI2.ToString(),EditCatogery=EditCatogery.AccClosed.ToString(),
            };
        }
    }
}
