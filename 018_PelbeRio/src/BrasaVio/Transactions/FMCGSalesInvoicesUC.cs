/*
 * Drives an FMCG sales-transaction entry screen built on FusilBaseTrans, where header and body
 * values are kept in dictionaries inside _configData. The constructor builds _configData from the
 * FMCG column set and the user's role configuration, gathers the screen functionality list and
 * draws the window. Event overrides for buttons, combo boxes, check boxes and focus changes change
 * those values and then rerun the bill calculations, mostly ending with CalculateBVBfrRoundoff,
 * CalculateBV and AssignCashCardValues in that order. Saving and printing follow one of three
 * paths (e-invoice, e-waybill or plain), and each one runs ValidTransaction before it sends the
 * transaction query together with a stock update query. Edit, delete, cancel, update and import
 * reuse the same _configData and screenFunctionalityList.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using BrasaVio.Schemes;
using BrasaVio.Transactions.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Import;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.ShortcutsHelper;
using FI_TransDesigner.TransData;
using FI_URALib;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BrasaVio.Transactions
{
    public class FMCGSalesInvoicesUC : FusilBaseTrans
    {
        #region Declarations
        public FusilTransValidationHelper _valHel;
        /// <summary>
        /// Filled once in the constructor and then handed to validation, query building, edit,
        /// delete and cancel, so each of them sees the same functionality rows.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;
        /// <summary>
        /// Calculation helper used by nearly every handler; after a value changes, handlers call
        /// CalculateBVBfrRoundoff, then CalculateBV, then AssignCashCardValues, in that order.
        /// </summary>
        public FMCGCalculationHelper _fmcgCalHelper;
        private FusilTransDesigner _dh;
        internal FTransViewModel _viewModel;
        FMCGTransHelper _fmcgh;
        public MSGHelper _msgh;
        readonly FusilTransProcess _oth;
        /// <summary>
        /// Holds the e-waybill values for the open transaction. It is replaced by
        /// EWaybillDefaultValuesFilling when the account or the IsEWaybill box changes, and reset
        /// to an empty dictionary after a successful e-invoice or e-waybill save or print.
        /// </summary>
        public Dictionary<string, object> _eWaybillDict;
        public FusilTransHelper _fth;
        EInvoiceHelper _einHelper;
        public FIDevExpHelper _dexph;
        FMCGCurrentStockHelper _fmcgcsh;
        /// <summary>
        /// GroupValue of the AccountId header column, captured when the screen loads, so
        /// TextBoxPreviewKeyDown can restore it when no customer area is chosen.
        /// </summary>
        string configdefaultGroupValues = string.Empty;
        #endregion
        /// <summary>
        /// Builds the configuration and the window in a fixed order: column set, role
        /// configuration, functionality list, design, then the branch and branch preferences.
        /// Anything that reads _configData has to come after the two configuration steps.
        /// </summary>
        public FMCGSalesInvoicesUC(FusilMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            _valHel = new FusilTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new FusilTransDesigner(this);
            // _configData starts as an empty FTransFeaturesData and is replaced twice: first by
            // the FMCG column set, then by that set with the role configuration of the logged-in
            // user applied on top.
            _configData = new FTransFeaturesData(0);
            _configData = new FMCGScreenConfigData().GetTransactionColumns(fmData, _configData, this);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData, LoginUserSession._userConfigRoleId, _configData);
            screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            // Design-level functionality comes from FMCGSIDesign only for non-user transactions.
            // For a user transaction the list starts empty and holds only what the configuration
            // supplies.
            if (!fmData.UserTransaction)
            {
                FMCGSIDesign FMCGsi = new FMCGSIDesign(this, fmData);
                screenFunctionalityList = FMCGsi.Functionality(_configData);
            }
            // The configuration's own functionality rows are appended after the design rows, so
            // both sources end up in one list; a null list from the configuration adds nothing.
            if(_configData.screenFunctionalityList != null)
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            // Design sets Content from the current _configData, so it runs after the configuration
            // steps above and before the branch id and branch preferences are applied.
            Design();
            _oth.SetBranchId(_configData._headerData);
            // KeyboardNavigationMode.None stops the Tab key from moving focus through the tab
            // control's own elements.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
            SetBranchPreferences();
        }
        /// <summary>
        /// Runs the framework loading step with the edit transaction id and viewClicked, then the
        /// base handler, then puts focus on the first header control.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            FusilTransProcess _othp = _oth;
            _othp.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
            base.BaseTransaction_Loaded(sender, e);
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData, FTabs.HeaderTab.ToString());
            // The AccountId column's GroupValue is captured only after loading completes; if no
            // such column is configured, configdefaultGroupValues stays an empty string.
            TransColumnPropertiesData HeaderTextBoxColumnData = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(FCols.AccountId.ToString())).FirstOrDefault();
            if (HeaderTextBoxColumnData != null)
            {
                configdefaultGroupValues = HeaderTextBoxColumnData.GroupValue;             
            }
        }
        #region -------------------SetBranchPreferences--------------------

        /// <summary>
        /// Reads the output preferences of the current branch and, when at least one row comes
        /// back, puts its AccountId and AccountIdName into the header through
        /// CheckHeaderValueAndAssign. The tax class is then set from that account's state. A null
        /// or empty table leaves the header as it is. Called from the constructor, on BranchId
        /// focus loss, after a save clears the screen, and after an import redesign.
        /// </summary>
        void SetBranchPreferences()
        {
            FusilTransProcess _fp = _oth;
            DataTable unitpreferences = _fp.SetBranchPreferencesForOutputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
            // Only the first row of the preferences table is used; any further rows are ignored.
            if (unitpreferences != null && unitpreferences.Rows.Count > 0)
            {
                _fp.CheckHeaderValueAndAssign(FCols.AccountId.ToString(), unitpreferences.Rows[0]["AccountId"].ToString(), unitpreferences.Rows[0]["AccountIdName"].ToString(), _configData._headerData);
                _viewModel.AssignTaxclassAsperAccountState(_configData._headerData);
            }
        }
        #endregion        

        #region --------------------Design--------------------
        void Design()
        {
            this.Content = _dh.GetTransWindowWithInterface(_configData, FMData, this);
        }
        #endregion 

        #region --------------------CheckKeepRowEditEndData-----------------------
        /// <summary>
        /// The designer's row validation runs first. Only if it passes does
        /// CaseAndPieceQtyValidation run, and that check covers every body row, not just the row
        /// being committed. Its message then replaces errorMsg.
        /// </summary>
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            bool validData = _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
            if (validData)
            {
                string msg = string.Empty;
                // CaseAndPieceQtyValidation returns false with an empty message when the body has
                // no rows, so in that case the row end is rejected with an empty errorMsg.
                if (!CaseAndPieceQtyValidation(out msg))
                {
                    errorMsg = msg;
                    validData = false;
                }
                else
                {
                    validData = true;
                }
            }
            return validData;
        }
        #endregion
        #region --------------DataGridRowEdindEnding--------------------
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            return _dh.NewRowData(bfd);
        }
        #endregion
        #region -------------MenuItemClick---------------
        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }
        /// <summary>
        /// Matches on the exact header text of the context menu item. Only "Delete" returns row
        /// data (the row removed by RowDeleteProcess); every other path returns null.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem mItem = sender as CustomMenuItem;
                if (mItem != null)
                {
                    // After a row is removed, the bill is recalculated so the header totals and
                    // the cash/card split no longer include that row.
                    if (mItem.Header.Equals("Delete"))
                    {
                        FTransDynamicData rowData = _dh.RowDeleteProcess(mItem, _configData, this, false);

                        #region FMCG Changes
                        // The body descriptor is looked up from the menu item's address after the
                        // delete, so the recalculation reads the grid without the removed row.
                        BFD bfd = _fdh.GetBFD(mItem.address, _configData);
                        _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _fmcgCalHelper.CalculateBV(_configData);
                        _fmcgCalHelper.AssignCashCardValues(_configData);
                        #endregion

                        return rowData;
                    }
                    else if (mItem.Header.Equals("Delete Invalid Rows"))
                    {
                        // Removes every body row that fails validation, then reruns the bill
                        // calculations the same way a single delete does.
                        BFD bfd = _fdh.GetBFD(mItem.address, _configData);
                        _valHel.BodyInvalidRowsDeleteProcess(bfd, _configData);

                        #region FMCG Changes
                        _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _fmcgCalHelper.CalculateBV(_configData);
                        _fmcgCalHelper.AssignCashCardValues(_configData);

                        #endregion
                    }

                    else if (mItem.Header.Equals("Insert"))
                    {
                        RowInsertProcess();
                    }
                }
            }
            return null;
        }

        private void RowInsertProcess()
        {
        }
        #endregion

        #region ---------------ComboBox Events---------------------
        /// <summary>
        /// Header columns are recognised by an address that starts with "H". A change of BinId
        /// clears the barcode-type products already in the body. The base handler always runs
        /// afterwards.
        /// </summary>
        public override int ComboBoxSelectionChangedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    BFD _bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    if (columnData.ColumnName == FMCGCols.BinId.ToString())
                    {
                        _dexph.ClearBodyBarcodeTypeProducts(_bfd, _configData);
                    }
                }
            }
            return base.ComboBoxSelectionChangedProcess(sender, columnData, rowData);
        }
        #endregion
        #region -------------TextBox Events----------------
        /// <summary>
        /// Runs on each key press in a header text box. For AccountId it first sets the column's
        /// GroupValue, then sets the tax class from the account's state, so the base handler sees
        /// both.
        /// </summary>
        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    if (columnData.ColumnName == FCols.AccountId.ToString())
                    {
                        // A positive AccountAreaId becomes the GroupValue; for example, area id 15
                        // gives "15". An id of 0 or less restores the default captured on load.
                        long accountAreaId = _configData._headerData.GetCMDTValue(FMCGCols.AccountAreaId.ToString()).Id;
                        if (accountAreaId > 0)
                        {
                            columnData.GroupValue = accountAreaId.ToString();
                        }
                        else
                        {
                            columnData.GroupValue = configdefaultGroupValues;
                        }
                        _viewModel.AssignTaxclassAsperAccountState(_configData._headerData);
                    }
                }
            }
            return base.TextBoxPreviewKeyDown(sender, columnData, rowData, e);
        }
        #endregion

        #region ------------ComboBox Loaded-------------------
        /// <summary>
        /// Fills the item lists of three header combo boxes as they load: customer areas and
        /// product groups from the master groups by type id, and schemes for the current header.
        /// Any other column goes straight to the base handler.
        /// </summary>
        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    if (columnData.ColumnName == FMCGCols.AccountAreaId.ToString())
                    {
                        ComboBox cmbAcArea = sender as ComboBox;
                        if (cmbAcArea != null)
                        {
                            cmbAcArea.ItemsSource = _fmcgh.GetMstGroupsListByTypeId(Convert.ToInt32(MstTypeId.CustomerArea));
                        }
                    }

                    if (columnData.ColumnName == FMCGCols.ProductGroupId.ToString())
                    {
                        ComboBox cmbProdtGrp = sender as ComboBox;
                        if (cmbProdtGrp != null)
                        {
                            cmbProdtGrp.ItemsSource = _fmcgh.GetMstGroupsListByTypeId(Convert.ToInt32(MstTypeId.ProductGroup));
                        }
                    }

                    if (columnData.ColumnName == FMCGCols.SchemeName.ToString())
                    {
                        ComboBox cmbScheme = sender as ComboBox;
                        if (cmbScheme != null)
                        {
                            cmbScheme.ItemsSource = new ApplySchemesHelper().GetSchemesList(_configData._headerData);
                        }
                    }
                }
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }
        #endregion
        #region --------------Button Events------------------
        /// <summary>
        /// Handles button click events within the configuration data.
        /// </summary>
        /// <param name="sender">The UI control raising the event.</param>
        /// <param name="columnData">The column data representing the button.</param>
        /// <param name="rowData">The row data containing additional information.</param>
        /// <returns>Integer value indicating the result of the button click event.</returns>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                if (columnData.Address.StartsWith("H"))
                {
                    // Routes a header button by its column name. Names that do not match any case
                    // fall through to the base handler without other work.
                    switch (columnData.ColumnName)
                    {
                        case "ChargesDeductions":
                            ChargesDeductionsProcess();
                            break;
                        case "BillsAdjustment":
                            BAButtonProcess();
                            break;
                        case "Pay":
                            PaymentsProcess();
                            break;
                        case "DA":
                            DocumentAttachmentProcess();
                            break;
                        case "CS":
                            BtnCustomerSearch();
                            break;
                        case "CustomerCreation":
                            BtnCustomerCreation();
                            break;
                        case "PartyCreation":
                            // PartyCreationProcess returns a whole configuration, which replaces
                            // _configData for every later handler.
                            _configData = _fth.PartyCreationProcess(_configData);
                            break;
                        case "DiscPersFill":
                            DiscPercentageFillButtonProcess();
                            break;
                        case "DiscAmountFill":
                            DiscAmountFillButtonProcess();
                            break;
                        case "AddlDiscPersFill":
                            AddlDiscPercentageFillButtonProcess();
                            break;
                        case "AddlDiscAmountFill":
                            AddlDiscAmountFillButtonProcess();
                            break;
                        case "SplDiscPersFill":
                            SpecialDiscPercentageFillButtonProcess();
                            break;
                        case "SplDiscAmountFill":
                            SpecialDiscAmountFillButtonProcess();
                            break;
                        case "CopyVNoFill":
                            CopyVNoFillProcess();
                            break;
                        case "HSNSummary":
                            // Passing true here differs from the print and reprint paths, which
                            // build the HSN tax summary with false.
                            _fth.GetTaxSummaryDetailsByHSN(_configData, true);
                            break;
                        case "EWaybillDetails":
                            bool issave = false;
                            _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData, _configData._editTransDetails._ViewTransId, out issave);
                            break;
                        case "ApplySchemes":
                            // From the button the scheme helper is allowed to show its messages;
                            // the save and print paths call it with false after their own prompt.
                            ApplySchemesProcess(true);
                            break;
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Applies POS schemes only after a scheme name has been chosen in the header; with no
        /// name, a warning is shown and nothing is applied.
        /// </summary>
        private void ApplySchemesProcess(bool ShowMSG)
        {
            SchemeMasterUC sc = new SchemeMasterUC(_configData._headerData);
            if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FMCGCols.SchemeName.ToString())))
            {
                new ApplySchemesHelper().ApplyPOSSchemes(_configData, this, ShowMSG);
            }
            else
            {
                _msgh.MessageBox(MessageType.Warning, "Please Select Scheme Name.");
            }
        }

        /// <summary>
        /// Spreads the header SplDiscAmount over body rows as the scheme discount (SchDisc), sets
        /// each row's SchDiscRate through DiscRateCalculation, recalculates the row, then the
        /// summary and the bill. The header amount is reset to 0 afterwards. A null or empty body
        /// leaves everything, including the header amount, untouched.
        /// </summary>
        private void SpecialDiscAmountFillButtonProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);            
            ObservableCollection<FTransDynamicData> bodyDataSource = _dexph.GetBodyDataSource(bfd);
            if (bodyDataSource != null && bodyDataSource.Count > 0)
            {
                // For a single row, the rate base is Gross minus both Disc and AddlDisc. For
                // example, Gross 1000, Disc 100 and AddlDisc 50 give a base of 850, so a header
                // amount of 85 becomes SchDisc 85 with its rate from DiscRateCalculation(85, 850).
                // The multi-row branch uses Gross minus Disc only.
                var BToBPAmt = bodyDataSource[0].GetDecimalTValue(FCols.Disc.ToString()) + bodyDataSource[0].GetDecimalTValue(FCols.AddlDisc.ToString());
                decimal discAmt;
                
                // One row takes the whole header amount directly, with no proportional split.
                if(bodyDataSource.Count==1)
                
                {
                    discAmt = bodyDataSource[0].GetDecimalTValue(FMCGCols.Gross.ToString()) - BToBPAmt;
                    bodyDataSource[0].AssignKeyValue(FMCGCols.SchDisc.ToString(), _configData._headerData.GetDecimalTValue(FMCGCols.SplDiscAmount.ToString()));
                    decimal skDiscRAte = new FMCGTransHelper().DiscRateCalculation(bodyDataSource[0].GetDecimalTValue(FMCGCols.SchDisc.ToString()), discAmt);
                    bodyDataSource[0].AssignKeyValue(FMCGCols.SchDiscRate.ToString(), skDiscRAte);

                    _fmcgCalHelper.AccERPCalculations(bfd, bodyDataSource[0], _configData._headerData, false, true, false);
                }
                else
                {
                    // Spreads the header special discount over rows in proportion to each row's
                    // amount after the first discount. Example: Gross 600 and 400 with Disc 100
                    // and 0 gives a total of 900. A header amount of 90 then splits into 50
                    // (500/900) and 40 (400/900).
                    var totalAmountInBody = bodyDataSource.Sum(x => x.GetDecimalTValue(FMCGCols.Gross.ToString())) - bodyDataSource.Sum(x => x.GetDecimalTValue(FCols.Disc.ToString()));
                    // A zero total after discounts skips the split and so avoids dividing by zero.
                    // The summary, the bill values and the header reset below still run.
                    if (totalAmountInBody != 0)
                    {
                        for (int i = 0; i < bodyDataSource.Count; i++)
                        {
                            discAmt = bodyDataSource[i].GetDecimalTValue(FMCGCols.Gross.ToString()) - bodyDataSource[i].GetDecimalTValue(FCols.Disc.ToString());
                            bodyDataSource[i].AssignKeyValue(FMCGCols.SchDisc.ToString(), (discAmt / totalAmountInBody) * _configData._headerData.GetDecimalTValue(FMCGCols.SplDiscAmount.ToString()));
                            decimal deskRate = new FMCGTransHelper().DiscRateCalculation(bodyDataSource[i].GetDecimalTValue(FMCGCols.SchDisc.ToString()), discAmt);
                            bodyDataSource[i].AssignKeyValue(FMCGCols.SchDiscRate.ToString(), deskRate);

                            _fmcgCalHelper.AccERPCalculations(bfd, bodyDataSource[i], _configData._headerData, false, true, false);
                        }
                    }
                }
                // Runs once after all rows have been updated, so the summary and bill totals
                // include every new row discount.
                new FIDevExpHelper().UpdateBodySummaryData(bfd);
                _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                _fmcgCalHelper.CalculateBV(_configData);
                _fmcgCalHelper.AssignCashCardValues(_configData);
                // Clearing the header amount keeps a second press from spreading the same amount
                // again.
                _configData._headerData.AssignKeyValue(FMCGCols.SplDiscAmount.ToString(), 0m);
            }
        }

        /// <summary>
        /// Spreads the header AddlDiscAmount over rows as AddlDisc, in proportion to Gross minus
        /// Disc, and derives AddlDiscRate against that same base. For example, rows of Gross
        /// 500/Disc 0 and Gross 500/Disc 200 give a total of 800, so a header amount of 80 splits
        /// into 50 and 30.
        /// </summary>
        private void AddlDiscAmountFillButtonProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            ObservableCollection<FTransDynamicData> bodyDataSource = _dexph.GetBodyDataSource(bfd);
            if (bodyDataSource != null && bodyDataSource.Count > 0)
            {
                decimal discAmt, deskRate;
                // A single row takes the whole header amount, and its rate is measured against its
                // own Gross minus Disc.
                if (bodyDataSource.Count == 1)
                {
                    discAmt = bodyDataSource[0].GetDecimalTValue(FMCGCols.Gross.ToString()) - bodyDataSource[0].GetDecimalTValue(FCols.Disc.ToString());
                    bodyDataSource[0].AssignKeyValue(FCols.AddlDisc.ToString(), _configData._headerData.GetDecimalTValue(FCols.AddlDiscAmount.ToString()));
                    deskRate = new FMCGTransHelper().DiscRateCalculation(bodyDataSource[0].GetDecimalTValue(FCols.AddlDisc.ToString()), discAmt);
                    bodyDataSource[0].AssignKeyValue(FCols.AddlDiscRate.ToString(), deskRate);

                    _fmcgCalHelper.AccERPCalculations(bfd, bodyDataSource[0], _configData._headerData, false, true, false);
                }
                else
                {
                    // The total can be zero when every row's Disc equals its Gross; the split is
                    // then skipped, but totals are still recalculated and the header amount is
                    // still cleared.
                    var totalAmountInBody = bodyDataSource.Sum(x => x.GetDecimalTValue(FMCGCols.Gross.ToString())) - bodyDataSource.Sum(x => x.GetDecimalTValue(FCols.Disc.ToString()));
                    if (totalAmountInBody != 0)
                    {
                        for (int i = 0; i < bodyDataSource.Count; i++)
                        {
                            discAmt = bodyDataSource[i].GetDecimalTValue(FMCGCols.Gross.ToString()) - bodyDataSource[i].GetDecimalTValue(FCols.Disc.ToString());
                            bodyDataSource[i].AssignKeyValue(FCols.AddlDisc.ToString(), (discAmt / totalAmountInBody) * _configData._headerData.GetDecimalTValue(FCols.AddlDiscAmount.ToString()));
                            deskRate = new FMCGTransHelper().DiscRateCalculation(bodyDataSource[i].GetDecimalTValue(FCols.AddlDisc.ToString()), discAmt);
                            bodyDataSource[i].AssignKeyValue(FCols.AddlDiscRate.ToString(), deskRate);

                            _fmcgCalHelper.AccERPCalculations(bfd, bodyDataSource[i], _configData._headerData, false, true, false);
                        }
                    }
                }
                new FIDevExpHelper().UpdateBodySummaryData(bfd);
                _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                _fmcgCalHelper.CalculateBV(_configData);
                _fmcgCalHelper.AssignCashCardValues(_configData);
                // Reset after spreading so the header field does not keep an amount that is
                // already in the rows.
                _configData._headerData.AssignKeyValue(FCols.AddlDiscAmount.ToString(), 0m);
            }
        }

        /// <summary>
        /// Copies the header DiscPercentage into every row's DiscRate, recalculates each row, then
        /// the bill, and resets the header percentage to 0. Unlike the amount fills, it does not
        /// call UpdateBodySummaryData.
        /// </summary>
        private void DiscPercentageFillButtonProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            ObservableCollection<FTransDynamicData> bodyDataSource = _dexph.GetBodyDataSource(bfd);
            // Each row gets the same rate, so the discount amount in each row follows from that
            // row's own values when AccERPCalculations runs.
            for (int i = 0; i < bodyDataSource.Count(); i++)
            {
                bodyDataSource[i].AssignKeyValue(FCols.DiscRate.ToString(), _configData._headerData.GetDecimalTValue(FCols.DiscPercentage.ToString()));
                _fmcgCalHelper.AccERPCalculations(bfd, bodyDataSource[i], _configData._headerData, false, true, false);
            }
            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
            _fmcgCalHelper.CalculateBV(_configData);
            _fmcgCalHelper.AssignCashCardValues(_configData);
            // The header percentage is cleared even when the body has no rows.
            _configData._headerData.AssignKeyValue(FCols.DiscPercentage.ToString(), 0m);
        }

        /// <summary>
        /// Same flow as the plain percentage fill, but it writes the header AddlDiscPercentage into
        /// each row's AddlDiscRate.
        /// </summary>
        private void AddlDiscPercentageFillButtonProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            ObservableCollection<FTransDynamicData> bodyDataSource = _dexph.GetBodyDataSource(bfd);
            for (int i = 0; i < bodyDataSource.Count(); i++)
            {
                bodyDataSource[i].AssignKeyValue(FCols.AddlDiscRate.ToString(), _configData._headerData.GetDecimalTValue(FCols.AddlDiscPercentage.ToString()));
                _fmcgCalHelper.AccERPCalculations(bfd, bodyDataSource[i], _configData._headerData, false, true, false);
            }
            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
            _fmcgCalHelper.CalculateBV(_configData);
            _fmcgCalHelper.AssignCashCardValues(_configData);
            _configData._headerData.AssignKeyValue(FCols.AddlDiscPercentage.ToString(), 0m);
        }

        /// <summary>
        /// Same flow as the plain percentage fill, but it writes the header SplDiscPercentage into
        /// each row's SchDiscRate.
        /// </summary>
        private void SpecialDiscPercentageFillButtonProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            ObservableCollection<FTransDynamicData> bodyDataSource = _dexph.GetBodyDataSource(bfd);
            for (int i = 0; i < bodyDataSource.Count(); i++)
            {
                bodyDataSource[i].AssignKeyValue(FMCGCols.SchDiscRate.ToString(), _configData._headerData.GetDecimalTValue(FMCGCols.SplDiscPercentage.ToString()));
                _fmcgCalHelper.AccERPCalculations(bfd, bodyDataSource[i], _configData._headerData, false, true, false);
            }
            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
            _fmcgCalHelper.CalculateBV(_configData);
            _fmcgCalHelper.AssignCashCardValues(_configData);
            _configData._headerData.AssignKeyValue(FMCGCols.SplDiscPercentage.ToString(), 0m);
        }

        /// <summary>
        /// Spreads the header DiscAmount over rows as Disc, in proportion to Gross, and derives
        /// DiscRate from Disc against Gross. With one row, the whole amount goes to that row.
        /// </summary>
        private void DiscAmountFillButtonProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            ObservableCollection<FTransDynamicData> bodyDataSource = _dexph.GetBodyDataSource(bfd);
            if (bodyDataSource != null && bodyDataSource.Count > 0)
            {
                decimal deskRate;

                if (bodyDataSource.Count == 1)
                {                    
                    // For a single row with Gross 800 and a header amount of 40, Disc becomes 40
                    // and the rate is DiscRateCalculation(40, 800).
                    bodyDataSource[0].AssignKeyValue(FCols.Disc.ToString(), _configData._headerData.GetDecimalTValue(FCols.DiscAmount.ToString()));
                    deskRate = new FMCGTransHelper().DiscRateCalculation(bodyDataSource[0].GetDecimalTValue(FCols.Disc.ToString()), bodyDataSource[0].GetDecimalTValue(FMCGCols.Gross.ToString()));
                    bodyDataSource[0].AssignKeyValue(FCols.DiscRate.ToString(), deskRate);

                    _fmcgCalHelper.AccERPCalculations(bfd, bodyDataSource[0], _configData._headerData, false, true, false);
                }
                else
                {
                    // The plain discount is split by the row's Gross alone, since no
                    // earlier discount applies. Example: 300 and 700 with a header amount of 100
                    // give 30 and 70.
                    var totalAmountInBody = bodyDataSource.Sum(x => x.GetDecimalTValue(FMCGCols.Gross.ToString()));
                    // With a zero total Gross no split is made, and the row discounts stay as they
                    // were.
                    if (totalAmountInBody != 0)
                    {
                        for (int i = 0; i < bodyDataSource.Count; i++)
                        {
                            bodyDataSource[i].AssignKeyValue(FCols.Disc.ToString(), 
                                (bodyDataSource[i].GetDecimalTValue(FMCGCols.Gross.ToString()) / totalAmountInBody) * _configData._headerData.GetDecimalTValue(FCols.DiscAmount.ToString()));
                            deskRate = new FMCGTransHelper().DiscRateCalculation(bodyDataSource[i].GetDecimalTValue(FCols.Disc.ToString()), bodyDataSource[i].GetDecimalTValue(FMCGCols.Gross.ToString()));
                            bodyDataSource[i].AssignKeyValue(FCols.DiscRate.ToString(), deskRate);

                            _fmcgCalHelper.AccERPCalculations(bfd, bodyDataSource[i], _configData._headerData, false, true, false);
                        }
                    }
                }
                // The summary, the bill values and the header reset run once, after every row has
                // been updated.
                new FIDevExpHelper().UpdateBodySummaryData(bfd);
                _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                _fmcgCalHelper.CalculateBV(_configData);
                _fmcgCalHelper.AssignCashCardValues(_configData);
                _configData._headerData.AssignKeyValue(FCols.DiscAmount.ToString(), 0m);
            }
        }

        #region ------------------Document_Attachment----------------
        /// <summary>
        /// The attachment window is created with the header data and edit details. Nothing is
        /// called on it, and it is disposed when the using block ends.
        /// </summary>
        private void DocumentAttachmentProcess()
        {
            using (AccDocAttachmentUC ofrm = new AccDocAttachmentUC(_configData._headerData, _configData._editTransDetails))
            {
            }
        }

        #endregion
        #region ------------------Copy Voucher No.----------------
        /// <summary>
        /// Fills the screen from the voucher number typed in CopyVNo, then refreshes the party, its
        /// balance and its credit limit before recalculating the bill. CreditLimitProcess reads the
        /// AccountId that the copy has just placed in the header.
        /// </summary>
        private void CopyVNoFillProcess()
        {
            new FMCGCopyVoucherNoFillProcess().CopyVNoFillProcess(this, _configData._headerData.GetStringTValue(FCols.CopyVNo.ToString()), FMData, _configData);

            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);

            // Party details and balance are loaded before the credit limit, and all three are in
            // place before the bill values are recalculated.
            _fmcgh.GetPartyDetails(_configData);
            _fmcgh.GetPartyBalance(_configData);
            CreditLimitProcess();

            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
            _fmcgCalHelper.CalculateBV(_configData);
            _fmcgCalHelper.AssignCashCardValues(_configData);
        }
        #endregion

        #region Add CustomerWise Search Button Event
        /// <summary>
        /// The search window receives the header data; nothing is called on the instance, and it is
        /// disposed as the block ends.
        /// </summary>
        private void BtnCustomerSearch()
        {          
            using (FCustomerSearch cs = new FCustomerSearch(_configData._headerData))
            {
            }
        }
        private void BtnCustomerCreation()
        {
            // FirstOrDefault yields null when no CustomerId header column is configured, and that
            // null is passed to the creation window as it is.
            TransColumnPropertiesData columnData = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(FCols.CustomerId.ToString())).FirstOrDefault();
            using (FCustomerCreation cs = new FCustomerCreation(_configData._headerData, columnData, _configData))
            {
            }
        }

        #endregion
        #region CD Button Process
        /// <summary>
        /// Opens the charges/deductions window in mode 2 for sales return or credit note and in
        /// mode 1 for delivery challan, then recalculates the bill. Any other menu id opens
        /// nothing. PaymentsProcess and GetSubWindowsConfigData use the same mapping.
        /// </summary>
        private void ChargesDeductionsProcess()
        {
            // A screen derived from another menu item is treated as its base item; for example,
            // BaseMenuItemId 12 with MenuItemId 40 selects by 12.
            int SelMenuItemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
                SelMenuItemId = FMData.BaseMenuItemId;

            if (SelMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SalesReturn)) || SelMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.CreditNote)))
            {
                // The recalculation runs inside the using block, while the charges window object
                // still exists, before it is disposed.
                using (FChargesDeductionsUC cdMaster = new FChargesDeductionsUC(_configData._headerData, 2, _configData._editTransDetails))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                    _fmcgCalHelper.CalculateBV(_configData);
                    _fmcgCalHelper.AssignCashCardValues(_configData);
                }
            }
            else if (SelMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.DeliveryChallan)))
            {
                using (FChargesDeductionsUC cdMaster = new FChargesDeductionsUC(_configData._headerData, 1, _configData._editTransDetails))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                    _fmcgCalHelper.CalculateBV(_configData);
                    _fmcgCalHelper.AssignCashCardValues(_configData);
                }
            }
        }
        #endregion
        #region --------------------Payments-------------------
        /// <summary>
        /// Same menu mapping as ChargesDeductionsProcess (2 for sales return or credit note, 1 for
        /// delivery challan), but it opens the payments window instead.
        /// </summary>
        private void PaymentsProcess()
        {
            int SelMenuItemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
                SelMenuItemId = FMData.BaseMenuItemId;

            if (SelMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SalesReturn)) || SelMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.CreditNote)))
            {
                using (FPayments cdMaster = new FPayments(_configData._headerData, 2, _configData._editTransDetails))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                    _fmcgCalHelper.CalculateBV(_configData);
                    _fmcgCalHelper.AssignCashCardValues(_configData);
                }
            }
            else if (SelMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.DeliveryChallan)))
            {
                using (FPayments cdMaster = new FPayments(_configData._headerData, 1, _configData._editTransDetails))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                    _fmcgCalHelper.CalculateBV(_configData);
                    _fmcgCalHelper.AssignCashCardValues(_configData);
                }
            }
        }
        #endregion
        #region ------------BA Button Process-------------
        /// <summary>
        /// Opens bills adjustment for receivables, then recalculates the bill and locks branch and
        /// account once an amount is adjusted.
        /// </summary>
        private void BAButtonProcess()
        {
            FBillsAdjustments BAwindow = new FBillsAdjustments(_configData._headerData,Convert.ToInt32(PendingType.Receivables).ToString(), _configData._editTransDetails);

            // try/finally makes sure the adjustment window is disposed even if the recalculation
            // or the locking throws.
            try
            {
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                _fmcgCalHelper.CalculateBV(_configData);
                _fmcgCalHelper.AssignCashCardValues(_configData);
                ReadOnlyBARelatedColumns();
            }
            finally
            {
                if (BAwindow != null)
                    BAwindow.Dispose();
            }
        }
        /// <summary>
        /// When Adjusted is above 0, the BranchId and AccountId header controls are disabled. A
        /// zero or negative Adjusted leaves them as they are and does not re-enable them.
        /// </summary>
        void ReadOnlyBARelatedColumns()
        {
            if (_configData._headerData.GetDecimalTValue(FCols.Adjusted.ToString()) > 0)
            {
                _fdh.MakeControlDisable(_configData.HeaderColsList.ToArray(), FCols.BranchId.ToString());
                _fdh.MakeControlDisable(_configData.HeaderColsList.ToArray(), FCols.AccountId.ToString());
            }
        }
        #endregion
        #endregion

        #region -----------------Lost Keyboard Focus-------------
        /// <summary>
        /// Runs work tied to a column when focus leaves a header or body control, and then always
        /// calls the base handler. Header and body are matched separately: header addresses start
        /// with "H", body addresses equal the Body tab name.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData != null)
                {
                    // Every header case that changes amounts ends with the same three bill steps,
                    // and most first recalculate all rows so they pick up the changed header
                    // value.
                    if (columnData.Address.StartsWith("H"))
                    {
                        BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                        switch (columnData.ColumnName)
                        {
                            // A date change recalculates every row with all three flags set, then
                            // the taxes on charges/deductions, then the bill.
                            case "Date":
                                _fmcgCalHelper.FMCGCalculationsForAllRows(bfd, _configData._headerData, true, true, true);
                                _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);                                
                                _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                _fmcgCalHelper.CalculateBV(_configData);
                                _fmcgCalHelper.AssignCashCardValues(_configData);
                                break;
                            case "BranchId":
                                SetBranchPreferences();
                                break;
                            // Order matters here. The tax class is set on the header first, then
                            // the account is carried into charges/deductions and payments, then
                            // the e-waybill defaults and party data are refreshed. The rows are
                            // recalculated from that updated header last.
                            case "AccountId":
                                _viewModel.AssignTaxclassAsperAccountState(_configData._headerData);
                                _fdh.ChangeAccountIdInCDAndPay(_configData);

                                _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, FCols.AccountId.ToString());

                                _fmcgh.GetPartyDetails(_configData);
                                _fmcgh.GetPartyBalance(_configData);
                                CreditLimitProcess();
                                // Unlike a date or price list change, only the first flag is true
                                // here.
                                _fmcgCalHelper.FMCGCalculationsForAllRows(bfd, _configData._headerData, true, false, false);
                                _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                                _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                _fmcgCalHelper.CalculateBV(_configData);
                                _fmcgCalHelper.AssignCashCardValues(_configData);
                                break;
                            // A price list change runs the same full recalculation as a date
                            // change.
                            case "PriceListId":
                                _fmcgCalHelper.FMCGCalculationsForAllRows(bfd, _configData._headerData, true, true, true);
                                _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                                _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                _fmcgCalHelper.CalculateBV(_configData);
                                _fmcgCalHelper.AssignCashCardValues(_configData);
                                break;
                            // The tax class description is refreshed before the rows are
                            // recalculated with the new class.
                            case "TaxClass":
                                _einHelper.TaxclassDescriptionProcess(_configData._headerData);
                                _fmcgCalHelper.FMCGCalculationsForAllRows(bfd, _configData._headerData, true, true, false);
                                _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                                _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                _fmcgCalHelper.CalculateBV(_configData);
                                _fmcgCalHelper.AssignCashCardValues(_configData);
                                break;
                            // Adjusts the refund fields after the cash amount changes, then
                            // recalculates the refund.
                            case "CashAmt":
                                // When UPrintAmt is off and Refund exceeds BillValue (for example,
                                // Refund 600 against a bill of 500), the three UPI fields are
                                // zeroed. When UPrintAmt is on, only Refund is zeroed.
                                if(!_configData._headerData.GetBooleanTValue(FCols.UPrintAmt.ToString()))
                                {
                                    if (_configData._headerData.GetDecimalTValue(FCols.Refund.ToString()) > _configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()))
                                    {
                                        _configData._headerData.AssignKeyValue(FCols.UPICashAmt.ToString(), 0m);
                                        _configData._headerData.AssignKeyValue(FCols.UPIRefAmt.ToString(), 0m);
                                        _configData._headerData.AssignKeyValue(FCols.UPICardRefAmt.ToString(), 0m);
                                    }
                                }                                
                                else
                                {
                                    _configData._headerData.AssignKeyValue(FCols.Refund.ToString(), 0m);
                                }
                                _fmcgCalHelper.CalculateRefund(_configData._headerData);
                                break;
                            // Card and UPI changes share one path: CardAountLessFromCash adjusts
                            // Refund, then the refund is recalculated.
                            case "CardAmt":
                                CardAountLessFromCash();
                                _fmcgCalHelper.CalculateRefund(_configData._headerData);
                                break;
                            case "UPI":
                                CardAountLessFromCash();
                                _fmcgCalHelper.CalculateRefund(_configData._headerData);
                                break;
                            case "RoundoffType":
                                _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                _fmcgCalHelper.CalculateBV(_configData);
                                _fmcgCalHelper.AssignCashCardValues(_configData);
                                break;
                            // A typed before-roundoff value is kept and not recalculated. In edit,
                            // view or reprint mode the edit-mode balance calculation runs;
                            // otherwise only the bill value and the cash/card split are derived
                            // from it.
                            case "BvBfrRoundoff":
                                if(_configData._editTransDetails._EditTransId > 0 || _configData._editTransDetails._ViewTransId > 0 || _configData._editTransDetails._ReprintTransId > 0)
                                    _fmcgCalHelper.BillValueAndBalanceCalculationInEditMode(_configData);
                                else
                                {
                                    _fmcgCalHelper.CalculateBV(_configData);
                                    _fmcgCalHelper.AssignCashCardValues(_configData);
                                }
                                break;
                            case "ProductGroupId":
                                _fmcgh.ProductGroupChangeProcess(_configData, this);
                                break;
                        }
                    }
                    // Body changes recalculate the edited row, and most of them then recalculate
                    // the bill.
                    if (columnData.Address.Equals(FTabs.Body.ToString()))
                    {
                        BFD bfd = _fdh.GetBFD(columnData.Address, _configData);
                        switch (columnData.ColumnName)
                        {
                            // Batches and row values are loaded only when the alias resolves to a
                            // product with a positive id. This case does not rerun the bill steps.
                            case "ProductAlias":
                                _fdh.ProductAliasProcessForBody(rowData);
                                CommonMstData ProductData = rowData.GetCMDTValue(FCols.ProductDescription.ToString());
                                if (ProductData != null && ProductData.Id > 0)
                                {
                                    _fmcgh.GetBatchesListbyProduct(rowData, _configData, 2);
                                    _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, true, true, true);
                                }
                                break;
                            // The batch's details are read into the row before it is recalculated;
                            // after the bill, the last purchase and sales rates for the row are
                            // fetched.
                            case "BatchId":
                                _fmcgh.GetBatchDetailsForSales(rowData);
                                _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, true, true);
                                _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                _fmcgCalHelper.CalculateBV(_configData);
                                _fmcgCalHelper.AssignCashCardValues(_configData);
                                _fmcgCalHelper.GetLastPAndSRates(FMData, rowData);
                                break;
                            // Selecting the product directly fills its alias, then loads batches
                            // and recalculates as for a batch change.
                            case "FIProductId":
                                _fdh.ProductAliasProcessByProductForBody(rowData);

                                _fmcgh.GetBatchesListbyProduct(rowData, _configData, 2);
                                _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, true, true, true);
                                _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                _fmcgCalHelper.CalculateBV(_configData);
                                _fmcgCalHelper.AssignCashCardValues(_configData);
                                _fmcgCalHelper.GetLastPAndSRates(FMData, rowData);
                                break;
                            // A rate of 0 also clears the Disc amount, and a per-piece discount is
                            // dropped. DiscRate and DiscPerPiece never both stay set after an edit
                            // (see DiscPerPiece below).
                            case "DiscRate":
                                decimal discRate = rowData.GetDecimalTValue(FCols.DiscRate.ToString());
                                if (discRate.Equals(decimal.Zero))
                                {
                                    rowData.AssignKeyValue(FCols.Disc.ToString(), 0m);
                                }
                                // Typing a discount rate cancels any discount per piece on the
                                // row.
                                if (rowData.GetDecimalTValue(FMCGCols.DiscPerPiece.ToString()) > 0)
                                {
                                    rowData.AssignKeyValue(FMCGCols.DiscPerPiece.ToString(), 0m);
                                }
                                _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, true, false);
                                _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);                              
                                _fmcgCalHelper.CalculateBV(_configData);
                                _fmcgCalHelper.AssignCashCardValues(_configData);
                                break;
                            // An amount typed directly sets the rate from Disc against Gross and
                            // clears the per-piece discount, so the three discount forms stay
                            // consistent.
                            case "Disc":
                                decimal deskRate = _fmcgCalHelper.DiscRateCalculation(rowData.GetDecimalTValue(FCols.Disc.ToString()), rowData.GetDecimalTValue(FMCGCols.Gross.ToString()));

                                rowData.AssignKeyValue(FCols.DiscRate.ToString(), deskRate);
                                rowData.AssignKeyValue(FMCGCols.DiscPerPiece.ToString(), 0m);

                                _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, true, false);
                                _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                _fmcgCalHelper.CalculateBV(_configData);
                                _fmcgCalHelper.AssignCashCardValues(_configData);
                                break;
                            // A per-piece discount clears any percentage rate before
                            // DiscPerPieceValues derives the row values from it.
                            case "DiscPerPiece":
                                if (rowData.GetDecimalTValue(FCols.DiscRate.ToString()) > 0)
                                {
                                    rowData.AssignKeyValue(FCols.DiscRate.ToString(), 0m);
                                }
                                _fmcgCalHelper.DiscPerPieceValues(rowData);
                                _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, true, false);
                                _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                _fmcgCalHelper.CalculateBV(_configData);
                                _fmcgCalHelper.AssignCashCardValues(_configData);
                                break;
                            // A quantity change needs only the row and bill recalculation.
                            case "CaseQty":
                            case "PieceQty":
                                _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, true, false);
                                _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                _fmcgCalHelper.CalculateBV(_configData);
                                _fmcgCalHelper.AssignCashCardValues(_configData);
                                break;
                            // The piece rate is derived from the new case rate before the row is
                            // recalculated; PieceRate below does the reverse.
                            case "CaseRate":
                                _fmcgh.AssiningPieceRateFromCaseRate(rowData);
                                _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, true, false);
                                _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                _fmcgCalHelper.CalculateBV(_configData);
                                _fmcgCalHelper.AssignCashCardValues(_configData);
                                break;
                            case "PieceRate":
                                _fmcgh.AssiningCaseRateFromPieceRate(rowData);
                                _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, true, false);
                                _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                _fmcgCalHelper.CalculateBV(_configData);
                                _fmcgCalHelper.AssignCashCardValues(_configData);
                                break;
                            // Free quantities change only the quantity fields; no amount or bill
                            // recalculation runs.
                            case "CaseFreeQty":
                            case "PieceFreeQty":
                                _fmcgCalHelper.QtyInBuForFreeQtyProcess(rowData);
                                _fmcgCalHelper.CaseAndPieceTotalQty(rowData);
                                break;
                            // A rate of 0 clears the additional discount amount before the row is
                            // recalculated.
                            case "AddlDiscRate":
                                decimal ApplySchDiscRate = rowData.GetDecimalTValue(FCols.AddlDiscRate.ToString());
                                if (ApplySchDiscRate.Equals(decimal.Zero))
                                {
                                    rowData.AssignKeyValue(FCols.AddlDisc.ToString(), 0m);
                                }
                                _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, true, false);
                                _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                _fmcgCalHelper.CalculateBV(_configData);
                                _fmcgCalHelper.AssignCashCardValues(_configData);
                                break;
                            case "AddlDisc":
                                 // The additional discount rate is measured against the amount
                                 // after the first discount, or the gross amount when all discounts
                                 // are by gross (DiscBaseValue).
                                 deskRate = new FMCGTransHelper().DiscRateCalculation(rowData.GetDecimalTValue(FCols.AddlDisc.ToString()), _fmcgCalHelper.DiscBaseValue(rowData, _configData._headerData, false));

                                rowData.AssignKeyValue(FCols.AddlDiscRate.ToString(), deskRate);

                                _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, true, false);
                                _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                _fmcgCalHelper.CalculateBV(_configData);
                                _fmcgCalHelper.AssignCashCardValues(_configData);
                                break;
                            // A rate of 0 clears the scheme discount amount before the row is
                            // recalculated.
                            case "SchDiscRate":
                                decimal ApplySchDiscPRate = rowData.GetDecimalTValue(FMCGCols.SchDiscRate.ToString());
                                if (ApplySchDiscPRate.Equals(decimal.Zero))
                                {
                                    rowData.AssignKeyValue(FMCGCols.SchDisc.ToString(), 0m);
                                }
                                _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, true, false);
                                _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                _fmcgCalHelper.CalculateBV(_configData);
                                _fmcgCalHelper.AssignCashCardValues(_configData);
                                break;
                            case "SchDisc":
                                // The scheme discount rate is measured against the amount after
                                // the first and additional discounts, or the gross amount.
                                deskRate = new FMCGTransHelper().DiscRateCalculation(rowData.GetDecimalTValue(FMCGCols.SchDisc.ToString()), _fmcgCalHelper.DiscBaseValue(rowData, _configData._headerData, true));

                                rowData.AssignKeyValue(FMCGCols.SchDiscRate.ToString(), deskRate);

                                _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, true, false);
                                _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                _fmcgCalHelper.CalculateBV(_configData);
                                _fmcgCalHelper.AssignCashCardValues(_configData);
                                break;
                            // CalculateAfterGMDValues updates the row from the GMD value before
                            // the bill totals are recalculated.
                            case "GMD":
                                _fmcgCalHelper.CalculateAfterGMDValues(rowData,_configData._headerData, bfd);
                                _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                _fmcgCalHelper.CalculateBV(_configData);
                                _fmcgCalHelper.AssignCashCardValues(_configData);
                                break;
                        }
                    }
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }
        #endregion

        #region -----------------Checkbox Process------------
        /// <summary>
        /// Handles header check boxes. Each case changes header or row values, then refreshes the
        /// cash/card split. The base handler always runs last.
        /// </summary>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                {
                    if (columnData.Address.StartsWith("H"))
                    {
                        BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                        switch (columnData.ColumnName)
                        {
                            // The Inclusive flag changes how rows are calculated; the
                            // recalculation runs only when the body has rows.
                            case "Inclusive":
                                List<FTransDynamicData> bodyData = _dexph.GetBodyDataSource(bfd).ToList();
                                if (bodyData != null && bodyData.Count > 0)
                                {
                                    _fmcgCalHelper.FMCGCalculationsForAllRows(bfd, _configData._headerData, true, true, false);
                                    _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                    _fmcgCalHelper.CalculateBV(_configData);
                                    _fmcgCalHelper.AssignCashCardValues(_configData);
                                }
                                break;
                            // When the header CB flag is true, the CardAmt and UPI values are set
                            // to 0 before the cash/card split is redone.
                            case "ByCard":
                                if(_configData._headerData.GetBooleanTValue(FCols.CB.ToString()))
                                {
                                    _configData._headerData.AssignKeyValue(FCols.CardAmt.ToString(), 0);
                                    _configData._headerData.AssignKeyValue(FCols.UPI.ToString(), 0);
                                }
                                _fmcgCalHelper.AssignCashCardValues(_configData);
                                break;
                            // When the header CardAmt value reads as true, the CB and UPI values
                            // are set to 0 before the split is redone.
                            case "ByUPI":
                                if(_configData._headerData.GetBooleanTValue(FCols.CardAmt.ToString()))
                                {
                                    _configData._headerData.AssignKeyValue(FCols.CB.ToString(), 0);
                                    _configData._headerData.AssignKeyValue(FCols.UPI.ToString(), 0);
                                }
                                _fmcgCalHelper.AssignCashCardValues(_configData);
                                break;
                            case "CB":                                
                                _fmcgCalHelper.AssignCashCardValues(_configData);
                                break;
                            // Turning e-invoice on fetches the party details and the tax class
                            // description for the header. Turning it off assigns party details
                            // through TransReqValsHelper instead.
                            case "IsEInvoice":
                                if(_configData._headerData.GetBooleanTValue(FCols.IsEInvoice.ToString()))
                                {
                                    _einHelper.PartyDetailsGettingProcess(_configData._headerData, FCols.AccountId.ToString());
                                    _einHelper.TaxclassDescriptionProcess(_configData._headerData);

                                }
                                else
                                {
                                    new TransReqValsHelper().PartyDetailsAssigningForEinvoice(_configData._headerData, FCols.AccountId.ToString());
                                }
                                break;
                            // The e-invoice and e-waybill columns are added to the header
                            // dictionary before EWaybillDefaultValuesFilling runs, so the defaults
                            // have fields to fill.
                            case "IsEWaybill":
                                TransReqValsHelper transReqVals = new TransReqValsHelper();
                                transReqVals.AddEInvAndEWBColumnsToHeaderDictionary(_configData._headerData);
                                _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, FCols.AccountId.ToString());
                                break;

                            // Switching this flag changes the base on which discounts are
                            // measured, so every row and the whole bill are recalculated.
                            case "CalcAllDiscByGross":
                                _fmcgCalHelper.FMCGCalculationsForAllRows(bfd, _configData._headerData, true, true, true);
                                _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                _fmcgCalHelper.CalculateBV(_configData);
                                _fmcgCalHelper.AssignCashCardValues(_configData);
                                break;
                        }
                    }
                }
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// Reads the party's credit limit into the header. No party (id 0 or less) or an empty
        /// result stores 0m; otherwise the result string is stored.
        /// </summary>
        private void CreditLimitProcess()
        {
            long party = _configData._headerData.GetLongTValue(FCols.AccountId.ToString());
            if (party > 0)
            {
                // The query is built from the numeric party id.
                string sb = " select CreditLimit as CreditLimit from dbo.MstPartyPreferences where MstId = " + party.ToString();
                string result = new GetDataBaseResultHelper().GetResultFromDB(sb);
                if (!string.IsNullOrEmpty(result))
                {
                    _configData._headerData.AssignKeyValue(FMCGCols.CreditLimit.ToString(), result);
                }
                else
                {
                    _configData._headerData.AssignKeyValue(FMCGCols.CreditLimit.ToString(), 0m);
                }
            }
            else
            {
                _configData._headerData.AssignKeyValue(FMCGCols.CreditLimit.ToString(), 0m);
            }
        }
        /// <summary>
        /// Checks the credit limit only when ChbxCreditLimit is ticked and CreditLimit is above 0.
        /// If PartyBalance plus BillValue is above the limit, the user must confirm. For example,
        /// limit 10000, balance 8000 and bill 2500 give 10500 and a prompt. A sum exactly equal to
        /// the limit passes.
        /// </summary>
        bool CLValidation()
        {
            if (_configData._headerData.GetBooleanTValue(FMCGCols.ChbxCreditLimit.ToString()))
            {
                decimal creditlimit = _configData._headerData.GetDecimalTValue(FMCGCols.CreditLimit.ToString());
                decimal partyBalance = _configData._headerData.GetDecimalTValue(FMCGCols.PartyBalance.ToString());
                decimal billValue = _configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());
                if (creditlimit > 0)
                {
                    if ((partyBalance + billValue) > creditlimit)
                    {
                        // Yes lets validation continue; No makes ValidTransaction fail without
                        // further checks.
                        if (_msgh.MessageBox(CalroVio.Enums.MessageType.Question, "Credit Limit has been Exceeded \n Are you sure want to save the transaction ?", "Yes", "No"))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    return true;
                }
                return true;
            }
            return true;
        }
        /// <summary>
        /// Recomputes Refund after a card or UPI amount changes, but only when UPrintAmt is off and
        /// UPICashAmt or UPIRefAmt is positive. When UPrintAmt is on, Refund and both UPI amounts
        /// are zeroed. When both UPI amounts are 0, nothing changes.
        /// </summary>
        void CardAountLessFromCash()
        {
            if (!_configData._headerData.GetBooleanTValue(FCols.UPrintAmt.ToString()))
            {
                decimal billValue = _configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());
                decimal bAAdj = _configData._headerData.GetDecimalTValue(FCols.Adjusted.ToString());
                decimal refundAmt = _configData._headerData.GetDecimalTValue(FCols.RefundAmt.ToString());
                decimal UPICashAmt = _configData._headerData.GetDecimalTValue(FCols.UPICashAmt.ToString());
                decimal UPIRefAmt = _configData._headerData.GetDecimalTValue(FCols.UPIRefAmt.ToString());
                if (UPICashAmt > 0 || UPIRefAmt > 0)
                {
                    // If the bill left after the adjusted and refund amounts is below UPICashAmt,
                    // Refund and UPIRefAmt are zeroed. For example, bill 1000, adjusted 100,
                    // RefundAmt 0 and UPICashAmt 950: 900 is less than 950.
                    if (billValue - (bAAdj + refundAmt) < UPICashAmt)
                    {
                        _configData._headerData.AssignKeyValue(FCols.Refund.ToString(), 0m);
                        _configData._headerData.AssignKeyValue(FCols.UPIRefAmt.ToString(), 0m);
                        return;
                    }
                    // Otherwise Refund is the remainder. For example, bill 1000, UPICashAmt 600,
                    // UPIRefAmt 200, adjusted 100 and RefundAmt 0 give a Refund of 100. If the sum
                    // is larger than the bill, Refund is left unchanged.
                    if (billValue >= (UPICashAmt + UPIRefAmt + bAAdj + refundAmt))
                    {
                        _configData._headerData.AssignKeyValue(FCols.Refund.ToString(), billValue - (UPICashAmt + UPIRefAmt + bAAdj + refundAmt));
                        return;
                    }
                    return;
                }
            }
            else
            {
                _configData._headerData.AssignKeyValue(FCols.Refund.ToString(), 0m);
                _configData._headerData.AssignKeyValue(FCols.UPICashAmt.ToString(), 0m);
                _configData._headerData.AssignKeyValue(FCols.UPIRefAmt.ToString(), 0m);
            }    
        }

        #endregion
        #region ----------------MenuItemId--------------
        public override int MenuItemId
        {
            get
            {
                return base.MenuItemId;
            }
            set
            {
                base.MenuItemId = value;
            }
        }
        #endregion

        #region ----------------ValidTransaction--------------
        /// <summary>
        ///  1 =  Branch and Input(Header) validation
        ///  2 =  Input(Body) Validation
        ///  3 =  Check PendingId Exists or not   
        ///  4 =  AdjustAmt and BillAmt Validation
        ///  5 =  Financial Accounts Validtion by Functionality
        ///  6 =  Pending Bala nce Qty Validation
        ///  7 =  Inventory Postings Exists or not by Functionality
        ///  8 =  PendingPosting sExists
        /// </summary>
        /// <returns></returns>
        public override bool ValidTransaction()
        {
            // The checks run left to right and stop at the first one that fails. The credit-limit
            // question, the bill number check and the negative stock check therefore appear only
            // after every earlier check has passed.
            if (base.ValidTransaction())
            {

                if (_valHel.ValidateBranch(_configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id) &&
                                        _valHel.HeaderValidation(_configData, _configData._headerData) &&
                                        _valHel.BodyValidation(_configData) &&
                                        _valHel.CheckPendingIdExistsOrNot(FMData, _configData) &&
                                        _valHel.BAValuesValidation(_configData) &&
                                        _valHel.AmountAdjustValidation(_configData) &&
                                        _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) &&
                                        _valHel.PendingBalanceQtyValidation(FMData, _configData, Convert.ToInt32(CalroVio.Enums.MenuItemId.CreditNote)) &&
                                        _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) &&
                                        _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList) &&
                                        CLValidation() &&
                                        _fmcgh.RefBillNoValidation(_configData, FMData.MenuItemId) &&
                                        _fmcgh.NegativeStockValidation(_configData))
                {
                    string msg = string.Empty;
                    // The case/piece rate check runs last; its message is shown here because it
                    // returns the message instead of displaying it.
                    if (CaseAndPieceQtyValidation(out msg))
                    {
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Warning, msg);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Requires a positive CaseRate on any row with a positive CaseQty, and a positive
        /// PieceRate on any row with a positive PieceQty. Rows are checked in order, case before
        /// piece, and the first failure returns false with its message. A row with both quantities
        /// at 0 passes. An empty body, or one holding only null rows, returns false with an empty
        /// message.
        /// </summary>
        public bool CaseAndPieceQtyValidation(out string msg)
        {
            msg = string.Empty;
            bool caseAndPieceValid = false;
            BFD bfd = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
            List<FTransDynamicData> bodyDataSource = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();
            if (bodyDataSource != null && bodyDataSource.Count > 0)
            {
                for (int i = 0; i < bodyDataSource.Count; i++)
                {
                    FTransDynamicData rData = bodyDataSource[i];
                    // Null rows are skipped and do not change the result.
                    if (rData != null)
                    {
                        decimal caseQty = rData.GetDecimalTValue(FMCGCols.CaseQty.ToString());
                        decimal pieceQty = rData.GetDecimalTValue(FMCGCols.PieceQty.ToString());
                        decimal caseRate = rData.GetDecimalTValue(FMCGCols.CaseRate.ToString());
                        decimal pieceRate = rData.GetDecimalTValue(FMCGCols.PieceRate.ToString());

                        if (caseQty > 0)
                        {
                            if (caseRate > 0)
                            {
                                caseAndPieceValid = true;
                            }
                            else
                            {
                                msg = "Please enter Case Rate.";
                                return false;
                            }
                        }
                        else
                        {
                            caseAndPieceValid = true;
                        }

                        if (pieceQty > 0)
                        {
                            if (pieceRate > 0)
                            {
                                caseAndPieceValid = true;
                            }
                            else
                            {
                                msg = "Please enter Piece Rate.";
                                return false;
                            }
                        }
                        else
                        {
                            caseAndPieceValid = true;
                        }
                    }
                }
            }
            return caseAndPieceValid;
        }

        #endregion

        #region ----------------SaveTransaction--------------
        /// <summary>
        /// When schemes are enabled and some apply, the user chooses whether to apply them. After
        /// applying, the user must confirm again; declining that second prompt saves nothing. In
        /// all other cases the save goes ahead.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (LoginUserOptions.EnableFMCGSchems)
            {
                List<FMCGApplySchemeData> schemeData = new ApplySchemesHelper().GetApplicableSchemesList(_configData);
                if (schemeData != null && schemeData.Count > 0)
                {

                    if (_msgh.MessageBox(MessageType.Warning, "Schemes Available. Are you sure want to apply for schemes?", "Yes", "No"))
                    {
                        ApplySchemesProcess(false);
                        if (_msgh.MessageBox(MessageType.Warning, "Schemes Applied. Are you sure want to save the transaction?", "Yes", "No"))
                            return SaveTransactionWithSchemes(voucherMethod);
                    }
                    else
                        return SaveTransactionWithSchemes(voucherMethod);
                }
                else
                    return SaveTransactionWithSchemes(voucherMethod);
            }
            else
                return SaveTransactionWithSchemes(voucherMethod);
            // Reached only when schemes were applied and the user declined the second prompt.
            return 1;
        }
        /// <summary>
        /// Picks the save path from the header flags: e-invoice first, then e-waybill, otherwise
        /// the plain save. Every path returns 1.
        /// </summary>
        private int SaveTransactionWithSchemes(int voucherMethod)
        {
            if (_configData._headerData.GetBooleanTValue(FCols.IsEInvoice.ToString()))
            {
                SaveTransactionProcessForEInv(voucherMethod);
                return 1;
            }
            else if (_configData._headerData.GetBooleanTValue(FCols.IsEWayBill.ToString()))
            {
                SaveTransactionProcessForEWB(voucherMethod);
                return 1;
            }
            else
            {
                // The plain path clears the screen only after a successful save.
                if (SaveProcess(voucherMethod))
                {
                    TransClearProcess();
                }
            }
            return 1;
        }
        public bool GenerateIRNProcess(int menuItemId, string transId, string vs, int vn)
        {
            return false;
        }
        #region Einvoice Save Process
        /// <summary>
        /// The save result is turned into 1 or 0. On success the screen and the e-waybill values
        /// are cleared for the next entry.
        /// </summary>
        private async Task<int> SaveTransactionProcessForEInv(int voucherMethod)
        {
            int schSavestatus = Convert.ToInt32(await SaveMechanismForEInv(voucherMethod));
            if (schSavestatus > 0)
            {
                TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }
            return schSavestatus;
        }
        /// <summary>
        /// Validates, checks the company's e-invoice details, builds the transaction query plus the
        /// stock update query, and writes them to the database only after IsIRNGenerated reports
        /// success. If IRN generation fails, nothing is saved here.
        /// </summary>
        private async Task<bool> SaveMechanismForEInv(int voucherMethod)
        {
            if (ValidTransaction())
            {
                CompanyData companyDetails = new CompanyData();
                // companyDetails is filled by the check and then passed to IRN generation.
                if (_einHelper.CheckEInvoiceValidation(_configData._headerData, out companyDetails))
                {
                    string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine(query);
                    sb.AppendLine(_fmcgcsh.FMCGFCurrentStockUpdationQuery(_viewModel._transId));

                    BFD bfd = new FusilDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
                    if (await _einHelper.IsIRNGenerated(_configData._headerData, bfd,
                                            _viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict, companyDetails, "INV"))
                    {
                        // An empty string from TransactionSaveProcess means success; any other
                        // text shows a generic error and returns false.
                        if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod)))
                        {
                            _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(CalroVio.Enums.MessageType.Error, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Prints only when the e-invoice save succeeded and the transaction id passes
        /// CheckTransIdBeforePrint, then clears the screen and the e-waybill values.
        /// </summary>
        private async Task<bool> PrintTransactionProcessForEInv(int voucherMethod)
        {            
            bool result = false;
            if (await SaveMechanismForEInv(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, (int)FusilPrintMode.Print);
                    TransClearProcess();
                    _eWaybillDict = new Dictionary<string, object>();
                }
            }
            return result;
        }
        /// <summary>
        /// Generates an IRN for an existing voucher. The voucher series and number are resolved to
        /// a transaction id, which is loaded as an edit and recalculated; then the voucher members
        /// are added to the header and GenerateIRN runs. An id of 0 or a failed edit validation
        /// stops it before anything is loaded.
        /// </summary>
        public bool ViewTransactionEInv(int menuItemId, string vs, int vn)
        {
            using (FusilTransEditProcess _othe = new FusilTransEditProcess())
            {
                long _transId = 0;
                _transId = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);
                _configData._editTransDetails._EditTransId = _transId;
                if (_configData._editTransDetails._EditTransId > 0)
                {
                    // IsEinv is set before validation so the OTP request in ValidateEditTranaction
                    // receives it.
                    _configData._editTransDetails.IsEinv = true;
                    if (ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                    {
                        FMData.MenuItemId = menuItemId;
                        _othe.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                        _configData._editTransDetails.EditCatogery = _othe.editPosibilities;

                        // The e-invoice flag is forced on after DoEdit, so the party and tax class
                        // steps that follow run as for an e-invoice.
                        _configData._headerData.AssignKeyValue(FCols.IsEInvoice.ToString(), true);
                        #region FMCG Changes
                        BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                        _einHelper.PartyDetailsGettingProcess(_configData._headerData, FCols.AccountId.ToString());
                        _einHelper.TaxclassDescriptionProcess(_configData._headerData);
                        _fmcgCalHelper.FMCGCalculationsForAllRows(bfd, _configData._headerData, true, true, false);
                        _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _fmcgCalHelper.CalculateBV(_configData);
                        _fmcgCalHelper.AssignCashCardValues(_configData);
                        #endregion
                        // The voucher series and number are added as header members so the
                        // generation step finds them with the rest of the header.
                        _configData._headerData.AddMemberToDict(FCols.VoucherSeries.ToString(), FDataTypes.TextBox.ToString(), vs);
                        _configData._headerData.AddMemberToDict(FCols.VoucherNo.ToString(), FDataTypes.Numeric.ToString(), vn);

                        _einHelper.GenerateIRN(_configData, _eWaybillDict, _configData._editTransDetails._EditTransId.ToString(),vs,vn, "INV");
                    }
                }
            }
            return false;
        }
        #endregion
        #region Ewaybill Save Process
        /// <summary>
        /// Same shape as the e-invoice save: the result becomes 1 or 0, and success clears the
        /// screen and the e-waybill values.
        /// </summary>
        private async Task<int> SaveTransactionProcessForEWB(int voucherMethod)
        {
            int schSavestatus = Convert.ToInt32(await SaveMechanismForEWB(voucherMethod));
            if (schSavestatus > 0)
            {
                TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }
            return schSavestatus;
        }
        /// <summary>
        /// Same steps as the e-invoice save, except the gate is IsEWBGenerated with "SalInv" and
        /// "INV". Nothing is saved when the e-waybill is not generated.
        /// </summary>
        private async Task<bool> SaveMechanismForEWB(int voucherMethod)
        {
            if (ValidTransaction())
            {
                CompanyData companyDetails = new CompanyData();
                if (_einHelper.CheckEInvoiceValidation(_configData._headerData, out companyDetails))
                {
                    string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
                    StringBuilder sb = new StringBuilder();                    
                    sb.AppendLine(query);
                    sb.AppendLine(_fmcgcsh.FMCGFCurrentStockUpdationQuery(_viewModel._transId));

                    BFD bfd = new FusilDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
                    if (await _einHelper.IsEWBGenerated(_configData._headerData, bfd,
                                            _viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict, companyDetails,
                                            "SalInv", "INV"))
                    {
                        if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod)))
                        {
                            _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(CalroVio.Enums.MessageType.Error,
                                "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Prints only after a successful e-waybill save and a passing transaction id check, then
        /// clears the screen.
        /// </summary>
        private async Task<bool> PrintTransactionProcessForEWB(int voucherMethod)
        {
            bool result = false;
            if (await SaveMechanismForEWB(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, (int)FusilPrintMode.Print);
                    TransClearProcess();
                    _eWaybillDict = new Dictionary<string, object>();
                }
            }
            return result;
        }
        /// <summary>
        /// Generates an e-waybill for an existing voucher: it loads the voucher for edit, forces
        /// IsEWayBill on, fills the defaults and shows the details. Recalculation and generation
        /// run only when the details window reports IsSave.
        /// </summary>
        public bool ViewTransactionEWB(int menuItemId, string vs, int vn)
        {
            using (FusilTransEditProcess _othe = new FusilTransEditProcess())
            {
                long _transId = 0;
                _transId = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);
                _configData._editTransDetails._EditTransId = _transId;
                if (_configData._editTransDetails._EditTransId > 0)
                {
                    _configData._editTransDetails.IsEinv = true;
                    if (ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                    {
                        FMData.MenuItemId = menuItemId;
                        _othe.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                        _configData._editTransDetails.EditCatogery = _othe.editPosibilities;

                        #region FMCG Changes

                        BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);                        
                        _configData._headerData.AssignKeyValue(FCols.IsEWayBill.ToString(), true);

                        // Defaults are filled first and then passed into the details window, which
                        // returns the dictionary that generation will use.
                        _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, FCols.AccountId.ToString());
                        bool IsSave = false;
                        _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData, _configData._editTransDetails._ViewTransId, out IsSave);
                        if (IsSave)
                        {
                            _fmcgCalHelper.FMCGCalculationsForAllRows(bfd, _configData._headerData, true, true, false);
                            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _fmcgCalHelper.CalculateBV(_configData);
                            _fmcgCalHelper.AssignCashCardValues(_configData);

                            #endregion

                            _configData._headerData.AddMemberToDict(FCols.VoucherSeries.ToString(), FDataTypes.TextBox.ToString(), vs);
                            _configData._headerData.AddMemberToDict(FCols.VoucherNo.ToString(), FDataTypes.Numeric.ToString(), vn);
                            _einHelper.GenEWBAsync(_configData._editTransDetails._EditTransId.ToString(), vs, vn, "SalInv", "INV", _configData, _eWaybillDict);
                        }
                    }
                }
            }
            return false;
        }
        #endregion

        #region GST changes - Order cancel by the Portal

        /// <summary>
        /// Cancels an e-invoice for the given voucher. The transaction id text is parsed as a long;
        /// text that does not parse passes 0. The current local time is sent as a string.
        /// </summary>
        public bool CancelTransactionEInvCancel(int menuItemId, string transId, string vs, int vn)
        {           
            FTransCancelHelper ch = new FTransCancelHelper();
            long _transId = 0;
            long.TryParse(transId, out _transId);
            ch.CancelProcessForEInvoice(this, null, _configData, _transId, vs, vn, FMData, System.DateTime.Now.ToString(), screenFunctionalityList, string.Empty, 0L, string.Empty);
            return false;
        }
        #endregion


        #endregion

        /// <summary>
        /// Clears the screen after a save or print: the e-invoice and e-waybill fields first, then
        /// the rest of the transaction. The branch preferences are applied again so the default
        /// account returns. Last, the batch combo items in the body are cleared.
        /// </summary>
        public virtual void TransClearProcess()
        {
            new TransReqValsHelper().ClearEInvoiceWayBillClearProcess(_configData, _eWaybillDict, FCols.AccountId.ToString());
            _viewModel.TransClearProcessAfterSave(_configData, _paramsDict);
            SetBranchPreferences();

            BFD bfd = new FusilDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
            new FIDevExpHelper().ClearComboItemToComboBoxList(bfd, FMCGCols.BatchId.ToString());
        }
        #region ------------Saving Transaction---------
        /// <summary>
        /// Builds the common transaction query and, only when CheckTransId accepts the view model's
        /// transaction id, appends the stock update query and saves. It returns null when the id is
        /// rejected and the save result text otherwise.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string result = string.Empty;
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(query);
                sb.AppendLine(_fmcgcsh.FMCGFCurrentStockUpdationQuery(_viewModel._transId));
                result = new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                return result;
            }
            return null;
        }
        #endregion
        #region ------------SaveProcess------------
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string result = SavingTransaction(voucherMethod);
                // Success requires an empty, non-null result. Both null (id rejected) and error
                // text lead to the same error message.
                if (result != null && string.IsNullOrEmpty(result))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                _msgh.MessageBox(CalroVio.Enums.MessageType.Error, "Please check the entered values.");
            }
            return false;
        }
        #endregion

        //----------- Print ------------
        #region -------------Print---------------
        public override void PrintDesignTransaction()
        {
            new FusilTransPrintProcess().PrintDesignProcess(this, FMData, FusilPrintMode.Print, _configData);
        }

        /// <summary>
        /// The HSN tax summary is built before any save so the printed document can include it. The
        /// scheme prompts then work as in SaveTransaction.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            _fth.GetTaxSummaryDetailsByHSN(_configData, false);
            if (LoginUserOptions.EnableFMCGSchems)
            {
                List<FMCGApplySchemeData> schemeData = new ApplySchemesHelper().GetApplicableSchemesList(_configData);
                if (schemeData != null && schemeData.Count > 0)
                {

                    if (_msgh.MessageBox(MessageType.Warning, "Schemes Available. Are you sure want to apply for schemes?", "Yes", "No"))
                    {
                        ApplySchemesProcess(false);
                        if (_msgh.MessageBox(MessageType.Warning, "Schemes Applied. Are you sure want to save the transaction?", "Yes", "No"))
                            return PrintTransactionWithSchemes(voucherMethod);
                    }
                    else
                        return PrintTransactionWithSchemes(voucherMethod);
                }
                else
                    return PrintTransactionWithSchemes(voucherMethod);
            }
            else
                return PrintTransactionWithSchemes(voucherMethod);            
            // Reached only when schemes were applied and the user declined to save; nothing is
            // printed.
            return true;
        }
        /// <summary>
        /// Same path choice as SaveTransactionWithSchemes. The plain path prints only when the save
        /// succeeded and the transaction id check passes, then clears the screen.
        /// </summary>
        private bool PrintTransactionWithSchemes(int voucherMethod)
        {
            if (_configData._headerData.GetBooleanTValue(FCols.IsEInvoice.ToString()))
            {
                PrintTransactionProcessForEInv(voucherMethod);
                return true;
            }
            else if (_configData._headerData.GetBooleanTValue(FCols.IsEWayBill.ToString()))
            {
                PrintTransactionProcessForEWB(voucherMethod);
                return true;
            }
            else
            {
                if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, (int)FusilPrintMode.Print);
                    TransClearProcess();
                }
            }
            return true;
        }
        #endregion

        //----------- Update ------------PrintMechanism
        #region -------------Update---------------
        public override int UpdateTransaction()
        {
            // The screen is refreshed only after a successful update; the method returns 0 either
            // way.
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }
        /// <summary>
        /// Updates only when an edit id is loaded, validation passes and
        /// CheckTransactionBeforeUpdate approves the id for its edit category; the id check comes
        /// first in the chain. The user must then give a reason above 0 and non-empty comments, or
        /// nothing is written.
        /// </summary>
        private bool UpdateProcess()
        {
            FTransUpdateHelper uh = new FTransUpdateHelper();
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow updateWindow = uh.UpdateTransactionReasonProcess();
                if (updateWindow.Reason > 0 && !string.IsNullOrEmpty(updateWindow.Comments))
                {
                    // Statement order: reverse the current stock for the edited id, delete its
                    // stock ledger rows, apply the update, then run the stock update query for the
                    // same id last.
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine(_fmcgcsh.FMCGUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                    sb.AppendLine(_fmcgcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                    sb.AppendLine(new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateWindow));
                    sb.AppendLine(_fmcgcsh.FMCGFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                    
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(sb.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same update path, with the HSN summary rebuilt and a print before the screen is
        /// refreshed.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                _fth.GetTaxSummaryDetailsByHSN(_configData, false);

                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, (int)FusilPrintMode.Print);
                RefreshTransaction();
            }
            return 0;
        }
        #endregion

        //----------- Re Print ------------
        #region -------------Re Print---------------
        
        public override bool ReprintTransaction(bool showWindow)
        {
            // In view mode the loaded transaction is reprinted at once and the screen refreshed.
            // Otherwise the reprint process selects a transaction, and only a positive id is
            // printed before the screen is cleared.
            if (_configData._editTransDetails._ViewTransId > 0)
            {
                _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, (int)FusilPrintMode.ReprintMode);
                RefreshTransaction();
                return true;
            }
                

            long result = new TransReprintProcess().ReprintTransactionProcess(FMData, _configData, this, showWindow);
            if(result>0)
            {
                _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, (int)FusilPrintMode.ReprintMode);
                TransClearProcess();
            }
            return true;
        }
        #endregion

        // ----------- Delete ------------
        #region -------------Delete---------------        

        public override int DeleteTransaction(bool showWindow)
        {
            return DeleteTransactionProcess(screenFunctionalityList, showWindow);
        }

        /// <summary>
        /// The delete helper writes the chosen id into the view model's _transId. It then passes
        /// the e-invoice delete check and OTP verification, and only then are the stock reversal
        /// query and the ledger table handed to DeleteMechanism. An id of 0, a failed check or a
        /// failed OTP returns 0.
        /// </summary>
        public virtual int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] arrayTables = new string[] { FTables.FLedger.ToString() };
            FTransDeleteHelper deleteHelper = new FTransDeleteHelper();
            var deleteProcessWindow = deleteHelper.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.TransId.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0 && _einHelper.EInvoiceEditOrDeleteValidationProcess(_viewModel._transId, "delete", _configData))
            {
                #region OTP Generation Process
                OTPHelper otph = new OTPHelper();
                // The last argument here is false, whereas edit validation passes the
                // transaction's IsEinv flag.
                if (otph.GenerateOTPForEditAndDeleteTransactions(FMData.MenuItemId, _configData._headerData, "Delete",false))
                {
                    // The stock reversal for the transaction is passed as extra SQL so it runs
                    // with the delete.
                    string otherQuery = _fmcgcsh.FMCGUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                    return deleteHelper.DeleteMechanism(this, arrayTables, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.TransId.ToString()).ToString(), screenFunctionalityList, otherQuery,deleteProcessWindow, showWindow);
                }
                #endregion
            }
            return 0;
        }

        #endregion

        //----------- Cancel ------------
        #region -------------Cancel---------------
       
        public override int CancelTransaction(bool showWindow)
        {
            // The cancel result is not passed on; this override always returns 0.
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// Like delete but without OTP. After the e-invoice cancel check, the cancel window's
        /// series, number, reason and details go to CancelMechanism along with the stock reversal
        /// query.
        /// </summary>
        public virtual int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] arrayTables = new string[] { FTables.FLedger.ToString() };
            FTransCancelHelper cancelHelper = new FTransCancelHelper();
            var cancelWindow = cancelHelper.CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.TransId.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0 && _einHelper.EInvoiceCancelValidationProcess(_viewModel._transId, "cancel"))
            {
                string otherQuery = _fmcgcsh.FMCGUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return cancelHelper.CancelMechanism(this, arrayTables, _configData, _viewModel._transId, cancelWindow.VoucherSeries, cancelWindow.VoucherNo, FMData, _configData._headerData.GetStringTValue(FCols.TransId.ToString()).ToString(), screenFunctionalityList, otherQuery,
                    cancelWindow.Reason, cancelWindow.Details, showWindow);
            }

            return 0;
        }
        #endregion

        #region -------------Edit---------------
        //----------- Edit ------------
        public override void EditTransaction(Boolean showWindow)
        {
            EditTransactionProcess(showWindow, true);
        }

        /// <summary>
        /// refresh transation for DTR Edit Back Button Process
        /// </summary>
        public void EditTransactionProcess(Boolean showWindow, bool refreshTransaction)
        {
            // Loads a transaction for editing. If its category restricts edits, the header and
            // body columns are made read-only, action buttons are hidden and pending ids are
            // filled. A transaction that fails validation has its edit id reset to 0, and the
            // screen is refreshed only when refreshTransaction is true.
            using (FusilTransEditProcess _othe = new FusilTransEditProcess())
            {
                long transId = 0;
                var editWindow = _othe.EditTransactionProcess(FMData, _configData, this, out transId, showWindow);
                _configData._editTransDetails._EditTransId = transId;
                if (_configData._editTransDetails._EditTransId > 0)
                {
                    if (ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                    {
                        _othe.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, editWindow.VoucherSeries, editWindow.VoucherNo);
                        _configData._editTransDetails.EditCatogery = _othe.editPosibilities;

                        if (_configData._editTransDetails._EditTransId > 0)
                        {
                            // An empty EditCatogery means no inventory or financial restrictions,
                            // so the columns stay editable.
                            if (!string.IsNullOrEmpty(_configData._editTransDetails.EditCatogery))
                            {
                                for (int HI = 0; HI < _configData.HeaderColsList.Count; HI++)
                                {
                                    new FV2DesignerHelper().MakeReadOnlyInventoryAndFinancialColumns(_configData.HeaderColsList[HI], _configData._headerData, _configData._editTransDetails.EditCatogery);
                                }
                                new FIDevExpHelper().ReadOnlyDevExpBody(_configData);
                            }
                            VisibilityCollapseButtonActionsInEditMode();
                            if (_configData._editTransDetails._EditTransId > 0)
                            {
                                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
                                _fdh.EditProcessRequireReadonly(_configData);
                            }
                        }
                    }
                    else
                    {
                        // Resetting the id to 0 keeps UpdateProcess, which requires an id above 0,
                        // from acting on the rejected transaction.
                        _configData._editTransDetails._EditTransId = 0;
                        if (refreshTransaction)
                            RefreshTransaction();
                    }
                }
            }
        }

        /// <summary>
        /// Three gates in order: the base check, the e-invoice edit check, then an OTP request that
        /// receives the IsEinv flag. All three must pass.
        /// </summary>
        public override bool ValidateEditTranaction(long editTransId)
        {
            if (base.ValidateEditTranaction(editTransId))
            {
                if (_einHelper.EInvoiceEditOrDeleteValidationProcess(_configData._editTransDetails._EditTransId, "edit", _configData))
                {
                    #region OTP Generation Process
                    OTPHelper otph = new OTPHelper();
                    if (otph.GenerateOTPForEditAndDeleteTransactions(FMData.MenuItemId, _configData._headerData, "Edit", _configData._editTransDetails.IsEinv))
                    {
                        return true;
                    }
                    #endregion

                }

            }
            return false;
        }
        #endregion

        //----------- View ------------
        #region -------------View---------------
        public override void ViewTransaction(bool showWindow)
        {
            using (FusilTransViewProcess _othe = new FusilTransViewProcess(this))
            {
                _othe.ViewTransactionProcess(FMData, _configData, this, showWindow);
            }
            base.ViewTransaction(showWindow);
        }
        #endregion

        #region --------------Manual Voucher
        public override int ManualVoucherTransaction()
        {
            // The manual voucher series, number and flag are written straight into the view model
            // through out parameters.
            _fdh.ManualVoucherProcess(this, FMData, out _viewModel.manualVoucherSeries, out _viewModel.manualVoucherNo, out _viewModel.manualVoucher);

            return 0;
        }
        #endregion

        #region Configuration Process
        public override bool ConfigureTransaction()
        {
            // Opens the column configuration for this screen and always returns true.
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }
        #endregion

        #region ---------------------Shortcuts-----------------
        /// <summary>
        /// A shortcut on the single Narration column opens only the narration editor: the text is
        /// written back only on OK, and the method returns without recalculating. Any other column
        /// set, or a null row, opens the general body shortcuts window.
        /// </summary>
        public override void RowShortcutProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, BFD bfd)
        {
            if (colsList != null)
            {
                if (colsList.Count == 1)
                {
                    if (colsList[0].ColumnName == FCols.Narration.ToString())
                    {
                        if (rowData != null)
                        {
                            {
                                NarrationShortCutBodyUC _uc = new NarrationShortCutBodyUC(rowData.GetStringTValue(FCols.Narration.ToString()), FCols.Narration.ToString());
                                if (_uc.win.OKClicked)
                                {
                                    rowData.AssignKeyValue(FCols.Narration.ToString(), _uc._narrationData.Narration1);
                                }
                            }
                            return;
                        }
                    }
                }

                FIBodyShortcuts _fbs = new FIBodyShortcuts(colsList, rowData, this, bfd,_configData._editTransDetails.EditCatogery);
                // The OK handler is attached before ShowDialog, because ShowDialog blocks until
                // the modal window closes.
                _fbs._cwin._ButtonOkClickEvent += new FI_MessageLib.Default.CustomWindow.ButtonOkRoutedEventHandler(new FIBodyShortcutHelper(_fbs,_configData, bfd,this).ShortcutOkClickProcess);
                _fbs._cwin.ShowDialog();
                if (_fbs != null)
                {
                    // The bill is recalculated only when the shortcut window was closed with OK.
                    if (_fbs._cwin.OKClicked)
                    {
                        _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _fmcgCalHelper.CalculateBV(_configData);
                        _fmcgCalHelper.AssignCashCardValues(_configData);
                    }
                }
            }
        }
        #endregion

        #region------------------TransConfigBtnClick-------------
        /// <summary>
        /// Config and restore both rebuild the plain FMCG column set from a new
        /// FTransFeaturesData(0), without the role configuration the constructor applies.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new FMCGScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(0), this);
        }
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            return new FMCGScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(0), this);
        }
        #endregion

        #region -------------SubWindowsColsList--------------
        /// <summary>
        /// Chooses the sub-window column set with the same menu mapping as charges and payments: 2
        /// for sales return or credit note, 1 for delivery challan, 0 for any other item.
        /// </summary>
        public override FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId)
        {
            int selectedSubMenuId = 0;
            int SelMenuITemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
                SelMenuITemId = FMData.BaseMenuItemId;

            if (SelMenuITemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SalesReturn)) || SelMenuITemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.CreditNote)))
            {
                selectedSubMenuId = 2;
            }
            else if (SelMenuITemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.DeliveryChallan)))
            {
                selectedSubMenuId = 1;
            }

            return new FMCGScreenConfigData().GetOtherTabsColumnsInViewProcess(menuItemId, new FTransFeaturesData(0), this, selectedSubMenuId);
        }
        #endregion

        #region ----------------Bills Value Calculation--------------
        /// <summary>
        /// A non-empty typeOfInterface runs the edit-mode balance and refreshes party balance,
        /// details and credit limit. An empty or null value runs the usual bill steps instead. The
        /// base calculation runs in both cases.
        /// </summary>
        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            if(!string.IsNullOrEmpty(typeOfInterface))
            {
                _fmcgCalHelper.CalculateBalanceForSIInEditMode(_configData);
                
                _fmcgh.GetPartyBalance(_configData);
                _fmcgh.GetPartyDetails(_configData);
                CreditLimitProcess();

            }
            else
            {
                _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                _fmcgCalHelper.CalculateBV(_configData);
                _fmcgCalHelper.AssignCashCardValues(_configData);
            }
            
            base.BillValueCalculation(bfd, typeOfInterface);
        }
        #endregion

        #region BodyValuesFilling
        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType, FTransFeaturesData btnConfigData)
        {
            BodyRowValuesCalculationProcess(bfd, rowData, transId, tabId, transactionType);
        }
        /// <summary>
        /// Tab 0 is the body: each filled row is recalculated, its batch balance is copied from the
        /// batch entry, and its alias and last rates are filled. Rows on the credit tab get
        /// charge/deduction taxes and an HSN code instead.
        /// </summary>
        private void BodyRowValuesCalculationProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType)
        {
            if (tabId == 0)
            {
                if (!string.IsNullOrEmpty(transactionType))
                {
                    _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, true, true, false);
                }
                else
                {
                    _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, true, true, false);
                }
                // BatchBalQty takes the Code of the row's batch entry when one is set.
                CommonMstData GCDInRowData = rowData.GetCMDTValue(FMCGCols.BatchId.ToString());
                if (GCDInRowData != null)
                {
                    rowData.AssignKeyValue(FMCGCols.BatchBalQty.ToString(), GCDInRowData.Code);
                }
                // Pending-order filling also loads the batch list for the product.
                if (transactionType.Equals("CustomPendingsFilling"))
                {
                    _fmcgh.GetBatchesListbyProductForPendingOrders(rowData, _configData, 2);
                }
                _fdh.ProductAliasProcessByProductForBody(rowData);
                _fmcgCalHelper.GetLastPAndSRates(FMData, rowData);

            }
            else if (tabId == Convert.ToInt32(FOtherTabs.Credit))
            {
                _fth.CalculateChargesDeductionsTaxes(rowData, false, _configData._headerData);
                _fth.AssingHSNCodeCDToRow(rowData);
            }
        }

        #endregion

        #region ----------- Import Columns -------------
        public override int ImportColumns()
        {
            new FusilImportProcess().ImportColumnsProcess(FMData, _configData);
            return 0;
        }
        #endregion

        #region -----------import Transaction/Browse and import-----------
        /// <summary>
        /// The import runs first, then the base handler.
        /// </summary>
        public override int BrowseAndImport(System.Windows.Window win)
        {
            BrowseAndImportProcess(win);
            return base.BrowseAndImport(win);
        }
        #endregion

        #region -----------import_CalculateTransaction-----------
        public override int ImportCalculateTransaction()
        {
            ImportCalculationProcess();
            return 0;
        }
        /// <summary>
        /// Loads master data for the imported rows, fills each row's batch values, recalculates it,
        /// rebinds the grid and recalculates the bill.
        /// </summary>
        private void ImportCalculationProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            new FusilImportProcess().GetBodyMstDataToSource(_configData.BfdList.ToArray(), _viewModel._ifd);
            var bodyDataSource = _dexph.GetBodyDataSource(bfd);
            for (int i = 0; i < bodyDataSource.Count(); i++)
            {
                // A row missing either rate (0) gets its batch details through
                // GetBatchDetailsForSales; a row with both rates goes through
                // GetBatchCFDetailsForSalesImport.
                if (bodyDataSource[i].GetDecimalTValue(FMCGCols.CaseRate.ToString()) == 0 || bodyDataSource[i].GetDecimalTValue(FMCGCols.PieceRate.ToString()) == 0)
                {
                    _fmcgh.GetBatchDetailsForSales(bodyDataSource[i]);
                }
                else
                {
                    _fmcgh.GetBatchCFDetailsForSalesImport(bodyDataSource[i]);
                }

                _fmcgCalHelper.AccERPCalculations(bfd, bodyDataSource[i], _configData._headerData, true, true, true);
            }
            _dexph.AssignItemSourceToDataGrid(bfd, bodyDataSource);
            #region FMCG Changes
            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
            _fmcgCalHelper.CalculateBV(_configData);
            _fmcgCalHelper.AssignCashCardValues(_configData);
            #endregion
        }

        /// <summary>
        /// Prepares import columns for this menu item and runs the browse-and-import. On a
        /// non-empty result the screen is redesigned and the grid bound to the imported table; an
        /// empty result refreshes the screen. The calling window is closed in every case.
        /// </summary>
        private void BrowseAndImportProcess(Window win)
        {
            FusilImportProcess importProcess = new FusilImportProcess();
            ImportFeaturesData ifd = new FusilImportHelper().GetImportFeaturesData(FMData.MenuItemId, _configData);
            // With no import header columns, only a warning is shown and the window is closed.
            if (ifd.headerList.Count() > 0)
            {
                _configData = importProcess.TransactionImportColumnsPreparation(ifd, new FMCGScreenConfigData().GetTransactionColumns(FMData, _configData, this), this);
                if (!string.IsNullOrEmpty(importProcess.TransBrowseAndImportProcess(FMData, _configData, ifd)))
                {
                    // Open Header Process 
                    ImportDesignProcess();
                    // _ifd is set after ImportDesignProcess because that call replaces _viewModel;
                    // set earlier, it would be lost. ImportCalculationProcess and
                    // ImportSaveTransaction later read it from here.
                    _viewModel._ifd = ifd;
                    // BrowseforImport
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    // The body grid is bound to the default view of its imported DataTable.
                    bfd.dgBody.ItemsSource = bfd.dgBody.dt.DefaultView;
                    _configData._headerData.AddMemberToDict("_MenuItemId", FDataTypes.TextBox.ToString(), FMData.MenuItemId);
                    _configData._headerData.AddMemberToDict("_EditTransId", FDataTypes.TextBox.ToString(), 0);
                }
                else
                {
                    RefreshTransaction();
                }
            }
            else
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Warning, "Import Columns Not found.");
            }
            win.Close();
        }
        /// <summary>
        /// Repeats the constructor's design steps on the imported configuration: new validation
        /// helper, view model and designer, then design, branch id and branch preferences. It does
        /// not rebuild the configuration or the functionality list.
        /// </summary>
        private void ImportDesignProcess()
        {
            _valHel = new FusilTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new FusilTransDesigner(this);
            Design();
            _oth.SetBranchId(_configData._headerData);
            SetBranchPreferences();
            new MainWinPanelHelper().TransactionWindowVisibilityProcessInImport(FMData);
        }
        #endregion

        #region import_save
        public override int ImportSaveTransaction()
        {
            new FusilImportProcess().ImportSaveProcess(this, _configData, _viewModel._ifd);
            return 0;
        }
        #endregion

        #region Import_CalculationSummaryValue
        /// <summary>
        /// Body totals are carried to the header before the bill steps, so the bill is built from
        /// the imported rows.
        /// </summary>
        public override int ImportCalculateSummaryValues(IEnumerable<dynamic> bodyDataSource)
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            new FusilFormulaAndFunctionProcess().CarryForwardBodyTotalsToHeader(_configData);
            
            #region FMCG SAles Transaction
            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
            _fmcgCalHelper.CalculateBV(_configData);
            _fmcgCalHelper.AssignCashCardValues(_configData);
            #endregion

            return 0;
        }
        #endregion

    }
}
