/*
 * Defines a read-only numeric column captioned Current Unit Rate, bound to UnitRate in
 * FI_Trans_VouchersSummary.
 */
using CalveRel.Constants;
using CalroVio.Enums;

namespace FI_TransDesigner.SetPrices
{
    public struct SPBCurrentUnitRate
    {
        public TransColumnPropertiesData colData;

        public SPBCurrentUnitRate(int position,string address)
        {
            // IsHidden is not set, unlike the current disc rate and MRP columns, and
            // SPBNewUnitRate binds the same table column without IsReadOnly.
            colData = new TransColumnPropertiesData
            {
                ColumnName=SetPricesCols.CurrentUnitRate.ToString(),
                Caption="Current Unit Rate",
                DataType=FDataTypes.numeric.ToString(),
                Position=position,
                Address=address, 
                Width=150,
                IsReadOnly=true,
                TableName=FTables.FI_Trans_VouchersSummary.ToString(),
                TableColumnName=FCols.UnitRate.ToString()
            };
        }
    }
}
