/*
 * Builds a hidden, read-only Amount column captioned Charges. The constructor fills colData from
 * position and address and sets no table binding.
 */
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPCDCharges
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPCDCharges(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.CDCharges.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                Caption="Charges",
                IsHidden=true,
                IsReadOnly=true
            };
        }

    }
}
