/*
 * Describes a hidden button with the same column name, other tab and tooltip as FIBillsAdjustment,
 * but without its Loyalty version tag, background or ref overload.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace TellaDex.Helpers
{
    public struct FISearchPanel
    {
        public TransColumnPropertiesData colData;

        public FISearchPanel(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.BillsAdjustment.ToString(),
                DataType = FDataTypes.Button.ToString(),
                OtherTabId = Convert.ToInt32(FOtherTabs.BillsAdjustment),
                Position = position,
                Address = address,

                ToolTip = "Bills Adjustment",
                IsHidden = true
            };
        }
    }
}
