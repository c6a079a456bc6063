/*
 * Shows the rows of the LandevelAssignMobileMenu table in a grid with Delete and Edit button
 * columns, using the design that AssignMobileMenuViewDesignUC builds. The design struct supplies
 * the SQL query and the column list. The view class passes them to its base report, which routes
 * button clicks into BodyButtonProcess. Delete asks for confirmation, removes the row from the
 * table and then from the grid. Edit hands the clicked row to the hosting window through win and
 * closes it, so the host must assign win before any Edit click.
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
    public class AssignMobileMenuViewDataUC : DynamicUserReports
    {
        private LandevelUserReportData _reportData;
        private CustomContextMenu _contextMenu;
        /// <summary>
        /// Hosting window, assigned from outside this class; ModifyProcess sets OKClicked to true,
        /// puts the chosen DataRow in Tag and closes it, so the row leaves this view through Tag.
        /// </summary>
        public CustomWindow win;

        /// <summary>
        /// The base constructor runs first with the report design, and ViewReportProcess is called
        /// only after the fields below are set.
        /// </summary>
        public AssignMobileMenuViewDataUC(int menuItemId, LandevelUserReportData reportData, bool isPivotButton)
            : base(menuItemId, reportData, false, null)
        {
            _reportData = reportData;
            _contextMenu = new CustomContextMenu();
            ViewReportProcess();
        }

        /// <summary>
        /// Dispatches on the ColumnName of the clicked button column, which must match the names
        /// used in GetReportColumnsList exactly; a null column or any other name does nothing.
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
                }
            }
        }

        private void ModifyProcess(DataRow rowData)
        {
            win.OKClicked = true;
            win.Tag = rowData;
            win.Close();

        }

       private void DeleteProcess(DataRow rowData)
        {
            // EntityId comes from the query's EntityId column; because && short-circuits, a
            // non-positive id skips the confirmation dialog and nothing is deleted.
            int EntityId = Convert.ToInt32(rowData["EntityId"]);
            if (EntityId > 0 && _msgh.MessageBox(MessageType.OKCancel, "Are you Sure want to Delete the row?", "Delete", "Cancel"))
            {
                string deleteQry = "Delete from dbo." + FTables.LandevelAssignMobileMenu.ToString() + " where EntityId = " + EntityId.ToString();
                // A null or empty result from GetResultFromDB counts as success; any other text
                // leaves the grid row in place and shows no message.
                if (string.IsNullOrEmpty(new GetDataBaseResultHelper().GetResultFromDB(deleteQry)))
                {
                    _msgh.MessageBox(MessageType.OKCancel, " Deleted Successfully.");
                    RemoveDataFromBodyDataSource(rowData);
                }
            }
        }


    }

    /// <summary>
    /// Holds no state. ReportDesign gathers the empty options list, the column list and the query
    /// into one LandevelUserReportData.
    /// </summary>
    public struct AssignMobileMenuViewDesignUC
    {

        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            LandevelUserReportData reportData = new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                Query = GetQuery(menuItemId)
            };

            return reportData;
        }

        /// <summary>
        /// Returns a fixed query with no where clause, so every assignment row is listed. The
        /// database functions MenuItemName and GetMstName turn the stored ids into the MenuItemName
        /// and UserRole text columns.
        /// </summary>
        private string GetQuery(int MenuItemParentId)
        {         
           
            string qry = @"select EntityId as EntityId, MenuItemId as MenuItemId,dbo.MenuItemName(MenuItemId) as MenuItemName,dbo.GetMstName(UserRoleId) as UserRole,
Module as Module,MenuItemTypeId as MenuItemTypeId from dbo.LandevelAssignMobileMenu ";
                
            return qry;
        }

        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            return new List<LandevelReportColumnsData>();
        }

        /// <summary>
        /// Each Position is the list's Count just before the Add, so columns are numbered in
        /// insertion order: Delete 0, Edit 1, MenuItemName 2, Module 3, UserRole 4, MenuItemTypeId
        /// 5, MenuItemId 6; inserting a column shifts every later position.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> reportColumnsList = new List<LandevelReportColumnsData>();

            // The ColumnName values of the two button columns, "Delete" and "Edit", are the keys
            // BodyButtonProcess switches on.
            reportColumnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "Delete",
                Width = 30,
                Caption = "Del",
                ImageName = "Delete",
                DataType = LandevelDataTypes.Button.ToString(),
                Position = reportColumnsList.Count
            });
            reportColumnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "Edit",
                Width = 35,
                Caption = "Edit",
                ImageName = "Edit",
                DataType = LandevelDataTypes.Button.ToString(),
                Position = reportColumnsList.Count
            });
            reportColumnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "MenuItemName",
                Caption = "MenuItem Name",
                Width = 250,
                DataType = LandevelDataTypes.String.ToString(),
                Position = reportColumnsList.Count
            });

            reportColumnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "Module",
                Caption = "Module",
                Width = 250,
                DataType = LandevelDataTypes.String.ToString(),
                Position = reportColumnsList.Count
            });


            reportColumnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "UserRole",
                Caption = "User Role",
                Width = 150,
                DataType = LandevelDataTypes.String.ToString(),
                Position = reportColumnsList.Count
            });
            reportColumnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "MenuItemTypeId",
                Caption = "MenuItemTypeId",
                Width = 100,
                IsHidden = true,
                DataType = LandevelDataTypes.String.ToString(),
                Position = reportColumnsList.Count
            });
            reportColumnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "MenuItemId",
                IsHidden =true,
                Width = 70,
                DataType = LandevelDataTypes.Decimal.ToString(),
                Position = reportColumnsList.Count
            });
          
            return reportColumnsList;
        }
    }

    }
