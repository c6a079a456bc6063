/*
 * Shows a small dialog that asks for a voucher series and a numeric voucher number, and checks
 * them before closing. The constructor builds the data object, pre-fills the series from the menu
 * item's last series, and hosts the control in a CustomWindow. Every confirming handler runs the
 * same chain: the local field checks first, then a database lookup for an existing voucher with
 * the same menu item, series and number. The save and print handlers also leave flags in _data
 * that record which action closed the window.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ManualVoucherInfo = FI_TransDesigner.Helpers.ManualVoucherJSON.ManualVoucherData;
using FI_MessageLib.Default;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using FI_TransDesigner.Helpers;
using FI_SessionLib.Constants;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Interaction logic for ManualVoucherJSON.xaml
    /// </summary>
    public partial class ManualVoucherJSON : UserControl
    {
        /// <summary>
        /// Holds the entered values and the closing flags; it is also the binding context of
        /// wpHeader.
        /// </summary>
        public ManualVoucherData _data;
        public CustomWindow cwin;
        private LandevelMenuItemData _fmData;

        public ManualVoucherJSON(string title, LandevelMenuItemData fmData)
        {
            InitializeComponent();
            _data = new ManualVoucherData();
            _fmData = fmData;
            wpHeader.DataContext = _data;
            // Assigned after the DataContext is set; GetVoucherSeriesForEdit never returns null.
            _data.VoucherSeries = GetVoucherSeriesForEdit(fmData);
            cwin = new CustomWindow(this, "", "", title, true);
            cwin.Height = 230;
            cwin.Width = 150;

            // The window's own buttons get zero width, but btnOk still runs the full validation if
            // its Click is raised.
            cwin.btnOk.Width = 0;
            cwin.btnCancel.Width = 0;
            cwin.btnOk.Click += btnOk_Click;
            txtVoucherNo.PreviewTextInput += txtVoucherNo_PreviewTextInput;
            txtVoucherNo.PreviewKeyDown += txtVoucherNo_PreviewKeyDown;
            txtVoucherNo.Focus();
            // This handler is attached after Focus() is called, so it is not invoked for that
            // first focus call, only when focus arrives later.
            txtVoucherNo.GotKeyboardFocus += txtVoucherNo_GotKeyboardFocus;
        }

        private void txtVoucherNo_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            txtVoucherNo.SelectAll();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Local checks run first, so the database is never queried with an empty series or a
            // number of zero.
            bool proceed = WindowValidation();
            if (proceed)
            {
                proceed = VNoAndSeriesValidation();
                if (proceed)
                    cwin.Close();
            }
        }

        private string GetVoucherSeriesForEdit(LandevelMenuItemData fmData)
        {
            string str = string.Empty;
            // A null or empty LastVoucherSeries both give string.Empty.
            if (!string.IsNullOrEmpty(fmData.LastVoucherSeries))
            {
                str = fmData.LastVoucherSeries;
            }
            return str;
        }

        private bool VNoAndSeriesValidation()
        {
            // Single quotes are doubled so the series fits inside the quoted SQL literal, e.g. A'B
            // becomes A''B.
            string series = _data.VoucherSeries == null ? string.Empty : _data.VoucherSeries.Replace("'", "''");
            string str = @" select TransId from dbo.Voucher where MenuItemId = " + _fmData.MenuItemId + " and VS='" + series + "' and VN = " + _data.VoucherNo;
            // With MenuItemId 5, series AB and number 12 the query ends "MenuItemId = 5 and
            // VS='AB' and VN = 12"; any non-empty result means a matching voucher row was found.
            string result = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(str);
            if (!string.IsNullOrEmpty(result))
            {
                MSGHelper msgHelper = new MSGHelper();
                msgHelper.MessageBox(MessageType.Error, "This Voucher No already Exists.");
                return false;
            }
            return true;
        }

        private bool WindowValidation()
        {
            MSGHelper msgHelper;
            if (!string.IsNullOrEmpty(_data.VoucherSeries))
            {
                // Zero or negative numbers are refused, for example a blank box left at 0.
                if (_data.VoucherNo > 0)
                {
                    return true;
                }
                else
                {
                    msgHelper = new MSGHelper();
                    msgHelper.MessageBox(MessageType.Error, "Please enter Valid Voucher No.");
                    return false;
                }
            }
            else
            {
                msgHelper = new MSGHelper();
                msgHelper.MessageBox(MessageType.Error, "Please enter Voucher Series.");
                return false;
            }
        }

        private void txtVoucherNo_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Marking the event handled drops the typed text when any character fails the check.
            e.Handled = !AreAllValidNumericChars(e.Text);
        }

        private bool AreAllValidNumericChars(string str)
        {
            foreach (char c in str)
            {
                // Char.IsNumber accepts any Unicode number character, not just 0 to 9; an empty
                // string passes.
                if (!Char.IsNumber(c)) return false;
            }
            return true;
        }

        private void txtVoucherNo_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Space is cancelled at the key level as well as by the text filter.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Plain holder with no change notification; the two public flags record how the dialog was
        /// closed.
        /// </summary>
        public class ManualVoucherData
        {
            private string voucherSeries = string.Empty;
            private int voucherNo;
            public bool saveClicked = false;
            public bool printClicked = false;
            public string VoucherSeries
            {
                get { return voucherSeries; }
                set { voucherSeries = value; }
            }

            public int VoucherNo
            {
                get { return voucherNo; }
                set { voucherNo = value; }
            }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            bool proceed = WindowValidation();
            if (proceed)
            {
                proceed = VNoAndSeriesValidation();
                if (proceed)
                {
                    // Save and print set their flags so that at most one is true; cancel clears
                    // both.
                    _data.saveClicked = true;
                    _data.printClicked = false;
                    cwin.Close();
                }
            }
        }

        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            bool proceed = WindowValidation();
            if (proceed)
            {
                proceed = VNoAndSeriesValidation();
                if (proceed)
                {
                    _data.printClicked = true;
                    _data.saveClicked = false;
                    cwin.Close();
                }
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            _data.printClicked = false;
            _data.saveClicked = false;
            cwin.Close();
        }
    }
}
