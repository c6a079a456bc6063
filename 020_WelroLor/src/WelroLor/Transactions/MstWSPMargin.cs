/*
 * Builds the column definition for WSPMargin, a double column captioned "WSP Margin" and 150 wide.
 * The caller supplies the position and tab address, and the isReadonly argument sets whether the
 * column is read-only.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace WelroLor.Transactions
{
    public struct MstWSPMargin
    {
        public TransColumnPropertiesData colData;

        public MstWSPMargin(int position,string address,bool isReadonly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = BarcodesMstEnum.WSPMargin.ToString(),
                DataType = FDataTypes.DOUBLE.ToString(),
                Position = position,
                Address = address,
                Caption = "WSP Margin",
                Width = 150,
                IsReadOnly = isReadonly
            };
        }
    }
}
