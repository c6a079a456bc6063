/*
 * Handles a screen where members withdraw shares. Each body row names a member and a withdrawal
 * count, and focus changes reload that member's holdings and recompute share and withdrawal
 * values. Save and update validate, pass the body grid to the auth-value helper, then build one
 * SQL script. The script holds the common transaction query plus one share-ledger row per body
 * row. The private screenFunctionalityList, built in the constructor, feeds validation, query
 * building, editing and deleting. The print paths save or update first and print only after
 * success.
 */
using BelveLin.Helpers;
using CalroVio;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using PririTix.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PririTix
{
    public class Soc_SharewithdrawalsUC : PririTix.Transactions.LoansMasterTransactionUC
    {
        /// <summary>
        /// Design-control entries plus any config entries; read by validation, query building, edit
        /// and delete.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;

        //Initialise the Main Screen Controls
        public Soc_SharewithdrawalsUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // Config entries are appended after the design entries only when the config list is
            // non-null.
            screenFunctionalityList = new Soc_SharewithdrawalsDesignUC(this, fmData).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);

            // Turns off Tab-key cycling inside the tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        //Main Screen Open Events
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        /// <summary>
        /// Only the body MemberId column gets the member context menu, built from the clicked row;
        /// other columns and a null column get none.
        /// </summary>
        override public ContextMenu BodyColumnContextMenu(TransColumnPropertiesData colData, BFD bfd, FTransDynamicData rowData)
        {
            if (colData != null)
            {
                switch (colData.ColumnName)
                {
                    case "MemberId":
                        return _ctxtH.MemberColumnContextMenu(colData, rowData);
                }
            }

            return null;
        }

        // Validations before Save
        public override bool ValidTransaction()
        {
            // Helper checks run in order and stop at the first failure; all of them must pass for
            // true.
            if ( base.ValidTransaction()
                && _valHel.FinancialAccountsValidation( _configData, screenFunctionalityList )
                && _valHel.InventoryPostingsValidation( _configData, screenFunctionalityList ))
            {
                if(_valHel.PendingBalanceQtyValidation(FMData, _configData, (int)Enums.MenuItemId.Loans, SocERPCols.Amount.ToString())
                    && _valHel.PendingSetoffPostingsValidation(_configData,screenFunctionalityList )
                    && _valHel.BAValuesValidation(_configData)
                    && _valHel.AmountAdjustValidation( _configData ))
                {
                    return true;
                }
            }
            return false;
        }
        
        // Save Process
        public override int SaveTransaction(int voucherMethod)
        {
            // Clears only after a successful save; always returns 1.
            if ( SaveProcess( voucherMethod ) )
                TransClearProcess();

            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            string QFtrans = _viewModel.GetFTransCommonQuery( _configData, FMData, screenFunctionalityList );

            // A failed id check returns null, which SaveProcess treats as failure.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder QPreparation = new StringBuilder();

                QPreparation.AppendLine(QFtrans );
                // Adds one ledger insert per body row under the new transaction id.
                QPreparation.AppendLine( SharesLedgerQueryPreparation( _viewModel._transId ) );


                //Transaction Save Process
                return new GetDataBaseResultHelper().TransactionSaveProcess(QPreparation.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }

            return  null;
        }

        /// <summary>
        /// Builds one insert per body row, using the row's PendingType when it is non-zero and
        /// PendingTypeId otherwise. A row with PendingType 0 and PendingTypeId 5 therefore passes
        /// 5. Each insert passes zero, then WithdrawShares, in the two share-count slots, priced at
        /// the row's EachShare. An empty body gives an empty string.
        /// </summary>
        private string SharesLedgerQueryPreparation(long transId)
        {
            StringBuilder q = new StringBuilder();
            // Rows come from tab B, the same tab the save and update paths pass to the auth-value
            // helper.
            BFD bfd = _fdh.GetBFD(FTabs.B.ToString(), _configData);

            List<FTransDynamicData> listBody = _dexph.GetBodyDataSource( bfd ).ToList();

            if (listBody != null && listBody.Count > 0)
            {
                for (int i = 0; i < listBody.Count; i++)
                {
                    int pendingType = listBody[i].GetIntTValue( FCols.PendingType.ToString() );

                    if (pendingType == 0)
                    {
                        pendingType = listBody[i].GetIntTValue( FCols.PendingTypeId.ToString() );

                       q.AppendLine( _qh.GetMemberSharesLedgerInsertQuery( transId, listBody[i].GetCMDTValue( SocERPCols.MemberId.ToString() ).Id, pendingType,
                            0, listBody[i].GetIntTValue( SocERPCols.WithdrawShares.ToString() ), listBody[i].GetIntTValue( SocERPCols.EachShare.ToString() ) ) );

                    }
                    else
                    {
                        q.AppendLine( _qh.GetMemberSharesLedgerInsertQuery( transId, listBody[i].GetCMDTValue( SocERPCols.MemberId.ToString() ).Id, pendingType,
                            0, listBody[i].GetIntTValue( SocERPCols.WithdrawShares.ToString() ), listBody[i].GetIntTValue( SocERPCols.EachShare.ToString() ) ) );
                    }
                }

            }

            return q.ToString();
        }

        /// <summary>
        /// Validates, passes the body grid and Amount column to the auth-value helper, then saves.
        /// Only an empty result counts as success; null or non-empty results show the warning.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            //Transaction Valid Comparison
            if (ValidTransaction())
            {
                BFD bfd = _fdh.GetBFD(FTabs.B.ToString(), _configData);
                _socCalHelper.SetAuthValueForDirectScreens(bfd, _configData._headerData, SocERPCols.Amount.ToString());

                string result = string.Empty;
                    result = SavingTransaction(voucherMethod);
                    if (result != null)
                    {
                        if (string.IsNullOrEmpty(result))
                        {
                            _viewModel.GetMsgAfterSaveForSoc_ERP(_configData, FMData, voucherMethod);
                            return true;
                        }
                    }

                _msgh.MessageBox(MessageType.Warning, "Please check the entered values.");
            }

            return false;
        }

        /// <summary>
        /// Prints only after a successful save and a passing id check, then clears; always returns
        /// true.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                LandevelTransPrintProcess DPrint = new LandevelTransPrintProcess();
                DPrint.PrintTransactionProcess(FMData, _configData, (int)PrintMenu.POSPrintTemp);

                TransClearProcess();
            }
            return true;
        }

        //Update Process
        public override int UpdateTransaction()
        {
            // Refreshes only after a successful update; always returns 0.
            bool saveProcess = UpdateProcess();
            if (saveProcess)
            {
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Runs the update only with a positive edit id, passing validation and pre-update checks,
        /// and a reason window result with a reason above zero and non-empty comments.
        /// </summary>
        private bool UpdateProcess()
        {
            if ( _configData._editTransDetails._EditTransId > 0 )
            {
                if ( ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate( _configData._editTransDetails._EditTransId,
                    _configData._editTransDetails.EditCatogery ) )
                {
                    V2UpdateTransWindow win = new FTransUpdateHelper().UpdateTransactionReasonProcess();

                    if ( win.Reason > 0 && !string.IsNullOrEmpty( win.Comments ) )
                    {
                        BFD bfd = _fdh.GetBFD(FTabs.B.ToString(), _configData );
                        _socCalHelper.SetAuthValueForDirectScreens(bfd, _configData._headerData, SocERPCols.Amount.ToString());

                        StringBuilder updateQuery = new StringBuilder();

                        string qH = new LandevelTransEditProcess().FPrepareUpdateQuery( _configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, win );
                        updateQuery.AppendLine( qH );

                        // Old ledger rows for this transaction are deleted before the body rows
                        // are reinserted in the same script, so an edit replaces the rows rather
                        // than adding to them.
                        updateQuery.AppendLine( _qh.GetDeleteMemberSharesLedgerQuery( _configData._editTransDetails._EditTransId ) );
                        // Reinserted rows use the edit id, not a new transaction id.
                        updateQuery.AppendLine( SharesLedgerQueryPreparation( _configData._editTransDetails._EditTransId ) );


                        //Transaction Update Process
                        string result = new GetDataBaseResultHelper().TransactionUpdateProcess(updateQuery.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                        // An empty result is success; otherwise the warning shows and false is
                        // returned.
                        if ( string.IsNullOrEmpty( result ) )
                        {
                            _viewModel.GetMsgAfterUpdateForSoc_ERP( _configData, FMData );
                            return true;
                        }
                        _msgh.MessageBox( MessageType.Warning, "Please check the entered values." );
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Prints and refreshes only after a successful update; always returns 0.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            bool updateProcess = UpdateProcess();
            if (updateProcess)
            {
                LandevelTransPrintProcess DPrint = new LandevelTransPrintProcess();
                DPrint.PrintTransactionProcess(FMData, _configData, (int)PrintMenu.POSPrintTemp);

                RefreshTransaction();
            }
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            // Deletion uses the base process with this screen's functionality list; always returns
            // 0.
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);

            // Pending ids are refilled only when the base edit leaves a positive edit id.
            if (_configData._editTransDetails._EditTransId > 0)
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
        }

        /// <summary>
        /// Header and body columns are told apart by the address prefix H or B; every call ends in
        /// the base handler.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    // A header date change reloads holdings and recomputes ShareValue on the row
                    // data passed in.
                    if(columnData.ColumnName == "Date")
                    {
                        _qh.GetMemberSharesDetailsWidthDateCondition(rowData, _configData);
                        _qh.CalculateShareValue(SocERPCols.NoOfShares.ToString(), SocERPCols.EachShare.ToString(), SocERPCols.ShareValue.ToString(), rowData);
                    }
                }
                else if(columnData.Address.StartsWith("B"))
                {
                    BFD bfd = _fdh.GetBFD(columnData.Address, _configData);

                    if (rowData != null)
                    {
                        switch (columnData.ColumnName)
                        {
                            // Choosing a member reloads that row's holdings and recomputes its
                            // ShareValue.
                            case "MemberId":
                                _qh.GetMemberSharesDetailsWidthDateCondition(rowData, _configData);
                                _qh.CalculateShareValue(SocERPCols.NoOfShares.ToString(), SocERPCols.EachShare.ToString(), SocERPCols.ShareValue.ToString(), rowData);
                                break;
                            case "WithdrawShares":
                                   if (rowData != null)
                                   {
                                        // A withdrawal above the row's NoOfShares is reset to
                                        // zero, so 15 against 10 becomes 0, and WithdrawValue is
                                        // then recomputed from the result.
                                        if (rowData.GetDecimalTValue(SocERPCols.WithdrawShares.ToString()) > rowData.GetDecimalTValue(SocERPCols.NoOfShares.ToString()))
                                        {
                                            rowData.AssignKeyValue(SocERPCols.WithdrawShares.ToString(), 0m);
                                        }
                                   }

                                    _qh.CalculateShareValue(SocERPCols.WithdrawShares.ToString(), SocERPCols.EachShare.ToString(), SocERPCols.WithdrawValue.ToString(), rowData);
                                break;
                        }
                    }
                }
        
                
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }


        
        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId,int tabId, string transactionType, FTransFeaturesData btnConfigData)
        {
            // Row filling leaves btnConfigData unused and hands the other arguments to the
            // calculation below.
            BodyRowValuesCalculationProcess(bfd, rowData, transId, tabId, transactionType);
        }


        /// <summary>
        /// Only rows of tab B are recalculated. Holdings are reloaded, then WithdrawShares is added
        /// to NoOfShares, so 30 loaded plus 5 withdrawn gives 35. ShareValue and WithdrawValue are
        /// then recomputed from the updated counts.
        /// </summary>
        private void BodyRowValuesCalculationProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType)
        {
            if (bfd.address.Equals(FTabs.B.ToString()))
            {
                _qh.GetMemberSharesDetailsWidthDateCondition(rowData, _configData);
                rowData.AssignKeyValue(SocERPCols.NoOfShares.ToString(), rowData.GetIntTValue(SocERPCols.NoOfShares.ToString())+ rowData.GetIntTValue(SocERPCols.WithdrawShares.ToString()));
                _qh.CalculateShareValue(SocERPCols.NoOfShares.ToString(), SocERPCols.EachShare.ToString(), SocERPCols.ShareValue.ToString(), rowData);
                _qh.CalculateShareValue(SocERPCols.WithdrawShares.ToString(), SocERPCols.EachShare.ToString(), SocERPCols.WithdrawValue.ToString(), rowData);

            }
        }

    }
}
