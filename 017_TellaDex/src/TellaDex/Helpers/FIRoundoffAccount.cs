/*
 * Defines the hidden, read-only Roundoff account column stored in RoundoffAccId of FSecHeader. Its
 * column name is RoundOffAcCaption, and its lookup group is ACCOUNT_GROUP rather than the
 * ACCOUNT_LEDGER group used by the tax account columns. No ZRA check applies to it.
 */
using System;
using CalroVio.Enums;
using CalveRel.Constants;
namespace TellaDex.Helpers
{
    public struct FIRoundoffAccount
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The column gets the current position; the caller's counter then goes up by one.
        /// </summary>
        public FIRoundoffAccount(ref int position, string address) : this(position++, address)
        {
        }

        public FIRoundoffAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.RoundOffAcCaption.ToString(),
                DataType = FDataTypes.MST_ROW.ToString(),
                Caption = "Roundoff A/C",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.ACCOUNT_GROUP) },
                TableName = FTables.FSecHeader.ToString(),
                TableColumnName = FTableColumns.RoundoffAccId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Name.ToString(),
                IsReadOnly = true,
                IsPopupColumn = true,
                Version = Convert.ToInt32(FVersion.Rev_17_3),
                IsHidden = true
            };
        }
    }
}
