/*
 * Defines a hidden text-box column captioned Ref Bill Date, 150 wide, bound to RefBillDate in
 * FI_Trans_VouchersHeader.
 */
using CalveRel.Constants;
using CalroVio.Enums;

namespace FI_TransDesigner.SetPrices
{
    public struct SPRefBillDate
    {
        public TransColumnPropertiesData colData;

        public SPRefBillDate(int position, string address)
        {
            // The data type is textBox rather than a date type, so the value is edited as text;
            // SPRefBillNo names its table through FTables.FHeader instead.
            colData = new TransColumnPropertiesData()
            {
                ColumnName=SetPricesCols.RefBillDate.ToString (),
                Caption="Ref Bill Date",
                DataType=FDataTypes.textBox.ToString (),
                Position=position,
                Address=address, 
                Width=150,
                TableName=FTables.FI_Trans_VouchersHeader.ToString(),
                TableColumnName=FCols.RefBillDate.ToString(),
                IsHidden=true,
            };
        }
    }
}
