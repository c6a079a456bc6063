/*
 * Defines a hidden, read-only, barcode-typed column 250 wide for the OutBarcodeId field. The
 * caller passes its grid position and section address, then reads colData to add it to a section.
 */
using CalveRel.Constants;
using CalroVio.Enums;

namespace WelroLor.Transactions
{
public   struct CYRARELOutBarcodeId
    {
        public TransColumnPropertiesData colData;
        public CYRARELOutBarcodeId(int position , string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName =  FCols.OutBarcodeId.ToString(),
                DataType = FDataTypes.Barcode.ToString(),
                Width=250,
                Position = position,
                Address = address,
                IsReadOnly=true,
                IsHidden=true
            };
        }
    }
}
