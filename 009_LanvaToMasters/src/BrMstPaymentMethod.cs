/*
 * Describes the branch payment method as a lookup column on MstBranchPreferences. Its caption
 * limits it to sales, and it is grouped under MstTypeGroups.PaymentMethodBranch.
 */
using System.Net.Http;
using System.Windows;
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using System;
using TellaDex.Helpers;
using ZenviRex.Structs;


namespace LanvaTo.Masters
{
    public struct BrMstPaymentMethod
    {
        public FMstColumnPropertiesData colData;
        public BrMstPaymentMethod(int position, string address)
        {
            // Convert.ToInt64 turns the enum member into its numeric value, which becomes the Id
            // of the MstType that tags this lookup's group.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.PaymentMethodId.ToString(),
                DataType = FDataTypes.fDataLookUp.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType() { Id = System.Convert.ToInt64(MstTypeGroups.PaymentMethodBranch) },
                TableName = MstColumns.MstTableNames.MstBranchPreferences.ToString(),
                TableColumnName = MstColumns.MstColNames.PaymentMethodId.ToString(),
                Caption = "Payment Method(Sale Only)",
                Position = position,
                Address = address,
                Width = SizeConstants.MstColumnWidth
            };
        }
    }
    
}
