/*
 * Builds the IGST input account column the same way as the CGST and cess ones: required, hidden
 * and tagged Rev_17_3, then passed through ZRAHelper. A true ZRAValidation result leaves it hidden
 * and makes it optional, while a false one keeps it required.
 */
using System;
using CalroVio.Enums;
using CalveRel.Constants;
namespace TellaDex.Helpers
{
    /// <summary>
    /// Grid column definition for the IGST input account, a popup ledger lookup stored in
    /// FSecHeader.
    /// </summary>
    public struct FIIGSTInAccount
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// position++ passes the old value, so a counter at 10 gives a column at 10 and leaves the
        /// counter at 11.
        /// </summary>
        public FIIGSTInAccount(ref int position, string address) : this(position++, address)
        {
        }

        public FIIGSTInAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.IGST_IN_ACCOUNT.ToString(),
                DataType = FDataTypes.MST_ROW.ToString(),
                Caption = "IGST A/C",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.ACCOUNT_LEDGER) },
                TableName = FTables.FSecHeader.ToString(),
                TableColumnName = FTableColumns.IGSTAccId.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                EditCatogery = EditCatogery.Name.ToString(),
                Version = Convert.ToInt32(FVersion.Rev_17_3),
                IsPopupColumn = true,
                IsHidden = true
            };

            #region - ZRA Validation
            // The helper is made per construction, so every column built reruns the check.
            ZRAHelper ZRAHelper = new ZRAHelper();

            if (ZRAHelper.ZRAValidation())
            {
                // IsHidden is already true here; the change that matters is IsRequired set to
                // false.
                colData.IsHidden = true;
                colData.IsRequired = false;

            }
            #endregion
        }
    }
}
