/*
 * Defines a hidden, read-only, barcode-typed column 250 wide for the STROutBId field. The
 * constructor fills colData from the given position and section address.
 */
using CalveRel.Constants;
using CalroVio.Enums;

namespace WelroLor.Transactions
{
    public struct CYRARELStrOutBId
    {
        public TransColumnPropertiesData colData;
        public CYRARELStrOutBId(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.STROutBId.ToString(),
                DataType = FDataTypes.Barcode.ToString(),
                Width = 250,
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }
}
