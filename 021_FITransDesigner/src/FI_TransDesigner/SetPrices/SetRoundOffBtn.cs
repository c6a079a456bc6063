/*
 * Defines a button column captioned Set Round Off, 150 wide, from the caller's position and
 * address.
 */
using CalveRel.Constants;
using CalroVio.Enums;

namespace FI_TransDesigner.SetPrices
{
    public struct SetRoundOffBtn
    {
        public TransColumnPropertiesData colData;

        public SetRoundOffBtn(int position, string address)
        {
            // Like SetPricesButton, it sets no table mapping and leaves IsHidden and IsReadOnly
            // unset.
            colData = new TransColumnPropertiesData()
            {
                ColumnName=SetPricesCols.SetRoundOffbtn.ToString (),
                Caption = "Set Round Off",
                DataType=FDataTypes.button.ToString (),
                Position=position,
                Address=address, 
                Width=150
            };
        }
    }
}
