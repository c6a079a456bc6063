/*
 * Builds the PDIJB voucher screen and its save-time ledger rule. GetSystemDefinedColumns fills the
 * given FTransFeaturesData and returns that same object. It adds three design rows, one header
 * group of thirteen columns, and a body grid of two columns with Delete and Delete Invalid Rows
 * menu items. Functionality reads the filled object and, when any header group exists, returns one
 * screen-level entry that posts the Advance column as a ledger credit under the AdvanceReceived
 * tab id. The handler taken by the constructor is stored and passed to both menu items.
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
    public class AutoSR_PDIJBDesignUC
    {
        private IFContextMenu _icontextMenu;
        public AutoSR_PDIJBDesignUC(object obj)
        {
            // The as cast yields null rather than throwing when obj does not implement
            // IFContextMenu; that null then reaches both body menu items.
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
            // Three design rows are declared; the header group uses RowDefinitions 0 and the body
            // RowDefinitions 2, so row 1 is not referenced by either group built here.
            configData.DefaultVS = VSTypes.PDIJB;
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 40 });
            configData.HeaderLabelWidth = 100;
            #endregion

            #region HEADER

            //General Header details
            var hGbDet = new HFD(0);
            hGbDet.GBName = "Header";
            hGbDet.RowDefinitions = 0;
            hGbDet.address = FTabs.HeaderTab.ToString();

            // Header positions run from 1 to 13 in the order added, with Date 1, Executive 5,
            // ChassisNo 10 and Remarks 13; no column is conditional, so the numbers have no gaps.
            int position = 0;
            configData.HeaderColsList.Add(new AutoSR_Date(++position, hGbDet.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BranchId(++position, hGbDet.address).colData);
            configData.HeaderColsList.Add(new AutoSR_LocationId(++position, hGbDet.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BinId(++position, hGbDet.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++position, hGbDet.address).colData);
            configData.HeaderColsList.Add(new AutoSR_PDIJobcardNo(++position, hGbDet.address).colData);
            configData.HeaderColsList.Add(new AutoSR_PDIVModelId(++position, hGbDet.address).colData);
            configData.HeaderColsList.Add(new AutoSR_PDIVColorId(++position, hGbDet.address).colData);
            configData.HeaderColsList.Add(new AutoSR_PDIVTypeId(++position, hGbDet.address).colData);
            configData.HeaderColsList.Add(new AutoSR_PDIChassisNo(++position, hGbDet.address).colData);
            TransColumnPropertiesData refBillNoData = new FIRefBillNo(++position, hGbDet.address).colData;
            configData.HeaderColsList.Add(refBillNoData);
            TransColumnPropertiesData refBillDateData = new FIRefBillDate(++position, hGbDet.address).colData;
            configData.HeaderColsList.Add(refBillDateData);
            TransColumnPropertiesData remarksData = new FIRemarks(++position, hGbDet.address).colData;
            configData.HeaderColsList.Add(remarksData);

            // The group goes into HfdList after its columns; Functionality later tests HfdList, so
            // this add is what enables the ledger rule for a configuration built here.
            configData.HfdList.Add(hGbDet);
            #endregion

            #region BODY
            var body1 = new BFD(1);
            body1.TabName = "Products";
            body1.RequiredFooter = 1;
            // FTabs.Body is the address both menu items and both body columns are tied to.
            body1.address = FTabs.Body.ToString();
            body1.RequiredDefaultRow = 1;
            CustomMenuItem deleteMenu = new CustomMenuItem(_icontextMenu, LanguageKeyTags.Delete.ToString()) { address = body1.address };
            CustomMenuItem deleteInvalidRowsMenu = new CustomMenuItem(_icontextMenu, LanguageKeyTags.DeleteInvalidRows.ToString()) { address = body1.address, Header = "Delete Invalid Rows" };
            body1._menuItemsList = new CustomMenuItem[] { deleteMenu, deleteInvalidRowsMenu };
            // Body layout row 2 matches the third design row declared above, row index 2 with
            // height 40.
            body1.RowDefinitions = 2;
            {
                //General Body Details
                position = 0;
                body1.bodyColsList.Add(new Auto_ComplaintId(++position, body1.address).colData);
                body1.bodyColsList.Add(new Auto_LineInfo(++position, body1.address).colData);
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
            // The rule depends on the header group list, not the body list;
            // GetSystemDefinedColumns adds one header group, so a configuration built by it yields
            // exactly one entry.
            if (configData.HfdList.Count() > 0)
            {


                ScreenLevelFunctionalityData config = new ScreenLevelFunctionalityData(0);
                FTransLedgerData ledgerConfig = new FTransLedgerData(0);
                // The Advance column serves both as the key and as the credit amount; the account
                // comes from AccountId and the contra account from ContraAccId.
                ledgerConfig.Key = AutoTransCols.Advance.ToString();
                ledgerConfig.Date = FCols.Date.ToString();
                ledgerConfig.BranchId = FCols.BranchId.ToString();
                ledgerConfig.AccountId = AutoTransCols.AccountId.ToString();
                // The entry's address is the header tab, not the body tab used by the other
                // screens' stock and pending rules.
                config.address = FTabs.HeaderTab.ToString();
                ledgerConfig.ContraAccountId = AutoTransCols.ContraAccId.ToString();
                // ContraAccId fills both the contra and primary contra account fields, so both
                // carry the same column.
                ledgerConfig.PryContraAccId = AutoTransCols.ContraAccId.ToString();
                ledgerConfig.Credit = AutoTransCols.Advance.ToString();
                ledgerConfig.TabId = LedgerTabIds.AdvanceReceived.ToString();
                config._screenLevelLedgerList.Add(ledgerConfig);
                configFinalList.Add(config);
            }

            // The list holds either no entries or the single ledger entry.
            return configFinalList;

        }
        #endregion
    }
}
