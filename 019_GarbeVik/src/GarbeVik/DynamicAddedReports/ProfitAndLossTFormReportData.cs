/*
 * Holds one two-sided report row as a bindable object, with expense values and income values side
 * by side. Each side has an account name, group, type name, amount, debit and credit, plus InCC
 * versions of the figures, and the row also has a date range. Every setter stores its value and
 * then calls FirePropertyChanged with the property's name, which raises PropertyChanged only when
 * a handler is attached and the name is non-empty. Nothing here computes one value from another;
 * all amounts are set by callers.
 */
using System;
using System.ComponentModel;

namespace GarbeVik.DynamicAddedReports
{
    public class ProfitAndLossTFormReportData : INotifyPropertyChanged
    {
        /// <summary>
        /// Strings start empty and decimals at zero, so a row filled on one side only shows blanks
        /// and zeros on the other.
        /// </summary>
        private string expensesAccount = string.Empty;
       
        private decimal expensesAmount;
        private decimal expensesDebit ;
        private decimal expensesDebitInCC ;
        private decimal expensesCredit ;
        private string incomeAccount = string.Empty;
        private decimal incomeAmount ;
        private decimal incomeDebit ;
        private decimal incomeCredit ;
        private decimal incomeCreditInCC;
        private decimal incomeDebitInCC ;
        private decimal expensesCreditInCC ;
        private decimal expensesAmountInCC ;
        /// <summary>
        /// incomeAmountInCC and incomesAmountInCC are separate fields behind IncomeAmountInCC and
        /// IncomesAmountInCC. Setting one leaves the other unchanged, so callers must set the one
        /// their consumer reads.
        /// </summary>
        private decimal incomeAmountInCC ;
        private decimal incomesAmountInCC;
        /// <summary>
        /// Both dates default to the local time at construction, giving a zero-length range until
        /// they are set.
        /// </summary>
        private DateTime fromDate = DateTime.Now;
        private DateTime toDate = DateTime.Now;
        private string expensesAccountGroup = string.Empty;
        private string expensesTypeName = string.Empty;
        private string incomeAccountGroup = string.Empty;
        private string incomeTypeName = string.Empty;
        public string ExpensesAccountGroup
        {
            get { return expensesAccountGroup; }
            set { expensesAccountGroup = value; FirePropertyChanged("ExpensesAccountGroup"); }
        }
        public string ExpensesTypeName
        {
            get { return expensesTypeName; }
            set { expensesTypeName = value; FirePropertyChanged("ExpensesTypeName"); }
        }
        public string IncomeAccountGroup
        {
            get { return incomeAccountGroup; }
            set { incomeAccountGroup = value; FirePropertyChanged("IncomeAccountGroup"); }
        }
        public string IncomeTypeName
        {
            get { return incomeTypeName; }
            set { incomeTypeName = value; FirePropertyChanged("IncomeTypeName"); }
        }

        public DateTime FromDate
        {
            get { return fromDate; }
            set { fromDate = value; FirePropertyChanged("FromDate"); }
        }

        public DateTime ToDate
        {
            get { return toDate; }
            set { toDate = value; FirePropertyChanged("ToDate"); }
        }
        public decimal IncomeAmountInCC
        {
            get { return incomeAmountInCC; }
            set { incomeAmountInCC = value; FirePropertyChanged("IncomeAmountInCC"); }
        }
        public decimal ExpensesAmountInCC
        {
            get { return expensesAmountInCC; }
            set { expensesAmountInCC = value; FirePropertyChanged("ExpensesAmountInCC"); }
        }
        public decimal IncomesAmountInCC
        {
            get { return incomesAmountInCC; }
            set { incomesAmountInCC = value; FirePropertyChanged("IncomesAmountInCC"); }
        }

        public decimal IncomeCreditInCC
        {
            get { return incomeCreditInCC; }
            set { incomeCreditInCC = value; FirePropertyChanged("IncomeCreditInCC"); }
        }
        public decimal IncomeDebitInCC
        {
            get { return incomeDebitInCC; }
            set { incomeDebitInCC = value; FirePropertyChanged("IncomeDebitInCC"); }
        }

        public decimal ExpensesDebitInCC
        {
            get { return expensesDebitInCC; }
            set { expensesDebitInCC = value; FirePropertyChanged("ExpensesDebitInCC"); }
        }
        public decimal ExpensesCreditInCC
        {
            get { return expensesCreditInCC; }
            set { expensesCreditInCC = value; FirePropertyChanged("ExpensesCreditInCC"); }
        }
        public string ExpensesAccount
        {
            get { return expensesAccount; }
            set { expensesAccount = value; FirePropertyChanged("ExpensesAccount"); }
        }


        public decimal ExpensesAmount
        {
            get { return expensesAmount; }
            set { expensesAmount = value; FirePropertyChanged("ExpensesAmount"); }
        }

        public decimal ExpensesDebit
        {
            get { return expensesDebit; }
            set { expensesDebit = value; FirePropertyChanged("ExpensesDebit"); }
        }



        public decimal ExpensesCredit
        {
            get { return expensesCredit; }
            set { expensesCredit = value; FirePropertyChanged("ExpensesCredit"); }
        }
        public string IncomeAccount
        {
            get { return incomeAccount; }
            set { incomeAccount = value; FirePropertyChanged("IncomeAccount"); }
        }

        public decimal IncomeAmount
        {
            get { return incomeAmount; }
            set { incomeAmount = value; FirePropertyChanged("IncomeAmount"); }
        }

        public decimal IncomeDebit
        {
            get { return incomeDebit; }
            set { incomeDebit = value; FirePropertyChanged("IncomeDebit"); }
        }      

        public decimal IncomeCredit
        {
            get { return incomeCredit; }
            set { incomeCredit = value; FirePropertyChanged("IncomeCredit"); }
        }

        /// <summary>
        /// This is raised after the backing field is written, so handlers see the new value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Unlike ProfitAndLossReportData's version, this method does nothing after raising the
        /// event: no property is reset here. Each string must match its property name exactly for
        /// listeners to recognise it.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            // With no subscriber, or with a null or empty name, the call does nothing.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
