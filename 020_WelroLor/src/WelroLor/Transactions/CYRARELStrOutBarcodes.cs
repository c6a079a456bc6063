/*
 * Defines an editable barcode column 250 wide for the STROutBarcode field, with the Enter key
 * disabled. Callers take colData after construction and add it to a section's column list.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace WelroLor.Transactions
{
    public struct CYRARELStrOutBarcodes
    {
        public TransColumnPropertiesData colData;
        public CYRARELStrOutBarcodes(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.STROutBarcode.ToString(),
                DataType = FDataTypes.Barcode.ToString(),
                DisableEnterKey = true,
                Width = 250,
                Position = position,
                Address = address

            };
        }
    }
}
