/*
 * Supplies the column settings for a transaction's branch field; both constructors fill colData
 * through FIBranchColData and differ only in whether the field is read-only.
 */
using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    /// <summary>
    /// Required branch lookup drawn from the Branch master group, hidden, and stored as BranchId
    /// in the transaction header.
    /// </summary>
    public struct AccBranch
    {
        public TransColumnPropertiesData colData;

        #region Constructor
        /// <summary>
        /// This two-argument form gives an editable branch field, the same as calling the
        /// three-argument form with false.
        /// </summary>
        public AccBranch(int position, string address)
        {
            // colData has to be assigned before FIBranchColData, an instance method, may run
            // inside a struct constructor; the null is replaced during that call.
            colData = null;
            FIBranchColData(position, address, false);
        }

        public AccBranch(int position, string address, bool isreadOnly)
        {
            colData = null;
            FIBranchColData(position, address, isreadOnly);
        }

        private void FIBranchColData(int position, string address, bool isreadOnly)
        {
            // Each call creates a new TransColumnPropertiesData, so each freshly built AccBranch
            // holds its own settings object.
            colData = new TransColumnPropertiesData
            {
                ColumnName = fi.FCols.BranchId.ToString(),
                Caption = "Branch",
                DataType = fi.FDataTypes.MasterPart.ToString(),
                IsRequired = true,
                IsReadOnly = isreadOnly,
                IsHidden = true,
                MstTypeGroup = new MstType { Id = System.Convert.ToInt64(fi.MstTypeGroups.Branch) },
                TableName = fi.FTables.FHeader.ToString(),
                TableColumnName = fi.FTableColumns.BranchId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = fi.EditCatogery.MasterDetails.ToString()
            };
        }
        #endregion
    }
}
