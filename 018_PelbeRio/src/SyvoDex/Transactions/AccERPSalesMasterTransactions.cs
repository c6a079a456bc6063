/*
 * Handles the sales transaction window's events: configuration lookups, body row filling, header
 * buttons, checkboxes, the Enter key, combo changes and focus loss. Most handlers follow one
 * chain. They change a header or body value, recalculate the affected rows through
 * AccERPCalculations or AccERPCalculationsForAllRows, then run CalculateBVBfrRoundoff followed by
 * CalculateBillValueAndBalance so the bill totals match the rows. Menu-dependent choices use
 * BaseMenuItemId when it is positive, otherwise MenuItemId. Most overridden event handlers finish
 * by calling the base handler, so the base behaviour still runs after the local recalculation.
 */
using BelveLin.Helpers;
using CalroVio;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.AccSalesReturns;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Import;
using FI_TransDesigner.Loyalti;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.ShortcutsHelper;
using FI_TransDesigner.TransData;
using ZendaVan.LandevelDesigner;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Xml.Linq;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// This transaction consists of backend methods for Sales Creation window.
    /// </summary>
    public partial class AccERPSalesMasterTransaction : LandevelBaseTrans
    {
        /// <summary>
        /// This method to store configuration values for menu itemss
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            // The columns are built from a new FTransFeaturesData(0) instead of the live
            // _configData. The configure button therefore gets the screen's column definitions
            // independent of the current window state.
            return new AccERPScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(0), this);
        }

        /// <summary>
        /// This method to get configuration values for menu itemss
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            // Restore builds its result exactly as the configure button does, from a fresh
            // FTransFeaturesData(0).
            return new AccERPScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(0), this);
        }

        /// <summary>
        /// This method to get configuration values for Sub Tabs
        /// </summary>
        public override FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId)
        {
            // otabType is chosen from the window's own menu, while the columns are fetched for the
            // menuItemId argument. For example, a window whose base menu is the stock transfer
            // note gets type 1, a purchase invoice gets 2, and a sales invoice keeps 0.
            int otabType = 0;
            int menuToCheck = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                menuToCheck = FMData.BaseMenuItemId;
            }
            if (menuToCheck.Equals(Convert.ToInt32(Enums.MenuItemId.PurchaseInvoice)) || menuToCheck.Equals(Convert.ToInt32(Enums.MenuItemId.PurchaseOrder)))
            {
                otabType = 2;// Purchases_ChargesDeductionsW
            }
            else if (menuToCheck.Equals(Convert.ToInt32(Enums.MenuItemId.StockTransferNote)))
            {
                otabType = 1;// StockTransferNote_ChargesDeductionsW
            }

            return new AccERPScreenConfigData().GetOtherTabsColumnsInViewProcess(menuItemId, new FTransFeaturesData(0), this, otabType);
        }

        /// <summary>
        /// This method bind transaction body values in black
        /// </summary>
        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType, FTransFeaturesData btnConfigData)
        {
            // Row filling is delegated to the calculation process below, and btnConfigData is not
            // passed on.
            BodyRowValuesCalculationProcess(bfd, rowData, transId, tabId, transactionType);
        }

        /// <summary>
        /// This method call to calculate each row in body
        /// </summary>
        private void BodyRowValuesCalculationProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType)
        {
            // Only the main body tab (tabId 0) goes through AccERPCalculations. The charges and
            // deductions tab gets its own tax and HSN handling. Rows of any other tab are left as
            // they are.
            if (bfd.address.Equals(Enums.FTabs.Body.ToString()) && tabId == 0)
            {
                if (!string.IsNullOrEmpty(transactionType))
                {
                    // With a transaction type, a draft edit uses the pattern (false, true, true,
                    // false). Every other type uses (false, false, true, false), which leaves the
                    // second flag off as well.
                    if (transactionType.Equals(Enums.TypeOfInterface.DraftEdit.ToString()))
                    {
                        _accERPCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, true, true, false);
                    }
                    else
                    {
                        _accERPCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, false, true, false);
                    }
                }
                else
                {
                    // Rows loaded against an invoice (the against-invoice fill's header pass puts
                    // it on the return as AgainstTransId before the rows) or under an existing
                    // voucher number are calculated without the first and last flags, so stored
                    // values are kept. A fresh row gets all four flags.
                    if (_configData._headerData.GetLongTValue(AccERPColNames.AgainstTransId.ToString()) > 0 
                        || !string.IsNullOrEmpty(_configData._headerData.GetStringTValue(Enums.FCols.VoucherNo.ToString())))
                    {
                        _accERPCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, true, true, false);
                    }
                    else
                    {
                        _accERPCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, true, true, true, true);
                    }
                }
            }
            else if (tabId == Convert.ToInt32(Enums.FOtherTabs.ChargesDeductions))
            {
                // Charges and deductions rows have their taxes calculated with false and the
                // header data, and then get an HSN code assigned.
                _fth.CalculateChargesDeductionsTaxes(rowData, false, _configData._headerData);
                _fth.AssingHSNCodeCDToRow(rowData);
            }
        }

        /// <summary>
        /// This method call to calculate bill value and balance in edit mode
        /// </summary>
        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            // A non-empty interface type, meaning a loaded transaction, uses the edit-mode bill
            // value calculation and refetches the party details for the header AccountId. A new
            // entry uses the normal two-step total recalculation.
            if (typeOfInterface != null && !string.IsNullOrEmpty(typeOfInterface))
            {
                _accERPCalHelper.BillValueAndBalanceCalculationInEditMode(_configData);
                _fth.GetHeaderPartyDetails(_configData._headerData, _configData._headerData.GetLongTValue(Enums.FCols.AccountId.ToString()));
            }
            else
            {
                _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                _accERPCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
            }
            int menuToCheck = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                menuToCheck = FMData.BaseMenuItemId;
            }
            // The invoice-number handling below applies only to stock transfer note windows,
            // resolved through the base menu id when present.
            if (menuToCheck.Equals(Convert.ToInt32(Enums.MenuItemId.StockTransferNote)))
            {//201215
                CommonMstData invoice = _configData._headerData.GetCMDTValue(Enums.FCols.InvoiceSearch.ToString());
                // When an invoice has been picked in InvoiceSearch, its name is copied into
                // AgnInvNo. The header's barcode, HSN and product alias entry columns are then
                // collapsed.
                if (invoice != null && invoice.Id > 0)
                {
                    _configData._headerData.AssignKeyValue(Enums.FCols.AgnInvNo.ToString(), invoice.Name);
                    _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, Enums.FCols.BarCode.ToString());
                    _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, Enums.FCols.HSNCode.ToString());
                    _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, Enums.FCols.ProductAlias.ToString());
                }
            }
            // The base calculation runs after every local path, including for menus other than the
            // stock transfer note.
            base.BillValueCalculation(bfd, typeOfInterface);
        }

        /// <summary>
        /// This method call when shortcut keys are used to recalculate the transactions as per transaction requiements.
        /// </summary>
        public override void RowShortcutProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, BFD bfd)
        {
            // A shortcut on exactly one column, Narration, opens the narration editor. Any other
            // column list, including several columns that include Narration, goes to the general
            // body shortcut window.
            if (colsList != null && colsList.Count == 1 && colsList[0].ColumnName == Enums.FCols.Narration.ToString())
            {
                if (rowData != null)
                {
                    NarrationShortCutBodyUC ntUC = new NarrationShortCutBodyUC(rowData.GetStringTValue(Enums.FCols.Narration.ToString()), Enums.FCols.Narration.ToString());
                    // The narration editor is read after it closes. Only OK writes Narration1 back
                    // into the row, and cancelling leaves the row unchanged.
                    if (ntUC.win.OKClicked)
                    {
                        rowData.AssignKeyValue(Enums.FCols.Narration.ToString(), ntUC._narrationData.Narration1);
                    }
                }
            }
            else
            {
                FIBodyShortcuts bodyShortcuts = new FIBodyShortcuts(colsList, rowData, this, bfd, _configData._editTransDetails.EditCatogery);
                // The OK handler is attached before ShowDialog, so the shortcut helper's
                // processing runs while the dialog is still open.
                bodyShortcuts._cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(new FIBodyShortcutHelper(bodyShortcuts, _configData, bfd, this).ShortcutOkClickProcess);
                bodyShortcuts._cwin.ShowDialog();
                // After OK, the bill totals are recalculated without the loyalty card list. After
                // cancel, nothing is recalculated.
                if (bodyShortcuts != null && bodyShortcuts._cwin.OKClicked)
                {
                    _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                    _accERPCalHelper.CalculateBillValueAndBalance(_configData);
                }
            }
        }

        #region ButtonClick
        /// <summary>
        /// This method call when Add button clicked by the user.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Nothing is done locally for a null column or a non-header column (an address not
            // starting with "H"). The base ButtonProcess is still called at the end.
            if (columnData != null)
            {//201220
                // The body BFD comes from a new LandevelDesignerHelper. Only the Add case uses it.
                BFD bfd = new LandevelDesignerHelper().GetBFD(Enums.FTabs.Body.ToString(), _configData);
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "Add":
                            // The totals are recalculated only when the add process returns a row.
                            if (AddButtonClickProcess() != null)
                            {
                                _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                _accERPCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                            }
                            break;
                        case "DiscPersFill":
                            DiscPercentageFillButtonProcess();
                            break;
                        case "AddlDiscPersFill":
                            AddlDiscPercentageFillButtonProcess();
                            break;
                        case "CS":
                            BtnCustomerSearch();
                            break;
                        case "CC":
                            BtnCustomerCreation();
                            break;
                        case "ChargesDeductions":
                            ChargesDeductionsProcess();
                            break;
                        case "BillsAdjustment":
                            BAButtonProcess();
                            break;
                        case "DA":
                            DocumentAttachmentProcess();
                            break;
                        case "Pay":
                            PaymentsProcess();
                            break;
                        case "CopyVNoFill":
                            CopyVNoFillProcess();
                            break;
                        case "GetProducts":
                            GetProductsButtonProcess(sender, columnData);
                            break;
                        case "AgInvFill":
                            AgainstInvoiceProcess(columnData);
                            break;
                        case "EWaybillDetails":
                            bool isGenerateEWaybill = false;
                            // The e-waybill dictionary is replaced by the one returned from the
                            // details window, which receives the current dictionary and the view
                            // id.
                            _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData, _configData._editTransDetails._ViewTransId, out isGenerateEWaybill);
                            break;
                        case "PC":
                            // Party creation returns a configuration that replaces _configData, so
                            // later handlers work on the returned object.
                            _configData = _fth.PartyCreationProcess(_configData);
                            break;
                        case "GetData":
                            // After the invoice data is fetched, the party details are reloaded
                            // for whatever AccountId the header now holds.
                            new SRAInvoicesDetailsHelper().GetSRAInvoicesDataButtonProcess(_configData, this);
                            _fth.GetHeaderPartyDetails(_configData._headerData, _configData._headerData.GetLongTValue(Enums.FCols.AccountId.ToString()));
                            break;
                        case "HSNSummary":
                            _fth.GetTaxSummaryDetailsByHSN(_configData, true);
                            break;
                        case "OSS":
                            _accERPCalHelper.OnlineStockSearchButtonPrpcess();
                            break;
                        case "ProductCreation":
                            new MastersCreationHelper().ProductCreation();
                            break;
                        case "PartyCreation":
                            new MastersCreationHelper().PartyCreation(Convert.ToInt32(Enums.MenuItemId.CustomerCreation), _configData._headerData);
                            break;
                        default:
                            break;
                    }
                }
            }
            // The base handler always runs, so it also sees clicks on buttons handled above.
            return base.ButtonProcess(sender, columnData, rowData);//To call Base Transaction row property open process
        }

        /// <summary>
        /// This method call when AgainstInvoice Fill option clicked by the user.
        /// </summary>
        private void AgainstInvoiceProcess(TransColumnPropertiesData columnData)
        {
            // Fills the lines from the invoice number in AgainstInvNo (the design's against-invoice
            // box, AccERPAgainstInvNo). The steps below run only when an invoice was found, which the
            // fill's header pass puts on the return as its link, AgainstTransId (AccERPAgainstTransId).
            new AccAgainstInvoiceFillProcess().AgainstInvoiceFillProcess(this, _configData._headerData.GetStringTValue(AccERPColNames.AgainstInvNo.ToString()), FMData, _configData);
            if (_configData._headerData.GetLongTValue(AccERPColNames.AgainstTransId.ToString()) > 0)
            {
                // Party details and e-invoice party data are reloaded for the account the invoice
                // brought in. The points calculation then reads CustomerId and SIVoucherNo from
                // the header as the fill left them.
                _fth.GetHeaderPartyDetails(_configData._headerData, _configData._headerData.GetLongTValue(Enums.FCols.AccountId.ToString()));
                _einHelper.PartyDetailsGettingProcess(_configData._headerData, Enums.FCols.AccountId.ToString());
                CalculateAvalablePointsForSR();
                BFD bfd = _dexph.GetBFD(Enums.FTabs.Body.ToString(), _configData);
                _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                _accERPCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                // BranchId and AccountId become read-only after a successful fill, keeping the
                // values taken from the invoice.
                ReadonlyColumn(Enums.FCols.BranchId.ToString());
                ReadonlyColumn(Enums.FCols.AccountId.ToString());
                // When the ZRA smart invoice validation passes, the body's quantity, discount rate
                // and discount columns become read-only.
                if (new ZRAHelper().ZRASmartInvoiceValidation())
                {
                    List<string> columnDetails = new List<string>();
                    columnDetails.Add(Enums.FCols.MainUnitQty.ToString());
                    columnDetails.Add(Enums.FCols.DISCRATE.ToString());
                    columnDetails.Add(Enums.FCols.DISC.ToString());
                    _dexph.ReadOnlyDevExpBodyOnlySelectedColumns(_configData, columnDetails);
                }
                // The header's product entry columns (barcode, alias, HSN) are collapsed, so no
                // lines can be added from the header strip.
                _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, Enums.FCols.BarCode.ToString());
                _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, Enums.FCols.ProductAlias.ToString());
                _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, Enums.FCols.HSNCode.ToString());
            }
        }

        private void ReadonlyColumn(string colName)
        {
            // A column missing from the header, or one without a UI element, is skipped silently.
            FTransValuesData columnData = _configData._headerData.GetValue(colName);
            if (columnData != null && columnData.Element != null)
            {
                new FV2DesignerHelper().GetUIElementAndSetReadOnly(columnData.Element);
            }
        }

        /// <summary>
        /// This method call when Calculate available points in return invoice
        /// </summary>
        private void CalculateAvalablePointsForSR()
        {//220528
            // Nothing is stored when loyalty points are disabled. When they are enabled,
            // CurLoyaltyPoints is always written, and it stays 0 when there is no sales invoice
            // voucher number.
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                decimal availablePoints = 0;
                if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(Enums.FCols.SIVoucherNo.ToString())))
                {
                    // Sums AddPoints minus LessPoints for the header's CustomerId, and ISNULL
                    // makes the result 0 when there are no matching rows. For example, additions
                    // of 150 and deductions of 40 give 110.
                    string getAvlblPointsqry = " select ISNULL(SUM(AddPoints)-SUM(LessPoints),0) as AvailablePoints from dbo." + Enums.FTables.FLoyalityLedger.ToString() + Environment.NewLine +
                                    " where CustomerId = " + _configData._headerData.GetLongTValue(Enums.FCols.CustomerId.ToString()) + Environment.NewLine +
                                    " Group by CustomerId";
                    string result = new GetDataBaseResultHelper().GetResultFromDB(getAvlblPointsqry);
                    if (!string.IsNullOrEmpty(result))
                    {
                        // A result that cannot be parsed leaves availablePoints at 0, because
                        // TryParse sets its out value to 0 on failure.
                        decimal.TryParse(result, out availablePoints);
                    }
                }
                _configData._headerData.AddMemberToDict(Enums.FCols.CurLoyaltyPoints.ToString(), Enums.FDataTypes.Decimal.ToString(), availablePoints);
            }
        }

        /// <summary>
        /// This method call when GetProducts button clicked by the user.
        /// </summary>
        private void GetProductsButtonProcess(object sender, TransColumnPropertiesData columnData)
        {
            // The default product list comes from the first ProductId header column (the strip's
            // product), if there is one.
            List<TransColumnPropertiesData> hrdCols = _configData.HeaderColsList.Where(x => x.ColumnName.Equals("ProductId")).ToList();
            List<ReportSelectionCommonMstData> productIdsDataList = new List<ReportSelectionCommonMstData>();
            if (hrdCols != null && hrdCols.Count > 0)
            {
                productIdsDataList = hrdCols[0].DefaultGroupValuesList;
            }
            // The product picker gets the header data and the default product list, which is empty
            // when the header has no ProductId column.
            AccERPSIGetProductsUC statementsUC = new AccERPSIGetProductsUC(_configData._headerData, productIdsDataList);
            if (statementsUC.cwin.OKClicked)
            {
                // The BFD is taken from the picker's own configuration, so the products are read
                // from the picker grid and not from the transaction body.
                BFD bfd = _fdh.GetBFD(Enums.FTabs.Body.ToString(), statementsUC._configData);
                GetProductsOKClickProcess(bfd, sender, columnData);
            }
        }

        /// <summary>
        /// This method to conduct query for get products data.
        /// </summary>
        private void GetProductsOKClickProcess(BFD pbfd, object sender, TransColumnPropertiesData columnData)
        {
            // The picked rows come from the picker grid. The transaction body is cleared and
            // rebuilt only when at least one picked row has a quantity above zero.
            List<FTransDynamicData> productFTransDynamicData = _dexph.GetBodyDataSource(pbfd).ToList();
            if (productFTransDynamicData != null && productFTransDynamicData.Count > 0)
            {
                // Only products with a quantity above zero are carried into the body.
                FTransDynamicData[] productTransDataList = productFTransDynamicData.Where(x => x.GetDecimalTValue(Enums.FCols.Qty.ToString()) > 0).ToArray();
                // For example, picked quantities of 2, 0 and 5 produce two body rows. Rows with
                // zero quantity are dropped.
                if (productTransDataList != null && productTransDataList.Count() > 0)
                {
                    BFD bfd = _fdh.GetBFD(Enums.FTabs.Body.ToString(), _configData);
                    // The existing body rows are removed before the picked products are added, so
                    // this replaces the body rather than appending to it. The edit id is passed to
                    // the clear.
                    _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
                    for (int i = 0; i < productTransDataList.Count(); i++)
                    {
                        // Each new row starts from the body's default dictionary and then takes
                        // its product and quantity from the picked product.
                        FTransDynamicData rowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                        // ProductName receives the product's Id, and MainUnitQty receives the
                        // picked Qty.
                        rowData.AssignKeyValue(Enums.FCols.ProductName.ToString(), productTransDataList[i].GetCMDTValue(Enums.FCols.Product.ToString()).Id);
                        rowData.AssignKeyValue(Enums.FCols.MainUnitQty.ToString(), productTransDataList[i].GetDecimalTValue(Enums.FCols.Qty.ToString()));

                        // Each new row is calculated with all four flags set, as for a freshly
                        // entered line, before the base button handler runs for it.
                        _accERPCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, true, true, true, true);
                        {//220425
                            base.ButtonProcess(sender, columnData, rowData);
                        }

                        // The row is added to the grid source only after calculation and the base
                        // handler, so it arrives fully computed.
                        _dexph.AddItemsToSource(bfd, rowData);
                    }

                    // The totals run once after all rows are added, with an empty XElement list
                    // and no loyalty card list.
                    _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, new List<XElement>());
                    _accERPCalHelper.CalculateBillValueAndBalance(_configData);
                }
            }
        }

        /// <summary>
        /// This method call when BA button clicked by the user.
        /// </summary>
        private void BAButtonProcess()
        {
            int menuItemToCheck = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                menuItemToCheck = FMData.BaseMenuItemId;
            }
            string pendingForParm = string.Empty;
            // Purchase invoice and purchase order look up pending payments. Stock transfer note,
            // quick sales and every other menu look up pending receipts.
            switch (menuItemToCheck)
            {
                case (int)Enums.MenuItemId.PurchaseInvoice:
                case (int)Enums.MenuItemId.PurchaseOrder:
                    {
                        pendingForParm = Convert.ToInt32(Enums.PendingType.Payment).ToString();
                        break;
                    }
                case (int)Enums.MenuItemId.StockTransferNote:
                case (int)Enums.MenuItemId.QuickSales:
                    {
                        pendingForParm = Convert.ToInt32(Enums.PendingType.Receipt).ToString();
                        break;
                    }
                default:
                    {
                        //Sales Invoice
                        pendingForParm = Convert.ToInt32(Enums.PendingType.Receipt).ToString();
                        break;
                    }
            }
            if (!string.IsNullOrEmpty(pendingForParm))
            {
                // The bills adjustment window gets the header and the edit details. The bill value
                // and balance are recalculated inside the using block, before the window object is
                // disposed, using a separate calculation helper instance.
                using (FBillsAdjustments billWindow = new FBillsAdjustments(_configData._headerData, pendingForParm, _configData._editTransDetails))
                {
					new AccERPCalculationHelper().CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
				}
            }
        }

        /// <summary>
        /// This method call when DA button clicked by the user.
        /// </summary>
        private void DocumentAttachmentProcess()
        {
            // The attachment window is constructed with the header and the edit details, and
            // disposed as soon as the using block ends. Nothing else is done here.
            using (AccDocAttachmentUC docAttachmentUC = new AccDocAttachmentUC(_configData._headerData, _configData._editTransDetails))
            {

            }
        }

        #endregion

        #region CheckBoxProcess

        /// <summary>
        /// This method call when Checkbox clicked by the user.
        /// </summary>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
			// Only header checkboxes are handled locally. The base CheckBoxProcess runs for every
			// checkbox.
			if (columnData != null && columnData.Address.StartsWith("H"))
			{
				BFD bfd = _fdh.GetBFD(Enums.FTabs.Body.ToString(), _configData);
				switch (columnData.ColumnName)
				{//220425
					case "Inclusive":
						// Toggling Inclusive recalculates the header strip first. Body rows and
						// bill totals are recalculated only when the body has rows.
						_accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
						List<FTransDynamicData> productFTransDynamicDataList = _dexph.GetBodyDataSource(bfd).ToList();
						if (productFTransDynamicDataList != null && productFTransDynamicDataList.Count > 0)
						{
							_accERPCalHelper.AccERPCalculationsForAllRows(bfd, _configData._headerData, false, true, false, false);
							_accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
							_accERPCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
						}
						break;
					case "AmountReturn":
						// Checking AmountReturn zeroes TotalCD. The bill value is recalculated
						// whether the box was checked or cleared.
						if (_configData._headerData.GetBooleanTValue(Enums.FCols.AmountReturn.ToString()))
						{
							_configData._headerData.AssignKeyValue(Enums.FCols.TotalCD.ToString(), (decimal)0);
						}
						_accERPCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
						break;
					case "IsEInvoice":
						// When checked, the e-invoice party details and the tax class description
						// are fetched. When cleared, the party details are assigned by
						// TransReqValsHelper.
						if (_configData._headerData.GetBooleanTValue(Enums.FCols.IsEInvoice.ToString()))
						{
							_einHelper.PartyDetailsGettingProcess(_configData._headerData, Enums.FCols.AccountId.ToString());
							_einHelper.TaxclassDescriptionProcess(_configData._headerData);
						}
						else
						{
							new TransReqValsHelper().PartyDetailsAssigningForEinvoice(_configData._headerData, Enums.FCols.AccountId.ToString());
						}
						break;
					case "IsEWaybill":
						// The e-invoice and e-waybill columns are added to the header dictionary
						// before the default waybill values are built, which replaces
						// _eWaybillDict.
						new TransReqValsHelper().AddEInvAndEWBColumnsToHeaderDictionary(_configData._headerData);
						_eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, Enums.FCols.AccountId.ToString());
						break;
					default:
						break;
				}
			}
            return base.CheckBoxProcess(sender, columnData, rowData);
        }
        #endregion

        #region textboxPreviewKeyDown

        /// <summary>
        /// This method call when preview key down event triggered.
        /// </summary>
        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            // Only the Enter key is handled, and only when EditCatogery is empty. Other keys, and
            // Enter while an edit category is set, go straight to the base handler.
            if (e.Key == Key.Return && string.IsNullOrEmpty(_configData._editTransDetails.EditCatogery))
            {
                BFD bfd = _fdh.GetBFD(Enums.FTabs.Body.ToString(), _configData);
                // Enter in the HSN code, product alias or barcode box adds the line. For an HSN
                // code, the code's product is resolved first.
                if (columnData != null && (columnData.ColumnName.Equals(Enums.FCols.HSNCode.ToString()) || columnData.ColumnName.Equals(Enums.FCols.ProductAlias.ToString()) || columnData.ColumnName.Equals(Enums.FCols.BarCode.ToString())))
                {
                    if (columnData.ColumnName.Equals(Enums.FCols.HSNCode.ToString()))
                    {
                        new AccERPTransHelper().CodeProductAddingProcess(columnData, _configData);
                    }
                    // The focus-loss handler is called directly, so that column's
                    // LostKeyboardFocus case runs before the add, for example resolving a product
                    // alias.
                    LostKeyboardFocus(sender, columnData, rowData);
                    FTransDynamicData rd = AddButtonClickProcess();
                    _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                    _accERPCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                    // The base button handler receives the added row, which may be null when the
                    // add produced no row.
                    base.ButtonProcess(sender, columnData, rd);
                }
                else if (columnData.ColumnName.Equals(AccERPColNames.CopyVNo.ToString()))
                {
                    // Enter in the copy voucher number box copies that voucher's data and then
                    // recalculates the bill totals.
                    CopyVNoFillProcess();
                    _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                    _accERPCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                }
                else if (columnData.ColumnName.Equals(AccERPColNames.AgainstInvNo.ToString()))
                {
                    // Enter in the against-invoice box runs the same fill as the AgInvFill button.
                    AgainstInvoiceProcess(columnData);
                }
            }
            return base.TextBoxPreviewKeyDown(sender, columnData, rowData, e);
        }

        #endregion

        #region Private

        /// <summary>
        /// This method call when date picker selected date changed.
        /// </summary>
        public override int DatePickerSelectedDateChanged(object sender, TransColumnPropertiesData columnData)
        {
            // Returns 0 without calling the base handler. Header date changes are recalculated in
            // LostKeyboardFocus's Date case instead.
            return 0;
        }

        /// <summary>
        /// This method call when combobox selection changed.
        /// </summary>
        public override int ComboBoxSelectionChangedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                _fdh.GetBFD(Enums.FTabs.Body.ToString(), _configData);
                // Selecting a header product runs the header calculation with all three flags set,
                // the same as leaving the ProductId box.
                if (columnData.ColumnName == "ProductId")
                {
                    _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, true);
                }
            }
            return base.ComboBoxSelectionChangedProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// This method call when control moved from one control to another.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowdata)
        {
            // Header columns are handled first, keyed by column name. Body columns are handled
            // only for the Body address and a non-null row. The base handler always runs last.
            if (columnData != null && columnData.Address.StartsWith("H"))
            {//201220
                switch (columnData.ColumnName)
				{//220425
                    case "Date":
                        BFD bfd = _fdh.GetBFD(Enums.FTabs.Body.ToString(), _configData);
                        // The exchange rate is reassigned for the new date before all rows and the
                        // charges and deductions taxes are recalculated.
                        _fdh.AssignExchangeRate(_configData._headerData);
                        _accERPCalHelper.AccERPCalculationsForAllRows(bfd, _configData._headerData, true, true, false, false);
                        _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _accERPCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                        break;
                    case "BranchId":
                        // Refills the branch default accounts, which takes effect only for a new
                        // transaction.
                        SetBranchPreferences();
                        break;
                    case "AccountId":
                        BFD body = _fdh.GetBFD(Enums.FTabs.Body.ToString(), _configData);
                        // The tax class is set from the account's state first, so the row and
                        // header recalculations below use the new class.
                        _viewModel.AssignTaxclassAsperAccountState(_configData._headerData);//260424
                        _fdh.ChangeAccountIdInCDAndPay(_configData);
                        _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, Enums.FCols.AccountId.ToString());
                        _fth.GetHeaderPartyDetails(_configData._headerData, _configData._headerData.GetLongTValue(Enums.FCols.AccountId.ToString()));
                        _accERPCalHelper.AccERPCalculationsForAllRows(body, _configData._headerData, false, true, false, false);
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                        _accERPCalHelper.CalculateBVBfrRoundoff(body, _configData);//250424
                        _accERPCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);//250424
                        break;
                    case "PriceListId":
                        BFD body1 = _fdh.GetBFD(Enums.FTabs.Body.ToString(), _configData);
                        // A price list change recalculates all rows and the header with the first
                        // flag set, unlike the tax class change below.
                        _accERPCalHelper.AccERPCalculationsForAllRows(body1, _configData._headerData, true, true, false, false);
						_accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, false);
						_accERPCalHelper.CalculateBVBfrRoundoff(body1, _configData);
						_accERPCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
						break;
					case "TaxClass":
						BFD body2 = _fdh.GetBFD(Enums.FTabs.Body.ToString(), _configData);
						// A tax class change recalculates with the first flag off and also
						// recalculates the taxes in charges and deductions.
						_accERPCalHelper.AccERPCalculationsForAllRows(body2, _configData._headerData, false, true, false, false);
						_accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
						_viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
						_accERPCalHelper.CalculateBVBfrRoundoff(body2, _configData);
						_accERPCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
						break;
					case "DiscStructure":
						BFD body3 = _fdh.GetBFD(Enums.FTabs.Body.ToString(), _configData);
						// A discount structure change recalculates all rows with the pattern
						// (true, true, false, true) and does not run a header calculation.
						_accERPCalHelper.AccERPCalculationsForAllRows(body3, _configData._headerData, true, true, false, true);
						_accERPCalHelper.CalculateBVBfrRoundoff(body3, _configData);
						_accERPCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
						break;
					case "ProductId":
                        _accERPCalHelper.GetUnitsByProductId(_configData);
						_accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, true);//Mandatory because kept isProductChanged=True
						break;
                    case "HUnitId":
                        // A unit change in the header strip recalculates it with the first flag
                        // set. Quantity, rate and discount rate changes below leave it off.
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, false);
                        break;
                    case "HQty":
                    case "R":
                    case "WOPDiscRate":
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                        break;
                    case "HWOPDisc":
                        // Entering a header discount amount resets WOPDiscRate to 0 before
                        // recalculating. Editing WOPDiscRate itself keeps the rate.
                        _configData._headerData.AssignKeyValue(Enums.FCols.WOPDiscRate.ToString(), (decimal)0);
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                        break;
                    case "WOPAddlDiscRate":
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                        break;
                    case "HWOPAddlDisc":
                        // The additional discount follows the same rule: an amount entry clears
                        // WOPAddlDiscRate.
                        _configData._headerData.AssignKeyValue(Enums.FCols.WOPAddlDiscRate.ToString(), (decimal)0);//230424
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                        break;
                    case "Cash":
                    case "Card":
                        // Leaving the Cash or Card box only recalculates the refund. The bill
                        // totals are not rerun.
                        _accERPCalHelper.CalculateRefund(_configData._headerData);
                        break;
                    case "ProductAlias":
                        _fdh.ProductAliasProcess(_configData);
						CommonMstData productAlias = _configData._headerData.GetCMDTValue(Enums.FCols.ProductAlias.ToString());
						// The header is recalculated only when the alias resolved to a product
						// with a positive Id.
						if (productAlias != null && productAlias.Id > 0)
						{
							_accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, true);
						}
						break;
					case "RoundoffType"://250424
						BFD body7 = _fdh.GetBFD(Enums.FTabs.Body.ToString(), _configData);
						_accERPCalHelper.CalculateBVBfrRoundoff(body7, _configData);
						_accERPCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
						break;
					case "BvBfrRoundoff":
						// Any loaded transaction (edit, view or reprint id above 0) uses the
						// edit-mode bill value calculation. A new one uses the normal calculation.
						if (_configData._editTransDetails._EditTransId > 0 || _configData._editTransDetails._ViewTransId > 0 || _configData._editTransDetails._ReprintTransId > 0)
						{
							_accERPCalHelper.BillValueAndBalanceCalculationInEditMode(_configData);
						}
						else
						{
							_accERPCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
						}
						break;
					default:
						break;
				}
			}
			else if (columnData != null && columnData.Address.Equals(Enums.FTabs.Body.ToString()))
			{
				BFD bfd = _fdh.GetBFD(columnData.Address, _configData);
				if (rowdata != null)
				{
					switch (columnData.ColumnName)
					{
						case "ProductName":
							if (!columnData.DataType.Equals(Enums.FDataTypes.CommonMst.ToString()))
							{
								// When the ProductName column is not a common-master type, SerialYN
								// is set to 1 before the row is calculated.
								rowdata.AssignKeyValue(Enums.FCols.SerialYN.ToString(), 1);
								// Totals after a product change pass null for the loyalty card
								// list. The unit change below does the same.
								_accERPCalHelper.AccERPCalculations(bfd, rowdata, _configData._headerData, true, true, true, false);
								_accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
								_accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
							}
							break;
						case "UnitId":
							// A unit change uses the pattern (true, true, false, false).
							_accERPCalHelper.AccERPCalculations(bfd, rowdata, _configData._headerData, true, true, false, false);
							_accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
							_accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
							break;
						case "MainUnitQty":
						case "RATE":
							// Quantity and rate changes use the pattern (false, true, false, true)
							// before the totals are recalculated.
							_accERPCalHelper.AccERPCalculations(bfd, rowdata, _configData._headerData, false, true, false, true);
							_accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
							_accERPCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
							break;
						case "DISCRATE":
							// The entered rate is checked first. If the rate ends up 0, the
							// discount amount is also cleared. For example, changing DISCRATE from
							// 10 to 0 sets DISC to 0 before the row is recalculated.
							_accERPCalHelper.CheckDiscRate(rowdata, Enums.FCols.DISCRATE.ToString());
							var discRate = rowdata.GetDecimalTValue(Enums.FCols.DISCRATE.ToString());
							if (discRate.Equals(0))
							{
								rowdata.AssignKeyValue(Enums.FCols.DISC.ToString(), (decimal)0);
							}
							_accERPCalHelper.AccERPCalculations(bfd, rowdata, _configData._headerData, false, true, false, false);
							_accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
							_accERPCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
							break;
						case "DISC":
							// A typed discount amount is turned into DISCRATE from DISC and RATE.
							// The derived rate then goes through the same check and zero rule as a
							// typed rate.
							var discRateVal = new AccERPTransHelper().DiscRateCalculation(rowdata.GetDecimalTValue(Enums.FCols.DISC.ToString()), rowdata.GetDecimalTValue(Enums.FCols.RATE.ToString()));
							rowdata.AssignKeyValue(Enums.FCols.DISCRATE.ToString(), discRateVal);
							_accERPCalHelper.CheckDiscRate(rowdata, Enums.FCols.DISCRATE.ToString());
							discRate = rowdata.GetDecimalTValue(Enums.FCols.DISCRATE.ToString());
							if (discRate.Equals(0))
							{
								rowdata.AssignKeyValue(Enums.FCols.DISC.ToString(), (decimal)0);
							}
							_accERPCalHelper.AccERPCalculations(bfd, rowdata, _configData._headerData, false, true, false, false);
							_accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
							_accERPCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
							break;
						case "ADDLDISCRATE":
							// The additional discount rate follows the same check-then-clear rule,
							// applied to ADDLDISC.
							_accERPCalHelper.CheckDiscRate(rowdata, Enums.FCols.ADDLDISCRATE.ToString());
							var addlDiscRate = rowdata.GetDecimalTValue(Enums.FCols.ADDLDISCRATE.ToString());
							if (addlDiscRate.Equals(0))
							{
								rowdata.AssignKeyValue(Enums.FCols.ADDLDISC.ToString(), (decimal)0);
							}
							_accERPCalHelper.AccERPCalculations(bfd, rowdata, _configData._headerData, false, true, false, false);
							_accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
							_accERPCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
							break;
						case "ADDLDISC":
							var rate = rowdata.GetDecimalTValue(Enums.FCols.RATE.ToString());
							var disc = rowdata.GetDecimalTValue(Enums.FCols.DISC.ToString());
							// The additional discount rate is derived against the rate after the
							// first discount. For example, RATE 200 with DISC 20 gives a base of
							// 180 for the entered ADDLDISC.
							var rateDiff = rate - disc;
							var addlDiscRateVal = new AccERPTransHelper().DiscRateCalculation(rowdata.GetDecimalTValue(Enums.FCols.ADDLDISC.ToString()), rateDiff);
							rowdata.AssignKeyValue(Enums.FCols.ADDLDISCRATE.ToString(), addlDiscRateVal);
							_accERPCalHelper.CheckDiscRate(rowdata, Enums.FCols.ADDLDISCRATE.ToString());
							addlDiscRate = rowdata.GetDecimalTValue(Enums.FCols.ADDLDISCRATE.ToString());
							if (addlDiscRate.Equals(0))
							{
								rowdata.AssignKeyValue(Enums.FCols.ADDLDISC.ToString(), (decimal)0);
							}
							 _accERPCalHelper.AccERPCalculations(bfd, rowdata, _configData._headerData, false, true, false, false);
							_accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
							_accERPCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
							break;
						case "GMD":
							_accERPCalHelper.CalculateAfterGMDValues(rowdata, _configData._headerData, bfd);
							// The row is always recalculated from GMD, but the bill totals are
							// rerun only when CheckTransactionType accepts the edit details.
							if (_dexph.CheckTransactionType(_configData._editTransDetails))
							{
								_accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
								_accERPCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
							}
							break;
						default:
							break;
					}
				}
			}
			return base.LostKeyboardFocus(sender, columnData, rowdata);
        }

        /// <summary>
        /// This method call when update button set off calculation going on
        /// </summary>
        private FTransDynamicData AddButtonClickProcess()
        {
            AccSIAddProcess addProcess = new AccSIAddProcess();
            // The add process gets the header and a new empty row list, and returns the row it
            // built, which may be null.
            return addProcess.AddButtonClickProcess(_configData._headerData, new List<FTransDynamicData>(), _configData);
		}

		/// <summary>
		/// This method call when Charges deductions button clicked by the user.
		/// </summary>
		private void ChargesDeductionsProcess()
        {
            int menuItemToCheck = FMData.MenuItemId;
            if(FMData.BaseMenuItemId>0)
            {
                menuItemToCheck = FMData.BaseMenuItemId;
            }
			// Purchase menus open charges and deductions as type 2, and the stock transfer note as
			// type 1. Any other menu, such as a sales invoice, opens nothing.
			if (menuItemToCheck.Equals(Convert.ToInt32(Enums.MenuItemId.PurchaseOrder)) || menuItemToCheck.Equals(Convert.ToInt32(Enums.MenuItemId.PurchaseInvoice)))
			{
				using (FChargesDeductionsUC chargesUC = new FChargesDeductionsUC(_configData._headerData, 2, _configData._editTransDetails))
				{
					BFD bfd = _fdh.GetBFD(Enums.FTabs.Body.ToString(), _configData);
					// The totals are recalculated inside the using block, before the charges
					// window object is disposed.
					_accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
					_accERPCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
				}
			}
			else if (menuItemToCheck.Equals(Convert.ToInt32(Enums.MenuItemId.StockTransferNote)))
			{
				using (FChargesDeductionsUC chargesUC = new FChargesDeductionsUC(_configData._headerData, 1, _configData._editTransDetails))
				{
					BFD bfd = _fdh.GetBFD(Enums.FTabs.Body.ToString(), _configData);
					_accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
					_accERPCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
				}
			}
		}

		/// <summary>
		/// This method call when Payments button clicked by the user.
		/// </summary>
		private void PaymentsProcess()
        {
            int menuItemToCheck = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                menuItemToCheck = FMData.BaseMenuItemId;
            }
			// Payments use the same menu-to-type mapping as charges and deductions. For other
			// menus, nothing happens.
			if (menuItemToCheck.Equals(Convert.ToInt32(Enums.MenuItemId.PurchaseOrder)) || menuItemToCheck.Equals(Convert.ToInt32(Enums.MenuItemId.PurchaseInvoice)))
			{
				using (FPayments paymentsUC = new FPayments(_configData._headerData, 2, _configData._editTransDetails))
				{
					BFD bfd = _fdh.GetBFD(Enums.FTabs.Body.ToString(), _configData);
					_accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
					_accERPCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
				}
			}
			else if (menuItemToCheck.Equals(Convert.ToInt32(Enums.MenuItemId.StockTransferNote)))
			{
				using (FPayments paymentsUC = new FPayments(_configData._headerData, 1, _configData._editTransDetails))
				{
					BFD bfd = _fdh.GetBFD(Enums.FTabs.Body.ToString(), _configData);
					_accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
					_accERPCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
				}
			}
		}

		/// <summary>
		/// This method call when CS button clicked by the user.
		/// </summary>
		private void BtnCustomerSearch()
        {
            // The customer search window gets the header data and is disposed when the using block
            // ends. Nothing else is done here.
            using (FCustomerSearch fCustomerSearch = new FCustomerSearch(_configData._headerData))
            {

            }
        }

        /// <summary>
        /// This method call when CC button clicked by the user.
        /// </summary>
        private void BtnCustomerCreation()
        {
            // FirstOrDefault returns null when the header has no CustomerId column, and that null
            // is passed to the creation window.
            TransColumnPropertiesData hdrcol = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(Enums.FCols.CustomerId.ToString())).FirstOrDefault();
            using (FCustomerCreation fCustomerCreation = new FCustomerCreation(_configData._headerData, hdrcol, _configData))
            {
                BFD bfd = _fdh.GetBFD(Enums.FTabs.Body.ToString(), _configData);
				_accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
				_accERPCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
			}
        }

        /// <summary>
        /// This method call when DiscPersFill button clicked by the user.
        /// </summary>
        private void DiscPercentageFillButtonProcess()
        {
            BFD bfd = _fdh.GetBFD(Enums.FTabs.Body.ToString(), _configData);
            ObservableCollection<FTransDynamicData> _FTranDynDatalist = _dexph.GetBodyDataSource(bfd);

            // Every body row receives the header DiscPercentage as its DISCRATE and is
            // recalculated. Nothing happens when the body is empty.
            if (_FTranDynDatalist != null && _FTranDynDatalist.Count > 0)
            {
                bool IsZeroAllow = false;
                // The confirmation appears only when the header percentage is 0, and at most once
                // per click. If the user answers No, each row's rate becomes 0 but its DISC amount
                // is kept.
                if (_configData._headerData.GetDecimalTValue(Enums.FCols.DiscPercentage.ToString()).Equals(0) && _msgh.MessageBox(Enums.MessageType.Information,
                    "Are you sure, want to update disc rate with Zero?", "Yes", "No"))
                {
                    IsZeroAllow = true;
                }

                for (int i = 0; i < _FTranDynDatalist.Count; i++)
                {
                    // For example, a header DiscPercentage of 5 sets DISCRATE to 5 on every row,
                    // with no prompt.
                    _FTranDynDatalist[i].AssignKeyValue(Enums.FCols.DISCRATE.ToString(), _configData._headerData.GetDecimalTValue(Enums.FCols.DiscPercentage.ToString()));
                    if (_FTranDynDatalist[i].GetDecimalTValue(Enums.FCols.DISCRATE.ToString()).Equals(0))
                    {
                        if (IsZeroAllow)
                        {
                            _FTranDynDatalist[i].AssignKeyValue(Enums.FCols.DISC.ToString(), (decimal)0);
                        }
                    }
					_accERPCalHelper.AccERPCalculations(bfd, _FTranDynDatalist[i], _configData._headerData, false, true, false, false);
				}
				// The totals run once after the loop, not per row.
				_accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
				_accERPCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
				
			}
        }

        /// <summary>
        /// This method call when AddlDiscPersFill button clicked by the user.
        /// </summary>
        private void AddlDiscPercentageFillButtonProcess()
        {
            BFD bfd = _fdh.GetBFD(Enums.FTabs.Body.ToString(), _configData);
            ObservableCollection<FTransDynamicData> _FTranDynDatalist = _dexph.GetBodyDataSource(bfd);
            if (_FTranDynDatalist != null && _FTranDynDatalist.Count > 0)
            {
                bool IsZeroAllow = false;
                // This mirrors the discount fill for AddlDiscPercentage: the same one-time zero
                // confirmation, with ADDLDISC cleared only after Yes.
                if (_configData._headerData.GetDecimalTValue(Enums.FCols.AddlDiscPercentage.ToString()).Equals(0) && _msgh.MessageBox(Enums.MessageType.Information,
                    "Are you sure, want to update addl disc rate with Zero?", "Yes", "No"))
                {
                    IsZeroAllow = true;
                }

                for (int i = 0; i < _FTranDynDatalist.Count; i++)
                {
                    _FTranDynDatalist[i].AssignKeyValue(Enums.FCols.ADDLDISCRATE.ToString(), _configData._headerData.GetDecimalTValue(Enums.FCols.AddlDiscPercentage.ToString()));
                    if (_FTranDynDatalist[i].GetDecimalTValue(Enums.FCols.ADDLDISCRATE.ToString()).Equals(0))
                    {
                        if (IsZeroAllow)
                        {
                            _FTranDynDatalist[i].AssignKeyValue(Enums.FCols.ADDLDISC.ToString(), (decimal)0);
                        }
                    }
                    _accERPCalHelper.AccERPCalculations(bfd, _FTranDynDatalist[i], _configData._headerData, false, true, false, false);
                }
				_accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
				_accERPCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
			}
        }

        /// <summary>
        /// This method call when CopyVNoFill button clicked by the user.
        /// </summary>
        private void CopyVNoFillProcess()
        {
            // Copies the voucher named in the header's CopyVNo and then recalculates the bill
            // totals. The Enter-key path also recalculates them after this call.
            new LandevelCopyVoucherNoFillProcess().CopyVNoFillProcess(this, _configData._headerData.GetStringTValue(AccERPColNames.CopyVNo.ToString()), FMData, _configData);
			BFD bfd = _fdh.GetBFD(Enums.FTabs.Body.ToString(), _configData);
			_accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
			_accERPCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
		}

		#endregion
	}
}
