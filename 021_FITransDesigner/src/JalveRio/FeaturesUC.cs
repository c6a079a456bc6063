/*
 * Fills a selectable grid of menu items, drawn from the logged-in session's menu list, for a given
 * set of modules. The two-argument GetTransactionsList picks items by tool column id, using fixed
 * notification or backup menu ids for some modules and otherwise every Transactions item of each
 * module, and it sets each row's Select from a matching _th check. The one-argument overloads list
 * the Transactions items of one or several modules with Select cleared. Each overload reads the
 * base class's body table, appends rows and passes the table back, and RestoreDefaultConfig
 * returns the FeaturesDesigns layout.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using FI_MessageLib.Default;
using WelneTor.Helpers;
using CalroVio.Enums;

namespace JalveRio
{
    public class FeaturesUC : DynamicUserReports
    {
        #region Variables

        LandevelUserReportData _reportData;
        public CustomWindow win;
        public FI_TransDesigner.TransData.FTransFeaturesData _configData;
        TransToolTablesHelper _th = new TransToolTablesHelper();
        #endregion

        public FeaturesUC(int menuItemId, LandevelUserReportData reportData, bool withOutPivotButton)
            : base(menuItemId, reportData, withOutPivotButton)
        {
            _reportData = reportData;
        }

        #region Functions

        /// <summary>
        /// Modules are handled in list order and their results concatenated. A module listed twice
        /// contributes its items twice, since nothing removes duplicates before rows are built.
        /// </summary>
        public void GetTransactionsList(List<string> moduleLsit, string toolColId)
        {

            List<LandevelMenuItem> menuItemList = new List<LandevelMenuItem>();
            int i = 0;
            while (i < moduleLsit.Count)
            {
                // toolColId is compared ordinally and case-sensitively with enum member names
                // turned into strings. A null toolColId throws here on the first module, while an
                // empty module list skips the loop and yields no rows.
                if (toolColId.Equals(Convert.ToString(TToolColIds.ScheduleNotifications)))
                {
                    // Under ScheduleNotifications only the PurchaseOrders module contributes, and
                    // any other module in the list adds nothing.
                    if (moduleLsit[i].Equals(LoginUserSession.GetEnumDescription(GALBEVIKModule.PurchaseOrders)))
                    {
                        menuItemList.AddRange(LoginUserSession._mainWindowPanelmenuItemList
                            .Where(x => x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._POEmailNotifications))
                            || x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._POExpDelvsNotifications))
                            || x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._POApprovalNotifications))
                            || x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._POEmailDoneSuccess))
                            || x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._POEmailFailureList))
                            || x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._POExpDelvDoneSuccess))
                            || x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._POExpDelvFailureList))
                            || x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._POApprovalDoneSuccess))
                            || x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._POApprovalFailureList))
                            || x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._POApprovalFailureListCC)))
                            .ToList());
                        // This second pass matches on BaseMenuItemId with the same ten ids. An
                        // item whose MenuItemId and BaseMenuItemId both fall in the set is added
                        // by both passes and gets two rows.
                        menuItemList.AddRange(LoginUserSession._mainWindowPanelmenuItemList
                            .Where(x => x._Data.BaseMenuItemId.Equals(Convert.ToInt32(MenuItemId._POEmailNotifications))
                            || x._Data.BaseMenuItemId.Equals(Convert.ToInt32(MenuItemId._POExpDelvsNotifications))
                            || x._Data.BaseMenuItemId.Equals(Convert.ToInt32(MenuItemId._POApprovalNotifications))
                            || x._Data.BaseMenuItemId.Equals(Convert.ToInt32(MenuItemId._POEmailDoneSuccess))
                            || x._Data.BaseMenuItemId.Equals(Convert.ToInt32(MenuItemId._POEmailFailureList))
                            || x._Data.BaseMenuItemId.Equals(Convert.ToInt32(MenuItemId._POExpDelvDoneSuccess))
                            || x._Data.BaseMenuItemId.Equals(Convert.ToInt32(MenuItemId._POExpDelvFailureList))
                            || x._Data.BaseMenuItemId.Equals(Convert.ToInt32(MenuItemId._POApprovalDoneSuccess))
                            || x._Data.BaseMenuItemId.Equals(Convert.ToInt32(MenuItemId._POApprovalFailureList))
                            || x._Data.BaseMenuItemId.Equals(Convert.ToInt32(MenuItemId._POApprovalFailureListCC)))
                            .ToList());
                    }
                }
                else if (toolColId.Equals(Convert.ToString(TToolColIds.ScheduleBackups)))
                {
                    // Under ScheduleBackups each entry is tested against six module descriptions
                    // in separate ifs, and an entry equal to one of them adds that module's fixed
                    // backup ids. For PurchaseOrders that is only three of the ten notification
                    // ids used above.
                    if (moduleLsit[i].Equals(LoginUserSession.GetEnumDescription(GALBEVIKModule.PurchaseOrders)))
                    {
                        menuItemList.AddRange(LoginUserSession._mainWindowPanelmenuItemList
                            .Where(x => x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._POEmailNotifications))
                            || x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._POExpDelvsNotifications))
                            || x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._POApprovalNotifications)))
                            .ToList());
                    }
                    if (moduleLsit[i].Equals(LoginUserSession.GetEnumDescription(GALBEVIKModule.InvoiceImportExcels)))
                    {
                        menuItemList.AddRange(LoginUserSession._mainWindowPanelmenuItemList
                            .Where(x => x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._InvInputExcelBackupsChallanInvoiceQty))
                            || x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._InvInputExcelBackupsInvoices))
                            || x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._InvInputExcelBackupsChallanInvoiceAmount))
                            || x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._InvInputExcelBackupsSplitChallansAndInvoiceQty)))
                            .ToList());
                    }
                    if (moduleLsit[i].Equals(LoginUserSession.GetEnumDescription(GALBEVIKModule.InvoiceInputs)))
                    {
                        menuItemList.AddRange(LoginUserSession._mainWindowPanelmenuItemList
                            .Where(x => x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._InvInputManyInvoiceBackup))
                            || x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._InvInputbyDayInvoiceBackup))
                            || x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._InvInputbyMonthInvoiceBackup)))
                            .ToList());
                    }
                    if (moduleLsit[i].Equals(LoginUserSession.GetEnumDescription(GALBEVIKModule.InvoiceCalculations)))
                    {
                        menuItemList.AddRange(LoginUserSession._mainWindowPanelmenuItemList
                            .Where(x => x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._InvCalForAndFreeOfChargeBackup))
                            || x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._InvCalManyInvoiceBackup))
                            || x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._InvCalbyMonthInvoiceBackup)))
                            .ToList());
                    }
                    // Example: with toolColId ScheduleBackups and a list holding only the
                    // DeliveryChallan description, just the items whose MenuItemId equals
                    // _DeliveryChallanBackup are collected. Each of those rows later gets Select
                    // from ValidateColumnIdAndMenuItemId("ScheduleBackups", id).
                    if (moduleLsit[i].Equals(LoginUserSession.GetEnumDescription(GALBEVIKModule.DeliveryChallan)))
                    {
                        menuItemList.AddRange(LoginUserSession._mainWindowPanelmenuItemList
                            .Where(x => x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._DeliveryChallanBackup)))
                            .ToList());
                    }
                    if (moduleLsit[i].Equals(LoginUserSession.GetEnumDescription(GALBEVIKModule.Quotations)))
                    {
                        menuItemList.AddRange(LoginUserSession._mainWindowPanelmenuItemList
                            .Where(x => x._Data.MenuItemId.Equals(Convert.ToInt32(MenuItemId._QuotationsBackup)))
                            .ToList());
                    }
                }
                else
                {
                    // Any other toolColId falls back to all Transactions-type items of the module.
                    // ToList runs the query immediately, while i still indexes this module; the
                    // lambda captures i, so a deferred query would read the value after i++.
                    menuItemList.AddRange(LoginUserSession._mainWindowPanelmenuItemList
                        .Where(x => x._Data.Module.Equals(moduleLsit[i]) && x._Data.MenuItemTypeId == (int)MenuItemTypeId.Transactions)
                        .ToList());
                }
                i++;
            }
            var dTable = _design.GetBodyDataSource();
            if (menuItemList != null && menuItemList.Count > 0)
            {
                for (int j = 0; j < menuItemList.Count; j++)
                {
                    var row = dTable.NewRow();
                    row["MenuItemId"] = menuItemList[j]._Data.MenuItemId;
                    row["MenuItemName"] = menuItemList[j]._Data.MenuItemName;
                    // Module is written only if the table has that column, as the FeaturesDesigns
                    // layout does. Without the check, a layout lacking the column would make the
                    // DataRow indexer throw ArgumentException.
                    if (dTable.Columns.Contains("Module")) { row["Module"] = menuItemList[j]._Data.Module; }
                    // Four literal tool ids get their own _th check. Every other id, including
                    // ScheduleNotifications and ScheduleBackups, goes through
                    // ValidateColumnIdAndMenuItemId with the id passed along.
                    if (toolColId.Equals("PendingsNotifications")) {
                        row["Select"] = _th.ValidatePendingNotificationByMenuItemId(menuItemList[j]._Data.MenuItemId);
                    }
                    else if (toolColId.Equals("MobAppNotifications"))
                    {
                        row["Select"] = _th.ValidateMobAppNotificationByMenuItemId(menuItemList[j]._Data.MenuItemId);
                    }
                    else if (toolColId.Equals("EditAuthentication"))
                    {
                        row["Select"] = _th.ValidateEditAuthonticationByMenuItemId(menuItemList[j]._Data.MenuItemId);
                    }
                    else if (toolColId.Equals("DeleteAuthentication"))
                    {
                        row["Select"] = _th.ValidateDeleteAuthonticationByMenuItemId(menuItemList[j]._Data.MenuItemId);
                    }
                    else
                    {
                        row["Select"] = _th.ValidateColumnIdAndMenuItemId(toolColId, menuItemList[j]._Data.MenuItemId);
                    }
                    // BaseMenuItemId has no Contains guard, so the body table must have that
                    // column or the indexer throws ArgumentException.
                    row["BaseMenuItemId"] = menuItemList[j]._Data.BaseMenuItemId;
                    dTable.Rows.Add(row);
                }
            }
            // SetBodyDataSource is called even when no row was added, so the grid is handed the
            // table as it was read.
            _design.SetBodyDataSource(dTable);
        }

        /// <summary>
        /// Lists the Transactions-type items of one module with Select set to false. Unlike the
        /// two-argument overload it writes neither Module nor BaseMenuItemId, so those columns keep
        /// their default values.
        /// </summary>
        public void GetTransactionsList(string module)
        {
            // Module names match only on exact, case-sensitive string equality.
            List<LandevelMenuItem> menuItemList = LoginUserSession._mainWindowPanelmenuItemList
                .Where(x => x._Data.Module.Equals(module) && x._Data.MenuItemTypeId == (int)MenuItemTypeId.Transactions)
                .ToList();
            var dTable = _design.GetBodyDataSource();
            if (menuItemList != null && menuItemList.Count > 0)
            {
                for (int i = 0; i < menuItemList.Count; i++)
                {
                    var row = dTable.NewRow();
                    row["MenuItemId"] = menuItemList[i]._Data.MenuItemId;
                    row["MenuItemName"] = menuItemList[i]._Data.MenuItemName;
                    row["Select"] = false;
                    dTable.Rows.Add(row);
                }
            }
            _design.SetBodyDataSource(dTable);
        }

        /// <summary>
        /// Works like the one-module overload over a list, concatenating results in list order, so
        /// duplicate module names give duplicate rows.
        /// </summary>
        public void GetTransactionsList(List<string> moduleLsit)
        {
            List<LandevelMenuItem> menuItemList = new List<LandevelMenuItem>();
            int i = 0;
            while (i < moduleLsit.Count)
            {
                // ToList forces the query before i++, because the lambda captures the loop
                // variable i.
                menuItemList.AddRange(LoginUserSession._mainWindowPanelmenuItemList
                    .Where(x => x._Data.Module.Equals(moduleLsit[i]) && x._Data.MenuItemTypeId == (int)MenuItemTypeId.Transactions)
                    .ToList());
                i++;
            }
            var dTable = _design.GetBodyDataSource();
            if (menuItemList != null && menuItemList.Count > 0)
            {
                for (int j = 0; j < menuItemList.Count; j++)
                {
                    var row = dTable.NewRow();
                    row["MenuItemId"] = menuItemList[j]._Data.MenuItemId;
                    row["MenuItemName"] = menuItemList[j]._Data.MenuItemName;
                    row["Select"] = false;
                    dTable.Rows.Add(row);
                }
            }
            _design.SetBodyDataSource(dTable);
        }
        #endregion

        /// <summary>
        /// Resetting returns a new FeaturesDesigns layout built for _menuItemId. Its defaults
        /// therefore include the Module and BaseMenuItemId columns that the two-argument
        /// GetTransactionsList fills.
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            var designs = new FeaturesDesigns();
            return designs.ReportDesign(_menuItemId);
        }
    }
}
