/*
 * Read-only String column captioned "Instrument No" with no table mapping; its settings match the
 * other BRSBInstrument columns apart from name and caption.
 */
using CalroVio.Enums;
using System.Windows;
using System.Windows.Controls;
using CalveRel.Constants;
using System;

namespace GalveFen.Transactions
{
    public struct BRSBInstrumentNo
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Only the position and address change from one instance to the next.
        /// </summary>
        public BRSBInstrumentNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FinColNames.InstrumentNo.ToString(),
                DataType = FDataTypes.String.ToString(),
            
                Position = position,
                Address = address,
                Caption="Instrument No",
                Width=100,
                IsReadOnly=true
            };
        }
    }
}
