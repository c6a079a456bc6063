/*
 * Describes a hidden button captioned LR for loyalty redemption, tagged with the Loyalty version
 * and drawn on a Bisque background; it has no OtherTabId, unlike the payment and adjustment
 * buttons.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;
using System.Windows.Media;

namespace TellaDex.Helpers
{
    public struct FILoyalityReedim
    {
        public TransColumnPropertiesData colData;

        public FILoyalityReedim(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.LoyalityReedim.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Caption = "LR",
                Version = Convert.ToInt32(FVersion.Loyalty),
                ToolTip = "Loyality Redumption",
                Background = Colors.Bisque.ToString()
            };
        }
    }
}
