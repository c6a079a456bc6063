/*
 * Builds a hidden, read-only customer-master column stored in AccSalesHeader.CustomerId. The
 * constructor builds colData from position and address and restricts lookups to one master type
 * group.
 */
using System;
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPCustomerId
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPCustomerId(int position, string address)
        {
            // Convert.ToInt64 turns the DealerMaster enum member into its numeric value, which
            // becomes the group Id. No Name is set on the group.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.CustomerId.ToString(),
                DataType = FDataTypes.CustomerMst.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden=true,
                TableName = AccERPTables.AccSalesHeader.ToString(),
                TableColumnName = AccERPTableColumns.CustomerId.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = Convert.ToInt64(MstTypeGroups.DealerMaster) }
            };
        }

    }
}
