/*
 * Defines a hidden Integer column captioned "MinRate" on the MinRate field of the MstRates table.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct PBFDMinRate
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PBFDMinRate(int position,string address)
        {
            // It matches PBFDMaxRate apart from the column name and caption, including IsHidden
            // and the width of 100, so a change to one usually belongs in the other.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.MinRate.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                TableName = MstTableNames.MstRates.ToString(),
                TableColumnName = MstColNames.MinRate.ToString(),
                Caption = "MinRate",
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true
            };
        }
        #endregion
    }
}
