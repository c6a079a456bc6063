/*
 * Builds the screen configuration for a purchase quotation authorisation transaction by filling an
 * FTransFeaturesData with grid sizes, four header field groups and one product body grid.
 * GetSystemDefinedColumns adds the columns to each group and numbers them with running counters.
 * Header columns share one counter across all groups, so their numbers never repeat. Body columns
 * use their own counter. Functionality reads back the body grid at address B1 and attaches a
 * pending-orders mapping to it, so it finds nothing unless the configuration has already been
 * filled with that grid.
 */
using System.Collections.Generic;
using System.Linq;
using TellaDex.Helpers;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using CalroVio.Enums;
using FI_TransDesigner.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using static TellaDex.Helpers.FIBranch;
using static TellaDex.Helpers.FIDate;
using static FI_SessionLib.Constants.LoginUserFeatures;
using static FI_SessionLib.Constants.LoginUserSession;
using static FI_TransDesigner.Enums.FI_PartyGST;
using static FI_TransDesigner.Enums.FI_PartyMobile;
using static FI_TransDesigner.Enums.FI_PartyEmail;
using System.Windows.Controls;
using static FI_TransDesigner.Enums.FI_PartyAdd1;
using static FI_TransDesigner.Enums.FI_PartyAdd2;

namespace WelroLor.Transactions
{
    public class CYRAREL_Procur_PurchaseQuotationAuthDesign
    {
        #region Declaration

        /// <summary>
        /// Set by casting the constructor argument with `as`, so it is null when that object does
        /// not implement IFContextMenu; it is handed to every CustomMenuItem of the body grid.
        /// </summary>
        readonly IFContextMenu _icontextMenu;
        /// <summary>
        /// Holds the host transaction's FMData when the argument is a FusilBaseTrans, otherwise a
        /// newly created FusilMenuItemData.
        /// </summary>
        readonly FusilMenuItemData _fmData;
        /// <summary>
        /// Consulted twice in GetSystemDefinedColumns to decide whether extra exchange-rate header
        /// columns and extra body columns are added.
        /// </summary>
        readonly ZRAHelper _zraHelp;
        #endregion

        #region Interface methods

        /// <summary>
        /// The same argument is cast twice, so one host object can supply both the transaction menu
        /// data and the context menu; neither `as` cast throws on a mismatched type.
        /// </summary>
        public CYRAREL_Procur_PurchaseQuotationAuthDesign(object obj)
        {
            var calledTransactions = obj as FusilBaseTrans;
            _icontextMenu = obj as IFContextMenu;

            // A non-FusilBaseTrans argument, including null, falls back to an empty
            // FusilMenuItemData.
            if (calledTransactions != null)
                _fmData = calledTransactions.FMData;
            else
                _fmData = new FusilMenuItemData();
        }

        /// <summary>
        /// Appends to the lists already in configData and returns that same instance, so a second
        /// call on one object adds a second copy of every entry.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {

            #region Design
            configData.DefaultVS = "PQA";


            // Three row heights (35, 15, 50) and two column widths (70, 30) are declared; each set
            // totals 100.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 50 });

            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 30 });



            #endregion

            #region Header

            #region Header Info

            // Group values here (row 0, column 0), the collection group (0, 1) and the product
            // search group (1, 0, spanning two) line up with the row and column indexes declared
            // in DesignList.
            var header = new HFD(0)
            {
                GBName = "Header",
                RowDefinitions = 0,
                ColumnDefinitions = 0,
                address = FTabs.H2.ToString()
            };

            // The prefix increment makes the first header column 1, and the counter keeps running
            // through the collection, product search and extra search groups.
            int hnum = 0;

            // Traced: date gets 1, time gets 2, branch gets 3.
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDate(++hnum, header.address).colData);

            configData.HeaderColsList.Add(new TellaDex.Helpers.FITime(++hnum, header.address).colData);

            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBranch(++hnum, header.address).colData);

            // hnum is passed by value and not advanced by this call, so the location column below
            // gets 4 whether or not these columns are added.
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(header.address, hnum));
            }

            configData.HeaderColsList.Add(new CYRARELLocation(++hnum, header.address).colData);

            configData.HeaderColsList.Add(new CYRARELStorageBin(++hnum, header.address).colData);

            // The account lookup is limited to the sundry creditors account group.
            configData.HeaderColsList.Add(new FIAccount(++hnum, header.address, true, (int)MstTypeGroups.MstAccCategListSundryCreditors).colData);

            configData.HeaderColsList.Add(new FI_PartyAdd1(++hnum, header.address).colData);

            configData.HeaderColsList.Add(new FI_PartyAdd2(++hnum, header.address).colData);

            configData.HeaderColsList.Add(new FI_PartyMobile(++hnum, header.address).colData);

            configData.HeaderColsList.Add(new FI_PartyEmail(++hnum, header.address).colData);

            configData.HeaderColsList.Add(new FI_PartyGST(++hnum, header.address).colData);

            // The contra account is captioned "Purchase A/C" and limited to the purchase account
            // group.
            configData.HeaderColsList.Add(new FIContraAccount(++hnum, header.address, true, "Purchase A/C", (int)MstTypeGroups.MstAccCategListPurchase).colData);

            configData.HeaderColsList.Add(new FIRoundoffAccount(++hnum, header.address).colData);

            // With the flag off, both columns are skipped and every later header number is two
            // lower; for example, tax class drops from 17 to 15.
            if (EnableAgentAndTransporter)
            {
                configData.HeaderColsList.Add(new CYRARELTransAgent(++hnum, header.address, true).colData);
                configData.HeaderColsList.Add(new CYRARELTransporter(++hnum, header.address, true).colData);
            }

            configData.HeaderColsList.Add(new FITaxClass(++hnum, header.address).colData);

            configData.HeaderColsList.Add(new CYRARELPriceList(++hnum, header.address).colData);

            configData.HeaderColsList.Add(new FIDiscPercentage(++hnum, header.address).colData);

            configData.HeaderColsList.Add(new FIDiscPersFill(++hnum, header.address).colData);

            configData.HeaderColsList.Add(new FIDiscAmount(++hnum, header.address).colData);

            configData.HeaderColsList.Add(new FIDiscAmountFill(++hnum, header.address).colData);

            configData.HeaderColsList.Add(new FIVoucherType(++hnum, header.address).colData);

            configData.HeaderColsList.Add(new FIExecutive(++hnum, header.address).colData);

            configData.HeaderColsList.Add(new FIRefBillNo(++hnum, header.address).colData);

            configData.HeaderColsList.Add(new FIRefBillDate(++hnum, header.address).colData);

            configData.HeaderColsList.Add(new FCopyVNo(++hnum, header.address).colData);

            configData.HeaderColsList.Add(new FCopyVNoFill(++hnum, header.address).colData);

            configData.HeaderColsList.Add(new FIRemarks(++hnum, header.address).colData);

            #endregion

            #region Collection Info

            // Collection group sits at H3 in column 1 and holds the bill value before round-off,
            // the round-off type and amount, and the final bill value.
            var clCt = new HFD(0)
            {
                RowDefinitions = 0,
                ColumnDefinitions = 1,
                GBName = "Collection",
                address = FTabs.H3.ToString()
            };

            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++hnum, clCt.address).colData);

            configData.HeaderColsList.Add(new FIRoundoffType(++hnum, clCt.address).colData);

            configData.HeaderColsList.Add(new FIRoundoff(++hnum, clCt.address).colData);

            configData.HeaderColsList.Add(new FIBillValue(++hnum, clCt.address).colData);

            #endregion

            #region Product Search Info

            // Product search group at H1 spans both columns and turns off required validation for
            // its fields.
            var ht = new HFD(0)
            {
                GBName = "Products",
                address = FTabs.H1.ToString(),
                RequiredValidation = false,
                RowDefinitions = 1,
                ColumnDefinitions = 0,
                ColSpan = 2
            };


            // The barcode search column is hidden before it is added but still takes a number from
            // hnum.
            var colart = new CYRARELProductOutBarcode(++hnum, ht.address).colData;
            colart.IsHidden = true;
            configData.HeaderColsList.Add(colart);

            configData.HeaderColsList.Add(new FHeaderProduct(++hnum, ht.address).colData);

            configData.HeaderColsList.Add(new FHQty(++hnum, ht.address).colData);

            configData.HeaderColsList.Add(new FHeaderRate(++hnum, ht.address).colData);

            configData.HeaderColsList.Add(new FAdd(++hnum, ht.address).colData);

            // The nested initializer `colData = { ... }` sets Caption, IsHidden and Width on the
            // colData object the new instance already holds rather than assigning a new one, and
            // that same object is then added.
            configData.HeaderColsList.Add(new CYRARELOutAdd(++hnum, ht.address)
            {
                colData =
            {
                Caption = "Barcodes Add",
                IsHidden = true,
                Width = 150
            }
            }.colData);

            #endregion

            #region Extra Search Info


            // The extra search group at H0 sets only an address, with no group name or grid
            // placement.
            var isr = new HFD(0)
            {
                address = FTabs.H0.ToString()
            };


            configData.HeaderColsList.Add(new FIInclusive(++hnum, isr.address).colData);

            configData.HeaderColsList.Add(new CYRARELSearchPanel(++hnum, isr.address).colData);

            // The attachment column exists only when DocumentStatus is on, which shifts the
            // numbers of the following columns by one.
            if (DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++hnum, isr.address).colData);
            }

            configData.HeaderColsList.Add(new CYRARELDoNotAppendQty(++hnum, isr.address).colData);

            configData.HeaderColsList.Add(new SendWhatsappmsg(++hnum, isr.address).colData);

            configData.HeaderColsList.Add(new CYRARELCopyWSPToRate(++hnum, isr.address).colData);
            // Unlike its sibling copy-to-rate columns, this one takes a third argument, passed as
            // string.Empty.
            configData.HeaderColsList.Add(new CYRARELCopyPRateToRate(++hnum, isr.address, string.Empty).colData);
            configData.HeaderColsList.Add(new CYRARELCopyMRPToRate(++hnum, isr.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyPCostToRate(++hnum, isr.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyOSPToRate(++hnum, isr.address).colData);

            configData.HeaderColsList.Add(new FI_PartyCreation(++hnum, isr.address).colData);

            // Equals here is an exact, case-sensitive comparison, so only the literal "Offline"
            // mode suppresses the product creation column.
            if (!LoginUserSession._dataBaseMode.Equals("Offline"))
            {
                configData.HeaderColsList.Add(new FI_ProductCreation(++hnum, isr.address).colData);
            }

            #region Functionality

            // Groups are registered in the order H0, H2, H3, H1, which differs from the order
            // their columns were created above.
            configData.HfdList.Add(isr);
            #endregion

            configData.HfdList.Add(header);

            configData.HfdList.Add(clCt);

            configData.HfdList.Add(ht);

            #endregion

            #endregion

            #region Body


            #region Product Info


            // The single body grid uses address B1, which Functionality later searches for;
            // RequiredFooter is set to 1.
            var prod = new BFD(1)
            {
                TabName = "Products",
                RequiredFooter = 1,
                address = FTabs.B1.ToString()
            };

            // All three menu items share the grid's address and the context menu captured in the
            // constructor.
            var _menu1 = new CustomMenuItem(_icontextMenu, "Modify")
            {
                address = prod.address
            };

            var _menu2 = new CustomMenuItem(_icontextMenu, "Delete")
            {
                address = prod.address
            };

            // Only this item sets an explicit Header, giving it a display text distinct from its
            // "DeleteInvalidRows" key.
            var _menu3 = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows")
            {
                address = prod.address,
                Header = "Delete Invalid Rows"
            };


            prod._menuItemsList = new CustomMenuItem[]
            {
                _menu1,
                _menu2,
                _menu3
            };

            // Body grid placement is row 2 across both columns, matching the 50-high row declared
            // in DesignList.
            prod.RowDefinitions = 2;
            prod.ColSpan = 2;

            // A separate counter restarts body numbering, so the product column is 1 even though
            // header numbers continue past 40.
            int aSNum = 0;

            prod.bodyColsList.Add(new FENLATROProduct(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new VELTERELArticleFormulaColumn(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new FIBaseUnit(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new FIProductHSN(++aSNum, prod.address, false).colData);

            prod.bodyColsList.Add(new FIBrand(++aSNum, prod.address, true, true).colData);

            prod.bodyColsList.Add(new FICategory(++aSNum, prod.address, true, true).colData);

            prod.bodyColsList.Add(new FISubCategory(++aSNum, prod.address, true, true).colData);

            prod.bodyColsList.Add(new FIType(++aSNum, prod.address, true, true).colData);

            prod.bodyColsList.Add(new FIColour(++aSNum, prod.address, true, true).colData);

            prod.bodyColsList.Add(new FISize(++aSNum, prod.address, true, true).colData);

            prod.bodyColsList.Add(new FISubType(++aSNum, prod.address, true, true).colData);

            prod.bodyColsList.Add(new FIFit(++aSNum, prod.address, true, true).colData);

            prod.bodyColsList.Add(new FIFashion(++aSNum, prod.address, true, true).colData);

            prod.bodyColsList.Add(new FIPattern(++aSNum, prod.address, true, true).colData);

            prod.bodyColsList.Add(new FIStyleNo(++aSNum, prod.address, true, true).colData);

            prod.bodyColsList.Add(new FIDesignNo(++aSNum, prod.address, true, true).colData);

            prod.bodyColsList.Add(new FIPartNo(++aSNum, prod.address, true, true).colData);

            // When expiry dates are off, the column is skipped and the pending-voucher columns
            // that follow each move up by one number.
            if (EnableExpiryDate)
            {
                prod.bodyColsList.Add(new CYRARELExpiryDate(++aSNum, prod.address, true).colData);
            }

            prod.bodyColsList.Add(new FPendingVNo(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new FPendingVNoDate(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new FPendingRefBillNo(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new FPendingRefBillDate(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new FPendingQty(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new FPendingBalanceQty(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new CYRARELDueOn(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new FENLATROQty(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new FENLATRORate(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new RGFPCNewRate(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new CYRARELGross(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new RGFFIMRP(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new FIMRPAmount(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new FENLATRODiscRate(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new FENLATRODisc(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new FENLATROAddlDiscRate(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new FENLATROAddlDisc(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new RGFGMD(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new RGFFIAV(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new RGFFICGSTRate(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new RGFCGST(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new RGFFISGSTRate(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new RGFSGST(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new RGFFIIGSTRate(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new RGFIGST(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new CYRARELNet(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new FENLATROBarcodes(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new FBarcodeDetails(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new FENLATRONarration(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new RGFPCLinkedTransId(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new RGFPCLinkedRNo(++aSNum, prod.address).colData);

            prod.bodyColsList.Add(new RGFPCLinkedQty(++aSNum, prod.address).colData);

            // The helper receives the body list itself, and the columns it returns are appended to
            // that same list.
            if (_zraHelp.IntegrationTypeValidation())
            {
                prod.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(prod.address, prod.bodyColsList));
            }

            #endregion

            // Adding the grid here is what lets Functionality find a B1 grid.
            configData.BfdList.Add(prod);

            #endregion

            return configData;
        }

        #endregion

        #region Rules

        /// <summary>
        /// Returns one functionality entry for the first body grid at B1, or an empty list when
        /// configData has no such grid.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            var cList = new List<ScreenLevelFunctionalityData>();

            BFD[] vt = configData.BfdList.Where(x => x.address.Equals(FTabs.B1.ToString())).ToArray();
            // ToArray never yields null, so in practice only the count decides; with zero matches
            // no entry is built.
            if (vt != null && vt.Count() > 0)
            {
                var s = new ScreenLevelFunctionalityData();

                // Maps the pending-orders lookup onto body columns by name: product name,
                // quantity, MRP rate and purchase rate fill the four pending fields, and the
                // pending type is orders.
                var _pendingData = new TransPendingsData
                {
                    PendingBranch = FCols.ProductName.ToString(),
                    PendingBase = FCols.ProdQty.ToString(),
                    PendingItem = FCols.MRPRate.ToString(),
                    PendingValue = FCols.ProdPurchRate.ToString(),
                    PendingType = (int)PendingType.Orders
                };

                // Only the first matching grid is used even if several share address B1.
                s.address = vt[0].address;
                s._screenLevelPendingsList.Add(_pendingData);
                cList.Add(s);
            }

            return cList;
        }

        #endregion
    }
}
