/*
 * Builds a read-only String column captioned Customer for the customer's name. The constructor
 * fills colData from position and address.
 */
using System;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPCustName
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPCustName(int position, string address)
        {
            // IsHidden is set false explicitly, so the name is displayed but cannot be edited.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.CustName.ToString(),
                DataType = CalroVio.Enums.FDataTypes.String.ToString(),
                Caption = "Customer",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden=false,
            };
        }

    }
}
