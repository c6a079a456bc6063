/*
 * A screen for importing loan charges from a spreadsheet into a body grid and saving them as
 * charge details, ledger entries and loan outstanding rows. Header buttons drive the work: one
 * writes a sample file whose columns are the LCICols names, one imports a chosen file into the
 * body grid, one clears, and one saves. Saving validates the header and body, turns every body row
 * into one XML document, and runs a single SQL batch that reads that XML with OPENXML. The body's
 * AccountNo combo is filled from the database the first time it loads and then reused.
 */
using CalroVio.Enums;

using FI_SessionLib.Constants;


using PririTix.Helpers;

using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using CalveRel.Constants;

namespace PririTix.Masters
{
    public class Soc_LoanChargesTabImportUC : FusilBaseTrans
    {
        public FusilTransValidationHelper _valHel;
        public FusilTransProcess _oth;
        public FusilTransDesigner _dh;
        internal FTransViewModel _viewModel;

        public FI_MessageLib.Helper.MSGHelper _msgh;
        public FIDevExpHelper _dexph;

        /// <summary>
        /// The order matters: _configData must hold the system-defined columns before Design
        /// renders the header from it, and the branch id is applied to the header data only after
        /// the screen content exists.
        /// </summary>
        public Soc_LoanChargesTabImportUC(FusilMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            _valHel = new FusilTransValidationHelper();
            _viewModel = new FTransViewModel(fmData);
            _dh = new FusilTransDesigner(this);
            _configData = new FTransFeaturesData(0);
            _configData = new LoanChargesTabImportDesignUC(this).GetSystemDefinedColumns(_configData);
            Design();
            _oth.SetBranchId(_configData._headerData);
        }
        /// <summary>
        /// Row validation at edit end is left entirely to the designer helper; errorMsg carries its
        /// message when the row is rejected.
        /// </summary>
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }

        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            return _dh.NewRowData(bfd);
        }
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
        }
        private void Design()
        {
            Content = _dh.GetHeaderDesignProcess(_configData);
        }
        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }
        /// <summary>
        /// Only context-menu items whose header is exactly "Delete" are handled. After the row is
        /// removed, the grid data at the item's address is fetched again. Any other sender returns
        /// null.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem item = sender as CustomMenuItem;
                if (item != null)
                {
                    if (item.Header.Equals("Delete"))
                    {
                        FTransDynamicData res = _dh.RowDeleteProcess(item, _configData, this, false);
                        _fdh.GetBFD(item.address, _configData);
                        return res;
                    }

                }
            }
            return null;
        }
        /// <summary>
        /// Only body columns, those whose address starts with "B", get special loading, and only
        /// the AccountNo column. Header ("H") columns skip it. The base handler always runs
        /// afterwards.
        /// </summary>
        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && !columnData.Address.StartsWith("H"))
            {
                if (columnData.Address.StartsWith("B"))
                {
                    if (columnData.ColumnName == ODICols.AccountNo.ToString())
                    {
                        LoanSeriesNoComboProcess(columnData);
                    }
                }
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// The combo is filled once. If the body's list for this column already has items, no query
        /// is sent. A query that returns nothing leaves the list empty, so the next load queries
        /// again.
        /// </summary>
        private void LoanSeriesNoComboProcess(TransColumnPropertiesData columnData)
        {
            if (columnData != null)
            {
                BFD bfd = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
                List<CommonMstData> comboList = _dexph.GetBodyComboBoxList(bfd, columnData.ColumnName);
                if (comboList.Count == 0)
                {
                    // The result is a union of two sets of loan-disbursement vouchers that are
                    // joined to the loan outstandings and whose summed PDr minus PCr is above
                    // zero. The first set takes vouchers whose pending rows are fully set off,
                    // meaning PendingValue equals the sum of their setoffs, or zero when there are
                    // none. The second set takes vouchers that have no pending rows at all. Id is
                    // the voucher TransId and Name is its series number.
                    string query =
                    "select distinct  p.TransId as Id, dbo.VoucherSeriesNo(p.TransId) as Name  from dbo.Pending p \r\n"
+ "where PendingId IN(select PendingId from dbo.pending\r\n"
+ "where TransId IN(select a.TransId  from dbo.Voucher a\r\n"
+ "join dbo." + SocTables.FI_Trans_Soc_LoanOutStandings.ToString() + " b on a.TransId = b.LoanNo\r\n"
+ "where MenuItemId = " + Convert.ToInt32(Enums.MenuItemId.LoanDisbursement).ToString()
+ "\r\n"
+ "group by a.TransId\r\n"
+ "Having SUM(PDr) - SUM(PCr) > 0))\r\n"
+ "and p.PendingValue = ISNULL((Select Sum(ps.PendingSetoffValue) From dbo.PendingSetoff ps      \r\n"
+ "Where p.PendingId = ps.PendingId), 0)\r\n"
+ "union all\r\n"
+ "select a.TransId as Id, dbo.VoucherSeriesNo(a.TransId) as Name   from dbo.Voucher a\r\n"
+ "join dbo." + SocTables.FI_Trans_Soc_LoanOutStandings.ToString() + " b on a.TransId = b.LoanNo\r\n"+
"where MenuItemId = " + Convert.ToInt32(Enums.MenuItemId.LoanDisbursement).ToString()+ "\r\n"
+ "and a.TransId not in(select TransId from dbo.pending)\r\n"
+ "group by a.TransId\r\n"
+ "Having SUM(PDr) - SUM(PCr) > 0\r\n";


                    DataTable dt = new BelveLin.Helpers.
                                   GetDataBaseResultHelper().
                                   GetDataTableByQuery(query);

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            CommonMstData md = new CommonMstData();
                            md.Name = dt.Rows[i]["Name"].ToString();
                            // Convert.ToInt64 throws if the Id column holds DBNull.
                            md.Id = Convert.ToInt64(dt.Rows[i]["Id"]);
                            comboList.Add(md);
                        }
                    }
                    _dexph.AddComboItemToComboBoxList(bfd, columnData.ColumnName, comboList.ToList());
                }
            }
        }
        /// <summary>
        /// Only header buttons are routed, matched by column name. Unknown names do nothing here,
        /// and the base handler always runs afterwards.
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
        /// The sample file's column headings are the LCICols enum names in declaration order. The
        /// sheet name "Charges Details" must match the name the import passes in
        /// BrowseAndImportProcess, or the import will not find its columns.
        /// </summary>
        private void GSFProcess()
        {
            List<string> columnNameList = new List<string>();
            foreach (var res in Enum.GetValues(typeof(LCICols)))
            {
                columnNameList.Add(res.ToString());
            }
            new ZenviRex.OtherViews.MstGenerateSampleFileHelper().GenerateSampleFileByColumnNamesList(columnNameList, "Charges Details", "Charges Details");
        }
        private void BrowseAndImportProcess()
        {
            GenerateSampleFileHelper gs = new GenerateSampleFileHelper();
            // An empty or null file name, for example when the dialog is cancelled, means nothing
            // is imported.
            string fileName = gs.OpenDialogBox();
            if (!string.IsNullOrEmpty(fileName))
            {
                BFD bfd = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
                gs.BrowseAndImportExcelByColumnNames(bfd, fileName, "Charges Details");
            }
        }

        /// <summary>
        /// Nothing is saved unless header and body validation both pass. Each body row adds one
        /// element to each of the three sections.
        /// </summary>
        private void SaveProcess()
        {
            if (Validation())
            {
                XElement mstXEle = new XElement("Mst");

                XElement chargesXEle = new XElement("Charges");
                XElement outStandingXEle = new XElement("OutStanding");
                XElement ledgerXEle = new XElement("Ledger");

                BFD bfd = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
                List<FTransDynamicData> bodyList = _dexph.GetBodyDataSource(bfd).ToList();
                if (bodyList != null && bodyList.Count > 0)
                {
                    for (int i = 0; i < bodyList.Count; i++)
                    {
                        XElement chargesRowData = GetFI_Trans_Soc_ChargesDetails(bodyList[i]);
                        XElement outStandingRowData = GetFI_Trans_Soc_LoanOutStandingDetails(bodyList[i]);
                        XElement ledgerRowData = GetLedgerXElement(bodyList[i]);

                        chargesXEle.Add(chargesRowData);
                        outStandingXEle.Add(outStandingRowData);
                        ledgerXEle.Add(ledgerRowData);
                    }
                }

                mstXEle.Add(chargesXEle);
                mstXEle.Add(outStandingXEle);
                mstXEle.Add(ledgerXEle);
                // mstXEle always has the three section elements added just above, so this test is
                // always true. The batch therefore runs even when the body is empty.
                if (mstXEle.HasElements)
                {
                    ImportSaveProcess(mstXEle);
                }
            }
        }
        private void ImportSaveProcess(XElement mstXEle)
        {
            // Ledger rows are staged, and each gets an RNo equal to the existing maximum RNo for
            // its TransId plus one. This is computed before any insert, so all rows in one batch
            // for the same loan share that RNo. For example, if the maximum is 3, the PRY row and
            // the REV row both get 4. Outstanding rows come only from PRY ledger rows, with both
            // TransId and LoanNo set to the loan TransId and OtherCharges set to Debit+Credit,
            // which is the charge amount.
            string naration =
            //save charges details starts here
                      "Begin\r\n"

                    + "DECLARE @ChargesDetailsTemp TABLE(TransId bigint,RNo int,ChargesAccId bigint,Amount decimal(18,6))"
                    + "\r\n"
                    + "INSERT INTO @ChargesDetailsTemp(TransId,RNo,ChargesAccId,Amount) \r\n"
                    + "Select TransId,RNo,ChargesAccId,Amount From Openxml(@xmlCountImportingAccountWithProperties, '/Mst/Charges/ChargesData') \r\n"
                    + "with (TransId bigint,RNo int,ChargesAccId bigint,Amount decimal(18,6)) \r\n"
                    + "Insert Into dbo.FI_Trans_Soc_ChargesDetails(TransId,RNo,ChargesAccId,Amount) \r\n"
                    + "select  TransId,RNo,ChargesAccId,Amount from @ChargesDetailsTemp\r\n"
                    + "\r\n"

                    + "DECLARE @ledgerTemp TABLE(TransId bigint,RNo int,AccountId bigint,ContraAccountId bigint,Debit decimal(18,6),Credit decimal(18,6),TabId int,LIdentity nvarchar(250))"
                    + "\r\n"
                    + "INSERT INTO @ledgerTemp(TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity) \r\n"
                    + "Select TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity\r\n"
                    + "From Openxml(@xmlCountImportingAccountWithProperties, '/Mst/Ledger/LedgerData/LedgerRowData') \r\n"
                    + "with (TransId bigint,RNo int,AccountId bigint,ContraAccountId bigint,Debit decimal(18,6),Credit decimal(18,6),TabId int,LIdentity nvarchar(250)) \r\n"
                    + "\r\n"
                    + "select TransId,ISNULL((select MAx(RNo) from dbo.FLedger where TransId = a.TransId),0) + 1 as RNo,\r\n"
                    + "AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity into #ltemp from @ledgerTemp a \r\n"
                    + "\r\n"
                    + "Insert Into dbo.FLedger(TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity) \r\n"
                    + "select TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity from #ltemp\r\n"
                    + "\r\n"
                    + "Insert Into dbo.FI_Trans_Soc_LoanOutStandings(TransId,LoanNo,RNo,AccountId,ContraAccId,OtherCharges) "
                    + "\r\n"
                    + "select  TransId,TransId,RNo,AccountId,ContraAccountId,Debit+Credit from #ltemp where LIdentity = 'PRY'\r\n"
                    + "\r\n"
                    + "End";
            naration = " Begin " + Environment.NewLine
                    + " Declare @input as xml set @input ='" + mstXEle + "'" + Environment.NewLine
                    + " Declare @xmlCountImportingAccountWithProperties int " + Environment.NewLine
                    + " exec sp_xml_preparedocument @xmlCountImportingAccountWithProperties output, @input " + Environment.NewLine
                    + naration + Environment.NewLine
                    + " End";
            // A null or empty result from the batch counts as success: the message is shown and
            // the screen is cleared. Any other result leaves the grid as it is.
            if (string.IsNullOrEmpty(new BelveLin.Helpers.GetDataBaseResultHelper().ExecuteQueryFromDB(naration)))
            {
                _msgh.MessageBox(MessageType.Success, "Charges imported successfully.");
                ClearProcess();
            }
        }
        /// <summary>
        /// Because of &amp;&amp;, body validation is skipped when header validation fails.
        /// </summary>
        private bool Validation()
        {
            if (_valHel.HeaderValidation(_configData, _configData._headerData) && _valHel.BodyValidation(_configData))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// TransId is the Id chosen in the AccountNo combo, which is the loan voucher TransId from
        /// the combo query. RNo is always 1.
        /// </summary>
        private XElement GetFI_Trans_Soc_ChargesDetails(FTransDynamicData rowData)
        {
            XElement rowXele = new XElement("ChargesData",
                new XAttribute("TransId", rowData.GetCMDTValue(ODICols.AccountNo.ToString()).Id),
                new XAttribute("ChargesAccId", rowData.GetCMDTValue(LCICols.ChargesAccId.ToString()).Id),
                new XAttribute("Amount", rowData.GetDecimalTValue(LCICols.ChargesAmount.ToString())),
                new XAttribute("RNo", 1)
                );
            return rowXele;
        }
        private XElement GetFI_Trans_Soc_LoanOutStandingDetails(FTransDynamicData rowData)
        {
            XElement rowXele = new XElement("OutStandingData",
                new XAttribute("TransId", rowData.GetCMDTValue(ODICols.AccountNo.ToString()).Id),
                new XAttribute("LoanNo", rowData.GetCMDTValue(ODICols.AccountNo.ToString()).Id),
                new XAttribute("AccountId", rowData.GetCMDTValue(LCICols.AccountId.ToString()).Id),
                new XAttribute("ContraAccId", rowData.GetCMDTValue(LCICols.ChargesAccId.ToString()).Id),
                new XAttribute("OtherCharges", rowData.GetDecimalTValue(LCICols.ChargesAmount.ToString()))  ,
                new XAttribute("RNo", 1)
                );
            return rowXele;
        }
        /// <summary>
        /// For a positive amount, two balancing rows are built. The PRY row debits the account and
        /// names the charges account as contra. The REV row credits the charges account with the
        /// account as contra. For example, amount 150, account 10 and charges account 20 give a PRY
        /// row with debit 150 on 10 (contra 20) and a REV row with credit 150 on 20 (contra 10). A
        /// zero or negative amount yields an empty LedgerData element, so that row produces no
        /// ledger or outstanding rows, although its charge detail is still inserted.
        /// </summary>
        private XElement GetLedgerXElement(FTransDynamicData rowData)
        {
            XElement ledgerXEle = new XElement("LedgerData");
            decimal chargesAmount = rowData.GetDecimalTValue(LCICols.ChargesAmount.ToString());
            long transId = rowData.GetCMDTValue(ODICols.AccountNo.ToString()).Id;
            long acctId = rowData.GetCMDTValue(LCICols.AccountId.ToString()).Id;
            long chargesAccId = rowData.GetCMDTValue(LCICols.ChargesAccId.ToString()).Id;
            if (chargesAmount > 0)
            {
                XElement rowXele1 = new XElement("LedgerRowData",
               new XAttribute("TransId", transId),
               new XAttribute("RNo", 1),
               new XAttribute("AccountId", acctId),
               new XAttribute("ContraAccountId", chargesAccId),
               new XAttribute("Debit", chargesAmount),
               new XAttribute("Credit", 0),
               new XAttribute("TabId", Convert.ToInt32(LedgerTabIds.LoanDisbursement)),
               new XAttribute("LIdentity", "PRY")
               );
                XElement rowXele2 = new XElement("LedgerRowData",
                 new XAttribute("TransId", transId),
                 new XAttribute("RNo", 1),
                 new XAttribute("AccountId", chargesAccId),
                 new XAttribute("ContraAccountId", acctId),
                 new XAttribute("Debit", 0),
                 new XAttribute("Credit", chargesAmount),
                 new XAttribute("TabId", Convert.ToInt32(LedgerTabIds.LoanDisbursement)),
                 new XAttribute("LIdentity", "REV")
                 );
                ledgerXEle.Add(rowXele1);
                ledgerXEle.Add(rowXele2);
            }

            return ledgerXEle;
        }
        /// <summary>
        /// The branch id is applied to the header data again after clearing, the same step the
        /// constructor takes after the screen is built.
        /// </summary>
        private void ClearProcess()
        {
            _fdh.HeaderClearProcess(_configData);
            _fdh.BodyClearProcess(_configData);
            _oth.SetBranchId(_configData._headerData);
        }
    }
}
