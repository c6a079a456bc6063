/*
 * Defines a hidden numeric column captioned New Disc Rate, 150 wide, bound to DiscRate in
 * FI_Trans_VouchersSummary.
 */
using CalveRel.Constants;
using CalroVio.Enums;

namespace FI_TransDesigner.SetPrices
{
    public struct SPBNewDiscRate
    {
        public TransColumnPropertiesData colData;

        public SPBNewDiscRate(int position,string address)
        {
            // It binds the same table column as SPBCurrentDiscRate; the difference is that
            // IsReadOnly is not set here.
            colData = new TransColumnPropertiesData
            {
                ColumnName=SetPricesCols.NewDiscRate.ToString(),
                Caption="New Disc Rate",
                DataType=FDataTypes.numeric.ToString(),
                Position=position,
                Address=address, 
                Width=150,
                IsHidden=true,
                TableName=FTables.FI_Trans_VouchersSummary.ToString(),
                TableColumnName=FCols.DiscRate.ToString()
            };
        }
    }
}
