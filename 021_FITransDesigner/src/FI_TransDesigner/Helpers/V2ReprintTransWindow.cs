/*
 * Asks for the voucher series and number of a transaction to reprint, prefilling the series from a
 * database lookup keyed by menu item and logged-in user. The constructor builds the grid, runs the
 * lookup that writes into txtVoucherSeries, and then wraps the grid in cwin. The Print button and
 * Enter in the number box both run PrintButtonClickProcess. It stores the entries and closes cwin
 * only when both boxes are filled, and the read-only properties expose only those confirmed
 * values.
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
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using System.Xml.Linq;

namespace FI_TransDesigner.Helpers
{
    public class V2ReprintTransWindow : Window
    {
        #region Variables
        CustomTextBox txtVoucherNo;
        private int voucherNo;
        public CustomTextBox txtVoucherSeries;
        private string voucherSeries;

        #endregion Variables
        #region Properties
        public int VoucherNo
        {
            get
            {
                return voucherNo;
            }
        }
        public string VoucherSeries
        {
            get
            {
                return voucherSeries;
            }
        }

        #endregion Properties
        #region Constructor
        public V2ReprintTransWindow(int menuItemId)
        {
            // MainGrid must run before GetLastVoucherSeriesNo, which writes into txtVoucherSeries;
            // in the other order that text box would still be null.
            Grid mainGrid = MainGrid();
            GetLastVoucherSeriesNo(menuItemId);
            cwin = new CustomWindow(mainGrid, "Print", "Cancel", "Reprint Transaction", false);
            cwin.Height = 200;
            cwin.Width = 150;
            cwin._ButtonOkClickEvent += btnPrint_Click;
            // Hooked on the grid so focus is set once its controls are loaded.
            mainGrid.Loaded += mainGrid_Loaded;
        }
        /// <summary>
        /// With a prefilled series the user starts in the number box; with an empty one, focus is
        /// left as it is.
        /// </summary>
        private void mainGrid_Loaded(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(txtVoucherSeries.Text))
            {
                txtVoucherNo.Focus();
            }
        }
        #endregion Constructor
        /// <summary>
        /// Sends a Voucher root with one VoucherData element whose MenuItemId and UserId attributes
        /// carry the menu item and session user, together with the reprint transaction type. Menu
        /// item 7 and user 3, for example, give MenuItemId="7" UserId="3". A non-empty result fills
        /// and selects the series, and a null or empty one clears the box.
        /// </summary>
        private void GetLastVoucherSeriesNo(int MenuItemId)
        {
            
            //Initialize a object for the root Element
            XElement rootNode = new XElement("Voucher",
                //Initialize the data
                new XElement("VoucherData",
                new XAttribute("MenuItemId", MenuItemId),
                new XAttribute("UserId", LoginUserSessionForDataLib._userId)
                ));

            DataConnHelper dch = new DataConnHelper();
            string vs = dch.GetResultFromDataBase(SPName.GetVoucherSeriesNoFromMenuItemId.ToString(), rootNode, TransType.ReprintTransaction.ToString());
            if (!string.IsNullOrEmpty(vs))
            {
                txtVoucherSeries.Text = vs;
                txtVoucherSeries.SelectAll();
            }
            else
            {
                txtVoucherSeries.Text = string.Empty;
            }
        }

        
        /// <summary>
        /// Builds the series and number rows and assigns the two text-box fields that the lookup
        /// and the checks use.
        /// </summary>
        private Grid MainGrid()
        {
            // Voucher Series
            StackPanel vsSp = new StackPanel();
            vsSp.Margin = new Thickness(20, 25, 10, 10);
            vsSp.Orientation = Orientation.Horizontal;

            CustomLabel vsLabel = new CustomLabel();
            vsLabel.Height = 25;
            vsLabel.Width = 100;
            vsLabel.Text = "Voucher Series";

            txtVoucherSeries = new CustomTextBox();
            txtVoucherSeries.Height = 25;
            txtVoucherSeries.Width = 80;
            txtVoucherSeries.PreviewKeyDown += txtVoucherSeries_PreviewKeyDown;
            txtVoucherSeries.GotFocus += txtVoucherSeries_GotFocus;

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

            txtVoucherNo = new CustomTextBox();
            txtVoucherNo.Height = 25;
            txtVoucherNo.Width = 80;
            txtVoucherNo.PreviewTextInput += txtVoucherNo_PreviewTextInput;
            txtVoucherNo.PreviewKeyDown += txtVoucherNo_PreviewKeyDown;

            vnSp.Children.Add(vnLabel);
            vnSp.Children.Add(txtVoucherNo);

            StackPanel mainSP = new StackPanel();
            mainSP.Children.Add(vsSp);
            mainSP.Children.Add(vnSp);

            return new Grid { Children = { mainSP } };
        }
        /// <summary>
        /// Selecting all on focus lets a typed series replace the prefilled one; senders that are
        /// not a TextBox are ignored.
        /// </summary>
        void txtVoucherSeries_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb != null)
            {
                tb.SelectAll();
            }
        }
        /// <summary>
        /// Enter moves to the number box only when a series is present.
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
        /// PreviewTextInput; Enter validates and, on success, sets OKClicked and closes cwin.
        /// </summary>
        private void txtVoucherNo_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
            if (e.Key == Key.Return)
            {
                if (PrintButtonClickProcess())
                {
                    cwin.OKClicked = true;
                    cwin.Close();
                }
            }
        }
        /// <summary>
        /// Rejects typed text with any non-numeric character; Unicode numerals pass Char.IsNumber
        /// but fail int.TryParse, and those store 0.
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

        #region btnPrint_Click
        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            PrintButtonClickProcess();
        }
        /// <summary>
        /// Checks the series and then the number, stopping at the first empty one with a message
        /// and focus. On success it stores both, closes cwin and returns true, leaving OKClicked to
        /// the Enter-key caller. A number too large for int, such as 3000000000, becomes 0.
        /// </summary>
        private bool PrintButtonClickProcess()
        {
            bool retVal = false;
            if (!string.IsNullOrEmpty(txtVoucherSeries.Text))
            {
                if (!string.IsNullOrEmpty(txtVoucherNo.Text))
                {
                    retVal = true;
                    voucherSeries = txtVoucherSeries.Text;
                    int.TryParse(txtVoucherNo.Text, out voucherNo);
                    cwin.Close();
                }
                else
                {
                    MSGHelper msh = new MSGHelper();
                    msh.MessageBox(MessageType.Information, "Please enter the Voucher No.");
                    txtVoucherNo.Focus();
                }
            }
            else
            {
                MSGHelper msh = new MSGHelper();
                msh.MessageBox(MessageType.Information, "Please enter the Voucher Series.");
                txtVoucherSeries.Focus();
            }
            return retVal;
        }
        #endregion btnPrint_Click
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        public CustomWindow cwin;
    }
}
