/*
 * Carries a decimal discount amount for a combo scheme together with the list of dynamic
 * transaction rows it applies to.
 */
using System.Collections.Generic;
using FI_TransDesigner.TransData;

namespace SyvoDex.Transactions.Helpers
{
    public class ComboSchemeHeaderData
    {
        public decimal ComboDiscAmount;
        public List<FTransDynamicData> ComboProductsList;
    }
}
