/*
 * Builds a required Account popup column captioned UPI A/C2, limited to the AccUPICash group and
 * stored in AccSalesHeader.UPIAccId2. The constructor builds colData from position and address. It
 * then hides the column when a version check passes.
 */
using CalroVio.Enums;
using System;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPUPIAccount2
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPUPIAccount2(int position,string address)
        {
            // It uses the same AccUPICash group as AccERPUPIAccount, with both Id and Name set. It
            // differs only in column name, caption and storage column.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = FI_Acc_TouchLib.Transactions.AccERPColNames.UPIAccId2.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Account.ToString(),
                IsRequired = true,
                Caption = "UPI A/C2",
                MstTypeGroup = new CalveRel.Constants.MstType { Id = Convert.ToInt64(MstTypeGroups.AccUPICash), Name = MstTypeGroups.AccUPICash.ToString() },
                TableName = AccERPTables.AccSalesHeader.ToString(),
                TableColumnName = AccERPTableColumns.UPIAccId2.ToString(),
                Position = position,
                Address = address,
                EditCatogery=EditCatogery.AccClosed.ToString(),
                IsPopupColumn=true
            };

            // This runs after the initializer. A fresh FVersionHelper's CheckVersion decides
            // visibility, and a true result hides this second UPI account column.
            if (new TellaDex.Helpers.FVersionHelper().CheckVersion())
            {
                colData.IsHidden = true;
            }
        }
    }
}
