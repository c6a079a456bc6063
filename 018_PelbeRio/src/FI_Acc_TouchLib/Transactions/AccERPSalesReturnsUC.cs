/*
 * Runs a sales-return entry screen on top of FusilBaseTrans. The constructor loads and
 * role-adjusts the column configuration, builds the header layout and the item-picker controls,
 * and can load bill-wise schemes for the header date. It then applies branch preferences.
 * Base-class event overrides (focus loss, buttons, checkboxes, Enter key, menu items) send header
 * and body edits to the calculation helper, which mostly recomputes row values, then the bill
 * value before round-off, then bill value and balance, in that order. Saving finishes pending row
 * edits, validates, settles the smart-invoice flag, runs ESD signing and smart-invoice posting,
 * then saves to the database and on success clears the screen and reapplies branch preferences.
 * _configData (header data, body and header layout lists) and _viewModel (transaction id, voucher
 * series and number) are the state that all these paths share.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Linq;
using FI_Acc_TouchLib.Transactions.Models;
using BelveLin.Helpers;
using CalroVio;
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.AccSalesReturns;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.ShortcutsHelper;
using FI_TransDesigner.TransData;
using ZRACommonHelper = SyvoDex.Transactions.ZRACommonHelper;

#region ---------- Warnings Clear ----------
#pragma warning disable IDE0059
#pragma warning disable IDE0060
#pragma warning disable IDE0044
#pragma warning disable IDE1006
#pragma warning disable IDE0051
#pragma warning disable IDE0044
#pragma warning disable IDE0034
#pragma warning disable CS8604
#pragma warning disable CS8602
#pragma warning disable CS8603
#pragma warning disable CS8625
#pragma warning disable CS8618
#pragma warning disable CS0219
#endregion

namespace FI_Acc_TouchLib.Transactions
{
    public class AccERPSalesReturnsUC : FusilBaseTrans
    {
        /// <summary>
        /// Validation helper used by ValidTransaction and by the "Delete Invalid Rows" menu action.
        /// </summary>
        FusilTransValidationHelper _valHel;
        /// <summary>
        /// Calculation helper behind most recalculations here; handlers typically call a row or
        /// header calculation, then CalculateBVBfrRoundoff on the body table, then
        /// CalculateBillValueAndBalance on the whole configuration.
        /// </summary>
        AccERPCalculationHelper _accERPCalHelper;
        /// <summary>
        /// Header layout grid; Design() replaces it with the designer's grid and makes it the
        /// control's Content, and the item picker later adds its own grid as a child of it.
        /// </summary>
        CustomGrid mainGridPanel = new CustomGrid();

        #region ---------- Local Variables ----------
        /// <summary>
        /// Used for screen loading, setting the branch id and reading branch preferences into the
        /// header.
        /// </summary>
        public FusilTransProcess _oth;
        FusilTransDesigner _dh;
        /// <summary>
        /// Holds the transaction id, voucher series and voucher number that the save, print and
        /// smart-invoice calls read after the common query is built.
        /// </summary>
        internal FTransViewModel _viewModel;
        /// <summary>
        /// Functionality entries passed to the financial, inventory and pending set-off validations
        /// and to the common save query; built in the constructor.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        /// <summary>
        /// Receives the SchemesData elements from ApplyBillwiseScheme only when a scheme has branch
        /// data for the current branch; otherwise it stays an empty list.
        /// </summary>
        public List<XElement> schdata = new List<XElement>();
        /// <summary>
        /// Raw XML text returned by the scheme query in GetSchemesData and handed straight to
        /// ApplyBillwiseScheme.
        /// </summary>
        private string? schemeresult;
        private MSGHelper _msgh;
        private FIDevExpHelper _dexph;
        private FusilTransHelper _fth;
        /// <summary>
        /// Width and height of the system work area, captured once in the constructor.
        /// </summary>
        private double SRWidth;
        private double SRHeight;
        #endregion

        #region ---------- Contructor ---------------

        /// <summary>
        /// The order of steps matters: configuration must be complete before Design() builds the
        /// layout from it, the header date must be present before schemes are queried, and the
        /// branch id must be set before branch preferences are read.
        /// </summary>
        public AccERPSalesReturnsUC(FusilMenuItemData fmData)
            : base(fmData)
        {
            _FTransInterfaceDesign = new FTransInterfaceDesign(this, fmData, _configData);
            FMData = fmData;
            SRWidth = SystemParameters.WorkArea.Width;
            SRHeight = SystemParameters.WorkArea.Height;

            _valHel = new FusilTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new FusilTransDesigner(this);

            // Category 1 is set before the columns are fetched; both the column fetch and the role
            // configuration return the object that later code uses, so every later step sees the
            // role-adjusted configuration.
            _configData = new FTransFeaturesData(0);
            _configData.Category = 1;
            _configData = new AccERPScreenConfigData().GetTransactionColumns(fmData, _configData, this);
            _configData = new FApplyScreenConfigHelper().ApplyConfigurationNew(fmData, LoginUserSession._userConfigRoleId, _configData, _configData.Category);
            screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            // User-defined transactions skip the SRDesign functionality entries and use only those
            // from the configuration.
            if (!fmData.UserTransaction)
                screenFunctionalityList = new SRDesign(this).Functionality(_configData);

            // Configuration entries are appended after the SRDesign entries, so both sets reach
            // validation and the save query.
            if (_configData.screenFunctionalityList != null)
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);

            // Design() reads _configData, so it has to follow the configuration steps above.
            Design();
            // The picker scroll viewer and panels are created once here;
            // AddingMstListofItemsToDisplay and the breadcrumb methods clear and refill them
            // instead of creating new ones.
            sv = new CustomScrollViewer();
            sv.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
            sv.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            spProductButtons = new WrapPanel();
            spProductLables = new StackPanel();
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
            // Schemes are loaded only at construction, using whatever date the header holds at
            // that moment; later date changes do not reload them.
            if (LoginUserOptions.EnableSchemes)
            {
                GetSchemesData();
                ApplyBillwiseScheme(schemeresult);
            }
            // The branch id must be in the header before SetBranchPreferences, which looks the
            // preferences up by BranchId.
            _oth.SetBranchId(_configData._headerData);

            SetBranchPreferences();
        }

        #endregion

        #region ---------- Branch Preferences --------

        /// <summary>
        /// Method for Branch Preferences
        /// </summary>
        private void SetBranchPreferences()
        {
            // Looks up preferences for the current header branch and uses only the first returned
            // row; nothing is assigned when the lookup returns null or no rows.
            var branchPreferencesData = _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
            if (branchPreferencesData != null && branchPreferencesData.Rows.Count > 0)
            {
                // SalesReturnAccId is optional: it is assigned only when the result has that
                // column and the cell is not null, while AccountId below is read without such a
                // check.
                if (branchPreferencesData.Columns.Contains("SalesReturnAccId") && branchPreferencesData.Rows[0]["SalesReturnAccId"] != null)
                {
                    _oth.CheckHeaderValueAndAssign(FCols.SalesReturnAccId.ToString(),
                        branchPreferencesData.Rows[0]["SalesReturnAccId"].ToString(),
                        branchPreferencesData.Rows[0]["SalesReturnAccIdName"].ToString(),
                        _configData._headerData);
                }

                _oth.CheckHeaderValueAndAssign(FCols.AccountId.ToString(),
                        branchPreferencesData.Rows[0]["AccountId"].ToString(),
                        branchPreferencesData.Rows[0]["AccountIdName"].ToString(),
                        _configData._headerData);
            }
        }

        #endregion

        /// <summary>
        /// Returns a fixed query for active master rows of one type with MstId, Name, TypeId,
        /// TypeName, ParentId, Code, Description and GroupId; the picker treats ParentId 0 as top
        /// level and uses GroupId to decide between drilling down and adding a product.
        /// </summary>
        private string ProductsListQuery()
        {
            var query = " Select " +
                        " m.MstId as MstId, m.Name as Name, m.TypeId as TypeId," +
                        "dbo.MstTypeName(m.TypeId) as TypeName, m.ParentId as ParentId, " +
                        " m.Code as Code, m.Description as Description,m.GroupId as GroupId" +
                        " From dbo.Mst m" +
                        " Where m.TypeId = 1119" +
                        " And m.Inactive = 0 ";
            return query;
        }

        #region ---------- SD Schemes ----------

        /// <summary>
        /// Method for Get Schemes Data
        /// </summary>
        private void GetSchemesData()
        {
            // The header date in yyyyMMdd form is written into the SQL as a literal with single
            // quotes doubled (a null date becomes an empty literal); only bill-wise schemes whose
            // FromDate to ToDate range covers it are returned, newest EntityId first, as one XML
            // document rooted at SchemeData with Data rows.
            var query = "select sa.SchemeData.query('/Schemes') " +
                        " from dbo.SchemesAndOffers sa " +
                        " where ('" + (_configData._headerData.GetDateyyyyMMddTValue(FCols.Date.ToString()) ?? string.Empty).Replace("'", "''") + "') " +
                        " between sa.Fromdate and sa.ToDate" +
                        " and sa.SchemeType = " + Convert.ToInt32(SchemeOffersTypes.BillWise).ToString() +
                        " order by EntityId desc for xml raw('Data'), root('SchemeData')";
            schemeresult = new GetDataBaseResultHelper().GetResultFromDB(query);
        }

        /// <summary>
        /// Does nothing for a null or empty string; otherwise parses the XML (XElement.Parse throws
        /// on malformed text) and replaces schdata only when some scheme carries branch data for
        /// the current header branch.
        /// </summary>
        public void ApplyBillwiseScheme(string schemedata)
        {
            if (!string.IsNullOrEmpty(schemedata))
            {
                XElement? schemesElements = XElement.Parse(schemedata);
                if (schemesElements != null && schemesElements.HasElements)
                {
                    // Collects BranchData elements four levels below the root whose BranchId
                    // attribute text equals the header branch id; elements without the attribute
                    // are skipped.
                    List<XElement> schemesData = schemesElements.Elements().Elements().Elements().Elements("BranchData").Where(x => x.Attribute("BranchId") != null && x.Attribute("BranchId").Value.Equals(_configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id.ToString())).ToList();
                    if (schemesData != null && schemesData.Count > 0)
                    {
                        // Once any branch matches, every SchemesData element three levels below
                        // the root is kept, not only those of the matching scheme.
                        List<XElement> list = schemesElements.Elements().Elements().Elements("SchemesData").ToList();
                        schdata = list;
                    }
                }
            }
        }
        #endregion

        #region ---------- Base Class Overrides ----------

        /// <summary>
        /// Loading runs the shared screen-loading process with the edit id and view flag, fills the
        /// ESD member dictionary, moves focus to the product or alias field, and calls the base
        /// handler last.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);

            new CheckESDStatus().AssignMembersToDict(_configData, 0);
            new AccERPTransHelper().ProductOrAliasFocus(_configData);

            base.BaseTransaction_Loaded(sender, e);
        }

        /// <summary>
        /// View Design for this Transaction
        /// </summary>
        private void Design()
        {
            // The designer builds the header grid from _configData, and it becomes the whole
            // content of this control.
            mainGridPanel = _dh.GetHeaderDesignProcess(_configData);
            this.Content = mainGridPanel;
        }

        /// <summary>
        /// Method for Menu Click
        /// </summary>
        /// <param name="sender">MenuItem</param>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }

        /// <summary>
        /// "Delete" lets the designer remove the row and returns its result after recomputing
        /// totals; "Delete Invalid Rows" removes rows that fail body validation and recomputes
        /// totals but returns null, as do other headers and senders that are not a CustomMenuItem.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                if (sender is CustomMenuItem menuItem)
                {
                    if (menuItem.Header.Equals("Delete"))
                    {
                        var dyndata = _dh.RowDeleteProcess(menuItem, _configData, this, false);
                        // Totals are recomputed on the table that the menu item's address points
                        // to, after the row is gone.
                        var table = _fdh.GetBFD(menuItem.address, _configData);

                        _accERPCalHelper.CalculateBVBfrRoundoff(table, _configData, null);

                        _accERPCalHelper.CalculateBillValueAndBalance(_configData);
                        return dyndata;
                    }
                    else if (menuItem.Header.Equals("Delete Invalid Rows"))
                    {
                        var table = _fdh.GetBFD(menuItem.address, _configData);
                        _valHel.BodyInvalidRowsDeleteProcess(table, _configData);
                        _accERPCalHelper.CalculateBVBfrRoundoff(table, _configData, null);
                        _accERPCalHelper.CalculateBillValueAndBalance(_configData);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Menu Item Id
        /// </summary>
        public override int MenuItemId
        {
            // Passes straight through to the base class in both directions.
            get { return base.MenuItemId; }
            set { base.MenuItemId = value; }
        }

        /// <summary>
        /// Method for Transaction Validation
        /// </summary>
        public override bool ValidTransaction()
        {
            // Checks short-circuit in order: base, header, body, financial accounts, inventory
            // postings, pending set-off; the first failure skips the rest and returns false.
            if (base.ValidTransaction())
            {
                if (_valHel.HeaderValidation(_configData, _configData._headerData)
                     && _valHel.BodyValidation(_configData)
                     && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                     && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                     && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList)
                    )
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Method for Save Transaction
        /// </summary>
        /// <param name="voucherMethod"></param>
        public override int SaveTransaction(int voucherMethod)
        {
            // Returns 1 whatever happens; the screen is cleared only when SaveProcess reports
            // success.
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }

            return 1;
        }

        public bool SaveProcess(int voucherMethod)
        {
            // Pending grid edits are finished on every body table first, so validation and the
            // save query see the latest row values.
            RowEditEndingProcessBeforeSave();

            if (ValidTransaction())
            {
                // Only an exact empty string counts as success and shows the after-save message;
                // null (transaction id check failed) or any returned message text shows the
                // generic error and returns false.
                var returnValue = SavingTransaction(voucherMethod);
                if (returnValue != null && string.IsNullOrEmpty(returnValue))
                {
                    if (returnValue != "Error occurred in ESD")
                    {
                        _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);

                        return true;
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }
            }

            return false;
        }

        /// <summary>
        /// Calls NewRowData on each body definition in BfdList, in list order.
        /// </summary>
        private void RowEditEndingProcessBeforeSave()
        {
            for (int i = 0; i < _configData.BfdList.Count; i++)
            {
                _dh.NewRowData(_configData.BfdList[i]);
            }
        }

        /// <summary>
        /// Method for Save Transaction
        /// </summary>
        /// <param name="voucherMethod"></param>
        public override string? SavingTransaction(int voucherMethod)
        {
            // Settles IsZRASmartInvoice before anything is saved: it becomes false when direct
            // upload is off or the user answers No, and with the prompt disabled or a Yes it keeps
            // its current value unless there is no internet connection.
            if (new TellaDex.Helpers.ZRAHelper().ZRASmartInvoiceValidation())
            {
                if (_configData._headerData.GetBooleanTValue(AccERPColNames.UploadDirectSmartInvoice.ToString()))
                {
                    if (_configData._headerData.GetBooleanTValue(AccERPColNames.DisableSmartInvoicePrompt.ToString()))
                    {
                        AssignIsZRASmartInvoice();
                    }
                    else if (_msgh.MessageBox(MessageType.Prompt, "Do you want to send the transaction to the smart invoice?", "Yes", "No"))
                    {
                        AssignIsZRASmartInvoice();
                    }
                    else
                    {
                        _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
                    }
                }
                else
                {
                    _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
                }
            }
            // The common query is built before the id check; the StringBuilder carries only this
            // query into the save call.
            var commonQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            // When the transaction id check fails, nothing is signed or saved and null is
            // returned.
            bool isCheckTransId = _fdh.CheckTransId(_viewModel._transId);
            if (isCheckTransId)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(commonQuery);
                // ESD signing and then smart-invoice posting both run before the database save;
                // either failure returns its message and nothing is saved.
                if (new ESDHelper().ESDInvoiceSigningProcess((int)TransactionType.Sale, this.FMData, _configData, _viewModel._transId))
                {
                    if (ZRASalesVoucherProcess())
                    {
                        // Stock item and master posting run only after the save returns an empty
                        // result, which this code treats as success.
                        var result = new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                        if (string.IsNullOrEmpty(result))
                        {
                            ZRASaveStockItemAndMasterProcess();
                        }
                        return result;
                    }
                    else
                    {
                        return "Error occurred in Smart Invoice";
                    }
                }
                else
                {
                    return "Error occurred in ESD";
                }
            }
            return null;
        }

        /// <summary>
        /// Can only clear the smart-invoice flag when there is no internet connection; it never
        /// sets the flag to true.
        /// </summary>
        private void AssignIsZRASmartInvoice()
        {
            if (!new ZRACommonHelper().IsConnectedToInternet())
            {
                _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
            }
        }

        /// <summary>
        /// Returns true when smart-invoice validation fails, when offline, or when the flag is off,
        /// and in the last two cases the flag is set to false; only an online run with the flag on
        /// can return false, through the result of ZRASalesOrReturnProcess.
        /// </summary>
        private bool ZRASalesVoucherProcess()
        {
            if (new TellaDex.Helpers.ZRAHelper().ZRASmartInvoiceValidation())
            {
                if (new ZRACommonHelper().IsConnectedToInternet())
                {
                    if (_configData._headerData.GetBooleanTValue(AccERPColNames.IsZRASmartInvoice.ToString()))
                    {
                        return new ZRACommonHelper().ZRASalesOrReturnProcess(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo, _configData, "R", 1, FMData.MenuItemId);
                    }
                }
                _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
            }
            return true;
        }

        /// <summary>
        /// Posts stock items and the stock master only for transactions still flagged for smart
        /// invoice after the save.
        /// </summary>
        private void ZRASaveStockItemAndMasterProcess()
        {
            if (_configData._headerData.GetBooleanTValue(AccERPColNames.IsZRASmartInvoice.ToString()))
                new ZRACommonHelper().SaveStockItemAndSaveStockMasterProcessForSale(_viewModel._transId, _configData, _viewModel.voucherNo, "R", "12", 1);

        }
        /// <summary>
        /// Clears the screen through the view model with _paramsDict, then reapplies branch
        /// preferences to the cleared header; virtual, so subclasses can extend the clearing.
        /// </summary>
        public virtual void TransClearProcess()
        {
            _viewModel.TransClearProcessAfterSave(_configData, _paramsDict);
            SetBranchPreferences();
        }

        /// <summary>
        /// Method for Print Transaction
        /// </summary>
        /// <param name="voucherMethod"></param>
        public override bool PrintTransaction(int voucherMethod)
        {
            // Prints in mode 1 only when the save succeeds and the saved id, series and number
            // check out, then clears; it returns true even when nothing was saved or printed.
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    FusilTransPrintProcess printProcess = new FusilTransPrintProcess();
                    printProcess.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }
            return true;
        }

        /// <summary>
        /// Method for ReprintTransaction
        /// </summary>
        /// <param name="showWindow"></param>
        public override bool ReprintTransaction(bool showWindow)
        {
            // A transaction opened in view mode (view id above 0) is reprinted in mode 2 and
            // refreshed; otherwise the reprint selection must return a positive value before mode
            // 2 printing and clearing happen.
            if (_configData._editTransDetails._ViewTransId > 0)
            {
                FusilTransPrintProcess printProcess = new FusilTransPrintProcess();
                printProcess.PrintTransactionProcess(FMData, _configData, 2);
                base.RefreshTransaction();
            }
            else
            {
                if (new TransReprintProcess().ReprintTransactionProcess(FMData, _configData, this, showWindow) > 0)
                {
                    FusilTransPrintProcess printProcess = new FusilTransPrintProcess();
                    printProcess.PrintTransactionProcess(FMData, _configData, 2);
                    TransClearProcess();
                }
            }

            return true;
        }

        /// <summary>
        /// Method for Configure Transaction
        /// </summary>
        public override bool ConfigureTransaction()
        {
            // Hands the configuration step to the shared config helper and reports true.
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }

        /// <summary>
        /// Date time valueChanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="columnData"></param>
        public override int DatePickerSelectedDateChanged(object sender, TransColumnPropertiesData columnData)
        {
            // Returns 0 without any work; recalculation after a date change runs in
            // LostKeyboardFocus under the "Date" case.
            return 0;
        }

        /// <summary>
        /// Control Focus Overridden method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="columnData"></param>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData? rowdata)
        {
            // Column addresses starting with "H" are header fields and those starting with "B" are
            // body fields; the base handler runs in every case, including a null columnData.
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    var bodydatasource = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    switch (columnData.ColumnName)
                    {
                        // A date change recalculates every body row and the charges and deductions
                        // taxes, but does not recompute bill value or balance here.
                        case "Date":
                            var bf = _fdh.GetBFD(FTabs.Body.ToString(), _configData);

                            _accERPCalHelper.AccERPCalculationsForAllRows(bf, _configData._headerData, true, true, false, false);
                            _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                            break;
                        case "BranchId":
                            SetBranchPreferences();
                            break;
                        // The price list triggers recalculation of every row, then of the header
                        // entry line, then the totals.
                        case "PriceListId":
                            _accERPCalHelper.AccERPCalculationsForAllRows(bodydatasource, _configData._headerData, true, true, false, false);

                            _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, false);
                            _accERPCalHelper.CalculateBVBfrRoundoff(bodydatasource, _configData, null);
                            _accERPCalHelper.CalculateBillValueAndBalance(_configData);
                            break;
                        // Same chain as PriceListId but with the first flag false, plus the
                        // charges and deductions taxes before the totals.
                        case "TaxClassId":
                            _accERPCalHelper.AccERPCalculationsForAllRows(bodydatasource, _configData._headerData, false, true, false, false);

                            _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                            _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                            _accERPCalHelper.CalculateBVBfrRoundoff(bodydatasource, _configData, null);
                            _accERPCalHelper.CalculateBillValueAndBalance(_configData);
                            break;
                        // Recalculates all rows with the last flag true, the only header case that
                        // passes it, then the totals.
                        case "DiscStructure":
                            _accERPCalHelper.AccERPCalculationsForAllRows(bodydatasource, _configData._headerData, true, true, false, true);
                            _accERPCalHelper.CalculateBVBfrRoundoff(bodydatasource, _configData, null);
                            _accERPCalHelper.CalculateBillValueAndBalance(_configData);
                            break;
                        // The header entry line is recalculated on its own; HProduct passes the
                        // first flag true, while HQty, HRate and HDiscRate pass it false.
                        case "HProduct":
                            _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, false);
                            break;
                        case "HQty":
                            _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                            break;
                        case "HRate":
                            _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                            break;
                        case "HDiscRate":
                            _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                            break;
                        case "HDisc":
                            // HDiscRate is reset to 0 before the calculation, as the body Disc
                            // case does with DiscRate.
                            _configData._headerData.AssignKeyValue(FCols.HDiscRate.ToString(), 0m);
                            _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                            break;
                        case "CashAmt":
                            // Only the refund is recomputed; totals are left as they are.
                            _accERPCalHelper.CalculateRefund(_configData._headerData);
                            break;
                        case "ProductAlias":
                            // The alias is resolved first, then the header line is recalculated
                            // with all three flags true.
                            _fdh.ProductAliasProcess(_configData);

                            _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, true);
                            break;
                        case "RoundoffType":
                            _accERPCalHelper.CalculateBVBfrRoundoff(bodydatasource, _configData, null);
                            _accERPCalHelper.CalculateBillValueAndBalance(_configData);
                            break;
                        // The pre-round-off value itself was edited, so only the final bill value
                        // and balance step runs.
                        case "BvBfrRoundoff":
                            _accERPCalHelper.CalculateBillValueAndBalance(_configData);
                            break;
                    }

                }
                else if (columnData.Address.StartsWith("B"))
                {
                    // The table comes from the column's own address; with no row data, nothing is
                    // recalculated.
                    var table = _fdh.GetBFD(columnData.Address, _configData);

                    if (rowdata != null)
                    {
                        switch (columnData.ColumnName)
                        {
                            // Qty and Rate recalculate the row with the last flag true, while
                            // DiscRate and Disc pass it false.
                            case "Qty":
                                _accERPCalHelper.AccERPCalculations(rowdata, _configData._headerData, false, true, false, true);
                                _accERPCalHelper.CalculateBVBfrRoundoff(table, _configData, null);
                                _accERPCalHelper.CalculateBillValueAndBalance(_configData);
                                break;
                            case "Rate":
                                _accERPCalHelper.AccERPCalculations(rowdata, _configData._headerData, false, true, false, true);
                                _accERPCalHelper.CalculateBVBfrRoundoff(table, _configData, null);
                                _accERPCalHelper.CalculateBillValueAndBalance(_configData);
                                break;
                            case "DiscRate":
                                // A zero rate also clears the amount, so no stale discount
                                // remains; for example, Disc 50 with DiscRate changed to 0 leaves
                                // Disc at 0.
                                if (rowdata.GetDecimalTValue(FCols.DiscRate.ToString()).Equals(0))
                                {
                                    rowdata.AssignKeyValue(FCols.Disc.ToString(), 0m);
                                }
                                _accERPCalHelper.AccERPCalculations(rowdata, _configData._headerData, false, true, false, false);
                                _accERPCalHelper.CalculateBVBfrRoundoff(table, _configData, null);
                                _accERPCalHelper.CalculateBillValueAndBalance(_configData);
                                break;
                            case "Disc":
                                // Entering an amount clears the rate, so the amount is not
                                // overwritten by a rate-based calculation.
                                rowdata.AssignKeyValue(FCols.DiscRate.ToString(), 0m);
                                _accERPCalHelper.AccERPCalculations(rowdata, _configData._headerData, false, true, false, false);
                                _accERPCalHelper.CalculateBVBfrRoundoff(table, _configData, null);
                                _accERPCalHelper.CalculateBillValueAndBalance(_configData);
                                break;
                            case "GMD":
                                // GMD changes use their own row calculation before the usual
                                // totals.
                                _accERPCalHelper.CalculateAfterGMDValues(rowdata, _configData._headerData);

                                _accERPCalHelper.CalculateBVBfrRoundoff(table, _configData, null);
                                _accERPCalHelper.CalculateBillValueAndBalance(_configData);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }

            return base.LostKeyboardFocus(sender, columnData, rowdata);
        }

        /// <summary>
        /// Turns a discount amount into a percentage of value, e.g. disc 25 on value 200 gives
        /// 12.5; it returns 0 when either input is 0 or negative or when the discount exceeds the
        /// value.
        /// </summary>
        private decimal BillDiscRateCalculation(decimal disc, decimal value)
        {
            if (value > 0 && disc > 0)
            {
                if (value >= disc)
                {
                    return (disc / value) * 100;
                }
            }
            return 0;
        }

        /// <summary>
        /// Only header buttons are handled; the body table is fetched up front for the Add cases,
        /// and the base handler runs for every button.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                var table = new FusilDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "Add":
                            AddButtonProcess(table, rowData);
                            break;
                        case "CodeAdd":
                            // The code lookup fills the entry line before the normal add.
                            new AccERPTransHelper().CodeProductAddingProcess(columnData, _configData);
                            AddButtonProcess(table, rowData);
                            break;
                        case "GetProducts":
                            GetProductsButtonProcess(sender, columnData);
                            break;
                        case "DiscPersFill":
                            DiscPercentageFillButtonProcess();
                            break;
                        case "Items":
                            AddingMstListofItemsToDisplay();
                            break;
                        case "CS":
                            BtnCustomerSearch();
                            break;
                        case "CC":
                            BtnCustomerCreation();
                            break;
                        case "DelRows":
                            DelButtonProcess();
                            break;
                        case "AgInvFill":
                            AgainstInvoiceProcess(columnData);
                            break;
                        case "GetData":
                            // Loads the invoice data for this screen's configuration through its
                            // own helper.
                            new SRAInvoicesDetailsHelper().GetSRAInvoicesDataButtonProcess(_configData);
                            break;

                    }
                }
            }

            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Fills the body from the invoice number in AgainstInvNo (the design's against-invoice box),
        /// loads party details for the account, then recalculates the bill. When ZRA validation
        /// passes, branch and account are made read-only so they stay as filled from the invoice.
        /// </summary>
        private void AgainstInvoiceProcess(TransColumnPropertiesData columnData)
        {
            // The fill may change the header account, so party details are read from AccountId
            // only afterwards and totals are recomputed last.
            new AccAgainstInvoiceFillProcess().AgainstInvoiceFillProcess(this,
                    _configData._headerData.GetStringTValue(AccERPColNames.AgainstInvNo.ToString()),
                    FMData, _configData);

            _fth.GetHeaderPartyDetails(_configData._headerData, _configData._headerData.GetLongTValue(FCols.AccountId.ToString()));

            var bf = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
            _accERPCalHelper.CalculateBVBfrRoundoff(bf, _configData, null);
            _accERPCalHelper.CalculateBillValueAndBalance(_configData);
            {
                if (new TellaDex.Helpers.ZRAHelper().ZRAValidation())
                {
                    ReadonlyColumn(FCols.BranchId.ToString());
                    ReadonlyColumn(FCols.AccountId.ToString());
                }
            }
        }

        /// <summary>
        /// Sets the control read-only only when the header value and its UI element both exist;
        /// otherwise it does nothing.
        /// </summary>
        private void ReadonlyColumn(string colName)
        {
            if(_configData._headerData.GetValue(colName) != null && _configData._headerData.GetValue(colName).Element != null)
            {
                new FV2DesignerHelper().GetUIElementAndSetReadOnly(_configData._headerData.GetValue(colName).Element);
            }
        }

        /// <summary>
        /// Header checkboxes only; the base handler runs afterwards in every case.
        /// </summary>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    var bodydatasource = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    switch (columnData.ColumnName)
                    {
                        case "Inclusive":
                            // The header entry line is always recalculated; the body rows and
                            // totals are recalculated only when the body holds at least one row.
                            _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);

                            var list = _dexph.GetBodyDataSource(bodydatasource).ToList();
                            if (list != null && list.Count > 0)
                            {
                                _accERPCalHelper.AccERPCalculationsForAllRows(bodydatasource, _configData._headerData, false, true, false, false);
                                _accERPCalHelper.CalculateBVBfrRoundoff(bodydatasource, _configData, null);
                                _accERPCalHelper.CalculateBillValueAndBalance(_configData);
                            }
                            break;
                        case "AmountReturn":
                            // Checking AmountReturn zeroes CreditAmt; the balance is recalculated
                            // whether the box is checked or not.
                            if (_configData._headerData.GetBooleanTValue(AccERPColNames.AmountReturn.ToString()))
                            {
                                _configData._headerData.AssignKeyValue(FCols.CreditAmt.ToString(), 0m);
                            }

                            _accERPCalHelper.CalculateBillValueAndBalance(_configData);
                            break;
                    }
                }
            }

            return base.CheckBoxProcess(sender, columnData, rowData);
        }

        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData? rowData, KeyEventArgs e)
        {
            // Only the Enter key is handled; every other key goes straight to the base handler.
            if (e.Key == Key.Return)
            {
                if (columnData != null)
                {
                    if ((columnData.ColumnName.Equals(FCols.HProduct.ToString()))
                        || (columnData.ColumnName.Equals(FCols.ProductAlias.ToString()))
                        || (columnData.ColumnName.Equals(FCols.Product.ToString())))
                    {
                        // For the alias field the code lookup fills the entry line before the row
                        // is added.
                        if (columnData.ColumnName.Equals(FCols.ProductAlias.ToString()))
                        {
                            new AccERPTransHelper().CodeProductAddingProcess(columnData, _configData);
                        }
                        // Totals are recomputed only when a row was actually added, but the base
                        // button handler is called even when the add returned null.
                        var newFtransrow = AddButtonClickProcess();
                        if (newFtransrow != null)
                        {
                            var bodydatasource = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                            _accERPCalHelper.CalculateBVBfrRoundoff(bodydatasource, _configData, null);

                            _accERPCalHelper.CalculateBillValueAndBalance(_configData);
                        }
                        base.ButtonProcess(sender, columnData, newFtransrow);
                    }
                    else if (columnData.ColumnName.Equals(AccERPColNames.AgainstInvNo.ToString()))
                    {
                        // Enter in the against-invoice box runs the same fill as the AgInvFill
                        // button.
                        AgainstInvoiceProcess(columnData);
                    }
                }
            }
            return base.TextBoxPreviewKeyDown(sender, columnData, rowData, e);
        }

        #endregion

        #region ---------- Button Click Events ----------

        /// <summary>
        /// Recomputes totals only when the caller passed row data, regardless of whether the add
        /// produced a row.
        /// </summary>
        private void AddButtonProcess(BFD bfd, FTransDynamicData? rowData)
        {
            AddButtonClickProcess();
            if (rowData != null)
            {
                _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);

                _accERPCalHelper.CalculateBillValueAndBalance(_configData);
            }
        }

        /// <summary>
        /// Passes a fresh empty list to the add process and returns the row it creates, or null.
        /// </summary>
        private FTransDynamicData? AddButtonClickProcess()
        {
            var list = new List<FTransDynamicData>();
            return new AccSIAddProcess().AddButtonClickProcess(_configData._headerData, list, _configData);
        }

        private void GetProductsButtonProcess(object sender, TransColumnPropertiesData columnData)
        {
        }

        private void GetProductsOKClickProcess(BFD pbfd, object sender, TransColumnPropertiesData columnData)
        {
            // Keeps only picker rows with a quantity above 0; when none remain the body is left
            // untouched.
            var inventoryList = _dexph.GetBodyDataSource(pbfd).ToList().Where(x => x.GetDecimalTValue(FCols.Qty.ToString()) > 0).ToArray();
            if (inventoryList != null && inventoryList.Count() > 0)
            {
                var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                // The body is cleared before refilling, so the picked rows replace the existing
                // rows rather than adding to them.
                _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
                for (int i = 0; i < inventoryList.Count(); i++)
                {
                    var ftransdynamicdata = new FTransDynamicData(
                        new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

                    ftransdynamicdata.AssignKeyValue(FCols.ProductId.ToString(),
                        inventoryList[i].GetCMDTValue(FCols.ProductId.ToString()));

                    ftransdynamicdata.AssignKeyValue(FCols.Qty.ToString(),
                        inventoryList[i].GetDecimalTValue(FCols.Qty.ToString()));

                    // Each new row gets only ProductId and Qty, goes through the base button
                    // handler to fill its other values, and is then added to the body source.
                    base.ButtonProcess(sender, columnData, ftransdynamicdata);
                    _dexph.AddItemsToSource(bfd, ftransdynamicdata);
                }
            }
        }

        private void BtnCustomerSearch()
        {
            // The search dialog is constructed and disposed within the using block; nothing is
            // read back from it here.
            using (FCustomerSearch c = new FCustomerSearch(_configData._headerData))
            {
            }
        }

        private void BtnCustomerCreation()
        {
            // Passes the CustomerCreation column definition, or null when the header has no such
            // column.
            var addCustColumnData = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(FCols.CustomerCreation.ToString())).FirstOrDefault();
            using (FCustomerCreation custCreate = new FCustomerCreation(_configData._headerData, addCustColumnData, _configData))
            {
            }
        }

        private void DiscPercentageFillButtonProcess()
        {
            // Copies HDiscPers into DiscRate on every body row and then resets HDiscPers to 0,
            // without recalculating; e.g. HDiscPers 5 over three rows gives each row DiscRate 5
            // and leaves the header at 0.
            var table = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            var bodydata = _dexph.GetBodyDataSource(table);
            for (int i = 0; i < bodydata.Count(); i++)
            {
                bodydata[i].AssignKeyValue(FCols.DiscRate.ToString(),
                    _configData._headerData.GetDecimalTValue(FCols.HDiscPers.ToString()));
            }
            _configData._headerData.AssignKeyValue(FCols.HDiscPers.ToString(), 0m);
        }

        private void DelButtonProcess()
        {
            BFD table = new FusilDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
            // Removes every body row whose "Delt" flag is true, one by one.
            var tableList = _dexph.GetBodyDataSource(table).ToList().Where(x => x.GetBooleanTValue("Delt").Equals(true)).ToList();
            if (tableList != null && tableList.Count > 0)
            {
                var gridControl = table.DevExpGC as TransDevExpGridControl;
                if (gridControl != null)
                {
                    for (int i = 0; i < tableList.Count; i++)
                    {
                        var ftransrow = tableList[i];
                        // The DataTable row removed is the one at the same position as the item in
                        // the view-model source, so the table and the source must stay in the same
                        // order.
                        var id = gridControl._viewModel.Source.IndexOf(ftransrow);
                        if (gridControl.dt != null && gridControl.dt.Rows.Count > 0)
                        {
                            if (gridControl.dt.Rows.Count > id)
                            {
                                gridControl.dt.Rows.Remove(gridControl.dt.Rows[id]);
                            }
                        }
                        gridControl._viewModel.Source.Remove(ftransrow);
                        // The footer summary is refreshed after each removal only for tables with
                        // RequiredFooter set to 1.
                        if (table.RequiredFooter == 1)
                        {
                            gridControl.UpdateTotalSummary();
                        }
                    }
                }
            }
        }

        #endregion

        #region ------------- Items Fill Button Process --------

        #region ---------- Variables ----------

        /// <summary>
        /// Master list for the item picker, loaded the first time it is needed and reused by later
        /// clicks.
        /// </summary>
        private List<CommonMstData> commonList;
        #endregion

        /// <summary>
        /// Method for Filling Catoegory For CustomerServices
        /// </summary>
        private void ItemsButtonProcess()
        {
            AddingMstListofItemsToDisplay();
        }

        /// <summary>
        /// Rebuilds the picker at its top level: the breadcrumb restarts at "Items", one button is
        /// made per master row with ParentId 0, and the panels are placed in a new two-row grid
        /// that is registered as a header layout entry and added to mainGridPanel.
        /// </summary>
        private void AddingMstListofItemsToDisplay()
        {
            try
            {
                if (commonList == null)
                    commonList = new TellaDex.Helpers.GetMstListHelper().GetMstListByQuery(ProductsListQuery());

                // Existing breadcrumb and button children are cleared only when buttons are
                // already present.
                if (spProductButtons.Children.Count > 0)
                {
                    spProductLables.Children.RemoveRange(0, spProductLables.Children.Count);
                    spProductButtons.Children.RemoveRange(0, spProductButtons.Children.Count);
                }

                buttonString = "Items";
                subLableOK = false;
                LableDisplay();

                List<CommonMstData> parentList = commonList.Where(x => x.ParentId.Equals(0L)).ToList();
                foreach (CommonMstData items in parentList)
                {
                    var itemsButton = new TransButton();

                    itemsButton.Height = 60;
                    itemsButton.Width = 70;
                    itemsButton.Margin = new Thickness(1);
                    itemsButton.FontWeight = FontWeights.SemiBold;
                    itemsButton.FontSize = 12;

                    var label = new TextBlock();
                    label.TextWrapping = TextWrapping.Wrap;
                    label.Text = items.Name;
                    label.Foreground = Brushes.Black;

                    itemsButton.Content = label;

                    itemsButton.Tag = items;
                    spProductButtons.Children.Add(itemsButton);

                    itemsButton.Click += btnSubCatagory_Click;
                }

                spProductButtons.Margin = new Thickness(0, 0, 5, 0);

                spProductButtons.Orientation = Orientation.Horizontal;
                spProductLables.Orientation = Orientation.Horizontal;

                spProductLables.SetValue(Grid.RowProperty, 0);
                sv.Content = spProductButtons;
                sv.SetValue(Grid.RowProperty, 1);
                CustomGrid mainGrid = new CustomGrid();
                // The Auto row sizes to the breadcrumb, ignoring its value of 10, and the single
                // star row gives the buttons the remaining height.
                mainGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(10, GridUnitType.Auto) });
                mainGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(90, GridUnitType.Star) });
                mainGrid.Children.Add(spProductLables);
                mainGrid.Children.Add(sv);
                mainGrid.SetValue(Grid.RowProperty, 1);
                mainGrid.SetValue(Grid.ColumnProperty, 2);

                // A one-row, two-column header layout entry is added to HfdList so the designer
                // can size the picker grid.
                HFD hfd = new HFD(0);
                hfd.RowDefinitions = 1;
                hfd.ColumnDefinitions = 2;
                hfd.address = FTabs.Header.ToString();

                _configData.HfdList.Add(hfd);
                _dh.SetMaxHeightAndWidth(_configData, hfd, mainGrid);
                mainGrid.Margin = new Thickness(5, 0, 0, 0);

                this.mainGridPanel.Children.Add(mainGrid);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each child row becomes a button tagged with its master data; the name label is added
        /// only when the Tag is null, empty, or a path to a file that does not exist.
        /// </summary>
        private void ProductsWithImagesAddtoWrappanel(List<CommonMstData> parentList)
        {
            spProductButtons.Margin = new Thickness(10, 10, 15, 5);
            foreach (CommonMstData items in parentList)
            {
                var button = new TransButton();
                button.FontSize = 12;
                button.FontWeight = FontWeights.SemiBold;
                button.Height = 60;
                button.Width = 70;
                button.Margin = new Thickness(1);
                button.Tag = items;
                button.Click += btnSubCatagory_Click;

                var label = new TextBlock();
                label.TextWrapping = TextWrapping.Wrap;
                label.Text = items.Name;
                label.Foreground = Brushes.Black;

                StackPanel subLableImage = new StackPanel();
                if (items.Tag != null)
                {
                    var path = items.Tag.ToString();
                    if (!string.IsNullOrEmpty(path))
                    {
                        bool isExists = File.Exists(path);
                        if (!isExists)
                            subLableImage.Children.Add(label);
                    }
                    else
                    {
                        subLableImage.Children.Add(label);
                    }
                }
                else
                {
                    subLableImage.Children.Add(label);
                }
                button.Content = subLableImage;
                spProductButtons.Children.Add(button);
            }
        }

        private void AddingFinalProducttoDisplayGrid(CommonMstData itemMst)
        {
            try
            {
                // Rows with Id 0 or less are ignored.
                if (itemMst.Id > 0)
                {
                    var table = new FusilDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
                    // Matches body rows on the Product Id; the first match has its quantity raised
                    // by 1 (e.g. 2 becomes 3) instead of a second row being added.
                    List<FTransDynamicData> list = _dexph.GetBodyDataSource(table).ToList().Where(x => x.GetCMDTValue(FCols.Product.ToString()).Id.Equals(itemMst.Id)).ToList();
                    if (list != null && list.Count > 0)
                    {
                        list[0].AssignKeyValue(FCols.Qty.ToString(), list[0].GetDecimalTValue(FCols.Qty.ToString()) + 1);

                        // When a discount structure is set in the header, the row is recalculated
                        // with the last flag true, otherwise false.
                        if (_configData._headerData.GetCMDTValue(AccERPColNames.DiscStructure.ToString()) != null
                            && _configData._headerData.GetCMDTValue(AccERPColNames.DiscStructure.ToString()).Id > 0)
                        {
                            new AccERPCalculationHelper().AccERPCalculations(list[0], _configData._headerData, false, true, false, true);
                        }
                        else
                        {
                            new AccERPCalculationHelper().AccERPCalculations(list[0], _configData._headerData, false, true, false, false);
                        }

                        new FIDevExpHelper().RowAddFunctionsCalculations(table.address, list[0], _configData);
                        _dexph.UpdateBodySummaryData(table);
                    }
                    else
                    {
                        // With no match, a new row built from the body defaults gets the product
                        // and goes through the shared add process.
                        var ftransdynamicdata = new FTransDynamicData(
                            new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(table)));
                        ftransdynamicdata.AddMemberToDict(FCols.Product.ToString(),
                            FDataTypes.CmDt.ToString(), itemMst);

                        new AccSIAddProcess().AddProductsToBody(table, ftransdynamicdata, _configData);
                    }
                    // Totals are recomputed in both cases; any exception in this method is
                    // swallowed.
                    _accERPCalHelper.CalculateBVBfrRoundoff(table, _configData, null);
                    _accERPCalHelper.CalculateBillValueAndBalance(_configData);
                }
            }
            catch
            {
            }
        }
        #endregion

        #region ------------- Subcatogory button process -------
        /// <summary>
        /// Breadcrumb root text, the name of the last clicked category, and whether the last click
        /// added a product; the breadcrumb methods use these to decide how to trim and extend the
        /// trail.
        /// </summary>
        private string buttonString = "";
        private string LableString = "";
        private bool subLableOK = false;
        public CustomScrollViewer? sv;
        public WrapPanel? spProductButtons;
        public StackPanel? spProductLables;

        /// <summary>
        /// Each button's Tag holds its CommonMstData; the breadcrumb is updated with the clicked
        /// name before deciding what to do.
        /// </summary>
        private void btnSubCatagory_Click(object sender, RoutedEventArgs e)
        {
            if (spProductButtons.Children.Count > 0)
            {
                CommonMstData? itemMst = (sender as TransButton).Tag as CommonMstData;

                if (commonList == null)
                    commonList = new TellaDex.Helpers.GetMstListHelper().GetMstListByQuery(ProductsListQuery());

                if (commonList != null)
                {
                    LableString = itemMst.Name;
                    SubLableDisplay();
                    List<CommonMstData> ParentList = commonList.Where(x => x.ParentId.Equals(itemMst.Id)).ToList();

                    // A GroupId other than 1 is added to the body as a product, and subLableOK is
                    // set so the next breadcrumb entry replaces this one; GroupId 1 swaps the
                    // buttons for its children.
                    if (itemMst.GroupId != 1)
                    {
                        AddingFinalProducttoDisplayGrid(itemMst);
                        subLableOK = true;
                        return;
                    }
                    else if (itemMst.GroupId == 1)
                    {
                        spProductButtons.Children.RemoveRange(0, spProductButtons.Children.Count);
                        ProductsWithImagesAddtoWrappanel(ParentList);
                        spProductButtons.Margin = new Thickness(0, 0, 0, 0);
                        subLableOK = false;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the breadcrumb and starts it with a root button; clicking that button rebuilds
        /// the picker from the top level.
        /// </summary>
        private void LableDisplay()
        {
            if (spProductLables.Children.Count > 0)
            {
                spProductLables.Children.RemoveRange(0, spProductLables.Children.Count);
            }
            Button button = new Button();
            button.IsTabStop = false;
            button.Height = 25;
            button.Foreground = Brushes.Blue;
            button.FontSize = 15;
            button.Content = buttonString;
            button.BorderBrush = Brushes.Transparent;
            button.Background = Brushes.Transparent;
            spProductLables.Children.Add(button);
            subLableOK = false;
            button.Click += btn_Click;
        }

        private void btn_Click(object sender, RoutedEventArgs e)
        {
            AddingMstListofItemsToDisplay();
        }

        /// <summary>
        /// The breadcrumb is the root button followed by arrow-and-button pairs; trimming to 5 or 3
        /// children keeps the root plus two or one levels before a new pair is added, e.g. 7
        /// children become 5 and then 7 again.
        /// </summary>
        private void SubLableDisplay()
        {
            if (!string.IsNullOrEmpty(LableString))
            {
                // After a product was added (subLableOK true), trimming happens even with a single
                // child, and the added button gets no click handler.
                if (spProductLables.Children.Count > 1 && subLableOK == false)
                {
                    if (spProductLables.Children.Count > 5)
                    {
                        spProductLables.Children.RemoveRange(5, spProductLables.Children.Count - 5);
                    }
                    else if (spProductLables.Children.Count > 3)
                    {
                        spProductLables.Children.RemoveRange(3, spProductLables.Children.Count - 3);
                    }
                }
                if (subLableOK == false)
                {
                    Button button = new Button();
                    button.IsTabStop = false;
                    button.Foreground = Brushes.Blue;
                    button.FontSize = 15;
                    button.Height = 25;
                    button.Content = LableString;
                    button.BorderBrush = Brushes.Transparent;
                    button.Background = Brushes.Transparent;
                    Label label = new Label();
                    label.Content = "-->";
                    label.Margin = new Thickness(0, 5, 0, 0);
                    spProductLables.Children.Add(label);
                    spProductLables.Children.Add(button);
                    button.Click += subBtn_Click;
                }
                else
                {
                    if (spProductLables.Children.Count > 5)
                    {
                        spProductLables.Children.RemoveRange(5, spProductLables.Children.Count - 5);
                    }
                    else if (spProductLables.Children.Count > 3)
                    {
                        spProductLables.Children.RemoveRange(3, spProductLables.Children.Count - 3);
                    }
                    Button button = new Button();
                    button.IsTabStop = false;
                    button.Foreground = Brushes.Blue;
                    button.FontSize = 15;
                    button.Height = 25;
                    button.Content = LableString;
                    button.BorderBrush = Brushes.Transparent;
                    button.Background = Brushes.Transparent;
                    Label label = new Label();
                    label.Content = "-->";
                    label.Margin = new Thickness(0, 5, 0, 0);
                    spProductLables.Children.Add(label);
                    spProductLables.Children.Add(button);
                }
            }
        }

        /// <summary>
        /// Only trims the breadcrumb to 5 or 3 children; the button panel is not rebuilt.
        /// </summary>
        private void subBtn_Click(object sender, RoutedEventArgs e)
        {
            if (spProductLables.Children.Count > 5)
            {
                spProductLables.Children.RemoveRange(5, spProductLables.Children.Count - 5);
            }
            else if (spProductLables.Children.Count > 3)
            {
                spProductLables.Children.RemoveRange(3, spProductLables.Children.Count - 3);
            }
        }

        #endregion

        #region ---------- Group Config ---------------

        /// <summary>
        /// Opening and restoring both rebuild the column configuration from a new
        /// FTransFeaturesData(0), so they return the same base layout.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new AccERPScreenConfigData().GetTransactionColumns(this.FMData, new FTransFeaturesData(0), this);
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            return new AccERPScreenConfigData().GetTransactionColumns(this.FMData, new FTransFeaturesData(0), this);
        }

        #endregion

        #region ---------- Others Button Configuration ------------

        /// <summary>
        /// Builds the configuration for the other tabs of the given menu item in view mode 2.
        /// </summary>
        public override FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId)
        {
            return new AccERPScreenConfigData().GetOtherTabsColumnsInViewProcess(menuItemId, new FTransFeaturesData(0), this, 2);
        }

        #endregion

        #region ---------- BodyValue Filling For View and Edit ----------

        public override void BodyValuesFilling(BFD bfd, FTransDynamicData? rowData, long transId, int tabId, string transactionType, FTransFeaturesData btnConfigData)
        {
            BodyRowValuesCalculationProcess(bfd, rowData, transId, tabId, transactionType);
        }

        /// <summary>
        /// When filling rows for view or edit, body rows on tab 0 get the row calculation with the
        /// third flag true, charges and deductions rows get their tax calculation, and other tabs
        /// are left as they are.
        /// </summary>
        private void BodyRowValuesCalculationProcess(BFD bfd, FTransDynamicData? rowData, long transId, int tabId, string transactionType)
        {
            if (bfd.address.Equals(FTabs.Body.ToString()) && tabId == 0)
            {
                _accERPCalHelper.AccERPCalculations(rowData, _configData._headerData, false, true, true, false);
            }
            else if (tabId == Convert.ToInt32(FOtherTabs.ChargesandDeductions))
            {
                new FusilTransHelper().CalculateChargesDeductionsTaxes(rowData, false, _configData._headerData);
            }
        }

        /// <summary>
        /// A non-empty interface type uses the edit-mode balance calculation; otherwise the usual
        /// pre-round-off and bill value chain runs; the base handler runs last in both cases.
        /// </summary>
        public override void BillValueCalculation(BFD bfd, string? typeOfInterface)
        {
            if (typeOfInterface != null && !string.IsNullOrEmpty(typeOfInterface))
            {
                _accERPCalHelper.CalculateBalanceForSIInEditMode(_configData);
            }
            else
            {
                _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                _accERPCalHelper.CalculateBillValueAndBalance(_configData);
            }

            base.BillValueCalculation(bfd, typeOfInterface);
        }

        #endregion

        public override void RowShortcutProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData? rowData, BFD bfd)
        {
            // A shortcut on the Narration column alone opens the narration editor, copies the text
            // back only on OK, and skips the general shortcut window.
            if (colsList != null && colsList.Count == 1)
            {
                if (colsList[0].ColumnName == FCols.Narration.ToString())
                {
                    NarrationShortCutBodyUC narUC = new NarrationShortCutBodyUC(rowData.GetStringTValue(FCols.Narration.ToString()), FCols.Narration.ToString());
                    if (narUC.win.OKClicked)
                    {
                        rowData.AssignKeyValue(FCols.Narration.ToString(), narUC._narrationData.Narration1);
                    }
                    return;
                }
            }

            var shortcuts = new FIBodyShortcuts(colsList, rowData, this, bfd, _configData._editTransDetails.EditCatogery);

            // The OK handler is attached before the modal window opens; afterwards totals are
            // recomputed with CalculateBV instead of CalculateBillValueAndBalance.
            shortcuts._cwin._ButtonOkClickEvent += new FIBodyShortcutHelper(shortcuts, _configData, bfd, this).ShortcutOkClickProcess;

            shortcuts._cwin.ShowDialog();

            if (shortcuts != null && shortcuts._cwin.OKClicked)
            {
                _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                _accERPCalHelper.CalculateBV(_configData);
            }
        }
    }
}
