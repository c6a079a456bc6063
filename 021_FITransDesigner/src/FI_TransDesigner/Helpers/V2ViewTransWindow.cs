/*
 * Builds a small dialog that asks for a voucher series and a voucher number, and exposes them
 * through read-only properties once they are accepted. The constructor pre-fills the series from
 * the menu item data's last series and builds the two-row input grid. It then hosts that grid in a
 * CustomWindow whose OK button runs the same validation as pressing Enter in the number box.
 * Validation needs a non-empty series and then a non-empty number; only then are the values copied
 * out and the window closed.
 */
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using FI_SessionLib;
using FI_SessionLib.Constants;
using System;
using System.Windows;
using System.Windows.Controls;

namespace FI_TransDesigner.Helpers
{
    public class V2ViewTransWindow : Window
    {
        public CustomControls.CustomTextBox txtVoucherNo;
        /// <summary>
        /// Stays 0 until OK succeeds, and is also 0 when the typed digits cannot be parsed, for
        /// example when they overflow an int, because TryParse writes 0 on failure.
        /// </summary>
        private int voucherNo;
        public int VoucherNo
        {
            get { return this.voucherNo; }
        }

        public CustomControls.CustomTextBox txtVoucherSeries;
        private string voucherSeries;
        public string VoucherSeries
        {
            get { return this.voucherSeries; }
        }

        public CustomWindow cwin;

        private LandevelMenuItemData _fmData;
        private MSGHelper _msgh;

        public V2ViewTransWindow(LandevelMenuItemData fmData, string title)
        {
            _fmData = fmData;

            // Gives an empty string when there is no last series, so the series box starts blank.
            string _VSeries = GetVoucherSeriesForEdit(fmData);

            // Building the grid also creates txtVoucherSeries and txtVoucherNo, which the
            // validation and key handlers read, so this must run before the window can be used.
            Grid MainPanel = MainGridForSuperMarket(_VSeries);
            cwin = new CustomWindow(MainPanel, "Ok", "Cancel", title, false);
            cwin.Height = 200;
            cwin.Width = 300;
            // Routes the OK button through the same validation that Enter in the number box uses.
            cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(btnOk_Click);
        }

        private string GetVoucherSeriesForEdit(LandevelMenuItemData fmData)
        {
            string _voucherSeries = string.Empty;

            // Null and empty both fall back to string.Empty.
            if (!string.IsNullOrEmpty(fmData.LastVoucherSeries))
            {
                _voucherSeries = fmData.LastVoucherSeries;
            }

            return _voucherSeries;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            OKButtonClickProcess();
        }

        /// <summary>
        /// Returns true only when both boxes have text. Otherwise it shows an error for the first
        /// empty box, checking the series before the number, moves focus there, and leaves both
        /// properties unchanged.
        /// </summary>
        public bool OKButtonClickProcess()
        {
            bool hasProcessed = false;

            if (!string.IsNullOrEmpty(this.txtVoucherSeries.Text))
            {
                if (!string.IsNullOrEmpty(this.txtVoucherNo.Text))
                {
                    hasProcessed = true;

                    this.voucherSeries = txtVoucherSeries.Text;
                    // For example, "00123" gives 123. The boolean result is not checked, so a
                    // failed parse leaves 0.
                    int.TryParse(this.txtVoucherNo.Text, out this.voucherNo);

                    cwin.Close();
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Please enter the Voucher No.");
                    this.txtVoucherNo.Focus();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Please enter the Voucher Series.");
                this.txtVoucherSeries.Focus();
            }

            return hasProcessed;
        }

        public Grid MainGridForSuperMarket(string voucherSeries)
        {
            // Voucher Series
            StackPanel vsSP = new StackPanel();
            vsSP.Margin = new Thickness(20, 25, 10, 10);
            vsSP.Orientation = Orientation.Horizontal;

            CustomControls.CustomLabel VSLabel = new CustomControls.CustomLabel();
            VSLabel.Height = 25;
            VSLabel.Width = 100;
            VSLabel.Text = "Voucher Series";
            VSLabel.Inlines.Add(new CustomControls.CustomRun());
            this.txtVoucherSeries = new CustomControls.CustomTextBox();
            this.txtVoucherSeries.Height = 25;
            this.txtVoucherSeries.Width = 80;
            this.txtVoucherSeries.Text = voucherSeries;
            // Enter in the series box moves focus on to the number box.
            this.txtVoucherSeries.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(txtVoucherSeries_PreviewKeyDown);
            this.txtVoucherSeries.GotFocus += new RoutedEventHandler(txtVoucherSeries_GotFocus);
            vsSP.Children.Add(VSLabel);
            vsSP.Children.Add(txtVoucherSeries);

            // Voucher No
            StackPanel vnSP = new StackPanel();
            vnSP.Margin = new Thickness(20, 10, 10, 10);
            vnSP.Orientation = Orientation.Horizontal;

            CustomControls.CustomLabel VNLabel = new CustomControls.CustomLabel();
            VNLabel.Height = 25;
            VNLabel.Width = 100;
            VNLabel.Text = "Voucher No";
            VNLabel.Inlines.Add(new CustomControls.CustomRun());
            this.txtVoucherNo = new CustomControls.CustomTextBox();
            this.txtVoucherNo.Height = 25;
            this.txtVoucherNo.Width = 80;
            // Text input is filtered to numeric characters here, while Space is blocked separately
            // in PreviewKeyDown.
            this.txtVoucherNo.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(txtVoucherNo_PreviewTextInput);
            this.txtVoucherNo.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(txtVoucherNo_PreviewKeyDown);
            vnSP.Children.Add(VNLabel);
            vnSP.Children.Add(txtVoucherNo);

            StackPanel MainSP = new StackPanel();

            MainSP.Children.Add(vsSP);
            MainSP.Children.Add(vnSP);

            Grid MainPanel = new Grid
            {
                Children = { MainSP }
            };

            return MainPanel;
        }

        private void txtVoucherSeries_GotFocus(object sender, RoutedEventArgs e)
        {
            var textBox = sender as TextBox;

            if (textBox != null)
            {
                // Selecting the whole text lets typing replace the pre-filled series in one go.
                textBox.SelectAll();
            }
        }

        private void txtVoucherSeries_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {

            if (e.Key == System.Windows.Input.Key.Enter)
            {
                // Enter on an empty series does nothing, so focus stays in the series box.
                if (!string.IsNullOrEmpty(this.txtVoucherSeries.Text))
                {
                    this.txtVoucherNo.Focus();
                }                
            }
        }

        private void txtVoucherNo_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Space)
            {
                // Marking the key handled stops the space from reaching the box.
                e.Handled = true;
                return;
            }
            else if (e.Key == System.Windows.Input.Key.Enter)
            {
                // On success, OKClicked is set so the caller sees the same accepted state as an OK
                // button click.
                if (OKButtonClickProcess())
                {
                    cwin.OKClicked = true;

                    e.Handled = true;

                    cwin.Close();
                }
            }
        }

        private void txtVoucherNo_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // Setting Handled rejects the input, so "a" or "-" is dropped while "7" goes through.
            e.Handled = !AreAllValidNumericChars(e.Text);
        }

        private bool AreAllValidNumericChars(string str)
        {
            foreach (char c in str)
            {
                // Char.IsNumber accepts any Unicode numeric character, not only 0 to 9, so a
                // character such as '½' also passes. An empty string returns true.
                if (!Char.IsNumber(c)) return false;
            }

            return true;
        }
    }
}
