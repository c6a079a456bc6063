/*
 * Builds the layout and the ledger posting rule for a cash or bank receipt transaction. The
 * constructor picks the effective menu item id, preferring BaseMenuItemId when it is positive.
 * GetSystemDefinedColumns uses that id to choose the default code and the cash or bank header
 * account. It also adds a header group, an H0 group holding the linked transaction and the
 * optional attachment, and a Body grid of account, member, pending-bill, amount and instrument
 * columns. Functionality then adds one ledger entry for the Body tab, but only if a body group
 * exists, so it must run after GetSystemDefinedColumns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FI_TransDesigner;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_TransDesigner.TransData;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using PririTix.Helpers;
using FI_TransDesigner.Helpers;
using System.Windows.Controls;
using FI_SessionLib.Constants;

namespace PririTix.Transactions
{
    public struct Soc_CashReceiptsDesignUC
    {
        /// <summary>
        /// Null when the constructor's object is not an IFContextMenu; it is handed to the Delete
        /// menu item of the Body grid.
        /// </summary>
        IFContextMenu _icontextMenu;
        int menuItemId;
        public Soc_CashReceiptsDesignUC(object obj, LandevelMenuItemData fmData)
        {
            _icontextMenu = obj as IFContextMenu;
            menuItemId = fmData.MenuItemId;
            // A positive BaseMenuItemId overrides MenuItemId, so an item whose base is the bank
            // receipt item also gets the bank layout; zero or a negative value keeps MenuItemId.
            if (fmData.BaseMenuItemId > 0)
            {
                menuItemId = fmData.BaseMenuItemId;
            }
        }

        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> lsit = new List<ScreenLevelFunctionalityData>();
            // Returns an empty list when no body group is configured.
            if (configData.BfdList.Count > 0)
            {
                var s = new ScreenLevelFunctionalityData(0);
                s.address = FTabs.Body.ToString();
                // The ledger entry names the columns to post from: Amount in the Body tab is the
                // debit side. It is paired with AccountId and ContraAccountId, dated by T_Date and
                // tied to F_Branch.
                var ledgerData = new FTransLedgerData(0);
                ledgerData.Key = SocERPCols.Amount.ToString();
                ledgerData.Date = FCols.T_Date.ToString();
                ledgerData.BranchId = FCols.F_Branch.ToString();
                ledgerData.AccountId = FCols.AccountId.ToString();
                ledgerData.ContraAccountId = SocERPCols.ContraAccountId.ToString();
                ledgerData.ContraAccountIdTabName = FTabs.Body.ToString();
                ledgerData.Debit = SocERPCols.Amount.ToString();
                ledgerData.DebitTabName = FTabs.Body.ToString();
                ledgerData.Narration = FCols.F_Narration.ToString();
                ledgerData.NarrationTabName = FTabs.Body.ToString();
                ledgerData.TabId = LedgerTabIds.OperationalLedger.ToString();
                s._screenLevelLedgerList.Add(ledgerData);
                lsit.Add(s);
            }
            return lsit;
        }

        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // The bank receipt menu item gets the default code "BR"; every other item gets "CR".
            if (menuItemId.Equals(Convert.ToInt32(MenuItemId.BankRVsndFurthHRcfMonths)))
            {
                configData.DefaultVS = "BR";
            }
            else
            {
                configData.DefaultVS = "CR";
            }
            // Two rows (35 and 65) and two columns (70 and 30) form the screen grid; the header
            // and body each span both columns through ColSpan 2.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 65 });

            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });

            //H0 
            HFD hfdRow0 = new HFD(0);
            // The H0 group gets only an address and no GBName, unlike the Header group.
            hfdRow0.address = FTabs.H0.ToString();


            //H_Row1 
            HFD hfdRow1 = new HFD(0);
            hfdRow1.GBName = "Header";
            hfdRow1.RowDefinitions = Convert.ToInt32(Orientation.Horizontal);
            hfdRow1.ColSpan = 2;
            hfdRow1.address = FTabs.H_Row1.ToString();
            // Positions here are the list's current count, so they continue from whatever
            // HeaderColsList already holds and are shared across H0 and H_Row1. With an empty list
            // and DocumentStatus false, the linked transaction is 0 and the date is 1. With
            // DocumentStatus true, the attachment takes 0 and every later column shifts up by one.
            if (FI_SessionLib.Constants.LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FI_TransDesigner.Helpers.FIDocumentAttachment(configData.HeaderColsList.Count(), hfdRow0.address).colData);
            }
            // Both the attachment and the linked transaction go to the H0 group, even though
            // it is added to HfdList after the header.
            configData.HeaderColsList.Add(new Soc_LinkedTransaction(configData.HeaderColsList.Count(), hfdRow0.address).colData);
            configData.HeaderColsList.Add(new FIDate(configData.HeaderColsList.Count(), hfdRow1.address).colData);
            configData.HeaderColsList.Add(new Soc_Branch(configData.HeaderColsList.Count(), hfdRow1.address).colData);
            if (menuItemId.Equals(Convert.ToInt32(MenuItemId.BankRVsndFurthHRcfMonths)))
            {
                // FinAcc is limited to the Bank or Cash group with a matching caption, using the
                // same menu item test as DefaultVS.
                configData.HeaderColsList.Add(new FinAcc(configData.HeaderColsList.Count(), hfdRow1.address, Convert.ToInt32(MstTypeGroups.Bank), "Bank A/C").colData);
            }
            else
            {
                configData.HeaderColsList.Add(new FinAcc(configData.HeaderColsList.Count(), hfdRow1.address, Convert.ToInt32(MstTypeGroups.Cash), "Cash A/C").colData);
            }
            configData.HeaderColsList.Add(new FIVoucherType(configData.HeaderColsList.Count(), hfdRow1.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(configData.HeaderColsList.Count(), hfdRow1.address).colData);
            configData.HeaderColsList.Add(new Soc_RefBillNo(configData.HeaderColsList.Count(), hfdRow1.address).colData);
            configData.HeaderColsList.Add(new Soc_RefBillDate(configData.HeaderColsList.Count(), hfdRow1.address).colData);

            configData.HeaderColsList.Add(new BAmountForAuthorization(configData.HeaderColsList.Count(), hfdRow1.address).colData);

            // Header is added before H0, so HfdList holds H_Row1 ahead of H0, even though H0's
            // columns entered HeaderColsList first.
            configData.HfdList.Add(hfdRow1);
            configData.HfdList.Add(hfdRow0);

            //Body 
            BFD wRow1 = new BFD(1);
            wRow1.TabName = "Body";
            wRow1.RequiredFooter = 1;
            wRow1.address = FTabs.Body.ToString();
            wRow1.RowDefinitions = Convert.ToInt32(Orientation.Vertical);
            wRow1.ColSpan = 2;
            wRow1.RequiredDefaultRow = 1;
            // The Delete context item is bound to the Body address and uses the menu handler
            // stored by the constructor.
            CustomMenuItem d = new CustomMenuItem(_icontextMenu, "Delete");
            d.address = wRow1.address;
            wRow1._menuItemsList = new CustomMenuItem[] { d };

            // Body positions start at 1, because iBody = iBody + 1 updates the counter before its
            // value is passed.
            int iBody = 0;
            // The body account column always uses the Cash group and caption, whichever menu item
            // chose the header account.
            wRow1.bodyColsList.Add(new FinBAccount(iBody = iBody + 1, wRow1.address, true, "Cash A/C", Convert.ToInt32(MstTypeGroups.Cash)).colData);
            wRow1.bodyColsList.Add(new FinBContraAccount(iBody = iBody + 1, wRow1.address).colData);
            wRow1.bodyColsList.Add(new FinContraACBal(iBody = iBody + 1, wRow1.address).colData);

            wRow1.bodyColsList.Add(new BMemList(iBody = iBody + 1, wRow1.address).colData);
            wRow1.bodyColsList.Add(new BMemberId(iBody = iBody + 1, wRow1.address).colData);
            wRow1.bodyColsList.Add(new Soc_MemberName(iBody = iBody + 1, wRow1.address).colData);
            wRow1.bodyColsList.Add(new Soc_MemberAccBal(iBody = iBody + 1, wRow1.address).colData);
            wRow1.bodyColsList.Add(new Soc_PendingVNo(iBody = iBody + 1, wRow1.address).colData);
            wRow1.bodyColsList.Add(new Soc_PendingVNoDate(iBody = iBody + 1, wRow1.address).colData);
            wRow1.bodyColsList.Add(new Soc_PendingRefBillNo(iBody = iBody + 1, wRow1.address).colData);
            wRow1.bodyColsList.Add(new Soc_PendingRefBillDate(iBody = iBody + 1, wRow1.address).colData);
            wRow1.bodyColsList.Add(new Soc_PendingAmount(iBody = iBody + 1, wRow1.address).colData);
            wRow1.bodyColsList.Add(new Soc_PendingBalanceAmount(iBody = iBody + 1, wRow1.address).colData);
            wRow1.bodyColsList.Add(new Soc_PendingTypeId(iBody = iBody + 1, wRow1.address).colData);

            wRow1.bodyColsList.Add(new FinAmountCr(iBody = iBody + 1, wRow1.address).colData);

            wRow1.bodyColsList.Add(new FinInstrumentType(iBody = iBody + 1, wRow1.address, true).colData);
            wRow1.bodyColsList.Add(new FinInstrumentNo(iBody = iBody + 1, wRow1.address, true).colData);
            wRow1.bodyColsList.Add(new FinInstrumentDate(iBody = iBody + 1, wRow1.address, true).colData);
            wRow1.bodyColsList.Add(new FinInstrumentDetails(iBody = iBody + 1, wRow1.address, true).colData);

            wRow1.bodyColsList.Add(new FinNarration(iBody = iBody + 1, wRow1.address).colData);

            // Adding this body group is what later lets Functionality produce its ledger entry.
            configData.BfdList.Add(wRow1);

            return configData;
        }
    }
}
