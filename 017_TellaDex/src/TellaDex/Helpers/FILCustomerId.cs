/*
 * Describes a hidden, read-only long column under the FCols.FLedgerId name, tagged with the
 * Loyalty version and flagged as a popup column.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace TellaDex.Helpers
{
    public struct FILCustomerId
    {
        public TransColumnPropertiesData colData;

        public FILCustomerId(int position, string address)
        {
            // The value maps to the MDetails1 column of Trn_Master_Details, the same table that
            // the loyalty point columns use.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.FLedgerId.ToString(),
                DataType = FDataTypes.Numeric_Long.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,

                // Popup Attributes
                TableName = FTables.Trn_Master_Details.ToString(),
                TableColumnName = FTableColumns.MDetails1.ToString(),
                Version = Convert.ToInt32(FVersion.Loyalty),

                IsPopupColumn = true
            };
        }
    }
}
