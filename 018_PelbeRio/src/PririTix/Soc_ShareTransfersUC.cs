/*
 * Handles a screen that moves shares from one member to another. Header fields hold the giving
 * member, the receiving member and the number of shares moved. Focus changes reload each member's
 * holdings and recompute share values. Save and update validate first and pass the body grid to
 * the auth-value helper. They then build one SQL script holding the common transaction query plus
 * two share-ledger rows, one per member. The private screenFunctionalityList, built in the
 * constructor, is passed to validation, query building, editing and deleting. The print paths run
 * the save or update first and print only after it succeeds.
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
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PririTix
{
    public class Soc_ShareTransfersUC : PririTix.Transactions.LoansMasterTransactionUC
    {
        /// <summary>
        /// Functionality entries for this screen: the design control's list followed by any entries
        /// already on the config data. Every validation, query-building and delete call here reads
        /// it.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;

        //Initialise the Main Screen Controls
        public Soc_ShareTransfersUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // The design control's list comes first, and config entries are appended only when
            // that list is non-null, so a null config list leaves just the design entries.
            screenFunctionalityList = new Soc_ShareTransfersDesignUC(this, fmData).Functionality(_configData);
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
        /// Gives the member context menu, built from the header data, for the two member header
        /// columns MemberId and ToMemberId. Any other column, or a null column, gets no menu.
        /// </summary>
        public override ContextMenu HeaderLabelContextMenu(TransColumnPropertiesData colData)
        {
            if ( colData != null )
            {
                switch ( colData.ColumnName )
                {
                    case "MemberId":
                        return _ctxtH.MemberColumnContextMenu( colData, _configData._headerData );
                    case "ToMemberId":
                        return _ctxtH.MemberColumnContextMenu( colData, _configData._headerData );
                }
            }
            return null;
        }


        // Validations before Save
        public override bool ValidTransaction()
        {
            // Checks run left to right and stop at the first failure, so MemberValidation runs
            // only when every helper check has passed.
            if ( base.ValidTransaction() 
                && _valHel.FinancialAccountsValidation( _configData, screenFunctionalityList ) 
                && _valHel.InventoryPostingsValidation( _configData, screenFunctionalityList ))
            {
                if(_valHel.PendingBalanceQtyValidation(FMData, _configData,(int)Enums.MenuItemId.Loans, SocERPCols.Amount.ToString())
                    && _valHel.PendingSetoffPostingsValidation(_configData,screenFunctionalityList ) 
                    && _valHel.BAValuesValidation(_configData)
                    && _valHel.AmountAdjustValidation( _configData ) && MemberValidation())
                {
                    return true;
                }
            }
            return false;
        }

        
        /// <summary>
        /// Rejects a transfer whose giving and receiving members have the same Id and shows an
        /// error. For example, MemberId 7 with ToMemberId 7 fails, while 7 with 9 passes.
        /// </summary>
        private bool MemberValidation()
        {
            if ( _configData._headerData.GetCMDTValue( SocERPCols.MemberId.ToString() ).Id == _configData._headerData.GetCMDTValue( SocERPCols.ToMemberId.ToString() ).Id )
            {
                _msgh.MessageBox( MessageType.Error, "Member and To Member should not be same." );
                return false;
            }

            return true;
        }

        // Save Process
        public override int SaveTransaction(int voucherMethod)
        {
            // Clears the screen only after a successful save; the returned 1 does not depend on
            // the outcome.
            if ( SaveProcess( voucherMethod ) )
                TransClearProcess();

            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            // The common query is built before the id check, and both ledger rows below use the
            // same _viewModel._transId.
            string QFtrans = _viewModel.GetFTransCommonQuery( _configData, FMData, screenFunctionalityList );

            // A failed id check returns null, which SaveProcess treats as failure and answers with
            // a warning.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder QPreparation = new StringBuilder();

                QPreparation.AppendLine( QFtrans );
                // Ledger row for the giving member: zero, then ToNoOfShares, in the two
                // share-count argument slots, priced with EachShare.
                QPreparation.AppendLine( _qh.GetMemberSharesLedgerInsertQuery( _viewModel._transId, _configData._headerData.GetCMDTValue( SocERPCols.MemberId.ToString() ).Id,
                    1, 0, _configData._headerData.GetIntTValue( SocERPCols.ToNoOfShares.ToString() ), _configData._headerData.GetIntTValue( SocERPCols.EachShare.ToString() ) ) );

                // Ledger row for the receiving member: ToNoOfShares, then zero, in the same slots,
                // swapped from the row above and priced with ToEachShare. A transfer of 10 shares
                // therefore writes 0/10 for one member and 10/0 for the other.
                QPreparation.AppendLine( _qh.GetMemberSharesLedgerInsertQuery( _viewModel._transId, _configData._headerData.GetCMDTValue( SocERPCols.ToMemberId.ToString() ).Id,
                   1, _configData._headerData.GetIntTValue(SocERPCols.ToNoOfShares.ToString()), 0, _configData._headerData.GetIntTValue(SocERPCols.ToEachShare.ToString())));



                //Transaction Save Process
                return new GetDataBaseResultHelper().TransactionSaveProcess(QPreparation.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }

            return null;
        }

        /// <summary>
        /// Runs validation, passes the body grid, header data and Amount column to the auth-value
        /// helper, then saves. A null result (failed id check) and a non-empty result both end in
        /// the warning; only an empty string counts as success.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            //Transaction Valid Comparison
            if (ValidTransaction())
            {

                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                _socCalHelper.SetAuthValueForDirectScreens(bfd, _configData._headerData, SocERPCols.Amount.ToString());

                string result = string.Empty;
                    result = SavingTransaction(voucherMethod);
                    if (result != null)
                    {
                        if (string.IsNullOrEmpty(result))
                        {
                            // The success path shows the post-save message and returns before the
                            // warning below.
                            _viewModel.GetMsgAfterSaveForSoc_ERP(_configData, FMData, voucherMethod);
                            return true;
                        }
                    }
                   
                _msgh.MessageBox(MessageType.Warning, "Please check the entered values.");
            }

            return false;
        }

        /// <summary>
        /// Prints only when the save succeeded and the transaction id passes the print check, then
        /// clears the screen; returns true either way.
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
            // Refreshes the screen only after a successful update; the returned 0 does not depend
            // on it.
            bool saveProcess = UpdateProcess();
            if (saveProcess)
            {
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Updates an existing transfer only when an edit id above zero is loaded, validation and
        /// the pre-update check pass, and the reason window returns a reason above zero with
        /// non-empty comments. Otherwise it returns false without running the update script.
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
                        BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData );
                        _socCalHelper.SetAuthValueForDirectScreens(bfd, _configData._headerData, SocERPCols.Amount.ToString());

                        StringBuilder updateQuery = new StringBuilder();

                        string qH = new LandevelTransEditProcess().FPrepareUpdateQuery( _configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, win);
                        updateQuery.AppendLine( qH );

                        // Existing ledger rows for this transaction are deleted before the two
                        // rows are reinserted in the same script, so editing replaces the old pair
                        // instead of adding a second one.
                        updateQuery.AppendLine(_qh.GetDeleteMemberSharesLedgerQuery(_configData._editTransDetails._EditTransId));

                        // The same giving-member row as on save, keyed by the edit id rather than
                        // a new transaction id.
                        updateQuery.AppendLine( _qh.GetMemberSharesLedgerInsertQuery( _configData._editTransDetails._EditTransId,
                            _configData._headerData.GetCMDTValue( SocERPCols.MemberId.ToString() ).Id,
                      1, 0, _configData._headerData.GetIntTValue( SocERPCols.ToNoOfShares.ToString() ), _configData._headerData.GetIntTValue( SocERPCols.EachShare.ToString() ) ) );

                        updateQuery.AppendLine( _qh.GetMemberSharesLedgerInsertQuery( _configData._editTransDetails._EditTransId,
                           _configData._headerData.GetCMDTValue( SocERPCols.ToMemberId.ToString() ).Id, 1, _configData._headerData.GetIntTValue(SocERPCols.ToNoOfShares.ToString()), 0, _configData._headerData.GetIntTValue(SocERPCols.ToEachShare.ToString())));


                        //Transaction Update Process
                        string result = new GetDataBaseResultHelper().TransactionUpdateProcess(updateQuery.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                        // An empty result means success; anything else shows the warning and falls
                        // through to false.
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
        /// Update, then print and refresh, each only when the update succeeded; always returns 0.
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
            // Deletion goes through the shared base process with this screen's functionality list;
            // the return value is always 0.
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);

           
            // Pending ids are refilled only when the base edit has left a positive edit id.
            if (_configData._editTransDetails._EditTransId > 0)
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);

            
        }

        /// <summary>
        /// Reloads the giving member's holdings and the receiving member's details, then adds
        /// ToNoOfShares to NoOfShares before any value is computed. With 40 and 10 on the header
        /// after the reload, NoOfShares becomes 50. Share values follow for the giving side, the
        /// receiving side and the transferred shares at the giving price. The previous-share helper
        /// runs next, and the base calculation runs last.
        /// </summary>
        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            _qh.GetMemberSharesDetailsWidthDateCondition( _configData._headerData, _configData );
            GetToMemberShareDetails();
            _configData._headerData.AssignKeyValue( SocERPCols.NoOfShares.ToString(), _configData._headerData.GetIntTValue( SocERPCols.NoOfShares.ToString() ) + _configData._headerData.GetIntTValue( SocERPCols.ToNoOfShares.ToString() ) );
            _qh.CalculateShareValue( SocERPCols.NoOfShares.ToString(), SocERPCols.EachShare.ToString(), SocERPCols.ShareValue.ToString(), _configData._headerData );
            _qh.CalculateShareValue( SocERPCols.ToNoOfShares.ToString(), SocERPCols.ToEachShare.ToString(), SocERPCols.ToShareValue.ToString(), _configData._headerData );
            _qh.CalculateShareValue( SocERPCols.ToNoOfShares.ToString(), SocERPCols.EachShare.ToString(), SocERPCols.TransferShareValue.ToString(), _configData._headerData );
            _qh.CalculatePreviousShareInEdit( SocERPCols.ToNoOfShares.ToString(), SocERPCols.ToPreviousShares.ToString(), _configData._headerData );
            base.BillValueCalculation( bfd, typeOfInterface );
        }

        
        public override void ViewTransaction(bool showWindow)
        {
            base.ViewTransaction(showWindow);
        }

      
        /// <summary>
        /// Only header columns, whose address starts with H, are handled here; every call still
        /// ends in the base handler.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {
                    case "Date":
                    // A change of date or giving member reloads that member's holdings and
                    // recomputes ShareValue.
                    case "MemberId":
                        _qh.GetMemberSharesDetailsWidthDateCondition(_configData._headerData, _configData);
                        _qh.CalculateShareValue(SocERPCols.NoOfShares.ToString(), SocERPCols.EachShare.ToString(), SocERPCols.ShareValue.ToString(), _configData._headerData);
                        break;
                    case "ToMemberId":
                        // A new receiving member goes through the pendings check and detail load
                        // below.
                        GetToMemberShareDetails();
                        break;
                    case "ToNoOfShares":
                        // A count above NoOfShares is reset to zero, so 12 against 10 becomes 0,
                        // before the receiving and transferred values are recomputed.
                        if (rowData.GetDecimalTValue(SocERPCols.ToNoOfShares.ToString()) > rowData.GetDecimalTValue(SocERPCols.NoOfShares.ToString()))
                        {
                            rowData.AssignKeyValue(SocERPCols.ToNoOfShares.ToString(), 0m);
                        }
                        _qh.CalculateShareValue(SocERPCols.ToNoOfShares.ToString(), SocERPCols.ToEachShare.ToString(), SocERPCols.ToShareValue.ToString(), _configData._headerData);
                        _qh.CalculateShareValue(SocERPCols.ToNoOfShares.ToString(), SocERPCols.EachShare.ToString(), SocERPCols.TransferShareValue.ToString(), _configData._headerData);
                        break;

                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// Loads the receiving member's share account, per-share price and previous share balance
        /// into the header, but only when the pendings check returns true. A false result shows an
        /// error and loads nothing.
        /// </summary>
        private void GetToMemberShareDetails()
        {
            CommonMstData commonMstData = _configData._headerData.GetCMDTValue(SocERPCols.ToMemberId.ToString());

            // The two pending types are passed as one comma-joined string of their integer values.
            if(_qh.CheckLoanReciptsPendingsExists(commonMstData.Id,(int)CalroVio.Enums.PendingType.ProductionDeliverySetoff+","+ (int)CalroVio.Enums.PendingType.ProductionOrderNote,_configData))
            {
                // ToMemberName is set from the member's Code before the query runs.
                _configData._headerData.AssignKeyValue(SocERPCols.ToMemberName.ToString(), commonMstData.Code);

                // Previous shares are the summed SharesIn minus SharesOut from the ledger, grouped
                // per share account and price pair. The left join still returns a row for a member
                // with no ledger entries, with ToPreviousShares null.
                string query = "select c.ShareAccId as ToShareAccId,c.EachShare as ToEachShare ,\r\nSum(a.SharesIn) - Sum(a.SharesOut) as ToPreviousShares \r\nfrom dbo.Mst_Soc_MemberSharesDetails c\r\nleft join dbo.FI_Trans_Soc_MemberSharesLedger a on a.MemberId = c.MstId\r\nwhere c.MstId ="+ commonMstData.Id+" group by c.ShareAccId,c.EachShare";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);

                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        string columnName = dt.Columns[i].ColumnName;
                        // Each column of the first row is copied into the header under its alias,
                        // so ToShareAccId, ToEachShare and ToPreviousShares land in header fields
                        // of those names. Later rows are ignored, and an empty result leaves the
                        // header as it was.
                        _configData._headerData.AssignKeyValue(columnName, dt.Rows[0][columnName]);
                    }
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Please clear the pendings for the account.");
            }
           
          }
    }
}
