/*
 * Hosts a transaction-style screen that imports old account opening entries into
 * FI_Trans_Soc_OldOpeningsHistory. The constructor fills the column configuration before Design
 * builds the screen content from it. Header buttons then drive a sample-file download, an Excel
 * import into the first body grid, clearing and saving. Saving validates the header and body,
 * turns each grid row into an OldOpeningsData XML element, and sends the XML inside one SQL batch
 * that reads it with OPENXML. During editing, a positive amount in Debit or Credit zeroes the
 * other side of that row.
 */
using CalroVio.Enums;
using BelveLin.Helpers;
using FI_TransDesigner.TransData;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using CalveRel.Constants;
using System.Windows.Controls;
using System.Windows.Input;
using PririTix.Helpers;
using FI_MessageLib.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Data.SqlClient;
using ZenviRex.OtherViews;
using System.Collections;
using System.Windows;

namespace PririTix.Masters
{
    public class Soc_AccountsLedgerImportUC : FusilBaseTrans
    {
        public FusilTransValidationHelper _valHel;
        public FusilTransProcess _oth;
        public FusilTransDesigner _dh;
        internal FTransViewModel _viewModel;
        public MSGHelper _msgh;
        public FIDevExpHelper _dexph;
        /// <summary>
        /// The order matters: _configData is created empty, filled with system-defined columns, and
        /// only then handed to Design, which builds Content from it; the branch id is set on the
        /// header last.
        /// </summary>
        public Soc_AccountsLedgerImportUC(FusilMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            this._valHel = new FusilTransValidationHelper();
            this._viewModel = new FTransViewModel(fmData);
            this._dh = new FusilTransDesigner(this);
            this._configData = new FTransFeaturesData(0);
            this._configData = new Soc_AccountsLedgerImportDesignUC(this).GetSystemDefinedColumns(this._configData);
            Design();
            this._oth.SetBranchId(this._configData._headerData);
        }
        #region Datagrid Events
        /// <summary>
        /// Row validation when a grid edit ends is delegated entirely to the designer helper.
        /// </summary>
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return this._dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            return this._dh.NewRowData(bfd);
        }
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(this._configData);
        }
        #endregion Datagrid Events

        #region Design
        private void Design()
        {
            this.Content = _dh.GetHeaderDesignProcess(_configData);
        }
        #endregion Design

        #region Events Queue
        /// <summary>
        /// Returns the affected row for Delete and null for every other menu item, including
        /// Insert.
        /// </summary>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem mt = sender as CustomMenuItem;
                if (mt != null)
                {
                    // The menu item is matched by its header text, so "Delete" and "Insert" must
                    // match the captions exactly.
                    if (((HeaderedItemsControl)mt).Header.Equals("Delete"))
                    {
                        // After the row is removed, the grid is fetched again by the menu item's
                        // address so later reads see the updated rows.
                        FTransDynamicData rd = this._dh.RowDeleteProcess(mt, this._configData, this, false);
                        this._fdh.GetBFD(mt.address, this._configData);
                        return rd;
                    }
                    else if (((HeaderedItemsControl)mt).Header.Equals("Insert"))                    
                        return null;
                    
                }
            }
            return null;
        }
        #endregion Events Queue

        #region Lost Keyboard Focus
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            #region Body
            // Addresses starting with "B" belong to body grid columns; header fields fall through
            // straight to the base handler.
            if (columnData != null && columnData.Address.StartsWith("B"))
            {
                switch (columnData.ColumnName)
                {
                    case nameof(SocERPCols.Debit):
                    {
                        // Leaving Debit with a positive value forces Credit to 0.00, so a row with
                        // Credit 200 where 500 is typed into Debit ends as Debit 500 and Credit 0.
                        // Zero or negative values leave the other side unchanged.
                        if (rowData != null && rowData.GetDecimalTValue(SocERPCols.Debit.ToString()) > 0)
                            rowData.AssignKeyValue(SocERPCols.Credit.ToString(), 0.00m);
                        break;
                    }
                    case nameof(SocERPCols.Credit):
                    {
                        if (rowData != null)
                        {
                            if (rowData.GetDecimalTValue(SocERPCols.Credit.ToString()) > 0)
                                rowData.AssignKeyValue(SocERPCols.Debit.ToString(), 0.00m);
                        }
                        break;
                    }
                }
            }
            #endregion Body
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }
        #endregion Lost Keyboard Focus

        /// <summary>
        /// Fills a body combo box with loan series numbers, and does so only while its list is
        /// still empty, so the database is queried once per filled list.
        /// </summary>
        private void LoanSeriesNoComboProcess(TransColumnPropertiesData columnData)
        {
            if(columnData != null)
            {
                BFD bfd = this._dexph.GetBFD(FTabs.BodyTab1.ToString(), this._configData);
                var comboList = this._dexph.GetBodyComboBoxList(bfd, columnData.ColumnName);
                if (comboList.Count == 0)
                {
                    // The first half returns pending transactions whose PendingValue equals the
                    // total of their set-offs (0 when none exist), taken from pending chains of
                    // loan-opening vouchers whose PDr minus PCr is positive. The second half adds
                    // positive-balance loan openings that have no pending rows at all.
                    string query = @"select distinct  p.TransId as Id, dbo.VoucherSeriesNo(p.TransId) as Name  from dbo.Pending p 
where PendingId IN(select PendingId from dbo.pending
where TransId IN(select a.TransId  from dbo.Voucher a
join dbo."+SocTables.FI_Trans_Soc_LoanOutStandings.ToString()+@" b on a.TransId = b.LoanNo
where MenuItemId = "+ Convert.ToInt32(Enums.MenuItemId.SocLoanIntroductionOpenings).ToString() +@"
group by a.TransId
Having SUM(PDr) - SUM(PCr) > 0))
and p.PendingValue = ISNULL((Select Sum(ps.PendingSetoffValue) From dbo.PendingSetoff ps      
Where p.PendingId = ps.PendingId), 0)
union all
select a.TransId as Id, dbo.VoucherSeriesNo(a.TransId) as Name   from dbo.Voucher a
join dbo.FI_Trans_Soc_LoanOutStandings b on a.TransId = b.LoanNo
where MenuItemId = "+ Convert.ToInt32(CalroVio.Enums.MenuItemId.SocLoanIntroductionOpenings).ToString() +@"
and a.TransId not in(select TransId from dbo.pending)
group by a.TransId
Having SUM(PDr) - SUM(PCr) > 0
";
                    var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                    // When the query returns nothing, an empty list is stored, and the next call
                    // queries again.
                    if (dt!=null && dt.Rows.Count>0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            CommonMstData mst = new CommonMstData();
                            mst.Name = dt.Rows[i]["Name"].ToString();
                            // Id comes back from TransId and must convert to Int64; Name is the
                            // voucher series number.
                            mst.Id = Convert.ToInt64(dt.Rows[i]["Id"]);
                            comboList.Add(mst);
                        }
                    }
                    this._dexph.AddComboItemToComboBoxList(bfd, columnData.ColumnName, comboList.ToList());
                }
            }
        }

        #region ButtonProcess
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Only header buttons, whose addresses start with "H", are dispatched here; the base
            // ButtonProcess runs afterwards for every button.
            if (columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {
                    case nameof(SocERPCols.Save):
                    {
                        this.SaveProcess();
                        break;
                    }
                    case nameof(SocERPCols.Clear):
                    {
                        this.ClearProcess();
                        break;
                    }
                    case nameof(SocERPCols.GSF):
                    {
                        this.GSFProcess();
                        break;
                    }
                    case nameof(SocERPCols.Browse):
                    {
                        this.BrowseAndImportProcess();
                        break;
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        private void GSFProcess()
        {
            List<string> columns = new List<string>();
            // The sample file's columns are the names of AccountsLedgerImportColumns in the order
            // Enum.GetValues returns them.
            foreach (var item in Enum.GetValues(typeof(AccountsLedgerImportColumns)))
                columns.Add(item.ToString());
            // The "Accounts Import" name given here is the same one BrowseAndImportProcess passes
            // when it reads a file back.
            new MstGenerateSampleFileHelper().GenerateSampleFileByColumnNamesList(columns, "Accounts Import", "Accounts Import");
        }

        private void BrowseAndImportProcess()
        {
            GenerateSampleFileHelper _gsfh = new GenerateSampleFileHelper();
            string path = _gsfh.OpenDialogBox();
            // A cancelled dialog gives an empty path, and nothing is imported.
            if (!string.IsNullOrEmpty(path))
            {
                BFD bfd = this._dexph.GetBFD(FTabs.BodyTab1.ToString(), this._configData);
                // Rows are matched to grid columns by their header names and loaded into the first
                // body tab.
                _gsfh.BrowseAndImportExcelByColumnNames(bfd, path, "Accounts Import");
            }
        }

        private void SaveProcess()
        {
            if (Validation())
            {
                // The XML takes the shape Mst > HistoryDetails > OldOpeningsData, which is the
                // path OPENXML reads in ImportSaveProcess.
                XElement mstXEle = new XElement("Mst");
                XElement HistoryDetails = new XElement("HistoryDetails");
                BFD bfd = this._dexph.GetBFD(FTabs.BodyTab1.ToString(), this._configData);
                List<FTransDynamicData> rowDataList = this._dexph.GetBodyDataSource(bfd).ToList();
                if (rowDataList != null && rowDataList.Count > 0)
                {
                    for (int i = 0; i < rowDataList.Count; i++)
                    {
                        XElement xEle = GetFI_Trans_Soc_OldOpeningsHistory(rowDataList[i]);
                        HistoryDetails.Add(xEle);
                    }
                }
                mstXEle.Add(HistoryDetails);
                // HistoryDetails is always added first, so HasElements is true even when the grid
                // has no rows.
                if (mstXEle.HasElements)
                    ImportSaveProcess(mstXEle);
            }
        }

        private void ImportSaveProcess(XElement mstXEle)
        {
            // OPENXML is called without flags, so it maps attributes, which matches how
            // GetFI_Trans_Soc_OldOpeningsHistory stores each value. RNo numbers each account's
            // rows 1, 2, 3 and so on; for example, three rows for one account get 1 to 3 and a
            // single row for another gets 1. Because rows are ordered only by TransId, the order
            // within one account is not fixed.
            var query = @"Begin
                                    DECLARE @OpenHheaderTemp TABLE (TransId nvarchar(250),Date datetime,ContraAccountId nvarchar(250),Debit decimal(18,6),Credit nvarchar(max))
                                    INSERT INTO @OpenHheaderTemp(TransId, Date, ContraAccountId, Debit, Credit)
                                    Select TransId, Date, ContraAccountId, Debit, Credit From Openxml(@xmlCountImportingAccountWithProperties, '/Mst/HistoryDetails/OldOpeningsData')
                                    with (TransId nvarchar(250),Date datetime,ContraAccountId nvarchar(250),Debit decimal(18,6),Credit nvarchar(max)) 
                                    Insert Into dbo.FI_Trans_Soc_OldOpeningsHistory(TransId, Date, ContraAccountId, Debit, Credit,RNo)
                                    select TransId, Date,ContraAccountId , Debit, Credit,ROW_NUMBER() over (PARTITION BY TransId Order by TransId) from @OpenHheaderTemp
                                    End";
            // Single quotes are doubled because the XML text is placed inside an N-less SQL string
            // literal assigned to @input.
            string xmlText = Convert.ToString(mstXEle).Replace("'", "''");
            // The batch declares @input, prepares it with sp_xml_preparedocument into the handle
            // variable that the inner query reads, and then runs the insert.
            string query1 = $@" Begin " + Environment.NewLine + $@" Declare @input as xml set @input ='" + xmlText + @"'" + Environment.NewLine +
@" Declare @xmlCountImportingAccountWithProperties int " + Environment.NewLine +
@" exec sp_xml_preparedocument @xmlCountImportingAccountWithProperties output, @input " + Environment.NewLine +
query + Environment.NewLine +
@" End";
            var str = new GetDataBaseResultHelper().ExecuteQueryFromDB(query1);
            // An empty result is treated as success, which shows a message and clears the screen;
            // any other result leaves the entered data in place.
            if (string.IsNullOrEmpty(str))
            {
                this._msgh.MessageBox(CalroVio.Enums.MessageType.Success, "Accounts ledger imported successfully.");
                ClearProcess();
            }
        }
        
        private bool Validation()
        {
            // && stops early, so the body is validated only if the header passes.
            if(this._valHel.HeaderValidation(this._configData, this._configData._headerData) && this._valHel.BodyValidation(this._configData))
                return true;
            return false;
        }
        /// <summary>
        /// The TransId attribute carries the row's AccountNo. Dates are written as yyyy-MM-dd, and
        /// XAttribute formats the decimals in XML's culture-independent form, so SQL can read both
        /// regardless of the machine's locale.
        /// </summary>
        private XElement GetFI_Trans_Soc_OldOpeningsHistory(FTransDynamicData rowData)
        {
            return new XElement("OldOpeningsData",
                new XAttribute("TransId", rowData.GetStringTValue(SocERPCols.AccountNo.ToString())),
                new XAttribute("Date", rowData.GetDateTimeTValue(SocERPCols.Date.ToString()).ToString("yyyy-MM-dd")),
                new XAttribute("ContraAccountId", rowData.GetStringTValue(SocERPCols.ContraAccountId.ToString())),
                new XAttribute("Debit", rowData.GetDecimalTValue(SocERPCols.Debit.ToString())),
                new XAttribute("Credit", rowData.GetDecimalTValue(SocERPCols.Credit.ToString()))
                );
        }
        /// <summary>
        /// The branch id is applied again after clearing, repeating the constructor's last step so
        /// the cleared header matches a freshly opened screen.
        /// </summary>
        private void ClearProcess()
        {
            this._fdh.HeaderClearProcess(this._configData);
            this._fdh.BodyClearProcess(this._configData);
            this._oth.SetBranchId(this._configData._headerData);
        }
    }
        #endregion ButtonProcess
}
