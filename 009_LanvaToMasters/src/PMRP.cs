/*
 * Defines the Double column "MRP", bound to MRP in the MstProductPrefernces table and 200 wide.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;
using System;

namespace LanvaTo.Masters
{
    public struct PMRP
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PMRP(int position,string address)
        {
            // PBFDMRP defines an MRP column for MstRates with the Rate type. This one uses Double,
            // so each table gets its own data type.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.MRP.ToString(),
                DataType = FDataTypes.Double.ToString(),
                TableName = MstTableNames.MstProductPrefernces.ToString(),
                TableColumnName = MstColNames.MRP.ToString(),
                Caption = "MRP",
                Position = position,
                Address = address,
                Width = 200
            };
        }
        #endregion
    }
}
