/*
 * Describes a hidden DynamicFunction column named AccERPColNames.Ex, linked to another tab through
 * OtherTabId. Convert.ToInt32 turns the FOtherTabs.DSE enum member into its underlying number, so
 * that number, not the member name, is stored.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPExchange
    {
        public TransColumnPropertiesData colData;

        public AccERPExchange(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.Ex.ToString(),
                DataType = FDataTypes.DynamicFunction.ToString(),
                OtherTabId = Convert.ToInt32(FOtherTabs.DSE),
                Position = position,
                Address = address,
                ToolTip = "Exchange",
                IsHidden = true
            };
        }
    }
}
