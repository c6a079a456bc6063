/*
 * Builds a hidden UPI-amount touch column, drawn bold at size 14 and stored in AccSalesHeader.UPI.
 * The constructor builds colData from position and address.
 */
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPUPI
    {
        public  CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPUPI(int position, string address)
        {
            // It shares the bold, size 14 touch styling with the card and cash columns and adds
            // the AccClosed edit category. That category is set on the same line as
            // TableColumnName.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = CalroVio.Enums.FCols.UPI.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                FontWeight = "Bold",
                IsHidden = true,
                IsTouchColumn = true,
                FontSize = 14,
                TableName = AccERPTables.AccSalesHeader.ToString(),
                TableColumnName = AccERPTableColumns.UPI.ToString(),EditCatogery=EditCatogery.AccClosed.ToString(),
            };
        }
    }
}
