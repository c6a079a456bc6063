/*
 * Builds the CGST input account column, then lets ZRAHelper adjust it once the initializer has set
 * every property. The column starts required and hidden. When ZRAValidation returns true, it stays
 * hidden and stops being required; otherwise it is left as built.
 */
using System;
using CalroVio.Enums;
using CalveRel.Constants;
namespace TellaDex.Helpers
{
    /// <summary>
    /// Grid column definition for the CGST input account, shown as a popup row lookup over account
    /// ledgers and stored in FSecHeader.
    /// </summary>
    public struct FICGSTInAccount
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The column takes the current position and the caller's counter moves on by one, so 7
        /// gives a column at 7 and a counter of 8.
        /// </summary>
        public FICGSTInAccount(ref int position, string address) : this(position++, address)
        {
        }

        public FICGSTInAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.CGST_IN_ACCOUNT.ToString(),
                DataType = FDataTypes.MST_ROW.ToString(),
                Caption = "CGST A/C",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.ACCOUNT_LEDGER) },
                TableName = FTables.FSecHeader.ToString(),
                TableColumnName = FTableColumns.CGSTAccId.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                EditCatogery = EditCatogery.Name.ToString(),
                Version = Convert.ToInt32(FVersion.Rev_17_3),
                IsPopupColumn = true,
                IsHidden = true
            };

            #region - ZRA Validation
            // A new ZRAHelper is created for every column built, so ZRAValidation runs once per
            // construction.
            ZRAHelper ZRAHelper = new ZRAHelper();
            if (ZRAHelper.ZRAValidation())
            {
                // IsHidden is already true from the initializer, so the branch's only effective
                // change is clearing IsRequired.
                colData.IsHidden = true;
                colData.IsRequired = false;
            }
            #endregion
        }
    }
}
