/*
 * Builds a common-master popup column for the discount structure, limited to the
 * StockFDiscStructure group and stored in AccSalesHeader.DiscSctrAccId. The constructor builds
 * colData from position and address. It then hides the column when a version check passes.
 */
using System;
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPDiscStructure
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPDiscStructure(int position, string address)
        {
            // The group Id is the numeric value of the StockFDiscStructure enum member, taken with
            // Convert.ToInt64.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.DiscStructure.ToString(),
                DataType = FDataTypes.CommonMst.ToString(),
                Caption = "Disc Structure",
                MstTypeGroup = new CalveRel.Constants.MstType { Id = Convert.ToInt64(MstTypeGroups.StockFDiscStructure) },
                TableName = AccERPTables.AccSalesHeader.ToString(),
                TableColumnName = AccERPTableColumns.DiscSctrAccId.ToString(),
                Position = position,
                Address = address,
                IsPopupColumn=true
            };
            // This runs after the initializer, so it can override visibility. A new FVersionHelper
            // is created on each construction, and when CheckVersion returns true the column is
            // hidden; otherwise IsHidden keeps its initial value.
            if(new TellaDex.Helpers.FVersionHelper().CheckVersion())
            {
                colData.IsHidden = true;
            }
        }
    }
}
