/*
 * Builds the layout for the screen whose default view setting is the SOC value of FVS. It defines
 * a top group, a group named "Header" at H0, a summary group at H2 and a products grid at B1, each
 * filled with column definitions. The constructor keeps the host's context menu handler and menu
 * data. GetSystemDefinedColumns appends layout sizes, header-level fields and grid columns to the
 * FTransFeaturesData passed in and returns that same object. Every field gets a 1-based index that
 * restarts for each group address, so the address and the index together place it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace WelroLor.Transactions
{
    public class RGFSOCDesign
    {
        #region Class level Declarations

        /// <summary>
        /// The host cast to IFContextMenu, given as owner to every grid menu item. It stays null
        /// when the host does not implement the interface, and the items are then built with a null
        /// owner.
        /// </summary>
        private IFContextMenu _icontextMenu;
        /// <summary>
        /// Menu data from the host, or a fresh empty instance, so it is never null once the
        /// constructor has run.
        /// </summary>
        private FI_SessionLib.Constants.LandevelMenuItemData _fmData;

        #endregion
        #region Constructor
        /// <summary>
        /// Accepts any object. A LandevelBaseTrans supplies the menu item data, and an
        /// IFContextMenu becomes the owner of the grid menu items. Anything else gets empty menu
        /// data and a null context menu.
        /// </summary>
        public RGFSOCDesign(object obj)
        {
            LandevelBaseTrans landevelObj = obj as LandevelBaseTrans;
            // The check is done separately from the LandevelBaseTrans cast, so an object can
            // supply menu data, menu handling, both, or neither.
            if (obj is IFContextMenu)
                _icontextMenu = (IFContextMenu)obj;
             if (landevelObj != null)
            {
                this._fmData = landevelObj.FMData;
            }
            else
                _fmData = new FI_SessionLib.Constants.LandevelMenuItemData();
        }
        #endregion
        #region GetSystemDefinedColumns
        /// <summary>
        /// Nothing in configData is cleared first, so calling this twice on the same object appends
        /// a second copy of every layout entry, group and column. The return value is the same
        /// instance that was passed in.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = FVS.SOC.ToString();
            // The two row heights add up to 100, as do the two column widths. The two columns
            // defined here are what the grid's ColSpan of 2 spans further down.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 70 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 30 });

            // The top group has no GBName and is placed only by its address.
            HFD hfdHeader = new HFD(0);

            int headerHFDCount = 0;

            hfdHeader.address = FTabs.Header.ToString();

            // The pre-increment starts numbering at 1: FIInclusive gets 1 and
            // CYRARELDoNotAppendQty gets 2. FIDocumentAttachment takes 3 only when DocumentStatus
            // is on, so SendWhatsappmsg gets 3 or 4.
            configData.HeaderColsList.Add(new FIInclusive(++headerHFDCount, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new CYRARELDoNotAppendQty(++headerHFDCount, hfdHeader.address).colData);

            if (FI_SessionLib.Constants.LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++headerHFDCount, hfdHeader.address).colData);
            }
            configData.HeaderColsList.Add(new SendWhatsappmsg(++headerHFDCount, hfdHeader.address).colData);

            // This group is named "Header" but sits at H0, and its own counter restarts at 1.
            // FIDate gets 1 and CYRARELComments gets 17.
            HFD hfdFooter = new HFD(0);
            hfdFooter.GBName = "Header";
            hfdFooter.RowDefinitions = 0;
            hfdFooter.ColumnDefinitions = 0;

            hfdFooter.address = FTabs.H0.ToString();

            int footerHFDCount = 0;

            configData.HeaderColsList.Add(new FIDate(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new FITime(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new CYRARELLocation(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new CYRARELStorageBin(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIAccount(++footerHFDCount, hfdFooter.address, false, Convert.ToInt32(MstTypeGroups.Ledger)).colData);
            configData.HeaderColsList.Add(new FIContraAccount(++footerHFDCount, hfdFooter.address, false, "Sales A/C", Convert.ToInt32(MstTypeGroups.Ledger_SalesAndIncome)).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoffAccount(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FITaxClass(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new CYRARELPriceList(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIVoucherType(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new CYRARELReason(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new CYRARELComments(++footerHFDCount, hfdFooter.address).colData);
            // These two take their index from the list's current Count rather than from the group
            // counter. If the list arrives empty, 20 entries precede FCopyVNo without the document
            // attachment, so it gets 20 and FCopyVNoFill gets 21. With the attachment they get 21
            // and 22.
            configData.HeaderColsList.Add(new FCopyVNo(configData.HeaderColsList .Count , hfdFooter.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(configData.HeaderColsList.Count , hfdFooter.address).colData);
 
            // The summary group at H2 has one column definition, and its four fields are numbered
            // 1 to 4.
            HFD hfdSummary = new HFD(0);
            hfdSummary.RowDefinitions = 0;
            hfdSummary.ColumnDefinitions = 1;
            hfdSummary.GBName = "Summary";
            hfdSummary.address = FTabs.H2.ToString();

            hfdSummary.RowDefinitions = 0;
            hfdSummary.ColumnDefinitions = 1;

            int summaryHFDCount = 0;

            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++summaryHFDCount, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++summaryHFDCount, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++summaryHFDCount, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++summaryHFDCount, hfdSummary.address).colData);
            
            
            // The groups are registered only after all their fields were added, in the order top,
            // H0, summary.
            configData.HfdList.Add(hfdHeader);
            configData.HfdList.Add(hfdFooter);
            configData.HfdList.Add(hfdSummary);

 
            // The single body grid, bound to B1, with RequiredFooter set to 1.
            BFD bfdProducts = new BFD(1);
            bfdProducts.TabName = "Products";
            bfdProducts.RequiredFooter = 1;

            bfdProducts.address = FTabs.B1.ToString();


            // All three items share the host handler and the B1 address, so they act on the
            // products grid. The names are their keys, and only the third has a Header set.
            CustomMenuItem miModify = new CustomMenuItem(this._icontextMenu, "Modify");
            miModify.address = bfdProducts.address;
            CustomMenuItem miDelete = new CustomMenuItem(this._icontextMenu, "Delete");
            miDelete.address = bfdProducts.address;
            CustomMenuItem miDeleteInvalidRows = new CustomMenuItem(this._icontextMenu, "DeleteInvalidRows");
            miDeleteInvalidRows.address = bfdProducts.address;
            miDeleteInvalidRows.Header = "Delete Invalid Rows";


            // The array is sized for exactly the three items placed into it.
            bfdProducts._menuItemsList = new CustomMenuItem[3];
            bfdProducts._menuItemsList[0] = miModify;
            bfdProducts._menuItemsList[1] = miDelete;
            bfdProducts._menuItemsList[2] = miDeleteInvalidRows;

            bfdProducts.RowDefinitions = 1;
            // ColSpan 2 lets the grid cover both columns defined in the design list.
            bfdProducts.ColSpan = 2;

            int bodyColsCounter = 0;
            // Grid columns are numbered 1 to 28 in the order added, from FIProduct at 1 to
            // FINarration at 28, with no conditional entries.
            bfdProducts.bodyColsList.Add(new FIProduct(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIBaseUnit(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIProductHSN(++bodyColsCounter, bfdProducts.address, false).colData);
            bfdProducts.bodyColsList.Add(new FPendingVNo(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FPendingVNoDate(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FPendingRefBillNo(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FPendingRefBillDate(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FPendingQty(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FPendingBalanceQty(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIQty(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIRate(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIGross(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIMRP(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIMRPAmount(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIDiscRate(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIDisc(++bodyColsCounter, bfdProducts.address).colData);
            // After FIDisc at 16, FIAddlDiscRate gets 17, FIAddlDisc gets 18, and FIGMD gets 19.
            bfdProducts.bodyColsList.Add(new FIAddlDiscRate(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIAddlDisc(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIGMD(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIAV(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FICGSTRate(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FICGST(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FISGSTRate(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FISGST(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIIGSTRate(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIIGST(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FINet(++bodyColsCounter, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FINarration(++bodyColsCounter, bfdProducts.address).colData);


            // The grid goes into BfdList, and the same configData instance is returned to the
            // caller.
            configData.BfdList.Add(bfdProducts);
            return configData;
        }

        #endregion
        #region Functionality
        /// <summary>
        /// Returns a new empty list whatever configData holds, so this screen gets no pending,
        /// ledger or stock ledger rules from here.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> screenLevel = new List<ScreenLevelFunctionalityData>();
            configData.HfdList.Count();
            configData.BfdList.Count();
            return screenLevel;
        }
        #endregion
    }
}
