/*
 * Describes the CGST account column as a child-part field captioned CGST A/C, edited as a Normal
 * field rather than through master details.
 */
using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    /// <summary>
    /// Required, hidden CGST ledger account from the TaxableMaster master group, stored as
    /// CGSTAccId in AccHeader.
    /// </summary>
    public struct AccCGSTAccount
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public AccCGSTAccount(int position, string address)
        {
            // Convert.ToInt64 turns the TaxableMaster enum member into its numeric value, which
            // becomes MstTypeGroup.Id, the master type id for this column's lookup.
            colData = new TransColumnPropertiesData
            {
                ColumnName = fi.FCols.CGSTAccId.ToString(),
                DataType = fi.FDataTypes.ChildPart.ToString(),
                Caption="CGST A/C",
                MstTypeGroup = new MstType { Id = System.Convert.ToInt64(fi.MstTypeGroups.TaxableMaster) },
                TableName=fi.FTables.AccHeader.ToString(),
                TableColumnName=fi.FTableColumns.CGSTAccId.ToString(),
                Position = position,
                Address = address,
                IsHidden=true,
                IsRequired=true,
                EditCatogery=fi.EditCatogery.Normal.ToString()
            };
        }

        #endregion
    }
}
