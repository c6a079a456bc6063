/*
 * Drives a PDI claim-sent screen on ShowRoomMasterTransaction with a validate, save, print, update
 * and delete flow. Its extra piece is the GetWCData button on a column whose address starts with
 * H. The button clears the body and refills it from the database with jobcard invoice product
 * lines that are not linked elsewhere and have no warranty claim yet. Each result row is copied
 * into a fresh body row by column name, so the query's column aliases decide which body fields are
 * filled. A save succeeds on an empty result string and then shows the post-save message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Configuration;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using PelbeRio.ShowRoom.SRDesigns;
using PelbeRio.ShowRoom.SRHelper;
using PelbeRio.ShowRoom.SRMasterTransaction;
using PelbeRio.Transactions;
using TellaDex.Helpers;

namespace PelbeRio.ShowRoom.PDI
{
    public class AutoSR_PDIClaimSentUC : ShowRoomMasterTransaction
    {
        #region Variables
        /// <summary>
        /// Functionality rules built once in the constructor and shared by validation, query
        /// building, delete and edit fill.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        #endregion Variables
        #region Constructor
        public AutoSR_PDIClaimSentUC(FusilMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            // The design's functionality list comes first, and configured entries, if any, are
            // appended after it.
            screenFunctionalityList = (new AutoSR_PDICSDesignUC(this)).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);

            // Tab-key navigation is switched off inside the configured tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
        #endregion Constructor
        #region Events

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);

        }
        #endregion Events


        #region Implementation

        /// <summary>
        /// Implementation of ITransactionClick's Valid Transaction Mock up Function
        /// </summary>
        public override bool ValidTransaction()
        {
            // Short-circuits in order: base, financial accounts, inventory postings, pending
            // set-off postings; the first failure stops the chain.
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) &&
                _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) &&
                _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Implementation of ITransactionClick's Save Transaction Mock up Function
        /// </summary>
        /// <param name="voucherMethod"></param>
        public override int SaveTransaction(int voucherMethod)
        {
            // The form is cleared only after a successful save; 1 is returned regardless.
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;

        }

        /// <summary>
        /// Implementation of ITransactionClick's Saving Transaction Mock up Function
        /// </summary>
        /// <param name="voucherMethod"></param>
        public override string SavingTransaction(int voucherMethod)
        {
            // The save query is built from the current config, menu item and functionality list.
            string rquery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            return SaveMechanism(rquery, voucherMethod);
        }

        private string SaveMechanism(string query, int voucherMethod)
        {
            
            // A failed CheckTransId returns null without any database call.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder finalQuery = new StringBuilder();
                finalQuery.AppendLine(query);
                return new GetDataBaseResultHelper().TransactionSaveProcess(finalQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())

            {
                string saveResult = string.Empty;
                saveResult = SavingTransaction(voucherMethod);
                // An empty string means saved and shows the post-save message. A non-empty string
                // shows the failure message. Null returns false with no message.
                if (saveResult != null && string.IsNullOrEmpty(saveResult))
                {

                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;

                }
                else if (!string.IsNullOrEmpty(saveResult))
                {
                    _msgh.MessageBox(MessageType.Failure, "Please check the entered values.");
                }
            }
            return false;
        }

        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Only the GetWCData button on a column whose address starts with H triggers the load.
            if (columnData != null )
            {
                if (columnData.Address.StartsWith("H"))
                {
                    if (columnData.ColumnName == "GetWCData")
                    {

                        JobcardINoviceWCData(rowData);

                    }
                }

            }
            // Base button processing runs after the handling above in every case.
            return base.ButtonProcess(sender, columnData, rowData);

        }


        /// <summary>
        ///  Loads the jobcard invoice products that have no warranty claim yet into the body
        /// </summary>
        private void JobcardINoviceWCData(FTransDynamicData rowData)
        {
            // The body is cleared before loading, so pressing the button again replaces the rows
            // instead of adding to them.
            BFD _bfd = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
            _dexph.ClearBodyDataSource(_bfd, _configData._editTransDetails._EditTransId);


            // The issue type id is the numeric value of the enum member, concatenated into the
            // query below.
            long jobCardWCIssueTypeId= Convert.ToInt64(MstIdsEnum.AllJobcardinvoice);

            // Selects invoice product lines joined to the Auto products table on both TransId and
            // RNo. Results are limited to this issue type, to vouchers whose menu item is among
            // those GetMenuItemIds returns for the jobcard invoice menu id, and to transactions
            // absent from FLinkedData's LinkedId.
            string PDIQuery = @"
Select 
 p.ProductId as ProductId,
 b.TransId as JobcardTransId, 
 b.RNo as JIRNo,
 p.Qty as Qty ,
 p.Rate as Rate,
 p.DiscRate as DiscRate,
 p.Disc as Disc
 From voucher v 
 join dbo.FI_Trans_ASM_SIProducts p on v.TransId = p.TransId 
 Join dbo.FI_Trans_Auto_Products b ON p.TransId = b.TransId  and P.RNo = B.RNo
 Where b.IssueTypeId = " + jobCardWCIssueTypeId + " and v.MenuItemId in (select MenuItemId from dbo.GetMenuItemIds('" + Convert.ToInt32(CalroVio.Enums.MenuItemId.JobcardInvoice) + "'))and b.TransId not in (select LinkedId from dbo.FLinkedData)\r\n";

            #region Query with Linkedid, NoWarrantyClaims
            // Also drops any line whose RNo already appears as JIRNo on a warranty claim whose
            // JBInvoiceNo equals that TransId, so an already claimed line is never loaded again.
            PDIQuery += @" and b.RNo not in (select wc.JIRNo from dbo.FI_Trans_Auto_WarrantyClaims wc where wc.JBInvoiceNo =b.TransId)";
            #endregion Query with Linkedid
           DataTable res= new GetDataBaseResultHelper().GetDataTableByQuery(PDIQuery);
            // A null table or zero rows leaves the body empty after the clear above.
            if (res != null && res.Rows.Count > 0)
            {
                for (int i = 0; i < res.Rows.Count; i++)
                {
                    FTransDynamicData TransDynamicData;
                    {
                        // Each row starts from the default dictionary of the body's columns, so
                        // fields the query does not return keep their defaults.
                        TransDynamicData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(_bfd)));
                        for (int j = 0; j < res.Columns.Count; j++)
                        {
                            string key = res.Columns[j].ColumnName.ToString();
                            // Values are assigned by result column name; e.g. the JobcardTransId
                            // column sets the JobcardTransId key of the row.
                            TransDynamicData.AssignKeyValue(key, res.Rows[i][key]);
                        }
                    }
                    // Each filled row is added to the body source one at a time, in query order.
                    _dexph.AddItemsToSource(_bfd, TransDynamicData);
                    
                }
            }
        }

        /// <summary>
        /// Implementation of ITransactionClick's Print Transaction Mock up Function
        /// </summary>
        /// <param name="voucherMethod"></param>
        public override bool PrintTransaction(int voucherMethod)
        {
            // Prints only after a successful save and a passing CheckTransIdBeforePrint, then
            // clears the form; true is returned regardless.
            if (SaveProcess(voucherMethod) &&
                _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                FusilTransPrintProcess tpp = new FusilTransPrintProcess();
                tpp.PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();

            }
            return true;
        }


        /// <summary>
        /// Implementation of ITransactionClick's PrintDesign Transaction Mock up Function
        /// </summary>
        public override void PrintDesignTransaction()
        {
            base.PrintDesignTransaction();
        }


        /// <summary>
        /// Implementation of ITransactionClick's Update Transaction Mock up Function
        /// </summary>
        public override int UpdateTransaction()
        {
            // The screen is refreshed only after a successful update.
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        private bool UpdateProcess()
        {
            FTransUpdateHelper _tUpdateHelper = new FTransUpdateHelper();
            // Requires an edit id above zero, validation and the edit-process check, evaluated
            // left to right.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() &&
                new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow CashBankVch = _tUpdateHelper.UpdateTransactionReasonProcess();
                // Both a reason above zero and non-empty comments are needed from the prompt
                // before any update query is built.
                if (CashBankVch.Reason > 0 && (!string.IsNullOrEmpty(CashBankVch.Comments)))
                {
                    string Query = new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, CashBankVch);
                    // An empty result from the update helper means success; any other text shows
                    // the failure message.
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(Query, _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    _msgh.MessageBox(MessageType.Failure, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// Implementation of ITransactionClick's UpdatePrint Transaction Mock up Function
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            // Prints only after a successful update, then refreshes the screen.
            if (UpdateProcess())
            {
                FusilTransPrintProcess tpp = new FusilTransPrintProcess();
                tpp.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Implementation of ITransactionClick's Delete Transaction Mock up Function
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            // Deletion is delegated to the base process with this screen's list.
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }


        #endregion Implementation

        #region Edit

        public override bool ValidateEditTranaction(long editTransId)
        {
            return base.ValidateEditTranaction(editTransId);
        }

        public override void EditTransaction(bool showWindow)
        {
            // After the base edit load, pending ids for header and body are filled when the edit
            // id is above zero.
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion Edit
    }
}
