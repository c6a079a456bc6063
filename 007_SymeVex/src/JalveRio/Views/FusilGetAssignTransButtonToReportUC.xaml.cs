/*
 * Hosts the transaction-to-report button grid in a window and reacts to its delete and edit image
 * buttons. Delete asks for confirmation, removes the matching record from the
 * transaction-to-report button table, then drops the row from the grid; Edit passes the row to the
 * window's opener. The caller must assign win before an Edit click reaches ModifyProcess.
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
    public class FusilGetAssignTransButtonToReportUC : DynamicUserReports
    {
        FusilUserReportData _reportData;
        CustomContextMenu _contextMenu;

        public CustomWindow win;
        public FusilGetAssignTransButtonToReportUC(int menuItemId, FusilUserReportData reportData, bool isPivotButton) : base(menuItemId, reportData, false)
        {
            _reportData = reportData;
            _contextMenu = new CustomContextMenu();
            ViewReportProcess();
            // The grid height is capped at 450 once ViewReportProcess has run.
            SetMaxHeightOfGrid(450);
        }

        public override void BodyButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DataRow rowData)
        {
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
            // MenuitemId holds the TransactionId because of the query alias; it must be positive
            // for the prompt to appear, while EntityId picks the record.
            int id = Convert.ToInt32(rowData["MenuitemId"]);

            if (id > 0 && _msgh.MessageBox(MessageType.Question, "Are you Sure want to Delete ?", "Delete", "Cancel"))
            {
                var query = $"Delete from dbo.{FTables.FusilTransToReportButton} where EntityId = {Convert.ToInt32(rowData["EntityId"])}";

                var result = new GetDataBaseResultHelper().GetResultFromDB(query);

                // Only an empty result counts as success and removes the row locally.
                if (string.IsNullOrEmpty(result))
                {
                    _msgh.MessageBox(MessageType.Question, " Deleted Successfully.");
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
