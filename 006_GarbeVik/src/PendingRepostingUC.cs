/*
 * Lists transactions whose ledger value is not yet fully covered by bill adjustments and lets the
 * user repost them from a report screen. RestoreDefaultConfig returns the definition built by the
 * design struct, which supplies the option bar, the grid columns and the SQL. When the MenuItemId
 * lookup raises its checkbox event, the report fills that lookup once from the session's menu
 * items. The id picked there feeds the query and is later passed to RepostData. Pressing the
 * Repost header button asks for confirmation, hands the whole body table to RepostData and reruns
 * the report, which is also rerun after an error. Option and column names are plain strings that
 * have to match the query's aliases and the names tested in the event handlers.
 */
using DevExpress.Xpf.Editors.Settings;
using TellaDex;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using GarbeVik.Helpers;
using System.Windows;
using GarbeVik;
using CalroVio;
using FI_TransDesigner;
using WelroLor;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using CalveRel.Constants;

namespace GarbeVik
{
    /// <summary>
    /// Handles the Repost header button and fills the MenuItemId lookup; every header event still
    /// goes on to the DynamicUserReports handlers afterwards.
    /// </summary>
    public class PendingsRepostingUC : DynamicUserReports
    {
        int menuItemId = 0;
        LandevelUserReportData _reportData;

        public PendingsRepostingUC(int fmmenuItemId, LandevelUserReportData reportData, bool withoutPivotoption)
            : base(fmmenuItemId, reportData, false, null)
        {
            menuItemId = fmmenuItemId;
            // Kept so VoucherRepostProcess can read the option values the user picked.
            _reportData = reportData;
        }

        /// <summary>
        /// Builds the default layout from scratch each time; the struct holds no state, so a new
        /// default instance is enough.
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            GarbeVik.PendingsRepostingDesignUC pendRepost = new GarbeVik.PendingsRepostingDesignUC();
            return pendRepost.ReportDesign();
        }

        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            // Nothing runs for a null column, not even the base handler. For Repost the repost
            // runs before the base handler, and every other button, such as View, goes to the base
            // alone.
            if (columnData != null)
            {
                if (columnData.ColumnName == "Repost")
                {
                    VoucherRepostProcess();
                }

                base.HeaderButtonProcess(sender, e, columnData, rowData);
            }
        }

        public override void HeaderCheckBoxProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            // The lookup is filled before the base handler runs, so the base sees the populated
            // list. Unlike HeaderButtonProcess, the base handler here runs even when columnData is
            // null.
            if (columnData != null && columnData.ColumnName.Equals("MenuItemId"))
            {
                GetMenuItemIdComboBoxList(sender);
            }
            base.HeaderCheckBoxProcess(sender, e, columnData, rowData);
        }

        /// <summary>
        /// Fills a MenuItemId lookup with the transaction types offered for reposting, each
        /// followed by the menu items derived from it. Only a ReportLookUpEdit whose ItemsSource is
        /// an empty List&lt;ReportCMD&gt; is touched. The list is filled in place, so on later
        /// events it is no longer empty and nothing is added again.
        /// </summary>
        private void GetMenuItemIdComboBoxList(object sender)
        {
            if (sender != null)
            {
                ReportLookUpEdit searchLookUpEdit = sender as ReportLookUpEdit;

                if (searchLookUpEdit != null && searchLookUpEdit.ItemsSource != null)
                {
                    List<ReportCMD> reportCMDs = searchLookUpEdit.ItemsSource as List<ReportCMD>;

                    if (reportCMDs != null && reportCMDs.Count == 0)
                    {
                        // Keeps the session's menu items whose id is one of fifteen fixed
                        // transaction types, in the order they have in the session list.
                        List<LandevelMenuItemData> fmDataList = LoginUserSession._LandevelMenuItemDataList.
                            Where(x => x.MenuItemId.Equals((int)Enums.MenuItemId.SALESRETURN) ||
                                x.MenuItemId.Equals((int)Enums.MenuItemId.PURCHASERETURN) ||
                                x.MenuItemId.Equals((int)Enums.MenuItemId.SALESMANINCENTIVE) ||
                                x.MenuItemId.Equals((int)Enums.MenuItemId.DEBITNOTEMENU) ||
                                x.MenuItemId.Equals((int)Enums.MenuItemId.CREDITNOTEMENU) ||
                                x.MenuItemId.Equals((int)Enums.MenuItemId.SALEOFF) || x.MenuItemId.Equals((int)Enums.MenuItemId.PURCHASEOFF) ||
                                x.MenuItemId.Equals((int)Enums.MenuItemId.LOANMENU) || x.MenuItemId.Equals((int)Enums.MenuItemId.SALES_BRANCH) ||
                                x.MenuItemId.Equals((int)Enums.MenuItemId.PURCHASEDEBITNOTE) || x.MenuItemId.Equals((int)Enums.MenuItemId.PURCHASECREDITNOTE) ||
                                x.MenuItemId.Equals((int)Enums.MenuItemId.SALESCREDITNOTE) || x.MenuItemId.Equals((int)Enums.MenuItemId.SALESDEBITNOTE) ||
                                x.MenuItemId.Equals((int)Enums.MenuItemId.PURCHASE) || x.MenuItemId.Equals((int)Enums.MenuItemId.ANALYSISNOTESBALANCEADJ)).ToList();

                        if (fmDataList != null && fmDataList.Count > 0)
                        {
                            for (int i = 0; i < fmDataList.Count; i++)
                            {
                                // Module and SubModule become the entry's Code and Description,
                                // and MenuItemId and MenuItemName become its Id and Name.
                                reportCMDs.Add(new GarbeVik.Models.ReportCMD()
                                {
                                    Id = fmDataList[i].MenuItemId,
                                    Name = fmDataList[i].MenuItemName,
                                    Code = fmDataList[i].Module,
                                    Description = fmDataList[i].SubModule
                                });

                                // Right after each parent, every session menu item whose
                                // BaseMenuItemId points at it is added, so derived items sit under
                                // their parent. Example: if item 12 is SALESRETURN and session
                                // items 40 and 41 have BaseMenuItemId 12, the list reads 12, 40,
                                // 41.
                                List<LandevelMenuItemData> _fmBaseDataList = LoginUserSession._LandevelMenuItemDataList.Where
                                    (x => x.BaseMenuItemId.Equals(fmDataList[i].MenuItemId)).ToList();
                                if (_fmBaseDataList != null && _fmBaseDataList.Count > 0)
                                {
                                    for (int j = 0; j < _fmBaseDataList.Count; j++)
                                    {
                                        reportCMDs.Add(new GarbeVik.Models.ReportCMD()
                                        {

                                            Id = _fmBaseDataList[j].MenuItemId,
                                            Name = _fmBaseDataList[j].MenuItemName,
                                            Code = _fmBaseDataList[j].Module,
                                            Description = _fmBaseDataList[j].SubModule
                                        });
                                    }
                                }

                            }
                        }

                        // The list was changed in place, so assigning the same reference again
                        // would not count as a change. Clearing ItemsSource first makes the editor
                        // rebind and show the added entries.
                        searchLookUpEdit.ItemsSource = null;
                        searchLookUpEdit.ItemsSource = reportCMDs;
                    }
                }
            }
        }

        /// <summary>
        /// Confirms, reposts and reruns the report. It always returns 0, and HeaderButtonProcess
        /// ignores the result.
        /// </summary>
        private int VoucherRepostProcess()
        {
            try
            {
                // Reads the grid body as a table. A null table or one with no rows leads to the
                // message below, and nothing is reposted.
                DataTable dtBody = _design.GetBodyDataSource();
                if (dtBody != null && dtBody.Rows.Count > 0)
                {
                    if (_msgh.MessageBox(Enums.MessageType.Info, "Are you sure want to Repost the selected transactions ?", "Yes", "No"))
                    {

                        // Takes the Id that the option data holds for the MenuItemId option, the
                        // same selection that fills the query. It is narrowed from long to int for
                        // RepostData.
                        long menuid = _reportData._reportOptData.GetCommonMstDataResultOfMember("MenuItemId").Id;

                        // The whole body table goes to RepostData together with that id.
                        RepostData(dtBody, (int)menuid);

                        _msgh.MessageBox(Enums.MessageType.Info, "Transactions Reposted successfully.");
                        // Reruns the query so the grid shows the data as it stands after the
                        // repost.
                        base.ViewReport();
                    }                    
                }
                else
                {
                    _msgh.MessageBox(Enums.MessageType.Info, "Body should have atleast one row");
                }
            }
            catch (Exception ex)
            {
                // Any exception, from reading the option through the repost, ends up here. The
                // report is rerun as well, so the grid is reloaded whether or not the repost got
                // through.
                _msgh.MessageBox(Enums.MessageType.Error, ex.Message);
                base.ViewReport();
            }
            return 0;
        }


    }

    /// <summary>
    /// Holds no fields and only builds the report definition, so a default instance is all a caller
    /// needs.
    /// </summary>
    public struct PendingsRepostingDesignUC
    {

        /// <summary>
        /// Within the query, #basemenuid is grouped to one row per menu item, so joining it back
        /// keeps one row per transaction. It only covers menu items that have at least one
        /// transaction whose BillValue differs from BillsAdjustment. Both temporary tables are
        /// dropped at the end of the same batch.
        /// </summary>
        public LandevelUserReportData ReportDesign()
        {
            // The sums come from correlated subqueries, so extra rows from the ledger, header and
            // voucher joins do not multiply them. BillValue sums absolute amounts, so lines of
            // -500 and 500 give 1000. ISNULL makes a transaction with no adjustment rows count as
            // 0 adjusted. The picked menu item's id replaces @@#MenuItemId@@#. Transactions in
            // dbo.Pending are excluded. The base menu id is taken from dbo.Menu first, then
            // LandevelUserTransactions, then UserDefinedMenu. Only rows with BillValue -
            // BillsAdjustment > 0 are returned: 1000 with 400 adjusted shows a Balance of 600, and
            // 1000 with 1000 adjusted is dropped.
            LandevelUserReportData reportData = new LandevelUserReportData()
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                Query = @" select dbo.VoucherSeriesNo(a.TransId) as VoucherNo,dbo.MenuItemName(dbo.GetTransMenuId(a.TransId)) as MenuItemName,
dbo.GetTransMenuId(a.TransId) as MenuItemId,a.TransId as TransId,
ISNULL((Select SUM(abs(fa.Amount)) from dbo.FAccounts fa where fa.TransId = a.TransId),0) as BillValue,
ISNULL((Select SUM(ba.AmountAdjust) from dbo.FBillsAdj ba where ba.TransId = a.TransId),0) as BillsAdjustment,h.AccountId
into #temp1
from dbo.FLedger a
join dbo.FHeader h on a.TransId = h.TransId
join dbo.Voucher v on a.TransId = v.TransId
where a.TransId not in (select TransId from dbo.Pending)
and a.AccountId in(select MstId from mst where TypeId in(1004,1003)) 
and v.MenuItemId in(@@#MenuItemId@@#)
group by a.TransId,h.AccountId

Select MenuItemId,
ISNULL((select b.MenuItemId from dbo.Menu b where a.MenuItemId= b.MenuItemId),
ISNULL((Select c.BaseMenuItemId from dbo.LandevelUserTransactions c where a.MenuItemId = c.MenuItemId),
(Select d.BaseMenuItemId from dbo.UserDefinedMenu d where a.MenuItemId = d.UserMenuItemId))) as BaseMenuItemId
into #basemenuid 
from #temp1 a 
where a.BillValue!=BillsAdjustment
group by MenuItemId

select a.*,  b.BaseMenuItemId as BaseMenuItemId,v.VN as VN, v.VS as VS,a.BillValue as BillValue,a.BillsAdjustment as BillsAdjustment,
a.BillValue-a.BillsAdjustment as Balance,dbo.MstName(AccountId) as Account
from #temp1 a 
join voucher v on a.TransId = v.TransId
join #basemenuid b on a.MenuItemId = b.MenuItemId
where (a.BillValue - a.BillsAdjustment) > 0
drop table #basemenuid,#temp1"

            };
            // Each call builds new lists and a new object, so a caller may change the result
            // without affecting later calls.
            return reportData;
        }

        /// <summary>
        /// Builds the option bar in display order. Position is the list count before each add,
        /// giving 0, 1 and 2.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> landevelReportColumnsDataList = new List<LandevelReportColumnsData>();
            TransColumnPropertiesData tcpd = new TransColumnPropertiesData();

            // This option is drawn as a lookup; its picked menu item's id is substituted into
            // @@#MenuItemId@@# in the query.
            landevelReportColumnsDataList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "MenuItemId",
                DataType = Enums.LandevelDataTypes.MULTISELECT.ToString(),
                Position = landevelReportColumnsDataList.Count,
                Caption = "Transation Name",
                Width = 180

            });


            // View gets no handling of its own in this report; HeaderButtonProcess passes it
            // straight to the base.
            landevelReportColumnsDataList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "View",
                DataType = Enums.LandevelDataTypes.BUTTON.ToString(),
                Position = landevelReportColumnsDataList.Count,
                

            });

            // This name is the string HeaderButtonProcess compares against, so renaming it only
            // here would stop the repost from running.
            landevelReportColumnsDataList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Repost",
                DataType = Enums.LandevelDataTypes.BUTTON.ToString(),
                Position = landevelReportColumnsDataList.Count,
            });

            return landevelReportColumnsDataList;
        }

        /// <summary>
        /// Builds the grid columns. Each ColumnName has to equal an alias the query returns, or the
        /// column gets no data. Positions run from 0 to 10 in the order the columns are added, and
        /// five of the eleven columns are hidden.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> landevelReportColumnsDataList = new List<LandevelReportColumnsData>();


            // FCols.TransId.ToString() yields the enum member name, TransId, which matches the
            // query alias. Although hidden, the value is still carried in each row.
            landevelReportColumnsDataList.Add(new LandevelReportColumnsData()
            {
                ColumnName = Enums.FCols.TransId.ToString(),
                IsHidden = true,
                DataType = Enums.LandevelDataTypes.TEXT.ToString(),
                Caption = "TransId",
                Position = landevelReportColumnsDataList.Count,
                Width = 120,              
            });


            landevelReportColumnsDataList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "VoucherNo",
                DataType = Enums.LandevelDataTypes.TEXT.ToString(),
                Caption = "Voucher No",
                Position = landevelReportColumnsDataList.Count,
                Width = 150

            });

            landevelReportColumnsDataList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "MenuItemName",
                DataType = Enums.LandevelDataTypes.TEXT.ToString(),
                Caption = "Menu Item Name",
                Position = landevelReportColumnsDataList.Count,
                Width = 180

            });

            landevelReportColumnsDataList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Account",
                DataType = Enums.LandevelDataTypes.TEXT.ToString(),
                Caption = "Account",
                Position = landevelReportColumnsDataList.Count,
                Width = 180

            });

            // BillValue is the SQL sum of absolute ledger amounts; its value is not computed here.
            landevelReportColumnsDataList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "BillValue",
                DataType = Enums.LandevelDataTypes.DECIMAL.ToString(),
                Caption = "Bill Value",
                Position = landevelReportColumnsDataList.Count,
                Width = 100

            });

            landevelReportColumnsDataList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "BillsAdjustment",
                DataType = Enums.LandevelDataTypes.DECIMAL.ToString(),
                Caption = "Bills Adjustment",
                Position = landevelReportColumnsDataList.Count,
                Width = 100

            });

            // Balance is worked out in SQL as BillValue minus BillsAdjustment. Because the query
            // drops rows where that difference is zero or less, every value shown here is
            // positive.
            landevelReportColumnsDataList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Balance",
                DataType = Enums.LandevelDataTypes.DECIMAL.ToString(),
                Caption = "Balance",
                Position = landevelReportColumnsDataList.Count,
                Width = 100

            });

            // VN and VS come from the voucher join in the final select and are carried hidden in
            // each row.
            landevelReportColumnsDataList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "VN",
                IsHidden = true,
                DataType = Enums.LandevelDataTypes.VD.ToString(),
                Caption = "VS",
                Position = landevelReportColumnsDataList.Count,
                Width = 120
            });

            landevelReportColumnsDataList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "VS",
                IsHidden = true,
                DataType = Enums.LandevelDataTypes.TEXT.ToString(),
                Caption = "VNo",
                Position = landevelReportColumnsDataList.Count,
                Width = 120
            });

            landevelReportColumnsDataList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "BaseMenuItemId",
                DataType = Enums.LandevelDataTypes.TEXT.ToString(),
                Caption = "BaseMenuItemId",
                Position = landevelReportColumnsDataList.Count,
                Width = 120,
                IsHidden = true,
            });

            // This hidden grid column is separate from the MenuItemId option, although both share
            // the same name.
            landevelReportColumnsDataList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "MenuItemId",
                DataType = Enums.LandevelDataTypes.TEXT.ToString(),
                Caption = "MenuItemId",
                Position = landevelReportColumnsDataList.Count,
                Width = 120,
                IsHidden = true,
            });


            return landevelReportColumnsDataList;
        }
    }
}
