/*
 * Builds the screen layout for the "DL" transaction type and the pending-quantity and stock
 * lookups that work on that layout. GetSystemDefinedColumns fills an FTransFeaturesData with row
 * heights and column widths, then header groups (HFD) and one body grid (BFD). Each column is
 * linked to its group by the group's FTabs address string. Login options, session flags and helper
 * checks decide which optional columns are added. Functionality reads the BfdList that
 * GetSystemDefinedColumns filled, so it returns an empty list unless that method has already run
 * on the same configData.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// Stateless apart from two helper references, so one instance can build configurations
    /// repeatedly; each call to GetSystemDefinedColumns appends to the lists of the configData it
    /// is given.
    /// </summary>
    public class DLDesign
    {
        /// <summary>
        /// Context-menu handler passed to the body grid's Delete and DeleteInvalidRows menu items.
        /// </summary>
        private IFContextMenu _icontextMenu;
        /// <summary>
        /// Helper whose checks gate the exchange-rate, smart-invoice button and ZRA body columns.
        /// Inner blocks in GetSystemDefinedColumns declare locals with the same name, which hide
        /// this field only inside their own braces.
        /// </summary>
        private ZRAHelper _zraHelp;

        /// <summary>
        /// The "as" cast gives null, without throwing, when obj does not implement IFContextMenu;
        /// that null is then handed to the body menu items.
        /// </summary>
        public DLDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Appends to the lists of configData and returns that same object, so existing entries
        /// stay in place and calling it twice on one object adds every column again.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "DL";
            //Ui Rows Height Design
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 0,
                RowHeight = 35
            });
            // Three row entries set Row and RowHeight, and two column entries set Col and
            // ColWidth; the other fields of each entry are left at their defaults.
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 1,
                RowHeight = 30
            });
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 2,
                RowHeight = 35
            });

            //Ui Cols Width Design
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Col = 0,
                ColWidth = 70
            });
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Col = 1,
                ColWidth = 30
            });

            //Header Top
            HFD hfdTab1 = new HFD(0);
            // The Header group takes both the top and bottom header fields; every column below up
            // to the Summary group uses its address, FTabs.H2.
            hfdTab1.GBName = "Header";
            hfdTab1.RowDefinitions = 0;
            hfdTab1.ColumnDefinitions = 0;
            hfdTab1.address = FTabs.H2.ToString();

            // One counter numbers the columns of all header groups, and pre-increment makes the
            // first one 1: FIDate gets 1, FITime 2 and FIBranch 3. Each optional column that is
            // added moves every later header column up by one.
            int cI = 0;
            configData.HeaderColsList.Add(new FIDate(++cI, hfdTab1.address).colData);
            configData.HeaderColsList.Add(new FITime(++cI, hfdTab1.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++cI, hfdTab1.address).colData);
            if (_zraHelp.IntegrationTypeValidation())
            {
                // This branch adds columns without moving cI, so the next column, FILocation,
                // takes the value that follows FIBranch.
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(hfdTab1.address, cI));
            }
            configData.HeaderColsList.Add(new FILocation(++cI, hfdTab1.address).colData);
            configData.HeaderColsList.Add(new AccStorageBin(++cI, hfdTab1.address).colData);
            // The account picker is built with the GeneralExpenses type group, converted to an
            // int.
            configData.HeaderColsList.Add(new FIAccount(++cI, hfdTab1.address, true, Convert.ToInt32(CalroVio.Enums.MstTypeGroups.GeneralExpenses)).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd1(++cI, hfdTab1.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(++cI, hfdTab1.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(++cI, hfdTab1.address).colData);
            configData.HeaderColsList.Add(new FI_PartyEmail(++cI, hfdTab1.address).colData);
            configData.HeaderColsList.Add(new FI_PartyGST(++cI, hfdTab1.address).colData);
            {
                // A new ZRAHelper is made here, and its smart-invoice check decides whether the
                // party TIN and branch-id columns come right after the GST column.
                ZRAHelper _zraHelp = new ZRAHelper();
                if (_zraHelp.ZRASmartInvoiceValidation())
                {
                    configData.HeaderColsList.Add(new FI_PartyTIN(++cI, hfdTab1.address).colData);
                    configData.HeaderColsList.Add(new FI_PartyBranchId(++cI, hfdTab1.address).colData);
                }
            }
            //Header Bottom
            //Line 1
            configData.HeaderColsList.Add(new FIContraAccount(++cI, hfdTab1.address, true, "Sales A/C", Convert.ToInt32(CalroVio.Enums.MstTypeGroups.SalesandIncome)).colData);
            configData.HeaderColsList.Add(new FICGSTOutAccount(++cI, hfdTab1.address).colData);
            configData.HeaderColsList.Add(new FISGSTOutAccount(++cI, hfdTab1.address).colData);
            configData.HeaderColsList.Add(new FIIGSTOutAccount(++cI, hfdTab1.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(++cI, hfdTab1.address).colData);
            configData.HeaderColsList.Add(new FITaxClass(++cI, hfdTab1.address).colData);
            configData.HeaderColsList.Add(new AccPriceList(++cI, hfdTab1.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++cI, hfdTab1.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++cI, hfdTab1.address).colData);
            configData.HeaderColsList.Add(new FIDiscPercentage(++cI, hfdTab1.address).colData);
            configData.HeaderColsList.Add(new FIDiscPersFill(++cI, hfdTab1.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPercentage(++cI, hfdTab1.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPersFill(++cI, hfdTab1.address).colData);
            //Line 2
            configData.HeaderColsList.Add(new FIRefBillNo(++cI, hfdTab1.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++cI, hfdTab1.address).colData);
            configData.HeaderColsList.Add(new AccERPCustomerId(++cI, hfdTab1.address).colData);
            configData.HeaderColsList.Add(new AccERPCustName(++cI, hfdTab1.address).colData);
            configData.HeaderColsList.Add(new AccERPCustMobileNo(++cI, hfdTab1.address).colData);
            configData.HeaderColsList.Add(new AccERPCustEmail(++cI, hfdTab1.address).colData);
            configData.HeaderColsList.Add(new AccERPCustAddress1(++cI, hfdTab1.address).colData);
            configData.HeaderColsList.Add(new AccERPCustAddress2(++cI, hfdTab1.address).colData);
            configData.HeaderColsList.Add(new AccERPCustAddress3(++cI, hfdTab1.address).colData);
            configData.HeaderColsList.Add(new AccERPCustGSTN(++cI, hfdTab1.address).colData);
            configData.HeaderColsList.Add(new AccERPCustState(++cI, hfdTab1.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++cI, hfdTab1.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++cI, hfdTab1.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++cI, hfdTab1.address).colData);

            //Summary Top
            HFD hfdTab4 = new HFD(0);

            // The Summary group is set to ColumnDefinitions 1 and the Header group to 0; both
            // groups share the counter with the columns before them.
            hfdTab4.RowDefinitions = 0;
            hfdTab4.ColumnDefinitions = 1;
            hfdTab4.GBName = "Summary";
            hfdTab4.address = FTabs.H3.ToString();

            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++cI, hfdTab4.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++cI, hfdTab4.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++cI, hfdTab4.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++cI, hfdTab4.address).colData);

            // The Products header group has RequiredValidation false, RowDefinitions 1 and ColSpan
            // 2, the same ColSpan as the body grid.
            HFD hfdTab3 = new HFD(0);
            hfdTab3.GBName = "Products";
            hfdTab3.address = FTabs.H1.ToString();
            hfdTab3.RequiredValidation = false;
            hfdTab3.RowDefinitions = 1;
            hfdTab3.ColSpan = 2;

            // When product alias is on, the alias column comes before the product code, and every
            // later header index rises by one.
            if (LoginUserOptions.EnableProductAlias)
            {
                configData.HeaderColsList.Add(new AccProductAlias(++cI, hfdTab3.address).colData);
            }
            configData.HeaderColsList.Add(new AccProductCode(++cI, hfdTab3.address).colData);
            configData.HeaderColsList.Add(new AccHeaderProduct(++cI, hfdTab3.address).colData);

            // With multi-units on, the unit and conversion-factor columns sit between product and
            // quantity, and the base-quantity column follows the quantity.
            if (LoginUserFeatures.EnableMultiUnits)
            {
                configData.HeaderColsList.Add(new AccHHUnitId(++cI, hfdTab3.address).colData);
                configData.HeaderColsList.Add(new AccHHCF(++cI, hfdTab3.address).colData);
            }

            configData.HeaderColsList.Add(new FHQty(++cI, hfdTab3.address).colData);

            if (LoginUserFeatures.EnableMultiUnits)
            {
                configData.HeaderColsList.Add(new AccHHQtyInBase(++cI, hfdTab3.address).colData);
            }
            configData.HeaderColsList.Add(new AccERPWOPRate(++cI, hfdTab3.address).colData);
            configData.HeaderColsList.Add(new AccERPAdd(++cI, hfdTab3.address).colData);

            // Buttons Top
            HFD hfdTab2 = new HFD(0);
            // The button group only sets an address; its other HFD fields keep the values the
            // HFD(0) constructor gives them.
            hfdTab2.address = FTabs.H0.ToString();
            configData.HeaderColsList.Add(new FICustomerCreation(++cI, hfdTab2.address).colData);
            configData.HeaderColsList.Add(new AccInclusive(++cI, hfdTab2.address, true).colData);
            if (LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FIDocumentAttachment(++cI, hfdTab2.address).colData);
            configData.HeaderColsList.Add(new AccERPDoNotAppendQty(++cI, hfdTab2.address).colData);
            configData.HeaderColsList.Add(new FIsEWaybill(++cI, hfdTab2.address).colData);
            configData.HeaderColsList.Add(new FEWaybillDetails(++cI, hfdTab2.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++cI, hfdTab2.address).colData);
            configData.HeaderColsList.Add(new FI_PartyCreation(++cI, hfdTab2.address).colData);
            {
                // The product-creation button is added only when the database mode is any value
                // other than "Offline".
                if (!LoginUserSession._dataBaseMode.Equals("Offline"))
                {
                
                configData.HeaderColsList.Add(new FI_ProductCreation(++cI, hfdTab2.address).colData);
                }
                if (_zraHelp.ZRASmartInvoiceValidation())
                {
                    configData.HeaderColsList.Add(new AccERPIsZRASmartInvoice(++cI, hfdTab2.address).colData);
                    var uploadDirectSmartInvoiceCol = new AccERPUploadDirectSmartInvoice(++cI, hfdTab2.address).colData;
                    // Unlike every other column built here, the two smart-invoice option columns
                    // get a CommonMst whose Name is "1".
                    uploadDirectSmartInvoiceCol.CommonMst = new CommonMstData() { Name = "1" };
                    configData.HeaderColsList.Add(uploadDirectSmartInvoiceCol);
                    var disableSmartInvoicePromptCol = new AccERPDisableSmartInvoicePrompt(++cI, hfdTab2.address).colData;
                    disableSmartInvoicePromptCol.CommonMst = new CommonMstData() { Name = "1" };
                    configData.HeaderColsList.Add(disableSmartInvoicePromptCol);
                }
            }

            // Groups go into HfdList in the order buttons, Header, Summary, Products, which
            // differs from the order in which they were built and numbered.
            configData.HfdList.Add(hfdTab2);
            configData.HfdList.Add(hfdTab1);
            configData.HfdList.Add(hfdTab4);
            configData.HfdList.Add(hfdTab3);


            // The single body grid holds the product lines; Functionality later finds it by its
            // FTabs.Body address.
            BFD data = new BFD(1);
            data.TabName = "Products";
            data.RequiredFooter = 1;

            {
                AccERPTransHelper rowHelp = new AccERPTransHelper();
                // A passing row-adding check gives the grid a default row, and a second helper
                // runs the same check to make the product column editable.
                if (rowHelp.ValidationForRowAdding())
                {
                    data.RequiredDefaultRow = 1;
                }
            }
            data.address = FTabs.Body.ToString();
            // Both menu items use the context-menu handler from the constructor and point at the
            // body address; only the invalid-rows item sets a display Header.
            var del = new CustomMenuItem(_icontextMenu, "Delete");
            del.address = data.address;
            var dcir = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows") { Header = "Delete Invalid Rows" };
            dcir.address = data.address;
            data._menuItemsList = new CustomMenuItem[] { del, dcir };
            // The body grid takes RowDefinitions 2 and ColSpan 2.
            data.RowDefinitions = 2;
            data.ColSpan = 2;

            AccERPTransHelper bodyHelp = new AccERPTransHelper();

            // Body columns are indexed by the list's current Count, so each index equals its list
            // position. The product is 0 and the base unit 1. With multi-units on, the unit id is
            // 2 and the factor 3; otherwise the next column added, the tax-rate code or HSN, takes
            // 2.
            var pc = new FIProduct(data.bodyColsList.Count(), data.address).colData;
            if (bodyHelp.ValidationForRowAdding())
            {
                // When rows can be added, the product column becomes a writable TextBoxW instead
                // of its default type.
                pc.DataType = FDataTypes.TextBoxW.ToString();
                pc.IsReadOnly = (false);
            }

            data.bodyColsList.Add(pc);
            data.bodyColsList.Add(new FIBaseUnit(data.bodyColsList.Count(), data.address).colData);
            if (LoginUserFeatures.EnableMultiUnits)
            {
                data.bodyColsList.Add(new AccBUnitId(data.bodyColsList.Count(), data.address).colData);
                data.bodyColsList.Add(new AccBCF(data.bodyColsList.Count(), data.address).colData);
            }
            {
                // This block makes its own local ZRAHelper to decide on the tax-rate code column.
                ZRAHelper _zraHelp = new ZRAHelper();
                if (_zraHelp.ZRASmartInvoiceValidation())
                {
                    data.bodyColsList.Add(new AccTaxRateCode(data.bodyColsList.Count(), data.address).colData);
                }
            }
            // FIProductHSN gets false as its third argument here, while FIAccount and AccInclusive
            // get true.
            data.bodyColsList.Add(new FIProductHSN(data.bodyColsList.Count(), data.address, false).colData);
            data.bodyColsList.Add(new FPendingVNo(data.bodyColsList.Count(), data.address).colData);
            data.bodyColsList.Add(new FPendingVNoDate(data.bodyColsList.Count(), data.address).colData);
            data.bodyColsList.Add(new FPendingRefBillNo(data.bodyColsList.Count(), data.address).colData);
            data.bodyColsList.Add(new FPendingRefBillDate(data.bodyColsList.Count(), data.address).colData);
            data.bodyColsList.Add(new FPendingQty(data.bodyColsList.Count(), data.address).colData);
            data.bodyColsList.Add(new FPendingBalanceQty(data.bodyColsList.Count(), data.address).colData);
            data.bodyColsList.Add(new FIQty(data.bodyColsList.Count(), data.address).colData);
            if (LoginUserFeatures.EnableMultiUnits)
            {
                data.bodyColsList.Add(new AccBQtyInBase(data.bodyColsList.Count(), data.address).colData);
            }
            data.bodyColsList.Add(new AccERPNLC(data.bodyColsList.Count(), data.address).colData);
            data.bodyColsList.Add(new FIRate(data.bodyColsList.Count(), data.address).colData);
            data.bodyColsList.Add(new AccGross(data.bodyColsList.Count(), data.address).colData);
            data.bodyColsList.Add(new FIMRP(data.bodyColsList.Count(), data.address).colData);
            data.bodyColsList.Add(new FIMRPAmount(data.bodyColsList.Count(), data.address).colData);
            data.bodyColsList.Add(new FIDiscRate(data.bodyColsList.Count(), data.address).colData);
            data.bodyColsList.Add(new FIDisc(data.bodyColsList.Count(), data.address).colData);
            data.bodyColsList.Add(new FIAddlDiscRate(data.bodyColsList.Count(), data.address).colData);
            data.bodyColsList.Add(new FIAddlDisc(data.bodyColsList.Count(), data.address).colData);
            data.bodyColsList.Add(new AccGMD(data.bodyColsList.Count(), data.address).colData);
            data.bodyColsList.Add(new FIAV(data.bodyColsList.Count(), data.address).colData);
            data.bodyColsList.Add(new FICGSTRate(data.bodyColsList.Count(), data.address).colData);
            data.bodyColsList.Add(new AccCGST(data.bodyColsList.Count(), data.address).colData);
            data.bodyColsList.Add(new FISGSTRate(data.bodyColsList.Count(), data.address).colData);
            data.bodyColsList.Add(new AccSGST(data.bodyColsList.Count(), data.address).colData);
            data.bodyColsList.Add(new FIIGSTRate(data.bodyColsList.Count(), data.address).colData);
            data.bodyColsList.Add(new AccIGST(data.bodyColsList.Count(), data.address).colData);
            data.bodyColsList.Add(new AccNet(data.bodyColsList.Count(), data.address).colData);
            data.bodyColsList.Add(new FINarration(data.bodyColsList.Count(), data.address).colData);
            if (_zraHelp.IntegrationTypeValidation())
            {
                // This call receives the body list itself, whose Count is the value every other
                // body column uses as its index.
                data.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(data.address, data.bodyColsList));
            }
            // A single BFD is added to BfdList, and Functionality's Body filter looks for exactly
            // that entry.
            configData.BfdList.Add(data);
            return configData;
        }

        /// <summary>
        /// The list gains entries only when BfdList holds a grid at the FTabs.Body address. In that
        /// case the list holds the pending entry first, then the stock-ledger entry, and is
        /// returned from inside the nested block.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> popupQtyCols = new List<ScreenLevelFunctionalityData>();
            {
                // The filter finds the body grid by its address string; if two grids shared that
                // address, only the first would be used, at the pending entry's address.
                BFD[] productTab = configData.BfdList.Where(x => x.address.Equals(FTabs.Body.ToString())).ToArray();
                if (productTab.Count() > 0)
                {
                    // This entry is built first but added to the list last, after its stock-ledger
                    // data is filled in.
                    ScreenLevelFunctionalityData _iccData = new ScreenLevelFunctionalityData(0);
                    _iccData.address = FTabs.Body.ToString();

                    ScreenLevelFunctionalityData _pendingData = new ScreenLevelFunctionalityData(0);
                    var _pendingData1 = new TransPendingsData(0);
                    _pendingData1.PendingBranch = FCols.BranchId.ToString();
                    _pendingData1.PendingBase = FCols.BaseU.ToString();
                    _pendingData1.PendingItem = FCols.ProductName.ToString();
                    _pendingData1.PendingItemAddress = FTabs.Body.ToString();
                    // Each Pending field holds a column name (an FCols value) or a tab address (an
                    // FTabs value), which tell the pending lookup which cells to read and write.
                    _pendingData1.PendingValue = FCols.MainUnitQty.ToString();
                    _pendingData1.PendingValueAddress = FTabs.Body.ToString();
                    // Pending quantities come from sales orders with discount. They are matched on
                    // branch, base unit and the row's product, and are drawn into the grid's
                    // quantity (FIQty's MainUnitQty).
                    _pendingData1.PendingType = Convert.ToInt32(PendingType.SalesOrderWDiscount);
                    _pendingData.address = productTab[0].address;
                    _pendingData._screenLevelPendingsList.Add(_pendingData1);
                    popupQtyCols.Add(_pendingData);

                    // Each stock field is likewise a column name paired with the tab address it is
                    // read from.
                    FTransStockLedgerData _stock_data1 = new FTransStockLedgerData(0);
                    {
                        AccERPScreenConfigData _configHelper = new AccERPScreenConfigData();
                        // Key and OutputQty both come from GetTransactionQtyType on the same
                        // configData, each through its own AccERPScreenConfigData instance, so
                        // they hold the same quantity-type column.
                        _stock_data1.Key = _configHelper.GetTransactionQtyType(configData); //Base Qty type key

                        // Stock is looked up by the row's product (FIProduct's ProductName), with
                        // the storage bin taken from the header bin column.
                        _stock_data1.BarcodeId = FCols.ProductName.ToString();
                        _stock_data1.BarcodeIdTabName = FTabs.Body.ToString();
                        _configHelper = new AccERPScreenConfigData();
                        _stock_data1.OutputQty = _configHelper.GetTransactionQtyType(configData); //Base Qty type key
                        _stock_data1.OutputQtyTabName = FTabs.Body.ToString();
                        _stock_data1.BinId = FCols.FStorageBinId.ToString();
                        // The tab id is the stock-ledger value H_Products2; it is not one of the
                        // FTabs addresses used for the other fields.
                        _stock_data1.TabId = StockLedgerTabIds.H_Products2.ToString();
                        // The rate is read from the body grid's RATE column.
                        _stock_data1.Rate = FCols.RATE.ToString();
                        _stock_data1.RateTabName = FTabs.Body.ToString();
                        _iccData.address = FTabs.Body.ToString();
                        _iccData._screenLevelStockLedgerList.Add(_stock_data1);
                        popupQtyCols.Add(_iccData);
                        // When the body grid exists, the method returns here with exactly two
                        // entries: the pending entry, then the stock-ledger entry.
                        return popupQtyCols;
                    }
                }
            }
            // This return is reached only when no Body grid was found, and the list is then empty.
            return popupQtyCols;
        }
    }
}
