/*
 * Shows the report-button assignment grid inside a window and handles its delete and edit image
 * buttons. Delete confirms, removes the record by EntityId and drops the row from the grid; Edit
 * hands the clicked row back through win and closes it. The caller must set win before Edit is
 * clicked.
 */
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using CalroVio.NavEnums;
using FI_MessageLib.Default;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib;
using FI_SessionLib.Constants;
using System;
using System.Data;
using System.Windows;

namespace JalveRio.Views
{
    public class FusilGetAssignReportButtonToTransUC : DynamicUserReports
    {
        FusilUserReportData _reportData;
        CustomContextMenu _contextMenu;

        public CustomWindow win;
        public FusilGetAssignReportButtonToTransUC(int menuItemId, FusilUserReportData reportData, bool isPivotButton) : base(menuItemId, reportData, false)
        {
            _reportData = reportData;
            _contextMenu = new CustomContextMenu();
            ViewReportProcess();
            SetMaxHeightOfGrid(450);
        }

        public override void BodyButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DataRow rowData)
        {
            // The case labels match RTables.Delete and RTables.Edit by name, the ColumnName values
            // the design struct gives the two image columns; any other column is ignored.
            if (columnData != null)
                switch (columnData.ColumnName)
                {
                    case "Delete":
                        DeleteProcess(rowData);
                        break;
                    case "Edit":
                        ModifyProcess(rowData);
                        break;
                }
        }

        private void DeleteProcess(DataRow rowData)
        {
            // A positive MenuitemId is required before the prompt appears, but the record itself
            // is removed by EntityId.
            int id = Convert.ToInt32(rowData["MenuitemId"]);

            if (id > 0 && _msgh.MessageBox(MessageType.Question, "Are you Sure want to Delete ?", "Delete", "Cancel"))
            {
                var query = $"Delete from dbo.{FTables.FusilReportButton} where EntityId = {Convert.ToInt32(rowData["EntityId"])}";

                var result = new GetDataBaseResultHelper().GetResultFromDB(query);

                // An empty result is treated as success; otherwise the row stays in the grid and
                // no message is shown.
                if (string.IsNullOrEmpty(result))
                {
                    _msgh.MessageBox(MessageType.Question, " Deleted Successfully.");
                    RemoveDataFromBodyDataSource(rowData);
                }
            }
        }

        private void ModifyProcess(DataRow rowData)
        {
            // The row goes back through win.Tag with OKClicked set, so the opener can read it
            // after the window closes.
            win.OKClicked = true;
            this.win.Tag = rowData;
            this.win.Close();
        }
    }
}
