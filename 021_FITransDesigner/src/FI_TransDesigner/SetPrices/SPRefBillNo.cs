using CalveRel.Constants;
using CalroVio.Enums;

namespace FI_TransDesigner.SetPrices
{
    public struct SPRefBillNo
    {
        public TransColumnPropertiesData colData;

        public SPRefBillNo(int position, string address)
        {
            // Hidden text box saved to the RefBillNo field of the header table FHeader, one value
            // per entry. The mapping is already set, so showing it only needs IsHidden changed.
            colData = new TransColumnPropertiesData()
            {
                ColumnName=SetPricesCols.RefBillNo.ToString (),
                Caption="Ref Bill No",
                DataType=FDataTypes.textBox.ToString (),
                Position=position,
                Address=address, 
                Width=150,
                TableName=FTables.FHeader.ToString(),
                TableColumnName=FCols.RefBillNo.ToString(),
                IsHidden=true,
            };
        }
    }
}
