/*
 * Builds the layout for one transaction screen by filling an FTransFeaturesData supplied by the
 * caller and handing the same object back. The constructor takes menu data and a context-menu host
 * from a single host object. GetSystemDefinedColumns then appends row and column sizes, several
 * header groups with their columns, and one item grid with its menu items and body columns.
 * Functionality searches the grid list on that same configData, so it finds the item grid only
 * after GetSystemDefinedColumns has run on it. Some columns depend on session feature flags read
 * when the method runs, so the layout can differ from one login to another.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Purchase Indent Authorization Screen Design.
    /// </summary>
    public class CYRAREL_Procur_PurchaseIndentAuthDesign
    {
        /// <summary>
        /// Passed to every CustomMenuItem built for the item grid. It is null when the host object
        /// does not implement IFContextMenu.
        /// </summary>
        private IFContextMenu _icontextMenu;
        private FI_SessionLib.Constants.LandevelMenuItemData _fmData;
        /// <summary>
        /// Consulted twice in GetSystemDefinedColumns. Its IntegrationTypeValidation result decides
        /// whether extra header columns and extra body columns are added.
        /// </summary>
        private ZRAHelper _zraHelp;

        /// <summary>
        /// The same object is tried as both a transaction base and a context-menu host. If it is
        /// not a LandevelBaseTrans, an empty LandevelMenuItemData is used so _fmData is never null.
        /// _icontextMenu stays null when obj does not implement IFContextMenu.
        /// </summary>
        public CYRAREL_Procur_PurchaseIndentAuthDesign(object obj)
        {
            // The as casts return null instead of throwing on a type mismatch, so a null obj also
            // reaches the else branch and gets a fresh LandevelMenuItemData.
            var baseObj = obj as FI_TransDesigner.Helpers.LandevelBaseTrans;
            _icontextMenu = obj as IFContextMenu;
            if (baseObj != null)
            {
                _fmData = baseObj.FMData;
            }
            else
            {
                _fmData = new FI_SessionLib.Constants.LandevelMenuItemData();
            }
        }

        #region Interface Implimentation

        /// <summary>
        /// Changes configData in place and returns that same instance. Every call appends to
        /// DesignList, HeaderColsList, HfdList and BfdList, so calling it twice on one configData
        /// appends each entry a second time.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Overwrites any DefaultVS value already present on configData.
            configData.DefaultVS = "PIA";
            // The three row heights (35 + 15 + 50) add up to 100, and so do the two column widths
            // (70 + 30). Each entry sets only Row or only Col and leaves the other at its default.
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Row = 2, RowHeight = 50 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Col = 1, ColWidth = 30 });
            // Header group with zero row and column definitions. Its address string is passed to
            // each column below so that the column is placed in this group.
            HFD HeaderView = new HFD(0);
            HeaderView.GBName = "Header";
            HeaderView.RowDefinitions = 0;
            HeaderView.ColumnDefinitions = 0;
            // Convert.ToString on an enum value returns the member name, so the address becomes
            // the text "Header". Groups and columns are matched by these strings.
            HeaderView.address = Convert.ToString(FTabs.Header);
            // A single running counter numbers every header-side column across the Header,
            // H2, H1 and H0 groups. Each "colAddress = colAddress + 1" increments
            // before use, so the first column gets 1. The address argument, not the number,
            // decides which group a column goes to.
            var colAddress = 0;
            configData.HeaderColsList.Add(new FIDate(colAddress = colAddress + 1, HeaderView.address).colData);
            configData.HeaderColsList.Add(new FITime(colAddress = colAddress + 1, HeaderView.address).colData);
            configData.HeaderColsList.Add(new FIBranch(colAddress = colAddress + 1, HeaderView.address).colData);
            // colAddress is passed by value and is not reassigned here. After Date, Time and
            // Branch it is 3, and the location column below gets 4 whether or not the helper's
            // columns are added. The helper decides the numbering of its own columns.
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(HeaderView.address, colAddress));
            }
            configData.HeaderColsList.Add(new CYRARELLocation(colAddress = colAddress + 1, HeaderView.address).colData);
            configData.HeaderColsList.Add(new CYRARELStorageBin(colAddress = colAddress + 1, HeaderView.address).colData);
            configData.HeaderColsList.Add(new FIAccount(colAddress = colAddress + 1, HeaderView.address, true, Convert.ToInt32(MstTypeGroups.SundryCreditor)).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd1(colAddress = colAddress + 1, HeaderView.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(colAddress = colAddress + 1, HeaderView.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(colAddress = colAddress + 1, HeaderView.address).colData);
            configData.HeaderColsList.Add(new FI_PartyEmail(colAddress = colAddress + 1, HeaderView.address).colData);
            configData.HeaderColsList.Add(new FI_PartyGST(colAddress = colAddress + 1, HeaderView.address).colData);
            // The last two arguments are a caption and the integer value of
            // MstTypeGroups.PurchaseAccounts. A group value is converted the same way for the
            // account column two lines up.
            configData.HeaderColsList.Add(new FIContraAccount(colAddress = colAddress + 1, HeaderView.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups.PurchaseAccounts)).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(colAddress = colAddress + 1, HeaderView.address).colData);
            // When this flag is off, the two columns take no numbers, so every later header column
            // is numbered two lower. For example, the tax class column gets n instead of n + 2.
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableAgentAndTransporter)
            {
                configData.HeaderColsList.Add(new CYRARELTransAgent(colAddress = colAddress + 1, HeaderView.address, true).colData);
                configData.HeaderColsList.Add(new CYRARELTransporter(colAddress = colAddress + 1, HeaderView.address, true).colData);
            }
            configData.HeaderColsList.Add(new FITaxClass(colAddress = colAddress + 1, HeaderView.address).colData);
            configData.HeaderColsList.Add(new CYRARELPriceList(colAddress = colAddress + 1, HeaderView.address).colData);
            configData.HeaderColsList.Add(new FIDiscPercentage(colAddress = colAddress + 1, HeaderView.address).colData);
            configData.HeaderColsList.Add(new FIDiscPersFill(colAddress = colAddress + 1, HeaderView.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmount(colAddress = colAddress + 1, HeaderView.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmountFill(colAddress = colAddress + 1, HeaderView.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(colAddress = colAddress + 1, HeaderView.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(colAddress = colAddress + 1, HeaderView.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(colAddress = colAddress + 1, HeaderView.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(colAddress = colAddress + 1, HeaderView.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(colAddress = colAddress + 1, HeaderView.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(colAddress = colAddress + 1, HeaderView.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(colAddress = colAddress + 1, HeaderView.address).colData);
            configData.HeaderColsList.Add(new CYRARELDirectPO(colAddress = colAddress + 1, HeaderView.address).colData);

            // Second group, addressed by the name of FTabs.H2. Its four columns continue the
            // shared counter from where the Header group stopped.
            HFD colaection = new HFD(0);
            colaection.RowDefinitions = 0;
            colaection.ColumnDefinitions = 1;
            colaection.GBName = "Collection";
            colaection.address = Convert.ToString(FTabs.H2);

            //colaection Columns
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(colAddress = colAddress + 1, colaection.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(colAddress = colAddress + 1, colaection.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(colAddress = colAddress + 1, colaection.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(colAddress = colAddress + 1, colaection.address).colData);

            // Header-side product entry group at FTabs.H1. RequiredValidation is turned off for
            // it, and ColSpan 2 matches the two columns declared in DesignList.
            HFD ProductView = new HFD(0);
            ProductView.GBName = "Products";
            ProductView.address = Convert.ToString(FTabs.H1);
            ProductView.RequiredValidation = false;
            ProductView.RowDefinitions = 1;
            ProductView.ColumnDefinitions = 0;
            ProductView.ColSpan = 2;
            //Product Cols
            var outBarcode = new CYRARELProductOutBarcode(colAddress = colAddress + 1, ProductView.address);
            outBarcode.colData.IsHidden = true;
            configData.HeaderColsList.Add(outBarcode.colData);
            configData.HeaderColsList.Add(new FHeaderProduct(colAddress = colAddress + 1, ProductView.address).colData);
            configData.HeaderColsList.Add(new FHQty(colAddress = colAddress + 1, ProductView.address).colData);
            configData.HeaderColsList.Add(new FHeaderRate(colAddress = colAddress + 1, ProductView.address).colData);
            configData.HeaderColsList.Add(new FAdd(colAddress = colAddress + 1, ProductView.address).colData);
            // Caption, visibility and width are set before the Add, so the list receives the
            // adjusted column.
            var outAdd = new CYRARELOutAdd(colAddress = colAddress + 1, ProductView.address);
            outAdd.colData.Caption = "Barcodes Add";
            outAdd.colData.IsHidden = true;
            outAdd.colData.Width = 150;
            configData.HeaderColsList.Add(outAdd.colData);
            //HFD Controls
            HFD FTaB = new HFD(0);
            FTaB.address = Convert.ToString(FTabs.H0);
            configData.HeaderColsList.Add(new FIInclusive(colAddress = colAddress + 1, FTaB.address).colData);
            configData.HeaderColsList.Add(new CYRARELSearchPanel(colAddress = colAddress + 1, FTaB.address).colData);
            // When DocumentStatus is false, the attachment column is skipped, and every later H0
            // column is numbered one lower.
            if (FI_SessionLib.Constants.LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FIDocumentAttachment(colAddress = colAddress + 1, FTaB.address).colData);
            configData.HeaderColsList.Add(new CYRARELDoNotAppendQty(colAddress = colAddress + 1, FTaB.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(colAddress = colAddress + 1, FTaB.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyWSPToRate(colAddress = colAddress + 1, FTaB.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyPRateToRate(colAddress = colAddress + 1, FTaB.address, string.Empty).colData);
            configData.HeaderColsList.Add(new CYRARELCopyMRPToRate(colAddress = colAddress + 1, FTaB.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyPCostToRate(colAddress = colAddress + 1, FTaB.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyOSPToRate(colAddress = colAddress + 1, FTaB.address).colData);
            configData.HeaderColsList.Add(new FI_PartyCreation(colAddress = colAddress + 1, FTaB.address).colData);
            // string.Equals(string) is an ordinal, case-sensitive comparison, so only the exact
            // text "Offline" leaves out the product creation column.
            if (!FI_SessionLib.Constants.LoginUserSession._dataBaseMode.Equals("Offline"))
            {
                configData.HeaderColsList.Add(new FI_ProductCreation(colAddress = colAddress + 1, FTaB.address).colData);
            }

            configData.HfdList.Add(FTaB);
            configData.HfdList.Add(HeaderView);
            configData.HfdList.Add(colaection);

            // The item grid uses its own address (B1), separate from the H1 header
            // group. Its menu items and body columns are all tied to it through that address.
            BFD ProductsView = new BFD(1);
            ProductsView.TabName = "Products";
            ProductsView.RequiredFooter = 1;
            ProductsView.address = Convert.ToString(FTabs.B1);

            // The menu items take their identifiers from the CYRAREL_MenuItems names, or from the
            // literal "DeleteInvalidRows". Each one is pointed at the grid's address so it
            // attaches to that grid.
            CustomMenuItem save = new CustomMenuItem(_icontextMenu, Convert.ToString(CYRAREL_MenuItems.Modify));
            save.address = ProductsView.address;
            CustomMenuItem close = new CustomMenuItem(_icontextMenu, Convert.ToString(CYRAREL_MenuItems.Delete));
            close.address = ProductsView.address;
            CustomMenuItem deleteInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            deleteInvalidRows.address = ProductsView.address;
            // Only this item gets an explicit Header. The other two keep whatever header their
            // constructor gives them.
            deleteInvalidRows.Header = "Delete Invalid Rows";
            // Assigning the array replaces any menu list the grid already held with exactly these
            // three items, in this order.
            ProductsView._menuItemsList = new CustomMenuItem[] { save, close, deleteInvalidRows };
            ProductsView.RowDefinitions = 2;
            ProductsView.ColSpan = 2;

            // The body columns use their own counter, independent of colAddress. The first grid
            // column is numbered 1 even though the header numbering has already passed 50.
            var i = 0;
            ProductsView.bodyColsList.Add(new FENLATROProduct(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new VELTERELArticleFormulaColumn(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new FIBaseUnit(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new FIProductHSN(i = i + 1, ProductsView.address, false).colData);
            ProductsView.bodyColsList.Add(new FIBrand(i = i + 1, ProductsView.address, true, true).colData);
            ProductsView.bodyColsList.Add(new FICategory(i = i + 1, ProductsView.address, true, true).colData);
            ProductsView.bodyColsList.Add(new FISubCategory(i = i + 1, ProductsView.address, true, true).colData);
            ProductsView.bodyColsList.Add(new FIType(i = i + 1, ProductsView.address, true, true).colData);
            ProductsView.bodyColsList.Add(new FIColour(i = i + 1, ProductsView.address, true, true).colData);
            ProductsView.bodyColsList.Add(new FISize(i = i + 1, ProductsView.address, true, true).colData);
            ProductsView.bodyColsList.Add(new FISubType(i = i + 1, ProductsView.address, true, true).colData);
            ProductsView.bodyColsList.Add(new FIFit(i = i + 1, ProductsView.address, true, true).colData);
            ProductsView.bodyColsList.Add(new FIFashion(i = i + 1, ProductsView.address, true, true).colData);
            ProductsView.bodyColsList.Add(new FIPattern(i = i + 1, ProductsView.address, true, true).colData);
            ProductsView.bodyColsList.Add(new FIStyleNo(i = i + 1, ProductsView.address, true, true).colData);
            ProductsView.bodyColsList.Add(new FIDesignNo(i = i + 1, ProductsView.address, true, true).colData);
            ProductsView.bodyColsList.Add(new FIPartNo(i = i + 1, ProductsView.address, true, true).colData);
            // When expiry dates are disabled, FPendingVNo takes the number the expiry column would
            // have had, and every later body column shifts down by one.
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableExpiryDate)
            {
                ProductsView.bodyColsList.Add(new CYRARELExpiryDate(i = i + 1, ProductsView.address, true).colData);
            }
            ProductsView.bodyColsList.Add(new FPendingVNo(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new FPendingVNoDate(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new FPendingRefBillNo(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new FPendingRefBillDate(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new FPendingQty(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new FPendingBalanceQty(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new CYRARELDueOn(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new FENLATROQty(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new FENLATRORate(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new CYRARELGross(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new RGFFIMRP(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new FIMRPAmount(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new FENLATRODiscRate(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new FENLATRODisc(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new FENLATROAddlDiscRate(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new FENLATROAddlDisc(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new RGFGMD(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new RGFFIAV(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new RGFFICGSTRate(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new RGFCGST(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new RGFFISGSTRate(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new RGFSGST(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new RGFFIIGSTRate(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new RGFIGST(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new CYRARELNet(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new FENLATROBarcodes(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new FBarcodeDetails(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new FENLATRONarration(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new RGFPCLinkedTransId(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new RGFPCLinkedRNo(i = i + 1, ProductsView.address).colData);
            ProductsView.bodyColsList.Add(new RGFPCLinkedQty(i = i + 1, ProductsView.address).colData);
            // The helper receives the body column list itself before the append, so it can see
            // every column added so far. i is not advanced, so any numbering of these extra
            // columns is set by the helper.
            if (_zraHelp.IntegrationTypeValidation())
            {
                ProductsView.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(ProductsView.address, ProductsView.bodyColsList));
            }
            // This is the only grid added to BfdList, and its B1 address is what Functionality
            // searches for.
            configData.BfdList.Add(ProductsView);
            return configData;
        }
        /// <summary>
        /// Builds per-screen functionality entries, but only for grids whose address is
        /// B1. Only the first match is used. If there is none, an empty list is returned
        /// rather than null.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> screenLevelFunc = new List<ScreenLevelFunctionalityData>();
            // The match is an exact string comparison against the name of FTabs.B1. If this runs
            // on a configData that GetSystemDefinedColumns has not filled, nothing matches and the
            // empty list is returned.
            var BProducts = configData.BfdList.Where(x => x.address.Equals(Convert.ToString(FTabs.B1))).ToArray();
            if (BProducts != null && BProducts.Count() > 0)
            {
                // The entry carries only the grid's address. Any other settings are left as the
                // constructor with 0 sets them.
                ScreenLevelFunctionalityData obj = new ScreenLevelFunctionalityData(0);
                obj.address = BProducts[0].address;
                screenLevelFunc.Add(obj);
            }
            return screenLevelFunc;
        }
        #endregion
    }

}
