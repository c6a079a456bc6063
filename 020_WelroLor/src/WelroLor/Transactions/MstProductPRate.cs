/*
 * Builds the column definition for PRate, a double column captioned "PRate" and 80 wide. The
 * caller supplies the position and tab address, and this constructor sets no read-only or hidden
 * flag.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace WelroLor.Transactions
{
    public struct MstProductPRate
    {
        public TransColumnPropertiesData colData;

        public MstProductPRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = BarcodesMstEnum.PRate.ToString(),
                DataType = FDataTypes.DOUBLE.ToString(),
                Caption = "PRate",
                Position = position,
                Address = address,
                Width = 80
            };
        }
    }
}
