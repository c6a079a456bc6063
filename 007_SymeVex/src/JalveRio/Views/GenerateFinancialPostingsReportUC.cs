/*
 * Shows a grid of financial posting definitions for a menu item, with a Delete and an Edit button
 * on each row. The companion struct builds the report definition that is passed to the
 * constructor: an empty option list, six columns, and a query from TransToolHelper. A Delete click
 * asks for confirmation, deletes the row's record by EntityId and drops the row from the grid. An
 * Edit click hands the row back to the hosting window through its Tag and closes that window.
 */
using TeltaZa.ControlFactory;
using TellaDex.Helpers;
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
    public class GenerateFinancialPostingsReportUC : DynamicUserReports
    {
        LandevelUserReportData _reportData;
        CustomContextMenu _contextMenu;
        /// <summary>
        /// Hosting window; ModifyProcess writes to it, so the caller must assign it before any Edit
        /// click.
        /// </summary>
        public FI_MessageLib.Default.CustomWindow win;
        public GenerateFinancialPostingsReportUC(int menuItemId, LandevelUserReportData reportData, bool isPivotButton) : base(menuItemId, reportData, false)
        {
            _reportData = reportData;
            _contextMenu = new CustomContextMenu();
            ViewReportProcess();
            SetMaxHeightOfGrid(350);
        }
        
        /// <summary>
        /// Dispatch is by the clicked button column's ColumnName, so the case labels must match the
        /// names set in GenerateFinancialPostingsReportUCDesign.GetReportColumnsList. A null
        /// column, or any other column name, does nothing.
        /// </summary>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {
                switch (columnData.ColumnName)
                {
                    case "Edit":
                        ModifyProcess(rowData);
                        break;
                    case "Delete":
                        DeleteProcess(rowData);
                        break;
                    default:
                        break;
                }
            }
        }

        void DeleteProcess(DataRow rowData)
        {
            int entityId = Convert.ToInt32(rowData["EntityId"]);

            // Rows whose EntityId is 0 or below are skipped before the prompt, so nothing is
            // deleted for them.
            if (entityId > 0)
            {
                if (_msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Are you Sure want to Delete the row?", "Delete", "Cancel"))
                {
                    string strQry = "Delete from dbo." + CalroVio.Enums.FTables.LandevelCustomFinancialPostings.ToString() + " where EntityId = " + entityId.ToString();
                    string strRes = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(strQry);

                    // Only a null or empty result from the database helper counts as success. Any
                    // other text leaves the grid row in place and shows no message.
                    if (string.IsNullOrEmpty(strRes))
                    {
                        _msgh.MessageBox(CalroVio.Enums.MessageType.Information, " Deleted Successfully.");
                        RemoveDataFromBodyDataSource(rowData);
                    }
                }
            }
        }

        /// <summary>
        /// Edit does not open an editor here. It marks the window as OK, passes the selected
        /// DataRow in Tag and closes it, so the caller reads the row after the window returns.
        /// </summary>
        void ModifyProcess(DataRow rowData)
        {
            win.OKClicked = true;
            win.Tag = rowData;
            win.Close();
        }
    }
    
    public struct GenerateFinancialPostingsReportUCDesign
    {
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            LandevelUserReportData reportData = new LandevelUserReportData()
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                Query = GetQuery(menuItemId),
            };

            return reportData;
        }

        /// <summary>
        /// The query text comes from TransToolHelper, which is given the menu item id as a string.
        /// </summary>
        string GetQuery(int menuItemId)
        {
            TransToolHelper transToolHelper = new TransToolHelper();
            return transToolHelper.GetFinancialPostingsQuery(menuItemId.ToString());
        }

        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            return new List<LandevelReportColumnsData>();
        }

        /// <summary>
        /// Each column's Position is the list count when it is added: Delete is 0, Edit is 1,
        /// MenuItemName is 2, and so on to EntityId at 5. Reordering the Add calls reorders the
        /// grid.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> reportColumnsList = new List<LandevelReportColumnsData>();

            reportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "Delete", Width = 30, Caption = "Del", ImageName = "Delete", DataType = CalroVio.Enums.LandevelDataTypes.Button.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "Edit", Width = 35, Caption = "Edit", ImageName = "Edit", DataType = CalroVio.Enums.LandevelDataTypes.Button.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "MenuItemName", Caption = "Menu Item Name", Width = 130, DataType = CalroVio.Enums.LandevelDataTypes.String.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "TabName", Caption = "Tab Name", Width = 90, DataType = CalroVio.Enums.LandevelDataTypes.String.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "GenerationData", IsHidden = true, Width = 90, DataType = CalroVio.Enums.LandevelDataTypes.String.ToString(), Position = reportColumnsList.Count });
            // GenerationData and EntityId are hidden from view. EntityId still travels with each
            // row, where DeleteProcess reads it as the delete key.
            reportColumnsList.Add(new LandevelReportColumnsData() { ColumnName = "EntityId", IsHidden = true, Width = 70, DataType = CalroVio.Enums.LandevelDataTypes.Number.ToString(), Position = reportColumnsList.Count });

            return reportColumnsList;
        }
    }
}
