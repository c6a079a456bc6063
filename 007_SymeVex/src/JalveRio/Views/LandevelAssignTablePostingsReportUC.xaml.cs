/*
 * Report control that lists rows of the table-postings assignment table, each with Delete and Edit
 * actions. It passes the report design to the DynamicUserReports base and runs the report as soon
 * as it is constructed. BodyButtonProcess dispatches on the clicked column's name. Delete asks for
 * confirmation, deletes by EntityId and then removes the row from the grid. Edit hands the row
 * back to the host window through OKClicked and Tag and closes it.
 */
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Default;
using GarbeVik;
using GarbeVik.Models;
using System;
using System.Data;
using System.Windows;

namespace JalveRio.Views
{
    public class LandevelAssignTablePostingsReportUC : DynamicUserReports
    {
        private LandevelUserReportData _reportData;
        private CustomContextMenu _contextMenu;
        /// <summary>
        /// Host window, assigned by the caller after construction. ModifyProcess needs it set
        /// before an Edit click.
        /// </summary>
        public CustomWindow win;
        public LandevelAssignTablePostingsReportUC(int menuItemId, LandevelUserReportData reportData, bool isPivotButton)
            : base(menuItemId, reportData, false, null)
        {
            _reportData = reportData;
            _contextMenu = new CustomContextMenu();
            ViewReportProcess();
        }

        /// <summary>
        /// A null column or any column name other than Delete or Edit is ignored.
        /// </summary>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            if (columnData!=null)
            {
                switch (columnData.ColumnName)
                {
                    case "Delete":
                        DeleteProcess(rowData);
                        break;
                    case "Edit":
                        ModifyProcess(rowData);
                        break;
                    default:
                        break;
                }
            }
        }

        private void DeleteProcess(DataRow rowData)
        {
            // Rows with an EntityId of 0 or less are skipped without a message.
            int entityId = Convert.ToInt32(rowData["EntityId"]);
            if (entityId>0)
            {
                if (_msgh.MessageBox(MessageType.Information, "Are you Sure want to Delete the row?", "Delete", "Cancel"))
                {
                    string query = "Delete from dbo."+FTables.LandevelAssignTablePostings.ToString()+" where EntityId = "+ entityId.ToString();
                    string response = new GetDataBaseResultHelper().GetResultFromDB(query);
                    // An empty response counts as success. Only then is the row removed from the
                    // grid source, so a failed delete leaves the grid unchanged.
                    if (string.IsNullOrEmpty(response))
                    {
                        _msgh.MessageBox(MessageType.Information, " Deleted Successfully.");
                        RemoveDataFromBodyDataSource(rowData);
                    }
                }
            }
        }

        private void ModifyProcess(DataRow rowData)
        {
                // OKClicked and Tag are set before Close so the caller, once ShowDialog returns,
                // can read the chosen DataRow.
                win.OKClicked = true;
                win.Tag = rowData;
                win.Close();
        }
    }
}
