/*
 * Builds a hidden, read-only Amount column captioned Deductions. The constructor fills colData
 * from position and address and sets no table binding.
 */
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPCDDeductions
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPCDDeductions(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.CDDeductions.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                Caption="Deductions",
                IsHidden=true,
                IsReadOnly=true
            };
        }

    }
}
