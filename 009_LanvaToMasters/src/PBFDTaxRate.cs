/*
 * Describes the required Combo column "Tax Rate" in the MstTaxes table, whose choices come from
 * the TaxRateId master type.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct PBFDTaxRate
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PBFDTaxRate(int position,string address)
        {
            // As with PBFDTaxClass, ColumnName is TaxRate while TableColumnName is
            // MstTableColumnNames.TaxRateId. Unlike Tax Class, no duplicate validation is set.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.TaxRate.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                TableName = MstTableNames.MstTaxes.ToString(),
                TableColumnName = MstTableColumnNames.TaxRateId.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = System.Convert.ToInt64(CalroVio.Enums.MstTypeId.TaxRateId) },
                Caption = "Tax Rate",
                IsRequired = true,
                Position = position,
                Address = address,
                Width = 150
            };
        }
        #endregion
    }
}
