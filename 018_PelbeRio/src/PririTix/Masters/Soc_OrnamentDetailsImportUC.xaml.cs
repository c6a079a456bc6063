/*
 * Provides a screen that collects ornament rows for loans in a grid, entered by hand or imported
 * from an Excel file, and saves them into dbo.FI_Trans_Soc_GoldDetails. The constructor builds the
 * column configuration from Soc_OrnamentDetailsImportDesignUc and renders it. The base transaction
 * class then calls the overrides for combo loading, buttons, menu items and focus changes. The
 * loan combo is filled from loans that still owe a balance. Save validates the grid, packs its
 * rows into XML and runs one SQL batch that shreds the XML with OPENXML and inserts the rows.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using ZenviRex.OtherViews;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using PririTix.Helpers;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace PririTix.Masters
{
    public class Soc_OrnamentDetailsImportUC : FusilBaseTrans
    {
        public FusilTransValidationHelper _valHel;
        public FusilTransProcess _oth;
        public FusilTransDesigner _dh;
        internal FTransViewModel _viewModel;
        public MSGHelper _msgh;
        public FIDevExpHelper _dexph;
        /// <summary>
        /// Order matters: _configData must hold the design's columns before Design renders them,
        /// and the branch id is set on the header data only after that.
        /// </summary>
        public Soc_OrnamentDetailsImportUC(FusilMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            _valHel = new FusilTransValidationHelper();
            _viewModel = new FTransViewModel(fmData);
            _dh = new FusilTransDesigner(this);
            _configData = new FTransFeaturesData();
            Soc_OrnamentDetailsImportDesignUc masterdesign = new Soc_OrnamentDetailsImportDesignUc(this);
            _configData = masterdesign.GetSystemDefinedColumns(_configData);
            Design();
            _oth.SetBranchId(_configData._headerData);
        }
        /// <summary>
        /// Row validation at the end of an edit is delegated to the designer.
        /// </summary>
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            // Returns fresh row data from the designer for the grid's next row.
            return _dh.NewRowData(bfd);
        }
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            // Moves focus to the first control when the screen opens.
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
        }
        private void Design()
        {
            base.Content = _dh.GetHeaderDesignProcess(_configData);
        }
        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }
        /// <summary>
        /// Handles only the Delete menu item, removing the row through the designer and returning
        /// its result. Other items and non-menu senders return null.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem item = sender as CustomMenuItem;
                if (item != null)
                {
                    if (item.Header.Equals("Delete")) { FTransDynamicData rObj = _dh.RowDeleteProcess(item, _configData, this, false); _fdh.GetBFD(item.address, _configData); return rObj; }
                }
            }
            return null;
        }
        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                // Only the body grid's AccountNo column gets the loan list; every column still
                // goes through the base handler.
                if(!columnData.Address.StartsWith(nameof(Fi_TransAddress.H)) && columnData.Address.StartsWith(nameof(Fi_TransAddress.B)) && columnData.ColumnName== ODICols.AccountNo.ToString())
                {
                    LoanSeriesNoComboProcess(columnData);
                }
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }
        private void LoanSeriesNoComboProcess(TransColumnPropertiesData columnData)
        {
            if (columnData != null)
            {                
                // The loan list is built once: when the column's combo list already has items, the
                // query is skipped.
                BFD bFD = _dexph.GetBFD(FTabs.BLKGrid.ToString(), _configData);
                List<CommonMstData> dataSource = _dexph.GetBodyComboBoxList(bFD, columnData.ColumnName);
                if (dataSource.Count == 0)
                {                                      
                    // Candidate loans are Loan Entry vouchers whose outstanding rows have debits
                    // above credits. The first query returns the TransId of each pending row that
                    // shares a PendingId with such a loan and whose PendingValue equals its summed
                    // set-offs (0 when none exist). The second query adds loans with no pending
                    // rows at all. Name is the series number from dbo.VoucherSeriesNo.
                    string sql = $"select distinct  p.TransId as Id, dbo.VoucherSeriesNo(p.TransId) as Name  from dbo.Pending p " +
                        $"where PendingId IN(select PendingId from dbo.pending " +
                        $"where TransId IN(select a.TransId  from dbo.Voucher a " +
                        $"join dbo.{SocTables.FI_Trans_Soc_LoanOutStandings.ToString()} b on a.TransId = b.LoanNo " +
                        $"where MenuItemId = {Convert.ToInt32(Enums.MenuItemId.MI_Society_LoanEntry)} " +
                        $"group by a.TransId Having SUM(PDr) - SUM(PCr) > 0))" +
                        $"and p.PendingValue = ISNULL((Select Sum(ps.PendingSetoffValue) From dbo.PendingSetoff ps " +
                        $"Where p.PendingId = ps.PendingId), 0)" +
                        $"union all " +
                        $"select a.TransId as Id, dbo.VoucherSeriesNo(a.TransId) as Name   from dbo.Voucher a " +
                        $"join dbo.FI_Trans_Soc_LoanOutStandings b on a.TransId = b.LoanNo " +
                        $"where MenuItemId = {Convert.ToInt32(Enums.MenuItemId.MI_Society_LoanEntry)} " +
                        $"and a.TransId not in(select TransId from dbo.pending) " +
                        $"group by a.TransId Having SUM(PDr) - SUM(PCr) > 0 ";

                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(sql);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            CommonMstData data = new CommonMstData();
                            data.Name = dt.Rows[i]["Name"].ToString();
                            // This Id becomes the TransId attribute written for each saved
                            // ornament row.
                            data.Id = Convert.ToInt64(dt.Rows[i]["Id"]);
                            dataSource.Add(data);
                        }
                    }
                    _dexph.AddComboItemToComboBoxList(bFD, columnData.ColumnName, dataSource.ToList());
                }
            }
        }
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Only header buttons are dispatched, by column name, and the base handler runs
            // afterwards in every case.
            if (columnData.Address.StartsWith(nameof(Fi_TransAddress.H)))
            {
                switch (columnData.ColumnName)
                {
                    case "Save":
                        SaveProcess(); break;
                    case "Clear":
                        ClearProcess(); break;
                    case "GSF":
                        GSFProcess(); break;
                    case "Browse":
                        BrowseAndImportProcess(); break;
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// The sample file's headers are the names of all ODICols values, in enum order.
        /// </summary>
        private void GSFProcess()
        {
            List<string> colNames = new List<string>();
            foreach (ODICols item in Enum.GetValues(typeof(ODICols)))
            {
                colNames.Add(item.ToString());
            }
            MstGenerateSampleFileHelper exp = new MstGenerateSampleFileHelper();
            exp.GenerateSampleFileByColumnNamesList(colNames, "Ornament Details", "Ornament Details");
        }
        private void BrowseAndImportProcess()
        {
            GenerateSampleFileHelper exp = new GenerateSampleFileHelper();
            string path = exp.OpenDialogBox();
            // An empty path means no file was chosen, so nothing is imported.
            if (!string.IsNullOrEmpty(path))
            {
                BFD bFD = _dexph.GetBFD(FTabs.BLKGrid.ToString(), _configData);
                // Reads the sheet into the body grid by column name; nothing is saved until Save
                // is pressed.
                exp.BrowseAndImportExcelByColumnNames(bFD,path, "Ornament Details");
            }
        }
        private void SaveProcess()
        {
            // Nothing is saved unless both header and body validation pass.
            if (Validation())
            {
                // Builds Mst/GoldDetails with one GoldData element per grid row. An empty grid
                // yields an empty GoldDetails element, which the SQL reads as no rows.
                XElement mstXEle = new XElement("Mst");
                XElement GoldDetailsXE = new XElement("GoldDetails");
                BFD bFD = _dexph.GetBFD(FTabs.BLKGrid.ToString(), _configData);
                List<FTransDynamicData> lists = _dexph.GetBodyDataSource(bFD).ToList();
                if(lists!=null && lists.Count>0)
                {
                    for(int i =0;i< lists.Count;i++)
                    {
                        XElement xe = GetFI_Trans_Soc_GoldDetails(lists[i]);
                        GoldDetailsXE.Add(xe);
                    }
                }
                mstXEle.Add(GoldDetailsXE);
                if(mstXEle.HasElements)
                {
                    ImportSaveProcess(mstXEle);
                }                
            }                    
        }
        private void ImportSaveProcess(XElement mstXEle)
        {
            // OPENXML with no flags reads attributes, matching the XAttributes written by
            // GetFI_Trans_Soc_GoldDetails. The rows pass through a table variable so that RNo can
            // number them 1, 2, 3 within each TransId of this import.
            string scriptGD = $@"Begin
DECLARE @GDheaderTemp TABLE(TransId bigint,OrnamentId bigint,GrossWeight decimal(18,6),NetWeight decimal(18,6),Narration nvarchar(max))
INSERT INTO @GDheaderTemp(TransId,OrnamentId, GrossWeight,NetWeight,Narration) 
Select TransId, OrnamentId,GrossWeight,NetWeight,Narration From Openxml(@xmlCountImportingAccountWithProperties, '/Mst/GoldDetails/GoldData') 
with (TransId bigint,OrnamentId bigint,GrossWeight decimal(18,6),NetWeight decimal(18,6),Narration nvarchar(max)) 
Insert Into dbo.FI_Trans_Soc_GoldDetails(TransId, OrnamentId,GrossWeight,NetWeight,Narration,RNo) 
select  TransId, OrnamentId,GrossWeight,NetWeight,Narration,ROW_NUMBER() over (PARTITION BY Transid Order by TransId) from @GDheaderTemp
End";

            // Doubling single quotes keeps the XML, including narrations with apostrophes, inside
            // the N'...' literal. sp_xml_preparedocument parses @input into the handle variable
            // that OPENXML in scriptGD reads, so the two names must match.
            string xmlExecuteOrderXML = $@" Begin " + Environment.NewLine + @" Declare @input as xml set @input =N'" + mstXEle?.ToString().Replace("'", "''") + "'" + Environment.NewLine + @" Declare @xmlCountImportingAccountWithProperties int " +
   Environment.NewLine + @" exec sp_xml_preparedocument @xmlCountImportingAccountWithProperties output, @input " + Environment.NewLine +
   scriptGD + Environment.NewLine + @" End";


            // An empty result from the helper is taken as success: a message is shown and the
            // screen is cleared. Any other result skips both.
            if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(xmlExecuteOrderXML)))
            {
                _msgh.MessageBox(MessageType.OK, "Ornament details imported successfully.");                                             
                ClearProcess();
            }

        }
        private bool Validation()
        {
            if (_valHel.HeaderValidation(_configData, _configData._headerData) &&
                _valHel.BodyValidation(_configData))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        private XElement GetFI_Trans_Soc_GoldDetails(FTransDynamicData rowData)
        {
            // The attribute names must match the WITH clause of the import SQL. TransId comes from
            // the Id of the chosen AccountNo combo item.
            return new XElement("GoldData",
                            new XAttribute(SocERPCols.TransId.ToString(), rowData.GetCMDTValue(ODICols.AccountNo.ToString()).Id),
                            new XAttribute(SocERPCols.OrnamentId.ToString(), rowData.GetCMDTValue(SocERPCols.OrnamentId.ToString()).Id),
                            new XAttribute(SocERPCols.GrossWeight.ToString(), rowData.GetDecimalTValue(SocERPCols.GrossWeight.ToString())),
                            new XAttribute(SocERPCols.NetWeight.ToString(), rowData.GetDecimalTValue(SocERPCols.NetWeight.ToString())),
                            new XAttribute(SocERPCols.Narration.ToString(), rowData.GetStringTValue(SocERPCols.Narration.ToString())));
        }
        private void ClearProcess()
        {
            // Sets the branch id again after clearing the header, as the constructor does.
            _fdh.HeaderClearProcess(_configData);
            _fdh.BodyClearProcess(_configData);
            _oth.SetBranchId(_configData._headerData);
        }
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (!columnData.Address.StartsWith(nameof(Fi_TransAddress.H)))
                {
                    if (columnData.Address.StartsWith(nameof(Fi_TransAddress.B)))
                    {
                        switch (columnData.ColumnName)
                        {
                            // Net weight may not exceed gross weight. Leaving either field with
                            // net above gross resets net to 0, e.g. gross 10.5 and net 11 gives
                            // net 0.
                            case nameof(SocERPCols.GrossWeight) or nameof(SocERPCols.NetWeight):
                                {
                                    if (rowData != null)
                                    {
                                        decimal grossWt = rowData.GetDecimalTValue(SocERPCols.GrossWeight.ToString());
                                        decimal netWt = rowData.GetDecimalTValue(SocERPCols.NetWeight.ToString());
                                        if (netWt > grossWt)
                                        {
                                            rowData.AssignKeyValue(SocERPCols.NetWeight.ToString(), 0m);
                                        }
                                    }
                                }
                                break;
                        }
                    }
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }
    }
}
