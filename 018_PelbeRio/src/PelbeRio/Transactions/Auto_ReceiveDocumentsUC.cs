/*
 * Runs a transaction screen built on AutoMasterTransaction. The constructor combines the design
 * class's functionality rules with any configured ones, and the validate, save, update, cancel,
 * delete and edit-fill calls all pass that combined list to shared helpers. Saving validates
 * first, builds one query through the view model, and sends it to the database helper only if the
 * current transaction id passes CheckTransId; an empty result string means success. Print and
 * update-print reuse the save and update paths and print only after they succeed. A header button
 * named GetWCData replaces the body grid rows with rows read by a fixed query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows;
using System.Windows.Input;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_SessionLib.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;

namespace PelbeRio.Transactions
{
    public partial class Auto_ReceiveDocumentsUC
    {
        #region Private Variables
        /// <summary>
        /// Functionality rules for this screen: the design class's list, with the configuration's
        /// list appended in the constructor. It is passed unchanged to validation, save-query
        /// building, update, cancel, delete and edit-fill helpers.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;

        #endregion
    }

    /// <summary>
    /// Auto_ReceiveDocumentsUC
    /// </summary>
    public partial class Auto_ReceiveDocumentsUC : AutoMasterTransaction
    {
        #region Constructor

        /// <summary>
        /// Auto_ReceiveDocumentsUC
        /// </summary>
        public Auto_ReceiveDocumentsUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // The design class supplies the base list and the configured entries are appended
            // after it, so the design rules come first in the list the helpers receive.
            screenFunctionalityList = new Auto_ReceiveDocumentsDesignUC(this).Functionality(_configData);
            // A null configured list is skipped, because AddRange throws on a null argument.
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // With TabNavigation set to None, the Tab key does not move focus within the tab
            // control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        #endregion

        #region Events
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }
        #endregion

        #region Validation
        public override bool ValidTransaction()
        {
            // The checks short-circuit in order: base checks, then financial accounts, inventory
            // postings, then pending set-offs. The first one that returns false stops the rest
            // from running.
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) &&
                _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }
            return false;
        }
        #endregion

        #region Save
        /// <summary>
        /// Returns 1 whether or not the save succeeded. The form is cleared only after a successful
        /// save.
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
            var query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            return SaveMechanism(query, voucherMethod);
        }
        /// <summary>
        /// Returns null when CheckTransId rejects the current transaction id, and in that case
        /// nothing is sent to the database. Otherwise it returns the helper's result string, which
        /// SaveProcess treats as success only when it is empty.
        /// </summary>
        private string SaveMechanism(string query, int voucherMethod)
        {
            if (_fdh.CheckTransId((_viewModel._transId)))
            {
                // AppendLine adds a line break, so the text sent is the query followed by a
                // newline.
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(query);
                var rslt = new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId,
                  FMData.MenuItemId, voucherMethod);
                return rslt;
            }
            return null;
        }

        /// <summary>
        /// There are three outcomes. An empty result refreshes RRP data, shows the after-save
        /// message and returns true. A null result from a rejected transaction id returns false
        /// with no message. Any other non-empty text shows the error message and returns false. A
        /// failed ValidTransaction also returns false without calling the database.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                var rslt = string.Empty;
                rslt = SavingTransaction(voucherMethod);
                // This condition holds only for the empty string, because null is excluded first.
                if (rslt != null && string.IsNullOrEmpty(rslt))
                {
                    _viewModel.UpdateRRP(_configData);
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else if (!string.IsNullOrEmpty(rslt))
                {
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }
            }
            return false;
        }
        #endregion

        #region Grid-Process
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData,
            FTransDynamicData rowData)
        {
            // The column address must start with "H" and the column name must be GetWCData. A null
            // columnData skips the check. The base button handling runs afterwards in every case.
            if (columnData != null && columnData.Address.StartsWith("H") && columnData.ColumnName == "GetWCData")
            {
                JobcardINoviceWCData(rowData);
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        #endregion

        #region JobcardINovice
        /// <summary>
        /// rowData is not used. The body grid's data source is cleared first, passing the edit
        /// transaction id, and each row from the query is then added as a new body row. The result
        /// replaces the grid instead of adding to it.
        /// </summary>
        private void JobcardINoviceWCData(FTransDynamicData rowData)
        {
            BFD bfd = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
            _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
            // Selects issue lines of the WC issue type whose voucher menu item is in the list from
            // GetMenuItemIds. It leaves out any transaction whose id appears as a LinkedId in
            // FLinkedData. The enum is turned into its Int64 number before it is put into the
            // text.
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
 Where a.IssueTypeId = " + Convert.ToInt64(MstIdsEnum.WC).ToString() + @" and v.MenuItemId in (select MenuItemId from dbo.GetMenuItemIds('2961'))
  and a.TransId not in (select LinkedId from dbo.FLinkedData)";
            DataTable dtSource = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            // A null or empty table leaves the body grid cleared, with no rows added.
            if (dtSource != null && dtSource.Rows.Count > 0)
            {
                for (int p = 0; p < dtSource.Rows.Count; p++)
                {
                    // Each row starts from the body's default dictionary. Every result column is
                    // then assigned by its column name, so the query's aliases are the keys
                    // written into the row.
                    FTransDynamicData dynamicData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    for (int c = 0; c < dtSource.Columns.Count; c++)
                    {
                        string colName = dtSource.Columns[c].ColumnName;
                        dynamicData.AssignKeyValue(colName, dtSource.Rows[p][colName]);
                    }
                    _dexph.AddItemsToSource(bfd, dynamicData);
                }

            }
        }
        #endregion

        #region Printing
        /// <summary>
        /// Prints only when the save succeeded and CheckTransIdBeforePrint accepts the saved id,
        /// series and number. The form is cleared after printing. Returns true in every case.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    // Printing
                    LandevelTransPrintProcess fPrintPro = new LandevelTransPrintProcess();
                    fPrintPro.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }
            return true;
        }

        public override void PrintDesignTransaction()
        {
            base.PrintDesignTransaction();
        }
        #endregion

        #region Update
        /// <summary>
        /// Refreshes the screen only when UpdateProcess succeeds, and returns 0 either way.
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
        /// Requires an edit id above zero, a passing ValidTransaction and
        /// CheckTransactionBeforeUpdate, checked in that order. Only then does it ask the user for
        /// a reason. A reason of zero or empty comments ends the update with false and no message.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                FTransUpdateHelper fUp = new FTransUpdateHelper();
                V2UpdateTransWindow updateReason = fUp.UpdateTransactionReasonProcess();
                if (updateReason.Reason > 0 && !string.IsNullOrEmpty(updateReason.Comments))
                {
                    var query = new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateReason);
                    var rslt = new GetDataBaseResultHelper().TransactionUpdateProcess(query, _configData._editTransDetails._EditTransId,
                        FMData.MenuItemId);
                    // A null or empty result from the update helper means the update succeeded.
                    if (string.IsNullOrEmpty(rslt))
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
        /// Uses the same print call as PrintTransaction, but without the CheckTransIdBeforePrint
        /// step. It refreshes the screen rather than clearing it.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                LandevelTransPrintProcess fPrintPro = new LandevelTransPrintProcess();
                fPrintPro.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }
        #endregion

        #region Cancel-Delete
        /// <summary>
        /// Cancel and delete both pass the combined functionality list to the base processes and
        /// return 0.
        /// </summary>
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
        #endregion

        #region Edit
        public override bool ValidateEditTranaction(long editTransId)
        {
            if (base.ValidateEditTranaction(editTransId))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The base edit runs first. Pending ids are filled afterwards, and only when an edit id
        /// above zero is set.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList,
                                             _configData._editTransDetails._EditTransId);
            }
        }
        #endregion
    }
}
