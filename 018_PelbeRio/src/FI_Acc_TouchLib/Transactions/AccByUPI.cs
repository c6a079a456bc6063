/*
 * Builds a hidden Boolean by-UPI column descriptor. colData is the only state the struct keeps,
 * and the constructor sets it from position and address.
 */
using CalroVio.Enums;
using System;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccByUPI
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccByUPI(int position, string address)
        {
            // The edit category is stored as the AccClosed member name, the same value the by-card
            // and by-UPI2 flags use.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = CalroVio.Enums.FCols.ByUPI.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip="By UPI",
                EditCatogery=EditCatogery.AccClosed.ToString(),
            };
        }
    }

}
