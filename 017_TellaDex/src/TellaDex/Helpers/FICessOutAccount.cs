/*
 * Builds the cess output account column with the same column name, CessInAccount, and the same
 * CessAccId field of FSecHeader as the input column, so both point at one stored value. When
 * ZRAHelper.ZRAValidation returns true, IsRequired is cleared and the column stays hidden.
 */
using System;
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct FICessOutAccount
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Only a plain position overload exists, so a caller using a ref counter must advance it
        /// itself.
        /// </summary>
        public FICessOutAccount(int position, string address)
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
                Version = Convert.ToInt32(FVersion.Rev_17_3),
                EditCatogery = EditCatogery.Name.ToString(),
                IsPopupColumn = true,
                IsHidden = true
            };

            #region - ZRA Validation
            ZRAHelper ZRAHelper = new ZRAHelper();

            if (ZRAHelper.ZRAValidation())
            {
                colData.IsHidden = true;
                colData.IsRequired = false;

            }
            #endregion

        }
    }
}
