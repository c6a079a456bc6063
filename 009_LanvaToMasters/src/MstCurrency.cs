/*
 * Defines the Currency field of party preferences as a combo column saved to CurrencyId in
 * MstPartyPreferences. Its MstType group Id is taken from MstTypeId.Currencyaccounting.
 */
using System;
using System.Net.Http;
using CalroVio.Enums;
using TellaDex.Helpers;
using ZenviRex.Enums;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct MstCurrency
    {
        public FMstColumnPropertiesData colData;
        public MstCurrency(int position, string address)
        {
            // Convert.ToInt64 takes the numeric value behind the enum member. Renumbering
            // MstTypeId therefore changes the Id written here.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.CurrencyId.ToString(),
                DataType = FDataTypes.fDataCombo.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType() { Id = Convert.ToInt64(MstTypeId.Currencyaccounting) },
                TableName = MstColumns.MstTableNames.MstPartyPreferences.ToString(),
                TableColumnName = MstColumns.MstColNames.CurrencyId.ToString(),
                Caption = "Currency",
                Position = position,
                Address = address,
                Width = SizeConstants.MstColumnWidth
            };
        }
    }


}
