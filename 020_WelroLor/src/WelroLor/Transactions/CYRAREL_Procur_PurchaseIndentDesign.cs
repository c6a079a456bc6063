/*
 * Builds the layout of a transaction screen whose header carries party, purchase-account, discount
 * and bill-value fields, plus a product grid with gross, discount, tax and net columns. The
 * constructor reads the host object once, keeping its context-menu interface and its menu-item
 * data. GetSystemDefinedColumns then fills the caller's config object with grid sizes, header
 * columns in four groups (tabs H0 to H3) and one body group at B1, and returns that same object.
 * Functionality must run after it on the same config, because it looks for the B1 body group in
 * BfdList. Session feature flags and the database mode decide which optional columns appear.
 */
#region NameSpaces

using CalveRel.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using static FI_SessionLib.Constants.LoginUserFeatures;
using static FI_SessionLib.Constants.LoginUserSession;

#endregion

namespace WelroLor.Transactions
{
    /// <summary>
    /// Holds no screen data itself; each call works on the FTransFeaturesData passed in, so one
    /// instance can fill more than one config object.
    /// </summary>
    public class CYRAREL_Procur_PurchaseIndentDesign
    {
        #region Fields

        /// <summary>
        /// The host cast to IFContextMenu, or null if the host does not implement it. It is handed
        /// to each CustomMenuItem of the products grid.
        /// </summary>
        IFContextMenu _icontextMenu;

        /// <summary>
        /// Menu-item data taken from the host when it is a LandevelBaseTrans; after the constructor
        /// it is never null.
        /// </summary>
        FI_SessionLib.Constants.LandevelMenuItemData _fmData;

        /// <summary>
        /// Helper queried twice in GetSystemDefinedColumns; when IntegrationTypeValidation returns
        /// true, extra header and body columns are added.
        /// </summary>
        TellaDex.Helpers.ZRAHelper _zraHelp;

        #endregion Fields

        /// <summary>
        /// Both casts use "as", so a host of the wrong type does not throw: it gives a null
        /// _icontextMenu and a blank _fmData instead.
        /// </summary>
        public CYRAREL_Procur_PurchaseIndentDesign(object obj)
        {
            var _fTransData = obj as FI_TransDesigner.Helpers.LandevelBaseTrans;
            _icontextMenu = obj as IFContextMenu;
            if (_fTransData != null)
            {
                _fmData = _fTransData.FMData;
            }
            else
            {
                // A blank menu-item record keeps _fmData non-null when the host is not a
                // LandevelBaseTrans.
                _fmData = new FI_SessionLib.Constants.LandevelMenuItemData();
            }
        }

        #region Columns

        /// <summary>
        /// Works on configData in place and returns the same instance. Order matters: header
        /// columns are numbered by one running counter across all header groups, and body columns
        /// by a second counter of their own. The group objects are added to HfdList and BfdList
        /// only after their columns exist.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "RPI";
            // The layout grid gets three rows with heights 35, 15 and 50 and two columns with
            // widths 70 and 30. Each set adds up to 100.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });

            #region HeaderControls - Top

            // Top header group in the H2 tab; the zero row and column place it in the first
            // layout cell.
            HFD hfdTopControls = new HFD(0);
            hfdTopControls.GBName = "Header";
            hfdTopControls.RowDefinitions = 0;
            hfdTopControls.ColumnDefinitions = 0;
            hfdTopControls.address = FTabs.H2.ToString();
            // Shared index for every header column in all four groups. Pre-increment makes Date 1,
            // Time 2 and Branch 3. Each optional column that is skipped lowers the index of every
            // later header column by one.
            int c = 0;
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDate(++c, hfdTopControls.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FITime(++c, hfdTopControls.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBranch(++c, hfdTopControls.address).colData);

            if (_zraHelp.IntegrationTypeValidation())
            {
                // c is passed by value here, without ref, so this call does not advance it.
                // Location takes c + 1 no matter how many columns the helper returns.
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(hfdTopControls.address, c));
            }
            configData.HeaderColsList.Add(new CYRARELLocation(++c, hfdTopControls.address).colData);
            configData.HeaderColsList.Add(new CYRARELStorageBin(++c, hfdTopControls.address).colData);

            // Party account picker, limited to the Debtors group; the enum is converted to its int
            // value for the constructor.
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIAccount(++c, hfdTopControls.address, true, Convert.ToInt32(MstTypeGroups.Debtors)).colData);

            configData.HeaderColsList.Add(new FI_PartyAdd1(++c, hfdTopControls.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(++c, hfdTopControls.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(++c, hfdTopControls.address).colData);
            configData.HeaderColsList.Add(new FI_PartyEmail(++c, hfdTopControls.address).colData);
            configData.HeaderColsList.Add(new FI_PartyGST(++c, hfdTopControls.address).colData);
            // Contra account captioned "Purchase A/C", limited to the Purchase_Accounts group.
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIContraAccount(++c, hfdTopControls.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups.Purchase_Accounts)).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoffAccount(++c, hfdTopControls.address).colData);
            // With this flag off, the two columns are not added, and TaxClass and every later
            // header column take indices two lower.
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableAgentAndTransporter)
            {
                configData.HeaderColsList.Add(new CYRARELTransAgent(++c, hfdTopControls.address, true).colData);
                configData.HeaderColsList.Add(new CYRARELTransporter(++c, hfdTopControls.address, true).colData);
            }
            configData.HeaderColsList.Add(new TellaDex.Helpers.FITaxClass(++c, hfdTopControls.address).colData);
            configData.HeaderColsList.Add(new CYRARELPriceList(++c, hfdTopControls.address).colData);


            // Discount by percentage and by amount, each followed by its Fill companion column.
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDiscPercentage(++c, hfdTopControls.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDiscPersFill(++c, hfdTopControls.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDiscAmount(++c, hfdTopControls.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDiscAmountFill(++c, hfdTopControls.address).colData);

            configData.HeaderColsList.Add(new TellaDex.Helpers.FIVoucherType(++c, hfdTopControls.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIExecutive(++c, hfdTopControls.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRefBillNo(++c, hfdTopControls.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRefBillDate(++c, hfdTopControls.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FCopyVNo(++c, hfdTopControls.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FCopyVNoFill(++c, hfdTopControls.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRemarks(++c, hfdTopControls.address).colData);

            #endregion HeaderControls - Top

            #region HeaderControls - Bottom

            // Second header group in tab H3, column definition 1, beside the top group at column
            // 0. It holds the value before round-off, the round-off type, the round-off amount and
            // the bill value.
            HFD hfdBottomControls = new HFD(0);
            hfdBottomControls.RowDefinitions = 0;
            hfdBottomControls.ColumnDefinitions = 1;
            hfdBottomControls.GBName = "Collection";
            hfdBottomControls.address = FTabs.H3.ToString();
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBVBfrRoundoff(++c, hfdBottomControls.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoffType(++c, hfdBottomControls.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoff(++c, hfdBottomControls.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBillValue(++c, hfdBottomControls.address).colData);

            #endregion HeaderControls - Bottom

            #region Add Products Header Control

            // Product-entry strip in tab H1 on grid row 1, spanning both grid columns.
            // RequiredValidation is false for this group.
            HFD hfdAddProducts = new HFD(0);
            hfdAddProducts.GBName = "Products";
            hfdAddProducts.address = FTabs.H1.ToString();
            hfdAddProducts.RequiredValidation = false;
            hfdAddProducts.RowDefinitions = 1;
            hfdAddProducts.ColumnDefinitions = 0;
            hfdAddProducts.ColSpan = 2;

            // Added as a header column so it still takes an index, but marked hidden once its
            // column data is built.
            TransColumnPropertiesData addBarcodesCol = new CYRARELProductOutBarcode(++c, hfdAddProducts.address).colData;
            addBarcodesCol.IsHidden = true;
            configData.HeaderColsList.Add(addBarcodesCol);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FHeaderProduct(++c, hfdAddProducts.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FHQty(++c, hfdAddProducts.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FHeaderRate(++c, hfdAddProducts.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FAdd(++c, hfdAddProducts.address).colData);
            // Caption and width are overridden after construction, and the column is hidden like
            // the barcode column above.
            TransColumnPropertiesData barcodesAddCol = new CYRARELOutAdd(++c, hfdAddProducts.address).colData;
            barcodesAddCol.Caption = "Barcodes Add";
            barcodesAddCol.IsHidden = true;
            barcodesAddCol.Width = 150;
            configData.HeaderColsList.Add(barcodesAddCol);
            #endregion

            #region HEADER CONTROLS FOR FIX CONTROL
            // Group in tab H0 with no group name or row and column definitions set. It holds
            // option toggles, rate-copy actions and creation shortcuts.
            HFD hfdBottomFIXControls = new HFD(0);
            hfdBottomFIXControls.address = FTabs.H0.ToString();
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIInclusive(++c, hfdBottomFIXControls.address).colData);
            configData.HeaderColsList.Add(new CYRARELSearchPanel(++c, hfdBottomFIXControls.address).colData);

            // The attachment column is added only when the session's DocumentStatus is true. When
            // it is false, every later H0 column index drops by one.
            if (FI_SessionLib.Constants.LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FI_TransDesigner.Helpers.FIDocumentAttachment(++c, hfdBottomFIXControls.address).colData);
            configData.HeaderColsList.Add(new CYRARELDoNotAppendQty(++c, hfdBottomFIXControls.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.SendWhatsappmsg(++c, hfdBottomFIXControls.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyWSPToRate(++c, hfdBottomFIXControls.address).colData);
            // Unlike the other rate-copy columns, this constructor takes a third argument, given
            // here as an empty string.
            configData.HeaderColsList.Add(new CYRARELCopyPRateToRate(++c, hfdBottomFIXControls.address, string.Empty).colData);
            configData.HeaderColsList.Add(new CYRARELCopyMRPToRate(++c, hfdBottomFIXControls.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyPCostToRate(++c, hfdBottomFIXControls.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyOSPToRate(++c, hfdBottomFIXControls.address).colData);

            configData.HeaderColsList.Add(new TellaDex.Helpers.FI_PartyCreation(++c, hfdBottomFIXControls.address).colData);
            // Equals is an ordinal, case-sensitive comparison, so product creation is left out
            // only when the mode is exactly "Offline".
            if (!FI_SessionLib.Constants.LoginUserSession._dataBaseMode.Equals("Offline"))
            {
                configData.HeaderColsList.Add(new TellaDex.Helpers.FI_ProductCreation(++c, hfdBottomFIXControls.address).colData);

            }
            #endregion


            // Registration order is H0, H2, H3, H1, which differs from the order the groups were
            // built in. Each group is added only after all of its columns have been appended.
            configData.HfdList.Add(hfdBottomFIXControls);
            configData.HfdList.Add(hfdTopControls);
            configData.HfdList.Add(hfdBottomControls);
            configData.HfdList.Add(hfdAddProducts);

            #region BODY CONTROLS

            // The single body group: tab B1 titled Products, with RequiredFooter set to 1, two row
            // definitions and a span of two grid columns.
            BFD bfdProducts = new BFD(1);
            bfdProducts.TabName = "Products";
            bfdProducts.RequiredFooter = 1;
            bfdProducts.address = FTabs.B1.ToString();
            // All three menu items are bound to the B1 address. Only the third gets a custom
            // Header; the other two are left with what their constructor sets.
            CustomMenuItem modifyMenu = new CustomMenuItem(_icontextMenu, "Modify");
            modifyMenu.address = bfdProducts.address;
            CustomMenuItem deleteMenu = new CustomMenuItem(_icontextMenu, "Delete");
            deleteMenu.address = bfdProducts.address;
            CustomMenuItem deleteInvalidRowMenu = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            deleteInvalidRowMenu.address = bfdProducts.address;
            deleteInvalidRowMenu.Header = "Delete Invalid Rows";
            bfdProducts._menuItemsList = new CustomMenuItem[] { modifyMenu, deleteMenu, deleteInvalidRowMenu };
            bfdProducts.RowDefinitions = 2;
            bfdProducts.ColSpan = 2;

            // Separate index for body columns, starting at 1 for Product and unrelated to c. After
            // the 19 fixed attribute columns, ExpiryDate is column 20 when enabled. Otherwise
            // FPendingVNo takes 20 and every later index drops by one.
            int g = 0;
            bfdProducts.bodyColsList.Add(new FENLATROProduct(++g, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new VELTERELArticleFormulaColumn(++g, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIBaseUnit(++g, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIProductHSN(++g, bfdProducts.address, false).colData);
            bfdProducts.bodyColsList.Add(new ROLQty(++g, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new BPCode(++g, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIBrand(++g, bfdProducts.address, true, true).colData);
            bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FICategory(++g, bfdProducts.address, true, true).colData);
            bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FISubCategory(++g, bfdProducts.address, true, true).colData);
            bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIType(++g, bfdProducts.address, true, true).colData);

            bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIColour(++g, bfdProducts.address, true, true).colData);
            bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FISize(++g, bfdProducts.address, true, true).colData);
            bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FISubType(++g, bfdProducts.address, true, true).colData);
            bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIFit(++g, bfdProducts.address, true, true).colData);
            bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIFashion(++g, bfdProducts.address, true, true).colData);
            bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIPattern(++g, bfdProducts.address, true, true).colData);
            bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIStyleNo(++g, bfdProducts.address, true, true).colData);
            bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIDesignNo(++g, bfdProducts.address, true, true).colData);
            bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIPartNo(++g, bfdProducts.address, true, true).colData);
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableExpiryDate)
            {
                bfdProducts.bodyColsList.Add(new CYRARELExpiryDate(++g, bfdProducts.address, true).colData);
            }
            // Six pending-document columns, covering voucher number and date, reference bill
            // number and date, quantity and balance quantity, come before the due date and the
            // quantity and rate entry columns.
            bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FPendingVNo(++g, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FPendingVNoDate(++g, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FPendingRefBillNo(++g, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FPendingRefBillDate(++g, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FPendingQty(++g, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FPendingBalanceQty(++g, bfdProducts.address).colData);

            bfdProducts.bodyColsList.Add(new CYRARELDueOn(++g, bfdProducts.address).colData);

            bfdProducts.bodyColsList.Add(new FENLATROQty(++g, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FENLATRORate(++g, bfdProducts.address).colData);
            // Per-row amount chain: gross, MRP and MRP amount, two discount rate and amount pairs,
            // then the RGF columns, the CGST, SGST and IGST rate and amount pairs, and net.
            bfdProducts.bodyColsList.Add(new CYRARELGross(++g, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new RGFFIMRP(++g, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIMRPAmount(++g, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FENLATRODiscRate(++g, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FENLATRODisc(++g, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FENLATROAddlDiscRate(++g, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FENLATROAddlDisc(++g, bfdProducts.address).colData);


            bfdProducts.bodyColsList.Add(new RGFGMD(++g, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new RGFFIAV(++g, bfdProducts.address).colData);

            bfdProducts.bodyColsList.Add(new RGFFICGSTRate(++g, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new RGFCGST(++g, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new RGFFISGSTRate(++g, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new RGFSGST(++g, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new RGFFIIGSTRate(++g, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new RGFIGST(++g, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new CYRARELNet(++g, bfdProducts.address).colData);

            bfdProducts.bodyColsList.Add(new FENLATROBarcodes(++g, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FBarcodeDetails(++g, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FENLATRONarration(++g, bfdProducts.address).colData);
            if (_zraHelp.IntegrationTypeValidation())
            {
                // The helper receives the current body column list and its result is appended. g
                // is not passed, so it is not advanced by these columns.
                bfdProducts.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bfdProducts.address, bfdProducts.bodyColsList));
            }
            // Functionality finds this group through BfdList by its B1 address, so this step must
            // come before that call.
            configData.BfdList.Add(bfdProducts);

            #endregion BODY CONTROLS

            return configData;
        }

        #endregion Columns

        #region Functionality

        /// <summary>
        /// Filters BfdList for groups whose address equals B1. When at least one matches, it
        /// returns a single ScreenLevelFunctionalityData built with 0 and carrying the first
        /// match's address. Duplicate B1 groups still give one entry, and an empty BfdList gives an
        /// empty list.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> screenLevelFunctionality = new List<ScreenLevelFunctionalityData>();
            BFD[] bFDDeleteInvalidRows = configData.BfdList.Where(x => x.address.Equals(FTabs.B1.ToString())).ToArray();
            if (bFDDeleteInvalidRows != null && bFDDeleteInvalidRows.Count() > 0)
            {
                ScreenLevelFunctionalityData screenFunctionality = new ScreenLevelFunctionalityData(0);
                screenFunctionality.address = bFDDeleteInvalidRows[0].address;
                screenLevelFunctionality.Add(screenFunctionality);
            }
            return screenLevelFunctionality;
        }
        #endregion
    }
}
