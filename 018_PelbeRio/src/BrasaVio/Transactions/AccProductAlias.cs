/*
 * Builds the column definition for a product alias field: a hidden string column tied to the
 * product alias type group. The caller supplies its position and address, and "Alias" is the
 * member shown from each entry.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace BrasaVio.Transactions
{
    public struct AccProductAlias
    {
        public TransColumnPropertiesData colData;

        public AccProductAlias(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.ProductAlias.ToString(),
                DataType = FDataTypes.String.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.ProductAliasTypeGroup),
                    Name = MstTypeGroups.ProductAliasTypeGroup.ToString()
                },
                Caption = "Product Alias",
                Position = position,
                Address = address,
                Width = 190,
                DisableEnterKey = true,
                DisplayMemberPath = "Alias",
                IsHidden = true,
            };
        }
    }
}
