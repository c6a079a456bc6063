/*
 * Builds three hidden String columns for the customer's address lines, one struct per line. The
 * structs differ only in column name and caption, and each builds its own descriptor in colData
 * from the caller's position and address.
 */
using System;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPCustAddress1
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPCustAddress1(int position, string address)
        {
            // AccERPColNames resolves from the enclosing namespace without a using directive,
            // which is why only FDataTypes needs its full CalroVio.Enums name.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.CustAddress1.ToString(),
                DataType = CalroVio.Enums.FDataTypes.String.ToString(),
                Caption = "Address1",
                Position = position,
                Address = address,
                IsHidden=true
            };
        }

    }
    public struct AccERPCustAddress2
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPCustAddress2(int position, string address)
        {
            // Second address line: the same settings as line one, with the CustAddress2 name and
            // the Address2 caption.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.CustAddress2.ToString(),
                DataType = CalroVio.Enums.FDataTypes.String.ToString(),
                Caption = "Address2",
                Position = position,
                Address = address,
                IsHidden=true
            };
        }

    }
    public struct AccERPCustAddress3
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPCustAddress3(int position, string address)
        {
            // Third address line: the same settings as the other two, with the CustAddress3 name
            // and the Address3 caption.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.CustAddress3.ToString(),
                DataType = CalroVio.Enums.FDataTypes.String.ToString(),
                Caption = "Address3",
                Position = position,
                Address = address,
                IsHidden=true
            };
        }

    }
}
