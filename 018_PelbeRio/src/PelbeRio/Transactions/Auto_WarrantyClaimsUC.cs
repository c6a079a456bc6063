/*
 * Runs the warranty claims transaction screen on AutoMasterTransaction. Its GetWCData header
 * button loads job card product lines into the BalAccounts grid from one SQL query.
 * JobcardINoviceWCData clears that grid, then adds one row per result, copying each column into a
 * row built from the grid's default dictionary. Because of that copy, the query's column aliases
 * act as the grid's keys. Save, print, update, cancel, delete and edit follow the
 * validate-then-helper flow of the receipt screens. Two differences: a successful save here does
 * not update RRP, and updating sends only the update query.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using ZenviRex;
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
    public class Auto_WarrantyClaimsUC : AutoMasterTransaction
    {
        #region Constructor

        /// <summary>
        /// Functionality entries built in the constructor and passed to validation, saving,
        /// updating, cancelling, deleting and editing.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public Auto_WarrantyClaimsUC(FusilMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;

            // The design control's entries come first; a non-null list already held in _configData
            // is appended after them.
            screenFunctionalityList = new Auto_WarrantyClaimsDesignUC(this).Functionality(_configData);

            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }

            // KeyboardNavigationMode.None keeps the Tab key from moving focus within the tab
            // control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        #endregion


        /// <summary>
        /// Whenever tranaction loaded. This event raises.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }


        /// <summary>
        /// Transaction validations
        /// </summary>
        /// <returns></returns>
        public override bool ValidTransaction()
        {
            // The checks short-circuit in this order: base, financial accounts, inventory
            // postings, pending set-off postings. The first false ends validation.
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) 
                && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Saving and clear the transaction
        /// </summary>
        /// <param name="voucherMethod"></param>
        /// <returns></returns>
        public override int SaveTransaction(int voucherMethod)
        {
            // The form is cleared only after a successful save; a failed save keeps the entries.
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            // The result is 1 whether or not saving succeeded.
            return 1;
        }

        /// <summary>
        /// Actual saving code
        /// </summary>
        /// <returns></returns>
        public override string SavingTransaction(int voucherMethod)
        {
            // The save query comes from the view model, built from the current screen data and the
            // functionality list.
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            return SaveMechanism(query, voucherMethod);
        }

        private string SaveMechanism(string query, int voucherMethod)
        {
            // A transaction id rejected by CheckTransId gives null. SaveProcess reads null as
            // failure without an error box.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sbQuery = new StringBuilder();
                sbQuery.AppendLine(query);

                // TransactionSaveProcess returns an empty string on success; other text is shown
                // as an error.
                return new GetDataBaseResultHelper().TransactionSaveProcess(sbQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            else
            {
                return null;
            }
        }

        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string returnValue = string.Empty;

                returnValue = SavingTransaction(voucherMethod);
                // Success needs a non-null, empty result: null returns false silently, and
                // non-empty text shows the error below.
                if (returnValue != null && string.IsNullOrEmpty(returnValue))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(this._configData, this.FMData, voucherMethod);

                    return true;
                }
                else if (!string.IsNullOrEmpty(returnValue))
                {
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }
            }

            return false;
        }

        /// <summary>
        /// Button Event Method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="columnData"></param>
        /// <param name="rowData"></param>
        /// <returns></returns>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // With a null column, only the base handler runs.
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {                
                    // Only the header-level GetWCData button loads job card data;
                    // base.ButtonProcess runs afterwards in every case.
                    if (columnData.ColumnName == AutoTransCols.GetWCData.ToString())
                    {
                        JobcardINoviceWCData(rowData);
                    }
                }
            }

            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Replaces the contents of the BalAccounts grid with job card lines read from the
        /// database.
        /// </summary>
        void JobcardINoviceWCData(FTransDynamicData rowData)
        {
            // The target grid is the BalAccounts tab, looked up through _dexph, not the Body tab.
            BFD bod = _dexph.GetBFD(FTabs.BalAccounts.ToString(), _configData);
            // Existing rows are cleared first, with the edit transaction id passed along. A second
            // click therefore reloads the grid rather than adding to it.
            _dexph.ClearBodyDataSource(bod, _configData._editTransDetails._EditTransId);

            // The issue-type filter is the numeric value of MstIdsEnum.LPO, written into the query
            // text as a number.
            var IssueTypeId = Convert.ToInt64(MstIdsEnum.LPO);
            // Selects product, job card id and row number, vehicle, quantity, rate and discount
            // fields for vouchers under the menu items that dbo.GetMenuItemIds returns for the
            // NoviceJobcard id. It excludes job cards whose TransId appears as a LinkedId in
            // FLinkedData. It also excludes rows whose RNo is already claimed in
            // FI_Trans_Auto_WarrantyClaims for that job card.
            string qyJobcardFewInfo = @"
Select 
 p.ProductId as ProductId,
 b.TransId as JobcardTransId, 
 b.RNo as JIRNo, 
 h.VehicleId  as WCVehicleId,
 p.Qty as Qty ,
 p.Rate as Rate,
 p.DiscRate as DiscRate,
 p.Disc as Disc
 From voucher v 
 join dbo.FProducts p on v.TransId = p.TransId 
 Join dbo.FI_Trans_Auto_Products b ON p.TransId = b.TransId  and P.RNo = B.RNo
 Join dbo.FI_Trans_Auto_ServiceHeader h ON v.TransId = h.TransId
 Where b.IssueTypeId = " + IssueTypeId.ToString() + " and v.MenuItemId in (select MenuItemId from dbo.GetMenuItemIds('" + Convert.ToInt32(CalroVio.Enums.MenuItemId.NoviceJobcard).ToString() + "'))and b.TransId not in (select LinkedId from dbo.FLinkedData)\r\n and b.RNo not in (select wc.JIRNo from dbo.FI_Trans_Auto_WarrantyClaims wc where wc.JBInvoiceNo =b.TransId)";

            DataTable dtJobcardInfo = new GetDataBaseResultHelper().GetDataTableByQuery(qyJobcardFewInfo);

            // A null table or zero rows adds nothing, leaving the grid empty after the clear
            // above.
            if (dtJobcardInfo != null && dtJobcardInfo.Rows.Count > 0)
            {
                for (int i = 0; i < dtJobcardInfo.Rows.Count; i++)
                {
                    // Each new row starts from the grid's default dictionary, so keys the query
                    // does not return keep their defaults.
                    FTransDynamicData bodRow = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bod)));

                    for (int j = 0; j < dtJobcardInfo.Columns.Count; j++)
                    {
                        string ColumnName = dtJobcardInfo.Columns[j].ColumnName;

                        // Values are copied by column name. The query returns 8 columns, so each
                        // row gets 8 keys set (ProductId, JobcardTransId, JIRNo, WCVehicleId, Qty,
                        // Rate, DiscRate, Disc).
                        bodRow.AssignKeyValue(ColumnName, dtJobcardInfo.Rows[i][ColumnName]);
                    }

                    // Rows are added in the order the query returns them.
                    _dexph.AddItemsToSource(bod, bodRow);
                }
            }
        }

        /// <summary>
        /// Print after saving code
        /// </summary>
        /// <param name="voucherMethod"></param>
        /// <returns></returns>
        public override bool PrintTransaction(int voucherMethod)
        {
            // Printing needs a successful save and a passing transaction-id, series and
            // voucher-number check. A failed save skips the check.
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                FusilTransPrintProcess printProcess = new FusilTransPrintProcess();
                printProcess.PrintTransactionProcess(FMData, _configData, (int)PrintMethod.Print);

                // Clearing follows the print, so _configData is reset only after the print has
                // read it.
                TransClearProcess();
            }
            // Returns true even when nothing was saved or printed.
            return true;
        }

        /// <summary>
        /// This Method is used for Printing the Tranasction.
        /// </summary>
        public override void PrintDesignTransaction()
        {
            base.PrintDesignTransaction();
        }


        #region Update Operation

        /// <summary>
        /// Update The Transaction
        /// </summary>
        public override int UpdateTransaction()
        {
            // The screen is refreshed only after a successful update; the result is 0 either way.
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        private bool UpdateProcess()
        {
            // An update needs an opened transaction with an edit id above zero that also passes
            // ValidTransaction.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction())
            {
                FTransUpdateHelper fUpdateHelper = new FTransUpdateHelper();

                if (new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                {
                    // The update is sent only with a reason above zero and non-empty comments.
                    // Otherwise false is returned without a message.
                    V2UpdateTransWindow updateReasonWindow = fUpdateHelper.UpdateTransactionReasonProcess();

                    if (updateReasonWindow.Reason > 0 && !string.IsNullOrEmpty(updateReasonWindow.Comments))
                    {
                        string query = new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateReasonWindow);

                        // An empty result from TransactionUpdateProcess means success; any text
                        // shows the error box.
                        if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(query, _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                        {
                            _viewModel.GetMsgAfterUpdate(this._configData, this.FMData);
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

        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                FusilTransPrintProcess printProcess = new FusilTransPrintProcess();
                printProcess.PrintTransactionProcess(FMData, _configData, (int)PrintMethod.Print);

                RefreshTransaction();
            }

            return 0;
        }

        #endregion

        #region Cancel & Delete Operation
        /// <summary>
        /// Cancel the transaction
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            // Cancellation goes to the base class with this screen's functionality list, and 0 is
            // always returned.
            CancelTransactionProcess(screenFunctionalityList, showWindow);

            return 0;
        }

        /// <summary>
        /// Delete the Transaction
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);

            return 0;
        }
        #endregion


        #region Edit Operation

        /// <summary>
        /// validate the Transaction before edit 
        /// </summary>
        public override bool ValidateEditTranaction(long editTransId)
        {
            return base.ValidateEditTranaction(editTransId);
        }

        /// <summary>
        /// Edit the Transaction
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);

            // Pending ids for header and body are filled only when an edit transaction id above
            // zero is set.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion
    }
}
