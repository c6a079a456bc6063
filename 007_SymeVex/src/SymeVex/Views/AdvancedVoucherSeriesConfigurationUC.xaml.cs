/*
 * Edits how voucher numbers are formed for one transaction, in one of two modes: a default mode
 * with a single series text and starting number, or an advanced mode that joins chosen parts
 * (default series, user, date, branch, party/account, executive, voucher type, sales/purchase
 * account, class) in a user-set order with separators. Picking a module fills the transaction
 * list. Picking a transaction asks the database for the stored setup and switches the form into
 * the matching mode. Three view-model objects act as DataContexts of the header, default and
 * advanced grids, and the code-behind reads and writes them while also enabling, checking and
 * clearing controls by hand. Save and the preview button first run validation, then have the view
 * model build an XML input; save sends it to the stored procedure, and the preview turns it into a
 * sample number made of fixed sample words.
 */
#region NameSpaces

using BelveLin.Helpers;
using CalroVio.Enums;
using SymeVex.ViewModels;
using TellaDex.Helpers;
using RalsaZa.ToolModels;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

#endregion

namespace SymeVex.Views
{
    /// <summary>
    /// Interaction logic for AdvancedVoucherSeriesConfigurationUC.xaml
    /// </summary>
    public partial class AdvancedVoucherSeriesConfigurationUC : UserControl
    {
        #region Private Field Declarations

        /// <summary>
        /// Holds the header, default and advanced data objects that the grids are bound to.
        /// ClearingTransactionProcess replaces _data and _defaultData with new instances, so code
        /// must always read them through this field at the moment of use rather than keep a
        /// reference to an old instance.
        /// </summary>
        public AdvancedVoucherSeriesConfigurationViewModel _viewModel;
        /// <summary>
        /// Created in the constructor and used there to fill the module combo.
        /// </summary>
        SyveNix.Helpers.ConfigurationHelper ch;
        /// <summary>
        /// Every database call in this control goes through this helper, passing the
        /// stored-procedure name, an XML input and a transaction-type string. An empty reply string
        /// is read as "nothing stored" when loading and as success when saving.
        /// </summary>
        DataConnHelper dch = new DataConnHelper();
        /// <summary>
        /// Shows the success message after a save and the validation messages from
        /// ValidTransaction.
        /// </summary>
        MSGHelper msh;

        #endregion

        #region Constructors

        public AdvancedVoucherSeriesConfigurationUC()
        {
            // Must run first: every named control touched below is created by the XAML load.
            InitializeComponent();
            msh = new MSGHelper();
            _viewModel = new AdvancedVoucherSeriesConfigurationViewModel();
            // Each grid gets its own data object. ClearingTransactionProcess later rebinds
            // defaultVSGrid and AdvanceVSGrid to fresh objects but leaves wpTransHeader on
            // _headerData, so the chosen module and transaction stay in place after a clear.
            wpTransHeader.DataContext = _viewModel._headerData;
            defaultVSGrid.DataContext = _viewModel._defaultData;
            AdvanceVSGrid.DataContext = _viewModel._data;
            
            // The form opens in default mode: DefaultVS is set to 1 on the bound default data,
            // which is the first condition SaveMechanism checks. OptionSettingsBeforeIsChecked
            // then turns off all advanced part checkboxes and panels until advanced mode is
            // chosen.
            DefaultVSSetting();
            OptionSettingsBeforeIsChecked();

            // Each part has a sequence combo fed from SequenceList and a separator combo fed from
            // SeparatorList. The date part also has a format combo fed from DateFormatList. Part
            // click handlers later set these combos by index, so the order of these lists decides
            // which entry is picked by default.
            comboDVSSequence.ItemsSource = _viewModel.SequenceList;
            comboUserSequence.ItemsSource = _viewModel.SequenceList;
            comboBranchSequence.ItemsSource = _viewModel.SequenceList;
            comboDateSequence.ItemsSource = _viewModel.SequenceList;
            comboPartyAcSequence.ItemsSource = _viewModel.SequenceList;
            comboExecutiveSequence.ItemsSource = _viewModel.SequenceList;
            comboVoucherTypeSequence.ItemsSource = _viewModel.SequenceList;
            comboSalesAcSequence.ItemsSource = _viewModel.SequenceList;
            comboDVSSeparator.ItemsSource = _viewModel.SeparatorList;
            comboUserSeparator.ItemsSource = _viewModel.SeparatorList;
            comboBranchSeparator.ItemsSource = _viewModel.SeparatorList;
            comboDateSeparator.ItemsSource = _viewModel.SeparatorList;
            comboDateFormat.ItemsSource = _viewModel.DateFormatList;
            comboPartyAcSeparator.ItemsSource = _viewModel.SeparatorList;
            comboExecutiveSeparator.ItemsSource = _viewModel.SeparatorList;
            comboVoucherTypeSeparator.ItemsSource = _viewModel.SeparatorList;
            comboSalesAcSeparator.ItemsSource = _viewModel.SeparatorList;

            // The sample words named in this help text are the same fixed words that
            // btnDisPlayVNo_Click writes into the preview, including the serial 1001. If one side
            // changes, the other should change with it so the explanation still matches what the
            // preview shows.
            txtDisplay.Text = " Your customised voucher Series Displays \n as Example as \n \n User/Administrator  as  'ADMIN', \n Branch  as  'HYD', \n Party/Account  as  'SONY'\n Excutive as 'Executive' \n Voucher Type as 'VoucherType' \n Sales/Purchase A/C as 'Customer' \n Class as 'Class' \n Serial No  as  1001.";

            ch = new SyveNix.Helpers.ConfigurationHelper();
            // The module list comes from the configuration helper. Changing the selection reloads
            // the transaction list for that module through comboModules_SelectionChanged.
            comboModules.ItemsSource = ch.GetModulesList();
            comboModules.SelectionChanged += comboModules_SelectionChanged;

            // Each of these text boxes selects its whole content on focus, so typing replaces the
            // old series or number instead of appending to it.
            txtVS.GotFocus += txtVS_GotFocus;
            txtVN.GotFocus += txtVN_GotFocus;
            txtDeVoucherNo.GotFocus += txtDeVoucherNo_GotFocus;
            txtDeVoucherSeries.GotFocus += txtDeVoucherSeries_GotFocus;

        }

        #endregion

        #region Control Events

        private void comboModules_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reads the module from _headerData rather than from the combo, so it relies on the
            // header binding having already written the new selection into Module. Only menu items
            // of the Transactions type for that module are listed.
            comboTransactions.ItemsSource = new TellaDex.Helpers.MenuListHelper().GetMenuListBasedOnModuleAndMenuItemTypeId(_viewModel._headerData.Module, (int)MenuItemType.Transactions);
        }

        /// <summary>
        /// Selecting all text on focus lets a typed value overwrite the series text in one step.
        /// The three handlers below do the same for their own boxes.
        /// </summary>
        void txtDeVoucherSeries_GotFocus(object sender, RoutedEventArgs e)
        {
            txtDeVoucherSeries.SelectAll();
        }

        void txtDeVoucherNo_GotFocus(object sender, RoutedEventArgs e)
        {
            txtDeVoucherNo.SelectAll();
        }

        void txtVN_GotFocus(object sender, RoutedEventArgs e)
        {
            txtVN.SelectAll();
        }

        void txtVS_GotFocus(object sender, RoutedEventArgs e)
        {
            txtVS.SelectAll();
        }

        #endregion

        #region Public Methods
        //SSRS_CRD_20190626_RM001 --Get Module wise Transaction

        public List<LandevelMenuItemData> GetTransactionsList()
        {
            // Filters the menu items held in the login session down to those whose MenuItemTypeId
            // equals the Transactions type. The result is a new list, so callers can change it
            // without touching the session list.
            return LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemTypeId.Equals((int)MenuItemType.Transactions)).ToList();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Voucher Series and Number allocation for Default voucher Configuration(GetCall) && Saving//
        /// Its Default selected State
        /// </summary>
        private void DefaultVSSetting()
        {
            // Setting DefaultVS to 1 marks default mode in the bound data, and enabling both
            // panels lets the user type the series text and number. Callers pair this with
            // OptionSettingsBeforeIsChecked so that the advanced parts stay locked.
            _viewModel._defaultData.DefaultVS = 1;
            spVS.IsEnabled = true;
            spVN.IsEnabled = true;
        }

        /// <summary>
        /// When return null for Advanced Voucher --&---- Before Operations is Selection
        /// Option Settings Are Disabled Before Checked....//--Is Checked based IsEanbled Disabled--Commen Codes for DefaultVSSettings.
        /// </summary>
        private void OptionSettingsBeforeIsChecked()
        {

            // Disables both the part panels and their checkboxes, which puts advanced mode fully
            // out of reach. cbAdvanceVS_Click re-enables only the checkboxes; each panel comes
            // back when its own checkbox is clicked. The same reset runs from the constructor,
            // from ClearingTransactionProcess and from cbDefaultVS_Click.
            spDVS.IsEnabled = false;
            spUser.IsEnabled = false;
            spDate.IsEnabled = false;
            spBranch.IsEnabled = false;
            spPartyAc.IsEnabled = false;
            spVoucherType.IsEnabled = false;
            spExecutive.IsEnabled = false;
            spSalesAc.IsEnabled = false;

            cbDeVoucherSeries.IsEnabled = false;
            cbUser.IsEnabled = false;
            cbBranch.IsEnabled = false;
            cbDate.IsEnabled = false;
            cbPartyAc.IsEnabled = false;
            cbExecutive.IsEnabled = false;
            cbVoucherType.IsEnabled = false;
            cbSalesAc.IsEnabled = false;
        }

        /// <summary>
        /// Call for Save Response
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            SaveMechanism();
        }

        /// <summary>
        /// Save Conditions and Calling Stored Proc QueryMode.
        /// </summary>
        private void SaveMechanism()
        {
            // xIn starts as an empty element and is replaced by the view model's save input in
            // whichever branch runs. The history record below stores that same element.
            MstListHelper mh = new MstListHelper();
            XElement xIn = new XElement("Trans");

            LandevelMenuItemData transcactionData = comboTransactions.SelectedItem as LandevelMenuItemData;
            // Default mode is tested first, so when both DefaultVS and AdvanceVS equal 1 the
            // default configuration is the one saved. If neither equals 1, the method does
            // nothing.
            if (_viewModel._defaultData.DefaultVS == 1)
            {
                // DefaultVSValidation needs a selected transaction plus a non-empty series and
                // number. When it fails, the method returns without showing any message.
                if (DefaultVSValidation())
                {
                    xIn = _viewModel.GetDefaultVoucherSeriesConfigurationInputXElementForSave(transcactionData);
                    string rXml = dch.GetResultFromDataBase(OldSPNames.ERP_DATA_ITGRID_SP_PROC_QUERYMODE.ToString(), xIn, OldTransTypes.SaveVoucherSeries.ToString());
                    // An empty reply counts as success. Only then is the admin synchronization
                    // task updated, a screen-save history entry written with the same input XML,
                    // and the success message shown. A non-empty reply skips all three steps and
                    // shows nothing here.
                    if (string.IsNullOrEmpty(rXml))
                    {
                        mh.UpdateSyncAdminTasks((int)MenuItemId.Synchronization_ToolsAndSystem_VoucherConfiguration);
                        mh.SaveFScreenSaveHistory((int)MenuItemId.Synchronization_ToolsAndSystem_VoucherConfiguration, xIn, "");
                        msh.MessageBox(MessageType.Information, "Voucher Series Configuration Saved Successfully.");
                    }
                }
            }
            else if (_viewModel._data.AdvanceVS == 1)
            {
                // Advanced saves go through ValidTransaction, which shows its own message for the
                // first rule that fails, so no message is needed on this side.
                if (ValidTransaction())
                {
                    xIn = _viewModel.GetVoucherSeriesConfigurationInputXElementForSave(transcactionData);
                    string rXml = dch.GetResultFromDataBase(OldSPNames.ERP_DATA_ITGRID_SP_PROC_QUERYMODE.ToString(), xIn, OldTransTypes.SaveVoucherSeries.ToString());
                    if (string.IsNullOrEmpty(rXml))
                    {
                        mh.UpdateSyncAdminTasks((int)MenuItemId.Synchronization_ToolsAndSystem_VoucherConfiguration);
                        mh.SaveFScreenSaveHistory((int)MenuItemId.Synchronization_ToolsAndSystem_VoucherConfiguration, xIn, "");
                        msh.MessageBox(MessageType.Information, "Voucher Series Configuration Saved Successfully.");
                    }
                }
            }
        }

        /// <summary>
        /// Calling Clear [For Clear the Record AS (Before Selection Mode All Ways)]
        /// </summary>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            ClearingTransactionProcess();
        }

        /// <summary>
        /// To Clear The Record and reset this with dataContexts
        /// </summary>
        private void ClearingTransactionProcess()
        {
            // The DataContexts are released first, then the view model gets fresh data objects,
            // and then the grids are rebound to those new instances. Replacing the objects alone
            // would leave the grids showing the old ones, because a DataContext holds its own
            // reference.
            defaultVSGrid.DataContext = null;
            AdvanceVSGrid.DataContext = null;
            _viewModel._data = null;
            _viewModel._data = new AdvancedVoucherSeriesConfigurationData();
            _viewModel._defaultData = null;
            _viewModel._defaultData = new AdvancedDefaultVoucherSeriesConfigurationData();
            defaultVSGrid.DataContext = _viewModel._defaultData;
            AdvanceVSGrid.DataContext = _viewModel._data;
            // After the data reset, the advanced controls are disabled again, and the preview text
            // is emptied so it cannot describe a configuration that no longer exists.
            OptionSettingsBeforeIsChecked();
            txtDisplayVNo.Text = string.Empty;
        }

        /// <summary>
        /// When the Transaction Selection changed then get call
        /// </summary>
        private void comboTransactions_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The filter XML is built by the view model from its current state, so the header's
            // Transaction must already reflect the new selection. The reply is read as root, then
            // groups, then rows, and each row's attributes say which mode is stored.
            XElement xIn = _viewModel.GetFilterXElementToRetriveTheVSConfig();
            string rXml = dch.GetResultFromDataBase(OldSPNames.ERP_DATA_ITGRID_SP_PROC_QUERYMODE.ToString(), xIn, OldTransTypes.GetVoucherSeries.ToString());
            // An empty reply means nothing is stored for this transaction. In that case the else
            // branch fills the default series from DefaultVSHelper and resets the form to default
            // mode.
            if (!string.IsNullOrEmpty(rXml))
            {
                // XElement.Parse throws on a reply that is not well-formed XML. Nothing here
                // catches that exception.
                foreach (XElement xElement in XElement.Parse(rXml).Elements())
                {
                    foreach (XElement xElementChild in xElement.Elements())
                    {
                        // A row carrying AdvanceVS loads advanced mode. A row carrying DefaultVS
                        // is handled by the next block. Both blocks are tested, so a row carrying
                        // both attributes passes through both of them in this order.
                        if (xElementChild.Attribute("AdvanceVS") != null)
                        {
                            _viewModel._data.AdvanceVS = Convert.ToInt32(xElementChild.Attribute("AdvanceVS").Value);
                            // For a positive AdvanceVS, the default series fields are locked and
                            // emptied, the part checkboxes are enabled, and the stored row is
                            // copied into the view model.
                            // WhenGetSelectionChangedSeqSepFormConfiguration then enables the
                            // panels of the included parts and clears the rest. The copy must come
                            // before that call, because the call reads the Include flags the copy
                            // sets.
                            if (_viewModel._data.AdvanceVS > 0)
                            {
                                spVS.IsEnabled = false;
                                spVN.IsEnabled = false;
                                _viewModel._defaultData.VN = string.Empty;
                                _viewModel._defaultData.VS = string.Empty;
                                cbDeVoucherSeries.IsEnabled = true;
                                cbUser.IsEnabled = true;
                                cbDate.IsEnabled = true;
                                cbBranch.IsEnabled = true;
                                cbPartyAc.IsEnabled = true;
                                cbExecutive.IsEnabled = true;
                                cbVoucherType.IsEnabled = true;
                                cbSalesAc.IsEnabled = true;
                                _viewModel.SetTheRetrivedVSConfigXElementData(xElementChild);
                                WhenGetSelectionChangedSeqSepFormConfiguration();
                            }
                        }
                        // A stored default row sets DefaultVS and, when it is positive, copies the
                        // row's values into the view model. The advanced side is then reset
                        // whether or not the value was positive.
                        if (xElementChild.Attribute("DefaultVS") != null)
                        {
                            _viewModel._defaultData.DefaultVS = Convert.ToInt32(xElementChild.Attribute("DefaultVS").Value);
                            if (_viewModel._defaultData.DefaultVS > 0)
                            {
                                _viewModel.SetTheRetrivedVSConfigXElementData(xElementChild);
                            }
                            SettingAdvancedVoucherSeriesToReadOnlyAndDefaultToEnable();
                        }
                    }
                }
            }
            else
            {
                // The series text comes from DefaultVSHelper for the selected transaction, with
                // the number "1". The reset that follows unchecks advanced mode and clears every
                // part.
                GetDefaultVoucherSeriesForDefaultVoucherConfiguration();
                SettingAdvancedVoucherSeriesToReadOnlyAndDefaultToEnable();
            }
        }

        /// <summary>
        /// After Get Data we need Advance vouche series will be reaadonly
        /// So option posible fir default voucher Enablements
        /// </summary>
        private void SettingAdvancedVoucherSeriesToReadOnlyAndDefaultToEnable()
        {
            // Brings the form back to default mode: the default series and number panels are
            // re-enabled, advanced mode is unchecked, and each part's checkbox, panel, view-model
            // strings and combos are cleared through its Deselected helper.
            spVN.IsEnabled = true;
            spVS.IsEnabled = true;
            cbAdvanceVS.IsChecked = false;

            UserCheckBoxDeselected();
            DefaultVSCheckBoxDeselected();
            DateCheckBoxDeselected();
            BranchCheckBoxDeselected();
            PartyAcCheckBoxDeselected();
            ExecutiveCheckBoxDeselected();
            VoucherTypeCheckBoxDeselected();
            SalesAcCheckBoxDeselected();
            ClassCheckBoxDeselected();
        }

        /// <summary>
        /// [Creater]--When Selected The  Transaction--Option Settings At SeletedIndex Changed..if Get it clear as seen ,Else Change As Per User Selection
        /// </summary>
        private void OptionSettingAtSelectionChanged()
        {
            // Turns on both the checkbox and the panel of every advanced part at once, unlike
            // cbAdvanceVS_Click, which enables only the checkboxes.
            cbDeVoucherSeries.IsEnabled = true;
            spDVS.IsEnabled = true;

            cbUser.IsEnabled = true;
            spUser.IsEnabled = true;

            cbBranch.IsEnabled = true;
            spBranch.IsEnabled = true;

            cbDate.IsEnabled = true;
            spDate.IsEnabled = true;

            cbPartyAc.IsEnabled = true;
            spPartyAc.IsEnabled = true;

            cbExecutive.IsEnabled = true;
            spExecutive.IsEnabled = true;

            cbVoucherType.IsEnabled = true;
            spVoucherType.IsEnabled = true;

            cbSalesAc.IsEnabled = true;
            spSalesAc.IsEnabled = true;
        }

        /// <summary>
        /// Call for the Default call from DataBase.
        /// </summary>
        private void btnRestoreDefault_Click(object sender, RoutedEventArgs e)
        {
            // The clear runs first because it replaces _defaultData. Loading the default series
            // before the clear would write it into an object that is about to be discarded.
            ClearingTransactionProcess();
            // Checking cbDefaultVS from code does not raise its Click handler, so the default
            // panels are enabled here directly.
            cbDefaultVS.IsChecked = true;
            spVS.IsEnabled = true;
            spVN.IsEnabled = true;
            GetDefaultVoucherSeriesForDefaultVoucherConfiguration();//--GetDefaultVoucherSeries from the DataBase,not static field concept
            txtDisplayVNo.Text = string.Empty;
        }

        /// <summary>
        /// Branch Settings when checks
        /// </summary>
        private void cbBranch_Click(object sender, RoutedEventArgs e)
        {
            // Any change to a part empties the preview, because the shown sample number no longer
            // matches the settings.
            txtDisplayVNo.Text = string.Empty;
            // IsChecked is read with .Value; a click on a two-state checkbox leaves it true or
            // false.
            if (cbBranch.IsChecked.Value)
            {
                spBranch.IsEnabled = true;
                // SequenceAssigned returns the number of included parts minus one, which is used
                // as the index into SequenceList. For example, with three parts included the index
                // is 2, the third entry. The separator starts at the first entry of its list.
                comboBranchSequence.SelectedIndex = SequenceAssigned();
                comboBranchSeparator.SelectedIndex = 0;
            }
            else
            {
                spBranch.IsEnabled = false;
                // The sequence is emptied in the view model before SequenceAdjustment runs, so
                // that method reads this part's sequence as 0. It can then renumber the parts that
                // come after it.
                _viewModel._data.BranchSequence = string.Empty;
                _viewModel._data.BranchSeparator = string.Empty;
                comboBranchSequence.SelectedIndex = -1;
                comboBranchSeparator.SelectedIndex = -1;
                SequenceAdjustment();
            }
        }

        /// <summary>
        /// Date Settings when check
        /// </summary>
        private void cbDate_Click(object sender, RoutedEventArgs e)
        {
            txtDisplayVNo.Text = string.Empty;
            if (cbDate.IsChecked.Value)
            {
                spDate.IsEnabled = true;
                comboDateSequence.SelectedIndex = SequenceAssigned();
                comboDateSeparator.SelectedIndex = 0;
                // The date part also needs a format. Index 1 picks the second entry of
                // DateFormatList as the starting format. ValidTransaction rejects an included date
                // part that has an empty format.
                comboDateFormat.SelectedIndex = 1;
            }
            else
            {
                spDate.IsEnabled = false;
                _viewModel._data.DateSequence = string.Empty;
                _viewModel._data.DateSeparator = string.Empty;
                _viewModel._data.DateFormat = string.Empty;
                comboDateSequence.SelectedIndex = -1;
                comboDateSeparator.SelectedIndex = -1;
                comboDateFormat.SelectedIndex = -1;
                SequenceAdjustment();
            }
        }

        /// <summary>
        /// PartyAc Settings when Checked
        /// </summary>
        private void cbPartyAc_Click(object sender, RoutedEventArgs e)
        {
            txtDisplayVNo.Text = string.Empty;
            // Same pattern as the branch part: checking it enables its panel and assigns a
            // sequence and separator, while unchecking it clears its values and then lets
            // SequenceAdjustment close the gap.
            if (cbPartyAc.IsChecked.Value)
            {
                spPartyAc.IsEnabled = true;
                comboPartyAcSequence.SelectedIndex = SequenceAssigned();
                comboPartyAcSeparator.SelectedIndex = 0;
            }
            else
            {
                spPartyAc.IsEnabled = false;
                _viewModel._data.PartyOrAccountSequence = string.Empty;
                _viewModel._data.PartyOrAccountSeparator = string.Empty;
                comboPartyAcSequence.SelectedIndex = -1;
                comboPartyAcSeparator.SelectedIndex = -1;
                SequenceAdjustment();
            }
        }

        /// <summary>
        /// To Call the voucher No with this configuration
        /// </summary>
        private void btnDisPlayVNo_Click(object sender, RoutedEventArgs e)
        {
            // The preview uses the same validation as an advanced save, so it appears only for a
            // configuration that could be saved.
            if (ValidTransaction())
            {
                LandevelMenuItemData transcactionData = comboTransactions.SelectedItem as LandevelMenuItemData;
                // The preview is built from the same XML the save would send, so it reflects
                // exactly what would be stored. Every Include, Sequence and Separator attribute
                // read below must be present in that XML, or .Value throws.
                XElement xVSIn = _viewModel.GetVoucherSeriesConfigurationInputXElementForSave(transcactionData);
                // Today's date is taken once, so a date part in the preview uses a single fixed
                // day for the whole build.
                DateTime today = DateTime.Today;
                string vSerial = string.Empty;
                // Maps each included part's sequence number to the part's name. Sorting by key
                // later puts the parts in the order the user chose. Dictionary.Add throws if two
                // parts share a sequence number.
                Dictionary<int, string> sefSlectedSeq = new Dictionary<int, string>();

                foreach (XElement xVSElement in xVSIn.Elements())
                {
                    foreach (XElement xTransElement in xVSElement.Elements())
                    {
                        // An attribute value above 0 means the part is included. Convert.ToInt32
                        // throws on non-numeric text, so the XML must carry these flags as
                        // numbers.
                        if (Convert.ToInt32(xTransElement.Attribute("IncludeDefaultVoucherSeries").Value) > 0)
                        {
                            int defaultVoucherSeriesSequence = Convert.ToInt32(xTransElement.Attribute("DefaultVoucherSeriesSequence").Value);
                            sefSlectedSeq.Add(defaultVoucherSeriesSequence, "DefaultVoucherSeries");
                        }
                        if (Convert.ToInt32(xTransElement.Attribute("IncludeUser").Value) > 0)
                        {
                            int UserSequence = Convert.ToInt32(xTransElement.Attribute("UserSequence").Value);
                            sefSlectedSeq.Add(UserSequence, "User");
                        }
                        if (Convert.ToInt32(xTransElement.Attribute("IncludeDate").Value) > 0)
                        {
                            int DateSequence = Convert.ToInt32(xTransElement.Attribute("DateSequence").Value);
                            sefSlectedSeq.Add(DateSequence, "Date");
                        }
                        if (Convert.ToInt32(xTransElement.Attribute("IncludeBranch").Value) > 0)
                        {
                            int branchSequence = Convert.ToInt32(xTransElement.Attribute("BranchSequence").Value);
                            sefSlectedSeq.Add(branchSequence, "Branch");
                        }
                        if (Convert.ToInt32(xTransElement.Attribute("IncludePartyOrAccount").Value) > 0)
                        {
                            int partyOrAccountSequence = Convert.ToInt32(xTransElement.Attribute("PartyOrAccountSequence").Value);
                            sefSlectedSeq.Add(partyOrAccountSequence, "PartyOrAccount");
                        }
                        if (Convert.ToInt32(xTransElement.Attribute("IncludeExecutive").Value) > 0)
                        {
                            int executiveSequence = Convert.ToInt32(xTransElement.Attribute("ExecutiveSequence").Value);
                            sefSlectedSeq.Add(executiveSequence, "Executive");
                        }
                        if (Convert.ToInt32(xTransElement.Attribute("IncludeVoucherType").Value) > 0)
                        {
                            int voucherTypeSequence = Convert.ToInt32(xTransElement.Attribute("VoucherTypeSequence").Value);
                            sefSlectedSeq.Add(voucherTypeSequence, "VoucherType");
                        }
                        if (Convert.ToInt32(xTransElement.Attribute("IncludeSalesorPurchaseAccount").Value) > 0)
                        {
                            int salesorPurchaseAccountSequence = Convert.ToInt32(xTransElement.Attribute("SalesorPurchaseAccountSequence").Value);
                            sefSlectedSeq.Add(salesorPurchaseAccountSequence, "SalesorPurchaseAccount");
                        }
                        if (Convert.ToInt32(xTransElement.Attribute("IncludeClass").Value) > 0)
                        {
                            int classSequence = Convert.ToInt32(xTransElement.Attribute("ClassSequence").Value);
                            sefSlectedSeq.Add(classSequence, "Class");
                        }


                        // The parts are added in a fixed code order but emitted in sequence order.
                        // For example, Date with sequence 1 and User with sequence 2 gives the
                        // date text first and the user sample second, whatever order the checks
                        // above ran in.
                        foreach (KeyValuePair<int, string> pair in sefSlectedSeq.OrderBy(pair => pair.Key))
                        {
                            if (pair.Value.Equals("DefaultVoucherSeries"))
                            {
                                string defaultVoucherSeriesSeparator = xTransElement.Attribute("DefaultVoucherSeriesSeparator").Value;
                                // "None" means no separator and "Space<>" means a single space.
                                // Any other value is inserted literally after the part. Each
                                // branch below repeats this mapping for its own separator.
                                if (defaultVoucherSeriesSeparator.Equals("None"))
                                {
                                    defaultVoucherSeriesSeparator = string.Empty;
                                }
                                else if (defaultVoucherSeriesSeparator.Equals("Space<>"))
                                {
                                    defaultVoucherSeriesSeparator = " ";
                                }
                                // The default series part uses the text currently in
                                // txtDeVoucherSeries, while every other part uses a fixed sample
                                // word.
                                vSerial += txtDeVoucherSeries.Text + defaultVoucherSeriesSeparator;
                            }
                            else if (pair.Value.Equals("User"))
                            {
                                string userSeparator = xTransElement.Attribute("UserSeparator").Value;
                                if (userSeparator.Equals("None"))
                                {
                                    userSeparator = string.Empty;
                                }
                                else if (userSeparator.Equals("Space<>"))
                                {
                                    userSeparator = " ";
                                }
                                vSerial += "ADMIN" + userSeparator;
                            }
                            else if (pair.Value.Equals("Date"))
                            {
                                string dateSeparator = xTransElement.Attribute("DateSeparator").Value;
                                if (dateSeparator.Equals("None"))
                                {
                                    dateSeparator = string.Empty;
                                }
                                else if (dateSeparator.Equals("Space<>"))
                                {
                                    dateSeparator = " ";
                                }
                                string dateFormat = xTransElement.Attribute("DateFormat").Value;
                                // The stored format is passed to DateTime.ToString, so it follows
                                // .NET custom date format rules. For example, a format of "yyyy"
                                // with separator "None" adds just the four-digit year.
                                string systemDate = today.ToString(dateFormat);
                                vSerial += systemDate + dateSeparator;
                            }
                            else if (pair.Value.Equals("Branch"))
                            {
                                string branchSeparator = xTransElement.Attribute("BranchSeparator").Value;
                                if (branchSeparator.Equals("None"))
                                {
                                    branchSeparator = string.Empty;
                                }
                                else if (branchSeparator.Equals("Space<>"))
                                {
                                    branchSeparator = " ";
                                }
                                vSerial += "HYD" + branchSeparator;
                            }
                            else if (pair.Value.Equals("PartyOrAccount"))
                            {
                                string partyOrAccountSeparator = xTransElement.Attribute("PartyOrAccountSeparator").Value;
                                if (partyOrAccountSeparator.Equals("None"))
                                {
                                    partyOrAccountSeparator = string.Empty;
                                }
                                else if (partyOrAccountSeparator.Equals("Space<>"))
                                {
                                    partyOrAccountSeparator = " ";
                                }
                                vSerial += "SONY" + partyOrAccountSeparator;
                            }
                            else if (pair.Value.Equals("Executive"))
                            {
                                string executiveSeparator = xTransElement.Attribute("ExecutiveSeparator").Value;
                                if (executiveSeparator.Equals("None"))
                                {
                                    executiveSeparator = string.Empty;
                                }
                                else if (executiveSeparator.Equals("Space<>"))
                                {
                                    executiveSeparator = " ";
                                }
                                vSerial += "Executive" + executiveSeparator;
                            }
                            else if (pair.Value.Equals("VoucherType"))
                            {
                                string voucherTypeSeparator = xTransElement.Attribute("VoucherTypeSeparator").Value;
                                if (voucherTypeSeparator.Equals("None"))
                                {
                                    voucherTypeSeparator = string.Empty;
                                }
                                else if (voucherTypeSeparator.Equals("Space<>"))
                                {
                                    voucherTypeSeparator = " ";
                                }
                                vSerial += "VoucherType" + voucherTypeSeparator;
                            }
                            else if (pair.Value.Equals("SalesorPurchaseAccount"))
                            {
                                string salesorPurchaseAccountSeparator = xTransElement.Attribute("SalesorPurchaseAccountSeparator").Value;
                                if (salesorPurchaseAccountSeparator.Equals("None"))
                                {
                                    salesorPurchaseAccountSeparator = string.Empty;
                                }
                                else if (salesorPurchaseAccountSeparator.Equals("Space<>"))
                                {
                                    salesorPurchaseAccountSeparator = " ";
                                }
                                vSerial += "Customer" + salesorPurchaseAccountSeparator;
                            }
                            else if (pair.Value.Equals("Class"))
                            {
                                string classSeparator = xTransElement.Attribute("ClassSeparator").Value;
                                if (classSeparator.Equals("None"))
                                {
                                    classSeparator = string.Empty;
                                }
                                else if (classSeparator.Equals("Space<>"))
                                {
                                    classSeparator = " ";
                                }
                                vSerial += "Class" + classSeparator;
                            }
                        }
                    }
                }
                // When no part produced text, the preview box is left as it was instead of being
                // set.
                if (!string.IsNullOrEmpty(vSerial))
                {
                    // The sample serial 1001 is appended after the session's voucher character.
                    // For example, a series "INV" with separator "-", followed by a date "2024"
                    // with separator "None", gives "INV-2024", then the character, then "1001".
                    txtDisplayVNo.Text = vSerial + LoginUserSession.voucherChar + (1001);
                }
            }
        }

        /// <summary>
        /// To validate the Save Voucher Series configuration
        /// Transaction Is Selected Or Not
        /// Voucher Series is Empty or Not
        /// Sequence the voucher Seriers : Default ,,--No need . which i didnt include from Default libraries
        /// </summary>
        /// <returns></returns>
        public bool ValidTransaction()
        {
            // The checks run in a fixed order and the first failure shows its message and returns
            // false. The sequence-presence check must come before the duplicate check, which
            // converts each included sequence with Convert.ToInt32 and would throw on an empty
            // string.
            if (CheckTransactionValidation())
            {
                if (SequenceComboSelectionValidation())
                {
                    if (DuplicateSequenceValidation())
                    {
                        // An included date part also needs a chosen format. Any other
                        // configuration that passes the checks above is valid.
                        if (_viewModel._data.IncludeDate)
                        {
                            // SSRS_CRD_20190624_AT ADD --checking for the validation  for DateFormat
                            if (!string.IsNullOrEmpty(_viewModel._data.DateFormat))
                            {
                                // SSRS_CRD_20190624_AT END
                                return true;
                            }
                            else
                            {
                                msh.MessageBox(MessageType.Information, "Please select the date format.");
                                return false;
                            }
                        }
                        return true;
                    }
                    else
                    {
                        msh.MessageBox(MessageType.Information, "Same sequence not allowed.");
                    }
                }
                else
                {
                    msh.MessageBox(MessageType.Information, "Empty sequence not allowed.");
                }
            }
            else
            {
                msh.MessageBox(MessageType.Information, "Please select the Transaction.");
            }
            // Reached from each failing branch except the date-format branch, which returns false
            // on its own.
            return false;
        }

        /// <summary>
        /// To Checking Transaction Is Selected Or Not....If Not selected Warning No is Shooted..Focus is there
        /// </summary>
        /// <returns></returns>
        private bool CheckTransactionValidation()
        {
            // A transaction counts as selected only when its MenuItemId is positive, so an item
            // with id 0 is treated as no selection.
            if (_viewModel._headerData.Transaction.MenuItemId > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Once Default Select Must have Voucher Series And Voucher No----We Need complete button Operations wothou closing the Window.
        /// </summary>
        /// <returns></returns>
        private bool DefaultVSValidation()
        {
            // Default mode needs a selected transaction plus both a series text and a number.
            // Either one left empty blocks the save.
            if (_viewModel._headerData.Transaction.MenuItemId > 0
                && !string.IsNullOrEmpty(_viewModel._defaultData.VS)
                && !string.IsNullOrEmpty(_viewModel._defaultData.VN))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Once checked --Sequence comboBox is Must not Be null Without Selection---All Settings are Also individually
        /// </summary>
        private bool SequenceComboSelectionValidation()
        {
            // Returns false at the first included part whose sequence is empty. Returns true only
            // when at least one part is included and every included part has a sequence. With no
            // parts included the flag stays false, so ValidTransaction reports "Empty sequence not
            // allowed."
            bool flag = false;
            if (_viewModel._data.IncludeDefaultVoucherSeries)
            {
                if (!string.IsNullOrEmpty(_viewModel._data.DefaultVoucherSeriesSequence))
                {
                    flag = true;
                }
                else
                {
                    return false;
                }
            }
            if (_viewModel._data.IncludeUser)
            {
                if (!string.IsNullOrEmpty(_viewModel._data.UserSequence))
                {
                    flag = true;
                }
                else
                {
                    return false;
                }
            }
            if (_viewModel._data.IncludeDate)
            {
                if (!string.IsNullOrEmpty(_viewModel._data.DateSequence))
                {
                    flag = true;
                }
                else
                {
                    return false;
                }
            }
            if (_viewModel._data.IncludeBranch)
            {
                if (!string.IsNullOrEmpty(_viewModel._data.BranchSequence))
                {
                    flag = true;
                }
                else
                {
                    return false;
                }
            }
            if (_viewModel._data.IncludePartyOrAccount)
            {
                if (!string.IsNullOrEmpty(_viewModel._data.PartyOrAccountSequence))
                {
                    flag = true;
                }
                else
                {
                    return false;
                }
            }
            if (_viewModel._data.IncludeExecutive)
            {
                if (!string.IsNullOrEmpty(_viewModel._data.ExecutiveSequence))
                {
                    flag = true;
                }
                else
                {
                    return false;
                }
            }
            if (_viewModel._data.IncludeVoucherType)
            {
                if (!string.IsNullOrEmpty(_viewModel._data.VoucherTypeSequence))
                {
                    flag = true;
                }
                else
                {
                    return false;
                }
            }
            if (_viewModel._data.IncludeSalesorPurchaseAccount)
            {
                if (!string.IsNullOrEmpty(_viewModel._data.SalesorPurchaseAccountSequence))
                {
                    flag = true;
                }
                else
                {
                    return false;
                }
            }
            if (_viewModel._data.IncludeClass)
            {
                if (!string.IsNullOrEmpty(_viewModel._data.ClassSequence))
                {
                    flag = true;
                }
                else
                {
                    return false;
                }
            }
            return flag;
        }

        /// <summary>
        /// Sequence Not aloowed to equal..--empty list of sequence--Except Default Values..Because those converted ops
        /// </summary>
        private bool DuplicateSequenceValidation()
        {
            // Gathers the sequence numbers of the included parts into a list and compares it with
            // its distinct values. For example, sequences 1, 2 and 2 give three entries but two
            // distinct values, so the check fails.
            List<int> seqNoList = new List<int>();
            if (_viewModel._data.IncludeDefaultVoucherSeries)
            {
                seqNoList.Add(Convert.ToInt32(_viewModel._data.DefaultVoucherSeriesSequence));
            }
            if (_viewModel._data.IncludeUser)
            {
                seqNoList.Add(Convert.ToInt32(_viewModel._data.UserSequence));
            }
            if (_viewModel._data.IncludeDate)
            {
                seqNoList.Add(Convert.ToInt32(_viewModel._data.DateSequence));
            }
            if (_viewModel._data.IncludeBranch)
            {
                seqNoList.Add(Convert.ToInt32(_viewModel._data.BranchSequence));
            }
            if (_viewModel._data.IncludePartyOrAccount)
            {
                seqNoList.Add(Convert.ToInt32(_viewModel._data.PartyOrAccountSequence));
            }
            if (_viewModel._data.IncludeExecutive)
            {
                seqNoList.Add(Convert.ToInt32(_viewModel._data.ExecutiveSequence));
            }
            if (_viewModel._data.IncludeVoucherType)
            {
                seqNoList.Add(Convert.ToInt32(_viewModel._data.VoucherTypeSequence));
            }
            if (_viewModel._data.IncludeSalesorPurchaseAccount)
            {
                seqNoList.Add(Convert.ToInt32(_viewModel._data.SalesorPurchaseAccountSequence));
            }
            // A list that shrinks under Distinct means at least two included parts share a
            // sequence number.
            List<int> selectedSequence = seqNoList.Distinct().ToList();
            if (seqNoList.Count > selectedSequence.Count)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// DefaultVoucherSeries Checkbox Check allocaion For Display and Selection
        /// </summary>
        private void cbDeVoucherSeries_Click(object sender, RoutedEventArgs e)
        {
            txtDisplayVNo.Text = string.Empty;
            // Checking the part enables its panel, assigns a sequence and the first separator, and
            // then looks up any stored advanced configuration to fill the series text and number.
            if (cbDeVoucherSeries.IsChecked.Value)
            {
                spDVS.IsEnabled = true;
                // SequenceAssigned runs before the database lookup, so the sequence is chosen from
                // the current Include flags whether or not a stored configuration exists.
                comboDVSSequence.SelectedIndex = SequenceAssigned();
                comboDVSSeparator.SelectedIndex = 0;

                LandevelMenuItemData transcactionData = comboTransactions.SelectedItem as LandevelMenuItemData;
                XElement xIn = _viewModel.GetFilterXElementToRetriveTheVSConfig();
                string rXml = dch.GetResultFromDataBase(OldSPNames.ERP_DATA_ITGRID_SP_PROC_QUERYMODE.ToString(), xIn, OldTransTypes.GetVoucherSeries.ToString());
                // An empty reply falls to the else branch, which fills the text boxes from
                // DefaultVSHelper and returns.
                if (!string.IsNullOrEmpty(rXml))
                {
                    foreach (XElement xElement in XElement.Parse(rXml).Elements())
                    {
                        foreach (XElement xElementChild in xElement.Elements())
                        {
                            if (xElementChild.Attribute("AdvanceVS") != null)
                            {
                                // A stored advanced row supplies the saved default-series text and
                                // voucher number, written into the advanced data object. These
                                // values come from the database, not from DefaultVSHelper.
                                if (Convert.ToInt32(xElementChild.Attribute("AdvanceVS").Value) > 0)
                                {
                                    _viewModel._data.DefaultVoucherSeriesText = xElementChild.Attribute("DefaultVoucherSeriesText").Value;
                                    _viewModel._data.DefaultVoucherSeriesNo = xElementChild.Attribute("VoucherNo").Value;
                                }
                            }
                            else if (xElementChild.Attribute("DefaultVS") != null)
                            {
                                // A row that carries DefaultVS instead means only a default setup
                                // is stored. The series then comes from DefaultVSHelper, written
                                // directly into the text boxes.
                                ApplyingDefaultVoucherSeriesAndNo(transcactionData);
                            }
                        }
                    }
                }
                else
                {
                    ApplyingDefaultVoucherSeriesAndNo(transcactionData);
                    return;
                }
            }
            else
            {
                // Unchecking clears the sequence, separator, series text and number, empties
                // txtDeVoucherSeries directly, and then runs SequenceAdjustment to renumber the
                // remaining parts.
                spDVS.IsEnabled = false;
                _viewModel._data.DefaultVoucherSeriesSequence = string.Empty;
                _viewModel._data.DefaultVoucherSeriesSeparator = string.Empty;
                _viewModel._data.DefaultVoucherSeriesText = string.Empty;
                _viewModel._data.DefaultVoucherSeriesNo = string.Empty;
                comboDVSSequence.SelectedIndex = -1;
                txtDeVoucherSeries.Text = string.Empty;
                comboDVSSeparator.SelectedIndex = -1;
                SequenceAdjustment();
            }
        }

        /// <summary>
        /// Writes straight into the text boxes rather than the view model. With no transaction
        /// selected the series is empty. The number always starts at "1".
        /// </summary>
        private void ApplyingDefaultVoucherSeriesAndNo(LandevelMenuItemData selectedTransaction)
        {
            string defaultVS = string.Empty;
            if (selectedTransaction != null)
            {
                defaultVS = new DefaultVSHelper().GetDefaultVoucherSeries(selectedTransaction.MenuItemId);
            }
            txtDeVoucherSeries.Text = defaultVS;
            txtDeVoucherNo.Text = "1";
        }

        /// <summary>
        /// Assigned An Order//---Sequence Selected Based On It...Not sequential mather
        /// </summary>
        private int SequenceAssigned()
        {
            // Collects the sequence values of every included part, and the result is only the
            // count of that list minus one. The values themselves are never read. For example,
            // with Date and Branch included the result is 1, the second entry of SequenceList;
            // with no part included it is -1, which clears the combo's selection.
            List<string> seqList = new List<string>();
            if (_viewModel._data.IncludeDefaultVoucherSeries)
            {
                seqList.Add(_viewModel._data.DefaultVoucherSeriesSequence);
            }
            if (_viewModel._data.IncludeUser)
            {
                seqList.Add(_viewModel._data.UserSequence);
            }
            if (_viewModel._data.IncludeDate)
            {
                seqList.Add(_viewModel._data.DateSequence);
            }
            if (_viewModel._data.IncludeBranch)
            {
                seqList.Add(_viewModel._data.BranchSequence);
            }
            if (_viewModel._data.IncludePartyOrAccount)
            {
                seqList.Add(_viewModel._data.PartyOrAccountSequence);
            }
            if (_viewModel._data.IncludeExecutive)
            {
                seqList.Add(_viewModel._data.ExecutiveSequence);
            }
            if (_viewModel._data.IncludeVoucherType)
            {
                seqList.Add(_viewModel._data.VoucherTypeSequence);
            }
            if (_viewModel._data.IncludeSalesorPurchaseAccount)
            {
                seqList.Add(_viewModel._data.SalesorPurchaseAccountSequence);
            }
            if (_viewModel._data.IncludeClass)
            {
                seqList.Add(_viewModel._data.ClassSequence);
            }
            int Sequence = 0;
            if (seqList.Count() > 0)
            {
                Sequence = seqList.Count();
            }
            // With an empty list, Sequence stays 0 and the method returns -1.
            return Sequence - 1;
        }

        /// <summary>
        /// Sequnece which is Always count Basis Order with Sequence Number
        /// Default -1#...
        /// Try Examples
        /// </summary>
        private bool SequenceAdjustment()
        {
            //-------Numbers From DataBinding
            int DVSSeq = 0;
            // Each empty sequence string is read as 0, so a cleared part still adds 0 to the sum
            // if its Include flag is set.
            if (!string.IsNullOrEmpty(_viewModel._data.DefaultVoucherSeriesSequence))
            {
                DVSSeq = Convert.ToInt32(_viewModel._data.DefaultVoucherSeriesSequence);
            }
            int UserSeq = 0;
            if (!string.IsNullOrEmpty(_viewModel._data.UserSequence))
            {
                UserSeq = Convert.ToInt32(_viewModel._data.UserSequence);
            }
            int DateSeq = 0;
            if (!string.IsNullOrEmpty(_viewModel._data.DateSequence))
            {
                DateSeq = Convert.ToInt32(_viewModel._data.DateSequence);
            }
            int BranchSeq = 0;
            if (!string.IsNullOrEmpty(_viewModel._data.BranchSequence))
            {
                BranchSeq = Convert.ToInt32(_viewModel._data.BranchSequence);
            }
            int PSeq = 0;
            if (!string.IsNullOrEmpty(_viewModel._data.PartyOrAccountSequence))
            {
                PSeq = Convert.ToInt32(_viewModel._data.PartyOrAccountSequence);
            }
            int ESeq = 0;
            if (!string.IsNullOrEmpty(_viewModel._data.ExecutiveSequence))
            {
                ESeq = Convert.ToInt32(_viewModel._data.ExecutiveSequence);
            }
            int VSeq = 0;
            if (!string.IsNullOrEmpty(_viewModel._data.VoucherTypeSequence))
            {
                VSeq = Convert.ToInt32(_viewModel._data.VoucherTypeSequence);
            }
            int SPAcSeq = 0;
            if (!string.IsNullOrEmpty(_viewModel._data.SalesorPurchaseAccountSequence))
            {
                SPAcSeq = Convert.ToInt32(_viewModel._data.SalesorPurchaseAccountSequence);
            }
            int ClassSeq = 0;
            if (!string.IsNullOrEmpty(_viewModel._data.ClassSequence))
            {
                ClassSeq = Convert.ToInt32(_viewModel._data.ClassSequence);
            }

            // Only included parts enter the list, in a fixed order. The list's count and sum drive
            // the gap test below.
            List<int> SeqList = new List<int>();
            if (_viewModel._data.IncludeDefaultVoucherSeries)
            {
                SeqList.Add(DVSSeq);
            }
            if (_viewModel._data.IncludeUser)
            {
                SeqList.Add(UserSeq);
            }
            if (_viewModel._data.IncludeDate)
            {
                SeqList.Add(DateSeq);
            }
            if (_viewModel._data.IncludeBranch)
            {
                SeqList.Add(BranchSeq);
            }
            if (_viewModel._data.IncludePartyOrAccount)
            {
                SeqList.Add(PSeq);
            }
            if (_viewModel._data.IncludeExecutive)
            {
                SeqList.Add(ESeq);
            }
            if (_viewModel._data.IncludeVoucherType)
            {
                SeqList.Add(VSeq);
            }
            if (_viewModel._data.IncludeSalesorPurchaseAccount)
            {
                SeqList.Add(SPAcSeq);
            }
            if (_viewModel._data.IncludeClass)
            {
                SeqList.Add(ClassSeq);
            }
            //Count of the selecteds
            int seqCount = (SeqList.Count()) + 1;
            //Total of the Ordered Sequence Numbers Numbers
            int maxSum = seqCount * (seqCount + 1) / 2;
            int sumCount = SeqList.Sum();
            // seqCount is one more than the number of included parts, maxSum is 1+2+…+seqCount,
            // and dif is how far the actual sum falls short of that. For example, after removing
            // sequence 2 from 1, 2 and 3, the remaining sequences are 1 and 3: seqCount 3, maxSum
            // 6, sum 4, dif 2. Only the part numbered 3 is above 2, so it moves to item 2. With 1
            // and 2 remaining, dif is 3 and nothing moves.
            int dif = maxSum - sumCount;

            //To do comparision with 0 to flag
            if (dif > 0)
            {
                // Any included part whose number is above dif gets SelectedItem set to its number
                // minus one. The move is by item value, not index, so it takes effect only when
                // SequenceList holds a matching value.
                if (_viewModel._data.IncludeDefaultVoucherSeries && DVSSeq > dif)
                {
                    comboDVSSequence.SelectedItem = DVSSeq - 1;
                }

                if (_viewModel._data.IncludeUser && UserSeq > dif)
                {
                    comboUserSequence.SelectedItem = UserSeq - 1;
                }

                if (_viewModel._data.IncludeDate && DateSeq > dif)
                {
                    comboDateSequence.SelectedItem = DateSeq - 1;
                }

                if (_viewModel._data.IncludeBranch && BranchSeq > dif)
                {
                    comboBranchSequence.SelectedItem = BranchSeq - 1;
                }

                if (_viewModel._data.IncludePartyOrAccount && PSeq > dif)
                {
                    comboPartyAcSequence.SelectedItem = PSeq - 1;
                }

                if (_viewModel._data.IncludeExecutive && ESeq > dif)
                {
                    comboExecutiveSequence.SelectedItem = ESeq - 1;
                }

                if (_viewModel._data.IncludeVoucherType && VSeq > dif)
                {
                    comboVoucherTypeSequence.SelectedItem = VSeq - 1;
                }

                if (_viewModel._data.IncludeSalesorPurchaseAccount && SPAcSeq > dif)
                {
                    comboSalesAcSequence.SelectedItem = SPAcSeq - 1;
                }
            }
            return true;
        }

        /// <summary>
        /// User Settings In CheckBox
        /// </summary>
        private void cbUser_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as the other parts: a checked user part gets a sequence from the count
            // of included parts and the first separator; an unchecked one is cleared and the
            // remaining parts are renumbered.
            txtDisplayVNo.Text = string.Empty;
            if (cbUser.IsChecked.Value)
            {
                spUser.IsEnabled = true;
                comboUserSequence.SelectedIndex = SequenceAssigned();
                comboUserSeparator.SelectedIndex = 0;
            }
            else
            {
                spUser.IsEnabled = false;
                _viewModel._data.UserSequence = string.Empty;
                _viewModel._data.UserSeparator = string.Empty;
                comboUserSequence.SelectedIndex = -1;
                comboUserSeparator.SelectedIndex = -1;
                SequenceAdjustment();
            }
        }

        /// <summary>
        /// For Default Voucher Series Selection Operations
        /// </summary>
        private void cbDefaultVS_Click(object sender, RoutedEventArgs e)
        {
            // Switches to default mode: unchecks advanced mode, disables every advanced control,
            // and re-enables the default series and number panels before loading values.
            cbAdvanceVS.IsChecked = false;
            OptionSettingsBeforeIsChecked();
            spVN.IsEnabled = true;
            spVS.IsEnabled = true;

            // A stored row with a positive DefaultVS supplies the saved series and number. A row
            // without a DefaultVS attribute, or an empty reply, falls back to DefaultVSHelper with
            // number "1".
            XElement xIn = _viewModel.GetFilterXElementToRetriveTheVSConfig();
            string rXml = dch.GetResultFromDataBase(OldSPNames.ERP_DATA_ITGRID_SP_PROC_QUERYMODE.ToString(), xIn, OldTransTypes.GetVoucherSeries.ToString());
            if (!string.IsNullOrEmpty(rXml))
            {
                foreach (XElement xElement in XElement.Parse(rXml).Elements())
                {
                    foreach (XElement xElementChild in xElement.Elements())
                    {
                        if (xElementChild.Attribute("DefaultVS") != null)
                        {
                            // A stored DefaultVS of zero or less leaves VS and VN unchanged.
                            if (Convert.ToInt32(xElementChild.Attribute("DefaultVS").Value) > 0)
                            {
                                _viewModel._defaultData.VS = xElementChild.Attribute("DefaultVoucherSeries").Value;
                                _viewModel._defaultData.VN = xElementChild.Attribute("VoucherNo").Value;
                            }
                        }
                        else
                        {
                            GetDefaultVoucherSeriesForDefaultVoucherConfiguration();
                        }
                    }
                }
            }
            else
            {
                GetDefaultVoucherSeriesForDefaultVoucherConfiguration();
            }

            // After the values load, every advanced part is unchecked, disabled and cleared, so a
            // later advanced save cannot carry parts left over from before.
            UserCheckBoxDeselected();
            DefaultVSCheckBoxDeselected();
            DateCheckBoxDeselected();
            BranchCheckBoxDeselected();
            PartyAcCheckBoxDeselected();
            ExecutiveCheckBoxDeselected();
            VoucherTypeCheckBoxDeselected();
            SalesAcCheckBoxDeselected();
            // Runs after the parts are cleared, so their sequences are read as 0.
            SequenceAdjustment();
        }

        /// <summary>
        /// 1-UserCheckBox Selection And Deselection Settings
        /// </summary>
        private void UserCheckBoxDeselected()
        {
            // Unchecks, disables and clears the user part. Unlike unchecking it in cbUser_Click,
            // this also disables the checkbox itself and does not renumber the other parts. The
            // helpers below follow the same pattern for their own parts.
            cbUser.IsChecked = false;
            cbUser.IsEnabled = false;
            spUser.IsEnabled = false;
            _viewModel._data.UserSequence = string.Empty;
            _viewModel._data.UserSeparator = string.Empty;
            comboUserSequence.SelectedIndex = -1;
            comboUserSeparator.SelectedIndex = -1;
        }

        /// <summary>
        /// 2-DefaultVoucherSeriesSeries CheckBox Selection And Deselection Settings
        /// </summary>
        private void DefaultVSCheckBoxDeselected()
        {
            // The default-series helper also empties the stored series text and number, because
            // those come from a lookup that is only valid while the part is included.
            cbDeVoucherSeries.IsChecked = false;
            cbDeVoucherSeries.IsEnabled = false;
            spDVS.IsEnabled = false;
            _viewModel._data.DefaultVoucherSeriesSequence = string.Empty;
            _viewModel._data.DefaultVoucherSeriesSeparator = string.Empty;
            _viewModel._data.DefaultVoucherSeriesText = string.Empty;
            _viewModel._data.DefaultVoucherSeriesNo = string.Empty;
            comboDVSSequence.SelectedIndex = -1;
            comboDVSSeparator.SelectedIndex = -1;
        }

        /// <summary>
        /// (3)Executive CheckBox Selection And Deselection Settings
        /// </summary>
        private void ExecutiveCheckBoxDeselected()
        {
            // Clears the executive part's separator and sequence in both the view model and its
            // combos.
            cbExecutive.IsChecked = false;
            cbExecutive.IsEnabled = false;
            spExecutive.IsEnabled = false;
            _viewModel._data.ExecutiveSeparator = string.Empty;
            _viewModel._data.ExecutiveSequence = string.Empty;
            comboExecutiveSeparator.SelectedIndex = -1;
            comboExecutiveSequence.SelectedIndex = -1;
        }

        /// <summary>
        /// (4)Class CheckBox Selection And Deselection Settings
        /// </summary>
        private void ClassCheckBoxDeselected()
        {
        }

        /// <summary>
        /// (5)SalesAc CheckBox Selection And Deselection Settings
        /// </summary>
        private void SalesAcCheckBoxDeselected()
        {
            // Clears the sales/purchase account part the same way as the others.
            cbSalesAc.IsChecked = false;
            cbSalesAc.IsEnabled = false;
            spSalesAc.IsEnabled = false;
            _viewModel._data.SalesorPurchaseAccountSeparator = string.Empty;
            _viewModel._data.SalesorPurchaseAccountSequence = string.Empty;
            comboSalesAcSeparator.SelectedIndex = -1;
            comboSalesAcSequence.SelectedIndex = -1;
        }

        /// <summary>
        /// (6)VoucherType CheckBox Selection And Deselection Settings
        /// </summary>
        private void VoucherTypeCheckBoxDeselected()
        {
            // Clears the voucher type part's values and selections.
            cbVoucherType.IsChecked = false;
            cbVoucherType.IsEnabled = false;
            spVoucherType.IsEnabled = false;
            _viewModel._data.VoucherTypeSeparator = string.Empty;
            _viewModel._data.VoucherTypeSequence = string.Empty;
            comboVoucherTypeSeparator.SelectedIndex = -1;
            comboVoucherTypeSequence.SelectedIndex = -1;
        }

        /// <summary>
        /// (7)PartyAc CheckBox Selection And Deselection Settings
        /// </summary>
        private void PartyAcCheckBoxDeselected()
        {
            // Clears the party/account part's values and selections.
            cbPartyAc.IsChecked = false;
            cbPartyAc.IsEnabled = false;
            spPartyAc.IsEnabled = false;
            _viewModel._data.PartyOrAccountSequence = string.Empty;
            _viewModel._data.PartyOrAccountSeparator = string.Empty;
            comboPartyAcSeparator.SelectedIndex = -1;
            comboPartyAcSequence.SelectedIndex = -1;
        }

        /// <summary>
        /// (8)Branch CheckBox Selection And Deselection Settings
        /// </summary>
        private void BranchCheckBoxDeselected()
        {
            // Clears the branch part's values and selections.
            cbBranch.IsChecked = false;
            cbBranch.IsEnabled = false;
            spBranch.IsEnabled = false;
            _viewModel._data.BranchSequence = string.Empty;
            _viewModel._data.BranchSeparator = string.Empty;
            comboBranchSequence.SelectedIndex = -1;
            comboBranchSeparator.SelectedIndex = -1;
        }

        /// <summary>
        /// (9)Date CheckBox Selection And Deselection Settings
        /// </summary>
        private void DateCheckBoxDeselected()
        {
            // The date part also clears its format, so a later re-check starts again from the
            // format index set in cbDate_Click.
            cbDate.IsChecked = false;
            cbDate.IsEnabled = false;
            spDate.IsEnabled = false;
            _viewModel._data.DateSequence = string.Empty;
            _viewModel._data.DateSeparator = string.Empty;
            _viewModel._data.DateFormat = string.Empty;
            comboDateSequence.SelectedIndex = -1;
            comboDateSeparator.SelectedIndex = -1;
            comboDateFormat.SelectedIndex = -1;
        }

        /// <summary>
        /// Voucher Series and Number allocation for Default voucher Configuration(GetCall)
        /// </summary>
        private void GetDefaultVoucherSeriesForDefaultVoucherConfiguration()
        {
            DefaultVSHelper dvs = new DefaultVSHelper();
            // Also checks cbDefaultVS, so the default-mode checkbox matches the values loaded
            // here, whichever path called it.
            cbDefaultVS.IsChecked = true;
            LandevelMenuItemData transcactionData = comboTransactions.SelectedItem as LandevelMenuItemData;
            string getDefaultVoucherSeries = string.Empty;
            if (transcactionData != null)
            {
                getDefaultVoucherSeries = dvs.GetDefaultVoucherSeries(transcactionData.MenuItemId);
            }
            // Unlike ApplyingDefaultVoucherSeriesAndNo, this writes into _defaultData, so the
            // default grid's bindings show the values. With no transaction selected, the series is
            // empty and the number is "1".
            _viewModel._defaultData.VS = getDefaultVoucherSeries;
            _viewModel._defaultData.VN = "1";
        }

        /// <summary>
        /// [Creator Func]---Advanced Voucher Series Checking Based On Control Its Operation Starts further....
        /// </summary>
        private void cbAdvanceVS_Click(object sender, RoutedEventArgs e)
        {
            // Entering advanced mode unchecks default mode, locks and empties the default series
            // and number, and enables each part's checkbox. The panels stay disabled until each
            // part is checked on its own.
            cbDefaultVS.IsChecked = false;
            spVN.IsEnabled = false;
            spVS.IsEnabled = false;
            _viewModel._defaultData.VN = string.Empty;
            _viewModel._defaultData.VS = string.Empty;
            cbDeVoucherSeries.IsEnabled = true;
            cbUser.IsEnabled = true;
            cbDate.IsEnabled = true;
            cbBranch.IsEnabled = true;
            cbPartyAc.IsEnabled = true;
            cbExecutive.IsEnabled = true;
            cbVoucherType.IsEnabled = true;
            cbSalesAc.IsEnabled = true;
        }

        /// <summary>
        /// ExecutiveSettings on CheckBox 
        /// For Transaction wise
        /// </summary>
        private void cbExecutive_Click(object sender, RoutedEventArgs e)
        {
            // Checking the executive part assigns it the next sequence and the first separator.
            // Unchecking clears it and renumbers the parts after it.
            txtDisplayVNo.Text = string.Empty;
            if (cbExecutive.IsChecked.Value)
            {
                spExecutive.IsEnabled = true;
                comboExecutiveSequence.SelectedIndex = SequenceAssigned();
                comboExecutiveSeparator.SelectedIndex = 0;
            }
            else
            {
                spExecutive.IsEnabled = false;
                _viewModel._data.ExecutiveSequence = string.Empty;
                _viewModel._data.ExecutiveSeparator = string.Empty;
                comboExecutiveSequence.SelectedIndex = -1;
                comboExecutiveSeparator.SelectedIndex = -1;
                SequenceAdjustment();
            }
        }

        /// <summary>
        /// VoucherType on CheckBox 
        /// SMTransactions wise
        /// </summary>
        private void cbVoucherType_Click(object sender, RoutedEventArgs e)
        {
            // Same check and uncheck handling for the voucher type part.
            txtDisplayVNo.Text = string.Empty;
            if (cbVoucherType.IsChecked.Value)
            {
                spVoucherType.IsEnabled = true;
                comboVoucherTypeSequence.SelectedIndex = SequenceAssigned();
                comboVoucherTypeSeparator.SelectedIndex = 0;
            }
            else
            {
                spVoucherType.IsEnabled = false;
                _viewModel._data.VoucherTypeSequence = string.Empty;
                _viewModel._data.VoucherTypeSeparator = string.Empty;
                comboVoucherTypeSequence.SelectedIndex = -1;
                comboVoucherTypeSeparator.SelectedIndex = -1;
                SequenceAdjustment();
            }
        }

        /// <summary>
        /// SalesorPurchaseAc CheckBox 
        /// For Which transactions
        /// </summary>
        private void cbSalesAc_Click(object sender, RoutedEventArgs e)
        {
            // Same check and uncheck handling for the sales/purchase account part.
            txtDisplayVNo.Text = string.Empty;
            if (cbSalesAc.IsChecked.Value)
            {
                spSalesAc.IsEnabled = true;
                comboSalesAcSequence.SelectedIndex = SequenceAssigned();
                comboSalesAcSeparator.SelectedIndex = 0;
            }
            else
            {
                spSalesAc.IsEnabled = false;
                _viewModel._data.SalesorPurchaseAccountSequence = string.Empty;
                _viewModel._data.SalesorPurchaseAccountSeparator = string.Empty;
                comboSalesAcSequence.SelectedIndex = -1;
                comboSalesAcSeparator.SelectedIndex = -1;
                SequenceAdjustment();
            }
        }

        /// <summary>
        /// For Default Settings
        /// </summary>
        private void VoucherSeriesDefaultTextValues()
        {
            // Includes the default series as the first part in the order (index 0) with the first
            // separator.
            spDVS.IsEnabled = true;
            cbDeVoucherSeries.IsChecked = true;
            comboDVSSequence.SelectedIndex = 0;//Default
            comboDVSSeparator.SelectedIndex = 0;

            // The series text is taken from DefaultVSHelper for the selected transaction and
            // written straight into the text box. It stays empty when no transaction is selected.
            DefaultVSHelper dvs = new DefaultVSHelper();
            LandevelMenuItemData transcactionData = comboTransactions.SelectedItem as LandevelMenuItemData;
            string getDefaultVoucherSeries = string.Empty;
            if (transcactionData != null)
            {
                getDefaultVoucherSeries = dvs.GetDefaultVoucherSeries(transcactionData.MenuItemId);
            }
            txtDeVoucherSeries.Text = getDefaultVoucherSeries;
        }

        /// <summary>
        /// FORVC With Selcteds SeqenceNo/Voucher/Separators/
        /// </summary>
        private void WhenGetSelectionChangedSeqSepFormConfiguration()
        {
            //1--User
            if (_viewModel._data.IncludeUser)
            {
                // Runs after a stored advanced row has been copied into the view model. Included
                // parts keep their loaded sequence and separator and get their panels enabled.
                // Parts that are not included have their leftover values and combo selections
                // cleared.
                spUser.IsEnabled = true;
            }
            else
            {
                spUser.IsEnabled = false;
                _viewModel._data.UserSequence = string.Empty;
                _viewModel._data.UserSeparator = string.Empty;
                comboUserSequence.SelectedIndex = -1;
                comboUserSeparator.SelectedIndex = -1;
            }

            //2--DefaultVoucherSeries
            if (_viewModel._data.IncludeDefaultVoucherSeries)
            {
                spDVS.IsEnabled = true;
            }
            else
            {
                // The default-series part keeps its loaded text and number here; only its sequence
                // and separator are cleared when it is not included.
                spDVS.IsEnabled = false;
                _viewModel._data.DefaultVoucherSeriesSequence = string.Empty;
                _viewModel._data.DefaultVoucherSeriesSeparator = string.Empty;
                comboDVSSequence.SelectedIndex = -1;
                comboDVSSeparator.SelectedIndex = -1;
            }

            //3--Date
            if (_viewModel._data.IncludeDate)
            {
                spDate.IsEnabled = true;
            }
            else
            {
                // A date part that is not included also loses its format, matching
                // DateCheckBoxDeselected.
                spDate.IsEnabled = false;
                _viewModel._data.DateSeparator = string.Empty;
                _viewModel._data.DateSequence = string.Empty;
                _viewModel._data.DateFormat = string.Empty;
                comboDateSeparator.SelectedIndex = -1;
                comboDateSequence.SelectedIndex = -1;
                comboDateFormat.SelectedIndex = -1;
            }

            //4--Branch
            if (_viewModel._data.IncludeBranch)
            {
                spBranch.IsEnabled = true;
            }
            else
            {
                // The branch part clears separator and sequence when not included.
                spBranch.IsEnabled = false;
                _viewModel._data.BranchSeparator = string.Empty;
                _viewModel._data.BranchSequence = string.Empty;
                comboBranchSeparator.SelectedIndex = -1;
                comboBranchSequence.SelectedIndex = -1;
            }

            //5--PartyAc
            if (_viewModel._data.IncludePartyOrAccount)
            {
                spPartyAc.IsEnabled = true;
            }
            else
            {
                // The party/account part clears the same way.
                spPartyAc.IsEnabled = false;
                _viewModel._data.PartyOrAccountSeparator = string.Empty;
                _viewModel._data.PartyOrAccountSequence = string.Empty;
                comboPartyAcSeparator.SelectedIndex = -1;
                comboPartyAcSequence.SelectedIndex = -1;
            }

            //6--Exetuive
            if (_viewModel._data.IncludeExecutive)
            {
                spExecutive.IsEnabled = true;
            }
            else
            {
                // The executive part clears the same way.
                spExecutive.IsEnabled = false;
                _viewModel._data.ExecutiveSeparator = string.Empty;
                _viewModel._data.ExecutiveSequence = string.Empty;
                comboExecutiveSeparator.SelectedIndex = -1;
                comboExecutiveSequence.SelectedIndex = -1;
            }

            //7--VoucherType
            if (_viewModel._data.IncludeVoucherType)
            {
                spVoucherType.IsEnabled = true;
            }
            else
            {
                // The voucher type part clears the same way.
                spVoucherType.IsEnabled = false;
                _viewModel._data.VoucherTypeSeparator = string.Empty;
                _viewModel._data.VoucherTypeSequence = string.Empty;
                comboVoucherTypeSeparator.SelectedIndex = -1;
                comboVoucherTypeSequence.SelectedIndex = -1;
            }

            //8--SalesAC
            if (_viewModel._data.IncludeSalesorPurchaseAccount)
            {
                spSalesAc.IsEnabled = true;
            }
            else
            {
                // The sales/purchase account part clears the same way.
                spSalesAc.IsEnabled = false;
                _viewModel._data.SalesorPurchaseAccountSeparator = string.Empty;
                _viewModel._data.SalesorPurchaseAccountSequence = string.Empty;
                comboSalesAcSeparator.SelectedIndex = -1;
                comboSalesAcSequence.SelectedIndex = -1;
            }
        }

        #endregion
    }
}
