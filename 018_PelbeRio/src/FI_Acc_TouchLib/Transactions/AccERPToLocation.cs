/*
 * Defines a required master-part lookup over the Location master group, named from
 * AccERPColNames.ToLocation.
 */
using CalroVio;
using CalveRel.Constants;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPToLocation
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public AccERPToLocation(int position, string address)
        {
            // No caption and no table binding are set, so both keep their defaults, unlike
            // AccLocation, which stores into AccHeader.LocationId.
            colData = new TransColumnPropertiesData
            {
                ColumnName = Transactions.AccERPColNames.ToLocation.ToString(),
                DataType = Enums.FDataTypes.MasterPart.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType { Id = System.Convert.ToInt64(Enums.MstTypeGroups.Location) },
                Position = position,
                Address = address,
            };
        }

        #endregion
    }
}
