/*
 * Runs a production-planning transaction screen on top of CYRARELPurchaseMasterTransaction,
 * overriding its save, print, update, cancel, delete, edit and row hooks. The constructor builds
 * screenFunctionalityList once, and the validation, save, update, cancel, delete and edit paths
 * all pass that same list to their helpers. Save and update validate first, then send one batched
 * SQL string that joins the transaction query with current-stock statements. Print and
 * update-print reuse those processes and print only when they succeed. The first time the
 * finished-good header combo loads while empty, finished and semi-finished products are read from
 * the database and kept in that lookup.
 */
using BelveLin.Helpers;
using CalroVio;
using CalroVio.Enums;
using ZenviRex.Helpers;
using CalveRel.Constants;
using GarbeVik.Helpers;
using WelroLor.Transactions.CYRARELHelpers;
using FI_SessionLib.Constants;
using FI_SessionLib.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using FenlaTra;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace WelroLor.Transactions
{
    public class CYRARELProductionPlanningUC : CYRARELPurchaseMasterTransaction
    {
        /// <summary>
        /// Filled once in the constructor and then handed to every validation, save, update,
        /// cancel, delete and edit helper call.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList = null;

        public CYRARELProductionPlanningUC(FusilMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;

            // The design class's entries come first and any list already on _configData is
            // appended after them, so a null config list just leaves the design entries.
            screenFunctionalityList = new CYRARELProductionPlanningDesignUC(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }

            // With KeyboardNavigationMode.None, pressing Tab does not move focus inside the tab
            // control.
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
        /// All four checks must pass, and &amp;&amp; short-circuits, so the first failing check
        /// stops the rest from running. The posting checks get the same functionality list that
        /// saving uses.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns 1 whatever the outcome. The form is cleared only after a successful save, so a
        /// failed save leaves the entered values on screen.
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
        /// Builds the common query first, and only when CheckTransId accepts _viewModel._transId
        /// does it append the current-stock update for that id and submit both as one batch.
        /// Otherwise it returns null without calling the database. SaveProcess treats a null or
        /// empty result as success.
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
        /// Success needs a valid transaction, a null or empty result from SavingTransaction and a
        /// positive _transId. For example, a result of "" with _transId 0 shows the "check the
        /// entered values" message and returns false. A validation failure returns false without
        /// that message.
        /// </summary>
        bool SaveProcess(int voucherMethod)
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
        /// Prints only after a successful save whose id, series and number pass
        /// CheckTransIdBeforePrint, then clears the form. If the save succeeds but that check
        /// fails, nothing is printed or cleared. Returns true in every case.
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

        /// <summary>
        /// Returns 0 whatever the outcome; the screen is refreshed only after a successful update.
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
        /// Runs only in edit mode (_EditTransId &gt; 0), after validation and
        /// CheckTransactionBeforeUpdate pass. The reason window must also return a positive Reason
        /// and non-empty Comments; otherwise it returns false with no message.
        /// </summary>
        bool UpdateProcess()
        {
            FTransUpdateHelper fup = new FTransUpdateHelper();
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow ut = fup.UpdateTransactionReasonProcess();
                if (ut.Reason > 0 && !string.IsNullOrEmpty(ut.Comments))
                {
                    // The batch keeps this order for the edited id: stock reversal query, removal
                    // of its stock-ledger rows, the prepared update query, then the current-stock
                    // update. All four go to TransactionUpdateProcess as one string rather than as
                    // separate calls.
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
        /// Prints only after UpdateProcess succeeds, then refreshes; returns 0 either way.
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

        /// <summary>
        /// The int from DeleteTransactionProcess is discarded and 0 is returned.
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// The delete helper gets showWindow and writes the chosen transaction id into
        /// _viewModel._transId through its out parameter. A non-positive id ends with 0 and no
        /// delete.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            // tabs stays null on this screen, so DeleteMechanism gets no extra table names.
            string[] tabs = null;

            FTransDeleteHelper fde = new FTransDeleteHelper();
            V2DeleteTransWindow f = fde.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.FCMMNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                string q;
                // The stock reversal query for the deleted id is built here and handed to
                // DeleteMechanism together with the delete window result.
                q = new CYRARELCurrentStockHelper().CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return fde.DeleteMechanism(this, tabs, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.FCMMNo.ToString()).ToString(), screenFunctionalityList, q, f, showWindow);

            }
            return 0;
        }

        /// <summary>
        /// A grid row may be deleted only when CheckBarcodesExecutedWhileDeleteRow returns true for
        /// that row, the edited transaction id and the header SiteTo id. Otherwise a warning is
        /// shown and the row stays.
        /// </summary>
        public override bool RowDeleteValidations(FTransDynamicData rowData)
        {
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

        /// <summary>
        /// The purchase modify helper runs on the row before the base class's own row processing.
        /// </summary>
        public override FTransDynamicData ModifyRowProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, string currentCellValue)
        {
            new CYRARELModifyHelper().ProcessForPurchaseModifyRowProcess(colsList, rowData, currentCellValue, this, _configData);

            return base.ModifyRowProcess(colsList, rowData, currentCellValue);
        }

        /// <summary>
        /// Pending ids are filled only after the base edit has set a positive _EditTransId.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);

            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }

        /// <summary>
        /// Header columns are those whose Address starts with "H". Only the FinishedGoodId header
        /// combo triggers the product load, and every column, null included, still goes through the
        /// base handling.
        /// </summary>
        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    if (columnData.ColumnName == CYRARELProductionColNames.FinishedGoodId.ToString())
                    {
                        FinishedGoodsProductsLoadingProcess(sender);
                    }
                }
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Loads once: if the FinishedGoodId header lookup already has items, nothing is queried.
        /// An empty or null query result leaves the lookup empty, so the next combo load queries
        /// again.
        /// </summary>
        private void FinishedGoodsProductsLoadingProcess(object sender)
        {
            if (_dexph.GetHeaderLookupComboList(_configData._headerData, CYRARELProductionColNames.FinishedGoodId.ToString()).Count == 0)
            {
                List<CommonMstData> fc = new List<CommonMstData>();

                string q = string.Empty;
                // With product aliases on, a left join adds each product's alias code and ISNULL
                // turns a missing one into ''. Otherwise Alias is a literal '', so both queries
                // give the loop the same columns. The two product classes go into the IN list as
                // Int64 values.
                if (LoginUserOptions.EnableProductAlias)
                {
                    q = @"select a.MstId as MstId, a.Name as Name, a.Code as Code, a.Description as Description,
a.TypeId as TypeId,ISNULL(c.Code,'') as Alias
from dbo.Mst a
join dbo.MstBaseUnit  b on a.MstId = b.MstId
left join dbo.UniqueMstCode c on b.MstId = c.MstId
where b.ProductClassId IN(" + Convert.ToInt64(MstIdsEnum.FinishedGoods).ToString() + "," + Convert.ToInt64(MstIdsEnum.SemiFinished).ToString() + @")
and a.TypeId = 1119 and a.GroupId = 0 and a.Inactive = 0 order by a.Name";
                }
                else
                {
                    q = @"select a.MstId as MstId, a.Name as Name, a.Code as Code, a.Description as Description,
a.TypeId as TypeId,'' as Alias
from dbo.Mst a
join dbo.MstBaseUnit  b on a.MstId = b.MstId
where b.ProductClassId IN(" + Convert.ToInt64(MstIdsEnum.FinishedGoods).ToString() + "," + Convert.ToInt64(MstIdsEnum.SemiFinished).ToString() + @")
and a.TypeId = 1119 and a.GroupId = 0 and a.Inactive = 0 order by a.Name";
                }
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(q);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Each row becomes one CommonMstData, added in the query's Name order before
                    // the whole list is assigned to the header lookup.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        CommonMstData cm = new CommonMstData();
                        cm.Name = dt.Rows[i]["Name"].ToString();
                        cm.Id = Convert.ToInt64(dt.Rows[i]["MstId"]);
                        cm.TypeId = Convert.ToInt32(dt.Rows[i]["TypeId"]);
                        cm.Code = dt.Rows[i]["Code"].ToString();
                        cm.Description = dt.Rows[i]["Description"].ToString();
                        cm.Alias = dt.Rows[i]["Alias"].ToString();
                        fc.Add(cm);
                    }
                    _dexph.AssignListToHeaderLookupCombo(_configData._headerData, CYRARELProductionColNames.FinishedGoodId.ToString(), fc);
                }
            }
        }
    }
}
