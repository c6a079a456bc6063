/*
 * Builds a bulk-delete screen for transactions on top of the dynamic report framework.
 * BulkDeleteDesignUC describes the filter bar and the grid, and its rows come from the stored
 * procedure named in SPName. BulkDeleteUC uses that design as its default layout and fills the
 * menu-item lookup with transaction-type menu items. It also sends header button clicks to either
 * reload the screen or delete the ticked rows. A bulk delete opens the transaction screen of the
 * first selected row's menu item and calls DeleteTransaction once per row. Each row's details are
 * passed to that screen through the menu item's Tag.
 */
using GarbeVik.Helpers;
using GarbeVik;
using GarbeVik.Helpers;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using CalroVio.Enums;
using CalroVio.Helpers;
using FI_TransDesigner;
using System.Windows;
using DevExpress.Xpf.Editors;

namespace GarbeVik
{
    /// <summary>
    /// Holds no state: every call builds new lists, so callers can change the result without
    /// touching later designs.
    /// </summary>
    public struct BulkDeleteDesignUC
    {
        /// <summary>
        /// Joins the filter controls and grid columns into one design, and sets UseSP so the grid
        /// is filled from the stored procedure instead of another source.
        /// </summary>
        public LandevelUserReportData ReportDesign()
        {
            return new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                UseSP = 1,
                SPName = CalroVio.Enums.SPName.GetBulkDeleteData.ToString()
                    
            };
        }
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> reportoptionslist = new List<LandevelReportColumnsData>();

            // DateRange is added first with Position -1 instead of the running count, so the next
            // entry gets Position 1, not 0.
            reportoptionslist.Add(new LandevelReportColumnsData
            {
                ColumnName = "DateRange",
                DataType = LandevelDataTypes.DevExpDateRangeCtrl.ToString(),
                Position = -1,
                Width = 150,
                MstType = new ReportCMD()
                {
                    Id = Convert.ToInt64(MstTypeGroups.ReportTransDateRanges)
                }
            });
            // Position = Count gives each entry its index in the list, so MenuItemId is 1 here.
            // HeaderCheckBoxProcess looks for the name "MenuItemId" to fill this lookup.
            reportoptionslist.Add(new LandevelReportColumnsData
            {
                ColumnName = "MenuItemId",
                Caption = "Menu Item Name",
                DataType = LandevelDataTypes.DevExpReportLookUpEdit.ToString(),
                Position = reportoptionslist.Count,
                Width = 180,
              
            });


            reportoptionslist.Add(new LandevelReportColumnsData
            {
                ColumnName = "FromDate",
                DataType = LandevelDataTypes.DevExpDateEdit.ToString(),
                Position = reportoptionslist.Count
            });
            reportoptionslist.Add(new LandevelReportColumnsData
            {
                ColumnName = "ToDate",
                DataType = LandevelDataTypes.DevExpDateEdit.ToString(),
                Position = reportoptionslist.Count
            });

            reportoptionslist.Add(new LandevelReportColumnsData
            {
                ColumnName = "View",
                DataType = LandevelDataTypes.DevExpButton.ToString(),
                Position = reportoptionslist.Count
            });
            // The ColumnName values "BulkDelete" and "Refresh" must match the case labels in
            // HeaderButtonProcess, or the buttons do nothing beyond the base handling.
            reportoptionslist.Add(new LandevelReportColumnsData
            {
                ColumnName = "BulkDelete",
                Caption = "Bulk Delete",
                DataType = LandevelDataTypes.DevExpButton.ToString(),
                Width = 100,
                Position = reportoptionslist.Count
            });
            reportoptionslist.Add(new LandevelReportColumnsData
            {
                ColumnName = "Refresh",
                Caption="Refresh",
                DataType = LandevelDataTypes.DevExpButton.ToString(),
                Width = 100,
                Position = reportoptionslist.Count
            });
            return reportoptionslist;
        }

        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> reportcolumnslist = new List<LandevelReportColumnsData>();

            // Hidden from view, but VoucherBulkDeleteProcess reads it from each selected row by
            // the name "TransId".
            reportcolumnslist.Add(new LandevelReportColumnsData
            {
                ColumnName = CalroVio.Enums.FCols.TransId.ToString(),
                IsHidden = true,
                DataType = LandevelDataTypes.String.ToString(),
                Caption = "TransId",
                Position = reportcolumnslist.Count,
                Width = 120,

            });
            // Select is the only column set ReadOnly = false. Rows whose Select cell is the
            // boolean true are the ones that get deleted.
            reportcolumnslist.Add(new LandevelReportColumnsData
            {
                ColumnName = CalroVio.Enums.FCols.Select.ToString(),
                DataType = LandevelDataTypes.Boolean.ToString(),
                Caption = "Select",
                ReadOnly = false,
                Position = reportcolumnslist.Count,
                Width = 120,
            });
            reportcolumnslist.Add(new LandevelReportColumnsData
            {
                ColumnName = CalroVio.Enums.FCols.Date.ToString(),
                DataType = LandevelDataTypes.String.ToString(),
                Caption = "Date",
                Position = reportcolumnslist.Count,
                Width = 120,
            });
            reportcolumnslist.Add(new LandevelReportColumnsData
            {
                ColumnName = CalroVio.Enums.FCols.VoucherNo.ToString(),
                DataType = LandevelDataTypes.String.ToString(),
                Caption = "Voucher No",
                Position = reportcolumnslist.Count,
                Width = 140,
            });
            // Both VN and VS are hidden, and VoucherBulkDeleteProcess reads both by name. VN is
            // later passed through Convert.ToInt32, so its value must fit in an int.
            reportcolumnslist.Add(new LandevelReportColumnsData
            {
                ColumnName = "VN",
                DataType = LandevelDataTypes.Long.ToString(),
                Caption = "VS",
                IsHidden = true,
                Position = reportcolumnslist.Count,
                Width = 120,

            });
            reportcolumnslist.Add(new LandevelReportColumnsData
            {
                ColumnName = "VS",
                DataType = LandevelDataTypes.String.ToString(),
                Caption = "VNo",
                IsHidden = true,
                Position = reportcolumnslist.Count,
                Width = 120,

            });
            reportcolumnslist.Add(new LandevelReportColumnsData
            {
                ColumnName = CalroVio.Enums.FCols.RefBillNo.ToString(),
                DataType = LandevelDataTypes.String.ToString(),
                Caption = "Ref Bill No",
                Position = reportcolumnslist.Count,
                Width = 120,
            });
            reportcolumnslist.Add(new LandevelReportColumnsData
            {
                ColumnName = CalroVio.Enums.FCols.Remarks.ToString(),
                DataType = LandevelDataTypes.String.ToString(),
                Caption = "Remarks",
                Position = reportcolumnslist.Count,
                Width = 120,
            });

            reportcolumnslist.Add(new LandevelReportColumnsData
            {
                ColumnName = "CreatedDate",
                DataType = LandevelDataTypes.String.ToString(),
                Caption = "Created Date",
                Position = reportcolumnslist.Count,
                Width = 120,
                IsHidden = true
            });
            reportcolumnslist.Add(new LandevelReportColumnsData
            {
                ColumnName = "CreatedTime",
                DataType = LandevelDataTypes.String.ToString(),
                Caption = "Created Time",
                Position = reportcolumnslist.Count,
                Width = 120,
                IsHidden = true
            });
            reportcolumnslist.Add(new LandevelReportColumnsData
            {
                ColumnName = "CreatedUser",
                DataType = LandevelDataTypes.String.ToString(),
                Caption = "Created User",
                Position = reportcolumnslist.Count,
                Width = 120,
                IsHidden = true
            });
            return reportcolumnslist;
        }

    }
    public class BulkDeleteUC : DynamicUserReports
    {
        /// <summary>
        /// Kept so RefreshProcess can reload this same screen, and passed as VoucherBulkDelete with
        /// each row being deleted.
        /// </summary>
        private int menuItemId = 0;
        private LandevelUserReportData _reportData = null;
        public BulkDeleteUC(int fmmenuItemId, LandevelUserReportData reportData, bool withoutPivotoption) : base(fmmenuItemId, reportData, false, null)
        {
            menuItemId = fmmenuItemId;
            _reportData = reportData;

        }
        /// <summary>
        /// Returns a newly built design each time, so resetting the layout always goes back to the
        /// hard-coded options and columns.
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            BulkDeleteDesignUC design = new BulkDeleteDesignUC();
            return design.ReportDesign();
        }
        /// <summary>
        /// Nothing runs when columnData is null. Otherwise the base handler runs after the custom
        /// action for every button, including BulkDelete and Refresh.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                switch (columnData.ColumnName)
                {
                    case "BulkDelete":
                        VoucherBulkDeleteProcess();
                        break;
                    case "Refresh":
                        RefreshProcess();
                        break;
                }
                base.HeaderButtonProcess(sender, e, columnData, rowData);
            }
        }
        /// <summary>
        /// The session flag is true only while the screen is reassigned to the content panel, then
        /// cleared. Anything that checks it during that call sees a refresh in progress.
        /// </summary>
        private void RefreshProcess()
        {
            LoginUserSession.refreshClicked = true;
            MainWinPanelHelper panel = new MainWinPanelHelper();
            panel.AssignScreenToContentPanel(menuItemId);
            LoginUserSession.refreshClicked = false;
        }
        /// <summary>
        /// The lookup is filled through the checkbox hook whenever its column is MenuItemId. The
        /// base handler then runs for every column.
        /// </summary>
        public override void HeaderCheckBoxProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null && columnData.ColumnName.Equals("MenuItemId"))
            {
                GetMenuItemIdComboBoxList(sender);
            }
            base.HeaderCheckBoxProcess(sender, e, columnData, rowData);
        }
        /// <summary>
        /// Fills the lookup only when its ItemsSource is an empty List&lt;ReportCMD&gt;. A null
        /// source, another type or a list that already has items is left alone, so the list is
        /// built once.
        /// </summary>
        private void GetMenuItemIdComboBoxList(object sender)
        {
            if (sender != null)
            {
                ReportLookUpEdit lookUp = sender as ReportLookUpEdit;
                if (lookUp != null && lookUp.ItemsSource != null)
                {
                    List<ReportCMD> itemsSource = lookUp.ItemsSource as List<ReportCMD>;
                    if (itemsSource != null && itemsSource.Count == 0)
                    {
                        // Keeps only Transactions menu items. Module and SubModule are carried in
                        // the Code and Description fields of each entry.
                        List<LandevelMenuItemData> data = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemTypeId.Equals((int)MenuItemTypeId.Transactions)).ToList();
                        if (data != null)
                        {
                            for (int i = 0; i < data.Count; i++)
                            {
                                ReportCMD cmd = new ReportCMD();
                                cmd.Id = data[i].MenuItemId;
                                cmd.Name = data[i].MenuItemName;
                                cmd.Code = data[i].Module;
                                cmd.Description = data[i].SubModule;
                                itemsSource.Add(cmd);
                            }
                        }
                        // The same list object was changed in place, so ItemsSource is cleared and
                        // set again to make the editor bind to the new items.
                        lookUp.ItemsSource = null;
                        lookUp.ItemsSource = itemsSource;
                    }
                }
            }
        }


        /// <summary>
        /// Runs in this order: check for rows, check for ticked rows, ask for confirmation, then
        /// delete. Each failed check shows a message and stops. It always returns 0.
        /// </summary>
        private int VoucherBulkDeleteProcess()
        {
            try
            {
                DataTable bodyDS = _design.GetBodyDataSource();
                if (bodyDS != null && bodyDS.Rows.Count > 0)

                {
                    // Equals(true) on the boxed cell value means DBNull or false cells are
                    // skipped, not treated as errors.
                    List<DataRow> rowsData = bodyDS.AsEnumerable().Where(x => x[CalroVio.Enums.FCols.Select.ToString()].Equals(true)).ToList();
                    if (rowsData != null && rowsData.Count > 0)
                    {
                        if (_msgh.MessageBox(MessageType.Information, "Are you sure want to Delete the selected transactions ?", "Yes", "No"))
                        {
                            // The Where repeats the filter already applied above. Distinct with
                            // BulkDeleteDataEqualityComparer drops rows that the comparer treats
                            // as the same voucher, so no voucher is deleted twice.
                            List<BulkDeleteData> bulkDeleteList = rowsData.Where(x => x[CalroVio.Enums.FCols.Select.ToString()].Equals(true)).Select(x => new BulkDeleteData
                            {
                                VoucherNo = x["VoucherNo"].ToString(),
                                TransId = x["TransId"].ToString(),
                                MenuItemId = x["MenuItemId"].ToString(),
                                VS = x["VS"].ToString(),
                                VN = x["VN"].ToString()
                            }).Distinct(new CalroVio.Helpers.BulkDeleteDataEqualityComparer()).ToList();

                            if (bulkDeleteList != null && bulkDeleteList.Count > 0)
                            {
                                // Only the first row's MenuItemId is looked up, and MenuItemId is
                                // compared as a string. Every selected row is then deleted through
                                // that one screen, whatever its own MenuItemId is.
                                LandevelMenuItemData itemData = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.ToString().Equals(bulkDeleteList[0].MenuItemId)).FirstOrDefault();
                                if (itemData != null)
                                {
                                    MenuHelper helper = new MenuHelper();
                                    string controlName = string.Empty;
                                    object control = helper.GetScreenUserControl(itemData, out controlName);
                                    if (control != null)
                                    {
                                        // If the screen is missing or is not a LandevelBaseTrans,
                                        // nothing is deleted and no message is shown.
                                        LandevelBaseTrans trans = control as LandevelBaseTrans;
                                        if (trans != null)
                                        {
                                            // One row at a time: its data is stored in
                                            // itemData.Tag, DeleteTransaction is called, and Tag
                                            // is cleared. This way each call sees only its own row
                                            // and no row data is left on the menu item afterwards.
                                            for (int i = 0; i < bulkDeleteList.Count; i++)
                                            {
                                                FReportToTransData data = new FReportToTransData();
                                                // TransId and VN go through Convert. A non-numeric
                                                // value throws, and the catch block below handles
                                                // it, leaving any earlier rows already deleted.
                                                data.MenuItemId = Convert.ToInt32(bulkDeleteList[i].MenuItemId);
                                                data.TransId = Convert.ToInt64(bulkDeleteList[i].TransId);
                                                data.VSNo = bulkDeleteList[i].VoucherNo;
                                                data.VS = bulkDeleteList[i].VS;
                                                data.VNo = Convert.ToInt32(bulkDeleteList[i].VN);
                                                data.DoNotShowMsgWhileDelete = true;
                                                data.VoucherBulkDelete = menuItemId;
                                                itemData.Tag = data;

                                                trans.DeleteTransaction(false);

                                                itemData.Tag = null;

                                            }
                                            // The report is reloaded after success so that deleted
                                            // rows disappear from the grid.
                                            _msgh.MessageBox(MessageType.Information, "Transactions Deleted successfully.");
                                            this.ViewReport();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Information, "Please select atleast one row");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Body should have atleast one row");
                }
            }
            catch (Exception e)
            {
                // Any exception stops the loop. The error text is shown and the report is
                // reloaded, and no rollback of rows deleted so far is done here.
                _msgh.MessageBox(MessageType.Error, e.Message);
                this.ViewReport();
            }
            return 0;
        }
    }

}
