/*
 * Defines a read-only barcode column 150 wide. Its name comes from CYRARELColNames.HBarcodes
 * rather than FCols, and position and address come from the caller.
 */
using CalveRel.Constants;
using CalroVio.Enums;

namespace WelroLor.Transactions
{
    public struct RGFHHBarcodes
    {
        public TransColumnPropertiesData colData;
        public RGFHHBarcodes(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.HBarcodes.ToString(),
                DataType = FDataTypes.Barcode.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true,
            };
        }
    }
}
