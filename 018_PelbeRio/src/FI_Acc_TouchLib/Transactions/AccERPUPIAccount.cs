/*
 * Builds a required Account popup column captioned UPI A/C, limited to the AccUPICash master group
 * and stored in AccSalesHeader.UPIAccId. The constructor builds colData from position and address.
 * It then hides the column when a version check passes.
 */
using CalroVio.Enums;
using System;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPUPIAccount
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPUPIAccount(int position,string address)
        {
            // The group carries both the numeric enum value from Convert.ToInt64 and the member
            // name from ToString, unlike the other master columns here, which set only Id.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = FI_Acc_TouchLib.Transactions.AccERPColNames.UPIAccId.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Account.ToString(),
                IsRequired = true,
                Caption = "UPI A/C",
                MstTypeGroup = new CalveRel.Constants.MstType { Id = Convert.ToInt64(MstTypeGroups.AccUPICash), Name = MstTypeGroups.AccUPICash.ToString() },
                TableName = AccERPTables.AccSalesHeader.ToString(),
                TableColumnName = AccERPTableColumns.UPIAccId.ToString(),
                Position = position,
                Address = address,
                EditCatogery=EditCatogery.AccClosed.ToString(),
                IsPopupColumn=true
            };
            // This check follows the initializer, so it can override visibility. A new
            // FVersionHelper is created on each construction, and a true CheckVersion result hides
            // the column; otherwise IsHidden is left as first set.
            if(new TellaDex.Helpers.FVersionHelper().CheckVersion())
            {
                colData.IsHidden = true;
            }
        }
    }
}
