/*
 * Defines a hidden numeric column captioned Disc Rate Value, 150 wide, bound to DiscRateValue in
 * FI_Trans_SetPricesHeader.
 */
using CalveRel.Constants;
using CalroVio.Enums;

namespace FI_TransDesigner.SetPrices
{
    public struct SPDiscRateValue
    {
        public TransColumnPropertiesData colData;

        public SPDiscRateValue(int position, string address)
        {
            // Its table is named through SetpriceTables rather than FTables, as with the other
            // modifier and value columns of that header table.
            colData = new TransColumnPropertiesData()
            {
                ColumnName=SetPricesCols.DiscRateValue.ToString(),
                Caption = "Disc Rate Value",
                DataType=FDataTypes.numeric.ToString (),
                Position=position,
                Address=address, 
                Width=150,
                IsHidden=true,
                TableName=SetpriceTables.FI_Trans_SetPricesHeader.ToString(),
                TableColumnName=SetPricesCols.DiscRateValue.ToString()
            };
        }
    }
}
