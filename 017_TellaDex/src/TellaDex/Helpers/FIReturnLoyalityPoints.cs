/*
 * Describes a hidden, read-only return-side points column captioned Ret Loyalty Points, tagged
 * with the Loyalty version, with no popup flag or styling.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace TellaDex.Helpers
{
    public struct FIReturnLoyalityPoints
    {
        public TransColumnPropertiesData colData;

        public FIReturnLoyalityPoints(int position, string address)
        {
            // It reuses the Points name and the MDetailsNum1 column of Trn_Master_Details, the
            // same mapping as FIRedeemPoints.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Points.ToString(),
                DataType = FDataTypes.Numeric_Double.ToString(),

                // Popup Attributes
                TableName = FTables.Trn_Master_Details.ToString(),
                TableColumnName = FTableColumns.MDetailsNum1.ToString(),
                Position = position,
                Address = address,
                Caption = "Ret Loyalty Points",
                IsHidden = true,
                Version = Convert.ToInt32(FVersion.Loyalty),

                // Return Attributes
                IsReadOnly = true
            };
        }
    }
}
