/*
 * Runs a sales-order screen by adding its own functionality list to the shared sales master
 * transaction and routing save, update, print, cancel, delete and edit through that list. The
 * constructor builds the list from ERPSODesign and appends any entries already held in
 * _configData. Every later step passes this combined list to validation, query building or
 * pending-id filling. Save and print both go through SaveProcess, which validates, saves and shows
 * the post-save message, and the screen is cleared after a successful run. An update needs an edit
 * id, a passing pre-update check, and a reason with comments before its query is sent.
 */
using CalroVio.Enums;
using ZenviRex.Helpers;
using GarbeVik;
using FI_SessionLib;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

using System.Windows;
using System.Windows.Controls;


namespace BelveRel.ERPTransactions
{
    public class ERPSalesOrdersUC : ERPSalesMasterTransaction
    {
        /// <summary>
        /// Holds the combined design and configured functionality entries. It is built once in the
        /// constructor and passed to every validation, query and pending-id step below.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public ERPSalesOrdersUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // The design entries come first, and the configured entries from _configData are
            // appended after them, so the list holds both sets.
            screenFunctionalityList = new ERPSODesign(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }

            // Setting KeyboardNavigationMode.None on the tab control stops the Tab key from moving
            // focus within that container.
            System.Windows.Input.KeyboardNavigation.SetTabNavigation(_configData.tabControl, System.Windows.Input.KeyboardNavigationMode.None);
        }

        #region Initial Loading
       
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        #endregion

        #region Transaction Activities

        public override bool ValidTransaction()
        {
            // All four checks must pass. Because && short-circuits, a failing base check skips the
            // financial, inventory and pending-setoff validations.
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData,screenFunctionalityList) && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }

            return false;
        }       

    
       
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {                          
                TransClearProcess();
            }
           
            // Returns 1 whether or not the save succeeded, so success shows only as the cleared
            // screen.
            return 1;
        }

        
        bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                // A null or empty result from SavingTransaction counts as success only when
                // _transId is also positive. Otherwise the generic message is shown and false is
                // returned.
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)) == true && _viewModel._transId > 0)
                {                    
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData,FMData, voucherMethod);
                   
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Overrided,"Please check the entered values.");
                }

            }
            return false;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            // The common query is built before the id check, so it is prepared even when the check
            // fails and null is returned.
            string str = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            // When CheckTransId fails, null is returned. SaveProcess treats null like an empty
            // result, so its positive _transId test then decides the outcome.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(str);

                return new BelveLin.Helpers.GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        bool UpdateProcess()
        {
            // An update needs an existing edit id. When the id is 0 or below, validation is
            // skipped and false is returned.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction())
            {
                if (new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId,_configData._editTransDetails.EditCatogery))
                {
                    V2UpdateTransWindow pData = _fth.UpdateTransactionReasonProcess();
                    // Needs both a positive reason and non-empty comments. If either is missing,
                    // the method ends with false and shows no message.
                    if (pData.Reason > 0 && !string.IsNullOrEmpty(pData.Comments))
                    {
                        string str = new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, pData);
                        string result = new BelveLin.Helpers.GetDataBaseResultHelper().TransactionUpdateProcess(str, _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                        if (string.IsNullOrEmpty(result))
                        {
                            _viewModel.GetMsgAfterUpdate(_configData, FMData);
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Overrided,"Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }

        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())           
            {
               // Printing runs only after a successful update, and the screen is then refreshed
               // instead of cleared.
               new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }        

        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                // The saved id, series and number are checked again before printing. If this check
                // fails, nothing is printed and the screen is not cleared.
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess fp;
                    fp = new LandevelTransPrintProcess();
                    fp.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }  
            }
            
            // Returns true whatever the outcome of the save and print.
            return true;
        }

        public override int CancelTransaction(bool showWindow)
        {
            // The result of CancelTransactionProcess is not used, and this method returns 0.
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
           return DeleteTransactionProcess(screenFunctionalityList,showWindow);
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {               
                // Runs after the base edit, and fills header and body pending ids only when an
                // edit id greater than 0 is set.
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
            
            return;
        }
        #endregion
    }
}
