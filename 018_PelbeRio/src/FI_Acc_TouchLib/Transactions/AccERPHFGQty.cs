/*
 * Builds a required, 110-wide inventory-quantity column captioned FG Qty. The constructor fills
 * colData from position and address.
 */
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPHFGQty
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPHFGQty(int position, string address)
        {
            // It carries no read-only flag and no table binding, unlike AccERPFGQty, which is
            // read-only and stored in StockTrans.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.HFGQty.ToString(),
                DataType = FDataTypes.InvQty.ToString(),
                Position = position,
                Address = address,
                Caption = "FG Qty",
                IsRequired = true,
                Width = 110,
                
            };
        }

    }
}
