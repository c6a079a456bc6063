/*
 * Shows rows of the additional-column table in a window, with the grid capped at 280 high, and
 * handles the grid's delete and edit image buttons. Delete confirms, removes the record by
 * EntityId, drops the row and reports success with a toast; Edit returns the row to the opener
 * through win, which the caller must set first.
 */
using TeltaZa.ControlFactory;
using CalroVio.Enums;
using FI_MessageLib.Default;
using GarbeVik;
using GarbeVik.Models;
using System;
using System.Data;
using System.Windows;

namespace JalveRio.Views
{
    public class FusilInboundFunctionalityReportUC : DynamicUserReports
    {
        FusilUserReportData _reportData;
        CustomContextMenu _contextMenu;

        public CustomWindow win;
        public FusilInboundFunctionalityReportUC(int menuItemId, FusilUserReportData reportData, bool isPivotButton) : base(menuItemId, reportData, false)
        {
            _reportData = reportData;
            _contextMenu = new CustomContextMenu();
            ViewReportProcess();
            SetMaxHeightOfGrid(280);
        }



        public override void BodyButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DataRow rowData)
        {
            // "Delete" and "Edit" match the image columns' ColumnName; other columns and a null
            // column do nothing.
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
            int entityId = Convert.ToInt32(rowData["EntityId"]);

            // Unlike the button-assignment grids, the positive-id check here uses EntityId, the
            // same value that selects the record to delete.
            if (entityId > 0 && _msgh.MessageBox(MessageType.Question, "Are you Sure want to Delete the row?", "Delete", "Cancel"))
            {
                var query = $"Delete from dbo.{FTables.FusilAdditionalColumn} where EntityId = {entityId}";

                var result = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(query);

                // An empty result is taken as success; otherwise the row stays.
                if (string.IsNullOrEmpty(result))
                {
                    _msgh.ToastMessage(MessageType.Question, " Deleted Successfully.");
                    RemoveDataFromBodyDataSource(rowData);
                }
            }
        }

        private void ModifyProcess(DataRow rowData)
        {
            win.OKClicked = true;
            this.win.Tag = rowData;
            this.win.Close();
        }
    }
}
