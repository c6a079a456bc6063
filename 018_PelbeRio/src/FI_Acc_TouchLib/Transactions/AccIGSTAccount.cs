/*
 * Describes the IGST account column as a child-part field captioned IGST A/C, edited as a Normal
 * field and built the same way as the CGST and SGST account columns.
 */
using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    /// <summary>
    /// Required, hidden IGST ledger account from the TaxableMaster master group, stored as
    /// IGSTAccId in AccHeader.
    /// </summary>
    public struct AccIGSTAccount
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public AccIGSTAccount(int position, string address)
        {
            // All three GST account columns share one master type id, the numeric value of
            // TaxableMaster converted to long.
            colData = new TransColumnPropertiesData
            {
                ColumnName = fi.FCols.IGSTAccId.ToString(),
                DataType = fi.FDataTypes.ChildPart.ToString(),
                Caption="IGST A/C",
                MstTypeGroup = new MstType { Id = System.Convert.ToInt64(fi.MstTypeGroups.TaxableMaster) },
                TableName = fi.FTables.AccHeader.ToString(),
                TableColumnName = fi.FTableColumns.IGSTAccId.ToString(),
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
