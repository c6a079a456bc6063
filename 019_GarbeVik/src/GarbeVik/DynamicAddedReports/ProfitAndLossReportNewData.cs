/*
 * Holds one record of profit-and-loss values: three text fields (account, account group and type
 * name) plus a set of decimal amounts. Each public property simply reads or writes its own private
 * backing field. No property is computed from another, and setters do no checks. So Amount is not
 * derived from Credit and Debit, and the "InCC" values are not converted from the plain ones;
 * callers must fill each value themselves.
 */
using DevExpress.Xpf.Spreadsheet.Forms.DataGrid;

namespace GarbeVik.DynamicAddedReports
{
    public class ProfitAndLossReportNewData
    {        
        /// <summary>
        /// The text fields start as string.Empty, so a new instance returns "" rather than null
        /// until a caller assigns a value.
        /// </summary>
        private string account = string.Empty;
        private string accountGroup = string.Empty;
        private string typeName = string.Empty;
        /// <summary>
        /// The decimal fields are left at their default of 0, so any figure that is never set reads
        /// as zero.
        /// </summary>
        private decimal amount;
        private decimal credit;
        private decimal creditInCC;
        private decimal debit;
        private decimal debitInCC;
        private decimal amountInCC;
        /// <summary>
        /// The "Income" fields are a second set kept apart from the plain credit, debit and amount
        /// fields, and nothing here sums or compares the two sets.
        /// </summary>
        private decimal incomeCredit;
        private decimal incomeCreditInCC;
        private decimal incomeDebit;
        private decimal incomeDebitInCC;
        private decimal incomeAmountInCC;
        public decimal Credit { get { return credit; } set { credit = value; } }
        public decimal CreditInCC { get { return creditInCC; } set { creditInCC = value; } }
        public decimal Debit { get { return debit; } set { debit = value; } }
        public decimal DebitInCC { get { return debitInCC; } set { debitInCC = value; } }
        public decimal AmountInCC { get { return amountInCC; } set { amountInCC = value; } }
        public decimal IncomeCredit { get { return incomeCredit; } set { incomeCredit = value; } }
        public decimal IncomeCreditInCC { get { return incomeCreditInCC; } set { incomeCreditInCC = value; } }
        public decimal IncomeDebit { get { return incomeDebit; } set { incomeDebit = value; } }
        public decimal IncomeDebitInCC { get { return incomeDebitInCC; } set { incomeDebitInCC = value; } }
        public decimal IncomeAmountInCC { get { return incomeAmountInCC; } set { incomeAmountInCC = value; } }
        public string AccountGroup { get { return accountGroup; }set { accountGroup = value; } }
        public string TypeName { get { return typeName; } set { typeName = value; } }
        public string Account { get { return account; } set { account = value; } }
        public decimal Amount {get { return amount; } set { amount = value; }}
    }
}
