/*
 * A right-aligned text box for decimal amounts that keeps its text numeric and fills in zero
 * values as the user types. The constructor wires three handlers. Gaining focus selects
 * everything. PreviewTextInput blocks input whose first character is not a digit. PreviewKeyDown
 * rewrites the text and caret before each key is processed, so its reformatting decides where the
 * typed character lands. Exceptions thrown while parsing in the key handler are caught and shown
 * through the MSGHelper field rather than propagating.
 */
using CalroVio.Enums;
using System;
using System.Windows.Controls;
using System.Windows.Input;
using FI_MessageLib.Helper;

namespace FI_TransDesigner.CustomControls
{
    public class DecimalTextBox : CustomTextBox
    {
        /// <summary>
        /// Message helper used only to report exceptions caught in the key handler.
        /// </summary>
        MSGHelper msh = new MSGHelper();
        public DecimalTextBox()
        {
            this.TextAlignment = System.Windows.TextAlignment.Right;
            this.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.DecimalTextBox_PreviewTextInput);
            this.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.DecimalTextBox_PreviewKeyDown);
            this.GotFocus += new System.Windows.RoutedEventHandler(this.DecimalTextBox_GotFocus);
        }

        private void DecimalTextBox_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            // Selecting everything on focus means the first typed digit replaces the whole value
            // instead of being appended to it.
            this.SelectAll();
        }

        private void DecimalTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // An empty box is seeded with "0.00" and selected, so the key being pressed
                // overwrites the seeded zero.
                if (string.IsNullOrEmpty(this.Text))
                {
                    this.Text = "0.00";
                    this.SelectAll();
                }
                else if (Convert.ToDecimal(this.Text) == 0.00m && e.Key != Key.Left && e.Key != Key.Right)
                {
                    // Reached only when the text parses to zero and the key is not Left or Right.
                    // Convert.ToDecimal throws on non-numeric text, and the catch below reports
                    // that.
                    if (e.Key == Key.Decimal || e.Key == Key.OemPeriod)
                    {
                        // Assigning a different value first makes the "0.00" assignment a real
                        // change of Text. The caret then goes just after the point so digits fill
                        // the fraction, e.g. in "0.00" the caret lands at 2.
                        this.Text = "0.01";
                        this.Text = "0.00";
                        if (this.Text.Contains("."))
                        {
                            int n = this.Text.IndexOf('.');
                            this.SelectionStart = n + 1;
                        }
                    }
                    else
                    {
                        // For other keys on a zero value, a caret left of the point selects
                        // everything so the digit replaces the zero; a caret already in the
                        // fraction is left where it is.
                        if (this.SelectionStart < this.Text.IndexOf('.'))
                        {
                            this.SelectAll();
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(this.Text))
                {
                    // Matches any digit key, top row or numeric pad.
                    if (e.Key == Key.D0 || e.Key == Key.D1 || e.Key == Key.D2 || e.Key == Key.D3 || e.Key == Key.D4 || e.Key == Key.D5 || e.Key == Key.D6 || e.Key == Key.D7 || e.Key == Key.D8 || e.Key == Key.D9
                        || e.Key == Key.NumPad0 || e.Key == Key.NumPad1 || e.Key == Key.NumPad2 || e.Key == Key.NumPad3 || e.Key == Key.NumPad4 || e.Key == Key.NumPad5 || e.Key == Key.NumPad6 || e.Key == Key.NumPad7 || e.Key == Key.NumPad8 || e.Key == Key.NumPad9)
                    {
                        // When the selection covers ".00", the text is reset to "0.00" and fully
                        // selected so the digit replaces the whole value.
                        if (!string.IsNullOrEmpty(this.SelectedText) && this.SelectedText.Contains(".00"))
                        {
                            this.Text = "0.01";
                            this.Text = "0.00";
                            this.SelectAll();
                            this.Text = this.Text;
                        }
                    }
                    // A decimal-point key moves the caret to just after the existing point, e.g.
                    // in "12.50" the caret goes to position 3.
                    if (e.Key == Key.Decimal || e.Key == Key.OemPeriod)
                    {
                        if (this.Text.Contains("."))
                        {
                            int n = this.Text.IndexOf('.');
                            this.SelectionStart = n + 1;
                        }
                    }
                    // Casting the virtual-key code to char turns top-row digit keys into '0' to
                    // '9', because their codes equal those character codes. Numeric-pad codes do
                    // not map to digits, so this branch covers the top-row digits and the two
                    // decimal-point keys.
                    if (Char.IsNumber((Char)KeyInterop.VirtualKeyFromKey(e.Key)) || e.Key == Key.Decimal || e.Key == Key.OemPeriod)
                    {
                        double d;
                        // A failed parse leaves d at 0, so unparsable text becomes "0.000000".
                        double.TryParse(this.Text, out d);
                        int caret = this.SelectionStart;
                        int length = this.SelectionLength;
                        bool allSelected = length > 0 && length == this.Text.Length;
                        // Reformats to six decimals, e.g. "12.5" becomes "12.500000". The saved
                        // caret and selection are then restored and clamped to the new length,
                        // e.g. caret 3 with length 0 gives Select(3, 0). A full selection is
                        // reselected as a whole because the new text may be longer.
                        this.Text = d.ToString("0.000000");
                        if (allSelected)
                            this.SelectAll();
                        else
                            this.Select(Math.Min(caret, this.Text.Length), Math.Min(length, Math.Max(0, this.Text.Length - caret)));
                    }
                }
            }
            catch (Exception ex)
            {
                msh.MessageBox(MessageType.Error, ex.Message);
            }
        }

        private void DecimalTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Handled becomes true, which blocks the input, when the composition's first character
            // is not a digit.
            e.Handled = AllAreValidNumericValues(e.Text);
            // An empty box is refilled with "0.00" whether or not the input was blocked.
            if (string.IsNullOrEmpty(this.Text))
            {
                this.Text = "0.00";       
            }
        }

        /// <summary>
        /// Only the first character is examined. A digit returns false, any other character returns
        /// true, and empty text returns false, so true means the input is rejected.
        /// </summary>
        bool AllAreValidNumericValues(string text)
        {
            foreach (char c in text)
            {
                if (Char.IsNumber(c))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            return false;
        }       
    }
}
