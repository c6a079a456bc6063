/*
 * Describes the credit limit as a decimal number column bound to CreditLimit in
 * MstPartyPreferences.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using ZenviRex.Structs;
using LanvaTo.Masters;

namespace LanvaTo.Masters
{
    public struct MstCreditLimt
    {
        public FMstColumnPropertiesData colData;
        public MstCreditLimt(int position, string address)
        {
            // fDataDecimalNo is used by no other field here. The other MstPartyPreferences fields
            // are text or combos.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.CreditLimit.ToString(),
                DataType = FDataTypes.fDataDecimalNo.ToString(),
                TableName = MstColumns.MstTableNames.MstPartyPreferences.ToString(),
                TableColumnName = MstColumns.MstColNames.CreditLimit.ToString(),
                Caption = "Credit Limt",
                Position = position,
                Address = address,
                Width = SizeConstants.MstColumnWidth
            };
        }
    }
}
