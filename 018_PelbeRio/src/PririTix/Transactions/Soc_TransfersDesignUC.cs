/*
 * Builds the screen layout and ledger posting setup for a transfers transaction.
 * GetSystemDefinedColumns fills an FTransFeaturesData with two design rows, two header groups and
 * one body grid of account, member, contra account and pending-voucher columns. Functionality then
 * reads the same object and, when a body group exists, maps the body's amount, account and contra
 * account columns onto one ledger entry. The only state the struct holds is the context-menu
 * handler taken by the constructor, which the body's Delete item uses, and the ZRA helper
 * consulted while body columns are added.
 */
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using CalroVio.Enums;
using System.Collections.Generic;
using System.Linq;
using PririTix.Helpers;

namespace PririTix.Transactions
{
    public struct Soc_TransfersDesignUC
    {
        private ZRAHelper _zraHelp;
        private IFContextMenu _icontextMenu;
        public Soc_TransfersDesignUC(object obj)
        {
            // The `as` cast yields null instead of throwing when obj does not implement
            // IFContextMenu, so the Delete menu item built later is then given a null handler.
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary> 
        /// Resources required to design transfers transaction and its functionality.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "TR";
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 65 });
            #region Header
            var h1 = new HFD(0);
            h1.address = FTabs.H1.ToString();
            // Each header column is indexed by the list's current count, so this optional column
            // shifts every later index. If the list starts empty, the linked transaction gets 1
            // and the date gets 2 with an attachment column, or 0 and 1 without one.
            if (LoginUserSession.DocumentStatus == true)
                configData.HeaderColsList.Add(new FIDocumentAttachment(configData.HeaderColsList.Count(), h1.address).colData);
            configData.HeaderColsList.Add(new Soc_LinkedTransaction(configData.HeaderColsList.Count(), h1.address).colData);
            var h2 = new HFD(0) { GBName = "Header", RowDefinitions = 0 };
            h2.address = FTabs.H0.ToString();
            int hc = 0;
            configData.HeaderColsList.Add(new FIDate(configData.HeaderColsList.Count(), h2.address).colData);
            configData.HeaderColsList.Add(new Soc_Branch(configData.HeaderColsList.Count(), h2.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(configData.HeaderColsList.Count(), h2.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(configData.HeaderColsList.Count(), h2.address).colData);
            configData.HeaderColsList.Add(new Soc_RefBillNo(configData.HeaderColsList.Count(), h2.address).colData);
            configData.HeaderColsList.Add(new Soc_RefBillDate(configData.HeaderColsList.Count(), h2.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(configData.HeaderColsList.Count(), h2.address).colData);
            // This column is numbered from the local counter hc instead of the list count, so it
            // always gets 1, whatever the list's size.
            configData.HeaderColsList.Add(new BAmountForAuthorization(++hc, h2.address).colData);
            // h2 is added before h1, so the H0 group comes ahead of the H1 group in HfdList.
            configData.HfdList.Add(h2);
            configData.HfdList.Add(h1);
            #endregion
            #region Body
            var b1 = new BFD(1);
            b1.TabName = "Body";
            b1.RequiredFooter = 1;
            b1.address = FTabs.Body.ToString();
            var m1 = new CustomMenuItem(_icontextMenu, "Delete");
            // The item takes the body's address so that it is attached to this grid.
            m1.address = b1.address;
            b1._menuItemsList = new CustomMenuItem[] {m1 };
            b1.RowDefinitions = 1;
            b1.RequiredDefaultRow = 1;
            // bc is pre-incremented, so body columns are numbered from 1, and the 21 fixed columns
            // below take 1 through 21.
            int bc = 0;
            b1.bodyColsList.Add(new FintransfersAccount(++bc, b1.address).colData);
            b1.bodyColsList.Add(new FinBAccountBal(++bc, b1.address).colData);
            // The member list column is passed the BAccountId column name, which ties it to the
            // account column.
            b1.bodyColsList.Add(new BMemList(++bc, b1.address, SocERPCols.BAccountId.ToString()).colData);
            b1.bodyColsList.Add(new BMemberId(++bc, b1.address).colData);
            // The caption is overridden before the column is added, so the grid shows "From A/C
            // No" for this member name column.
            var pcafno = new Soc_MemberName(++bc, b1.address).colData;
            pcafno.Caption = "From A/C No";
            b1.bodyColsList.Add(pcafno);
            b1.bodyColsList.Add(new Soc_MemberAccBal(++bc, b1.address).colData);
            b1.bodyColsList.Add(new FintransfersContraAccount(++bc, b1.address).colData);
            b1.bodyColsList.Add(new FinContraACBal(++bc, b1.address).colData);
            b1.bodyColsList.Add(new BContraMemList(++bc, b1.address).colData);
            b1.bodyColsList.Add(new BContraMemberId(++bc, b1.address).colData);
            b1.bodyColsList.Add(new Soc_contraToMemberName(++bc, b1.address).colData);
            b1.bodyColsList.Add(new Soc_ToAccNoBal(++bc, b1.address).colData);
            b1.bodyColsList.Add(new Soc_PendingVNo(++bc, b1.address).colData);
            b1.bodyColsList.Add(new Soc_PendingVNoDate(++bc, b1.address).colData);
            b1.bodyColsList.Add(new Soc_PendingRefBillNo(++bc, b1.address).colData);
            b1.bodyColsList.Add(new Soc_PendingRefBillDate(++bc, b1.address).colData);
            b1.bodyColsList.Add(new Soc_PendingAmount(++bc, b1.address).colData);
            b1.bodyColsList.Add(new Soc_PendingBalanceAmount(++bc, b1.address).colData);
            b1.bodyColsList.Add(new Soc_PendingTypeId(++bc, b1.address).colData);
            b1.bodyColsList.Add(new dummyAmountForSetoff(++bc, b1.address).colData);
            b1.bodyColsList.Add(new FinNarration(++bc, b1.address).colData);
            // ZRA columns are appended only after all fixed columns, so they follow the narration
            // column and leave its number of 21 unchanged.
            if (_zraHelp.ZRAValidation())
            {
                b1.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(b1.address, b1.bodyColsList));
            }
            configData.BfdList.Add(b1);
            #endregion

            return configData;
        }

        /// <summary> 
        /// Resources required to design functionality of Transfers transaction.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            var lstFuncData = new List<ScreenLevelFunctionalityData>();
            // The result is an empty list when no body group exists, for instance when configData
            // has not yet passed through GetSystemDefinedColumns.
            if (configData.BfdList.Count > 0)
            {
                #region Body
                var bfd = new ScreenLevelFunctionalityData(0);
                bfd.address = FTabs.Body.ToString();
                // Sets up one ledger entry in which the Amount column serves as both key and
                // debit, posted from BAccountId against ContraAccountId, all read from the body
                // tab. Date and branch come from fixedDate and BranchId, with no tab name set.
                var lcc = new FTransLedgerData(0);
                lcc.Key = SocERPCols.Amount.ToString();
                lcc.Date = FCols.fixedDate.ToString();
                lcc.BranchId = FCols.BranchId.ToString();
                lcc.AccountId = SocERPCols.BAccountId.ToString();
                lcc.AccountIdTabName = FTabs.Body.ToString();
                lcc.ContraAccountId = SocERPCols.ContraAccountId.ToString();
                lcc.ContraAccountIdTabName = FTabs.Body.ToString();
                lcc.Debit = SocERPCols.Amount.ToString();
                lcc.DebitTabName = FTabs.Body.ToString();
                lcc.Narration = FCols.FinalNarration.ToString();
                lcc.NarrationTabName = FTabs.Body.ToString();
                lcc.TabId = LedgerTabIds.BodyLedger1.ToString();
                bfd._screenLevelLedgerList.Add(lcc);
                lstFuncData.Add(bfd);
                #endregion
            }
            return lstFuncData;
        }
    }
}
