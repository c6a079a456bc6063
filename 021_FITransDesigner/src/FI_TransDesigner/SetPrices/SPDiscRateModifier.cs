/*
 * Defines a hidden combo-box column captioned Disc Rate Modifier, bound to DiscRateModifier in
 * FI_Trans_SetPricesHeader.
 */
using CalveRel.Constants;
using CalroVio.Enums;

namespace FI_TransDesigner.SetPrices
{
    public struct SPDiscRateModifier
    {
        public TransColumnPropertiesData colData;

        public SPDiscRateModifier(int position, string address)
        {
            // No combo items are set in this initializer; the paired value column is
            // SPDiscRateValue, which maps to the same header table.
            colData = new TransColumnPropertiesData()
            {
                ColumnName=SetPricesCols.DiscRateModifier.ToString(),
                Caption = "Disc Rate Modifier",
                DataType=FDataTypes.comboBox.ToString (),
                Position=position,
                Address=address, 
                Width=150,
                IsHidden=true,
                TableName=SetpriceTables.FI_Trans_SetPricesHeader.ToString(),
                TableColumnName=SetPricesCols.DiscRateModifier.ToString()
            };
        }
    }
}
