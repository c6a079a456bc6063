/*
 * Defines the Double column captioned "SRate", bound to SRate in the SMMultipleRates table.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;
using System;

namespace LanvaTo.Masters
{
    public struct PSalesRate
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PSalesRate(int position,string address)
        {
            // SMMultipleRates is the only table bound here. Position and address pass through
            // unchanged, and the width is 150.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.SRate.ToString(),
                DataType = FDataTypes.Double.ToString(),
                TableName = MstTableNames.SMMultipleRates.ToString(),
                TableColumnName = MstColNames.SRate.ToString(),
                Caption = "SRate",
                Position = position,
                Address = address,
                Width = 150
            };
        }
        #endregion
    }
}
