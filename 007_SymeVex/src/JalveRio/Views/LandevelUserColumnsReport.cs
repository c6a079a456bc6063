/*
 * Lists the per-column user settings stored for one menu item (caption, width, position, and the
 * hide, read-only and required flags) in a grid with Delete and Edit buttons.
 * LandevelUserColumnsReportDesign supplies the definition: it stores the menu item id, builds a
 * query filtered on it, and lists fourteen grid columns. The control takes that definition in its
 * constructor and loads the grid at once. Delete confirms and removes one configuration record by
 * its EntityId. Edit returns the row to the hosting window through Tag and closes it.
 * RestoreDefaultConfig hands back the definition built by ColumnsReportUCDesign.
 */
using TeltaZa.ControlFactory;
using GarbeVik;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace JalveRio.Views
{
    public class LandevelUserColumnsReport : DynamicUserReports
    {
        LandevelUserReportData _reportData;
        CustomContextMenu _contextMenu;
        /// <summary>
        /// Hosting window; ModifyProcess writes to it, so it has to be set before any Edit click.
        /// </summary>
        public FI_MessageLib.Default.CustomWindow win;
        public LandevelUserColumnsReport(int menuItemId, LandevelUserReportData reportData, bool isPivotButton) : base(menuItemId, reportData, false)
        {
            _reportData = reportData;
            _contextMenu = new CustomContextMenu();
            ViewReportProcess();
        }

        /// <summary>
        /// Builds a fresh design from ColumnsReportUCDesign and returns it as the default
        /// configuration.
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            ColumnsReportUCDesign ucDesign = new ColumnsReportUCDesign();
            return ucDesign.ReportDesign();
        }

        /// <summary>
        /// Dispatch is by the button column's ColumnName, so the case labels must match the names
        /// set in LandevelUserColumnsReportDesign.GetReportColumnsList.
        /// </summary>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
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

        /// <summary>
        /// Sets OKClicked and puts the selected DataRow in Tag before closing, so the caller reads
        /// the row to edit after the window returns.
        /// </summary>
        void ModifyProcess(DataRow rowData)
        {
            win.OKClicked = true;
            win.Tag = rowData;
            win.Close();
        }

        void DeleteProcess(DataRow rowData)
        {
            // MenuItemId serves only as a guard here: rows whose value is 0 or less never reach
            // the prompt. The record that is removed is chosen by EntityId.
            int menuItemId = Convert.ToInt32(rowData["MenuItemId"]);

            if (menuItemId > 0)
            {
                // The prompt names the row's ColumnName so the user can see which setting is about
                // to go.
                if (_msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Are you Sure want to Delete " + rowData["ColumnName"].ToString() + "?", "Delete", "Cancel"))
                {
                    long entityId;
                    // EntityId is parsed from its text. A DBNull value becomes an empty string, so
                    // TryParse fails and the delete is skipped without any message, even after the
                    // user confirmed.
                    if (long.TryParse(rowData["EntityId"].ToString(), out entityId))
                    {
                        string strQry = "Delete from dbo." + CalroVio.Enums.FTables.VOUTILITYUSERCONFIG.ToString() + " where EntityId = " + entityId.ToString();
                        string strRes = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(strQry);

                        // A null or empty result counts as success. Only then is the row removed
                        // from the grid's data source, so a failed delete leaves it on screen.
                        if (string.IsNullOrEmpty(strRes))
                        {
                            _msgh.MessageBox(CalroVio.Enums.MessageType.Information, " Deleted Successfully.");
                            RemoveDataFromBodyDataSource(rowData);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds the report definition for LandevelUserColumnsReport: no option fields, the column
    /// list, and a query filtered to one menu item.
    /// </summary>
    public struct LandevelUserColumnsReportDesign
    {
        /// <summary>
        /// Holds the id passed to ReportDesign so that the parameterless GetQuery can read it.
        /// </summary>
        int _menuItemId;
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            // This must be set before GetQuery runs in the initializer below. Otherwise the filter
            // would use the previous value, or 0 on a fresh struct.
            _menuItemId = menuItemId;
            LandevelUserReportData reportData = new LandevelUserReportData()
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                Query = GetQuery(),
            };

            return reportData;
        }

        string GetQuery()
        {
            // The id is appended as text; for example, menu item 42 ends the query with where
            // MenuItemId =42. The aliases give each DataRow the names that the grid columns and
            // DeleteProcess look up, such as EntityId, MenuItemId and ColumnName.
            return "select a.EntityId as EntityId, MenuItemId as MenuItemId,dbo.MenuItemName(MenuItemId) as MenuItemName,TabName as TabName, " +
                " a.UserColumnId as UserColumnId,Position as Position,Width as Width,Caption as Caption,IsHide as IsHide,IsReadOnly as IsReadOnly, IsRequired as IsRequired, a.ColumnName as ColumnName  " +
                " from dbo." + CalroVio.Enums.FTables.VOUTILITYUSERCONFIG.ToString() + "  a  where MenuItemId  =" + _menuItemId.ToString();
        }

        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            return new List<LandevelReportColumnsData>();
        }

        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> reportColumnsList = new List<LandevelReportColumnsData>();

            // Positions follow the Add order: Delete is 0, Edit is 1, ColumnName is 2, and so on
            // through ColumnId at 13.
            reportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "Delete", Width = 30, Caption = "Del", ImageName = "Delete", DataType = CalroVio.Enums.LandevelDataTypes.Button.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "Edit", Width = 35, Caption = "Edit", ImageName = "Edit", DataType = CalroVio.Enums.LandevelDataTypes.Button.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "ColumnName", Caption = "Columns", Width = 100, DataType = CalroVio.Enums.LandevelDataTypes.String.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "TabName", Caption = "Tab Name", Width = 100, DataType = CalroVio.Enums.LandevelDataTypes.String.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "Position", Caption = "Position", Width = 60, DataType = CalroVio.Enums.LandevelDataTypes.Number.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "Width", Caption = "Width", Width = 70, DataType = CalroVio.Enums.LandevelDataTypes.Number.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "Caption", Caption = "Caption", Width = 100, DataType = CalroVio.Enums.LandevelDataTypes.String.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "IsHide", Caption = "IsHide", Width = 70, DataType = CalroVio.Enums.LandevelDataTypes.Number.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "IsReadOnly", Caption = "IsReadOnly", Width = 70, DataType = CalroVio.Enums.LandevelDataTypes.Number.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "IsRequired", Caption = "IsRequired", Width = 70, DataType = CalroVio.Enums.LandevelDataTypes.Number.ToString(), Position = reportColumnsList.Count });
            // The last four columns are hidden. MenuItemId and EntityId still travel with each row
            // for DeleteProcess to read.
            reportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "MenuItemId", IsHidden = true, Width = 70, DataType = CalroVio.Enums.LandevelDataTypes.String.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "EntityId", IsHidden = true, Width = 70, DataType = CalroVio.Enums.LandevelDataTypes.Number.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "UserColumnId", IsHidden = true, Width = 70, DataType = CalroVio.Enums.LandevelDataTypes.Number.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "ColumnId", IsHidden = true, Width = 70, DataType = CalroVio.Enums.LandevelDataTypes.Number.ToString(), Position = reportColumnsList.Count });

            return reportColumnsList;
        }
    }
}
