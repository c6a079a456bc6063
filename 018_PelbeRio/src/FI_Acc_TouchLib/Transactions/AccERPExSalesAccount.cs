/*
 * Defines a child-part lookup captioned Exchange A/C over the ExchangeAC master group, carrying
 * both the group's numeric id and its member name.
 */
using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPExSalesAccount
    {
        public TransColumnPropertiesData colData;

        #region Constructor
        public AccERPExSalesAccount(int position, string address)
        {
            // The storage column is ExchangeAccId, but no TableName is set, so the table name
            // keeps its default.
            colData = new TransColumnPropertiesData
            {
                ColumnName = Transactions.AccERPColNames.ExSalesAccount.ToString(),
                DataType = fi.FDataTypes.ChildPart.ToString(),
                Caption="Exchange A/C",
                MstTypeGroup = new MstType { Id = System.Convert.ToInt64(fi.MstTypeGroups.ExchangeAC),Name=fi.MstTypeGroups.ExchangeAC.ToString() },
                TableColumnName=AccERPTableColumns.ExchangeAccId.ToString(),
                Position = position,
                Address = address,
            };
        }
        #endregion
    }
}
