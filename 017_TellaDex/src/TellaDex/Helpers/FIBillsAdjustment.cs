/*
 * Describes a hidden button linked to the other tab given by the integer value of
 * FOtherTabs.BillsAdjustment, tagged with the Loyalty version and drawn on a LightCoral
 * background.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;
using System.Windows.Media;

namespace TellaDex.Helpers
{
    public struct FIBillsAdjustment
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Places the button at the caller's current position and increments that variable, so the
        /// next column built from the same counter gets the following slot.
        /// </summary>
        public FIBillsAdjustment(ref int position, string address) : this(position++, address)
        {
        }

        public FIBillsAdjustment(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.BillsAdjustment.ToString(),
                DataType = FDataTypes.Button.ToString(),
                OtherTabId = Convert.ToInt32(FOtherTabs.BillsAdjustment),
                Position = position,
                Address = address,
                Version = Convert.ToInt32(FVersion.Loyalty),

                ToolTip = "Bills Adjustment",
                IsHidden = true,
                Background = Colors.LightCoral.ToString()
            };
        }
    }
}
