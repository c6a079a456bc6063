/*
 * Turns fixed sets of MstTypeId values into lists of their integer ids, one read-only property per
 * account group. Every property calls Ids, so each read builds a new List<int>; a caller can add
 * to or sort its copy without changing what the next caller gets. The first five groups hold a
 * single type each, and the rest combine several that overlap. AccountsWithBankODGroup is
 * AccountsGroup without ControlAccounts, the four opening and closing stock types and
 * ProfitandLossAppropriation. TaxAccountsGroup is NonPartiesAccountsGroup without the cash, bank,
 * bank OD and control accounts, with sales listed before purchase.
 */
using System.Collections.Generic;
using CalroVio.Enums;

namespace CalveRel.Constants
{
    /// <summary>
    /// The master type ids (MstTypeId) that make up each account group, as the release scripts
    /// store them for the MstTypeGroups codes 101 to 114. Each property returns a new list.
    /// </summary>
    public class MstTypeGroup
    {
        /// <summary>
        /// Backs every property. The params array lets each property list its members inline, and
        /// the new list it returns belongs to the caller.
        /// </summary>
        private static List<int> Ids(params MstTypeId[] ids)
        {
            List<int> list = new List<int>();
            // Order follows the arguments and duplicates are kept. No arguments give an empty
            // list.
            foreach (MstTypeId id in ids)
            {
                list.Add((int)id);
            }
            return list;
        }

        /// <summary>
        /// The single-type groups are one-entry lists; for example, this one holds only the cash
        /// accounts type's number. A Contains test on such a list therefore acts as an equality
        /// test.
        /// </summary>
        public List<int> CashAccountsGroup => Ids(MstTypeId.CashAccounts);

        public List<int> CustomerAccountsGroup => Ids(MstTypeId.CustomerAccounts);

        public List<int> SupplierAccountsGroup => Ids(MstTypeId.SupplierAccounts);

        public List<int> SalesAccountsGroup => Ids(MstTypeId.SalesAccounts);

        public List<int> PurchaseAccountsGroup => Ids(MstTypeId.PurchaseAccounts);

        /// <summary>MstTypeGroups.BankAccountsGroup (101).</summary>
        public List<int> BankODAssetsAccountsGroup => Ids(MstTypeId.Assets, MstTypeId.BankAccounts, MstTypeId.BankODAccounts);

        /// <summary>MstTypeGroups.CashBankAccountsGroup (102).</summary>
        public List<int> CashBankODAccountsGroup => Ids(MstTypeId.CashAccounts, MstTypeId.BankAccounts, MstTypeId.BankODAccounts);

        /// <summary>MstTypeGroups.PartiesGroup (104).</summary>
        public List<int> PartiesGroup => Ids(MstTypeId.CustomerAccounts, MstTypeId.SupplierAccounts);

        /// <summary>MstTypeGroups.PartiesGroupWithCashBankAccounts (105).</summary>
        public List<int> PartiesGroupWithCashBankODAccounts => Ids(MstTypeId.CustomerAccounts, MstTypeId.SupplierAccounts, MstTypeId.CashAccounts, MstTypeId.BankAccounts, MstTypeId.BankODAccounts);

        /// <summary>MstTypeGroups.CustomerAccountsWithCashBankAccounts (106).</summary>
        public List<int> CustomerAccountsWithCashBankODAccounts => Ids(MstTypeId.CustomerAccounts, MstTypeId.CashAccounts, MstTypeId.BankAccounts, MstTypeId.BankODAccounts);

        /// <summary>MstTypeGroups.SupplierAccountsWithCashBankAccounts (107).</summary>
        public List<int> SupplierAccountsWithCashBankODAccounts => Ids(MstTypeId.SupplierAccounts, MstTypeId.CashAccounts, MstTypeId.BankAccounts, MstTypeId.BankODAccounts);

        /// <summary>MstTypeGroups.ControlAccountsGroup (108).</summary>
        public List<int> ControlAccountsGroup => Ids(MstTypeId.SuspenseAccounts, MstTypeId.ControlAccounts);

        /// <summary>MstTypeGroups.PurchaseAccountsWithInventoryGroup (109).</summary>
        public List<int> PurchaseAccountsWithInventoryGroup => Ids(MstTypeId.PurchaseAccounts, MstTypeId.StockAccounts);

        /// <summary>MstTypeGroups.AccountsGroup (110).</summary>
        public List<int> AccountsGroup => Ids(MstTypeId.CashAccounts, MstTypeId.BankAccounts, MstTypeId.BankODAccounts, MstTypeId.CustomerAccounts,
            MstTypeId.SupplierAccounts, MstTypeId.PurchaseAccounts, MstTypeId.SalesAccounts, MstTypeId.SuspenseAccounts, MstTypeId.ControlAccounts,
            MstTypeId.Liabilities, MstTypeId.Assets, MstTypeId.Incomes, MstTypeId.OtherIncomes, MstTypeId.Expenses, MstTypeId.OtherExpenses,
            MstTypeId.OpeningStockAssets, MstTypeId.ClosingStockAssets, MstTypeId.StockAccounts, MstTypeId.OpeningStockTrading,
            MstTypeId.ClosingStockTrading, MstTypeId.ProfitandLossAppropriation);

        /// <summary>MstTypeGroups.AccountsWithBankODGroup (111).</summary>
        public List<int> AccountsWithBankODGroup => Ids(MstTypeId.CashAccounts, MstTypeId.BankAccounts, MstTypeId.BankODAccounts, MstTypeId.CustomerAccounts,
            MstTypeId.SupplierAccounts, MstTypeId.PurchaseAccounts, MstTypeId.SalesAccounts, MstTypeId.SuspenseAccounts, MstTypeId.Liabilities,
            MstTypeId.Assets, MstTypeId.Incomes, MstTypeId.OtherIncomes, MstTypeId.Expenses, MstTypeId.OtherExpenses, MstTypeId.StockAccounts);

        /// <summary>MstTypeGroups.NonPartiesAccountsGroup (112).</summary>
        public List<int> NonPartiesAccountsGroup => Ids(MstTypeId.CashAccounts, MstTypeId.BankAccounts, MstTypeId.BankODAccounts, MstTypeId.PurchaseAccounts,
            MstTypeId.SalesAccounts, MstTypeId.SuspenseAccounts, MstTypeId.ControlAccounts, MstTypeId.Liabilities, MstTypeId.Assets,
            MstTypeId.Incomes, MstTypeId.OtherIncomes, MstTypeId.Expenses, MstTypeId.OtherExpenses);

        /// <summary>MstTypeGroups.TaxAccountsGroup (113).</summary>
        public List<int> TaxAccountsGroup => Ids(MstTypeId.SalesAccounts, MstTypeId.PurchaseAccounts, MstTypeId.SuspenseAccounts, MstTypeId.Liabilities,
            MstTypeId.Assets, MstTypeId.Incomes, MstTypeId.OtherIncomes, MstTypeId.Expenses, MstTypeId.OtherExpenses);

        /// <summary>MstTypeGroups.IncomesAccountsGroup (114).</summary>
        public List<int> IncomesAccountsGroup => Ids(MstTypeId.Incomes, MstTypeId.OtherIncomes, MstTypeId.SalesAccounts);
    }
}
