/*
 * Builds the SGST output account column with the SGST_IN_ACCOUNT column name and the SGSTAccId
 * field of FSecHeader, the same targets as the input column. It starts required and hidden; a true
 * ZRAValidation result makes it visible and captioned VAT A/C.
 */
using System;
using CalroVio.Enums;
using CalveRel.Constants;
namespace TellaDex.Helpers
{
    public struct FISGSTOutAccount
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// There is no ref overload here, so the caller passes and advances positions itself.
        /// </summary>
        public FISGSTOutAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.SGST_IN_ACCOUNT.ToString(),
                DataType = FDataTypes.MST_ROW.ToString(),
                Caption = "SGST A/C",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.ACCOUNT_LEDGER) },
                TableName = FTables.FSecHeader.ToString(),
                TableColumnName = FTableColumns.SGSTAccId.ToString(),
                Position = position,
                Address = address,
                Version = Convert.ToInt32(FVersion.Rev_17_3),
                EditCatogery = EditCatogery.Name.ToString(),
                IsRequired = true,
                IsPopupColumn = true,
                IsHidden = true
            };

            #region - ZRA Validation
            ZRAHelper ZRAHelper = new ZRAHelper();

            if (ZRAHelper.ZRAValidation())
            {
                // IsRequired is not touched, so the shown column stays required.
                colData.IsHidden = false;
                colData.Caption = "VAT A/C";
            }
            #endregion
        }
    }
}
