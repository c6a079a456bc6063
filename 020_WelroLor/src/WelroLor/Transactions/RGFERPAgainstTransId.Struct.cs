using CalroVio;
using CalveRel.Constants;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Hidden, read-only grid column that maps to the CYRAREL_ERP_AgainstTransId column of the
    /// TTrnBodyCYRAREL table, so the value is stored with each body row but never shown or typed.
    /// </summary>
    public struct RGFERPAgainstTransId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Position sets the column's order within its section, and address names the tab the
        /// column belongs to.
        /// </summary>
        public RGFERPAgainstTransId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = Enums.FCols.RGFERPAgainstTransId.ToString(),
                DataType = Enums.FDataTypes.Long.ToString(),
                TableName = Enums.FTables.TTrnBodyCYRAREL.ToString(),
                TableColumnName = Enums.FTableColumns.CYRAREL_ERP_AgainstTransId.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                IsReadOnly = true
            };
        }
    }
}
