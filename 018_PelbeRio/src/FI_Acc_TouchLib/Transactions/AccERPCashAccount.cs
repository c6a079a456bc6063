/*
 * Defines a required cash-account column, a child-part popup lookup over the Cash master group,
 * stored in AccSalesHeader.CashAccId.
 */
using TellaDex.Helpers;
using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPCashAccount
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public AccERPCashAccount(int position, string address)
        {
            // Built the same way as the card-account column; only the names, caption and group id
            // differ.
            colData = new TransColumnPropertiesData
            {
                ColumnName = Transactions.AccERPColNames.CashAccId.ToString(),
                DataType = fi.FDataTypes.ChildPart.ToString(),
                Caption= "Cash A/C",
                MstTypeGroup = new MstType { Id = System.Convert.ToInt64(fi.MstTypeGroups.Cash),Name=fi.MstTypeGroups.ExchangeAC.ToString() },
                TableName= AccERPTables.AccSalesHeader.ToString(),
                TableColumnName=AccERPTableColumns.CashAccId.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                IsPopupColumn = true,
            };

            // A new FVersionHelper is created on each construction; when CheckVersion returns true
            // the column is hidden, and otherwise it keeps its default visibility.
            if (new FVersionHelper().CheckVersion()) { colData.IsHidden = true; }
        }

        #endregion
    }
}
