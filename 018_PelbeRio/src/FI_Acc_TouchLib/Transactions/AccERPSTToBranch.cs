/*
 * Defines a required master-part lookup captioned To Branch over the BranchLocation master group,
 * named from AccERPColNames.STToBranch.
 */
using CalroVio;
using CalveRel.Constants;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPSTToBranch
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public AccERPSTToBranch(int position, string address)
        {
            // It uses the same group as AccERPToBranch, but it has a caption and sets no TableName
            // or TableColumnName, so it names no FLinkedData storage.
            colData = new TransColumnPropertiesData
            {
                ColumnName = Transactions.AccERPColNames.STToBranch.ToString(),
                DataType = Enums.FDataTypes.MasterPart.ToString(),
                IsRequired = true,
                Caption= "To Branch",
                MstTypeGroup = new MstType { Id = System.Convert.ToInt64(Enums.MstTypeGroups.BranchLocation) },
                Position = position,
                Address = address,
            };
        }
        #endregion
    }
}
