/*
 * Defines a combo-box column captioned Round Off New MRP, 150 wide, with IsHidden left unset.
 */
using CalveRel.Constants;
using CalroVio.Enums;

namespace FI_TransDesigner.SetPrices
{
    public struct SPRoundOfNewMRP
    {
        public TransColumnPropertiesData colData;

        public SPRoundOfNewMRP(int position, string address)
        {
            // Sets no TableName or TableColumnName, so unlike the modifier columns it names no
            // stored field.
            colData = new TransColumnPropertiesData()
            {
                ColumnName=SetPricesCols.RoundoffNewMRP.ToString(),
                Caption = "Round Off New MRP",
                DataType=FDataTypes.comboBox.ToString (),
                Position=position,
                Address=address, 
                Width=150
            };
        }
    }
}
