/*
 * Defines the required Integer column "Rate" on the Rate field of the MstRates table.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct PBFDRate
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PBFDRate(int position,string address)
        {
            // IsRequired is set but DuplicateValidation is not, so only the Effective From, Price
            // List and Unit columns of MstRates carry the duplicate flag.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.Rate.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                TableName = MstTableNames.MstRates.ToString(),
                TableColumnName = MstColNames.Rate.ToString(),
                Caption = "Rate",
                IsRequired = true,
                Position = position,
                Address = address,
                Width = 100
            };
        }
        #endregion
    }
}
