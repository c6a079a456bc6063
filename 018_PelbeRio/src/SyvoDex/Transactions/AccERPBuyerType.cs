/*
 * Builds a read-only text column named BuyerType at the caller's position and address. Unlike the
 * other columns in these files, it sets no caption, table or table column.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using System;

namespace SyvoDex.Transactions
{
    public struct AccERPBuyerType
    {
        public TransColumnPropertiesData colData;
        public AccERPBuyerType(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "BuyerType",
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                IsReadOnly=true
            };
        }
    }
}
