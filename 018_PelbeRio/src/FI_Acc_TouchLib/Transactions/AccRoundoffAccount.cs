using CalveRel.Constants;
using fi = CalroVio.Enums;
namespace FI_Acc_TouchLib.Transactions
{
    /// <summary>
    /// Hidden round-off account from the RoundOff master group, stored as RoundoffAccId in the
    /// AccHeader; unlike the GST accounts it is not required.
    /// </summary>
    public struct AccRoundoffAccount
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public AccRoundoffAccount(int position,string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = fi.FCols.RoundoffAccId.ToString(),
                DataType = fi.FDataTypes.ChildPart.ToString(),
                Caption="Roundoff A/C",
                MstTypeGroup = new MstType { Id = System.Convert.ToInt64(fi.MstTypeGroups.RoundOff) },
                TableName=fi.FTables.AccHeader.ToString(),
                TableColumnName=fi.FTableColumns.RoundoffAccId.ToString(),
                Position=position,
                IsHidden=true,
                Address = address,
                EditCatogery=fi.EditCatogery.Normal.ToString()
            };
        }

        #endregion
    }
}
