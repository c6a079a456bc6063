/*
 * Drives a loan top-up voucher screen. The user picks an existing loan, and the code loads that
 * loan's member and sub-type details from the database. It then shows either the ornament tab and
 * its header group or the two deposit tabs and theirs, and fills them with the pledged ornaments
 * or deposits. Release check boxes, rate per gram and new deposit choices recompute totals such as
 * net weight, net amount, net value and their deposit counterparts straight into the shared header
 * data. Save, update and delete run the inherited validations plus loan-specific ones, and pass
 * statements that set each ornament's status in the gold details table to the same save, update or
 * delete call.
 */
using BelveLin;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using PririTix.Helpers;
using PririTix.Transactions;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Text;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows;

namespace PririTix 
{


    public class Soc_LoanTopUpUC : LoansMasterTransactionUC
    {
        /// <summary>
        /// The three sub-type ids differ by exactly one, so subtracting GoldLoanSubTypeId gives 0,
        /// 1 or 2. The visibility switches below depend on that spacing, so changing one value
        /// means changing those switches too.
        /// </summary>
        private const long GoldLoanSubTypeId = 10009100000151L;
        private const long DepositLoanSubTypeId = 10009100000152L;
        private const long GoldAndDepositLoanSubTypeId = 10009100000153L;

        /// <summary>
        /// Functionality entries handed to every validation, save, update, delete and pending-fill
        /// call; built once in the constructor and never replaced.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        public Soc_LoanTopUpUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // The design class supplies the screen's own entries first; any entries the shared
            // configuration already carries are appended after them, so both sets reach the
            // helpers.
            screenFunctionalityList = new Soc_LoanTopUpDesignUC(this, fmData).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }

            // With KeyboardNavigationMode.None, the Tab key does not move focus between the items
            // inside the configured tab control.
            KeyboardNavigation.SetTabNavigation(
                        this._configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(System.Object sender, System.Windows.RoutedEventArgs e)
        {
            // Base loading runs first, so the header data holds the loan sub-type before
            // visibility is decided from it.
            base.BaseTransaction_Loaded(sender, e);
            ByDefaultDepositHideColumns();
        }

        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            // Visibility is reapplied before every bill value calculation, so tabs follow the
            // sub-type currently in the header and not only the one present at load.
            ByDefaultDepositHideColumns();
            base.BillValueCalculation(bfd, typeOfInterface);
        }

        /// <summary>
        /// Chooses which tabs to show from the header's loan sub-type without clearing any body
        /// rows. For example, an id equal to GoldLoanSubTypeId gives offset 0 and the gold tabs;
        /// GoldLoanSubTypeId + 1 gives offset 1 and the deposit tabs; an unset id (0 or less) hides
        /// everything.
        /// </summary>
        private void ByDefaultDepositHideColumns()
        {
            var loancol = SocERPCols.LoanSubTypeId;
            var commonmstdata = _configData._headerData.GetCMDTValue(loancol.ToString());
            var loanSubId = commonmstdata.Id;
            if (loanSubId > 0)
            {
                var calculatedLoanSubId = loanSubId - GoldLoanSubTypeId;
                switch (calculatedLoanSubId)
                {
                    case 0:
                        VisibleGoldTabs(false);
                        break;

                    case 1:
                        VisibleDepositsTab(false);
                        _fdh.HeaderClearProcessByAddress(_configData, FTabs.H2.ToString());
                        break;
                    // Offset 2 (GoldAndDepositLoanSubTypeId) leaves whatever visibility is already
                    // in place.
                    case 2:
                        break;
                    default:
                        HideAllTabs();
                        break;
                }
            }
            else
            {
                HideAllTabs();
            }
        }

        /// <summary>
        /// Collapses all three body tabs (B1, B2, B3) and the group boxes of header groups H2 and
        /// H3; body data is left untouched. Each group box is checked for null because a header
        /// group may have none.
        /// </summary>
        private void HideAllTabs()
        {
            var bfd = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
            _dexph.SetBodyTabItemVisibilityCollapsed(bfd);
            var hfd = _dexph.GetHFD(FTabs.H2.ToString(), _configData);
            if (hfd.hfdDetails.gb != null)
                hfd.hfdDetails.gb.Visibility = Visibility.Collapsed;
            var bfd1 = _dexph.GetBFD(FTabs.B2.ToString(), _configData);
            _dexph.SetBodyTabItemVisibilityCollapsed(bfd1);
            var bfd2 = _dexph.GetBFD(FTabs.B3.ToString(), _configData);
            _dexph.SetBodyTabItemVisibilityCollapsed(bfd2);
            var hfd1 = _dexph.GetHFD(FTabs.H3.ToString(), _configData);

            if (hfd1.hfdDetails.gb != null)
                hfd1.hfdDetails.gb.Visibility = Visibility.Collapsed;
        }

        private void ByDefaultOrnamentHideColumns()
        {
            var bfd = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
            _dexph.SetBodyTabItemVisibilityCollapsed(bfd);
            var hfd = _dexph.GetHFD(FTabs.H2.ToString(), _configData);
            if (hfd.hfdDetails.gb != null)
                hfd.hfdDetails.gb.Visibility = Visibility.Collapsed;

        }

        /// <summary>
        /// Runs the validations in a fixed order and stops at the first that fails, so later checks
        /// and their messages are skipped once an earlier one fails. The order runs from base
        /// checks through financial, inventory, pending and set-off checks, amounts, and the body
        /// contra account, with the loan sub-type rules last.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList))
            {

                // The pending-balance check is given the cash payments menu item id and the Amount
                // column name.
                if (_valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) && _valHel.PendingBalanceQtyValidation(FMData, _configData, (int)CalroVio.Enums.MenuItemId.Soc_CashPayments, SocERPCols.Amount.ToString()))
                {

                    if (_valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList) && _valHel.BAValuesValidation(_configData))
                    {

                        if (_valHel.AmountAdjustValidation(_configData))
                        {

                            if (_qh.ValidateBodyAccountNo(_configData, SocERPCols.ContraAccountId.ToString()) && LoanTopupValidations())
                            {
                                return true;

                            }

                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Applies sub-type rules only to the gold and deposit ids. A gold loan needs both a
        /// positive rate per gram and a positive sanctioned value; a deposit loan needs a positive
        /// deposit sanctioned value. Any other id, including GoldAndDepositLoanSubTypeId or an
        /// unset id, passes. Each failure shows one message and returns false.
        /// </summary>
        private bool LoanTopupValidations()
        {
            var loanSub = SocERPCols.LoanSubTypeId;
            var commonmstdata = _configData._headerData.GetCMDTValue(loanSub.ToString());
            var loanSubId = commonmstdata.Id;
            if (loanSubId > 0)
            {
                switch (loanSubId)
                {
                    case GoldLoanSubTypeId:
                        var decimalitem = _configData._headerData.GetDecimalTValue(SocERPCols.RatePerGram.ToString());

                        var sacValue = _configData._headerData.GetDecimalTValue(SocLoanCols.SanctionedValue.ToString());
                        // Rate per gram is tested before the sanctioned value, so with both
                        // missing only the rate message appears.
                        if (decimalitem > decimal.Zero)
                        {
                            if (sacValue > decimal.Zero)
                            {
                                return true;
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Normal, "Required Loan Sanctioner.");
                                return false;
                            }
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Normal, "Required Rate Per Gram.");
                            return false;
                        }
                    case DepositLoanSubTypeId:
                        var dsanValue = _configData._headerData.GetDecimalTValue(SocLoanCols.DSanctionedValue.ToString());
                        if (dsanValue > decimal.Zero)
                        {

                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Normal, "Required Loan Sanctioner.");
                            return false;
                        }
                }
            }


            return true;
        }


        /// <summary>
        /// Clears the form only after a successful save, but returns 1 in either case, so callers
        /// cannot learn the outcome from the return value.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {

            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }

        /// <summary>
        /// Builds the common voucher query and appends the gold status statements, so both are sent
        /// to TransactionSaveProcess as one batch. When the transaction id check fails, nothing is
        /// run and null is returned.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            var query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sbQuery = new StringBuilder();
                sbQuery.AppendLine(query);
                sbQuery.AppendLine(PrepareGoldDetailsUpdateQuery());
                return new GetDataBaseResultHelper().TransactionSaveProcess(sbQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        /// <summary>
        /// Produces one update per row of the ornament tab B1. Status is set to 1 when the row's
        /// Release box is ticked and to 0 otherwise, matching the row's ornament id and the loan
        /// picked in the header. For example, three rows with only the second released give three
        /// statements setting statuses 0, 1 and 0. An empty tab yields an empty string.
        /// </summary>
        private string PrepareGoldDetailsUpdateQuery()
        {
            var loanNo = _configData._headerData.GetCMDTValue(SocERPCols.LoanSeriesNo.ToString()).Id;
            StringBuilder sbQuery = new StringBuilder();
            var bfd = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
            var bodyrows = _dexph.GetBodyDataSource(bfd).ToList();
            if (bodyrows != null && bodyrows.Count > 0)
            {
                for (int i = 0; i < bodyrows.Count; i++)
                {
                    if (bodyrows[i].GetBooleanTValue(SocLoanCols.Release.ToString()))
                    {
                        var ornamentId = bodyrows[i].GetCMDTValue(SocERPCols.OrnamentId.ToString()).Id;
                        
                        sbQuery.AppendLine("update dbo." + SocTables.FI_Trans_Soc_GoldDetails.ToString() + " set status = 1 where OrnamentId =" + ornamentId + " and TransId = " + loanNo);
                    }
                    else
                    {
                        var ornamentId = bodyrows[i].GetCMDTValue(SocERPCols.OrnamentId.ToString()).Id;
                        sbQuery.AppendLine("update dbo." + SocTables.FI_Trans_Soc_GoldDetails.ToString() + " set status = 0 where OrnamentId =" + ornamentId + " and TransId = " + loanNo);
                    }
                }
            }
            return sbQuery.ToString();
        }

        /// <summary>
        /// Validates, stamps the authorisation value from the Amount column onto the B1 body and
        /// header, then saves. On failed validation it returns false without a message, since the
        /// validators have already reported.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                _socCalHelper.SetAuthValueForDirectScreens(bfd, _configData._headerData, SocERPCols.Amount.ToString());
                String resultTransId = string.Empty;
                resultTransId = SavingTransaction(voucherMethod);
                // Success means the save returned a non-null empty string. Null, returned when the
                // transaction id check fails, and any non-empty text both lead to the error
                // message.
                if (resultTransId != null && string.IsNullOrEmpty(resultTransId))
                {
                    _viewModel.GetMsgAfterSaveForSoc_ERP(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");

                }
            }
            return false;

        }

        /// <summary>
        /// Printing happens only after a successful save and a passing transaction id check; only
        /// then is the form cleared. Returns true even when nothing was saved or printed.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }

            return true;
        }

        /// <summary>
        /// Refreshes the screen only after a successful update; returns 0 in every case.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Updates only when an edited transaction id is loaded, validation passes and the edit
        /// process allows the update. The reason window must return a positive reason and non-empty
        /// comments, otherwise nothing is written. The batch combines the edit query, the gold
        /// status statements and the removal of the edited transaction's outstandings, and an empty
        /// result from TransactionUpdateProcess counts as success.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0)
            {
                if (ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                {
                    var window = new FTransUpdateHelper().UpdateTransactionReasonProcess();
                    if (window.Reason > 0 && !string.IsNullOrEmpty(window.Comments))
                    {
                        var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                        _socCalHelper.SetAuthValueForDirectScreens(bfd, _configData._headerData, SocERPCols.Amount.ToString());

                        StringBuilder query = new StringBuilder();
                        var updatequery = new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, window);
                        query.AppendLine(updatequery);
                        query.AppendLine(PrepareGoldDetailsUpdateQuery());
                        query.AppendLine(_qh.DeleteOutstansdingsQuery(_configData._editTransDetails._EditTransId));
                        var result = new GetDataBaseResultHelper().TransactionUpdateProcess(query.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                        if (string.IsNullOrEmpty(result))
                        {
                            _viewModel.GetMsgAfterUpdateForSoc_ERP(_configData, FMData);
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same update path as UpdateTransaction, with printing placed between a successful update
        /// and the refresh.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// The table list and the extra gold status statement are handed to DeleteMechanism. That
        /// call receives the transaction id filled by the delete window, so nothing runs unless
        /// that id is positive and the authorisation check allows deleting it.
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            String[] tables = {SocTables.FI_Trans_Soc_LoanOutStandings.ToString(),SocTables.FI_Trans_Soc_DepositOutStandings.ToString(),
                SocTables.FI_Trans_Soc_MemberSharesLedger.ToString(),SocTables.FI_Trans_Soc_MemberOutStanding.ToString(),SocTables.FI_Trans_Soc_LastEMIDate.ToString()
            };
            var window = new FTransDeleteHelper().DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()).ToString(),FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0 && ValidationForAuthorizationEditAndDelete(_viewModel._transId))
            {
                //Gold Details Update
                var loanNo = _configData._headerData.GetCMDTValue(SocERPCols.LoanSeriesNo.ToString()).Id;
                // The statement resets to 0 the status of ornaments that have a status 1 row under
                // the deleted transaction id, limited to the rows of the loan currently selected
                // in the header.
                var query = "";
                query = "update dbo." + SocTables.FI_Trans_Soc_GoldDetails.ToString() + " set Status = 0 \r\n"+
                        "where OrnamentId in(select OrnamentId "+
                        " from dbo." + SocTables.FI_Trans_Soc_GoldDetails.ToString() + " where TransId = " + _viewModel._transId + " and Status = 1)\r\n"+
                        "and TransId in(" + loanNo + ")";
                return new FTransDeleteHelper().DeleteMechanism(this, tables, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()).ToString(), screenFunctionalityList, query, window, showWindow);
            }

            return 0;
        }
        /// <summary>
        /// Once an existing transaction is loaded for editing, pending ids are restored on header
        /// and body so that set-off links survive the edit.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
        }

        /// <summary>
        /// Routes by address prefix: header columns starting with "H" load the loan list, and body
        /// columns starting with "B" load the new deposit list. The base handler runs afterwards in
        /// every case.
        /// </summary>
        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    switch(columnData.ColumnName)
                    {
                        case "LoanSeriesNo":LoanSeriesNoComboProcess(sender);
                            break;
                    }
                }
                else if(columnData.Address.StartsWith("B"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "NewDepositNo": DepositNosComboFilling(columnData);
                            break;
                    }
                }
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Fills the new deposit combo on tab B3 only when a member is chosen and the list is still
        /// empty, so the query runs once and later loads reuse the cached list. The query keeps
        /// deposits linked to the member and to one fixed menu item that still have a positive
        /// Sum(PCr) − Sum(PDr). It leaves out deposits already present with status 1 in the lean
        /// details table.
        /// </summary>
        private void DepositNosComboFilling(TransColumnPropertiesData columnData)
        {
            if(columnData != null)
            {
                var bfd = _dexph.GetBFD(FTabs.B3.ToString(), _configData);
                var memberCol = SocERPCols.MemberId;
                var member = _configData._headerData.GetCMDTValue(memberCol.ToString());
                var memberId = member.Id;
                if (memberId > 0)
                {
                    var comboList = _dexph.GetBodyComboBoxList(bfd, columnData.ColumnName);
                    if (comboList.Count == 0)
                    {
                        var query = "select a.DepositNo as Id, dbo.VoucherSeriesNo(a.DepositNo) as Name\r\n" +
                                    "from dbo."+SocTables.FI_Trans_Soc_DepositOutStandings.ToString()+" a\r\n"+
                                    "join dbo." + SocTables.FI_Trans_Soc_DepositHeader.ToString() + " b on a.DepositNo = b.TransId\r\n" +
                                    "join dbo." + SocTables.FI_Trans_Soc_DepositMemberDetails.ToString() + " c on b.TransId = c.TransId\r\n" +
                                    "join dbo.Voucher v on v.TransId = b.TransId\r\n" +
                                    "where v.MenuItemId = 6120 and c.MemberId in("+ memberId + ")\r\n"+
                            "and a.DepositNo not in(SElect DepositNo from dbo." + SocTables.FI_Trans_Soc_LeanDetails.ToString() + " where Status = 1)\r\n" +
                            "group by a.DepositNo\r\nHaving Sum(PCr)-Sum(PDr) > 0";
                        var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                CommonMstData data = new CommonMstData();
                                data.Name = dt.Rows[i]["Name"].ToString();
                                data.Id = Convert.ToInt64(dt.Rows[i]["Id"]);
                                comboList.Add(data);
                            }
                        }
                        // The list is written back even when the query returned no rows, which
                        // leaves an empty list in place.
                        _dexph.AddComboItemToComboBoxList(bfd, columnData.ColumnName, comboList.ToList());

                    }
                }
            }
        }

        /// <summary>
        /// Loads the loan number combo once; later loads find a non-empty ItemsSource and skip the
        /// query. Loans with a positive PDr − PCr balance qualify when either every one of their
        /// pending values is fully covered by set-offs or they have no pending rows at all. The
        /// combined set goes into a temporary table, which is then filtered to loans configured
        /// with one of the three sub-type ids and dropped in the same batch.
        /// </summary>
        private void LoanSeriesNoComboProcess(object sender)
        {
            if (sender != null && sender is ComboBox)
            {
                ComboBox combo = sender as ComboBox;
                List<CommonMstData> source = new List<CommonMstData>();
                if (combo.ItemsSource != null)
                {

                    source = combo.ItemsSource as List<CommonMstData>;
                }
                if (source.Count == 0)
                {
                    var query = "select distinct  p.TransId as Id, dbo.VoucherSeriesNo(p.TransId) as Name into #topuptemp from dbo.Pending p \r\n"+
"where PendingId IN(select PendingId from dbo.pending\r\n" +
"where TransId IN(select a.TransId  from dbo.Voucher a\r\n" +
"join dbo."+SocTables.FI_Trans_Soc_LoanOutStandings.ToString()+" b on a.TransId = b.LoanNo\r\n" +
"where MenuItemId = 6101\r\n" +
"group by a.TransId\r\n" +
"Having SUM(PDr) - SUM(PCr) > 0))\r\n" +
"and p.PendingValue = ISNULL((Select Sum(ps.PendingSetoffValue) From dbo.PendingSetoff ps      \r\n" +
"Where p.PendingId = ps.PendingId), 0)\r\n" +
"union all\r\n" +
"select a.TransId as Id, dbo.VoucherSeriesNo(a.TransId) as Name   from dbo.Voucher a\r\n" +
"join dbo." + SocTables.FI_Trans_Soc_LoanOutStandings.ToString() + " b on a.TransId = b.LoanNo\r\n" +
"where MenuItemId = 6101\r\n" +
"and a.TransId not in(select TransId from dbo.pending)\r\n" +
"group by a.TransId\r\n" +
"Having SUM(PDr) - SUM(PCr) > 0 \r\n"+            
"\r\n" +
"select a.Id as Id ,a.Name as Name from #topuptemp a\r\n" +
                        "join dbo.FHeader h on a.Id = h.TransId\r\n"+
                        "join dbo.Soc_LoanConfiguration b on h.CopyVNoId = b.LoanAccId\r\n" +
                        "where b.LoanSubTypeId IN(" + GoldAndDepositLoanSubTypeId + "," +
                                        DepositLoanSubTypeId + "," +
                                        GoldLoanSubTypeId + ")\r\n" +
                        "drop table #topuptemp\r\n";

                    var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            CommonMstData data = new CommonMstData();
                            data.Name = dt.Rows[i]["Name"].ToString();
                            data.Id = Convert.ToInt64(dt.Rows[i]["Id"]);
                            source.Add(data);
                        }
                    }
                    combo.ItemsSource = source;
                }
            }
        }

        /// <summary>
        /// Routes focus loss by column: picking a loan reloads its details, a new rate per gram
        /// recomputes the ornament net amount, and a body new deposit number fetches that deposit's
        /// value. The base handler runs afterwards.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "LoanSeriesNo":
                            GetLoanDetailsByLoanNo();
                            break;
                        case "RatePerGram":
                            OranamentNetAmount();
                            break;

                    }
                }
                else if(columnData.Address.StartsWith("B"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "NewDepositNo": 
                            GetNewDepositValue(rowData);
                            break;

                    }
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// Computes NetAmount = OrnNetWeight × RatePerGram and NetValue = NetAmount −
        /// LedgerBalance, floored at zero. For example, 25 g at 4,000 gives 100,000; a ledger
        /// balance of 60,000 gives a net value of 40,000, while one of 120,000 gives 0.
        /// OrnNetWeight and LedgerBalance must already be in the header.
        /// </summary>
        private void OranamentNetAmount()
        {
            var ledgerBalance = _configData._headerData.GetDecimalTValue(SocLoanCols.LedgerBalance.ToString());
            var oldOrnNet = _configData._headerData.GetDecimalTValue(SocLoanCols.OrnNetWeight.ToString());
            var rtpGram = _configData._headerData.GetDecimalTValue(SocERPCols.RatePerGram.ToString());
            var netAmount = oldOrnNet * rtpGram;
            _configData._headerData.AssignKeyValue(SocERPCols.NetAmount.ToString(), netAmount);
            if (netAmount - ledgerBalance > 0)
            {
                _configData._headerData.AssignKeyValue(SocLoanCols.NetValue.ToString(), netAmount - ledgerBalance);
            }
            else
            {
                _configData._headerData.AssignKeyValue(SocLoanCols.NetValue.ToString(), 0);
            }
        }

        /// <summary>
        /// Only body check boxes are handled. A Release change on B1 recomputes the kept weight and
        /// then the net amount, because the net amount reads that weight; a Release change on B2
        /// recomputes the deposit totals.
        /// </summary>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && !columnData.Address.StartsWith("H"))
            {

                if (columnData.Address.Equals("B1"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "Release":OldOrnamentsReleaseCheckBoxProcess();
                            OranamentNetAmount();
                            break;

                    }
                }
                else if(columnData.Address.Equals("B2"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "Release":
                            OldDepositsReleaseCheckBoxProcess();
                            break;

                    }
                }
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Totals NetWeight over the B1 rows whose Release box is not ticked, that is, the
        /// ornaments still pledged. For example, rows of 10 g (released), 15 g and 5 g give 20. An
        /// empty tab gives 0.
        /// </summary>
        private void OldOrnamentsReleaseCheckBoxProcess()
        {
            var bfd = _dexph.GetBFD(FTabs.B1.ToString(), _configData);

            decimal totalNetWeight = 0;
            var bodyrows = _dexph.GetBodyDataSource(bfd).ToList();
            if (bodyrows != null && bodyrows.Count > 0)
            {
                var releaseRows = bodyrows.Where(x => x.GetBooleanTValue(SocLoanCols.Release.ToString()).Equals(false)).ToList();
                if (releaseRows != null)
                {
                    totalNetWeight = releaseRows.Sum(x => x.GetDecimalTValue(SocERPCols.NetWeight.ToString()));
                }

            }
            _configData._headerData.AssignKeyValue(SocLoanCols.OrnNetWeight.ToString(), totalNetWeight);
        }

        /// <summary>
        /// DActualValue is the sum of every new deposit value on B3 plus the deposit values of
        /// unreleased B2 rows. DNetValue is that sum minus the loan's DLedgerBalance, floored at
        /// zero. For example, 50,000 kept plus 20,000 new gives 70,000; a ledger balance of 45,000
        /// leaves 25,000.
        /// </summary>
        private void OldDepositsReleaseCheckBoxProcess()
        {
            var bfd = _dexph.GetBFD(FTabs.B3.ToString(), _configData);

            decimal security = 0;
            var bodyrows = _dexph.GetBodyDataSource(bfd).ToList();
            if (bodyrows != null && bodyrows.Count > 0)
            {
                security = bodyrows.Sum(x => x.GetDecimalTValue(SocLoanCols.NewDepositValue.ToString()));

            }
            var bfd1 = _dexph.GetBFD(FTabs.B2.ToString(), _configData);

            decimal depostitvalue = 0;
            var bodyrows1 = _dexph.GetBodyDataSource(bfd1).ToList();
            if (bodyrows1 != null && bodyrows1.Count > 0)
            {
                var releaseRows = bodyrows1.Where(x => x.GetBooleanTValue(SocLoanCols.Release.ToString()).Equals(false)).ToList();
                if (releaseRows != null)
                {
                    depostitvalue = releaseRows.Sum(x => x.GetDecimalTValue(SocERPCols.DepositValue.ToString()));
                }
            }
            _configData._headerData.AssignKeyValue(SocLoanCols.DActualValue.ToString(), depostitvalue + security);
            var loanNo = _configData._headerData.GetCMDTValue(SocERPCols.LoanSeriesNo.ToString()).Id;
            // The balance is read again on every call, so the net value reflects the current
            // outstanding ledger for the selected loan.
            var query = "select SUM(PDr) - SUM(PCr) as DLedgerBalance from dbo."+SocTables.FI_Trans_Soc_LoanOutStandings.ToString()+" \r\n" +
                        "where LoanNo = " + loanNo;
            var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    var column = dt.Columns[i].ColumnName;
                    // Each result column is copied into the header under its own name, so the
                    // alias DLedgerBalance must match the header key read just below.
                    _configData._headerData.AssignKeyValue(column, dt.Rows[0][column]);
                }
            }

            var depositLedgerBalance = _configData._headerData.GetDecimalTValue(SocLoanCols.DLedgerBalance.ToString());
            if (depostitvalue + security - depositLedgerBalance > 0)
            {
                _configData._headerData.AssignKeyValue(SocLoanCols.DNetValue.ToString(), depostitvalue + security - depositLedgerBalance);
            }
            else
            {
                _configData._headerData.AssignKeyValue(SocLoanCols.DNetValue.ToString(), 0);
            }
        }

        /// <summary>
        /// Sets the row's NewDepositValue from the chosen deposit's amount, or 0 when no deposit is
        /// chosen or none is found. The deposit totals are then recomputed so DActualValue and
        /// DNetValue include the change.
        /// </summary>
        private void GetNewDepositValue(FTransDynamicData rowData)
        {
            var newDepositcol = SocLoanCols.NewDepositNo;
            var cmdt = rowData.GetCMDTValue(newDepositcol.ToString());
            var depositId = cmdt.Id;
            if (depositId > 0)
            {

                var query = " select Amount as NewDepositValue \r\n" +
                            " from dbo." + SocTables.FI_Trans_Soc_DepositHeader.ToString() + " \r\n" +
                            "where TransId =" + depositId;
                var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    rowData.AssignKeyValue(SocLoanCols.NewDepositValue.ToString(), dt.Rows[0]["NewDepositValue"]);
                }
                else
                {
                    rowData.AssignKeyValue(SocLoanCols.NewDepositValue.ToString(), 0);
                }
            }
            else
            {
                rowData.AssignKeyValue(SocLoanCols.NewDepositValue.ToString(), 0);
            }
            OldDepositsReleaseCheckBoxProcess();
        }

        /// <summary>
        /// Runs only for a picked loan. It copies member, member name, loan account, tenure and sub
        /// type into the header by column alias, so each alias must match a header key. It then
        /// rebuilds the tabs for that sub type. Unlike the load-time visibility, this path clears
        /// all three bodies before refilling.
        /// </summary>
        private void GetLoanDetailsByLoanNo()
        {
            var loanNo = _configData._headerData.GetCMDTValue(SocERPCols.LoanSeriesNo.ToString()).Id;
            if (loanNo > 0)
            {
                var query = "select b.TaxClassId as MemberId, dbo.MstCode(b.TaxClassId) as MemberName,b.CopyVNoId as LoanAccId,a.Tenure as Tenure,\r\n" +
                        "c.LoanSubTypeId as LoanSubTypeId\r\nfrom dbo." + SocTables.FI_Trans_Soc_Header.ToString() + " a\r\n" +
                                "join dbo.FHeader b on a.TransId = b.TransId\r\n"+
                                "join dbo.Soc_LoanConfiguration c on b.CopyVNoId = c.LoanAccId\r\n" +
                                "Where a.TransId =  " + loanNo + "";
                var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        var col = dt.Columns[i].ColumnName;
                        _configData._headerData.AssignKeyValue(col, dt.Rows[0][col]);
                    }
                    var loanSup = _configData._headerData.GetCMDTValue(SocERPCols.LoanSubTypeId.ToString());
                    var loanSupId = loanSup.Id;
                    if (loanSupId > 0)
                    {
                        var calculatedLoanSubId = loanSupId - GoldLoanSubTypeId;
                        // A gold loan clears header group H3 and loads ornaments; a deposit loan
                        // clears header group H2 and loads deposits. Any other offset, including
                        // 2, changes only the copied header fields.
                        switch (calculatedLoanSubId)
                        {
                            case 0:
                                VisibleGoldTabs(true);
                                _fdh.HeaderClearProcessByAddress(_configData, FTabs.H3.ToString());
                                FillGoldDetails(loanNo);
                                break;
                            case 1:
                                VisibleDepositsTab(true);
                                _fdh.HeaderClearProcessByAddress(_configData, FTabs.H2.ToString());
                                FillDepositDetails(loanNo);
                                break;

                        }

                    }
                }
            }
        }

        /// <summary>
        /// Adds one B2 row per deposit recorded for the loan in the lean details table, with the
        /// stored Status arriving as the Release flag. Each row starts from the tab's default
        /// values, and query columns overwrite the matching keys. Totals are recomputed after the
        /// rows are added; with no rows the tab is cleared instead.
        /// </summary>
        private void FillDepositDetails(long loanNo)
        {
            var depositTab = _dexph.GetBFD(FTabs.B2.ToString(), _configData);
            var query = "select a.DepositNo as DepositNo, b.Amount as DepositValue,a.Status as Release from dbo."+SocTables.FI_Trans_Soc_LeanDetails.ToString()+" a\r\n" +
                            "join dbo."+SocTables.FI_Trans_Soc_DepositHeader.ToString()+" b on a.DepositNo = b.TransId\r\n"+
                            "where a.TransId = "+loanNo;
            var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    var newbodyRow = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(depositTab)));
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        var col = dt.Columns[j].ColumnName;
                        newbodyRow.AssignKeyValue(col, dt.Rows[i][col]);
                    }
                    _dexph.AddItemsToSource(depositTab, newbodyRow);
                }
                OldDepositsReleaseCheckBoxProcess();
            }
            else
            {
                // The edited transaction id is passed along with the tab when its body is cleared.
                _dexph.ClearBodyDataSource(depositTab, _configData._editTransDetails._EditTransId);
            }
        }

        /// <summary>
        /// The loan's outstanding balance is copied into header LedgerBalance first, before any
        /// rows, because the net amount calculation at the end reads it. Only ornaments whose
        /// status is 0 are loaded as rows.
        /// </summary>
        private void FillGoldDetails(long loanNo)
        {
            var ornamentTab = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
            var query1 = "select SUM(PDr) - SUM(PCr) as LedgerBalance from dbo." + SocTables.FI_Trans_Soc_LoanOutStandings.ToString() + " \r\n" +
                        "where LoanNo = " + loanNo ;
            var dtnew = new GetDataBaseResultHelper().GetDataTableByQuery(query1);
            if (dtnew != null && dtnew.Rows.Count > 0)
            {
                for (int i = 0; i < dtnew.Columns.Count; i++)
                {
                    var column = dtnew.Columns[i].ColumnName;
                    _configData._headerData.AssignKeyValue(column, dtnew.Rows[0][column]);
                }
            }
            var query = "select OrnamentId as OrnamentId, GrossWeight as GrossWeight,NetWeight as NetWeight from dbo."+SocTables.FI_Trans_Soc_GoldDetails.ToString()+" where Status = 0 and TransId = "+loanNo;
            var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    var newbodyRow = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(ornamentTab)));
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        var col = dt.Columns[j].ColumnName;
                        newbodyRow.AssignKeyValue(col, dt.Rows[i][col]);
                    }
                    _dexph.AddItemsToSource(ornamentTab, newbodyRow);
                }
                // The weight total must come first because the net amount uses it.
                OldOrnamentsReleaseCheckBoxProcess();
                OranamentNetAmount();
            }
            else
            {
                // With no unreleased ornaments the tab is cleared, but the ledger balance assigned
                // above stays in the header.
                _dexph.ClearBodyDataSource(ornamentTab, _configData._editTransDetails._EditTransId);
            }
        }

        /// <summary>
        /// Switches to the deposit layout: hides B1 and the H2 group box, shows B2 and B3 and the
        /// H3 group box, and selects B2 at index 1. When clearbody is true, all three bodies are
        /// emptied first so rows from a previous loan do not remain.
        /// </summary>
        private void VisibleDepositsTab(bool clearbody)
        {
            var bfd = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
            if (clearbody)
            {
                _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
            }
            _dexph.SetBodyTabItemVisibilityCollapsed(bfd);
            var hfd = _dexph.GetHFD(FTabs.H2.ToString(), _configData);
            if (hfd.hfdDetails.gb != null)
                hfd.hfdDetails.gb.Visibility = Visibility.Collapsed;
            var bfd1 = _dexph.GetBFD(FTabs.B2.ToString(), _configData);
            if (clearbody)
            {
                _dexph.ClearBodyDataSource(bfd1, _configData._editTransDetails._EditTransId);
            }
            _dexph.SetBodyTabItemVisibilityVisible(bfd1);
            var bfd2 = _dexph.GetBFD(FTabs.B3.ToString(), _configData);
            if (clearbody)
            {
                _dexph.ClearBodyDataSource(bfd2, _configData._editTransDetails._EditTransId);
            }
            _dexph.SetBodyTabItemVisibilityVisible(bfd2);
            _dexph.SetTabItemIndex(bfd1.tabItem, 1);
            var hfd1 = _dexph.GetHFD(FTabs.H3.ToString(), _configData);
            if (hfd1.hfdDetails.gb != null)
                hfd1.hfdDetails.gb.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Mirror of the deposit layout: shows B1 at index 0 and the H2 group box, and collapses
        /// B2, B3 and the H3 group box. When clearbody is true, all three bodies are emptied as
        /// well.
        /// </summary>
        private void VisibleGoldTabs(bool clearbody)
        {
            var bfd = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
            if (clearbody)
            {
                _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
            }
            _dexph.SetBodyTabItemVisibilityVisible(bfd);
            _dexph.SetTabItemIndex(bfd.tabItem, 0);
            var hfd = _dexph.GetHFD(FTabs.H2.ToString(), _configData);
            if (hfd.hfdDetails.gb != null)
                hfd.hfdDetails.gb.Visibility = Visibility.Visible;
            var bfd1 = _dexph.GetBFD(FTabs.B2.ToString(), _configData);
            if (clearbody)
            {
                _dexph.ClearBodyDataSource(bfd1, _configData._editTransDetails._EditTransId);
            }
            _dexph.SetBodyTabItemVisibilityCollapsed(bfd1);
            var bfd2 = _dexph.GetBFD(FTabs.B3.ToString(), _configData);
            if (clearbody)
            {
                _dexph.ClearBodyDataSource(bfd2, _configData._editTransDetails._EditTransId);
            }
            _dexph.SetBodyTabItemVisibilityCollapsed(bfd2);
            var hfd1 = _dexph.GetHFD(FTabs.H3.ToString(), _configData);
            if (hfd1.hfdDetails.gb != null)
                hfd1.hfdDetails.gb.Visibility = Visibility.Collapsed;
        }
    }
}
