/*
 * Builds a hidden, read-only Amount column captioned Payments. The constructor fills colData from
 * position and address.
 */
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPPayments
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPPayments(int position, string address)
        {
            // The name comes from FCols rather than AccERPColNames, and there is no table binding.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = FCols.Payments.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                Caption="Payments",
                IsHidden=true,
                IsReadOnly=true
            };
        }

    }
}
