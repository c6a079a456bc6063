/*
 * Defines a required, hidden master-part lookup captioned Location over the Location master group,
 * stored in AccHeader.LocationId.
 */
using TellaDex.Helpers;
using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccLocation
    {
        public TransColumnPropertiesData colData;

        #region Constructor
        /// <summary>
        /// Each construction allocates a new settings object and a new FVersionHelper.
        /// </summary>
        public AccLocation(int position, string address)
        {
            // The table and storage column names come from AccERPTables and AccERPTableColumns,
            // while ColumnName comes from the fi enums.
            colData = new TransColumnPropertiesData
            {
                ColumnName = fi.FCols.Location.ToString(),
                Caption = "Location",
                DataType = fi.FDataTypes.MasterPart.ToString(),
                IsRequired = true,
                IsHidden = true,
                MstTypeGroup = new MstType { Id = System.Convert.ToInt64(fi.MstTypeGroups.Location) },
                TableName = AccERPTables.AccHeader.ToString(),
                TableColumnName = AccERPTableColumns.LocationId.ToString(),
                Position = position,
                Address = address
            };

            if (new FVersionHelper().CheckVersion()) { colData.IsHidden = true; }
        }

        #endregion
    }
}
