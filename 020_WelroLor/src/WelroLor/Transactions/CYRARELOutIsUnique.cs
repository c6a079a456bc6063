/*
 * Defines a hidden yes/no column captioned "Is Unique" for the STRGFOutIsUnique field. Unlike the
 * sibling barcode columns, it sets no width and no read-only flag.
 */
using CalveRel.Constants;
using CalroVio.Enums;

namespace WelroLor.Transactions
{
    public struct CYRARELOutIsUnique
    {
        public TransColumnPropertiesData colData;
        public CYRARELOutIsUnique(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.STRGFOutIsUnique.ToString(),
                Caption = "Is Unique",
                DataType = FDataTypes.yesNo.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,

            };
        }
    }
}
