using CalveRel.Constants;
using System.Collections.Generic;

namespace SyveNix.ViewModels
{
    /// <summary>
    /// The lists of the accounts master screen that the tree binding matches the ids of a loaded
    /// account against (sub-ledgers, tax classes and rates, branches, states, currencies). The
    /// screen that creates it fills them.
    /// </summary>
    public class AccountsMstViewModel
    {
        public List<CommonMstData> SubLedgerList = new List<CommonMstData>();
        public List<CommonMstData> TaxClassList = new List<CommonMstData>();
        public List<CommonMstData> TaxRateList = new List<CommonMstData>();
        public List<CommonMstData> BranchList = new List<CommonMstData>();
        public List<CommonMstData> StatesList = new List<CommonMstData>();
        public List<CommonMstData> CurrencyList = new List<CommonMstData>();
    }
}
