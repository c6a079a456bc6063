/*
 * Builds the payment voucher screen as either a bank payment or a cash payment, chosen by the menu
 * item id fixed in the constructor. GetSystemDefinedColumns appends to the given
 * FTransFeaturesData a voucher series, grid sizes, two header groups, and one body grid with a
 * Delete menu item, then returns that object. Functionality then adds a ledger rule on the body
 * tab when a body grid exists. It should therefore be called after the layout is built. The
 * bank-or-cash choice is made twice in the layout, once for the series and once for the header
 * account column, and both use the same id test.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using PririTix.Helpers;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using FI_TransDesigner.Rules;
using TellaDex.Helpers;

namespace PririTix
{
    public struct Soc_CashPaymentsDesign
    {
        IFContextMenu _icontextMenu;
        /// <summary>
        /// The menu id that decides bank versus cash; a menu built on a base menu takes the base
        /// menu's id.
        /// </summary>
        int menuItemId;

        public Soc_CashPaymentsDesign(object obj, LandevelMenuItemData fmData)
        {
            _icontextMenu = obj as IFContextMenu;
          
            menuItemId = fmData.MenuItemId;
            // A positive BaseMenuItemId overrides MenuItemId, so MenuItemId 57 with BaseMenuItemId
            // 12 gives 12; zero or a negative value keeps 57.
            if (fmData.BaseMenuItemId > 0)
            {
                menuItemId = fmData.BaseMenuItemId;
            }
        }

        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Any id other than Bank_Payments, including ids of unrelated menus, falls back to the
            // cash series.
            if (menuItemId.Equals(Convert.ToInt32(MenuItemId.Bank_Payments)))
            {
                configData.DefaultVS = "BP";
            }
            else
            {
                configData.DefaultVS = "CP";
            }


            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 65 });

            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });
            HFD hh = new HFD(0);
            hh.address = FTabs.H0.ToString();
            // Header indices come from the list's current count, so they continue from whatever
            // configData already holds. With an empty list, FIInclusive gets 0, and the linked
            // transaction column gets 1, or 2 when the attachment column is present.
            configData.HeaderColsList.Add(new FIInclusive(configData.HeaderColsList.Count(),hh.address).colData);
            // The document attachment column is added only when the session's DocumentStatus is
            // true, which shifts every later header index up by one.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FI_TransDesigner.Helpers.FIDocumentAttachment(configData.HeaderColsList.Count(), hh.address).colData);
            }
            configData.HeaderColsList.Add(new PririTix.Helpers.Soc_LinkedTransaction(configData.HeaderColsList.Count(),hh.address).colData);


            // Main header group spanning both grid columns; it is added to HfdList before hh, so
            // it sits at index 0.
            HFD h = new HFD(0);
            h.GBName = "Header";
            h.RowDefinitions = 0;
            h.ColSpan = 2;
            h.address = FTabs.HeaderTab.ToString();
            configData.HeaderColsList.Add(new FIDate(configData.HeaderColsList.Count(), h.address).colData);
            configData.HeaderColsList.Add(new Soc_Branch(configData.HeaderColsList.Count(), h.address).colData);
            // The same bank-or-cash test picks the account group and label shown for the header
            // account column.
            if (menuItemId.Equals(Convert.ToInt32(MenuItemId.Bank_Payments)))
            {
                configData.HeaderColsList.Add(new FinAcc(configData.HeaderColsList.Count(), h.address, Convert.ToInt32(MstTypeGroups.Bank_Account), "Bank A/C").colData);
            }
            else
            {
                configData.HeaderColsList.Add(new FinAcc(configData.HeaderColsList.Count(), h.address, Convert.ToInt32(MstTypeGroups.Cash_Account), "Cash A/C").colData);
            }
            configData.HeaderColsList.Add(new FIVoucherType(configData.HeaderColsList.Count(), h.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(configData.HeaderColsList.Count(), h.address).colData);
            configData.HeaderColsList.Add(new Soc_RefBillNo(configData.HeaderColsList.Count(), h.address).colData);
            configData.HeaderColsList.Add(new Soc_RefBillDate(configData.HeaderColsList.Count(), h.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(configData.HeaderColsList.Count(), h.address).colData);
            
            configData.HeaderColsList.Add(new BAmountForAuthorization(configData.HeaderColsList.Count(), h.address).colData);

            // Insertion order fixes the positions: h ends up first and hh second in HfdList.
            configData.HfdList.Add(h);
            configData.HfdList.Add(hh);

            /// Body 
            BFD b1 = new BFD(1);
            b1.TabName = "Body";
            b1.RequiredFooter = 1;
            b1.address = FTabs.BodyTab.ToString();
            b1.RowDefinitions = 1;
            b1.ColSpan = 2;
            b1.RequiredDefaultRow = 1;

            // The Delete item is bound to the body address and receives the context menu captured
            // in the constructor, which may be null.
            CustomMenuItem m1 = new CustomMenuItem(_icontextMenu, "Delete") { address = b1.address };
            b1._menuItemsList = new CustomMenuItem[1] { m1 };

            // Body indices restart at 1 through the pre-increment and do not depend on how many
            // header columns were added.
            int ki = 0;
            b1.bodyColsList.Add(new FinBAccount(++ki, b1.address, true, "Cash A/C",Convert.ToInt32(MstTypeGroups.Cash_Account)).colData);
            b1.bodyColsList.Add(new FinBContraAccount(++ki, b1.address).colData);
            b1.bodyColsList.Add(new FinContraACBal(++ki, b1.address).colData);
            b1.bodyColsList.Add(new BMemList(++ki, b1.address).colData);
            b1.bodyColsList.Add(new BMemberId(++ki, b1.address).colData);
            b1.bodyColsList.Add(new Soc_MemberName(++ki, b1.address).colData);
            b1.bodyColsList.Add(new Soc_MemberAccBal(++ki, b1.address).colData);
            b1.bodyColsList.Add(new Soc_PendingVNo(++ki, b1.address).colData);
            b1.bodyColsList.Add(new Soc_PendingVNoDate(++ki, b1.address).colData);
            b1.bodyColsList.Add(new Soc_PendingRefBillNo(++ki, b1.address).colData);
            b1.bodyColsList.Add(new Soc_PendingRefBillDate(++ki, b1.address).colData);
            b1.bodyColsList.Add(new Soc_PendingAmount(++ki, b1.address).colData);
            b1.bodyColsList.Add(new Soc_PendingBalanceAmount(++ki, b1.address).colData);

            b1.bodyColsList.Add(new Soc_PendingTypeId(++ki, b1.address).colData);

            b1.bodyColsList.Add(new FinAmountCr(++ki, b1.address).colData);
            b1.bodyColsList.Add(new FinInstrumentType(++ki, b1.address, true).colData);
            b1.bodyColsList.Add(new FinInstrumentNo(++ki, b1.address, true).colData);
            b1.bodyColsList.Add(new FinInstrumentDate(++ki, b1.address, true).colData);
            b1.bodyColsList.Add(new FinInstrumentDetails(++ki, b1.address, true).colData);
            b1.bodyColsList.Add(new FinNarration(++ki, b1.address).colData);

            configData.BfdList.Add(b1);
            return configData;
        }

        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            var list = new List<ScreenLevelFunctionalityData>();

            var hfd = configData.HfdList.Count();

            // The ledger rule is created only when a body grid exists; otherwise the returned list
            // is empty.
            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData obj = new ScreenLevelFunctionalityData(0);
                obj.address = FTabs.BodyTab.ToString();
                // Maps ledger fields to column names: the body Amount column serves as both the
                // key and the credit, and the contra account, credit and narration are read from
                // the body tab.
                FTransLedgerData l = new FTransLedgerData(0);

                l.Key = SocERPCols.Amount.ToString();
                l.Date = FCols.Date.ToString();
                l.BranchId = FCols.BranchId.ToString();
                l.AccountId = FCols.AccountId.ToString();
                l.ContraAccountId = SocERPCols.ContraAccountId.ToString();
                l.ContraAccountIdTabName = FTabs.BodyTab.ToString();
                l.Credit = SocERPCols.Amount.ToString();
                l.CreditTabName = FTabs.BodyTab.ToString();
                l.Narration = FCols.Narration.ToString();
                l.NarrationTabName = FTabs.BodyTab.ToString();
                l.TabId = LedgerTabIds.Body.ToString();

                obj._screenLevelLedgerList.Add(l);

                list.Add(obj);
            }
            return list;
        }
    }
}
