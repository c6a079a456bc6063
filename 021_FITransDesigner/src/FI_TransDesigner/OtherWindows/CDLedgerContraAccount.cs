/*
 * Describes one hidden, required grid column whose value is a whole master row rather than a
 * display name, with its position and address supplied by the caller.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Enums;

namespace FI_TransDesigner.OtherWindows
{
    /// <summary>
    /// Hidden, required column holding the contra ledger as a master. It maps to ContraAccId in
    /// FChargesDeductions.
    /// </summary>
    public struct CDLedgerContraAccount
    {
        public TransColumnPropertiesData colData;

        public CDLedgerContraAccount(int position, string address)
        {
            // The row key here is LedgerContraAccount, while TableName and TableColumnName direct
            // the saved value to ContraAccId, so the two names are not interchangeable.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.LedgerContraAccount.ToString(),
                DataType = FDataTypes.MST_ROW.ToString(),
                IsRequired = true,
                Position = position,
                Address = address,
                Caption = "Ledger ContraAccount",
                IsHidden = true,
                Width = 200,
                EditCatogery = EditCatogery._None.ToString(),

                TableName = FTables.FChargesDeductions.ToString(),
                TableColumnName = FTableColumns.ContraAccId.ToString(),
            };
        }

    }
}
