/*
 * Status column at Position 10 of the "As At Statements" tab; its name is also the value
 * FIERPBRSDesign uses as that tab's Key.
 */
using CalroVio.Enums;
using System.Windows;
using System.Windows.Controls;
using ZenviRex.Helpers;
using CalveRel.Constants;
using System;
using FI_TransDesigner.TransData;

namespace GalveFen.Transactions
{
    public struct BRSBStatus
    {
        public TransColumnPropertiesData colData;
        public BRSBStatus(int position, string address)
        {
            // Uses the ControlsUOM data type with MstTypeGroup set to the BRSStatus group and
            // saves to Status of FBRSBody; BRSB2Status is identical apart from the table.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FinColNames.Status.ToString(),
                DataType = FDataTypes.ControlsUOM.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.BRSStatus) },
                Position = position,
                Address = address,
                TableName = FTables.FBRSBody.ToString(),
                TableColumnName = FinColNames.Status.ToString(),
                Caption="Status",Width=100
            };
        }
    }
}
