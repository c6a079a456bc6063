/*
 * Defines a transaction screen that moves stock between storage bins. GetSystemDefinedColumns
 * fills an FTransFeaturesData with grid sizing, four header groups and one product grid.
 * Functionality then reads that same object back and attaches a pending rule and a stock-ledger
 * entry to the product grid. The constructor must run first, because it captures the context-menu
 * target used by the grid's menu items and the menu data that Functionality passes to the
 * barcode-type lookup. Functionality finds the grid only by its B1 address, so it must be called
 * after GetSystemDefinedColumns has added that grid to the same configData.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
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
    /// Keeps no layout state beyond what the constructor captures. GetSystemDefinedColumns appends
    /// to the lists of the configData it is given rather than replacing them, so calling it twice
    /// on one object adds every group, column and grid a second time.
    /// </summary>
    public class RGFSTTBinDesign
    {
        /// <summary>
        /// Target passed to each CustomMenuItem of the product grid; it stays null when the
        /// constructor's argument does not implement IFContextMenu.
        /// </summary>
        private IFContextMenu _icontextMenu;
        /// <summary>
        /// Menu data that Functionality reads to get barcode types; it is set only in the
        /// constructor.
        /// </summary>
        private LandevelMenuItemData _fmData;
        TellaDex.Helpers.ZRAHelper _zraHelp;
        /// <summary>
        /// The argument may be any object. It is cast both to the form type and to the context-menu
        /// interface, and either cast can yield null. If it is not a LandevelBaseTrans, a blank
        /// LandevelMenuItemData is used so that _fmData is never null when Functionality reads it.
        /// </summary>
        public RGFSTTBinDesign(object obj)
        {
            LandevelBaseTrans formObj = obj as LandevelBaseTrans;
            _icontextMenu = (obj as IFContextMenu);

            if (formObj != null)
            {
                _fmData = formObj.FMData;
            }
            else
            {
                _fmData = new LandevelMenuItemData();
            }
        }

        /// <summary>
        /// Changes and returns the configData it receives. Header columns share one running
        /// counter, pos, across all four header groups, so numbering continues from group to group:
        /// the header group takes positions 1 to 18, Summary 19 to 22 and Products 23 to 28. Body
        /// columns use a separate counter, pos1.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "STBN";

            // Three row heights (35, 15, 50) and, below, two column widths (70, 30); each set adds
            // up to 100.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50 });

            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });

            // A header column is tied to its group only by the address string, here the H2 tab
            // name. The group object is added to HfdList after all groups are built.
            HFD hfdH1 = new HFD(0);
            hfdH1.GBName = "Header";
            hfdH1.RowDefinitions = 0;
            hfdH1.ColumnDefinitions = 0;
            hfdH1.address = FTabs.H2.ToString();
            // pos starts at 0 and is incremented before each Add, so the first column, the date,
            // gets position 1 and the branch gets 2.
            int pos = 0;
            pos += 1; configData.HeaderColsList.Add(new TellaDex.Helpers.FIDate(pos, hfdH1.address).colData);
            pos += 1; configData.HeaderColsList.Add(new TellaDex.Helpers.FIBranch(pos, hfdH1.address).colData);
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(hfdH1.address, pos));
            }
            pos += 1; configData.HeaderColsList.Add(new CYRARELLocation(pos, hfdH1.address).colData);
            pos += 1; configData.HeaderColsList.Add(new CYRARELStorageBin(pos, hfdH1.address).colData);

            // The destination fields mirror the source fields above in the same order (branch,
            // location, bin), and each is given an explicit caption.
            pos += 1; configData.HeaderColsList.Add(new RGFSTToBranch(pos, hfdH1.address,"To Branch").colData);
            pos += 1; configData.HeaderColsList.Add(new CYRARELToLocation(pos, hfdH1.address,"To Location").colData);
            pos += 1; configData.HeaderColsList.Add(new CYRARELToStorageBin(pos, hfdH1.address,"To StorageBin").colData);
            
            // Passes the caption "Sales A/C" and the SundryDebtors group, converted to an int, to
            // the contra-account column.
            pos += 1; configData.HeaderColsList.Add(new TellaDex.Helpers.FIContraAccount(pos, hfdH1.address, true, "Sales A/C", Convert.ToInt32(MstTypeGroups.SundryDebtors)).colData);
            pos += 1; configData.HeaderColsList.Add(new TellaDex.Helpers.FITaxClass(pos, hfdH1.address).colData);
            pos += 1; configData.HeaderColsList.Add(new CYRARELPriceList(pos, hfdH1.address).colData);
            pos += 1; configData.HeaderColsList.Add(new TellaDex.Helpers.FIVoucherType(pos, hfdH1.address).colData);
            pos += 1; configData.HeaderColsList.Add(new TellaDex.Helpers.FIExecutive(pos, hfdH1.address).colData);
            pos += 1; configData.HeaderColsList.Add(new TellaDex.Helpers.FIRefBillNo(pos, hfdH1.address).colData);//RefBillNo
            pos += 1; configData.HeaderColsList.Add(new TellaDex.Helpers.FIRefBillDate(pos, hfdH1.address).colData);//RefBillDate
            pos += 1; configData.HeaderColsList.Add(new TellaDex.Helpers.FCopyVNo(pos, hfdH1.address).colData);
            pos += 1; configData.HeaderColsList.Add(new TellaDex.Helpers.FCopyVNoFill(pos, hfdH1.address).colData);
            pos += 1; configData.HeaderColsList.Add(new TellaDex.Helpers.FIBBrowse(pos, hfdH1.address, true, "BBrowse").colData);
            pos += 1; configData.HeaderColsList.Add(new TellaDex.Helpers.FIRemarks(pos, hfdH1.address).colData);//FIRemarks

            // The Summary group at H3 has one column definition, unlike the header group's zero.
            // Its four round-off and bill-value columns continue the count at 19 to 22.
            HFD hfdH2 = new HFD(0);
            hfdH2.RowDefinitions = 0;
            hfdH2.ColumnDefinitions = 1;
            hfdH2.GBName = "Summary";
            hfdH2.address = FTabs.H3.ToString();
            pos += 1; configData.HeaderColsList.Add(new TellaDex.Helpers.FIBVBfrRoundoff(pos, hfdH2.address).colData);
            pos += 1; configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoffType(pos, hfdH2.address).colData);//FIRoundoffType
            pos += 1; configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoff(pos, hfdH2.address).colData);//FIRoundoff
            pos += 1; configData.HeaderColsList.Add(new TellaDex.Helpers.FIBillValue(pos, hfdH2.address).colData);

            // The Products header group at H1 turns off required validation and spans both layout
            // columns defined above.
            HFD hfdH3 = new HFD(0);
            hfdH3.GBName = "Products";
            hfdH3.address = FTabs.H1.ToString();
            hfdH3.RequiredValidation = false;
            hfdH3.RowDefinitions = 1;
            hfdH3.ColSpan = 2;
            pos += 1; configData.HeaderColsList.Add(new RGFHStorageBin(pos, hfdH3.address).colData);
            pos += 1; configData.HeaderColsList.Add(new CYRARELProductOutBarcode(pos, hfdH3.address).colData);//ProductOutBarcode
            pos += 1; configData.HeaderColsList.Add(new TellaDex.Helpers.FHeaderProduct(pos, hfdH3.address).colData);
            pos += 1; configData.HeaderColsList.Add(new TellaDex.Helpers.FIWOPQty(pos, hfdH3.address).colData);
            pos += 1; configData.HeaderColsList.Add(new TellaDex.Helpers.FHeaderRate(pos, hfdH3.address).colData);
            pos += 1; configData.HeaderColsList.Add(new CYRARELOutAdd(pos, hfdH3.address).colData);

            // The H0 group gets no GBName and no row or column definitions, unlike the other three
            // groups.
            HFD hfdH4 = new HFD(0);
            hfdH4.address = FTabs.H0.ToString();
            pos += 1; configData.HeaderColsList.Add(new TellaDex.Helpers.FIInclusive(pos, hfdH4.address).colData);
            // The attachment column is added only when the session's DocumentStatus flag is on.
            // With it, DoNotAppendQty is position 31; without it, DoNotAppendQty is 30, and every
            // later H0 column also moves down by one.
            if (LoginUserSession.DocumentStatus)
            {
                pos += 1; configData.HeaderColsList.Add(new FIDocumentAttachment(pos, hfdH4.address).colData);
            }

            pos += 1; configData.HeaderColsList.Add(new CYRARELDoNotAppendQty(pos, hfdH4.address).colData);
            pos += 1; configData.HeaderColsList.Add(new TellaDex.Helpers.FIsEWaybill(pos, hfdH4.address).colData);//FIsEWaybill
            pos += 1; configData.HeaderColsList.Add(new TellaDex.Helpers.FEWaybillDetails(pos, hfdH4.address).colData);//FEWaybillDetails
            pos += 1; configData.HeaderColsList.Add(new CYRARELShowQty(pos, hfdH4.address).colData);

            pos += 1; configData.HeaderColsList.Add(new CYRARELCopyWSPToRate(pos, hfdH4.address).colData);
            pos += 1; configData.HeaderColsList.Add(new CYRARELCopyPRateToRate(pos, hfdH4.address, string.Empty).colData);
            pos += 1; configData.HeaderColsList.Add(new CYRARELCopyMRPToRate(pos, hfdH4.address).colData);
            pos += 1; configData.HeaderColsList.Add(new CYRARELCopyPCostToRate(pos, hfdH4.address).colData);
            pos += 1; configData.HeaderColsList.Add(new CYRARELCopyOSPToRate(pos, hfdH4.address).colData);
            pos += 1; configData.HeaderColsList.Add(new CYRARELSearchPanel(pos, hfdH4.address).colData);
            // Groups are added to HfdList in the order H0, header, summary, products, which
            // differs from the order they were built above.
            configData.HfdList.Add(hfdH4);

            configData.HfdList.Add(hfdH1);
            configData.HfdList.Add(hfdH2);
            configData.HfdList.Add(hfdH3);


            //////////////////////////////////BODY PRODUCTS DESIGN//////////////////////////////////
            BFD bfdB8 = new BFD(1);
            bfdB8.TabName = "Products";
            bfdB8.RequiredFooter = 1;
            bfdB8.address = FTabs.B1.ToString();
            bfdB8.ColSpan = 2;
            // All three row menu items share the B1 address and the same context-menu object; only
            // the third one sets its Header explicitly.
            CustomMenuItem modifyMenu = new CustomMenuItem(_icontextMenu, LandevelMenuActionItems.Modify.ToString());
            modifyMenu.address = bfdB8.address;
            CustomMenuItem deleteMenu = new CustomMenuItem(_icontextMenu, LandevelMenuActionItems.Delete.ToString());
            deleteMenu.address = bfdB8.address;
            CustomMenuItem deleteInvalidRowsMenu = new CustomMenuItem(_icontextMenu, LandevelMenuActionItems.DeleteInvalidRows.ToString());
            deleteInvalidRowsMenu.address = bfdB8.address;
            deleteInvalidRowsMenu.Header = "Delete Invalid Rows";

            CustomMenuItem[] menuItemsList1 = new CustomMenuItem[] { modifyMenu, deleteMenu, deleteInvalidRowsMenu };
            bfdB8._menuItemsList = menuItemsList1;

            bfdB8.RowDefinitions = 2;

            // Body positions start again from 0 and are numbered independently of the header, so
            // the product column is 1, the base unit 3 and the part number 17.
            int pos1 = 0;
            pos1 += 1; bfdB8.bodyColsList.Add(new FENLATROProduct(pos1, bfdB8.address).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new VELTERELArticleFormulaColumn(pos1, bfdB8.address).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new FIBaseUnit(pos1, bfdB8.address).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new TellaDex.Helpers.FIProductHSN(pos1, bfdB8.address, false).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new TellaDex.Helpers.FIBrand(pos1, bfdB8.address, true, true).colData);

            pos1 += 1; bfdB8.bodyColsList.Add(new TellaDex.Helpers.FICategory(pos1, bfdB8.address, true, true).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new TellaDex.Helpers.FISubCategory(pos1, bfdB8.address, true, true).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new TellaDex.Helpers.FIType(pos1, bfdB8.address, true, true).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new TellaDex.Helpers.FIColour(pos1, bfdB8.address, true, true).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new TellaDex.Helpers.FISize(pos1, bfdB8.address, true, true).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new TellaDex.Helpers.FISubType(pos1, bfdB8.address, true, true).colData);

            pos1 += 1; bfdB8.bodyColsList.Add(new TellaDex.Helpers.FIFit(pos1, bfdB8.address, true, true).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new TellaDex.Helpers.FIFashion(pos1, bfdB8.address, true, true).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new TellaDex.Helpers.FIPattern(pos1, bfdB8.address, true, true).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new TellaDex.Helpers.FIStyleNo(pos1, bfdB8.address, true, true).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new TellaDex.Helpers.FIDesignNo(pos1, bfdB8.address, true, true).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new TellaDex.Helpers.FIPartNo(pos1, bfdB8.address, true, true).colData);
            // With EnableExpiryDate on, expiry is position 18 and FPendingVNo is 19. With it off,
            // FPendingVNo takes 18 and every later body column moves down by one.
            if (LoginUserFeatures.EnableExpiryDate)
            {
                pos1 += 1; bfdB8.bodyColsList.Add(new CYRARELExpiryDate(pos1, bfdB8.address, true).colData);
            }
            pos1 += 1; bfdB8.bodyColsList.Add(new TellaDex.Helpers.FPendingVNo(pos1, bfdB8.address).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new TellaDex.Helpers.FPendingQty(pos1, bfdB8.address).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new TellaDex.Helpers.FPendingBalanceQty(pos1, bfdB8.address).colData);

            // The quantity block is unit, RGFCF, quantity and quantity in base unit. Functionality
            // uses the QtyInBU column as both the stock-ledger key and its output quantity.
            pos1 += 1; bfdB8.bodyColsList.Add(new CYRARELUnitId(pos1, bfdB8.address).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new RGFCF(pos1, bfdB8.address).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new FENLATROQty(pos1, bfdB8.address).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new CYRARELQtyInBU(pos1, bfdB8.address).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new FBarcodesChange(pos1, bfdB8.address).colData);

            pos1 += 1; bfdB8.bodyColsList.Add(new FENLATRORateInBU(pos1, bfdB8.address).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new FENLATRORate(pos1, bfdB8.address).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new CYRARELGross(pos1, bfdB8.address).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new RGFFIMRP(pos1, bfdB8.address).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new TellaDex.Helpers.FIMRPAmount(pos1, bfdB8.address).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new FENLATRODiscRate(pos1, bfdB8.address).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new FENLATRODisc(pos1, bfdB8.address).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new FENLATROAddlDiscRate(pos1, bfdB8.address).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new FENLATROAddlDisc(pos1, bfdB8.address).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new RGFGMD(pos1, bfdB8.address).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new CYRARELWinPRate(pos1, bfdB8.address, true, true).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new RGFPCost(pos1, bfdB8.address, true, true).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new RGFRSP(pos1, bfdB8.address, true, true).colData);
            // WSP and OSP follow the same rule as the expiry column: each disabled flag removes
            // one position and shifts the rest. So the position of RGFFIAV and of every later
            // column depends on which of EnableExpiryDate, EnableWSP and EnableOSP are on.
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableWSP)
            {
                pos1 += 1; bfdB8.bodyColsList.Add(new RGFWSP(pos1, bfdB8.address, true).colData);
            }
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableOSP)
            {
                pos1 += 1; bfdB8.bodyColsList.Add(new RGFOSP(pos1, bfdB8.address, true).colData);
            }
            pos1 += 1; bfdB8.bodyColsList.Add(new RGFFIAV(pos1, bfdB8.address).colData);

            // Rate and amount pairs for CGST, SGST and IGST, in that order, followed by the net
            // column.
            pos1 += 1; bfdB8.bodyColsList.Add(new RGFFICGSTRate(pos1, bfdB8.address).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new RGFCGST(pos1, bfdB8.address).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new RGFFISGSTRate(pos1, bfdB8.address).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new RGFSGST(pos1, bfdB8.address).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new RGFFIIGSTRate(pos1, bfdB8.address).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new RGFIGST(pos1, bfdB8.address).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new CYRARELNet(pos1, bfdB8.address).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new FENLATROBarcodes(pos1, bfdB8.address).colData);
            // Per-row storage bin column. Functionality names CYRARELColNames.BBinId as the bin column
            // for the stock ledger.
            pos1 += 1; bfdB8.bodyColsList.Add(new RGFBStorageBin(pos1, bfdB8.address, FDataTypes.VELTERELStorageBin.ToString(), true).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new FENLATRONarration(pos1, bfdB8.address).colData);
            pos1 += 1; bfdB8.bodyColsList.Add(new CYRARELReqId(pos1, bfdB8.address).colData);

            if (_zraHelp.IntegrationTypeValidation())
            {
                bfdB8.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bfdB8.address, bfdB8.bodyColsList));
            }

            // The grid is appended to BfdList, and this is what Functionality's B1 lookup later
            // finds.
            configData.BfdList.Add(bfdB8);
            //////////////////////////////////BODY PRODUCTS DESIGN//////////////////////////////////

            return configData;
        }
        /// <summary>
        /// Builds the pending and stock-ledger rules for the product grid. If no body grid has the
        /// B1 address, it returns an empty list.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            // The result holds at most one entry, built for the first grid whose address is B1.
            List<ScreenLevelFunctionalityData> functionalityList = new List<ScreenLevelFunctionalityData>();
            // Matches by address string only. If GetSystemDefinedColumns ran twice on the same
            // configData, two grids would match and only bfds[0] would be used.
            var bfds = configData.BfdList.Where(x => x.address.Equals(FTabs.B1.ToString())).ToArray();
            if (bfds != null && bfds.Count() > 0)
            {
                ScreenLevelFunctionalityData stockLedgerData = new ScreenLevelFunctionalityData();

                // The branch, base item, barcode and net-value columns come from the standard
                // column set. The to-branch side is mapped to the ToBinId column, and the pending
                // type is stored as the int value of FOutForCorrection20.
                TransPendingsData pendings = new TransPendingsData();
                pendings.PendingBranch = FCols.BranchId.ToString();
                pendings.PendingBase = FCols.FItem.ToString();
                pendings.PendingItem = FCols.Barcodes.ToString();
                pendings.PendingValue = FCols.Nett.ToString();
                pendings.PendingType = Convert.ToInt32(PendingType.FOutForCorrection20);
                pendings.PendingToBranch = CYRARELColNames.ToBinId.ToString();

                // The pending rule is attached under the matched grid's address, which is B1
                // because of the filter above.
                stockLedgerData.address = bfds[0].address;
                stockLedgerData._screenLevelPendingsList.Add(pendings);

                // Key and OutputQty both name QtyInBU, so the ledger entry is keyed on and posts
                // the base-unit quantity. ProductId identifies the barcode, PRate supplies the
                // rate, and TabId marks the entry as a bin transfer.
                FTransStockLedgerData data = new FTransStockLedgerData();
                TellaDex.Helpers.TransConfigHelper helper = new TellaDex.Helpers.TransConfigHelper();

                // The barcode types come from the menu data. This is the blank instance when the
                // constructor was not given a LandevelBaseTrans.
                data.TransBarcodeType = helper.GetCYRARELTransBarcodeTypes(_fmData);
                data.Key = CYRARELColNames.QtyInBU.ToString();
                data.BarcodeId = FCols.ProductId.ToString();
                data.BarcodeIdTabName = FTabs.B1.ToString();
                data.OutputQty = CYRARELColNames.QtyInBU.ToString();
                data.OutputQtyTabName = FTabs.B1.ToString();
                data.TabId = StockLedgerTabIds.CYRARELBinTransfer.ToString();
                data.Rate = FCols.PRate.ToString();
                data.RateTabName = FTabs.B1.ToString();
                // Every column this ledger entry reads, including the bin, is on the B1 product
                // grid.
                data.BinId = CYRARELColNames.BBinId.ToString();
                data.BinIdTabName = FTabs.B1.ToString();

                // The stock-ledger data and the pending rule travel together in the same
                // ScreenLevelFunctionalityData, which becomes the single entry of the result.
                stockLedgerData._screenLevelStockLedgerList.Add(data);
                functionalityList.Add(stockLedgerData);
            }
            // Returns an empty list, not null, when configData has no B1 grid.
            return functionalityList;
        }

    }
}
