/*
 * Runs the deposit voucher screen: it checks and saves deposits, and it links a renewed deposit to
 * the older deposit it replaces through a lien row. Header edits are routed through
 * LostKeyboardFocus, button clicks through ButtonProcess and combo loads through
 * ComboBoxLoadedProcess. Each of these updates the shared _configData._headerData and then reruns
 * _socCalHelper.DepositCalculations. Save and update both build one SQL batch. The batch joins the
 * framework's voucher query with the lien rows from PrepareQueryForLean, so the voucher and its
 * lien row are sent together. On edit, the DepositNo selection is read back from those lien rows
 * so that saving again rewrites them.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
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
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PririTix.Transactions
{
    public class Soc_DepositsUC : Soc_DepositsMasterTransactionUC
    {
        /// <summary>
        /// Built once in the constructor from the design control's functionality plus any entries
        /// already in the config data. It is then passed to every validation, save, update, delete
        /// and pending-id call, so all of them work from the same list.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        /// <summary>
        /// Maximum number of digits allowed in the mobile number box. It is read from CommonHelper
        /// and replaced with 10 when that returns 0, so the length check always has a positive
        /// limit.
        /// </summary>
        int mobileNoValidate = 0;
        public Soc_DepositsUC(FusilMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // The design control must be built before the AddRange below, because that call
            // appends to the list it returns.
            this.screenFunctionalityList = new Soc_DepositsDesignUC(this, fmData).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList as IEnumerable<ScreenLevelFunctionalityData>);
            // Turns off Tab cycling between the tab control's pages for this screen.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
            mobileNoValidate = new CommonHelper().GetMobileNoDigits();
            if (mobileNoValidate == 0) { mobileNoValidate = 10; }
        }

        /// <summary>
        /// Setting e.Handled to true stops the typed text from reaching the box. Any character that
        /// is not a digit is rejected first. Only text made up entirely of digits goes on to the
        /// length check.
        /// </summary>
        private void BrMobileNo_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !AreAllValidNumericChars(e.Text);
            if (e.Handled == false)
                e.Handled = ValidationOnMobileNoLength(sender as TextBox);
        }
        /// <summary>
        /// Returns true, meaning block, when the box already holds mobileNoValidate or more
        /// characters and nothing is selected. Example with a limit of 10: "987654321" (9
        /// characters) accepts one more digit. "9876543210" (10 characters) blocks further typing
        /// unless part of it is selected, because typed text would then replace the selection. If
        /// sender is not a TextBox, txtb is null, the check fails and input is blocked.
        /// </summary>
        private bool ValidationOnMobileNoLength(TextBox txtb)
        {
            if (txtb is TextBox)
            {
                if (txtb.Text.Length < mobileNoValidate)
                    return false;
                if (txtb.SelectedText.Length != 0)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Char.IsNumber is true for any Unicode numeric character, not only 0 to 9. An empty
        /// string passes.
        /// </summary>
        private bool AreAllValidNumericChars(string str)
        {
            foreach (char c in str)
            {
                if (!Char.IsNumber(c)) return false;
            }
            return true;
        }
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
            // MonthlyInstallments starts hidden. GetDepositAccDetails shows it again only when the
            // chosen deposit account is of the Recurring type.
            _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, Helpers.SocERPCols.MonthlyInstallments.ToString());
            var control = _fdh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), Helpers.SocERPCols.MobileNo.ToString());
            if (control != null)
            {
                TextBox txt = control as TextBox;
                if (txt != null)
                {
                    // The mobile number handler is attached only if the header has a MobileNo
                    // control and that control is a TextBox.
                    txt.PreviewTextInput += BrMobileNo_PreviewTextInput;
                }
            }
        }

        public override bool ValidTransaction()
        {

            // The && operators stop at the first failed check, so later checks, and any messages
            // they show, only run once the earlier ones pass. DepositNoValidation comes last.
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList))
            {
                // Pending balance is checked against the Amount column for the deposits menu item.
                if (_valHel.PendingBalanceQtyValidation(FMData, _configData, Convert.ToInt32(Enums.MenuItemId.SocietiesERP_Deposits),
                Helpers.SocERPCols.Amount.ToString()) && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList) && _valHel.BAValuesValidation(_configData)
                && _valHel.AmountAdjustValidation(_configData) && DepositNoValidation()) { return true; }
            }
            return false;
        }
        /// <summary>
        /// The deposit number is required only when the account type is Deposit_Transfer, which is
        /// the case where FillDepositCombo fills the DepositNo list. For any other account type a
        /// DepositNo of 0 is accepted.
        /// </summary>
        private bool DepositNoValidation()
        {
            var accTypeId = _configData._headerData.GetCMDTValue(Helpers.SocERPCols.AccountTypeId.ToString()).Id;
            if (Convert.ToInt64(MstIdsEnum.Deposit_Transfer).Equals(accTypeId))
            {
                var depositNo = _configData._headerData.GetCMDTValue(Helpers.SocERPCols.DepositNo.ToString()).Id;
                if (depositNo == 0)
                {
                    _msgh.MessageBox(MessageType.Message, "For renewal DepositNo Mandatory.");
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Returns 1 whether or not the save succeeded. The form is cleared only after a successful
        /// SaveProcess.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
                this.TransClearProcess();
            return 1;

        }

        /// <summary>
        /// Returns null when _fdh.CheckTransId rejects the current transaction id, and the save
        /// helper's result otherwise. SaveProcess counts only an empty string as success.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string fCommonTransQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(fCommonTransQuery);
                // The lien statements are added after the common voucher query, so both go to
                // TransactionSaveProcess as one batch.
                sb.AppendLine(PrepareQueryForLean(_viewModel._transId));

                GetDataBaseResultHelper dbm = new GetDataBaseResultHelper();
                return dbm.TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }
        /// <summary>
        /// Builds the lien statements for one transaction. It always deletes first, so saving or
        /// updating again replaces the row instead of adding a second one. If DepositNo has been
        /// cleared, it just removes the old lien. Example: transId 500 with DepositNo 320 and
        /// Amount 10000 gives a delete for TransId 500, then an insert of (500, RNo 1, 320, 10000,
        /// Status 1).
        /// </summary>
        private string PrepareQueryForLean(long transId)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("delete from dbo.FI_Trans_Soc_LeanDetails where TransId = " + transId.ToString());
            var depositNo = _configData._headerData.GetCMDTValue(Helpers.SocERPCols.DepositNo.ToString()).Id;
            if (depositNo > 0)
            {
                // RNo is fixed at 1, so each transaction holds at most one lien row. Status 1
                // marks the lien as active; FillDepositCombo and FillAccountNoCombo filter out
                // deposits that have such a row.
                Dictionary<string, object> keyValuePairs = new Dictionary<string, object>()
                {
                    {"TransId", transId },
                    {"RNo", 1 },
                    { "DepositNo", depositNo},
                    { "DepositValue", _configData._headerData.GetDecimalTValue(Helpers.SocERPCols.Amount.ToString()) },
                    {"Status", 1 },

                };
                sb.AppendLine(new PrepareQueryHelper().PrepareInsertQuery(Helpers.SocTables.FI_Trans_Soc_LeanDetails.ToString(), keyValuePairs));
            }
            return sb.ToString();
        }
        /// <summary>
        /// Validation runs before anything is written, so an invalid voucher never reaches the
        /// database. The body tab data is taken through _fdh.GetBFD before the save query is built.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (this.ValidTransaction())
            {
                _fdh.GetBFD(FTabs.BodyTab.ToString(), _configData);
                string msg = string.Empty;
                msg = SavingTransaction(voucherMethod);
                // A null result, meaning the id check failed, and a non-empty result both fall
                // through to the same error message.
                if (msg != null && string.IsNullOrEmpty(msg))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");

            }
            return false;
        }
        /// <summary>
        /// Printing needs both a successful save and a passing check of the saved id, voucher
        /// series and voucher number. The form is cleared only when printing happens. The method
        /// returns true in every case.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                FusilTransPrintProcess fusilTransPrintProcess = new FusilTransPrintProcess();
                fusilTransPrintProcess.PrintTransactionProcess(FMData, _configData, 1);
                this.TransClearProcess();
            }
            return true;
        }

        /// <summary>
        /// The screen is refreshed only after a successful update. The method returns 0 either way.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (this.UpdateProcess())
                base.RefreshTransaction();
            return 0;
        }
        /// <summary>
        /// An update needs all of these in order: an edit id above 0, a valid voucher, a passing
        /// check of the stored transaction, and a reason id above 0 with non-empty comments. The
        /// lien rows are rebuilt under the edit id, so changing or clearing DepositNo during an
        /// edit replaces or removes the previous lien.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0 && this.ValidTransaction())
            {
                FusilTransEditProcess fEditProcess = new FusilTransEditProcess();
                if (fEditProcess.CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                {
                    FTransUpdateHelper fupdateHelper = new FTransUpdateHelper();
                    var reasonData = fupdateHelper.UpdateTransactionReasonProcess();
                    if (reasonData.Reason > 0 && !string.IsNullOrEmpty(reasonData.Comments))
                    {
                        StringBuilder sb = new StringBuilder();
                        var query = fEditProcess.FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, reasonData);
                        sb.AppendLine(query);
                        sb.AppendLine(PrepareQueryForLean(_configData._editTransDetails._EditTransId));
                        GetDataBaseResultHelper dbm = new GetDataBaseResultHelper();
                        var result = dbm.TransactionUpdateProcess(sb.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                        // Like save, only an empty result counts as success. Any other text shows
                        // the error message.
                        if (string.IsNullOrEmpty(result))
                        {
                            _viewModel.GetMsgAfterUpdate(_configData, FMData);
                            return true;
                        }
                        else
                            _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Same update path as UpdateTransaction, but it prints the voucher before refreshing. It
        /// returns 0 whatever happens.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (this.UpdateProcess())
            {
                FusilTransPrintProcess fusilTransPrintProcess = new FusilTransPrintProcess();
                fusilTransPrintProcess.PrintTransactionProcess(FMData, _configData, 1);
                base.RefreshTransaction();
            }
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            base.DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        public override void EditTransaction(bool showWindow)
        {
            // The base edit loads the transaction first. The deposit account details, account name
            // and DepositNo below are then worked out again from the loaded values.
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
                this.GetDepositAccDetails();
                GetAccountName();

                // DepositNo is read back from the lien table for this transaction, with its
                // display name from dbo.VoucherSeriesNo. Only the first row is used, which matches
                // the single RNo 1 row that PrepareQueryForLean writes.
                string query = "select DepositNo as Id, dbo.VoucherSeriesNo(DepositNo) as Name " +
                "from dbo.FI_Trans_Soc_LeanDetails where TransId =" + _configData._editTransDetails._EditTransId.ToString();
                var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    CommonMstData common = new CommonMstData();
                    common.Name = dt.Rows[0]["Name"].ToString();
                    common.Id = Convert.ToInt64(dt.Rows[0]["Id"]);
                    _configData._headerData.AssignKeyValue(Helpers.SocERPCols.DepositNo.ToString(), common);
                }
            }
        }
        /// <summary>
        /// The SocERP check runs first. If it fails, the base validation is never called.
        /// </summary>
        public override bool ValidateEditTranaction(long editTransId)
        {
            SocERPCalculationHelper socERPCalculationHelper = new SocERPCalculationHelper();
            if (!socERPCalculationHelper.CheckEditTransaction(editTransId)) return false;

            return base.ValidateEditTranaction(editTransId);
        }
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            return _dh.NewRowData(bfd);
        }
        public override ContextMenu BodyColumnContextMenu(TransColumnPropertiesData colData, BFD bfd, FTransDynamicData rowData)
        {
            // A null colData fails the is-check, so the method returns null for it. A context menu
            // is offered only on the body's MemberShipNo column.
            if (colData is TransColumnPropertiesData && colData.ColumnName == Helpers.SocERPCols.MemberShipNo.ToString())
            {
                return _ctxtH.MemberColumnContextMenu(colData, rowData);
            }
            return null;
        }
        /// <summary>
        /// Context menus exist only for the DepositAccountId and AccountNo header labels. Every
        /// other label gets null.
        /// </summary>
        public override ContextMenu HeaderLabelContextMenu(TransColumnPropertiesData colData)
        {
            if (colData is TransColumnPropertiesData)
            {
                switch (colData.ColumnName)
                {
                    case "DepositAccountId":
                        return _ctxtH.DepositAccContextMenu(colData, _configData._headerData);
                    case "AccountNo":
                        return _ctxtH.DepositLedgerContextMenu(colData, _configData._headerData);
                }
            }
            return null;
        }
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData is TransColumnPropertiesData)
            {
                // An Address starting with "H" is a header field and one starting with "B" is a
                // body cell. Each header case updates the values that depend on the field, then
                // reruns DepositCalculations with SubWinSource.
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "OpenDate":
                            // OpenDate is copied into ValueDate before the calculation runs, so
                            // the calculation sees the new date. The DepositNo list is also
                            // rebuilt.
                            _configData._headerData.AssignKeyValue(FCols.ValueDate.ToString(), _configData._headerData.GetDateTimeTValue(Helpers.SocERPCols.OpenDate.ToString()));
                            this.AccountNoComboList();
                            _socCalHelper.DepositCalculations(_configData._headerData, Helpers.SocERPCols.SubWinSource.ToString());
                            break;
                        case "Date":
                            this.AccountNoComboList();
                            _socCalHelper.DepositCalculations(_configData._headerData, Helpers.SocERPCols.SubWinSource.ToString());
                            break;
                        case "DepositAccountId":
                            this.GetDepositAccDetails();
                            _socCalHelper.DepositCalculations(_configData._headerData, Helpers.SocERPCols.SubWinSource.ToString());
                            break;
                        case "Months":
                            // Values above 11 are reset to 0, not carried into Years. Example:
                            // entering 14 leaves Months at 0.
                            if (_configData._headerData.GetIntTValue(Helpers.SocERPCols.Months.ToString()) > 11)
                            {
                                _configData._headerData.AssignKeyValue(Helpers.SocERPCols.Months.ToString(), 0);
                            }
                            _socCalHelper.DepositCalculations(_configData._headerData, Helpers.SocERPCols.SubWinSource.ToString());
                            break;
                        case "Days":
                            // Days above 30 are reset to 0 in the same way. Years has no upper
                            // limit here.
                            if (_configData._headerData.GetIntTValue(Helpers.SocERPCols.Days.ToString()) > 30)
                            {
                                _configData._headerData.AssignKeyValue(Helpers.SocERPCols.Days.ToString(), 0);
                            }
                            _socCalHelper.DepositCalculations(_configData._headerData, Helpers.SocERPCols.SubWinSource.ToString());
                            break;
                        case "Years":
                            _socCalHelper.DepositCalculations(_configData._headerData, Helpers.SocERPCols.SubWinSource.ToString());
                            break;
                        case "LastIntCalDate":
                        case "Amount":
                        case "InterestRate":
                        case "MonthlyInstallments":
                        case "IntrestTypeId":
                        case "RoundoffType":
                            _socCalHelper.DepositCalculations(_configData._headerData, Helpers.SocERPCols.SubWinSource.ToString());
                            break;
                        case "AccountTypeId":
                            AccountNoComboList();
                            break;
                        case "DepositNo":
                            // The old deposit's members are loaded into the body first. Its
                            // details are then applied without opening the window, because false
                            // is passed.
                            this.GetMemberDetails();
                            this.GetDepositNoDetailsWindow(false);
                            break;
                        case "AccountNo":
                            this.GetAccountName();
                            break;

                    }
                }
                else if (columnData.Address.StartsWith("B") && columnData.ColumnName == Helpers.SocERPCols.MemberShipNo.ToString() && rowData != null)
                {
                    // MemberName takes the Code of the selected membership entry. The first body
                    // row's member then becomes FirstMemberId and supplies the member photo.
                    rowData.AssignKeyValue(Helpers.SocERPCols.MemberName.ToString(), rowData.GetCMDTValue(Helpers.SocERPCols.MemberShipNo.ToString()).Code);
                    var bfd = _dexph.GetBFD(FTabs.BodyTab.ToString(), _configData);
                    var list = _dexph.GetBodyDataSource(bfd).ToList();
                    if (list != null && list.Count > 0)
                    {
                        var value = list[0].GetCMDTValue(Helpers.SocERPCols.MemberShipNo.ToString()).Id;
                        if (value > 0)
                        {
                            _configData._headerData.AssignKeyValue(Helpers.SocERPCols.FirstMemberId.ToString(), value);
                            SocERPCalculationHelper calculationHelper = new SocERPCalculationHelper();
                            calculationHelper.GetMemberPhotoByMemberName(value, _configData);
                        }
                    }
                }
            }
            // Every path, including unhandled columns, ends in the base handler.
            return base.LostKeyboardFocus(sender, columnData, rowData);

        }
        /// <summary>
        /// When AccountNo is set, AccountName is filled from dbo.MstCode of the member returned by
        /// dbo.Soc_GetMemberId. A null result leaves the previous name in place. An AccountNo id of
        /// 0 clears the name.
        /// </summary>
        private void GetAccountName()
        {
            var value = _configData._headerData.GetCMDTValue(Helpers.SocERPCols.AccountNo.ToString()).Id;
            if (value > 0)
            {
                string query = "select dbo.MstCode(dbo.Soc_GetMemberId(" + value.ToString() + "))";
                var name = new GetDataBaseResultHelper().GetResultFromDB(query);
                if (name != null)
                    _configData._headerData.AssignKeyValue(Helpers.SocERPCols.AccountName.ToString(), name);
            }
            else
            {
                _configData._headerData.AssignKeyValue(Helpers.SocERPCols.AccountName.ToString(), string.Empty);
            }
        }

        /// <summary>
        /// Works on the DepositNo combo. It is filled only for Deposit_Transfer and emptied for any
        /// other account type. When no account type is chosen (id 0), the combo is left as it is.
        /// </summary>
        private void AccountNoComboList()
        {
            ComboBox controlData = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), Helpers.SocERPCols.DepositNo.ToString()) as ComboBox;

            if (controlData != null)
            {
                var accTypeId = _configData._headerData.GetCMDTValue(Helpers.SocERPCols.AccountTypeId.ToString()).Id;
                if (accTypeId > 0)
                {
                    if (accTypeId == (long)MstIdsEnum.Deposit_Transfer)
                    {
                        FillDepositCombo(controlData);
                    }
                    else
                    {
                        controlData.ItemsSource = null;
                    }
                }
            }
        }
        /// <summary>
        /// Only the header AccountNo combo gets its own fill on load. All combos then go through
        /// the base process.
        /// </summary>
        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData is TransColumnPropertiesData)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "AccountNo":
                            this.FillAccountNoCombo(sender);
                            break;
                    }
                }
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// The list is loaded only while no AccountNo is chosen yet. Each entry's Code holds the
        /// member name and Description the mobile number. Unlike FillDepositCombo, this query has
        /// no balance filter and no exception for the voucher being edited, so any deposit with an
        /// active lien row is left out.
        /// </summary>
        private void FillAccountNoCombo(object sender)
        {
            var depositNo = _configData._headerData.GetCMDTValue(Helpers.SocERPCols.AccountNo.ToString()).Id;
            List<CommonMstData> cmbList = new List<CommonMstData>();
            if (depositNo == 0)
            {
                string query = @"select  a.DepositNo as Id, dbo.VoucherSeriesNo(a.DepositNo) as Name,
dbo.MstCode(dbo.Soc_GetMemberId(a.DepositNo)) as MemberName,
dbo.MstDescription(dbo.Soc_GetMemberId(a.DepositNo)) as MobileNo
from dbo.FI_Trans_Soc_DepositOutStandings a 
join dbo.FI_Trans_Soc_DepositHeader b on a.DepositNo = b.TransId
Where a.DepositNo not in(select DepositNo from dbo.FI_Trans_Soc_LeanDetails where Status = 1)
group by a.DepositNo 
order by a.DepositNo ";
                var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        try
                        {
                            CommonMstData common = new CommonMstData();
                            common.Name = dt.Rows[i]["Name"].ToString();
                            common.Id = Convert.ToInt64(dt.Rows[i]["Id"]);
                            common.Code = dt.Rows[i]["MemberName"].ToString();
                            common.Description = dt.Rows[i]["MobileNo"].ToString();
                            cmbList.Add(common);
                        }
                        catch (Exception) { }
                    }
                    // The list is assigned only when the query returns rows. With no rows the
                    // combo keeps its previous items.
                    _dexph.AssignListToHeaderLookupCombo(_configData._headerData, Helpers.SocERPCols.AccountNo.ToString(), cmbList);
                }
            }
        }
        /// <summary>
        /// This lists deposits not already renewed (no live lien row of another voucher) that still
        /// hold a non-zero balance, where the sums of PCr and PDr differ. Fully settled deposits are
        /// left out.
        /// </summary>
        private void FillDepositCombo(ComboBox cb)
        {
            List<CommonMstData> cmbList = new List<CommonMstData>();
            // For a new voucher _EditTransId is 0, so every active lien row is filtered out. When
            // editing, the voucher's own lien row is ignored, so its current deposit stays
            // selectable.
            ParameterizedQuery query = new ParameterizedQuery(@"select  a.DepositNo as Id, dbo.VoucherSeriesNo(a.DepositNo) as Name  
from dbo.FI_Trans_Soc_DepositOutStandings a 
join dbo.FI_Trans_Soc_DepositHeader b on a.DepositNo = b.TransId
Where a.DepositNo not in(select DepositNo from dbo.FI_Trans_Soc_LeanDetails where Status = 1 and TransId <> @EditTransId)
--And b.MaturityDate < '" + _configData._headerData.GetDateyyyyMMddTValue(Helpers.SocERPCols.Date.ToString()) + @"'
group by a.DepositNo 
having sum(a.PCr) - sum(a.PDr) !=0
order by a.DepositNo");
            query.Parameters.Add("@EditTransId", _configData._editTransDetails._EditTransId);
            var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    CommonMstData common = new CommonMstData();
                    common.Name = dt.Rows[i]["Name"].ToString();
                    common.Id = Convert.ToInt64(dt.Rows[i]["Id"]);
                    cmbList.Add(common);
                }
            }
            // Assigned even when empty, so a query with no rows clears the combo.
            cb.ItemsSource = cmbList;
        }

        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData is TransColumnPropertiesData)
            {
                // The body tab data is taken before any button case runs.
                new FusilDesignerHelper().GetBFD(FTabs.BodyTab.ToString(), _configData);
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "Details":
                            _socCalHelper.ShowInterestCalculationsPopup(FMData, _configData._headerData, Helpers.SocERPCols.SubWinSource.ToString());
                            break;
                        case "DepositNoDetails":
                            this.GetDepositNoDetailsWindow(true);
                            break;
                        case "RenewalHistory":
                            this.DepositRenewalHistoryProcess();
                            break;
                        case "MemberUpdate":
                            this.UpdateMembersForOpenings();
                            break;
                        case "MaturityAmountUpdate":
                            this.MaturityAmountUpdateProcess();
                            break;
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        private void MaturityAmountUpdateProcess()
        {
            // The report window opens with an empty row list and can grow to the primary screen
            // size minus 200 in each direction.
            CustomWindow windowInstance = new CustomWindow(new Reprots.MaturityAmountUpdateReportUC(FMData, new List<FTransDynamicData>()), "Ok", "Close", "Deposit Maturity Amount Updation")
            {
                MaxHeight = SystemParameters.PrimaryScreenHeight - 200,
                MaxWidth = SystemParameters.PrimaryScreenWidth - 200,
                SizeToContent = SizeToContent.WidthAndHeight

            };
            windowInstance.ShowDialog();
        }
        /// <summary>
        /// Works on the transaction being viewed. It requires a save-history row with VoucherMethod
        /// 4 for that transaction; otherwise the "only openings" message is shown. After
        /// confirmation, one batch sets OperativeTypeId, deletes the deposit's member rows and
        /// inserts one row per body row. Example: three body rows give RNo 1, 2 and 3. With an
        /// empty body nothing runs. A non-empty result from the batch shows no message.
        /// </summary>
        private void UpdateMembersForOpenings()
        {
            if (_configData._editTransDetails._ViewTransId > 0)
            {
                var operativeTypeId = _configData._headerData.GetCMDTValue(Helpers.SocERPCols.OperativeTypeId.ToString()).Id;
                string query = "if exists (select TransId from dbo.FI_Trans_VoucherSaveHistory where TransId =" + _configData._editTransDetails._ViewTransId.ToString() + " and VoucherMethod=4)\r\n select 1\r\n else\r\n select 0";
                var result = new GetDataBaseResultHelper().GetResultFromDB(query);
                if (!string.IsNullOrEmpty(result) && result.Equals("1"))
                {
                    if (_msgh.MessageBox(MessageType.Message, "Are you sure want to update members to this deposit?", "Ok", "Cancel"))
                    {
                        var bfd = _dexph.GetBFD(FTabs.BodyTab.ToString(), _configData);
                        var list = _dexph.GetBodyDataSource(bfd).ToList();
                        if (list != null && list.Count > 0)
                        {
                            StringBuilder sb = new StringBuilder();
                            sb.AppendLine("update dbo.FI_Trans_Soc_DepositHeader set OperativeTypeId =" + operativeTypeId.ToString() + " where TransId =" + _configData._editTransDetails._ViewTransId.ToString());
                            sb.AppendLine("delete from dbo.FI_Trans_Soc_DepositMemberDetails where TransId = " + _configData._editTransDetails._ViewTransId.ToString());
                            for (int i = 0; i < list.Count; i++)
                            {
                                sb.AppendLine("Insert into dbo.FI_Trans_Soc_DepositMemberDetails(TransId, RNo, MemberId) \r\nvalues(" + _configData._editTransDetails._ViewTransId.ToString() + "," + (i + 1).ToString() + "," + list[i].GetCMDTValue(Helpers.SocERPCols.MemberShipNo.ToString()).Id.ToString() + ")");
                            }
                            var res = new GetDataBaseResultHelper().ExecuteQueryFromDB(sb.ToString());
                            if (string.IsNullOrEmpty(res))
                            {
                                _msgh.MessageBox(MessageType.Message, "Members updated successfully.");
                                return;
                            }
                        }
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Message, "For only openings you can update members.");
                }
            }
        }
        /// <summary>
        /// Opens the renewal history window only when a DepositNo is chosen. Otherwise it does
        /// nothing and shows no message.
        /// </summary>
        private void DepositRenewalHistoryProcess()
        {
            var depositNo = _configData._headerData.GetCMDTValue(Helpers.SocERPCols.DepositNo.ToString()).Id;
            if (depositNo > 0)
            {
                CustomWindow windowInstance = new CustomWindow(new Soc_DepositRenewalWindowUC(FMData, depositNo), "Ok", "Close", "Deposit Renewal History")
                {
                    MaxHeight = 350,
                    MaxWidth = 415,

                };
                windowInstance.ShowDialog();
            }
        }
        /// <summary>
        /// Loads the old deposit's details and works out its interest. BalanceInterest is
        /// InterestAmount minus TotalPaidIntAmount, and TotalInterest adds the two back together,
        /// so it equals InterestAmount. Example: 1200 interest with 450 paid gives a balance of 750
        /// and a total of 1200. The values are copied into this voucher before the window could
        /// open, so they apply even when the window is never shown.
        /// </summary>
        private void GetDepositNoDetailsWindow(bool isbtnclick)
        {
            var value = _configData._headerData.GetCMDTValue(Helpers.SocERPCols.DepositNo.ToString()).Id;
            if (value > 0)
            {
                Soc_OldDepositDetailsWindowUC ucOldDepositDetailsWindowUC = new Soc_OldDepositDetailsWindowUC(FMData, value);
                _socCalHelper.DepositIntAmountCalculation(ucOldDepositDetailsWindowUC._configData._headerData, Helpers.SocERPCols.SubWinSource.ToString());
                var totalpaidInt = ucOldDepositDetailsWindowUC._configData._headerData.GetDecimalTValue(Helpers.SocERPCols.TotalPaidIntAmount.ToString());
                var balInt = ucOldDepositDetailsWindowUC._configData._headerData.GetDecimalTValue(Helpers.SocERPCols.InterestAmount.ToString()) - totalpaidInt;
                ucOldDepositDetailsWindowUC._configData._headerData.AssignKeyValue(Helpers.SocERPCols.BalanceInterest.ToString(), balInt);
                ucOldDepositDetailsWindowUC._configData._headerData.AssignKeyValue(Helpers.SocERPCols.TotalInterest.ToString(), balInt + totalpaidInt);
                CustomWindow ucCustomCheqdet = new CustomWindow(ucOldDepositDetailsWindowUC, "Ok", "Close", "Old Deposit Details", true)
                {
                    MaxHeight = SystemParameters.PrimaryScreenHeight - 200,
                    MaxWidth = 500,
                    SizeToContent = SizeToContent.WidthAndHeight
                };
                this.OldDepositDetailsOkClickProcess(ucOldDepositDetailsWindowUC._configData._headerData);

                // Only a button click opens the dialog. The DepositNo focus path applies the
                // values silently.
                if (isbtnclick) ucCustomCheqdet.ShowDialog();
            }
            else
            {
                if (isbtnclick) _msgh.MessageBox(MessageType.Message, "Please Select Deposit No.");
            }
        }
        /// <summary>
        /// Runs only when the old deposit has a DepositTypeId. Term and rate are copied from it.
        /// For a simple fixed deposit the Amount is copied as is. For a compound fixed deposit the
        /// balance interest is added: 10000 plus 750 gives 10750. Any other type keeps the current
        /// Amount. DepositCalculations then reruns.
        /// </summary>
        private void OldDepositDetailsOkClickProcess(FTransDynamicData ucHeaderData)
        {
            var depotypeid = ucHeaderData.GetCMDTValue(Helpers.SocERPCols.DepositTypeId.ToString()).Id;
            if (depotypeid > 0)
            {
                this.GetDepositAccDetails();
                _configData._headerData.AssignKeyValue(Helpers.SocERPCols.Years.ToString(), (decimal)0.0);
                _configData._headerData.AssignKeyValue(Helpers.SocERPCols.Years.ToString(), ucHeaderData.GetIntTValue(Helpers.SocERPCols.Years.ToString()));
                _configData._headerData.AssignKeyValue(Helpers.SocERPCols.Months.ToString(), (decimal)0.0);
                _configData._headerData.AssignKeyValue(Helpers.SocERPCols.Months.ToString(), ucHeaderData.GetIntTValue(Helpers.SocERPCols.Months.ToString()));
                _configData._headerData.AssignKeyValue(Helpers.SocERPCols.Days.ToString(), (decimal)0.0);
                _configData._headerData.AssignKeyValue(Helpers.SocERPCols.Days.ToString(), ucHeaderData.GetIntTValue(Helpers.SocERPCols.Days.ToString()));
                _configData._headerData.AssignKeyValue(Helpers.SocERPCols.InterestRate.ToString(), (decimal)0.0);
                _configData._headerData.AssignKeyValue(Helpers.SocERPCols.InterestRate.ToString(), ucHeaderData.GetDecimalTValue(Helpers.SocERPCols.InterestRate.ToString()));
                if (depotypeid == (long)MstIdsEnum.Soc_FixedDepositSimple)
                {
                    _configData._headerData.AssignKeyValue(Helpers.SocERPCols.Amount.ToString(), ucHeaderData.GetDecimalTValue(Helpers.SocERPCols.Amount.ToString()));
                }
                else if (depotypeid == (long)MstIdsEnum.Soc_FixedDepositCompound)
                {
                    var balInt = ucHeaderData.GetDecimalTValue(Helpers.SocERPCols.BalanceInterest.ToString());
                    _configData._headerData.AssignKeyValue(Helpers.SocERPCols.Amount.ToString(), ucHeaderData.GetDecimalTValue(Helpers.SocERPCols.Amount.ToString()) + balInt);
                }
                _socCalHelper.DepositCalculations(_configData._headerData, Helpers.SocERPCols.SubWinSource.ToString());
            }
        }
        /// <summary>
        /// Members are loaded only for a Deposit_Transfer account type. With no account type chosen
        /// a message is shown. Other types do nothing.
        /// </summary>
        private void GetMemberDetails()
        {
            var accTypeId = _configData._headerData.GetCMDTValue(Helpers.SocERPCols.AccountTypeId.ToString()).Id;
            if (accTypeId > 0)
            {
                if (accTypeId == (long)MstIdsEnum.Deposit_Transfer)
                    this.DepositComboLoadingProcess();
            }
            else
            {
                _msgh.MessageBox(MessageType.Message, "Please Select Deposit No.");
            }
        }
        /// <summary>
        /// Replaces the body rows with the members of the old deposit. Each result column is
        /// assigned by name, so the column aliases MemberShipNo and MemberName must match the body
        /// keys. FirstMemberId is overwritten on every row, so it ends as the last row with a
        /// member id above 0. The photo call runs once per row.
        /// </summary>
        private void DepositComboLoadingProcess()
        {
            var bfd = _dexph.GetBFD(FTabs.BodyTab.ToString(), _configData);
            var depositNo = _configData._headerData.GetCMDTValue(Helpers.SocERPCols.DepositNo.ToString()).Id;
            if (depositNo > 0)
            {
                _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
                var query = @"select MemberId as  MemberShipNo, dbo.MstCode(MemberId) as MemberName from dbo.FI_Trans_Soc_DepositMemberDetails 
where TransId =" + depositNo.ToString();
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        FTransDynamicData fTrans = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                        for (int j = 0; j < dt.Columns.Count; j++)
                        {
                            string columnName = dt.Columns[j].ColumnName;
                            fTrans.AssignKeyValue(columnName, dt.Rows[i][columnName]);
                        }
                        _dexph.AddItemsToSource(bfd, fTrans);
                        long memberid = fTrans.GetCMDTValue(Helpers.SocERPCols.MemberShipNo.ToString()).Id;
                        if (memberid > 0)
                        {
                            _configData._headerData.AssignKeyValue(Helpers.SocERPCols.FirstMemberId.ToString(), memberid);
                        }
                        new SocERPCalculationHelper().GetMemberPhotoByMemberName(memberid, _configData);
                    }
                }
                else
                {
                    // With no member rows the body is cleared again. The clear above has already
                    // emptied it before the query ran.
                    _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
                }
            }
        }

        /// <summary>
        /// In "View" mode, ValueDate is first reset from OpenDate so that the calculation uses the
        /// opening date.
        /// </summary>
        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {

            this.GetDepositAccDetails();
            GetAccountName();
            var bfdnew = _dexph.GetBFD(FTabs.BodyTab.ToString(), _configData);
            var list = _dexph.GetBodyDataSource(bfdnew).ToList();
            if (list != null && list.Count > 0)
            {
                var value = list[0].GetCMDTValue(Helpers.SocERPCols.MemberShipNo.ToString()).Id;
                if (value > 0)
                {
                    SocERPCalculationHelper calculationHelper = new SocERPCalculationHelper();
                    calculationHelper.GetMemberPhotoByMemberName(value, _configData);
                }
            }
            if (typeOfInterface.Equals("View"))
            {
                _configData._headerData.AssignKeyValue(FCols.ValueDate.ToString(), _configData._headerData.GetDateTimeTValue(Helpers.SocERPCols.OpenDate.ToString()));
            }

            _socCalHelper.DepositCalculations(_configData._headerData, Helpers.SocERPCols.SubWinSource.ToString());
        }
        /// <summary>
        /// Every column of the matching configuration row is copied into the header under the same
        /// name, including DepositTypeId. Series becomes the default voucher series, and that
        /// series' highest voucher number is stored in SeriesMaxNo.
        /// </summary>
        private void GetDepositAccDetails()
        {
            var value = _configData._headerData.GetCMDTValue(Helpers.SocERPCols.DepositAccountId.ToString()).Id;
            if (value > 0)
            {
                var query = @"select Series,StartNo,DepositTypeId,InterestAccId,InterestMethodId,AfterMaturity from dbo.Soc_DepositConfiguration 
where DepositAccId = " + value.ToString();
                var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        var columName = dt.Columns[i].ColumnName;
                        _configData._headerData.AssignKeyValue(columName, dt.Rows[0][columName]);
                    }
                    var maxVoucherNo = new VSDisplayHelper(FMData).GetMaxVoucherNo(dt.Rows[0]["Series"].ToString(), FMData.MenuItemId);
                    _configData.DefaultVS = dt.Rows[0]["Series"].ToString();
                    _configData._headerData.AssignKeyValue(Helpers.SocERPCols.SeriesMaxNo.ToString(), maxVoucherNo);
                }

                // Read after the copy above. If no configuration row was found, the DepositTypeId
                // already in the header decides. Only a Recurring type shows MonthlyInstallments;
                // any other type sets it to 0 and hides it.
                var depTypeId = _configData._headerData.GetCMDTValue(Helpers.SocERPCols.DepositTypeId.ToString()).Id;
                if (depTypeId == (long)MstIdsEnum.Recurring)
                {
                    _dexph.SetColumnVisibilityVisible(_configData.HeaderColsList, Helpers.SocERPCols.MonthlyInstallments.ToString());
                }
                else
                {
                    _configData._headerData.AssignKeyValue(Helpers.SocERPCols.MonthlyInstallments.ToString(), (decimal)0.0);
                    _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, Helpers.SocERPCols.MonthlyInstallments.ToString());
                }
            }
        }
        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType, FTransFeaturesData btnConfigData)
        {
            if (bfd.address.Equals(FTabs.BodyTab.ToString()))
            {
                if (rowData != null)
                {
                    // For body tab rows, MemberName is filled from the Code of the membership
                    // entry before the base filling runs.
                    rowData.AssignKeyValue(Helpers.SocERPCols.MemberName.ToString(), rowData.GetCMDTValue(Helpers.SocERPCols.MemberShipNo.ToString()).Code);
                }
            }
            base.BodyValuesFilling(bfd, rowData, transId, tabId, transactionType, btnConfigData);
        }
    }
}
