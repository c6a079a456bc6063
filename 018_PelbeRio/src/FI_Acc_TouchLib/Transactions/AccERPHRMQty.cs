/*
 * Builds a required, 110-wide inventory-quantity column captioned RM Qty. The constructor fills
 * colData from position and address.
 */
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPHRMQty
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPHRMQty(int position, string address)
        {
            // It carries no read-only flag and no table binding, unlike AccERPRMQty, which is
            // read-only and stored in StockTrans.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.HRMQty.ToString(),
                DataType = FDataTypes.InvQty.ToString(),
                Position = position,
                Address = address,
                Caption = "RM Qty",
                IsRequired = true,
                Width = 110,

            };
        }

    }
}
