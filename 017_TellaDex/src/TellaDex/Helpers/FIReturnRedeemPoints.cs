/*
 * Describes a hidden, read-only return-side column captioned Ret Redeem Points, tagged with the
 * Loyalty version and set with no popup flag.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace TellaDex.Helpers
{
    public struct FIReturnRedeemPoints
    {
        public TransColumnPropertiesData colData;

        public FIReturnRedeemPoints(int position, string address)
        {
            // The name is the literal LAvailPoints and the value maps to MDetailsNum of
            // Trn_Master_Details, matching FILoyalityPoints, so both point at one stored field.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = "LAvailPoints".ToString(),
                DataType = FDataTypes.Numeric_Double.ToString(),

                // Popup Attributes
                TableName = FTables.Trn_Master_Details.ToString(),
                TableColumnName = FTableColumns.MDetailsNum.ToString(),
                Position = position,
                Address = address,
                Caption = "Ret Redeem Points",
                IsHidden = true,
                Version = Convert.ToInt32(FVersion.Loyalty),

                // Return Attributes
                IsReadOnly = true
            };
        }
    }
}
