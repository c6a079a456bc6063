/*
 * Builds the layout definition for a transaction entry screen, with a proforma variant when the
 * host's menu item is proforma sales. The constructor reads the host's menu data and stores the
 * proforma sales menu id in proformaSales when either the base or the own menu id matches it.
 * GetSystemDefinedColumns then fills the given FTransFeaturesData with row heights, column widths,
 * four header groups (details, summary, product entry, footer) and one body grid. It adds, hides
 * or drops columns according to that field, the login feature and session flags, and the ZRA
 * helper. Functionality reads the finished configuration, so GetSystemDefinedColumns must have
 * added the B1 grid before it is called.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using WelroLor.Transactions;
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Documents;

namespace WelroLor.Transactions
{
    public class RGFSODesign
    {
        /// <summary>
        /// Set only when the host implements IFContextMenu, otherwise null; it is handed to every
        /// body-grid context menu item built in GetSystemDefinedColumns.
        /// </summary>
        IFContextMenu _icontextMenu;
        /// <summary>
        /// Menu data of the host screen. Its MenuItemId selects between the proforma and the
        /// default layout, and Functionality uses it to pick the pending type.
        /// </summary>
        LandevelMenuItemData _fmData;
        /// <summary>
        /// Queried twice during layout building: once for the header exchange-rate columns and once
        /// for the extra body-grid columns.
        /// </summary>
        ZRAHelper                   _zraHelp;
        /// <summary>
        /// Holds the proforma sales menu id when the host was opened from that menu (through its
        /// base or its own id), else 0. Layout branches compare _fmData.MenuItemId with this value.
        /// </summary>
        int proformaSales = 0;
        /// <summary>
        /// Takes the hosting screen as an untyped object. Menu data comes from it only when it is a
        /// LandevelBaseTrans; otherwise an empty LandevelMenuItemData is used. The context menu
        /// reference is null when obj is not an IFContextMenu.
        /// </summary>
        public RGFSODesign(object obj)
        {
            LandevelBaseTrans landevelBaseTrans = obj as LandevelBaseTrans;
            _icontextMenu = obj as IFContextMenu;


            proformaSales = 0;
            if (landevelBaseTrans != null)
            {
                _fmData = landevelBaseTrans.FMData;
            }
            else
            {
                _fmData = new LandevelMenuItemData();
            }


            // The base menu id is checked first, and a match returns early. The own-id check below
            // therefore runs only when the base id is 0 or names another menu.
            if (_fmData.BaseMenuItemId > 0)
            {
                if (_fmData.BaseMenuItemId.Equals(System.Convert.ToInt32(MenuItemId.ProformaSales)))
                {
                    proformaSales = System.Convert.ToInt32(MenuItemId.ProformaSales);
                    return;
                }
            }


            // Fallback check on the screen's own menu id, for hosts whose base id did not match.
            if (_fmData.MenuItemId.Equals(System.Convert.ToInt32(MenuItemId.ProformaSales)))
            {
                proformaSales = System.Convert.ToInt32(MenuItemId.ProformaSales);
            }
        }


        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // proformaSales is either the proforma id or 0. If the base id is proforma but
            // MenuItemId differs, the field holds the proforma id, MenuItemId does not equal it,
            // and "SO" is used. If neither id matched and MenuItemId is 0, both sides are 0 and
            // "PS" is used.
            if (_fmData.MenuItemId == proformaSales)
            {
                configData.DefaultVS = "PS";
            }
            else
            {
                configData.DefaultVS = "SO";
            }
            //Row
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            // The two row heights, 35 and 65, add up to 100.
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 65 });



            //Column

            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 28 });
            // The three column widths, 28, 44 and 28, also add up to 100. The details group below
            // is placed in column 1 and the summary group in column 2.
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 44 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 2, ColWidth = 28 });

            //HearderData
            HFD funDetailsProperties = new HFD();
            // Details group: every column created with this group's address is placed in it.
            funDetailsProperties.GBName = ("Header");
            funDetailsProperties.RowDefinitions = (0);
            funDetailsProperties.ColumnDefinitions = (1);

            // Header columns are bound to their group by this address string, so the string must
            // match the one set on the HFD registered in HfdList.
            funDetailsProperties.address = FTabs.H2.ToString();
            // A single counter is shared by all four header groups. Pre-increment makes the first
            // position 1, and positions keep rising across groups into the summary, product and
            // footer columns.
            int fposition = 0;

            configData.HeaderColsList.Add(new FIDate(++fposition, funDetailsProperties.address).colData);

            configData.HeaderColsList.Add(new FITime(++fposition, funDetailsProperties.address).colData);

            configData.HeaderColsList.Add(new FIBranch(++fposition, funDetailsProperties.address).colData);


            // fposition is passed as a plain int, so this counter does not move past the positions
            // the helper gives its exchange-rate columns. The location column that follows takes
            // the next value after the branch column.
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(funDetailsProperties.address, fposition));
            }

            configData.HeaderColsList.Add(new CYRARELLocation(++fposition, funDetailsProperties.address).colData);
            configData.HeaderColsList.Add(new CYRARELStorageBin(++fposition, funDetailsProperties.address).colData);
            // Party account lookup limited to the SundryDebtors group.
            configData.HeaderColsList.Add(new FIAccount(++fposition, funDetailsProperties.address, false, Convert.ToInt32(MstTypeGroups.SundryDebtors)).colData);

            configData.HeaderColsList.Add(new FI_PartyAdd1(++fposition, funDetailsProperties.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(++fposition, funDetailsProperties.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(++fposition, funDetailsProperties.address).colData);

            configData.HeaderColsList.Add(new FI_PartyEmail(++fposition, funDetailsProperties.address).colData);


            configData.HeaderColsList.Add(new FI_PartyGST(++fposition, funDetailsProperties.address).colData);

            // Contra account captioned "Sales A/C" and limited to the IndirectIncome group.
            configData.HeaderColsList.Add(new FIContraAccount(++fposition, funDetailsProperties.address, false, "Sales A/C", Convert.ToInt32(MstTypeGroups.IndirectIncome)).colData);

            configData.HeaderColsList.Add(new FIRoundoffAccount(++fposition, funDetailsProperties.address).colData);
            // When the flag is off, both columns are skipped. Every later header column then sits
            // two positions lower; with the flag on, tax class gets the position right after the
            // two agent columns.
            if (LoginUserFeatures.EnableAgentAndTransporter)
            {
                configData.HeaderColsList.Add(new CYRARELTransAgent(++fposition, funDetailsProperties.address, true).colData);
                configData.HeaderColsList.Add(new CYRARELTransporter(++fposition, funDetailsProperties.address, true).colData);
            }
            configData.HeaderColsList.Add(new FITaxClass(++fposition, funDetailsProperties.address).colData);
            configData.HeaderColsList.Add(new CYRARELPriceList(++fposition, funDetailsProperties.address).colData);

            configData.HeaderColsList.Add(new FIDiscPercentage(++fposition, funDetailsProperties.address).colData);
            configData.HeaderColsList.Add(new FIDiscPersFill(++fposition, funDetailsProperties.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmount(++fposition, funDetailsProperties.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmountFill(++fposition, funDetailsProperties.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++fposition, funDetailsProperties.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++fposition, funDetailsProperties.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++fposition, funDetailsProperties.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++fposition, funDetailsProperties.address).colData);
            configData.HeaderColsList.Add(new CYRARELCustomerId(++fposition, funDetailsProperties.address).colData);
            configData.HeaderColsList.Add(new CYRARELCustName(++fposition, funDetailsProperties.address).colData);
            configData.HeaderColsList.Add(new CYRARELCustMobileNo(++fposition, funDetailsProperties.address).colData);
            configData.HeaderColsList.Add(new CYRARELCustAddress1(++fposition, funDetailsProperties.address).colData);
            configData.HeaderColsList.Add(new CYRARELCustAddress2(++fposition, funDetailsProperties.address).colData);
            configData.HeaderColsList.Add(new CYRARELCustAddress3(++fposition, funDetailsProperties.address).colData);
            configData.HeaderColsList.Add(new CYRARELCustGSTN(++fposition, funDetailsProperties.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++fposition, funDetailsProperties.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++fposition, funDetailsProperties.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++fposition, funDetailsProperties.address).colData);

            //Summary

            HFD funSummaryProp = new HFD();
            // Summary group placed in column 2 of the layout defined above.
            funSummaryProp.RowDefinitions = (0);
            funSummaryProp.ColumnDefinitions = (2);
            funSummaryProp.GBName = ("Summary");
            funSummaryProp.address = FTabs.H3.ToString();
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++fposition, funSummaryProp.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++fposition, funSummaryProp.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++fposition, funSummaryProp.address).colData);
            configData.HeaderColsList.Add(new FIPayments(++fposition, funSummaryProp.address).colData);
            // This test compares with the proforma id directly, not with proformaSales. The three
            // charge columns therefore depend on MenuItemId alone.
            if (_fmData.MenuItemId == Convert.ToInt32(MenuItemId.ProformaSales))
            {
                configData.HeaderColsList.Add(new FICDCharges(++fposition, funSummaryProp.address).colData);
                configData.HeaderColsList.Add(new FICDDeductions(++fposition, funSummaryProp.address).colData);
                configData.HeaderColsList.Add(new FICDTotalCharges(++fposition, funSummaryProp.address).colData);
            }
            configData.HeaderColsList.Add(new FIBillValue(++fposition, funSummaryProp.address).colData);




            //Products
            HFD funProductProp = new HFD();
            // Product entry group at H1, with required validation turned off.
            funProductProp.GBName = ("Products");
            funProductProp.address = FTabs.H1.ToString();
            funProductProp.RequiredValidation = false;
            funProductProp.RowDefinitions = 0;

            configData.HeaderColsList.Add(new RGFHStorageBin(++fposition, funProductProp.address).colData);


            // The copy takes its position before the branch and starts hidden. In the proforma
            // case, a salesman column and a visible barcode column take the next two positions and
            // the copy is made visible. Either way, the copy is appended after them at the next
            // Add.
            var barcodeCopy = new FProductBarcode(++fposition, funProductProp.address).colData;
            barcodeCopy.IsHidden = true;
            if (_fmData.MenuItemId == proformaSales)
            {
                configData.HeaderColsList.Add(new RGFHSalesManId(++fposition, funProductProp.address).colData);
                configData.HeaderColsList.Add(new FProductBarcode(++fposition, funProductProp.address).colData);
                barcodeCopy.IsHidden = false;
            }
            configData.HeaderColsList.Add(barcodeCopy);

            configData.HeaderColsList.Add(new FHeaderProduct(++fposition, funProductProp.address).colData);

            configData.HeaderColsList.Add(new FHQty(++fposition, funProductProp.address).colData);

            configData.HeaderColsList.Add(new FHeaderRate(++fposition, funProductProp.address).colData);



            // Position here is the number of header columns added so far, not the counter.
            // fposition is not advanced, so the next column continues from the counter's last
            // value.
            configData.HeaderColsList.Add(new FAdd(configData.HeaderColsList.Count(), funProductProp.address).colData);

            // Hidden column with a fixed caption and a width of 150.
            TransColumnPropertiesData transColumnAdd = new CYRARELOutAdd(++fposition, funProductProp.address).colData;
            transColumnAdd.Caption = "Barcodes Add";
            transColumnAdd.IsHidden = true;
            transColumnAdd.Width = 150;
            configData.HeaderColsList.Add(transColumnAdd);

            //Footer
            HFD pfunFooter = new HFD();
            // Footer group at H0; only its address is set, and the other HFD settings are left at
            // their defaults.
            pfunFooter.address = FTabs.H0.ToString();

            configData.HeaderColsList.Add(new FIPay(++fposition, pfunFooter.address).colData);
            configData.HeaderColsList.Add(new CYRARELInclusive(++fposition, pfunFooter.address).colData);
            configData.HeaderColsList.Add(new CYRARELSearchPanel(++fposition, pfunFooter.address).colData);
            // The attachment column exists only when the session's DocumentStatus flag is on.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++fposition, pfunFooter.address).colData);
            }
            configData.HeaderColsList.Add(new CYRARELDoNotAppendQty(++fposition, pfunFooter.address).colData);
            configData.HeaderColsList.Add(new FICustomerCreation(++fposition, pfunFooter.address).colData);


            configData.HeaderColsList.Add(new CYRARELCopyWSPToRate(++fposition, pfunFooter.address).colData);
            // The extra string.Empty argument is passed as shown. Its meaning lies in
            // CYRARELCopyPRateToRate.
            configData.HeaderColsList.Add(new CYRARELCopyPRateToRate(++fposition, pfunFooter.address, string.Empty).colData);
            configData.HeaderColsList.Add(new CYRARELCopyMRPToRate(++fposition, pfunFooter.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyPCostToRate(++fposition, pfunFooter.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyOSPToRate(++fposition, pfunFooter.address).colData);

            configData.HeaderColsList.Add(new SendWhatsappmsg(++fposition, pfunFooter.address).colData);

            if (_fmData.MenuItemId == proformaSales)
            {
                configData.HeaderColsList.Add(new FIChargesDeductions(++fposition, pfunFooter.address).colData);
            }

            configData.HeaderColsList.Add(new FI_PartyCreation(++fposition, pfunFooter.address).colData);
            // Product creation is left out only when the database mode string is exactly
            // "Offline", since Equals is case-sensitive.
            if (!LoginUserSession._dataBaseMode.Equals("Offline"))
            {
                configData.HeaderColsList.Add(new FI_ProductCreation(++fposition, pfunFooter.address).colData);
            }


            // All four groups are registered, and their columns above reach them through matching
            // address strings.
            configData.HfdList.Add(pfunFooter);
            configData.HfdList.Add(funProductProp);
            configData.HfdList.Add(funDetailsProperties);
            configData.HfdList.Add(funSummaryProp);


            //BODY
            BFD bProductsBFD = new BFD();
            // Single body grid at B1. ColSpan 3 spans the three layout columns defined above.
            bProductsBFD.TabName = ("Products");
            bProductsBFD.RequiredFooter = 1;
            bProductsBFD.address = FTabs.B1.ToString();
            // All three menu items share the grid address and the host's context menu reference,
            // which is null when the host does not implement IFContextMenu.
            var menuItemmodify = new CustomMenuItem(_icontextMenu, "Modify") { address = bProductsBFD.address };
            var menuItemdelete = new CustomMenuItem(_icontextMenu, "Delete") { address = bProductsBFD.address };
            var menuItemdeleteinvalidrows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows") { address = bProductsBFD.address, Header = "Delete Invalid Rows" };
            bProductsBFD._menuItemsList = new CustomMenuItem[] { menuItemmodify, menuItemdelete, menuItemdeleteinvalidrows };
            bProductsBFD.RowDefinitions = 1;
            bProductsBFD.ColSpan = 3;
            // The body keeps its own counter, so grid columns are numbered from 1 independently of
            // the header positions.
            int bosition = 0;
            bProductsBFD.bodyColsList.Add(new FENLATROProduct(++bosition, bProductsBFD.address).colData);
            bProductsBFD.bodyColsList.Add(new VELTERELArticleFormulaColumn(++bosition, bProductsBFD.address).colData);
            bProductsBFD.bodyColsList.Add(new FIBaseUnit(++bosition, bProductsBFD.address).colData);
            bProductsBFD.bodyColsList.Add(new FIProductHSN(++bosition, bProductsBFD.address, false).colData);
            bProductsBFD.bodyColsList.Add(new FIBrand(++bosition, bProductsBFD.address, true, true).colData);
            bProductsBFD.bodyColsList.Add(new FICategory(++bosition, bProductsBFD.address, true, true).colData);
            bProductsBFD.bodyColsList.Add(new FISubCategory(++bosition, bProductsBFD.address, true, true).colData);
            bProductsBFD.bodyColsList.Add(new FIType(++bosition, bProductsBFD.address, true, true).colData);
            bProductsBFD.bodyColsList.Add(new FIColour(++bosition, bProductsBFD.address, true, true).colData);
            bProductsBFD.bodyColsList.Add(new FISize(++bosition, bProductsBFD.address, true, true).colData);
            bProductsBFD.bodyColsList.Add(new FISubType(++bosition, bProductsBFD.address, true, true).colData);
            bProductsBFD.bodyColsList.Add(new FIFit(++bosition, bProductsBFD.address, true, true).colData);
            bProductsBFD.bodyColsList.Add(new FIFashion(++bosition, bProductsBFD.address, true, true).colData);
            bProductsBFD.bodyColsList.Add(new FIPattern(++bosition, bProductsBFD.address, true, true).colData);
            bProductsBFD.bodyColsList.Add(new FIStyleNo(++bosition, bProductsBFD.address, true, true).colData);
            bProductsBFD.bodyColsList.Add(new FIDesignNo(++bosition, bProductsBFD.address, true, true).colData);
            bProductsBFD.bodyColsList.Add(new FIPartNo(++bosition, bProductsBFD.address, true, true).colData);
            // Expiry date appears only when the feature is enabled; otherwise the pending columns
            // move up one position.
            if (LoginUserFeatures.EnableExpiryDate)
            {
                bProductsBFD.bodyColsList.Add(new CYRARELExpiryDate(++bosition, bProductsBFD.address, true).colData);
            }
            bProductsBFD.bodyColsList.Add(new FPendingVNo(++bosition, bProductsBFD.address).colData);
            bProductsBFD.bodyColsList.Add(new FPendingVNoDate(++bosition, bProductsBFD.address).colData);
            bProductsBFD.bodyColsList.Add(new FPendingQty(++bosition, bProductsBFD.address).colData);
            bProductsBFD.bodyColsList.Add(new CYRARELUnitId(++bosition, bProductsBFD.address).colData);
            bProductsBFD.bodyColsList.Add(new RGFCF(++bosition, bProductsBFD.address).colData);
            bProductsBFD.bodyColsList.Add(new FENLATROQty(++bosition, bProductsBFD.address).colData);
            bProductsBFD.bodyColsList.Add(new CYRARELQtyInBU(++bosition, bProductsBFD.address).colData);
            bProductsBFD.bodyColsList.Add(new FENLATRORateInBU(++bosition, bProductsBFD.address).colData);
            bProductsBFD.bodyColsList.Add(new FENLATRORate(++bosition, bProductsBFD.address).colData);
            bProductsBFD.bodyColsList.Add(new CYRARELGross(++bosition, bProductsBFD.address).colData);
            bProductsBFD.bodyColsList.Add(new RGFFIMRP(++bosition, bProductsBFD.address).colData);
            bProductsBFD.bodyColsList.Add(new FIMRPAmount(++bosition, bProductsBFD.address).colData);
            bProductsBFD.bodyColsList.Add(new FENLATRODiscRate(++bosition, bProductsBFD.address).colData);
            bProductsBFD.bodyColsList.Add(new FENLATRODisc(++bosition, bProductsBFD.address).colData);
            bProductsBFD.bodyColsList.Add(new FENLATROAddlDiscRate(++bosition, bProductsBFD.address).colData);
            bProductsBFD.bodyColsList.Add(new FENLATROAddlDisc(++bosition, bProductsBFD.address).colData);
            bProductsBFD.bodyColsList.Add(new RGFGMD(++bosition, bProductsBFD.address).colData);
            bProductsBFD.bodyColsList.Add(new RGFFIAV(++bosition, bProductsBFD.address).colData);
            bProductsBFD.bodyColsList.Add(new RGFFICGSTRate(++bosition, bProductsBFD.address).colData);
            bProductsBFD.bodyColsList.Add(new RGFCGST(++bosition, bProductsBFD.address).colData);
            bProductsBFD.bodyColsList.Add(new RGFFISGSTRate(++bosition, bProductsBFD.address).colData);
            bProductsBFD.bodyColsList.Add(new RGFSGST(++bosition, bProductsBFD.address).colData);
            bProductsBFD.bodyColsList.Add(new RGFFIIGSTRate(++bosition, bProductsBFD.address).colData);
            bProductsBFD.bodyColsList.Add(new RGFIGST(++bosition, bProductsBFD.address).colData);
            bProductsBFD.bodyColsList.Add(new CYRARELNet(++bosition, bProductsBFD.address).colData);
            // Proforma screens get visible salesman and barcode columns. Other screens get a
            // single hidden barcode column, so barcode data still has a column.
            if (_fmData.MenuItemId == proformaSales)
            {
                bProductsBFD.bodyColsList.Add(new FENLATROSalesManId(++bosition, bProductsBFD.address, false).colData);
                bProductsBFD.bodyColsList.Add(new FENLATROBarcodes(++bosition, bProductsBFD.address).colData);
            }
            else
            {
                // The fully qualified name selects the FIBarcodes class from TellaDex.Helpers.
                var bprbarcde = new TellaDex.Helpers.FIBarcodes(++bosition, bProductsBFD.address).colData;
                bprbarcde.IsHidden = true;
                bProductsBFD.bodyColsList.Add(bprbarcde);
            }
            bProductsBFD.bodyColsList.Add(new FBarcodeDetails(++bosition, bProductsBFD.address).colData);

            bProductsBFD.bodyColsList.Add(new RGFBStorageBin(++bosition, bProductsBFD.address, FDataTypes.String.ToString(), true).colData);
            bProductsBFD.bodyColsList.Add(new FENLATRONarration(++bosition, bProductsBFD.address).colData);

            // The helper receives the body column list as built so far, and its columns are
            // appended after all the others.
            if (_zraHelp.IntegrationTypeValidation())
            {
                bProductsBFD.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bProductsBFD.address, bProductsBFD.bodyColsList));
            }

            // Only one body grid is registered, which is the B1 grid that Functionality looks for.
            configData.BfdList.Add(bProductsBFD);

            return configData;
        }

        /// <summary>
        /// Returns at most one entry, and only when a grid with the B1 address exists. The
        /// entry links pending documents to that grid through the BranchId, AccountId, ProductId (item) and
        /// Qty (value) columns.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> ScreenLevelFunctionalityList = new List<ScreenLevelFunctionalityData>();

            // Picks the body grids whose address is B1. The layout above adds exactly one.
            var GetBFDData = configData.BfdList.Where(x => x.address.Equals(FTabs.B1.ToString())).ToArray();
            if (GetBFDData != null && GetBFDData.Count() > 0)
            {
                // Delivery-note screens get the SODNPending type and every other menu gets
                // SOPending; the two branches set the same columns and addresses.
                if (_fmData.MenuItemId == Convert.ToInt32(MenuItemId.DeliveryNote))
                {
                    ScreenLevelFunctionalityData pendingData = new ScreenLevelFunctionalityData();

                    var Data = new TransPendingsData();
                    // Pending documents are matched by branch and account, with products from the
                    // ProductId column and quantities from the Qty column, both in the B1 grid.
                    Data.PendingBranch = FCols.BranchId.ToString();
                    Data.PendingBase = FCols.AccountId.ToString();
                    Data.PendingItem = FCols.ProductId.ToString();
                    Data.PendingItemAddress = FTabs.B1.ToString();
                    Data.PendingValue = FCols.Qty.ToString();
                    Data.PendingValueAddress = FTabs.B1.ToString();
                    Data.PendingType = Convert.ToInt32(PendingType.SODNPending);

                    // The entry takes its address from the first matching grid.
                    pendingData.address = GetBFDData[0].address;
                    pendingData._screenLevelPendingsList.Add(Data);
                    ScreenLevelFunctionalityList.Add(pendingData);

                }
                else{
                    ScreenLevelFunctionalityData pendingData = new ScreenLevelFunctionalityData();

                    var Data = new TransPendingsData();
                    Data.PendingBranch = FCols.BranchId.ToString();
                    Data.PendingBase = FCols.AccountId.ToString();
                    Data.PendingItem = FCols.ProductId.ToString();
                    Data.PendingItemAddress = FTabs.B1.ToString();
                    Data.PendingValue = FCols.Qty.ToString();
                    Data.PendingValueAddress = FTabs.B1.ToString();
                    Data.PendingType = Convert.ToInt32(PendingType.SOPending);

                    pendingData.address = GetBFDData[0].address;
                    pendingData._screenLevelPendingsList.Add(Data);
                    ScreenLevelFunctionalityList.Add(pendingData);                

                }


               
            }

            return ScreenLevelFunctionalityList;

        }


    }
}
