/*
 * Builds the column definition for a required To StorageBin combo. It lists StorageBin masters and
 * saves to ToBinId of SM_Trans_ASM_VehicleMst, and the caller chooses its position and address.
 */
using System;
using CalroVio.Enums;
using CalveRel.Constants;

namespace PelbeRio.ShowRoom.SRHelper
{
    public struct AutoSR_ToStorageBin
    {
        /// <summary>
        /// Set only by the constructor, so a default instance leaves this null.
        /// </summary>
        public TransColumnPropertiesData colData;

        public AutoSR_ToStorageBin(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.ToBinId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "To StorageBin",
                IsRequired = true,
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeGroups.StorageBin)
                },
                TableName = FTables.SM_Trans_ASM_VehicleMst.ToString(),
                TableColumnName = FTableColumns.ToBinId.ToString(),
                Position = position,
                Address = address
            };
        }
    }
}
