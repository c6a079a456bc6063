/*
 * Builds the screen definition for a purchase enquiry authorization transaction: grid sizes,
 * header field groups, the product body grid with its context menu, and a pending link for that
 * grid. The constructor keeps the host object as the context-menu handler and reads its menu item
 * data. GetSystemDefinedColumns fills the passed configData and returns it. Functionality then
 * looks up the body group with address B1 in configData.BfdList, so it yields an entry only when
 * called on a configData that GetSystemDefinedColumns has already filled. Several fields are
 * included or left out depending on session flags and the ZRA helper's check.
 */
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelroLor.Transactions
{
    public class CYRAREL_Procur_PurchaseEnquiryAuthDesign
    {
        /// <summary>
        /// Host object cast to the context-menu interface; it is null when the host does not
        /// implement it, and it is handed to each of the three body menu items.
        /// </summary>
        private FI_TransDesigner.Rules.IFContextMenu _icontextMenu;
        private LandevelMenuItemData _fmData;
        /// <summary>
        /// One helper per instance; its IntegrationTypeValidation is asked twice in
        /// GetSystemDefinedColumns, once before the header exchange-rate columns and once before
        /// the body columns.
        /// </summary>
        private TellaDex.Helpers.ZRAHelper _zraHelp = new TellaDex.Helpers.ZRAHelper();
        public CYRAREL_Procur_PurchaseEnquiryAuthDesign(object obj)
        {
            // Both casts use "as", so a host of any type, or null, is accepted without an
            // exception; the checks below handle the null results.
            FI_TransDesigner.Helpers.LandevelBaseTrans landevelBaseTrans = obj as FI_TransDesigner.Helpers.LandevelBaseTrans;

            _icontextMenu = obj as FI_TransDesigner.Rules.IFContextMenu;

            // When the host is not a LandevelBaseTrans, a new LandevelMenuItemData is used, so
            // _fmData is never null after construction.
            if (landevelBaseTrans != null)
                _fmData = landevelBaseTrans.FMData;
            else
                _fmData = new LandevelMenuItemData();
        }
        public FI_TransDesigner.TransData.FTransFeaturesData GetSystemDefinedColumns(FI_TransDesigner.TransData.FTransFeaturesData configData)
        {
            // Overwrites any DefaultVS already on configData before the layout lists are filled.
            configData.DefaultVS = "PEA";

            // Three row entries: the heights 35 + 15 + 50 add up to 100. The groups below use row
            // 0 for header and collection, row 1 for the products search bar and row 2 for the
            // body grid.
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 2, RowHeight = 50 });

            // Two column entries: the widths 70 + 30 add up to 100. The header sits in column 0
            // and the collection totals in column 1, while the search bar and body grid span both
            // columns.
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Col = 1, ColWidth = 30 });
//********** HEADER ********************************************************************************************************
            // Header section
            FI_TransDesigner.TransData.HFD dHFD_Header = new FI_TransDesigner.TransData.HFD(0);
            dHFD_Header.GBName = "Header";
            dHFD_Header.RowDefinitions = 0;
            dHFD_Header.ColumnDefinitions = 0;
            dHFD_Header.address = CalroVio.Enums.FTabs.Header.ToString();

            // Running position shared by every header group (Header, H2, H1 and H0). Each field
            // pre-increments it, so Date gets 1, Time 2 and Branch 3.
            int icol = 0;

            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDate(++icol, dHFD_Header.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FITime(++icol, dHFD_Header.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBranch(++icol, dHFD_Header.address).colData);

            // ZRA exchange rate and multi-currency columns
            if (_zraHelp.IntegrationTypeValidation())
            {
                // icol is passed by value, so the columns the helper returns do not advance the
                // local counter. After Branch icol is 3, the helper receives 3, and Location still
                // takes 4 whether or not this branch ran.
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(dHFD_Header.address, icol));
            }

            configData.HeaderColsList.Add(new CYRARELLocation(++icol, dHFD_Header.address).colData);
            configData.HeaderColsList.Add(new CYRARELStorageBin(++icol, dHFD_Header.address).colData);
            // The supplier account field passes the SundryCreditors group as an int.
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIAccount(++icol, dHFD_Header.address, true, Convert.ToInt32(CalroVio.Enums.MstTypeGroups.SundryCreditors)).colData);
            configData.HeaderColsList.Add(new FI_TransDesigner.Enums.FI_PartyAdd1(++icol, dHFD_Header.address).colData);
            configData.HeaderColsList.Add(new FI_TransDesigner.Enums.FI_PartyAdd2(++icol, dHFD_Header.address).colData);
            configData.HeaderColsList.Add(new FI_TransDesigner.Enums.FI_PartyMobile(++icol, dHFD_Header.address).colData);
            configData.HeaderColsList.Add(new FI_TransDesigner.Enums.FI_PartyEmail(++icol, dHFD_Header.address).colData);
            configData.HeaderColsList.Add(new FI_TransDesigner.Enums.FI_PartyGST(++icol, dHFD_Header.address).colData);
            // The contra account field carries the caption "Purchase A/C" and the Purchase group
            // id.
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIContraAccount(++icol, dHFD_Header.address, true, "Purchase A/C", Convert.ToInt32(CalroVio.Enums.MstTypeGroups.Purchase)).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoffAccount(++icol, dHFD_Header.address).colData);
            // When this feature flag is off, the two fields are skipped and every later header
            // field takes a position two lower.
            if (LoginUserFeatures.EnableAgentAndTransporter)
            {
                configData.HeaderColsList.Add(new CYRARELTransAgent(++icol, dHFD_Header.address, true).colData);
                configData.HeaderColsList.Add(new CYRARELTransporter(++icol, dHFD_Header.address, true).colData);
            }

            configData.HeaderColsList.Add(new TellaDex.Helpers.FITaxClass(++icol, dHFD_Header.address).colData);
            configData.HeaderColsList.Add(new CYRARELPriceList(++icol, dHFD_Header.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDiscPercentage(++icol, dHFD_Header.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDiscPersFill(++icol, dHFD_Header.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDiscAmount(++icol, dHFD_Header.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDiscAmountFill(++icol, dHFD_Header.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIVoucherType(++icol, dHFD_Header.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIExecutive(++icol, dHFD_Header.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRefBillNo(++icol, dHFD_Header.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRefBillDate(++icol, dHFD_Header.address).colData);

            configData.HeaderColsList.Add(new TellaDex.Helpers.FCopyVNo(++icol, dHFD_Header.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FCopyVNoFill(++icol, dHFD_Header.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRemarks(++icol, dHFD_Header.address).colData);

            //****** COLLECTIONS ***********************************************
            FI_TransDesigner.TransData.HFD dHFD_Collection = new FI_TransDesigner.TransData.HFD(0);
            // The collection group sits in row 0, column 1, beside the header. Its fields carry
            // the H2 address and continue the shared counter.
            dHFD_Collection.RowDefinitions = 0;
            dHFD_Collection.ColumnDefinitions = 1;
            dHFD_Collection.GBName = "Collection";
            dHFD_Collection.address = CalroVio.Enums.FTabs.H2.ToString();

            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBVBfrRoundoff(++icol, dHFD_Collection.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoffType(++icol, dHFD_Collection.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoff(++icol, dHFD_Collection.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBillValue(++icol, dHFD_Collection.address).colData);

            //***** PRODUCTS ***********************************************
            FI_TransDesigner.TransData.HFD dHFD_Products = new FI_TransDesigner.TransData.HFD(0);
            dHFD_Products.GBName = "Products";
            dHFD_Products.address = CalroVio.Enums.FTabs.H1.ToString();
            // The search bar group turns off required validation and spans both grid columns in
            // row 1.
            dHFD_Products.RequiredValidation = false;
            dHFD_Products.RowDefinitions = 1;
            dHFD_Products.ColumnDefinitions = 0;
            dHFD_Products.ColSpan = 2;
            // The barcode field is hidden but still takes a position in the counter.
            var dOB = new CYRARELProductOutBarcode(++icol, dHFD_Products.address).colData;
            dOB.IsHidden = true;
            configData.HeaderColsList.Add(dOB);
            //** SEARCH BAR *******************************************
            configData.HeaderColsList.Add(new TellaDex.Helpers.FHeaderProduct(++icol, dHFD_Products.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FHQty(++icol, dHFD_Products.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FHeaderRate(++icol, dHFD_Products.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FAdd(++icol, dHFD_Products.address).colData);
            // Caption, hidden state and width are set on the column data before it is added to the
            // list.
            var add = new CYRARELOutAdd(++icol, dHFD_Products.address).colData;
            add.Caption = "Barcodes Add";
            add.IsHidden = true;
            add.Width = 150;
            configData.HeaderColsList.Add(add);
            //****** Other Information ***********************************************
            FI_TransDesigner.TransData.HFD dHFD_Others = new FI_TransDesigner.TransData.HFD(0);
            // The H0 group sets only its address; no name, row, column or span is set here.
            dHFD_Others.address = CalroVio.Enums.FTabs.H0.ToString();

            configData.HeaderColsList.Add(new TellaDex.Helpers.FIInclusive(++icol, dHFD_Others.address).colData);
            configData.HeaderColsList.Add(new CYRARELSearchPanel(++icol, dHFD_Others.address).colData);
            // The document attachment field is added only when the session's DocumentStatus is
            // set.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FI_TransDesigner.Helpers.FIDocumentAttachment(++icol, dHFD_Others.address).colData);
            }
            configData.HeaderColsList.Add(new CYRARELDoNotAppendQty(++icol, dHFD_Others.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.SendWhatsappmsg(++icol, dHFD_Others.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyWSPToRate(++icol, dHFD_Others.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyPRateToRate(++icol, dHFD_Others.address, string.Empty).colData);
            configData.HeaderColsList.Add(new CYRARELCopyMRPToRate(++icol, dHFD_Others.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyPCostToRate(++icol, dHFD_Others.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyOSPToRate(++icol, dHFD_Others.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FI_PartyCreation(++icol, dHFD_Others.address).colData);
            // The product creation field is left out when the session database mode is "Offline".
            if (!LoginUserSession._dataBaseMode.Equals("Offline"))
            {
                configData.HeaderColsList.Add(new TellaDex.Helpers.FI_ProductCreation(++icol, dHFD_Others.address).colData);
            }
            // H0, header and H2 are the only groups added to the layout list; the
            // products search bar group is referred to only by the address its fields carry.
            configData.HfdList.Add(dHFD_Others);
            configData.HfdList.Add(dHFD_Header);
            configData.HfdList.Add(dHFD_Collection);
            //***** BODY FOOTER ***********************************************
            FI_TransDesigner.TransData.BFD dBFD_Products = new FI_TransDesigner.TransData.BFD(1);
            dBFD_Products.TabName = "Products";
            dBFD_Products.RequiredFooter = 1;
            dBFD_Products.address = CalroVio.Enums.FTabs.B1.ToString();

            // All three menu items share the host handler and the B1 address. They differ only in
            // their command strings, and the third also has a readable Header.
            var _menuItem = new FI_TransDesigner.Helpers.CustomMenuItem(_icontextMenu, "Modify");
            _menuItem.address = dBFD_Products.address;

            var _menuItem1 = new FI_TransDesigner.Helpers.CustomMenuItem(_icontextMenu, "Delete");
            _menuItem1.address = dBFD_Products.address;

            var _menuItem2 = new FI_TransDesigner.Helpers.CustomMenuItem(_icontextMenu, "DeleteInvalidRows") { Header = "Delete Invalid Rows" };
            _menuItem2.address = dBFD_Products.address;

            // The array holds exactly three items, so a fourth menu item needs a larger array.
            dBFD_Products._menuItemsList = new FI_TransDesigner.Helpers.CustomMenuItem[3];
            dBFD_Products._menuItemsList[0] = _menuItem;
            dBFD_Products._menuItemsList[1] = _menuItem1;
            dBFD_Products._menuItemsList[2] = _menuItem2;

            // The body grid goes in row 2 and spans both columns. icol restarts at 0, so body
            // columns are numbered from 1, separately from the header fields.
            dBFD_Products.RowDefinitions = 2;
            dBFD_Products.ColSpan = 2;
            icol = 0;
//******* Body Columns Add ***********************************************
            dBFD_Products.bodyColsList.Add(new FENLATROProduct(++icol, dBFD_Products.address).colData);
            dBFD_Products.bodyColsList.Add(new VELTERELArticleFormulaColumn(++icol, dBFD_Products.address).colData);
            dBFD_Products.bodyColsList.Add(new FIBaseUnit(++icol, dBFD_Products.address).colData);
            dBFD_Products.bodyColsList.Add(new TellaDex.Helpers.FIProductHSN(++icol, dBFD_Products.address, false).colData);
            dBFD_Products.bodyColsList.Add(new TellaDex.Helpers.FIBrand(++icol, dBFD_Products.address, true, true).colData);
            dBFD_Products.bodyColsList.Add(new TellaDex.Helpers.FICategory(++icol, dBFD_Products.address, true, true).colData);
            dBFD_Products.bodyColsList.Add(new TellaDex.Helpers.FISubCategory(++icol, dBFD_Products.address, true, true).colData);
            dBFD_Products.bodyColsList.Add(new TellaDex.Helpers.FIType(++icol, dBFD_Products.address, true, true).colData);
            dBFD_Products.bodyColsList.Add(new TellaDex.Helpers.FIColour(++icol, dBFD_Products.address, true, true).colData);
            dBFD_Products.bodyColsList.Add(new TellaDex.Helpers.FISize(++icol, dBFD_Products.address, true, true).colData);
            dBFD_Products.bodyColsList.Add(new TellaDex.Helpers.FISubType(++icol, dBFD_Products.address, true, true).colData);
            dBFD_Products.bodyColsList.Add(new TellaDex.Helpers.FIFit(++icol, dBFD_Products.address, true, true).colData);
            dBFD_Products.bodyColsList.Add(new TellaDex.Helpers.FIFashion(++icol, dBFD_Products.address, true, true).colData);
            dBFD_Products.bodyColsList.Add(new TellaDex.Helpers.FIPattern(++icol, dBFD_Products.address, true, true).colData);
            dBFD_Products.bodyColsList.Add(new TellaDex.Helpers.FIStyleNo(++icol, dBFD_Products.address, true, true).colData);
            dBFD_Products.bodyColsList.Add(new TellaDex.Helpers.FIDesignNo(++icol, dBFD_Products.address, true, true).colData);
            dBFD_Products.bodyColsList.Add(new TellaDex.Helpers.FIPartNo(++icol, dBFD_Products.address, true, true).colData);
            // When expiry dates are off, this column is skipped and every later body column takes
            // a position one lower.
            if (LoginUserFeatures.EnableExpiryDate)
            {
                dBFD_Products.bodyColsList.Add(new CYRARELExpiryDate(++icol, dBFD_Products.address, true).colData);
            }
            // These columns show details of pending documents: voucher number and date, reference
            // bill number and date, quantity and balance quantity.
            dBFD_Products.bodyColsList.Add(new TellaDex.Helpers.FPendingVNo(++icol, dBFD_Products.address).colData);
            dBFD_Products.bodyColsList.Add(new TellaDex.Helpers.FPendingVNoDate(++icol, dBFD_Products.address).colData);
            dBFD_Products.bodyColsList.Add(new TellaDex.Helpers.FPendingRefBillNo(++icol, dBFD_Products.address).colData);
            dBFD_Products.bodyColsList.Add(new TellaDex.Helpers.FPendingRefBillDate(++icol, dBFD_Products.address).colData);
            dBFD_Products.bodyColsList.Add(new TellaDex.Helpers.FPendingQty(++icol, dBFD_Products.address).colData);
            dBFD_Products.bodyColsList.Add(new TellaDex.Helpers.FPendingBalanceQty(++icol, dBFD_Products.address).colData);
            dBFD_Products.bodyColsList.Add(new CYRARELDueOn(++icol, dBFD_Products.address).colData);
            dBFD_Products.bodyColsList.Add(new FENLATROQty(++icol, dBFD_Products.address).colData);

            dBFD_Products.bodyColsList.Add(new FENLATRORate(++icol, dBFD_Products.address).colData);
            // The new-rate column follows the rate column, ahead of gross, MRP and the discount
            // columns.
            dBFD_Products.bodyColsList.Add(new RGFPCNewRate(++icol, dBFD_Products.address).colData);
            dBFD_Products.bodyColsList.Add(new CYRARELGross(++icol, dBFD_Products.address).colData);
            dBFD_Products.bodyColsList.Add(new RGFFIMRP(++icol, dBFD_Products.address).colData);
            dBFD_Products.bodyColsList.Add(new TellaDex.Helpers.FIMRPAmount(++icol, dBFD_Products.address).colData);
            dBFD_Products.bodyColsList.Add(new FENLATRODiscRate(++icol, dBFD_Products.address).colData);
            dBFD_Products.bodyColsList.Add(new FENLATRODisc(++icol, dBFD_Products.address).colData);
            dBFD_Products.bodyColsList.Add(new FENLATROAddlDiscRate(++icol, dBFD_Products.address).colData);
            dBFD_Products.bodyColsList.Add(new FENLATROAddlDisc(++icol, dBFD_Products.address).colData);
            dBFD_Products.bodyColsList.Add(new RGFGMD(++icol, dBFD_Products.address).colData);
            dBFD_Products.bodyColsList.Add(new RGFFIAV(++icol, dBFD_Products.address).colData);
            // Each tax is given as a rate column followed by its amount column: CGST, then SGST,
            // then IGST.
            dBFD_Products.bodyColsList.Add(new RGFFICGSTRate(++icol, dBFD_Products.address).colData);
            dBFD_Products.bodyColsList.Add(new RGFCGST(++icol, dBFD_Products.address).colData);
            dBFD_Products.bodyColsList.Add(new RGFFISGSTRate(++icol, dBFD_Products.address).colData);
            dBFD_Products.bodyColsList.Add(new RGFSGST(++icol, dBFD_Products.address).colData);
            dBFD_Products.bodyColsList.Add(new RGFFIIGSTRate(++icol, dBFD_Products.address).colData);
            dBFD_Products.bodyColsList.Add(new RGFIGST(++icol, dBFD_Products.address).colData);

            dBFD_Products.bodyColsList.Add(new CYRARELNet(++icol, dBFD_Products.address).colData);
            dBFD_Products.bodyColsList.Add(new FENLATROBarcodes(++icol, dBFD_Products.address).colData);
            dBFD_Products.bodyColsList.Add(new FBarcodeDetails(++icol, dBFD_Products.address).colData);
            dBFD_Products.bodyColsList.Add(new FENLATRONarration(++icol, dBFD_Products.address).colData);

            // These columns hold the linked transaction id, the linked number and the linked
            // quantity for each row.
            dBFD_Products.bodyColsList.Add(new RGFPCLinkedTransId(++icol, dBFD_Products.address).colData);
            dBFD_Products.bodyColsList.Add(new RGFPCLinkedRNo(++icol, dBFD_Products.address).colData);
            dBFD_Products.bodyColsList.Add(new RGFPCLinkedQty(++icol, dBFD_Products.address).colData);

            // ZRA columns
            if (_zraHelp.IntegrationTypeValidation())
            {
                // The helper receives the body list as it stands at this point, and the columns it
                // returns are appended after all the others.
                dBFD_Products.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(dBFD_Products.address, dBFD_Products.bodyColsList));
            }
            // configData is changed in place. The returned reference is the same object the caller
            // passed in.
            configData.BfdList.Add(dBFD_Products);
            return configData;
        }


//********** FUNCTIONALITY ********************************************************************************************************
        internal List<FI_TransDesigner.TransData.ScreenLevelFunctionalityData> Functionality(FI_TransDesigner.TransData.FTransFeaturesData configData)
        {
            // The list stays empty when configData has no B1 body group.
            List<FI_TransDesigner.TransData.ScreenLevelFunctionalityData> lst = new List<FI_TransDesigner.TransData.ScreenLevelFunctionalityData>();

            // Only the first matching group, dBfd[0], is used if more than one has the B1 address.
            var dBfd = configData.BfdList.Where(x => x.address.Equals(CalroVio.Enums.FTabs.B1.ToString())).ToArray();
            if (dBfd != null && dBfd.Count() > 0)
            {
                FI_TransDesigner.TransData.ScreenLevelFunctionalityData dFunc = new FI_TransDesigner.TransData.ScreenLevelFunctionalityData(0);
                FI_TransDesigner.TransData.TransPendingsData dPen = new FI_TransDesigner.TransData.TransPendingsData(0);
                // The pending lookup names its columns by FCols enum names. It uses BranchId and
                // AccountId as the branch and base, which the header branch and account fields
                // supply.
                dPen.PendingBranch = CalroVio.Enums.FCols.BranchId.ToString();
                dPen.PendingBase = CalroVio.Enums.FCols.AccountId.ToString();

                // The pending item is the Product column and the pending value is the Qty column
                // of the body rows.
                dPen.PendingItem = CalroVio.Enums.FCols.Product.ToString();
                dPen.PendingValue = CalroVio.Enums.FCols.Qty.ToString();

                // The pending type is stored as the integer value of PurchaseAuthorization.
                dPen.PendingType = Convert.ToInt32(CalroVio.Enums.PendingType.PurchaseAuthorization);
                // The address is copied from the found group, so this functionality is tied to the
                // B1 body grid.
                dFunc.address = dBfd[0].address;
                dFunc._screenLevelPendingsList.Add(dPen);
                lst.Add(dFunc);
            }
            return lst;
        }
    }
}
