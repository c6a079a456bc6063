/*
 * Builds the settings for a transaction's party account column, named AccountId and stored in
 * FHeader.AccountId. The caller chooses whether it is required or hidden and which master type id
 * its list is filtered by, and the column is always editable.
 */
using CalveRel.Constants;
using FI_SessionLib.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccAccount
    {
        /// <summary>
        /// colData is a reference type, since it can be assigned null, so copies of this struct
        /// share one settings object and a change made through one copy is seen by all.
        /// </summary>
        public TransColumnPropertiesData colData;

        #region Constructor
        /// <summary>
        /// The read-only flag is fixed to false. For example, new AccAccount(3, addr, true, 12,
        /// false) gives a visible, required, editable column at position 3 whose MstTypeGroup.Id is
        /// 12.
        /// </summary>
        public AccAccount(int position, string address,bool isRequred,int typeId,bool isHiden)
        {
            // A struct constructor must assign every field before it calls an instance method, so
            // colData is set to null here and then replaced by GetColData.
            colData = null;
            GetColData(position,address,isRequred,typeId,false,isHiden);
        }

        private void GetColData(int position,string address,bool isRequred,int typeId,bool isReadonly,bool isHiden)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = fi.FCols.AccountId.ToString(),
                DataType = fi.FDataTypes.ChildPart.ToString(),
                IsRequired = isRequred,
                IsReadOnly = isReadonly,
                Caption =  "Party",
                MstTypeGroup = new MstType { Id = typeId },
                TableName = fi.FTables.FHeader.ToString(),
                TableColumnName = fi.FTableColumns.AccountId.ToString(),
                Width=150,
                Position = position,
                Address = address,
                IsHidden=isHiden,
                EditCatogery=fi.EditCatogery.MasterDetails.ToString()
            };

            // With this login option set, the party column becomes a header lookup over the party's
            // master type (SearchDetails, a LookUpCombo) instead of a child-part combo.
            if(LoginUserOptions.EnableLookupForPartyAndHProduct)
            {
                colData.DataType = fi.FDataTypes.SearchDetails.ToString();
            }
        }
        #endregion
    }
}
