/*
 * Column metadata for the MRP field of the MstRates table, typed Rate, captioned "MRP" and 100
 * wide.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct PBFDMRP
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PBFDMRP(int position,string address)
        {
            // IsRequired and IsHidden are not set, so they keep their defaults. PMRP describes an
            // MRP column for MstProductPrefernces instead and types it Double.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.MRP.ToString(),
                DataType = FDataTypes.Rate.ToString(),
                TableName = MstTableNames.MstRates.ToString(),
                TableColumnName = MstColNames.MRP.ToString(),
                Caption = "MRP",
                Position = position,
                Address = address,
                Width = 100
            };
        }
        #endregion
    }
}
