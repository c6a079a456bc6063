/*
 * A right-aligned numeric text box that keeps its text in decimal form. PreviewTextInput blocks
 * any input whose first character is not a digit. PreviewKeyDown runs before each key is applied:
 * it resets empty or zero text to "0.00", moves the caret past the decimal point when a period key
 * is pressed, and reformats the value to six decimals before a top-row digit or period key is
 * processed. Errors from parsing are shown in a message box.
 */
using CalroVio.Enums;
using FI_MessageLib.Helper;
using System;
using System.Linq;
using System.Windows.Input;

namespace ZenviRex.Controls
{
    public class DecimalTextBox : CustomTextBox
    {
        MSGHelper msh;
        public DecimalTextBox():base()
        {
            msh = new MSGHelper();
            this.TextAlignment = System.Windows.TextAlignment.Right;
            this.PreviewTextInput += DecimalTextBox_PreviewTextInput;
            this.PreviewKeyDown += DecimalTextBox_PreviewKeyDown;
            this.GotFocus += DecimalTextBox_GotFocus;
        }

        private void DecimalTextBox_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            // Select all the text in the TextBox
            this.SelectAll();

        }

        /// <summary>
        /// This runs before the key takes effect, so any text it writes here is what the key then
        /// edits.
        /// </summary>
        private void DecimalTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Empty text becomes "0.00" and is fully selected, so the next digit replaces it.
                if (string.IsNullOrEmpty(this.Text))
                {
                    this.Text = "0.00";
                    this.SelectAll();
                }
                else if (Convert.ToDecimal(this.Text) == decimal.Zero && e.Key != Key.Left && e.Key != Key.Right)
                {
                    // A period is never inserted, because PreviewTextInput blocks it. Instead the
                    // caret moves after the existing point; with "0.00" the point is at index 1,
                    // so SelectionStart becomes 2.
                    if (e.Key == Key.Decimal || e.Key == Key.OemPeriod)
                    {
                        // Assigning a different value first makes the "0.00" assignment an actual
                        // change even when the text already reads "0.00".
                        this.Text = "0.01";
                        this.Text = "0.00";
                        if (this.Text.Contains("."))
                        {
                            int cursorPosition = this.Text.IndexOf('.');
                            this.SelectionStart = cursorPosition + 1;
                        }

                    }
                    else
                    {
                        // For a zero value with the caret before the point, the whole text is
                        // reset and selected so the typed digit replaces it. Left and Right arrow
                        // keys were excluded above, so they move the caret normally.
                        if (this.SelectionStart < this.Text.IndexOf('.'))
                        {
                            this.Text = "0.01";
                            this.Text = "0.00";
                            this.SelectAll();
                        }
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(this.Text))
                    {
                        if (e.Key == Key.D0 || e.Key == Key.D1 || e.Key == Key.D2 || e.Key == Key.D3 || e.Key == Key.D4 || e.Key == Key.D5 || e.Key == Key.D6 || e.Key == Key.D7 || e.Key == Key.D8 || e.Key == Key.D9 || e.Key == Key.NumPad0 || e.Key == Key.NumPad1 || e.Key == Key.NumPad2 || e.Key == Key.NumPad3 || e.Key == Key.NumPad4 || e.Key == Key.NumPad5 || e.Key == Key.NumPad6 || e.Key == Key.NumPad7 || e.Key == Key.NumPad8 || e.Key == Key.NumPad9)
                        {
                            // If a selection covers ".00", for example after a select-all, the
                            // text is reset to "0.00" and fully selected so the digit overwrites
                            // it.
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
                                int cursorPosition = this.Text.IndexOf('.');
                                this.SelectionStart = cursorPosition + 1;
                            }
                        }
                        // The virtual-key code is cast to a char. Top-row digits have codes
                        // 0x30–0x39, which are '0'–'9', so they pass. Numpad digits have codes
                        // 0x60–0x69, which are not number characters, so of the numpad keys only
                        // Decimal reaches this branch.
                        if (Char.IsNumber((char)KeyInterop.VirtualKeyFromKey(e.Key)) || e.Key == Key.Decimal || e.Key == Key.OemPeriod)
                        {

                            double result;
                            // If parsing fails, result stays 0. For example, "12.5" becomes
                            // "12.500000", while unparsable text becomes "0.000000".
                            double.TryParse(this.Text, out result);
                            int caret = this.SelectionStart;
                            int length = this.SelectionLength;
                            bool allSelected = length > 0 && length == this.Text.Length;
                            this.Text = result.ToString("0.000000");
                            // The selection is restored after the rewrite. A full selection stays
                            // full; otherwise the caret and length are clamped to the new text.
                            // With caret 2 and length 0, Select(2, 0) is called.
                            if (allSelected)
                                this.SelectAll();
                            else
                                this.Select(Math.Min(caret, this.Text.Length), Math.Min(length, Math.Max(0, this.Text.Length - caret)));
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // This also catches the FormatException from Convert.ToDecimal when the text is
                // not a valid number.
                msh.MessageBox(MessageType.Error, ex.Message);
            }

        }

        private void DecimalTextBox_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // Setting Handled to true cancels the input, so only text that begins with a digit
            // gets through.
            e.Handled = AllAreValidNumericValues(e.Text) ? true : false;


            if (string.IsNullOrEmpty(this.Text))
            {
                this.Text = "0.00";
            }
        }

        /// <summary>
        /// Only the first character is examined: a digit returns false and lets the input through,
        /// anything else returns true. Empty text returns false.
        /// </summary>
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
