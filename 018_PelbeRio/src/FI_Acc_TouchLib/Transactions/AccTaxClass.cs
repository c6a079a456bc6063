/*
 * Builds the tax class column settings; both constructors set colData to null and then let
 * GetColData build it, and they differ only in the read-only flag.
 */
using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    /// <summary>
    /// Hidden tax class lookup from the TaxClass master group, stored as TaxClassId in the transaction
    /// header.
    /// </summary>
    public struct AccTaxClass
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        /// <summary>
        /// The two-argument form is the same as calling the three-argument form with isreadOnly
        /// false.
        /// </summary>
        public AccTaxClass(int position, string address)
        {
            // The null assignment meets the struct rule that every field is assigned before an
            // instance method such as GetColData is called.
            colData = null;
            GetColData(position, address, false);
        }

        public AccTaxClass(int position,string address,bool isreadOnly)
        {
            colData = null;
            GetColData(position, address,isreadOnly);
        }

        private void GetColData(int position, string address,bool isreadOnly)
        {
            // MstTypeGroup.Id is the TaxClass enum value as a long, and the field is edited as a
            // Normal field stored in FHeader.TaxClassId.
            colData = new TransColumnPropertiesData
            {
                ColumnName = fi.FCols.TaxClassId.ToString(),
                DataType = fi.FDataTypes.MasterPart.ToString(),
                Caption="Tax Class",
                MstTypeGroup = new MstType { Id = System.Convert.ToInt64(fi.MstTypeGroups.TaxClass) },
                TableName=fi.FTables.FHeader.ToString(),
                TableColumnName=fi.FTableColumns.TaxClassId.ToString(),
                Position = position,
                Address = address,
                EditCatogery=fi.EditCatogery.Normal.ToString(),
                IsReadOnly=isreadOnly,
                IsHidden = true,
            };
        }

        #endregion
    }
}
