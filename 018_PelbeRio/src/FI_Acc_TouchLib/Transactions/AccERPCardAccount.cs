/*
 * Defines a required card-account column, a child-part lookup over the Card master group, stored
 * in AccSalesHeader.CardAccId and flagged as a popup column.
 */
using TellaDex.Helpers;
using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPCardAccount
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public AccERPCardAccount(int position, string address)
        {
            // MstTypeGroup gets both the numeric Id and the member name Card. IsHidden is not set
            // here, so visibility rests on the version check below.
            colData = new TransColumnPropertiesData
            {
                ColumnName = Transactions.AccERPColNames.CardAccId.ToString(),
                DataType = fi.FDataTypes.ChildPart.ToString(),
                Caption= "Card A/C",
                MstTypeGroup = new MstType { Id = System.Convert.ToInt64(fi.MstTypeGroups.Card),Name=fi.MstTypeGroups.Card.ToString() },
                TableName= AccERPTables.AccSalesHeader.ToString(),
                TableColumnName=AccERPTableColumns.CardAccId.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                IsPopupColumn = true,
            };

            // IsHidden is set only when CheckVersion returns true; otherwise the column keeps its
            // default visibility.
            if (new FVersionHelper().CheckVersion()) { colData.IsHidden = true; }
        }

        #endregion
    }
}
