/*
 * Holds one row of a tree-style profit-and-loss display, with flags and type ids for placing the
 * row, an account label, text debit, credit and balance values, and a numeric total.
 */
namespace GarbeVik.DynamicAddedReports
{
    public class ProfitAndLossReportTreeViewData
    {
        /// <summary>
        /// The parent and child flags are public fields rather than properties, both default to
        /// false, and nothing stops both from being true.
        /// </summary>
        public bool parent = false;
        public bool child = false;
        private string account = string.Empty;
        private int parentTypeId;
        private int childTypeId;
        /// <summary>
        /// Debit, credit and balance are stored as strings that start empty, separate from the
        /// decimal Total, and nothing keeps them in step with it.
        /// </summary>
        private string debit = string.Empty;
        private string credit = string.Empty;
        private string balance = string.Empty;
        private decimal total = 0;
        public int ParentTypeId { get { return parentTypeId; } set { parentTypeId = value; } }
        public int ChildTypeId { get { return childTypeId; } set { childTypeId = value; } }
        public string Account { get { return account; } set { account = value; } }
        public string Debit { get { return debit; } set { debit = value; } }
        public string Credit { get { return credit; } set { credit = value; } }
        public string Balance { get { return balance; } set { balance = value; } }
        public decimal Total { get { return total; } set { total = value; } }
    }
}
