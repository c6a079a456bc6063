using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows;
using System.Windows.Controls;
using ZenviRex.Helpers;
using System;

namespace GalveFen.Transactions
{
    /// <summary>
    /// Status column of the "Previous Statements" tab at Position 10; its name, Status, is also the
    /// value FIERPBRSDesign assigns to that tab's Key.
    /// </summary>
    public struct BRSB2Status
    {
        public TransColumnPropertiesData colData;
        public BRSB2Status(int position, string address)
        {
            // MstTypeGroup is set to the BRSStatus master-type group, with the enum converted to
            // long for MstType.Id; the data type is ControlsUOM.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FinColNames.Status.ToString(),
                DataType = FDataTypes.ControlsUOM.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.BRSStatus) },
                Position = position,
                Address = address,
                TableName = FinTables.FBRSBody2.ToString(),
                TableColumnName = FinColNames.Status.ToString(),
                Caption="Status",Width=100
            };
        }
    }
}
