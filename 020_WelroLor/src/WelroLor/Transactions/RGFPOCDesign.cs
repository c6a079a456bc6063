/*
 * Fills a caller's FTransFeaturesData with the POC layout: a two-by-two grid of three header
 * groups and one product grid spanning both columns. Every group has its own counter that is
 * incremented before use, so the first column in each group gets position 1. The H0 options group
 * and the "Header" field group share the 70% column. The "Collection" totals group sits in the 30%
 * column through ColumnDefinitions = 1. The grid's context menu items all point at the B1 address.
 * Functionality supplies an empty list.
 */
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using DevExpress.Xpf.Grid;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using TellaDex.Helpers;
using Newtonsoft.Json;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Screen design for the "POC" transaction. It has the same shape as MRT but no product entry
    /// strip, no summary charges, no GST output accounts, and no pending or stock functionality.
    /// </summary>
    public class RGFPOCDesign
    {

        #region | Variables |

        /// <summary>
        /// Null when the constructor argument is not an IFContextMenu. It is handed to each of the
        /// grid's menu items.
        /// </summary>
        private IFContextMenu _icontextMenu;
        private LandevelMenuItemData _fmData;

        #endregion

        /// <summary>
        /// Same object handling as the MRT constructor. _fmData is never null, but it is not read
        /// anywhere in this class.
        /// </summary>
        public RGFPOCDesign(object obj)
        {
            // The two casts are independent, so one object can act as both the transaction and the
            // context menu.
            LandevelBaseTrans cObj = obj as LandevelBaseTrans;
            _icontextMenu = obj as IFContextMenu;
            if (cObj != null)
                _fmData = cObj.FMData;
            else
                _fmData = new LandevelMenuItemData();


        }

        #region | Get Transaction Document List |

        /// <summary>
        /// The method changes configData and returns that same object. Each call appends to its
        /// lists, so calling it twice on one object adds every row, group and column again.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "POC";

            // Only two rows: header at 40% and grid at 60%. Columns split 70/30.
            configData.DesignList.Add(new  CalveRel.Constants.TransConfigDesignData() { Row = 0, RowHeight = 40 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 1, RowHeight = 60 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Col = 0, ColWidth = 70 });
            // The second column is where hfd3 goes, since that group sets ColumnDefinitions = 1.
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Col = 1, ColWidth = 30 });
            HFD hfd1 = new HFD(0);
            // This options group has no group-box name and leaves its row and column settings at
            // their defaults.
            hfd1.address = FTabs.H0.ToString();           
            int hfd1Total = 0;
                        

                // Example: when DocumentStatus is true, the positions are inclusive 1, attachment
                // 2, do-not-append-qty 3 and WhatsApp 4. When it is false, the attachment is
                // skipped and the last two become 2 and 3.
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIInclusive(++hfd1Total, hfd1.address).colData);
            if (LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FI_TransDesigner.Helpers.FIDocumentAttachment(++hfd1Total, hfd1.address).colData);
            configData.HeaderColsList.Add(new CYRARELDoNotAppendQty(++hfd1Total, hfd1.address).colData);
            configData.HeaderColsList.Add(new  SendWhatsappmsg(++hfd1Total, hfd1.address).colData);



            HFD hfd2 = new HFD(0);
            hfd2.GBName = "Header";
            hfd2.RowDefinitions = 0;
            hfd2.ColumnDefinitions = 0;
            hfd2.address = FTabs.Header.ToString();
            int hfd2Total = 0;

            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDate(++hfd2Total, hfd2.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FITime(++hfd2Total, hfd2.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBranch(++hfd2Total, hfd2.address).colData);
            configData.HeaderColsList.Add(new CYRARELLocation(++hfd2Total, hfd2.address).colData);
            configData.HeaderColsList.Add(new CYRARELStorageBin(++hfd2Total, hfd2.address).colData);
            // The false argument differs from MRT, where the account and contra account are
            // created with true.
            configData.HeaderColsList.Add(new FIAccount(++hfd2Total, hfd2.address,false, Convert.ToInt32(MstTypeGroups.SupplierAccount)).colData);
            configData.HeaderColsList.Add(new FIContraAccount(++hfd2Total, hfd2.address, false, "Purchase A/C", Convert.ToInt32(MstTypeGroups.DefaultLedgerAccount)).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(++hfd2Total, hfd2.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FITaxClass(++hfd2Total, hfd2.address).colData);
            configData.HeaderColsList.Add(new CYRARELPriceList(++hfd2Total, hfd2.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIVoucherType(++hfd2Total, hfd2.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIExecutive(++hfd2Total, hfd2.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRefBillNo(++hfd2Total, hfd2.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRefBillDate(++hfd2Total, hfd2.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRemarks(++hfd2Total, hfd2.address).colData);
            configData.HeaderColsList.Add(new CYRARELReason(++hfd2Total, hfd2.address).colData);
            configData.HeaderColsList.Add(new CYRARELComments(++hfd2Total, hfd2.address).colData);
            // Unlike MRT, these two use the header counter, so they number 17 and 18 within the
            // header group.
            configData.HeaderColsList.Add(new TellaDex.Helpers.FCopyVNo(++hfd2Total, hfd2.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FCopyVNoFill(++hfd2Total, hfd2.address).colData);


            #region RightGridBill

            // This group is in row 0, column 1, and numbers its four totals 1 to 4: before
            // roundoff, roundoff type, roundoff and bill value.
            HFD hfd3 = new HFD(0);
            hfd3.RowDefinitions = 0;
            hfd3.ColumnDefinitions = 1;
            hfd3.GBName = "Collection";
            hfd3.address = FTabs.H2.ToString();
            int hfd3Total = 0;

            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBVBfrRoundoff(++hfd3Total, hfd3.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoffType(++hfd3Total, hfd3.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoff(++hfd3Total, hfd3.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBillValue(++hfd3Total, hfd3.address).colData);
            #endregion

            // No body-entry group is added, so the product grid is the only row-1 content.
            configData.HfdList.Add(hfd1);
            // The groups are listed in the order H0, Header, H2.
            configData.HfdList.Add(hfd2);
            configData.HfdList.Add(hfd3);
            

            // The product grid is the only body definition. It shows a footer and is addressed to
            // B1.
            BFD bfd1 = new BFD(1);
            bfd1.TabName = "Products";
            bfd1.RequiredFooter = 1;
            bfd1.address = FTabs.B1.ToString();

            // Only the third item gets an explicit Header. Modify and Delete keep whatever caption
            // CustomMenuItem gives them from the name passed in.
            var menuItemModify = new CustomMenuItem(_icontextMenu, "Modify");
            menuItemModify.address = bfd1.address;
            var menuItemDelete = new CustomMenuItem(_icontextMenu, "Delete");
            menuItemDelete.address = bfd1.address;
            var menuDeleteInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            menuDeleteInvalidRows.address = bfd1.address;
            menuDeleteInvalidRows.Header = "Delete Invalid Rows";

            // The array order sets the menu order: Modify, Delete, then Delete Invalid Rows.
            bfd1._menuItemsList = new CustomMenuItem[3];
            bfd1._menuItemsList[0] = menuItemModify;
            bfd1._menuItemsList[1] = menuItemDelete;
            bfd1._menuItemsList[2] = menuDeleteInvalidRows;
            
            // RowDefinitions = 1 matches the two-row layout above.
            bfd1.RowDefinitions = 1;
            // A ColSpan of 2 stretches the grid across both the 70% and the 30% column.
            bfd1.ColSpan = 2;
            int bfd1total = 0;

            // The grid has 27 columns. Product, base unit and HSN are 1 to 3, the six pending
            // columns are 4 to 9, Qty is 10, Rate 11, Gross 12, MRP 13 and DiscRate 14.
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIProduct(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FIBaseUnit(++bfd1total, bfd1.address).colData);
            // The HSN column is created with false, while the other grid columns take only a
            // position and an address.
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIProductHSN(++bfd1total, bfd1.address, false).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FPendingVNo(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FPendingVNoDate(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FPendingRefBillNo(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FPendingRefBillDate(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FPendingQty(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FPendingBalanceQty(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIQty(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIRate(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIGross(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIMRP(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIDiscRate(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIDisc(++bfd1total, bfd1.address).colData);
            // Same counter pattern as MRT. FIDisc at 15 gives AddlDiscRate 16, AddlDisc 17, and
            // FIGMD 18.
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIAddlDiscRate(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIAddlDisc(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIGMD(++bfd1total, bfd1.address).colData);
            // Continuing the count: AV is 19, the six GST rate and amount columns are 20 to 25,
            // Net is 26 and Narration is 27.
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIAV(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FICGSTRate(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FICGST(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FISGSTRate(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FISGST(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIIGSTRate(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIIGST(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FINet(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FINarration(++bfd1total, bfd1.address).colData);
            configData.BfdList.Add(bfd1);
            return configData;
        }

        #endregion

        #region | Functionality |

        /// <summary>
        /// Always returns an empty list. No pendings or stock ledger entries are configured for
        /// this transaction.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            // A new list is returned on each call, so adding to the result changes no shared
            // state.
            return new List<ScreenLevelFunctionalityData>();
        }

        #endregion
    }
}
