/*
 * Runs a deposit interest-calculation transaction screen. The View button loads deposits that
 * still carry a balance for the chosen deposit account and interest type into the body grid, and a
 * calculation helper works out each row's interest. Save and update both validate first. They then
 * flag each row's posting direction and fill in blank payable accounts, and send one batch: the
 * transaction query plus the insert queries for the deposit-outstandings ledger table. An update
 * also deletes the edited transaction's earlier outstanding rows inside that batch. Editing key
 * header fields reloads the deposit configuration and ledger account and empties the grid.
 */
using CalroVio;
using CalroVio.Enums;
using FI_MessageLib.Default;
using CalveRel.Constants;
using GarbeVik.Helpers;
using PririTix.Helpers;
using FI_TransDesigner.TransData;
using FI_SessionLib.Constants;
using System.Xml.Linq;
using System.Windows.Input;
using System.Windows;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using Newtonsoft.Json;
using FI_URALib.Constants;
using FI_TransDesigner.OtherWindows;
using BelveLin.Helpers;
using FI_TransDesigner.Helpers;
namespace PririTix.Transactions
{
    public class Soc_InterestCalculationsUC : Soc_DepositsMasterTransactionUC
    {
        /// <summary>
        /// Holds the design-defined functionality entries followed by any from the configuration.
        /// Validation, query building, deletion and edit filling all read this list.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList; // For ScreenLevelConfigData

        public Soc_InterestCalculationsUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;


            // Design entries come first; the configuration's own list, when present, is appended
            // after them.
            screenFunctionalityList = new Soc_InterestCalculationsDesignUC(this, fmData).Functionality(_configData);

            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // Turns off Tab-key navigation inside the configured tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
            
        }

        #region ContextMenu
        /// <summary>
        /// Only the MemberId and DepositNo body columns get a context menu. Every other column, and
        /// a null column, returns null, so no menu is shown.
        /// </summary>
        public override ContextMenu BodyColumnContextMenu(TransColumnPropertiesData colData, BFD bfd, FTransDynamicData rowData)
        {
            if (colData != null)
            {
                switch (colData.ColumnName)
                {
                    case "MemberId": return _ctxtH.MemberColumnContextMenu(colData, rowData);
                    case "DepositNo": return _ctxtH.DepositLedgerContextMenu(colData, rowData);
                }
            }
            return null;



        }

        /// <summary>
        /// Only the DepositAccId header field gets a context menu; all other header fields return
        /// null.
        /// </summary>
        public override ContextMenu HeaderLabelContextMenu(TransColumnPropertiesData colData)
        {
            if (colData != null)
            {
                switch (colData.ColumnName)
                {
                    case "DepositAccId": return _ctxtH.DepositAccContextMenu(colData, _configData._headerData);


                }
            }
            return null;
        }
        #endregion

        #region Transaction Process

        /// <summary>
        /// The checks run in two groups joined by &amp;&amp;, so evaluation stops at the first
        /// failure and later validators are not reached. The pending-balance check is made against
        /// the deposit-outstanding menu item's Amount column.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction() &&
                   _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) &&
                  _valHel.InventoryPostingsValidation(this._configData, screenFunctionalityList))
            {

                if (_valHel.PendingBalanceQtyValidation(FMData, _configData, Convert.ToInt32(Enums.MenuItemId.DepositOutStanging), SocERPCols.Amount.ToString()) &&
                  _valHel.PendingSetoffPostingsValidation(this._configData, screenFunctionalityList) &&
                _valHel.BAValuesValidation(this._configData) &&
                _valHel.AmountAdjustValidation(this._configData))
                {
                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// Returns 1 whether or not the save succeeded. The screen is cleared only after a
        /// successful save.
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
        /// Returns the save helper's result string, or null when the transaction id check fails.
        /// SaveProcess counts only an empty string as success.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {

            string SaveTransactionQuery = _viewModel.GetFTransCommonQuery(this._configData, this.FMData,
              screenFunctionalityList);

            // The queries run only when the current transaction id passes the check. Otherwise the
            // null return makes SaveProcess show its error message.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder transquery = new StringBuilder();
                transquery.AppendLine(SaveTransactionQuery);
                // The outstanding-ledger inserts go into the same batch as the transaction query,
                // so both are handed to one save call.
                transquery.AppendLine(PrepareDepositOutStandingQuery(this._viewModel._transId));
                string result = new GetDataBaseResultHelper().TransactionSaveProcess(transquery.ToString(),
                  _viewModel._transId, FMData.MenuItemId, voucherMethod);
                return result;
            }
            return null;
        }
        /// <summary>
        /// Sets the header LedgerAccId to PayableAccId when that id is positive, and to
        /// DepositAccId otherwise. For example, PayableAccId 0 and DepositAccId 57 give a
        /// LedgerAccId of 57.
        /// </summary>
        private void AssignLedgerAcc()
        {
            long payId = _configData._headerData.GetCMDTValue(SocERPCols.PayableAccId.ToString()).Id;
            long depId = _configData._headerData.GetCMDTValue(SocERPCols.DepositAccId.ToString()).Id;
            if (payId > 0)
            {
                _configData._headerData.AssignKeyValue(SocERPCols.LedgerAccId.ToString(), payId);
            }
            else
            {
                _configData._headerData.AssignKeyValue(SocERPCols.LedgerAccId.ToString(), depId);
            }

        }

        /// <summary>
        /// Builds the insert queries for each body row. A row with a linked AccountNo (greater than
        /// 0) yields three inserts: two keyed by the deposit number, and one keyed by the linked
        /// account that carries the deposit number as its last argument. Any other row yields a
        /// single insert against the interest account. For example, NetInterest 120 with depNo 500
        /// and accId 900 puts 120 in the second amount slot against the interest account, in the
        /// first slot against the payable account, and in the second slot of the row keyed by 900.
        /// Returns an empty string when the grid has no rows.
        /// </summary>
        private string PrepareDepositOutStandingQuery(long transId)
        {
            StringBuilder queries = new StringBuilder();
            BFD bfd1 = _fdh.GetBFD(FTabs.BodyTab.ToString(), _configData);
            var rowsList = _dexph.GetBodyDataSource(bfd1).ToList();
            long dAccId = _configData._headerData.GetCMDTValue(SocERPCols.DepositAccId.ToString()).Id;
            long intAccId = _configData._headerData.GetCMDTValue(SocERPCols.InterestAccId.ToString()).Id;
            var depTypeId = _configData._headerData.GetCMDTValue(SocERPCols.DepositTypeId.ToString()).Id;
            if (rowsList != null && rowsList.Count > 0)
            {
                for (int i = 0; i < rowsList.Count; i++)
                {
                    // A row without its own payable account falls back to the header deposit
                    // account.
                    long payableId = rowsList[i].GetCMDTValue(SocERPCols.BPayableAccId.ToString()).Id;
                    if (payableId == 0)
                    {
                        payableId = dAccId;
                    }
                    long depNo = 0;
                    decimal NetInt = 0;
                    long accId = 0;
                    depNo = rowsList[i].GetCMDTValue(SocERPCols.DepositNo.ToString()).Id;
                    accId = rowsList[i].GetCMDTValue(SocERPCols.AccountNo.ToString()).Id;
                    NetInt = rowsList[i].GetDecimalTValue(SocERPCols.NetInterest.ToString());
                    // Uses the absolute row number when it is set and falls back to the visible
                    // row number when it is 0.
                    int rno = rowsList[i].GetIntTValue(FCols.AbsRowNo_1.ToString());
                    if (rno == 0)
                        rno = rowsList[i].GetIntTValue(FCols.RowNo.ToString());
                    // The three inserts pair the same NetInterest on opposite amount slots. The
                    // account and contra roles of the deposit and payable accounts are swapped in
                    // the third insert.
                    if (accId > 0)
                    {
                        queries.AppendLine(_qh.PrepareDepositOutStandingsInsertQuery(transId, depNo, decimal.Zero, NetInt,
                                  decimal.Zero, decimal.Zero, rno, dAccId, intAccId, accId));
                        queries.AppendLine(_qh.PrepareDepositOutStandingsInsertQuery(transId, depNo, NetInt, decimal.Zero,
                                 decimal.Zero, decimal.Zero, rno, dAccId, payableId, accId));
                        queries.AppendLine(_qh.PrepareDepositOutStandingsInsertQuery(transId, accId, decimal.Zero, NetInt,
                                   decimal.Zero, decimal.Zero, rno, payableId, dAccId, depNo));
                    }
                    else
                    {
                        queries.AppendLine(_qh.PrepareDepositOutStandingsInsertQuery(transId, depNo, decimal.Zero, NetInt,
                                  decimal.Zero, decimal.Zero, rno, dAccId, intAccId, 0));
                    }

                }
            }
            return queries.ToString();
        }

        private string GetDepositOutstandingQuery(long transId, long payableAccId, long depositTypeId, long depositNo, decimal intAmt, int rno, long accId,long contraAccId)
        {
            StringBuilder queries = new StringBuilder();
            if (depositTypeId.Equals(Convert.ToInt64(MstIdsEnum.F10009100000172)))
            {
                queries.AppendLine(_qh.PrepareDepositOutStandingsInsertQuery(transId, depositNo, decimal.Zero, intAmt,
                          decimal.Zero, decimal.Zero, rno, accId, contraAccId, 0));
            }
            else
            { 
            queries.AppendLine(_qh.PrepareDepositOutStandingsInsertQuery(transId, depositNo, intAmt, decimal.Zero,
                    decimal.Zero, decimal.Zero, rno, accId, payableAccId,0));
            queries.AppendLine(_qh.PrepareDepositOutStandingsInsertQuery(transId, depositNo, decimal.Zero, intAmt,
                    decimal.Zero, decimal.Zero, rno, accId, contraAccId,0));
            }
            return queries.ToString();
        }
        /// <summary>
        /// The order matters. Validation runs first. Then the row posting flags and payable
        /// accounts are written into the row data, and only then is the query batch built from that
        /// data.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
              BFD  bfd1 = _fdh.GetBFD(FTabs.BodyTab.ToString(), _configData);
                AssignKeyValueForLedgerPostings();
                string msg = SavingTransaction(voucherMethod);
                // Success means the helper returned exactly an empty string. A null (failed id
                // check) or any non-empty text falls through to the error message.
                if (msg != null && string.IsNullOrEmpty(msg))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(this._configData, FMData, voucherMethod);
                    return true;
                }
                _msgh.MessageBox(MessageType.Error, "Please check the entered values.");

            }

            return false;
        }

        /// <summary>
        /// Rows linked to an account (AccountNo greater than 0) get ToAccountPosing 1 and
        /// FromAccountPosing 0; all other rows get the reverse. In both cases a row whose
        /// BPayableAccId is 0 receives the header DepositAccId value. Both SaveProcess and
        /// UpdateProcess call this before building their queries.
        /// </summary>
        private void AssignKeyValueForLedgerPostings()
        {
            BFD bfd = _fdh.GetBFD(FTabs.BodyTab.ToString(), _configData);
            var rowsList = _dexph.GetBodyDataSource(bfd).ToList();
            if (rowsList != null && rowsList.Count > 0)
            {
                for (int i = 0; i < rowsList.Count; i++)
                {
                    CommonMstData accId = rowsList[i].GetCMDTValue(SocERPCols.AccountNo.ToString());
                    if (accId.Id > 0)
                    {
                        rowsList[i].AddMemberToDict(SocERPCols.ToAccountPosing.ToString(), FDataTypes.Int.ToString(), 1);
                        rowsList[i].AddMemberToDict(SocERPCols.FromAccountPosing.ToString(), FDataTypes.Int.ToString(), 0);
                        CommonMstData depId = _configData._headerData.GetCMDTValue(SocERPCols.DepositAccId.ToString());
                        if (rowsList[i].GetCMDTValue(SocERPCols.BPayableAccId.ToString()).Id == 0)
                        {
                            rowsList[i].AssignKeyValue(SocERPCols.BPayableAccId.ToString(), depId);
                        }
                    }
                    else
                    {
                        rowsList[i].AddMemberToDict(SocERPCols.FromAccountPosing.ToString(), FDataTypes.Int.ToString(), 1);
                        rowsList[i].AddMemberToDict(SocERPCols.ToAccountPosing.ToString(), FDataTypes.Int.ToString(), 0);
                        CommonMstData depId = _configData._headerData.GetCMDTValue(SocERPCols.DepositAccId.ToString());
                        if (rowsList[i].GetCMDTValue(SocERPCols.BPayableAccId.ToString()).Id == 0)
                        {
                            rowsList[i].AssignKeyValue(SocERPCols.BPayableAccId.ToString(), depId);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Prints only after a successful save and a passed pre-print check on the transaction id,
        /// voucher series and voucher number. The screen is cleared after printing. Returns true in
        /// every case.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod) &&
                _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                LandevelTransPrintProcess printProcess = new LandevelTransPrintProcess();
                printProcess.PrintTransactionProcess(FMData, this._configData, 1);
                TransClearProcess();

            }
            return true;
        }

        /// <summary>
        /// Refreshes the screen only after a successful update. Returns 0 in every case.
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
        /// Requires an edit transaction id greater than 0, a valid transaction and a passed
        /// pre-update check. The reason window must return a positive reason and non-empty
        /// comments; otherwise the method returns false without a message.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction())
            {

                if (!(new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId,
                        _configData._editTransDetails.EditCatogery)))
                {
                    return false;
                }



                FTransUpdateHelper tUpdateHelper = new FTransUpdateHelper();
                V2UpdateTransWindow updateManagementWindow = tUpdateHelper.UpdateTransactionReasonProcess();

                if (updateManagementWindow.Reason > 0 && !string.IsNullOrEmpty(updateManagementWindow.Comments))
                {
                    AssignKeyValueForLedgerPostings();
                    StringBuilder queryBuilder = new StringBuilder();

                    string updateQuery = new LandevelTransEditProcess().FPrepareUpdateQuery(_configData,
                      _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateManagementWindow);
                    queryBuilder.AppendLine(updateQuery);
                    // The batch runs in order: update query, deletion of every outstanding row for
                    // this transaction id, then fresh inserts. The old ledger rows are therefore
                    // replaced rather than added to.
                    string Query = "Delete from dbo." + SocTables.FI_Trans_Soc_DepositOutStandings.ToString() +
                     " Where TransId =" + _configData._editTransDetails._EditTransId;
                    queryBuilder.AppendLine(Query);
                    queryBuilder.AppendLine(PrepareDepositOutStandingQuery(_configData._editTransDetails._EditTransId));
                    string result = new GetDataBaseResultHelper().TransactionUpdateProcess(queryBuilder.ToString(),
                        this._configData._editTransDetails._EditTransId, this.FMData.MenuItemId);
                    // Here any non-empty result is an error. A null or empty result counts as
                    // success.
                    if (!string.IsNullOrEmpty(result))
                    {
                        _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                    }
                    else
                    {

                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }

                }

            }
            return false;
        }

        /// <summary>
        /// Prints only after UpdateProcess succeeds, then refreshes. Returns 0 in every case.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                LandevelTransPrintProcess printProcess = new LandevelTransPrintProcess();
                printProcess.PrintTransactionProcess(FMData, this._configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Passes the combined functionality list to the shared delete process. Returns 0 in every
        /// case.
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// After the base edit load, and only when an edit transaction id is set, pending ids are
        /// filled for the header and body using the functionality list.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(this._configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion

        #region Bill Values
        /// <summary>
        /// Reloads the deposit configuration and then the ledger account before the base
        /// calculation, so the base sees the current PayableAccId and LedgerAccId.
        /// </summary>
        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            GetDepositAccDetails();
            AssignLedgerAcc();
            base.BillValueCalculation(bfd, typeOfInterface);

        }

        /// <summary>
        /// Row validation and new-row creation are delegated unchanged to the data helper.
        /// </summary>
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);

        }

        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            return _dh.NewRowData(bfd);
        }

        /// <summary>
        /// Addresses starting with "H" are header fields and those starting with "B" are body
        /// cells. The base handler runs afterwards in every case.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.BodyTab.ToString(), _configData);
                    switch (columnData.ColumnName)
                    {
                        // These header fields decide which deposits belong in the grid. The
                        // configuration is reloaded before AssignLedgerAcc, so the ledger account
                        // uses the freshly loaded PayableAccId. ToDate is recomputed from the
                        // interest type, and the grid is emptied so rows loaded under the old
                        // values are dropped.
                        case "Date":
                        case "FromDate":
                        case "DepositAccId":
                        case "IntrestTypeId":
                        case "RoundoffTypeId":
                            GetDepositAccDetails();
                            AssignLedgerAcc();
                            _socCalHelper.ToDateCalculationByIntTypeId(this._configData._headerData);
                            _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
                            break;
                        // A new payable account updates the ledger account and is pushed into the
                        // body rows that have no linked account.
                        case "PayableAccId":
                            AssignLedgerAcc();
                            FillBodyPayableAccId();
                            break;
                    }
                }
                if (columnData.Address.StartsWith("B"))
                {
                    switch (columnData.ColumnName)
                    {

                        // Changing the interest amount recomputes that row's net interest from the
                        // header data.
                        case "InterestAmount":
                            _socCalHelper.CalculateNetInterest(rowData, this._configData._headerData);
                            break;
                        // Changing a row's payable account reloads the AccountNo choices for that
                        // account.
                        case "BPayableAccId":
                            GetRequiredDepositsList(rowData);
                            break;


                    }
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }
        
        /// <summary>
        /// Queries FHeader records whose CopyVNoId equals the row's BPayableAccId. Each record
        /// becomes a choice whose Name is its voucher series number, Id its TransId, Code and
        /// Description the code and description of its TaxClassId, and Tag the payable id. The
        /// choices are added to the body AccountNo combo. Nothing changes when the id is 0 or the
        /// query returns no rows.
        /// </summary>
        public void GetRequiredDepositsList(FTransDynamicData rowData)
        {
            if (rowData != null)
            {
            long depositNoID = rowData.GetCMDTValue(SocERPCols.BPayableAccId.ToString()).Id;
                if (depositNoID > 0)
                {
                    string query = "select dbo.VoucherSeriesNo(TransId) as DepositNo, TransId as Id, \r\ndbo.MstCode(TaxClassId) as MemberName,dbo.MstDescription(TaxClassId) as MobileNo\r\nfrom FHeader where CopyVNoId =  " + depositNoID.ToString();

                    List<CommonMstData> depositsList = new List<CommonMstData>();
                    DataTable adressTable = new GetDataBaseResultHelper().GetDataTableByQuery(query);

                    if (adressTable != null && adressTable.Rows.Count > 0)
                    {
                        for (int i = 0; i < adressTable.Rows.Count; i++)
                        {
                            CommonMstData data2 = new CommonMstData();
                            data2.Name = adressTable.Rows[i]["DepositNo"].ToString();
                            data2.Id = Convert.ToInt64(adressTable.Rows[i]["Id"]);
                            data2.Code = adressTable.Rows[i]["MemberName"].ToString();
                            data2.Description = adressTable.Rows[i]["MobileNo"].ToString();
                            data2.Tag = depositNoID.ToString();
                            depositsList.Add(data2);
                        }
                        BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.BodyTab.ToString(), this._configData);
                        new FIDevExpHelper().AddComboItemToComboBoxList(bfd, SocERPCols.AccountNo.ToString(), depositsList);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the same AccountNo choices as GetRequiredDepositsList, but from the DepositsData
        /// XML that GetBodyData reads for each row. It expects child elements with DepositNo, Id,
        /// MemberName and MobileNo attributes. An element with no children adds nothing.
        /// </summary>
        public void GetRequiredDepositsListAtViewClick(FTransDynamicData rowData, System.Xml.Linq.XElement ddXEle)
        {
            if (rowData != null && ddXEle != null)
            {
                long depositNoID = rowData.GetCMDTValue(SocERPCols.BPayableAccId.ToString()).Id;


                List<CommonMstData> depositsList = new List<CommonMstData>();
                if (ddXEle.HasElements)
                {

                    foreach (XElement ele in ddXEle.Elements())
                    {
                        CommonMstData data2 = new CommonMstData();
                        data2.Name = ele.Attribute("DepositNo").Value;
                        data2.Id = Convert.ToInt64(ele.Attribute("Id").Value);
                        data2.Code = ele.Attribute("MemberName").Value;
                        data2.Description = ele.Attribute("MobileNo").Value;
                        data2.Tag = depositNoID.ToString();
                        depositsList.Add(data2);
                    }
                    BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.BodyTab.ToString(), this._configData);
                    new FIDevExpHelper().AddComboItemToComboBoxList(bfd, SocERPCols.AccountNo.ToString(), depositsList);
                }
            }
        }
        /// <summary>
        /// Runs only when the header PayableAccId is positive. Each body row without a linked
        /// AccountNo gets that id as its BPayableAccId, and the id is added to the row's combo
        /// list. Rows with a linked account keep their own payable account.
        /// </summary>
        private void FillBodyPayableAccId()
        {
            long payId = _configData._headerData.GetCMDTValue(SocERPCols.PayableAccId.ToString()).Id;
            if (payId > 0)
            {
                BFD bfd = _fdh.GetBFD(FTabs.BodyTab.ToString(), _configData);
                var bodyDataList = _dexph.GetBodyDataSource(bfd);

                if (bodyDataList != null && bodyDataList.Count > 0)
                {
                    for (int i = 0; i < bodyDataList.Count; i++)
                    {
                        if (bodyDataList[i].GetCMDTValue(SocERPCols.AccountNo.ToString()).Id == 0)
                        {
                            bodyDataList[i].AssignKeyValue(SocERPCols.BPayableAccId.ToString(), payId);
                            _dexph.AddComboItemToComboBoxList(bfd, payId, SocERPCols.BPayableAccId.ToString());
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Body cell "Details" opens the interest breakdown for that row. Header buttons "View",
        /// "Delete" and "LoanDetails" reload the grid, remove the selected rows and open the report
        /// window. The base button handler runs afterwards in every case.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("B"))
                {

                    if (columnData.ColumnName == "Details")
                    {
                        DetailsButtonClickProcess(rowData);
                    }
                }
                else if (columnData.Address.StartsWith("H"))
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
        /// Opens a modal 900 by 600 report window titled with the last interest calculation date,
        /// built with screen number 0 and report design 0.
        /// </summary>
        private void LoanAndLastIntCalculationDetails()
        {
            DepositAndInterestCalculationReportDesign dDesign = new DepositAndInterestCalculationReportDesign();

            int scrNo = 0;
            CustomWindow cWindow = new CustomWindow(new DepositAndInterestCalculationReportUC(scrNo, dDesign.ReportDesign(0)), "", "Close", "Last Int Calculated Date");
            cWindow.Height = 600;
            cWindow.Width = 900;
            cWindow.ShowDialog();
        }


        /// <summary>
        /// Walks the grid backwards so that RemoveAt does not shift rows still to be visited. For
        /// example, with rows 1 and 2 of 4 selected, row 2 is removed before row 1. Each removed
        /// row is first recorded in the deleted-rows list under the edit transaction id.
        /// </summary>
        private void DeleteSelectedRows()
        {
            BFD bfd1 = _fdh.GetBFD(FTabs.BodyTab.ToString(), _configData);
            var bodysource = _dexph.GetBodyDataSource(bfd1);
            if (bodysource != null && bodysource.Count > 0)
            {
                for (int i = bodysource.Count - 1; i >= 0; i--)
                {
                    if (bodysource[i].GetBooleanTValue(SocERPCols.Select.ToString()))
                    {
                        _dexph.AddRowToDeletedRowsList(bfd1, _configData._editTransDetails._EditTransId, bodysource[i]);
                        bodysource.RemoveAt(i);
                    }
                }
            }
        }
        /// <summary>
        /// Uses the row's cached SubWinSource list. When that list is missing or empty, the
        /// calculation helper fills it with the "None" option and no balance table, and it is read
        /// again. The window is sized to its content within the screen size minus 200 in each
        /// direction. It is shown only when the row has a DepositNo.
        /// </summary>
        private void DetailsButtonClickProcess(FTransDynamicData rowData)
        {
            if (rowData != null)
            {
                List<FTransDynamicData> fDData = new List<FTransDynamicData>();
                var obj = rowData.GetTValue(SocERPCols.SubWinSource.ToString());
                if (obj is List<FTransDynamicData>)
                {
                    fDData = (List<FTransDynamicData>)obj;
                }

                if (fDData.Count == 0)
                {
                    _socCalHelper.CalulateInterestAmountInICScreen(this._configData._headerData, rowData, SocERPCols.SubWinSource.ToString(),
                       new CommonMstData() { Id = Convert.ToInt64(MstIdsEnum.F10009100000112), Name = "None" },null);
                    obj = rowData.GetTValue(SocERPCols.SubWinSource.ToString());
                    if (obj is List<FTransDynamicData>)
                    {
                        fDData = (List<FTransDynamicData>)obj;
                    }
                }
                long depTypeId = _configData._headerData.GetCMDTValue(SocERPCols.DepositTypeId.ToString()).Id;
                CustomWindow cWindow = new CustomWindow(new Soc_DepositICSubWinUC(FMData, fDData, depTypeId), "", "Close", "Interest Calculations", true);
                cWindow.MaxHeight = SystemParameters.PrimaryScreenHeight - 200;
                cWindow.MaxWidth = SystemParameters.PrimaryScreenWidth - 200;
                cWindow.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
                if (rowData.GetCMDTValue(SocERPCols.DepositNo.ToString()).Id > 0)
                {
                    cWindow.ShowDialog();
                }
            }

        }
        /// <summary>
        /// Copies every column of the first configuration row for the header deposit account into
        /// the header under the same names: Series, StartNo, DepositTypeId, InterestAccId,
        /// InterestMethodId, AfterMaturity and PayableAccId. A deposit account id of 0, or no
        /// configuration row, leaves the header unchanged.
        /// </summary>
        private void GetDepositAccDetails()
        {
            long depositId = _configData._headerData.GetCMDTValue(SocERPCols.DepositAccId.ToString()).Id;
            if (depositId > 0)
            {
                string query = "select Series,StartNo,DepositTypeId,InterestAccId,InterestMethodId,"
                + "AfterMaturity,PayableAccId from dbo.Soc_DepositConfiguration \r\nwhere DepositAccId = " + depositId;
                DataTable intTable = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (intTable != null && intTable.Rows.Count > 0)
                {
                    for (int i = 0; i < intTable.Columns.Count; i++)
                    {
                        string columnName = intTable.Columns[i].ColumnName;
                        _configData._headerData.AssignKeyValue(columnName, intTable.Rows[0][columnName]);
                    }
                }
            }
        }


        /// <summary>
        /// The deposit numbers reach the batch as an XML literal, with single quotes doubled so the
        /// literal stays closed. Outstanding rows of vouchers with status 0 are numbered by date,
        /// creation time and entity id. A self-join then sums PDr minus PCr over each deposit's
        /// rows up to the current one, giving a running balance: amounts 1000, -200 and 50 give
        /// balances 1000, 800 and 850. IntCalDate is the recorded calculation date, or the voucher
        /// date when none exists. The result is ordered by IntCalDate.
        /// </summary>
        private DataTable GetSavingAccDepositBalances(System.Xml.Linq.XElement depositXEle)
        {
           

            string query ="Begin\r\ndeclare @input as xml\r\nset @input='"+ depositXEle.ToString().Replace("'", "''")+"'\r\n"+
"select ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) as TempRNo,\r\nconvert(varchar,b.Date,105)as Date,\r\na.DepositNo as DepositNo,\r\ndbo.VoucherSeriesNo(a.TransId) as VoucherNo,\r\ndbo.MstCode(h.TaxClassId) as MemberName,\r\ndbo.VoucherSeriesNo(a.DepositNo) as AccountNo,\r\ndbo.mstname(a.AccountId) as Account,\r\ndbo.mstname(a.ContraAccId) as ContraAccountId,\r\na.PDr as Debit ,\r\na.PCr as Credit,\r\na.Payable as Payable, \r\na.Interest as Interest, \r\na.PDr  - a.PCr as Amount,\r\nISNULL((select IntCalulatedDate from dbo.FI_Trans_Soc_DepositIntCalculations dc where dc.DepositNo = a.DepositNo and dc.TransId = v.TransId),b.Date) as IntCalDate\r\ninto #lltemp1\r\nfrom dbo.FI_Trans_Soc_DepositOutStandings a\r\njoin Voucher v on a.TransId = v.TransId\r\njoin dbo.FHeader b on a.TransId = b.TransId \r\njoin dbo.FHeader h on a.DepositNo = h.TransId    \r\nwhere a.DepositNo in((Select C.value('@DepositNo','bigint') From @input.nodes('/Mst/MstData') T(C))) and v.Status = 0\r\norder by b.Date,v.CreatedTime, a.EntityId\r\n\r\nselect  a.DepositNo as DepositNo,\r\na.Date as Date, \r\na.MemberName as MemberName,\r\na.AccountNo as AccountNo,\r\na.VoucherNo as VoucherNo,\r\na.ContraAccountId as ContraAccountId,\r\na.Debit as Debit ,\r\na.Credit as Credit,\r\na.Payable as Payable, \r\na.Interest as Interest, \r\na.IntCalDate as IntCalDate,\r\nSUM(t2.Amount) as Balance,\r\na.Account as Account\r\ninto #finalData1\r\nfrom #lltemp1 a\r\ninner join #lltemp1 t2 on a.TempRNo >= t2.TempRNo  and a.DepositNo = t2.DepositNo\r\ngroup by a.DepositNo, a.TempRNo, a.MemberName,a.AccountNo,a.ContraAccountId,a.Debit,a.Credit,a.Payable,a.Interest,a.IntCalDate,\r\na.Date,a.VoucherNo,a.Account \r\norder by a.DepositNo, a.TempRNo\r\n\r\nselect * from #finalData1\r\norder by IntCalDate \r\n\r\ndrop table #lltemp1,#finalData1\r\nEnd";

            return new GetDataBaseResultHelper().GetDataTableByQuery(query);
        }
        /// <summary>
        /// The window starts one day before FromDate, so a FromDate of the 1st also takes deposits
        /// last calculated on the previous day. The grid is cleared before any reload. It stays
        /// empty when no deposit account is chosen, and a warning is shown when no interest type is
        /// set.
        /// </summary>
        private void GetBodyData()
        {
            var lastDate = _configData._headerData.GetDateTimeTValue(SocERPCols.FromDate.ToString());
            lastDate = lastDate.AddDays(-1);
            BFD bfd = _fdh.GetBFD(FTabs.BodyTab.ToString(), _configData);
            _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
            CommonMstData accNoId = _configData._headerData.GetCMDTValue(SocERPCols.DepositAccId.ToString());

            CommonMstData depositId = _configData._headerData.GetCMDTValue(SocERPCols.AccountNo.ToString());
            if (accNoId.Id > 0)
            {
                long interestTypeId = _configData._headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id;
                if (interestTypeId > 0)
                {
                    // The batch keeps deposits under the chosen account on vouchers of one fixed
                    // menu item with a non-zero PCr minus PDr total. A deposit's last calculation
                    // date is its latest recorded calculation date, or its deposit header date
                    // when none was recorded. Rows are filtered by interest type and by that date
                    // falling between the start date and ToDate. Each row also carries a
                    // DepositsData XML column listing the FHeader records whose CopyVNoId equals
                    // the row's BPayableAccId and whose TransId equals its AccountNo.
                    string query =
                  "select  a.DepositNo as DepositNo,Sum(PCr)-Sum(PDr) as DepositValue\r\ninto #depotemp\r\nfrom dbo.FI_Trans_Soc_DepositOutStandings a\r\n"
                  + "join dbo.FHeader b on a.DepositNo = b.TransId\r\n"
                              + "--join dbo.FI_Trans_Soc_DepositMemberDetails c on b.TransId = c.TransId\r\n"
                              + "join dbo.Voucher v on v.TransId = b.TransId\r\n"
                              + "where v.MenuItemId = 6120 "
                              + "\r\nand b.CopyVNoId In(" + accNoId.Id.ToString() + ")\r\n"
                              + "group by a.DepositNo\r\nHaving Sum(PCr)-Sum(PDr) != 0\r\n"
                              + "\r\nSELECT t1.DepositNo as TransId, t1.IntCalulatedDate  as IntCalulatedDate\r\ninto #DepositDetails1\r\nFROM dbo.FI_Trans_Soc_DepositIntCalculations t1 \r\n"
                              + "Union all\r\nSELECT t1.TransId as  TransId, t1.IntCalulatedDate  as IntCalulatedDate\r\nFROM dbo.FI_Trans_Soc_DepositHeader t1 \r\n"
                              + "Where TransId not in(Select DepositNo from dbo.FI_Trans_Soc_DepositIntCalculations)"
                              + "\r\n\r\nSELECT t1.TransId as DepositNo, max(t1.IntCalulatedDate)  as IntCalulatedDate \r\n"
                              + "into #depositDetails\r\nfrom #DepositDetails1 t1\r\ngroup by t1.TransId\r\n\r\nselect dbo.VoucherSeriesNo(a.DepositNo) as DepNo,a.DepositNo as DepositNo, \r\nh.TaxClassId as MemberId,\r\ndbo.MstName(h.TaxClassId) as MemberIdName,\r\ndbo.MstCode(h.TaxClassId) as MemberName,\r\nc.AccountNo as AccountNo,\r\nISNULL((select CopyVNoId from dbo.FHeader where TransId = c.AccountNo),0) as BPayableAccId,\r\n" +
                              "ISNULL((select dbo.MstName(CopyVNoId) from dbo.FHeader where TransId = c.AccountNo),'') as BPayableAccIdName,\r\nc.AccountName as AccountName,\r\na.DepositValue as Amount,\r\nc.InterestRate as InterestRate,\r\nb.IntCalulatedDate as LastIntCalDate,dc.AfterMaturity as AfterMaturity,c.MaturityDate as MaturityDate\r\ninto #finalData" +
                              "\r\nfrom #depotemp a \r\njoin dbo.#depositDetails b on a.DepositNo = b.DepositNo\r\njoin dbo.FI_Trans_Soc_DepositHeader c on a.DepositNo = c.TransId" +
                              "\r\njoin dbo.FHeader h on c.TransId = h.TransId\r\njoin dbo.Soc_DepositConfiguration dc on h.CopyVNoId = dc.DepositAccId\r\n" +
                              "where h.CopyVNoId In(" + accNoId.Id.ToString() + ")\r\nand c.IntrestTypeId In(" +
                                interestTypeId.ToString() + ")\r\nand b.IntCalulatedDate between '" +
                                lastDate.ToString("yyyy-MM-dd") + "' and '" +
                    _configData._headerData.GetDateyyyyMMddTValue(SocERPCols.ToDate.ToString()) + "'\r\n"
                    + "order by DepNo\r\n\r\nselect *,dbo.VoucherseriesNo(DepositNo) as DepositNoName,\r\n" +
                    "Cast((select dbo.VoucherSeriesNo(TransId) as DepositNo, TransId as Id, \r\n" +
                    "dbo.MstCode(TaxClassId) as MemberName,dbo.MstDescription(TaxClassId) as MobileNo\r\n" +
                    "from FHeader where CopyVNoId = BPayableAccId And TransId = AccountNo\r\n" +
                    "for xml raw('DepositsData'), root('Deposits'))as XML) as DepositsData\r\n" +
                    "from #finalData\r\ndrop table #depositDetails,#depotemp,#DepositDetails1";
                    DataTable intTable = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                        if (intTable != null && intTable.Rows.Count > 0)
                        {
                            DataTable balQueryTable = null;

                            // Running balances are fetched, in a single query for all listed
                            // deposits, only for this one deposit type. For every other type
                            // balQueryTable stays null when interest is calculated.
                            if (_configData._headerData.GetCMDTValue(SocERPCols.DepositTypeId.ToString()).Id.Equals(Convert.ToInt64(MstIdsEnum.F10009100000175)))
                            {
                                List<String> sno = (from x in intTable.AsEnumerable()
                                                    select x["DepositNo"].ToString()).ToList();
                                if (sno != null && sno.Count > 0)
                                {
                                    XElement tempele = new XElement("Mst");
                                    foreach (string s in sno)
                                    {
                                        XElement ele = new XElement("MstData", new XAttribute("DepositNo", s));
                                        tempele.Add(ele);
                                    }
                                    balQueryTable = GetSavingAccDepositBalances(tempele);
                                }

                            }
                            for (int i = 0; i < intTable.Rows.Count; i++)
                            {
                                FTransDynamicData data;
                                // Each row starts from the grid's default dictionary, so only
                                // query columns the grid already defines are copied in.
                                data = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                                for (int j = 0; j < intTable.Columns.Count; j++)
                                {
                                    string columnName = intTable.Columns[j].ColumnName;
                                    if (data._MyDict.ContainsKey(columnName))
                                    {
                                        // The DepositNo, AccountNo and MemberId lookup columns
                                        // become id and name pairs, with the names taken from
                                        // companion query columns. When TryParse fails, the id is
                                        // left at 0.
                                        if (columnName.Equals(SocERPCols.DepositNo.ToString()))
                                        {
                                            CommonMstData mstData = new CommonMstData();
                                            long.TryParse(intTable.Rows[i][columnName].ToString(), out long resultid);
                                            mstData.Id = resultid;
                                            mstData.Name = intTable.Rows[i]["DepositNoName"].ToString();
                                            data.AssignKeyValue(columnName, mstData);
                                        }
                                        else if (columnName.Equals(SocERPCols.AccountNo.ToString()))
                                        {
                                            CommonMstData mstData = new CommonMstData();
                                            long.TryParse(intTable.Rows[i][columnName].ToString(), out long resultid);
                                            mstData.Id = resultid;
                                            mstData.Name = intTable.Rows[i]["AccountName"].ToString();
                                            data.AssignKeyValue(columnName, mstData);
                                        }
                                        else if (columnName.Equals(SocERPCols.MemberId.ToString()))
                                        {
                                            CommonMstData mstData = new CommonMstData();
                                            long.TryParse(intTable.Rows[i][columnName].ToString(), out long resultid);
                                            mstData.Id = resultid;
                                            mstData.Name = intTable.Rows[i]["MemberIdName"].ToString();
                                            data.AssignKeyValue(columnName, mstData);
                                        }
                                        else if (columnName.Equals(SocERPCols.BPayableAccId.ToString()))
                                        {
                                            // The query returns 0 through ISNULL when the linked
                                            // account has no payable account. In that case the
                                            // header deposit account object itself is assigned.
                                            if (intTable.Rows[i]["BPayableAccId"].ToString().Equals("0"))
                                            {
                                                CommonMstData mstData = accNoId;
                                                data.AssignKeyValue(SocERPCols.BPayableAccId.ToString(), mstData);
                                            }
                                            else
                                            {
                                                CommonMstData mstData = new CommonMstData();
                                                long.TryParse(intTable.Rows[i][columnName].ToString(), out long resultid);
                                                mstData.Id = resultid;
                                                mstData.Name = intTable.Rows[i]["BPayableAccIdName"].ToString();
                                                data.AssignKeyValue(columnName, mstData);
                                            }
                                        }
                                        else
                                        {
                                            data.AssignKeyValue(columnName, intTable.Rows[i][columnName]);
                                        }
                                    }
                                }

                                // A database NULL arrives as DBNull, whose ToString is empty, so
                                // the IsNullOrEmpty check skips the parse.
                                if (intTable.Rows[i]["DepositsData"] != null)
                                {
                                    string depXml = intTable.Rows[i]["DepositsData"].ToString();
                                    if (!string.IsNullOrEmpty(depXml))
                                    {
                                        System.Xml.Linq.XElement depXEle = System.Xml.Linq.XElement.Parse(depXml);
                                        GetRequiredDepositsListAtViewClick(data, depXEle);
                                    }
                                }
                                // Interest is calculated for each row with the "None" option and
                                // the running-balance table, which is null unless the deposit type
                                // required it.
                                _socCalHelper.CalulateInterestAmountInICScreen(this._configData._headerData, data, SocERPCols.SubWinSource.ToString(),
                       new CommonMstData() { Id = Convert.ToInt64(MstIdsEnum.F10009100000112), Name = "None" },balQueryTable);


                                decimal interestAmount = data.GetDecimalTValue(SocERPCols.InterestAmount.ToString());

                                _dexph.AddItemsToSource(bfd, data);
                            }
                        }

                }
                else
                {
                    _msgh.MessageBox(MessageType.Warning, "Interest type required.");
                }
            }
            else
            {
                _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
            }
        }

        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId,
           string transactionType, FTransFeaturesData btnConfigData)
        {
            BodyRowValuesCalculationProcess(bfd, rowData, transId, tabId, transactionType);
        }

        private void BodyRowValuesCalculationProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType)
        {
        }
    }
}
