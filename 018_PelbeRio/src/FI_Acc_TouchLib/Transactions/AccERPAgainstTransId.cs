/*
 * Defines a hidden, read-only Text column named AgainstTransId, bound to
 * AccRTransHeader.AgainstTransId.
 */
using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPAgainstTransId
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public AccERPAgainstTransId(int position, string address)
        {
            // The column name comes from AccERPColNames in this namespace, while the table and
            // storage column come from the fi enums; no caption is set.
            colData = new TransColumnPropertiesData
            {
                ColumnName = Transactions.AccERPColNames.AgainstTransId.ToString(),
                DataType = fi.FDataTypes.Text.ToString(),
                TableName=fi.FTables.AccRTransHeader.ToString(),
                TableColumnName=fi.FTableColumns.AgainstTransId.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                IsReadOnly = true,
            }; 
        }

        #endregion
    }
}
