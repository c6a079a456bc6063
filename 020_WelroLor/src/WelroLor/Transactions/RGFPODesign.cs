/*
 * Builds the screen layout for a transaction whose default voucher series is "PO", and the
 * pending-quantity rule that goes with it. GetSystemDefinedColumns fills the FTransFeaturesData it
 * is given with grid sizes, four header groups and their columns, and one body grid with its
 * columns and context-menu items. Functionality then reads that same object back and attaches a
 * purchase pending rule to the body grid. It must run after GetSystemDefinedColumns on the same
 * config; otherwise no B1 grid is found and it returns an empty list. Which columns appear depends
 * on session flags, module settings and the integration check.
 */
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using Helpers = TellaDex.Helpers;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Holds the context-menu host and helper objects that the constructor captures and
    /// GetSystemDefinedColumns later reads.
    /// </summary>
    public class RGFPODesign
    {
        /// <summary>
        /// Stays null when the constructor argument does not implement IFContextMenu, and is then
        /// handed as null to each body-grid menu item.
        /// </summary>
        IFContextMenu _icontextMenu;
        LandevelMenuItemData _fmData;
        /// <summary>
        /// Its IntegrationTypeValidation result decides, in two separate places, whether
        /// exchange-rate header columns and extra body columns are added.
        /// </summary>
        private ZRAHelper _zraHelp;
        /// <summary>
        /// The argument can be a transaction screen, a context-menu host, both or neither. Each
        /// role is detected separately, so a non-screen object still gets its context menu wired
        /// up. Without a screen, an empty LandevelMenuItemData is used in its place.
        /// </summary>
        public RGFPODesign(object obj)
        {
            // The "as" cast yields null rather than throwing when obj is not a LandevelBaseTrans.
            // That null is what routes construction to the fallback branch.
            var instancedObject = obj as LandevelBaseTrans;
            // The menu-host check runs before the screen check's early return, so the host is
            // captured even when the screen branch exits the constructor.
            if (obj is IFContextMenu)
            {
                _icontextMenu = (IFContextMenu)obj;
            }
            if (instancedObject != null)
            {
                _fmData = instancedObject.FMData;
                // Returning here keeps the screen's own FMData from being replaced by the empty
                // fallback below.
                return;
            }
            _fmData = new LandevelMenuItemData();
        }
        /// <summary>
        /// Appends to the lists already in configData and returns the same instance. Calling it
        /// twice on one config therefore duplicates every design entry, group and column.
        /// configData and its lists must already exist.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "PO";
            // Row heights 35, 15 and 50 sum to 100, as do column widths 70 and 30. The group
            // positions set below use these row and column indices.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });
            //===============HFD CONFIG Start================//
            var hfd0 = new HFD(0);
            hfd0.GBName = "Header";
            hfd0.RowDefinitions = 0;
            hfd0.ColumnDefinitions = 0;
            hfd0.address = FTabs.H2.ToString();
            // One counter numbers every header column across all four groups, pre-incremented so
            // Date gets 1, Time 2 and Branch 3. A column's number is its place in the whole header
            // sequence, so each skipped optional column shifts all later numbers down by one.
            int gridNumber = 0;
            configData.HeaderColsList.Add(new Helpers.FIDate(++gridNumber, hfd0.address).colData);
            configData.HeaderColsList.Add(new Helpers.FITime(++gridNumber, hfd0.address).colData);
            configData.HeaderColsList.Add(new Helpers.FIBranch(++gridNumber, hfd0.address).colData);
            if (_zraHelp.IntegrationTypeValidation())
            {
                // gridNumber is an int passed by value, so this call cannot advance the local
                // counter. Location is numbered next after Branch, whatever numbers the returned
                // columns carry.
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(hfd0.address, gridNumber));
            }
            configData.HeaderColsList.Add(new CYRARELLocation(++gridNumber, hfd0.address).colData);
            configData.HeaderColsList.Add(new CYRARELStorageBin(++gridNumber, hfd0.address).colData);
            // The account column is limited to the sundry-creditors group, passed as the enum's
            // int value. The contra account below does the same for purchase accounts under the
            // caption "Purchase A/C".
            configData.HeaderColsList.Add(new Helpers.FIAccount(++gridNumber, hfd0.address, true, Convert.ToInt32(MstTypeGroups.SUNDRY_CREDITORS)).colData);
            configData.HeaderColsList.Add(new FI_TransDesigner.Enums.FI_PartyAdd1(++gridNumber, hfd0.address).colData);
            configData.HeaderColsList.Add(new FI_TransDesigner.Enums.FI_PartyAdd2(++gridNumber, hfd0.address).colData);
            configData.HeaderColsList.Add(new FI_TransDesigner.Enums.FI_PartyMobile(++gridNumber, hfd0.address).colData);
            configData.HeaderColsList.Add(new FI_TransDesigner.Enums.FI_PartyEmail(++gridNumber, hfd0.address).colData);
            configData.HeaderColsList.Add(new FI_TransDesigner.Enums.FI_PartyGST(++gridNumber, hfd0.address).colData);
            configData.HeaderColsList.Add(new FIContraAccount(++gridNumber, hfd0.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups.PURCHASE_ACCOUNTS)).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(++gridNumber, hfd0.address).colData);
            // Agent and transporter are added only when the feature is enabled; without them, Tax
            // Class and every later header column number two lower.
            if (LoginUserFeatures.EnableAgentAndTransporter)
            {
                configData.HeaderColsList.Add(new CYRARELTransAgent(++gridNumber, hfd0.address, true).colData);
                configData.HeaderColsList.Add(new CYRARELTransporter(++gridNumber, hfd0.address, true).colData);
            }
            configData.HeaderColsList.Add(new Helpers.FITaxClass(++gridNumber, hfd0.address).colData);
            configData.HeaderColsList.Add(new CYRARELPriceList(++gridNumber, hfd0.address).colData);
            configData.HeaderColsList.Add(new Helpers.FIDiscPercentage(++gridNumber, hfd0.address).colData);
            configData.HeaderColsList.Add(new Helpers.FIDiscPersFill(++gridNumber, hfd0.address).colData);
            configData.HeaderColsList.Add(new Helpers.FIDiscAmount(++gridNumber, hfd0.address).colData);
            configData.HeaderColsList.Add(new Helpers.FIDiscAmountFill(++gridNumber, hfd0.address).colData);
            configData.HeaderColsList.Add(new Helpers.FIVoucherType(++gridNumber, hfd0.address).colData);
            configData.HeaderColsList.Add(new Helpers.FIExecutive(++gridNumber, hfd0.address).colData);
            configData.HeaderColsList.Add(new Helpers.FIRefBillNo(++gridNumber, hfd0.address).colData);
            configData.HeaderColsList.Add(new Helpers.FIRefBillDate(++gridNumber, hfd0.address).colData);
            configData.HeaderColsList.Add(new Helpers.FCopyVNo(++gridNumber, hfd0.address).colData);
            configData.HeaderColsList.Add(new Helpers.FCopyVNoFill(++gridNumber, hfd0.address).colData);
            configData.HeaderColsList.Add(new Helpers.FIRemarks(++gridNumber, hfd0.address).colData);
            // The second group sits at row 0, column 1, beside the first group at row 0, column 0.
            var hfd1 = new HFD(0);
            hfd1.RowDefinitions = 0;
            hfd1.ColumnDefinitions = 1;
            hfd1.GBName = "Collection";
            hfd1.address = FTabs.H3.ToString();
            // Numbering continues from the last column of the first group rather than restarting
            // for this group.
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++gridNumber, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++gridNumber, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++gridNumber, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++gridNumber, hfd1.address).colData);
            var hfd2 = new HFD(0);
            hfd2.GBName = "Products";
            hfd2.address = FTabs.H1.ToString();
            // Only this group turns off required validation; the other groups keep the HFD
            // default.
            hfd2.RequiredValidation = false;
            hfd2.RowDefinitions = 1;
            hfd2.ColumnDefinitions = 0;
            // Row 1 with a span of 2 places the product-entry group across both design columns,
            // below the two groups above.
            hfd2.ColSpan = 2;

            configData.HeaderColsList.Add(new RGFHStorageBin(++gridNumber, hfd2.address).colData);
            // The barcode column is hidden before it is added, but it still takes a grid number,
            // so later columns' numbers are the same as if it were visible.
            TransColumnPropertiesData barcodesHeader = new CYRARELProductOutBarcode(++gridNumber, hfd2.address).colData;
            barcodesHeader.IsHidden = true;
            configData.HeaderColsList.Add(barcodesHeader);
            configData.HeaderColsList.Add(new Helpers.FHeaderProduct(++gridNumber, hfd2.address).colData);
            configData.HeaderColsList.Add(new Helpers.FHQty(++gridNumber, hfd2.address).colData);
            configData.HeaderColsList.Add(new Helpers.FHeaderRate(++gridNumber, hfd2.address).colData);
            configData.HeaderColsList.Add(new Helpers.FAdd(++gridNumber, hfd2.address).colData);
            // The caption, hidden flag and width of 150 are overridden on the column data before
            // it goes into the list.
            TransColumnPropertiesData barcodesAdd = new CYRARELOutAdd(++gridNumber, hfd2.address).colData;
            barcodesAdd.Caption = "Barcodes Add";
            barcodesAdd.IsHidden = true;
            barcodesAdd.Width = 150;
            configData.HeaderColsList.Add(barcodesAdd);

            // This group sets no name, row or column, so it keeps the HFD(0) defaults; it collects
            // option toggles and creation buttons.
            var hfd3 = new HFD(0);
            hfd3.address = FTabs.H0.ToString();
            configData.HeaderColsList.Add(new Helpers.FIInclusive(++gridNumber, hfd3.address).colData);
            configData.HeaderColsList.Add(new CYRARELSearchPanel(++gridNumber, hfd3.address).colData);
            // The attachment column depends on the session's DocumentStatus flag.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FI_TransDesigner.Helpers.FIDocumentAttachment(++gridNumber, hfd3.address).colData);
            }
            configData.HeaderColsList.Add(new CYRARELDoNotAppendQty(++gridNumber, hfd3.address).colData);
            configData.HeaderColsList.Add(new Helpers.SendWhatsappmsg(++gridNumber, hfd3.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyWSPToRate(++gridNumber, hfd3.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyPRateToRate(++gridNumber, hfd3.address, "").colData);
            configData.HeaderColsList.Add(new CYRARELCopyMRPToRate(++gridNumber, hfd3.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyPCostToRate(++gridNumber, hfd3.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyOSPToRate(++gridNumber, hfd3.address).colData);
            configData.HeaderColsList.Add(new Helpers.FI_PartyCreation(++gridNumber, hfd3.address).colData);
            // Equals is an exact, case-sensitive comparison, so the product-creation column is
            // left out only when the mode string is exactly "Offline".
            if (!LoginUserSession._dataBaseMode.Equals("Offline"))
                configData.HeaderColsList.Add(new Helpers.FI_ProductCreation(++gridNumber, hfd3.address).colData);

            // Groups are added in a different order from the one in which their columns were
            // numbered: H0 first, then H2, H3 and H1.
            configData.HfdList.Add(hfd3);
            configData.HfdList.Add(hfd0);
            configData.HfdList.Add(hfd1);
            configData.HfdList.Add(hfd2);

            //===============HFD CONFIG End================//

            //===============BFD CONFIG Start================//
            var bfd1 = new BFD(1);
            bfd1.TabName = "Products";
            bfd1.RequiredFooter = 1;
            bfd1.address = FTabs.B1.ToString();
            // All three menu items carry the grid's address and share the same menu host, which
            // may be null as noted on the field.
            var modifyBFD = new CustomMenuItem(_icontextMenu, "Modify");
            modifyBFD.address = bfd1.address;
            var deleteBFD = new CustomMenuItem(_icontextMenu, "Delete");
            deleteBFD.address = bfd1.address;
            // This item's second argument is the enum name, not a caption, so a readable Header is
            // set separately. Modify and Delete pass literal strings instead.
            var deleteInvalid = new CustomMenuItem(_icontextMenu, FTransFunctions.DeleteInvalidRows.ToString()) { Header = "Delete Invalid Rows" };
            deleteInvalid.address = bfd1.address;
            // The fixed-size array fixes the menu order: Modify, Delete, Delete Invalid Rows.
            bfd1._menuItemsList = new CustomMenuItem[3] { modifyBFD, deleteBFD, deleteInvalid };

            bfd1.RowDefinitions = 2;
            bfd1.ColSpan = 2;
            // The body grid has its own counter, independent of gridNumber, so Product is column 1
            // and Article Formula is column 2.
            int colNumber = 0;
            bfd1.bodyColsList.Add(new FENLATROProduct(++colNumber, bfd1.address).colData);
            bfd1.bodyColsList.Add(new VELTERELArticleFormulaColumn(++colNumber, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FIBaseUnit(++colNumber, bfd1.address).colData);
            bfd1.bodyColsList.Add(new Helpers.FIProductHSN(++colNumber, bfd1.address, false).colData);
            bfd1.bodyColsList.Add(new Helpers.FIBrand(++colNumber, bfd1.address, true, true).colData);
            bfd1.bodyColsList.Add(new Helpers.FICategory(++colNumber, bfd1.address, true, true).colData);
            bfd1.bodyColsList.Add(new Helpers.FISubCategory(++colNumber, bfd1.address, true, true).colData);
            bfd1.bodyColsList.Add(new Helpers.FIType(++colNumber, bfd1.address, true, true).colData);
            bfd1.bodyColsList.Add(new Helpers.FIColour(++colNumber, bfd1.address, true, true).colData);
            bfd1.bodyColsList.Add(new Helpers.FISize(++colNumber, bfd1.address, true, true).colData);
            bfd1.bodyColsList.Add(new Helpers.FISubType(++colNumber, bfd1.address, true, true).colData);
            bfd1.bodyColsList.Add(new Helpers.FIFit(++colNumber, bfd1.address, true, true).colData);
            bfd1.bodyColsList.Add(new Helpers.FIFashion(++colNumber, bfd1.address, true, true).colData);
            bfd1.bodyColsList.Add(new Helpers.FIPattern(++colNumber, bfd1.address, true, true).colData);
            bfd1.bodyColsList.Add(new Helpers.FIStyleNo(++colNumber, bfd1.address, true, true).colData);
            bfd1.bodyColsList.Add(new Helpers.FIDesignNo(++colNumber, bfd1.address, true, true).colData);
            bfd1.bodyColsList.Add(new Helpers.FIPartNo(++colNumber, bfd1.address, true, true).colData);
            // Expiry date is optional; when it is disabled, every later body column numbers one
            // lower.
            if (LoginUserFeatures.EnableExpiryDate)
            {
                bfd1.bodyColsList.Add(new CYRARELExpiryDate(++colNumber, bfd1.address, true).colData);
            }
            bfd1.bodyColsList.Add(new Helpers.FPendingVNo(++colNumber, bfd1.address).colData);
            bfd1.bodyColsList.Add(new Helpers.FPendingVNoDate(++colNumber, bfd1.address).colData);
            bfd1.bodyColsList.Add(new Helpers.FPendingRefBillNo(++colNumber, bfd1.address).colData);
            bfd1.bodyColsList.Add(new Helpers.FPendingRefBillDate(++colNumber, bfd1.address).colData);
            bfd1.bodyColsList.Add(new Helpers.FPendingQty(++colNumber, bfd1.address).colData);
            bfd1.bodyColsList.Add(new Helpers.FPendingBalanceQty(++colNumber, bfd1.address).colData);
            bfd1.bodyColsList.Add(new CYRARELUnitId(++colNumber, bfd1.address).colData);
            bfd1.bodyColsList.Add(new RGFCF(++colNumber, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FENLATROQty(++colNumber, bfd1.address).colData);
            bfd1.bodyColsList.Add(new CYRARELQtyInBU(++colNumber, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FENLATRORateInBU(++colNumber, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FENLATRORate(++colNumber, bfd1.address).colData);
            bfd1.bodyColsList.Add(new CYRARELGross(++colNumber, bfd1.address).colData);
            bfd1.bodyColsList.Add(new RGFFIMRP(++colNumber, bfd1.address).colData);
            bfd1.bodyColsList.Add(new Helpers.FIMRPAmount(++colNumber, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FENLATRODiscRate(++colNumber, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FENLATRODisc(++colNumber, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FENLATROAddlDiscRate(++colNumber, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FENLATROAddlDisc(++colNumber, bfd1.address).colData);
            bfd1.bodyColsList.Add(new RGFGMD(++colNumber, bfd1.address).colData);
            bfd1.bodyColsList.Add(new RGFFIAV(++colNumber, bfd1.address).colData);
            bfd1.bodyColsList.Add(new RGFFICGSTRate(++colNumber, bfd1.address).colData);
            bfd1.bodyColsList.Add(new RGFCGST(++colNumber, bfd1.address).colData);
            bfd1.bodyColsList.Add(new RGFFISGSTRate(++colNumber, bfd1.address).colData);
            bfd1.bodyColsList.Add(new RGFSGST(++colNumber, bfd1.address).colData);
            bfd1.bodyColsList.Add(new RGFFIIGSTRate(++colNumber, bfd1.address).colData);
            bfd1.bodyColsList.Add(new RGFIGST(++colNumber, bfd1.address).colData);
            bfd1.bodyColsList.Add(new CYRARELNet(++colNumber, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FENLATROBarcodes(++colNumber, bfd1.address).colData);
            // The storage bin is given the Combo data type by name, unlike the header storage-bin
            // column.
            bfd1.bodyColsList.Add(new RGFBStorageBin(++colNumber, bfd1.address, FDataTypes.Combo.ToString(), true).colData);
            bfd1.bodyColsList.Add(new FBarcodeDetails(++colNumber, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FENLATRONarration(++colNumber, bfd1.address).colData);
            // The four purchase-cycle linking columns are added only when that module's name is in
            // the configured modules list.
            if (LoginUserSession._AppConfigModulesList.Contains(GALBEVIKModule.PURCHASE_CYCLE.ToString()))
            {
                bfd1.bodyColsList.Add(new CYRARELDueOn(++colNumber, bfd1.address).colData);
                bfd1.bodyColsList.Add(new RGFPCLinkedTransId(++colNumber, bfd1.address).colData);
                bfd1.bodyColsList.Add(new RGFPCLinkedRNo(++colNumber, bfd1.address).colData);
                bfd1.bodyColsList.Add(new RGFPCLinkedQty(++colNumber, bfd1.address).colData);
            }
            if (_zraHelp.IntegrationTypeValidation())
            {
                // The helper receives the current body list, and whatever it returns is appended
                // to that same list. colNumber is not passed, so this counter does not number
                // those columns.
                bfd1.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bfd1.address, bfd1.bodyColsList));
            }
            // BfdList receives exactly one grid from this method.
            configData.BfdList.Add(bfd1);

            //===============BodyConfig End================//
            return configData;
        }

        /// <summary>
        /// Returns one entry per call when a B1 grid exists, holding a single pending rule, and an
        /// empty list otherwise.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> pendingFunctionalityDataList = new List<ScreenLevelFunctionalityData>();
            // Where and ToArray give an empty array, not null, when no grid has the B1 address, so
            // the count test is what decides the branch.
            var bfdList = configData.BfdList.Where(x => x.address.Equals(FTabs.B1.ToString())).ToArray();
            if (bfdList != null && bfdList.Count() > 0)
            {
                ScreenLevelFunctionalityData functionalityBodyList = new ScreenLevelFunctionalityData(0);
                //Pendings
                TransPendingsData addPendingData = new TransPendingsData(0);
                // Pendings are matched by branch and account, take Product rows of grid B1 as
                // items and Qty as the value, and are typed as Purchase via the enum's int value.
                addPendingData.PendingBranch = FCols.BranchId.ToString();
                addPendingData.PendingBase = FCols.AccountId.ToString();
                addPendingData.PendingItem = FCols.Product.ToString();
                addPendingData.PendingItemAddress = FTabs.B1.ToString();
                addPendingData.PendingValue = FCols.Qty.ToString();
                addPendingData.PendingType = Convert.ToInt32(PendingType.Purchase);

                // Only the first matching grid's address is used, even if several grids share B1.
                functionalityBodyList.address = bfdList[0].address;
                functionalityBodyList._screenLevelPendingsList.Add(addPendingData);
                pendingFunctionalityDataList.Add(functionalityBodyList);
            }
            return pendingFunctionalityDataList;
        }


    }
}
