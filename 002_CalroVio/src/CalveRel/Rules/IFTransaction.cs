using System;
using System.Windows.Input;

namespace CalveRel.Rules
{
    /// <summary>
    ///     Provides functionality for starting, editing, printing, configuring, validating, saving and clearing 
    ///     the current financial business transaction.
    /// </summary>
    public interface IFTransaction
    {

        /// <summary>
        /// Identifies the menu entry that opened this screen, for callers that need to know which
        /// transaction type is in use.
        /// </summary>
        int MenuItemId { get; set; }

        /// <summary>
        ///         Determines whether the validation condition is successful or not
        /// </summary>
        /// <returns>
        /// return true if the validation is correct and otherwise return false
        /// </returns>
        bool ValidTransaction();

        /// <summary>
        ///     Performs the write operation for the current object of the business layer
        /// </summary>
        /// <returns>
        /// return 1 when write operation is success otherwise returns -1.
        /// </returns>
        int SaveTransaction(int voucherMethod);

        /// <summary>
        ///     Performs the update operation for the current object of the business layer
        /// </summary>
        /// <returns>
        /// return 1 when the update operation is success otherwise returns -1.
        /// </returns>
        int UpdateTransaction();

        /// <summary>
        ///     Performs the update operation for the current object of the business layer
        /// </summary>
        /// <returns>
        /// return 1 when the update operation is success otherwise returns -1.
        /// </returns>
        int UpdatePrintTransaction();

        /// <summary>
        ///         Performs to start the edit process and gets the data to edit
        /// </summary>
        void EditTransaction(bool showWindow);

        /// <summary>
        ///         Performs validations and returns whether the transaction can be edited or not
        /// </summary>
        bool ValidateEditTranaction(long editTransId);

        /// <summary>
        /// Prints design
        /// </summary>
        void PrintDesignTransaction();
        /// <summary>
        ///     Prints the transaction that was already saved
        /// </summary>
        /// <returns>
        /// returns true when the print operation is success otherwise returns false.
        /// </returns>
        bool PrintTransaction(int voucherMethod);

        /// <summary>
        ///         Prints the transaction that was already saved
        /// </summary>
        /// <returns>
        /// returns true when the print operation is success otherwise returns false.
        /// </returns>
        bool ReprintTransaction(bool showWindow);



        /// <summary>
        /// Configures the current transaction
        /// </summary>
        /// <returns>
        /// return true if the configuration successful otherwise return false
        /// </returns>
        bool ConfigureTransaction();

        /// <summary>
        ///         Refreshes the transaction.
        /// </summary>
        void RefreshTransaction();

        /// <summary>
        /// Clears the data
        /// </summary>
        void ClearTransaction();

        /// <summary>
        /// The showWindow flag lets a caller run the cancel with or without showing its window.
        /// </summary>
        int CancelTransaction(bool showWindow);

        /// <summary>
        /// As with cancel, showWindow decides whether the delete shows its own window.
        /// </summary>
        int DeleteTransaction(bool showWindow);


        int GenerateStatementOfTransaction();

        /// <summary>
        /// Opens the saved transaction for viewing; showWindow has the same role as in
        /// EditTransaction.
        /// </summary>
        void ViewTransaction(bool showWindow);

        int ManualVoucherTransaction();

        /// <summary>
        /// Returns the date a new transaction should carry; lockDays is always set on return, since
        /// it is an out parameter.
        /// </summary>
        DateTime GettingTransactionDate(out int lockDays);

        /// <summary>
        /// Both modifier flags are passed separately, so a screen can tell Alt, Ctrl and their
        /// combination apart for the same key.
        /// </summary>
        void TransactionShortcutKeys(bool isAltClicked, bool isCtrlClicked, Key key);
    }
}
