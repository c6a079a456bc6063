/*
 * Defines a hidden numeric column captioned New MRP, 150 wide, bound to MRP in
 * FI_Trans_VouchersSummary.
 */
using CalveRel.Constants;
using CalroVio.Enums;

namespace FI_TransDesigner.SetPrices
{
    public struct SPBNewMRP
    {
        public TransColumnPropertiesData colData;

        public SPBNewMRP(int position, string address)
        {
            // IsReadOnly is left unset; SPBCurrentMRP, its read-only counterpart, sets no table
            // mapping at all.
            colData = new TransColumnPropertiesData
            {
                ColumnName=SetPricesCols.NewMRP.ToString(),
                Caption="New MRP",
                DataType=FDataTypes.numeric.ToString(),
                Position=position,
                Address=address, 
                Width=150,
                IsHidden=true,
                TableName=FTables.FI_Trans_VouchersSummary.ToString(),
                TableColumnName=FCols.MRP.ToString()
            };
        }
    }
}
