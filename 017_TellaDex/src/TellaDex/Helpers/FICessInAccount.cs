/*
 * Builds the cess input account column, a required, hidden popup tied to the CessAccId field of
 * FSecHeader, then checks ZRAHelper once after the initializer. When ZRAValidation returns true
 * the column stays hidden but is no longer required; otherwise it is left as built.
 */
using System;
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Grid column definition for the cess input account, a popup lookup over account ledgers
    /// stored in FSecHeader.
    /// </summary>
    public struct FICessInAccount
    {
        public TransColumnPropertiesData colData;
        public FICessInAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.CessInAccount.ToString(),
                DataType = FDataTypes.MST_ROW.ToString(),
                Caption = "Cess A/C",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.ACCOUNT_LEDGER) },
                TableName = FTables.FSecHeader.ToString(),
                TableColumnName = FTableColumns.CessAccId.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                EditCatogery = EditCatogery.Name.ToString(),
                Version = Convert.ToInt32(FVersion.Rev_17_3),
                IsPopupColumn = true,
                IsHidden = true
            };

            #region - ZRA Validation
            // The helper is created fresh for each column, so the check runs every time this
            // constructor does.
            ZRAHelper ZRAHelper = new ZRAHelper();

            if (ZRAHelper.ZRAValidation())
            {
                // Hidden was already true, so clearing IsRequired is the effective change.
                colData.IsHidden = true;
                colData.IsRequired = false;
            }
            #endregion

        }
    }
}
