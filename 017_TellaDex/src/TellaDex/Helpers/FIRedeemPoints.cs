/*
 * Describes the hidden, read-only redeem points column, shown bold at size 14 on a SandyBrown
 * background and tagged with the Loyalty version.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;
using System.Windows.Media;

namespace TellaDex.Helpers
{
    public struct FIRedeemPoints
    {
        public TransColumnPropertiesData colData;

        public FIRedeemPoints(int position, string address)
        {
            // Maps to MDetailsNum1 of Trn_Master_Details under the name Points, the same name and
            // column that FIReturnLoyalityPoints uses, so the two describe one stored value.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Points.ToString(),
                DataType = FDataTypes.Numeric_Double.ToString(),

                // Popup Attributes
                TableName = FTables.Trn_Master_Details.ToString(),
                TableColumnName = FTableColumns.MDetailsNum1.ToString(),

                Position = position,
                Address = address,
                Caption = "Redeem Points",
                IsHidden = true,
                IsReadOnly = true,
                Version = Convert.ToInt32(FVersion.Loyalty),
                IsPopupColumn = true,
                Background = Colors.SandyBrown.ToString(),
                FontSize = 14,
                FontWeight = "Bold"
            };
        }

    }
}
