/*
 * Lists saved inventory posting generation records for one transaction in a report grid with
 * Delete and Edit link columns. The design struct supplies the columns and a query built by
 * TransToolHelper from the menu item id. Delete removes the database row after confirmation and
 * then removes it from the grid. Edit hands the row back to the window that shows this control,
 * through win.Tag and win.OKClicked.
 */
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using System;
using System.Data;
using System.Windows;

namespace JalveRio.Views
{
    public class GenerateInventoryPostingsReportUC : DynamicUserReports
    {
        private FusilUserReportData _reportData;
        private CustomContextMenu _contextMenu;
        /// <summary>
        /// Must be set by whoever shows this control before Edit is clicked, because ModifyProcess
        /// closes this window and writes the result to it.
        /// </summary>
        public CustomWindow win;

        /// <summary>
        /// Runs the report as soon as it is built and limits the grid height to 350.
        /// </summary>
        public GenerateInventoryPostingsReportUC(int menuItemId, FusilUserReportData reportData, bool isPivotButton) : base(menuItemId, reportData, false, null)
        {
            _reportData = reportData;
            _contextMenu = new CustomContextMenu();
            ViewReportProcess();
            SetMaxHeightOfGrid(350);
        }
        /// <summary>
        /// Dispatches on the clicked column's name, which matches the link columns defined in
        /// GetReportColumnsList. Other columns do nothing.
        /// </summary>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {
                switch (columnData.ColumnName)
                {
                    case "Delete":
                        {
                            DeleteProcess(rowData);
                        }
                        break;
                    case "Edit":
                        {
                            ModifyProcess(rowData);
                        }
                        break;
                    default: break;
                }
            }
        }
        private void DeleteProcess(DataRow rowData)
        {
            // EntityId is a hidden column, so it is present in each row even though it is not
            // shown.
            int entityId = Convert.ToInt32(rowData["EntityId"]);
            if (entityId > 0)
            {
                if (_msgh.MessageBox(MessageType.Question, "Are you Sure want to Delete the row?", "Delete", "Cancel"))
                {
                    string deleteQuery = "Delete from dbo." + FTables.ttm_InventoryPostingsGenerationData.ToString()
                        + " where EntityId = " + entityId.ToString();
                    // An empty result string is taken as success. Only then is the row removed
                    // from the grid.
                    string result = new GetDataBaseResultHelper().GetResultFromDB(deleteQuery);
                    if (string.IsNullOrEmpty(result))
                    {
                        _msgh.MessageBox(MessageType.Question, " Deleted Successfully.");
                        RemoveDataFromBodyDataSource(rowData);
                    }

                }
            }
        }
        /// <summary>
        /// Marks the window as confirmed and puts the row in its Tag before closing, so the caller
        /// can read the row once its ShowDialog returns.
        /// </summary>
        private void ModifyProcess(DataRow rowData)
        {
            win.OKClicked = true;
            win.Tag = rowData;
            win.Close();
        }
    }
    public struct GenerateInventoryPostingsReportUCDesign
    {
        /// <summary>
        /// Puts together the column list, the empty options list and the query for one menu item.
        /// </summary>
        public FusilUserReportData ReportDesign(int menuItemId)
        {
            var reportData = new FusilUserReportData();
            reportData.reportOptionsList = GetReportOptionsList();
            reportData.reportColumnsList = GetReportColumnsList();
            reportData.Query = GetQuery(menuItemId);
            return reportData;
        }
        private string GetQuery(int menuItemId)
        {
            TransToolHelper transToolHelper = new TransToolHelper();
            return transToolHelper.GetInventoryPostingsQuery(menuItemId.ToString());
        }
        /// <summary>
        /// No report options are defined, so the list is always empty.
        /// </summary>
        public System.Collections.Generic.List<FusilReportColumnsData> GetReportOptionsList()
        {
            return new System.Collections.Generic.List<FusilReportColumnsData>();
        }
        public System.Collections.Generic.List<FusilReportColumnsData> GetReportColumnsList()
        {
            // Position is the count before each add, so columns get indexes 0 to 6 in add order:
            // Delete 0, Edit 1, MenuItemName 2 and so on up to EntityId 6.
            System.Collections.Generic.List<FusilReportColumnsData> columns = new System.Collections.Generic.List<FusilReportColumnsData>();

            columns.Add(new FusilReportColumnsData { ColumnName = "Delete", Width = 30, Caption = "Del", ImageName = "Delete", DataType = FusilDataTypes.Link.ToString(), Position = columns.Count });
            columns.Add(new FusilReportColumnsData { ColumnName = "Edit", Width = 35, Caption = "Edit", ImageName = "Edit", DataType = FusilDataTypes.Link.ToString(), Position = columns.Count });

            columns.Add(new FusilReportColumnsData { ColumnName = "MenuItemName", Caption = "Menu Item Name", Width = 130, DataType = FusilDataTypes.String.ToString(), Position = columns.Count });
            columns.Add(new FusilReportColumnsData { ColumnName = "TabName", Caption = "Tab Name", Width = 90, DataType = FusilDataTypes.String.ToString(), Position = columns.Count });
            // The hidden columns are still carried in every row, so the caller and DeleteProcess
            // can read them.
            columns.Add(new FusilReportColumnsData { ColumnName = "DoNotPostBarcodewise", Caption = "DoNotPostBarcodewise", IsHidden = true, Width = 90, DataType = FusilDataTypes.Int.ToString(), Position = columns.Count });
            columns.Add(new FusilReportColumnsData { ColumnName = "GenerationData", IsHidden = true, Width = 90, DataType = FusilDataTypes.String.ToString(), Position = columns.Count });
            columns.Add(new FusilReportColumnsData { ColumnName = "EntityId", IsHidden = true, Width = 70, DataType = FusilDataTypes.Int.ToString(), Position = columns.Count });
            return columns;
        }
    }
}
