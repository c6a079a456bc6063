/*
 * Describes a hidden, read-only double column captioned Payments and named after FCols.PayDt,
 * tagged with the Loyalty version and flagged as a popup column, with no table mapping.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace TellaDex.Helpers
{
    public struct FIPayments
    {
        public TransColumnPropertiesData colData;

        public FIPayments(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.PayDt.ToString(),
                DataType = FDataTypes.Numeric_Double.ToString(),
                Position = position,
                Address = address,
                Caption = "Payments",


                IsHidden = true,
                Version = Convert.ToInt32(FVersion.Loyalty),
                IsReadOnly = true,

                IsPopupColumn = true
            };
        }
    }
}
