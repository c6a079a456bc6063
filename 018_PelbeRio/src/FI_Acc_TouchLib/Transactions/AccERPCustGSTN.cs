/*
 * Builds a hidden String column captioned GSTN for the customer. The constructor fills colData
 * from position and address and gives it no table binding.
 */
using CalroVio.Enums;
using System;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPCustGSTN
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPCustGSTN(int position, string address)
        {
            // The file imports CalroVio.Enums but still writes FDataTypes with its full name.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.CustGSTN.ToString(),
                DataType = CalroVio.Enums.FDataTypes.String.ToString(),
                Caption = "GSTN",
                Position = position,
                Address = address,
                IsHidden=true
            };
        }

    }
}
