/*
 * Builds the layout and behaviour settings for a receipt-style transaction screen that has a
 * transfer variant. The constructor captures the context-menu owner and menu data, and records
 * whether the transfer variant applies. GetSystemDefinedColumns fills the passed
 * FTransFeaturesData with grid sizes, four header-side groups (header, summary, product entry,
 * footer) and one Products body grid, and returns that same object. Functionality must be called
 * after that: it looks up the body by its B1 address in configData.BfdList and attaches a pending
 * rule and a stock-ledger rule to it. If no such body is found, it returns an empty list.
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

namespace WelroLor.Transactions
{
    /// <summary>
    /// Keeps per-screen state set once in the constructor and read by both builder methods; nothing
    /// here resets it between calls.
    /// </summary>
    public class RGFMRDesign
    {
        /// <summary>
        /// Comes from an `as` cast of the constructor's obj, so it is null when obj does not
        /// implement IFContextMenu; it is handed to every body context-menu item.
        /// </summary>
        private IFContextMenu _icontextMenu;
        /// <summary>
        /// Only Functionality reads this, to fetch the barcode types for the stock-ledger rule.
        /// </summary>
        private LandevelMenuItemData _fmData;
        /// <summary>
        /// Both GetSystemDefinedColumns branches that add integration columns, one in the header
        /// and one in the body, ask this helper first through IntegrationTypeValidation.
        /// </summary>
        private ZRAHelper _zraHelp;
        /// <summary>
        /// Non-zero only for the transfer variant. It adds agent, transporter, hamali, vehicle and
        /// driver header columns, the thirteen lot and LR summary columns, and stock valuation
        /// postings in Functionality.
        /// </summary>
        private int lRMRNmenuItemId;
        /// <summary>
        /// Works out whether this screen is the transfer variant. A base menu item that matches
        /// CYRARELTransferMR wins and returns early; otherwise the menu item itself is checked.
        /// lRMRNmenuItemId stays 0 for a plain receipt, and every transfer-only branch below tests
        /// it with &gt; 0.
        /// </summary>
        public RGFMRDesign(object obj, LandevelMenuItemData fmData)
        {
            // Both casts use `as`, so a wrong type yields null instead of throwing; obj may
            // satisfy one, both or neither.
            LandevelBaseTrans transaction = obj as LandevelBaseTrans;
            _icontextMenu = obj as IFContextMenu;
            if (transaction != null)
            {
                // When obj is not a LandevelBaseTrans, an empty menu-item data object is used, so
                // later lookups such as the barcode types in Functionality run against defaults
                // rather than the fmData argument.
                _fmData = transaction.FMData;
            }
            else
            {
                _fmData = new LandevelMenuItemData();
            }
            // Reset explicitly so that a screen matching neither check below ends up as a plain
            // receipt.
            lRMRNmenuItemId = 0;
            if (fmData.BaseMenuItemId > 0)
            {
                // 8276---CYRAREL_Retail_Transfer
                if (fmData.BaseMenuItemId.Equals(Convert.ToInt32(MenuItemId.CYRARELTransferMR)))
                {
                    lRMRNmenuItemId = Convert.ToInt32(MenuItemId.CYRARELTransferMR);
                    return;
                }
            }
            // 8276---CYRAREL_Retail_Transfer
            if (fmData.MenuItemId.Equals(Convert.ToInt32(MenuItemId.CYRARELTransferMR)))
            {
                lRMRNmenuItemId = Convert.ToInt32(MenuItemId.CYRARELTransferMR);
            }
        }
        /// <summary>
        /// Mutates and returns the caller's configData. The menuItemId argument only picks
        /// DefaultVS, while every transfer-only column depends on lRMRNmenuItemId set in the
        /// constructor, so the two are decided independently.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, int menuItemId)
        {
            // Set first as the default and replaced with "TMR" only when menuItemId equals the
            // transfer menu id.
            configData.DefaultVS = "MR";
            if (menuItemId.Equals(Convert.ToInt32(MenuItemId.CYRARELTransferMR)))
            {
                configData.DefaultVS = "TMR";
            }
            // Three row entries (0 to 2) and two column entries (0 and 1). The groups below refer
            // to these indices: header row 0 column 0, summary column 1, product entry row 1 with
            // ColSpan 2, and body RowDefinitions 2 with ColSpan 2.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });

            // A column lands in this group only by carrying header.address, the FTabs.Header
            // string; the group itself is registered in HfdList after all columns are built.
            var header = new HFD(0)
            {
                GBName = "Header",
                RowDefinitions = 0,
                ColumnDefinitions = 0,
                address = FTabs.Header.ToString()
            };

            #region Header

            // j is shared by the header, summary, product entry and footer groups, so every
            // HeaderColsList entry gets a distinct number in insertion order. For example, with
            // integration off, Date=1, Time=2, Branch=3 and Location=4. Each conditional column
            // shifts every later number by one.
            int j = 0;
            configData.HeaderColsList.Add(new FIDate(++j, header.address).colData);
            configData.HeaderColsList.Add(new FITime(++j, header.address).colData);

            //19 ----Date
            configData.HeaderColsList.Add(new FIBranch(++j, header.address).colData);
            //21 ----Branch
            if (_zraHelp.IntegrationTypeValidation())
            {
                // j is passed by value and no ++j runs here, so the next column (Location) still
                // takes j+1 whatever number of columns this call returns.
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(header.address, j));
            }
            //23~432-------ExchangeRateMulticurrency Editable
            configData.HeaderColsList.Add(new CYRARELLocation(++j, header.address).colData);
            //23 ----Location
            //---------------------Header
            configData.HeaderColsList.Add(new CYRARELStorageBin(++j, header.address).colData);
            //25 ----StorageBin
          
            configData.HeaderColsList.Add(new FIAccount(++j, header.address, true, Convert.ToInt32(MstTypeGroups.Supplier)).colData);
            //26 ----Account
            configData.HeaderColsList.Add(new FI_PartyAdd1(++j, header.address).colData);
            //27 ----FI_PartyAdd1
            configData.HeaderColsList.Add(new FI_PartyAdd2(++j, header.address).colData);
            //28 ----FI_PartyAdd2
            configData.HeaderColsList.Add(new FI_PartyMobile(++j, header.address).colData);
            //29 ----FI_PartyMobile
            configData.HeaderColsList.Add(new FI_PartyEmail(++j, header.address).colData);
            //30 ----FI_PartyEmail
            configData.HeaderColsList.Add(new FI_PartyGST(++j, header.address).colData);
            //31 ----FI_PartyGST
            configData.HeaderColsList.Add(new FIContraAccount(++j, header.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups.StockInHand)).colData);
            //32 ----ContraAccount
            configData.HeaderColsList.Add(new FICGSTInAccount(++j, header.address).colData);
            //33 ----CGSTInAccount
            configData.HeaderColsList.Add(new FISGSTInAccount(++j, header.address).colData);
            //34 ----SGSTInAccount
            configData.HeaderColsList.Add(new FIIGSTInAccount(++j, header.address).colData);
            //35 ----IGSTInAccount
            configData.HeaderColsList.Add(new FIRoundoffAccount(++j, header.address).colData);
            //36 ----RoundoffAccount
            if (LoginUserFeatures.EnableAgentAndTransporter || lRMRNmenuItemId > 0)
            {
                // Agent and transporter appear when the login feature is on or the screen is the
                // transfer variant. Hamali, vehicle and driver appear only for the transfer
                // variant. On a non-transfer screen with the feature off, TaxClass directly
                // follows RoundoffAccount, while on a transfer screen it comes five numbers later.
                configData.HeaderColsList.Add(new CYRARELTransAgent(++j, header.address, true).colData);
                configData.HeaderColsList.Add(new CYRARELTransporter(++j, header.address, true).colData);
                if(lRMRNmenuItemId > 0)
                {
                    configData.HeaderColsList.Add(new CYRARELHamali(++j, header.address).colData);
                    configData.HeaderColsList.Add(new CYRARELVehicleNo(++j, header.address).colData);
                    configData.HeaderColsList.Add(new CYRARELDriver(++j, header.address).colData);
                }
            }
            // From here to Remarks the header columns are unconditional, so their relative order
            // is fixed and only their numbers move with the optional columns above.
            configData.HeaderColsList.Add(new FITaxClass(++j, header.address).colData);
            //39 ----TaxClassId
            configData.HeaderColsList.Add(new CYRARELPriceList(++j, header.address).colData);
            //42 ----PriceListId
           
            configData.HeaderColsList.Add(new FIDiscPercentage(++j, header.address).colData);
            //51 ----DiscPercentage
            configData.HeaderColsList.Add(new FIDiscPersFill(++j, header.address).colData);
            //52 ----DiscPersFill
            configData.HeaderColsList.Add(new FIDiscAmount(++j, header.address).colData);
            //53 ----DiscAmount
            configData.HeaderColsList.Add(new FIDiscAmountFill(++j, header.address).colData);
            //54 ----DiscAmountFill
            configData.HeaderColsList.Add(new FIAddlDiscPercentage(++j, header.address).colData);
            //55 ----AddlDiscPercentage
            configData.HeaderColsList.Add(new FIAddlDiscPersFill(++j, header.address).colData);
            //56 ----AddlDiscPersFill
            configData.HeaderColsList.Add(new FIAddlDiscAmount(++j, header.address).colData);
            //57 ----AddlDiscAmount
            configData.HeaderColsList.Add(new FIAddlDiscAmountFill(++j, header.address).colData);
            //58 ----AddlDiscAmountFill
            configData.HeaderColsList.Add(new FIRSPMargin(++j, header.address).colData);
            //59 ----RSPMargin
            configData.HeaderColsList.Add(new FIRSPMarginFill(++j, header.address).colData);
            //60 ----RSPMarginFill
            configData.HeaderColsList.Add(new FIRSPDiscPercentage(++j, header.address).colData);
            //RateDiscPercentage
            configData.HeaderColsList.Add(new FIRSPDiscRateFill(++j, header.address).colData);
            //62 ----RSPDiscRateFill
            configData.HeaderColsList.Add(new CYRARELBarcodePolicy(++j, header.address).colData);
            //64 ----BarcodePolicy
            configData.HeaderColsList.Add(new FIVoucherType(++j, header.address).colData);
            //66 ----VoucherType
            configData.HeaderColsList.Add(new FIExecutive(++j, header.address).colData);
            //67 ----Executive
            configData.HeaderColsList.Add(new FIRefBillNo(++j, header.address).colData);
            //68 ----RefBillNo
            configData.HeaderColsList.Add(new FIRefBillDate(++j, header.address).colData);
            //69 ----RefBillDate
            configData.HeaderColsList.Add(new FCopyVNo(++j, header.address).colData);
            //70 ----CopyVNo
            configData.HeaderColsList.Add(new FCopyVNoFill(++j, header.address).colData);
            //71 ----CopyVNoFill
            configData.HeaderColsList.Add(new FIRemarks(++j, header.address).colData);
            //72 ----Remarks
            #endregion

            var summary = new HFD(0)
            {
                RowDefinitions = 0,
                ColumnDefinitions = 1,
                GBName = "Summary",
                address = FTabs.H2.ToString()
            };
            #region Summary
            // Thirteen transfer-only summary columns, placed before the charges columns, so on a
            // transfer screen every later summary, product entry and footer number is thirteen
            // higher.
            if (lRMRNmenuItemId > 0)
            {
                configData.HeaderColsList.Add(new RGFPVWITransId(++j, summary.address).colData);
                configData.HeaderColsList.Add(new RGFLRTransId(++j, summary.address).colData);
                configData.HeaderColsList.Add(new RGFLRATransId(++j, summary.address).colData);
                configData.HeaderColsList.Add(new RGFLRRTransId(++j, summary.address).colData);
                configData.HeaderColsList.Add(new RGFDLRTransId(++j, summary.address).colData);
                configData.HeaderColsList.Add(new CYRARELPendingId(++j, summary.address).colData);
                configData.HeaderColsList.Add(new RGFLRNo(++j, summary.address, true, false, 150).colData);
                configData.HeaderColsList.Add(new RGFLRDate(++j, summary.address, true, false, 150).colData);
                configData.HeaderColsList.Add(new CYRARELTotalLots(++j, summary.address, false, true).colData);
                configData.HeaderColsList.Add(new CYRARELRaisedLots(++j, summary.address).colData);
                configData.HeaderColsList.Add(new CYRARELSetoffLots(++j, summary.address).colData);
                configData.HeaderColsList.Add(new CYRARELPendingLots(++j, summary.address).colData);
                configData.HeaderColsList.Add(new CYRARELLotsTotalQty(++j, summary.address, false, false, true).colData);
            }

            // The charges, deductions and total-charges columns are added to the summary for every
            // screen, ahead of the round-off and bill value columns.
            configData.HeaderColsList.Add(new RGFERPCDCharges(++j, summary.address).colData);
            configData.HeaderColsList.Add(new RGFERPCDDeductions(++j, summary.address).colData);
            configData.HeaderColsList.Add(new RGFERPCDTotalCharges(++j, summary.address).colData);

            // The summary group ends with bill value, after the round-off columns it is shown
            // alongside.
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++j, summary.address).colData);
            //73 ----BVBfrRoundoff 
            configData.HeaderColsList.Add(new FIRoundoffType(++j, summary.address).colData);
            //74 ----RoundoffType
            configData.HeaderColsList.Add(new FIRoundoff(++j, summary.address).colData);
            //75 ----Roundoff
            configData.HeaderColsList.Add(new FIBillValue(++j, summary.address).colData);//75
            //76 ----BillValue 
            #endregion

            var secondaryBody = new HFD(0)
            {
                GBName = "Products",
                address = FTabs.H1.ToString(),
                RequiredValidation = false,
                RowDefinitions = 1,
                ColSpan = 2
            };

            #region secondaryBody  
           
            // The product entry panel is built with RequiredValidation false. Its storage-bin
            // column is always first, and the rest depends on the footwear option.
            configData.HeaderColsList.Add(new RGFHStorageBin(++j, secondaryBody.address).colData);
            // Footwear mode adds a size range, a quantity and an add button. Otherwise an optional
            // barcode input (only when multiple barcode inputs are allowed), a product, a quantity
            // and a different add-products column are added, so exactly one of the two add columns
            // is present.
            if (LoginUserOptions.EnableFootwear)
            {
                configData.HeaderColsList.Add(new CYRARELFromSize(++j, secondaryBody.address).colData);
                configData.HeaderColsList.Add(new CYRARELToSize(++j, secondaryBody.address).colData);
                configData.HeaderColsList.Add(new FHQty(++j, secondaryBody.address).colData);
                configData.HeaderColsList.Add(new CYRARELAddProducts(++j, secondaryBody.address).colData);
            }
            else
            {
                if (LoginUserOptions.AllowBarcodeMultipleInputs)
                {
                    configData.HeaderColsList.Add(new FProductBarcode(++j, secondaryBody.address).colData);
                }
                // Added in the non-footwear branch whether or not the barcode input above was
                // included, so product and quantity are always part of that layout.
                configData.HeaderColsList.Add(new FHeaderProduct(++j, secondaryBody.address).colData);
                configData.HeaderColsList.Add(new FIWOPQty(++j, secondaryBody.address).colData);
                configData.HeaderColsList.Add(new RGFGRMNTAddProducts(++j, secondaryBody.address).colData);
            }
            #endregion

            // The footer descriptor sets only its address, with no name or grid settings, unlike
            // the other three groups.
            var footerBody = new HFD(0) { address = FTabs.H0.ToString() };

            #region Footer
            // Footer columns continue the shared j count after the product entry panel, so
            // footwear mode and the barcode option also shift every footer number.
            configData.HeaderColsList.Add(new CYRARELSearchPanel(++j, footerBody.address).colData);
            //106 ----SearchPanel
            configData.HeaderColsList.Add(new FIBC(++j, footerBody.address).colData);
            //107 ----BC
            configData.HeaderColsList.Add(new FIInclusive(++j, footerBody.address).colData);
            //108 ----Inclusive
            if (LoginUserSession.DocumentStatus)
            {
                // The attachment column exists only while the session's DocumentStatus is true.
                configData.HeaderColsList.Add(new FIDocumentAttachment(++j, footerBody.address).colData);
            }
            configData.HeaderColsList.Add(new CYRARELEnableFootWear(++j, footerBody.address).colData);
            configData.HeaderColsList.Add(new CYRARELDoNotAppendQty(++j, footerBody.address).colData);
            configData.HeaderColsList.Add(new CYRARELDisableGarmentsFootWear(++j, footerBody.address).colData);
            configData.HeaderColsList.Add(new CYRARELMarginCalculateOnPCost(++j, footerBody.address).colData);
            configData.HeaderColsList.Add(new CYRARELMarginCalculateOnLCPBU(++j, footerBody.address).colData);
            configData.HeaderColsList.Add(new DisableSystemGenerationBarcode(++j, footerBody.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++j, footerBody.address).colData);
            configData.HeaderColsList.Add(new FI_PartyCreation(++j, footerBody.address).colData);
            // String.Equals here is an exact, case-sensitive match, so only the value "Offline"
            // hides the product-creation column; any other mode string keeps it.
            if (!LoginUserSession._dataBaseMode.Equals("Offline"))
            {
                configData.HeaderColsList.Add(new FI_ProductCreation(++j, footerBody.address).colData);
            }
            configData.HeaderColsList.Add(new CYRARELEnableProductBarcodes(++j, footerBody.address).colData);
            configData.HeaderColsList.Add(new CYRARELEnableProductCodeInsteadOfBarcode(++j, footerBody.address).colData);
            configData.HeaderColsList.Add(new CYRARELDisableMarginsCalculation(++j, footerBody.address).colData);
            configData.HeaderColsList.Add(new CYRARELDisableMRPValidate(++j, footerBody.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyWSPToRate(++j, footerBody.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyPRateToRate(++j, footerBody.address, "1").colData);
            configData.HeaderColsList.Add(new CYRARELCopyMRPToRate(++j, footerBody.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyPCostToRate(++j, footerBody.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyOSPToRate(++j, footerBody.address).colData);
            // Charges/deductions is the last footer column, so its number equals the total count
            // of header-side columns built on this call.
            configData.HeaderColsList.Add(new FIChargesDeductions(++j, footerBody.address).colData);
            #endregion

            // The groups are registered only after all their columns exist, in the order footer,
            // header, summary, product entry; columns are tied to them only through the matching
            // address strings.
            configData.HfdList.Add(footerBody);
            configData.HfdList.Add(header);
            configData.HfdList.Add(summary);
            configData.HfdList.Add(secondaryBody);
            // The single body grid is at address B1. Functionality later finds it by that address,
            // so changing the address here would leave its rules empty.
            var body = new BFD(1)
            {
                TabName = "Products",
                RequiredFooter = 1,
                address = FTabs.B1.ToString(),
                EnableCopyPasteRows = true
            };
            #region Body

            {
                // A new helper instance is used only for this check; when ValidationForPV_OS_MRN
                // is true, the grid starts with one default row.
                var x = new CYRARELTransHelper();
                if (x.ValidationForPV_OS_MRN())
                {
                    body.RequiredDefaultRow = 1;
                }
            }
            // Each item is bound to the body address and shares the same context-menu owner, which
            // may be null. Only the invalid-rows item has a custom Header.
            var modifyItem = new CustomMenuItem(_icontextMenu, "Modify") { address = body.address };
            var deleteItem = new CustomMenuItem(_icontextMenu, "Delete") { address = body.address };
            var deleteItems = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows") { address = body.address, Header = "Delete Invalid Rows" };
            var copyItem = new CustomMenuItem(_icontextMenu, "Copy") { address = body.address };
            var pasteItem = new CustomMenuItem(_icontextMenu, "Paste") { address = body.address };
            // The array order differs from the creation order: DeleteInvalidRows is created third
            // but placed last.
            body._menuItemsList = new CustomMenuItem[5] { modifyItem, deleteItem, copyItem, pasteItem, deleteItems };
            body.RowDefinitions = 2;
            body.ColSpan = 2;
            // Body columns use their own counter i, separate from j, so Product is always body
            // column 1.
            int i = 0;
            var col = new FENLATROProduct(++i, body.address).colData;
            var cyrarelTransHelp = new CYRARELTransHelper();
            // This is the same check that sets RequiredDefaultRow above. When it passes, the
            // product column becomes an editable drop-down text box instead of keeping its default
            // type and read-only setting.
            if (cyrarelTransHelp.ValidationForPV_OS_MRN())
            {
                col.DataType = Convert.ToString(FDataTypes.ADropDownEditTextBox);
                col.IsReadOnly = false;
            }
            body.bodyColsList.Add(col);
            body.bodyColsList.Add(new VELTERELArticleFormulaColumn(++i, body.address).colData);
            //1 ----Product
            body.bodyColsList.Add(new FIBaseUnit(++i, body.address).colData);
            body.bodyColsList.Add(new FIProductHSN(++i, body.address, false).colData);
            body.bodyColsList.Add(new FIBrand(++i, body.address, false, true).colData);
            //22 ----Brand
            body.bodyColsList.Add(new FICategory(++i, body.address, false, true).colData);
            //23 ----Category
            body.bodyColsList.Add(new FISubCategory(++i, body.address, false, true).colData);
            //24 ----SubCategory
            body.bodyColsList.Add(new FIType(++i, body.address, false, true).colData);
            //25 ----Type
            body.bodyColsList.Add(new FIColour(++i, body.address, false, true).colData);
            //26 ---Colour
            body.bodyColsList.Add(new FISize(++i, body.address, false, true).colData);
            //27 ----Size
            body.bodyColsList.Add(new FISubType(++i, body.address, false, true).colData);
            //28 ----SubType
            body.bodyColsList.Add(new FIFit(++i, body.address, false, true).colData);
            //29 ----Fit
            body.bodyColsList.Add(new FIFashion(++i, body.address, false, true).colData);
            //30 ----Fashion
            body.bodyColsList.Add(new FIPattern(++i, body.address, false, true).colData);
            //33 ----Pattern
            body.bodyColsList.Add(new FIStyleNo(++i, body.address, false, true).colData);
            //34 ----StyleNo
            body.bodyColsList.Add(new FIDesignNo(++i, body.address, false, true).colData);
            //35 ----DesignNo
            body.bodyColsList.Add(new FIPartNo(++i, body.address, false, true).colData);
            //36--PartNo
            if (LoginUserFeatures.EnableExpiryDate)
            {
                // Expiry date is optional, so with EnableExpiryDate off every later body column
                // number drops by one.
                body.bodyColsList.Add(new CYRARELExpiryDate(++i, body.address, false).colData);
            }

            // The pending columns that follow show the pending voucher, its reference and the
            // quantities the PendingOSFMRN rule in Functionality draws down.
            body.bodyColsList.Add(new FIDNADisc(++i, body.address, false, true).colData); //36 
            
            body.bodyColsList.Add(new FPendingVNo(++i, body.address).colData);//37
            body.bodyColsList.Add(new FPendingVNoDate(++i, body.address).colData);//38
            body.bodyColsList.Add(new FPendingRefBillNo(++i, body.address).colData);//39
            body.bodyColsList.Add(new FPendingRefBillDate(++i, body.address).colData);//40
            body.bodyColsList.Add(new FPendingQty(++i, body.address).colData);//41
            body.bodyColsList.Add(new FPendingBalanceQty(++i, body.address).colData);//42
            
            body.bodyColsList.Add(new CYRARELUnitId(++i, body.address).colData);//43
            body.bodyColsList.Add(new RGFCF(++i, body.address).colData);//44
            // Quantity is followed by its base-unit quantity. Functionality reads the QtyInBU
            // column by name for both the pending draw-down and the stock input quantity.
            body.bodyColsList.Add(new FENLATROQty(++i, body.address).colData);//45
            body.bodyColsList.Add(new CYRARELQtyInBU(++i, body.address).colData);//46
            // The != operator on strings compares values, so the FIMBAdd column is skipped only
            // when _LType is exactly "Client".
            if (LoginUserSession._LType != "Client")
            {
                body.bodyColsList.Add(new FIMBAdd(++i, body.address, true).colData);
            }
            body.bodyColsList.Add(new CYRARELIsBarcodeUnique(++i, body.address).colData);
            body.bodyColsList.Add(new FENLATRORateInBU(++i, body.address).colData);//48
            // Rate is the column the stock-ledger rule reads as its rate, from the same B1 grid.
            body.bodyColsList.Add(new FENLATRORate(++i, body.address).colData);//49
            body.bodyColsList.Add(new CYRARELRateConversion(++i, body.address).colData);//50
            body.bodyColsList.Add(new CYRARELGross(++i, body.address).colData);//51
            body.bodyColsList.Add(new FENLATRODiscRate(++i, body.address).colData);//52
            body.bodyColsList.Add(new FENLATRODisc(++i, body.address).colData);//53
            body.bodyColsList.Add(new FENLATROAddlDiscRate(++i, body.address).colData);//54
            body.bodyColsList.Add(new FENLATROAddlDisc(++i, body.address).colData);//55

            body.bodyColsList.Add(new RGFPDiscPerQty(++i, body.address, true, true).colData);//56
            // PCost is the column the stock-ledger rule uses as cost.
            body.bodyColsList.Add(new RGFPCost(++i, body.address).colData);//57
            body.bodyColsList.Add(new RGFMRPMargin(++i, body.address, false).colData);//58
            body.bodyColsList.Add(new RGFFIMRP(++i, body.address).colData);//59
            body.bodyColsList.Add(new FIMRPAmount(++i, body.address).colData);//60
            // The WSP and OSP margin/price pairs are independent feature flags; with both on, four
            // columns are inserted before the RSP margin.
            if (LoginUserFeatures.EnableWSP)
            {
                body.bodyColsList.Add(new RGFWSPMargin(++i, body.address, false).colData); //61
                body.bodyColsList.Add(new RGFWSP(++i, body.address, false).colData); //62
            }
            if (LoginUserFeatures.EnableOSP)
            {
                body.bodyColsList.Add(new RGFOSPMargin(++i, body.address, false).colData); //61
                body.bodyColsList.Add(new RGFOSP(++i, body.address, false).colData); //62
            }
            body.bodyColsList.Add(new RGFRSPMargin(++i, body.address, false).colData);//61
            body.bodyColsList.Add(new FIRSP(++i, body.address, false).colData);//62
            body.bodyColsList.Add(new RGFRSPDiscRate(++i, body.address, false).colData);//63
            body.bodyColsList.Add(new RGFRSPDisc(++i, body.address, false).colData);//64
            body.bodyColsList.Add(new CYRARELNetRSP(++i, body.address).colData);//65
            // The optional branch-wise rates and token columns come after net RSP and shift every
            // later body number.
            if (LoginUserOptions.EnableBranchWiseBarcodeRates)
            {
                body.bodyColsList.Add(new FBranchWiseRates(++i, body.address).colData);
            }
            if (LoginUserFeatures.EnableToken)
            {
                body.bodyColsList.Add(new CYRARELTokenRate(++i, body.address, false).colData);
                body.bodyColsList.Add(new CYRARELTokenAmt(++i, body.address, false).colData);
            }
            // The tax block runs assessable value, then CGST, SGST and IGST rate/amount pairs,
            // then net, in a fixed order.
            body.bodyColsList.Add(new RGFGMD(++i, body.address).colData);
            body.bodyColsList.Add(new RGFFIAV(++i, body.address).colData);//68                
            body.bodyColsList.Add(new RGFFICGSTRate(++i, body.address).colData);//69
            body.bodyColsList.Add(new RGFCGST(++i, body.address).colData);//70
            body.bodyColsList.Add(new RGFFISGSTRate(++i, body.address).colData);//71
            body.bodyColsList.Add(new RGFSGST(++i, body.address).colData);//72
            body.bodyColsList.Add(new RGFFIIGSTRate(++i, body.address).colData);//73
            body.bodyColsList.Add(new RGFIGST(++i, body.address).colData);//74
            body.bodyColsList.Add(new CYRARELNet(++i, body.address).colData);//75
            // The four RGFL columns follow net and are unconditional.
            body.bodyColsList.Add(new RGFLWC(++i, body.address).colData);//132
            body.bodyColsList.Add(new RGFLC(++i, body.address).colData);//133
            body.bodyColsList.Add(new RGFLCPU(++i, body.address).colData);//134
            body.bodyColsList.Add(new RGFLCPBU(++i, body.address).colData);//135

            body.bodyColsList.Add(new FENLATROBarcodes(++i, body.address).colData);//80
            // The body storage bin is a DropDown column; the stock-ledger rule reads BBinId from
            // B1 as the bin.
            body.bodyColsList.Add(new RGFBStorageBin(++i, body.address, Convert.ToString(FDataTypes.DropDown), false).colData);
            body.bodyColsList.Add(new FENLATRONarration(++i, body.address).colData);//76
            body.bodyColsList.Add(new RGFBCPrint(++i, body.address).colData);   //76
            // The integration columns are appended last and receive the current bodyColsList, so
            // they come after RGFBCPrint.
            if (_zraHelp.IntegrationTypeValidation())
            {
                body.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(body.address, body.bodyColsList));
            }
            
            #endregion

            // Only this one body is added, and the method returns the same configData instance it
            // was given.
            configData.BfdList.Add(body);
            return configData;
        }

        /// <summary>
        /// Builds at most two rules, a pending rule and then a stock-ledger rule, both addressed to
        /// B1. It returns an empty list when configData has no body at B1.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            var result = new List<ScreenLevelFunctionalityData>();
            // All bodies at B1 are collected, but only the first one supplies the address for the
            // pending rule.
            var body = configData.BfdList.Where(x => x.address.Equals(FTabs.B1.ToString())).ToArray();
            if (body != null && body.Count() > 0)
            {
                // The pending rule is wrapped in its own screen-level entry, separate from the
                // stock ledger.
                var screenLevelPending = new ScreenLevelFunctionalityData(0);
                // Pending quantities are matched by branch, supplier and product row, and
                // drawn down by the base-unit quantity, so a line entered in another unit reduces
                // the pending amount by its QtyInBU and not by its entered Qty.
                var pending1 = new TransPendingsData(0)
                {
                    PendingBranch = Convert.ToString(FCols.BranchId),
                    PendingBase = Convert.ToString(FCols.AccountId),
                    PendingItem = Convert.ToString(FCols.Product),
                    PendingItemAddress = Convert.ToString(FTabs.B1),
                    PendingValue = Convert.ToString(CYRARELColNames.QtyInBU),
                    PendingType = Convert.ToInt32(PendingType.PendingOSFMRN)
                };
                screenLevelPending.address = body[0].address;
                screenLevelPending._screenLevelPendingsList.Add(pending1);
                result.Add(screenLevelPending);

                #region Stock Ledger
                var screenLevelStockLedger = new ScreenLevelFunctionalityData(0);
                var stockLedger1 = new FTransStockLedgerData(0);
                TransConfigHelper transBarcodeData = new TransConfigHelper();
                // The barcode types come from _fmData, which the constructor took from the
                // transaction or left as a new default object.
                stockLedger1.TransBarcodeType = transBarcodeData.GetCYRARELTransBarcodeTypes(_fmData);
                // The bin, barcode, quantity, rate and cost fields all name columns on the B1
                // Products grid.
                stockLedger1.BinId = Convert.ToString(CYRARELColNames.BBinId);
                stockLedger1.BinIdTabName = Convert.ToString(FTabs.B1);
                // Stock moves in base units. The key and the input quantity both read QtyInBU, and
                // the rate and cost come from Rate and PCost on the same Products row.
                stockLedger1.Key = Convert.ToString(CYRARELColNames.QtyInBU);
                stockLedger1.BarcodeId = Convert.ToString(FCols.Product);
                stockLedger1.BarcodeIdTabName = Convert.ToString(FTabs.B1);
                stockLedger1.InputQty = Convert.ToString(CYRARELColNames.QtyInBU);
                stockLedger1.InputQtyTabName = Convert.ToString(FTabs.B1);
                // TabId selects which stock-ledger product-info tab the postings use.
                stockLedger1.TabId = Convert.ToString(StockLedgerTabIds.CYRARELGarmentsAccessoryFootWearProductInfo);
                stockLedger1.Rate = Convert.ToString(FCols.Rate);
                stockLedger1.RateTabName = Convert.ToString(FTabs.B1);
                stockLedger1.Cost = Convert.ToString(CYRARELColNames.PCost);
                stockLedger1.CostTabName = Convert.ToString(FTabs.B1);
                
                // Only the transfer variant asks for stock valuation postings; a plain receipt
                // leaves this at the object's default.
                if (lRMRNmenuItemId > 0)
                {
                    stockLedger1.RequiredStockValuationPostings = true;
                }
                // Set from FTabs.B1 directly, not from the found body, though both resolve to the
                // B1 address.
                screenLevelStockLedger.address = Convert.ToString(FTabs.B1);
                screenLevelStockLedger._screenLevelStockLedgerList.Add(stockLedger1);
                result.Add(screenLevelStockLedger);
                #endregion
            }
            // Holds the pending entry followed by the stock-ledger entry, or nothing when no B1
            // body was registered.
            return result;
        }

    }
}
