/*
 * Defines a combo-box column over RoundoffNewURate, 150 wide, with IsHidden left unset.
 */
using CalveRel.Constants;
using CalroVio.Enums;

namespace FI_TransDesigner.SetPrices
{
    public struct SPRoundOfNewUnitRate
    {
        public TransColumnPropertiesData colData;

        public SPRoundOfNewUnitRate(int position, string address)
        {
            // It has the same shape as SPRoundOfNewMRP: no table mapping and no combo items in
            // this initializer.
            colData = new TransColumnPropertiesData()
            {
                ColumnName=SetPricesCols.RoundoffNewURate.ToString(),
                Caption = "Roundoff New Uint Rate",
                DataType=FDataTypes.comboBox.ToString (),
                Position=position,
                Address=address, 
                Width=150
            };
        }
    }
}
