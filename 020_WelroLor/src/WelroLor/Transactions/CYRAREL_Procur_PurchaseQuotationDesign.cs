/*
 * Lays out a purchase quotation screen and its pending-reference rule inside an
 * FTransFeaturesData. GetSystemDefinedColumns sets the default voucher series and the grid sizes,
 * then appends header columns across four header groups with one running position counter, then
 * one product body grid with a context menu. Some columns depend on session flags, feature flags
 * or the integration check. Functionality then looks up the body grid at address B1 and, if one
 * exists, registers a single pendings entry for it, so it depends on a B1 body already being in
 * BfdList.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using FenlaTra.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace WelroLor.Transactions
{
    public class CYRAREL_Procur_PurchaseQuotationDesign
    {
        /// <summary>
        /// Null when the object passed in does not implement IFContextMenu; it is handed to every
        /// body context-menu item.
        /// </summary>
        private IFContextMenu _icontextMenu;
        private FusilMenuItemData _fmData;
        /// <summary>
        /// Supplies the integration check and the extra header and body columns added when that
        /// check passes.
        /// </summary>
        private ZRAHelper _zraHelp;

        /// <summary>
        /// The object may be a FusilBaseTrans, an IFContextMenu, both or neither; each role is
        /// picked up separately with as-casts.
        /// </summary>
        public CYRAREL_Procur_PurchaseQuotationDesign(object obj)
        {
            FusilBaseTrans fbtrans = obj as FusilBaseTrans;
            _icontextMenu = obj as IFContextMenu;
            if (fbtrans != null)
            {
                _fmData = fbtrans.FMData;
            }
            else
            {
                // A non-FusilBaseTrans caller gets an empty menu item data object rather than
                // null.
                _fmData = new FusilMenuItemData();
            }
        }


        #region System Defined Designed Columns

        /// <summary>
        /// Mutates and returns the same configData instance. Every step appends to its lists, so
        /// calling it twice on one instance adds every row, column and group a second time.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            //============================ Config data ==================
            configData.DefaultVS = Procurements.PQ.ToString();


            //================= Design Info Properties =======================
            #region Design Properties

            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });//Height of Headergrid
            // Three row sizes (35, 15, 50) and two column widths (70, 30) are registered; the
            // collection group below sets ColumnDefinitions to 1 and the products group spans 2
            // columns.
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50 });//Height of Footergrid

            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });
            #endregion Design Properties




            //=============================== functions =======================================
            #region HFD Columns

            var hfd = new HFD();
            hfd.GBName = "Header";
            hfd.RowDefinitions = 0;
            hfd.ColumnDefinitions = 0;
            hfd.address = FTabs.Header.ToString();

            // pos1 is pre-incremented and shared by all four header groups, so positions keep
            // counting across groups. With the integration check and agent flag both off: Date 1,
            // Time 2, Branch 3, Location 4, up to Roundoff account 13, then Tax class 14; with the
            // agent flag on, Agent and Transporter take 14 and 15 and Tax class moves to 16.
            int pos1 = 0;
            configData.HeaderColsList.Add(new FIDate(pos1 += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FITime(pos1 += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIBranch(pos1 += 1, hfd.address).colData);
            if (_zraHelp.IntegrationTypeValidation())
            {
                // pos1 is passed without ref, so it is not advanced by the helper; Location takes
                // the next number after Branch however many columns the helper returns.
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(hfd.address, pos1));
            }
            configData.HeaderColsList.Add(new CYRARELLocation(pos1 += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new CYRARELStorageBin(pos1 += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIAccount(pos1 += 1, hfd.address, true, (int)MstTypeGroups.AO).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd1(pos1 += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(pos1 += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(pos1 += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FI_PartyEmail(pos1 += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FI_PartyGST(pos1 += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIContraAccount(pos1 += 1, hfd.address, true, "Purchase A/C", (int)MstTypeGroups.AV).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(pos1 += 1, hfd.address).colData);
            if (LoginUserFeatures.EnableAgentAndTransporter)
            {
                configData.HeaderColsList.Add(new CYRARELTransAgent(pos1 += 1, hfd.address, true).colData);
                configData.HeaderColsList.Add(new CYRARELTransporter(pos1 += 1, hfd.address, true).colData);
            }
            configData.HeaderColsList.Add(new FITaxClass(pos1 += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new CYRARELPriceList(pos1 += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIDiscPercentage(pos1 += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIDiscPersFill(pos1 += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmount(pos1 += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmountFill(pos1 += 1, hfd.address).colData);

            configData.HeaderColsList.Add(new FIVoucherType(pos1 += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(pos1 += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(pos1 += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(pos1 += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(pos1 += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(pos1 += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(pos1 += 1, hfd.address).colData);

            var hfdF = new HFD();
            hfdF.RowDefinitions = 0;
            hfdF.ColumnDefinitions = 1;
            hfdF.GBName = TransConstantData.Collection;
            hfdF.address = FTabs.H0.ToString();

            // The collection group keeps counting from the last header position, so its four
            // columns follow Remarks.
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(pos1 += 1, hfdF.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(pos1 += 1, hfdF.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(pos1 += 1, hfdF.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(pos1 += 1, hfdF.address).colData);



            var hfdP = new HFD();
            hfdP.GBName = TransConstantData.Products;
            hfdP.address = FTabs.H1.ToString();
            hfdP.RequiredValidation = false;
            hfdP.RowDefinitions = 1;
            hfdP.ColumnDefinitions = 0;
            hfdP.ColSpan = 2;
            // The out-barcode column is added hidden and ahead of the product column.
            var outBarcode = new CYRARELProductOutBarcode(pos1 += 1, hfdP.address).colData;
            outBarcode.IsHidden = true;

            configData.HeaderColsList.Add(outBarcode);
            configData.HeaderColsList.Add(new FHeaderProduct(pos1 += 1, hfdP.address).colData);
            configData.HeaderColsList.Add(new FHQty(pos1 += 1, hfdP.address).colData);
            configData.HeaderColsList.Add(new FHeaderRate(pos1 += 1, hfdP.address).colData);
            configData.HeaderColsList.Add(new FAdd(pos1 += 1, hfdP.address).colData);
            // Caption, hidden state and width are set on the column data before it is added to the
            // list.
            var outAdd = new CYRARELOutAdd(pos1 += 1, hfdP.address).colData;
            outAdd.Caption = "Barcodes Add";
            outAdd.IsHidden = true;
            outAdd.Width = 150;
            configData.HeaderColsList.Add(outAdd);


            // Only the address is set on this group; its other properties keep their defaults.
            var hfd1 = new HFD();
            hfd1.address = FTabs.HeaderColumns.ToString();
            configData.HeaderColsList.Add(new FIInclusive(pos1 += 1, hfd1.address).colData);

            configData.HeaderColsList.Add(new CYRARELSearchPanel(pos1 += 1, hfd1.address).colData);

            // The attachment column exists only when the session's document status is on, which
            // shifts the positions of every later header column by one.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(pos1 += 1, hfd1.address).colData);
            }
            configData.HeaderColsList.Add(new CYRARELDoNotAppendQty(pos1 += 1, hfd1.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(pos1 += 1, hfd1.address).colData);

            configData.HeaderColsList.Add(new CYRARELCopyWSPToRate(pos1 += 1, hfd1.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyPRateToRate(pos1 += 1, hfd1.address, string.Empty).colData);
            configData.HeaderColsList.Add(new CYRARELCopyMRPToRate(pos1 += 1, hfd1.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyPCostToRate(pos1 += 1, hfd1.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyOSPToRate(pos1 += 1, hfd1.address).colData);
            configData.HeaderColsList.Add(new FI_PartyCreation(pos1 += 1, hfd1.address).colData);

            // A case-sensitive comparison: only the exact value "Offline" leaves out product
            // creation. _dataBaseMode must be non-null here, or Equals throws.
            if (!LoginUserSession._dataBaseMode.Equals("Offline"))
            {
                configData.HeaderColsList.Add(new FI_ProductCreation(pos1 += 1, hfd1.address).colData);
            }

            //======================= Settings ==============
            configData.HfdList.Add(hfd1);
            // Groups are registered in the order hfd1, hfd, hfdF, hfdP, which differs from the
            // order they were built in.
            configData.HfdList.Add(hfd);
            configData.HfdList.Add(hfdF);
            configData.HfdList.Add(hfdP);

            #endregion Header Columns Initialization


            #region BFD Columns
            var bfd = new BFD();
            bfd.TabName = TransConstantData.Products;
            bfd.RequiredFooter = 1;
            #region ContextMenu
            // The address must be set before the menu items are built, because each item copies
            // it. Functionality later finds this body by the same B1 value.
            bfd.address = FTabs.B1.ToString();
            var modify = new FI_TransDesigner.Helpers.CustomMenuItem(_icontextMenu, TransConstantData.Modify);
            modify.address = bfd.address;

            var delete = new FI_TransDesigner.Helpers.CustomMenuItem(_icontextMenu, TransConstantData.Delete);
            delete.address = bfd.address;

            var deleteInvalidRows = new FI_TransDesigner.Helpers.CustomMenuItem(_icontextMenu, TransConstantData.DeleteInvalidRows);
            deleteInvalidRows.address = bfd.address;
            deleteInvalidRows.Header = "Delete Invalid Rows";

            // Menu entries appear in this order: Modify, Delete, Delete Invalid Rows.
            bfd._menuItemsList = new FI_TransDesigner.Helpers.CustomMenuItem[] { modify, delete, deleteInvalidRows };
            #endregion ContextMenu

            bfd.RowDefinitions = 2;
            bfd.ColSpan = 2;
            // The body uses its own counter, so body positions restart at 1 independently of the
            // header.
            int pos = 0;
            bfd.bodyColsList.Add(new FENLATROProduct(pos += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new VELTERELArticleFormulaColumn(pos += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FIBaseUnit(pos += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FIProductHSN(pos += 1, bfd.address, false).colData);
            bfd.bodyColsList.Add(new FIBrand(pos += 1, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FICategory(pos += 1, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FISubCategory(pos += 1, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIType(pos += 1, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIColour(pos += 1, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FISize(pos += 1, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FISubType(pos += 1, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIFit(pos += 1, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIFashion(pos += 1, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIPattern(pos += 1, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIStyleNo(pos += 1, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIDesignNo(pos += 1, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIPartNo(pos += 1, bfd.address, true, true).colData);
            // Expiry date is added only with the feature enabled, shifting every later body
            // position by one.
            if (LoginUserFeatures.EnableExpiryDate)
            {
                bfd.bodyColsList.Add(new CYRARELExpiryDate(pos += 1, bfd.address, true).colData);
            }

            // The pending voucher, reference and quantity columns come before the quantity and
            // rate columns.
            bfd.bodyColsList.Add(new FPendingVNo(pos += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingVNoDate(pos += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingRefBillNo(pos += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingRefBillDate(pos += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingQty(pos += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingBalanceQty(pos += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new CYRARELDueOn(pos += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FENLATROQty(pos += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FENLATRORate(pos += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFPCNewRate(pos += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new CYRARELGross(pos += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFFIMRP(pos += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FIMRPAmount(pos += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FENLATRODiscRate(pos += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FENLATRODisc(pos += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FENLATROAddlDiscRate(pos += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FENLATROAddlDisc(pos += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFGMD(pos += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFFIAV(pos += 1, bfd.address).colData);

            // Each tax appears as a rate column followed by its amount column, in the order CGST,
            // SGST, IGST.
            bfd.bodyColsList.Add(new RGFFICGSTRate(pos += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFCGST(pos += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFFISGSTRate(pos += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFSGST(pos += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFFIIGSTRate(pos += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFIGST(pos += 1, bfd.address).colData);


            bfd.bodyColsList.Add(new CYRARELNet(pos += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FENLATROBarcodes(pos += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FBarcodeDetails(pos += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FENLATRONarration(pos += 1, bfd.address).colData);
            // The three linked-setoff columns are declared hidden and read-only in their own
            // definitions.
            bfd.bodyColsList.Add(new RGFPCLinkedTransId(pos += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFPCLinkedRNo(pos += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFPCLinkedQty(pos += 1, bfd.address).colData);

            if (_zraHelp.IntegrationTypeValidation())
            {
                // The current list itself is passed to the helper, and whatever it returns is
                // appended after the linked columns.
                bfd.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bfd.address, bfd.bodyColsList));
            }

            // Exactly one body grid is registered, the B1 one that Functionality looks for.
            configData.BfdList.Add(bfd);
            #endregion BFD Columns
            return configData;
        }


        #endregion

        #region Functionality

        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            #region For All Functionality
            List<ScreenLevelFunctionalityData> screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            // Where followed by ToArray yields an empty array, not null, when no body has address
            // B1.
            var bfdArray = configData.BfdList.Where(x => x.address.Equals(FTabs.B1.ToString())).ToArray();
            #endregion For All Functionality

            // With no B1 body the returned list is empty and no pendings rule is set.
            if (bfdArray != null && bfdArray.Count() > 0)
            {
                #region ManualAdjustments
                #region Screen Level For Pendings
                var screenLevelPendings = new ScreenLevelFunctionalityData(0);
                var sp = new TransPendingsData();
                // Pendings are matched by branch id, key id and item id, with the pending amount
                // read from the PendingValue column.
                sp.PendingBranch = FCols.BranchId.ToString();
                sp.PendingBase = FCols.KeyId.ToString();
                sp.PendingItem = FCols.ItemId.ToString();
                sp.PendingValue = FCols.PendingValue.ToString();
                sp.PendingType = Convert.ToInt32(PendingType.OnlyForRef);
                // Only the first B1 body is used; any further B1 bodies get no pendings entry.
                screenLevelPendings.address = bfdArray[0].address;
                screenLevelPendings._screenLevelPendingsList.Add(sp);
                screenFunctionalityList.Add(screenLevelPendings);

                #endregion ScreenLevel
                #endregion ManualAdjusments
            }



            return screenFunctionalityList;
        }
        #endregion
    }
}
