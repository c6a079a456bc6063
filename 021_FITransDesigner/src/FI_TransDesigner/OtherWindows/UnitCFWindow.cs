/*
 * Shows a small dialog that asks for a single whole number and exposes it through CF. The
 * constructor only builds the CustomWindow around a labelled text box, so the caller has to show
 * cwin and read CF afterwards. The OK button and the Enter key both go through
 * OKButtonClickProcess, which accepts any non-empty text.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FI_TransDesigner.OtherWindows
{
    public class UnitCFWindow : System.Windows.Window
    {
        #region Declaration
        public CustomTextBox txtcf;
        int cf;
        public CustomWindow cwin;
        private FI_MessageLib.Helper.MSGHelper _msgh;
        #endregion

        #region Properties

        /// <summary>
        /// Stays 0 until an entry is accepted; text that int.TryParse rejects also gives 0.
        /// </summary>
        public int CF
        {
            get
            {
                return cf;
            }
            set
            {
                cf = value;
            }
        }

        #endregion

        #region Constructor
        public UnitCFWindow()
        {
            Grid mainGrid = MainGridForSuperMarket();
            cwin = new CustomWindow(mainGrid,"Ok", "Cancel", "CF");
            cwin.Height = 150;
            cwin.Width = 150;
            cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(btnOk_Click);
        }
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            OKButtonClickProcess();
        }
        /// <summary>
        /// Returns true and closes the window when the box has text; otherwise it shows a message,
        /// puts focus back in the box and returns false. Example: "123" gives CF 123, while
        /// "99999999999" is too large for an int and gives 0.
        /// </summary>
        public bool OKButtonClickProcess()
        {
            bool valid = false;
            if (!string.IsNullOrEmpty(txtcf.Text))
            {
                valid = true;
                int.TryParse(txtcf.Text, out cf);
                cwin.Close();
            }
            else
            {
                _msgh.MessageBox(0, "Please enter the CF.");
                txtcf.Focus();
            }
            return valid;
        }

        #endregion

        #region MainGridForSuperMarket UI
        public Grid MainGridForSuperMarket()
        {
            StackPanel UnitStackPanel = new StackPanel();
            UnitStackPanel.Margin = new Thickness(20, 10, 10, 10);
            UnitStackPanel.Orientation = Orientation.Horizontal;
            CustomLabel labelCF = new CustomLabel();
            labelCF.Height = 25;
            labelCF.Width = 100;
            labelCF.Text = "CF";
            labelCF.Inlines.Add(new CustomRun());
            txtcf = new CustomTextBox();
            txtcf.Height = 25;
            txtcf.Width =80;
            // Characters are filtered on text input, while Space and Enter are handled on key
            // down.
            txtcf.PreviewTextInput += new TextCompositionEventHandler(txtVoucherNo_PreviewTextInput);
            txtcf.PreviewKeyDown += new KeyEventHandler(txtVoucherNo_PreviewKeyDown);

            UnitStackPanel.Children.Add(labelCF);
            UnitStackPanel.Children.Add(txtcf);

            StackPanel sp1 = new StackPanel();
            sp1.Children.Add(UnitStackPanel);
            Grid mainGrid = new Grid();
            mainGrid.Children.Add(sp1);
            return mainGrid;
        }

        private void txtVoucherSeries_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return && !string.IsNullOrEmpty(txtcf.Text))
            {
                this.txtcf.Focus();
            }
        }

        private void txtVoucherNo_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Space is swallowed here because a space typed into a WPF TextBox does not raise
            // PreviewTextInput, so the digit filter would not stop it.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
            else if (e.Key == Key.Return && OKButtonClickProcess())
            {
                // Reached only after OKButtonClickProcess has accepted the text; setting OKClicked
                // lets the caller tell an Enter confirmation from a cancel.
                cwin.OKClicked = true;
                e.Handled = true;
                cwin.Close();
            }
        }
        private void txtVoucherNo_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !AreAllValidNumericChars(e.Text);
        }
        /// <summary>
        /// An empty string passes, so only input that contains a non-numeric character is rejected.
        /// </summary>
        bool AreAllValidNumericChars(string str)
        {
            foreach (char c in str)
            {
                if (!Char.IsNumber(c)) return false;
            }
            return true;
        }

        #endregion
    }

}
