/*
 * Imports opening balances for society loans and posts each one as its own voucher. The user picks
 * a loan account in the header. Its configuration row then fills the loan type, sub type, interest
 * type and series, and shows or hides body columns. Body rows come from an Excel file whose column
 * names follow LoanOpeningEnum. For EMI loans, paid principal and interest are worked out from an
 * EMI schedule. On save, the whole form is validated, then each body row gets a new transaction id
 * and its own XML document. That document is sent in one SQL batch, which uses OPENXML to split it
 * across the voucher, header, loan and ledger tables.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using ZenviRex.OtherViews;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using PririTix.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

using static PririTix.Helpers.SocERPCols;

namespace PririTix.Masters
{
    /// <summary>
    /// Screen class for loan openings. It reacts to header and body events from the base
    /// transaction framework, reading and writing the shared _configData header data and the
    /// Body0Tag1Grid body grid.
    /// </summary>
    public class Soc_LoanOpeningsUC : LandevelBaseTrans
    {
        /// <summary>
        /// Runs the header and body checks that gate saving.
        /// </summary>
        public LandevelTransValidationHelper _valHel;
        /// <summary>
        /// Used to write the branch id into the header data, after construction and after every
        /// clear.
        /// </summary>
        public LandevelTransProcess _oth;
        /// <summary>
        /// Builds the screen content and handles row validation, new rows and row deletion in the
        /// grid.
        /// </summary>
        public LandevelTransDesigner _dh;
        /// <summary>
        /// Its vsd member supplies the next transaction id during save.
        /// </summary>
        internal FTransViewModel _viewModel;
        /// <summary>
        /// Shows the information messages for import success and a missing loan account.
        /// </summary>
        public MSGHelper _msgh = new MSGHelper();
        /// <summary>
        /// Finds the body grid by tab tag and reads or changes its rows and column visibility.
        /// </summary>
        public FIDevExpHelper _dexph = new FIDevExpHelper();
        public Soc_LoanOpeningsUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            // Order matters here: the features data must hold the system defined columns before
            // Design builds the content from it, and the header must exist before the branch id is
            // set on it.
            FMData = fmData;
            _valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData(0);
            // The design class takes the freshly built features data and returns it with the loan
            // opening columns defined, replacing the empty instance.
            _configData = new Soc_LoanOpeningsDesignUC(this).GetSystemDefinedColumns(_configData);
            Design();
            _oth.SetBranchId(_configData._headerData);
        }

        #region DesignAreaMethodsSection
        /// <summary>
        /// BaseTransaction loaded event 
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            // When the screen finishes loading, focus moves to the first control described by the
            // features data.
            FControlsFocusHelper _cfocush = new();
            _cfocush.ScreenOpenFirstControlGotFocus(_configData);
        }

        /// <summary>
        /// DESIGN THE SCREEN PROCESS.
        /// </summary>
        private void Design()
        {
            // The content is generated entirely from _configData, so columns must be defined
            // before this call.
            Content = _dh.GetHeaderDesignProcess(_configData);
        }

        /// <summary>
        /// CHECKING THE OVERALL BODY COLUMN VALIDATION.
        /// </summary>
        /// <param name="rowData">THE GIVEN ROWDATA TO CHECK.</param>
        /// <returns>TRUE OR FALSE</returns>
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            // Body row validation is handed to the designer, which fills errorMsg when the row is
            // rejected.
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }

        /// <summary>
        /// NEW ROW ADD PROCESS.
        /// </summary>
        /// <returns>RETURNS NEWROW DATA.</returns>
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            // The designer creates the blank row that is added after a row edit ends.
            return _dh.NewRowData(bfd);
        }

        /// <summary>
        /// GRID ROW CONTEXT MENU CLICKS.
        /// </summary>
        /// <param name="sender">CONTEXT MENU ITEM</param>
        /// <returns>RETURNS NEWROW DATA.</returns>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            // Whatever MenuItemClicksProcess returns is passed back to the framework: deleted row
            // data for Delete, otherwise null.
            return MenuItemClicksProcess(sender);
        }

        /// <summary>
        /// MENU ITEM CLICKS PROCESS METHOD. 
        /// </summary>
        /// <param name="sender">CONTEXTMENU ITEM TO IDENTIFY.</param>
        /// <returns>RETURN NEW ROW DATA.</returns>
        private dynamic MenuItemClicksProcess(dynamic sender)
        {
            // Menu items are told apart by their header text, so the literal strings "Delete" and
            // "Insert" must match the captions exactly.
            if (sender != null)
            {
                CustomMenuItem _contextMenu = sender as CustomMenuItem;

                if (_contextMenu != null)
                {
                    if (_contextMenu.Header.Equals("Delete"))
                    {
                        // The designer removes the row at the menu item's address and returns its
                        // data, which becomes this method's result.
                        var deletedRowData = _dh.RowDeleteProcess(_contextMenu, _configData, this);
                        BFD _bfd = _fdh.GetBFD(_contextMenu.address, _configData);
                        return deletedRowData;
                    }
                    else if (_contextMenu.Header.Equals("Insert"))
                    {
                        RowInsertProcess();
                    }
                }
            }

            // Reached for a null sender, a sender that is not a CustomMenuItem, an unknown
            // caption, or Insert.
            return null;
        }

        /// <summary>
        /// ROW INSERT PROCESS METHOD.
        /// </summary>
        private void RowInsertProcess()
        {

        }

        /// <summary>
        /// To handle the LostKeyboard focus event.
        /// </summary>
        /// <param name="sender">The sender control object</param>
        /// <param name="columnData">The column data</param>
        /// <param name="rowData">The row data</param>
        /// <returns>Returns the result code</returns>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                // Column addresses starting with "H" are header fields and those starting with "B"
                // are body grid fields, so the same column name can be handled differently
                // depending on where it sits.
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case nameof(SocERPCols.LoanTypeId):
                            // A new loan type changes which body columns are shown.
                            VisibleBodyColumnsByLoanTypeId();
                            break;
                        case nameof(SocERPCols.LoanAccId):
                            // Choosing a loan account loads its configuration into the header; see
                            // GetLoanDetailsByLoanAccount.
                            GetLoanDetailsByLoanAccount();
                            break;
                    }
                }
                else if (columnData.Address.StartsWith("B"))
                {
                    switch (columnData.ColumnName)
                    {
                        // Changing the tenure moves the due date and also changes the EMI
                        // schedule, so both are recomputed on the focused row.
                        case nameof(LoanOpeningEnum.Tenure):
                            if (rowData != null)
                            {
                                CalculateDueDate(rowData);
                                SetPaidPrincipleAndInterest(rowData);
                            }
                            break;
                        // Every input to the EMI schedule except tenure and loan date falls
                        // through to a recalculation of paid principal and interest only;
                        // SetPaidPrincipleAndInterest ignores a null row.
                        case nameof(LoanOpeningEnum.LastEMIDate):
                        case nameof(LoanOpeningEnum.LoanAmount):
                        case nameof(LoanOpeningEnum.EMIRoundoffAmt):
                        case nameof(LoanOpeningEnum.IntRate):
                            SetPaidPrincipleAndInterest(rowData);
                            break;
                    }
                }
            }
            // The base handler always runs afterwards, whatever branch was taken, and its result
            // code is returned.
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// Despite the parameter name, LostKeyboardFocus passes the body row here, and the loan
        /// date, tenure and due date are read from and written to that row by their SocERPCols key
        /// names.
        /// </summary>
        public void CalculateDueDate(FTransDynamicData headerData)
        {
            DateTime loanDate = headerData.GetDateTimeTValue(SocERPCols.LoanDate.ToString());
            int tenure = headerData.GetIntTValue(SocERPCols.Tenure.ToString());
            // The due date is the loan date moved forward by the tenure in months. For example, a
            // tenure of 12 gives the same day one year later. AddMonths clamps to the month end,
            // so the 31st moved by one month into a 30-day month lands on the 30th.
            headerData.AssignKeyValue(SocERPCols.DueDate.ToString(), loanDate.AddMonths(tenure));

        }

        /// <summary>
        /// To handle the ButtonClicks event.
        /// </summary>
        /// <param name="sender">The sender control object</param>
        /// <param name="columnData">The column data</param>
        /// <param name="rowData">The row data</param>
        /// <returns>Returns the result code</returns>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Every button is a header field; a button whose address does not start with "H" only
            // reaches the base handler.
            if (columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {
                    case nameof(SocERPCols.Save):
                        SaveProcess();
                        break;
                    case nameof(SocERPCols.Clear):
                        ClearProcess();
                        break;
                    case nameof(SocERPCols.GSF):
                        GSFProcess();
                        break;
                    case nameof(SocERPCols.Browse):
                        BrowseAndImportProcess();
                        break;
                    case nameof(SocERPCols.BulkDelete):
                        // Bulk deletion happens in a separate report dialog, not on this grid.
                        VoucherBulkDelete();
                        break;
                }
            }

            return base.ButtonProcess(sender, columnData, rowData);
        }

        private void VoucherBulkDelete()
        {
            // The report control receives zero as its first argument, as it stands.
            int settledIds = 0;
            FusilUserReportData _bfd = new LoanOpeningsVoucherBulkDeleteReportDesignUC().ReportDesign();
            LoanOpeningsVoucherBulkDeleteReportUC _vbpsr = new LoanOpeningsVoucherBulkDeleteReportUC(settledIds, _bfd, true);
            // The dialog window wraps the report control and is stored on it, so the control can
            // reach its own window; ShowDialog blocks until it closes.
            _vbpsr.cwin = new CustomWindow(_vbpsr, "Ok", "Cancel", "Loan Openings Bulk Delete");
            _vbpsr.cwin.Width = 600;
            _vbpsr.cwin.Height = 500;
            _vbpsr.cwin.ShowDialog();
        }

        /// <summary>
        /// SAVE VALIDATION PROCESS METHOD.
        /// </summary>
        /// <returns>RETURNS TRUE OR FALSE.</returns>
        private bool Validation()
        {
            // The checks run in order and stop at the first failure: header fields, body rows,
            // series and number within the grid, then series and number against the database.
            if (_valHel.HeaderValidation(_configData, _configData._headerData))
            {
                if (_valHel.BodyValidation(_configData))
                {
                    // The series and number checks work on a snapshot list of the grid rows, not
                    // on the bound collection.
                    BFD _bfd = _dexph.GetBFD(FTabs.Body0Tag1Grid.ToString(), _configData);
                    List<FTransDynamicData> bodyDataSourceList = _dexph.GetBodyDataSource(_bfd).ToList();

                    if (new SocERPCalculationHelper().ValidateVSVN(bodyDataSourceList))
                    {
                        // The database check is scoped to the loan openings menu item id, which is
                        // the same id written into each VoucherData.
                        int menuItemId = Convert.ToInt32(CalroVio.Enums.MenuItemId.LoanOpenings);
                        if (new SocERPCalculationHelper().ValidateVSVNByDB(bodyDataSourceList, menuItemId))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// SAVE PROCESS METHOD.
        /// </summary>
        private void SaveProcess()
        {
            // Nothing is built or written unless every validation step passes.
            if (Validation())
            {
                BFD _bfd = _dexph.GetBFD(FTabs.Body0Tag1Grid.ToString(), _configData);
                List<FTransDynamicData> bodyDataSourceList = _dexph.GetBodyDataSource(_bfd).ToList();
                // The loan type is read once from the header and applies to all rows in this save.
                long loanTypeId = _configData._headerData.GetCMDTValue(SocERPCols.LoanTypeId.ToString()).Id;
                if (bodyDataSourceList != null && bodyDataSourceList.Count > 0)
                {
                    // Each body row becomes its own voucher with its own transaction id and XML
                    // document, saved one at a time in grid order.
                    for (int j = 0; j < bodyDataSourceList.Count; j++)
                    {
                        // A new id is requested for every row, after the previous row's batch has
                        // run, from the branch chosen in the header. A row whose id is not above
                        // zero is skipped with no message.
                        long transId = _viewModel.vsd.GetMaxTransId(_configData._headerData.GetCMDTValue(FCols.Branch.ToString()).Id);
                        if (transId > 0)
                        {
                            // Element names here must match the OPENXML paths in ImportSaveProcess
                            // (for example /Mst/Voucher/VoucherData). If a name is renamed on only
                            // one side, that section inserts no rows.
                            XElement mstXEle = new XElement("Mst");
                            XElement voucher = new XElement("Voucher");
                            XElement header = new XElement("Header");
                            XElement socHeader = new XElement("SocHeader");
                            XElement lRHeader = new XElement("LRHeader");
                            XElement accounts = new XElement("Accounts");
                            XElement ledger = new XElement("Ledger");
                            XElement outStandings = new XElement("OutStandings");
                            XElement lastEMIDate = new XElement("LastEMIDate");
                            XElement lRROHeader = new XElement("LRReadOnlyHeader");

                            // The same id serves as TransId in every section and as LoanNo where a
                            // section has one, so all inserted rows for the loan share a key.
                            long _transId = transId;

                            XElement voucherValue = GetVoucherXElement(_transId, bodyDataSourceList[j]);
                            voucher.Add(voucherValue);

                            XElement headerXEleValue = GetHeaderDataXElement(_transId, bodyDataSourceList[j]);
                            header.Add(headerXEleValue);

                            XElement LRheaderXEleValue = GetLRHeaderDataXElement(_transId, bodyDataSourceList[j]);
                            lRHeader.Add(LRheaderXEleValue);

                            XElement socHeaderXEleValue = GetFI_Trans_Soc_HeaderXElement(_transId, bodyDataSourceList[j]);
                            socHeader.Add(socHeaderXEleValue);

                            XElement accountsXEleValue = GetAccountsXElement(_transId, bodyDataSourceList[j]);
                            accounts.Add(accountsXEleValue);

                            XElement ledgerXEleValue = GetLedgerXElement(_transId, bodyDataSourceList[j], loanTypeId);
                            ledger.Add(ledgerXEleValue);

                            XElement outStandingXEleValue = GetOutStandingXElement(_transId, bodyDataSourceList[j]);
                            outStandings.Add(outStandingXEleValue);

                            XElement lastEMIDateXEle = Soc_LastEMIDateQuery(_transId, bodyDataSourceList[j]);
                            // Only EMI loans produce a LastEMIDateData element, so other loan
                            // types leave this container empty.
                            if (lastEMIDateXEle != null)
                            {
                                lastEMIDate.Add(lastEMIDateXEle);
                            }
                            XElement lRROXEle = GetFI_Trans_Soc_LRReadonlyXElement(_transId, bodyDataSourceList[j]);
                            lRROHeader.Add(lRROXEle);

                            mstXEle.Add(voucher);
                            mstXEle.Add(header);
                            mstXEle.Add(socHeader);
                            mstXEle.Add(lRHeader);
                            mstXEle.Add(accounts);
                            mstXEle.Add(ledger);
                            mstXEle.Add(outStandings);
                            mstXEle.Add(lRROHeader);
                            // The empty LastEMIDate container is left out of the document, and the
                            // matching OPENXML section then finds no nodes and inserts nothing.
                            if (lastEMIDate.HasElements)
                            {
                                mstXEle.Add(lastEMIDate);
                            }
                            // This check always passes once the sections above have been added,
                            // because they are added unconditionally.
                            if (mstXEle.HasElements)
                            {
                                ImportSaveProcess(mstXEle);
                            }
                        }
                    }
                    // The success message and clearing happen once after the loop, whether or not
                    // any row was skipped for a non-positive id.
                    _msgh.MessageBox(MessageType.Information, "Loan openings imported successfully.");
                    ClearProcess();
                }
            }
        }

        private XElement Soc_LastEMIDateQuery(long transId, FTransDynamicData rowData)
        {
            // The loan type is read from the header, not from the row, so all rows of one import
            // are either EMI or not.
            if (_configData._headerData.GetCMDTValue(SocERPCols.LoanTypeId.ToString()).Id == (long)MstIdsEnum.Soc_EMI)
            {
                // LoanNo repeats the transaction id, and the date is written in yyyyMMdd form
                // through the row helper.
                return new XElement("LastEMIDateData",
                     new XAttribute("TransId", transId),
                     new XAttribute("LoanNo", transId),
                     new XAttribute("LastEMIDate", rowData.GetDateyyyyMMddTValue(LoanOpeningEnum.LastEMIDate.ToString()))
                     );
            }
            return null;
        }

        private XElement GetOutStandingXElement(long transId, FTransDynamicData rowData)
        {
            // Maps the row to outstanding columns: PDr takes the loan amount, PCr the paid
            // principal, Interest the paid interest and ChargesCr the additional amount. Penal and
            // OtherCharges are fixed at zero. Both account ids come from the header, so every row
            // in the import posts between the same header account and loan account.
            return new XElement("OutStandingsData",
                 new XAttribute("LoanNo", transId),
                 new XAttribute("TransId", transId),
                 new XAttribute("PDr", rowData.GetDecimalTValue(LoanOpeningEnum.LoanAmount.ToString())),
                 new XAttribute("PCr", rowData.GetDecimalTValue(LoanOpeningEnum.PaidPrinciple.ToString())),
                 new XAttribute("Interest", rowData.GetDecimalTValue(LoanOpeningEnum.PaidInterest.ToString())),
                 new XAttribute("Penal", 0),
                 new XAttribute("OtherCharges", 0),
                 new XAttribute("ChargesCr", rowData.GetDecimalTValue(LoanOpeningEnum.AdditionalAmount.ToString())),
                 new XAttribute("AccountId", _configData._headerData.GetCMDTValue(FCols.Account.ToString()).Id),
                 new XAttribute("ContraAccId", _configData._headerData.GetCMDTValue(SocERPCols.LoanAccId.ToString()).Id)
                 );
        }

        private XElement GetVoucherXElement(long transId, FTransDynamicData rowData)
        {
            // The time and the date are read from the local clock in two separate calls and stored
            // as text, HH:mm:ss and yyyy-MM-dd, which the SQL casts to nvarchar and datetime.
            string time = string.Format("{0:HH:mm:ss}", DateTime.Now);
            DateTime currentdate = DateTime.Now;
            string dateStr = currentdate.ToString("yyyy-MM-dd");
            // VS comes from the row's Series value and VN from the row key named by
            // DepositOpenings.SeriesNo. These are the same values the series and number
            // validations checked. The user and machine come from the logged-in session.
            return new XElement("VoucherData",
                   new XAttribute("TransId", transId),
                   new XAttribute("MenuItemId", Convert.ToInt32(CalroVio.Enums.MenuItemId.LoanOpenings)),
                   new XAttribute("VS", rowData.GetStringTValue(SocERPCols.Series.ToString())),
                   new XAttribute("VN", rowData.GetIntTValue(DepositOpenings.SeriesNo.ToString())),
                   new XAttribute("UserId", LoginUserSessionForDataLib._userId),
                   new XAttribute("Status", (int)VoucherStatus.Active),
                   new XAttribute("CreatedDate", dateStr),
                   new XAttribute("CreatedTime", time),
                   new XAttribute("MachineId", LoginUserSessionForDataLib._SysCode)
                   );
        }

        private XElement GetHeaderDataXElement(long transId, FTransDynamicData rowData)
        {
            // Header columns are filled as the code maps them: the loan account id goes to
            // CopyVNoId, the membership number's id to TaxClassId, and the row's OldNo text to
            // Remarks. The date, branch and account come from the screen header.
            return new XElement("HeaderData",
                   new XAttribute("TransId", transId),
                   new XAttribute("Date", _configData._headerData.GetDateTimeTValue(FCols.Date.ToString()).ToString("yyyy-MM-dd")),
                   new XAttribute("BranchId", _configData._headerData.GetCMDTValue(FCols.Branch.ToString()).Id),
                   new XAttribute("AccountId", _configData._headerData.GetCMDTValue(FCols.Account.ToString()).Id),
                   new XAttribute("CopyVNoId", _configData._headerData.GetCMDTValue(SocERPCols.LoanAccId.ToString()).Id),
                   new XAttribute("TaxClassId", rowData.GetCMDTValue(LoanOpeningEnum.MembershipNo.ToString()).Id),
                   new XAttribute("Remarks", rowData.GetStringTValue(LoanOpeningEnum.OldNo.ToString()))
                   );
        }

        private XElement GetLRHeaderDataXElement(long transId, FTransDynamicData rowData)
        {
            // Interest and penal dates are written as yyyy-MM-dd. Interest, penal and charges
            // amounts come from the row's paid columns, and AdjustedAmount is fixed at zero.
            return new XElement("LRHeaderData",
                   new XAttribute("TransId", transId),
                   new XAttribute("LoanNo", transId),
                   new XAttribute("IntCalulatedDate", rowData.GetDateTimeTValue(LoanOpeningEnum.LastIntCalDate.ToString()).ToString("yyyy-MM-dd")),
                   new XAttribute("InterestAmount", rowData.GetDecimalTValue(LoanOpeningEnum.PaidInterest.ToString())),
                   new XAttribute("PenalInterest", rowData.GetDecimalTValue(LoanOpeningEnum.PaidPenal.ToString())),
                   new XAttribute("ChargesAmount", rowData.GetDecimalTValue(LoanOpeningEnum.PaidOtherCharges.ToString())),
                   new XAttribute("AdjustedAmount", 0),
                   new XAttribute("PenalIntCalDate", rowData.GetDateTimeTValue(LoanOpeningEnum.PenalIntCalDate.ToString()).ToString("yyyy-MM-dd"))
                   );
        }

        private XElement GetFI_Trans_Soc_HeaderXElement(long transId, FTransDynamicData rowData)
        {
            // The EMI date is always one month after the loan date, which is the same start date
            // SetPaidPrincipleAndInterest gives the EMI schedule. The loan date is written both as
            // LoanDate and as OpenDate. LoanAmount and the first date read use SocERPCols key
            // names, while the other values use LoanOpeningEnum names.
            return new XElement("SocHeaderData",
                   new XAttribute("TransId", transId),
                   new XAttribute("LoanDate", rowData.GetDateTimeTValue(LoanOpeningEnum.LoanDate.ToString()).ToString("yyyy-MM-dd")),
                   new XAttribute("LoanAmount", rowData.GetDecimalTValue(SocERPCols.LoanAmount.ToString())),
                   new XAttribute("EMIDate", rowData.GetDateTimeTValue(SocERPCols.LoanDate.ToString()).AddMonths(1).ToString("yyyy-MM-dd")),
                   new XAttribute("InterestRate", rowData.GetDecimalTValue(LoanOpeningEnum.IntRate.ToString())),
                   new XAttribute("Tenure", rowData.GetIntTValue(LoanOpeningEnum.Tenure.ToString())),
                   new XAttribute("DueDate", rowData.GetDateTimeTValue(LoanOpeningEnum.DueDate.ToString()).ToString("yyyy-MM-dd")),
                   new XAttribute("RatePerGram", rowData.GetDecimalTValue(LoanOpeningEnum.RatePerGram.ToString())),
                   new XAttribute("LoanSanctioner", rowData.GetDecimalTValue(LoanOpeningEnum.LoanSanctioner.ToString())),
                   new XAttribute("EMIRoundoffAmt", rowData.GetDecimalTValue(LoanOpeningEnum.EMIRoundoffAmt.ToString())),
                   new XAttribute("OpenDate", rowData.GetDateTimeTValue(LoanOpeningEnum.LoanDate.ToString()).ToString("yyyy-MM-dd"))
                   );
        }

        private XElement GetFI_Trans_Soc_LRReadonlyXElement(long transId, FTransDynamicData rowData)
        {
            // Records the already-adjusted figures for the loan: paid principal, additional amount
            // and paid interest.
            return new XElement("LRReadOnlyHeaderData",
                   new XAttribute("TransId", transId),
                   new XAttribute("AdjustedPrinciple", rowData.GetDecimalTValue(LoanOpeningEnum.PaidPrinciple.ToString())),
                   new XAttribute("AdditionalPrinciple", rowData.GetDecimalTValue(LoanOpeningEnum.AdditionalAmount.ToString())),
                   new XAttribute("AdjustedInterest", rowData.GetDecimalTValue(LoanOpeningEnum.PaidInterest.ToString()))
                   );
        }

        private XElement GetLedgerXElement(long transId, FTransDynamicData rowData, long loanTypeId)
        {
            // The LedgerData wrapper is always returned, even when empty, so the Ledger section is
            // always present in the document.
            XElement ledgerDataXEle = new XElement("LedgerData");
            decimal pendingPrinciple = rowData.GetDecimalTValue(LoanOpeningEnum.PendingPrinciple.ToString());
            // A zero or negative pending principal writes no ledger rows. OPENXML then matches no
            // LedgerRowData nodes and FLedger gets nothing for this loan.
            if (pendingPrinciple > 0)
            {
                // First leg: the header account is credited with the pending principal, with the
                // loan account as contra, tagged PRY.
                XElement ledgerXElement = new XElement("LedgerRowData",
                 new XAttribute("TransId", transId),
                 new XAttribute("RNo", 1),
                 new XAttribute("AccountId", _configData._headerData.GetCMDTValue(FCols.Account.ToString()).Id),
                 new XAttribute("ContraAccountId", _configData._headerData.GetCMDTValue(SocERPCols.LoanAccId.ToString()).Id),
                 new XAttribute("Debit", 0),
                 new XAttribute("Credit", pendingPrinciple),
                 new XAttribute("TabId", Convert.ToInt32(LedgerTabIds.TransactionalLedger)),
                 new XAttribute("LIdentity", "PRY")
                 );
                // Second leg mirrors the first: the loan account is debited the same amount, with
                // the header account as contra, tagged REV. For a pending principal of 5000, the
                // pair is Credit 5000 on the account and Debit 5000 on the loan account, both with
                // RNo 1.
                XElement ledgerXElement1 = new XElement("LedgerRowData",
                 new XAttribute("TransId", transId),
                 new XAttribute("RNo", 1),
                 new XAttribute("AccountId", _configData._headerData.GetCMDTValue(SocERPCols.LoanAccId.ToString()).Id),
                 new XAttribute("ContraAccountId", _configData._headerData.GetCMDTValue(FCols.Account.ToString()).Id),
                 new XAttribute("Debit", pendingPrinciple),
                 new XAttribute("Credit", 0),
                 new XAttribute("TabId", Convert.ToInt32(LedgerTabIds.TransactionalLedger)),
                 new XAttribute("LIdentity", "REV")
                 );
                ledgerDataXEle.Add(ledgerXElement);
                ledgerDataXEle.Add(ledgerXElement1);
            }
            // The loanTypeId argument takes no part in building these rows.
            return ledgerDataXEle;
        }

        private XElement GetAccountsXElement(long transId, FTransDynamicData rowData)
        {
            // As with the ledger, an empty AccountsData wrapper is returned when there is nothing
            // to post.
            XElement accountsDataXEle = new XElement("AccountsData");
            decimal loanAmount = rowData.GetDecimalTValue(LoanOpeningEnum.LoanAmount.ToString());
            // One row carrying the full loan amount is written only when the amount is above zero.
            if (loanAmount > 0)
            {
                XElement accountsXElement = new XElement("AccountsRowData",
                 new XAttribute("TransId", transId),
                 new XAttribute("RNo", 1),
                 new XAttribute("AccountId", _configData._headerData.GetCMDTValue(FCols.Account.ToString()).Id),
                 new XAttribute("ContraAccountId", _configData._headerData.GetCMDTValue(SocERPCols.LoanAccId.ToString()).Id),
                 new XAttribute("Amount", loanAmount)
                 );
                accountsDataXEle.Add(accountsXElement);
            }
            return accountsDataXEle;
        }
        private void ImportSaveProcess(XElement mstXEle)
        {
            // The batch has one block per XML section. Each block reads its nodes through OPENXML
            // into a table variable, with column types declared in WITH, then copies them into the
            // real table. The default OPENXML flag maps attributes, matching how every element is
            // built with XAttribute, and an attribute missing from the XML arrives as NULL. The
            // voucher rows are inserted twice: into dbo.Voucher, and into
            // dbo.FI_Trans_VoucherSaveHistory with a constant VoucherMethod of 4.
            string query = @"Begin
DECLARE @voucherTemp TABLE(TransId bigint, MenuItemId int,VS nvarchar(250),VN int,UserId bigint
,Status int,CreatedDate datetime,CreatedTime nvarchar(250),MachineId nvarchar(250) )   
INSERT INTO  @voucherTemp(TransId,MenuItemId,VS,VN,UserId,Status,CreatedDate,CreatedTime,MachineId )    
Select TransId,MenuItemId,VS,VN,UserId,Status,CreatedDate,CreatedTime,MachineId 
From Openxml(@xmlCountImportingAccountWithProperties, '/Mst/Voucher/VoucherData')    
With(TransId bigint, MenuItemId int,VS nvarchar(250),VN int,UserId bigint
,Status int,CreatedDate datetime,CreatedTime nvarchar(250),MachineId nvarchar(250))
Insert Into dbo.Voucher (TransId,MenuItemId,VS,VN,UserId,Status,CreatedDate,CreatedTime,MachineId)   
SElect TransId,MenuItemId,VS,VN,UserId,Status,CreatedDate,CreatedTime,MachineId from @voucherTemp 
Insert Into dbo.FI_Trans_VoucherSaveHistory (TransId,MenuItemId,VS,VN,UserId,VoucherMethod,CreatedDate,CreatedTime,MachineId)   
SElect TransId,MenuItemId,VS,VN,UserId,4,CreatedDate,CreatedTime,MachineId from @voucherTemp

DECLARE @headerTemp TABLE(TransId bigint, Date datetime,BranchId bigint,AccountId bigint,TaxClassId bigint,CopyVNoId bigint,Remarks nvarchar(250))   
INSERT INTO  @headerTemp(TransId,Date,BranchId,AccountId,TaxClassId,CopyVNoId,Remarks)    
Select TransId,Date,BranchId,AccountId,TaxClassId,CopyVNoId,Remarks
From Openxml(@xmlCountImportingAccountWithProperties, '/Mst/Header/HeaderData')    
With(TransId bigint, Date datetime,BranchId bigint,AccountId bigint,TaxClassId bigint,CopyVNoId bigint,Remarks nvarchar(250))
Insert Into dbo.FHeader(TransId,Date,BranchId,AccountId,TaxClassId,CopyVNoId,Remarks)   
SElect TransId,Date,BranchId,AccountId,TaxClassId,CopyVNoId,Remarks from @headerTemp 

DECLARE @LRheaderTemp TABLE(TransId bigint,LoanNo bigint,IntCalulatedDate datetime,InterestAmount decimal(18,6),
PenalInterest decimal(18,6),ChargesAmount decimal(18,6),AdjustedAmount decimal(18,6),PenalIntCalDate datetime)   
INSERT INTO  @LRheaderTemp(TransId,LoanNo,IntCalulatedDate,InterestAmount,
PenalInterest,ChargesAmount,AdjustedAmount,PenalIntCalDate)    
Select TransId,LoanNo,IntCalulatedDate,InterestAmount,
PenalInterest,ChargesAmount,AdjustedAmount,PenalIntCalDate
From Openxml(@xmlCountImportingAccountWithProperties, '/Mst/LRHeader/LRHeaderData')    
With(TransId bigint,LoanNo bigint,IntCalulatedDate datetime,InterestAmount decimal(18,6),
PenalInterest decimal(18,6),ChargesAmount decimal(18,6),AdjustedAmount decimal(18,6),PenalIntCalDate datetime)
Insert Into dbo.FI_Trans_Soc_LRHeader(TransId,LoanNo,IntCalulatedDate,InterestAmount,
PenalInterest,ChargesAmount,AdjustedAmount,PenalIntCalDate)   
SElect TransId,LoanNo,IntCalulatedDate,InterestAmount,
PenalInterest,ChargesAmount,AdjustedAmount,PenalIntCalDate from @LRheaderTemp 

DECLARE @socheaderTemp TABLE(TransId bigint,LoanDate datetime,LoanAmount decimal(18,6),InterestRate decimal(18,6),
Tenure int,EMIDate datetime,DueDate datetime,RatePerGram decimal(18,6),LoanSanctioner decimal(18,6),EMIRoundoffAmt decimal(18,6),OpenDate datetime)   
INSERT INTO  @socheaderTemp(TransId,LoanDate,LoanAmount,InterestRate,Tenure,EMIDate,DueDate,RatePerGram,LoanSanctioner,EMIRoundoffAmt,OpenDate)    
Select TransId,LoanDate,LoanAmount,InterestRate,Tenure,EMIDate,DueDate,RatePerGram,LoanSanctioner,EMIRoundoffAmt,OpenDate
From Openxml(@xmlCountImportingAccountWithProperties, '/Mst/SocHeader/SocHeaderData')    
With(TransId bigint,LoanDate datetime,LoanAmount decimal(18,6),InterestRate decimal(18,6),
Tenure int,EMIDate datetime,DueDate datetime,RatePerGram decimal(18,6),LoanSanctioner decimal(18,6),EMIRoundoffAmt decimal(18,6),OpenDate datetime)
Insert Into dbo.FI_Trans_Soc_Header(TransId,LoanDate,LoanAmount,InterestRate,Tenure,EMIDate,DueDate,RatePerGram,LoanSanctioner,EMIRoundoffAmt,OpenDate)   
SElect TransId,LoanDate,LoanAmount,InterestRate,Tenure,EMIDate,DueDate,RatePerGram,LoanSanctioner,EMIRoundoffAmt,OpenDate from @socheaderTemp 

DECLARE @outstandingsTemp TABLE(TransId bigint,LoanNo bigint, PDr decimal(18,6),PCr decimal(18,6),Interest decimal(18,6), 
Penal decimal(18,6),OtherCharges decimal(18,6),ChargesCr decimal(18,6),AccountId bigint,ContraAccId bigint)   
INSERT INTO  @outstandingsTemp(TransId,LoanNo, PDr,PCr,Interest,Penal,OtherCharges,ChargesCr,AccountId,ContraAccId)    
Select TransId,LoanNo, PDr,PCr,Interest,Penal,OtherCharges,ChargesCr,AccountId,ContraAccId
From Openxml(@xmlCountImportingAccountWithProperties, '/Mst/OutStandings/OutStandingsData')    
With(TransId bigint,LoanNo bigint, PDr decimal(18,6),PCr decimal(18,6),Interest decimal(18,6), 
Penal decimal(18,6),OtherCharges decimal(18,6),ChargesCr decimal(18,6),AccountId bigint,ContraAccId bigint)
Insert Into dbo.FI_Trans_Soc_LoanOutStandings(TransId,LoanNo, PDr,PCr,Interest,Penal,OtherCharges,ChargesCr,AccountId,ContraAccId)   
SElect TransId,LoanNo, PDr,PCr,Interest,Penal,OtherCharges,ChargesCr,AccountId,ContraAccId from @outstandingsTemp

DECLARE @ledgerTemp TABLE(TransId bigint, RNo int,AccountId bigint,ContraAccountId bigint,Debit decimal(18,6),
Credit decimal(18,6),TabId int,LIdentity nvarchar(250))   
INSERT INTO  @ledgerTemp(TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity)    
Select TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity
From Openxml(@xmlCountImportingAccountWithProperties, '/Mst/Ledger/LedgerData/LedgerRowData')    
With(TransId bigint, RNo int,AccountId bigint,ContraAccountId bigint,Debit decimal(18,6),
Credit decimal(18,6),TabId int,LIdentity nvarchar(250))
Insert Into dbo.FLedger(TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity)   
SElect TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity from @ledgerTemp 

DECLARE @lastEMIDateTemp TABLE(TransId bigint, LoanNo bigint,LastEMIDate datetime)   
INSERT INTO  @lastEMIDateTemp(TransId,LoanNo,LastEMIDate)    
Select TransId,LoanNo,LastEMIDate
From Openxml(@xmlCountImportingAccountWithProperties, '/Mst/LastEMIDate/LastEMIDateData')    
With(TransId bigint, LoanNo bigint,LastEMIDate datetime)
Insert Into dbo.FI_Trans_Soc_LastEMIDate(TransId,LoanNo,LastEMIDate)   
SElect TransId,LoanNo,LastEMIDate from @lastEMIDateTemp 

DECLARE @lrROheaderTemp TABLE(TransId bigint, AdjustedPrinciple decimal(18,6),AdditionalPrinciple decimal(18,6),AdjustedInterest decimal(18,6))   
INSERT INTO  @lrROheaderTemp(TransId ,AdjustedPrinciple,AdditionalPrinciple,AdjustedInterest)    
Select TransId ,AdjustedPrinciple,AdditionalPrinciple,AdjustedInterest
From Openxml(@xmlCountImportingAccountWithProperties, '/Mst/LRReadOnlyHeader/LRReadOnlyHeaderData')    
With(TransId bigint, AdjustedPrinciple decimal(18,6),AdditionalPrinciple decimal(18,6),AdjustedInterest decimal(18,6))
Insert Into dbo.FI_Trans_Soc_LRReadOnlyFields(TransId ,AdjustedPrinciple,AdditionalPrinciple,AdjustedInterest)   
SElect TransId ,AdjustedPrinciple,AdditionalPrinciple,AdjustedInterest from @lrROheaderTemp 
End";
            // The XML text is placed inside a single-quoted T-SQL literal, so any apostrophe in
            // the data is doubled to keep the literal closed. sp_xml_preparedocument parses it and
            // returns the handle that every OPENXML call in the query uses. The handle variable
            // must be declared before the query text is appended.
            string xmlImportTransactionSaveQuery = @" Begin " + Environment.NewLine +
           " Declare @input as xml set @input ='"
           + mstXEle?.ToString().Replace("'", "''") + "'" + Environment.NewLine +
           " Declare @xmlCountImportingAccountWithProperties int " + Environment.NewLine +
           " exec sp_xml_preparedocument @xmlCountImportingAccountWithProperties output, @input "
           + Environment.NewLine + query + Environment.NewLine + " End";

            // The whole batch for one loan is sent in a single call, with no result read back.
            new GetDataBaseResultHelper().ExecuteQueryFromDB(xmlImportTransactionSaveQuery);
        }
        /// <summary>
        /// CLEAR PROCESS METHOD.
        /// </summary>
        private void ClearProcess()
        {
            // Header and body are both reset, and then the branch id is written again so the next
            // import starts with a branch.
            _fdh.HeaderClearProcess(_configData);
            _fdh.BodyClearProcess(_configData);
            _oth.SetBranchId(_configData._headerData);
        }

        private void GSFProcess()
        {
            // The sample file's column headings are the names of every LoanOpeningEnum member, in
            // the order Enum.GetValues returns them (by underlying value). A new enum member
            // therefore adds a column to the template.
            List<string> columnNames = new();
            foreach (LoanOpeningEnum member in Enum.GetValues(typeof(LoanOpeningEnum)))
            {
                columnNames.Add(member.ToString());
            }

            // The helper receives the column list together with the "Loan Opening" label, passed
            // twice as the two text arguments it takes.
            new MstGenerateSampleFileHelper().GenerateSampleFileByColumnNamesList(columnNames, "Loan Opening", "Loan Opening");
        }

        private void BrowseAndImportProcess()
        {
            // A loan account must be chosen before importing, because the save, ledger and
            // outstanding data all take their contra account from it.
            if (_configData._headerData.GetCMDTValue(SocERPCols.LoanAccId.ToString()).Id > 0)
            {
                GenerateSampleFileHelper _helper = new();
                string fileName = _helper.OpenDialogBox();
                // A cancelled or empty file choice ends the import with no message.
                if (!string.IsNullOrEmpty(fileName))
                {
                    BFD _bfd = _dexph.GetBFD(FTabs.Body0Tag1Grid.ToString(), _configData);
                    // Excel columns are matched to grid columns by name. The rows load into the
                    // same grid that save later reads, and they are bound to the "Loan Opening"
                    // label, the same one the sample file uses.
                    _helper.BrowseAndImportExcelByColumnNames(_bfd, fileName, "Loan Opening");
                    // After import, paid values are recomputed so imported EMI rows follow the
                    // schedule rather than the file. This is skipped when the user option disables
                    // the calculation.
                    CalculatePaidPrincipleAndPaidInterestForEMI();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Loan Acc Requierd.");
            }
        }

        private void CalculatePaidPrincipleAndPaidInterestForEMI()
        {
            BFD _bfd = _dexph.GetBFD(FTabs.Body0Tag1Grid.ToString(), _configData);
            long loanTypeId = _configData._headerData.GetCMDTValue(SocERPCols.LoanTypeId.ToString()).Id;
            // Only EMI loans are recalculated; for other loan types the imported paid values stay
            // as they are.
            if (loanTypeId > 0 && loanTypeId == (long)MstIdsEnum.Soc_EMI)
            {
                ObservableCollection<FTransDynamicData> bodyDataSourceList = _dexph.GetBodyDataSource(_bfd);
                if (bodyDataSourceList != null && bodyDataSourceList.Count > 0)
                {
                    for (int j = 0; j < bodyDataSourceList.Count; j++)
                    {
                        // Each row is updated in place in the grid's own collection, so the grid
                        // shows the new values.
                        SetPaidPrincipleAndInterest(bodyDataSourceList[j]);
                    }
                }
            }
        }
        private void SetPaidPrincipleAndInterest(FTransDynamicData rowData)
        {
            // A user option can switch off the automatic paid principal and interest calculation,
            // leaving whatever values the row holds.
            if (!LoginUserOptions.DisablePaidPrincipleAndPaidInterestCalculationInLoanOpenings)
            {
                if (rowData != null)
                {
                    DateTime loanDate = rowData.GetDateTimeTValue(LoanOpeningEnum.LoanDate.ToString());
                    DateTime lastEMIDate = rowData.GetDateTimeTValue(LoanOpeningEnum.LastEMIDate.ToString());
                    decimal loanAmount = rowData.GetDecimalTValue(LoanOpeningEnum.LoanAmount.ToString());
                    decimal emiRoundOffAmt = rowData.GetDecimalTValue(LoanOpeningEnum.EMIRoundoffAmt.ToString());
                    decimal interestRate = rowData.GetDecimalTValue(LoanOpeningEnum.IntRate.ToString());
                    int tenure = rowData.GetIntTValue(LoanOpeningEnum.Tenure.ToString());
                    long intrestTypeId = _configData._headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id;
                    double totalInterest = 0;
                    // The schedule starts one month after the loan date, like the EMIDate written
                    // on save, and uses the interest type from the header. The amount and rate are
                    // converted to double for the helper. The total interest output is received
                    // but not used afterwards.
                    List<EMIData> emiDataCollection = new EMICalculationsHelper().CalculateEMI(Convert.ToDouble(loanAmount),
                    tenure, Convert.ToDouble(interestRate), loanDate.AddMonths(1),
                    intrestTypeId, 0, emiRoundOffAmt, out totalInterest);
                    if (emiDataCollection.Count > 0)
                    {
                        // An installment counts as paid when its date is on or before the row's
                        // last EMI date. For example, with monthly installments starting one month
                        // after the loan date, a last EMI date equal to the third installment's
                        // date selects three entries.
                        List<EMIData> paidEMIDataCollection = emiDataCollection.Where(x => x.InstallmentDate <= lastEMIDate).ToList();
                        // When no installment falls on or before the last EMI date, the paid
                        // values already in the row are kept, not reset to zero.
                        if (paidEMIDataCollection != null && paidEMIDataCollection.Count > 0)
                        {
                            decimal principleAmt = rowData.GetDecimalTValue(LoanOpeningEnum.PaidPrinciple.ToString());
                            // Paid principal becomes the sum of the selected installments'
                            // principal, and paid interest the sum of their interest, replacing
                            // the row's values.
                            rowData.AssignKeyValue(LoanOpeningEnum.PaidPrinciple.ToString(), paidEMIDataCollection.Sum(x => x.Principle));
                            decimal intrestAmt = rowData.GetDecimalTValue(LoanOpeningEnum.PaidInterest.ToString());
                            rowData.AssignKeyValue(LoanOpeningEnum.PaidInterest.ToString(), paidEMIDataCollection.Sum(x => x.IntrestAmount));
                        }
                    }
                }
            }
        }
        private void GetLoanDetailsByLoanAccount()
        {
            long loanAccId = _configData._headerData.GetCMDTValue(SocERPCols.LoanAccId.ToString()).Id;
            // Without a chosen loan account (id zero or less), nothing is loaded and column
            // visibility is not changed.
            if (loanAccId > 0)
            {
                // The loan account id is a long converted to text and added directly to the WHERE
                // clause. The aliases in the select list must equal the SocERPCols names used as
                // header keys below.
                string priWorkQuery = "select Series as Series,LoanTypeId as LoanTypeId, InterestAccId as InterestAccId,PenalTypeId as PenalTypeId,LoanSubTypeId as LoanSubTypeId," +
                    "\r\n PenalAccId as PenalAccId, IntrestTypeId as IntrestTypeId from dbo." + SocTables.Soc_LoanConfiguration + " Where LoanAccId = " + loanAccId.ToString();
                GetDataBaseResultHelper priDBC = new();
                DataTable dtable = priDBC.GetDataTableByQuery(priWorkQuery);
                // Only the first configuration row is used. The seven values are copied into the
                // header under their column names, and then loan type visibility is applied using
                // the new loan type.
                if (dtable != null && dtable.Rows.Count > 0)
                {
                    _configData._headerData.AssignKeyValue(LoanTypeId.ToString(), dtable.Rows[0][LoanTypeId.ToString()]);
                    _configData._headerData.AssignKeyValue(InterestAccId.ToString(), dtable.Rows[0][InterestAccId.ToString()]);
                    _configData._headerData.AssignKeyValue(PenalTypeId.ToString(), dtable.Rows[0][PenalTypeId.ToString()]);
                    _configData._headerData.AssignKeyValue(PenalAccId.ToString(), dtable.Rows[0][PenalAccId.ToString()]);
                    _configData._headerData.AssignKeyValue(Series.ToString(), dtable.Rows[0][Series.ToString()]);
                    _configData._headerData.AssignKeyValue(LoanSubTypeId.ToString(), dtable.Rows[0][LoanSubTypeId.ToString()]);
                    _configData._headerData.AssignKeyValue(IntrestTypeId.ToString(), dtable.Rows[0][IntrestTypeId.ToString()]);
                    VisibleBodyColumnsByLoanTypeId();
                }
                // Sub type visibility runs even when no configuration row was found. It then uses
                // whatever sub type the header already holds.
                VisibleBodyColumnsBySubTypeId();
            }

        }

        private void VisibleBodyColumnsBySubTypeId()
        {
            BFD _bfd = _dexph.GetBFD(FTabs.Body0Tag1Grid.ToString(), _configData);
            long loanSubTypeId = _configData._headerData.GetCMDTValue(LoanSubTypeId.ToString()).Id;
            if (loanSubTypeId > 0)
            {
                // The RatePerGram and LoanSanctioner columns are shown only for the gold sub type;
                // any other sub type, or none, collapses them.
                if (loanSubTypeId == (long)MstIdsEnum.Soc_Gold)
                {
                    _dexph.SetVisibilityVisibleToColumns(_bfd, new string[]
                    {
                        LoanOpeningEnum.RatePerGram.ToString(),
                        LoanOpeningEnum.LoanSanctioner.ToString()
                    });
                }
                else
                {
                    _dexph.SetVisibilityCollapseToColumns(_bfd, new string[]
                    {
                        LoanOpeningEnum.RatePerGram.ToString(),
                        LoanOpeningEnum.LoanSanctioner.ToString()
                    });
                }
            }
            else
            {
                _dexph.SetVisibilityCollapseToColumns(_bfd, new string[]
                {
                    LoanOpeningEnum.RatePerGram.ToString(),
                    LoanOpeningEnum.LoanSanctioner.ToString()
                });
            }
        }
        private void VisibleBodyColumnsByLoanTypeId()
        {
            long loanTypeId = _configData._headerData.GetCMDTValue(LoanTypeId.ToString()).Id;
            // With no loan type selected, column visibility is left unchanged.
            if (loanTypeId > 0)
            {
                BFD _bfd = _dexph.GetBFD(FTabs.Body0Tag1Grid.ToString(), _configData);
                switch (loanTypeId)
                {
                    // Both one-time types hide PendingInterest and show the interest and penal
                    // calculation date columns, which feed the LRHeaderData dates.
                    case (long)MstIdsEnum.Soc_OneTimeAcural:
                    case (long)MstIdsEnum.Soc_OneTimeDirect:
                        _dexph.SetVisibilityCollapseToColumns(_bfd, new string[]
                        {
                            LoanOpeningEnum.PendingInterest.ToString()
                        });
                        _dexph.SetVisibilityVisibleToColumns(_bfd, new string[]
                        {
                            LoanOpeningEnum.LastIntCalDate.ToString(),
                            LoanOpeningEnum.PenalIntCalDate.ToString()
                        });
                        break;
                    // EMI is the reverse: the calculation date columns are hidden and
                    // PendingInterest is shown.
                    case (long)MstIdsEnum.Soc_EMI:
                        _dexph.SetVisibilityCollapseToColumns(_bfd, new string[]
                        {
                            LoanOpeningEnum.LastIntCalDate.ToString(),
                            LoanOpeningEnum.PenalIntCalDate.ToString()
                        });
                        _dexph.SetVisibilityVisibleToColumns(_bfd, new string[]
                        {
                            LoanOpeningEnum.PendingInterest.ToString()
                        });
                        // Loan types other than these three leave the current visibility as it is.
                        break;
                }
            }
        }
        /// <summary>
        /// To handle the ComboBox load events.
        /// </summary>
        /// <param name="sender">The sender control object</param>
        /// <param name="columnData">The column data</param>
        /// <param name="rowData">The row data</param>
        /// <returns>Returns the result code</returns>
        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        // The loan account combo is filled only when it loads in the header; the
                        // helper receives the combo itself as sender.
                        case nameof(SocERPCols.LoanAccId):
                            new SocERPQueryHelper().GetLoanAcocuntsList(sender);
                            break;
                    }
                }
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// This property only forwards to the base value, reading and writing it unchanged.
        /// </summary>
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
        #endregion
    }
}
