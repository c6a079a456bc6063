/*
 * Runs an imports screen built on the purchase master transaction. Users fetch import lines, mark
 * rows with an imports status, and write each marked row to the database. The constructor builds
 * one screen functionality list, and every validation, save, update, cancel, delete, edit and
 * stock ledger step reuses it. The header button "GetImports" pulls imports and recalculates the
 * body. "UpdateImports" validates the screen, then for each marked row runs a remote update and
 * saves an insert batch made of key, header, body and optional stock ledger parts. The save and
 * print paths validate, save and clear, while the update paths also need an edit id, a reason and
 * comments.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace SyvoDex.Transactions
{
    public class AccZRAGetImportsAndUpdateUC : AccERPPurchaseMasterTransaction
    {

        #region Local variables

        /// <summary>
        /// Built once in the constructor. It holds the design entries first, followed by any
        /// entries from the config data.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;
        /// <summary>
        /// Builds the header query, the per-row body insert data, key and condition checks, and
        /// stock ledger lines for the imports update.
        /// </summary>
        private LandevelQueryHelper _qh;

        #endregion Local variables

        #region Constructor

        public AccZRAGetImportsAndUpdateUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // When BaseMenuItemId is positive, the design is loaded for the base id instead of the
            // screen's own id. For example, MenuItemId 250 with BaseMenuItemId 40 loads design 40.
            int transmenuItemId = fmData.MenuItemId;
            if (fmData.BaseMenuItemId > 0)
            {
                transmenuItemId = fmData.BaseMenuItemId;
            }
            // If the config data has no extra functionality list, only the design entries are
            // used.
            screenFunctionalityList = new GetImportsDesign(this, transmenuItemId).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // With KeyboardNavigationMode.None, the Tab key does not move focus through the items
            // of the config tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);

        }

        #endregion Constructor

        #region Public method

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            // The transaction window buttons are disabled for this screen before the base load
            // handler runs.
            _oth.DisableTransWindowButtonsForZRAImports();
            base.BaseTransaction_Loaded(sender, e);
        }

        public override int MenuItemId
        {
            get { return base.MenuItemId; }
            set { base.MenuItemId = value; }
        }
        #region Overriden Validation Methods
        /// <summary>
        /// The checks run in order and short-circuit. If the base check or any earlier helper check
        /// fails, the later ones are not run, and the method returns false.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction()
                && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }
            return false;
        }
        #endregion

        #region Save Process Methods

        /// <summary>
        /// Returns 1 whether or not the save succeeded. The form is cleared only when SaveProcess
        /// reports success.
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
        /// Builds the common transaction query first. When _isEFRIS is set, URASavingProcess with
        /// "OS" must succeed before the database save; otherwise null is returned and nothing is
        /// saved locally.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_isEFRIS)
            {
                EFRIS_SavingHelper efrisSaving = new EFRIS_SavingHelper();
                if (!efrisSaving.URASavingProcess(_viewModel._transId, _configData, "OS"))
                {
                    return null;
                }
                return SaveMechanism(query, voucherMethod);
            }
            else
            {
                return SaveMechanism(query, voucherMethod);
            }
        }

        /// <summary>
        /// Saves only when CheckTransId accepts the current trans id; otherwise it returns null.
        /// The result of TransactionSaveProcess is returned unchanged, and SaveProcess treats an
        /// empty string as success.
        /// </summary>
        private string SaveMechanism(string query, int voucherMethod)
        {
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder stb = new StringBuilder();
                stb.AppendLine(query);
                GetDataBaseResultHelper dbResult = new GetDataBaseResultHelper();
                return dbResult.TransactionSaveProcess(stb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }

            return null;
        }

        /// <summary>
        /// Validates, saves, and shows the after-save message. If validation fails, it returns
        /// false without showing the "check the entered values" message.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string stringResult = string.Empty;
                stringResult = SavingTransaction(voucherMethod);
                // Success needs a result that is non-null and empty. A null result (rejected trans
                // id or failed tax-side save) and any non-empty text both count as failure.
                if (stringResult != null && string.IsNullOrEmpty(stringResult))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.FieldValues, "Please check the entered values.");
                }
            }
            return false;
        }

        #endregion Save Process

        #region Print Process Methods

        /// <summary>
        /// Prints and clears only after a successful save and a passing CheckTransIdBeforePrint for
        /// the trans id, voucher series and number. It returns true in every case.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                LandevelTransPrintProcess landevelTransPrint = new LandevelTransPrintProcess();
                landevelTransPrint.PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
            }
            return true;
        }

        #endregion Print Process

        #region Update Process Methods

        /// <summary>
        /// Refreshes the transaction only when the update succeeded. It returns 0 either way.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                base.RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// An update needs a positive edit trans id, a valid transaction, a passing
        /// CheckTransactionBeforeUpdate, and a reason window that returns a positive Reason with
        /// non-empty Comments. If any of these fails, it returns false with no database call.
        /// </summary>
        private bool UpdateProcess()
        {
            FTransUpdateHelper fTransUpd = new FTransUpdateHelper();
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction())
            {
                LandevelTransEditProcess landevelTransEdit = new LandevelTransEditProcess();
                if (landevelTransEdit.CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                {
                    V2UpdateTransWindow updterWindow = fTransUpd.UpdateTransactionReasonProcess();
                    if (updterWindow.Reason > 0 && !string.IsNullOrEmpty(updterWindow.Comments))
                    {
                        StringBuilder stbr = new StringBuilder();
                        // The stock ledger delete for the edited id comes before the update query
                        // in the same batch. Both run through one TransactionUpdateProcess call.
                        stbr.AppendLine(_accERPCalHelper.DeleteFStockLedgerData(_configData._editTransDetails._EditTransId));
                        stbr.AppendLine(landevelTransEdit.FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updterWindow));
                        GetDataBaseResultHelper dbResult = new GetDataBaseResultHelper();
                        string strResult = dbResult.TransactionUpdateProcess(stbr.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                        // An empty result means the update went through. Any returned text shows
                        // the "check the entered values" message and yields false.
                        if (string.IsNullOrEmpty(strResult))
                        {
                            _viewModel.GetMsgAfterUpdate(_configData, FMData);
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.FieldValues, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// After a successful update, CheckTransactionBeforeUpdate is run again. Printing and the
        /// refresh happen only if it still passes. It returns 0 in every case.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                LandevelTransEditProcess landevelTransEdit = new LandevelTransEditProcess();
                if (landevelTransEdit.CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                {
                    LandevelTransPrintProcess landevelTransPrint = new LandevelTransPrintProcess();
                    landevelTransPrint.PrintTransactionProcess(FMData, _configData, 1);
                    base.RefreshTransaction();
                }
            }

            return 0;
        }
        #endregion Update Process

        #region Cancel Process Methods

        /// <summary>
        /// Passes the shared functionality list to the base cancel process and returns 0.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        #endregion Cancel Process

        #region Delete Process Methods

        /// <summary>
        /// Passes the shared functionality list to the base delete process and returns 0.
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        #endregion Delete Process

        #region Edit Process Methods

        /// <summary>
        /// The base loads the transaction for editing. Pending ids are then filled for header and
        /// body only when an edit trans id was set.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion Edit Process

        #region Button Process Methods

        /// <summary>
        /// Only header columns, whose Address starts with "H", named "GetImports" or
        /// "UpdateImports" get extra handling here. The base ButtonProcess still runs for every
        /// click, including when columnData is null.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                LandevelDesignerHelper fdh = new LandevelDesignerHelper();
                // The body BFD is looked up before the column name is checked, but only the
                // GetImports branch uses it.
                BFD bfd = fdh.GetBFD(FTabs.Body.ToString(), _configData);
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "GetImports":
                            GetImportsProcess(bfd);
                            break;
                        case "UpdateImports":
                            UpdateImportsProcess();
                            break;
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        #region GetImports

        /// <summary>
        /// Imports are fetched only when ZRASmartInvoiceValidation passes. All body rows are then
        /// recalculated, with the four calculation flags passed as false.
        /// </summary>
        private void GetImportsProcess(BFD bfd)
        {
            ZRAHelper fzh = new ZRAHelper();
            if (fzh.ZRASmartInvoiceValidation())
            {
                new ZRACommonHelper().ZRAImportsProcess(_configData);
                _accERPCalHelper.AccERPCalculationsForAllRows(bfd, _configData._headerData, false, false, false, false);
            }
        }
        #endregion GetImports

        #region UpdateImports

        /// <summary>
        /// Runs only when the base validation, header validation and body validation all pass. It
        /// then reports an empty body or no marked rows with separate messages.
        /// </summary>
        private void UpdateImportsProcess()
        {
            if (base.ValidTransaction() && _valHel.HeaderValidation(_configData, _configData._headerData) && _valHel.BodyValidation(_configData))
            {
                BFD bfd = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
                ObservableCollection<FTransDynamicData> _bodyDataSource = _dexph.GetBodyDataSource(bfd);
                if (_bodyDataSource != null && _bodyDataSource.Count > 0)
                {
                    // A row counts as marked when its ImportsStatus lookup id is greater than
                    // zero. Rows with id 0 are left out.
                    List<FTransDynamicData> getImportsList = _bodyDataSource.Where(x => x.GetCMDTValue(FCols.ImportsStatus.ToString()).Id > 0).ToList();
                    if (getImportsList != null && getImportsList.Count > 0)
                    {
                        // The classification check runs over the whole body, not just the marked
                        // list. This lets it report the row number as shown in the grid.
                        if (ImportsUpdationValidation(_bodyDataSource))
                        {
                            bool res = false;
                            for (int i = 0; i < getImportsList.Count; i++)
                            {
                                ZRACommonHelper fzh = new ZRACommonHelper();
                                // A product is created for the row, if needed, before that row's
                                // query is built and the remote update runs.
                                fzh.CreateNotExistsProductForUpdateImports(getImportsList[i]);
                                // The query is built before the remote update. Building it also
                                // adds _TransId to the header data again for each row.
                                string queryresult = CommonDynamicQueryForImport(getImportsList[i], bfd);
                                // The local insert runs only when the smart-invoice update for
                                // this row succeeds and a query was built. A row that fails the
                                // remote step or the save stops the loop and clears res.
                                // Each selected row is saved as its own database transaction
                                // under the same trans id. Rows saved before a failure stay
                                // saved, which is why the message asks the user to get imports
                                // and update again.
                                if (fzh.ZRAImportsUpdateProcess(_viewModel._transId, _configData, getImportsList[i], _viewModel.voucherNo) && !string.IsNullOrEmpty(queryresult)
                                    && string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionSaveProcess(queryresult, _viewModel._transId, FMData.MenuItemId, 0)))
                                {
                                    res = true;
                                }
                                else
                                {
                                    res = false;
                                    _msgh.MessageBox(MessageType.Messages, "All Items Not Imported. \n Please Get Imports and Update Againg.");
                                    break;
                                }
                            }
                            // res ends true only when the last row, and so every row before it,
                            // succeeded. Only then are the after-save message shown and the form
                            // cleared.
                            if (res)
                            {
                                _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, 0);
                                TransClearProcess();
                            }
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Messages, "Please select atleast one row Imports Status.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Messages, "Body should not be empty.");
                }
            }
        }

        /// <summary>
        /// Scans the body in order and stops at the first marked row whose ClassificationCode id is
        /// not positive. The message shows a 1-based row number: index 2 is reported as "Row No 3".
        /// Unmarked rows are not checked.
        /// </summary>
        private bool ImportsUpdationValidation(ObservableCollection<FTransDynamicData> bodySource)
        {
            for (int i = 0; i < bodySource.Count; i++)
            {
                if (bodySource[i].GetCMDTValue(FCols.ImportsStatus.ToString()).Id > 0)
                {
                    if (bodySource[i].GetCMDTValue(FCols.ClassificationCode.ToString()).Id > 0)
                    {
                        continue;
                    }
                    else
                    {
                        int row = i + 1;
                        _msgh.MessageBox(MessageType.Messages, string.Format("Classification Code Should Not Be Empty. \n In Row No {0}.", row));
                        return false;
                    }
                }
            }
            return true;
        }

        #region Save Mechanism

        /// <summary>
        /// Builds one row's insert batch in the order key, header, body, stock ledger. The stock
        /// ledger part stays empty unless the row's ImportsStatus id equals MstIdsEnum.Updated.
        /// </summary>
        private string CommonDynamicQueryForImport(FTransDynamicData bodyData, BFD bfd)
        {
            StringBuilder sb = new StringBuilder();

            string key = _viewModel.GetingTransKeyValues(_configData, FMData);
            // _TransId is written into the header data as an FLong before the header query is
            // prepared, so the header insert can pick it up.
            _configData._headerData.AddMemberToDict(FHeaders._TransId.ToString(), FDataTypes.FLong.ToString(), _viewModel._transId);
            string headerQuery = _qh.HeaderQueryPreparation(_configData, _viewModel._transId);
            string stockquery = string.Empty;
            if (bodyData.GetCMDTValue(FCols.ImportsStatus.ToString()).Id > 0)
            {
                if (bodyData.GetCMDTValue(FCols.ImportsStatus.ToString()).Id.Equals((long)MstIdsEnum.Updated))
                {
                    stockquery = StockLedgerQueryPreparationForImportsUpdate(screenFunctionalityList, _viewModel._transId, bodyData, _configData._headerData);
                }
            }
            string bodyquery = BodyQueryPreparationForImportsUpdate(_viewModel._transId, bodyData, bfd);

            sb.AppendLine(key);
            sb.AppendLine(headerQuery);
            sb.AppendLine(bodyquery);
            sb.AppendLine(stockquery);
            return sb.ToString();
        }

        #region Body

        /// <summary>
        /// For each table that the body columns map to, at most one row dictionary is built,
        /// because only this single row is passed in. An insert is appended only when the key
        /// condition holds. If the table list is null, an empty string is returned.
        /// </summary>
        public string BodyQueryPreparationForImportsUpdate(long transId, FTransDynamicData bodyData, BFD bfd)
        {
            StringBuilder lineItem = new StringBuilder();
            TransViewHelper trh = new TransViewHelper();
            string[] tableslist = trh.GetTablesList(null, bfd.bodyColsList);
            if (tableslist != null)
            {
                for (int i = 0; i < tableslist.Count(); i++)
                {
                    List<Dictionary<string, object>> dtDesignList = new List<Dictionary<string, object>>();
                    FTransDynamicData bd = bodyData;
                    // moduleId is fixed at 1 for every table in this query.
                    int moduleId = 1;
                    if (bd != null)
                    {
                        if (_qh.KeyCondition(bfd.Key, bd))
                        {
                            dtDesignList.Add(_qh.RowWisePrepareQuery(transId, bfd.bodyColsList, moduleId, bd, tableslist[i]));
                        }
                    }
                    // Tables where the key condition failed add nothing to the batch.
                    if (dtDesignList.Count() > 0)
                    {
                        PrepareQueryHelper _phelper = new PrepareQueryHelper();
                        lineItem.AppendLine(_phelper.PrepareInsertQueryForCollection(tableslist[i], dtDesignList));
                    }
                }
            }
            return lineItem.ToString();
        }

        #endregion Body

        #region Stock Ledger Mechanism Methods

        /// <summary>
        /// Uses only functionality entries whose address starts with "B" and that carry stock
        /// ledger entries. For each ledger entry with a non-empty Key, a line is produced when the
        /// row's value for that key is non-zero, the entry's condition holds, and barcodes are
        /// disabled for the row.
        /// </summary>
        public string StockLedgerQueryPreparationForImportsUpdate(List<ScreenLevelFunctionalityData> screenFunctionalityList, long transId, FTransDynamicData bodyData, FTransDynamicData headerData)
        {
            StringBuilder sb = new StringBuilder();
            List<ScreenLevelFunctionalityData> _bodyFTStockPostingList = screenFunctionalityList.Where(x => x.address.StartsWith("B") && x._screenLevelStockLedgerList.Count() > 0).ToList();
            if (_bodyFTStockPostingList != null && _bodyFTStockPostingList.Count() > 0)
            {
                for (int i = 0; i < _bodyFTStockPostingList.Count(); i++)
                {
                    if (_bodyFTStockPostingList[i]._screenLevelStockLedgerList.Count() > 0)
                    {
                        for (int j = 0; j < _bodyFTStockPostingList[i]._screenLevelStockLedgerList.Count(); j++)
                        {
                            if (!string.IsNullOrEmpty(_bodyFTStockPostingList[i]._screenLevelStockLedgerList[j].Key))
                            {
                                FTransDynamicData bd = bodyData;
                                if (bd != null)
                                {
                                    // A RowNo of 0 is written as row 1. For example, a row with
                                    // RowNo 0, a key value of 5, a passing condition and
                                    // IsBarcodeEnabled 0 yields one stock line with row number 1.
                                    int rowNo = bd.GetIntTValue(FCols.RowNo.ToString());
                                    if (rowNo == 0)
                                    {
                                        rowNo = 1;
                                    }
                                    bool par = false;
                                    decimal val = bd.GetDecimalTValue(_bodyFTStockPostingList[i]._screenLevelStockLedgerList[j].Key);
                                    // A zero quantity or amount under the ledger key skips the
                                    // condition check and adds no stock line.
                                    if (val == 0)
                                    {
                                        par = false;
                                    }
                                    else
                                    {
                                        par = _qh.ConditionCheckProcess(_bodyFTStockPostingList[i]._screenLevelStockLedgerList[j], bd);
                                    }
                                    if (par)
                                    {
                                        // Barcode-enabled rows, where IsBarcodeEnabled is
                                        // non-zero, get no stock ledger line from this method.
                                        if (bd.GetIntTValue(FCols.IsBarcodeEnabled.ToString()) == 0)
                                        {
                                            sb.AppendLine(_qh.WithoutBarcodeInventoryPreparation(_bodyFTStockPostingList[i]._screenLevelStockLedgerList[j], headerData, transId, bd, rowNo));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return sb.ToString();
        }
        #endregion Stock Ledger

        #endregion Save Mechanism
        #endregion

        #endregion Button Process Methods

        #endregion Public method
    }
}
