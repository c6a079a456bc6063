/*
 * Builds the screen design and posting rules for a point-of-sale sales invoice, in a plain form
 * and in a form raised against delivery notes. The constructor picks the form once, from the menu
 * item data, and stores it in siAginstDLmenuItemId, which both builder methods branch on.
 * GetSystemDefinedColumns fills the FTransFeaturesData it is given with grid sizes, the header
 * groups and their fields, and the product body grid, and then returns that same object.
 * Functionality is meant to receive that filled object. It reads HfdList and BfdList from it to
 * attach customer pendings, ledger postings and stock ledger rules, and returns them as a list of
 * screen-level entries. If neither list holds anything, that list is empty.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;
using TellaDex.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelroLor.Transactions
{
    
    /// <summary>
    /// One instance is tied to one menu item: the delivery-note decision made in the constructor is
    /// never changed afterwards, so GetSystemDefinedColumns and Functionality always see the same
    /// variant.
    /// </summary>
    public class RGFSIDesign
    {
        /// <summary>
        /// Used twice in GetSystemDefinedColumns: once for exchange-rate header columns and once
        /// for extra body columns. Each set is added only when IntegrationTypeValidation returns
        /// true.
        /// </summary>
        private ZRAHelper _zraHelp;
        /// <summary>
        /// Context-menu handler given to each of the three body-grid menu items. It is taken with
        /// an as cast, so it is null when the constructor's object does not implement
        /// IFContextMenu.
        /// </summary>
        private FI_TransDesigner.Rules.IFContextMenu _icontextMenu;
        /// <summary>
        /// Menu item data kept from the constructor. Only Functionality reads it again, to get the
        /// barcode type for the plain invoice's stock ledger rule.
        /// </summary>
        FI_SessionLib.Constants.LandevelMenuItemData _fmData;

        /// <summary>
        /// Holds either 0 for a plain invoice or the int value of CYRARELSaleInvoiceAginstDL for
        /// the delivery-note form; no other value is ever stored. It decides DefaultVS, the grid
        /// column widths, whether the Products header group and the barcode-details column exist,
        /// and which stock ledger rule Functionality builds.
        /// </summary>
        int siAginstDLmenuItemId;
        /// <summary>
        /// Picks the delivery-note form when either BaseMenuItemId or MenuItemId equals the
        /// delivery-note menu id. For example, a menu item with BaseMenuItemId 0 and MenuItemId
        /// equal to that id fails the first test, because 0 is not above 0, and is then caught by
        /// the second test.
        /// </summary>
        public RGFSIDesign(object obj, FI_SessionLib.Constants.LandevelMenuItemData fmData)
        {
            
            _icontextMenu = obj as FI_TransDesigner.Rules.IFContextMenu;
            
            _fmData = fmData;
            // Starts from the plain-invoice value, so any menu item that matches neither test
            // below stays a plain invoice.
            siAginstDLmenuItemId = 0;
            // BaseMenuItemId is tested only when it is positive. A positive id that belongs to
            // another menu does not end the constructor here; it falls through to the MenuItemId
            // test.
            if (fmData.BaseMenuItemId > 0)
            {
                if (fmData.BaseMenuItemId.Equals(Convert.ToInt32(MenuItemId.CYRARELSaleInvoiceAginstDL)))
                {
                    siAginstDLmenuItemId = Convert.ToInt32(MenuItemId.CYRARELSaleInvoiceAginstDL);
                    // Returning early only skips the MenuItemId test, which could either do
                    // nothing or store this same value again.
                    return;
                }                
            }

            if (fmData.MenuItemId.Equals(Convert.ToInt32(MenuItemId.CYRARELSaleInvoiceAginstDL)))
            {
                siAginstDLmenuItemId = Convert.ToInt32(MenuItemId.CYRARELSaleInvoiceAginstDL);
            }            
        }


        #region GetSystemDefinedColumns
        /// <summary>
        /// Used to Get System defined Transaction Columns data of RGFSI
        /// </summary>
        /// <param name="configData">configData</param>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Position counter for every field added below. Each field uses a prefix increment, so
            // after each reset to 0 the first field gets position 1.
            int columnPosition;

            /*configuration design for the grid*/

            //Set Default Conversion Type
            if (siAginstDLmenuItemId == 0)
            {
                // The plain invoice gets the POS default and the delivery-note form gets POSADL.
                // These two strings are the only values this class assigns to DefaultVS.
                configData.DefaultVS = "POS";
            }
            else
            {
                configData.DefaultVS = "POSADL";
            }

            // Both variants get the same two row entries: row 0 at height 35 and row 1 at height
            // 65. The header groups below set RowDefinitions to 0 and the body grid sets it to 1,
            // matching these two rows.
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData
            {
                Row = 0,
                RowHeight = 35,
            });

            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData
            {
                Row = 1,
                RowHeight = 65,
            });



            // Exactly one of the two column sets is added, because siAginstDLmenuItemId is either
            // this id or 0. The delivery-note form gives widths 0, 75 and 35, a total of 110. The
            // plain form gives 28, 44 and 28, a total of 100.
            if (siAginstDLmenuItemId == Convert.ToInt32(MenuItemId.CYRARELSaleInvoiceAginstDL))
            {
                // Column 0 gets width 0 because the Products group is left out in this form. That
                // group is the only one with ColumnDefinitions 0, and it is built only when
                // siAginstDLmenuItemId is 0.
                configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData
                {
                    Col = 0,
                    ColWidth = 0,
                });

                configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData
                {
                    Col = 1,
                    ColWidth = 75,
                });

                configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData
                {
                    Col = 2,
                    ColWidth = 35,
                });
            }
            else
            {
                // Plain-invoice widths are 28 + 44 + 28 = 100, with the middle column, where the
                // Header group sits, the widest.
                configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData
                {
                    Col = 0,
                    ColWidth = 28,
                });

                configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData
                {
                    Col = 1,
                    ColWidth = 44,
                });

                configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData
                {
                    Col = 2,
                    ColWidth = 28,
                });
            }

            /*configuration of header columns*/
            HFD hdrData = new HFD(0);
            hdrData.GBName = "Header";
            // The Header group takes row 0 and column 1. Collection below takes column 2, and the
            // plain-invoice Products group takes column 0.
            hdrData.RowDefinitions = 0;
            hdrData.ColumnDefinitions = 1;
            // Every field constructed below with hdrData.address belongs to the Header group. The
            // group object itself is appended to HfdList only at the end of the header section,
            // after the HeaderFooter group.
            hdrData.address = FTabs.Header.ToString();
            // One counter numbers every field in HeaderColsList across the Header, H1,
            // H2 and HeaderFooter groups, so positions stay unique in the list while the
            // address tells the groups apart. It is reset to 0 only for the item grid.
            columnPosition = 0;
            /* 1. FIDate */
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDate(++columnPosition, hdrData.address).colData);

            /* 2. FITime */
            configData.HeaderColsList.Add(new TellaDex.Helpers.FITime(++columnPosition, hdrData.address).colData);

            /* 3. FIBranch */
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBranch(++columnPosition, hdrData.address).colData);

            /* 3. ExchangeRateMultiCurColumns */
            if (_zraHelp.IntegrationTypeValidation())
            {
                // Added only when the integration check on _zraHelp returns true. The helper
                // builds its own column list for the Header address, and AddRange appends all of
                // it in the order the helper returns.
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(hdrData.address, columnPosition));//Calling ZRAHelp
            }

            /* 4. Location */
            configData.HeaderColsList.Add(new CYRARELLocation(++columnPosition, hdrData.address).colData);

            /* 5. Storage Bin */
            configData.HeaderColsList.Add(new CYRARELStorageBin(++columnPosition, hdrData.address).colData);

            /* 6. To Branch */
            configData.HeaderColsList.Add(new CYRARELToBranch(++columnPosition, hdrData.address, "Delivery Branch", true, false).colData);

            /* 7. Financial Account */
            FIAccount fiaccount = new FIAccount(++columnPosition, hdrData.address, true, Convert.ToInt32(MstTypeGroups.Customer));
            // FIAccount receives the int value of the Customer type group from MstTypeGroups, and
            // its true argument is passed through as given.
            configData.HeaderColsList.Add(fiaccount.colData);

            /* 8. Party Address1 */
            configData.HeaderColsList.Add(new FI_TransDesigner.Enums.FI_PartyAdd1(++columnPosition, hdrData.address).colData);

            /* 9. Party Address2 */
            configData.HeaderColsList.Add(new FI_TransDesigner.Enums.FI_PartyAdd2(++columnPosition, hdrData.address).colData);

            /* 10. Party Mobile */
            configData.HeaderColsList.Add(new FI_TransDesigner.Enums.FI_PartyMobile(++columnPosition, hdrData.address).colData);

            /* 11. Party Email */
            configData.HeaderColsList.Add(new FI_TransDesigner.Enums.FI_PartyEmail(++columnPosition, hdrData.address).colData);

            /* 12. Party GST */
            configData.HeaderColsList.Add(new FI_TransDesigner.Enums.FI_PartyGST(++columnPosition, hdrData.address).colData);

            // An optional field takes a position only when its flag is on, so later fields shift
            // instead of leaving gaps. With this flag off and no earlier optional field, Date is
            // 1, Party GST is 12 and Sales A/C is 13. With the flag on, the price-type field is 13
            // and Sales A/C is 14.
            if (LoginUserFeatures.EnablePartyWiseBarcodePriceType)
            {
                /* 13 PartyWisePriceType*/
                configData.HeaderColsList.Add(new CYRARELPartyWiseBarcodePriceType(++columnPosition, hdrData.address).colData);
            }
            /* 13. Sales A/C */
            FIContraAccount fIContraAccount = new FIContraAccount(++columnPosition, hdrData.address, true, "Sales A/C", Convert.ToInt32(MstTypeGroups.SalesAccounts));
            // The numbers in the block labels are only labels and several of them repeat or skip.
            // The stored position comes from columnPosition, not from the label.
            configData.HeaderColsList.Add(fIContraAccount.colData);

            /* 14. CGSTOut */
            configData.HeaderColsList.Add(new TellaDex.Helpers.FICGSTOutAccount(++columnPosition, hdrData.address).colData);

            /* 15. SGSTOut */
            configData.HeaderColsList.Add(new TellaDex.Helpers.FISGSTOutAccount(++columnPosition, hdrData.address).colData);

            /* 16. IGSTOut */
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIIGSTOutAccount(++columnPosition, hdrData.address).colData);

            /* 17. Bill Discount A/C under header*/
            configData.HeaderColsList.Add(new CYRARELBillDiscAccount(++columnPosition, hdrData.address).colData);

            /* 18. Round Off A/C */
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoffAccount(++columnPosition, hdrData.address).colData);

            /* 19. Agent */
            if (LoginUserFeatures.EnableAgentAndTransporter)
            {
                // Agent and Transporter are added together or not at all, so this flag moves every
                // later header position by 0 or 2.
                configData.HeaderColsList.Add(new CYRARELTransAgent(++columnPosition, hdrData.address, true).colData);
                /* 20. Transporter */
                configData.HeaderColsList.Add(new CYRARELTransporter(++columnPosition, hdrData.address, true).colData);
            }

            /* 21. Cash A/C */
            configData.HeaderColsList.Add(new CYRARELCashAccount(++columnPosition, hdrData.address).colData);

            /* 22. Card A/C */
            configData.HeaderColsList.Add(new CYRARELCardAccount(++columnPosition, hdrData.address).colData);
            /* 22. UPI A/C */
            configData.HeaderColsList.Add(new RGFUPIAccount(++columnPosition, hdrData.address).colData);
            // The UPI accounts come in a set of four. The set matches the four UPI amounts in the
            // Collection group and the four UPI options in HeaderFooter.
            configData.HeaderColsList.Add(new RGFUPIAccount2(++columnPosition, hdrData.address).colData);
            configData.HeaderColsList.Add(new RGFUPIAccount3(++columnPosition, hdrData.address).colData);
            configData.HeaderColsList.Add(new RGFUPIAccount4(++columnPosition, hdrData.address).colData);

            // Gated by EnableLoyalityPoints, like the loyalty customer fields, the Collection
            // point fields, the redeem option and the redeem ledger posting in Functionality, so
            // switching the option adds or removes all of them together.
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                /* 23. Loyality Point A/C */
                configData.HeaderColsList.Add(new CYRARELLoyalityAccount(++columnPosition, hdrData.address).colData);
            }

            /* 24. Tax Class */
            configData.HeaderColsList.Add(new TellaDex.Helpers.FITaxClass(++columnPosition, hdrData.address).colData);

            // The price list and the discount fields below are added unconditionally in both
            // invoice forms.
            configData.HeaderColsList.Add(new CYRARELPriceList(++columnPosition, hdrData.address).colData);

            // Each discount percentage and amount, plain and additional, is followed directly by
            // its Fill field, so each pair takes two consecutive positions.
            configData.HeaderColsList.Add(new FIDiscPercentage(++columnPosition, hdrData.address).colData);

            configData.HeaderColsList.Add(new FIDiscPersFill(++columnPosition, hdrData.address).colData);

            configData.HeaderColsList.Add(new FIDiscAmount(++columnPosition, hdrData.address).colData);

            configData.HeaderColsList.Add(new FIDiscAmountFill(++columnPosition, hdrData.address).colData);

            configData.HeaderColsList.Add(new FIAddlDiscPercentage(++columnPosition, hdrData.address).colData);

            configData.HeaderColsList.Add(new FIAddlDiscPersFill(++columnPosition, hdrData.address).colData);

            configData.HeaderColsList.Add(new FIAddlDiscAmount(++columnPosition, hdrData.address).colData);

            configData.HeaderColsList.Add(new FIAddlDiscAmountFill(++columnPosition, hdrData.address).colData);

            configData.HeaderColsList.Add(new CYRARELDiscStructure(++columnPosition, hdrData.address).colData);            

            configData.HeaderColsList.Add(new TellaDex.Helpers.FIVoucherType(++columnPosition, hdrData.address).colData);


            /* 17. Executive */
            configData.HeaderColsList.Add(new CYRARELExecutive(++columnPosition, hdrData.address).colData);

            /* 19. Is Finance */
            configData.HeaderColsList.Add(new CYRARELIsFinance(++columnPosition, hdrData.address).colData);

            /* 20. Financier */
            configData.HeaderColsList.Add(new CYRARELFinancier(++columnPosition, hdrData.address).colData);

            /* 20. Authorization Code */
            configData.HeaderColsList.Add(new CYRARELAuthCode(++columnPosition, hdrData.address).colData);

            /* 21. FIRefBillNo */
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRefBillNo(++columnPosition, hdrData.address).colData);

            /* 22. FIRefBillDate */
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRefBillDate(++columnPosition, hdrData.address).colData);

            /* 23. CustomerId */
            configData.HeaderColsList.Add(new CYRARELCustomerId(++columnPosition, hdrData.address).colData);

            /* 24. CustName */
            configData.HeaderColsList.Add(new CYRARELCustName(++columnPosition, hdrData.address).colData);

            /* 25. CustMobileNo */
            configData.HeaderColsList.Add(new CYRARELCustMobileNo(++columnPosition, hdrData.address).colData);

            /* 26. CustAddress1 */
            configData.HeaderColsList.Add(new CYRARELCustAddress1(++columnPosition, hdrData.address).colData);

            /* 27. CustAddress2 */
            configData.HeaderColsList.Add(new CYRARELCustAddress2(++columnPosition, hdrData.address).colData);

            /* 28. CustAddress3 */
            configData.HeaderColsList.Add(new CYRARELCustAddress3(++columnPosition, hdrData.address).colData);

            /* 29. CustGSTN */
            configData.HeaderColsList.Add(new CYRARELCustGSTN(++columnPosition, hdrData.address).colData);

            /* 30. CustState */
            configData.HeaderColsList.Add(new CYRARELCustState(++columnPosition, hdrData.address).colData);

            // The four loyalty card fields form one block behind the same option, so with it off
            // FCopyVNo takes the position right after CustState, and with it on it moves four
            // places later.
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                /* 31. LCustomer */
                configData.HeaderColsList.Add(new FILCustomerId(++columnPosition, hdrData.address).colData);

                /* 32. LCardNo */
                configData.HeaderColsList.Add(new FILCardNo(++columnPosition, hdrData.address).colData);

                /* 33. LCardType */
                configData.HeaderColsList.Add(new FILCardType(++columnPosition, hdrData.address).colData);

                /* 34. LCardDiscRate */
                configData.HeaderColsList.Add(new CustLDiscRate(++columnPosition, hdrData.address).colData);
            }
            /* 35. FCopyVNo */
            configData.HeaderColsList.Add(new FCopyVNo(++columnPosition, hdrData.address).colData);

            /* 36. FCopyVNoFill */
            configData.HeaderColsList.Add(new FCopyVNoFill(++columnPosition, hdrData.address).colData);

            /* 37. FIRemarks */
            configData.HeaderColsList.Add(new FIRemarks(++columnPosition, hdrData.address).colData);

            #region FIXEDHEADER

            // The Products group and all of its fields exist only for the plain invoice. The
            // delivery-note form gets neither the fields nor the group entry in HfdList.
            if (siAginstDLmenuItemId == 0)
            {
                HFD fixedHdrData = new HFD(0);
                fixedHdrData.GBName = "Products";
                fixedHdrData.address = FTabs.H1.ToString();
                // Only this group turns RequiredValidation off. The Header, Collection and
                // HeaderFooter groups keep whatever value HFD(0) gives them.
                fixedHdrData.RequiredValidation = false;
                fixedHdrData.RowDefinitions = 0;
                fixedHdrData.ColumnDefinitions = 0;

                configData.HeaderColsList.Add(new RGFHStorageBin(++columnPosition, fixedHdrData.address).colData);

                configData.HeaderColsList.Add(new RGFHSalesManId(++columnPosition, fixedHdrData.address).colData);

                /* P.1 Barcode */
                configData.HeaderColsList.Add(new FProductBarcode(++columnPosition, fixedHdrData.address).colData);

                /* P.2 Product */
                configData.HeaderColsList.Add(new FHeaderProduct(++columnPosition, fixedHdrData.address).colData);

                /* P.10 Unit */
                configData.HeaderColsList.Add(new RGFHUnitId(++columnPosition, fixedHdrData.address).colData);

                /* P.11 FHProductName */
                configData.HeaderColsList.Add(new FProductName(++columnPosition, fixedHdrData.address).colData);

                /* P.12 WOPQty */
                configData.HeaderColsList.Add(new FIWOPQty(++columnPosition, fixedHdrData.address).colData);


                /* P.14 WOPNLC */
                configData.HeaderColsList.Add(new FIWOPNLC(++columnPosition, fixedHdrData.address).colData);


                /* P.16 WOPRate */
                configData.HeaderColsList.Add(new FIWOPRate(++columnPosition, fixedHdrData.address).colData);


                /* P.18 WOPGross */
                configData.HeaderColsList.Add(new FIWOPGross(++columnPosition, fixedHdrData.address).colData);


                /* P.20 WOPMRP */
                configData.HeaderColsList.Add(new FIWOPMRP(++columnPosition, fixedHdrData.address).colData);

                /* P.22 WOPDiscRate */
                configData.HeaderColsList.Add(new FIWOPDiscRate(++columnPosition, fixedHdrData.address).colData);

                /* P.24 WOPDisc */
                configData.HeaderColsList.Add(new FIWOPDisc(++columnPosition, fixedHdrData.address).colData);

                /* P.26 WOPAddlDiscRate */
                configData.HeaderColsList.Add(new FIWOPAddlDiscRate(++columnPosition, fixedHdrData.address).colData);

                /* P.28 WOPAddlDisc */
                configData.HeaderColsList.Add(new FIWOPAddlDisc(++columnPosition, fixedHdrData.address).colData);

                /* P.30 WOPCGSTRate */
                configData.HeaderColsList.Add(new FIWOPCGSTRate(++columnPosition, fixedHdrData.address).colData);

                /* P.31 WOPCGST */
                configData.HeaderColsList.Add(new FIWOPCGST(++columnPosition, fixedHdrData.address).colData);

                /* P.32 WOPSGSTRate */
                configData.HeaderColsList.Add(new FIWOPSGSTRate(++columnPosition, fixedHdrData.address).colData);

                /* P.33 WOPSGST */
                configData.HeaderColsList.Add(new FIWOPSGST(++columnPosition, fixedHdrData.address).colData);

                /* P.34 WOPIGSTRate */
                configData.HeaderColsList.Add(new FIWOPIGSTRate(++columnPosition, fixedHdrData.address).colData);

                /* P.35 WOPIGST */
                configData.HeaderColsList.Add(new FIWOPIGST(++columnPosition, fixedHdrData.address).colData);

                /* P.36 WOPGMD */
                configData.HeaderColsList.Add(new FIWOPGMD(++columnPosition, fixedHdrData.address).colData);

                /* P.38 WOPAV */
                configData.HeaderColsList.Add(new FIWOPAV(++columnPosition, fixedHdrData.address).colData);

                /* P.40 WOPNet */
                configData.HeaderColsList.Add(new FIWOPNet(++columnPosition, fixedHdrData.address).colData);

                /* P.41 WOPOutAdd */
                configData.HeaderColsList.Add(new CYRARELOutAdd(++columnPosition, fixedHdrData.address).colData);

                // This group is added before the other groups, so for plain invoices it becomes
                // HfdList[0]. Functionality takes the address of HfdList[0] for the screen-level
                // pendings, which means that address is H1 for plain invoices and
                // HeaderFooter for the delivery-note variant.
                configData.HfdList.Add(fixedHdrData);
            }

            #endregion

            #region COLLECTION

            HFD collecData = new HFD(0);
            collecData.RowDefinitions = 0;
            // The Collection group takes row 0 and column 2 of the layout. Its fields are built
            // the same way in the plain and delivery-note forms, apart from the loyalty block.
            collecData.ColumnDefinitions = 2;
            collecData.GBName = "Collection";
            collecData.address = FTabs.H2.ToString();

            /* C.1 BillValue*/
            configData.HeaderColsList.Add(new FIBillValue(++columnPosition, collecData.address).colData);

            /* C.2 Cash */
            configData.HeaderColsList.Add(new CYRARELCash(++columnPosition, collecData.address).colData);

            /* C.3 Card */
            configData.HeaderColsList.Add(new CYRARELCard(++columnPosition, collecData.address).colData);
            /* C.3 UPI */
            configData.HeaderColsList.Add(new RGFUPI(++columnPosition, collecData.address).colData);
            // The UPI2 to UPI4 amounts are the UPI2 to UPI4 keys used in the ledger postings.
            // Renaming one of these means changing both places.
            configData.HeaderColsList.Add(new RGFUPI2(++columnPosition, collecData.address).colData);
            configData.HeaderColsList.Add(new RGFUPI3(++columnPosition, collecData.address).colData);
            configData.HeaderColsList.Add(new RGFUPI4(++columnPosition, collecData.address).colData);


            /* C.4 Credit */
            configData.HeaderColsList.Add(new CYRARELRefund(++columnPosition, collecData.address).colData);

            /* C.5 FITotalNetVal*/
            configData.HeaderColsList.Add(new FITotalNetValue(++columnPosition, collecData.address).colData);

            // The four point and redeem fields are added only with loyalty points on, so every
            // later Collection and HeaderFooter field moves by 0 or 4.
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                /* C.6 AvailableLoyalityPoint*/
                configData.HeaderColsList.Add(new FIAvailablePoints(++columnPosition, collecData.address).colData);

                /* C.7 FILoyalityPoints*/
                configData.HeaderColsList.Add(new FILoyalityPoints(++columnPosition, collecData.address).colData);

                /* C.8 FIRedeemPoints*/
                configData.HeaderColsList.Add(new FIRedeemPoints(++columnPosition, collecData.address).colData);

                /* C.9 FIRedeemValue*/
                configData.HeaderColsList.Add(new CYRARELRedeemValue(++columnPosition, collecData.address, "Redeem Value").colData);
            }

            /* C.10 FICvNo */
            configData.HeaderColsList.Add(new RGFCVNo(++columnPosition, collecData.address, true, true, true, 0d).colData);

            /* C.11 FICVAmount */
            configData.HeaderColsList.Add(new RGFCVAmount(++columnPosition, collecData.address, true, true, 0d).colData);

            /* C.12 CYRARELExchangeAmount */
            configData.HeaderColsList.Add(new CYRARELExchangeAmount(++columnPosition, collecData.address).colData);

            /*C.13 RGFGVAmount */
            configData.HeaderColsList.Add(new RGFGVAmount(++columnPosition, collecData.address).colData);

            /*C.14 RGFGVForSaleValue */
            configData.HeaderColsList.Add(new RGFGVForSaleValue(++columnPosition, collecData.address, true).colData);

            /* C.14 FITotalValue */
            configData.HeaderColsList.Add(new FITotalValue(++columnPosition, collecData.address).colData);

            /* C.15 FICDCharges */
            configData.HeaderColsList.Add(new FICDCharges(++columnPosition, collecData.address).colData);

            /* C.16 FICDDeductions */
            configData.HeaderColsList.Add(new FICDDeductions(++columnPosition, collecData.address).colData);

            /* C.16 FICDTotalCharges */
            configData.HeaderColsList.Add(new FICDTotalCharges(++columnPosition, collecData.address).colData);

            /* C.16 FIAdjusted */
            configData.HeaderColsList.Add(new FIAdjusted(++columnPosition, collecData.address).colData);

            // The payments, bill discount rate and bill discount amount fields follow the
            // adjustment fields in every configuration.
            configData.HeaderColsList.Add(new FIPayments(++columnPosition, collecData.address).colData);

            configData.HeaderColsList.Add(new CYRARELBillDiscRate(++columnPosition, collecData.address).colData);

            // This bill discount amount is what the bill discount ledger posting in Functionality
            // names as its Key and Credit, against BillDiscAccId.
            configData.HeaderColsList.Add(new CYRARELBillDisc(++columnPosition, collecData.address).colData);                      

            /* C.17 FIRoffAmountOnCash */
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++columnPosition, collecData.address).colData);

            /* C.18 FIRoundoffType */
            configData.HeaderColsList.Add(new FIRoundoffType(++columnPosition, collecData.address).colData);

            /* C.18 FIRoundoff */
            configData.HeaderColsList.Add(new FIRoundoff(++columnPosition, collecData.address).colData);

            // Balance is the field named by the pending postings as PendingValue.
            configData.HeaderColsList.Add(new FIBalance(++columnPosition, collecData.address).colData);

            /* C.15 FINPAV */
            configData.HeaderColsList.Add(new FINPAV(++columnPosition, collecData.address).colData);

            /* C.15 FINPCGST */
            configData.HeaderColsList.Add(new FINPCGST(++columnPosition, collecData.address).colData);

            /* C.15 FINPSGST */
            configData.HeaderColsList.Add(new FINPSGST(++columnPosition, collecData.address).colData);

            /* C.15 FINPIGST */
            configData.HeaderColsList.Add(new FINPIGST(++columnPosition, collecData.address).colData);
            #endregion

            #region HEADERFOOTER

            // Only the address is set on this group: no GBName, RowDefinitions or
            // ColumnDefinitions. Those keep what HFD(0) gives them.
            HFD hfData = new HFD(0);
            hfData.address = FTabs.HeaderFooter.ToString();

            /* HF.1 PartyCreation */
            configData.HeaderColsList.Add(new FIPartyCreation(++columnPosition, hfData.address).colData);

            /* HF.2 FICustBtn */
            configData.HeaderColsList.Add(new FICustomerCreation(++columnPosition, hfData.address).colData);

            /* HF.3 FIChargesDeductions */
            configData.HeaderColsList.Add(new FIChargesDeductions(++columnPosition, hfData.address).colData);

            configData.HeaderColsList.Add(new FIBillsAdjustment(++columnPosition, hfData.address).colData);

            /* HF.4 FIDocumentAttachment */
            if (LoginUserSession.DocumentStatus)
            {
                // The session's DocumentStatus is read when the columns are built, so the
                // attachment field is present or absent for the whole life of this design.
                configData.HeaderColsList.Add(new FIDocumentAttachment(++columnPosition, hfData.address).colData);
            }

            configData.HeaderColsList.Add(new FIPay(++columnPosition, hfData.address).colData);

            configData.HeaderColsList.Add(new CYRARELSearchPanel(++columnPosition, hfData.address).colData);

            configData.HeaderColsList.Add(new RGFCV(++columnPosition, hfData.address).colData);

            configData.HeaderColsList.Add(new RGFGV(++columnPosition, hfData.address).colData);

            configData.HeaderColsList.Add(new RGFCB(++columnPosition, hfData.address).colData);

            configData.HeaderColsList.Add(new CYRARELInclusive(++columnPosition, hfData.address).colData);



            // The card option and the four UPI options are added as one unconditional run of five
            // consecutive positions.
            configData.HeaderColsList.Add(new FIByCard(++columnPosition, hfData.address).colData);

            configData.HeaderColsList.Add(new FIByUPI(++columnPosition, hfData.address).colData);
            configData.HeaderColsList.Add(new FIByUPI2(++columnPosition, hfData.address).colData);
            configData.HeaderColsList.Add(new FIByUPI3(++columnPosition, hfData.address).colData);
            configData.HeaderColsList.Add(new FIByUPI4(++columnPosition, hfData.address).colData);

            configData.HeaderColsList.Add(new RGFHSNTaxSummary(++columnPosition, hfData.address).colData);

            configData.HeaderColsList.Add(new CYRARELShowSalesman(++columnPosition, hfData.address).colData);

            configData.HeaderColsList.Add(new CYRARELFocusOnRate(++columnPosition, hfData.address).colData);

            configData.HeaderColsList.Add(new CYRARELReverseCalcOnGMDBV(++columnPosition, hfData.address).colData);

            if (LoginUserOptions.EnableLoyalityPoints)
            {
                configData.HeaderColsList.Add(new FILoyalityReedim(++columnPosition, hfData.address).colData);
            }
            configData.HeaderColsList.Add(new FIHold(++columnPosition, hfData.address).colData);

            configData.HeaderColsList.Add(new FIUnHold(++columnPosition, hfData.address).colData);

            configData.HeaderColsList.Add(new FIEX(++columnPosition, hfData.address).colData);

            configData.HeaderColsList.Add(new RGFRF(++columnPosition, hfData.address).colData);

            configData.HeaderColsList.Add(new CYRARELDoNotAppendQty(++columnPosition, hfData.address).colData);

            configData.HeaderColsList.Add(new CYRARELFocusOnQtyForStatic(++columnPosition, hfData.address).colData);

            // The e-invoice, e-way bill and e-way bill details fields are added together with no
            // option check.
            configData.HeaderColsList.Add(new FIsEInvoice(++columnPosition, hfData.address).colData);
            configData.HeaderColsList.Add(new FIsEWaybill(++columnPosition, hfData.address).colData);
            configData.HeaderColsList.Add(new FEWaybillDetails(++columnPosition, hfData.address).colData);

            configData.HeaderColsList.Add(new CYRARELWithoutInverntory(++columnPosition, hfData.address).colData);

            configData.HeaderColsList.Add(new SendWhatsappmsg(++columnPosition, hfData.address).colData);

            // The copy-to-rate fields from here to OSP are added unconditionally. Only the two
            // branch-wise copies below depend on an option.
            configData.HeaderColsList.Add(new CYRARELCopyWSPToRate(++columnPosition, hfData.address).colData);

            configData.HeaderColsList.Add(new CYRARELCopyPRateToRate(++columnPosition, hfData.address, string.Empty).colData);

            configData.HeaderColsList.Add(new CYRARELCopyMRPToRate(++columnPosition, hfData.address).colData);

            configData.HeaderColsList.Add(new CYRARELCopyPCostToRate(++columnPosition, hfData.address).colData);

            configData.HeaderColsList.Add(new CYRARELCopyOSPToRate(++columnPosition, hfData.address).colData);

            if (LoginUserOptions.EnableBranchWiseBarcodeRates)
            {
                // With EnableBranchWiseBarcodeRates off, these two fields are skipped and every
                // later HeaderFooter field moves two places earlier.
                configData.HeaderColsList.Add(new CYRARELCopyBRSP1ToRate(++columnPosition, hfData.address).colData);

                configData.HeaderColsList.Add(new CYRARELCopyBRSP2ToRate(++columnPosition, hfData.address).colData);
            }

            if (LoginUserOptions.EnableSchemes)
            {
                // The schemes field is added only with EnableSchemes on, and its numeric argument
                // is passed through as given. CYRARELDonotApplySchemeWhileSave below is added
                // whatever this option says.
                configData.HeaderColsList.Add(new ApplySchemes(++columnPosition, hfData.address, 25d).colData);
            }
            configData.HeaderColsList.Add(new TellaDex.Helpers.FI_PartyCreation(++columnPosition, hfData.address).colData);
            // This is an exact, case-sensitive comparison with "Offline". Any other mode string
            // adds the product-creation field, while FI_PartyCreation above is added in every
            // mode.
            if (!LoginUserSession._dataBaseMode.Equals("Offline"))
            {
                configData.HeaderColsList.Add(new TellaDex.Helpers.FI_ProductCreation(++columnPosition, hfData.address).colData);
            }
            configData.HeaderColsList.Add(new CYRARELShowUnitPopup(++columnPosition, hfData.address).colData);

            configData.HeaderColsList.Add(new CYRARELDonotApplySchemeWhileSave(++columnPosition, hfData.address).colData);



            // The groups end up in this order: Products (plain invoice only), HeaderFooter,
            // Header, then Collection. Header and Collection are always the last two entries.
            configData.HfdList.Add(hfData);
            configData.HfdList.Add(hdrData);
            configData.HfdList.Add(collecData);

            #endregion

            #region BODY

            // The body definition uses the B1 address, and Functionality names B1 directly when it
            // builds the item-level entry, so the two must stay the same.
            BFD bdData = new BFD(1);
            bdData.TabName = "Products";
            bdData.RequiredFooter = 1;
            bdData.address = FTabs.B1.ToString();


            var editMenu = new CustomMenuItem(_icontextMenu, "Modify") { address = bdData.address };
            var delMenu = new CustomMenuItem(_icontextMenu, "Delete") { address = bdData.address };
            // All three menu items share _icontextMenu and the B1 address. Only the third gets a
            // Header text here; the other two get none.
            var delInvalidRowsItem = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows") { address = bdData.address, Header = "Delete Invalid Rows" };

            // In C# the stated array size must equal the number of items in the initializer, so
            // adding a fourth menu item means changing both the size and the list.
            bdData._menuItemsList = new CustomMenuItem[3] { editMenu, delMenu, delInvalidRowsItem };

            // RowDefinitions 1 and ColSpan 3 go with the second row, height 65, and the three
            // column entries declared at the top.
            bdData.RowDefinitions = 1;
            bdData.ColSpan = 3;

            // The body grid numbers its own columns from 1. With no optional body field on,
            // Product is 1, ProductGroup is 2, and so on through PartNo at 18.
            columnPosition = 0;
            /* B.1 FIProduct */
            bdData.bodyColsList.Add(new FENLATROProduct(++columnPosition, bdData.address).colData);

            /* B.2 FIProduct */
            bdData.bodyColsList.Add(new FENLATROProductGroup(++columnPosition, bdData.address).colData);

            /* B.3 FIArticleFormula */
            bdData.bodyColsList.Add(new VELTERELArticleFormulaColumn(++columnPosition, bdData.address).colData);

            /* B.4 Base Unit */
            bdData.bodyColsList.Add(new FIBaseUnit(++columnPosition, bdData.address).colData);

            /* B.13 FIProductHSN */
            bdData.bodyColsList.Add(new FIProductHSN(++columnPosition, bdData.address, false).colData);

            /* B.6 Brand */
            bdData.bodyColsList.Add(new FIBrand(++columnPosition, bdData.address, true, true).colData);

            /* B.7 Category */
            bdData.bodyColsList.Add(new FICategory(++columnPosition, bdData.address, true, true).colData);

            /* B.8 SubCategory */
            bdData.bodyColsList.Add(new FISubCategory(++columnPosition, bdData.address, true, true).colData);

            /* B.9 Type */
            bdData.bodyColsList.Add(new FIType(++columnPosition, bdData.address, true, true).colData);

            /* B.10 Colour */
            bdData.bodyColsList.Add(new FIColour(++columnPosition, bdData.address, true, true).colData);

            /* B.11 Size */
            bdData.bodyColsList.Add(new FISize(++columnPosition, bdData.address, true, true).colData);

            /* B.12 SubType */
            bdData.bodyColsList.Add(new FISubType(++columnPosition, bdData.address, true, true).colData);

            /* B.13 Fit */
            bdData.bodyColsList.Add(new FIFit(++columnPosition, bdData.address, true, true).colData);

            /* B.14 Fashion */
            bdData.bodyColsList.Add(new FIFashion(++columnPosition, bdData.address, true, true).colData);

            /* B.15 Pattern */
            bdData.bodyColsList.Add(new FIPattern(++columnPosition, bdData.address, true, true).colData);

            /* B.16 StyleNo */
            bdData.bodyColsList.Add(new FIStyleNo(++columnPosition, bdData.address, true, true).colData);

            /* B.17 DesignNo */
            bdData.bodyColsList.Add(new FIDesignNo(++columnPosition, bdData.address, true, true).colData);

            /* B.18 PartNo */
            bdData.bodyColsList.Add(new FIPartNo(++columnPosition, bdData.address, true, true).colData);

            // With EnableExpiryDate on, the expiry column is 19 and FIDNADisc is 20. With it off,
            // FIDNADisc is 19.
            if (LoginUserFeatures.EnableExpiryDate)
            {
                /* B.18 Expiry Date */
                bdData.bodyColsList.Add(new CYRARELExpiryDate(++columnPosition, bdData.address, true).colData);
            }

            /* B.19 FIDiscPerArticle */
            bdData.bodyColsList.Add(new FIDNADisc(++columnPosition, bdData.address, true, true).colData);

            /* B.S59 PendingVNo */
            bdData.bodyColsList.Add(new FPendingVNo(++columnPosition, bdData.address).colData);

            /* B.60 PendingVNoDate */
            bdData.bodyColsList.Add(new FPendingVNoDate(++columnPosition, bdData.address).colData);

            /*B.61 FPendingRefBillNo */
            bdData.bodyColsList.Add(new FPendingRefBillNo(++columnPosition, bdData.address).colData);

            /* B.62 FPendingRefBillDate */
            bdData.bodyColsList.Add(new FPendingRefBillDate(++columnPosition, bdData.address).colData);

            /* B.63 FIPendingQty */
            bdData.bodyColsList.Add(new FPendingQty(++columnPosition, bdData.address).colData);

            /* B.64 FIPendingBalanceQty */
            bdData.bodyColsList.Add(new FPendingBalanceQty(++columnPosition, bdData.address).colData);

            /* B.20 Unit Id */
            bdData.bodyColsList.Add(new CYRARELUnitId(++columnPosition, bdData.address).colData);

            /* B.21 CF */
            bdData.bodyColsList.Add(new RGFCF(++columnPosition, bdData.address).colData);

            // QtyInBU is added right after the entry quantity. Both stock ledger rules in
            // Functionality read it as their Key and as their OutputQty.
            bdData.bodyColsList.Add(new FENLATROQty(++columnPosition, bdData.address).colData);
            bdData.bodyColsList.Add(new CYRARELQtyInBU(++columnPosition, bdData.address).colData);

            /*B.24 FIActualQty*/
            bdData.bodyColsList.Add(new CYRARELBarcodesAdd(++columnPosition, bdData.address,true).colData);


            /* B.22 FIRateInBU */
            bdData.bodyColsList.Add(new FENLATRORateInBU(++columnPosition, bdData.address).colData);


            /* B.21 FIRate */
            bdData.bodyColsList.Add(new FENLATRORate(++columnPosition, bdData.address).colData);

            /* B.278 FIGross */
            bdData.bodyColsList.Add(new CYRARELGross(++columnPosition, bdData.address).colData);

            /* B.305 FIMRP */
            bdData.bodyColsList.Add(new RGFFIMRP(++columnPosition, bdData.address).colData);

            /* B.24 FIMRPamount */
            bdData.bodyColsList.Add(new FIMRPAmount(++columnPosition, bdData.address).colData);

            /* B.57 FIExcessDisc*/
            if (LoginUserOptions.AllowExcessDiscRateThenProductDiscRateByOTPValidation)
            {
                // Added only when the OTP-validated excess discount option is on. When present, it
                // sits directly before the discount rate column and pushes every later body column
                // back by one.
                bdData.bodyColsList.Add(new CYRARELExcessDisc(++columnPosition, bdData.address).colData);
            }

            /* B.37 FIDiscRate */
            bdData.bodyColsList.Add(new FENLATRODiscRate(++columnPosition, bdData.address).colData);

            /* B.38 FIDisc */
            bdData.bodyColsList.Add(new FENLATRODisc(++columnPosition, bdData.address).colData);

            /* B.42 FIAddlDiscRate */
            bdData.bodyColsList.Add(new FENLATROAddlDiscRate(++columnPosition, bdData.address).colData);

            /* B.43 FIAddlDisc */
            bdData.bodyColsList.Add(new FENLATROAddlDisc(++columnPosition, bdData.address).colData);

            /* B.44 FISplDiscRate */
            bdData.bodyColsList.Add(new CYRARELSplDiscRate(++columnPosition, bdData.address,false).colData);

            /* B.45 FISplDisc */
            bdData.bodyColsList.Add(new CYRARELSplDisc(++columnPosition, bdData.address, false).colData);


            /* B.279 FIGMD */
            bdData.bodyColsList.Add(new RGFGMD(++columnPosition, bdData.address).colData);

            /* B.50 FIAV */
            bdData.bodyColsList.Add(new RGFFIAV(++columnPosition, bdData.address).colData);

            /* B.50 FIWPrate */
            bdData.bodyColsList.Add(new CYRARELWinPRate(++columnPosition, bdData.address, true, true).colData);

            /* B.51 FIPcost */
            bdData.bodyColsList.Add(new RGFPCost(++columnPosition, bdData.address, true, true).colData);

            /* B.52 FIRSP */
            bdData.bodyColsList.Add(new RGFRSP(++columnPosition, bdData.address, true, true).colData);

            // WSP, OSP and the token pair each depend on their own feature flag. Together they can
            // move the GST columns by 0 to 4 positions.
            if (LoginUserFeatures.EnableWSP)
            {
                /*  B.244 WSP */
                bdData.bodyColsList.Add(new RGFWSP(++columnPosition, bdData.address, true).colData);
            }

            if (LoginUserFeatures.EnableOSP)
            {
                /*  B.57 OSP */
                bdData.bodyColsList.Add(new RGFOSP(++columnPosition, bdData.address, true).colData);
            }

            if (LoginUserFeatures.EnableToken)
            {
                /*  B.57 TokenRate */
                bdData.bodyColsList.Add(new CYRARELTokenRate(++columnPosition, bdData.address, true).colData);
                // The token amount is added with the token rate under the same flag, so the two
                // are either both present or both absent.
                bdData.bodyColsList.Add(new CYRARELTokenAmt(++columnPosition, bdData.address, true).colData);
            }

            /* B.52 FICGST% */
            bdData.bodyColsList.Add(new RGFFICGSTRate(++columnPosition, bdData.address).colData);

            /* B.53 FICGSTAmt */
            bdData.bodyColsList.Add(new RGFCGST(++columnPosition, bdData.address).colData);

            /* B.54 FISGST% */
            bdData.bodyColsList.Add(new RGFFISGSTRate(++columnPosition, bdData.address).colData);

            bdData.bodyColsList.Add(new RGFSGST(++columnPosition, bdData.address).colData);

            /* B.57 FIIGST% */
            bdData.bodyColsList.Add(new RGFFIIGSTRate(++columnPosition, bdData.address).colData);

            /* B.273 FIIGST */
            bdData.bodyColsList.Add(new RGFIGST(++columnPosition, bdData.address).colData);

            /* B.58 FINet */
            bdData.bodyColsList.Add(new CYRARELNet(++columnPosition, bdData.address).colData);

            /* B.1 FIBarcodes */
            bdData.bodyColsList.Add(new FENLATROBarcodes(++columnPosition, bdData.address).colData);


            /* B.9 FISalesManId */
            bdData.bodyColsList.Add(new FENLATROSalesManId(++columnPosition, bdData.address, false).colData);

            /* B.25 BStorageBin */
            bdData.bodyColsList.Add(new RGFBStorageBin(++columnPosition, bdData.address, FDataTypes.Combo.ToString(), false).colData);

            /* B.58 LinkedVoucherNo */
            bdData.bodyColsList.Add(new CYRARELLinkedVoucherNo(++columnPosition, bdData.address).colData);

            /* B.59 LinkedRNo */
            bdData.bodyColsList.Add(new CYRARELLinkedRNo(++columnPosition, bdData.address).colData);

            /* B.60 LinkedQty */
            bdData.bodyColsList.Add(new CYRARELLinkedQty(++columnPosition, bdData.address).colData);

            /*BarcodeDetails */
            if (siAginstDLmenuItemId > 0)
            {
                // Added only when siAginstDLmenuItemId is above 0. Since 0 means a plain invoice,
                // the plain form never gets this column.
                bdData.bodyColsList.Add(new FBarcodeDetails(++columnPosition, bdData.address).colData);
            }

            /* B.72 FINarration */
            bdData.bodyColsList.Add(new FENLATRONarration(++columnPosition, bdData.address).colData);

            if (_zraHelp.IntegrationTypeValidation())
            {
                // The helper receives the body column list as it stands at this point, and its
                // result is appended to that same list.
                bdData.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bdData.address, bdData.bodyColsList));//Calling ZRAHelp
            }

            // ExQty is built locally by GetExQty and appended last, at the next value of the body
            // counter.
            bdData.bodyColsList.Add(GetExQty(++columnPosition, bdData.address));

            // After this call, BfdList holds at least one entry, which is what lets the item-level
            // block in Functionality run.
            configData.BfdList.Add(bdData);

            #endregion BODY

            // Returns the same object it was given, now extended, so the caller's reference and
            // the return value point to the same data.
            return configData;
        }
        /// <summary>
        /// Builds the column metadata directly instead of through a field class. The result is a
        /// hidden, read-only decimal column named after CYRARELExEnums.ExQty, at the given position
        /// and address.
        /// </summary>
        private TransColumnPropertiesData GetExQty(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = CYRARELExEnums.ExQty.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                Caption = "Ex Qty",
                IsReadOnly = true,
                IsHidden = true
            };
        }
        #endregion GetSystemDefinedColumns

        #region Functionality
        /// <summary>
        /// Used to describe RGFSI Functionality
        /// </summary>
        /// <param name="configData">configData</param>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            // Entries are added in a fixed order: the header-level entry first, then the
            // item-level entry. Either one is left out when its source list is empty.
            var screenLevelFunctionalityList = new List<ScreenLevelFunctionalityData>();

            #region GridLevel

            // HfdList is filled by GetSystemDefinedColumns. With no group, there is no HfdList[0]
            // address for the header postings, so the whole block is skipped.
            if (configData.HfdList.Count() > 0)
            {
                // One entry carries all header-level pendings and ledger postings, under the
                // address of the first header group.
                ScreenLevelFunctionalityData slObj = new ScreenLevelFunctionalityData(0);

                // A customer balance pending of type YouWillGet is raised when the balance is above
                // 0.
                TransPendingsData transPendingsData = new TransPendingsData(0);
                transPendingsData.PendingBranch = FCols.BranchId.ToString();
                transPendingsData.PendingBase = FCols.AccountId.ToString();
                transPendingsData.Key = FCols.Balance.ToString();
                transPendingsData.Condition = FConditions.Above.ToString();
                transPendingsData.ConditionValue = "0";
                transPendingsData.PendingValue = FCols.Balance.ToString();
                transPendingsData.PendingType = Convert.ToInt32(PendingType.YouWillGet);
                slObj.address = configData.HfdList[0].address;
                slObj._screenLevelPendingsList.Add(transPendingsData);

                // A second YouWillGet pending, tested on IsFinance instead of Balance. When
                // IsFinance is above 0, the same Balance is recorded with the Financier column as
                // base and the customer account column as PendingToBranch.
                TransPendingsData transPendingsDataBranch = new TransPendingsData(0);
                transPendingsDataBranch.PendingBranch = FCols.BranchId.ToString();
                transPendingsDataBranch.PendingBase = FCols.Financier.ToString();
                transPendingsDataBranch.PendingToBranch = FCols.AccountId.ToString();
                transPendingsDataBranch.Key = CYRARELColNames.IsFinance.ToString();
                transPendingsDataBranch.Condition = FConditions.Above.ToString();
                transPendingsDataBranch.ConditionValue = "0";
                transPendingsDataBranch.PendingValue = FCols.Balance.ToString();
                transPendingsDataBranch.PendingType = Convert.ToInt32(PendingType.YouWillGet);
                slObj._screenLevelPendingsList.Add(transPendingsDataBranch);

                // The same balance is raised as YouWillGive when it equals 0; the builder writes no
                // pending of value 0, so this entry posts nothing.
                TransPendingsData transPendingsData2 = new TransPendingsData(0);
                transPendingsData2.PendingBranch = FCols.BranchId.ToString();
                transPendingsData2.PendingBase = FCols.AccountId.ToString();
                transPendingsData2.Key = FCols.Balance.ToString();
                transPendingsData2.Condition = FConditions.Equal.ToString();
                transPendingsData2.ConditionValue = "0";
                transPendingsData2.PendingValue = FCols.Balance.ToString();
                transPendingsData2.PendingType = Convert.ToInt32(PendingType.YouWillGive);
                slObj.address = configData.HfdList[0].address;
                slObj._screenLevelPendingsList.Add(transPendingsData2);

                // From here on come the ledger postings. Each one names columns, not amounts, and
                // every posting uses AccountId as its account and has a Key naming the same column
                // as its Credit or Debit. Cash, card, the four UPI amounts, the financed balance,
                // the bill discount and the redeem value are credits. The refund, net value, AV
                // and the three GST amounts are debits.
                FTransLedgerData ldObj1 = new FTransLedgerData(0);
                ldObj1.Key = CYRARELColNames.CashAmt.ToString();
                ldObj1.Date = FCols.FDate.ToString();
                ldObj1.BranchId = FCols.BranchId.ToString();
                ldObj1.AccountId = FCols.AccountId.ToString();
                ldObj1.ContraAccountId = CYRARELColNames.CashAccId.ToString();
                // In the receipt postings, PryContraAccId repeats ContraAccountId. The net value,
                // bill discount, redeem and tax postings below use FCols.ContraAccountId as
                // PryContraAccId instead.
                ldObj1.PryContraAccId = CYRARELColNames.CashAccId.ToString();
                ldObj1.Credit = CYRARELColNames.CashAmt.ToString();
                // Each posting in this block has its own LedgerTabIds value; none of the up to
                // fifteen postings repeats a TabId.
                ldObj1.TabId = LedgerTabIds.Payments.ToString();
                slObj._screenLevelLedgerList.Add(ldObj1);

                FTransLedgerData ldObj2 = new FTransLedgerData(0);
                ldObj2.Key = CYRARELColNames.CardAmt.ToString();
                ldObj2.Date = FCols.FDate.ToString();
                ldObj2.BranchId = FCols.BranchId.ToString();
                ldObj2.AccountId = FCols.AccountId.ToString();
                ldObj2.ContraAccountId = CYRARELColNames.CardAccId.ToString();
                ldObj2.PryContraAccId = CYRARELColNames.CardAccId.ToString();
                ldObj2.Credit = CYRARELColNames.CardAmt.ToString();
                ldObj2.TabId = LedgerTabIds.POSChequePayments.ToString();
                slObj._screenLevelLedgerList.Add(ldObj2);

                FTransLedgerData ldObj12 = new FTransLedgerData(0);
                ldObj12.Key = CYRARELColNames.UPI.ToString();
                ldObj12.Date = FCols.FDate.ToString();
                ldObj12.BranchId = FCols.BranchId.ToString();
                ldObj12.AccountId = FCols.AccountId.ToString();
                ldObj12.ContraAccountId = CYRARELColNames.UPIAccId.ToString();
                ldObj12.PryContraAccId = CYRARELColNames.UPIAccId.ToString();
                ldObj12.Credit = CYRARELColNames.UPI.ToString();
                ldObj12.TabId = LedgerTabIds.CustomerAdvanceRefunds.ToString();
                slObj._screenLevelLedgerList.Add(ldObj12);

                FTransLedgerData ldObj13 = new FTransLedgerData(0);
                // The UPI2 to UPI4 postings use FCols names, while cash, card and the first UPI
                // use CYRARELColNames. Each name has to match the column the field classes write.
                ldObj13.Key = FCols.UPI2.ToString();
                ldObj13.Date = FCols.FDate.ToString();
                ldObj13.BranchId = FCols.BranchId.ToString();
                ldObj13.AccountId = FCols.AccountId.ToString();
                ldObj13.ContraAccountId = FCols.UPIAccId2.ToString();
                ldObj13.PryContraAccId = FCols.UPIAccId2.ToString();
                ldObj13.Credit = FCols.UPI2.ToString();
                ldObj13.TabId = LedgerTabIds.BankEntryDetails.ToString();
                slObj._screenLevelLedgerList.Add(ldObj13);

                FTransLedgerData ldObj14 = new FTransLedgerData(0);
                ldObj14.Key = FCols.UPI3.ToString();
                ldObj14.Date = FCols.FDate.ToString();
                ldObj14.BranchId = FCols.BranchId.ToString();
                ldObj14.AccountId = FCols.AccountId.ToString();
                ldObj14.ContraAccountId = FCols.UPIAccId3.ToString();
                ldObj14.PryContraAccId = FCols.UPIAccId3.ToString();
                ldObj14.Credit = FCols.UPI3.ToString();
                ldObj14.TabId = LedgerTabIds.POSGiftVouchers.ToString();
                slObj._screenLevelLedgerList.Add(ldObj14);

                FTransLedgerData ldObj15 = new FTransLedgerData(0);
                ldObj15.Key = FCols.UPI4.ToString();
                ldObj15.Date = FCols.FDate.ToString();
                ldObj15.BranchId = FCols.BranchId.ToString();
                ldObj15.AccountId = FCols.AccountId.ToString();
                ldObj15.ContraAccountId = FCols.UPIAccountId.ToString();
                ldObj15.PryContraAccId = FCols.UPIAccountId.ToString();
                ldObj15.Credit = FCols.UPI4.ToString();
                ldObj15.TabId = LedgerTabIds.POSCreditVouchers.ToString();
                slObj._screenLevelLedgerList.Add(ldObj15);

                FTransLedgerData ldObj16 = new FTransLedgerData(0);
                ldObj16.Key = CYRARELColNames.Refund.ToString();
                ldObj16.Date = FCols.FDate.ToString();
                ldObj16.BranchId = FCols.BranchId.ToString();
                ldObj16.AccountId = FCols.AccountId.ToString();
                ldObj16.ContraAccountId = CYRARELColNames.CashAccId.ToString();
                ldObj16.PryContraAccId = CYRARELColNames.CashAccId.ToString();
                // The refund is the only receipt-side posting made as a debit, and it uses the
                // same cash account column that cash received is credited against.
                ldObj16.Debit = CYRARELColNames.Refund.ToString();
                ldObj16.TabId = LedgerTabIds.POSRefundPayments.ToString();
                slObj._screenLevelLedgerList.Add(ldObj16);

                // On a financed invoice (Is Finance ticked) the balance is credited to the customer
                // against the financier chosen in the header.
                FTransLedgerData ldObj26 = new FTransLedgerData(0);
                ldObj26.Key = FCols.Balance.ToString();
                ldObj26.KeyValidate = CYRARELColNames.IsFinance.ToString();
                ldObj26.Date = FCols.FDate.ToString();
                ldObj26.BranchId = FCols.BranchId.ToString();
                ldObj26.AccountId = FCols.AccountId.ToString();
                // Both the contra and the primary contra are the Financier column, the same column
                // the financier pending uses as its base.
                ldObj26.ContraAccountId = FCols.Financier.ToString();
                ldObj26.PryContraAccId = FCols.Financier.ToString();
                ldObj26.Credit = FCols.Balance.ToString();
                ldObj26.TabId = LedgerTabIds.FinancierPayments.ToString();
                slObj._screenLevelLedgerList.Add(ldObj26);

                FTransLedgerData lgObj1 = new FTransLedgerData(0);
                lgObj1.Key = FCols.FSNetValue.ToString();
                lgObj1.Date = FCols.FDate.ToString();
                lgObj1.BranchId = FCols.BranchId.ToString();
                lgObj1.AccountId = FCols.AccountId.ToString();
                lgObj1.ContraAccountId = FCols.FTCAccId.ToString();
                // The net value is debited with FTCAccId as contra, while the primary contra is
                // the header's contra account column.
                lgObj1.PryContraAccId = FCols.ContraAccountId.ToString();
                lgObj1.Debit = FCols.FSNetValue.ToString();
                lgObj1.TabId = LedgerTabIds.Header.ToString();
                slObj._screenLevelLedgerList.Add(lgObj1);

                FTransLedgerData lgObj12 = new FTransLedgerData(0);
                lgObj12.Key = CYRARELColNames.BillDisc.ToString();
                lgObj12.Date = FCols.FDate.ToString();
                lgObj12.BranchId = FCols.BranchId.ToString();
                lgObj12.AccountId = FCols.AccountId.ToString();
                // The contra is BillDiscAccId. The bill discount account and amount fields are
                // added without any option check, so this posting has no flag either.
                lgObj12.ContraAccountId = CYRARELColNames.BillDiscAccId.ToString();
                lgObj12.PryContraAccId = FCols.ContraAccountId.ToString();
                lgObj12.Credit = CYRARELColNames.BillDisc.ToString();
                lgObj12.TabId = LedgerTabIds.BillDiscAccount.ToString();
                slObj._screenLevelLedgerList.Add(lgObj12);

                // The redeem posting exists only with loyalty points on, the same option that adds
                // the redeem value field in the Collection group. Its contra is AccountId4.
                if (LoginUserOptions.EnableLoyalityPoints)
                {
                    FTransLedgerData lgObj13 = new FTransLedgerData(0);
                    lgObj13.Key = FCols.RedeemValue.ToString();
                    lgObj13.Date = FCols.FDate.ToString();
                    lgObj13.BranchId = FCols.BranchId.ToString();
                    lgObj13.AccountId = FCols.AccountId.ToString();
                    lgObj13.ContraAccountId = FCols.AccountId4.ToString();
                    lgObj13.PryContraAccId = FCols.ContraAccountId.ToString();
                    lgObj13.Credit = FCols.RedeemValue.ToString();
                    lgObj13.TabId = LedgerTabIds.LoyalityAccount.ToString();
                    slObj._screenLevelLedgerList.Add(lgObj13);
                }

                FTransLedgerData lgObjAV = new FTransLedgerData(0);
                lgObjAV.Key = FCols.AV.ToString();
                lgObjAV.Date = FCols.FDate.ToString();
                lgObjAV.BranchId = FCols.BranchId.ToString();
                lgObjAV.AccountId = FCols.AccountId.ToString();
                // AV uses the header contra account column as both contra and primary contra. The
                // tax postings below differ: their contra is their own tax account column.
                lgObjAV.ContraAccountId = FCols.ContraAccountId.ToString();
                lgObjAV.PryContraAccId = FCols.ContraAccountId.ToString();
                lgObjAV.Debit = FCols.AV.ToString();
                lgObjAV.TabId = LedgerTabIds.SalesAccount.ToString();
                slObj._screenLevelLedgerList.Add(lgObjAV);

                // The three GST postings share one shape: each debits its tax amount column
                // against the matching IN_ACCOUNT column, with FCols.ContraAccountId as primary
                // contra.
                FTransLedgerData lgObj2 = new FTransLedgerData(0);
                lgObj2.Key = FCols.CGST.ToString();
                lgObj2.Date = FCols.FDate.ToString();
                lgObj2.BranchId = FCols.BranchId.ToString();
                lgObj2.AccountId = FCols.AccountId.ToString();
                lgObj2.ContraAccountId = FCols.CGST_IN_ACCOUNT.ToString();
                lgObj2.PryContraAccId = FCols.ContraAccountId.ToString();
                lgObj2.Debit = FCols.CGST.ToString();
                lgObj2.TabId = LedgerTabIds.CGST.ToString();
                slObj._screenLevelLedgerList.Add(lgObj2);

                FTransLedgerData lgObj3 = new FTransLedgerData(0);
                lgObj3.Key = FCols.SGST.ToString();
                lgObj3.Date = FCols.FDate.ToString();
                lgObj3.BranchId = FCols.BranchId.ToString();
                lgObj3.AccountId = FCols.AccountId.ToString();
                lgObj3.ContraAccountId = FCols.SGST_IN_ACCOUNT.ToString();
                lgObj3.PryContraAccId = FCols.ContraAccountId.ToString();
                lgObj3.Debit = FCols.SGST.ToString();
                lgObj3.TabId = LedgerTabIds.SGST.ToString();
                slObj._screenLevelLedgerList.Add(lgObj3);

                FTransLedgerData lgObj4 = new FTransLedgerData(0);
                lgObj4.Key = FCols.IGST.ToString();
                lgObj4.Date = FCols.FDate.ToString();
                lgObj4.BranchId = FCols.BranchId.ToString();
                lgObj4.AccountId = FCols.AccountId.ToString();
                lgObj4.ContraAccountId = FCols.IGST_IN_ACCOUNT.ToString();
                lgObj4.PryContraAccId = FCols.ContraAccountId.ToString();
                lgObj4.Debit = FCols.IGST.ToString();
                lgObj4.TabId = LedgerTabIds.IGST.ToString();
                slObj._screenLevelLedgerList.Add(lgObj4);

                // Added to the result only after all pendings and postings have been attached.
                screenLevelFunctionalityList.Add(slObj);
            }

            #endregion HeaderLevel

            #region ItemLevel

            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData slObj = new ScreenLevelFunctionalityData(0);
                // The address is the fixed B1 body address, not read from BfdList; the count check
                // above only decides whether this block runs.
                slObj.address = FTabs.B1.ToString();

                // Exactly one branch runs for any instance, because siAginstDLmenuItemId holds
                // only 0 or the delivery-note id. With any other value, slObj would never reach
                // the result.
                if (siAginstDLmenuItemId == 0)
                {
                    FTransStockLedgerData sldata = new FTransStockLedgerData(0);
                    sldata.ConditionName = FCols.FPendingType.ToString();
                    sldata.Condition = FConditions.NotEquals.ToString();
                    // Rows whose FPendingType differs from the DeliveryNote pending type post to
                    // stock. The condition value is that enum's int value written as a string.
                    sldata.ConditionValue = Convert.ToInt32(PendingType.DeliveryNote).ToString();

                    TransConfigHelper transConfigHelper = default(TransConfigHelper);
                    // default(TransConfigHelper) supplies the instance for the call. The barcode
                    // type comes from the menu item data kept by the constructor, so it can differ
                    // between menu items that share the plain form.
                    sldata.TransBarcodeType = transConfigHelper.GetCYRARELTransBarcodeTypes(_fmData);

                    sldata.BinId = CYRARELColNames.BBinId.ToString();
                    sldata.BinIdTabName = FTabs.B1.ToString();
                    sldata.BarcodeList = FCols.Barcodes.ToString();
                    sldata.Key = CYRARELColNames.QtyInBU.ToString();
                    sldata.BarcodeId = FCols.ProductId.ToString();
                    sldata.BarcodeIdTabName = FTabs.B1.ToString();
                    sldata.OutputQty = CYRARELColNames.QtyInBU.ToString();
                    sldata.OutputQtyTabName = FTabs.B1.ToString();
                    // Both forms use the FinishedProducts stock tab and the same Key, OutputQty,
                    // BarcodeList, BarcodeId and Rate columns. They differ only in the condition,
                    // the barcode type and the bin column.
                    sldata.TabId = StockLedgerTabIds.FinishedProducts.ToString();
                    sldata.Rate = FCols.Rate.ToString();
                    sldata.RateTabName = FTabs.B1.ToString();

                    slObj.address = FTabs.B1.ToString();

                    slObj._screenLevelStockLedgerList.Add(sldata);

                    // slObj is added to the result before the item pending below is attached. The
                    // pending still reaches the caller through slObj's own pending list.
                    screenLevelFunctionalityList.Add(slObj);

                    // Item pending: for each row whose WOI value is above 0, the row's Qty is
                    // recorded as an ItemPendingTransaction for that barcode. BranchId serves as
                    // both the pending branch and the base.
                    var pendingTransData = new TransPendingsData(0);
                    pendingTransData.PendingBranch = FCols.BranchId.ToString();
                    pendingTransData.PendingBase = FCols.BranchId.ToString();
                    pendingTransData.PendingItem = FCols.FBarcodeId.ToString();
                    pendingTransData.Key = CYRARELColNames.WOI.ToString();
                    pendingTransData.PendingValue = FCols.Qty.ToString();
                    pendingTransData.Condition = FConditions.Above.ToString();
                    pendingTransData.ConditionValue = "0";
                    pendingTransData.PendingType = Convert.ToInt32(PendingType.ItemPendingTransaction);

                    slObj._screenLevelPendingsList.Add(pendingTransData);
                }
                else if (siAginstDLmenuItemId == Convert.ToInt32(MenuItemId.CYRARELSaleInvoiceAginstDL))
                {
                    // Against delivery notes: the barcode type is fixed to "Sale", the bin comes
                    // from the header's BinId instead of the grid's bin column, and the condition tests
                    // QtyInBU against 0.
                    var sldata = new FTransStockLedgerData(0)
                    {
                        ConditionName = CYRARELColNames.QtyInBU.ToString(),
                        Condition = FConditions.Equal.ToString(),
                        ConditionValue = "0",
                        TransBarcodeType = "Sale",
                        BinId = CYRARELColNames.BinId.ToString(),
                        BarcodeList = FCols.Barcodes.ToString(),
                        Key = CYRARELColNames.QtyInBU.ToString(),
                        BarcodeId = FCols.ProductId.ToString(),
                        BarcodeIdTabName = FTabs.B1.ToString(),
                        OutputQty = CYRARELColNames.QtyInBU.ToString(),
                        OutputQtyTabName = FTabs.B1.ToString(),
                        TabId = StockLedgerTabIds.FinishedProducts.ToString(),
                        Rate = FCols.Rate.ToString(),
                        RateTabName = FTabs.B1.ToString()
                    };


                    slObj.address = FTabs.B1.ToString();
                    slObj._screenLevelStockLedgerList.Add(sldata);

                    // This form adds no item pending; only the stock ledger rule is attached.
                    screenLevelFunctionalityList.Add(slObj);
                }




            }



            #endregion ItemLevel

            // Holds zero, one or two entries: a header-level entry when HfdList has a group, and
            // an item-level entry when BfdList has one.
            return screenLevelFunctionalityList;
        }
        #endregion Functionality
    }
}
