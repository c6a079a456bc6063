/*
 * Defines a required, hidden Date column bound to FHeader.Date, placed at the caller's position
 * and address and edited as a Normal field.
 */
using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccDate
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public AccDate(int position, string address)
        {
            // No caption is set, so Caption keeps whatever default TransColumnPropertiesData gives
            // it.
            colData = new TransColumnPropertiesData
            {
                ColumnName = fi.FCols.Date.ToString(),
                DataType = fi.FDataTypes.Date.ToString(),
                IsRequired = true,
                IsHidden=true,
                TableName=fi.FTables.FHeader.ToString(),
                TableColumnName=fi.FTableColumns.Date.ToString(),
                Position = position,
                Address = address,
                EditCatogery=fi.EditCatogery.Normal.ToString()
            };
        }

        #endregion
    }
}
