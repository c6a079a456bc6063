/*
 * Describes the Combo column "Purchase Account" in the MstProductPrefernces table, with choices
 * from the PurchaseAccounts master type.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct PPurchaseAccount
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PPurchaseAccount(int position,string address)
        {
            // MstTypeGroup Id is the PurchaseAccounts enum value converted to long. PSalesAccount
            // draws from Accounts instead, so the two pick from different account lists.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.PurchaseAccId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = System.Convert.ToInt64(CalroVio.Enums.MstTypeId.PurchaseAccounts) },
                TableName = MstTableNames.MstProductPrefernces.ToString(),
                TableColumnName = MstColNames.PurchaseAccId.ToString(),
                Caption = "Purchase Account",
                Position = position,
                Address = address,
                Width = 200
            };
        }
        #endregion
    }
}
