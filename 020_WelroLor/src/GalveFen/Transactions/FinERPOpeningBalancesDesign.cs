/*
 * Builds the screen definition for an opening-balances transaction by filling a caller-supplied
 * FTransFeaturesData, then derives the screen-level rules from that result.
 * GetSystemDefinedColumns sets DefaultVS to "OB", two row heights, a "Header" group plus an H0
 * group, and one B1 body grid with columns and a context menu, and it returns the same object it
 * changed. Functionality reads that object and produces its B1 entry only when BfdList is
 * non-empty, so the layout call must come first. Extra columns from _zraHelp appear only when its
 * IntegrationTypeValidation call returns true.
 */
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


namespace GalveFen.Transactions
{
    public struct FinERPOpeningBalancesDesign
    {
        /// <summary>
        /// Its IntegrationTypeValidation result decides, separately for header and body, whether
        /// helper-built columns are appended.
        /// </summary>
        private ZRAHelper _zraHelp;
        private IFContextMenu _icontextMenu;

        public FinERPOpeningBalancesDesign(object obj)
        {
            // A non-matching or null obj leaves _icontextMenu null, because "as" does not throw,
            // and that null is handed to both menu items.
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Lists on configData are only appended to, never cleared, so a repeated call on the same
        /// object adds a second set of rows, columns, groups and body.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {

            configData.DefaultVS = "OB";
            // Heights 35 and 65 apply to rows 0 and 1, the RowDefinitions used by the header group
            // and the body.
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 0,
                RowHeight = 35
            });
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 1,
                RowHeight = 65
            });


            HFD headerDta = new HFD(0);
            headerDta.address = FTabs.H0.ToString();
            // Column indices come from HeaderColsList.Count() at insertion time. Starting from an
            // empty list, a true DocumentStatus puts the attachment column at 0 and FIDate at 2. A
            // false one puts FIDate at 1.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(configData.HeaderColsList.Count(), headerDta.address).colData);

            }
            configData.HeaderColsList.Add(new SendWhatsappmsg(configData.HeaderColsList.Count(), headerDta.address).colData);
            HFD headerfd = new HFD(0);
            headerfd.GBName = "Header";
            headerfd.RowDefinitions = 0;
            headerfd.address = FTabs.Header.ToString();
            // _Row is never changed from 0 and feeds only the exchange-rate helper.
            int _Row = 0;
            configData.HeaderColsList.Add(new FIDate(configData.HeaderColsList.Count(), headerfd.address).colData);
            configData.HeaderColsList.Add(new FIBranch(configData.HeaderColsList.Count(), headerfd.address).colData);
            // Helper columns land between Branch and Account. The helper gets the address and _Row
            // but not the current column count.
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(headerfd.address, _Row));
            }

            // The header account is limited to the CashorBank group and labelled "Account".
            configData.HeaderColsList.Add(new FinAcc(configData.HeaderColsList.Count(), headerfd.address, Convert.ToInt32(MstTypeGroups.CashorBank), "Account").colData);

            configData.HeaderColsList.Add(new FIVoucherType(configData.HeaderColsList.Count(), headerfd.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(configData.HeaderColsList.Count(), headerfd.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(configData.HeaderColsList.Count(), headerfd.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(configData.HeaderColsList.Count(), headerfd.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(configData.HeaderColsList.Count(), headerfd.address).colData);
            // The Header group is added before H0, even though H0 was created first. The
            // HfdList order follows these Add calls.
            configData.HfdList.Add(headerfd);
            configData.HfdList.Add(headerDta);

            // B1 is the address that the menu items, pending rules and ledger mapping below also
            // use.
            BFD bodyData = new BFD(1);
            bodyData.TabName = "Body";
            bodyData.RequiredFooter = 1;
            bodyData.address = FTabs.B1.ToString();
            // Both items are built on the same _icontextMenu, and both are bound to B1 through
            // their address.
            CustomMenuItem mnDelete = new CustomMenuItem(_icontextMenu, "Delete");
            mnDelete.address = bodyData.address;
            CustomMenuItem mnDeleteInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            mnDeleteInvalidRows.address = bodyData.address;
            mnDeleteInvalidRows.Header = "Delete Invalid Rows";
            // The context menu is fixed to these two items, both bound to the B1 tab.
            bodyData._menuItemsList = new CustomMenuItem[2] { mnDelete, mnDeleteInvalidRows };
            bodyData.RowDefinitions = 1;
            bodyData.RequiredDefaultRow = 1;
            // Count is already an int, so the conversion changes nothing. This Account column,
            // index 0, is drawn from the ExpenseAccount group, and Narration ends at index 6.
            bodyData.bodyColsList.Add(new FinBAccount(Convert.ToInt32(bodyData.bodyColsList.Count), bodyData.address, true, "Account", Convert.ToInt32(MstTypeGroups.ExpenseAccount)).colData);
            bodyData.bodyColsList.Add(new FinBContraAccount(Convert.ToInt32(bodyData.bodyColsList.Count), bodyData.address).colData);
            bodyData.bodyColsList.Add(new FinAccTypeId(Convert.ToInt32(bodyData.bodyColsList.Count), bodyData.address).colData);
            bodyData.bodyColsList.Add(new FinDebit(Convert.ToInt32(bodyData.bodyColsList.Count), bodyData.address, false).colData);
            bodyData.bodyColsList.Add(new FinCredit(Convert.ToInt32(bodyData.bodyColsList.Count), bodyData.address, false).colData);
            bodyData.bodyColsList.Add(new DrCrSum(Convert.ToInt32(bodyData.bodyColsList.Count), bodyData.address).colData);
            bodyData.bodyColsList.Add(new FinNarration(Convert.ToInt32(bodyData.bodyColsList.Count), bodyData.address).colData);

            if (_zraHelp.IntegrationTypeValidation())
            {
                // The helper sees the seven body columns already in the list, and its additions
                // follow Narration.
                bodyData.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bodyData.address, bodyData.bodyColsList));
            }
            // Adding the body here is what lets Functionality produce its B1 entry.
            configData.BfdList.Add(bodyData);
            return configData;
        }

        /// <summary>
        /// Returns one B1 entry when a body layout exists, and an empty list when BfdList is
        /// empty.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            int HCount = configData.HfdList.Count();

            List<ScreenLevelFunctionalityData> _screenLevelFunctionalityList = new List<ScreenLevelFunctionalityData>();

            // An empty BfdList skips every rule, and the method returns an empty list.
            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData _screenLevelFunctionalityData = new ScreenLevelFunctionalityData(0);
                _screenLevelFunctionalityData.address = FTabs.B1.ToString();
                // The two pending rules differ only in the watched column and type: Debit with
                // Darkred here, and Credit with Purple next. Both key on AccTypeId not equal to
                // the string "0", based on ContraAccountId per branch in B1.
                TransPendingsData AccTypeId_PDR1 = new TransPendingsData(0);
                AccTypeId_PDR1.PendingBranch = FCols.BranchId.ToString();
                AccTypeId_PDR1.PendingBase = FinColNames.ContraAccountId.ToString();
                AccTypeId_PDR1.PendingBaseAddress = FTabs.B1.ToString();
                AccTypeId_PDR1.Key = FinColNames.AccTypeId.ToString();
                AccTypeId_PDR1.Condition = FConditions.NotEqualto.ToString();
                AccTypeId_PDR1.ConditionValue = "0";
                AccTypeId_PDR1.PendingValue = FinColNames.Debit.ToString();
                AccTypeId_PDR1.PendingValueAddress = FTabs.B1.ToString();
                AccTypeId_PDR1.PendingType = Convert.ToInt32(PendingType.Darkred);

                _screenLevelFunctionalityData._screenLevelPendingsList.Add(AccTypeId_PDR1);

                TransPendingsData AccTypeId_PDR2 = new TransPendingsData(0);
                AccTypeId_PDR2.PendingBranch = FCols.BranchId.ToString();
                AccTypeId_PDR2.PendingBase = FinColNames.ContraAccountId.ToString();
                AccTypeId_PDR2.PendingBaseAddress = FTabs.B1.ToString();
                AccTypeId_PDR2.Key = FinColNames.AccTypeId.ToString();
                AccTypeId_PDR2.Condition = FConditions.NotEqualto.ToString();
                AccTypeId_PDR2.ConditionValue = "0";
                AccTypeId_PDR2.PendingValue = FinColNames.Credit.ToString();
                AccTypeId_PDR2.PendingValueAddress = FTabs.B1.ToString();
                AccTypeId_PDR2.PendingType = Convert.ToInt32(PendingType.Purple);

                _screenLevelFunctionalityData._screenLevelPendingsList.Add(AccTypeId_PDR2);




                // The ledger entry keys on DrCrSum. Date, BranchId and AccountId carry no tab
                // name, while the contra, debit, credit and narration fields each name B1.
                FTransLedgerData journalEntriesLedgerBData = new FTransLedgerData(0);
                journalEntriesLedgerBData.Key = FinColNames.DrCrSum.ToString();
                journalEntriesLedgerBData.Date = FCols.Date.ToString();
                journalEntriesLedgerBData.BranchId = FCols.BranchId.ToString();
                journalEntriesLedgerBData.AccountId = FCols.AccountId.ToString();
                journalEntriesLedgerBData.ContraAccountId = FinColNames.ContraAccountId.ToString();
                journalEntriesLedgerBData.ContraAccountIdTabName = FTabs.B1.ToString();

                // ContraAccountId also serves as PryContraAccId.
                journalEntriesLedgerBData.PryContraAccId = FinColNames.ContraAccountId.ToString();
                journalEntriesLedgerBData.PryContraAccIdTabName = FTabs.B1.ToString();

                journalEntriesLedgerBData.Credit = FinColNames.Debit.ToString();
                journalEntriesLedgerBData.CreditTabName = FTabs.B1.ToString();
                journalEntriesLedgerBData.Debit = FinColNames.Credit.ToString();
                journalEntriesLedgerBData.DebitTabName = FTabs.B1.ToString();
                journalEntriesLedgerBData.Narration = FCols.Narration.ToString();
                journalEntriesLedgerBData.NarrationTabName = FTabs.B1.ToString();
                // The ledger mapping is posted under the DaybookLedger tab id.
                journalEntriesLedgerBData.TabId = LedgerTabIds.DaybookLedger.ToString();

                _screenLevelFunctionalityData._screenLevelLedgerList.Add(journalEntriesLedgerBData);

                _screenLevelFunctionalityList.Add(_screenLevelFunctionalityData);

            }



            // The result holds one B1 entry when a body exists, otherwise none.
            return _screenLevelFunctionalityList;


        }

    }
}
