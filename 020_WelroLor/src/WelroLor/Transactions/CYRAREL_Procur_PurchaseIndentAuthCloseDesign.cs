/*
 * Builds the screen layout for a purchase-indent authorise/close transaction and says which grid
 * supplies its pending rows. The constructor takes the hosting transaction object and keeps its
 * context-menu handler. GetSystemDefinedColumns then fills the passed-in FTransFeaturesData: grid
 * sizes, the filter, header, footer and product-entry column lists, and one product body grid with
 * its own columns and menu items. Functionality reads that same object back, finds the body grid
 * by its B1 address and returns its pending-source mapping. Call GetSystemDefinedColumns on the
 * object first, or Functionality finds no grid and returns an empty list.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelroLor.Transactions
{
    public class CYRAREL_Procur_PurchaseIndentAuthCloseDesign
    {
        #region Field Declaration
        /// <summary>
        /// Context-menu handler given to each CustomMenuItem on the product grid. It is null when
        /// the constructor argument does not implement IFContextMenu, because it is taken with an
        /// "as" cast.
        /// </summary>
        private FI_TransDesigner.Rules.IFContextMenu _icontextMenu;
        private LandevelMenuItemData _fmData;
        private ZRAHelper _zraHelp;
        #endregion
        #region Constructor
        /// <summary>
        /// Constructor to instantiate required objects
        /// </summary>
        /// <param name="obj">object is a parameter</param>
        public CYRAREL_Procur_PurchaseIndentAuthCloseDesign(object obj)
        {
            // Both casts use "as", so a wrong type gives null instead of an exception. One object
            // can fill both roles when it derives from LandevelBaseTrans and also implements
            // IFContextMenu.
            LandevelBaseTrans _obj = obj as LandevelBaseTrans;
            _icontextMenu = obj as FI_TransDesigner.Rules.IFContextMenu;

            // If the object is not a LandevelBaseTrans, empty menu data is used so that _fmData is
            // never null.
            if (_obj != null)
                _fmData = _obj.FMData;
            else
                _fmData = new LandevelMenuItemData();
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Add configuration for the Columns, Header and Body
        /// </summary>
        /// <param name="configData">configData is a parameter</param>
        /// <returns></returns>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // The default visual state is stored as the enum member's name string, not as its
            // numeric value.
            configData.DefaultVS = FVisualStates.PIAC.ToString();

            #region Configuration Screen Height settings
            // Row heights and column widths are separate entries in the same DesignList. Row
            // entries set only Row and RowHeight; column entries set only Col and ColWidth.
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 0,
                RowHeight = 35
            });

            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 1,
                RowHeight = 15
            });

            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 2,
                RowHeight = 50
            });
            #endregion

            #region Configuration Screen Width settings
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
            #endregion

            #region Initializing HFD Details
            // The main header frame sits at address H2. Every column below that names
            // headerHFD.address goes into this frame.
            HFD headerHFD = new HFD(0);
            headerHFD.GBName = FLabels.Header.ToString();
            headerHFD.RowDefinitions = 0;
            headerHFD.ColumnDefinitions = 0;
            headerHFD.address = FTabs.H2.ToString();
            // M is a single running column index shared by the header, footer, product-entry and
            // filter frames. Each pre-increment gives the next column a number one higher than the
            // last, across all of HeaderColsList.
            int M = 0;
            #endregion

            #region HeaderColsList
            // Example with no optional columns: Date gets 1, Time 2, Branch 3, Location 4, and so
            // on down the list.
            configData.HeaderColsList.Add(new FIDate(++M, headerHFD.address).colData);
            configData.HeaderColsList.Add(new FITime(++M, headerHFD.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++M, headerHFD.address).colData);
            // The exchange-rate and multi-currency columns are added only when the integration
            // check passes. M is passed by value, so this call does not change the index given to
            // the Location column that follows.
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(headerHFD.address, M));
            }
            // With the integration columns skipped, Location is 4, StorageBin 5, the
            // customer-group Account 6, the five party detail columns 7 to 11, Contra 12 and
            // Roundoff account 13.
            configData.HeaderColsList.Add(new CYRARELLocation(++M, headerHFD.address).colData);
            configData.HeaderColsList.Add(new CYRARELStorageBin(++M, headerHFD.address).colData);
            configData.HeaderColsList.Add(new FIAccount(++M, headerHFD.address, true, Convert.ToInt32(MstTypeGroups.Customer)).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd1(++M, headerHFD.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(++M, headerHFD.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(++M, headerHFD.address).colData);
            configData.HeaderColsList.Add(new FI_PartyEmail(++M, headerHFD.address).colData);
            configData.HeaderColsList.Add(new FI_PartyGST(++M, headerHFD.address).colData);
            configData.HeaderColsList.Add(new FIContraAccount(++M, headerHFD.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups.PurchaseAccounts)).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(++M, headerHFD.address).colData);
            // Agent and transporter columns are added only when that login feature is on. When
            // they are added they take 14 and 15 and TaxClass gets 16; without them TaxClass gets
            // 14, and every later index shifts down by two.
            if (LoginUserFeatures.EnableAgentAndTransporter)
            {
                configData.HeaderColsList.Add(new CYRARELTransAgent(++M, headerHFD.address, true).colData);
                configData.HeaderColsList.Add(new CYRARELTransporter(++M, headerHFD.address, true).colData);
            }
            configData.HeaderColsList.Add(new FITaxClass(++M, headerHFD.address).colData);
            configData.HeaderColsList.Add(new CYRARELPriceList(++M, headerHFD.address).colData);
            configData.HeaderColsList.Add(new FIDiscPercentage(++M, headerHFD.address).colData);
            configData.HeaderColsList.Add(new FIDiscPersFill(++M, headerHFD.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmount(++M, headerHFD.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmountFill(++M, headerHFD.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++M, headerHFD.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++M, headerHFD.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++M, headerHFD.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++M, headerHFD.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++M, headerHFD.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++M, headerHFD.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++M, headerHFD.address).colData);

            #region FooterHFD
            // The footer frame at H3 takes the bill totals. Its columns keep counting from the
            // same M, so their indices follow directly after Remarks.
            HFD footerHFD = new HFD(0);
            footerHFD.RowDefinitions = 0;
            footerHFD.ColumnDefinitions = 1;
            footerHFD.GBName = FLabels.Collection.ToString();
            footerHFD.address = FTabs.H3.ToString();
            #endregion

            // The four totals columns go into the H3 footer frame, not the H2 header.
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++M, footerHFD.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++M, footerHFD.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++M, footerHFD.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++M, footerHFD.address).colData);
            #endregion

            #region BodyProduct
            // The product-entry strip at H1 spans two columns, and RequiredValidation is turned
            // off for it. Its columns still go into HeaderColsList with the shared M counter, not
            // into a body grid.
            HFD HFDProduct = new HFD(0);
            HFDProduct.GBName = FLabels.Products.ToString();
            HFDProduct.address = FTabs.H1.ToString();
            HFDProduct.RequiredValidation = false;
            HFDProduct.RowDefinitions = 1;
            HFDProduct.ColumnDefinitions = 0;
            HFDProduct.ColSpan = 2;

            // The barcode-out column is created and then hidden before it is added. It still takes
            // an index from M and stays in the column list.
            TransColumnPropertiesData productOutBarcode = new CYRARELProductOutBarcode(++M, HFDProduct.address).colData;
            productOutBarcode.IsHidden = true;
            configData.HeaderColsList.Add(productOutBarcode);
            configData.HeaderColsList.Add(new FHeaderProduct(++M, HFDProduct.address).colData);
            configData.HeaderColsList.Add(new FHQty(++M, HFDProduct.address).colData);
            configData.HeaderColsList.Add(new FHeaderRate(++M, HFDProduct.address).colData);
            configData.HeaderColsList.Add(new FAdd(++M, HFDProduct.address).colData);

            // The extra add column gets its caption, hidden flag and width set on its colData
            // before it goes into the list. A later edit of the same object would still change the
            // entry in the list.
            TransColumnPropertiesData product = new CYRARELOutAdd(++M, HFDProduct.address).colData;
            product.Caption = "Barcodes Add";
            product.IsHidden = true;
            product.Width = 150;
            configData.HeaderColsList.Add(product);
            #endregion

            #region HFDFilters
            // The filter frame at H0 has no name or grid settings set here. It holds the option
            // and tool columns that follow.
            HFD HFDFilters = new HFD(0);
            HFDFilters.address = FTabs.H0.ToString();

            configData.HeaderColsList.Add(new FIInclusive(++M, HFDFilters.address).colData);
            configData.HeaderColsList.Add(new CYRARELSearchPanel(++M, HFDFilters.address).colData);
            // The document-attachment column is added only when the session's DocumentStatus flag
            // is set. When it is missing, every later filter column gets an index one lower.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FI_TransDesigner.Helpers.FIDocumentAttachment(++M, HFDFilters.address).colData);
            }
            configData.HeaderColsList.Add(new CYRARELDoNotAppendQty(++M, HFDFilters.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++M, HFDFilters.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyWSPToRate(++M, HFDFilters.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyPRateToRate(++M, HFDFilters.address, string.Empty).colData);
            configData.HeaderColsList.Add(new CYRARELCopyMRPToRate(++M, HFDFilters.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyPCostToRate(++M, HFDFilters.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyOSPToRate(++M, HFDFilters.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FI_PartyCreation(++M, HFDFilters.address).colData);
            // string.Equals here is an ordinal, case-sensitive match. The product-creation column
            // is left out only when the mode is exactly "Offline", so any other spelling or casing
            // still adds it.
            if (!LoginUserSession._dataBaseMode.Equals("Offline"))
            {
                configData.HeaderColsList.Add(new TellaDex.Helpers.FI_ProductCreation(++M, HFDFilters.address).colData);
            }
            #endregion

            // Frames are registered in the order filters, header, footer.
            configData.HfdList.Add(HFDFilters);
            configData.HfdList.Add(headerHFD);
            configData.HfdList.Add(footerHFD);

            #region BodyPartProducts Menu Items
            // The product grid is a body frame at index 1 with a footer row. Its address,
            // B1, is the key Functionality uses to find it.
            BFD HFDPartProduct = new BFD(1);
            HFDPartProduct.TabName = FLabels.Products.ToString();
            HFDPartProduct.RequiredFooter = 1;
            HFDPartProduct.address = FTabs.B1.ToString();

            // All three menu items carry the B1 address, so they act on the product grid. Only the
            // invalid-rows item has its Header set here; the other two keep whatever header
            // CustomMenuItem gives them.
            CustomMenuItem moditem = new CustomMenuItem(_icontextMenu, "Modify");
            moditem.address = HFDPartProduct.address;
            CustomMenuItem delitem = new CustomMenuItem(_icontextMenu, "Delete");
            delitem.address = HFDPartProduct.address;
            CustomMenuItem invalidRowsDeleteitem = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            invalidRowsDeleteitem.address = HFDPartProduct.address;
            invalidRowsDeleteitem.Header = "Delete Invalid Rows";
            // The array is sized to exactly three entries, to match the three items built above.
            HFDPartProduct._menuItemsList = new CustomMenuItem[3] { moditem, delitem, invalidRowsDeleteitem };

            HFDPartProduct.RowDefinitions = 2;
            HFDPartProduct.ColSpan = 2;
            #endregion

            #region bodyCollist
            // Body columns use their own counter i, which starts again at 1 and is separate from
            // M. For example, Product is 1, ArticleFormula 2 and BaseUnit 3.
            int i = 0;
            //Body columns
            HFDPartProduct.bodyColsList.Add(new FENLATROProduct(++i, HFDPartProduct.address).colData);
            HFDPartProduct.bodyColsList.Add(new VELTERELArticleFormulaColumn(++i, HFDPartProduct.address).colData);
            HFDPartProduct.bodyColsList.Add(new FIBaseUnit(++i, HFDPartProduct.address).colData);
            HFDPartProduct.bodyColsList.Add(new FIProductHSN(++i, HFDPartProduct.address, false).colData);
            HFDPartProduct.bodyColsList.Add(new FIBrand(++i, HFDPartProduct.address, true, true).colData);
            HFDPartProduct.bodyColsList.Add(new FICategory(++i, HFDPartProduct.address, true, true).colData);
            HFDPartProduct.bodyColsList.Add(new FISubCategory(++i, HFDPartProduct.address, true, true).colData);
            HFDPartProduct.bodyColsList.Add(new FIType(++i, HFDPartProduct.address, true, true).colData);
            HFDPartProduct.bodyColsList.Add(new FIColour(++i, HFDPartProduct.address, true, true).colData);
            HFDPartProduct.bodyColsList.Add(new FISize(++i, HFDPartProduct.address, true, true).colData);
            HFDPartProduct.bodyColsList.Add(new FISubType(++i, HFDPartProduct.address, true, true).colData);
            HFDPartProduct.bodyColsList.Add(new FIFit(++i, HFDPartProduct.address, true, true).colData);
            HFDPartProduct.bodyColsList.Add(new FIFashion(++i, HFDPartProduct.address, true, true).colData);
            HFDPartProduct.bodyColsList.Add(new FIPattern(++i, HFDPartProduct.address, true, true).colData);
            HFDPartProduct.bodyColsList.Add(new FIStyleNo(++i, HFDPartProduct.address, true, true).colData);
            HFDPartProduct.bodyColsList.Add(new FIDesignNo(++i, HFDPartProduct.address, true, true).colData);
            HFDPartProduct.bodyColsList.Add(new FIPartNo(++i, HFDPartProduct.address, true, true).colData);
            // The expiry-date column is added only when the expiry feature is on. When it is
            // missing, every body column after it, starting with PendingVNo, gets an index one
            // lower.
            if (LoginUserFeatures.EnableExpiryDate)
            {
                HFDPartProduct.bodyColsList.Add(new CYRARELExpiryDate(++i, HFDPartProduct.address, true).colData);
            }
            // The six pending columns hold the source voucher, reference bill, ordered quantity
            // and balance quantity for each row, placed before the entry quantity and rate.
            HFDPartProduct.bodyColsList.Add(new FPendingVNo(++i, HFDPartProduct.address).colData);
            HFDPartProduct.bodyColsList.Add(new FPendingVNoDate(++i, HFDPartProduct.address).colData);
            HFDPartProduct.bodyColsList.Add(new FPendingRefBillNo(++i, HFDPartProduct.address).colData);
            HFDPartProduct.bodyColsList.Add(new FPendingRefBillDate(++i, HFDPartProduct.address).colData);
            HFDPartProduct.bodyColsList.Add(new FPendingQty(++i, HFDPartProduct.address).colData);
            HFDPartProduct.bodyColsList.Add(new FPendingBalanceQty(++i, HFDPartProduct.address).colData);
            HFDPartProduct.bodyColsList.Add(new FENLATROQty(++i, HFDPartProduct.address).colData);
            HFDPartProduct.bodyColsList.Add(new FENLATRORate(++i, HFDPartProduct.address).colData);
            HFDPartProduct.bodyColsList.Add(new CYRARELGross(++i, HFDPartProduct.address).colData);
            HFDPartProduct.bodyColsList.Add(new RGFFIMRP(++i, HFDPartProduct.address).colData);
            HFDPartProduct.bodyColsList.Add(new FIMRPAmount(++i, HFDPartProduct.address).colData);
            HFDPartProduct.bodyColsList.Add(new FENLATRODiscRate(++i, HFDPartProduct.address).colData);
            HFDPartProduct.bodyColsList.Add(new FENLATRODisc(++i, HFDPartProduct.address).colData);
            HFDPartProduct.bodyColsList.Add(new FENLATROAddlDiscRate(++i, HFDPartProduct.address).colData);
            HFDPartProduct.bodyColsList.Add(new FENLATROAddlDisc(++i, HFDPartProduct.address).colData);
            HFDPartProduct.bodyColsList.Add(new RGFGMD(++i, HFDPartProduct.address).colData);
            HFDPartProduct.bodyColsList.Add(new RGFFIAV(++i, HFDPartProduct.address).colData);
            HFDPartProduct.bodyColsList.Add(new RGFFICGSTRate(++i, HFDPartProduct.address).colData);
            HFDPartProduct.bodyColsList.Add(new RGFCGST(++i, HFDPartProduct.address).colData);
            HFDPartProduct.bodyColsList.Add(new RGFFISGSTRate(++i, HFDPartProduct.address).colData);
            HFDPartProduct.bodyColsList.Add(new RGFSGST(++i, HFDPartProduct.address).colData);
            HFDPartProduct.bodyColsList.Add(new RGFFIIGSTRate(++i, HFDPartProduct.address).colData);
            HFDPartProduct.bodyColsList.Add(new RGFIGST(++i, HFDPartProduct.address).colData);
            HFDPartProduct.bodyColsList.Add(new CYRARELNet(++i, HFDPartProduct.address).colData);
            HFDPartProduct.bodyColsList.Add(new FENLATROBarcodes(++i, HFDPartProduct.address).colData);
            HFDPartProduct.bodyColsList.Add(new FBarcodeDetails(++i, HFDPartProduct.address).colData);

            HFDPartProduct.bodyColsList.Add(new FENLATRONarration(++i, HFDPartProduct.address).colData);
            HFDPartProduct.bodyColsList.Add(new RGFPCLinkedTransId(++i, HFDPartProduct.address).colData);
            HFDPartProduct.bodyColsList.Add(new RGFPCLinkedRNo(++i, HFDPartProduct.address).colData);
            HFDPartProduct.bodyColsList.Add(new RGFPCLinkedQty(++i, HFDPartProduct.address).colData);
            // The ZRA columns are added only when the integration check passes. The helper
            // receives the current body column list and returns the columns to append to it.
            if (_zraHelp.IntegrationTypeValidation())
            {
                HFDPartProduct.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(HFDPartProduct.address, HFDPartProduct.bodyColsList));
            }
            #endregion

            // Only this one body frame is registered, and Functionality finds it by its B1
            // address.
            configData.BfdList.Add(HFDPartProduct);

            // The caller's object is changed in place and returned. Functionality then reads its
            // BfdList.
            return configData;
        }
        #endregion
        /// <summary>
        /// Returns the pending-source settings for the product grid, or an empty list if no frame
        /// has the B1 address.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> _slfdList = new List<ScreenLevelFunctionalityData>();
            // The body grid is matched by exact string equality with the B1 enum name. Only the
            // first match is used below.
            var bodyPartProduct = configData.BfdList.Where(x => x.address.Equals(FTabs.B1.ToString())).ToArray();
            if (bodyPartProduct != null && bodyPartProduct.Count() > 0)
            {
                // One screen-level entry holds a single pending mapping. Branch, base, item and
                // value are given as column-name strings, and the pending type as the PartProduct
                // enum's integer value.
                ScreenLevelFunctionalityData _slfd = new ScreenLevelFunctionalityData(0);
                TransPendingsData _tpd = new TransPendingsData(0);
                _tpd.PendingBranch = FCols.BrIndex.ToString();
                _tpd.PendingBase = FCols.Index.ToString();
                _tpd.PendingItem = FCols.PId.ToString();
                _tpd.PendingValue = FCols.TransId.ToString();
                _tpd.PendingType = Convert.ToInt32(PendingType.PartProduct);

                // The entry uses the matched grid's own address, which is B1, so the pending
                // mapping is tied to that grid.
                _slfd.address = bodyPartProduct[0].address;
                _slfd._screenLevelPendingsList.Add(_tpd);

                //For Purchase indent authorise feature need to pass purchase indent part product as source
                _slfdList.Add(_slfd);
            }

            // The list holds at most one entry. It is empty when BfdList has no grid with the B1
            // address.
            return _slfdList;
        }
    }
}
