/*
 * Builds the layout description for a transaction entry screen and a pending-document link for its
 * product grid. GetSystemDefinedColumns fills the given FTransFeaturesData with layout row heights
 * and column widths, four header column groups and one body grid. Session flags in
 * LoginUserFeatures and LoginUserSession, plus the _zraHelp integration check, decide which
 * optional columns appear, so the column set and order numbers vary per session. Functionality
 * reads the B1 body grid back out of that same data, so it must run after GetSystemDefinedColumns
 * has filled it. The constructor only captures the host's context menu and menu data, which the
 * body grid's row menu items then use.
 */
using CalroVio.Enums;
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

namespace WelroLor.Transactions
{
    /// <summary>
    /// Each call to GetSystemDefinedColumns appends to the configData it is given, so calling it
    /// twice on the same data adds every layout entry, group and column again.
    /// </summary>
    public class CYRAREL_Procur_PurchaseEnquiryDesign
    {
        /// <summary>
        /// Passed as the owner of every CustomMenuItem on the B1 body grid.
        /// </summary>
        private IFContextMenu _icontextMenu;
        private LandevelMenuItemData _fmData;
        /// <summary>
        /// Consulted twice: once to add exchange-rate columns to the header and once to add extra
        /// body columns, each time guarded by IntegrationTypeValidation.
        /// </summary>
        ZRAHelper _zraHelp;
        /// <summary>
        /// The host is passed as a plain object. When it is a LandevelBaseTrans, its menu data is
        /// reused; otherwise an empty LandevelMenuItemData is used. When it is not an
        /// IFContextMenu, _icontextMenu stays null, and the grid row menu items are built with that
        /// null.
        /// </summary>
        public CYRAREL_Procur_PurchaseEnquiryDesign(object obj)
        {
            // The as operator yields null instead of throwing, so any object, including null, is
            // accepted.
            LandevelBaseTrans fbt = obj as LandevelBaseTrans;
            this._icontextMenu = obj as IFContextMenu;
            if (fbt != null)
                this._fmData =fbt.FMData;
            else
                this._fmData = new LandevelMenuItemData();
        }
    
        /// <summary>
        /// Returns the same configData instance it was given. All header columns share one running
        /// _order counter across every header group, so their numbers keep rising from group to
        /// group. Body columns use a separate counter that restarts at 1.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "PE";
            // The three layout rows have heights 35, 15 and 50, and the two layout columns have
            // widths 70 and 30. The RowDefinitions values 0, 1 and 2 used by the groups and body
            // grid below match these rows. The ColumnDefinitions values 0 and 1 of the Header and
            // Collection groups match these columns.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 35 });
            
         
                configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 15 });
                configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 50 });
         

            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 30 });

            HFD hfd_H = new HFD(0);
            hfd_H.GBName = "Header";
            hfd_H.RowDefinitions = 0;
            hfd_H.ColumnDefinitions = 0;
            hfd_H.address = FTabs.Head.ToString();
            // Pre-incremented at each use, so the first header column gets order 1: Date 1, Time
            // 2, Branch 3.
            int _order = 0;

            configData.HeaderColsList.Add(new FIDate(++_order, hfd_H.address).colData);
            configData.HeaderColsList.Add(new FITime(++_order, hfd_H.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++_order, hfd_H.address).colData);

            #region Multi Currency

            // _order is passed by value, so the helper's columns do not advance it. Location below
            // still gets the next number after Branch, which is 4.
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(hfd_H.address, _order));
            }
            #endregion

            configData.HeaderColsList.Add(new CYRARELLocation(++_order, hfd_H.address).colData);

            configData.HeaderColsList.Add(new CYRARELStorageBin(++_order, hfd_H.address).colData);

            // This account lookup is limited to the Sundry Creditors group, while the contra
            // account below is limited to the Purchase Accounts group.
            configData.HeaderColsList.Add(new FIAccount(++_order, hfd_H.address, true, (int)MstTypeGroups.SundryCreditors).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd1(++_order, hfd_H.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(++_order, hfd_H.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(++_order, hfd_H.address).colData);
            configData.HeaderColsList.Add(new FI_PartyEmail(++_order, hfd_H.address).colData);
            configData.HeaderColsList.Add(new FI_PartyGST(++_order, hfd_H.address).colData);


            configData.HeaderColsList.Add(new FIContraAccount(++_order, hfd_H.address, true, "Purchase A/C", (int)MstTypeGroups.Purchase_Accounts).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(++_order, hfd_H.address).colData);
            // With this flag on, the agent and transporter columns take the next two numbers and
            // every later header column shifts by two. The attachment column under DocumentStatus
            // shifts later columns by one in the same way.
            if (LoginUserFeatures.EnableAgentAndTransporter)
            {
                configData.HeaderColsList.Add(new CYRARELTransAgent(++_order, hfd_H.address, true).colData);
                configData.HeaderColsList.Add(new CYRARELTransporter(++_order, hfd_H.address, true).colData);
            }
            configData.HeaderColsList.Add(new FITaxClass(++_order, hfd_H.address).colData);
            configData.HeaderColsList.Add(new CYRARELPriceList(++_order, hfd_H.address).colData);


            configData.HeaderColsList.Add(new FIDiscPercentage(++_order, hfd_H.address).colData);
            configData.HeaderColsList.Add(new FIDiscPersFill(++_order, hfd_H.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmount(++_order, hfd_H.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmountFill(++_order, hfd_H.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++_order, hfd_H.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++_order, hfd_H.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++_order, hfd_H.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++_order, hfd_H.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++_order, hfd_H.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++_order, hfd_H.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++_order, hfd_H.address).colData);

            // Sits in layout column 1 beside the Header group, and its four columns continue the
            // shared counter after Remarks.
            HFD hfd_C = new HFD(0);
            hfd_C.RowDefinitions = 0;
            hfd_C.ColumnDefinitions = 1;
            hfd_C.GBName = "Collection";
            hfd_C.address = FTabs.HeadCollection.ToString();

            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++_order, hfd_C.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++_order, hfd_C.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++_order, hfd_C.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++_order, hfd_C.address).colData);



            // A product entry strip in layout row 1 spanning both layout columns.
            // RequiredValidation is switched off here and on no other group.
            HFD hfd_H1 = new HFD(0);
            hfd_H1.GBName = "Products";
            hfd_H1.address = FTabs.H1.ToString();
            hfd_H1.RequiredValidation = false;
            hfd_H1.RowDefinitions = 1;
            hfd_H1.ColumnDefinitions = 0;
            hfd_H1.ColSpan = 2;

            // Created with an order number but hidden, so it still takes a slot in the sequence
            // and shifts the numbers after it.
            CalveRel.Constants.TransColumnPropertiesData outBarcode = new CYRARELProductOutBarcode(++_order, hfd_H1.address).colData;
            outBarcode.IsHidden = true;
            configData.HeaderColsList.Add(outBarcode);

            configData.HeaderColsList.Add(new FHeaderProduct(++_order, hfd_H1.address).colData);
            configData.HeaderColsList.Add(new FHQty(++_order, hfd_H1.address).colData);
            configData.HeaderColsList.Add(new FHeaderRate(++_order, hfd_H1.address).colData);
            configData.HeaderColsList.Add(new FAdd(++_order, hfd_H1.address).colData);

            // Caption, hidden state and a width of 150 are set after construction, replacing
            // whatever the column class assigned.
            CalveRel.Constants.TransColumnPropertiesData outAddcol = new CYRARELOutAdd(++_order, hfd_H1.address).colData;
            outAddcol.Caption = "Barcodes Add";
            outAddcol.IsHidden = true;
            outAddcol.Width = 150;
            configData.HeaderColsList.Add(outAddcol);

            // Only the address is set on this group, so its caption, placement and span stay as
            // HFD(0) leaves them.
            HFD hfd_H2 = new HFD(0);
            hfd_H2.address = FTabs.H0.ToString();
            configData.HeaderColsList.Add(new FIInclusive(++_order, hfd_H2.address).colData);
            configData.HeaderColsList.Add(new CYRARELSearchPanel(++_order, hfd_H2.address).colData);
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++_order, hfd_H2.address).colData);
            }
            configData.HeaderColsList.Add(new CYRARELDoNotAppendQty(++_order, hfd_H2.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++_order, hfd_H2.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyWSPToRate(++_order, hfd_H2.address).colData);//WSP To Rate
            configData.HeaderColsList.Add(new CYRARELCopyPRateToRate(++_order, hfd_H2.address, string.Empty).colData);
            configData.HeaderColsList.Add(new CYRARELCopyMRPToRate(++_order, hfd_H2.address).colData);//MRP To Rate
            configData.HeaderColsList.Add(new CYRARELCopyPCostToRate(++_order, hfd_H2.address).colData);//Product cost To Rate
            configData.HeaderColsList.Add(new CYRARELCopyOSPToRate(++_order, hfd_H2.address).colData);//OSP To Rate
            configData.HeaderColsList.Add(new FI_PartyCreation(++_order, hfd_H2.address).colData);
            // string.Equals here is ordinal and case-sensitive, so the product creation column is
            // left out only for the exact value Offline.
            if (!LoginUserSession._dataBaseMode.Equals("Offline"))
            {
                configData.HeaderColsList.Add(new FI_ProductCreation(++_order, hfd_H2.address).colData);
            }
       

            // Groups are registered in the order H0, Head, HeadCollection, H1, which differs from
            // the order their columns were added. Each column carries its group's address rather
            // than relying on list position.
            configData.HfdList.Add(hfd_H2);

            configData.HfdList.Add(hfd_H);
            configData.HfdList.Add(hfd_C);
            configData.HfdList.Add(hfd_H1);


            // The single body grid sits in layout row 2 across both layout columns.
            BFD bfd_1 = new BFD(1);
            bfd_1.TabName = "Products";
            bfd_1.RequiredFooter = 1;
            bfd_1.address = FTabs.B1.ToString();

            // All three row menu items share the same _icontextMenu and this grid's address. Only
            // the third is given a Header here.
            CustomMenuItem customMenuItem = new CustomMenuItem(_icontextMenu, "Modify");
            customMenuItem.address = bfd_1.address;
            CustomMenuItem customMenuItem1 = new CustomMenuItem(_icontextMenu, "Delete");
            customMenuItem1.address = bfd_1.address;
            CustomMenuItem customMenuItem2 = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            customMenuItem2.address = bfd_1.address;
            customMenuItem2.Header = "Delete Invalid Rows";

            // The array is sized exactly for the three items, so adding a fourth needs a larger
            // array.
            bfd_1._menuItemsList = new CustomMenuItem[3];

            bfd_1._menuItemsList[0] = customMenuItem;
            bfd_1._menuItemsList[1] = customMenuItem1;
            bfd_1._menuItemsList[2] = customMenuItem2;
            bfd_1.RowDefinitions = 2;
            bfd_1.ColSpan = 2;
            int _order1 = 0;
            // Body order runs Product 1, the article formula column 2, base unit 3, and onward.
            // With EnableExpiryDate on, the expiry column and every column after it move up by
            // one.
            bfd_1.bodyColsList.Add(new FENLATROProduct(++_order1, bfd_1.address).colData);
            bfd_1.bodyColsList.Add(new VELTERELArticleFormulaColumn(++_order1, bfd_1.address).colData);
            bfd_1.bodyColsList.Add(new FIBaseUnit(++_order1, bfd_1.address).colData);
            bfd_1.bodyColsList.Add(new FIProductHSN(++_order1, bfd_1.address,false).colData);
            bfd_1.bodyColsList.Add(new FIBrand(++_order1, bfd_1.address, true,true).colData);
            bfd_1.bodyColsList.Add(new FICategory(++_order1, bfd_1.address, true, true).colData);
            bfd_1.bodyColsList.Add(new FISubCategory(++_order1, bfd_1.address, true, true).colData);
            bfd_1.bodyColsList.Add(new FIType(++_order1, bfd_1.address, true, true).colData);
            bfd_1.bodyColsList.Add(new FIColour(++_order1, bfd_1.address, true, true).colData);
            bfd_1.bodyColsList.Add(new FISize(++_order1, bfd_1.address, true, true).colData);
            bfd_1.bodyColsList.Add(new FISubType(++_order1, bfd_1.address, true, true).colData);
            bfd_1.bodyColsList.Add(new FIFit(++_order1, bfd_1.address, true, true).colData);
            bfd_1.bodyColsList.Add(new FIFashion(++_order1, bfd_1.address, true, true).colData);
            bfd_1.bodyColsList.Add(new FIPattern(++_order1, bfd_1.address, true, true).colData);
            bfd_1.bodyColsList.Add(new FIStyleNo(++_order1, bfd_1.address, true, true).colData);
            bfd_1.bodyColsList.Add(new FIDesignNo(++_order1, bfd_1.address, true, true).colData);
            bfd_1.bodyColsList.Add(new FIPartNo(++_order1, bfd_1.address, true, true).colData);
            if (LoginUserFeatures.EnableExpiryDate)
            {
                bfd_1.bodyColsList.Add(new CYRARELExpiryDate(++_order1, bfd_1.address, true).colData);
            }
            bfd_1.bodyColsList.Add(new FPendingVNo(++_order1, bfd_1.address).colData);
            bfd_1.bodyColsList.Add(new FPendingVNoDate(++_order1, bfd_1.address).colData);
            bfd_1.bodyColsList.Add(new FPendingRefBillNo(++_order1, bfd_1.address).colData);
            bfd_1.bodyColsList.Add(new FPendingRefBillDate(++_order1, bfd_1.address).colData);
            bfd_1.bodyColsList.Add(new FPendingQty(++_order1, bfd_1.address).colData);
            bfd_1.bodyColsList.Add(new FPendingBalanceQty(++_order1, bfd_1.address).colData);
            bfd_1.bodyColsList.Add(new CYRARELDueOn(++_order1, bfd_1.address).colData);



            bfd_1.bodyColsList.Add(new FENLATROQty(++_order1, bfd_1.address).colData);

            bfd_1.bodyColsList.Add(new FENLATRORate(++_order1, bfd_1.address).colData);
            bfd_1.bodyColsList.Add(new RGFPCNewRate(++_order1, bfd_1.address).colData);
            bfd_1.bodyColsList.Add(new CYRARELGross(++_order1, bfd_1.address).colData);
            bfd_1.bodyColsList.Add(new RGFFIMRP(++_order1, bfd_1.address).colData);
            bfd_1.bodyColsList.Add(new FIMRPAmount(++_order1, bfd_1.address).colData);
            bfd_1.bodyColsList.Add(new FENLATRODiscRate(++_order1, bfd_1.address).colData);
            bfd_1.bodyColsList.Add(new FENLATRODisc(++_order1, bfd_1.address).colData);
            bfd_1.bodyColsList.Add(new FENLATROAddlDiscRate(++_order1, bfd_1.address).colData);
            bfd_1.bodyColsList.Add(new FENLATROAddlDisc(++_order1, bfd_1.address).colData);
            bfd_1.bodyColsList.Add(new RGFGMD(++_order1, bfd_1.address).colData);
            bfd_1.bodyColsList.Add(new RGFFIAV(++_order1, bfd_1.address).colData);
            bfd_1.bodyColsList.Add(new RGFFICGSTRate(++_order1, bfd_1.address).colData);
            bfd_1.bodyColsList.Add(new RGFCGST(++_order1, bfd_1.address).colData);
            bfd_1.bodyColsList.Add(new RGFFISGSTRate(++_order1, bfd_1.address).colData);
            bfd_1.bodyColsList.Add(new RGFSGST(++_order1, bfd_1.address).colData);
            bfd_1.bodyColsList.Add(new RGFFIIGSTRate(++_order1, bfd_1.address).colData);
            bfd_1.bodyColsList.Add(new RGFIGST(++_order1, bfd_1.address).colData);
            bfd_1.bodyColsList.Add(new CYRARELNet(++_order1, bfd_1.address).colData);
            bfd_1.bodyColsList.Add(new FENLATROBarcodes(++_order1, bfd_1.address).colData);
            bfd_1.bodyColsList.Add(new FBarcodeDetails(++_order1, bfd_1.address).colData);
            bfd_1.bodyColsList.Add(new FENLATRONarration(++_order1, bfd_1.address).colData);
            // The helper receives the completed body list, so this must stay after all other body
            // columns. Whatever it returns is appended to that same list.
            if (_zraHelp.IntegrationTypeValidation())
            {
                bfd_1.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bfd_1.address, bfd_1.bodyColsList));
            }
            configData.BfdList.Add(bfd_1);



            return configData;
        }
        /// <summary>
        /// Finds nothing unless configData already holds a B1 block, such as the one
        /// GetSystemDefinedColumns adds. When there is none, an empty list is returned.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> functionalityDatas = new List<ScreenLevelFunctionalityData>();
            // ToArray never returns null, so the Count check decides. When several B1 blocks
            // exist, only the first one's address is used.
            BFD[] bfd_Block = configData.BfdList.Where(x => x.address.Equals(FTabs.B1.ToString())).ToArray();
            if (bfd_Block != null && bfd_Block.Count() > 0)
            {
                // One View-action entry that carries a single pending link, bound to the B1 grid
                // address.
                ScreenLevelFunctionalityData screenLevelFunctionalityData = new ScreenLevelFunctionalityData((int)FScreenActions.View);
                TransPendingsData data = new TransPendingsData((int)PendingType.Sales_Orders);
                // Each Pending field names a body column by its FCols enum name, mapping branch,
                // base unit, product and quantity for the pending link.
                data.PendingBranch = FCols.BranchId.ToString();
                data.PendingBase = FCols.FIBaseUnit.ToString();
                data.PendingItem = FCols.Product.ToString();
                data.PendingValue = FCols.Qty.ToString();
                data.PendingType = (int)PendingType.Purchase_Order;
                screenLevelFunctionalityData.address = bfd_Block[0].address;
                screenLevelFunctionalityData._screenLevelPendingsList.Add(data);
                functionalityDatas.Add(screenLevelFunctionalityData);
            }
            return functionalityDatas;
        }
    }
}
