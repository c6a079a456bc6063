/*
 * Builds the layout for the SO voucher type, or PS when the menu item is Menu_277, by filling a
 * caller-supplied FTransFeaturesData. GetSystemDefinedColumns adds a Header section, a
 * product-entry section at H1, a product grid at B1, a footer at H2 and a summary at H3. Every
 * section's fields go into the shared HeaderColsList and are told apart by address. Functionality
 * searches BfdList for the B1 grid, so it must run after GetSystemDefinedColumns on the same
 * configData; otherwise it finds nothing and returns an empty list. Both methods branch on the
 * menu item id the constructor stored.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Keeps the context menu and menu item data taken by the constructor; each layout call builds
    /// its entries fresh.
    /// </summary>
    public class ERPSODesign
    {
        #region Class level Declarations

        /// <summary>
        /// Null unless the constructor's argument is an IFContextMenu; it becomes the owner of the
        /// three grid menu items.
        /// </summary>
        private IFContextMenu _icontextMenu;
        private FI_SessionLib.Constants.LandevelMenuItemData _fmData;

        #endregion
        #region Constructor
        /// <summary>
        /// A LandevelBaseTrans supplies the menu item data. Without one, _fmData is empty and its
        /// MenuItemId is whatever the default is, so the checks against menu ids below depend on
        /// it.
        /// </summary>
        public ERPSODesign(object obj)
        {
            // A null argument fails both type tests, leaving the context menu null and the menu
            // data empty.
            LandevelBaseTrans landevelObj = obj as LandevelBaseTrans;
            if (obj is IFContextMenu)
                this._icontextMenu = obj as IFContextMenu;
            if (landevelObj != null)
            {
                this._fmData = landevelObj.FMData;
            }
            else
                _fmData = new FI_SessionLib.Constants.LandevelMenuItemData();
        }
        #endregion
        #region GetSystemDefinedColumns
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Only Menu_277 gets PS; every other id gets SO. The value is overwritten whatever the
            // caller set.
            if (_fmData.MenuItemId == Convert.ToInt32(CalroVio.Enums.MenuItemId.Menu_277))
            {
                configData.DefaultVS = CalroVio.Enums.FVS.PS.ToString();
            }
            else
            {
                configData.DefaultVS = CalroVio.Enums.FVS.SO.ToString();
            }
            // Three rows, 30, 35 and 35 high, and two columns, 70 and 30 wide; hfdProducts sets
            // RowDefinitions 1 and the grid 2, each with ColSpan 2, against these.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 30 });

            HFD hfdHeader = new HFD(0);
            int headerHFDCount = 0;

            hfdHeader.address = CalroVio.Enums.FTabs.Header.ToString();
           
            // Header numbering depends on the session. With DocumentStatus true and a mode other
            // than Offline, the fields run FIPay 1, FIInclusive 2, FIDocumentAttachment 3,
            // ERPDoNotAppendQty 4, SendWhatsappmsg 5, FI_PartyCreation 6 and FI_ProductCreation 7.
            // With neither, they stop at FI_PartyCreation as 5.
            configData.HeaderColsList.Add(new FIPay(++headerHFDCount, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIInclusive(++headerHFDCount, hfdHeader.address).colData);
            if (FI_SessionLib.Constants.LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++headerHFDCount, hfdHeader.address).colData);
            }
            configData.HeaderColsList.Add(new ERPDoNotAppendQty(++headerHFDCount, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++headerHFDCount, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FI_PartyCreation(++headerHFDCount, hfdHeader.address).colData);
            // FI_ProductCreation is added for every database mode other than Offline.
            if(!FI_SessionLib.Constants.LoginUserSession._dataBaseMode.Equals("Offline"))
            {
                configData.HeaderColsList.Add(new TellaDex.Helpers.FI_ProductCreation(++headerHFDCount, hfdHeader.address).colData);

            }

            HFD hfdProducts = new HFD(0);
            hfdProducts.GBName = "Products";
            hfdProducts.address = CalroVio.Enums.FTabs.H1.ToString();
            hfdProducts.RequiredValidation = false;
            hfdProducts.RowDefinitions = 1;
            hfdProducts.ColSpan = 2;
            int productsHFDCount = 0;

            CalveRel.Constants.TransColumnPropertiesData productColumn;
            // The counter advances before the helper is called, so the alias column, when
            // returned, is 1, and FHeaderProduct is 2 whether or not the alias column was added.
            productColumn = new ERPTransHelper().AddProductAliasColumn(++productsHFDCount, hfdProducts.address);
            // A null result means no alias column: nothing is added and number 1 stays unused in
            // H1.
            if (productColumn != null)
            {
                configData.HeaderColsList.Add(productColumn);
               
            }
            configData.HeaderColsList.Add(new FHeaderProduct(++productsHFDCount, hfdProducts.address).colData);
            configData.HeaderColsList.Add(new FHQty(++productsHFDCount, hfdProducts.address).colData);
            configData.HeaderColsList.Add(new FHeaderRate(++productsHFDCount, hfdProducts.address).colData);
            // FAdd takes HeaderColsList.Count rather than the section counter. Starting from an
            // empty list with DocumentStatus false, Offline mode and no alias column, 5 header
            // fields and 3 product fields give FAdd the number 8.
            configData.HeaderColsList.Add(new FAdd(configData.HeaderColsList.Count, hfdProducts.address).colData);

            BFD bfdProducts = new BFD(1);
            bfdProducts.TabName = "Products";
            bfdProducts.RequiredFooter = 1;

            bfdProducts.address = FTabs.B1.ToString();

            // All three items share the grid's B1 address and the context menu kept by the
            // constructor, which may be null.
            CustomMenuItem miModify = new CustomMenuItem(this._icontextMenu, "Modify");
            miModify.address = bfdProducts.address;
            CustomMenuItem miDelete = new CustomMenuItem(this._icontextMenu, "Delete");
            miDelete.address = bfdProducts.address;
            CustomMenuItem miDeleteInvalidRows = new CustomMenuItem(this._icontextMenu, "DeleteInvalidRows");
            miDeleteInvalidRows.address = bfdProducts.address;
            miDeleteInvalidRows.Header = "Delete Invalid Rows";

            // Exactly three slots, filled in the order Modify, Delete, Delete Invalid Rows.
            bfdProducts._menuItemsList = new CustomMenuItem[3];
            bfdProducts._menuItemsList[0] = miModify;
            bfdProducts._menuItemsList[1] = miDelete;
            bfdProducts._menuItemsList[2] = miDeleteInvalidRows;

            bfdProducts.RowDefinitions = 2;
            bfdProducts.ColSpan = 2;

            // The grid gets 25 columns numbered in the order added, ending with FINet at 24 and
            // FINarration at 25.
            int bodyColsCounter = 0;
            bfdProducts.bodyColsList.Add(new FIProduct(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIBaseUnit(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIProductHSN(++bodyColsCounter, bfdProducts.address, false).colData);
            // Pending columns sit at 4 to 6: the document number, its date and the pending
            // quantity.
            bfdProducts.bodyColsList.Add(new FPendingVNo(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FPendingVNoDate(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FPendingQty(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIQty(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIRate(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIGross(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIMRP(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIMRPAmount(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIDiscRate(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIDisc(++bodyColsCounter, bfdProducts.address).colData);
            // For example, FIDisc is 13, FIAddlDiscRate is 14, FIAddlDisc is 15, and FIGMD is 16.
            bfdProducts.bodyColsList.Add(new FIAddlDiscRate(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIAddlDisc(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIGMD(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIAV(++bodyColsCounter, bfdProducts.address).colData);
            // The tax columns take 18 to 23, each rate just before its amount.
            bfdProducts.bodyColsList.Add(new FICGSTRate(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FICGST(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FISGSTRate(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FISGST(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIIGSTRate(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIIGST(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FINet(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FINarration(++bodyColsCounter, bfdProducts.address).colData);


            // The grid is added to BfdList before the footer fields are built. Functionality later
            // finds it by its B1 address.
            configData.BfdList.Add(bfdProducts);

            // The footer counter restarts at 1 under H2.
            HFD hfdFooter = new HFD(0);
            hfdFooter.GBName = "Header";
            hfdFooter.RowDefinitions = 0;
            hfdFooter.ColumnDefinitions = 0;

            hfdFooter.address = CalroVio.Enums.FTabs.H2.ToString();
            int footerHFDCount = 0;

            configData.HeaderColsList.Add(new FIDate(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new FITime(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new ERPLocation(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new ERPStorageBin(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIAccount(++footerHFDCount, hfdFooter.address, false, Convert.ToInt32(MstTypeGroups.Ledger)).colData);
            // The party detail fields take 7 to 11, right after FIAccount at 6.
            configData.HeaderColsList.Add(new FI_PartyAdd1(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new FI_PartyEmail(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new FI_PartyGST(++footerHFDCount, hfdFooter.address).colData);
            // Gets the Ledger_SalesAndIncome group id, where FIAccount above gets the Ledger
            // group.
            configData.HeaderColsList.Add(new FIContraAccount(++footerHFDCount, hfdFooter.address, false, "Sales A/C", Convert.ToInt32(MstTypeGroups.Ledger_SalesAndIncome)).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoffAccount(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FITaxClass(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new ERPPriceList(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIVoucherType(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++footerHFDCount, hfdFooter.address).colData);
            
           // These two are built with the H1 address of the product-entry section, not the
           // footer's H2, and are numbered by HeaderColsList.Count. Continuing the example at
           // FAdd, 5 header, 4 product and 20 footer fields give FCopyVNo 29 and FCopyVNoFill 30.
           configData.HeaderColsList.Add(new FCopyVNo(configData.HeaderColsList.Count, hfdProducts.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(configData.HeaderColsList.Count, hfdProducts.address).colData);

            HFD hfdSummary = new HFD(0);
            hfdSummary.RowDefinitions = 0;
            hfdSummary.ColumnDefinitions = 1;
            hfdSummary.GBName = "Summary";
            hfdSummary.address = CalroVio.Enums.FTabs.H3.ToString();

            int summaryHFDCount = 0;

            // Summary fields run 1 to 5 under H3, with FIPayments at 4 ahead of FIBillValue at 5.
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++summaryHFDCount, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++summaryHFDCount, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++summaryHFDCount, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIPayments(++summaryHFDCount, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++summaryHFDCount, hfdSummary.address).colData);

            
            // Sections are added only now, in the order Header, H1, H2, H3, though the grid went
            // into BfdList earlier.
            configData.HfdList.Add(hfdHeader);
            configData.HfdList.Add(hfdProducts);
            configData.HfdList.Add(hfdFooter);
            configData.HfdList.Add(hfdSummary);
            return configData;
        }

        #endregion
        #region Functionality
        /// <summary>
        /// Under Menu_500 no pending link is made. Otherwise, when a B1 body exists, each
        /// line's MainUnitQty is matched against the pending quantity for the same BranchId, AccountId and
        /// ProductId. Where is never null, so only the count check matters.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            // Starts empty and stays empty under Menu_500 or when no B1 grid is found.
            List<ScreenLevelFunctionalityData> screenLevel = new List<ScreenLevelFunctionalityData>();

            if (_fmData.MenuItemId != Convert.ToInt32(CalroVio.Enums.MenuItemId.Menu_500))
            {
                // Compares each grid's address with the B1 name that GetSystemDefinedColumns gives
                // its grid.
                BFD[] bfdProducts = configData.BfdList.Where(x => x.address.Equals(CalroVio.Enums.FTabs.B1.ToString())).ToArray();
                if (bfdProducts != null && bfdProducts.Count() > 0)
                {
                    ScreenLevelFunctionalityData screenLevelData = new ScreenLevelFunctionalityData(0);
                    TransPendingsData transPending = new TransPendingsData(0);
                    transPending.PendingBranch = CalroVio.Enums.FCols.BranchId.ToString();
                    transPending.PendingBase = CalroVio.Enums.FCols.AccountId.ToString();
                    transPending.PendingItem = CalroVio.Enums.FCols.ProductId.ToString();
                    // Both the item address and the value address point at B1, the grid's address.
                    transPending.PendingItemAddress = CalroVio.Enums.FTabs.B1.ToString();
                    transPending.PendingValue = CalroVio.Enums.FCols.MainUnitQty.ToString();
                    transPending.PendingValueAddress = CalroVio.Enums.FTabs.B1.ToString();
                    transPending.PendingType = Convert.ToInt32(CalroVio.Enums.PendingType.ByPendingQty);

                    // Only the first matching grid is used; a second B1 grid would add no further
                    // link.
                    screenLevelData.address = bfdProducts[0].address;
                    screenLevelData._screenLevelPendingsList.Add(transPending);
                    screenLevel.Add(screenLevelData);
                }
            }
            return screenLevel;
        }
        #endregion
    }
}
