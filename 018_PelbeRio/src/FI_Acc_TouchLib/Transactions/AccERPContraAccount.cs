/*
 * Defines a contra-account column, a child-part lookup over the CashBank master group stored in
 * AccHeader.ContraAccId, with the caller deciding whether it is required.
 */
using CalroVio;
using CalveRel.Constants;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPContraAccount
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        /// <summary>
        /// isRequired goes straight into IsRequired; for example, new AccERPContraAccount(2, addr,
        /// false) gives an optional field at position 2.
        /// </summary>
        public AccERPContraAccount(int position, string address, bool isRequired)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = Transactions.AccERPColNames.ContraAccId.ToString(),
                DataType = Enums.FDataTypes.ChildPart.ToString(),
                Caption="Contra A/C",
                MstTypeGroup = new MstType { Id = System.Convert.ToInt64(Enums.MstTypeGroups.CashBank) },
                TableName=AccERPTables.AccHeader.ToString(),
                TableColumnName= AccERPTableColumns.ContraAccId.ToString(),
                Position = position,
                Address = address,
                IsRequired = isRequired
            };
        }

        #endregion
    }
}
