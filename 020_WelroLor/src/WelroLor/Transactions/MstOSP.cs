/*
 * Builds the column definition for OSP, a double column captioned "OSP" and 80 wide. The caller
 * supplies the position, the tab address and whether the column is read-only, then adds colData to
 * a tab's body columns.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace WelroLor.Transactions
{
    public struct MstOSP
    {
        public TransColumnPropertiesData colData;

        public MstOSP(int position, string address, bool isReadonly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = BarcodesMstEnum.OSP.ToString(),
                DataType = FDataTypes.DOUBLE.ToString(),
                Position = position,
                Address = address,
                Caption = "OSP",
                Width = 80,
                IsReadOnly = isReadonly
            };
        }
    }
}
