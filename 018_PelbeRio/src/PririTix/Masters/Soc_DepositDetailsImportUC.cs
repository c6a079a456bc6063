/*
 * Builds a screen for importing rows that link accounts to deposits into a body grid (tab B1) and
 * saving them in one batch. The constructor fills the column configuration and lays out the screen
 * from it. Header buttons can write a sample file, browse and import an Excel file, clear the
 * screen, or save. After an import, or when a DepositNo cell loses focus, each row's DepositValue
 * is read from the deposit header's Amount. Save checks header and body, turns every row into an
 * XML element, and sends SQL that reads that XML with OPENXML and inserts numbered rows into the
 * LeanDetails table.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using ZenviRex.OtherViews;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using PririTix.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Xml.Linq;
using FI_MessageLib.Helper;

namespace PririTix.Masters
{
    public class Soc_DepositDetailsImportUC : LandevelBaseTrans
    {
        #region Objects
        public LandevelTransValidationHelper _valHel = new LandevelTransValidationHelper();
        public LandevelTransProcess _oth;
        public LandevelTransDesigner _dh;
        internal FTransViewModel _viewModel;
        #endregion

        public MSGHelper _msgh;
        public FIDevExpHelper _dexph;

        /// <summary>
        /// Order matters here: _configData must hold the system-defined columns before Design
        /// builds Content from it, and SetBranchId then writes into the header data that the
        /// configuration now contains.
        /// </summary>
        public Soc_DepositDetailsImportUC(LandevelMenuItemData fmData) : base(fmData)
        {
            this.FMData = fmData;
            _viewModel = new FTransViewModel(fmData);
            _dh = new LandevelTransDesigner(this);
            // The empty configuration is only a seed; the next line replaces it with the value
            // GetSystemDefinedColumns returns, and that returned object is the one every later
            // call uses.
            this._configData = new FTransFeaturesData(0);
            this._configData = new Soc_DepositDetailsImportDesignUC(this).GetSystemDefinedColumns(_configData);
            Design();
            _oth.SetBranchId(_configData._headerData);
        }

        /// <summary>
        /// Row validation when a grid row edit ends is handed to the designer, which returns the
        /// verdict and fills errorMsg.
        /// </summary>
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }

        /// <summary>
        /// The row object for a finished row edit comes from the designer's NewRowData for the
        /// given grid.
        /// </summary>
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            return _dh.NewRowData(bfd);
        }

        #region Events
        /// <summary>
        /// On load, focus moves to the first control described by the configuration.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
        }

        private void Design()
        {
            this.Content = _dh.GetHeaderDesignProcess(_configData);
        }

        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }
        #endregion

        #region RowMenuItems 
        /// <summary>
        /// Only a non-null CustomMenuItem whose Header matches the Delete column name does
        /// anything, and it returns the row data from RowDeleteProcess; any other sender yields
        /// null.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem mItem = sender as CustomMenuItem;
                if (mItem != null)
                {
                    if (((CustomMenuItem)sender).Header.Equals(BaseColumNames.Delete.ToString()))
                    {
                        FTransDynamicData ftdd = _dh.RowDeleteProcess(mItem, _configData, this, false); //context menu delete
                        BFD bfd = _fdh.GetBFD(mItem.address, _configData);
                        return ftdd;
                    }
                }
            }
            return null;
        }
        #endregion

        #region Events
        /// <summary>
        /// Only body cells (address starting with "B") in the DepositNo column trigger the amount
        /// lookup; the base handler's result is returned in every case.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("B") && columnData.ColumnName == SocERPCols.DepositNo.ToString())
            {
                GetDepositValue(rowData);
            }

            return base.LostKeyboardFocus(sender, columnData, rowData);
        }
        /// <summary>
        /// The deposit Id comes from the row's DepositNo combo value. An Id of zero or less, or an
        /// empty query result, leaves DepositValue as it was. Otherwise the Amount text is written
        /// as returned, for example TransId 42 builds "... where TransId =42".
        /// </summary>
        private void GetDepositValue(FTransDynamicData rowData)
        {
            if(rowData != null)
            {
                long depositId = rowData.GetCMDTValue(SocERPCols.DepositNo.ToString()).Id;

                if(depositId > 0)
                {
                    string getDepositValue = "select Amount from dbo." + SocTables.FI_Trans_Soc_DepositHeader.ToString() + " where TransId =" + depositId.ToString();
                    string depositValue = new GetDataBaseResultHelper().GetResultFromDB(getDepositValue);

                    if(!string.IsNullOrEmpty(depositValue))
                    {
                        rowData.AssignKeyValue(SocERPCols.DepositValue.ToString(), depositValue);
                    }
                }
            }
        }
        #endregion

        #region ComboBoxLoad
        /// <summary>
        /// Only body columns are filled here. The column name is matched against enum member names
        /// through nameof, and the base handler runs afterwards for every column.
        /// </summary>
        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {            
            if (columnData != null)
            {
                if (!columnData.Address.StartsWith("H"))
                {
                    if (columnData.Address.StartsWith("B"))
                    {
                        switch (columnData.ColumnName)
                        {
                            case nameof(SocERPCols.AccountNo):
                                LoanSeriesNoComboProcess(columnData);
                                break;
                            case nameof(SocERPCols.DepositNo):
                                DepositNoComboProcess(columnData);
                                break;
                        }
                    }
                }
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }       

        /// <summary>
        /// The combo list is cached in the B1 grid helper, so the query runs only while that list
        /// is empty; once it has items, later loads reuse them.
        /// </summary>
        private void DepositNoComboProcess(TransColumnPropertiesData columnData)
        {
            if (columnData != null)
            {
                BFD bfd = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
                List<CommonMstData> lst = _dexph.GetBodyComboBoxList(bfd, columnData.ColumnName);
                if (lst.Count == 0)
                {
                    #region
                    // Each deposit appears once, with its series number as display text. It is
                    // listed only when its summed PCr exceeds its summed PDr and its voucher has
                    // the fixed MenuItemId. For example, PCr 1000 against PDr 400 leaves 600 and
                    // the deposit is listed; equal sums exclude it.
                    string deposits = "select a.DepositNo as Id, dbo.VoucherSeriesNo(a.DepositNo) as Name  \r\n" +
                                         "from dbo."+SocTables.FI_Trans_Soc_DepositOutStandings.ToString()+" a \r\n" +
                                         "join dbo.Voucher v on v.TransId = a.DepositNo\r\n" +
                                         "where v.MenuItemId = 6120  \r\n" +
                                         "group by a.DepositNo\r\n" +
                                         "Having Sum(PCr)-Sum(PDr) > 0 \r\n" +
                                         "order by a.DepositNo";
                    #endregion
                    // If the query returns no rows, an empty list is stored, so the next load of
                    // this combo runs the query again.
                    DataTable table = new GetDataBaseResultHelper().GetDataTableByQuery(deposits);

                    if(table != null  && table.Rows.Count > 0)
                    {
                        for (int i = 0; i < table.Rows.Count; i++)
                        {
                            CommonMstData commonMstData = new CommonMstData();
                            commonMstData.Name = table.Rows[i]["Name"].ToString();
                            commonMstData.Id = Convert.ToInt64(table.Rows[i]["Id"]);
                            lst.Add(commonMstData);
                        }
                    }

                    _dexph.AddComboItemToComboBoxList(bfd, columnData.ColumnName, lst.ToList());
                }

            }
        }

        /// <summary>
        /// This fills the AccountNo combo with loan transactions, using the same once-per-grid
        /// caching as the deposit combo.
        /// </summary>
        private void LoanSeriesNoComboProcess(TransColumnPropertiesData columnData)
        {
            if (columnData != null)
            {
                BFD bfd = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
                List<CommonMstData> lst = _dexph.GetBodyComboBoxList(bfd, columnData.ColumnName);
                if (lst.Count == 0)
                {
                    #region LoanNo

                    // The first part keeps Pending rows linked to loans with a positive balance
                    // (PDr minus PCr above zero) whose PendingValue equals their summed set-offs,
                    // counting no set-offs as 0. The second part adds positive-balance loans with
                    // no Pending row at all. For example, PDr 5000 and PCr 2000 leave 3000, so a
                    // loan with no pending entry is listed.
                    string loanNos = "select distinct  p.TransId as Id, dbo.VoucherSeriesNo(p.TransId) as Name  from dbo.Pending p \r\n" +
                                     "where PendingId IN(select PendingId from dbo.pending\r\n" +
                                     "where TransId IN(select a.TransId  from dbo.Voucher a\r\n" +
                                     "join dbo."+ SocTables.FI_Trans_Soc_LoanOutStandings.ToString() + " b on a.TransId = b.LoanNo\r\n" +
                                     "where MenuItemId = "+ ((int)Enums.MenuItemId.Soc_LoanTransaction).ToString() + "\r\n" +
                                     "group by a.TransId\r\n" +
                                     "Having SUM(PDr) - SUM(PCr) > 0))\r\n" +
                                     "and p.PendingValue = ISNULL((Select Sum(ps.PendingSetoffValue) From dbo.PendingSetoff ps      \r\n" +
                                     "Where p.PendingId = ps.PendingId), 0)\r\n" +
                                     "union all\r\n" +

                                     "select a.TransId as Id, dbo.VoucherSeriesNo(a.TransId) as Name   from dbo.Voucher a\r\n" +
                                     "join dbo."+SocTables.FI_Trans_Soc_LoanOutStandings.ToString()+" b on a.TransId = b.LoanNo\r\n" +
                                     "where MenuItemId = "+ ((int)Enums.MenuItemId.Soc_LoanTransaction).ToString()+"\r\n" +
                                     "and a.TransId not in(select TransId from dbo.pending)\r\n" +
                                     "group by a.TransId\r\n" +
                                     "Having SUM(PDr) - SUM(PCr) > 0\r\n";

                    #endregion

                    // Row values are copied into CommonMstData items, with Id converted to long; a
                    // DBNull Id would make Convert.ToInt64 throw.
                    DataTable table = new GetDataBaseResultHelper().GetDataTableByQuery(loanNos);

                    if(table != null && table.Rows.Count > 0)
                    {
                        for (int i = 0; i < table.Rows.Count; i++)
                        {
                            CommonMstData commonMstData = new CommonMstData();
                            commonMstData.Name = table.Rows[i]["Name"].ToString();
                            commonMstData.Id = Convert.ToInt64(table.Rows[i]["Id"]);
                            lst.Add(commonMstData);
                        }
                    }

                    _dexph.AddComboItemToComboBoxList(bfd, columnData.ColumnName, lst.ToList());
                }

            }
        }
        #endregion

        #region ButtonClick
        /// <summary>
        /// Only header buttons are dispatched, and only by matching Buttons enum names; the base
        /// ButtonProcess is called afterwards for every column, header or not.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {           
            if (columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {
                    case nameof(Buttons.Save):
                        SaveProcess();
                        break;
                    case nameof(Buttons.Clear):
                        ClearProcess();
                        break;
                    case nameof(Buttons.GSF):
                        GSFProcess();
                        break;
                    case nameof(Buttons.Browse):
                        BrowseAndImportProcess();
                        break;
                    default:
                        break;
                }                
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// The sample file's columns are the DepositImportColumns enum names, in the order
        /// Enum.GetValues returns them. The same "Deposits Import" label is used as the sheet name
        /// in BrowseAndImportProcess.
        /// </summary>
        private void GSFProcess()
        {
            List<string> names = new List<string>();
            foreach (DepositImportColumns element in Enum.GetValues(typeof(DepositImportColumns)))
            {
                names.Add(element.ToString());
            }
            new MstGenerateSampleFileHelper().GenerateSampleFileByColumnNamesList(names, "Deposits Import", "Deposits Import");
        }

        /// <summary>
        /// An empty path from the dialog, such as after cancelling, skips the import. After rows
        /// load into B1, the loop runs the same DepositValue lookup on each row that
        /// LostKeyboardFocus runs for one edited cell.
        /// </summary>
        private void BrowseAndImportProcess()
        {
            GenerateSampleFileHelper mstHelper = new GenerateSampleFileHelper();
            string filepath = mstHelper.OpenDialogBox();
            if (!string.IsNullOrEmpty(filepath))
            {
                BFD bfdDetails = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
                mstHelper.BrowseAndImportExcelByColumnNames(bfdDetails, filepath, "Deposits Import");            

                #region
                List<FTransDynamicData> bodyDataSource = _dexph.GetBodyDataSource(bfdDetails).ToList();
                if (bodyDataSource != null && bodyDataSource.Count > 0)
                {
                    for (int i = 0; i < bodyDataSource.Count; i++)
                    {
                        GetDepositValue(bodyDataSource[i]);
                    }
                }
                #endregion
            }
        }
        #endregion

        #region Save
        /// <summary>
        /// Nothing is saved unless Validation passes. The XML built is Mst, then DepositDetails,
        /// then one DepositData per row. DepositDetails is added even with no rows, so HasElements
        /// is true and an empty grid still reaches ImportSaveProcess.
        /// </summary>
        private void SaveProcess()
        {
            if (Validation())
            {
                var mstXEle = new XElement("Mst");
                var DepositDetails = new XElement("DepositDetails");
                BFD bfd = _dexph.GetBFD(FTabs.B1.ToString(), _configData);

                List<FTransDynamicData> bodyDataSource = _dexph.GetBodyDataSource(bfd).ToList();
                if (bodyDataSource != null && bodyDataSource.Count > 0)
                {
                    for (int i = 0; i < bodyDataSource.Count; i++)
                    {
                        XElement DepositData = GetFI_Trans_Soc_LeanDetails(bodyDataSource[i]);
                        DepositDetails.Add(DepositData);
                    }
                }
                mstXEle.Add(DepositDetails);
                if (mstXEle.HasElements)
                {
                    ImportSaveProcess(mstXEle);
                }
            }
        }
        private void ImportSaveProcess(XElement mstXEle)
        {
            // ROW_NUMBER restarts for each TransId. Rows (10,5), (10,7), (11,5) get RNo 1 and 2
            // for TransId 10 and 1 for TransId 11. Because the ordering key is TransId itself, the
            // order of RNo among rows sharing a TransId is not fixed.
            string import = "Begin\r\n" +
                            "                                   DECLARE @DepositDetailsTemp TABLE (TransId bigint,DepositNo bigint)\r\n" +
                            "INSERT INTO @DepositDetailsTemp(TransId,DepositNo)\r\n" +
                            "Select TransId,DepositNo From Openxml(@xmlCountImportingAccountWithProperties, '/Mst/DepositDetails/DepositData')\r\n" +
                            "with (TransId bigint ,DepositNo bigint) \r\n" +
                            "Insert Into dbo."+SocTables.FI_Trans_Soc_LeanDetails.ToString()+"(TransId,DepositNo,RNo)\r\n" +
                            "select TransId,DepositNo,ROW_NUMBER() over (PARTITION BY TransId Order by TransId)  from @DepositDetailsTemp\r\n" +
                            "                                    End";

            // The element's string form is placed inside a quoted SQL literal, and
            // @xmlCountImportingAccountWithProperties must be prepared here before the import
            // block's OPENXML refers to it.
            string xml = " Begin " + Environment.NewLine +
                         " Declare @input as xml set @input ='" + mstXEle + "'" + Environment.NewLine +
                         " Declare @xmlCountImportingAccountWithProperties int " + Environment.NewLine +
                         " exec sp_xml_preparedocument @xmlCountImportingAccountWithProperties output, @input " + Environment.NewLine

                         + import + Environment.NewLine +
                         " End";

            // An empty string from ExecuteQueryFromDB is treated as success. Any other result
            // shows no message and leaves the grid filled.
            if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(xml)))
            {
                #region Show SuccessFully Saved Message
                _msgh.MessageBox(MessageType.Information, "Deposit details imported successfully.");
                
                #endregion

                #region Clear All Fields 
                ClearProcess();
                #endregion

            }
        }
        /// <summary>
        /// Both checks must pass. Because &amp;&amp; short-circuits, body validation is skipped
        /// when header validation fails.
        /// </summary>
        private bool Validation()
        {
            if (_valHel.HeaderValidation(_configData, _configData._headerData)
                && _valHel.BodyValidation(_configData)
                )
            {
                return true;
            }
            return false;
        }
        #endregion

        #region Get Xml Values From DataTable
        

        /// <summary>
        /// TransId is taken from the AccountNo combo's Id and DepositNo from the DepositNo combo's
        /// Id. The attribute names must match the column names in the OPENXML WITH clause, or those
        /// columns read as NULL.
        /// </summary>
        private XElement GetFI_Trans_Soc_LeanDetails(FTransDynamicData rowData)
        {
            return new XElement("DepositData",
                        new XAttribute("TransId", rowData.GetCMDTValue(SocERPCols.AccountNo.ToString()).Id),
                        new XAttribute("DepositNo", rowData.GetCMDTValue(SocERPCols.DepositNo.ToString()).Id)
                        );
        }
        #endregion

        #region Clear Fields
        /// <summary>
        /// Header and body are cleared first, and the branch id is then written back into the
        /// header data, as the constructor does.
        /// </summary>
        private void ClearProcess()
        {
            _fdh.HeaderClearProcess(_configData);
            _fdh.BodyClearProcess(_configData);
            _oth.SetBranchId(_configData._headerData);
        }
        #endregion
    }
}
