/*
 * Defines a hidden combo-box column captioned MRP Modifier, 150 wide, bound to MRPModifier in
 * FI_Trans_SetPricesHeader.
 */
using CalveRel.Constants;
using CalroVio.Enums;

namespace FI_TransDesigner.SetPrices
{
    public struct SPMRPModifier
    {
        public TransColumnPropertiesData colData;

        public SPMRPModifier(int position, string address)
        {
            // It mirrors SPDiscRateModifier; SPMRPValue supplies the matching numeric column in
            // the same header table.
            colData = new TransColumnPropertiesData()
            {
                ColumnName=SetPricesCols.MRPModifier.ToString(),
                Caption = "MRP Modifier",
                DataType=FDataTypes.comboBox.ToString (),
                Position=position,
                Address=address, 
                Width=150,
                IsHidden=true,
                TableName=SetpriceTables.FI_Trans_SetPricesHeader.ToString (),
                TableColumnName=SetPricesCols.MRPModifier.ToString(),
            };
        }
    }
}
