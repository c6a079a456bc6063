/*
 * Builds the descriptor for the Barcode text column, which is visible and 190 wide.
 * DisableEnterKey is set on it, as it is on the Add button and on the product code column.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct FProductBarcode
    {
        public TransColumnPropertiesData colData;

        public FProductBarcode(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ProductBarcode.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Barcode",
                Position = position,
                Address = address,
                Width = 190,

                DisableEnterKey = true
            };
            
        }
    }
}
