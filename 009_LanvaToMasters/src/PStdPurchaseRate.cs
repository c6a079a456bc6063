/*
 * Defines the Double column "StdPurchase Rate", bound to StdPurchaseRate in the
 * MstProductPrefernces table.
 */
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct PStdPurchaseRate
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PStdPurchaseRate(int position,string address)
        {
            // CalroVio.Enums is written in full because this file does not import it. The width is
            // fixed at 200.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.StdPurchaseRate.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Double.ToString(),
                TableName = MstTableNames.MstProductPrefernces.ToString(),
                TableColumnName = MstColNames.StdPurchaseRate.ToString(),
                Caption = "StdPurchase Rate",
                Position = position,
                Address = address,
                Width = 200
            };
        }
        #endregion
    }
}
