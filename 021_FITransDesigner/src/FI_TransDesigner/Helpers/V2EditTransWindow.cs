/*
 * Asks for the voucher series and voucher number of a transaction to edit, with the series
 * prefilled from the menu item's last series. The constructor builds the grid and wraps it in
 * cwin. The OK button and Enter in the number box both run OKButtonClickProcess. It copies the
 * entries into the fields only when both boxes are filled, then closes cwin, and callers read the
 * result through VoucherNo and VoucherSeries.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CalveRel.Constants;
using FI_MessageLib.Helper;
using FI_MessageLib.Default;
using Newtonsoft.Json;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Derives from Window, but its controls live in cwin; the base Window gets no content here.
    /// </summary>
    public class V2EditTransWindow : Window
    {
        #region Variables
        public CustomTextBox txtVoucherNo;
        private int voucherNo;
        public CustomTextBox txtVoucherSeries;
        private string voucherSeries;
        public CustomWindow cwin;
        private MSGHelper _msgh = new MSGHelper();

        #endregion Variables
        #region Properties
        public int VoucherNo
        {
            get
            {
                return voucherNo;
            }
            set
            {
                voucherNo = value;
            }
        }
        public string VoucherSeries
        {
            get
            {
                return voucherSeries;
            }
            set
            {
                voucherSeries = value;
            }
        }
        #endregion Properties
        #region Constructor
        /// <summary>
        /// fmData must not be null. The series is read before the grid is built so it can be put
        /// into the text box, while the voucherSeries field stays null until confirmation.
        /// </summary>
        public V2EditTransWindow(LandevelMenuItemData fmData)
        {
            string vrSeries = GetVoucherSeriesForEdit(fmData);
            Grid mainGrids = MainGridForSuperMarket(vrSeries);
            cwin = new CustomWindow(mainGrids, "Ok", "Cancel", "Edit Transaction", false);
            cwin.Height = 200;
            cwin.Width = 300;
            cwin._ButtonOkClickEvent += btnOk_Click;
        }
        /// <summary>
        /// An empty string replaces a null or empty LastVoucherSeries, so the text box never gets
        /// null.
        /// </summary>
        private string GetVoucherSeriesForEdit(LandevelMenuItemData fmData)
        {
            string retVal = string.Empty;
            if (!string.IsNullOrEmpty(fmData.LastVoucherSeries))
            {
                retVal = fmData.LastVoucherSeries;
            }
            return retVal;
        }
        #endregion Constructor
        #region SuperMarket Related
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            OKButtonClickProcess();
        }
        /// <summary>
        /// Checks the series and then the number, stopping at the first empty one with a message
        /// and focus. On success it stores both values, closes cwin and returns true; only the
        /// Enter-key caller sets OKClicked. A number too large for int, such as 3000000000, is
        /// stored as 0.
        /// </summary>
        public bool OKButtonClickProcess()
        {
            bool retValue = false;
            if (!string.IsNullOrEmpty(txtVoucherSeries.Text))
            {
                if (!string.IsNullOrEmpty(txtVoucherNo.Text))
                {
                    retValue = true;
                    voucherSeries = txtVoucherSeries.Text;
                    int.TryParse(txtVoucherNo.Text, out voucherNo);
                    cwin.Close();
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please enter the Voucher No.");
                    txtVoucherNo.Focus();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please enter the Voucher Series.");
                txtVoucherSeries.Focus();
            }
            return retValue;
        }
        /// <summary>
        /// Builds the prefilled series row and the number row and assigns the two text-box fields
        /// the checks read, so it must run before cwin is created.
        /// </summary>
        public Grid MainGridForSuperMarket(string voucherSeries)
        {
            // Voucher Series
            StackPanel vsSp = new StackPanel();
            vsSp.Margin = new Thickness(20, 25, 10, 10);
            vsSp.Orientation = Orientation.Horizontal;

            CustomLabel vsLabel = new CustomLabel();
            vsLabel.Height = 25;
            vsLabel.Width = 100;
            vsLabel.Text = "Voucher Series";
            vsLabel.Inlines.Add(new CustomRun());

            txtVoucherSeries = new CustomTextBox();
            txtVoucherSeries.Height = 25;
            txtVoucherSeries.Width = 80;
            txtVoucherSeries.Text = voucherSeries;
            txtVoucherSeries.PreviewKeyDown += txtVoucherSeries_PreviewKeyDown;

            vsSp.Children.Add(vsLabel);
            vsSp.Children.Add(txtVoucherSeries);

            // Voucher No
            StackPanel vnSp = new StackPanel();
            vnSp.Margin = new Thickness(20, 10, 10, 10);
            vnSp.Orientation = Orientation.Horizontal;

            CustomLabel vnLabel = new CustomLabel();
            vnLabel.Height = 25;
            vnLabel.Width = 100;
            vnLabel.Text = "Voucher No";
            vnLabel.Inlines.Add(new CustomRun());

            txtVoucherNo = new CustomTextBox();
            txtVoucherNo.Height = 25;
            txtVoucherNo.Width = 80;
            txtVoucherNo.PreviewTextInput += txtVoucherNo_PreviewTextInput;
            txtVoucherNo.PreviewKeyDown += txtVoucherNo_PreviewKeyDown;

            vnSp.Children.Add(vnLabel);
            vnSp.Children.Add(txtVoucherNo);

            StackPanel superMarketSp = new StackPanel();

            superMarketSp.Children.Add(vsSp);
            superMarketSp.Children.Add(vnSp);

            return new Grid { Children = { superMarketSp } };
        }
        /// <summary>
        /// Enter moves to the number box only when a series is typed.
        /// </summary>
        private void txtVoucherSeries_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return && !string.IsNullOrEmpty(txtVoucherSeries.Text))
            {
                txtVoucherNo.Focus();
            }
        }
        /// <summary>
        /// Space is blocked at key level, since WPF text boxes do not report it through
        /// PreviewTextInput. On a successful Enter the key is marked handled, so it goes no further
        /// once the dialog closes.
        /// </summary>
        private void txtVoucherNo_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
            if (e.Key == Key.Return)
            {
                if (OKButtonClickProcess())
                {
                    cwin.OKClicked = true;
                    e.Handled = true;
                    cwin.Close();
                }
            }
        }
        /// <summary>
        /// Rejects typed text with any non-numeric character; Char.IsNumber also admits Unicode
        /// numerals that int.TryParse cannot parse, and those store 0.
        /// </summary>
        private void txtVoucherNo_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !AreAllValidNumericChars(e.Text);
        }
        private bool AreAllValidNumericChars(String str)
        {
            foreach (Char c in str)
            {
                if (!Char.IsNumber(c)) return false;
            }
            return true;
        }
        #endregion SuperMarket Related
    }
}
