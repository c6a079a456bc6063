/*
 * Builds the column definition for DNADisc, a bool column captioned "DNA Disc" and hidden. Its
 * tooltip reads "Don't Apply Discount". The caller supplies the position and tab address, and no
 * read-only flag is set here.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace WelroLor.Transactions
{
    public struct MstProductDNADisc
    {
        public TransColumnPropertiesData colData;

        public MstProductDNADisc(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = BarcodesMstEnum.DNADisc.ToString(),
                DataType = FDataTypes.BOOL.ToString(),
                Caption = "DNA Disc",
                ToolTip = "Don't Apply Discount",
                IsHidden = true,
                Position = position,
                Address = address,
                Width = 80
            };
        }
    }
}
