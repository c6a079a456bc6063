/*
 * Shows a modal window for editing per-branch BRSP1/BRSP2 rates, with the grid layout taken from
 * RGFFBBranchRatesDesign, adjusted by the user's role configuration and given default window
 * sizes. It has two modes, chosen by whether a report DataRow was passed. With a DataRow, loading
 * reads the rows for that barcode and batch from dbo.FBBranchRates, and OK writes every row
 * straight back as one SQL batch (upsert, edited-barcode entry and an XML history record). Without
 * one, loading copies rows saved earlier in the parent row's BranchWiseRates value, and OK
 * validates the grid and stores the whole configuration back into that parent row.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Default;
using CalveRel.Constants;
using FI_TransDesigner;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using FI_MessageLib.Helper;
using System.Xml.Linq;

namespace WelroLor.Transactions
{
    public class RGFFBBranchRatesUC : FusilBaseTrans, IFSubWindowConfig
    {
        FusilTransDesigner _dh;
        public CustomWindow cwin;
        FTransDynamicData _rowData;
        CustomGrid mainGrid;
        FIDevExpHelper _dexph;
        EditTransDetails _editTransDetails;
        DataRow _reportData;        
        public RGFFBBranchRatesUC(FTransDynamicData rowData, EditTransDetails editTransDetails, DataRow reportData)
        {
            // Null arguments leave the fields null; a null _reportData is what selects the
            // in-memory mode in Cwin_Loaded and btnOk_Click.
            if (rowData != null)
                _rowData = rowData;
            if (reportData != null)
                _reportData = reportData;
            _dh = new FusilTransDesigner(this);
            mainGrid = new CustomGrid();
            RGFFBBranchRatesDesign brd = new RGFFBBranchRatesDesign(this);
            _configData = brd.GetBranchWiseRateCols();
            if (_configData.screenFunctionalityList == null)
                _configData.screenFunctionalityList = new List<ScreenLevelFunctionalityData>();

            // Replaces the default layout with the one stored for the BranchList tab and the
            // logged-in user's role, so saved column or size settings override the design
            // defaults.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.BranchList), FI_SessionLib.Constants.LoginUserSession._userConfigRoleId, _configData);
            _configData = SetWindowHeightWidth(_configData);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            cwin = new CustomWindow(mainGrid, "OK", "Close", "Branch Wise Rates", false, this);
            // Loaded is subscribed before ShowDialog, so grid rows are filled only after the
            // window and its grid exist.
            cwin.Loaded += Cwin_Loaded;
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            cwin._ButtonOkClickEvent += btnOk_Click;            
            // ShowDialog blocks, so the constructor does not return until the window closes, and
            // creating an instance is enough to run the whole edit.
            cwin.ShowDialog();
        }

        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            if (_reportData != null)
            {
                Int64 barcodeId = Convert.ToInt64(_reportData[FCols.BarcodeId.ToString()]);
                Int64 FeatureBatchId = Convert.ToInt64(_reportData[FCols.FBId.ToString()]);

                // The branch filter limits the loaded rows to the branches that
                // GetApplicableBranches returns for the logged-in user.
                string q = string.Format(@" select BranchId as BranchId,BRSP1 as BRSP1,BRSP2 as BRSP2
From dbo.FBBranchRates 
where BarcodeId = {0}
And BId = {1} 
And BranchId in (select BranchId from dbo.GetApplicableBranches({2}))",barcodeId,FeatureBatchId,LoginUserSessionForDataLib._userId);
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(q);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Each loaded row starts from the default values of the body columns, and
                        // then every query column (BranchId, BRSP1, BRSP2) is copied in by name.
                        FTransDynamicData rData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                        for (int j = 0; j < dt.Columns.Count; j++)
                        {
                            rData.AssignKeyValue(dt.Columns[j].ColumnName, dt.Rows[i][dt.Columns[j]]);
                            // Records the loaded value as the edit value, which
                            // BranchRatesInsertOrUpdateProcess later reads through GetEditTValue
                            // as the old value for the history record.
                            rData.AssignEditTValue(dt.Columns[j].ColumnName);
                        }
                        _dexph.AddItemsToSource(bfd, rData);
                    }
                }
            }
            else
            {
                // The value is used only when it is an FTransFeaturesData, which is what
                // btnOk_Click stores under BranchWiseRates, so a reopened window shows the rows
                // from the previous OK.
                if(_rowData.GetTValue(CYRARELColNames.BranchWiseRates.ToString()) != null)
                {
                    if(_rowData.GetTValue(CYRARELColNames.BranchWiseRates.ToString()) is FTransFeaturesData)
                    {
                        GetExistingData((FTransFeaturesData)_rowData.GetTValue(CYRARELColNames.BranchWiseRates.ToString()));
                    }
                }
                _dexph.FocusToBody(bfd);
                // Copied to a list before the loop, so refreshing each row's combo item source
                // runs over a fixed set of rows.
                List<FTransDynamicData> list = _dexph.GetBodyDataSource(bfd).ToList();
                for (int i = 0; i < list.Count; i++)
                    _dexph.AssignValuesToComboItemSource(bfd, list[i]);
            }
        }
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            // Zero means the configuration left the size unset; for example a stored 0 x 1200
            // becomes 500 high and 1200 wide, while nonzero values are kept.
            if (configdata.WindowHeight == 0)
                configdata.WindowHeight = 500;
            if (configdata.WindowWidth == 0)
                configdata.WindowWidth = 900;
            return configdata;
        }
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            // In report mode the rows go straight to the database and the method returns without
            // setting OKClicked or touching _rowData.
            if(_reportData != null)
            {
                BranchRatesInsertOrUpdateProcess(bfd);
                return;
            }
            List<FTransDynamicData> list = _dexph.GetBodyDataSource(bfd).ToList();
            if (list.Count() > 0)
            {
                // A grid with rows closes only when both the duplicate-branch check and the body
                // validation pass; otherwise the window stays open for correction.
                if (CheckDuplicateBranchList(list))
                {
                    FusilTransValidationHelper fvh = new FusilTransValidationHelper();
                    if (fvh.BodyValidation(_configData))
                    {
                        cwin.OKClicked = true;
                        // insert BFD instance into main instance
                        _rowData.AssignKeyValue(CYRARELColNames.BranchWiseRates.ToString(), _configData);
                        // calculate carryFwds.
                        FusilFormulaAndFunctionProcess ffp = new FusilFormulaAndFunctionProcess();
                        ffp.CarryForwordTotals(_configData.BfdList.ToArray(), _rowData);
                        cwin.Close();
                    }
                }
            }
            else
            {
                // An empty grid skips both validations and is still stored, so OK on an empty grid
                // replaces any rows kept from an earlier save.
                cwin.OKClicked = true;
                // insert BFD instance into main instance
                _rowData.AssignKeyValue(CYRARELColNames.BranchWiseRates.ToString(), _configData);


                // calculate carryFwds.
                FusilFormulaAndFunctionProcess ffp = new FusilFormulaAndFunctionProcess();
                ffp.CarryForwordTotals(_configData.BfdList.ToArray(), _rowData);
                cwin.Close();
            }            
        }
        private void BranchRatesInsertOrUpdateProcess(BFD bfd)
        {
            List<FTransDynamicData> list = _dexph.GetBodyDataSource(bfd).ToList();
            if(list != null && list.Count > 0)
            {
                StringBuilder stb = new StringBuilder();
                for (int i = 0; i < list.Count; i++)
                {
                    // Rows whose branch id is 0 or less are skipped, so they produce no
                    // statements.
                    long branchId = list[i].GetCMDTValue(FCols.Branch.ToString()).Id;
                    if (branchId > 0)
                    {
                        #region decimal creation
                        Int64 barcodeId = Convert.ToInt64(_reportData[FCols.BarcodeId.ToString()]);
                        long fbatchId = Convert.ToInt64(_reportData[FCols.FBId.ToString()]);
                        decimal brsp1 = list[i].GetDecimalTValue(CYRARELColNames.BRSP1.ToString());
                        decimal brsp2 = list[i].GetDecimalTValue(CYRARELColNames.BRSP2.ToString());
                        #endregion
                        #region string creation
                        // A row that was not loaded from the database has no edit values, so its
                        // old values stay as empty strings and branch id 0 in the history record.
                        string oldBrsp1 = string.Empty;
                        string oldBrsp2 = string.Empty;                       
                        
                        long oldBrchId = 0;

                        if (list[i].GetEditTValue(CYRARELColNames.BRSP1.ToString()) != null)
                            oldBrsp1 = list[i].GetEditTValue(CYRARELColNames.BRSP1.ToString()).ToString();
                        if (list[i].GetEditTValue(CYRARELColNames.BRSP2.ToString()) != null)
                            oldBrsp2 = list[i].GetEditTValue(CYRARELColNames.BRSP2.ToString()).ToString();                        
                        if (list[i].GetEditTValue(CYRARELColNames.BRSP2.ToString()) != null)
                            oldBrchId = list[i].GetEditCMDTValue(FCols.Branch.ToString()).Id;
                        #endregion 
                        // Each kept row adds three statements in order: the rate upsert, the
                        // edited-barcode entry and the history insert, all sent together in one
                        // batch below.
                        stb.AppendLine(BranchWiseRatesInsertOrUpdateQuery(barcodeId, fbatchId, branchId, brsp1, brsp2));
                        stb.AppendLine(new CYRARELTransHelper().InsertEditedBarcodeMstQuery(barcodeId.ToString()));
                        stb.AppendLine(BarcodeBranchRatesUpdateHistory(barcodeId, fbatchId, branchId, brsp1, brsp2, oldBrchId.ToString(), oldBrsp1, oldBrsp2));
                    }
                }
                // An empty result from the batch counts as success; any other result leaves the
                // window open with no message from this method, and an empty grid sends nothing.
                if(string.IsNullOrEmpty(new GetDataBaseResultHelper().GetResultFromDB(stb.ToString())))
                {
                    new MSGHelper().MessageBox(MessageType.OK, "Barcode Branch Rates updated successfully.");
                    cwin.Close();
                }
            }
        }
        /// <summary>
        /// Upserts one row keyed by barcode, batch and branch. string.Format needs a separate
        /// argument for every placeholder, so the values repeat for {5}–{12}; for barcode 7, batch
        /// 3 and branch 2, all three key pairs read 7, 3, 2.
        /// </summary>
        private string BranchWiseRatesInsertOrUpdateQuery(long barcodeId, long bId, long branchId, decimal brsp1, decimal brsp2)
        {
            return string.Format(@"If exists(select BarcodeId From dbo.FBBranchRates where BarcodeId = {0} and BId = {1} and BranchId = {2})
Begin
Update dbo.FBBranchRates set BRSP1= {3},BRSP2= {4} where BarcodeId = {5} and BId = {6} and BranchId = {7}
End
else
Begin
Insert Into dbo.FBBranchRates(BarcodeId,BId,BranchId,BRSP1,BRSP2) Values ({8},{9},{10},{11},{12})
End", barcodeId, bId, branchId, brsp1, brsp2, barcodeId, bId, branchId, barcodeId, bId, branchId, brsp1, brsp2);
        }
        private string BarcodeBranchRatesUpdateHistory(long barcodeId, long bId, long newbranchId, decimal newbrsp1, decimal newbrsp2, string oldBrchId, string oldbrsp1, string oldbrsp2)
        {
            
            // The history XML holds one old/new entry each for BranchId, BRSP1 and BRSP2, and goes
            // into the history query as a string under the "Branch Rates Update" label.
            XElement xelement = new XElement("BranchRatesUpdate");

            xelement.Add(new CYRARELTransHelper().PrepareEditMstXelement("BranchId", oldBrchId, newbranchId.ToString()));
            xelement.Add(new CYRARELTransHelper().PrepareEditMstXelement("BRSP1", oldbrsp1, newbrsp1.ToString()));
            xelement.Add(new CYRARELTransHelper().PrepareEditMstXelement("BRSP2", oldbrsp2, newbrsp2.ToString()));

            return new CYRARELTransHelper().InsertEditBarcodeHistoryQuery(barcodeId, bId,xelement.ToString(), "Branch Rates Update");            
        }
        private bool CheckDuplicateBranchList(List<FTransDynamicData> list)
        {
            // Groups rows by branch id and keeps every row in a group of two or more; for branch
            // ids 4, 9, 4 both rows with 4 are kept, and the message names the branch of the first
            // of them.
            List<FTransDynamicData> repeatedValues = list.GroupBy(x => x.GetCMDTValue(FCols.Branch.ToString()).Id).Where(g => g.Count() > 1).SelectMany(g => g).ToList();
            if (repeatedValues.Count > 0)
            {
                new MSGHelper().MessageBox(MessageType.OK, "'" + repeatedValues[0].GetCMDTValue(FCols.Branch.ToString()).Name + "' branch repeated. \n One branch allows one time only.");
                return false;
            }
            return true;
        }
        private void GetExistingData(FTransFeaturesData existConfigData)
        {
            // Only sections that hold rows are copied, each into the section with the same address
            // in the current layout, so sections missing from the saved data keep their default
            // rows.
            if (existConfigData.BfdList.Count() > 0)
            {
                for (int i = 0; i < existConfigData.BfdList.Count(); i++)
                {
                    System.Collections.ObjectModel.ObservableCollection<FTransDynamicData> existbodyItemSource = _dexph.GetBodyDataSource(existConfigData.BfdList[i]);
                    if (existbodyItemSource.Count() > 0)
                    {
                        BFD bfd = _fdh.GetBFD(existConfigData.BfdList[i].address, _configData);
                        // Wrapping the rows in a new collection means adding or removing rows in
                        // this grid does not change the saved collection itself.
                        _dexph.AssignItemSourceToDataGrid(bfd, new System.Collections.ObjectModel.ObservableCollection<FTransDynamicData>(existbodyItemSource));
                    }
                }
            }
        }

        #region Grid Events
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            // Only body columns (address starting with "B") named CDAccount trigger the charges,
            // deductions and taxes recalculation on the parent row; the base handler runs in every
            // case.
            if (columnData != null && columnData.Address.StartsWith("B"))
            {
                if (rowData != null)
                {
                    if (columnData.ColumnName == "CDAccount")
                        new FusilTransHelper().CalculateChargesDeductionsTaxes(rowData, _rowData, true);
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            // Ending a row edit asks the designer helper for the next new row of the section.
            return _dh.NewRowData(bfd);
        }
        #endregion
        #region Context Menu and Config popup Events
        public override FTransDynamicData MenuItemClick(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem cmi = sender as CustomMenuItem;

                if (cmi != null)
                {
                    // Only the Delete item is handled; any other sender, or a sender that is not a
                    // CustomMenuItem, returns null.
                    if (cmi.Header.Equals("Delete"))
                        return _dh.RowDeleteProcessForSubWindows(cmi, _configData, this, _editTransDetails);
                }
            }
            return null;
        }
        public void GetConfigData(object sender)
        {
            FConfigHelper fch = new FConfigHelper();
            // After a new configuration is saved, this window closes and a fresh instance opens
            // with the same data, so the new layout takes effect; that instance's constructor
            // shows its own dialog.
            if (fch.AssignSubWindowConfiguration(FOtherTabs.BranchList, _configData, this))
            {
                cwin.Close();              
                new RGFFBBranchRatesUC(_rowData, _editTransDetails, _reportData);
            }
        }        
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            // The parameterless struct constructor leaves the context menu null, so the layout
            // returned here has no Delete item.
            RGFFBBranchRatesDesign fjd = new RGFFBBranchRatesDesign();
            return fjd.GetBranchWiseRateCols();
        }
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {

            // This local shadows the _configData field, so a restore returns the default layout at
            // the default size without applying role configuration or changing the open window's
            // field.
            FTransFeaturesData _configData;
            RGFFBBranchRatesDesign brdesign = new RGFFBBranchRatesDesign();
            _configData = brdesign.GetBranchWiseRateCols();
            _configData = SetWindowHeightWidth(_configData);
            return _configData;
        }
        #endregion

    }
}
