/*
 * Builds the production indent screen layout and its one pending rule. GetSystemDefinedColumns
 * fills the FTransFeaturesData it receives with four row heights, three header groups and a
 * Products grid on B1, then returns that same object. The groups are Header, Planning Details on
 * H0 and Issues To Production on H1. Functionality then looks in that object's BfdList and adds a
 * planning pending rule only when a B1 grid is present, so it must run after
 * GetSystemDefinedColumns on the same configData. The context-menu host captured by the
 * constructor is handed to the grid's menu items.
 */
using System.Collections.Generic;
using System.Linq;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_SessionLib.Constants;

namespace BelveRel.ERPTransactions
{
    public class ProductionIndentDesignUC
    {
        /// <summary>
        /// Context-menu host taken from the constructor argument and passed to both grid menu
        /// items; it is null when the argument does not implement IFContextMenu.
        /// </summary>
        IFContextMenu _icontextMenu;
        LandevelMenuItemData _fmData;

        /// <summary>
        /// obj may be a transaction base, a context-menu host, both or neither. When it is not a
        /// LandevelBaseTrans, an empty LandevelMenuItemData is used so later reads of _fmData do
        /// not hit null. _icontextMenu stays null when obj does not implement IFContextMenu.
        /// </summary>
        public ProductionIndentDesignUC(object obj)
        {
            LandevelBaseTrans fiBase = obj as LandevelBaseTrans;
            _icontextMenu = obj as IFContextMenu;
            if (fiBase != null)
            {
                _fmData = fiBase.FMData;
            }
            else
            {
                _fmData = new LandevelMenuItemData();
            }
        }

        /// <summary>
        /// Adds to the lists already in configData rather than replacing them, so a second call on
        /// one object adds every row height, group and column again. The same instance is returned.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // DefaultVS is fixed for every indent, unlike the planning screen, which picks its
            // value by menu item.
            configData.DefaultVS = "PI";
            // Heights for layout rows 0 to 3. The groups below use RowDefinitions 0, 1 and 2 and
            // the grid uses 3, matching these Row values, so the grid gets the 40-high row.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 3, RowHeight = 40 });

            #region Header
            HFD hfdHeader = new HFD(0);
            hfdHeader.GBName = "Header";
            hfdHeader.RowDefinitions = 0;
            hfdHeader.address = FTabs.Header.ToString();
            // The pre-increment makes positions start at 1: Date is 1, and Remarks, the ninth
            // column added, is 9. Each group below restarts its own counter.
            int i = 0;
            configData.HeaderColsList.Add(new FIDate(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new ERPLocation(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new ERPStorageBin(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++i, hfdHeader.address).colData);


            configData.HeaderColsList.Add(new FIRemarks(++i, hfdHeader.address).colData);
            configData.HfdList.Add(hfdHeader);
            #endregion

            #region Production Details
            HFD hfdProdDetails = new HFD(0);
            hfdProdDetails.GBName = "Planning Details";
            hfdProdDetails.RowDefinitions = 1;
            hfdProdDetails.address = FTabs.H0.ToString();
            // This group shares the H0 address used for planning details on the
            // receipts screen, so both screens read planning data from the same tab.
            int j = 0;
            // Positions 1 to 5 on H0. The planning transaction column here is
            // ProIndentPlanningTransId, where the receipts screen uses PHPlanningTransId.
            configData.HeaderColsList.Add(new PPlanningVNo(++j, hfdProdDetails.address).colData);
            configData.HeaderColsList.Add(new ProIndentPlanningTransId(++j, hfdProdDetails.address).colData);
            configData.HeaderColsList.Add(new PPlanningPQty(++j, hfdProdDetails.address).colData);
            configData.HeaderColsList.Add(new ProductionFinalGoodId(++j, hfdProdDetails.address).colData);
            configData.HeaderColsList.Add(new ProductionFinalStage(++j, hfdProdDetails.address).colData);
            configData.HfdList.Add(hfdProdDetails);
            #endregion

            #region Production Issues
            HFD hfdCMTProduction = new HFD(0);
            hfdCMTProduction.GBName = "Issues To Production";
            hfdCMTProduction.RowDefinitions = 2;
            hfdCMTProduction.address = FTabs.H1.ToString();
            // Seven columns at positions 1 to 7 on H1. PQty is the only one built with the extra
            // true argument.
            int h = 0;
            configData.HeaderColsList.Add(new ProIndentSectionId(++h, hfdCMTProduction.address).colData);
            configData.HeaderColsList.Add(new ProIndentBOMId(++h, hfdCMTProduction.address).colData);
            configData.HeaderColsList.Add(new BOMFinishedGood(++h, hfdCMTProduction.address).colData);
            configData.HeaderColsList.Add(new HRecIssuedQty(++h, hfdCMTProduction.address).colData);
            configData.HeaderColsList.Add(new BOMReceivedQty(++h, hfdCMTProduction.address).colData);
            configData.HeaderColsList.Add(new PHBalQty(++h, hfdCMTProduction.address).colData);
            configData.HeaderColsList.Add(new PQty(++h, hfdCMTProduction.address, true).colData);
            configData.HfdList.Add(hfdCMTProduction);
            #endregion

            #region Grid Columns
            BFD bfd = new BFD(1);
            bfd.TabName = "Products";
            bfd.RequiredFooter = 1;
            bfd.address = FTabs.B1.ToString();
            bfd.RowDefinitions = 3;

            // Both items get the same host and the B1 address. If the host is null, the null is
            // passed into each CustomMenuItem as it is.
            CustomMenuItem modifyMenuItem = new CustomMenuItem(_icontextMenu, "Modify");
            modifyMenuItem.address = bfd.address;
            CustomMenuItem deleteMenuItem = new CustomMenuItem(_icontextMenu, "Delete");
            deleteMenuItem.address = bfd.address;
            bfd._menuItemsList = new CustomMenuItem[2] { modifyMenuItem, deleteMenuItem };

            int a = 0;
            // The product column is taken out first so its width can be set to 230 before it is
            // added. Every other column keeps the width its own type sets.
            TransColumnPropertiesData proDetails = new FIProduct(++a, bfd.address).colData;
            proDetails.Width = 230;
            bfd.bodyColsList.Add(proDetails);
            bfd.bodyColsList.Add(new BProductClass(++a,bfd.address).colData);
            bfd.bodyColsList.Add(new BRMQty(++a,bfd.address).colData);
            bfd.bodyColsList.Add(new FIQty(++a,bfd.address).colData);
            bfd.bodyColsList.Add(new ERPBOMHMBAdd(++a,bfd.address, true).colData);
            bfd.bodyColsList.Add(new ProExcessQty(++a,bfd.address).colData);
            bfd.bodyColsList.Add(new FIBarcodes(++a,bfd.address).colData);
            bfd.bodyColsList.Add(new FINarration(++a,bfd.address).colData);
            configData.BfdList.Add(bfd);
            #endregion

            return configData;
        }

        /// <summary>
        /// Returns an empty list when configData has no B1 grid, for example when
        /// GetSystemDefinedColumns has not run on it. Otherwise it returns one functionality entry
        /// holding one pending rule.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> scrLvlPendingList = new List<ScreenLevelFunctionalityData>();
            var bodyTab = configData.BfdList.Where(x => x.address.Equals(FTabs.B1.ToString())).ToArray();
            if (bodyTab != null && bodyTab.Count() > 0)
            {
                ScreenLevelFunctionalityData screenLevelFunc = new ScreenLevelFunctionalityData(0);
                TransPendingsData transPendingsData = new TransPendingsData(0);
                // PendingBranch and PendingBase take different column names here, BranchId and
                // BasetBranchId, while the planning screen uses BranchId for both.
                transPendingsData.PendingBranch = FCols.BranchId.ToString();
                transPendingsData.PendingBase = FCols.BasetBranchId.ToString();
                transPendingsData.PendingItem = ProductionColNames.FinalGoodId.ToString();
                // Pending items are keyed by the header's finished good and measured by planned
                // quantity, with planning as the pending source.
                transPendingsData.PendingValue = ProductionColNames.PlanningQty.ToString();
                // PendingType is stored as the enum's integer value.
                transPendingsData.PendingType = System.Convert.ToInt32(PendingType.ProductionPlanningReference);
                // A header rule, on the Planning Details group, so the builder reads the branch,
                // finished good and planned quantity from the header.
                screenLevelFunc.address = FTabs.H0.ToString();
                screenLevelFunc._screenLevelPendingsList.Add(transPendingsData);
                scrLvlPendingList.Add(screenLevelFunc);
            }
            return scrLvlPendingList;
        }
    }
}
