/*
 * Builds the screen definition for a sales-order style transaction. GetSystemDefinedColumns fills
 * the FTransFeaturesData the caller passes in and returns that same object. It adds layout sizes,
 * four header groups sharing one HeaderColsList, and one item grid whose column list is built step
 * by step. Functionality reads back the BfdList that GetSystemDefinedColumns filled, so it must be
 * called after it, and it adds a pending-document rule for that grid. Both methods branch on the
 * menu id given to the constructor, which is how the web sales invoice variant gets different
 * columns and no pending rule.
 */
using FI_TransDesigner.Rules;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Dynamic;
using System.Data;
using SF = FI_SessionLib.Constants.LoginUserSession;
using System.Windows;
using System.Windows.Controls;
using CalroVio;
using GarbeVik;
using TellaDex.Helpers;
using CalveRel;
using CalveRel.Constants;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Enums;
using SyvoDex.Transactions;
using Newtonsoft.Json;
using CalroVio.Enums;
using System.Windows.Threading;
using FI_SessionLib.Constants;

namespace SyvoDex.Transactions
{
    public class SODesign
    {
        /// <summary>
        /// Its IntegrationTypeValidation result decides whether exchange-rate columns go into the
        /// header and whether extra columns are appended to the item grid.
        /// </summary>
        private ZRAHelper _zraHelp;
        /// <summary>
        /// Set with an 'as' cast, so it is null when the constructor argument does not implement
        /// IFContextMenu. It is handed to both context-menu items of the item grid.
        /// </summary>
        private IFContextMenu _icontextMenu;
        /// <summary>
        /// Compared with MenuItemId.SalesInvoiceWeb in both methods. That choice sets the default
        /// voucher series, the web customer columns, the customer-creation flag and whether a
        /// pending rule is produced.
        /// </summary>
        private int _menuItemId;
        public SODesign(Object obj, int menuItemId)
        {
            _icontextMenu = obj as IFContextMenu;
            _menuItemId = menuItemId;
        }
        /// <summary>
        /// Only appends to configData and never clears it. Calling this twice on the same object
        /// duplicates the design entries, columns and groups.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // The web sales invoice menu defaults to series "PS". Every other menu id falls to
            // "SO".
            if (_menuItemId == Convert.ToInt32(Enums.MenuItemId.SalesInvoiceWeb))
            {
                configData.DefaultVS = "PS";
            }
            else
            {
                configData.DefaultVS = "SO";
            }
            // Sets three fixed row heights (30, 35, 35) and two column widths (70, 30). The group
            // settings below use these indices: Header is at column 0 and Summary at column 1 in
            // row 0, Products is row 1, and the item grid is row 2, both with ColSpan 2.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 30 });

            HFD _headerDetails = new HFD(0)
            {
                GBName = "Header",
                RowDefinitions = 0,
                ColumnDefinitions = 0,
                address = FTabs.Header.ToString()
            };
            // Each header column gets its number from "count_header = count_header + 1" inside the
            // argument, so numbering starts at 1. For example, Date gets 1, Time 2 and Branch 3.
            // The counter runs across all four header groups, so numbers are unique in the whole
            // list, not per group.
            int count_header = 0;
            configData.HeaderColsList.Add(new FIDate(count_header = count_header + 1, _headerDetails.address).colData);
            configData.HeaderColsList.Add(new FITime(count_header = count_header + 1, _headerDetails.address).colData);
            configData.HeaderColsList.Add(new FIBranch(count_header = count_header + 1, _headerDetails.address).colData);
            // When enabled, these columns are inserted between Branch and Location.
            if (_zraHelp.IntegrationTypeValidation())
            {
                // count_header is passed by value and not advanced here. Location therefore still
                // gets number 4 whether or not these columns were added.
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(_headerDetails.address, count_header));
            }
            configData.HeaderColsList.Add(new FILocation(count_header = count_header + 1, _headerDetails.address).colData);
            configData.HeaderColsList.Add(new AccStorageBin(count_header = count_header + 1, _headerDetails.address).colData);
            // Party account column. Its lookup is tied to the shipped-to master type group id. The
            // party address, mobile, email and GST columns that follow it are its details.
            configData.HeaderColsList.Add(new FIAccount(count_header = count_header + 1, _headerDetails.address, false, Convert.ToInt32(Enums.MstTypeGroups.SDBShipped_to)).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd1(count_header = count_header + 1, _headerDetails.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(count_header = count_header + 1, _headerDetails.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(count_header = count_header + 1, _headerDetails.address).colData);
            configData.HeaderColsList.Add(new FI_PartyEmail(count_header = count_header + 1, _headerDetails.address).colData);
            configData.HeaderColsList.Add(new FI_PartyGST(count_header = count_header + 1, _headerDetails.address).colData);
            // The contra account is labelled "Sales A/C" and uses the sales master type group id.
            configData.HeaderColsList.Add(new FIContraAccount(count_header = count_header + 1, _headerDetails.address, false, "Sales A/C", Convert.ToInt32(CalroVio.Enums.MstTypeGroups.SDBSales)).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(count_header = count_header + 1, _headerDetails.address).colData);
            configData.HeaderColsList.Add(new FITaxClass(count_header = count_header + 1, _headerDetails.address).colData);
            configData.HeaderColsList.Add(new AccPriceList(count_header = count_header + 1, _headerDetails.address).colData);
            configData.HeaderColsList.Add(new AccERPDiscStructure(count_header = count_header + 1, _headerDetails.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(count_header = count_header + 1, _headerDetails.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(count_header = count_header + 1, _headerDetails.address).colData);
            configData.HeaderColsList.Add(new FIDiscPercentage(count_header = count_header + 1, _headerDetails.address).colData);
            configData.HeaderColsList.Add(new FIDiscPersFill(count_header = count_header + 1, _headerDetails.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPercentage(count_header = count_header + 1, _headerDetails.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPersFill(count_header = count_header + 1, _headerDetails.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(count_header = count_header + 1, _headerDetails.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(count_header = count_header + 1, _headerDetails.address).colData);

            // Web sales invoices get nine extra customer columns. Without exchange-rate columns,
            // RefBillDate is 24, so these take 25 to 33 and Remarks becomes 34. On other menus
            // Remarks is 25.
            if (_menuItemId == Convert.ToInt32(Enums.MenuItemId.SalesInvoiceWeb))
            {
                configData.HeaderColsList.Add(new AccERPCustomerId(count_header = count_header + 1, _headerDetails.address).colData);
                configData.HeaderColsList.Add(new AccERPCustName(count_header = count_header + 1, _headerDetails.address).colData);
                configData.HeaderColsList.Add(new AccERPCustMobileNo(count_header = count_header + 1, _headerDetails.address).colData);
                configData.HeaderColsList.Add(new AccERPCustEmail(count_header = count_header + 1, _headerDetails.address).colData);
                configData.HeaderColsList.Add(new AccERPCustAddress1(count_header = count_header + 1, _headerDetails.address).colData);
                configData.HeaderColsList.Add(new AccERPCustAddress2(count_header = count_header + 1, _headerDetails.address).colData);
                configData.HeaderColsList.Add(new AccERPCustAddress3(count_header = count_header + 1, _headerDetails.address).colData);
                configData.HeaderColsList.Add(new AccERPCustGSTN(count_header = count_header + 1, _headerDetails.address).colData);
                configData.HeaderColsList.Add(new AccERPCustState(count_header = count_header + 1, _headerDetails.address).colData);
            }

            configData.HeaderColsList.Add(new FIRemarks(count_header = count_header + 1, _headerDetails.address).colData);
            configData.HeaderColsList.Add(new AccERPGetProducts(count_header = count_header + 1, _headerDetails.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(count_header = count_header + 1, _headerDetails.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(count_header = count_header + 1, _headerDetails.address).colData);

            // The summary group holds the totals columns at address H2. Numbering continues from
            // the header group, not from 1.
            HFD _productDetails = new HFD(0)
            {
                GBName = "Summary",
                RowDefinitions = 0,
                ColumnDefinitions = 1,
                address = FTabs.H2.ToString()
            };
            // The order runs from the value before round-off, through the round-off type and
            // amount and the payments, to the final bill value.
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(count_header = count_header + 1, _productDetails.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(count_header = count_header + 1, _productDetails.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(count_header = count_header + 1, _productDetails.address).colData);
            configData.HeaderColsList.Add(new AccERPPayments(count_header = count_header + 1, _productDetails.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(count_header = count_header + 1, _productDetails.address).colData);

            // Entry strip for picking one product and quantity before adding it.
            // RequiredValidation is false here, so this group is not held to the required checks
            // the other groups use.
            HFD _headerProductDetails = new HFD(0)
            {
                GBName = "Products",
                address = FTabs.H1.ToString(),
                RequiredValidation = false,
                RowDefinitions = 1,
                ColSpan = 2
            };
            // The alias column is optional. When it is present, every later header column's number
            // moves up by one.
            if (LoginUserOptions.EnableProductAlias)
            { configData.HeaderColsList.Add(new AccProductAlias(count_header = count_header + 1, _headerProductDetails.address).colData); }
            configData.HeaderColsList.Add(new AccProductCode(count_header = count_header + 1, _headerProductDetails.address).colData);
            configData.HeaderColsList.Add(new AccHeaderProduct(count_header = count_header + 1, _headerProductDetails.address).colData);
            // The multi-unit flag is tested twice. Unit and conversion factor sit before the
            // quantity, and the quantity in base units sits after it.
            if (LoginUserFeatures.EnableMultiUnits)
            {
                configData.HeaderColsList.Add(new AccHHUnitId(count_header = count_header + 1, _headerProductDetails.address).colData);
                configData.HeaderColsList.Add(new AccHHCF(count_header = count_header + 1, _headerProductDetails.address).colData);
            }
            configData.HeaderColsList.Add(new FHQty(count_header = count_header + 1, _headerProductDetails.address).colData);
            if (LoginUserFeatures.EnableMultiUnits)
            {
                configData.HeaderColsList.Add(new AccHHQtyInBase(count_header = count_header + 1, _headerProductDetails.address).colData);
            }
            configData.HeaderColsList.Add(new AccERPWOPRate(count_header = count_header + 1, _headerProductDetails.address).colData);
            configData.HeaderColsList.Add(new AccERPAdd(count_header = count_header + 1, _headerProductDetails.address).colData);

            // Flag group at H0. Only its address is set, so its other settings keep their
            // defaults.
            HFD _headerFlagDetails = new HFD(0)
            {
                address = FTabs.H0.ToString()
            };
            configData.HeaderColsList.Add(new FIPay(count_header = count_header + 1, _headerFlagDetails.address).colData);
            // The inclusive column is the only one here built with the extra true argument.
            configData.HeaderColsList.Add(new AccInclusive(count_header = count_header + 1, _headerFlagDetails.address, true).colData);
            // The attachment column is added only when document status is on in the session.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(count_header = count_header + 1, _headerFlagDetails.address).colData);
            }
            configData.HeaderColsList.Add(new AccERPDoNotAppendQty(count_header = count_header + 1, _headerFlagDetails.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.SendWhatsappmsg(count_header = count_header + 1, _headerFlagDetails.address).colData);
            if (_menuItemId == Convert.ToInt32(Enums.MenuItemId.SalesInvoiceWeb))
            {
                configData.HeaderColsList.Add(new FICustomerCreation(count_header = count_header + 1, _headerFlagDetails.address).colData);
            }
            configData.HeaderColsList.Add(new FI_PartyCreation(count_header = count_header + 1, _headerFlagDetails.address).colData);
            // String.Equals here is exact and case-sensitive, so only the value "Offline" hides
            // product creation. If _dataBaseMode is null, the call throws NullReferenceException.
            if (!LoginUserSession._dataBaseMode.Equals("Offline"))
            {
                configData.HeaderColsList.Add(new FI_ProductCreation(count_header = count_header + 1, _headerFlagDetails.address).colData);
            }

            // This grid sits on the Products tab and is addressed as Body, the grid the screen
            // reads. Pending linking and the context-menu items find it by that address.
            BFD _bodyCostCentreDetails = new BFD(1) { TabName = FTabs.Products.ToString(), RequiredFooter = 1 };
            _bodyCostCentreDetails.address = FTabs.Body.ToString();

            // Both menu items carry the grid's address, so their actions apply to this grid. Only
            // the second item sets an explicit Header.
            CustomMenuItem menuItem = new CustomMenuItem(_icontextMenu, "Delete") { address = _bodyCostCentreDetails.address };
            CustomMenuItem DeleteInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows") { address = _bodyCostCentreDetails.address, Header = "Delete Invalid Rows" };
            // This assignment replaces any menu list the grid already had.
            _bodyCostCentreDetails._menuItemsList = new CustomMenuItem[] { menuItem, DeleteInvalidRows };
            // Only ValidationForRowAdding is used from this helper. It decides whether the grid
            // starts with an editable product row.
            AccERPTransHelper _erpTransHelper = new AccERPTransHelper();
            _bodyCostCentreDetails.RowDefinitions = 2;
            _bodyCostCentreDetails.ColSpan = 2;
            // Item columns are numbered by the list count before each Add, so positions start at
            // 0. Product is 0 and BaseUnit 1; with multi units, UnitId is 2, CF 3 and HSN 4. The
            // product column is built before it is added so the branch below can change it first.
            TransColumnPropertiesData colData = new FIProduct((_bodyCostCentreDetails.bodyColsList.Count()), _bodyCostCentreDetails.address).colData;
            // When row adding is allowed, the grid opens with one default row. The product column
            // then becomes an editable combo box instead of keeping its original type and
            // read-only setting.
            if(_erpTransHelper.ValidationForRowAdding() == true)
            {
                _bodyCostCentreDetails.RequiredDefaultRow = 1;
                colData.DataType = Enums.FDataTypes.ComboBox.ToString();
                colData.IsReadOnly = false;
            }
            _bodyCostCentreDetails.bodyColsList.Add(colData);
            _bodyCostCentreDetails.bodyColsList.Add(new FIBaseUnit(_bodyCostCentreDetails.bodyColsList.Count(), _bodyCostCentreDetails.address).colData);
            // Multi-unit columns go right after the base unit. They shift the index of every later
            // item column by two.
            if (LoginUserFeatures.EnableMultiUnits)
            {
                _bodyCostCentreDetails.bodyColsList.Add(new AccBUnitId(_bodyCostCentreDetails.bodyColsList.Count(), _bodyCostCentreDetails.address).colData);
                _bodyCostCentreDetails.bodyColsList.Add(new AccBCF(_bodyCostCentreDetails.bodyColsList.Count(), _bodyCostCentreDetails.address).colData);
            }
            _bodyCostCentreDetails.bodyColsList.Add(new FIProductHSN(_bodyCostCentreDetails.bodyColsList.Count(), _bodyCostCentreDetails.address, false).colData);
            _bodyCostCentreDetails.bodyColsList.Add(new FPendingVNo(_bodyCostCentreDetails.bodyColsList.Count(), _bodyCostCentreDetails.address).colData);
            _bodyCostCentreDetails.bodyColsList.Add(new FPendingVNoDate(_bodyCostCentreDetails.bodyColsList.Count(), _bodyCostCentreDetails.address).colData);
            _bodyCostCentreDetails.bodyColsList.Add(new AccERPInvQty(_bodyCostCentreDetails.bodyColsList.Count(), _bodyCostCentreDetails.address).colData);
            _bodyCostCentreDetails.bodyColsList.Add(new FIQty(_bodyCostCentreDetails.bodyColsList.Count(), _bodyCostCentreDetails.address).colData);
            // One more shift, this time by one, for the base-unit quantity after FIQty.
            if (LoginUserFeatures.EnableMultiUnits)
            {
                _bodyCostCentreDetails.bodyColsList.Add(new AccBQtyInBase(_bodyCostCentreDetails.bodyColsList.Count(), _bodyCostCentreDetails.address).colData);
            }
            _bodyCostCentreDetails.bodyColsList.Add(new AccERPNLC(_bodyCostCentreDetails.bodyColsList.Count(), _bodyCostCentreDetails.address).colData);
            _bodyCostCentreDetails.bodyColsList.Add(new FIRate(_bodyCostCentreDetails.bodyColsList.Count(), _bodyCostCentreDetails.address).colData);
            _bodyCostCentreDetails.bodyColsList.Add(new AccGross(_bodyCostCentreDetails.bodyColsList.Count(), _bodyCostCentreDetails.address).colData);
            _bodyCostCentreDetails.bodyColsList.Add(new FIMRP(_bodyCostCentreDetails.bodyColsList.Count(), _bodyCostCentreDetails.address).colData);
            _bodyCostCentreDetails.bodyColsList.Add(new FIMRPAmount(_bodyCostCentreDetails.bodyColsList.Count(), _bodyCostCentreDetails.address).colData);
            _bodyCostCentreDetails.bodyColsList.Add(new FIDiscRate(_bodyCostCentreDetails.bodyColsList.Count(), _bodyCostCentreDetails.address).colData);
            _bodyCostCentreDetails.bodyColsList.Add(new FIDisc(_bodyCostCentreDetails.bodyColsList.Count(), _bodyCostCentreDetails.address).colData);
            _bodyCostCentreDetails.bodyColsList.Add(new FIAddlDiscRate(_bodyCostCentreDetails.bodyColsList.Count(), _bodyCostCentreDetails.address).colData);
            _bodyCostCentreDetails.bodyColsList.Add(new FIAddlDisc(_bodyCostCentreDetails.bodyColsList.Count(), _bodyCostCentreDetails.address).colData);
            _bodyCostCentreDetails.bodyColsList.Add(new AccGMD(_bodyCostCentreDetails.bodyColsList.Count(), _bodyCostCentreDetails.address).colData);
            _bodyCostCentreDetails.bodyColsList.Add(new FIAV(_bodyCostCentreDetails.bodyColsList.Count(), _bodyCostCentreDetails.address).colData);
            // Each tax appears as a rate column followed by its amount column, for CGST, SGST and
            // IGST. Net and narration close the standard list.
            _bodyCostCentreDetails.bodyColsList.Add(new FICGSTRate(_bodyCostCentreDetails.bodyColsList.Count(), _bodyCostCentreDetails.address).colData);
            _bodyCostCentreDetails.bodyColsList.Add(new AccCGST(_bodyCostCentreDetails.bodyColsList.Count(), _bodyCostCentreDetails.address).colData);
            _bodyCostCentreDetails.bodyColsList.Add(new FISGSTRate(_bodyCostCentreDetails.bodyColsList.Count(), _bodyCostCentreDetails.address).colData);
            _bodyCostCentreDetails.bodyColsList.Add(new AccSGST(_bodyCostCentreDetails.bodyColsList.Count(), _bodyCostCentreDetails.address).colData);
            _bodyCostCentreDetails.bodyColsList.Add(new FIIGSTRate(_bodyCostCentreDetails.bodyColsList.Count(), _bodyCostCentreDetails.address).colData);
            _bodyCostCentreDetails.bodyColsList.Add(new AccIGST(_bodyCostCentreDetails.bodyColsList.Count(), _bodyCostCentreDetails.address).colData);
            _bodyCostCentreDetails.bodyColsList.Add(new AccNet(_bodyCostCentreDetails.bodyColsList.Count(), _bodyCostCentreDetails.address).colData);
            _bodyCostCentreDetails.bodyColsList.Add(new FINarration(_bodyCostCentreDetails.bodyColsList.Count(), _bodyCostCentreDetails.address).colData);
            // Receives the current column list, not just its count. The returned columns are
            // appended after narration.
            if (_zraHelp.IntegrationTypeValidation())
            {
                _bodyCostCentreDetails.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(_bodyCostCentreDetails.address, _bodyCostCentreDetails.bodyColsList));
            }
            // The item grid is the only entry added to BfdList. Groups go into HfdList in the
            // order flags, header, summary, products, which differs from the order they were
            // built.
            configData.BfdList.Add(_bodyCostCentreDetails);
            configData.HfdList.Add(_headerFlagDetails);
            configData.HfdList.Add(_headerDetails);
            configData.HfdList.Add(_productDetails);
            configData.HfdList.Add(_headerProductDetails);
            return configData;
        }
        /// <summary>
        /// Returns a new list each call. It is empty for the web sales invoice menu or when
        /// configData has no grid at the Body address.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> _screenLevelFunctionalityList = new List<ScreenLevelFunctionalityData>();
            
            // Matches on the Body address assigned in GetSystemDefinedColumns. If that address
            // changes there, nothing matches and no pending rule is produced.
            BFD[] _bfdList = configData.BfdList.Where(x => x.address.Equals(Enums.FTabs.Body.ToString())).ToArray();
            // A rule is added only when at least one Body grid exists and the menu is not the web
            // sales invoice.
            if (_bfdList != null && _bfdList.Count() > 0 && _menuItemId!= Convert.ToInt32(Enums.MenuItemId.SalesInvoiceWeb))
            {
                // The braces after the constructors only group the setup of each object. They are
                // not object initializers.
                ScreenLevelFunctionalityData _screenLevelFunData = new ScreenLevelFunctionalityData(0);
                {
                    // The pending match is keyed by branch, party and product, and the outstanding
                    // amount is tracked on the row quantity. Both the item and the quantity are
                    // read from the same item grid.
                    TransPendingsData _screenLevelpending = new TransPendingsData(0);
                    {
                        _screenLevelpending.PendingBranch = Enums.FCols.BranchId.ToString();
                        _screenLevelpending.PendingBase = Enums.FCols.AccountId.ToString();
                        _screenLevelpending.PendingItem = Enums.FCols.ProductId.ToString();
                        _screenLevelpending.PendingItemAddress = Enums.FTabs.Body.ToString();
                        _screenLevelpending.PendingValue = Enums.FCols.MainUnitQty.ToString();
                        _screenLevelpending.PendingValueAddress = Enums.FTabs.Body.ToString();
                        // The pending type is stored as the enum's integer value, not its name.
                        _screenLevelpending.PendingType = Convert.ToInt32(Enums.PendingType.FinAutOps);
                    }
                    // Only the first matching grid gets the rule, so any further Body grids are
                    // ignored.
                    _screenLevelFunData.address = _bfdList[0].address;
                    _screenLevelFunData._screenLevelPendingsList.Add(_screenLevelpending);
                }
                // At most one functionality entry is added, holding exactly one pending rule.
                _screenLevelFunctionalityList.Add(_screenLevelFunData);
            }

            return _screenLevelFunctionalityList;
        }
    }
}
