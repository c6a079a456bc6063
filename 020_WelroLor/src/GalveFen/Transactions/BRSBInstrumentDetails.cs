/*
 * Read-only String column captioned "Instrument Details", 100 wide, with no table or stored column
 * mapping.
 */
using CalroVio.Enums;
using System.Windows;
using System.Windows.Controls;
using CalveRel.Constants;
using System;

namespace GalveFen.Transactions
{
    public struct BRSBInstrumentDetails
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Position and address are passed through from the caller and every other property is
        /// fixed, so all instances differ only in those two values.
        /// </summary>
        public BRSBInstrumentDetails(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FinColNames.InstrumentDetails.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Instrument Details",
                Width=100,
                IsReadOnly=true
            };
        }
    }
}
