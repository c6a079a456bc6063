/*
 * Defines a hidden Integer column captioned "MaxRate" on the MaxRate field of the MstRates table.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct PBFDMaxRate
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PBFDMaxRate(int position,string address)
        {
            // IsHidden is true, yet position, address and width are still filled, so the column
            // keeps its place in the layout. PBFDMinRate is built the same way for MinRate.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.MaxRate.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                TableName = MstTableNames.MstRates.ToString(),
                TableColumnName = MstColNames.MaxRate.ToString(),
                Caption = "MaxRate",
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true
            };
        }
        #endregion
    }
}
