/*
 * Runs a sales-style return transaction screen: it validates and saves, updates, prints, cancels
 * and deletes vouchers, and adds body rows by barcode lookup against earlier transactions.
 * Pressing Enter in the barcode cell opens a modal grid of matching transaction lines. The chosen
 * line is copied into the body, and its source transaction id is kept in dupBarcodeTransIdList.
 * Saving then writes one script: the common transaction query, one FLinkedData row per distinct
 * kept id, and a current-stock update. Updating first reverses the old stock effect, then rewrites
 * the voucher and posts stock again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;

namespace BelveRel.ERPTransactions
{
    public class ERPDeliveryReturnsUC : ERPSalesMasterTransaction
    {
        /// <summary>
        /// Screen rules built in the constructor. The same list is passed to every validation,
        /// save, update and delete helper, so all of them see the same rules.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        /// <summary>
        /// The open duplicate-barcode dialog. It is set just before the dialog is shown so the OK
        /// handler, which only gets sender and event args, can read its grid and close it.
        /// </summary>
        ERPSRDuplicateBarcodesUC duplicateBarcodeUC;
        public ERPDeliveryReturnsUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            this.FMData = fmData;
            // The design's own rules come first and any rules already on _configData are appended
            // after them. A null config list simply adds nothing.
            screenFunctionalityList = new ERPDLRDesign(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
            // Starts empty for each screen instance. Ids picked in the barcode dialog build up
            // here until a save turns them into linked-data inserts.
            this.dupBarcodeTransIdList = new List<long>();
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        public override bool ValidTransaction()
        {
            // Checks run with short-circuit evaluation in a fixed order: base, financial accounts,
            // inventory postings, then pending set-off postings. The first failure stops the
            // chain, so later validations are not run.
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) &&
                _valHel.InventoryPostingsValidation(_configData,screenFunctionalityList) && _valHel.PendingSetoffPostingsValidation(_configData,screenFunctionalityList))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Always returns 1, whatever the outcome. Success shows only in the form being cleared,
        /// which happens only when SaveProcess reports success.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (this.SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }

        bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                // Success needs two things: an empty or null result from the save, and a positive
                // transaction id.
                if (string.IsNullOrEmpty(this.SavingTransaction(voucherMethod)) && _viewModel._transId>0)
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Warning, "Please check the entered values.");
                }
            }
            return false;
        }


        public override string SavingTransaction(int voucherMethod)
        {
            // The common header and body query is placed first in the script, ahead of the
            // linked-data inserts and the stock update built below.
            string mainQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            // If the id check fails, no script is run and null is returned.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.AppendLine(mainQuery);
                stringBuilder.AppendLine(PrepareFLinkedDataTableQuery(_viewModel._transId));
                stringBuilder.AppendLine(est.ERPFCurrentStockUpdationQuery(_viewModel._transId));
                // The whole script goes to the helper in one call along with the transaction id,
                // menu item and voucher method. The helper's string result is what SaveProcess
                // checks for emptiness.
                return new GetDataBaseResultHelper().TransactionSaveProcess(stringBuilder.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        string PrepareFLinkedDataTableQuery(long transId)
        {
            StringBuilder sb = new StringBuilder();
            // With no picked ids, an empty string comes back, so no linked-data statements are
            // added to the save script.
            if (this.dupBarcodeTransIdList != null && this.dupBarcodeTransIdList.Count > 0)
            {
                // Repeated picks of the same source transaction are collapsed first. For example,
                // ids [5, 5, 9] become [5, 9], and only two inserts are made.
                this.dupBarcodeTransIdList = dupBarcodeTransIdList.Distinct().ToList();
                for (int i = 0; i < this.dupBarcodeTransIdList.Count; i++)
                {
                    Dictionary<string, object> dict = new Dictionary<string, object>();
                    // Each insert pairs the current view-model transaction id with one picked
                    // source id.
                    dict.Add("TransId", _viewModel._transId);
                    dict.Add("LinkedId", this.dupBarcodeTransIdList[i]);
                    sb.AppendLine(new PrepareQueryHelper().PrepareInsertQuery(FTables.FLinkedData.ToString(), dict));
                }
            }
            return sb.ToString();
        }

        public override int UpdateTransaction()
        {
            if (this.UpdateProcess())
            {
                base.RefreshTransaction();
            }
            // Returns 0 in every case. A refresh happens only after a successful update.
            return 0;
        }

        bool UpdateProcess()
        {
            // Three conditions are checked in order: an edit id exists, the data validates, and
            // the edit helper allows the update. Only after all three pass is the user asked for a
            // reason.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow u = new FTransUpdateHelper().UpdateTransactionReasonProcess();
                // The update goes ahead only if a reason was picked and comments were entered.
                // Otherwise it returns false without a message.
                if (u.Reason > 0 && !string.IsNullOrEmpty(u.Comments))
                {
                    StringBuilder stringBuilder = new StringBuilder();
                    // The statement order matters. First the old quantities are taken back out of
                    // current stock, then the old stock-ledger rows are removed, then the voucher
                    // is rewritten, and last the stock is posted again from the new rows. Running
                    // the re-post before the reversal would count stock twice.
                    stringBuilder.AppendLine(est.ERPUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                    stringBuilder.AppendLine(est.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                    stringBuilder.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData,  _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, u));
                    stringBuilder.AppendLine(est.ERPFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));

                    string result = new GetDataBaseResultHelper().TransactionUpdateProcess(stringBuilder.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    if (string.IsNullOrEmpty(result))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);                        
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(CalroVio.Enums.MessageType.Warning, "Please check the entered values.");
                    }
                }
            }
            return false;
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                // Runs only after the base edit has loaded a voucher (edit id > 0). It restores
                // pending references in the header and body for that voucher.
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }

        public override int UpdatePrintTransaction()
        {
            if (this.UpdateProcess())
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                base.RefreshTransaction();
            }
            return 0;
        }
        public override bool PrintTransaction(int voucherMethod)
        {
            // The print step runs only if the save succeeded and the saved id, series and number
            // pass the pre-print check. The method returns true either way.
            if (this.SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
            }
            return true;
        }
        public override int CancelTransaction(bool showWindow)
        {
           base.CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            // The product barcode details table is passed as an extra table, so its rows are
            // removed along with the voucher.
            string[] extraTableId = new string[] { ProductionTables.FI_Trans_ERPProductBarcodeDetails.ToString() };
            // The helper gets the voucher number from the header, may show the delete window, and
            // sets the view-model transaction id through the out argument.
            V2DeleteTransWindow delWin = new FTransDeleteHelper().DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                // The stock reversal query is built before deletion so the current stock can be
                // corrected as part of the delete.
                string updateModQuery = new ERPCurrentStockHelper().ERPUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return new FTransDeleteHelper().DeleteMechanism(this, extraTableId, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()), screenFunctionalityList, updateModQuery, delWin, showWindow);
            }

            return 0;
        }

        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Only Enter in the barcode column starts a lookup, and only when a bin is
                // selected in the header (bin id > 0).
                if (columnData.ColumnName.Equals(FCols.BarCode.ToString()))
                {

                    if (_configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id > 0)
                    {
                        DuplicateBarcodeWindowProcess();
                    }
                    else
                    {
                        _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Please select Bin.");
                    }

                }
            }
            // Bill value and balance are recalculated on every key press that reaches this
            // handler, not only on Enter. The base handler runs after that.
            _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
            return base.TextBoxPreviewKeyDown(sender, columnData, rowData, e);
        }

        void DuplicateBarcodeWindowProcess()
        {
            // The stored procedure gets the whole header, including the scanned barcode and the
            // bin. If it returns no rows, the user is told the voucher is invalid.
            DataTable res = new LandevelTransProcess().GetResultBySP(ERPQueriesSP.CB_ERPTransactionPageMethodData.ToString(), _configData._headerData);
            if (res != null && res.Rows.Count > 0)
            {
                // The dialog is a fresh instance for each lookup. ShowDialog blocks until it
                // closes, and the using block then disposes it.
                using (ERPSRDuplicateBarcodesUC dupBarwin = new ERPSRDuplicateBarcodesUC())
                {
                    duplicateBarcodeUC = dupBarwin;
                    BFD bfdGrid = _fdh.GetBFD(FTabs.B1.ToString(), dupBarwin._configData);
                    new ERPSIBarcodeAddingProcess().BFDValuesFilling(res, bfdGrid, dupBarwin._configData);
                    dupBarwin.cwin._ButtonOkClickEvent += DupBarwin__ButtonOkClickEvent;
                    dupBarwin.cwin.ShowDialog();
                }
            }
            else
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Invalid voucher.");
            }
        }

        void DupBarwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (duplicateBarcodeUC != null)
            {
                BFD bfdGrid = _fdh.GetBFD(FTabs.B1.ToString(), duplicateBarcodeUC._configData);
                List<FTransDynamicData> deletionGridList = _dexph.GetBodyDataSource(bfdGrid).ToList();
                if (deletionGridList != null && deletionGridList.Count > 0)
                {
                    // Rows are picked through a Select check box, and exactly one must be ticked.
                    // Zero or several ticks bring up a message and leave the dialog open.
                    List<FTransDynamicData> selectedRowData = deletionGridList.Where(x => x.GetBooleanTValue(UnHoldEnum.Select.ToString())).ToList();
                    if (selectedRowData.Count == 1)
                    {
                        BFD bfdBody = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                        // Because exactly one row is selected, this loop runs once, so index i and
                        // index 0 refer to the same row.
                        for (int i = 0; i < selectedRowData.Count; i++)
                        {
                            // The source transaction id is recorded here. When the voucher is
                            // saved it becomes an FLinkedData row.
                            this.dupBarcodeTransIdList.Add(selectedRowData[0].GetLongTValue("TransId"));
                            FTransDynamicData newRowData;
                            // The new row starts from the default values of the dialog grid's
                            // column dictionary. Columns the selected row carries are then copied
                            // over the defaults. Remarks is added even if the defaults lack it,
                            // and other unknown columns are dropped.
                            newRowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfdGrid)));
                            for (int j = 0; j < selectedRowData[i]._MyDict.Count; j++)
                            {
                                string colName = selectedRowData[i]._MyDict.ElementAt(j).Key;
                                if (newRowData._MyDict.ContainsKey(colName))
                                {
                                    newRowData.AssignKeyValue(colName, selectedRowData[i].GetTValue(colName));
                                }
                                else if (colName.Equals(FCols.Remarks.ToString()))
                                {
                                    newRowData.AddMemberToDict(colName, FDataTypes.String.ToString(), selectedRowData[i].GetTValue(colName));
                                }
                            }

                            // The quantity is written back as its decimal value, so the column
                            // holds a decimal before the calculations run.
                            newRowData.AssignKeyValue(FCols.Quantity.ToString(), newRowData.GetDecimalTValue(FCols.Quantity.ToString()));
                            // The source id is also kept on the row itself as DBTransId.
                            newRowData.AddMemberToDict("DBTransId", FDataTypes.Long.ToString(), selectedRowData[0].GetLongTValue("TransId"));

                            new ERPCalculationHelper().ERPCalculations(newRowData, _configData._headerData, false, false, true, false, bfdGrid);

                            _dexph.AddItemsToSource(bfdBody, newRowData);
                            // The body totals before round-off are computed first and the bill
                            // value after that, with the new row already added.
                            _erpCalHelper.CalculateBVBfrRoundoff(bfdBody, _configData);
                            _erpCalHelper.CalculateBV(_configData);
                            // Customer details are copied into the header only when the source
                            // line has a customer. Otherwise the header's current customer stays
                            // as it is.
                            if (selectedRowData[0].GetLongTValue(FCols.CustomerId.ToString()) > 0)
                            {
                                _configData._headerData.AssignKeyValue(FCols.CustomerId.ToString(), selectedRowData[0].GetIntTValue(FCols.CustomerId.ToString()));
                                _configData._headerData.AssignKeyValue(ERPTransCols.CustName.ToString(), selectedRowData[0].GetStringTValue(ERPTransCols.CustName.ToString()));
                                _configData._headerData.AssignKeyValue(ERPTransCols.CustMobileNo.ToString(), selectedRowData[0].GetStringTValue(ERPTransCols.CustMobileNo.ToString()));
                                _configData._headerData.AssignKeyValue(ERPTransCols.CustEmail.ToString(), selectedRowData[0].GetStringTValue(ERPTransCols.CustEmail.ToString()));
                                _configData._headerData.AssignKeyValue(ERPTransCols.CustAddress1.ToString(), selectedRowData[0].GetStringTValue(ERPTransCols.CustAddress1.ToString()));
                                _configData._headerData.AssignKeyValue(ERPTransCols.CustAddress2.ToString(), selectedRowData[0].GetStringTValue(ERPTransCols.CustAddress2.ToString()));
                                _configData._headerData.AssignKeyValue(ERPTransCols.CustAddress3.ToString(), selectedRowData[0].GetStringTValue(ERPTransCols.CustAddress3.ToString()));
                                _configData._headerData.AssignKeyValue(ERPTransCols.CustGSTN.ToString(), selectedRowData[0].GetStringTValue(ERPTransCols.CustGSTN.ToString()));
                            }

                        }
                        duplicateBarcodeUC.cwin.Close();
                        // Clearing the header barcode leaves the field empty for the next scan
                        // once the dialog has closed.
                        _configData._headerData.AssignKeyValue(FCols.BarCode.ToString(), string.Empty);
                    }
                    else
                    {
                        _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Please select one product.");
                    }
                }
            }

        }

    }
}
