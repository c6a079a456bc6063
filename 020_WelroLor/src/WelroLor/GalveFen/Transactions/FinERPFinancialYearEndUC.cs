/*
 * Drives a financial year-end voucher screen whose layout, header data and body grid are all held
 * in the shared _configData. The constructor fills _configData from FYEDesign and renders the
 * header. Loading then runs the screen-loading process and shows the last voucher number. Header
 * buttons drive the workflow. IncExp fills the body grid from a stored procedure for the chosen
 * branch. Save validates, saves, clears and refreshes the last voucher number. Delete looks the
 * voucher up by number before removing it. Body cells keep Debit and Credit mutually exclusive and
 * mirror the entered side into a signed DrCrSum.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using TellaDex.Helpers;
using GalveFen.Transactions;
using System.Windows.Documents;

namespace WelroLor.GalveFen.Transactions
{
    public class FinERPFinancialYearEndUC : LandevelBaseTrans
    {
        List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public LandevelTransProcess _oth;
        public LandevelTransDesigner _dh;

        public FIDevExpHelper _dexph;

        public FTransViewModel _viewModel;

        public LandevelTransValidationHelper _valHel;

        public FI_MessageLib.Helper.MSGHelper _msgh;

        /// <summary>
        /// Setup order matters: FMData must be set before the view model is built from it, and
        /// _configData must hold its columns and functionality list before Design renders the
        /// header from it.
        /// </summary>
        public FinERPFinancialYearEndUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);

            #region System Defined Columns
            // Starts from an empty FTransFeaturesData(0), which GetSystemDefinedColumns fills and
            // hands back, so the assignment on the next line replaces this instance with the
            // returned one.
            _configData = new FTransFeaturesData(0);
            _configData = new FYEDesign(this).GetSystemDefinedColumns(_configData);

            // The functionality list is derived from the config that already carries the
            // system-defined columns, so this call has to follow the previous one.
            _configData.screenFunctionalityList = new FYEDesign(this).Functionality(_configData);
            #endregion

            Design();
        }

        /// <summary>
        /// Runs the shared screen-loading process for the transaction being edited (the edit trans
        /// id and viewClicked pass through), then fills LastVN, and only then lets the base handler
        /// finish loading.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
            LastVoucherDetails();
            base.BaseTransaction_Loaded(sender, e);
        }

        /// <summary>
        /// Builds a temp table of voucher series numbers for vouchers with the
        /// FixedAssetTransactionCRUD menu item id and the logged-in user's id, ordered by EntityId
        /// descending. It then reads a single row back and writes its VoucherNo into header key
        /// LastVN.
        /// </summary>
        private void LastVoucherDetails()
        {
            string query = "Begin \r\n" +
                           "SELECT dbo.VoucherSeriesNo(a.TransId) as VoucherNo\r\n" +
                           "into #temp\r\n" +
                           "FROM DBO.Voucher a\r\n" +
                           "where a.MenuItemId =  " + Convert.ToInt32(Enums.MenuItemId.FixedAssetTransactionCRUD).ToString() + "\r\n" +
                           "and a.UserId = " + LoginUserSessionForDataLib._userId.ToString() + "\r\n" +
                           "order by a.EntityId desc \r\n" +
                           "select top(1) * from #temp\r\n" +
                           "drop table #temp\r\n" +
                           "End";
            GetDataBaseResultHelper getData = new GetDataBaseResultHelper();
            DataTable voucherDt = getData.GetDataTableByQuery(query);
            // With no matching voucher (or a null result), LastVN is not touched and keeps
            // whatever value it already had.
            if (voucherDt != null && voucherDt.Rows.Count > 0)
            {
                _configData._headerData.AssignKeyValue("LastVN", voucherDt.Rows[0]["VoucherNo"]);
            }
        }

        private void Design()
        {
            // The whole control content is replaced by the header design built from _configData,
            // so this must run after the config is complete.
            Content = _dh.GetHeaderDesignProcess(_configData);
        }
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
            
        }

        /// <summary>
        /// The designer creates the row. When it returns one, the header Account's id is copied
        /// into the row's BAccountId, so every body row carries the account selected in the header.
        /// A null row is returned unchanged.
        /// </summary>
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            FTransDynamicData rowData = _dh.NewRowData(bfd);

            if (rowData != null)
            {
                rowData.AssignKeyValue(FinColNames.BAccountId.ToString(), _configData._headerData.GetCMDTValue(FCols.Account.ToString()));
            }

            return rowData;
        }

        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }

        /// <summary>
        /// Dispatches context-menu commands by exact caption text, so a renamed menu caption
        /// silently falls through to null. Only "Delete" returns a row (the one the designer
        /// removed); every other path returns null.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem menu = sender as CustomMenuItem;
                if (menu != null)
                {
                    BFD bfd;

                    if (menu.Header.Equals("Delete"))
                    {
                        FTransDynamicData rowData = _dh.RowDeleteProcess(menu, _configData, this, false);
                        bfd = _fdh.GetBFD(menu.address, _configData);
                        return rowData;
                    }
                    else if (menu.Header.Equals("Delete Invalid Rows"))
                    {
                        // Resolves the body grid from the menu's address, then lets the validation
                        // helper remove the rows it judges invalid.
                        bfd = _fdh.GetBFD(menu.address, _configData);
                        _valHel.BodyInvalidRowsDeleteProcess(bfd, _configData);
                    }
                    else if (menu.Header.Equals("Insert"))
                    {
                       RowInsertProcess();
                    }
                }
            }
            return null;
        }

        private void RowInsertProcess()
        {
            
        }

        /// <summary>
        /// Handles only body cells, whose Address starts with "B". Leaving Debit clears a positive
        /// Credit and sets DrCrSum to the debit. For example, Credit 50 then Debit 100 gives Credit
        /// 0 and DrCrSum 100. Leaving Credit at 30 gives Debit 0 and DrCrSum -30. A zero entry
        /// leaves DrCrSum as it was. In both cases the row is recalculated at the header exchange
        /// rate. The base result is always returned.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("B"))
            {
                var bfd = _fdh.GetBFD(columnData.Address, _configData);
                if (rowData != null)
                {
                    var contraAccountIdValue = rowData.GetLongTValue(FinColNames.ContraAccountId.ToString());
                    
                    switch (columnData.ColumnName)
                    {
                        case "Debit":
                            var debit = rowData.GetDecimalTValue(FinColNames.Debit.ToString());
                            if (rowData.GetDecimalTValue(FinColNames.Credit.ToString()) > 0 && debit > 0)
                                rowData.AssignKeyValue(FinColNames.Credit.ToString(), 0m);
                            if (debit > 0)
                                rowData.AssignKeyValue(FinColNames.DrCrSum.ToString(), debit);
                            new LandevelDesignerHelper().CalculateInCCColsByData(bfd, _configData._headerData.GetDecimalTValue(FCols.ExchangeRate.ToString()), rowData);
                            break;
                        case "Credit":
                            var credit = rowData.GetDecimalTValue(FinColNames.Credit.ToString());
                            if (rowData.GetDecimalTValue(FinColNames.Debit.ToString()) > 0 && credit > 0)
                                rowData.AssignKeyValue(FinColNames.Debit.ToString(), 0m);
                            if (credit > 0)
                                rowData.AssignKeyValue(FinColNames.DrCrSum.ToString(), -credit);
                            new LandevelDesignerHelper().CalculateInCCColsByData(bfd, _configData._headerData.GetDecimalTValue(FCols.ExchangeRate.ToString()), rowData);

                            break;
                    }
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }
        
        /// <summary>
        /// Handles only header controls, whose Address starts with "H", and dispatches on the
        /// button's column name. It returns 0 whichever button was pressed.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                switch (columnData.ColumnName)
                {
                    case "IncExp":
                        GetIncomeAndExpenses();
                        break;
                    case "Save":
                        SaveTransaction();
                        break;
                    case "Delete":
                        DeleteTransaction();
                        break;
                    case "Clear":
                        ClearProcess();
                        break;
                }
            }
            return 0;
        }
        
        /// <summary>
        /// Needs a branch with Id &gt; 0. The body grid is cleared first, so the previous lines
        /// disappear even when the procedure returns nothing. Each result row of USP_FYEGetIncExp,
        /// called with the header data, then becomes one new body row.
        /// </summary>
        private void GetIncomeAndExpenses()
        {
            if(_configData._headerData.GetCMDTValue(FCols.Branch.ToString()).Id > 0)
            {
                var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);

                var resultDt = new LandevelTransProcess().GetResultBySP(FinSPNames.USP_FYEGetIncExp.ToString(), _configData._headerData);
                if (resultDt != null && resultDt.Rows.Count > 0)
                {
                    for (int i = 0; i < resultDt.Rows.Count; i++)
                    {
                        #region First time Insertion
                        // Each row starts from the body's default dictionary, so columns the
                        // procedure does not return keep their defaults. Returned columns are then
                        // copied under their own column names.
                        FTransDynamicData itemRow = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

                        for (int j = 0; j < resultDt.Columns.Count; j++)
                        {
                            var colname = resultDt.Columns[j].ColumnName.ToString();                            
                            itemRow.AssignKeyValue(colname, resultDt.Rows[i][colname]);
                        }
                        #endregion
                        _dexph.AddItemsToSource(bfd, itemRow);
                    }
                }
                else
                {
                    // Reached when the procedure returns no rows; the body stays empty after the
                    // clear above.
                    _msgh.MessageBox(MessageType.Prompt, "There are no pending Balances");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.StandardMessage, "Please select branch.");
            }
        }

        /// <summary>
        /// Always returns 1, whether or not the save succeeded. Only after a successful save is the
        /// screen cleared and LastVN re-read, so the header shows the number just saved.
        /// </summary>
        private int SaveTransaction()
        {
            if (SaveProcess())
            {
                _viewModel.TransClearProcessAfterSave(_configData, _paramsDict);
                LastVoucherDetails();
            }
            return 1;
        }

        /// <summary>
        /// SavingTransaction signals success with an empty string. Any other text counts as a
        /// failure and only a generic prompt is shown, leaving the entered data on screen.
        /// </summary>
        private bool SaveProcess()
        {
            if (ValidTransaction())
            {
                if (string.IsNullOrEmpty(SavingTransaction()))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, 1);

                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.StandardMessage, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// The view model assembles the full insert script from the config, menu data and
        /// functionality list. The save helper runs it under _viewModel._transId, the menu item id
        /// and VoucherMethod.Save, and returns error text or an empty string.
        /// </summary>
        private string SavingTransaction()
        {
            StringBuilder insertQuery = new StringBuilder();

            var commonTransQry = _viewModel.GetFTransCommonQuery(_configData, FMData, _configData.screenFunctionalityList);

            insertQuery.AppendLine(commonTransQry);

            return (new GetDataBaseResultHelper()).TransactionSaveProcess(
                   insertQuery.ToString(), _viewModel._transId,
                   FMData.MenuItemId, (int)VoucherMethod.Save);
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure: the base checks, then the
        /// header Branch id, then the header fields, then the body rows.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                if (_valHel.ValidateBranch(_configData._headerData.GetCMDTValue(FCols.Branch.ToString()).Id))
                {
                    if(_valHel.HeaderValidation(_configData, _configData._headerData))
                    {
                       if(_valHel.BodyValidation(_configData))
                        return true;
                    }
                }
            }
            return false;
        }

        private void DeleteTransaction()
        {
            DeleteTransactionProcess(_configData.screenFunctionalityList, true);
        }

        /// <summary>
        /// The delete helper finds the voucher by the header VoucherNo and sets _viewModel._transId
        /// through its out parameter. The delete mechanism runs only when that id is above 0 and
        /// returns its own result; otherwise 0 is returned.
        /// </summary>
        public virtual int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] files = null;

            var ds = new FTransDeleteHelper().DeleteTransactionProcess(
                                    _configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()).ToString(),
                                    FMData, out _viewModel._transId, showWindow);

            if (_viewModel._transId > 0)
                return new FTransDeleteHelper().DeleteMechanism
                                            (this, files, _configData, _viewModel._transId, FMData,
                                            _configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()).ToString(),
                                            screenFunctionalityList, ds, showWindow);
            return 0;
        }

        private void ClearProcess()
        {
            RefreshTransaction();
        }
    }
}
