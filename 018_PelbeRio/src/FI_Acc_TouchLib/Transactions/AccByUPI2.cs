/*
 * Builds a hidden Boolean column for a second UPI flag. It matches AccByUPI in every setting
 * except the column name and the tooltip, and the constructor builds the descriptor in colData
 * from position and address.
 */
using System;

using CalroVio.Enums;
namespace FI_Acc_TouchLib.Transactions
{
    public struct AccByUPI2
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccByUPI2(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = CalroVio.Enums.FCols.ByUPI2.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "By UPI2" ,
                EditCatogery=EditCatogery.AccClosed.ToString(),
            };
        }
    }

}
