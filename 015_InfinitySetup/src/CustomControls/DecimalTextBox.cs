/*
 * Right-aligned text box for amounts kept in two-decimal form such as "12.50". PreviewKeyDown runs
 * before each key's character arrives: it turns empty text into "0.00", resets and selects a zero
 * value so the next digit replaces it, moves the caret past the point on the decimal key, and
 * reformats on digit or point keys. PreviewTextInput then accepts or drops typed text by its first
 * character, and focusing selects all.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ReleaseUpdateLib.SetupDataLibProject;
using CalroVio.Enums;

namespace InfinitySetup.CustomControls
{
    public class DecimalTextBox : ControlFactory.CustomTextBox
    {
        public DecimalTextBox()
        {
            this.TextAlignment = System.Windows.TextAlignment.Right;
            this.PreviewTextInput += DecimalTextBox_PreviewTextInput;
            this.PreviewKeyDown += DecimalTextBox_PreviewKeyDown;
            this.GotFocus += DecimalTextBox_GotFocus;
        }

        private void DecimalTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            SelectAll();
        }

        private void DecimalTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(this.Text))
                {
                    this.Text = "0.00";
                    this.SelectAll();
                    return;
                }

                // Text that is not a decimal makes Convert.ToDecimal throw, which ends in the
                // catch below. Left and Right keep their normal caret moves on a zero value.
                if (Convert.ToDecimal(this.Text) == 0.00m && e.Key != Key.Left && e.Key != Key.Right)
                {
                    if (e.Key == Key.Decimal || e.Key == Key.OemPeriod)
                    {
                        // Assigning a different value first means the second assignment changes
                        // Text even when it already reads "0.00"; the caret then goes after the
                        // point, so in "0.00" it lands at 2.
                        this.Text = "0.01";
                        this.Text = "0.00";
                        if (this.Text.Contains("."))
                        {
                            int decimalLocation = this.Text.IndexOf('.');
                            this.SelectionStart = decimalLocation + 1;
                        }
                        return;
                    }
                    // With the caret left of the point, the zero text is reset and fully selected
                    // so the typed digit overwrites it.
                    if (this.SelectionStart < this.Text.IndexOf('.'))
                    {
                        this.Text = "0.01";
                        this.Text = "0.00";

                        this.SelectAll();
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(this.Text))
                    {
                        if (e.Key == Key.D0 || e.Key == Key.D1 || e.Key == Key.D2 || e.Key == Key.D3 ||
                            e.Key == Key.D4 || e.Key == Key.D5 || e.Key == Key.D6 || e.Key == Key.D7 ||
                            e.Key == Key.D8 || e.Key == Key.D9 || e.Key == Key.NumPad0 || e.Key == Key.NumPad1 ||
                            e.Key == Key.NumPad2 || e.Key == Key.NumPad3 || e.Key == Key.NumPad4 ||
                            e.Key == Key.NumPad5 || e.Key == Key.NumPad6 || e.Key == Key.NumPad7 ||
                            e.Key == Key.NumPad8 || e.Key == Key.NumPad9)
                        {
                            if (!string.IsNullOrEmpty(this.SelectedText) && this.SelectedText.Contains(".00"))
                            {
                                this.Text = "0.01";
                                this.Text = "0.00";

                                this.SelectAll();
                                this.Text = this.Text;
                            }
                        }

                        if (e.Key == Key.Decimal || e.Key == Key.OemPeriod)
                        {
                            if (this.Text.Contains("."))
                            {
                                int decimalLocation = this.Text.IndexOf('.');
                                this.SelectionStart = decimalLocation + 1;
                            }
                        }
                    }
                    // Top-row digit keys have virtual-key codes equal to the characters '0' to
                    // '9', which is what this test checks.
                    if (Char.IsNumber((char)KeyInterop.VirtualKeyFromKey(e.Key)) || e.Key == Key.Decimal || e.Key == Key.OemPeriod)
                    {
                        double numTemp;
                        double.TryParse(Text, out numTemp);
                        int caret = SelectionStart;
                        int length = SelectionLength;
                        bool allSelected = length > 0 && length == Text.Length;
                        // Text that fails to parse becomes 0, which shows as "0.00". Otherwise
                        // the value is shown with two decimals, so 12.5 becomes "12.50".
                        Text = numTemp.ToString("0.00");
                        // The old selection is put back, clamped to the new length: "3.1234" with
                        // the caret at 6 becomes "3.12", and Select(4, 0) puts the caret at its
                        // end.
                        if (allSelected)
                            SelectAll();
                        else
                            Select(Math.Min(caret, Text.Length), Math.Min(length, Math.Max(0, Text.Length - caret)));

                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as unparseable text at Convert.ToDecimal, is shown as an
                // error message and the key is left unhandled.
                MessageHelper messageHelper = new MessageHelper();
                messageHelper.MessageBox(MessageType.Error,  ex.Message);
            }

        }

        /// <summary>
        /// Setting e.Handled to true drops the typed text; AllAreValidNumericValues returns false,
        /// letting it through, only when the first character is a number or the text is empty.
        /// </summary>
        private void DecimalTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = AllAreValidNumericValues(e.Text);

            if (string.IsNullOrEmpty(this.Text))
            {
                this.Text = "0.00";
            }
            return;
        }


        private bool AllAreValidNumericValues(string text)
        {
            foreach (char c in text)
            {
                if (Char.IsNumber(c))
                    return false;
                return true;
            }
            return false;
        }



    }

}
