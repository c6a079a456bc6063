/*
 * Shows and saves one branch-preferences record: which default accounts, tax accounts, price list,
 * tax class, discount structure, voucher type and executive a branch uses. The constructor gets
 * the column layout from BranchPreferncesDesign, builds the screen from it, then loads the stored
 * row into the header data by column name. Save validates the header, deletes the row for the
 * current MstId and inserts a new one built from the selected combo Ids. Refresh resets the screen
 * and reloads the row. The BrVoucherType and BrExecutive structs each wrap the definition of one
 * combo column.
 */
using BelveLin.Helpers;
using CalroVio;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Linq;
using System.Text;
using System.Windows.Controls;

namespace FI_TransDesigner
{
    /// <summary>
    /// Interaction logic for BranchPreferncesUC.xaml
    /// </summary>
    public partial class BranchPreferncesUC : LandevelBaseTrans
    {        
        public LandevelTransProcess _oth;
        /// <summary>
        /// Checks the header fields before a save; a failed check stops the save.
        /// </summary>
        private LandevelTransValidationHelper _valHel;
        /// <summary>
        /// Built with this control and turns the column layout into the screen's content.
        /// </summary>
        private LandevelTransDesigner _dh;
        internal FTransViewModel _viewModel;
        FI_MessageLib.Helper.MSGHelper _msgh;
        /// <summary>
        /// The design is fetched before Design runs, and GetExistsData runs last, so loaded values
        /// go into the header data of the layout in use.
        /// </summary>
        public BranchPreferncesUC(LandevelMenuItemData fmData) : base (fmData)
        {
            FMData = fmData;
            _viewModel = new Helpers.FTransViewModel(FMData);
            _dh = new Helpers.LandevelTransDesigner(this);
            _valHel = new LandevelTransValidationHelper();
            _configData = new FTransFeaturesData(0);
            // Uses the parameterless struct constructor, so the context-menu field stays null and
            // the ZRA helper keeps its default value.
            _configData = new BranchPreferncesDesign().GetPreferncesCols();
            Design();
            GetExistsData();
        }        
        /// <summary>
        /// Loads the stored preferences into the header data, or leaves it unchanged when no row
        /// matches.
        /// </summary>
        void GetExistsData()
        {
            // Takes one preferences row whose MstId equals the first active Mst row with TypeId
            // 1101 and GroupId 0. The selected column names match the keys in the header data.
            string query = "select Top(1) MstId,SalesAccId,PurchaseAccId,AccountId,CGSTInputAccId,SGSTInputAccId,IGSTInputAccId,\r\n" +
                "CGSTOutputAccId,SGSTOutputAccId,IGSTOutputAccId,BillDiscAccId,CardAccId,\r\n" +
                "RoundoffAccId,RoundoffTypeId,CashAccId,UPIAccId,UPIAccId2,PriceListId,TaxClassId,DiscStructureId,\r\n" +
                "VoucherTypeId,ExecutiveId,SalesReturnAccId,PurchaseReturnAccId,CessInputAccId,CessOutputAccId,UPIAccId3,UPIAccId4\r\n" +
                "from dbo." + BranchPrefTableNames.MstBranchPreferences.ToString() + " where MstId in\r\n" +
                "(select Top(1) MstId from dbo.Mst where TypeId =1101 and GroupId =0 and Inactive =0)";
            System.Data.DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            // A null table or a table with no rows loads nothing, so every field keeps its
            // default.
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    string colName = dt.Columns[i].ColumnName;
                    // Copies each value under its column name, so a column renamed in the query no
                    // longer matches its field.
                    _configData._headerData.AssignKeyValue(colName, dt.Rows[0][colName]);
                }
            }
        }        
        void Design()
        {
            // Replaces the whole control content with the layout generated from _configData.
            base.Content = _dh.GetHeaderDesignProcess(_configData);            
        }
        /// <summary>
        /// Handles only Save and Refresh, and only for buttons in the header area. The base handler
        /// still runs for every button afterwards.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Compares only the first letter of the enum name: "Header" gives "H". Tab1Header
            // addresses start with "T" and so never match.
            if (columnData.Address.StartsWith(CalroVio.Enums.FTabs.Header.ToString()[0].ToString()))
            {
                switch (columnData.ColumnName)
                {
                    case "Save": SaveProcessForBranchPreferences(); break;
                    case "Refresh": RefreshProcess(); break;
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// Writes the current header values as the branch's single preferences row. It does this by
        /// deleting the old row and inserting a new one.
        /// </summary>
        void SaveProcessForBranchPreferences()
        {
            if (_valHel.HeaderValidation(_configData, _configData._headerData))
            {
                // MstId is zero or less when the form has no branch id. In that case nothing is
                // written and no message is shown.
                long MstId = _configData._headerData.GetLongTValue(BranchPreFCols.MstId.ToString());                
                if (MstId > 0)
                {
                    StringBuilder sb = new StringBuilder();                    

                    // Clears any existing row for this MstId first, so the insert cannot leave a
                    // second row for the same branch.
                    string query = "Delete from dbo."+BranchPrefTableNames.MstBranchPreferences.ToString()+" where MstId =" + MstId;
                    // Each value is the Id of the item chosen in its combo. The values follow the
                    // column list in order, so CessInputAccId comes before PurchaseReturnAccId
                    // here, unlike in the load query.
                    string insQuery = "Insert Into dbo."+BranchPrefTableNames.MstBranchPreferences.ToString()+" (MstId,SalesAccId,PurchaseAccId,AccountId,CGSTInputAccId,SGSTInputAccId,IGSTInputAccId," +
                            "CGSTOutputAccId,SGSTOutputAccId,IGSTOutputAccId,BillDiscAccId,CardAccId,RoundoffAccId,RoundoffTypeId,CashAccId,UPIAccId,UPIAccId2,PriceListId," +
                            "TaxClassId,DiscStructureId,VoucherTypeId,ExecutiveId,SalesReturnAccId,CessInputAccId,CessOutputAccId,PurchaseReturnAccId,UPIAccId3,UPIAccId4) values (" + MstId + "," +
                            _configData._headerData.GetCMDTValue(BranchPreFCols.SalesAccId.ToString()).Id + "," + _configData._headerData.GetCMDTValue(BranchPreFCols.PurchaseAccId.ToString()).Id + ", " +
                            _configData._headerData.GetCMDTValue(BranchPreFCols.AccountId.ToString()).Id + "," + _configData._headerData.GetCMDTValue(BranchPreFCols.CGSTInputAccId.ToString()).Id + "," +
                            _configData._headerData.GetCMDTValue(BranchPreFCols.SGSTInputAccId.ToString()).Id + "," + _configData._headerData.GetCMDTValue(BranchPreFCols.IGSTInputAccId.ToString()).Id + "," +
                            _configData._headerData.GetCMDTValue(BranchPreFCols.CGSTOutputAccId.ToString()).Id + "," + _configData._headerData.GetCMDTValue(BranchPreFCols.SGSTOutputAccId.ToString()).Id + "," +
                            _configData._headerData.GetCMDTValue(BranchPreFCols.IGSTOutputAccId.ToString()).Id + "," + _configData._headerData.GetCMDTValue(BranchPreFCols.BillDiscAccId.ToString()).Id + "," +
                            _configData._headerData.GetCMDTValue(BranchPreFCols.CardAccId.ToString()).Id + "," + _configData._headerData.GetCMDTValue(BranchPreFCols.RoundoffAccId.ToString()).Id + "," +
                            _configData._headerData.GetCMDTValue(BranchPreFCols.RoundoffTypeId.ToString()).Id + "," + _configData._headerData.GetCMDTValue(BranchPreFCols.CashAccId.ToString()).Id + "," +
                            _configData._headerData.GetCMDTValue(BranchPreFCols.UPIAccId.ToString()).Id + "," + _configData._headerData.GetCMDTValue(BranchPreFCols.UPIAccId2.ToString()).Id + "," +
                            _configData._headerData.GetCMDTValue(BranchPreFCols.PriceListId.ToString()).Id + "," + _configData._headerData.GetCMDTValue(BranchPreFCols.TaxClassId.ToString()).Id + "," +
                            _configData._headerData.GetCMDTValue(BranchPreFCols.DiscStructureId.ToString()).Id + "," + _configData._headerData.GetCMDTValue(BranchPreFCols.VoucherTypeId.ToString()).Id + "," +
                            _configData._headerData.GetCMDTValue(BranchPreFCols.ExecutiveId.ToString()).Id + "," + _configData._headerData.GetCMDTValue(BranchPreFCols.SalesReturnAccId.ToString()).Id + "," +
                            _configData._headerData.GetCMDTValue(BranchPreFCols.CessInputAccId.ToString()).Id + "," + _configData._headerData.GetCMDTValue(BranchPreFCols.CessOutputAccId.ToString()).Id + "," +
                            _configData._headerData.GetCMDTValue(BranchPreFCols.PurchaseReturnAccId.ToString()).Id + "," + _configData._headerData.GetCMDTValue(BranchPreFCols.UPIAccId3.ToString()).Id + "," +
                            _configData._headerData.GetCMDTValue(BranchPreFCols.UPIAccId4.ToString()).Id + ")";
                    // The delete and the insert go to the database as one two-line batch, with the
                    // delete first.
                    sb.AppendLine(query);
                    sb.AppendLine(insQuery);

                    // An empty result string counts as success. Any other result skips the refresh
                    // and the message.
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().GetResultFromDB(sb.ToString())))
                    {
                        RefreshTransaction();
                        _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Branch preferences saved successfully.");
                    }
                }
            }
        }
        /// <summary>
        /// Resets the transaction and then reloads the stored row, so the screen shows what is in
        /// the database.
        /// </summary>
        void RefreshProcess()
        {
            RefreshTransaction();
            GetExistsData();
        }
    }
    /// <summary>
    /// Builds the column layout for the preferences screen: a button row plus one group box of
    /// combo fields.
    /// </summary>
    public struct BranchPreferncesDesign
    {
        FI_TransDesigner.Rules.IFContextMenu _icontextMenu;
        TellaDex.Helpers.ZRAHelper _zraHelper;
        /// <summary>
        /// If obj does not implement IFContextMenu, the `as` cast leaves the field null.
        /// </summary>
        public BranchPreferncesDesign(object obj)
        {
            _icontextMenu = obj as FI_TransDesigner.Rules.IFContextMenu;
            _zraHelper = default(TellaDex.Helpers.ZRAHelper);
        }
        public FTransFeaturesData GetPreferncesCols()
        {
            FTransFeaturesData configData = new FTransFeaturesData(0);
            // Three layout rows with heights 20, 60 and 20.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 60 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 20 });
            configData.DefaultVS = "";            

            // The button area has no group box and sits at the Header address, which ButtonProcess
            // checks for. Save gets position 1 and Refresh position 2.
            HFD saveRefreshHFD = new HFD(0);
            saveRefreshHFD.GBRequired = false;
            saveRefreshHFD.RowDefinitions = 0;
            saveRefreshHFD.address = CalroVio.Enums.FTabs.Header.ToString();
            int headerPos = 0;
            configData.HeaderColsList.Add(new BrSave(++headerPos, saveRefreshHFD.address).colData);
            configData.HeaderColsList.Add(new BrRefresh(++headerPos, saveRefreshHFD.address).colData);            

            configData.HfdList.Add(saveRefreshHFD);            

            // The field group uses the Tab1Header address under the caption "Branch Preferences".
            // Positions count up from 1 in the order the columns are added.
            HFD balanceHfd = new HFD(0);
            balanceHfd.RowDefinitions = 1;
            balanceHfd.address = CalroVio.Enums.FTabs.Tab1Header.ToString();
            balanceHfd.GBName = "Branch Preferences";
            int tab1Pos = 0;            
            configData.HeaderColsList.Add(new BrSalesAcc(++tab1Pos, balanceHfd.address).colData);
            configData.HeaderColsList.Add(new BrSalesReturnAcc(++tab1Pos, balanceHfd.address).colData);
            configData.HeaderColsList.Add(new BrPurchaseAcc(++tab1Pos, balanceHfd.address).colData);
            configData.HeaderColsList.Add(new BrPurchaseReturnAcc(++tab1Pos, balanceHfd.address).colData);
            configData.HeaderColsList.Add(new BrParty(++tab1Pos, balanceHfd.address).colData);
            configData.HeaderColsList.Add(new BrSGSTAcc(++tab1Pos, balanceHfd.address).colData);
            // The input CGST, IGST and Cess columns are added only when ZRAValidation returns
            // false.
            if (!_zraHelper.ZRAValidation())
            {
                configData.HeaderColsList.Add(new BrCGSTAcc(++tab1Pos, balanceHfd.address).colData);
                configData.HeaderColsList.Add(new BrIGSTAccount(tab1Pos, balanceHfd.address).colData);
                configData.HeaderColsList.Add(new BrCessAcc(tab1Pos, balanceHfd.address).colData);
            }
            configData.HeaderColsList.Add(new BrOutputSGSTAcc(++tab1Pos, balanceHfd.address).colData);
            // The output CGST, IGST and Cess columns follow the same ZRAValidation rule as the
            // input ones.
            if (!_zraHelper.ZRAValidation())
            {
                configData.HeaderColsList.Add(new BrOutputCGSTAcc(++tab1Pos, balanceHfd.address).colData);
                configData.HeaderColsList.Add(new BrOutputIGSTAcc(++tab1Pos, balanceHfd.address).colData);
                configData.HeaderColsList.Add(new BrOutputCessAcc(++tab1Pos, balanceHfd.address).colData);
            }
            configData.HeaderColsList.Add(new BrAccBillDiscAcc(++tab1Pos, balanceHfd.address).colData);
            configData.HeaderColsList.Add(new BrRoundoffType(++tab1Pos, balanceHfd.address).colData);
            configData.HeaderColsList.Add(new BrRoundoffAcc(++tab1Pos, balanceHfd.address).colData);
            configData.HeaderColsList.Add(new BrCashAcc(++tab1Pos, balanceHfd.address).colData);
            configData.HeaderColsList.Add(new BrCardAcc(++tab1Pos, balanceHfd.address).colData);
            configData.HeaderColsList.Add(new BrUPIAcc(++tab1Pos, balanceHfd.address).colData);
            configData.HeaderColsList.Add(new BrUPIACC2(++tab1Pos, balanceHfd.address).colData);
            configData.HeaderColsList.Add(new BrUPIACC3(++tab1Pos, balanceHfd.address).colData);
            configData.HeaderColsList.Add(new BrUPIACC4(++tab1Pos, balanceHfd.address).colData);
            configData.HeaderColsList.Add(new BrTaxClass(++tab1Pos, balanceHfd.address).colData);
            configData.HeaderColsList.Add(new BrPriceList(++tab1Pos, balanceHfd.address).colData);
            configData.HeaderColsList.Add(new BrDiscStructure(++tab1Pos, balanceHfd.address).colData);
            configData.HeaderColsList.Add(new BrVoucherType(++tab1Pos, balanceHfd.address).colData);
            configData.HeaderColsList.Add(new BrExecutive(++tab1Pos, balanceHfd.address).colData);
            // The MstId column sits in the same group, so the header data holds the id that Save
            // reads.
            configData.HeaderColsList.Add(new BrMstId(++tab1Pos, balanceHfd.address).colData);
            configData.HfdList.Add(balanceHfd);
            // Sets LabelWidth to 155 on each header column. ToList makes the lazy Select run its
            // assignment for every item.
            configData.HeaderColsList.Select(x => { x.LabelWidth = 155; return x; }).ToList();                       

            return configData;
        }        
    }
    /// <summary>
    /// A combo column for the default voucher type, bound to VoucherTypeId in the preferences table
    /// and filled from the VoucherType master group.
    /// </summary>
    public struct BrVoucherType
    {
        public TransColumnPropertiesData colData;
        public BrVoucherType(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = BranchPreFCols.VoucherTypeId.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Combo.ToString(),
                Caption = "Voucher Type",
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(CalroVio.Enums.MstTypeGroups.VoucherType) 
                },
                TableName = BranchPrefTableNames.MstBranchPreferences.ToString(),
                TableColumnName = BranchPreFCols.VoucherTypeId.ToString(),
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }
    /// <summary>
    /// A combo column for the default executive, bound to ExecutiveId and filled from the
    /// ExecutiveRole master group.
    /// </summary>
    public struct BrExecutive
    {
        public TransColumnPropertiesData colData;
        public BrExecutive(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = BranchPreFCols.ExecutiveId.ToString(),
                Caption = "Executive",
                DataType = CalroVio.Enums.FDataTypes.Combo.ToString(),
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(CalroVio.Enums.MstTypeGroups.ExecutiveRole) 
                },
                TableName = BranchPrefTableNames.MstBranchPreferences.ToString(),
                TableColumnName = BranchPreFCols.ExecutiveId.ToString(),
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }
}
