/*
 * Lists vehicle chassis records through a stored-procedure report and lets a user act on a chosen
 * row from a right-click menu on the ChassisNo column. The constructor builds the menu, attaches
 * it to the grid and then calls EnableQtyToPrintToEditMode, in that order. View is allowed only
 * after Validation finds at least one filter filled. Each menu item reads the grid row left in the
 * menu's Tag and opens a dialog for it. AutoSR_ChassisNoUpdateUC supplies the default report
 * layout, with its filter options and grid columns, and RestoreDefaultConfig returns it.
 */
using DevExpress.Xpf.Grid;
using PelbeRio.ShowRoom.Inventory;
using PelbeRio.ShowRoom.SRPurchase;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CalroVio;
using CalveRel;
using CalveRel.Constants;

namespace PelbeRio.ShowRoom.SRDesigns
{
    public class AutoSR_ChassisNoUpdateDesignUC : DynamicUserReports
    {
        /// <summary>
        /// Stored so RestoreDefaultConfig can rebuild the default layout for this menu item.
        /// </summary>
        int menuItemId;

        /// <summary>
        /// Holds the report data passed in; Validation reads the user's current filter values from
        /// its _reportOptData.
        /// </summary>
        LandevelUserReportData _reportData;
        /// <summary>
        /// One menu instance is created per control and shared by both menu items; its Tag is how
        /// the clicked row reaches the handlers.
        /// </summary>
        CustomContextMenu _contextMenu;
        public AutoSR_ChassisNoUpdateDesignUC(int fmmenuItemId, LandevelUserReportData reportData, LandevelMenuItemData fmData) : base(fmmenuItemId, reportData, fmData)
        {
            menuItemId = fmmenuItemId;
            _reportData = reportData;
            _contextMenu = new CustomContextMenu();
            // The items are added before the menu is handed to the grid, so the menu is complete
            // when it is attached, and it is attached only to the ChassisNo column.
            GetMenuItem();
            _design.AddContextMenuToGrid(_contextMenu, AutoSR_TransCols.ChassisNo.ToString());
            _design.EnableQtyToPrintToEditMode();
        }

        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                // Only View is gated by Validation; every other header button goes straight to the
                // base, and a null column does nothing.
                if (columnData.ColumnName == "View")
                {
                    if (Validation())
                    {
                        base.HeaderButtonProcess(sender, e, columnData, rowData);
                    }
                }
                else
                {
                    base.HeaderButtonProcess(sender, e, columnData, rowData);
                }
            }
        }

        /// <summary>
        /// Requires at least one filter to be set, which stops View from loading every chassis;
        /// combo filters count when their Id is above zero, and colour, chassis and engine number
        /// count when their text is non-empty.
        /// </summary>
        private bool Validation()
        {

            // VehicleColorId, EngineNo and ChassisNo are read as strings, not master entries, so an
            // empty string means they are not set.
            if (_reportData._reportOptData.GetCommonMstDataResultOfMember(AutoSR_TransCols.VehicleModelId.ToString()).Id > 0
                || !string.IsNullOrEmpty(_reportData._reportOptData.GetStringResultOfMember(AutoSR_TransCols.EngineNo.ToString()))
                || _reportData._reportOptData.GetCommonMstDataResultOfMember(AutoSR_TransCols.KeyNo.ToString()).Id > 0
                || _reportData._reportOptData.GetCommonMstDataResultOfMember(AutoSR_TransCols.BatteryNo.ToString()).Id > 0
                || _reportData._reportOptData.GetCommonMstDataResultOfMember(AutoSR_TransCols.BatteryMake.ToString()).Id > 0
                || _reportData._reportOptData.GetCommonMstDataResultOfMember(AutoSR_TransCols.WheelType.ToString()).Id > 0
                || _reportData._reportOptData.GetCommonMstDataResultOfMember(AutoSR_TransCols.MFGDate.ToString()).Id > 0
                || !string.IsNullOrEmpty(_reportData._reportOptData.GetStringResultOfMember(AutoSR_TransCols.VehicleColorId.ToString()))
                || _reportData._reportOptData.GetCommonMstDataResultOfMember(AutoSR_TransCols.BatteryNo2.ToString()).Id > 0
                || _reportData._reportOptData.GetCommonMstDataResultOfMember(AutoSR_TransCols.ChargerNo.ToString()).Id > 0
                || _reportData._reportOptData.GetCommonMstDataResultOfMember(AutoSR_TransCols.ControllerNo.ToString()).Id > 0
                || !string.IsNullOrEmpty(_reportData._reportOptData.GetStringResultOfMember(AutoSR_TransCols.ChassisNo.ToString())))
            {
                // Any single filled filter is enough; for example, an Engine No typed in with
                // every combo left at Id 0 passes.
                return true;
            }
            else
            {
                (new MSGHelper()).MessageBox(MessageType.Information, "Please select atleast one Attribute.");

                // On failure the user is told, and the base View handler is skipped, so the grid
                // is not reloaded.
                return false;
            }
        }

        private void GetMenuItem()
        {
            // Clearing first keeps a repeated call from adding the two items a second time.
            _contextMenu.Items.Clear();
            MenuItem mItemUpdateChassisNo = new MenuItem();
            mItemUpdateChassisNo.Header = "Chassis No Update";
            mItemUpdateChassisNo.Click += new RoutedEventHandler(rgfbarRenameMi_Click);

            MenuItem mItemAttributesUpdation = new MenuItem();
            mItemAttributesUpdation.Header = "Chassis Attributes Updation";
            mItemAttributesUpdation.Click += new RoutedEventHandler(rgfbarAttributesUpdationMi_Click);

            _contextMenu.Items.Add(mItemUpdateChassisNo);
            _contextMenu.Items.Add(mItemAttributesUpdation);
        }

        private void rgfbarAttributesUpdationMi_Click(object sender, RoutedEventArgs e)
        {
            // The handler acts only when the Tag holds a DataRowView; any other Tag, including
            // null, leaves the click with no effect.
            if ((sender is MenuItem) && _contextMenu.Tag != null && _contextMenu.Tag is DataRowView)
            {
                DataRowView drView = (DataRowView)_contextMenu.Tag;
                if (drView != null)
                {
                    // The updation dialog works on the underlying DataRow, and the summary is
                    // refreshed after its constructor returns and before it is disposed.
                    using (new AutoSR_VChassisNoUpdationUC(drView.Row))
                    {
                        _design.UpdateSummary();
                    }
                }
            }
        }

        private void rgfbarRenameMi_Click(object sender, RoutedEventArgs e)
        {

            if ((sender is MenuItem) && _contextMenu.Tag != null && _contextMenu.Tag is DataRowView)
            {
                DataRowView drView = (DataRowView)_contextMenu.Tag;
                if (drView != null)
                {
                    // Here the rename dialog is only constructed and disposed; no summary refresh
                    // follows, unlike the attribute updation item.
                    using (new AutoSR_VChassisNoRenameUC(drView.Row))
                    {
                    }
                }
            }
        }
        public override object RestoreDefaultConfig()
        {
            // Returns a fresh default design, so any layout changes the user made for this menu
            // item are replaced.
            return new AutoSR_ChassisNoUpdateUC().ReportDesign(menuItemId);
        }
    }


    /// <summary>
    /// Builds the default LandevelUserReportData: the filter options shown above the grid, the grid
    /// columns, and the stored procedure FSP_ASM_ChassisNoUpdation that supplies the rows, with
    /// UseSP set to 1.
    /// </summary>
    public struct AutoSR_ChassisNoUpdateUC
    {
        private int _menuItemId;
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            return new LandevelUserReportData()
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                UseSP = 1,
                SPName = SPName.FSP_ASM_ChassisNoUpdation.ToString(),
            };
        }

        /// <summary>
        /// Each option takes its Position from the list's count just before it is added, so the
        /// order of the Add calls sets the positions: Vehicle Model 0, ChassisNo 1, Engine No 2,
        /// View 3. Vehicle Model is a combo over the VehicleModel master type, while ChassisNo and
        /// Engine No are free text.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> columns = new List<LandevelReportColumnsData>();

            columns.Add(new LandevelReportColumnsData()
            {
                ColumnName = AutoSR_TransCols.VehicleModelId.ToString(),
                Caption = "Vehicle Model",
                DataType = LandevelDataTypes.Combo.ToString(),
                Position = columns.Count,
                MstType = new ReportCMD()
                {
                    Id = Convert.ToInt64(MstTypeId.VehicleModel)
                }
            });

            // No Caption is set for this option, unlike the others.
            columns.Add(new LandevelReportColumnsData()
            {
                ColumnName = AutoSR_TransCols.ChassisNo.ToString(),
                DataType = LandevelDataTypes.Text.ToString(),
                Position = columns.Count
            });

            columns.Add(new LandevelReportColumnsData()
            {
                ColumnName = AutoSR_TransCols.EngineNo.ToString(),
                Caption = "Engine No",
                DataType = LandevelDataTypes.Text.ToString(),
                Position = columns.Count
            });

            // The View option is a button; clicking it reaches HeaderButtonProcess, where
            // Validation decides whether the report runs.
            columns.Add(new LandevelReportColumnsData()
            {
                ColumnName = "View",
                DataType = "Button",
                Position = columns.Count
            });

            return columns;
        }


        /// <summary>
        /// Grid columns use fixed positions rather than the running count used for the options.
        /// BatteryNo, BatteryNo2, ChargerNo and ControllerNo all carry Position 12. Disk and
        /// AutoStart are Boolean columns, and all the others are text with width 100.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            return new List<LandevelReportColumnsData>()
            {
                new LandevelReportColumnsData()
                {
                    // BranchId, LocationId, BinId, VehicleGroup and ChassisNoId are marked hidden,
                    // so they stay in the layout and the row data but are not shown.
                    ColumnName = "BranchId",
                    Caption = "Branch",
                    DataType = LandevelDataTypes.Text.ToString(),
                    Position = 1,
                    Width = 100,
                    IsHidden = true

                },

                new LandevelReportColumnsData()
                {
                    ColumnName = "LocationId",
                    Caption = "Location",
                    DataType = LandevelDataTypes.Text.ToString(),
                    Position = 2,
                    Width = 100,
                    IsHidden = true

                },

                new LandevelReportColumnsData()
                {
                    ColumnName = "BinId",
                    Caption = "Bin",
                    DataType = LandevelDataTypes.Text.ToString(),
                    Position = 3,
                    Width = 100,
                    IsHidden = true

                },

                new LandevelReportColumnsData()
                {
                    ColumnName = "VehicleGroup",
                    DataType = LandevelDataTypes.Text.ToString(),
                    Position = 4,
                    Width = 100,
                    IsHidden = true

                },

                new LandevelReportColumnsData()
                {
                    ColumnName = AutoSR_TransCols.VehicleModelId.ToString(),
                    Caption = "Vehicle Model",
                    DataType = LandevelDataTypes.Text.ToString(),
                    Position = 5,
                    Width = 100
                },

                new LandevelReportColumnsData()
                {
                    ColumnName = AutoSR_TransCols.VehicleColorId.ToString(),
                    Caption = "Vehicle Color",
                    DataType = LandevelDataTypes.Text.ToString(),
                    Position = 6,
                    Width = 100
                },

                new LandevelReportColumnsData()
                {
                    ColumnName = AutoSR_TransCols.ChassisNo.ToString(),
                    DataType = LandevelDataTypes.Text.ToString(),
                    Position = 7,
                    Width = 100
                },

                new LandevelReportColumnsData()
                {
                    ColumnName = AutoSR_TransCols.ChassisNoId.ToString(),
                    DataType = LandevelDataTypes.Text.ToString(),
                    Position = 8,
                    Width = 100,
                    IsHidden = true
                },

                new LandevelReportColumnsData()
                {
                    ColumnName = AutoSR_TransCols.EngineNo.ToString(),
                    Caption = "Engine No",
                    DataType = LandevelDataTypes.Text.ToString(),
                    Position = 9,
                    Width = 100
                },
                new LandevelReportColumnsData()
                {
                    ColumnName = AutoSR_TransCols.KeyNo.ToString(),
                    Caption = "Key no",
                    DataType = LandevelDataTypes.Text.ToString(),
                    Position = 10,
                    Width = 100
                },

                new LandevelReportColumnsData()
                {
                    ColumnName = AutoSR_TransCols.BatteryMake.ToString(),
                    Caption = "Battery Make",
                    DataType = LandevelDataTypes.Text.ToString(),
                    Position = 11,
                    Width = 100
                },
                new LandevelReportColumnsData()
                {
                    ColumnName = AutoSR_TransCols.BatteryNo.ToString(),
                    Caption = "Battery No",
                    DataType = LandevelDataTypes.Text.ToString(),
                    Position = 12,
                    Width = 100
                },
                new LandevelReportColumnsData()
                {
                    ColumnName = AutoSR_TransCols.BatteryNo2.ToString(),
                    Caption = "Battery No2",
                    DataType = LandevelDataTypes.Text.ToString(),
                    Position = 12,
                    Width = 100
                },
                new LandevelReportColumnsData()
                {
                    ColumnName = AutoSR_TransCols.ChargerNo.ToString(),
                    Caption = "Charger No",
                    DataType = LandevelDataTypes.Text.ToString(),
                    Position = 12,
                    Width = 100
                },
                new LandevelReportColumnsData()
                {
                    ColumnName = AutoSR_TransCols.ControllerNo.ToString(),
                    Caption = "Controller No",
                    DataType = LandevelDataTypes.Text.ToString(),
                    Position = 12,
                    Width = 100
                },

                new LandevelReportColumnsData()
                {
                    ColumnName = AutoSR_TransCols.WheelType.ToString(),
                    Caption = "Wheel Type",
                    DataType = LandevelDataTypes.Text.ToString(),
                    Position = 13,
                    Width = 100
                },
                new LandevelReportColumnsData()
                {
                    ColumnName = AutoSR_TransCols.MFGDate.ToString(),
                    Caption = "MFGDate",
                    DataType = LandevelDataTypes.Text.ToString(),
                    Position = 14,
                    Width = 100
                },
                new LandevelReportColumnsData()
                {
                    ColumnName = AutoSR_TransCols.Disk.ToString(),
                    Caption = "Disk",
                    DataType = LandevelDataTypes.Boolean.ToString(),
                    Position = 15,
                    Width = 100
                },
                new LandevelReportColumnsData()
                {
                    ColumnName = AutoSR_TransCols.AutoStart.ToString(),
                    Caption = "Auto Start",
                    DataType = LandevelDataTypes.Boolean.ToString(),
                    Position = 16,
                    Width = 100
                }
            };
        }
    }
}
