/*
 * Runs the receipts-from-production transaction screen on CYRARELPurchaseMasterTransaction, with
 * the same save, print, update, cancel, delete and row hooks as the planning screen. All of them
 * share one functionality list built in the constructor. Validation adds two receipt-specific
 * checks, one of which rejects a header whose IssuedQty is zero. Delete hands the product barcode
 * details table name to the delete mechanism. View and edit call AssingIssuedAndRecQtyInEdit after
 * the base load.
 */
using BelveLin.Helpers;
using CalroVio;
using CalroVio.Enums;
using ZenviRex.Helpers;
using CalveRel.Constants;
using WelroLor.Transactions.CYRARELHelpers;
using FI_SessionLib.Constants;
using FI_SessionLib.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace WelroLor.Transactions
{
    public class CYRARELReceiptsFromProductionUC : CYRARELPurchaseMasterTransaction
    {
        /// <summary>
        /// Built once in the constructor and shared by the validation, save, update, cancel, delete
        /// and edit calls.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList = null;
        public CYRARELReceiptsFromProductionUC(FusilMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;

            // Design entries come first; entries already on _configData are appended only when
            // that list is not null.
            screenFunctionalityList = new CYRARELReceiptsFromProductionDesignUC(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }

            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        public override int MenuItemId
        {
            get
            {
                return base.MenuItemId;
            }
            set
            {
                base.MenuItemId = value;
            }
        }

        /// <summary>
        /// Six checks chained with &amp;&amp;, so the first failure stops the rest. The receipt
        /// checks run last, which means a base or posting failure stops before the IssuedQty
        /// warning can appear.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList) && ReceiptsFGQtyValidations() && ReceiptsPlanningQtyValidations())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only a header IssuedQty of exactly 0 blocks the save. For example, 0 shows the warning
        /// and returns false, while 2.5 (or any non-zero value) returns true.
        /// </summary>
        bool ReceiptsFGQtyValidations()
        {
            if (_configData._headerData.GetDecimalTValue(CYRARELProductionColNames.IssuedQty.ToString()) == 0)
            {
                _msgh.MessageBox(MessageType.Warning, "Issues not done for this Planning in that Section and BOM.");
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Returns 1 even when saving fails; the form is cleared only after success.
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
        /// The current-stock update is appended and the batch submitted only when CheckTransId
        /// accepts _transId; otherwise null is returned without a database call.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string q = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                var strBuilder = new StringBuilder();
                strBuilder.AppendLine(q);
                strBuilder.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_viewModel._transId));
                return new GetDataBaseResultHelper().TransactionSaveProcess(strBuilder.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        /// <summary>
        /// Public, unlike most helpers here. True needs validation to pass, a null or empty save
        /// result and _transId &gt; 0; any other save outcome shows the "check the entered values"
        /// message.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)) && _viewModel._transId > 0)
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                _msgh.MessageBox(MessageType.Information, "Please check the entered values.");
            }
            return false;
        }

        /// <summary>
        /// Prints and clears only after a saved transaction passes CheckTransIdBeforePrint; the
        /// return value is always true.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                FusilTransPrintProcess fp = new FusilTransPrintProcess();
                fp.PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
            }

            return true;
        }

        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                base.RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Requires edit mode, validation, CheckTransactionBeforeUpdate, and a reason window with a
        /// positive Reason and non-empty Comments before anything is sent.
        /// </summary>
        bool UpdateProcess()
        {
            FTransUpdateHelper fup = new FTransUpdateHelper();
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow ut = fup.UpdateTransactionReasonProcess();
                if (ut.Reason > 0 && !string.IsNullOrEmpty(ut.Comments))
                {
                    // Order within the one batch: stock reversal, stock-ledger row removal, the
                    // update query, then the current-stock update, all for the edited id.
                    var strBuilder = new StringBuilder();
                    strBuilder.AppendLine(_rgfcsh.CYRARELUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                    strBuilder.AppendLine(_rgfcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                    strBuilder.AppendLine(new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, ut));
                    strBuilder.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                    var retVal = new GetDataBaseResultHelper().TransactionUpdateProcess(strBuilder.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    if (string.IsNullOrEmpty(retVal))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    _msgh.MessageBox(MessageType.Information, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// Prints after a successful update, then refreshes; returns 0 either way.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                FusilTransPrintProcess fp = new FusilTransPrintProcess();
                fp.PrintTransactionProcess(FMData, _configData, 1);
                base.RefreshTransaction();
            }
            return 0;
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
            // Unlike the planning screen, the product barcode details table name is passed to
            // DeleteMechanism.
            string[] tabs = new string[] { CYRARELProductionTables.CYRARELProductBarcodeDetails.ToString() };

            FTransDeleteHelper fde = new FTransDeleteHelper();
            // The delete helper fills _viewModel._transId through its out parameter; only a
            // positive id leads to the stock reversal query and DeleteMechanism.
            V2DeleteTransWindow f = fde.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.FCMMNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                string q;
                q = new CYRARELCurrentStockHelper().CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return fde.DeleteMechanism(this, tabs, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.FCMMNo.ToString()).ToString(), screenFunctionalityList, q, f, showWindow);

            }
            return 0;
        }

        public override bool RowDeleteValidations(FTransDynamicData rowData)
        {
            // Row deletion is refused with a warning unless CheckBarcodesExecutedWhileDeleteRow
            // accepts the row for the edited id and the header SiteTo id.
            CYRARELTransHelper th = new CYRARELTransHelper();
            if (th.CheckBarcodesExecutedWhileDeleteRow(rowData, _configData._editTransDetails._EditTransId, _configData._headerData.GetCMDTValue(FCols.SiteTo.ToString()).Id))
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Warning, "You cannot delete row because barcodes executed.");
                return false;
            }
        }

        public override FTransDynamicData ModifyRowProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, string currentCellValue)
        {
            // The modify helper runs on the row before the base class's row processing.
            new CYRARELModifyHelper().ProcessForPurchaseModifyRowProcess(colsList, rowData, currentCellValue, this, _configData);

            return base.ModifyRowProcess(colsList, rowData, currentCellValue);
        }

        public override void ViewTransaction(bool showWindow)
        {
            // Quantities are refilled only when the base view set a positive _ViewTransId.
            base.ViewTransaction(showWindow);

            if (_configData._editTransDetails._ViewTransId > 0)
            {
                new CYRARELProductionHelper().AssingIssuedAndRecQtyInEdit(_configData, FMData);
            }
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);

            // Pending ids are filled first, then AssingIssuedAndRecQtyInEdit runs on the same
            // loaded config. ReceiptsFGQtyValidations later reads IssuedQty from that header data.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
                new CYRARELProductionHelper().AssingIssuedAndRecQtyInEdit(_configData, FMData);
            }
        }
    }
}
