/*
 * Describes a read-only column captioned "Instrument Date" whose data type is String rather than
 * Date, so its value is held as text.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows;
using System.Windows.Controls;
using System;

namespace GalveFen.Transactions
{
    public struct BRSBInstrumentDate
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Takes only a position and an address; no table mapping is set, so the column description
        /// is read-only and unbound.
        /// </summary>
        public BRSBInstrumentDate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FinColNames.InstrumentDate.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption="Instrument Date",
                Width=100,
                IsReadOnly=true
            };
        }
    }
}
