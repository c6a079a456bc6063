/*
 * Shows the dependency-column rows of one transaction in a dynamic report grid and handles each
 * row's Delete and Edit image buttons. The companion struct builds the report definition (empty
 * options, column layout and SQL query) that the constructor receives. Delete asks for
 * confirmation, deletes the row by EntityId and then takes it out of the grid. Edit hands the row
 * back through the hosting window's Tag and OKClicked, which the caller reads after ShowDialog
 * returns. For this to work, the win field must be set before the user presses Edit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using GarbeVik;
using GarbeVik.Models;

namespace JalveRio.Views
{
    public class LandevelAssignDependencyColumnReportUC : DynamicUserReports
    {
        public LandevelAssignDependencyColumnReportUC(int menuItemId, LandevelUserReportData reportData, bool isPivotButton) : base(menuItemId, reportData,false,null)
        {
            this._reportData = reportData;
            this._contextMenu = new CustomContextMenu();
            // Loads the report data from the given design, then caps the grid height at 280.
            ViewReportProcess();
            SetMaxHeightOfGrid(280);
        }

        /// <summary>
        /// Assigned by the code that opens the dialog; ModifyProcess uses it to return the chosen
        /// row and close.
        /// </summary>
        public CustomWindow win;

        LandevelUserReportData _reportData;

        CustomContextMenu _contextMenu;

        /// <summary>
        /// Dispatches on the clicked column's name, which must match the ColumnName values "Delete"
        /// and "Edit" in GetReportColumnsList; clicks on any other column, or with no column data,
        /// do nothing.
        /// </summary>
        public override void BodyButtonProcess(object sender, System.Windows.RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {
                string columnName = columnData.ColumnName;
                switch (columnName)
                {
                    case "Delete":
                        DeleteProcess(rowData);
                        break;
                    case "Edit":
                        ModifyProcess(rowData);
                        break;
                }
            }
        }
        private void DeleteProcess(DataRow rowData)
        {
            // EntityId comes from the hidden report column; rows whose id is 0 or less are
            // ignored.
            int entityId = Convert.ToInt32(rowData["EntityId"]);
            if (entityId > 0)
            {
                // The delete runs only when the message box returns true.
                if (this._msgh.MessageBox(Enums.MessageType.Information, "Are you Sure want to Delete the row?", "Delete", "Cancel"))
                {
                    string query = "Delete from dbo." + Enums.FTables.FTool_DependencyColumn.ToString() + " where EntityId = " + entityId.ToString();
                    string result = new GetDataBaseResultHelper().GetResultFromDB(query);
                    // An empty result string means the delete succeeded; only then is the row
                    // removed from the grid's data source, so on any other result the grid stays
                    // as it was.
                    if (string.IsNullOrEmpty(result))
                    {
                        this._msgh.ToastMessage(Enums.MessageType.Information, " Deleted Successfully.");
                        this.RemoveDataFromBodyDataSource(rowData);
                    }
                }
            }
        }
        private void ModifyProcess(DataRow rowData)
        {
            // The caller checks OKClicked and reads the DataRow from Tag after the dialog closes,
            // so both are set before Close.
            this.win.OKClicked = true;
            this.win.Tag = rowData;
            this.win.Close();
        }
    }
        public struct LandevelAssignDependencyColumnReportUCDesign
    {
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            LandevelUserReportData _reportDesign = new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                Query = GetQuery(menuItemId)
            };
            return _reportDesign;
        }
        /// <summary>
        /// For menuItemId 0 or less no filter is added and every joined row is returned; for 42 the
        /// query ends with " Where MenuItemId = 42".
        /// </summary>
        string GetQuery(int menuItemId)
        {
            string menuItem = string.Empty;
            if (menuItemId > 0)
            {
                menuItem = " Where MenuItemId = " + menuItemId.ToString();
            }

            // The aliases ComponentName, DependingColumn and EntityId must match the report column
            // names and the DataRow keys the calling screen reads.
            return "select b.ComponentName as ComponentName, b.ColumnName as DependingColumn, a.Query as Query, a.Dependent as Dependent,b.EntityId as EntityId" +
               "  from dbo." + Enums.FTables.FTool_Query.ToString() + " a join dbo." + Enums.FTables.FTool_DependencyColumn.ToString() + " b on a.ColumnName = b.ColumnName " + menuItem + "";
        }
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            // An empty list gives the report no option fields.
            return new List<LandevelReportColumnsData>();
        }
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> _colsList = new List<LandevelReportColumnsData>();

            // Position is read before Add, so the columns get positions 0 through 6 in the order
            // they are added.
            _colsList.Add(new LandevelReportColumnsData() { ColumnName = "Delete", Width = 35, Caption = "Del", ImageName = "Delete", DataType = Enums.LandevelDataTypes.ImageButton.ToString(), Position = _colsList.Count });
            _colsList.Add(new LandevelReportColumnsData() { ColumnName = "Edit", Width = 35, Caption = "Edit", ImageName = "Edit", DataType = Enums.LandevelDataTypes.ImageButton.ToString(), Position = _colsList.Count });
            _colsList.Add(new LandevelReportColumnsData() { ColumnName = "ComponentName", Caption = "Component Name", Width = 150, DataType = Enums.LandevelDataTypes.String.ToString(), Position = _colsList.Count });
            _colsList.Add(new LandevelReportColumnsData() { ColumnName = "DependingColumn", Caption = "Depending Column", Width = 150, DataType = Enums.LandevelDataTypes.String.ToString(), Position = _colsList.Count });
            _colsList.Add(new LandevelReportColumnsData() { ColumnName = "Dependent", Caption = "Dependent", Width = 150, DataType = Enums.LandevelDataTypes.String.ToString(), Position = _colsList.Count });
            _colsList.Add(new LandevelReportColumnsData() { ColumnName = "Query", Caption = "Query", Width = 350, DataType = Enums.LandevelDataTypes.String.ToString(), Position = _colsList.Count });
            // Hidden from view but still in each DataRow, because both Delete and the calling
            // screen's Edit handling read EntityId.
            _colsList.Add(new LandevelReportColumnsData() { ColumnName = "EntityId", IsHidden = true, Width = 70, DataType = Enums.LandevelDataTypes.Number.ToString(), Position = _colsList.Count });

            return _colsList;
        }

    }
}
