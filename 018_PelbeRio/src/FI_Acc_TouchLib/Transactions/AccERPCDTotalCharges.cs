/*
 * Builds a hidden, read-only Amount column captioned Total Charges. The constructor fills colData
 * from position and address and binds it to no table column.
 */
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPCDTotalCharges
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPCDTotalCharges(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.CDTotalCharges.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                Caption="Total Charges",
                IsHidden=true,
                IsReadOnly=true
            };
        }

    }
}
