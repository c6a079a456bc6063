/*
 * Describes a read-only double column captioned Adjusted, tagged with the integer value of
 * FVersion.Loyalty and flagged as a popup column.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace TellaDex.Helpers
{
    public struct FIAdjusted
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Uses the caller's position, then advances it: with position 5 the column sits at 5 and
        /// the caller's variable becomes 6, so consecutive calls lay columns out in order.
        /// </summary>
        public FIAdjusted(ref int position, string address) : this(position++, address)
        {
        }

        public FIAdjusted(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Adjusted.ToString(),
                DataType = FDataTypes.Numeric_Double.ToString(),
                Caption = "Adjusted",
                IsReadOnly = true,
                Position = position,
                Address = address,

                Version = Convert.ToInt32(FVersion.Loyalty),

                IsPopupColumn = true
            };
        }
    }
}
