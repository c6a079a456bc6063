/*
 * Describes the Combo column "Sales Account", bound to SalesAccId in the MstProductPrefernces
 * table, whose choices come from the Accounts master type.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct PSalesAccount
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PSalesAccount(int position,string address)
        {
            // It uses Accounts where PPurchaseAccount uses PurchaseAccounts. IsRequired is not
            // set, so the column is optional.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.SalesAccId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = System.Convert.ToInt64(CalroVio.Enums.MstTypeId.Accounts) },
                TableName = MstTableNames.MstProductPrefernces.ToString(),
                TableColumnName = MstColNames.SalesAccId.ToString(),
                Caption = "Sales Account",
                Position = position,
                Address = address,
                Width = 200
            };
        }
        #endregion
    }
}
