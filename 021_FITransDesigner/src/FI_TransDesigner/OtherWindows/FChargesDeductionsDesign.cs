/*
 * Describes a charges-and-deductions grid and the ledger postings drawn from its columns.
 * GetChargesDeductionCols builds a single grid definition with its ordered column list.
 * GetFunctionality picks the sales or purchase posting set by transaction type. Each posting
 * builder returns one screen-level entry holding four ledger definitions in the same order: SGST,
 * CGST, IGST, then the contra posting. These definitions name the grid's columns by their string
 * keys. The only state is the optional context-menu handler given to the constructor, which
 * decides whether the grid gets a delete menu item.
 */
using CalroVio.Enums;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FI_TransDesigner.OtherWindows
{
    /// <summary>
    /// As a struct, a default instance carries a null handler, so it still builds the full grid,
    /// just without the delete menu item.
    /// </summary>
    public struct FChargesDeductionsDesign
    {
        /// <summary>
        /// Null when nothing was passed or the object does not implement IFContextMenu, because the
        /// constructor uses an as cast.
        /// </summary>
        FI_TransDesigner.Rules.IFContextMenu _iContextMenu;
        /// <summary>
        /// Accepts any object; a value of the wrong type does not throw here but leaves the handler
        /// null.
        /// </summary>
        public FChargesDeductionsDesign(object iContextMenu)
        {
            this._iContextMenu = iContextMenu as FI_TransDesigner.Rules.IFContextMenu;
        }
        /// <summary>
        /// Builds one config holding a single design row of height 100, the SO default voucher
        /// series and exactly one grid definition, then returns it; callers read the grid from
        /// BfdList.
        /// </summary>
        public FTransFeaturesData GetChargesDeductionCols()
        {
            FTransFeaturesData configData = new FTransFeaturesData(0);
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Row = 0, RowHeight = 100 });
            configData.DefaultVS = VoucherSeriDefaultValue.SO.ToString();

            BFD bfd;
            var tabName = "Charges Deductions";
            var fTab = FTabs.B1;

            // The grid's address is B1. The ledger definitions below use the
            // same address to find their source columns, so the two must stay in step.
            bfd = new BFD(1);
            bfd.TabName = tabName;
            bfd.address = fTab.ToString();
            bfd.RequiredFooter = 1;
            bfd.RequiredDefaultRow = 1;
            bfd.SetGCMinHeight(400);
            bfd.RowDefinitions = 0;
            // The delete item is added only with a handler present, and it is stamped with the
            // grid's address so the menu acts on this grid; otherwise _menuItemsList keeps
            // whatever the BFD constructor gave it.
            if (_iContextMenu != null)
            {
                var deleteItem = new CustomMenuItem(_iContextMenu, FTransMenuIcons.Delete.ToString());
                deleteItem.address = bfd.address;
                bfd._menuItemsList = new CustomMenuItem[] { deleteItem };
            }
            // Every column gets the list's current Count() as its index, so indices follow list
            // order from 0 to 17: account 0, HSN 1, contra ledger 2, CGST/SGST/IGST ledgers 3 to
            // 5, charges 6, deductions 7, sum 8, and narration last at 17. Inserting a column in
            // the middle shifts every later index by one.
            bfd.bodyColsList.Add(new CDAccount(bfd.bodyColsList.Count(), bfd.address).colData);
            // The HSN column comes from a shared helper and is hidden in this grid.
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIProductHSN(bfd.bodyColsList.Count(), bfd.address, isHiden: true).colData);
            // The four ledger-account columns sit ahead of all amount columns, so the account
            // choices come before the figures in each row.
            bfd.bodyColsList.Add(new CDLedgerContraAccount(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new CDLedgerCGSTAccount(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new CDLedgerSGSTAccount(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new CDLedgerIGSTAccount(bfd.bodyColsList.Count(), bfd.address).colData);
            // Charges (6) and deductions (7) are the two amounts the contra posting reads; which
            // one is debited depends on the transaction type. CharDedSum (8) is the contra
            // posting's key.
            bfd.bodyColsList.Add(new CDCharges(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new CDDeductions(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new CharDedSum(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new CDAV(bfd.bodyColsList.Count(), bfd.address).colData);
            // Each tax has a rate column followed by its amount column; the amounts CDCGST (11),
            // CDSGST (13) and CDIGST (15) are what the three tax postings key on and post.
            bfd.bodyColsList.Add(new CDCGSTRate(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new CDCGST(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new CDSGSTRate(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new CDSGST(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new CDIGSTRate(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new CDIGST(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new CDTotalCharges(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new CDNarration(bfd.bodyColsList.Count(), bfd.address).colData);
            // Only this one grid definition is added, so the config's BfdList has a single entry.
            configData.BfdList.Add(bfd);
            return configData;
        }
        /// <summary>
        /// Any transaction type other than purchase or sales gets an empty list rather than null,
        /// so callers can iterate the result without a null check.
        /// </summary>
        public List<ScreenLevelFunctionalityData> GetFunctionality(FTransFeaturesData configData, int transactionType)
        {
            if(transactionType == FTransType.Purchase)
            {
                return GetPurchaseLedgerFunctionality(configData);
            }
            else if(transactionType == FTransType.Sales)
            {
                return GetSalesLedgerFunctionality(configData);
            }
            else
            {
                // Types with no charges-and-deductions postings fall through to here.
                return new List<ScreenLevelFunctionalityData>();
            }
        }
        /// <summary>
        /// Builds the sales postings: each tax posting debits its own amount column against that
        /// tax's ledger-account column as contra. All of them take date, branch, account, primary
        /// contra account and narration from the same fields.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> GetSalesLedgerFunctionality(FTransFeaturesData configData)
        {
            var transLedList = new List<ScreenLevelFunctionalityData>();
            var s = new ScreenLevelFunctionalityData(0);
            s.address = FTabs.B1.ToString();
            // Sales tax postings set only Debit, never Credit, and Key and Debit name the same
            // column, so the posting is identified by the cell whose amount it carries.
            var fSGSTCol = new FTransLedgerData(0)
            {
                Key = FCols.CDSGST.ToString(),
                Date = FCols.VoucherDate.ToString(),
                BranchId = FCols.BranchId.ToString(),
                AccountId = FCols.AccountId.ToString(),
                AccountIdTabName = FTabs.B1.ToString(),
                ContraAccountId = FTransCols.CDSGSTAccId.ToString(),
                ContraAccountIdTabName = FTabs.B1.ToString(),
                PryContraAccId = FTransCols.PryContraAccId.ToString(),
                PryContraAccIdTabName = FTabs.B1.ToString(),
                Debit = FCols.CDSGST.ToString(),
                Narration = FCols.CDNarration.ToString(),
                NarrationTabName = FTabs.B1.ToString(),
                DebitTabName = FTabs.B1.ToString(),
                TabId = LedgerTabIds.ChargesDeductionsSGSTTaxId.ToString()
            };
            // Order in the list is SGST, CGST, IGST, contra; the purchase builder keeps the same
            // order and TabIds.
            s._screenLevelLedgerList.Add(fSGSTCol);

            // Same shape as the SGST posting, but it reads CDCGST and uses CDCGSTAccId as the
            // contra account.
            var fCGSTCol = new FTransLedgerData(0)
            {
                Key = FCols.CDCGST.ToString(),
                Date = FCols.VoucherDate.ToString(),
                BranchId = FCols.BranchId.ToString(),
                AccountId = FCols.AccountId.ToString(),
                AccountIdTabName = FTabs.B1.ToString(),
                ContraAccountId = FTransCols.CDCGSTAccId.ToString(),
                ContraAccountIdTabName = FTabs.B1.ToString(),
                PryContraAccId = FTransCols.PryContraAccId.ToString(),
                PryContraAccIdTabName = FTabs.B1.ToString(),
                Debit = FCols.CDCGST.ToString(),
                DebitTabName = FTabs.B1.ToString(),
                Narration = FCols.CDNarration.ToString(),
                NarrationTabName = FTabs.B1.ToString(),
                TabId = LedgerTabIds.ChargesDeductionsCGSTTaxId.ToString()
            };
            // The TabId values are what tell the three tax postings apart, since every other
            // source except the amount and contra columns is shared.
            s._screenLevelLedgerList.Add(fCGSTCol);

            // Same shape again, reading CDIGST with CDIGSTAccId as contra.
            var fIGSTCol = new FTransLedgerData(0)
            {
                Key = FCols.CDIGST.ToString(),
                Date = FCols.VoucherDate.ToString(),
                BranchId = FCols.BranchId.ToString(),
                AccountId = FCols.AccountId.ToString(),
                AccountIdTabName = FTabs.B1.ToString(),
                ContraAccountId = FTransCols.CDIGSTAccId.ToString(),
                ContraAccountIdTabName = FTabs.B1.ToString(),
                PryContraAccId = FTransCols.PryContraAccId.ToString(),
                PryContraAccIdTabName = FTabs.B1.ToString(),
                Debit = FCols.CDIGST.ToString(),
                DebitTabName = FTabs.B1.ToString(),
                Narration = FCols.CDNarration.ToString(),
                NarrationTabName = FTabs.B1.ToString(),
                TabId = LedgerTabIds.ChargesDeductionsIGSTTaxId.ToString()
            };
            s._screenLevelLedgerList.Add(fIGSTCol);

            // On sales, the contra posting debits from CDDeductions and credits from
            // CDCharges. The purchase version reverses these two sources.
            var fContraLedCol = new FTransLedgerData(0)
            {
                Key = FCols.CharDedSum.ToString(),
                Date = FCols.VoucherDate.ToString(),
                BranchId = FCols.BranchId.ToString(),
                AccountId = FCols.AccountId.ToString(),
                AccountIdTabName = FTabs.B1.ToString(),
                ContraAccountId = FCols.LedgerContraAccount.ToString(),
                ContraAccountIdTabName = FTabs.B1.ToString(),
                PryContraAccId = FTransCols.PryContraAccId.ToString(),
                PryContraAccIdTabName = FTabs.B1.ToString(),
                Debit = FCols.CDDeductions.ToString(),
                DebitTabName = FTabs.B1.ToString(),
                Credit = FCols.CDCharges.ToString(),
                CreditTabName = FTabs.B1.ToString(),
                Narration = FCols.CDNarration.ToString(),
                NarrationTabName = FTabs.B1.ToString(),
                TabId = LedgerTabIds.ChargesDeductionsTabId.ToString()
            };
            // Unlike the tax postings, the contra posting sets both Debit and Credit. It is keyed
            // on CharDedSum and posts against the LedgerContraAccount column, not a tax account
            // column.
            s._screenLevelLedgerList.Add(fContraLedCol);

            // The result always holds exactly one screen-level entry, addressed to the grid.
            transLedList.Add(s);
            return transLedList;
        }
        /// <summary>
        /// Builds the purchase postings with the same four definitions and TabIds as sales. Here
        /// the tax postings credit their amount columns, and the contra posting has its two sources
        /// swapped.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> GetPurchaseLedgerFunctionality(FTransFeaturesData configData)
        {
            var transLedList = new List<ScreenLevelFunctionalityData>();
            var s = new ScreenLevelFunctionalityData(0);
            s.address = FTabs.B1.ToString();
            // Purchase tax postings set only Credit, with Key and Credit naming the same amount
            // column.
            var fSGSTCol = new FTransLedgerData(0)
            {
                Key = FCols.CDSGST.ToString(),
                Date = FCols.VoucherDate.ToString(),
                BranchId = FCols.BranchId.ToString(),
                AccountId = FCols.AccountId.ToString(),
                AccountIdTabName = FTabs.B1.ToString(),
                ContraAccountId = FTransCols.CDSGSTAccId.ToString(),
                ContraAccountIdTabName = FTabs.B1.ToString(),
                PryContraAccId = FTransCols.PryContraAccId.ToString(),
                PryContraAccIdTabName = FTabs.B1.ToString(),
                Credit = FCols.CDSGST.ToString(),
                CreditTabName = FTabs.B1.ToString(),
                Narration = FCols.CDNarration.ToString(),
                NarrationTabName = FTabs.B1.ToString(),
                TabId = LedgerTabIds.ChargesDeductionsSGSTTaxId.ToString()
            };
            s._screenLevelLedgerList.Add(fSGSTCol);

            // Mirrors the purchase SGST posting, reading CDCGST with CDCGSTAccId as contra.
            var fCGSTCol = new FTransLedgerData(0)
            {
                Key = FCols.CDCGST.ToString(),
                Date = FCols.VoucherDate.ToString(),
                BranchId = FCols.BranchId.ToString(),
                AccountId = FCols.AccountId.ToString(),
                AccountIdTabName = FTabs.B1.ToString(),
                ContraAccountId = FTransCols.CDCGSTAccId.ToString(),
                ContraAccountIdTabName = FTabs.B1.ToString(),
                PryContraAccId = FTransCols.PryContraAccId.ToString(),
                PryContraAccIdTabName = FTabs.B1.ToString(),
                Credit = FCols.CDCGST.ToString(),
                CreditTabName = FTabs.B1.ToString(),
                Narration = FCols.CDNarration.ToString(),
                NarrationTabName = FTabs.B1.ToString(),
                TabId = LedgerTabIds.ChargesDeductionsCGSTTaxId.ToString()
            };
            s._screenLevelLedgerList.Add(fCGSTCol);

            // Mirrors the purchase SGST posting, reading CDIGST with CDIGSTAccId as contra.
            var fIGSTCol = new FTransLedgerData(0)
            {
                Key = FCols.CDIGST.ToString(),
                Date = FCols.VoucherDate.ToString(),
                BranchId = FCols.BranchId.ToString(),
                AccountId = FCols.AccountId.ToString(),
                AccountIdTabName = FTabs.B1.ToString(),
                ContraAccountId = FTransCols.CDIGSTAccId.ToString(),
                ContraAccountIdTabName = FTabs.B1.ToString(),
                PryContraAccId = FTransCols.PryContraAccId.ToString(),
                PryContraAccIdTabName = FTabs.B1.ToString(),
                Credit = FCols.CDIGST.ToString(),
                CreditTabName = FTabs.B1.ToString(),
                Narration = FCols.CDNarration.ToString(),
                NarrationTabName = FTabs.B1.ToString(),
                TabId = LedgerTabIds.ChargesDeductionsIGSTTaxId.ToString()
            };
            s._screenLevelLedgerList.Add(fIGSTCol);

            // On purchase, CDCharges is the debit and CDDeductions is the credit, the
            // reverse of the sales assignment.
            var fContraLedCol = new FTransLedgerData(0)
            {
                Key = FCols.CharDedSum.ToString(),
                Date = FCols.VoucherDate.ToString(),
                BranchId = FCols.BranchId.ToString(),
                AccountId = FCols.AccountId.ToString(),
                AccountIdTabName = FTabs.B1.ToString(),
                ContraAccountId = FCols.LedgerContraAccount.ToString(),
                ContraAccountIdTabName = FTabs.B1.ToString(),
                PryContraAccId = FTransCols.PryContraAccId.ToString(),
                PryContraAccIdTabName = FTabs.B1.ToString(),
                Debit = FCols.CDCharges.ToString(),
                DebitTabName = FTabs.B1.ToString(),
                Credit = FCols.CDDeductions.ToString(),
                CreditTabName = FTabs.B1.ToString(),
                Narration = FCols.CDNarration.ToString(),
                NarrationTabName = FTabs.B1.ToString(),
                TabId = LedgerTabIds.ChargesDeductionsTabId.ToString()
            };
            // With this, the purchase list matches the sales list entry for entry, differing only
            // in which side each amount column posts to.
            s._screenLevelLedgerList.Add(fContraLedCol);

            // Like the sales builder, it returns a one-entry list.
            transLedList.Add(s);
            return transLedList;
        }
    }
}
