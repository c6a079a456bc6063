/*
 * Builds the PDISI voucher screen and the save rules that feed jobcard pendings and stock.
 * GetSystemDefinedColumns fills the given FTransFeaturesData and returns the same object. It adds
 * four design rows, a main header group, a second group holding the jobcard number, and a product
 * body grid of eight columns with Delete and Delete Invalid Rows menu items. Functionality reads
 * the filled object and, when a body grid exists, returns two screen-level entries: a
 * HomePDIJobcard pending and a stock ledger movement. Both rules read Qty and ProductId from the
 * Body tab, so they rely on the body address set here.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using PelbeRio.ShowRoom.SRHelper;
using PelbeRio.Transactions;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace PelbeRio.ShowRoom.SRDesigns
{
    public class AutoSR_PDISIDesignUC
    {
        private IFContextMenu _icontextMenu;
        public AutoSR_PDISIDesignUC(object obj)
        {
            // The as cast gives null instead of an exception when obj is not an IFContextMenu, and
            // that null is what both body menu items then receive.
            _icontextMenu = obj as IFContextMenu;
        }
        /*  INDEX
            #DECLARATIONS
             *HEADER 
                >BODY
            #Functionality    
         */
        #region GENERAL INFORMATION

        /// <summary> System defined cols </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            #region PROPERTIES
            // Four design rows; the main header uses RowDefinitions 0, the jobcard group 1 and the
            // body 3, so row 2 is not referenced by the groups built here.
            configData.DefaultVS = VSTypes.PDISI;
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 40 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 10 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 10 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 3, RowHeight = 40 });
            configData.HeaderLabelWidth = 100;
            #endregion

            #region HEADER

            //General Header details
            var hGbDet = new HFD(0);
            hGbDet.GBName = "Header";
            hGbDet.RowDefinitions = 0;
            hGbDet.address = FTabs.HeaderTab.ToString();

            // Header positions: Date 1, Bin 4, ChassisNo 8, TaxClass 9, PriceList 10, Executive 11
            // and Remarks 14.
            int position = 0;
            configData.HeaderColsList.Add(new AutoSR_Date(++position, hGbDet.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BranchId(++position, hGbDet.address).colData);
            configData.HeaderColsList.Add(new AutoSR_LocationId(++position, hGbDet.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BinId(++position, hGbDet.address).colData);
            configData.HeaderColsList.Add(new AutoSR_HPDIVModelId(++position, hGbDet.address, true).colData);
            configData.HeaderColsList.Add(new AutoSR_HPDIVColorId(++position, hGbDet.address, true).colData);
            configData.HeaderColsList.Add(new AutoSR_HPDIVTypeId(++position, hGbDet.address, true, true).colData);
            configData.HeaderColsList.Add(new AutoSR_HPDIChassisNo(++position, hGbDet.address, false, true).colData);
            TransColumnPropertiesData taxClassData = new FITaxClass(++position, hGbDet.address).colData;
            configData.HeaderColsList.Add(taxClassData);
            configData.HeaderColsList.Add(new AutoSR_PriceListId(++position, hGbDet.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++position, hGbDet.address).colData);
            TransColumnPropertiesData refBillNoData = new FIRefBillNo(++position, hGbDet.address).colData;
            configData.HeaderColsList.Add(refBillNoData);
            TransColumnPropertiesData refBillDateData = new FIRefBillDate(++position, hGbDet.address).colData;
            configData.HeaderColsList.Add(refBillDateData);
            TransColumnPropertiesData remarksData = new FIRemarks(++position, hGbDet.address).colData;
            configData.HeaderColsList.Add(remarksData);

            // The main group is added before the jobcard group, so HfdList holds them in that
            // order.
            configData.HfdList.Add(hGbDet);


            //Veh Details
            var hGbDet2 = new HFD(0);
            // Second group on its own HeaderTab2 address with RequiredValidation off; it shares
            // HeaderColsList with the main header and is told apart only by address.
            hGbDet2.GBName = "Jobcard Details";
            hGbDet2.address = FTabs.HeaderTab2.ToString();
            hGbDet2.RequiredValidation = false;
            hGbDet2.RowDefinitions = 1;

            // position restarts at 0, so JobCardNo is column 1 of this group rather than 15.
            position = 0;
            configData.HeaderColsList.Add(new AutoSR_JobCardNo(++position, hGbDet2.address, false).colData);


            configData.HfdList.Add(hGbDet2);
            #endregion

            #region BODY
            var body1 = new BFD(1);
            body1.TabName = "Products";
            body1.RequiredFooter = 1;
            body1.RequiredDefaultRow = 1;
            // FTabs.Body is the address Functionality later names for product, quantity and both
            // entries, so these must match.
            body1.address = FTabs.Body.ToString();
            CustomMenuItem deleteMenu = new CustomMenuItem(_icontextMenu, LanguageKeyTags.Delete.ToString()) { address = body1.address };
            CustomMenuItem deleteInvalidRowsMenu = new CustomMenuItem(_icontextMenu, LanguageKeyTags.DeleteInvalidRows.ToString()) { address = body1.address, Header = "Delete Invalid Rows" };
            body1._menuItemsList = new CustomMenuItem[] { deleteMenu, deleteInvalidRowsMenu };

            // RowDefinitions 3 places the grid on the last design row, index 3 with height 40.
            body1.RowDefinitions = 3;
            body1.ColSpan = 2;

            {
                //General Body Details
                position = 0;
                body1.bodyColsList.Add(new AutoSR_SIProduct(++position, body1.address, true).colData);
                body1.bodyColsList.Add(new FIProductCode(++position, body1.address).colData);
                body1.bodyColsList.Add(new FIProductHSN(++position, body1.address, true).colData);
                body1.bodyColsList.Add(new AutoSR_SIQty(++position, body1.address, false, true).colData);
                body1.bodyColsList.Add(new AutoSR_PDIIssueTypeId(++position, body1.address, true).colData);
                body1.bodyColsList.Add(new AutoSR_PDIClaimId(++position, body1.address, true).colData);
                body1.bodyColsList.Add(new AutoSR_SIRate(++position, body1.address).colData);
                body1.bodyColsList.Add(new AutoSR_SINarration(++position, body1.address).colData);
            }

            configData.BfdList.Add(body1);
            #endregion

            return configData;
        }


        #endregion

        #region FUNCTIONALITY

        /// <summary> Function call on save button of design screen </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> configFinalList = new List<ScreenLevelFunctionalityData>();
            // Both rules are registered only when configData has a body grid; otherwise the empty
            // list is returned.
            if (configData.BfdList.Count() > 0)
            {

                // For: Pending Update in PJCIR
                {

                    ScreenLevelFunctionalityData config = new ScreenLevelFunctionalityData(0);
                    // HomePDIJobcard pending: the base is the PDIJobcardNo column, so open
                    // quantity is kept per branch and jobcard, with ProductId and Qty read from
                    // each Body row.
                    TransPendingsData pendingsConfig = new TransPendingsData(0);
                    pendingsConfig.PendingBranch = FCols.BranchId.ToString();
                    pendingsConfig.PendingBase = AutoSR_TransCols.PDIJobcardNo.ToString();
                    pendingsConfig.PendingValue = FCols.Qty.ToString();
                    pendingsConfig.PendingValueAddress = FTabs.Body.ToString();
                    pendingsConfig.PendingItem = FCols.ProductId.ToString();
                    pendingsConfig.PendingItemAddress = FTabs.Body.ToString();
                    pendingsConfig.PendingType = (int)PendingType.HomePDIJobcard;
                    config.address = FTabs.Body.ToString();
                    config._screenLevelPendingsList.Add(pendingsConfig);
                    configFinalList.Add(config);


                }

                // Update: Ledger Balances in Transaction Save Event // For: Stock Movement
                {
                    ScreenLevelFunctionalityData config = new ScreenLevelFunctionalityData(0);
                    // The stock movement carries a condition: the ChequeStatusId column must equal
                    // the HomePDIJobcard pending type number, stored as its string form.
                    FTransStockLedgerData QuantityConfig = new FTransStockLedgerData(0);
                    QuantityConfig.ConditionName = FCols.ChequeStatusId.ToString();
                    QuantityConfig.Condition = FConditions.IsEqual.ToString();
                    QuantityConfig.ConditionValue = ((int)PendingType.HomePDIJobcard).ToString();
                    {
                        // The key comes from GetTransactionQtyType, which is given the whole
                        // configData; product and quantity then come from the Body tab.
                        QuantityConfig.Key = new AutoSRScreenConfigData().GetTransactionQtyType(configData);
                        QuantityConfig.BarcodeId = AutoSR_TransCols.ProductId.ToString();
                        QuantityConfig.BarcodeIdTabName = FTabs.Body.ToString();
                        QuantityConfig.OutputQty = AutoSR_TransCols.Qty.ToString();
                        QuantityConfig.OutputQtyTabName = FTabs.Body.ToString();
                        config.address = FTabs.Body.ToString();
                        // BinId gets no tab name here, while the main header adds an AutoSR_BinId
                        // column.
                        QuantityConfig.BinId = AutoSR_TransCols.BinId.ToString();
                        QuantityConfig.TabId = StockLedgerTabIds.StockLedger.ToString();
                        config._screenLevelStockLedgerList.Add(QuantityConfig);
                        // The entry is added only after every field of its stock ledger settings
                        // is set.
                        configFinalList.Add(config);
                    }
                }
            }

            // Returns the pending entry first and the stock entry second, in the order they were
            // added.
            return configFinalList;

        }
        #endregion
    }
}
