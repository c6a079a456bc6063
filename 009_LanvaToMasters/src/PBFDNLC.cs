/*
 * Defines a hidden column captioned "NLC" on the NLC field of the MstRates table, typed Rate.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct PBFDNLC
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PBFDNLC(int position,string address)
        {
            // This column is 150 wide where the other hidden MstRates columns are 100, and it uses
            // Rate rather than Integer as its data type.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.NLC.ToString(),
                DataType = FDataTypes.Rate.ToString(),
                TableName = MstTableNames.MstRates.ToString(),
                TableColumnName = MstColNames.NLC.ToString(),
                Caption = "NLC",
                Position = position,
                Address = address,
                Width = 150,
                IsHidden = true
            };
        }
        #endregion
    }
}
