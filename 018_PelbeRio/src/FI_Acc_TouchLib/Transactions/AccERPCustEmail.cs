/*
 * Builds a hidden String column captioned Email for the customer's e-mail address. The constructor
 * fills colData from position and address and gives it no table binding.
 */
using System;

namespace FI_Acc_TouchLib.Transactions
{
    /// <summary>
    /// AccERPColNames resolves from the enclosing namespace, so only FDataTypes is written with its
    /// full name.
    /// </summary>
    public struct AccERPCustEmail
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPCustEmail(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.CustEmail.ToString(),
                DataType = CalroVio.Enums.FDataTypes.String.ToString(),
                Caption = "Email",
                Position = position,
                Address = address,
                IsHidden=true
            };
        }

    }
}
