/*
 * Builds the descriptor for a hidden Boolean by-card column. The constructor fills colData from
 * the caller's position and address, and callers read the finished descriptor from that public
 * field.
 */
using CalroVio.Enums;
using System;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccByCard
    {
        public  CalveRel.Constants.TransColumnPropertiesData colData;
        public AccByCard(int position, string address)
        {
            // Enum values such as FCols.ByCard become their member names through ToString, so the
            // stored strings follow the enum spelling.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = CalroVio.Enums.FCols.ByCard.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                ToolTip = "By Card",
                IsHidden = true,
                EditCatogery=EditCatogery.AccClosed.ToString(),
            };
        }
    }
}
