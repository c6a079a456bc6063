/*
 * Screen logic for an auto-module transaction that estimates an insurance company's claim, built
 * on AutoMasterTransaction. The constructor combines the design's functionality list with the
 * configured one, and save, update, cancel, delete and edit all pass that list on. A header button
 * fills the body grid from a database query. Saving and printing go through SaveProcess, which
 * validates, saves and reports. Updating goes through UpdateProcess, which also asks the user for
 * a reason.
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

    public class Auto_InsuranceCompanyEstimationUC : AutoMasterTransaction
    {
        /// <summary>
        /// Every validation, save query, update query, cancel and delete call receives this list.
        /// The design's own entries come first, and the entries from the configuration are added
        /// after them.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;
        #region Constructor        
        public Auto_InsuranceCompanyEstimationUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            Auto_InsuranceCompanyEstimationDesignUC dc = new Auto_InsuranceCompanyEstimationDesignUC(this);
            screenFunctionalityList = dc.Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // Turns off Tab-key navigation between the tabs of the configured tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        #endregion
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }
        /// <summary>
        /// The checks are joined with &amp;&amp;, so they stop at the first one that fails. For
        /// example, if the financial accounts check fails, the inventory and pending set-off checks
        /// are never run.
        /// </summary>
        public override bool ValidTransaction()
        {
            bool validTransaction = false;
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            {
                validTransaction = true;
            }
            return validTransaction;
        }       
        /// <summary>
        /// Returns 1 whether or not the save succeeded. The form is cleared only when SaveProcess
        /// reports success.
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
        /// Returns null when _fdh rejects the current transaction id. Otherwise it returns the
        /// string from TransactionSaveProcess, where an empty string means success. The
        /// StringBuilder only adds a trailing newline to the query.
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
        /// The result falls into three cases. Null makes the method return false with no message.
        /// An empty string runs UpdateRRP and the after-save message, then returns true. Any other
        /// text shows an error and returns false.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {           
            if (ValidTransaction())
            {
                string msg = string.Empty;
                msg = SavingTransaction(voucherMethod);
                if (msg == null)
                {
                    return false;
                }
                else if (string.IsNullOrEmpty(msg))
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
        /// Header columns are recognised by the first letter of the Header enum name, "H", so an
        /// address such as "H0" matches. The base ButtonProcess runs after the fill in every case.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith(FTabs.Header.ToString().Substring(0, 1)))
                {
                    if (columnData.ColumnName == "GetWCData")
                    {
                        JobcardINoviceWCData(rowData);
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        
        /// <summary>
        /// Empties the body grid, then adds one new body row for each result row. Each new row
        /// starts from the body's default values, and every result column is copied in by name.
        /// Because of that, the query aliases (ProductId, JobcardTransId, RNo, WCVehicleId, Qty,
        /// Rate, DiscRate, Disc) must match the body column names. An empty or null result leaves
        /// the body empty.
        /// </summary>
        private void JobcardINoviceWCData(FTransDynamicData rowData) 
        {
            var BFD = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
            _dexph.ClearBodyDataSource(BFD, _configData._editTransDetails._EditTransId);
            // Keeps only spares issues whose IssueTypeId equals the numeric value of
            // MstIdsEnum.WCBilling, on vouchers from the listed menu items. It drops any TransId
            // that already appears as a LinkedId in FLinkedData.
            string query = @"  Select 
  b.ProductId as ProductId,
 a.TransId as JobcardTransId, 
 a.RNo as RNo,
 sh.VehicleId  as WCVehicleId,
 b.Qty as Qty ,
 b.Rate as Rate,
 b.DiscRate as DiscRate,
 b.Disc as Disc
 From voucher v
 join.FI_Trans_Auto_SparesIssueTypeInfo a on v.TransId =a.TransId
 Join dbo.FProducts b ON v.TransId = b.TransId and a.RNo =b.RNo
 Join dbo.FI_Trans_Auto_ServiceHeader h ON a.TransId = h.TransId
 left join dbo.FI_Trans_Auto_ServiceHeader sh on h.TransId = sh.TransId
 Where a.IssueTypeId = " + Convert.ToInt64(MstIdsEnum.WCBilling).ToString() + @" and v.MenuItemId in (select MenuItemId from dbo.GetMenuItemIds('2961'))
  and a.TransId not in (select LinkedId from dbo.FLinkedData)";
            GetDataBaseResultHelper sqlData = new GetDataBaseResultHelper();
            DataTable dt = sqlData.GetDataTableByQuery(query);
            if ( dt != null && dt.Rows.Count >0) 
            {
                for (int row = 0; row < dt.Rows.Count; row++)
                {
                    FTransDynamicData bodyData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(BFD)));
                    for (int col = 0; col < dt.Columns.Count; col++)
                    {                      
                        string colName = dt.Columns[col].ColumnName;
                        bodyData.AssignKeyValue(colName, dt.Rows[row][colName]);                       
                    }
                    _dexph.AddItemsToSource(BFD, bodyData);
                }
            }
        }

        /// <summary>
        /// Prints only after a successful save and after CheckTransIdBeforePrint accepts the new
        /// id, series and voucher number. Printing is followed by clearing the form. The method
        /// returns true even when nothing was printed.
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
        /// Runs only for an existing transaction (edit id above 0) that passes validation and the
        /// pre-update check. The user must then give a reason above 0 and non-empty comments in the
        /// update window. If either is missing, the method returns false without a message.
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

                    // An empty result means the update succeeded. Any text returned is treated as
                    // a failure and shows the error message.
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
        /// Works like UpdateTransaction but prints before refreshing. Both methods return 0
        /// whatever the outcome.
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
        /// The base class loads the transaction first. After that, and only when an edit id is set,
        /// the pending ids for the header and body are filled using the combined functionality
        /// list.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {                
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);                
            }
        }
    }
}
