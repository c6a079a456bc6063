/*
 * Hosts a transaction entry screen in a touch panel and sends save, print, reprint and
 * configuration requests to the transaction object passed in. Save and print share one gate. The
 * transaction supplies its date, CommonHelper checks the date, a days lock and, when the control
 * has a Tag, back-dated entries, and a database query rejects dates inside a locked accounting
 * period. The transaction is saved or printed only when every check passes. Keyboard shortcuts
 * note Ctrl on KeyDown and run the combination on KeyUp, and each acts only while its button is
 * visible.
 */
using FI_DataLib;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FontAwesome.WPF;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BranoVo.TouchMainPanel
{
    public partial class TouchTransWin : UserControl, CalveRel.Rules.ITransactionPanel, IDisposable
    {
        /// <summary>
        /// Null when the constructor's object does not implement IFTransaction; every action
        /// handler checks for that.
        /// </summary>
        public CalveRel.Rules.IFTransaction _iTransaction;
        /// <summary>
        /// Set the same way from the constructor's object, so it is null when that object does not
        /// implement IFImport.
        /// </summary>
        CalveRel.Rules.IFImport _iFImport;
        public event EventHandler MinimizedClicked;

        CommonHelper ch = new CommonHelper();
        bool IsCtrlKeyDown = false;
        /// <summary>
        /// Alt is detected through SystemKey, because WPF reports an Alt press as Key.System and
        /// puts the real key in SystemKey.
        /// </summary>
        bool IsAltKeyDown = false;

        public TouchTransWin(string title, object obj)
        {
            InitializeComponent();
            TitleLabel.Text = title;

            _iTransaction = obj as CalveRel.Rules.IFTransaction;
            _iFImport = obj as CalveRel.Rules.IFImport;

            // Each new transaction window clears the shared refresh and open-parent-window flags.
            LoginUserSession.refreshClicked = false;
            LoginUserSession.openParentWindow = false;

            FontAwesome.WPF.ImageAwesome imgOptions = new ImageAwesome();

            this.KeyDown += TransactionWindow_KeyDown;
            this.KeyUp += TransactionWindow_KeyUp;
        }

        private void TransactionWindow_KeyUp(object sender, KeyEventArgs e)
        {
            // Ctrl+S saves, Ctrl+P prints, Ctrl+G configures and Ctrl+F2 reprints, each only if
            // its button is visible.
            if (IsCtrlKeyDown)
            {
                if (e.Key == Key.S)
                {
                    if (btnSave.Visibility == System.Windows.Visibility.Visible)
                    {
                        btnSave_Click(null, null);
                    }
                }
                else if (e.Key == Key.P)
                {
                    if (btnPrint.Visibility == System.Windows.Visibility.Visible)
                    {
                        btnPrint_Click(null, null);
                    }
                }
                else if (e.Key == Key.G)
                {
                    if (btnConfiguration.Visibility == System.Windows.Visibility.Visible)
                    {
                        btnConfiguration_Click(null, null);
                    }
                }
                else if (e.Key == Key.F2)
                {
                    if (btnReprint.Visibility == System.Windows.Visibility.Visible)
                    {
                        btnReprint_Click(null, null);
                    }
                }

                // Both flags are reset after any key release while Ctrl is flagged, whether or not
                // the key matched.
                IsCtrlKeyDown = false;
                IsAltKeyDown = false;
            }

            // A release with only Alt flagged clears both flags.
            if (IsAltKeyDown)
            {
                IsAltKeyDown = false;
                IsCtrlKeyDown = false;
            }
        }

        private void TransactionWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.SystemKey == Key.LeftAlt || e.SystemKey == Key.RightAlt)
            {
                IsAltKeyDown = true;
            }
            else if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
            {
                IsCtrlKeyDown = true;
            }
            else
            {

                // Without Ctrl, F1 saves and F2 prints. With Ctrl held, F2 is left to KeyUp, where
                // it reprints.
                if (e.Key == Key.F1 && !IsCtrlKeyDown)
                {
                    if (btnSave.Visibility == System.Windows.Visibility.Visible)
                    {
                        btnSave_Click(null, null);
                    }

                }
                else if (e.Key == Key.F2 && !IsCtrlKeyDown)
                {
                    if (btnPrint.Visibility == System.Windows.Visibility.Visible)
                    {
                        btnPrint_Click(null, null);
                    }
                }
            }
        }


        public TextBlock TitleLabel
        {
            get { return lbTitle; }
            set { lbTitle = value; }
        }

        public bool IsWindowMinimized { get; set; }

        public System.Windows.Controls.Panel ContentPanel
        {
            get { return _contentPanel; }
            // The cast means only a Grid or null can be assigned; any other panel type throws
            // InvalidCastException.
            set { _contentPanel = (Grid)value; }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Closes the hosting window when the parent is a Window. Otherwise it removes the control
        /// from its parent panel, except while a transaction opened from a report is being edited.
        /// A full garbage collection with a wait for finalizers follows either way.
        /// </summary>
        public void DisposeObject()
        {
            ContentPanel = null;

            if (this.Parent is Window)
            {
                this.Dispose();

                (this.Parent as Window).Close();
            }
            else if (!FI_SessionLib.Constants.LoginUserSession.editTransactionFromReport)
            {
                (this.Parent as Panel).Children.Remove(this);
            }
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
        }

        public void ResetTransShortcutButtons(MainPanel mw)
        {
        }

        public void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (_iTransaction != null)
            {
                // GettingTransactionDate returns the date to check and fills ch2_num, which
                // DaysLockValidation takes together with the date.
                int ch2_num = 0;
                DateTime ch2 = _iTransaction.GettingTransactionDate(out ch2_num);
                if (ch.DateValidation(ch2))
                {
                    if (ch.DaysLockValidation(ch2, ch2_num))
                    {
                        // A failed check ends the save here with no further action. The back-dated
                        // check is skipped when Tag is null.
                        if (this.Tag != null && !ch.BackDatedEntriesValidation(this.Tag, ch2))
                        {
                        }
                        else if (!DaysLockValidationForDeleteProcess(ch2, "saved"))
                        {
                        }
                        else
                        {
                            // The VoucherMethod.Save value is passed as an int. A result above
                            // zero is what lets the edit-from-report path close the window.
                            int re = _iTransaction.SaveTransaction(Convert.ToInt32(VoucherMethod.Save));

                            if (LoginUserSession.editTransactionFromReport && re > 0)
                            {
                                // DisposeObject runs while editTransactionFromReport is still
                                // true, so a panel-hosted control is not removed from its parent.
                                // The flag is cleared only when MinimizedClicked has a subscriber
                                // and has been raised.
                                DisposeObject();

                                if (MinimizedClicked != null)
                                {
                                    MinimizedClicked(this, e);

                                    LoginUserSession.editTransactionFromReport = false;
                                    bool bl = LoginUserSession.openParentWindow;
                                }
                            }
                        }
                    }
                }
            }
        }

        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            // Print passes through the same date, days-lock, back-date and period-lock checks as
            // save. Its period-lock message also says "saved".
            if (_iTransaction != null)
            {
                int ch1_num = 0;
                DateTime ch1 = _iTransaction.GettingTransactionDate(out ch1_num);
                if (ch.DateValidation(ch1))
                {
                    if (ch.DaysLockValidation(ch1, ch1_num))
                    {
                        if (this.Tag != null && !ch.BackDatedEntriesValidation(this.Tag, ch1))
                        {
                        }
                        else if (!DaysLockValidationForDeleteProcess(ch1, "saved"))
                        {
                        }
                        else
                        {
                            _iTransaction.PrintTransaction(Convert.ToInt32(VoucherMethod.Print));
                        }
                    }
                }
            }
        }

        bool DaysLockValidationForDeleteProcess(DateTime date, string type)
        {
            // The query yields 1 when any PeriodLocking row's FromDate to ToDate range contains
            // the date, and 0 otherwise.
            string qry = " if exists (SELECT PeriodLock FROM PeriodLocking \r\n" +
                              "WHERE ('" + date.ToString("yyyy-MM-dd") + "') between FromDate and ToDate) select 1 else select 0";

            string r = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(qry);

            // Returns true only for a result of "0". A result of "1" shows an error built from the
            // type argument: "saved" gives "Transaction can't be saved...". A null or empty result
            // returns false with no message.
            if (!string.IsNullOrEmpty(r))
            {
                if (r.Equals("0"))
                {
                    return true;
                }
                else
                {
                    MSGHelper msg1 = new MSGHelper();

                    msg1.MessageBox(MessageType.Error, "Transaction can't be " + type + ". The date is locked between accounting period.");
                }
            }
            return false;
        }

        private void btnReprint_Click(object sender, RoutedEventArgs e)
        {
            // Reprint goes straight to the transaction, without the date and lock checks used by
            // save and print.
            if (this._iTransaction != null)
                this._iTransaction.ReprintTransaction(true);
        }

        private void btnConfiguration_Click(object sender, RoutedEventArgs e)
        {
            if (this._iTransaction != null)
            {
                // The shared refresh flag is set before configuration and is not reset here.
                LoginUserSession.refreshClicked = true;
                this._iTransaction.ConfigureTransaction();
            }
        }
    }
}
