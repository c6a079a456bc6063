/*
 * Runs a loan interest calculation entry screen on top of the loan master transaction base. The
 * user picks a loan account and a date range in the header. View queries the loans under that
 * account whose latest interest date falls in the range and that still have a balance, computes
 * days and interest up to the header ToDate, and fills the body. Save, print and update validate
 * first, then send the common transaction query together with one outstanding-balance insert per
 * body row as a single batch. Header field changes, context menus, combo lists and per-row
 * breakdown windows are routed through the overridden event hooks.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Default;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using PririTix.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using static CalroVio.Enums.Enums;
using System.Windows;
using FI_TransDesigner.OtherWindows;
using System.Windows.Input;
using System.Windows.Controls;

namespace PririTix.Transactions
{
    public class Soc_LoanInterestCalculationsUC : LoansMasterTransactionUC
    {
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public Soc_LoanInterestCalculationsUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // Combines the screen's own functionality rows from the design class with any rows
            // already held in the config. The combined list is what the validations, the save
            // query, delete and edit receive.
            screenFunctionalityList = new Soc_LoanInterestCalculationsDesignUC(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // With mode None, Tab key navigation is not allowed inside the tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        /// <summary>
        /// Only the LoanAccId header label has a context menu; any other column, or a null column,
        /// gets null.
        /// </summary>
        public override ContextMenu HeaderLabelContextMenu(TransColumnPropertiesData colData)
        {
            if (colData != null)
            {
                if (colData.ColumnName.Equals(SocERPCols.LoanAccId.ToString()))
                {
                    return _ctxtH.LoanAccContextMenu(colData, _configData._headerData);
                }
            }
            return null;
        }

        /// <summary>
        /// MemberId cells get the member menu and LoanSeriesNo cells get the loans ledger menu,
        /// both built from the clicked row; other columns get no menu.
        /// </summary>
        public override ContextMenu BodyColumnContextMenu(TransColumnPropertiesData colData, BFD bfd, FTransDynamicData rowData)
        {
            if (colData != null)
            {
                switch (colData.ColumnName)
                {
                    case "MemberId":
                        return _ctxtH.MemberColumnContextMenu(colData, rowData);
                    case "LoanSeriesNo":
                        return _ctxtH.LoansLedgerContextMenu(colData, rowData);
                }
            }
            return null;
        }

        /// <summary>
        /// The screen checks run in a fixed order after the base checks and stop at the first one
        /// that fails; true needs every one of them to pass.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                if(!_valHel.FinancialAccountsValidation(_configData,screenFunctionalityList))
                {
                    return false;
                }
                if (!_valHel.InventoryPostingsValidation(_configData, screenFunctionalityList))
                {
                    return false;
                }
                // The pending balance check is made against the Soc_CashReceipts menu item using
                // the Amount column.
                if (!_valHel.PendingBalanceQtyValidation(FMData,_configData, (int)CalroVio.Enums.MenuItemId.Soc_CashReceipts, SocERPCols.Amount.ToString()))
                {
                    return false;
                }
                if (!_valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                {
                    return false;
                }
                if(!_valHel.BAValuesValidation(_configData))
                {
                    return false;
                }
                if (!_valHel.AmountAdjustValidation(_configData))
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns 1 whether or not the save succeeded; the screen is cleared only after a
        /// successful save.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                base.TransClearProcess();
            }
            return 1;
        }

        /// <summary>
        /// The common header/body query and the outstanding inserts go to the database as one text
        /// batch keyed by the new transaction id. If CheckTransId rejects the id, null is returned
        /// and nothing is sent.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                BFD bfd = _fdh.GetBFD(FTabs.B.ToString(), _configData);
                StringBuilder finalQuery = new StringBuilder();
                finalQuery.AppendLine(query);
                finalQuery.AppendLine(PrepareOutstandingQuery(_viewModel._transId));
                return new GetDataBaseResultHelper().TransactionSaveProcess(finalQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        /// <summary>
        /// Builds one outstanding insert line per body row, using the row's LoanSeriesNo id and
        /// InterestAmount, the header LoanAccId and InterestAccId, and zero for the other amount
        /// fields. The tracking id comes from TrackingId, or from LastTrackingId when TrackingId is
        /// 0. For example, a row with TrackingId 0, LastTrackingId 17 and InterestAmount 250 yields
        /// an insert with 250 and tracking id 17. An empty body gives an empty string.
        /// </summary>
        private string PrepareOutstandingQuery(long transId)
        {
            StringBuilder query = new StringBuilder();

            BFD bfd = _fdh.GetBFD(FTabs.B.ToString(), _configData);
            long loanAccId = _configData._headerData.GetCMDTValue(SocERPCols.LoanAccId.ToString()).Id;
            long accId = _configData._headerData.GetCMDTValue(SocERPCols.InterestAccId.ToString()).Id;

            List<FTransDynamicData> itemsList = _dexph.GetBodyDataSource(bfd).ToList();
            if (itemsList != null && itemsList.Count > 0)
            {
                for (int i = 0; i < itemsList.Count; i++)
                {
                    int tId = itemsList[i].GetIntTValue(FCols.TrackingId.ToString());
                    if (tId == 0)
                    {
                        tId = itemsList[i].GetIntTValue(FCols.LastTrackingId.ToString());
                        decimal interestAmnt = itemsList[i].GetDecimalTValue(SocERPCols.InterestAmount.ToString());
                        query.AppendLine(_qh.PrepareCurrentOutStandingsInsertQuery(transId, itemsList[i].GetCMDTValue(SocERPCols.LoanSeriesNo.ToString()).Id,
                            interestAmnt, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, tId, loanAccId, accId, decimal.Zero, decimal.Zero, 0));
                    }
                    else
                    {
                        decimal interestAmnt = itemsList[i].GetDecimalTValue(SocERPCols.InterestAmount.ToString());
                        query.AppendLine(_qh.PrepareCurrentOutStandingsInsertQuery(transId, itemsList[i].GetCMDTValue(SocERPCols.LoanSeriesNo.ToString()).Id,
                            interestAmnt, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, tId, loanAccId, accId, decimal.Zero, decimal.Zero, 0));
                    }
                }
            }
            return query.ToString();
        }

        /// <summary>
        /// Only an empty string from SavingTransaction counts as success. Null, from a rejected
        /// transaction id, or any other text shows the warning and returns false. Nothing is sent
        /// when validation fails.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string result = string.Empty;
                result = SavingTransaction(voucherMethod);
                if (result != null && string.IsNullOrEmpty(result))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                _msgh.MessageBox(MessageType.Warning, "Please check the entered values.");
            }
            return false;
        }


        /// <summary>
        /// When the header LoanAccId combo loads, its items are filled by
        /// GetOneTimeAccuralLoanAcocuntsList before the base handling runs.
        /// </summary>
        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith(FTabs.H.ToString()))
                {
                    switch (columnData.ColumnName)
                    {
                        case "LoanAccId":
                            new SocERPQueryHelper().GetOneTimeAccuralLoanAcocuntsList(sender);
                            break;
                    }
                }
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Printing is attempted only after a successful save and a passing pre-print id check, and
        /// the screen is cleared only after printing. The method always returns true.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                    base.TransClearProcess();
                }
            }
            return true;
        }
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Runs only for a loaded transaction (edit id above 0) that passes validation and the
        /// pre-update check. A reason window is then shown; without a reason id above 0 and
        /// non-empty comments, the method returns false without a message.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0)
            {
                if (ValidTransaction())
                {
                    if (new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                    {
                        V2UpdateTransWindow win = new FTransUpdateHelper().UpdateTransactionReasonProcess();
                        if (win.Reason > 0 && !string.IsNullOrEmpty(win.Comments))
                        {
                            BFD bfd = _fdh.GetBFD(FTabs.B.ToString(), _configData);
                            // The batch holds the update query, then the delete of this
                            // transaction's outstanding rows, then fresh inserts from the current
                            // body, so the outstanding rows are rebuilt from the body under the
                            // same id.
                            StringBuilder query = new StringBuilder();
                            string result = new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, win);
                            query.AppendLine(result);
                            query.AppendLine(_qh.DeleteOutstansdingsQuery(_configData._editTransDetails._EditTransId));
                            query.AppendLine(PrepareOutstandingQuery(_configData._editTransDetails._EditTransId));
                            // As with save, an empty result string means success.
                            if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(query.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                            {
                                _viewModel.GetMsgAfterUpdate(_configData, FMData);
                                return true;
                            }
                            _msgh.MessageBox(MessageType.Warning, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }
        public override int UpdatePrintTransaction()
        {
            // Prints only after a successful update, then refreshes the screen.
            if (UpdateProcess())
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // After the base edit loads the stored transaction, pending ids are filled for header
            // and body only when an edit id is set.
            if(_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }

        /// <summary>
        /// Before the base recalculation, the header is refreshed from the loan configuration of
        /// the chosen LoanAccId. For the body tab, the header ToDate is then set from the first
        /// body row's IntCalulatedDate; an empty body leaves ToDate as it was.
        /// </summary>
        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            FillLoanAccDetals(_configData._headerData.GetCMDTValue(SocERPCols.LoanAccId.ToString()).Id);
            if (bfd.address.Equals(FTabs.B.ToString()))
            {
                List<FTransDynamicData> itemsList = _dexph.GetBodyDataSource(bfd).ToList();
                if (itemsList != null && itemsList.Count > 0)
                {
                    _configData._headerData.AssignKeyValue(SocERPCols.ToDate.ToString(), itemsList[0].GetDateTimeTValue(SocERPCols.IntCalulatedDate.ToString()));
                }
            }
            base.BillValueCalculation(bfd, typeOfInterface);
        }

        /// <summary>
        /// Leaving the LoanAccId or FromDate header field reloads the loan configuration and
        /// ToDate, then clears the body, so rows computed for the previous account or dates do not
        /// remain.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith(FTabs.H.ToString()))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.B.ToString(), _configData);
                    switch (columnData.ColumnName)
                    {
                        case "LoanAccId":
                        case "FromDate":
                            GetLoanDetailsByLoanAccount();
                            _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
                            break;
                    }
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// A body Details button opens that row's interest breakdown. Header View loads the body,
        /// Delete removes ticked rows and LoanDetails opens the report window. The base handling
        /// runs afterwards in every case.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if(columnData != null)
            {
                if (columnData.Address.StartsWith(FTabs.B.ToString()))
                {
                    if (columnData.ColumnName == "Details")
                    {
                        DetailsButtonClickProcess(rowData);
                    }
                }
                else if (columnData.Address.StartsWith(FTabs.H.ToString()))
                {
                    switch (columnData.ColumnName)
                    {
                        case "View":
                            GetBodyData();
                            break;
                        case "Delete":
                            DeleteSelectedRows();
                            break;
                        case "LoanDetails":
                            LoanAndLastIntCalculationDetails();
                            break;
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Opens the report with transaction id 0 and the design built for 0, in a modal window of
        /// 800 by 600.
        /// </summary>
        private void LoanAndLastIntCalculationDetails()
        {
            int transId = 0;
            LoanAndInterestCalculationReportDesign report = new LoanAndInterestCalculationReportDesign();
            CustomWindow cwin = new CustomWindow(new LoanAndInterestCalculationReportUC(transId, report.ReportDesign(0)), "", "Close", "Last Int Calculated Date") { Height = 600d, Width = 800d };
            cwin.ShowDialog();
        }
        /// <summary>
        /// Walks from the last row down so that RemoveAt never shifts a row not yet checked. With
        /// rows 0 to 2 and rows 1 and 2 ticked, row 2 is removed, then row 1, and row 0 stays. Each
        /// removed row is first recorded in the deleted-rows list for the edit id.
        /// </summary>
        private void DeleteSelectedRows()
        {
            BFD bfd = _fdh.GetBFD(FTabs.B.ToString(), _configData);
            var mainItemsList = _dexph.GetBodyDataSource(bfd);
            if(mainItemsList != null && mainItemsList.Count>0)
            {
                for (int i = mainItemsList.Count - 1; i >= 0; i--)
                {
                    var checkItem = mainItemsList[i].GetBooleanTValue(SocERPCols.Select.ToString());
                    if (checkItem)
                    {
                        _dexph.AddRowToDeletedRowsList(bfd, _configData._editTransDetails._EditTransId, mainItemsList[i]);
                        mainItemsList.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the body only when a loan account is chosen and the header LoanTypeId equals the
        /// MstIdsEnum.Positions value; otherwise View does nothing.
        /// </summary>
        private void GetBodyData()
        {
            long loanAccId = _configData._headerData.GetCMDTValue(SocERPCols.LoanAccId.ToString()).Id;
            if (loanAccId > 0)
            {
                if(_configData._headerData.GetCMDTValue(SocERPCols.LoanTypeId.ToString()).Id.Equals(Convert.ToInt64(MstIdsEnum.Positions)))
                {
                    GetBodyData(loanAccId);
                }                
            }
        }

        /// <summary>
        /// Shows the row's stored breakdown list from SubWinSource. When that list is missing or
        /// empty, a single-period entry is built from the header FromDate and the row's
        /// IntCalulatedDate, days, rate, interest and balance, and the list is then read back.
        /// </summary>
        private void DetailsButtonClickProcess(FTransDynamicData rowData)
        {
            if (rowData!= null)
            {
                List<FTransDynamicData> subItemsList = new List<FTransDynamicData>();
                var results = rowData.GetTValue(SocERPCols.SubWinSource.ToString());
                if (results is List<FTransDynamicData>)
                {
                    subItemsList = results as List<FTransDynamicData>;
                }

                if (subItemsList.Count == 0)
                {
                    int noOfDays = rowData.GetIntTValue(SocERPCols.NoofDays.ToString());
                    decimal iRate = rowData.GetDecimalTValue(SocERPCols.InterestRate.ToString());
                    decimal intAmnt = rowData.GetDecimalTValue(SocERPCols.InterestAmount.ToString());
                    decimal bPrin = rowData.GetDecimalTValue(SocERPCols.BalancePrinciple.ToString());
                    _socCalHelper.AddSubWindowSource(_configData._headerData.GetDateTimeTValue(SocERPCols.FromDate.ToString()).ToString("dd-MM-yyyy"), rowData.GetDateTimeTValue(SocERPCols.IntCalulatedDate.ToString()).ToString("dd-MM-yyyy"),
                        noOfDays, iRate, intAmnt, bPrin, rowData, SocERPCols.SubWinSource.ToString());
                    results = rowData.GetTValue(SocERPCols.SubWinSource.ToString());
                    if (results is List<FTransDynamicData>)
                    {
                        subItemsList = results as List<FTransDynamicData>;
                    }
                }
                CustomWindow cwin = new CustomWindow(new Soc_LoansICSubWindowUC(FMData, subItemsList), "", "Close", "Interest Calculations", true);
                // The window sizes to its content but is capped at the primary screen size less
                // 200 pixels in each direction. It is shown only when the row has a LoanSeriesNo
                // id above 0.
                cwin.MaxHeight = SystemParameters.PrimaryScreenHeight - 200;
                cwin.MaxWidth = SystemParameters.PrimaryScreenWidth - 200;
                cwin.SizeToContent = SizeToContent.WidthAndHeight;
                if (rowData.GetCMDTValue(SocERPCols.LoanSeriesNo.ToString()).Id > 0)
                {
                    cwin.ShowDialog();
                }                
            }
        }

        /// <summary>
        /// Queries the loan configuration table for the account and copies every column of the
        /// first returned row into the header under that column's own name, including the
        /// LoanTypeId and InterestAccId used elsewhere. When no row is found, the header is left
        /// unchanged.
        /// </summary>
        private void FillLoanAccDetals(long loanAccId)
        {
            string query = "select LoanTypeId as LoanTypeId,Series as Series,StartNo as StartNo, LoanSubTypeId as LoanSubTypeId,\r\n" +
                "IntrestTypeId as IntrestTypeId,InterestAccId as InterestAccId from dbo." + SocTables.Soc_LoanConfiguration.ToString() +
                " Where LoanAccId = " +
                loanAccId.ToString();
            DataTable result = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if(result != null && result.Rows.Count>0)
            {
                for (int i = 0; i < result.Columns.Count; i++)
                {
                    string columnName = result.Columns[i].ColumnName;
                    _configData._headerData.AssignKeyValue(columnName, result.Rows[0][columnName]);
                }
            }
        }

        /// <summary>
        /// After the configuration fields load, ToDate is recalculated from the header's interest
        /// type; nothing happens when no account is chosen.
        /// </summary>
        private void GetLoanDetailsByLoanAccount()
        {
            long loanAccId = _configData._headerData.GetCMDTValue(SocERPCols.LoanAccId.ToString()).Id;
            if (loanAccId > 0)
            {
                FillLoanAccDetals(loanAccId);
                _qh.ToDateCalculationByIntTypeId(_configData._headerData);
            }
        }

        private void GetBodyData(long loanAccId)
        {
            DateTime frmDate = _configData._headerData.GetDateTimeTValue(SocERPCols.FromDate.ToString());
            // One day is taken off FromDate because the query's BETWEEN is inclusive. With
            // FromDate 10 March the lower bound becomes 9 March, so a loan last calculated on 9
            // March is still picked.
            frmDate = frmDate.AddDays(-1);
            BFD bfd = _fdh.GetBFD(FTabs.B.ToString(), _configData);
            _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
            // The batch first stores each loan's balance as debits plus interest minus credits,
            // keeping only loans whose debits exceed their credits. Next it stores the
            // interest-calculated dates from the LR header for the listed menu items, plus the
            // loan date of loans with no such entry, and then the latest date per loan. The final
            // select keeps loans of the given account whose latest date is in range and whose
            // balance is positive, ordered by account number. The temporary tables are dropped at
            // the end.
            string query = "select distinct p.LoanNo as TransId, dbo.VoucherSeriesNo(p.LoanNo) as Name,\r\n" +
                "Sum(PDr)+SUM(Interest)-Sum(PCr) as BalancePrinciple into #loansTemp\r\n" +
                "from dbo.FI_Trans_Soc_LoanOutStandings  p\r\n" +
                "group by p.LoanNo\r\n" +
                "Having Sum(PDr)-Sum(PCr) > 0   \r\n" +
                "\r\n" +                
                "SELECT t1.LoanNo as TransId, dbo.VoucherSeriesNo(t1.LoanNo) as VNo, t1.IntCalulatedDate  as IntCalulatedDate,\r\n" +
                "v.MenuItemId as menuId\r\n" +
                "into #loanDetails\r\n" +
                "FROM dbo.FI_Trans_Soc_LRHeader t1 \r\n" +
                "join Voucher v on t1.TransId =v.TransId\r\n" +
                "where v.MenuItemId in(6106,6101)\r\n" +
                "Union all\r\n" +
                "SELECT t1.TransId as  TransId,dbo.VoucherSeriesNo(t1.TransId) as VNo, t1.LoanDate  as IntCalulatedDate,\r\n" +
                "v.MenuItemId as menuId\r\n" +
                "FROM dbo.FI_Trans_Soc_Header t1 \r\n" +
                "join dbo.FHeader h on t1.TransId =h.TransId\r\n" +
                "join Voucher v on h.TransId =v.TransId\r\n" +
                "Where t1.TransId not in(Select LoanNo from dbo.FI_Trans_Soc_LRHeader lhh \r\n" +
                "join Voucher v on lhh.TransId =v.TransId and v.MenuItemId in(6106,6101))   \r\n" +
                "\r\n" +
                "select TransId as TransId, MAX(IntCalulatedDate) as IntCalulatedDate into #ictemp from #loanDetails\r\n" +
                "group by TransId\r\n" +
                "\r\n" +
                "select a.TransId as LoanSeriesNo, \r\n" +
                "dbo.VoucherSeriesNo(a.TransId) as AccNoo, \r\n" +
                "h.TaxClassId as MemberId,\r\n" +
                "dbo.MstCode(h.TaxClassId) as MemberName, \r\n" +
                "c.LoanAmount as LoanAmount,\r\n" +
                "c.InterestRate as InterestRate,\r\n" +
                "c.Tenure as Tenure,\r\n" +
                "a.IntCalulatedDate as LastIntCalDate ,\r\n" +
                "b.BalancePrinciple as BalancePrinciple\r\n" +
                "from #ictemp a \r\n" +
                "left join dbo.#loansTemp b on a.TransId = b.TransId\r\n" +
                "left join dbo.FI_Trans_Soc_Header c on a.TransId = c.TransId\r\n" +
                "join dbo.FHeader h on c.TransId = h.TransId\r\n" +
                "where h.CopyVNoId = " + loanAccId.ToString() + "\r\n" +
                "and a.IntCalulatedDate between '" + frmDate.ToString("yyyy-MM-dd") + "' and '" + _configData._headerData.GetDateyyyyMMddTValue(SocERPCols.ToDate.ToString()) + "'\r\n"+
                "and b.BalancePrinciple > 0\r\n" +
                "order by AccNoo\r\n" +
                "drop table #loansTemp,#ictemp,#loanDetails";


            DataTable result = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (result != null && result.Rows.Count > 0)
            {
                for (int i = 0; i < result.Rows.Count; i++)
                {
                    FTransDynamicData itemPost = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    for (int j = 0; j < result.Columns.Count; j++)
                    {
                        string columnName = result.Columns[j].ColumnName;
                        itemPost.AssignKeyValue(columnName, result.Rows[i][columnName]);
                    }
                    // Days run from the row's last interest date up to the header ToDate.
                    DateTime lastDate = itemPost.GetDateTimeTValue(SocERPCols.LastIntCalDate.ToString());
                    DateTime todate = _configData._headerData.GetDateTimeTValue(SocERPCols.ToDate.ToString());
                    int noofdays = _socCalHelper.CalculateNoofDays(lastDate, todate);
                    long laccId = itemPost.GetCMDTValue(SocERPCols.LoanSeriesNo.ToString()).Id;
                    decimal iRate = itemPost.GetDecimalTValue(SocERPCols.InterestRate.ToString());
                    decimal bPrinc = itemPost.GetDecimalTValue(SocERPCols.BalancePrinciple.ToString());
                    // The receipts-based calculation is tried first with the same dates and rate;
                    // it is also given the row and the SubWinSource key.
                    decimal paidAmount = _socCalHelper.InterestCalculationByReceipts(laccId, lastDate, todate, iRate, itemPost, SocERPCols.SubWinSource.ToString());
                    // A zero result selects the plain calculation: the row's interest is computed
                    // from its own values and a single breakdown entry is added. Otherwise the
                    // receipts result, rounded by RoundoffValueToLowestRupee, becomes the
                    // interest.
                    if (paidAmount == decimal.Zero)
                    {
                        itemPost.AssignKeyValue(SocERPCols.NoofDays.ToString(), noofdays);
                        itemPost.AssignKeyValue(SocERPCols.IntCalulatedDate.ToString(), _configData._headerData.GetDateTimeTValue(SocERPCols.ToDate.ToString()));
                        _socCalHelper.CalculateInterestAmount(itemPost);
                        decimal intAmnt = itemPost.GetDecimalTValue(SocERPCols.InterestAmount.ToString());
                        _socCalHelper.AddSubWindowSource(_configData._headerData.GetDateTimeTValue(SocERPCols.FromDate.ToString()).ToString("dd-MM-yyyy"), todate.ToString("dd-MM-yyyy"),
                            noofdays, iRate, intAmnt, bPrinc, itemPost, SocERPCols.SubWinSource.ToString());
                    }
                    else
                    {
                        itemPost.AssignKeyValue(SocERPCols.NoofDays.ToString(), noofdays);
                        itemPost.AssignKeyValue(SocERPCols.IntCalulatedDate.ToString(), _configData._headerData.GetDateTimeTValue(SocERPCols.ToDate.ToString()));
                        itemPost.AssignKeyValue(SocERPCols.InterestAmount.ToString(), _qh.RoundoffValueToLowestRupee(paidAmount));
                    }
                    decimal totalIntAmnt = itemPost.GetDecimalTValue(SocERPCols.InterestAmount.ToString());
                    // Rows whose interest comes out zero or negative are not added to the body.
                    if(totalIntAmnt > decimal.Zero)
                    {
                        _dexph.AddItemsToSource(bfd, itemPost);
                    }
                }
            }
        }


        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType, FTransFeaturesData btnConfigData)
        {
            BodyRowValuesCalculationProcess(bfd, rowData, transId, tabId, transactionType);
        }

        private void BodyRowValuesCalculationProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType)
        {
        }
    }
}
