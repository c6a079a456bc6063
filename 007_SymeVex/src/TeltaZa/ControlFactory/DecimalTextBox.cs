/*
 * A right-aligned numeric TextBox that keeps a decimal value and steers the caret around the
 * decimal point. PreviewTextInput lets through only input whose first character is a number.
 * PreviewKeyDown runs before that input is inserted and rewrites the text: it fills in "0.00" when
 * the box is empty, resets a zero value so typed digits replace it, jumps the caret past the point
 * on a period key, and reformats the value to six decimals. Errors in that handler, such as text
 * Convert.ToDecimal cannot read, are shown through MSGHelper.
 */
using CalroVio.Enums;
using FI_MessageLib.Helper;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace TeltaZa.ControlFactory
{
    public class DecimalTextBox : CustomTextBox
    {
        MSGHelper msh;
        public DecimalTextBox()
        {
            msh = new MSGHelper();
            TextAlignment = TextAlignment.Right;
            PreviewTextInput += DecimalTextBox_PreviewTextInput;
            PreviewKeyDown += DecimalTextBox_PreviewKeyDown;
            GotFocus += DecimalTextBox_GotFocus;
        }

        private void DecimalTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            SelectAll();
        }

        private void DecimalTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // An empty box is filled with "0.00" and fully selected, so the key being pressed
                // types over it.
                if (string.IsNullOrEmpty(Text))
                {
                    Text = "0.00";
                    SelectAll();
                }
                else
                {
                    // Left and Right are left alone on a zero value so the caret can still be
                    // moved.
                    if (Convert.ToDecimal(Text) == 0 && e.Key != Key.Left && e.Key != Key.Right)
                    {
                        if (e.Key == Key.Decimal || e.Key == Key.OemPeriod)
                        {
                            // Going through "0.01" makes the final assignment a real change even
                            // when the text already reads "0.00". The caret then lands just after
                            // the point, at position 2.
                            Text = "0.01";
                            Text = "0.00";
                            if (Text.Contains("."))
                            {
                                int index = Text.IndexOf('.');
                                SelectionStart = index + 1;
                            }
                        }
                        else if (this.SelectionStart < this.Text.IndexOf('.'))
                        {
                            Text = "0.01";
                            Text = "0.00";
                            SelectAll();
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(Text) &&
                            (e.Key == Key.D0 || e.Key == Key.D1 || e.Key == Key.D2 ||
                            e.Key == Key.D3 || e.Key == Key.D4 || e.Key == Key.D5 ||
                            e.Key == Key.D6 || e.Key == Key.D7 || e.Key == Key.D8 ||
                            e.Key == Key.D9 || e.Key == Key.NumPad0 || e.Key == Key.NumPad1 ||
                            e.Key == Key.NumPad2 || e.Key == Key.NumPad3 || e.Key == Key.NumPad4 ||
                            e.Key == Key.NumPad5 || e.Key == Key.NumPad6 || e.Key == Key.NumPad7 ||
                            e.Key == Key.NumPad8 || e.Key == Key.NumPad9))
                        {
                            // A digit typed over a selection that covers ".00" restarts from a
                            // fully selected "0.00".
                            if (!string.IsNullOrEmpty(SelectedText) && SelectedText.Contains(".00"))
                            {
                                Text = "0.01";
                                Text = "0.00";
                                SelectAll();
                                Text = Text;
                            }
                        }
                        if (e.Key == Key.Decimal || e.Key == Key.OemPeriod)
                        {
                            if (Text.Contains("."))
                            {
                                int index = Text.IndexOf('.');
                                SelectionStart = index + 1;
                            }
                        }
                        // Only the top-row digit keys pass this test, because their virtual-key
                        // codes equal the characters '0' to '9'. Numpad codes do not map to
                        // digits.
                        if (char.IsNumber((char)KeyInterop.VirtualKeyFromKey(e.Key))
                            || e.Key == Key.Decimal || e.Key == Key.OemPeriod)
                        {
                            double temp;
                            double.TryParse(Text, out temp);
                            int caret = SelectionStart;
                            int length = SelectionLength;
                            bool allSelected = length > 0 && length == Text.Length;
                            // For example "12.5" becomes "12.500000". The earlier selection is
                            // then restored, clamped to the new length, so "3.5" with the caret at
                            // 1 keeps the caret at 1.
                            Text = temp.ToString("0.000000");
                            if (allSelected)
                                SelectAll();
                            else
                                Select(Math.Min(caret, Text.Length), Math.Min(length, Math.Max(0, Text.Length - caret)));
                        }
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
            e.Handled = AllAreValidNumericValues(e.Text);
            if (string.IsNullOrEmpty(Text))
            {
                Text = "0.00";
            }
        }
        /// <summary>
        /// Returns true, which blocks the input, when the first character is not a number. So "."
        /// and "-" are refused, and the decimal point is reached only through the caret jump in the
        /// key handler.
        /// </summary>
        private bool AllAreValidNumericValues(string text)
        {
            if (text.Length > 0 && char.IsNumber(text[0]) == false)
            {
                return true;
            }
            return false;
        }
    }
}
