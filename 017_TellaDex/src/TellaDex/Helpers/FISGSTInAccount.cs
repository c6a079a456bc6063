/*
 * Builds the SGST input account column, required and hidden. Unlike the CGST, IGST and cess
 * columns, it is shown when ZRAHelper.ZRAValidation returns true. In that case its caption becomes
 * VAT A/C and it stays required.
 */
using System;
using CalroVio.Enums;
using CalveRel.Constants;
namespace TellaDex.Helpers
{
    public struct FISGSTInAccount
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// position++ gives the column the current value and leaves the caller's counter one
        /// higher.
        /// </summary>
        public FISGSTInAccount(ref int position, string address) : this(position++, address)
        {
        }

        public FISGSTInAccount(int position, string address)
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
                // Setting IsHidden to false and renaming the caption is the whole effect of the
                // check; IsRequired keeps its true value.
                colData.IsHidden = false;
                colData.Caption = "VAT A/C";

            }
            #endregion
        }
    }
}
