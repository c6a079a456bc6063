/*
 * Builds the screen definition for one transaction: grid row and column sizes, three registered
 * header field groups, one product grid with its row menu, and a pending-document link for that
 * grid. The constructor takes the hosting screen object and keeps its context-menu interface and
 * menu data. GetSystemDefinedColumns fills the FTransFeaturesData passed in, and gives every
 * column a sequence number from a running counter, so a skipped optional column moves every later
 * number down. Functionality reads the BfdList that GetSystemDefinedColumns filled. If it runs
 * first, it finds no B1 grid and returns an empty list.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

using FI_TransDesigner;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using TellaDex.Helpers;
using FI_TransDesigner.Rules;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;

#endregion

namespace WelroLor.Transactions
{
    /// <summary>
    /// Holds no layout state of its own. Each call to GetSystemDefinedColumns adds to the
    /// configData it receives and returns that same object.
    /// </summary>
    public class CYRAREL_Procur_PurchaseIndentCloseDesign
    {
        #region Declarations

        /// <summary>
        /// The host object seen as IFContextMenu. It is passed to every body-grid menu item, so it
        /// is null when the host does not implement that interface.
        /// </summary>
        IFContextMenu _icontextMenu;

        /// <summary>
        /// Menu data taken from the host. When the host is not a FusilBaseTrans, it is a new empty
        /// FusilMenuItemData instead.
        /// </summary>
        FusilMenuItemData _fmData;

        /// <summary>
        /// Controls the optional integration columns in both the header and the body. The same
        /// IntegrationTypeValidation check decides both.
        /// </summary>
        ZRAHelper _zraHelp;

        #endregion


        /// <summary>
        /// Uses two 'as' casts on the same object, so a host that matches neither type still
        /// constructs without error. In that case the context menu is null and the menu data is a
        /// fresh default instance.
        /// </summary>
        public CYRAREL_Procur_PurchaseIndentCloseDesign(object obj)
        {

            FusilBaseTrans _obj = obj as FusilBaseTrans;

            _icontextMenu = obj as IFContextMenu;

            if (_obj != null)
                _fmData = _obj.FMData;
            else
                _fmData = new FusilMenuItemData();
   }

        #region Designs

        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {

            configData.DefaultVS = "PIC";

            // The three row heights add up to 100 (35 + 15 + 50), and so do the two column widths
            // below (70 + 30).
            configData.DesignList.Add(new TransConfigDesignData { Row=0, RowHeight = 35});
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50 });

            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });

            //Header Definition
            //############################-------------Starts--------------############################//                      

            HFD hfd1 = new HFD(0)
            {
                GBName = "Header",
                RowDefinitions = 0,
                ColumnDefinitions = 0,
                address = FTabs.H2.ToString(),
            };

            // A single counter numbers every header column in every group (H2, H3, H1, H0). Each
            // column gets the value after the increment, so Date is 1, Time 2 and Branch 3.
            int account = 0;

            configData.HeaderColsList.Add(new FIDate(++account, hfd1.address).colData);
            configData.HeaderColsList.Add(new FITime(++account, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++account, hfd1.address).colData);

            // When the check passes, the integration helper gets the current counter value and
            // adds its own columns. The local counter is passed by value and does not advance
            // here.
            if (_zraHelp.IntegrationTypeValidation())
            {
                // AddRange adds the returned columns right after Branch and before Location.
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(hfd1.address, account));
            }

            configData.HeaderColsList.Add(new CYRARELLocation(++account, hfd1.address).colData);

            configData.HeaderColsList.Add(new CYRARELStorageBin(++account, hfd1.address).colData);

            configData.HeaderColsList.Add(new FIAccount(++account, hfd1.address, true, Convert.ToInt32(MstTypeGroups.PARTY)).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd1(++account, hfd1.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(++account, hfd1.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(++account, hfd1.address).colData);
            configData.HeaderColsList.Add(new FI_PartyEmail(++account, hfd1.address).colData);
            configData.HeaderColsList.Add(new FI_PartyGST(++account, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIContraAccount(++account, hfd1.address, true, 
                "Purchase A/C",Convert.ToInt32(MstTypeGroups.PURCHASE_ACCOUNTS)).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(++account, hfd1.address).colData);
            // These two columns are optional and move the numbering of everything after them. With
            // the feature on, TaxClass gets 16 (Location 4 … Roundoff 13, Agent 14, Transporter
            // 15). With it off, TaxClass gets 14.
            if(LoginUserFeatures.EnableAgentAndTransporter)
            {
                configData.HeaderColsList.Add(new CYRARELTransAgent(++account, hfd1.address, true).colData);
                configData.HeaderColsList.Add(new CYRARELTransporter(++account, hfd1.address, true).colData);
            }
            configData.HeaderColsList.Add(new FITaxClass(++account, hfd1.address).colData);
            configData.HeaderColsList.Add(new CYRARELPriceList(++account, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIDiscPercentage(++account, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIDiscPersFill(++account, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmount(++account, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmountFill(++account, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++account, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++account, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++account, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++account, hfd1.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++account, hfd1.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++account, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++account, hfd1.address).colData);


            //-------------Bill Wise-------------
            HFD hfd3 = new HFD(0)
            {
                RowDefinitions = 0,
                ColumnDefinitions = 1,
                GBName = "Collection",
                address = FTabs.H3.ToString(),
            };
            // The counter carries on from the H2 group, so these H3 columns are numbered after
            // Remarks and not from 1.
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++account, hfd3.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++account, hfd3.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++account, hfd3.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++account, hfd3.address).colData);

            HFD hfd2 = new HFD(0)
            {
                GBName = "Products",
                address = FTabs.H1.ToString(),
                RequiredValidation = false,
                RowDefinitions = 1,
                ColumnDefinitions = 0,
                ColSpan = 2
            };

            // The barcode column is hidden but still added, so it keeps its sequence number and
            // its place in the header list.
            TransColumnPropertiesData ph = new CYRARELProductOutBarcode(++account, hfd2.address).colData;
            ph.IsHidden = true;
            configData.HeaderColsList.Add(ph);

            configData.HeaderColsList.Add(new FHeaderProduct(++account, hfd2.address).colData);
            configData.HeaderColsList.Add(new FHQty(++account, hfd2.address).colData);
            configData.HeaderColsList.Add(new FHeaderRate(++account, hfd2.address).colData);
            configData.HeaderColsList.Add(new FAdd(++account, hfd2.address).colData);            
            // Caption, visibility and width are changed on colData after construction and before
            // the column is added. These values replace whatever the column class set.
            TransColumnPropertiesData fa = new CYRARELOutAdd(++account, hfd2.address).colData;
            fa.Caption = "Barcodes Add";
            fa.IsHidden = true;
            fa.Width = 150;
            configData.HeaderColsList.Add(fa);


            // Only the address is set for this group, so every other HFD property keeps its value
            // from the HFD(0) constructor.
            HFD hfd4 = new HFD(0) { address = FTabs.H0.ToString() };
            configData.HeaderColsList.Add(new FIInclusive(++account, hfd4.address).colData);
            configData.HeaderColsList.Add(new CYRARELSearchPanel(++account, hfd4.address).colData);
            // The attachment column depends on a session flag. When it is off, every later H0
            // column moves down by one number.
            if (LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FIDocumentAttachment(++account, hfd4.address).colData);
            configData.HeaderColsList.Add(new CYRARELDoNotAppendQty(++account, hfd4.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++account, hfd4.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyWSPToRate(++account, hfd4.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyPRateToRate(++account, hfd4.address, string.Empty).colData);
            configData.HeaderColsList.Add(new CYRARELCopyMRPToRate(++account, hfd4.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyPCostToRate(++account, hfd4.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyOSPToRate(++account, hfd4.address).colData);
            configData.HeaderColsList.Add(new FI_PartyCreation(++account, hfd4.address).colData);
            // A case-sensitive string comparison. The product-creation column is left out only
            // when the mode is exactly "Offline".
            if (!LoginUserSession._dataBaseMode.Equals("Offline"))
            {
                configData.HeaderColsList.Add(new FI_ProductCreation(++account, hfd4.address).colData);
            }

            // Groups are registered in the order H0, H2, H3, not in the order they were built.
            configData.HfdList.Add(hfd4);
            configData.HfdList.Add(hfd1);
            configData.HfdList.Add(hfd3);

            //############################--------------Ends---------------############################//

            //Body Definition
            //############################-------------Starts--------------############################//

            BFD bfd = new BFD(1)
            {
                TabName = "Products",
                RequiredFooter = 1,
                address = FTabs.B1.ToString(),
            };

            // All three menu items share the host's context-menu interface and are bound to the B1
            // grid's address. This makes the menu act on the product grid rows.
            CustomMenuItem menuitem = new CustomMenuItem(_icontextMenu, "Modify")
            {
                address = bfd.address,
            };

            CustomMenuItem menuitem1 = new CustomMenuItem(_icontextMenu, "Delete")
            {
                address = bfd.address,
            };
            // Header sets the visible text, while "DeleteInvalidRows" is the value passed to the
            // menu item's constructor.
            CustomMenuItem menuFIDeleteInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows")
            {
                address = bfd.address,
                Header = "Delete Invalid Rows"
            };

            // The array order (Modify, Delete, Delete Invalid Rows) is the order in which the
            // items are stored on the grid.
            bfd._menuItemsList = new CustomMenuItem[] { menuitem, menuitem1, menuFIDeleteInvalidRows };

            bfd.RowDefinitions = 2;
            bfd.ColSpan = 2;

            // The body has its own counter, separate from the header counter, so body column
            // numbers start again at 1 with the product column.
            int bodycount = 0;

            bfd.bodyColsList.Add(new FENLATROProduct(++bodycount, bfd.address).colData);
            bfd.bodyColsList.Add(new VELTERELArticleFormulaColumn(++bodycount, bfd.address).colData);
            bfd.bodyColsList.Add(new FIBaseUnit(++bodycount, bfd.address).colData);
            bfd.bodyColsList.Add(new FIProductHSN(++bodycount, bfd.address, false).colData);
            bfd.bodyColsList.Add(new FIBrand(++bodycount, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FICategory(++bodycount, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FISubCategory(++bodycount, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIType(++bodycount, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIColour(++bodycount, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FISize(++bodycount, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FISubType(++bodycount, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIFit(++bodycount, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIFashion(++bodycount, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIPattern(++bodycount, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIStyleNo(++bodycount, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIDesignNo(++bodycount, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIPartNo(++bodycount, bfd.address, true, true).colData);
            // The columns through PartNo are numbered 1 to 17. With expiry dates on, ExpiryDate is
            // 18 and FPendingVNo is 19. With them off, FPendingVNo is 18.
            if (LoginUserFeatures.EnableExpiryDate)
            {
                bfd.bodyColsList.Add(new CYRARELExpiryDate(++bodycount, bfd.address, true).colData);
            }
            // The pending columns are placed between the product attributes and the quantity and
            // amount columns.
            bfd.bodyColsList.Add(new FPendingVNo(++bodycount, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingVNoDate(++bodycount, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingRefBillNo(++bodycount, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingRefBillDate(++bodycount, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingQty(++bodycount, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingBalanceQty(++bodycount, bfd.address).colData);

            bfd.bodyColsList.Add(new FENLATROQty(++bodycount, bfd.address).colData);
            bfd.bodyColsList.Add(new FENLATRORate(++bodycount, bfd.address).colData);
            bfd.bodyColsList.Add(new CYRARELGross(++bodycount, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFFIMRP(++bodycount, bfd.address).colData);
            bfd.bodyColsList.Add(new FIMRPAmount(++bodycount, bfd.address).colData);
            bfd.bodyColsList.Add(new FENLATRODiscRate(++bodycount, bfd.address).colData);
            bfd.bodyColsList.Add(new FENLATRODisc(++bodycount, bfd.address).colData);
            bfd.bodyColsList.Add(new FENLATROAddlDiscRate(++bodycount, bfd.address).colData);
            bfd.bodyColsList.Add(new FENLATROAddlDisc(++bodycount, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFGMD(++bodycount, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFFIAV(++bodycount, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFFICGSTRate(++bodycount, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFCGST(++bodycount, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFFISGSTRate(++bodycount, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFSGST(++bodycount, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFFIIGSTRate(++bodycount, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFIGST(++bodycount, bfd.address).colData);
            bfd.bodyColsList.Add(new CYRARELNet(++bodycount, bfd.address).colData);
            bfd.bodyColsList.Add(new FENLATROBarcodes(++bodycount, bfd.address).colData);
            bfd.bodyColsList.Add(new FBarcodeDetails(++bodycount, bfd.address).colData);
            bfd.bodyColsList.Add(new FENLATRONarration(++bodycount, bfd.address).colData);
            // These three linked columns follow Narration and are the last fixed body columns. Any
            // integration columns are appended after them.
            bfd.bodyColsList.Add(new RGFPCLinkedTransId(++bodycount, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFPCLinkedRNo(++bodycount, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFPCLinkedQty(++bodycount, bfd.address).colData);

            if (_zraHelp.IntegrationTypeValidation())
            {
                // The helper receives the body column list as it is at this point, and whatever it
                // returns is appended to that same list.
                bfd.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bfd.address, bfd.bodyColsList));
            }

            // Only one body grid is registered. Functionality later finds it by its B1 address.
            configData.BfdList.Add(bfd);

            //############################-------------Ends----------------############################//
            return configData;
        }

        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> ScreenFunctionalityList = new List<ScreenLevelFunctionalityData>();

            // Only the grid registered under the B1 address gets the pending link. If no
            // such grid exists, an empty list is returned and the screen has no pending
            // functionality.
            BFD[] bfds = configData.BfdList.Where(x => x.address.Equals(FTabs.B1.ToString())).ToArray();

            // ToArray never returns null, so the count is the real test. If more than one grid had
            // the B1 address, only the first would get the pending link.
            if (bfds != null && bfds.Count() > 0)
            {
                ScreenLevelFunctionalityData sfd = new ScreenLevelFunctionalityData(0);


                TransPendingsData tpd1 = new TransPendingsData(0);
                // Each FCols value is converted to its string form before it is stored. The
                // pending link therefore holds column identifiers as text, not as enum values.
                tpd1.PendingBranch = ((FCols)23).ToString();
                tpd1.PendingBase = ((FCols)26).ToString();
                tpd1.PendingItem = ((FCols)78).ToString();
                tpd1.PendingValue = ((FCols)85).ToString();
                // The pending type is stored as the integer value of the enum, unlike the column
                // fields above, which are stored as strings.
                tpd1.PendingType = (int)PendingType.PURCHASE_CLOSE_PENDING;
                // The functionality entry takes the grid's address, so it applies to the grid that
                // Functionality found.
                sfd.address = bfds[0].address;
                sfd._screenLevelPendingsList.Add(tpd1);
                ScreenFunctionalityList.Add(sfd);
            }

            // The result has either one entry, for the B1 grid, or none.
            return ScreenFunctionalityList;
        }
        #endregion
    }
}
