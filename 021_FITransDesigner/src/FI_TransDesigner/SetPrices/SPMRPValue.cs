/*
 * Defines a hidden numeric column captioned MRP Value, 150 wide, bound to MRPValue in
 * FI_Trans_SetPricesHeader.
 */
using CalveRel.Constants;
using CalroVio.Enums;

namespace FI_TransDesigner.SetPrices
{
    public struct SPMRPValue
    {
        public TransColumnPropertiesData colData;

        public SPMRPValue(int position, string address)
        {
            // Its layout matches SPDiscRateValue with only the names changed, and it pairs with
            // SPMRPModifier, which binds the same header table.
            colData = new TransColumnPropertiesData()
            {
                ColumnName=SetPricesCols.MRPValue.ToString(),
                Caption = "MRP Value",
                DataType=FDataTypes.numeric.ToString (),
                Position=position,
                Address=address, 
                Width=150,
                IsHidden=true,
                TableName=SetpriceTables.FI_Trans_SetPricesHeader.ToString(),
                TableColumnName=SetPricesCols.MRPValue.ToString(),
            };
        }
    }
}
