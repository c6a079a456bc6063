/*
 * Defines a numeric column captioned New Unit Rate, 150 wide, bound to UnitRate in
 * FI_Trans_VouchersSummary.
 */
using CalveRel.Constants;
using CalroVio.Enums;

namespace FI_TransDesigner.SetPrices
{
    public struct SPBNewUnitRate
    {
        public TransColumnPropertiesData colData;

        public SPBNewUnitRate(int position, string address)
        {
            // Neither IsHidden nor IsReadOnly is set, and it shares its table column with the
            // read-only SPBCurrentUnitRate.
            colData = new TransColumnPropertiesData
            {
                ColumnName=SetPricesCols.NewUnitRate.ToString(),
                Caption="New Unit Rate",
                DataType=FDataTypes.numeric.ToString(),
                Position=position,
                Address=address, 
                Width=150,
                TableName=FTables.FI_Trans_VouchersSummary.ToString(),
                TableColumnName=FCols.UnitRate.ToString()
            };
        }
    }
}
