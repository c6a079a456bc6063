/*
 * Describes a hidden button linked to the other tab given by FOtherTabs.ChargesDeductions,
 * converted to its integer value, with a Charges Deductions tooltip and a LightGreen background.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;
using System.Windows.Media;

namespace TellaDex.Helpers
{
    public struct FIChargesDeductions
    {
        public TransColumnPropertiesData colData;

        public FIChargesDeductions(int position, string address)
        {
            // Unlike the bills-adjustment button it has no version tag and no ref overload.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ChargesDeductions.ToString(),
                DataType = FDataTypes.Button.ToString(),
                OtherTabId = Convert.ToInt32(FOtherTabs.ChargesDeductions),
                Position = position,
                Address = address,

                ToolTip = "Charges Deductions",
                IsHidden = true,
                Background = Colors.LightGreen.ToString()
            };
        }
    }
}
