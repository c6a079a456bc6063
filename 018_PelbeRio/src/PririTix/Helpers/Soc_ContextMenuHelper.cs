/*
 * Builds right-click menus for grid cells on a transaction screen and opens a report or master
 * screen for the record a cell holds. Each public builder returns null when there is no row.
 * Otherwise it returns a CustomContextMenu whose click handlers read the cell from the row's
 * _MyDict by the column's ColumnName. A handler acts only if that value is a CommonMstData with a
 * positive Id, and then looks up the target entry in LoginUserSession._LandevelMenuItemDataList.
 * Before handing that entry's MenuItemId to ReportListHelper.AssignScreenToContentPanel with
 * LoginUserSession._mainWindowPanelmenuItemList, the handler writes options onto the shared entry:
 * reportoptDict, Tag or LastVoucherSeries. Ledger Summary clicks go to the LandevelTransHelper
 * held in _fth instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using CalroVio.Enums;
using CalveRel.Constants;
using GarbeVik.Helpers;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;

namespace PririTix.Helpers
{
    /// <summary>
    /// Its only state is _fth; every menu it builds captures its own colData and rowData inside the
    /// click handlers.
    /// </summary>
    public class Soc_ContextMenuHelper
    {
        /// <summary>
        /// Created once per helper and shared by the Ledger Summary items of both the loan account
        /// and deposit account menus.
        /// </summary>
        LandevelTransHelper _fth;
        public Soc_ContextMenuHelper()
        {
            // _fth is set before any menu can be built, so the Ledger Summary handlers built by
            // this instance always find it assigned.
            _fth = new LandevelTransHelper();
        }
        /// <summary>
        /// Gives member cells three items: Member Balances Report, Shares Ledger Report and Go To
        /// Master. When rowData is null it builds nothing and returns null.
        /// </summary>
        public ContextMenu MemberColumnContextMenu(TransColumnPropertiesData colData, FTransDynamicData rowData)
        {
            if (rowData != null)
            {
                CustomContextMenu custom = new CustomContextMenu();
                MenuItem item = new MenuItem
                {
                    Name = "MemberBalancesReport",
                    Header = "Member Balances Report",
                };
                // The lambda reads rowData._MyDict when the item is clicked, not when the menu is
                // built, so it sees the row's values at click time.
                item.Click += (s, e) =>
                {
                    MemberBalancesReportMenuItemClickProcess(colData, rowData._MyDict);
                };
                custom.Items.Add(item);

                MenuItem item2 = new MenuItem
                {
                    Name = "SharesLedger",
                    Header = "Shares Ledger Report",
                };
                item2.Click += (s, e) =>
                {
                    SharesLedgerReportMenuItemClickProcess(colData, rowData._MyDict);
                };
                custom.Items.Add(item2);

                MenuItem item3 = new MenuItem
                {
                    Name = "Edit",
                    Header = "Go To Master",

                };
                // Go To Master calls MasterEditProcess, which picks its screen from the column's
                // master type group rather than from a fixed report id.
                item3.Click += (s, e) =>
                {
                    MasterEditProcess(colData, rowData._MyDict);
                };
                custom.Items.Add(item3);
                return custom;
            }
            return null;
        }

        /// <summary>
        /// Opens the report whose menu id is ReportIds.D14445, passing the member as a ReportCMD of
        /// Id and Name under the "MemberId" key.
        /// </summary>
        private void SharesLedgerReportMenuItemClickProcess(TransColumnPropertiesData colData, Dictionary<string, FTransValuesData> headerDict)
        {
            // The column may be absent from the row dictionary; in that case the click does
            // nothing instead of throwing on the indexer.
            if (headerDict.ContainsKey(colData.ColumnName))
            {
                var getHeader = headerDict[colData.ColumnName];
                if (getHeader != null && getHeader.TValue != null)
                {
                    // The as-cast yields null when TValue is any other type, which ends the
                    // handler without opening anything.
                    var getMst = getHeader.TValue as CommonMstData;
                    if (getMst != null)
                    {
                        // Only a positive Id counts as a chosen record; an Id of zero or less
                        // leaves the screen unopened.
                        if (getMst.Id > 0)
                        {
                            // Collects every session menu entry with that id and uses the first.
                            // If the user's menu list lacks it, nothing opens. Convert.ToInt32
                            // turns the enum member into its underlying number.
                            var menu1 = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(ReportIds.D14445))).ToList();
                            if (menu1 != null && menu1.Count > 0)
                            {
                                // A fresh dictionary on each click drops options left by an
                                // earlier click and keeps Add from throwing on a duplicate key.
                                menu1[0].reportoptDict = new Dictionary<string, object>();
                                menu1[0].reportoptDict.Add("MemberId", new ReportCMD(getMst.Id, getMst.Name));
                                ReportListHelper drh = new ReportListHelper();
                                // The options are already stored on the shared menu entry when
                                // AssignScreenToContentPanel is called with that entry's id.
                                drh.AssignScreenToContentPanel(menu1[0].MenuItemId, LoginUserSession._mainWindowPanelmenuItemList);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Opens a master screen for the record in the cell, choosing the screen from the column's
        /// MstTypeGroup.Id. It reads headerDict by indexer without a ContainsKey check, so the
        /// column must be present in the row dictionary and MstTypeGroup must be non-null.
        /// </summary>
        private void MasterEditProcess(TransColumnPropertiesData colData, Dictionary<string, FTransValuesData> headerDict)
        {
            if (colData.MstTypeGroup.Id > 0)
            {
                var getHeader = headerDict[colData.ColumnName];
                if (getHeader != null && getHeader.TValue != null)
                {
                    var getMst = getHeader.TValue as CommonMstData;
                    if (getMst != null)
                    {
                        if (getMst.Id > 0)
                        {
                            // Ids from 1 to 998 always go to the Gr_Proc menu entry; for example,
                            // MstTypeGroup.Id 5 opens Gr_Proc with Tag set to the record's Name.
                            if (colData.MstTypeGroup.Id < 999)
                            {
                                // Ids are compared as decimal strings, which matches the same
                                // integer values a numeric comparison would.
                                var menu = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.ToString().Equals(Convert.ToInt32(MstTypeId.Gr_Proc).ToString())).FirstOrDefault();
                                if (menu != null && menu.MenuItemId > 0)
                                {
                                    menu.Tag = getMst.Name;
                                    ReportListHelper drh = new ReportListHelper();
                                    drh.AssignScreenToContentPanel(menu.MenuItemId, LoginUserSession._mainWindowPanelmenuItemList);
                                }
                            }
                            else
                            {
                                // From 999 upward, the group id itself is looked up as a menu item
                                // id.
                                var menu = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.ToString().Equals(colData.MstTypeGroup.Id.ToString())).FirstOrDefault();
                                if (menu == null)
                                {
                                    // Only when no entry matches and the id is below 1041 does it
                                    // fall back to Gr_Proc. For example, Id 1020 with no entry of
                                    // its own opens Gr_Proc, while Id 1050 with none opens
                                    // nothing.
                                    if (colData.MstTypeGroup.Id < 1041)
                                    {
                                        menu = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.ToString().Equals(Convert.ToInt32(MstTypeId.Gr_Proc).ToString())).FirstOrDefault();
                                    }
                                }
                                if (menu != null && menu.MenuItemId > 0)
                                {
                                    // Tag carries the record's Name on the target entry and is set
                                    // before the screen is assigned.
                                    menu.Tag = getMst.Name;
                                    ReportListHelper drh = new ReportListHelper();
                                    drh.AssignScreenToContentPanel(menu.MenuItemId, LoginUserSession._mainWindowPanelmenuItemList);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the report whose id is ReportIds.D14421. Unlike the other report handlers, it
        /// passes only the record's Name, as a plain string under "VoucherNo", with no Id.
        /// </summary>
        private void MemberBalancesReportMenuItemClickProcess(TransColumnPropertiesData colData, Dictionary<string, FTransValuesData> headerDict)
        {
            if (headerDict.ContainsKey(colData.ColumnName))
            {
                var getHeader = headerDict[colData.ColumnName];
                if (getHeader != null && getHeader.TValue != null)
                {
                    var getMst = getHeader.TValue as CommonMstData;
                    if (getMst != null)
                    {
                        if (getMst.Id > 0)
                        {
                            var menu1 = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(ReportIds.D14421))).ToList();
                            if (menu1 != null && menu1.Count > 0)
                            {
                                menu1[0].reportoptDict = new Dictionary<string, object>();
                                menu1[0].reportoptDict.Add("VoucherNo", getMst.Name);
                                ReportListHelper drh = new ReportListHelper();
                                drh.AssignScreenToContentPanel(menu1[0].MenuItemId, LoginUserSession._mainWindowPanelmenuItemList);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives loan account cells two items: Ledger Summary, handled by _fth with the same column
        /// and row dictionary, and Loan Status Report. A null rowData yields null.
        /// </summary>
        public ContextMenu LoanAccContextMenu(TransColumnPropertiesData colData, FTransDynamicData rowData)
        {
            if (rowData != null)
            {
                CustomContextMenu cm = new CustomContextMenu();

                MenuItem item = new MenuItem
                {
                    Name = "LedgerSummary",
                    Header = "Ledger Summary",
                };
                item.Click += (s, e) =>
                {
                    // Ledger Summary passes the column data and the click-time row dictionary to
                    // LandevelTransHelper rather than to a handler in this class.
                    _fth.LedgerMenuItemClickProcess(colData, rowData._MyDict);
                }; ;
                cm.Items.Add(item);

                MenuItem item1 = new MenuItem
                {
                    Name = "LoanStatus",
                    Header = "Loan Status Report",
                };
                item1.Click += (s, e) =>
                {
                    LoanStatusMenuItemClickProcess(colData, rowData._MyDict);
                }; ;
                cm.Items.Add(item1);
                return cm;
            }
            return null;
        }
        /// <summary>
        /// Opens the report whose id is ReportIds.D14467, passing the account as ReportCMD(Id,
        /// Name) under "AccountId". Its guards match the other report handlers.
        /// </summary>
        private void LoanStatusMenuItemClickProcess(TransColumnPropertiesData colData, Dictionary<string, FTransValuesData> headerDict)
        {
            if (headerDict.ContainsKey(colData.ColumnName))
            {
                var getHeader = headerDict[colData.ColumnName];
                if (getHeader != null && getHeader.TValue != null)
                {
                    var getMst = getHeader.TValue as CommonMstData;
                    if (getMst != null)
                    {
                        if (getMst.Id > 0)
                        {
                            var menu1 = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(ReportIds.D14467))).ToList();
                            if (menu1 != null && menu1.Count > 0)
                            {
                                menu1[0].reportoptDict = new Dictionary<string, object>();
                                menu1[0].reportoptDict.Add("AccountId", new ReportCMD(getMst.Id, getMst.Name));
                                ReportListHelper drh = new ReportListHelper();
                                drh.AssignScreenToContentPanel(menu1[0].MenuItemId, LoginUserSession._mainWindowPanelmenuItemList);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same layout as the loan account menu, with Deposit Status Report as the second item.
        /// </summary>
        public ContextMenu DepositAccContextMenu(TransColumnPropertiesData colData, FTransDynamicData rowData)
        {
            if (rowData != null)
            {
                CustomContextMenu cm = new CustomContextMenu();

                MenuItem item = new MenuItem
                {
                    Name = "LedgerSummary",
                    Header = "Ledger Summary",
                };
                item.Click += (s, e) =>
                {
                    _fth.LedgerMenuItemClickProcess(colData, rowData._MyDict);
                }; ;
                cm.Items.Add(item);

                MenuItem item1 = new MenuItem
                {
                    Name = "DepositStatus",
                    Header = "Deposit Status Report",
                };
                item1.Click += (s, e) =>
                {
                    DepositStatusMenuItemClickProcess(colData, rowData._MyDict);
                }; ;
                cm.Items.Add(item1);
                return cm;
            }
            return null;
        }
        /// <summary>
        /// Opens the report whose id is ReportIds.D14468, setting "AccountId" the same way as the
        /// loan status handler.
        /// </summary>
        private void DepositStatusMenuItemClickProcess(TransColumnPropertiesData colData, Dictionary<string, FTransValuesData> headerDict)
        {
            if (headerDict.ContainsKey(colData.ColumnName))
            {
                var getHeader = headerDict[colData.ColumnName];
                if (getHeader != null && getHeader.TValue != null)
                {
                    var getMst = getHeader.TValue as CommonMstData;
                    if (getMst != null)
                    {
                        if (getMst.Id > 0)
                        {
                            var menu1 = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(ReportIds.D14468))).ToList();
                            if (menu1 != null && menu1.Count > 0)
                            {
                                menu1[0].reportoptDict = new Dictionary<string, object>();
                                menu1[0].reportoptDict.Add("AccountId", new ReportCMD(getMst.Id, getMst.Name));
                                // The only handler that also writes LastVoucherSeries, setting it
                                // to the record's Name on the shared menu entry. Nothing here
                                // resets it afterwards.
                                menu1[0].LastVoucherSeries = getMst.Name;
                                ReportListHelper drh = new ReportListHelper();
                                drh.AssignScreenToContentPanel(menu1[0].MenuItemId, LoginUserSession._mainWindowPanelmenuItemList);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Single-item menu for deposit cells that opens the Deposit Ledger report; it returns null
        /// when rowData is null.
        /// </summary>
        public ContextMenu DepositLedgerContextMenu(TransColumnPropertiesData colData, FTransDynamicData rowData)
        {
            if (rowData != null)
            {
                CustomContextMenu cm = new CustomContextMenu();

                MenuItem item = new MenuItem
                {
                    Name = "DepositLedger",
                    Header = "Deposit Ledger",
                };
                item.Click += (s, e) =>
                {
                    DepositLedgerMenuItemClickProcess(colData, rowData._MyDict);
                }; ;
                cm.Items.Add(item);
                return cm;
            }
            return null;
        }
        /// <summary>
        /// Opens the report whose id is ReportIds.D14414, passing the deposit as ReportCMD(Id,
        /// Name) under "DepositNo".
        /// </summary>
        private void DepositLedgerMenuItemClickProcess(TransColumnPropertiesData colData, Dictionary<string, FTransValuesData> headerDict)
        {
            if (headerDict.ContainsKey(colData.ColumnName))
            {
                var getHeader = headerDict[colData.ColumnName];
                if (getHeader != null && getHeader.TValue != null)
                {
                    var getMst = getHeader.TValue as CommonMstData;
                    if (getMst != null)
                    {
                        if (getMst.Id > 0)
                        {
                            var menu1 = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(ReportIds.D14414))).ToList();
                            if (menu1 != null && menu1.Count > 0)
                            {
                                menu1[0].reportoptDict = new Dictionary<string, object>();
                                menu1[0].reportoptDict.Add("DepositNo", new ReportCMD(getMst.Id, getMst.Name));
                                ReportListHelper drh = new ReportListHelper();
                                drh.AssignScreenToContentPanel(menu1[0].MenuItemId, LoginUserSession._mainWindowPanelmenuItemList);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Single-item menu for loan cells that opens the Loans Ledger report; it returns null when
        /// rowData is null.
        /// </summary>
        public ContextMenu LoansLedgerContextMenu(TransColumnPropertiesData colData, FTransDynamicData rowData)
        {
            if (rowData != null)
            {
                CustomContextMenu cm = new CustomContextMenu();

                MenuItem item = new MenuItem
                {
                    Name = "LoansLedger",
                    Header = "Loans Ledger",
                };
                item.Click += (s, e) =>
                {
                    LoansLedgerMenuItemClickProcess(colData, rowData._MyDict);
                }; ;
                cm.Items.Add(item);
                return cm;
            }
            return null;
        }
        /// <summary>
        /// Opens the report whose id is ReportIds.D14416, passing the loan as ReportCMD(Id, Name)
        /// under "LoanNo".
        /// </summary>
        private void LoansLedgerMenuItemClickProcess(TransColumnPropertiesData colData, Dictionary<string, FTransValuesData> headerDict)
        {
            if (headerDict.ContainsKey(colData.ColumnName))
            {
                var getHeader = headerDict[colData.ColumnName];
                if (getHeader != null && getHeader.TValue != null)
                {
                    var getMst = getHeader.TValue as CommonMstData;
                    if (getMst != null)
                    {
                        if (getMst.Id > 0)
                        {
                            var menu1 = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(ReportIds.D14416))).ToList();
                            if (menu1 != null && menu1.Count > 0)
                            {
                                menu1[0].reportoptDict = new Dictionary<string, object>();
                                menu1[0].reportoptDict.Add("LoanNo", new ReportCMD(getMst.Id, getMst.Name));
                                ReportListHelper drh = new ReportListHelper();
                                drh.AssignScreenToContentPanel(menu1[0].MenuItemId, LoginUserSession._mainWindowPanelmenuItemList);
                            }
                        }
                    }
                }
            }
        }
    }
}
