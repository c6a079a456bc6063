/*
 * Records opening balances for society deposits. A header picks the deposit account, and each grid
 * row in tab B1 holds one deposit with its term, rate, amounts and nominee. Editing the term, rate
 * or amount fields, or importing rows from a file, recomputes the maturity date and then the
 * interest and maturity amounts with a formula chosen by the deposit type id. That id is loaded
 * into the header from the deposit account's configuration. Saving validates the data, then for
 * each body row takes a transaction id, builds one XML document with eight sections and runs one
 * SQL batch that shreds it into the deposit, voucher, ledger and related tables. The shared state
 * is _configData: its header data carries the account, branch and type ids, and nearly every
 * method here reads them.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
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

#endregion

namespace PririTix.Masters
{
    /// <summary>
    /// Screen class that overrides the base transaction hooks for row edit ending, combo loading,
    /// focus loss, button clicks and menu clicks. Apart from the row edit and menu hooks, each
    /// override finishes by returning the base class result for the same arguments.
    /// </summary>
    public class Soc_DepositOpeningsUC : LandevelBaseTrans
    {
        #region Helpers

        //All Libraries should be initlize in here.
        public LandevelTransValidationHelper _valHel;
        public LandevelTransProcess _oth;
        public LandevelTransDesigner _dh;

        //Design
        internal FI_TransDesigner.Helpers.FTransViewModel _viewModel;
        public FI_MessageLib.Helper.MSGHelper _msgh;
        /// <summary>
        /// Every read of the body grid goes through this helper: it resolves the B1 tab to its
        /// grid, returns the grid's rows and collapses or shows columns.
        /// </summary>
        public FI_TransDesigner.Helpers.FIDevExpHelper _dexph;
        public Soc_DepositCalculationHelper _socCalHelper;
        #endregion Helpers

        /// <summary>
        /// The steps must run in this order because each one needs the previous result. The column
        /// definitions go into _configData, Design builds the screen from them, and the branch id
        /// is then written into the header data that Design produced.
        /// </summary>
        public Soc_DepositOpeningsUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            this.FMData = fmData;
            _socCalHelper = new Soc_DepositCalculationHelper();
            _valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(fmData);
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData(0);
            // The design class fills the system-defined columns into the fresh features object and
            // returns it, replacing the object built on the previous line. Design relies on this
            // result, so it must not run before this line.
            _configData = new Soc_DepositOpeningsDesignUC(this).GetSystemDefinedColumns(_configData);

            Design();

            // Writes the branch id into the header data. Save reads it back when it asks for a
            // transaction id, and ClearProcess restores it after wiping the header.
            _oth.SetBranchId(_configData._headerData);
        }

        /// <summary>
        /// When the screen loads, focus moves to its first control and MonthlyInstallments is
        /// collapsed in the body grid. GetDepositAccDetails shows the column again only when the
        /// selected account has the recurring deposit type.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
            BFD _bfd;
            _bfd = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
            _dexph.SetVisibilityCollapseToColumns(_bfd,
             new string[] { DepositOpenings.MonthlyInstallments.ToString()
});
        }

        private void Design()
        {
            // Replaces the whole screen content with the header design built from _configData, so
            // any content set earlier is discarded.
            this.Content = _dh.GetHeaderDesignProcess(_configData);
        }

        //For stopping to edit some columns in edit mode.
        //And stopping to enter empty value in edit mode or new row added mode
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            // Delegates the whole check to the designer, which decides the result and fills
            // errorMsg; this class adds no rules of its own.
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }

        //For adding default value by column assignment.
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            // Asks the designer for a new row. A null result is passed back unchanged, with no
            // default assigned.
            var _nrow = _dh.NewRowData(bfd);
            if (_nrow != null)
            {
                // Seeds the row's series with DefaultVS. GetDepositAccDetails sets DefaultVS from
                // the Series column of the chosen account's configuration, so rows added after an
                // account is picked inherit that series.
                _nrow.AssignKeyValue(SocERPCols.Series.ToString(), _configData.DefaultVS);
            }
            return _nrow;
        }

        //Loads the deposit accounts list into the deposit account lookup
        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                // Only the header DepositAccId combo is filled here, with the deposit accounts
                // list. Every other combo, body combos included, is left to the base loader.
                if (columnData.Address.StartsWith("H"))
                {
                    if (columnData.ColumnName == nameof(SocERPCols.DepositAccId))
                    {
                        SocERPQueryHelper s = new SocERPQueryHelper();
                        s.GetDepositAcocuntsList(sender);
                    }
                }
            }

            // The base loader still runs for the DepositAccId combo as well, after the deposit
            // account list has been loaded into it.
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Menu Item Click
        /// </summary>
        /// <param name="sender"></param>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }

        /// <summary>
        /// Only a sender that is a CustomMenuItem is handled. A "Delete" header runs the designer's
        /// row delete and returns its result. Every other case, "Insert" included, returns null.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                var _rowctx = sender as CustomMenuItem;
                if (_rowctx != null)
                {
                    // The header is matched with Equals against the exact text "Delete", so a
                    // header with different casing or extra spacing falls through to the Insert
                    // check and then to null.
                    if (_rowctx.Header.Equals("Delete"))
                    {
                        FTransDynamicData ftData = _dh.RowDeleteProcess(_rowctx, _configData, this, false);
                        BFD _dbfd = _fdh.GetBFD(_rowctx.address, _configData);
                        return ftData;
                    }
                    else if (_rowctx.Header.Equals("Insert"))
                    {
                        RowInsertProcess();
                    }
                }
            }
            return null;
        }

        private void RowInsertProcess()
        {
        }

        /// <summary>
        /// A header or body field losing focus triggers recalculation, and the base handler runs
        /// afterwards in every case. A header DepositAccId change reloads the account's
        /// configuration; body changes recompute the row they belong to.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    if (columnData.ColumnName == nameof(SocERPCols.DepositAccId))
                    {
                        GetDepositAccDetails();
                    }
                }
                else if (columnData.Address.StartsWith("B"))
                {
                    switch (columnData.ColumnName)
                    {
                        // Term fields recompute the maturity date first, because every interest
                        // formula reads MaturityDate. For example, Years 1, Months 6 and Days 10
                        // move the deposit date forward by one year, then six months, then ten
                        // days, and interest is then computed up to that new date.
                        case nameof(DepositOpenings.Years):
                        case nameof(DepositOpenings.Months):
                        case nameof(DepositOpenings.Days):
                            if (rowData != null)
                            {
                                CalculateMaturityDate(rowData);
                                DepositIntAmountCalculation(rowData, string.Empty);
                            }
                            break;
                        // Rate and amount do not affect the maturity date, so only the interest
                        // step runs. Passing an empty source column name matches the call made for
                        // term fields and during import.
                        case nameof(DepositOpenings.InterestRate):
                        case nameof(DepositOpenings.Amount):
                            if (rowData != null)
                            {
                                DepositIntAmountCalculation(rowData, string.Empty);
                            }
                            break;
                    }
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// Dispatches the header buttons by column name; a name not listed here only reaches the
        /// base handler.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {
                    case "Save":
                        SaveProcess();
                        break;
                    case "Clear":
                        ClearProcess();
                        break;
                    case "GSF":
                        GSFProcess();
                        break;
                    case "Browse":
                        BrowseAndImportProcess();
                        break;
                    case "BulkDelete":
                        VoucherBulkDelete();
                        break;
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Opens the bulk delete report in a 600 by 500 modal window with a transaction id of 0.
        /// ShowDialog blocks this handler until the window closes.
        /// </summary>
        private void VoucherBulkDelete()
        {
            int transId = 0;
            DepositOpeningsVoucherBulkDeleteReportDesignUC reportDesign = new DepositOpeningsVoucherBulkDeleteReportDesignUC();
            DepositOpeningsVoucherBulkDeleteReportUC bulkDelete = new DepositOpeningsVoucherBulkDeleteReportUC(transId, reportDesign.ReportDesign(), true);
            bulkDelete.cwin = new CustomWindow(bulkDelete, "Ok", "Cancel", "Deposit Openings Bulk Delete");
            bulkDelete.cwin.Width = 600;
            bulkDelete.cwin.Height = 500;
            bulkDelete.cwin.ShowDialog();
        }

        #region save Process

        /// <summary>
        /// Runs four checks in sequence, and each runs only if the previous one passed: header
        /// validation, body validation, ValidateVSVN over the body rows, then ValidateVSVNByDBForDO
        /// with this screen's menu item id. The first failure returns false, with no further checks
        /// run.
        /// </summary>
        private bool Validation()
        {
            if (_valHel.HeaderValidation(_configData, _configData._headerData) != false
                && _valHel.BodyValidation(_configData) != false)
            {
                BFD _bfd;
                _bfd = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
                // Takes a list snapshot of the B1 grid rows, so both VSVN checks see the same set
                // of rows.
                List<FTransDynamicData> _bodyData = _dexph.GetBodyDataSource(_bfd).ToList();

                SocERPCalculationHelper s = new();
                if (s.ValidateVSVN(_bodyData))
                {
                    int _menuItemId = Convert.ToInt32(CalroVio.Enums.MenuItemId.SocietiesDepositOpenings);
                    s = new SocERPCalculationHelper();
                    if (s.ValidateVSVNByDBForDO(_bodyData, _menuItemId))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Saves only after Validation passes, and with an empty body it neither saves nor shows a
        /// message. Each body row becomes its own transaction, written to the database by a
        /// separate batch before the next row is built.
        /// </summary>
        private void SaveProcess()
        {
            if (Validation())
            {
                BFD _dbfd = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
                List<FTransDynamicData> _bodyData = _dexph.GetBodyDataSource(_dbfd).ToList();
                if (_bodyData != null && _bodyData.Count > 0)
                {
                    for (int j = 0; j < _bodyData.Count; j++)
                    {
                        // The transaction id is requested again for every row, after the previous
                        // row's batch has already run. A row whose id is not positive is skipped
                        // silently, and the success message below still appears.
                        long _transId = _viewModel.vsd.GetMaxTransId(_configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
                        if (_transId > 0)
                        {
                            // A fresh set of section elements is built for each row, so each batch
                            // carries exactly one deposit. The element names must match the
                            // OPENXML paths in ImportSaveProcess, such as
                            // /Mst/Voucher/VoucherData.
                            XElement MstX = new XElement("Mst");
                            XElement vchrX = new XElement("Voucher");
                            XElement headerX = new XElement("Header");
                            XElement TripSheetMstX = new XElement("SocHeader");
                            XElement LRHeaderX = new XElement("LRHeader");
                            XElement accountsX = new XElement("Accounts");
                            XElement ledgerX = new XElement("Ledger");
                            XElement osX = new XElement("OutStandings");
                            XElement NomineeDetailsX = new XElement("NomineeDetails");

                            // The same id is used as TransId in every section, and as DepositNo in
                            // the interest and outstanding sections. This is what links the rows
                            // inserted into the different tables.
                            long _tId = _transId;
                            //xml formations
                            // Voucher
                            XElement vchRw = GetVoucherXElement(_tId, _bodyData[j]);
                            vchrX.Add(vchRw);

                            //Header
                            XElement headerRw = GetHeaderDataXElement(_tId, _bodyData[j]);
                            headerX.Add(headerRw);

                            //LRHeader
                            XElement lrheaderRw = GetLRHeaderDataXElement(_tId, _bodyData[j]);
                            LRHeaderX.Add(lrheaderRw);

                            //MST
                            XElement mstRw = GetFI_Trans_Soc_HeaderXElement(_tId, _bodyData[j]);
                            TripSheetMstX.Add(mstRw);

                            //Accounts
                            XElement acRw = GetAccountsXElement(_tId, _bodyData[j]);
                            accountsX.Add(acRw);

                            //Ledger
                            XElement lgRw = GetLedgerXElement(_tId, _bodyData[j]);
                            ledgerX.Add(lgRw);

                            //outstandings
                            XElement osRw = GetOutStandingXElement(_tId, _bodyData[j]);
                            osX.Add(osRw);


                            //Nominee
                            XElement empRw = GetNomineeDetails(_tId, _bodyData[j]);
                            NomineeDetailsX.Add(empRw);

                            // The order of the sections here does not matter to the batch, because
                            // each OPENXML query selects its section by its own absolute path.
                            MstX.Add(vchrX);
                            MstX.Add(headerX);
                            MstX.Add(TripSheetMstX);
                            MstX.Add(LRHeaderX);
                            MstX.Add(accountsX);
                            MstX.Add(ledgerX);
                            MstX.Add(osX);
                            MstX.Add(NomineeDetailsX);

                            if (MstX.HasElements)
                            {
                                // Sends this row's XML in one batch; the next loop iteration then
                                // requests a new transaction id.
                                ImportSaveProcess(MstX);
                            }
                        }
                    }


                    // Shown once after the loop, then header and body are cleared, so the grid no
                    // longer shows the saved rows.
                    _msgh.MessageBox(MessageType.Information, "Deposit openings saved successfully.");

                    ClearProcess();
                }
            }
        }

        /// <summary>
        /// Builds a single outstanding row with RNo 1. The opening balance goes to PCr and the paid
        /// interest to Interest, while PDr and Payable stay 0. The header party account is
        /// AccountId and the deposit account is ContraAccId.
        /// </summary>
        private XElement GetOutStandingXElement(long transId, FTransDynamicData rowData)
        {
            return new XElement("OutStandingsData",
            new XAttribute("DepositNo", transId),
            new XAttribute("TransId", transId),
            new XAttribute("PDr", 0),
            new XAttribute("PCr", rowData.GetDecimalTValue(DepositOpenings.OpeningBalance.ToString())),
            new XAttribute("Interest", rowData.GetDecimalTValue(DepositOpenings.PaidInterest.ToString())),
            new XAttribute("Payable", 0),
            new XAttribute("RNo", 1),
            new XAttribute("AccountId", _configData._headerData.GetCMDTValue(FCols.TransPartA.ToString()).Id),
            new XAttribute("ContraAccId", _configData._headerData.GetCMDTValue(SocERPCols.DepositAccId.ToString()).Id)
);
        }


        //Voucher
        private XElement GetVoucherXElement(long transId, FTransDynamicData rowData)
        {
            // Time and date come from the local machine clock, formatted as HH:mm:ss and
            // yyyy-MM-dd to fit the nvarchar and datetime columns of the voucher table variable.
            string _machineTime = string.Format("{0:HH:mm:ss}", DateTime.Now);
            string _machineDate = DateTime.Now.ToString("yyyy-MM-dd");
            int _menuItemId = Convert.ToInt32(CalroVio.Enums.MenuItemId.SocietiesDepositOpenings);

            // VS is the row's series and VN its SeriesNo, the same values that Validation checked.
            // Status is always written as 0, and the user and machine come from the login session.
            return new XElement("VoucherData",
            new XAttribute("TransId", transId),
            new XAttribute("MenuItemId", _menuItemId),
            new XAttribute("VS", rowData.GetStringTValue(SocERPCols.Series.ToString())),
            new XAttribute("VN", rowData.GetIntTValue(DepositOpenings.SeriesNo.ToString())),
            new XAttribute("UserId", LoginUserSessionForDataLib._userId),
            new XAttribute("Status", 0),
            new XAttribute("CreatedDate", _machineDate),
            new XAttribute("CreatedTime", _machineTime),
            new XAttribute("MachineId", LoginUserSessionForDataLib._SysCode));
        }
        //Header
        private XElement GetHeaderDataXElement(long transId, FTransDynamicData rowData)
        {
            // These are generic header columns carrying deposit values. CopyVNoId holds the header
            // deposit account, TaxClassId the row's MemberShipNo id and Remarks the row's OldNo
            // value. The batch copies TaxClassId into FI_Trans_Soc_DepositMemberDetails as
            // MemberId, with RNo 1.
            return new XElement("HeaderData",
             new XAttribute("TransId", transId),
             new XAttribute("Date", _configData._headerData.GetDateTimeTValue(SocERPCols.Date.ToString()).ToString("yyyy-MM-dd")),
             new XAttribute("BranchId", _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id),
             new XAttribute("AccountId", _configData._headerData.GetCMDTValue(FCols.TransPartA.ToString()).Id),
             new XAttribute("CopyVNoId", _configData._headerData.GetCMDTValue(SocERPCols.DepositAccId.ToString()).Id),
             new XAttribute("TaxClassId", rowData.GetCMDTValue(DepositOpenings.MemberShipNo.ToString()).Id),
             new XAttribute("Remarks", rowData.GetStringTValue(LoanOpeningEnum.OldNo.ToString())));
        }

        //LRHeader
        private XElement GetLRHeaderDataXElement(long transId, FTransDynamicData rowData)
        {
            // Seeds the interest calculation record. Both interest columns take PaidInterest, both
            // date columns take LastIntCalDate, and BalanceAmount takes the row Amount.
            return new XElement("LRHeaderData",
               new XAttribute("TransId", transId),
               new XAttribute("DepositNo", transId),
               new XAttribute("IntCalulatedDate", rowData.GetDateTimeTValue(DepositOpenings.LastIntCalDate.ToString()).ToString("yyyy-MM-dd")),
               new XAttribute("InterestAmount", rowData.GetDecimalTValue(DepositOpenings.PaidInterest.ToString())),
               new XAttribute("NetInterest", rowData.GetDecimalTValue(DepositOpenings.PaidInterest.ToString())),
               new XAttribute("BalanceAmount", rowData.GetDecimalTValue(DepositOpenings.Amount.ToString())),
               new XAttribute("LastIntCalDate", rowData.GetDateTimeTValue(DepositOpenings.LastIntCalDate.ToString()).ToString("yyyy-MM-dd")));

        }
        //Deposit Header
        private XElement GetFI_Trans_Soc_HeaderXElement(long transId, FTransDynamicData rowData)
        {
            // Carries the deposit terms, with MaturityDate and the amounts as computed on screen.
            // The interest type comes from the header, while the account number and operative type
            // come from the row. Dates use yyyy-MM-dd so SQL Server parses them into the datetime
            // columns. The batch adds a fixed AccountTypeId when it inserts this row.
            return new XElement("DepositHeaderData",
             new XAttribute("TransId", transId),
             new XAttribute("DepositAccId", _configData._headerData.GetCMDTValue(SocERPCols.DepositAccId.ToString()).Id),
             new XAttribute("AccountNo", rowData.GetCMDTValue(DepositOpenings.AccountNo.ToString()).Id),
             new XAttribute("IntCalulatedDate", rowData.GetDateTimeTValue(DepositOpenings.LastIntCalDate.ToString()).ToString("yyyy-MM-dd")),
             new XAttribute("Years", rowData.GetIntTValue(DepositOpenings.Years.ToString())),
             new XAttribute("Months", rowData.GetIntTValue(DepositOpenings.Months.ToString())),
             new XAttribute("Days", rowData.GetIntTValue(DepositOpenings.Days.ToString())),
             new XAttribute("InterestRate", rowData.GetDecimalTValue(DepositOpenings.InterestRate.ToString())),
             new XAttribute("Amount", rowData.GetDecimalTValue(DepositOpenings.Amount.ToString())),
             new XAttribute("MonthlyInstallments", rowData.GetDecimalTValue(DepositOpenings.MonthlyInstallments.ToString())),
             new XAttribute("MaturityAmount", rowData.GetDecimalTValue(DepositOpenings.MaturityAmount.ToString())),
             new XAttribute("MaturityDate", rowData.GetDateTimeTValue(DepositOpenings.MaturityDate.ToString()).ToString("yyyy-MM-dd")),
             new XAttribute("IntrestTypeId", _configData._headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id),
             new XAttribute("IntCalTypeId", _configData._headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id),
             new XAttribute("OperativeTypeId", rowData.GetCMDTValue(DepositOpenings.OperativeType.ToString()).Id),
             new XAttribute("OpenDate", rowData.GetDateTimeTValue(DepositOpenings.DepositDate.ToString()).ToString("yyyy-MM-dd")));

        }

        //Ledger
        private XElement GetLedgerXElement(long transId, FTransDynamicData rowData)
        {
            // Adds ledger rows only when the opening balance is positive. With 0 or a negative
            // balance, LedgerData stays empty, the LedgerRowData path matches nothing and no
            // ledger rows are inserted.
            XElement lrd = new XElement("LedgerData");
            decimal OpenBaln = rowData.GetDecimalTValue(DepositOpenings.OpeningBalance.ToString());
            if (OpenBaln > 0)
            {
                // The two rows mirror each other: PRY debits the header party account against the
                // deposit account, and REV credits the deposit account against the party account.
                // For example, an opening balance of 5000 gives Debit 5000 on one and Credit 5000
                // on the other, so the pair balances. Both rows use RNo 1.
                XElement lrPay = new XElement("LedgerRowData",
                   new XAttribute("TransId", transId),
                   new XAttribute("RNo", 1),
                   new XAttribute("AccountId", _configData._headerData.GetCMDTValue(FCols.TransPartA.ToString()).Id),
                   new XAttribute("ContraAccountId", _configData._headerData.GetCMDTValue(SocERPCols.DepositAccId.ToString()).Id),
                   new XAttribute("Debit", OpenBaln),
                   new XAttribute("Credit", 0),
                   new XAttribute("TabId", Convert.ToInt32(LedgerTabIds.DepositOpenings)),
                   new XAttribute("LIdentity", "PRY"));

                XElement lrRev = new XElement("LedgerRowData",
                   new XAttribute("TransId", transId),
                   new XAttribute("RNo", 1),
                   new XAttribute("AccountId", _configData._headerData.GetCMDTValue(SocERPCols.DepositAccId.ToString()).Id),
                   new XAttribute("ContraAccountId", _configData._headerData.GetCMDTValue(FCols.TransPartA.ToString()).Id),
                   new XAttribute("Debit", 0),
                   new XAttribute("Credit", OpenBaln),
                   new XAttribute("TabId", Convert.ToInt32(LedgerTabIds.DepositOpenings)),
                   new XAttribute("LIdentity", "REV"));
                lrd.Add(lrPay);
                lrd.Add(lrRev);
            }
            return lrd;
        }

        private XElement GetAccountsXElement(long transId, FTransDynamicData rowData)
        {
            // Adds one accounts row only when the value under the LoanAmount key is positive;
            // otherwise AccountsData stays empty and FAccounts gets nothing for this deposit.
            XElement accts = new XElement("AccountsData");
            decimal a = rowData.GetDecimalTValue(LoanOpeningEnum.LoanAmount.ToString());
            if (a > 0)
            {
                XElement accRw = new XElement("AccountsRowData",
                    new XAttribute("TransId", transId),
                    new XAttribute("RNo", 1),
                    new XAttribute("AccountId", _configData._headerData.GetCMDTValue(FCols.TransPartA.ToString()).Id),
                    new XAttribute("ContraAccountId", _configData._headerData.GetCMDTValue(SocERPCols.DepositAccId.ToString()).Id),
                    new XAttribute("Amount", a));
                accts.Add(accRw);
            }
            return accts;
        }


        /// <summary>
        /// Writes one nominee per deposit row from the row's salutation, name, birth date and
        /// relation type.
        /// </summary>
        private XElement GetNomineeDetails(long transId, FTransDynamicData rowData)
        {
            return new XElement("NomineeData",
                new XAttribute("TransId", transId),
                new XAttribute("SalutationId", rowData.GetCMDTValue(DepositOpenings.Salutation.ToString()).Id),
            new XAttribute("Name", rowData.GetStringTValue(DepositOpenings.Name.ToString())),
            new XAttribute("DOB", rowData.GetDateTimeTValue(DepositOpenings.DOB.ToString()).ToString("yyyy-MM-dd")),
            new XAttribute("RelationType", rowData.GetStringTValue(DepositOpenings.RelationType.ToString())));
        }
        /// <summary>
        /// Inserts one deposit's data into all of its tables with a single database call built from
        /// the XML of one body row.
        /// </summary>
        private void ImportSaveProcess(XElement mstXEle)
        {
            // Each block follows the same pattern: read one section through OPENXML into a table
            // variable, then insert from it. The voucher rows go both to Voucher and to
            // FI_Trans_VoucherSaveHistory, with VoucherMethod 4. The header rows go both to
            // FHeader and to the deposit member details table. The column names in each WITH
            // clause must match the attribute names built by the Get…XElement methods, and an
            // attribute not listed there is not read.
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
Insert Into dbo.FI_Trans_Soc_DepositMemberDetails(TransId,RNo,MemberId)   
SElect TransId,1,TaxClassId from @headerTemp 

DECLARE @accountsTemp TABLE(TransId bigint, RNo int, AccountId bigint, ContraAccountId bigint, Amount decimal(18,6))   
INSERT INTO  @accountsTemp(TransId, RNo, AccountId, ContraAccountId, Amount)
Select TransId, RNo, AccountId, ContraAccountId, Amount
From Openxml(@xmlCountImportingAccountWithProperties, '/Mst/Accounts/AccountsData/AccountsRowData')
With(TransId bigint, RNo int, AccountId bigint, ContraAccountId bigint, Amount decimal(18,6))
Insert Into dbo.FAccounts(TransId, RNo, AccountId, ContraAccountId, Amount)
SElect TransId,RNo,AccountId,ContraAccountId,Amount from @accountsTemp

DECLARE @LRheaderTemp TABLE(TransId bigint,DepositNo bigint,IntCalulatedDate datetime,InterestAmount decimal(18,6),
NetInterest decimal(18,6),BalanceAmount decimal(18,6), LastIntCalDate datetime)   
INSERT INTO  @LRheaderTemp(TransId,DepositNo,IntCalulatedDate,InterestAmount,NetInterest,BalanceAmount,LastIntCalDate)  
Select TransId,DepositNo,IntCalulatedDate,InterestAmount,
NetInterest,BalanceAmount,LastIntCalDate
From Openxml(@xmlCountImportingAccountWithProperties, '/Mst/LRHeader/LRHeaderData')    
With(TransId bigint,DepositNo bigint,IntCalulatedDate datetime,InterestAmount decimal(18,6)
,NetInterest decimal(18,6),BalanceAmount decimal(18,6),LastIntCalDate datetime)
Insert Into dbo.FI_Trans_Soc_DepositIntCalculations(TransId,DepositNo,IntCalulatedDate,InterestAmount,NetInterest,BalanceAmount,LastIntCalDate)
SElect TransId,DepositNo,IntCalulatedDate,InterestAmount,NetInterest,BalanceAmount,LastIntCalDate
from @LRheaderTemp 

DECLARE @socheaderTemp TABLE(TransId bigint,DepositAccId bigint,AccountNo bigint,IntCalulatedDate datetime,Years int ,Months int,Days int, InterestRate decimal(18,6),
Amount  decimal(18,6),MaturityDate datetime ,MaturityAmount decimal(18,6),OperativeTypeId bigint,MonthlyInstallments decimal(18,6),IntrestTypeId bigint,OpenDate datetime)
INSERT INTO  @socheaderTemp(TransId,DepositAccId,AccountNo,IntCalulatedDate,Years,Months,Days,InterestRate,Amount,MaturityDate,MaturityAmount,OperativeTypeId,MonthlyInstallments,IntrestTypeId,OpenDate)  
Select TransId,DepositAccId,AccountNo,IntCalulatedDate,Years,Months,Days,InterestRate,Amount,MaturityDate,MaturityAmount,OperativeTypeId,MonthlyInstallments,IntrestTypeId,OpenDate
From Openxml(@xmlCountImportingAccountWithProperties, '/Mst/SocHeader/DepositHeaderData')    
With(TransId bigint,DepositAccId bigint,AccountNo bigint,IntCalulatedDate datetime,Years int ,Months int,Days int, InterestRate decimal(18,6),
Amount  decimal(18,6),MaturityDate datetime ,MaturityAmount decimal(18,6),OperativeTypeId bigint, MonthlyInstallments decimal(18,6),IntrestTypeId bigint,OpenDate datetime)
Insert Into dbo.FI_Trans_Soc_DepositHeader(TransId,DepositAccId,AccountNo,IntCalulatedDate,Years,Months,Days,InterestRate,Amount,MaturityDate,MaturityAmount,OperativeTypeId,AccountTypeId,MonthlyInstallments,IntrestTypeId,OpenDate)   
SElect TransId,DepositAccId,AccountNo,IntCalulatedDate,Years,Months,Days,InterestRate,Amount,MaturityDate,MaturityAmount,OperativeTypeId,10009100000186,MonthlyInstallments,IntrestTypeId,OpenDate from @socheaderTemp

DECLARE @outstandingsTemp TABLE(TransId bigint,DepositNo bigint, PDr decimal(18,6),PCr decimal(18,6),Interest decimal(18,6),
Payable decimal(18,6), RNo int, AccountId bigint, ContraAccId bigint)
INSERT INTO  @outstandingsTemp(TransId,DepositNo, PDr,PCr,Interest,Payable,RNo,AccountId,ContraAccId)     
Select TransId,DepositNo, PDr,PCr,Interest,Payable,RNo,AccountId,ContraAccId
From Openxml(@xmlCountImportingAccountWithProperties, '/Mst/OutStandings/OutStandingsData')   
With(TransId bigint,DepositNo bigint, PDr decimal(18,6),PCr decimal(18,6),Interest decimal(18,6),
Payable decimal(18,6), RNo int, AccountId bigint, ContraAccId bigint)
Insert Into dbo.FI_Trans_Soc_DepositOutStandings (TransId,DepositNo, PDr,PCr,Interest,Payable,RNo,AccountId,ContraAccId)   
SElect TransId,DepositNo, PDr,PCr,Interest,Payable,RNo,AccountId,ContraAccId from @outstandingsTemp

DECLARE @ledgerTemp TABLE(TransId bigint, RNo int,AccountId bigint,ContraAccountId bigint,Debit decimal(18,6),
Credit decimal(18,6),TabId int,LIdentity nvarchar(250))   
INSERT INTO  @ledgerTemp(TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity)    
Select TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity
From Openxml(@xmlCountImportingAccountWithProperties, '/Mst/Ledger/LedgerData/LedgerRowData')    
With(TransId bigint, RNo int,AccountId bigint,ContraAccountId bigint,Debit decimal(18,6),
Credit decimal(18,6),TabId int,LIdentity nvarchar(250))
Insert Into dbo.FLedger(TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity)   
SElect TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity from @ledgerTemp 

DECLARE @NommineTemp TABLE(TransId bigint,SalutationId bigint, Name nvarchar(250),DOB datetime,RelationType nvarchar(250)) 
INSERT INTO  @NommineTemp(TransId,SalutationId,Name,DOB,RelationType)  
Select TransId,SalutationId,Name,DOB,RelationType
From Openxml(@xmlCountImportingAccountWithProperties, '/Mst/NomineeDetails/NomineeData')    
With(TransId bigint,SalutationId bigint, Name nvarchar(250),DOB datetime,RelationType nvarchar(250))
Insert Into dbo.FI_Trans_Soc_DepositNomineeDetails(TransId,SalutationId,Name,DOB,RelationType)
SElect TransId,SalutationId,Name,DOB,RelationType
from @NommineTemp 
End 
 ";
            // Puts the serialized XML into an N'…' literal with single quotes doubled so the T-SQL
            // string stays well formed. sp_xml_preparedocument then returns the handle that every
            // OPENXML call in the query reads. The declarations must come before the query text,
            // because the query uses the handle variable.
            string t = @" Begin " + Environment.NewLine +
            @" Declare @input as xml set @input =N'" + mstXEle?.ToString().Replace("'", "''") + "'" + Environment.NewLine +
            @" Declare @xmlCountImportingAccountWithProperties int " + Environment.NewLine +
            @" exec sp_xml_preparedocument @xmlCountImportingAccountWithProperties output, @input " + Environment.NewLine +
            query + Environment.NewLine +
            @" End";

            // Runs the declarations and all the inserts as one batch in a single call.
            new GetDataBaseResultHelper().ExecuteQueryFromDB(t);
        }

        /// <summary>
        /// Restores the screen to its state at load: both sections are cleared, the branch id is
        /// written back and MonthlyInstallments is collapsed again.
        /// </summary>
        private void ClearProcess()
        {
            _fdh.HeaderClearProcess(_configData);
            _fdh.BodyClearProcess(_configData);
            _oth.SetBranchId(_configData._headerData);
            BFD _dbfd = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
            _dexph.SetVisibilityCollapseToColumns(_dbfd,
              new string[] { DepositOpenings.MonthlyInstallments.ToString()
     });
        }

        /// <summary>
        /// The sample file's column list is every DepositOpenings enum name, in the order
        /// Enum.GetValues returns them. Import matches columns by name, so renaming an enum member
        /// changes the expected file header.
        /// </summary>
        private void GSFProcess()
        {

            List<String> _propertyList = new List<String>();
            _propertyList.AddRange(from DepositOpenings type in Enum.GetValues(typeof(DepositOpenings))
                                   select type.ToString());
            MstGenerateSampleFileHelper gs = new MstGenerateSampleFileHelper();
            gs.GenerateSampleFileByColumnNamesList(_propertyList, "Deposit Opening","Deposit Opening");
        }

        /// <summary>
        /// Runs only when the dialog returns a non-empty value. The rows are imported into the B1
        /// grid, then every body row is recomputed exactly as a manual edit of a term field would
        /// do: maturity date first, then interest.
        /// </summary>
        private void BrowseAndImportProcess()
        {
            GenerateSampleFileHelper gs = new GenerateSampleFileHelper();
            var sb = gs.OpenDialogBox();
            if (!string.IsNullOrEmpty(sb))
            {
                BFD _dbfd = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
                long depositTypeId = _configData._headerData.GetCMDTValue(SocERPCols.DepositTypeId.ToString()).Id;
                gs.BrowseAndImportExcelByColumnNames(_dbfd, sb, "Deposit Opening");
                var _bodyData = _dexph.GetBodyDataSource(_dbfd);
                for (int i = 0; i < _bodyData.Count; i++)
                {
                    CalculateMaturityDate(_bodyData[i]);
                    DepositIntAmountCalculation(_bodyData[i], string.Empty);
                }
            }
        }

        #endregion save Process

        #region Calculations

        /// <summary>
        /// Adds years, then months, then days to the deposit date. The order matters because
        /// AddMonths clamps to the last day of a shorter month. For example, a deposit on the 31st
        /// with Months 1 lands on the next month's last day, and Days are then added from there.
        /// The result overwrites the row's MaturityDate.
        /// </summary>
        public void CalculateMaturityDate(FTransDynamicData headerData)
        {
            int year = headerData.GetIntTValue(SocERPCols.Years.ToString());
            int months = headerData.GetIntTValue(SocERPCols.Months.ToString());
            int day = headerData.GetIntTValue(SocERPCols.Days.ToString());
            DateTime depositDate = headerData.GetDateTimeTValue(SocERPCols.DepositDate.ToString());
            headerData.AssignKeyValue(SocERPCols.MaturityDate.ToString(), depositDate.AddYears(year).AddMonths(months).AddDays(day));
        }


        #region GetDepositLookUpRealatedDetails

        /// <summary>
        /// Runs only for a selected account id above zero. It reads the account's row from
        /// Soc_DepositConfiguration and copies every returned column into the header under the same
        /// name, which makes DepositTypeId, InterestAccId and the other values available to the
        /// calculations.
        /// </summary>
        private void GetDepositAccDetails()
        {
            long id = _configData._headerData.GetCMDTValue(SocERPCols.DepositAccId.ToString()).Id;
            if (id > 0)
            {
                string query = @"select Series,StartNo,DepositTypeId,InterestAccId,InterestMethodId,AfterMaturity from dbo.Soc_DepositConfiguration 
where DepositAccId = " + id;
                GetDataBaseResultHelper _gdb = new GetDataBaseResultHelper();
                DataTable _details = _gdb.GetDataTableByQuery(query);
                if (_details != null && _details.Rows.Count > 0)
                {
                    for (int i = 0; i < _details.Columns.Count; i++)
                    {
                        var columnName = _details.Columns[i].ColumnName;
                        _configData._headerData.AssignKeyValue(columnName, _details.Rows[0][columnName]);
                    }
                    // DefaultVS feeds the series default of rows added later in
                    // DataGridRowEditEnding.
                    _configData.DefaultVS = _details.Rows[0]["Series"].ToString();

                }
                // When the configuration query returned no row, this reads whatever DepositTypeId
                // the header already held.
                long depTypeId = _configData._headerData.GetCMDTValue(SocERPCols.DepositTypeId.ToString()).Id;

                BFD _bfd;
                _bfd = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
                // Recurring deposits need MonthlyInstallments, so the column is shown. For any
                // other type, the value on the first body row is reset to 0 and the column is
                // collapsed.
                if (depTypeId == (long)MstIdsEnum.Soc_RecurringDeposit)
                {
                    _dexph.SetVisibilityVisibleToColumns(_bfd,
                        new string[] { DepositOpenings.MonthlyInstallments.ToString()
                });
                }
                else
                {
                    var h = _dexph.GetBodyDataSource(_bfd);
                    if (h != null && h.Count > 0)
                    {
                        h[0].AssignKeyValue(DepositOpenings.MonthlyInstallments.ToString(), 0.0M);
                    }
                    _dexph.SetVisibilityCollapseToColumns(_bfd,
                     new string[] { DepositOpenings.MonthlyInstallments.ToString()
              });
                }
            }

        }
        #endregion GetDepositLookUpRealatedDetails

        #region DepositCalculations

        /// <summary>
        /// Does nothing when the user option disabling this calculation is set. Otherwise it picks
        /// the formula by the header DepositTypeId. Fixed deposits compute interest and then
        /// maturity as amount plus interest; recurring deposits set amount, interest and maturity
        /// themselves; savings and current deposits only set interest. Any other type id leaves the
        /// row unchanged.
        /// </summary>
        public void DepositIntAmountCalculation(FTransDynamicData headerData, string buttonSourceColName)
        {
            if (LoginUserOptions.DisableMaturityAmountInterestAmountCalculationInDepositOpenings == false)
            {
                var depTypeId = _configData._headerData.GetCMDTValue(SocERPCols.DepositTypeId.ToString()).Id;
                var roundOffTypeId = headerData.GetCMDTValue(FCols.RoundOffTypeId.ToString());
                switch (depTypeId)
                {
                    case (long)MstIdsEnum.Soc_FixedDepositSimple: //Fixed Deposits Financial Simple Interest Formula
                        InDepositsFixedDepositSimpleFormula(headerData, buttonSourceColName, roundOffTypeId);
                        MeturityAmountCalculation(headerData);
                        break;
                    case (long)MstIdsEnum.Soc_FixedDepositCompound://Fixed Deposits Financial Compound Interest Formula
                        InDepositsFixedDepositCompoundFormula(headerData, buttonSourceColName, roundOffTypeId);
                        MeturityAmountCalculation(headerData);
                        break;
                    case (long)MstIdsEnum.Soc_RecurringDeposit://Recurring Deposits
                        InDepositsRecurringDepositFormula(headerData, buttonSourceColName, roundOffTypeId);
                        break;
                    case (long)MstIdsEnum.Soc_SavingsDeposit:
                    case (long)MstIdsEnum.Soc_CurrentDeposit://Savings Deposits
                        InDepositsRSavingsDepositFormula(headerData, roundOffTypeId);
                        break;
                }
            }
        }



        private void InDepositsFixedDepositSimpleFormula(FTransDynamicData headerData, string buttonSourceColName, CommonMstData roundOffTypeId)
        {

            // The simple formula starts from the last interest calculation date, while the
            // compound and recurring formulas start from the deposit date.
            DateTime d1 = headerData.GetDateTimeTValue(SocERPCols.LastIntCalDate.ToString());
            // One day is taken off the maturity date, so the maturity day itself earns no
            // interest.
            DateTime d2 = headerData.GetDateTimeTValue(SocERPCols.MaturityDate.ToString()).AddDays(-1);
            decimal Amount = headerData.GetDecimalTValue(SocERPCols.Amount.ToString());
            decimal i = headerData.GetDecimalTValue(SocERPCols.InterestRate.ToString());

            long interestMethodId = headerData.GetCMDTValue(SocERPCols.InterestMethodId.ToString()).Id;
            long interestTypeId = _configData._headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id;

            // The interest method comes from the row and the interest type from the header. Unlike
            // the compound formula, this one runs even when Amount or the rate is zero, and its
            // result always overwrites InterestAmount.
            decimal intAmount = new Soc_DepositCalculationHelper().GetFixedDepositSimpleInterestAmountByDays(d1, d2, Amount, i, headerData, buttonSourceColName,
                roundOffTypeId, interestMethodId, interestTypeId);
            headerData.AssignKeyValue(SocERPCols.InterestAmount.ToString(), intAmount);
        }


        private void InDepositsFixedDepositCompoundFormula(FTransDynamicData headerData, string buttonSourceColName, CommonMstData roundOffTypeId)
        {
            decimal amount = headerData.GetDecimalTValue(SocERPCols.Amount.ToString());
            decimal i = headerData.GetDecimalTValue(SocERPCols.InterestRate.ToString());

            // When Amount or the rate is not positive, InterestAmount keeps its previous value,
            // and the caller still recomputes MaturityAmount from that old interest.
            if (amount > 0 && i > 0)
            {
                DateTime d1 = headerData.GetDateTimeTValue(SocERPCols.DepositDate.ToString());
                DateTime d2 = headerData.GetDateTimeTValue(SocERPCols.MaturityDate.ToString()).AddDays(-1);  //No interets calculated for today column for dd columns
                long interestTypeId = _configData._headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id;

                decimal intAmount = new Soc_DepositCalculationHelper().GetFixedDepositCompoundInterestAmount(d1, d2, amount, i, interestTypeId, 0, headerData, buttonSourceColName, roundOffTypeId);
                headerData.AssignKeyValue(SocERPCols.InterestAmount.ToString(), intAmount);
            }

        }

        private void InDepositsRecurringDepositFormula(FTransDynamicData headerData, string buttonSourceColName, CommonMstData roundOffTypeId)
        {
            //1)For every month an amount will be deduct. Already in previous month total amount has been deducted.
            // we are adding them in RD Calculation screen. We don't want to add previous amount to current month interests.
            //So we have to clear all calculations before calculating recurring deposit interest amount.

            new Soc_DepositCalculationHelper().ClearSubWindowSource(headerData, buttonSourceColName);
            // The interest type comes from the header and the installment and rate from the row.
            // The interval starts at the deposit date and ends the day before maturity.
            long interestTypeId = _configData._headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id;

            decimal monthlyInstallments = headerData.GetDecimalTValue(SocERPCols.MonthlyInstallments.ToString());
            decimal i = headerData.GetDecimalTValue(SocERPCols.InterestRate.ToString());

            DateTime d1 = headerData.GetDateTimeTValue(SocERPCols.DepositDate.ToString());
            DateTime depMaturityDate = headerData.GetDateTimeTValue(SocERPCols.MaturityDate.ToString());
            DateTime d2 = depMaturityDate.AddDays(-1);  //No interets calculated for today column for dd columns
            // Counts calendar month boundaries and ignores the days. For example, a deposit in
            // month 3 maturing in month 9 of the next year gives 1 × 12 + 9 − 3 = 18 months, and
            // an installment of 500 then gives Amount 9000.
            int monthsCount = ((depMaturityDate.Year - d1.Year) * 12) + depMaturityDate.Month - d1.Month;
            decimal amount = monthlyInstallments * monthsCount;
            // A maturity date earlier than the deposit date gives a negative month count. The
            // amount is clamped to 0, but the raw count is still passed to the interest helper.
            if (amount < 0)
            {
                amount = 0;
            }
            headerData.AssignKeyValue(SocERPCols.Amount.ToString(), amount);

            decimal paidInterest = 0;

            decimal intAmount = new Soc_DepositCalculationHelper().GetRecurringDepositInterestAmount(d1, d2, monthlyInstallments, i, interestTypeId,
                out paidInterest, buttonSourceColName, headerData, monthsCount, roundOffTypeId);

            headerData.AssignKeyValue(SocERPCols.InterestAmount.ToString(), intAmount);
            // Here maturity is set directly as interest plus the computed amount, so this branch
            // has no separate MeturityAmountCalculation step.
            headerData.AssignKeyValue(SocERPCols.MaturityAmount.ToString(), intAmount + amount);
        }

        private void InDepositsRSavingsDepositFormula(FTransDynamicData headerData, CommonMstData roundOffTypeId)
        {

            // Savings and current deposits get interest only when the header interest type id is
            // positive and equals the one fixed id checked below. Any other type leaves
            // InterestAmount unchanged.
            long iTypeId = _configData._headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id;
            if (iTypeId > 0)
            {

                long iMethodId = headerData.GetCMDTValue(SocERPCols.InterestMethodId.ToString()).Id;
                decimal amount = headerData.GetDecimalTValue(SocERPCols.Amount.ToString());
                decimal i = headerData.GetDecimalTValue(SocERPCols.InterestRate.ToString());

                if (iTypeId == 10009100000156)
                {
                    //Savings BankFormula
                    decimal intAmount = new Soc_DepositCalculationHelper().CalculateSavingDepositMonthly(iMethodId,
                        amount, i, roundOffTypeId);
                    headerData.AssignKeyValue(SocERPCols.InterestAmount.ToString(), intAmount);
                }
            }
        }

        /// <summary>
        /// MaturityAmount is the row's Amount plus InterestAmount. For example, 10000 plus 850
        /// gives 10850.
        /// </summary>
        private void MeturityAmountCalculation(FTransDynamicData headerData)
        {
            decimal amount = headerData.GetDecimalTValue(SocERPCols.Amount.ToString());
            decimal intAmount = headerData.GetDecimalTValue(SocERPCols.InterestAmount.ToString());
            headerData.AssignKeyValue(SocERPCols.MaturityAmount.ToString(), amount + intAmount);
        }

        /// <summary>
        /// Only sets Amount, and only when the passed type id is the recurring one; interest and
        /// maturity are left unchanged.
        /// </summary>
        private void RecurringDepositFormula(FTransDynamicData rowData, long depositTypeId)
        {
            if (depositTypeId > 0 && depositTypeId == (long)MstIdsEnum.Soc_RecurringDeposit) //Recurring Deposits
            {
                decimal monthlyInstallments = rowData.GetDecimalTValue(DepositOpenings.MonthlyInstallments.ToString());
                DateTime depDate = rowData.GetDateTimeTValue(DepositOpenings.DepositDate.ToString());

                DateTime depMaturityDate = rowData.GetDateTimeTValue(DepositOpenings.MaturityDate.ToString());
                // Uses the same calendar-month count from the deposit date and the same clamp to
                // zero as the recurring formula.
                int monthsCount = ((depMaturityDate.Year - depDate.Year) * 12) + depMaturityDate.Month - depDate.Month;
                decimal amount = monthlyInstallments * monthsCount;
                if (amount < 0)
                {
                    amount = 0;
                }
                rowData.AssignKeyValue(DepositOpenings.Amount.ToString(), amount);
            }
        }
        #endregion DepositCalculations
        #endregion Calculations
        #region LoanCalculation


        //GetLoanDetailsByLoanAccount
        private void GetLoanDetailsByLoanAccount()
        {
            // Runs only for a positive LoanAccId. It copies five loan configuration columns into
            // the header and then adjusts the visible body columns.
            long id = _configData._headerData.GetCMDTValue(SocERPCols.LoanAccId.ToString()).Id;
            if (id > 0)
            {
                // Each column is aliased to its own SocERPCols name, so the DataTable columns read
                // below have exactly the names used as lookup keys.
                string query = @"select " + nameof(SocERPCols.Series) + " as " + nameof(SocERPCols.Series) + "," +
                               nameof(SocERPCols.LoanTypeId) + " as " + nameof(SocERPCols.LoanTypeId) + ", " +
                               nameof(SocERPCols.InterestAccId) + " as " + nameof(SocERPCols.InterestAccId) + "," +
                               nameof(SocERPCols.PenalTypeId) + " as " + nameof(SocERPCols.PenalTypeId) + "," +
                               nameof(SocERPCols.PenalAccId) + " as " + nameof(SocERPCols.PenalAccId) +
                               " from dbo." + SocTables.Soc_LoanConfiguration.ToString() + " Where " + nameof(SocERPCols.LoanAccId) + " = " + id;
                GetDataBaseResultHelper _gdb = new GetDataBaseResultHelper();
                DataTable _details = _gdb.GetDataTableByQuery(query);
                if (_details != null && _details.Rows.Count > 0)
                {
                    _configData._headerData.AssignKeyValue(SocERPCols.LoanTypeId.ToString(), _details.Rows[0][SocERPCols.LoanTypeId.ToString()]);
                    _configData._headerData.AssignKeyValue(SocERPCols.InterestAccId.ToString(), _details.Rows[0][SocERPCols.InterestAccId.ToString()]);
                    _configData._headerData.AssignKeyValue(SocERPCols.PenalTypeId.ToString(), _details.Rows[0][SocERPCols.PenalTypeId.ToString()]);
                    _configData._headerData.AssignKeyValue(SocERPCols.PenalAccId.ToString(), _details.Rows[0][SocERPCols.PenalAccId.ToString()]);
                    _configData._headerData.AssignKeyValue(SocERPCols.Series.ToString(), _details.Rows[0][SocERPCols.Series.ToString()]);
                    VisibleBodyColumnsByLoanTypeId();
                }
            }
        }

        /// <summary>
        /// Switches between two column sets in the B1 grid. The one-time types hide the pending
        /// columns and show the paid principle and date columns, and EMI does the reverse. A loan
        /// type of zero or less, or any other type, leaves visibility unchanged.
        /// </summary>
        private void VisibleBodyColumnsByLoanTypeId()
        {
            long loanTypeId = _configData._headerData.GetCMDTValue(SocERPCols.LoanTypeId.ToString()).Id;
            if (loanTypeId > 0)
            {
                BFD _bfd;
                _bfd = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
                if (loanTypeId == (long)MstIdsEnum.Soc_OneTimeAcural || loanTypeId == (long)MstIdsEnum.Soc_OneTimeDirect) //non periodical,festival loan
                {
                    _dexph.SetVisibilityCollapseToColumns(_bfd,
                         new string[] {LoanOpeningEnum.PendingPrinciple.ToString(),
                                    LoanOpeningEnum.PendingInterest.ToString()
                });
                    _dexph.SetVisibilityVisibleToColumns(_bfd,
                         new string[] {LoanOpeningEnum.PaidPrinciple.ToString(),
                                        LoanOpeningEnum.LastIntCalDate.ToString(),
                                        LoanOpeningEnum.PenalIntCalDate.ToString()
                });
                }
                else if (loanTypeId == (long)MstIdsEnum.Soc_EMI)
                {
                    _dexph.SetVisibilityCollapseToColumns(_bfd,
                         new string[] { LoanOpeningEnum.PaidPrinciple.ToString(),
                                         LoanOpeningEnum.LastIntCalDate.ToString(),
                                         LoanOpeningEnum.PenalIntCalDate.ToString()
                });

                    _dexph.SetVisibilityVisibleToColumns(_bfd,
                         new string[] { LoanOpeningEnum.PendingPrinciple.ToString(),
                                            LoanOpeningEnum.PendingInterest.ToString()
                });
                }

            }
        }
        #endregion

        /// <summary>
        /// Passes reads and writes straight through to the base property.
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
    }
}
