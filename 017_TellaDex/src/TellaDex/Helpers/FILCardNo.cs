/*
 * Describes the loyalty card number as a hidden, read-only textbox column tagged with the integer
 * value of FVersion.Loyalty; it sets no table mapping or popup flag.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace TellaDex.Helpers
{
    public struct FILCardNo
    {
        public TransColumnPropertiesData colData;

        public FILCardNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.FLCardNo.ToString(),
                DataType = FDataTypes.Textbox.ToString(),
                Caption = "LCard No",
                Position = position,
                Address = address,
                IsHidden = true,
                IsReadOnly = true,

                Version = Convert.ToInt32(FVersion.Loyalty)
            };
        }
    }
}
