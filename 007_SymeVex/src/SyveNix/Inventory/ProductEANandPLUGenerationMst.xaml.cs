/*
 * Looks up an existing product by short description or by code, loads its details into a shared
 * view model, assigns it a PLU code and saves it through stored-procedure calls that exchange XML.
 * Text typed in the wpEdit search panel drives GetSearchedData, whose XML rows reach
 * FillingMstValues either directly or through a picker popup when more than one row matches.
 * BarcodeValidation seeds a running counter from the stored maximum PLU, then either reuses the
 * PLU the database returns for the product or keeps incrementing until a candidate passes the
 * existence check and differs from the product's code and EAN. SaveMaster validates the required
 * fields of wpMaster, saves, and on success clears the screen through ClearAllControls, which also
 * rebinds wpEdit to a fresh search object. A second constructor builds the control only to expose
 * its panel list for screen configuration.
 */
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using CalroVio.Helpers;
using TellaDex.Helpers;
using FI_MasterConfigLib.Helper;
using RalsaZa.DataModels;
using SyveNix.Helpers;
using SyveNix.ViewModels;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;

namespace SyveNix.Inventory
{
    /// <summary>
    /// Interaction logic for ProductEANandPLUGenerationMst.xaml
    /// </summary>
    public partial class ProductEANandPLUGenerationMst : UserControl, IMaster, IFMstConfig
    {
        #region Constructor

        /// <summary>
        /// Shared state for the whole screen: _searchPanelData is bound to wpEdit, _itemMstData to
        /// wpMaster, and ProductList feeds the short-description combo; the lookups, PLU generation
        /// and save all read and write these same objects.
        /// </summary>
        public ItemMstViewModel _viewModel;
        ConfigurationHelper ch;
        DataConnHelper dch;
        MSGHelper msh;
        MstConfigHelper mch;
        /// <summary>
        /// Backing field for MasterTypeId; nothing else in this class reads or writes it.
        /// </summary>
        int masterTypeId;
        /// <summary>
        /// Running PLU candidate, seeded in BarcodeValidation and incremented each time a candidate
        /// is rejected; the recursive checks share this one value.
        /// </summary>
        long barcodeInstNo;
        int menuItemId;
        /// <summary>
        /// Order matters here: InitializeComponent must create wpEdit and wpMaster, and the view
        /// model must exist before the bindings are assigned and the header configuration is
        /// applied to _itemMstData.
        /// </summary>
        public ProductEANandPLUGenerationMst()
        {
            InitializeComponent();
            _viewModel = new ItemMstViewModel();
            ch = new ConfigurationHelper();
            dch = new DataConnHelper();
            msh = new MSGHelper();
            mch = new MstConfigHelper();
            // The same menu id is used to load the configuration here and to store it again in
            // SaveConfiguration.
            menuItemId = Convert.ToInt32(MstTypeId.ProductEANPLUGeneration);
            //Added for Applying ScreenConfiguration
            AssigningPropertiesDataContext();
            ApplyingScreenConfiguration(menuItemId);
            this.Loaded += new RoutedEventHandler(ProductEANandPLUGenerationMst_Loaded);
        }

        /// <summary>
        /// Focus is applied on Loaded rather than in the constructor because the panel's controls
        /// are only in the visual tree after loading.
        /// </summary>
        private void ProductEANandPLUGenerationMst_Loaded(object sender, RoutedEventArgs e)
        {
            mch.ControlFocusApplying(wpEdit);
        }

        /// <summary>
        /// Binds the two panels and the combo to the view model; ClearAllControls has to repeat the
        /// wpEdit binding whenever it replaces the search object.
        /// </summary>
        private void AssigningPropertiesDataContext()
        {
            wpEdit.DataContext = _viewModel._searchPanelData;
            wpMaster.DataContext = _viewModel._itemMstData;
            comboShortDesc.ItemsSource = _viewModel.ProductList;
        }
        private void ApplyingScreenConfiguration(int menuItemId)
        {
            // Configuration is fetched per menu and per role of the logged-in user; a null or
            // childless result leaves the default layout untouched.
            XElement xml = mch.GetScreenConfigurationData(menuItemId, LoginUserSessionForDataLib._userRoleId);
            if (xml != null && xml.HasElements)
            {
                foreach (XElement screenElements in xml.Elements())
                {
                    // Only elements named "Header" are applied, and their children configure
                    // wpMaster against _itemMstData; any other top-level element is ignored.
                    if (screenElements.Name.ToString() == "Header")
                    {
                        List<XElement> slaveElementList = screenElements.Elements().ToList();
                        mch.GetMasterConfiguration(slaveElementList, _viewModel._itemMstData, wpMaster);
                    }
                }
            }
        }

        #region for Config xml purpose

        /// <summary>
        /// Configuration-only constructor: no view model or helpers are created, so only the Tag is
        /// meaningful on this instance. Tag holds a list whose single item is a list of row panels
        /// containing just wpMaster.
        /// </summary>
        public ProductEANandPLUGenerationMst(bool forConfiguration)
        {
            InitializeComponent();

            List<object> lstPnls = new List<object>();
            List<WrapPanel> wpRowlist = new List<WrapPanel>();
            wpRowlist.Add(wpMaster);

            lstPnls.Add(wpRowlist);
            this.Tag = lstPnls;
        }

        #endregion

        #endregion

        #region    IMaster Members

        public int MasterTypeId { get { return masterTypeId; } set { masterTypeId = value; } }

        /// <summary>
        /// Returns 0 when validation fails or the save does not report success, otherwise the
        /// positive value from the save (1). On success the product Id is reset to 0 and the screen
        /// is cleared for the next lookup.
        /// </summary>
        public int SaveMaster()
        {
            int result = 0;
            if (MasterValidation())
            {
                result = SaveProcessForTheNewlyCreatedMst();
                if (result > 0)
                {
                    _viewModel._itemMstData.BaseData.Id = 0;
                    ClearAllControls();
                }
            }
            return result;
        }

        /// <summary>
        /// Wraps UserRequiredMasterValidation; the result is simply passed through.
        /// </summary>
        private bool MasterValidation()
        {
            bool bRetVal = false;
            if (UserRequiredMasterValidation())
            {

                bRetVal = true;
            }

            return bRetVal;
        }

        private bool UserRequiredMasterValidation()
        {


            //Added for VerticalWrapPanel...
            if (UserRequiredSingleRowMasterValidation())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks the user-required fields of each listed panel and stops at the first failing one;
        /// with only wpMaster listed, the result is that single panel's check.
        /// </summary>
        private bool UserRequiredSingleRowMasterValidation()
        {
            List<object> objWPs = new List<object>();
            objWPs.Add(wpMaster);

            foreach (object obj in objWPs)
            {
                if (!mch.DoUserRequiredHeaderValidation(obj))
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Shows the message only when the trimmed name is empty and the base unit id is zero or
        /// less. An exception, such as a null Name when Trim is called, is reported and the method
        /// still returns true.
        /// </summary>
        private bool EnteredDataIsValid()
        {
            try
            {
                if (string.IsNullOrEmpty(_viewModel._itemMstData.BaseData.Name.Trim()) && _viewModel._itemMstData.BaseUnit.Id <= 0)
                {
                    msh.MessageBox(MessageType.Error, "Name and BaseUnit should not be Empty");
                    return false;
                }
            }
            catch (Exception ex)
            {
                msh.MessageBox(MessageType.Exception, ex.Message);
            }
            return true;
        }

        /// <summary>
        /// An empty name fails at once without a query. Otherwise id, EAN, MRP and rates are sent:
        /// "0" means accepted, any other non-empty text is shown as the error and returns false,
        /// and an empty result returns true.
        /// </summary>
        public bool CodeValidation()
        {
            XElement xelBarcodeData = new XElement("Mst");

            if (!string.IsNullOrEmpty(_viewModel._itemMstData.BaseData.Name))
            {
                xelBarcodeData = new XElement("Mst", new XAttribute("MstId", _viewModel._itemMstData.BaseData.Id),
                        new XAttribute("EANCode", _viewModel._itemMstData.EAN), new XAttribute("MRP", _viewModel._itemMstData.MRP),
                        new XAttribute("PRate", _viewModel._itemMstData.PRate),
                        new XAttribute("SalesRate", _viewModel._itemMstData.SalesRate));

                string Result = new DataConnHelper().GetResultFromDataBase(OldSPNames.PRC_ProductMstCrudOperations.ToString(), xelBarcodeData, OldTransTypes.Productbarcodecode.ToString());
                if (!string.IsNullOrEmpty(Result))
                {
                    if (Result == "0")
                    {
                        return true;
                    }
                    else
                    {
                        msh.MessageBox(MessageType.Error, Result);
                        return false;
                    }
                }
            }
            else
            {
                msh.MessageBox(MessageType.Error, "Name should not be Empty");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Seeds the counter from the stored maximum PLU, then picks a PLU for the loaded product;
        /// for example, a stored maximum of 1005 makes 1006 the first new candidate.
        /// </summary>
        public void BarcodeValidation()
        {
            barcodeInstNo = Convert.ToInt64(new MasterPropertiesHelper().GetProductMaxPLUCodeForAccountingNew());
            EliminatingDuplicatePLUCode();
        }

        /// <summary>
        /// Asks the database whether a PLU already exists for this product's code, EAN, id and
        /// prices. The literal text "Null" means none, so a new number is generated; any other
        /// result is taken as the product's existing PLU.
        /// </summary>
        private void EliminatingDuplicatePLUCode()
        {
            XElement xelBarcodeData = new XElement("Barcode");
            XElement xEle = new XElement(
                        "BarcodeData",
                        new XAttribute("Barcode", _viewModel._itemMstData.BaseData.Code),
                        new XAttribute("EANCode", _viewModel._itemMstData.EAN),
                        new XAttribute("PLUCode", _viewModel._itemMstData.PLU),
                        new XAttribute("ProductId", _viewModel._itemMstData.BaseData.Id),
                        new XAttribute("MRP", _viewModel._itemMstData.MRP),
                        new XAttribute("SalesRate", _viewModel._itemMstData.SalesRate)
                     );
            xelBarcodeData.Add(xEle);

            string Result = dch.GetResultFromDataBase(OldSPNames.PRC_ProductMstCrudOperations.ToString(), xelBarcodeData, OldTransTypes.GetMaxProductPLUCode_Fro_Accounting.ToString());
            if (Result == "Null")
            {
                // New candidate: the originals are emptied so the generated EAN and PLU count as
                // changed data.
                barcodeInstNo++;
                _viewModel._itemMstData.PLU = barcodeInstNo.ToString();
                _viewModel._itemMstData.OriginalPLU = string.Empty;
                _viewModel._itemMstData.OriginalEAN = string.Empty;
                CheckNewPLUCodeExistsOrNot();
            }
            else
            {
                // Reused PLU: the originals are set equal to the current values, so the data
                // counts as unchanged.
                _viewModel._itemMstData.PLU = Result;
                _viewModel._itemMstData.OriginalPLU = _viewModel._itemMstData.PLU;
                _viewModel._itemMstData.OriginalEAN = _viewModel._itemMstData.EAN;

            }
        }

        /// <summary>
        /// Recursive check of the current candidate. A result of "1" rejects it, and so does a
        /// candidate equal to the product's code or EAN; each rejection increments the counter and
        /// checks again. For example, 1006 returned as "1" moves to 1007, and if 1007 equals the
        /// product code it moves to 1008. Recursion depth grows with each consecutive rejection.
        /// </summary>
        private void CheckNewPLUCodeExistsOrNot()
        {
            XElement xelBarcodeData = new XElement("Barcode");
            XElement xEle = new XElement(
                      "BarcodeData",
                      new XAttribute("ProductId", _viewModel._itemMstData.BaseData.Id),
                       new XAttribute("PLUCode", _viewModel._itemMstData.PLU),
                       new XAttribute("MRP", _viewModel._itemMstData.MRP),
                       new XAttribute("PRate", _viewModel._itemMstData.PRate),
                       new XAttribute("SalesRate", _viewModel._itemMstData.SalesRate),
                       new XAttribute("EditMode", 0)
                    );
            xelBarcodeData.Add(xEle);

            string Result = dch.GetResultFromDataBase(OldSPNames.PRC_Commonmasters.ToString(), xelBarcodeData, OldTransTypes.GetProductInfoByItsId.ToString());
            if (Result == "1")
            {
                barcodeInstNo++;
                _viewModel._itemMstData.PLU = barcodeInstNo.ToString();
                _viewModel._itemMstData.OriginalPLU = string.Empty;
                _viewModel._itemMstData.OriginalEAN = string.Empty;
                CheckNewPLUCodeExistsOrNot();
            }
            else
            {
                // Even when the database accepts the number, it must not repeat the product's own
                // code or EAN.
                if (_viewModel._itemMstData.BaseData.Code == _viewModel._itemMstData.PLU || _viewModel._itemMstData.EAN == _viewModel._itemMstData.PLU)
                {
                    barcodeInstNo++;
                    _viewModel._itemMstData.PLU = barcodeInstNo.ToString();
                    _viewModel._itemMstData.OriginalPLU = string.Empty;
                    _viewModel._itemMstData.OriginalEAN = string.Empty;
                    CheckNewPLUCodeExistsOrNot();
                }
            }
        }

        /// <summary>
        /// True when the EAN or PLU differs from the value recorded at load or generation time;
        /// otherwise shows a message and returns false.
        /// </summary>
        private bool NewDataOrNotValidation()
        {
            if (_viewModel._itemMstData.OriginalEAN != _viewModel._itemMstData.EAN || _viewModel._itemMstData.OriginalPLU != _viewModel._itemMstData.PLU)
            {
                return true;
            }

            msh.MessageBox(MessageType.Error, "Same data exists so, duplication can not generated.");
            return false;
        }

        /// <summary>
        /// Without a PLU nothing is sent and 0 is returned. The PLU must be numeric because
        /// Convert.ToInt64 throws on other text. An empty database result counts as success and
        /// returns 1; any non-empty result returns 0 without a message.
        /// </summary>
        private int SaveProcessForTheNewlyCreatedMst()
        {
            int result = 0;
            if (!string.IsNullOrEmpty(_viewModel._itemMstData.PLU))
            {
                XElement xelProductMstData = _viewModel.PrepareProductMstDataXElementForEANPLUGeneration();
                // The max-PLU element built from the chosen PLU travels with the product data in
                // the same save call.
                XElement xelMaxPLUCode = new MasterPropertiesHelper().GetMaxProductPLUCodeXElementForAccountingNew(Convert.ToInt64(_viewModel._itemMstData.PLU));
                xelProductMstData.Add(xelMaxPLUCode);
                string s = new DataConnHelper().GetResultFromDataBase(OldSPNames.PRC_ProductMstCrudOperations.ToString(), xelProductMstData, OldTransTypes.NewProductInProductEANPLUGeneration.ToString());
                if (string.IsNullOrEmpty(s))
                {
                    msh.MessageBox(MessageType.Error, "EAN/PLU generated successfully.");

                    result = 1;
                }
            }
            return result;
        }

        /// <summary>
        /// Stores the screen configuration under menuItemId from this control's current state; the
        /// return value is always false.
        /// </summary>
        public bool SaveConfiguration()
        {
            mch.ConfigurationInMaster(menuItemId, this);

            return false;
        }

        #endregion

        #region IMaster Members

        public void Refresh()
        {

            ClearAllControls();

        }
        /// <summary>
        /// Resets group data, then the view model values, then replaces the search object. Touching
        /// BaseData.Group.Name requires Group to be non-null whenever BaseData is.
        /// </summary>
        public void ClearAllControls()
        {
            _viewModel._itemMstData.GroupData = null;
            if (_viewModel._itemMstData.BaseData != null)
            {
                _viewModel._itemMstData.BaseData.GroupId = 0;
                _viewModel._itemMstData.BaseData.Group.Name = string.Empty;
            }

            _viewModel.ClearingValues();
            _viewModel._searchPanelData.ShortDesc = null;
            _viewModel._searchPanelData.ShortDesc = new CommonMstData();
            // A new search object breaks the old binding, which is why wpEdit's DataContext is set
            // again right after.
            _viewModel._searchPanelData = new LocalItemMstData();

            //Added for the Refreshing purpose..
            wpEdit.DataContext = _viewModel._searchPanelData;
        }
        /// <summary>
        /// These members have empty bodies on this screen.
        /// </summary>
        public void ShowInactiveMasters() { }
        public void CreateGroup() { }
        public void CreateMaster() { }

        #endregion

        private void comboShortDesc_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            ch.ComboMastersPreviewKeyDownForAuto(MstTypeId.frmItemMst, sender as ComboBox, e, _viewModel.ProductList, MasterType.SizeMst, 0);
            ShortDescKeyEnter(sender, e);
        }

        private void comboShortDesc_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            //Below is for Auto Population.
            ch.MasterComboBoxPreviewTextInputNewForAuto(MstTypeId.frmItemMst, sender as ComboBox, e, _viewModel.ProductList, MasterType.SizeMst, 0);
        }

        private void comboShortDesc_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            ch.ComboMastersPreviewKeyUPForAuto(sender as ComboBox, e);
        }
        #region PreviewKeyDown for Fetching the Data...

        /// <summary>
        /// Any key press in the combo blanks the code criterion and txtSkuCode, so a search always
        /// uses only one criterion. On Enter a non-empty name starts the search; an empty one shows
        /// a message and clears the screen.
        /// </summary>
        private void ShortDescKeyEnter(object sender, KeyEventArgs e)
        {

            _viewModel._searchPanelData.BaseData.Code = string.Empty;
            txtSkuCode.Text = string.Empty;
            if (e.Key == Key.Return)
            {
                if (!string.IsNullOrEmpty(_viewModel._searchPanelData.ShortDesc.Name))
                {
                    GetSearchedData();
                }
                else
                {
                    msh.MessageBox(MessageType.Error, "Name is Required.");
                    ClearAllControls();
                }
            }
        }
        #endregion
        /// <summary>
        /// Mirror of ShortDescKeyEnter: any key blanks the name criterion, and Enter with a
        /// non-empty code searches by barcode, otherwise it shows a message and clears.
        /// </summary>
        private void txtSkuCode_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            _viewModel._searchPanelData.ShortDesc.Name = string.Empty;
            if (e.Key == Key.Return)
            {
                if (!string.IsNullOrEmpty(_viewModel._searchPanelData.BaseData.Code))
                {
                    GetSearchedData();
                }
                else
                {
                    msh.MessageBox(MessageType.Error, "Code/EAN Code is Required.");
                    ClearAllControls();
                }
            }
        }


        #region Filling XML to Dropdown...

        /// <summary>
        /// The code is wrapped in % signs, so "123" is sent as "%123%". A non-empty name selects
        /// the attribute query, otherwise the barcode query runs; an empty result shows a message
        /// and clears the screen.
        /// </summary>
        private void GetSearchedData()
        {
            string Result = string.Empty;
            XElement xmlElementsSearchData = new XElement("SearchData");
            XElement xmlElSearchLabel = new XElement("Data", new XAttribute("ShortDesc", _viewModel._searchPanelData.ShortDesc.Name), new XAttribute("Barcode", "%" + _viewModel._searchPanelData.BaseData.Code + "%"));
            xmlElementsSearchData.Add(xmlElSearchLabel);

            if (!string.IsNullOrEmpty(_viewModel._searchPanelData.ShortDesc.Name))
            {
                Result = dch.GetResultFromDataBase(OldSPNames.PRC_ProductMstCrudOperations.ToString(), xmlElementsSearchData, OldTransTypes.GetDetailsForSelectedAttribute.ToString());
            }
            else
            {
                Result = dch.GetResultFromDataBase(OldSPNames.PRC_ProductMstCrudOperations.ToString(), xmlElementsSearchData, OldTransTypes.GetDetailsForSelectedBarcode.ToString());
            }
            if (!string.IsNullOrEmpty(Result))
            {
                List<XElement> xeleList = GetXelementListByGivenString(Result);
                FillingMstValues(xeleList);
            }
            else
            {
                msh.MessageBox(MessageType.Error, "There are no barcodes for selected attributes.");
                ClearAllControls();
            }
        }

        /// <summary>
        /// Parses the result as one XML root and returns its child elements; null or empty text
        /// gives an empty list, and text that is not XML makes XElement.Parse throw.
        /// </summary>
        public List<XElement> GetXelementListByGivenString(string str)
        {
            List<XElement> xeleList = new List<XElement>();
            if (!string.IsNullOrEmpty(str))
            {
                XElement xeleParent = XElement.Parse(str);
                if (xeleParent != null && xeleParent.HasElements)
                {
                    xeleList = xeleParent.Elements().ToList();
                }

            }
            return xeleList;
        }

        /// <summary>
        /// Fills _itemMstData from a single result row, copying only the attributes that are
        /// present. A failed numeric or date conversion is swallowed by the catch, leaving the
        /// fields copied before it set and the rest cleared.
        /// </summary>
        public void FillingMstValues(List<XElement> xeleList)
        {
            try
            {
                if (xeleList != null && xeleList.Count() > 0)
                {
                    XElement itemMstDataXEle = new XElement("Data");

                    if (xeleList.Count > 1)
                    {
                        // With more than one row, DuplicateSMBarcodePopUpUC supplies the row only
                        // when OKClicked is set; otherwise the empty "Data" element remains, so
                        // the values are cleared and nothing is filled.
                        DuplicateSMBarcodePopUpUC df = new DuplicateSMBarcodePopUpUC(xeleList, Convert.ToInt32(MstTypeId.frmSmBarcdMst));
                        if (df._cwin.OKClicked)
                        {
                            itemMstDataXEle = df.xEle;
                        }
                    }
                    else
                    {
                        itemMstDataXEle = xeleList[0];
                    }

                    // Values are cleared before copying, so attributes missing from the row leave
                    // their fields cleared rather than holding the previous product's data.
                    _viewModel.ClearingValues();

                    if (itemMstDataXEle.Attribute("ProductId") != null)
                    {
                        _viewModel._itemMstData.BaseData.Id = Convert.ToInt64(itemMstDataXEle.Attribute("ProductId").Value);
                    }

                    if (itemMstDataXEle.Attribute("Barcode") != null)
                    {
                        _viewModel._itemMstData.BaseData.Code = itemMstDataXEle.Attribute("Barcode").Value;
                    }

                    if (itemMstDataXEle.Attribute("Name") != null)
                    {
                        _viewModel._itemMstData.BaseData.Name = itemMstDataXEle.Attribute("Name").Value;
                    }

                    if (itemMstDataXEle.Attribute("Group") != null)
                    {
                        _viewModel._itemMstData.BaseData.Group.Name = itemMstDataXEle.Attribute("Group").Value;
                    }

                    if (itemMstDataXEle.Attribute("UOM") != null)
                    {
                        _viewModel._itemMstData.BaseUnit.Name = itemMstDataXEle.Attribute("UOM").Value;
                    }

                    if (itemMstDataXEle.Attribute("Description") != null)
                    {
                        _viewModel._itemMstData.BaseData.Description = itemMstDataXEle.Attribute("Description").Value;
                    }

                    if (itemMstDataXEle.Attribute("HSN") != null)
                    {
                        _viewModel._itemMstData.HSN = itemMstDataXEle.Attribute("HSN").Value;
                    }

                    if (itemMstDataXEle.Attribute("PRate") != null)
                    {
                        _viewModel._itemMstData.PRate = Convert.ToDecimal(itemMstDataXEle.Attribute("PRate").Value);
                    }

                    if (itemMstDataXEle.Attribute("MRP") != null)
                    {
                        _viewModel._itemMstData.MRP = Convert.ToDecimal(itemMstDataXEle.Attribute("MRP").Value);
                    }

                    if (itemMstDataXEle.Attribute("Address1") != null)
                    {
                        // Attribute names do not match the property names: Address1 fills
                        // ConsgmtNo, Address2 fills StyleNo, ReservationDate fills ExpiryDate and
                        // ENCode fills EAN.
                        _viewModel._itemMstData.ConsgmtNo = itemMstDataXEle.Attribute("Address1").Value;
                    }

                    if (itemMstDataXEle.Attribute("Address2") != null)
                    {
                        _viewModel._itemMstData.StyleNo = itemMstDataXEle.Attribute("Address2").Value;
                    }

                    if (itemMstDataXEle.Attribute("ReservationDate") != null)
                    {
                        _viewModel._itemMstData.ExpiryDate = Convert.ToDateTime(itemMstDataXEle.Attribute("ReservationDate").Value);
                    }

                    if (itemMstDataXEle.Attribute("ENCode") != null)
                    {
                        _viewModel._itemMstData.EAN = itemMstDataXEle.Attribute("ENCode").Value;
                        // Recording the loaded EAN as the original lets NewDataOrNotValidation
                        // detect a later change.
                        _viewModel._itemMstData.OriginalEAN = _viewModel._itemMstData.EAN;
                    }

                    if (itemMstDataXEle.Attribute("SalesRate") != null)
                    {
                        _viewModel._itemMstData.SalesRate = Convert.ToDecimal(itemMstDataXEle.Attribute("SalesRate").Value);
                    }

                    if (itemMstDataXEle.Attribute("PLUCode") != null)
                    {
                        _viewModel._itemMstData.PLU = itemMstDataXEle.Attribute("PLUCode").Value;
                        _viewModel._itemMstData.OriginalPLU = _viewModel._itemMstData.PLU;
                    }

                    if (itemMstDataXEle.Attribute("IsSerialNoProduct") != null)
                    {
                        List<ItemMstData> tempData = new List<ItemMstData>();
                        // The attribute's numeric value is matched against Id in
                        // IsSerialNoProductList; with no match the serial-number type is set to
                        // null.
                        tempData = _viewModel.IsSerialNoProductList.Where(x => x.Id.Equals(Convert.ToInt64(itemMstDataXEle.Attribute("IsSerialNoProduct").Value))).ToList();
                        if (tempData != null && tempData.Count > 0)
                        {
                            _viewModel._itemMstData.SerialNoType = tempData[0];
                        }
                        else
                        {
                            _viewModel._itemMstData.SerialNoType = null;
                        }
                    }

                    if (itemMstDataXEle.Attribute("Disc1Per") != null)
                    {
                        _viewModel._itemMstData.MarginPercentage = Convert.ToDecimal(itemMstDataXEle.Attribute("Disc1Per").Value);
                    }


                }
            }
            catch
            {

            }
        }
        #endregion


        #region For Updated Getting Configurations in Tab purposes

        /// <summary>
        /// Returns a new configuration-mode instance, whose Tag carries the panel list.
        /// </summary>
        public UserControl GetTransConfigBtnClick(object sender)
        {
            return new ProductEANandPLUGenerationMst(true);
        }

        #endregion
        /// <summary>
        /// Same as GetTransConfigBtnClick: a new configuration-mode instance.
        /// </summary>
        public UserControl GetTransConfigRestoreClick(object sender)
        {
            return new ProductEANandPLUGenerationMst(true);
        }
    }
}
