/*
 * Defines a base unit column named from FCols.BaseUnitId. It uses the Text data type yet points at
 * the MstBaseUnit master group, and it has no table mapping. AccUnitId draws its Unit combobox
 * from the same group.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using System;

namespace SyvoDex.Transactions
{
    public struct FIBaseUnit
    {
        public TransColumnPropertiesData colData;
        public FIBaseUnit(int position, string address)
        {
            // Hidden and read-only here.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.BaseUnitId.ToString(),
                DataType = FDataTypes.Text.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.MstBaseUnit)
                },
                Position = position,
                Address = address,
                Caption = "Base Unit",
                IsHidden = true,
                IsReadOnly=true
            };         
        }
    }
}
