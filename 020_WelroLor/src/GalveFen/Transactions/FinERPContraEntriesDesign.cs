/*
 * Builds the screen configuration for a contra-entry transaction. GetSystemDefinedColumns fills
 * the passed FTransFeaturesData with two header groups and one body grid of columns. Exchange-rate
 * and ZRA columns are added only when _zraHelp.IntegrationTypeValidation() passes. Functionality
 * reads the same configData and, when it holds a body, builds two pending-balance rules and one
 * ledger posting, all aimed at the B1 tab. Functionality returns an empty list unless BfdList
 * already contains a body, which GetSystemDefinedColumns adds.
 */
using FI_ConstantLib.Constants;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace GalveFen.Transactions {
    /// <summary>
    /// Holds the context-menu handler and the ZRA helper that the column builder needs.
    /// </summary>
    public struct FinERPContraEntriesDesign {
        #region Object creation
        /// <summary>
        /// Checked twice in GetSystemDefinedColumns, once per header and body, to decide whether
        /// integration columns are appended.
        /// </summary>
        ZRAHelper _zraHelp;
        IFContextMenu _icontextMenu;
        public FinERPContraEntriesDesign(object obj) {
            // The as cast leaves _icontextMenu null when obj does not implement IFContextMenu; the
            // value goes to both body context-menu items.
            _icontextMenu = obj as IFContextMenu;
        }
        #endregion

        /// <summary>
        /// Mutates configData in place. Every column's index is the list's Count at the moment it
        /// is added, so columns are numbered in insertion order.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData) {
            configData.DefaultVS = FCols.CE.ToString();
            // Row 0 gets height 35 and row 1 height 65; tHFD2 declares RowDefinitions 0 and the
            // body declares 1.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 65 });

            //-----Header--------------------------------------------------------------------------
            HFD tHFD = new HFD(0);
            tHFD.address = FTabs.Header.ToString();
            // The attachment column is conditional, so it shifts every later header index by one.
            if(LoginUserSession.DocumentStatus) {
                // HeaderColsList is shared by both header groups, so numbering runs across them.
                // With DocumentStatus true: attachment 0, WhatsApp 1, date 2; with it false:
                // WhatsApp 0, date 1.
                configData.HeaderColsList.Add(new FIDocumentAttachment(configData.HeaderColsList.Count(), tHFD.address).colData);
            }
            configData.HeaderColsList.Add(new SendWhatsappmsg(configData.HeaderColsList.Count(), tHFD.address).colData);

            HFD tHFD2 = new HFD(0);
            tHFD2.GBName = FTabsName.Header;
            tHFD2.RowDefinitions = 0;
            tHFD2.address = FTabs.Header1.ToString();


            // col stays 0 and is only passed to AddExchangeRateMultiCurColumns.
            int col = 0;
            configData.HeaderColsList.Add(new FIDate(configData.HeaderColsList.Count(), tHFD2.address).colData);
            configData.HeaderColsList.Add(new FIBranch(configData.HeaderColsList.Count(), tHFD2.address).colData);
            if (_zraHelp.IntegrationTypeValidation()) {
                // AddRange inserts several columns at once, so the voucher-type index that follows
                // depends on how many were added.
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(tHFD2.address, col));
            }
            configData.HeaderColsList.Add(new FIVoucherType(configData.HeaderColsList.Count(), tHFD2.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(configData.HeaderColsList.Count(), tHFD2.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(configData.HeaderColsList.Count(), tHFD2.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(configData.HeaderColsList.Count(), tHFD2.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(configData.HeaderColsList.Count(), tHFD2.address).colData);

            // tHFD2 is registered ahead of tHFD, even though tHFD's columns were created first.
            configData.HfdList.Add(tHFD2);
            configData.HfdList.Add(tHFD);

            BFD tBFD = new BFD(1);
            tBFD.TabName = "Body";
            tBFD.RequiredFooter = 1;
            tBFD.address = FTabs.B1.ToString();

            // Both menu items target the body address; only the second gets a custom Header.
            CustomMenuItem itemD = new CustomMenuItem(_icontextMenu, "Delete");
            itemD.address = tBFD.address;

            CustomMenuItem itemD2 = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            itemD2.address = tBFD.address;
            itemD2.Header = "Delete Invalid Rows";

            // The array is sized for exactly the two items assigned below.
            tBFD._menuItemsList = new CustomMenuItem[2];
            tBFD._menuItemsList[0] = itemD;
            tBFD._menuItemsList[1] = itemD2;
            tBFD.RowDefinitions = 1;
            tBFD.RequiredDefaultRow = 1;

            // bodyColsList is separate from HeaderColsList, so body indexes start again at 0.
            tBFD.bodyColsList.Add(new FinBodyAccount(tBFD.bodyColsList.Count(), tBFD.address).colData);
            tBFD.bodyColsList.Add(new FinBContraAccount(tBFD.bodyColsList.Count(), tBFD.address).colData);
            tBFD.bodyColsList.Add(new FinAmountDr(tBFD.bodyColsList.Count(), tBFD.address).colData);
            tBFD.bodyColsList.Add(new FinInstrumentType(tBFD.bodyColsList.Count(), tBFD.address, true).colData);
            tBFD.bodyColsList.Add(new FinInstrumentNo(tBFD.bodyColsList.Count(), tBFD.address, false).colData);
            tBFD.bodyColsList.Add(new FinInstrumentDate(tBFD.bodyColsList.Count(), tBFD.address, false).colData);
            tBFD.bodyColsList.Add(new FinInstrumentDetails(tBFD.bodyColsList.Count(), tBFD.address, true).colData);

            //Bill Adjustment
            tBFD.bodyColsList.Add(new FIBodyBillsAdjustment(tBFD.bodyColsList.Count(), tBFD.address).colData);
            // The adjusted column still takes an index before being hidden, so the balance column
            // after it is numbered one higher.
            TransColumnPropertiesData adjcol = new FIAdjusted(tBFD.bodyColsList.Count(), tBFD.address).colData;
            adjcol.IsHidden = true;
            tBFD.bodyColsList.Add(adjcol);
            tBFD.bodyColsList.Add(new FIBodyBillsAdjustmentBalance(tBFD.bodyColsList.Count(), tBFD.address).colData);
           
            tBFD.bodyColsList.Add(new FinNarration(tBFD.bodyColsList.Count(), tBFD.address).colData);
            tBFD.bodyColsList.Add(new FinBodyAccountTypeId(tBFD.bodyColsList.Count(), tBFD.address).colData);
            tBFD.bodyColsList.Add(new FinAccTypeId(tBFD.bodyColsList.Count(), tBFD.address).colData);
            if (_zraHelp.IntegrationTypeValidation()) {
                // ZRA columns receive the current body list and are appended after FinAccTypeId.
                tBFD.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(tBFD.address, tBFD.bodyColsList));
            }
            configData.BfdList.Add(tBFD);
            // The returned object is the same configData that was passed in.
            return configData;
        }
        /// <summary>
        /// Produces at most one ScreenLevelFunctionalityData, covering pendings and ledger posting
        /// for the B1 body.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData) {
            List<ScreenLevelFunctionalityData> functionalityList = new List<ScreenLevelFunctionalityData>();
            // Without a body definition there is nothing to attach to, and an empty list is
            // returned.
            if (configData.BfdList.Count > 0) {
                ScreenLevelFunctionalityData screenLevelData = new ScreenLevelFunctionalityData(0);
                screenLevelData.address = FTabs.B1.ToString();

                //Pending for BAccount
                TransPendingsData pendingData = new TransPendingsData(0);
                pendingData.PendingBranch = FCols.BranchId.ToString();
                pendingData.PendingBase = FinColNames.BAccountId.ToString();
                pendingData.PendingBaseAddress = FTabs.B1.ToString();
                pendingData.Key = FinColNames.BAccTypeId.ToString();
                pendingData.Condition = FConditions.Equal.ToString();
                // This rule applies where BAccTypeId equals the string "0"; the contra rule below
                // uses the same test on AccTypeId.
                pendingData.ConditionValue = "0";
                pendingData.PendingValue = FinColNames.BBalance.ToString();
                pendingData.PendingValueAddress = FTabs.B1.ToString();
                pendingData.PendingType = Convert.ToInt32(PendingType.Account);
                screenLevelData._screenLevelPendingsList.Add(pendingData);

                //Pending for ContraAccount
                TransPendingsData pendingData2 = new TransPendingsData(0);
                pendingData2.PendingBranch = FCols.BranchId.ToString();
                pendingData2.PendingBase = FinColNames.ContraAccountId.ToString();
                pendingData2.PendingBaseAddress = FTabs.B1.ToString();
                pendingData2.Key = FinColNames.AccTypeId.ToString();
                pendingData2.Condition = FConditions.Equal.ToString();
                pendingData2.ConditionValue = "0";
                // Both pending rules read BBalance as their value and differ only in base column,
                // key column and PendingType.
                pendingData2.PendingValue = FinColNames.BBalance.ToString();
                pendingData2.PendingValueAddress = FTabs.B1.ToString();
                pendingData2.PendingType = Convert.ToInt32(PendingType.ContraAccount);
                screenLevelData._screenLevelPendingsList.Add(pendingData2);

                //Ledger
                FTransLedgerData ledgerData = new FTransLedgerData(0);
                // Amount serves as both ledger key and debit. Account, contra and primary contra
                // all come from the B1 row, with ContraAccountId used for both contra fields.
                ledgerData.Key = FinColNames.Amount.ToString();
                ledgerData.Date = FCols.Date.ToString();
                // The ledger branch comes from VS_Branch, whereas the pending rules use BranchId.
                ledgerData.BranchId = FCols.VS_Branch.ToString();
                ledgerData.AccountId = FinColNames.BAccountId.ToString();
                ledgerData.AccountIdTabName = FTabs.B1.ToString();
                ledgerData.ContraAccountId = FinColNames.ContraAccountId.ToString();
                ledgerData.ContraAccountIdTabName = FTabs.B1.ToString();
                ledgerData.PryContraAccId = FinColNames.ContraAccountId.ToString();
                ledgerData.PryContraAccIdTabName = FTabs.B1.ToString();
                ledgerData.Debit = FinColNames.Amount.ToString();
                ledgerData.DebitTabName = FTabs.B1.ToString();
                ledgerData.Narration = FCols.NT.ToString();
                ledgerData.NarrationTabName = FTabs.B1.ToString();
                ledgerData.TabId = LedgerTabIds.CO.ToString();
                screenLevelData._screenLevelLedgerList.Add(ledgerData);

                // The pendings and the ledger entry travel together in this single screen-level
                // item.
                functionalityList.Add(screenLevelData);
            }
            return functionalityList;
        }
    }
}
