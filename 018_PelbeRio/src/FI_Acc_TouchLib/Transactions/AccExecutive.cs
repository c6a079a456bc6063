/*
 * Defines a hidden master-part lookup captioned Executive, stored in FHeader.ExecutiveId, with its
 * choices drawn from the DeliveryIncharge master group.
 */
using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccExecutive
    {
        public TransColumnPropertiesData colData;

        #region Constructor
        public AccExecutive(int position, string address)
        {
            // IsRequired and EditCatogery are not set, so both keep their defaults; the group id
            // is the numeric value of DeliveryIncharge, converted with Convert.ToInt64.
            colData = new TransColumnPropertiesData
            {
                ColumnName = fi.FCols.ExecutiveId.ToString(),
                Caption="Executive",
                DataType = fi.FDataTypes.MasterPart.ToString(),
                MstTypeGroup = new MstType { Id = System.Convert.ToInt64(fi.MstTypeGroups.DeliveryIncharge) },
                TableName=fi.FTables.FHeader.ToString(),
                TableColumnName=fi.FTableColumns.ExecutiveId.ToString(),
                Position = position,
                Address = address,
                IsHidden=true,
            };
        }
        #endregion
    }
}
