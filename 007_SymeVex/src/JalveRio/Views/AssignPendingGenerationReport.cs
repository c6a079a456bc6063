/*
 * Lists the rows of LandevelCustomPendingGeneration in a grid, with Delete and Edit button columns
 * that AssignPendingGenerationReportDesign can hide. ReportDesign records the hide flag before it
 * builds the columns, then passes the query and column list to the report view. The view's base
 * routes button clicks into BodyButtonProcess. Delete confirms, deletes by PGId and then drops the
 * row from the grid. Edit passes the clicked row out through the hosting window's Tag, sets
 * OKClicked and closes the window, and does nothing while win is unassigned.
 */
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Default;
using TellaDex.Helpers;
using GarbeVik;
using GarbeVik.Helpers;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace JalveRio.Views
{
    public class AssignPendingGenerationReport : DynamicUserReports
    {
        private LandevelUserReportData _reportData;
        private CustomContextMenu _contextMenu;
        public CustomWindow win;

        /// <summary>
        /// The base constructor is given the design first, and ViewReportProcess runs only after
        /// the fields here are set.
        /// </summary>
        public AssignPendingGenerationReport(int menuItemId, LandevelUserReportData reportData, bool isPivotButton)
            : base(menuItemId, reportData, false, null)
        {
            _reportData = reportData;
            _contextMenu = new CustomContextMenu();
            ViewReportProcess();
        }

        /// <summary>
        /// Case labels must equal the ColumnName values of the design's button columns; a null
        /// column or any other name is ignored.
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

                }
            }
        }


        private void DeleteProcess(DataRow rowData)
        {
            // Reads PGId from the row. The query in GetQuery selects the PGId column, which the
            // grid keeps as a hidden column.
            int PGId = Convert.ToInt32(rowData["PGId"]);
            // A PGId of 0 or less means no dialog and no delete, since && stops before MessageBox
            // is called.
            if (PGId > 0 && _msgh.MessageBox(MessageType.OKCancel, "Are you Sure want to Delete the row?", "Delete", "Cancel"))
            {
                string deleteQry = "Delete from dbo." + FTables.LandevelCustomPendingGeneration.ToString() + " where PGId = " + PGId.ToString();
                // A null or empty result counts as success; otherwise the grid is left unchanged
                // and no message is shown.
                if (string.IsNullOrEmpty(new GetDataBaseResultHelper().GetResultFromDB(deleteQry)))
                {
                    _msgh.MessageBox(MessageType.OKCancel, " Deleted Successfully.");
                    RemoveDataFromBodyDataSource(rowData);
                }
            }
        }
        private void ModifyProcess(DataRow rowData)
        {
            // Without a hosting window assigned to win, Edit clicks have no effect instead of
            // touching a null reference.
            if (win != null)
            {
                win.OKClicked = true;
                win.Tag = rowData;
                win.Close();
            }

        }
    }

    /// <summary>
    /// Being a struct, the _hide value set by ReportDesign lives only in that one instance, so
    /// GetReportColumnsList sees it only when run on the same instance after ReportDesign.
    /// </summary>
    public struct AssignPendingGenerationReportDesign
    {
        /// <summary>
        /// Copied into IsHidden of the Delete and Edit columns; it defaults to false, so
        /// GetReportColumnsList on a fresh instance shows both buttons.
        /// </summary>
        bool _hide;

        public LandevelUserReportData ReportDesign(int menuItemId, bool hide)
        {
            // Must be assigned before the initializer below calls GetReportColumnsList, or the
            // button columns would take the earlier value.
            _hide = hide;
            LandevelUserReportData reportData = new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                Query = GetQuery(menuItemId)
            };

            return reportData;
        }

        /// <summary>
        /// The CASE turns CategoryId 1 into 'Financial Pendings' and 0 into 'Inventory Pendings',
        /// and any other value gives NULL. Rows come back sorted by the MenuItemName alias, and
        /// PGId is selected so DeleteProcess can read it.
        /// </summary>
        private string GetQuery(int menuItemId)
        {
            string qry = @"select EntityId as EntityId, dbo.MenuItemName(MenuItemId) as MenuItemName, MenuItemId as MenuItemId, PendingTypeId as PendingTypeId, 
a.PendingTypeId as PendingTypeName, CategoryId as CategoryId, ComponentName as ComponentName,
 CASE   WHEN CategoryId = 1  THEN 'Financial Pendings' 
 WHEN CategoryId = 0 THEN 'Inventory Pendings'  END as PendingCategory,  a.EntityId as EntityId, 
 TabName as TabName, GenerationData as GenerationData, a.PGId as PGId  from dbo.LandevelCustomPendingGeneration a
  order by MenuItemName";

            return qry;
        }

        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            return new List<LandevelReportColumnsData>();
        }

        /// <summary>
        /// Positions follow insertion order: Delete 0, Edit 1, MenuItemName 2, PendingTypeId 3,
        /// CategoryId 4, TabName 5, PGId 6, then hidden CategoryId 7 and PendingTypeId 8. The
        /// visible Pending Type and Category columns show the raw id values that the query returns.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> reportColumnsList = new List<LandevelReportColumnsData>();

            reportColumnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "Delete",
                Width = 30,
                Caption = "Del",
                IsHidden = _hide,
                ImageName = "Delete",
                DataType = LandevelDataTypes.Button.ToString(),
                Position = reportColumnsList.Count
            });
            reportColumnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "Edit",
                Width = 35,
                Caption = "Edit",
                IsHidden = _hide,
                ImageName = "Edit",
                DataType = LandevelDataTypes.Button.ToString(),
                Position = reportColumnsList.Count
            });
            reportColumnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "MenuItemName",
                Caption = "Menu Item Name",
                Width = 200,
                DataType = LandevelDataTypes.String.ToString(),
                Position = reportColumnsList.Count
            });
          
            reportColumnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "PendingTypeId",
                Caption = "Pending Type",
                Width = 150,
                DataType = LandevelDataTypes.String.ToString(),
                Position = reportColumnsList.Count
            });

            reportColumnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "CategoryId",
                Caption = "Category",
                Width = 150,
                DataType = LandevelDataTypes.String.ToString(),
                Position = reportColumnsList.Count
            });

            reportColumnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "TabName",
                Caption = "Tab Name",
                Width = 90,
                DataType = LandevelDataTypes.String.ToString(),
                Position = reportColumnsList.Count
            });
            reportColumnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "PGId",
                Caption = "PGId",
                Width = 100,
                IsHidden = true,
                DataType = LandevelDataTypes.Decimal.ToString(),
                Position = reportColumnsList.Count
            });
          
            reportColumnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "CategoryId",
                IsHidden = true,
                Width = 70,
                DataType = LandevelDataTypes.Decimal.ToString(),
                Position = reportColumnsList.Count
            });
            reportColumnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "PendingTypeId",
                IsHidden = true,
                Width = 70,
                DataType = LandevelDataTypes.Decimal.ToString(),
                Position = reportColumnsList.Count
            });
            return reportColumnsList;
        }


       
    }

}
