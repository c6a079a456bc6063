/*
 * A screen that looks up a taxpayer by TIN and shows the reply. TaxPayerDesign lays out the
 * screen: a header row with the TIN box and two buttons, then two read-only result groups and an
 * optional grid, with flags that hide one group or the other. The constructor builds that layout
 * and Design renders it. Each button press rebuilds the layout into a fresh _configData while
 * carrying the typed TIN across, then calls an EFRIS_Common_Helper lookup and parses its JSON
 * reply into header fields or grid rows. An empty TIN, an empty reply or a thrown exception each
 * end in a message box.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace SyvoDex.Transactions.URAReports
{
    /// <summary>
    /// The screen control; _configData, replaced on each button press, is the state that the
    /// layout, the button handlers and the lookups all share.
    /// </summary>
    public class EFRISTaxPayerDetailsUC : LandevelBaseTrans
    {
        public CustomGrid mainGrid;
        /// <summary>
        /// The panel shown as Content; Design swaps in a newly built panel each time it runs.
        /// </summary>
        public CustomGrid mainGridPanel;
        public LandevelTransProcess _oth;
        LandevelTransDesigner _dh;
        internal FTransViewModel _viewModel;
        internal FIDevExpHelper _dexph;
        public FI_MessageLib.Helper.MSGHelper _msgh;

        /// <summary>
        /// Builds the first layout before Design runs, because Design renders whatever _configData
        /// holds at that moment.
        /// </summary>
        public EFRISTaxPayerDetailsUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            mainGridPanel = new CustomGrid();
            _viewModel = new FTransViewModel(FMData);
            mainGrid = new CustomGrid();
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData();
            TaxPayerDesign taxPayer = new TaxPayerDesign(this);
            // get = false and check = true: the Tax Payer Details group shows, the Check TaxPayer
            // group is hidden and no grid is added.
            _configData = taxPayer.GetSystemDefinedColumns(_configData, false, true);
            Design();
        }

        /// <summary>
        /// Runs the common screen loading with the current config and its edit transaction id, then
        /// disables window buttons through the EFRIS-specific call.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
            _oth.DisableTransWindowButtonsForEFRIS();
        }

        /// <summary>
        /// Renders _configData's header design as the whole content of the control.
        /// </summary>
        void Design()
        {
            Content = null;
            // Clears the old panel's children before it is replaced by the one built next.
            mainGridPanel.Children.Clear();
            mainGridPanel = _dh.GetHeaderDesignProcess(_configData);
            this.Content = mainGridPanel;
        }

        /// <summary>
        /// Returns null for every sender, including a menu item headed "Delete".
        /// </summary>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem item = sender as CustomMenuItem;
                if (item != null && item.Header.Equals("Delete"))
                {
                }
            }
            return null;
        }

        /// <summary>
        /// Handles only columns whose Address starts with "H" and matches them by ColumnName, which
        /// TaxPayerDesign sets from the TPEnum names GetTaxPayer and CheckTaxPayer. Every press,
        /// matched or not, then goes on to base.ButtonProcess, whose result is returned.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {
                    case "GetTaxPayer":
                        {
                            // The layout is rebuilt before the lookup so the results are written
                            // into the new _configData; the other order would let the rebuild
                            // discard them.
                            DesignProcessForButtons(false, true);
                            GetTaxPayerProcess();
                            break;
                        }

                    case "CheckTaxPayer":
                        {
                            // Flags true and false hide Tax Payer Details and show Check TaxPayer
                            // together with the commodity grid.
                            DesignProcessForButtons(true, false);
                            CheckTaxPayerProcess();
                            break;
                        }

                    default:
                        break;
                }
            }

            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Despite their names, get and check are "hidden" flags: get hides the Tax Payer Details
        /// fields, and check hides the Check TaxPayer fields and drops the grid.
        /// </summary>
        void DesignProcessForButtons(bool get, bool check)
        {
            // The TIN has to be read before _configData is replaced, because the new config starts
            // with empty header data.
            var tin = _configData._headerData.GetStringTValue(TPEnum.HTIN.ToString());
            _configData = new FTransFeaturesData();
            TaxPayerDesign taxPayer = new TaxPayerDesign(this);
            _configData = taxPayer.GetSystemDefinedColumns(_configData, get, check);
            Design();
            // Puts the saved TIN back into the new header data so the next lookup can read it.
            _configData._headerData.AssignKeyValue(TPEnum.HTIN.ToString(), tin);
        }

        /// <summary>
        /// Asks the service for the taxpayer's type and exemption and lists its commodity
        /// categories in the grid. Does nothing but show a message when the TIN box is empty.
        /// </summary>
        void CheckTaxPayerProcess()
        {
            try
            {
                if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(TPEnum.HTIN.ToString())))
                {
                    // The request body is a one-key object; a TIN of 1000 gives {"tin":"1000"}.
                    Dictionary<string, string> jsonDict = new Dictionary<string, string>() { { "tin", _configData._headerData.GetStringTValue(TPEnum.HTIN.ToString()) } };
                    string jsonString = JsonConvert.SerializeObject(jsonDict);

                    string result = new EFRIS_Common_Helper().CheckTypeOfTaxPayer(jsonString);
                    if (!string.IsNullOrEmpty(result))
                    {
                        JSONHelper jsonHelper = new JSONHelper();
                        JObject rulingDetails = jsonHelper.GetJObjectByString(result);

                        if (rulingDetails[TPEnum.taxpayerType.ToString()] != null)
                        {
                            // The reply's taxpayerType goes into BtaxpayerType, the Check TaxPayer
                            // group's field, not into the taxpayerType field filled by
                            // GetTaxPayerProcess.
                            _configData._headerData.AssignKeyValue(TPEnum.BtaxpayerType.ToString(), (string)rulingDetails[TPEnum.taxpayerType.ToString()]);
                        }

                        if (rulingDetails[TPEnum.exemptType.ToString()] != null)
                        {
                            _configData._headerData.AssignKeyValue(TPEnum.exemptType.ToString(), (string)rulingDetails[TPEnum.exemptType.ToString()]);
                        }

                        var tokens = rulingDetails["commodityCategory"];
                        // Grid rows are replaced only when commodityCategory is an array; if the
                        // key is absent or not an array, the grid keeps whatever it held.
                        if (tokens != null && tokens.Type == JTokenType.Array)
                        {
                            var commodityCategory = ((JToken)rulingDetails).SelectToken("commodityCategory");
                            if (commodityCategory != null)
                            {
                                GetConfigPropertiesData(commodityCategory);
                            }
                        }
                    }
                    else
                    {
                        // An empty reply clears both header and body data before the message, so a
                        // previous result is not left on screen.
                        _fdh.HeaderClearProcess(_configData);
                        _fdh.BodyClearProcess(_configData);
                        _msgh.MessageBox(MessageType.Acknowledgement, "Invalid Tin Details.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Acknowledgement, "Please enter tin.");
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message.ToString());
            }
        }

        /// <summary>
        /// Replaces the grid rows with one row per element of jsonData. An empty array leaves the
        /// grid empty. The grid exists only in a layout built with check = false, which the Check
        /// TaxPayer button ensures.
        /// </summary>
        public void GetConfigPropertiesData(JToken jsonData)
        {
            var bfd = _fdh.GetBFD(FTabs.BData.ToString(), _configData);
            // The grid's data source is cleared first, so calling this twice does not stack rows.
            _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);

            // Each element is cast to JObject; an element that is not an object throws, and the
            // caller's catch reports it.
            foreach (JObject jObject in jsonData.Children())
            {
                FV2DesignerHelper dict = new FV2DesignerHelper();
                // Each row starts from a default dictionary of the grid's columns, so every column
                // has a key before the two values are set.
                var rowData = new FTransDynamicData(dict.GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

                rowData.AssignKeyValue(TPEnum.commodityCategoryCode.ToString(), (string)jObject[TPEnum.commodityCategoryCode.ToString()]);
                rowData.AssignKeyValue(TPEnum.commodityCategoryTaxpayerType.ToString(), (string)jObject[TPEnum.commodityCategoryTaxpayerType.ToString()]);
                _dexph.AddItemsToSource(bfd, rowData);
            }
        }

        /// <summary>
        /// Delegates configuration to FConfigHelper and always reports success.
        /// </summary>
        public override bool ConfigureTransaction()
        {
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }

        /// <summary>
        /// Fetches the taxpayer's registration details and copies each field present in the reply's
        /// "taxpayer" object into the read-only header field of the same name. Shows only a message
        /// when the TIN box is empty.
        /// </summary>
        void GetTaxPayerProcess()
        {
            try
            {
                if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(TPEnum.HTIN.ToString())))
                {
                    Dictionary<string, string> jsonDict = new Dictionary<string, string>() { { "tin", _configData._headerData.GetStringTValue(TPEnum.HTIN.ToString()) } };
                    string jsonString = JsonConvert.SerializeObject(jsonDict);

                    string result = new EFRIS_Common_Helper().GetTaxpayerInfoByTIN_T119(jsonString);
                    if (!string.IsNullOrEmpty(result))
                    {
                        JSONHelper jsonHelper = new JSONHelper();
                        JObject jObject = jsonHelper.GetJObjectByString(result);

                        // If the reply has no "taxpayer" key this is null, so reading Type throws
                        // and the catch shows the message. If it is not an object, no field is
                        // copied and no message appears.
                        var taxPayer = jObject["taxpayer"];
                        if (taxPayer.Type == JTokenType.Object && taxPayer["tin"] != null)
                        {
                            // The returned tin goes into the read-only TIN field; the typed value
                            // stays in HTIN.
                            _configData._headerData.AssignKeyValue(TPEnum.TIN.ToString(), (string)taxPayer["tin"]);
                        }
                        // Each field is copied only when its key is present, so a field the reply
                        // omits keeps its current value.
                        if (taxPayer.Type == JTokenType.Object)
                        {
                            if (taxPayer[TPEnum.ninBrn.ToString()] != null)
                            {
                                _configData._headerData.AssignKeyValue(TPEnum.ninBrn.ToString(), (string)taxPayer[TPEnum.ninBrn.ToString()]);
                            }
                        }
                        if (taxPayer.Type == JTokenType.Object)
                        {
                            if (taxPayer[TPEnum.legalName.ToString()] != null)
                            {
                                _configData._headerData.AssignKeyValue(TPEnum.legalName.ToString(), (string)taxPayer[TPEnum.legalName.ToString()]);
                            }
                        }
                        if (taxPayer.Type == JTokenType.Object)
                        {
                            if (taxPayer[TPEnum.businessName.ToString()] != null)
                            {
                                _configData._headerData.AssignKeyValue(TPEnum.businessName.ToString(), (string)taxPayer[TPEnum.businessName.ToString()]);
                            }
                        }
                        if (taxPayer.Type == JTokenType.Object)
                        {
                            if (taxPayer[TPEnum.contactNumber.ToString()] != null)
                            {
                                _configData._headerData.AssignKeyValue(TPEnum.contactNumber.ToString(), (string)taxPayer[TPEnum.contactNumber.ToString()]);
                            }
                        }
                        if (taxPayer.Type == JTokenType.Object)
                        {
                            if (taxPayer[TPEnum.contactEmail.ToString()] != null)
                            {
                                _configData._headerData.AssignKeyValue(TPEnum.contactEmail.ToString(), (string)taxPayer[TPEnum.contactEmail.ToString()]);
                            }
                        }
                        if (taxPayer.Type == JTokenType.Object)
                        {
                            if (taxPayer[TPEnum.address.ToString()] != null)
                            {
                                _configData._headerData.AssignKeyValue(TPEnum.address.ToString(), (string)taxPayer[TPEnum.address.ToString()]);
                            }
                        }
                        if (taxPayer.Type == JTokenType.Object)
                        {
                            if (taxPayer[TPEnum.taxpayerType.ToString()] != null)
                            {
                                _configData._headerData.AssignKeyValue(TPEnum.taxpayerType.ToString(), (string)taxPayer[TPEnum.taxpayerType.ToString()]);
                            }
                        }
                    }
                    else
                    {
                        _fdh.HeaderClearProcess(_configData);
                        _fdh.BodyClearProcess(_configData);
                        _msgh.MessageBox(MessageType.Acknowledgement, "Invalid Tin Details.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Acknowledgement, "Please enter tin.");
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message.ToString());
            }
        }
    }

    /// <summary>
    /// Builds the column and layout definitions for the taxpayer screen into an FTransFeaturesData.
    /// </summary>
    public class TaxPayerDesign
    {

        IFContextMenu _icontextMenu;
        /// <summary>
        /// Keeps the owner as IFContextMenu, or null when the object does not implement it.
        /// </summary>
        public TaxPayerDesign(Object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Appends to configData and returns the same object, so callers pass a fresh
        /// FTransFeaturesData; calling it twice on one object would duplicate every row, group and
        /// column.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, bool get, bool check)
        {
            #region Designing..
            // Four layout rows of heights 15, 30, 25 and 30. They match the RowDefinitions 0, 1
            // and 2 of the header groups and 3 of the grid below.
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 0,
                RowHeight = 15,
            });
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 1,
                RowHeight = 30,
            });
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 2,
                RowHeight = 25,
            });
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 3,
                RowHeight = 30,
            });
            configData.DefaultVS = "TP";

            // Header positions use pre-increment, so the TIN box, Get button and Check button take
            // positions 1, 2 and 3.
            int hPos = 0;

            HFD gkDetails = new HFD();
            gkDetails.RowDefinitions = 0;
            gkDetails.GBRequired = false;
            gkDetails.RequiredPopup = false;
            gkDetails.address = FTabs.Header.ToString();

            configData.HeaderColsList.Add(GetHTin(++hPos, gkDetails.address));
            configData.HeaderColsList.Add(GetTaxPayer(++hPos, gkDetails.address));
            configData.HeaderColsList.Add(CheckTaxPayer(++hPos, gkDetails.address));

            HFD HD = new HFD();
            HD.RowDefinitions = 1;
            HD.GBName = "Tax Payer Details";
            HD.RequiredPopup = false;
            HD.address = FTabs.HData.ToString();

            int hdPos = 0;
            // Eight read-only result fields at positions 1 to 8, all hidden when get is true.
            configData.HeaderColsList.Add(TINNumber(++hdPos, HD.address, get));
            configData.HeaderColsList.Add(ninBrn(++hdPos, HD.address, get));
            configData.HeaderColsList.Add(legalName(++hdPos, HD.address, get));
            configData.HeaderColsList.Add(businessName(++hdPos, HD.address, get));
            configData.HeaderColsList.Add(contactNumber(++hdPos, HD.address, get));
            configData.HeaderColsList.Add(contactEmail(++hdPos, HD.address, get));
            configData.HeaderColsList.Add(address(++hdPos, HD.address, get));
            configData.HeaderColsList.Add(taxpayerType(++hdPos, HD.address, get));

            HFD BD = new HFD();
            BD.RowDefinitions = 2;
            BD.GBName = "Check TaxPayer";
            BD.RequiredPopup = false;
            BD.address = FTabs.HData2.ToString();

            int _hdPos = 0;
            // The two check results take positions 1 and 2 and are hidden when check is true.
            configData.HeaderColsList.Add(BtaxpayerType(++_hdPos, BD.address, check));
            configData.HeaderColsList.Add(exemptType(++_hdPos, BD.address, check));

            configData.HfdList.Add(gkDetails);
            configData.HfdList.Add(HD);
            configData.HfdList.Add(BD);

            BFD bD = new BFD();
            bD.TabName = "VEFD Data";
            bD.RowDefinitions = 3;
            bD.RequiredFooter = 1;
            bD.address = FTabs.BData.ToString();
            bD.SetGCMinHeight(320);
            bD.RequiredDefaultRow = 0;

            // Grid positions come from the list's count before each add, so they start at 0 (0 and
            // 1), unlike the one-based header positions.
            bD.bodyColsList.Add(commodityCategoryCode(bD.bodyColsList.Count(), bD.address, check));
            bD.bodyColsList.Add(commodityCategoryTaxpayerType(bD.bodyColsList.Count(), bD.address, check));

            // The grid's definition is built in every case but registered only when check is
            // false, so GetConfigPropertiesData has a grid only in that layout.
            if (!check)
            {
                configData.BfdList.Add(bD);
            }

            #endregion Designing..
            return configData;
        }

        /// <summary>
        /// An image button whose ColumnName, GetTaxPayer, is the name ButtonProcess matches.
        /// </summary>
        TransColumnPropertiesData GetTaxPayer(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = TPEnum.GetTaxPayer.ToString(),
                DataType = FDataTypes.ImageButton.ToString(),
                Position = position,
                Address = address,
                Width = 120,
                Caption = "Get TaxPayer"
            };
        }

        /// <summary>
        /// An image button whose ColumnName, CheckTaxPayer, is the name ButtonProcess matches.
        /// </summary>
        TransColumnPropertiesData CheckTaxPayer(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = TPEnum.CheckTaxPayer.ToString(),
                DataType = FDataTypes.ImageButton.ToString(),
                Position = position,
                Address = address,
                Width = 130,
                Caption = "Check TaxPayer"
            };
        }

        /// <summary>
        /// The only editable field here, with no IsReadOnly set. Both lookups read it and
        /// DesignProcessForButtons carries it across rebuilds.
        /// </summary>
        TransColumnPropertiesData GetHTin(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = TPEnum.HTIN.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Width = 180,
                Caption = "TIN"
            };
        }

        /// <summary>
        /// Shows the tin returned by the service, kept apart from the typed HTIN.
        /// </summary>
        TransColumnPropertiesData TINNumber(int position, string address, bool hidden)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = TPEnum.TIN.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "TIN",
                IsHidden = hidden,
                IsReadOnly = true
            };
        }

        TransColumnPropertiesData ninBrn(int position, string address, bool hidden)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = TPEnum.ninBrn.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Nin Brn",
                IsHidden = hidden,
                IsReadOnly = true
            };
        }

        TransColumnPropertiesData legalName(int position, string address, bool hidden)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = TPEnum.legalName.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Legal Name",
                IsHidden = hidden,
                IsReadOnly = true
            };
        }

        TransColumnPropertiesData businessName(int position, string address, bool hidden)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = TPEnum.businessName.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Business Name",
                LabelWidth = 100,
                IsHidden = hidden,
                IsReadOnly = true
            };
        }

        TransColumnPropertiesData contactNumber(int position, string address, bool hidden)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = TPEnum.contactNumber.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Contact Number",
                LabelWidth = 100,
                IsHidden = hidden,
                IsReadOnly = true
            };
        }

        TransColumnPropertiesData contactEmail(int position, string address, bool hidden)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = TPEnum.contactEmail.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Contact Email",
                LabelWidth = 90,
                IsHidden = hidden,
                IsReadOnly = true
            };
        }

        TransColumnPropertiesData address(int position, string address, bool hidden)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = TPEnum.address.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Address",
                LabelWidth = 70,
                IsHidden = hidden,
                IsReadOnly = true
            };
        }

        TransColumnPropertiesData taxpayerType(int position, string address, bool hidden)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = TPEnum.taxpayerType.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "TaxPayer Type",
                LabelWidth = 100,
                IsHidden = hidden,
                IsReadOnly = true
            };
        }

        TransColumnPropertiesData exemptType(int position, string address, bool hidden)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = TPEnum.exemptType.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Exempt Type",
                LabelWidth = 100,
                Width = 200,
                IsHidden = hidden,
                IsReadOnly = true
            };
        }

        TransColumnPropertiesData commodityCategoryCode(int position, string address, bool hidden)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = TPEnum.commodityCategoryCode.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Commodity Category Code",
                LabelWidth = 150,
                Width = 300,
                IsHidden = hidden,
                IsReadOnly = true
            };
        }

        TransColumnPropertiesData commodityCategoryTaxpayerType(int position, string address, bool hidden)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = TPEnum.commodityCategoryTaxpayerType.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                LabelWidth = 150,
                Width = 300,
                Caption = "Commodity Category Taxpayer Type",
                IsHidden = hidden,
                IsReadOnly = true
            };
        }

        /// <summary>
        /// A column name separate from taxpayerType, so the check result and the get result never
        /// share a header key.
        /// </summary>
        TransColumnPropertiesData BtaxpayerType(int position, string address, bool hidden)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = TPEnum.BtaxpayerType.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "TaxPayer Type",
                LabelWidth = 100,
                Width = 200,
                IsHidden = hidden,
                IsReadOnly = true
            };
        }

        #region User Defined Functionality at Screen Level

        /// <summary>
        /// Returns a new, empty list whatever the config holds.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> functionalityData = new List<ScreenLevelFunctionalityData>();
            int HdataList = configData.HfdList.Count();
            int BdataList = configData.BfdList.Count();

            return functionalityData;
        }

        #endregion User Defined Functionality at Screen Level
    }
}
