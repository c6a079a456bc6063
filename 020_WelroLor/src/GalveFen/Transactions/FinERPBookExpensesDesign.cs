/*
 * Builds the layout and the screen-level posting rules for a book-expenses entry.
 * GetSystemDefinedColumns fills the passed FTransFeaturesData with grid sizing and three header
 * groups (base flags, main header accounts, and a summary of round-off and bill totals) whose
 * columns share one HeaderColsList. It also adds a body grid of expense, tax and net columns, with
 * exchange-rate and CC columns added only when the helper's integration check passes.
 * Functionality reads the HfdList and BfdList filled by that method, so it must run afterwards: it
 * returns nothing when there are no header groups, and otherwise returns a body pending rule and a
 * header ledger and pending rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using DImage = System.Drawing.Image;

namespace GalveFen.Transactions
{
    /// <summary>
    /// Holds the helper consulted for the optional integration columns and the context menu target
    /// passed to the body menu items.
    /// </summary>
    public struct FinERPBookExpensesDesign
    {
        private ZRAHelper _zraHelp;
        private IFContextMenu _icontextMenu;

        public FinERPBookExpensesDesign(object obj)
        {
            // The as cast gives null when obj is not an IFContextMenu, and the body menu items
            // receive that value unchanged.
            _icontextMenu = obj as IFContextMenu; 
        }

        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "BE";
            #region Design

            // Same grid as the fluctuation screen: row heights 35 and 65, column widths 70 and 30.
            configData.DesignList.Add(new TransConfigDesignData
            { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData
            { Row = 1, RowHeight = 65 });
            configData.DesignList.Add(new TransConfigDesignData
            { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData
            { Col = 1, ColWidth = 30 });

            #endregion
            #region HFD

            #region Header1

            //Base
            var baseHfd = new HFD(0);
            baseHfd.address = FTabs.H1.ToString();

            // Each header column's index is the current length of HeaderColsList, so indices run
            // on through all three groups. FIBillsAdjustment is 0 and, when the attachment column
            // is present, SendWhatsappmsg is 4.
            configData.HeaderColsList.Add(new FIBillsAdjustment(configData.HeaderColsList.Count(),
                baseHfd.address).colData);
            if (LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FIDocumentAttachment(configData.HeaderColsList.Count(),
                    baseHfd.address).colData);
            configData.HeaderColsList.Add(new FIInclusive(configData.HeaderColsList.Count(),
                baseHfd.address).colData);

            configData.HeaderColsList.Add(new FInRCM(configData.HeaderColsList.Count(),
                baseHfd.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(configData.HeaderColsList.Count(), baseHfd.address).colData);

            #endregion
            #region Header2

            //Header
            var headerHfd = new HFD(0)
            {
                GBName = "Header",
                RowDefinitions = 0,
                ColumnDefinitions = 0,
                address = FTabs.Header.ToString()
            };

            // num stays 0 and is only handed to the exchange-rate helper; every other header
            // column here takes its index from the list length.
            int num = 0;
            // Continuing the shared count, FIDate gets index 5 when the attachment column exists
            // and 4 when it does not.
            configData.HeaderColsList.Add(new FIDate(configData.HeaderColsList.Count(), headerHfd.address).colData);
            configData.HeaderColsList.Add(new FIBranch(configData.HeaderColsList.Count(), headerHfd.address).colData);
            if (_zraHelp.IntegrationTypeValidation())
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(headerHfd.address, num));


            // The header account picker is given the JournalAccount type group and the label
            // Account, whereas the body account column uses the Expense group.
            configData.HeaderColsList.Add(new FinAcc(configData.HeaderColsList.Count(), headerHfd.address, Convert.ToInt32(MstTypeGroups.JournalAccount), "Account").colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(configData.HeaderColsList.Count(), headerHfd.address).colData);
            configData.HeaderColsList.Add(new FICGSTInAccount(configData.HeaderColsList.Count(), headerHfd.address).colData);
            configData.HeaderColsList.Add(new FISGSTInAccount(configData.HeaderColsList.Count(), headerHfd.address).colData);
            configData.HeaderColsList.Add(new FIIGSTInAccount(configData.HeaderColsList.Count(), headerHfd.address).colData);
            configData.HeaderColsList.Add(new RCMCGSTAccount(configData.HeaderColsList.Count(), headerHfd.address).colData);
            configData.HeaderColsList.Add(new RCMSGSTAccount(configData.HeaderColsList.Count(), headerHfd.address).colData);
            configData.HeaderColsList.Add(new RCMIGSTAccount(configData.HeaderColsList.Count(), headerHfd.address).colData);
            configData.HeaderColsList.Add(new ValmeLinClass(configData.HeaderColsList.Count(), headerHfd.address).colData);

            configData.HeaderColsList.Add(new FIVoucherType(configData.HeaderColsList.Count(), headerHfd.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(configData.HeaderColsList.Count(), headerHfd.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(configData.HeaderColsList.Count(), headerHfd.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(configData.HeaderColsList.Count(), headerHfd.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(configData.HeaderColsList.Count(), headerHfd.address).colData);
            #endregion
            #region Header3

            //Summary
            var summaryHfd = new HFD(0)
            {
                GBName = "Summary",
                RowDefinitions = 0,
                ColumnDefinitions = 1,
                address = FTabs.H0.ToString()
            };

            // Summary columns use the H0 address while this screen's base group uses H1; their
            // indices still continue from the shared list.
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(configData.HeaderColsList.Count(),
                summaryHfd.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(configData.HeaderColsList.Count(),
                summaryHfd.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(configData.HeaderColsList.Count(),
                summaryHfd.address).colData);
            configData.HeaderColsList.Add(new FIAdjusted(configData.HeaderColsList.Count(), summaryHfd.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(configData.HeaderColsList.Count(), summaryHfd.address).colData);
            configData.HeaderColsList.Add(new FIBalance(configData.HeaderColsList.Count(), summaryHfd.address).colData);

            // Groups are registered in the order header, summary, base. Functionality later checks
            // only that HfdList is not empty.
            configData.HfdList.Add(headerHfd);
            configData.HfdList.Add(summaryHfd);
            configData.HfdList.Add(baseHfd);

            #endregion
            #region BFD

            //Body
            var bodyBfd = new BFD(1)
            {
                TabName = "Body",
                RequiredFooter = 1,
                address = FTabs.B1.ToString()
            };
            // Both menu entries are bound to the body address; only the second supplies its own
            // Header text.
            var DeleteInvalidRows = new CustomMenuItem(_icontextMenu, FTrans1CtxMnu.Delete.ToString())
            { address = bodyBfd.address };
            var DeleteInvalidRowsMenu = new CustomMenuItem(_icontextMenu,
                FTrans1CtxMnu.DeleteInvalidRows.ToString()) { address = bodyBfd.address, Header = "Delete Invalid Rows" };
            bodyBfd._menuItemsList = new[] { DeleteInvalidRows, DeleteInvalidRowsMenu };

            bodyBfd.RowDefinitions = 1;
            bodyBfd.ColSpan = 2;
            // Unlike the fluctuation body, this grid also sets RequiredDefaultRow to 1.
            bodyBfd.RequiredDefaultRow = 1;

            // The body account column takes index 0 and is passed true and the Expense type group.
            bodyBfd.bodyColsList.Add(new FinBAccount(bodyBfd.bodyColsList.Count(), bodyBfd.address, true,
                "Account", Convert.ToInt32(MstTypeGroups.Expense)).colData);
            bodyBfd.bodyColsList.Add(new FinBContraAccount(bodyBfd.bodyColsList.Count(), bodyBfd.address).colData);
            bodyBfd.bodyColsList.Add(new FinAccountHSNSAC(bodyBfd.bodyColsList.Count(), bodyBfd.address, false).colData);
            bodyBfd.bodyColsList.Add(new FinContraACBal(bodyBfd.bodyColsList.Count(), bodyBfd.address).colData);
            bodyBfd.bodyColsList.Add(new FinAmountCr(bodyBfd.bodyColsList.Count(), bodyBfd.address).colData);
            bodyBfd.bodyColsList.Add(new FinAV(bodyBfd.bodyColsList.Count(), bodyBfd.address).colData);
            bodyBfd.bodyColsList.Add(new FinCGSTRate(bodyBfd.bodyColsList.Count(), bodyBfd.address).colData);
            bodyBfd.bodyColsList.Add(new FinCGST(bodyBfd.bodyColsList.Count(), bodyBfd.address).colData);
            bodyBfd.bodyColsList.Add(new FinSGSTRate(bodyBfd.bodyColsList.Count(), bodyBfd.address).colData);
            bodyBfd.bodyColsList.Add(new FinSGST(bodyBfd.bodyColsList.Count(), bodyBfd.address).colData);
            bodyBfd.bodyColsList.Add(new FinIGSTRate(bodyBfd.bodyColsList.Count(), bodyBfd.address).colData);
            bodyBfd.bodyColsList.Add(new FinIGST(bodyBfd.bodyColsList.Count(), bodyBfd.address).colData);
            bodyBfd.bodyColsList.Add(new FinNet(bodyBfd.bodyColsList.Count(), bodyBfd.address).colData);
            bodyBfd.bodyColsList.Add(new FinNarration(bodyBfd.bodyColsList.Count(), bodyBfd.address).colData);
            // FinAccTypeId is the fifteenth body column, at index 14. It is the key of the
            // apparent-balance pending rule built in Functionality, and any integration columns
            // are appended after it.
            bodyBfd.bodyColsList.Add(new FinAccTypeId(bodyBfd.bodyColsList.Count(), bodyBfd.address).colData);


            // The CC columns are passed the body address together with the current body column
            // list.
            if (_zraHelp.IntegrationTypeValidation())
                bodyBfd.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bodyBfd.address, bodyBfd.bodyColsList));
       
            configData.BfdList.Add(bodyBfd);

            #endregion

            #endregion

            return configData;
        }

        /// <summary>
        /// In this function we handle alll the validations of TransList items
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            // The result is filled in the order body rule first, then header rule.
            var screenLevelFunctionalityDataList = new List<ScreenLevelFunctionalityData>();

            // When no header groups are registered, for example if GetSystemDefinedColumns has not
            // run on this configData, the empty list is returned and no rules apply.
            if (configData.HfdList.Count(a => true) <= 0) return screenLevelFunctionalityDataList;

            #region header

            var header = new ScreenLevelFunctionalityData(0) { address = FTabs.Header.ToString() };

            // The ledger row maps column names, not values. Key and Credit both read the Amount
            // column, PryContraAccId reuses the ContraAccountId column, and the row is tagged with
            // the Summary ledger tab.
            var ledgerRec = new FTransLedgerData(0)
            {
                Key = FCols.Amount.ToString(),
                Date = FCols.Date.ToString(),
                BranchId = FCols.BranchId.ToString(),
                AccountId = FCols.AccountId.ToString(),
                ContraAccountId = FCols.ContraAccountId.ToString(),
                PryContraAccId = FCols.ContraAccountId.ToString(),
                Credit = FCols.Amount.ToString(),
                Narration = FCols.Narration.ToString(),
                TabId = LedgerTabIds.Summary.ToString()
            };
            header._screenLevelLedgerList.Add(ledgerRec);
            // The closing-balance check keyed on the bill value uses the branch and header
            // account. It applies when the value equals "0".
            var p = new TransPendingsData(0)
            {
                PendingBranch = FCols.BranchId.ToString(),
                PendingBase = FCols.AccountId.ToString(),
                Key = FCols.BillValue.ToString(),
                Condition = FConditions.Equal.ToString(),
                ConditionValue = "0",
                PendingValue = FCols.BillValue.ToString(),
                PendingType = Convert.ToInt32(PendingType.CBEClosingBalance)
            };
            header._screenLevelPendingsList.Add(p);
            #endregion
            #region SubHeader
            // The body pending rule is built only when a body grid exists.
            if (configData.BfdList.Count > 0)
            {
                var subHeaderFunctionalityData = new ScreenLevelFunctionalityData(0) { address = FTabs.B1.ToString() };

                #region pending

                // For body rows whose AccTypeId equals "0", registers a CBEApparentBalance pending
                // whose base is the row's contra account and whose value is the row Amount, both
                // read from B1. The branch is taken from the BranchId column.
                var p1 = new TransPendingsData(0)
                {
                    Key = FinColNames.AccTypeId.ToString(),
                    Condition = FConditions.Equal.ToString(),
                    ConditionValue = "0",
                    PendingBranch = FCols.BranchId.ToString(),
                    PendingBase = FinColNames.ContraAccountId.ToString(),
                    PendingBaseAddress = FTabs.B1.ToString(),
                    PendingValue = FinColNames.Amount.ToString(),
                    PendingValueAddress = FTabs.B1.ToString(),
                    PendingType = Convert.ToInt32(PendingType.CBEApparentBalance)
                };

                subHeaderFunctionalityData._screenLevelPendingsList.Add(p1);
                screenLevelFunctionalityDataList.Add(subHeaderFunctionalityData);
                #endregion

            }
            #endregion

            // The header entry is appended last, so when a body grid exists the list holds two
            // entries: B1 first and Header second.
            screenLevelFunctionalityDataList.Add(header);

            return screenLevelFunctionalityDataList;

        }

    }
}
