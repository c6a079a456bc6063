/*
 * Describes the SGST account column as a child-part field captioned SGST A/C, edited as a Normal
 * field and built the same way as the CGST and IGST account columns.
 */
using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    /// <summary>
    /// Required, hidden SGST ledger account from the TaxableMaster master group, stored as
    /// SGSTAccId in AccHeader.
    /// </summary>
    public struct AccSGSTAccount
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public AccSGSTAccount(int position, string address)
        {
            // Convert.ToInt64 turns TaxableMaster into its numeric value, so this column's
            // MstTypeGroup.Id equals the one set by the CGST and IGST account columns.
            colData = new TransColumnPropertiesData
            {
                ColumnName = fi.FCols.SGSTAccId.ToString(),
                DataType = fi.FDataTypes.ChildPart.ToString(),
                Caption="SGST A/C",
                MstTypeGroup = new MstType { Id = System.Convert.ToInt64(fi.MstTypeGroups.TaxableMaster) },
                TableName = fi.FTables.AccHeader.ToString(),
                TableColumnName = fi.FTableColumns.SGSTAccId.ToString(),
                Position = position,
                Address = address,
                IsRequired=true,
                IsHidden=true,
                EditCatogery=fi.EditCatogery.Normal.ToString()
            };
        }

        #endregion
    }
}
