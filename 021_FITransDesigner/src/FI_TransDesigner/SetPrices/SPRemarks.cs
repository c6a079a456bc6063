using CalveRel.Constants;
using CalroVio.Enums;

namespace FI_TransDesigner.SetPrices
{
    public struct SPRemarks
    {
        public TransColumnPropertiesData colData;

        public SPRemarks(int position,string address)
        {
            // Visible text box saved to the Remarks field of the header table FHeader, so the
            // entry holds one remark rather than one per product row.
            colData = new TransColumnPropertiesData
            {
                ColumnName=SetPricesCols.Remarks.ToString(),
                Caption = "Remarks",
                DataType=FDataTypes.textBox.ToString(),
                Position=position,
                Address=address,
                Width=150,
                TableName=FTables.FHeader.ToString(),
                TableColumnName=FCols.Remarks.ToString()
            };
        }
    }
}
