/*
 * Defines the Executive column, a master combo over the EXECUTIVE group bound to the ExecutiveId
 * field of FHeader and flagged as a popup column.
 */
using System;
using CalroVio.Enums;
using CalveRel.Constants;
namespace TellaDex.Helpers
{
    public struct FIExecutive
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The column takes the current position, and the caller's counter then rises by one.
        /// </summary>
        public FIExecutive(ref int position, string address) : this(position++, address)
        {
        }

        public FIExecutive(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Executive.ToString(),
                Caption = "Executive",
                DataType = FDataTypes.MST_CMB.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.EXECUTIVE) },
                TableName = FTables.FHeader.ToString(),
                TableColumnName = FTableColumns.ExecutiveId.ToString(),
                Position = position,
                Address = address,
                IsPopupColumn = true
            };
        }
    }
}
