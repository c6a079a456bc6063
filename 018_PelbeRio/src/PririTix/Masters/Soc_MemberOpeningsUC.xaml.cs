/*
 * Drives a member-openings screen where a user enters or imports a grid of new society members and
 * saves each as a master record with share details, a voucher, a header, account rows and paired
 * ledger rows. The constructor builds the shared _configData and the designer, and the designer
 * renders the screen from it. Every later handler reads the header and the B1 body grid through
 * _configData. Save runs Validation first, then turns each grid row into one XML document and
 * sends it in its own database batch. The batch reads the document back with OPENXML, so element
 * names here must match the XPaths in that batch.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using ZenviRex.OtherViews;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using PririTix.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace PririTix.Masters
{
    public class Soc_MemberOpeningsUC : LandevelBaseTrans
    {
        /// <summary>
        /// Runs the header and body checks that Validation calls before any of its database checks.
        /// </summary>
        public LandevelTransValidationHelper _valHel;
        public LandevelTransProcess _oth;
        public LandevelTransDesigner _dh;
        /// <summary>
        /// Built from the menu data in the constructor; SaveProcess uses its vsd member to fetch
        /// the next transaction id for each saved row.
        /// </summary>
        internal readonly FTransViewModel _viewModel;
        public MSGHelper _msgh;
        public FIDevExpHelper _dexph;
        /// <summary>
        /// The order matters: _dh needs this screen, GetSystemDefinedColumns fills _configData,
        /// Design needs both to build Content, and the branch is set only after the header controls
        /// exist.
        /// </summary>
        public Soc_MemberOpeningsUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            _valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(fmData);
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData();
            // The design class takes the empty feature data and returns it with the screen's
            // system columns, and that result replaces the field.
            _configData = new Soc_MemberOpeningsDesignUC(this).GetSystemDefinedColumns(_configData);
            Design();
            _oth.SetBranchId(_configData._headerData);
        }
        /// <summary>
        /// Hands the row-end check to the designer, which sets errorMsg when the row fails.
        /// </summary>
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }
        /// <summary>
        /// The designer supplies the blank row added after a row edit ends.
        /// </summary>
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            return _dh.NewRowData(bfd);
        }
        /// <summary>
        /// Puts focus on the first control the configuration defines once the screen has loaded.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
        }

        /// <summary>
        /// Replaces the whole content with the header layout the designer builds from _configData.
        /// </summary>
        private void Design()
        {
            Content = _dh.GetHeaderDesignProcess(_configData);
        }

        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }

        /// <summary>
        /// Only a CustomMenuItem sender is handled. Delete returns the designer's response, and
        /// every other path returns null, Insert included.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {                
                CustomMenuItem clickItem = sender as CustomMenuItem;
                if (clickItem != null)
                {
                    if (clickItem.Header.Equals("Delete"))
                    {
                        // The designer removes the row. The BFD at the clicked item's address is
                        // then fetched again, and its return value is not kept.
                        FTransDynamicData response = _dh.RowDeleteProcess(clickItem, _configData, this);                        
                        _fdh.GetBFD(clickItem.address, _configData);
                        return response;
                    }
                    else if (clickItem.Header.Equals("Insert"))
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
        /// Derives body-grid values as soon as a source column loses focus, then always defers to
        /// the base handler. Columns whose address starts with H, or does not start with B, pass
        /// straight through.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (!columnData.Address.StartsWith("H"))
            {
                if (columnData.Address.StartsWith("B"))
                {
                    switch (columnData.ColumnName)
                    {
                        // Either part of the series changes the membership number, which is the
                        // series text followed by the number. For example, Series "M" and SeriesNo
                        // 12 give "M12".
                        case ("Series"):
                        case ("SeriesNo"):
                            string vs = rowData.GetStringTValue(MembersOpeningEnum.Series.ToString());
                            int vn = rowData.GetIntTValue(MembersOpeningEnum.SeriesNo.ToString());
                            rowData.AssignKeyValue(MembersOpeningEnum.MembershipNo.ToString(), vs + vn.ToString() );
                            break;
                        // ShareValue is the product of EachShare and NoOfShares, read as decimals,
                        // so 25 shares at 10 each give 250. SaveProcess later uses ShareValue to
                        // decide whether share ledger and account rows are written.
                        case ("NoOfShares"):
                        case ("EachShare"):
                            rowData.AssignKeyValue(MembersOpeningEnum.ShareValue.ToString(), (rowData.GetDecimalTValue(MembersOpeningEnum.EachShare.ToString()) * rowData.GetDecimalTValue(MembersOpeningEnum.NoOfShares.ToString())));
                            break;
                        default:
                            break;
                    }
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }
        /// <summary>
        /// Header buttons are told apart by column name only. Save, Clear, GSF and Browse each run
        /// their process, and the base handler runs afterwards in every case.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData.Address.StartsWith("H"))
            {
                if (columnData.ColumnName == "Save")
                {
                    SaveProcess();
                }
                else if (columnData.ColumnName == "Clear")
                {
                    ClearProcess();
                }
                else if (columnData.ColumnName == "GSF")
                {
                    GSFProcess();
                }
                else if (columnData.ColumnName == "Browse")
                {
                    BrowseAndImportProcess();
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// Fills the ShareAccount combo in the body grid when it loads. Other combos, and a null
        /// column, go only to the base handler.
        /// </summary>
        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("B"))
                {
                    if (columnData.ColumnName == "ShareAccount")
                        GetShareAccountsList(sender);
                }
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Reads every member account id in the member configuration table with its name from
        /// dbo.MstName. It turns each row into a CommonMstData item and adds the list to the B1
        /// grid's ShareAccount combo. When the query returns no rows, the combo is left unchanged.
        /// </summary>
        private void GetShareAccountsList(object sender)
        {
            BFD bfd = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
            List<CommonMstData> data = new List<CommonMstData>();
            string query = "select MemberAccId as Id, dbo.MstName(MemberAccId) as Name from  dbo." + SocTables.Soc_MemberConfiguration.ToString();
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    CommonMstData comm = new CommonMstData();
                    comm.Name = dt.Rows[i]["Name"].ToString();
                    comm.Id = Convert.ToInt64(dt.Rows[i]["Id"]);
                    data.Add(comm);
                }
                _dexph.AddComboItemToComboBoxList(bfd, "ShareAccount", data);
            }
        }

        /// <summary>
        /// Builds the sample file's column list from the MembersOpeningEnum members in declaration
        /// order, so adding or reordering enum members changes the sample's columns. The title
        /// "Members Opening" is the same name BrowseAndImportProcess passes when importing, which
        /// keeps the two in step.
        /// </summary>
        private void GSFProcess()
        {
            List<string> columnsList = new List<string>();
            foreach (MembersOpeningEnum enumColumnName in Enum.GetValues(typeof(MembersOpeningEnum)))
            {
                columnsList.Add(enumColumnName.ToString());
            }
            new MstGenerateSampleFileHelper().GenerateSampleFileByColumnNamesList(columnsList, "Members Opening", "Members Opening");
        }

        /// <summary>
        /// Does nothing when the dialog returns no file name. Otherwise the helper reads the Excel
        /// file by column names into the B1 grid, and the rows are saved only when the user presses
        /// Save.
        /// </summary>
        private void BrowseAndImportProcess()
        {
            GenerateSampleFileHelper genSampleFile = new GenerateSampleFileHelper();
            string fileName = genSampleFile.OpenDialogBox();
            if (!string.IsNullOrEmpty(fileName))
            {
                BFD bfd = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
                genSampleFile.BrowseAndImportExcelByColumnNames(bfd, fileName, "Members Opening");
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first failure: header fields, body fields, the
        /// series and number pairs within the grid, then the same pairs against the database, then
        /// membership numbers against the database. Only when all pass does it return true. The two
        /// database checks use the Memebers menu item id, the same id written into each voucher and
        /// master row.
        /// </summary>
        private bool Validation()
        {
            if (_valHel.HeaderValidation(_configData, _configData._headerData) 
                && _valHel.BodyValidation(_configData))
            {
                BFD bodyData = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
                // The whole B1 grid is materialised once and shared by all three calculation
                // checks below.
                List<FTransDynamicData> data = _dexph.GetBodyDataSource(bodyData).ToList();                
                {
                    SocERPCalculationHelper calc = new SocERPCalculationHelper();
                    if (calc.ValidateVSVN(data))
                    {
                        int menuItemId = Convert.ToInt32(CalroVio.Enums.MenuItemId.Memebers);
                        {
                            calc = new SocERPCalculationHelper();
                            if (calc.ValidateVSVNByDB(data, menuItemId))
                            {
                                calc = new SocERPCalculationHelper();
                                if (calc.ValidateMembershipNoInDB(data, menuItemId))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Saves nothing unless Validation passes. For each grid row it takes a fresh master id and
        /// the next transaction id for the header branch, so every member gets its own id pair. A
        /// row is skipped when either id is not positive.
        /// </summary>
        private void SaveProcess()
        {
            if (Validation())
            {
                BFD bodyData = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
                List<FTransDynamicData> data = _dexph.GetBodyDataSource(bodyData).ToList();
                if (data != null && data.Count > 0)
                {                    
                    for (int i = 0; i < data.Count; i++)
                    {
                        long memId = new MstListHelper().GetMasterId();
                        // Asks for the max transaction id of the branch chosen in the header, so
                        // the branch must be set before Save.
                        long transId = _viewModel.vsd.GetMaxTransId(_configData._headerData.GetCMDTValue(FCols.Branch.ToString()).Id);
                        if (memId > 0 && transId > 0)
                        {
                            // A new root and new section elements are created for each row, so
                            // each call to ImportSaveProcess holds exactly one member. The section
                            // names Mst, MstData, ShareDetails, Voucher, Header, Accounts and
                            // Ledger form the XPaths the SQL batch reads.
                            System.Xml.Linq.XElement xele = new System.Xml.Linq.XElement("Mst");
                            System.Xml.Linq.XElement mstXEle = new System.Xml.Linq.XElement("MstData");
                            System.Xml.Linq.XElement sharesXEle = new System.Xml.Linq.XElement("ShareDetails");
                            System.Xml.Linq.XElement voucherXEle = new System.Xml.Linq.XElement("Voucher");
                            System.Xml.Linq.XElement headerXEle = new System.Xml.Linq.XElement("Header");
                            System.Xml.Linq.XElement accountsXEle = new System.Xml.Linq.XElement("Accounts");
                            System.Xml.Linq.XElement ledgerXEle = new System.Xml.Linq.XElement("Ledger");
                            long mstId = memId;
                            long newInstId = transId;
                            // Every value is written as an attribute because OPENXML, called
                            // without flags, maps columns from attributes. TypeId is the Memebers
                            // menu item id, and the batch also copies it into RoleId. ParentId is
                            // the OSDebtors master id.
                            System.Xml.Linq.XElement mstrow = new System.Xml.Linq.XElement("MemberData",
                                new System.Xml.Linq.XAttribute("MstId", mstId),
                                new System.Xml.Linq.XAttribute("Name", data[i].GetStringTValue(MembersOpeningEnum.MembershipNo.ToString())),
                                new System.Xml.Linq.XAttribute("Code", data[i].GetStringTValue(MembersOpeningEnum.MemberName.ToString())),
                                new System.Xml.Linq.XAttribute("Description", data[i].GetStringTValue(MembersOpeningEnum.MobileNo.ToString())),
                                new System.Xml.Linq.XAttribute("TypeId", Convert.ToInt32(CalroVio.Enums.MenuItemId.Memebers)),
                                new System.Xml.Linq.XAttribute("UserId", LoginUserSessionForDataLib._userId),
                                new System.Xml.Linq.XAttribute("ParentId", Convert.ToInt64(MstIdsEnum.OSDebtors)));
                            mstXEle.Add(mstrow);

                            System.Xml.Linq.XElement sharesXele = PrepareMst_Soc_MemberSharesDetailsQuery(mstId, newInstId, data[i]);
                            sharesXEle.Add(sharesXele);

                            System.Xml.Linq.XElement voucherrow = GetVoucherXElement(newInstId, data[i]);
                            voucherXEle.Add(voucherrow);

                            System.Xml.Linq.XElement headerXEleRow = GetHeaderDataXElement(newInstId, mstId);
                            headerXEle.Add(headerXEleRow);

                            System.Xml.Linq.XElement accountsXEleRow = GetAccountsXElement(newInstId, data[i]);
                            accountsXEle.Add(accountsXEleRow);

                            System.Xml.Linq.XElement ledgerXEleRow = GetLedgerXElement(newInstId, data[i]);
                            ledgerXEle.Add(ledgerXEleRow);

                            // The sections are attached in this fixed order after all of them are
                            // filled. The batch finds each one by path, so the order does not
                            // change the result, but every section must exist.
                            xele.Add(mstXEle);
                            xele.Add(sharesXEle);
                            xele.Add(voucherXEle);
                            xele.Add(headerXEle);
                            xele.Add(accountsXEle);
                            xele.Add(ledgerXEle);
                            if (xele.HasElements)
                            {
                                ImportSaveProcess(xele);
                            }
                        }
                    }
                    // Shown once after the loop, then the header and grid are cleared for the next
                    // import.
                    _msgh.MessageBox(MessageType.Message, "Member openings imported successfully.");
                    ClearProcess();
                }
            }
        }

        /// <summary>
        /// Builds the voucher row for one member. VS and VN come from the row's series and number,
        /// and Status is the numeric VoucherMethod.Save. The date and time are taken from the local
        /// clock as text, in yyyy-MM-dd and HH:mm:ss, and are stored in a datetime and an nvarchar
        /// column.
        /// </summary>
        private System.Xml.Linq.XElement GetVoucherXElement(long transId, FTransDynamicData rowData)
        {
            string time = string.Format("{0:HH:mm:ss}", DateTime.Now);
            DateTime now = DateTime.Now;
            var strDate1 = now.ToString("yyyy-MM-dd");
            System.Xml.Linq.XElement voucherRow = new System.Xml.Linq.XElement("VoucherData",
                          new System.Xml.Linq.XAttribute("TransId", transId),
                          new System.Xml.Linq.XAttribute("MenuItemId", Convert.ToInt32(CalroVio.Enums.MenuItemId.Memebers)),
                          new System.Xml.Linq.XAttribute("VS", rowData.GetStringTValue(MembersOpeningEnum.Series.ToString())),
                          new System.Xml.Linq.XAttribute("VN", rowData.GetIntTValue(MembersOpeningEnum.SeriesNo.ToString())),
                          new System.Xml.Linq.XAttribute("UserId", LoginUserSessionForDataLib._userId),
                          new System.Xml.Linq.XAttribute("Status", Convert.ToInt32(VoucherMethod.Save)),
                          new System.Xml.Linq.XAttribute("CreatedDate", strDate1),
                          new System.Xml.Linq.XAttribute("CreatedTime", time),
                          new System.Xml.Linq.XAttribute("MachineId", LoginUserSessionForDataLib._SysCode));
            return voucherRow;
        }
        /// <summary>
        /// Builds the header row from the screen header's date, branch and account. The member's
        /// master id goes into the TaxClassId attribute, which the batch writes to
        /// FHeader.TaxClassId.
        /// </summary>
        private System.Xml.Linq.XElement GetHeaderDataXElement(long transId, long mstId)
        {
            System.Xml.Linq.XElement insertHeaderXEle = new System.Xml.Linq.XElement("HeaderData",
                                                new System.Xml.Linq.XAttribute("TransId", transId),
                                                new System.Xml.Linq.XAttribute("Date", _configData._headerData.GetDateTimeTValue(FCols.Date.ToString()).ToString("yyyy-MM-dd")),
                                                new System.Xml.Linq.XAttribute("BranchId", _configData._headerData.GetCMDTValue(FCols.Branch.ToString()).Id),
                                                new System.Xml.Linq.XAttribute("AccountId", _configData._headerData.GetCMDTValue(FCols.Account.ToString()).Id),
                                                new System.Xml.Linq.XAttribute("TaxClassId", mstId));
            return insertHeaderXEle;
        }
        /// <summary>
        /// Clears the header and body, then sets the branch again the same way the constructor
        /// does, so the next save still has a branch for its transaction id.
        /// </summary>
        private void ClearProcess()
        {
            _fdh.HeaderClearProcess(_configData);
            _fdh.BodyClearProcess(_configData);
            _oth.SetBranchId(_configData._headerData);
        }
        /// <summary>
        /// Builds one share-details row from the grid row. NoOfShares, EachShare and JoiningFee are
        /// read as ints, and DividendPayable as a decimal. The batch also uses MstId, TransId,
        /// NoOfShares and EachShare from this element for its shares-ledger insert.
        /// </summary>
        private System.Xml.Linq.XElement PrepareMst_Soc_MemberSharesDetailsQuery(long mstid, long transid, FTransDynamicData rowData)
        {
            System.Xml.Linq.XElement mst_Soc_MemberSharesDetailsRow = new System.Xml.Linq.XElement("ShareDetailsData",
                          new System.Xml.Linq.XAttribute("MstId", mstid),
                          new System.Xml.Linq.XAttribute("TransId", transid),
                          new System.Xml.Linq.XAttribute("NoOfShares", rowData.GetIntTValue(MembersOpeningEnum.NoOfShares.ToString())),
                          new System.Xml.Linq.XAttribute("EachShare", rowData.GetIntTValue(MembersOpeningEnum.EachShare.ToString())),
                          new System.Xml.Linq.XAttribute("ShareAccId", rowData.GetCMDTValue(MembersOpeningEnum.ShareAccount.ToString()).Id),
                          new System.Xml.Linq.XAttribute("JoiningFee", rowData.GetIntTValue(MembersOpeningEnum.JoiningFee.ToString())),
                          new System.Xml.Linq.XAttribute("JoiningFeeAccId", rowData.GetCMDTValue(MembersOpeningEnum.JoiningFeeAccount.ToString()).Id),
                          new System.Xml.Linq.XAttribute("DividendAccId", rowData.GetCMDTValue(MembersOpeningEnum.DividendAccount.ToString()).Id),
                          new System.Xml.Linq.XAttribute("DividendPayable", rowData.GetDecimalTValue(MembersOpeningEnum.DividendPayable.ToString())));
            return mst_Soc_MemberSharesDetailsRow;
        }

        /// <summary>
        /// Writes ledger rows only for positive amounts. A positive share value gives a pair of
        /// rows with RNo 1, and a positive dividend payable gives a pair with RNo 2. With both at
        /// zero the LedgerData element stays empty and the batch inserts no ledger rows.
        /// </summary>
        private System.Xml.Linq.XElement GetLedgerXElement(long transId, FTransDynamicData rowData)
        {
            System.Xml.Linq.XElement ledgerDataXEle = new System.Xml.Linq.XElement("LedgerData");
            int sharesAmount = rowData.GetIntTValue(MembersOpeningEnum.ShareValue.ToString());
            if (sharesAmount > 0)
            {
                // For a share value of 250, this row is on the share account with the header
                // account as contra, credit 250 and identity PRY. The next row mirrors it on the
                // header account, debit 250 and identity REV.
                System.Xml.Linq.XElement ledgerDrRow = new System.Xml.Linq.XElement("LedgerRowData",
                         new System.Xml.Linq.XAttribute("TransId", transId),
                         new System.Xml.Linq.XAttribute("RNo", 1),
                         new System.Xml.Linq.XAttribute("AccountId", rowData.GetCMDTValue(MembersOpeningEnum.ShareAccount.ToString()).Id),
                         new System.Xml.Linq.XAttribute("ContraAccountId", _configData._headerData.GetCMDTValue(FCols.Account.ToString()).Id),
                         new System.Xml.Linq.XAttribute("Debit", 0),
                         new System.Xml.Linq.XAttribute("Credit", sharesAmount),
                         new System.Xml.Linq.XAttribute("TabId", Convert.ToInt32(LedgerTabIds.ShareLedger)),
                         new System.Xml.Linq.XAttribute("LIdentity", "PRY"));
                System.Xml.Linq.XElement ledgerCrRow = new System.Xml.Linq.XElement("LedgerRowData",
                         new System.Xml.Linq.XAttribute("TransId", transId),
                         new System.Xml.Linq.XAttribute("RNo", 1),
                         new System.Xml.Linq.XAttribute("AccountId", _configData._headerData.GetCMDTValue(FCols.Account.ToString()).Id),
                         new System.Xml.Linq.XAttribute("ContraAccountId", rowData.GetCMDTValue(MembersOpeningEnum.ShareAccount.ToString()).Id),
                         new System.Xml.Linq.XAttribute("Debit", sharesAmount),
                         new System.Xml.Linq.XAttribute("Credit", 0),
                         new System.Xml.Linq.XAttribute("TabId", Convert.ToInt32(LedgerTabIds.ShareLedger)),
                         new System.Xml.Linq.XAttribute("LIdentity", "REV"));
                ledgerDataXEle.Add(ledgerDrRow);
                ledgerDataXEle.Add(ledgerCrRow);
            }
            // Dividend payable is read as a decimal, unlike the share value, and its pair is
            // tagged with the dividend ledger tab rather than the share ledger tab.
            decimal payable = rowData.GetDecimalTValue(MembersOpeningEnum.DividendPayable.ToString());
            if (payable > 0)
            {
                System.Xml.Linq.XElement ledgerPayableDrRow = new System.Xml.Linq.XElement("LedgerRowData",
                         new System.Xml.Linq.XAttribute("TransId", transId),
                         new System.Xml.Linq.XAttribute("RNo", 2),
                         new System.Xml.Linq.XAttribute("AccountId", rowData.GetCMDTValue(MembersOpeningEnum.DividendAccount.ToString()).Id),
                         new System.Xml.Linq.XAttribute("ContraAccountId", _configData._headerData.GetCMDTValue(FCols.Account.ToString()).Id),
                         new System.Xml.Linq.XAttribute("Debit", 0),
                         new System.Xml.Linq.XAttribute("Credit", payable),
                         new System.Xml.Linq.XAttribute("TabId", Convert.ToInt32(LedgerTabIds.DividendLedger)),
                         new System.Xml.Linq.XAttribute("LIdentity", "PRY"));
                System.Xml.Linq.XElement ledgerPayableCrRow = new System.Xml.Linq.XElement("LedgerRowData",
                         new System.Xml.Linq.XAttribute("TransId", transId),
                         new System.Xml.Linq.XAttribute("RNo", 2),
                         new System.Xml.Linq.XAttribute("AccountId", _configData._headerData.GetCMDTValue(FCols.Account.ToString()).Id),
                         new System.Xml.Linq.XAttribute("ContraAccountId", rowData.GetCMDTValue(MembersOpeningEnum.DividendAccount.ToString()).Id),
                         new System.Xml.Linq.XAttribute("Debit", payable),
                         new System.Xml.Linq.XAttribute("Credit", 0),
                         new System.Xml.Linq.XAttribute("TabId", Convert.ToInt32(LedgerTabIds.DividendLedger)),
                         new System.Xml.Linq.XAttribute("LIdentity", "REV"));
                ledgerDataXEle.Add(ledgerPayableDrRow);
                ledgerDataXEle.Add(ledgerPayableCrRow);
            }
            return ledgerDataXEle;
        }

        /// <summary>
        /// Mirrors the ledger rules with one account row per positive amount: RNo 1 for the share
        /// value and RNo 2 for the dividend payable. Each row has the header account as AccountId
        /// and the row's account as contra, so the RNo values line up with the ledger pairs.
        /// </summary>
        private System.Xml.Linq.XElement GetAccountsXElement(long transId, FTransDynamicData rowData)
        {
            System.Xml.Linq.XElement accountsDataXEle = new System.Xml.Linq.XElement("AccountsData");
            int sharesAmount = rowData.GetIntTValue(MembersOpeningEnum.ShareValue.ToString());
            if (sharesAmount > 0)
            {
                System.Xml.Linq.XElement accRow = new System.Xml.Linq.XElement("AccountsRowData",
                         new System.Xml.Linq.XAttribute("TransId", transId),
                         new System.Xml.Linq.XAttribute("RNo", 1),
                         new System.Xml.Linq.XAttribute("AccountId", _configData._headerData.GetCMDTValue(FCols.Account.ToString()).Id),
                         new System.Xml.Linq.XAttribute("ContraAccountId", rowData.GetCMDTValue(MembersOpeningEnum.ShareAccount.ToString()).Id),
                         new System.Xml.Linq.XAttribute("Amount", sharesAmount));
                accountsDataXEle.Add(accRow);
            }
            decimal payable = rowData.GetDecimalTValue(MembersOpeningEnum.DividendPayable.ToString());
            if (payable > 0)
            {
                System.Xml.Linq.XElement accDRow = new System.Xml.Linq.XElement("AccountsRowData",
                         new System.Xml.Linq.XAttribute("TransId", transId),
                         new System.Xml.Linq.XAttribute("RNo", 2),
                         new System.Xml.Linq.XAttribute("AccountId",_configData._headerData.GetCMDTValue(FCols.Account.ToString()).Id),
                         new System.Xml.Linq.XAttribute("ContraAccountId", rowData.GetCMDTValue(MembersOpeningEnum.DividendAccount.ToString()).Id),
                         new System.Xml.Linq.XAttribute("Amount", payable));
                accountsDataXEle.Add(accDRow);
            }
            return accountsDataXEle;
        }

        /// <summary>
        /// Runs one batch that inserts the member and its transaction from the XML. In order, it
        /// writes the master row, the share details, a shares-ledger row with RNo 1 and no shares
        /// out, the voucher, a save-history copy with method value 4, the header, the account rows
        /// and the ledger rows. Each section is read through its OPENXML path into a table variable
        /// first, then inserted.
        /// </summary>
        private void ImportSaveProcess(System.Xml.Linq.XElement mstXEle)
        {
            String query =
                @"Begin
DECLARE @MstTemp TABLE(MstId bigint, Name nvarchar(250),Code nvarchar(250),
Description nvarchar(250),TypeId int,UserId bigint,ParentId bigint)   
INSERT INTO  @MstTemp(MstId,Name,Code,Description ,TypeId,UserId,ParentId)    
Select MstId,  Name,Code,Description ,TypeId,UserId,ParentId
From Openxml(@xmlCountImportingAccountWithProperties, '/Mst/MstData/MemberData')    
With(MstId bigint,Name nvarchar(250),Code nvarchar(250),Description nvarchar(250),TypeId int,UserId bigint,ParentId bigint)
Insert Into dbo.Mst (MstId,Name,Code,Description,TypeId,UserId,RoleId,ParentId)   
SElect MstId,  Name,Code,Description ,TypeId,UserId,TypeId,ParentId from @MstTemp

DECLARE @shareDetailsTemp TABLE(MstId bigint, NoOfShares int,EachShare int,ShareAccId bigint,
JoiningFee int,JoiningFeeAccId bigint,DividendAccId bigint,DividendPayable decimal(18,6),TransId bigint)   
INSERT INTO  @shareDetailsTemp(MstId,NoOfShares,EachShare,ShareAccId,
JoiningFee,JoiningFeeAccId,DividendAccId,DividendPayable,TransId)    
Select MstId,NoOfShares,EachShare,ShareAccId,
JoiningFee,JoiningFeeAccId,DividendAccId,DividendPayable,TransId
From Openxml(@xmlCountImportingAccountWithProperties, '/Mst/ShareDetails/ShareDetailsData')    
With(MstId bigint, NoOfShares int,EachShare int,ShareAccId bigint,
JoiningFee int,JoiningFeeAccId bigint,DividendAccId bigint,DividendPayable decimal(18,6),TransId bigint)
Insert Into dbo.Mst_Soc_MemberSharesDetails (MstId,NoOfShares,EachShare,ShareAccId,
JoiningFee,JoiningFeeAccId,DividendAccId,DividendPayable)   
SElect MstId,NoOfShares,EachShare,ShareAccId,
JoiningFee,JoiningFeeAccId,DividendAccId,DividendPayable from @shareDetailsTemp 
Insert into dbo.FI_Trans_Soc_MemberSharesLedger (TransId,RNo,MemberId,SharesIn,SharesOut,EachShare)
SElect TransId,1,MstId,NoOfShares,0,EachShare from @shareDetailsTemp 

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

DECLARE @headerTemp TABLE(TransId bigint, Date datetime,BranchId bigint,AccountId bigint,TaxClassId bigint)   
INSERT INTO  @headerTemp(TransId,Date,BranchId,AccountId,TaxClassId)    
Select TransId,Date,BranchId,AccountId,TaxClassId
From Openxml(@xmlCountImportingAccountWithProperties, '/Mst/Header/HeaderData')    
With(TransId bigint, Date datetime,BranchId bigint,AccountId bigint,TaxClassId bigint)
Insert Into dbo.FHeader(TransId,Date,BranchId,AccountId,TaxClassId)   
SElect TransId,Date,BranchId,AccountId,TaxClassId from @headerTemp 

DECLARE @accountsTemp TABLE(TransId bigint, RNo int,AccountId bigint,ContraAccountId bigint, Amount decimal(18,6))   
INSERT INTO  @accountsTemp(TransId,RNo,AccountId,ContraAccountId,Amount)    
Select TransId,RNo,AccountId,ContraAccountId,Amount
From Openxml(@xmlCountImportingAccountWithProperties, '/Mst/Accounts/AccountsData/AccountsRowData')    
With(TransId bigint, RNo int,AccountId bigint,ContraAccountId bigint, Amount decimal(18,6))
Insert Into dbo.FAccounts(TransId,RNo,AccountId,ContraAccountId,Amount)   
SElect TransId,RNo,AccountId,ContraAccountId,Amount from @accountsTemp

DECLARE @ledgerTemp TABLE(TransId bigint, RNo int,AccountId bigint,ContraAccountId bigint,Debit decimal(18,6),
Credit decimal(18,6),TabId int,LIdentity nvarchar(250))   
INSERT INTO  @ledgerTemp(TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity)    
Select TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity
From Openxml(@xmlCountImportingAccountWithProperties, '/Mst/Ledger/LedgerData/LedgerRowData')    
With(TransId bigint, RNo int,AccountId bigint,ContraAccountId bigint,Debit decimal(18,6),
Credit decimal(18,6),TabId int,LIdentity nvarchar(250))
Insert Into dbo.FLedger(TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity)   
SElect TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity from @ledgerTemp 

End";
            // Single quotes in the XML are doubled so the text can sit inside the N'...' literal
            // assigned to @input.
            String xmlText = mstXEle == null ? null : mstXEle.ToString().Replace("'", "''");
            // The prefix declares @input, parses it with sp_xml_preparedocument, and stores the
            // handle in the variable the query's OPENXML calls expect. The query must therefore
            // come after this prefix inside the same batch.
            String finalQuery = " Begin " + Environment.NewLine + " Declare @input as xml set @input =N'" + xmlText + "'" + Environment.NewLine + " Declare @xmlCountImportingAccountWithProperties int " + Environment.NewLine + " exec sp_xml_preparedocument @xmlCountImportingAccountWithProperties output, @input "
                + Environment.NewLine + query + Environment.NewLine + " End";
            new GetDataBaseResultHelper().ExecuteQueryFromDB(finalQuery);
        }

        /// <summary>
        /// Only forwards to the base property, so reads and writes behave exactly as in the base
        /// screen.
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
