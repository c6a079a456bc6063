/*
 * Screen logic for cancelling a job-card booking in the auto module, built on
 * AutoMasterTransaction. The user enters an invoice number and presses the header Fill button. A
 * stored procedure then fills the body grid and also copies its columns into the header, including
 * the job card and the account. The customer details and balance are then looked up. Saving,
 * printing, updating, cancelling and deleting follow the validate, save or update, then message
 * pattern, with the combined screen functionality list passed to each. Editing adds a lookup of
 * the job card number.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PelbeRio.Transactions
{

    public class Auto_JobcardBookingCancellationUC : AutoMasterTransaction
    {
        /// <summary>
        /// The design's functionality entries come first, followed by the configured ones.
        /// Validation, the save and update queries, cancel, delete and edit all use this list.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;
        /// <summary>
        /// After a fill finds an account id above 0, this helper loads the customer details and
        /// balance.
        /// </summary>
        AutoProcessHelper _ah;
        #region Constructor        
        public Auto_JobcardBookingCancellationUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            Auto_JobcardBookingCancellationDesignUC dc = new Auto_JobcardBookingCancellationDesignUC(this);
            screenFunctionalityList = dc.Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        #endregion
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        /// <summary>
        /// The &amp;&amp; chain stops at the first failing check. The later validations run only
        /// when the base validation and every earlier one return true.
        /// </summary>
        public override bool ValidTransaction()
        {
            bool validTransaction = false;
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList) )
            {
                validTransaction = true;
            }
            return validTransaction;
        }

        /// <summary>
        /// Matches header columns by the letter "H", taken from the Header enum name. Only the
        /// column named AutoTransCols.Fill starts the invoice fill. The base ButtonProcess is
        /// always called afterwards.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith(FTabs.Header.ToString().Substring(0, 1)))
                {
                    if (columnData.ColumnName == AutoTransCols.Fill.ToString())
                    {
                        JobcarNoFillProcessforCancellation();
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Empties the body first. This means that a missing invoice number, or a stored procedure
        /// that returns no rows, leaves the grid empty and only shows a warning.
        /// </summary>
        private void JobcarNoFillProcessforCancellation()
        {
            var BFD = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
            _dexph.ClearBodyDataSource(BFD, _configData._editTransDetails._EditTransId);


            if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(AutoTransCols.InvoiceNo.ToString())))
            {
                string invoiceNo = _configData._headerData.GetStringTValue(AutoTransCols.InvoiceNo.ToString());                      
                if (invoiceNo != null && !string.IsNullOrEmpty(invoiceNo))
                {                  
                                
                    // The stored procedure takes the whole header data, not only the invoice
                    // number. Each row it returns becomes one body row.
                    DataTable dt = new LandevelTransProcess().GetResultBySP(SPName.Sp_FillJobCardingByInvoiceForCancellation.ToString(), _configData._headerData);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int row = 0; row < dt.Rows.Count; row++)
                        {
                            FTransDynamicData bodyData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(BFD)));
                            for (int col = 0; col < dt.Columns.Count; col++)
                            {
                                // Any exception raised while copying one column is caught and
                                // ignored, and the loop goes on to the next column. Every column
                                // value is written both to the new body row and to the header.
                                try
                                {
                                    CommonMstData cData = new CommonMstData();
                                    // The JobcardId header value is always built from row 0's
                                    // JobcardTransId and JobcardId. TryParse gives id 0 when the
                                    // text does not parse. With several rows, the header keeps row
                                    // 0's job card but the other header columns hold the values of
                                    // the last row copied.
                                    long.TryParse(dt.Rows[0]["JobcardTransId"].ToString(), out long transId);
                                    cData.Id = transId;
                                    cData.Name = dt.Rows[0]["JobcardId"].ToString();
                                    string colName = dt.Columns[col].ColumnName;
                                    _configData._headerData.AssignKeyValue(colName, dt.Rows[row][colName]);
                                    bodyData.AssignKeyValue(colName, dt.Rows[row][colName]);
                                    _configData._headerData.AssignKeyValue(AutoTransCols.JobcardId.ToString(), cData);
                                    
                                }
                                catch (Exception)
                                {
                                }
                            }
                            _dexph.AddItemsToSource(BFD, bodyData);                           
                        }
                        // AccountId is read after the loop, so it is the value that the
                        // procedure's columns last wrote into the header. If the id is 0 or below,
                        // the customer lookups are skipped.
                        long accountId = _configData._headerData.GetCMDTValue(AutoTransCols.AccountId.ToString()).Id;
                        if (accountId > 0)
                        {
                            _ah.GetCustomerDetailsForSelectedVehicle(accountId, _configData._headerData, false);
                            _ah.GetCustomerBalance(_configData, accountId);
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Warning, "Invalid Invoice No or invoice already returned.");
                    }
                }   
            }
            else
            {
                _msgh.MessageBox(MessageType.Warning, "Please enter Invoice No.");
            }
        }

        /// <summary>
        /// Returns 1 in every case. The form is cleared only after a successful SaveProcess.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {               
                TransClearProcess();
            }
            return 1;
        }
        public override string SavingTransaction(int voucherMethod)
        {
            string transCommonQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);           
            return SaveMechanism(transCommonQuery, voucherMethod);
        }
        /// <summary>
        /// Returns null when _fdh rejects the current transaction id, without attempting a save.
        /// Otherwise it returns the save helper's result, where an empty string means success.
        /// </summary>
        private string SaveMechanism(string query, int voucherMethod)
        {          
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(query);
                return new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }      
        /// <summary>
        /// Only an empty string counts as success. Both a null result and any error text show the
        /// same error message and return false.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {           
            if (ValidTransaction())
            {
                string msg = string.Empty;
                msg = SavingTransaction(voucherMethod);
                if (msg != null && string.IsNullOrEmpty(msg))
                {
                  
                    _viewModel.UpdateRRP(_configData);
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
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
        /// Save must succeed and the id, series and voucher number must pass
        /// CheckTransIdBeforePrint before anything is printed and the form cleared. The method
        /// always returns true.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {  
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                LandevelTransPrintProcess pp = new LandevelTransPrintProcess();
                pp.PrintTransactionProcess(FMData, _configData, (int)FTransPrintType.Auto);
                TransClearProcess();
            }
            return true;
        }
        public override void PrintDesignTransaction()
        {            
            base.PrintDesignTransaction();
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
        /// Needs an edit id above 0, a valid transaction and a passing pre-update check. It then
        /// asks for a reason and comments. If the reason is 0 or the comments are empty, it returns
        /// false and shows no message.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {                
                FTransUpdateHelper uh = new FTransUpdateHelper();
                V2UpdateTransWindow updateWin = uh.UpdateTransactionReasonProcess();
                if (updateWin.Reason > 0 && !string.IsNullOrEmpty(updateWin.Comments))
                {
                    string query = new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateWin);
                    // An empty result means the update succeeded and shows the after-update
                    // message. Any returned text shows the error message.
                    string result = new GetDataBaseResultHelper().TransactionUpdateProcess(query, _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    if (string.IsNullOrEmpty(result))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                    }
                    
                }
            }
            return false;
        }

        /// <summary>
        /// Prints only after a successful update, then refreshes. Like UpdateTransaction, it
        /// returns 0 in every case.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                LandevelTransPrintProcess pp = new LandevelTransPrintProcess();
                pp.PrintTransactionProcess(FMData, _configData, (int)FTransPrintType.Auto);
                RefreshTransaction();
            }
            return 0;
        }
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);           
            return 0;
        }
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);            
            return 0;
        }        

        public override bool ValidateEditTranaction(long editTransId)
        {
            return base.ValidateEditTranaction(editTransId);
        }

        /// <summary>
        /// After the base edit and the pending-id fill, this adds the job card number for display,
        /// which the cancellation screen otherwise would not have.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {            
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);


                // The saved JobcardId master is read from the header. Its Id is used as the
                // TransId to look up the job card number.
                CommonMstData jcMst = _configData._headerData.GetCMDTValue(AutoTransCols.JobcardId.ToString());

                if (jcMst.Id > 0)
                {
                    // The string form of the job card master is copied into JBInvoiceNo before its
                    // Name is replaced below.
                    _configData._headerData.AssignKeyValue(AutoTransCols.JBInvoiceNo.ToString(), jcMst.ToString());


                    string query = "select JobcardNo from dbo.FI_Trans_Auto_JobcardNo where TransId =" + jcMst.Id.ToString();

                    // An empty or missing result leaves the master's Name as it was, and nothing
                    // is written back to the header.
                    string jCardNo = new GetDataBaseResultHelper().GetResultFromDB(query);
                    if (!string.IsNullOrEmpty(jCardNo))
                    {
                        jcMst.Name = jCardNo;                        
                        _configData._headerData.AssignKeyValue(AutoTransCols.JobcardId.ToString(), jcMst);
                    }
                }
            }
        }

    }
}
