/*
 * Builds the column metadata for the discount rate field of the MstRates table. The field is typed
 * Integer and captioned "Discount Rate", at the position and address the caller passes.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct PBFDDiscountRate
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PBFDDiscountRate(int position,string address)
        {
            // Position and address are stored unchanged, with no check on them here; ColumnName
            // and TableColumnName are both DiscRate.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.DiscRate.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                TableName = MstTableNames.MstRates.ToString(),
                TableColumnName = MstColNames.DiscRate.ToString(),
                Caption = "Discount Rate",
                Position = position,
                Address = address,
                Width = 100
            };
        }
        #endregion
    }
}
