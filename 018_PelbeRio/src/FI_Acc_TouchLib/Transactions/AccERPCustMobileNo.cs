/*
 * Builds a read-only String column captioned Mobile No. The constructor fills colData from
 * position and address.
 */
using System;
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPCustMobileNo
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPCustMobileNo(int position, string address)
        {
            // IsHidden is set to false explicitly, unlike the email and address columns, so this
            // field shows in the grid without being editable.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.CustMobileNo.ToString(),
                DataType = CalroVio.Enums.FDataTypes.String.ToString(),
                Caption = "Mobile No",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden=false,
            };
        }

    }
}
