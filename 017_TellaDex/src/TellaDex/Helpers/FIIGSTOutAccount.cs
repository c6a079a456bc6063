/*
 * Creates the output IGST account column, a required, hidden popup lookup over ACCOUNT_LEDGER, and
 * after building it asks ZRAHelper whether to relax it. When ZRAValidation returns true, the
 * column is no longer required; hiding is unchanged because it was already hidden.
 */
using System;
using CalroVio.Enums;
using CalveRel.Constants;
namespace TellaDex.Helpers
{
    /// <summary>
    /// Output-side IGST column; it shares the input IGST column name and table column in
    /// FSecHeader.
    /// </summary>
    public struct FIIGSTOutAccount
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// There is no ref overload, so a caller keeping a running position must increment it
        /// separately.
        /// </summary>
        public FIIGSTOutAccount(int position, string address)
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
            ZRAHelper ZRAHelper = new ZRAHelper();

            // This check runs after the initializer, so the ZRA result overrides the IsRequired
            // set above.
            if (ZRAHelper.ZRAValidation())
            {
                colData.IsHidden = true;
                colData.IsRequired = false;
            }
            #endregion
        }
    }
}
