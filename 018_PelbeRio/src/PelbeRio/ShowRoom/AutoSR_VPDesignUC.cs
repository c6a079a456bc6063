/*
 * Fills a caller-supplied FTransFeaturesData with the layout of a transaction screen and returns
 * that same object. It sets grid row and column sizes, adds header fields in three address groups
 * (Header, Summary and party details), then adds two body grids, "Vehicle Models" and "Products".
 * The constructor stores a context-menu handler that the body grids' delete menu items are wired
 * to, so the instance must be built before GetSystemDefinedColumns runs. Header field ordinals run
 * on from group to group, while each body grid restarts its numbering at 1. Functionality
 * contributes no screen-level behaviour.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Controls;
using System.Linq;
using PelbeRio.ShowRoom.SRHelper;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using CalveRel.Constants;
using System.CodeDom;

namespace PelbeRio.ShowRoom
{
    public class AutoSR_VPDesignUC
    {
        /// <summary>
        /// Set from the constructor argument and passed to every CustomMenuItem the body grids
        /// create; it is null when that argument is not an IFContextMenu.
        /// </summary>
        private IFContextMenu _icontextMenu;





        public AutoSR_VPDesignUC(object obj, LandevelMenuItemData fmData)
        {
            // The as cast yields null instead of throwing when obj has another type, so a wrong
            // argument surfaces only later, through the menu items.
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Works on the passed object and returns it, so the caller's DesignList, HeaderColsList,
        /// HfdList and BfdList must already exist. Entries are only appended, so calling this twice
        /// on the same object adds every row, column, field and grid a second time.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, int menuItemId)
        {
            configData.DefaultVS = "VP";
            // The three row heights add up to 100, as do the two column widths added below.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });
            var hfd = new HFD(0) { GBName = "Header", RowDefinitions = 0, ColumnDefinitions = 0, address = FTabs.Header.ToString() };

            // A single counter numbers every header field in turn, and the pre-increment makes the
            // first field 1. Traced through: Date is 1, Remarks 15, the Summary fields 16 to 29,
            // party creation 30, and the attachment field 31 when it is present.
            int i = 0;
            configData.HeaderColsList.Add(new AutoSR_Date(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BranchId(++i, hfd.address, true).colData);
            configData.HeaderColsList.Add(new AutoSR_LocationId(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BinId(++i, hfd.address).colData);
            // Built apart from the others so its width and required flag can be changed before it
            // is added, as field 5.
            var partyAccount = new FIAccount(++i, hfd.address, true, Convert.ToInt32(MstTypeGroups.Debtors)).colData;
            partyAccount.Width = 410;
            // Only the SRCB menu makes the party account optional; for every other menu IsRequired
            // stays as the column class set it.
            if (menuItemId.Equals(Convert.ToInt32(MenuItemId.SRCB)))
            {
                partyAccount.IsRequired = false;
            }
            configData.HeaderColsList.Add(partyAccount);
            configData.HeaderColsList.Add(new FIRoundoffAccount(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new FITaxClass(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSR_PriceListId(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++i, hfd.address).colData);
            // Summary fields carry the H1 address instead of the Header address, but their
            // numbering carries on at 16.
            var bvSummary = new HFD(0) { ColumnDefinitions = 1, GBName = "Summary", address = FTabs.H1.ToString() };
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++i, bvSummary.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++i, bvSummary.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++i, bvSummary.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++i, bvSummary.address).colData);
            configData.HeaderColsList.Add(new AutoSR_SIProductCharges(++i, bvSummary.address).colData);
            configData.HeaderColsList.Add(new FINPAV(++i, bvSummary.address).colData);
            configData.HeaderColsList.Add(new FINPCGST(++i, bvSummary.address).colData);
            configData.HeaderColsList.Add(new FINPSGST(++i, bvSummary.address).colData);
            configData.HeaderColsList.Add(new FINPIGST(++i, bvSummary.address).colData);
            configData.HeaderColsList.Add(new AutoSR_HCess(++i, bvSummary.address).colData);
            configData.HeaderColsList.Add(new AutoSR_PAV(++i, bvSummary.address, true).colData);
            configData.HeaderColsList.Add(new AutoSR_PSGST(++i, bvSummary.address, true, true, true).colData);
            configData.HeaderColsList.Add(new AutoSR_PCGST(++i, bvSummary.address, true, true, true).colData);
            configData.HeaderColsList.Add(new AutoSR_PIGST(++i, bvSummary.address, true, true, true).colData);
            var bvCollection = new HFD(0) { RowDefinitions = 0, ColumnDefinitions = 1, GBName = "Collection", address = FTabs.H2.ToString() };
            var partyDetails = new HFD(0) { address = FTabs.H0.ToString() };
            configData.HeaderColsList.Add(new FIPartyCreation(++i, partyDetails.address).colData);
            // The attachment field exists only when the session flag is true; otherwise the header
            // ends at ordinal 30.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++i, partyDetails.address).colData);
            }
            // Groups are added in this order, which differs from the order their fields were
            // numbered; each field holds its group's address string instead of a position in this
            // list.
            configData.HfdList.Add(partyDetails);
            configData.HfdList.Add(hfd);
            configData.HfdList.Add(bvSummary);
            // First body grid, at the Body address, with a footer and a default row requested
            // through the two flags.
            var vgvpBody = new BFD(1)
            {
                TabName = "Vehicle Models",
                RequiredFooter = 1,
                RequiredDefaultRow = 1,
                address = FTabs.Body.ToString()
            };
            // Both context items share the stored menu handler and this grid's address; the second
            // also sets an explicit Header label for its command name.
            var delRow = new CustomMenuItem(_icontextMenu, "Delete") { address = vgvpBody.address };
            var delInvalidRow = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows") { address = vgvpBody.address, Header = "Delete Invalid Rows" };
            // Assigning a new array replaces any menu list the grid already had.
            vgvpBody._menuItemsList = new[] { delRow, delInvalidRow };
            vgvpBody.RowDefinitions = 3;
            vgvpBody.ColSpan = 2;
            // Reset so the body columns number from 1: vehicle model is 1 and narration is 21.
            i = 0;
            vgvpBody.bodyColsList.Add(new AutoSR_VehicleModelId(++i, vgvpBody.address, false).colData);
            vgvpBody.bodyColsList.Add(new AutoSR_ColorId(++i, vgvpBody.address, false).colData);
            vgvpBody.bodyColsList.Add(new AutoSR_VehicleTypeId(++i, vgvpBody.address, false, false).colData);
            vgvpBody.bodyColsList.Add(new FIProductHSN(++i, vgvpBody.address, true).colData);
            vgvpBody.bodyColsList.Add(new AutoSR_BQty(++i, vgvpBody.address, false).colData);
            vgvpBody.bodyColsList.Add(new AutoSR_Rate(++i, vgvpBody.address, false).colData);
            vgvpBody.bodyColsList.Add(new AutoSR_Gross(++i, vgvpBody.address).colData);
            vgvpBody.bodyColsList.Add(new AutoSR_DiscRate(++i, vgvpBody.address).colData);
            vgvpBody.bodyColsList.Add(new AutoSR_Disc(++i, vgvpBody.address).colData);
            vgvpBody.bodyColsList.Add(new AutoSR_GMD(++i, vgvpBody.address).colData);
            vgvpBody.bodyColsList.Add(new AutoSR_Av(++i, vgvpBody.address).colData);
            vgvpBody.bodyColsList.Add(new AutoSR_CGSTRate(++i, vgvpBody.address).colData);
            vgvpBody.bodyColsList.Add(new AutoSR_CGST(++i, vgvpBody.address).colData);
            vgvpBody.bodyColsList.Add(new AutoSR_SGSTRate(++i, vgvpBody.address).colData);
            vgvpBody.bodyColsList.Add(new AutoSR_SGST(++i, vgvpBody.address).colData);
            vgvpBody.bodyColsList.Add(new AutoSR_IGSTRate(++i, vgvpBody.address).colData);
            vgvpBody.bodyColsList.Add(new AutoSR_IGST(++i, vgvpBody.address).colData);
            vgvpBody.bodyColsList.Add(new AutoSR_CessRate(++i, vgvpBody.address).colData);
            vgvpBody.bodyColsList.Add(new AutoSR_Cess(++i, vgvpBody.address).colData);
            vgvpBody.bodyColsList.Add(new AutoSR_Net(++i, vgvpBody.address).colData);
            vgvpBody.bodyColsList.Add(new AutoSR_Narration(++i, vgvpBody.address).colData);
            configData.BfdList.Add(vgvpBody);
            // Second body grid, at the BB address, offering only a Delete item.
            var vpfBody = new BFD(1)
            {
                TabName = "Products",
                RequiredFooter = 1,
                RequiredDefaultRow = 1,
                address = FTabs.BB.ToString()
            };
            var delFAddRow = new CustomMenuItem(_icontextMenu, "Delete") { address = vpfBody.address };
            vpfBody._menuItemsList = new[] { delFAddRow };
            vpfBody.RowDefinitions = 3;
            // CheckBody is cleared on this grid only; the vehicle grid keeps whatever default BFD
            // gives it.
            vpfBody.CheckBody = false;
            vpfBody.ColSpan = 2;
            // Reset again, so product is 1 and narration is 18 in this grid.
            i = 0;
            vpfBody.bodyColsList.Add(new AutoSR_SIProduct(++i, vpfBody.address, true).colData);
            vpfBody.bodyColsList.Add(new FIProductCode(++i, vpfBody.address).colData);
            vpfBody.bodyColsList.Add(new FIProductHSN(++i, vpfBody.address, true).colData);
            vpfBody.bodyColsList.Add(new AutoSR_SIQty(++i, vpfBody.address, false, true).colData);
            vpfBody.bodyColsList.Add(new AutoSR_SIRate(++i, vpfBody.address).colData);
            vpfBody.bodyColsList.Add(new AutoSR_SIGross(++i, vpfBody.address).colData);
            vpfBody.bodyColsList.Add(new AutoSR_SIDiscRate(++i, vpfBody.address).colData);
            vpfBody.bodyColsList.Add(new AutoSR_SIDisc(++i, vpfBody.address).colData);
            vpfBody.bodyColsList.Add(new AutoSR_SIGMD(++i, vpfBody.address).colData);
            vpfBody.bodyColsList.Add(new AutoSR_SIAV(++i, vpfBody.address).colData);
            vpfBody.bodyColsList.Add(new AutoSR_SICGSTRate(++i, vpfBody.address).colData);
            vpfBody.bodyColsList.Add(new AutoSR_SICGST(++i, vpfBody.address).colData);
            vpfBody.bodyColsList.Add(new AutoSR_SISGSTRate(++i, vpfBody.address).colData);
            vpfBody.bodyColsList.Add(new AutoSR_SISGST(++i, vpfBody.address).colData);
            vpfBody.bodyColsList.Add(new AutoSR_SIIGSTRate(++i, vpfBody.address).colData);
            vpfBody.bodyColsList.Add(new AutoSR_SIIGST(++i, vpfBody.address).colData);
            vpfBody.bodyColsList.Add(new AutoSR_SINet(++i, vpfBody.address).colData);
            vpfBody.bodyColsList.Add(new AutoSR_SINarration(++i, vpfBody.address).colData);
            configData.BfdList.Add(vpfBody);


            // Select is deferred, so ToList is what makes the lambda run for each header field,
            // including the party account and any attachment field added earlier. The list it
            // builds is thrown away, and the label width of 100 overrides whatever each column
            // class set.
            configData.HeaderColsList.Select(x =>
            {
                x.LabelWidth = 100;
                return x;
            }).ToList();
            return configData;
        }

        /// <summary>
        /// Returns a new empty list on each call, whatever configData holds.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData) => new List<ScreenLevelFunctionalityData>();




    }
}
