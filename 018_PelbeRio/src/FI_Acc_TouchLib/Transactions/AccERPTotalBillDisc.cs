/*
 * Builds a hidden, read-only Amount column captioned Total Bill Disc. The constructor fills
 * colData from position and address.
 */
using CalroVio.Enums;


namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPTotalBillDisc
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPTotalBillDisc(int position, string address)
        {
            // There is no table binding, unlike Bill Disc and Bill Disc Rate, which are stored in
            // AccSalesHeader.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.TotalBillDisc.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Caption = "Total Bill Disc",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden=true,
            }; 
        }  
    }
}
