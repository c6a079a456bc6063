/*
 * Lets a user pick a party and a financial year, then fetches that party's GST return filing
 * history or its filing preference from a remote returns service and lists the results in two
 * read-only grids. The layout comes from CheckPartyReturnFilingDesign, and the constructor loads
 * it before drawing the header. Leaving the party field reads the party's GSTIN from the database
 * into the header. Each of the two header buttons reads that GSTIN and the chosen year, sends an
 * HTTP GET and turns every JSON entry into one grid row. The lookups find their fields and grids
 * through the column names and addresses (H0, B1, B2) set in that layout.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Threading.Tasks;
using System.Net.Http;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using FI_SessionLib.Constants;
using CalroVio.Enums;
using CalveRel.Constants;
using TellaDex.Helpers;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using BelveLin.Helpers;
using FI_MessageLib.Helper;
using System.Windows.Media.Animation;
using FI_TransDesigner.Rules;

namespace GalveFen.Transactions.Reports
{
    /// <summary>
    /// The overrides below run per column, match on its Address and ColumnName, and then hand back
    /// to the base implementation after their own work.
    /// </summary>
    public class CheckPartyReturnFilingDetailsUC : LandevelBaseTrans
    {
        #region"Object Declarations"
        public CustomGrid mainGrid;
        public CustomGrid mainGridPanel;
        public LandevelTransProcess _oth;
        LandevelTransDesigner _dh;
        internal FTransViewModel _viewModel;
        internal FIDevExpHelper _dexph;
        public MSGHelper _msgh;
        private RootObject _myObj;
        #endregion

        #region "Constructors"
        public CheckPartyReturnFilingDetailsUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            mainGridPanel = new CustomGrid();
            _viewModel = new FTransViewModel(this.FMData);
            mainGrid = new CustomGrid();
            // _dh has to exist before Design runs, because Design asks it to build the header
            // panel.
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData(0);
            // The layout is added to _configData before Design is called, since Design draws the
            // header from this config; calling Design earlier would draw from a config without
            // these columns.
            _configData = new CheckPartyReturnFilingDesign(this).GetSystemDefinedColumns(_configData);
            _myObj = new RootObject();
            Design();
        }
        #endregion "Constructors"
        #region Design
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            // Hands the built layout, the edit transaction id and this screen to the shared
            // loading process.
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
        }
        private void Design()
        {
            mainGridPanel = _dh.GetHeaderDesignProcess(_configData);
            Content = mainGridPanel;
        }

        #endregion Design
        public override bool ConfigureTransaction()
        {
            // Reports success once the shared configuration step has returned.
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Header columns have addresses that begin with H (the layout uses H0), so body cells
            // never trigger the GST lookup.
            if (columnData.Address.StartsWith("H"))
            {
                // Leaving the party field refreshes GSTNo, which keeps the GSTIN in step with the
                // selected party.
                if (columnData.ColumnName == "AccountId")
                {
                    GetAccountGST();
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData.Address.StartsWith("H"))
            {
                // View and FView are the ColumnNames of the two header buttons; any other button
                // goes only to the base handling.
                switch (columnData.ColumnName)
                {
                    case "View":
                        PartyReturnsDetailsGetting();
                        break;
                    case "FView":
                        PartyReturnsFrequencyGetting();
                        break;
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        private void GetAccountGST()
        {
            // Takes the Id of the party now selected in AccountId and reads that party's GST
            // number from the registration table.
            string sqlcmd = "select GST From dbo.MstRegistrationInfo where MstId = " + this._configData._headerData.GetCMDTValue(FCols.AccountId.ToString()).Id.ToString();
            string GSTNo = new GetDataBaseResultHelper().GetResultFromDB(sqlcmd);
            // An empty or missing result writes an empty string, so a GSTIN from a previously
            // chosen party does not linger and both lookups then stop at their empty-GSTNo check.
            if (!string.IsNullOrEmpty(GSTNo))
            {
                _configData._headerData.AssignKeyValue("GSTNo", GSTNo);
            }
            else
            {
                _configData._headerData.AssignKeyValue("GSTNo", string.Empty);
            }
        }
        private void PartyReturnsDetailsGetting()
        {
            // The returned Task is not awaited, so the click handler returns at once and the grid
            // fills when the response arrives; failures inside the try reach the user only as
            // message boxes.
            PartyReturnsDetailsGettingProcess();
        }
        private void PartyReturnsFrequencyGetting()
        {
            // Same unawaited call as the details button, here for the frequency grid.
            PartyReturnsFrequencyGettingProcess();
        }
        /// <summary>
        /// Fills grid B1 with one row per filed return for the header GSTIN and financial year; the
        /// string it returns is always empty.
        /// </summary>
        private async Task<string> PartyReturnsDetailsGettingProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            ObservableCollection<FTransDynamicData> CashBankList = _dexph.GetBodyDataSource(bfd);
            // The grid is emptied before any check, so a failed check leaves B1 blank instead of
            // showing the previous party's returns.
            if (CashBankList != null && CashBankList.Count > 0)
            {
                CashBankList.Clear();
            }
            // Both a GSTIN and a chosen year are needed; every year that FinancialYearsList offers
            // has an Id from 1 to 12, so Id > 0 means a year was selected.
            if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue("GSTNo")) && _configData._headerData.GetCMDTValue("FinancialYear").Id > 0)
            {
                string GSTIN;
                // Only a 15-character GSTIN is sent; a 14-character value, for example, gets the
                // length message and no request is made.
                if (_configData._headerData.GetStringTValue("GSTNo").Length == 15)
                {
                    try
                    {

                        GSTIN = _configData._headerData.GetStringTValue("GSTNo");
                        // fy is the year's display name, such as 2019-20, placed as is in the
                        // query.
                        string fy = _configData._headerData.GetCMDTValue("FinancialYear").Name;
                        string basepath = "https://deprecatedgstapi.charteredinfo.com/commonapi/v1.0/";
                        string action = "RETTRACK";
                        // The query carries the session's service id and password, the RETTRACK
                        // action, the GSTIN and the year.
                        string URIString = basepath + "returns?aspid=" + LoginUserSession.TaxProASPId + "&password=" + LoginUserSession.TaxProASPPwd + "&Action=" + action + "&Gstin=" + GSTIN + "&fy=" + fy;
                        // A new HttpClient is created for this request and disposed when the block
                        // ends.
                        using (var client = new HttpClient())
                        {
                            var response = await client.GetAsync(URIString);
                            // A non-success status is shown with its status code, and no rows are
                            // added.
                            if (response.IsSuccessStatusCode)
                            {
                                var json = await response.Content.ReadAsStringAsync();
                                // An empty body adds no rows and leaves B2 as it is.
                                if (!string.IsNullOrEmpty(json))
                                {
                                    // Each EFiled in the parsed EFiledlist becomes one row of B1.
                                    RootObject myClass = JsonConvert.DeserializeObject<RootObject>(json);
                                    foreach (var item in myClass.EFiledlist)
                                    {
                                        // Each row starts from the grid's default value
                                        // dictionary, so any column not assigned below keeps its
                                        // default.
                                        var valuesDict = new FV2DesignerHelper().GetDefaultDictionary(this._dexph.GetBodyDict(bfd));
                                        var dataObj = new FTransDynamicData(valuesDict);
                                        // Keys must equal the ColumnNames of the B1 layout; for
                                        // example TP receives ret_prd and RT receives rtntype.
                                        dataObj.AssignKeyValue("GST", _configData._headerData.GetStringTValue("GSTNo"));
                                        dataObj.AssignKeyValue("FY", _configData._headerData.GetCMDTValue("FinancialYear").Name);
                                        dataObj.AssignKeyValue("DOF", item.dof);
                                        dataObj.AssignKeyValue("Status", item.status);
                                        dataObj.AssignKeyValue("MOF", item.mof);
                                        dataObj.AssignKeyValue("RT", item.rtntype);
                                        dataObj.AssignKeyValue("TP", item.ret_prd);
                                        dataObj.AssignKeyValue("Valid", item.valid);
                                        dataObj.AssignKeyValue("ARN", item.arn);
                                        _dexph.AddItemsToSource(bfd, dataObj);
                                    }
                                    // After a details lookup the frequency grid B2 is emptied, so
                                    // it cannot keep data from an earlier party or year.
                                    BFD bfd1 = _fdh.GetBFD(FTabs.B2.ToString(), _configData);
                                    ObservableCollection<FTransDynamicData> CashBankList1 = _dexph.GetBodyDataSource(bfd1);
                                    if (CashBankList1 != null && CashBankList1.Count > 0)
                                    {
                                        CashBankList1.Clear();
                                    }
                                }
                            }
                            else
                            {
                                new MSGHelper().MessageBox(MessageType.Error, string.Format("GSTIN invalid. Please enter valid GSTIN. \n \n {0}", response.StatusCode));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the request, reading the body or parsing the JSON
                        // ends here and is shown with its message.
                        new MSGHelper().MessageBox(MessageType.Error, "Please check your internet connection. \n " + ex.Message.ToString());
                    }
                }
                else
                {
                    new MSGHelper().MessageBox(MessageType.Error, "GSTIN length should be equal to 15 digits.");
                }
            }
            else
            {
                new MSGHelper().MessageBox(MessageType.Error, "Please Enter Valid Party With GST No or Financial Year.");
            }
            return string.Empty;
        }
        /// <summary>
        /// Same steps as the details lookup, but for grid B2: it uses the GETPREF action and
        /// RootPObject, and each response entry gives a row of GSTIN, year, preference and quarter.
        /// Unlike the details lookup, it leaves B1 as it is.
        /// </summary>
        private async Task<string> PartyReturnsFrequencyGettingProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.B2.ToString(), _configData);
            ObservableCollection<FTransDynamicData> CashBankList = _dexph.GetBodyDataSource(bfd);
            if (CashBankList != null && CashBankList.Count > 0)
            {
                // Emptied before any check, as in the details lookup, so a rejected request leaves
                // B2 blank.
                CashBankList.Clear();
            }
            if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue("GSTNo")) && _configData._headerData.GetCMDTValue("FinancialYear").Id > 0)
            {
                string GSTIN;
                if (_configData._headerData.GetStringTValue("GSTNo").Length == 15)
                {
                    try
                    {
                        GSTIN = _configData._headerData.GetStringTValue("GSTNo");
                        string fy = _configData._headerData.GetCMDTValue("FinancialYear").Name;
                        string basepath = "https://deprecatedgstapi.charteredinfo.com/commonapi/v1.0/";
                        // GETPREF asks the service for filing preferences instead of the filing
                        // track that RETTRACK returns.
                        string action = "GETPREF";
                        string URIString = basepath + "returns?aspid=" + LoginUserSession.TaxProASPId + "&password=" + LoginUserSession.TaxProASPPwd + "&Action=" + action + "&Gstin=" + GSTIN + "&fy=" + fy;
                        using (var client = new HttpClient())
                        {
                            var response = await client.GetAsync(URIString);
                            if (response.IsSuccessStatusCode)
                            {
                                var json = await response.Content.ReadAsStringAsync();
                                if (!string.IsNullOrEmpty(json))
                                {
                                    // The "response" array reaches Responselist through its
                                    // JsonProperty name.
                                    RootPObject myClass = JsonConvert.DeserializeObject<RootPObject>(json);
                                    foreach (var item in myClass.Responselist)
                                    {
                                        var valuesDict = new FV2DesignerHelper().GetDefaultDictionary(this._dexph.GetBodyDict(bfd));
                                        var dataObj = new FTransDynamicData(valuesDict);
                                        dataObj.AssignKeyValue("GST", _configData._headerData.GetStringTValue("GSTNo"));
                                        dataObj.AssignKeyValue("FY", _configData._headerData.GetCMDTValue("FinancialYear").Name);
                                        // Preference and Quarter are the ColumnNames given to B2
                                        // in the layout.
                                        dataObj.AssignKeyValue("Preference", item.preference);
                                        dataObj.AssignKeyValue("Quarter", item.quarter);
                                        _dexph.AddItemsToSource(bfd, dataObj);
                                    }
                                }
                            }
                            else
                            {
                                new MSGHelper().MessageBox(MessageType.Error, string.Format("GSTIN invalid. Please enter valid GSTIN. \n \n {0}", response.StatusCode));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        new MSGHelper().MessageBox(MessageType.Error, "Please check your internet connection. \n " + ex.Message.ToString());
                    }
                }
                else
                {
                    new MSGHelper().MessageBox(MessageType.Error, "GSTIN length should be equal to 15 digits.");
                }
            }
            else
            {
                new MSGHelper().MessageBox(MessageType.Error, "Please Enter Valid Party With GST No or Financial Year.");
            }
            return string.Empty;
        }

        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Only the FinancialYear combo gets a list here; because of the is check, the as cast
            // below cannot yield null.
            if (columnData != null
                && sender is ComboBox
                && columnData.ColumnName == "FinancialYear")
            {
                ComboBox com = sender as ComboBox;
                if (com != null)
                {
                    // Assigns a new list each time the combo loads, replacing any items it had
                    // before.
                    com.ItemsSource = FinancialYearsList();
                }
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// Builds a new list of twelve years, with Ids 1 to 12 named 2017-18 through 2028-29; the
        /// lookups send the Name and test Id &gt; 0.
        /// </summary>
        private List<CommonMstData> FinancialYearsList()
        {
            List<CommonMstData> fyList = new List<CommonMstData>();
            CommonMstData item1 = new CommonMstData();
            item1.Id = 1;
            item1.Name = "2017-18";
            fyList.Add(item1);
            CommonMstData item2 = new CommonMstData();
            item2.Id = 2;
            item2.Name = "2018-19";
            fyList.Add(item2);
            CommonMstData item3 = new CommonMstData();
            item3.Id = 3;
            item3.Name = "2019-20";
            fyList.Add(item3);
            CommonMstData item4 = new CommonMstData();
            item4.Id = 4;
            item4.Name = "2020-21";
            fyList.Add(item4);
            CommonMstData item5 = new CommonMstData();
            item5.Id = 5;
            item5.Name = "2021-22";
            fyList.Add(item5);
            CommonMstData item6 = new CommonMstData();
            item6.Id = 6;
            item6.Name = "2022-23";
            fyList.Add(item6);
            CommonMstData item7 = new CommonMstData();
            item7.Id = 7;
            item7.Name = "2023-24";
            fyList.Add(item7);
            CommonMstData item8 = new CommonMstData();
            item8.Id = 8;
            item8.Name = "2024-25";
            fyList.Add(item8);
            CommonMstData item9 = new CommonMstData();
            item9.Id = 9;
            item9.Name = "2025-26";
            fyList.Add(item9);
            CommonMstData item10 = new CommonMstData();
            item10.Id = 10;
            item10.Name = "2026-27";
            fyList.Add(item10);
            CommonMstData item11 = new CommonMstData();
            item11.Id = 11;
            item11.Name = "2027-28";
            fyList.Add(item11);
            CommonMstData item12 = new CommonMstData();
            item12.Id = 12;
            item12.Name = "2028-29";
            fyList.Add(item12);
            return fyList;
        }
        
    }
    /// <summary>
    /// Builds the screen layout, which has one header section and two body grids, by adding them to
    /// the config passed in and returning that config.
    /// </summary>
    public class CheckPartyReturnFilingDesign
    {
        private IFContextMenu _icontextMenu;
        public CheckPartyReturnFilingDesign(object obj)
        {
            // The as cast leaves _icontextMenu null, without throwing, when obj does not implement
            // IFContextMenu.
            _icontextMenu = obj as IFContextMenu;
        }
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Row0, 20 high, holds the header and Row1, 80 high, the body grids.
            configData.DesignList.Add(new TransConfigDesignData() { Row = (int)FDesigns.Row0, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = (int)FDesigns.Row1, RowHeight = 80 });
            #region HFD

            var fdh = new HFD((int)FDesigns.Column0);
            fdh.RowDefinitions = (int)FDesigns.Row0;
            fdh.GBRequired = false;
            fdh.RequiredPopup = false;
            // H0 is the address prefix that the screen's focus and button handlers test for.
            fdh.address = FTabs.H0.ToString();

            // Pre-increment gives the header columns positions 1 to 5: party, GSTNo, year, View,
            // FView.
            int position = 0;
            configData.HeaderColsList.Add(GetParty(++position, fdh.address));
            configData.HeaderColsList.Add(GetGSTNo(++position, fdh.address));
            configData.HeaderColsList.Add(GetFinancialYear(++position, fdh.address));
            configData.HeaderColsList.Add(GetBtn(++position, fdh.address));
            configData.HeaderColsList.Add(GetFBtn(++position, fdh.address));

            configData.HfdList.Add(fdh);
            #endregion HFD
            #region BFD - Return Filing Details
            var bfdCD = new BFD((int)FDesigns.Column1);
            bfdCD.TabName = "Return Filling Details";
            bfdCD.RowDefinitions = (int)FDesigns.Row1;
            bfdCD.RequiredFooter = (int)FDesigns.Row1;
            bfdCD.SetDonotShowFilterRow((int)FDesigns.Row1);
            // B1 is the address the details lookup uses to find this grid and clear or fill it.
            bfdCD.address = FTabs.B1.ToString();
            bfdCD.RequiredDefaultRow = (int)(FDesigns.Row0);

            // Each column takes the current column count as its position, so the B1 columns run
            // from 0 to 8 in the order they are added.
            bfdCD.bodyColsList.Add(GetBGSTNo(bfdCD.bodyColsList.Count(), bfdCD.address));
            bfdCD.bodyColsList.Add(GetBFinancialYear(bfdCD.bodyColsList.Count(), bfdCD.address));
            bfdCD.bodyColsList.Add(GetTaxPeriod(bfdCD.bodyColsList.Count(), bfdCD.address));
            bfdCD.bodyColsList.Add(GetDateOfFiling(bfdCD.bodyColsList.Count(), bfdCD.address));
            bfdCD.bodyColsList.Add(GetStatus(bfdCD.bodyColsList.Count(), bfdCD.address));
            bfdCD.bodyColsList.Add(GetReturnType(bfdCD.bodyColsList.Count(), bfdCD.address));
            bfdCD.bodyColsList.Add(GetValid(bfdCD.bodyColsList.Count(), bfdCD.address));
            bfdCD.bodyColsList.Add(GetMOF(bfdCD.bodyColsList.Count(), bfdCD.address));
            bfdCD.bodyColsList.Add(GetARN(bfdCD.bodyColsList.Count(), bfdCD.address));

            configData.BfdList.Add(bfdCD);
            #endregion BFD - Return Filing Details
            #region BFD - Return Filing Frequency
            var bfdORG = new BFD((int)FDesigns.Column1);
            bfdORG.TabName = "Return Filling Frequency";
            bfdORG.RowDefinitions = (int)FDesigns.Row1;
            bfdORG.RequiredFooter = (int)FDesigns.Row1;
            bfdORG.SetDonotShowFilterRow((int)FDesigns.Row1);
            // The frequency lookup finds this grid through this address (B2).
            bfdORG.address = FTabs.B2.ToString();
            bfdORG.RequiredDefaultRow = (int)(FDesigns.Row0);

            // The same counting gives Quarter position 0 and Preference position 1.
            bfdORG.bodyColsList.Add(GetQuarter(bfdORG.bodyColsList.Count(), bfdORG.address));
            bfdORG.bodyColsList.Add(GetPreference(bfdORG.bodyColsList.Count(), bfdORG.address));

            configData.BfdList.Add(bfdORG);
            #endregion BFD - Return Filing Frequency
            return configData;
        }
        /// <summary>
        /// Text column with a single-space caption, so its header shows blank.
        /// </summary>
        private TransColumnPropertiesData GetEmpty(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Empty",
                DataType = FDataTypes.TextBoxW.ToString(),
                Caption = " ",
                Width = 100,
                Position = position,
                Address = address
            };
        }
        /// <summary>
        /// AccountId is the column name that LostKeyboardFocus watches; the party choice is limited
        /// to the MstSundry_Purchases group.
        /// </summary>
        private TransColumnPropertiesData GetParty(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "AccountId",
                DataType = FDataTypes.Mst.ToString(),
                Position = position,
                Address = address,
                Caption = "Party",
                Width = 250,
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.MstSundry_Purchases) }
            };
        }
        /// <summary>
        /// No master group is set; the choices come from FinancialYearsList when the combo loads.
        /// </summary>
        private TransColumnPropertiesData GetFinancialYear(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "FinancialYear",
                DataType = FDataTypes.Mst.ToString(),
                Position = position,
                Address = address,
                Caption = "Financial Year",
            };
        }
        /// <summary>
        /// Read-only; only GetAccountGST writes its value.
        /// </summary>
        private TransColumnPropertiesData GetGSTNo(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "GSTNo",
                DataType = FDataTypes.TextBoxSM.ToString(),
                Position = position,
                Address = address,
                Caption = "GST No",
                Width = 250,
                IsReadOnly = true,
            };
        }
        /// <summary>
        /// ColumnName View sends clicks to the details lookup in ButtonProcess.
        /// </summary>
        private TransColumnPropertiesData GetBtn(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "View",
                DataType = FDataTypes.ButtonColor.ToString(),
                Position = position,
                Address = address,
                Caption = "Show Filling",
            };
        }
        /// <summary>
        /// ColumnName FView sends clicks to the frequency lookup in ButtonProcess.
        /// </summary>
        private TransColumnPropertiesData GetFBtn(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "FView",
                DataType = FDataTypes.ButtonColor.ToString(),
                Position = position,
                Address = address,
                Caption = "Show Filling Freq",
            };
        }
        /// <summary>
        /// Body column names here must match the keys the lookups assign; TP receives each entry's
        /// ret_prd.
        /// </summary>
        private TransColumnPropertiesData GetTaxPeriod(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "TP",
                DataType = FDataTypes.TextBoxSM.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 150,
                Caption = "Tax Period",
            };
        }
        private TransColumnPropertiesData GetBFinancialYear(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "FY",
                DataType = FDataTypes.TextBoxSM.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 150,
                Caption = "Financial Year",
            };
        }
        /// <summary>
        /// DOF receives the entry's dof string unchanged, with no date parsing.
        /// </summary>
        private TransColumnPropertiesData GetDateOfFiling(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "DOF",
                DataType = FDataTypes.TextBoxSM.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 150,
                Caption = "Date Of Filing",
            };
        }
        private TransColumnPropertiesData GetStatus(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Status",
                DataType = FDataTypes.TextBoxSM.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Caption = "Status",
            };
        }
        private TransColumnPropertiesData GetReturnType(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "RT",
                DataType = FDataTypes.TextBoxSM.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 120,
                Caption = "Return Type",
            };
        }
        private TransColumnPropertiesData GetValid(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Valid",
                DataType = FDataTypes.TextBoxSM.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Caption = "Valid",
            };
        }
        /// <summary>
        /// MOF receives the entry's mof value.
        /// </summary>
        private TransColumnPropertiesData GetMOF(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "MOF",
                DataType = FDataTypes.TextBoxSM.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 150,
                Caption = "Mode Of Filing",
            };
        }
        private TransColumnPropertiesData GetARN(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "ARN",
                DataType = FDataTypes.TextBoxSM.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 150,
                Caption = "ARN",
            };
        }
        /// <summary>
        /// Column GST holds the header GSTIN, which is copied onto every row.
        /// </summary>
        private TransColumnPropertiesData GetBGSTNo(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "GST",
                DataType = FDataTypes.TextBoxSM.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 150,
                Caption = "GST No",
            };
        }
        private TransColumnPropertiesData GetPreference(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Preference",
                DataType = FDataTypes.TextBoxSM.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Caption = "Preference",
            };
        }
        private TransColumnPropertiesData GetQuarter(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Quarter",
                DataType = FDataTypes.TextBoxSM.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Caption = "Quarter",
            };
        }
    }
}
