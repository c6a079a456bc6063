/*
 * Describes the loyalty card type as a hidden, read-only GeneralList column named after
 * FCols.LType, captioned LCard Type and tagged with the Loyalty version number, with no table
 * mapping.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace TellaDex.Helpers
{
    public struct FILCardType
    {
        public TransColumnPropertiesData colData;

        public FILCardType(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.LType.ToString(),
                DataType = FDataTypes.GeneralList.ToString(),
                Caption = "LCard Type",
                Position = position,
                Address = address,
                IsHidden = true,
                IsReadOnly = true,

                Version = Convert.ToInt32(FVersion.Loyalty)
            };
        }
    }
}
