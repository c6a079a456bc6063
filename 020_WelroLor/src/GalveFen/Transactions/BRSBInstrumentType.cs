/*
 * Read-only String column captioned "Instrument Type", 100 wide, typed as plain text rather than
 * with a master-type group like the Status columns.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows;
using System.Windows.Controls;
using System;

namespace GalveFen.Transactions
{
    public struct BRSBInstrumentType
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Without a TableName, this description maps the value to no stored column.
        /// </summary>
        public BRSBInstrumentType(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FinColNames.InstrumentType.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption="Instrument Type",
                Width=100,
                IsReadOnly=true
            };
        }
    }
}
