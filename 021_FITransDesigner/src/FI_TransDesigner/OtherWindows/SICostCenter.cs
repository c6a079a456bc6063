/*
 * Builds one grid column definition for a cost center dropdown, with the position and address
 * chosen by the caller.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Enums;
using System;

namespace FI_TransDesigner.OtherWindows
{
    /// <summary>
    /// Required cost center dropdown for standing instructions, saved to
    /// StandingInstructions.CostCenterId; the Matching edit category restricts entry to listed cost
    /// centers.
    /// </summary>
    public struct SICostCenter
    {
        /// <summary>
        /// The whole column definition; the constructor only fills it, so callers read colData
        /// after construction.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// position and address are copied as given, without checks.
        /// </summary>
        public SICostCenter(int position, string address)
        {
            // MstTypeGroup's Id is the CostCenter member's numeric value via Convert.ToInt64, and
            // its Name is that member's name.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FTransCols.SICostCenterId.ToString(),
                DataType =FDataTypes.Dropdown.ToString(),
                Position = position,
                Address =  address,
                Caption = "Cost Center",
                IsRequired = true,
                TableName=  FTransTables.StandingInstructions.ToString(),
                TableColumnName = FTransTableColumns.CostCenterId.ToString(),
                Width = 200,
                MstTypeGroup = new MstType{ Id = Convert.ToInt64(MstTypeGroups.CostCenter),Name = MstTypeGroups.CostCenter.ToString()},
                EditCatogery = EditCatogery.Matching.ToString()
            };
        }
    }
}
