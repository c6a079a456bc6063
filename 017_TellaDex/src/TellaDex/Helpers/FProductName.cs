/*
 * Builds the descriptor for a hidden, read-only product name column, 110 wide. It is the only
 * column here whose ColumnName is a literal path, "Product.Name", rather than an FCols value,
 * while its master type still points at the Product group.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace TellaDex.Helpers
{
    public struct FProductName
    {
        public TransColumnPropertiesData colData;

        public FProductName(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "Product.Name",
                DataType = FDataTypes.String.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.Product)
                },
                Caption = "Product",
                Position = position,
                Address = address,
                IsReadOnly=true,
                Width=110,
                IsHidden=true
            };
        }
    }
}
