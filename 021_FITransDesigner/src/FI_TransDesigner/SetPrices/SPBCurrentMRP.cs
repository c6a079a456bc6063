/*
 * Defines a hidden, read-only numeric column captioned Current MRP, 150 wide.
 */
using CalveRel.Constants;
using CalroVio.Enums;

namespace FI_TransDesigner.SetPrices
{
    public struct SPBCurrentMRP
    {
        public TransColumnPropertiesData colData;

        public SPBCurrentMRP(int position, string address)
        {
            // No TableName or TableColumnName is set here, unlike SPBNewMRP, which binds MRP in
            // FI_Trans_VouchersSummary.
            colData = new TransColumnPropertiesData
            {
                ColumnName=SetPricesCols.CurrentMRP.ToString(),
                Caption="Current MRP",
                DataType=FDataTypes.numeric.ToString(),
                Position=position,
                Address=address, 
                Width=150,
                IsReadOnly=true,
                IsHidden =true
            };
        }
    }
}
