/*
 * Describes the hidden, read-only loyalty points column, shown bold at size 14 on an OrangeRed
 * background and tagged with the Loyalty version.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;
using System.Windows.Media;

namespace TellaDex.Helpers
{
    public struct FILoyalityPoints
    {
        public TransColumnPropertiesData colData;

        public FILoyalityPoints(int position, string address)
        {
            // Its value maps to MDetailsNum of Trn_Master_Details; FIReturnRedeemPoints maps that
            // same column under the same LAvailPoints name, while the redeem columns use
            // MDetailsNum1.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.LAvailPoints.ToString(),
                DataType = FDataTypes.Numeric_Double.ToString(),

                // Popup Attributes
                TableName = FTables.Trn_Master_Details.ToString(),
                TableColumnName = FTableColumns.MDetailsNum.ToString(),

                Position = position,
                Address = address,
                Caption = "Loyalty Points",
                IsHidden = true,
                IsReadOnly = true,
                Version = Convert.ToInt32(FVersion.Loyalty),
                IsPopupColumn = true,
                Background = Colors.OrangeRed.ToString(),
                FontSize = 14,
                FontWeight = "Bold"
            };
        }
    }
}
