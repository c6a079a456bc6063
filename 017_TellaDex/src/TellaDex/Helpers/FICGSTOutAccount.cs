/*
 * Creates the output CGST account column with the same settings as the input one, a required,
 * hidden popup lookup over ACCOUNT_LEDGER. It relaxes the column when ZRAHelper.ZRAValidation
 * returns true. Unlike the input column it has no ref overload, so callers pass the position
 * directly.
 */
using System;
using CalroVio.Enums;
using CalveRel.Constants;
namespace TellaDex.Helpers
{
    /// <summary>
    /// Output-side CGST column; it reuses the input column name and table column, so both write the
    /// same field of FSecHeader.
    /// </summary>
    public struct FICGSTOutAccount
    {
        public TransColumnPropertiesData colData;
        public FICGSTOutAccount(int position, string address)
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
            ZRAHelper ZRAHelper = new ZRAHelper();

            // Under this check the column keeps IsHidden true, which it already had, so the net
            // change is IsRequired going from true to false.
            if (ZRAHelper.ZRAValidation())
            {
                colData.IsHidden = true;
                colData.IsRequired = false;

            }
            #endregion
        }
    }
}
