/*
 * Defines a button column captioned Set Prices, 150 wide, built from the position and address the
 * caller passes.
 */
using CalveRel.Constants;
using CalroVio.Enums;

namespace FI_TransDesigner.SetPrices
{
    public struct SetPricesButton
    {
        public TransColumnPropertiesData colData;

        public SetPricesButton(int position, string address)
        {
            // Only display fields are set; it names no table column.
            colData = new TransColumnPropertiesData()
            {
                ColumnName=SetPricesCols.SetPricesbtn.ToString (),
                Caption = "Set Prices",
                DataType=FDataTypes.button.ToString (),
                Position=position,
                Address=address, 
                Width=150
            };
        }
    }
}
